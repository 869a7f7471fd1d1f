/*
 * Holds the lines of one warehouse transfer, loading them by the parent's ID and raising
 * CollectionChanged when a line is added or removed through Add or Remove. Removed lines that were
 * already saved wait in deletedItems until Save, which saves every remaining line first, then
 * calls DeleteFinal on each removed line and clears the list. updateOwner points the collection
 * and every line at a new parent, and Clone builds a copy of cloned lines with no owner, pending
 * deletions or handlers.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]//Auto for createobject
    public class WarehouseIBTLineCollection : CollectionBase, ICloneable
    {
        #region EVENT SUPPORT

        public delegate void WarehouseIBTLineChangedEventHandler(object sender, WarehouseIBTLineCollectionChangedEventArgs e);
        public event WarehouseIBTLineChangedEventHandler CollectionChanged;

        public void OnCollectionChanged(WarehouseIBTLineCollectionChangedEventArgs e)
        {
            // The event is raised only when at least one handler is attached.
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }

        //Action enum FOR RAISING THE EVENT (How the process changed!)
        public enum WarehouseIBTLineChangeAction
        {
            Added,
            Deleted
        }

        public class WarehouseIBTLineCollectionChangedEventArgs : EventArgs
        {
            //Use public for readability
            public WarehouseIBTLine IBTLineRecord;
            public WarehouseIBTLineChangeAction Action;
            public WarehouseIBTLineCollectionChangedEventArgs(WarehouseIBTLine ibtLineRecord, WarehouseIBTLineChangeAction action)
            {
                IBTLineRecord = ibtLineRecord;
                Action = action;
            }
        }
        #endregion
        private WarehouseIBT owner;
        /// <summary>
        /// Leaves owner null; Clone uses this, and any line later added here gets a null owner
        /// through SetOwner.
        /// </summary>
        internal WarehouseIBTLineCollection()
        {           
        }
        internal WarehouseIBTLineCollection(WarehouseIBT parentIBT)
        {
            this.owner = parentIBT;
            // A parent with ID 0 has no stored lines, so the collection starts empty.
            if (owner.ID != 0)
            {
                loadIBTDetail();
            }
        }

        /// <summary>
        /// For use at the time of a SqlSave after an AcceptChanges on the parent.
        /// </summary>
        /// <param name="newOwner">The new parent IBT record.</param>
        internal void updateOwner(WarehouseIBT newOwner)
        {
            owner = newOwner;
            foreach (WarehouseIBTLine batchDetailChild in InnerList)
            {
                batchDetailChild.SetOwner(newOwner);
            }
        }

        /// <summary>
        /// Receives only lines with an ID above 0; unsaved lines that are removed are simply
        /// dropped.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();

        private void loadIBTDetail()
        {
            try
            {
                InnerList.Clear();

                string criteria = String.Format(
                    "iWhseIBTID = {0}",
                    owner.ID);

                DataTable details = DBInterBranchTransferLine.List(String.Empty, criteria, "IDWhseIBTLines");

                // Rows are taken in ascending IDWhseIBTLines order, so lines are added in the
                // order they were stored.
                for (int i = 0; i < (details.Select(String.Empty, "IDWhseIBTLines")).Length; i++)
                {
                    DataRow row = details.Select(String.Empty, "IDWhseIBTLines")[i];
                    WarehouseIBTLine warehouseIBTLine = new WarehouseIBTLine(owner, (long)row["IDWhseIBTLines"]);
                    // The line is flagged as loading only for the duration of Add, which includes
                    // SetOwner and any CollectionChanged handlers.
                    warehouseIBTLine.IsLoading = true;
                    Add(warehouseIBTLine);
                    warehouseIBTLine.IsLoading = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public WarehouseIBTLine this[int index]
        {
            get { return (WarehouseIBTLine)InnerList[index]; }
            // Replaces the line directly, without SetOwner or a CollectionChanged event.
            set { InnerList[index] = value; }
        }

        /// <summary>
        /// Method for adding a WarehouseIBTLine to the WarehouseIBTLine collection within this IBT
        /// </summary>
        /// <param name="ibtLine">Warehouse transfer line being added</param>
        public void Add(WarehouseIBTLine ibtLine)
        {
            RecordBase.RejectNull(ibtLine, "Null warehouse transfer line reference passed to IBT line collection Add method.");
            // The owner is set before insertion, and the event follows it, so handlers see the
            // line already in the list.
            ibtLine.SetOwner(owner);
            InnerList.Add(ibtLine);
            OnCollectionChanged(new WarehouseIBTLineCollectionChangedEventArgs(ibtLine, WarehouseIBTLineChangeAction.Added));
        }


        internal void Save()
        {
            // Remaining lines are saved before removed lines are deleted, and the pending list is
            // cleared only after every deletion has run.
            foreach (WarehouseIBTLine line in this)
            {
                line.Save();
            }
            foreach (WarehouseIBTLine line in deletedItems)
            {
                line.DeleteFinal();
            }
            deletedItems.Clear();
        }

        public void Process()
        {
            foreach (WarehouseIBTLine line in this)
            {
                // Only lines still in the collection are processed, in list order.
                line.Process();
            }
        }

        public void Remove(WarehouseIBTLine detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to warehouseIBT batch detail collection Remove method.");

            InnerList.Remove(detailRecord);
            // The line is queued and the event raised whether or not it was found in the list.
            if (detailRecord.ID > 0)
            {
                deletedItems.Add(detailRecord);
            }

            //Raise the event
            OnCollectionChanged(new WarehouseIBTLineCollectionChangedEventArgs(detailRecord, WarehouseIBTLineChangeAction.Deleted));
        }

        public void RemoveAt(int index)
        {
            // Going through Remove means saved lines removed by index are still queued for
            // deletion; an index out of range throws from the indexer.
            this.Remove(this[index]);
        }

        public object Clone()
        {
            WarehouseIBTLineCollection newData = new WarehouseIBTLineCollection();

            foreach (WarehouseIBTLine item in this)
            {
                // Clones go straight into InnerList, bypassing Add, so no owner is set and no
                // event is raised.
                newData.InnerList.Add(item.Clone());
            }
            return newData;
        }
    }
}
