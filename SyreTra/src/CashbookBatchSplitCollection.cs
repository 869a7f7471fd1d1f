/*
 * Holds the split lines of one cashbook batch line and keeps them tied to it. Add stamps each new
 * line with its parent's split group and with the batch: the first add draws a random group and
 * marks the parent as split header. Remove moves saved lines to a pending-delete list, and Save
 * writes the remaining lines before deleting the pending ones. The batch must be supplied through
 * updateOwner before loading or adding, since loadCashbookSplitDetails queries by its ID and Add
 * passes it to each line. Every Add and Remove raises CollectionChanged.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Collection of the split lines belonging to a cashbook batch detail.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CashbookBatchSplitCollection : CollectionBase
	{
		/// <summary>
		/// BatchDetailCollection event delegate class
		/// </summary>
		public delegate void CashbookBatchDetailChangedEventHandler(object sender, CashbookBatchDetailCollectionChangedEventArgs e);
		/// <summary>
		/// Instance of the change event class
		/// </summary>
		public event CashbookBatchDetailChangedEventHandler CollectionChanged;
		/// <summary>
		/// Collection Event Change Action
		/// </summary>
		public enum CashbookBatchDetailChangeAction {Added, Deleted};
		/// <summary>
		/// Event Arguments class
		/// </summary>
		public class CashbookBatchDetailCollectionChangedEventArgs : EventArgs
		{
			/// <summary>
			/// Affected batch detail
			/// </summary>
			public CashbookBatchDetail DetailRecord;

			/// <summary>
			/// Change Action
			/// </summary>
			public CashbookBatchDetailChangeAction Action;

			/// <summary>
			/// Default class constructor
			/// </summary>
			/// <param name="detailRecord">Affected batch detail record</param>
			/// <param name="action">Change action</param>
			public CashbookBatchDetailCollectionChangedEventArgs(CashbookBatchDetail detailRecord, CashbookBatchDetailChangeAction action)
			{
				DetailRecord = detailRecord;
				Action=action;
			}
		}
		/// <summary>
		/// Event Fire
		/// </summary>
		/// <param name="e"></param>
		public void OnCollectionChanged(CashbookBatchDetailCollectionChangedEventArgs e) 
		{
			// Raises the event only when at least one handler is subscribed; with none the call
			// does nothing.
			if (CollectionChanged != null)
			{
				CollectionChanged(this, e);
			}
		}

		/// <summary>
		/// One generator is shared by all instances and locked in Add, so group numbers drawn close
		/// together do not come from separate Random instances that may share a time-based seed.
		/// </summary>
		private static readonly Random splitGroupRandom = new Random();

		/// <summary>
		/// Batch that lines are attached to; it stays null until updateOwner runs, and both loading
		/// and adding rely on it.
		/// </summary>
		CashbookBatch batchOwner;
		/// <summary>
		/// Parent batch line whose module and split group every added split line must match.
		/// </summary>
		CashbookBatchDetail owner;
		/// <summary>
		/// Only lines removed after being saved (ID above zero) are kept here until Save deletes
		/// them; unsaved lines are simply dropped.
		/// </summary>
		private ArrayList deletedItems = new ArrayList();

		internal CashbookBatchSplitCollection(CashbookBatchDetail owner)
		{
			this.owner=owner;
		}

		/// <summary>
		/// Passes a new batch to the collection and to every line already in it, so lines saved
		/// later point at that batch.
		/// </summary>
		internal void updateOwner(CashbookBatch newOwner)
		{
			batchOwner = newOwner;
			foreach (CashbookBatchDetail record in InnerList)
				record.SetOwner(newOwner);
		}

		internal void loadCashbookSplitDetails()
		{
			try
			{
				// Clears first so that a reload replaces the lines rather than appending to them;
				// pending deletions are left untouched.
				InnerList.Clear();

				// Selects this batch's rows with split type 2, ordered by line ID.
				DataTable detailTable = DBCbBatchLines.List(string.Empty,
					string.Format("{0} = {1} AND iSplitType IN (2) ", 
						"iBatchesID", batchOwner.ID),
					"idBatchLines");

				foreach (DataRow r in detailTable.Rows)
				{
					CashbookBatchDetail detailRecord = new CashbookBatchDetail((int)r["idBatchLines"]);
					if (detailRecord.SplitGroup != owner.SplitGroup) continue;
					detailRecord.IsLoading=true;
					InnerList.Add(detailRecord);
					detailRecord.IsLoading=false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Gets a batch detail record at a particular index.
		/// </summary>
		public CashbookBatchDetail this[int index]
		{
			get
			{
				return (CashbookBatchDetail)InnerList[index];
			}

			set
			{
				InnerList[index] = value;
			}
		}

		/// <summary>
		/// Adds a CbBatchSplitDetail to the end of the collection.
		/// </summary>
		/// <param name="detailRecord">
		/// The CbBatchSplitDetail object to be added to the end of the CbBatchSplitDetail collection.
		/// </param>
		public void Add(CashbookBatchDetail detailRecord)
		{
			RecordBase.RejectNull(detailRecord, "Null detail reference passed to cashbook batch detail collection Add method.");
			RecordBase.RejectNull(owner, "The Cashbook Batch Split owner cannot be null.");

			#region Checks
			// Each check rejects a mismatch only when the parent's module is Ledger, Receivables
			// or Payables; a parent with any other module accepts a split of any module.
			if(owner.LineModule!=detailRecord.LineModule &&			
				owner.LineModule==CashbookBatchDetail.Module.Ledger
				)
				throw new EvolutionException("You can only add a GLAccount split entry when the line module is Ledger");
			
			if(owner.LineModule!=detailRecord.LineModule &&			
				owner.LineModule==CashbookBatchDetail.Module.Receivables
				)
				throw new EvolutionException("You can only add a Customer split entry when the line module is Receivables");
				
			if(owner.LineModule!=detailRecord.LineModule &&			
				owner.LineModule==CashbookBatchDetail.Module.Payables
				)
				throw new EvolutionException("You can only add a Supplier split entry when the line module is Payables");
			#endregion			

			// The first split added to an ungrouped line draws a group from 1 to int.MaxValue - 1
			// and makes the parent the split header; later adds reuse that number, so all siblings
			// share one group.
			if(owner.SplitGroup==0)
			{
				lock (splitGroupRandom)
					owner.SplitGroup=splitGroupRandom.Next(1, int.MaxValue);
				owner.SplitType=CashbookBatchDetail.SplitLineType.SplitHeader;
			}

			detailRecord.SplitGroup=owner.SplitGroup;
			detailRecord.SplitType=CashbookBatchDetail.SplitLineType.SplitLines;

			// Attaches the line to the batch, which is null if updateOwner has not run yet.
			detailRecord.SetOwner(batchOwner);

			InnerList.Add(detailRecord);

			OnCollectionChanged(new CashbookBatchDetailCollectionChangedEventArgs(detailRecord, CashbookBatchDetailChangeAction.Added));
		}

		/// <summary>
		/// Removes a batch detail record from the collection and the database.
		/// </summary>
		/// <param name="detailRecord">Batch detail to remove.</param>
		public void Remove(CashbookBatchDetail detailRecord)
		{
			RecordBase.RejectNull(detailRecord, "Null detail record reference passed to cashbook batch detail collection Remove method.");

			InnerList.Remove(detailRecord); 
			// Removing a line that is not in the list still queues it when it has an ID, and still
			// raises Deleted.
			if (detailRecord.ID > 0) deletedItems.Add(detailRecord);
			OnCollectionChanged(new CashbookBatchDetailCollectionChangedEventArgs(detailRecord, CashbookBatchDetailChangeAction.Deleted));
		}

		/// <summary>
		/// Removes a batch detail record from the collection and the database.
		/// </summary>
		/// <param name="index">Index of record to remove.</param>
		public void RemoveAt(int index)
		{
			// Goes through Remove so that saved lines are queued and the event fires; an
			// out-of-range index throws in the indexer.
			Remove(this[index]);
		}

		/// <summary>
		/// Saves all the details in the collection. Also saves all deleted items, permanently removing them from the database.
		/// </summary>
		internal void Save()
		{
			// Current lines are saved before removed ones are deleted; the queue is cleared only
			// after every delete succeeds.
			foreach (CashbookBatchDetail record in this)
			{
				record.Save();
			}

			foreach (CashbookBatchDetail record in deletedItems)
			{
				record.DeleteFinal();
			}

			deletedItems.Clear();
		}
	}
}
