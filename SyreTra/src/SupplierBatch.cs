/*
 * Represents an accounts-payable transaction batch built on the shared batch base. Lookups add an
 * AP module filter to the criteria. Before each save the batch sets its counter names, checks its
 * description, agent and number, and fills in automatic reference and batch numbers from the AP
 * batch defaults. It also sets how GL contra split lines take tax. The GL posting and pre-detail
 * hooks are empty, and partial processing is never allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SupplierBatch : BatchBase
    {
        public SupplierBatch() { }
        public SupplierBatch(int id)
            : base(id)
        {
        }

        public SupplierBatch(string batchNumber)
            : base(batchNumber)
        {
        }

        public SupplierBatch(string batchNumber, string batchRef)
            : base(batchNumber, batchRef)
        {
        }

        /// <summary>
        /// Prefixes the module condition, so "cBatchNo = 'B1'" becomes "iDCModule = &lt;supplier
        /// value&gt; and cBatchNo = 'B1'"; the criteria must therefore be a non-empty condition.
        /// </summary>
        public static int Find(string criteria)
        {
            return BatchBase.Find(string.Format("iDCModule = {0} and " + criteria, (int)DCModule.Supplier));
        }

        public static int FindByNumber(string number)
        {
            return Find(string.Format("cBatchNo = '{0}'", (number ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns null both for a missing ID and for an ID that belongs to a batch of another
        /// module.
        /// </summary>
        public static SupplierBatch Get(int id)
        {
            int ID = DBARAPBatches.GetID(string.Format("idARAPBatches = {0} and iDCModule = {1}", id, (int)DCModule.Supplier));
            return (ID == -1 ? null : new SupplierBatch(ID));
        }

        public static DataTable List(string criteria)
        {
            string moduleFilter = string.Format("iDCModule = {0}", (int)DCModule.Supplier);
            return DBARAPBatches.List(string.Empty, (criteria.Length == 0 ? moduleFilter : moduleFilter + " and (" + criteria + ")"));
        }

        /// <summary>
        /// Sets the default description after the base initialisation, so it replaces whatever the
        /// base assigned.
        /// </summary>
        protected internal override void Initialise()
        {
            base.Initialise();
            Description = "Accounts Payable Batch";
        }

        public override bool IsPartialProcessingAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// The duplicate number check applies only to unsaved batches that already have a number.
        /// When enabled, an automatic reference is generated for an unsaved batch, or for a saved
        /// batch without one, while an automatic batch number is generated only for an unsaved
        /// batch without one. The number check comes after generation, so a blank number with
        /// auto-numbering off throws.
        /// </summary>
        protected internal override void BeforeSave()
        {
            DBARAPBatchDefaults defs = Defaults.APBatchDefaults;
            CODE_BASE = "NextAPBatch";
            REF_BASE = "NextAPBatchRef";

            RejectEmpty(this.Description, "A supplier batch requires a description.");
            RejectNull(this.CreatedAgent, "A supplier batch requires an agent.");

            if ((!this.IsSaved) && (!string.IsNullOrEmpty(BatchNo)))
                RejectDuplicate(FindByNumber(this.BatchNo), string.Format("Supplier batch number '{0}' already exists.", this.BatchNo));

            if (defs.bAutoRefNumbers && (!this.IsSaved || string.IsNullOrEmpty(Reference)))
                Reference = ReferenceManager.Generate(this.REF_BASE, defs.cAutoRefNumPrefix, defs.iAutoRefNumPadLength);

            if (!this.IsSaved && string.IsNullOrEmpty(BatchNo))
            {
                if (defs.bAutoNumbers)
                    BatchNo = ReferenceManager.Generate(this.CODE_BASE, defs.cAutoNumPrefix, defs.iAutoNumPadLength);
            }

            RejectEmpty(BatchNo, "A supplier batch requires a batch number.");
            OriginalBatchNo = string.IsNullOrEmpty(OriginalBatchNo) ? BatchNo : OriginalBatchNo;
            OriginalDescription = string.IsNullOrEmpty(OriginalDescription) ? Description : OriginalDescription;

            // Split lines are entered tax-exclusive unless both GL contra splitting and tax on
            // those splits are on; in that case they follow the batch's tax mode.
            if (AllowGLContraSplit && EnterTaxOnGlContraSplit)
                EnterSplitLinesExclusive = this.TaxMode == TaxMode.Exclusive;
            else
                EnterSplitLinesExclusive = true;
        }

        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
        }

        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
        }

        protected override void BeforePostDetail(BatchBase batchBase, CancelEventArgs e)
        {
        }
    }
}
