/*
 * Posts one amount from a debit account to a credit account as two general-ledger transactions.
 * All shared details (date, code, project, references, amount) are stored on a single debit
 * transaction. Posting clones it for the credit side, assigns the two accounts and posts both
 * inside one database transaction.
 */
using System;
using Database = SyreTra.Internal.Database;

namespace SyreTra
{
    internal class GLJournalTransfer
    {
        private GLAccount debitAccount;
        private GLAccount creditAccount;
        /// <summary>
        /// Holds every shared field. The credit side is copied from it at post time, so fields set
        /// before Post appear on both transactions.
        /// </summary>
        private GLTransaction debitTran = new GLTransaction();

        public GLJournalTransfer()
        {
            // Stamps the fixed JL module ID.
            debitTran.ModID = ModID;
        }

        /// <summary>
        /// Throws on the first missing account or code rather than returning false.
        /// </summary>
        public bool Validate()
        {
            if (debitAccount == null)
                throw new EvolutionException("Journal transfer's \"from\" account is not set.");
            if (creditAccount == null)
                throw new EvolutionException("Journal transfer's \"to\" account is not set.");
            if (TransactionCode == null)
                throw new EvolutionException("Journal transfer's transaction code is not specified.");
            return true;
        }

        public bool Post()
        {
            try
            {
                bool result = false;
                // BeginTran reports whether this call opened the transaction, and the commit
                // happens only in that case, so an outer transaction keeps control of its own
                // commit.
                bool startEnd = DatabaseContext.BeginTran();
                result = OnPost();
                if (startEnd) DatabaseContext.CommitTran();
                return result;
            }
            catch (Exception ex)
            {
                // A failure in either posting rolls back, so neither side is left posted on its
                // own.
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        public double Amount
        {
            get { return debitTran.EffectiveDebit; }
            // Stored as the debit transaction's net debit, which the credit side reuses as its
            // credit.
            set { debitTran.EffectiveDebit = value; }
        }

        internal bool OnPost()
        {
            if (!Validate())
            {
                throw new EvolutionException("Journal transfer could not be processed: validation failed.");
            }
            // Cloned before the accounts are assigned, so the clone carries the shared fields and
            // then receives its own account.
            GLTransaction creditTran = (GLTransaction)debitTran.Clone();
            debitTran.Account = debitAccount;
            creditTran.Account = creditAccount;
            // The credit equals the debit's net debit, so the pair balances; for example, Amount
            // 250 yields a 250 credit.
            creditTran.Credit = debitTran.EffectiveDebit;

            //Execute the both transactions
            debitTran.Post();
            creditTran.Post();

            return true;
        }

        public GLAccount DebitAccount
        {
            get { return debitAccount; }
            set { debitAccount = value; }
        }

        public GLAccount CreditAccount
        {
            get { return creditAccount; }
            set { creditAccount = value; }
        }

        public DateTime Date
        {
            get { return debitTran.Date; }
            set { debitTran.Date = value; }
        }

        public TransactionCode TransactionCode
        {
            get { return debitTran.TransactionCode as TransactionCode; }
            set { debitTran.TransactionCode = value; }
        }

        public int TransactionCodeID
        {
            get { return debitTran.TransactionCodeID; }
            set { debitTran.TransactionCodeID = value; }
        }

        public string OrderNo
        {
            get { return debitTran.OrderNo; }
            set { debitTran.OrderNo = value; }
        }

        public string ExtOrderNo
        {
            get { return debitTran.ExtOrderNo; }
            set { debitTran.ExtOrderNo = value; }
        }

        public Project Project
        {
            set { debitTran.Project = value; }
        }

        public int ProjectID
        {
            get { return debitTran.ProjectID; }
            set { debitTran.ProjectID = value; }
        }

        public string Reference
        {
            get { return debitTran.Reference; }
            set { debitTran.Reference = value; }
        }

        public string Reference2
        {
            get { return debitTran.Reference2; }
            set { debitTran.Reference2 = value; }
        }

        public string Description
        {
            get { return debitTran.Description; }
            set { debitTran.Description = value; }
        }

        public string Audit
        {
            get { return debitTran.Audit; }
        }

        public ModuleID ModID
        {
            get { return ModuleID.JL; }
        }

        public Module Module
        {
            get { return Module.GL; }
        }
    }
}
