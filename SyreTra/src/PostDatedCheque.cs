/*
 * Models a customer post-dated cheque: a credit transaction dated in the future, with exclusive,
 * tax and inclusive amounts in home and foreign currency, plus a separate discount portion.
 * Property setters record in small queues which of amount, foreign amount and exchange rate the
 * caller supplied. calcAmounts and calcDiscountAmounts then derive the missing value, and
 * calcTaxValues and calcDiscountTaxValues write the final figures into the DBPostDatedCheques
 * record. Linked objects are loaded lazily from their stored IDs and cached, and OnSave validates
 * before it inserts or updates. Set Date before Customer, and Customer before any amounts, because
 * the exchange rate and the amount conversions depend on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PostDatedCheque: BranchedRecordBase
	{
		#region Private Members
		private Customer customer;
		private TransactionCodeBase trcode;
		private TaxRate taxRate;
		private TaxRate discTaxRate;
		private Project project;
		private SalesRepresentative rep;
		private GLAccount contraGLAccount;
		private Currency currency;
		/// <summary>
		/// Working amounts kept outside the record; they reach the stored exclusive fields only
		/// through calcTaxValues and calcDiscountTaxValues.
		/// </summary>
		protected double amount;
		protected double foreignAmount;
		protected double tax;
		protected double foreignTax;
		protected double discountAmount;
		protected double discountForeignAmount;
		protected double discountTax;
		protected double discountForeignTax;
		/// <summary>
		/// Tax figures the caller supplied; zero means "derive from the tax rate" each time the
		/// amounts change.
		/// </summary>
		protected double originalTax;
		protected double foreignOriginalTax;
		protected double originalDiscountTax;
		protected double foreignOriginalDiscountTax;
		/// <summary>
		/// Backing row: every persisted value, including branch and ID, is read from and written to
		/// it.
		/// </summary>
		private DBPostDatedCheques record = new DBPostDatedCheques();
		#endregion

		#region FC calculation queues
		/// <summary>
		/// Records which of Amount, ForeignAmount and ExchangeRate were assigned, up to a limit of
		/// 2; calcAmounts recomputes whichever of amount and foreign amount is absent, and
		/// fcDiscountQueue plays the same role for the discount pair.
		/// </summary>
		protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);
		protected internal Utils.LimitedQueue fcDiscountQueue = new Utils.LimitedQueue(2);
		#endregion

		/// <summary>
		/// Create a new instance of the PostDatedCheque class by default is created with the following field values
		/// <para>1. The date of the post dated cheque is the machine's date.</para>
		///	<para>2. The cancelled flag is set to false.</para>
		/// </summary>
		public PostDatedCheque()
		{
			// A new cheque starts dated now, which Validate rejects, so a later Date must be set
			// before saving.
			this.record.bpdcCancelled = false;
			this.record.iVMVoucherID = 0;
			this.record.dpdcDate = System.DateTime.Now;
		}

		/// <summary>
		/// Obtains an existing Post Dated Cheque record from the database.
		/// </summary>
		public PostDatedCheque(int id)
		{
			this.record.Get(id);
			this.amount = this.record.fpdcExclusive;
			this.foreignAmount = this.record.fpdcFCExclusive;
			this.originalTax = this.record.fpdcTax;
			this.foreignOriginalTax = this.record.fpdcFCTax;
			if ((this.Customer != null) && (this.Customer.IsForeignCurrencyAccount))
				this.currency = this.Customer.Currency;
		}
		#region BranchedRecordBase abstract method implementations.
		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion

		/// <summary>
		/// Saves the post dated cheque to the database.
		/// </summary>
		protected internal override void OnSave()
		{
			// Validate throws EvolutionException on the first rule that fails, so nothing is
			// written for an invalid cheque; an ID of 0 marks a row never inserted.
			Validate();		

			if (this.ID == 0) // new record
				this.record.Insert();
			else
				this.record.Update();
		}

		#region Public properties

		public override int ID
		{
			// The key is held as a long; Utils.TransitionIntDownCast narrows it for the int-based
			// ID, while LongID returns it unchanged.
			get { return Utils.TransitionIntDownCast(this.record.idPostDatedCheques); }
		}

		public override long LongID
		{
			get { return this.record.idPostDatedCheques; }
		}

		// Implement list methods with specific return types
		public static System.Data.DataTable List(string criteria)
		{
			return DBPostDatedCheques.List("", criteria);
		}

		public static System.Data.DataTable List(string criteria, string sortOrder)
		{
			return DBPostDatedCheques.List("", criteria, sortOrder);
		}

		/// <summary>
		/// List method for the current branch only.
		/// </summary>
		/// <param name="criteria">An SQL'ish flavoured filter string.</param>
		/// <returns>A DataTable with the entries.</returns>
		public static System.Data.DataTable _ListCurrentBranch(string criteria)
		{
			// CombineBranchFilter merges the caller's criteria with a condition on the branch-ID
			// column, so only that branch's rows are listed.
			return List(CombineBranchFilter(criteria, "_etblPostDatedCheques_iBranchID"));
		}

		/// <summary>
		/// Retrieves a Post Dated Cheque ID with the specified filter.
		/// </summary>
		/// <param name="criteria">An SQL'ish flavoured filter string.</param>
		/// <returns>A Post Dated Cheque id.</returns>
		public static int Find(string criteria)
		{
			return DBPostDatedCheques.GetID(criteria);
		}

		/// <summary>
		/// Retrieves a Post Dated Cheque object with the specified filter.
		/// </summary>
		/// <param name="criteria">An SQL'ish flavoured filter string.</param>
		/// <returns>A Post Dated Cheque object.</returns>
		public static PostDatedCheque Get(string criteria)
		{
			int id = PostDatedCheque.Find(criteria);
			// Find returns -1 when no row matches, so Get returns null rather than building a
			// cheque.
			if (id == -1) // not found
				return null;

			return new PostDatedCheque(id);
		}

		public int CustomerID
		{
			get { return this.record.ipdcAccountID; }
			set { this.record.ipdcAccountID = value; }
		}

		public Customer Customer
		{
			get {
				// Loaded on first access only when a positive account ID is stored, then cached; a
				// zero ID yields null, and the other linked objects below follow the same pattern.
				if (this.customer == null)
				{
					if (this.record.ipdcAccountID > 0)
						this.customer = new Customer(this.record.ipdcAccountID);
				}

				return this.customer;
			}

			set
			{
				// ValidateBranchRelation runs before anything changes, so a rejected customer
				// leaves the stored ID and the cache untouched; null clears the account ID to 0.
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcAccountID = 0;
				else
					this.record.ipdcAccountID = value.ID;

				this.customer = value;

				#region Foreign Currency
				// For a foreign-currency account the currency is copied and the rate is taken from
				// its selling rate on the cheque's Date, so Date must already hold the intended
				// value; a home-currency account changes neither currency nor rate.
				if ((this.customer != null) && (this.customer.IsForeignCurrencyAccount))
				{
					this.currency = this.Customer.Currency;
					this.ExchangeRate = this.Currency.Rates[this.Date].SellingRate;
				}
				#endregion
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
				if (this.trcode == null)
				{
					if (this.record.ipdcTrCodeID > 0)
						this.trcode = new TransactionCode(this.record.ipdcTrCodeID);
				}

				return this.trcode; 
			}
			set
			{
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcTrCodeID = 0;
				else
					this.record.ipdcTrCodeID = value.ID;

				this.trcode = value;
			}
		}

		public int TaxTypeID
		{
			get { return this.record.ipdcTaxTypeID; }
			set 
			{ 
				this.record.ipdcTaxTypeID = value;
				// Assigning through TaxType runs its setter, which checks the branch, clears any
				// tax override and recalculates.
				this.TaxType = new TaxRate(value);
			}
		}

		public TaxRate TaxType
		{
			get {
				if (this.taxRate == null)
				{
					if (this.record.ipdcTaxTypeID > 0)
						this.taxRate = new TaxRate(this.record.ipdcTaxTypeID);
				}

				return this.taxRate;
			}
			set
			{
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcTaxTypeID = 0;
				else
					this.record.ipdcTaxTypeID = value.ID;

				this.taxRate = value;

				// reset the tax field
				this.foreignOriginalTax = this.originalTax = 0.00;
				this.calcTaxValues();
			}
		}

		public int DiscountTaxRateID
		{
			get { return this.record.ipdcDiscTaxTypeID; }
			set
			{
				this.record.ipdcDiscTaxTypeID = value;
				this.DiscountTaxType = new TaxRate(value);
			}
		}

		public TaxRate DiscountTaxType
		{
			get {
				if (this.discTaxRate == null)
				{
					if (this.record.ipdcDiscTaxTypeID > 0)
						this.discTaxRate = new TaxRate(this.record.ipdcDiscTaxTypeID);
				}

				return this.discTaxRate;
			}
			set
			{
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcDiscTaxTypeID = 0;
				else
					this.record.ipdcDiscTaxTypeID = value.ID;

				this.discTaxRate = value;

				// reset the discount tax field
				this.foreignOriginalDiscountTax = this.originalDiscountTax = 0.00;
				this.calcDiscountTaxValues();
			}
		}

		public int ProjectID
		{
			get { return this.record.ipdcProjectID; }
			set { this.record.ipdcProjectID = value; }
		}

		public Project Project
		{
			get {
				if (this.project == null)
				{
					if (this.record.ipdcProjectID > 0)
						this.project = new Project(this.record.ipdcProjectID);
				}

				return this.project; 
			}
			set
			{
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcProjectID = 0;
				else
					this.record.ipdcProjectID = value.ID;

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
			get
			{
				if (this.rep == null)
				{
					if (this.record.ipdcRepID > 0)
						this.rep = new SalesRepresentative(this.record.ipdcRepID);
				}

				return this.rep; 
			}
			set
			{
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcRepID = 0;
				else
					this.record.ipdcRepID = value.ID;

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
				if (this.contraGLAccount == null)
				{
					if (this.record.ipdcContraLedgerID > 0)
						this.contraGLAccount = new GLAccount(this.record.ipdcContraLedgerID);
				}

				return this.contraGLAccount;
			}
			set
			{
				this.ValidateBranchRelation(value);

				if (value == null)
					this.record.ipdcContraLedgerID = 0;
				else
					this.record.ipdcContraLedgerID = value.ID;

				this.contraGLAccount = value;
			}
		}

		#region Cancellation Information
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
		#endregion
		#region Post Dated Cheque Information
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
		#endregion
		#region Transaction Amounts and Tax
		public double Amount
		{
			get { return this.amount; }
			set 
			{
				// The amount is queued as caller-supplied before calcAmounts runs, so the
				// conversion treats it as known.
				this.amount = Utils.CurrencyRound(value);
				this.fcQueue.Enqueue(DrCrTransaction.FcCalcElement.Amount);

				// Ensure we can handle a zero amount.
				if (this.amount == 0d)
					this.amount = 0.00000000123;

				calcAmounts();
			}
		}

		public double ForeignAmount
		{
			get { return this.foreignAmount; }
			set 
			{
				this.fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ForeignAmount);
				// Stored unrounded, unlike Amount; calcTaxValues rounds it when it writes the
				// foreign exclusive field.
				this.foreignAmount = value;
				calcAmounts();
			}
		}

		public double DiscountAmount
		{
			get { return this.discountAmount; }
			set
			{
				this.discountAmount = Utils.CurrencyRound(value);
				this.fcDiscountQueue.Enqueue(DrCrTransaction.FcCalcElement.Amount);

				// Ensure we can handle a zero amount.
				if (this.discountAmount == 0d)
					this.discountAmount = 0.00000000123;

				this.calcDiscountAmounts();
			}
		}

		public double ForeignDiscountAmount
		{
			get { return this.discountForeignAmount; }
			set
			{
				this.fcDiscountQueue.Enqueue(DrCrTransaction.FcCalcElement.ForeignAmount);
				this.discountForeignAmount = value;
				this.calcDiscountAmounts();
			}
		}

		public double ExchangeRate
		{
			get { return this.getExchangeRate(); }
			set
			{
				// Queued before storing, so a later calcAmounts treats the rate as given.
				this.fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ExchangeRate);
				this.setExchangeRate(value);
			}
		}

		/// <summary>
		/// Returns the Currency object. If this is a home currency sale then this will return null.
		/// </summary>
		public Currency Currency
		{
			get { return this.currency; }
		}

		public double Tax
		{
			get { return this.originalTax != 0.00 ? this.originalTax : this.record.fpdcTax; }
			set
			{
				// Math.Abs stores a negative tax as positive; the foreign tax is converted at the
				// current rate, and both then act as overrides in calcTaxValues, while setting 0
				// makes tax derive from the rate again.
				this.originalTax = Utils.CurrencyRound(Math.Abs(value));
				this.foreignOriginalTax = Utils.ToCurrencyRounded(this.originalTax, this.ExchangeRate);

				this.calcTaxValues();
			}
		}

		public double ForeignTax
		{
			get { return this.foreignOriginalTax != 0.00 ? this.foreignOriginalTax : this.record.fpdcFCTax; }
			set
			{
				// Mirror of Tax: the foreign figure is given and the home tax is converted back
				// from it at the current rate.
				this.foreignOriginalTax = Utils.CurrencyRound(Math.Abs(value));
				this.originalTax = Utils.FromCurrencyRounded(this.foreignOriginalTax, this.ExchangeRate);

				this.calcTaxValues();
			}
		}

		public double DiscountTax
		{
			get { return this.originalDiscountTax != 0.00 ? this.originalDiscountTax : this.record.fpdcDiscTax; }
			set
			{
				// Same rules as Tax, applied to the discount portion.
				this.originalDiscountTax = Utils.CurrencyRound(Math.Abs(value));
				this.foreignOriginalDiscountTax = Utils.ToCurrencyRounded(this.originalDiscountTax, this.ExchangeRate);

				this.calcDiscountTaxValues();
			}
		}

		public double DiscountForeignTax
		{
			get { return this.foreignOriginalDiscountTax != 0.00 ? this.foreignOriginalDiscountTax : this.record.fpdcDiscFCTax; }
			set
			{
				this.foreignOriginalDiscountTax = Utils.CurrencyRound(Math.Abs(value));
				this.originalDiscountTax = Utils.FromCurrencyRounded(this.foreignOriginalDiscountTax, this.ExchangeRate);

				this.calcDiscountTaxValues();
			}
		}
		#endregion

		#region Calculations
		protected void calcTaxValues()
		{
			// Without a tax type the tax fields are zeroed and the inclusive fields equal the
			// exclusive ones.
			if (this.TaxType == null)
			{
				this.record.fpdcTax = this.record.fpdcFCTax = 0.00;
				this.record.fpdcExclusive = this.record.fpdcInclusive = Utils.CurrencyRound(this.amount);
				this.record.fpdcFCExclusive = this.record.fpdcFCInclusive = Utils.CurrencyRound(this.foreignAmount != 0.00 ? this.foreignAmount : this.amount);

				return;
			}

			this.record.fpdcExclusive = Utils.CurrencyRound(this.amount);
			// A non-zero originalTax is used as given; otherwise tax is the rate percent of the
			// exclusive amount, so amount 100.00 at rate 15 gives tax 15.00 and inclusive 115.00,
			// and a later Amount of 200.00 gives 30.00 and 230.00.
			if (this.originalTax != 0.00)
				this.record.fpdcTax = Utils.CurrencyRound(this.originalTax);
			else
				this.record.fpdcTax = Utils.CurrencyRound((this.record.fpdcExclusive * this.TaxType.Rate / 100.00));
			this.record.fpdcInclusive = Utils.CurrencyRound(this.record.fpdcExclusive + this.record.fpdcTax);

			// When no foreign amount is known, the home amount serves as the foreign exclusive
			// value.
			if (this.foreignAmount != 0.00)
				this.record.fpdcFCExclusive = Utils.CurrencyRound(this.foreignAmount);
			else
				this.record.fpdcFCExclusive = Utils.CurrencyRound(this.amount);
			if (this.foreignOriginalTax != 0.00)
				this.record.fpdcFCTax = Utils.CurrencyRound(this.foreignOriginalTax);
			else
				this.record.fpdcFCTax = Utils.CurrencyRound((this.record.fpdcFCExclusive * this.TaxType.Rate / 100.00));
			// Foreign inclusive is the foreign exclusive amount plus fpdcFCTax.
			this.record.fpdcFCInclusive = Utils.CurrencyRound(this.record.fpdcFCExclusive + this.record.fpdcFCTax);
		}

		protected void calcDiscountTaxValues()
		{
			// Discount tax applies only when a discount tax type exists and the transaction code
			// has a linked code; TransactionCode must be set before DiscountTaxType or any
			// discount amount, because this check reads it.
			if ((this.DiscountTaxType == null) || (this.TransactionCode.AsTransactionCode.LinkedTrCodeID == 0))
			{
				this.record.fpdcDiscTax = this.record.fpdcDiscFCTax = 0.00;

				return;
			}

			// The discount is posted under the linked transaction code, which is copied here each
			// time the discount tax is recalculated.
			this.record.ipdcDiscTrCodeID = this.TransactionCode.AsTransactionCode.LinkedTrCode.ID;

			this.record.fpdcDiscExclusive = Utils.CurrencyRound(this.discountAmount);
			if (this.originalDiscountTax != 0.00)
				this.record.fpdcDiscTax = Utils.CurrencyRound(this.originalDiscountTax);
			else
				this.record.fpdcDiscTax = Utils.CurrencyRound((this.record.fpdcDiscExclusive * this.DiscountTaxType.Rate) / 100.00);
			this.record.fpdcDiscInclusive = Utils.CurrencyRound(this.record.fpdcDiscExclusive + this.record.fpdcDiscTax);

			if (this.discountForeignAmount != 0.00)
				this.record.fpdcDiscFCExclusive = Utils.CurrencyRound(this.discountForeignAmount);
			else
				this.record.fpdcDiscFCExclusive = Utils.CurrencyRound(this.discountAmount);
			if (this.foreignOriginalDiscountTax != 0.00)
				this.record.fpdcDiscFCTax = Utils.CurrencyRound(this.foreignOriginalDiscountTax);
			else
				this.record.fpdcDiscFCTax = Utils.CurrencyRound((this.record.fpdcDiscFCExclusive * this.DiscountTaxType.Rate) / 100.00);
			this.record.fpdcDiscFCInclusive = Utils.CurrencyRound(this.record.fpdcDiscFCExclusive + this.record.fpdcDiscFCTax);
		}

		protected void calcAmounts()
		{
			// Conversion runs only once a Customer is present; before that, amounts are stored as
			// given and only tax is recalculated.
			if (this.Customer != null)
			{
				// Calculate the best it can from the information available in the record.
				if (!this.fcQueue.Contains(DrCrTransaction.FcCalcElement.Amount))
					this.amount = Utils.FromCurrencyRounded(this.foreignAmount, this.ExchangeRate);
				else if (!this.fcQueue.Contains(DrCrTransaction.FcCalcElement.ForeignAmount))
					this.foreignAmount = Utils.ToCurrencyRounded(this.amount, this.ExchangeRate);
				// Only when both amounts were supplied and the rate was not is the stored rate
				// derived from the amount pair, at exchange-rate precision, bypassing the queue.
				else if (!this.fcQueue.Contains(DrCrTransaction.FcCalcElement.ExchangeRate))
					this.setExchangeRate(Utils.GetRate(this.amount, this.foreignAmount));
			}

			this.calcTaxValues();
		}

		protected void calcDiscountAmounts()
		{
			if (this.Customer != null)
			{
				// Calculate the best it can from the information available in the record.
				if (!this.fcDiscountQueue.Contains(DrCrTransaction.FcCalcElement.Amount))
					this.discountAmount = Utils.FromCurrency(this.discountForeignAmount, this.ExchangeRate);
				else if (!this.fcDiscountQueue.Contains(DrCrTransaction.FcCalcElement.ForeignAmount))
					this.discountForeignAmount = Utils.ToCurrency(this.discountAmount, this.ExchangeRate);
			}

			this.calcDiscountTaxValues();
		}

		protected double getExchangeRate()
		{
			// Rounded to Defaults.EXCHANGE_RATE_PRECISION decimals on read as well as on write.
			return System.Math.Round(this.record.fpdcExchangeRate, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		protected void setExchangeRate(double value)
		{
			// A cheque without a Currency accepts only a rate of exactly 1.00; any other value
			// throws before ValidateExchangeRate runs.
			if ((value != 1.00) && (this.Currency == null))
				throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");

			PostDatedCheque.ValidateExchangeRate(value);

			this.record.fpdcExchangeRate = System.Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		internal static void ValidateExchangeRate(double value)
		{
			// Zero and negative rates are rejected; any positive value passes.
			if (value <= 0.00)
				throw new EvolutionException("Invalid currency exchange rate: {0}.", value);
		}
		#endregion

		/// <summary>
		/// Validate a transaction
		/// <para>Validation will fail is the PDC does not have:</para>
		/// <para>1. Enough information</para>
		/// <para>2. The transaction amounts are foolish.</para>
		/// </summary>
		/// <returns>True on success</returns>
		protected bool Validate()
		{
			// The checks run in this order and the first failure throws EvolutionException, so
			// true is returned only when all of them pass.
			if (this.Reference.Length == 0)
				throw new EvolutionException("No reference was specified while posting post dated transaction.");

			if (this.Description.Length == 0)
				throw new EvolutionException("No description was specified while posting post dated transaction.");

			// Only credit transaction codes are accepted.
			if (this.TransactionCode.AsTransactionCode.IsDebitTrans)
				throw new EvolutionException("Transaction code must be of type credit.");

			// Post-dated means strictly later than the current time, so a cheque dated now or
			// earlier fails.
			if (this.Date <= DateTime.Now)
				throw new EvolutionException("Transaction date cannot be before or on the current system date.");

			// Zero passes, and the Amount setter never stores an exact zero; only negative values
			// fail.
			if ((this.amount < 0.00) || (this.foreignAmount < 0.00))
				throw new EvolutionException("A negative transaction amount is not allowed.");

			return true;
		}
		#endregion
	}
}
