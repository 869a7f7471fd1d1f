/*
 * Holds the general ledger account IDs for one job posting method and turns each ID into a
 * GLAccount on first read. The account is cached in the matching field, so later reads return the
 * same object. An ID of 0 throws, because it means the job costing defaults were never set up. The
 * creditor ID backs SupplierControlGLAccount, the debtor ID backs CustomerControlGLAccount, and
 * the cos ID backs CostOfSalesGLAccount.
 */
using System;


namespace SyreTra
{
    public class JobPostingMethodGLContext
    {
        /// <summary>
        /// Each account field stays null until its getter is first read; each ID field comes from
        /// the constructor.
        /// </summary>
        internal GLAccount wipGLAccount;
        internal Int32 wipGLAccountID;
        internal GLAccount recoveryGLAccount;
        internal Int32 recoveryGLAccountID;
        internal GLAccount taxGLAccount;
        internal Int32 taxGLAccountID;
        internal GLAccount stockGLAccount;
        internal Int32 stockGLAccountID;
        internal GLAccount creditorGLAccount;
        internal Int32 creditorGLAccountID;
        internal GLAccount salesGLAccount;
        internal Int32 salesGLAccountID;
        internal GLAccount cosGLAccount;
        internal Int32 cosGLAccountID;
        internal GLAccount debtorGLAccount;
        internal Int32 debtorGLAccountID;
        /// <summary>
        /// The constructor always replaces this default.
        /// </summary>
        internal JobPostingMethod jobPostingMethod = JobPostingMethod.PercentageCompletion;

        /// <summary>
        /// Only stores the IDs. No account is loaded or checked until a getter is read, so a
        /// context with zero IDs can still be built.
        /// </summary>
        public JobPostingMethodGLContext(JobPostingMethod PostingMethod, int WipGLAccountID, int RecoveryGLAccountID, int TaxGLAccountID,
        int StockGLAccountID, int CreditorGLAccountID, int SalesGLAccountID, int CosGLAccountID, int DebtorGLAccountID)
        {
            this.jobPostingMethod = PostingMethod;
            this.wipGLAccountID = WipGLAccountID;
            this.recoveryGLAccountID = RecoveryGLAccountID;
            this.taxGLAccountID = TaxGLAccountID;
            this.stockGLAccountID = StockGLAccountID;
            this.creditorGLAccountID = CreditorGLAccountID;
            this.salesGLAccountID = SalesGLAccountID;
            this.cosGLAccountID = CosGLAccountID;
            this.debtorGLAccountID = DebtorGLAccountID;
        }

        /// <summary>
        /// Only 0 is rejected; any other ID, including a negative one, goes on to the GLAccount
        /// lookup.
        /// </summary>
        internal void ValidateGLAccount(int id)
        {
            if (id == 0)
                throw new EvolutionException("Job Costing Defaults have not been Setup.");
        }

        public GLAccount WipGLAccount
        {
            get
            {
                // e.g. with wipGLAccountID 15, the first read builds GLAccount(15) and caches it,
                // and later reads return that object. With ID 0 every read throws, because nothing
                // is cached.
                if (this.wipGLAccount != null)
                    return this.wipGLAccount;
                ValidateGLAccount(this.wipGLAccountID);
                this.wipGLAccount = new GLAccount(this.wipGLAccountID);
                return this.wipGLAccount;
            }
        }


        public GLAccount RecoveryGLAccount
        {
            get
            {
                // Recovery, tax, stock and sales accounts follow the same load-once pattern with
                // their own IDs.
                if (this.recoveryGLAccount != null)
                    return this.recoveryGLAccount;
                ValidateGLAccount(this.recoveryGLAccountID);
                this.recoveryGLAccount = new GLAccount(this.recoveryGLAccountID);
                return this.recoveryGLAccount;
            }
        }


        public GLAccount TaxGLAccount
        {
            get
            {
                if (this.taxGLAccount != null)
                    return this.taxGLAccount;
                ValidateGLAccount(this.taxGLAccountID);
                this.taxGLAccount = new GLAccount(this.taxGLAccountID);
                return this.taxGLAccount;
            }
        }

        public GLAccount StockGLAccount
        {
            get
            {
                if (this.stockGLAccount != null)
                    return this.stockGLAccount;
                ValidateGLAccount(this.stockGLAccountID);
                this.stockGLAccount = new GLAccount(this.stockGLAccountID);
                return this.stockGLAccount;
            }
        }

        public GLAccount SalesGLAccount
        {
            get
            {
                if (this.salesGLAccount != null)
                    return this.salesGLAccount;
                ValidateGLAccount(this.salesGLAccountID);
                this.salesGLAccount = new GLAccount(this.salesGLAccountID);
                return this.salesGLAccount;
            }
        }


        public GLAccount CostOfSalesGLAccount
        {
            get
            {
                // Backed by cosGLAccountID.
                if (this.cosGLAccount != null)
                    return this.cosGLAccount;
                ValidateGLAccount(this.cosGLAccountID);
                this.cosGLAccount = new GLAccount(this.cosGLAccountID);
                return this.cosGLAccount;
            }
        }

        public GLAccount SupplierControlGLAccount
        {
            get
            {
                // Backed by the creditor ID.
                if (this.creditorGLAccount != null)
                    return this.creditorGLAccount;
                ValidateGLAccount(this.creditorGLAccountID);
                this.creditorGLAccount = new GLAccount(this.creditorGLAccountID);
                return this.creditorGLAccount;
            }
        }

        public GLAccount CustomerControlGLAccount
        {
            get
            {
                // Backed by the debtor ID.
                if (this.debtorGLAccount != null)
                    return this.debtorGLAccount;
                ValidateGLAccount(this.debtorGLAccountID);
                this.debtorGLAccount = new GLAccount(this.debtorGLAccountID);
                return this.debtorGLAccount;
            }
        }
    }
}
