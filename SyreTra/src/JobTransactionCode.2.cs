using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;


namespace SyreTra
{


    #region JobTransactionCode

    /// <summary>
    /// Represents a job transaction type (or transaction code). Job transactions are standard transactions 
    /// that inherit additional properties that allow management of WIP through jobs. Each job has its own posting account type
    /// that &quot;groups&quot; such job transactions, and tells the system to perform additional postings. 
    /// 
    /// In order to use a job transaction, you need to define <see cref="Job">Jobs</see>, add job transactions to jobs, 
    /// and then use the <see cref="JobDetail"/> constructor to fetch this transaction during invoicing or stock/costing 
    /// transactions.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JobTransactionCode : TransactionCodeBase
    {
        private GLAccount wipAcount;
        private GLAccount stockAcount;
        private GLAccount cosAccount;
        private GLAccount apAccount;
        private GLAccount arAccount;
        private GLAccount taxAccount;
        private GLAccount rcvrAccount;
        private TaxRate costingTaxType;
        private TaxRate sellingTaxType;

        private TransactionTypePostingMethodGLContextCollection glAccounts;

        // create object with backing record.
        private DBJobTxTp record = new DBJobTxTp();

        /// <summary>
        /// Create a new  job transaction code.
        /// </summary>
        public JobTransactionCode()
        {
            glAccounts = new TransactionTypePostingMethodGLContextCollection(record);
            ApplyDefaults();
        }

        /// <summary>
        /// Retrieves a transaction code by id.
        /// </summary>
        /// <param name="id">ID of transaction code to return</param>
        public JobTransactionCode(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Retrieves a transaction code by job transaction source and code.
        /// </summary>
        /// <param name="source">Inventory, Payables or Receivables</param>
        /// <param name="code">user defined transaction code</param>
        public JobTransactionCode(JobDetail.TransactionSource source, string code)
        {
            int id = DBJobTxTp.GetID($"TxType = '{code?.Replace("'", "''")}' and Source = {(int)source}");
            if (id == -1)
            {
                throw new EvolutionException($"Job transaction type '{code}' not found");
            }
            record.Get(id);
        }

        private void ApplyDefaults()
        {

            GLAccounts[JobPostingMethod.CompletedContract].WIPAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].WipGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].TaxAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].TaxGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].StockAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].StockGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].SalesAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].SalesGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].CustomerControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].CustomerControlGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].COSAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].CostOfSalesGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].RecoveryAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].RecoveryGLAccount;
            GLAccounts[JobPostingMethod.CompletedContract].SupplierControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].SupplierControlGLAccount;

            GLAccounts[JobPostingMethod.PercentageCompletion].WIPAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].WipGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].TaxAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].TaxGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].StockAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].StockGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].SalesAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].SalesGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].CustomerControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].CustomerControlGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].COSAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].CostOfSalesGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].RecoveryAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].RecoveryGLAccount;
            GLAccounts[JobPostingMethod.PercentageCompletion].SupplierControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].SupplierControlGLAccount;

            Source = JobDetail.TransactionSource.Inventory;
        }

        /// <summary>
        /// Gets Record ID for job transaction
        /// </summary>
        public override int ID
        {
            get { return record.idJobTxTp; }
        }

        /// <summary>
        /// Gets Long Record ID for job transaction
        /// </summary>
        public override long LongID
        {
            get { return record.idJobTxTp; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets/sets job transaction code sub-ledger.
        /// 
        /// <para>
        /// The job <see cref="JobDetail.TransactionSource">transaction source</see> 
        /// enumeration replaces the Stock/Bank concept found in regular transaction codes.
        /// </para>
        /// </summary>
        public JobDetail.TransactionSource Source
        {
            get { return (JobDetail.TransactionSource)record.Source; }
            set
            {
                record.Source = (int)value;
                if (SellingTaxType == null)
                {
                    SalesTaxTypeID = Defaults.STDefaults.iINVTaxTypeID;
                }
                if (value == JobDetail.TransactionSource.Payables)
                {
                    CostingTaxTypeID = Defaults.STDefaults.iGRVTaxTypeID;
                }
                else
                {
                    CostingTaxTypeID = Defaults.APDefaults.iTaxRateIdNoCharge;
                }
            }
        }

        /// <value>
        /// Gets/sets the WIP GL account. This is where the value of the transaction is saved.
        /// </value>
        public GLAccount WIPAccount
        {
            get
            {
                if (wipAcount == null && record.M1WIPLink != 0)
                    wipAcount = new GLAccount(record.M1WIPLink);
                return wipAcount;
            }
            set
            {
                wipAcount = value;
                record.M1WIPLink = value.ID;
            }
        }

        /// <value>
        /// Gets/sets the WIP Account ID
        /// </value>
        /// <seealso cref="WIPAccount"/>
        public int WIPAccountID
        {
            get { return record.M1WIPLink; }
            set
            {
                if (record.M1WIPLink != value)
                {
                    record.M1WIPLink = value;
                    wipAcount = null;
                }
            }
        }

        /// <summary>
        /// Specifies the Gl Account used in setting up/releasing/undoing in providing WIP, depending on the Job Posting Method
        /// </summary>
        public TransactionTypePostingMethodGLContextCollection GLAccounts
        {
            get
            {
                if (glAccounts == null)
                {
                    glAccounts = new TransactionTypePostingMethodGLContextCollection(record);
                }
                return glAccounts;
            }
        }

        /// <summary>
        /// Gets/sets the accounts payable control GL Account record.
        /// </summary>
        public GLAccount APControlAccount
        {
            get
            {
                if (apAccount == null && record.M1CreditorLink != 0)
                    apAccount = new GLAccount(record.M1CreditorLink);
                return apAccount;
            }
            set
            {
                apAccount = value;
                record.M1CreditorLink = value.ID;
            }
        }

        /// <value>
        /// Gets/sets the GL Account ID of <b>APControlAccount</b>. Integer value.
        /// </value>
        public int APControlAccountID
        {
            get { return record.M1CreditorLink; }
            set
            {
                if (record.M1CreditorLink != value)
                {
                    record.M1CreditorLink = value;
                    apAccount = null;
                }
            }
        }

        /// <value>
        /// Gets/sets the GL Account record which will receive the invoice credit.
        /// </value>
        /// <seealso cref="ARControlAccount"/>
        public GLAccount ARControlAccount
        {
            get
            {
                if (arAccount == null && record.M1DebtorLink != 0)
                    arAccount = new GLAccount(record.M1DebtorLink);
                return arAccount;
            }
            set
            {
                arAccount = value;
                record.M1DebtorLink = value.ID;
            }
        }

        /// <value>
        /// Gets/sets the GL Account ID of <b>ARControlAccount</b>. Integer value.
        /// </value>
        public int ARControlAccountID
        {
            get { return record.M1DebtorLink; }
            set
            {
                if (record.M1DebtorLink != value)
                {
                    record.M1DebtorLink = value;
                    arAccount = null;
                }
            }
        }
        /// <value>
        /// Gets/sets the GL Account record which will receive the invoice debit.
        /// </value>
        public GLAccount StockAccount
        {
            get
            {
                if (stockAcount == null && record.M1StockLink != 0)
                    stockAcount = new GLAccount(record.M1StockLink);
                return stockAcount;
            }
            set
            {
                stockAcount = value;
                record.M1StockLink = value.ID;
            }
        }
        /// <value>
        /// Gets/sets the GL Account ID of <b>StockAccount</b>. Integer value.
        /// </value>
        /// <seealso cref="StockAccount"/>
        public int StockAccountID
        {
            get { return record.M1StockLink; }
            set
            {
                if (record.M1StockLink != value)
                {
                    record.M1StockLink = value;
                    stockAcount = null;
                }
            }
        }

        /// <value>
        /// Gets/sets the GL Account record which will receive the invoice debit.
        /// </value>
        public GLAccount CosAccount
        {
            get
            {
                if (cosAccount == null && record.M1COSLink != 0)
                    cosAccount = new GLAccount(record.M1COSLink);
                return cosAccount;
            }
            set
            {
                cosAccount = value;
                record.M1COSLink = value.ID;
            }
        }

        /// <value>
        /// Gets/sets the GL Account record which will receive the tax debit/credit.
        /// </value>
        public GLAccount TaxAccount
        {
            get
            {
                if (taxAccount == null && record.M1TaxLink != 0)
                    taxAccount = new GLAccount(record.M1TaxLink);
                return taxAccount;
            }
            set
            {
                taxAccount = value;
                record.M1TaxLink = value.ID;
            }
        }

        /// <value>
        /// Gets/sets the GL Account record which will receive an amount at invoicing time.
        /// See <see cref="JobDetail"/> for Recovery flag.
        /// </value>
        public GLAccount RecoveryAccount
        {
            get
            {
                if (rcvrAccount == null && record.M1RecoveryLink != 0)
                    rcvrAccount = new GLAccount(record.M1RecoveryLink);
                return rcvrAccount;
            }
            set
            {
                rcvrAccount = value;
                record.M1RecoveryLink = value.ID;
            }
        }

        /// <value>
        /// Gets/sets the selling tax type record.
        /// </value>
        public TaxRate SellingTaxType
        {
            get
            {
                if (sellingTaxType == null && record.iTaxTypeIDInv != 0)
                    sellingTaxType = new TaxRate(record.iTaxTypeIDInv);
                return sellingTaxType;
            }
            set
            {
                if ((object)sellingTaxType == (object)value)
                    return;
                sellingTaxType = value;
                if (value != null)
                {
                    record.iTaxTypeIDInv = value.ID;
                }
            }
        }

        /// <value>
        /// Gets/sets the selling tax type id.
        /// </value>
        public int SalesTaxTypeID
        {
            get { return record.iTaxTypeIDInv; }
            set
            {
                if (record.iTaxTypeIDInv == value)
                    return;
                record.iTaxTypeIDInv = value;
                sellingTaxType = null;
            }
        }

        /// <value>
        /// Gets/sets the costing tax type record.
        /// </value>
        public TaxRate CostingTaxType
        {
            get
            {
                if (costingTaxType == null && record.iTaxTypeIDGrv != 0)
                    costingTaxType = new TaxRate(record.iTaxTypeIDGrv);
                return costingTaxType;
            }
            set
            {
                if ((object)costingTaxType == (object)value)
                    return;
                costingTaxType = value;
                if (value != null)
                {
                    record.iTaxTypeIDGrv = value.ID;
                }
            }
        }

        /// <value>
        /// Gets/sets the costing tax type id.
        /// </value>
        public int CostingTaxTypeID
        {
            get { return record.iTaxTypeIDGrv; }
            set
            {
                if (record.iTaxTypeIDGrv == value)
                    return;
                record.iTaxTypeIDGrv = value;
                costingTaxType = null;
            }
        }

        /// <summary>
        /// Casts this job transaction code to a standard transaction code (from inventory, accounts payable, or accounts receivable) with debit and credit account info
        /// This is mainly used to expose job transaction code information to SA for use in debit/credit validation.
        /// </summary>
        /// <param name="debitAccountID"></param>
        /// <param name="creditAccountID"></param>
        /// <param name="taxAccountID"></param>
        /// <returns></returns>
        internal TransactionCode AsTransactionCode(int debitAccountID, int creditAccountID, int taxAccountID = 0)
        {
            return new TransactionCode
            {
                DebitAccountID = debitAccountID,
                CreditAccountID = creditAccountID,
                TaxAccountID = taxAccountID,
                Code = this.Code,
                Taxable = taxAccountID > 0,
                record = { idTrCodes = ID }
            };
        }

        /// <summary>
        /// Casts this job transaction code to a standard transaction code (from inventory, accounts payable, or accounts receivable) with debit and credit account info that makes the inventory transactions suitable for WIP.
        /// This is mainly used to expose job transaction code information to SA for use in debit/credit validation.
        /// </summary>
        /// <returns>standard transactioncode with debit/credit/tax information</returns>
        internal TransactionCode AsWipTransactionCode()
        {
            return AsTransactionCode(WIPAccountID, StockAccountID, 0);
        }

        /// <value>
        /// Finds a record with a given criteria. Returns record id.
        /// <para>
        /// SQL format is: Source = 2?
        /// </para>
        /// </value>
        /// <param name="criteria"></param>
        /// <returns>On success, returns the record id of the first row found</returns>
        static public int Find(string criteria)
        {
            return DBJobTxTp.GetID(criteria);
        }

        /// <summary>
        /// Finds id using job transaction source and code
        /// </summary>
        /// <param name="source"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        static public int FindByCode(JobDetail.TransactionSource source, string code)
        {
            return Find($"TxType = '{code?.Replace("'", "''")}' and Source = {(int)source}");
        }

        /// <summary>
        /// Finds id using job transaction code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        static public int FindByCode(string code)
        {
            return Find($"TxType = '{code?.Replace("'", "''")}' ");
        }

        /// <summary>
        /// Returns a JobTransactionCode given a criteria.
        /// <para>
        /// SQL format is: Source = 2
        /// </para>
        /// </summary>
        /// <param name="criteria"> On success, returns the first job transaction code that matches the criteria</param>
        /// <exception cref="EvolutionException"></exception>
        /// <returns></returns>
        static public JobTransactionCode Get(string criteria)
        {
            int id = Find(criteria);
            return id == -1 ? null : new JobTransactionCode(id);
        }

        /// <summary>
        /// Returns JobTransactionCode by code
        /// </summary>
        /// <param name="code">code</param>
        public static JobTransactionCode GetByCode(JobDetail.TransactionSource source, string code)
        {
            int id = FindByCode(source, code);
            return id == -1 ? null : new JobTransactionCode(id);
        }

        /// <summary>
        /// Gets/sets unique job transaction code identification. 
        /// Used to find job transaction code using the constructor <see cref="JobTransactionCode.JobTransactionCode(JobDetail.TransactionSource, string)"/>
        /// </summary>
        public override string Code
        {
            get { return record.TxType; }
            set { record.TxType = value; }
        }

        /// <summary>
        /// Gets/sets the description of the job transaction
        /// </summary>
        public override string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }


        protected internal override void OnSave()
        {
            if (Code.Length == 0)
                throw new EvolutionException("Code cannot be empty");
            RejectDuplicate(FindByCode(Source, Code), new EvolutionException("A Job Transaction with code '{0}' already exists.", Code));

            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        protected internal override void OnDelete()
        {
            throw new NotSupportedException();
        }

        // list all job transactions
        static public DataTable List(string criteria)
        {
            return DBJobTxTp.List("", criteria);
        }
    }
    #endregion
}
