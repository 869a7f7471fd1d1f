/*
 * Wraps one DBPriceListPrices row and exposes it over COM, keeping the price list, stock item and
 * warehouse as objects that are either passed in or loaded lazily from the IDs held in the row.
 * The price setters write both the exclusive and inclusive amounts, converting with the item's
 * invoicing tax type or the default inventory tax. Setting a markup switches the exclusive getter
 * to a cost-based price. Save copies the parent IDs back into the row and then inserts or updates
 * it.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SellingPrice
    {
        private PriceList priceList;
        private InventoryItem stockItem;
        private Warehouse warehouse;
        private TaxRate defaultInvTax;

        // auto-instantiate
        internal Internal.Database.DBPriceListPrices record = new Internal.Database.DBPriceListPrices();

        /// <summary>
        /// The stock item and price list must not be null, because their IDs are read directly; a
        /// null warehouse is stored as ID 0.
        /// </summary>
        internal SellingPrice(InventoryItem stockItem, Warehouse warehouse, PriceList priceList)
        {
            this.stockItem = stockItem;
            record.iStockID = stockItem.ID;
            this.warehouse = warehouse;
            record.iWarehouseID = (warehouse != null ? warehouse.ID : 0);
            this.priceList = priceList;
            record.iPriceListNameID = priceList.ID;

            this.defaultInvTax = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
	    this.xAttribute = string.Empty;
        }

        /// <summary>
        /// Loads an existing row; the parent fields stay null until a property loads them, and
        /// defaultInvTax stays null, so VAT falls back only to the item's own tax type.
        /// </summary>
        internal SellingPrice(long id)
        {
            record.Get(id);
        }

        #region PUBLIC METHODS

        public int ID
        {
            // Narrows the long row ID to int; LongID returns the full value.
            get { return Utils.TransitionIntDownCast(record.IDPriceListPrices); }
        }

	public long LongID
	{
		get { return record.IDPriceListPrices; }
	}

        public PriceList PriceList
        {
            get
            {
                // Loads the price list once from its stored ID; an ID of 0 leaves the property
                // null.
                if (priceList == null)
                    if (record.iPriceListNameID != 0) priceList = new PriceList(record.iPriceListNameID);
                return priceList;
            }
        }

        public InventoryItem StockItem
        {
            get
            {
                if (stockItem == null)
                    if (record.iStockID != 0) stockItem = new InventoryItem(record.iStockID);
                return stockItem;
            }
        }

        public Warehouse Warehouse
        {
            get
            {
                if (warehouse == null)
                    if (record.iWarehouseID != 0) warehouse = new Warehouse(record.iWarehouseID);
                return warehouse;
            }
        }

        public double PriceExcl
        {
            get
            {
                // In markup mode the stored exclusive price is ignored: for example, a unit cost
                // of 50 with a 20 percent markup gives 50 × 1.2 = 60.
                if (record.bUseMarkup)
                    return StockItem.GetUnitCostByMethod(MarkupCostingMethod) * (1.0 + record.fMarkupRate / 100.0);
                else
                    return record.fExclPrice;
            }
            set
            {
                // For example, 100 exclusive at a 15 percent rate stores 115 inclusive, and
                // clearing the markup makes the getters return the stored amounts.
                record.fExclPrice = value;
                record.fInclPrice = addVat(value);
                record.bUseMarkup = false;
                record.fMarkupRate = 0.0;
            }
        }

        public double PriceIncl
        {
            get
            {
                if (record.bUseMarkup)
                    return addVat(PriceExcl);
                else
                    return record.fInclPrice;
            }
            set
            {
                record.fInclPrice = value;
                // This is the inverse of the exclusive setter, so 115 inclusive at 15 percent
                // stores 100 exclusive.
                record.fExclPrice = removeVat(value);
                record.bUseMarkup = false;
                record.fMarkupRate = 0.0;
            }
        }

        public double MarkupPercentage
        {
            get { return record.fMarkupRate; }
            // Any assignment, even 0, turns markup mode on, and MarkupCostingMethod picks the cost
            // passed to GetUnitCostByMethod.
            set { record.fMarkupRate = value; record.bUseMarkup = true; }
        }

        public InventoryCostingMethod MarkupCostingMethod
        {
            get { return (InventoryCostingMethod)record.iMarkupOnCost; }
            set { record.iMarkupOnCost = (int)value; }
        }

	internal object xAttribute
	{
		get { return record.xAttribute; }
		set { record.xAttribute = value; }
	}

	#endregion

        #region INTERNAL METHODS

        public void Save()
        {
            // is the parent object unsaved?
            if (PriceList == null || PriceList.ID == 0)
                throw new EvolutionException("A selling price cannot be saved without being associated with a saved price list");
            // Reads the field directly, which the PriceList getter on the line above has already
            // filled.
            record.iPriceListNameID = priceList.ID;
            // is the parent object unsaved?
            if (StockItem == null || StockItem.ID == 0)
                throw new EvolutionException("A selling price cannot be saved without being associated with a saved stock item");
            record.iStockID = StockItem.ID;
            // A missing warehouse is saved as ID 0.
            record.iWarehouseID = (this.Warehouse != null ? this.Warehouse.ID : 0);

            // save the bas transaction record
            if (record.IDPriceListPrices == 0)
                record.Insert();
            else
                record.Update();
        }

        internal void DeleteFinal()
        {
            record.Delete();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// The rate comes first from the item's invoicing tax type, then from the default inventory
        /// tax, and the amount is returned unchanged if neither exists.
        /// </summary>
        private double addVat(double exclAmt)
        {
            if (StockItem.DefaultInvoicingTaxType != null)
                return exclAmt * (1.0 + stockItem.DefaultInvoicingTaxType.Rate / 100.0);
            else if (defaultInvTax != null)
                return exclAmt * (1.0 + defaultInvTax.Rate / 100.0);
            else
                return exclAmt;
        }
        private double removeVat(double inclAmt)
        {
            if (StockItem.DefaultInvoicingTaxType != null)
                return inclAmt / (1.0 + stockItem.DefaultInvoicingTaxType.Rate / 100.0);
            else if (defaultInvTax != null)
                return inclAmt / (1.0 + defaultInvTax.Rate / 100.0);
            else
                return inclAmt;
        }

        #endregion

        public static DataTable List(string criteria)
        {
            return Internal.Database.DBPriceListPrices.List("", criteria);
        }

        public static DataTable ListByPriceListID(int id)
        {
            // The ID is an int, so it is concatenated into the filter without quoting.
            return Internal.Database.DBPriceListPrices.List("", "iPriceListNameID = " + id.ToString());
        }
        public static DataTable ListByStockItemID(int id)
        {
            // Sorts the results by price list ID.
            return Internal.Database.DBPriceListPrices.List("", "iStockID = " + id.ToString(), "core.iPriceListNameID");
        }

        public static DataTable ListByStockItemAndWarehouseID(int stockID, int warehouseID)
        {
            return Internal.Database.DBPriceListPrices.List("", $"iStockID = {stockID} AND iWarehouseID = {warehouseID}", "core.iPriceListNameID");
        }

        internal SellingPrice Clone()
        {
            // MemberwiseClone shares the parent object references, so the copy gets its own record
            // object from record.Clone instead of the same reference.
            SellingPrice c = (SellingPrice)this.MemberwiseClone();
            c.record = (Internal.Database.DBPriceListPrices)this.record.Clone();
            return c;
        }
    }
}
