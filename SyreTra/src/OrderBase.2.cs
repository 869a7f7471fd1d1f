/*
 * Provides the shared base for stock order documents whose header is one InvNum row held in record
 * and whose lines are an OrderDetailCollection bound to this object. Header properties read and
 * write record columns directly and build linked entities (account, terms, project and so on)
 * lazily from stored IDs, while the project, tax rate, tax mode and exchange rate setters push
 * changes down to lines. Every total is derived on demand from the lines and is copied into record
 * columns only by OnSave and OnProcess. Process opens or joins a database transaction around
 * OnProcess, which saves, posts the lines, the debtor or creditor transaction and the GL batch in
 * that order, then saves the processed state and, when quantities remain, turns this object into
 * an unprocessed remainder with its row ID cleared.
 */
using SyreTra;
using SyreTra.Internal.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SyreTra
{
    /// <summary>
    /// Subclasses supply the GL posting handlers, selling-price rounding and OriginalDocument, and
    /// can change the save and process steps through initialise, BeforeSave, the BeforePost hooks,
    /// Clone and Detach.
    /// </summary>
    public abstract class OrderBase : BranchedRecordBase
    {
        /// <summary>
        /// account, deliveryMethod, orderPriority, project, orderStatus, currency, settlementTerms
        /// and prospect are caches filled on first read of the matching property from an ID column
        /// of record; a null cache with a positive ID means the object has not been loaded yet.
        /// </summary>
        protected DrCrAccount account;
        protected DeliveryMethod deliveryMethod;
        protected Priority orderPriority;
        protected Project project;
        protected OrderStatus orderStatus;
        protected Currency currency;
        /// <summary>
        /// The document's lines; _Get and the failure path of OnProcess replace it with a new
        /// collection so it matches the row just loaded.
        /// </summary>
        protected OrderDetailCollection detail;
        protected SettlementTerms settlementTerms;
        protected Prospect prospect;
        /// <summary>
        /// Header tax rate, not stored in record: defaultTaxRate sets it for new documents, and
        /// _Get takes it from the first line when tax is not calculated per line.
        /// </summary>
        protected TaxRate taxType;
        internal bool RequiresUnexpiredLot;
        internal bool RequiresSellingLot;
        internal bool RequiresPurchaseLot;
        /// <summary>
        /// ID of the row that becomes the processed copy in OnProcess; it is passed as the document
        /// key to the ledger transaction and to line processing, and any outstanding remainder
        /// stores it as OrigDocID.
        /// </summary>
        protected long archID = 0L;
        /// <summary>
        /// Guard for the discount setters: CalcDiscountAmount and CalcDiscountAmountForeign set it
        /// while writing the other discount properties, so those setters do not call back into the
        /// Calc methods and DiscountPercent does not switch DiscountDirection back to Percentage.
        /// </summary>
        internal bool DiscountChanging = false;
        protected UserDefinedFieldCollection userDefinedFields;
        /// <summary>
        /// Ignore check if External order no already exists as a external order no
        /// </summary>
        public bool IgnoreDupExtOrderNo = false;
        protected internal bool processingAdditionalCosts = false;
        protected internal bool grvSplitContinuous;
        /// <summary>
        /// When activeSalesOpp is set and salesOpp is not null, OnSave links salesOpp to this
        /// document's ID after an unprocessed sales order is saved.
        /// </summary>
        protected internal Opportunity salesOpp = null;
        protected internal bool activeSalesOpp = false;
        protected internal bool orderFromQuote = false;
        /// <summary>
        /// Lets OnProcess go ahead with a credit note for a customer that is on hold; sales orders
        /// for on-hold customers are refused whatever this holds.
        /// </summary>
        internal bool processOnHold = false;
        /// <summary>
        /// Copied from Defaults.Audit only after OnProcess completes without an exception; exposed
        /// read-only through Audit.
        /// </summary>
        private string audit;

        /// <summary>
        /// Debtor or creditor transaction built by OnProcess; it is copied to ledgerTransaction
        /// only after it has been posted.
        /// </summary>
        protected DrCrTransaction dcTran = (DrCrTransaction)null;
        /// <summary>
        /// Reset to null at the start of OnProcess, so it stays null for a run that fails or skips
        /// the ledger step.
        /// </summary>
        internal DrCrTransaction ledgerTransaction = (DrCrTransaction)null;

        /// <summary>
        /// Backing database row; most properties are thin wrappers over its columns, and derived
        /// totals reach it only through OnSave and OnProcess.
        /// </summary>
        internal SyreTra.Internal.Database.DBInvNum record = new SyreTra.Internal.Database.DBInvNum();
        /// <summary>
        /// OnProcess fills this with a clone taken right after the processed state is saved, so it
        /// keeps the processed values while this object may go on to represent the remainder.
        /// </summary>
        internal OrderBase ArchiveDoc = (OrderBase)null;
        /// <summary>
        /// The address getters refill these shared instances from record on every read, so edits
        /// made to a returned Address reach record only when the Address is assigned back through
        /// the setter.
        /// </summary>
        protected Address deliverTo = new Address();
        protected Address invoiceTo = new Address();
        /// <summary>
        /// When true, OnSave draws the next order number for an unprocessed document that has none.
        /// </summary>
        internal bool RequiresOrderNo = true;
        internal bool RequiresExistingLot = true;
        /// <summary>
        /// Which discount input was set last: Percentage derives the amount from DiscountPercent,
        /// Value uses the stored amount and derives the percent from it.
        /// </summary>
        internal PropertyDirection DiscountDirection = PropertyDirection.Percentage;

        /// <summary>
        /// Checked by OnProcess: processStock gates the line (stock) posting and processLedger the
        /// debtor or creditor transaction; the GL batch is posted either way.
        /// </summary>
        protected internal bool processLedger = true;
        protected internal bool processStock = true;
        /// <summary>
        /// Collects GL entries while processing; OnProcess clears it first and posts it after the
        /// stock and ledger steps.
        /// </summary>
        protected internal GLBatch glBatch = new GLBatch();

        // This holds a map to whether this document creates a new unique document number
        protected internal Dictionary<UniqueDocumentNumber, bool> uniqDocNum = new Dictionary<UniqueDocumentNumber, bool>();
        /// <summary>
        /// Set by CloneArchive to the document the clone was taken from.
        /// </summary>
        protected OrderBase originalDocument = (OrderBase)null; 
        public abstract OrderBase OriginalDocument { get; }

        internal virtual bool RequiresLotStock
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// True only while _Get or the OnProcess failure path reloads the row; both reset it in a
        /// finally block, so it is cleared even when loading throws.
        /// </summary>
        public bool IsLoading { get; internal set; }

        /// <summary>
        /// True from the start of OnProcess until its finally block; OnSave reads it to let the
        /// processed state be saved and to leave DocVersion unchanged during processing.
        /// </summary>
        public bool IsProcessing { get; internal set; }

        /// <summary>
        /// Copies the header project to each line whose Processed is exactly 0, so lines with any
        /// processed quantity keep the project they were processed under.
        /// </summary>
        protected internal void cascadeProject()
        {
            foreach (OrderDetail orderDetail in Detail)
            {
                if (orderDetail.Processed == 0.0)
                    orderDetail.Project = Project;
            }
        }

        /// <summary>
        /// Same rule as cascadeProject for the tax rate; the TaxType setter calls it only after
        /// refusing the change when any line has already been processed.
        /// </summary>
        protected internal void cascadeTaxRate()
        {
            foreach (OrderDetail orderDetail in Detail)
            {
                if (orderDetail.Processed == 0.0)
                    orderDetail.TaxType = TaxType;
            }
        }

        /// <summary>
        /// Recomputes total tax and tax to process on each line with nothing processed yet; the
        /// ExchangeRate setter calls it after storing a new rate.
        /// </summary>
        protected internal void cascadeForeignValues()
        {
            foreach (OrderDetail orderDetail in Detail)
            {
                if (orderDetail.Processed == 0.0)
                {
                    orderDetail.calculateTotalTax();
                    orderDetail.calculateTaxToProcess();
                }
            }
        }

        public string Audit
        {
            get
            {
                return this.audit;
            }
        }

        /// <summary>
        /// Creates the empty line collection before initialise writes the defaults, then creates
        /// the user-defined fields keyed by Type and the still-zero LongID.
        /// </summary>
        protected internal OrderBase()
        {
            this.detail = new OrderDetailCollection(this);
            this.initialise();
            this.userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum, this.Type, this.LongID);
        }

        /// <summary>
        /// Loads an existing row; _Get throws first if the document is checked out to another
        /// agent.
        /// </summary>
        protected internal OrderBase(long id)
        {
            this._Get(id);
        }

        /// <summary>
        /// Same as loading by ID, but the given archive copy is stored before the row is read.
        /// </summary>
        protected internal OrderBase(long id, OrderBase ArchiveDoc)
        {
            this.ArchiveDoc = ArchiveDoc;
            this._Get(id);
        }

        /// <summary>
        /// Passing an empty second number and flag -1 turns off the GRV-number and DocFlag filters
        /// below.
        /// </summary>
        protected internal OrderBase(string orderNumber, DocumentType documentType)
          : this(orderNumber, documentType, string.Empty, -1)
        {
        }

        protected internal OrderBase(string orderNumber, DocumentType documentType, string orderNumber2, int documentFlag)
        {
            // An empty order number is refused before any lookup is built.
            if (orderNumber.Length == 0)
                throw new EvolutionException("Order number cannot be an empty string.");
            this.record = new SyreTra.Internal.Database.DBInvNum();
            // Matches state 1, the value initialise writes for a new document, and state 3, the
            // value OnProcess gives a partly processed remainder; the order number is escaped and
            // quoted, the type is written as its integer value.
            string criteria = string.Format("DocType = {1} and OrderNum = '{0}' and DocState in (1, 3)", (object)EscapeSqlValue(orderNumber), (object)(int)documentType);
            // The GRV-number filter is added only for purchase orders given a non-empty second
            // number.
            if (documentType == DocumentType.PurchaseOrder && orderNumber2 != string.Empty)
                criteria += string.Format(" and GrvNumber = '{0}'", (object)EscapeSqlValue(orderNumber2));
            // A flag of -1 means no DocFlag filter.
            if (documentFlag != -1)
                criteria += string.Format(" and DocFlag = '{0}'", (object)documentFlag);
            long id = SyreTra.Internal.Database.DBInvNum.GetID(criteria);
            // GetID gives -1 when no row matches; without a flag the error names the order number,
            // and with a flag only a purchase order gets the supplier-invoice error naming both
            // numbers.
            if (id == -1L)
            {
                if (documentFlag == -1)
                    throw new EvolutionException("Unprocessed order document '{0}' not found", (object)orderNumber);
                if (this is PurchaseOrder)
                    throw new EvolutionException("Unprocessed supplier invoice not found. Order #: {0}; GRV #: {1}", (object)orderNumber, (object)orderNumber2);
            }
            this._Get(id);
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside the single-quoted literals of the
        /// criteria strings, for example AB'C becomes AB''C; null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reloads this object from one row: check-out test, row read, then new lines and user
        /// fields built from the loaded row, so the collections must come after record.Get to pick
        /// up its ID.
        /// </summary>
        internal void _Get(long id)
        {
            try
            {
                // Runs before anything is read, so a checked-out document throws with this
                // object's data unchanged.
                this.ValidateCheckOut(id);
                this.IsLoading = true;
                this.record.Get(id);
                this.detail = new OrderDetailCollection(this);
                this.userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum, this.Type, this.LongID);
                // With tax calculated per document the header rate comes from the first line; with
                // no lines taxType keeps whatever it held before.
                if (!Defaults.STDefaults.bCalculateTaxPerLine && this.detail.Count > 0)
                    this.taxType = ((OrderDetail)this.detail[0]).TaxType;
                // Recalculates the per-line discount adjustments against the totals of the row
                // just loaded.
                this.DistributeDiscountVariance();
            }
            finally
            {
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Defaults for a new document: all four dates set to today, DocState 1, version 1,
        /// AutoIndex 0, empty order number, exchange rate 1, tax-exclusive and Email_Sent 1.
        /// </summary>
        protected internal virtual void initialise()
        {
            DateTime today = this.record.DeliveryDate = DateTime.Today;
            this.record.DueDate = today;
            this.record.InvDate = today;
            this.record.OrderDate = today;
            this.record.bTaxPerLine = true;
            this.record.DocState = 1;
            this.record.DocVersion = 1;
            this.record.AutoIndex = 0L;
            this.record.OrderNum = string.Empty;
            this.record.fExchangeRate = 1.0;
            this.record.TaxInclusive = false;
            this.record.Email_Sent = 1;
            // TaxInclusive was just set false, so this matches the Exclusive default and returns
            // early without touching lines.
            this.TaxMode = DefaultTaxMode;
            // Only sales orders, credit notes, purchase orders and returns to supplier get a
            // default rate from the stock defaults; any other subclass keeps taxType null.
            defaultTaxRate();
        }

        /// <summary>
        /// Controls the behaviour of TaxMode property when it's not set (i.e. == TaxMode.Default). The result is either inclusive or exclusive a default value.
        /// </summary>
        public static TaxMode DefaultTaxMode
        {
            get
            {
                return TaxMode.Exclusive;
            }
        }

        [Obsolete("Use UserDefinedFields instead.")]
        public FieldCollection RawFieldData
        {
            get
            {
                return record.Fields;
            }
        }

        public FieldCollection UserFields
        {
            get
            {
                return this.record.UserFields;
            }
        }

        /// <summary>
        /// Chosen by runtime class: sales orders and returns to supplier give InStock, credit notes
        /// give Customer, purchase orders and every other class give Unknown.
        /// </summary>
        internal SerialNumberLocation DefaultSerialNumberLocation
        {
            get
            {
                if (this is SalesOrder || this is ReturnToSupplier)
                    return SerialNumberLocation.InStock;
                if (this is PurchaseOrder)
                    return SerialNumberLocation.Unknown;
                if (this is CreditNote)
                    return SerialNumberLocation.Customer;
                return SerialNumberLocation.Unknown;
            }
        }

        /// <summary>
        /// int view of AutoIndex through Utils.TransitionIntDownCast; LongID returns the full
        /// 64-bit value.
        /// </summary>
        public override int ID
        {
            get
            {
                return Utils.TransitionIntDownCast(this.record.AutoIndex);
            }
        }

        public override long LongID
        {
            get
            {
                return this.record.AutoIndex;
            }
        }

        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        public DocumentType Type
        {
            get
            {
                return (DocumentType)this.record.DocType;
            }
        }

        /// <summary>
        /// The internal setter writes the enum's integer value straight into DocState without any
        /// other change.
        /// </summary>
        public DocumentState State
        {
            get
            {
                return (DocumentState)this.record.DocState;
            }
            internal set
            {
                this.record.DocState = (int)value;
            }
        }

        public int Version
        {
            get
            {
                return this.record.DocVersion;
            }
        }

        /// <summary>
        /// InvNumber, which OnProcess fills with the processed reference and clears again when an
        /// outstanding remainder is kept.
        /// </summary>
        public string Reference
        {
            get
            {
                return this.record.InvNumber;
            }
        }
        /// <summary>
        /// Only purchase type document will have this field populated as of 17-12-2013
        /// </summary>
        public string Reference2
        {
            get
            {
                return this.record.DeliveryNote;
            }
        }

        /// <summary>
        /// Resolves the stored AccountID to a Customer for invoices, credit notes and sales orders
        /// and to a Supplier for GRVs, returns to supplier and purchase orders; other types and an
        /// ID of 0 leave it null.
        /// </summary>
        public DrCrAccount Account
        {
            get
            {
                if (this.account == null && this.record.AccountID != 0)
                {
                    switch (this.Type)
                    {
                        case DocumentType.Invoice:
                        case DocumentType.CreditNote:
                        case DocumentType.SalesOrder:
                            this.account = (DrCrAccount)new Customer(this.record.AccountID);
                            break;
                        case DocumentType.GoodsReceivedVoucher:
                        case DocumentType.ReturnToSupplier:
                        case DocumentType.PurchaseOrder:
                            this.account = (DrCrAccount)new Supplier(this.record.AccountID);
                            break;
                    }
                }
                return this.account;
            }
            // Rejects unsaved or incompatible records and an account from the wrong module for the
            // document side, then stores it and re-defaults currency, exchange rate and settlement
            // terms; null clears only the ID and cache, keeping currency and terms.
            set
            {
                RecordBase.RejectUnsaved((RecordBase)value);
                BranchedRecordBase.ValidateTransactionCompatibility((object)value, (object)this);
                if (value == null)
                {
                    this.record.AccountID = 0;
                    this.account = (DrCrAccount)null;
                }
                else
                {
                    switch (this.Type)
                    {
                        case DocumentType.Invoice:
                        case DocumentType.CreditNote:
                        case DocumentType.SalesOrder:
                            if (value.Module != Module.AR)
                                throw new EvolutionException("Sales documents expect AR accounts");
                            break;
                        case DocumentType.GoodsReceivedVoucher:
                        case DocumentType.ReturnToSupplier:
                        case DocumentType.PurchaseOrder:
                            if (value.Module != Module.AP)
                                throw new EvolutionException("Purchases documents expect AP accounts");
                            break;
                    }
                    this.record.AccountID = value.ID;
                    this.account = value;
                    // Must follow the assignment above, since defaultCurrency and
                    // defaultSettlementTerms read Account, which now returns the new value.
                    this.defaultCurrency();
                    this.defaultSettlementTerms();
                }
            }
        }

        /// <summary>
        /// Setting Currency through its setter also re-derives ExchangeRate from the account's
        /// rates.
        /// </summary>
        private void defaultCurrency()
        {
            if (this.Account != null)
                this.Currency = this.Account.Currency;
            else
                this.Currency = (Currency)null;
        }

        /// <summary>
        /// With no account the current terms are left as they are.
        /// </summary>
        private void defaultSettlementTerms()
        {
            if (this.Account == null)
                return;
            this.SettlementTerms = this.Account.DefaultSettlementTerms;
        }

        private void defaultTaxRate()
        {
            if (this is SalesOrder)
                this.taxType = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
            else if (this is CreditNote)
                this.taxType = new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
            else if (this is PurchaseOrder)
                this.taxType = new TaxRate(Defaults.STDefaults.iGRVTaxTypeID);
            else if (this is ReturnToSupplier)
                this.taxType = new TaxRate(Defaults.STDefaults.iRTSTaxTypeID);
        }

        /// <summary>
        /// Purchase documents use the buying rate and all others the selling rate for InvoiceDate;
        /// with no account or no account currency the rate is 1.
        /// </summary>
        private void defaultExchangeRate()
        {
            if (this.Account != null && this.Account.Currency != null)
            {
                if (this is PurchasesDocumentBase)
                    this.ExchangeRate = this.Account.Currency.Rates[this.InvoiceDate].BuyingRate;
                else
                    this.ExchangeRate = this.Account.Currency.Rates[this.InvoiceDate].SellingRate;
            }
            else
                this.ExchangeRate = 1.0;
        }

        public DrCrTransaction LedgerTransaction
        {
            get
            {
                return this.ledgerTransaction;
            }
        }

        /// <summary>
        /// Built lazily from iInvSettlementTermsID when it is positive; the setter applies the same
        /// unsaved and compatibility checks as Account and stores 0 for null.
        /// </summary>
        public SettlementTerms SettlementTerms
        {
            get
            {
                if (this.settlementTerms == null && this.record.iInvSettlementTermsID > 0)
                    this.settlementTerms = new SettlementTerms(this.record.iInvSettlementTermsID);
                return this.settlementTerms;
            }
            set
            {
                RecordBase.RejectUnsaved((RecordBase)value);
                BranchedRecordBase.ValidateTransactionCompatibility((object)value, (object)this);
                if (value == null)
                    this.record.iInvSettlementTermsID = 0;
                else
                    this.record.iInvSettlementTermsID = value.ID;
                this.settlementTerms = value;
            }
        }

        /// <summary>
        /// A different ID drops the cached terms so the next read loads the new ones; the same ID
        /// is a no-op.
        /// </summary>
        public int SettlementTermsID
        {
            get
            {
                return this.record.iInvSettlementTermsID;
            }
            set
            {
                if (value == this.record.iInvSettlementTermsID)
                    return;
                this.record.iInvSettlementTermsID = value;
                this.settlementTerms = (SettlementTerms)null;
            }
        }

        public Prospect Prospect
        {
            get
            {
                if (this.prospect == null && this.record.iProspectID > 0)
                    this.prospect = new Prospect(this.record.iProspectID);
                return this.prospect;
            }
            set
            {
                RecordBase.RejectUnsaved((RecordBase)value);
                BranchedRecordBase.ValidateTransactionCompatibility((object)value, (object)this);
                // Compares the exact runtime type, so the refusal applies to SalesOrder objects
                // and not to classes derived from it.
                if (this.GetType() == typeof(SalesOrder))
                    throw new EvolutionException("A sales opportunity to a prospective client can only be added to a sales order quote.");
                if (value == null)
                    this.record.iProspectID = 0;
                else
                    this.record.iProspectID = value.ID;
                this.prospect = value;
            }
        }

        /// <summary>
        /// A different ID replaces the cached Prospect with a new one built from that ID; the same
        /// ID is a no-op.
        /// </summary>
        public int ProspectID
        {
            get
            {
                return this.record.iProspectID;
            }
            set
            {
                if (value == this.record.iProspectID)
                    return;
                this.record.iProspectID = value;
                this.prospect = new Prospect(this.record.iProspectID);
            }
        }

        /// <summary>
        /// Writes the ID and rebuilds the cached Customer or Supplier, but unlike Account skips the
        /// module, unsaved and compatibility checks and does not re-default currency or settlement
        /// terms.
        /// </summary>
        public int AccountID
        {
            get
            {
                return this.record.AccountID;
            }
            set
            {
                this.record.AccountID = value;
                switch (this.Type)
                {
                    case DocumentType.Invoice:
                    case DocumentType.CreditNote:
                    case DocumentType.SalesOrder:
                        this.account = (DrCrAccount)new Customer(this.record.AccountID);
                        break;
                    case DocumentType.GoodsReceivedVoucher:
                    case DocumentType.ReturnToSupplier:
                    case DocumentType.PurchaseOrder:
                        this.account = (DrCrAccount)new Supplier(this.record.AccountID);
                        break;
                }
            }
        }

        public string Description
        {
            get
            {
                return this.record.Description;
            }
            set
            {
                this.record.Description = value;
            }
        }

        /// <summary>
        /// Stores only the date part; it is also the rate date in defaultExchangeRate and the
        /// transaction date in OnProcess.
        /// </summary>
        public DateTime InvoiceDate
        {
            get
            {
                return this.record.InvDate;
            }
            set
            {
                this.record.InvDate = value.Date;
            }
        }

        private bool ApplyTaxPerLine
        {
            get
            {
                return this.record.bTaxPerLine;
            }
            set
            {
                this.record.bTaxPerLine = value;
            }
        }

        /// <summary>
        /// Refused once any line has been processed (LastProcessCount above 0); otherwise the new
        /// rate is cascaded to lines with nothing processed.
        /// </summary>
        public TaxRate TaxType
        {
            get
            {
                return this.taxType;
            }
            set
            {
                if (this.detail.LastProcessCount > 0)
                    throw new EvolutionException("The Tax Rate Cannot be changed as some lines have already been processed.");
                this.taxType = value;
                this.cascadeTaxRate();
            }
        }

        public DateTime OrderDate
        {
            get
            {
                return this.record.OrderDate;
            }
            set
            {
                this.record.OrderDate = value.Date;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return this.record.DueDate;
            }
            set
            {
                this.record.DueDate = value.Date;
            }
        }

        public DateTime DeliveryDate
        {
            get
            {
                return this.record.DeliveryDate;
            }
            set
            {
                this.record.DeliveryDate = value.Date;
            }
        }

        /// <summary>
        /// Stored as the single TaxInclusive flag; a new mode writes the flag and sets the mode on
        /// every line, processed or not.
        /// </summary>
        public TaxMode TaxMode
        {
            get
            {
                if (!this.record.TaxInclusive)
                    return TaxMode.Exclusive;
                else
                    return TaxMode.Inclusive;
            }
            set
            {

                if (value == TaxMode)
                    return;
                this.record.TaxInclusive = value == TaxMode.Inclusive;
                foreach (OrderDetail orderDetail in (RecordCollection)this.Detail)
                    orderDetail.TaxMode = value;
            }
        }

        /// <summary>
        /// Line1 to Line5 map to Address1 to Address5 and PostalCode to Address6.
        /// </summary>
        public Address DeliverTo
        {
            get
            {
                this.deliverTo.Line1 = this.record.Address1;
                this.deliverTo.Line2 = this.record.Address2;
                this.deliverTo.Line3 = this.record.Address3;
                this.deliverTo.Line4 = this.record.Address4;
                this.deliverTo.Line5 = this.record.Address5;
                this.deliverTo.PostalCode = this.record.Address6;
                return this.deliverTo;
            }
            set
            {
                this.deliverTo = value;
                this.record.Address1 = this.deliverTo.Line1;
                this.record.Address2 = this.deliverTo.Line2;
                this.record.Address3 = this.deliverTo.Line3;
                this.record.Address4 = this.deliverTo.Line4;
                this.record.Address5 = this.deliverTo.Line5;
                this.record.Address6 = this.deliverTo.PostalCode;
            }
        }

        /// <summary>
        /// Same mapping as DeliverTo, onto the PAddress1 to PAddress6 columns.
        /// </summary>
        public Address InvoiceTo
        {
            get
            {
                this.invoiceTo.Line1 = this.record.PAddress1;
                this.invoiceTo.Line2 = this.record.PAddress2;
                this.invoiceTo.Line3 = this.record.PAddress3;
                this.invoiceTo.Line4 = this.record.PAddress4;
                this.invoiceTo.Line5 = this.record.PAddress5;
                this.invoiceTo.PostalCode = this.record.PAddress6;
                return this.invoiceTo;
            }
            set
            {
                this.invoiceTo = value;
                this.record.PAddress1 = this.invoiceTo.Line1;
                this.record.PAddress2 = this.invoiceTo.Line2;
                this.record.PAddress3 = this.invoiceTo.Line3;
                this.record.PAddress4 = this.invoiceTo.Line4;
                this.record.PAddress5 = this.invoiceTo.Line5;
                this.record.PAddress6 = this.invoiceTo.PostalCode;
            }
        }

        /// <summary>
        /// Free to change before the first save; once AutoIndex is set, only a sales order created
        /// from a quote may change it and any other document throws.
        /// </summary>
        public string OrderNo
        {
            get
            {
                return this.record.OrderNum;
            }
            set
            {
                if (value == this.record.OrderNum)
                    return;
                if (this.record.AutoIndex != 0L)
                {
                    if (this is SalesOrder && (this as SalesOrder).OrderFromQuote)
                        this.record.OrderNum = value;
                    else
                        throw new EvolutionException("Order numbers cannot be changed once the order has been saved.");
                }
                this.record.OrderNum = value;
            }
        }

        /// <summary>
        /// Writes only the ID; a DeliveryMethod already cached by the property below is kept.
        /// </summary>
        public int DeliveryMethodID
        {
            get
            {
                return this.record.DelMethodID;
            }
            set
            {
                this.record.DelMethodID = value;
            }
        }

        public DeliveryMethod DeliveryMethod
        {
            get
            {
                if (this.deliveryMethod == null && this.record.DelMethodID > 0)
                    this.deliveryMethod = new DeliveryMethod(this.record.DelMethodID);
                return this.deliveryMethod;
            }
            set
            {
                RecordBase.RejectUnsaved((RecordBase)value);
                BranchedRecordBase.ValidateTransactionCompatibility((object)value, (object)this);
                if (value == null)
                    this.record.DelMethodID = 0;
                else
                    this.record.DelMethodID = value.ID;
                this.deliveryMethod = value;
            }
        }

        public string MessageLine1
        {
            get
            {
                return this.record.Message1;
            }
            set
            {
                this.record.Message1 = value;
            }
        }

        public string MessageLine2
        {
            get
            {
                return this.record.Message2;
            }
            set
            {
                this.record.Message2 = value;
            }
        }

        public string MessageLine3
        {
            get
            {
                return this.record.Message3;
            }
            set
            {
                this.record.Message3 = value;
            }
        }

        /// <summary>
        /// A different ID drops the cached project and cascades it to lines with nothing processed,
        /// which reload the project through the Project getter.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return this.record.ProjectID;
            }
            set
            {
                if (this.record.ProjectID == value)
                    return;
                this.project = (Project)null;
                this.record.ProjectID = value;
                this.cascadeProject();
            }
        }

        public Project Project
        {
            get
            {
                if (this.project == null && this.record.ProjectID > 0)
                    this.project = new Project(this.record.ProjectID);
                return this.project;
            }
            // Null clears the ID without cascading, so lines keep their previous project; a
            // non-null value is cascaded before the cache is set.
            set
            {
                RecordBase.RejectUnsaved((RecordBase)value);
                BranchedRecordBase.ValidateTransactionCompatibility((object)value, (object)this);
                if (value == null)
                {
                    this.record.ProjectID = 0;
                }
                else
                {
                    this.record.ProjectID = value.ID;
                    this.cascadeProject();
                }
                this.project = value;
            }
        }

        public int OrderStatusID
        {
            get
            {
                return this.record.OrderStatusID;
            }
            set
            {
                this.record.OrderStatusID = value;
            }
        }

        public OrderStatus OrderStatus
        {
            get
            {
                if (this.orderStatus == null && this.record.OrderStatusID > 0)
                    this.orderStatus = new OrderStatus(this.record.OrderStatusID);
                return this.orderStatus;
            }
            // Reads value.ID, so assigning null throws instead of clearing the status;
            // OrderPriority below behaves the same way.
            set
            {
                this.orderStatus = value;
                this.record.OrderStatusID = this.orderStatus.ID;
            }
        }

        public int OrderPriorityID
        {
            get
            {
                return record.OrderPriorityID;
            }
            set
            {
                this.record.OrderPriorityID = value;
            }
        }
        public Priority OrderPriority
        {
            get
            {
                if (this.orderPriority == null && this.record.OrderPriorityID > 0)
                    this.orderPriority = new Priority(this.record.OrderPriorityID);
                return this.orderPriority;
            }
            set
            {
                this.orderPriority = value;
                this.record.OrderPriorityID = this.orderPriority.ID;
            }
        }

        public string ExternalOrderNo
        {
            get
            {
                return this.record.ExtOrderNum;
            }
            set
            {
                this.record.ExtOrderNum = value;
            }
        }

        public int CurrencyID
        {
            get
            {
                return this.record.ForeignCurrencyID;
            }
        }

        /// <summary>
        /// Built lazily from ForeignCurrencyID; a value of 0 means home currency and reads as null.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if (this.currency == null && this.record.ForeignCurrencyID > 0)
                    this.currency = new Currency(this.record.ForeignCurrencyID);
                return this.currency;
            }
            // Writes 0 for null, then re-derives the exchange rate, which becomes 1 when the
            // account has no currency.
            internal set
            {
                RecordBase.RejectUnsaved((RecordBase)value);
                if (value == null)
                    this.record.ForeignCurrencyID = 0;
                else
                    this.record.ForeignCurrencyID = value.ID;
                this.currency = value;
                this.defaultExchangeRate();
            }
        }

        public double ExchangeRate
        {
            // A stored rate of 0 reads as 1, so callers never divide by a zero rate.
            get
            {
                if (this.record.fExchangeRate == 0.0)
                    return 1.0;
                else
                    return this.record.fExchangeRate;
            }
            // A rate other than 1 needs a foreign currency; the value is validated, rounded by
            // Utils.ExchangeRateRound, stored, and then line tax values are recalculated.
            set
            {
                if (value != 1.0 && this.Currency == null)
                    throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
                TransactionBase.ValidateExchangeRate(value);
                this.record.fExchangeRate = Utils.ExchangeRateRound(value);
                this.cascadeForeignValues();
            }
        }

        /// <summary>
        /// Only increases: with a count of 2, setting 2 or 1 throws and setting 3 stores 3.
        /// </summary>
        public int PrintCount
        {
            get
            {
                return this.record.iDocPrinted;
            }
            set
            {
                if (value > this.record.iDocPrinted)
                    this.record.iDocPrinted = value;
                else
                    throw new EvolutionException("Print count cannot be reduced");
            }
        }

        public string TaxNumber
        {
            get
            {
                return this.record.cTaxNumber;
            }
            set
            {
                this.record.cTaxNumber = value;
            }
        }

        internal bool GRVSplitFixedCost
        {
            get
            {
                return this.record.GrvSplitFixedCost;
            }
            set
            {
                this.record.GrvSplitFixedCost = value;
            }
        }

        internal double GRVSplitFixedAmount
        {
            get
            {
                return this.record.GrvSplitFixedAmnt;
            }
            set
            {
                this.record.GrvSplitFixedAmnt = value;
            }
        }

        internal double GRVSplitFixedAmountForeign
        {
            get
            {
                return this.record.fGrvSplitFixedAmntForeign;
            }
            set
            {
                this.record.fGrvSplitFixedAmntForeign = value;
            }
        }

        public OrderDetailCollection Detail
        {
            get
            {
                return this.detail;
            }
        }

        /// <summary>
        /// Built on demand, keyed by the current Type and LongID, when no constructor path has
        /// built it yet.
        /// </summary>
        public UserDefinedFieldCollection UserDefinedFields
        {
            get
            {
                if (this.userDefinedFields == null)
                    this.userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum, this.Type, this.LongID);
                return this.userDefinedFields;
            }
        }

        /// <summary>
        /// The four rounding amounts have internal setters because OnSave recalculates them on each
        /// save, either from the AR rounding rules or as 0.
        /// </summary>
        public double OrdTotRounding
        {
            get
            {
                return this.record.OrdTotRounding;
            }
            internal set
            {
                this.record.OrdTotRounding = value;
            }
        }

        public double InvTotRounding
        {
            get
            {
                return this.record.InvTotRounding;
            }
            internal set
            {
                this.record.InvTotRounding = value;
            }
        }

        public double OrdTotRoundingForeign
        {
            get
            {
                return this.record.fOrdTotForeignRounding;
            }
            internal set
            {
                this.record.fOrdTotForeignRounding = value;
            }
        }

        public double InvTotRoundingForeign
        {
            get
            {
                return this.record.fInvTotForeignRounding;
            }
            internal set
            {
                this.record.fInvTotForeignRounding = value;
            }
        }

        /// <summary>
        /// In Percentage mode the amount is the percent of the nett total selected for processing,
        /// for example 10 percent of 250.00 gives 25.00; in Value mode it is the stored
        /// OrdDiscAmnt, rounded.
        /// </summary>
        public double Discount
        {
            get
            {
                if (this.DiscountDirection == PropertyDirection.Percentage)
                    return Utils.CurrencyRound(this.nettToProcessTotal * this.DiscountPercent / 100.0);
                else
                    return Utils.CurrencyRound(this.record.OrdDiscAmnt);
            }
            // Stores the amount, then CalcDiscountAmount switches to Value mode and derives the
            // foreign amount and percent from it.
            set
            {

                record.OrdDiscAmnt = value;
                CalcDiscountAmount();
            }
        }

        /// <summary>
        /// Foreign twin of Discount, using the foreign nett to-process total or the stored foreign
        /// amount.
        /// </summary>
        public double DiscountForeign
        {
            get
            {
                if (this.DiscountDirection == PropertyDirection.Percentage)
                    return Utils.CurrencyRound(this.nettToProcessTotalForeign * this.DiscountPercent / 100.0);
                else
                    return Utils.CurrencyRound(record.fOrdDiscAmntForeign);
            }
            set
            {
                record.fOrdDiscAmntForeign = value;
                CalcDiscountAmountForeign();
            }
        }

        public double DiscountPercent
        {
            get
            {
                return this.record.InvDisc;
            }
            // Rounded to five decimals away from zero; a direct set switches to Percentage mode
            // unless a Calc method is driving it, and every set redistributes the line discount
            // variance.
            set
            {
                this.record.InvDisc = Utils.Round(value, 5, MidpointRounding.AwayFromZero);
                if (!this.DiscountChanging)
                    this.DiscountDirection = PropertyDirection.Percentage;
                this.DistributeDiscountVariance();
            }
        }

        /// <summary>
        /// InvDiscAmntEx as last written by OnSave or OnProcess.
        /// </summary>
        public double DiscountLastProcessed
        {
            get
            {
                return this.record.InvDiscAmntEx;
            }
        }

        /// <summary>
        /// Nett minus nett after document discount for the quantities to process; for example
        /// 250.00 and 225.00 give 25.00.
        /// </summary>
        public double DiscountToProcess
        {
            get
            {
                return Utils.CurrencyRound(this.nettToProcessTotal - this.TotalToProcessExcl);
            }
        }

        internal double DiscountToProcessForeign
        {
            get
            {
                return Utils.CurrencyRound(this.nettToProcessTotalForeign - this.TotalToProcessExclForeign);
            }
        }

        /// <summary>
        /// Unrounded: 10 percent on 80 gives 72; ApplyDiscountCurrency rounds the same result to
        /// currency.
        /// </summary>
        internal double ApplyDiscount(double originalValue)
        {
            return originalValue * (1.0 - this.DiscountPercent / 100.0);
        }

        internal double ApplyDiscountCurrency(double originalValue)
        {
            return Utils.CurrencyRound(this.ApplyDiscount(originalValue));
        }

        /// <summary>
        /// With the guard set it switches to Value mode, converts the amount to foreign at the
        /// current rate, and derives the percent; the DiscountForeign and DiscountPercent setters
        /// see the guard and do not call back into the Calc methods.
        /// </summary>
        private void CalcDiscountAmount()
        {
            if (!this.DiscountChanging)
            {
                DiscountChanging = true;
                this.DiscountDirection = PropertyDirection.Value;
                this.DiscountForeign = Utils.ToCurrency(this.Discount, this.ExchangeRate);
                // The percent is 0 when nothing is selected for processing; otherwise it is the
                // amount over the full nett total, for example 25.00 over 250.00 gives 10.
                this.DiscountPercent = this.nettToProcessTotal == 0.0 ? 0.0 : this.Discount * 100.0 / this.nettTotal;
                this.DiscountChanging = false;
            }
        }

        /// <summary>
        /// Mirror of CalcDiscountAmount starting from the foreign amount: the home amount is
        /// converted back at the exchange rate and the percent is taken from foreign totals.
        /// </summary>
        private void CalcDiscountAmountForeign()
        {
            if (!this.DiscountChanging)
            {
                this.DiscountChanging = true;
                this.DiscountDirection = PropertyDirection.Value;
                this.Discount = Utils.FromCurrency(this.DiscountForeign, this.ExchangeRate);
                this.DiscountPercent = this.nettToProcessTotalForeign == 0.0 ? 0.0 : this.DiscountForeign * 100.0 / this.nettTotalForeign;
                this.DiscountChanging = false;
            }
        }

        /// <summary>
        /// Line totals before document discount, rounded; OnSave stores these in the DEx columns.
        /// </summary>
        private double nettTotal
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalExcl);
            }
        }

        private double nettTotalForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalExclForeign);
            }
        }

        /// <summary>
        /// These nett and tax values are unrounded sums from the lines; the gross values below
        /// round only after nett and tax are added.
        /// </summary>
        protected double nettOutstTotal
        {
            get
            {
                return this.Detail.TotalOutstandingExcl;
            }
        }

        protected double nettOutstTotalForeign
        {
            get
            {
                return this.Detail.TotalOutstandingExclForeign;
            }
        }

        protected double nettToProcessTotal
        {
            get
            {
                return this.Detail.TotalToProcessExcl;
            }
        }

        protected double nettToProcessTotalForeign
        {
            get
            {
                return this.Detail.TotalToProcessExclForeign;
            }
        }

        protected double nettLastProcessTotal
        {
            get
            {
                return this.Detail.TotalLastProcessExcl;
            }
        }

        protected double nettLastProcessTotalForeign
        {
            get
            {
                return this.Detail.TotalLastProcessExclForeign;
            }
        }

        /// <summary>
        /// Gross before document discount: rounded nett plus tax, for example 250.00 plus 37.50
        /// gives 287.50.
        /// </summary>
        protected double grossTotal
        {
            get
            {
                return Utils.CurrencyRound(this.nettTotal + this.taxTotal);
            }
        }

        protected double grossTotalForeign
        {
            get
            {
                return Utils.CurrencyRound(this.nettTotalForeign + this.taxTotalForeign);
            }
        }

        protected double grossOutstTotal
        {
            get
            {
                return Utils.CurrencyRound(this.nettOutstTotal + this.taxOutstTotal);
            }
        }

        protected double grossOutstTotalForeign
        {
            get
            {
                return Utils.CurrencyRound(this.nettOutstTotalForeign + this.taxOutstTotalForeign);
            }
        }

        protected double grossToProcessTotal
        {
            get
            {
                return Utils.CurrencyRound(this.nettToProcessTotal + this.taxToProcessTotal);
            }
        }

        protected double grossToProcessTotalForeign
        {
            get
            {
                return Utils.CurrencyRound(this.nettToProcessTotalForeign + this.taxToProcessTotalForeign);
            }
        }

        protected double grossLastProcessTotal
        {
            get
            {
                return Utils.CurrencyRound(this.nettLastProcessTotal + this.taxLastProcessTotal);
            }
        }

        protected double grossLastProcessTotalForeign
        {
            get
            {
                return Utils.CurrencyRound(this.nettLastProcessTotalForeign + this.taxLastProcessTotalForeign);
            }
        }

        protected double taxTotal
        {
            get
            {
                return this.Detail.TotalTax;
            }
        }

        protected double taxTotalForeign
        {
            get
            {
                return this.Detail.TotalTaxForeign;
            }
        }

        protected double taxOutstTotal
        {
            get
            {
                return this.Detail.TotalOutstandingTax;
            }
        }

        protected double taxOutstTotalForeign
        {
            get
            {
                return this.Detail.TotalOutstandingTaxForeign;
            }
        }

        protected double taxToProcessTotal
        {
            get
            {
                return this.Detail.TotalToProcessTax;
            }
        }

        protected double taxToProcessTotalForeign
        {
            get
            {
                return this.Detail.TotalToProcessTaxForeign;
            }
        }

        protected double taxLastProcessTotal
        {
            get
            {
                return this.Detail.TotalLastProcessTax;
            }
        }

        protected double taxLastProcessTotalForeign
        {
            get
            {
                return this.Detail.TotalLastProcessTaxForeign;
            }
        }

        protected double lineAdditionalCostTotal
        {
            get
            {
                return this.Detail.TotalAdditionalCost;
            }
        }

        /// <summary>
        /// Sums of the per-line adjustments written by DistributeDiscountVariance.
        /// </summary>
        public double TotalDiscountAdjustedForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalDiscountAdjustmentForeign);
            }
        }

        public double TotalDiscountAdjusted
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalDiscountAdjustment);
            }
        }

        /// <summary>
        /// Totals after document discount come from the lines, which already carry their share of
        /// the discount and adjustment.
        /// </summary>
        public double TotalExcl
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalExclAfterDocumentDiscount);
            }
        }

        public double TotalExclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalExclAfterDocumentDiscountForeign);
            }
        }

        public double TotalTax
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalTaxAfterDocumentDiscount);
            }
        }

        public double TotalTaxForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalTaxAfterDocumentDiscountForeign);
            }
        }

        public double TotalInclBeforeInvoiceRounding
        {
            get
            {
                return Utils.CurrencyRound(this.TotalExcl + this.TotalTax);
            }
        }

        /// <summary>
        /// Adds OrdTotRounding, which OnSave fills only when total rounding applies; for example
        /// 99.97 with rounding 0.03 gives 100.00.
        /// </summary>
        public double TotalIncl
        {
            get
            {
                return Utils.CurrencyRound(this.TotalExcl + this.TotalTax + this.OrdTotRounding);
            }
        }

        public double TotalInclForeignBeforeInvoiceRounding
        {
            get
            {
                return Utils.CurrencyRound(this.TotalExclForeign + this.TotalTaxForeign);
            }
        }

        public double TotalInclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.TotalExclForeign + this.TotalTaxForeign + this.OrdTotRoundingForeign);
            }
        }

        public double TotalOutstandingExcl
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalOutstandingExclAfterDocumentDiscount);
            }
        }

        public double TotalOutstandingExclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalOutstandingExclAfterDocumentDiscountForeign);
            }
        }

        public double TotalOutstandingTax
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalOutstandingTaxAfterDocumentDiscount);
            }
        }

        public double TotalOutstandingTaxForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalOutstandingTaxAfterDocumentDiscountForeign);
            }
        }

        public double TotalOutstandingIncl
        {
            get
            {
                return Utils.CurrencyRound(this.TotalOutstandingExcl + this.TotalOutstandingTax);
            }
        }

        public double TotalOutstandingInclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.TotalOutstandingExclForeign + this.TotalOutstandingTaxForeign);
            }
        }

        public double TotalToProcessExcl
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalToProcessExclAfterDocumentDiscount);
            }
        }

        public double TotalToProcessExclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalToProcessExclForeignAfterDocumentDiscount);
            }
        }

        public double TotalToProcessTax
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalToProcessTaxAfterDocumentDiscount);
            }
        }

        public double TotalToProcessTaxForeign
        {
            get
            {
                return Utils.CurrencyRound(this.Detail.TotalToProcessTaxForeignAfterDocumentDiscount);
            }
        }

        internal double TotalToProcessInclBeforeInvoiceRounding
        {
            get
            {
                return Utils.CurrencyRound(this.TotalToProcessExcl + this.TotalToProcessTax);
            }
        }

        /// <summary>
        /// Adds InvTotRounding; this is the amount OnProcess checks for being negative and posts as
        /// the transaction amount.
        /// </summary>
        public double TotalToProcessIncl
        {
            get
            {
                return Utils.CurrencyRound(this.TotalToProcessExcl + this.TotalToProcessTax + this.InvTotRounding);
            }
        }

        internal double TotalToProcessInclForeignBeforeInvoiceRounding
        {
            get
            {
                return Utils.CurrencyRound(this.TotalToProcessExclForeign + this.TotalToProcessTaxForeign);
            }
        }

        public double TotalToProcessInclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.TotalToProcessExclForeign + this.TotalToProcessTaxForeign + this.InvTotRoundingForeign);
            }
        }

        /// <summary>
        /// These apply the current percent to the last-processed nett or tax directly instead of
        /// reading discounted line totals; for example 200.00 at 10 percent gives 180.00.
        /// </summary>
        public double TotalLastProcessExcl
        {
            get
            {
                return Utils.CurrencyRound(this.nettLastProcessTotal * (1.0 - this.DiscountPercent / 100.0));
            }
        }

        public double TotalLastProcessExclForeign
        {
            get
            {
                return Utils.CurrencyRound(this.nettLastProcessTotalForeign * (1.0 - this.DiscountPercent / 100.0));
            }
        }

        public double TotalLastProcessTax
        {
            get
            {
                return Utils.CurrencyRound(this.taxLastProcessTotal * (1.0 - this.DiscountPercent / 100.0));
            }
        }

        public double TotalLastProcessTaxForeign
        {
            get
            {
                return Utils.CurrencyRound(this.taxLastProcessTotalForeign * (1.0 - this.DiscountPercent / 100.0));
            }
        }

        /// <summary>
        /// Sum of two already-rounded values, not rounded again.
        /// </summary>
        public double TotalLastProcessIncl
        {
            get
            {
                return this.TotalLastProcessExcl + this.TotalLastProcessTax;
            }
        }

        public double TotalLastProcessInclForeign
        {
            get
            {
                return this.TotalLastProcessExclForeign + this.TotalLastProcessTaxForeign;
            }
        }

        public bool AllowInvoiceRounding
        {
            get
            {
                return record.bInvRounding;
            }
            // An unchanged value returns before any check; enabling needs a credit note or sales
            // order, AR defaults that allow rounding outside POS only, and a rounding GL account,
            // while disabling needs none of these.
            set
            {
                if (record.bInvRounding == value)
                    return;
                if (value && this.Type != DocumentType.CreditNote && (this.Type != DocumentType.SalesOrder))
                    throw new EvolutionException("Invoice Rounding is only allowed for Credit Notes and Sales Orders");
                if (value)
                {
                    if (!Defaults.ARDefaults.bUseRounding || Defaults.ARDefaults.bRoundPOSOnly)
                        throw new EvolutionException("Invoice Rounding cannot be enabled as the Accounts Receivable Defaults does not allow Rounding");
                }
                if (value && Defaults.ARDefaults.iRoundingGLAccountID == 0)
                    throw new EvolutionException("No Rounding General Ledger Account specified, Document Total Rounding cannot be applied");
                record.bInvRounding = value;
            }
        }

        /// <summary>
        /// Rechecks the AR defaults at save time, so a flag stored earlier gives no rounding once
        /// the defaults no longer allow it; when every check passes the result is the stored flag.
        /// </summary>
        internal bool ShouldApplyTotalRounding()
        {
            if (Defaults.ARDefaults.iRoundingGLAccountID == 0)
                return false;
            if (this.Type != DocumentType.CreditNote && this.Type != DocumentType.SalesOrder)
                return false;
            if (record.bInvRounding)
            {
                if (!Defaults.ARDefaults.bUseRounding || Defaults.ARDefaults.bRoundPOSOnly)
                    return false;
            }
            return this.AllowInvoiceRounding;
        }

        public bool ProcessOnHold
        {
            get
            {
                return processOnHold;
            }
            set
            {
                this.processOnHold = value;
            }
        }

        /// <summary>
        /// Empty here; subclasses may set e.Cancel to refuse a line.
        /// </summary>
        internal virtual void BeforeAddDetail(OrderDetail detailRecord, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Copy for archiving: lines detached from their rows and each linked to the matching line
        /// of this document, IsProcessing cleared, and state set to 4.
        /// </summary>
        internal OrderBase CloneArchive()
        {
            OrderBase clone = this.Clone();
            clone.Detail.Detach(true);
            clone.originalDocument = this;
            clone.IsProcessing = false;
            for (int index = 0; index < this.detail.Count; ++index)
                clone.detail[index].setOriginalLine(this.detail[index]);
            clone.record.DocState = 4;
            return clone;
        }

        /// <summary>
        /// Returns -1 when no row matches, as the order-number constructor relies on; the criteria
        /// string is passed on unchanged.
        /// </summary>
        public static long Find(string criteria)
        {
            return SyreTra.Internal.Database.DBInvNum.GetID(criteria);
        }

      
        /// <summary>
        /// Runs in OnSave after validation and discount recalculation but before totals are
        /// computed and stored, so line changes made here are reflected in the saved totals.
        /// </summary>
        protected internal virtual void BeforeSave()
        {
        }

        /// <summary>
        /// Must run inside a transaction: it validates, recalculates discounts and rounding, copies
        /// derived totals into record, fills account name and order number, writes the row, then
        /// saves lines and user fields.
        /// </summary>
        protected internal override void OnSave()
        {
            DatabaseContext.RequireTransaction("Saving inventory documents outside the scope of a database transaction is not permitted.");
            // The processed-state save inside OnProcess gets past this check because IsProcessing
            // is true there.
            if (this.State == DocumentState.Archived && !this.IsProcessing)
                throw new EvolutionException("Archived documents cannot be modified.");
            // A document without an account is allowed only with a prospect and only while in
            // Quote or Unprocessed state.
            if (this.AccountID == 0)
            {
                if (this.ProspectID <= 0 || this.State != DocumentState.Quote && this.State != DocumentState.Unprocessed)
                    throw new EvolutionException("Order account not specified.");
            }
            ValidateLineTaxType(); // validating this cannot be empty
            if (this.State == DocumentState.Quote || this.State == DocumentState.Unprocessed)
            {
              // In Value mode the stored amounts are re-run through both Calc methods so the
              // percent matches the current line totals before saving.
              if (this.DiscountDirection == PropertyDirection.Value)
              {
                this.CalcDiscountAmount();
                this.CalcDiscountAmountForeign();
              }
            }
            this.BeforeSave();
            this.record.iINVNUMAgentID = DatabaseContext.CurrentAgentID;
            // Sales documents that qualify round through their CalcRounding with the AR minimum
            // denomination and rounding option; archived documents round the full order total for
            // the invoice fields too, others the to-process total.
            if (this.ShouldApplyTotalRounding() && this is SalesDocumentBase)
            {
                this.OrdTotRounding = Utils.CurrencyRound(((SalesDocumentBase)this).CalcRounding(this.TotalInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                this.OrdTotRoundingForeign = Utils.CurrencyRound(((SalesDocumentBase)this).CalcRounding(this.TotalInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                if (this.State != DocumentState.Archived)
                {
                    this.InvTotRounding = Utils.CurrencyRound(((SalesDocumentBase)this).CalcRounding(this.TotalToProcessInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                    this.InvTotRoundingForeign = Utils.CurrencyRound(((SalesDocumentBase)this).CalcRounding(this.TotalToProcessInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                }
                else
                {
                    this.InvTotRounding = Utils.CurrencyRound(((SalesDocumentBase)this).CalcRounding(this.TotalInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                    this.InvTotRoundingForeign = Utils.CurrencyRound(((SalesDocumentBase)this).CalcRounding(this.TotalInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                }
            }
            else
            {
                // Purchase documents and documents not eligible for rounding get all four rounding
                // values set to 0.
                this.OrdTotRounding = this.InvTotRounding = this.InvTotRoundingForeign = this.OrdTotRoundingForeign = 0.0;
            }
            // Invoice (to-process) totals are left untouched once archived; order totals are
            // rewritten on every save.
            if (this.State != DocumentState.Archived)
            {
                this.record.InvTotExcl = this.TotalToProcessExcl;
                this.record.InvTotTax = this.TotalToProcessTax;
                this.record.InvTotIncl = this.TotalToProcessIncl;
                this.record.InvTotInclExRounding = this.TotalToProcessInclBeforeInvoiceRounding;
                this.record.InvTotExclDEx = this.nettToProcessTotal;
                this.record.InvTotTaxDEx = this.taxToProcessTotal;
                this.record.InvTotInclDEx = this.grossToProcessTotal;
            }
            this.record.OrdTotExcl = this.TotalExcl;
            this.record.OrdTotTax = this.TotalTax;
            this.record.OrdTotIncl = this.TotalIncl;
            this.record.OrdTotInclExRounding = this.TotalInclBeforeInvoiceRounding;
            this.record.OrdTotExclDEx = this.nettTotal;
            this.record.OrdTotTaxDEx = this.taxTotal;
            this.record.OrdTotInclDEx = this.grossTotal;
            if (State != DocumentState.Archived)
            {
                this.record.fInvTotExclForeign = this.TotalToProcessExclForeign;
                this.record.fInvTotTaxForeign = this.TotalToProcessTaxForeign;
                this.record.fInvTotInclForeign = this.TotalToProcessInclForeign;
                this.record.fInvTotInclForeignExRounding = this.TotalToProcessInclForeignBeforeInvoiceRounding;
                this.record.fInvTotExclDExForeign = this.nettToProcessTotalForeign;
                this.record.fInvTotTaxDExForeign = this.taxToProcessTotalForeign;
                this.record.fInvTotInclDExForeign = this.grossToProcessTotalForeign;
            }
            this.record.fOrdTotExclForeign = this.TotalExclForeign;
            this.record.fOrdTotTaxForeign = this.TotalTaxForeign;
            this.record.fOrdTotInclForeign = this.TotalInclForeign;
            this.record.fOrdTotInclForeignExRounding = this.TotalInclForeignBeforeInvoiceRounding;
            this.record.fOrdTotExclDExForeign = this.nettTotalForeign;
            this.record.fOrdTotTaxDExForeign = this.taxTotalForeign;
            this.record.fOrdTotInclDExForeign = this.grossTotalForeign;
            // Discount amounts are stored as before-minus-after differences; for example a gross
            // of 287.50 against TotalIncl 258.75 gives 28.75, and the percent is copied as is.
            if (this.Discount != 0.0)
            {
                this.record.InvDiscAmnt = Utils.CurrencyRound(this.grossTotal - this.TotalIncl);
                this.record.InvDiscAmntEx = Utils.CurrencyRound(this.nettTotal - this.TotalExcl);
                this.record.fInvDiscAmntForeign = Utils.CurrencyRound(this.grossTotalForeign - this.TotalInclForeign);
                this.record.fInvDiscAmntExForeign = Utils.CurrencyRound(this.nettTotalForeign - this.TotalExclForeign);
                this.record.OrdDiscAmnt = Utils.CurrencyRound(this.grossTotal - this.TotalIncl);
                this.record.OrdDiscAmntEx = Utils.CurrencyRound(this.nettTotal - this.TotalExcl);
                this.record.fOrdDiscAmntForeign = Utils.CurrencyRound(this.grossTotalForeign - this.TotalInclForeign);
                this.record.fOrdDiscAmntExForeign = Utils.CurrencyRound(this.nettTotalForeign - this.TotalExclForeign);
                this.record.InvDisc = this.DiscountPercent;
            }
            // Name falls back from the account to the prospect to an empty string; for customers a
            // blank tax number or name is then filled from the customer.
            this.record.cAccountName = this.Account != null ? this.Account.Description : (this.Prospect != null ? this.Prospect.Description : string.Empty);
            if (this.account is Customer)
            {
                if (this.record.cTaxNumber.Length == 0)
                    this.record.cTaxNumber = (this.account as Customer).TaxNumber;
                if (this.record.cAccountName.Length == 0)
                    this.record.cAccountName = (this.account as Customer).Description;
            }
            // Draws the next number only for an unprocessed document with no number that requires
            // one; an empty result throws before the row is written.
            if (this.State == DocumentState.Unprocessed && this.record.OrderNum.Length == 0 && this.RequiresOrderNo)
            {
                this.record.OrderNum = Defaults.GetNextInvDocNo(this.Type, this.State);
                if (this.record.OrderNum.Length == 0)
                    throw new EvolutionException("No order number supplied.  Perhaps automatic document number generation is disabled.");
            }
            // A new row is inserted; an existing row is updated, with DocVersion bumped unless the
            // save comes from processing.
            if (!this.IsSaved)
            {
                record.Insert();
            }
            else
            {
                if (!this.IsProcessing)
                    ++this.record.DocVersion;
                record.Update();
            }
            // Lines and user fields are saved after the header so they can use its LongID.
            this.detail.Save();
            userDefinedFields.Save(this.LongID);
            if (this.Type == DocumentType.SalesOrder && this.State == DocumentState.Unprocessed && this.activeSalesOpp && this.salesOpp != null)
                this.salesOpp.SetActiveSalesOpportunity(this.ID);
        }

        public virtual string Process()
        {
            return this.Process(string.Empty);
        }

        public virtual bool IsPartialProcessingAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// BeginTran reports whether this call owns the transaction: an owner commits, while a
        /// joining call advances the audit number instead, except for a purchase order still in its
        /// GRV phase. Any exception rolls back and is rethrown.
        /// </summary>
        public virtual string Process(string reference)
        {
            try
            {
                bool ownsTransaction = DatabaseContext.BeginTran();
                string result = this.OnProcess(reference);
                if (ownsTransaction)
                    DatabaseContext.CommitTran();
                else if (this.Type != DocumentType.PurchaseOrder)
                    DatabaseContext.IncrementAuditNumber();
                else if ((this as PurchaseOrder).GrvState != PurchaseOrder.GrvPhase.GRV)
                    DatabaseContext.IncrementAuditNumber();
                return result;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Checks, saves, builds the debtor or creditor transaction and its references by document
        /// type, copies to-process totals into record, then posts lines, ledger and GL batch, saves
        /// the processed state and splits off any outstanding remainder; returns the processed
        /// reference.
        /// </summary>
        internal virtual string OnProcess(string reference)
        {
            this.ledgerTransaction = (DrCrTransaction)null;
            this.glBatch.Clear();
            this.IsProcessing = true;
            if (this.record.AccountID == 0)
                throw new EvolutionException("Document account has not been set.");
            // Sales orders for an on-hold customer are refused outright; credit notes only when
            // processOnHold is false.
            if (this.Type == DocumentType.SalesOrder && (this as SalesOrder).Customer.IsOnHold)
                throw new EvolutionException("Customer account '{0}' is on hold - order will not be processed!", (object)(this as SalesOrder).Customer.Code);
            if (this.Type == DocumentType.CreditNote && (this as CreditNote).Customer.IsOnHold && !this.processOnHold)
                throw new EvolutionException("Customer account '{0}' is on hold - credit note will not be processed!", (object)(this as CreditNote).Customer.Code);
            if (this.State == DocumentState.Archived)
                throw new EvolutionException("An archived document cannot be processed.");
            if (this.TotalToProcessIncl < 0.0)
                throw new EvolutionException("The document cannot be processed since its total is negative.");
            // At least one line must have a non-zero quantity to process.
            if (!this.detailToProcess())
                throw new EvolutionException("No quantities selected for processing");
            // Saved before references are assigned, so the row holds current totals and an order
            // number for the lookup used on failure.
            this.Save();
            string documentReference = string.Empty;
            string deliveryNote = string.Empty;
            this.record.InvNumber = string.Empty;
            switch (this.Type)
            {
                case DocumentType.Invoice:
                case DocumentType.SalesOrder:
                    this.dcTran = (DrCrTransaction)new CustomerTransaction();
                    ((CustomerTransaction)this.dcTran).SalesRepID = this.record.DocRepID;
                    this.dcTran.TransactionCode = Defaults.SalesInvoiceTransactionCode;
                    this.dcTran.ModID = ModuleID.OInv;
                    // A supplied reference replaces the next invoice number; a delivery note
                    // number is drawn only when none is stored yet.
                    if (reference.Length == 0)
                        documentReference = Defaults.GetNextInvDocNo(DocumentType.Invoice, this.State);
                    else
                        documentReference = reference;
                    if (this.record.DeliveryNote.Length == 0)
                        deliveryNote = (this.record.DeliveryNote = Defaults.GetNextInvDocNo(DocumentType.DeliveryNote, this.State));
                    else
                        deliveryNote = this.record.DeliveryNote;
                    break;
                case DocumentType.CreditNote:
                    this.dcTran = (DrCrTransaction)new CustomerTransaction();
                    ((CustomerTransaction)this.dcTran).SalesRepID = this.record.DocRepID;
                    this.dcTran.TransactionCode = Defaults.SalesCreditNoteTransactionCode;
                    this.dcTran.ModID = ModuleID.Crn;
                    if (reference.Length == 0)
                        documentReference = Defaults.GetNextInvDocNo(DocumentType.CreditNote, this.State);
                    else
                        documentReference = reference;
                    deliveryNote = this.record.DeliveryNote;
                    break;
                case DocumentType.GoodsReceivedVoucher:
                case DocumentType.PurchaseOrder:
                    this.dcTran = (DrCrTransaction)new SupplierTransaction();
                    this.dcTran.TransactionCode = Defaults.PurchasesInvoiceTransactionCode;
                    this.dcTran.ModID = ModuleID.OGrv;
                    PurchaseOrder purchaseOrder = this as PurchaseOrder;
                    deliveryNote = purchaseOrder.SupplierInvoiceNo;
                    // In the GRV phase, or when invoice and GRV splitting is off, the reference is
                    // the argument or the next GRV number; otherwise the GRV number stored from
                    // the earlier phase is reused.
                    if (purchaseOrder.GrvState == PurchaseOrder.GrvPhase.GRV || !Defaults.PODefaults.bInvGrvSplit)
                    {

                        if (reference.Length > 0)
                        {
                            documentReference = reference;
                        }else
                        {
                            documentReference = Defaults.GetNextInvDocNo(DocumentType.GoodsReceivedVoucher, this.State);
                        }
                        
                    }
                        
                    else
                        documentReference = this.record.GrvNumber;
                    if (documentReference.Length == 0 && purchaseOrder.GrvState == PurchaseOrder.GrvPhase.GRV)
                        throw new EvolutionException("A goods received voucher reference number is compulsory for processing");
                    // Option "G" puts the GRV reference first and the supplier invoice number
                    // second; any other value swaps them.
                    if (Defaults.STDefaults.GRVNumOpt == "G")
                    {
                        this.dcTran.Reference = documentReference;
                        this.dcTran.Reference2 = deliveryNote;
                    }
                    else
                    {
                        this.dcTran.Reference = deliveryNote;
                        this.dcTran.Reference2 = documentReference;
                    }
                    // In the supplier-invoice phase of a split, documentReference is blanked and
                    // InvNumber takes the supplier invoice number, which is then what this method
                    // returns.
                    if (Defaults.PODefaults.bInvGrvSplit && purchaseOrder.GrvState == PurchaseOrder.GrvPhase.SupplierInvoice)
                    {
                        documentReference = string.Empty;
                        this.record.InvNumber = deliveryNote; 
                    }
                    break;
                case DocumentType.ReturnToSupplier:
                    this.dcTran = (DrCrTransaction)new SupplierTransaction();
                    this.dcTran.TransactionCode = Defaults.PurchasesCreditNoteTransactionCode;
                    this.dcTran.ModID = ModuleID.Rts;
                    if (reference.Length == 0)
                        documentReference = Defaults.GetNextInvDocNo(DocumentType.ReturnToSupplier, this.State);
                    else
                        documentReference = reference;
                    deliveryNote = this.record.DeliveryNote;
                    break;
                default:
                    throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");
            }
            // Blank references fall back to the document reference and delivery note; a main
            // reference that is still blank stops processing.
            if (this.dcTran.Reference.Length == 0)
                this.dcTran.Reference = documentReference;
            if (this.dcTran.Reference.Length == 0)
                throw new EvolutionException("Inventory document cannot be processed using a blank reference number.");
            if (this.dcTran.Reference2.Length == 0)
                this.dcTran.Reference2 = deliveryNote;
            // Amount and foreign amount are both given from document totals, so the transaction
            // does not derive one from the other.
            this.dcTran.SuppressForeignCalculation = true;
            this.dcTran.Amount = this.TotalToProcessIncl;
            this.dcTran.ForeignAmount = this.TotalToProcessInclForeign;
            // GL postings raised by the transaction go to the subclass handlers, as do those of
            // each line's transaction below.
            this.dcTran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(this.glDebitPosting);
            this.dcTran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(this.glCreditPosting);
            if (this.record.InvNumber.Length == 0)
                this.record.InvNumber = documentReference;
            this.dcTran.Description = this.Description;
            this.dcTran.SettlementTerms = this.SettlementTerms;
            this.dcTran.Date = this.InvoiceDate;
            this.dcTran.Account = this.Account;
            this.dcTran.ExchangeRate = this.ExchangeRate;
            this.dcTran.ProjectID = this.record.ProjectID;
            this.dcTran.OrderNo = this.OrderNo;
            this.dcTran.ExtOrderNo = this.ExternalOrderNo;
            // Set the tax on the transaction to replace the tax code used by
            // tax rates changed for tax per item customers
            this.dcTran.Tax = this.TotalToProcessTax; 
            this.dcTran.ForeignTax
              = this.TotalToProcessTaxForeign;
            // Tax amounts are supplied directly above, so the transaction needs no tax rate.
            this.dcTran.RequiresTaxRate = false;
            this.dcTran.TaxRate = null;
            string processedReference = string.Empty;
            try
            {
                // To-process totals are copied again so the processed row carries the totals that
                // are posted.
                this.record.InvTotExcl = this.TotalToProcessExcl;
                this.record.InvTotTax = this.TotalToProcessTax;
                this.record.InvTotInclExRounding = this.record.InvTotIncl = this.TotalToProcessIncl;
                this.record.InvTotExclDEx = this.nettToProcessTotal;
                this.record.InvTotTaxDEx = this.taxToProcessTotal;
                this.record.InvTotInclDEx = this.grossToProcessTotal;
                this.record.fInvTotExclForeign = this.TotalToProcessExclForeign;
                this.record.fInvTotTaxForeign = this.TotalToProcessTaxForeign;
                this.record.fInvTotInclForeignExRounding = this.record.fInvTotInclForeign = this.TotalToProcessInclForeign;
                this.record.fInvTotExclDExForeign = this.nettToProcessTotalForeign;
                this.record.fInvTotTaxDExForeign = this.taxToProcessTotalForeign;
                this.record.fInvTotInclDExForeign = this.grossToProcessTotalForeign;
                this.record.InvDisc = this.DiscountPercent;
                // Discount amounts for the processed portion are before-minus-after differences
                // from the lines; with no discount all four are zeroed.
                if (this.Discount != 0.0)
                {
                    this.record.InvDiscAmntEx = Utils.CurrencyRound(this.Detail.TotalToProcessExcl - this.Detail.TotalToProcessExclAfterDocumentDiscount);
                    this.record.InvDiscAmnt = Utils.CurrencyRound(this.Detail.TotalToProcessIncl - this.Detail.TotalToProcessInclAfterDocumentDiscount);
                    this.record.fInvDiscAmntExForeign = Utils.CurrencyRound(this.Detail.TotalToProcessExclForeign - this.Detail.TotalToProcessExclForeignAfterDocumentDiscount);
                    this.record.fInvDiscAmntForeign = Utils.CurrencyRound(this.Detail.TotalToProcessInclForeign - this.Detail.TotalToProcessInclAfterDocumentDiscountForeign);
                }
                else
                {
                    this.record.fInvDiscAmntExForeign = this.record.fInvDiscAmntForeign = this.record.InvDiscAmntEx = this.record.InvDiscAmnt = 0.0;
                }
                this.archID = 0L;
                // archID takes the current row's ID, so the row saved below as the processed copy
                // keeps this ID and the transaction is keyed to it.
                this.dcTran.SetDocumentKey(this.archID = this.LongID);
                CancelEventArgs e = new CancelEventArgs();
                if (this.processStock)
                {
                    this.BeforePostInventory(this, e);
                    if (e.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");
                    // Each line's single transaction is wired to the same GL handlers before the
                    // collection processes the lines against archID.
                    foreach (OrderDetail orderDetail in (RecordCollection)this.detail)
                    {
                        orderDetail.LineDetail.Single.GLCreditPosting += new TransactionBase.GLPostingEventHandler(this.glCreditPosting);
                        orderDetail.LineDetail.Single.GLDebitPosting += new TransactionBase.GLPostingEventHandler(this.glDebitPosting);
                    }
                    this.detail.Process((long)this.archID);
                }
                if (this.processLedger)
                {
                    this.BeforePostLedger(this, e);
                    if (e.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");
                    this.dcTran.Post();
                    this.ledgerTransaction = this.dcTran;
                }
                // The GL batch hook and post run whether or not the stock and ledger steps were
                // enabled.
                this.BeforePostGLBatch(this, e);
                if (e.Cancel)
                    throw new EvolutionException("Order document processing was cancelled.");
                this.glBatch.Post();
                if (this.account is Customer)
                    this.record.Email_Sent = !(this.Account as Customer).UseEmail ? 1 : 0;
                this.record.DocState = 4;
                // Saved while IsProcessing is still true, so OnSave skips its archived-document
                // refusal and leaves DocVersion unchanged.
                this.Save();
                processedReference = this.record.InvNumber;
                this.ArchiveDoc = this.Clone();
                // For a remainder: references cleared (delivery note only for non-purchase
                // documents), state 3, OrigDocID pointing at archID, lines made their own
                // original, then AutoIndex cleared and lines detached before the final Save.
                if (this.detailRemainsOutstanding())
                {
                    this.record.InvNumber = string.Empty;
                    if (!(this is PurchasesDocumentBase))
                        this.record.DeliveryNote = string.Empty;
                    this.record.DocState = 3;
                    this.record.OrigDocID = archID;
                    foreach (OrderDetail orderDetail in (RecordCollection)this.detail)
                        orderDetail.setOriginalLine(orderDetail);
                    this.Detach();
                    this.detail.Detach(true);
                    this.Save();
                }
            }
            catch (Exception processException)
            {
                // On failure the object reloads the still-open row with the same order number and
                // type (state below 4) so its lines and totals match the stored row; if none is
                // found the lines are detached. The original exception is then rethrown.
                try
                {
                    this.IsLoading = true;
                    string orderNum = this.OrderNo;
                    this.record = new SyreTra.Internal.Database.DBInvNum();
                    long ID = SyreTra.Internal.Database.DBInvNum.GetID(string.Format("OrderNum = '{0}' and DocType = {1} and DocState < 4", (object)EscapeSqlValue(orderNum), (object)(int)this.Type));
                    if (ID != -1L)
                    {
                        this.record.Get((long)ID);
                        this.detail = new OrderDetailCollection(this);
                        this.userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum, this.Type, this.LongID);
                    }
                    else
                        this.detail.Detach(true);
                    throw processException;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    this.IsLoading = false;
                }
            }
            finally
            {
                // Cleared on success and failure alike, so later saves bump DocVersion again.
                this.IsProcessing = false;
            }
            // Reached only when processing succeeded, so Audit reflects the last successful run.
            this.audit = Defaults.Audit;

            return processedReference;

        }

        /// <summary>
        /// Base version clears only the row ID; subclasses may clear more for the remainder.
        /// </summary>
        protected virtual void Detach()
        {
            this.record.AutoIndex = 0L;
        }

        /// <summary>
        /// Receive GL postings from the ledger transaction and from each line's transaction during
        /// OnProcess.
        /// </summary>
        protected abstract void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

        protected abstract void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

        internal abstract double OnRoundSellingPrice(double value);

        /// <summary>
        /// Hooks run just before the ledger, GL batch and stock steps; setting e.Cancel makes
        /// OnProcess throw, which rolls back the whole run.
        /// </summary>
        protected virtual void BeforePostLedger(OrderBase orderBase, CancelEventArgs e)
        {
        }

        protected virtual void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e)
        {
        }

        protected virtual void BeforePostInventory(OrderBase orderBase, CancelEventArgs e)
        {
        }

        /// <summary>
        /// True as soon as one line has a non-zero quantity to process; an empty collection gives
        /// false.
        /// </summary>
        protected bool detailToProcess()
        {
            foreach (OrderDetail orderDetail in (RecordCollection)this.detail)
            {
                if (orderDetail.ToProcess != 0.0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True as soon as one line has any non-zero outstanding quantity, positive or negative.
        /// </summary>
        protected bool detailRemainsOutstanding()
        {
            foreach (OrderDetail orderDetail in (RecordCollection)this.detail)
            {
                if (Math.Abs(orderDetail.Outstanding) > 0.0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when each line selects at least its outstanding quantity, compared by magnitude so
        /// negative quantities work; an empty collection gives true.
        /// </summary>
        protected bool fullQtySelected()
        {
            foreach (OrderDetail orderDetail in (RecordCollection)this.detail)
            {
                if (Math.Abs(orderDetail.ToProcess) < Math.Abs(orderDetail.Outstanding))
                    return false;
            }
            return true;
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException("Orders cannot be deleted via the API; please delete from within SyreTra");
        }

        public static DataTable List(string criteria)
        {
            throw new NotImplementedException("OrderBase.List needs to be overridden.");
        }

        /// <summary>
        /// Selects each line's full outstanding quantity, then processes with a drawn reference or
        /// the one supplied.
        /// </summary>
        public string Complete()
        {
            this._SetFullQtyToProcess();
            return this.Process();
        }

        public string Complete(string reference)
        {
            this._SetFullQtyToProcess();
            return this.Process(reference);
        }

        /// <summary>
        /// Sets each line's quantity to process to its outstanding quantity;
        /// ConfirmMaxTransactionQty runs only for lines with an inventory item.
        /// </summary>
        public void _SetFullQtyToProcess()
        {
            foreach (OrderDetail orderDetail in (RecordCollection)this.detail)
            {
                orderDetail.ToProcess = orderDetail.Outstanding;
                if (orderDetail.InventoryItem != null)
                    orderDetail.LineDetail.Single.ConfirmMaxTransactionQty();
            }
        }

        /// <summary>
        /// Goes through UserDefinedFields, so the collection is built on first use.
        /// </summary>
        public void SetUserField(string fieldName, object fieldValue)
        {
            this.UserDefinedFields[fieldName].Value = fieldValue;
        }

        public object GetUserField(string fieldName)
        {
            return this.UserDefinedFields[fieldName].Value;
        }

        /// <summary>
        /// Spreads the gap between the header discount and the line-level discount one cent at a
        /// time from the last line backwards, wrapping round, until both home and foreign gaps are
        /// covered. Example: Discount 25.00 and DiscountToProcess 24.98 give 0.02; with three lines
        /// and the same foreign gap, lines three and two each get DiscountAdjustment -0.01.
        /// </summary>
        internal void DistributeDiscountVariance()
        {
            for (int index = this.Detail.Count - 1; index > 0; --index)
                this.Detail[index].DiscountAdjustmentForeign = this.Detail[index].DiscountAdjustment = 0.0;
            // With no lines there is nothing to spread.
            if (this.Detail.Count == 0)
                return;
            double variance = Utils.CurrencyRound(this.Discount - this.DiscountToProcess);
            double varianceForeign = Utils.CurrencyRound(this.DiscountForeign - this.DiscountToProcessForeign);
            double distributed = 0.0;
            double distributedForeign = 0.0;
            while (Math.Abs(variance) > Math.Abs(Utils.CurrencyRound(distributed)) || Math.Abs(varianceForeign) > Math.Abs(Utils.CurrencyRound(distributedForeign)))
            {
                for (int index = this.Detail.Count - 1; index >= 0; --index)
                {
                    double adjustment = 0.0;
                    if (Math.Abs(variance) > Math.Abs(Utils.CurrencyRound(distributed)))
                    {
                        // The sign of the variance times one cent: a positive gap lowers the line
                        // adjustment by 0.01, a negative gap raises it by 0.01.
                        adjustment = Utils.CurrencyRound(Math.Abs(variance) / variance * 0.01);
                        this.Detail[index].DiscountAdjustment -= adjustment;
                        distributed += adjustment;
                    }
                    if (Math.Abs(varianceForeign) > Math.Abs(Utils.CurrencyRound(distributedForeign)))
                    {
                        adjustment = Utils.CurrencyRound(Math.Abs(varianceForeign) / varianceForeign * 0.01);
                        this.Detail[index].DiscountAdjustmentForeign -= adjustment;
                        distributedForeign += adjustment;
                    }
                    // Stops the pass once both gaps are covered; otherwise the outer loop starts
                    // again from the last line.
                    if (Math.Abs(variance) <= Math.Abs(Utils.CurrencyRound(distributed)))
                    {
                        if (Math.Abs(varianceForeign) <= Math.Abs(Utils.CurrencyRound(distributedForeign)))
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A true result from ValidateBatchCheckOut means another agent holds the document; the
        /// error names it as key and value joined by a backslash.
        /// </summary>
        internal void ValidateCheckOut(long id)
        {
            if (!BatchCheckout.ValidateBatchCheckOut((object)this, id, BatchLockType.Application))
                return;
            KeyValuePair<string, string> keyValuePair = BatchLock.NetworkAgent((object)this, id, BatchLockType.Application);
            string agent = keyValuePair.Key + "\\" + keyValuePair.Value;
            throw new EvolutionException("Document is already checked out to '{0}'", (object)agent);
        }

        private void ValidateLineTaxType()
        {
            if (Detail == null)
                return;
            if (Detail.Count.Equals(0))
                return;
            int i = 0;
            foreach (OrderDetail detail in Detail)
            {
                i++;
                if ((detail.TaxType != null) && !detail.TaxType.ID.Equals(0))
                    continue;
                throw new EvolutionException("Line {0}: No Tax Type specified.", i);
            }
        }

        /// <summary>
        /// With an account the opportunity must belong to a customer with the same ID; without one
        /// it fits when no prospect is set, or when it belongs to that prospect.
        /// </summary>
        protected internal bool IsValidSalesOppotunity(Opportunity op)
        {
            if (this.Account != null)
                return op.Account is Customer && object.Equals((object)this.Account.ID, (object)op.Account.ID);
            return this.Prospect == null || op.Account is Prospect && object.Equals((object)this.Prospect.ID, (object)op.Account.ID);
        }

        /// <summary>
        /// Shallow member copy followed by separate copies of the row, lines and user fields; the
        /// row ID is cleared and the lines are re-pointed at the clone, while cached entities such
        /// as account stay shared with the source.
        /// </summary>
        internal virtual OrderBase Clone()
        {
            OrderBase orderBase = (OrderBase)this.MemberwiseClone();
            orderBase.record = (SyreTra.Internal.Database.DBInvNum)this.record.Clone();
            orderBase.record.AutoIndex = 0L;
            orderBase.detail = (OrderDetailCollection)this.detail.Clone();
            orderBase.detail.UpdateOwner((RecordBase)orderBase);
            orderBase.userDefinedFields = (UserDefinedFieldCollection)this.userDefinedFields.Clone();
            return orderBase;
        }
    }
}
