/*
 * Represents one line of a journal batch, stored in a DBJrBatchLines record and owned by the
 * JournalBatch whose collection added it. Debit and Credit keep a signed working amount, positive
 * for a debit and negative for a credit. That amount drives the foreign currency values whenever
 * the account has a currency. It also drives the tax, which is taken as included in the amount
 * once a tax rate is set. Related objects are held as IDs in the record and loaded on first read.
 * Saving needs a saved owner and a date, and deleting only removes the line from its owner's
 * collection until the batch is saved.
 */
#pragma warning disable CS1591


using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra 
{
	/// <summary>
	/// JournalBatchDetail business logic.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class JournalBatchDetail : BranchedRecordBase
	{
		#region Members

        /// <summary>
        /// The detail collection sets this to true while it adds lines it has just loaded.
        /// </summary>
        public bool IsLoading { get; set; }
        private JournalBatch owner;
		private Project project;
		private TaxRate taxRate;
		private GLAccount account;
		private GLAccount taxAccount;
		private Currency accountCurrency;
		private TaxIndustryCode taxIndustry;
        private DBJrBatchLines record = new DBJrBatchLines();

		/// <summary>
		/// Zero means no tax has been fixed yet, so CalcTaxValues derives it from the amount; a
		/// nonzero value is reused as it is.
		/// </summary>
		protected double originalTax, foreignOriginalTax;
		/// <summary>
		/// Signed working amounts, positive for a debit and negative for a credit. They are not
		/// stored in the record and start at 0 for a line loaded by ID.
		/// </summary>
		protected double amount, foreignAmount;
        protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);
        protected internal Utils.LimitedQueue fcDiscountQueue = new Utils.LimitedQueue(2);

		#endregion

		#region Constructors

		public JournalBatchDetail()
		{
			record.xAttribute=string.Empty;
		}

		public JournalBatchDetail (int id)
        {
			record			= (DBJrBatchLines) RecordCacheManager.Fetch(typeof(DBJrBatchLines),id);
			// accountCurrency is taken from the account only here and in the AccountCurrency
			// setter; setting Account later leaves it unchanged.
			accountCurrency	= Account != null ? Account.Currency : null;
		}

		#endregion

		#region Properties

		public DateTime Date
		{
			get { return record.dTxDate;}
			// Only the date part is kept; any time of day is dropped.
			set { record.dTxDate=value.Date;}
		}

		public GLAccount Account
		{
			get
            {
				if (account == null && record.iAccountID > 0)
					account = new GLAccount(record.iAccountID);
				return account;
			}
			set
			{
				RejectUnsaved (value);
                // If either check throws, the stored ID and the cached account stay as they were.
                ValidateTransactionCompatibility(value, this);
				if (value == null)
					record.iAccountID=0;
				else
					record.iAccountID=value.ID;
				account=value;
			}
		}

		public int AccountID
		{
			get
            {
				return record.iAccountID;
			}
			set
			{
				if (value!=record.iAccountID)
				{
					record.iAccountID=value;
					account=null;
				}
			}
		}
		
		public GLAccount TaxAccount
		{
			get
            {
				if (taxAccount == null && record.iTaxAccountID > 0)
					taxAccount = new GLAccount(record.iTaxAccountID);
				return taxAccount;
			}
			set
			{
				RejectUnsaved (value);
				if (value==null)
					record.iTaxAccountID=0;
				else
					record.iTaxAccountID=value.ID;
				taxAccount=value;
			}
		}

		public int GLAccountID
		{
			get
            {
				return record.iTaxAccountID;
			}
			set
			{
				if (value!=record.iTaxAccountID)
				{
					record.iTaxAccountID=value;
					taxAccount=null;
				}
			}
		}

		public Project Project
		{
			get
            {
				if (project == null && record.iProjectID > 0)
					project = new Project(record.iProjectID);
				return project;
			}
			set
			{
				RejectUnsaved (value);
                if (value == null)
					record.iProjectID=0;
				else
					record.iProjectID=value.ID;
				project=value;
			}
		}

		public int ProjectID
		{
			get
            {
				return record.iProjectID;
			}
			set
			{
				if (value!=record.iProjectID)
				{
					record.iProjectID=value;
					project=null;
				}
			}
		}

		public string Description
		{
			get {return record.cDescription;}
			set {record.cDescription=value;}
		}

		public string Reference
		{
			get {return record.cReference;}
			set {record.cReference=value;}
		}

		public double Debit
		{
			get {return record.fDebit;}
			set 
			{
			    // A negative debit is stored as a positive credit: Debit = -50 sets Credit to 50,
			    // so fCredit becomes 50 and amount -50. The other side is not cleared, so a line
			    // holding Credit 30 that then gets Debit 100 keeps both, and EffectiveDebit
			    // returns 70.
			    if (value<0)
				{
					amount	= value;
					Credit	= -value;
				}
				else
				{
					amount				= Utils.CurrencyRound(value);
					record.fDebit		= Utils.CurrencyRound (value);
				}
				// Foreign values are recomputed after every change, including the nested call made
				// through Credit.
				CalcForeignValues();
			}
		}

		public double Credit
		{
			get {return record.fCredit;}
			set
			{
				if (value<0)
				{
					amount	= value;
					Debit	= -value;
				}
				else
				{
					amount				= -Utils.CurrencyRound(value);
					record.fCredit		= Utils.CurrencyRound (value);
				}
				CalcForeignValues();
			}
		}

		/// <summary>
		/// Returns amount in the form of a single debit.
		/// </summary>
		public double EffectiveDebit
		{
			get {return Debit - Credit;}
			set
			{
				// Only zero clears the opposite side; other values go through the Debit setter,
				// which turns a negative value into a credit.
				if (value==0)
					Credit = 0;
				// amount is assigned first, then the Debit setter overwrites it with the rounded
				// or sign-adjusted value.
				Debit = amount = value;
			}
		}

		/// <summary>
		/// Returns amount in the form of a single credit.
		/// </summary>
		public double EffectiveCredit
		{
			get {return Credit - Debit;}
			set
			{
				if (value==0)
					Debit = 0;
				Credit = amount = value;
			}
		}

		/// <summary>
		/// Mirrors Debit for the foreign columns, with Math.Abs moving a negative value to the
		/// other side; it is set from CalcForeignValues and from ForeignCredit.
		/// </summary>
		private double ForeignDebit
		{
			get {return record.fDebitForeign;}
			set
			{
			    if (value<0)
				{
					foreignAmount=value;
					ForeignCredit=(System.Math.Abs(value));
				}
				else
				{
					foreignAmount=Utils.CurrencyRound(value);
					record.fDebitForeign=Utils.CurrencyRound (value);
				}
			}
		}

		private double ForeignCredit
		{
			get {return record.fCreditForeign;}
			set
			{
				if (value<0)
				{
					foreignAmount=value;
					ForeignDebit=(System.Math.Abs(value));
				}
				else
				{
					foreignAmount=-Utils.CurrencyRound(value);
					record.fCreditForeign=Utils.CurrencyRound (value);
				}
			}
		}

		protected void CalcTaxValues ()
		{
			// Without a tax rate both tax columns are zeroed, while originalTax and
			// foreignOriginalTax keep their values.
			if (TaxRate == null)
			{
				record.fTaxAmount = record.fTaxAmountForeign = 0;
				return;
			}

			if (originalTax!=0)
				record.fTaxAmount =Utils.CurrencyRound (originalTax);
			else
			{
				if (!TaxRate.Rate.Equals(0))
					record.fTaxAmount  = originalTax =Utils.CurrencyRound (System.Math.Abs(amount) / ((TaxRate.Rate + 100) / TaxRate.Rate));
			}

			if (foreignOriginalTax!=0)
				record.fTaxAmountForeign=Utils.CurrencyRound(foreignOriginalTax);
			else
			{
				if (!TaxRate.Rate.Equals(0))
					record.fTaxAmountForeign  = foreignOriginalTax =Utils.CurrencyRound (System.Math.Abs(foreignAmount) / ((TaxRate.Rate + 100) / TaxRate.Rate));
			}
		}

		public TaxRate TaxRate
		{
			get
            {
				if (taxRate == null && record.iTaxTypeID > 0)
				{
					taxRate = new TaxRate(record.iTaxTypeID);
				}
				return taxRate;
			}
			set
			{
				RejectUnsaved (value);
				if (value==null)
					record.iTaxTypeID=0;
				else
					record.iTaxTypeID=value.ID;
				taxRate=value;
				// Both cached taxes are reset, so the new rate is applied to the current amount
				// instead of reusing the old tax.
				foreignOriginalTax=originalTax=0;				
				CalcTaxValues();
			}
		}

		public int TaxRateID
		{
			get
            {
				return record.iTaxTypeID;
			}
			set
			{
				// Unlike the TaxRate setter, changing the ID only drops the cached rate and does
				// not recompute tax.
				if (value!=record.iTaxTypeID)
				{
					record.iTaxTypeID=value;
					taxRate=null;
				}
			}
		}

		public double Tax
		{
			get { return originalTax; }
			set
			{ 
				// Tax is stored without sign; the foreign tax is derived from it at the current
				// ExchangeRate, then CalcTaxValues writes both into the record if a tax rate is
				// set.
				originalTax		=Utils.CurrencyRound (System.Math.Abs(value)); 
				foreignOriginalTax	=Utils.ToCurrencyRounded(originalTax,ExchangeRate); 
				CalcTaxValues();
			}
		}

		public TaxIndustryCode TaxIndustry
		{
			get
            {
				if (taxIndustry == null && record.iMajorIndustryCodeID > 0)
					taxIndustry = new TaxIndustryCode(record.iMajorIndustryCodeID);
				return taxIndustry;
			}
			set
			{
				RejectUnsaved (value);

                if (value == null)
					record.iMajorIndustryCodeID=0;
				else
					record.iMajorIndustryCodeID=value.ID;
				taxIndustry=value;
			}
		}
		
		public int TaxIndustryID
		{
			get
            {
				return record.iMajorIndustryCodeID;
			}
			set
			{
				if (value!=record.iMajorIndustryCodeID)
				{
					record.iMajorIndustryCodeID=value;
					taxIndustry=null;
				}
			}
		}

		#endregion

		#region Save

		protected internal override void OnSave ()
		{
            // The owner is set by the detail collection's Add, so a line built on its own cannot
            // be saved until it is added to a batch.
            RejectNull(owner, "A journal batch detail record needs to be part of a batch collection.");
            RejectUnsaved(owner, "A journal batch detail record cannot be saved before its owner.");
            RejectTrue(Date == Defaults.NullDate, "Date not set on journal batch detail record");
			
			// Copied on every save, so the line always points at its current owner's ID.
			record.iBatchesID		= owner.ID;
			SetDefaultIndustryCode();

			if (ID == 0)
				record.Insert();
			else
				record.Update();
		}

		private void SetDefaultIndustryCode()
		{
			// The default industry code is applied only when one is configured and the line has
			// none; reading TaxIndustry may first load it from its ID.
			if (Defaults.Tax.MajorIndustryCode != 0 && TaxIndustry == null)
				TaxIndustry = new TaxIndustryCode(Defaults.Tax.MajorIndustryCode);
		}

		#endregion

		#region Delete

		protected internal override void OnDelete ()
		{
			if (owner==null)
				throw new EvolutionException ("A batch detail record cannot be deleted unless it belongs to a batch.");
			// Deletion is deferred: the collection keeps a saved line (ID above 0) and calls
			// DeleteFinal when the batch is saved, while an unsaved line is simply dropped.
			owner.Detail.Remove(this);
		}

		internal void DeleteFinal()
		{
			record.Delete();
		}

		#endregion

		#region RecordBase Members

		public override int ID
		{
            get { return record.idBatchLines; }
		}

		public override long LongID
		{
            get { return (int)record.idBatchLines; }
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

		#region Statics

		public static int Find (string criteria)
		{
            return DBJrBatchLines.GetID(criteria);
		}

		public static DataTable List (string criteria)
		{
            return DBJrBatchLines.List("", criteria, "");
		}
		#endregion

		internal void SetOwner (JournalBatch batch)
		{
			owner=batch;
		}

        public JournalBatchDetail Clone()
        {
            JournalBatchDetail clone = (JournalBatchDetail)MemberwiseClone();
            // MemberwiseClone shares every reference, so the record and both queues are replaced.
            // Zeroing the line and batch IDs makes a save insert a new line. The owner and the
            // cached related objects stay shared with the original.
            clone.record = (DBJrBatchLines)record.Clone();
			clone.record.idBatchLines =0;
			clone.record.iBatchesID=0;
			clone.fcQueue = new Utils.LimitedQueue(2);
			clone.fcDiscountQueue = new Utils.LimitedQueue(2);
			return clone;
        }
       #region currency_exchange_and_foreign_currency_values
		/// <summary>Gets exchange rate of specified package.
		/// </summary>
		/// <returns>Exchange rate of specified package rounded to the maximum allowed decimal places.</returns>
		protected double GetExchangeRate()
		{
			// Rounded to EXCHANGE_RATE_PRECISION decimal places on read as well as on write.
			return Math.Round(record.fExchangeRate, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		public double ForeignTax
		{
			get { return foreignOriginalTax; }
			set
			{ 
				foreignOriginalTax	=Utils.CurrencyRound (System.Math.Abs(value)); 
				// The reverse of Tax: the local tax is converted back from the foreign value at
				// the current ExchangeRate.
				originalTax	=Utils.FromCurrencyRounded(foreignOriginalTax,ExchangeRate); 
				CalcTaxValues();
			}
		}

		/// <summary>
		/// Determines whether current transaction's GL account is foreign.
		/// </summary>
		private bool IsForeignLedgerAccount
		{
			get { return Account != null && Account.Currency != null; }
		}

		/// <summary>
		/// Determines whether specified amount is a debit type.
		/// </summary>
		private bool IsDebitAmount
		{
			get { return amount > 0;}
		}

		/// <summary>Currency of the transaction.
		/// </summary>
		public Currency AccountCurrency
		{
			get
			{
				return accountCurrency;
			}
			set
			{
				ValidateBranchRelation(value);
				RejectUnsaved(value);
				if (value == null)
					record.fExchangeRate = 0;
				accountCurrency = value;
			}
		}

		/// <summary>Exchange rate used to calculate foreign currency values.
		/// </summary>
		public double ExchangeRate
		{
			get
			{
				return GetExchangeRate();
			}
			set
			{
				// The change is queued before validation, so a rejected rate still leaves an entry
				// in fcQueue.
				fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ExchangeRate);
				SetExchangeRate(value);
			}
		}

		/// <summary>Sets exchange rate.
		/// </summary>
		protected void SetExchangeRate(double value)
		{
			ValidateExchangeRate(value);
			record.fExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		/// <summary>Calculates foreign currency values.
		/// 
		/// Calculates foreign currency values of a gl transaction record using current account currency and exchange rate.
		/// </summary>
		protected internal void CalcForeignValues()
		{
			// Runs only for an account with a currency and a nonzero amount. The sign of amount
			// picks the column, and the foreign value is Utils.ToCurrency of the local Debit or
			// Credit at ExchangeRate.
			if(IsForeignLedgerAccount && amount != 0)
			{
				record.iFCAccCurrencyID = Account.Currency.ID;
				if (IsDebitAmount)
				{
					ForeignDebit = GetForeignValue(Debit);
				}
				else
				{
					ForeignCredit = GetForeignValue(Credit);
				}
			}
		}

		/// <summary>
		/// Calculates foreign value from specified locale value and exchange rate.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>Foreign value calculated.</returns>
		private double GetForeignValue(double value)
		{
			if (Account.Currency != null)
			{
				return Utils.ToCurrency(value, ExchangeRate);
			}
			return value;
		}

		/// <summary>
		/// Calculates locale value from specified foreign value and exchange rate.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>Locale value calculated.</returns>
		private double GetLocalValue(double value)
		{
			if (Account.Currency != null)
			{
				return Utils.FromCurrency(value, ExchangeRate);
			}
			return value;
		}

		/// <summary>
		/// Validates specified currency exchange rate.
		/// </summary>
		/// <param name="value"></param>
		/// <exception cref="EvolutionException">Thrown when specified exchange rate has issues.</exception>
		static internal void ValidateExchangeRate(double value)
		{
			// Zero and negative rates throw; any positive rate such as 0.5 passes.
			if (value <= 0)
			{
				throw new EvolutionException("Invalid currency exchange rate: {0}.", value);
			}
		}
		#endregion

	}
}
