/*
 * Wraps one barcode row held in a DBBarcodes record, linking a code to an inventory item and
 * optionally to a warehouse and unit of measure, where 0 in a link ID means none. Constructors
 * given a code first look for a stored row with the same code, item, warehouse and unit and load
 * it; otherwise they fill a fresh record. The related objects are loaded lazily from the record's
 * IDs and cached, and setting an ID property drops the matching cache. OnSave copies the links
 * back into the record and then inserts or updates, while the SetDefault flag stays in memory
 * only.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Barcode class that groups the supported barcode functionality.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Barcode : BranchedRecordBase
	{
		/// <summary>
		/// Backing row for every property: the ID, the code and the link IDs are read from and
		/// written to it directly.
		/// </summary>
		private DBBarcodes record = new DBBarcodes();
		private InventoryItem stockItem;
		private Warehouse warehouse;
		private Unit uom;
		/// <summary>
		/// Default flag carried for callers; OnSave does not write it to the record.
		/// </summary>
		private bool setDefault;

		public Barcode()
		{
			this.record.Barcode = string.Empty;
		}
		public Barcode(int id)
		{
			this.record.Get(id);
		}
		internal Barcode(long id) : this(Utils.TransitionIntDownCast(id)) { }
		
		/// <summary>
		/// stockItem must not be null, since its ID is read before the body runs; a null warehouse
		/// or unit becomes ID 0 and leaves that cache empty.
		/// </summary>
		public Barcode(string code, InventoryItem stockItem, Warehouse warehouse, Unit uom)
			: this(code, stockItem.ID, warehouse==null ? 0 : warehouse.ID, 
				uom == null ? 0 : uom.ID, false)
		{
			// Assigning the objects fills the caches so the getters need not reload them; their
			// IDs match the ones the chained constructor already used.
			this.StockItem = stockItem;
			if (warehouse != null)
				this.Warehouse = warehouse;
			if (uom != null)
				this.UnitOfMeasure = uom;
			this.SetDefault = false;
		}
		public Barcode(string code, InventoryItem stockItem, Warehouse warehouse, Unit uom, bool setDefault)
			: this(code, stockItem.ID, warehouse == null ? 0 : warehouse.ID, uom == null ? 0 : uom.ID, setDefault)
		{
			this.StockItem = stockItem;
			if (warehouse != null)
				this.Warehouse = warehouse;
			if (uom != null)
				this.UnitOfMeasure = uom;
			this.SetDefault = setDefault;
		}
		
		public Barcode(string code, int stockID, int warehouseID, int uomID, bool setDefault)
			: this()
		{
			// Apostrophes in the code are doubled for the quoted filter, e.g. A'1 becomes A''1.
			int qid = DBBarcodes.GetID(string.Format("Barcode = '{0}' and StockID = {1} and WhseID = {2} and UOMID = {3}",
										code == null ? null : code.Replace("'", "''"), stockID, warehouseID, uomID));
			// -1 is taken as no matching row, so the values go onto the fresh record; a code
			// containing an apostrophe is then rejected by the Code setter.
			if (qid == -1)
			{
				this.Code = code;
				this.StockItemID = stockID;
				this.WarehouseID = warehouseID;
				this.UnitOfMeasureID = uomID;

				this.setDefault = setDefault;
			}
			else
			{
				// A match loads the stored row, so its stored ID is kept; the setDefault flag
				// still comes from the argument.
				this.record.Get(qid);
				this.setDefault = setDefault;
			}
		}

		#region Public Accessors

		public override int ID
		{
			get { return this.record.idBarcode; }
		}
		public override long LongID
		{
			get { return this.record.idBarcode; }
		}
		public string Code
		{
			get { return this.record.Barcode; }
			set 
			{ 
				// Apostrophes are refused; null passes through unchanged.
				if ((value != null) && (value.Contains("'")))
					throw new EvolutionException(String.Format("Barcode '{0}' is invalid", value));

				this.record.Barcode = value; 
			}
		}
		public InventoryItem StockItem
		{
			get 
			{ 
				// Loads the item lazily from the stored ID and caches it. Setting StockItemID
				// afterwards clears this cached object.
				if ((this.stockItem == null) && (this.record.StockID != 0))
					this.stockItem = new InventoryItem(this.record.StockID);

				return this.stockItem; 
			}
			set 
			{
				// Assigning null throws because value.ID is read; StockItemID = 0 clears the link.
				this.record.StockID = value.ID;
				this.stockItem = value;
			}
		}
		public int StockItemID
		{
			get { return this.record.StockID; }
			set { this.record.StockID = value; this.stockItem = null; }
		}
		public Warehouse Warehouse
		{
			get 
			{ 
				if ((this.warehouse == null) && (this.record.WhseID != 0))
					this.warehouse = new Warehouse(this.record.WhseID);

				return this.warehouse; 
			}
			set 
			{ 
				this.record.WhseID = value.ID; 
				this.warehouse = value;
			}
		}
		public int WarehouseID
		{
			get { return this.record.WhseID; }
			set { this.record.WhseID = value; this.warehouse = null; }
		}
		public Unit UnitOfMeasure
		{
			get 
			{ 
				if ((this.uom == null) && (this.record.UOMID != 0))
					this.uom = new Unit(this.record.UOMID);

				return this.uom; 
			}
			set 
			{
				this.record.UOMID = value.ID;
				this.uom = value;
			}
		}
		public int UnitOfMeasureID
		{
			get { return this.record.UOMID; }
			set { this.record.UOMID = value; this.uom = null; }
		}
		internal bool SetDefault
		{
			get { return this.setDefault; }
			set { this.setDefault = value; }
		}
		#endregion Public Accessors

		/// <summary>
		/// Finds a barcode based on the supplied criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The primary key of the barcode.</returns>
		public static int Find(string criteria)
		{
			return DBBarcodes.GetID(criteria);
		}

		#region Required class implementations
		protected internal override void OnSave()
		{
			// The getter reloads from StockItemID when the cache is empty, so either way of
			// setting the item passes here; an item whose ID is 0 is refused as well.
			if (this.StockItem == null || this.StockItem.ID == 0)
				throw new EvolutionException("A barcode cannot be saved without being associated with an inventory item");

			// The links are rewritten from the objects, read through the lazy getters, so a cached
			// object's current ID wins over the stored one.
			this.record.StockID = this.StockItem.ID;
			this.record.WhseID = this.Warehouse == null ? 0 : this.Warehouse.ID;
			this.record.UOMID = this.UnitOfMeasure == null ? 0 : this.UnitOfMeasure.ID;
			
			// ID 0 selects insert; any other ID updates the existing row.
			if (this.ID == 0)
				this.record.Insert();
			else
				this.record.Update();
		}
		#endregion Required class implementations

		#region Listing functions
		public static DataTable List(string criteria)
		{
			return DBBarcodes.List("", criteria);
		}
		public static DataTable List(string criteria, string sortOrder)
		{
			return DBBarcodes.List("", criteria, sortOrder);
		}
		public static DataTable List(InventoryItem item)
		{
			return DBBarcodes.List("", string.Format("StockID = {0}", item.ID));
		}
		public static DataTable List(InventoryItem item, Warehouse warehouse)
		{
			return DBBarcodes.List("", string.Format("StockID = {0} and WhseID = {1}", item.ID, warehouse.ID));
		}
		public static DataTable List(InventoryItem item, Warehouse warehouse, Unit uom)
		{
			return DBBarcodes.List("", string.Format("StockID = {0} and WhseID = {1} and UOMID = {2}", item.ID, warehouse.ID, uom.ID));
		}
		public static Barcode[] _Select(string criteria)
		{
			return _Select(criteria, string.Empty);
		}
		public static Barcode[] _Select(string criteria, string sortOrder)
		{
			// Each row fills a fresh Barcode through its record; an empty result gives an empty
			// array.
			DataTable rowset = List(criteria, sortOrder);
			Barcode[] arrBarcodes = new Barcode[rowset.Rows.Count];
			for (int i = 0; i < rowset.Rows.Count; i++)
			{
				Barcode b = new Barcode();
				b.record.Get(rowset.Rows[i]);
				arrBarcodes[i] = b;
			}
			return arrBarcodes;
		}
		#endregion Listing functions

		/// <summary>
		/// Branch handling reads and writes the record's BranchID directly.
		/// </summary>
		internal override int getBranchID()
		{
			return this.record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			this.record.BranchID = value;
		}

	}
}
