/*
 * Holds the bin-level details of one order line, tracks their processing state and sums their
 * quantities. A new line starts with one blank detail, while a stored line loads its details from
 * the database in ID order. Adding goes through the owning line's BeforeAddLineDetail veto unless
 * the owner is loading, and each add or removal raises CollectionChanged. Saving, processing,
 * detaching and owner changes act only on the first detail (Single), so the collection holds a
 * single detail behind a list interface; saving deletes every pending removal.
 */
namespace SyreTra
{
	using System;
	using System.Data;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	
	[ClassInterface(ClassInterfaceType.AutoDual)]
	internal class OrderLineDetailCollection : CollectionBase, ICloneable {

		internal class OrderLineDetailCollectionChangedEventArgs : EventArgs {
			internal OrderLineDetail LineDetailRecord;
			internal OrderLineDetailChangeAction Action;
			
		internal OrderLineDetailCollectionChangedEventArgs(OrderLineDetail lineDetailRecord, OrderLineDetailChangeAction action)
			{
				this.LineDetailRecord = lineDetailRecord;
				this.Action = action;
			}
		}

		internal enum OrderLineDetailChangeAction {
			Added,
			Deleted
		}

		internal delegate void OrderLineDetailChangedEventHandler(object sender, OrderLineDetailCollectionChangedEventArgs e);

		internal event OrderLineDetailChangedEventHandler CollectionChanged;
		
		internal void OnCollectionChanged(OrderLineDetailCollectionChangedEventArgs e) {
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}

		/// <summary>
		/// The owning order line and its document. UpdateOwner and SetDocumentLineDetail keep both
		/// in step and push them to the first detail.
		/// </summary>
		protected internal OrderDetail owner = null;
		protected internal OrderBase document = null;
		/// <summary>
		/// Stored details removed from the list, waiting for deletion in Save.
		/// </summary>
		private System.Collections.ArrayList deletedItems = new System.Collections.ArrayList();

		internal OrderLineDetailCollection()
		{

		}

		internal OrderLineDetailCollection(OrderDetail parentDetail)
		{
			owner = parentDetail;

			// A line with LongID 0 is unsaved, so it gets one empty detail with quantity 0. The
			// document field is still null here, so that detail is linked only to the line until
			// SetDocumentLineDetail or UpdateOwner passes the document.
			if (owner.LongID.Equals(0) && IsEmpty()) {

				OrderLineDetail lineDetail = new OrderLineDetail(string.Empty, string.Empty, string.Empty, 0);
				lineDetail.SetDocumentLineDetail(document, owner);
				Add(lineDetail);

			} else if (!owner.LongID.Equals(0)) {
				// Load 
				LoadOrderLineDetail();
			}
		}

		/// <summary>
		/// Loads all new versions of the lineDetail
		/// </summary>
		private void LoadOrderLineDetail()
		{
			try
			{
				InnerList.Clear();
				// Details are filtered by this line's ID, and the Select below re-sorts the rows
				// by idInvoiceLineDetails so they are added in ID order.
				DataTable orderLineDetails = Internal.Database.DBInvoiceLineDetails.List(
					string.Empty, string.Format("iLDInvoiceLineID = {0}", owner.LongID),
					"core.idInvoiceLineDetails");

				foreach (DataRow row in orderLineDetails.Select(string.Empty, "idInvoiceLineDetails"))
				{
					OrderLineDetail newLineDetail = new OrderLineDetail((long) row["idInvoiceLineDetails"]);
					newLineDetail.SetDocumentLineDetail(document, owner);
					newLineDetail.IsLoading = true;
					Add(newLineDetail);
					newLineDetail.IsLoading = false;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Gets a lineDetail by its ID.
		/// </summary>
		/// <param name="id">ID of the lineDetail record</param>
		internal OrderLineDetail getByID(long id)
		{
			foreach (OrderLineDetail lineDetail in this) {
				if (lineDetail.LongID == id)
					return lineDetail;
			}

			return null;
		}

		/// <summary>
		/// Gets a strongly typed version of a lineDetail reference.
		/// </summary>
		/// <value>New version of lineDetail.</value>
		internal OrderLineDetail this[int index]
		{
			get	{ return (OrderLineDetail) this.InnerList[index]; }
			set	{ this.InnerList[index] = value; }
		}

		/// <summary>
		/// Gets a strongly typed version of a line detail reference.
		/// </summary>
		internal OrderLineDetail this[DocumentState state, int index]
		{
			get	
			{
				DocumentState lineState;
				int stateIndex = 0;
				foreach (OrderLineDetail detail in this) {

					// Examples of the state of each detail: quantity 10 with outstanding 0 is
					// Archived, 10 with 4 is PartiallyProcessed, and 10 with 10 or 0 with 0 is
					// Unprocessed.
					if (detail.Quantity != 0 && detail.Outstanding == 0)
						lineState = DocumentState.Archived;
					else if (detail.Quantity != detail.Outstanding)
						lineState = DocumentState.PartiallyProcessed;
					else
						lineState = DocumentState.Unprocessed;

					// index counts only details in the requested state, so index 1 is the second
					// match. Fewer matches return null.
					if (lineState == state)
					{
						if (stateIndex == index)
							return detail;
						stateIndex++;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Adds a new lineDetail.
		/// </summary>
		/// <param name="binNumber">The bin number</param>
		/// <param name="quantity">The quantity</param>
		internal OrderLineDetail Add(string binNumber, double quantity)
		{
			InventoryBin bin = new InventoryBin(binNumber);
			return Add(bin, quantity);
		}

		/// <summary>
		/// Adds a new lineDetail.
		/// </summary>
		/// <param name="bin">An inventory bin object</param>
		/// <param name="quantity">The quantity</param>
		internal OrderLineDetail Add(InventoryBin bin, double quantity)
		{
			// Only the bin's Name is stored on the detail. The detail is returned even when
			// BeforeAddLineDetail cancels the add and it never enters the list.
			OrderLineDetail lineDetail = new OrderLineDetail(string.Empty, bin.Name, string.Empty, quantity);
			Add(lineDetail);
			return lineDetail;
		}

		/// <summary>
		/// Adds a new lineDetail.
		/// </summary>
		/// <param name="lineDetail">A reference to a lineDetail record</param>
		internal void Add(OrderLineDetail lineDetail)
		{
			RecordBase.RejectNull(lineDetail, "Null line detail reference passed to order detail line collection Add method.");

			// The check is by reference, so the same detail object cannot be added twice.
			if (this.InnerList.Contains(lineDetail))
				throw new InvalidOperationException("The line detail record is already part of the collection.");

			// While the owner is loading, the veto is skipped. Otherwise, setting Cancel in
			// BeforeAddLineDetail leaves the list unchanged and raises no event.
			if (!owner.IsLoading) {
				CancelEventArgs e = new CancelEventArgs();
				owner.BeforeAddLineDetail(lineDetail, e);
				if (e.Cancel) return;
			}

			this.InnerList.Add(lineDetail);
			OnCollectionChanged(new OrderLineDetailCollectionChangedEventArgs(lineDetail, OrderLineDetailChangeAction.Added));
		}

		/// <summary>
		/// Removes a lineDetail.
		/// </summary>
		/// <param name="lineDetail">A reference to a lineDetail record</param>
		internal void Remove(OrderLineDetail lineDetail)
		{
			RecordBase.RejectNull(lineDetail, "Null line detail record reference passed to order detail line collection Remove method.");

			// Absolute values allow for negative quantities. For example, quantity 10 with
			// outstanding 6 is refused, while -5 with -5 is removed.
			if (Math.Abs(lineDetail.Outstanding) < Math.Abs(lineDetail.Quantity))
				throw new EvolutionException("A confirmed (or partially confirmed) line cannot be deleted.");

			this.InnerList.Remove(lineDetail);
			// Only stored details (LongID above 0) are queued for deletion; unsaved ones just
			// leave the list.
			if (lineDetail.LongID > 0)
				deletedItems.Add(lineDetail);
			OnCollectionChanged(new OrderLineDetailCollectionChangedEventArgs(lineDetail, OrderLineDetailChangeAction.Deleted));
		}

		internal void RemoveAll()
		{
			OnClear();
		}

		/// <summary>
		/// CollectionBase.Clear calls OnClear before emptying the list, so removing each item here
		/// raises a Deleted event and queues stored details. A processed detail makes Remove throw,
		/// which stops the clear partway.
		/// </summary>
		protected override void OnClear() {
			// Using this to setup new, so as to raise the delete events...
			while (this.InnerList.Count > 0)
				RemoveAt(0);
		}

		/// <summary>
		/// Removes a lineDetail.
		/// </summary>
		/// <param name="index">Index of the lineDetail record to be removed</param>
		internal void RemoveAt(int index)
		{
			Remove(this[index]);
		}
		
		internal void Detach()
		{
			// Only the first detail is detached.
			if (!IsEmpty())
				this.Single.Detach();
		}

		/// <summary>
		/// The number of lineDetails with an outstanding quantity
		/// </summary>
		internal int OutstandingCount
		{
			get	
			{
				// Each count property counts the details whose value is nonzero, positive or
				// negative.
				int count = 0;
				foreach (OrderLineDetail detail in this)
					if (!detail.Outstanding.Equals(0))
						count++;
				return count;
			}
		}

		/// <summary>
		/// The number of lineDetails with a last process quantity
		/// </summary>
		internal int LastProcessCount
		{
			get	
			{
				int count = 0;
				foreach (OrderLineDetail detail in this)
					if (!detail.LastProcess.Equals(0))
						count++;
				return count;
			}
		}

		/// <summary>
		/// The number of lineDetails with a quantity to process
		/// </summary>
		internal int ToProcessCount
		{
			get
			{
				int count = 0;
				foreach (OrderLineDetail detail in this)
					if (!detail.ToProcess.Equals(0))
						count++;
				return count;
			}
		}

		/// <summary>
		/// The number of lineDetails with a reserved quantity
		/// </summary>
		internal int ReservedCount
		{
			get	
			{
				int count = 0;
				foreach (OrderLineDetail detail in this)
					if (!detail.Reserved.Equals(0))
						count++;
				return count;
			}
		}

		/// <summary>
		/// The number of lineDetails with a processed quantity
		/// </summary>
		internal int ProcessedCount
		{
			get	
			{
				int count = 0;
				foreach (OrderLineDetail detail in this)
					if (!detail.Processed.Equals(0))
						count++;
				return count;
			}
		}

		/// <summary>
		/// The total outstanding quantity
		/// </summary>
		internal double TotalOutstandingQuantity
		{
			get	
			{
				// The totals add signed values, so negative quantities lower the sum: details of 5
				// and -2 give 3.
				double total = 0;
				foreach (OrderLineDetail detail in this) {
					total += detail.Outstanding;
				}
				return total;
			}
		}

		/// <summary>
		/// The total original quantity to be proceessed
		/// </summary>
		internal double TotalQuantity
		{
			get	
			{
				double total = 0;
				foreach (OrderLineDetail detail in this) {
					total += detail.Quantity;
				}
				return total; 
			}
		}
		
		/// <summary>
		/// The total last processed quantity
		/// </summary>
		internal double TotalLastProcessQuantity
		{
			get	
			{
				double total = 0;
				foreach (OrderLineDetail detail in this) {
					total += detail.LastProcess;
				}
				return total; 
			}
		}
		
		/// <summary>
		/// The total current quantity to be proceessed
		/// </summary>
		internal double TotalToProcessQuantity
		{
			get	
			{
				double total = 0;
				foreach (OrderLineDetail detail in this) {
					total += detail.ToProcess;
				}
				return total; 
			}
		}
		
		/// <summary>
		/// The total reserved quantity
		/// </summary>
		internal double TotalReservedQuantity
		{
			get	
			{
				double total = 0;
				foreach (OrderLineDetail detail in this) {
					total += detail.Reserved;
				}
				return total;
			}
		}

		/// <summary>
		/// The total processed quantity
		/// </summary>
		internal double TotalProcessedQuantity
		{
			get	
			{
				double total = 0;
				foreach (OrderLineDetail detail in this) {
					total += detail.Processed;
				}
				return total; 
			}
		}

		/// <summary>
		/// The bin location context of the single lineDetail
		/// </summary>
		internal BinLocationContext BinLocationContext
		{
			get	
			{
				if (!IsEmpty())
					return this.Single.BinLocationContext;
				else 
					return null;
			}
			// The setter needs at least one detail. On an empty collection Single is null and the
			// assignment throws.
			set { this.Single.BinLocationContext = value; }
		}

		/// <summary>
		/// Gets the first strongly typed version of a lineDetail reference.
		/// </summary>
		/// <value>First version of lineDetail.</value>
		protected internal OrderLineDetail Single
		{
			get	
			{
				// Returns the first detail, or null when the collection is empty. The operations
				// below that act on it need a non-empty collection.
				if (!IsEmpty())
					return (OrderLineDetail) this.InnerList[0];
				else
					return null;
			}
		}

		protected internal OrderLineDetail SingleDeleted
		{
			get	
			{
				if (!IsDeletedEmpty())
					return (OrderLineDetail) this.deletedItems[0];
				else
					return null;
			}
		}

		/// <summary>
		/// Indicates whether the collection has no items in it.
		/// </summary>
		/// <returns></returns>
		protected internal bool IsEmpty()
		{
			return this.InnerList.Count.Equals(0);
		}

		protected internal bool IsDeletedEmpty()
		{
			return this.deletedItems.Count.Equals(0);
		}

		protected internal bool IsOwnerSet()
		{
			if (IsEmpty())
				return false;
			else {
				// The owner counts as set only when the first detail has both its document and its
				// order line.
				if (Single.Document == null || Single.Detail == null)
					return false;  
				else
					return true;
			}
		}

		protected internal void SetDocumentLineDetail(OrderBase document, OrderDetail detail)
		{
			// Requires a non-empty collection, because the first detail is updated directly.
			this.owner = detail;
			this.document = document;
			this.Single.SetDocumentLineDetail(document, detail);
		}
		
		/// <summary>
		/// Updated all the child entities to keep the collection objects integrity
		/// </summary>
		internal void UpdateOwner(OrderDetail newOwner)
		{
			this.owner = newOwner;
			// Takes the document from the new owner so that the collection and its first detail
			// point at the same order.
			this.document = newOwner.document;
			this.Single.SetDocumentLineDetail(newOwner.document, newOwner);
		}

		/// <summary>
		/// Saves all child lineDetail records.
		/// </summary>
		internal void Save()
		{
			// Only the first detail is saved; every queued removal is deleted, after which the
			// queue is emptied.
			if (!IsEmpty())
				this.Single.Save();
			foreach (OrderLineDetail deletedDetail in this.deletedItems)
				deletedDetail.DeleteFinal();
			this.deletedItems.Clear();
		}

		/// <summary>
		/// Processes the single lineDetail record.
		/// </summary>
		internal void Process(long archID)
		{
			if (!IsEmpty()) {
				// Passes the archive ID to the first detail only; an empty collection does
				// nothing.
				this.Single.Process(archID);
			}
		}

		public object Clone()
		{
			// The copy has no owner, document or queued removals. Each detail is cloned straight
			// into its list, without raising events or going through the BeforeAddLineDetail veto.
			OrderLineDetailCollection lineDetails = new OrderLineDetailCollection();
			foreach (OrderLineDetail lineDetail in this) {
				lineDetails.InnerList.Add(lineDetail.Clone());
			}

			return lineDetails;
		}
	}
}
