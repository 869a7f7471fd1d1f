/*
 * Holds the links between one bin and the warehouses it belongs to, one context per warehouse. One
 * constructor loads the stored links of a saved bin. The other starts with a single given
 * warehouse and reads nothing from the database. Add refuses a second link to the same warehouse
 * ID. The indexers find a link by warehouse code, ID or object and throw an exception when none
 * matches. Save saves every context in list order.
 */
using System;
using System.Collections;
using System.Data;

using SyreTra.Internal.Database;
using SyreTra.Internal.Database.InteropClasses;

namespace SyreTra
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper class for Inventory Bin's Warehouses collection
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryBinWarehouseContextCollection : System.Collections.CollectionBase
    {
        private InventoryBin owner;
        private ArrayList deletedItems = new ArrayList();


        /// <summary>
        /// This constructor will populate all warehouses in the collection if database contains some related warehouses.
        /// </summary>
        /// <param name="bin"></param>
        public InventoryBinWarehouseContextCollection(InventoryBin bin)
        {
            this.owner = bin;

            // An unsaved bin with ID 0 starts empty, since it cannot have stored links yet.
            if (owner.ID != 0)
            {
                LoadWarehouseData();
            }
        }


        /// <summary>
        /// This constructor will not populate the collection with database data
        /// </summary>
        public InventoryBinWarehouseContextCollection(InventoryBin bin, Warehouse warehouse)
        {
            this.owner = bin;
            // Starts with exactly one link, to the given warehouse.
            this.InnerList.Clear();
            Add(new InventoryBinWarehouseContext(this.owner, warehouse));
        }


        internal void LoadWarehouseData()
        {
            /* First clear the items in the inner array list
        * REASON : if a new item is added it will add to the ID = 0 entry in the inner array list */
            this.InnerList.Clear();

            // Loads only rows for this bin that have a non-zero warehouse ID; each row becomes a
            // context built from the bin and warehouse IDs.
            DataTable binWarehouseTable = InventoryBinWarehouseContext.List(string.Format("iBinLocationID = {0} and iBinLevelWarehouseID  != 0", owner.ID));

            foreach (DataRow dr in binWarehouseTable.Rows)
            {
                this.Add(new InventoryBinWarehouseContext(owner.ID, (int)dr["iBinLevelWarehouseID"]));
            }
        }


        /// <summary>
        /// Returns the InventoryBinWarehouseContext that matches specified warehouse code
        /// </summary>
        public InventoryBinWarehouseContext this[string warehouseCode]
        {
            get
            {
                foreach (InventoryBinWarehouseContext whse in this.InnerList)
                {
                    // Matching is case-insensitive, so main finds MAIN. No match throws an
                    // exception instead of returning null.
                    if (String.Compare(whse.Warehouse.Code, warehouseCode, true) == 0) { return whse; }
                }
                throw (new EvolutionException("Inventory bin '{0}' not linked to warehouse with code '{1}'.", owner.Name, warehouseCode));
            }
        }


        /// <summary>
        /// Returns the InventoryBinWarehouseContext that matches specified warehouse ID
        /// </summary>
        public InventoryBinWarehouseContext this[int warehouseID]
        {
            get
            {
                foreach (InventoryBinWarehouseContext whse in this.InnerList)
                {
                    if (whse.Warehouse.ID == warehouseID) { return whse; }
                }
                throw (new EvolutionException("Iventory bin '{0}' not linked to warehouse with id '{1}'.", owner.Name, warehouseID));
            }
        }


        /// <summary>
        /// Returns the InventoryBinWarehouseContext that matches specified warehouse ID
        /// </summary>
        public InventoryBinWarehouseContext this[Warehouse warehouse]
        {
            get
            {
                foreach (InventoryBinWarehouseContext whse in this.InnerList)
                {
                    // Compares the warehouse objects with RecordBase.AreEqual.
                    if (RecordBase.AreEqual(whse.Warehouse, warehouse)) { return whse; }
                }
                throw (new EvolutionException("Inventory bin '{0}' not linked to warehouse '{1}'.", owner.Name, warehouse.Code));
            }
        }


        /// <summary>
        /// Adds the InventoryBin warehouse to the collection
        /// </summary>
        /// <param name="data">InventoryBinWarehouseContext object</param>
        public void Add(InventoryBinWarehouseContext data)
        {
            // Duplicates are judged by warehouse ID, so two unsaved warehouses, both with ID 0,
            // count as the same and the second is refused.
            foreach (InventoryBinWarehouseContext whse in this.InnerList)
            {
                if (whse.Warehouse.ID == data.Warehouse.ID)
                    throw (new EvolutionException("An inventory bin cannot be linked to the same warehouse more than once."));
            }

            this.InnerList.Add(data);
        }

        /// <summary>
        /// Adds the InventoryBin warehouse to the collection
        /// </summary>
        /// <param name="whseCode">Code of the warehouse</param>
        public void Add(string whseCode)
        {
            // Both overloads need an owner bin. The code overload also throws, through the
            // Warehouse constructor, when the code is unknown.
            RecordBase.RejectNull(owner, "A inventory bin warehouse context can only be added to a InventoryBinWarehouseContext linked to an inventory bin.");

            Add(new InventoryBinWarehouseContext(owner, new Warehouse(whseCode)));
        }

        /// <summary>
        /// Adds the InventoryBin warehouse to the collection
        /// </summary>
        /// <param name="whse">Warehouse object</param>
        public void Add(Warehouse whse)
        {
            RecordBase.RejectNull(owner, "A inventory bin warehouse context can only be added to a InventoryBinWarehouseContext linked to an inventory bin.");

            Add(new InventoryBinWarehouseContext(owner, whse));
        }

        internal void Save()
        {
            // save each of the contexts.
            foreach (InventoryBinWarehouseContext warehouseContext in InnerList)
            {
                // Contexts are saved in list order; an exception stops the loop and leaves later
                // contexts unsaved.
                warehouseContext.Save();
            }
        }
    }
}
