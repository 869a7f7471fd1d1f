/*
 * Wraps one DBStockDetails row, which holds the per-warehouse settings of a stock item, and
 * exposes its IDs as objects. Each object property loads its object lazily from the matching ID in
 * record and caches it, and each setter writes the object's ID back into record, so record is
 * always what gets saved. The constructor that takes a stock item finds the detail row for that
 * item and warehouse, creates one when none exists, and then fills any missing default tax types
 * from the system defaults. OnSave inserts or updates record, and static helpers list or find rows
 * by criteria text.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Data.SqlTypes;

namespace SyreTra
{
    /// <summary>
    /// Represents the optional extra per-warehouse information pertaining to an inventory item.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class InventoryDetail : BranchedRecordBase
    {
        #region Data Members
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
        /// <summary>
        /// Refreshed from record.WhseID each time WarehouseID is read; record holds the value that
        /// is saved.
        /// </summary>
        internal int warehouseID;

        /// <SUMMARY>
        /// This is the SQL Database record which corresponds with the properties 
        /// exposed by this stock detail object.
        /// </SUMMARY>
        internal SyreTra.Internal.Database.DBStockDetails record = new SyreTra.Internal.Database.DBStockDetails();
        #endregion Data Members

        #region Initialization and Setup Code
        /// <summary>
        /// Construct a new, empty InventoryDetail object.
        /// </summary>
        internal InventoryDetail()
        {
            // All IDs in the new record are 0 here, so all four default tax types are taken from
            // Defaults.STDefaults.
            setDefaultTaxRates();
        }

        /// <summary>
        /// Get the information for this stock detail record.
        /// </summary>
        /// <param name="id"></param>
        internal InventoryDetail(long id)
        {
            // Loads the row as stored; the default tax types are not filled in on this path, so a
            // zero tax-type ID stays zero.
            record.Get(id);
        }

        /// <summary>
        /// Gets a stock item's stock detail record for the specified InventoryItem object a d <see cref="Warehouse"/>
        /// </summary>
        /// <param name="stockItem">The <see cref="InventoryItem"/> to which the stock details should belong.</param>
        internal InventoryDetail(InventoryItem stockItem) : this(stockItem, null)
        {
        }

        /// <summary>
        /// stockItem must not be null: the setter accepts null, but stockItem.ID is read right
        /// after.
        /// </summary>
        internal InventoryDetail(InventoryItem stockItem, Warehouse warehouse)
        {
            InventoryItem = stockItem;
            // Assigning through the setters puts StockID and WhseID into record before any lookup
            // or save; a null warehouse becomes WhseID 0.
            Warehouse = warehouse;

            if (stockItem.ID > 0)
            {
                long detailID = 0;
                // Picks the WhseID used in the lookup: for a warehouse-tracked item, 0 when no
                // warehouse is given and otherwise the warehouse's ID; for an item not tracked by
                // warehouse, always 0. For example, an untracked item 42 searches "StockID = 42
                // and WhseID = 0".
                if (stock.IsWarehouseTracked)
                {
                    if (warehouse == null)
                        detailID = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", stockItem.ID, 0));
                    else
                        detailID = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", stockItem.ID, warehouse.ID));
                }
                else
                    detailID = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", stockItem.ID, 0));

                // GetID returns -1 when no row matches, and Save then creates one from the StockID
                // and WhseID set above; otherwise the found row is loaded into record, replacing
                // those values.
                if (detailID == -1)
                    Save();
                else
                    record.Get(detailID);
            }

            // Runs after the row is loaded, so stored tax types are kept and only null or zero
            // ones get defaults.
            setDefaultTaxRates();
        }
        #endregion Initialization and Setup Code

        #region Properties
        /// <SUMMARY>
        /// The unique identifier of this stock details record.
        /// </SUMMARY>
        public override int ID
        {
            get { return Utils.TransitionIntDownCast(this.record.idStockDetails); }
        }

        /// <summary>
        /// The unique identifier of this detail record.
        /// </summary>
        public override long LongID
        {
            get { return record.idStockDetails; }
        }
        
        /// <summary>
        /// The Stock Item to which this optional warehouse record belongs.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                // Loaded only when a StockID is set; with StockID 0 the getter returns null, which
                // OnSave and OnDelete reject.
                if (stock == null)
                    if (record.StockID != 0)
                        this.stock = new InventoryItem(record.StockID);

                return stock;
            }
            set
            {
                this.stock = value;

                // A null item sets StockID to 0 instead of throwing.
                if (value == null)
                    record.StockID = 0;
                else
                    record.StockID = value.ID;
            }
        }

        public Warehouse Warehouse
        {
            get
            {
                // WhseID 0 means there is no warehouse object, and the getter then returns null.
                if (warehouse == null)
                    if (record.WhseID != 0)
                        this.warehouse = new Warehouse(record.WhseID);

                return warehouse;
            }
            set
            {
                this.warehouse = value;

                if (value == null)
                    record.WhseID = 0;
                else
                    record.WhseID = value.ID;
            }
        }

        /// <summary>
        /// Warehouse is being handled by 2 properties(This and Warehouse) as we not sure which will be much more intuitive to the users.
        /// </summary>
        public int WarehouseID
        {
            get 
            { 
                warehouseID = record.WhseID;
                return this.warehouseID; 
            }
            set 
            { 
                record.WhseID = value;
            }
        }

        /// <summary>
        /// The stock Group to which this item belongs to.
        /// </summary>
        public InventoryGroup StockGroup
        {
            get
            {
                // Loaded from GroupID only when it is nonzero; the setter maps a null value back
                // to GroupID 0.
                if (stockGroup == null)
                    if (record.GroupID != 0)
                        this.stockGroup = new InventoryGroup(record.GroupID);

                return stockGroup;
            }
            set
            {
                this.stockGroup = value;

                if (value == null)
                    record.GroupID = 0;
                else
                    record.GroupID = value.ID;
            }
        }
        /// <summary>
        /// The buying agent for this warehouse.
        /// </summary>
        public Agent Agent
        {
            get
            {
                if (this.agent == null)
                {
                    // Only a positive BuyingAgentID is loaded; zero or a negative value returns
                    // null without caching anything.
                    if (record.BuyingAgentID > 0)
                        this.agent = new Agent(record.BuyingAgentID);
                    else return null;
                }
                return agent;
            }
            set
            {
                this.agent = value;
                // As with the tax-rate setters, a null assignment stores 0.
                if (value == null)
                    record.BuyingAgentID = 0;
                else
                    record.BuyingAgentID = value.ID;
            }
        }
        /// <summary>
        /// The item category for this stock detail
        /// </summary>
        public ItemCategory ItemCategory
        {
            get
            {
                if (this.itemCategory == null)
                {
                    // Same pattern as Agent: a positive ID loads and caches the category, and any
                    // other value returns null.
                    if (record.ItemCategoryID > 0)
                        this.itemCategory = new ItemCategory(record.ItemCategoryID);
                    else return null;
                }

                return itemCategory;
            }
            set
            {
                this.itemCategory = value;
                // value must not be null, because value.ID is read directly.
                record.ItemCategoryID = value.ID;
            }
        }

        /// <summary>
        /// The linked barcode for this Stock Warehouse level
        /// </summary>
        public Barcode BarCode
        {
            get
            {
                if (this.barCode == null)
                {
                    if (record.BarcodeID > 0) {
                        // SetDefault is set only on a barcode loaded here from BarcodeID, not on
                        // one assigned through the setter.
                        this.barCode = new Barcode( record.BarcodeID);
                        this.barCode.SetDefault = true;
                        
                    }
                    else return null;
                }
                return barCode;
            }
            set
            {
                this.barCode = value;
                record.BarcodeID = value.ID;
            }
        }

        /// <summary>
        /// Get or set the default invoicing tax rate.
        /// </summary>
        public TaxRate DefaultInvoicingTaxType
        {
            get
            {
                // The four tax-type properties share one pattern: a nonzero ID loads and caches a
                // TaxRate, and a null assignment stores 0. setDefaultTaxRates reads each getter
                // first, so a stored ID is kept.
                if (this.defaultInvTaxType == null)
                    if (record.TTInvID != 0)
                        this.defaultInvTaxType = new TaxRate(record.TTInvID);

                return defaultInvTaxType;
            }
            set
            {
                this.defaultInvTaxType = value;

                if (value == null)
                    record.TTInvID = 0;
                else
                    record.TTInvID = value.ID;
            }
        }

        /// <summary>
        /// Get or set the default credit note tax rate.
        /// </summary>
        public TaxRate DefaultCreditNoteTaxType
        {
            get
            {
                if (this.defaultCrnTaxType == null)
                    if (record.TTCrnID != 0)
                        this.defaultCrnTaxType = new TaxRate(record.TTCrnID);

                return defaultCrnTaxType;
            }
            set
            {
                this.defaultCrnTaxType = value;

                if (value == null)
                    record.TTCrnID = 0;
                else
                    record.TTCrnID = value.ID;
            }
        }


        /// <summary>
        /// Get or set the default goods received tax rate.
        /// </summary>
        public TaxRate DefaultGoodsReceivedTaxType
        {
            get
            {
                if (this.defaultGrvTaxType == null)
                    if (record.TTGrvID != 0)
                        this.defaultGrvTaxType = new TaxRate(record.TTGrvID);

                return defaultGrvTaxType;
            }
            set
            {
                this.defaultGrvTaxType = value;

                if (value == null)
                    record.TTGrvID = 0;
                else
                    record.TTGrvID = value.ID;
            }
        }

        /// <summary>
        /// Get or set the default Return to Supplier tax rate.
        /// </summary>
        public TaxRate DefaultReturnToSupplierTaxType
        {
            get
            {
                if (this.defaultRtsTaxType == null)
                    if (record.TTRtsID != 0)
                        this.defaultRtsTaxType = new TaxRate(record.TTRtsID);

                return defaultRtsTaxType;
            }
            set
            {
                this.defaultRtsTaxType = value;

                if (value == null)
                    record.TTRtsID = 0;
                else
                    record.TTRtsID = value.ID;
            }
        }

        /// <summary>
        /// Barcode pack code, used as a query if multiple barcodes are used to pick from varying barcodes.
        /// </summary>
        public PackCode PackCode
        {
            get
            {
                if (packCode == null)
                {
                    // A zero PackCodeID returns null; any other value, including a negative one,
                    // is loaded.
                    if (record.PackCodeID != 0)
                        packCode = new PackCode(record.PackCodeID);
                    else return null;
                }
                return packCode;
            }
            set
            {
                packCode = value;
                if (value == null)
                    record.PackCodeID = 0;
                else
                    record.PackCodeID = value.ID;
            }
        }

        /// <summary>
        /// By default, negative stock boolean value is False at a warehouse level. This can be set to True to specify that negative stock is allowed.
        /// Conversely, this can be set to False for a specific warehouse even if the stock item itself specified that negative stock is allowed.
        /// </summary>
        public bool AllowNegativeStock
        {
            // Holds only the per-warehouse flag stored in this row; nothing here combines it with
            // the stock item's own setting.
            get { return record.AllowNegStock; }
            set { record.AllowNegStock = value; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Save the stock detail to the database.
        /// </summary>
        protected internal override void OnSave()
        {
            // InventoryItem lazily loads from StockID, so this throws only when no item object is
            // cached and StockID is 0.
            if (this.InventoryItem == null)
                throw new EvolutionException("Stock details cannot be saved without being associated with a saved stock item");

            // IsSaved from the base class chooses between insert and update; Insert also copies
            // the new key into record.idStockDetails.
            if (!IsSaved)
                record.Insert();
            else
                record.Update();
        }

        /// <summary>
        /// Only verifies that the detail record belongs to a stock item; no record is removed.
        /// </summary>
        protected internal override void OnDelete()
        {
            // Throws when neither an item object nor a StockID is set.
            if (this.InventoryItem == null)
                throw new EvolutionException("A stock detail record cannot be deleted unless it belongs to a stock detail collection.");
        }


        public static DataTable List(string criteria)
        {
            // The criteria text is passed as the filter, with an empty first argument and no sort
            // order.
            return DBStockDetails.List("", criteria);
        }

        public static DataTable ListByStockItemID(int id)
        {
            // Rows come back sorted by warehouse ID (core.WhseID).
            return DBStockDetails.List("", "StockID = " + id.ToString(), "core.WhseID");
        }

        public static DataTable ListByStockItemAndWarehouseID(int stockID, int warehouseID)
        {
            return DBStockDetails.List("", string.Format("StockID = {0} AND WhseID = {1}", stockID, warehouseID), "core.WhseID");
        }

        /// <summary>
        /// Find stock item details matching criteria.
        /// </summary> 
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>The first matching Stock Item Detail ID if it exists, else -1.</returns>
        public static long Find(string criteria)
        {
            // Returns -1 when nothing matches, the same value the constructor tests for before
            // creating a row.
            return DBStockDetails.GetID(criteria);
        }

        public long FindByStockIDAndWarehouseID(int itemID, int warehouseID)
        {
            // Uses no instance state; for example, (42, 3) searches "StockID = 42 and WhseID = 3".
            return Find(String.Format("StockID = {0} and WhseID = {1}", itemID, warehouseID));
        }

        #endregion

        #region Internal methods
        internal static bool IsNullOrZero(SqlInt32 value)
        {
            // Treats SQL null and 0 the same: a null SqlInt32 and SqlInt32 0 both give true, and 5
            // gives false. IsNull is tested first, so .Value is never read on a null.
            return (value.IsNull || (value.Value == 0));
        }

        #endregion Methods

        #region Private methods


        /// <summary>
        /// Each check calls the getter, which may load a TaxRate from a stored ID; only when that
        /// gives null or an ID of 0 is a new TaxRate built from the matching system default. For
        /// example, TTInvID 0 leads to iINVTaxTypeID, while a stored nonzero TTGrvID is kept.
        /// </summary>
        private void setDefaultTaxRates()
        {
            // Set the inventory's default tax types
            if (DefaultInvoicingTaxType == null || DefaultInvoicingTaxType.ID == 0)
                DefaultInvoicingTaxType = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);

            if (DefaultGoodsReceivedTaxType == null || DefaultGoodsReceivedTaxType.ID == 0)
                DefaultGoodsReceivedTaxType = new TaxRate(Defaults.STDefaults.iGRVTaxTypeID);

            if (DefaultCreditNoteTaxType == null || DefaultCreditNoteTaxType.ID == 0)
                DefaultCreditNoteTaxType = new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);

            if (DefaultReturnToSupplierTaxType == null || DefaultReturnToSupplierTaxType.ID == 0)
                DefaultReturnToSupplierTaxType = new TaxRate(Defaults.STDefaults.iRTSTaxTypeID);
        }
        #endregion Private methods

        /// <summary>
        /// BranchID is held in record, so the branch is saved with the row.
        /// </summary>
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
