/*
 * Represents stock cost rows for an item and a collection of them. A cost object finds its row by
 * item and warehouse, but only keys on the warehouse when per-warehouse costing is switched on in
 * the stock defaults. Otherwise it uses the item's row with warehouse 0. The collection loads the
 * matching rows for an item and reports each cost figure as the value of its last entry. A value
 * set on the collection is pushed into every entry, and Save writes each entry. Related item,
 * warehouse and lot objects are created lazily from the stored IDs and written back as IDs.
 */
using System;
using SyreTra.Internal.Database;
using System.Data;
using System.Collections;

namespace SyreTra
{
    /// <summary>
    /// Provides methods and properties for manipulating stock cost data.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class InventoryCosts : BranchedRecordBase
    {
        #region INSTANCE VARIABLES

        /// <summary>
        /// Holds the warehouse creating the InventoryCost isntance - this will determine the warehouse-costs view 
        /// that will created separately warehouse values for a stock item if the branch has warehouse costing is set
        /// </summary>
        private Warehouse warehouse;
        /// <summary>
        /// Cached item and lot, each built on first read from the stored ID when it is not 0.
        /// </summary>
        private InventoryItem stock;
        private Lot lot;
        internal bool IsLoading { get; set; }
        /// <summary>
        /// Holds the cost columns. Each cost property is a thin wrapper over one of its fields.
        /// </summary>
        internal DBStockCosts record = new DBStockCosts();
        /// <summary>
        /// Set from within the library. OnSave reads it before inserting to decide whether to
        /// refresh the stored item ID.
        /// </summary>
        private bool isDirty = false;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Creates a new stock cost attribute table instance with all data members empty
        /// </summary>
        internal InventoryCosts()
        {
            // Explicitly sets the record's latest cost to 0 for a new cost.
            this.LatestUnitCost = 0;
        }

        /// <summary>
        /// Creates a new instance and loads the attribute table data from the database
        /// </summary>
        /// <param name="id">The database autonumber of the attribute table to load</param>
        internal InventoryCosts(long id)
        {
            // Loads only the row. No key lookup or warehouse-costing rule is applied on this path.
            record.Get(id);
           
        }

        /// <summary>
        /// Creates a new instance and loads the cost data for the stock item warehouse combination if it exists.
        /// </summary>
        internal InventoryCosts(InventoryItem stockItem, Warehouse warehouse)
        {
            // A null warehouse becomes ID 0, which loadVariables treats as no warehouse.
            int id = warehouse != null ? warehouse.ID : 0;
            loadVariables(stockItem, id, 0, 0);
        }

        /// <summary>
        /// Creates a new instance and loads the cost data for the stock item warehouse combination if it exists.
        /// </summary>
        internal InventoryCosts(InventoryItem stockItem, int warehouseID)
        {
            loadVariables(stockItem, warehouseID, 0, 0);
        }

        /// <summary>
        /// Sets item and warehouse through the properties, then replaces the record with the
        /// matching row if one is found. With per-warehouse costing on, item 12 and warehouse 3
        /// search StockID = 12 and WhseID = 3. With it off, or with no warehouse, the search is
        /// StockID = 12 and WhseID = 0, even though warehouse 3 was passed.
        /// </summary>
        private void loadVariables(InventoryItem stockItem, int warehouseID, int lotID, int binID)
        {
            this.InventoryItem = stockItem;
            this.Warehouse = warehouseID == 0 ? null : new Warehouse(warehouseID);
            
            // An item without a database ID cannot have cost rows, so the record keeps just the
            // keys set above.
            if (stockItem.ID > 0)
            {
                long costID = 0;
                // Tests the cached field, which the Warehouse setter above has just filled or left
                // null.
                if (warehouse != null && Defaults.STDefaults.bCostPerWarehouse)
                    costID = DBStockCosts.GetID("StockID = " + stockItem.ID + " and WhseID = " + warehouse.ID);
                else
                    costID = DBStockCosts.GetID("StockID = " + stockItem.ID + " and WhseID = " + 0);

                // -1 is GetID's not-found value. A found row overwrites every value set above,
                // WhseID included.
                if (costID != -1)
                    record.Get(costID);
            }                        
        }
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Gets the database ID assigned to this object.
        /// </summary>
        public override int ID
        {
            // The same long key as LongID, exposed as int through the down-cast helper.
            get { return Utils.TransitionIntDownCast(record.idStockCosts); }
        }

        public override long LongID
        {
            get { return record.idStockCosts; }
        }

        /// <summary>
        /// Gets or sets the Inventory Item instance linked to this cost instance.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (stock == null)
                    if (this.record.StockID != 0) this.stock = new InventoryItem(this.record.StockID);
                return this.stock;
            }
            set
            {
                // Keeps the cache and StockID in step. The stored ID is the item's ID at the
                // moment of assignment.
                this.stock = value;
                if (value == null)
                    record.StockID = 0;
                else
                    record.StockID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the Warehouse instance linked to this cost instance.
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (warehouse == null)
                    if( this.record.WhseID != 0) this.warehouse = new Warehouse(this.record.WhseID);
                return this.warehouse;
            }
            set
            {
                // Null stores WhseID 0, the value used for the row shared by all warehouses.
                this.warehouse = value;
                if (value == null)
                    record.WhseID = 0;
                else
                    record.WhseID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the Lot Instance linked to this cost instance
        /// </summary>
        public Lot Lot 
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (lot == null)
                    if (this.record.LotID != 0) this.lot = new Lot(this.record.LotID);
                return this.lot;
            }
            set
            {
                // Null stores LotID 0. loadVariables never sets a lot itself.
                this.lot = value;
                if (value == null)
                    record.LotID = 0;
                else
                    record.LotID = value.ID;
            }
        }
        /// <summary>
        /// Gets the average cost value for the linked stock at the linked warehouse.
        /// </summary>
        public double AverageUnitCost
        {
            get { return record.AverageCost; }
            // Each cost is stored on the record. The setters are internal, so only the library
            // changes costs.
            internal set { record.AverageCost = value; }
        }

        /// <summary>
        /// Gets the latest cost value for the linked stock at the linked warehouse.
        /// </summary>
        public double LatestUnitCost
        {
            get { return record.LatestCost; }
            internal set { record.LatestCost = value; }
        }

        /// <summary>
        /// Gets the standard cost value for the linked stock at the linked warehouse.
        /// </summary>
        public double StandardUnitCost
        {
            get { return record.ManualCost; }
            internal set { record.ManualCost = value; }
        }

        /// <summary>
        /// Gets the lowest cost value for the linked stock at the linked warehouse.
        /// </summary>
        public double LowestUnitCost
        {
            get { return record.LowestCost; }
            internal set { record.LowestCost = value; }
        }

        /// <summary>
        /// Gets the highest cost value for the linked stock at the linked warehouse.
        /// </summary>
        public double HighestUnitCost
        {
            get { return record.HighestCost; }
            internal set { record.HighestCost = value; }
        }

        /// <summary>
        /// Gets the cost of the most recent GRV
        /// </summary>
        public double LastGRVCost
        {
            get { return record.LastGRVCost; }
            internal set { record.LastGRVCost = value; }
        }

        /// <summary>
        /// Iff a stock item is warehouse tracked it will indicate the cost value is split over warehouses
        /// </summary>
        public bool IsWarehouseTracked { get; set; }
        /// <summary>
        /// Iff this item is a service then these costs are dummies
        /// </summary>
        public bool IsServiceItem { get; set; }

        /// <summary>
        /// Iff this item is lot tracked these are the lot tracked costs
        /// </summary>
        public bool IsLotTracked { get; set; }

        /// <summary>
        /// Itendicates whether the cost value is considered as dirty - i.e. that a session record will be applied as the costs is being modified. if not a new record will be created as a result of a financial or stock journal
        /// </summary>
        public bool IsDirty 
        {
            get { return isDirty; } 
            internal set { isDirty = value; }
        }

        #endregion

        #region RECORDBASE IMPLEMENTATION

        /// <summary>
        /// Saves the current database cost data. Because a cost cannot be created or modified by the user, it is not validated.
        /// </summary>
        protected internal override void OnSave()
        {
            // Nothing is written without a linked item. An unsaved cost is inserted unless
            // IsLotTracked is set. That flag is this object's own property, false unless assigned,
            // and is not read from the item. A saved cost is always updated.
            if (this.InventoryItem != null)
            {
                if (!this.IsSaved && !this.IsLotTracked)
                {
                    // StockID otherwise holds the value stored when the item was assigned. IsDirty
                    // makes it take the item's current ID, which matters if the item was saved
                    // after being assigned.
                    if (IsDirty) // Create Instance of Cost Table if it has not yet been set. Could be because the stock item was not yet saved.
                        record.StockID = this.InventoryItem.ID;
                    record.Insert();
                }
                else if (this.IsSaved)
                    record.Update();
            }
        }

        /// <summary>
        /// A stock cost record cannot be deleted unless it belongs to a stock cost collection, in which case it will be deleted
        /// in the collection's save method.
        /// </summary>
        protected internal override void OnDelete()
        {
            // Throws unless both item and warehouse are linked. A cost whose WhseID is 0 and whose
            // warehouse was never assigned therefore always throws here.
            if (this.InventoryItem == null || this.Warehouse == null)
                throw new EvolutionException("A stock cost record cannot be deleted unless it belongs to a stock cost collection.");
        }
        #endregion

        #region Static List

        /// <summary>
        /// Retrieves all cost records that match a given SQL WHERE clause.
        /// </summary>
        /// <param name="criteria">The SQL WHERE clause to use when retrieving the cost records. Use TraderDB as the table name.</param>
        /// <returns>A datatable containing all the cost records matching the criteria.</returns>
        public static DataTable List(string criteria)
        {
            // criteria is used as the WHERE clause exactly as given, with no ordering argument.
            return DBStockCosts.List(string.Empty, criteria);
        }

        /// <summary>
        /// Retrieves all cost records that match a given stock item, with the result being ordered by warehouse.
        /// </summary>
        public static DataTable ListByStockItemID(Int32 id)
        {
            // id 12 gives StockID = 12. Rows come back ordered by core.WhseID.
            return DBStockCosts.List(string.Empty, "StockID = " + id.ToString(), "core.WhseID");
        }

        /// <summary>
        /// Retrieves all cost records that match a given stock item as well as the warehouse
        /// </summary>
        public static DataTable ListByStockItemAndWarehouseID(Int32 stockID, Int32 warehouseID)
        {
            return DBStockCosts.List(string.Empty, "StockID = " + stockID + " AND WhseID = " + warehouseID, "core.WhseID");
        }

        /// <summary>
        /// Retrieves all cost records that match a given stock item as well as the lot
        /// </summary>
        public static DataTable ListByStockItemAndLotID(Int32 stockID, Int32 lotID)
        {
            // Ordered by core.LotID. The other list helpers order by core.WhseID.
            return DBStockCosts.List(string.Empty, "StockID = " + stockID + " AND LotID = " + lotID, "core.LotID");
        }

        /// <summary>
        /// Retrieves all cost records that match a given stock item as well as the warehouse and lot
        /// </summary>
        public static DataTable ListByStockItemAndWarehouseIDAndLotID(Int32 stockID, Int32 warehouseID, Int32 lotID)
        {
            return DBStockCosts.List(string.Empty, "StockID = " + stockID + " AND WhseID = " + warehouseID + " AND LotID = " + lotID, "core.WhseID");
        }
        #endregion
        #region Static Find
        /// <summary>
        /// Retrieves the database ID for a record that matches a given SQL WHERE clause.
        /// </summary>
        /// <param name="criteria">The SQL WHERE clause used to search for a cost record. Use TraderDB as the table to search in.</param>
        /// <returns>The database ID of a cost record that matches the criteria -1 if no record was found.</returns>
        public static long Find(string criteria)
        {
            // Returns -1 when no row matches, the same value loadVariables tests for.
            return DBStockCosts.GetID(criteria);
        }

        /// <summary>
        /// Retrieves the record ID of the cost record for a given inventory item and warehouse. 
        /// </summary>
        /// <param name="itemID">The database ID of the inventory item.</param>
        /// <param name="warehouseID">The database ID of the warehouse.</param>
        /// <returns>The database ID of the cost record which was found, -1 if no record was found.</returns>
        public long FindByStockIDAndWarehouseID(Int32 itemID, Int32 warehouseID)
        {
            // Searches exactly the given warehouse. Pass 0 to find the row that loadVariables uses
            // when costing is not per warehouse.
            return Find(String.Format("StockID = {0} and WhseID = {1}", itemID, warehouseID));
        }
        #endregion

        // location overrides
        #region LOCATION OVERRIDES
        internal override int getBranchID()
        {
            // Maps the base class's branch ID onto the record's BranchID column. setBranchID
            // writes the same column.
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        #endregion
    }

    /// <summary>
    /// Manages a collection of stock cost records.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class InventoryCostsCollection : CollectionBase
    {
        #region INSTANCE VARIABLES
        /// <summary>
        /// The item whose cost rows are loaded. The warehouse field only narrows the load under
        /// per-warehouse costing.
        /// </summary>
        private InventoryItem owner;
        /// <summary>
        /// Used to determine whether costs are calculated per warehouse
        /// </summary>
        private Warehouse warehouse;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Creates a cost collection for a given stock item and a given warehouse (if warehouse costing).
        /// </summary>
        /// <param name="stockItem">The stock item that the cost data is related to.</param>
        /// <param name="warehouse">The warehouse the cost data is related to.</param>
        public InventoryCostsCollection(InventoryItem stockItem, Warehouse warehouse)
        {
            owner = stockItem;
            this.warehouse = warehouse;
            // An unsaved item (ID 0) has no cost rows, so the collection starts empty.
            if (owner.ID != 0)
            {
                LoadCostData();
            }
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Loads the cost collection.
        /// </summary>
        internal void LoadCostData()
        {
            // Clearing first lets a reload replace the entries instead of tripping Add's duplicate
            // check.
            InnerList.Clear();
            DataTable table = null;
            // With per-warehouse costing on and a warehouse set, only that warehouse's row is
            // listed. Otherwise every cost row for the item is listed.
            if (warehouse != null && Defaults.STDefaults.bCostPerWarehouse)
                table = InventoryCosts.List("StockID = " + owner.ID + " and WhseID = " + warehouse.ID);
            else
                table = InventoryCosts.List("StockID = " + owner.ID);

            foreach (DataRow row in table.Rows)
            {
                // Each listed row becomes a new InventoryCosts that repeats the lookup from its
                // WhseID under the same costing rule. With per-warehouse costing off, that lookup
                // targets WhseID 0, so each entry loads the item's WhseID 0 row when one exists.
                // The (int) unboxing needs WhseID to be a 32-bit integer.
                this.Add(new InventoryCosts(owner, (int)row["WhseID"]));
            }
        }
        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the average cost of the cost data
        /// </summary>
        public double AverageUnitCost
        {
            get
            {
                // Returns the last entry's value, not an average or a sum: entries at 10 and 12
                // give 12. An empty collection gives 0.
                double averageCost = 0;
                foreach (InventoryCosts cost in this)
                {
                    averageCost = cost.AverageUnitCost;
                }
                return averageCost;
            }
            internal set
            {
                // Writes the same value to every entry, so each warehouse ends up with the same
                // cost.
                foreach (InventoryCosts cost in this)
                {
                    cost.AverageUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the latest cost of the cost data
        /// </summary>
        public double LatestUnitCost
        {
            get
            {
                // Same last-entry rule as AverageUnitCost. An empty collection gives 0.
                double latestCost = 0;
                foreach (InventoryCosts cost in this)
                {
                    latestCost = cost.LatestUnitCost;
                }
                return latestCost;
            }
            internal set
            {
                foreach (InventoryCosts cost in this)
                {
                    cost.LatestUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the standard cost of the cost data
        /// </summary>
        public double StandardUnitCost
        {
            get
            {
                // The last entry's standard cost wins. Earlier entries are overwritten in the
                // loop.
                double standardCost = 0;
                foreach (InventoryCosts line in this)
                {
                    standardCost = line.StandardUnitCost;
                }
                return standardCost;
            }
            internal set
            {
                foreach (InventoryCosts cost in this)
                {
                    cost.StandardUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the lowest cost of the cost data
        /// </summary>
        public double LowestUnitCost
        {
            get
            {
                // Returns the last entry's lowest cost, not the minimum across entries.
                double lowestCost = 0;
                foreach (InventoryCosts line in this)
                {
                    lowestCost = line.LowestUnitCost;
                }
                return lowestCost;
            }
            internal set
            {
                foreach (InventoryCosts cost in this)
                {
                    cost.LowestUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the highest cost of the cost data
        /// </summary>
        public double HighestUnitCost
        {
            get
            {
                // Returns the last entry's highest cost, not the maximum across entries.
                double highestCost = 0;
                foreach (InventoryCosts line in this)
                {
                    highestCost = line.HighestUnitCost;
                }
                return highestCost;
            }
            internal set
            {
                foreach (InventoryCosts cost in this)
                {
                    cost.HighestUnitCost = value;
                }
            }
            
        }

        /// <summary>
        /// Gets or sets the cost of the last GRV
        /// </summary>
        public double LastGRVCost
        {
            get
            {
                // The last entry's GRV cost is returned, or 0 when there are no entries.
                double lastGRVcost = 0;
                foreach (InventoryCosts line in this)
                {
                    lastGRVcost = line.LastGRVCost;
                }
                return lastGRVcost;
            }
            internal set
            {
                foreach (InventoryCosts cost in this)
                {
                    cost.LastGRVCost = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the Dirty indicator - true of costs need to be inserted as new rows in session awre database
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // True if any entry is dirty. An empty collection gives false.
                bool value = false;
                foreach (InventoryCosts cost in this)
                {
                    value = value || cost.IsDirty;
                }
                return value;
            }
            internal set
            {
                // Marks or clears every entry. Each entry's OnSave reads its own flag before
                // inserting.
                foreach (InventoryCosts cost in this)
                {
                    cost.IsDirty = value;
                }
            }
        }
        #endregion

        #region INTERNAL METHODS
        /// <summary>
        /// Indicates whether the collection holds no cost records.
        /// </summary>
        protected internal bool IsEmpty()
        {
            // True only when InnerList has no entries.
            return (this.InnerList.Count.Equals(0));
        }

        #endregion

        #region INDEXERS

        /// <summary>
        /// Gets data for a warehouse using the warehouse code.
        /// </summary>
        public InventoryCosts this[string warehouseCode]
        {
            get
            {
                // Case-insensitive code match in list order. Throws EvolutionException when no
                // entry matches.
                foreach (InventoryCosts costObj in InnerList)
                {
                    if (costObj.Warehouse != null && String.Compare(costObj.Warehouse.Code, warehouseCode, true) == 0)
                        return costObj;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with code '{1}'.", owner.Code, warehouseCode);
            }
        }

        /// <summary>
        /// Gets data for a warehouse using the warehouse ID.
        /// </summary>
        public InventoryCosts this[int warehouseID]
        {
            get
            {
                foreach (InventoryCosts costObj in InnerList)
                {
                    // Reading Warehouse may build the warehouse object from the entry's stored
                    // WhseID.
                    if ((costObj.Warehouse == null ? 0 : costObj.Warehouse.ID) == warehouseID)
                        return costObj;
                }
                throw new EvolutionException("Item '{0}' cost not linked to warehouse with id '{1}'.", owner.Code, warehouseID);
            }
        }

        /// <summary>
        /// Gets data for a given warehouse.
        /// </summary>
        public InventoryCosts this[Warehouse warehouse]
        {
            get
            {
                foreach (InventoryCosts costObj in InnerList)
                {
                    // Equality is decided by RecordBase.AreEqual rather than by reference.
                    if (RecordBase.AreEqual(costObj.Warehouse, warehouse))
                        return costObj;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse '{1}'.", owner.Code, warehouse.Code);
            }
        }
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Adds a cost data row to the collection.
        /// </summary>
        /// <param name="data">The cost data to add.</param>
        public void Add(InventoryCosts data)
        {
            //First check that there are not two records for the same warehouse, as business logic depends on each warehouse being accounted for only once.
            foreach (InventoryCosts costLine in InnerList)
            {
                // An entry without a warehouse is never rejected. Otherwise warehouses are
                // compared as records.
                if (data.Warehouse != null && RecordBase.AreEqual(costLine.Warehouse, data.Warehouse))
                    throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");
            }
            this.InnerList.Add(data);
        }


        /// <summary>
        /// Creates a new cost record with the supplied data and adds it to the collection.
        /// </summary>
        /// <param name="whseCode">The warehouse code for the new cost record.</param>
        public void Add(string whseCode)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            // Builds a Warehouse from the code and a cost object that loads the matching row under
            // the costing rule.
            Add(new InventoryCosts(owner, new Warehouse(whseCode)));
        }

        /// <summary>
        /// Creates a new cost record with the supplied data and adds it to the collection.
        /// </summary>
        /// <param name="whse">The warehouse for the new cost record.</param>
        public void Add(Warehouse whse)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            // The new cost is keyed on this warehouse, or on 0 when whse is null, before the
            // duplicate check.
            Add(new InventoryCosts(owner, whse));
        }

        #endregion

        #region INTERNAL METHODS (Save)
        /// <summary>
        /// Saves all the records in the collection to the database.
        /// </summary>
        internal void Save()
        {
            // Saves each entry in list order. Nothing is removed or deleted here.
            foreach (InventoryCosts costObj in InnerList)
            {
                costObj.Save();
            }
        }
        #endregion

    }
}
