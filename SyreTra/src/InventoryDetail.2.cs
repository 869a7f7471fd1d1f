/*
 * Wraps one stock-details database row (DBStockDetails) for an inventory item. The row is keyed by
 * stock item and warehouse, and warehouse ID 0 is used when the item is not warehouse-tracked or
 * no warehouse is given. The constructor that takes a stock item looks up an existing row by those
 * two IDs and loads it, or saves a new row when none is found. Related records such as the item,
 * warehouse, group, agent, tax types and pack code are stored in the row as IDs and loaded lazily
 * into cached objects on first read, and their setters write both the cache and the ID. Static
 * helpers list or find rows with criteria strings that are passed straight to DBStockDetails.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Represents the stock details of an inventory item, for a single warehouse
    /// if the item is warehouse-tracked.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryDetail : BranchedRecordBase
    {
        #region Attributes

        /// <summary>
        /// The row object that every property reads from and writes to; the constructors fill it
        /// through Get, and OnSave inserts or updates it.
        /// </summary>
        internal DBStockDetails record = new DBStockDetails();

        #endregion

        #region Properties

        /// <summary>
        /// Cached related objects, filled lazily by the property getters from the matching ID in
        /// record and replaced by the setters.
        /// </summary>
        private InventoryItem stock;
        private Warehouse warehouse;
        private InventoryGroup stockGroup;
        private Agent agent;
        private ItemCategory itemCategory;
        private TaxRate defaultInvTaxType;
        private TaxRate defaultCrnTaxType;
        private TaxRate defaultGrvTaxType;
        private TaxRate defaultRtsTaxType;
        private PackCode packCode;
        private Barcode barCode;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a blank detail with no stock item and only the default tax types filled in;
        /// OnSave refuses it until InventoryItem is set.
        /// </summary>
        internal InventoryDetail()
        {
            setDefaultTaxRates();
        }

        /// <summary>
        /// Loads an existing row by its key; unlike the other constructors it applies no default
        /// tax types, so zero tax IDs stay as stored.
        /// </summary>
        internal InventoryDetail(long id)
        {
            record.Get(id);
        }

        internal InventoryDetail(InventoryItem stockItem)
            : this(stockItem, null)
        {
        }

        /// <summary>
        /// creates a new InventoryDetail for that stockitem
        /// </summary>
        internal InventoryDetail(InventoryItem stockItem, Warehouse warehouse)
        {
            // Setting through the properties writes StockID and WhseID into record before the
            // lookup, and fills the stock field that the tracking check reads.
            InventoryItem = stockItem;
            Warehouse = warehouse;
            // A stock item with ID 0 has no row to find, so no lookup or save happens and only the
            // default tax types are set.
            if (stockItem.ID > 0)
            {
                long stockDetailtId = 0;
                // Non-tracked items always search with warehouse ID 0, whatever warehouse was
                // passed; tracked items use 0 only when no warehouse is given. For example, stock
                // 42 in warehouse 3 searches "StockID = 42 and WhseID = 3" if tracked and "StockID
                // = 42 and WhseID = 0" if not.
                if (this.stock.IsWarehouseTracked)
                {
                    if (warehouse == null)
                    {
                        stockDetailtId = DBStockDetails.GetID(
                            string.Format("StockID = {0} and WhseID = {1}", stockItem.ID, 0));
                    }
                    else
                    {
                        stockDetailtId = DBStockDetails.GetID(
                            string.Format("StockID = {0} and WhseID = {1}", stockItem.ID, warehouse.ID));
                    }
                }
                else
                {
                    stockDetailtId = DBStockDetails.GetID(
                            string.Format("StockID = {0} and WhseID = {1}", stockItem.ID, 0));
                }
                // GetID gives -1 when no row matches. A new row is then saved at once through the
                // base Save; otherwise the found row is loaded into record.
                if (stockDetailtId == -1)
                {
                    this.Save();
                }
                else
                {
                    record.Get(stockDetailtId);
                }
            }
            // Runs last so it sees the loaded row's tax IDs, and it replaces only those that are
            // missing or zero.
            setDefaultTaxRates();
        }

        #endregion

        #region RecordBase members

        public override int ID
        {
            // Narrows the long key through Utils.TransitionIntDownCast; LongID returns the key
            // unchanged.
            get { return Utils.TransitionIntDownCast(record.idStockDetails); }
        }

        public override long LongID
        {
            get { return record.idStockDetails; }
        }

        public InventoryItem InventoryItem
        {
            get
            {
                // StockID 0 means no item, so the getter returns null instead of loading; once an
                // object is cached, it is returned even if StockID changes later.
                if (stock == null && record.StockID != 0)
                {
                    stock = new InventoryItem(record.StockID);
                }
                return stock;
            }
            set
            {
                // Assigning null stores 0, which the getter then reads as no item.
                stock = value;
                if (value == null)
                {
                    record.StockID = 0;
                    return;
                }
                record.StockID = value.ID;
            }
        }
        public Warehouse Warehouse
        {
            get
            {
                // Follows the same lazy pattern as InventoryItem; WhseID 0 is the row used when no
                // warehouse applies.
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
                    return;
                }
                record.WhseID = value.ID;
            }
        }
        /// <summary>
        /// Holds the last value read through WarehouseID; the getter refreshes it from record on
        /// every read.
        /// </summary>
        internal int warehouseID;
        public int WarehouseID
        {
            get { warehouseID = record.WhseID; return warehouseID; }
            // Writes the ID only; the cached Warehouse object is left as it was.
            set { record.WhseID = value; }
        }

        public InventoryGroup StockGroup
        {
            get
            {
                // GroupID 0 means no group, so the getter returns null.
                if (stockGroup == null && record.GroupID != 0)
                {
                    stockGroup = new InventoryGroup(record.GroupID);
                }
                return stockGroup;
            }
            set
            {
                stockGroup = value;
                if (value == null)
                {
                    record.GroupID = 0;
                    return;
                }
                record.GroupID = value.ID;
            }
        }

        /// <summary>
        /// Determines whether a value is System.Data.SqlTypes.SqlInt32.Null or contains zero
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static bool IsNullOrZero(System.Data.SqlTypes.SqlInt32 value)
        {
            // IsNull is tested first because reading Value of a null SqlInt32 throws
            // SqlNullValueException; the || stops before that read.
            if (value.IsNull || value.Value == 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Properties

        public Agent Agent
        {
            get
            {
                // Only a positive BuyingAgentID is loaded; zero or a negative ID returns null
                // without caching anything.
                if (agent == null)
                {
                    if (record.BuyingAgentID > 0)
                    {
                        agent = new Agent(record.BuyingAgentID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return agent; 
            }
            set
            {
                agent = value;
                // Assigning null stores 0 as the buying agent ID.
                if (value == null)
                {
                    record.BuyingAgentID = 0;
                    return;
                }
                record.BuyingAgentID = value.ID; 
            }
        }

        public ItemCategory ItemCategory
        {
            get
            {
                // Follows the same pattern as Agent: a non-positive ItemCategoryID reads as no
                // category.
                if (itemCategory == null)
                {
                    if (record.ItemCategoryID > 0)
                    {
                        itemCategory = new ItemCategory(record.ItemCategoryID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return itemCategory; 
            }
            set
            {
                itemCategory = value;
                // A null value throws after the cache has been cleared.
                record.ItemCategoryID = value.ID; 
            }
        }

        public Barcode BarCode
        {
            get
            {
                if (barCode == null)
                {
                    // A barcode loaded here is flagged with SetDefault = true before it is cached;
                    // a barcode assigned through the setter is stored as given.
                    if (record.BarcodeID > 0)
                    {
                        this.barCode = new Barcode(record.BarcodeID);
                        this.barCode.SetDefault = true;
                    }
                    else
                    {
                        return null;
                    }
                }
                return barCode; 
            }
            set
            {
                barCode = value;
                record.BarcodeID = value.ID; 
            }
        }

        public TaxRate DefaultInvoicingTaxType
        {
            get
            {
                // All four tax-type properties share this pattern: ID 0 reads as null, and setting
                // null stores 0.
                if (defaultInvTaxType == null && record.TTInvID != 0)
                {
                    defaultInvTaxType = new TaxRate(record.TTInvID);
                }
                return defaultInvTaxType;
            }
            set
            {
                defaultInvTaxType = value;
                if (value == null)
                {
                    record.TTInvID = 0;
                    return;
                }
                record.TTInvID = value.ID;
            }
        }
        public TaxRate DefaultCreditNoteTaxType
        {
            get
            {
                if (defaultCrnTaxType == null && record.TTCrnID != 0)
                {
                    defaultCrnTaxType = new TaxRate(record.TTCrnID);
                }
                return defaultCrnTaxType;
            }
            set
            {
                defaultCrnTaxType = value;
                if (value == null)
                {
                    record.TTCrnID = 0;
                    return;
                }
                record.TTCrnID = value.ID;
            }
        }
        public TaxRate DefaultGoodsReceivedTaxType
        {
            get
            {
                if (defaultGrvTaxType == null && record.TTGrvID != 0)
                {
                    defaultGrvTaxType = new TaxRate(record.TTGrvID);
                }
                return defaultGrvTaxType;
            }
            set
            {
                defaultGrvTaxType = value;
                if (value == null)
                {
                    record.TTGrvID = 0;
                    return;
                }
                record.TTGrvID = value.ID;
            }
        }
        public TaxRate DefaultReturnToSupplierTaxType
        {
            get
            {
                if (defaultRtsTaxType == null && record.TTRtsID != 0)
                {
                    defaultRtsTaxType = new TaxRate(record.TTRtsID);
                }
                return defaultRtsTaxType;
            }
            set
            {
                defaultRtsTaxType = value;
                if (value == null)
                {
                    record.TTRtsID = 0;
                    return;
                }
                record.TTRtsID = value.ID;
            }
        }

        private void setDefaultTaxRates()
        {
            // Each of the four tax types falls back to its own default from Defaults.STDefaults
            // when it is unset or has ID 0; a type that is already set is kept.
            if (DefaultInvoicingTaxType == null || DefaultInvoicingTaxType.ID == 0)
            {
                DefaultInvoicingTaxType = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
            }
            if (DefaultGoodsReceivedTaxType == null || DefaultGoodsReceivedTaxType.ID == 0)
            {
                DefaultGoodsReceivedTaxType = new TaxRate(Defaults.STDefaults.iGRVTaxTypeID);
            }
            if (DefaultCreditNoteTaxType == null || DefaultCreditNoteTaxType.ID == 0)
            {
                DefaultCreditNoteTaxType = new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
            }
            if (DefaultReturnToSupplierTaxType == null || DefaultReturnToSupplierTaxType.ID == 0)
            {
                DefaultReturnToSupplierTaxType = new TaxRate(Defaults.STDefaults.iRTSTaxTypeID);
            }
        }

        public PackCode PackCode
        {
            get
            {
                if (packCode == null)
                {
                    // Unlike Agent, any non-zero PackCodeID is loaded, including a negative one.
                    if (record.PackCodeID != 0)
                    {
                        packCode = new PackCode(record.PackCodeID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return packCode;
            }
            set
            {
                packCode = value;
                // As with the tax types, a null pack code stores 0.
                if (value == null)
                {
                    record.PackCodeID = 0;
                    return;
                }
                record.PackCodeID = value.ID;
            }
        }

        public bool AllowNegativeStock
        {
            get
            {
                return record.AllowNegStock;
            }
            set
            {
                record.AllowNegStock = value;
            }
        }

        #endregion

        #region Persistence

        protected internal override void OnSave()
        {
            // Reading InventoryItem here loads the item from StockID if needed, so a detail with
            // StockID set but no cached item can still be saved.
            if (InventoryItem == null)
            {
                throw new EvolutionException("Stock details cannot be saved without being associated with a saved stock item");
            }
            // IsSaved from the base class decides between insert and update.
            if (!this.IsSaved)
            {
                record.Insert();
                return;
            }
            record.Update();
        }

        protected internal override void OnDelete()
        {
            // Only checks that an item is linked; this method does not touch record itself.
            if (InventoryItem == null)
            {
                throw new EvolutionException("A stock detail record cannot be deleted unless it belongs to a stock detail collection.");
            }
        }

        #endregion

        #region Data access methods

        public static DataTable List(string criteria)
        {
            // The criteria string is passed unchanged as the filter, and the first argument is
            // left empty.
            return DBStockDetails.List("", criteria);
        }

        public static DataTable ListByStockItemID(Int32 id)
        {
            // Returns the rows for every warehouse of the item, ordered by core.WhseID.
            return DBStockDetails.List("", "StockID = " + id.ToString(), "core.WhseID");
        }

        public static DataTable ListByStockItemAndWarehouseID(Int32 stockID, Int32 warehouseID)
        {
            return DBStockDetails.List("", String.Format("StockID = {0} AND WhseID = {1}", stockID, warehouseID), "core.WhseID");
        }

        /// <summary>
        /// Returns the ID of the matching row, or -1 when none matches, which is what the
        /// constructor relies on.
        /// </summary>
        public static long Find(string criteria)
        {
            return DBStockDetails.GetID(criteria);
        }

        public long FindByStockIDAndWarehouseID(int itemID, int warehouseID)
        {
            // Uses no instance state; it builds the same filter as the constructor's lookup.
            return Find(String.Format("StockID = {0} and WhseID = {1}", itemID, warehouseID));
        }

        #endregion

        #region BranchedRecordBase implementation
        internal override int getBranchID()
        {
            // The branch ID is kept on the row, so it is written with the rest of the record.
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        #endregion
    }
}
