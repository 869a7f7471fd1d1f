/*
 * Wraps one DBStockLinks row that ties a stock item, a warehouse and a supplier together, with the
 * supplier item code, product reference, default-supplier flag and last GRV cost. Every property
 * reads or writes the record directly, except InventoryItem, Warehouse and Supplier. Those three
 * cache the related object and load it lazily from the stored ID. IDs can be filled in piece by
 * piece through SetOwner, UpdateStockID and UpdateSupplierID, and OnSave writes the row only once
 * both the item and supplier IDs are set. Static helpers find links by criteria or by codes, find
 * an item's default supplier in a warehouse, and update the last GRV cost from codes.
 */
using System;
using System.Data;
using System.Reflection;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using SyreTra.Common.Utilities;

namespace SyreTra
{
	/// <summary>
	/// Public class to support inventory link related methods.
	/// </summary>
	public class InventoryLink : BranchedRecordBase
	{
        /// <summary>
        /// The backing row behind every property. The ID constructors replace it with the instance
        /// supplied by RecordCacheManager.
        /// </summary>
        private DBStockLinks record = new DBStockLinks();
		private bool isDirty = false;
		private InventoryItem stock;
		private Supplier account;
		private Warehouse warehouse;
		private double lastGRVCost;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal InventoryLink()
		{	
			Initialise();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">The inventory link record ID.</param>
		internal InventoryLink(Int32 id)
		{
            // RecordCacheManager supplies the record instance. _Get then reads row id into it
            // while IsLoading is true.
            record = (DBStockLinks)RecordCacheManager.Fetch(typeof(DBStockLinks), id);
            _Get(id);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">The inventory link record ID.</param>
		internal InventoryLink(Int32 id, Int32 stockID, Int32 warehouseID, Int32 accountID)
		{
            record = (DBStockLinks)RecordCacheManager.Fetch(typeof(DBStockLinks), id);
            _Get(id);
			// The row IDs are applied after the read. For any argument where
			// Utils.IsNullOrValue(x, 0) holds, the value read from the record is kept.
			SetOwner(stockID, warehouseID, accountID);
		}
        
        public static Int32 Find(String criteria)
        {
            return DBStockLinks.GetID(criteria);
        }

		public static Int32 FindByItemAndWarehouseAndSupplier(String itemCode, String whseCode, String supCode)
		{
			// The criteria match all three IDs exactly plus the AP module description. The result
			// is whatever DBStockLinks.GetID returns, and UpdateLastGRVCost treats -1 as not
			// found.
			Int32 stockID = Utils.ReturnValue(InventoryItem.FindByCode(itemCode), -1, 0);
			Int32 whseID = Utils.ReturnValue(Warehouse.FindByCode(whseCode), -1, 0);
			Int32 accountID = Utils.ReturnValue(Supplier.FindByCode(supCode), -1, 0);
			return Find(String.Format("iStockID = {0} and iWhseID = {1} and iDCLink = {2} and cModule = '{3}'", stockID, whseID, accountID, Utils.GetEnumDescription(Module.AP)));
		}

		/// <summary>
		/// Works in two steps: find the ID of the default link for the item and warehouse, then
		/// list that row to read its supplier ID. Returns the iDCLink of the first row, or -1 when
		/// the listing yields no row.
		/// </summary>
		public static Int32 FindPreferedSupplier(String itemCode, String warehouseCode)
		{
			Int32 stockID = Utils.ReturnValue(InventoryItem.FindByCode(itemCode), -1, 0);
			Int32 warehouseID = Utils.ReturnValue(Warehouse.FindByCode(warehouseCode), -1, 0);
			Int32 linkID = Find(String.Format("iStockID = {0} and iWhseID = {1} and cModule = '{2}' and bDefaultSupplier = {3}", stockID, warehouseID, Utils.GetEnumDescription(Module.AP), 1));
			DataTable links = DBStockLinks.List(String.Empty, String.Format("{0} = {1}", "idStockLinks", linkID), "idStockLinks");	
			foreach (DataRow row in links.Rows)
			{
				return (Int32)row["iDCLink"];
			}
			return -1;
		}

		/// <summary>
		/// Saves the instance to the database when both the inventory item and the supplier are set.
		/// </summary>
		protected internal override void OnSave()
		{
			// The inventory item AND the accounts are required to be saved.
			if (!Utils.IsNullOrValue(StockID, 0) && !Utils.IsNullOrValue(SupplierID, 0))
			{
				// IsSaved comes from the base class and decides between insert and update.
				if (!IsSaved)
					record.Insert();
				else if (IsSaved)
					record.Update();
			}
		}

		/// <summary>
		/// Sets the Inventory Item and Supplier IDs. Req. as we alter the ID's at varios stages.
		/// </summary>
		/// <param name="stockID">The new inventory item to set on the link.</param>
		/// <param name="accountID">The account to use on the link.</param>
		internal void SetOwner(Int32 stockID, Int32 warehouseID, Int32 accountID)
		{
			// Each argument replaces the stored ID only when Utils.IsNullOrValue(x, 0) does not
			// hold. Callers can therefore pass 0 for the parts they do not know.
			StockID = !Utils.IsNullOrValue(stockID, 0) ? stockID : StockID;
			WarehouseID = !Utils.IsNullOrValue(warehouseID, 0) ? warehouseID : WarehouseID;
			SupplierID = !Utils.IsNullOrValue(accountID, 0) ? accountID : SupplierID;
		}

		internal void UpdateStockID(Int32 stockID)
		{
			StockID = !Utils.IsNullOrValue(stockID, 0) ? stockID : StockID;
		}

		internal void UpdateSupplierID(Int32 accountID)
		{
			SupplierID = !Utils.IsNullOrValue(accountID, 0) ? accountID : SupplierID;
		}

		/// <summary>
		/// Returns the current owner of the link.
		/// </summary>
		/// <returns>The inventory item that owns this link (if any).</returns>
		internal InventoryItem ReturnOwner()
		{
			// Returns the cached item only. Unlike the InventoryItem getter, it never loads from
			// StockID, so it stays null until the item has been set or read through that property.
			return stock;
		}

		/// <summary>
		/// Indicates whether the record is loading.  This is used by null checks to handle when the record is
		/// loading in as part of other records (before some of its own internals have been populated).
		/// </summary>
		public Boolean IsLoading { get; set; }

		/// <summary>
		/// Deletes the record from storage.
		/// </summary>
		internal void DeleteFinal()
		{
			// Calls record.Delete directly. The collection uses this for links that were removed
			// before its Save.
			record.Delete();
		}

		/// <summary>
		/// Creates a deep clone of the inventory link object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public InventoryLink Clone()
		{
			// MemberwiseClone copies field references, so record is replaced with its own Clone
			// and the cached item, warehouse and supplier objects are cleared.
			InventoryLink clone = (InventoryLink)this.MemberwiseClone();
			clone.stock = null;
			clone.account = null;
			clone.warehouse = null;
			
			// Deep clone the contained objects.
			clone.record = (DBStockLinks)this.record.Clone();

			// Null the ID's on the clone.
			clone.record.iStockID = 0;
			// Row, item, supplier and warehouse IDs are zeroed.
			clone.record.idStockLinks = 0;
			clone.record.iDCLink = 0;
			clone.record.iWhseID = 0;

			return clone;
		}

		#region Properties
		public override Int32 ID
		{
			get
			{
				return record.idStockLinks;
			}
		}

		public override Int64 LongID
		{
			get
			{
				return record.idStockLinks;
			}
		}

		internal override Int32 getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(Int32 value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// The inventory item ID for link to an inventory item.
		/// </summary>
		public Int32 StockID
		{
			get
			{
				return record.iStockID;
			}
			set
			{
				record.iStockID = value;
			}
		}

		/// <summary>
		/// The stock object related to this link.
		/// </summary>
		public InventoryItem InventoryItem
		{
			get
			{
				// Lazy load: the item is fetched once from iStockID and then cached, and while
				// iStockID is 0 the getter returns null. Setting StockID afterwards does not
				// refresh the cached object.
				if (stock == null)
					if (record.iStockID != 0)
						stock = new InventoryItem(record.iStockID);
				return stock;
			}
			set
			{
				// Keeps the cache and iStockID in step: null clears the ID to 0, and otherwise the
				// item's current ID is stored.
				stock = value;
				if (value == null)
					record.iStockID = 0;
				else
					record.iStockID = value.ID;
			}
		}

		/// <summary>
		/// The warehouse ID for link to warehouse.
		/// </summary>
		public Int32 WarehouseID
		{
			get
			{
				return record.iWhseID;
			}
			set
			{
				record.iWhseID = value;
			}
		}

		/// <summary>
		/// The warehouse object related to this link.
		/// </summary>
		public Warehouse Warehouse
		{
			get
			{
				// Lazy load, following the same rule as InventoryItem, keyed on iWhseID.
				if (warehouse == null)
					if (record.iWhseID != 0)
						warehouse = new Warehouse(record.iWhseID);
				return warehouse;
			}
			set
			{
				warehouse = value;
				if (value == null)
					record.iWhseID = 0;
				else
					record.iWhseID = value.ID;
			}
		}

		/// <summary>
		/// The supplier ID for link to a supplier.
		/// </summary>
		public Int32 SupplierID
		{
			get
			{
				return record.iDCLink;
			}
			set
			{
				record.iDCLink = value;
			}
		}

		/// <summary>
		/// The account object related to this link.
		/// </summary>
		public Supplier Supplier
		{
			get
			{
				// Lazy load, following the same rule as InventoryItem, keyed on iDCLink.
				if (account == null)
					if (record.iDCLink != 0)
						account = new Supplier(record.iDCLink);
				return account;
			}
			set
			{
				account = value;
				if (value == null)
					record.iDCLink = 0;
				else
					record.iDCLink = value.ID;
			}
		}

		/// <summary>
		/// Specifies whether the stock item is active.
		/// </summary>
		public Boolean IsItemActive
		{
			get
			{
				return record.bItemActive;
			}
			set
			{
				record.bItemActive = value;
			}
		}

		/// <summary>
		/// Store any references for the product from the supplier.
		/// </summary>
		public String ProductReference
		{
			get
			{
				return record.cProductReference;
			}
			set
			{
				record.cProductReference = value;
			}
		}

		/// <summary>
		/// The link the account type ie. What modules account type this link specifies.
		/// </summary>
		public String AccountModule
		{
			get
			{
				return record.cModule;
			}
			set
			{
				record.cModule = value;
			}
		}

		/// <summary>
		/// Stores the inventory code assigned by the supplier.
		/// </summary>
		public String SupplierInvCode
		{
			get
			{
				return record.cSupInvCode;
			}
			set
			{
				record.cSupInvCode = value;
			}
		}

		/// <summary>
		/// Specifies whether the supplier is the default supplier for the item.
		/// </summary>
		public Boolean IsDefaultSupplier
		{
			get
			{
				return record.bDefaultSupplier;
			}
			set
			{
				record.bDefaultSupplier = value;
			}
		}

		/// <summary>
		/// Specifies whether the supplier is on hold.
		/// </summary>
		public Boolean IsSupplierOnHold
		{
			get
			{
				return record.bDCOnHold;
			}
			set
			{
				record.bDCOnHold = value;
			}
		}

		/// <summary>
		/// The record creation date and time.
		/// </summary>
		public DateTime DateTimeStamp
		{
			get
			{
				return record.dTimeStamp;
			}
			set
			{
				record.dTimeStamp = value;
			}
		}

		/// <summary>
		/// Specifies the cost of the item on the last GRV for this supplier.
		/// </summary>
		internal double LastGRVCost
		{
			get
			{
				return record.fLastGRVCost;
			}
			set
			{
				record.fLastGRVCost = value;
			}
		}

		/// <summary>
		/// Specifies the date of the last GRV cost.
		/// </summary>
		public DateTime LastGRVCostDate
		{
			get
			{
				return record.dLastGRVCostDate;
			}
			set
			{
				record.dLastGRVCostDate = value;
			}
		}

		/// <summary>
		/// Specifies whether the link is dirty.
		/// </summary>
		public Boolean IsDirty
		{
			get
			{
				return isDirty;
			}
			internal set
			{
				isDirty = value;
			}
		}

		/// <summary>
		/// Specifies whether the supplier has been saved or not.
		/// </summary>
		public Boolean IsSupplierSaved
		{
			get
			{
				// Derived from the stored ID only: any positive iDCLink counts as saved, whether
				// or not the cached Supplier object agrees.
				return SupplierID > 0;
			}
		}

		/// <summary>
		/// Specifies whether the item has been saved or not.
		/// </summary>
		public Boolean IsItemSaved
		{
			get
			{
				// Any positive iStockID counts as saved.
				return StockID > 0;
			}
		}
		#endregion // Properties

		internal void Initialise()
		{
			// Defaults for a brand-new link: the AP module description, an empty supplier item
			// code, and not the default supplier.
			record.cModule = Utils.GetEnumDescription(Module.AP);
			record.cSupInvCode = String.Empty;
			record.bDefaultSupplier = false;
		}

		// Do the actual retrieval from the database based upon the ID passed to the constructor.
		internal void _Get(Int32 id)
		{
			// IsLoading is reset in finally, so a failed read never leaves the link flagged as
			// loading.
			try
			{
				IsLoading = true;
				record.Get(id);
			}
			finally
			{
				IsLoading = false;
			}
		}

		internal static void UpdateLastGRVCost(InventoryItem item, Warehouse whse, Supplier account, double grvCost, DateTime cstDate)
		{
			// Null arguments become empty codes, which are then looked up like any other code.
			String itemCode = item != null ? item.Code : String.Empty;
			String whseCode = whse != null ? whse.Code : String.Empty;
			String supCode = account != null ? account.Code : String.Empty;

			Int32 linkID = InventoryLink.FindByItemAndWarehouseAndSupplier(itemCode, whseCode, supCode);
			// A result of -1 means no link. Otherwise the link is loaded fresh by ID, so an
			// instance already held in a collection is not updated by this path.
			if (linkID != -1)
			{
				InventoryLink link = new InventoryLink(linkID);
				link.LastGRVCost = grvCost;
				link.LastGRVCostDate = cstDate;
				link.Save();
			}
		}

	}
}
