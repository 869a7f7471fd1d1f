/*
 * Models a supplier (accounts payable) ledger transaction whose persisted values live in a
 * PostAPTrans row object, which most properties read and write directly. A new instance starts
 * with zero amounts, a rate of 1 and today's date. Loading by id copies a stored DBPostAP row and
 * marks the instance read-only. Posting runs OnPost: it derives gross amount and tax, including
 * from split allocations, sets the row's debit or credit side and executes the row. It then calls
 * postGL, which posts a debit leg, a credit leg and a tax leg to the general ledger, each
 * optionally fanned out per split. The home and foreign values are kept in step through fcQueue,
 * which records whether Amount or ForeignAmount was assigned so the other side can be derived.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;
using System.Data;

namespace SyreTra
{
    /// <summary>
    /// AutoDual has COM generate a dual class interface for this type, so COM clients can reach its
    /// public members through both dispatch and vtable calls.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SupplierTransaction : DrCrTransaction, ICloneable
    {
        /// <summary>
        /// Row object holding every stored field of the transaction; Clone gives each copy its own
        /// instance so copies never write through the original's row.
        /// </summary>
        internal PostAPTrans tran;
        /// <summary>
        /// Cached supplier, loaded lazily from tran.AccountLink by the Account getter and set to
        /// null by the AccountID setter so the next read fetches the new supplier.
        /// </summary>
        private Supplier account;

        #region Constructors

        /// <summary>
        /// Sets up an unsaved transaction with neutral defaults so the properties can be read
        /// before anything is assigned.
        /// </summary>
        public SupplierTransaction()
        {
            tran = new PostAPTrans();
            tran.UserName = DatabaseContext.CurrentAgentName;
            // Zeroes every amount column so the getters, which read .Value, have a value to return
            // before Amount is set.
            tran.Credit = tran.Debit = tran.ForeignCredit = tran.ForeignDebit = 0d;
            // A rate of 1 means home currency; setExchangeRate rejects any other rate until a
            // Currency is set.
            tran.ExchangeRate = 1d;
            tran.ExtOrderNum = tran.Order_No = tran.Reference2 = string.Empty;
            tran.TxDate = DateTime.Today;
            tran.Project = tran.CurrencyID = 0;
            // Goes through the Date setter, which also calls defaultExchangeRate; that call does
            // nothing here because no supplier is set yet.
            Date = DateTime.Today;
            ModID = ModuleID.APTx;
            // IsDebitPositive is false for this class, so a new transaction is treated as a credit
            // until OnPost takes the direction from the transaction code.
            isDebitTrans = IsDebitPositive;
            IsSplitTax = false;
        }

        /// <summary>
        /// Loads a stored row by id into a fresh PostAPTrans and marks the instance read-only;
        /// lookups such as Account and Currency are fetched lazily from the copied ids.
        /// </summary>
        public SupplierTransaction(long id)
        {
            readOnly = true;

            tran = new PostAPTrans();

            DBPostAP db = new DBPostAP();
            db.Get(id);

            tran.AutoIdx = db.AutoIdx;
            tran.AccountLink = db.AccountLink;
            tran.AuditNumber = db.cAuditNumber;
            tran.Credit = db.Credit;
            tran.CurrencyID = db.iCurrencyID;
            tran.Debit = db.Debit;
            tran.Description = db.Description;
            tran.ExchangeRate = db.fExchangeRate;
            tran.ExtOrderNum = db.ExtOrderNum;
            tran.ForeignCredit = db.fForeignCredit;
            tran.ForeignDebit = db.fForeignDebit;
            tran.ForeignOutstanding = db.fForeignOutstanding;
            tran.ForeignTaxAmount = db.fForeignTax;
            tran.Id = db.Id;
            tran.InvNumKey = db.InvNumKey;
            tran.Order_No = db.Order_No;
            tran.Outstanding = db.Outstanding;
            tran.Project = db.Project;
            tran.Reference = db.Reference;
            tran.Reference2 = db.cReference2;
            tran.Tax_Amount = db.Tax_Amount;
            tran.TaxTypeID = db.TaxTypeID;
            tran.TrCodeID = db.TrCodeID;
            tran.TxDate = db.TxDate;
            tran.UserName = db.UserName;

            // The stored row carries no explicit direction, so it is inferred: a positive Debit
            // means a debit transaction, and a zero or negative Debit means a credit.
            isDebitTrans = (tran.Debit.Value > 0) ? true : false;
        }
        #endregion

        /// <summary>
        /// Runs the base checks first, then requires a transaction code and date; the tax
        /// consistency checks below apply only when a tax amount is present.
        /// </summary>
        public override bool Validate()
        {
            base.Validate();

            if (TransactionCode == null)
                throw new EvolutionException("Transaction code not specified.");

            if (tran.TxDate.IsNull)
                throw new EvolutionException("Transaction date has not been specified.");

            if (TransactionCode is TransactionCode)
            {
                // A null or zero Tax_Amount skips these checks, so a zero-tax transaction may use
                // a non-taxable code.
                if (!IsNullOrZero(tran.Tax_Amount))
                {
                    if (RequiresTaxRate) RejectNull(TaxRate, "A tax amount was specified without a tax rate.");
                    if (!(TransactionCode as TransactionCode).Taxable) throw new EvolutionException("Transaction has a tax amount specified but the transaction type is not taxable.");
                    if ((TransactionCode as TransactionCode).TaxAccountID == 0) throw new EvolutionException("Transaction has a tax amount specified but the transaction type has no tax account set.");
                }
            }

            return true;
        }

        /// <summary>
        /// Re-posts the transaction as a home-currency entry by clearing the currency, the rate,
        /// both tax amounts and the foreign amount while keeping the home Amount, and then runs the
        /// normal Post path.
        /// </summary>
        internal override void PostExchangeRateAdjustment()
        {
            currency = null; tran.CurrencyID = 0;

            tran.ExchangeRate = tran.Tax_Amount = tran.ForeignTaxAmount = 0.0;

            foreignAmount = 0d;

            Post();
        }

        /// <summary>
        /// The order below matters: split totals are derived first so Validate sees them, tax is
        /// computed before the G/L figures are split into gross and net, and the row is written
        /// before postGL so the G/L entries follow a saved row.
        /// </summary>
        protected override bool OnPost()
        {
            // if we have a split allocation then the amount and tax must be defined
            if (IsSplitAllocations)
            {
                // The header amount is rebuilt from the splits as a gross figure. For example,
                // splits of 60 and 40 net with tax of 9 and 6 give amount = 100 + 15 = 115.
                amount = foreignAmount = tax = foreignTax = 0d;
                SplitAllocations.CalcValues(ExchangeRate);
                SplitAllocations.CalcTax(ExchangeRate);

                foreignAmount = Utils.CurrencyRound(SplitAllocations.TotalForeignAmount + SplitAllocations.TotalForeignTaxAmount);
                amount = Utils.CurrencyRound(SplitAllocations.TotalAmount + SplitAllocations.TotalTaxAmount);
            }

            Validate(); // validate before processing

            // The finally block resets TransactionCode.Reversed even when posting fails, so the
            // reversal flag set below never stays on the shared code object.
            try
            {
                // True when at least one split carries its own tax type; this switches tax
                // calculation to CalculateTaxSplits.
                IsSplitTax = InitiateTaxSplit();

                // set system fields
                tran.AuditNumber = Defaults.Audit;
                tran.TxBranchID = DatabaseContext._ContextBranch.ID;

                // Cleared here and then reloaded from the Tax property after the tax calculation,
                // so tax always reflects the latest calculation.
                tax = 0;

                // reversed and all calc values should work this end on signed Amount
                if (amount < 0)
                {
                    // Negative amounts are posted as positive figures against a reversed code. For
                    // example, an amount of -50 becomes 50 with Reversed set to true.
                    TransactionCode.Reversed = true; // tran code reversal is a 'soft' flag, not really written out
                    amount = -amount;
                    foreignAmount = -foreignAmount;
                }

                // zero database amounts
                tran.Credit = tran.Debit = tran.ForeignCredit = tran.ForeignDebit = 0d;

                if (TransactionCode is TransactionCode)
                {
                    TransactionCode tranCode = (TransactionCode)TransactionCode;
                    // The transaction code decides the direction, overriding the value from the
                    // constructor; a code that is not a concrete TransactionCode keeps the
                    // existing direction.
                    isDebitTrans = tranCode.IsDebitTrans;
                }

                // calculate tax if it has not been set
                if (tran.Tax_Amount.IsNull && account.ChargeTax) CalculateTax();

                if (IsSplitTax && account.ChargeTax) CalculateTaxSplits();

                // we are setting values from the calc method so do it here
                tax = Tax;
                foreignTax = ForeignTax;

                // convert amounts to route through G/L
                if (isDebitTrans)
                {
                    // The supplier side carries the gross amount and the opposite G/L side carries
                    // the net amount. For example, amount 115 with tax 15 gives Debit 115 and
                    // glCredit 100, and postGL's tax leg posts the remaining 15 as a credit.
                    glDebit = tran.Debit = amount;
                    glForeignDebit = tran.ForeignDebit = foreignAmount;
                    glCredit = amount - tax;
                    glForeignCredit = foreignAmount - foreignTax;
                }
                else
                {
                    glCredit = tran.Credit = amount;
                    glForeignCredit = tran.ForeignCredit = foreignAmount;
                    glDebit = amount - tax;
                    glForeignDebit = foreignAmount - foreignTax;
                }

                // The new row starts fully outstanding, at the maximum the base class reports,
                // until allocations reduce it.
                tran.Outstanding = MaxOutstanding;
                tran.ForeignOutstanding = MaxForeignOutstanding;

                // ensure a new inserted transaction
                tran.AutoIdx = System.Data.SqlTypes.SqlInt64.Null;

                tran.TxBranchID = DatabaseContext._ContextBranch.ID;

                // The tax account follows getTaxAccountID precedence: the supplier group's tax
                // control account first, then the code's own tax account.
                tran.GLTaxAccountID = getTaxAccountID(TransactionCode as TransactionCode);

                // The row is written first, so postGL runs only after a successful insert; an
                // exception here skips the G/L posting entirely.
                tran.Execute();

                // saved to DB so can post to G/L
                if ((TransactionCode is TransactionCode)) postGL(TransactionCode as TransactionCode);

                return true;
            }
            catch (Exception ex) { throw ex; }
            finally { TransactionCode.Reversed = false; }
        }

        /// <summary>
        /// Posts three G/L legs using one reused GLTransaction: the debit leg, the credit leg and
        /// the tax leg. On the allocated side, each split allocation gets a cloned entry. The
        /// on-posting hooks can take over any entry; when a hook returns true, that entry is not
        /// posted here.
        /// </summary>
        private void postGL(TransactionCode tranCode)
        {
            GLTransaction glTran = new GLTransaction();
            glTran.ARAPAccountID = account.ID;
            glTran.ModID = ModID;
            glTran.Date = Date;
            glTran.Description = Description;
            glTran.Reference = Reference;
            glTran.Reference2 = Reference2;
            glTran.OrderNo = OrderNo;
            glTran.ExtOrderNo = ExtOrderNo;
            glTran.ProjectID = ProjectID;
            glTran.Currency = Currency;
            glTran.ExchangeRate = ExchangeRate;
            glTran.TransactionCode = tranCode;
            // Tax values are set before the override hooks run and then cleared before posting,
            // because tax is posted as its own leg further down.
            glTran.Tax = tax;
            glTran.TaxRateID = 0;
            glTran.ForeignTax = foreignTax;
            glTran.TaxAccountID = getTaxAccountID(tranCode);

            // The debit leg starts on the code's debit account. For a debit transaction, the group
            // control account and then the override credit account may replace it, and the
            // override runs last so it wins. For a credit transaction, only the override debit
            // account applies.
            glTran.AccountID = tranCode.DebitAccountID;
            if (isDebitTrans)
            {
                OnOverrideControlAccount(glTran);
                OnOverrideCreditAccount(glTran);
            }
            else
            {
                OnOverrideDebitAccount(glTran);
            }

            glTran.Tax = 0;
            glTran.ForeignTax = 0;

            glTran.Debit = glDebit;
            glTran.ForeignDebit = glForeignDebit;

            // For credit transactions, the splits are allocated on this debit leg, so their
            // rounding is checked against the net debit figure.
            if (!isDebitTrans)
            {
                SplitAllocations.ValidateRounding(glDebit, glForeignDebit);
            }
            
            // The split total must not exceed the net debit after currency rounding. For example,
            // a debit of 100 with splits of 60 and 30 passes and reduces EffectiveDebit by 90,
            // while Debit keeps 100.
            if (!isDebitTrans && IsSplitAllocations)
            {
                double amnt = 0;
                double foreignAmnt = 0;

                foreach (SplitAllocation split in SplitAllocations)
                {
                    amnt += Math.Abs(split.Amount);
                    foreignAmnt += Math.Abs(split.ForeignAmount);
                }

                // Round amounts as allocation is done in Table column before calculations 
                if (Utils.CurrencyRound(amnt) > Utils.CurrencyRound(glTran.Debit))
                    throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");

                glTran.EffectiveDebit -= amnt;
                glTran.EffectiveForeignDebit -= foreignAmnt;
            }

            // The main debit entry is skipped only when splits exist and the debit is zero;
            // without splits it always posts, even when zero.
            if (glTran.Debit != 0 || !IsSplitAllocations)
            {
                if (onPostingGLDebit(glTran) == false) // debit ARAP account
                    glTran.Post();
            }

            // Each split gets a clone of the main entry with its own account and absolute amounts;
            // project and description are replaced only when the split sets them. An empty
            // collection posts nothing.
            if (!isDebitTrans)
            {
                foreach (SplitAllocation split in SplitAllocations)
                {
                    GLTransaction glSplitTran = (GLTransaction)glTran.Clone();
                    glSplitTran.Account = split.Account;
                    glSplitTran.Debit = Math.Abs(split.Amount);
                    glSplitTran.ForeignDebit = Math.Abs(split.ForeignAmount);
                    if (split.IsProjectSet) glSplitTran.Project = split.Project;
                    if (split.IsDescriptionSet) glSplitTran.Description = split.Description;
                    if (onPostingGLDebit(glSplitTran) == false) glSplitTran.Post();
                }

            }

            // The same GLTransaction is reused for the credit leg, so amounts are cleared and tax
            // is restored. TaxRate is nulled so no rate from the debit leg carries over.
            glTran.ClearAmounts();
            glTran.Tax = tax;
            glTran.TaxRate = null; // ensure it is null

            // Mirrors the debit leg: a debit transaction may have the override debit account
            // applied, while a credit transaction gets the control account and then the override
            // credit account.
            glTran.AccountID = tranCode.CreditAccountID;
            if (isDebitTrans)
            {
                OnOverrideDebitAccount(glTran);
            }
            else
            {
                OnOverrideControlAccount(glTran);
                OnOverrideCreditAccount(glTran);
            }

            glTran.Credit = glCredit;
            glTran.ForeignCredit = glForeignCredit;

            if (isDebitTrans)
            {
                SplitAllocations.ValidateRounding(glCredit, glForeignCredit);
            }

            // For debit transactions, the splits sit on this credit leg. Each split is recomputed
            // at the current rate, with its tax too when IsSplitTax is set, before the total is
            // capped against the net credit.
            if (isDebitTrans && IsSplitAllocations)
            {
                double amnt = 0;
                double foreignAmnt = 0;


                foreach (SplitAllocation split in SplitAllocations)
                {
                    split.CalcValues(ExchangeRate);
                    if (IsSplitTax) split.CalcTax(ExchangeRate);

                    amnt += Math.Abs(split.Amount);
                    foreignAmnt += Math.Abs(split.ForeignAmount);
                }

                // Round amounts as allocation is done in Table column before calculations 
                if (Utils.CurrencyRound(amnt) > Utils.CurrencyRound(glTran.Credit))
                    throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");
                
                glTran.EffectiveCredit -= amnt;
                glTran.EffectiveForeignCredit -= foreignAmnt;
            }

            // As on the debit side, the main credit entry is skipped only when splits exist and
            // the credit is zero.
            if (glTran.Credit != 0 || !IsSplitAllocations)
            {
                if (onPostingGLCredit(glTran) == false) // credit ARAP account
                    glTran.Post();
            }

            if (isDebitTrans)
            {
                foreach (SplitAllocation split in SplitAllocations)
                {
                    GLTransaction glSplitTran = (GLTransaction)glTran.Clone();
                    glSplitTran.Account = split.Account;
                    glSplitTran.Credit = Math.Abs(split.Amount);
                    glSplitTran.ForeignCredit = Math.Abs(split.ForeignAmount);
                    if (split.IsProjectSet) glSplitTran.Project = split.Project;
                    if (split.IsDescriptionSet) glSplitTran.Description = split.Description;
                    if (onPostingGLCredit(glSplitTran) == false) glSplitTran.Post();
                }

            }

            // post the tax
            if ((Supplier.ChargeTax) && (TransactionCode != null) && (TransactionCode.AsTransactionCode.Taxable)
            || Tax != 0)
            {
                // The tax leg posts when the supplier charges tax on a taxable code, or whenever
                // Tax is non-zero. Its account starts as the code's tax account and is then
                // replaced through getTaxAccountID, which prefers the supplier group's tax control
                // account.
                glTran.AccountID = tranCode.TaxAccountID;
                OnOverrideTaxControlAccount(tranCode, glTran);

                glTran.ClearAmounts();

                // Starting from the gross Amount and removing each taxed split's net amount leaves
                // the split tax. For example, with an amount of 115 and taxed splits of 60 and 40,
                // totalAmount becomes 15.
                double totalAmount = Amount;
                double totalForeignAmount = ForeignAmount;

                foreach (SplitAllocation split in SplitAllocations)
                {
                    if (split.TaxType != null)
                    {
                        // Record to later apply the individual split tax amounts
                        SplitTaxAllocations.Add((GLAccount)glTran.Account, split.Project, split.TaxAmount);

                        // Use split allocation calc to reduce transaction amounts
                        totalAmount -= Math.Abs(split.Amount);
                        totalForeignAmount -= Math.Abs(split.ForeignAmount);
                    }
                }

                if (isDebitTrans)
                {
                    // Without split tax, the leg carries the header tax; with split tax, it
                    // carries the residual derived above. It always sits on the side opposite the
                    // supplier entry.
                    glTran.Credit = (!IsSplitTax) ? tax : totalAmount;
                    glTran.ForeignCredit = (!IsSplitTax) ? foreignTax : totalForeignAmount;

                }
                else
                {
                    glTran.Debit = (!IsSplitTax) ? tax : totalAmount;
                    glTran.ForeignDebit = (!IsSplitTax) ? foreignTax : totalForeignAmount;

                }

                glTran.Tax = glTran.ForeignTax = 0;
                glTran.TaxRateID = 0; // ensure no recursion
                glTran.TaxAccountID = 0;

                // treat as regular G/L transaction
                glTran.ModID = ModuleID.TaxAP; // source module for transaction

                // The split tax total must equal the residual tax exactly after currency rounding.
                // On a first mismatch, ValidateRounding is called with both totals, the split
                // values are recomputed, and the comparison is run again. A remaining difference
                // in either direction throws.
                if (IsSplitTaxAllocations)
                {
                    double amnt = 0;
                    double foreignAmnt = 0;

                    foreach (SplitTaxAllocation split in SplitTaxAllocations)
                    {
                        split.CalcValues(ExchangeRate);
                        amnt += Math.Abs(split.Amount);
                        foreignAmnt += Math.Abs(split.ForeignAmount);
                    }

                    // Round amounts as allocation is done in Table column before calculations 
                    if (Utils.CurrencyRound(amnt) != Utils.CurrencyRound(totalAmount))
                    {
                        SplitTaxAllocations.ValidateRounding(amnt, foreignAmnt);
                        SplitTaxAllocations.ValidateRounding(totalAmount, totalForeignAmount);

                        amnt = foreignAmnt = 0;

                        foreach (SplitTaxAllocation split in SplitTaxAllocations)
                        {
                            split.CalcValues(ExchangeRate);
                            amnt += Math.Abs(split.Amount);
                            foreignAmnt += Math.Abs(split.ForeignAmount);
                        }
                    }

                    // Round amounts as allocation is done in Table column before calculations
                    // Correcting tax rounding difference
                    if (Utils.CurrencyRound(amnt) > Utils.CurrencyRound(totalAmount))
                        throw new EvolutionException("The combined transaction split tax allocation is greater than the original net transaction tax amount");
                    if (Utils.CurrencyRound(amnt) < Utils.CurrencyRound(totalAmount))
                        throw new EvolutionException("The combined transaction split tax allocation is less than the original net transaction tax amount");


                    // The allocated split tax is removed from the effective side of the main tax
                    // entry, matching the side the tax was placed on above.
                    if (isDebitTrans)
                    {
                        glTran.EffectiveCredit -= amnt;
                        glTran.EffectiveForeignCredit -= foreignAmnt;
                    }
                    else
                    {
                        glTran.EffectiveDebit -= amnt;
                        glTran.EffectiveForeignDebit -= foreignAmnt;
                    }

                }

                // The main tax entry is skipped only when split tax allocations exist and both of
                // its sides are zero.
                if (glTran.Credit != 0 || glTran.Debit != 0 || !IsSplitTaxAllocations)
                {
                    if (onPostingGLVat(glTran) == false)
                        glTran.Post();
                }

                SplitTaxAllocations.ValidateRounding(totalAmount, totalForeignAmount);

                // Each split tax allocation posts to its own tax account on the same side as the
                // main tax entry, with the split's project and description when those are set.
                foreach (SplitTaxAllocation split in SplitTaxAllocations)
                {
                    GLTransaction glSplitTran = (GLTransaction)glTran.Clone();
                    glSplitTran.Account = split.TaxAccount;

                    if (isDebitTrans)
                    {
                        glSplitTran.Credit = Math.Abs(split.Amount);
                        glSplitTran.ForeignCredit = Math.Abs(split.ForeignAmount);
                    }
                    else
                    {
                        glSplitTran.Debit = Math.Abs(split.Amount);
                        glSplitTran.ForeignDebit = Math.Abs(split.ForeignAmount);
                    }

                    if (split.IsProjectSet)
                        glSplitTran.Project = split.Project;
                    if (split.IsDescriptionSet)
                        glSplitTran.Description = split.Description;
                    if (onPostingGLVat(glSplitTran) == false) glSplitTran.Post();
                }
            }
        }

        /// <summary>
        /// Calculate tax and ForeignTax based on the tax rate and Amount/ForeignAmount.
        /// </summary>
        public void CalculateTax()
        {
            // Does nothing unless the code is a concrete TransactionCode, in which case any
            // earlier tax is left untouched. Each assignment to Tax or ForeignTax below also runs
            // calcTaxValues, which may re-derive one side from the other based on fcQueue.
            if (TransactionCode is TransactionCode)
            {
                TransactionCode tranCode = (TransactionCode)TransactionCode;

                if (!account.ChargeTax)
                {
                    Tax = ForeignTax = 0;
                    TaxRate = null;
                }
                else if (tranCode.Taxable && IsSplitTax == false)
                {
                    // fetch tax rate from transaction code if rate not set
                    if (TaxRate == null)
                    {
                        // A taxable code with no rate set on the transaction needs a default rate
                        // on the code; otherwise tax cannot be computed.
                        if (tranCode.TaxRateID == 0) throw new EvolutionException("Transaction code is taxable but no tax type was specified nor is a default type set on the transaction code.");
                        TaxRate = new TaxRate(tranCode.TaxRateID);
                    }

                    // Amount and ForeignAmount are treated as tax-inclusive, so the tax is the
                    // share of each figure that the rate implies, rounded to currency units.
                    Tax = Utils.CurrencyRound(Utils.CalcTaxFromIncl(amount, TaxRate.Rate));
                    ForeignTax = Utils.CurrencyRound(Utils.CalcTaxFromIncl(foreignAmount, TaxRate.Rate));
                }
                else if (tranCode.Taxable && IsSplitTax == true)
                {
                    // With split tax, the header tax is zeroed here and later summed per split by
                    // CalculateTaxSplits.
                    ForeignTax = Tax = 0d;
                }
                else // clear the tax if not taxable or no tax charged
                {
                    Tax = ForeignTax = 0;
                    TaxRate = null;
                }
            }
        }

        /// <summary>
        /// Sums the tax of all splits, taking a split's explicit tax when it is set and otherwise
        /// computing it from the split's tax-exclusive amount at its TaxType rate, so such splits
        /// need a TaxType. When Amount was never assigned, the foreign side leads and the home tax
        /// is converted from it; otherwise the home side leads. The conversion reruns on every
        /// pass, so the final value reflects the full sum.
        /// </summary>
        private void CalculateTaxSplits()
        {
            Tax = ForeignTax = 0d;
            foreach (SplitAllocation split in SplitAllocations)
            {
                if (!fcQueue.Contains(FcCalcElement.Amount))
                {
                    if (split.IsTaxSet) { ForeignTax += split.ForeignTaxAmount; }
                    else { ForeignTax += Utils.CurrencyRound(Utils.CalcTaxFromExcl(split.ForeignAmount, split.TaxType.Rate)); }

                    Tax = Utils.FromCurrencyRounded(ForeignTax, ExchangeRate);
                }
                else
                {
                    if (split.IsTaxSet) { Tax += split.TaxAmount; }
                    else { Tax += Utils.CurrencyRound(Utils.CalcTaxFromExcl(split.Amount, split.TaxType.Rate)); }

                    // Calculate ForeignTax
                    ForeignTax = Utils.ToCurrencyRounded(Tax, ExchangeRate);
                }
            }
        }

        /// <summary>
        /// Returns true at the first split that has a tax type and false for an empty collection.
        /// </summary>
        private bool InitiateTaxSplit()
        {
            foreach (SplitAllocation split in SplitAllocations)
            {
                if (split.TaxType != null)
                {
                    // Tax and tax rate have already been checked and set when Split
                    // Allocation was populated, calculate tax when required
                    return true;
                }
            }
            return false;
        }

        #region Properties
        public override Module Module
        {
            get { return Module.AP; }
        }

        /// <summary>
        /// Lazily loads the supplier from AccountLink; a null or zero link yields null. The setter
        /// stores the id (0 for null) and casts the value to Supplier, so another account type
        /// throws. It then checks branch compatibility and defaults the currency and settlement
        /// terms from the supplier.
        /// </summary>
        public override AccountBase Account
        {
            get
            {
                if (account == null)
                    if (!IsNullOrZero(tran.AccountLink))
                        account = new Supplier(tran.AccountLink.Value);
                return account;
            }
            set
            {
                if (value == null)
                    tran.AccountLink = 0;
                else tran.AccountLink = value.ID;
                account = (Supplier)value;

                BranchedRecordBase.ValidateTransactionCompatibility(value, this);
                defaultCurrency();
                defaultSettlementTerms();
            }
        }

        public Supplier Supplier
        {
            get
            {
                if (Account == null) return null;
                else return Account as Supplier;
            }
            set { Account = value; }
        }

        /// <summary>
        /// Acts only when the id actually changes. It drops the cached supplier so defaultCurrency
        /// and defaultSettlementTerms load the new one.
        /// </summary>
        public override int AccountID
        {
            get { return tran.AccountLink.Value; }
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
        /// Copies the supplier's currency, or clears it when there is no supplier; the Currency
        /// setter then re-defaults the exchange rate.
        /// </summary>
        private void defaultCurrency()
        {
            if (Supplier != null)
                Currency = Supplier.Currency;
            else
                Currency = null;
        }

        /// <summary>
        /// When there is no supplier, the current settlement terms are left as they are.
        /// </summary>
        private void defaultSettlementTerms()
        {
            if (Supplier != null)
                SettlementTerms = Supplier.DefaultSettlementTerms;
        }


        /// <summary>
        /// Stores only the date part, then re-defaults the exchange rate because the rate is looked
        /// up by date.
        /// </summary>
        public override DateTime Date
        {
            get { return tran.TxDate.Value; }
            set
            {
                tran.TxDate = value.Date;
                defaultExchangeRate();
            }
        }

        /// <summary>
        /// Loaded lazily from SettlementTermsID when that id is positive.
        /// </summary>
        public override SettlementTerms SettlementTerms
        {
            get
            {
                if (settlementTerms == null)
                    if (tran.SettlementTermsID > 0) settlementTerms = new SettlementTerms(tran.SettlementTermsID.Value);
                return settlementTerms;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    tran.SettlementTermsID = 0;
                else tran.SettlementTermsID = value.ID;

                settlementTerms = value;
            }
        }

        public override int SettlementTermsID
        {
            get { return tran.SettlementTermsID.Value; }
            set
            {
                // Changing the id drops the cached terms so the getter reloads them; assigning the
                // same id keeps the cache.
                if (value != tran.SettlementTermsID) // avoid unnecessary fetches
                {
                    tran.SettlementTermsID = value;
                    settlementTerms = null; // invalidate composite reference
                }
            }
        }

        /// <exception cref="EvolutionException">Thrown when the transaction code is from AR module.</exception>
        public override TransactionCodeBase TransactionCode
        {
            // Loaded lazily from TrCodeID; a null or zero id yields null.
            get
            {
                if (tranCode == null)
                    if (!IsNullOrZero(tran.TrCodeID)) tranCode = new TransactionCode(tran.TrCodeID.Value);
                return tranCode;
            }
            set
            {
                tranCode = value;

                if (value == null)
                {
                    tran.TrCodeID = 0;
                }
                else
                {
                    // Only non-AR codes are accepted, and branch compatibility is checked before
                    // the id is stored.
                    if (value.AsTransactionCode.Module == Module.AR) throw new EvolutionException("Cannot use an AR transaction code in an AP transaction.");
                    BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                    tran.TrCodeID = value.ID;
                    // Description is defaulted from the code only when it is empty, so a
                    // description set earlier is kept.
                    if (Description.Length == 0) Description = tranCode.Description;
                }
            }
        }

        /// <summary>
        /// Stores the id and loads the code at once; unlike the TransactionCode setter, it runs no
        /// module or compatibility checks and does not default the description.
        /// </summary>
        public override int TransactionCodeID
        {
            get { return tran.TrCodeID.Value; }
            set
            {
                tran.TrCodeID = value;
                tranCode = new TransactionCode(value);
            }
        }

        public override string OrderNo
        {
            get { return tran.Order_No.Value; }
            set { tran.Order_No = value; }
        }

        public override string ExtOrderNo
        {
            get { return tran.ExtOrderNum.Value; }
            set { tran.ExtOrderNum = value; }
        }

        /// <summary>
        /// Loaded lazily from the stored project id; the setter rejects unsaved projects and checks
        /// branch compatibility before storing the id (0 for null).
        /// </summary>
        public override Project Project
        {
            get
            {
                if (project == null)
                    if (!IsNullOrZero(tran.Project)) project = new Project(tran.Project.Value);
                return project;
            }
            set
            {
                RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                project = value;
                if (value == null) tran.Project = 0;
                else tran.Project = value.ID;
            }
        }

        public override int ProjectID
        {
            get { return tran.Project.Value; }
            set { tran.Project = value; }
        }

        /// <summary>
        /// A null stored description reads as empty text, which the TransactionCode setter relies
        /// on for its Length check.
        /// </summary>
        public override string Description
        {
            get
            {
                if (tran.Description.IsNull) return string.Empty;
                return tran.Description.Value;
            }
            set { tran.Description = value; }
        }

        /// <summary>
        /// The home outstanding amount is rounded to currency units on write, while
        /// ForeignOutstanding is stored as given.
        /// </summary>
        public override double Outstanding
        {
            get { return tran.Outstanding.Value; }
            internal set { tran.Outstanding = Evolution.Utils.CurrencyRound(value); }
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
                if (tran.Reference.IsNull) return string.Empty;
                return tran.Reference.Value;
            }
            set { tran.Reference = value; }
        }

        public override string Reference2
        {
            get
            {
                if (tran.Reference2.IsNull) return string.Empty;
                return tran.Reference2.Value;
            }
            set { tran.Reference2 = value; }
        }

        /// <summary>
        /// Debit and Credit are set only by OnPost from Amount and the code's direction, so
        /// assigning them directly throws.
        /// </summary>
        public override double Debit
        {
            get { return tran.Debit.Value; }
            set { throw new EvolutionException("You cannot set the Debit value of an AP transaction. Use the Amount property instead."); }
        }

        public override double ForeignDebit
        {
            get { return tran.ForeignDebit.Value; }
        }

        public override double Credit
        {
            get { return tran.Credit.Value; }
            set { throw new EvolutionException("You cannot set the Credit value of an AP transaction. Use the Amount property instead."); }
        }

        public override double ForeignCredit
        {
            get { return tran.ForeignCredit.Value; }
        }


        /// <summary>
        /// Loaded lazily from TaxTypeID; the setter rejects unsaved rates and checks branch
        /// compatibility.
        /// </summary>
        public override TaxRate TaxRate
        {
            get
            {
                if (taxType == null)
                    if (!IsNullOrZero(tran.TaxTypeID)) taxType = new TaxRate(tran.TaxTypeID.Value);
                return taxType;
            }
            set
            {
                RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                taxType = value;
                if (value == null) tran.TaxTypeID = 0;
                else tran.TaxTypeID = value.ID;
            }
        }

        /// <summary>
        /// Returns 0 when no tax type is stored.
        /// </summary>
        public override int TaxRateID
        {
            get
            {
                if (tran.TaxTypeID.IsNull) return 0;
                return tran.TaxTypeID.Value;
            }
            set { tran.TaxTypeID = value; }
        }

        /// <summary>
        /// The getter returns the signed value as assigned, while the row stores its absolute
        /// value; setting it may re-derive the foreign tax through calcTaxValues.
        /// </summary>
        public override double Tax
        {
            get { return originalTax; }
            set
            {
                originalTax = value;
                tran.Tax_Amount = Math.Abs(originalTax);
                calcTaxValues();
            }
        }

        public override double ForeignTax
        {
            get { return foreignOriginalTax; }
            set
            {
                // Foreign tax is rounded to currency units before it is stored and before the home
                // side is re-derived.
                foreignOriginalTax = Utils.CurrencyRound(value);
                tran.ForeignTaxAmount = Math.Abs(foreignOriginalTax);
                calcTaxValues();
            }
        }


        /// <summary>
        /// Keeps home and foreign tax consistent based on which amount was assigned. When Amount
        /// was never assigned, home tax is converted from ForeignTax. When only Amount was
        /// assigned, foreign tax is converted from Tax. When both were assigned, neither side
        /// changes. SuppressForeignCalculation turns all of this off.
        /// </summary>
        protected void calcTaxValues()
        {
            if (SuppressForeignCalculation == false)
            {
                // recalc home field
                if (!fcQueue.Contains(FcCalcElement.Amount))
                    tran.Tax_Amount = originalTax = Evolution.Utils.FromCurrencyRounded(ForeignTax, ExchangeRate);
                // recalc foreign field
                else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
                    tran.ForeignTaxAmount = foreignOriginalTax = Evolution.Utils.ToCurrencyRounded(Tax, ExchangeRate);
            }
        }

        public override string Audit
        {
            get { return tran.AuditNumber.Value; }
        }

        public override long ID
        {
            get
            {
                if (tran.AutoIdx.IsNull) return 0;
                return tran.AutoIdx.Value;
            }
        }

        public override Branch Branch
        {
            get
            {
                if (branch == null)
                    if (tran.TxBranchID.Value > 0) branch = new Branch(tran.TxBranchID.Value);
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
        /// The module is stored as the enum member's name (format "G") and parsed back by name;
        /// stored text that is not a ModuleID name makes Enum.Parse throw.
        /// </summary>
        public override ModuleID ModID
        {
            get { return (ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value); }
            set { tran.Id = value.ToString("G"); }
        }

        /// <summary>
        /// Loaded lazily when the stored id is positive; setting it re-defaults the exchange rate
        /// for the new currency.
        /// </summary>
        public override Currency Currency
        {
            get
            {
                if (currency == null)
                    if (tran.CurrencyID.Value > 0) currency = new Currency(tran.CurrencyID.Value);
                return currency;
            }
            internal set
            {
                RejectUnsaved(value);
                if (value == null)
                    tran.CurrencyID = 0;
                else tran.CurrencyID = value.ID;

                currency = value;
                defaultExchangeRate();
            }
        }

        public override int CurrencyID
        {
            get
            {
                return tran.CurrencyID.Value;
            }
            internal set
            {
                // Changing the id drops the cached currency and re-defaults the rate; assigning
                // the same id does nothing.
                if (value != tran.CurrencyID.Value) // avoid unnecessary fetches
                {
                    tran.CurrencyID = value;
                    currency = null; // invalidate composite reference
                    defaultExchangeRate();
                }
            }
        }

        /// <summary>
        /// Acts only when a supplier is set. When both the supplier's currency and the
        /// transaction's currency exist, it takes the buying rate for Date from the supplier
        /// currency's rate table; otherwise it uses 1. The else binds to the inner if.
        /// </summary>
        private void defaultExchangeRate()
        {
            if (Supplier != null)
                if (Supplier.Currency != null && Currency != null)
                    ExchangeRate = Supplier.Currency.Rates[Date].BuyingRate;
                else ExchangeRate = 1;
        }

        /// <summary>
        /// Links the row to its source document through InvNumKey.
        /// </summary>
        internal override void SetDocumentKey(long id)
        {
            tran.InvNumKey = id;
        }


        /// <summary>
        /// Replaces the G/L account with the supplier group's control account when the group has
        /// one; Account must be a Supplier here.
        /// </summary>
        protected internal override void OnOverrideControlAccount(GLTransaction glTran)
        {
            Supplier supp = Account as Supplier;
            if (supp.Group != null && supp.Group.ControlAccountID != 0) glTran.AccountID = supp.Group.ControlAccountID;
        }

        protected internal override void OnOverrideTaxControlAccount(TransactionCode tranCode, GLTransaction glTran)
        {
            glTran.AccountID = getTaxAccountID(tranCode);
        }

        /// <summary>
        /// An override applies only when it is set and has a non-zero id.
        /// </summary>
        protected internal override void OnOverrideCreditAccount(GLTransaction glTran)
        {
            if (OverrideCreditAccount != null && OverrideCreditAccount.ID != 0) glTran.AccountID = OverrideCreditAccount.ID;
        }

        protected internal override void OnOverrideDebitAccount(GLTransaction glTran)
        {
            if (OverrideDebitAccount != null && OverrideDebitAccount.ID != 0) glTran.AccountID = OverrideDebitAccount.ID;
        }

        /// <summary>
        /// Picks the tax account in order of precedence: the supplier group's tax control account,
        /// then the code's tax account, then 0.
        /// </summary>
        private int getTaxAccountID(TransactionCode tranCode)
        {
            Supplier sup = Account as Supplier;
            if (sup.Group != null && sup.Group.TaxControlAccountID != 0) return sup.Group.TaxControlAccountID;
            else if (tranCode != null) return tranCode.TaxAccountID;
            else return 0;
        }


        /// <summary>
        /// Stored rounded to currency units, and fcQueue marks home as assigned so tax conversions
        /// treat home as the source. A zero amount is replaced by a tiny value before calcAmounts
        /// derives the other side.
        /// </summary>
        public override double Amount
        {
            get
            {
                return amount;
            }
            set
            {
                // We affect home currency always
                amount = Utils.CurrencyRound(value); // ensure only currency units are maintained
                fcQueue.Enqueue(FcCalcElement.Amount);
                if (amount == 0) amount = 0.00000000123; // by-pass invalid decimal sql error
                calcAmounts();
            }
        }

        public override double ForeignAmount
        {
            get
            {
                return foreignAmount;
            }
            set
            {
                // The foreign amount is stored unrounded; queueing ForeignAmount marks foreign as
                // an assigned source.
                fcQueue.Enqueue(FcCalcElement.ForeignAmount);
                foreignAmount = value;
                calcAmounts();
            }
        }

        /// <summary>
        /// The rate is read back rounded to EXCHANGE_RATE_PRECISION, the same precision
        /// setExchangeRate uses when storing it.
        /// </summary>
        protected override double getExchangeRate()
        {
            return Math.Round(tran.ExchangeRate.Value, Defaults.EXCHANGE_RATE_PRECISION);
        }


        /// <summary>
        /// Any rate other than 1 needs a currency; the value is validated and then rounded before
        /// it is stored.
        /// </summary>
        protected override void setExchangeRate(double value)
        {
            if (value != 1d)
            {
                if (Currency == null)
                    throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
            }
            TransactionBase.ValidateExchangeRate(value);
            tran.ExchangeRate = Math.Round(value, Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// Created lazily as an empty collection, so loops over the splits run zero times when none
        /// were added.
        /// </summary>
        public override SplitAllocationCollection SplitAllocations
        {
            get
            {
                if (splitAllocations == null) splitAllocations = new SplitAllocationCollection();
                return splitAllocations;
            }
        }

        public override AllocationCollection Allocations
        {
            get
            {
                if (allocations == null) allocations = new AllocationCollection(this);
                return allocations;
            }
        }

        internal override SplitTaxAllocationCollection SplitTaxAllocations
        {
            get
            {
                if (splitTaxAllocations == null) splitTaxAllocations = new SplitTaxAllocationCollection();
                return splitTaxAllocations;
            }
        }

        /// <summary>
        /// isnull turns a stored null into empty text; a DBNull result throws.
        /// </summary>
        internal override string GetAllocationData()
        {
            // query for the data
            object obj = DatabaseContext.ExecuteCommandScalar("Select isnull(cAllocs, '') from PostAP where AutoIdx = " + ID.ToString());

            if (obj == DBNull.Value) throw new EvolutionException("Allocation data could not be located.");

            return (string)obj;
        }

        /// <summary>
        /// Null or empty allocation text stores SQL NULL; otherwise single quotes are doubled. The
        /// invariant culture keeps the decimal separator a dot in the SQL for Outstanding and
        /// fForeignOutstanding.
        /// </summary>
        internal override void WriteAllocationData(string allocData, double outstanding, double foreignOutstanding)
        {
            string data = string.Empty;
            if (string.IsNullOrEmpty(allocData))
                data = string.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAP set cAllocs = Null, Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}", allocData, outstanding, foreignOutstanding, ID);
            else
                data = string.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAP set cAllocs = '{0}', Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}", allocData.Replace("'", "''"), outstanding, foreignOutstanding, ID);
            DatabaseContext.ExecuteCommandScalar(data);
        }


        /// <summary>
        /// Supplier transactions are credit-positive, which sets the direction for new
        /// transactions.
        /// </summary>
        public override bool IsDebitPositive
        {
            get { return false; }
        }

        internal override bool IsSplitTax
        {
            get { return isSplitTax; }
            set { isSplitTax = value; }
        }

        #endregion

        #region Statics
        public static DataTable List(string criteria)
        {
            return DBPostAP.List("", criteria);
        }

        /// <summary>
        /// Appends an AccountLink filter to the criteria. For example, "Outstanding &gt; 0" with
        /// account 12 becomes "Outstanding &gt; 0 and AccountLink = 12", and empty criteria become
        /// just "AccountLink = 12".
        /// </summary>
        public static DataTable List(AccountBase account, string criteria)
        {
            string strCriteria = criteria;
            if (strCriteria.Length > 0) strCriteria += " and ";
            strCriteria += string.Format("AccountLink = {0}", account.ID);
            return DBPostAP.List("", strCriteria);
        }

        public static long Find(string criteria)
        {
            return DBPostAP.GetID(criteria);
        }

        /// <summary>
        /// Builds the same AccountLink filter as List and returns the id of the matching row.
        /// </summary>
        public static long Find(AccountBase account, string criteria)
        {
            if (criteria.Length > 0) criteria += " and ";
            criteria += string.Format("AccountLink = {0}", account.ID);
            return Find(criteria);
        }

        #endregion
        #region ICloneable Members
        /// <summary>
        /// Blocked posting is allowed only when Credit rounds to zero at two decimals. For example,
        /// 0.004 is allowed but 0.01 is not.
        /// </summary>
        protected internal override bool OnAllowBlockedPosting()
        {
            return Math.Round(Credit, 2) == 0;
        }
        /// <summary>
        /// Makes a writable copy that becomes a new row: the row object is cloned, AutoIdx is reset
        /// to 0, and the allocation collections are nulled so the copy rebuilds them empty. Other
        /// cached references, such as supplier and code, are shared with the original.
        /// </summary>
        public override object Clone()
        {
            SupplierTransaction tranCpy = (SupplierTransaction)MemberwiseClone();
            tranCpy.readOnly = false;
            tranCpy.tran = (PostAPTrans)tran.Clone();
            tranCpy.allocations = null;
            tranCpy.splitAllocations = null;
            tranCpy.splitTaxAllocations = null;
            tranCpy.tran.AutoIdx = 0;
            return tranCpy;
        }

        /// <summary>
        /// Used by OnOverrideCreditAccount in postGL to replace the account chosen for that leg
        /// when it is set with a non-zero id.
        /// </summary>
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

        #endregion
    }
}
