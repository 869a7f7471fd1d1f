/*
 * Holds the bin and quantity detail records of one order or invoice line (an OrderDetail).
 * Creating the collection for an unsaved line seeds one blank detail, and for a saved line it
 * loads the detail rows by line ID. Most operations (Save, Process, BinLocationContext, Detach,
 * owner updates) act only on the first detail, exposed as Single. The counts, totals and
 * state-filtered indexer look at every detail. Removing a detail validates it and queues it if it
 * was saved before, and Save writes Single first and then deletes the queued details.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a collection of order and invoice line items. Must be the same as the document.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class OrderLineDetailCollection : CollectionBase, ICloneable
    {
        #region Private members
        /// <summary>
        /// The document that owns this collection. MAy be null.
        /// </summary>
        protected internal OrderDetail owner;
        /// <summary>
        /// The document that owns this leaf. May be null.
        /// </summary>
        protected internal OrderBase document;
        /// <summary>
        /// Removed details that already had a database ID (LongID &gt; 0). Save finalises their
        /// deletion and then clears this list.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves owner and document null. Clone uses this constructor, and Add(OrderLineDetail)
        /// reads owner.IsLoading, so an owner must be set before details are added through it.
        /// </summary>
        internal OrderLineDetailCollection()
        {

        }

        internal OrderLineDetailCollection(OrderDetail parentDetail)
        {
            //Hook the document objects up.
            this.owner = parentDetail;

            // A line with LongID 0 and no details yet gets one detail with empty strings and
            // quantity 0. A saved line loads its details instead. An unsaved line never loads from
            // the database.
            if (owner.LongID.Equals(0) && this.IsEmpty())
            {
                //Its a new line, add a single OrderLineDetail record.
                OrderLineDetail lineDetail = new
                    OrderLineDetail(string.Empty, string.Empty, string.Empty, 0);
                // In this constructor only owner has been assigned, so the seeded detail receives
                // a null document until SetDocumentLineDetail or UpdateOwner is called on the
                // collection.
                lineDetail.SetDocumentLineDetail(document, owner);
                this.Add(lineDetail);
            }
            else if (!owner.LongID.Equals(0))
            {
                //Load the order line details from the database.
                this.LoadOrderLineDetail();
            }

        }


        private void LoadOrderLineDetail()
        {
            try
            {
                InnerList.Clear();
                // Rows are fetched by the owner's line ID with the list ordered by
                // core.idInvoiceLineDetails, then DataTable.Select sorts them again by
                // idInvoiceLineDetails. Each detail is fetched by its own ID and linked to owner
                // and document before it is added.
                foreach (System.Data.DataRow row in
                    DBInvoiceLineDetails.List(string.Empty,
                    string.Format("iLDInvoiceLineID = {0}", owner.LongID),
                    "core.idInvoiceLineDetails").Select(string.Empty, "idInvoiceLineDetails"))
                //order by must be core.idInvoiceLineDetails because this query is ambiguous
                {
                    OrderLineDetail lineDetail = new OrderLineDetail((long)row["idInvoiceLineDetails"]);
                    lineDetail.SetDocumentLineDetail(document, owner);
                    lineDetail.IsLoading = true;
                    Add(lineDetail);
                    lineDetail.IsLoading = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        /// <summary>
        /// Linear search by LongID. Returns null when no detail matches.
        /// </summary>
        internal OrderLineDetail getByID(long id)
        {
            foreach (OrderLineDetail order in this)
            {
                if (order.LongID == id)
                    return order;
            }
            return null;
        }

        internal OrderLineDetail this[int index]
        {
            get
            {
                return (OrderLineDetail)InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }

        internal OrderLineDetail this[
           DocumentState state, int index]
        {
            get
            {
                DocumentState currentState;
                int count = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    // Classifies each detail on the fly. For example Quantity 5 and Outstanding 0
                    // is Archived, 5 and 2 is PartiallyProcessed, 5 and 5 is Unprocessed. Quantity
                    // 0 with Outstanding 0 falls through to Unprocessed.
                    if (
                        lineDetail.Quantity != 0 &&
                        lineDetail.Outstanding == 0
                        )
                        currentState = DocumentState.Archived;
                    else if (lineDetail.Quantity != lineDetail.Outstanding)
                        currentState = DocumentState.PartiallyProcessed;
                    else
                        currentState = DocumentState.Unprocessed;

                    if (currentState.Equals(state))
                    {
                        // index counts only details in the requested state, so index 1 is the
                        // second matching detail. If there are too few matches the getter returns
                        // null.
                        if (count.Equals(index))
                        {
                            return lineDetail;
                        }
                        else
                        {
                            count++;
                        }
                    }
                }
                return null;
            }
        }
        internal OrderLineDetail Add(string binNumber, double quantity)
        {
            InventoryBin bin = new InventoryBin(binNumber);
            return Add(bin, quantity);
        }
        /// <summary>
        /// The returned detail is not in the collection if the owner cancels the add in
        /// BeforeAddLineDetail.
        /// </summary>
        internal OrderLineDetail Add(InventoryBin bin, double quantity)
        {
            OrderLineDetail lineDetail = new
                OrderLineDetail(string.Empty, bin.Name, string.Empty, quantity);
            Add(lineDetail);
            return lineDetail;
        }
        internal void Add(OrderLineDetail lineDetail)
        {
            //Ensure the record is not null.
            RecordBase.RejectNull(lineDetail,
                "Null line detail reference passed to order detail line collection Add method.");

            // ArrayList.Contains compares with Equals, so the same detail cannot be added twice.
            if (InnerList.Contains(lineDetail))
            {
                throw new InvalidOperationException("The line detail record is already part of the collection.");
            }
            // While the owner is loading, the BeforeAddLineDetail check is skipped. Otherwise the
            // owner can set Cancel, and the detail is then dropped without an exception or a
            // CollectionChanged event.
            if (!owner.IsLoading)
            {
                CancelEventArgs e = new CancelEventArgs();
                owner.BeforeAddLineDetail(lineDetail, e);
                if (e.Cancel)
                    return;
            }

            // Add to collection.
            InnerList.Add(lineDetail);
            // Raise collection changed event.
            OnCollectionChanged(new OrderLineDetailCollectionChangedEventArgs(lineDetail, OrderLineDetailChangeAction.Added));

        }

        internal void Remove(OrderLineDetail lineDetail)
        {
            //Ensure the record is not null.
            RecordBase.RejectNull(lineDetail,
                "Null line detail record reference passed to order detail line collection Remove method.");

            // Any processing shows as Outstanding being smaller than Quantity in magnitude, and
            // such a detail cannot be removed. For example Quantity -4 and Outstanding -1 gives 1
            // < 4 and throws. Absolute values make the check work for negative quantities as well.
            if (Math.Abs(lineDetail.Outstanding) < Math.Abs(lineDetail.Quantity))
            {
                throw new EvolutionException("A confirmed (or partially confirmed) line cannot be deleted.");
            }

            InnerList.Remove(lineDetail);
            // Unsaved details (LongID 0) are simply dropped. Saved ones wait here for DeleteFinal
            // in Save.
            if (lineDetail.LongID > 0)
            {
                {
                    //The record is already in our database, so mark it as deleted.
                    deletedItems.Add(lineDetail);
                }

            }

            //Raise collection changed event.
            OnCollectionChanged(new OrderLineDetailCollectionChangedEventArgs(lineDetail, OrderLineDetailChangeAction.Deleted));

        }

        internal void RemoveAll()
        {
            OnClear();
        }

        /// <summary>
        /// CollectionBase.Clear calls this override, which sends every detail through Remove so
        /// each one is validated and saved ones are queued. If a processed detail is met, the
        /// exception stops the loop and the details already removed stay removed.
        /// </summary>
        protected override void OnClear()
        {
            while (this.InnerList.Count > 0)
            {
                this.RemoveAt(0);
            }
        }
        internal void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }

        /// <summary>
        /// Only the first detail is detached, and nothing happens when the collection is empty.
        /// </summary>
        internal void Detach()
        {
            if (!IsEmpty())
            {
                this.Single.Detach();
            }
        }

        /// <summary>
        /// This property and the four counts below it give the number of details whose value is
        /// nonzero, not a sum. Negative values count as well.
        /// </summary>
        internal int OutstandingCount
        {
            get
            {
                int count = 0;
                foreach (object item in this)
                {
                    if (((OrderLineDetail)item).Outstanding != 0)
                        count++;
                }
                return count;
            }
        }

        internal int LastProcessCount
        {
            get
            {
                int count = 0;
                foreach (object item in this)
                {
                    if (((OrderLineDetail)item).LastProcess != 0)
                        count++;
                }
                return count;
            }
        }

        internal int ToProcessCount
        {
            get
            {
                int count = 0;
                foreach (object item in this)
                {
                    if (((OrderLineDetail)item).ToProcess != 0)
                        count++;
                }
                return count;
            }
        }

        internal int ReservedCount
        {
            get
            {
                int count = 0;
                foreach (object item in this)
                {
                    if (((OrderLineDetail)item).Reserved != 0)
                        count++;
                }
                return count;
            }
        }

        internal int ProcessedCount
        {
            get
            {
                int count = 0;
                foreach (object item in this)
                {
                    if (((OrderLineDetail)item).Processed != 0)
                        count++;
                }
                return count;
            }
        }


        /// <summary>
        /// This property and the totals below it add up the field over every detail, so an empty
        /// collection gives 0.
        /// </summary>
        internal double TotalOutstandingQuantity
        {
            get
            {
                double total = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    total += lineDetail.Outstanding;
                }
                return total;
            }
        }

        internal double TotalQuantity
        {
            get
            {
                double total = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    total += lineDetail.Quantity;
                }
                return total;
            }
        }

        internal double TotalLastProcessQuantity
        {
            get
            {
                double total = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    total += lineDetail.LastProcess;
                }
                return total;
            }
        }

        internal double TotalToProcessQuantity
        {
            get
            {
                double total = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    total += lineDetail.ToProcess;
                }
                return total;
            }
        }

        internal double TotalReservedQuantity
        {
            get
            {
                double total = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    total += lineDetail.Reserved;
                }
                return total;
            }
        }

        internal double TotalProcessedQuantity
        {
            get
            {
                double total = 0;
                foreach (OrderLineDetail lineDetail in this)
                {
                    total += lineDetail.Processed;
                }
                return total;
            }
        }
        internal BinLocationContext BinLocationContext
        {
            get
            {
                // return the bin loc curr.
                if (!IsEmpty())
                {
                    return Single.BinLocationContext;
                }

                return null;
            }
            // The setter writes to Single without checking it, so the collection must hold at
            // least one detail.
            set
            {
                Single.BinLocationContext = value;
            }
        }

        /// <summary>
        /// The first detail, or null when the collection is empty. Save, Process, Detach and the
        /// owner updates use only this item.
        /// </summary>
        protected internal OrderLineDetail Single
        {
            get
            {
                // Retreive single detail item if it exists..
                if (!IsEmpty())
                {
                    return (OrderLineDetail)InnerList[0];
                }
                return null;
            }
        }

        /// <summary>
        /// The first queued deletion, or null when nothing is queued.
        /// </summary>
        protected internal OrderLineDetail SingleDeleted
        {
            get
            {
                // Retreive single detail item if it exists..
                if (!this.IsDeletedEmpty())
                {
                    return (OrderLineDetail)this.deletedItems[0];
                }
                return null;
            }
        }

        protected internal bool IsEmpty()
        {
            if (this.InnerList.Count.Equals(0))
            {
                return true;
            }

            return false;
        }

        protected internal bool IsDeletedEmpty()
        {
            if (this.deletedItems.Count.Equals(0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when a first detail exists and it has both a document and a line detail set.
        /// </summary>
        protected internal bool IsOwnerSet()
        {
            if (IsEmpty())
            {
                return false;
            }
            if (Single.Document == null || Single.Detail == null)
            {
                return false;
            }

            return true;
        }

        protected internal void SetDocumentLineDetail(OrderBase document, OrderDetail detail)
        {
            this.owner = detail;
            this.document = document;
            Single.SetDocumentLineDetail(document, detail);
        }

        /// <summary>
        /// Takes the document from the new owner and relinks Single to both. Like
        /// SetDocumentLineDetail, it needs at least one detail to be present.
        /// </summary>
        internal void UpdateOwner(OrderDetail newOwner)
        {
            this.owner = newOwner;
            this.document = newOwner.document;
            Single.SetDocumentLineDetail(newOwner.document, newOwner);
        }

        /// <summary>
        /// Only the first detail is saved, and it is saved before the queued details are deleted.
        /// The queue is cleared even when it was already empty.
        /// </summary>
        internal void Save()
        {
            if (!IsEmpty())
            {
                Single.Save();
            }

            // Remove any deleted items.
            if (!IsDeletedEmpty())
            {
                // Every queued delete is finalised before the whole queue is cleared.
                foreach (OrderLineDetail deleted in deletedItems)
                {
                    deleted.DeleteFinal();
                }
            }

            deletedItems.Clear();
        }

        /// <summary>
        /// Passes archID to the first detail only, and does nothing when the collection is empty.
        /// </summary>
        internal void Process(long archID)
        {
            if (!IsEmpty())
            {
                Single.Process(archID);
            }
        }
        /// <summary>
        /// The copy has no owner or document and no event handlers. Each detail is cloned directly
        /// into InnerList without the add checks, and queued deletions are not copied.
        /// </summary>
        public object Clone()
        {
            OrderLineDetailCollection cloned = new OrderLineDetailCollection();
            foreach (OrderLineDetail detail in this)
            {
                cloned.InnerList.Add(detail.Clone());
            }

            return cloned;
        }

        #region Events
        #region Delegate definition
        internal delegate void OrderLineDetailChangedEventHandler(object sender, OrderLineDetailCollectionChangedEventArgs e);
        #endregion
        #region Events
        internal event OrderLineDetailChangedEventHandler CollectionChanged;
        #endregion
        #region Procedure raises events
        internal void OnCollectionChanged(OrderLineDetailCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }
        #endregion
        #endregion
        #region Class and enums
        internal class OrderLineDetailCollectionChangedEventArgs : System.EventArgs
        {
            internal OrderLineDetail LineDetailRecord;
            internal OrderLineDetailChangeAction Action;

            internal OrderLineDetailCollectionChangedEventArgs(OrderLineDetail lineDetailRecord, OrderLineDetailChangeAction action)
            {
                this.LineDetailRecord = lineDetailRecord;
                this.Action = action;
            }
        }

        internal enum OrderLineDetailChangeAction
        {
            Added,
            Deleted,
        }
        #endregion
    }
}
