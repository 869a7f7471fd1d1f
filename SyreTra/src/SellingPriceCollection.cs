using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class SellingPriceCollection : CollectionBase, ICloneable
	{
		#region Private Member Variables
		private InventoryItem owner;
		private Warehouse warehouse;
		private ArrayList deletedItems = new ArrayList();
		#endregion

		#region SellingPriceCollectionChangeEvent
		/// <summary>
		/// Valid actions of the value member in a SalesPriceChangedEventHandler.Action
		/// </summary>
		public enum SellingPriceChangeAction
		{
			Added = 0,
			Deleted = 1
		}; 
		/// <summary>
		/// Information send to the EntryForm when selling price records 
		/// have been deleted.
		/// </summary>
		public class SellingPriceCollectionChangedEventArgs : EventArgs
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="priceRecord">The <see langword="SellingPrice"/> 
			/// for which the action occured.</param>
			/// <param name="action">Specifies which action occured.</param>
			public SellingPriceCollectionChangedEventArgs(SellingPrice priceRecord, SellingPriceChangeAction action)
			{
				PriceRecord = priceRecord;
				Action = action;
			}

			/// <summary>
			/// The <see langword="SellingPrice"/> affect by the action.
			/// </summary>
			public SellingPrice PriceRecord;
			/// <summary>
			/// Specifies which <see cref="SellingPriceChangeAction"/> occured.
			/// </summary>
			public SellingPriceChangeAction Action;
		}
		/// <summary>
		/// Delegate for handling the when a <see cref="SellingPrice"/> is added or deleted.
		/// </summary>
		public delegate void SellingPriceChangedEventHandler(object sender, SellingPriceCollectionChangedEventArgs e);
		/// <summary>
		/// Event fired when a <see cref="SellingPrice"/> is added or deleted.
		/// </summary>
		public event SellingPriceChangedEventHandler CollectionChanged;
		/// <summary>
		/// Method used to the parent object that a <see langword="SalesPrice"/>
		/// has been changed.
		/// </summary>
		/// <param name="e">SalesPriceCollectionChangedEventArgs - Arguments 
		/// for the <see cref="CollectionChanged"/> event.</param>
		public void OnCollectionChanged(SellingPriceCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
			{
				CollectionChanged(this, e);
			}
		}
		#endregion

		#region Constructor
		internal SellingPriceCollection(InventoryItem stockItem, Warehouse warehouse)
		{
			owner = stockItem;
			this.warehouse = warehouse;

			if (owner.ID != 0) 
			{
				loadSellingPrices();
			}
		}
		#endregion

		#region Constructor
		internal SellingPriceCollection(InventoryItem stockItem) : this(stockItem, null)
		{
		}
		#endregion

		#region Constructor
		internal SellingPriceCollection()
		{
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Indexer, retrieving (or creating if required) selling prices across a
		/// specified price list.
		/// </summary>
		public SellingPrice this[PriceList priceList]
		{
			get
			{
				foreach (SellingPrice sp in InnerList)
				{
					if (string.Compare(sp.PriceList.Name, priceList.Name) == 0) return sp;
				}

				SellingPrice p = new SellingPrice(owner, warehouse, priceList);
				InnerList.Add(p);

				return p;
			}
		}

		/// <summary>
		/// Numeric indexer, retrieving an existing price record by position.
		/// </summary>
		public SellingPrice this[int index]
		{
			get 
			{
				if (Count < index + 1)
					throw new EvolutionException("Invalid price list index supplied on item '{0}'", owner.Code);

				return InnerList[index] as SellingPrice;
			}
		}

		/// <summary>
		/// Indexer, retrieving (or creating if required) selling prices across a
		/// specified price list.
		/// </summary>
		public SellingPrice this[string priceListName]
		{
			get { return this[new PriceList(priceListName)]; }
		}

		private void loadSellingPrices() 
		{
			InnerList.Clear();

			DataTable dt = warehouse == null ? 
				SellingPrice.ListByStockItemID(owner.ID) : 
				SellingPrice.ListByStockItemAndWarehouseID(owner.ID, warehouse.ID);

			foreach (DataRow r in dt.Rows)
			{
				InnerList.Add(new SellingPrice(Convert.ToInt64(r["IDPriceListPrices"])));
			}
		}

		/// <summary>
		/// Saves the pricing information to the database.
		/// </summary>
		public void Save()
		{
			// have selling prices been changed in a way which effects list sell prices?
			bool updateListSellPrices = false;

			foreach (SellingPrice p in InnerList)
			{
				if (p.record.bUseMarkup)
					updateListSellPrices = true;

				p.Save();
			}

			if (updateListSellPrices)
				Internal.Database.UpdateSellPrices.Exec(owner.ID);

			foreach (SellingPrice p in deletedItems)
			{
				p.DeleteFinal();
			}

			deletedItems.Clear();
		}

		/// <summary>
		/// Deletes all selling prices in the collection.
		/// </summary>
		protected internal void Delete()
		{
			while (InnerList.Count > 0)
				Remove(this[0]);
			
			this.Save();
		}

		#endregion

		#region CollectionBase overrides
		/// <summary>
		/// Special handling for removal of a selling price, clearing its prices.
		/// </summary>
		protected override void OnRemove(int index, object value) 
		{
			this[index].PriceExcl = this[index].PriceIncl = 0;
		}

		/// <summary>
		/// Method to manually remove a selling price record from the collection.
		/// </summary>
		/// <param name="price">The selling price to remove.</param>
		public void Remove(SellingPrice price)
		{
			RecordBase.RejectNull(price, "Null selling price record reference passed to selling price collection Remove method.");

			InnerList.Remove(price);
			if (price.LongID > 0) deletedItems.Add(price);
			OnCollectionChanged(
				new SellingPriceCollectionChangedEventArgs(price, SellingPriceChangeAction.Deleted));
		}

		/// <summary>
		/// Special handling for clearing the Selling Price collection, removing the prices one by one.
		/// </summary>
		protected override void OnClear() 
		{
			while (InnerList.Count > 0)
				Remove(this[0]);
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			SellingPriceCollection sellingPriceCollection = new SellingPriceCollection();
			sellingPriceCollection.owner = owner;
			sellingPriceCollection.warehouse = warehouse;

			foreach(SellingPrice sellingPrice in this)
			{
				// Clone each selling price sub-object.
				sellingPriceCollection.InnerList.Add(sellingPrice.Clone());
			}

			return sellingPriceCollection;
		}

		#endregion
	}
}
