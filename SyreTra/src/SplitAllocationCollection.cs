/*
 * The GL splits of a customer or supplier transaction (DrCrTransaction.SplitAllocations). The
 * transaction calculates all splits through the exchange rate, takes its amount from their totals
 * when it has splits, and checks before posting that the splits' converted amounts add up to its
 * net GL amount, moving a pure rounding difference onto the last split.
 */
using System;
using System.Collections;

namespace SyreTra
{
    /// <summary>
    /// A collection of <see cref="SplitAllocation"/> objects.
    /// </summary>
    public class SplitAllocationCollection : CollectionBase
    {
        /// <summary>
        /// Initializes a new instance of the SplitAllocationCollection class
        /// </summary>
        public SplitAllocationCollection()
        {
        }

        /// <summary>
        /// Gets the split at the given index.
        /// </summary>
        public SplitAllocation this[int index]
        {
            get { return (SplitAllocation)List[index]; }
        }

        /// <summary>
        /// Adds a split of the given tax exclusive home amount to a GL account.
        /// </summary>
        public SplitAllocation Add(GLAccount account, string description, double amount)
        {
            return AddSplit(account, description, null, null, amount);
        }

        /// <summary>
        /// Adds a split of the given tax exclusive home amount to a GL account and project.
        /// </summary>
        public SplitAllocation Add(GLAccount account, string description, Project project, double amount)
        {
            return AddSplit(account, description, null, project, amount);
        }

        /// <summary>
        /// Adds a split of the given tax exclusive home amount to a GL account, taxed at the given tax type.
        /// </summary>
        public SplitAllocation Add(GLAccount account, string description, TaxRate taxType, double amount)
        {
            return AddSplit(account, description, taxType, null, amount);
        }

        /// <summary>
        /// Adds a split of the given tax exclusive home amount to a GL account and project, taxed at the given tax type.
        /// </summary>
        public SplitAllocation Add(GLAccount account, string description, TaxRate taxType, Project project, double amount)
        {
            return AddSplit(account, description, taxType, project, amount);
        }

        /// <summary>
        /// Makes and adds a split. Inside the transactions the name SplitAllocation binds to the
        /// nested TransactionBase.SplitAllocation, the type they enumerate their splits as, so the
        /// splits are made of that type.
        /// </summary>
        private SplitAllocation AddSplit(GLAccount account, string description, TaxRate taxType, Project project, double amount)
        {
            SplitAllocation split = new TransactionBase.SplitAllocation();
            split.Account = account;
            if (!string.IsNullOrEmpty(description))
                split.Description = description;
            if (project != null)
                split.Project = project;
            split.TaxType = taxType;
            split.Amount = amount;
            List.Add(split);
            return split;
        }

        /// <summary>
        /// Sum of the splits' tax exclusive home amounts.
        /// </summary>
        public double TotalAmount
        {
            get
            {
                double total = 0;
                foreach (SplitAllocation split in List)
                    total += split.Amount;
                return total;
            }
        }

        /// <summary>
        /// Sum of the splits' tax exclusive foreign amounts.
        /// </summary>
        public double TotalForeignAmount
        {
            get
            {
                double total = 0;
                foreach (SplitAllocation split in List)
                    total += split.ForeignAmount;
                return total;
            }
        }

        /// <summary>
        /// Sum of the splits' home tax amounts.
        /// </summary>
        public double TotalTaxAmount
        {
            get
            {
                double total = 0;
                foreach (SplitAllocation split in List)
                    total += split.TaxAmount;
                return total;
            }
        }

        /// <summary>
        /// Sum of the splits' foreign tax amounts.
        /// </summary>
        public double TotalForeignTaxAmount
        {
            get
            {
                double total = 0;
                foreach (SplitAllocation split in List)
                    total += split.ForeignTaxAmount;
                return total;
            }
        }

        internal void CalcValues(double exchangeRate)
        {
            foreach (SplitAllocation split in List)
                split.CalcValues(exchangeRate);
        }

        internal void CalcTax()
        {
            foreach (SplitAllocation split in List)
                split.CalcTax();
        }

        internal void CalcTax(double exchangeRate)
        {
            foreach (SplitAllocation split in List)
                split.CalcTax(exchangeRate);
        }

        /// <summary>
        /// Compares the splits' absolute home and foreign totals with the amounts they must make up.
        /// A difference no larger than the rounding of the splits' conversions (half a currency
        /// unit per split) is moved onto the last split; a larger one is a real difference and is
        /// left to the caller's checks.
        /// </summary>
        internal void ValidateRounding(double amount, double foreignAmount)
        {
            if (Count == 0)
                return;

            double total = 0, foreignTotal = 0;
            foreach (SplitAllocation split in List)
            {
                total += Math.Abs(split.Amount);
                foreignTotal += Math.Abs(split.ForeignAmount);
            }

            double difference = RoundingDifference(Math.Abs(amount), total, Count);
            double foreignDifference = RoundingDifference(Math.Abs(foreignAmount), foreignTotal, Count);
            if (difference != 0 || foreignDifference != 0)
                this[Count - 1].AdjustRounding(difference, foreignDifference);
        }

        /// <summary>
        /// The difference between a target and a total when it lies within the rounding tolerance
        /// of the given number of converted values, else 0.
        /// </summary>
        internal static double RoundingDifference(double target, double total, int count)
        {
            double difference = Utils.CurrencyRound(target - total);
            double tolerance = count * 0.5 * Math.Pow(10, -Defaults.CURRENCY_PRECISION) + 1e-9;
            return Math.Abs(difference) <= tolerance ? difference : 0;
        }
    }
}
