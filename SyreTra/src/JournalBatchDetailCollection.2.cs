#pragma warning disable CS1591

using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Strongly-typed collection of JournalBatchDetail objects.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class JournalBatchDetailCollection : CollectionBase
	{
		#region Events

		/// <summary>
		/// Delegate used to define a detail collection changed event handler.
		/// </summary>
		public delegate void JournalBatchDetailChangedEventHandler(object sender, JournalBatchDetailCollectionChangedEventArgs e);

		/// <summary>
		/// Declares a detail collection changed event.
		/// </summary>
		public event JournalBatchDetailChangedEventHandler CollectionChanged;

		/// <summary>
		/// Raises the DetailCollectionChanged event.
		/// </summary>
		/// <param name="e">Event arguments for the event.</param>
		public void OnCollectionChanged(JournalBatchDetailCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}

		#endregion

        #region Types
		
		/// <summary>
		/// Enumerates the action being performed on the collection.
		/// </summary>
		public enum JournalBatchDetailChangeAction
		{
			/// <summary>
			/// Raised after a line is added, including lines loaded from the database.
			/// </summary>
			Added,
			Deleted
		}

		public class JournalBatchDetailCollectionChangedEventArgs : EventArgs
		{
			public JournalBatchDetail DetailRecord;
			public JournalBatchDetailChangeAction Action;

			public JournalBatchDetailCollectionChangedEventArgs(JournalBatchDetail detailRecord, JournalBatchDetailChangeAction action)
			{
				this.DetailRecord = detailRecord;
				this.Action = action;
			}		
		}

        #endregion

        #region Members

        private JournalBatch owner;
		/// <summary>
		/// Lines removed since the last save that already exist in the database; their rows are
		/// deleted during Save.
		/// </summary>
		private ArrayList deletedItems = new ArrayList();

        #endregion

        #region Constructors

        internal JournalBatchDetailCollection()
		{} 

		internal JournalBatchDetailCollection(JournalBatch parentBatch)
		{
			owner=parentBatch;

            // An unsaved batch has no stored lines, so loading is skipped.
            if (owner.ID != 0)
			    loadJournalBatchDetail();
		} 

        #endregion

        #region Methods

        /// <summary>
        /// Used ONLY to update the owner when a Batch object is passed by value
        /// from one variable to another but the ID of the batch didn't change.
        /// This will allow the pointer to the batch object within this collection
        /// to be updated... this was a bug in v12.
        /// </summary>
        /// <param name="newOwner"></param>
        internal void updateOwner(JournalBatch newOwner)
        {
            owner = newOwner;
            foreach (JournalBatchDetail detail in this.InnerList)
            {
                detail.SetOwner(newOwner);
            }
        }

        private void loadJournalBatchDetail()
		{
			try
			{
				InnerList.Clear();

				// Lines are loaded in ID order, which keeps them in insertion order.
				DataTable table = DBJrBatchLines.List (string.Empty, string.Format ("{0} = {1}", "iBatchesID", owner.ID), "idBatchLines");

				foreach (DataRow row in table.Rows)
				{
					JournalBatchDetail detailRec=new JournalBatchDetail((int)row["idBatchLines"]);
					// Marks the line while Add runs, so CollectionChanged handlers can tell a
					// loaded line from a new one.
					detailRec.IsLoading = true;
					Add(detailRec);
					detailRec.IsLoading = false;
					}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Properties	

		//Note:  this indexer uses the CollectionBase's implicit IList
		//       implementation to get/set an object reference
		public JournalBatchDetail this[int index]
		{
			get {return (JournalBatchDetail)this.InnerList[index];}
			// Bypasses Add, so the owner is not set and no event is raised for the assigned line.
			set { this.InnerList[index]=value;}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Adds a JournalBatchDetail object to the collection.
		/// </summary>
		/// <param name="detailRecord"></param>
		public void Add(JournalBatchDetail detailRecord)
		{
			RecordBase.RejectNull (detailRecord, "Null detail reference passed to batch detail collection Add method.");
			
			// Adding a line re-points it at this collection's batch, so it saves under this
			// batch's ID.
			detailRecord.SetOwner(owner);
			InnerList.Add(detailRecord);
			OnCollectionChanged(new JournalBatchDetailCollectionChangedEventArgs(detailRecord, JournalBatchDetailChangeAction.Added));
		}

		/// <summary>
		/// Removes a JournalBatchDetail object from the collection.
		/// </summary>
		/// <param name="detailRecord"></param>
		public void Remove(JournalBatchDetail detailRecord)
		{
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to journal batch detail collection Remove method.");

			InnerList.Remove(detailRecord);

			//if this JournalBatchDetail already exists in the database 
			//keep a pointer to it so we can delete it when our parent
			//batch is saved...this only works if the JournalBatchDetail
			//has a valid ID property
			if (detailRecord.ID > 0)
				deletedItems.Add(detailRecord);

			OnCollectionChanged(new JournalBatchDetailCollectionChangedEventArgs(detailRecord, JournalBatchDetailChangeAction.Deleted));
		}

		/// <summary>
		/// Removes the element at a specified index from the collection. 
		/// </summary>
		/// <param name="index"></param> 
		public void RemoveAt(int index)
		{
			//call the detail collection's public method
			//passing in the located Detail object
			Remove(this[index]);
		}
		#endregion

		#region - Special Methods -
		/// <summary>
		/// Internal method used to persist calls from
		/// parent class's Save method.
		/// </summary>
		internal void Save()
		{
			//save current items
			foreach (JournalBatchDetail JournalBatchDetailRec in InnerList)
			{
				// Each line's save sets its batch ID, so this runs only after the header has been
				// stored.
				JournalBatchDetailRec.Save();
			}
			
			//delete removed items
			foreach (JournalBatchDetail JournalBatchDetailRec in deletedItems)
				JournalBatchDetailRec.DeleteFinal();

			// Clears the list so a later save does not try to delete the same rows again.
			deletedItems.Clear();
		}
		#endregion
	}
}
