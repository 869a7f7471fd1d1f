/*
 * Keeps a point-of-sale docket as one DBInvNum header row plus a collection of detail lines and
 * one of tenders, and takes it from an open docket to posted transactions. Header properties read
 * and write the row directly. Related objects (account, agent, till, project and so on) are loaded
 * lazily from their IDs, and changing an ID drops the cached object. All money totals are derived
 * on demand from the Detail collection, so they stay in step with line edits. OnSave checks the
 * header, writes rounding and totals and then saves the lines. Process wraps OnProcess in a
 * database transaction: it saves, builds a customer ledger transaction, posts stock, ledger, GL
 * batch, POS transaction and tenders in that order, and archives the docket. Any outstanding
 * quantities are split off into a new partially processed row. Set the account (and the invoice
 * date) before adding lines, and set an agent with a live session and a till before saving or
 * processing.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Data.SqlClient;
using Utils = SyreTra.Utils;
using System.ComponentModel;

namespace SyreTra
{
    public abstract class RetailDocketBase : BranchedRecordBase
    {
        /// <summary>
        /// The database row behind almost every property. Clone replaces it with a copy, and the
        /// failure path in OnProcess swaps it for a freshly loaded one, so never hold on to this
        /// reference across those calls.
        /// </summary>
        internal Internal.Database.DBInvNum record = new Internal.Database.DBInvNum();
        /// <summary>
        /// When true, OnSave draws the next document number from the defaults for an unprocessed
        /// docket whose order number is still empty, and throws if none is produced.
        /// </summary>
        internal bool RequiresOrderNo = false;
        protected DrCrAccount account;
        protected DeliveryMethod deliveryMethod;
        protected Priority orderPriority;
        protected Project project;
        protected OrderStatus orderStatus;
        protected Currency currency;
        protected RetailDocketDetailCollection detail;
        protected RetailTenderCollection tender;
        protected SettlementTerms settlementTerms;
        protected Prospect prospect;
        protected TaxRate taxType;
        internal bool RequiresExistingLot = true;
        internal bool RequiresUnexpiredLot = false;
        internal bool RequiresSellingLot = false;
        internal bool RequiresPurchaseLot = false;
        protected RetailDocumentType retailDocumentType;
        protected Address deliverTo = new Address();
        protected Address invoiceTo = new Address();
        protected Agent agent;
        protected RetailTill till;
        protected AgentSession session;
        /// <summary>
        /// Set to this docket's ID during OnProcess and passed as the document key to the ledger
        /// transaction, to detail processing and to the POS transaction.
        /// </summary>
        protected long archID = 0;
        /// <summary>
        /// Filled from the defaults' audit text only after OnProcess completes without an
        /// exception.
        /// </summary>
        string audit;
        /// <summary>
        /// Percentage means Discount and DiscountForeign are computed from DiscountPercent. Value
        /// means the stored amounts are returned as entered.
        /// </summary>
        internal PropertyDirection DiscountDirection = PropertyDirection.Percentage;
        /// <summary>
        /// Re-entrancy guard that lets the Discount, DiscountForeign and DiscountPercent setters
        /// set one another without recursing forever, and keeps DiscountPercent from switching the
        /// direction back to Percentage during such an update.
        /// </summary>
        internal bool DiscountChanging = false;
        /// <summary>
        /// When false, OnProcess skips BeforePostLedger and the posting of the customer
        /// transaction, and LedgerTransaction stays null.
        /// </summary>
        protected internal bool processLedger = true;
        /// <summary>
        /// When false, OnProcess skips BeforePostInventory, the GL handler wiring on lines and
        /// detail processing.
        /// </summary>
        protected internal bool processStock = true;
        /// <summary>
        /// Cleared at the start of every OnProcess and set only after the customer transaction has
        /// been posted.
        /// </summary>
        internal DrCrTransaction ledgerTransaction = null;
        protected internal bool processingAdditionalCosts = false;
        /// <summary>
        /// A new customer transaction is created on every OnProcess run, and its amounts come from
        /// the to-process totals.
        /// </summary>
        protected DrCrTransaction dcTran = null;
        /// <summary>
        /// Set by CloneArchive to the docket the archive copy was taken from.
        /// </summary>
        protected RetailDocketBase originalDocument = null;
        /// <summary>
        /// Shallow copy taken right after the archiving save in OnProcess, before any outstanding
        /// remainder is detached into a new row.
        /// </summary>
        internal RetailDocketBase ArchiveDoc = null;
        /// <summary>
        /// Cleared at the start of OnProcess and posted once, after stock and ledger posting, so
        /// that all GL lines raised during processing go out in one batch.
        /// </summary>
        protected internal GLBatch glBatch = new GLBatch();

        /// <summary>
        /// Gets the default <see cref="TaxMode"/> to be used for new retail dockets.
        /// </summary>
        public static TaxMode DefaultTaxMode
        {
            // Always Exclusive. initialise applies it to every new docket.
            get
            {
                return TaxMode.Exclusive;
            }
        }

        public abstract RetailDocketBase OriginalDocument { get; }
        /// <summary>
        /// Attached both to the customer transaction and to each detail line during OnProcess, so
        /// the subclass supplies the GL debit side of every posting.
        /// </summary>
        protected abstract void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);
        /// <summary>
        /// Attached alongside glDebitPosting in OnProcess and supplies the GL credit side.
        /// </summary>
        protected abstract void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);
        /// <summary>
        /// Defaults to true; subclasses may override it.
        /// </summary>
        internal virtual bool RequiresLotStock { get { return true; } }
        internal abstract double OnRoundSellingPrice(double value);

        /// <summary>
        /// True only while _Get, or the failure recovery in OnProcess, rebuilds the record and
        /// collections. It is reset in finally blocks, so an exception cannot leave it set.
        /// </summary>
        public bool IsLoading
        {
            get;
            internal set;
        }

        /// <summary>
        /// True from the start of OnProcess until its finally block. While it is set, OnSave lets
        /// an archived docket be saved and does not raise DocVersion. CloneArchive clears it on the
        /// copy.
        /// </summary>
        public bool IsProcessing
        {
            get;
            internal set;
        }


        /// <summary>
        /// Called by the ProjectID and Project setters. Only lines whose Processed count is zero
        /// take the header project, so lines already posted keep the project they were posted with.
        /// </summary>
        protected internal void cascadeProject()
        {
            foreach (RetailDocketDetail Line in Detail)
            {
                if (Line.Processed == 0)
                    Line.Project = this.Project;
            }
        }

        /// <summary>
        /// Called by the TaxType setter. Like cascadeProject, it touches only lines with nothing
        /// processed yet.
        /// </summary>
        protected internal void cascadeTaxRate()
        {
            foreach (RetailDocketDetail Line in Detail)
            {
                if (Line.Processed == 0)
                    Line.TaxType = TaxType;
            }
        }

        /// <summary>
        /// Called after the exchange rate changes so that unprocessed lines recompute their tax
        /// figures at the new rate. Processed lines keep their figures.
        /// </summary>
        protected internal void cascadeForeignValues()
        {
            foreach (RetailDocketDetail Line in Detail)
            {
                if (Line.Processed == 0)
                {
                    Line.calculateTotalTax();
                    Line.calculateTaxToProcess();
                }
            }
        }

        /// <summary>
        /// Gets audit information.
        /// </summary>
        public string Audit
        {
            get { return audit; }
        }
        #region Constructors

        /// <summary>
        /// Prevents an instance of OrderBase being created without using a derived class.
        /// </summary>
        protected internal RetailDocketBase()
        {
            // Both collections are bound to this docket before initialise fills in the default
            // header values.
            detail = new RetailDocketDetailCollection(this);
            tender = new RetailTenderCollection(this);
            initialise();
        }

        /// <summary>
        /// Prevents an instance of OrderBase being created without using a derived class.
        /// </summary>
        /// <param name="id">The unique identifier of the order.</param>
        protected internal RetailDocketBase(long id)
        {
            // Loads the header, its lines and its tenders through _Get.
            _Get(id);
        }

        /// <summary>
        /// Prevents an instance of OrderBase being created without using a derived class.
        /// </summary>
        /// <param name="invNumber">The unique reference of an unprocessed order.</param>
        protected internal RetailDocketBase(string invNumber, DocumentType documentType, RetailDocumentType retailDocumentType) :
            this(invNumber, documentType, retailDocumentType, string.Empty, -1)
        {
        }

        /// <summary>
        /// Finds an open docket by its reference within a document type, optionally narrowed by
        /// document flag, and loads it.
        /// </summary>
        protected internal RetailDocketBase(string invNumber, DocumentType documentType, RetailDocumentType retailDocumentType, string invNumber2, int documentFlag)
        {
            // An empty reference is refused before any database lookup.
            if (invNumber.Length == 0)
                throw new EvolutionException("Order number cannot be an empty string.");

            record= new Internal.Database.DBInvNum();
            // Matches on document type and reference, limited to DocState 1 or 3. Single quotes in
            // the reference are doubled so it stays one SQL string literal, for example O'Neil
            // becomes O''Neil.
            string criteria = string.Format("DocType = {1} and InvNumber = '{0}' and DocState in (1, 3)", invNumber.Replace("'", "''"), (int)documentType);

            // A documentFlag of -1 means no flag filter is added.
            if (documentFlag != -1)
                criteria += string.Format(" and DocFlag = '{0}'", documentFlag);

            // GetID returns -1 when no row matches, which the next check relies on.
            long id = DBInvNum.GetID(criteria);

            if (id == -1)
            {
                // Without a flag, a missing row always throws. With a flag, the sales docket
                // message names both references.
                if(documentFlag == -1)
                    throw new EvolutionException("Unprocessed order document '{0}' not found", invNumber);
                else if (this is RetailSalesDocket)
                    throw new EvolutionException("Unprocessed supplier invoice not found. Order #: {0}; GRV #: {1}", invNumber, invNumber2);
            }

            _Get(id);
        }

        /// <summary>
        /// Loads the header row, rebuilds the lines from it and then re-spreads the document
        /// discount rounding over those lines. IsLoading marks the whole span.
        /// </summary>
        internal void _Get(long id)
        {
            try
            {
                IsLoading = true;
                record.Get(id);

                detail = new RetailDocketDetailCollection(this);
                tender = new RetailTenderCollection(this);

                // When tax is calculated for the whole document rather than per line, the header
                // tax type is taken from the first line. With no lines, it is left as it was.
                if (!Defaults.STDefaults.bCalculateTaxPerLine && detail.Count > 0)
                    taxType = detail[0].TaxType;
                // Line discount adjustments are not taken as loaded. They are recomputed from the
                // current discount and line totals.
                DistributeDiscountVariance();
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Initialises a new order.  If the order has been based on an existing order, additional initialisation has to occur thereafter.
        /// </summary>
        protected internal virtual void initialise()
        {
            // New dockets start with tax per line on, tax-exclusive pricing, a home-currency rate
            // of 1 and every date set to today.
            record.bTaxPerLine = true;
            record.TaxInclusive = false;
            record.fExchangeRate = 1.0;
            record.DueDate = this.record.DeliveryDate = this.record.InvDate = this.record.OrderDate = System.DateTime.Today;
            record.DocState = (int)DocumentState.Unprocessed;
            record.DocVersion = 1;
            // Email_Sent starts at 1. OnProcess later sets it to 0 only for customers that use
            // email.
            record.Email_Sent = 1;
            // An AutoIndex of 0 marks the docket as unsaved. The OrderNo setter checks this to
            // allow order number changes.
            record.AutoIndex = 0;
            record.OrderNum = string.Empty;

            // TaxMode is set through its property, which pushes a change to every line. The tax
            // rate default then depends on whether this is a sales or a credit note docket.
            TaxMode = DefaultTaxMode;
            defaultTaxRate();
        }
        #endregion

        #region Custom Fields
        /// <summary>
        /// Gets access to the raw field data held within the record.
        /// </summary>
        /// <seealso cref="FieldCollection"/>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return record.Fields; }
        }

        public FieldCollection UserFields
        {
            get
            {
                return record.UserFields;
            }
        }

        internal SerialNumberLocation DefaultSerialNumberLocation
        {
            get
            {
                // Sales dockets take serial numbers from stock and credit note dockets from the
                // customer. Any other subclass gets Unknown.
                if (this is RetailSalesDocket)
                    return SerialNumberLocation.InStock;
                else if (this is RetailCreditNoteDocket)
                    return SerialNumberLocation.Customer;
                else
                    return SerialNumberLocation.Unknown;
            }
        }
        #endregion

        #region RecordBase implementations

        /// <summary>
        /// Unique index of this instance.
        /// </summary>
        public override int ID
        {
            // Convert.ToInt32 throws OverflowException once AutoIndex no longer fits in an int;
            // LongID returns the full value.
            get { return Convert.ToInt32(record.AutoIndex); }
        }

        public override long LongID
        {
            get { return record.AutoIndex; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        #endregion

        #region Properties and Methods
        /// <summary>
        /// Gets the type of document.
        /// </summary>
        /// <value>A <see cref="DocumentType"/> value indicating the type of document this is.</value>
        public DocumentType Type
        {
            get { return (DocumentType)record.DocType; }
        }

        public RetailDocumentType RetailDocumentType
        {
            get { return retailDocumentType; }
        }

        /// <summary>
        /// Gets the document state, indicating whether the document has been processed, archived, or is an unprocessed document.
        /// </summary>
        /// <see cref="DocumentStateFilter"/>
        public DocumentState State
        {
            get { return (DocumentState)record.DocState; }
            internal set { record.DocState = (int)value; }
        }

        /// <summary>
        /// Gets the alteration version for this document.
        /// </summary>
        public int Version
        {
            // OnSave raises this by one on every update made outside processing. Inserts and the
            // saves made during OnProcess leave it unchanged.
            get { return record.DocVersion; }
        }

        /// <summary>
        /// Gets the document reference.
        /// </summary>
        public string Reference
        {
            // Empty on an open docket. OnProcess fills it with the next till docket number (or the
            // given reference), and it is cleared again on any remainder row.
            get { return record.InvNumber; }
        }

        /// <summary>
        /// Gets the (optional) delivery note number related to the document.
        /// </summary>
        public string Reference2
        {
            // For invoices, OnProcess fills this from the till's delivery note sequence when it is
            // empty. Returns never get one.
            get { return record.DeliveryNote; }
        }

        /// <summary>
        /// Gets and sets the account this document relates to.
        /// </summary>
        /// <value>
        /// A valid instance of the concrete <see cref="DrCrAccount"/> representing the customer or supplier, or <b>null</b>.
        /// </value>
        /// <remarks>
        /// Setting the account of an unprocessed transaction will automatically load account-specific default values.
        /// Initialise the account before assigning lines to ensure that line pricing is correct.
        /// <para>
        /// Certain settings remain and should therefore be taken cognisance of:<br/>
        /// 1) Tax-mode and line-pricing include/exclude<br/>
        /// 2) Settlement discounts<br/>
        /// 3) Account detail, if not the default account -- any validation such as size checks should be triggered manually.<br/> 
        /// </para>
        /// </remarks>
        public DrCrAccount Account
        {
            get
            {
                // The account is created lazily only for the RetailDocket type. For other types
                // the getter returns whatever was assigned, or null.
                if (account == null)
                    if (record.AccountID != 0)
                    {
                        switch (Type)
                        {
                            case DocumentType.RetailDocket:
                                account = new Customer(record.AccountID);
                                break;
                        }
                    }

                return account;
            }
            set
            {
                // Both checks run before any field changes, so if either throws, the docket keeps
                // its previous account.
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                // Clearing the account resets the ID but keeps the current currency, terms and
                // rate.
                if (value == null)
                {
                    record.AccountID = 0;
                    account = null;
                }
                else
                {
                    switch (Type)
                    {
                        case SyreTra.DocumentType.RetailDocket:
                            {
                                // A retail docket accepts only an accounts receivable account.
                                if (value.Module != Module.AR)
                                    throw new EvolutionException("Sales documents expect AR accounts");
                            }
                            break;
                    }

                    record.AccountID = value.ID;
                    account = value;

                    // Order matters: the currency default also resets the exchange rate from the
                    // account currency's selling rate on InvoiceDate, so set InvoiceDate before
                    // Account to get the rate for the intended day. Settlement terms come from the
                    // account next.
                    defaultCurrency();
                    defaultSettlementTerms();

                }
            }
        }

        /// <summary>
        /// Assigning through the Currency property also resets the exchange rate. With no account,
        /// the docket falls back to home currency and a rate of 1.
        /// </summary>
        private void defaultCurrency()
        {
            if (Account != null)
                Currency = Account.Currency;
            else
                Currency = null;


        }

        /// <summary>
        /// With no account, the current settlement terms are left as they are.
        /// </summary>
        private void defaultSettlementTerms()
        {
            if (Account != null)
                SettlementTerms = Account.DefaultSettlementTerms;
        }

        /// <summary>
        /// This method is used to default the tax rate field from the inventory defaults on initialize of a RetailDocket
        /// </summary>
        private void defaultTaxRate()
        {
            // Sales dockets take the invoice tax type and credit note dockets the credit note tax
            // type from the inventory defaults. Any other subclass leaves the tax type unset.
            if (this is RetailSalesDocket)
            {
                this.taxType = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
            }
            else if (this is RetailCreditNoteDocket)
            {
                this.taxType = new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
            }
        }
        /// <summary>
        /// Looks up the account currency's selling rate for InvoiceDate. For example, an account in
        /// a foreign currency dated today takes today's selling rate, while a home-currency account
        /// gets 1. The value goes through the ExchangeRate setter, so it is validated, rounded and
        /// cascaded to the lines.
        /// </summary>
        private void defaultExchangeRate()
        {
            if (Account != null && Account.Currency != null)
            {
                ExchangeRate = Account.Currency.Rates[InvoiceDate].SellingRate;
            }
            else
                ExchangeRate = 1;
        }
        /// <summary>
        /// Gets the <see cref="DrCrTransaction"/> generated as a result of doc-processing.
        /// </summary>
        public DrCrTransaction LedgerTransaction
        {
            get { return ledgerTransaction; }
        }

        /// <summary>
        /// Gets pr sets the <see cref="SettlementTerms"/> to be used for the document.
        /// </summary>
        public SettlementTerms SettlementTerms
        {
            get
            {
                // Loaded lazily from iInvSettlementTermsID; an ID of 0 or less yields null.
                if (settlementTerms == null)
                    if (record.iInvSettlementTermsID > 0)
                        settlementTerms = new SettlementTerms(record.iInvSettlementTermsID);

                return settlementTerms;
            }
            set
            {
                // Both checks run before the ID or cache is touched.
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
                    record.iInvSettlementTermsID = 0;
                else
                    record.iInvSettlementTermsID = value.ID;

                settlementTerms = value;
            }
        }

        public int SettlementTermsID
        {
            get { return record.iInvSettlementTermsID; }
            set
            {
                // Only a real change drops the cached terms, so the next read of SettlementTerms
                // loads the object for the new ID. Assigning the same ID keeps the cache.
                if (value != record.iInvSettlementTermsID)
                {
                    record.iInvSettlementTermsID = value;
                    settlementTerms = null;
                }
            }
        }

        public Prospect Prospect
        {
            get
            {
                // Loaded lazily from iProspectID. A prospect lets OnSave accept a docket with no
                // account while it is a quote or unprocessed.
                if (prospect == null)
                    if (record.iProspectID > 0)
                        prospect = new Prospect(record.iProspectID);

                return prospect;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
                    record.iProspectID = 0;
                else
                    record.iProspectID = value.ID;

                prospect = value;
            }
        }

        public int ProspectID
        {
            get { return record.iProspectID; }
            set
            {
                // A changed ID drops the cached prospect so it is reloaded on the next read.
                if (value != record.iProspectID)
                {
                    record.iProspectID = value;
                    prospect = null;
                }
            }
        }

        public Agent Agent
        {
            get
            {
                // Loaded lazily from iINVNUMAgentID; 0 means no agent.
                if (agent == null)
                    if (record.iINVNUMAgentID > 0)
                        agent = new Agent(record.iINVNUMAgentID);

                return agent;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
                {
                    record.iINVNUMAgentID = 0;
                    agent = null;
                }
                else
                {
                    // The ID and object are stored first because Session builds its AgentSession
                    // from the Agent property. A session ID of 0 then makes the assignment throw.
                    record.iINVNUMAgentID = value.ID;
                    agent = value;

                    if (Session.ID == 0)
                        throw new EvolutionException("No valid agent session exists for this agent.");
                }
            }
        }

        public int AgentID
        {
            get { return record.iINVNUMAgentID; }
            set
            {
                // A changed ID drops the cached agent. No session check is made on this path.
                if (value != record.iINVNUMAgentID)
                {
                    record.iINVNUMAgentID = value;
                    agent = null;
                }
            }
        }

        public AgentSession Session
        {
            get
            {
                // A new AgentSession is built on every read while an agent ID is set. With no
                // agent, the last built session (or null) is returned. OnProcess passes this to
                // the POS transaction.
                if (AgentID > 0)
                    session = new AgentSession(false, this.Agent);
                return session;
            }
        }

        public RetailTill Till
        {

            get
            {
                // Loaded lazily from TillID. OnSave, OnProcess and quote numbering all read the
                // till through this property and need it to be set.
                if (till == null)
                    if (record.TillID > 0)
                        till = new RetailTill(record.TillID);

                return till;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
                    record.TillID = 0;
                else
                    record.TillID = value.ID;

                till = value;
            }

        }

        public int TillID
        {
            get { return record.TillID; }
            set
            {
                // A changed ID drops the cached till so the next read loads the new one.
                if (value != record.TillID)
                {
                    record.TillID = value;
                    till = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the account's ID.
        /// </summary>
        /// <example>
        /// Although it may seem that developers will have integral access to the account ID from within the <see cref="Account"/> object, 
        /// it may be necessary for themdeveloper to specifically assign a customer / supplier before first assigning the lines to the inventory document.
        /// In such a case, you can use the AccountID property:
        /// <code>OrderBase myOrderBase = new OrderBase();
        /// myOrderBase.AccountID = 12;
        /// myOrderBase.OrderLines[0].LineNumber = 1;
        /// myOrderBase.OrderLines[0].StockID = 12345;
        /// myOrderBase.Process();</code>
        /// In the above example, the account ID (and consequently other account defaults) is done so that the first line has the correct selling price populated in the 
        /// <see cref="OrderLine"/> object's <see cref="OrderLine.SellingPrice">SellingPrice</see> property.  If account defauls had not been set before setting up the first line, we'd need to recalculate the selling price or default values manually.
        /// </example>
        public int AccountID
        {
            get { return record.AccountID; }
            set
            {
                // Unlike the Account setter, this stores the ID and loads a Customer directly. It
                // skips the module check and does not default currency, exchange rate or
                // settlement terms.
                record.AccountID = value;
                switch (Type)
                {
                    case DocumentType.RetailDocket:
                        account = new Customer(record.AccountID);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets and sets the general description of this transaction.
        /// </summary>
        public string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        /// <summary>
        /// Gets and sets the date on which the document reflects as a transaction (document date).
        /// </summary>
        /// <remarks>
        /// Due Date default: Order Date
        /// </remarks>
        public System.DateTime InvoiceDate
        {
            get { return record.InvDate; }
            // The time of day is dropped; only the date part is stored. The same holds for the
            // other date setters below.
            set { record.InvDate = value.Date; }
        }

        /// <summary>
        /// Gets and sets whether to apply tax per line, or calculate tax on each Invoice or Credit Note
        /// </summary>
        /// <remarks>
        /// Tax Per Line default: True
        /// </remarks>
        public bool ApplyTaxPerLine
        {
            get { return record.bTaxPerLine; }
            set { record.bTaxPerLine = value; }
        }

        public TaxRate TaxType
        {
            get
            {
                return taxType;
            }
            set
            {
                // Once any line reports a nonzero LastProcessCount, the header tax type is locked.
                // Otherwise the new rate is pushed to unprocessed lines.
                if (detail.LastProcessCount > 0)
                    throw new EvolutionException("The Tax Rate Cannot be changed as some lines have already been processed.");

                this.taxType = value;
                cascadeTaxRate();
            }
        }

        /// <summary>
        /// Gets and sets the documen date.
        /// </summary>
        public System.DateTime OrderDate
        {
            get { return record.OrderDate; }
            set { record.OrderDate = value.Date; }
        }

        /// <summary>
        /// Gets and sets the due date.
        /// </summary>
        /// <remarks>
        /// Due Date default: Order Date
        /// </remarks>
        public System.DateTime DueDate
        {
            get { return record.DueDate; }
            set { record.DueDate = value.Date; }
        }

        /// <summary>
        /// Gets and sets the expected delivery date.
        /// </summary>
        /// <remarks>
        /// Delivery Date default: Invoice Date, Order Date
        /// </remarks>
        public System.DateTime DeliveryDate
        {
            get { return record.DeliveryDate; }
            set { record.DeliveryDate = value.Date; }
        }

        /// <summary>
        /// Gets and sets whether or not the prices and discounts are tax-inclusive.
        /// </summary>
        public TaxMode TaxMode
        {
            get { return record.TaxInclusive ? TaxMode.Inclusive : TaxMode.Exclusive; }
            set
            {
                // Only an actual change is applied, and it is pushed to every line, processed or
                // not, unlike the cascade methods above.
                if (value != this.TaxMode)
                {
                    record.TaxInclusive = value == TaxMode.Inclusive;

                    foreach (RetailDocketDetail line in Detail)
                    {
                        line.TaxMode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the delivery address.
        /// </summary>
        public Address DeliverTo
        {
            get
            {
                // Each read rebuilds the cached Address from the row, so edits made to a returned
                // Address are lost on the next read unless the object is assigned back through the
                // setter.
                deliverTo.Line1 = record.Address1;
                deliverTo.Line2 = record.Address2;
                deliverTo.Line3 = record.Address3;
                deliverTo.Line4 = record.Address4;
                deliverTo.Line5 = record.Address5;
                deliverTo.PostalCode = record.Address6;
                return deliverTo;
            }
            set
            {
                // The given Address is kept as the cache and its six fields are copied into the
                // row; PostalCode maps to the sixth address column.
                deliverTo = value;
                record.Address1 = deliverTo.Line1;
                record.Address2 = deliverTo.Line2;
                record.Address3 = deliverTo.Line3;
                record.Address4 = deliverTo.Line4;
                record.Address5 = deliverTo.Line5;
                record.Address6 = deliverTo.PostalCode;
            }
        }

        /// <summary>
        /// Gets and sets the invoice address.
        /// </summary>
        public Address InvoiceTo
        {
            get
            {
                // Same refresh-on-read behaviour as DeliverTo, over the postal address columns.
                invoiceTo.Line1 = record.PAddress1;
                invoiceTo.Line2 = record.PAddress2;
                invoiceTo.Line3 = record.PAddress3;
                invoiceTo.Line4 = record.PAddress4;
                invoiceTo.Line5 = record.PAddress5;
                invoiceTo.PostalCode = record.PAddress6;
                return invoiceTo;
            }
            set
            {
                invoiceTo = value;
                record.PAddress1 = invoiceTo.Line1;
                record.PAddress2 = invoiceTo.Line2;
                record.PAddress3 = invoiceTo.Line3;
                record.PAddress4 = invoiceTo.Line4;
                record.PAddress5 = invoiceTo.Line5;
                record.PAddress6 = invoiceTo.PostalCode;
            }
        }

        /// <summary>
        /// Gets and sets the Order number.
        /// </summary>
        /// <remarks>
        /// Order number cannot be changed once the document has been saved.
        /// </remarks>
        public string OrderNo
        {
            get { return record.OrderNum; }
            set
            {
                // Assigning the current value returns early, so re-setting the same number on a
                // saved docket does not throw.
                if (value == record.OrderNum)
                    return;

                // Any different value is refused once the row has an AutoIndex. After Detach
                // zeroes it, the order number can change again.
                if (record.AutoIndex != 0)
                    throw new EvolutionException("Order numbers cannot be changed once the order has been saved.");

                record.OrderNum = value;
            }
        }

        /// <summary>
        /// Gets and sets the delivery method foreign-key.
        /// </summary>
        public int DeliveryMethodID
        {
            get { return record.DelMethodID; }
            set { record.DelMethodID = value; }
        }

        /// <summary>
        /// Gets and sets the delivery method.
        /// </summary>
        public DeliveryMethod DeliveryMethod
        {
            get
            {
                if (deliveryMethod == null)
                {
                    if (record.DelMethodID > 0)
                        deliveryMethod = new DeliveryMethod(record.DelMethodID);
                }
                return deliveryMethod;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
                    record.DelMethodID = 0;
                else
                    record.DelMethodID = value.ID;

                deliveryMethod = value;
            }
        }

        /// <summary>
        /// Gets and sets the document message's first line.
        /// </summary>
        public string MessageLine1
        {
            get { return record.Message1; }
            set { record.Message1 = value; }
        }

        /// <summary>
        /// Gets and sets the document message's second line.
        /// </summary>
        public string MessageLine2
        {
            get { return record.Message2; }
            set { record.Message2 = value; }
        }

        /// <summary>
        /// Gets and sets the document message's third line.
        /// </summary>
        public string MessageLine3
        {
            get { return record.Message3; }
            set { record.Message3 = value; }
        }


        public int ProjectID
        {
            get
            {
                return record.ProjectID;
            }
            set
            {
                // Only a changed ID drops the cached project and pushes the header project onto
                // unprocessed lines.
                if (record.ProjectID != value)
                {
                    project = null;
                    this.record.ProjectID = value;
                    cascadeProject();
                }
            }
        }
        /// <summary>
        /// Gets and sets the project.
        /// </summary>
        public Project Project
        {
            get
            {
                // Loaded lazily from ProjectID; 0 means no project.
                if (project == null)
                    if (record.ProjectID > 0)
                        project = new Project(record.ProjectID);

                return project;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
                    record.ProjectID = 0;
                else
                {
                    // A non-null project is stored by ID and cascaded to unprocessed lines before
                    // the cache is updated.
                    record.ProjectID = value.ID;
                    cascadeProject();
                }
                project = value;
            }
        }

        public int OrderStatusID
        {
            get { return record.OrderStatusID; }
            set { record.OrderStatusID = value; }
        }

        /// <summary>
        /// Gets and sets the <see cref="OrderStatus"/> of the document.
        /// </summary>
        public OrderStatus OrderStatus
        {
            get
            {
                if (orderStatus == null)
                {
                    // Loaded lazily from OrderStatusID; 0 or less yields null.
                    if (record.OrderStatusID > 0)
                        orderStatus = new OrderStatus(record.OrderStatusID);
                }
                return orderStatus;
            }
            set
            {
                orderStatus = value;
                record.OrderStatusID = orderStatus.ID;
            }
        }

        public int OrderPriorityID
        {
            get { return record.OrderPriorityID; }
            set { record.OrderPriorityID = value; }
        }

        /// <summary>
        /// Gets and sets the <see cref="Priority"/> of the document.
        /// </summary>
        public Priority OrderPriority
        {
            get
            {
                if (orderPriority == null)
                {
                    // Loaded lazily from OrderPriorityID; 0 or less yields null.
                    if (record.OrderPriorityID > 0)
                        orderPriority = new Priority(record.OrderPriorityID);
                }
                return orderPriority;
            }
            set
            {
                orderPriority = value;
                record.OrderPriorityID = orderPriority.ID;
            }
        }

        public string ExternalOrderNo
        {
            get { return record.ExtOrderNum; }
            set { record.ExtOrderNum = value; }
        }

        public int CurrencyID
        {
            get
            {
                // 0 means home currency; the Currency getter returns null in that case.
                return record.ForeignCurrencyID;
            }
        }
        public Currency Currency
        {
            get
            {
                if (currency == null)
                {
                    // Loaded lazily from ForeignCurrencyID.
                    if (record.ForeignCurrencyID > 0)
                        currency = new Currency(record.ForeignCurrencyID);
                }
                return currency;
            }
            // Set only from within the assembly, for example by defaultCurrency when the account
            // changes. Every assignment also resets the exchange rate from the account.
            internal set
            {
                RecordBase.RejectUnsaved(value);

                if (value == null)
                    record.ForeignCurrencyID = 0;
                else
                    record.ForeignCurrencyID = value.ID;
                currency = value;
                defaultExchangeRate();
            }
        }

        /// <summary>
        /// Gets and sets the exchange rate.
        /// </summary>
        public double ExchangeRate
        {
            // A stored rate of 0 is read as 1, so an unset rate never zeroes the foreign
            // conversions.
            get { if (record.fExchangeRate == 0) return 1.0; else return record.fExchangeRate; }
            set
            {
                // A home-currency docket accepts only a rate of 1. For example, with no currency,
                // setting 1.25 throws while setting 1 is accepted.
                if (value != 1 && Currency == null)
                    throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");

                TransactionBase.ValidateExchangeRate(value);

                // The rate is rounded before it is stored, and unprocessed lines then recompute
                // their tax at the new rate.
                record.fExchangeRate = Utils.ExchangeRateRound(value);
                cascadeForeignValues();
            }
        }

        public int PrintCount
        {
            get
            {
                return record.iDocPrinted;
            }
            set
            {
                // The count can only rise. For example, with a stored count of 2, setting 3 is
                // accepted, while setting 2 or 1 throws.
                if (value > record.iDocPrinted)
                    record.iDocPrinted = value;
                else
                    throw new EvolutionException("Print count cannot be reduced");
            }
        }

        public string TaxNumber
        {
            get { return record.cTaxNumber; }
            set { record.cTaxNumber = value; }
        }

        /// <summary>
        /// Gets a <see cref="RetailDocketDetailCollection"/> object inherently containing all the lines of this docket.
        /// </summary>
        public RetailDocketDetailCollection Detail
        {
            get { return detail; }
        }

        /// <summary>
        /// Gets the <see cref="RetailTenderCollection"/> holding the tenders of this docket.
        /// </summary>
        public RetailTenderCollection Tender
        {
            get { return tender; }
        }
       

        #region Total properties, not ammenable to persistence

        /// <summary>
        /// These rounding amounts are written by OnSave when total rounding applies, and are zero
        /// otherwise. TotalIncl and TotalToProcessIncl add them on top of their unrounded sums.
        /// </summary>
        internal double OrdTotRounding
        {
            get { return record.OrdTotRounding; }
        }

        internal double InvTotRounding
        {
            get { return record.InvTotRounding; }
        }

        internal double OrdTotRoundingForeign
        {
            get { return record.fOrdTotForeignRounding; }
        }

        internal double InvTotRoundingForeign
        {
            get { return record.fInvTotForeignRounding; }
        }

        /// <summary>
        /// The actual discount applied to the document total.  This is normally populated by setting <see cref="DiscountPercent"/> first.
        /// If line items are individually discounted, DiscountAmount can be inserted manually to ensure that the order discount 
        /// (including tax) is correctly matched.
        /// </summary>
        public double Discount
        {
            get
            {
                // In percentage mode the amount follows the current to-process lines. For example,
                // a to-process net of 250.00 at 10 percent gives 25.00, and it changes as lines
                // change. In value mode, the stored amount is returned.
                if (DiscountDirection == PropertyDirection.Percentage)
                    return Utils.CurrencyRound(this.nettToProcessTotal * this.DiscountPercent / 100);
                else
                    return Utils.CurrencyRound(record.OrdDiscAmnt);
            }
            set
            {
                // The amount is always stored. The cross-updates run only on the outermost call,
                // guarded by DiscountChanging.
                record.OrdDiscAmnt = value;
                if (!DiscountChanging)
                {
                    DiscountChanging = true;
                    // Entering an amount switches to value mode, converts it to the foreign amount
                    // at the current rate and derives a percentage. For example, 25.00 on a net
                    // total of 250.00 gives 10. DiscountPercent then redistributes the line
                    // rounding, and because DiscountChanging is still set, the direction stays
                    // Value.
                    DiscountDirection = PropertyDirection.Value;
                    DiscountForeign = Utils.ToCurrency(value, ExchangeRate);
                    DiscountPercent = nettToProcessTotal == 0 ? 0 : (value * 100 / nettTotal);
                    DiscountChanging = false;
                }
            }
        }
        public double DiscountForeign
        {
            get
            {
                if (DiscountDirection == PropertyDirection.Percentage)
                    return Utils.CurrencyRound(this.nettToProcessTotalForeign * this.DiscountPercent / 100);
                else
                    return Utils.CurrencyRound(record.fOrdDiscAmntForeign);
            }
            set
            {
                // Same as Discount in reverse: the foreign amount is stored, converted back to the
                // home amount at the current rate, and a percentage is derived from the foreign
                // net total.
                record.fOrdDiscAmntForeign = value;
                if (!DiscountChanging)
                {
                    DiscountChanging = true;
                    DiscountDirection = PropertyDirection.Value;
                    Discount = Utils.FromCurrency(value, ExchangeRate);
                    DiscountPercent = nettToProcessTotalForeign == 0 ? 0 : (value * 100 / nettTotalForeign);
                    DiscountChanging = false;
                }
            }
        }
        /// <summary>
        /// The rate (as a percentage) at which to discount the entire order. Using this property instead of manually discounting each <see cref="RetailDocketDetail"/>
        /// object automatically synchronises the overall invoice discount, allowing correct processing.
        /// </summary>
        public double DiscountPercent
        {
            get { return record.InvDisc; }
            set
            {
                // Stored to five decimals, rounding halves away from zero; for example, 12.3456789
                // becomes 12.34568.
                this.record.InvDisc = Utils.Round(value, 5, MidpointRounding.AwayFromZero);
                // A direct assignment switches to percentage mode. An assignment made from the
                // Discount setters keeps value mode.
                if (!this.DiscountChanging)
                    this.DiscountDirection = PropertyDirection.Percentage;

                // Every change re-spreads the rounding difference between the document discount
                // and the line totals.
                this.DistributeDiscountVariance();
            }
        }

        /// <summary>
        /// The total marginal adjustment required for the entire order, excluding tax.
        /// </summary>
        /// <value>The tax exclused discount applied to the order total.</value>
        public double DiscountLastProcessed
        {
            // Reads InvDiscAmntEx, which OnSave and OnProcess write as the tax-exclusive discount
            // for the document or for the last processing run.
            get { return record.InvDiscAmntEx; }
        }

        /// <summary>
        /// The total marginal adjustment required for the entire order, excluding tax.
        /// </summary>
        /// <value>The tax exclused discount applied to the order total.</value>
        public double DiscountToProcess
        {
            // The discount actually produced on the to-process lines: their net total before the
            // document discount, minus their net total after it.
            get { return Utils.CurrencyRound(this.nettToProcessTotal - this.TotalToProcessExcl); }
        }

        /// <summary>
        /// The total marginal adjustment required for the entire order, excluding tax.
        /// </summary>
        /// <value>The tax exclused discount applied to the order total.</value>
        internal double DiscountToProcessForeign
        {
            get { return Utils.CurrencyRound(this.nettToProcessTotalForeign - this.TotalToProcessExclForeign); }
        }
        /// <summary>
        /// Scales a value by the document discount percentage; for example, 200 at 15 percent gives
        /// 170. The result is not rounded.
        /// </summary>
        internal double ApplyDiscount(double originalValue)
        {
            return originalValue * (1 - (DiscountPercent / 100));
        }
        internal double ApplyDiscountCurrency(double originalValue)
        {
            // The same as ApplyDiscount, rounded to currency precision.
            return Utils.CurrencyRound(ApplyDiscount(originalValue));
        }
        /// <summary>
        /// The net, tax and gross figures below are line totals before the document discount, read
        /// straight from Detail. The gross figures add net and tax and round to currency.
        /// </summary>
        double nettTotal
        {
            get { return Detail.TotalExcl; }
        }
        double nettTotalForeign
        {
            get { return this.Detail.TotalExclForeign; }
        }
        protected double nettOutstTotal
        {
            get { return Detail.TotalOutstandingExcl; }
        }
        protected double nettOutstTotalForeign
        {
            get { return this.Detail.TotalOutstandingExclForeign; }
        }
        protected double nettToProcessTotal
        {
            get { return Detail.TotalToProcessExcl; }
        }
        protected double nettToProcessTotalForeign
        {
            get { return this.Detail.TotalToProcessExclForeign; }
        }
        protected double nettLastProcessTotal
        {
            get { return Detail.TotalLastProcessExcl; }
        }
        protected double nettLastProcessTotalForeign
        {
            get { return this.Detail.TotalLastProcessExclForeign; }
        }

        protected double grossTotal
        {
            get { return Utils.CurrencyRound(nettTotal + taxTotal); }
        }
        protected double grossTotalForeign
        {
            get { return Utils.CurrencyRound(nettTotalForeign + taxTotalForeign); }
        }
        protected double grossOutstTotal
        {
            get { return Utils.CurrencyRound(nettOutstTotal + taxOutstTotal); }
        }
        protected double grossOutstTotalForeign
        {
            get { return Utils.CurrencyRound(nettOutstTotalForeign + taxOutstTotalForeign); }
        }
        protected double grossToProcessTotal
        {
            get { return Utils.CurrencyRound(nettToProcessTotal + taxToProcessTotal); }
        }
        protected double grossToProcessTotalForeign
        {
            get { return Utils.CurrencyRound(nettToProcessTotalForeign + taxToProcessTotalForeign); }
        }
        protected double grossLastProcessTotal
        {
            get { return Utils.CurrencyRound(nettLastProcessTotal + taxLastProcessTotal); }
        }
        protected double grossLastProcessTotalForeign
        {
            get { return Utils.CurrencyRound(nettLastProcessTotalForeign + taxLastProcessTotalForeign); }
        }

        protected double taxTotal
        {
            get { return Detail.TotalTax; }
        }
        protected double taxTotalForeign
        {
            get { return this.Detail.TotalTaxForeign; }
        }
        protected double taxOutstTotal
        {
            get { return Detail.TotalOutstandingTax; }
        }
        protected double taxOutstTotalForeign
        {
            get { return this.Detail.TotalOutstandingTaxForeign; }
        }
        protected double taxToProcessTotal
        {
            get { return Detail.TotalToProcessTax; }
        }
        protected double taxToProcessTotalForeign
        {
            get { return this.Detail.TotalToProcessTaxForeign; }
        }
        protected double taxLastProcessTotal
        {
            get { return Detail.TotalLastProcessTax; }
        }
        protected double taxLastProcessTotalForeign
        {
            get { return this.Detail.TotalLastProcessTaxForeign; }
        }

        /// <summary>
        /// Sum of the lines' additional costs, read from Detail.
        /// </summary>
        protected double lineAdditionalCostTotal
        {
            get
            {
                return this.Detail.TotalAdditionalCost;
            }
        }

        /// <summary>
        /// Gets the total document discount that has been allocated between all the lines.
        /// </summary>
        /// <remarks>
        /// This figure is less than or equal to <see cref="DiscountToProcess"/>.  This reason for the marginal difference
        /// is that any rounding differences are applied in favour of the client.
        /// </remarks>
        public double TotalDiscountAdjustedForeign
        {
            // Sum of the per-line foreign adjustments that DistributeDiscountVariance hands out in
            // 0.01 steps.
            get { return Utils.CurrencyRound(this.Detail.TotalDiscountAdjustmentForeign); }
        }

        /// <summary>
        /// Gets the total document discount that has been allocated between all the lines.
        /// </summary>
        /// <remarks>
        /// This figure is less than or equal to <see cref="DiscountToProcess"/>.  This reason for the marginal difference
        /// is that any rounding differences are distributed between all the order lines.
        /// </remarks>
        public double TotalDiscountAdjusted
        {
            get { return Utils.CurrencyRound(this.Detail.TotalDiscountAdjustment); }
        }

        /// <summary>
        /// Gets the order total excluding any tax.
        /// </summary>
        public double TotalExcl
        {
            // The header totals below are taken from Detail's after-document-discount figures,
            // each rounded to currency precision.
            get { return Utils.CurrencyRound(Detail.TotalExclAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the order total excluding any tax.
        /// </summary>
        public double TotalExclForeign
        {
            get { return Utils.CurrencyRound(this.Detail.TotalExclAfterDocumentDiscountForeign); }
        }

        /// <summary>
        /// Gets the total tax on the order.
        /// </summary>
        public double TotalTax
        {
            get { return Utils.CurrencyRound(Detail.TotalTaxAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the total tax on the order.
        /// </summary>
        public double TotalTaxForeign
        {
            get { return Utils.CurrencyRound(this.Detail.TotalTaxAfterDocumentDiscountForeign); }
        }

        /// <summary>
        /// Gets the order total inclusive of any discounts and tax.
        /// </summary>
        internal double TotalInclBeforeInvoiceRounding
        {
            // The basis OnSave passes to the rounding calculation for OrdTotRounding.
            get { return Utils.CurrencyRound(this.TotalExcl + this.TotalTax); }
        }
        /// <summary>
        /// Gets the order total inclusive of any discounts and tax.
        /// </summary>
        public double TotalIncl
        {
            // Adds the stored rounding amount. For example, if OnSave stored 0.03 on a total of
            // 114.97, this reads 115.00.
            get { return Utils.CurrencyRound(this.TotalExcl + this.TotalTax + this.OrdTotRounding); }
        }
        /// <summary>
        /// Gets the order total inclusive of any discounts and tax.
        /// </summary>
        public double TotalInclForeignBeforeInvoiceRounding
        {
            // Foreign counterpart of TotalInclBeforeInvoiceRounding, also fed to the rounding
            // calculation in OnSave.
            get { return Utils.CurrencyRound(this.TotalExclForeign + this.TotalTaxForeign); }
        }

        /// <summary>
        /// Gets the order total inclusive of any discounts and tax.
        /// </summary>
        public double TotalInclForeign
        {
            get { return Utils.CurrencyRound(this.TotalExclForeign + this.TotalTaxForeign + this.OrdTotRoundingForeign); }
        }

        /// <summary>
        /// Gets the total outstanding excluding any tax.
        /// </summary>
        public double TotalOutstandingExcl
        {
            // Outstanding figures cover quantities not yet processed, after document discount, as
            // reported by Detail.
            get { return Utils.CurrencyRound(Detail.TotalOutstandingExclAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the total outstanding excluding any tax.
        /// </summary>
        public double TotalOutstandingExclForeign
        {
            get { return Utils.CurrencyRound(this.Detail.TotalOutstandingExclAfterDocumentDiscountForeign); }
        }

        /// <summary>
        /// Gets the total tax on the unprocessed items remaining untouched on this order.
        /// </summary>
        public double TotalOutstandingTax
        {
            get { return Utils.CurrencyRound(Detail.TotalOutstandingTaxAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the total tax on the unprocessed items remaining untouched on this order.
        /// </summary>
        public double TotalOutstandingTaxForeign
        {
            get { return Utils.CurrencyRound(this.Detail.TotalOutstandingTaxAfterDocumentDiscountForeign); }
        }

        /// <summary>
        /// Gets the total outstanding including tax.
        /// </summary>
        public double TotalOutstandingIncl
        {
            get { return Utils.CurrencyRound(this.TotalOutstandingExcl + this.TotalOutstandingTax); }
        }

        /// <summary>
        /// Gets the total outstanding including tax.
        /// </summary>
        public double TotalOutstandingInclForeign
        {
            get { return Utils.CurrencyRound(this.TotalOutstandingExclForeign + this.TotalOutstandingTaxForeign); }
        }

        /// <summary>
        /// Gets the total to process excluding any tax.
        /// </summary>
        public double TotalToProcessExcl
        {
            // To-process figures cover only the quantities selected for the current run. OnProcess
            // posts these to the ledger.
            get { return Utils.CurrencyRound(this.Detail.TotalToProcessExclAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the total to process excluding any tax.
        /// </summary>
        public double TotalToProcessExclForeign
        {
            get { return Utils.CurrencyRound(this.Detail.TotalToProcessExclForeignAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the total tax about to be processed.
        /// </summary>
        public double TotalToProcessTax
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalToProcessTaxAfterDocumentDiscount);
            }
        }

        /// <summary>
        /// Gets the total tax about to be processed.
        /// </summary>
        public double TotalToProcessTaxForeign
        {
            get { return Utils.CurrencyRound(this.Detail.TotalToProcessTaxForeignAfterDocumentDiscount); }
        }

        /// <summary>
        /// Gets the total to process including tax, before invoice rounding.
        /// </summary>
        internal double TotalToProcessInclBeforeInvoiceRounding
        {
            // The basis OnSave passes to the rounding calculation for InvTotRounding.
            get { return Utils.CurrencyRound(this.TotalToProcessExcl + this.TotalToProcessTax); }
        }
        /// <summary>
        /// Gets the total to process including tax.
        /// </summary>
        public double TotalToProcessIncl
        {
            // This is the amount OnProcess posts as the customer transaction, taken as an absolute
            // value.
            get { return Utils.CurrencyRound(this.TotalToProcessExcl + this.TotalToProcessTax + this.InvTotRounding); }
        }
        /// <summary>
        /// Gets the total to process including tax, before invoice rounding.
        /// </summary>
        internal double TotalToProcessInclForeignBeforeInvoiceRounding
        {
            get { return Utils.CurrencyRound(this.TotalToProcessExclForeign + this.TotalToProcessTaxForeign); }
        }

        /// <summary>
        /// Gets the total to process including tax.
        /// </summary>
        public double TotalToProcessInclForeign
        {
            get { return Utils.CurrencyRound(this.TotalToProcessExclForeign + this.TotalToProcessTaxForeign + this.InvTotRoundingForeign); }
        }

        /// <summary>
        /// Gets the total last processed excluding any tax.
        /// </summary>
        public double TotalLastProcessExcl
        {
            // Applies DiscountPercent directly to the lines' last-processed net rather than taking
            // a Detail after-discount figure. For example, 400.00 at 5 percent gives 380.00.
            get { return Utils.CurrencyRound(nettLastProcessTotal * (1 - DiscountPercent / 100)); }
        }

        /// <summary>
        /// Gets the total last processed excluding any tax.
        /// </summary>
        public double TotalLastProcessExclForeign
        {
            get { return Utils.CurrencyRound(nettLastProcessTotalForeign * (1 - DiscountPercent / 100)); }
        }

        /// <summary>
        /// Gets the total tax of the last processed lines.
        /// </summary>
        public double TotalLastProcessTax
        {
            get { return Utils.CurrencyRound(taxLastProcessTotal * (1 - DiscountPercent / 100)); }
        }

        /// <summary>
        /// Gets the total tax of the last processed lines.
        /// </summary>
        public double TotalLastProcessTaxForeign
        {
            get { return Utils.CurrencyRound(taxLastProcessTotalForeign * (1 - DiscountPercent / 100)); }
        }
        /// <summary>
        /// Gets the total last processed including tax.
        /// </summary>
        public double TotalLastProcessIncl
        {
            // The sum of two values that are already rounded; no further rounding is applied.
            get { return this.TotalLastProcessExcl + this.TotalLastProcessTax; }
        }
        /// <summary>
        /// Gets the total last processed including tax.
        /// </summary>
        public double TotalLastProcessInclForeign
        {
            get { return this.TotalLastProcessExclForeign + this.TotalLastProcessTaxForeign; }
        }

        public bool AllowInvoiceRounding
        {
            get { return record.bInvRounding; }
            set
            {
                // Re-setting the current value returns early, and turning rounding off is always
                // allowed.
                if (record.bInvRounding == value) return;

                // Enabling needs a RetailDocket, AR rounding switched on and not limited to POS
                // only, and a rounding GL account. Each failing condition throws its own message.
                if (value && Type != DocumentType.RetailDocket)
                    throw new EvolutionException("Invoice Rounding is only allowed for Credit Notes and Sales Orders");

                if (value && (!Evolution.Defaults.ARDefaults.bUseRounding || Evolution.Defaults.ARDefaults.bRoundPOSOnly))
                    throw new EvolutionException("Invoice Rounding cannot be enabled as the Accounts Receivable Defaults does not allow Rounding");

                if (value && Evolution.Defaults.ARDefaults.iRoundingGLAccountID == 0)
                    throw new EvolutionException("No Rounding General Ledger Account specified, Document Total Rounding cannot be applied");

                record.bInvRounding = value;
            }
        }

        internal bool ShouldApplyTotalRounding()
        {
            // The AR defaults are checked again when OnSave runs, since they can change after the
            // flag was set. The stored flag decides only when every condition still holds.
            if (Evolution.Defaults.ARDefaults.iRoundingGLAccountID == 0)
                return false;
            else if (Type != DocumentType.RetailDocket)
                return false;
            else if (record.bInvRounding && (!Evolution.Defaults.ARDefaults.bUseRounding || Evolution.Defaults.ARDefaults.bRoundPOSOnly))
                return false;
            else
                return AllowInvoiceRounding;
        }

        internal RetailDocketBase CloneArchive()
        {
            // The clone gets its own row copy with AutoIndex 0. Its lines are detached, and it is
            // linked back to this docket.
            RetailDocketBase clone = Clone();
            clone.Detail.Detach();
            clone.originalDocument = this;
            clone.IsProcessing = false;

            // Lines are paired by position, so the clone's detail must keep the source's order and
            // count.
            for (int x = 0; x < this.detail.Count; x++)
            {
                clone.detail[x].setOriginalLine(detail[x]);
            }

            // Marked archived so OnSave refuses to change it unless it is processing.
            clone.record.DocState = (int)DocumentState.Archived;
            return clone;
        }

        #endregion

        #endregion

        #region Static members

        public static long Find(string criteria)
        {
            // The criteria text is used as given, so callers must quote and escape any values
            // themselves. -1 means no match.
            return DBInvNum.GetID(criteria);
        }
        #endregion

        #region Internal members

        /// <summary>
        /// For internal use only.  Overriden by subclass to perform validation before actually serialising the data.
        /// </summary>
        protected internal virtual void BeforeSave() { }

        /// <summary>
        /// Must run inside a database transaction. It checks the header, writes rounding, totals,
        /// discount amounts and account details, inserts or updates the row, and then saves the
        /// lines.
        /// </summary>
        protected internal override void OnSave()
        {
            DatabaseContext.RequireTransaction("Saving inventory documents outside the scope of a database transaction is not permitted.");
            // An archived docket can be saved only by OnProcess itself, while IsProcessing is set.
            if (State == DocumentState.Archived && !IsProcessing)
                throw new EvolutionException("Archived documents cannot be modified.");

            // An account can be missing only when a prospect is set and the docket is a quote or
            // unprocessed. For example, AccountID 0 with ProspectID 5 passes while unprocessed but
            // throws once archived.
            if (AccountID == 0 && (ProspectID <= 0 || (State != DocumentState.Quote && !(State == DocumentState.Unprocessed))))
                throw new EvolutionException("Retail document account not specified.");

            // RetailDocket types need both an agent and a till; other types write back whatever
            // IDs they hold.
            if (AgentID == 0 && Type == DocumentType.RetailDocket)
                throw new EvolutionException("Retail document agent not specified.");
            else
            {
                record.iINVNUMAgentID = AgentID;
            }

            if (TillID == 0 && Type == DocumentType.RetailDocket)
                throw new EvolutionException("Retail document till not specified.");
            else
            {
                record.TillID = TillID;
            }

            // A description still equal to "Retail Docket" (in any case) is replaced by the till
            // code, a colon and the current local time in yyyy-MM-dd HH:mm form. Any other
            // description is kept.
            Description = Description.Equals("Retail Docket", StringComparison.OrdinalIgnoreCase) ? string.Format("{0}: {1:yyyy-MM-dd HH:mm}", Till.Code, DateTime.Now) : Description;

            // Subclass validation runs after the header checks and before any totals are written.
            this.BeforeSave();

            // Rounding is calculated only for sales docket subclasses, from the unrounded totals,
            // using the AR minimum rounding denomination and rounding option.
            if (ShouldApplyTotalRounding() && this is RetailSalesDocketBase)
            {
                record.InvTotRounding = Utils.CurrencyRound(((RetailSalesDocketBase)this).CalcRounding(TotalToProcessInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                record.OrdTotRounding = Utils.CurrencyRound(((RetailSalesDocketBase)this).CalcRounding(TotalInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                record.fOrdTotForeignRounding = Utils.CurrencyRound(((RetailSalesDocketBase)this).CalcRounding(TotalInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                record.fInvTotForeignRounding = Utils.CurrencyRound(((RetailSalesDocketBase)this).CalcRounding(TotalToProcessInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
            }
            else
            {
                // Without rounding, every rounding column is reset to zero, so totals read
                // afterwards carry no rounding.
                record.InvTotRounding = record.OrdTotRounding = record.fOrdTotForeignRounding = record.fInvTotForeignRounding = 0;
            }

            // At save time both the invoice and the order columns hold full-document totals. Excl,
            // Tax and Incl are after the document discount, and the DEx columns are before it.
            // OnProcess later overwrites the invoice columns with the figures for its run.
            record.InvTotExcl = TotalExcl;
            record.InvTotTax = TotalTax;
            record.InvTotIncl = TotalIncl;
            record.InvTotInclExRounding = TotalInclBeforeInvoiceRounding;
            record.InvTotExclDEx = nettTotal;
            record.InvTotTaxDEx = taxTotal;
            record.InvTotInclDEx = grossTotal;

            record.OrdTotExcl = TotalExcl;
            record.OrdTotTax = TotalTax;
            record.OrdTotIncl = TotalIncl;
            record.OrdTotInclExRounding = TotalInclBeforeInvoiceRounding;
            record.OrdTotExclDEx = nettTotal;
            record.OrdTotTaxDEx = taxTotal;
            record.OrdTotInclDEx = grossTotal;

            record.fInvTotExclForeign = TotalExclForeign;
            record.fInvTotTaxForeign = TotalTaxForeign;
            record.fInvTotInclForeign = TotalInclForeign;
            record.fInvTotInclForeignExRounding = TotalInclForeignBeforeInvoiceRounding;
            record.fInvTotExclDExForeign = nettTotalForeign;
            record.fInvTotTaxDExForeign = taxTotalForeign;
            record.fInvTotInclDExForeign = grossTotalForeign;

            record.fOrdTotExclForeign = TotalExclForeign;
            record.fOrdTotTaxForeign = TotalTaxForeign;
            record.fOrdTotInclForeign = TotalInclForeign;
            record.fOrdTotInclForeignExRounding = TotalInclForeignBeforeInvoiceRounding;
            record.fOrdTotExclDExForeign = nettTotalForeign;
            record.fOrdTotTaxDExForeign = taxTotalForeign;
            record.fOrdTotInclDExForeign = grossTotalForeign;

            // Discount columns are written as before-discount minus after-discount totals. For
            // example, with no rounding, a gross of 1150.00 and a TotalIncl of 1035.00 store
            // 115.00. With a zero discount, the stored amounts are left as they are.
            if (Discount != 0)
            {
                record.InvDiscAmnt = Utils.CurrencyRound(this.grossTotal - this.TotalIncl);
                record.OrdDiscAmnt = Utils.CurrencyRound(this.grossTotal - this.TotalIncl);
                record.InvDiscAmntEx = Utils.CurrencyRound(this.nettTotal - this.TotalExcl);
                record.OrdDiscAmntEx = Utils.CurrencyRound(this.nettTotal - this.TotalExcl);
                record.fInvDiscAmntForeign = Utils.CurrencyRound(this.grossTotalForeign - this.TotalInclForeign);
                record.fOrdDiscAmntForeign = Utils.CurrencyRound(this.grossTotalForeign - this.TotalInclForeign);
                record.fInvDiscAmntExForeign = Utils.CurrencyRound(this.nettTotalForeign - this.TotalExclForeign);
                record.fOrdDiscAmntExForeign = Utils.CurrencyRound(this.nettTotalForeign - this.TotalExclForeign);
                record.InvDisc = this.DiscountPercent;
            }

            // The account name comes from the account, otherwise from the prospect, otherwise it
            // is empty.
            record.cAccountName = this.Account != null ? this.Account.Description : this.Prospect != null ? this.Prospect.Description : string.Empty;

            if (this.account is Customer)
            {
                // A customer's tax number and name fill only columns that are still empty, so
                // values entered on the docket win.
                if (record.cTaxNumber.Length == 0)
                    record.cTaxNumber = (this.account as Customer).TaxNumber;

                if (record.cAccountName.Length == 0)
                {
                    record.cAccountName = (this.account as Customer).Description;
                }
            }

            if (State == DocumentState.Unprocessed)
            {
                // Only unprocessed dockets that require an order number and have none get one from
                // the defaults. An empty result means numbering produced nothing, and the save is
                // stopped.
                if (record.OrderNum.Length == 0 && RequiresOrderNo)
                {
                    record.OrderNum = Defaults.GetNextInvDocNo(this.Type, this.State);
                    if (record.OrderNum.Length == 0)
                        throw new EvolutionException("No order number supplied.  Perhaps automatic document number generation is disabled.");

                }
            }

            if (!IsSaved)
                record.Insert();
            else
            {
                // Updates made outside processing raise the version, so the archiving and
                // remainder saves in OnProcess do not count as alterations.
                if (!IsProcessing)
                    record.DocVersion++;

                record.Update();
            }

            // Lines are saved after the header row has been written.
            detail.Save();

            if (State == DocumentState.Quote)
            {
                // Saving a quote consumes a quote number from the till's sequence.
                RetailTill.CommitDocketNumber(Till, RetailTransactions.Quote);
            }
        }

        internal virtual string Process()
        {
            // An empty reference makes OnProcess draw the docket number from the till.
            return Process(string.Empty);
        }

        public virtual bool IsPartialProcessingAllowed
        {
            // Defaults to true; subclasses may override it.
            get { return true; }
        }

        internal virtual string Process(string reference)
        {
            try
            {
                // BeginTran reports whether this call opened the transaction. It is committed only
                // in that case, so an outer caller's transaction stays under that caller's
                // control. Any exception rolls back and is rethrown.
                bool trnIsLocal = DatabaseContext.BeginTran();
                string inv = OnProcess(reference);
                if (trnIsLocal) DatabaseContext.CommitTran();
                return inv;
            }
            catch (Exception x)
            {
                DatabaseContext.RollbackTran();
                throw x;
            }
        }

        /// <summary>
        /// Posts the selected quantities: it saves, numbers the docket, fills and posts the
        /// customer transaction, stock, GL batch, POS transaction and tenders, and then archives
        /// the docket. If quantities remain outstanding, it splits them into a new partially
        /// processed row and returns the docket number.
        /// </summary>
        internal virtual string OnProcess(string reference)
        {
            #region Process Validation

            // State from any earlier run is cleared first, so a failed earlier attempt leaves no
            // stale ledger transaction or GL lines behind.
            ledgerTransaction = null;
            glBatch.Clear();
            try
            {
            this.IsProcessing = true;

            // Processing needs a real account, which is stricter than OnSave, where a prospect can
            // stand in.
            if (record.AccountID == 0) throw new EvolutionException("Document account has not been set.");

            // The on-hold check casts by RetailDocumentType: invoices are treated as sales dockets
            // and everything else as credit note dockets.
            if (Type == DocumentType.RetailDocket)
                if (this.RetailDocumentType == RetailDocumentType.Invoice)
                {
                    if ((this as RetailSalesDocket).Customer.IsOnHold) throw new EvolutionException("Customer account '{0}' is on hold - order will not be processed!", (this as RetailSalesDocket).Customer.Code);
                }
                else
                    if ((this as RetailCreditNoteDocket).Customer.IsOnHold) throw new EvolutionException("Customer account '{0}' is on hold - order will not be processed!", (this as RetailCreditNoteDocket).Customer.Code);
            if (State == DocumentState.Archived) throw new EvolutionException("An archived document cannot be processed.");

            // At least one line must have a nonzero ToProcess quantity, which Complete arranges by
            // selecting every outstanding quantity.
            if (!detailToProcess()) throw new EvolutionException("No quantities selected for processing");

            #endregion

            // The docket is saved first so the row exists and its ID can serve as the document key
            // below.
            Save();

            string newRef = string.Empty, newRef2 = string.Empty;

            // The reference is cleared so the new docket number is always written back at the
            // assignment further down.
            record.InvNumber = string.Empty;
            switch (this.RetailDocumentType)
            {
                // Invoices take the till's next invoice number unless a reference is given, and
                // get a delivery note number from the till if they have none.
                case RetailDocumentType.Invoice:
                    dcTran = new CustomerTransaction();
                    ((CustomerTransaction)dcTran).SalesRepID = this.record.DocRepID;
                    dcTran.TransactionCode = Evolution.Defaults.RetailInvoiceTransactionCode;
                    dcTran.ModID = ModuleID.RPOS;
                    if (reference.Length == 0)
                        newRef = RetailTill.GetNextDocketNumber(Till, RetailTransactions.Invoice);
                    else
                        newRef = reference;

                    if (record.DeliveryNote.Length == 0)
                        newRef2 = record.DeliveryNote = RetailTill.GetNextDocketNumber(Till, RetailTransactions.DeliverNote);
                    else
                        newRef2 = record.DeliveryNote;
                    break;
                // Returns take the till's next credit note number unless a reference is given, and
                // get no delivery note.
                case RetailDocumentType.Return:
                    dcTran = new CustomerTransaction();
                    ((CustomerTransaction)dcTran).SalesRepID = this.record.DocRepID;
                    dcTran.TransactionCode = Evolution.Defaults.RetailReturnTransactionCode;
                    dcTran.ModID = ModuleID.RPOS;
                    if (reference.Length == 0)
                        newRef = RetailTill.GetNextDocketNumber(Till, RetailTransactions.CreditNote);
                    else
                        newRef = reference;
                    break;
                default:
                    throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");

            }
            // The new reference is used only if the transaction has none. A blank result from both
            // sources stops processing.
            if (dcTran.Reference.Length == 0)
                dcTran.Reference = newRef;

            if (dcTran.Reference.Length == 0)
                throw new EvolutionException("Inventory document cannot be processed using a blank reference number.");

            if (dcTran.Reference2.Length == 0)
                dcTran.Reference2 = newRef2;

            dcTran.SuppressForeignCalculation = true;
            // Amounts are posted as magnitudes. For example, a to-process total of -57.50 posts as
            // 57.50, and the transaction code set above separates invoices from returns.
            dcTran.Amount = Math.Abs(TotalToProcessIncl);
            dcTran.ForeignAmount = Math.Abs(TotalToProcessInclForeign);

            // The subclass GL handlers are attached before posting so that they take part when the
            // transaction raises its GL postings.
            dcTran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
            dcTran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);

            if (record.InvNumber.Length == 0)
                record.InvNumber = newRef;

            dcTran.Description = this.Description;
            dcTran.SettlementTerms = this.SettlementTerms;
            dcTran.Date = InvoiceDate;
            dcTran.Account = Account;
            dcTran.ExchangeRate = ExchangeRate;
            dcTran.ProjectID = record.ProjectID;
            dcTran.OrderNo = OrderNo;
            dcTran.ExtOrderNo = ExternalOrderNo;

            // Tax is given as a total taken from the docket, so no tax rate is attached to the
            // transaction.
            dcTran.Tax = Math.Abs(this.TotalToProcessTax);
            dcTran.ForeignTax = Math.Abs(this.TotalToProcessTaxForeign);
            dcTran.RequiresTaxRate = false;
            dcTran.TaxRate = null;

            ((CustomerTransaction)dcTran).TillID = this.Till.ID;
            string inv = string.Empty;
            long docID = 0;

            try
            {
                // The invoice columns are overwritten with this run's to-process figures, while
                // the order columns keep the full-document totals written by Save.
                record.InvTotExcl = TotalToProcessExcl;
                record.InvTotTax = TotalToProcessTax;
                record.InvTotIncl = TotalToProcessIncl;
                record.InvTotInclExRounding = TotalToProcessInclBeforeInvoiceRounding;
                record.InvTotExclDEx = nettToProcessTotal;
                record.InvTotTaxDEx = taxToProcessTotal;
                record.InvTotInclDEx = grossToProcessTotal;

                record.fInvTotExclForeign = TotalToProcessExclForeign;
                record.fInvTotTaxForeign = TotalToProcessTaxForeign;

                record.fInvTotInclForeign = TotalToProcessInclForeign;
                record.fInvTotInclForeignExRounding = TotalToProcessInclForeignBeforeInvoiceRounding;
                record.fInvTotExclDExForeign = nettToProcessTotalForeign;
                record.fInvTotTaxDExForeign = taxToProcessTotalForeign;
                record.fInvTotInclDExForeign = grossToProcessTotalForeign;
                record.InvDisc = DiscountPercent;

                // The discount amounts for this run are the to-process totals before the document
                // discount minus those after it. With no discount, they are zeroed.
                if (Discount != 0)
                {
                    record.InvDiscAmntEx = Utils.CurrencyRound(Detail.TotalToProcessExcl - Detail.TotalToProcessExclAfterDocumentDiscount);
                    record.InvDiscAmnt = Utils.CurrencyRound(Detail.TotalToProcessIncl - Detail.TotalToProcessInclAfterDocumentDiscount);
                    record.fInvDiscAmntExForeign = Utils.CurrencyRound(Detail.TotalToProcessExclForeign - this.Detail.TotalToProcessExclForeignAfterDocumentDiscount);
                    record.fInvDiscAmntForeign = Utils.CurrencyRound(Detail.TotalToProcessInclForeign - this.Detail.TotalToProcessInclAfterDocumentDiscountForeign);
                }
                else
                {
                    record.InvDiscAmnt = record.InvDiscAmntEx = 0;
                    record.fInvDiscAmntForeign = this.record.fInvDiscAmntExForeign = 0;
                }


                archID = 0;
                // The docket's own ID becomes the document key for the ledger transaction, stock
                // processing and the POS transaction.
                dcTran.SetDocumentKey(archID = ID);

                CancelEventArgs ev = new CancelEventArgs();

                if (this.processStock)
                {
                    // A subclass can cancel through the event arguments. The exception raised then
                    // unwinds the whole run, and Process rolls back the transaction.
                    this.BeforePostInventory(this, ev);
                    if (ev.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");

                    // Each line gets the same GL handlers as the transaction, so stock postings
                    // also raise their GL lines through the subclass.
                    foreach (RetailDocketDetail item in this.detail)
                    {
                        item.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
                        item.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
                    }

                    detail.Process(archID);
                }

                if (processLedger)
                {
                    // This hook gets the same cancel chance just before the customer transaction
                    // is posted.
                    BeforePostLedger(this, ev);
                    if (ev.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");

                    dcTran.Post();
                    ledgerTransaction = dcTran;
                }

                this.BeforePostGLBatch(this, ev);
                if (ev.Cancel)
                    throw new EvolutionException("Order document processing was cancelled.");

                // The GL batch is posted only after stock and ledger have had their chance to add
                // lines; a new batch is then started for later work.
                this.glBatch.Post();
                Defaults.StartNewBatch();

                // The POS transaction is posted next, and the ID it returns links the tenders
                // processed right after it.
                docID = retailPOSTransaction(dcTran, archID);
                tender.Process(docID);

                // For customers, Email_Sent is 0 when they use email and 1 otherwise.
                if (account is Customer)
                    record.Email_Sent = (this.Account as Customer).UseEmail ? 0 : 1;

                record.POSAmntTendered = tender.TotalAmount;
                // The row is marked archived and saved. This save is allowed only because
                // IsProcessing is still set.
                record.DocState = (int)DocumentState.Archived;

                this.Save();

                // The docket number is captured before any remainder handling clears it from the
                // row.
                inv = record.InvNumber;

                ArchiveDoc = this.Clone();

                // If any line still has quantity outstanding, the docket number and delivery note
                // are cleared and the state becomes partially processed. The header, lines and
                // tenders are then detached, so the next save writes them as new rows, leaving the
                // archived row untouched.
                if (this.detailRemainsOutstanding())
                {
                    record.InvNumber = string.Empty;
                    record.DeliveryNote = string.Empty;
                    record.DocState = (int)DocumentState.PartiallyProcessed;
                    this.Detach();
                    detail.Detach();
                    tender.Detach();

                    this.Save();
                }

            }
            catch (Exception x)
            {
                try
                {
                    // On failure, the in-memory docket is rebuilt while IsLoading is set. If a row
                    // with the same order number and DocState below 4 is found, it is reloaded
                    // along with its lines and tenders. Otherwise the existing lines and tenders
                    // are detached. The original exception is then rethrown.
                    IsLoading = true;
                    string orderNo = OrderNo;

                    record = new Internal.Database.DBInvNum();
                    long id = DBInvNum.GetID(string.Format("OrderNum = '{0}' and DocState < 4", orderNo == null ? null : orderNo.Replace("'", "''")));
                    if (id != -1)
                    {
                        record.Get(id);
                        detail = new RetailDocketDetailCollection(this);
                        tender = new RetailTenderCollection(this);
                    }
                    else
                    {
                        detail.Detach();
                        tender.Detach();
                    }

                    throw x;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    IsLoading = false;
                }
            }
            finally
            {
                // Cleared whether processing succeeded or failed.
                this.IsProcessing = false;
            }

            // Reached only on success.
            this.audit = Evolution.Defaults.Audit;

            return inv;
            }
            finally
            {
                this.IsProcessing = false;
            }
        }

      

        /// <summary>
        /// Records the till-side transaction. Invoices carry the posted amount as positive and
        /// returns as negative; for example, a return of 57.50 is stored as -57.50. Both carry the
        /// tender total. Other document types carry zero amounts.
        /// </summary>
        public long retailPOSTransaction(DrCrTransaction dcTran, long docID)
        {
            RetailTransaction posTran = new RetailTransaction();
            switch (this.RetailDocumentType)
            {
                case RetailDocumentType.Invoice:
                    posTran.Amount = ((CustomerTransaction)dcTran).Amount;
                    posTran.AmountTendered = this.Tender.TotalAmount;
                    break;
                case RetailDocumentType.Return:
                    posTran.Amount = -((CustomerTransaction)dcTran).Amount;
                    posTran.AmountTendered = this.Tender.TotalAmount;
                    break;
                default:
                    posTran.Amount = posTran.AmountTendered = 0.0;
                    break;
            }

            // The till, date, agent and session come from the docket. Session builds a fresh agent
            // session here.
            posTran.Till = this.Till;
            posTran.Date = this.InvoiceDate;
            posTran.Agent = this.Agent;
            posTran.Session = this.Session;

            // Returns the ID of the posted POS transaction, which OnProcess passes on to tender
            // processing.
            return posTran.Post((CustomerTransaction)dcTran, docID);
        }

        protected virtual void Detach()
        {
            // Zeroing AutoIndex makes this docket read as unsaved to this class, for example to
            // the OrderNo guard, and the remainder save in OnProcess relies on it.
            record.AutoIndex = 0;
        }

        /// <summary>
        /// Hook called before ledger posting; setting Cancel makes OnProcess throw.
        /// </summary>
        protected virtual void BeforePostLedger(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Hook called before the GL batch is posted; setting Cancel makes OnProcess throw.
        /// </summary>
        protected virtual void BeforePostGLBatch(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Hook called before stock posting; setting Cancel makes OnProcess throw.
        /// </summary>
        protected virtual void BeforePostInventory(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Stops at the first line with a nonzero quantity to process. An empty collection returns
        /// false.
        /// </summary>
        protected bool detailToProcess()
        {
            foreach (RetailDocketDetail item in detail)
            {
                if (item.ToProcess != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A negative outstanding quantity counts too, since the magnitude is compared. An empty
        /// collection returns false.
        /// </summary>
        protected bool detailRemainsOutstanding()
        {
            foreach (RetailDocketDetail item in detail)
            {
                if (Math.Abs(item.Outstanding) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares magnitudes so that negative quantities work. An empty collection returns true.
        /// </summary>
        protected bool fullQtySelected()
        {
            foreach (RetailDocketDetail item in detail)
            {
                if (Math.Abs(item.ToProcess) < Math.Abs(item.Outstanding))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion


        #region Public Methods
        protected internal override void OnDelete()
        {
            // Always throws; deleting through this class is not supported.
            throw new NotImplementedException("Orders cannot be deleted via the API; please delete from within SyreTra");
        }

        /// <summary>
        /// Always throws NotImplementedException.  Needs to be overriden.
        /// </summary>
        public static DataTable List(string criteria)
        {
            // Always throws, and being static it cannot be overridden; derived classes can only
            // hide it.
            throw new NotImplementedException("OrderBase.List needs to be overridden.");
        }


        public string Complete()
        {
            // Every line's outstanding quantity is selected for processing, so the run posts the
            // whole remaining docket and leaves nothing outstanding.
            _SetFullQtyToProcess();
            return Process();
        }

        public string Complete(string reference)
        {
            _SetFullQtyToProcess();
            return Process(reference);
        }

        public void _SetFullQtyToProcess()
        {
            foreach (RetailDocketDetail detailLine in this.detail)
            {
                // Copies the outstanding quantity as it stands, overwriting any partial selection.
                detailLine.ToProcess = detailLine.Outstanding;
            }
        }


        /// <summary>
        /// Spreads the gap between the document discount amount and the discount the line totals
        /// actually produce over the lines in 0.01 steps, for both home and foreign currency.
        /// </summary>
        internal void DistributeDiscountVariance()
        {
            // All adjustments are cleared first, so the gap below is measured without previous
            // adjustments.
            for (int x = Detail.Count - 1; x >= 0; x--)
            {
                Detail[x].DiscountAdjustmentForeign = Detail[x].DiscountAdjustment = 0;
            }

            // With no lines there is nothing to spread. The clearing loop above simply does not
            // run.
            if (Detail.Count == 0)
                return;

            // A positive gap means the lines produce less discount than the document discount
            // amount, so lines are pushed down.
            double totalDiscount = Utils.CurrencyRound(Discount - DiscountToProcess);
            double totalDiscountForeign = Utils.CurrencyRound(DiscountForeign - DiscountToProcessForeign);

            double totalAdded = 0;
            double totalAddedForeign = 0;

            // The outer loop repeats passes over the lines until both currencies have handed out
            // their full gap.
            while (Math.Abs(totalDiscount) > Math.Abs(Utils.CurrencyRound(totalAdded))
            || Math.Abs(totalDiscountForeign) > Math.Abs(Utils.CurrencyRound(totalAddedForeign)))
            {
                // Lines are visited from last to first, one cent each per pass. For example, a gap
                // of 0.03 over two lines gives the last line -0.01 and the first -0.01 in the
                // first pass, then the last line another -0.01, ending at -0.02 and -0.01.
                for (int x = Detail.Count - 1; x >= 0; x--)
                {
                    double toAdd = 0;
                    if (Math.Abs(totalDiscount) > Math.Abs(Utils.CurrencyRound(totalAdded)))
                    {
                        // The sign of the gap sets the direction of each step. The division cannot
                        // be by zero, because this branch runs only when the gap's magnitude
                        // exceeds the amount handed out, which is at least zero.
                        toAdd = Utils.CurrencyRound((Math.Abs(totalDiscount) / totalDiscount) * 0.01);
                        Detail[x].DiscountAdjustment -= toAdd;
                        totalAdded += toAdd;
                    }

                    if (Math.Abs(totalDiscountForeign) > Math.Abs(Utils.CurrencyRound(totalAddedForeign)))
                    {
                        toAdd = Utils.CurrencyRound((Math.Abs(totalDiscountForeign) / totalDiscountForeign) * 0.01);
                        Detail[x].DiscountAdjustmentForeign -= toAdd;
                        totalAddedForeign += toAdd;
                    }

                    // The pass stops as soon as both currencies are covered, so later lines in the
                    // order of the loop (the earlier indexes) may receive nothing.
                    if (Math.Abs(totalDiscount) <= Math.Abs(Utils.CurrencyRound(totalAdded))
                    &&  Math.Abs(totalDiscountForeign) <= Math.Abs(Utils.CurrencyRound(totalAddedForeign)))
                    {
                        break;
                    }
                }
            }
        }

        internal virtual RetailDocketBase Clone()
        {
            RetailDocketBase toReturn;
            // MemberwiseClone is shallow, so the copy shares the tender collection, GL batch,
            // cached related objects and everything else with this docket. Only the row and the
            // line collection are copied below.
            toReturn = (RetailDocketBase)this.MemberwiseClone();
            toReturn.record = (Internal.Database.DBInvNum)this.record.Clone();
            // The copied row has AutoIndex 0, so the clone reads as unsaved.
            toReturn.record.AutoIndex = 0;

            toReturn.detail = (RetailDocketDetailCollection)detail.Clone();
            // Copied lines are repointed at the clone so that their totals and cascades work
            // against the new header.
            toReturn.detail.updateOwner(toReturn);
            return toReturn;
        }
        #endregion

        #region Event Delegates

        /// <summary>
        /// Hook called before a line is added; subclasses may override it.
        /// </summary>
        internal virtual void BeforeAddDetail(RetailDocketDetail detailRecord, CancelEventArgs e) { }

        #endregion
    }
}
