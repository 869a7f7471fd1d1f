/*
 * Keeps a batch's cashbook lines in order, loading the saved ones when built for a batch that has
 * an ID and stamping each added line with the batch through SetOwner. Removing a line raises
 * CollectionChanged at once but keeps saved lines in a deleted list, so their rows are dropped
 * only when Save runs, after the remaining lines and their split lines are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]

	public class CashbookBatchDetailCollection : System.Collections.CollectionBase
	{
		CashbookBatch		owner;

		public delegate void CashbookBatchDetailChangedEventHandler (Object sender, CashbookBatchDetailCollectionChangedEventArgs e);
		public event CashbookBatchDetailChangedEventHandler CollectionChanged;
		
		public void OnCollectionChanged(CashbookBatchDetailCollectionChangedEventArgs e) 
		{
			if (CollectionChanged!=null) 
			{
				CollectionChanged (this, e);
			}
		}
		
		// Internal ArrayList to store Splits
		ArrayList SplitsInnerList = new ArrayList();

		ArrayList deletedItems = new ArrayList();


		public enum CashbookBatchDetailChangeAction
		{
			Added,
			Deleted
		}

		internal CashbookBatchDetailCollection()
		{}

		internal CashbookBatchDetailCollection(CashbookBatch parentBatch)
		{
			owner = parentBatch;

			// A batch with ID 0 has no stored lines, so nothing is loaded.
			if (owner.ID != 0)
				loadCashbookBatchDetail ();
		}

		/// <summary>
		/// Stamps every line again, which also passes the owner to each line's split lines.
		/// </summary>
		internal void updateOwner (CashbookBatch newOwner)
		{
			owner = newOwner;
			
			foreach (CashbookBatchDetail batchDetail in InnerList)
				batchDetail.SetOwner (newOwner);
		}

		private void loadCashbookBatchDetail ()
		{
			try 
			{
				InnerList.Clear ();

				// Reads only non-split lines and split headers (split types 0 and 1), ordered by
				// line ID; the split lines themselves load through each header's SplitLines.
				DataTable all = Internal.Database.DBCbBatchLines.
					List ("", String.Format ("{0} = {1} AND iSplitType IN (0,1) ", 
					"iBatchesID", owner.ID), "idBatchLines");

				foreach (DataRow aRow in all.Rows)
				{
					CashbookBatchDetail aTransaction = new CashbookBatchDetail 
						((int) aRow ["idBatchLines"]);
					// IsLoading stays true while the split lines load and the line is added.
					aTransaction.IsLoading = true;
					aTransaction.SplitLines.updateOwner (owner);
					aTransaction.SplitLines.loadCashbookSplitDetails ();
					
					Add (aTransaction);
					aTransaction.IsLoading = false;
				}
			}
			catch(Exception error) 
			{
				throw error;
			}
		}

		/// <summary>
		/// Records the CashbookBatchDetailCollection collection 
		/// </summary>
		public CashbookBatchDetail this[int index]  
		{
			get 
			{
				return (CashbookBatchDetail)InnerList[index];
			}
			// Assigning here skips SetOwner and raises no CollectionChanged event.
			set 
			{
				InnerList[index] = value;
			}
		}

		internal List<CashbookBatchDetail> GetSplitLines (
			int splitGroup)
		{
			List<CashbookBatchDetail> splitLines =
				new List<CashbookBatchDetail> ();

			foreach (CashbookBatchDetail i in SplitsInnerList)
			{
				if (i.SplitGroup == splitGroup)
					splitLines.Add (i);
			}

			return splitLines;
		}

		/// <summary>
		/// Adds a CashbookBatchDetail record to the CashbookBatchDetailCollection collection 
		/// </summary>
		public void Add (CashbookBatchDetail detailRecord)
		{
			RecordBase.RejectNull (detailRecord, "Null detail reference passed to " +
				"cashbook batch detail collection Add method.");

			detailRecord.SetOwner (owner);

			InnerList.Add (detailRecord);

			OnCollectionChanged(new CashbookBatchDetailCollectionChangedEventArgs (detailRecord,
					CashbookBatchDetailChangeAction.Added));
		}

		/// <summary>
		/// Removes a CashbookBatchDetail record from the CashbookBatchDetailCollection collection 
		/// </summary>
		public void Remove (CashbookBatchDetail detailRecord)
		{
			RecordBase.RejectNull (detailRecord, "Null detail record reference passed to " +
				"cashbook batch detail collection Remove method.");

			InnerList.Remove (detailRecord);

			// Only saved lines need a database delete; unsaved ones simply leave the list.
			if (detailRecord.ID > 0)
				deletedItems.Add (detailRecord);

			OnCollectionChanged (new CashbookBatchDetailCollectionChangedEventArgs (detailRecord,
					CashbookBatchDetailChangeAction.Deleted));
		}

		/// <summary>
		/// Removes a CashbookBatchDetail record from the CashbookBatchDetailCollection collection.
		/// </summary>
		public void RemoveAt (int index)
		{
			Remove (this [index]);
		}

		/// <summary>
		/// Each line is saved before its split lines, and deletions run after all saves; clearing
		/// the list afterwards keeps a second Save from deleting again.
		/// </summary>
		internal void Save ()
		{
			foreach (CashbookBatchDetail detailRecord in this)
			{
				detailRecord.Save ();
				detailRecord.SplitLines.Save ();
			}

			foreach (CashbookBatchDetail i in deletedItems)
				i.DeleteFinal ();

			deletedItems.Clear ();
		}

		//CashbookBatchDetailCollection Events
		public class CashbookBatchDetailCollectionChangedEventArgs:EventArgs
		{
			public CashbookBatchDetail DetailRecord;
			public CashbookBatchDetailChangeAction Action;
		
			public CashbookBatchDetailCollectionChangedEventArgs (CashbookBatchDetail detailRecord,
				CashbookBatchDetailChangeAction action)
			{
				DetailRecord = detailRecord;
				Action = action;
			}
		}
	}
}
