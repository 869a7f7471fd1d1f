using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// <para>Provides a base set of functional features for retail sales and return dockets.</para>
	/// </summary>
	public abstract class RetailDocketBase : BranchedRecordBase
	{
		protected DrCrAccount	    			account;
        protected DeliveryMethod				deliveryMethod;
		protected Priority						orderPriority;
		protected Project						project;
		protected OrderStatus					orderStatus;
		protected Currency						currency;
		protected RetailDocketDetailCollection	detail;
		protected RetailTenderCollection        tender;
		protected SettlementTerms     			settlementTerms;
        protected Prospect                      prospect;
        protected TaxRate                       taxType;
        protected RetailDocumentType            retailDocumentType;
        protected Agent                         agent;
        protected RetailTill                    till;
        protected AgentSession                  session;

		internal  bool     RequiresOrderNo	= false;
		internal  bool     RequiresUnexpiredLot = false;
        internal  bool     RequiresSellingLot = false;
        internal  bool     RequiresPurchaseLot = false;
        internal  bool     RequiresExistingLot = true;
        protected long     archID;

		internal  PropertyDirection	DiscountDirection = PropertyDirection.Percentage;
		internal  bool     DiscountChanging = false;
        protected internal bool processingAdditionalCosts = false;
		private   string   audit;
        
		protected DrCrTransaction dcTran;
        internal DrCrTransaction ledgerTransaction;
        internal RetailDocketBase ArchiveDoc = null;
        protected RetailDocketBase originalDocument;

        protected internal bool processLedger = true;
        protected internal bool processStock = true;
        protected internal GLBatch glBatch = new GLBatch();

        public static TaxMode DefaultTaxMode
        {
            get { return TaxMode.Exclusive;}
        }

        public abstract RetailDocketBase OriginalDocument { get; }

        protected abstract void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

        protected abstract void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

        internal abstract double OnRoundSellingPrice(double value);

        internal virtual bool RequiresLotStock
        {
            get { return true; }
        }

        public bool IsLoading { get; internal set; }

        /// <summary>
        /// Flags that the document is being processed at that moment.
        /// </summary>
        public bool IsProcessing { get; internal set; }

        /// <summary>
        /// Only lines that have not been processed are changed. Posted lines keep the project they
        /// were posted with.
        /// </summary>
        protected internal void cascadeProject()
        {
            foreach (RetailDocketDetail detail in this.Detail)
            {
                if (detail.Processed == 0)
                    detail.Project = this.Project;
            }
        }

        protected internal void cascadeTaxRate()
        {
            foreach (RetailDocketDetail detail in this.Detail)
            {
                if (detail.Processed == 0)
                    detail.TaxType = this.TaxType;
            }
        }

        /// <summary>
        /// Recalculates tax on lines that have not been processed after an exchange rate change.
        /// Processed lines keep their posted values.
        /// </summary>
        protected internal void cascadeForeignValues()
        {
            foreach (RetailDocketDetail detail in this.Detail)
            {
                if (detail.Processed == 0)
                {
                    detail.calculateTotalTax();
                    detail.calculateTaxToProcess();
                }
            }
        }
		
		public string Audit { get { return audit;} }
		internal DBInvNum	record = new DBInvNum();
		
		protected Address	deliverTo = new Address(); 
		protected Address	invoiceTo = new Address();

		/// <summary>
		/// Initializes new order object.
		/// </summary>
		protected internal RetailDocketBase()
		{
			detail = new RetailDocketDetailCollection(this);
            tender = new RetailTenderCollection(this);
			initialise();
		}
		

        /// <summary>
        /// Initializes an order instance from the specified order ID.
        /// </summary>
        /// <param name="id">ID corresponding with the ID in the database</param>
        protected internal RetailDocketBase(long id)
		{
			// Retrieve.
			_Get(id);
		}

        /// <summary>
        /// Initializes an order instance from the specified order invNumber and Type.
        /// </summary>
        protected internal RetailDocketBase(string invNumber, DocumentType documentType, RetailDocumentType retailDocumentType)
            : this(invNumber, documentType, retailDocumentType, string.Empty, -1)
		{
		}

        /// <summary>
        /// Initializes an order instance from the specified order identifier and Type.
        /// </summary>
        protected internal RetailDocketBase(string invNumber, DocumentType documentType, RetailDocumentType retailDocumentType, string invNumber2, int documentFlag)
		{
			// An empty number cannot match a document, so it is rejected before any query runs.
			if (invNumber.Length == 0)
				throw new EvolutionException("Order number cannot be an empty string.");

            record = new DBInvNum();
			// Only states 1 and 3 are searched. Single quotes are doubled, because the number is
			// embedded in SQL text.
			string criteria = string.Format("DocType = {1} and InvNumber = '{0}' and DocState in (1, 3)", invNumber.Replace("'", "''"), (int)documentType);
            // A flag of -1 means the document flag is not filtered.
            if (documentFlag != -1)
                criteria = criteria + string.Format(" and DocFlag = '{0}'", documentFlag);

            long id = DBInvNum.GetID(criteria);

            if (id == -1)
            {
                if (documentFlag == -1)
                    throw new EvolutionException("Unprocessed order document '{0}' not found", invNumber);
                else if (this is RetailSalesDocket)
                {
                    throw new EvolutionException("Unprocessed supplier invoice not found. Order #: {0}; GRV #: {1}",
                        invNumber,
                        invNumber2);
                }
            }

			_Get(id);
		}
		
		/// <summary>
		/// IsLoading is held for the whole load, so setters called while the lines are built skip
		/// their side effects. The finally block resets it even when loading fails.
		/// </summary>
		internal void _Get(long id)
		{
            try
            {
                IsLoading = true;
                record.Get(id);
                // Retrieve order lines.
                detail = new RetailDocketDetailCollection(this);
                tender = new RetailTenderCollection(this);

                // When tax is not calculated per line, the document tax type comes from the first
                // line.
                if (!Defaults.STDefaults.bCalculateTaxPerLine && detail.Count > 0)
                    taxType = detail[0].TaxType;

                DistributeDiscountVariance();
            }
            finally
            {
                IsLoading = false;
            }
        }
		
		/// <summary>
		/// Initializes the order object.
		/// </summary>		
		protected internal virtual void initialise()
		{
			// The defaults for a new docket: tax per line, tax-exclusive prices, home currency at
			// rate 1, and all dates set to today with no time.
			record.bTaxPerLine	 = true;
			record.TaxInclusive	 = false;
			record.fExchangeRate = 1;
			record.DueDate = record.DeliveryDate = record.InvDate = record.OrderDate = System.DateTime.Today;
			record.DocState = (int)DocumentState.Unprocessed;
			record.DocVersion = 1;
            record.Email_Sent = 1;
            record.AutoIndex = 0;
			record.OrderNum = string.Empty;
            // This goes through the TaxMode setter, so the lines take the mode too. There are none
            // yet in the constructor.
            this.TaxMode = DefaultTaxMode;
            defaultTaxRate();
        }

        /// <summary>
        /// Returns the collection of User Defined Fields
        /// </summary>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return record.Fields; }
        }

        /// <summary>
        /// Returns the collection of User Defined Fields
        /// </summary>
        public FieldCollection UserFields
        {
            get { return record.UserFields; }
        }

        internal SerialNumberLocation DefaultSerialNumberLocation
        {
            get
            {
                if (this is RetailSalesDocket)
                    return SerialNumberLocation.InStock;
                else if (this is RetailCreditNoteDocket)
                    return SerialNumberLocation.Customer;

                return SerialNumberLocation.Unknown;
            }
        }

        /// <summary>
        /// Gets the short identifier of the instance.
        /// </summary>
        public override int ID
		{
			get{ return Convert.ToInt32(record.AutoIndex);}
		}

        /// <summary>
        /// Gets the long identifier of the instance.
        /// </summary>
        public override long LongID
        {
            get{ return record.AutoIndex;}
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
		/// Gets the document type for the retail document.
		/// </summary>
		public DocumentType Type
		{
			get{ return (DocumentType)record.DocType;}
		}

        /// <summary>
        /// Gets the document type for the retail document.
        /// </summary>
        public RetailDocumentType RetailDocumentType
        {
            get { return this.retailDocumentType; }
        }

		/// <summary>
		/// Gets/sets the state that the document is in.
		/// </summary>
		public DocumentState State
		{
            get { return (DocumentState)record.DocState; }
            internal set { record.DocState = (int)value; }
        }

        /// <summary>
        /// Gets the version of the document.
        /// </summary>
        public int Version
        {
            get{ return record.DocVersion;}
        }

        /// <summary>
        /// Gets/sets the unique business key for this document.
        ///<para/>
        /// For sales invoices this is the invoice number.
        /// For sales credit notes this is the credit number.
        /// For sales deliver notes this is the deliver note number.
        /// For sales quotes this is the quote number.
        /// For sales orders this is the order number.
        /// For purchase quotes this is the quote.
        /// For purchase orders this is the order number.
        /// For purchase invoices this is the supplier invoice number.
        /// For purchase credit nots this is the supplier credit number.
        /// </summary>
		public string Reference
		{
			get{ return record.InvNumber;}
        }

        /// <summary>
        /// Gets/sets a string associated with a 'second' unique business key for this document.
        ///<para/>
        /// For sales invoices this is the invoice number.
        /// For sales credit notes this is the credit number.
        /// For sales deliver notes this is the credit number.
        /// For sales quotes this is empty.
        /// For sales orders this is the credit number.
        /// For purchase quotes this is empty.
        /// For purchase orders this is empty.
        /// For purchase invoices this is the supplier invoice number.
        /// For purchase credit nots this is the supplier credit number.
        /// </summary>
        public string Reference2
        {
            get { return record.DeliveryNote; }
        }

		/// <summary>
		/// Gets/sets the account responsible for the document.
		/// </summary>
		public DrCrAccount Account
		{
			get
			{
				// The customer is loaded lazily, only for retail dockets and only when an ID is
				// set.
				if (account == null && record.AccountID != 0)
				{
					if (Type == DocumentType.RetailDocket)
						account = new Customer(record.AccountID);
				}
				return account;
			}
			set
			{
                // Unsaved objects are rejected before anything is changed, so a rejected value
                // leaves the document as it was.
                RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);
                

                if (value == null)
				{
					record.AccountID = 0;
					account = null;
					return;
				}

				// Retail dockets only accept accounts-receivable accounts.
				if (Type == DocumentType.RetailDocket && value.Module != Module.AR)
                    throw new EvolutionException("Sales documents expect AR accounts");

				record.AccountID = value.ID;
				account = value;

                // A new account resets the currency, and through that the exchange rate, which is
                // read for InvoiceDate. Set the invoice date before the account to get the rate
                // for that date.
                defaultCurrency();
                defaultSettlementTerms();
			}
		}

        private void defaultCurrency()
        {
            if (Account != null)
                Currency = Account.Currency;
            else
                Currency = null;
        }

        private void defaultSettlementTerms()
        {
            // When the account has no terms, the current terms stay as they are.
            if (Account != null)
                SettlementTerms = Account.DefaultSettlementTerms;
        }

        private void defaultTaxRate()
        {
            // The default tax rate depends on whether the docket is a sale or a credit note.
            if (this is RetailSalesDocket)
                this.taxType = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
            else if (this is RetailCreditNoteDocket)
                this.taxType = new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
        }

		private void defaultExchangeRate()
		{
			// The selling rate for the invoice date is used. Home-currency accounts use 1.
			if (Account != null && Account.Currency != null)
				ExchangeRate = Account.Currency.Rates[this.InvoiceDate].SellingRate;
			else
				ExchangeRate = 1;
		}

        /// <summary>
        /// Gets the ledger transaction associated with this order.
        /// </summary>
        public DrCrTransaction LedgerTransaction
        {
            get { return ledgerTransaction; }
        }

		/// <summary>
		/// Gets/sets the terms of settlement for the order.
		/// </summary>
		public SettlementTerms SettlementTerms
		{
			get
			{
				if (settlementTerms == null && record.iInvSettlementTermsID > 0)
					settlementTerms = new SettlementTerms(record.iInvSettlementTermsID);

				return settlementTerms;
			}
			set
			{
				RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
					record.iInvSettlementTermsID = 0;
				else
					record.iInvSettlementTermsID = value.ID;

				settlementTerms = value;
			}
		}

        /// <summary>
        /// Gets/sets the ID of the terms of settlement for the invoice.
        /// </summary>
        public int SettlementTermsID
        {
            get { return record.iInvSettlementTermsID; }
            set {
                // Setting the ID clears the cached object, so the next read loads the new one. The
                // same pattern applies to the other ID properties.
                if (value != record.iInvSettlementTermsID)
                {
                    record.iInvSettlementTermsID = value;
                    settlementTerms = null;
                }
            }

        }
        /// <summary>
        /// Gets/sets the prospect on which the order is created for.
        /// </summary>
        public Prospect Prospect
        {
            get
            {
                if (prospect == null && record.iProspectID > 0)
                    prospect = new Prospect(record.iProspectID);

                return prospect;
            }
            set
            {
                RejectUnsaved(value);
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
                if (value != record.iProspectID)
                {
                    record.iProspectID = value;
                    prospect = null;
                }
            }

        }
        /// <summary>
        /// Gets/sets the rep responsible for the order.
        /// </summary>
		public Agent Agent
		{
            get
            {
                if (agent == null && record.iINVNUMAgentID > 0)
                    agent = new Agent(record.iINVNUMAgentID);

                return agent;
            }
            set
            {
                RejectUnsaved(value);

                ValidateTransactionCompatibility(value, this);

                if (value == null)
                {
                    record.iINVNUMAgentID = 0;
                    agent = null;
                    return;
                }

                // The agent is stored before the session check, so when that check throws, the
                // document already refers to the new agent.
                record.iINVNUMAgentID = value.ID;
                agent = value;

                // An agent without an open session (ID 0) cannot be placed on a docket.
                if (Session.ID == 0)
                    throw new EvolutionException("No valid agent session exists for this agent.");
            }
        }

		/// <summary>
		/// Gets/sets the rep responsible for the order.
		/// </summary>
		public int AgentID
		{
			get{ return record.iINVNUMAgentID;}
			set
			{
                if (value != record.iINVNUMAgentID)
                {
                    record.iINVNUMAgentID = value;
                    agent = null;
                }
			}
		}

        public AgentSession Session
        {
            get {
                // Builds a new session object on each read while an agent is set.
                if (this.AgentID > 0)
                    session = new AgentSession(false, this.Agent);
                
                return session; 
            }
        }

        public RetailTill Till
        {
            get 
            { 
                if(till==null && record.TillID>0)
                    till = new RetailTill(record.TillID);

                return till; 
            }
            set
            {
                RejectUnsaved(value);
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
                if(value!=record.TillID)
                {
                    record.TillID=value;
                    till=null;
                }
            }
        }

		/// <summary>
		/// <para>Gets/sets the account ID defining the customer associated with the ID.</para>
		/// </summary>        
		public int AccountID
		{
			get{ return record.AccountID;}
			set
			{
				record.AccountID = value;
				
				// Unlike the Account setter, this assigns the ID without checks and does not
				// default the currency or terms.
				if (Type == DocumentType.RetailDocket)
					account = new Customer(record.AccountID);
			}
        }


		/// <summary>
		/// <para>Gets/sets the order description line.</para>
		/// </summary>        
        public string Description
		{
			get{ return record.Description;}
			set{ record.Description = value;}
		}

		/// <summary>
		/// <para>Gets/sets the invoice/credit/deliver note date.</para>
		/// </summary>        
		public System.DateTime InvoiceDate
		{
			get{ return record.InvDate;}
            // Only the date part is stored, and the same applies to the other date setters.
            set { record.InvDate = value.Date; }
		}

		/// <summary>
		/// <para>Gets/sets whether tax is calculated on every order line.</para>
		/// </summary>        
        public bool ApplyTaxPerLine
		{
			get{ return record.bTaxPerLine;}
			set{ record.bTaxPerLine = value;}
		}

        /// <summary>
        /// <para>Gets/sets the default tax rate ID applied to an order line.</para>
        /// </summary>        
        public TaxRate TaxType
        {
            get { return taxType; }
            set 
            {
                // The tax type is fixed once any line has been processed.
                if (detail.LastProcessCount > 0)
                    throw new EvolutionException("The Tax Rate Cannot be changed as some lines have already been processed.");

                taxType = value;
                // The new rate is copied to every line that has not been processed.
                cascadeTaxRate();
            }
        }

        /// <summary>
        /// <para>Gets/sets the order date for the invoice.</para>
        /// </summary>        
        public System.DateTime OrderDate
		{
			get{ return record.OrderDate;}
            set { record.OrderDate = value.Date; }
		}

        /// <summary>
        /// <para>Gets/sets the due date for the invoice.</para>
        /// </summary>        
        public System.DateTime DueDate
		{
			get{ return record.DueDate;}
            set { record.DueDate = value.Date; }
		}

		/// <summary>
		/// <para>Gets/sets the delivery date for the invoice.</para>
		/// </summary>        
		public System.DateTime DeliveryDate
		{
			get{ return record.DeliveryDate;}
            set { record.DeliveryDate = value.Date; }
		}

		/// <summary>
		/// <para>Gets/sets whether the total amount for the invoice is inclusive of tax.</para>
		/// </summary>        
        public TaxMode TaxMode
		{
			get
			{
				if (record.TaxInclusive == false)
					return TaxMode.Exclusive;

				return TaxMode.Inclusive;
			}
			set
			{
				// The mode is pushed to every line, but only when it actually changes.
				if (value != this.TaxMode)
				{
					record.TaxInclusive = (value == TaxMode.Inclusive);

					foreach (RetailDocketDetail detail in this.Detail)
                        detail.TaxMode = value;
				}
			}
		}

		/// <summary>
		/// Gets/sets the delivery address.
		/// </summary>
		public Address DeliverTo
		{
			get
			{
                // The address object is refreshed from the record on each read, and the same
                // instance is returned each time.
                deliverTo.Line1			= record.Address1;
				deliverTo.Line2			= record.Address2;
				deliverTo.Line3			= record.Address3;
				deliverTo.Line4			= record.Address4;
				deliverTo.Line5			= record.Address5;
				deliverTo.PostalCode	= record.Address6;
				return deliverTo;
			}
			set
			{
				// Keeps a reference to the caller's object and copies its fields into the record.
				// Later changes to that object reach the record only when it is assigned again.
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
		/// Gets/sets the invoice address, used when issuing statements, etc.
		/// </summary>
		public Address InvoiceTo
		{
			get
			{
				invoiceTo.Line1			= record.PAddress1;
				invoiceTo.Line2			= record.PAddress2;
				invoiceTo.Line3			= record.PAddress3;
				invoiceTo.Line4			= record.PAddress4;
				invoiceTo.Line5			= record.PAddress5;
				invoiceTo.PostalCode	= record.PAddress6;

				return invoiceTo;
			}
			set
			{
				invoiceTo					= value;

                record.PAddress1			= invoiceTo.Line1;
				record.PAddress2			= invoiceTo.Line2;
				record.PAddress3			= invoiceTo.Line3;
				record.PAddress4			= invoiceTo.Line4;
				record.PAddress5			= invoiceTo.Line5;
				record.PAddress6			= invoiceTo.PostalCode;

			}
		}

		/// <summary>
		/// <para>Gets/sets the order number.</para>
		/// </summary>
		public string OrderNo
		{
			get{ return record.OrderNum;}
			set
			{
				// Assigning the same value is allowed even after saving.
				if (value == record.OrderNum)
					return;
                // The number is fixed once the document has a row ID.
                if (record.AutoIndex != 0)
					throw new EvolutionException("Order numbers cannot be changed once the order has been saved.");

				record.OrderNum = value;
			}
		}

        /// <summary>
        /// Gets/sets the delivery method ID for the invoice.
        /// </summary>
        public int DeliveryMethodID
        {
            get { return record.DelMethodID; }
            set
            {
                record.DelMethodID = value;
            }
        }

		/// <summary>
		/// <para>Gets/sets the delivery method for the order.</para>
		/// </summary>
		public DeliveryMethod DeliveryMethod
		{
			get
			{
				if (deliveryMethod == null && record.DelMethodID > 0)
					deliveryMethod = new DeliveryMethod(record.DelMethodID);

				return deliveryMethod;
			}
			set
			{
				RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);

                if (value == null)
					record.DelMethodID = 0;
				else
					record.DelMethodID = value.ID;

				deliveryMethod = value;
			}
		}

		/// <summary>
		/// <para>Gets/sets the order message number/line one.</para>
		/// </summary>
		public string MessageLine1
		{
			get{ return record.Message1;}
			set{ record.Message1 = value;}
		}

		/// <summary>
		/// <para>Gets/sets the order message number/line two.</para>
        /// </summary>
		public string MessageLine2
		{
			get{ return record.Message2;}
			set{ record.Message2 = value;}
		}

		/// <summary>
		/// <para>Gets/sets the order message number/line three.</para>
        /// </summary>
		public string MessageLine3
		{
			get{ return record.Message3;}
			set{ record.Message3 = value;}
        }

        public int ProjectID
        {
            get { return record.ProjectID; }
            set
            {
                if (record.ProjectID != value)
                {
                    project = null;
                    record.ProjectID = value;
                    // Only lines that have not been processed take the new project.
                    cascadeProject();
                }
            }
        }
		/// <summary>
		/// Gets/sets the project for the order.
		/// </summary>
		public Project Project
		{
			get
			{
				if (project == null && record.ProjectID > 0)
					project = new Project(record.ProjectID);

				return project;
			}
			set
			{
				RejectUnsaved(value);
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
		/// Gets/sets the order status ID.
		/// </summary>
		public int OrderStatusID
		{
			get{ return record.OrderStatusID;}
			set{ record.OrderStatusID = value;}
		}

		/// <summary>
		/// <para>Gets/sets the order status for the order.</para>
		/// </summary>
		public OrderStatus OrderStatus
		{
			get
			{
				if (orderStatus == null && record.OrderStatusID > 0)
					orderStatus = new OrderStatus(record.OrderStatusID);

				return orderStatus;
			}
			set
			{
				orderStatus = value;
				record.OrderStatusID = orderStatus.ID;
			}
		}

        /// <summary>
        /// Gets/sets the order priority ID.
        /// </summary>
        public int OrderPriorityID
        {
            get { return record.OrderPriorityID; }
            set { record.OrderPriorityID = value; }
        }

        /// <summary>
        /// <para>Gets/sets the order status for the order.</para>
        /// </summary>
        public Priority OrderPriority
        {
            get
            {
                if (orderPriority == null && record.OrderPriorityID > 0)
                    orderPriority = new Priority(record.OrderPriorityID);

                return orderPriority;
            }
            set
            {
                orderPriority = value;
                record.OrderPriorityID = orderPriority.ID;
            }
        }

        /// <summary>
        /// <para>Gets/sets an external order number.</para>
        /// </summary>
        public string ExternalOrderNo
        {
            get { return record.ExtOrderNum; }
            set { record.ExtOrderNum = value; }
        }

		/// <summary>
        /// Gets/sets the foreign currency ID.
		/// </summary>
        public int CurrencyID
        {
            get { return record.ForeignCurrencyID; }
        }

        /// <summary>
        /// Gets/sets the foreign currency.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if (currency == null && record.ForeignCurrencyID > 0)
                    currency = new Currency(record.ForeignCurrencyID);

                return currency;
            }
            internal set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.ForeignCurrencyID = 0;
                else
                    record.ForeignCurrencyID = value.ID;

                currency = value;
                defaultExchangeRate();
            }
        }

        /// <summary>
        /// Gets/sets the exchange rate used when converting from foreign currency to home currency.
        /// </summary>
        public double ExchangeRate
        {
            get
            {
                // A stored rate of 0 is read as 1.
                if (record.fExchangeRate == 0)
                    return 1;

                return record.fExchangeRate;
            }
            set
            {
                // Only a foreign-currency document may use a rate other than 1.
                if (value != 1 && this.Currency == null)
                    throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");

                TransactionBase.ValidateExchangeRate(value);
                // The rate is rounded before it is stored, and the lines then recalculate their
                // tax from the stored rate.
                record.fExchangeRate = Utils.ExchangeRateRound(value);

                cascadeForeignValues();
            }
        }

		/// <summary>
		/// <para>Gets/sets the number of times the order has been printed.</para>
		/// </summary>
		public int PrintCount
		{
			get{ return record.iDocPrinted;}
            set
            {
                // The print count can only go up. Setting the same value throws as well.
                if (value > record.iDocPrinted)
                    record.iDocPrinted = value;
                else
                    throw new EvolutionException("Print count cannot be reduced");
            }
		}

		/// <summary>
		/// <para>Gets/sets the tax number.</para>
		/// </summary>
		public string TaxNumber
		{
			get{ return record.cTaxNumber;}
			set{ record.cTaxNumber = value;}
		}


		/// <summary>
		/// <para>Gets the details for the order.</para>
		/// </summary>
		public RetailDocketDetailCollection Detail
		{
			get{ return detail;}
		}

        /// <summary>
        /// <para>Gets the tender lines for the invoice.</para>
        /// </summary>
        public RetailTenderCollection Tender
        {
            get { return tender; }
        }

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
		/// <para>Gets/sets the discount amount.  Get excludes tax in the discount calculation.</para>
		/// </summary>
        public double Discount
		{
			// The percentage form applies the percentage to the nett amount being processed. For
			// example, 200.00 at 12.5% gives 25.00.
			get
			{
				if (DiscountDirection == PropertyDirection.Percentage)
					return Utils.CurrencyRound(nettToProcessTotal * DiscountPercent / 100.0);

                return Utils.CurrencyRound(record.OrdDiscAmnt);
			}
			set
			{
				record.OrdDiscAmnt = value;

				// DiscountChanging stops the Discount and DiscountForeign setters from calling
				// each other without end. The setter that is called directly sets the other amount
				// and the percentage.
				if (!DiscountChanging)
				{
					DiscountChanging		= true;
					DiscountDirection		= PropertyDirection.Value;
					// The home amount is converted to foreign currency at the document rate.
					DiscountForeign			= Utils.ToCurrency(value, this.ExchangeRate);
					DiscountPercent			= nettToProcessTotal == 0 ? 0 : (value * 100)/nettTotal;
					DiscountChanging		= false;
				}
			}
		}

		/// <summary>
		/// <para>Gets/sets the foreign discount amount.  Get excludes tax in the discount calculation.</para>
		/// </summary>
		public double DiscountForeign
		{
			get
			{
				if (DiscountDirection == PropertyDirection.Percentage)
					return Utils.CurrencyRound(nettToProcessTotalForeign * DiscountPercent / 100.0);

                return Utils.CurrencyRound(record.fOrdDiscAmntForeign);
			}
			set
			{
				record.fOrdDiscAmntForeign = value;

				if (!DiscountChanging)
				{
					DiscountChanging		= true;
					DiscountDirection		= PropertyDirection.Value;
					Discount				= Utils.FromCurrency(value, this.ExchangeRate);
					DiscountPercent			= nettToProcessTotalForeign == 0 ? 0 : (value * 100)/nettTotalForeign;
					DiscountChanging		= false;
				}
			}
		}

		/// <summary>
		/// <para>Gets/sets the discount percentage.  Get excludes tax in the discount calculation.</para>
		/// </summary>
		public double DiscountPercent
		{
			get{ return record.InvDisc;}
			set
			{
				// The percentage is kept to five decimals, for example 12.3456789 becomes
				// 12.34568. The cent spread between lines is then recalculated.
				record.InvDisc = Utils.Round(value, 5, MidpointRounding.AwayFromZero);

				// Setting the percentage directly makes the percentage the source of truth again.
				// A percentage set from inside an amount setter leaves the amount as the source of
				// truth.
				if (!DiscountChanging)
					DiscountDirection = PropertyDirection.Percentage;
				
				DistributeDiscountVariance();
			}
		}

		/// <summary>
		/// Gets the discount on the last processed amount.
		/// </summary>
        public double DiscountLastProcessed
		{
			get{ return record.InvDiscAmntEx;}
		}

		/// <summary>
		/// Gets the flat discount on lines to process.
		/// </summary>
		public double DiscountToProcess
		{
			// This is the discount on the lines being processed, taken as the gap between the nett
			// amount and the amount after the discount.
			get { return Utils.CurrencyRound(nettToProcessTotal - TotalToProcessExcl);}
		}

		/// <summary>
		/// Gets the flat discount on lines to process.
		/// </summary>
		internal double DiscountToProcessForeign
		{
			get { return Utils.CurrencyRound(nettToProcessTotalForeign - TotalToProcessExclForeign);}
		}

        /// <summary>
        /// Calculates a discounted value from an original using a percentage discount.
        /// </summary>
        internal double ApplyDiscount(double originalValue)
        {
            // For example, 100 at 15% gives 85. The result is not rounded, so use
            // ApplyDiscountCurrency for amounts that are stored.
            return originalValue * (1 - DiscountPercent/100);
        }

        internal double ApplyDiscountCurrency(double originalValue)
        {
            return Utils.CurrencyRound(ApplyDiscount(originalValue));
        }


		private double nettTotal					{ get{ return Detail.TotalExcl;}}
		private double nettTotalForeign				{ get{ return Detail.TotalExclForeign;}}
		
		protected double nettOutstTotal				{ get{ return Detail.TotalOutstandingExcl;}}
		protected double nettOutstTotalForeign		{ get{ return Detail.TotalOutstandingExclForeign;}}

		protected double nettToProcessTotal			{ get{ return Detail.TotalToProcessExcl;}}
		protected double nettToProcessTotalForeign	{ get{ return Detail.TotalToProcessExclForeign;}}
		
		protected double nettLastProcessTotal		{ get{ return Detail.TotalLastProcessExcl;}}
		protected double nettLastProcessTotalForeign{ get{ return Detail.TotalLastProcessExclForeign;}}


		/// <summary>
		/// The gross totals are nett plus tax before the document discount, rounded to the cent.
		/// </summary>
		protected double grossTotal					{ get{ return Utils.CurrencyRound(nettTotal + taxTotal);}}
		protected double grossTotalForeign			{ get{ return Utils.CurrencyRound(nettTotalForeign + taxTotalForeign);}}

		protected double grossOutstTotal			{ get{ return Utils.CurrencyRound(nettOutstTotal + taxOutstTotal);}}
		protected double grossOutstTotalForeign		{ get{ return Utils.CurrencyRound(nettOutstTotalForeign + taxOutstTotalForeign);}}

		protected double grossToProcessTotal        { get { return Utils.CurrencyRound(nettToProcessTotal + taxToProcessTotal); } }
		protected double grossToProcessTotalForeign { get { return Utils.CurrencyRound(nettToProcessTotalForeign + taxToProcessTotalForeign); } }

        protected double grossLastProcessTotal       { get { return Utils.CurrencyRound(nettLastProcessTotal + taxLastProcessTotal); } }
        protected double grossLastProcessTotalForeign{ get { return Utils.CurrencyRound(nettLastProcessTotalForeign + taxLastProcessTotalForeign); } }

		protected double taxTotal					{ get{ return Detail.TotalTax;}}
		protected double taxTotalForeign			{ get{ return Detail.TotalTaxForeign;}}

		protected double taxOutstTotal				{ get{ return Detail.TotalOutstandingTax;}}
		protected double taxOutstTotalForeign		{ get{ return Detail.TotalOutstandingTaxForeign;}}

		protected double taxToProcessTotal			{ get{ return Detail.TotalToProcessTax;}}
		protected double taxToProcessTotalForeign	{ get{ return Detail.TotalToProcessTaxForeign;}}

		protected double taxLastProcessTotal		{ get{ return Detail.TotalLastProcessTax;}}
		protected double taxLastProcessTotalForeign	{ get{ return Detail.TotalLastProcessTaxForeign;}}

        protected double lineAdditionalCostTotal    { get { return Detail.TotalAdditionalCost; } }


		/// <summary>
		/// <para>Gets the foreign discount adjusted (distributed discount variance) total.</para>
		/// </summary>
		public double TotalDiscountAdjustedForeign
		{
            get { return Utils.CurrencyRound(Detail.TotalDiscountAdjustmentForeign); }
		}
		
		/// <summary>
		/// <para>Gets the discount adjusted (distributed discount variance) total.</para>
		/// </summary>
		public double TotalDiscountAdjusted
		{
            get { return Utils.CurrencyRound(Detail.TotalDiscountAdjustment); }
		}
		
		/// <summary>
		/// <para>Gets the total amount excluding tax.</para>
		/// </summary>
		public double TotalExcl { get { return Utils.CurrencyRound(Detail.TotalExclAfterDocumentDiscount); } }

		/// <summary>
		/// <para>Gets the foreign total amount excluding tax.</para>
		/// </summary>
		public double TotalExclForeign { get { return Utils.CurrencyRound(Detail.TotalExclAfterDocumentDiscountForeign); } }

		/// <summary>
		/// <para>Gets the total amount for tax.</para>
		/// </summary>
        public double TotalTax { get { return Utils.CurrencyRound(Detail.TotalTaxAfterDocumentDiscount); } }

		/// <summary>
		/// <para>Gets the foreign total amount for tax.</para>
		/// </summary>
		public double TotalTaxForeign	{ get { return Utils.CurrencyRound(Detail.TotalTaxAfterDocumentDiscountForeign); }}

        /// <summary>
        /// Excludes the rounding amount. This is the value that the total rounding is calculated
        /// from.
        /// </summary>
        internal double TotalInclBeforeInvoiceRounding { get { return Utils.CurrencyRound(this.TotalExcl + this.TotalTax);} }

        /// <summary>
		/// <para>Gets the total amount including tax.</para>
		/// </summary>
		public double TotalIncl { get { return Utils.CurrencyRound(this.TotalExcl + this.TotalTax + this.OrdTotRounding); } }

        public double TotalInclForeignBeforeInvoiceRounding { get { return Utils.CurrencyRound(this.TotalExclForeign + this.TotalTaxForeign); } }

		/// <summary>
		/// <para>Gets the foreign total amount including tax.</para>
		/// </summary>
		public double TotalInclForeign { get { return Utils.CurrencyRound(this.TotalExclForeign + this.TotalTaxForeign + this.OrdTotRoundingForeign); } }

		/// <summary>
		/// <para>Gets the total amount of the outstanding invoice excluding tax.</para>
		/// </summary>
		public double TotalOutstandingExcl { get { return Utils.CurrencyRound(Detail.TotalOutstandingExclAfterDocumentDiscount);} }

		/// <summary>
		/// <para>Gets the foreign total amount of the outstanding invoice excluding tax.</para>
		/// </summary>
		public double TotalOutstandingExclForeign { get { return Utils.CurrencyRound(Detail.TotalOutstandingExclAfterDocumentDiscountForeign);} }

		/// <summary>
		/// <para>Gets the total outstanding amount for tax.</para>
		/// </summary>
		public double TotalOutstandingTax { get { return Utils.CurrencyRound(Detail.TotalOutstandingTaxAfterDocumentDiscount);}}

		/// <summary>
		/// <para>Gets the foreign total outstanding amount for tax.</para>
		/// </summary>
		public double TotalOutstandingTaxForeign { get { return Utils.CurrencyRound(Detail.TotalOutstandingTaxAfterDocumentDiscountForeign);}}

		/// <summary>
		/// <para>Gets the total amount of the outstanding invoice including tax.</para>
		/// </summary>
		public double TotalOutstandingIncl { get { return Utils.CurrencyRound(this.TotalOutstandingExcl + this.TotalOutstandingTax);}}

		/// <summary>
		/// <para>Gets the foreign total outstanding amount including tax.</para>
		/// </summary>
		public double TotalOutstandingInclForeign { get { return Utils.CurrencyRound(this.TotalOutstandingExclForeign + this.TotalOutstandingTaxForeign);}}

		/// <summary>
		/// <para>Gets the total amount to process excluding tax.</para>
		/// </summary>
        public double TotalToProcessExcl { get { return Utils.CurrencyRound(Detail.TotalToProcessExclAfterDocumentDiscount);}}

		/// <summary>
		/// <para>Gets the foreign total amount to process excluding tax.</para>
		/// </summary>
        public double TotalToProcessExclForeign { get { return Utils.CurrencyRound(Detail.TotalToProcessExclForeignAfterDocumentDiscount); } }

		/// <summary>
		/// <para>Gets the total process amount for tax.</para>
		/// </summary>
        public double TotalToProcessTax { get { return Utils.CurrencyRound(Detail.TotalToProcessTaxAfterDocumentDiscount); } }

		/// <summary>
		/// <para>Gets the foreign total process amount for tax.</para>
		/// </summary>
        public double TotalToProcessTaxForeign { get { return Utils.CurrencyRound(Detail.TotalToProcessTaxForeignAfterDocumentDiscount); } }

        internal double TotalToProcessInclBeforeInvoiceRounding { get { return Utils.CurrencyRound(this.TotalToProcessExcl + this.TotalToProcessTax); } }

		/// <summary>
		/// <para>Gets the total to process amount including tax.</para>
		/// </summary>
		public double TotalToProcessIncl { get { return Utils.CurrencyRound(this.TotalToProcessExcl + this.TotalToProcessTax + this.InvTotRounding); } }

        internal double TotalToProcessInclForeignBeforeInvoiceRounding { get { return Utils.CurrencyRound(this.TotalToProcessExclForeign + this.TotalToProcessTaxForeign); } }

		/// <summary>
		/// <para>Gets the foreign total to process amount including tax.</para>
		/// </summary>
		public double TotalToProcessInclForeign	{ get { return Utils.CurrencyRound(this.TotalToProcessExclForeign + this.TotalToProcessTaxForeign + this.InvTotRoundingForeign); } }

		/// <summary>
		/// <para>Gets the last processed amount less the current discount, excluding tax.</para>
		/// <para>This property is designed for use by print routines if a document is in the process of partial execution.</para>
		/// </summary>
		public double TotalLastProcessExcl { get { return Utils.CurrencyRound(nettLastProcessTotal * (1 - DiscountPercent/100));} }

		/// <summary>
		/// <para>Gets the foreign last processed amount less the current discount, excluding tax.</para>
		/// <para>This property is designed for use by print routines if a document is in the process of partial execution.</para>
		/// </summary>
		public double TotalLastProcessExclForeign { get{ return Utils.CurrencyRound(nettLastProcessTotalForeign * (1 - DiscountPercent/100));} }

		/// <summary>
		/// <para>Gets the last processed tax amount less the current discount.</para>
		/// <para>This property is designed for use by print routines if a document is in the process of partial execution.</para>
		/// </summary>
		public double TotalLastProcessTax { get{ return Utils.CurrencyRound(taxLastProcessTotal * (1 - DiscountPercent/100));} }

		/// <summary>
		/// <para>Gets the foreign last processed tax amount less the current discount.</para>
		/// <para>This property is designed for use by print routines if a document is in the process of partial execution.</para>
		/// </summary>
		public double TotalLastProcessTaxForeign{get{ return Utils.CurrencyRound(taxLastProcessTotalForeign * (1 - DiscountPercent/100));}}

		/// <summary>
		/// <para>Gets the last processed amount including tax less the current discount.</para>
		/// <para>This property is designed for use by print routines if a document is in the process of partial execution.</para>
		/// </summary>
		public double TotalLastProcessIncl { get{ return TotalLastProcessExcl + TotalLastProcessTax;}}

		/// <summary>
		/// <para>Gets the foreign last processed amount including tax less the current discount.</para>
		/// <para>This property is designed for use by print routines if a document is in the process of partial execution.</para>
		/// </summary>
		public double TotalLastProcessInclForeign { get{ return TotalLastProcessExclForeign + TotalLastProcessTaxForeign;}}

        /// <summary>
        /// Enabling rounding needs a retail docket, rounding switched on in the receivables
        /// defaults (and not limited to point of sale only), and a rounding general ledger account.
        /// Disabling it is always allowed.
        /// </summary>
        public bool AllowInvoiceRounding
        {
            get { return record.bInvRounding; }
            set
            {
                if (record.bInvRounding == value)
                    return;

                if (value && this.Type != DocumentType.RetailDocket)
                    throw new EvolutionException("Invoice Rounding is only allowed for Credit Notes and Sales Orders");

                if (value)
                    if (!Defaults.ARDefaults.bUseRounding || Defaults.ARDefaults.bRoundPOSOnly)
                        throw new EvolutionException("Invoice Rounding cannot be enabled as the Accounts Receivable Defaults does not allow Rounding");

                if (value && Defaults.ARDefaults.iRoundingGLAccountID == 0)
                    throw new EvolutionException("No Rounding General Ledger Account specified, Document Total Rounding cannot be applied");

                record.bInvRounding = value;
            }
        }

        /// <summary>
        /// Every rule in AllowInvoiceRounding is checked again here, because the defaults may have
        /// changed since the flag was stored.
        /// </summary>
        internal bool ShouldApplyTotalRounding()
        {
            if (Defaults.ARDefaults.iRoundingGLAccountID == 0)
                return false;

            if (this.Type != DocumentType.RetailDocket)
                return false;

            if (this.record.bInvRounding)
                if (!Defaults.ARDefaults.bUseRounding || Defaults.ARDefaults.bRoundPOSOnly)
                    return false;

            return AllowInvoiceRounding;
        }
		
		/// <summary>
		/// Creates the archive copy of this document. Each cloned line is linked to its original by
		/// position, so the two detail collections must be in the same order.
		/// </summary>
		internal RetailDocketBase CloneArchive()
		{
            RetailDocketBase archiveDocket = this.Clone();
            // Detached lines carry no row IDs, so saving the copy inserts new lines instead of
            // updating the originals.
            archiveDocket.Detail.Detach();
            archiveDocket.originalDocument = this;
            archiveDocket.IsProcessing = false;

			for (int i = 0; i < detail.Count; i++)
				archiveDocket.detail[i].setOriginalLine(detail[i]);
			
			archiveDocket.record.DocState = (int)DocumentState.Archived;
			
			return archiveDocket;
		}

		/// <summary>
		/// <para>Used to locate a document within the database based on an SQL expression.</para>
		/// </summary>
		public static long Find(string criteria)
		{
			return DBInvNum.GetID(criteria);
		}

        protected internal virtual void BeforeSave() { }

        /// <summary>
		/// Saves the Order.
		/// </summary>
		protected internal override void OnSave()
		{
			DatabaseContext.RequireTransaction("Saving inventory documents outside the scope of a database transaction is not permitted.");

			if (this.State == DocumentState.Archived && IsProcessing == false)
				throw new EvolutionException("Archived documents cannot be modified.");

			// A document without an account is only allowed when it has a prospect and is still a
			// quote or unprocessed.
			if (AccountID == 0 && (this.ProspectID <= 0 || !(this.State == DocumentState.Quote || this.State == DocumentState.Unprocessed)))
				throw new EvolutionException("Retail document account not specified.");

            if (AgentID == 0 && Type == DocumentType.RetailDocket)
                throw new EvolutionException("Retail document agent not specified.");

            record.iINVNUMAgentID = AgentID;

            if (TillID == 0 && Type == DocumentType.RetailDocket)
                throw new EvolutionException("Retail document till not specified.");

            record.TillID = TillID;

            // The default description "Retail Docket" (in any letter case) is replaced with the
            // till code and the current time, for example "T01: 2024-03-05 14:30". Any other
            // description is kept.
            Description = Description.Equals("Retail Docket", StringComparison.OrdinalIgnoreCase) ? string.Format("{0}: {1:yyyy-MM-dd HH:mm}", Till.Code, DateTime.Now) : Description;

            // BeforeSave runs before the totals are calculated, so subclass changes made there
            // appear in the stored totals.
            BeforeSave();

            // Rounding is only calculated for sales dockets. In every other case the rounding
            // fields are reset to zero, so a stale rounding amount cannot stay on the record.
            if (ShouldApplyTotalRounding() && this is RetailSalesDocketBase)
            {
                // The rounding amounts are based on totals taken before rounding. Reading the
                // rounded totals here would include the rounding amount already stored on the
                // record.
                record.InvTotRounding = Utils.CurrencyRound((this as RetailSalesDocketBase).CalcRounding(
                                            this.TotalToProcessInclBeforeInvoiceRounding,
                                            Defaults.ARDefaults.fMinRoundDenom,
                                            Defaults.ARDefaults.iRoundToOpt));

                record.OrdTotRounding = Utils.CurrencyRound((this as RetailSalesDocketBase).CalcRounding(
                                            this.TotalInclBeforeInvoiceRounding,
                                            Defaults.ARDefaults.fMinRoundDenom,
                                            Defaults.ARDefaults.iRoundToOpt));

                record.fOrdTotForeignRounding = Utils.CurrencyRound((this as RetailSalesDocketBase).CalcRounding(
                                            this.TotalInclForeignBeforeInvoiceRounding,
                                            Defaults.ARDefaults.fMinRoundDenom,
                                            Defaults.ARDefaults.iRoundToOpt));

                record.fInvTotForeignRounding = Utils.CurrencyRound((this as RetailSalesDocketBase).CalcRounding(
                                            this.TotalToProcessInclForeignBeforeInvoiceRounding,
                                            Defaults.ARDefaults.fMinRoundDenom,
                                            Defaults.ARDefaults.iRoundToOpt));
            }
            else
                  record.fInvTotForeignRounding = record.fOrdTotForeignRounding = record.OrdTotRounding = record.InvTotRounding = 0;


		    
            // The totals ending in DEx are stored before the document discount, and the others
            // after it.
            record.InvTotExcl = this.TotalExcl;
			record.InvTotTax  = this.TotalTax;
			record.InvTotIncl = this.TotalIncl;
		    record.InvTotInclExRounding = this.TotalInclBeforeInvoiceRounding;
			record.InvTotExclDEx = this.nettTotal;
			record.InvTotTaxDEx  = this.taxTotal;
            record.InvTotInclDEx = this.grossTotal;

			record.OrdTotExcl = this.TotalExcl;
			record.OrdTotTax  = this.TotalTax;
			record.OrdTotIncl = this.TotalIncl;
			record.OrdTotInclExRounding = this.TotalInclBeforeInvoiceRounding ;
			record.OrdTotExclDEx = this.nettTotal;
			record.OrdTotTaxDEx  = this.taxTotal;
            record.OrdTotInclDEx = this.grossTotal;

			record.fInvTotExclForeign  = this.TotalExclForeign;
			record.fInvTotTaxForeign   = this.TotalTaxForeign;
			record.fInvTotInclForeign  =  this.TotalInclForeign;
			record.fInvTotInclForeignExRounding = this.TotalInclForeignBeforeInvoiceRounding;
			record.fInvTotExclDExForeign =  this.nettTotalForeign;
			record.fInvTotTaxDExForeign  =  this.taxTotalForeign;
            record.fInvTotInclDExForeign = this.grossTotalForeign;

            record.fOrdTotExclForeign = this.TotalExclForeign;
            record.fOrdTotTaxForeign = this.TotalTaxForeign;
            record.fOrdTotInclForeign = this.TotalInclForeign;
            record.fOrdTotInclForeignExRounding = this.TotalInclForeignBeforeInvoiceRounding;
            record.fOrdTotExclDExForeign = this.nettTotalForeign;
            record.fOrdTotTaxDExForeign = this.taxTotalForeign;
            record.fOrdTotInclDExForeign = this.grossTotalForeign;

			// Discount amounts are only rewritten when there is a discount. Otherwise the stored
			// values stay as they were.
			if (Discount != 0)
			{
                record.InvDiscAmnt = Utils.CurrencyRound(grossTotal - this.TotalIncl);
                record.OrdDiscAmnt = Utils.CurrencyRound(grossTotal - this.TotalIncl);
                record.InvDiscAmntEx = Utils.CurrencyRound(nettTotal - this.TotalExcl);
                record.OrdDiscAmntEx = Utils.CurrencyRound(nettTotal - this.TotalExcl);
                record.fInvDiscAmntForeign = Utils.CurrencyRound(grossTotalForeign - this.TotalInclForeign);
                record.fOrdDiscAmntForeign = Utils.CurrencyRound(grossTotalForeign - this.TotalInclForeign);
                record.fInvDiscAmntExForeign = Utils.CurrencyRound(nettTotalForeign - this.TotalExclForeign);
                record.fOrdDiscAmntExForeign = Utils.CurrencyRound(nettTotalForeign - this.TotalExclForeign);
                record.InvDisc = DiscountPercent;
            }

            // The name falls back from the account to the prospect to an empty string.
            record.cAccountName = this.Account != null ? this.Account.Description : this.Prospect != null ? this.Prospect.Description : string.Empty;

            if (this.account is Customer)
            {
                if (record.cTaxNumber.Length == 0)
                    record.cTaxNumber = (account as Customer).TaxNumber;

                if (record.cAccountName.Length == 0)
                    record.cAccountName = (account as Customer).Description;
            }

            // An order number is generated only for unprocessed documents that require one and do
            // not have one yet.
            if(this.State==DocumentState.Unprocessed && record.OrderNum.Length == 0 && RequiresOrderNo)
            {
                record.OrderNum = Defaults.GetNextInvDocNo(this.Type, this.State);

                if (record.OrderNum.Length == 0)
                    throw new EvolutionException("No order number supplied.  Perhaps automatic document number generation is disabled.");
            }

			if (IsSaved == false)
				record.Insert();
			else
			{
                // The version goes up on every ordinary edit, but not on the saves made during
                // processing.
                if (this.IsProcessing == false)
					record.DocVersion ++;
				
				record.Update();
			}

			// The lines are saved after the header, so that a newly inserted header already has
			// its ID.
			detail.Save();

            // A quote uses up the till's quote number when it is saved, not when it is processed.
            if(this.State == DocumentState.Quote)
                RetailTill.CommitDocketNumber(this.Till, RetailTransactions.Quote);
		}
		
		/// <summary>
		/// Processes the retail document, posting it as an invoice or a return.
		/// </summary>
		/// <returns>If successful returns the invoice number otherwise null.</returns>
		internal virtual string Process()
        {
            return Process(string.Empty);
        }

        public virtual bool IsPartialProcessingAllowed { get { return true; } }

		/// <summary>
		/// The commit only happens when this call started the transaction. When a caller already
		/// holds a transaction, committing is left to that caller, while a failure rolls back in
		/// every case.
		/// </summary>
		internal virtual string Process(string reference)
        {
            try
            {
                bool beganTransaction = DatabaseContext.BeginTran();
                string result = OnProcess(reference);
                
                if (beganTransaction)
                    DatabaseContext.CommitTran();

                return result;
            }
            catch (Exception e)
            {
                DatabaseContext.RollbackTran();
                throw e;
            }
        }

        /// <summary>
        /// Posts the document. The order of steps is: validate, save, number, set up the customer
        /// transaction, post stock, post the ledger, post the general ledger batch, post the till
        /// transaction, then post the tenders and archive. Any of the Before... hooks can cancel,
        /// and a cancel throws so that the surrounding transaction rolls back.
        /// </summary>
        internal virtual string OnProcess(string reference)
        {
            // Clears results left over from a previous attempt, so a failed run leaves no stale
            // ledger transaction or general ledger lines behind.
            ledgerTransaction = null;
            this.glBatch.Clear();
            
            try
            {
                // This is set before the first check. While it is true, OnSave allows an archived
                // document to be saved and does not increase DocVersion.
                this.IsProcessing = true;

                if (record.AccountID == 0)
                    throw new EvolutionException("Document account has not been set.");

                // Only retail dockets are checked for a customer on hold. Invoices and returns
                // reach the customer through their own subclass.
                if (this.Type == DocumentType.RetailDocket)
                {
                    if (RetailDocumentType == RetailDocumentType.Invoice)
                    {
                        if ((this as RetailSalesDocket).Customer.IsOnHold)
                            throw new EvolutionException("Customer account '{0}' is on hold - order will not be processed!", (this as RetailSalesDocket).Customer.Code);
                    }
                    else
                    {
                        if ((this as RetailCreditNoteDocket).Customer.IsOnHold)
                            throw new EvolutionException("Customer account '{0}' is on hold - order will not be processed!", (this as RetailCreditNoteDocket).Customer.Code);
                    }
                }

                if (this.State == DocumentState.Archived)
                    throw new EvolutionException("An archived document cannot be processed.");

                // Any selected?
                if (!detailToProcess())
                    throw new EvolutionException("No quantities selected for processing");

                // Saves before numbering, so the totals, rounding and lines are stored in the same
                // state that gets posted.
                Save();

                string invNumber = string.Empty;
                string deliverNoteNumber = string.Empty;
                // Cleared so that the number assigned below is used rather than one left on the
                // record.
                record.InvNumber = string.Empty;

                switch (this.RetailDocumentType)
                {
                    case RetailDocumentType.Invoice:

                        dcTran = new CustomerTransaction();
                        ((CustomerTransaction)dcTran).SalesRepID = record.DocRepID;
                        dcTran.TransactionCode = Defaults.RetailInvoiceTransactionCode;
                        dcTran.ModID = ModuleID.RPOS;

                        // An empty reference takes the next invoice number from the till's number
                        // sequence. A reference supplied by the caller is used as given.
                        if (reference.Length == 0)
                            invNumber = RetailTill.GetNextDocketNumber(this.Till, RetailTransactions.Invoice);
                        else
                            invNumber = reference;

                        // A delivery note number is only drawn when the record has none yet, so an
                        // existing number is kept.
                        if (record.DeliveryNote.Length == 0)
                            deliverNoteNumber = record.DeliveryNote = RetailTill.GetNextDocketNumber(this.Till, RetailTransactions.DeliverNote);
                        else
                            deliverNoteNumber = record.DeliveryNote;
                        break;

                    case RetailDocumentType.Return:
                        dcTran = new CustomerTransaction();
                        ((CustomerTransaction)dcTran).SalesRepID = record.DocRepID;
                        dcTran.TransactionCode = Defaults.RetailReturnTransactionCode;
                        dcTran.ModID = ModuleID.RPOS;

                        if (reference.Length == 0)
                            invNumber = RetailTill.GetNextDocketNumber(this.Till, RetailTransactions.CreditNote);
                        else
                            invNumber = reference;
                        break;
                    default:
                        // Any other document type has no posting rules here and is rejected.
                        throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");
                }

                if (dcTran.Reference.Length == 0)
                    dcTran.Reference = invNumber;

                // A reference is still blank here when the till sequence returned an empty number
                // and no reference was supplied.
                if (dcTran.Reference.Length == 0)
                    throw new EvolutionException("Inventory document cannot be processed using a blank reference number.");

                if (dcTran.Reference2.Length == 0)
                    dcTran.Reference2 = deliverNoteNumber;

                #region Transaction Setup

                // Amounts are passed as absolute values, and the transaction code decides whether
                // the posting is an invoice or a return. Foreign calculation is suppressed because
                // the foreign amount is supplied directly rather than derived from the exchange
                // rate.
                dcTran.SuppressForeignCalculation = true;
                dcTran.Amount = System.Math.Abs(this.TotalToProcessIncl);
                dcTran.ForeignAmount = System.Math.Abs(this.TotalToProcessInclForeign);

                // The subclass's general ledger handlers are hooked up so that this document
                // builds the ledger split for the posting.
                dcTran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
                dcTran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);

                if (record.InvNumber.Length == 0)
                    record.InvNumber = invNumber;	// May have just been determined and not set.

                dcTran.Description = this.Description;
                dcTran.SettlementTerms = SettlementTerms;
                dcTran.Date = this.InvoiceDate;
                dcTran.Account = Account;
                dcTran.ExchangeRate = this.ExchangeRate;
                dcTran.ProjectID = record.ProjectID;
                dcTran.OrderNo = this.OrderNo;
                dcTran.ExtOrderNo = this.ExternalOrderNo;
                dcTran.Tax = System.Math.Abs(this.TotalToProcessTax);
                dcTran.ForeignTax = System.Math.Abs(this.TotalToProcessTaxForeign);
                // Tax is carried as a total on the transaction, so no single tax rate is required.
                dcTran.RequiresTaxRate = false;
                dcTran.TaxRate = null;
                ((CustomerTransaction)dcTran).TillID = this.Till.ID;
                #endregion

                long firstTransactionID = 0;

                try
                {
                    // Set invoice totals.
                    record.InvTotExcl = this.TotalToProcessExcl;
                    record.InvTotTax = this.TotalToProcessTax;
                    record.InvTotIncl = this.TotalToProcessIncl;
                    record.InvTotInclExRounding = this.TotalToProcessInclBeforeInvoiceRounding;
                    record.InvTotExclDEx = this.nettToProcessTotal;
                    record.InvTotTaxDEx = this.taxToProcessTotal;
                    record.InvTotInclDEx = this.grossToProcessTotal;

                    record.fInvTotExclForeign = this.TotalToProcessExclForeign;
                    record.fInvTotTaxForeign = this.TotalToProcessTaxForeign;
                    record.fInvTotInclForeign = this.TotalToProcessInclForeign;
                    record.fInvTotInclForeignExRounding = this.TotalToProcessInclForeignBeforeInvoiceRounding;
                    record.fInvTotExclDExForeign = this.nettToProcessTotalForeign;
                    record.fInvTotTaxDExForeign = this.taxToProcessTotalForeign;
                    record.fInvTotInclDExForeign = this.grossToProcessTotalForeign;


                    record.InvDisc = DiscountPercent;

                    // Discount amounts are stored as the difference between the line totals before
                    // and after the document discount. When there is no discount, they are zeroed.
                    if (Discount != 0)
                    {
                        record.InvDiscAmntEx = Utils.CurrencyRound(Detail.TotalToProcessExcl - Detail.TotalToProcessExclAfterDocumentDiscount);
                        record.InvDiscAmnt = Utils.CurrencyRound(Detail.TotalToProcessIncl - Detail.TotalToProcessInclAfterDocumentDiscount);
                        record.fInvDiscAmntExForeign = Utils.CurrencyRound(Detail.TotalToProcessExclForeign - Detail.TotalToProcessExclForeignAfterDocumentDiscount);
                        record.fInvDiscAmntForeign = Utils.CurrencyRound(Detail.TotalToProcessInclForeign - Detail.TotalToProcessInclAfterDocumentDiscountForeign);
                    }
                    else record.InvDiscAmntEx = record.InvDiscAmnt = record.fInvDiscAmntExForeign = record.fInvDiscAmntForeign = 0;
                    archID = 0;

                    // Links the ledger transaction to this document's row ID.
                    dcTran.SetDocumentKey(archID = this.ID);

                    var cancelArguments = new CancelEventArgs();

                    if (processStock)
                    {
                        this.BeforePostInventory(this, cancelArguments);

                        if (cancelArguments.Cancel)
                            throw new EvolutionException("Order document processing was cancelled.");

                        // Lines raise their own general ledger postings while stock is posted, and
                        // these go through the same handlers as the header.
                        for (int i = 0; i < this.detail.Count; i++)
                        {
                            detail[i].GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
                            detail[i].GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
                        }

                        // Post inventory
                        detail.Process(archID);
                    }

                    if (processLedger)
                    {
                        this.BeforePostLedger(this, cancelArguments);

                        if (cancelArguments.Cancel)
                            throw new EvolutionException("Order document processing was cancelled.");

                        dcTran.Post();
                        ledgerTransaction = dcTran;
                    }

                    this.BeforePostGLBatch(this, cancelArguments);

                    if (cancelArguments.Cancel)
                        throw new EvolutionException("Order document processing was cancelled.");

                    // The general ledger batch is posted after stock and the ledger, because both
                    // of those add lines to it. A new batch is then started so that the next
                    // document does not reuse this one.
                    this.glBatch.Post();
                    SyreTra.Defaults.StartNewBatch();

                    // The till transaction ID is needed to post the tenders, so tenders can only
                    // be posted after this step.
                    firstTransactionID = this.retailPOSTransaction(dcTran, archID);

                    tender.Process(firstTransactionID);

                    if (this.account is Customer)
                        record.Email_Sent = ((this.Account as Customer).UseEmail) ? 0 : 1;

                    record.POSAmntTendered = this.tender.TotalAmount;
                    // The processed docket is saved as archived. Because IsProcessing is still
                    // true, this save passes the archived-state check.
                    record.DocState = (int)DocumentState.Archived;
                    Save();

                    invNumber = record.InvNumber;

                    // A copy of the archived document is kept before any remainder is split off.
                    this.ArchiveDoc = this.Clone();

                    // Unprocessed quantities become a new partially processed document. Detach
                    // resets the IDs, so Save inserts a new row instead of overwriting the
                    // archive, and the numbers are cleared so that the remainder gets its own
                    // numbers later.
                    if (detailRemainsOutstanding())
                    {
                        record.InvNumber = string.Empty;
                        record.DeliveryNote = string.Empty;
                        record.DocState = (int)DocumentState.PartiallyProcessed;
                        Detach();
                        detail.Detach();
                        tender.Detach();
                        Save();
                    }
                }
                catch (Exception e)
                {
                    try
                    {
                        // IsLoading suppresses the side effects of setters while the document is
                        // restored from the database.
                        IsLoading = true;

                        // Reverting to Unprocessed state - clear Invoice Number etc.
                        string expr = this.OrderNo;

                        // Create new base and load from database to restore it to what it was prior to calling this function.
                        record = new DBInvNum();

                        // Find by Order Number instead of record ID because someone could have edited the record to change the record
                        // while the processing was going on - this is also safer as it doesn't take the ID into consideration when
                        // restoring.
                        long id = DBInvNum.GetID(string.Format("OrderNum = '{0}' and DocState < {1}", expr.Replace("'", "''"), (int)DocumentState.Archived));
                        // When no unarchived row with this order number exists, the lines and
                        // tenders are detached so that they are not tied to a row that was rolled
                        // back.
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
                        throw e;
                    }
                    catch (Exception innerException)
                    {
                        throw innerException;
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                }
                finally
                {
                    this.IsProcessing = false;
                }
                // The audit text is only taken after a successful run.
                this.audit = Defaults.Audit;
                return invNumber;
            }
            finally
            {
                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Records the till-level transaction and returns its ID. Returns post a negative amount,
        /// because the customer transaction amount is always absolute.
        /// </summary>
        public long retailPOSTransaction(DrCrTransaction dcTran, long docID)
        {
            RetailTransaction pTran = new RetailTransaction();

            switch (this.RetailDocumentType)
            {
                case RetailDocumentType.Invoice:
                    pTran.Amount = (dcTran as CustomerTransaction).Amount;
                    pTran.AmountTendered = this.Tender.TotalAmount;
                    break;
                case RetailDocumentType.Return:
                    pTran.Amount = -(dcTran as CustomerTransaction).Amount;
                    pTran.AmountTendered = this.Tender.TotalAmount;
                    break;
                default:
                    pTran.Amount = pTran.AmountTendered = 0;
                    break;
            }


            pTran.Till = this.Till;
            pTran.Date = this.InvoiceDate;
            pTran.Agent = Agent;
            // Session creates a new agent session object on every read.
            pTran.Session = Session;

            return pTran.Post(dcTran as CustomerTransaction, docID);
        }

        protected virtual void Detach()
        {
            record.AutoIndex = 0;
        }

        #region BeforePost Methods
        protected virtual void BeforePostLedger(RetailDocketBase orderBase, CancelEventArgs e) { }
        protected virtual void BeforePostGLBatch(RetailDocketBase orderBase, CancelEventArgs e) { }
        protected virtual void BeforePostInventory(RetailDocketBase orderBase, CancelEventArgs e) { }
        #endregion

		
		
		
		/// <summary>
		/// <para>Returns true if there is at least one detail quantity selected for processing.</para>
		/// </summary>
		protected bool detailToProcess()
		{
			foreach (RetailDocketDetail det in detail)
			{
				// Non-zero covers negative quantities on returns as well.
				if (det.ToProcess != 0) 
                    return true;
			}

			return false;
		}
		
		
		
		/// <summary>
		/// <para>Returns true if the user has only selected a partial list of outstanding items.</para>
		/// </summary>
		protected bool detailRemainsOutstanding()
		{
			foreach (RetailDocketDetail det in detail)
			{
				// Math.Abs makes negative outstanding quantities count as remaining.
				if(Math.Abs(det.Outstanding) > 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// <para>Returns true if the user has selected the max qty to process.</para>
		/// </summary>
		protected bool fullQtySelected()
		{
			foreach (RetailDocketDetail det in detail)
			{
                // Compared by size, so the check works for both positive and negative quantities.
                if (Math.Abs(det.ToProcess) < Math.Abs(det.Outstanding))
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Not supported by orders.
		/// </summary>
		protected internal override void OnDelete()
		{
			throw new System.NotImplementedException("Orders cannot be deleted via the API; please delete from within SyreTra");
	    }
		
		/// <summary>
		/// Lists retail documents using a criteria.
		/// </summary>
		public static DataTable List(string criteria)
		{
			throw new System.NotImplementedException("OrderBase.List needs to be overridden.");
		}
		
		/// <summary>
		/// <para>Completes an order by processing the entire order.</para>
		/// </summary>
		public string Complete()
		{
			// Selects every outstanding quantity and then processes the docket in one transaction.
			_SetFullQtyToProcess();
			return Process();
		}
        /// <summary>
        /// <para>Completes an order by processing the entire order.</para>
        /// </summary>
        public string Complete(string reference)
        {
            _SetFullQtyToProcess();
            return Process(reference);
        }

        /// <summary>
		/// <para>This command forces the object to select the maximum quantity for every detail line, including serial and batch handling lines.</para>
		/// </summary>
		/// <remarks>
		/// <para><b>When to use it?</b></para>
		/// <para>
		/// This command was included so that programmers could blindly process an order object with the least amount of fuss. Usually a 
		/// programme will load an object, set all relevant fields, then send through to store. Before processing the order object the programme would call
		/// this method and then process.</para>
		/// </remarks>
		public void _SetFullQtyToProcess()
		{
			// After this, ToProcess equals Outstanding on every line, so processing leaves nothing
			// outstanding and no remainder document is created.
			foreach(RetailDocketDetail det in detail)
				det.ToProcess = det.Outstanding;
		}
		
		/// <summary>
		/// Pushes the cent difference between the whole-document discount and the discount on the
		/// lines being processed onto individual lines, so the line amounts add up to the document
		/// discount. It runs on load and every time the percentage changes.
		/// </summary>
		internal void DistributeDiscountVariance()
		{
			// Clears earlier adjustments, walking down from the last line to the first one.
			for (int i = Detail.Count - 1; i >= 0; i--)
				Detail[i].DiscountAdjustmentForeign = Detail[i].DiscountAdjustment = 0;

			// With no lines there is nothing to distribute the difference to, so the method stops
			// here.
			if (Detail.Count == 0)
				return;

			// This is the cent difference to spread. For example, a 10% discount on 100.05 is
			// 10.005, which rounds to 10.01, while the lines' own discounts may add up to 10.00,
			// leaving 0.01 to distribute.
			double value			= Utils.CurrencyRound(Discount - DiscountToProcess);
			double valueForeign		= Utils.CurrencyRound(DiscountForeign - DiscountToProcessForeign);

			double adjusted			= 0;
			double adjustedForeign	= 0;
			
			// The outer loop repeats full passes over the lines until both the home and foreign
			// differences are used up. With a difference of 0.05 over three lines, the last and
			// middle lines end up at -0.02 each and the first at -0.01.
			while (Math.Abs(value) > Math.Abs(Utils.CurrencyRound(adjusted)) || Math.Abs(valueForeign) > Math.Abs(Utils.CurrencyRound(adjustedForeign)))
			{
				// Lines are visited from last to first, so the last line always takes the first
				// cent.
				for (int i = Detail.Count - 1; i >= 0; i--)
				{
					double distrib = 0;

					if (Math.Abs(value) > Math.Abs(Utils.CurrencyRound(adjusted)))
					{
						// This gives +0.01 when the difference is positive and -0.01 when it is
						// negative. Each step moves exactly one cent in the direction of the
						// difference.
						distrib						= Utils.CurrencyRound(Math.Abs(value) / value * 0.01);
						Detail[i].DiscountAdjustment -= distrib; 
						adjusted					+= distrib;
					}

					if (Math.Abs(valueForeign) > Math.Abs(Utils.CurrencyRound(adjustedForeign)))
					{
						distrib							= Utils.CurrencyRound(Math.Abs(valueForeign)/valueForeign * 0.01);
						Detail[i].DiscountAdjustmentForeign -= distrib; 
						adjustedForeign					+= distrib;
					}

					// Stops partway through a pass as soon as both differences are covered, so no
					// line gets an extra cent.
					if (Math.Abs(value) <= Math.Abs(Utils.CurrencyRound(adjusted)) && Math.Abs(valueForeign) <= Math.Abs(Utils.CurrencyRound(adjustedForeign)))
						break;
				}
			}
        }

        /// <summary>
        /// This is a shallow copy with a new header record and a new detail collection. AutoIndex 0
        /// makes the copy save as a new row. Tenders and cached related objects are still shared
        /// with the source.
        /// </summary>
        internal virtual RetailDocketBase Clone()
        {
            RetailDocketBase c = (RetailDocketBase)this.MemberwiseClone();

            // clone the record object
            c.record = (DBInvNum)this.record.Clone();
            c.record.AutoIndex = 0;
            //clone the collections, or set the correct UDF 'ownership'
            c.detail = (RetailDocketDetailCollection)this.detail.Clone();
            // The cloned lines are moved over to the copy, so their user-defined fields and totals
            // refer to the copy.
            c.detail.updateOwner(c);

            return c;
        }

        internal virtual void BeforeAddDetail( RetailDocketDetail detailRecord, CancelEventArgs e){}
	}
}
