using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Barcode Collection class that groups the supported barcode collection functionality.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class BarcodeCollection : System.Collections.CollectionBase
	{
		#region Private members
		private InventoryItem owner;
		private Warehouse warehouse;
		private Unit uom;
		private Module module;
		private ArrayList deletedItems = new ArrayList();
		#endregion Private members

		#region Constructor
		/// <summary>
		/// Initializes a new empty instance of the <see cref="BarcodeCollection"/> class.
		/// </summary>
		public BarcodeCollection()
		{
			this.Module = Module.Inventory;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeCollection"/> class.
		/// </summary>
		/// <param name="stockItem">The stock item.</param>
		public BarcodeCollection(InventoryItem stockItem) : this()
		{
			this.InventoryItem = stockItem;
			this.Module = Module.Inventory;
			if (stockItem.LongID != 0)
				Load();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeCollection"/> class.
		/// </summary>
		/// <param name="stockItem">The stock item.</param>
		/// <param name="warehouse">The warehouse.</param>
		public BarcodeCollection(InventoryItem stockItem, Warehouse warehouse) : this()
		{
			this.InventoryItem = stockItem;
			this.Warehouse = warehouse;
			this.Module = Module.Inventory;
			if (stockItem.LongID != 0) 
				Load();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeCollection"/> class.
		/// </summary>
		/// <param name="stockItem">The stock item.</param>
		/// <param name="warehouse">The warehouse.</param>
		/// <param name="uom">The uom.</param>
		public BarcodeCollection(InventoryItem stockItem, Warehouse warehouse, Unit uom)
			: this()
		{
			this.InventoryItem = stockItem;
			this.Warehouse = warehouse;
			this.UnitOfMeasure = uom;
			this.Module = Module.Inventory;
			if (stockItem.LongID != 0)
				Load();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeCollection"/> class.
		/// </summary>
		/// <param name="stockID">The stock ID.</param>
		/// <param name="warehouseID">The warehouse ID.</param>
		/// <param name="uomID">The uom ID.</param>
		public BarcodeCollection(int stockID, int warehouseID, int uomID) : this()
		{
			this.Module = Module.Inventory;
			if (stockID != 0)
			{
				this.InventoryItem = new InventoryItem(stockID);
				if (warehouseID != 0)
					this.Warehouse = new Warehouse(warehouseID);
				if (uomID != 0)
					this.UnitOfMeasure = new Unit(uomID);
				Load();
			}
		}
		#endregion Constructor

		#region Public Accessors
		/// <summary>
		/// Gets or sets the module.
		/// </summary>
		/// <value>The module.</value>
		internal Module Module
		{
			get { return this.module; }
			set { this.module = value; }
		}
		/// <summary>
		/// Gets or sets the inventory item.
		/// </summary>
		/// <value>The InventoryItem.</value>
		/// <exception cref="EvolutionException">StockItem cannot be changed for consistency</exception>
		public InventoryItem InventoryItem
		{
			get { return this.owner; }
			set 
			{
				// The owner can change only while the list is empty, or to another item with the
				// same ID, so that all entries keep pointing at one item.
				if ((this.InnerList.Count != 0) && ((value == null) || (value.ID != this.owner.ID)))
					throw new EvolutionException("The barcode collection's stock item cannot be changed while there are barcodes in the collection."); 
				this.owner = value;
			}
		}
		/// <summary>
		/// Gets or sets the warehouse.
		/// </summary>
		/// <value>The warehouse.</value>
		/// <exception cref="EvolutionException">Warehouse cannot be changed for consistency</exception>
		public Warehouse Warehouse
		{
			get { return this.warehouse; }
			set 
			{ 
				if ((this.InnerList.Count != 0) && ((value == null) || (value.ID != this.warehouse.ID)))
					throw new EvolutionException("The barcode collection's warehouse cannot be changed while there are barcodes in the collection.");
				this.warehouse = value;
			}
		}
		/// <summary>
		/// Gets or sets the unit of measure.
		/// </summary>
		/// <value>The unit of measure.</value>
		/// <exception cref="EvolutionException">Unit Of Messure cannot be changed for consistency</exception>
		public Unit UnitOfMeasure
		{
			get { return this.uom; }
			set 
			{ 
				if ((this.InnerList.Count != 0) && ((value == null) || (value.ID != this.uom.ID)))
					throw new EvolutionException("The barcode collection's unit of measure cannot be changed while there are barcodes in the collection.");
				this.uom = value;
			}
		}
		#endregion Public Accessors

		#region Public Methods
		/// <summary>
		/// Gets the <see cref="Barcode"/> with the specified bar code.
		/// </summary>
		public Barcode this[string barcode]
		{
			get
			{
				foreach (Barcode bar in this.InnerList)
					if (string.Compare(bar.Code, barcode, true) == 0)
						return bar;
				throw new EvolutionException("Barcode not found in collection");
			}
		}

		public Barcode this[int index]
		{
			get { return (Barcode)InnerList[index]; }
		}

		/// <summary>
		/// Adds the specified barcode to the collection.
		/// </summary>
		/// <param name="bar">The bar code.</param>
		/// <exception cref="EvolutionException">Barcodes in a collection must belong to the same inventory item</exception>
		public void Add(Barcode bar)
		{
			// The first barcode added to an ownerless collection sets the owner. Later barcodes
			// must have the same item ID.
			if (this.owner == null)
				this.owner = bar.StockItem;
			else
				if (bar.StockItemID != this.owner.ID)
					throw new EvolutionException("A barcode collection can only consist of barcodes belonging to the same inventory item."); 
			this.InnerList.Add(bar);
		}
		
		/// <summary>
		/// Adds the specified bar code to the collection.
		/// </summary>
		/// <param name="bar">The bar.</param>
		/// <exception cref="EvolutionException">When using the Add(string bar) function, a value must be assigned to StockItem</exception>
		public void Add(string bar)
		{
			if (this.owner == null)
				throw new EvolutionException("When using the Add(string bar) function, a value must be assigned to StockItem.");
			// Uses the collection's warehouse and unit, so the barcode matches the scope the
			// collection was loaded with.
			Add(new Barcode(bar, this.owner, this.warehouse, this.uom));
			
		}

		public void Add(params string[] barCodes)
		{
			foreach (string barcode in barCodes)
				Add(barcode);
		}

		/// <summary>
		/// Adds the specified barcode to the collection and optionally flags it as the default bar code.
		/// </summary>
		/// <param name="bar">The bar.</param>
		/// <param name="setDefault">if set to <c>true</c> the bar code is set as default.</param>
		/// <exception cref="EvolutionException">When using the Add(string bar, bool setDefault) function, a value must be assigned to StockItem</exception>
		public void Add(string bar, bool setDefault)
		{
			if (this.owner == null)
				throw new EvolutionException("When using the Add(string bar, bool setDefault) function, a value must be assigned to StockItem.");
			Add(new Barcode(bar, this.owner, this.warehouse, this.uom, setDefault));
		}

		/// <summary>
		/// Removes the specified barcode from the collection.
		/// </summary>
		/// <param name="bar">The bar code.</param>
		internal void Remove(Barcode bar)
		{
			// Removes the barcode from memory only. The database row is not deleted.
			this.InnerList.Remove(bar);
		}

		/// <summary>
		/// Saves this instance.
		/// </summary>
		internal void Save()
		{
			foreach (object bar in this.InnerList)
				((Barcode)bar).Save();
		}

		/// <summary>
		/// Determines whether the default bar code is set in the collection.
		/// </summary>
		/// <returns></returns>
		internal bool IsDefaultSet()
		{
			foreach (object bar in this.InnerList)
				if (((Barcode)bar).SetDefault)
					return true;
			return false;
		}

		/// <summary>
		/// Finds the default bar's primary key code in the collection.
		/// </summary>
		/// <returns></returns>
		internal int FindDefault()
		{
			foreach (Barcode bar in this.InnerList)
				if (bar.SetDefault)
					return bar.ID;
			return 0;
		}

		/// <summary>
		/// Returns the default bar from the collection.
		/// </summary>
		/// <returns></returns>
		internal Barcode ReturnDefault()
		{
			int id = FindDefault();
			if (id > 0)
				return new Barcode(id);
			return null;
		}

		/// <summary>
		/// Loads this instance from the database.
		/// </summary>
		/// <exception cref="EvolutionException">A barcode collection can only be recalled from an Inventory Item</exception>
		internal void Load()
		{
			// Rows are taken for the given unit and for either this warehouse or warehouse 0, so
			// barcodes shared across warehouses are included. Each row is rebuilt through the
			// lookup constructor with the collection's warehouse ID, not the row's own. Entries
			// are appended without clearing, so calling Load twice duplicates them.
			if ((this.InventoryItem == null) || (this.InventoryItem.LongID == 0))
				throw new EvolutionException("A barcode collection can only be recalled from an Inventory Item."); 
			else
			{
				int id = this.InventoryItem.ID;
				int whid = (this.Warehouse == null) ? 0 : this.Warehouse.ID;
				int uomid = (this.UnitOfMeasure == null) ? 0 : this.UnitOfMeasure.ID;

				string dbDefault = InventoryItem.DefaultBarCode != null ? InventoryItem.DefaultBarCode.Code : string.Empty;

				foreach (DataRow dr in DBBarcodes.List("", string.Format("StockID = {0} and WhseID in (0, {1}) and UOMID = {2}",
						id, whid, uomid)).Rows)
				{
					Barcode newBC = null;
					// The default is decided by a case-insensitive match against the item's stored
					// default barcode code.
					bool isDefault = dbDefault.Equals((string)dr["Barcode"], StringComparison.OrdinalIgnoreCase);
					newBC = new Barcode((string)dr["Barcode"], id, whid, uomid, isDefault);
					this.Add(newBC);
				}
			}
		}

		/// <summary>
		/// Deletes the collection.
		/// </summary>
		public void Delete()
		{
			foreach (object bar in DBBarcodes.List(string.Empty, string.Format("StockID = {0}", this.InventoryItem.ID)).Rows)
				DBBarcodes.Delete((int)((DataRow)bar)["idBarcode"]);
		}
	#endregion Public Methods
	}
}
