/*
 * Represents a stock quantity row keyed by item, warehouse, lot and bin location, and a collection
 * that groups such rows for one item. An InventoryQty either loads a row by database ID or looks
 * one up for a key combination. When none exists, it keeps the key values so that saving inserts a
 * new row. Related item, warehouse, lot and bin objects are built lazily from the stored IDs and
 * are written back as IDs when assigned. InventoryQtyCollection loads every row matching its item
 * and optional warehouse and bin, and totals quantities across them. It pushes set values into
 * every row and saves each row in turn. Static List and Find helpers build SQL WHERE clauses by
 * joining integer IDs into text.
 */
using System;
using SyreTra.Internal.Database;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace SyreTra
{
    /// <summary>
    /// Provides methods and properties for manipulating stock quantity data.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class InventoryQty : BranchedRecordBase
    {
        #region INSTANCE VARIABLES
        /// <summary>
        /// Cached related objects. Each stays null until its getter builds it from the matching ID
        /// in record, or until a setter assigns one.
        /// </summary>
        private Warehouse warehouse;
        private Lot lot;
        private InventoryBin binLocation;
        private InventoryItem stock;
        internal bool IsLoading { get; set; }
        /// <summary>
        /// Holds the row's column values. Every quantity property reads or writes it, and its Get,
        /// Insert and Update calls do the database work.
        /// </summary>
        internal DBStockQtys record = new DBStockQtys();
        /// <summary>
        /// Only created once a stored row has been loaded. For a quantity that matched no row it
        /// stays null, and so does the collection's ItemQuantityGroup if this is its last entry.
        /// </summary>
        private AttributeItemQuantityGroupCollection attributeItemQuantityGroup;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Creates a new stock quantity attribute table instance with all data members empty
        /// </summary>
        internal InventoryQty()
        {
            // A new quantity starts with an empty attribute value, so there is a value to store
            // when it is inserted.
            xAttribute = string.Empty;
        }

        /// <summary>
        /// Creates a new instance and loads the attribute table data from the database
        /// </summary>
        /// <param name="id">The database autonumber of the attribute table to load</param>
        internal InventoryQty(long id)
        {
            // Loads the row by its key. The item, warehouse, lot and bin objects are then created
            // on first access from the loaded IDs. xAttribute is not reset on this path.
            record.Get(id);
            attributeItemQuantityGroup = new AttributeItemQuantityGroupCollection(this);
        }

        /// <summary>
        /// Creates a new instance and loads the quantity data for the stock item warehouse combination if it exists.
        /// </summary>
        internal InventoryQty(InventoryItem stockItem, Warehouse warehouse)
        {
            // Searches for the warehouse-level row, where lot and bin are both 0. The warehouse
            // argument is dereferenced, so it must not be null.
            loadVariables(stockItem, warehouse.ID, 0, 0);
        }

        /// <summary>
        /// Creates a new instance and loads the quantity data for the stock item warehouse combination if it exists.
        /// </summary>
        internal InventoryQty(InventoryItem stockItem, int warehouseID)
        {
            // Same as the Warehouse overload, but a warehouseID of 0 leaves the warehouse unset
            // and searches for WhseID = 0.
            loadVariables(stockItem, warehouseID, 0, 0);
        }
  
        /// <summary>
        /// Creates a new instance and loads the quantity data for the stock item, warehouse, lot and bin location combination if it exists.
        /// </summary>
        internal InventoryQty(InventoryItem stockItem, Warehouse warehouse, Lot lot, InventoryBin binLocation)
        {
            // Takes the IDs of the passed objects, so warehouse, lot and bin must all be non-null
            // here. The integer overload instead accepts 0 to mean none.
            loadVariables(stockItem, warehouse.ID, lot.ID, binLocation.ID);
        }

        /// <summary>
        /// Creates a new instance and loads the quantity data for the stock item, warehouse, lot and bin location combination if it exists.
        /// </summary>
        internal InventoryQty(InventoryItem stockItem, int warehouseID, int lotID, int binLocationID)
        {
            loadVariables(stockItem, warehouseID, lotID, binLocationID);
        }

        /// <summary>
        /// Sets the key columns through the properties first, then replaces the whole record if a
        /// matching row exists. For example, item 12 in warehouse 3 with lot 0 and bin 0 searches
        /// StockID = 12 and WhseID = 3 and LotID = 0 and BinLocationID = 0. If GetID returns -1,
        /// the record keeps those four values and stays unsaved, so a later save can insert it.
        /// </summary>
        private void loadVariables(InventoryItem stockItem, int warehouseID, int lotID, int binID)
        {
            // Set before the lookup, so a loaded row's own attribute value overwrites this empty
            // one.
            xAttribute = string.Empty;
            this.InventoryItem = stockItem;
            // A zero ID leaves the cached object null and stores 0 in the record through the
            // setter, which the getters later read as none.
            this.Warehouse = warehouseID == 0 ? null : new Warehouse(warehouseID);
            this.Lot = lotID == 0 ? null : new Lot(lotID);
            this.BinLocation = binID == 0 ? null : new InventoryBin(binID);

            // An item with no database ID yet cannot have quantity rows, so no query is made and
            // the record keeps only the key values.
            if (stockItem.ID > 0)
            {
                long quantityID = 0;
                quantityID = DBStockQtys.GetID("StockID = " + stockItem.ID + " and WhseID = " + warehouseID + " and LotID = " + lotID + " and BinLocationID = " + binID);

                // -1 is the not-found value GetID returns. Any other value is a row key that Get
                // loads over the values set above.
                if (quantityID != -1)
                {
                    record.Get(quantityID);
                    attributeItemQuantityGroup = new AttributeItemQuantityGroupCollection(this);
                }
            }
        }


        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Gets the database ID that uniquely identifies the Inventory quantity to which this record belongs.
        /// </summary>
        public override int ID
        {
            // The key is stored as a long. This exposes it as int through the down-cast helper,
            // while LongID returns the stored value unchanged.
            get { return Utils.TransitionIntDownCast(record.idStockQtys); }
        }

        public override long LongID
        {
            get { return record.idStockQtys; }
        }

        /// <summary>
        /// Gets or sets the Inventory Item instance linked to this quantity instance.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (stock == null)
                    if (record.StockID != 0) this.stock = new InventoryItem(record.StockID);
                return this.stock;
            }
            set
            {
                // Keeps the cached object and the stored ID in step. Assigning null stores 0,
                // which the getter and loadVariables both treat as no item.
                this.stock = value;
                if (value == null)
                    record.StockID = 0;
                else
                    record.StockID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the Warehouse instance linked to this quantity instance.
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (warehouse == null)
                    if (record.WhseID != 0) this.warehouse = new Warehouse(record.WhseID);
                return this.warehouse;
            }
            set
            {
                // Assigning replaces the cache and WhseID together. A later get returns this
                // object rather than one rebuilt from the ID.
                this.warehouse = value;
                if (value == null)
                    record.WhseID = 0;
                else
                    record.WhseID = value.ID;
            }
        }
       
        /// <summary>
        /// Gets or sets the Lot Instance linked to this quantity instance
        /// </summary>
        public Lot Lot 
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (lot == null)
                    if (record.LotID != 0) this.lot = new Lot(record.LotID);
                return this.lot;
            }
            set
            {
                // Null stores LotID 0, the same value loadVariables uses for a quantity that is
                // not split by lot.
                this.lot = value;
                if (value == null)
                    record.LotID = 0;
                else
                    record.LotID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the Bin Location Instance linked to this quantity instance
        /// </summary>
        public InventoryBin BinLocation 
        {
            get
            {
                // We do object instantiation in the properties and not in the constructor to prevent caling the constructor for every row upon grid binding etc.
                if (binLocation == null)
                    if (record.BinLocationID != 0) this.binLocation = new InventoryBin(record.BinLocationID);
                return this.binLocation;
            }
            set
            {
                // Null stores BinLocationID 0, matching the bin value the warehouse-level lookups
                // search for.
                this.binLocation = value;
                if (value == null)
                    record.BinLocationID = 0;
                else
                    record.BinLocationID = value.ID;
            }
        }

        /// <summary>
        /// Gets the quantity of the stock item that is stored in the linked warehouse.
        /// </summary>
        public double QtyOnHand { get { return record.QtyOnHand; } }

        /// <summary>
        /// Gets the quantity of the stock item that is stored in the current warehouse that is committed for sale but has not yet been delivered. 
        /// </summary>
        public double QtyOnSalesOrder { get { return record.QtyOnSO; } }

        /// <summary>
        /// Gets the quantity of the stock item that is stored in the current warehouse that has been ordered but not yet invoiced. 
        /// </summary>
        public double QtyOnPurchaseOrder { get { return record.QtyOnPO; } }

        /// <summary>
        /// Gets the quantity of the stock item that is stored in the current warehouse that has been reserved for any reason other than a sales order. 
        /// </summary>
        public double QtyReserved { get { return record.QtyReserved; } }

        /// <summary>
        /// Gets the quantity of the stock item that is stored in the current warehouse that is available for sale. This is a read only property.
        /// It is calculated by removing QtyReserved and QtyJCWip from QtyOnHand. QtyOnSalesOrder is not required in this calculation as it will have
        /// already been subtracted from QtyReserved if the sales order was an order unit sale order. QtyOnSalesOrder assists as additional
        /// information in a stock enquiry, but is not included in the calculatoin of QtyFree.
        /// </summary>
        public double QtyFree 
        {
            get 
            {
                // Without a linked item the free quantity is 0. Reading InventoryItem here may
                // build the item from StockID. Service items report int.MaxValue. Otherwise the
                // result is on hand minus reserved minus job-costing WIP, so 10 on hand, 3
                // reserved and 2 in WIP give 5. The result goes negative when reserved and WIP
                // exceed on hand.
                if (this.InventoryItem != null)
                {
                    if (this.InventoryItem.IsServiceItem)
                        return int.MaxValue;
                    return record.QtyOnHand - record.QtyReserved - record.QtyJCWIP;
                }
                return 0;
            } 
        }
        /// <summary>
        /// Gets the quantity of the stock item that is stored in the current warehouse that is committed to job costing that
        /// is not yet committed to the general ledger.
        /// </summary>
        public double QtyWIP { 
            get { return record.QtyJCWIP; }
            // The setter is internal, so these counters can only be changed from within the
            // library. Outside callers only read them.
            internal set { record.QtyJCWIP = value; }
        }

        /// <summary>
        /// Gets the quantity of stock that is on inter-branch transfer document to issue from the current warehouse
        /// </summary>
        public double QtyIBTToIssue 
        {
            // Reads and writes the record column directly. The collection's setter writes one
            // value into every row through this property.
            get { return record.QtyIBTToIssue; }
            internal set { record.QtyIBTToIssue = value; }
        }

        /// <summary>
        /// Gets the quantity of stock that is on inter-branch transfer document to receive in the current warehouse
        /// </summary>
        public double QtyIBTToReceive
        {
            get { return record.QtyIBTToReceive; }
            internal set { record.QtyIBTToReceive = value; }
        }

        /// <summary>
        /// Gets the quantity of stock that is on inter-branch transfer document that has been issued from the current warehouse
        /// </summary>
        public double QtyIBTIssued 
        {
            get { return record.QtyIBTIssued; }
            internal set { record.QtyIBTIssued = value; }
        }

        /// <summary>
        /// Gets the quantity of stock that is on inter-branch transfer document that has been received in the current warehouse
        /// </summary>
        public double QtyIBTReceived
        {
            get { return record.QtyIBTReceived; }
            internal set { record.QtyIBTReceived = value; }
        }

        /// <summary>
        /// Gets or sets the object that the database stores as the bitmap for managing attribute availability.
        /// </summary>
        public object xAttribute
        {
            // Passed straight through to the record, so the value stored is whatever object the
            // caller sets.
            get { return record.xAttribute; }
            set { record.xAttribute = value; }
        }

        /// <summary>
        /// Returns the collection built when a stored row was loaded, or null otherwise.
        /// </summary>
        internal AttributeItemQuantityGroupCollection AttributeItemQuantityGroup
        {
            get
            {
                return this.attributeItemQuantityGroup;
            }
        }
        #endregion 

        #region INTERNAL METHODS
        /// <summary>
        /// Adds quantity to the warehouse WIP total.
        /// </summary>
        /// <param name="qty">The quantity to add.</param>
        internal void AddWip(double qty)
        {
            // Adds qty to the QtyJCWIP column through the record's IncreaseValue, naming the
            // column as text, instead of going through the QtyWIP setter.
            record.IncreaseValue("QtyJCWIP", qty);
        }
        #endregion

        #region RECORDBASE IMPLEMENTATION

        /// <summary>
        /// Saves the current database quantity data. Because a quantity cannot be created or modified by the user, it is not validated.
        /// </summary>
        protected internal override void OnSave()
        {
            // Nothing is written without a linked item. An unsaved row is inserted only when the
            // item is not lot tracked, so an unsaved lot-tracked quantity is neither inserted nor
            // updated. A saved row is always updated.
            if (this.InventoryItem != null)
            {
                if (!this.IsSaved && !this.InventoryItem.IsLotTracked)
                    record.Insert();
                else if (this.IsSaved)
                    record.Update();
            }
        }

        /// <summary>
        /// A stock quantity record cannot be deleted unless it belongs to a stock quantity collection, in which case it will be deleted
        /// in the collection's save method.
        /// </summary>
        protected internal override void OnDelete()
        {
            // Throws when no item is linked. With an item linked, nothing happens here.
            if (this.InventoryItem == null)
                throw new EvolutionException("A stock quantity record cannot be deleted unless it belongs to a stock quantity collection.");
        }
        #endregion

        #region Static List
        /// <summary>
        /// Retrieves all quantity records that match a given SQL WHERE clause.
        /// </summary>
        /// <param name="criteria">The SQL WHERE clause to use when retrieving the quantity records. Use TraderDB as the table name.</param>
        /// <returns>A datatable containing all the quantity records matching the criteria.</returns>
        public static DataTable List(string criteria)
        {
            // criteria is used as the WHERE clause exactly as given, with no ordering argument.
            return DBStockQtys.List(string.Empty, criteria);
        }

        /// <summary>
        /// Retrieves all quantity records that match a given stock item, with the result being ordered by warehouse.
        /// </summary>
        public static DataTable ListByStockItemID(Int32 id)
        {
            // The clause is built from the integer, so id 12 gives StockID = 12. Rows come back
            // ordered by the core.WhseID column.
            return DBStockQtys.List(string.Empty, "StockID = " + id.ToString(), "core.WhseID");
        }

        /// <summary>
        /// Retrieves all quantity records that match a given stock item as well as the warehouse
        /// </summary>
        public static DataTable ListByStockItemAndWarehouseID(Int32 stockID, Int32 warehouseID) 
        {
            // Lot and bin are not filtered, so every lot and bin row of the item in that warehouse
            // is returned.
            return DBStockQtys.List(string.Empty, "StockID = " + stockID + " AND WhseID = " + warehouseID, "core.WhseID");
        }

        /// <summary>
        /// Retrieves all quantity records that match a given stock item as well as the lot
        /// </summary>
        public static DataTable ListByStockItemAndLotID(Int32 stockID, Int32 lotID)
        {
            // This helper orders by core.LotID. The other list helpers order by core.WhseID.
            return DBStockQtys.List(string.Empty, "StockID = " + stockID + " AND LotID = " + lotID, "core.LotID");
        }

        /// <summary>
        /// Retrieves all quantity records that match a given stock item as well as the warehouse and lot
        /// </summary>
        public static DataTable ListByStockItemAndWarehouseIDAndLotID(Int32 stockID, Int32 warehouseID, Int32 lotID)
        {
            // Bin is not filtered, so one row per bin of that lot in that warehouse can come back.
            return DBStockQtys.List(string.Empty, "StockID = " + stockID + " AND WhseID = " + warehouseID + " AND LotID = " + lotID, "core.WhseID");
        }

        /// <summary>
        /// Retrieves the quantity for a given warehouse and bin location
        /// </summary>
        public static DataTable ListByStockItemAndWarehouseIDAndBinID(Int32 stockID, Int32 warehouseID, Int32 binID)
        {
            // Lot is not filtered, so rows for several lots held in the same bin can be returned.
            return DBStockQtys.List(string.Empty, "StockID = " + stockID + " AND WhseID = " + warehouseID + " AND BinLocationID = " + binID, "core.WhseID");
        }
        #endregion

        #region Static Find
        /// <summary>
        /// Retrieves the database ID for a record that matches a given SQL WHERE clause.
        /// </summary>
        /// <param name="criteria">The SQL WHERE clause used to search for a quantity record. Use TraderDB as the table to search in.</param>
        /// <returns>The database ID of a quantity record that matches the criteria -1 if no record was found.</returns>
        public static long Find(string criteria)
        {
            // Returns -1 when no row matches, the same value loadVariables tests for.
            return DBStockQtys.GetID(criteria);
        }

        /// <summary>
        /// Retrieves the record ID of the quantity record for a given inventory item and warehouse. 
        /// </summary>
        /// <param name="itemID">The database ID of the inventory item.</param>
        /// <param name="warehouseID">The database ID of the warehouse.</param>
        /// <returns>The database ID of the quantity record which was found, -1 if no record was found.</returns>
        public long FindByStockIDAndWarehouseID(Int32 itemID, Int32 warehouseID)
        {
            // Lot and bin are not part of the criteria. When the item has several rows in the
            // warehouse, any one of them can be the match.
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
    /// Manages a collection of stock quantity records.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class InventoryQtyCollection : CollectionBase
    {
        #region INSTANCE VARIABLES
        /// <summary>
        /// The item whose rows are loaded. warehouse and binLocation narrow the load when set.
        /// </summary>
        private InventoryItem owner;
        private Warehouse warehouse;
        private InventoryBin binLocation;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Creates a quantity collection for a given stock item.
        /// </summary>
        /// <param name="stockItem">The stock item that the quantity data is related to.</param>
        public InventoryQtyCollection(InventoryItem stockItem): this(stockItem, null, null) {}

        /// <summary>
        /// Creates a quantity collection for a given stock item and warehouse.
        /// </summary>
        /// <param name="stockItem">The stock item that the quantity data is related to.</param>
        /// <param name="warehouse">The warehouse the quantity data is related to.</param>
        public InventoryQtyCollection(InventoryItem stockItem, Warehouse warehouse): this(stockItem, warehouse, null) {}

        /// <summary>
        /// Creates a quantity collection for a given stock item, warehouse and bin location.
        /// </summary>
        /// <param name="stockItem">The stock item that the quantity data is related to.</param>
        /// <param name="warehouse">The warehouse the quantity data is related to.</param>
        /// <param name="binLocation">The bin location the quantity data is related to.</param>
        public InventoryQtyCollection(InventoryItem stockItem, Warehouse warehouse, InventoryBin binLocation)
        {
            // All three are kept so LoadQuantityData can rebuild the same filter later.
            owner = stockItem;
            this.warehouse = warehouse;
            this.binLocation = binLocation;

            // An item with ID 0 is unsaved, so the collection starts empty rather than querying.
            if (owner.ID != 0)
                LoadQuantityData();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Loads the quantity collection.
        /// </summary>
        internal void LoadQuantityData()
        {
            // Clearing first lets a reload replace the entries rather than append to them, which
            // Add's duplicate check would otherwise reject.
            this.InnerList.Clear();
            DataTable table = null;
            
            // The filter depends on which of warehouse and bin are set. With the item only, every
            // row for the item is listed. Adding a warehouse adds WhseID, and adding a bin as well
            // adds BinLocationID. For example, item 12 and warehouse 3 with no bin lists StockID =
            // 12 and WhseID = 3.
            if (owner != null && warehouse == null && binLocation == null)
                table = InventoryQty.List("StockID = " + owner.ID);
            if (owner != null && warehouse != null && binLocation == null)
                table = InventoryQty.List("StockID = " + owner.ID + " and WhseID = " + warehouse.ID);
            if (owner != null && warehouse != null && binLocation != null)
                table = InventoryQty.List("StockID = " + owner.ID + " and WhseID = " + warehouse.ID + " and BinLocationID = " + binLocation.ID);
            if (owner != null && warehouse == null && binLocation != null)
                table = InventoryQty.List("StockID = " + owner.ID + " and BinLocationID = " + binLocation.ID);
            
            foreach (DataRow row in table.Rows)
            {
                
                // Each row becomes a new InventoryQty that runs its own lookup on its four keys,
                // so loading costs one further query per row. The (int) unboxing needs these
                // columns to come back as 32-bit integers.
                this.Add(new InventoryQty(owner, (int)row["WhseID"], (int)row["LotID"], (int)row["BinLocationID"]));
            }
           
        }
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Gets the total quantity of the stock item that is stored in a warehouse.
        /// </summary>
        public double QtyOnHand
        {
            get
            {
                // Sums over every entry. With only the item set, this is the total across all its
                // warehouses, lots and bins. An empty collection gives 0.
                double qtyOnHand = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qtyOnHand += qtyLine.QtyOnHand;
                }
                return qtyOnHand;
            }
        }
        
        /// <summary>
        /// Gets the total quantity of the stock item that is stored in the current warehouse and which is committed
        /// to sale but not yet delivered.
        /// </summary>
        public double QtyOnSalesOrder
        {
            get
            {
                double qtyOnSo = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qtyOnSo += qtyLine.QtyOnSalesOrder;
                }
                return qtyOnSo;
            }
        }

        /// <summary>
        /// Gets the total quantity of the stock item that is stored in the current warehouse and which has been
        /// ordered against but not yet invoiced.
        /// </summary>
        public double QtyOnPurchaseOrder
        {
            get
            {
                double qtyOnPo = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qtyOnPo += qtyLine.QtyOnPurchaseOrder;
                }
                return qtyOnPo;
            }
        }

        /// <summary>
        /// Gets the total quantity of the stock item that is stored in the current warehouse and which is reserved
        /// for any reason other than as part of a sales order.
        /// </summary>
        public double QtyReserved
        {
            get
            {
                double qtyReserved = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qtyReserved += qtyLine.QtyReserved;
                }
                return qtyReserved;
            }
        }
        
        /// <summary>
        /// Gets the total quantity of the stock item that is stored in the current warehouse and which us available
        /// for sale.
        /// </summary>
        public double QtyFree
        {
            get
            {
                // Adds each entry's QtyFree, so every service-item entry contributes int.MaxValue.
                // Two such entries give twice int.MaxValue as a double.
                double qtyFree = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qtyFree += qtyLine.QtyFree;
                }
                return qtyFree;
            }
        }

        /// <summary>
        /// Gets the total quantity of the stock item that is stored in the current warehouse and which is committed
        /// to job costing but not yet GL posted.
        /// </summary>
        public double QtyWIP
        {
            get
            {
                double qtyWip = 0;
                // Sums the job-costing WIP of every entry, the same figure each entry subtracts
                // inside its own QtyFree.
                foreach (InventoryQty qtyLine in this)
                {
                    qtyWip += qtyLine.QtyWIP;
                }
                return qtyWip;
            }
        }

        /// <summary>
        /// Gets sum of qty that is on to issue inter-branch transfer document from the current warehouse
        /// </summary>
        public double QtyIBTToIssue
        {
            get
            {
                double qty = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qty += qtyLine.QtyIBTToIssue;
                }
                return qty;
            }
            internal set
            {
                // Writes the same value into every entry rather than spreading it. The getter then
                // returns the value times the entry count, so setting 5 on three entries reads
                // back 15.
                foreach (InventoryQty qtyLine in this)
                {
                    qtyLine.QtyIBTToIssue = value;
                }
            }
        }

        /// <summary>
        /// Gets sum of qty that is on to receive inter-branch transfer document from the current warehouse
        /// </summary>
        public double QtyIBTToReceive
        {
            get
            {
                double qty = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qty += qtyLine.QtyIBTToReceive;
                }
                return qty;
            }
            internal set
            {
                // Same rule as QtyIBTToIssue: every entry gets the full value.
                foreach (InventoryQty qtyLine in this)
                {
                    qtyLine.QtyIBTToReceive = value;
                }
            }
        }

        /// <summary>
        /// Gets sum of qty that is issued inter-branch transfer document from the current warehouse
        /// </summary>
        public double QtyIBTIssued
        {
            get
            {
                double qty = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qty += qtyLine.QtyIBTIssued;
                }
                return qty;
            }
            internal set
            {
                // Every entry receives the full value, so the summed getter scales with the entry
                // count.
                foreach (InventoryQty qtyLine in this)
                {
                    qtyLine.QtyIBTIssued = value;
                }
            }
        }

        /// <summary>
        /// Gets sum of qty that is received inter-branch transfer document from the current warehouse
        /// </summary>
        public double QtyIBTReceived
        {
            get
            {
                double qty = 0;
                foreach (InventoryQty qtyLine in this)
                {
                    qty += qtyLine.QtyIBTReceived;
                }
                return qty;
            }
            internal set
            {
                // Writes the value into each entry unchanged. The getter then returns the value
                // multiplied by the entry count.
                foreach (InventoryQty qtyLine in this)
                {
                    qtyLine.QtyIBTReceived = value;
                }
            }
        }

        /// <summary>
        /// Gets the xAttribute of the last qty warehouse, or sets it on all of them. Xattribute does not make sense similtaneously in more than one warehouse.
        /// </summary>
        public object xAttribute
        {
            get
            {
                // Returns the last entry's value, or an empty string when there are no entries.
                // Earlier entries are overwritten in the loop.
                object attribute = string.Empty;
                foreach (InventoryQty qtyLine in this)
                {
                    attribute = qtyLine.xAttribute;
                }
                return attribute;
            }
            internal set
            {
                // One object is stored on every entry, so all entries share the same attribute
                // value afterwards.
                foreach (InventoryQty qtyLine in this)
                {
                    qtyLine.xAttribute = value;
                }
            }
        }
        
        /// <summary>
        /// Gets the AttributeItemQuantityGroup of the last qty warehouse.
        /// </summary>
        public AttributeItemQuantityGroupCollection ItemQuantityGroup
        {
            get
            {
                // Returns the last entry's group collection, or null when the collection is empty
                // or that entry matched no stored row.
                AttributeItemQuantityGroupCollection attribute = null;
                foreach (InventoryQty qtyLine in this)
                {
                    attribute = qtyLine.AttributeItemQuantityGroup;
                }
                return attribute;
            }
        }

        #endregion

        #region INDEXERS
        /// <summary>
        /// Gets the data for a warehouse using its code.
        /// </summary>
        public InventoryQty this[string warehouseCode]
        {
            get
            {
                // Linear search in list order with a case-insensitive code match. The first match
                // wins. When nothing matches, it throws EvolutionException naming the item instead
                // of returning null.
                foreach (InventoryQty qtyObj in InnerList)
                {
                    if (qtyObj.Warehouse != null && String.Compare(qtyObj.Warehouse.Code, warehouseCode, true) == 0)
                        return qtyObj;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with code '{1}'.", owner.Code, warehouseCode);
            }
        }

        /// <summary>
        /// Gets the data for a warehouse using its database ID.
        /// </summary>
        public InventoryQty this[int warehouseID]
        {
            get
            {
                foreach (InventoryQty qtyObj in InnerList)
                {
                    // Matches on Warehouse.ID. Reading Warehouse may build the warehouse object
                    // from the entry's stored WhseID.
                    if (qtyObj.Warehouse != null && qtyObj.Warehouse.ID == warehouseID)
                        return qtyObj;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with id '{1}'.", owner.Code, warehouseID);
            }
        }

        /// <summary>
        /// Gets the data for a given warehouse.
        /// </summary>
        public InventoryQty this[Warehouse warehouse]
        {
            get
            {
                foreach (InventoryQty qtyObj in InnerList)
                {
                    // Equality is decided by RecordBase.AreEqual rather than by reference.
                    if (RecordBase.AreEqual(qtyObj.Warehouse, warehouse))
                        return qtyObj;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse '{1}'.", owner.Code, warehouse.Code);
            }
        }
        #endregion

        #region INTERNAL METHODS (Save)
        /// <summary>
        /// Saves all the records in the collection to the database.
        /// </summary>
        internal void Save()
        {
            // Saves each entry in list order. Entries are not removed or deleted here.
            foreach (InventoryQty qtyObj in InnerList)
            {
                qtyObj.Save();
            }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Adds a quantity data row to the collection.
        /// </summary>
        /// <param name="data">The quantity data to add.</param>
        public void Add(InventoryQty data)
        {
            //First check that there are not two records for the same warehouse, as business logic depends on each warehouse being accounted for only once.
            foreach (InventoryQty qtyLine in InnerList)
            {
                // A new entry with no warehouse is never rejected. Otherwise its warehouse is
                // compared with each existing one using the == operator.
                if (qtyLine.Warehouse == data.Warehouse && data.Warehouse != null)
                    throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");
            }
            this.InnerList.Add(data);
        }


        /// <summary>
        /// Creates a new quantity record with the supplied data and adds it to the collection.
        /// </summary>
        /// <param name="whseCode">The warehouse code for the new quantity.</param>
        public void Add(string whseCode)
        {
            // Refuses to work without an owner item. The Warehouse is built from the code, and the
            // new quantity then loads its warehouse-level row if one exists.
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            Add(new InventoryQty(owner, new Warehouse(whseCode)));
        }

        /// <summary>
        /// Creates a new quantity record with the supplied data and adds it to the collection.
        /// </summary>
        /// <param name="whse">The warehouse for the new quantity.</param>
        public void Add(Warehouse whse)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            // The new quantity is keyed on this warehouse with lot and bin 0, then passes through
            // the duplicate check in Add.
            Add(new InventoryQty(owner, whse));
        }        
        #endregion
    }
}
