using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]//Auto for createobject
    public class InventoryCostsCollection : CollectionBase
    {
        private InventoryItem owner;
        private Warehouse warehouse;

        public InventoryCostsCollection(InventoryItem stockItem, Warehouse warehouse)
        {
            // Throws if stockItem is null. Rows load only when the item has been saved.
            owner = stockItem;
            this.warehouse = warehouse;
            if (owner.ID != 0)
            {
                LoadCostData();
            }
        }

        internal void LoadCostData()
        {
            InnerList.Clear();

            DataTable quantities = null;

            // Without costs per warehouse, every cost row of the item is loaded, whatever
            // warehouse was given.
            if (warehouse != null && Defaults.STDefaults.bCostPerWarehouse == true)
            {
                quantities = InventoryCosts.List(String.Format("StockID = {0} and WhseID = {1}", owner.ID, warehouse.ID));
            }
            else
            {
                quantities = InventoryCosts.List(String.Format("StockID = {0}", owner.ID));
            }

            foreach (DataRow row in quantities.Rows)
            {
                // Each row is rebuilt by warehouse ID. With costs not per warehouse, every row
                // reloads the shared WhseID 0 record, so two rows both become the shared one.
                Add(new InventoryCosts(owner, (int)row["WhseID"]));
            }
        }

        /// <summary>
        /// Gets the cached value of the average unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of average unit cost.</returns>
        public Double AverageUnitCost
        {
            get
            {
                // Last row wins; for example, rows costing 4 and 6 give 6, not an average. With no
                // rows the result is 0.
                double cost = 0;
                foreach (InventoryCosts item in this)
                {
                    cost = item.AverageUnitCost;
                }
                return cost;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.AverageUnitCost = value;
                }
            }
        }


        /// <summary>
        /// Gets the cached value of the latest unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of latest unit cost.</returns>
        public Double LatestUnitCost
        {
            get
            {
                Double cost = 0;
                foreach (InventoryCosts item in this)
                {
                    cost = item.LatestUnitCost;
                }
                return cost;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.LatestUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets the cached value of the manual unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of manual unit cost.</returns>
        public Double StandardUnitCost
        {
            get
            {
                Double cost = 0;
                foreach (InventoryCosts item in this)
                {
                    cost = item.StandardUnitCost;
                }
                return cost;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.StandardUnitCost = value;
                }
            }
        }



        /// <summary>
        /// Gets the cached value of the lowest unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of lowest unit cost.</returns>
        public Double LowestUnitCost
        {
            get
            {
                Double cost = 0;
                foreach (InventoryCosts item in this)
                {
                    cost = item.LowestUnitCost;
                }
                return cost;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.LowestUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets the cached value of the highest unit cost. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of highest unit cost.</returns>
        public Double HighestUnitCost
        {
            get
            {
                Double cost = 0;
                foreach (InventoryCosts item in this)
                {
                    cost = item.HighestUnitCost;
                }
                return cost;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.HighestUnitCost = value;
                }
            }
        }

        /// <summary>
        /// Gets the cached value of the LastGRVCost. The value of the last GRV that updated the average cost.
        /// </summary>
        /// <returns>The cached value of LastGRVCost.</returns>
        public Double LastGRVCost
        {
            get
            {
                Double cost = 0;
                foreach (InventoryCosts item in this)
                {
                    cost = item.LastGRVCost;
                }
                return cost;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.LastGRVCost = value;
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                // Reports true when any row is dirty. The
                // setter writes the flag to all rows.
                bool dirty = false;
                foreach (InventoryCosts item in this)
                {
                    dirty = dirty || item.IsDirty;
                }
                return dirty;
            }
            internal set
            {
                foreach (InventoryCosts item in this)
                {
                    item.IsDirty = value;
                }
            }
        }

        protected internal bool IsEmpty()
        {
            return InnerList.Count.Equals(0);
        }

        public InventoryCosts this[string warehouseCode]
        {
            get
            {
                foreach (InventoryCosts data in InnerList)
                {
                    // The match ignores case. A row with a null Warehouse, as happens with the
                    // shared cost row, is skipped here.
                    if (data.Warehouse != null && String.Compare(data.Warehouse.Code, warehouseCode, true) == 0)
                    {
                        return data;
                    }
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with code '{1}'.", owner.Code, warehouseCode);
            }
        }
        public InventoryCosts this[int warehouseID]
        {
            get
            {
                foreach (InventoryCosts data in InnerList)
                {
                    if ((data.Warehouse == null ? 0 : data.Warehouse.ID) == warehouseID)
                    {
                        return data;
                    }
                }
                throw new EvolutionException("Item '{0}' cost not linked to warehouse with id '{1}'.", owner.Code, warehouseID);
            }
        }
        public InventoryCosts this[Warehouse warehouse]
        {
            get
            {
                foreach (InventoryCosts data in InnerList)
                {
                    if (RecordBase.AreEqual(data.Warehouse, warehouse))
                    {
                        return data;
                    }
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse '{1}'.", owner.Code, warehouse.Code);
            }
        }

        public void Add(InventoryCosts data)
        {
            foreach (InventoryCosts item in InnerList)
            {
                // Warehouses are compared as records, and null warehouses are never treated as
                // duplicates.
                if (data.Warehouse != null && RecordBase.AreEqual(item.Warehouse, data.Warehouse))
                {
                    throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");
                }
            }
            InnerList.Add(data);
        }
        public void Add(string whseCode)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            Add(new InventoryCosts(owner, new Warehouse(whseCode)));
        }
        public void Add(Warehouse whse)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            Add(new InventoryCosts(owner, whse));
        }
        internal void Save()
        {
            // Each row applies its own insert or update rule in OnSave.
            foreach (InventoryCosts costs in InnerList)
            {
                costs.Save();
            }
        }
    }
}
