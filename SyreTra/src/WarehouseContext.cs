/*
 * Models one stock item inside one warehouse through a stock details row. That row carries the
 * warehouse-level group, barcode, tax types, category and negative-stock flag. Quantities, costs,
 * selling prices, barcodes, preferred suppliers and bin locations each live in their own
 * collection, which is created only when its property is first read. The constructor finds or
 * immediately creates the details row for a stored item. OnSave first checks the barcode and
 * supplier rules, then inserts or adopts the row when it is new. For a stored row it saves each
 * loaded child collection and updates the row last. The unit cost getters pick among the stored
 * costs by the item's costing method and the company's cost-per-warehouse setting.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// This class represents the Inventory of a stock item. It holds data that is specific to a stock item within a specific warehouse, e.g. quantity on Hand. This class also bridges connection between the Stock Item and the linked warehouse.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WarehouseContext : BranchedRecordBase
    {
        /// <summary>
        /// Cached related objects, each loaded lazily from its ID in the record the first time its
        /// property is read. Setters update both the cache and the ID column.
        /// </summary>
        private Warehouse warehouse;
        private InventoryItem stockItem;
        private InventoryGroup group;
        private Agent agent;
        private ItemCategory itemCategory;

        private PackCode pack;
        private SellingPriceCollection sellingPrices;
        private TaxRate defaultInvTaxType;
        private TaxRate defaultCrnTaxType;
        private TaxRate defaultGrvTaxType;
        private TaxRate defaultRtsTaxType;

        /// <summary>
        /// Child collections for this item and warehouse. Each is created on first access, and
        /// OnSave saves them only when the row already exists.
        /// </summary>
        private BarcodeCollection barCodeData;
        private InventoryLinkCollection linkedSupplier;
        private Barcode barCode;

        /// <summary>
        /// Holds the last context built by either indexer. The indexers return it again when given
        /// a null bin or a zero ID.
        /// </summary>
        private BinLocationContextCollection binLocationData;
        private BinLocationContext binLocationContext;

        public bool IsLoading {
            get;
            internal set;
        }

        /// <summary>
        /// Initialises a new instance of <see cref="WarehouseContext"/>.
        /// </summary>
        /// <param name="item">Inventory Item</param>
        /// <param name="warehouse">Warehouse</param>
        public WarehouseContext(InventoryItem item, Warehouse warehouse) :
            this(item, warehouse.ID)
        { }

        /// <summary>
        /// Row in the stock details table that links one item to one warehouse. idStockDetails is 0
        /// until the row is inserted or an existing one is matched.
        /// </summary>
        private DBStockDetails record = new DBStockDetails();
        private InventoryQtyCollection quantityData = null;
        private InventoryCostsCollection costData = null;
        private DBStDfTbl def = new DBStDfTbl();
        /// <summary>
        /// Copied once from the company defaults during construction. LastGrvCost reads the
        /// defaults directly instead of this field.
        /// </summary>
        internal bool isCostPerWarehouse = false;
        
        /// <summary>
        /// Initialises a new instance of <see cref="WarehouseContext"/> with warehouse's database id and the linked stock link.
        /// </summary>
        public WarehouseContext(InventoryItem item, int warehouseID)
        {
            isCostPerWarehouse = Defaults.STDefaults.bCostPerWarehouse;
            // A null item or a zero warehouse ID is refused.
            if (item == null || warehouseID == 0)
                throw new EvolutionException("One or more invalid arguments were passed to WarehouseContext constructor.");

            this.stockItem = item;

            // Note: A lot of old objects does not have a stock link/item code attributes to them. This is the purpose of this if statement.
            if (item.ID > 0)
            {
                long recAddress = 0;

                // GetID returns -1 when the item has no details row for this warehouse yet.
                recAddress = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", item.ID, warehouseID));

                if (recAddress == -1)
                {
                    // A new link starts with no barcode, buying agent, group or pack code. The
                    // item category is taken from the item when the record has none.
                    record.BarcodeID = record.BuyingAgentID = record.GroupID = record.PackCodeID = 0;

                    record.StockID = item.ID;
                    record.ItemCategoryID =
                        (record.ItemCategoryID.Equals(0) && item.ItemCategory != null) ?
                            item.ItemCategory.ID : record.ItemCategoryID;
                    record.WhseID = warehouseID;
                    // The warehouse is looked up by WhseLink here only to copy its branch ID onto
                    // the new row.
                    this.setBranchID(Warehouse.Get(string.Format("WhseLink = {0}", warehouseID)).BranchID);

                    // The new row is saved straight away, so a stored item gets its details row
                    // during construction.
                    Save();
                }                  
                else
                    record.Get(recAddress);
            }
            else
            {
                record.WhseID = warehouseID;
                this.setBranchID(Warehouse.Get(string.Format("WhseLink = {0}", warehouseID)).BranchID);
            }
        }

        /// <summary>
        /// Database ID of wareshouse topic. Readonly.
        /// </summary>
        public override int ID
        {
            // The key is stored as a long and narrowed for the int ID; LongID returns the full
            // value.
            get { return Utils.TransitionIntDownCast(record.idStockDetails); }
        }

        /// <summary>
        /// Returns warehouse topic's Business Logic object database ID
        /// </summary>
        public override long LongID
        {
            get { return record.idStockDetails; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets the warehouse.
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                // Unlike the other lazy properties, this one loads even when WhseID is 0.
                if (warehouse == null)
                {
                    warehouse = new Warehouse(record.WhseID);
                }

                return warehouse;
            }
        }

        /// <summary>
        /// Gets the inventory item.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                if (stockItem == null)
                    if (record.StockID != 0) stockItem = new InventoryItem(record.StockID);
                return stockItem;
            }
        }

        /// <summary>
        /// Gets the qty free.
        /// </summary>
        public double QtyFree
        {
            // Computed the same way as in BinLocationContext but over the whole warehouse: on hand
            // minus reserved minus WIP, or int.MaxValue for a service item.
            get {
                /// Service items do not have a 'stored' quantity in the stock file.
                if (this.InventoryItem.IsServiceItem)
                    return int.MaxValue;

                return this.Quantity.QtyOnHand - this.Quantity.QtyReserved - this.Quantity.QtyWIP;
            }
        }

        /// <summary>
        /// Gets the group for the inventory item in this warehouse.
        /// </summary>
        public InventoryGroup Group
        {
            get
            {
                // With no group recorded for this warehouse, the item's own group is returned
                // uncached, so changes on the item show through. A group is cached only when
                // GroupID is set.
                if (group == null)
                    if (record.GroupID != 0) { group = new InventoryGroup(record.GroupID); }
                    else return InventoryItem.Group;
                return group;
            }

            set
            {
                group = value;

                // Null clears the warehouse-level group, which makes the getter fall back to the
                // item's group again.
                if (value == null)
                {
                    record.GroupID = 0;
                }
                else
                {
                    record.GroupID = value.ID;
                }
            }
        }

        /// <summary>
        /// Loaded from BarcodeID when it is positive and flagged as default on load; null when no
        /// barcode is linked. OnSave assigns it after saving barcodes, so BarcodeID follows the
        /// collection's default.
        /// </summary>
        private Barcode DefaultBarCode
        {
            get
            {
                if (barCode == null)
                {
                    if (record.BarcodeID > 0)
                    {
                        barCode = new Barcode(record.BarcodeID);
                        barCode.SetDefault = true;
                    }
                    else
                        return null;
                }
                return barCode;
            }

            set
            {
                barCode = value;
                record.BarcodeID = value.ID;
            }
        }

        /// <summary>
        /// Private accessor over ItemCategoryID. A zero or negative ID gives null.
        /// </summary>
        private ItemCategory ItemCategory
        {
            get
            {
                if (itemCategory == null)
                {
                    if (record.ItemCategoryID > 0)
                        itemCategory = new ItemCategory(record.ItemCategoryID);
                    else
                        return null;
                }
                return itemCategory;
            }
            set
            {
                itemCategory = value;
                record.ItemCategoryID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default invoicing tax type.
        /// </summary>
        /// <value>
        /// The default invoicing tax type.
        /// </value>
        public TaxRate DefaultInvoicingTaxType
        {
            // All four tax types follow one pattern: a zero ID gives null, a stored ID is loaded
            // once and cached, and setting null writes 0.
            get
            {
                if (defaultInvTaxType == null)
                    if (record.TTInvID != 0) defaultInvTaxType = new TaxRate(record.TTInvID);
                return defaultInvTaxType;
            }
            set
            {
                defaultInvTaxType = value;
                if (value == null)
                    record.TTInvID = 0;
                else
                    record.TTInvID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default credit note tax type.
        /// </summary>
        /// <value>
        /// The default credit note tax type.
        /// </value>
        public TaxRate DefaultCreditNoteTaxType
        {
            get
            {
                if (defaultCrnTaxType == null)
                    if (record.TTCrnID != 0) defaultCrnTaxType = new TaxRate(record.TTCrnID);
                return defaultCrnTaxType;
            }
            set
            {
                defaultCrnTaxType = value;
                if (value == null)
                    record.TTCrnID = 0;
                else
                    record.TTCrnID = value.ID;
            }
        }
        /// <summary>
        /// Gets or sets the default goods received tax type.
        /// </summary>
        /// <value>
        /// The default goods received tax type.
        /// </value>
        public TaxRate DefaultGoodsReceivedTaxType
        {
            get
            {
                if (defaultGrvTaxType == null)
                    if (record.TTGrvID != 0) defaultGrvTaxType = new TaxRate(record.TTGrvID);
                return defaultGrvTaxType;
            }
            set
            {
                defaultGrvTaxType = value;
                if (value == null)
                    record.TTGrvID = 0;
                else
                    record.TTGrvID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default return to supplier tax type.
        /// </summary>
        /// <value>
        /// The default return to supplier tax type.
        /// </value>
        public TaxRate DefaultReturnToSupplierTaxType
        {
            get
            {
                if (defaultRtsTaxType == null)
                    if (record.TTRtsID != 0) defaultRtsTaxType = new TaxRate(record.TTRtsID);
                return defaultRtsTaxType;
            }
            set
            {
                defaultRtsTaxType = value;
                if (value == null)
                    record.TTRtsID = 0;
                else
                    record.TTRtsID = value.ID;
            }
        }

        /// <summary>
        /// Indicates if this warehouse linked to an inventory item allows for negative qty.
        /// </summary>
        public bool AllowNegativeQty
        {
            // Read straight from the record. AllowNegativeStock returns the same column.
            get { return record.AllowNegStock; }
        }

        /// <summary>
        /// Returns the average unit cost or latest unit cost depending on the company setting - Cost Per Warehouse
        /// </summary>
        /// <value>
        /// The unit cost.
        /// </value>
        public double UnitCost
        {
            get
            {
                // Chooses one of the five stored costs by the item's costing method.
                return GetUnitCostByMethod(InventoryItem.CostingMethod);
            }
        }

        /// <summary>
        /// Gets the average cost.
        /// </summary>
        /// <value>
        /// The average cost.
        /// </value>
        public double AverageUnitCost
        {
            get { return Cost.AverageUnitCost; }
        }
        /// <summary>
        /// Gets the latest cost.
        /// </summary>
        /// <value>
        /// The latest cost.
        /// </value>
        public double LatestUnitCost
        {
            get { return Cost.LatestUnitCost; }
        }

        /// <summary>
        /// Gets the lowest cost.
        /// </summary>
        /// <value>
        /// The lowest cost.
        /// </value>
        public double LowestUnitCost
        {
            get { return Cost.LowestUnitCost; }
        }

        /// <summary>
        /// Gets the highest cost.
        /// </summary>
        /// <value>
        /// The highest cost.
        /// </value>
        public double HighestUnitCost
        {
            get { return Cost.HighestUnitCost; }
        }

        /// <summary>
        /// Gets the standard cost.
        /// </summary>
        /// <value>
        /// The standard cost.
        /// </value>
        public double StandardUnitCost
        {
            get { return Cost.StandardUnitCost; }
        }

        /// <summary>
        /// Gets or sets the last GRV cost.
        /// </summary>
        /// <value>
        /// The last GRV cost.
        /// </value>
        public double LastGrvCost
        {
            get
            {
                // With cost per warehouse on, the value comes from this warehouse's cost
                // collection; otherwise the item-level last GRV cost is returned.
                if (Defaults.STDefaults.bCostPerWarehouse)
                    return Cost.LastGRVCost;
                else
                    return this.InventoryItem.LastGrvCost;
            }
            set
            {
                // Negative values, and companies without cost per warehouse, are refused before
                // any cost data is touched.
                if (value < 0) throw new EvolutionException("Last grv cost cannot be set to a negative value.");
                if (!Defaults.STDefaults.bCostPerWarehouse) throw new EvolutionException("Last grv cost cannot be set on the warehouse when cost per warehouse is disabled.");
                // Creates or updates the cost entry and marks it dirty so OnSave writes it.
                this.InstantiateCostCollection(value);
            }
        }

        /// <summary>
        /// Quantities for the whole warehouse. The bin argument is null here, unlike
        /// BinLocationContext, which passes its own bin.
        /// </summary>
        internal InventoryQtyCollection Quantity
        {
            get
            {
                if (quantityData == null)
                {
                    quantityData = new InventoryQtyCollection(InventoryItem, Warehouse, null);
                }

                return quantityData;
            }
        }

        /// <summary>
        /// Created once from the item and warehouse and shared by all the unit cost properties.
        /// </summary>
        internal InventoryCostsCollection Cost
        {
            get
            {
                if (costData == null)
                {
                    costData = new InventoryCostsCollection(InventoryItem, Warehouse);
                }
                return costData;
            }
        }

        /// <summary>
        /// Gets the selling prices for this warehouse.
        /// </summary>
        public SellingPriceCollection SellingPrices
        {
            get
            {
                // Returns null while InventoryItem is null; otherwise the collection is built once
                // and cached.
                if (sellingPrices == null && InventoryItem != null && Warehouse != null)
                    sellingPrices = new SellingPriceCollection(InventoryItem, Warehouse);
                return sellingPrices;
            }
        }

        /// <summary>
        /// Gets the barcode for this item/warehouse combination.
        /// </summary>
        public BarcodeCollection Barcode
        {
            get
            {
                if (barCodeData == null)
                {
                    barCodeData = new BarcodeCollection(InventoryItem, Warehouse);
                }

                return barCodeData;
            }
        }

        /// <summary>
        /// Gets the suppliers for this item/warehouse combination.
        /// </summary>
        public InventoryLinkCollection LinkedSupplier
        {
            get
            {
                if (linkedSupplier == null)
                {
                    linkedSupplier = new InventoryLinkCollection(InventoryItem, Warehouse);
                }

                return linkedSupplier;
            }
        }

        /// <summary>
        /// Gets the bin locations for this item/warehouse combination.
        /// </summary>
        public BinLocationContextCollection MultipleBinLocations
        {
            get
            {
                // Returns null for a stored warehouse without multiple bins, while a warehouse
                // with ID 0 is let through. The collection is built only on first request, so
                // items in single-bin warehouses never load bin data.
                if (!Warehouse.AllowMultipleBins && Warehouse.ID > 0)
                    return null;
                if (binLocationData == null)
                {
                    // Only initialize if we are requested
                    binLocationData = new BinLocationContextCollection(InventoryItem, Warehouse);
                }

                return binLocationData;
            }
        }

        /// <summary>
        /// Gets the requested bin location.
        /// </summary>
        internal BinLocationContext this[InventoryBin binLocation]
        {
            get
            {
                // Throws an exception for a stored warehouse that disallows multiple bins. A
                // non-null bin builds a fresh context on every call, running its constructor
                // lookup. A null bin returns the context from the previous call, which may be
                // null.
                if (!Warehouse.AllowMultipleBins && Warehouse.ID > 0)
                    throw new EvolutionException("Warehouse '{0}' does not allow for multiple bins.", Warehouse.Code);

                if (binLocation != null)
                    binLocationContext = new BinLocationContext(InventoryItem, Warehouse, binLocation);

                return binLocationContext;
            }
        }

        /// <summary>
        /// Gets the bin location <see cref="binLocationContext"/>.
        /// </summary>
        internal BinLocationContext this[int binLocationID]
        {
            get
            {
                if (!Warehouse.AllowMultipleBins && Warehouse.ID > 0)
                    throw new EvolutionException("Warehouse '{0}' does not allow for multiple bins.", Warehouse.Code);

                // Works like the bin indexer but is keyed by bin ID; 0 returns the previously
                // built context.
                if (binLocationID != 0)
                    binLocationContext = new BinLocationContext(InventoryItem, Warehouse.ID, binLocationID);

                return binLocationContext;
            }
        }

        internal double GetUnitCostByMethod(InventoryCostingMethod costingMethod)
        {
            // Maps the costing method to one stored cost, and any other value gives 0. For
            // example, Latest returns LatestUnitCost even when the average cost differs.
            switch (costingMethod)
            {
                case InventoryCostingMethod.WeightedAverage:

                    return AverageUnitCost;

                case InventoryCostingMethod.Latest:

                    return LatestUnitCost;

                case InventoryCostingMethod.Lowest:

                    return LowestUnitCost;

                case InventoryCostingMethod.Highest:

                    return HighestUnitCost;

                case InventoryCostingMethod.Standard:

                    return StandardUnitCost;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Qty on hand.
        /// </summary>
        public double QtyOnHand
        {
            get { return Quantity.QtyOnHand; }
        }

        /// <summary>
        /// Qty on sales order.
        /// </summary>
        public double QtyOnSalesOrder
        {
            get { return Quantity.QtyOnSalesOrder; }
        }

        /// <summary>
        /// Qty on purchase order.
        /// </summary>
        public double QtyOnPurchaseOrder
        {
            get { return Quantity.QtyOnPurchaseOrder; }
        }

        /// <summary>
        /// Qty reserved.
        /// </summary>
        public double QtyReserved
        {
            get { return Quantity.QtyReserved; }
        }

        /// <summary>
        /// Qty WIP.
        /// </summary>
        public double QtyWIP
        {
            get { return Quantity.QtyWIP; }
        }

        /// <summary>
        /// Qty for stock to be issued (IBT).
        /// </summary>
        public double QtyIBTToIssue
        {
            get { return Quantity.QtyIBTToIssue; }
            internal set { Quantity.QtyIBTToIssue = value; }
        }

        /// <summary>
        /// Qty for stock to be received (IBT).
        /// </summary>
        public double QtyIBTToReceive
        {
            get { return Quantity.QtyIBTToReceive; }
            internal set { Quantity.QtyIBTToReceive = value; }
        }

        /// <summary>
        /// Qty IBT issued.
        /// </summary>
        public double QtyIBTIssued
        {
            get { return Quantity.QtyIBTIssued; }
            internal set { Quantity.QtyIBTIssued = value; }
        }

        /// <summary>
        /// Qty IBT received.
        /// </summary>
        public double QtyIBTReceived
        {
            get { return Quantity.QtyIBTReceived; }
            internal set { Quantity.QtyIBTReceived = value; }
        }

        /// <summary>
        /// x attribute.
        /// </summary>
        public object xAttribute
        {
            get { return Quantity.xAttribute; }
        }
        
        /// <summary>
        /// Gets whether or not negative stock is allowed at this warehouse.
        /// </summary>
        public bool AllowNegativeStock
        {
            get { return record.AllowNegStock; }
        }

        /// <summary>
        /// Gets if the warehouse has use stock item pricing. If this is set to true the warehouse will use the selling prices for the inventory item; else it will use the selling prices for the warehouse.
        /// </summary>
        public bool UseItemPricing
        {
            get { return this.ValidateItemPrice(); }
        }

        /// <summary>
        /// Reads the Warehouse property, so the warehouse is loaded when needed; with no warehouse
        /// it reports item pricing. Otherwise, any selling price row for this item and
        /// warehouse means the warehouse has its own prices, and the result is false.
        /// </summary>
        private bool ValidateItemPrice()
        {
            var useItemPricing = true;

            if (Warehouse == null)
                return useItemPricing;

            // For example, item ID 12 and warehouse ID 3 give the criteria iStockID = 12 and
            // iWarehouseID = 3; one or more rows make the result false.
            var dt = SellingPrice.List(string.Format("iStockID = {0} and iWarehouseID = {1}", this.stockItem.ID, this.Warehouse.ID));
            if (dt?.Rows?.Count > 0)
                useItemPricing = false;

            return useItemPricing;
        }

        /// <summary>
        /// Passes qty to the record's IncreaseValue for the QtyJCWIP column. The QtyWIP property
        /// reads the quantity collection instead.
        /// </summary>
        internal void AddWip(double qty)
        {
            record.IncreaseValue("QtyJCWIP", qty);
        }

        /// <summary>
        /// Transfers the stock.
        /// </summary>
        /// <exception cref="System.NotImplementedException"></exception>
        public void TransferStock()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Fields contains info about the blob.
        /// The information is represented by key value pairs, e.g. DESC=This is a description.
        /// For more info, view the DataMaintenance Class, GetBLOBRawData procedure.
        /// </summary>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return record.Fields; }
        }

        /// <summary>
        /// Gets the user fields from the stock file.
        /// </summary>
        public FieldCollection UserFields
        {
            get { return record.UserFields; }
        }

        /// <summary>
        /// Not supported. Always returns zero (0).
        /// </summary>
        public static int Find(string criteria)
        {
            // No lookup is done: the criteria is ignored and 0 is always returned.
            return 0;
        }

        /// <summary>
        /// Override for <see cref="SyreTra.RecordBase.OnSave()"/> to commit changes.
        /// </summary>
        protected internal override void OnSave()
        {
            // Both validations run before any write, for new and stored rows alike. Each reads its
            // collection through the property, which loads the collection if needed.
            ValidateBarcode();
            ValidateLinkedSupplier();
            
            if (record.idStockDetails == 0)
            {
                // Only make this true when allowed at warehouse level
                setDefaultAllowNegative();

                // StockID is copied from the cached item before the item is passed to
                // RejectUnsaved. WhseID was already set by the constructor.
                record.StockID = stockItem.ID;

                RejectUnsaved(stockItem);

                long recAddress = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", record.StockID, record.WhseID));

                // This indicates that we are trying to create a new stock warehouse link.
                // However, another warehouse link could have been added by another user that updated the database at the same time.
                if (recAddress != -1)
                {
                    // The found key turns the insert into an update of that row, so this code
                    // never writes two details rows for one item and warehouse.
                    record.idStockDetails = recAddress;
                    record.Update();
                }
                else
                {
                    record.Insert();
                }
            }
            else
            {
                // Child collections are saved only for an already stored row, and before the row
                // itself is updated. After the barcodes are saved, the collection's default
                // barcode becomes the record's BarcodeID.
                if (barCodeData != null && barCodeData.Count > 0)
                {
                    barCodeData.Save();
                    DefaultBarCode = new Barcode(barCodeData.FindDefault());
                }

                // Costs are written only when dirty, a flag the LastGrvCost setter sets.
                if (costData != null && costData.IsDirty)
                    costData.Save();

                if (quantityData != null && quantityData.Count > 0)
                {
                    quantityData.Save();
                }

                // Reading SellingPrices and LinkedSupplier through their properties creates those
                // collections if they were not loaded yet. Bin locations are saved only if
                // MultipleBinLocations was requested earlier.
                if (SellingPrices != null)
                    SellingPrices.Save();

                if (LinkedSupplier != null && LinkedSupplier.Count > 0)
                    LinkedSupplier.Save();

                if (binLocationData != null)
                    binLocationData.Save();

                // The details row is updated last, after all child collections.
                record.Update();
            }
        }

        private void setDefaultAllowNegative()
        {
            // A new link allows negative stock only when both inventory defaults permit it;
            // otherwise the record's value is left as is.
            if (Defaults.Inventory.AllowNegativeQty && Defaults.Inventory.AllowNegStockDef)
                record.AllowNegStock = true;
        }

        private void ValidateBarcode()
        {
            /// We cannot get around this without breaking user apps.
            /// Validate the barcode collection for the inventory item and warehouse combination, and
            /// ensure that only 1 barcode is specified as the default barcode.
            if (!Utils.IsNullOrEmpty(this.Barcode) && this.Barcode.Count > 0)
            {
                // A non-empty barcode collection must have a default barcode; an empty collection
                // passes.
                if (!this.Barcode.IsDefaultSet())
                    throw new EvolutionException("No default barcode has been specified for inventory item '{0}' and warehouse '{1}'.", this.InventoryItem.Code, this.Warehouse.Code);
            }
        }

        private void ValidateLinkedSupplier()
        {
            /// Validate the linked supplier collection for the inventory item and warehouse combination,
            /// ensure that only 1 supplier has been flagged as preferred.
            var itemCode = string.Empty;
            var warehouseCode = string.Empty;
            var supplierCode = string.Empty;

            // The checks run in order: a preferred supplier must exist, there may be only one, and
            // no supplier may be linked twice. The out codes name the duplicate for the error
            // message.
            if (!Utils.IsNullOrEmpty(this.LinkedSupplier))
            {
                if (!this.LinkedSupplier.IsDefaultSet())
                    throw new EvolutionException("No preferred supplier has been specified for inventory item '{0}' and warehouse '{1}'.", this.InventoryItem.Code, this.Warehouse.Code);

                if (!this.LinkedSupplier.ValidDefaultSet())
                    throw new EvolutionException("More than one preferred supplier has been specified for inventory item '{0}' and warehouse '{1}'.", this.InventoryItem.Code, this.Warehouse.Code);

                if (this.LinkedSupplier.IsItemDuplicated(out itemCode, out warehouseCode, out supplierCode))
                    throw new EvolutionException("Inventory item : '{0}' and warehouse : '{1}' already linked to the supplier : '{2}'.", itemCode, warehouseCode, supplierCode);
            }
        }

        private void InstantiateCostCollection(double lastGRVCost)
        {
            // Only initialize if we are requested
            if (Cost == null || Cost.IsEmpty())
            {
                if (costData == null)
                    costData = new InventoryCostsCollection(InventoryItem, Warehouse);

                var createCost = new InventoryCosts(InventoryItem, Warehouse);
                createCost.AverageUnitCost = createCost.LatestUnitCost = createCost.LowestUnitCost = createCost.HighestUnitCost = createCost.StandardUnitCost = createCost.LastGRVCost = lastGRVCost;
                Cost.Add(createCost);
            }
            else
            {
                Cost.LastGRVCost = lastGRVCost;
            }

            // Marking the collection dirty is what makes OnSave write the costs.
            Cost.IsDirty = true;
        }

        private void InstantiateBarCodeCollection()
        {
            /// Only initialize if we are requested.
            if (barCodeData == null)
                barCodeData = new BarcodeCollection(InventoryItem, Warehouse);
        }

        /// <summary>
        /// Deletes warehouse from database.
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Returns database rows for Inventory Warehouses matching an SQL where clause.
        /// </summary>
        public static DataTable List(string criteria)
        {
            // Uses empty joins; criteria is the WHERE clause on the stock details table.
            return DBStockDetails.List("", criteria);
        }

        /// <summary>
        /// Lists the Warehouses in the database that match an SQL where clause.
        /// </summary>
        public static DataTable List(string joins, string criteria)
        {
            return DBStockDetails.List(joins, criteria);
        }
    }
}
