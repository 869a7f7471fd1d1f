/*
 * Holds one cashbook batch line as a wrapper over a DBCbBatchLines row, exposing its columns as
 * properties while keeping a signed home amount, a signed foreign amount and the entered tax in
 * fields beside the stored debit and credit columns. Assigning an account sets the module and, in
 * a foreign batch or for a foreign-currency account, fetches the buying or selling rate for the
 * line's Date. Changing the debit, the credit or a rate reruns CalcForeignValues to refill the
 * batch-currency and account-currency columns. The line needs an owner batch, set by the detail
 * collection through SetOwner, before rates can be assigned or the line saved.
 */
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
		/// Backing row for every persisted property; the id constructor swaps in the cached row,
		/// and Clone gives each copy its own.
		/// </summary>
		private Internal.Database.DBCbBatchLines record = new Internal.Database.DBCbBatchLines();
		protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue (2);
		protected internal Utils.LimitedQueue fcDiscountQueue = new Utils.LimitedQueue (2);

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
		/// <summary>
		/// Batch this line belongs to; null until SetOwner runs, and OnSave, OnDelete, ExchangeRate
		/// and AccountExchangeRate all reject a line without one.
		/// </summary>
		private CashbookBatch			owner;
		private Project					project;
		private TaxRate					taxRate;
		private AccountBase				account;
		private GLAccount				taxAccount;
		private SalesRepresentative		salesRep;
		/// <summary>
		/// batchCurrency is refreshed from the owner on every BatchCurrency read; accountCurrency
		/// is assigned only by the id constructor and the Account setter.
		/// </summary>
		private Currency				batchCurrency;
		private Currency				accountCurrency;
		private TaxIndustryCode			taxIndustry;
		/// <summary>
		/// Signed home amount, positive for a debit and negative for a credit, e.g. Credit = 40
		/// leaves -40; it drives IsDebitAmount, CalcForeignValues and the tax derivation.
		/// </summary>
		protected double amount = default(double);
		/// <summary>
		/// Same signed convention as amount, in the batch currency.
		/// </summary>
		protected double foreignAmount = default(double);
		protected double exchange = default(double);
		protected double discAmount = default(double);
		protected double discTax = default(double);
		/// <summary>
		/// Tax as entered or last derived; a non-zero value here overrides the rate-based figure in
		/// CalcTaxValues.
		/// </summary>
		protected double originalTax = default(double);
		protected double foreignOriginalTax = default(double);

		private CashbookBatchSplitCollection splits = null;
		private double trueTax = default(double);
		public bool IsLoading { get; set; }
		public CashbookBatchDetail()
		{
			record.iSplitType = 0;
			record.xAttribute = String.Empty;
		}

		/// <summary>
		/// Rebuilds the signed amounts from the stored columns: a non-zero debit wins, otherwise
		/// the credit is negated, e.g. debit 0 and credit 25 give amount -25.
		/// </summary>
		public CashbookBatchDetail (int id)
		{
			record = (Internal.Database.DBCbBatchLines)
				Internal.RecordCacheManager.Fetch (typeof (Internal.Database.DBCbBatchLines), id);

			amount = Debit != 0 ? Debit : - System.Math.Abs (Credit);
			foreignAmount = ForeignDebit != 0 ? ForeignDebit : - System.Math.Abs (ForeignCredit);

			 // Supplier, customer and ledger lines take the account currency here from the
			 // loaded account.
			 accountCurrency = LineModule == Module.Payables ? Supplier.Currency : (LineModule == Module.Receivables ? Customer.Currency : GLAccount?.Currency);
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'Module' field
		/// </summary>
		public Module LineModule
		{
			get
			{
				return (Module)record.iModule;
			}
			set
			{
				record.iModule = (int)value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iAccountID' field
		/// </summary>
		public AccountBase Account
		{
			get
			{
				// Resolved lazily from iAccountID, with LineModule choosing the account type; an
				// ID of zero or less leaves the account null.
				if (account == null)
				{
					switch (LineModule)
					{
						case Module.Ledger:
							if (record.iAccountID > 0)
							{
								account = new GLAccount (record.iAccountID);
							}
							break;

						case Module.Payables:
							if (record.iAccountID > 0)
							{
								account = new Supplier (record.iAccountID);
							}

							break;

						case Module.Receivables:
							if (record.iAccountID > 0)
							{
								account = new Customer (record.iAccountID);
							}
						  break;
					}

				}

				return account;
			}
			set
			{
				ValidateBranchRelation (value);

				// Assigning an equal account is a no-op, so its rates are not fetched again.
				if (value != null && AreEqual (account, value))
					return;

				// A split header keeps its module when its account is cleared; any other line has
				// both module and account ID reset before the new account type sets them again.
				if (SplitType != SplitLineType.SplitHeader)
				{
					record.iModule = record.iAccountID = 0;
					
				}
				else
				{
					record.iAccountID = 0;
				}

				if (value == null)
				{
					account = null;
					return;
				}

				// Only the account's ID is stored, so an unsaved account is rejected.
				RejectUnsaved (value, "The account being assigned to the cashbook transaction has not been saved yet");

				account = value;

				if (value is GLAccount)
				{
					record.iAccountID = value.ID;
					LineModule = Module.Ledger;


					// In a foreign batch the batch rate for the line's Date is fetched; ledger and
					// supplier lines use the buying rate and customer lines the selling rate, and
					// the ExchangeRate setter throws if the line has no owner.
					if (account != null && BatchCurrency != null)
					{
						accountCurrency = GLAccount.Currency;
						ExchangeRate = BatchCurrency.Rates [Date].BuyingRate;
					}

					// An account rate is stored only when the account is flagged foreign-currency
					// and its currency code differs from the batch's.
					if (account != null)
					if (BatchCurrency?.Code != GLAccount.Currency?.Code &&
						(account as GLAccount).IsForeignCurrencyAccount)
					{
						accountCurrency = GLAccount.Currency;
						AccountExchangeRate = AccountCurrency.Rates [Date].BuyingRate;
					}
				}
				else if (value is Supplier)
				{
					record.iAccountID = value.ID;
					LineModule = Module.Payables;

					if (account != null && BatchCurrency != null)
					{
						accountCurrency = Supplier.Currency;
						ExchangeRate = BatchCurrency.Rates [Date].BuyingRate;
					}

					if (account != null)
					if (BatchCurrency?.Code != Supplier.Currency?.Code &&
						(account as Supplier).IsForeignCurrencyAccount)
					{ 
						accountCurrency = Supplier.Currency;
						AccountExchangeRate = AccountCurrency.Rates [Date].BuyingRate;
					}
				}
				else if (value is Customer)
				{
					record.iAccountID = value.ID;
					LineModule = Module.Receivables;

					if (account != null && BatchCurrency != null)
					{
						accountCurrency = Customer.Currency;

						ExchangeRate = BatchCurrency.Rates [Date].SellingRate;
					}

					if (account != null)
					if (BatchCurrency?.Code != Customer.Currency?.Code &&
						(account as Customer).IsForeignCurrencyAccount)
					{
						accountCurrency = Customer.Currency;

						AccountExchangeRate = AccountCurrency.Rates [Date].SellingRate;
					}
				}
				else
				{
					throw new EvolutionException ("Invalid account type for cashbook detail account specified.  Valid types " +
						"are: GL account, AP account, AR Account");
				}
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'dTxDate' field
		/// </summary>
		public DateTime Date
		{
			get
			{
				return record.dTxDate;
			}
			set
			{
				// Only the date part is kept, so any time of day is dropped.
				record.dTxDate = value.Date;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iTaxAccountID' field
		/// </summary>
		public GLAccount TaxAccount
		{
			get
			{
				if (taxAccount == null && record.iTaxAccountID > 0)
					taxAccount = new GLAccount (record.iTaxAccountID);

				return taxAccount;
			}
			set
			{
				ValidateBranchRelation (value);
				RejectUnsaved (value);

				if (value == null)
				{
					record.iTaxAccountID = 0;
				}
				else
				{
					record.iTaxAccountID = value.ID;
				}

				taxAccount = value;
			}
		}

		/// <summary>
		/// Typed view over Account that is null unless the account is a ledger account; the
		/// Supplier and Customer properties work the same way, and their setters all route through
		/// the Account setter.
		/// </summary>
		GLAccount GLAccount
		{
			get
			{
				if (Account is GLAccount)
					return (Account as GLAccount);
				else
					return null;
			}
			set
			{
				ValidateBranchRelation (value);

				Account = value;
			}
		}
		/// <summary>
		/// Records the CashbookBatchDetail 'iTaxAccountID' field
		/// </summary>
		public int GLAccountID
		{
			get
			{
				return record.iTaxAccountID;
			}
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
		/// A ledger account counts as foreign when it has a currency; the supplier and customer
		/// checks follow the same rule, and CalcForeignValues uses them to decide whether to fill
		/// fFCAccountAmount.
		/// </summary>
		bool IsForeignLedgerAccount
		{
			get { return GLAccount != null && GLAccount.Currency != null; }
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iAccountID' field
		/// </summary>
		public Supplier Supplier
		{
			get
			{
				if (Account is Supplier)
					return (Account as Supplier);
				else
					return null;
			}
			set
			{
				ValidateBranchRelation (value);
				Account = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iAccountID' field
		/// </summary>
		public int SupplierID
		{
			get
			{
				return record.iAccountID;
			}
			set
			{
				// A different ID builds a new Supplier and goes through the Account setter, which
				// switches the module to Payables.
				if (value != SupplierID)
					Supplier = new Supplier (value);
			}
		}

		bool IsForeignSupplier
		{
			get { return Supplier != null && Supplier.Currency != null;}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iAccountID' field
		/// </summary>
		public Customer Customer
		{
			get
			{
				if (Account is Customer)
					return (Account as Customer);
				else
					return null;
			}
			set
			{
				ValidateBranchRelation (value);
				Account = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iAccountID' field
		/// </summary>
		public int CustomerID
		{
			get
			{
				return record.iAccountID;
			}
			set
			{
				// A different ID builds a new Customer and goes through the Account setter, which
				// switches the module to Receivables.
				if (value != CustomerID)
					Customer = new Customer (value);
			}
		}

		bool IsForeignCustomer
		{
			get { return Customer != null && Customer.Currency != null; }
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iProjectID' field
		/// </summary>
		public Project Project
		{
			get
			{
				if (project == null && record.iProjectID > 0)
					project = new Project (record.iProjectID);

				return project;
			}
			set
			{
				ValidateBranchRelation (value);
				RejectUnsaved (value);

				if (value == null)
				{
					record.iProjectID = 0;
				}
				else
				{
					record.iProjectID = value.ID;
				}

				project = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iProjectID' field
		/// </summary>
		public int ProjectID
		{
			get
			{
				return record.iProjectID;
			}
			set
			{
				if (value != record.iProjectID)
				{
					record.iProjectID = value;
					project = null;
				}
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'cDescription' field
		/// </summary>
		public string Description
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
		/// Records the CashbookBatchDetail 'cReference' field
		/// </summary>
		public string Reference
		{
			get
			{
				return record.cReference;
			}
			set
			{
				record.cReference = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fDebit' field
		/// </summary>
		public double Debit
		{
			get
			{
				return record.fDebit;
			}
			set
			{
				// A negative debit becomes a credit of the same size, e.g. Debit = -30 ends with
				// fCredit 30 and amount -30 via the Credit setter.
				if (value < 0)
				{
					amount = value;
					Credit = System.Math.Abs (value);
				}
				else
				{
					amount = Utils.CurrencyRound (value);

					record.fDebit = Utils.CurrencyRound (value);
				}

				// The foreign columns are recomputed after every change so they follow the home
				// amount.
				CalcForeignValues ();
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fCredit' field
		/// </summary>
		public double Credit
		{
			get
			{
				return record.fCredit;
			}
			set
			{
				// Mirrors Debit: a negative credit becomes a debit of the same size.
				if (value < 0)
				{
					amount = value;
					Debit = System.Math.Abs (value);
				}
				else
				{
					// Credits are held as negative amounts.
					amount = - Utils.CurrencyRound (value);

					record.fCredit = Utils.CurrencyRound (value);
				}

				CalcForeignValues ();
			}
		}

		public double EffectiveDebit
		{
			get
			{
				// Net debit, e.g. debit 0 and credit 20 give -20.
				return Debit - Credit;
			}
			set
			{
				// Zero clears the credit before the debit is zeroed; a negative value ends up as a
				// credit through the Debit setter.
				if (value == 0)
					Credit = 0.0;

				Debit = amount = value;
			}
		}

		public double EffectiveCredit
		{
			get
			{
				return Credit - Debit;
			}
			set
			{
				if (value == 0)
					Debit = 0.0;

				Credit = amount = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fDebitForeign' field
		/// </summary>
		double ForeignDebit
		{
			get
			{
				return record.fDebitForeign;
			}
			set
			{
				// Same sign handling as Debit, but without calling CalcForeignValues, which itself
				// calls these foreign setters and would otherwise recurse.
				if (value < 0)
				{
					foreignAmount = value;
					ForeignCredit = System.Math.Abs (value);
					return;
				}

				foreignAmount = Utils.CurrencyRound (value);

				record.fDebitForeign = Utils.CurrencyRound (value);
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fCreditForeign' field
		/// </summary>
		double ForeignCredit
		{
			get
			{
				return record.fCreditForeign;
			}
			set
			{
				if (value < 0)
				{
					foreignAmount = value;
					ForeignDebit = System.Math.Abs (value);
					return;
				}

				foreignAmount = - Utils.CurrencyRound (value);

				record.fCreditForeign = Utils.CurrencyRound (value);
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fFCAccountAmount' field
		/// </summary>
		double AccountForeignAmount
		{
			get
			{
				return record.fFCAccountAmount;
			}
			set
			{
				record.fFCAccountAmount = Utils.CurrencyRound (value);
			}
		}
		/// <summary>
		/// Records the CashbookBatchDetail 'iTaxTypeID' field
		/// </summary>
		public TaxRate TaxType
		{
			get
			{
				if (taxRate == null && record.iTaxTypeID > 0)
					taxRate = new TaxRate (record.iTaxTypeID);

				return taxRate;
			}
			set
			{
				// Only ledger lines carry tax; for any other module the assignment is ignored
				// without error.
				if (LineModule != Module.Ledger)
					return;

				RejectUnsaved (value);

				if (value == null)
				{
					record.iTaxTypeID = 0;
				}
				else
				{
					record.iTaxTypeID = value.ID;
				}

				taxRate = value;

				// Clearing the stored tax makes CalcTaxValues derive it again from the new rate.
				foreignOriginalTax = originalTax = 0.0;

				CalcTaxValues ();
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iTaxTypeID' field
		/// </summary>
		public int TaxRateID
		{
			get
			{
				return record.iTaxTypeID;
			}
			set
			{
				if (value != record.iTaxTypeID && LineModule == Module.Ledger)
				{
					record.iTaxTypeID = value;
					taxRate = null;
				}
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fTaxAmount' field
		/// </summary>
		public double Tax
		{
			get
			{
				return originalTax;
			}
			set
			{
				if (LineModule != Module.Ledger)
					return;

				// Tax is kept as a positive value and converted to the batch currency at the
				// current rate; ForeignTax does the reverse conversion.
				originalTax =
					Utils.CurrencyRound (System.Math.Abs (value));
				foreignOriginalTax = Utils.ToCurrencyRounded (originalTax, ExchangeRate);

				CalcTaxValues ();
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'fTaxAmountForeign' field
		/// </summary>
		double ForeignTax
		{
			get
			{
				return foreignOriginalTax;
			}
			set
			{
				if (LineModule != Module.Ledger)
					return;

				foreignOriginalTax =
					Utils.CurrencyRound (System.Math.Abs (value));
				originalTax = Utils.FromCurrencyRounded (foreignOriginalTax, ExchangeRate);

				CalcTaxValues ();
			}
		}

		/// <summary>
		/// Writes both tax columns. Without a tax type both are zero; otherwise an entered tax is
		/// kept, and a zero tax is derived from the tax-inclusive amount as amount / ((rate + 100)
		/// / rate), e.g. amount 115 at rate 15 gives 115 / (115 / 15) = 15. At a zero rate a zero
		/// tax column is left as it was.
		/// </summary>
		protected void CalcTaxValues ()
		{
			if (TaxType == null)
				record.fTaxAmountForeign = record.fTaxAmount = 0.0;
			else
			{
				if (originalTax != 0.0)
					record.fTaxAmount = Utils.CurrencyRound (originalTax);
				else
				{
					if (!TaxType.Rate.Equals (0d))
					{
						record.fTaxAmount = originalTax = Utils.CurrencyRound (System.Math.Abs (amount) / ((TaxType.Rate + 100d) / TaxType.Rate));
					}
				}

				if (foreignOriginalTax != 0.0)
					record.fTaxAmountForeign = Utils.CurrencyRound (foreignOriginalTax);
				else
				{
					if (!TaxType.Rate.Equals (0d))
					{
						record.fTaxAmountForeign = foreignOriginalTax = Utils.CurrencyRound (System.Math.Abs (foreignAmount) / ((TaxType.Rate + 100d) / TaxType.Rate));
					}
				}
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'bReconcile' field
		/// </summary>
		public bool Reconcile
		{
			get
			{
				return record.bReconcile;
			}
			set
			{
				record.bReconcile = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'bPostDated' field
		/// </summary>
		public bool PostDated
		{
			get
			{
				return record.bPostDated;
			}
			set
			{
				record.bPostDated = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iSplitGroup' field
		/// </summary>
		public int SplitGroup
		{
			get
			{
				return record.iSplitGroup;
			}
			internal set
			{
				record.iSplitGroup = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iSplitType' field
		/// </summary>
		public SplitLineType SplitType
		{
			get
			{
				return (SplitLineType)record.iSplitType;
			}
			internal set
			{
				record.iSplitType = (int)value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iRepID' field
		/// </summary>
		public SalesRepresentative SalesRepresentative
		{
			get
			{
				// Reloads whenever the cached rep's ID no longer matches iRepID, and throws
				// instead of returning null when no rep ID is set.
				if ((salesRep == null) || (salesRep != null && salesRep.ID != SalesRepresentativeID))
				{
					if (record.iRepID > 0)
					{
						salesRep = new SalesRepresentative (record.iRepID);
					}
					else
					{
						throw new EvolutionException ("The sales representative cannot be retrieved since " +
							"neither the sales representative nor the sales representative ID had been set.");
					}
				}
				return salesRep;
			}
			set
			{
				ValidateBranchRelation (value);
				RejectUnsaved (value);

				if (value == null)
					record.iRepID = 0;
				else
					record.iRepID = value.ID;

				salesRep = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iRepID' field
		/// </summary>
		public int SalesRepresentativeID
		{
			get
			{
				return record.iRepID;
			}
			set
			{
				record.iRepID = value;
			}
		}


		public Currency AccountCurrency
		{
			get { return accountCurrency;}
		}

		bool IsDebitAmount
		{
			get { return amount > 0; }
		}

		bool IsDebitForeignAmount
		{
			get { return foreignAmount > 0; }
		}

		public Currency BatchCurrency
		{
			get
			{
				// Read from the owner each time so a change to the batch currency is seen; without
				// an owner the last value is returned.
				if (owner != null)
					batchCurrency = owner.Currency;

				return batchCurrency;
			}
		}

		public double ExchangeRate
		{
			get
			{
				return GetExchangeRate ();
			}
			set
			{
				// A rate can only be set on a line that has an owner and sits in a
				// foreign-currency batch.
				if (owner == null)
					throw new EvolutionException (
						"Cashbook Batch detail record has to be assigned to a Cashbook Batch before specifying a exchange rate or foreign account.");

				if (BatchCurrency == null)
					throw new EvolutionException (
						"Cannot assign a exchange rate to a Home Currency Batch.");

				fcQueue.Enqueue (
					DrCrTransaction.FcCalcElement.ExchangeRate);

				// SetExchangeRate checks that the rate is positive and rounds it, and the foreign
				// columns are then recomputed with it.
				SetExchangeRate (value);

				CalcForeignValues ();
			}
		}


		public double AccountExchangeRate
		{
			get
			{
				return GetAccountExchangeRate ();
			}
			set
			{
				if (owner == null)
					throw new EvolutionException (
						"Cashbook Batch detail record has to be assigned to a Cashbook Batch before specifying a exchange rate.");

				// Allowed only when the account has its own currency and that currency differs
				// from the batch currency.
				if (AccountCurrency == null || BatchCurrency?.Code == AccountCurrency?.Code)
					throw new EvolutionException (
						"Cannot assign a Account Exchange rate  in a Foreign Currency Batch or for a local Account.");

				fcQueue.Enqueue (
					DrCrTransaction.FcCalcElement.ExchangeRate);

				SetAccountExchangeRate (value);

				CalcForeignValues ();
			}
		}
		public TaxIndustryCode TaxIndustry
		{
			get
			{
				if (taxIndustry == null && record.iMajorIndustryCodeID > 0)
					taxIndustry = new TaxIndustryCode (record.iMajorIndustryCodeID);

				return taxIndustry;
			}
			set
			{
				RejectUnsaved (value);

				if (value == null)
				{
					record.iMajorIndustryCodeID = 0;
				}
				else
				{
					record.iMajorIndustryCodeID = value.ID;
				}

				taxIndustry = value;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetail 'iMajorIndustryCodeID' field
		/// </summary>
		public int TaxIndustryID
		{
			get
			{
				return record.iMajorIndustryCodeID;
			}
			set
			{
				if (value != record.iMajorIndustryCodeID)
				{
					record.iMajorIndustryCodeID = value;
					taxIndustry = null;
				}
			}
		}

		public CashbookBatchSplitCollection SplitLines
		{
			get
			{
				// Created on first use and bound to this line; Clone resets it so copies never
				// share a split collection.
				if (splits == null)
					splits = new CashbookBatchSplitCollection (this);

				return splits;
			}
		}

		//---------------------------------------------
		// Public core methods
		//---------------------------------------------

		/// <summary>
		/// Saves a CashbookBatchDetail record to the DataBase.
		/// </summary>
		protected internal override void OnSave()
		{
			// The owner must already be saved, because its ID is copied into iBatchesID.
			RejectNull (owner, "A cashbook batch detail record needs to be part of a batch collection.");
			RejectUnsaved (owner, "A cashbook batch detail record cannot be saved before its owner.");

			RejectTrue (Date == Defaults.NullDate, "Date not set on cashbook batch detail record");

			record.iBatchesID = owner.ID;

			RejectEmpty (Description, "No line description has been entered.");
			RejectEmpty (Reference, "No line reference has been entered.");

			// Split headers are stored without an account; the Account setter keeps their module.
			if (SplitType == SplitLineType.SplitHeader)
				Account = null;

			SetDefaultIndustryCode();

			// A line with no ID is inserted, any other is updated.
			if (ID == 0)
				record.Insert ();
			else
				record.Update ();
		}

		/// <summary>
		/// Deletes a CashbookBatchDetail record from the DataBase.
		/// </summary>
		protected internal override void OnDelete()
		{
			if (owner == null) throw new EvolutionException ("A cashbook batch detail record cannot be deleted unless it belongs to a batch.");

			// The row itself is removed only when the collection's Save calls DeleteFinal for
			// saved lines held in its deleted list.
			owner.Detail.Remove (this);			// must mark in the parent, thus deleting it only on save
		}

		internal void DeleteFinal ()
		{
			record.Delete ();
		}

		public override int ID
		{
			get
			{
				return record.idBatchLines;
			}
		}

		public override long LongID
		{
			get
			{
				return record.idBatchLines;
			}
		}

		internal override int getBranchID ()
		{
			return record.BranchID;
		}

		internal override void setBranchID (int value)
		{
			record.BranchID = value;
		}


		/// <summary>
		/// Rates are read, and written by the setters below, rounded to
		/// Defaults.EXCHANGE_RATE_PRECISION decimals.
		/// </summary>
		protected double GetExchangeRate ()
		{
			return System.Math.Round (record.fExchangeRate, (int) Defaults.EXCHANGE_RATE_PRECISION);
		}


		protected double GetAccountExchangeRate ()
		{
			return System.Math.Round (record.fFCAccountExchange, (int) Defaults.EXCHANGE_RATE_PRECISION);
		}

		protected void SetExchangeRate (double value)
		{
			ValidateExchangeRate (value);

			// When both currency fields are set, the same rate is also written as the account
			// rate.
			if (batchCurrency != null && accountCurrency != null)
				record.fFCAccountExchange = record.fExchangeRate =
					System.Math.Round (value, (int) Defaults.EXCHANGE_RATE_PRECISION);
				else
					record.fExchangeRate =
					System.Math.Round (value, (int) Defaults.EXCHANGE_RATE_PRECISION);
		}


		/// <summary>
		/// A home-currency account may take only a rate of 1, and every rate must still pass
		/// ValidateExchangeRate.
		/// </summary>
		protected void SetAccountExchangeRate (double value)
		{
			//We cannot store Account Exchange Rates if the Account Currency is Home Currency
			if (value != 1 && AccountCurrency == null)
				throw new EvolutionException ("Cannot set account exchange rate " +
					"on a home currency Account.");


			ValidateExchangeRate (value);

			// store exchange rate
			record.fFCAccountExchange =
				System.Math.Round (value, (int) Defaults.EXCHANGE_RATE_PRECISION);
		}
		
		/// <summary>
		/// Fills the batch-currency debit or credit from the home amount, choosing the side by the
		/// sign of amount, e.g. amount -40 converts Credit; a home batch or a zero amount changes
		/// nothing. Separately, when the line's account is foreign, fFCAccountAmount gets the same
		/// amount converted at the account rate.
		/// </summary>
		protected internal void CalcForeignValues ()
		{
				if (BatchCurrency != null && amount != 0)
				{
					if (IsDebitAmount)
						this.ForeignDebit = GetForeignValue (Debit);
					else
						this.ForeignCredit = GetForeignValue (Credit);
				}

			if ((LineModule == Module.Ledger && IsForeignLedgerAccount) ||
				(LineModule == Module.Payables && IsForeignSupplier) ||
				(LineModule == Module.Receivables && IsForeignCustomer))
			{
				if (IsDebitAmount)
					AccountForeignAmount = GetAccountForeignValue (Debit);
				else 
					AccountForeignAmount = GetAccountForeignValue (Credit);
			}
		}


		/// <summary>
		/// Home-currency batches convert at par; foreign batches use Utils.ToCurrency with the
		/// line's batch rate.
		/// </summary>
		private double GetForeignValue (double value)
		{
			if (BatchCurrency != null)
				return Utils.ToCurrency (value, ExchangeRate);
			else
				return value;
		}


		private double GetLocalValue (double value)
		{
			if (BatchCurrency != null)
				return Utils.FromCurrency (value, ExchangeRate);
			else
				return value;
		}


		private double GetAccountForeignValue (double value)
		{
			if (AccountCurrency != null)
				return Utils.ToCurrency (value, AccountExchangeRate);
			else
				return value;
		}


		private double GetAccountLocalValue (double value)
		{
			if (AccountCurrency != null)
				return Utils.FromCurrency (value, AccountExchangeRate);
			else
				return value;
		}


		/// <summary>
		/// Rejects zero and negative rates.
		/// </summary>
		internal static void ValidateExchangeRate (double value)
		{
			if (value <= 0)
				throw new EvolutionException (
						"Invalid currency exchange rate: {0}.", value);
		}

		// static methods
		/// <summary>
		/// Returns the DataBase reference of the requested List of CashbookBatchDetail records
		/// </summary>
		public static int Find (string criteria)
		{
			return Internal.Database.DBCbBatchLines.GetID (criteria);
		}

		/// <summary>
		/// Returns the DataBase list of CashbookBatchDetail records
		/// </summary>
		public static DataTable List (string criteria)
		{
			return Internal.Database.DBCbBatchLines.List ("", criteria, "");
		}

		/// <summary>
		/// Called by the detail collection on Add and on owner changes; a line with no tax account
		/// takes the batch's, and the owner is passed on to the split lines.
		/// </summary>
		internal void SetOwner(CashbookBatch batch)
		{
			owner = batch;
			if (owner != null && TaxAccount == null)
			{
				TaxAccount = new GLAccount(owner.TaxAccountID);
			}
			SplitLines.updateOwner (owner);
		}

		public CashbookBatchDetail Clone ()
		{
			// The clone is shallow, so cached objects are shared with the source line; the clone
			// builds its own split collection and gets its own currency queues.
			CashbookBatchDetail realClone = (CashbookBatchDetail) this.MemberwiseClone ();
			realClone.splits = null;
			realClone.fcQueue = new Utils.LimitedQueue (2);
			realClone.fcDiscountQueue = new Utils.LimitedQueue (2);

			// cloning the db
			realClone.record = (Internal.Database.DBCbBatchLines) record.Clone ();

			// setting to no Ids
			realClone.record.idBatchLines = 0;
			realClone.record.iBatchesID = 0;

			// With its ID cleared, the copy is inserted as a new row by OnSave.
			return realClone;
		}

		/// <summary>
		/// Applies the configured major industry code only to lines that are not split headers and
		/// not payables, that have none yet, and only when the default is non-zero.
		/// </summary>
		private void SetDefaultIndustryCode()
		{
			if (SplitType != SplitLineType.SplitHeader 
				&& LineModule != Module.Payables
				&& Defaults.Tax.MajorIndustryCode != 0 && TaxIndustry == null)
			{
				TaxIndustry = new TaxIndustryCode(Defaults.Tax.MajorIndustryCode);
			}
		}
	}
}
