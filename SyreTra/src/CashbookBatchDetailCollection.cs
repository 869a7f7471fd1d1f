/*
 * Holds the detail lines of one cashbook batch in the base class's InnerList, loading non-split
 * lines and split headers from the database when the batch already has an ID. Add and Remove both
 * raise CollectionChanged. Add also links each line to the owning batch, and Remove keeps
 * already-saved lines in deletedItems. Save writes each remaining line and then its split lines,
 * deletes the queued rows and clears the queue.
 */
using SyreTra.Internal;
using SyreTra.Internal.Database;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CashbookBatchDetailCollection : CollectionBase
    {
        public enum CashbookBatchDetailChangeAction { Added, Deleted }


        public class CashbookBatchDetailCollectionChangedEventArgs : EventArgs
        {
            public CashbookBatchDetail DetailRecord;
            public CashbookBatchDetailChangeAction Action;

            public CashbookBatchDetailCollectionChangedEventArgs(CashbookBatchDetail detailRecord, CashbookBatchDetailChangeAction action)
            {
                DetailRecord = detailRecord;
                Action = action;
            }
        }

        public delegate void CashbookBatchDetailChangedEventHandler(object sender, CashbookBatchDetailCollectionChangedEventArgs e);

        public event CashbookBatchDetailChangedEventHandler CollectionChanged;

        public void OnCollectionChanged(CashbookBatchDetailCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, e);
            }
        }

        private CashbookBatch owner;

        /// <summary>
        /// Array to hold all the loaded splits for a batch
        /// </summary>
        private ArrayList SplitsInnerList = new ArrayList();
        /// <summary>
        /// Saved lines removed from the collection, waiting for DeleteFinal in Save.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();

        internal CashbookBatchDetailCollection()
        {
        }

        internal CashbookBatchDetailCollection(CashbookBatch parentBatch)
        {
            owner = parentBatch;

            // A batch with ID 0 has not been saved, so there are no stored lines to load.
            if (owner.ID != 0)
            {
                loadCashbookBatchDetail();
            }
        }

        internal void updateOwner(CashbookBatch newOwner)
        {
            // Re-points every line at the new batch; through SetOwner this also reaches each
            // line's split lines.
            owner = newOwner;
            foreach (CashbookBatchDetail cashbookDetail in InnerList)
            {
                cashbookDetail.SetOwner(newOwner);
            }
        }

        private void loadCashbookBatchDetail()
        {
            try
            {
                InnerList.Clear();
                // Loads only split types 0 and 1 (non-split lines and split headers), ordered by
                // line ID. Type 2 split lines are loaded under their header by
                // loadCashbookSplitDetails.
                DataTable result = DBCbBatchLines.List(string.Empty, string.Format("{0} = {1} AND iSplitType IN (0,1) ", "iBatchesID", owner.ID), "idBatchLines");

                foreach (DataRow row in result.Rows)
                {
                    var line = new CashbookBatchDetail((int)row["idBatchLines"]);
                    // IsLoading stays true only while the line's splits are loaded and the line is
                    // added.
                    line.IsLoading = true;
                    line.SplitLines.updateOwner(owner);
                    line.SplitLines.loadCashbookSplitDetails(); // these should not be added to the inner list
                    Add(line);
                    line.IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public CashbookBatchDetail this[int index]
        {
            get { return (CashbookBatchDetail)InnerList[index]; }
            set { InnerList[index] = value; }
        }

        internal List<CashbookBatchDetail> GetSplitLines(int splitGroup)
        {
            var splitLines = new List<CashbookBatchDetail>();
            foreach (CashbookBatchDetail splitLine in SplitsInnerList)
            {
                if (splitLine.SplitGroup == splitGroup)
                    splitLines.Add(splitLine);
            }
            return splitLines;
        }

        #region Collection Methods

        public void Add(CashbookBatchDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail reference passed to cashbook batch detail collection Add method.");
            // SetOwner runs before the line is stored, so listeners of the Added event see a line
            // already linked to the batch and its default tax account.
            detailRecord.SetOwner(owner);

            InnerList.Add(detailRecord);
            OnCollectionChanged(new CashbookBatchDetailCollectionChangedEventArgs(detailRecord, CashbookBatchDetailChangeAction.Added));
        }

        /// <summary>
        /// This marks the record for deletion. The record will be deleted when it is
        /// commited
        /// </summary>
        /// <param name="detailRecord"></param>
        public void Remove(CashbookBatchDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to cashbook batch detail collection Remove method.");
            // Unsaved lines (ID 0) are simply dropped, while saved ones are kept for deletion at
            // Save. Removing a line that is not in the list still raises Deleted.
            InnerList.Remove(detailRecord);
            if (detailRecord.ID > 0)
                deletedItems.Add(detailRecord);

            OnCollectionChanged(new CashbookBatchDetailCollectionChangedEventArgs(detailRecord, CashbookBatchDetailChangeAction.Deleted));
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }
        #endregion

        #region Internal methods

        internal void Save()
        {

            // Each line is saved before its split lines. Deletions of removed rows run only after
            // all inserts and updates.
            foreach (CashbookBatchDetail item in this)
            {
                item.Save();
                item.SplitLines.Save();
            }

            foreach (CashbookBatchDetail item in deletedItems)
            {
                item.DeleteFinal();
            }

            deletedItems.Clear();
        }
        #endregion

    }
}
