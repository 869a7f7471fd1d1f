/*
 * Builds up one retail point-of-sale transaction and posts it to the database through a
 * PostPOSTransaction. Callers set the till, agent, session and amounts on the wrapped
 * DBRetailPOSTransaction through the properties, and related objects are loaded from stored IDs
 * and cached. Post opens a database transaction if one is needed. OnPost then validates, copies
 * values from the supplied customer transaction and from this object into the posting command,
 * executes it and returns the new ID. Changing the amount or the tendered amount recalculates the
 * change.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// The private fields cache objects loaded from IDs held in tran. The amount fields mirror the
    /// rounded values written to tran, while the public amount properties read them back from tran.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class RetailTransaction
    {
        #region DBFields

        private RetailTill till;
        private Agent agent;
        private RetailOperation amountOp = RetailOperation.Sale;
        private TransactionCodeBase tranCode;
        private Customer account;
        private AgentSession session;
        private double amount;
        private double amountTendered;
        private double amountChange;
        private long invoiceID;
        private long transactionID;
        private DBRetailPOSTransaction tran = new DBRetailPOSTransaction();
        #endregion

        #region Private Fields

        private PostPOSTransaction postRetail = new PostPOSTransaction();

        #endregion

        #region Protected Fields

        protected bool readOnly = false;

        #endregion

        #region Constructors

        public RetailTransaction()
        {
        }

        public RetailTransaction(long id)
            : this()
        {
            tran.Get(id);
        }

        #endregion

        #region Static Methods

        public static long Find(string criteria)
        {
            return DBRetailPOSTransaction.GetID(criteria);
        }

        public static DataTable List(string criteria)
        {
            return DBRetailPOSTransaction.List("", criteria);
        }

        public static DataTable List(RetailTill till, Agent agent)
        {
            // Both till and agent must be non-null, because their IDs are formatted straight into
            // the criteria.
            return DBRetailPOSTransaction.List("", String.Format("iTillID = {0} and iAgentID = {1}", till.ID, agent.ID));
        }

        #endregion

        #region OnPost

        /// <summary>
        /// Validate must run first. Besides its checks, it reads the Till property, which loads the
        /// till field that the lines below read directly.
        /// </summary>
        protected Int64 OnPost(CustomerTransaction cusTran, Int64 docID)
        {
            this.Validate();

            // This null check comes after Validate, so a missing till, agent or session is
            // reported first.
            if (cusTran == null)
            {
                throw new EvolutionException("Cannot post a retail transaction without an associated customer transaction.");
            }

            this.postRetail.iTillID = till.ID;
            // The date, transaction code, account and audit number come from cusTran, not from
            // this object's Date, TransactionCode or Customer properties.
            this.postRetail.dTransactionDate = cusTran.Date;
            this.postRetail.iAgentID = this.Agent.ID;
            this.postRetail.iTrCodesID = cusTran.TransactionCodeID;
            this.postRetail.iAccountID = cusTran.AccountID;
            // The posted type is always Normal, whatever TillTxType holds.
            this.postRetail.iTillTxType = (int)RetailTxnType.Normal;
            this.postRetail.cAuditNumber = cusTran.Audit;
            this.postRetail.fAmount = this.Amount;
            this.postRetail.fAmountTendered = this.AmountTendered;
            this.postRetail.fAmountChange = this.AmountChange;
            this.postRetail.iAgentSessionID = this.Session.ID;
            this.postRetail.iInvNumID = docID;
            // The branch is taken from the database context, not from the till.
            this.postRetail.BranchID = DatabaseContext._ContextBranch.ID;

            this.postRetail.Execute();

            // Returns the ID assigned by the posting command; this object's ID property still
            // reads the loaded tran.
            return (long)postRetail.idPOSTransaction;             

        }
        #endregion

        #region Protected Methods

        private void Validate()
        {
            // Post opens a transaction before it calls OnPost, so this requirement holds whenever
            // the method is reached through Post.
            DatabaseContext.RequireTransaction("Cannot post retail tranactions outside a database transaction scope.");

            if (this.Till == null)
            {
                throw new EvolutionException("Cannot post retail transaction without a till specified.");
            }

            if (this.Agent == null)
            {
                throw new EvolutionException("Cannot post retail transaction without an agent specified.");
            }

            if (this.Session == null)
            {
                throw new EvolutionException("Cannot post retail transaction without a retail session specified");
            }
        }

        #endregion

        #region Public Methods

        public long Post(CustomerTransaction cusTran, long docID)
        {

            try
            {
                // open our own transactional if neccesary
                Int64 result = 0;
                // BeginTran reports whether it opened a new transaction. The transaction is
                // committed here only in that case, which leaves an outer transaction for its
                // owner to commit.
                bool ownTrans = DatabaseContext.BeginTran();
                result = OnPost(cusTran, docID);

                if (ownTrans)
                {
                    DatabaseContext.CommitTran();
                }
                return result;
            }
            catch (Exception ex)
            {
                // rollback on error
                DatabaseContext.RollbackTran();
                // Any failure in validation or posting calls RollbackTran before the exception is
                // rethrown, whether or not this call opened the transaction.
                throw ex;
            }
        }
        #endregion

        #region Properties

        public long ID { get { return tran.idPOSTransaction; } }

        public RetailTill Till
        {
            get
            {
                // Loads the till once from a positive iTillID and caches it. With no ID, the null
                // field is returned as it is.
                if (till == null)
                {
                    if (tran.iTillID > 0)
                    {
                        till = new RetailTill(tran.iTillID);
                    }
                }
                return till;
            }
            set
            {
                // A null till clears the stored ID to 0, so the record and the cache agree.
                if (value == null)
                {
                    tran.iTillID = default(int);
                }
                else
                {
                    tran.iTillID = value.ID;
                }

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
                // The cached till is dropped only when the ID actually changes, so the next Till
                // read reloads it.
                if (value != tran.iTillID)
                {
                    tran.iTillID = value;
                    till = null;
                }
            }
        }

        public DateTime Date
        {
            get { return tran.dTransactionDate; }
            // Only the date part is stored; the time of day is cut off.
            set { tran.dTransactionDate = value.Date; }
        }

        public Agent Agent
        {
            get
            {
                if (agent == null)
                {
                    if (tran.iAgentID > 0)
                    {
                        agent = new Agent(tran.iAgentID);
                    }
                }
                return agent;
            }
            set
            {
                if (value == null)
                {
                    tran.iAgentID = default(int);
                }
                else
                {
                    tran.iAgentID = value.ID;
                }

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
                    // Any nonzero code ID is loaded, whereas Till and Agent load only from a
                    // positive ID.
                    if (tran.iTrCodesID != default(int))
                    {
                        tranCode = new TransactionCode(tran.iTrCodesID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return tranCode;
            }
            set
            {
                // Expects a non-null value, as its ID is read first.
                tran.iTrCodesID = value.ID;
                tranCode = value;
            }
        }

        public int TransactionCodeID
        {
            get
            {
                return tran.iTrCodesID;
            }
            set
            {
                tran.iTrCodesID = value;
                // Builds a new TransactionCode on every set, even when the ID is unchanged.
                tranCode = new TransactionCode(value);

            }
        }

        public Customer Customer
        {
            get
            {
                if (account == null)
                {
                    if (tran.iAccountID != default(int))
                    {
                        account = new Customer(tran.iAccountID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return account;
            }
            set
            {
                // Expects a non-null customer, as its ID is read first.
                tran.iAccountID = value.ID;
                account = value;
            }
        }

        public int CustomerID
        {
            get
            {
                return tran.iAccountID;
            }
            set
            {
                tran.iAccountID = value;
                // Always constructs a Customer for the new ID, which replaces any cached one.
                account = new Customer(value);
            }
        }

        public int TillTxType
        {
            get
            {
                return tran.iTillTxType;
            }
            set
            {
                tran.iTillTxType = value;
            }
        }

        public string Audit { get { return tran.cAuditNumber; } }

        public double Amount
        {
            get
            {
                // Reads the stored amount through Utils.Coalesce, with zero as the default.
                return Utils.Coalesce(tran.fAmount, default(double));
            }
            set
            {
                // The amount is rounded with RetailSellingAmountRound before it is stored, and the
                // change below is computed from this rounded value.
                tran.fAmount = Utils.RetailSellingAmountRound(value);
                amount = Utils.RetailSellingAmountRound(value);
                // Any change to the amount or the tendered amount works out the change again from
                // the new value and the other amount held in the record.
                AmountChange = CalculateChange(amount, AmountTendered);
            }
        }

        public double AmountTendered
        {
            get
            {
                return Utils.Coalesce(tran.fAmountTendered, default(double));
            }
            set
            {
                tran.fAmountTendered = Utils.RetailSellingAmountRound(value);
                amountTendered = Utils.RetailSellingAmountRound(value);
                // For example, an amount of 100 with 120 tendered gives a change of 100 - 120 =
                // -20.
                AmountChange = CalculateChange(Amount, amountTendered);
            }
        }

        internal double AmountChange
        {
            get
            {
                return Utils.Coalesce(tran.fAmountChange, default(double));
            }
            set
            {
                tran.fAmountChange = Utils.RetailSellingAmountRound(value);
                amountChange = Utils.RetailSellingAmountRound(value);
            }
        }

        /// <summary>
        /// For a non-negative amount the change is amount minus tendered, so 50 with 50 tendered
        /// gives 0. For a negative amount the tendered value itself is returned, so -30 with 10
        /// tendered gives 10.
        /// </summary>
        internal static double CalculateChange(double amount, double amountTendered)
        {
            if (amount < 0)
            {
                return (amountTendered);
            }
            else
            {
                return (amount - amountTendered);
            }
        }

        public AgentSession Session
        {
            get
            {
                if (session == null)
                {
                    // Loads the session for any nonzero session ID and caches it. With ID 0 it
                    // returns null.
                    if (tran.iAgentSessionID != default(int))
                    {
                        session = new AgentSession(tran.iAgentSessionID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return session;
            }
            set
            {
                tran.iAgentSessionID = value.ID;
                session = value;
            }
        }

        public int SessionID
        {
            get
            {
                return tran.iAgentSessionID;
            }
            set
            {
                tran.iAgentSessionID = value;
                // Always builds an AgentSession for the new ID, which replaces the cached one.
                session = new AgentSession(value);
            }
        }

        public Int64 InvoiceID
        {
            get
            {
                return tran.iInvNumID;
            }
            set
            {
                // Writes the same value to the record and to the invoiceID field.
                tran.iInvNumID = invoiceID = value;
            }
        }
        #endregion
    }
}
