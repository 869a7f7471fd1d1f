/*
 * The tax share of a taxed split (SplitAllocation with a tax type): while posting the tax leg,
 * the transaction records for each taxed split the tax account, the split's project and its home
 * tax amount, then posts one GL tax line per entry. CalcValues derives the foreign tax through the
 * transaction's exchange rate.
 */
using System;

namespace SyreTra
{
    /// <summary>
    /// A split of a transaction's tax to a tax account.
    /// </summary>
    public class SplitTaxAllocation
    {
        private GLAccount taxAccount;
        private Project project;
        private string description = string.Empty;
        private double amount;
        private double foreignAmount;
        private bool isProjectSet;
        private bool isDescriptionSet;

        internal SplitTaxAllocation(GLAccount taxAccount, Project project, double amount)
        {
            this.taxAccount = taxAccount;
            if (project != null)
            {
                this.project = project;
                this.isProjectSet = true;
            }
            this.amount = Utils.CurrencyRound(amount);
        }

        /// <summary>
        /// The GL tax account the tax is posted to.
        /// </summary>
        public GLAccount TaxAccount
        {
            get { return taxAccount; }
        }

        /// <summary>
        /// The project of the tax line.
        /// </summary>
        public Project Project
        {
            get { return project; }
        }

        /// <summary>
        /// The description of the tax line; when not set, the transaction's description is used.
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
        /// The tax amount in home currency.
        /// </summary>
        public double Amount
        {
            get { return amount; }
        }

        /// <summary>
        /// The tax amount in the transaction's currency.
        /// </summary>
        public double ForeignAmount
        {
            get { return foreignAmount; }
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
        /// Derives the foreign tax amount from the home amount through the exchange rate.
        /// </summary>
        internal void CalcValues(double exchangeRate)
        {
            foreignAmount = Utils.ToCurrencyRounded(amount, exchangeRate);
        }

        internal void AdjustRounding(double difference)
        {
            amount = Utils.CurrencyRound(amount + (amount < 0 ? -difference : difference));
        }
    }
}
