/*
 * Represents one cashbook batch line on top of a DBCbBatchLines row held in record. Properties
 * read and write that row directly, and related objects (account, tax account, project, tax rate,
 * sales rep, industry code) are built from their stored IDs on first read and then cached. Amounts
 * enter through Debit and Credit, which keep a signed local amount and call CalcForeignValues to
 * derive the batch-currency and account-currency figures from the exchange rates. CalcTaxValues
 * derives tax from that amount and the tax rate. SetOwner must link the line to its CashbookBatch
 * before exchange rates are assigned or the line is saved, because the owner supplies the batch
 * currency, the default tax account and the batch ID.
 */
using SyreTra.Internal;
using SyreTra.Internal.Database;
using SyreTra.Internal.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CashbookBatchDetail : BranchedRecordBase
	{
		/// <summary>
		/// Backing row for every persisted property; Clone gives the copy its own record.Clone() so
		/// the two lines do not write to the same row.
		/// </summary>
		private DBCbBatchLines record = new DBCbBatchLines();

		#region Member Variables

		/// <summary>
		/// Assigned only through SetOwner. While null, ExchangeRate, AccountExchangeRate, OnSave
		/// and OnDelete all throw.
		/// </summary>
		private CashbookBatch owner = null;

		private Project project = null;
		private TaxRate taxRate = null;

		/// <summary>
		/// Built by the Account getter from record.iAccountID according to LineModule; the
		/// GLAccount, Supplier and Customer properties are casts of this same object.
		/// </summary>
		private AccountBase account = null;
		private GLAccount taxAccount = null;
		private SalesRepresentative salesRep = null;

		/// <summary>
		/// Refreshed from the owner on each BatchCurrency read while an owner exists; null means
		/// the batch is in home currency.
		/// </summary>
		private Currency batchCurrency = null;
		/// <summary>
		/// Set when a foreign-currency account is assigned, or on load for payables and receivables
		/// lines; a non-null value turns on the account-currency conversion in the helper methods.
		/// </summary>
		private Currency accountCurrency = null;

		private TaxIndustryCode taxIndustry = null;

		/// <summary>
		/// Signed local amount: positive for a debit and negative for a credit. IsDebitAmount,
		/// CalcForeignValues and CalcTaxValues all rely on this sign.
		/// </summary>
		protected double amount = 0;
		/// <summary>
		/// Signed batch-currency amount, with the same sign rule as amount.
		/// </summary>
		protected double foreignAmount = 0;

		protected double exchange = 0;

		protected double discAmount = 0;

		protected double discTax = 0;

		/// <summary>
		/// Tax entered by the user or derived by CalcTaxValues; zero tells CalcTaxValues to derive
		/// it from the rate.
		/// </summary>
		protected double originalTax = 0;
		protected double foreignOriginalTax = 0;


		/// <summary>
		/// Capacity-two queues; both exchange-rate setters enqueue an ExchangeRate marker into
		/// fcQueue before storing the rate.
		/// </summary>
		protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);
		protected internal Utils.LimitedQueue fcDiscountQueue = new Utils.LimitedQueue(2);

		private CashbookBatchSplitCollection splits;
		private double trueTax;
		#endregion

		#region Enumerations

		public enum Module
		{
			Ledger,
			Receivables,
			Payables
		}

		public enum SplitLineType
		{
			NonSplit,
			SplitHeader,
			SplitLines
		}
		#endregion

		#region Constructors

		public CashbookBatchDetail()
		{
			// A new line starts as a non-split line with an empty attribute string.
			record.iSplitType = (int)SplitLineType.NonSplit;
			record.xAttribute = string.Empty;
		}

		public CashbookBatchDetail(int id)
		{
			record = (DBCbBatchLines)RecordCacheManager.Fetch(typeof(DBCbBatchLines), id);


			// Rebuilds the signed amounts from the stored columns. For example, fDebit 0 and
			// fCredit 250 give amount -250.
			amount = (Debit != 0) ? Debit : -Math.Abs(Credit);
			foreignAmount = (ForeignDebit != 0) ? ForeignDebit : -Math.Abs(ForeignCredit);
			// Only payables and receivables lines recover an account currency here; ledger lines
			// leave it null.
			accountCurrency = (LineModule == Module.Payables ? Supplier.Currency : (LineModule == Module.Receivables ? Customer.Currency : null));
		}
		#endregion


		#region Public Properties

		/// <summary>
		/// Specifies if the record is being loaded data for display purpose
		/// </summary>
		public bool IsLoading { get; set; }

		/// <summary>
		/// Gets or sets the module for the line detail
		/// </summary>
		public Module LineModule
		{
			get { return (Module)record.iModule; }
			set { record.iModule = (int)value; }
		}

		public AccountBase Account
		{
			get
			{
				// The object is cached once created. An ID of zero or less leaves it null, so the
				// next read tries again.
				if (account == null)
				{
					switch (LineModule)
					{
						case Module.Ledger:
							if (record.iAccountID > 0)
								account = new GLAccount(record.iAccountID);
							break;

						case Module.Payables:
							if (record.iAccountID > 0)
								account = new Supplier(record.iAccountID);
							break;

						case Module.Receivables:
							if (record.iAccountID > 0)
								account = new Customer(record.iAccountID);
							break;
					}
				}
				return account;
			}
			set
			{
				ValidateBranchRelation(value);
				if (value != null && AreEqual(account, value))
					return;
				// Split headers keep their module. Other lines have both the module and the
				// account ID reset before the new account is applied, and each branch below sets
				// them again.
				if (SplitType != SplitLineType.SplitHeader)
					record.iModule = record.iAccountID = 0;
				else
					record.iAccountID = 0;
				if (value == null)
					account = null;
				else
				{
					// Assigning the account already held returns before any reset.
					if (AreEqual(account, value))
						return;

					RejectUnsaved(value, "The account being assigned to the cashbook transaction has not been saved yet");
					account = value;

					// For a ledger account, a foreign batch takes the line rate from the batch
					// currency's buying rate on the line Date. If the account's own currency
					// differs and the account is foreign, that currency's buying rate becomes the
					// account rate, so Date must be set before the account.
					if (value is GLAccount)
					{
						record.iAccountID = value.ID;
						LineModule = Module.Ledger;
						if (account != null && BatchCurrency != null)
						{
							accountCurrency = GLAccount.Currency;
							ExchangeRate = BatchCurrency.Rates[Date].BuyingRate;
						}
						if (account != null && (BatchCurrency?.Code) != (GLAccount.Currency?.Code) && (account as GLAccount).IsForeignCurrencyAccount)
						{
							accountCurrency = GLAccount.Currency;
							AccountExchangeRate = AccountCurrency.Rates[Date].BuyingRate;

						}
					}
					else if (value is Supplier)
					{
						record.iAccountID = value.ID;
						LineModule = Module.Payables;
						if (account != null && BatchCurrency != null)
						{
							accountCurrency = Supplier.Currency;
							ExchangeRate = BatchCurrency.Rates[Date].BuyingRate;
						}

						if (account != null && (BatchCurrency?.Code) != (Supplier.Currency?.Code) && (account as Supplier).IsForeignCurrencyAccount)
						{
							accountCurrency = Supplier.Currency;
							AccountExchangeRate = AccountCurrency.Rates[Date].BuyingRate;
						}
					}
					else if (value is Customer)
					{
						// Customers use selling rates, whereas ledger accounts and suppliers use
						// buying rates.
						record.iAccountID = value.ID;
						LineModule = Module.Receivables;
						if (account != null && BatchCurrency != null)
						{
							accountCurrency = Customer.Currency;
							ExchangeRate = BatchCurrency.Rates[Date].SellingRate;
						}
						if (account != null && (BatchCurrency?.Code) != (Customer.Currency?.Code) && (account as Customer).IsForeignCurrencyAccount)
						{
							accountCurrency = Customer.Currency;
							AccountExchangeRate = AccountCurrency.Rates[Date].SellingRate;

						}
					}
					else
					{
						throw new EvolutionException(
							"Invalid account type for cashbook detail account specified.  Valid types are: GL account, AP account, AR Account");
					}
				}
			}
		}

		public DateTime Date
		{
			get { return record.dTxDate; }
			// The time of day is dropped, so rate lookups keyed by Date use the calendar day.
			set { record.dTxDate = value.Date; }
		}

		public GLAccount TaxAccount
		{
			get
			{
				if (taxAccount == null)
					if (record.iTaxAccountID > 0)
						taxAccount = new GLAccount(record.iTaxAccountID);

				return taxAccount;

			}
			set
			{
				ValidateBranchRelation(value);
				RejectUnsaved(value);
				if (value == null)
					record.iTaxAccountID = 0;
				else
					record.iTaxAccountID = value.ID;

				taxAccount = value;
			}
		}

		GLAccount GLAccount
		{
			get { return ((Account is GLAccount) ? Account as GLAccount : null); }
			set
			{
				ValidateBranchRelation(value);
				Account = value;
			}
		}

		public int GLAccountID
		{
			// Reads and writes the tax account ID, not the line account ID. Changing it drops the
			// cached TaxAccount, so the next read reloads it.
			get { return record.iTaxAccountID; }
			set
			{
				if (value != record.iTaxAccountID)
				{
					record.iTaxAccountID = value;
					taxAccount = null;
				}
			}
		}

		/// <summary>
		/// True when the line account is a ledger account with a currency; used by
		/// CalcForeignValues.
		/// </summary>
		bool IsForeignLedgerAccount => GLAccount?.Currency != null;

		public Supplier Supplier
		{
			get { return (Account is Supplier) ? Account as Supplier : null; }
			set
			{
				ValidateBranchRelation(value);
				Account = value;
			}
		}

		public int SupplierID
		{
			// SupplierID and CustomerID share record.iAccountID. Assigning a different ID builds a
			// new account object and routes it through Account, which also switches LineModule.
			get { return record.iAccountID; }
			set
			{
				if (value != SupplierID)
					Supplier = new Supplier(value);
			}
		}

		bool IsForeignSupplier => Supplier?.Currency != null;

		public Customer Customer
		{
			get { return (Account is Customer) ? Account as Customer : null; }
			set
			{
				ValidateBranchRelation(value);
				Account = value;
			}
		}

		public int CustomerID
		{
			get { return record.iAccountID; }
			set
			{
				if (value != CustomerID)
					Customer = new Customer(value);
			}
		}

		bool IsForeignCustomer => Customer?.Currency != null;

		public Project Project
		{
			get
			{
				if (project == null)
					if (record.iProjectID > 0)
						project = new Project(record.iProjectID);
				return project;
			}
			set
			{
				ValidateBranchRelation(value);
				RejectUnsaved(value);
				if (value == null)
					record.iProjectID = 0;
				else
					record.iProjectID = value.ID;

				project = value;
			}
		}

		public int ProjectID
		{
			// Changing the ID drops the cached Project, so the getter reloads it.
			get { return record.iProjectID; }
			set
			{
				if (value != record.iProjectID)
				{
					record.iProjectID = value;
					project = null;
				}
			}
		}

		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		public string Reference
		{
			get { return record.cReference; }
			set { record.cReference = value; }
		}

		public double Debit
		{
			get { return record.fDebit; }
			// A negative debit is handled as a credit of the same size. For example, Debit = -50
			// sets amount to -50 and Credit to 50. Positive values are rounded with
			// Utils.CurrencyRound. Either way the foreign figures are recalculated.
			set
			{
				// Added handling for 'debit' credit notes.  Where user can type a negative amount into a debit column.
				if (value < 0)
				{
					amount = value;
					Credit = Math.Abs(value);
				}
				else
				{
					amount = Utils.CurrencyRound(value);
					record.fDebit = Utils.CurrencyRound(value);
				}

				CalcForeignValues();
			}
		}

		public double Credit
		{
			get { return record.fCredit; }
			// This mirrors Debit. A positive credit stores amount as its negation, so Credit = 120
			// gives amount -120; a negative credit becomes a debit of its absolute value.
			set
			{
				if (value < 0)
				{
					amount = value;
					Debit = Math.Abs(value);
				}
				else
				{
					amount = -Utils.CurrencyRound(value);
					record.fCredit = Utils.CurrencyRound(value);
				}
				CalcForeignValues();
			}
		}

		/// <summary>
		/// The debit value of the line less any credits
		/// </summary>
		public double EffectiveDebit
		{
			get { return Debit - Credit; }
			set
			{
				// Zero clears the credit first. Any other value goes through Debit, so a negative
				// value ends up as a credit under Debit's sign rule.
				if (value == 0)
					Credit = 0;
				Debit = amount = value;
			}
		}

		/// <summary>
		/// The credit value of the line less any debits
		/// </summary>
		public double EffectiveCredit
		{
			get { return Credit - Debit; }
			set
			{
				// Zero clears the debit first. Any other value goes through Credit with Credit's
				// sign rule.
				if (value == 0)
					Debit = 0;
				Credit = amount = value;
			}
		}

		/// <summary>
		/// This field is for internal use only. It is not meant for display.
		/// </summary>
		private double ForeignDebit
		{
			get { return record.fDebitForeign; }
			// Applies the same sign rules as Debit, but to the batch-currency columns and
			// foreignAmount. No recalculation follows, since CalcForeignValues itself calls this
			// setter.
			set
			{
				// Aassume that if a user types a -ve value in a debit box he/she wants a refund
				if (value < 0)
				{
					foreignAmount = value;
					ForeignCredit = Math.Abs(value);
				}
				else
				{
					foreignAmount = Utils.CurrencyRound(value);
					record.fDebitForeign = Utils.CurrencyRound(value);
				}
			}
		}

		/// <summary>
		/// This field is for internal use only. It is not meant for display.
		/// </summary>
		private double ForeignCredit
		{
			get { return record.fCreditForeign; }
			set
			{
				// Aassume that if a user types a -ve value in a credit box he/she wants to pay the money out
				if (value < 0)
				{
					foreignAmount = value;
					ForeignDebit = Math.Abs(value);
				}
				else
				{
					foreignAmount = -Utils.CurrencyRound(value);
					record.fCreditForeign = Utils.CurrencyRound(value);
				}

			}
		}

		/// <summary>
		/// This field is for internal use only. It is not meant for display.
		/// </summary>
		private double AccountForeignAmount
		{
			// Account-currency amount written by CalcForeignValues and rounded to currency.
			get { return record.fFCAccountAmount; }
			set { record.fFCAccountAmount = Utils.CurrencyRound(value); }
		}

		public TaxRate TaxType
		{
			get
			{
				if (taxRate == null)
					if (record.iTaxTypeID > 0)
						taxRate = new TaxRate(record.iTaxTypeID);

				return taxRate;
			}
			set
			{
				// Ignored unless the line is a ledger line, so the account must be assigned first.
				// Any entered tax is reset so that CalcTaxValues derives tax from the new rate.
				if (LineModule == Module.Ledger)
				{
					RejectUnsaved(value);
					if (value == null)
						record.iTaxTypeID = 0;
					else
					{
						record.iTaxTypeID = value.ID;
					}
					taxRate = value;
					foreignOriginalTax = originalTax = 0;
					CalcTaxValues();
				}
			}
		}

		public int TaxRateID
		{
			get { return record.iTaxTypeID; }
			set
			{
				if (value != record.iTaxTypeID)
					if (LineModule == Module.Ledger)
					{
						record.iTaxTypeID = value;
						taxRate = null;
						foreignOriginalTax = originalTax = 0;
						CalcTaxValues();
					}
			}
		}

		public double Tax
		{
			get { return originalTax; }
			set
			{
				// Ledger lines only. The value is stored as a positive rounded figure and
				// converted to batch currency at the line rate. A nonzero tax then overrides the
				// rate-derived tax in CalcTaxValues.
				if (LineModule == Module.Ledger)
				{
					originalTax = Utils.CurrencyRound(Math.Abs(value));
					foreignOriginalTax = Utils.ToCurrencyRounded(originalTax, ExchangeRate);

					CalcTaxValues();
				}
			}
		}

		double ForeignTax
		{
			get { return foreignOriginalTax; }
			set
			{
				if (LineModule == Module.Ledger)
				{
					// The reverse path: a batch-currency tax is converted back to local currency
					// at the line rate.
					foreignOriginalTax = Utils.CurrencyRound(Math.Abs(value));
					originalTax = Utils.FromCurrencyRounded(foreignOriginalTax, ExchangeRate);

					CalcTaxValues();
				}
			}
		}

		protected void CalcTaxValues()
		{
			// With no tax rate, both tax columns are zeroed. Otherwise an entered tax wins. If
			// none was entered, tax is extracted from a tax-inclusive absolute amount as amount /
			// ((rate + 100) / rate); for example, 115 at rate 15 gives 115 / (115 / 15) = 15. A
			// zero rate leaves the columns unchanged. The derived figure is stored back in
			// originalTax, so a later call keeps it rather than deriving it again.
			if (TaxType == null)
				record.fTaxAmount = record.fTaxAmountForeign = 0;
			else
			{
				if (originalTax != 0)
					record.fTaxAmount = Utils.CurrencyRound(originalTax);
				else
					if (!TaxType.Rate.Equals(0))
					record.fTaxAmount = originalTax = Utils.CurrencyRound(Math.Abs(amount) / ((TaxType.Rate + 100) / TaxType.Rate));


				if (foreignOriginalTax != 0)
					record.fTaxAmountForeign = Utils.CurrencyRound(foreignOriginalTax);
				else
					if (!TaxType.Rate.Equals(0))
					record.fTaxAmountForeign =
						foreignOriginalTax = Utils.CurrencyRound(Math.Abs(foreignAmount) / ((TaxType.Rate + 100) / TaxType.Rate));
			}
		}
		public bool Reconcile
		{
			get { return record.bReconcile; }
			set { record.bReconcile = value; }
		}

		public bool PostDated
		{
			get { return record.bPostDated; }
			set { record.bPostDated = value; }
		}

		public int SplitGroup
		{
			// Groups split lines under their header; the collection's GetSplitLines filters on
			// this value.
			get { return record.iSplitGroup; }
			internal set { record.iSplitGroup = value; }
		}

		public SplitLineType SplitType
		{
			get { return (SplitLineType)record.iSplitType; }
			internal set { record.iSplitType = (int)value; }
		}

		public SalesRepresentative SalesRepresentative
		{
			get
			{
				// Reloads when the cached rep's ID no longer matches the stored ID. If no rep ID
				// is stored, the getter throws instead of returning null.
				if (salesRep == null ||
					(salesRep != null && salesRep.ID != SalesRepresentativeID))
				{
					if (record.iRepID > 0)
					{
						salesRep = new SalesRepresentative(record.iRepID);
					}
					else
					{
						throw new EvolutionException("The sales representative cannot be retrieved since neither the sales representative nor the sales representative ID had been set.");
					}
				}
				return salesRep;
			}
			set
			{
				ValidateBranchRelation(value);
				RejectUnsaved(value);
				if (value == null)
					record.iRepID = 0;
				else
					record.iRepID = value.ID;
				salesRep = value;
			}
		}

		public int SalesRepresentativeID
		{
			get { return record.iRepID; }
			// Setting only the ID leaves the cached object stale until the next getter read, where
			// the ID comparison triggers a reload.
			set { record.iRepID = value; }
		}

		public Currency AccountCurrency
		{
			get { return accountCurrency; }
		}

		bool IsDebitAmount { get { return amount > 0; } }
		bool IsDebitForeignAmount { get { return foreignAmount > 0; } }

		public Currency BatchCurrency
		{
			get
			{
				// Without an owner, the last cached value is returned.
				if (owner != null)
					batchCurrency = owner.Currency;

				return batchCurrency;
			}
		}

		public double ExchangeRate
		{
			get { return GetExchangeRate(); }
			set
			{
				// Requires an owner and a foreign batch. The setter then records the change in
				// fcQueue, stores the rounded rate and recomputes the foreign amounts.
				if (owner == null)
					throw new EvolutionException(
						"Cashbook Batch detail record has to be assigned to a Cashbook Batch before specifying a exchange rate or foreign account.");

				if (BatchCurrency == null)
					throw new EvolutionException("Cannot assign a exchange rate to a Home Currency Batch.");

				fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ExchangeRate);
				SetExchangeRate(value);
				CalcForeignValues();
			}
		}
		public double AccountExchangeRate
		{
			get { return GetAccountExchangeRate(); }
			set
			{
				if (owner == null)
					throw new EvolutionException("Cashbook Batch detail record has to be assigned to a Cashbook Batch before specifying a exchange rate.");
				// Allowed only when the account has a currency that differs from the batch
				// currency.
				if (AccountCurrency == null || (BatchCurrency?.Code) == (AccountCurrency?.Code))
					throw new EvolutionException("Cannot assign a Account Exchange rate  in a Foreign Currency Batch or for a local Account.");

				fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ExchangeRate);
				SetAccountExchangeRate(value);
				CalcForeignValues();
			}
		}
		public TaxIndustryCode TaxIndustry
		{
			get
			{
				if (taxIndustry == null)
					if (record.iMajorIndustryCodeID > 0)
						taxIndustry = new TaxIndustryCode(record.iMajorIndustryCodeID);

				return taxIndustry;

			}
			set
			{
				RejectUnsaved(value);
				if (value == null)
					record.iMajorIndustryCodeID = 0;
				else
					record.iMajorIndustryCodeID = value.ID;

				taxIndustry = value;
			}
		}

		public int TaxIndustryID
		{
			get { return record.iMajorIndustryCodeID; }
			set
			{
				if (value != record.iMajorIndustryCodeID)
				{
					record.iMajorIndustryCodeID = value;
					taxIndustry = null;
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the collection of split lines for this batch detail
		/// </summary>
		public CashbookBatchSplitCollection SplitLines
		{
			get
			{
				if (splits == null)
					splits = new CashbookBatchSplitCollection(this);
				return splits;
			}
		}

		#region Implementation of abstract methods
		protected internal override void OnSave()
		{
			// Owner checks come first because the owner's ID is copied into the row. Required
			// fields are checked next, and only then is the row inserted or updated.
			RejectNull(owner, "A cashbook batch detail record needs to be part of a batch collection.");
			RejectUnsaved(owner, "A cashbook batch detail record cannot be saved before its owner.");

			RejectTrue(Date == Defaults.NullDate, "Date not set on cashbook batch detail record");
			record.iBatchesID = owner.ID;


			RejectEmpty(Description, "No line description has been entered.");
			RejectEmpty(Reference, "No line reference has been entered.");

			// Setting Account to null on a split header clears its account ID but keeps its
			// module.
			if (SplitType == SplitLineType.SplitHeader)
				Account = null;


			SetDefaultIndustryCode();  // Set default tax industry code on general journal transactions

			// An ID of 0 means the row has never been inserted.
			if (ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		protected internal override void OnDelete()
		{
			// Does not touch the database. It removes the line from the owner's collection, which
			// queues a saved line for DeleteFinal when the collection is saved.
			if (owner == null)
				throw new EvolutionException("A cashbook batch detail record cannot be deleted unless it belongs to a batch.");

			owner.Detail.Remove(this);
		}

		internal void DeleteFinal()
		{
			record.Delete();
		}
		#endregion

		#region Implementation of Abstracts
		public override int ID
		{
			get { return record.idBatchLines; }
		}

		public override long LongID
		{
			get { return record.idBatchLines; }
		}
		#endregion


		#region Implementation of Abstracts
		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion

		#region Currency Methods
		protected double GetExchangeRate()
		{
			// Both getters return the stored rate rounded to EXCHANGE_RATE_PRECISION.
			return Math.Round(record.fExchangeRate, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		protected double GetAccountExchangeRate()
		{
			return Math.Round(record.fFCAccountExchange, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		protected void SetExchangeRate(double value)
		{
			ValidateExchangeRate(value);

			// Changing the header rate will always change the account rate
			if (batchCurrency != null && accountCurrency != null)
				record.fFCAccountExchange = record.fExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
			else
				record.fExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		protected void SetAccountExchangeRate(double value)
		{
			// A rate of 1 is accepted without an account currency; any other rate needs one.
			if (value != 1 && AccountCurrency == null)
				throw new EvolutionException("Cannot set account exchange rate on a home currency Account.");

			ValidateExchangeRate(value);
			record.fFCAccountExchange = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		protected internal void CalcForeignValues()
		{
			// The sign of amount picks Debit or Credit. That value is converted into batch
			// currency when the batch is foreign and the amount is nonzero. It is then converted
			// into account currency when the account carries its own currency; a zero amount
			// counts as non-debit there, so Credit is used.
			if (BatchCurrency != null && !amount.Equals(0))
			{
				if (IsDebitAmount)
					ForeignDebit = GetForeignValue(Debit);
				else
					ForeignCredit = GetForeignValue(Credit);
			}

			// Set the AccountForeignAmount if the account is in foreign currency
			if (LineModule == Module.Ledger && IsForeignLedgerAccount ||
				LineModule == Module.Payables && IsForeignSupplier ||
				(LineModule == Module.Receivables && IsForeignCustomer))
			{
				if (IsDebitAmount)
					AccountForeignAmount = GetAccountForeignValue(Debit);
				else
					AccountForeignAmount = GetAccountForeignValue(Credit);
			}
		}

		/// <summary>
		/// These four helpers convert at the batch rate or the account rate, and return the value
		/// unchanged when the matching currency is null.
		/// </summary>
		private double GetForeignValue(double value)
		{
			if (BatchCurrency != null)
				return Utils.ToCurrency(value, ExchangeRate);
			else
				return value;
		}

		private double GetLocalValue(double value)
		{
			if (BatchCurrency != null)
				return Utils.FromCurrency(value, ExchangeRate);
			else
				return value;
		}

		private double GetAccountForeignValue(double value)
		{
			if (AccountCurrency != null)
				return Utils.ToCurrency(value, AccountExchangeRate);
			else
				return value;
		}

		private double GetAccountLocalValue(double value)
		{
			if (AccountCurrency != null)
				return Utils.FromCurrency(value, AccountExchangeRate);
			else
				return value;
		}

		internal static void ValidateExchangeRate(double value)
		{
			// Rejects zero and negative rates; shared by both rate setters.
			if (value <= 0)
				throw new EvolutionException("Invalid currency exchange rate: {0}.", value);
		}
		#endregion

		#region Public Methods

		public static int Find(string criteria)
		{
			// Returns the ID of the line matching the criteria filter, as resolved by
			// DBCbBatchLines.GetID.
			return DBCbBatchLines.GetID(criteria);
		}

		public static DataTable List(string criteria)
		{
			return DBCbBatchLines.List("", criteria, "");
		}
		#endregion

		#region Internal methods

		/// <summary>
		/// Used internally by the cashbook batch class to specify the batch record that owns this detail
		/// </summary>
		/// <param name="batch"></param>
		internal void SetOwner(CashbookBatch batch)
		{
			// A line with no tax account gets the batch's tax account by default. Its split lines
			// are then pointed at the same owner. Called from the collection's Add and
			// updateOwner.
			owner = batch;
			if (owner != null && TaxAccount == null)
				TaxAccount = new GLAccount(owner.TaxAccountID);
			SplitLines.updateOwner(owner);
		}

		#endregion

		/// <summary>
		/// Creates a copy of this object. This method will perform a deep copy of the underlying data structure.
		/// A call to Save is required to persist the copied data. Call to this method will create an unsaved copy of this object.
		/// </summary>
		/// <returns>A new , unsaved object with the same values as this record</returns>
		public CashbookBatchDetail Clone()
		{
			// MemberwiseClone shares the cached related objects and the owner with the original;
			// the clone builds its own splits collection and gets its own currency queues. Only
			// the row is copied, and its ID and batch ID are zeroed so the clone saves as a new line.
			var clone = (CashbookBatchDetail)MemberwiseClone();
			clone.splits = null;
			clone.fcQueue = new Utils.LimitedQueue(2);
			clone.fcDiscountQueue = new Utils.LimitedQueue(2);
			clone.record = (DBCbBatchLines)record.Clone();
			clone.record.idBatchLines = 0;
			clone.record.iBatchesID = 0;
			return clone;
		}

		#region Only for Corp SA Default TaxIndustryCode
		/// <summary>
		/// Only for Corp SA. Set default tax industry code from company settings 
		/// </summary>
		private void SetDefaultIndustryCode()
		{
			// Applies the configured default industry code only to lines that are not split
			// headers or payables lines and have no code yet, and only when that default is
			// nonzero.
			if (SplitType != SplitLineType.SplitHeader && LineModule != Module.Payables)
			{
				// trigger the vat code id logic if program default is specified
				if (Defaults.Tax.MajorIndustryCode != 0)
				{
					if (TaxIndustry == null)
						TaxIndustry = new TaxIndustryCode(Defaults.Tax.MajorIndustryCode);
				}
			}
		}
		#endregion
	}
}
