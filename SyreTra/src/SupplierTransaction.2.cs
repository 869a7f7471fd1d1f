/*
 * Models one accounts-payable ledger entry for a supplier on top of a PostAPTrans row buffer. A
 * new instance starts with zero amounts, rate 1, today's date and the current agent; the id
 * constructor loads a stored row as read-only. Properties read and write that buffer and lazily
 * build the supplier, transaction code, project, tax rate, currency, settlement terms and branch
 * from stored IDs. OnPost works out totals and tax, fills the debit or credit side, writes the AP
 * row, then postGL writes the matching GL debit, credit and tax entries, with one cloned entry per
 * split. Static List and Find query stored rows, and allocation data is read and written with
 * direct SQL against PostAP.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Exposes the class to COM through an automatically generated dual interface built from its
    /// public members, so COM clients can bind early or late.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SupplierTransaction : DrCrTransaction, ICloneable
	{
        /// <summary>
        /// Row buffer that holds every stored column; nearly all properties read or write it, and
        /// Clone gives the copy its own buffer.
        /// </summary>
        internal PostAPTrans	tran;
		/// <summary>
		/// Cached supplier, null until the Account getter loads it from AccountLink or a setter
		/// assigns it; the AccountID setter clears it so the next read reloads. OnPost and
		/// CalculateTax read this field directly, so the supplier must already be cached here
		/// before posting.
		/// </summary>
		private Supplier		account = null;

		/// <summary>
		/// Fills the buffer with defaults for a fresh entry: zero amounts, exchange rate 1, empty
		/// order and reference texts, no project or currency, and today's date.
		/// </summary>
		public SupplierTransaction()
		{
			tran					= new PostAPTrans();
			tran.UserName			= DatabaseContext.CurrentAgentName;
			// The chained assignment sets all four amount columns to 0.
			tran.Debit				=
			tran.Credit				=
			tran.ForeignDebit		=
			tran.ForeignCredit		= 0;
			tran.ExchangeRate		= 1;
			tran.ExtOrderNum		=
			tran.Order_No			=
			tran.Reference2			= string.Empty;
			tran.TxDate				= DateTime.Today;
			tran.Project			=
			tran.CurrencyID			= 0;
			// Going through the Date setter also runs defaultExchangeRate, which does nothing here
			// because no supplier is assigned yet, so the rate stays 1.
			Date					= DateTime.Today;
			// ModID is kept in the Id column as the enum name, so this stores the text of APTx.
			ModID					= ModuleID.APTx;
			// IsDebitPositive is false here, so a new entry starts on the credit side until OnPost
			// takes the direction from the transaction code.
			isDebitTrans			= IsDebitPositive;
			IsSplitTax				= false;
		}


		/// <summary>
		/// Loads a stored PostAP row by its id and copies its columns one by one into the buffer.
		/// The result is read-only; Clone gives an editable copy.
		/// </summary>
		public SupplierTransaction(long id)
		{
			readOnly				= true;
			tran					= new PostAPTrans();

			var record				= new DBPostAP();
			record.Get(id);
			tran.AutoIdx			= record.AutoIdx;
			tran.AccountLink		= record.AccountLink;
			tran.AuditNumber		= record.cAuditNumber;
			tran.Credit				= record.Credit;
			tran.CurrencyID			= record.iCurrencyID;
			tran.Debit				= record.Debit;
			tran.Description		= record.Description;
			tran.ExchangeRate		= record.fExchangeRate;
			tran.ExtOrderNum		= record.ExtOrderNum;
			tran.ForeignCredit		= record.fForeignCredit;
			tran.ForeignDebit		= record.fForeignDebit;
			tran.ForeignOutstanding	= record.fForeignOutstanding;
			tran.ForeignTaxAmount	= record.fForeignTax;
			tran.Id					= record.Id;
			tran.InvNumKey			= record.InvNumKey;
			tran.Order_No			= record.Order_No;
			tran.Outstanding		= record.Outstanding;
			tran.Project			= record.Project;
			tran.Reference			= record.Reference;
			tran.Reference2			= record.cReference2;
			tran.Tax_Amount			= record.Tax_Amount;
			tran.TaxTypeID			= record.TaxTypeID;
			tran.TrCodeID			= record.TrCodeID;
			tran.TxDate				= record.TxDate;
			tran.UserName			= record.UserName;

			// Direction is inferred from the stored amounts: a row with Debit 250 is a debit,
			// while a row with Debit 0 and Credit 250 is a credit.
			isDebitTrans			= tran.Debit.Value > 0;
		}


		/// <summary>
		/// Reports failure by throwing, not by returning false, so true is only returned once base
		/// checks, code, date and tax rules all pass.
		/// </summary>
		public override bool Validate()
		{
			base.Validate ();
			if (TransactionCode == null)
			{
				throw new EvolutionException("Transaction code not specified.");
			}

			if (tran.TxDate.IsNull)
			{
				throw new EvolutionException("Transaction date has not been specified.");
			}

			// The tax checks apply only when the code is a SyreTra.TransactionCode and a non-zero
			// tax amount is present. Such a code then needs a tax rate where required, must be
			// taxable, and must have a tax account.
			if ((TransactionCode as SyreTra.TransactionCode) != null && !TransactionBase.IsNullOrZero(tran.Tax_Amount))
			{
				if (RequiresTaxRate)
				{
					RecordBase.RejectNull(TaxRate, "A tax amount was specified without a tax rate.");
                }
				if (!(TransactionCode as SyreTra.TransactionCode).Taxable)
				{
					throw new EvolutionException ("Transaction has a tax amount specified but the transaction type is not taxable.");
				}
				if ((TransactionCode as SyreTra.TransactionCode).TaxAccountID == 0)
				{
					throw new EvolutionException ("Transaction has a tax amount specified but the transaction type has no tax account set.");
				}
			}
			return true;
		}


	    /// <summary>
	    /// Reposts the entry as a home-currency one: currency, rate, tax and foreign amount are
	    /// cleared, so only the native amount is posted. The rate is written straight to the
	    /// buffer, which skips the home-currency check in setExchangeRate.
	    /// </summary>
	    internal override void PostExchangeRateAdjustment()
        {
            currency = null;
            tran.CurrencyID = 0;
            tran.ExchangeRate = 0;
            tran.Tax_Amount = 0;
            tran.ForeignTaxAmount = 0;
            foreignAmount = 0;
            Post();
        }

        /// <summary>
        /// Posting sequence: rebuild totals from splits, validate, settle sign and direction,
        /// compute tax, fill the AP row's debit or credit, write the row, then post GL entries.
        /// Validate runs before the try, so a validation failure never reaches the finally block.
        /// </summary>
        protected override bool OnPost()
		{
			// With splits, the header totals are rebuilt from them: each split is valued at the
			// rate and taxed, and Amount becomes net plus tax. For example, split totals of 150
			// with 22.50 tax make Amount 172.50.
			if (IsSplitAllocations)
			{
				// The header amount and tax fields are zeroed first so that nothing left from an
				// earlier value mixes into the totals rebuilt from the splits.
				amount			= foreignAmount		= tax			= foreignTax		= 0;
				SplitAllocations.CalcValues(ExchangeRate);
                SplitAllocations.CalcTax();
				foreignAmount	= SplitAllocations.TotalForeignAmount + SplitAllocations.TotalForeignTaxAmount;
				Amount			= SplitAllocations.TotalAmount + SplitAllocations.TotalTaxAmount;
			}

			Validate();
			try
			{
				// Determine which transactions are to have a separate VAT split and which will
				// have the VAT calculation done for it. For a transaction with no splits - that
				// is either 0 or <calc vat amount> - split. For a transaction with splits, skip
				// this step and determine which transactions must be specially dealt with when
				// doing the VAT calculation (ie required to have a VAT split).
				IsSplitTax				= InitiateTaxSplit();
                // Every posted row takes the audit number from Defaults.Audit and the branch from
                // the current context branch.
                tran.AuditNumber		= Defaults.Audit;
                tran.TxBranchID	        = DatabaseContext._ContextBranch.ID;
                
				// The local tax field is reset so the value used below comes only from the Tax
				// property after tax has been worked out.
				tax						= 0;
				// A negative amount is posted as positive values with the code flagged Reversed;
				// for example -100 becomes 100. The finally block clears the flag again.
				if (amount				< 0)
				{
					TransactionCode.Reversed = true;
					amount				= -amount;
					foreignAmount		= -foreignAmount;
				}

				// Both sides are cleared so that only the side chosen below carries the amount.
				tran.Credit				=
				tran.Debit				=
				tran.ForeignDebit		=
				tran.ForeignCredit		= 0;
				// Direction comes from the transaction code when it is a SyreTra.TransactionCode;
				// otherwise the current isDebitTrans is kept.
				if ((TransactionCode as SyreTra.TransactionCode) != null)
				{
					TransactionCode tranCode	= ((SyreTra.TransactionCode)TransactionCode);
					isDebitTrans				= tranCode.IsDebitTrans;
				}

				// Tax is computed only when no tax amount is stored yet and the supplier charges
				// tax. Setting Tax beforehand fills Tax_Amount, so a supplied tax is kept.
				if (tran.Tax_Amount.IsNull == true && account.ChargeTax == true)
				{
					CalculateTax();
				}

				// When any split has a tax type, the header tax becomes the sum of the split
				// taxes, replacing any figure from CalculateTax.
				if (IsSplitTax == true && account.ChargeTax == true)
				{
					CalculateTaxSplits();
				}

				tax				= Tax;
				foreignTax		= ForeignTax;

				// The AP row and one GL side carry the gross amount; the other GL side carries the
				// amount net of tax. For example, amount 115 with tax 15 on a debit entry gives
				// Debit 115, glDebit 115 and glCredit 100.
				if (isDebitTrans)
				{
					tran.Debit				= glDebit	= amount;
					tran.ForeignDebit		= glForeignDebit= foreignAmount;
					glCredit				= amount - tax;
					glForeignCredit			= foreignAmount - foreignTax;
				}
				else
				{
					tran.Credit				= glCredit	= amount;
					tran.ForeignCredit		= glForeignCredit = foreignAmount;
					glDebit					= amount - tax;
					glForeignDebit			= foreignAmount - foreignTax;
				}

				// With split tax, the header Tax and ForeignTax are cleared after being copied
				// into tax and foreignTax, because tax is posted per split in postGL.
				if (IsSplitTax)
				{
					Tax				= ForeignTax	= 0;
				}

				tran.Outstanding		= MaxOutstanding;
				tran.ForeignOutstanding	= MaxForeignOutstanding;
				

				// The identity is cleared before the row is written, so a cloned buffer does not
				// carry an old row id into Execute.
				tran.AutoIdx			= SqlInt64.Null;
                tran.TxBranchID         = DatabaseContext._ContextBranch.ID;
                // The GL tax account is the supplier group's tax control account when one is set,
                // otherwise the code's tax account.
                tran.GLTaxAccountID     = getTaxAccountID(TransactionCode as SyreTra.TransactionCode);
                
                // The AP row is written before any GL entry. GL entries are posted only for a
                // SyreTra.TransactionCode.
                tran.Execute();
				if (TransactionCode as SyreTra.TransactionCode != null)
				{
					postGL((TransactionCode as SyreTra.TransactionCode));
                }
                
				return true;
            }
			catch (Exception ex) { throw ex; }
			finally
			{
				// Cleared even when posting fails, so the shared code object is not left flagged
				// Reversed.
				TransactionCode.Reversed = false;
			}
		}

        /// <summary>
        /// Builds one GL entry as a template from the header fields, then posts it in three phases:
        /// debit account, credit account, then tax account. In each phase the main entry is posted
        /// unless the onPostingGL hook returns true to take over. Splits are then posted as clones
        /// of the template.
        /// </summary>
        private void postGL(TransactionCode tranCode)
        {
            // This local tran is the GL entry and hides the tran field for the rest of the method.
            GLTransaction tran = new GLTransaction();
            tran.ARAPAccountID = account.ID;
            tran.ModID = ModID;
            tran.Date = Date;
            tran.Description = Description;
            tran.Reference = Reference;
            tran.Reference2 = Reference2;
            tran.OrderNo = OrderNo;
            tran.ExtOrderNo = ExtOrderNo;
            tran.ProjectID = ProjectID;
            tran.Currency = Currency;
            tran.ExchangeRate = ExchangeRate;
            tran.TransactionCode =  tranCode;
            tran.Tax = tax;
            tran.TaxRateID = 0;
            tran.ForeignTax = foreignTax;
            tran.TaxAccountID = getTaxAccountID(tranCode);

            // For a debit entry, the debit account from the code is replaced by the supplier
            // group's control account, and then by OverrideCreditAccount if set; the last override
            // applied wins. For a credit entry, only OverrideDebitAccount applies here.
            tran.AccountID = tranCode.DebitAccountID;
            // tran setup for debit account
            // treble check that the correct tran code is used for the GL
            if (isDebitTrans)
            {
                OnOverrideControlAccount(tran);
                OnOverrideCreditAccount(tran);
            }
            else
            {
                OnOverrideDebitAccount(tran);
            }
            // With split tax, the main entry carries no tax, since tax is posted per split.
            if (IsSplitTax)
            {
                tran.Tax = 0;
                tran.ForeignTax = 0;
            }
            tran.Debit = glDebit;
            tran.ForeignDebit = glForeignDebit;
            if (!isDebitTrans)
            {
                // For a credit entry the splits sit on the debit side, so they are checked against
                // the debit totals.
                SplitAllocations.ValidateRounding(glDebit, glForeignDebit);
            }
            // Split amounts are summed as absolute values and must not exceed the debit after
            // rounding; the main entry's effective debit is reduced by that sum. For example,
            // glDebit 100 with splits 60 and 30 reduces it by 90, while splits 70 and 40 throw.
            if (!isDebitTrans && IsSplitAllocations)
            {
                double effectiveSplitAmount = 0,
                        effectiveSplitForeignAmount = 0;
                foreach (SplitAllocation split in SplitAllocations)
                {
                    split.CalcValues(ExchangeRate);
                    if (IsSplitTax) split.CalcTax();
                    effectiveSplitAmount += Math.Abs(split.Amount);
                    effectiveSplitForeignAmount += Math.Abs(split.ForeignAmount);
                }
                if (Utils.CurrencyRound(effectiveSplitAmount) > Utils.CurrencyRound(tran.Debit))
                {
                    throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");
                }
                // Set the amount to be reduced by the total split allocation
                tran.EffectiveDebit -= effectiveSplitAmount;
                tran.EffectiveForeignDebit -= effectiveSplitForeignAmount;
            }
            // When splits exist and the debit is zero, the main entry is skipped and the whole
            // amount goes through the splits.
            if (tran.Debit != 0 || !IsSplitAllocations)
            {
                // allow tran to be modified before plugging in
                if (!onPostingGLDebit(tran))
                {
                    tran.Post();
                }
            }
            // Each split is posted as a clone of the main entry, with the split's account,
            // absolute amounts, tax and tax type. Project and description are replaced only when
            // the split sets them.
            if (!isDebitTrans)
            {
                // split the tran if split's have been specified, in this case for debits
                foreach (SplitAllocation split in SplitAllocations)
                {
                    // plug tran back in for split
                    GLTransaction t2 = (GLTransaction)tran.Clone();

                    t2.Account = split.Account;
                    t2.Debit = Math.Abs(split.Amount);
                    t2.ForeignDebit = Math.Abs(split.ForeignAmount);
                    t2.Tax = split.TaxAmount;
                    t2.TaxRate = split.TaxType;
                    t2.ForeignTax = split.ForeignTaxAmount;

                    if (split.IsProjectSet) t2.Project = split.Project;
                    if (split.IsDescriptionSet) t2.Description = split.Description;

                    if (!onPostingGLDebit(t2))
                    {
                        t2.Post();
                    }
                }
            }
            // Before the credit phase, the template's tax fields are reset: with split tax it
            // carries the header rate and zero tax; otherwise it carries the tax with no rate.
            if (IsSplitTax)
            {
                tran.Tax = 0;
                tran.ForeignTax = 0;
                tran.TaxRate = TaxRate;
            }
            else
            {
                tran.Tax = tax;
                tran.TaxRate = null;
            }
            // repeat for credit account
            tran.AccountID = tranCode.CreditAccountID;
            // treble check that the correct tran code is used for the GL
            if (isDebitTrans)
            {
                // The overrides mirror the debit phase: a debit entry applies only
                // OverrideDebitAccount here, while a credit entry applies the control account and
                // then OverrideCreditAccount.
                OnOverrideDebitAccount(tran);
            }
            else
            {
                OnOverrideControlAccount(tran);
                OnOverrideCreditAccount(tran);
            }
            tran.Credit = glCredit;
            tran.ForeignCredit = glForeignCredit;
            if (isDebitTrans)
            {
                // For a debit entry the splits sit on the credit side, so rounding is checked
                // against the credit totals.
                SplitAllocations.ValidateRounding(glCredit, glForeignCredit);
            }
            // Same limit as on the debit side, against Credit: for example, glCredit 100 with
            // splits 60 and 30 reduces the effective credit by 90.
            if (isDebitTrans && IsSplitAllocations)
            {
                double effectiveSplitAmount = 0,
                        effectiveSplitForeignAmount = 0;
                foreach (SplitAllocation split in SplitAllocations)
                {
                    split.CalcValues(ExchangeRate);
                    if (IsSplitTax) split.CalcTax();
                    effectiveSplitAmount += Math.Abs(split.Amount);
                    effectiveSplitForeignAmount += Math.Abs(split.ForeignAmount);
                }
                if (Utils.CurrencyRound(effectiveSplitAmount) > Utils.CurrencyRound(tran.Credit))
                {
                    throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");
                }
                // set the amount to be reduced by the total split allocation
                tran.EffectiveCredit -= effectiveSplitAmount;
                tran.EffectiveForeignCredit -= effectiveSplitForeignAmount;
            }
            if (tran.Credit != 0 || !IsSplitAllocations)
            {
                // allow tran to be modified before plugging in
                if (!onPostingGLCredit(tran))
                {
                    tran.Post();
                }
            }

            if (isDebitTrans)
            {
                // split the tran if split's have been specified, in this case for credits
                foreach (SplitAllocation split in SplitAllocations)
                {
                    // plug tran back in for split
                    GLTransaction t2 = (GLTransaction)tran.Clone();
                    t2.Account = split.Account;
                    t2.Credit = Math.Abs(split.Amount);
                    t2.ForeignCredit = Math.Abs(split.ForeignAmount);
                    t2.Tax = split.TaxAmount;
                    t2.TaxRate = split.TaxType;
                    t2.ForeignTax = split.ForeignTaxAmount;
                    if (split.IsProjectSet) t2.Project = split.Project;
                    if (split.IsDescriptionSet) t2.Description = split.Description;

                    if (!onPostingGLCredit(t2))
                    {
                        t2.Post();
                    }
                }
            }
            // The tax phase runs when the supplier charges tax on a taxable code, or when Tax is
            // still non-zero. It reads the Supplier property, not the cached field.
            if ( ( Supplier.ChargeTax && TransactionCode != null && TransactionCode.AsTransactionCode.Taxable ) || Tax != 0)
            {
                // repeat for tax account (if tax transaction is taxable)
                tran.AccountID = tranCode.TaxAccountID;
                OnOverrideTaxControlAccount(tranCode, tran);
                // plug tax account with split tax and possible override the remaining balance
                tran.ClearAmounts();
                // Starts from the gross Amount and subtracts every split that has a tax type,
                // registering each split's tax on the current tax account. For example, Amount
                // 172.50 with taxed splits 100 and 50 leaves 22.50.
                double remainingAmount = Amount;
                double remainingForeignAmount = ForeignAmount;
                foreach (SplitAllocation split in SplitAllocations)
                {
                    if (split.TaxType != null)
                    {
                        SplitTaxAllocations.Add((GLAccount)tran.Account, split.Project, split.TaxAmount);
                        remainingAmount -= Math.Abs(split.Amount);
                        remainingForeignAmount -= Math.Abs(split.ForeignAmount);
                    }
                }
                // set the transaction amount
                if (isDebitTrans)
                {
                    tran.Credit = (IsSplitTax) ? remainingAmount : tax;
                    tran.ForeignCredit = (IsSplitTax) ? remainingForeignAmount : foreignTax;
                }
                else
                {
                    tran.Debit = (IsSplitTax) ? remainingAmount : tax;
                    tran.ForeignDebit = (IsSplitTax) ? remainingForeignAmount : foreignTax;
                }
                // The tax entry carries no tax of its own and is tagged with the TaxAP module.
                tran.Tax = 0;
                tran.ForeignTax = 0;
                tran.TaxRateID = 0;
                tran.TaxAccountID = 0;
                tran.ModID = ModuleID.TaxAP;
                // Split tax totals must equal the remaining amount after rounding. If they differ,
                // ValidateRounding may adjust the splits and the totals are summed again; any
                // difference left then throws. The matched total is taken off the main tax entry's
                // effective amount.
                if (IsSplitTaxAllocations)
                {
                    double totalSplitTax = 0, foreignTotalSplitTax = 0;
                    foreach (SplitTaxAllocation split in SplitTaxAllocations)
                    {
                        split.CalcValues(ExchangeRate);
                        totalSplitTax += Math.Abs(split.Amount);
                        foreignTotalSplitTax += Math.Abs(split.ForeignAmount);
                    }
                    if (Utils.CurrencyRound(totalSplitTax) != Utils.CurrencyRound(remainingAmount))
                    {
                        // rounding is off by a cent, allow the last split to be fixed for rounding
                        SplitTaxAllocations.ValidateRounding(totalSplitTax, foreignTotalSplitTax);
                        totalSplitTax = foreignTotalSplitTax = 0;
                        foreach (SplitTaxAllocation split in SplitTaxAllocations)
                        {
                            split.CalcValues(ExchangeRate);
                            totalSplitTax += Math.Abs(split.Amount);
                            foreignTotalSplitTax += Math.Abs(split.ForeignAmount);
                        }
                    }
                    if (Utils.CurrencyRound(totalSplitTax) > Utils.CurrencyRound(remainingAmount))
                    {
                        throw new EvolutionException("The combined transaction split tax allocation is greater than the original net transaction tax amount");
                    }
                    else if (Utils.CurrencyRound(totalSplitTax) < Utils.CurrencyRound(remainingAmount))
                    {
                        throw new EvolutionException("The combined transaction split tax allocation is less than the original net transaction tax amount");
                    }
                    // reduce the main transaction amount
                    if (isDebitTrans)
                    {
                        tran.EffectiveCredit -= totalSplitTax;
                        tran.EffectiveForeignCredit -= foreignTotalSplitTax;
                    }
                    else
                    {
                        tran.EffectiveDebit -= totalSplitTax;
                        tran.EffectiveForeignDebit -= foreignTotalSplitTax;
                    }
                }
                // The main tax entry is posted if it still carries an amount or if there are no
                // split tax allocations.
                if (tran.Credit != 0 || tran.Debit != 0 || !IsSplitTaxAllocations)
                {
                    // allow tran to be modified before plugging in
                    if (!onPostingGLVat(tran))
                    {
                        tran.Post();
                    }
                }
                // now plug in the split tax accounts
                SplitTaxAllocations.ValidateRounding(remainingAmount, remainingForeignAmount);
                // Each split tax is posted as a clone of the tax entry on its own tax account, on
                // the same side as the main tax entry.
                foreach (SplitTaxAllocation split in SplitTaxAllocations)
                {
                    // plug tran back in for split
                    GLTransaction t2 = (GLTransaction)tran.Clone();
                    t2.Account = split.TaxAccount;
                    if (isDebitTrans)
                    {
                        t2.Credit = Math.Abs(split.Amount);
                        t2.ForeignCredit = Math.Abs(split.ForeignAmount);
                    }
                    else
                    {
                        t2.Debit = Math.Abs(split.Amount);
                        t2.ForeignDebit = Math.Abs(split.ForeignAmount);
                    }

                    if (split.IsProjectSet) t2.Project = split.Project;
                    if (split.IsDescriptionSet) t2.Description = split.Description;

                    if (!onPostingGLVat(t2))
                    {
                        t2.Post();
                    }

                }


                
            }
        }

		/// <summary>
		/// Works only with a SyreTra.TransactionCode. A supplier that does not charge tax, or a
		/// non-taxable or split-tax entry, gets zero tax and no rate. Otherwise the rate defaults
		/// from the code's TaxRateID, and the code throws if neither exists. Tax is then taken out
		/// of the tax-inclusive amount and foreign amount.
		/// </summary>
		public void CalculateTax()
		{
			if (TransactionCode as SyreTra.TransactionCode != null)
			{
				TransactionCode	tranCode;

				tranCode			= ((SyreTra.TransactionCode)TransactionCode);
				if (account.ChargeTax == false)
				{
					Tax				= ForeignTax = 0;
					TaxRate			= null;
					return;
				}
				if (tranCode.Taxable == true && IsSplitTax == false)
				{
					if (TaxRate == null)
					{
						if (tranCode.TaxRateID == 0)
						{
							throw new EvolutionException("Transaction code is taxable but no tax type was specified nor is a default type set on the transaction code.");
						}
						TaxRate	= new TaxRate(tranCode.TaxRateID);
					}
					// Tax is set before ForeignTax, and each setter runs calcTaxValues, which may
					// replace one value with a figure derived from the other at the exchange rate.
					Tax				= Utils.CalcTaxFromIncl(amount, TaxRate.Rate);
					ForeignTax		= Utils.CalcTaxFromIncl(foreignAmount, TaxRate.Rate);
				}
				else
				{
					Tax				= ForeignTax	= 0;
					TaxRate			= null;
				}
			}
		}

		/// <summary>
		/// Split-tax mode: the header rate is cleared because each split carries its own tax type.
		/// </summary>
		private void CalculateTaxSplits()
		{
			Tax				= ForeignTax	= 0;
			TaxRate			= null;
			foreach (SplitAllocation alloc in SplitAllocations)
			{
				// Split amounts are treated as excluding tax. For example, a split of 100 at 15%
				// adds 15. A split without a tax type adds no tax.
				if (alloc.TaxType == null) continue;
				// Each += goes through the Tax setter, so the running total is rounded at every
				// step and calcTaxValues runs each time.
				Tax				+= Utils.CalcTaxFromExcl(alloc.Amount, alloc.TaxType.Rate);
				ForeignTax		+= Utils.CalcTaxFromExcl(alloc.ForeignAmount, alloc.TaxType.Rate);
			}
		}

        /// <summary>
        /// Returns true as soon as any split has a tax type; with no splits, or none taxed, it
        /// returns false.
        /// </summary>
        private bool InitiateTaxSplit()
        {
			foreach (SplitAllocation alloc in SplitAllocations)
			{
				if (alloc.TaxType != null) return true;
			}
            return false;
        }

		// External Interface

		public override Module Module
		{
			// Always reports the AP module.
			get { return SyreTra.Module.AP; }
		}

		public override AccountBase Account
		{
			// Lazily loads the supplier from AccountLink when that is set and non-zero.
			get
			{
				if (account == null && TransactionBase.IsNullOrZero(tran.AccountLink) == false)
				{
					account		= new Supplier(tran.AccountLink.Value);
				}
				return account;
			}
			// Stores the ID (0 for null) and caches the supplier, then checks compatibility and
			// defaults currency and settlement terms from it. The explicit cast throws for an
			// account that is not a Supplier.
			set
			{
				if (value == null)
				{
					tran.AccountLink		= 0;
				}
				else
				{
					tran.AccountLink		= value.ID;
				}
				account						= (Supplier)value;
				ValidateTransactionCompatibility(value, this);
				defaultCurrency();
				defaultSettlementTerms();
			}
		}

		public Supplier Supplier
		{
			get
			{
				if (Account == null)
				{
					return null;
				}
				return Account as SyreTra.Supplier;
			}
			set
			{
				Account				= value;
			}
		}

		/// <summary>
		/// The setter acts only when the link changes. It drops the cached supplier so the next
		/// read reloads it, then re-defaults currency and terms.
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
					account				= null;
					tran.AccountLink	= value;
					defaultCurrency();
					defaultSettlementTerms();
				}
			}
		}

		/// <summary>
		/// Setting Currency also re-defaults the exchange rate for the current date; with no
		/// supplier the currency becomes null.
		/// </summary>
		private void defaultCurrency()
		{
			if (Supplier != null)
			{
				Currency			= Supplier.Currency;
			}
			else
			{
				Currency			= null;
			}
		}

		/// <summary>
		/// With no supplier, the existing settlement terms are kept.
		/// </summary>
		private void defaultSettlementTerms()
		{
			if (Supplier != null)
			{
				SettlementTerms		= Supplier.DefaultSettlementTerms;
			}
		}

		public override DateTime Date
		{
			get { return tran.TxDate.Value; }
			// Stores only the date part and re-defaults the exchange rate for the new date.
			set
			{
                tran.TxDate = value.Date;
				defaultExchangeRate();
			}
		}

		public override SettlementTerms SettlementTerms
		{
			// Lazily loads the terms when the stored ID is above zero.
			get
			{
				if (settlementTerms == null && tran.SettlementTermsID > 0)
				{
					settlementTerms		= new SettlementTerms(tran.SettlementTermsID.Value);
				}
				return settlementTerms;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null)
				{
					tran.SettlementTermsID	= 0;
				}
				else
				{
					tran.SettlementTermsID	= value.ID;
				}
				settlementTerms			= value;
			}
		}

		public override int SettlementTermsID
		{
			get { return tran.SettlementTermsID.Value; }
			// A changed ID drops the cached terms so the getter reloads them.
			set
			{
				if (value != tran.SettlementTermsID)
				{
					tran.SettlementTermsID	= value;
					settlementTerms			= null;
				}
			}
		}

		public override TransactionCodeBase TransactionCode
		{
			get
			{
				if (tranCode == null && TransactionBase.IsNullOrZero(tran.TrCodeID) == false)
				{
					tranCode				= new TransactionCode(tran.TrCodeID.Value);
				}
				return tranCode;
			}
			// Rejects AR codes, stores the ID, and copies the code's description only when
			// Description is still empty.
			set
			{
				tranCode					= value;
				if (value == null)
				{
					tran.TrCodeID			= 0;
				}
				else
				{
					if (value.AsTransactionCode.Module == SyreTra.Module.AR)
					{
						throw new EvolutionException("Cannot use an AR transaction code in an AP transaction.");
					}
					ValidateTransactionCompatibility(value, this);
					tran.TrCodeID				= value.ID;
					if (Description.Length == 0)
					{
						Description			= tranCode.Description;
					}
				}
			}
		}

		public override int TransactionCodeID
		{
			get
			{
				return tran.TrCodeID.Value;
			}
			// Stores the ID and loads the code at once, without the module and compatibility
			// checks done by TransactionCode.
			set
			{
				tran.TrCodeID			= value;
				tranCode			= new TransactionCode(value);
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
				tran.Order_No			= value;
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
				tran.ExtOrderNum		= value;
			}
		}

		public override Project Project
		{
			get
			{
				if (project == null && TransactionBase.IsNullOrZero(tran.Project) == false)
				{
					project		= new Project(tran.Project.Value);
				}
				return project;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				project			= value;
				if (value == null)
				{
					tran.Project			= 0;
				}
				else
				{
					tran.Project			= value.ID;
				}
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
		/// A null column reads as an empty string, which the TransactionCode setter relies on for
		/// its length check.
		/// </summary>
		public override string Description
		{
			get
			{
				if (tran.Description.IsNull)
					return string.Empty;
				
				return tran.Description.Value;
			}
			set
			{
				tran.Description		= value;
			}
		}

		public override double Outstanding
		{
			get
			{
				return tran.Outstanding.Value;
			}
			// Native outstanding is rounded to currency on set; ForeignOutstanding is stored as
			// given.
			internal set
			{
				tran.Outstanding		= Utils.CurrencyRound(value);
			}
		}

		public override double ForeignOutstanding
		{
			get { return tran.ForeignOutstanding.Value; }
			internal set { tran.ForeignOutstanding = value; }
		}

		public override string Reference
		{
			get
			{
				if (tran.Reference.IsNull)
					return string.Empty;
				
				return tran.Reference.Value;
			}
			set
			{
				tran.Reference			= value;
			}
		}

		public override string Reference2
		{
			get
			{
				if (tran.Reference2.IsNull)
					return string.Empty;
				
				return tran.Reference2.Value;
			}
			set
			{
				tran.Reference2 = value;
			}
		}

		public override double Debit
		{
			get
			{
				return tran.Debit.Value;
			}
			// AP amounts are entered through Amount; OnPost chooses the side.
			set
			{
				throw new EvolutionException("You cannot set the Debit value of an AP transaction. Use the Amount property instead.");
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
				throw new EvolutionException("You cannot set the Credit value of an AP transaction. Use the Amount property instead.");
			}
		}

		public override double ForeignCredit
		{
			get { return tran.ForeignCredit.Value; }
		}

		public override TaxRate TaxRate
		{
			// Lazily loads the rate when TaxTypeID is set and non-zero.
			get
			{
				if (taxType == null && TransactionBase.IsNullOrZero(tran.TaxTypeID) == false)
				{
					taxType		= new TaxRate(tran.TaxTypeID.Value);
				}
				return taxType;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				taxType		= value;
				if (value == null)
				{
					tran.TaxTypeID			= 0;
				}
				else
				{
					tran.TaxTypeID			= value.ID;
				}
			}
		}

		/// <summary>
		/// A null TaxTypeID reads as 0.
		/// </summary>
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

		public override double Tax
		{
			get { return originalTax; }
			// The signed, rounded tax is kept in originalTax, while the row stores its absolute
			// value; for example -15.004 keeps -15.00 and stores 15.00. calcTaxValues may then
			// replace one of them.
			set
			{
				originalTax			= Utils.CurrencyRound(value);
				tran.Tax_Amount			= Math.Abs(originalTax);
				calcTaxValues();
			}
		}

		public override double ForeignTax
		{
			get { return foreignOriginalTax; }
			set
			{
				foreignOriginalTax		= Utils.CurrencyRound(value);
				tran.ForeignTaxAmount	= Math.Abs(foreignOriginalTax);
				calcTaxValues();
			}
		}

		/// <summary>
		/// Picks which tax to derive from the amount queue. If Amount was never queued, native tax
		/// is derived from foreign tax; else if ForeignAmount was never queued, foreign tax is
		/// derived from native; if both were queued, neither changes. Fields are written directly,
		/// so the setters do not run again.
		/// </summary>
		protected void calcTaxValues()
		{
			if (SuppressForeignCalculation == false)
			{
				if (!fcQueue.Contains(FcCalcElement.Amount))
				{	// Amount is calculated and foreign = native * rate
					tran.Tax_Amount		= originalTax = Utils.FromCurrencyRounded(ForeignTax, ExchangeRate);
				}
				else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
				{
					tran.ForeignTaxAmount= foreignOriginalTax = Utils.ToCurrencyRounded(Tax, ExchangeRate);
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
        /// An unsaved entry reports ID 0.
        /// </summary>
        public override long ID
        {
            get
            {
                if (tran.AutoIdx.IsNull)
                    return 0;

                return tran.AutoIdx.Value;
            }
        }

        public override Branch Branch
        {
            get 
	        {
                // Lazily loads the branch when the stored branch ID is above zero; assigning a
                // branch is always rejected.
                if (branch == null)
                {
                    if (tran.TxBranchID.Value > 0)
                        branch = new Branch(tran.TxBranchID.Value);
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

		public override ModuleID ModID
		{
			// The module is stored as its enum name and parsed back, so a stored Id that is not a
			// ModuleID name makes the getter throw.
			get{return (ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value);}
			set{tran.Id = value.ToString("G");}
		}

		public override Currency Currency
		{
			get
			{
				// Lazily loads the currency when CurrencyID is above zero; 0 means home currency
				// and gives null.
				if (currency == null)
				{
                    if (tran.CurrencyID.Value > 0)
                        currency = new Currency(tran.CurrencyID.Value);
				}
				return currency;
			}
			internal set
			{
				RejectUnsaved(value);
				if ( value == null )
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

		public override int CurrencyID
		{
			get { return tran.CurrencyID.Value; }
			internal set
			{
				// A changed ID drops the cached currency and re-defaults the rate.
				if (value != tran.CurrencyID.Value)
				{
					tran.CurrencyID = value;
					currency = null;
					defaultExchangeRate();
				}
			}
		}

        /// <summary>
        /// With a supplier, the rate is the supplier currency's buying rate for the transaction
        /// date when both currencies are set, otherwise 1. With no supplier, the rate is left
        /// unchanged.
        /// </summary>
        private void defaultExchangeRate()
        {
            if (Supplier != null)
            {
                if (Supplier.Currency != null && Currency != null)
                {
                    ExchangeRate		= Supplier.Currency.Rates[Date].BuyingRate;
                }
                else
                {
                    ExchangeRate		= 1;
                }
            }
        }

        /// <summary>
        /// Links the row to its document through InvNumKey.
        /// </summary>
        internal override void SetDocumentKey(long id)
        {
            tran.InvNumKey = id;
        }

        /// <summary>
        /// Uses the supplier group's control account when the group sets a non-zero one; otherwise
        /// the entry keeps its account.
        /// </summary>
        protected internal override void OnOverrideControlAccount(GLTransaction glTran)
        {
            Supplier account = Account as Supplier;
            if (account.Group != null && account.Group.ControlAccountID != 0)
            {
                glTran.AccountID = account.Group.ControlAccountID;
            }
        }

        protected internal override void OnOverrideTaxControlAccount(TransactionCode tranCode, GLTransaction glTran)
        {
            glTran.AccountID = getTaxAccountID(tranCode);
        }

        protected internal override void OnOverrideCreditAccount(GLTransaction glTran)
        {
            if (OverrideCreditAccount != null && OverrideCreditAccount.ID != 0)
            {
                glTran.AccountID = OverrideCreditAccount.ID;
            }
        }

        protected internal override void OnOverrideDebitAccount(GLTransaction glTran)
        {
            if (OverrideDebitAccount != null && OverrideDebitAccount.ID != 0)
            {
                glTran.AccountID = OverrideDebitAccount.ID;
            }
        }

        /// <summary>
        /// Checks the supplier group's tax control account first, then the code's tax account, and
        /// returns 0 when neither applies.
        /// </summary>
        private int getTaxAccountID(TransactionCode tranCode)
        {
            Supplier account = Account as Supplier;
            if (account.Group != null && account.Group.TaxControlAccountID != 0)
            {
                return account.Group.TaxControlAccountID;
            }
            else if (tranCode != null)
            {
                return tranCode.TaxAccountID;
            }
            return 0;
        }

        public override double Amount
        {
            get
            {
                return amount;
            }
            // Rounds to currency and records Amount in the queue that calcTaxValues reads. A value
            // that rounds to zero is kept as a tiny non-zero amount, so it still reads as
            // non-zero.
            set
            {
                amount = Utils.CurrencyRound(value);
                fcQueue.Enqueue(FcCalcElement.Amount);
                if (amount == 0) amount = 0.000000001230;
                calcAmounts();
            }
        }

        public override double ForeignAmount
        {
            get
            {
                return foreignAmount;
            }
            // The foreign amount is stored unrounded and recorded in the queue.
            set
            {
                fcQueue.Enqueue(FcCalcElement.ForeignAmount);
                foreignAmount = value;
                calcAmounts();
            }
        }

        protected override double getExchangeRate()
        {
            return Math.Round(tran.ExchangeRate.Value, (int)Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// A home-currency entry accepts only rate 1; any rate is validated and rounded to
        /// EXCHANGE_RATE_PRECISION before storing.
        /// </summary>
        protected override void setExchangeRate(double value)
        {
            if (value != 1 && Currency == null)
            {
                throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
            }
            ValidateExchangeRate(value);
            tran.ExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// The split collections are created empty on first use, so loops over them run zero times
        /// when nothing was added.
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
                    allocations = new AllocationCollection(this);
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
		/// Reads this row's cAllocs by ID; a null column comes back as an empty string through
		/// isnull, and a DBNull result throws.
		/// </summary>
		internal override string GetAllocationData()
		{
			object		returnValue;

			returnValue			= DatabaseContext.ExecuteCommandScalar("Select isnull(cAllocs, '') from PostAP where AutoIdx = " + ID.ToString());
			if (returnValue == DBNull.Value)
			{
				throw new EvolutionException("Allocation data could not be located.");
			}
			return (string)returnValue;
		}

		internal override void WriteAllocationData(string allocData, double outstanding, double foreignOutstanding)
		{
			string			cmd			= string.Empty;

			// Null or empty data sets the column to NULL; otherwise single quotes are doubled
			// inside the literal. The invariant culture keeps '.' as the decimal point in the
			// amounts.
			if (allocData == null || allocData == string.Empty)
			{
				cmd						= string.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAP set cAllocs = Null, Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}", allocData, outstanding, foreignOutstanding, ID);
			}
			else
			{
				cmd						= string.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAP set cAllocs = '{0}', Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}", allocData.Replace("'", "''"), outstanding, foreignOutstanding, ID);
			}
			DatabaseContext.ExecuteCommandScalar(cmd);
		}

		public override bool IsDebitPositive
		{
			// AP entries are credit-side by default.
			get { return false; }
		}

		internal override bool IsSplitTax
		{
			get { return isSplitTax; }
			set { isSplitTax = value; }
		}

		public GLAccount OverrideCreditAccount
		{
			get { return ovrCreditAccount; }
			set { ovrCreditAccount = value; }
		}

		public GLAccount OverrideDebitAccount
		{
			get { return ovrDebitAccount; }
			set { ovrDebitAccount = value; }
		}

		// Database methods

		public static DataTable List(string criteria)
		{
			return DBPostAP.List("", criteria);
		}

		public static DataTable List(AccountBase account, string criteria)
		{
			string			crit;

			crit				= criteria;
			if (crit.Length > 0)
			{
				crit			+= " and ";
			}
			crit				+= string.Format("AccountLink = {0}", account.ID);
			return DBPostAP.List("",crit);
			
		}

		public static long Find(string criteria)
		{
			return DBPostAP.GetID(criteria);
		}

		/// <summary>
		/// Builds the same combined filter as List, then finds the first matching row id through
		/// Find.
		/// </summary>
		public static long Find(AccountBase account, string criteria)
		{
			if (criteria.Length > 0)
			{
				criteria			+= " and ";
			}
			criteria				+= string.Format("AccountLink = {0}", account.ID);
			return Find(criteria);
		}

        /// <summary>
        /// Blocked posting is allowed only when the credit rounds to zero at two decimals.
        /// </summary>
        protected internal override bool OnAllowBlockedPosting()
        {
            return Math.Round(this.Credit,2) == 0;
        }

		/// <summary>
		/// The copy gets its own row buffer with no identity, so posting it writes a new row. Its
		/// split and allocation collections are set to null and are recreated empty on next use.
		/// Other cached objects, such as the supplier and code, are shared through MemberwiseClone.
		/// </summary>
		public override object Clone()
		{
			SupplierTransaction		copy;

			// The copy is made editable; the source keeps its own read-only state.
			copy					= (SupplierTransaction)MemberwiseClone();
			copy.readOnly			= false;
			copy.tran				= (PostAPTrans)tran.Clone();
			copy.allocations		= null;
			copy.splitAllocations	= null;
			copy.splitTaxAllocations	= null;
			copy.tran.AutoIdx		= 0;
			return copy;
		}
	}
}
