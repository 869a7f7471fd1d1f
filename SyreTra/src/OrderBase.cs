/*
 * Base class for order documents that moves each one through edit, save and process stages, with
 * all header values kept in one DBInvNum row and the lines in an OrderDetailCollection. Property
 * setters write into that row and push tax, project, tax-mode and exchange-rate changes down to
 * lines not yet processed; document totals are read live from the lines. OnSave must run inside a
 * database transaction: it recomputes discount, rounding and totals, assigns an order number,
 * inserts or updates the header, then saves lines and user fields. Process wraps OnProcess in a
 * transaction; OnProcess posts stock per line, a customer or supplier ledger transaction and a GL
 * batch, then archives the document. If quantities remain outstanding, OnProcess saves the rest as
 * a new outstanding document.
 */
using System;
using System.Collections.Generic;

using SyreTra.Internal.Database;
using System.Data;
using System.ComponentModel;

namespace SyreTra
{
	/// <summary>
	/// An order base class from which other types of order documents are derived
	/// </summary>
	public abstract class OrderBase : BranchedRecordBase
    {

        # region Member Field Definitions

        /// <summary>
        /// Backing row for almost every property; getters and setters read and write its columns
        /// directly, and Clone copies it so that an archive copy gets a separate row.
        /// </summary>
        internal DBInvNum record = new DBInvNum();
        protected Address deliverTo = new Address();
        protected Address invoiceTo = new Address();
        protected DrCrAccount account;
        protected DeliveryMethod deliveryMethod;
        protected Priority orderPriority;
        protected Project project;
        protected OrderStatus orderStatus;
        protected Currency currency;
        /// <summary>
        /// Lines of this document; the total properties sum over it at each read, so totals always
        /// reflect the current line values.
        /// </summary>
        protected OrderDetailCollection detail;
        protected SettlementTerms settlementTerms;
        protected Prospect prospect;
        protected TaxRate taxType;
        protected UserDefinedFieldCollection userDefinedFields;
        /// <summary>
        /// Checked in OnSave: when true, an unprocessed document with a blank order number gets the
        /// next number from Defaults, and saving fails if none is produced.
        /// </summary>
        internal bool RequiresOrderNo = true;
        internal bool RequiresExistingLot = true;
        internal bool RequiresUnexpiredLot = false;
        internal bool RequiresSellingLot = false;
        internal bool RequiresPurchaseLot = false;
        /// <summary>
        /// Set to LongID during OnProcess; passed to the ledger transaction and to line processing
        /// as the document key, and written to OrigDocID on the outstanding remainder.
        /// </summary>
        protected long archID = 0;

        // 09 June 2007: Added for new improved sales opportunities handling
        protected internal Opportunity salesOpp;
        /// <summary>
        /// Read in OnSave together with salesOpp: when both are set on an unprocessed sales order,
        /// the opportunity is marked active against this document's ID.
        /// </summary>
        protected internal bool activeSalesOpp;

        // 13 Nov 2007: Added as link between a sales order and a quote based on an order
        protected internal bool orderFromQuote;

        /// <summary>
        /// Says which discount input is authoritative: the percentage, or the stored amount the
        /// percentage is derived from.
        /// </summary>
        internal enum PropertyDirection
        {
            Value,
            Percentage
        }

        /// <summary>
        /// Percentage is the default, so Discount is computed from DiscountPercent until an amount
        /// is assigned through Discount or DiscountForeign.
        /// </summary>
        internal PropertyDirection DiscountDirection = PropertyDirection.Percentage;
        /// <summary>
        /// Re-entrancy guard for the discount setters: the amount and percentage setters call each
        /// other, and while this is true the nested calls return without recalculating.
        /// </summary>
        internal bool DiscountChanging = false;
        public bool IgnoreDupExtOrderNo = false;
        /// <summary>
        /// Filled from Defaults.Audit only after OnProcess completes without an exception.
        /// </summary>
        private string audit;
        /// <summary>
        /// When false, OnProcess skips its BeforePostLedger hook and the ledger posting, so
        /// LedgerTransaction stays null.
        /// </summary>
        protected internal bool processLedger = true;
        /// <summary>
        /// When false, OnProcess skips its BeforePostInventory hook and line processing, so no
        /// stock movements are posted.
        /// </summary>
        protected internal bool processStock = true;

        protected internal bool processingAdditionalCosts = false;
        protected internal bool grvSplitContinuous = false;

        // 04 May 2007 - added for process credit note even when customer is on hold
        internal bool processOnHold = false;

        // Instantiated on processing
        internal DrCrTransaction ledgerTransaction;
        /// <summary>
        /// Ledger transaction built in OnProcess; its type and transaction code depend on the
        /// document type.
        /// </summary>
        protected DrCrTransaction dcTran = null;
        /// <summary>
        /// Receives a clone of the document in its archived state once OnProcess has saved it; the
        /// (long, OrderBase) constructor sets it before loading.
        /// </summary>
        internal OrderBase ArchiveDoc = null;

        /// <summary>
        /// Cleared at the start of OnProcess and posted after the ledger step, so each processing
        /// run posts only its own GL lines.
        /// </summary>
        protected internal GLBatch glBatch = new GLBatch();

        /// <summary>
        /// Set by CloneArchive on the archive copy to point back at the live document it came from.
        /// </summary>
        protected OrderBase originalDocument = null;

        protected internal Dictionary<UniqueDocumentNumber, bool> uniqDocNum = new Dictionary<UniqueDocumentNumber, bool>();
        #endregion

        #region Constructors & Initialization
        /// <summary>
        /// Builds a new unsaved document: the line collection comes first, initialise then sets
        /// header defaults, and the user-field collection is keyed with LongID, which initialise
        /// has set to 0.
        /// </summary>
        protected internal OrderBase()
		{
            detail = new OrderDetailCollection(this);

            // Do any required object initializations
            this.initialise();

            userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum,
                             Type, LongID);
        }

        /// <summary>
        /// Loads an existing document by row id through _Get, which also checks that the document
        /// is not checked out.
        /// </summary>
        protected internal OrderBase(long id)
		{
            _Get(id);
		}

        /// <summary>
        /// ArchiveDoc is assigned before _Get so it is already in place while the row and lines
        /// load.
        /// </summary>
        protected internal OrderBase(long id, OrderBase ArchiveDoc)
        {
            this.ArchiveDoc = ArchiveDoc;
            _Get(id);
        }

        /// <summary>
        /// Shared loader for the id-based constructors and the order-number lookup constructor. The
        /// checkout check runs first, so a document locked by another agent throws before any row
        /// is read. IsLoading is true for the whole load and reset in the finally block even when
        /// loading fails.
        /// </summary>
        internal void _Get(long id)
        {
            try
            {
                ValidateCheckOut(id);
                IsLoading = true;
                record.Get(id);
                // The line collection is rebuilt after the header row is read, so it belongs to
                // the loaded row rather than any earlier state.
                detail = new OrderDetailCollection(this);

                userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum,
                                 Type, LongID);

                // When tax is not applied per line, the header tax type is taken from the first
                // line; with no lines taxType keeps its previous value.
                if (!Defaults.STDefaults.bCalculateTaxPerLine)
                {
                    if (detail.Count > 0)
                        taxType = detail[0].TaxType;
                }

                // Spreads the cent-level discount rounding variance over the freshly loaded lines
                // so the document totals match the stored discount.
                DistributeDiscountVariance();
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Always Exclusive; initialise applies it to every new document.
        /// </summary>
        public static TaxMode DefaultTaxMode
        {
            get
            {
                return SyreTra.TaxMode.Exclusive;
            }
        }

        /// <summary>
        /// Looks up an order by order number only; passing an empty second number and a flag of -1
        /// leaves out the GRV and DocFlag conditions.
        /// </summary>
        protected internal OrderBase(string orderNumber, DocumentType documentType)
        : this(orderNumber, documentType, string.Empty, -1)
        {
        }

        /// <summary>
        /// Finds a single stored order matching document type and order number with DocState 1 or
        /// 3, optionally narrowed by GRV number (purchase orders only) and DocFlag, then loads it
        /// through _Get.
        /// </summary>
        protected internal OrderBase(string orderNumber, DocumentType documentType, string orderNumber2, int documentFlag)
        {
            // An empty order number is rejected before any query; a null one fails here as well,
            // on the Length access.
            if (orderNumber.Length == 0)
                throw new EvolutionException("Order number cannot be an empty string.");
            record = new DBInvNum();
            // Quotes in the order number are doubled by escapeSqlValue before going into the
            // criteria, so an order number such as O'Neil becomes OrderNum = 'O''Neil'.
            string strCriteria = string.Format("DocType = {1} and OrderNum = '{0}' and DocState in (1, 3)"
                , escapeSqlValue(orderNumber), (int)documentType);

            // The GRV condition is added only for purchase orders given a non-empty second number;
            // other document types ignore orderNumber2.
            if (documentType == DocumentType.PurchaseOrder && orderNumber2 != string.Empty)
                strCriteria += string.Format(" and GrvNumber = '{0}'", escapeSqlValue(orderNumber2));

            // A documentFlag of -1 means no DocFlag condition; any other value is compared with
            // DocFlag.
            if (documentFlag != -1)
                strCriteria += string.Format(" and DocFlag = '{0}'", documentFlag);

            long id = DBInvNum.GetID(strCriteria);

            // DBInvNum.GetID returns -1 when nothing matches; with no DocFlag filter this always
            // throws, and with a filter on a purchase order the message also names the GRV number.
            if (id == -1)
            {
                if (documentFlag == -1)
                    throw new EvolutionException("Unprocessed order document '{0}' not found", orderNumber);
                else
                {
                    if (this is PurchaseOrder)
                        throw new EvolutionException("Unprocessed supplier invoice not found. Order #: {0}; GRV #: {1}", orderNumber, orderNumber2);
                }
            }
            _Get(id);

        }

        /// <summary>
        /// Sets defaults for a new document: tax per line on, tax exclusive, exchange rate 1, all
        /// four dates today, unprocessed state, version 1, Email_Sent 1 and AutoIndex 0, which
        /// marks the record as not yet inserted. The default tax type is chosen by defaultTaxRate
        /// from the concrete document class.
        /// </summary>
        protected internal virtual void initialise()
		{
			record.bTaxPerLine = true;
			record.TaxInclusive = false;
			record.fExchangeRate = 1;
			record.OrderDate = record.InvDate = record.DueDate = record.DeliveryDate = DateTime.Today;
			record.DocState = (int)DocumentState.Unprocessed ;
            record.DocVersion = 1;
            record.Email_Sent = 1;
            record.AutoIndex = 0;
            record.OrderNum = string.Empty;

            // The record already holds TaxInclusive false, so this only changes the mode, and
            // cascades to lines, if DefaultTaxMode ever differs from Exclusive.
            this.TaxMode = OrderBase.DefaultTaxMode;

            defaultTaxRate();
        }

        #endregion

        #region Properties

        #region General

        /// <summary>
        /// The document this document was archived from
        /// </summary>
        public abstract OrderBase OriginalDocument
        {
            get;
        }

        internal virtual bool RequiresLotStock
        {
            get { return true; }
        }

        /// <summary>
        /// True while the document is being loaded
        /// </summary>
        public bool IsLoading
        {
            get;
            internal set;
        }

        /// <summary>
        /// True while the document is being processed
        /// </summary>
        public bool IsProcessing
        {
            get;
            internal set;
        }

        /// <summary>
        /// The audit number assigned when the document was processed
        /// </summary>
        public string Audit
        {
            get { return audit; }
        }

        /// <summary>
        /// Raw field data as a dictionary of key-value pairs. Useful for iterating over a list of fields.
        /// Obsolete: Use UserFields to access user field data.
        /// </summary>
        [Obsolete("Use UserDefinedFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return record.Fields; }
        }

        /// <summary>
        /// Raw field data as a dictionary of key-value pairs. Useful for iterating over a list of fields.
        /// </summary>
        public FieldCollection UserFields
        {
            get { return record.UserFields; }
        }

        /// <summary>
        /// Where serial numbers on lines are expected to be: in stock for sales orders and supplier
        /// returns, with the customer for credit notes, and Unknown for purchase orders and
        /// anything else.
        /// </summary>
        internal SerialNumberLocation DefaultSerialNumberLocation
        {
            get
            {
                if (this is SalesOrder || this is ReturnToSupplier)
                    return SerialNumberLocation.InStock;
                else if (this is PurchaseOrder)
                    return SerialNumberLocation.Unknown;
                else if (this is CreditNote)
                    return SerialNumberLocation.Customer;
                else
                    return SerialNumberLocation.Unknown;
            }
        }

        public override int ID
        {
            // Int view of the long AutoIndex through Utils.TransitionIntDownCast; LongID returns
            // the key without conversion.
            get { return Utils.TransitionIntDownCast(record.AutoIndex); }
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
        /// <summary>
        /// The document type
        /// </summary>
        public DocumentType Type
        {
            get { return (DocumentType)record.DocType; }
        }


        /// <summary>
        /// The document state
        /// </summary>
        public DocumentState State
		{
			// State is stored as an int in DocState; the internal setter lets processing move the
			// document between states.
			get{ return (DocumentState) record.DocState; }
            internal set { record.DocState = (int)value; }
		}

        /// <summary>
        /// The document version count
        /// </summary>
        public int Version
        {
            get { return record.DocVersion; }
        }


        /// <summary>
        /// The order number (or much more simply put, the document
        /// reference number).
        /// </summary>
        public string Reference
		{
			get{ return record.InvNumber; }
		}


        /// <summary>
        /// An alternative reference number (e.g. the delivery note number)
        /// </summary>
        public string Reference2
		{
			get { return record.DeliveryNote; }
		}

        #region Account

        /// <summary>
        /// The account to which this document should be posted
        /// </summary>
        public DrCrAccount Account
        {
            // Lazily builds the account from AccountID: a Customer for invoices, credit notes and
            // sales orders, a Supplier for GRVs, supplier returns and purchase orders. With
            // AccountID 0, or any other document type, the result is null, and once cached it is
            // not rebuilt until assigned again.
            get
            {
                if (account == null)
                    if (record.AccountID != 0)
                        switch (Type)
                        {
                            case DocumentType.Invoice:
                            case DocumentType.CreditNote:
                                account = new Customer(record.AccountID);
                                break;
                            case DocumentType.GoodsReceivedVoucher:
                            case DocumentType.ReturnToSupplier:
                                account = new Supplier(record.AccountID);
                                break;
                            case DocumentType.SalesOrder:
                                account = new Customer(record.AccountID);
                                break;
                            case DocumentType.PurchaseOrder:
                                account = new Supplier(record.AccountID);
                                break;
                        }
                return account;
            }
            // The account must already be saved and compatible with this document. Sales types
            // accept only AR accounts and purchase types only AP accounts, and a null value clears
            // both the ID and the cache. A valid account then resets currency, exchange rate and
            // settlement terms from its defaults, so any earlier manual values for those are
            // overwritten.
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);
                if (value == null)
                {
                    record.AccountID = 0;
                    account = null;
                }
                else
                {
                    switch (Type)
                    {
                        case DocumentType.Invoice:
                        case DocumentType.CreditNote:
                        case DocumentType.SalesOrder:
                            if (value.Module != Module.AR)
                                throw new EvolutionException("Sales documents expect AR accounts");
                            break;
                        case DocumentType.PurchaseOrder:
                        case DocumentType.ReturnToSupplier:
                        case DocumentType.GoodsReceivedVoucher:
                            if (value.Module != Module.AP)
                                throw new EvolutionException("Purchases documents expect AP accounts");
                            break;
                    }

                    record.AccountID = value.ID;
                    account = value;
                    // Currency is set from the account, and the Currency setter in turn picks an
                    // exchange rate for the current InvoiceDate, so InvoiceDate should be set
                    // before Account.
                    defaultCurrency();
                    defaultSettlementTerms();
                }
            }
        }

        /// <summary>
        /// Copies the account's currency to the document, or clears it when there is no account,
        /// and through the Currency setter refreshes the exchange rate.
        /// </summary>
        private void defaultCurrency()
        {
            if (Account != null)
                this.Currency = Account.Currency;
            else
                this.Currency = null;
        }

        /// <summary>
        /// Leaves the current settlement terms untouched when there is no account.
        /// </summary>
        private void defaultSettlementTerms()
        {
            if (Account != null)
                this.SettlementTerms = Account.DefaultSettlementTerms;
        }
        /// <summary>
        /// Chooses the stock default tax type for the concrete class: invoice tax type for sales
        /// orders, credit-note tax type for credit notes, GRV tax type for purchase orders and
        /// supplier-return tax type for returns. Other classes keep whatever taxType already holds.
        /// </summary>
        private void defaultTaxRate()
        {
            if (this is SalesOrder)
            {
                taxType = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
            }
            else if (this is CreditNote)
            {
                taxType = new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
            }
            else if (this is PurchaseOrder)
            {
                taxType = new TaxRate(Defaults.STDefaults.iGRVTaxTypeID);
            }
            else if (this is ReturnToSupplier)
            {
                taxType = new TaxRate(Defaults.STDefaults.iRTSTaxTypeID);
            }
        }

        /// <summary>
        /// Purchase documents take the currency's buying rate and all others its selling rate, both
        /// read for InvoiceDate. Without an account or a foreign currency the rate is reset to 1,
        /// which the ExchangeRate setter accepts for home-currency documents.
        /// </summary>
        private void defaultExchangeRate()
        {
            if (Account != null && Account.Currency != null)
            {
                if (this is PurchasesDocumentBase)
                    ExchangeRate = Account.Currency.Rates[InvoiceDate].BuyingRate;
                else
                    ExchangeRate = Account.Currency.Rates[InvoiceDate].SellingRate;
            }
            else
                ExchangeRate = 1;
        }

        /// <summary>
        /// Once processed, the document will have a transaction record stored in the ledger
        /// </summary>
        public DrCrTransaction LedgerTransaction
	    {
            get { return ledgerTransaction; }
        }

        #endregion

        #region Settlement Terms
        /// <summary>
        /// The settlement terms for this document
        /// </summary>
        public SettlementTerms SettlementTerms
        {
            // Lazily loads the terms when the stored ID is positive; an ID of 0 yields null.
            get
            {
                if (settlementTerms == null)
                    if (record.iInvSettlementTermsID > 0)
                        settlementTerms = new SettlementTerms(record.iInvSettlementTermsID);
                return settlementTerms;
            }
            // A null value stores ID 0, and the cached object is replaced along with the ID.
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);
                if (value == null)
                    record.iInvSettlementTermsID = 0;
                else
                    record.iInvSettlementTermsID = value.ID;
                settlementTerms = value;
            }
        }

        /// <summary>
        /// Changing the raw ID drops the cached terms object so the next read of SettlementTerms
        /// loads the new one; setting the same ID keeps the cache.
        /// </summary>
        public int SettlementTermsID
        {
            get { return record.iInvSettlementTermsID; }
            set
            {
                if (value != record.iInvSettlementTermsID)
                {
                    record.iInvSettlementTermsID = value;
                    settlementTerms = null;
                }
            }
        }
        #endregion

        #region Prospect
        /// <summary>
        /// The prospect 
        /// </summary>
        public Prospect Prospect
        {
            // Lazily loads the prospect when the stored ID is positive.
            get
            {
                if (prospect == null)
                    if (record.iProspectID > 0)
                        prospect = new Prospect(record.iProspectID);
                return prospect;
            }
            // Blocked only when the runtime type is exactly SalesOrder, because the check compares
            // GetType() with typeof(SalesOrder); subclasses and other order types may set a
            // prospect.
            set
            {
                RecordBase.RejectUnsaved(value);

                ValidateTransactionCompatibility(value, this);
                if (GetType() == typeof(SalesOrder))
                    throw new EvolutionException("A sales opportunity to a prospective client can only be added to a sales order quote.");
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
            // Unlike SettlementTermsID, a changed ID builds a new Prospect object at once instead
            // of clearing the cache.
            set
            {
                if (value != record.iProspectID)
                {
                    record.iProspectID = value;
                    prospect = new Prospect(record.iProspectID);
                }
            }
        }
        #endregion

     


        /// <summary>
        /// The account code
        /// </summary>
        public int AccountID
		{
			get{ return record.AccountID; }
            // Writes the raw ID and builds a Customer or Supplier from it by document type. It
            // skips the module check and does not reset currency, exchange rate or settlement
            // terms the way the Account setter does.
            set
            {
                record.AccountID = value;
                switch (Type)
                {
                    case DocumentType.Invoice:
                    case DocumentType.CreditNote:
                    case DocumentType.SalesOrder:
                        account = new Customer(record.AccountID);
                        break;
                    case DocumentType.GoodsReceivedVoucher:
                    case DocumentType.ReturnToSupplier:
                    case DocumentType.PurchaseOrder:
                        account = new Supplier(record.AccountID);
                        break;
                }
            }
		}

        /// <summary>
        /// The document description
        /// </summary>
		public string Description
		{
			get{ return record.Description; }
			set{ record.Description = value; }
		}

        /// <summary>
        /// The invoice date
        /// </summary>
		public DateTime InvoiceDate
		{
			get{ return record.InvDate; }
            // Only the date part is kept, so 14:30 on a given day is stored as midnight of that
            // day; the same applies to the other date setters.
            set { record.InvDate = value.Date; }
		}

        private bool ApplyTaxPerLine
        {
            get { return record.bTaxPerLine; }
            set { record.bTaxPerLine = value; }
        }

        /// <summary>
        /// The sales tax rate to be applied to the order.
        /// </summary>
        public TaxRate TaxType
		{
            get { return taxType; }
            // Once any line was processed in an earlier run (LastProcessCount above 0) the tax
            // type is fixed; otherwise the new rate is copied to every line not yet processed.
            set 
            {
                if (detail.LastProcessCount > 0)
                    throw new EvolutionException("The Tax Rate Cannot be changed as some lines have already been processed.");
                taxType = value;
                cascadeTaxRate();
            }
        }

        /// <summary>
        /// The order date
        /// </summary>
		public DateTime OrderDate
		{
			get{ return record.OrderDate; }
            set { record.OrderDate = value.Date; }
		}

        /// <summary>
        /// The order due date
        /// </summary>
		public DateTime DueDate
		{
			get{ return record.DueDate; }
            set { record.DueDate = value.Date; }
		}


        /// <summary>
        /// The order delivery date
        /// </summary>
		public DateTime DeliveryDate
		{
			get{ return record.DeliveryDate; }
            set { record.DeliveryDate = value.Date; }
		}


        /// <summary>
        /// The document 
        /// </summary>
        public TaxMode TaxMode
		{
            // TaxInclusive true maps to 1 and false to 0 in the TaxMode cast; DefaultTaxMode and
            // this setter treat Exclusive and Inclusive as those two values.
            get { return (TaxMode) (record.TaxInclusive ? 1 : 0); }
            set 
			{
                // Lines are touched only when the mode actually changes, and then every line in
                // Detail gets the new mode, processed or not.
                if (value != this.TaxMode)
                {
                    record.TaxInclusive = (value == TaxMode.Inclusive);
                    foreach (OrderDetail l in Detail)
                    {
                        l.TaxMode = value;
                    }
                }
			}
		}


        /// <summary>
        /// The order delivery address
        /// </summary>
		public Address DeliverTo
		{
            // Each read overwrites the cached Address from the record, so edits made to a returned
            // Address are lost unless the object is assigned back through the setter.
            get
            {
                deliverTo.Line1 = record.Address1;
                deliverTo.Line2 = record.Address2;
                deliverTo.Line3 = record.Address3;
                deliverTo.Line4 = record.Address4;
                deliverTo.Line5 = record.Address5;
                deliverTo.PostalCode = record.Address6;
                return deliverTo; 
            }
            // Keeps the given Address as the cache and copies its five lines and postal code into
            // Address1 to Address6.
            set 
            { 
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
        /// The order invoice address
        /// </summary>
        public Address InvoiceTo
		{
			// Same pattern as DeliverTo, reading the PAddress1 to PAddress6 columns.
			get
            {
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
        /// The document order number
        /// </summary>
		public string OrderNo
        {
            get { return record.OrderNum; }
            // Assigning the current value is a no-op. After the first save (AutoIndex not 0) the
            // number can change only on a sales order whose OrderFromQuote is true; every other
            // saved document throws.
            set
            {
                if (value == record.OrderNum)
                    return;
                if (record.AutoIndex != 0)
                {

                    if (this is SalesOrder && ((SalesOrder)this).OrderFromQuote)
                    {
                        record.OrderNum = value;
                        return;
                    }
                    throw new EvolutionException("Order numbers cannot be changed once the order has been saved.");
                }
                record.OrderNum = value;
            }
        }


        /// <summary>
        /// The Delivery Method ID
        /// </summary>
        public int DeliveryMethodID
        {
            get { return record.DelMethodID; }
            set { record.DelMethodID = value; }
        }
        
        /// <summary>
        /// The object that represents the order delivery method.
        /// </summary>
		public DeliveryMethod DeliveryMethod
		{
			// Lazily loads the delivery method when the stored ID is positive; DeliveryMethodID
			// writes the ID without clearing this cache.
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
        /// The print message line 1
        /// </summary>
		public string MessageLine1
		{
			get{ return record.Message1; }
			set{ record.Message1 = value; }
		}

        /// <summary>
        /// The print message line 2
        /// </summary>
		public string MessageLine2
		{
			get{ return record.Message2; }
			set{ record.Message2 = value; }
		}

        /// <summary>
        /// The print message line 3
        /// </summary>
		public string MessageLine3
		{
			get{ return record.Message3; }
			set{ record.Message3 = value; }
		}

        /// <summary>
        /// The Project ID
        /// </summary>
		public int ProjectID
		{
			get{ return record.ProjectID; }
            // A changed ID drops the cached project and pushes the project to unprocessed lines;
            // cascadeProject reads Project, which then loads the new one.
            set
            {
                if (record.ProjectID != value)
                {
                    project = null;
                    record.ProjectID = value;
                    cascadeProject();
                }
            }
		}

        /// <summary>
        /// The object that represents the document project.
        /// </summary>
		public Project Project
		{
			get
			{
				if (project == null)
					if (record.ProjectID > 0)
						project = new Project(record.ProjectID);
				return project;
			}
			// A null project stores ID 0 without touching the lines; a non-null one is pushed to
			// unprocessed lines before the cache is updated, so lines receive it through the
			// Project getter from the new ID.
			set
			{
                RecordBase.RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);
                if (value == null)
                    record.ProjectID = 0;
				else
                {
					record.ProjectID = value.ID;
                    cascadeProject();
                }
                project = value;
			}
		}


        /// <summary>
        /// The Order Status code
        /// </summary>
        public int OrderStatusID
        {
            get { return record.OrderStatusID; }
            set { record.OrderStatusID = value; }
        }

	
		/// <summary>
		/// The object that represents the order status.
		/// </summary>
		public OrderStatus OrderStatus
		{
			get
			{
				if (orderStatus == null)
				{
					if (record.OrderStatusID > 0)
						orderStatus = new OrderStatus(record.OrderStatusID);
				}
				return orderStatus; 
			}
			// Stores the object and its ID together; the value must be non-null because its ID is
			// read.
			set
			{
				orderStatus = value;
				record.OrderStatusID = orderStatus.ID;
			}
		}

        /// <summary>
        /// The Order Priority ID
        /// </summary>
        public int OrderPriorityID
        {
            get { return record.OrderPriorityID; }
            set { record.OrderPriorityID = value; }
        }

        /// <summary>
        /// The object that represents the order priority.
        /// </summary>
        public Priority OrderPriority
        {
            get
            {
                if (orderPriority == null)
                {
                    if (record.OrderPriorityID > 0)
                        orderPriority = new Priority(record.OrderPriorityID);
                }
                return orderPriority;
            }
            // Same pattern as OrderStatus: the object and its ID are stored together, and the
            // value must be non-null.
            set {
                orderPriority = value;
                record.OrderPriorityID = orderPriority.ID;
            }
        }
        /// <summary>
        /// The external order number code
        /// </summary>
        public string ExternalOrderNo
        {
            get { return record.ExtOrderNum; }
            set { record.ExtOrderNum = value; }
        }


        /// <summary>
        /// The foreign currency ID
        /// </summary>
        public int CurrencyID
		{
			get{ return record.ForeignCurrencyID; }
		}


        /// <summary>
        /// The object that represents the document foreign currency.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if (currency == null)
                {
                    if (record.ForeignCurrencyID > 0)
                        currency = new Currency(record.ForeignCurrencyID);
                }
                return currency;
            }
            // Internal because currency follows the account. Every assignment, even of the same
            // currency, resets the exchange rate through defaultExchangeRate, so a manual rate
            // must be set after this.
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
        /// The foriegn currency exchange rate
        /// </summary>
        public double ExchangeRate
        {
            // A stored rate of 0 is reported as 1, so conversions never use a zero rate.
            get
            {
                if (record.fExchangeRate == 0)
                    return 1;
                else
                    return record.fExchangeRate;
            }
            // Setting a rate other than 1 needs a foreign currency. A saved purchase order in its
            // supplier-invoice phase, with the split option on and the use-new-currency-rate
            // option off, refuses any rate. The value is validated, stored after
            // Utils.ExchangeRateRound, then applied to lines.
            set
            {
                if (value != 1 && Currency == null)
                    throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
                if (this.IsSaved && Defaults.PODefaults.bInvGrvSplit && this is PurchaseOrder && ((PurchaseOrder)this).GrvState == PurchaseOrder.GrvPhase.SupplierInvoice)
                    if (!Defaults.PODefaults.bUseNewCurrencyRate)
                    throw new EvolutionException("Cannot set exchange rate on SINV if default option to Set Currency to Current rate is off.");
                TransactionBase.ValidateExchangeRate(value);

                record.fExchangeRate = Utils.ExchangeRateRound(value);
                // Line foreign values are recalculated only for a saved purchase order either in
                // the supplier-invoice phase with the new-rate option on, or in the GRV phase with
                // no OriginalDocument; cascadeForeignValues then recalculates tax on every
                // unprocessed line of every document type.
                if (this.IsSaved && this is PurchaseOrder && (((((PurchaseOrder)this).GrvState == PurchaseOrder.GrvPhase.SupplierInvoice) && Defaults.PODefaults.bUseNewCurrencyRate) || ((((PurchaseOrder)this).GrvState == PurchaseOrder.GrvPhase.GRV) && (this.OriginalDocument == null))))
                {
                    foreach (OrderDetail detailLine in detail)
                        detailLine.recalForeign();
                }
                cascadeForeignValues();
            }
        }

        /// <summary>
        /// The number of times the order/invoice has been printed
        /// </summary>
        public int PrintCount
        {
            get { return record.iDocPrinted; }
            // The count can only grow: with 3 stored, setting 4 works, while setting 3 or 2
            // throws.
            set 
            {
                if (value > record.iDocPrinted)
                    record.iDocPrinted = value;
                else
                    throw new EvolutionException("Print count cannot be reduced");
            }
        }


        /// <summary>
        /// The tax registration number
        /// </summary>
        public string TaxNumber
		{
			get{ return record.cTaxNumber; }
			set{ record.cTaxNumber = value; }
        }

        /// <summary>
        /// This denotes the method of splitting on Supplier specific item lines or the fixed cost method.
        /// </summary>
        internal bool GRVSplitFixedCost
        {
            get { return record.GrvSplitFixedCost; }
            set { record.GrvSplitFixedCost = value; }
        }

        /// <summary>
        /// The fixed amount in case of asset purchases.
        /// </summary>
        internal double GRVSplitFixedAmount
        {
            get { return record.GrvSplitFixedAmnt; }
            set { record.GrvSplitFixedAmnt = value; }
        }

        /// <summary>
        /// The foreign currency value of the Fixed amount.
        /// </summary>
        internal double GRVSplitFixedAmountForeign
        {
            get { return record.fGrvSplitFixedAmntForeign; }
            set { record.fGrvSplitFixedAmntForeign = value; }
        }

        #endregion

        #region Detail and User Fields
        /// <summary>
        /// The collection of detail lines
        /// </summary>
        public OrderDetailCollection Detail
        {
            get { return detail; }
        }

        /// <summary>
        /// The user defined fields
        /// </summary>
        public UserDefinedFieldCollection UserDefinedFields
        {
            // Builds the collection on first use when a constructor left it null, keyed by table,
            // document type and current LongID.
            get
            {
                if (userDefinedFields == null)
                    userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum,
                            Type, LongID);
                return userDefinedFields;
            }
        }
        
        /// <summary>
        /// Gets/sets the Total Rounding, Only Applicable to invoices 
        /// </summary>
        public double OrdTotRounding
        {
            get { return record.OrdTotRounding; }
            internal set { record.OrdTotRounding = value; }
        }

        /// <summary>
        /// Gets/sets the Total Rounding, Only Applicable to invoices 
        /// </summary>
        public double InvTotRounding
        {
            get { return record.InvTotRounding; }
            internal set { record.InvTotRounding = value; }
        }

        /// <summary>
        /// Gets/sets the Total Rounding for Foreign, Only Applicable to invoices 
        /// </summary>
        public double OrdTotRoundingForeign
        {
            get { return record.fOrdTotForeignRounding; }
            internal set { record.fOrdTotForeignRounding = value; }
        }

        /// <summary>
        /// Gets/sets the Total Rounding, Only Applicable to invoices
        /// </summary>
        public double InvTotRoundingForeign
        {
            get { return record.fInvTotForeignRounding; }
            internal set { record.fInvTotForeignRounding = value; }
        }
        #endregion

        #region Totals
        public double Discount
        {
            // In percentage mode the amount is worked out from the to-process lines: 200.00 to
            // process at 10 percent gives 20.00. In value mode the stored OrdDiscAmnt is returned
            // rounded.
            get
            {
                if (DiscountDirection == PropertyDirection.Percentage)
                    return Utils.CurrencyRound((nettToProcessTotal * DiscountPercent / 100));
                else
                    return Utils.CurrencyRound(record.OrdDiscAmnt);
            }
            // Stores the home amount and, through CalcDiscountAmount, switches to value mode,
            // converts the amount to foreign with the exchange rate and derives the percentage.
            set
            {
                record.OrdDiscAmnt = value;
                CalcDiscountAmount();
            }
        }

        public double DiscountForeign
        {
            get
            {
                if (DiscountDirection == PropertyDirection.Percentage)
                    return Utils.CurrencyRound((nettToProcessTotalForeign * DiscountPercent / 100));
                else
                    return Utils.CurrencyRound(record.fOrdDiscAmntForeign);
            }
            // Mirror of Discount for the foreign amount: the home amount is derived with
            // Utils.FromCurrency and the percentage is taken against the foreign nett total.
            set
            {
                record.fOrdDiscAmntForeign = value;
                CalcDiscountAmountForeign();
            }
        }

        public double DiscountPercent
        {
            get { return record.InvDisc; }
            // Rounded to 5 decimals away from zero. A direct assignment switches to percentage
            // mode, but one made from the amount setters (DiscountChanging true) keeps value mode;
            // either way the rounding variance is spread over the lines again.
            set
            {
                record.InvDisc = Utils.Round(value, 5, MidpointRounding.AwayFromZero);
                if (!DiscountChanging) DiscountDirection = PropertyDirection.Percentage;
                DistributeDiscountVariance();
            }
        }
        /// <summary>
        /// Reads the stored excl-tax discount amount, which OnProcess fills from the lines
        /// processed in that run.
        /// </summary>
        public double DiscountLastProcessed
        {
            get { return record.InvDiscAmntEx; }
        }
        public double DiscountToProcess
        {
            // Document discount in the current to-process quantities, worked out as the nett
            // amount before discount less the after-discount amount: 200.00 nett with 180.00 after
            // discount gives 20.00.
            get { return Utils.CurrencyRound(nettToProcessTotal - TotalToProcessExcl); }
        }
        internal double DiscountToProcessForeign
        {
            get { return Utils.CurrencyRound(nettToProcessTotalForeign - TotalToProcessExclForeign); }
        }
        /// <summary>
        /// Applies the document discount percentage to a value: 150 at 10 percent gives 150 * 0.9 =
        /// 135; ApplyDiscountCurrency also rounds the result to currency.
        /// </summary>
        internal double ApplyDiscount(double originalValue)
        {
            return originalValue * (1 - (DiscountPercent / 100));
        }
        internal double ApplyDiscountCurrency(double originalValue)
        {
            return Utils.CurrencyRound(ApplyDiscount(originalValue));
        }
        /// <summary>
        /// Runs only outside a nested discount update. Setting the guard first stops the
        /// DiscountForeign and DiscountPercent setters from calling back into this method. For
        /// example, an amount of 25 on a nett total of 500 gives a percentage of 25 * 100 / 500 =
        /// 5; a to-process total of 0 gives 0.
        /// </summary>
        private void CalcDiscountAmount()
        {
            if (!DiscountChanging)
            {
                DiscountChanging = true;
                DiscountDirection = PropertyDirection.Value;
                DiscountForeign = Utils.ToCurrency(Discount, ExchangeRate);
                DiscountPercent = (nettToProcessTotal == 0) ? 0 : Discount * 100 / nettTotal;
                DiscountChanging = false;
            }
        }
        /// <summary>
        /// Same flow as CalcDiscountAmount in the other direction: the foreign amount is
        /// authoritative and the home amount and percentage are derived from it.
        /// </summary>
        private void CalcDiscountAmountForeign()
        {
            if (!DiscountChanging)
            {
                DiscountChanging = true;
                DiscountDirection = PropertyDirection.Value;
                Discount = Utils.FromCurrency(DiscountForeign, ExchangeRate);
                DiscountPercent = (nettToProcessTotalForeign == 0) ? 0 : DiscountForeign * 100 / nettTotalForeign;
                DiscountChanging = false;
            }
        }
        /// <summary>
        /// Nett totals here are the line sums before the document discount; the total properties
        /// below add tax and, for the public ones, apply the discount.
        /// </summary>
        private double nettTotal
        {
            get { return Utils.CurrencyRound(Detail.TotalExcl); }
        }
        private double nettTotalForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalExclForeign); }
        }
        protected double nettOutstTotal
        {
            get { return Detail.TotalOutstandingExcl; }
        }
        protected double nettOutstTotalForeign
        {
            get { return Detail.TotalOutstandingExclForeign; }
        }
        protected double nettToProcessTotal
        {
            get { return Detail.TotalToProcessExcl; }
        }
        protected double nettToProcessTotalForeign
        {
            get { return Detail.TotalToProcessExclForeign; }
        }
        protected double nettLastProcessTotal
        {
            get { return Detail.TotalLastProcessExcl; }
        }
        protected double nettLastProcessTotalForeign
        {
            get { return Detail.TotalLastProcessExclForeign; }
        }
        /// <summary>
        /// Gross values add line tax to the nett values; OnSave stores them in the DEx columns next
        /// to the discounted totals.
        /// </summary>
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
            get { return Utils.CurrencyRound(nettToProcessTotal + taxLastProcessTotal); }
        }
        protected double grossLastProcessTotalForeign
        {
            get { return Utils.CurrencyRound(nettToProcessTotalForeign + taxLastProcessTotalForeign); }
        }
        protected double taxTotal
        {
            get { return Detail.TotalTax; }
        }
        protected double taxTotalForeign
        {
            get { return Detail.TotalTaxForeign; }
        }
        protected double taxOutstTotal
        {
            get { return Detail.TotalOutstandingTax; }
        }
        protected double taxOutstTotalForeign
        {
            get { return Detail.TotalOutstandingTaxForeign; }
        }
        protected double taxToProcessTotal
        {
            get { return Detail.TotalToProcessTax; }
        }
        protected double taxToProcessTotalForeign
        {
            get { return Detail.TotalToProcessTaxForeign; }
        }
        protected double taxLastProcessTotal
        {
            get { return Detail.TotalLastProcessTax; }
        }
        protected double taxLastProcessTotalForeign
        {
            get { return Detail.TotalLastProcessTaxForeign; }
        }
        protected double lineAdditionalCostTotal
        {
            get { return Detail.TotalAdditionalCost; }
        }
        public double TotalDiscountAdjustedForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalDiscountAdjustmentForeign); }
        }
        public double TotalDiscountAdjusted
        {
            get { return Utils.CurrencyRound(Detail.TotalDiscountAdjustment); }
        }
        /// <summary>
        /// Public totals come from the line sums after the document discount and are rounded to
        /// currency at each step.
        /// </summary>
        public double TotalExcl
        {
            get { return Utils.CurrencyRound(Detail.TotalExclAfterDocumentDiscount); }
        }
        public double TotalExclForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalExclAfterDocumentDiscountForeign); }
        }
        public double TotalTax
        {
            get { return Utils.CurrencyRound(Detail.TotalTaxAfterDocumentDiscount); }
        }
        public double TotalTaxForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalTaxAfterDocumentDiscountForeign); }
        }
        public double TotalInclBeforeInvoiceRounding
        {
            get { return Utils.CurrencyRound(TotalExcl + TotalTax); }
        }
        /// <summary>
        /// Order total including OrdTotRounding: 100.00 excl plus 15.00 tax plus a rounding of
        /// -0.02 gives 114.98.
        /// </summary>
        public double TotalIncl
        {
            get { return Utils.CurrencyRound(TotalExcl + TotalTax + OrdTotRounding); }
        }
        public double TotalInclForeignBeforeInvoiceRounding
        {

            get { return Utils.CurrencyRound(TotalExclForeign + TotalTaxForeign); }
        }
        public double TotalInclForeign
        {
            get { return Utils.CurrencyRound(TotalExclForeign + TotalTaxForeign + OrdTotRoundingForeign); }
        }
        public double TotalOutstandingExcl
        {
            get { return Utils.CurrencyRound(Detail.TotalOutstandingExclAfterDocumentDiscount); }
        }
        public double TotalOutstandingExclForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalOutstandingExclAfterDocumentDiscountForeign); }
        }
        public double TotalOutstandingTax
        {
            get { return Utils.CurrencyRound(Detail.TotalOutstandingTaxAfterDocumentDiscount); }
        }
        public double TotalOutstandingTaxForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalOutstandingTaxAfterDocumentDiscountForeign); }
        }
        public double TotalOutstandingIncl
        {
            get { return Utils.CurrencyRound(TotalOutstandingExcl + TotalOutstandingTax); }
        }
        public double TotalOutstandingInclForeign
        {
            get { return Utils.CurrencyRound(TotalOutstandingExclForeign + TotalOutstandingTaxForeign); }
        }
        public double TotalToProcessExcl
        {
            get { return Utils.CurrencyRound(Detail.TotalToProcessExclAfterDocumentDiscount); }
        }
        public double TotalToProcessExclForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalToProcessExclForeignAfterDocumentDiscount); }
        }
        public double TotalToProcessTax
        {
            get { return Utils.CurrencyRound(Detail.TotalToProcessTaxAfterDocumentDiscount); }
        }
        public double TotalToProcessTaxForeign
        {
            get { return Utils.CurrencyRound(Detail.TotalToProcessTaxForeignAfterDocumentDiscount); }
        }
        internal double TotalToProcessInclBeforeInvoiceRounding
        {
            get { return Utils.CurrencyRound(TotalToProcessExcl + TotalToProcessTax); }
        }

        /// <summary>
        /// Invoice total for the quantities being processed; it adds InvTotRounding, not the order
        /// rounding used by TotalIncl.
        /// </summary>
        public double TotalToProcessIncl
        {
            get { return Utils.CurrencyRound(TotalToProcessExcl + TotalToProcessTax + InvTotRounding); }
        }
        internal double TotalToProcessInclForeignBeforeInvoiceRounding
        {
            get { return Utils.CurrencyRound(TotalToProcessExclForeign + TotalToProcessTaxForeign); }
        }
        public double TotalToProcessInclForeign
        {
            get { return Utils.CurrencyRound(TotalToProcessExclForeign + TotalToProcessTaxForeign + InvTotRoundingForeign); }
        }
        /// <summary>
        /// Last-processed totals apply the current discount percentage to the raw last-processed
        /// line sums: 100.00 at 10 percent gives 90.00.
        /// </summary>
        public double TotalLastProcessExcl
        {
            get { return Utils.CurrencyRound(nettLastProcessTotal * (1 - (DiscountPercent / 100))); }
        }
        public double TotalLastProcessExclForeign
        {
            get { return Utils.CurrencyRound(nettLastProcessTotalForeign * (1 - (DiscountPercent / 100))); }
        }
        public double TotalLastProcessTax
        {
            get { return Utils.CurrencyRound(taxLastProcessTotal * (1 - (DiscountPercent / 100))); }
        }
        public double TotalLastProcessTaxForeign
        {
            get { return Utils.CurrencyRound(taxLastProcessTotalForeign * (1 - (DiscountPercent / 100))); }
        }
        /// <summary>
        /// Sum of the two rounded parts, with no further rounding.
        /// </summary>
        public double TotalLastProcessIncl
        {
            get { return TotalLastProcessExcl + TotalLastProcessTax; }
        }
        public double TotalLastProcessInclForeign
        {
            get { return TotalLastProcessExclForeign + TotalLastProcessTaxForeign; }
        }
        #endregion

        #region Rounding Options
        public  bool AllowInvoiceRounding
        {
            get { return record.bInvRounding; }
            // Assigning the current value does nothing. Turning rounding on needs a credit note or
            // sales order, AR rounding enabled and not limited to point of sale, and a rounding GL
            // account; turning it off always succeeds.
            set
            {
                if (record.bInvRounding == value)
                    return;

                if (value && Type != DocumentType.CreditNote && Type != DocumentType.SalesOrder)
                    throw new EvolutionException("Invoice Rounding is only allowed for Credit Notes and Sales Orders");

                if (value && (!Defaults.ARDefaults.bUseRounding || Defaults.ARDefaults.bRoundPOSOnly))
                    throw new EvolutionException("Invoice Rounding cannot be enabled as the Accounts Receivable Defaults does not allow Rounding");

                if (value && Defaults.ARDefaults.iRoundingGLAccountID == 0)
                    throw new EvolutionException("No Rounding General Ledger Account specified, Document Total Rounding cannot be applied");

                record.bInvRounding = value;
            }
        }

        /// <summary>
        /// Rounding is applied only when a rounding GL account exists, the document is a credit
        /// note or sales order, the AR defaults still allow rounding for a flagged document, and
        /// the document's own flag is on. It is checked again at save because the AR defaults may
        /// have changed since the flag was set.
        /// </summary>
        internal bool ShouldApplyTotalRounding()
        {
            if (Defaults.ARDefaults.iRoundingGLAccountID == 0)
                return false;

            if (Type != DocumentType.CreditNote && Type != DocumentType.SalesOrder)
                return false;

            if (record.bInvRounding && (!Defaults.ARDefaults.bUseRounding || Defaults.ARDefaults.bRoundPOSOnly))
                return false;

           return AllowInvoiceRounding;
        }
        #endregion

        #region Process on Hold

        public bool ProcessOnHold
        {
            get { return processOnHold; }
            set { processOnHold = value; }
        }
#endregion
        #endregion

        #region Methods

        /// <summary>
        /// Handlers OnProcess attaches to the ledger transaction and to each line's stock
        /// transaction, so subclasses decide the GL side of every posting.
        /// </summary>
        protected abstract void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

        protected abstract void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

        internal abstract double OnRoundSellingPrice(double value);

        /// <summary>
        /// Only lines with Processed equal to 0 get the header project, so lines processed in an
        /// earlier partial run keep theirs; cascadeTaxRate applies the same rule to tax type.
        /// </summary>
        protected internal void cascadeProject()
        {
            foreach (OrderDetail detailLine in Detail)
            {
                if (detailLine.Processed == 0)
                    detailLine.Project = this.Project;
            }
        }

        protected internal void cascadeTaxRate()
        {
            foreach (OrderDetail detailLine in Detail)
            {
                if (detailLine.Processed == 0)
                    detailLine.TaxType = TaxType;
            }
        }

        /// <summary>
        /// Recomputes total tax and to-process tax on unprocessed lines after an exchange-rate
        /// change so their foreign values follow the new rate.
        /// </summary>
        protected internal void cascadeForeignValues()
        {
            foreach (OrderDetail detailLine in Detail)
            {
                if (detailLine.Processed == 0)
                {
                    detailLine.calculateTotalTax();
                    detailLine.calculateTaxToProcess();
                }
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted criteria; null is passed through as null.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds an archived copy that points back to this document. Its lines are detached and
        /// each is linked by index to the matching source line, which relies on Clone keeping line
        /// count and order; IsProcessing is cleared and DocState set to Archived.
        /// </summary>
        internal OrderBase CloneArchive()
        {
            OrderBase ArchOrder = Clone();
            ArchOrder.Detail.Detach(true);
            ArchOrder.originalDocument = this;
            ArchOrder.IsProcessing = false;

            for (int i = 0; i < detail.Count; i++)
            {
                ArchOrder.detail[i].setOriginalLine(detail[i]);
            }
            ArchOrder.record.DocState = (int)DocumentState.Archived;

            return ArchOrder;
        }


        /// <summary>
        /// Find the ID of an existing order document
        /// </summary>
        /// <param name="criteria">to find the order to look for.</param>
        /// <returns>the row ID of the record if found, otherwise zero.</returns>
        public static long Find(string criteria)
        {
            // Passes the criteria text straight to DBInvNum.GetID; the lookup constructor treats a
            // result of -1 as no match.
            return DBInvNum.GetID(criteria);
        }

        /// <summary>
        /// Hook that OnSave calls after the discount recalculation and before the agent, rounding
        /// and total fields are written.
        /// </summary>
        protected internal virtual void BeforeSave()
        {
        }

        /// <summary>
        /// Writes the header row, lines and user fields inside the caller's transaction. Archived
        /// documents can be saved only during processing. A missing account is allowed only for a
        /// quote or unprocessed document with a prospect, and every line needs a tax type. Header
        /// totals are recalculated from the lines before the row is written.
        /// </summary>
        protected internal override void OnSave()
        {
            DatabaseContext.RequireTransaction("Saving inventory documents outside the scope of a database transaction is not permitted.");
            if (State == DocumentState.Archived && !IsProcessing)
                throw new EvolutionException("Archived documents cannot be modified.");
            if (AccountID == 0)
            {
                if (ProspectID <= 0 || (State != DocumentState.Quote && State != DocumentState.Unprocessed))
                    throw new EvolutionException("Order account not specified.");
            }
            ValidateLineTaxType();
            // In value mode the stored amounts are authoritative, so the percentage is derived
            // again from the current lines before totals are taken; both directions run, and the
            // foreign pass overwrites the percentage the home pass derived.
            if (State == DocumentState.Quote || State == DocumentState.Unprocessed)
            {
                if (DiscountDirection == PropertyDirection.Value)
                {
                    CalcDiscountAmount();
                    CalcDiscountAmountForeign();
                }
            }

            this.BeforeSave();

            record.iINVNUMAgentID = DatabaseContext.CurrentAgentID;

			// Order rounding is taken on the full order totals. Invoice rounding is taken on the
			// to-process totals, or on the full totals once archived; when rounding does not
			// apply, all four rounding fields are zeroed so earlier values do not linger.
			if (ShouldApplyTotalRounding() && this is SalesDocumentBase)
			{
				OrdTotRounding = Utils.CurrencyRound((this as SalesDocumentBase).CalcRounding(TotalInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));  // Rounding on order total
				OrdTotRoundingForeign = Utils.CurrencyRound((this as SalesDocumentBase).CalcRounding(TotalInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
				if (State != DocumentState.Archived)
				{
                    InvTotRounding = Utils.CurrencyRound((this as SalesDocumentBase).CalcRounding(TotalToProcessInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));  // Rounding on invoice total
                    InvTotRoundingForeign = Utils.CurrencyRound((this as SalesDocumentBase).CalcRounding(TotalToProcessInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
				}
				else
				{
                    InvTotRounding = Utils.CurrencyRound((this as SalesDocumentBase).CalcRounding(TotalInclBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
                    InvTotRoundingForeign = Utils.CurrencyRound((this as SalesDocumentBase).CalcRounding(TotalInclForeignBeforeInvoiceRounding, Defaults.ARDefaults.fMinRoundDenom, Defaults.ARDefaults.iRoundToOpt));
				}
			}
			else
			{
				InvTotRounding = InvTotRoundingForeign = OrdTotRoundingForeign = OrdTotRounding = 0;
			}

			// For archived documents the invoice totals are left alone, so the values OnProcess
			// wrote for the processed quantities survive the final save; order totals are always
			// refreshed.
			if (State != DocumentState.Archived)
			{
				record.InvTotExcl = TotalToProcessExcl;
				record.InvTotTax = TotalToProcessTax;
				record.InvTotIncl = TotalToProcessIncl;
                record.InvTotInclExRounding = TotalToProcessInclBeforeInvoiceRounding;
				record.InvTotExclDEx = nettToProcessTotal;
				record.InvTotTaxDEx = taxToProcessTotal;
				record.InvTotInclDEx = grossToProcessTotal;
			}
			record.OrdTotExcl = TotalExcl;
			record.OrdTotTax = TotalTax;
			record.OrdTotIncl = TotalIncl;
            record.OrdTotInclExRounding = TotalInclBeforeInvoiceRounding;
			record.OrdTotExclDEx = nettTotal;
			record.OrdTotTaxDEx = taxTotal;
			record.OrdTotInclDEx = grossTotal;
			if (State != DocumentState.Archived)
			{
				record.fInvTotExclForeign = TotalToProcessExclForeign;
				record.fInvTotTaxForeign = TotalToProcessTaxForeign;
				record.fInvTotInclForeign = TotalToProcessInclForeign;
                record.fInvTotInclForeignExRounding = TotalToProcessInclForeignBeforeInvoiceRounding;
				record.fInvTotExclDExForeign = nettToProcessTotalForeign;
				record.fInvTotTaxDExForeign = taxToProcessTotalForeign;
				record.fInvTotInclDExForeign = grossToProcessTotalForeign;
			}
			record.fOrdTotExclForeign = TotalExclForeign;
			record.fOrdTotTaxForeign = TotalTaxForeign;
			record.fOrdTotInclForeign = TotalInclForeign;
            record.fOrdTotInclForeignExRounding = TotalInclForeignBeforeInvoiceRounding;
			record.fOrdTotExclDExForeign = nettTotalForeign;
			record.fOrdTotTaxDExForeign = taxTotalForeign;
			record.fOrdTotInclDExForeign = grossTotalForeign;
			// Discount amounts are the gap between pre-discount and post-discount totals: a gross
			// total of 115.00 with TotalIncl 103.50 stores 11.50. When Discount is 0 the stored
			// amounts are left unchanged here.
			if ((Discount) != 0)
			{
                record.InvDiscAmnt = Utils.CurrencyRound(grossTotal - TotalIncl);
                record.InvDiscAmntEx = Utils.CurrencyRound(nettTotal - TotalExcl);
                record.fInvDiscAmntForeign = Utils.CurrencyRound(grossTotalForeign - TotalInclForeign);
                record.fInvDiscAmntExForeign = Utils.CurrencyRound(nettTotalForeign - TotalExclForeign);
                record.OrdDiscAmnt = Utils.CurrencyRound(grossTotal - TotalIncl);
                record.OrdDiscAmntEx = Utils.CurrencyRound(nettTotal - TotalExcl);
                record.fOrdDiscAmntForeign = Utils.CurrencyRound(grossTotalForeign - TotalInclForeign);
                record.fOrdDiscAmntExForeign = Utils.CurrencyRound(nettTotalForeign - TotalExclForeign);
                record.InvDisc = DiscountPercent;
			}

            // Set the account name and tax number, in case customer record is changed later
            if (Account != null)
                record.cAccountName = Account.Description;
            else if (Prospect != null)
                record.cAccountName = Prospect.Description;
            else
                record.cAccountName = string.Empty;
            // A customer's tax number and name fill the header only where the header fields are
            // still blank, so values typed on the document win.
            if (account is Customer)
            {
                if (record.cTaxNumber.Length == 0)
                    record.cTaxNumber = ((Customer)account).TaxNumber;
                if (record.cAccountName.Length == 0)
                    record.cAccountName = ((Customer)account).Description;
            }

			// Only unprocessed documents get an automatic order number, and only when none was
			// given and RequiresOrderNo is true; an empty generated number means numbering gave
			// none and the save fails.
			if (State == DocumentState.Unprocessed)
			{
				if (record.OrderNum.Length == 0)
				{
                    if (RequiresOrderNo)
                    {
                        record.OrderNum = Defaults.GetNextInvDocNo(Type, State);
                        if (record.OrderNum.Length == 0)
                            throw new EvolutionException("No order number supplied.  Perhaps automatic document number generation is disabled.");
                    }
				}
			} // DocState == inUnprocessed

            // An unsaved document is inserted. Later saves bump DocVersion unless processing is in
            // progress, so the saves OnProcess makes do not count as edits.
            if (!IsSaved)
            {
                record.Insert();
            }
            else
            {
                if (!IsProcessing)
                    record.DocVersion++;
                record.Update();
            }

            // Lines and user fields are saved after the header so they can use the header's
            // LongID, which exists only after the insert.
            detail.Save();
            userDefinedFields.Save(LongID);

            if (Type == DocumentType.SalesOrder && State == DocumentState.Unprocessed)
            {
                if (activeSalesOpp && salesOpp != null)
                    salesOpp.SetActiveSalesOpportunity(ID);
            }
		}

        /// <summary>
        /// An empty reference means OnProcess takes the next document number from Defaults.
        /// </summary>
        public virtual string Process()
        {
            return Process(string.Empty);
        }

        public virtual bool IsPartialProcessingAllowed
        { 
            get {return true;}
        }

        /// <summary>
        /// Runs OnProcess inside a transaction. BeginTran reports whether this call opened it: if
        /// so it is committed here; if not, the caller owns it and the audit number is advanced
        /// instead, except for a purchase order in its GRV phase. Any exception rolls back and is
        /// rethrown.
        /// </summary>
        public virtual string Process(string reference)
        {
            try
            {
                bool transactionStarted = DatabaseContext.BeginTran();

                // Call the inheriting class processing override
                string result = OnProcess(reference);

                if (transactionStarted)
                    DatabaseContext.CommitTran();
                else
                {  
                    if (this.Type != DocumentType.PurchaseOrder)
                           DatabaseContext.IncrementAuditNumber();
                    else if (((PurchaseOrder)this).GrvState != PurchaseOrder.GrvPhase.GRV)
                        DatabaseContext.IncrementAuditNumber();
                }

                return result;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
		/// Process the sales order..
		/// </summary>
        internal virtual string OnProcess(string reference)
        {
            // Reset Ledger Transaction from previous Processing
            ledgerTransaction = null;
            // Clearing the batch and the previous ledger transaction keeps a retry from posting
            // leftovers of an earlier attempt.
            glBatch.Clear();
            // Marks processing so OnSave allows saving an archived state and skips the version
            // increment; it is reset in the finally block.
            IsProcessing = true;
            if (record.AccountID == 0)
                throw new EvolutionException("Document account has not been set.");
            // A sales order on a held account is always refused, while a credit note on a held
            // account goes ahead only when ProcessOnHold is true.
            if (this.Type == DocumentType.SalesOrder)
                if(((SalesOrder)this).Customer.IsOnHold)
                    throw new EvolutionException("Customer account '{0}' is on hold - order will not be processed!",((SalesOrder)this).Customer.Code);
            if (this.Type == DocumentType.CreditNote)
                if (((CreditNote)this).Customer.IsOnHold && !processOnHold)
                    throw new EvolutionException("Customer account '{0}' is on hold - credit note will not be processed!", ((CreditNote)this).Customer.Code);
			if (State == DocumentState.Archived)
                throw new EvolutionException("An archived document cannot be processed.");
			// Checked before saving: a negative to-process total, such as -10.00, stops
			// processing, as does having no line with a nonzero ToProcess.
			if (TotalToProcessIncl < 0)
                throw new EvolutionException("The document cannot be processed since its total is negative.");
			if (!detailToProcess())
                throw new EvolutionException("No quantities selected for processing");

            // Persists current edits before any numbering or posting, with IsProcessing already
            // true so DocVersion does not change.
            Save();

            string processedRef = string.Empty;
            string processedRef2 = string.Empty;
			// Cleared so the number assigned further on always comes from this run, not from an
			// earlier one.
			record.InvNumber = string.Empty;

            switch (Type)
			{
				// Sales orders post as customer invoices. The invoice number is the caller's
				// reference or the next invoice number; a blank delivery note number is generated
				// and stored on the header.
				case DocumentType.Invoice:
				case DocumentType.SalesOrder:
                    dcTran = new CustomerTransaction();
                    ((CustomerTransaction)dcTran).SalesRepID = record.DocRepID;
                    dcTran.TransactionCode = Defaults.SalesInvoiceTransactionCode;
                    dcTran.ModID = ModuleID.OInv;
					if (reference.Length == 0)
						processedRef = Defaults.GetNextInvDocNo(DocumentType.Invoice, State);
					else
						processedRef = reference;
					if (record.DeliveryNote.Length == 0)
						processedRef2 = record.DeliveryNote = Defaults.GetNextInvDocNo(DocumentType.DeliveryNote, State);
					else
						processedRef2 = record.DeliveryNote;
					break;
				// Credit notes post as customer credit notes and reuse the stored delivery note
				// number as the second reference.
				case DocumentType.CreditNote:
                    dcTran = new CustomerTransaction();
                    ((CustomerTransaction)dcTran).SalesRepID = record.DocRepID;
                    dcTran.TransactionCode = Defaults.SalesCreditNoteTransactionCode;
                    dcTran.ModID = ModuleID.Crn;
					if (reference.Length == 0)
						processedRef = Defaults.GetNextInvDocNo(DocumentType.CreditNote, State);
					else
						processedRef = reference;
					processedRef2 = record.DeliveryNote;
					break;
				// Purchase orders post as supplier invoices with the supplier invoice number as
				// second reference. A new GRV number is used in the GRV phase or when GRV and
				// invoice are not split; otherwise the stored GrvNumber is reused.
				case DocumentType.GoodsReceivedVoucher:
				case DocumentType.PurchaseOrder:
                    dcTran = new SupplierTransaction();
                    dcTran.TransactionCode = Defaults.PurchasesInvoiceTransactionCode;
                    dcTran.ModID = SyreTra.ModuleID.OGrv;

                    PurchaseOrder po = (PurchaseOrder)this;
                    processedRef2 = po.SupplierInvoiceNo;

                    if (po.GrvState == PurchaseOrder.GrvPhase.GRV || !Defaults.PODefaults.bInvGrvSplit)
                    {
                        if (reference.Length > 0)
                            processedRef = reference;
                        else
                            processedRef = Defaults.GetNextInvDocNo(DocumentType.GoodsReceivedVoucher, State);
                    }
                    else
                        processedRef = record.GrvNumber;

                    if (processedRef.Length == 0 && po.GrvState == PurchaseOrder.GrvPhase.GRV)
                        throw new EvolutionException("A goods received voucher reference number is compulsory for processing");

                    // When the stock default GRVNumOpt is "G" the GRV number is the main ledger
                    // reference; otherwise the supplier invoice number is, and the GRV number
                    // becomes the second reference.
                    if (Defaults.STDefaults.GRVNumOpt == "G")
                    {  
                        dcTran.Reference = processedRef;
                        dcTran.Reference2 = processedRef2;
                    }
                    else
                    {  
                        dcTran.Reference = processedRef2;
                        dcTran.Reference2 = processedRef;
                    }

                    // In the split supplier-invoice phase the header takes the supplier invoice
                    // number instead of a GRV number, and clearing processedRef stops the later
                    // step from overwriting it.
                    if (Defaults.PODefaults.bInvGrvSplit && po.GrvState == PurchaseOrder.GrvPhase.SupplierInvoice)
                    {
                        processedRef = string.Empty;
                        record.InvNumber = processedRef2;
                    }
                    break;
				case DocumentType.ReturnToSupplier:
                    dcTran = new SupplierTransaction();
                    dcTran.TransactionCode = Defaults.PurchasesCreditNoteTransactionCode;
                    dcTran.ModID = ModuleID.Rts;
					if (reference.Length == 0)
						processedRef = Defaults.GetNextInvDocNo(DocumentType.ReturnToSupplier, State);
					else
						processedRef = reference;
					processedRef2 = record.DeliveryNote;
                    break;
                default:
                    throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");
			}

            // Only the purchase branch fills the references itself; other types take them from the
            // numbers chosen above. A blank main reference after that stops processing.
            if (dcTran.Reference.Length == 0)
                dcTran.Reference = processedRef;
            if (dcTran.Reference.Length == 0)
                throw new EvolutionException("Inventory document cannot be processed using a blank reference number.");
            if (dcTran.Reference2.Length == 0)
                dcTran.Reference2 = processedRef2;
            // Home and foreign amounts are both given from the document totals, so the two always
            // match the processed quantities.
            dcTran.SuppressForeignCalculation = true;

            dcTran.Amount = TotalToProcessIncl;
			dcTran.ForeignAmount = TotalToProcessInclForeign;
			// Subclass handlers receive the ledger transaction's GL postings; the same handlers
			// are attached to each line's stock transaction further on.
			dcTran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
			dcTran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
            if (record.InvNumber.Length == 0)
                record.InvNumber = processedRef;
            dcTran.Description = Description;
            dcTran.SettlementTerms = SettlementTerms;
            dcTran.Date = InvoiceDate;
            dcTran.Account = Account;
            dcTran.ExchangeRate = ExchangeRate;
            dcTran.ProjectID = record.ProjectID;
            dcTran.OrderNo = OrderNo;
            dcTran.ExtOrderNo = ExternalOrderNo;
			dcTran.Tax = TotalToProcessTax;
			dcTran.ForeignTax = TotalToProcessTaxForeign;
			dcTran.RequiresTaxRate = false;
			dcTran.TaxRate = null;
            string newInvNum = string.Empty;
			try
			{
                // Invoice totals are written for the processed quantities. Because the document is
                // archived before the next save, OnSave leaves these values in place; here the
                // ex-rounding fields take the rounding-inclusive total.
                record.InvTotExcl = TotalToProcessExcl;
                record.InvTotTax = TotalToProcessTax;
                record.InvTotIncl = record.InvTotInclExRounding = TotalToProcessIncl;
				record.InvTotExclDEx = nettToProcessTotal;
				record.InvTotTaxDEx = taxToProcessTotal;
				record.InvTotInclDEx = grossToProcessTotal;
                record.fInvTotExclForeign = TotalToProcessExclForeign;
                record.fInvTotTaxForeign = TotalToProcessTaxForeign;
                record.fInvTotInclForeign = record.fInvTotInclForeignExRounding = TotalToProcessInclForeign;
				record.fInvTotExclDExForeign = nettToProcessTotalForeign;
				record.fInvTotTaxDExForeign = taxToProcessTotalForeign;
				record.fInvTotInclDExForeign = grossToProcessTotalForeign;
				record.InvDisc = DiscountPercent;
                // Discount amounts for this run come from the lines' to-process values before and
                // after the document discount; with no discount all four are zeroed.
                if ((Discount) != 0)
                {
                    record.InvDiscAmntEx = Utils.CurrencyRound(Detail.TotalToProcessExcl - Detail.TotalToProcessExclAfterDocumentDiscount);
                    record.InvDiscAmnt = Utils.CurrencyRound(Detail.TotalToProcessIncl - Detail.TotalToProcessInclAfterDocumentDiscount);
                    record.fInvDiscAmntExForeign = Utils.CurrencyRound(Detail.TotalToProcessExclForeign - Detail.TotalToProcessExclForeignAfterDocumentDiscount);
                    record.fInvDiscAmntForeign = Utils.CurrencyRound(Detail.TotalToProcessInclForeign - Detail.TotalToProcessInclAfterDocumentDiscountForeign);
                }
                else
                    record.InvDiscAmnt = record.InvDiscAmntEx = record.fInvDiscAmntExForeign = record.fInvDiscAmntForeign = 0;

                archID = 0;
                // The document's own row id keys the ledger transaction and line processing, and
                // later becomes OrigDocID of any outstanding remainder.
                dcTran.SetDocumentKey(archID = LongID);
                
                CancelEventArgs eventArgs = new CancelEventArgs();

                // Each hook can cancel through CancelEventArgs. Stock is posted first, per line
                // with the GL handlers attached, then the ledger transaction, then the GL batch;
                // cancelling at any point throws and the caller rolls back.
                if (processStock)
                {
                    BeforePostInventory(this, eventArgs);
                    if (eventArgs.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");

                    foreach (OrderDetail detailLine in detail)
                    {
                        detailLine.LineDetail.Single.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
                        detailLine.LineDetail.Single.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
                    }

                    this.detail.Process(archID);
                }

                if (processLedger)
                {
                    BeforePostLedger(this, eventArgs);
                    if (eventArgs.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");
                    dcTran.Post();
                    ledgerTransaction = dcTran;
                }

                BeforePostGLBatch(this, eventArgs);
                if (eventArgs.Cancel)
                    throw new EvolutionException("Order document processing was cancelled.");

                glBatch.Post();

                // Email_Sent becomes 0 for customers set to use email and 1 otherwise.
                if (account is Customer)
                    record.Email_Sent = ((Customer)Account).UseEmail ? 0 : 1;

                // The processed document itself becomes the archive; saving in that state keeps
                // the invoice totals written above, and the number it ends with is the one
                // returned.
                record.DocState = (int)DocumentState.Archived;

                this.Save();
                newInvNum = record.InvNumber;   // return next Doc no processed within transaction
				ArchiveDoc = this.Clone();
				// When any line still has an outstanding quantity, the document turns into a new
				// outstanding one. Its invoice number and, for sales, its delivery note are
				// cleared, OrigDocID points at the archived row, and each line is linked to itself
				// as its original. Detach zeroes the keys so the next Save inserts new header and
				// line rows instead of updating the archive.
				if (detailRemainsOutstanding())
				{
						record.InvNumber = string.Empty;
                        if (!(this is PurchasesDocumentBase))
                            record.DeliveryNote = string.Empty;
						record.DocState = (int)DocumentState.PartiallyProcessed;
						record.OrigDocID = archID;
					foreach (OrderDetail detailLine in detail)
					{
						detailLine.setOriginalLine(detailLine);
					}
                    this.Detach();
                    this.detail.Detach(true);
                    this.Save();
				}
			}
			catch (Exception ex)
			{
                // On failure the in-memory header is thrown away and reloaded from the stored row
                // with the same order number, type and DocState below 4, along with its lines and
                // user fields; with no such row the lines are detached. The original exception is
                // then rethrown, with IsLoading reset in the finally block.
                try
                {
                    this.IsLoading = true;
                    string ordNo = OrderNo;
                    record = new DBInvNum();  //need to throw away all properties of partially processed header
                    long id = DBInvNum.GetID(string.Format("OrderNum = '{0}' and DocType = {1} and DocState < 4", escapeSqlValue(ordNo), (int)Type));
                    if (id != -1)
                    {
                        record.Get(id);
                        detail = new OrderDetailCollection(this);

                        userDefinedFields = new UserDefinedFieldCollection(TableName.InvNum,
                                         Type, LongID); //need to reload as it was set for document in processing
                    }
                    else
                        detail.Detach(true);
                    
                    
                    throw ex;
                }
                catch (Exception ex1)
                {
                    throw ex1; 
                }
                finally 
                {
                    this.IsLoading = false;
                }
            }
            finally
            {
                this.IsProcessing = false;
            }
            
            // Reached only after success; the audit number and processed reference are read after
            // the ledger and GL postings.
            audit = Defaults.Audit;
            return newInvNum;
        }

		/// <summary>
		/// Zeroing AutoIndex makes the next Save insert a new header row; subclasses may extend
		/// this.
		/// </summary>
		protected virtual void Detach()
		{
			record.AutoIndex = 0;
		}

        /// <summary>
        /// Cancellation hooks called by OnProcess before the ledger and GL batch postings; by
        /// default nothing is cancelled.
        /// </summary>
        protected virtual void BeforePostLedger(OrderBase orderBase, CancelEventArgs e)
        {
            return;
        }
        protected virtual void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e)
        {
            return;
        }
        
		protected virtual void BeforePostInventory(OrderBase orderBase, CancelEventArgs e)
		{
            return;
		}

        /// <summary>
        /// True when any line has a nonzero quantity to process; negative quantities count as well.
        /// </summary>
        protected bool detailToProcess()
        {
            foreach (OrderDetail detailLine in detail)
			{
				if (detailLine.ToProcess != 0)
				{
					return true;
				}
			}
			return false;
        }

        /// <summary>
        /// True when any line still has a nonzero outstanding quantity, whatever its sign.
        /// </summary>
        protected bool detailRemainsOutstanding()
        {
            foreach (OrderDetail detailLine in detail)
            {
                if (Math.Abs(detailLine.Outstanding) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares absolute values so returns work too: ToProcess -5 against Outstanding -5 counts
        /// as full, while 3 against 5 does not.
        /// </summary>
        protected bool fullQtySelected()
        {
            foreach (OrderDetail detailLine in detail)
            {
                    if (Math.Abs(detailLine.ToProcess) < Math.Abs(detailLine.Outstanding))
                    {
                        return false;
                    }
            }
            return true;
        }

		/// <summary>
		/// Always throws; order documents are never deleted through this class.
		/// </summary>
		protected internal override void OnDelete()
		{
			throw new NotImplementedException("Orders cannot be deleted via the API; please delete from within SyreTra");
        }

        /// <summary>
        /// Always throws; being static it is hidden rather than overridden by the same method on a
        /// derived class.
        /// </summary>
        public static DataTable List(string criteria)
        {
            throw new NotImplementedException("OrderBase.List needs to be overridden.");
        }

        /// <summary>
        /// Selects every outstanding quantity and then processes, so nothing stays outstanding and
        /// no remainder document is created.
        /// </summary>
        public string Complete()
        {
            _SetFullQtyToProcess();
            return Process();
        }

        public string Complete(string reference)
        {
            _SetFullQtyToProcess();
            return Process(reference);
        }

        /// <summary>
        /// Sets ToProcess to Outstanding on every line; for inventory lines
        /// ConfirmMaxTransactionQty is then called on the line's stock transaction.
        /// </summary>
        public void _SetFullQtyToProcess()
        {
            foreach (OrderDetail detailLine in detail)
            {
                detailLine.ToProcess = detailLine.Outstanding;
                if (detailLine.InventoryItem != null)
                    detailLine.LineDetail.Single.ConfirmMaxTransactionQty();
            }
        }

        /// <summary>
        /// Set a user-defined field value.
        /// </summary>
        /// <param name="fieldName">The field key or field name</param>
        /// <param name="fieldValue">The field value</param>
        public void SetUserField(string fieldName, object fieldValue)
        {
            // The field is looked up by key or name through the lazily built collection and saved
            // with the document in OnSave.
            UserDefinedFields[fieldName].Value = fieldValue;
        }

        /// <summary>
        /// Get a user-defined field value.
        /// </summary>
        /// <param name="fieldName">The field key or field name</param>
        ///  <returns>The field value</returns>
        public object GetUserField(string fieldName)
        {
            return UserDefinedFields[fieldName].Value;
        }

        /// <summary>
        /// Works off the cent-level difference between the document discount and the discount the
        /// lines carry after rounding. Line adjustments are reset, then 0.01 at a time (same sign
        /// as the difference) is taken from lines starting at the last, looping until the home and
        /// foreign differences are covered. With a difference of 0.02 over three lines, the last
        /// two lines each get -0.01.
        /// </summary>
        internal void DistributeDiscountVariance()
        {
            for (int i = Detail.Count - 1; i > 0; i--)
            {
                Detail[i].DiscountAdjustmentForeign = Detail[i].DiscountAdjustment = 0;
            }

            if (Detail.Count == 0)
                return;

            // Both differences are fixed before the loop, so adjusting lines inside it does not
            // change the target.
            double discountLeft = Utils.CurrencyRound(Discount - DiscountToProcess);
            double discountLeftForeign = Utils.CurrencyRound(DiscountForeign - DiscountToProcessForeign);

            double discountDist = 0;
            double discountDistForeign = 0;

            // Accumulated steps are compared after currency rounding so floating-point drift
            // cannot add an extra pass.
            while (Math.Abs(discountLeft) > Math.Abs(Utils.CurrencyRound(discountDist)) || Math.Abs(discountLeftForeign) > Math.Abs(Utils.CurrencyRound(discountDistForeign)))
            {
                for (int i = Detail.Count - 1; i >= 0; i--)
                {
                    double discountStep = 0;
                    if (Math.Abs(discountLeft) > Math.Abs(Utils.CurrencyRound(discountDist)))
                    {
                        // Equals +0.01 or -0.01 by the sign of the difference; the guard above
                        // ensures the difference is not zero here.
                        discountStep = Utils.CurrencyRound(Math.Abs(discountLeft) / discountLeft * 0.01);
                        Detail[i].DiscountAdjustment -= discountStep;
                        discountDist += discountStep;
                    }
                    if (Math.Abs(discountLeftForeign) > Math.Abs(Utils.CurrencyRound(discountDistForeign)))
                    {
                        discountStep = Utils.CurrencyRound(Math.Abs(discountLeftForeign) / discountLeftForeign * 0.01);
                        Detail[i].DiscountAdjustmentForeign -= discountStep;
                        discountDistForeign += discountStep;
                    }
                    // Stops mid-pass once both differences are covered, so later lines in that
                    // pass get nothing.
                    if (Math.Abs(discountLeft) <= Math.Abs(Utils.CurrencyRound(discountDist)) && Math.Abs(discountLeftForeign) <= Math.Abs(Utils.CurrencyRound(discountDistForeign)))
                        break;
                }
            }
        }

        internal void ValidateCheckOut(long id)
        {
            // Throws when another agent has the document checked out, naming the holder as the two
            // parts of the lock owner joined by a backslash.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> u1 = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string tmpCheckoutStr = u1.Key + "\\" + u1.Value;
                throw new EvolutionException("Document is already checked out to '{0}'", tmpCheckoutStr);
            }
        }
        /// <summary>
        /// Added 03 Aug 2007: Locks in tax rate per line
        /// </summary>
        private void ValidateLineTaxType()
        {
            // Lines are numbered from 1 in the message; a null tax type and one with ID 0 are both
            // rejected.
            if (Detail != null)
            {
                if (Detail.Count > 0)
                {
                    int lineCount = 0;
                    foreach (OrderDetail l in Detail)
                    {
                        lineCount = lineCount + 1;
                        if (l.TaxType == null)
                            throw new EvolutionException("Line {0}: No Tax Type specified.", lineCount);
                        if (l.TaxType.ID == 0)
                            throw new EvolutionException("Line {0}: No Tax Type specified.", lineCount);
                    }
                }
            }
        }
        /// <summary>
        /// Matches on the document's account when there is one, a customer with the same ID, or
        /// else on its prospect; with neither the opportunity is accepted.
        /// </summary>
        protected internal bool IsValidSalesOppotunity(Opportunity op)
        {
            if (Account != null)
                return ((op.Account is Customer) && (Account.ID == op.Account.ID));
            else if  (Prospect != null)
                return ((op.Account is Prospect) && (Prospect.ID == op.Account.ID));
            else 
                return true;
        }

        /// <summary>
        /// Shallow copy with the record, lines and user fields copied separately, so changes to
        /// them do not affect the source. AutoIndex 0 makes saving the copy insert a new row, and
        /// the copied lines are re-pointed at the copy; other reference fields such as account,
        /// currency and glBatch stay shared with the source.
        /// </summary>
        internal virtual OrderBase Clone()
        {
            OrderBase d = (OrderBase)this.MemberwiseClone();
            d.record = (DBInvNum)record.Clone();
            d.record.AutoIndex = 0;

            d.detail = (OrderDetailCollection)detail.Clone();
            d.detail.UpdateOwner(d);

            d.userDefinedFields = (UserDefinedFieldCollection)userDefinedFields.Clone();

            return d;
        }
        #endregion

        #region  Order Processing Event Extensions

        /// <summary>
        /// Hook for derived classes before a line is added; it can cancel through CancelEventArgs,
        /// and here it does nothing.
        /// </summary>
        internal virtual void BeforeAddDetail(OrderDetail detailRecord, CancelEventArgs e)
        {
        }

        #endregion

    }
}
