/*
 * The tax shares of a transaction's taxed splits (DrCrTransaction.SplitTaxAllocations), filled
 * while the tax leg is posted. ValidateRounding moves a pure rounding difference between the
 * entries' home total and the tax they must make up onto the last entry.
 */
using System;
using System.Collections;

namespace SyreTra
{
    /// <summary>
    /// A collection of <see cref="SplitTaxAllocation"/> objects.
    /// </summary>
    public class SplitTaxAllocationCollection : CollectionBase
    {
        /// <summary>
        /// Initializes a new instance of the SplitTaxAllocationCollection class
        /// </summary>
        public SplitTaxAllocationCollection()
        {
        }

        /// <summary>
        /// Gets the entry at the given index.
        /// </summary>
        public SplitTaxAllocation this[int index]
        {
            get { return (SplitTaxAllocation)List[index]; }
        }

        /// <summary>
        /// Adds the home tax amount of a split, posted to the given tax account and project.
        /// </summary>
        internal SplitTaxAllocation Add(GLAccount taxAccount, Project project, double amount)
        {
            SplitTaxAllocation split = new SplitTaxAllocation(taxAccount, project, amount);
            List.Add(split);
            return split;
        }

        /// <summary>
        /// Compares the entries' absolute home total with the tax they must make up; a difference
        /// within the rounding of the entries' conversions is moved onto the last entry.
        /// </summary>
        internal void ValidateRounding(double amount, double foreignAmount)
        {
            if (Count == 0)
                return;

            double total = 0;
            foreach (SplitTaxAllocation split in List)
                total += Math.Abs(split.Amount);

            double difference = SplitAllocationCollection.RoundingDifference(Math.Abs(amount), total, Count);
            if (difference != 0)
                this[Count - 1].AdjustRounding(difference);
        }
    }
}
