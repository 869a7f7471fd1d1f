/*
 * Holds the extra supplier costs attached to one purchase document. When the document is already
 * saved, the costs are loaded from the database, and removed costs are queued for deletion. Add
 * validates each cost and links it to the owner. Save writes every live cost and then deletes the
 * queued ones, so it must run once the owner has its database id. _Distribute spreads the cost
 * totals over the owner's detail lines in proportion to their exclusive values. A clone has no
 * owner until updateOwner is called, and ReadOnly blocks Add, Remove and Save.
 */
using System.Collections;
using System.Collections.Generic;

namespace SyreTra
{

    /// <summary>
    /// A collection of GRV miscellaneous costs added to a Purchase Order or Delivery Note.
    /// </summary>
    public class CostAllocationCollection : CollectionBase
    {

        /// <summary>
        /// Document whose LongID each cost is linked to; stays null in a collection made by the
        /// internal constructor until updateOwner sets it.
        /// </summary>
        private PurchasesDocumentBase owner;
        /// <summary>
        /// Costs taken out by Remove, kept so Save can delete their rows; Clear goes through
        /// CollectionBase and does not add to this list.
        /// </summary>
        private List<CostAllocation> deletedItems = new List<CostAllocation>();


        internal CostAllocationCollection()
            : base()
        {

        }


        public CostAllocationCollection(PurchasesDocumentBase document)
        {
            owner = document;

            // An unsaved document has no cost rows to read, so loading is skipped and the
            // collection starts empty.
            if (owner.IsSaved)
                loadCosts();

        }


        public bool ReadOnly { get; internal set; }


        private void loadCosts()
        {
            // Both lists are cleared before reading, so a reload drops unsaved additions and
            // pending removals; rows come back ordered by id.
            InnerList.Clear();
            deletedItems.Clear();

            foreach (CostAllocation cost in CostAllocation._Select(owner))
                InnerList.Add(cost);
        }


        public CostAllocation this[int index]
        {
            get
            {
                return (CostAllocation)InnerList[index];
            }
        }



        internal void Save()
        {
            checkReadOnly();

            foreach (CostAllocation cost in InnerList)
            {
                // Each cost is stamped again with the owner's LongID as it is at save time, not as
                // it was when the cost was added.
                cost.SetOwner(owner);
                cost.Save();
            }

            // Queued removals are deleted only after all live costs have been written.
            foreach (CostAllocation cost in deletedItems)
                cost.Delete();
        }


        private void checkReadOnly()
        {
            if (ReadOnly)
                throw new EvolutionException("Additional cost collection is read-only and cannot be modified.");
        }


        public void Add(CostAllocation costEntry)
        {
            checkReadOnly();

            // Validation needs a supplier, a reference and a description on the cost, so these
            // must be set before calling Add.
            costEntry.Validate();

            add(costEntry);

        }


        public CostAllocation Add(Supplier supplier, double amount, string reference, string description)
        {
            CostAllocation cost = new CostAllocation();

            // Supplier is set first because its setter may pull in a foreign currency and exchange
            // rate, which the Amount setter then uses to work out the foreign amount.
            cost.Supplier = supplier;
            cost.Currency = supplier.Currency;
            cost.Amount = amount;
            cost.Reference = reference;
            cost.Description = description;
            Add(cost);

            return cost;
        }


        public CostAllocation Add(Supplier supplier, double amount, double tax, TaxRate taxRate, string reference, string description)
        {
            // The tax rate is assigned last, and its setter recalculates the tax from the rate and
            // the Amount.
            CostAllocation cost = Add(supplier, amount, reference, description);
            cost.Tax = tax;
            cost.TaxRate = taxRate;

            return cost;
        }


        private void add(CostAllocation costEntry)
        {
            costEntry.SetOwner(owner);
            InnerList.Add(costEntry);
        }



        public void Remove(CostAllocation costEntry)
        {
            checkReadOnly();

            InnerList.Remove(costEntry);

            // The cost is queued even if it was never saved; its row goes only when Save runs.
            deletedItems.Add(costEntry);
        }


        protected override void OnClear()
        {
            base.OnClear();
        }


        public void RemoveAt(int index)
        {
            // Goes through Remove, so the cost is queued for deletion like any other removal.
            Remove(this[index]);
        }


        public double TotalAmount
        {
            get
            {
                double total = 0;
                foreach (CostAllocation costEntry in InnerList)
                    total += costEntry.Amount;

                return total;
            }
        }


        public double TotalAmountForeign
        {
            get
            {
                double total = 0;
                foreach (CostAllocation costEntry in InnerList)
                    total += costEntry.ForeignAmount;

                return total;
            }
        }


        /// <summary>
        /// For use when copying this invoice.
        /// </summary>
        internal CostAllocationCollection Clone()
        {
            // Built through the internal constructor, so the copy has no owner and no pending
            // deletions. Each cost is cloned, so the two collections share no records.
            CostAllocationCollection costs = new CostAllocationCollection();

            foreach (CostAllocation cost in this)
                costs.InnerList.Add(cost.Clone());                            

            return costs;
        }


        /// <summary>
        /// For use when copying this invoice.
        /// </summary>
        internal void updateOwner(PurchasesDocumentBase newOwner)
        {
            owner = newOwner;

            // Each cost is restamped with the new owner's LongID.
            foreach (CostAllocation cost in InnerList)
                cost.SetOwner(newOwner);
        }


        /// <summary>
        /// Works on remaining values. Each line gets its share of the cost still left, and that
        /// share and the line's value are subtracted before the next line. Example with lines of
        /// 600 and 400 and a cost of 50: the first line gets 600/1000*50=30, leaving a value of 400
        /// and a cost of 20. The second line gets 400/400*20=20, so the shares add up to the whole
        /// cost.
        /// </summary>
        public void _Distribute()
        {
            RecordBase.RejectNull(owner, "Additional cost collection requires an owner document to allow cost distribution.");

            double costLeft = TotalAmount;
            double costLeftForeign = TotalAmountForeign;

            double totalValueLeft = 0;
            double totalValueLeftForeign = 0;

            // Only lines with more than zero left to process count toward the base.
            foreach (OrderDetail detailLine in owner.Detail)
            {
                if (detailLine.TotalToProcessExcl > 0)
                {
                    totalValueLeft += detailLine.TotalToProcessExcl;
                    totalValueLeftForeign += detailLine.TotalToProcessExclForeign;
                }
            }

            // avoid a divide by zero error with a purchase order that only has direct general ledger lines
            if (totalValueLeft == 0)
                return;

            foreach (OrderDetail detailLine in owner.Detail)
            {
                if (detailLine.TotalToProcessExcl > 0)
                {
                    detailLine.TotalAdditionalCost = (detailLine.TotalToProcessExcl / totalValueLeft) * costLeft;
                    detailLine.TotalAdditionalCostForeign = totalValueLeftForeign == 0 ? 0 : (detailLine.TotalToProcessExclForeign / totalValueLeftForeign) * costLeftForeign;

                    totalValueLeft -= detailLine.TotalToProcessExcl;
                    totalValueLeftForeign -= detailLine.TotalToProcessExclForeign;
                    costLeft -= detailLine.TotalAdditionalCost;
                    costLeftForeign -= detailLine.TotalAdditionalCostForeign;           
                }
            }

            // The distributed totals are recorded on the owner as a fixed split amount.
            owner.GRVSplitFixedCost = true;

            owner.GRVSplitFixedAmount = TotalAmount;
            owner.GRVSplitFixedAmountForeign = TotalAmountForeign;

        }

    }
}
