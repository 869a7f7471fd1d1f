using SyreTra.Internal.Database;
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Represents a supplier batch object
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SupplierBatch : BatchBase
    {
        /// <summary>
        /// Creates a new supplier batch object
        /// </summary>
        public SupplierBatch() { }

        /// <summary>
        /// Initializes a new supplier batch object using the supplied supplier batch id.
        /// </summary>
        /// <param name="id">Id of the supplier batch</param>
        public SupplierBatch(int id)
            : base(id) { }

        /// <summary>
        /// Initializes a new supplier batch object using the supplied batch number
        /// </summary>
        /// <param name="batchNumber">Batch number of the supplier batch</param>
        public SupplierBatch(string batchNumber)
            : base(batchNumber) { }

        /// <summary>
        /// Initializes a new supplier batch object using the supplied batch number and batch reference number
        /// </summary>
        /// <param name="batchNumber">Batch number of the supplier batch</param>
        /// <param name="batchRef">Batch reference of the supplier batch</param>
        public SupplierBatch(string batchNumber, string batchRef)
            : base(batchNumber, batchRef) { }

        #region Static Methods

        /// <summary>
        /// Gets the id of the supplier batch 
        /// </summary>
        /// <param name="criteria">Specifies the find criteria</param>
        /// <returns></returns>
        public static new int Find(string criteria)
        {
            // Always restricts to AP batches; the caller's criteria are joined with "and" without
            // brackets, so criteria containing "or" must bring their own brackets.
            return BatchBase.Find(String.Format("iDCModule = {0} and " + criteria, (int)DCModule.Supplier));
        }

        public static int FindByNumber(string number) {
            return Find(String.Format("cBatchNo = '{0}'", (number ?? String.Empty).Replace("'", "''")));
        }

        ///<summary>
        ///Gets a supplier batch object from the supplied supplier batch id.
        ///</summary>
        ///<param name="id">Specifies supplier batch id</param>
        ///<returns>supplier batch object, null otherwise</returns>
        public static SupplierBatch Get(int id)
        {
            // Checks the module as well, so an AR batch id returns null here instead of loading as
            // a supplier batch.
            int batchID = DBARAPBatches.GetID(String.Format("idARAPBatches = {0} and iDCModule = {1}", id, (int)DCModule.Supplier));
            if (batchID == -1)
                return null;
            else
                return new SupplierBatch(batchID);
        }

        /// <summary>
        /// Retrieves a table of a list of supplier batches.
        /// </summary>
        /// <returns>arap batch data table if successful, null otherwise</returns>
        public static DataTable List(string criteria)
        {
            // Restricts to supplier batches by the iDCModule value the batch base stores, and an
            // empty criteria string lists every supplier batch; a null criteria throws.
            return DBARAPBatches.List(string.Empty, String.Format("iDCModule = {0}", (int)DCModule.Supplier) + (criteria.Length == 0 ? String.Empty : " and (" + criteria + ")"));
        }

        #endregion

        protected internal override void Initialise()
        {
            base.Initialise();
            Description = "Accounts Payable Batch";
        }

        public override bool IsPartialProcessingAllowed {
            get {
                return false;
            }
        }

        protected internal override void BeforeSave()
        {
            DBARAPBatchDefaults defBatch = Defaults.APBatchDefaults;
            // These keys name the counters that ReferenceManager uses for AP batch numbers and
            // references.
            CODE_BASE = "NextAPBatch";
            REF_BASE = "NextAPBatchRef";

            RejectEmpty(Description, "A supplier batch requires a description.");
            RejectNull(CreatedAgent, "A supplier batch requires an agent.");

            // Only a new batch that already has a number is checked for duplicates; a saved batch
            // keeps its number.
            if((!IsSaved) && (!String.IsNullOrEmpty(BatchNo)))
                RejectDuplicate(FindByNumber(BatchNo), String.Format("Supplier batch number '{0}' already exists.", BatchNo));

            // With automatic references on, a reference is generated for a new batch, and for a
            // saved batch only when it has none (posting clears it); a saved reference is kept.
            if(defBatch.bAutoRefNumbers && ((!IsSaved) || String.IsNullOrEmpty(Reference)))
                Reference = ReferenceManager.Generate(REF_BASE, defBatch.cAutoRefNumPrefix, defBatch.iAutoRefNumPadLength);

            // A number is generated only for a new batch left blank; when auto numbering is off,
            // the empty check below throws.
            if((!IsSaved) && (String.IsNullOrEmpty(BatchNo)) && defBatch.bAutoNumbers)
                BatchNo = ReferenceManager.Generate(CODE_BASE, defBatch.cAutoNumPrefix, defBatch.iAutoNumPadLength);
            
            RejectEmpty(BatchNo, "A supplier batch requires a batch number.");

            // The first save records the number and description; on a later save, where they are
            // already set, they are kept.
            OriginalBatchNo = (String.IsNullOrEmpty(OriginalBatchNo) ? BatchNo : OriginalBatchNo);
            OriginalDescription = (String.IsNullOrEmpty(OriginalDescription) ? Description : OriginalDescription);

            // Split lines follow the batch tax mode only when both GL contra split options are on;
            // otherwise they are always entered exclusive of tax.
            if(AllowGLContraSplit && EnterTaxOnGlContraSplit)
                EnterSplitLinesExclusive = (this.TaxMode == TaxMode.Exclusive);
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
