using System;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Barcode : BranchedRecordBase
	{
		#region Private Variables
		private Internal.Database.DBBarcodes record = 
			new SyreTra.Internal.Database.DBBarcodes();

		private InventoryItem stockItem = null;
		private Warehouse warehouse = null;
		private Unit uom = null;
		private bool setDefault = false;
		#endregion

		#region Constructors
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public Barcode()
		{
			record.Barcode = string.Empty;
		}

		/// <summary>
		/// Constructor taking an int value as parameter.
		/// </summary>
		/// <param name="id">Database id of the barcode record to return.</param>
		public Barcode(int id)
		{
			record.Get(id);
		}

		internal Barcode(long id)
			: this(Utils.TransitionIntDownCast(id))
		{
		}

		/// <summary>
		/// Creates a barcode object based on the parameters.
		/// </summary>
		/// <param name="code">The barcode string.</param>
		/// <param name="stockItem">The inventory item related to the barcdoe.</param>
		/// <param name="warehouse">The warehouse related to the barcode.</param>
		/// <param name="uom">The unit of measure of the inventory item related to the barcode.</param>
		public Barcode(string code, InventoryItem stockItem, Warehouse warehouse, Unit uom) :
			this(code, stockItem.ID, warehouse != null ? warehouse.ID : 0, uom != null ? uom.ID : 0, false)
		{
			this.StockItem = stockItem;
			if (warehouse != null) this.Warehouse = warehouse;
			if (uom != null) this.UnitOfMeasure = uom;
			this.SetDefault = false;
		}

		/// <summary>
		/// Creates a barcode object based on the parameters.
		/// </summary>
		/// <param name="code">The barcode string.</param>
		/// <param name="stockItem">The inventory item related to the barcdoe.</param>
		/// <param name="warehouse">The warehouse related to the barcode.</param>
		/// <param name="uom">The unit of measure of the inventory item related to the barcode.</param>
		/// <param name="setDefault">Specifies whether the calling application will use this barcode 
		/// as the default barcode for the related inventory item.</param>
		public Barcode(string code, InventoryItem stockItem, Warehouse warehouse, Unit uom, bool setDefault) :
			this(code, stockItem.ID, warehouse != null ? warehouse.ID : 0, uom != null ? uom.ID : 0, setDefault)
		{
			this.StockItem = stockItem;
			if (warehouse != null) this.Warehouse = warehouse;
			if (uom != null) this.UnitOfMeasure = uom;
			this.SetDefault = setDefault;
		}

		/// <summary>
		/// Creates a barcode object based on the parameters.
		/// </summary>
		/// <param name="code">The barcode string.</param>
		/// <param name="stockID">The inventory item if related to the barcdoe.</param>
		/// <param name="warehouseID">The warehouse id related to the barcode.</param>
		/// <param name="uomID">The id of the unit of measure of the inventory item related to the barcode.</param>
		/// <param name="setDefault">Specifies whether the calling application will use this barcode 
		/// as the default barcode for the related inventory item.</param>
		public Barcode(string code, int stockID, int warehouseID, int uomID, bool setDefault) : this()
		{
			string safeCode = code == null ? null : code.Replace("'", "''");
			string criteria = string.Format("Barcode = '{0}' and StockID = {1} and WhseID = {2} and UOMID = {3}", safeCode, stockID, warehouseID, uomID);
			int recID = Internal.Database.DBBarcodes.GetID(criteria);

			if (recID == -1) // the record does not exist already, create a new instance. WarehouseID and UnitOfMeasureID may still be 0 at this point.
			{
				Code = code;
				StockItemID = stockID;
				WarehouseID = warehouseID;
				UnitOfMeasureID = uomID;
				this.setDefault = setDefault;
			}
			else
			{ // update existing record instead of inserting duplicate record.
				record.Get(recID);
				this.setDefault = setDefault;
			}
		}
		#endregion Constructors

		#region RecordBase Overrides
		/// <summary>
		/// The row id of the database record.
		/// </summary>
		public override int ID
		{
			get { return record.idBarcode; }
		}

		public override long LongID
		{
			get { return record.idBarcode; }
		}


		#endregion

		#region Public Properties

		/// <summary>
		/// The barcode string
		/// </summary>
		public string Code
		{
			get { return record.Barcode; }
			set 
			{ 
				if (value != null)
				{
					if (value.Contains("'"))
						throw new EvolutionException(string.Format("Barcode '{0}' is invalid", value));
				}
				record.Barcode = value ; 
			}
		}

		/// <summary>
		/// The inventory item related to the barcode.
		/// This value is required.
		/// </summary>
		public InventoryItem StockItem
		{
			get 
			{ 
				if (stockItem == null && record.StockID != 0) stockItem = new InventoryItem(record.StockID);
				return stockItem; 
			}
			set
			{
				record.StockID = value.ID;
				stockItem = value;
			}
		}

		/// <summary>
		/// The <see cref="InventoryItem"/> related to the barcode.
		/// When setting the StockItem, this value is required.
		/// </summary>
		public int StockItemID
		{
			get { return record.StockID; }
			set { record.StockID = value; if (stockItem != null && stockItem.ID != value) stockItem = null; }
		}

		/// <summary>
		/// The warehouse related to the barcode.
		/// Default value = (null/Nothing); No default warhouse has been selected.
		/// </summary>
		public Warehouse Warehouse
		{
			get 
			{
				if (warehouse == null && record.WhseID != 0) warehouse = new Warehouse(record.WhseID);
				return warehouse; 
			}
			set 
			{
				record.WhseID = value.ID;
				warehouse = value;
			}
		}

		/// <summary>
		/// The warehouse id related to the barcode.
		/// Default value = 0 (none).
		/// </summary>
		public int WarehouseID
		{
			get { return record.WhseID; }
			set { record.WhseID = value; if (warehouse != null && warehouse.ID != value) warehouse = null; }
		}

		/// <summary>
		/// The unit of measure of the inventory item related to the barcode.
		/// Default value = (null/Nothing); No default unit of measure has been selected.
		/// </summary>
		public Unit UnitOfMeasure
		{
			get 
			{ 
				if (uom == null && record.UOMID != 0) uom = new Unit(record.UOMID); 
				return uom;
			}
			set 
			{
				record.UOMID = value.ID;
				uom = value;
			}
		}

		/// <summary>
		/// The id of the unit of measure of the inventory item related to the barcode.
		/// Default value = 0.
		/// </summary>
		public int UnitOfMeasureID
		{
			get { return record.UOMID; }
			set { record.UOMID = value; if (uom != null && uom.ID != value) uom = null; }
		}

		internal bool SetDefault
		{
			get { return setDefault; }
			set { setDefault = value; }
		}
		#endregion

		#region Find
		/// <summary>
		/// Locates the ID of a barcode based on a user-specified 
		/// criteria string.
		/// </summary>
		/// <param name="criteria">User-specified criteria in SQL 'where'
		/// clause format (minus the 'where' keyword). Remember to specify
		/// fully qualified field names where the same field name occurs
		/// across multiple joined tables.</param>
		/// <returns>Database id of the first matching record from the table.</returns>
		public static int Find(string criteria)
		{
			return Internal.Database.DBBarcodes.GetID(criteria);
		}
		#endregion

		#region RecordBase Protected Methods
		/// <summary>
		/// Called by the Save method. Saves the record information to the database.
		/// </summary>
		protected internal override void OnSave()
		{
			if (this.StockItem == null || this.StockItem.ID == 0) throw new EvolutionException(
				"A barcode cannot be saved without being associated with an inventory item");
			record.StockID = this.StockItem.ID;
			record.WhseID = (this.Warehouse != null) ? this.Warehouse.ID : 0;
			record.UOMID = (this.UnitOfMeasure != null) ? this.UnitOfMeasure.ID : 0;

			if (ID == 0) record.Insert(); else record.Update();
		}

		#endregion

		#region List
		/// <summary>
		/// Returns data source of records from the barcodes (and optionally storage location)
		/// table.
		/// </summary>
		/// <param name="criteria">User-specified criteria in SQL 'where'
		/// clause format (minus the 'where' keyword). Remember to specify
		/// fully qualified field names where the same field name occurs
		/// across multiple joined tables.</param>
		public static DataTable List(string criteria)
		{
			return Internal.Database.DBBarcodes.List("", criteria);
		}

		/// <summary>
		/// Returns data source of records from the barcodes (and optionally storage location)
		/// table.
		/// </summary>
		/// <param name="criteria">User-specified criteria in SQL 'where'
		/// clause format (minus the 'where' keyword). Remember to specify
		/// fully qualified field names where the same field name occurs
		/// across multiple joined tables.</param>
		/// <param name="sortOrder">SQL sort order string. If unspecified,
		/// defaults to primary key index on barcodes table.</param>
		public static DataTable List(string criteria, string sortOrder)
		{
			return Internal.Database.DBBarcodes.List("", criteria, sortOrder);
		}

		/// <summary>
		/// Returns data source of records from the barcodes (and optionally storage location)
		/// table based on the inventory item
		/// </summary>
		/// <param name="item">The inventory item the barcode to return relates to.</param>
		public static DataTable List(InventoryItem item)
		{
			return Internal.Database.DBBarcodes.List("", string.Format("StockID = {0}", item.ID));
		}

		/// <summary>
		/// Returns data source of records from the barcodes (and optionally storage location)
		/// table based on the inventory item and warehouse
		/// </summary>
		/// <param name="item">The inventory item the barcode to return relates to.</param>
		/// <param name="warehouse">The warehouse the barcode to return relates to.</param>
		public static DataTable List(InventoryItem item, Warehouse warehouse)
		{
			return Internal.Database.DBBarcodes.List("", string.Format("StockID = {0} and WhseID = {1}", item.ID, warehouse.ID));
		}

		/// <summary>
		/// Returns data source of records from the barcodes (and optionally storage location)
		/// table based on the inventory item, warehouse and unit of measure
		/// </summary>
		/// <param name="item">The inventory item the barcode to return relates to.</param>
		/// <param name="warehouse">The warehouse the barcode to return relates to.</param>
		/// <param name="uom">The unit of measure the barcode to return relates to.</param>
		public static DataTable List(InventoryItem item, Warehouse warehouse, Unit uom)
		{
			return Internal.Database.DBBarcodes.List("", string.Format("StockID = {0} and WhseID = {1} and UOMID = {2}", item.ID, warehouse.ID, uom.ID));
		}

		#endregion

		#region _Select
		/// <summary>
		/// Selects a table of information on barcodes and (optionally) storage 
		/// location and converts that table into an array of <see langword="Barcode"/> objects.
		/// </summary>
		/// <param name="criteria">User-specified criteria in SQL 'where'
		/// clause format (minus the 'where' keyword). Remember to specify
		/// fully qualified field names where the same field name occurs
		/// across multiple joined tables.</param>
		/// <remarks>This functions was created to provide easy binding 
		/// capability to the <see langword="Barcode"/> class. Do not
		/// use it for any other purpose, as it will be removed from
		/// future builds of this class library.</remarks>
		public static Barcode[] _Select(string criteria)
		{
			return _Select(criteria, string.Empty);
		}

		/// <summary>
		/// Selects a table of information on barcodes and (optionally) storage 
		/// location and converts that table into an array of <see langword="Barcode"/> objects.
		/// </summary>
		/// <param name="criteria">User-specified criteria in SQL 'where'
		/// clause format (minus the 'where' keyword). Remember to specify
		/// fully qualified field names where the same field name occurs
		/// across multiple joined tables.</param>
		/// <param name="sortOrder">SQL sort order string. If unspecified,
		/// defaults to primary key index on storage_bins table.</param>
		/// <remarks>This functions was created to provide easy binding 
		/// capability to the <see langword="Barcode"/> class. Do not
		/// use it for any other purpose, as it will be removed from
		/// future builds of this class library.</remarks>
		public static Barcode[] _Select(string criteria, string sortOrder)
		{
			DataTable tbl = List(criteria, sortOrder);
			Barcode[] barCodes = new Barcode[tbl.Rows.Count];

			for (int i = 0; i < tbl.Rows.Count; i++)
			{
				Barcode barCode = new Barcode();
				barCode.record.Get(tbl.Rows[i]);
				barCodes[i] = barCode;
			}

			return barCodes;
		}
		#endregion

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
	}
}
