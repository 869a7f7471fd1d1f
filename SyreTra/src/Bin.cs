using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;

using Db = SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Manages the links between a stock item and it's warehouse bin location
	/// For each warehouse i.e. warehouse 1 link to bin 1, warehouse 2 link to bin 3, etc
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class BinLocationContextCollection : CollectionBase
	{
		private InventoryItem owner;
		private Warehouse warehouse;
        /// <summary>
        /// Main constructor for creating an instance of BinLocationContextCollection.
        /// </summary>
        /// <param name="stockItem">Inventory item that the bin locations are linked to.</param>
        /// <param name="warehouse">Warehouse that the bin location are linked to.</param>
		public BinLocationContextCollection(InventoryItem stockItem, Warehouse warehouse)
		{
            this.owner = stockItem;
            this.warehouse = warehouse;
            // Data is only loaded when both the item and the warehouse have IDs. Until then the
            // collection stays empty.
            if (owner.ID != 0 && warehouse.ID != 0)
            {
                LoadBinLocationData();
            }
		}

        /// <summary>
        /// Used to create an instance of a BinLocationContextCollection with a new (unsaved) inventory bin content.
        ///   This is normally used prior to saving a new bin location in order that the new bin has
        ///   the context of an item and a warehouse that may have previously unsaved data.
        /// </summary>
        /// <param name="stockItem"></param>
        /// <param name="warehouse"></param>
        /// <param name="binLocation"></param>
        public BinLocationContextCollection(InventoryItem stockItem, Warehouse warehouse, InventoryBin binLocation)
        {
            this.owner = stockItem;
            this.warehouse = warehouse;
            // The list is already empty in a new instance, so this collection ends up holding
            // exactly the one supplied bin.
            this.InnerList.Clear();
            this.Add(new BinLocationContext(owner, warehouse, binLocation));
        }

        internal void LoadBinLocationData()
        {
            this.InnerList.Clear();
            DataTable callData = BinLocationContext.List(String.Format("StockID = {0} and WhseID = {1}", owner.ID, warehouse.ID));
            foreach (DataRow row in callData.Rows)
            {
                // Rows are cast straight to int, so StockID and the other ID columns must be
                // non-null integer values.
                this.Add(new BinLocationContext(owner, (int)row["WhseID"], (int)row["BinID"]));
            }
        }

        ///<summary>
        ///Find a BinLocationContext by the BinLocationContext's name.
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public BinLocationContext this[string binLocationName]
        {
            get
            {
                foreach (BinLocationContext item in this.InnerList)
                {
                    // Names are compared ignoring case. The first match wins, and an unknown name
                    // throws instead of returning null.
                    if (String.Compare(item.BinLocation.Name, binLocationName, true) == 0)  return item;
                }

                throw new EvolutionException("Item '{0}' with warehouse '{1}' not linked to bin location with name '{2}'.", owner.Code, warehouse.Code, binLocationName);
            }
        }

        ///<summary>
        ///Find a BinLocationContext by the BinLocationContext's id.
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public BinLocationContext this[int binLocationID]
        {
            get
            {
                foreach (BinLocationContext item in this.InnerList)
                {
                    if (item.BinLocation.ID == binLocationID) return item;
                }

                throw new EvolutionException("Item '{0}' with warehouse '{1}' not linked to bin location with id '{2}'.", owner.Code, warehouse.ID, binLocationID);
            }
        }

        ///<summary>
        ///Find a BinLocationContext by its bin location.
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public BinLocationContext this[InventoryBin binLocation]
        {
            get
            {
                foreach (BinLocationContext item in this.InnerList)
                {
                    if (RecordBase.AreEqual(item.BinLocation, binLocation)) return item;
                }

                throw new EvolutionException("Item '{0}' with warehouse '{1}' not linked to bin location '{2}'.", owner.Code, warehouse.Code, binLocation.Name);
            }
        }


        /// <exception cref="EvolutionException"></exception>
        public void Add(BinLocationContext data)
        {
            // Only saved bins can be linked, and each bin ID may appear only once in the
            // collection.
            RecordBase.RejectUnsaved(data.BinLocation, "An inventory warehouse item cannot be linked to an unsaved bin location.");
            foreach (object entry in this.InnerList)
            {
                if (((BinLocationContext)entry).BinLocation.ID == data.BinLocation.ID)
                {
                    throw new EvolutionException("An inventory warehouse item cannot be linked to the same bin location more than once.");
                }
            }
            this.InnerList.Add(data);
        }

        /// <summary>
        /// Assummes a non default warehouse and adds a bin location context for a sub class of BinLocationContext
        /// that defaults the warehouse to the currently set warehouse.
        /// </summary>
        /// <param name="binLocationName"></param>
        /// <exception cref="EvolutionException"></exception>
        public void Add(string binLocationName)
        {
            RecordBase.RejectNull(owner, "A bin location context can only be added to a BinLocationContextCollection linked to an inventory warehouse item.");
            Add(new BinLocationContext(owner, warehouse, new InventoryBin(binLocationName)));
        }

        /// <summary>
        /// Assummes a non default warehouse and adds a bin location context for a sub class of BinLocationContext
        /// that defaults the warehouse to the currently set warehouse.
        /// </summary>
        /// <param name="binLocation"></param>
        /// <exception cref="EvolutionException"></exception>
        public void Add(InventoryBin binLocation)
        {
            RecordBase.RejectNull(owner, "A bin location context can only be added to a BinLocationContextCollection linked to an inventory warehouse item.");
            Add(new BinLocationContext(owner, warehouse, binLocation));
        }

        internal void Save()
        {
            foreach (object entry in this.InnerList)
            {
                ((BinLocationContext)entry).Save();
            }
        }

        internal bool Exists(InventoryBin binLocation)
        {
            foreach (object entry in this.InnerList)
            {
                if (RecordBase.AreEqual(((BinLocationContext)entry).BinLocation, binLocation)) return true;
            }

            return false;
        }
    }

	///<summary>
	///Instantiates an Inventory Bin Location.
	///</summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class InventoryBin : BranchedRecordBase
	{
		private Db.DBBinLocation record = new Db.DBBinLocation();
		protected InventoryBinWarehouseContextCollection binWarehouseContextData;
        protected InventoryBinWarehouseContext binWarehouseContext;

		public InventoryBin()
		{
            binWarehouseContextData = new InventoryBinWarehouseContextCollection(this);
		}

		/// <summary>
		/// Bins loaded by ID or by name do not create a warehouse collection here. WarehouseContext
		/// creates it on first access, and until then the flag properties read false.
		/// </summary>
		public InventoryBin(int id)
		{
			record.Get(id);
		}

        public InventoryBin(string name)
        {
            int id = FindByName(name);
            // FindByName returns -1 when no bin has this name, and the constructor turns that into
            // an exception.
            if (id == -1) throw new EvolutionException("Bin location '{0}' does not exist.", name);
            record.Get(id);
        }

        ///<summary>
        ///<para>Returns the id of the first bin location to match the criteria,
        ///ordered in ascending ID order.  Returns -1 if there are no bin locations.</para>
        ///<para>For example: <example><code>int id = InventoryBin.Find("cBinLocationName LIKE 'A%'");</code></example></para>
        ///</summary>
        public static int Find(string criteria)
		{
			return Db.DBBinLocation.GetID(criteria);
		}

        /// <summary>
        /// Finds the InventoryBin given the StockID and BinLoc ID
        /// </summary>
        /// <param name="stockID"></param>
        /// <param name="binID"></param>
        /// <returns></returns>
        internal static int FindStockBinLoc(int stockID, int warehouseID, int binID)
        {
            // The IDs are quoted as strings in this criteria, unlike the other lookups in this
            // file.
            return Db.DBStockBinLocations.GetID(string.Format("stockid = '{0}' and WhseID = '{1}' and BinID= '{2}'",
                                                               stockID, warehouseID, binID));
        }


        ///<summary>
        ///Returns the id of the first bin location with the specified name.  Returns -1 if there are none.
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public static int FindByName(string name)
        {
            // Single quotes are doubled so a name containing an apostrophe still forms a valid SQL
            // string literal. A null name is searched as an empty name.
            return Db.DBBinLocation.GetID(string.Format("cBinLocationName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
        }

        ///<summary>
		///<para>Returns the first bin location to match the criteria, ordered in ascending ID order.</para>
		///<para>For example: example{InventoryBin bin = InventoryBin.Get("cBinLocationName = 'A001'");}</para>
		///</summary>
		public static InventoryBin Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1) return null;
			return new InventoryBin(id);
		}

        /// <exception cref="EvolutionException"></exception>
        protected internal override void OnSave()
        {
            RecordBase.RejectEmpty(this.Name, "Bin location name cannot be empty.");
            // The name check runs before the insert or update. Its result is passed to
            // RejectDuplicate, which decides how a match on this bin's own ID is handled.
            RejectDuplicate(FindByName(this.Name), new EvolutionException("Bin location '{0}' already exists.", this.Name));

            if (ID == 0) 
            {
                record.Insert();
                // A newly inserted bin with no warehouse links gets a default link to warehouse 0.
                // The link needs the new bin ID, so it can only be created after the insert.
                if (binWarehouseContextData.Count.Equals(0)) this.WarehouseContext.Add(new InventoryBinWarehouseContext(this.ID, 0));
            }
            else 
                record.Update();

            if (this.WarehouseContext != null) this.WarehouseContext.Save();
		}

        /// <exception cref="NotSupportedException"></exception>
        protected internal override void OnDelete()
		{
			throw new NotSupportedException("Bin locations cannot be deleted.");
		}

        public DataTable List(string criteria)
        {
            return Db.DBBinLocation.List(string.Empty, criteria, "cBinLocationName");
        }

        public override int ID
		{
			get { return record.idBinLocation; }
		}

		public override long LongID
		{
			get { return record.idBinLocation; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}


        /// <summary>
        /// Main bin lcoation name
        /// </summary>
        public string Name
        {
            get { return record.cBinLocationName; }
            set { record.cBinLocationName = value; }
        }

        /// <summary>
        /// Description of the Bin location
        /// </summary>
        public string Description
        {
            get { return record.cBinLocationDescription; }
            set { record.cBinLocationDescription = value; }
        }

        /// <summary>
        /// Is this bin active
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public bool Active
        {
            // These flags read the link to warehouse 0, the bin's default link, but only when that
            // link exists in the database. They return the collection's first entry, so they rely
            // on that entry being the warehouse-0 link.
            get { return (binWarehouseContextData == null) ? false : (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) ? binWarehouseContextData[0].Active : false; }
            set { 
                // When there is no warehouse-0 link yet, the value is silently dropped.
                if (binWarehouseContextData != null) 
                    if (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) binWarehouseContextData[0].Active= value;
            }
        }

        /// <summary>
        /// Flag to determine if a bin is allowed to sell
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public bool AllowSales
        {
            get { return (binWarehouseContextData == null) ? false : (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) ? binWarehouseContextData[0].AllowSales : false; }
            set
            {
                if (binWarehouseContextData != null)
                    if (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) binWarehouseContextData[0].AllowSales = value;
            }
        }

        /// <summary>
        /// Flag to determine if a bin is allowed to allow purchases
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public bool AllowPurchases
        {
            get { return (binWarehouseContextData == null) ? false : (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) ? binWarehouseContextData[0].AllowPurchases : false; }
            set
            {
                if (binWarehouseContextData != null)
                    if (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) binWarehouseContextData[0].AllowPurchases = value;
            }
        }

        /// <summary>
        /// Flag to determine if in a transaction, all warehouse items should use this bin (all warehouses) or use the main warehouse
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public bool AlwaysAdd
        {
            get { return (binWarehouseContextData == null) ? false : (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) ? binWarehouseContextData[0].AlwaysAdd : false; }
            set
            {
                if (binWarehouseContextData != null)
                    if (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) binWarehouseContextData[0].AlwaysAdd = value;
            }
        }

        /// <summary>
        /// Flag to determine if in a transaction, when the always add bin property is on if the line item should override existing
        ///     warehouse, bin location settings. I.e. General Inv 1 has stock X, in bin 1, when the transaction line item has no bin context
        ///     the always add flag is set to true for this bin location. When changing the item line to stock X, the system will check if the item
        ///     has this flag on and if so will override the bin location assigned to bin 2. I.e. the always add flag gets priority to the ALF.
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public bool AlwaysAddToExistingItems
        {
            get { return (binWarehouseContextData == null) ? false : (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) ? binWarehouseContextData[0].AlwaysAddToExistingItems : false; }
            set
            {
                if (binWarehouseContextData != null)
                    if (InventoryBinWarehouseContext.Find(this.ID, 0) != -1) binWarehouseContextData[0].AlwaysAddToExistingItems = value;
            }
        }

        /// <summary>
        /// Collection property for working with links to warehouse levels
        /// </summary>
        public InventoryBinWarehouseContextCollection WarehouseContext
        {
            get
            {
                if (binWarehouseContextData == null)
                {
                    binWarehouseContextData = new InventoryBinWarehouseContextCollection(this);
                }
                return binWarehouseContextData;
            }
        }

        internal InventoryBinWarehouseContext this[Warehouse warehouse]
        {
            get 
            {
                // This reads AllowMultipleBins before the null check on the next line, so a null
                // warehouse fails here.
                if(!warehouse.AllowMultipleBins) throw new EvolutionException("Warehouse '{0}'  does not allow for multiple bins.", warehouse.Code);
                if (warehouse != null) binWarehouseContext = new InventoryBinWarehouseContext(this, warehouse);
                return binWarehouseContext;
            }
        }

        internal InventoryBinWarehouseContext this[int warehouseID]
        {
            get
            {
                // A newly constructed Warehouse is never null, so the inner checks always run.
                // Each access replaces the cached binWarehouseContext.
                Warehouse wh = new Warehouse(warehouseID);
                if (wh != null)
                {
                    if (!wh.AllowMultipleBins) throw new EvolutionException("Warehouse '{0}'  does not allow for multiple bins.", wh.Code);
                    if (wh != null) binWarehouseContext = new InventoryBinWarehouseContext(this, wh);
                }
                return binWarehouseContext;
            }
        }
    }

    /// <summary>
    /// InventoryBinWarehouseContext, Links a warehouse to a bin location 
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryBinWarehouseContext : BranchedRecordBase
    {
        private Db.DBBinLocationWhseLinks record = new Db.DBBinLocationWhseLinks();

        private InventoryBin bin;
        private Warehouse warehouse;
        private int binID;
        private int warehouseID;
        public bool IsLoading { get; internal set; }


        public InventoryBinWarehouseContext(InventoryBin bin, Warehouse warehouse)
            : this(bin.ID, warehouse.ID)
        {
        }

        public InventoryBinWarehouseContext(int binID, int warehouseID)
        {
            // A link must name a bin. Warehouse 0 is allowed and stands for the bin's default
            // link.
            if (binID.Equals(0)) throw new EvolutionException("One or more invalid arguments were passed to BinWarehouseContext constructor.");

            this.bin = new InventoryBin(binID);
            if(!warehouseID.Equals(0)) this.warehouse = new Warehouse(warehouseID);

            if (bin.ID > 0)
            {
                int id = 0;
                // An existing link for this bin and warehouse pair is reused, so constructing this
                // object never adds a second row for the same pair.
                id = Db.DBBinLocationWhseLinks.GetID(string.Format("iBinLocationID = {0} and iBinLevelWarehouseID = {1}", bin.ID, warehouseID));

                // Save default constructor data because can't be initialized in the class
                if (id == -1)
                {
                    // A new link starts as an active bin, with all level IDs set to 0 and the
                    // sales and always-add flags off.
                    record.iBinLevelWarehouseID = warehouseID;
                    record.iBinLevel1ValueID = record.iBinLevel2ValueID = record.iBinLevel0ValueID = 0;
                    record.iBinLevel4ValueID = record.iBinLevel5ValueID = record.iBinLevel6ValueID = record.iBinLevel3ValueID = 0;
                    record.iBinLevel8ValueID = record.iBinLevel9ValueID = record.iBinLevel7ValueID = 0;
                    record.bActiveBin = true;                    
                    record.bAllowSales = record.bAlwaysAdd = record.bAlwaysAddToExistingItems = false;
                    record.iBinLocationID = bin.ID;
                    // The link takes its branch from the warehouse it belongs to. This assumes a
                    // warehouse with that WhseLink exists.
                    if (warehouseID != 0) this.setBranchID(SyreTra.Warehouse.Get(string.Format("WhseLink = {0}", warehouseID)).BranchID);
                }
                else record.Get(id);
                // Constructing a link saves it straight away, so the constructor always writes to
                // the database when the bin exists.
                this.Save();
            }
        }

        public override int ID
        {
            // The int ID narrows the long key with Utils.TransitionIntDownCast. LongID exposes the
            // full value.
            get { return Utils.TransitionIntDownCast(record.idBinLocationWhseLinks); }
        }

        public override long LongID
        {
            get { return record.idBinLocationWhseLinks; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value; 
        }

        /// <summary>
        /// A reference to the inventory bin object that is being associated with a warehouse
        /// </summary>
        public InventoryBin InventoryBin
        {
            get
            {
                if (bin == null && record.iBinLocationID != 0) bin = new InventoryBin(record.iBinLocationID);
                return bin;
            }
        }

        /// <summary>
        /// Sets / Returns id of the bin
        /// </summary>
        public int InventoryBinID
        {
            get
            {
                binID = record.iBinLocationID;
                return binID;
            }
            internal set
            {
                binID = record.iBinLocationID = value;
            }
        }

        /// <summary>
        /// Warehouse the inventory bin links to
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                if (warehouse == null && record.iBinLevelWarehouseID != 0) warehouse = new Warehouse(record.iBinLevelWarehouseID);
                return warehouse;
            }
        }

        /// <summary>
        /// Sets / Returns id of the warehouse
        /// </summary>
        public int WarehouseID
        {
            get
            {
                warehouseID = record.iBinLevelWarehouseID;
                return warehouseID;
            }
            internal set
            {
                warehouseID = record.iBinLevelWarehouseID = value;
            }
        }

        /// <summary>
        /// Is this bin active
        /// </summary>
        public bool Active
        {
            get { return record.bActiveBin; }
            set { record.bActiveBin = value; }
        }

        /// <summary>
        /// Flag to determine if a bin is allowed to sell
        /// </summary>
        public bool AllowSales
        {
            get { return record.bAllowSales; }
            set { record.bAllowSales = value; }
        }

        /// <summary>
        /// Flag to determine if a bin is allowed to allow purchases
        /// </summary>
        public bool AllowPurchases
        {
            get { return record.bAllowPurchases; }
            set { record.bAllowPurchases = value; }
        }

        /// <summary>
        /// Flag to determine if in a transaction, all warehouse items should use this bin (all warehouses) or use the main warehouse
        /// </summary>
        public bool AlwaysAdd
        {
            get { return record.bAlwaysAdd; }
            set { record.bAlwaysAdd = value; }
        }

        /// <summary>
        /// Flag to determine if in a transaction, when the always add bin property is on if the line item should override existing
        ///     warehouse, bin location settings. I.e. General Inv 1 has stock X, in bin 1, when the transaction line item has no bin context
        ///     the always add flag is set to true for this bin location. When changing the item line to stock X, the system will check if the item
        ///     has this flag on and if so will override the bin location assigned to bin 2. I.e. the always add flag gets priority to the ALF.
        /// </summary>
        public bool AlwaysAddToExistingItems
        {
            get { return record.bAlwaysAddToExistingItems; }
            set { record.bAlwaysAddToExistingItems = value; }
        }

        public static int Find(int binID, int warehouseID)
		{
			return SyreTra.Internal.Database.DBBinLocationWhseLinks.GetID(string.Format("iBinLocationID = {0} and iBinLevelWarehouseID = {1}", binID, warehouseID));
		}

        /// <exception cref="EvolutionException"></exception>
        protected internal override void OnSave()
        {
            // Check if the bin is already linked to the warehouse
            if (record.idBinLocationWhseLinks.Equals(0))
            {
                // The bin ID is copied before the unsaved check runs, so it may be 0 when
                // RejectUnsaved throws.
                record.iBinLocationID = this.bin.ID;
                RecordBase.RejectUnsaved(this.bin);

                // This looks the pair up again before inserting, so another instance that already
                // saved the same bin and warehouse is updated rather than duplicated.
                int tempbin = Db.DBBinLocationWhseLinks.GetID(string.Format("iBinLocationID = {0} and iBinLevelWarehouseID = {1}", record.iBinLocationID, record.iBinLevelWarehouseID));
                if (tempbin != -1)
                {
                    record.idBinLocationWhseLinks = tempbin;
                    record.Update();
                }
                else
                    record.Insert();
            }
            else
                record.Update();
		}

        /// <summary>
        /// Ensures that the warehouse allows multiple bins.
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        private void ValidateWarehouse()
        {
            if (this.Warehouse != null)
                if (!warehouse.AllowMultipleBins) throw new EvolutionException("Multiple bins disabled for warehouse '{0}'.", this.Warehouse.Code);
        }

        /// <exception cref="NotSupportedException"></exception>
        protected internal override void OnDelete()
		{
			throw new NotSupportedException("Bin location warehouse links cannot be deleted.");
		}

        public static DataTable List(string criteria)
        {
            return Db.DBBinLocationWhseLinks.List("", criteria);
        }

        public static DataTable List(string joins, string criteria)
        {
            return Db.DBBinLocationWhseLinks.List(joins, criteria);
        }
    }

    /// <summary>
    /// Instantiates an ItemCategory.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ItemCategory : BranchedRecordBase
    {
        private Db.DBItemCategory record = new Db.DBItemCategory();

		/// <summary>
		/// Instantiates an ItemCategory.
		/// </summary>
        public ItemCategory()
		{
		}

        /// <summary>
        /// Instantiates an ItemCategory with data from the database.
        /// </summary>
        /// <param name="id">The Primary Key of the ItemCategory to fetch.</param>
		public ItemCategory(int id)
		{
			record.Get(id);
		}

        /// <summary>
        /// Instantiates an ItemCategory from the name.
        /// </summary>
        /// <param name="name"></param>
        /// <exception cref="EvolutionException"></exception>
        public ItemCategory(string name)
        {
            int id = FindByName(name);
            // FindByName returns -1 when no category has this name, and the constructor turns that
            // into an exception.
            if (id == -1) throw new EvolutionException("Item category '{0}' does not exist.", name);
            record.Get(id);
        }

		/// <summary>
		/// Returns the id of the first ItemCategory to match the criteria,
		/// ordered in ascending id order.  Returns -1 if there are no items.
		/// 
		/// For example: 
		/// 
		///		int idStockCategories = ItemCategory.Find("cCategoryName = 'ITEM A'");
		/// 
		/// </summary>
		public static int Find(string criteria)
		{
			return Db.DBItemCategory.GetID(criteria);
		}

        /// <summary>
        /// Returns the id of an item category based on the category name.
        /// </summary>
        /// <remarks>Item category names are unique.</remarks>
        /// <returns><para>Returns -1 if the category was not found.</para></returns>
        /// <exception cref="EvolutionException"></exception>
        public static int FindByName(string name)
        {
            // Single quotes are doubled so that names containing apostrophes still match. A null
            // name is searched as an empty name.
            return Db.DBItemCategory.GetID(string.Format("cCategoryName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
        }

		/// <summary>
		/// Returns the first ItemCategory to match the criteria, ordered in 
		/// ascending ID order.
		/// 
		/// For example: 
		/// 
		///		ItemCategory category = ItemCategory.Get("cCategoryName = 'ITEM A'");
		/// 
		/// </summary>
		public static ItemCategory Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1) return null;
			return new ItemCategory(id);
		}

        /// <exception cref="EvolutionException"></exception>
        protected internal override void OnSave()
        {
            RecordBase.RejectEmpty(this.Name, "Item category name cannot be empty.");
            // The duplicate check uses the name alone, so two categories cannot share a name.
            RejectDuplicate(FindByName(this.Name), new EvolutionException("Item category '{0}' already exists.", this.Name));

            // A zero ID means the record has not been stored yet, so it is inserted; otherwise the
            // existing row is updated.
            if (ID == 0) record.Insert();
			else record.Update();
		}

        /// <exception cref="NotSupportedException"></exception>
        protected internal override void OnDelete()
		{
			throw new NotSupportedException("Item categories cannot be deleted.");
		}

        public DataTable List(string criteria)
        {
            return Db.DBItemCategory.List(string.Empty, criteria, "cCategoryName");
        }

        public override int ID
		{
			get { return record.idStockCategories; }
		}

		public override long LongID
		{
			get { return record.idStockCategories; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

        /// <summary>
        /// Get / set the name of the item category
        /// </summary>
        public string Name
        {
            get { return record.cCategoryName; }
            set { record.cCategoryName = value; }
        }

        /// <summary>
        /// Get / set the description of the item category
        /// </summary>
        public string Description
        {
            get { return record.cCategoryDescription; }
            set { record.cCategoryDescription = value; }
        }

    }
}
