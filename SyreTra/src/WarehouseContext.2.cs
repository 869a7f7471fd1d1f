using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Xml.Linq;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Manage the stock details.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WarehouseContext : BranchedRecordBase
    {
        #region Member Variables
        private InventoryQtyCollection quantityData;
        private InventoryCostsCollection costData;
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
        private BarcodeCollection barCodeData;
        private InventoryLinkCollection linkedSupplier;
        private Barcode barCode;
        private BinLocationContextCollection binLocationData;
        private BinLocationContext binLocationContext;
        #endregion
        #region Internal Variables

        /// <summary>Determines whether the record is loading.
        /// 
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLoading { get; internal set; }
        internal bool isCostPerWarehouse ;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes the InventoryContext class
        /// </summary>
        public WarehouseContext(InventoryItem item, Warehouse warehouse)
            :this(item, warehouse.ID)
        {

        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Internal database record that stores the stock details's data.
        /// </summary>
        private DBStockDetails @record = new DBStockDetails();
        /// <summary>
        /// Internal database record that stores the inventory defaults's data.
        /// </summary>
        private DBStDfTbl def = new DBStDfTbl();
        #endregion

        /// <summary>
        /// Initializes the InventoryContext class
        /// </summary>
        public WarehouseContext(InventoryItem item, int warehouseID)
        {
            // The cost-per-warehouse setting is read once, when the object is built.
            isCostPerWarehouse = Evolution.Defaults.STDefaults.bCostPerWarehouse;

            // Null or zero input is rejected before any lookup.
            if (item == null || warehouseID == 0)
                throw new EvolutionException("One or more invalid arguments were passed to WarehouseContext constructor.");
            this.stockItem = item;
            // An unsaved item has no details row to find or create, so only the warehouse and branch are set.
            if (item.ID > 0)
            {
                Int64 ID = 0;
                ID = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", item.ID, warehouseID));
                // -1 means no details row exists yet for this item and warehouse, so one is
                // created and saved right away.
                if (ID == -1)
                {
                    // Only create this link if it does not exist    	
                    @record.BarcodeID = @record.PackCodeID = @record.BuyingAgentID = @record.GroupID = 0;
                    @record.StockID = item.ID;
                    // A new record's category is 0, so it takes the item's category when the item
                    // has one.
                    @record.ItemCategoryID = @record.ItemCategoryID.Equals(0) && item.ItemCategory != null ? item.ItemCategory.ID : @record.ItemCategoryID;
                    @record.WhseID = warehouseID;

                    // The branch comes from the warehouse. Get returns null for an unknown
                    // warehouse ID, and the BranchID read would then throw.
                    this.setBranchID(Evolution.Warehouse.Get(string.Format("WhseLink = {0}", warehouseID)).BranchID);
                    this.Save();
                }
                else
                    @record.Get(ID);

            }
            else
            {
                @record.WhseID = warehouseID;
                this.setBranchID(Evolution.Warehouse.Get(string.Format("WhseLink = {0}", warehouseID)).BranchID);
            }

        }

        #region Properties

        /// <summary>
        /// ID.
        /// </summary>
        public override Int32 ID
        {
            get { return Utils.TransitionIntDownCast(@record.idStockDetails); }
        }

        /// <summary>
        /// LongID.
        /// </summary>
        public override Int64 LongID
        {
            get { return @record.idStockDetails; }
        }

        /// <summary>
        /// The Branch ID.
        /// </summary>
        internal override int getBranchID()
        {
            return @record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            @record.BranchID = value;
        }

        /// <summary>
        /// The warehouse.
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                // Unlike the BinLocationContext getter, this does not check for a zero WhseID
                // before loading.
                if (warehouse == null)
                    warehouse = new Warehouse(@record.WhseID);
                return warehouse;
            }
        }

        /// <summary>
        /// Inventory Item of the warehouse stock.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                if (stockItem == null && @record.StockID != 0)
                    stockItem = new InventoryItem(@record.StockID);
                return stockItem;
            }
        }

        /// <summary>
        /// The quantity free.
        /// </summary>
        public double QtyFree
        {
            get
            {
                // Service items report Int32.MaxValue as free, because they hold no stock.
                if (this.InventoryItem.IsServiceItem)
                    return Int32.MaxValue;
                else
                    return this.Quantity.QtyOnHand - this.Quantity.QtyReserved - this.Quantity.QtyWIP;
            }
        }

        /// <summary>
        /// The group.
        /// </summary>
        public InventoryGroup Group
        {
            get
            {
                // With no group of its own at this warehouse, the item's group is returned. It is
                // not cached, so a later group change on the item is still seen.
                if (group == null)
                {
                    if (@record.GroupID != 0)
                        group = new InventoryGroup(@record.GroupID);
                    else
                        return this.InventoryItem.Group;
                }
                return group;
            }
            set
            {
                group = value;
                if (value == null)
                    @record.GroupID = 0;
                else
                    @record.GroupID = value.ID;
            }
        }

        /// <summary>
        /// The barcode.
        /// </summary>
        private Barcode DefaultBarCode
        {
            get
            {
                if (barCode == null)
                {
                    // A barcode read from the record is marked as the default one.
                    if (@record.BarcodeID > 0)
                    {
                        barCode = new Barcode(@record.BarcodeID);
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
                // A null value throws here, because its ID is read.
                @record.BarcodeID = value.ID;
            }
        }

        /// <summary>
        /// The item category.
        /// </summary>
        private ItemCategory ItemCategory
        {
            get
            {
                if (itemCategory == null)
                {
                    if (@record.ItemCategoryID > 0)
                    {
                        itemCategory = new ItemCategory(@record.ItemCategoryID);
                    }
                    else
                        return null;
                }
                return itemCategory;
            }
            set
            {
                itemCategory = value;
                // A null value throws here, because its ID is read.
                @record.ItemCategoryID = value.ID;
            }
        }

        /// <summary>
        /// The default invoicing taxtype to be applied.
        /// </summary>
        public TaxRate DefaultInvoicingTaxType
        {
            get
            {
                if (defaultInvTaxType == null)
                {
                    // A zero ID means no tax type is set, and the getter returns null without
                    // caching.
                    if (@record.TTInvID != 0)
                    {
                        defaultInvTaxType = new TaxRate(@record.TTInvID);
                    }
                    else
                        return null;
                }
                return defaultInvTaxType;
            }
            set
            {
                defaultInvTaxType = value;
                // Setting null clears the stored ID to 0.
                if (value == null)
                    @record.TTInvID = 0;
                else
                    @record.TTInvID = value.ID;
            }
        }


        /// <summary>
        /// The default credit note taxtype to be applied.
        /// </summary>
        public TaxRate DefaultCreditNoteTaxType
        {
            get
            {
                if (defaultCrnTaxType == null)
                {
                    if (@record.TTCrnID != 0)
                    {
                        defaultCrnTaxType = new TaxRate(@record.TTCrnID);
                    }
                    else
                        return null;
                }
                return defaultCrnTaxType;
            }
            set
            {
                defaultCrnTaxType = value;
                if (value == null)
                    @record.TTCrnID = 0;
                else
                    @record.TTCrnID = value.ID;
            }
        }

        /// <summary>
        /// The default goods received taxtype to be applied.
        /// </summary>
        public TaxRate DefaultGoodsReceivedTaxType
        {
            get
            {
                if (defaultGrvTaxType == null)
                {
                    if (@record.TTGrvID != 0)
                    {
                        defaultGrvTaxType = new TaxRate(@record.TTGrvID);
                    }
                    else
                        return null;
                }
                return defaultGrvTaxType;
            }
            set
            {
                defaultGrvTaxType = value;
                if (value == null)
                    @record.TTGrvID = 0;
                else
                    @record.TTGrvID = value.ID;
            }
        }

        /// <summary>
        /// The default return to supplier taxtype to be applied.
        /// </summary>
        public TaxRate DefaultReturnToSupplierTaxType
        {
            get
            {
                if (defaultRtsTaxType == null)
                {
                    if (@record.TTRtsID != 0)
                    {
                        defaultRtsTaxType = new TaxRate(@record.TTRtsID);
                    }
                    else
                        return null;
                }
                return defaultRtsTaxType;
            }
            set
            {
                defaultRtsTaxType = value;
                if (value == null)
                    @record.TTRtsID = 0;
                else
                    @record.TTRtsID = value.ID;
            }
        }

        /// <summary>
        /// The allow negative quantity flag.
        /// </summary>
        public bool AllowNegativeQty
        {
            get { return @record.AllowNegStock; }
        }

        /// <summary>Get the inventory item's unit cost for its  costing method set.
        /// 
        /// </summary>
        public double UnitCost
        {
            get { return GetUnitCostByMethod(this.InventoryItem.CostingMethod); }
        }

        /// <summary>
        /// The average unit cost.
        /// </summary>
        public double AverageUnitCost
        {
            get { return this.Cost.AverageUnitCost; }
        }

        /// <summary>
        /// The latest unit cost.
        /// </summary>
        public double LatestUnitCost
        {
            get { return this.Cost.LatestUnitCost; }
        }

        /// <summary>
        /// The lowest unit cost.
        /// </summary>
        public double LowestUnitCost
        {
            get { return this.Cost.LowestUnitCost; }
        }

        /// <summary>
        /// The highest unit cost.
        /// </summary>
        public double HighestUnitCost
        {
            get { return this.Cost.HighestUnitCost; }
        }

        /// <summary>
        /// The standard unit cost.
        /// </summary>
        public double StandardUnitCost
        {
            get { return this.Cost.StandardUnitCost; }
        }

        /// <summary>The Last Goods Received value for this item
        /// 
        /// </summary>
        public double LastGrvCost
        {
            get
            {
                // The setting is read afresh on each call, not taken from the value held in
                // isCostPerWarehouse.
                if (Evolution.Defaults.STDefaults.bCostPerWarehouse)
                    return this.Cost.LastGRVCost;
                else
                    return this.InventoryItem.LastGrvCost;
            }
            set
            {
                // Negative costs are rejected before the setting check, so they always throw.
                if (value < 0)
                    throw new EvolutionException("Last grv cost cannot be set to a negative value.");

                if (!Evolution.Defaults.STDefaults.bCostPerWarehouse)
                    throw new EvolutionException("Last grv cost cannot be set on the warehouse when cost per warehouse is disabled.");

                // This seeds or updates the warehouse cost rows, which are then written on save.
                this.InstantiateCostCollection(value);
            }
        }

        /// <summary>
        /// Track the inventory quantity changes.
        /// </summary>
        internal InventoryQtyCollection Quantity
        {
            get
            {
                if (quantityData == null)
                    quantityData = new InventoryQtyCollection(this.InventoryItem, this.Warehouse, (InventoryBin)null);
                return quantityData;
            }
        }

        /// <summary>
        /// Track the inventory cost changes.
        /// </summary>
        internal InventoryCostsCollection Cost
        {
            get
            {
                if (costData == null)
                    costData = new InventoryCostsCollection(this.InventoryItem, this.Warehouse);
                return costData;
            }
        }

        /// <summary>Gets the selling prices.
        /// 
        /// </summary>
        public SellingPriceCollection SellingPrices
        {
            get
            {
                if (sellingPrices == null)
                {
                    // This stays null if either the item or the warehouse is missing.
                    if (this.InventoryItem != null && this.Warehouse != null)
                        sellingPrices = new SellingPriceCollection(this.InventoryItem, this.Warehouse);
                }
                return sellingPrices;
            }
        }

        /// <summary>
        /// Track the barcodes at the inventory warehouse.
        /// </summary>
        public BarcodeCollection Barcode
        {
            get
            {
                if (barCodeData == null)
                    barCodeData = new BarcodeCollection(this.InventoryItem, this.Warehouse);
                return barCodeData;
            }
        }

        /// <summary>Obtain the inventory link collection maintained at the warehouse.
        /// 
        /// </summary>
        public InventoryLinkCollection LinkedSupplier
        {
            get
            {
                if (linkedSupplier == null)
                    linkedSupplier = new InventoryLinkCollection(this.InventoryItem, this.Warehouse);
                return linkedSupplier;
            }
        }

		/// <summary>Allows access to Bin Locations.
		/// 
		/// </summary>
		public BinLocationContextCollection MultipleBinLocations
		{
			get
			{
				// When the warehouse does not allow multiple bins, null is returned instead of
				// throwing. A warehouse with ID 0 skips the check.
				if (!Warehouse.AllowMultipleBins && Warehouse.ID > 0)
					return null;
				if (binLocationData == null)
                    binLocationData = new BinLocationContextCollection(this.InventoryItem, this.Warehouse);
				return binLocationData;
			}
		}

		/// <summary>Obtain a bin location which links stock to a bin o the warehouse.
		/// 
		/// </summary>
		/// <param name="binLocation">The bin location to obtain the bin location bin object with.</param>
		/// <returns>The bin location object for the provided bin location of the warehouse.</returns>
		internal BinLocationContext this[InventoryBin binLocation]
		{
			get
			{
				if (!Warehouse.AllowMultipleBins && Warehouse.ID > 0)
					throw new EvolutionException("Warehouse '{0}' does not allow for multiple bins.", Warehouse.Code);
				// A null bin returns the last context built, which may be null.
				if (binLocation != null)
                    binLocationContext = new BinLocationContext(this.InventoryItem, this.Warehouse, binLocation);
				return binLocationContext;
			}
		}

        /// <summary>Returns the linked bin locations to this warehouse.
        /// 
        /// </summary>
        /// <param name="binLocationID">The bin location ID.</param>
        /// <returns>Bin location object.</returns>
        internal BinLocationContext this[int binLocationID]
        {
            get
            {
                if (!Warehouse.AllowMultipleBins && Warehouse.ID > 0)
                    throw new EvolutionException("Warehouse '{0}' does not allow for multiple bins.", Warehouse.Code);
                // A zero ID returns the last context built, which may be null.
                if (binLocationID != 0)
                    binLocationContext = new BinLocationContext(this.InventoryItem, this.Warehouse.ID, binLocationID);
                return binLocationContext;
            }
        }

        /// <summary>Returns the stock cost based on costing method seleceted for the inventory item.
        /// 
        /// </summary>
        /// <param name="costingMethod">The costing method (WeightedAverage, Latest, Lowest Highest, Standard).</param>
        /// <returns>The cost.</returns>
        internal double GetUnitCostByMethod(InventoryCostingMethod costingMethod)
        {
            switch (costingMethod)
            {
                case InventoryCostingMethod.WeightedAverage:
                    return this.AverageUnitCost;
                case InventoryCostingMethod.Latest:
                    return this.LatestUnitCost;
                case InventoryCostingMethod.Lowest:
                    return this.LowestUnitCost;
                case InventoryCostingMethod.Highest:
                    return this.HighestUnitCost;
                case InventoryCostingMethod.Standard:
                    return this.StandardUnitCost;
                default:
                    // An unknown costing method gives a cost of 0.
                    return 0.0;
            }
        }

        /// <summary>
        /// The quantity on hand.
        /// </summary>
        public double QtyOnHand
        {
            get { return this.Quantity.QtyOnHand; }
        }

        /// <summary>
        /// The quantity on sales order.
        /// </summary>
        public double QtyOnSalesOrder
        {
            get { return this.Quantity.QtyOnSalesOrder; }
        }

        /// <summary>
        /// The quantity on purchase order.
        /// </summary>
        public double QtyOnPurchaseOrder
        {
            get { return this.Quantity.QtyOnPurchaseOrder; }
        }

        /// <summary>
        /// The quantity reserved.
        /// </summary>
        public double QtyReserved
        {
            get { return this.Quantity.QtyReserved; }
        }

        /// <summary>
        /// The quantity work in progess.
        /// </summary>
        public double QtyWIP
        {
            get { return this.Quantity.QtyWIP; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has not yet been issued.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTToIssue
        {
            get { return this.Quantity.QtyIBTToIssue; }
            internal set { this.Quantity.QtyIBTToIssue = value; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has not yet been received.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTToReceive
        {
            get { return this.Quantity.QtyIBTToReceive; }
            internal set { this.Quantity.QtyIBTToReceive = value; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has been issued.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTIssued
        {
            get { return this.Quantity.QtyIBTIssued; }
            internal set { this.Quantity.QtyIBTIssued = value; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has been received.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTReceived
        {
            get { return this.Quantity.QtyIBTReceived; }
            internal set { this.Quantity.QtyIBTReceived = value; }
        }

        /// <summary>Obtain the object X-Attribute value.
        /// 
        /// </summary>
        /// <returns>The x-attribute value for the object.</returns>
        public object xAttribute
        {
            get { return this.Quantity.xAttribute; }
        }

        /// <summary>
        /// The allow negative stock flag.
        /// </summary>
        public bool AllowNegativeStock
        {
            get { return @record.AllowNegStock; }
        }



        /// <summary>
        /// Checks the item pricing is set to use inventory level price,
        /// If the item pricing is not set, return true, 
        /// If it is set, and there are exceptions of prices at warehouse level,
        /// then return false
        /// </summary>
        public bool UseItemPricing
        {
            get { return this.ValidateItemPrice(); }
        }

        /// <summary>Finds out if the price of the item is on warehouse or inventory level
        /// 
        /// </summary>
        /// <returns>True if using inventory level price, false if using warehouse level price</returns>
        private bool ValidateItemPrice()
        {
            // default to true if item price is not set

            bool item = true;

            // This reads the property, so the warehouse is loaded when needed. With no warehouse,
            // item pricing is assumed.
            if (this.Warehouse == null)
                return item;

            // if it is using warehouse level price, use false
            if (SellingPrice.List(string.Format("iStockID = {0} and iWarehouseID = {1}", this.stockItem.ID, this.Warehouse.ID))?.Rows?.Count > 0)
                item = false;

            return item;
        }

        internal void AddWip(double qty)
        {
            this.@record.IncreaseValue("QtyJCWIP", qty);
        }

        /// <summary>
        /// The raw data of Stock Details record.
        /// </summary>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return this.@record.Fields; }
        }

        /// <summary>Gets the user fields.
        /// 
        /// </summary>
        public FieldCollection UserFields
        {
            get { return this.@record.UserFields; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Finds a stock detail ID from the Api using the criteria specified.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>Always 0.</returns>
        public static int Find(string criteria)
        {
            return 0;
        }

        /// <summary>
        /// Saves the current instance of the InventoryContext
        /// </summary>
        protected internal override void OnSave()
        {
            // Validation comes first, so a bad barcode or supplier setup stops the save before any
            // write.
            ValidateBarcode();
            ValidateLinkedSupplier();

            if (@record.idStockDetails == 0)
            {
                // Negative stock defaults are applied only to a new record.
                setDefaultAllowNegative();
                @record.StockID = this.stockItem.ID;
                RecordBase.RejectUnsaved(this.stockItem);

                // If a row for the same stock and warehouse already exists, it is updated instead
                // of inserting a duplicate.
                long ID = DBStockDetails.GetID(string.Format("StockID = {0} and WhseID = {1}", @record.StockID, @record.WhseID));
                if (ID != -1)
                {
                    @record.idStockDetails = ID;
                    @record.Update();
                }
                else
                {
                    @record.Insert();
                }
            }
            else
            {
                // Collections are saved only for an existing record. On the insert path, pending
                // child changes are not written.
                if (barCodeData != null && barCodeData.Count > 0)
                {
                    barCodeData.Save();
                    // The record's barcode link is reset to the collection's default after the
                    // barcodes are saved.
                    DefaultBarCode = new Barcode(barCodeData.FindDefault());
                }
                if (costData != null && costData.IsDirty)
                    costData.Save();
                if (quantityData != null && quantityData.Count > 0)
                    quantityData.Save();
                // Reading SellingPrices builds the collection if needed, so prices are saved
                // whenever the item and warehouse are present.
                if (SellingPrices != null)
                    this.SellingPrices.Save();
                // Reading LinkedSupplier builds the collection if needed, but it is saved only
                // when it holds entries.
                if (LinkedSupplier != null && LinkedSupplier.Count > 0)
                    this.LinkedSupplier.Save();
                if (binLocationData != null)
					this.binLocationData.Save();
                    
                // The details row is written after its child collections.
                @record.Update();
            }
        }

        /// <summary>
        /// Allows negative stock on the record when the inventory defaults allow negative quantities
        /// and allow negative stock by default.
        /// </summary>
        private void setDefaultAllowNegative()
        {
            if ( Evolution.Defaults.Inventory.AllowNegativeQty && Evolution.Defaults.Inventory.AllowNegStockDef)
                @record.AllowNegStock = true;
        }

        /// <summary>
        /// This method checks if a default barcode is set at the warehouse.
        /// </summary>
        private void ValidateBarcode()
        {
            // If there are barcodes, one of them must be the default.
            if (!Utils.IsNullOrEmpty(this.Barcode) && this.Barcode.Count > 0 && !this.Barcode.IsDefaultSet())
                throw new EvolutionException("No default barcode has been specified for inventory item '{0}' and warehouse '{1}'.", this.InventoryItem.Code, this.Warehouse.Code);
        }

        /// <summary>
        /// This method checks for prefered suppliers.
        /// </summary>
        private void ValidateLinkedSupplier()
        {
            string strItemCode = string.Empty;
            string strWhse = string.Empty;
            string strSuppName = string.Empty;

            // Only a non-empty supplier list is checked. It must have exactly one preferred
            // supplier and no repeated item link.
            if (!Utils.IsNullOrEmpty(this.LinkedSupplier))
            {
                if (!this.LinkedSupplier.IsDefaultSet())
                    throw new EvolutionException("No preferred supplier has been specified for inventory item '{0}' and warehouse '{1}'.", this.InventoryItem.Code, this.Warehouse.Code);

                if (!this.LinkedSupplier.ValidDefaultSet())
                    throw new EvolutionException("More than one preferred supplier has been specified for inventory item '{0}' and warehouse '{1}'.", this.InventoryItem.Code, this.Warehouse.Code);

                if (this.LinkedSupplier.IsItemDuplicated(out strItemCode, out strWhse, out strSuppName))
                    throw new EvolutionException("Inventory item : '{0}' and warehouse : '{1}' already linked to the supplier : '{2}'.", strItemCode, strWhse, strSuppName);
            }
        }

        /// <summary>
        /// This method sets the item's costs from the last grv cost
        /// </summary>
        /// <param name="lastGRVCost">The last grv cost value</param>
        private void InstantiateCostCollection(double lastGRVCost)
        {
            // With no cost rows yet, every cost type is seeded from the last GRV value. Example:
            // 12.5 sets all six costs to 12.5.
            if (this.Cost == null || this.Cost.IsEmpty())
            {
                if (costData == null)
                {
                    costData = new InventoryCostsCollection(this.InventoryItem, this.Warehouse);

                }

                InventoryCosts cost = new InventoryCosts(this.InventoryItem, this.Warehouse);
                cost.AverageUnitCost = cost.LatestUnitCost = cost.LowestUnitCost = cost.HighestUnitCost = cost.StandardUnitCost = cost.LastGRVCost = lastGRVCost;
                this.Cost.Add(cost);
            }
            else
                this.Cost.LastGRVCost = lastGRVCost;


            // The collection is marked dirty so that OnSave writes it.
            this.Cost.IsDirty = true;
        }

        /// <summary>
        /// This method initiates the barcode collection.
        /// </summary>
        private void InstantiateBarCodeCollection()
        {
            if (barCodeData == null)
                barCodeData = new BarcodeCollection(this.InventoryItem, this.Warehouse);
        }

        /// <summary>
        /// Listing query for the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>A collection of inventory items.</returns>
        public static DataTable List(string criteria)
        {
            return DBStockDetails.List(string.Empty, criteria);
        }

        /// <summary>Listing query for the specified criteria with additional join clause.
        /// 
        /// </summary>
        /// <param name="joins">The additional join clause.</param>
        /// <param name="criteria">The criteria.</param>
        /// <returns>A collection of stock objects.</returns>
        public static DataTable List(string joins, string criteria)
        {
            return DBStockDetails.List(joins, criteria);
        }

        #endregion
    }
}
