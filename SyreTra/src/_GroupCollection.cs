/*
 * Holds the WarehouseContext links that tie one inventory item to its warehouses. When the item is
 * already saved, construction loads the item's existing links from storage. The indexers look up a
 * link by warehouse code, id or object, and they raise an error when the item is not linked to
 * that warehouse. Every add goes through one checked path: the warehouse must be saved and not yet
 * linked, and a successful add marks the owner as warehouse tracked. Save writes each held link in
 * list order.
 */
using System.Collections;
using System.Data;
using SyreTra;
using SyreTra.Internal.Database;

namespace SyreTra {
    /// <summary>
    /// Collection of WarehouseContext objects used by the InventoryItem class.
    /// </summary>
    internal class _GroupCollection : CollectionBase {

        #region Data

        /// <summary>
        /// The item that every link belongs to. All lookups, error messages and new links refer to
        /// it.
        /// </summary>
        private InventoryItem owner;
        private ArrayList deletedItems = new ArrayList();

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Instantiate a StockGroupCollection for a utility link  between a stock item "stockItem" and various warehouses.
        /// </summary>
        /// <param name="stockItem">Stock Item instance</param>
        public _GroupCollection(InventoryItem stockItem) {
            owner = stockItem;
            // An unsaved item (ID 0) can have no stored links, so loading is skipped and the list
            // starts empty.
            if (owner.ID != 0) {
                LoadWarehouseData();
            }
        }

        #endregion

        internal void LoadWarehouseData() {
            // Clearing first means a repeat call reloads the links instead of adding duplicates.
            InnerList.Clear();
            foreach (DataRow dataRow in WarehouseContext.List(string.Format("WHStockLink = {0}", owner.ID)).Rows) {
                // Each row's WHWhseID value becomes a new WarehouseContext. Going through Add
                // applies the duplicate check and marks the owner as tracked.
                Add(new WarehouseContext(owner, (int)dataRow["WHWhseID"]));
            }
        }

        #region Indexers

        public WarehouseContext this[string warehouseCode] {
            get {
                foreach (WarehouseContext data in InnerList) {
                    // The comparison ignores case, so the code "main" matches a warehouse coded
                    // "MAIN".
                    if (string.Compare(data.Warehouse.Code, warehouseCode, true) == 0) return data;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with code '{1}'.", owner.Code, warehouseCode);
            }
        }

        public WarehouseContext this[int warehouseID] {
            get {
                foreach (WarehouseContext data in InnerList) {
                    // Matches on the warehouse id. The first matching link is returned, and no
                    // match throws instead of returning null.
                    if (data.Warehouse.ID == warehouseID) return data;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse with id '{1}'.", owner.Code, warehouseID);
            }
        }

        /// <summary>
        /// Returns a WarehouseContext in the collection with a warehouse record reference identical to the specified warehouse
        /// </summary>
        public WarehouseContext this[Warehouse warehouse] {
            get {
                foreach (WarehouseContext data in InnerList) {
                    // Whether two warehouses count as the same is decided by RecordBase.AreEqual.
                    if (RecordBase.AreEqual(data.Warehouse, warehouse)) return data;
                }
                throw new EvolutionException("Item '{0}' not linked to warehouse '{1}'.", owner.Code, warehouse.Code);
            }
        }

        #endregion

        #region Collection Editing Methods

        public void Add(WarehouseContext data) {
            // The warehouse must already be saved. Otherwise it has no id for the duplicate
            // comparison below.
            RecordBase.RejectUnsaved(data.Warehouse, "An inventory item cannot be linked to an unsaved warehouse.");
            foreach (WarehouseContext testEntry in InnerList) {
                // Duplicates are detected by warehouse id. A second link to the same id throws and
                // leaves the list unchanged.
                if (testEntry.Warehouse.ID == data.Warehouse.ID)
                    throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");
            }
            InnerList.Add(data);
            // Adding any link flags the owner as tracked per warehouse.
            owner.SetWarehouseTracked(true);
        }

        public void Add(string whseCode) {
            RecordBase.RejectNull(owner, "A warehouse context can only be added to a WarehouseContextCollection linked to an inventory item.");
            // Looks up the warehouse by code through the Warehouse constructor, then passes the
            // new link to the checked Add above.
            this.Add(new WarehouseContext(owner, new Warehouse(whseCode)));
        }
        public void Add(Warehouse whse) {
            RecordBase.RejectNull(owner, "A warehouse context can only be added to a WarehouseContextCollection linked to an inventory item.");
            this.Add(new WarehouseContext(owner, whse));
        }

        #endregion

        #region Methods

        internal void Save() {
            foreach (WarehouseContext data in InnerList) {
                // Each link saves itself in order. An exception from one link stops the loop, so
                // the links after it are not saved.
                data.Save();
            }
        }

        #endregion

    }
}
