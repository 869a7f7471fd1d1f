using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class BarcodeCollection : CollectionBase
	{
		#region Private Variables
		private InventoryItem owner;
		private Warehouse warehouse;
		private Unit uom;
		private Module module;
		private System.Collections.ArrayList deletedItems =  new System.Collections.ArrayList();
		#endregion

		#region Constructors
		/// <summary>
		/// Parameter-less constructor
		/// </summary>
		public BarcodeCollection ()
		{
			this.Module = Module.Inventory;
		}

		/// <summary>
		/// Sets the <see cref="InventoryItem"/> for the barcode collection. Any barcodes in the collection
		/// will be created with the passed <see cref="InventoryItem"/> object. 
		/// </summary>
		/// <param name="stockItem">
		/// Sets the <see cref="StockItem"/> object property to the passed  <paramref name="stockItem"/>  
		/// object. As well, the collection is
		/// loaded with all associated barcodes.
		/// </param >
		public BarcodeCollection (InventoryItem stockItem) : this()
		{
			this.InventoryItem = stockItem;
			this.Module = Module.Inventory;
			if (stockItem.LongID != 0) this.Load();
		}

		/// <summary>
		/// Fills the <see cref="Barcode"/> collection with all barcodes associated with the
		/// passed <see cref="InventoryItem"/> and <see cref="Warehouse"/> objects.
		/// </summary>
		/// <param name="stockItem">
		/// Used to configure the <see cref="StockItem"/> object property with the 
		/// associated <see cref="InventoryItem"/>. Also used to select all associated 
		/// barcodes for the <see cref="Barcode"/> collection.
		/// </param>
		/// <param name="warehouse">
		/// the <see cref="Warehouse"/> object is set or changed using the passed 
		/// <see cref="Warehouse"/> object.
		/// </param>
		public BarcodeCollection (InventoryItem stockItem, Warehouse warehouse) : this()
		{
			this.InventoryItem = stockItem;
			this.Warehouse = warehouse;
			this.Module = Module.Inventory;
			if (stockItem.LongID != 0) this.Load();
		}

		/// <summary>
		/// Configures the <see cref="InventoryItem"/>, <see cref="Warehouse"/>, and <see cref="Unit"/>
		/// object properties and extracts any associated barcodes from the database.
		/// </summary>
		/// <param name="stockItem">
		/// Used for a parameter to configure the <see cref="InventoryItem"/> object property and
		/// for the collection selection of associated barcodes in the database.
		/// </param>
		/// <param name="warehouse">
		/// Used for a parameter to configure the <see cref="Warehouse"/> object property and
		/// for the collection selection of associated barcodes in the database.
		/// </param>
		/// <param name="uom">
		/// Used for a parameter to configure the <see cref="UnitOfMeasure"/> object property and
		/// for the collection selection of associated barcodes in the database.
		/// </param>
		public BarcodeCollection (InventoryItem stockItem, Warehouse warehouse, Unit uom) : this()
		{
			this.InventoryItem = stockItem;
			this.Warehouse = warehouse;
			this.UnitOfMeasure = uom;
			this.Module = Module.Inventory;
			if (stockItem.LongID != 0) this.Load();
		}

		/// <summary>
		/// A Stock, Warehouse, and Unit of measure based instance to load in barcodes
		/// </summary>
		/// <param name="stockID">ID to get inventory item information</param>
		/// <param name="warehouseID">ID to get warehouse information</param>
		/// <param name="uomID">ID to get unit of measure information</param>
		public BarcodeCollection(int stockID, int warehouseID, int uomID) : this()
		{
			this.Module = Module.Inventory;
			if (stockID != 0)
			{
				this.InventoryItem = new InventoryItem(stockID);
				if (warehouseID != 0) this.Warehouse = new Warehouse(warehouseID);
				if (uomID != 0) this.UnitOfMeasure = new Unit(uomID);
				this.Load();
			}
		}

		#endregion

		#region Properties
		internal Module Module
		{
			get { return module; }
			set {module = value; }
		}
		/// <summary>
		/// Gets or sets the <see cref="InventoryItem"/> object for this barcode collection.
		/// </summary>
		/// <remarks>
		/// The stock item cannot be changed while the collection holds barcodes.
		/// </remarks>
		public InventoryItem InventoryItem
		{
			get { return owner; }
			set 
			{ 
				if (this.InnerList.Count != 0)
				{
					if (value == null || value.ID != owner.ID) throw new EvolutionException("The barcode collection's stock item cannot be changed while there are barcodes in the collection.");
				}
				owner = value; 
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="Warehouse"/> object for this barcode collection.
		/// </summary>
		/// <remarks>
		/// The warehouse cannot be changed while the collection holds barcodes.
		/// </remarks>
		public Warehouse Warehouse
		{
			get { return warehouse; }
			set 
			{ 
				if (this.InnerList.Count != 0)
				{
					if (value == null || value.ID != warehouse.ID) throw new EvolutionException("The barcode collection's warehouse cannot be changed while there are barcodes in the collection.");
				}
				warehouse = value; 
			}
		}
		/// <summary>
		///  Gets or sets the <see cref="Unit"/> object for this barcode collection.
		/// </summary>
		/// <remarks>
		/// The unit of measure cannot be changed while the collection holds barcodes.
		/// </remarks>
		public Unit UnitOfMeasure
		{
			get { return uom; }
			set 
			{ 
				if (this.InnerList.Count != 0)
				{
					if (value == null || value.ID != uom.ID) throw new EvolutionException("The barcode collection's unit of measure cannot be changed while there are barcodes in the collection.");
				}
				uom = value; 
			}
		}
		#endregion

		#region Public Interface To Indexer
		/// <summary>
		/// Gets a barcode in the collection, specified by barcode name string.
		/// </summary>
		/// <param name="barcode"></param>
		/// <returns></returns>
		public Barcode this[string barcode]
		{
			get
			{
				foreach (Barcode b in this.InnerList)
				{
					if (string.Compare(b.Code, barcode, true) == 0) return b;
				}

				throw new EvolutionException("Barcode not found in collection");
			}
		}

		/// <summary>
		/// Gets a barcode in the collection, specified by index number (0 to n-1).
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Barcode this[int index] 
		{
			get { return (Barcode) this.InnerList[index]; }
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Adds the passed <see cref="Barcode"/> to this barcode collection.
		/// </summary>
		/// <param name="bar">
		/// An object of type <see cref="Barcode"/> to be added to this barcode collection.
		/// </param>
		/// <remarks>
		/// Passed <see cref="Barcode"/> must have the same <see cref="InventoryItem"/> item
		/// as the barcode collection <see cref="StockItem"/> property.
		/// </remarks>
		public void Add(Barcode bar) 
		{  
			if (this.owner == null)
			{
				this.owner = bar.StockItem;
			}
			else
			{
				if (bar.StockItemID != owner.ID) throw new EvolutionException("A barcode collection can only consist of barcodes belonging to the same inventory item.");
			}
			this.InnerList.Add(bar);
		}

		/// <summary>
		/// Adds a new <see cref="Barcode "/> string to this barcode collection.
		/// </summary>
		/// <param name="bar">string to make a barcode object</param>
		/// <remarks>
		/// Configures the barcode object using the passed <paramref name="bar"/>  *string*  and
		/// then adds the  <see cref="Barcode"/> object in this barcode collection.
		/// </remarks>
		public void Add(string bar) 
		{
			if (this.owner == null) throw new EvolutionException("When using the Add(string bar) function, a value must be assigned to StockItem.");
			this.Add(new Barcode(bar, this.owner, this.warehouse, this.uom));
		}

		/// <summary>
		/// Adds one or more new <see cref="Barcode "/> strings to this barcode collection.
		/// </summary>
		/// <param name="barCodes">A list of strings to use to create barcode objects</param>
		/// <remarks>
		/// Configures the barcode object using the passed <paramref name="barCodes"/>  *string[] list*  and
		/// then adds the  <see cref="Barcode"/> objects in this barcode collection.
		/// </remarks>
		public void Add(params string[] barCodes) 
		{  foreach (string s in barCodes)
		   {
			this.Add(s);
		   }
		}

		/// <summary>
		/// Adds a new <see cref="Barcode"/> string to this barcode collection.
		/// </summary>
		/// <param name="bar">
		/// String to make a barcode object.
		/// </param>
		/// <param name="setDefault">
		/// Marks the barcode as the default barcode for the barcode collection's 
		/// <see cref="InventoryItem"/>
		/// </param>
		/// <remarks>
		/// A value must be assigned to the barcode collection's <see cref="InventoryItem"/> property.
		/// </remarks>
		public void Add(string bar, bool setDefault) 
		{
			if (this.owner == null) throw new EvolutionException("When using the Add(string bar, bool setDefault) function, a value must be assigned to StockItem.");
			this.Add (new Barcode(bar, this.owner, this.warehouse, this.uom, setDefault));
		}

		internal void Remove(Barcode bar)
		{
			this.InnerList.Remove(bar);
		}
		#endregion

		#region Internal Methods
		internal void Save() 
		{
			foreach(Barcode bar in this.InnerList)
			{
				bar.Save();
			}
		}

		internal bool IsDefaultSet()
		{
			foreach (Barcode bar in this.InnerList)
			{
				if (bar.SetDefault) return true;
			}
			return false;
		}

		internal int FindDefault()
		{
			foreach (Barcode bar in this.InnerList)
			{
				if (bar.SetDefault) return bar.ID;
			}
			return 0;
		}

		internal Barcode ReturnDefault()
		{
			int retVal = this.FindDefault();
			if (retVal > 0) return new Barcode(retVal);
			return null;
		}

		internal void Load()
		{
			if (this.InventoryItem == null || this.InventoryItem.LongID == 0) throw new EvolutionException("A barcode collection can only be recalled from an Inventory Item.");
			int stockID = this.InventoryItem.ID;
			int warehouseID = (this.Warehouse != null) ? this.Warehouse.ID : 0;
			int uomID = (this.UnitOfMeasure != null) ? this.UnitOfMeasure.ID : 0;
			string defaultBarCode = (this.InventoryItem.DefaultBarCode != null) ? this.InventoryItem.DefaultBarCode.Code : string.Empty;
			DataTable table = Internal.Database.DBBarcodes.List("",string.Format("StockID = {0} and WhseID in (0, {1}) and UOMID = {2}", stockID, warehouseID, uomID));
			foreach (DataRow r in table.Rows)
			{
				Barcode bar = null;
				bool setDefault = defaultBarCode.Equals((string)r["Barcode"],StringComparison.OrdinalIgnoreCase);
				bar = new Barcode((string)r["Barcode"], stockID, warehouseID, uomID, setDefault);
				this.Add(bar);
			} //end foreach
		}

		public void Delete()
		{
			DataTable table = Internal.Database.DBBarcodes.List(string.Empty, string.Format("StockID = {0}", InventoryItem.ID));
			foreach (DataRow r in table.Rows)
			{
				Internal.Database.DBBarcodes.Delete((int)r["idBarcode"]);
			} //end foreach
		}
		#endregion
	}
}
