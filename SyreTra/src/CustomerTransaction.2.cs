/*
 * Represents a customer (receivable) transaction backed by a PostARTrans row, which holds most
 * property values; related objects such as the customer, transaction code, tax rate, currency,
 * project and sales rep are cached and loaded by ID when first read. Posting runs through OnPost:
 * it validates, then either saves a post-dated cheque or fills the debit or credit side, computes
 * tax, executes the row and calls postGL. postGL writes the matching general-ledger lines for the
 * opposite side, the customer's own side and tax, plus one cloned line per split allocation.
 * OnPost and postGL share the amount, tax and gl* fields and isDebitTrans, so postGL only sees
 * correct values when OnPost has set them first. The id constructor loads a saved row as
 * read-only, and the static List and Find methods query rows by criteria text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.ComponentModel;

using SyreTra.Common;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// AutoDual exposes the class to COM with a dual interface generated from its public members.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class CustomerTransaction : DrCrTransaction
	{
		#region Fields

		/// <summary>
		/// The pending row: nearly every property reads or writes one of its columns, and
		/// tran.Execute in OnPost writes it out.
		/// </summary>
		internal PostARTrans tran;
		/// <summary>
		/// Set only on the post-dated branch of OnPost, where it holds the cheque that is saved
		/// instead of a customer row.
		/// </summary>
		internal PostDatedCheque postPostDated;
		/// <summary>
		/// Cached customer. AccountID clears it when the link changes, and the Account getter
		/// reloads it from tran.AccountLink.
		/// </summary>
		private Customer account;
		private bool _postDated;
		private int _transType;
		/// <summary>
		/// Cached sales rep. SalesRepID clears it so SalesRep reloads it from tran.RepID.
		/// </summary>
		private SalesRepresentative rep;

		#endregion

		#region Constructors

		/// <summary>
		/// New writable transaction dated today with zero amounts, exchange rate 1 and module ARTx.
		/// IsDebitPositive is true here, so it starts as a debit until OnPost reads the code. The
		/// Date setter calls defaultExchangeRate, but with no customer linked yet that changes
		/// nothing.
		/// </summary>
		public CustomerTransaction()
		{
			tran = new PostARTrans();
			tran.UserName = DatabaseContext.CurrentAgentName;
			tran.Debit = tran.Credit = 0;
			tran.ForeignDebit = tran.ForeignCredit = 0;
			tran.ExchangeRate = 1;
			tran.ExtOrderNum = tran.Reference2 = tran.Order_No = string.Empty;
			tran.TxDate = DateTime.Today;
			tran.RepID = tran.CurrencyID = tran.Project = 0;

			Date = DateTime.Today;
			ModID = ModuleID.ARTx;
			isDebitTrans = IsDebitPositive;
			TransactionType = 0;
			IsSplitTax = false;
		}

		/// <summary>
		/// Loads a saved row by copying each column from the DBPostAR record and marks the object
		/// read-only. The side comes from the stored amounts: a row with Debit 0 and Credit 50 is
		/// treated as a credit.
		/// </summary>
		public CustomerTransaction(long id)
		{
			readOnly = true;
			tran = new PostARTrans();
			DBPostAR rec = new DBPostAR();
			rec.Get(id);

			tran.AutoIdx = rec.AutoIdx;
			tran.AccountLink = rec.AccountLink;
			tran.AuditNumber = rec.cAuditNumber;
			tran.Credit = rec.Credit;
			tran.CurrencyID = rec.iCurrencyID;
			tran.Debit = rec.Debit;
			tran.Description = rec.Description;
			tran.ExchangeRate = rec.fExchangeRate;
			tran.ExtOrderNum = rec.ExtOrderNum;
			tran.ForeignCredit = rec.fForeignCredit;
			tran.ForeignDebit = rec.fForeignDebit;
			tran.ForeignOutstanding = rec.fForeignOutstanding;
			tran.ForeignTaxAmount = rec.fForeignTax;
			tran.Id = rec.Id;
			tran.InvNumKey = rec.InvNumKey;
			tran.LinkAccCode = rec.LinkAccCode;
			tran.Order_No = rec.Order_No;
			tran.Outstanding = rec.Outstanding;
			tran.Project = rec.Project;
			tran.Reference = rec.Reference;
			tran.Reference2 = rec.cReference2;
			tran.RepID = rec.RepID;
			tran.Tax_Amount = rec.Tax_Amount;
			tran.TaxTypeID = rec.TaxTypeID;
			tran.TillID = rec.TillID;
			tran.TrCodeID = rec.TrCodeID;
			tran.TxDate = rec.TxDate;
			tran.UserName = rec.UserName;
			tran.iTransactionType = rec.iTransactionType;

			isDebitTrans = tran.Debit.Value > 0;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Runs the base checks first, then requires a code and a date. For a concrete
		/// TransactionCode, a non-zero tax needs a taxable code with a tax account, plus a tax rate
		/// when RequiresTaxRate is set. Debit codes cannot be post-dated. It returns true or
		/// throws.
		/// </summary>
		public override bool Validate()
		{
			base.Validate();

			if (TransactionCode == null)
			{
				throw new EvolutionException("Transaction code not specified.");
			}

			if (tran.TxDate.IsNull)
			{
				throw new EvolutionException("Transaction date has not been specified.");
			}

			if (TransactionCode is TransactionCode)
			{
				if (!IsNullOrZero(tran.Tax_Amount))
				{
					if (RequiresTaxRate)
					{
						RejectNull(TaxRate, "A tax amount was specified without a tax rate.");
					}

					if (!((TransactionCode as TransactionCode).Taxable))
					{
						throw new EvolutionException("Transaction has a tax amount specified but the transaction type is not taxable.");
					}

					if ((TransactionCode as TransactionCode).TaxAccountID == 0)
					{
						throw new EvolutionException("Transaction has a tax amount specified but the transaction type has no tax account set.");
					}
				}

				if (TransactionCode.AsTransactionCode.IsDebitTrans && PostDated)
				{
					throw new EvolutionException("Only Credit Transactions may be Post Dated Transactions");
				}
			}
			return true;
		}

		/// <summary>
		/// Strips currency and tax so the adjustment posts once in home currency. The exchange rate
		/// is written to the row directly, not through setExchangeRate, before the normal Post path
		/// runs.
		/// </summary>
		internal override void PostExchangeRateAdjustment()
		{
			// Set the transaction up to be a once-off home currency transaction.
			currency = null;
			tran.CurrencyID = 0;
			tran.ExchangeRate = 0;
			tran.Tax_Amount = 0;
			tran.ForeignTaxAmount = 0;
			foreignAmount = 0;

			Post();
		}

		protected override bool OnPost()
		{
			// With splits, totals are rebuilt from the splits before validating. For example,
			// splits worth 100 with 15 tax give Amount 115. Amount goes through its setter, which
			// rounds and queues it, while foreignAmount is assigned directly.
			if (IsSplitAllocations)
			{
				amount = foreignAmount = tax = foreignTax = 0;

				SplitAllocations.CalcValues(this.ExchangeRate);
				SplitAllocations.CalcTax();
				foreignAmount = SplitAllocations.TotalForeignAmount + SplitAllocations.TotalForeignTaxAmount;
				Amount = SplitAllocations.TotalAmount + SplitAllocations.TotalTaxAmount;
			}
			// Validate runs after the split totals so its tax and code checks see the final
			// values.
			Validate();
			try
			{
				// If this is not a post dated cheque
				if (!PostDated)
				{
					// True as soon as any split carries its own tax type.
					IsSplitTax = InitiateTaxSplit();

					tran.AuditNumber = Defaults.Audit;
					tran.TxBranchID = DatabaseContext._ContextBranch.ID;
					tax = 0;

					// A negative amount is posted as a positive reversal. For example, -50 becomes
					// 50 with the code's Reversed flag set, and the finally block clears the flag
					// on every exit.
					if (amount < 0)
					{
						TransactionCode.Reversed = true;
						amount = -amount;
						foreignAmount = -foreignAmount;
					}
					// Both sides are zeroed so only the side chosen below holds a value.
					tran.Credit = tran.Debit = 0;
					tran.ForeignCredit = tran.ForeignDebit = 0;

					if (TransactionCode is TransactionCode)
					{
						TransactionCode tCode = (TransactionCode)TransactionCode;
						isDebitTrans = tCode.IsDebitTrans;

                        // A sub-account is only allowed in ARTx when the code permits sub-account
                        // postings.
                        if (ModID == ModuleID.ARTx && account.MainAccountID != 0)
						{
							if (!tCode.AllowSubAccTrans)
							{
								throw new EvolutionException("The specified account has a master account and the transaction type used does not permit posting to sub-accounts");
							}
							tran.LinkAccCode = account.MainAccountID;
						}
					}

					// LinkAccCode keeps the sub-account's own ID and the row posts against the
					// master. The Account setter also re-defaults currency and settlement terms
					// from the master.
					if (account.MainAccountID != 0)
					{
						tran.LinkAccCode = account.ID;
						Account = account.MainAccount;
					}

					// Tax is calculated only when none was set on the row and the customer charges
					// tax, so a tax the caller supplied is kept.
					if (tran.Tax_Amount.IsNull && account.ChargeTax)
					{
						CalculateTax();
					}
					if (IsSplitTax && account.ChargeTax)
					{
						CalculateTaxSplits();
					}
					// Snapshots the tax into fields that postGL reads, because the properties may
					// be cleared below.
					tax = Tax;
					foreignTax = ForeignTax;

					// The customer row carries the gross amount and the ledger's opposite side
					// carries the net. Example: amount 115 with tax 15 gives Debit 115, glDebit
					// 115 and glCredit 100, and a credit mirrors this.
					if (isDebitTrans)
					{
						tran.Debit = glDebit = amount;
						tran.ForeignDebit = glForeignDebit = foreignAmount;
						glCredit = amount - tax;
						glForeignCredit = foreignAmount - foreignTax;
					}
					else
					{
						tran.Credit = glCredit = amount;
						tran.ForeignCredit = glForeignCredit = foreignAmount;
						glDebit = amount - tax;
						glForeignDebit = foreignAmount - foreignTax;
					}

					// With split tax, the properties are cleared after the snapshot; postGL still
					// uses the tax fields and the per-split tax.
					if (IsSplitTax)
					{
						Tax = ForeignTax = 0;
					}

					tran.Outstanding = MaxOutstanding;
					tran.ForeignOutstanding = MaxForeignOutstanding;
					tran.AutoIdx = SqlInt64.Null;
					tran.TxBranchID = DatabaseContext._ContextBranch.ID;
					// The tax account comes from the customer group first and the code second (see
					// getTaxAccountID).
					tran.GLTaxAccountID = getTaxAccountID(TransactionCode as TransactionCode);

					// The row is executed before postGL, and ledger lines are written only for a
					// concrete TransactionCode.
					tran.Execute();

					if (TransactionCode is TransactionCode)
					{
						postGL(TransactionCode as TransactionCode);
					}
				}
				else
				{
					// Post-dated: no customer row and no ledger lines are written here. The values
					// are copied into a PostDatedCheque and saved.
					postPostDated = new PostDatedCheque();
					postPostDated.Amount = Amount;
					postPostDated.ForeignAmount = ForeignAmount;
					postPostDated.Customer = Customer;
					postPostDated.Date = Date;
					postPostDated.Description = Description;
					postPostDated.ExchangeRate = ExchangeRate;
					postPostDated.OrderNumber = OrderNo;
					postPostDated.Project = Project;
					postPostDated.Reference = Reference;
					postPostDated.Reference2 = Reference2;
					postPostDated.SalesRep = SalesRep;
					postPostDated.Tax = Tax;
					postPostDated.TaxType = TaxRate;
					postPostDated.TransactionCode = TransactionCode;
					postPostDated.Save();
				}
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				TransactionCode.Reversed = false;
			}
		}

		/// <summary>
		/// Builds one GLTransaction and reuses it for the debit side, the credit side and, when
		/// taxed, the tax side. For each side it picks the code's account, applies overrides, sets
		/// amounts, reduces the main line by the split totals, posts the main line and then posts
		/// one clone per split.
		/// </summary>
		private void postGL(TransactionCode tranCode)
		{
			GLTransaction gl = new GLTransaction();
			gl.ARAPAccountID = account.ID;
			gl.ModID = ModID;
			gl.Date = Date;
			gl.Description = Description;
			gl.Reference = Reference;
			gl.Reference2 = Reference2;
			gl.OrderNo = OrderNo;
			gl.ExtOrderNo = ExtOrderNo;
			gl.ProjectID = ProjectID;
			gl.Currency = Currency;
			gl.ExchangeRate = ExchangeRate;
			gl.TransactionCode = tranCode;
			gl.Tax = tax;
			gl.TaxRateID = 0;
			gl.ForeignTax = foreignTax;
			gl.TaxAccountID = getTaxAccountID(tranCode);
			gl.TaxIndustry = TaxIndustry;

			// Starts from the code's debit account. A debit transaction swaps in the customer
			// group's control account and then any OverrideDebitAccount; a credit applies only
			// OverrideCreditAccount.
			gl.AccountID = tranCode.DebitAccountID;

			if (isDebitTrans)
			{
				OnOverrideControlAccount(gl);
				OnOverrideDebitAccount(gl);
			}
			else
			{
				OnOverrideCreditAccount(gl);
			}

			// With split tax, the tax travels on the per-split lines, so the main line carries
			// none.
			if (IsSplitTax)
			{
				gl.Tax = 0;
				gl.ForeignTax = 0;
			}
			gl.Debit = glDebit;
			gl.ForeignDebit = glForeignDebit;

			// Rounding is checked on the side that holds the splits, which for a credit
			// transaction is the debit side.
			if (!isDebitTrans)
			{
				SplitAllocations.ValidateRounding(glDebit, glForeignDebit);
			}

			// Split totals use absolute values. If they exceed the line after rounding it throws;
			// otherwise the line's effective amount drops by that total. For example, glDebit 100
			// with splits 60 and 30 reduces EffectiveDebit by 90.
			if (!isDebitTrans && IsSplitAllocations)
			{
				double amt = 0;
				double fAmt = 0;
				foreach (SplitAllocation sa in SplitAllocations)
				{
					sa.CalcValues(ExchangeRate);
					if (IsSplitTax)
					{
						sa.CalcTax();
					}
					amt += Math.Abs(sa.Amount);
					fAmt += Math.Abs(sa.ForeignAmount);
				}

				if (Utils.CurrencyRound(amt) > Utils.CurrencyRound(gl.Debit))
				{
					throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");
				}

				gl.EffectiveDebit -= amt;
				gl.EffectiveForeignDebit -= fAmt;
			}

			// When splits exist and the line is zero, no main line is posted. When
			// onPostingGLDebit returns true, Post is not called.
			if (gl.Debit != 0 || !IsSplitAllocations)
			{
				if (!onPostingGLDebit(gl))
				{
					gl.Post();
				}
			}

			// Each split gets a clone of the main line with its own account, absolute amounts, tax
			// and tax type, plus its project and description when set.
			if (!isDebitTrans)
			{
				foreach (SplitAllocation sa in SplitAllocations)
				{
					GLTransaction gls = (GLTransaction)gl.Clone();

					gls.Account = sa.Account;
					gls.Debit = Math.Abs(sa.Amount);
					gls.ForeignDebit = Math.Abs(sa.ForeignAmount);
					gls.Tax = sa.TaxAmount;
					gls.TaxRate = sa.TaxType;
					gls.ForeignTax = sa.ForeignTaxAmount;
					if (sa.IsProjectSet)
					{
						gls.Project = sa.Project;
					}
					if (sa.IsDescriptionSet)
					{
						gls.Description = sa.Description;
					}
					if (!onPostingGLDebit(gls))
					{
						gls.Post();
					}
				}
			}

			// Amounts are cleared before the line is reused for the opposite side.
			gl.ClearAmounts();
			if (IsSplitTax)
			{
				gl.Tax = 0;
				gl.ForeignTax = 0;
				gl.TaxRate = TaxRate;
			}
			else
			{
				gl.Tax = tax;
				gl.TaxRate = null;
			}
			// Mirrors the debit block: the code's credit account, with control and debit overrides
			// for credit transactions.
			gl.AccountID = tranCode.CreditAccountID;

			if (isDebitTrans)
			{
				OnOverrideCreditAccount(gl);
			}
			else
			{
				OnOverrideControlAccount(gl);
				OnOverrideDebitAccount(gl);
			}

			gl.Credit = glCredit;
			gl.ForeignCredit = glForeignCredit;

			if (isDebitTrans)
			{
				SplitAllocations.ValidateRounding(glCredit, glForeignCredit);
			}

			if (isDebitTrans && IsSplitAllocations)
			{
				double amt = 0;
				double fAmt = 0;

				foreach (SplitAllocation sa in SplitAllocations)
				{
					sa.CalcValues(ExchangeRate);
					if (IsSplitTax)
					{
						sa.CalcTax();
					}
					amt += Math.Abs(sa.Amount);
					fAmt += Math.Abs(sa.ForeignAmount);
				}

				if (Utils.CurrencyRound(amt) > Utils.CurrencyRound(gl.Credit))
				{
					throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");
				}

				gl.EffectiveCredit -= amt;
				gl.EffectiveForeignCredit -= fAmt;
			}

			if (gl.Credit != 0 || !IsSplitAllocations)
			{
				if (!onPostingGLCredit(gl))
				{
					gl.Post();
				}
			}

			if (isDebitTrans)
			{
				foreach (SplitAllocation sa in SplitAllocations)
				{
					GLTransaction gls = (GLTransaction)gl.Clone();

					gls.Account = sa.Account;
					gls.Credit = Math.Abs(sa.Amount);
					gls.ForeignCredit = Math.Abs(sa.ForeignAmount);
					gls.Tax = sa.TaxAmount;
					gls.TaxRate = sa.TaxType;
					gls.ForeignTax = sa.ForeignTaxAmount;
					if (sa.IsProjectSet)
					{
						gls.Project = sa.Project;
					}
					if (sa.IsDescriptionSet)
					{
						gls.Description = sa.Description;
					}
					if (!onPostingGLCredit(gls))
					{
						gls.Post();
					}
				}
			}

			// && binds tighter than ||, so this runs when the customer charges tax on a taxable
			// code, or whenever Tax is non-zero.
			if (Customer.ChargeTax && TransactionCode != null && TransactionCode.AsTransactionCode.Taxable || Tax != 0)
			{
				// The override replaces the code's tax account with getTaxAccountID's result.
				gl.AccountID = tranCode.TaxAccountID;
				OnOverrideTaxControlAccount(tranCode, gl);

				gl.ClearAmounts();

				// if we are splitting and not determining the tax amount split
				// We are posting the split tax
				double tAmount = Amount;
				double tForeignAmount = ForeignAmount;

				// Every split with a tax type registers a tax allocation and has its base removed
				// from the total. For example, Amount 115 with one taxed split of 100 leaves
				// tAmount 15.
				foreach (SplitAllocation sa in SplitAllocations)
				{
					if (sa.TaxType != null)
					{
						SplitTaxAllocations.Add((GLAccount)gl.Account, sa.Project, sa.TaxAmount);
						tAmount -= Math.Abs(sa.Amount);
						tForeignAmount -= Math.Abs(sa.ForeignAmount);
					}
				}

				// The tax line goes on the side opposite the customer row.
				if (isDebitTrans)
				{
					gl.Credit = (IsSplitTax) ? tAmount : tax;
					gl.ForeignCredit = (IsSplitTax) ? tForeignAmount : foreignTax;
				}
				else
				{
					gl.Debit = (IsSplitTax) ? tAmount : tax;
					gl.ForeignDebit = (IsSplitTax) ? tForeignAmount : foreignTax;
				}

				// The tax line itself carries no tax attributes and is filed under TaxAR.
				gl.Tax = 0;
				gl.ForeignTax = 0;
				gl.TaxRateID = 0;
				gl.TaxAccountID = 0;
				gl.ModID = ModuleID.TaxAR;

				// The split tax total must equal tAmount after rounding. If it differs once,
				// ValidateRounding adjusts the allocations and the totals are summed again; any
				// remaining gap throws.
				if (IsSplitTaxAllocations)
				{
					// Balance to totals
					double amt = 0;
					double fAmt = 0;

					foreach (SplitTaxAllocation sa in SplitTaxAllocations)
					{
						sa.CalcValues(ExchangeRate);
						amt += Math.Abs(sa.Amount);
						fAmt += Math.Abs(sa.ForeignAmount);
					}

					// Ok if the balance do not balance then we have a "Fix"
					if (Utils.CurrencyRound(amt) != Utils.CurrencyRound(tAmount))
					{
						SplitTaxAllocations.ValidateRounding(amt, fAmt);

						// if fix was done then reset the totals
						amt = fAmt = 0;
						foreach (SplitTaxAllocation sa in SplitTaxAllocations)
						{
							sa.CalcValues(ExchangeRate);
							amt += Math.Abs(sa.Amount);
							fAmt += Math.Abs(sa.ForeignAmount);
						}
					}

					if (Utils.CurrencyRound(amt) > Utils.CurrencyRound(tAmount))
					{
						throw new EvolutionException("The combined transaction split tax allocation is greater than the original net transaction tax amount");
					}
					if (Utils.CurrencyRound(amt) < Utils.CurrencyRound(tAmount))
					{
						throw new EvolutionException("The combined transaction split tax allocation is less than the original net transaction tax amount");
					}
					if (isDebitTrans)
					{
						gl.EffectiveCredit -= amt;
						gl.EffectiveForeignCredit -= fAmt;
					}
					else
					{
						gl.EffectiveDebit -= amt;
						gl.EffectiveForeignDebit -= fAmt;
					}
				}

				// When split tax allocations exist and the tax line is zero, no main tax line is
				// posted.
				if (gl.Credit != 0 || gl.Debit != 0 || !IsSplitTaxAllocations)
				{
					if (!onPostingGLVat(gl))
					{
						gl.Post();
					}
				}

				// Each split tax allocation posts a clone of the tax line to its own TaxAccount on
				// the same side.
				SplitTaxAllocations.ValidateRounding(tAmount, tForeignAmount);
				foreach (SplitTaxAllocation sa in SplitTaxAllocations)
				{
					GLTransaction gls = (GLTransaction)gl.Clone();
					gls.Account = sa.TaxAccount;
					if (isDebitTrans)
					{
						gls.Credit = Math.Abs(sa.Amount);
						gls.ForeignCredit = Math.Abs(sa.ForeignAmount);
					}
					else
					{
						gls.Debit = Math.Abs(sa.Amount);
						gls.ForeignDebit = Math.Abs(sa.ForeignAmount);
					}
					if (sa.IsProjectSet)
					{
						gls.Project = sa.Project;
					}
					if (sa.IsDescriptionSet)
					{
						gls.Description = sa.Description;
					}
					if (!onPostingGLVat(gls))
					{
						gls.Post();
					}
				}
			}
		}

		/// <summary>
		/// Treats amount as tax-inclusive, so the tax is the share inside it; amount minus tax is
		/// later the net ledger value. A missing rate falls back to the code's default, and if the
		/// code has none it throws. An exempt customer, a non-taxable code or split tax leaves zero
		/// tax and no rate. Each Tax assignment runs calcTaxValues, which may recompute one
		/// currency's tax from the other.
		/// </summary>
		public void CalculateTax()
		{
			if (TransactionCode is TransactionCode)
			{
				TransactionCode tcode = (TransactionCode)TransactionCode;
				// If the account is exempt from charging tax then tax amounts should be set to 0
				if (!account.ChargeTax)
				{
					Tax = ForeignTax = 0;
					TaxRate = null;
					return;
				}

                if (tcode.Taxable && !IsSplitTax)
                {
                    if (TaxRate == null)
                    {
                        if (tcode.TaxRateID == 0)
                        {
                            throw new EvolutionException("Transaction code is taxable but no tax type was specified nor is a default type set on the transaction code.");
                        }
                        TaxRate = new TaxRate(tcode.TaxRateID);
                    }
                    Tax = Utils.CalcTaxFromIncl(amount, TaxRate.Rate);
                    ForeignTax = Utils.CalcTaxFromIncl(foreignAmount, TaxRate.Rate);
                }
                else
                {
                    Tax = ForeignTax = 0;
                    TaxRate = null;
                }
			}
		}

		/// <summary>
		/// Clears the single tax rate because each split carries its own rate.
		/// </summary>
		private void CalculateTaxSplits()
		{
			Tax = ForeignTax = 0;
			TaxRate = null;

			foreach (SplitAllocation sa in SplitAllocations)
			{
				// Split amounts exclude tax, so each split's tax is added on top. For example, 100
				// at 15% adds 15. Splits without a tax type add no tax.
				if (sa.TaxType == null)
				{
					continue;
				}
				Tax += Utils.CalcTaxFromExcl(sa.Amount, sa.TaxType.Rate);
				ForeignTax += Utils.CalcTaxFromExcl(sa.ForeignAmount, sa.TaxType.Rate);
			}
		}

		/// <summary>
		/// An empty split collection returns false.
		/// </summary>
		private bool InitiateTaxSplit()
		{
			foreach (SplitAllocation sa in SplitAllocations)
			{
				if (sa.TaxType != null)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region DrCrTransaction Implementation

		public override Module Module
		{
			get { return global::SyreTra.Module.AR; }
		}

		/// <summary>
		/// The setter stores the link and cache before defaulting currency and settlement terms,
		/// because both defaults read Customer through this getter. A value that is not a Customer
		/// fails the cast.
		/// </summary>
		public override AccountBase Account
		{
			get
			{
				if (account == null && !IsNullOrZero(tran.AccountLink))
				{
					account = new Customer(tran.AccountLink.Value);
				}
				return account;
			}
			set
			{
				if (value == null)
				{
					tran.AccountLink = 0;
					account = null;
					return;
				}
				tran.AccountLink = value.ID;
				account = (Customer)value;
				ValidateTransactionCompatibility(value, this);

				defaultCurrency();
				defaultSettlementTerms();
			}
		}

		public Customer Customer
		{
			get
			{
				if (Account == null)
				{
					return null;
				}
				return Account as Customer;
			}
			set
			{
				Account = value;
			}
		}

		/// <summary>
		/// Only a changed ID drops the cached customer and re-runs both defaults.
		/// </summary>
		public override int AccountID
		{
			get
			{
				return tran.AccountLink.Value;
			}
			set
			{
				if (tran.AccountLink.IsNull || tran.AccountLink != value)
				{
					account = null;
					tran.AccountLink = value;
					defaultCurrency();
					defaultSettlementTerms();
				}
			}
		}

		/// <summary>
		/// The Currency setter also resets the exchange rate.
		/// </summary>
		private void defaultCurrency()
		{
			if (this.Customer != null)
			{
				this.Currency = this.Customer.Currency;
			}
			else
			{
				this.Currency = null;
			}
		}

		/// <summary>
		/// With no customer, existing terms stay unchanged.
		/// </summary>
		private void defaultSettlementTerms()
		{
			if (this.Customer != null)
			{
				this.SettlementTerms = this.Customer.DefaultSettlementTerms;
			}
		}

		/// <summary>
		/// The time part is dropped, and the exchange rate is re-read for the new date.
		/// </summary>
		public override DateTime Date
		{
			get
			{
				return tran.TxDate.Value;
			}
			set
			{
				tran.TxDate = value.Date;
				defaultExchangeRate();
			}
		}

		/// <summary>
		/// The setter writes 0 for null and keeps the object as the cache.
		/// </summary>
		public override SettlementTerms SettlementTerms
		{
			get
			{
				if (settlementTerms == null && tran.SettlementTermsID > 0)
				{
					settlementTerms = new SettlementTerms(tran.SettlementTermsID.Value);
				}
				return settlementTerms;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null)
				{
					tran.SettlementTermsID = 0;
				}
				else
				{
					tran.SettlementTermsID = value.ID;
				}
				settlementTerms = value;
			}
		}

		/// <summary>
		/// The cache is cleared only when the ID changes, so the getter reloads the terms.
		/// </summary>
		public override int SettlementTermsID
		{
			get
			{
				return tran.SettlementTermsID.Value;
			}
			set
			{
                if (value != tran.SettlementTermsID)
                {
                    tran.SettlementTermsID = value;
                    settlementTerms = null;
                }
			}
		}

		/// <summary>
		/// The cache is set before the null check, so null clears both the cache and the ID. AP
		/// codes are rejected. The description is filled from the code only when empty, and the
		/// code's default tax rate ID is copied over.
		/// </summary>
		public override TransactionCodeBase TransactionCode
		{
			get
			{
				if (tranCode == null && !IsNullOrZero(tran.TrCodeID))
				{
					tranCode = new TransactionCode(tran.TrCodeID.Value);
				}
				return tranCode;
			}
			set
			{
				tranCode = value;
				if (value == null)
				{
					tran.TrCodeID = 0;
					return;
				}
				if (value.AsTransactionCode.Module == SyreTra.Module.AP)
				{
					throw new EvolutionException("Cannot use an AP transaction code in an AR transaction.");
				}
				ValidateTransactionCompatibility(value, this);

				tran.TrCodeID = value.ID;
				if (Description.Length == 0)
				{
					Description = tranCode.Description;
				}
				// If a tax type is default for this code use it
				if (this.TransactionCode.AsTransactionCode.TaxRateID > 0)
				{
					TaxRateID = TransactionCode.AsTransactionCode.TaxRateID;
				}
			}
		}

		/// <summary>
		/// Unlike the TransactionCode setter, this skips the AP and compatibility checks and always
		/// builds a new TransactionCode.
		/// </summary>
		public override int TransactionCodeID
		{
			get
			{
				return tran.TrCodeID.Value;
			}
			set
			{
				tran.TrCodeID = value;
				tranCode = new TransactionCode(value);
			}
		}

		public override string OrderNo
		{
			get
			{
				return tran.Order_No.Value;
			}
			set
			{
				tran.Order_No = value;
			}
		}

		public override string ExtOrderNo
		{
			get
			{
				return tran.ExtOrderNum.Value;
			}
			set
			{
				tran.ExtOrderNum = value;
			}
		}

		/// <summary>
		/// The compatibility check runs before the null test, and null stores ID 0.
		/// </summary>
		public override Project Project
		{
			get
			{
				if (project == null && !IsNullOrZero(tran.Project))
				{
					project = new Project(tran.Project.Value);
				}
				return project;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				project = value;
				if (value == null)
				{
					tran.Project = 0;
					return;
				}
				tran.Project = value.ID;
			}
		}

		public override int ProjectID
		{
			get
			{
				return tran.Project.Value;
			}
			set
			{
				tran.Project = value;
			}
		}

		/// <summary>
		/// A null column reads as an empty string, which the TransactionCode setter relies on when
		/// testing Length.
		/// </summary>
		public override string Description
		{
			get
			{
				if (tran.Description.IsNull)
				{
					return string.Empty;
				}
				return tran.Description.Value;
			}
			set
			{
				tran.Description = value;
			}
		}

		/// <summary>
		/// The home value is rounded when set, while ForeignOutstanding stores its value as given.
		/// </summary>
		public override double Outstanding
		{
			get
			{
				return tran.Outstanding.Value;
			}
			internal set
			{
				tran.Outstanding = Utils.CurrencyRound(value);
			}
		}

		public override double ForeignOutstanding
		{
			get
			{
				return tran.ForeignOutstanding.Value;
			}
			internal set
			{
				tran.ForeignOutstanding = value;
			}
		}

		public override string Reference
		{
			get
			{
				if (tran.Reference.IsNull)
				{
					return string.Empty;
				}
				return tran.Reference.Value;
			}
			set
			{
				tran.Reference = value;
			}
		}

		public override string Reference2
		{
			get
			{
				if (tran.Reference2.IsNull)
				{
					return string.Empty;
				}
				return tran.Reference2.Value;
			}
			set
			{
				tran.Reference2 = value;
			}
		}

		/// <summary>
		/// The sides are decided only in OnPost from Amount and the code, so direct writes are
		/// refused.
		/// </summary>
		public override double Debit
		{
			get
			{
				return tran.Debit.Value;
			}
			set
			{
				// Should be updated by code
				throw new EvolutionException("You cannot set the Debit value of an AR transaction. Use the Amount property instead.");
			}
		}

		public override double ForeignDebit 
		{
			get 
			{ 
				return tran.ForeignDebit.Value; 
			}
		}

		public override double Credit
		{
			get
			{
				return tran.Credit.Value;
			}
			set
			{
				// Should be updated by code
				throw new EvolutionException("You cannot set the Credit value of an AR transaction. Use the Amount property instead.");
			}
		}

		public override double ForeignCredit 
		{
			get 
			{ 
				return tran.ForeignCredit.Value; 
			}
		}

		/// <summary>
		/// Loaded from tran.TaxTypeID on first read; the setter writes 0 for null.
		/// </summary>
		public override TaxRate TaxRate
		{
			get
			{
				if (taxType == null && !IsNullOrZero(tran.TaxTypeID))
				{
					taxType = new TaxRate(tran.TaxTypeID.Value);
				}
				return taxType;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				taxType = value;
				if (value == null)
				{
					tran.TaxTypeID = 0;
					return;
				}
				tran.TaxTypeID = value.ID;
			}
		}

		public override int TaxRateID
		{
			get
			{
				if (tran.TaxTypeID.IsNull)
				{
					return 0;
				}
				return tran.TaxTypeID.Value;
			}
			set
			{
				tran.TaxTypeID = value;
			}
		}

		/// <summary>
		/// The signed, rounded value lives in originalTax while the row column stores its
		/// magnitude. calcTaxValues can then replace either value from the other currency.
		/// </summary>
		public override double Tax 
		{
			get
			{
				if (originalTax != 0)
				{
					return originalTax;
				}
				return 0;
			}
			set 
			{
				originalTax = Utils.CurrencyRound(value);
				tran.Tax_Amount = Math.Abs(originalTax);

				calcTaxValues();
			}
		}

		public int TillID
		{
			get
			{
				if (tran.TillID.IsNull)
				{
					return 0;
				}
				return tran.TillID.Value;
			}
			set
			{
				tran.TillID = value;
			}
		}

		public int TaxIndustry
		{
			get
			{
				if (tran.MajorIndustryCode.IsNull)
				{
					return 0;
				}
				return tran.MajorIndustryCode.Value;
			}
			set
			{
				tran.MajorIndustryCode = value;
			}
		}

		public override double ForeignTax 
		{
			get
			{
				if (foreignOriginalTax != 0)
				{
					return foreignOriginalTax;
				}
				return 0;

			}
			set 
			{
				foreignOriginalTax = Utils.CurrencyRound(value);
				tran.ForeignTaxAmount = Math.Abs(foreignOriginalTax);

				calcTaxValues();
			}
		}

		/// <summary>
		/// fcQueue records which amounts the caller entered. If Amount was never entered, home tax
		/// is derived from foreign tax at the exchange rate; otherwise, if ForeignAmount was never
		/// entered, foreign tax is derived from home tax. With both entered, or with suppression
		/// on, nothing changes.
		/// </summary>
		protected void calcTaxValues()
		{
			if (!SuppressForeignCalculation)
			{
				if (!fcQueue.Contains(FcCalcElement.Amount))
				{
					tran.Tax_Amount = originalTax = Utils.FromCurrencyRounded(ForeignTax, ExchangeRate);
				}
				else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
				{
					tran.ForeignTaxAmount = foreignOriginalTax = Utils.ToCurrencyRounded(Tax, ExchangeRate);
				}
			}
		}

		public override string Audit
		{
			get
			{
				return tran.AuditNumber.Value;
			}
		}

		/// <summary>
		/// An unsaved row, with a null AutoIdx, reads as 0.
		/// </summary>
		public override long ID
		{
			get
			{
				if (tran.AutoIdx.IsNull)
				{
					return 0;
				}
				return (long)tran.AutoIdx.Value;
			}
		}

		/// <summary>
		/// The branch comes from the row; assignment is always rejected.
		/// </summary>
		public override Branch Branch
		{
			get
			{
				if (branch == null)
				{
					if (tran.TxBranchID.Value > 0)
					{
						branch = new Branch(tran.TxBranchID.Value);
					}
				}
				return branch;
			}
			set
			{
				RejectTransactionBranchAssignment();
			}
		}

		public override int BranchID
		{
			get
			{
				return tran.TxBranchID.Value;
			}
			internal set
			{
				RejectTransactionBranchAssignment();
			}
		}

		/// <summary>
		/// Stored as the enum name and parsed back by name.
		/// </summary>
		public override ModuleID ModID
		{
			get
			{
				return (ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value);
			}
			set
			{
				tran.Id = value.ToString("G");
			}
		}

		/// <summary>
		/// Loaded from a positive CurrencyID. The setter rejects unsaved currencies, writes 0 for
		/// null and re-defaults the exchange rate.
		/// </summary>
		public override Currency Currency
		{
			get
			{
				if (currency == null)
				{
					if (tran.CurrencyID.Value > 0)
					{
						currency = new Currency(tran.CurrencyID.Value);
					}
				}
				return currency;
			}
			internal set
			{
				RejectUnsaved(value);
				if (value == null)
				{
					tran.CurrencyID = 0;
				}
				else
				{
					tran.CurrencyID = value.ID;
				}
				currency = value;
				defaultExchangeRate();
			}
		}

		/// <summary>
		/// Read by Validate and OnPost to choose the post-dated path.
		/// </summary>
		public bool PostDated
		{
			get
			{
				return _postDated;
			}
			set
			{
				if (_postDated == value)
				{
					return;
				}
				_postDated = value;
			}
		}

		/// <summary>
		/// Held only in _transType; nothing here writes it to the row.
		/// </summary>
		public int TransactionType
		{
			get 
			{
				return _transType;
			}
			set 
			{
				if (_transType == value)
				{
					return;
				}
				_transType = value;
			}
		}

		/// <summary>
		/// A changed ID clears the cached currency and re-defaults the rate.
		/// </summary>
		public override int CurrencyID
		{
			get
			{
				return tran.CurrencyID.Value;
			}
			internal set
			{
				if (value != tran.CurrencyID.Value)
				{
					tran.CurrencyID = value;
					currency = null;
					defaultExchangeRate();
				}
			}
		}

		/// <summary>
		/// Uses the customer currency's selling rate on the row's date when both the customer and
		/// the transaction have a currency; otherwise the rate is 1. With no customer, the rate is
		/// left alone.
		/// </summary>
		private void defaultExchangeRate()
		{
			if (Customer != null)
			{
				if (Customer.Currency != null && Currency != null)
				{
					ExchangeRate = Customer.Currency.Rates[(DateTime)tran.TxDate].SellingRate;
				}
				else
				{
					ExchangeRate = 1;
				}
			}
		}

		/// <summary>
		/// Links the row to its source document through InvNumKey.
		/// </summary>
		internal override void SetDocumentKey(long id)
		{
			tran.InvNumKey = id;
		}

		// Default Control Account to the Customer Group which could be overridden in 
		// TransactionCode.OnPostingGL event
		protected internal override void OnOverrideControlAccount(GLTransaction glTran)
		{
			Customer rAcc = Account as Customer;
			if (rAcc.Group != null && rAcc.Group.ControlAccountID != 0)
			{
				glTran.AccountID = rAcc.Group.ControlAccountID;
			}
		}

		/// <summary>
		/// Replaces the code's tax account with the group-first choice from getTaxAccountID.
		/// </summary>
		protected internal override void OnOverrideTaxControlAccount(TransactionCode tranCode, GLTransaction glTran)
		{
			glTran.AccountID = getTaxAccountID(tranCode);
		}

		/// <summary>
		/// An override account with ID 0 is ignored, which leaves the account already chosen.
		/// </summary>
		protected internal override void OnOverrideDebitAccount(GLTransaction glTran)
		{
			if (OverrideDebitAccount != null && OverrideDebitAccount.ID != 0)
			{
				glTran.AccountID = OverrideDebitAccount.ID;
			}
		}

		protected internal override void OnOverrideCreditAccount(GLTransaction glTran)
		{
			if (OverrideCreditAccount != null && OverrideCreditAccount.ID != 0)
			{
				glTran.AccountID = OverrideCreditAccount.ID;
			}
		}

		/// <summary>
		/// The customer group's tax control account wins, then the code's tax account, else 0.
		/// </summary>
		private int getTaxAccountID(TransactionCode tranCode)
		{
			Customer rAcc = Account as Customer;
			if (rAcc.Group != null && rAcc.Group.TaxControlAccountID != 0)
			{
				return rAcc.Group.TaxControlAccountID;
			}

			if (tranCode != null)
			{
				return tranCode.TaxAccountID;
			}
			return 0;
		}

		/// <summary>
		/// The rounded value is queued as entered, so calcTaxValues derives foreign figures from
		/// it.
		/// </summary>
		public override double Amount 
		{
			get 
			{
				return amount;
			}
			set 
			{
				amount = Utils.CurrencyRound(value);
				fcQueue.Enqueue(FcCalcElement.Amount);

				// The main idea of storing a small number "1.23e-09" is that this will ever only 
				// show up in Debugger when you explicitly look for it by using the correct Watch
				// Otherwise it will not affect the result in any way shape or form.
				if (amount == 0)
				{
					amount = 0.00000000123;
				}
				calcAmounts();
			}
		}

		/// <summary>
		/// Queued before assignment and not rounded, unlike Amount.
		/// </summary>
		public override double ForeignAmount
		{
			get
			{
				return foreignAmount;
			}
			set
			{
				fcQueue.Enqueue(FcCalcElement.ForeignAmount);
				foreignAmount = value;
				calcAmounts();
			}
		}

		protected override double getExchangeRate()
		{
			return Math.Round(tran.ExchangeRate.Value, Defaults.EXCHANGE_RATE_PRECISION);
		}

		/// <summary>
		/// Home-currency transactions accept only a rate of 1. Stored rates are rounded to
		/// EXCHANGE_RATE_PRECISION, on read as well.
		/// </summary>
		protected override void setExchangeRate(double value)
		{
			// Can not override the exchange rate if there is no currency linked.
			if (value != 1 && Currency == null)
			{
				throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
			}

			ValidateExchangeRate(value);
			tran.ExchangeRate = Math.Round(value, Defaults.EXCHANGE_RATE_PRECISION);
		}

		/// <summary>
		/// Created on first access, so callers always get a collection, possibly empty.
		/// </summary>
		public override SplitAllocationCollection SplitAllocations
		{
			get
			{
				if (splitAllocations == null)
				{
					splitAllocations = new SplitAllocationCollection();
				}
				return splitAllocations;
			}
		}

		public override AllocationCollection Allocations
		{
			get
			{
				if (allocations == null)
				{
					allocations = new AllocationCollection((DrCrTransaction)this);
				}
				return allocations;
				
			}
		}

		internal override SplitTaxAllocationCollection SplitTaxAllocations
		{
			get
			{
				if (splitTaxAllocations == null)
				{
					splitTaxAllocations = new SplitTaxAllocationCollection();
				}
				return splitTaxAllocations;
			}
		}

		/// <summary>
		/// isnull turns a null cAllocs into an empty string, so a DBNull result is treated as
		/// missing allocation data.
		/// </summary>
		internal override string GetAllocationData()
		{
			object val = DatabaseContext.ExecuteCommandScalar("Select isnull(cAllocs, '') from PostAR where AutoIdx = " + ID.ToString());
			if (val == DBNull.Value)
			{
				throw new EvolutionException("Allocation data could not be located.");
			}
			return (string)val;
		}

		/// <summary>
		/// Empty data sets cAllocs to NULL; otherwise quotes are doubled inside the literal.
		/// Invariant culture keeps decimal points as dots in the numbers.
		/// </summary>
		internal override void WriteAllocationData(string allocData, double outstanding, double foreignOutstanding)
		{

			string sql = string.Empty;

			if (string.IsNullOrEmpty(allocData))
			{
			sql = String.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAR set cAllocs = Null, Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}",
				allocData, outstanding, foreignOutstanding, ID);
			}
			else
			{
			sql = String.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAR set cAllocs = '{0}', Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}",
				allocData.Replace("'", "''"), outstanding, foreignOutstanding, ID);
			}

			DatabaseContext.ExecuteCommandScalar(sql);
		}

		public override bool IsDebitPositive => true;

        internal override bool IsSplitTax
		{
			get
			{
				return isSplitTax;
			}
			set
			{
				isSplitTax = value;
			}
		}

		#endregion

		#region PROPERTIES -> Public - CustomerTransaction Specific
		/// <summary>
		/// Writing the ID drops the cached rep so SalesRep reloads it.
		/// </summary>
		public int SalesRepID
		{
			get
			{
				return tran.RepID.Value;
			}
			set
			{
				tran.RepID = value;
				rep = null;
			}
		}

		/// <summary>
		/// Rejects unsaved reps and writes 0 for null.
		/// </summary>
		public SalesRepresentative SalesRep
		{
			get
			{
				if (rep == null && tran.RepID > 0)
				{
					rep = new SalesRepresentative(tran.RepID.Value);
				}
				return rep;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				if (value == null)
				{
					tran.RepID = 0;
				}
				else
				{
					tran.RepID = value.ID;
				}
				rep = value;
			}
		}

		public GLAccount OverrideDebitAccount
		{
			get
			{
				return ovrDebitAccount;
			}
			set
			{
				ovrDebitAccount = value;
			}
		}

		public GLAccount OverrideCreditAccount
		{
			get
			{
				return ovrCreditAccount;
			}
			set
			{
				ovrCreditAccount = value;
			}
		}

		#endregion

		#region FUNCTIONS
		public static DataTable List(string criteria)
		{
			return DBPostAR.List(String.Empty, criteria);
		}

		/// <summary>
		/// Appends the account filter. Example: "Outstanding &gt; 0" with account 12 becomes
		/// "Outstanding &gt; 0 and AccountLink = 12", and empty criteria gives just "AccountLink =
		/// 12".
		/// </summary>
		public static DataTable List(AccountBase account, string criteria)
		{
			string _criteria = criteria;
			if (_criteria.Length != 0)
			{
				_criteria = _criteria + " and ";
			}
			_criteria += String.Format("AccountLink = {0}", account.ID);

			return DBPostAR.List(String.Empty, _criteria);
		}

		public static long Find(string criteria)
		{
			return DBPostAR.GetID(criteria);
		}

		/// <summary>
		/// Builds criteria the same way as the List overload, then returns the first matching ID
		/// through the other Find.
		/// </summary>
		public static long Find(AccountBase account, string criteria)
		{
			if (criteria.Length != 0)
				criteria += " and ";

			criteria += String.Format("AccountLink = {0}", account.ID);

			return Find(criteria);
		}
		#endregion

		#region Blocked Posting

		/// <summary>
		/// Allowed only when the debit rounds to zero at two decimals, as with credit-side rows.
		/// </summary>
		protected internal override bool OnAllowBlockedPosting()
		{
			return (System.Math.Round(Debit, 2) == 0);
		}

		#endregion

		/// <summary>
		/// The row is cloned and AutoIdx set to 0, so the copy's ID reads 0. Its allocation
		/// collections are dropped and recreated empty on next access.
		/// </summary>
		public override object Clone()
		{
			// The flag is cleared on the copy only, so the copy becomes writable while the source
			// keeps its state.
			CustomerTransaction o = (CustomerTransaction)this.MemberwiseClone();
			o.readOnly = false;
			o.tran = (PostARTrans)tran.Clone();
			o.allocations = null;
			o.splitAllocations = null;
			o.splitTaxAllocations = null;
			o.tran.AutoIdx = 0;
			return o;
		}
	}
}
