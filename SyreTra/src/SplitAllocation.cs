/*
 * One GL split of a customer or supplier transaction: part of the transaction's net amount is
 * posted to another GL account, optionally with its own project, description and tax type.
 * Either the home or the foreign amount is entered; CalcValues derives the other one through the
 * transaction's exchange rate, the same way DrCrTransaction.calcAmounts does for the whole
 * transaction. Amounts are tax exclusive; CalcTax derives the split's tax from its tax type.
 */
using System;

namespace SyreTra
{
    /// <summary>
    /// A split amount allocation of a transaction to a GL account.
    /// </summary>
    public class SplitAllocation
    {
        private GLAccount account;
        private string description = string.Empty;
        private Project project;
        private TaxRate taxType;
        private double amount;
        private double foreignAmount;
        private double taxAmount;
        private double foreignTaxAmount;
        private bool isForeignAmountEntered;
        private bool isForeignTaxEntered;
        private bool isTaxEntered;
        private bool isTaxCalculated;
        private bool isProjectSet;
        private bool isDescriptionSet;

        /// <summary>
        /// Initializes a new instance of the SplitAllocation class
        /// </summary>
        public SplitAllocation()
        {
        }

        /// <summary>
        /// The GL account the split is posted to.
        /// </summary>
        public GLAccount Account
        {
            get { return account; }
            set { account = value; }
        }

        /// <summary>
        /// The description of the split's GL line; when not set, the transaction's description is used.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                description = value ?? string.Empty;
                isDescriptionSet = true;
            }
        }

        /// <summary>
        /// The project of the split's GL line; when not set, the transaction's project is used.
        /// </summary>
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                isProjectSet = true;
            }
        }

        /// <summary>
        /// The tax type charged on the split; null when the split carries no tax.
        /// </summary>
        public TaxRate TaxType
        {
            get { return taxType; }
            set { taxType = value; }
        }

        /// <summary>
        /// The tax exclusive split amount in home currency.
        /// </summary>
        public double Amount
        {
            get { return amount; }
            set
            {
                amount = Utils.CurrencyRound(value);
                isForeignAmountEntered = false;
            }
        }

        /// <summary>
        /// The tax exclusive split amount in the transaction's currency.
        /// </summary>
        public double ForeignAmount
        {
            get { return foreignAmount; }
            set
            {
                foreignAmount = Utils.CurrencyRound(value);
                isForeignAmountEntered = true;
            }
        }

        /// <summary>
        /// The split's tax in home currency. Setting it overrides the tax calculated from the tax type.
        /// </summary>
        public double TaxAmount
        {
            get { return taxAmount; }
            set
            {
                taxAmount = Utils.CurrencyRound(value);
                isForeignTaxEntered = false;
                isTaxEntered = true;
            }
        }

        /// <summary>
        /// The split's tax in the transaction's currency. Setting it overrides the tax calculated from the tax type.
        /// </summary>
        public double ForeignTaxAmount
        {
            get { return foreignTaxAmount; }
            set
            {
                foreignTaxAmount = Utils.CurrencyRound(value);
                isForeignTaxEntered = true;
                isTaxEntered = true;
            }
        }

        internal bool IsProjectSet
        {
            get { return isProjectSet; }
        }

        internal bool IsDescriptionSet
        {
            get { return isDescriptionSet; }
        }

        /// <summary>
        /// True once the split's tax is known: entered through TaxAmount/ForeignTaxAmount or
        /// calculated by CalcTax.
        /// </summary>
        internal bool IsTaxSet
        {
            get { return isTaxEntered || isTaxCalculated; }
        }

        /// <summary>
        /// Derives the amount that was not entered (home or foreign) through the exchange rate.
        /// </summary>
        internal void CalcValues(double exchangeRate)
        {
            if (isForeignAmountEntered)
                amount = Utils.FromCurrencyRounded(foreignAmount, exchangeRate);
            else
                foreignAmount = Utils.ToCurrencyRounded(amount, exchangeRate);
        }

        /// <summary>
        /// Calculates the home and foreign tax from the tax type on the home and foreign amounts;
        /// an entered tax is kept.
        /// </summary>
        internal void CalcTax()
        {
            if (isTaxEntered)
                return;

            isTaxCalculated = true;
            if (taxType == null)
            {
                taxAmount = foreignTaxAmount = 0;
                return;
            }

            taxAmount = Utils.CurrencyRound(Utils.CalcTaxFromExcl(amount, taxType.Rate));
            foreignTaxAmount = Utils.CurrencyRound(Utils.CalcTaxFromExcl(foreignAmount, taxType.Rate));
        }

        /// <summary>
        /// Calculates the tax on the entered side (or takes the entered tax) and derives the other
        /// side's tax through the exchange rate.
        /// </summary>
        internal void CalcTax(double exchangeRate)
        {
            if (isTaxEntered)
            {
                if (isForeignTaxEntered)
                    taxAmount = Utils.FromCurrencyRounded(foreignTaxAmount, exchangeRate);
                else
                    foreignTaxAmount = Utils.ToCurrencyRounded(taxAmount, exchangeRate);
                return;
            }

            isTaxCalculated = true;
            if (taxType == null)
            {
                taxAmount = foreignTaxAmount = 0;
                return;
            }

            if (isForeignAmountEntered)
            {
                foreignTaxAmount = Utils.CurrencyRound(Utils.CalcTaxFromExcl(foreignAmount, taxType.Rate));
                taxAmount = Utils.FromCurrencyRounded(foreignTaxAmount, exchangeRate);
            }
            else
            {
                taxAmount = Utils.CurrencyRound(Utils.CalcTaxFromExcl(amount, taxType.Rate));
                foreignTaxAmount = Utils.ToCurrencyRounded(taxAmount, exchangeRate);
            }
        }

        /// <summary>
        /// Moves a rounding difference onto the split, keeping the sign of its amounts.
        /// </summary>
        internal void AdjustRounding(double difference, double foreignDifference)
        {
            amount = Utils.CurrencyRound(amount + (amount < 0 ? -difference : difference));
            foreignAmount = Utils.CurrencyRound(foreignAmount + (foreignAmount < 0 ? -foreignDifference : foreignDifference));
        }
    }
}
