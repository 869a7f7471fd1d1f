/*
 * Holds one till sale for posting and writes it to the point-of-sale ledger against a customer
 * transaction that already exists. A DBRetailPOSTransaction record backs the properties, and the
 * related till, agent, transaction code, customer and session objects are cached beside their IDs.
 * Setting Amount or AmountTendered recalculates the change. Post opens or joins a database
 * transaction, checks that a till, agent and session are set, copies the values into a
 * PostPOSTransaction command and runs it. It commits only a transaction it opened itself and rolls
 * back on any failure.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.SqlTypes;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RetailTransaction
    {
        /// <summary>
        /// Backing record. Every ID property reads and writes this record, and the constructor that
        /// takes an id loads it.
        /// </summary>
        private DBRetailPOSTransaction tran = new DBRetailPOSTransaction();

        /// <summary>
        /// Posting command. OnPost fills it in and runs it; it stays apart from the loaded record.
        /// </summary>
        private PostPOSTransaction postRetail = new PostPOSTransaction();
        private RetailTill till;
        private Agent agent;
        private RetailOperation amountOp;

        private TransactionCodeBase tranCode;
        private Customer account;
        private AgentSession session;

        private double amount;
        private double amountTendered;
        private double amountChange;
        private long invoiceID;

        private long transactionID;

        protected bool readOnly = false;

        public RetailTransaction()
        {
            amountOp = RetailOperation.Sale;
        }

        /// <summary>
        /// Runs the default constructor first, so the operation is Sale before the stored record is
        /// loaded.
        /// </summary>
        public RetailTransaction(long id):
            this()
        {
            tran.Get(id);
        }

        /// <summary>
        /// Must run inside a database transaction, which Validate enforces. Validate runs first,
        /// and its Till getter loads the till field that the till.ID step reads, so reordering
        /// these steps could leave that field null.
        /// </summary>
        protected long OnPost(CustomerTransaction cusTran, long docID)
        {
            Validate();

            if (cusTran == null)
                throw new EvolutionException("Cannot post a retail transaction without an associated customer transaction.");

            // The date, transaction code, account and audit number come from the customer
            // transaction and not from this object's properties, so the POS row matches the
            // customer posting.
            postRetail.iTillID = till.ID;
            postRetail.dTransactionDate = cusTran.Date;
            postRetail.iAgentID = Agent.ID;
            postRetail.iTrCodesID = cusTran.TransactionCodeID;
            postRetail.iAccountID = cusTran.AccountID;
            // The type is always Sales here, whatever the TillTxType property holds.
            postRetail.iTillTxType = (int)RetailTillTxType.Sales;
            postRetail.cAuditNumber = cusTran.Audit;

            postRetail.fAmount = Amount;
            postRetail.fAmountTendered = AmountTendered;
            postRetail.fAmountChange = AmountChange;
            postRetail.iAgentSessionID = Session.ID;
            postRetail.iInvNumID = docID;
            // Branch comes from the ambient database context, not from the till.
            postRetail.BranchID = DatabaseContext._ContextBranch.ID;

            postRetail.Execute();

            // The new POS transaction id comes from the command after Execute.
            return postRetail.idPOSTransaction;
        }

        private void Validate()
        {
            DatabaseContext.RequireTransaction("Cannot post retail tranactions outside a database transaction scope.");
            if (Till == null)
                throw new EvolutionException("Cannot post retail transaction without a till specified.");
            if (Agent == null)
                throw new EvolutionException("Cannot post retail transaction without an agent specified.");
            if (Session == null)
                throw new EvolutionException("Cannot post retail transaction without a retail session specified");
        }

        /// <summary>
        /// Returns the id that OnPost produced.
        /// </summary>
        public long Post(CustomerTransaction cusTran, long docID)
        {
            try
            {
                long id = 0;
                // BeginTran returns true only when this call opened the transaction. Committing
                // only in that case leaves an outer caller's transaction open for it to commit.
                bool beganDbTran = DatabaseContext.BeginTran();
                id = OnPost(cusTran, docID);
                if (beganDbTran)
                    DatabaseContext.CommitTran();

                return id;
            }
            catch (Exception ex)
            {
                // On any exception the transaction is rolled back and the exception is rethrown to
                // the caller.
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        public static long Find(string criteria)
        {
            return DBRetailPOSTransaction.GetID(criteria);
        }

        public static DataTable List(string criteria)
        {
            return DBRetailPOSTransaction.List(String.Empty, criteria);
        }

        public static DataTable List(RetailTill till, Agent agent)
        {
            // Builds the filter from both IDs, so till and agent must be non-null.
            return DBRetailPOSTransaction.List(String.Empty, String.Format("iTillID = {0} and iAgentID = {1}", till.ID, agent.ID));
        }

        public long ID
        {
            get { return tran.idPOSTransaction; }
        }

        /// <summary>
        /// Loads the till on first read when the record holds an id greater than 0. Setting null
        /// stores 0.
        /// </summary>
        public RetailTill Till
        {
            get
            {
                if (till == null)
                    if (tran.iTillID > 0)
                        till = new RetailTill(tran.iTillID);
                return till;
            }
            set
            {
                if (value == null)
                    tran.iTillID = 0;
                else
                    tran.iTillID = value.ID;
                till = value;
            }
        }

        public int TillID
        {
            get
            {
                return tran.iTillID;
            }
            set
            {
                // The cached till is dropped only when the id actually changes, so the next Till
                // read reloads the matching object.
                if (value != tran.iTillID)
                {
                    tran.iTillID = value;
                    till = null;
                }
            }
        }

        public DateTime Date
        {
            get { return (DateTime)tran.dTransactionDate; }
            // Only the date part is stored; the time of day is dropped.
            set { tran.dTransactionDate = value.Date; }
        }

        public Agent Agent
        {
            get
            {
                if (agent == null)
                    if (tran.iAgentID > 0)
                        agent = new Agent(tran.iAgentID);
                return agent;
            }
            set
            {
                if (value == null)
                    tran.iAgentID = 0;
                else
                    tran.iAgentID = value.ID;
                agent = value;
            }
        }

        public int AgentID
        {
            get
            {
                return tran.iAgentID;
            }
            set
            {
                // Clears the cached agent only on a real change, as TillID does.
                if (value != tran.iAgentID)
                {
                    tran.iAgentID = value;
                    agent = null;
                }
            }
        }

        public TransactionCodeBase TransactionCode
        {
            get
            {
                if (tranCode == null)
                {
                    if (tran.iTrCodesID != 0)
                        tranCode = new TransactionCode(tran.iTrCodesID);
                    else
                        return null;
                }
                return tranCode;
            }
            set
            {
                // value.ID is dereferenced, so null cannot be used to clear the code. Set
                // TransactionCodeID instead.
                tran.iTrCodesID = value.ID;
                tranCode = value;
            }
        }

        public int TransactionCodeID
        {
            get { return tran.iTrCodesID; }
            set
            {
                tran.iTrCodesID = value;
                // Unlike TillID, this builds the cached object at once for the new id instead of
                // clearing it.
                tranCode = new TransactionCode(value);
            }
        }

        public Customer Customer
        {
            get
            {
                if (account == null)
                {
                    if (tran.iAccountID != 0)
                        account = new Customer(tran.iAccountID);
                    else
                        return null;
                }
                return account;
            }
            set
            {
                // Null is not accepted, because value.ID is read straight away.
                tran.iAccountID = value.ID;
                account = value;
            }
        }

        public int CustomerID
        {
            get { return tran.iAccountID; }
            set
            {
                tran.iAccountID = value;
                account = new Customer(value);
            }
        }

        public int TillTxType
        {
            get { return tran.iTillTxType; }
            set { tran.iTillTxType = value; }
        }

        public string Audit
        {
            get { return tran.cAuditNumber; }
        }

        public double Amount
        {
            // Reads the stored value through Utils.Coalesce with a 0 fallback.
            get { return Utils.Coalesce((SqlDouble)tran.fAmount, 0d); }
            set
            {
                // The record and the cached field both get the rounded value. Change is then
                // worked out from the new amount and the tendered amount held in the record.
                tran.fAmount = Utils.RetailSellingAmountRound(value);
                amount = Utils.RetailSellingAmountRound(value);
                AmountChange = CalculateChange(amount, AmountTendered);
            }
        }

        public double AmountTendered
        {
            get { return Utils.Coalesce((SqlDouble)tran.fAmountTendered, 0d); }
            set
            {
                // Mirrors Amount: stores the rounded tendered amount, then recalculates change
                // from the amount held in the record.
                tran.fAmountTendered = Utils.RetailSellingAmountRound(value);
                amountTendered = Utils.RetailSellingAmountRound(value);
                AmountChange = CalculateChange(Amount, amountTendered);
            }
        }

        internal double AmountChange
        {
            get { return Utils.Coalesce((SqlDouble)tran.fAmountChange, 0d); }
            set
            {
                tran.fAmountChange = Utils.RetailSellingAmountRound(value);
                amountChange = Utils.RetailSellingAmountRound(value);
            }
        }

        /// <summary>
        /// For a non-negative amount the result is amount minus tendered, so 100 with 120 tendered
        /// gives -20. For a negative amount the result is the tendered value, so -50 with 50
        /// tendered gives 50.
        /// </summary>
        internal static double CalculateChange(double amount, double amountTendered)
        {
            return ((amount >= 0) ? amount - amountTendered : (amountTendered));
        }

        public AgentSession Session
        {
            get
            {
                if (session == null)
                {
                    if (tran.iAgentSessionID != 0)
                        session = new AgentSession(tran.iAgentSessionID);
                    else
                        return null;
                }
                return session;
            }
            set
            {
                // Null is not accepted, because value.ID is read before the field is assigned.
                tran.iAgentSessionID = value.ID;
                session = value;
            }
        }

        public int SessionID
        {
            get { return tran.iAgentSessionID; }
            set
            {
                tran.iAgentSessionID = value;
                session = new AgentSession(value);
            }
        }

        public long InvoiceID
        {
            get { return tran.iInvNumID; }
            // The chained assignment writes the same value to the record and to the invoiceID
            // field.
            set { tran.iInvNumID = invoiceID = value; }
        }
    }
}
