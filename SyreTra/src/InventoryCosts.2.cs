using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]//Auto for createobject
    public class InventoryCosts : BranchedRecordBase
    {
        private InventoryItem stock;
        private Warehouse warehouse;
        private Lot lot;
        internal bool IsLoading { get; set; }

        internal DBStockCosts record = new DBStockCosts();
        internal InventoryCosts()
        {
            // A blank cost starts with a latest cost of 0.
            LatestUnitCost = 0;
        }
        internal InventoryCosts(long id)
        {
            record.Get(id);
        }
        internal InventoryCosts(InventoryItem stockItem, Warehouse warehouse)
        {
            // A null warehouse means the cost row shared by all warehouses (WhseID 0).
            int whsID= warehouse != null ? warehouse.ID : 0;
            loadVariables(stockItem, whsID, 0, 0);
        }
        internal InventoryCosts(InventoryItem stockItem, int warehouseID)
        {
            loadVariables(stockItem, warehouseID, 0, 0);
        }

        private void loadVariables(InventoryItem stockItem, int warehouseID, int lotID, int binID)
        {
            InventoryItem = stockItem;
            Warehouse = warehouseID == 0 ? null : new Warehouse(warehouseID);
            if (stockItem.ID > 0)
            {
                long id = 0;
                // When costs are not kept per warehouse, the row with WhseID 0 is always loaded,
                // even if a warehouse is given. Warehouse still shows the one passed in, while the
                // record holds the shared row's keys.
                if (warehouse != null && Defaults.STDefaults.bCostPerWarehouse == true)
                {
                    id = DBStockCosts.GetID(String.Format("StockID = {0} and WhseID = {1}", stockItem.ID, warehouse.ID));
                }
                else
                {
                    id = DBStockCosts.GetID(String.Format("StockID = {0} and WhseID = {1}", stockItem.ID, 0));                    
                }

                // GetID returns -1 when there is no row, and the record then stays new.
                if (id != -1)
                {
                    record.Get(id);
                }
            }
        }

        /// <summary>
        /// Readonly property retrieving the ID of this stock cost entry instance, or 0 if not yet saved.
        /// </summary>
        override public int ID
        {
            get { return Utils.TransitionIntDownCast(record.idStockCosts); }
        }

        override public long LongID
        {
            get { return record.idStockCosts; }
        }

        public InventoryItem InventoryItem
        {
            get
            {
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
        /// <summary>
        /// Gets the cached value of the average unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of average unit cost.</returns>
        public Double AverageUnitCost
        {
            get { return record.AverageCost; }
            internal set { record.AverageCost = value; }
        }

        /// <summary>
        /// Gets the cached value of the latest unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of latest unit cost.</returns>
        public Double LatestUnitCost
        {
            get { return record.LatestCost; }
            internal set { record.LatestCost = value; }
        }

        /// <summary>
        /// Gets the cached value of the standard unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of standard unit cost.</returns>
        public Double StandardUnitCost
        {
            get { return record.ManualCost; }
            internal set { record.ManualCost = value; }
        }

        /// <summary>
        /// Gets the cached value of the lowest unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of lowest unit cost.</returns>
        public Double LowestUnitCost
        {
            get { return record.LowestCost; }
            internal set { record.LowestCost = value; }
        }

        /// <summary>
        /// Gets the cached value of the highest unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of highest unit cost.</returns>
        public Double HighestUnitCost
        {
            get { return record.HighestCost; }
            internal set { record.HighestCost = value; }
        }

        /// <summary>
        /// Gets the cached value of the Last GRV Cost. The value of the last GRV that updated the average cost.
        /// </summary>
        /// <returns>The cached value of Last GRV cost.</returns>
        public Double LastGRVCost
        {
            get { return record.LastGRVCost; }
            internal set { record.LastGRVCost = value; }
        }
        /// <summary>
        /// Gets or sets whether the cost is warehouse tracked.
        /// </summary>
        public bool IsWarehouseTracked { get; set; }

        /// <summary>
        /// Gets or sets whether the cost is for a service item.
        /// </summary>
        public bool IsServiceItem { get; set; }

        /// <summary>
        /// Gets or sets whether the cost is lot tracked.
        /// </summary>
        public bool IsLotTracked { get; set; }

        private bool isDirty;
        public bool IsDirty
        {
            get { return isDirty;}
            internal set { isDirty = value; }
        }

        protected internal override void OnSave()
        {
            if (InventoryItem != null)
            {
                // Insert is controlled by this object's IsLotTracked flag, not by the item's own
                // setting. While the row is dirty, StockID is refreshed from the item before the
                // insert, which picks up an ID given to the item after this row was built.
                if (IsSaved == false && IsLotTracked == false)
                {
                    if (IsDirty)
                    {
                        record.StockID = InventoryItem.ID;
                    }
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
            // Delete is refused unless the row has both an item and a warehouse, so the shared row
            // with WhseID 0 always fails here.
            if (InventoryItem == null || Warehouse == null)
            {
                throw new EvolutionException("A stock cost record cannot be deleted unless it belongs to a stock cost collection.");
            }
        }

        static public DataTable List(string criteria)
        {
            return DBStockCosts.List("", criteria);
        }

        static public DataTable ListByStockItemID(int id)
        {
            return DBStockCosts.List("", "StockID = " + id.ToString(), "core.WhseID");
        }

        static public DataTable ListByStockItemAndWarehouseID(int stockID, int warehouseID)
        {
            return DBStockCosts.List("", String.Format("StockID = {0} AND WhseID = {1}", stockID, warehouseID), "core.WhseID");
        }

        static public DataTable ListByStockItemAndLotID(int stockID, int lotID)
        {
            return DBStockCosts.List("", String.Format("StockID = {0} AND LotID = {1}", stockID, lotID), "core.LotID");
        }

        static public DataTable ListByStockItemAndWarehouseIDAndLotID(int stockID, int warehouseID, int lotID)
        {
            return DBStockCosts.List("", String.Format("StockID = {0} AND WhseID = {1} AND LotID = {2}", stockID, warehouseID, lotID), "core.WhseID");
        }

        static public long Find(string criteria)
        {
            return DBStockCosts.GetID(criteria);
        }

        public long FindByStockIDAndWarehouseID(int itemID, int warehouseID)
        {
            return InventoryCosts.Find(String.Format("StockID = {0} and WhseID = {1}", itemID, warehouseID));
        }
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
