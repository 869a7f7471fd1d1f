using System.Runtime.InteropServices;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represents the selling price of a stock item in Evolution.  Normally, this is obtained
	/// through an InventoryItem object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class SellingPrice
	{
		PriceList priceList;
		InventoryItem stockItem;
		Warehouse warehouse;
		TaxRate defaultInvTax;
		internal DBPriceListPrices record = new DBPriceListPrices();

		internal SellingPrice(InventoryItem stockItem, Warehouse warehouse, PriceList priceList)
		{
			this.stockItem = stockItem;
			this.record.iStockID = stockItem.ID;

			this.warehouse = warehouse;
			// A null warehouse is recorded as 0.
			this.record.iWarehouseID = (warehouse != null ? warehouse.ID : 0);

			this.priceList = priceList;
			this.record.iPriceListNameID = priceList.ID;

			// Loaded here so tax can still be applied when the stock item has no invoicing tax
			// type of its own.
			defaultInvTax = new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
			this.xAttribute = string.Empty;
		}

		internal SellingPrice(long id)
		{
			this.record.Get(id);
		}

		/// <summary>
		/// The unique internal identifier in Evolution for this selling price.
		/// </summary>
		public int ID { get { return Utils.TransitionIntDownCast(this.record.IDPriceListPrices); } }
		public long LongID { get { return this.record.IDPriceListPrices; } }

		/// <summary>
		/// The price list to which this selling price belongs.
		/// </summary>
		public PriceList PriceList
		{
			get
			{
				// Lazy loads: an ID of 0 means no link, so the getter returns null rather than
				// loading.
				if (priceList == null && this.record.iPriceListNameID != 0)
				{
					priceList = new PriceList(this.record.iPriceListNameID);
				}

				return priceList;
			}
		}

		/// <summary>
		/// The stock item to which this selling price belongs.
		/// </summary>
		public InventoryItem StockItem
		{
			get
			{
				if (stockItem == null && this.record.iStockID != 0)
				{
					stockItem = new InventoryItem(this.record.iStockID);
				}

				return stockItem;
			}
		}

		public Warehouse Warehouse
		{
			get
			{
				if (warehouse == null && this.record.iWarehouseID != 0)
				{
					warehouse = new Warehouse(this.record.iWarehouseID);
				}

				return warehouse;
			}
		}

		
		/// <summary>
		/// The selling price excluding tax (VAT).
		/// </summary>
		public double PriceExcl
		{
			get
			{
				if (this.record.bUseMarkup)
				{
					// Markup mode ignores the stored excluding price and recomputes from the
					// current cost, so the result follows cost changes. Example: cost 80 with a
					// 25% markup gives 80 * 1.25 = 100.
					return this.StockItem.GetUnitCostByMethod(this.MarkupCostingMethod) * (1.0 + this.record.fMarkupRate / 100.0);
				}

				return this.record.fExclPrice;
			}
			set
			{
				// Setting a fixed price keeps both stored amounts in step and leaves markup mode,
				// clearing the rate so a later read does not fall back to cost.
				this.record.fExclPrice = value;
				this.record.fInclPrice = addVat(value);
				this.record.bUseMarkup = false;
				this.record.fMarkupRate = 0.0;
			}
		}

		/// <summary>
		/// The selling price including tax (VAT).
		/// </summary>
		public double PriceIncl
		{
			get
			{
				if (this.record.bUseMarkup)
				{
					// In markup mode this adds tax to the cost-based amount PriceExcl returns,
					// so the two stay in step.
					return addVat(this.PriceExcl);
				}

				return this.record.fInclPrice;
			}
			set
			{
				this.record.fInclPrice = value;
				// The excluding amount is derived by dividing out the rate. Example: 114 incl at
				// 14% gives 114 / 1.14 = 100.
				this.record.fExclPrice = removeVat(value);
				this.record.bUseMarkup = false;
				this.record.fMarkupRate = 0.0;
			}
		}

		/// <summary>
		/// Calculates a selling price based on a markup percentage of a cost price.  The markup
		/// percentage is not a straightforward profit percentage.  For example, to calculate a 20%
		/// gross profit over a cost price of P, set the markup percentage to 25%.  (If you set
		/// the markup to 20%, you will actually have a 16.67% gross profit.)
		/// 
		/// When retrieving this property, Evolution will calculate an excluding selling price by
		/// adding this percentage to the current cost price of the item.  The cost price is
		/// determined by the MarkupCostingMethod property.  Please note that this calculation
		/// does not factor into account any volume discounts or quantity pricing.
		///
		/// When setting MarkupPercentage, a SellingPrice object is put into "markup mode."  A selling
		/// price in  markup mode will always calculate its prices based on a percentage of StockItem.CostPrice.
		/// Even if the cost price of the stock item changes, the selling prices in the pricelist
		/// will automatically be updated.
		/// 
		/// Note that the markup applies ONLY to the selling price in question.  MarkupPercentage
		/// is not the "global" setting on Evolution's Price List Maintenance window.  The global markup
		/// is used only to calculate new selling prices for new stock items.  In the same way that
		/// the user can enter a new selling price on the Price List Maintenance window, the API client
		/// can set the prices based on markup % of any selling price that it needs.
		/// </summary>
		public double MarkupPercentage
		{
			get
			{
				return this.record.fMarkupRate;
			}
			set
			{
				this.record.fMarkupRate = value;
				// Any assignment, even zero, switches to markup mode; only setting PriceExcl or
				// PriceIncl switches it off.
				this.record.bUseMarkup = true;
			}
		}


		/// <summary>
		/// For those SellingPrice objects that are set to markup mode, this property
		/// indicates which costing method (LastCost, etc.) is used to calculate the
		/// underlying cost of the stock item.  Please note that the result of
		/// StockItem.GetUnitCostByMethod() is the result returned when this selling
		/// price has its MarkupCostingMethod set to Default.
		/// </summary>
		public InventoryCostingMethod MarkupCostingMethod
		{
			get { return (InventoryCostingMethod)(this.record.iMarkupOnCost); }
			set { this.record.iMarkupOnCost = (int)value; }
		}


		/// <summary>
		/// Undocumented internal API
		/// </summary>
		internal object xAttribute
		{
			get { return this.record.xAttribute; }
			set { this.record.xAttribute = value; }
		}


		/// <summary>
		/// Saves the selling price in Evolution.  A PriceList and StockItem must be
		/// specified before calling this method.
		/// </summary>
		public void Save()
		{
			if (this.PriceList == null || this.PriceList.ID == 0)
			{
				throw new EvolutionException("A selling price cannot be saved without being associated with a saved price list");
			}
			// Reads the priceList field, which the PriceList getter above has just loaded when
			// only an ID was stored.
			this.record.iPriceListNameID = priceList.ID;

			if (this.StockItem == null || this.StockItem.ID == 0)
			{
				throw new EvolutionException("A selling price cannot be saved without being associated with a saved stock item");
			}
			this.record.iStockID = this.StockItem.ID;

			// A missing warehouse is stored as 0, the same value the constructor uses for a price
			// that applies to no particular warehouse.
			this.record.iWarehouseID = (this.Warehouse != null ? this.Warehouse.ID : 0);

			// An ID of 0 means the row has never been saved, so it is inserted; otherwise the
			// existing row is updated.
			if (this.record.IDPriceListPrices == 0)
			{
				this.record.Insert();
			}
			else
			{
				this.record.Update();
			}
		}

		/// <summary>
		/// Completely removes the SellingPrice (this currently doesn't mark it as deleted, as
		/// it is not considered as important to Evolution as a whole as most other objects)
		/// </summary>
		internal void DeleteFinal()
		{
			this.record.Delete();
		}

		/// <summary>
		/// Adds tax to an excluding amount using the invoicing tax type of the Stock Item.  It normally
		/// makes for more sense to use SellingPrice.StockItem.DefaultInvoicingTaxType.Rate.
		/// However, for many systems, their StockItems would ALL be set to 0, so in those
		/// cases, this method will fall back to the Default VAT percentage set on the
		/// Inventory Defaults panel of Settings.
		/// </summary>
		private double addVat(double exclAmt)
		{
			if (this.StockItem.DefaultInvoicingTaxType != null)
			{
				// This reads the stockItem field directly; it is filled by the StockItem getter
				// called on the line above.
				return exclAmt * (1.0 + stockItem.DefaultInvoicingTaxType.Rate / 100.0);
			}
			else if (defaultInvTax != null)
			{
				// Falls back to the default invoicing tax type, which only the first constructor
				// loads; an instance made from an ID has no fallback.
				return exclAmt * (1.0 + defaultInvTax.Rate / 100.0);
			}

			// With no tax type at all the amount passes through unchanged, so excluding and
			// including prices are equal.
			return exclAmt;
		}

		private double removeVat(double inclAmt)
		{
			if (this.StockItem.DefaultInvoicingTaxType != null)
			{
				return inclAmt / (1.0 + stockItem.DefaultInvoicingTaxType.Rate / 100.0);
			}
			else if (defaultInvTax != null)
			{
				return inclAmt / (1.0 + defaultInvTax.Rate / 100.0);
			}

			return inclAmt;
		}
		
		
		/// <summary>
		/// Lists all SellingPrice rows in the database using the specified criteria.
		/// </summary>
		public static System.Data.DataTable List(string criteria)
		{
			return DBPriceListPrices.List("", criteria);
		}

		/// <summary>
		/// Lists all SellingPrice rows in the database for one price list ID
		/// </summary>
		public static DataTable ListByPriceListID(int id)
		{
			// The ID is an int formatted into the criteria, so only a number can reach the filter
			// text.
			return DBPriceListPrices.List("", "iPriceListNameID = " + id.ToString());
		}

		/// <summary>
		/// Lists all prices rows in the database for one stock item ID
		/// </summary>
		public static DataTable ListByStockItemID(int id)
		{
			// Results are ordered by price list.
			return DBPriceListPrices.List("", "iStockID = " + id.ToString(), "core.iPriceListNameID");
		}

		public static DataTable ListByStockItemAndWarehouseID(int stockID, int warehouseID)
		{
			return DBPriceListPrices.List("", string.Format("iStockID = {0} AND iWarehouseID = {1}", stockID, warehouseID), "core.iPriceListNameID");
		}
	

internal SellingPrice Clone()
	{
// MemberwiseClone shares the linked price list, item, warehouse and tax objects; only the record
// is copied so edits to the clone do not reach this instance's row data.
SellingPrice c = (SellingPrice)MemberwiseClone();
		c.record = (DBPriceListPrices)this.record.Clone();
		return c;
	}
	}
}
