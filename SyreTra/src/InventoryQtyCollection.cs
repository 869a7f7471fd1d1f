using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]//Auto for createobject
    public class InventoryQtyCollection : CollectionBase
    {
        private InventoryItem owner;
        private Warehouse warehouse;
        private InventoryBin binLocation;

        public InventoryQtyCollection(InventoryItem stockItem)
            : this(stockItem, null, null)
        {
        }

        public InventoryQtyCollection(InventoryItem stockItem, Warehouse warehouse)
            : this(stockItem, warehouse, null)
        {
        }

        public InventoryQtyCollection(InventoryItem stockItem, Warehouse warehouse, InventoryBin binLocation)
        {
            // Throws at once if stockItem is null. Rows load only when the item has been saved.
            owner = stockItem;
            this.warehouse = warehouse;
            this.binLocation = binLocation;
            if (owner.ID != 0)
            {
                LoadQuantityData();
            }
        }

        internal void LoadQuantityData()
        {
            InnerList.Clear();

            DataTable quantities = null;

            // Four filter shapes are handled; a bin without a warehouse filters by bin only.
            if (owner != null && warehouse == null && binLocation != null)
            {
                quantities = InventoryQty.List(String.Format("StockID = {0} and BinLocationID = {1}", owner.ID, binLocation.ID));
            }

            if (owner != null && warehouse == null && binLocation == null)
            {
                quantities = InventoryQty.List(String.Format("StockID = {0}", owner.ID));
            }

            if (owner != null && warehouse != null && binLocation == null)
            {
                quantities = InventoryQty.List(String.Format("StockID = {0} and WhseID = {1}",owner.ID, warehouse.ID));
            }

            if (owner != null && warehouse != null && binLocation != null)
            {
                quantities = InventoryQty.List(String.Format("StockID = {0} and WhseID = {1} and BinLocationID = {2}", owner.ID, warehouse.ID, binLocation.ID));
            }

            foreach (DataRow row in quantities.Rows)
            {
                // Each row is reloaded by its four keys rather than built from the DataRow, which
                // costs a further query per row.
                Add(new InventoryQty(owner, (int)row["WhseID"], (int)row["LotID"], (int)row["BinLocationID"]));
            }
        }

        /// <summary>
        /// Gets the cached value of the qtys on hand. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys on hand.</returns>
        public Double QtyOnHand
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyOnHand;
                }
                return total;
            }
        }

        /// <summary>
        /// Gets the cached value of the qtys on sales order. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys on sales order.</returns>
        public Double QtyOnSalesOrder
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyOnSalesOrder;
                }
                return total;
            }
        }

        /// <summary>
        /// Gets the cached value of the qtys on purchase order. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys on purchase order.</returns>
        public Double QtyOnPurchaseOrder
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyOnPurchaseOrder;
                }
                return total;
            }
        }

        /// <summary>
        /// Gets the cached value of the qtys reserved. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys reserved.</returns>
        public Double QtyReserved
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyReserved;
                }
                return total;
            }
        }

        /// <summary>
        /// Gets the total free quantity.
        /// </summary>
        /// <returns>The total free quantity.</returns>
        public Double QtyFree
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    // This relies on each row's QtyFree. A service item gives int.MaxValue per
                    // row, so with two rows the total is about 4.29 billion.
                    total += item.QtyFree;
                }
                return total;
            }
        }

        /// <summary>
        /// Gets the cached value of the qtys in work in progress. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys in work in progress.</returns>
        public Double QtyWIP
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyWIP;
                }
                return total;
            }
        }

        /// <summary>
        /// Gets the cached value of the to issue for IBT. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys to issue.</returns>
        public Double QtyIBTToIssue
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyIBTToIssue;
                }
                return total;
            }
            internal set
            {
                // The setter writes the same value into every row and does not split it, so
                // reading the total back gives value times the row count.
                foreach (InventoryQty item in this)
                {
                    item.QtyIBTToIssue = value;
                }  
            }
        }

        /// <summary>
        /// Gets the cached value of the qty to receive for IBT. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys to receive.</returns>
        public Double QtyIBTToReceive
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyIBTToReceive;
                }
                return total;
            }
            internal set
            {
                foreach (InventoryQty item in this)
                {
                    item.QtyIBTToReceive = value;
                }
            }
        }

        /// <summary>
        /// Gets the cached value of the issued for IBT. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys issued.</returns>
        public Double QtyIBTIssued
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyIBTIssued;
                }
                return total;
            }
            internal set
            {
                foreach (InventoryQty item in this)
                {
                    item.QtyIBTIssued = value;
                }
            }
        }

        /// <summary>
        /// Gets the cached value of the received for IBT. The value is periodically recalculated.
        /// </summary>
        /// <returns>The cached value of qtys received.</returns>
        public Double QtyIBTReceived
        {
            get
            {
                Double total = 0;
                foreach (InventoryQty item in this)
                {
                    total += item.QtyIBTReceived;
                }
                return total;
            }
            internal set
            {
                foreach (InventoryQty item in this)
                {
                    item.QtyIBTReceived = value;
                }
            }
        }

        /// <summary>
        /// Gets the attribute value of the last quantity entry, or sets it on all entries.
        /// </summary>
        /// <returns>The attribute value.</returns>
        public Object xAttribute
        {
            // Returns the attribute of the last row, or an empty string when there are no rows.
            // The setter writes to all rows.
            get
            {
                Object attr = string.Empty;
                foreach (InventoryQty item in this)
                {
                    attr = item.xAttribute;
                }
                return attr;
            }
            internal set
            {
                foreach (InventoryQty item in this)
                {
                    item.xAttribute = value;
                }
            }
        }

        public AttributeItemQuantityGroupCollection ItemQuantityGroup
        {
            get 
            {
                AttributeItemQuantityGroupCollection group = null;
                // Returns the group of the last row. It is null when there are no rows, or when
                // that row was never loaded from storage.
                foreach (InventoryQty record in this)
                {
                    group = record.AttributeItemQuantityGroup;
                }
                return group; 
            }
        }


        public InventoryQty this[string warehouseCode]
        {
            get
            {
                foreach (InventoryQty data in InnerList)
                {
                    // The match ignores case. A row with a null Warehouse is skipped. When no row
                    // matches, an exception is thrown rather than null returned.
                    if (data.Warehouse != null && String.Compare(data.Warehouse.Code, warehouseCode, true) == 0)
                    {
                        return data;
                    }
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with code '{1}'.", owner.Code, warehouseCode);
            }
        }
        public InventoryQty this[int warehouseID]
        {
            get
            {
                foreach (InventoryQty data in InnerList)
                {
                    if (data.Warehouse != null && data.Warehouse.ID == warehouseID)
                    {
                        return data;
                    }
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with id '{1}'.", owner.Code, warehouseID);
            }
        }
        public InventoryQty this[Warehouse warehouse]
        {
            get
            {
                foreach (InventoryQty data in InnerList)
                {
                    if (RecordBase.AreEqual(data.Warehouse, warehouse))
                    {
                        return data;
                    }
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse '{1}'.", owner.Code, warehouse.Code);
            }
        }

        public void Add(InventoryQty data)
        {
            foreach (InventoryQty item in InnerList)
            {
                // Warehouses are compared by reference, so separate instances for the same
                // warehouse pass the check. Rows without a warehouse are never treated as
                // duplicates.
                if (item.Warehouse == data.Warehouse && data.Warehouse != null)
                {
                    throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");
                }
            }
            InnerList.Add(data);
        }
        public void Add(string whseCode)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            // Only builds the row; nothing is written until Save.
            Add(new InventoryQty(owner, new Warehouse(whseCode)));
        }
        public void Add(Warehouse whse)
        {
            RecordBase.RejectNull(owner, "An inventory quantity can only be added to a InventoryQuantityCollection linked to an inventory item.");
            Add(new InventoryQty(owner, whse));
        }
        internal void Save()
        {
            foreach (InventoryQty quanity in InnerList)
            {
                quanity.Save();
            }
        }
    }
}
