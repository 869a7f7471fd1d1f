/*
 * Holds one journal batch line in a DBARAPBatchLines row and turns it into ledger postings.
 * Property setters write straight to the row. Related objects such as the account, transaction
 * code, contra account, tax type and currency are cached and loaded from their stored IDs when
 * first read. The amount setters keep the exclusive, inclusive, local and foreign values in step
 * through the tax rate, the tax mode and the exchange rate. OnSave checks the line and writes it,
 * then writes its contra splits. Process validates the line and builds either a GL batch or a
 * customer or supplier transaction, optionally spreading the contra side across splits, and then
 * posts it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a batch detail transaction.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]			// For COM users
    public class BatchDetail : BranchedRecordBase
    {
        /// <summary>
        /// Gets whether the record object is in the process of loading data from the database.
        /// Loading happens when either the Get or Find methods are called.
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// Gets whether a batch detail is currently processing.
        /// </summary>
        public bool IsProcessing { get; internal set; }

        /// <summary>
        /// Gets whether a batch detail uses a tax mode.
        /// </summary>
        public bool IsTaxModeSet { get; internal set; }

        /// <summary>
        /// Gets whether a tax rate on Gl Contra account is on.
        /// </summary>
        public bool IsTaxOnContraSplit { get; internal set; }
        /// <summary>
        /// Backing row for the line. Every public property reads and writes it, and Insert, Update
        /// and Delete act on it.
        /// </summary>
        private DBARAPBatchLines record = new DBARAPBatchLines();
        /// <summary>
        /// Split lines for the contra side. Both constructors create it and _Get rebuilds it, so it
        /// is not null once the object is constructed.
        /// </summary>
        private BatchContraSplitCollection contraSplit;
        /// <summary>
        /// Reused by every posting. The three Process methods clear it first, and the GL path and
        /// ProcessContraSplitLines then add transactions to it before it is posted.
        /// </summary>
        protected internal GLBatch glBatch = new GLBatch();
        /// <summary>
        /// Owning batch, set through SetOwner. OnSave, OnDelete and the posting methods rely on its
        /// ID, Reference and DefaultTaxAccount.
        /// </summary>
        private BatchBase owner;
        /// <summary>
        /// account, trCode, glContraAccount, taxType, currency and taxIndustry are loaded on first
        /// read from their IDs in record, or set by their property setters. A null field with a
        /// non-zero stored ID means the object is not loaded yet.
        /// </summary>
        private AccountBase account;
        private TransactionCode trCode;
        private GLAccount glContraAccount;
        private TaxRate taxType;
        private TaxMode taxMode;
        private Currency currency;
        private Project project;
        private SalesRepresentative salesRep;
        private SettlementTerms term;
        private TaxIndustryCode taxIndustry;
        /// <summary>
        /// Re-entry guard for the amount setters. Each local setter sets its foreign partner and
        /// each foreign setter sets its local partner. Without this flag the second setter would
        /// call back into the first without end.
        /// </summary>
        private bool amountsChanging = false;
        /// <summary>
        /// Unrounded working values from the last amount calculation. The record only receives the
        /// CurrencyRound results of these.
        /// </summary>
        private double amountExcl = 0;
        private double amountIncl = 0;
        private double amountExclForeign = 0;
        private double amountInclForeign = 0;
        /// <summary>
        /// Tax percentage copied from TaxType, for example 15 for a 15% rate. It is zero when no
        /// tax type is set.
        /// </summary>
        private double taxRate = 0;
        private double amountTax = 0;
        private double amountTaxForeign = 0;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BatchDetail class.
        /// </summary>
        public BatchDetail() : base()
        {
            // A new line starts with an empty split collection. Initialise then makes it a debit
            // line and gives it a fresh permanent line ID.
            contraSplit = new BatchContraSplitCollection(this);
            Initialise();
        }

        /// <summary>
        /// Initializes an instance of the BatchDetail class. This constructor retrieves an existing record.
        /// </summary>
        /// <param name="id">Record ID of batch detail.</param>
        public BatchDetail(int id) : this(id, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the BatchDetail class. This constructor retrieves an existing record.
        /// </summary>
        /// <param name="id">Record ID of batch detail.</param>
        /// <param name="batch">BatchBase object containing the batch detail line.</param>
        public BatchDetail(int id, BatchBase batch)
        {
            // Takes the cached row for the ID and records its permanent line ID in
            // Defaults.UniqueIDList. It then attaches the owner and reloads the row through _Get,
            // which also rebuilds the split collection.
            record = (DBARAPBatchLines)RecordCacheManager.Fetch(typeof(DBARAPBatchLines), id);
            Defaults.UniqueIDList.Add(this.record.idLinePermanent);
            SetOwner(batch);
            _Get(id);
            if (this.TaxType != null) this.taxRate = this.TaxType.Rate;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ID (database record reference) of a batch detail.
        /// </summary>
        public override int ID
        {
            // Zero means the line has never been saved. OnSave then inserts the row, and OnDelete
            // skips the database.
            get { return this.record.idARAPBatchLines; }
        }

        /// <summary>
        /// Gets the LongID (database record reference) of a batch detail.
        /// </summary>
        public override long LongID
        {
            // The same int key, widened to long.
            get { return this.record.idARAPBatchLines; }
        }

        /// <summary>
        /// The branch ID lives on the row itself, so it is saved together with the line.
        /// </summary>
        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        /// <summary>
        /// Gets or sets the transaction date for a batch detail.
        /// </summary>
        public DateTime Date
        {
            get { return record.dTxDate; }
            // Only the date part is stored, so 14:30 on a given day is kept as midnight of that
            // day.
            set { record.dTxDate = value.Date; }
        }

        /// <summary>
        /// Gets or sets the unique ID of a batch detail line.
        /// </summary>
        public int PermanentLineID
        {
            get { return this.record.idLinePermanent; }
            // The internal setter is used by Initialise with Defaults.GenerateUniqueID. This ID is
            // separate from the database key returned by ID.
            internal set { this.record.idLinePermanent = value; }
        }

        /// <summary>
        /// Gets or sets the module type selected for a batch detail.
        /// </summary>
        public BatchModule LineModule
        {
            // Stored as the integer in record.iModule. The Account getter uses it to decide which
            // kind of account the stored ID refers to.
            get { return (BatchModule)this.record.iModule; }
            set { this.record.iModule = (int)value; }
        }

        /// <summary>
        /// Gets or sets the transaction type for a batch detail.
        /// </summary>
        public TransactionCode TransactionCode
        {
            get
            {
                // Loaded once from iTrCodeID. A stored ID of zero leaves the code null.
                if (this.trCode == null)
                {
                    if (this.record.iTrCodeID > 0) this.trCode = new TransactionCode(this.record.iTrCodeID);
                }
                return this.trCode;
            }
            set
            {
                // The setter checks the branch and rejects an unsaved code, then stores the code's
                // ID (zero for null). It then fills GLContraAccount through SetGLContraAccount,
                // which keeps any contra account already set and otherwise uses the code's
                // Account2ID.
                this.ValidateBranchRelation(value);
                RejectUnsaved(value);
                if (value == null) this.record.iTrCodeID = 0;
                else this.record.iTrCodeID = value.ID;
                this.trCode = value;
                GLContraAccount = SetGLContraAccount();

            }
        }

        /// <summary>
        /// Gets or sets the ID of the transaction type for a batch detail.
        /// </summary>
        public int TransactionCodeID
        {
            get { return this.record.iTrCodeID; }
            // Only a changed ID builds a new TransactionCode. That object then goes through the
            // full setter above, including the contra account default.
            set { if (value != TransactionCodeID) TransactionCode = new TransactionCode(value); }
        }

        /// <summary>
        /// Gets or sets the account name for a batch detail.
        /// </summary>
        public AccountBase Account
        {
            get
            {
                // LineModule decides how the stored account ID is read: as a GL account, a
                // supplier or a customer. With an Unknown module or an ID of zero the getter
                // returns null.
                if (this.account == null)
                {
                    switch (LineModule)
                    {
                        case BatchModule.GeneralLedger:
                            if (this.record.iAccountID > 0) this.account = new GLAccount(this.record.iAccountID);
                            break;
                        case BatchModule.AccountsPayable:
                            if (this.record.iAccountID > 0) this.account = new Supplier(this.record.iAccountID);
                            break;
                        case BatchModule.AccountsReceivable:
                            if (this.record.iAccountID > 0) this.account = new Customer(this.record.iAccountID);
                            break;
                    }
                }
                return this.account;
            }
            set
            {
                // Assigning null drops the cached object and clears record.iAccountID. LineModule
                // keeps its current value.
                this.ValidateBranchRelation(value);
                if (value == null)
                {
                    this.account = null;
                    this.record.iAccountID = 0;
                }
                else
                {
                    // Reassigning an equal account returns at once, so the currency and exchange
                    // rate are not reset.
                    if (AreEqual(this.account, value)) return;
                    RejectUnsaved(value, "The account being assigned to the batch transaction has not been saved yet");
                    this.account = value;
                    // The type of the account fixes LineModule. For suppliers and customers, the
                    // currency and exchange rate are then taken from the account using the rate
                    // for the current Date. Set Date before Account to get that day's rate.
                    if (value is GLAccount)
                    {
                        this.record.iAccountID = value.ID;
                        LineModule = BatchModule.GeneralLedger;
                    }
                    else if (value is Supplier)
                    {
                        this.record.iAccountID = value.ID;
                        LineModule = BatchModule.AccountsPayable;
                        // Supplier lines take the currency from the supplier and use the buying
                        // rate for Date.
                        defaultCurrency();
                        defaultExchangeRate();
                    }
                    else if (value is Customer)
                    {
                        this.record.iAccountID = value.ID;
                        LineModule = BatchModule.AccountsReceivable;
                        // Customer lines take the currency from the customer and use the selling
                        // rate for Date.
                        defaultCurrency();
                        defaultExchangeRate();
                    }
                    else throw new EvolutionException("Invalid account type for batch detail account specified.  Valid types are: GL account, AP account, AR Account");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account ID for a batch detail.
        /// </summary>
        public int AccountID
        {
            get { return this.record.iAccountID; }
            set
            {
                // Changing the raw ID clears the cached account, so the next read of Account loads
                // it again. LineModule is not changed here, so it must already match the kind of
                // account the ID belongs to.
                if (value != this.record.iAccountID)
                {
                    this.record.iAccountID = value;
                    this.account = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the G/L account for a batch detail to which the transaction will be posted.
        /// </summary>
        public GLAccount GLAccount
        {
            // GLAccount, Supplier and Customer are three views of the one Account. Each returns
            // null when the account is of another type.
            get { if (this.Account is GLAccount) return this.Account as GLAccount; else return null; }
            set { this.ValidateBranchRelation(value); this.Account = value; }
        }

        /// <summary>
        /// Gets or sets the G/L account ID for a batch detail line to which the transaction will be posted.
        /// </summary>
        public int GLAccountID
        {
            // GLAccountID, SupplierID and CustomerID all read the same iAccountID whatever the
            // module. A supplier line therefore reports its supplier ID as GLAccountID as well.
            get { return this.record.iAccountID; }
            // Setting a changed ID builds the account object and goes through the Account setter,
            // which also switches LineModule.
            set { if (value != this.GLAccountID) this.GLAccount = new GLAccount(value); }
        }

        /// <summary>
        /// Gets or sets the supplier account for a batch detail line to which the transaction will be posted.
        /// </summary>
        public Supplier Supplier
        {
            get { if (this.Account is Supplier) return this.Account as Supplier; else return null; }
            set { this.ValidateBranchRelation(value); this.Account = value; }
        }

        /// <summary>
        /// Gets or sets the supplier account ID for a batch detail line to which the transaction will be posted.
        /// </summary>
        public int SupplierID
        {
            get { return this.record.iAccountID; }
            set { if (value != this.SupplierID) this.Supplier = new Supplier(value); }
        }

        /// <summary>
        /// Gets or sets the customer account for a batch detail line to which the transaction will be posted.
        /// </summary>
        public Customer Customer
        {
            get { if (this.Account is Customer) return this.Account as Customer; else return null; }
            set { this.ValidateBranchRelation(value); this.Account = value; }
        }

        /// <summary>
        /// Gets or sets the customer account ID for a batch detail line to which the transaction will be posted.
        /// </summary>
        public int CustomerID
        {
            get { return this.record.iAccountID; }
            set { if (value != this.CustomerID) this.Customer = new Customer(value); }
        }

        /// <summary>
        /// Gets or sets the G/L contra account for a batch detail line to which the transaction will be posted.
        /// </summary>
        public GLAccount GLContraAccount
        {
            get
            {
                if (this.glContraAccount == null)
                {
                    // Loaded once from iGLContraID. Zero leaves the line without a contra account.
                    if (this.record.iGLContraID > 0) this.glContraAccount = new GLAccount(this.record.iGLContraID);
                }
                return this.glContraAccount;
            }
            set
            {
                this.ValidateBranchRelation(value);
                // The contra account must already be saved. Null stores ID zero.
                RejectUnsaved(value);
                if (value == null) this.record.iGLContraID = 0;
                else this.record.iGLContraID = value.ID;
                this.glContraAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the G/L contra account ID for a batch detail line to which the transaction will be posted.
        /// </summary>
        public int GLContraAccountID
        {
            get { return this.record.iGLContraID; }
            // Only a changed ID builds a new GLAccount, which then goes through the setter above.
            set { if (value != GLContraAccountID) GLContraAccount = new GLAccount(value); }
        }

        /// <summary>
        /// Gets the currency type for a batch detail.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if (this.currency == null)
                {
                    // A currency ID of zero means a home-currency line. getForeignValue and
                    // getLocalValue then pass amounts through unchanged.
                    if (this.record.iAccountCurrencyID > 0) this.currency = new Currency(this.record.iAccountCurrencyID);
                }
                return this.currency;
            }
            internal set
            {
                // Only defaultCurrency sets this, taking the value from the account. Any change
                // also resets the exchange rate from the account through defaultExchangeRate.
                RejectUnsaved(value);
                if (value == null) this.record.iAccountCurrencyID = 0;
                else this.record.iAccountCurrencyID = value.ID;
                this.currency = value;
                defaultExchangeRate();
            }
        }

        /// <summary>
        /// Gets the currency type ID for a batch detail.
        /// </summary>
        public int CurrencyID
        {
            get { return this.record.iAccountCurrencyID; }
        }

        /// <summary>
        /// Gets or sets the exchange rate for a batch detail.
        /// </summary>
        public double ExchangeRate
        {
            // A stored rate of zero, as on a new line, reads as 1.
            get { if (this.record.fExchangeRate == 0) return 1; else return this.record.fExchangeRate; }
            set
            {
                // Only a line with a currency may carry a rate other than 1. The value is checked
                // by TransactionBase.ValidateExchangeRate and stored after
                // Utils.ExchangeRateRound.
                if (value != 1 && this.Currency == null) throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
                TransactionBase.ValidateExchangeRate(value);
                this.record.fExchangeRate = Utils.ExchangeRateRound(value);
            }
        }

        /// <summary>
        /// Gets or sets whether a batch detail is pot dated.
        /// </summary>
        public bool PostDated
        {
            get { return this.record.bPostDated; }
            set { this.record.bPostDated = value; }
        }

        /// <summary>
        /// Gets or sets the description/reference for a batch detail.
        /// </summary>
        public string Reference
        {
            // ValidatePosting refuses to post a line whose reference is null or empty.
            get { return this.record.cReference; }
            set { this.record.cReference = value; }
        }

        /// <summary>
        /// Gets or sets the description/Narration for a batch detail.
        /// </summary>
        public string Description
        {
            get { return this.record.cDescription; }
            set { this.record.cDescription = value; }
        }

        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        public string OrderNumber
        {
            // Customer and supplier postings carry this as OrderNo. GL postings always send an
            // empty order number.
            get { return this.record.cOrderNumber; }
            set { this.record.cOrderNumber = value; }
        }

        /// <summary>
        /// Gets or sets the line amount for a batch detail (tax exclusive line amount.)
        /// </summary>
        public double AmountExclusive
        {
            get { return this.record.fAmountExcl; }
            set
            {
                // Setting the exclusive amount switches the line to exclusive tax mode and derives
                // the inclusive amount from the tax rate. It then converts the input into foreign
                // currency and sets the foreign exclusive amount. For example, at 15% on a
                // home-currency line, 100 gives 115 inclusive, and the foreign amounts become 100
                // and 115.
                if (value < 0) throw new EvolutionException("Exclusive amount cannot be negative.");
                this.TaxMode = TaxMode.Exclusive;
                IsTaxModeSet = true;
                CalculateLineAmounts(value);
                // When this setter is itself being called from AmountExclusiveForeign, the flag is
                // already set, so the chain stops here.
                if (!amountsChanging)
                {
                    amountsChanging = true;
                    this.AmountExclusiveForeign = getForeignValue(value);
                    this.amountsChanging = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreign currency line amount for a batch detail (tax exlcusive line amount.)
        /// </summary>
        public double AmountExclusiveForeign
        {
            get { return this.record.fAmountExclForeign; }
            set
            {
                // Mirror of AmountExclusive. The foreign amounts are computed first, and then the
                // local exclusive amount is set from the value converted back with getLocalValue.
                if (value < 0) throw new EvolutionException("Exclusive foreign amount cannot be negative.");
                this.TaxMode = TaxMode.Exclusive;
                IsTaxModeSet = true;
                CalculateLineAmountsForeign(value);
                if (!amountsChanging)
                {
                    amountsChanging = true;
                    this.AmountExclusive = getLocalValue(value);
                    this.amountsChanging = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the line amount for a batch detail (tax inclusive line amount.)
        /// </summary>
        public double AmountInclusive
        {
            get { return this.record.fAmountIncl; }
            set
            {
                // Inclusive mode backs the exclusive amount out of the given total. At 15%, 115
                // gives an exclusive amount of 100, and the foreign partner is then set the same
                // way.
                if (value < 0) throw new EvolutionException("Inclusive amount cannot be negative.");
                this.TaxMode = TaxMode.Inclusive;
                IsTaxModeSet = true;
                CalculateLineAmounts(value);

                if (!amountsChanging)
                {
                    amountsChanging = true;
                    this.AmountInclusiveForeign = getForeignValue(value);
                    this.amountsChanging = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreign currency line amount for a batch detail (tax inclusive line amount.)
        /// </summary>
        public double AmountInclusiveForeign
        {
            get { return this.record.fAmountInclForeign; }
            set
            {
                // Mirror of AmountInclusive for the foreign side. The local inclusive amount
                // follows through getLocalValue.
                if (value < 0) throw new EvolutionException("Inclusive foreign amount cannot be negative.");
                this.TaxMode = TaxMode.Inclusive;
                IsTaxModeSet = true;
                CalculateLineAmountsForeign(value);
                if (!amountsChanging)
                {
                    amountsChanging = true;
                    this.AmountInclusive = getLocalValue(value);
                    this.amountsChanging = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the tax type for a batch detail line.
        /// </summary>
        public TaxRate TaxType
        {
            get
            {
                if (this.taxType == null)
                {
                    if (this.record.iTaxTypeID > 0) this.taxType = new TaxRate(this.record.iTaxTypeID);
                }
                return this.taxType;
            }
            set
            {
                // Storing the tax type copies its Rate into taxRate, or zero for null. It then
                // calls CalculateLineTax with the stored inclusive amount in inclusive mode, or the
                // stored exclusive amount otherwise, under the current TaxMode. With no tax type,
                // the amounts are recalculated at a rate of zero.
                this.taxType = value;
                if (value != null)
                {
                    this.record.iTaxTypeID = this.taxType.ID;
                    this.taxRate = this.taxType.Rate;
                }
                else
                {
                    this.record.iTaxTypeID = 0;
                    this.taxRate = 0;
                }
                CalculateLineTax(this.TaxMode == TaxMode.Inclusive ? this.AmountInclusive : this.AmountExclusive);
            }
        }

        /// <summary>
        /// Gets the tax mode for a batch detail.
        /// </summary>
        public TaxMode TaxMode
        {
            // Only the amount setters change this. Until one of them runs, it holds the enum's
            // default value.
            get { return this.taxMode; }
            internal set { this.taxMode = value; }
        }

        /// <summary>
        /// Gets or sets the project for the a batch detail line.
        /// </summary>
        public Project Project
        {
            get { if (this.project != null) return this.project; else return null; }
            set
            {
                this.ValidateBranchRelation(value);
                if (value != null)
                {
                    this.record.iProjectID = value.ID;
                    this.project = value;
                }
                else
                {
                    this.record.iProjectID = 0;
                    this.project = null;
                }
            }
        }

        /// <summary>
        /// Gets the project ID assigned to a batch detail.
        /// </summary>
        public int ProjectID
        {
            get { return this.record.iProjectID; }
            // Only a changed ID builds a new Project, which then goes through the setter's branch
            // check.
            set { if (value != ProjectID) this.Project = new Project(value); }
        }

        /// <summary>
        /// Gets or sets the sales representative for a batch detail.
        /// </summary>
        public SalesRepresentative Representative
        {
            get { if (this.salesRep != null) return this.salesRep; else return null; }
            set
            {
                this.ValidateBranchRelation(value);
                if (value != null)
                {
                    this.record.iSalesRepID = value.ID;
                    this.salesRep = value;
                }
                else
                {
                    this.record.iSalesRepID = 0;
                    this.salesRep = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ID  of the sales representative for a batch detail.
        /// </summary>
        public int RepresentativeID
        {
            get { return this.record.iSalesRepID; }
            // Only a changed ID builds a new SalesRepresentative. ProcessCustomerLine passes
            // RepresentativeID on as SalesRepID, and supplier postings do not use it.
            set { if (value != RepresentativeID) Representative = new SalesRepresentative(value); }
        }

        /// <summary>
        /// Gets or sets the terms of settlement for a batch detail.
        /// </summary>
        public SettlementTerms SettlementTerm
        {
            get { if (this.term != null) return this.term; else return null; }
            set
            {
                this.ValidateBranchRelation(value);
                if (value != null)
                {
                    SettlementTerms oldTerm = this.term;
                    int oldTermID = this.record.iBatchSettlementTermsID;
                    this.record.iBatchSettlementTermsID = value.ID;
                    this.term = value;
                    try { ValidateSettlementTerm(); }
                    catch { this.record.iBatchSettlementTermsID = oldTermID; this.term = oldTerm; throw; }
                }
                else
                {
                    this.record.iBatchSettlementTermsID = 0;
                    this.term = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the settlement term ID for a batch detail.
        /// </summary>
        public int SettlementTermID
        {
            get { return this.record.iBatchSettlementTermsID; }
            // Only a changed ID builds a new SettlementTerms, which then goes through the setter
            // and ValidateSettlementTerm.
            set { if (value != SettlementTermID) SettlementTerm = new SettlementTerms(value); }
        }

        /// <summary>
        /// Gets or sets whether a transaction is a debit.
        /// </summary>
        public bool IsDebit
        {
            // For customer and supplier lines, Process overwrites this from the transaction code.
            // Only GL lines post with the value set here.
            get { return this.record.bIsDebit; }
            set { this.record.bIsDebit = value; }
        }

        /// <summary>
        /// Gets the batch contra split collection for a batch detail.
        /// </summary>
        public BatchContraSplitCollection ContraSplit
        {
            get { return contraSplit; }
        }

        /// <summary>
        /// Gets whether a batch detail line has a contra split.
        /// </summary>
        public bool HasContraSplit
        {
            // True only when a split collection exists and holds at least one split. This choice
            // decides whether posting uses the single GLContraAccount or the individual splits.
            get { return !(ContraSplit == null || ContraSplit.Count == 0); }
        }

        /// <summary>
        /// Gets or sets the major industry code.
        /// </summary>
        public TaxIndustryCode TaxIndustry
        {
            get
            {
                if (this.taxIndustry == null)
                {
                    // Loaded once from iMajorIndustryCodeID. Zero leaves the code null.
                    if (this.record.iMajorIndustryCodeID > 0) this.taxIndustry = new TaxIndustryCode(this.record.iMajorIndustryCodeID);
                }
                return this.taxIndustry;
            }
            set
            {
                // The code must already be saved. Null stores ID zero.
                RejectUnsaved(value);
                if (value == null) this.record.iMajorIndustryCodeID = 0;
                else this.record.iMajorIndustryCodeID = value.ID;
                this.taxIndustry = value;
            }
        }

        /// <summary>
        /// Gets or sets the major industry code ID.
        /// </summary>
        public int TaxIndustryID
        {
            get { return this.record.iMajorIndustryCodeID; }
            // Changing the raw ID drops the cached code, so it is reloaded on the next read.
            set { if (value != this.record.iMajorIndustryCodeID) { this.record.iMajorIndustryCodeID = value; this.taxIndustry = null; } }
        }
        #endregion

        #region Methods

        protected internal override void OnSave()
        {
            // The owner must exist and already have an ID, because that ID is written to iBatchID
            // below.
            RejectNull(this.owner, "A batch detail record needs to be part of a batch collection.");
            RejectUnsaved(this.owner, "A batch detail record cannot be saved before its owner.");
            // A date still equal to Defaults.NullDate counts as not set.
            RejectTrue(this.Date == Defaults.NullDate, "Date not set on batch detail record");
            RejectNull(this.TransactionCode, "Transaction code not set on batch detail record");
            // Accounts payable lines may not carry a tax industry code.
            ValidateTaxIndustryCode();
            this.record.iBatchID = this.owner.ID;
            // When tax is entered on the contra splits, the line's four amounts are replaced by
            // the split totals and the batch is flagged to match. After this the line equals the
            // sum of its splits.
            if (IsTaxOnContraSplit && HasContraSplit)
            {
                RecalculateLineAmounts();
                this.owner.EnterTaxOnGlContraSplit = this.IsTaxOnContraSplit;
            }
            // Lines that are not accounts payable and have no industry code take the company
            // default before the row is written.
            SetDefaultIndustryCode();
            // ID zero means no row exists yet, so the row is inserted. Otherwise the existing row
            // is updated.
            if (ID == 0)
            {
                this.record.Insert();
            }
            else
            {
                this.record.Update();
            }
            // The splits are written only after the line's own row has been inserted or updated.
            contraSplit.Save();
        }

        // Processes the batch detail (posts to the respective journal(s)).
        protected internal void Process()
        {
            // Validation runs before any state changes. A failing check throws before IsProcessing
            // is set and before anything is posted.
            ValidatePosting();
            IsProcessing = true;
            switch (LineModule)
            {
                case BatchModule.AccountsReceivable:
                    // Customer and supplier lines take their debit or credit side from the
                    // transaction code, replacing any IsDebit set by the caller.
                    this.IsDebit = this.TransactionCode.IsDebitTrans;
                    ProcessCustomerLine();
                    break;
                case BatchModule.AccountsPayable:
                    this.IsDebit = this.TransactionCode.IsDebitTrans;
                    ProcessSupplierLine();
                    break;
                case BatchModule.GeneralLedger:
                    ProcessGeneralLedgerLine();
                    break;
                // A line with an Unknown module posts nothing.
                case BatchModule.Unknown:
                    break;
            }
            IsProcessing = false;
        }

        protected internal override void OnDelete()
        {
            // Deletion requires an owner even for a line that was never saved.
            if (owner == null) throw new EvolutionException("A batch detail record cannot be deleted unless it belongs to a batch.");
            // An unsaved line has no row to remove.
            if (ID != 0) this.record.Delete();
        }

        // Returns the ID of a batch detail matching the specified criteria.
        public static int Find(string criteria)
        {
            // The criteria string is handed to DBARAPBatchLines.GetID unchanged.
            return DBARAPBatchLines.GetID(criteria);
        }

        // Returns a table/DataTable containing the batch details that match the selection criteria.
        public static DataTable List(string criteria)
        {
            return DBARAPBatchLines.List("", criteria, "");
        }

        // Creates a new copy of the batch detail object.
        public BatchDetail Clone()
        {
            // MemberwiseClone copies references. The copy therefore shares the owner, the contra
            // split collection, the GL batch and the cached objects with this line, and only the
            // record gets a separate copy.
            BatchDetail obj = (BatchDetail)MemberwiseClone();
            obj.record = (DBARAPBatchLines)this.record.Clone();
            // Clearing the row and batch IDs makes the copy insert a new row when it is saved, and
            // OnSave fills iBatchID from its owner. The permanent line ID is copied unchanged.
            obj.record.idARAPBatchLines = 0;
            obj.record.iBatchID = 0;
            return obj;
        }

        // Called before the GL batch object containing the batch details is posted.
        protected virtual void BeforePostGLBatch(BatchDetail batchBase, CancelEventArgs e)
        {
        }
        // Called before a Sales, Purchase or Inventory sub-ledger transaction is posted.
        protected virtual void BeforePostSubLedger(BatchDetail batchBase, CancelEventArgs e)
        {
        }
        /// <summary>
        /// Gives a new line the debit side and a permanent line ID from Defaults.GenerateUniqueID.
        /// </summary>
        protected internal void Initialise()
        {
            IsDebit = true;
            PermanentLineID = Defaults.GenerateUniqueID();
        }
        /// <summary>
        /// IsLoading is true only while the row loads. The finally block resets it even when Get
        /// throws, and the split collection is rebuilt once the row has loaded.
        /// </summary>
        internal void _Get(int id)
        {
            try
            {
                IsLoading = true;
                this.record.Get(id);
                this.contraSplit = new BatchContraSplitCollection(this);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Calculates the exclusive and inclusive line amounts from the given amount. This calculation is affected by the tax type and tax mode set on the batch detail line.
        /// </summary>
        private void CalculateLineAmounts(double amount)
        {
            // In exclusive mode the inclusive amount is amount × (1 + rate/100), so 100 at 15%
            // gives 115.
            switch (this.taxMode)
            {
                case TaxMode.Exclusive:
                    this.amountExcl = amount;
                    this.amountIncl = this.amountExcl * (1 + this.taxRate / 100);
                    break;
                case TaxMode.Inclusive:
                    this.amountIncl = amount;
                    // In inclusive mode a rate of exactly 100 yields an exclusive amount of zero.
                    // Other rates divide instead, so 115 at 15% gives 115 / 1.15 = 100.
                    this.amountExcl = this.taxRate == 100 ? 0 : this.amountIncl / (1 + this.taxRate / 100);
                    break;
            }
            // Only the rounded results reach the record. The unrounded values stay in the fields.
            this.record.fAmountExcl = Utils.CurrencyRound(this.amountExcl);
            this.record.fAmountIncl = Utils.CurrencyRound(this.amountIncl);
        }
        private void CalculateLineAmountsForeign(double amountForeign)
        {
            // Same formulas as CalculateLineAmounts, applied to the foreign amounts and their
            // fields.
            switch (this.taxMode)
            {
                case TaxMode.Exclusive:
                    this.amountExclForeign = amountForeign;
                    this.amountInclForeign = this.amountExclForeign * (1 + this.taxRate / 100);
                    break;
                case TaxMode.Inclusive:
                    this.amountInclForeign = amountForeign;
                    this.amountExclForeign = this.taxRate == 100 ? 0 : this.amountInclForeign / (1 + this.taxRate / 100);
                    break;
            }
            this.record.fAmountExclForeign = Utils.CurrencyRound(this.amountExclForeign);
            this.record.fAmountInclForeign = Utils.CurrencyRound(this.amountInclForeign);
        }
        internal void CalculateLineTax(double amount)
        {
            // Refreshes taxRate from TaxType, or zero when there is none. It then recalculates the
            // local amounts from the given amount and the foreign amounts from that amount
            // converted with getForeignValue.
            if (this.TaxType == null)
            {
                this.taxRate = 0;
                CalculateLineAmounts(amount);
                CalculateLineAmountsForeign(getForeignValue(amount));
            }
            else
            {
                this.taxRate = this.TaxType.Rate;
                CalculateLineAmounts(amount);
                CalculateLineAmountsForeign(getForeignValue(amount));
            }
        }
        internal void RecalculateLineAmounts()
        {
            // Uses the split totals rounded with InventorySellingPriceRound rather than
            // CurrencyRound. taxRate, TaxMode and the unrounded fields are left as they are.
            this.record.fAmountExcl = Utils.InventorySellingPriceRound(this.ContraSplit.TotalAmountExclusive);
            this.record.fAmountExclForeign = Utils.InventorySellingPriceRound(this.ContraSplit.TotalAmountExclusiveForeign);
            this.record.fAmountIncl = Utils.InventorySellingPriceRound(this.ContraSplit.TotalAmountInclusive);
            this.record.fAmountInclForeign = Utils.InventorySellingPriceRound(this.ContraSplit.TotalAmountInclusiveForeign);

        }
        private void defaultCurrency()
        {
            // Customers and suppliers supply their own currency, a GL account leaves Currency
            // unchanged, and no account clears it.
            if (this.Account != null)
            {
                if (this.Account is Customer || this.Account is Supplier) this.Currency = ((DrCrAccount)this.Account).Currency;
            }
            else this.Currency = null;
        }
        private void defaultExchangeRate()
        {
            // Suppliers use the buying rate and customers the selling rate for the line's Date. A
            // GL account or a missing account resets the rate to 1. A customer or supplier with no
            // currency leaves the rate unchanged.
            if (this.Account != null)
            {
                if (this.Account is Supplier && ((DrCrAccount)this.Account).Currency != null) this.ExchangeRate = ((DrCrAccount)this.Account).Currency.Rates[Date].BuyingRate;
                else if (this.Account is Customer && ((DrCrAccount)this.Account).Currency != null) this.ExchangeRate = ((DrCrAccount)this.Account).Currency.Rates[Date].SellingRate;
                else if (this.Account is GLAccount) this.ExchangeRate = 1;
            }
            else this.ExchangeRate = 1;
        }
        private GLAccount SetGLContraAccount()
        {
            // An existing contra account is kept. Otherwise the transaction code's Account2ID is
            // used, and an ID of zero there gives no contra account.
            if (GLContraAccount != null) return GLContraAccount;
            int ContraAccountId = this.trCode != null ? this.trCode.Account2ID : 0;
            if (ContraAccountId == 0) return null;
            return new GLAccount(ContraAccountId);
        }
        private double getForeignValueRounded(double value)
        {
            // Converts the value to foreign currency and then applies CurrencyRound to the result.
            return Utils.CurrencyRound(getForeignValue(value));
        }
        private double getForeignValue(double value)
        {
            // Conversion happens only when the line has a currency, using Utils.ToCurrency with
            // ExchangeRate. Home-currency values return unchanged.
            if (this.Currency != null) return Utils.ToCurrency(value, this.ExchangeRate);
            return value;
        }
        private double getLocalValueRounded(double value)
        {
            return Utils.CurrencyRound(getLocalValue(value));
        }
        private double getLocalValue(double value)
        {
            // Reverse of getForeignValue through Utils.FromCurrency. Home-currency values return
            // unchanged.
            if (this.Currency != null) return Utils.FromCurrency(value, this.ExchangeRate);
            return value;
        }
        internal void DeleteFinal()
        {
            // Deletes the row directly, without the owner check that OnDelete makes.
            this.record.Delete();
        }
        internal void SetOwner(BatchBase batch)
        {
            this.owner = batch;
        }
        internal BatchBase ReturnOwner()
        {
            return this.owner;
        }
        protected internal void CascadeProject()
        {
            // Fills only splits that have no project, so splits with their own project keep it.
            // Nothing changes when the line itself has no project.
            foreach (BatchContraSplit split in this.ContraSplit)
            {
                if (this.Project != null && split.Project == null) split.Project = this.Project;
            }
        }
        protected internal void CascadeTaxType()
        {
            // Gives the line's tax type to splits that lack one. Nothing changes when the line has
            // no tax type.
            foreach (BatchContraSplit split in this.ContraSplit)
            {
                if (this.TaxType != null && split.TaxType == null) split.TaxType = this.TaxType;
            }
        }
        protected internal void CascadeTaxGLAccount()
        {
            // Only GL lines give the batch's DefaultTaxAccount to splits without a tax account.
            // Customer and supplier lines are left as they are.
            foreach (BatchContraSplit split in this.ContraSplit)
            {
                if (LineModule == BatchModule.GeneralLedger && split.TaxAccount == null) split.TaxAccount = this.owner.DefaultTaxAccount;
            }
        }
        private void ValidateSettlementTerm()
        {
            // These checks apply only while a term is held with a non-zero ID. Such a term is not
            // allowed on GL or Unknown lines. When a transaction code is set, the code must allow
            // settlement discount and the line must be a debit.
            if (SettlementTerm != null && SettlementTermID != 0)
            {
                if (LineModule == BatchModule.GeneralLedger || LineModule == BatchModule.Unknown) throw new EvolutionException("Cannot set a settlement term on a batch datail line when module is set to 'General Ledger'.");
                if (this.TransactionCode != null && TransactionCodeID != 0)
                {
                    if (!this.TransactionCode.SettlementDiscFilter || !IsDebit) throw new EvolutionException("A settlement term can only be set on a debit type of transaction code which allows for settlement discount to be applied.");
                }
            }
        }

        private void ValidateTaxIndustryCode()
        {
            // Mirrors the rule in SetDefaultIndustryCode, which never gives an accounts payable
            // line an industry code.
            if (LineModule == BatchModule.AccountsPayable && TaxIndustry != null) throw new EvolutionException("Cannot set a tax industry code on a batch datail line when module is set to 'Accounts Payables'.");
        }
        private void ValidatePosting()
        {
            // Checks run in this order: a transaction code, a non-empty reference, a non-negative
            // exclusive amount, and then an account of the type LineModule demands. Unknown lines
            // skip the account check.
            if (this.TransactionCode == null) throw new EvolutionException("No transaction code has been selected.");
            if (string.IsNullOrEmpty(this.Reference)) throw new EvolutionException("No reference has been entered.");
            if (this.AmountExclusive < 0) throw new EvolutionException("Negative line amount is not currently supported.");
            switch (LineModule)
            {
                case BatchModule.AccountsReceivable:
                    if (this.Customer == null) throw new EvolutionException("No customer account specified.");
                    break;
                case BatchModule.AccountsPayable:
                    if (this.Supplier == null) throw new EvolutionException("No supplier account specified.");
                    break;
                case BatchModule.GeneralLedger:
                    if (this.GLAccount == null) throw new EvolutionException("No general ledger account specified.");
                    break;
                case BatchModule.Unknown:
                    break;
            }
        }
        internal void ProcessGeneralLedgerLine()
        {
            // Builds up to three legs per line in glBatch: the main account, the contra account
            // and the tax account. When the line has splits, the contra and tax legs come from
            // each split instead.
            this.glBatch.Clear();
            GLTransaction tran = new GLTransaction();
            GLTransaction tran2 = new GLTransaction();
            GLTransaction tran3 = new GLTransaction();
            // Tax is the excess of inclusive over exclusive, and zero when the inclusive amount is
            // not larger. The foreign figure is worked out the same way.
            double TaxAmt = this.AmountInclusive > this.AmountExclusive ? this.AmountInclusive - this.AmountExclusive : 0;
            double TaxAmtForeign = this.AmountInclusiveForeign > this.AmountExclusiveForeign ? this.AmountInclusiveForeign - this.AmountExclusiveForeign : 0;
            // Posting events of the main transaction are forwarded through tran_GLDebitPosting and
            // tran_GLCreditPosting to this class's own GLDebitPosting and GLCreditPosting events.
            tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tran_GLDebitPosting);
            tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tran_GLCreditPosting);
            tran.Account = this.GLAccount;
            tran.tran.AuditNumber = Defaults.Audit;
            tran.TaxRate = this.TaxType;
            tran.Tax = this.AmountInclusive - this.AmountExclusive;
            tran.Currency = this.Currency;
            tran.ExchangeRate = this.ExchangeRate;
            tran.Date = this.Date;
            tran.Reference = this.Reference;
            tran.Reference2 = owner.Reference;
            tran.Description = this.Description;
            tran.OrderNo = "";
            tran.ExtOrderNo = "";
            tran.ProjectID = this.ProjectID;
            tran.tran.DrCrAccount = 0;
            tran.iInvLineLongID = 0;
            tran.IsSTGLDocLine = false;
            tran.ModID = ModuleID.JL;
            tran.TransactionCode = this.TransactionCode;
            // The main account leg carries no tax. Tax, ForeignTax and TaxRate are cleared here,
            // so tax is recorded only on the contra and tax legs.
            tran.Tax = 0;
            tran.ForeignTax = 0;
            tran.TaxRate = null;
            tran.TaxIndustry = this.TaxIndustry != null ? this.TaxIndustry.ID : 0;
            // The main account takes the full inclusive amount on the line's own side.
            if (this.IsDebit)
            {
                tran.Debit = this.AmountInclusive;
                tran.ForeignDebit = this.AmountInclusiveForeign;
            }
            else
            {
                tran.Credit = this.AmountInclusive;
                tran.ForeignCredit = this.AmountInclusiveForeign;
            }
            this.glBatch.Add(tran, false, false);

            if (!HasContraSplit)
            {
                // this is the non-splitted batch
                tran2 = (GLTransaction)tran.Clone();
                // The clone keeps the date, references, project and code of the main leg, and
                // ClearAmounts empties its amounts. Only the opposite side is then filled, with
                // the exclusive amount and the tax details.
                tran2.ClearAmounts();
                tran2.Account = this.GLContraAccount;
                tran2.TaxRate = this.TaxType;
                tran2.Tax = TaxAmt;
                tran2.ForeignTax = TaxAmtForeign;
                if (this.IsDebit)
                {
                    // Example for a debit line with an exclusive amount of 100 and an inclusive
                    // amount of 115: main account debit 115, contra credit 100 carrying tax 15,
                    // tax account credit 15. Debits and credits both total 115.
                    tran2.Credit = this.AmountExclusive;
                    tran2.ForeignCredit = this.AmountExclusiveForeign;
                }
                else
                {
                    tran2.Debit = this.AmountExclusive;
                    tran2.ForeignDebit = this.AmountExclusiveForeign;
                }
                this.glBatch.Add(tran2, false, false);
            }
            else
            {
                // With splits, each split gets its own contra leg at its exclusive amount and with
                // its own tax.
                ProcessContraSplitLines(tran, false);
            }

            if (!HasContraSplit)
            {
                // A tax leg is added only when the line has a tax type and a positive tax amount.
                if (this.TaxType != null && TaxAmt > 0)
                {
                    // this is the non-splitted batch
                    tran3 = (GLTransaction)tran.Clone();
                    tran3.ClearAmounts();
                    // Tax on an unsplit line goes to the batch's DefaultTaxAccount on the side
                    // opposite the main account.
                    tran3.Account = this.owner.DefaultTaxAccount;
                    tran3.TaxRate = null;
                    tran3.Tax = 0;
                    tran3.ForeignTax = 0;
                    if (this.IsDebit)
                    {
                        tran3.Credit = TaxAmt;
                        tran3.ForeignCredit = TaxAmtForeign;
                    }
                    else
                    {
                        tran3.Debit = TaxAmt;
                        tran3.ForeignDebit = TaxAmtForeign;
                    }
                    this.glBatch.Add(tran3, false, false);
                }
            }
            else
            {
                // The split tax legs are added only after all split contra legs. Each goes to the
                // split's own tax account.
                ProcessContraSplitLines(tran, true);
            }

            CancelEventArgs c = new CancelEventArgs();
            // A subclass can set Cancel in BeforePostGLBatch. Cancelling throws before anything is
            // posted.
            this.BeforePostGLBatch(this, c);

            if (c.Cancel) throw new EvolutionException("Batch detail processing was cancelled.");
            // After a successful post, Defaults.StartNewBatch is called before returning.
            this.glBatch.Post();
            Defaults.StartNewBatch();

        }

        internal void ProcessCustomerLine()
        {
            // Posts the inclusive amount to the customer through a CustomerTransaction. The GL
            // legs come from that transaction's posting events or from split allocations.
            this.glBatch.Clear();
            CustomerTransaction tran = new CustomerTransaction();
            double TaxAmt = this.AmountInclusive > this.AmountExclusive ? this.AmountInclusive - this.AmountExclusive : 0;
            double TaxAmtForeign = this.AmountInclusiveForeign > this.AmountExclusiveForeign ? this.AmountInclusiveForeign - this.AmountExclusiveForeign : 0;
            tran.Account = this.Customer;
            tran.TransactionCode = this.TransactionCode;
            tran.ModID = ModuleID.ARTx;
            tran.Date = this.Date;
            tran.SalesRepID = this.RepresentativeID;
            tran.Reference = this.Reference;
            tran.Description = this.Description;
            tran.Reference2 = owner.Reference;
            // Foreign calculation is suppressed, and the foreign amount and exchange rate are
            // supplied from this line.
            tran.SuppressForeignCalculation = true;
            tran.ExchangeRate = this.ExchangeRate;
            tran.Amount = this.AmountInclusive;
            tran.ForeignAmount = this.AmountInclusiveForeign;
            tran.SettlementTermsID = this.SettlementTermID;
            tran.ProjectID = this.ProjectID;
            tran.OrderNo = this.OrderNumber;
            tran.ExtOrderNo = "";
            tran.TaxRate = this.TaxType;
            // Tax is passed only when a tax type is set. Without one, both tax figures are zero
            // even when the inclusive amount exceeds the exclusive amount.
            tran.Tax = this.TaxType != null ? TaxAmt : 0;
            tran.ForeignTax = this.TaxType != null ? TaxAmtForeign : 0;
            tran.TaxIndustry= this.TaxIndustry != null ? this.TaxIndustry.ID : 0;
            // The debit handler is always attached, but it redirects to GLContraAccount only for
            // credit lines. The credit handler, attached only when there are no splits, redirects
            // for debit lines. With splits, allocations are added instead of the credit handler.
            tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
            if (!HasContraSplit) tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
            else
            {
                ProcessContraSplitLines(tran, false);
            }
            CancelEventArgs c = new CancelEventArgs();
            this.BeforePostSubLedger(this, c);
            if (c.Cancel) throw new EvolutionException("Batch detail processing was cancelled.");
            tran.Post();
            Defaults.StartNewBatch();
        }
        internal void ProcessSupplierLine()
        {
            // Mirror of ProcessCustomerLine for suppliers, with the handlers swapped. The credit
            // handler is always attached, and the debit handler only when there are no splits.
            this.glBatch.Clear();
            SupplierTransaction tran = new SupplierTransaction();
            double TaxAmt = this.AmountInclusive > this.AmountExclusive ? this.AmountInclusive - this.AmountExclusive : 0;
            double TaxAmtForeign = this.AmountInclusiveForeign > this.AmountExclusiveForeign ? this.AmountInclusiveForeign - this.AmountExclusiveForeign : 0;
            tran.Account = this.Supplier;
            tran.TransactionCode = this.TransactionCode;
            tran.ModID = ModuleID.APTx;
            tran.Date = this.Date;
            tran.Reference = this.Reference;
            tran.Description = this.Description;
            tran.Reference2 = owner.Reference;
            tran.SuppressForeignCalculation = true;
            tran.ExchangeRate = this.ExchangeRate;
            tran.Amount = this.AmountInclusive;
            tran.ForeignAmount = this.AmountInclusiveForeign;
            tran.SettlementTermsID = this.SettlementTermID;
            tran.ProjectID = this.ProjectID;
            tran.OrderNo = this.OrderNumber;
            tran.ExtOrderNo = "";
            tran.TaxRate = this.TaxType;
            tran.Tax = this.TaxType != null ? TaxAmt : 0;
            tran.ForeignTax = this.TaxType != null ? TaxAmtForeign : 0;
            tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
            if (!HasContraSplit) tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
            else
            {
                ProcessContraSplitLines(tran, false);
            }

            CancelEventArgs c = new CancelEventArgs();
            this.BeforePostSubLedger(this, c);
            if (c.Cancel) throw new EvolutionException("Batch detail processing was cancelled.");
            tran.Post();
            Defaults.StartNewBatch();
        }
        internal void ProcessContraSplitLines(object trans, bool isTax)
        {
            foreach(BatchContraSplit s in ContraSplit)
            {
                // Customer and supplier transactions get one split allocation per split at its
                // exclusive amount. The tax type is passed only when tax is entered on the splits,
                // and the project only when the split has one. isTax plays no part for these
                // transactions.
                if (trans.GetType() == typeof(CustomerTransaction) || trans.GetType() == typeof(SupplierTransaction))
                {
                    if (IsTaxOnContraSplit)
                    {
                        if(s.Project != null)
                            ((DrCrTransaction)trans).SplitAllocations.Add(s.GLAccount, s.Description, s.TaxType, s.Project, s.AmountExclusive);
                        else
                            ((DrCrTransaction)trans).SplitAllocations.Add(s.GLAccount, s.Description, s.TaxType, s.AmountExclusive);
                    }
                    else
                    {
                        if (s.Project != null)
                            ((DrCrTransaction)trans).SplitAllocations.Add(s.GLAccount, s.Description, s.Project, s.AmountExclusive);
                        else
                            ((DrCrTransaction)trans).SplitAllocations.Add(s.GLAccount, s.Description, s.AmountExclusive);
                    }
                }
                if (trans.GetType() == typeof(GLTransaction))
                {
                    // With isTax false, each split adds a contra leg opposite the main side at its
                    // exclusive amounts, carrying the split's tax type and tax.
                    if (!isTax)
                    {
                        GLTransaction tran2 = (GLTransaction)(trans as GLTransaction).Clone();
                        tran2.ClearAmounts();
                        tran2.Account = s.GLAccount;
                        tran2.TaxRate = s.TaxType;
                        tran2.Tax = s.TaxAmount;
                        tran2.ForeignTax = s.TaxAmountForeign;
                        if (this.IsDebit)
                        {
                            tran2.Credit = s.AmountExclusive;
                            tran2.ForeignCredit = s.AmountExclusiveForeign;
                        }
                        else
                        {
                            tran2.Debit = s.AmountExclusive;
                            tran2.ForeignDebit = s.AmountExclusiveForeign;
                        }
                        this.glBatch.Add(tran2, false, false);
                    }
                    else
                    {
                        // With isTax true, a split adds a tax leg only when it has a tax type and
                        // a positive tax amount. The amount is posted to the split's tax account
                        // opposite the main side.
                        if (s.TaxType != null && s.TaxAmount > 0)
                        {
                            GLTransaction tran2 = (GLTransaction)(trans as GLTransaction).Clone();
                            tran2.ClearAmounts();
                            tran2.Account = s.TaxAccount;
                            tran2.TaxRate = null;
                            tran2.Tax = 0;
                            tran2.ForeignTax = 0;
                            if (this.IsDebit)
                            {
                                tran2.Credit = s.TaxAmount;
                                tran2.ForeignCredit = s.TaxAmountForeign;
                            }
                            else
                            {
                                tran2.Debit = s.TaxAmount;
                                tran2.ForeignDebit = s.TaxAmountForeign;
                            }
                            this.glBatch.Add(tran2, false, false);
                        }
                    }
                }
            }

        }
        private void SetDefaultIndustryCode()
        {
            // Only lines that are not accounts payable get a default. A company default of zero,
            // or a line that already has a code, leaves the code as it is.
            if (LineModule != BatchModule.AccountsPayable)
            {
                if (Defaults.Tax.MajorIndustryCode != 0)
                {
                    if (this.TaxIndustry == null) TaxIndustry = new TaxIndustryCode(Defaults.Tax.MajorIndustryCode);
                }
            }
        }
        private void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // For a credit line, the debit leg raised by the customer or supplier transaction is
            // redirected to the line's contra account.
            if (!this.IsDebit) e.GLTransaction.Account = this.GLContraAccount;
        }
        private void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // For a debit line, the credit leg is redirected to the contra account.
            if (this.IsDebit) e.GLTransaction.Account = this.GLContraAccount;
        }
        /// <summary>
        /// Raised, through the forwarding handlers below, for the main leg of a GL line. Nothing
        /// happens when no handler is attached.
        /// </summary>
        internal event TransactionBase.GLPostingEventHandler GLDebitPosting;
        internal event TransactionBase.GLPostingEventHandler GLCreditPosting;
        private void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (GLDebitPosting != null) GLDebitPosting(sender, e);
        }
        private void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (GLCreditPosting != null) GLCreditPosting(sender, e);
        }
        #endregion
    }
}
