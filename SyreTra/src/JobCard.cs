/*
 * Wraps a job-costing master record (DBJCMaster) as a job card whose properties read and write
 * that record's columns directly. Related Customer, Project, SalesRepresentative and GLAccount
 * objects are loaded lazily from their stored IDs. Every constructor creates the detail collection
 * with this card as its owner. The project and sales rep setters push their values down to
 * unposted lines, and the GL override and posting method setters refuse changes once any line is
 * posted. OnSave checks the status, draws quote and job numbers from Defaults, inserts or updates
 * the record, saves the lines, and then builds and saves a JobInvoice quote from the lines still
 * in Quote status. Static helpers find IDs and return card lists as DataTables through DBJCMaster.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SyreTra;
using SyreTra.Internal.Database;
using System.Data.SqlTypes;

namespace SyreTra
{
    /// <summary>
    /// The job card records information about a job, it is linked to the <see cref="Customer"/>
    /// who has ordered the job. The job card also contains a detail collection to which
    /// the individual lines of the job are added. The job status can be set to Active, 
    /// Quotation (which is ignored during job invocing) or Completed, which means the job 
    /// cannot be invoiced.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The final invoice is the invoice for the job, any invoices generated before this
    /// invoice will be partial invoices and invoice to date amounts will be linked to
    /// this invoice.
    /// </para>
    /// <para>
    /// The Customer is not mandatory but it is recommended that they be set as it prevents
    /// user duplication of information and will link the detail lines to the customer when
    /// invoicing or receiving goods.
    /// </para>
    /// <para>
    /// The posting method can be explicitly overridden or default to that in <see cref="P:Defaults.JobCosting.DefaultPostingMethod"/>
    /// </para>
    /// <para>
    /// Each detail line should be associated with a job and a code from the job list to
    /// record the work done on the job. The code number comes from the time codes and the
    /// list can be obtained from the <see cref="P:SyreTra.Codes.JobCodes"/>. Each
    /// line should also be passed a valid general ledger account number. For WIP postings
    /// this indicates the general ledger account that will be used to record a Debit (and
    /// to account for the journey to Cost of Sales) - if these accounts are not specified
    /// they will default to a specified general ledger account. For costed postings, the
    /// general ledger account passed is used to distribute the costs on the job - again
    /// if this account is not specified, it defaults to the <see cref="P:JobDefaults.MFCGLAccount"/>
    /// </para>
    /// </remarks>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class JobCard : AccountBase
	{
        // The customer who has ordered the job
        private Customer customer;
        /// <summary>
        /// Cached Project for the Project property, loaded from record.iProjectID on first read and
        /// replaced by the Project setter.
        /// </summary>
        private Project project;
        /// <summary>
        /// Cached SalesRepresentative; the getter reloads it whenever its ID no longer matches
        /// record.iSalesRepId.
        /// </summary>
        private SalesRepresentative salesRep;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobCard"/> class.
        /// </summary>
        public JobCard()
        {
            // The detail collection must exist before PostingMethod is assigned, because that
            // setter calls hasPostedLines, which enumerates Detail; a new collection has no lines,
            // so the check passes.
            detail = new JobDetailCollection(this);
            PostingMethod = Defaults.JobCosting.DefaultPostingMethod;
            // Every construction path sets per-line tax entry, so it is always on when the record
            // is saved.
            record.bTaxPerLineEntry = true;
            // A new card starts with an initial status of Quote, so OnSave's check against an
            // originally Completed job does not block its first save.
            initStatus = JobStatus.Quote;
            // The quote number is held only on this object, not in the record, so it starts empty
            // here and OnSave draws a number when quote lines exist.
            quoteNumber = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobCard"/> class.
        /// </summary>
        /// <param name="id">The ID of the job to retrieve.</param>
        public JobCard(int id)
        {
            // The application batch lock is checked before anything is loaded, so a card checked
            // out elsewhere throws without reading the record.
            ValidateCheckOut(id);
            // The record is loaded before the detail collection is created, so the collection's
            // owner already carries the stored ID.
            record.Get(id);
            detail = new JobDetailCollection(this);
            record.bTaxPerLineEntry = true;
            // The stored status is captured once at load time; later changes to Status do not
            // affect it, so OnSave can reject saves of jobs that were already Completed.
            initStatus = (JobStatus)record.iStatus;
            quoteNumber = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobCard"/> class.
        /// </summary>
        /// <param name="jobCode">The job code.</param>
        /// <exception cref="EvolutionException">Job '{jobCode}' not found.</exception>
        public JobCard(string jobCode)
        {
            // Apostrophes are doubled so the code fits inside a SQL string literal, e.g. O'Neil
            // becomes 'O''Neil'; a null code formats as an empty literal.
            int id = DBJCMaster.GetID(string.Format("cJobCode = '{0}'", jobCode == null ? null : jobCode.Replace("'", "''")));
            // GetID returns -1 when no row matches the criteria.
            if (id == -1) throw new EvolutionException("Job '{0}' not found", jobCode);
            ValidateCheckOut(id);
            record.Get(id);
            detail = new JobDetailCollection(this);
            record.bTaxPerLineEntry = true;
            initStatus = (JobStatus)record.iStatus;
            quoteNumber = string.Empty;
        }

        /// <summary>
        /// Gets the module this record belongs to.
        /// </summary>
        public override Module Module
        {
            get { return SyreTra.Module.JobCosting; }
        }

        /// <summary>
        /// Copies the card's project to every line that is not yet posted; posted lines keep the
        /// project they were posted with.
        /// </summary>
        internal protected void cascadeProject()
        {
            foreach (JobDetail each in Detail)
            {
                if (!each.record.bPosted)
                    each.Project = this.Project;
            }
        }

        /// <summary>
        /// Copies the card's sales rep to every unposted line, in the same way as cascadeProject.
        /// </summary>
        internal protected void cascadeSalesReps()
        {
            foreach (JobDetail each in Detail)
            {
                if (!each.record.bPosted)
                    each.SalesRepresentative = this.SalesRepresentative;
            }
        }

        /// <summary>
        /// Returns true as soon as one posted line is found; an empty collection returns false. The
        /// posting method and all four GL override setters depend on this guard.
        /// </summary>
        internal protected bool hasPostedLines()
        {
            foreach (JobDetail each in Detail)
            {
                if (each.record.bPosted)
                    return true;
            }
            return false;
        }

		/// <summary>
        /// Logs the last user ID.
        /// </summary>
        private string audit;
        /// <summary>
        /// Filled from Defaults.Audit only at the end of OnSave, so it stays null until this
        /// instance has been saved.
        /// </summary>
        public string Audit
        {
            get { return audit; }
        }

        /// <summary>
        /// Backing row for the card. Every scalar property reads and writes its columns directly,
        /// so a change persists only when OnSave calls Insert or Update.
        /// </summary>
        private DBJCMaster record = new DBJCMaster();

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value></value>
        /// <returns>A valid ID if saved; otherwise 0.</returns>
        public override int ID
        {
            get
            {
                // IdJCMaster stays 0 until Insert runs. OnSave uses that to choose between Insert
                // and Update, and the Code setter uses it to lock the job code.
                return record.IdJCMaster;
            }
        }

        /// <summary>
        /// Gets the long ID.
        /// </summary>
        /// <value></value>
        /// <returns>A valid ID if saved; otherwise 0.</returns>
        public override long LongID
        {
            get { return record.IdJCMaster; }
        }

        /// <summary>
        /// Gets the branch this record belongs to.
        /// </summary>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        /// <summary>
        /// Sets the branch for the record.
        /// </summary>
        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public JobStatus Status
        {
            get
            {
                // The stored integer maps to the enum below: 0 is Quote, 1 is Active and 2 is
                // Completed.
                return (JobStatus)record.iStatus;
            }
            set
            {
                record.iStatus = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is the final invoice.
        /// </summary>
        /// <value><c>true</c> if final; otherwise, <c>false</c>.</value>
        public bool FinalInvoice
        {
            get { return record.bFinal; }
            set { record.bFinal = value; }
        }

        /// <summary>
        /// Gets and sets the customer related to this job.
        /// </summary>
        /// <value>Returns the <see cref="Customer"/> related to this job, or null if there is none.</value>
        public Customer Account
        {
            get
            {
                // The customer is loaded only when a positive client ID is stored; otherwise the
                // getter returns null.
                if (customer == null)
                {
                    if (record.iClientId > 0) customer = new Customer(record.iClientId);
                }
                return customer;
            }
            set
            {
                // Only saved customers can be linked, because the link is stored as the customer's
                // ID.
                if (value.ID == 0) throw new EvolutionException("The customer being assigned has not been saved yet");
                // Assigning the customer already linked returns early, so the lines' tax rates are
                // not reset.
                if (value.ID == record.iClientId) return;   // no change

                customer = value;
                record.iClientId = customer.ID;
                // The Account getter here returns the customer just cached above, so no database
                // load happens.
                if (Account != null)
                {
                    foreach (JobDetail detail in Detail)
                    {
                        // Every line, posted or not, gets a new sales tax rate. A taxed customer
                        // with a default rate above 0 gives that rate, a taxed customer without
                        // one leaves the line's rate unchanged, and a customer who is not charged
                        // tax gets the no-charge rate from the AR defaults.
                        if (Account.ChargeTax)
                        {
                            if (Account.DefaultTaxRateID > 0) detail.SalesTaxRate = Account.DefaultTaxRate;
                        }
                        else detail.SalesTaxRate = new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the date that the job is started.
        /// </summary>
        public DateTime Started
        {
            get
            {
                return record.dStartDate;
            }
            set
            {
                // Only the date part is kept, so a value with a time of day is stored as midnight
                // of that day. The other three date setters below do the same.
                record.dStartDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the completion date.
        /// </summary>
        public DateTime CompletionDate
        {
            get
            {
                return record.dCompletionDate;
            }
            set
            {
                record.dCompletionDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the delivery date.
        /// </summary>
        public DateTime DeliveryDate
        {
            get
            {
                return record.dDeliveryDate;
            }
            set
            {
                record.dDeliveryDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the closing date.
        /// </summary>
        public DateTime ClosingDate
        {
            get
            {
                return record.dClosingDate;
            }
            set
            {
                record.dClosingDate = value.Date;
            }
        }

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        public Project Project
        {
            get
            {
                // The project is loaded only when the cache is empty and the stored project ID is
                // neither null nor zero.
                if (project == null)
                    if (!AccountBase.IsNullOrZero(record.iProjectID))
                        project = new Project(record.iProjectID);
                return project;
            }
            set
            {
                // Both checks run before any field changes, so if either throws, the card keeps
                // its previous project.
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                project = value;
                // Clearing the project stores ID 0 and does not cascade, so the lines keep
                // whatever project they had.
                if (value == null)
                    record.iProjectID = 0;
                else
                {
                    record.iProjectID = value.ID;
                    // The project is pushed to unposted lines only when projects are not posted
                    // per line; otherwise each line keeps its own project.
                    if (!Defaults.STDefaults.bPostProjectPerLine) cascadeProject();
                }
                project = value;
            }
        }

        /// <summary>
        /// Gets or sets the project ID.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return record.iProjectID;
            }
            set
            {
                // Writes only the stored ID, with no validation and no cascade to the lines.
                record.iProjectID = value;
            }
        }

        /// <summary>
        /// Gets or sets the sales representative.
        /// </summary>
        public SalesRepresentative SalesRepresentative
        {
            get
            {
                // The rep is reloaded when the cache is empty or its ID differs from the stored
                // ID, so a change made through SalesRepresentativeID shows up on the next read.
                if (salesRep == null || (salesRep != null && !(salesRep.ID == SalesRepresentativeID)))
                    if (!AccountBase.IsNullOrZero((record.iSalesRepId)))
                        salesRep = new SalesRepresentative(record.iSalesRepId);
                    else
                        salesRep = null;
                return salesRep;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                salesRep = value;
                if (value == null)
                    record.iSalesRepId = 0;
                else
                {
                    record.iSalesRepId = value.ID;
                    // Mirrors the Project setter: the rep is pushed to unposted lines only when
                    // reps are not posted per line.
                    if (!Defaults.STDefaults.bPostRepPerLine) cascadeSalesReps();
                }
                salesRep = value;
            }
        }

        /// <summary>
        /// Gets or sets the sales representative ID.
        /// </summary>
        public int SalesRepresentativeID
        {
            get
            {
                return record.iSalesRepId;
            }
            set
            {
                // Writes only the stored ID; the SalesRepresentative getter notices the mismatch
                // and reloads on its next call.
                record.iSalesRepId = value;
            }
        }

        // Job status
        /// <summary>
        /// The status the job had when it was loaded.
        /// </summary>
        protected JobStatus initStatus;

        /// <summary>
        /// Gets or sets the posting method.
        /// </summary>
        public JobPostingMethod PostingMethod
        {
            get
            {
                return (JobPostingMethod)record.iPostingMethod;
            }

            set
            {
                // Once any line is posted, the posting method is fixed. A new card passes this
                // check because its detail collection is still empty.
                if (hasPostedLines()) throw new EvolutionException("This Job Card contains posted lines, the Posting Method cannot be changed");
                record.iPostingMethod = (int)value;
            }
        }
        // Overrides on the general ledger accounts for postings
        private GLAccount ovrWIPGLAccount = null;
        private GLAccount ovrCOSGLAccount = null;
        private GLAccount ovrRecoveryGLAccount = null;

        private GLAccount ovrSalesGLAccount = null;
        /// <summary>
        /// Gets or sets the ovr WIP GL account.
        /// </summary>
        public GLAccount OverrideWIPGLAccount
        {
            get
            {
                // Each override is loaded lazily from its stored account ID; a stored 0 means no
                // override, and the getter returns null.
                if (ovrWIPGLAccount == null)
                {
                    if (record.iAccountsIdWIP > 0) ovrWIPGLAccount = new GLAccount(record.iAccountsIdWIP);
                }
                return ovrWIPGLAccount;
            }
            set
            {
                // Overrides are locked once a line is posted. Assigning null stores 0, which
                // removes the override.
                if (hasPostedLines()) throw new EvolutionException("This Job Card contains posted lines, the WIP general ledger account cannot be overridden");
                if (value == null)
                    record.iAccountsIdWIP = 0;
                else record.iAccountsIdWIP = value.ID;
                ovrWIPGLAccount = value;
            }
        }
        /// <summary>
        /// Gets or sets the ovr COS GL account.
        /// </summary>
        public GLAccount OverrideCOSGLAccount
        {
            get
            {
                if (ovrCOSGLAccount == null)
                {
                    if (record.iAccountsIdCOS > 0) ovrCOSGLAccount = new GLAccount(record.iAccountsIdCOS);
                }
                return ovrCOSGLAccount;
            }
            set
            {
                // Same rule as the WIP override: a posted line locks the COS account, and null
                // stores 0.
                if (hasPostedLines()) throw new EvolutionException("This Job Card contains posted lines, the COS general ledger account cannot be overridden");
                if (value == null)
                    record.iAccountsIdCOS = 0;
                else record.iAccountsIdCOS = value.ID;
                ovrCOSGLAccount = value;
            }
        }
        /// <summary>
        /// Gets or sets the ovr recovery GL account.
        /// </summary>
        public GLAccount OverrideRecoveryGLAccount
        {
            get
            {
                if (ovrRecoveryGLAccount == null)
                {
                    if (record.iAccountsIdRecovery > 0) ovrRecoveryGLAccount = new GLAccount(record.iAccountsIdRecovery);
                }
                return ovrRecoveryGLAccount;
            }
            set
            {
                // Same rule for the recovery account: locked after posting, and null clears it to
                // 0.
                if (hasPostedLines()) throw new EvolutionException("This Job Card contains posted lines, the Recovery general ledger account cannot be overridden");
                if (value == null)
                    record.iAccountsIdRecovery = 0;
                else record.iAccountsIdRecovery = value.ID;
                ovrRecoveryGLAccount = value;
            }
        }
        /// <summary>
        /// Gets or sets the ovr sales GL account.
        /// </summary>
        public GLAccount OverrideSalesGLAccount
        {
            get
            {
                if (ovrSalesGLAccount == null)
                {
                    if (record.iAccountsIdSales > 0) ovrSalesGLAccount = new GLAccount(record.iAccountsIdSales);
                }
                return ovrSalesGLAccount;
            }
            set
            {
                // Same rule for the sales account: locked after posting, and null clears it to 0.
                if (hasPostedLines()) throw new EvolutionException("This Job Card contains posted lines, the Sales general ledger account cannot be overridden");
                if (value == null)
                    record.iAccountsIdSales = 0;
                else record.iAccountsIdSales = value.ID;
                ovrSalesGLAccount = value;
            }
        }

		/// <summary>
        /// Gets or sets the quote amount.
        /// </summary>
        public double QuoteAmount
        {
            get
            {
                return record.fQuoteAmount;
            }
            set
            {
                // An equal value returns early without touching the record.
                if (record.fQuoteAmount == value) return;
                record.fQuoteAmount = value;
            }
        }

        /// <summary>
        /// This object provides access to the job details via addition to the detail
        /// collection.
        /// </summary>
        protected JobDetailCollection detail;
        /// <summary>
        /// Gets the detail.
        /// </summary>
        /// <value>The detail.</value>
        public JobDetailCollection Detail
        {
            // The collection is created in each constructor, so callers add lines to this instance
            // rather than replacing it.
            get { return detail; }
        }

        /// <summary>
        /// Finds the specified job card using the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>
        /// An integer.
        /// </returns>
        public static int Find(string criteria)
        {
            // The criteria are passed as a SQL filter fragment; GetID returns the matching ID, or
            // -1 when nothing matches.
            return DBJCMaster.GetID(criteria);
        }

        /// <summary>
        /// Finds the job card by code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>The job card id if successful, -1 if not found.</returns>
        public static int FindByCode(string code)
        {
            // Builds a filter such as cJobCode = 'J1', with apostrophes doubled as in the
            // code-based constructor.
            return Find(string.Format(@"{0} = '{1}'", "cJobCode", code == null ? null : code.Replace("'", "''")));
        }

        /// <summary>
        /// Gets or sets the code of the job. Once saved this cannot be changed.
        /// </summary>
        public override string Code
        {
            get { return record.cJobCode; }
            set
            {
                // A saved card may only be reassigned the same code. A new card (ID 0) can take
                // any code, which lets OnSave fill in a generated job number.
                if (ID != 0 && value != Code) throw new EvolutionException("The job code on a saved job cannot be modified.");
                record.cJobCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return record.cDescription;
            }
            set
            {
                record.cDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the narration.
        /// </summary>
        public string Narration
        {
            get
            {
                return record.tNarration;
            }
            set
            {
                record.tNarration = value;
            }
        }

        /// <summary>
        /// Gets or sets the external order no.
        /// </summary>
        public string ExtOrderNo
        {
            get
            {
                return record.cExtOrderNo;
            }
            set
            {
                record.cExtOrderNo = value;
            }
        }

        /// <summary>
        /// Gets or sets the quote number.
        /// </summary>
        /// <value>The quote number.</value>
        private string quoteNumber;
        public string QuoteNumber
        {
            // The quote number is not stored in the record, so a card loaded by ID or code starts
            // empty here, and saving it with quote lines draws a fresh number.
            get { return quoteNumber; }
            set { quoteNumber = value; }
        }

        /// <summary>
        /// Whether quote lines are pressent or not.
        /// </summary>
        private bool isQuoteLinesPresent;
        /// <summary>
        /// Recomputed by ValidateForQuoteLines at the start of every save; OnSave reads it twice,
        /// once for numbering and once for building the quote.
        /// </summary>
        private bool IsQuoteLinesPresent
        {
            get { return isQuoteLinesPresent; }
            set { isQuoteLinesPresent = value; }
        }
        
        /// <summary>
        /// Null invoice date .
        /// </summary>
        /// <value>The null invoice date.</value>
        private DateTime NullInvoiceDate
        {
            // The sentinel the record holds when no invoice date has been set.
            get { return new DateTime(1899, 12, 30); }
        }
        /// <summary>
        /// Gets or sets the quote date.
        /// </summary>
        public DateTime QuoteDate
        {
            get
            {
                // When the stored date is the sentinel, the quote date reads as today; otherwise
                // it returns the stored date.
                return record.dInvDate.Equals(NullInvoiceDate) ? DateTime.Today : record.dInvDate;
            }
            set { record.dInvDate = value; }
        }
        /// <summary>
        /// Gets or sets the invoice to.
        /// </summary>
        public Address InvoiceTo
        {
            get
            {
                // Each read overwrites the shared invoiceTo object from the postal columns, with
                // column 6 used as the postal code. Editing the returned Address does not change
                // the record until it is assigned back through the setter.
                invoiceTo.Line1 = record.cPAddress1;
                invoiceTo.Line2 = record.cPAddress2;
                invoiceTo.Line3 = record.cPAddress3;
                invoiceTo.Line4 = record.cPAddress4;
                invoiceTo.Line5 = record.cPAddress5;
                invoiceTo.PostalCode = record.cPAddress6;
                return invoiceTo;
            }
            set
            {
                // Keeps the caller's Address as the shared instance, so later reads of InvoiceTo
                // overwrite that same object's fields from the record.
                invoiceTo = value;
                record.cPAddress1 = invoiceTo.Line1;
                record.cPAddress2 = invoiceTo.Line2;
                record.cPAddress3 = invoiceTo.Line3;
                record.cPAddress4 = invoiceTo.Line4;
                record.cPAddress5 = invoiceTo.Line5;
                record.cPAddress6 = invoiceTo.PostalCode;
            }
        }
        /// <summary>
        /// Gets or sets the deliver to.
        /// </summary>
        public Address DeliverTo
        {
            get
            {
                // Same pattern as InvoiceTo, but it uses the physical address columns, with column
                // 6 as the postal code.
                deliverTo.Line1 = record.cAddress1;
                deliverTo.Line2 = record.cAddress2;
                deliverTo.Line3 = record.cAddress3;
                deliverTo.Line4 = record.cAddress4;
                deliverTo.Line5 = record.cAddress5;
                deliverTo.PostalCode = record.cAddress6;
                return deliverTo;
            }
            set
            {
                deliverTo = value;
                record.cAddress1 = deliverTo.Line1;
                record.cAddress2 = deliverTo.Line2;
                record.cAddress3 = deliverTo.Line3;
                record.cAddress4 = deliverTo.Line4;
                record.cAddress5 = deliverTo.Line5;
                record.cAddress6 = deliverTo.PostalCode;
            }
        }
        /// <summary>
        /// Invoice to address.
        /// </summary>
        protected Address invoiceTo = new Address();

        /// <summary>
        /// Deliver to address.
        /// </summary>
        protected Address deliverTo = new Address();

        /// <summary>
        /// A quote document, null by default. This document is populated to
        /// create a quote if one is not manually created.
        /// </summary>
        protected JobInvoice quote = null;

        /// <summary>
        /// A quote detail line, null by default. This line is added to the
        /// quote to create a quote if one is not manually created.
        /// </summary>
        protected JobInvoiceDetail quoteDetail = null;
        
        /// <summary>
        /// Saves the job card and its detail, creating a quote document when quote lines are present.
        /// </summary>
        protected internal override void OnSave()
        {
            // A job that was loaded as Completed is rejected even if its status has since been
            // changed, and so is one whose current status is Completed.
            if (initStatus == JobStatus.Completed) throw new EvolutionException("Job with initial status : 'Completed' cannot be altered.");
            if (Status == JobStatus.Completed) throw new EvolutionException("Job with status : 'Completed' cannot be saved.");
            // Quote lines must be detected before numbering, because a quote number is drawn only
            // when at least one line is still a quote.
            ValidateForQuoteLines();
            if (IsQuoteLinesPresent)
            {
                // An existing quote number is kept. An empty one is filled from the next job quote
                // number, and an empty result aborts the save before anything is written.
                if (string.IsNullOrEmpty(QuoteNumber))
                {
                    QuoteNumber = Defaults.GetNextJobQuoteNumber();
                    if (string.IsNullOrEmpty(QuoteNumber)) throw new EvolutionException("Job quote number cannot be empty");
                }
            }
            // A job number is drawn only for a card without a code; this is allowed because the
            // Code setter accepts any value while ID is 0.
            if (string.IsNullOrEmpty(Code))
            {
                Code = Defaults.GetNextJobNumber();
                if (string.IsNullOrEmpty(Code)) throw new EvolutionException("Job code cannot be empty");
            }
            // A card still in Quote becomes Active as soon as one line is not a quote. For
            // example, lines in Quote and Active make the card Active, and lines all in Quote
            // leave it in Quote. Cards are never moved back to Quote.
            if (Status == JobStatus.Quote)
            {
                foreach (JobDetail jd in Detail)
                {
                    if (jd.Status != JobStatus.Quote)
                    {
                        Status = JobStatus.Active;
                        break;
                    }
                }
            }
            // An ID of 0 means the row has never been inserted; after Insert, ID returns the new
            // key.
            if (ID == 0)
            {
                record.Insert();
            }
            else record.Update();

            // The lines are saved after the card row, so a new card already has its ID when they
            // are written.
            detail.Save();
            audit = Defaults.Audit;
            // The quote is built last because it copies the card's ID into JobCardID and each
            // saved line's LongID into JobLineID.
            if (IsQuoteLinesPresent) ProcessQuoteSourceDocument();
        }

        /// <summary>
        /// Validates the check out.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <exception cref="EvolutionException">Job card is already checked out to '{0}'</exception>
        internal void ValidateCheckOut(int id)
        {
            // ValidateBatchCheckOut returns true when another session holds the application lock;
            // the pair from NetworkAgent is joined with a backslash to name the holder in the
            // message.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> server = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string name = server.Key + "\\" + server.Value;
                throw new EvolutionException("Job card is already checked out to '{0}'", name);
            }
        }

        /// <summary>
        /// Checks for necessary conditions to create a default quote document
        /// </summary>
        private void ValidateForQuoteLines()
        {
            // The flag is reset on every call, so a null or empty detail collection leaves it
            // false.
            IsQuoteLinesPresent = false;
            if (Detail != null && Detail.GetEnumerator().MoveNext())
            {
                foreach (JobDetail jd in Detail)
                {
                    // A single line in Quote status is enough to set the flag; the loop does not
                    // stop early.
                    if (jd.Status == JobStatus.Quote)
                        IsQuoteLinesPresent = true;
                }
            }
        }

        /// <summary>
        /// Creates and saves a quote document from the quote lines of this job card.
        /// </summary>
        private void ProcessQuoteSourceDocument()
        {
            // A new JobInvoice is built on every save that has quote lines, using the card's quote
            // number, description and quote date.
            quote = new JobInvoice();
            quote.Code = QuoteNumber;
            quote.Description = Description;

            quote.InvoiceDate = QuoteDate;
            quote.JobCardID = ID;

            // The quote is always tax exclusive, and its customer and addresses come from the
            // customer's record rather than from InvoiceTo or DeliverTo.
            quote.IsTaxInclusive = false;
            if (Account != null)
            {
                quote.Account = Account;
                quote.PhysicalAddress = Account.PhysicalAddress;
                quote.PostalAddress = Account.PostalAddress;
            }

            foreach (JobDetail jd in Detail)
            {
                // Only lines still in Quote status are copied; Active lines are left out.
                if (jd.Status == JobStatus.Quote)
                {
                    //Add The Quote Detail to the quote detail object
                    quoteDetail = new JobInvoiceDetail();

                    quoteDetail.TransactionCode = jd.TransactionCode;
                    quoteDetail.Account = jd.Account;

                    // A warehouse is copied only for inventory item lines that have one.
                    if (jd.Source == JobMaterialType.InventoryItem && jd.Warehouse != null)
                        quoteDetail.Warehouse = jd.Warehouse;

                    quoteDetail.Quantity = jd.Quantity;
                    quoteDetail.UnitSellingPrice = jd.UnitSellingPrice;
                    quoteDetail.DiscountPercent = jd.DiscountPercent;
                    // Links the quote line back to the job line it was copied from.
                    quoteDetail.JobLineID = jd.LongID;

                    quote.Detail.Add(quoteDetail);

                }
            }
            // The card's current rep and project are applied after the lines are added, and then
            // the quote is saved.
            quote.SalesRepresentative = this.SalesRepresentative;
            quote.Project = this.Project;
            quote.Save();
        }

        /// <summary>
        /// Lists open job cards.
        /// </summary>
        /// <param name="criteria">Any additional criteria.</param>
        /// <returns>A data table</returns>
        public static DataTable List(string criteria)
        {
            // The criteria go straight to DBJCMaster.List as a filter, with an empty first
            // argument.
            return DBJCMaster.List("", criteria);
        }

        /// <summary>
        /// Lists job cards by customer and status.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="status">The status.</param>
        /// <returns>A data table</returns>
        public static DataTable List(Customer account, JobStatus status)
        {
            return List(account.ID, status);
        }

        /// <summary>
        /// Lists job cards by customer and status.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <param name="status">The status.</param>
        /// <returns>A data table</returns>
        public static DataTable List(int accountID, JobStatus status)
        {
            // Builds a filter from the client ID and the numeric status; for example, account 12
            // with Active gives iClientID = 12 and iStatus = 1.
            return List(string.Format("iClientID = {0} and iStatus = {1}", accountID, (int)status, "cJobCode"));
        }

        /// <summary>
        /// Lists job cards in the current branch.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>
        /// A data table.
        /// </returns>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            // Combines the caller's criteria with a branch filter on the job card branch column
            // before listing.
            return List(CombineBranchFilter(criteria, "_btblJCMaster_iBranchID"));
        }

        /// <summary>
        /// Lists job cards in the current branch.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <param name="status">The status.</param>
        /// <returns>
        /// List of Job Cards
        /// </returns>
        public static DataTable _ListCurrentBranch(int accountID, JobStatus status)
        {
            // Uses the same client and status filter as List, restricted to the current branch.
            return _ListCurrentBranch(string.Format("iClientID = {0} and iStatus = {1}", accountID, (int)status, "cJobCode"));
        }

        /// <summary>
        /// Lists the job quotations.
        /// </summary>
        /// <returns>A List of Job Quotations</returns>
        public DataTable ListJobQuotations()
        {
            // Returns the archived quote documents linked to this card's ID.
            return JobInvoice.GetArchivedQuoteDocument(ID);
        }

        /// <summary>
        /// Gets or sets the user fields.
        /// </summary>
        /// <value>The user fields.</value>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
		{
			// Exposes the record's raw field collection.
			get { return record.Fields; }
		}

		/// <summary>
		/// Gets the user fields that associated with this record.
		/// </summary>
		public FieldCollection UserFields
		{
			// Reads and writes go to the record's user fields, so they are stored with the card on
			// save.
			get { return record.UserFields; }
		}

        /// <summary>
        /// These numeric values are what the Status property stores in iStatus and what the List
        /// filters compare against.
        /// </summary>
        public enum JobStatus : int
        {
            /// <summary>
            /// Job status is quote.
            /// </summary>
            Quote = 0,
            /// <summary>
            /// Status is active.
            /// </summary>
            Active = 1,
            /// <summary>
            /// Status is completed.
            /// </summary>
            Completed = 2,
        }
        
        public override bool Active
        {
            // Only Active counts as active; Quote and Completed both return false.
            get { return Status == JobStatus.Active; }
            // true makes the card Active; false turns an Active card back to Quote and leaves a
            // Quote or Completed card as it is.
            set
            {
                if (value)
                    Status = JobStatus.Active;
                else if (Status == JobStatus.Active)
                    Status = JobStatus.Quote;
            }
        }
        /// <summary>
        /// Sets value of a user field
        /// </summary>
        /// <param name="fieldName">Name of the field</param>
        /// <param name="fieldValue">Value of the field</param>
        public void SetUserField(string fieldName, object fieldValue)
        {
            // Writes through the UserFields indexer, so the value is stored only when the card is
            // next saved.
            UserFields[fieldName] = fieldValue;
        }

        /// <summary>
        /// Gets the value of a user field
        /// </summary>
        /// <param name="fieldName">Name of the field</param>
        /// <returns>Value of the user field</returns>
        public object GetUserField(string fieldName)
        {
            return UserFields[fieldName];
        }

    }

    
}
