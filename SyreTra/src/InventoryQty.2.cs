/*
 * Represents one stock quantity row, identified by stock item, warehouse, lot and bin, and exposes
 * its stored quantities, IBT quantities and attribute value. Every keyed constructor passes IDs to
 * loadVariables, which sets the four key properties and then looks up an existing row matching all
 * four IDs; when one is found it is read into record and its attribute group collection is built.
 * The stock item, warehouse, lot and bin properties each keep a cached object next to the ID held
 * in record: setters write both, and getters build the object from the ID on first use. OnSave
 * chooses between insert and update, and static List and Find helpers query the table with
 * criteria strings.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]//Auto for createobject
    public class InventoryQty : BranchedRecordBase
    {
        private InventoryItem stock;
        private Warehouse warehouse;
        private Lot lot;

        private InventoryBin binLocation;
        internal bool IsLoading { get; set; }
        internal DBStockQtys record = new DBStockQtys();
        private AttributeItemQuantityGroupCollection attributeItemQuantityGroup;

        /// <summary>
        /// Leaves record as a new, unread row and attributeItemQuantityGroup null, so
        /// AttributeItemQuantityGroup returns null for entries built this way.
        /// </summary>
        internal InventoryQty()
        {
            xAttribute = string.Empty;
        }
        /// <summary>
        /// The attribute group is created only after record.Get, because it is handed this entry
        /// once the stored row has been read.
        /// </summary>
        internal InventoryQty(long id)
        {
            record.Get(id);
            attributeItemQuantityGroup = new AttributeItemQuantityGroupCollection(this);
        }
        /// <summary>
        /// warehouse.ID is read directly, so warehouse must not be null; the int overload with 0 is
        /// the way to ask for no warehouse.
        /// </summary>
        internal InventoryQty(InventoryItem stockItem, Warehouse warehouse)
        {
            loadVariables(stockItem, warehouse.ID, 0, 0);
        }
        internal InventoryQty(InventoryItem stockItem, int warehouseID)
        {
            loadVariables(stockItem, warehouseID, 0, 0);
        }
        /// <summary>
        /// All three of warehouse, lot and binLocation are dereferenced for their IDs and must be
        /// non-null.
        /// </summary>
        internal InventoryQty(InventoryItem stockItem, Warehouse warehouse, Lot lot, InventoryBin binLocation)
        {
            loadVariables(stockItem, warehouse.ID, lot.ID, binLocation.ID);
        }
        internal InventoryQty(InventoryItem stockItem, int warehouseID, int lotID, int binLocationID)
        {
            loadVariables(stockItem, warehouseID, lotID, binLocationID);
        }

        private void loadVariables(InventoryItem stockItem, int warehouseID, int lotID, int binID)
        {
            // Gives the attribute an empty string before any lookup, so an entry with no matching
            // stored row starts with that value.
            xAttribute = string.Empty;
            InventoryItem = stockItem;
            // An ID of 0 means none: the property is set to null and its setter writes 0 back into
            // record, so the record key and the lookup criteria agree.
            Warehouse = warehouseID == 0 ? null : new Warehouse(warehouseID);
            Lot = lotID == 0 ? null : new Lot(lotID);
            BinLocation = binID == 0 ? null : new InventoryBin(binID);
            // An unsaved stock item (ID 0 or less) skips the lookup, leaving a new record whose
            // key fields are filled in but which has no stored row and no attribute group.
            if (stockItem.ID > 0)
            {
                long id;
                // The raw IDs go into the criteria, including zeros; for stock 12 in warehouse 3
                // with no lot or bin this becomes "StockID = 12 and WhseID = 3 and LotID = 0 and
                // BinLocationID = 0", so it matches only rows stored with zero lot and bin.
                id = DBStockQtys.GetID(String.Format("StockID = {0} and WhseID = {1} and LotID = {2} and BinLocationID = {3}", stockItem.ID, warehouseID, lotID, binID));
                // GetID returns -1 when no row matches; the entry then stays unsaved and its
                // attribute group stays null.
                if (id != -1)
                {
                    record.Get(id);
                    attributeItemQuantityGroup = new AttributeItemQuantityGroupCollection(this);
                }
            }
        }

        /// <summary>
        /// Readonly property retrieving the ID of this stock quantity entry instance, or 0 if not yet saved.
        /// </summary>
        override public int ID
        {
            // Uses Utils.TransitionIntDownCast to narrow the long key for the int ID; LongID
            // returns the full value.
            get { return Utils.TransitionIntDownCast(record.idStockQtys); }
        }

        override public long LongID
        {
            get { return record.idStockQtys; }
        }

        public InventoryItem InventoryItem
        {
            get
            {
                // The object is built only when nothing is cached and the stored ID is non-zero,
                // so a cached object is not replaced if record.StockID is later changed directly.
                if (stock == null && record.StockID != 0)
                {
                    stock = new InventoryItem(record.StockID);
                }
                return stock;
            }
            set
            {
                stock = value;
                if (value == null)
                {
                    record.StockID = 0;
                }
                else
                {
                    record.StockID = value.ID;
                }
            }
        }

        public Warehouse Warehouse
        {
            get
            {
                if (warehouse == null && record.WhseID != 0)
                {
                    warehouse = new Warehouse(record.WhseID);
                }
                return warehouse;
            }
            set
            {
                warehouse = value;
                if (value == null)
                {
                    record.WhseID = 0;
                }
                else
                {
                    record.WhseID = value.ID;
                }
            }
        }
        public Lot Lot
        {
            get
            {
                if (lot == null && record.LotID != 0)
                {
                    lot = new Lot(record.LotID);
                }
                return lot;
            }
            set
            {
                lot = value;
                if (value == null)
                {
                    record.LotID = 0;
                }
                else
                {
                    record.LotID = value.ID;
                }
            }
        }
        public InventoryBin BinLocation
        {
            get
            {
                // Same lazy pattern as the other key properties: a stored BinLocationID of 0
                // yields null.
                if (binLocation == null && record.BinLocationID != 0)
                {
                    binLocation = new InventoryBin(record.BinLocationID);
                }
                return binLocation;
            }
            set
            {
                binLocation = value;
                if (value == null)
                {
                    record.BinLocationID = 0;
                }
                else
                {
                    record.BinLocationID = value.ID;
                }
            }
        }
        /// <summary>
        /// Gets the cached value of the qtys on hand. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys on hand.</returns>
        public Double QtyOnHand
        {
            get { return record.QtyOnHand; }
        }

        /// <summary>
        /// Gets the cached value of the qtys on sales order. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys on sales order.</returns>
        public Double QtyOnSalesOrder
        {
            get { return record.QtyOnSO; }
        }

        /// <summary>
        /// Gets the cached value of the qtys on purchase order. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys on purchase order.</returns>
        public Double QtyOnPurchaseOrder
        {
            get { return record.QtyOnPO; }
        }

        /// <summary>
        /// Gets the cached value of the qtys reserved. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys reserved.</returns>
        public Double QtyReserved
        {
            get { return record.QtyReserved; }
        }

        /// <summary>
        /// Gets the free quantity: on hand less reserved and work in progress.
        /// </summary>
        /// <returns>The free quantity.</returns>
        public Double QtyFree
        {
            get
            {
                // Reading InventoryItem here may build the item from record.StockID; with no item
                // at all the free quantity is 0.
                if (InventoryItem != null)
                {
                    if (InventoryItem.IsServiceItem == true)
                    {
                        // Service items report int.MaxValue (2147483647) whatever quantities are
                        // stored.
                        return int.MaxValue;
                    }
                    // For 10 on hand, 3 reserved and 2 in work in progress this gives 5; the
                    // result goes negative when reservations and work in progress exceed stock on
                    // hand.
                    return record.QtyOnHand - record.QtyReserved - record.QtyJCWIP;
                }
                return 0; //For if stock item not defined.
            }
        }

        /// <summary>
        /// Gets the cached value of the qtys in work in progress. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys in work in progress.</returns>
        public Double QtyWIP
        {
            get { return record.QtyJCWIP; }
            // Overwrites the stored work-in-progress value, whereas AddWip passes a change to be
            // applied to it.
            internal set { record.QtyJCWIP = value; }
        }
        /// <summary>
        /// Gets the cached value of the quantity to issue for IBT. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys to issue.</returns>
        public Double QtyIBTToIssue
        {
            get { return record.QtyIBTToIssue; }
            internal set { record.QtyIBTToIssue = value; }
        }

        public Double QtyIBTToReceive
        {
            get { return record.QtyIBTToReceive; }
            internal set { record.QtyIBTToReceive = value; } 
        }

        public Double QtyIBTIssued
        {
            get { return record.QtyIBTIssued; }
            internal set { record.QtyIBTIssued = value; }
        }

        public Double QtyIBTReceived
        {
            get { return record.QtyIBTReceived; }
            internal set { record.QtyIBTReceived = value; }
        }


        /// <summary>
        /// Gets or sets the attribute value of this quantity entry.
        /// </summary>
        /// <returns>The attribute value.</returns>
        public Object xAttribute
        {
            get { return record.xAttribute; }
            set { record.xAttribute = value; }
        }

        internal AttributeItemQuantityGroupCollection AttributeItemQuantityGroup
        {
            // Null unless a stored row was read by the id constructor or by loadVariables.
            get { return attributeItemQuantityGroup; }
        }
        internal void AddWip(Double qty)
        {
            // Passes the column name and the delta to record.IncreaseValue instead of assigning
            // QtyJCWIP.
            record.IncreaseValue("QtyJCWIP", qty);
        }
        protected internal override void OnSave()
        {
            // With no stock item, either set or derivable from record.StockID, nothing is written.
            if (InventoryItem != null)
            {
                // A new entry is inserted only when its item is not lot tracked; a new entry for a
                // lot-tracked item is neither inserted nor updated here.
                if (IsSaved == false && InventoryItem.IsLotTracked == false)
                {
                    record.Insert();
                }
                else if (IsSaved)
                {
                    record.Update();
                }
            }
        }
        protected internal override void OnDelete()
        {
            // Deletion is refused only when there is no stock item; otherwise this step lets it
            // proceed.
            if (InventoryItem == null)
            {
                throw new EvolutionException("A stock quantity record cannot be deleted unless it belongs to a stock quantity collection.");
            }
        }

        static public DataTable List(string criteria)
        {
            // The criteria string is placed into the query as it stands.
            return DBStockQtys.List("", criteria);
        }

        static public DataTable ListByStockItemID(int id)
        {
            return DBStockQtys.List("", "StockID = " + id.ToString(), "core.WhseID");
        }

        static public DataTable ListByStockItemAndWarehouseID(int stockID, int warehouseID)
        {
            return DBStockQtys.List("", String.Format("StockID = {0} AND WhseID = {1}", stockID, warehouseID), "core.WhseID");
        }

        static public DataTable ListByStockItemAndLotID(int stockID, int lotID)
        {
            // Unlike the warehouse listings, this one is ordered by lot.
            return DBStockQtys.List("", String.Format("StockID = {0} AND LotID = {1}", stockID, lotID), "core.LotID");
        }

        static public DataTable ListByStockItemAndWarehouseIDAndLotID(int stockID, int warehouseID, int lotID)
        {
            return DBStockQtys.List("", String.Format("StockID = {0} AND WhseID = {1} AND LotID = {2}", stockID, warehouseID, lotID), "core.WhseID");
        }

        static public DataTable ListByStockItemAndWarehouseIDAndBinID(int stockID, int warehouseID, int binID)
        {
            return DBStockQtys.List("", String.Format("StockID = {0} AND WhseID = {1} AND BinLocationID = {2}", stockID, warehouseID, binID), "core.WhseID");
        }

        static public long Find(string criteria)
        {
            // Returns -1 when nothing matches, the value loadVariables treats as no row.
            return DBStockQtys.GetID(criteria);
        }

        public long FindByStockIDAndWarehouseID(int itemID, int warehouseID)
        {
            // Uses no instance state, and matches a row for the item and warehouse on any lot and
            // bin.
            return InventoryQty.Find(String.Format("StockID = {0} and WhseID = {1}", itemID, warehouseID));
        }
        internal override int getBranchID()
        {
            // The branch ID is stored on record, so it is saved with the row.
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
    }
}
