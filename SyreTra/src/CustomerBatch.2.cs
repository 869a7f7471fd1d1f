using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CustomerBatch : BatchBase
    {

        public CustomerBatch()
            : base()
        { }

        public CustomerBatch(Int32 id)
            : base(id) { }

        public CustomerBatch(string batchNumber)
            : base(batchNumber) { }

        public CustomerBatch(string batchNumber, string batchRef)
            : base(batchNumber, batchRef) { }

        /// <summary>
        /// Searches for a AR batch matching the criteria string.
        /// </summary>
        /// <param name="criteria">SQL filter string used to match records.</param>
        /// <returns>ID of the matching batch on success. If the search succeeded but no batch was found -1 is returned. Otherwise an exception is thrown.</returns>
        public static new Int32 Find(string criteria)
        {
            // The module filter is prepended so every search through this class is limited to
            // receivables batches; the caller's criteria is appended unchanged, so an empty
            // criteria leaves a trailing "and" in the filter.
            return BatchBase.Find(string.Format("iDCModule = {0} and " + criteria, (int)DCModules.ARAP));
        }

        /// <summary>
        /// Searches for an AR batch by the given number.
        /// </summary>
        /// <param name="number">Batch number of the AR batch to be matched.</param>
        /// <returns>ID of the matching batch on success. If the search succeeded but no batch was found -1 is returned. Otherwise an exception is thrown.</returns>
        public static Int32 FindByNumber(string number)
        {
            // Single quotes are doubled so a batch number containing an apostrophe stays inside
            // the SQL string literal, e.g. O'Neil becomes O''Neil.
            return CustomerBatch.Find(String.Format("cBatchNo = '{0}'", number == null ? null : number.Replace("'", "''")));
        }

        /// <summary>
        /// Gets an AR batch by the specified ID.
        /// </summary>
        /// <param name="id">ID of the batch to be retrieved.</param>
        /// <returns>An AR batch object on success. If no batch matching the given ID was found null is returned. Otherwise an exception is thrown.</returns>
        public static CustomerBatch Get(Int32 id)
        {
            // The module condition is part of the lookup, so an ID that belongs to a batch of
            // another module gives -1 here and Get returns null.
            Int32 foundId = DBARAPBatches.GetID(string.Format("idARAPBatches = {0} and iDCModule = {1}", id, (int)DCModules.ARAP));
            if (foundId == -1)
                return null;

            return new CustomerBatch(foundId);
        }

        /// <summary>
        /// Gets a DataTable containing the list of AR batches matching the criteria.
        /// </summary>
        /// <param name="criteria">SQL filter string used to match records.</param>
        /// <returns>A DataTable object.</returns>
        public static DataTable List(string criteria)
        {
            // Restricts to customer batches; the caller's criteria are joined in brackets, and a
            // null criteria throws on the Length check.
            string moduleFilter = string.Format("iDCModule = {0}", (int)DCModule.Customer);
            return DBARAPBatches.List(string.Empty, criteria.Length == 0 ? moduleFilter : moduleFilter + " and (" + criteria + ")");
        }

        protected internal override void Initialise()
        {
            base.Initialise();
            this.Description = "Accounts Receivable Batch";
        }

        public override bool IsPartialProcessingAllowed
        {
            get
            {
                return false;
            }
        }

        #region DBTransactionBaseStuff

        protected internal override void BeforeSave()
        {
            DBARAPBatchDefaults SASettings = Defaults.ARBatchDefaults;

            CODE_BASE = "NextARBatch";
            REF_BASE = "NextARBatchRef";

            // The description and agent are checked before any number is generated, so a rejected
            // save does not take a value from the auto-number sequences.
            RejectEmpty(this.Description, "A customer batch requires a description.");
            RejectNull(this.CreatedAgent, "A customer batch requires an agent.");

            // The duplicate check runs only for unsaved batches with a number the caller supplied;
            // a batch already saved keeps its number without being compared again.
            if (!this.IsSaved && !string.IsNullOrEmpty(this.BatchNo))
                RejectDuplicate(CustomerBatch.FindByNumber(this.BatchNo), string.Format("Customer batch number '{0}' already exists.", this.BatchNo));

            //Convert the reference into something that has been pulled from the database increment.
            if (SASettings.bAutoRefNumbers && (!this.IsSaved || string.IsNullOrEmpty(this.Reference)))
            {
                // When auto references are on, a new reference is drawn for a new batch, and for a
                // saved batch only when it has none (posting clears it).
                this.Reference = this.Reference = ReferenceManager.Generate(REF_BASE, SASettings.cAutoRefNumPrefix, SASettings.iAutoRefNumPadLength);
            }

            //Convert this number into something that has been pulled from the database increment.
            if (!this.IsSaved && string.IsNullOrEmpty(this.BatchNo) && SASettings.bAutoNumbers)
            {
                this.BatchNo = ReferenceManager.Generate(CODE_BASE, SASettings.cAutoNumPrefix, SASettings.iAutoNumPadLength);
            }

            // This check comes after auto-numbering, so it fails only when no number was supplied
            // and auto-numbering is off.
            RejectEmpty(this.BatchNo, "A customer batch requires a batch number.");

            // A blank original takes the current value; one already set is kept as it is.
            OriginalBatchNo = String.IsNullOrEmpty(OriginalBatchNo) ? this.BatchNo : OriginalBatchNo;
            OriginalDescription = String.IsNullOrEmpty(OriginalDescription) ? this.Description : OriginalDescription;

            // Split lines follow the batch tax mode only when both contra split and tax entry on
            // the split are allowed; otherwise they are always entered exclusive.
            if (AllowGLContraSplit && EnterTaxOnGlContraSplit)
            {
                EnterSplitLinesExclusive = this.TaxMode == SyreTra.TaxMode.Exclusive ? true : false;
            }
            else
            {
                EnterSplitLinesExclusive = true;
            }
        }

        #endregion
        #region POSTING

        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {

        }

        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {

        }
        #endregion

        protected override void BeforePostDetail(BatchBase batchBase, CancelEventArgs e)
        {

        }
    }
}
