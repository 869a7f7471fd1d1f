namespace SyreTra
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Collections.Generic;

    using SyreTra.Internal.Database;

    /// <summary>
    /// COM-visible job card that wraps one job master record and its detail lines.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class JobCard : AccountBase
    {
        private Customer customer = null;
        private Project project = null;
        private SalesRepresentative salesRep = null;
        protected JobDetailCollection detail = null;
        private DBJCMaster record = new DBJCMaster();
        protected Address deliverTo = new Address();
        protected Address invoiceTo = new Address();
        protected JobStatus initStatus;
        private string audit;
        public override Module Module { get { return Module.JobCosting; } }
        /// <summary>
        /// New job: starts as a Quote with the default posting method, and tax entered per line.
        /// </summary>
        public JobCard()
        {
            this.detail = new JobDetailCollection(this);

            this.PostingMethod = Defaults.JobCosting.DefaultPostingMethod;
            this.record.bTaxPerLineEntry = true;

            this.initStatus = JobStatus.Quote;
            this.quoteNumber = string.Empty;
        }

        /// <summary>
        /// Loading by ID refuses a job that is checked out elsewhere before reading the record. The
        /// loaded status is remembered so OnSave can refuse to alter a job that was already
        /// Completed.
        /// </summary>
        public JobCard(int id)
        {
            this.ValidateCheckOut(id);
            this.record.Get(id);
            this.detail = new JobDetailCollection(this);

            this.record.bTaxPerLineEntry = true;

            // Captured once at load; later Status changes do not move it.
            this.initStatus = (JobStatus)this.record.iStatus;
            this.quoteNumber = string.Empty;
        }

        /// <summary>
        /// Single quotes in the code are doubled so it can be embedded in the SQL criteria string.
        /// A null code searches for an empty code.
        /// </summary>
        public JobCard(string jobCode)
        {
            int id = DBJCMaster.GetID(string.Format("cJobCode = '{0}'", (jobCode ?? string.Empty).Replace("'", "''")));

            // GetID returns -1 when no job matches.
            if (id == -1)
            {
                throw new EvolutionException(string.Format("Job '{0}' not found", jobCode));
            }

            this.ValidateCheckOut(id);
            this.record.Get(id);
            this.detail = new JobDetailCollection(this);

            this.record.bTaxPerLineEntry = true;

            this.initStatus = (JobStatus)this.record.iStatus;
            this.quoteNumber = string.Empty;
        }

        /// <summary>
        /// Occurs when the project affecting this job card is modified.
        /// This function synchronises the project affecting job detail lines with the job card project.
        /// </summary>
        protected internal void cascadeProject()
        {
            // Posted lines keep the project they were posted with; only unposted lines follow the
            // job.
            foreach (JobDetail entry in this.Detail)
            {
                if (entry.record.bPosted == false)
                {
                    entry.Project = this.Project;
                }
            }
        }

        /// <summary>
        /// Occurs when the sales rep affecting this job card is modified.
        /// This function synchronises the sales rep affecting job detail lines with the job card sales rep.
        /// </summary>
        protected internal void cascadeSalesReps()
        {
            foreach (JobDetail entry in this.Detail)
            {
                if (entry.record.bPosted == false)
                {
                    entry.SalesRepresentative = this.SalesRepresentative;
                }
            }
        }

        /// <summary>
        /// Performs a check to see if this job card contains at lease ONE posted line.
        /// </summary>
        /// <returns>TRUE if this Job Card contains at least ONE posted line; FALSE otherwise.</returns>
        protected internal bool hasPostedLines()
        {
            // Used to lock the posting method and ledger overrides once anything has been posted.
            foreach (JobDetail detail in this.Detail)
            {
                if (detail.record.bPosted)
                {
                    return true;
                }
            }
            return false;
        }

        public string Audit
        {
            get { return this.audit; }
        }

        public override int ID
        {
            get { return this.record.IdJCMaster; }
        }
        public override long LongID
        {
            get { return this.record.IdJCMaster; }
        }

        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        /// <summary>
        /// Gets or sets the status of the Job Card.
        /// </summary>
        public JobStatus Status
        {
            get
            {
                return (JobStatus)this.record.iStatus;
            }
            set
            {
                this.record.iStatus = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this job card is completed or not.  NOTE: The job card status is NOT altered.
        /// </summary>
        public bool FinalInvoice
        {
            get
            {
                return this.record.bFinal;
            }
            set
            {
                this.record.bFinal = value;
            }
        }

        /// <summary>
        /// Gets or sets the customer that this job card pertains.
        /// </summary>
        public Customer Account
        {
            get
            {
                // Lazily loaded; an ID of 0 or less leaves the account null.
                if (this.customer == null && this.record.iClientId > 0)
                {
                    this.customer = new Customer(this.record.iClientId);
                }
                return this.customer;
            }
            set
            {
                // A customer with ID 0 has not been saved and cannot be referenced by ID. A null
                // value is not handled here and fails on the ID read.
                if (value.ID == 0)
                {
                    throw new EvolutionException("The customer being assigned has not been saved yet");
                }

                // Reassigning the same customer is a no-op, so line tax rates are not reset.
                if (value.ID == this.record.iClientId)
                {
                    return;
                }

                this.customer = value;
                this.record.iClientId = this.customer.ID;

                // keep the tax rate in sync with the account
                if (this.Account != null)
                {
                    // Every line, posted or not, gets its tax rate from the new account. Lines
                    // keep their rate when the account charges tax but has no default rate. A
                    // non-taxable account puts every line on the no-charge rate.
                    foreach (JobDetail entry in Detail)
                    {
                        if (this.Account.ChargeTax)
                        {
                            if (Account.DefaultTaxRateID > 0)
                            {
                                entry.SalesTaxRate = Account.DefaultTaxRate;
                            }
                        }
                        else
                        {
                            entry.SalesTaxRate = new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the date that this job started on.
        /// </summary>
        public DateTime Started
        {
            get
            {
                return this.record.dStartDate;
            }
            set
            {
                // Only the date part is stored; the time of day is dropped. The same applies to
                // the other date setters.
                this.record.dStartDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the date that this job is supposed to be completed on.
        /// </summary>
        public DateTime CompletionDate
        {
            get
            {
                return this.record.dCompletionDate;
            }
            set
            {
                this.record.dCompletionDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the date that this job is supposed to be delivered on.
        /// </summary>
        public DateTime DeliveryDate
        {
            get
            {
                return this.record.dDeliveryDate;
            }
            set
            {
                this.record.dDeliveryDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the date that this job was closed on.
        /// </summary>
        public DateTime ClosingDate
        {
            get
            {
                return this.record.dClosingDate;
            }
            set
            {
                this.record.dClosingDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the project that this job card pertains.  NOTE: Unless projects are posted per line, assigning a project also assigns it to all unposted detail entries.
        /// </summary>
        public Project Project
        {
            get
            {
                if (this.project == null && !AccountBase.IsNullOrZero(this.record.iProjectID))
                {
                    this.project = new Project(this.record.iProjectID);
                }

                return this.project;
            }
            set
            {
                // Unsaved projects are rejected, and the project must fit this job's transaction
                // context. Null clears the project ID to 0.
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                this.project = value;

                if (value != null)
                {
                    this.record.iProjectID = value.ID;

                    // When projects are posted per line, lines keep their own project and are not
                    // overwritten.
                    if (!Defaults.STDefaults.bPostProjectPerLine)
                    {
                        this.cascadeProject();
                    }
                }
                else
                {
                    this.record.iProjectID = 0;
                }

                this.project = value;
            }
        }

        /// <summary>
        /// Sets the raw ID only; the cached Project object is not refreshed, and no cascade to
        /// lines happens.
        /// </summary>
        public int ProjectID
        {
            get 
            {
                return this.record.iProjectID;
            }
            set
            {
                this.record.iProjectID = value;
            }
        }

        /// <summary>
        /// Gets or sets the sales representative that is responsible for this job card.
        /// </summary>
        public SalesRepresentative SalesRepresentative
        {
            get
            {
                // Reloads when the cached rep no longer matches the stored ID, since
                // SalesRepresentativeID can be set directly without touching the cache.
                if (this.salesRep == null || (this.salesRep != null && this.salesRep.ID != this.SalesRepresentativeID))
                {
                    if (!AccountBase.IsNullOrZero(this.record.iSalesRepId))
                    {
                        this.salesRep = new SalesRepresentative(this.record.iSalesRepId);
                    }
                    else
                    {
                        this.salesRep = null;
                    }
                }

                return this.salesRep;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                this.salesRep = value;

                if (this.salesRep != null)
                {
                    this.record.iSalesRepId = value.ID;

                    // When reps are posted per line, lines keep their own rep.
                    if (!Defaults.STDefaults.bPostRepPerLine)
                    {
                        this.cascadeSalesReps();
                    }
                }
                else
                {
                    this.record.iSalesRepId = 0;
                }

                this.salesRep = value;
            }
        }

        /// <summary>
        /// Sets the raw ID only; no cascade to lines happens.
        /// </summary>
        public int SalesRepresentativeID
        {
            get 
            {
                return this.record.iSalesRepId;
            }
            set
            {
                this.record.iSalesRepId = value;
            }
        }

        /// <summary>
        /// Gets or sets the posting method of this job card.
        /// </summary>
        public JobPostingMethod PostingMethod
        {
            get
            {
                return (JobPostingMethod)this.record.iPostingMethod;
            }
            set
            {
                // The posting method is fixed once any line is posted, because posted entries
                // already used it.
                if (this.hasPostedLines())
                {
                    throw new EvolutionException("This Job Card contains posted lines, the Posting Method cannot be changed");
                }

                this.record.iPostingMethod = (int)value;
            }
        }

        private GLAccount ovrWIPGLAccount = null;
        private GLAccount ovrCOSGLAccount = null;
        private GLAccount ovrRecoveryGLAccount = null;
        private GLAccount ovrSalesGLAccount = null;

        /// <summary>
        /// Gets or sets the WIP general ledger account to use for this job card.
        /// </summary>
        public GLAccount OverrideWIPGLAccount
        {
            get
            {
                if (this.ovrWIPGLAccount == null && record.iAccountsIdWIP > 0)
                {
                    this.ovrWIPGLAccount = new GLAccount(this.record.iAccountsIdWIP);
                }
                return this.ovrWIPGLAccount;
            }
            set
            {
                // Ledger overrides are fixed once any line is posted. Null clears the override to
                // 0, which the getter reads as no override. The same rule applies to the COS,
                // Recovery and Sales overrides.
                if (this.hasPostedLines())
                {
                    throw new EvolutionException("This Job Card contains posted lines, the WIP general ledger account cannot be overridden");
                }

                if (value == null)
                {
                    this.record.iAccountsIdWIP = 0;
                }
                else
                {
                    this.record.iAccountsIdWIP = value.ID;
                }
                this.ovrWIPGLAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the COS general ledger account to use for this job card.
        /// </summary>
        public GLAccount OverrideCOSGLAccount
        {
            get
            {
                if (this.ovrCOSGLAccount == null && record.iAccountsIdCOS > 0)
                {
                    this.ovrCOSGLAccount = new GLAccount(record.iAccountsIdCOS);
                }
                return this.ovrCOSGLAccount;
            }
            set
            {
                if (this.hasPostedLines())
                {
                    throw new EvolutionException("This Job Card contains posted lines, the COS general ledger account cannot be overridden");
                }

                if (value == null)
                {
                    this.record.iAccountsIdCOS = 0;
                }
                else
                {
                    this.record.iAccountsIdCOS = value.ID;
                }
                this.ovrCOSGLAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the Recovery general ledger account to use for this job card
        /// </summary>
        public GLAccount OverrideRecoveryGLAccount
        {
            get
            {
                if (this.ovrRecoveryGLAccount == null && record.iAccountsIdRecovery > 0)
                {
                    this.ovrRecoveryGLAccount = new GLAccount(record.iAccountsIdRecovery);
                }
                return this.ovrRecoveryGLAccount;
            }
            set
            {
                if (this.hasPostedLines())
                {
                    throw new EvolutionException("This Job Card contains posted lines, the Recovery general ledger account cannot be overridden");
                }

                if (value == null)
                {
                    this.record.iAccountsIdRecovery = 0;
                }
                else
                {
                    this.record.iAccountsIdRecovery = value.ID;
                }
                this.ovrRecoveryGLAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the Sales general ledger account to use for this job card
        /// </summary>
        public GLAccount OverrideSalesGLAccount
        {
            get
            {
                if (this.ovrSalesGLAccount == null && record.iAccountsIdSales > 0)
                {
                    this.ovrSalesGLAccount = new GLAccount(record.iAccountsIdSales);
                }
                return this.ovrSalesGLAccount;
            }
            set
            {
                if (this.hasPostedLines())
                {
                    throw new EvolutionException("This Job Card contains posted lines, the Sales general ledger account cannot be overridden");
                }

                if (value == null)
                {
                    this.record.iAccountsIdSales = 0;
                }
                else
                {
                    this.record.iAccountsIdSales = value.ID;
                }
                this.ovrSalesGLAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the overall quote amount.
        /// </summary>
        public double QuoteAmount
        {
            get
            {
                return this.record.fQuoteAmount;
            }
            set
            {
                // Unchanged values are not written back to the record.
                if (this.record.fQuoteAmount == value)
                {
                    return;
                }

                this.record.fQuoteAmount = value;
            }
        }

        /// <summary>
        /// Gets the collection of detail lines attached to this job card
        /// </summary>
        public JobDetailCollection Detail
        {
            get { return this.detail; }
        }

        /// <summary>
        /// Returns the ID of the job referenced by the specified match criteria; NOT FOUND if there was no match.
        /// </summary>
        /// <param name="criteria">Match criteria to filter jobs on</param>
        /// <returns>ID of the job; NOT FOUND if there was no match</returns>
        public static int Find(string criteria)
        {
            return DBJCMaster.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Returns the same not-found value as Find when no job has this code.
            return Find(string.Format("{0} = '{1}'", "cJobCode", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// gets or sets the unique job code that identifies this job card
        /// </summary>
        public override string Code
        {
            get { return this.record.cJobCode; }
            set
            {
                // The code can be set freely on a new job. On a saved job, assigning the same code
                // is allowed and any other value throws.
                if (this.ID != 0 && value != this.Code)
                {
                    // code cannot be changed once the job card is saved
                    throw new EvolutionException("The job code on a saved job cannot be modified.");
                }
                this.record.cJobCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the description that describes this job card.
        /// </summary>
        public override string Description
        {
            get { return this.record.cDescription; }
            set { this.record.cDescription = value; }
        }

        public string Narration
        {
            get { return this.record.tNarration; }
            set { this.record.tNarration = value; }
        }


        /// <summary>
        /// Gets or sets the external order number that will be reported on delivery notes/invoices.
        /// </summary>
        public string ExtOrderNo
        {
            get { return this.record.cExtOrderNo; }
            set { this.record.cExtOrderNo = value; }
        }

        /// <summary>
        /// Not stored on the job record. It starts empty on every load, so each save with quote
        /// lines draws a fresh quote number.
        /// </summary>
        private string quoteNumber;

        public string QuoteNumber
        {
            get { return quoteNumber; }
            set { quoteNumber = value; }
        }

        private bool isQuoteLinesPresent;
        private bool IsQuoteLinesPresent
        {
            get { return isQuoteLinesPresent; }
            set { isQuoteLinesPresent = value; }
        }

        /// <summary>
        /// Stored invoice date that stands for no date.
        /// </summary>
        private System.DateTime NullInvoiceDate { get { return new System.DateTime(1899, 12, 30); } }

        public System.DateTime QuoteDate
        {
            // An unset quote date reads as today.
            get { return this.record.dInvDate.Equals(NullInvoiceDate) ? System.DateTime.Today : this.record.dInvDate; }
            set { this.record.dInvDate = value; }
        }

        public Address InvoiceTo
        {
            get
            {
                // Rebuilt from the record on every read, so edits to the returned Address are lost
                // unless it is assigned back.
                this.invoiceTo.Line1 = this.record.cPAddress1;
                this.invoiceTo.Line2 = this.record.cPAddress2;
                this.invoiceTo.Line3 = this.record.cPAddress3;
                this.invoiceTo.Line4 = this.record.cPAddress4;
                this.invoiceTo.Line5 = this.record.cPAddress5;
                this.invoiceTo.PostalCode = this.record.cPAddress6;

                return this.invoiceTo;
            }
            set
            {
                // The passed object is kept, and the next get overwrites its fields from the
                // record.
                this.invoiceTo = value;

                this.record.cPAddress1 = this.invoiceTo.Line1;
                this.record.cPAddress2 = this.invoiceTo.Line2;
                this.record.cPAddress3 = this.invoiceTo.Line3;
                this.record.cPAddress4 = this.invoiceTo.Line4;
                this.record.cPAddress5 = this.invoiceTo.Line5;
                this.record.cPAddress6 = this.invoiceTo.PostalCode;
            }
        }

        public Address DeliverTo
        {
            get
            {
                // Rebuilt from the record on every read, so edits to the returned Address are lost
                // unless it is assigned back.
                this.deliverTo.Line1 = this.record.cAddress1;
                this.deliverTo.Line2 = this.record.cAddress2;
                this.deliverTo.Line3 = this.record.cAddress3;
                this.deliverTo.Line4 = this.record.cAddress4;
                this.deliverTo.Line5 = this.record.cAddress5;
                this.deliverTo.PostalCode = this.record.cAddress6;

                return this.deliverTo;
            }
            set
            {
                this.deliverTo = value;

                this.record.cAddress1 = this.deliverTo.Line1;
                this.record.cAddress2 = this.deliverTo.Line2;
                this.record.cAddress3 = this.deliverTo.Line3;
                this.record.cAddress4 = this.deliverTo.Line4;
                this.record.cAddress5 = this.deliverTo.Line5;
                this.record.cAddress6 = this.deliverTo.PostalCode;
            }
        }

        /// <summary>
        /// Saving is refused both when the job was loaded as Completed and when its status is now
        /// Completed, so a completed job can be neither edited nor closed through this class. The
        /// checks run before any numbering or insert, so a refused save consumes no job or quote
        /// number.
        /// </summary>
        protected internal override void OnSave()
        {
            if (this.initStatus == JobStatus.Completed)
            {
                throw new EvolutionException("Job with initial status : 'Completed' cannot be altered.");
            }

            if (this.Status == JobStatus.Completed)
            {
                throw new EvolutionException("Job with status : 'Completed' cannot be saved.");
            }

            // Quote-line detection must run before the quote number is drawn and again decides
            // after the save whether a quote document is built. A quote number is only drawn when
            // at least one line is in Quote status and none is set yet.
            ValidateForQuoteLines();
            if (IsQuoteLinesPresent && string.IsNullOrEmpty(QuoteNumber))
            {
                QuoteNumber = Defaults.GetNextJobQuoteNumber();

                if (string.IsNullOrEmpty(QuoteNumber))
                    throw new EvolutionException("Job quote number cannot be empty");
            }

            // An empty code is filled from the next job number before insert. Setting Code here is
            // allowed because the ID is still 0 for a new job; on a saved job the code is already
            // non-empty so this branch is skipped.
            if (string.IsNullOrEmpty(this.Code))
            {
                this.Code = Defaults.GetNextJobNumber();

                if (string.IsNullOrEmpty(this.Code))
                    throw new EvolutionException("Job code cannot be empty");
            }

            // A job still in Quote status is promoted to Active as soon as any detail line has
            // left Quote status. A job with no lines, or only quote lines, stays a Quote.
            if (this.Status == JobStatus.Quote)
            {
                foreach (JobDetail entry in this.Detail)
                {
                    if (entry.Status != JobStatus.Quote)
                    {
                        this.Status = JobStatus.Active;
                        break;
                    }
                }
            }

            // ID 0 means the master record has never been inserted. The master must be written
            // before the detail lines so they can reference the job's ID.
            if (this.ID == 0)
            {
                this.record.Insert();
            }
            else
            {
                this.record.Update();
            }

            this.detail.Save();
            audit = Defaults.Audit;

            // The quote document is built only after the master and detail are saved, because it
            // needs the job ID and each line's LongID. It runs on every save that has quote lines,
            // not only the first.
            if (IsQuoteLinesPresent) 
            {
                ProcessQuoteSourceDocument();
            }
        }

        internal void ValidateCheckOut(int id)
        {
            // Throws when another user holds an application lock on this job, naming the lock
            // holder as the network key and value joined by a backslash.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> networkAgent = BatchLock.NetworkAgent(this, id, BatchLockType.Application);

                string userNetwork = networkAgent.Key + "\\" + networkAgent.Value;
                throw new EvolutionException("Job card is already checked out to '{0}'", userNetwork);
            }
        }

        private void ValidateForQuoteLines()
        {
            IsQuoteLinesPresent = false;
            // Resets the flag first so a previous save's result never carries over. An empty
            // collection leaves it false.
            if (Detail != null && Detail.GetEnumerator().MoveNext())
            {
                foreach (JobDetail job in Detail)
                {
                    if (job.Status == JobStatus.Quote)
                    {
                        IsQuoteLinesPresent = true;
                    }
                }
            }            
        }

        protected JobInvoice quote;
        protected JobInvoiceDetail quoteDetail;
        /// <summary>
        /// Builds and saves a job invoice holding every detail line still in Quote status, priced
        /// from the line's quantity, selling price and discount, exclusive of tax. The addresses
        /// come from the customer account, not from this job's InvoiceTo or DeliverTo.
        /// </summary>
        private void ProcessQuoteSourceDocument()
        {
            quote = new JobInvoice();
            quote.Code = QuoteNumber;
            quote.Description = Description;
            quote.InvoiceDate = QuoteDate;
            quote.JobCardID = ID;
            quote.IsTaxInclusive = false;
            if (Account != null)
            {
                quote.Account = Account;
                quote.PhysicalAddress = Account.PhysicalAddress;
                quote.PostalAddress = Account.PostalAddress;
            }

            foreach (JobDetail job in Detail)
            {                
                if (job.Status == JobStatus.Quote)
                {
                    quoteDetail = new JobInvoiceDetail();
                    quoteDetail.TransactionCode = job.TransactionCode;
                    quoteDetail.Account = job.Account;
                    // A warehouse is copied only for stock-sourced lines that have one.
                    if(job.Source == JobDetail.TransactionSource.Inventory && job.Warehouse != null)
                    {
                        quoteDetail.Warehouse = job.Warehouse;                 
                    }
                    quoteDetail.Quantity = job.Quantity;
                    quoteDetail.UnitSellingPrice = job.UnitSellingPrice;
                    quoteDetail.DiscountPercent = job.DiscountPercent;                    
                    // Links each quote line back to its job detail line.
                    quoteDetail.JobLineID = job.LongID;
                    quote.Detail.Add(quoteDetail);                    
                }
            }

            quote.SalesRepresentative = SalesRepresentative;            
            quote.Project = Project;

            quote.Save();
        }

        public static DataTable List(string criteria)
        {
            return DBJCMaster.List("", criteria);
        }

        public static DataTable List(Customer account, JobStatus status)
        {
            return JobCard.List(account.ID, status);
        }

        public static DataTable List(int accountID, JobStatus status)
        {
            // The criteria string is built from an integer ID and the numeric status, so no
            // quoting is needed.
            return JobCard.List(string.Format("iClientID = {0} and iStatus = {1}", accountID, (int)status));
        }

        public static DataTable _ListCurrentBranch(string criteria)
        {
            // Narrows the criteria to the current branch before listing.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_btblJCMaster_iBranchID"));
        }

        public static DataTable _ListCurrentBranch(int accountID, JobStatus status)
        {
            return JobCard._ListCurrentBranch(string.Format("iClientID = {0} and iStatus = {1}", accountID, (int)status));
        }
        
        public DataTable ListJobQuotations()
        {
            return JobInvoice.GetArchivedQuoteDocument(ID);
        }

        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get 
            {
                return record.Fields ;
            }
        }

        public FieldCollection UserFields
        {
            get
            {
                return record.UserFields;
            }
        }

        public override bool Active
        {
            get { return Status == JobStatus.Active; }
            // true makes the card Active; false turns an Active card back to Quote (Inactive) and
            // leaves a Quote or Completed card as it is.
            set
            {
                if (value)
                    Status = JobStatus.Active;
                else if (Status == JobStatus.Active)
                    Status = JobStatus.Inactive;
            }
        }

        /// <summary>
        /// Sets the user field indicated by the given user field name to the given value.
        /// <para/>
        /// The current user field names can be viewed by calling the <see cref="UserFields"/>
        /// property's <see cref="FieldCollection.FieldNames()"/> method.
        /// </summary>
        /// <param name="fieldName">Nonnull user field name</param>
        /// <param name="fieldValue">Value to set the user field to. If this is set to
        ///                          <see cref="DBNull.Value"/>, the user field is cleared.</param>
        public void SetUserField(string fieldName, Object fieldValue)
        {
            // Assigning DBNull.Value clears the field.
            UserFields[fieldName] = fieldValue;
        }
        
        /// <summary>
        /// Gets the object value of the user field indicated by the given user field name.
        /// <para/>
        /// The current user field names can be viewed by calling the <see cref="UserFields"/>
        /// property's <see cref="FieldCollection.FieldNames()"/> method.
        /// </summary>
        /// <param name="fieldName">Nonnull user field name</param>
        /// <returns>Value of the user field</returns>
        /// <exception cref="KeyNotFoundException">Thrown when the user field name doesn't exist.</exception>
        public object GetUserField(string fieldName)
        {
            return this.UserFields[fieldName];
        }

        public enum JobStatus
        {
            Quote = 0,
            Active = 1,
            Completed = 2,
            // A line not yet processed (still at Quote); JobDetail calls it Inactive.
            Inactive = Quote
        }

    }
}
