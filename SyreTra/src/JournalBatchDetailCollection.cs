/*
 * Holds a batch's detail lines in memory and writes them back when the batch is saved. When the
 * collection is created for a saved batch, it loads that batch's lines in key order. Add and
 * Remove set ownership, queue removed saved lines for deletion and raise CollectionChanged. Save
 * writes the remaining lines before it deletes the queued ones.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Database = SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JournalBatchDetailCollection : CollectionBase
    {
        /// <summary>
        /// Batch whose ID is used to load the lines and which is assigned to every added line.
        /// </summary>
        JournalBatch owner;

        #region Events
        public enum JournalBatchDetailChangeAction { Added, Deleted }

        public class JournalBatchDetailCollectionChangedEventArgs : EventArgs
        {
            public JournalBatchDetail DetailRecord;
            public JournalBatchDetailCollection.JournalBatchDetailChangeAction Action;

            public JournalBatchDetailCollectionChangedEventArgs(JournalBatchDetail detailRecord, JournalBatchDetailCollection.JournalBatchDetailChangeAction action)
            {
                this.DetailRecord = detailRecord;
                this.Action = action;
            }
        }

        public event JournalBatchDetailChangedEventHandler CollectionChanged;
        public delegate void JournalBatchDetailChangedEventHandler(object sender, JournalBatchDetailCollectionChangedEventArgs e);

        public void OnCollectionChanged(JournalBatchDetailCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                //if someone is listening to our event raise it
                CollectionChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Removed lines that already have a database row; Save deletes them and then empties the
        /// list.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();


        #region Constructors
        internal JournalBatchDetailCollection()
        {
        }

        /// <summary>
        /// Creates dtl rec collection linked to specified batch and loads values from DB
        /// </summary>
        /// <param name="parentBatch"></param>
        internal JournalBatchDetailCollection(JournalBatch parentBatch)
        {
            owner = parentBatch;
            // A new batch has ID 0 and therefore no stored lines, so no query is made.
            if (owner.ID != 0)
            {
                loadJournalBatchDetail();
            }
        }

        internal void updateOwner(JournalBatch newOwner)
        {
            owner = newOwner;
            foreach (JournalBatchDetail detail in this.InnerList)
            {
                detail.SetOwner(newOwner);
            }

        }

        #endregion

        #region Internal methods
        private void loadJournalBatchDetail()
        {
            try
            {
                InnerList.Clear();
                // Selects the lines whose iBatchesID matches the owner, ordered by idBatchLines.
                DataTable batchSet = Database.DBJrBatchLines.List(string.Empty, string.Format("{0} = {1}", "iBatchesID", owner.ID), "idBatchLines");

                foreach (DataRow ir in batchSet.Rows)
                {
                    JournalBatchDetail dtl = new JournalBatchDetail((int)ir["idBatchLines"]);
                    // IsLoading is true while Add raises its Added event for a line read from the
                    // database.
                    dtl.IsLoading = true;
                    this.Add(dtl);
                    dtl.IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        public JournalBatchDetail this[int index]
        {
            get { return (JournalBatchDetail)this.InnerList[index]; }
            set { this.InnerList[index] = value; }
        }

        #region methods ------ add, addrange, remove, removerange
        public void Add(JournalBatchDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail reference passed to batch detail collection Add method.");
            //can't do rejectUnsaved if parent id == 0 will trigger the error.
            detailRecord.SetOwner(owner);
            // SetOwner above makes the line's later save store this collection's batch ID.
            InnerList.Add(detailRecord);
            OnCollectionChanged(new JournalBatchDetailCollectionChangedEventArgs(detailRecord, JournalBatchDetailCollection.JournalBatchDetailChangeAction.Added));
        }

        public void Remove(JournalBatchDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to journal batch detail collection Remove method.");
            InnerList.Remove(detailRecord);
            // An unsaved line (ID 0) is simply dropped; a saved line is queued for deletion at the
            // next Save.
            if (detailRecord.ID > 0) deletedItems.Add(detailRecord);
            OnCollectionChanged(new JournalBatchDetailCollectionChangedEventArgs(detailRecord, JournalBatchDetailCollection.JournalBatchDetailChangeAction.Deleted));
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }
        #endregion

        internal void Save()
        {
            // Each remaining line is saved first, which inserts new lines and updates existing
            // ones; the queued lines are deleted after that.
            foreach (JournalBatchDetail detail in this.InnerList)
            {
                detail.Save();
            }

            foreach (JournalBatchDetail deleteddetail in deletedItems)
            {
                deleteddetail.DeleteFinal();
            }
            deletedItems.Clear();
        }


    }

}
