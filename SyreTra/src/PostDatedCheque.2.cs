/*
 * Holds one post-dated cheque row and keeps its home and foreign amounts, tax and discount tax in
 * step. The Amount, ForeignAmount and ExchangeRate setters each record which value was entered in
 * fcQueue. calcAmounts then recomputes whichever of those three the queue lacks and hands over to
 * calcTaxValues, which writes the exclusive, tax and inclusive columns. Discount values follow a
 * parallel path through fcDiscountQueue and calcDiscountTaxValues, which also needs a transaction
 * code with a linked code. Related objects are built lazily from stored IDs and cached. OnSave
 * runs Validate and then inserts or updates.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

using Utils = SyreTra.Utils;
using UtilsLog = SyreTra.Utils.Log;

using EvolutionData = SyreTra.Internal.Database.DBPostDatedCheques;


namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PostDatedCheque : BranchedRecordBase
	{		
		#region Private Variables
        /// <summary>
        /// Cached related objects. Each stays null until its property is read with a positive
        /// stored ID or is assigned directly.
        /// </summary>
        private Customer customer;
        private TransactionCodeBase trcode;
        private TaxRate taxRate;
        private TaxRate discTaxRate;
        private Project project;
        private SalesRepresentative rep;
        private GLAccount contraGLAccount;
        private Currency currency;

        /// <summary>
        /// Caller-entered values kept outside the record; the calc methods round them into the
        /// record's exclusive columns.
        /// </summary>
        protected double amount, foreignAmount;
        protected double tax, foreignTax;

        protected double discountAmount, discountForeignAmount;
        protected double discountTax, discountForeignTax;

        /// <summary>
        /// Tax entered explicitly by the caller. Zero means no entered value, so the tax is
        /// computed from the rate; the getters then fall back to the stored record value.
        /// </summary>
        protected double originalTax, foreignOriginalTax;
        protected double originalDiscountTax, foreignOriginalDiscountTax;

        private SyreTra.Internal.Database.DBPostDatedCheques record = new SyreTra.Internal.Database.DBPostDatedCheques();
        #endregion


        /// <summary>
        /// Each queue records which elements were entered. calcAmounts and calcDiscountAmounts
        /// recompute the element the queue does not contain, so the order of the setter calls
        /// decides which value is derived.
        /// </summary>
        internal protected Utils.LimitedQueue
            fcQueue = new Utils.LimitedQueue(2),
            fcDiscountQueue = new Utils.LimitedQueue(2);

        /// <summary>
        /// A new cheque starts uncancelled and dated now; Validate later rejects a date that isn't
        /// after the current time, so Date has to be moved forward before saving.
        /// </summary>
        public PostDatedCheque()
        {
            this.record.bpdcCancelled = false;
            this.record.iVMVoucherID = 0; // always saved as 0 as no voucher has been associated
            this.record.dpdcDate = DateTime.Now;
        }

        /// <summary>
        /// The stored exclusive amounts and tax figures are copied back into the fields, so a later
        /// recalculation keeps the saved tax instead of recomputing it from the rate. Currency is
        /// set only for foreign-currency accounts, and setExchangeRate relies on that.
        /// </summary>
        public PostDatedCheque(int id)
        {
            this.record.Get(id);
            this.amount = this.record.fpdcExclusive;
            this.foreignAmount = this.record.fpdcFCExclusive;
            this.originalTax = this.record.fpdcTax;
            this.foreignOriginalTax = this.record.fpdcFCTax;
            if (this.Customer != null && this.Customer.IsForeignCurrencyAccount) {
                this.currency = this.Customer.Currency;
            }
        }

        internal override int getBranchID() { return this.record.BranchID; }
        internal override void setBranchID(int value) { this.record.BranchID = value; }

        /// <summary>
        /// Validate throws on the first failed rule, so nothing reaches the database unless every
        /// rule passes; an ID of 0 means not yet inserted.
        /// </summary>
        protected internal override void OnSave()
        {
            this.Validate();

            if (this.ID == 0) {
                this.record.Insert();
            } else {
                this.record.Update();
            }
        }

        /// <summary>
        /// ID narrows the long key through Utils.TransitionIntDownCast, while LongID returns it
        /// unchanged.
        /// </summary>
        public override int ID { get { return Utils.TransitionIntDownCast(this.record.idPostDatedCheques); } }
        public override long LongID { get { return this.record.idPostDatedCheques; } }

        #region Class Methods

        public static DataTable List(string criteria)
        {
            return EvolutionData.List("", criteria);
        }

        public static DataTable List(string criteria, string sortOrder)
        {
            return EvolutionData.List("", criteria, sortOrder);
        }
        
        /// <summary>
        /// Adds the branch filter on the _etblPostDatedCheques_iBranchID column to the caller's
        /// criteria before listing.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            return PostDatedCheque.List(BranchedRecordBase.CombineBranchFilter(criteria, "_etblPostDatedCheques_iBranchID"));
        }

        public static int Find(string criteria)
        {
            return EvolutionData.GetID(criteria);
        }

        public static PostDatedCheque Get(string criteria)
        {
            int id = Find(criteria);
            // Returns null when Find reports -1.
            return (id == -1) ? null : new PostDatedCheque(id);
        }
        #endregion

        public int CustomerID
        {
            get { return this.record.ipdcAccountID; }
            set { this.record.ipdcAccountID = value; }
        }

        public Customer Customer
        {
            get {
                // Lazily loads the customer only for a positive stored account ID; an ID of 0
                // yields null.
                if (this.customer == null && this.record.ipdcAccountID > 0) {
                    this.customer = new Customer(this.record.ipdcAccountID);
                }
                return this.customer;
            }

            set {
                this.ValidateBranchRelation(value);

                if (value == null) {
                    this.record.ipdcAccountID = 0;
                } else {
                    this.record.ipdcAccountID = value.ID;
                }

                this.customer = value;

                // For a foreign-currency customer the currency is adopted and ExchangeRate is set
                // to that currency's selling rate on the cheque's Date. Date should therefore be
                // set before Customer for the right rate. This also puts ExchangeRate into
                // fcQueue.
                if (this.customer != null && this.customer.IsForeignCurrencyAccount) {
                    this.currency = this.Customer.Currency;
                    this.ExchangeRate = this.Currency.Rates[this.Date].SellingRate;
                }
            }
        }

        public DateTime Date
        {
            get { return this.record.dpdcDate; }
            set { this.record.dpdcDate = value; }
        }

        public int TransactionCodeID
        {
            get { return this.record.ipdcTrCodeID; }
            set { this.record.ipdcTrCodeID = value; }
        }

        public TransactionCodeBase TransactionCode
        {
            get {
				// The getter always builds the concrete TransactionCode type from the stored ID.
				if (trcode == null && record.ipdcTrCodeID > 0) {
					trcode = new TransactionCode(this.record.ipdcTrCodeID);
				}
				return trcode;
			}

			set {
                this.ValidateBranchRelation(value);               

                if (value == null) {
					this.record.ipdcTrCodeID = 0;
				} else {
					this.record.ipdcTrCodeID = value.ID;
				}

				this.trcode = value;
			}
        }

        public int TaxTypeID
        {
            get { return this.record.ipdcTaxTypeID; }

            // Routes through the TaxType setter, so assigning an ID also clears any entered tax
            // and recalculates.
            set {
                this.record.ipdcTaxTypeID = value;
                this.TaxType = new TaxRate(value);
            }
        }

        public TaxRate TaxType
        {
            get {
                if (this.taxRate == null && this.record.ipdcTaxTypeID > 0) {
                    this.taxRate = new TaxRate(this.record.ipdcTaxTypeID);
                }

                return taxRate;
            }
            set {
                this.ValidateBranchRelation(value);

                if (value == null) {
                    this.record.ipdcTaxTypeID = 0;
                } else {
                    this.record.ipdcTaxTypeID = value.ID;
                }

                this.taxRate = value;

                // Clears any entered tax so that the new rate drives the figures. For example, an
                // entered 10.00 is dropped, and 100.00 at 15% then yields 15.00.
                this.foreignOriginalTax = this.originalTax = 0;
                this.calcTaxValues();
            }
        }

        public int DiscountTaxRateID
        {
            get { return this.record.ipdcDiscTaxTypeID; }

            // Routes through DiscountTaxType, which clears any entered discount tax and
            // recalculates.
            set {
                this.record.ipdcDiscTaxTypeID = value;
                this.DiscountTaxType = new TaxRate(value);
            }
        }

        public TaxRate DiscountTaxType
        {
            get {
                if (this.discTaxRate == null && this.record.ipdcDiscTaxTypeID > 0) {
                    this.discTaxRate = new TaxRate(this.record.ipdcDiscTaxTypeID);
                }

                return discTaxRate;
            }
            set {
                this.ValidateBranchRelation(value);

                if (value == null) {
                    this.record.ipdcDiscTaxTypeID = 0;
                } else {
                    this.record.ipdcDiscTaxTypeID = value.ID;
                }

                this.discTaxRate = value;

                // Clears entered discount tax so that calcDiscountTaxValues derives it from the
                // new rate.
                this.foreignOriginalDiscountTax = this.originalDiscountTax = 0.0;
                this.calcDiscountTaxValues();
            }
        }

        public int ProjectID {
            get { return this.record.ipdcProjectID; }
            set { this.record.ipdcProjectID = value; }
        }

        public Project Project {
            get {
                if (this.project == null && this.record.ipdcProjectID > 0) {
                    this.project = new Project(this.record.ipdcProjectID);
                }
                return this.project;
            }

            set {
                this.ValidateBranchRelation(value);

                if (value == null) {
                    this.record.ipdcProjectID = 0;
                } else {
                    this.record.ipdcProjectID = value.ID;
                }

                this.project = value;
            }
        }

        public int SalesRepID
        {
            get { return this.record.ipdcRepID; }
            set { this.record.ipdcRepID = value; }
        }

        public SalesRepresentative SalesRep
        {
            get {
                if (this.rep == null && this.record.ipdcRepID > 0) {
                    this.rep = new SalesRepresentative(this.record.ipdcRepID);
                }
                return this.rep;
            }

            set {
                ValidateBranchRelation(value);

                if (value == null) {
                    this.record.ipdcRepID = 0;
                } else {
                    this.record.ipdcRepID = value.ID;
                }

                this.rep = value;
            }
        }

        public int ContraGLAccountID
        {
            get { return this.record.ipdcContraLedgerID; }
            set { this.record.ipdcContraLedgerID = value; }
        }

        public GLAccount ContraGLAccount
        {
            get {
                if (this.contraGLAccount == null && this.record.ipdcContraLedgerID > 0) {
                    this.contraGLAccount = new GLAccount(this.record.ipdcContraLedgerID);
                }
                return this.contraGLAccount;
            }

            set {
                this.ValidateBranchRelation(value);

                if (value == null) {
                    this.record.ipdcContraLedgerID = 0;
                } else {
                    this.record.ipdcContraLedgerID = value.ID;
                }

                this.contraGLAccount = value;
            }
        }

        public bool Cancelled
        {
            get { return this.record.bpdcCancelled; }
            set { this.record.bpdcCancelled = value; }
        }

        public string CancelledReason
        {
            get { return this.record.cpdcCancellationReason; }
            set { this.record.cpdcCancellationReason = value; }
        }

        public string Reference
        {
            get { return this.record.cpdcReference; }
            set { this.record.cpdcReference = value; }
        }

        public string Description
        {
            get { return this.record.cpdcDescription; }
            set { this.record.cpdcDescription = value; }
        }

        public string Reference2
        {
            get { return this.record.cpdcReference2; }
            set { this.record.cpdcReference2 = value; }
        }

        public string OrderNumber
        {
            get { return this.record.cpdcOrderNo; }
            set { this.record.cpdcOrderNo = value; }
        }


        #region Currency and Tax

        public double Amount
        {
            get { return this.amount; }

            set {
                // The amount is rounded and marked as entered before calcAmounts runs, so it is
                // kept and another value is derived from it.
                this.amount = Utils.CurrencyRound(value);
                this.fcQueue.Enqueue(DrCrTransaction.FcCalcElement.Amount);

                // A zero amount is stored as 0.00000000123, so after this setter the amount field
                // is never exactly zero.
                if (this.amount == 0) {
                    this.amount = 0.00000000123;
                }

                this.calcAmounts();
            }
        }

        public double ForeignAmount
        {
            get { return this.foreignAmount; }

            set {
                // Unlike Amount, the foreign amount is not rounded here; rounding happens when
                // calcTaxValues copies it into the record.
                this.fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ForeignAmount);
                this.foreignAmount = value;

                this.calcAmounts();
            }
        }

        public double DiscountAmount
        {
            get { return discountAmount; }

            set {
                // The discount side mirrors Amount but uses fcDiscountQueue, including the same
                // substitution of 0.00000000123 for zero.
                this.discountAmount = Utils.CurrencyRound(value);
                this.fcDiscountQueue.Enqueue(DrCrTransaction.FcCalcElement.Amount);

                if (this.discountAmount == 0) {
                    this.discountAmount = 0.00000000123;
                }

                this.calcDiscountAmounts();
            }
        }

        public double ForeignDiscountAmount
        {
            get { return discountForeignAmount; }

            set {
                this.fcDiscountQueue.Enqueue(DrCrTransaction.FcCalcElement.ForeignAmount);
                this.discountForeignAmount = value;

                this.calcDiscountAmounts();
            }
        }

        public double ExchangeRate
        {
            // Reads back the stored rate, rounded to Defaults.EXCHANGE_RATE_PRECISION places.
            get { return getExchangeRate(); }

            set {
                // Marks the rate as entered but doesn't call calcAmounts, so amounts are only
                // recomputed on the next amount assignment.
                this.fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ExchangeRate);

                this.setExchangeRate(value);
            }
        }

        public Currency Currency
        {
            get { return this.currency; }
        }

        public double Tax
        {
            // An entered non-zero tax takes priority; otherwise the value last written to the
            // record is returned.
            get { return this.originalTax != 0.0 ? this.originalTax : this.record.fpdcTax; }

            set {
                // The sign is dropped, so -15.00 is kept as 15.00, and the foreign tax is
                // converted at the current rate.
                this.originalTax = Utils.CurrencyRound(Math.Abs(value));

                this.foreignOriginalTax = Utils.ToCurrencyRounded(this.originalTax, this.ExchangeRate);
                this.calcTaxValues();
            }
        }

        public double ForeignTax
        {
            get { return this.foreignOriginalTax != 0 ? this.foreignOriginalTax : this.record.fpdcFCTax; }

            set {
                this.foreignOriginalTax = Utils.CurrencyRound(Math.Abs(value));

                this.originalTax = Utils.FromCurrencyRounded(this.foreignOriginalTax, this.ExchangeRate);
                this.calcTaxValues();
            }
        }

        public double DiscountTax
        {
            get { return this.originalDiscountTax != 0.0 ? this.originalDiscountTax : this.record.fpdcDiscTax; }

            set {
                this.originalDiscountTax = Utils.CurrencyRound(Math.Abs(value));

                this.foreignOriginalDiscountTax = Utils.ToCurrencyRounded(this.originalDiscountTax, this.ExchangeRate);
                this.calcDiscountTaxValues();
            }
        }

        public double DiscountForeignTax
        {
            get { return this.foreignOriginalDiscountTax != 0 ? this.foreignOriginalDiscountTax : this.record.fpdcDiscFCTax; }

            set {
                this.foreignOriginalDiscountTax = Utils.CurrencyRound(Math.Abs(value));

                this.originalDiscountTax = Utils.FromCurrencyRounded(this.foreignOriginalDiscountTax, this.ExchangeRate);
                this.calcDiscountTaxValues();
            }
        }

        /// <summary>
        /// Writes the exclusive, tax and inclusive columns for both currencies. Example with no tax
        /// type: an amount of 100.00 and a foreign amount of 0 store 100.00 as exclusive and
        /// inclusive for both home and foreign, with tax 0.
        /// </summary>
        protected void calcTaxValues()
        {
            // With no tax type the tax fields are cleared and the inclusive amounts equal the
            // exclusive ones.
            if (this.TaxType == null) {
                this.record.fpdcTax = this.record.fpdcFCTax = 0;
                this.record.fpdcExclusive = this.record.fpdcInclusive = Utils.CurrencyRound(this.amount);
                this.record.fpdcFCExclusive = this.record.fpdcFCInclusive = Utils.CurrencyRound(this.foreignAmount != 0 ? this.foreignAmount : this.amount);
                return;
            }

            // Calculate exclusives.
            this.record.fpdcExclusive = Utils.CurrencyRound(this.amount);

            // A non-zero tax entered by the caller wins; otherwise it is computed from the current
            // amount, e.g. 100.00 at 15% gives 15.00.
            if (this.originalTax != 0.0) {
                this.record.fpdcTax = Utils.CurrencyRound(this.originalTax);
            } else {
                this.record.fpdcTax = Utils.CurrencyRound(this.record.fpdcExclusive * this.TaxType.Rate / 100.0);
            }

            // Example: 100.00 exclusive plus 15.00 tax gives 115.00 inclusive.
            this.record.fpdcInclusive = Utils.CurrencyRound(this.record.fpdcExclusive + this.record.fpdcTax);

            // Calculate foreign exclusives.
            if (this.foreignAmount != 0) {
                this.record.fpdcFCExclusive = Utils.CurrencyRound(this.foreignAmount);
            } else {
                this.record.fpdcFCExclusive = Utils.CurrencyRound(this.amount);
            }

            if (this.foreignOriginalTax != 0) {
                this.record.fpdcFCTax = Utils.CurrencyRound(this.foreignOriginalTax);
            } else {
                this.record.fpdcFCTax = Utils.CurrencyRound(this.record.fpdcFCExclusive * this.TaxType.Rate / 100.0);
            }

            // Calculate foreign inclusives.
            this.record.fpdcFCInclusive = Utils.CurrencyRound(this.record.fpdcFCExclusive + this.record.fpdcFCTax);
        }

        protected void calcDiscountTaxValues()
        {
            // TransactionCode must be set before this runs, because its AsTransactionCode is read
            // whenever a discount tax type exists. On the early return only the two discount tax
            // columns are zeroed; the discount exclusive and inclusive columns are left as they
            // were.
            if (this.DiscountTaxType == null || this.TransactionCode.AsTransactionCode.LinkedTrCodeID == 0) {
                this.record.fpdcDiscTax = this.record.fpdcDiscFCTax = 0;
                return;
            }

            // The discount row is posted under the transaction code linked to the main code.
            this.record.ipdcDiscTrCodeID = this.TransactionCode.AsTransactionCode.LinkedTrCode.ID;

            // Calculate exclusives.
            this.record.fpdcDiscExclusive = Utils.CurrencyRound(this.discountAmount);

            if (this.originalDiscountTax != 0.0) {
                this.record.fpdcDiscTax = Utils.CurrencyRound(this.originalDiscountTax);
            } else {
                this.record.fpdcDiscTax = Utils.CurrencyRound(this.record.fpdcDiscExclusive * this.DiscountTaxType.Rate / 100.0);
            }

            this.record.fpdcDiscInclusive = Utils.CurrencyRound(this.record.fpdcDiscExclusive + this.record.fpdcDiscTax);

            // Calculate foreign exclusives.
            if (this.discountForeignAmount != 0) {
                this.record.fpdcDiscFCExclusive = Utils.CurrencyRound(this.discountForeignAmount);
            } else {
                // Without a foreign discount amount the home discount amount is used as the
                // foreign discount exclusive value.
                this.record.fpdcDiscFCExclusive = Utils.CurrencyRound(this.discountAmount);
            }

            if (this.foreignOriginalDiscountTax != 0) {
                this.record.fpdcDiscFCTax = Utils.CurrencyRound(this.foreignOriginalDiscountTax);
            } else {
                this.record.fpdcDiscFCTax = Utils.CurrencyRound(this.record.fpdcDiscFCExclusive * this.DiscountTaxType.Rate / 100.0);
            }

            // Calculate foreign inclusives.
            this.record.fpdcDiscFCInclusive = Utils.CurrencyRound(this.record.fpdcDiscFCExclusive + this.record.fpdcDiscFCTax);
        }

        /// <summary>
        /// Conversion happens only when a customer is set; otherwise only the tax columns are
        /// refreshed. Example: the rate and then ForeignAmount 10.00 are entered, so Amount is
        /// missing from the queue, and the home amount is derived from 10.00 at that rate.
        /// </summary>
        protected void calcAmounts()
        {
            if (this.Customer != null) {
                if (!this.fcQueue.Contains(DrCrTransaction.FcCalcElement.Amount)) {
                    this.amount = Utils.FromCurrencyRounded(this.foreignAmount, this.ExchangeRate);
                } else if (!this.fcQueue.Contains(DrCrTransaction.FcCalcElement.ForeignAmount)) {
                    this.foreignAmount = Utils.ToCurrencyRounded(this.amount, this.ExchangeRate);
                } else if (!this.fcQueue.Contains(DrCrTransaction.FcCalcElement.ExchangeRate)) {
                    // Only when both amounts were supplied is the rate reset to their ratio, e.g.
                    // 150.00 home and 10.00 foreign give 15.
                    this.setExchangeRate(Utils.GetRate(this.amount, this.foreignAmount));
                }
            }

            this.calcTaxValues();
        }

        /// <summary>
        /// The same derivation as calcAmounts, but it uses the unrounded conversions and never
        /// resets the exchange rate.
        /// </summary>
        protected void calcDiscountAmounts()
        {
            if (this.Customer != null) {
                if (!this.fcDiscountQueue.Contains(DrCrTransaction.FcCalcElement.Amount)) {
                    this.discountAmount = Utils.FromCurrency(this.discountForeignAmount, this.ExchangeRate);
                } else if (!this.fcDiscountQueue.Contains(DrCrTransaction.FcCalcElement.ForeignAmount)) {
                    this.discountForeignAmount = Utils.ToCurrency(this.discountAmount, this.ExchangeRate);
                }
            }

            this.calcDiscountTaxValues();
        }

        protected double getExchangeRate()
        {
            return Math.Round(this.record.fpdcExchangeRate, (int)Defaults.EXCHANGE_RATE_PRECISION);
        }

        protected void setExchangeRate(double value)
        {
            // A home-currency cheque (Currency null) accepts only a rate of 1. A foreign-currency
            // cheque accepts any positive rate, and 0 or less is rejected by ValidateExchangeRate.
            if (value != 1 && this.Currency == null) {
                throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
            }

            PostDatedCheque.ValidateExchangeRate(value);
            this.record.fpdcExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
        }

        internal static void ValidateExchangeRate(double value)
        {
            if (value <= 0) {
                throw new EvolutionException("Invalid currency exchange rate: {0}.", value);
            }
        }
        #endregion

        #region Validator

        /// <summary>
        /// Every rule failure throws, so the method only ever returns true. Reference, Description
        /// and TransactionCode must be non-null, since they are dereferenced directly.
        /// </summary>
        protected bool Validate()
        {
            if (this.Reference.Length == 0) {
                throw new EvolutionException("No reference was specified while posting post dated transaction.");
            }

            if (this.Description.Length == 0) {
                throw new EvolutionException("No description was specified while posting post dated transaction.");
            }

            if (this.TransactionCode.AsTransactionCode.IsDebitTrans) {
                throw new EvolutionException("Transaction code must be of type credit.");
            }

            // The comparison includes the time of day, so a date of today at any time up to now
            // fails, and only a moment strictly later passes.
            if (Date <= DateTime.Now) {
                throw new EvolutionException("Transaction date cannot be before or on the current system date.");
            }

            // Only the raw amount fields are checked; the 0.00000000123 stored for a zero amount
            // passes this rule.
            if (amount < 0 || foreignAmount < 0) {
                throw new EvolutionException("A negative transaction amount is not allowed.");
            }
            return true;
        }

        #endregion        
    }
}
