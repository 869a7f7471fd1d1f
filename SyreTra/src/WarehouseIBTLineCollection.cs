/*
 * Holds the lines of one warehouse transfer and keeps each line tied to that transfer. Building it
 * for a transfer that already has a database ID loads that transfer's line rows. Add and Remove
 * point lines at the owning transfer and raise CollectionChanged with an Added or Deleted action.
 * A removed line that already exists in the database is held in a queue instead of being deleted
 * at once. Save writes the remaining lines, then issues the final deletes and empties the queue.
 */
using System;
using System.Collections;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Manages the lines of a warehouse inter-branch transfer.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class WarehouseIBTLineCollection : System.Collections.CollectionBase, ICloneable
	{
		/// <summary>
		/// The transfer every line in the list belongs to. Add and updateOwner push it into each
		/// line through SetOwner.
		/// </summary>
		private WarehouseIBT owner;
		//used to keep a list of deleted detail records until the transaction has been committed - at which point
		//they can be sucessfully deleted from the database.
		private ArrayList deletedItems = new ArrayList();

		#region EVENTS

		public event WarehouseIBTLineChangedEventHandler CollectionChanged;

		/// <summary>
		/// Raises the event only when a handler is attached. Add and Remove call it after the list
		/// has already changed.
		/// </summary>
		public void OnCollectionChanged(WarehouseIBTLineCollectionChangedEventArgs e)
		{
			if(CollectionChanged != null)
				CollectionChanged(this, e);
		}

		/// <summary>
		/// Event arguments that brings the Detail record, forwards the event and defines the action that has occured on the detail record
		/// </summary>
		public class WarehouseIBTLineCollectionChangedEventArgs: EventArgs
		{		
			public WarehouseIBTLine IBTLineRecord;
			public WarehouseIBTLineChangeAction Action;

			public WarehouseIBTLineCollectionChangedEventArgs (WarehouseIBTLine ibtLineRecord, WarehouseIBTLineChangeAction action)
			{ 
				IBTLineRecord = ibtLineRecord;
				Action = action;
			} 
		} 

		/// <summary>
		/// The defined actions that define the changes that a row in a detail collection can be subjected to
		/// </summary>
		public enum WarehouseIBTLineChangeAction: int 
		{ 
			Added, 
			Deleted 
		} 

		/// <summary>
		/// the delegate that defines the function passed to the event handler of the collection - needs to pass the eventargs
		/// </summary>
		public delegate void WarehouseIBTLineChangedEventHandler(object sender, WarehouseIBTLineCollectionChangedEventArgs e);
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// default constructor
		/// </summary>
		internal WarehouseIBTLineCollection(){}

		/// <summary>
		/// WarehouseIBTLineCollection constructor for a collection related to a specific warehouseIBT.
		/// </summary>
		/// <param name="parentIBT">The parent warehouse transfer.</param>
		internal WarehouseIBTLineCollection(WarehouseIBT parentIBT)
		{
			this.owner = parentIBT;
			// An owner ID of 0 means the transfer is not stored yet, so there are no rows to load
			// and the collection starts empty.
			if (owner.ID != 0)
			{
				loadIBTDetail();
			}
		}

		/// <summary>
		/// For updating the collection when upgrading the what IBT is being referenced. This will be needed when
		/// creating subclasses from generic inter branch transfers
		/// </summary>
		/// <param name="newOwner">Instance of IBT which will replace the old owner in this collection</param>
		internal void updateOwner(WarehouseIBT newOwner)
		{
			// Each line keeps its own owner reference, so swapping the collection's owner alone
			// would leave the lines pointing at the old transfer.
			this.owner = newOwner;
			foreach (WarehouseIBTLine disp in this.InnerList)
			{
				disp.SetOwner(newOwner);
			}
		}

		#endregion

		#region PRIVATE METHODS
		/// <summary>
		/// Loads the warehouse transfer line based on the Owner warehouse transfer
		/// </summary>
		private void loadIBTDetail()
		{
			try
			{
				//first we need to clear all the items in the collection which is being reloaded
				this.InnerList.Clear();

				// Lists only the rows whose iWhseIBTID equals the owner's ID, then walks them
				// again through Select sorted by IDWhseIBTLines, so lines keep their database ID
				// order.
				DataTable table = DBInterBranchTransferLine.List(string.Empty,"iWhseIBTID = " + owner.ID,"IDWhseIBTLines");
                //loop through the database rows and create collection entries with the data
                foreach (DataRow disp in table.Select(string.Empty, "IDWhseIBTLines"))
                {
                    WarehouseIBTLine ibtLine = new WarehouseIBTLine(owner, (long)disp["IDWhseIBTLines"]);
                    // The flag is held true only while Add sets the owner and raises the Added
                    // event for this line, then cleared.
                    ibtLine.IsLoading = true;
                    Add(ibtLine);
                    ibtLine.IsLoading = false;
                }
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}
		#endregion

		#region PUBLIC METHODS
		
		/// <summary>
		/// Indexer for the collection
		/// </summary>
		public WarehouseIBTLine this[int index]  
		{  
			get 
			{
				return (WarehouseIBTLine)this.InnerList[index];
			}
			// Setting goes straight into the list and skips Add and Remove: no owner is set, no
			// event is raised and the replaced line is not queued for deletion.
			set 
			{
				this.InnerList[index]=value;
			} 
		}

		/// <summary>
		/// Adds a warehouse IBT line to the collection.
		/// </summary>
		/// <param name="ibtLine">The warehouse transfer line to be added to the collection.</param>
		public void Add(WarehouseIBTLine ibtLine)
		{
			RecordBase.RejectNull(ibtLine, "Null warehouse transfer line reference passed to IBT line collection Add method.");

			// Re-points the line at this collection's transfer even if it came from another one.
			ibtLine.SetOwner(owner);

			this.InnerList.Add(ibtLine);        
			OnCollectionChanged(new WarehouseIBTLineCollectionChangedEventArgs(ibtLine, WarehouseIBTLineChangeAction.Added));
		}

        /// <summary>
        /// Processes all the warehouse transfer lines in the collection
        /// </summary>
        public void Process()
        {
            foreach (WarehouseIBTLine ibt in this)
            {
                ibt.Process();
            }
        }

		/// <summary>
		/// Saves all the records in the collection to the database.
		/// </summary>
		internal void Save()
		{
			// Existing lines are saved before queued lines are deleted. If a save throws, no
			// deletes run and the queue is kept for a later Save.
			foreach (WarehouseIBTLine ibtLine in this)
			{            
				ibtLine.Save();
			}
			foreach(WarehouseIBTLine ibtLine in this.deletedItems)
			{
				ibtLine.DeleteFinal();
			}
			// Clearing stops the same lines being deleted again on the next Save.
			this.deletedItems.Clear();
		}
        
		/// <summary>
		/// Removes a detail record from the collection - RemoveAt() also calls this routine
		/// </summary>
		/// <param name="detailRecord">The warehouse transfer line to be removed</param>
		public void Remove(WarehouseIBTLine detailRecord)
		{
			RecordBase.RejectNull(detailRecord, "Null detail record reference passed to warehouseIBT batch detail collection Remove method.");
			this.InnerList.Remove(detailRecord);

            // Only lines with a database ID are queued. A line never saved is simply dropped. The
            // Deleted event fires even if the line was not in the list.
            if (detailRecord.ID > 0)
                this.deletedItems.Add(detailRecord);
			
			OnCollectionChanged(new WarehouseIBTLineCollectionChangedEventArgs(detailRecord, WarehouseIBTLineChangeAction.Deleted));
		}

		/// <summary>
		/// Removes a detail record from the collection at a given index.
		/// </summary>
		/// <param name="index">The index of the detail record to be removed.</param>
		public new void RemoveAt(int index)
		{
			// This hides CollectionBase.RemoveAt rather than overriding it, so the queueing only
			// happens when the call is made through this type.
			this.Remove(this[index]);
		}
		
		#endregion

		#region IClonable
		/// <summary>
		/// Performs a deep copy of the warehouse transfer line collection
		/// </summary>
		/// <returns>A cloned warehouse transfer line collection</returns>
		public object Clone ()
		{
			// Lines are added straight to InnerList, so SetOwner and the Added event do not run.
			// The new collection's owner stays unset and its deletion queue starts empty.
			WarehouseIBTLineCollection newCollection = new WarehouseIBTLineCollection();
			foreach (WarehouseIBTLine ibtLine in this)
			{
				newCollection.InnerList.Add(ibtLine.Clone());                
			}
			return newCollection;
		}
		#endregion
	}
}
