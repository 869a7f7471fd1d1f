/*
 * Abstract base for debit/credit transactions that keep a home amount, a foreign amount and an
 * exchange rate in step. Subclasses supply the stored values and the account overrides through the
 * abstract members. This class records in a two-item fcQueue which of amount, foreign amount and
 * rate have been entered, and calcAmounts recomputes whichever one the queue does not hold. It
 * also derives signed maximum settlement amounts, compares the debit direction of two transactions
 * and clears tax on amounts that round to zero during validation.
 */
using System;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// <para>Derives: TransactionBase</para>
    /// Summary
    /// <list type="">
    /// <listheader><description>This class...</description></listheader>
    /// <item><description>is the base class for Cashbook, Debtor and Creditor transactions,</description></item>
    /// <item><description>is responsible for Debit/Credit/Foreign Debit/Foreign Credit and Balance Outstanding calculations,</description></item>
    /// <item><description>hooks up tax, currency an settlement terms for sub-classes,</description></item>
    /// <item><description>hooks up allocation collections,</description></item>
    /// <item><description>exposes methods that are to be overridden by Cashbook, Debtor and Creditor classes to override Debit and Credit Accounts,</description></item>
    /// </list>
    /// </summary>
    public abstract class DrCrTransaction : TransactionBase, ICloneable
    {
    #region Locals...

        internal bool RequiresTaxRate = true;

        protected Branch branch;
        protected internal TransactionCodeBase tranCode;
        protected internal TaxRate taxType;
        protected internal Project project;
        protected internal SettlementTerms settlementTerms;
        protected internal GLAccount ovrDebitAccount;
        protected internal GLAccount ovrCreditAccount;

        /// <summary>
        /// Raw values behind the abstract amount properties; amount is the home-currency figure and
        /// foreignAmount the same value in the transaction currency, which calcAmounts keeps
        /// consistent through the exchange rate.
        /// </summary>
        protected double amount;
        protected double foreignAmount;
        protected double tax;
        protected double foreignTax;
        protected double glDebit;
        protected double glCredit;
        protected double glForeignDebit;
        protected double glForeignCredit;
        protected Currency currency;
        protected internal bool isSplitTax;

        protected internal SplitAllocationCollection splitAllocations;
        protected internal AllocationCollection allocations;
        protected internal SplitTaxAllocationCollection splitTaxAllocations;

        public enum FcCalcElement { Amount, ForeignAmount, ExchangeRate };
        /// <summary>
        /// Tracks which of the three foreign-currency elements have been entered; it is created
        /// with a limit of 2, and calcAmounts treats the element it does not contain as the one to
        /// derive.
        /// </summary>
        protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);

        /// <summary>
        /// Hooks through which each subclass substitutes its own control, tax control, debit and
        /// credit accounts on the general ledger lines.
        /// </summary>
        protected internal abstract void OnOverrideControlAccount(GLTransaction glTran);
        protected internal abstract void OnOverrideTaxControlAccount(TransactionCode tranCode, GLTransaction glTran);
        protected internal abstract void OnOverrideDebitAccount(GLTransaction glTran);
        protected internal abstract void OnOverrideCreditAccount(GLTransaction glTran);

    #endregion Locals...

    #region Construction...

        protected DrCrTransaction()
        {
        }

    #endregion Construction...

    #region Properties & Methods...

        internal bool SuppressForeignCalculation { get; set; }

        public abstract double Amount { get; set; }

        public double ExchangeRate
        {
            get { return getExchangeRate(); }
            set
            {
                // The rate is queued before it is stored, so calcAmounts counts it as entered and
                // recalculates an amount rather than the rate itself.
                fcQueue.Enqueue(FcCalcElement.ExchangeRate);
                setExchangeRate(value);
                calcAmounts();
            }
        }

        public abstract double ForeignDebit { get; }
        public abstract double ForeignCredit { get; }
        public abstract double ForeignTax { get; set; }
        public abstract double ForeignAmount { get; set; }

        public abstract double Outstanding { get; internal set; }

        public abstract double ForeignOutstanding { get; internal set; }

        /// <summary>
        /// The R amount for which the transaction can be settled i.e.
        /// an invoice for 100.00 can be settled for 100.00, not -100.00 
        /// and a credit/payment should always be 0.00<=x<=-100.00
        /// </summary>
        public double MaxOutstanding
        {
            get
            {
                // Signed so that a settlement never exceeds the original in either direction: with
                // IsDebitPositive true, a debit of 100 gives 100 and a credit of 100 (Debit 0)
                // gives -100; when IsDebitPositive is false the signs flip.
                return Utils.CurrencyRound
                    (
                    this.Debit > 0 ? (this.IsDebitPositive ? Debit : -Debit) : (this.IsDebitPositive ? -Credit : Credit)
                    );
            }
        }

        /// <summary>
        /// The Foreign Amount for which the transaction can be settled i.e.
        /// an invoice for 100.00 can be settled for 100.00, not -100.00 
        /// and a credit/payment should always be 0.00<=x<=-100.00
        /// </summary>
        public double MaxForeignOutstanding
        {
            get
            {
                // Applies the same rule as MaxOutstanding to ForeignDebit and ForeignCredit, so
                // foreign settlements use the transaction currency's figures.
                return Utils.CurrencyRound
                    (
                    this.ForeignDebit > 0 ? (this.IsDebitPositive ? ForeignDebit : -ForeignDebit) : (this.IsDebitPositive ? -ForeignCredit : ForeignCredit)
                    );
            }
        }

        public bool IsDebit
        {
            get { return this.isDebitTrans; }
            internal set { this.isDebitTrans = value; }
        }

        internal bool IsForeignTransaction
        {
            // A currency ID of 0 marks a home-currency transaction.
            get { return this.CurrencyID > 0; }
        }

        internal static bool AreOpposite(DrCrTransaction tranA, DrCrTransaction tranB)
        {
            // True only when exactly one of the two transactions is a debit.
            return (tranA.IsDebit && !tranB.IsDebit) ||
                (!tranA.IsDebit && tranB.IsDebit);
        }

        internal bool IsOpposite(DrCrTransaction tran)
        {
            return AreOpposite(this, tran);
        }

        public abstract SplitAllocationCollection SplitAllocations { get; }
        public abstract AllocationCollection Allocations { get; }

        internal abstract SplitTaxAllocationCollection SplitTaxAllocations { get; }

        internal bool IsSplitAllocations
        {
            // Needs the subclass to return a collection rather than null; any entry at all counts
            // as split.
            get { return this.SplitAllocations.Count > 0; }
        }

        internal bool IsSplitTaxAllocations
        {
            get { return this.SplitTaxAllocations.Count > 0; }
        }

        public abstract bool IsDebitPositive { get; }

        internal abstract bool IsSplitTax { get; set; }

        protected abstract double getExchangeRate();
        protected abstract void setExchangeRate(double value);
        public abstract Currency Currency { get; internal set; }
        public abstract int CurrencyID { get; internal set; }
        public abstract SettlementTerms SettlementTerms { get; set; }
        public abstract int SettlementTermsID { get; set; }
        public abstract override Branch Branch { get; }
        public abstract override int BranchID { get; }

        /// <summary>
        /// This is a MYOB AE compatibility method...
        /// </summary>
        internal abstract void PostExchangeRateAdjustment();
        internal abstract string GetAllocationData();
        internal abstract void WriteAllocationData(string allocData, double outstanding, double foreignOutstanding);

        public override bool Validate()
        {
            base.Validate();

            //  AE::1.32: Unrounded Amounts can be out of balance when they have a tax amount.
            if (this.Tax != 0d && Utils.CurrencyCompareAbs(Amount, Tax) <= 0)
            {
                // Reached only when tax is nonzero and CurrencyCompareAbs(Amount, Tax) is at most
                // 0; if the amount also rounds to zero, the foreign amount is set to it and both
                // taxes are cleared, so no tax is left on a zero transaction.
                if (Utils.CurrencyRound(Amount) == 0)
                {
                    ForeignAmount = Amount;
                    ForeignTax = Tax = 0d;
                }
            }

            return true;
        }

        /// <summary>
        /// This method creates a clone of the transaction only with the lines of
        /// the transaction copied. The callee is responsible for ensuring q decent balance.
        /// This means the caller must ensure at least on debit and one credit line are added
        /// in order for the transaction object as a whole to be saved.
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

    #region private methods...

        protected void calcAmounts()
        {
            // With SuppressForeignCalculation set, nothing is derived and all three values stay as
            // entered.
            if (!SuppressForeignCalculation)
            {
            // The checks run in order: a missing Amount is derived from the foreign amount and the
            // rate, otherwise a missing ForeignAmount from the amount and the rate, otherwise the
            // rate from the two amounts. For example, if the queue holds ForeignAmount and
            // ExchangeRate, only amount is recalculated.
            if (!fcQueue.Contains(FcCalcElement.Amount))
                amount = Utils.FromCurrencyRounded(foreignAmount, ExchangeRate);

            else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
                foreignAmount = Utils.ToCurrencyRounded(amount, ExchangeRate);

            else if (!fcQueue.Contains(FcCalcElement.ExchangeRate))
            {
                    setExchangeRate(Utils.GetRate(amount, foreignAmount));
            }
        }
            // else we don't need to do anything.
        }

    #endregion private methods...

    #region override methods...

        public override string ToString()
        {
            // Gives the transaction code description and the amount in the current culture's
            // currency format with two decimals; without a code the base text is used.
            if (this.TransactionCode != null)
                return string.Format("{0}: {1:C2}", this.TransactionCode.Description, Amount);

            return base.ToString();
        }
    #endregion override methods...

    #endregion Properties & Methods...
    }
}
