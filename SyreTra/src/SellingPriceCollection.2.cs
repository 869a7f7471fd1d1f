/*
 * Holds the selling prices of one inventory item, or of the item in one warehouse when a warehouse
 * is given, each loaded by its price row ID when the item's ID is nonzero. Looking up a price list
 * returns the entry with the same name, or creates and appends a new one. Removing a saved price
 * queues it for deletion and raises CollectionChanged. Save then saves each remaining price, runs
 * UpdateSellPrices for the item if any of them uses markup, and only afterwards deletes the queued
 * prices for good.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;


namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class SellingPriceCollection : CollectionBase, ICloneable
	{
		private InventoryItem owner;
		private Warehouse warehouse = null;
		/// <summary>
		/// Saved prices taken out by Remove, held until the next Save calls DeleteFinal on them.
		/// </summary>
		private ArrayList deletedItems = new ArrayList();

		internal SellingPriceCollection(InventoryItem stockItem, Warehouse warehouse)
		{
			this.owner = stockItem;
			this.warehouse = warehouse;

			if (this.owner.ID != 0)
				loadSellingPrices();
		}
		internal SellingPriceCollection(InventoryItem stockItem) : this(stockItem, null) { }
		internal SellingPriceCollection () { }
		
		public SellingPrice this[PriceList priceList]
		{
			get
			{
				foreach (SellingPrice p in this.InnerList)
				{
					// Names are compared case-sensitively. On a miss the getter adds a new price
					// for this owner, warehouse and list, so a read can grow the collection
					// without raising CollectionChanged.
					if (string.Compare(p.PriceList.Name, priceList.Name) == 0)
						return p;
				}
				SellingPrice price = new SellingPrice(this.owner, this.warehouse, priceList);
				this.InnerList.Add(price); 
				return price; 
			}
		}
		public SellingPrice this[int index]
		{
			get 
			{ 
				// With 2 prices, index 2 gives 2 < 3 and throws.
				if (this.Count < index + 1) 
					throw new EvolutionException("Invalid price list index supplied on item '{0}'", this.owner.Code); 
				return this.InnerList[index] as SellingPrice; 
			}
		}
		public SellingPrice this[String priceListName]
		{
			get { return this[new PriceList(priceListName)]; }
		}
		private void loadSellingPrices()
		{
			// Clearing InnerList directly bypasses OnClear, so a reload does not queue the old
			// prices for deletion.
			this.InnerList.Clear();
			DataTable prices = (this.warehouse == null) ?
				SellingPrice.ListByStockItemID(this.owner.ID) :
				SellingPrice.ListByStockItemAndWarehouseID(this.owner.ID, this.warehouse.ID);

			foreach (DataRow row in prices.Rows)
				this.InnerList.Add(new SellingPrice(Convert.ToInt64(row["IDPriceListPrices"])));
		}

		public void Save()
		{
			bool markupUsed = false;

			foreach (SellingPrice price in InnerList)
			{
				if (price.record.bUseMarkup == true)
					markupUsed = true;

				price.Save();
			}
			
			// Runs after every price is saved, so the update sees the saved markup settings, and
			// before the deletions.
			if (markupUsed)
				UpdateSellPrices.Exec((SqlInt32)owner.ID);
			
			foreach (SellingPrice price in deletedItems)
				price.DeleteFinal();
			
			// Emptying the queue keeps a later Save from deleting the same prices again.
			deletedItems.Clear();
		}
	
		protected internal void Delete()
		{
			// Each price goes through Remove so that saved ones are queued, and the Save that
			// follows deletes them.
			while (InnerList.Count > 0)
				this.Remove(this[0]);
			
			Save();
		}
		
		protected override void OnRemove(int index, Object value)
		{
			// CollectionBase calls this for RemoveAt and IList.Remove before the entry is taken
			// out, so both prices are zeroed on the entry being removed; Remove(SellingPrice)
			// works on InnerList and does not reach it.
			this[index].PriceExcl = this[index].PriceIncl = 0;
		}

		public void Remove(SellingPrice price)
		{
			RecordBase.RejectNull(price, "Null selling price record reference passed to selling price collection Remove method.");

			InnerList.Remove(price);

			// A price with LongID 0 was never saved, so it is simply dropped.
			if (price.LongID > 0)
				deletedItems.Add(price);

			OnCollectionChanged(new SellingPriceCollectionChangedEventArgs(price, SellingPriceChangeAction.Deleted));
		}

		/// <summary>
		/// Removing entries one at a time through Remove keeps each saved price for deletion and
		/// raises the change event, rather than the list being emptied in one step.
		/// </summary>
		protected override void OnClear()
		{
			// Once this loop has emptied the list, the clear that CollectionBase performs
			// afterwards has nothing left to remove.
			while (InnerList.Count > 0)
				this.Remove(this[0]);
		}

		#region Events

		public delegate void SellingPriceChangedEventHandler(Object sender, SellingPriceCollectionChangedEventArgs e);
		public event SellingPriceChangedEventHandler CollectionChanged;
		public void OnCollectionChanged(SellingPriceCollectionChangedEventArgs e)
		{
			// With no subscribers the event is skipped.
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}
		#endregion Events

		#region Implements ICloneable

		public object Clone()
		{
			// The clone keeps the owner and warehouse but has no pending deletions. It holds
			// copies made by each price's own Clone.
			SellingPriceCollection clone = new SellingPriceCollection();
			clone.owner = this.owner;
			clone.warehouse = this.warehouse;
			foreach (SellingPrice c in this)
				clone.InnerList.Add(c.Clone());
			return clone;
		}

		#endregion Implements ICloneable

		#region SellingPriceCollectionChanged Event Args

		public class SellingPriceCollectionChangedEventArgs : EventArgs
		{
			public SellingPrice PriceRecord;
			public SellingPriceChangeAction Action;
			
			public SellingPriceCollectionChangedEventArgs(SellingPrice priceRecord, SellingPriceChangeAction action)
			{
				this.PriceRecord = priceRecord;
				this.Action = action;
			}
		}
		public enum SellingPriceChangeAction
		{
			Added = 0,
			Deleted = 1
		}
		#endregion SellingPriceCollectionChanged Event Args
	}

}
