using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using System.ComponentModel;

namespace SyreTra
{
	/// <summary>
	/// A detail (line) segment of either a <see cref="OrderBase">quote, sales order or purchase order</see> or 
	/// an <see cref="InventoryDocument">inventory document</see>.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class OrderDetail : BranchedRecordBase
	{
		// Storage
		internal Internal.Database.DBInvoiceLines record = new Internal.Database.DBInvoiceLines();
		protected internal OrderBase document;
		private static readonly Internal.Database.InvoiceLinesUpdateOnSOPO updateSOPOQty = new Internal.Database.InvoiceLinesUpdateOnSOPO();
		private OrderDetail originalDetailLine;
		private InventoryItem inventoryItem;
		private GLAccount glAccount;
		private WarehouseContext warehouseContext;
		private TaxRate taxType;
		private SerialNumberCollection serialNumbers;
		internal OrderLineDetailCollection lineDetail;
		internal TaxMode taxMode;
		private Unit unit;
		private Lot lot;
		private GLAccount ovrSalesAccount;
		private GLAccount ovrCoSAccount;
		private GLAccount ovrStockAccount;
		private SalesRepresentative salesRep;
		private Project project;
		internal bool TaxOverride;
		private Double totalTaxRaw;
		private Double totalTaxForeignRaw;
		internal Boolean LocalValueSet = true;

		// Unit prices in this class serve to retain the original values prior rounding to 2 decimals.  This is necessary for selling prices like 3.31 * 1.14, for example.
		private Boolean sellingPriceIsForeign;
		private Boolean sellingPriceIsLocal;
		private Boolean sellingPriceChanging;
		private Boolean sellingPriceChangingForeign;
		private Double unitSellingPriceIncl;
		private Double unitSellingPriceExcl;
		private Double unitSellingPriceInclForeign;
		private Double unitSellingPriceExclForeign;

		// Used to keep track of where order was reserved from
		internal Int32 initInventoryItemID;
		internal Int32 initWarehouseID;
		private Int32 initLotID;
		private Int32 initBinLocationID;
		private Double initQtyOrder;
		private Double initQtyReserve;

		/// <summary>Gets or sets whether the order detail line is currently being loaded from the database.</summary>
		/// <value>
		/// <para><b>True</b> if the order detail line is currently being loaded from the database.</para>
		/// <para><b>False</b> otherwise. (Default)</para>
		/// </value>
		internal Boolean IsLoading { get; set; }
		internal Double DiscountAdjustment { get; set; }
		internal Double DiscountAdjustmentForeign { get; set; }
		internal Boolean UseAttributeQtyMethod { get; set; }
		internal Boolean UseQtyMatrixEntry { get; set; }

		#region Constructors, Initialise & Clone
		/// <summary>
		/// Constructs an empty, uninitialised <b>OrderDetail</b> object.
		/// </summary>
		public OrderDetail() { Initialise(); }

		/// <summary>
		/// Constructs an empty, uninitialised <b>OrderDetail</b> object having the specified
		/// <see cref="TaxMode">tax mode</see>.
		/// </summary>
		/// <param name="taxMode">The tax mode of the order detail line.</param>
		private OrderDetail(TaxMode taxMode) : this() { this.taxMode = taxMode; }

		/// <summary>
		/// Constructs the <b>OrderDetail</b> object with an assigned inventory item and quantity.
		/// </summary>
		/// <param name="item">An existing inventory stock code (item).</param>
		/// <param name="warehouseCode">A warehouse code (optional).</param>
		/// <param name="quantity">An order quantity.</param>
		/// <param name="price">A unit selling or purchase price.</param>
		/// <param name="taxMode">A tax mode.</param>
		public OrderDetail(InventoryItem item, String warehouseCode, Double quantity, Double price, TaxMode taxMode) : this()
		{
			this.TaxMode = taxMode;
			this.InventoryItem = item;
			this.Quantity = quantity;

			// Assign warehouse if supplied
			if (warehouseCode != String.Empty) {
				// Single quotes in the code are doubled before it is put into the filter string.
				this.WarehouseContext = item.WarehouseContexts[Warehouse.Find(String.Format("code = '{0}'", (warehouseCode ?? String.Empty).Replace("'", "''")))];
			}

			// Set unit selling price
			this.UnitSellingPrice = price;
		}

		/// <summary>
		/// Constructs the <b>OrderDetail</b> object with an assigned inventory item and quantity.
		/// </summary>
		/// <param name="item">An existing inventory stock code (item).</param>
		/// <param name="warehouseCode">A warehouse code (optional).</param>
		/// <param name="quantity">An order quantity.</param>
		/// <param name="price">A unit selling or purchase price.</param>
		public OrderDetail(InventoryItem item, String warehouseCode, Double quantity, Double price) : this(item, warehouseCode, quantity, price, OrderBase.DefaultTaxMode) { }

		/// <summary>
		/// Constructs the <b>OrderDetail</b> object with an assigned inentory item and quantity.
		/// If the inventory item is a warehouse type item, the last-used or, alternatively, default warehouse will be
		/// assigned to the line detail.
		/// </summary>
		/// <param name="item">An existing stock code (item).</param>
		/// <param name="quantity">An order quantity.</param>
		/// <param name="price">A unit selling or purchase price.</param>
		public OrderDetail(InventoryItem item, Double quantity, Double price) : this(item, String.Empty, quantity, price) { }

		/// <summary>
		/// Constructs the <b>OrderDetail</b> object with an assigned inentory item and quantity.
		/// If the inventory item is a warehouse type item, the last-used or, alternatively, default warehouse will be
		/// assigned to the line detail.
		/// </summary>
		/// <param name="item">An existing stock code (item).</param>
		/// <param name="quantity">An order quantity.</param>
		/// <param name="price">A unit selling or purchase price.</param>
		/// <param name="taxMode">A tax mode.</param>
		public OrderDetail(InventoryItem item, Double quantity, Double price, TaxMode taxMode) : this(item, String.Empty, quantity, price, taxMode) { }

		/// <summary>
		/// Constructs the <b>OrderDetail</b> object with an assigned inventory item and quantity.
		/// </summary>
		/// <param name="itemCode">An existing stock code (item) code.</param>
		/// <param name="quantity">An order quantity.</param>
		/// <param name="price">A unit selling or purchase price.</param>
		public OrderDetail(String itemCode, Double quantity, Double price) : this(new InventoryItem(itemCode), quantity, price) { }

		/// <summary>
		/// Constructs the <b>OrderDetail</b> object using an existing line ID.
		/// </summary>
		/// <param name="id">An order line ID that exists in the underlying table.</param>
		public OrderDetail(Int64 id)
		{
			// The initial quantities and IDs record where stock was reserved when the line was
			// loaded, so DeleteFinal can reverse exactly that reservation.
			record.Get(id);
			initQtyOrder = this.Outstanding;
			initQtyReserve = this.Reserved;
			initInventoryItemID = record.iStockCodeID;
			initWarehouseID = record.iWarehouseID;

			SetWarehouseContext();
			lineDetail = new OrderLineDetailCollection(this);
			serialNumbers = new SerialNumberCollection(this);
		}

		private void SetWarehouseContext()
		{
			// A zero warehouse ID means the line was saved without a warehouse, so no context is
			// built.
			if (initWarehouseID > 0)
			{
				Warehouse warehouse = new Warehouse(initWarehouseID);
				this.WarehouseContext = this.InventoryItem.SetWarehouseContexts(warehouse);
			}
		}

		private void CascadeBinLocation()
		{
			// Header changes are copied to the single line detail only while nothing of it has
			// been processed.
			if (LineDetail != null && !LineDetail.IsEmpty() && LineDetail.Single.Processed == 0)
			{
				LineDetail.Single.BinLocation = BinLocation;
			}
		}

		private void CascadeLot()
		{
			if (LineDetail != null && !LineDetail.IsEmpty() && LineDetail.Single.Processed == 0)
			{
				LineDetail.Single.Lot = Lot;
			}
		}

		private void CascadeUnit()
		{
			if (LineDetail != null && !LineDetail.IsEmpty() && LineDetail.Single.Processed == 0)
			{
				LineDetail.Single.Unit = Unit;
			}
		}

		internal void SetDefaultUnit()
		{
			// Only default the unit off the configured item's units if the unit of the order detail is not defined by the user.
			if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit == null && document != null)
			{
				// Sales documents use the item's default selling unit.
				if ((document is SalesOrder || document is CreditNote) && this.InventoryItem.DefaultSellingUnit != null)
				{
					Unit = this.InventoryItem.DefaultSellingUnit;
				}
				// Purchase documents use the item's default purchase unit.
				else if ((document is PurchaseOrder || document is ReturnToSupplier) && this.InventoryItem.DefaultPurchaseUnit != null)
				{
					Unit = this.InventoryItem.DefaultPurchaseUnit;
				}

				// Otherwise fall back to the stocking unit.
				if (Unit == null)
				{
					Unit = this.InventoryItem.StockingUnit;
				}
			}
		}

		private static Double BaseUnitQuantity(Int32 baseUnitID, Int32 conversionUnitID)
		{
			UnitConversion uc = new UnitConversion(baseUnitID, conversionUnitID);
			if (uc != null)
			{
				if (uc.BaseUnitID == baseUnitID)
				{
					// The smaller of the two conversion quantities is returned, whichever side the
					// base unit is on. For example, a conversion of 1 against 12 yields 1.
					return (uc.BaseQuantity < uc.ConversionQuantity) ? uc.BaseQuantity : uc.ConversionQuantity;
				}
				else
				{
					return (uc.BaseQuantity > uc.ConversionQuantity) ? uc.ConversionQuantity : uc.BaseQuantity;
				}
			}

			return 0;
		}

		/// <summary>
		/// Necessary when including an InventoryItem as part of of a pastel database record, since when getting the initial reserved quantity, all we have to go on is the initial column values when this order detail is opened.
		/// </summary>
		internal void resetInitQty()
		{
			// With the initial quantities zeroed, a later delete or save reverses nothing.
			// SetDocument does this for quotes, which reserve no stock.
			initQtyOrder = initQtyReserve = 0;
			LineDetail.Single.initQtyOrder = 0;
			LineDetail.Single.initQtyReserve = 0;
		}

		private void updateToProcessQty()
		{
			// Complete processing is enforced.
			if (document != null && document.IsPartialProcessingAllowed == false)
			{
				// Return of the document is not finalised (i.e. not loading or processing).
				if (document.IsProcessing || document.IsLoading)
				{
					return;
				}

				// Decumulative update.
				if (ToProcess != Quantity)
				{
					ToProcess = Quantity;
				}

				// Decumulative update of line details.
				if (LineDetail != null && !LineDetail.IsEmpty() && LineDetail.Single.ToProcess != LineDetail.Single.Quantity)
				{
					LineDetail.Single.ToProcess = LineDetail.Single.Quantity;
				}
			}
		}

		private Boolean ZeroToProcess()
		{
			if (ToProcess.Equals(0))
			{
				record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
				if (LineDetail != null && !LineDetail.IsEmpty())
				{
					LineDetail.Single.record.fldQtyLastProcess = 0;
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		private void SetToProcessValue(Double value)
		{
			ToProcess = value;
			if (LineDetail != null && !LineDetail.IsEmpty())
			{
				LineDetail.Single.ToProcess = value;
			}
		}

		internal void UpdateProcessed()
		{
			// Update processed totals
			record.fQtyProcessed += (record.fQtyLastProcess = ToProcess);
			record.fQtyProcessedUR += (record.fQtyLastProcess = ToProcess);
			record.fQtyLastProcessUR = record.fQtyLastProcess = ToProcess;

			if (record.fQtyReserved > 0)
			{
				// Processing consumes the reservation, but never more than is reserved. For
				// example, 5 reserved and 8 processed lowers the reservation by 5, to 0.
				record.fQtyReserved -= Math.Min(ToProcess, Reserved);
				record.fQtyReservedUR -= Math.Min(ToProcess, Reserved);
			}

			if (LineDetail != null && !LineDetail.IsEmpty())
			{
				LineDetail.Single.record.fldQtyProcessed += LineDetail.Single.record.fldQtyLastProcess = LineDetail.Single.ToProcess;
				if (LineDetail.Single.record.fldQtyReserved > 0)
				{
					LineDetail.Single.record.fldQtyReserved -= Math.Min(LineDetail.Single.ToProcess, LineDetail.Single.Reserved);
				}
			}

			// Update processed amounts
			record.fQtyProcessedLineTotExcl += (record.fQtyLastProcessLineTotExcl = TotalToProcessExcl);
			record.fQtyProcessedLineTotExclForeign += (record.fQtyLastProcessLineTotExclForeign = TotalToProcessExclForeign);
			record.fQtyProcessedLineTaxAmount += (record.fQtyLastProcessLineTaxAmount = TotalToProcessTax);
			record.fQtyProcessedLineTaxAmountForeign += (record.fQtyLastProcessLineTaxAmountForeign = TotalToProcessTaxForeign);
			record.fQtyProcessedLineTotIncl += (record.fQtyLastProcessLineTotIncl = TotalToProcessIncl);
			record.fQtyProcessedLineTotInclForeign += (record.fQtyLastProcessLineTotInclForeign = TotalToProcessInclForeign);

			//Update tax rate
			if (record.fQtyLastProcessLineTotExcl == 0)
			{
				if (TaxType != null) record.fTaxRate = TaxType.Rate;
				else record.fTaxRate = 0;
			}
			else if (TotalToProcessExclRaw == 0)
			{
				record.fTaxRate = 0;
			}
			else
			{
				// The effective rate is computed from the unrounded to-process amounts so that
				// rounding does not skew it. For example, 4.50 tax on 30.00 gives 15.00.
				record.fTaxRate = Utils.CurrencyRound(TotalToProcessTaxRaw / TotalToProcessExclRaw * 100);
			}

			// update processed amounts without discount
			record.fQtyProcessedLineTotExclNoDisc += (record.fQtyLastProcessLineTotExclNoDisc = TotalToProcessExclBeforeDiscount);
			record.fQtyProcessedLineTotExclNoDiscForeign += (record.fQtyLastProcessLineTotExclNoDiscForeign = TotalToProcessExclBeforeDiscountForeign);
			record.fQtyProcessedLineTaxAmountNoDisc += (record.fQtyLastProcessLineTaxAmountNoDisc = TotalToProcessTaxBeforeDiscount);
			record.fQtyProcessedLineTaxAmountNoDiscForeign += (record.fQtyLastProcessLineTaxAmountNoDiscForeign = TotalToProcessTaxBeforeDiscountForeign);
			record.fQtyProcessedLineTotInclNoDisc += (record.fQtyLastProcessLineTotInclNoDisc = TotalToProcessInclBeforeDiscount);
			record.fQtyProcessedLineTotInclNoDiscForeign += (record.fQtyLastProcessLineTotInclNoDiscForeign = TotalToProcessInclBeforeDiscountForeign);
		}

		internal void ResetProcessed()
		{
			record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
			record.fQtyProcessedUR = record.fQtyProcessed = 0;
			record.fQtyReservedUR = record.fQtyReserved = 0;
			if (LineDetail != null && !LineDetail.IsEmpty())
			{
				LineDetail.Single.record.fldQtyLastProcess = LineDetail.Single.record.fldQtyProcessed = 0;
				LineDetail.Single.record.fldQtyReserved = 0;
			}

			record.fQtyLastProcessLineTotExcl = record.fQtyProcessedLineTotExcl = 0;
			record.fQtyLastProcessLineTotExclForeign = record.fQtyProcessedLineTotExclForeign = 0;
			record.fQtyLastProcessLineTaxAmount = record.fQtyProcessedLineTaxAmount = 0;
			record.fQtyLastProcessLineTaxAmountForeign = record.fQtyProcessedLineTaxAmountForeign = 0;
			record.fQtyLastProcessLineTotIncl = record.fQtyProcessedLineTotIncl = 0;
			record.fQtyLastProcessLineTotInclForeign = record.fQtyProcessedLineTotInclForeign = 0;
			if (TaxType != null && !TaxOverride) record.fTaxRate = TaxType.Rate;
			else if (!TaxOverride) record.fTaxRate = 0;

			// totals with no discount
			record.fQtyLastProcessLineTotExclNoDisc = record.fQtyProcessedLineTotExclNoDisc = 0;
			record.fQtyLastProcessLineTotExclNoDiscForeign = record.fQtyProcessedLineTotExclNoDiscForeign = 0;
			record.fQtyLastProcessLineTaxAmountNoDisc = record.fQtyProcessedLineTaxAmountNoDisc = 0;
			record.fQtyLastProcessLineTaxAmountNoDiscForeign = record.fQtyProcessedLineTaxAmountNoDiscForeign = 0;
			record.fQtyLastProcessLineTotInclNoDisc = record.fQtyProcessedLineTotInclNoDisc = 0;
			record.fQtyLastProcessLineTotInclNoDiscForeign = record.fQtyProcessedLineTotInclNoDiscForeign = 0;
		}

		private void setDefaultItemCost()
		{
			UnitCostPrice = InventoryItem.GetItemUnitCost(WarehouseContext);
		}

		private void UpdateLastGRVCost()
		{
			// Exit when there is no inventory item.
			if (InventoryItem == null)
			{
				return;
			}

			// With cost per warehouse, a warehouse-tracked item's last GRV cost is kept on its
			// warehouse context. Otherwise it is kept on the item itself.
			Boolean Code = Defaults.STDefaults.bCostPerWarehouse;
			Boolean SN = InventoryItem.IsWarehouseTracked;

			// Exit when inventory item is warehouse tracked and item cost price per warehouse is set to true and there is no warehouse.
			if (SN && Code && Warehouse == null)
			{
				return;
			}

			// Throw an exception when inventory item has not yet been saved.
			if (!InventoryItem.IsSaved && document != null)
			{
				throw new EvolutionException("Inventory item '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'", this.InventoryItem.Code, document.Type.ToString());
			}

			// Throw an exception when warehouse tracked has not yet been saved.
			if (SN && !Warehouse.IsSaved && document != null)
			{
				throw new EvolutionException("Warehouse '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'", this.Warehouse.Code, document.Type.ToString());
			}

			if (SN && Code)
			{
				// update warehouse context and supplier last GRV cost
				InventoryItem.WarehouseContexts[Warehouse.Code].LastGrvCost = PurchaseOrderUnitCost;
				InventoryItem.WarehouseContexts[Warehouse.Code].LinkedSupplier.UpdateLastGRVCost(InventoryItem, Warehouse, (Supplier)Document.Account, PurchaseOrderUnitCost, Document.InvoiceDate);
				// save
				InventoryItem.Save();
			}
			else
			{
				// update item and supplier last GRV cost
				InventoryItem.LastGrvCost = PurchaseOrderUnitCost;
				InventoryItem.LinkedSupplier.UpdateLastGRVCost(InventoryItem, Warehouse, (Supplier)Document.Account, PurchaseOrderUnitCost, Document.InvoiceDate);
				// save
				InventoryItem.Save();
			}
		}

		private void CalculateUnitSellingPrice()
		{
			// Purchase documents round prices with cost-price precision; other documents use
			// selling-price precision.
			record.fUnitPriceExcl = Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceExcl) : Utils.InventorySellingPriceRound(unitSellingPriceExcl);
			record.fUnitPriceIncl = Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceIncl) : Utils.InventorySellingPriceRound(unitSellingPriceIncl);
		}

		private void CalculateUnitSellingPriceForeign()
		{
			record.fUnitPriceExclForeign = Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceExclForeign) : Utils.InventorySellingPriceRound(unitSellingPriceExclForeign);
			record.fUnitPriceInclForeign = Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceInclForeign) : Utils.InventorySellingPriceRound(unitSellingPriceInclForeign);
		}

		internal void ApplyDiscountMatrix()
		{
			// A discount matrix percentage is applied only when no line discount has been entered,
			// so a user-set discount is never replaced.
			if (InventoryItem != null && Document != null && Document.Account != null && Utils.IsNullOrValue(DiscountPercent, 0))
			{
				if (Document is PurchasesDocumentBase)
				{
					DiscountPercent = SupplierDiscMatrix.ReturnPercentage(this.Document.Account.Code, InventoryItem.Code);
				}
				else
				{
					DiscountPercent = CustomerDiscMatrix.ReturnPercentage(this.Document.Account.Code, InventoryItem.Code);
				}
			}
		}

		internal void calculateTotalTax()
		{
			Double taxRate = 0;

			// Tax type and total tax not specified.
			if (TaxType == null && TotalTax == 0)
			{
				// Set the total tax amount to 0.00.
				record.fQuantityLineTaxAmount = record.fQuantityLineTaxAmountForeign = totalTaxForeignRaw = totalTaxRaw = 0;
			}
			else
			{
				// Use the tax rate of the line detail record at the time of processing
				if (TaxOverride)
				{
					record.fTaxRate = taxRate = overrideTaxRate();
				}
				else
				{
					// Tax type is configured, use the rate.
					taxRate = TaxType.Rate;
				}

				CalculateUnitSellingPrice();

				// Tax on unit price is inclusive.
				if (TaxMode == TaxMode.Inclusive)
				{
					if (Document is PurchasesDocumentBase)
					{
						record.fUnitPriceExclForeign = Utils.InventoryCostPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, taxRate));
					}
					else
					{
						record.fUnitPriceExcl = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPrice, taxRate));
						record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, taxRate));
					}
					Double tmpBtoTot = Quantity * UnitSellingPrice - Discount;
					// Inclusive mode extracts the tax contained in the line value. For example, 2
					// × 114.00 with no discount = 228.00, and 228 − 228 / 1.14 = 28.00. At a 100%
					// rate the whole value is tax, so the formula is skipped.
					record.fQuantityLineTaxAmount = (taxRate == 100) ? tmpBtoTot : Utils.CurrencyRound(tmpBtoTot - tmpBtoTot / (1 + taxRate / 100));
					// The unrounded tax is kept beside the rounded one so that proportional
					// to-process amounts are computed from the exact value.
					totalTaxRaw = (taxRate == 100) ? tmpBtoTot : tmpBtoTot - tmpBtoTot / (1 + taxRate / 100);

					Double tmpBtoTotForeign = Quantity * UnitSellingPriceForeign - DiscountForeign;
					record.fQuantityLineTaxAmountForeign = (taxRate == 100) ? tmpBtoTotForeign : Utils.CurrencyRound(tmpBtoTotForeign - tmpBtoTotForeign / (1 + taxRate / 100));
					totalTaxForeignRaw = (taxRate == 100) ? tmpBtoTotForeign : tmpBtoTotForeign - tmpBtoTotForeign / (1 + taxRate / 100);
				}
				else
				{
					if (Document is PurchasesDocumentBase)
					{
						record.fUnitPriceInclForeign = Utils.InventoryCostPriceRound(Utils.AddTax(UnitSellingPriceForeign, taxRate));
					}
					else
					{
						record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(UnitSellingPriceForeign, taxRate));
					}
					// Exclusive mode applies the rate to the discounted value. For example, (2 ×
					// 50.00 − 10.00) × 15 / 100 = 13.50.
					record.fQuantityLineTaxAmount = Utils.CurrencyRound((Quantity * UnitSellingPrice - Discount) * taxRate / 100);
					record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound((Quantity * UnitSellingPriceForeign - DiscountForeign) * taxRate / 100);

					totalTaxRaw = ((Quantity * UnitSellingPrice - Discount) * taxRate / 100);
					totalTaxForeignRaw = ((Quantity * UnitSellingPriceForeign - DiscountForeign) * taxRate / 100);
				}
			}

			calculateTaxToProcess();
		}

		internal void calculateTaxToProcess()
		{
			// A zero quantity short-circuits here, which also avoids dividing by zero below.
			if (TaxType == null || TotalTax == 0 || Quantity == 0)
			{
				record.fQtyToProcessLineTaxAmountForeign = record.fQtyToProcessLineTaxAmount = 0;
			}
			else
			{
				// Tax to process is the same share of the line tax as the quantity share. For
				// example, 3 of 10 units with 30.00 tax gives 9.00.
				TotalToProcessTax = Utils.CurrencyRound(ToProcess / Quantity * TotalTax);
				TotalToProcessTaxForeign = Utils.CurrencyRound(ToProcess / Quantity * TotalTaxForeign);
			}
		}

		/// <summary>
		/// Determine the tax rate based on an override tax amount.
		/// </summary>
		/// <returns>A tax rate</returns>
		internal Double overrideTaxRate()
		{
			//Avoid a divide by zero error
			if (TaxMode == TaxMode.Inclusive)
			{
				if (TotalIncl != 0)
				{
					// When the whole inclusive amount is tax, the rate is computed as tax over
					// inclusive, which gives 100. The formula in the other branches would divide
					// by zero in that case.
					if (TotalIncl == TotalTax)
						return Utils.Round(TotalTax / TotalIncl * 100, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else if (Discount != 0)
						return Utils.Round(TotalTaxBeforeDiscount * 100 / (TotalInclBeforeDiscount - TotalTaxBeforeDiscount), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else
						return Utils.Round(TotalTax * 100 / (TotalIncl - TotalTax), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
				}
				else return 0;
			}
			else
			{
				if (TotalExcl != 0)
				{
					if (Discount != 0)
						return Utils.Round(TotalTaxBeforeDiscount * 100 / (Quantity * UnitSellingPrice), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else
						return Utils.Round(TotalTax * 100 / (Quantity * UnitSellingPrice), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
				}
				else return 0;
			}
		}

		private TaxRate getDefaultDocumentTaxType()
		{
			// If we're taxable,
			if (document != null && document.Account != null)
			{
				// Non-taxable accounts always get the no-charge tax rate, whatever the document
				// type.
				if (document.Account.ChargeTax)
				{
					DocumentType type = document.Type;
					// Check the type of document
					switch (type)
					{
						case DocumentType.CreditNote:
							// If we're dealing with an inventory item, use the item's Credit Note tax type
							if (Module == Module.Inventory)
								return new TaxRate(InventoryItem.DefaultCreditNoteTaxType.ID);
							// If we're dealing with a GL Account, use the account's Credit Note tax type
							else
								return GLAccount.DefaultCreditNoteTaxType;
						case DocumentType.PurchaseOrder:
						case DocumentType.GoodsReceivedVoucher:
							// If we're dealing with an inventory item, use the item's Goods Received tax type
							if (Module == Module.Inventory)
								return new TaxRate(InventoryItem.DefaultGoodsReceivedTaxType.ID);
							// If we're dealing with a GL Account, use the account's Goods Received tax type
							else
								return GLAccount.DefaultGoodsReceivedTaxType;
						case DocumentType.ReturnToSupplier:
							// If we're dealing with an inventory item, use the item's Return To Supplier tax type
							if (Module == Module.Inventory)
								return new TaxRate(InventoryItem.DefaultReturnToSupplierTaxType.ID);
							// If we're dealing with a GL Account, use the account's Return To Supplier tax type
							else
								return GLAccount.DefaultReturnToSupplierTaxType;
						case DocumentType.SalesOrder:
						case DocumentType.DeliveryNote:
						case DocumentType.Invoice:
							// If we're dealing with an inventory item, use the item's Invoicing tax type
							if (Module == Module.Inventory)
								return new TaxRate(InventoryItem.DefaultInvoicingTaxType.ID);
							// If we're dealing with a GL Account, use the account's Invoicing tax type
							else
								return GLAccount.DefaultInvoicingTaxType;
					}
				}
				// If we're not taxable,
				else
				{
					return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}

			// Document types not listed fall through and keep the current tax type.
			return taxType;
		}
		#endregion Constructors, Initialise & Clone

		#region Properties
		/// <summary>
		/// Gets the primary key.
		/// </summary>
		public override int ID
		{
			get { return Utils.TransitionIntDownCast(record.idInvoiceLines); }
		}

		/// <summary>
		/// Gets the primary key.
		/// </summary>
		public override long LongID
		{
			get { return record.idInvoiceLines; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(Int32 value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Gets the parent document.
		/// </summary>
		public OrderBase Document { get { return this.document; } }

		/// <summary>
		/// Gets or sets the inventory item or General Ledger account related to the order detail, depending
		/// on the type of the document to which the detail belongs.
		/// </summary>
		public AccountBase Account
		{
			get
			{
				return this.Module == Module.Inventory ?
				  this.InventoryItem :
				  (AccountBase)this.GLAccount;
			}

			set
			{
				// Assume new value is InventoryItem
				if (value is InventoryItem)
				{
					this.InventoryItem = (InventoryItem)value;
				}
				else if (value is GLAccount)
				{
					this.GLAccount = (GLAccount)value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a description of the order detail.
		/// </summary>
		public String Description
		{
			get
			{
				return record.cDescription;
			}

			set
			{
				record.cDescription = value;
			}
		}

		/// <summary>
		/// Gets the grv line ID of the original line (primary key of the pastel database record).
		/// This is used to determine where the reverse inventory transaction will reverse to.
		/// </summary>
		public Int64 GrvLineID
		{
			get { return record.iGrvLineID; }
		}

		/// <summary>
		/// Gets or sets the line identifier which is the sequential position of the order detail item in the document.
		/// </summary>
		public Int32 Index
		{
			get { return record.iLineID; }
			internal set { record.iLineID = value; }
		}

		internal OrderDetail OriginalDetailLine
		{
			get
			{
				if (originalDetailLine == null && record.iOrigLineID > 0)
				{
					originalDetailLine = new OrderDetail(record.iOrigLineID);
				}

				return originalDetailLine;
			}
		}

		/// <summary>
		/// Gets or sets a note entered by the user.
		/// </summary>
		public String Note
		{
			get { return this.record.cLineNotes; }
			set { this.record.cLineNotes = value; }
		}

		/// <summary>
		/// Gets or sets the pricelist used for customers or suppliers.
		/// </summary>
		public Int32 PriceListNameID
		{
			get { return this.record.iPriceListNameID; }
			set { this.record.iPriceListNameID = value; }
		}

		/// <summary>
		/// Gets whether the order detail line refers to an inventory item or a GL account.
		/// </summary>
		public Module Module
		{
			// Only an iModule of 1 marks a ledger line. Every other value, including a fresh
			// record's default, reads as inventory.
			get { return this.record.iModule == 1 ? Module.GL : Module.Inventory; }
		}

		public QuantityEntryType QuantityEntryMethod
		{
			get
			{
				return this.UseQtyMatrixEntry == true ? QuantityEntryType.LineDetail : QuantityEntryType.Line;
			}
		}

		/// <summary>
		/// Gets the required movement type.
		/// </summary>
		private InventoryOperation stockMovement
		{
			get
			{
				// Stock direction depends on the document type and on the sign of the quantity. A
				// negative quantity flips the movement.
				switch (document.Type)
				{
					case (DocumentType.SalesOrder):
						return Quantity >= 0 ? InventoryOperation.Decrease : InventoryOperation.Increase;
					case (DocumentType.GoodsReceivedVoucher):
						return Quantity >= 0 ? InventoryOperation.Increase : InventoryOperation.Decrease;
					case (DocumentType.Invoice):
						return Quantity >= 0 ? InventoryOperation.Decrease : InventoryOperation.Increase;
					case (DocumentType.CreditNote):
						return Quantity >= 0 ? InventoryOperation.Increase : InventoryOperation.Decrease;
					case (DocumentType.DeliveryNote):
						return Quantity >= 0 ? InventoryOperation.Increase : InventoryOperation.Decrease;
					case (DocumentType.PurchaseOrder):
						return Quantity >= 0 ? InventoryOperation.Increase : InventoryOperation.Decrease;
					case (DocumentType.ReturnToSupplier):
						return Quantity >= 0 ? InventoryOperation.Decrease : InventoryOperation.Increase;
					default:
						// Quotes and any other unlisted types have no stock movement and throw
						// here. SetDocument evaluates this whenever SerialNumbers is set, which is
						// always after Initialise.
						throw new EvolutionException("Cannot determine stock movement from document type {0}", document.Type);
				}
			}
		}

		/// <summary>
		/// Gets or sets the inventory stock code that is assigned to this order detail record.
		/// </summary>
		public InventoryItem InventoryItem
		{
			get
			{
				if (inventoryItem == null && record.iStockCodeID > 0 && Module == Module.Inventory)
				{
					inventoryItem = new InventoryItem(record.iStockCodeID);
				}
				return inventoryItem;
			}

			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				// Throw an exception when trying to change an inventory item before confirmation.
				if (record.fQtyProcessed > 0 && !AreEqual(value, inventoryItem))
				{
					throw new EvolutionException("Stock item cannot be changed on a confirmed (or partially cofirmed) line.");
				}

				inventoryItem = value;
				// The serial number collection must follow the item. Because serialNumbers is
				// dereferenced here, the setter needs Initialise or the ID constructor to have
				// run.
				serialNumbers.InventoryItem = value;
				if (inventoryItem != null && inventoryItem.IsAttribute)
				{
					LineDetail.Single.AttributeTxQuantityGroup.AttributeGroup = InventoryItem.AttributeGroup;
				}
				// Clear any warehouse that might have been set
				warehouseContext = null;

				// If inventory item
				if (value != null)
				{
					record.iStockCodeID = value.ID;
					record.iModule = 0;
					serialNumbers.Module = Module.Inventory;

					// If no tax rate specified, default a relevant one from the inventory item
					if (TaxType == null) TaxType = getDefaultDocumentTaxType();

					// Set commissionable flag
					record.bChargeCom = value.IsCommissionable;

					// Compatibility check
					record.bIsLotItem = value.IsLotTracked;
					record.bIsSerialItem = value.IsSerialTracked;
					record.bIsWhseItem = value.IsWarehouseTracked;

					// Clear previous G/L account (if any)
					GLAccount = null;

					// Default item cost
					setDefaultItemCost();

					// Try to apply discount matrix percentage.
					ApplyDiscountMatrix();

					// Set default description, if found & no description already set.
					if (record.cDescription.Length == 0)
					{
						record.cDescription = value.Description;
					}

					// Set inventory unit of measurement.
					if (value.StockingUnit == null)
					{
						// Unit was already set on order detail line while inventory item was undefined, or else, there is no base unit configured on the item.
						if (Unit != null)
						{
							throw new EvolutionException("Item '{0}' has no base unit configured; yet, inventory document detail record specifies unit '{1}'", InventoryItem.Code, Unit.Code);
						}
					}
					else
					{
						record.iUnitsOfMeasureStockingID = value.StockingUnitID;

						// Unit not yet defined, set the default unit for the inventory detail line document.
						if (Unit == null)
						{
							SetDefaultUnit();
						}
						else
						{
							validateUnit(Unit);
						}
					}
				}

				// Recalculate the order detail tax
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets or sets the inventory stock code ID that is assigned to this order detail record.
		/// </summary>
		public Int32 InventoryItemID
		{
			get
			{
				return Module == Module.Inventory ? record.iStockCodeID : 0;
			}

			set
			{
				if (value != InventoryItemID)
				{
					this.InventoryItem = new InventoryItem(value);
				}
			}
		}

		public WarehouseContext WarehouseContext
		{
			get
			{
				if (warehouseContext == null && record.iWarehouseID > 0)
				{
					warehouseContext = new WarehouseContext(InventoryItem, record.iWarehouseID);
				}
				return warehouseContext;
			}

			set
			{
				RejectUnsaved(value);
				RejectUnsaved(value == null ? (RecordBase)null : value.Warehouse);

				// Throw an exception when trying to change a warehouse context before confirmation.
				if (record.fQtyProcessed > 0 && value.Warehouse.ID != WarehouseID)
				{
					throw new EvolutionException("Warehouse cannot be changed on a confirmed (or partially cofirmed) line.");
				}

				warehouseContext = value;
				setDefaultItemCost();
			}
		}

		/// <summary>
		/// Gets or sets the warehouse of the order detail record.
		/// </summary>
		public Warehouse Warehouse
		{
			get
			{
				if (warehouseContext == null)
				{
					return null;
				}
				return warehouseContext.Warehouse;
			}

			set
			{
				if (Module == Module.Inventory)
				{
					if (warehouseContext != null && AreEqual(warehouseContext.Warehouse, value))
					{
						return;
					}

					// When new value is null, clear any warehouse
					if (value == null)
					{
						WarehouseContext = null;
						return;
					}

					// Validate against item
					if (InventoryItem == null)
					{
						throw new EvolutionException("Cannot set the warehouse on an order detail record before specifying the inventory item.");
					}
					else if (!InventoryItem.IsAvailableWarehouse(value))
					{
						throw new EvolutionException("Item '{0}' is not linked to Warehouse '{1}'", InventoryItem.Code, value.Code);
					}
					else
					{
						RejectUnsaved(value);
						ValidateBranchIsLocal(value);

						// Set the item's context for the new warehouse
						WarehouseContext = InventoryItem.SetWarehouseContexts(value);
					}
				}
				else if (value != null)
				{
					throw new EvolutionException("Cannot set the warehouse on a General Ledger order detail line.");
				}
			}
		}

		/// <summary>
		/// Gets or sets the warehouse by ID.
		/// </summary>
		public Int32 WarehouseID
		{
			get
			{
				if (WarehouseContext == null)
					return 0;
				return WarehouseContext.Warehouse.ID;
			}
		}

		/// <summary>
		/// Gets or sets the General Ledger account of the order detail record.
		/// </summary>
		public GLAccount GLAccount
		{
			get
			{
				if (glAccount == null)
				{
					if (record.iLedgerAccountID > 0 && Module == Module.GL)
					{
						glAccount = new GLAccount(record.iLedgerAccountID);
					}
					else return null;
				}

				return glAccount;
			}

			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				// Throw an exception when trying to change the stock item before confirmation.
				if (record.fQtyProcessed > 0 && !AreEqual(value, glAccount))
				{
					throw new EvolutionException("GLAccount cannot be changed on a confirmed (or partially cofirmed) line.");
				}

				// Assign the G/L account.
				glAccount = value;

				if (value != null)
				{
					record.iModule = 1;
					serialNumbers.Module = Module.GL;

					// The document type decides which ledger accounts are allowed, so a document
					// must be attached first.
					if (this.Document == null)
					{
						throw new EvolutionException("Inventory document detail record has to be assigned to an inventory document before specifying a general ledger account.");
					}

					if (this.Document.Type == DocumentType.SalesOrder || this.Document.Type == DocumentType.Quote || this.Document.Type == DocumentType.CreditNote || this.Document.Type == DocumentType.DeliveryNote)
					{
						if (!value.AllowOnSalesDocuments)
						{
							throw new EvolutionException("General Ledger account '{0}' may not be used on sales documents.", value.Code);
						}
					}

					if (this.Document.Type == DocumentType.GoodsReceivedVoucher || this.Document.Type == DocumentType.PurchaseOrder || this.Document.Type == DocumentType.ReturnToSupplier)
					{
						if (!value.AllowOnPurchasesDocuments)
						{
							throw new EvolutionException("General Ledger account '{0}' may not be used on purchases documents.", value.Code);
						}
					}

					// If no tax type, default one coherent with the debtor or creditor, account type, or else, the default one per account type.
					if (TaxType == null)
					{
						if (this.Document.Account != null && this.Document.Account.DefaultTaxRate != null)
							TaxType = this.Document.Account.DefaultTaxRate;
						else
							TaxType = getDefaultDocumentTaxType();
					}
					// Set new account
					record.iLedgerAccountID = value.ID;

					record.bChargeCom = true;
					record.bIsLotItem = false;
					record.bIsSerialItem = false;
					record.bIsWhseItem = false;

					record.fAddCost = 0;
					record.fAddCostForeign = 0;

					// Clearing the warehouse goes through the Warehouse setter while the module is
					// already GL, so a null value is accepted without throwing.
					Warehouse = null;
					SerialNumbers.Clear();

					// Clear previous inventory item (if any)
					record.iStockCodeID = 0;
					InventoryItem = null;

					// Clearing the unit on a ledger line takes the GL branch of the Unit setter,
					// which also resets the line detail unit.
					Unit = null; // Only a quantity of 1 is allowed on an account

					if (record.cDescription.Length == 0)
					{
						// Ledger account descriptions are cut to 100 characters before being used
						// as the line description.
						record.cDescription = Utils.LimitTo(value.Description, 100);
					}
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets or sets the General Ledger account ID of the order detail record.
		/// </summary>
		public Int32 GLAccountID
		{
			get
			{
				return Module == Module.GL ? record.iLedgerAccountID : 0;
			}

			set
			{
				if (value != GLAccountID)
				{
					this.GLAccount = new GLAccount(value);
				}
			}
		}

		/// <summary>Gets or sets the General Ledger sales account override.</summary>
		/// <value>The sales general ledger account.</value>
		public GLAccount OverrideSalesAccount
		{
			get { return ovrSalesAccount; }
			set { ovrSalesAccount = value; }
		}

		/// <summary>Gets or sets the General Ledger costs of sales account override.</summary>
		/// <value>The costs of sales general ledger account.</value>
		public GLAccount OverrideCostOfSalesAccount
		{
			get { return ovrCoSAccount; }
			set { ovrCoSAccount = value; }
		}

		/// <summary>Gets or sets the General Ledger stock account override.</summary>
		/// <value>The stock general ledger account.</value>
		public GLAccount OverrideStockAccount
		{
			get { return ovrStockAccount; }
			set { ovrStockAccount = value; }
		}

		/// <summary>Gets or sets the General Ledger purchase account override.</summary>
		/// <value>The stock general ledger account.</value>
		public GLAccount OverridePurchaseAccount
		{
			get { return ovrStockAccount; }
			set { ovrStockAccount = value; }
		}

		/// <summary>Gets or sets the <see cref="TaxMode">tax mode</see> of the order detail record.</summary>
		public TaxMode TaxMode
		{
			get { return this.taxMode; }

			set
			{
				if (taxMode != value)
				{
					if (IsLoading)
					{
						this.taxMode = value;
					}
					else
					{
						this.taxMode = value;
						CalculateUnitSellingPrice();
						CalculateUnitSellingPriceForeign();
					}
				}
			}
		}

		/// <summary>Gets or sets the order detail <see cref="TaxRate">tax rate</see> type.
		/// </summary>
		public TaxRate TaxType
		{
			get
			{
				if (taxType == null && record.iTaxTypeID > 0)
				{
					taxType = new TaxRate(record.iTaxTypeID);
				}
				return taxType;
			}

			set
			{
				// Throw an exception when trying to change the tax type before confirmation.
				if (Math.Abs(Outstanding) < Math.Abs(Quantity))
				{
					throw new EvolutionException("The tax type of a processed (or partially processed) line cannot be changed.");
				}

				taxType = value;

				if (value != null)
				{
					// A 100% rate leaves no exclusive base, so it is only accepted on inclusive
					// lines.
					if (taxType.Rate == 100 && TaxMode == TaxMode.Exclusive)
						throw new EvolutionException("A 100% tax rate can only be set on a line with tax mode: 'Inclusive'");

					record.iTaxTypeID = taxType.ID;
					// With an override the rate stays as derived from the entered tax amount. The
					// new tax type's rate only applies to non-overridden lines.
					if (!TaxOverride) record.fTaxRate = taxType.Rate;
				}
				else
				{
					record.iTaxTypeID = 0;
					record.fTaxRate = 0;
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets or sets the unit of measurement of the order detail.
		/// </summary>
		public Unit Unit
		{
			get
			{
				if (unit == null && record.iUnitsOfMeasureID > 0)
				{
					unit = new Unit(record.iUnitsOfMeasureID);
				}
				return unit;
			}

			set
			{
				if (Module == Module.Inventory)
				{
					RejectUnsaved(value);
					ValidateTransactionCompatibility(value, this);

					// Unit of measurement cannot both be null for an inventory item.
					if (InventoryItem != null && value != null)
					{
						validateUnit(value);
						// Clear quantity matrix flag
						UseQtyMatrixEntry = false;

						// Assign item-specific unit of measurement.
						record.iUnitsOfMeasureID = value.ID;
						record.iUnitsOfMeasureCategoryID = value.CategoryID;
					}

					LineDetail.Single.Unit = value;
					unit = value;
				}
				else if (value == null && Module == Module.GL)
				{
					UseQtyMatrixEntry = false;
					LineDetail.Single.Unit = value;
					unit = null;
				}
				else if (value != null)
				{
					throw new EvolutionException("Cannot set the unit on a General Ledger order detail line.");
				}
			}
		}

		private void validateUnit(Unit value)
		{
			RejectNull(InventoryItem.StockingUnit, "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.", InventoryItem.Code);
			// The conversion lookup is what checks that the unit is convertible from the stocking
			// unit; the result itself is not used.
			UnitConversion c = InventoryItem.StockingUnit.Conversions[value];
		}

		/// <summary>
		/// Gets or sets the order detail's unit by ID.
		/// </summary>
		public Int32 UnitID
		{
			get
			{
				if (LineDetail.IsEmpty())
				{
					return 0;
				}

				return LineDetail.Single.UnitID;
			}

			set
			{
				if (value != record.iUnitsOfMeasureID)
				{
					Unit u = new Unit(value);
					validateUnit(u);

					LineDetail.Single.UnitID = value;
					unit = u;
				}
			}
		}

		/// <summary>
		/// Gets or sets the lot associated with the order detail record.
		/// </summary>
		public Lot Lot
		{
			get
			{
				// Load lot from database
				if (lot == null && !LineDetail.IsEmpty())
				{
					if (LineDetail.Single.LotID > 0)
					{
						lot = new Lot(LineDetail.Single.LotID);
					}
					else if (LineDetail.Single.LotNumber.Length > 0 && InventoryItem != null)
					{
						lot = new Lot(LineDetail.Single.LotNumber, this.InventoryItem);
					}
				}

				return lot;
			}

			set
			{
				if (Module == Module.Inventory)
				{
					// Reference lot to current item if necessary
					if (value.InventoryItemID == 0)
					{
						// Inventory item was set
						if (InventoryItemID != 0)
						{
							value.FindExisting(InventoryItemID);
						}
						// Inventory item not set
						else
						{
							throw new EvolutionException("An inventory item must be specified before a lot number on an inventory document.");
						}
					}
					else if (InventoryItemID != 0)
					{
						if (value.InventoryItemID != InventoryItemID)
						{
							throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'", value.Code, value.InventoryItem.Code, InventoryItem.Code);
						}
					}
					// If no lot is set, set the lot item to that of the lot.
					else
					{
						this.InventoryItemID = value.InventoryItemID;
					}

					ValidateLot(value, false);

					// Clear quantity matrix flag
					UseQtyMatrixEntry = false;

					// Store lot
					LineDetail.Single.Lot = value;

					// Serial numbers follow the lot, so they are moved to the new lot's ID.
					foreach (SerialNumber serialNumber in SerialNumbers)
					{
						serialNumber.LotID = value.ID;
					}

					lot = value;
				}
				else if (value == null && Module == Module.GL)
				{
					UseQtyMatrixEntry = false;
					LineDetail.Single.Lot = value;
					lot = value;
				}
				else if (value != null)
				{
					throw new EvolutionException("Cannot set the Lot on a General Ledger order detail line.");
				}
			}
		}

		private void ValidateLot(Lot value, Boolean processing)
		{
			if (value == null)
				return;

			if (!this.InventoryItem.IsLotTracked)
			{
				throw new EvolutionException("Lot specified but Inventory Item '{0}' does not allow lot tracking", this.InventoryItem.Code);
			}

			// Check that lot exists and is of correct status for intended transaction.
			if (!value.IsSaved && document != null && document.RequiresExistingLot)
			{
				throw new EvolutionException("Lot '{0}' (inventory item '{1}') does not exist in the database and may therefore not be used on a document of type '{2}'", value.Code, this.InventoryItem.Code, document.Type.ToString());
			}

			if (this.InventoryItem.IsWarehouseTracked && this.Warehouse == null)
			{
				throw new EvolutionException("A Warehouse item must be specified before a lot number on an inventory document.");
			}

			// The lot must exist for this item before the bin and warehouse checks below.
			if (Lot.Find(this.InventoryItem.ID, value.Code) <= 0)
			{
				throw new EvolutionException("Item '{2}' does not exists in warehouse '{1}' and Bin '{0}' for Lot '{3}'", BinLocation.Name, this.Warehouse.Code, this.InventoryItem.Code, value.Code);
			}

			if (this.InventoryItem.IsWarehouseTracked && this.Warehouse.AllowMultipleBins && BinLocation == null)
			{
				throw new EvolutionException("A Bin Location must be specified before a lot number on an inventory document.");
			}

			if (processing)
			{
				if (value.Status == null)
				{
					if (!value.IsSaved && value.Status == null && InventoryItemID != 0)
					{
						value.Status = this.InventoryItem.InitialLotStatus;
					}

					if (value.Status == null)
					{
						throw new EvolutionException("Lot '{0}' has no status specified.", value.Code);
					}

				}


				if (this.ToProcess < 0)
				{
					throw new NotImplementedException("Negative quantity on lot tracked items is not currently supported.");
				}

				// Check that enough lot stock exists (NB: for 'in' types it has already been updated)
				Double availableQty;
				if (document.RequiresExistingLot && document.RequiresLotStock && !value.CheckQtyAvailable(this.ToProcess, WarehouseID, BinLocationID, out availableQty))
				{
					throw new EvolutionException("Insufficient quantity of Lot '{0}' (inventory item '{1}') available.  Required: {2}; available: {3}", value.Code, this.InventoryItem.Code, this.ToProcess, availableQty);
				}

				// Inventory items without lot expiry are not checked for lot expiry.
				if (document.RequiresUnexpiredLot && document.InvoiceDate > value.ExpiryDate && InventoryItemID != 0 && InventoryItem._LotsExpire)
				{
					throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be invoiced.  Expiry date: {2:g}; invoice date: {3:g}", value.Code, this.InventoryItem.Code, value.ExpiryDate, document.InvoiceDate);
				}

				// Check that lot can be traded.
				if (document.RequiresPurchaseLot && !value.Status.AllowPurchases)
				{
					throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be purchased while in the '{2}' status.", value.Code, this.InventoryItem.Code, value.Status.Description);

				}

				if (document.RequiresSellingLot && !value.Status.AllowSales)
				{
					throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be sold while in the '{2}' status.", this.Lot.Code, this.InventoryItem.Code, lot.Status.Description);

				}
			}
		}

		/// <summary>
		/// Gets or sets the project ID assigned to the order detail.
		/// </summary>
		/// <remarks>
		/// You can only set this property if you have configured the system to post PROJECT PER LINE.
		/// </remarks>
		public Int32 ProjectID
		{
			get { return record.iLineProjectID; }
			set
			{
				if (Defaults.Inventory.PostProjectPerLine)
				{
					record.iLineProjectID = value;
				}
				else
				{
					throw new EvolutionException("Cannot set project per line when company defaults are setup to post project per document");
				}
			}
		}

		/// <summary>
		/// Gets or sets the project to allocate the transaction to.
		/// </summary>
		public Project Project
		{
			get
			{
				if (project == null)
				{
					if (record.iLineProjectID > 0)
					{
						project = new Project(record.iLineProjectID);
					}
					else throw new EvolutionException(
									 "The project cannot be retrieved since neither the project nor the project ID had been set."
									 );
				}

				return project;
			}

			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				if (value == null)
				{
					record.iLineProjectID = 0;
				}
				else
				{
					record.iLineProjectID = value.ID;
				}

				project = value;
			}
		}

		/// <summary>
		/// Gets or sets the sales rep of the order detail record.
		/// </summary>
		public SalesRepresentative Representative
		{
			get
			{
				if (salesRep == null && record.iLineRepID > 0)
				{
					salesRep = new SalesRepresentative(record.iLineRepID);
				}
				return salesRep;
			}

			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				if (value == null)
				{
					record.iLineRepID = 0;
				}
				else
				{
					record.iLineRepID = value.ID;
				}

				salesRep = value;
			}
		}

		/// <summary>
		/// Gets or sets the sales rep ID of the order detail record.
		/// </summary>
		public Int32 RepresentativeID
		{
			get { return record.iLineRepID; }
			set { record.iLineRepID = value; }
		}

		/// <summary>
		/// Gets or sets the bin location ID of the order detail record.
		/// </summary>
		public Int32 BinLocationID
		{
			get
			{
				if (LineDetail.BinLocationContext == null)
					return 0;
				return LineDetail.BinLocationContext.BinLocation.ID;
			}
			set
			{
				if (InventoryItem == null || Warehouse == null)
				{
					throw new EvolutionException("Cannot set the bin location on an order detail record before specifying the inventory item and the warehouse.");
				}
				LineDetail.Single.BinLocation = new InventoryBin(value);
			}
		}

		/// <summary>
		/// Gets or sets the bin location of the order detail record.
		/// </summary>
		public InventoryBin BinLocation
		{
			get
			{
				if (LineDetail.Single.BinLocationContext == null)
					return null;
				return LineDetail.Single.BinLocationContext.BinLocation;
			}
			set
			{
				if (Module == Module.Inventory)
				{
					// Attempt to speed things up a little...
					if (warehouseContext != null && AreEqual(warehouseContext.Warehouse, value))
					{
						return;
					}
					else if (LineDetail.Single.BinLocationContext != null && AreEqual(LineDetail.Single.BinLocationContext.BinLocation, value))
					{
						return;
					}

					if (value == null)
					{
						return;
					}

					if (InventoryItem == null || Warehouse == null)
					{
						throw new EvolutionException("Cannot set the bin location on an order detail record before specifying the inventory item and the warehouse.");
					}

					if (!Warehouse.AllowMultipleBins)
					{
						throw new EvolutionException("Bin '{1}' specified but Warehouse '{0}' does not allow multiple bins.", Warehouse.Code, value.Name);
					}

					// Check that bin exists for the supplied warehouse.
					if (InventoryBin.FindStockBinLoc(InventoryItemID, Warehouse.ID, value.ID) <= 0)
					{
						throw new EvolutionException("Bin '{0}' does not exists in warehouse '{1}' for item '{2}'", value.Name, Warehouse.Code, this.InventoryItem.Code);
					}

					RejectUnsaved(value);
					ValidateBranchIsLocal(value);

					UseQtyMatrixEntry = false;

					// The existing bin context is dropped so the detail builds a new one for the
					// assigned bin.
					if (LineDetail.Single.BinLocationContext != null)
						LineDetail.Single.BinLocationContext = null;
					LineDetail.Single.BinLocation = value;
				}
				else if (value != null)
				{
					throw new EvolutionException("Cannot set a bin location on a General Ledger order detail line.");
				}
			}
		}

		/// <summary>
		/// Gets or sets the job ID of the order detail record.
		/// Note that this field is only used when DebtorLinkToJob (or CreditorLinkToJob) is set to true.
		/// </summary>
		public Int32 JobID
		{
			get { return record.iJobID; }
			set { record.iJobID = value; }
		}

		/// <summary>
		/// Gets or order detail record quantity.
		/// </summary>
		public Double Quantity
		{
			get
			{
				return this.record.fQuantity;
			}
			set
			{
				if (InventoryItem != null && InventoryItem.IsAttribute && UseAttributeQtyMethod == false)
				{
					throw new EvolutionException("Order quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");
				}
				// A tolerance of .005 allows for rounding. A new quantity may be at most that much
				// below the processed quantity, so 10 processed and 9.996 ordered is still
				// accepted.
				if (Processed > 0 && (Processed - value) > .005)
				{
					throw new EvolutionException("Order quantity cannot be less than the quantity already processed.");
				}

				// The stored quantity is rounded to the configured quantity decimals. The line
				// detail receives the value as passed, so Validate compares the rounded line
				// quantity with the detail total.
				record.fQuantity = record.fQuantityUR = Math.Round(value, (Int32)Defaults.STDefaults.QuantDec);
				UseQtyMatrixEntry = false;
				LineDetail.Single.Quantity = value;
				// When complete processing is enforced, ToProcess follows the new quantity. This
				// must happen before the tax recalculation so the to-process tax uses it.
				this.updateToProcessQty();
				calculateTotalTax();

				// This logic is required to enforce the notion that the reserved quantity should not exceed the order quantity.
				if (Reserved > Quantity && Quantity > 0)
				{
					Reserved = Quantity;
				}
			}
		}

		/// <summary>
		/// Gets the quantity outstanding for the order detail (QtyOrdered - QtyProcessed).
		/// </summary>
		public Double Outstanding
		{
			get { return Math.Round(record.fQuantity - record.fQtyProcessed, (Int32)Defaults.STDefaults.QuantDec); }
		}

		/// <summary>
		/// Gets the quantity processed for the order detail.
		/// </summary>
		public Double Processed
		{
			get { return record.fQtyProcessed; }
		}

		/// <summary>
		/// Gets or sets the quantity reserved for the order detail.
		/// </summary>
		public Double Reserved
		{
			get { return record.fQtyReserved; }

			set
			{
				if (InventoryItem != null && InventoryItem.IsAttribute && UseAttributeQtyMethod == false)
				{
					throw new EvolutionException("Reserved quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");
				}
				if (value < 0)
				{
					throw new EvolutionException("Reserved quantity cannot be negative.");
				}
				// The reservation is limited to what is still outstanding, that is, the quantity
				// minus the processed quantity.
				if (value > this.Outstanding)
				{
					throw new EvolutionException("Reserved quantity cannot exceed outstanding quantity.");
				}

				record.fQtyReserved = record.fQtyReservedUR = value;
				UseQtyMatrixEntry = false;

				// Persist reserved quantity to line detail collection.
				LineDetail.Single.Reserved = value;
			}
		}

		/// <summary>
		/// Gets or sets the quantity to process.
		/// </summary>
		public Double ToProcess
		{
			get { return record.fQtyToProcess; }

			set
			{
				if (InventoryItem != null && InventoryItem.IsAttribute && UseAttributeQtyMethod == false)
				{
					throw new EvolutionException("ToProcess quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");
				}
				// On negative lines, ToProcess must lie between Outstanding and 0. On positive
				// lines it must lie between 0 and Outstanding. For example, with −4 outstanding,
				// −2 is allowed and 1 is rejected.
				if (Outstanding < 0)
				{
					if (InventoryTransaction.QtyCompare(value, Outstanding) < 0 || value > 0)
					{
						throw new EvolutionException(string.Format("ToProcess quantity cannot be set.  Currently outstanding: {0}; proposed value: {1}", this.Outstanding, value));
					}
				}
				else
				{
					if (InventoryTransaction.QtyCompare(value, Outstanding) > 0 || value < 0)
					{
						throw new EvolutionException(string.Format("ToProcess quantity could not be set.  Currently outstanding: {0}; proposed value: {1}", this.Outstanding, value));
					}
				}

				record.fQtyToProcess = record.fQtyToProcessUR = Math.Round(value, (Int32)Defaults.STDefaults.QuantDec);
				LineDetail.Single.ToProcess = value;
				this.updateToProcessQty();
				calculateTaxToProcess();
			}
		}

		/// <summary>
		/// Gets the quantity last processed for the order detail.
		/// </summary>
		public Double LastProcess
		{
			get { return record.fQtyLastProcess; }
		}

		/// <summary>
		/// Gets or sets the unit cost on the inventory document detail record.
		/// </summary>
		public Double UnitCostPrice
		{
			get { return record.fUnitCost; }
			set { record.fUnitCost = value; }
		}

		/// <summary>
		/// Gets or sets the additional cost on the invetory document detail record.
		/// </summary>
		public Double TotalAdditionalCost
		{
			get { return record.fAddCost; }
			set { record.fAddCost = value; }
		}

		/// <summary>
		/// Gets or sets the foreign additional cost on the inventory document detail record.
		/// </summary>
		internal Double TotalAdditionalCostForeign
		{
			get { return record.fAddCostForeign; }
			set { record.fAddCostForeign = value; }
		}

		/// <summary>
		/// Gets the total sales cost the inventory document detail record.
		/// Returns total cost price of unit multiplied with quantity.
		/// </summary>
		public Double TotalSalesCost
		{
			get
			{
				if (InventoryItem == null)
				{
					return 0;
				}
				else
				{
					return Utils.CurrencyRound(InventoryItem.UnitCost * Quantity);
				}
			}
		}

		/// <summary>
		/// Gets or sets the additional cost on the invetory document detail record.
		/// </summary>
		internal Double TotalAdditionalCostTax
		{
			get
			{
				if (TaxType == null)
				{
					return 0;
				}
				return Utils.CurrencyRound((TaxType.Rate / 100) * TotalAdditionalCost);
			}
		}

		#region Unit cost conversions
		internal Double PurchaseOrderUnitCost
		{
			get
			{
				if (Unit != null)
				{
					if (Unit.ID != InventoryItem.StockingUnitID)
					{
						Int32 BaseUnitID = InventoryItem.StockingUnitID;
						Int32 ConvUnitID = Unit.ID;
						// A purchase unit other than the stocking unit scales the discounted
						// exclusive price by the conversion factor.
						Double newUnitCost = InventoryItem.StockingUnit.Conversions.ConvertTo(Unit, BaseUnitQuantity(BaseUnitID, ConvUnitID));
						return UnitSellingPriceExclAfterLineDiscount * newUnitCost;
					}
					// unit is not set, return unit cost
					else
					{
						return UnitSellingPriceExclAfterLineDiscount;
					}
				}
				// no unit conversions, return unit cost
				else
				{
					return UnitSellingPriceExclAfterLineDiscount;
				}
			}
		}

		internal Double UnitAdditionalCost
		{
			get
			{
				if (TotalAdditionalCost != 0 && InventoryItem.CostingMethod != InventoryCostingMethod.Standard)
				{
					if (Unit != null)
					{
						if (Unit.ID != InventoryItem.StockingUnitID)
						{
							Int32 BaseUnitID = InventoryItem.StockingUnitID;
							Int32 ConvUnitID = Unit.ID;
							Double newUnitCost = InventoryItem.StockingUnit.Conversions.ConvertTo(Unit, BaseUnitQuantity(BaseUnitID, ConvUnitID));

							// Recalculate additional cost costs
							return TotalAdditionalCost / ToProcess * newUnitCost;
						}
						// additional cost unit cost unchanged
						else
						{
							return TotalAdditionalCost / ToProcess;
						}
					}
					// no unit conversions, return original
					else
					{
						return TotalAdditionalCost / ToProcess;
					}
				}

				else
				{
					return 0;
				}
			}
		}
		#endregion Unit cost conversions

		/// <summary>
		/// Gets or sets the unit selling (or purchase) price of the order detail record inclusive or exclusive tax according to the mode.
		/// </summary>
		public Double UnitSellingPrice
		{
			get
			{
				return (TaxMode == TaxMode.Inclusive) ? record.fUnitPriceIncl : record.fUnitPriceExcl;
			}
			set
			{

				// This flag decides whether the foreign price is re-derived from this local value
				// further down. It is set when the rounded value differs from the current price,
				// or when the price was first entered as foreign before a document was attached.
				if (Utils.InventoryCostPriceRound(value) != UnitSellingPrice || sellingPriceIsForeign == true)
				{
					this.sellingPriceChangingForeign = true;
				}
				else
				{
					this.sellingPriceChangingForeign = false;
				}

				if (value < 0)
				{
					throw new EvolutionException("Unit price cannot be a negative amount.");
				}

				if (TaxMode == TaxMode.Inclusive)
				{
					unitSellingPriceIncl = value;
					// The exclusive price is kept unrounded so that later rounding happens only
					// once. For example, 114.00 inclusive at 14% gives 114 / 1.14 = 100.00
					// exclusive. At a 100% rate the whole price is tax, so the exclusive part is
					// forced to 0.
					unitSellingPriceExcl = (record.fTaxRate == 100) ? 0 : unitSellingPriceIncl / (1 + record.fTaxRate / 100);
				}
				else
				{
					unitSellingPriceExcl = value;
					// Exclusive mode derives the inclusive price from the tax rate on the record.
					// For example, 3.31 at 14% gives 3.7734, which is kept unrounded until
					// CalculateUnitSellingPrice rounds it.
					unitSellingPriceIncl = unitSellingPriceExcl * (1 + record.fTaxRate / 100);
				}

				CalculateUnitSellingPrice();

				// Foreign value not entered
				if (this.Document == null && UnitSellingPrice != 0 && this.sellingPriceIsLocal == false)
				{
					this.sellingPriceIsForeign = true;
				}

				// The local value becomes the source of truth. LocalValueSet tells SetDocument to
				// re-derive the foreign price from the local one when the exchange rate is not 1.
				if (this.sellingPriceChangingForeign == true)
				{
					this.LocalValueSet = true;
					this.sellingPriceChanging = false;

					if (this.Document != null)
					{
						UnitSellingPriceForeign = getForeignValue(value);
					}
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets or sets the unit selling (or purchase) price of the order detail record inclusive or exclusive tax according to the mode.
		/// </summary>
		public Double UnitSellingPriceForeign
		{
			get
			{
				return (TaxMode == TaxMode.Inclusive) ? record.fUnitPriceInclForeign : record.fUnitPriceExclForeign;
			}
			set
			{

				// This mirrors the local setter. A real change, or a price first entered locally,
				// makes the local price get re-derived from this foreign value.
				if (Utils.InventoryCostPriceRound(value) != UnitSellingPriceForeign || sellingPriceIsLocal == true)
				{
					this.sellingPriceChanging = true;
				}
				else
				{
					this.sellingPriceChanging = false;
				}

				if (value < 0)
				{
					throw new EvolutionException("Unit price cannot be a negative amount.");
				}

				// Foreign unit prices are only recalculated for foreign-currency accounts, or when
				// the foreign value is the one actually being changed. Otherwise the previously
				// stored foreign values stay in place.
				if ((this.Document != null && this.Document.Account.IsForeignCurrencyAccount) || this.sellingPriceChanging)
				{
					if (TaxMode == TaxMode.Inclusive)
					{
						unitSellingPriceInclForeign = value;
						unitSellingPriceExclForeign = unitSellingPriceInclForeign / (1 + record.fTaxRate / 100);
					}
					else
					{
						unitSellingPriceExclForeign = value;
						unitSellingPriceInclForeign = unitSellingPriceExclForeign * (1 + record.fTaxRate / 100);
					}

					CalculateUnitSellingPriceForeign();

					// Local value not entered.
					if (this.Document == null && UnitSellingPriceForeign != 0 && this.sellingPriceIsForeign == false)
					{
						this.sellingPriceIsLocal = true;
					}

				}

				// Setting UnitSellingPrice here calls back into that setter.
				// sellingPriceChangingForeign is cleared first so the local setter does not push
				// the value straight back to the foreign side.
				if (this.sellingPriceChanging)
				{
					this.LocalValueSet = false;
					this.sellingPriceChangingForeign = false;

					if (this.Document != null)
					{
						UnitSellingPrice = getLocalValue(value);
					}
				}
			}
		}

		/// <summary>
		/// Gets the unit selling or purchase price of the order detail record after discount.
		/// </summary>
		public Double UnitSellingPriceAfterDiscount
		{
			get { return Utils.ApplyDiscount(UnitSellingPrice, DiscountPercent); }
		}

		/// <summary>
		/// Gets the unit selling or purchase price of the order detail record after discount, exclusive of tax.
		/// </summary>
		public Double UnitSellingPriceExclAfterLineDiscount
		{
			get { return Utils.ApplyDiscount(record.fUnitPriceExcl, DiscountPercent); }
		}

		/// <summary>
		/// Gets the unit selling or purchase price of the order detail record after document discount and, if document is specific, after line
		/// discount, exclusive of tax.
		/// </summary>
		public Double UnitSellingPriceAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
				}
				else
				{
					return UnitSellingPriceExclAfterLineDiscount;
				}
			}
		}

		/// <summary>
		/// Gets or sets the line discount percentage.
		/// </summary>
		public Double DiscountPercent
		{
			get { return record.fLineDiscount; }

			set
			{
				RecordBase.TestRange(value, 0, 100, "line discount percentage");
				record.fLineDiscount = value;
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets or sets the discount amount on the order detail record.
		/// </summary>
		public Double Discount
		{
			get
			{
				// The discount amount is always derived from the stored percentage, so it tracks
				// later price and quantity changes.
				return Quantity * UnitSellingPrice * DiscountPercent / 100;
			}
			set
			{
				// Negative discounts are not allowed.
				if (value < 0)
				{
					throw new EvolutionException("Discount amount cannot be negative");
				}

				// The discount may not be greater than the considered value.
				else if (value > Quantity * UnitSellingPrice)
				{
					throw new EvolutionException("Discount amount cannot exceed nett value");
				}

				if (value == 0)
				{
					record.fLineDiscount = 0;
				}
				else
				{
					// An amount is stored as a percentage of the undiscounted value. For example,
					// 10.00 off 2 × 50.00 is stored as 10%.
					record.fLineDiscount = value / (Quantity * UnitSellingPrice) * 100;
				}

				calculateTotalTax();
			}
		}

		internal Double DiscountForeign
		{
			get
			{
				return Quantity * UnitSellingPriceForeign * DiscountPercent / 100;
			}
		}

		/// <summary>
		/// Gets or sets the total exclusive amount on the order detail record.
		/// </summary>
		public Double TotalExcl
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscount - Discount);
				else
					return Utils.CurrencyRound(TotalIncl - TotalTax);
			}
		}

		/// <summary>
		/// Gets or sets the total exclusive amount on the order detail record.
		/// </summary>
		public Double TotalExclRaw
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return TotalExclBeforeDiscountRaw - Discount;
				else
					return TotalIncl - TotalTaxRaw;
			}
		}

		public Double TotalExclForeign
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscountForeign - DiscountForeign);
				else
					return Utils.CurrencyRound(TotalInclForeign - TotalTaxForeignRaw);
			}
		}

		public Double TotalExclForeignRaw
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return TotalExclBeforeDiscountForeignRaw - DiscountForeign;
				else
					return TotalInclForeign - TotalTaxForeignRaw;
			}
		}

		/// <summary>
		/// Gets or sets the total exclusive amount on the order detail record.
		/// </summary>
		public Double TotalExclBeforeDiscount
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * record.fUnitPriceExcl);
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}

		public Double TotalExclBeforeDiscountRaw
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return Quantity * record.fUnitPriceExcl;
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}

		public Double TotalExclBeforeDiscountForeign
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * UnitSellingPriceForeign);
				else
					return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
			}
		}

		public Double TotalExclBeforeDiscountForeignRaw
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return Quantity * UnitSellingPriceForeign;
				else
					return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
			}
		}

		internal Double TotalExclAfterDiscount
		{
			get
			{
				if (this.document != null)
				{
					return document.ApplyDiscountCurrency(TotalExcl);
				}
				else
				{
					return TotalExcl;
				}
			}
		}

		internal Double TotalExclAfterDiscountForeign
		{
			get
			{
				if (this.document != null)
				{
					return document.ApplyDiscountCurrency(TotalExclForeign);
				}
				else
				{
					return TotalExclForeign;
				}
			}
		}

		/// <summary>
		/// Gets or sets the total tax amount on the order detail record.
		/// </summary>
		public Double TotalTax
		{
			get { return record.fQuantityLineTaxAmount; }

			set
			{
				// A tax amount typed in after the price was given in foreign terms is treated as
				// an override of the calculated tax.
				if (sellingPriceIsForeign == true)
				{
					TaxOverride = true;
				}

				record.fQuantityLineTaxAmount = Utils.CurrencyRound(value);
				record.fQuantityLineTaxAmountForeign = getForeignValueRounded(value);

				// The tax may not exceed the exclusive value, except at a 100% rate, where the
				// exclusive value is zero or meaningless.
				if (TaxType != null && TaxType.Rate != 100 && TotalExcl != 0 && System.Math.Abs(TotalTax) > System.Math.Abs(TotalExcl))
				{
					throw new EvolutionException("The tax amount cannot be greater than the line exclusive amount.");
				}

				// When the tax equals the exclusive value, the rate is 100%, which only an
				// inclusive line can carry.
				if (TaxMode == TaxMode.Exclusive && value == this.TotalExcl && value != 0)
				{
					throw new EvolutionException("100 % tax amount can only be applied to a document of type inclusive tax.");
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets total tax unrounded after calculating exlusive tax amount
		/// </summary>
		public Double TotalTaxRaw
		{
			get { return totalTaxRaw; }
			set
			{
				totalTaxRaw = value;
				totalTaxForeignRaw = getForeignValue(value);
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record after the document discount (if any).
		/// </summary>
		internal Double TotalTaxAfterDocumentDiscount
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalTax);
				}
				else
				{
					return TotalTax;
				}
			}
		}

		internal Double TotalTaxAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalTaxForeign);
				}
				else
				{
					return TotalTaxForeign;
				}
			}
		}

		/// <summary>
		/// Gets or sets the total tax (in foreign credit) amount on the order detail record.
		/// </summary>
		public Double TotalTaxForeign
		{
			get { return record.fQuantityLineTaxAmountForeign; }

			set
			{
				if (sellingPriceIsLocal == true)
				{
					TaxOverride = true;
				}

				record.fQuantityLineTaxAmount = getLocalValueRounded(value);
				record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound(value);

				if (TaxType.Rate != 100 && TotalExclForeign != 0 && Math.Abs(TotalTaxForeign) > Math.Abs(TotalExclForeign))
				{
					throw new EvolutionException("The foreign tax amount cannot be greater than the line foreign exclusive amount.");
				}

				if (TaxMode == TaxMode.Exclusive && value == this.TotalExclForeign && value != 0)
				{
					throw new EvolutionException("100 % foreign tax amount can only be applied to a document of type inclusive tax.");
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets total foreign tax unrounded after calculating exlusive tax amount
		/// </summary>
		public Double TotalTaxForeignRaw
		{
			get { return totalTaxForeignRaw; }
			set
			{
				totalTaxRaw = getLocalValue(value);
				totalTaxForeignRaw = value;
			}
		}

		public Double TotalTaxBeforeDiscount
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
				{
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscount, record.fTaxRate));
				}
				else
				{
					return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscount, record.fTaxRate));
				}
			}
		}

		public Double TotalTaxBeforeDiscountForeign
		{
			get
			{
				// At a 100% discount the discounted tax is zero and cannot be reversed, so the
				// undiscounted tax is recomputed from the undiscounted total instead.
				if (DiscountPercent == 100)
				{
					if (taxMode == SyreTra.TaxMode.Exclusive)
					{
						return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscountForeign, record.fTaxRate));
					}
					else
					{
						return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscountForeign, record.fTaxRate));
					}


				}
				else
				{
					return Utils.ReverseDiscountCurrency(TotalTaxForeign, DiscountPercent);

				}
			}
		}

		/// <summary>
		/// Gets or sets the total inclusive amount on the order detail record.
		/// </summary>
		public Double TotalIncl
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return TotalExcl + TotalTax;
				else
					return Utils.CurrencyRound(TotalInclBeforeDiscount - Discount);
			}
		}

		/// <summary>
		/// Gets or sets the total inclusive amount on the order detail record.
		/// </summary>
		public Double TotalInclForeign
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return TotalExclForeign + TotalTaxForeign;
				else
					return Utils.CurrencyRound(TotalInclBeforeDiscountForeign - DiscountForeign);
			}
		}

		/// <summary>
		/// Gets or sets the total inclduing amount on the order detail record.
		/// </summary>
		public Double TotalInclBeforeDiscount
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return TotalExclBeforeDiscount + TotalTaxBeforeDiscount;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceIncl);
			}
		}

		/// <summary>
		/// Gets or sets the total inclusive amount on the order detail record.
		/// </summary>
		public Double TotalInclBeforeDiscountForeign
		{
			get
			{
				if (taxMode == SyreTra.TaxMode.Exclusive)
					return TotalExclBeforeDiscountForeign + TotalTaxBeforeDiscountForeign;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceInclForeign);
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the outstanding quantity.
		/// </summary>
		public Double TotalOutstandingExcl
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				// The outstanding value is the outstanding share of the line total. For example, 4
				// of 10 units at 250.00 gives 100.00.
				return Utils.CurrencyRound(Outstanding / Quantity * TotalExcl);
			}
		}

		internal Double TotalOutstandingExclAfterDocumentDiscount
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalOutstandingExcl);
				}
				else return TotalOutstandingExcl;
			}
		}

		/// <summary>
		/// Gets the total exclusive foreign amount on the order detail record for the outstanding quantity.
		/// </summary>
		public Double TotalOutstandingExclForeign
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(Outstanding / Quantity * TotalExclForeign);
			}
		}

		internal Double TotalOutstandingExclAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalOutstandingExclForeign);
				}
				else return TotalOutstandingExclForeign;
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the outstanding quantity.
		/// </summary>
		public Double TotalOutstandingTax
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && TaxOverride == false)
				{
					return 0;
				}

				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(Outstanding / Quantity * TotalTax);
			}
		}

		internal Double TotalOutstandingTaxAfterDocumentDiscount
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalOutstandingTax);
				}
				else return TotalOutstandingTax;
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the outstanding quantity.
		/// </summary>
		public Double TotalOutstandingTaxForeign
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && TaxOverride == false)
				{
					return 0;
				}

				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(Outstanding / Quantity * TotalTaxForeign);
			}
		}

		internal Double TotalOutstandingTaxAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalOutstandingTaxForeign);
				}
				else return TotalOutstandingTaxForeign;
			}
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the outstanding quantity.
		/// </summary>
		public Double TotalOutstandingIncl
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}
				return Utils.CurrencyRound(Outstanding / Quantity * TotalIncl);
			}
		}

		/// <summary>
		/// Gets the total inclusive foreign amount on the order detail record for the outstanding quantity.
		/// </summary>
		public Double TotalOutstandingInclForeign
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}
				return Utils.CurrencyRound(Outstanding / Quantity * TotalInclForeign);
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the processed quantity.
		/// </summary>
		public Double TotalProcessedExcl
		{
			get { return record.fQtyProcessedLineTotExcl; }
		}

		/// <summary>
		/// Gets the total exclusive foreign amount on the order detail record for the processed quantity.
		/// </summary>
		public Double TotalProcessedExclForeign
		{
			get { return record.fQtyProcessedLineTotExclForeign; }
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the processed quantity.
		/// </summary>
		public Double TotalProcessedTax
		{
			get { return record.fQtyProcessedLineTaxAmount; }
		}

		/// <summary>
		/// Gets the total tax foreign amount on the order detail record for the processed quantity.
		/// </summary>
		public Double TotalProcessedTaxForeign
		{
			get { return record.fQtyProcessedLineTaxAmountForeign; }
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the processed quantity.
		/// </summary>
		public Double TotalProcessedIncl
		{
			get { return record.fQtyProcessedLineTotIncl; }
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the processed quantity.
		/// </summary>
		public Double TotalProcessedInclForeign
		{
			get { return record.fQtyProcessedLineTotInclForeign; }
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessExcl
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				// The unrounded exclusive total is scaled and rounded once, avoiding double
				// rounding.
				return Utils.CurrencyRound(ToProcess / Quantity * TotalExclRaw);
			}
		}

		public Double TotalToProcessExclRaw
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return ToProcess / Quantity * TotalExclRaw;
			}
		}

		internal Double TotalToProcessAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null)
				{
					// DiscountAdjustment is added after the document discount, so a caller can
					// correct rounding differences across lines.
					return document.ApplyDiscountCurrency(TotalToProcessExcl) + DiscountAdjustment;
				}
				else return TotalToProcessExcl;
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the to-process quantity.
		/// </summary>
		internal Double TotalToProcessAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalToProcessExclForeign) + DiscountAdjustmentForeign;
				}
				else return TotalToProcessExclForeign;
			}
		}

		/// <summary>
		/// Gets the total discountable amount on the order detail record for the to-process quantity.
		/// </summary>
		internal Double TotalAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalExcl) + DiscountAdjustment;
				}
				else return TotalExcl;
			}
		}

		internal Double TotalAfterDocumentDiscountIncl
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscount(TotalIncl);
				}
				else return TotalIncl;
			}
		}

		/// <summary>
		/// Gets the total foreign discountable amount on the order detail record for the to-process quantity.
		/// </summary>
		internal Double TotalAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalExclForeign) + DiscountAdjustmentForeign;
				}
				else return TotalExclForeign;
			}
		}

		/// <summary>
		/// Gets the total foreign discountable amount on the order detail record for the to-process quantity.
		/// </summary>
		internal Double TotalAfterDocumentDiscountInclForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalInclForeign);
				}
				else return TotalInclForeign;
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessExclForeign
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalExclForeignRaw);
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessExclBeforeDiscount
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalExclBeforeDiscount);
			}
		}

		public Double TotalToProcessExclBeforeDiscountForeign
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalExclBeforeDiscountForeign);
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessTax
		{
			get { return record.fQtyToProcessLineTaxAmount; }
			set
			{
				record.fQtyToProcessLineTaxAmount = Utils.CurrencyRound(value);

				// Document in foreign credit or changed local value.
				if ((this.Document != null && this.Document.Account.IsForeignCurrencyAccount) || this.sellingPriceChanging)
				{
					record.fQtyToProcessLineTaxAmountForeign = Utils.CurrencyRound(getForeignValue(value));
				}
			}
		}

		public Double TotalToProcessTaxRaw
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return ToProcess / Quantity * TotalTaxRaw;
			}
		}

		public Double TotalToProcessTaxAfterDocumentDiscount
		{
			get
			{
				if (document == null)
				{
					return TotalToProcessTax;
				}
				else
				{
					return Document.ApplyDiscountCurrency(TotalToProcessTax);
				}
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessTaxForeign
		{
			get { return record.fQtyToProcessLineTaxAmountForeign; }
			set
			{
				record.fQtyToProcessLineTaxAmountForeign = Utils.CurrencyRound(value);

				// Document in foreign credit or changed foreign value.
				if ((this.Document != null && this.Document.Account.IsForeignCurrencyAccount) || this.sellingPriceChanging)
				{
					record.fQtyToProcessLineTaxAmount = Utils.CurrencyRound(getLocalValue(value));
				}
			}
		}

		public Double TotalToProcessTaxForeignRaw
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return ToProcess / Quantity * TotalTaxForeignRaw;
			}
		}

		public Double TotalToProcessTaxForeignAfterDocumentDiscount
		{
			get
			{
				if (document == null)
				{
					return TotalToProcessTaxForeign;
				}
				else
				{
					return Document.ApplyDiscountCurrency(TotalToProcessTaxForeign);
				}
			}
		}

		public Double TotalToProcessTaxBeforeDiscount
		{
			get
			{
				// At a 100% discount the inclusive and exclusive to-process totals give no usable
				// difference, so tax is calculated from the undiscounted exclusive amount.
				if (DiscountPercent == 100)
				{
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscount, record.fTaxRate));
				}
				else
				{
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscount - TotalToProcessExclBeforeDiscount);
				}
			}
		}

		public Double TotalToProcessTaxBeforeDiscountForeign
		{
			get
			{
				if (DiscountPercent == 100)
				{
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscountForeign, record.fTaxRate));
				}
				else
				{
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscountForeign - TotalToProcessExclBeforeDiscountForeign);
				}
			}
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessIncl
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalIncl);
			}
		}

		internal Double TotalToProcessInclAfterDocumentDiscount
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscount(TotalToProcessIncl);
				}
				else return TotalToProcessIncl;
			}
		}

		internal Double TotalToProcessInclAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalToProcessInclForeign);
				}
				else return TotalToProcessInclForeign;
			}
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the to-process quantity.
		/// </summary>
		public Double TotalToProcessInclForeign
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalInclForeign);
			}
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the to-process quantity before document discount.
		/// </summary>
		public Double TotalToProcessInclBeforeDiscount
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalInclBeforeDiscount);
			}
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the to-process quantity before document discount.
		/// </summary>
		public Double TotalToProcessInclBeforeDiscountForeign
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(ToProcess / Quantity * TotalInclBeforeDiscountForeign);
			}
		}

		internal Double TotalLastProcessExclRaw
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}
				else
				{
					return LastProcess / Quantity * TotalExcl;
				}
			}
		}

		internal Double TotalLastProcessExclForeignRaw
		{
			get
			{
				if (Quantity == 0)
				{
					return 0;
				}
				else
				{
					return LastProcess / Quantity * TotalExclForeign;
				}
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the last-processed quantity.
		/// </summary>
		public Double TotalLastProcessExcl
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclRaw);
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the last-processed quantity
		/// after the document discount (if any).
		/// </summary>
		public Double TotalLastProcessExclAfterDocumentDiscount
		{
			get
			{
				if (document == null)
				{
					return TotalLastProcessExcl;
				}
				else
				{
					return document.ApplyDiscountCurrency(TotalLastProcessExclRaw) + DiscountAdjustment;
				}
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the last-processed quantity.
		/// </summary>
		public Double TotalLastProcessExclForeign
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclForeignRaw);
			}
		}

		/// <summary>
		/// Gets the total exclusive amount on the order detail record for the last-processed quantity
		/// after the document discount (if any).
		/// </summary>
		public Double TotalLastProcessExclForeignAfterDocumentDiscount
		{
			get
			{
				if (document == null)
				{
					return TotalLastProcessExcl;
				}
				else
				{
					return document.ApplyDiscountCurrency(TotalLastProcessExclForeignRaw) + DiscountAdjustmentForeign;
				}
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the last-processed quantity.
		/// </summary>
		public Double TotalLastProcessTax
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && TaxOverride == false)
				{
					return 0;
				}

				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(LastProcess / Quantity * TotalTax);
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the last-processed quantity
		/// after the document discount (if any).
		/// </summary>
		public Double TotalLastProcessTaxAfterDocumentDiscount
		{
			get
			{
				if (document == null)
				{
					return TotalLastProcessTax;
				}
				else
				{
					return document.ApplyDiscountCurrency(TotalLastProcessTax);
				}
			}
		}


		/// <summary>
		/// Gets the total tax amount on the order detail record for the last-processed quantity.
		/// </summary>
		public Double TotalLastProcessTaxForeign
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && TaxOverride == false)
				{
					return 0;
				}

				if (Quantity == 0)
				{
					return 0;
				}

				return Utils.CurrencyRound(LastProcess / Quantity * TotalTaxForeign);
			}
		}

		/// <summary>
		/// Gets the total tax amount on the order detail record for the last-processed quantity
		/// after the document discount (if any).
		/// </summary>
		public Double TotalLastProcessTaxForeignAfterDocumentDiscount
		{
			get
			{
				return getForeignValueRounded(TotalLastProcessTaxAfterDocumentDiscount);
			}
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the last-processed quantity.
		/// </summary>
		public Double TotalLastProcessIncl
		{
			// LastProcess over Quantity with no zero-quantity guard: a zero quantity yields an
			// infinite value or NaN.
			get { return Utils.CurrencyRound(LastProcess / Quantity * TotalIncl); }
		}

		/// <summary>
		/// Gets the total inclusive amount on the order detail record for the last-processed quantity.
		/// </summary>
		public Double TotalLastProcessInclForeign
		{
			get { return Utils.CurrencyRound(LastProcess / Quantity * TotalInclForeign); }
		}

		/// <summary>
		/// Detaches the order detail record from its record ID and
		/// initialised its outstanding quantity to that stored in the record
		/// This should be called after making a copy of the object
		/// to ensure that the new instance of the object can be saved separately.
		/// </summary>
		internal void Detach(Boolean clearSerialNumbers)
		{
			// A zero ID makes the next save insert a new row instead of updating the source row.
			record.idInvoiceLines = 0;
			// So that the new order detail line will reserve the correct stock.
			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;

			lineDetail.Detach();

			// Clear serial numbers if we are copying this detail to another document
			if (clearSerialNumbers)
			{
				SerialNumbers.Clear();
			}
		}

		/// <summary>
		/// Initialises the object with default values
		/// </summary>
		internal void Initialise()
		{
			lineDetail = new OrderLineDetailCollection(this);
			serialNumbers = new SerialNumberCollection(this);

			// To protect against an undue serial number transaction, the serial number collection should be initialised to be empty.
			serialNumbers.Clear();

			resetInitQty();

			initInventoryItemID = 0;
			initWarehouseID = 0;

			taxMode = OrderBase.DefaultTaxMode;
			UseAttributeQtyMethod = false;
			UseQtyMatrixEntry = false;
		}

		/// <summary>
		/// Sets the document to which the order detail belongs. This method in intended for use by OrderDocument classes
		/// </summary>
		/// <param name="document">The document to which the order detail belongs</param>
		protected internal void SetDocument(OrderBase document)
		{
			this.document = document;
			SetDocumentLineDetail(document);

			// An archived line linked through the GRV line ID carries its tax override onto this
			// line.
			if (document.ArchiveDoc != null)
			{
				foreach (OrderDetail line in document.ArchiveDoc.Detail)
				{
					if (GrvLineID == line.LongID)
						TaxOverride = line.TaxOverride;
				}
			}

			if (RepresentativeID == 0 && document is SalesDocumentBase)
			{
				this.Representative = ((SalesDocumentBase)document).Representative;
			}

			// A line without its own project inherits the document's project.
			if (ProjectID == 0)
				this.Project = document.Project;

			if (SerialNumbers != null)
			{
				SerialNumbers.ResetSerial(stockMovement);
			}

			if (!document.IsLoading)
			{
				updateToProcessQty();
			}

			// Quotes reserve nothing, so their initial quantities are cleared.
			if (document.State == DocumentState.Quote)
			{
				resetInitQty();
			}

			// The unrounded working prices are seeded from the stored record only when they are
			// still zero. This keeps any more precise value that was set before the line was
			// attached.
			if (unitSellingPriceIncl == 0)
			{
				unitSellingPriceIncl = record.fUnitPriceIncl;
			}
			if (unitSellingPriceExcl == 0)
			{
				unitSellingPriceExcl = record.fUnitPriceExcl;
			}

			if (unitSellingPriceInclForeign == 0)
			{
				unitSellingPriceInclForeign = record.fUnitPriceInclForeign;
			}
			if (unitSellingPriceExclForeign == 0)
			{
				unitSellingPriceExclForeign = record.fUnitPriceExclForeign;
			}
			CalculateUnitSellingPrice();
			CalculateUnitSellingPriceForeign();

			// Whichever currency was entered last is re-assigned to itself. This recomputes the
			// other currency at the attached document's exchange rate, which was unknown while the
			// line had no document.
			if (document.ExchangeRate != 1 && LocalValueSet == true)
			{
				this.UnitSellingPrice = this.UnitSellingPrice;
			}
			else if (document.ExchangeRate != 1 && LocalValueSet == false)
			{
				this.UnitSellingPriceForeign = this.UnitSellingPriceForeign;
			}
		}

		protected internal void SetDocumentLineDetail(OrderBase document)
		{
			if (LineDetail != null && !LineDetail.IsEmpty())
			{
				LineDetail.SetDocumentLineDetail(document, this);
			}
		}

		internal void setOriginalLine(OrderDetail original)
		{
			record.iOrigLineID = original.LongID;
		}

		internal void DeleteFinal()
		{
			// Processed lines have moved stock or ledger values, so they cannot be deleted.
			if (record.fQtyProcessed > 0)
			{
				throw new EvolutionException("A confirmed (or partially cofirmed) line cannot be deleted.");
			}

			// Delete serial numbers if they exist
			serialNumbers.Delete(LongID);

			// Delete the order detail
			record.Delete();

			// Un-Reserved stock item from warehouse on sales or purchase orders
			if (InventoryItem != null)
			{
				updateSOPOQty.iInvoiceID = ID;
				// The deltas are negated so the stored procedure removes the quantities this line
				// had on order and reserved when it was last loaded or saved.
				updateSOPOQty.fQtyChange = -initQtyOrder;
				updateSOPOQty.fQtyReservedChange = -initQtyReserve;
				updateSOPOQty.DocType = (Int32)document.Type;
				updateSOPOQty.InvDocState = (Int32)document.State;
				updateSOPOQty.iStockCodeID = initInventoryItemID;
				updateSOPOQty.iWarehouseId = initWarehouseID;

				updateSOPOQty.iLotID = initLotID;
				updateSOPOQty.iBinLocationID = initBinLocationID;
				updateSOPOQty.xAttribute = Utils.StringToSqlXML(String.Empty); // When deleted we want to remove all attributes

				updateSOPOQty.Execute();
			}
		}
		#endregion

		#region Save & Delete

		internal virtual void BeforeAddLineDetail(OrderLineDetail lineDetail, System.ComponentModel.CancelEventArgs e) { }

		private Double CalcAdditionalCostForeignAmnt()
		{
			// With no additional cost there is nothing to apportion, so this return also skips the
			// ratio below.
			if (Utils.IsNullOrValue(TotalAdditionalCost, 0))
			{
				return 0;
			}

			Double TotalLocalAdditionalCost = 0;
			Double TotalForeignAdditionalCost = 0;
			if (this.Document != null)
			{
				switch (this.Document.Type)
				{
					case DocumentType.ReturnToSupplier:
						TotalLocalAdditionalCost = ((ReturnToSupplier)this.Document).AdditionalCosts.TotalAmount;
						TotalForeignAdditionalCost = ((ReturnToSupplier)this.Document).AdditionalCosts.TotalAmountForeign;
						break;

					case DocumentType.PurchaseOrder:
						TotalLocalAdditionalCost = ((PurchaseOrder)this.Document).AdditionalCosts.TotalAmount;
						TotalForeignAdditionalCost = ((PurchaseOrder)this.Document).AdditionalCosts.TotalAmountForeign;
						break;
				}

				// The foreign additional cost is apportioned in the same ratio as the local cost.
				// For example, if this line carries 50.00 of the document's 200.00 local cost and
				// the foreign total is 20.00, the line gets 20 × 50 / 200 = 5.00.
				return SyreTra.Utils.CurrencyRound(TotalForeignAdditionalCost * (TotalAdditionalCost / TotalLocalAdditionalCost));
			}

			return 0;
		}

		private void Validate()
		{
			RejectNull(document, "Inventory document detail record has to be assigned to an inventory document before saving.");
			// The line takes its invoice ID from the document, so the document must be saved
			// first.
			RejectFalse(document.IsSaved, "Inventory document detail record cannot be saved before the parent document is saved.");
			RejectNull(Account, "Inventory document detail record requires an item.");

			record.iInvoiceID = document.LongID;

			// Line quantities must agree with the line detail totals
			if (!UseQtyMatrixEntry)
			{
				if (Quantity != LineDetail.TotalQuantity)
				{
					throw new EvolutionException(String.Format("Line quantity of : {0} not equal to line detail total quantity of: {1}", Quantity, LineDetail.TotalQuantity));
				}

				if (ToProcess != LineDetail.TotalToProcessQuantity)
				{
					throw new EvolutionException(String.Format("Line to process quantity of : {0} not equal to line detail total to process quantity of: {1}", ToProcess, LineDetail.TotalToProcessQuantity));
				}

				if (Reserved != LineDetail.TotalReservedQuantity)
				{
					throw new EvolutionException(String.Format("Line quantity reserved of : {0} not equal to line detail total quantity reserved of: {1}", Reserved, LineDetail.TotalReservedQuantity));
				}

				if (LastProcess != LineDetail.TotalLastProcessQuantity)
				{
					throw new EvolutionException(String.Format("Line last process quantity of : {0} not equal to line detail total last process quantity of: {1}", LastProcess, LineDetail.TotalLastProcessQuantity));
				}

				if (Processed != LineDetail.TotalProcessedQuantity)
				{
					throw new EvolutionException(String.Format("Line processed quantity of : {0} not equal to line detail total processed quantity of: {1}", Processed, LineDetail.TotalProcessedQuantity));
				}
			}

			validateFinancialLine();
		}

		private void ValidatePosting()
		{
			if (Module == Module.Inventory)
			{
				if (InventoryItem.IsWarehouseTracked)
				{
					if (WarehouseContext == null)
					{
						throw new EvolutionException("Warehouse not specified for warehouse item '{0}'.", InventoryItem.Code);
					}

					// A warehouse context built for another item would post stock against the
					// wrong item.
					if (warehouseContext.InventoryItem.ID != InventoryItem.ID)
					{
						throw new EvolutionException("Incorrect warehouse context specified.");
					}

					// Issued serial numbers must be in stock in the issuing warehouse
					if (InventoryItem.IsSerialTracked && stockMovement == InventoryOperation.Decrease)
					{
						foreach (SerialNumber serialNumber in SerialNumbers)
						{
							if (serialNumber.CurrentLocation != SerialNumberLocation.InStock)
							{
								throw new EvolutionException("Serial number ({0}) within issuing warehouse ({1}) currently not in stock.", serialNumber.Code, Warehouse.Code);
							}

							if (!Warehouse.Equals(serialNumber.CurrentAccount))
							{
								throw new EvolutionException("Issuing warehouse ({0}) does not correspond to serial number's ({1}) current warehouse ({2}).", Warehouse, serialNumber.Code, serialNumber.CurrentAccount);
							}
						}
					}

					if (!InventoryItem.IsServiceItem && Warehouse.AllowMultipleBins)
					{
						RejectNull(BinLocation, "Warehouse allow multiple bins, but no bin location was specified for inventory item '{0}'", InventoryItem.Code);
					}
				}
				else if (warehouseContext != null)
				{
					warehouseContext = null;
				}

				if (InventoryItem.IsSerialTracked && stockMovement == InventoryOperation.Decrease)
				{
					foreach (SerialNumber serialNumber in SerialNumbers)
					{
						if (serialNumber.CurrentLocation != SerialNumberLocation.InStock)
						{
							throw new EvolutionException("Serial number ({0}) currently not in stock.", serialNumber.Code);
						}
					}
				}

				// Negative quantities are refused for serial-tracked items.
				if (InventoryItem.IsSerialTracked && Quantity < 0)
				{
					throw new NotImplementedException("Negative quantity on serial numbered items is not currently supported.");
				}

				if (InventoryItem.StockingUnitID != 0 && UnitID == 0)
				{
					throw new EvolutionException("Item '{0}' has a stocking unit defined but no unit has been set on the order detail record.  Processing aborted.", InventoryItem.Code);
				}
			}
		}

		private void validateFinancialLine()
		{
			if (Module == Module.GL && GLAccount != null)
			{
				RejectNull(TaxType, String.Format("No Tax Type specified for ledger line. Account : '{0}'", GLAccount.Code));
			}
		}

		protected internal override void OnSave()
		{
			RejectNull(document, "An inventory document detail record cannot be saved directly.");

			// Save unit cost
			if (!(document.Type == DocumentType.CreditNote || document.Type == DocumentType.PurchaseOrder))
			{
				// Re-cost each time item is saved to allow for changes
				record.fUnitCost = this.InventoryItem != null && document.Type == DocumentType.SalesOrder ? this.InventoryItem.UnitCost : 0;
			}

			record.fUnitCostForeign = getForeignValueRounded(record.fUnitCost);

			// Fill in additional cost amounts in funct currency
			record.fAddCostForeign = CalcAdditionalCostForeignAmnt();
			Validate();

			// Validate warehouse
			if (Module == Module.Inventory && InventoryItem.IsWarehouseTracked)
			{
				// Assign record mirror of warehouse
				if (warehouseContext != null)
				{
					record.iWarehouseID = WarehouseID;
				}
				else if (record.iWarehouseID == 0)
				{
					throw new EvolutionException(String.Format("No Warehouse specified for Warehouse Item '{0}'",
					InventoryItem != null ? InventoryItem.Code : String.Empty));
				}

				if (Warehouse.AllowMultipleBins && LineDetail.Single.record.iStockBinLocationID == 0)
				{
					throw new EvolutionException(String.Format("No Bin Location specified for Warehouse '{0}'",
						  Warehouse != null ? Warehouse.Code : String.Empty));
				}
			}

			if (InventoryItem != null && InventoryItem.IsAttribute)
			{
				LineDetail.Single.record.iAttributeGroupID = InventoryItem.AttributeGroupID;
				// Only sales and purchase orders keep to-process and reserved attribute
				// quantities. Other documents clear them before the detail XML is committed.
				if ((document.Type != DocumentType.SalesOrder) && (document.Type != DocumentType.PurchaseOrder))
					LineDetail.Single.ZeroizeTransactionQty(QuantityType.ToProcess, QuantityType.Reserved);

				LineDetail.Single.CommitDetailXml();
			}
			else
			{
				LineDetail.Single.record.xAttribute = String.Empty;
			}

			if (!LineDetail.IsOwnerSet())
			{
				LineDetail.SetDocumentLineDetail(document, this);
			}

			// The price is re-assigned to itself so that rounding, the foreign price and the tax
			// are recomputed with the current tax rate and exchange rate before the totals are
			// copied to the record.
			UnitSellingPrice = UnitSellingPrice;

			// The foreign prices are refreshed from the current tax rate before the totals below
			// are stored.
			if (taxType != null)
			{
				if (taxMode == TaxMode.Inclusive)
				{
					record.fUnitPriceInclForeign = this.UnitSellingPriceForeign;
					record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(this.UnitSellingPriceForeign, record.fTaxRate));
				}
				else
				{
					record.fUnitPriceExclForeign = this.UnitSellingPriceForeign;
					record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(this.UnitSellingPriceForeign, taxType.Rate));
				}
			}

			// Save additional totals
			record.fQuantityLineTotExcl = this.TotalExcl;
			record.fQuantityLineTotExclForeign = this.TotalExclForeign;
			record.fQuantityLineTaxAmount = this.TotalTax;
			record.fQuantityLineTaxAmountForeign = this.TotalTaxForeign;
			record.fQuantityLineTotIncl = this.TotalIncl;
			record.fQuantityLineTotInclForeign = this.TotalInclForeign;

			// New totals
			record.fQtyToProcessLineTotIncl = TotalToProcessIncl;
			record.fQtyToProcessLineTotExcl = TotalToProcessExcl;

			record.fQtyToProcessLineTotInclNoDisc = TotalToProcessInclBeforeDiscount;
			record.fQtyToProcessLineTotExclNoDisc = TotalToProcessExclBeforeDiscount;
			record.fQtyToProcessLineTaxAmountNoDisc = TotalToProcessTaxBeforeDiscount;
			record.fQuantityLineTotExclNoDisc = this.TotalExclBeforeDiscount;
			record.fQuantityLineTotExclNoDiscForeign = this.TotalExclBeforeDiscountForeign;
			record.fQuantityLineTaxAmountNoDisc = this.TotalTaxBeforeDiscount;
			record.fQuantityLineTaxAmountNoDiscForeign = this.TotalTaxBeforeDiscountForeign;
			record.fQuantityLineTotInclNoDisc = this.TotalInclBeforeDiscount;
			record.fQuantityLineTotInclNoDiscForeign = this.TotalInclBeforeDiscountForeign;
			// These snapshots are taken before the write and become the baseline that a later
			// delete reverses.
			initQtyReserve = Reserved;
			initQtyOrder = Outstanding;
			// Keep references for later
			if (InventoryItem != null)
			{
				initInventoryItemID = InventoryItem.ID;
				initWarehouseID = WarehouseID;
				// The lot ID is read from the first line detail, which assumes at least one detail
				// exists for item lines.
				initLotID = LineDetail[0].LotID;
				initBinLocationID = BinLocationID;
			}

			// Insert or update record
			if (record.idInvoiceLines == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}

			// Update line detail collection while we've got a non-zero pump line ID
			lineDetail.Save();

			// Save serial numbers
			if (Module == Module.Inventory && InventoryItem.IsSerialTracked)
			{
				serialNumbers.Save(this);
			}
		}

		internal void Process(Int64 archID)
		{
			// Nothing to process: the last-process figures are cleared so the line does not report
			// a previous run as its latest one.
			if (ZeroToProcess())
				return;

			ValidatePosting();

			// Line details are processed first. UpdateProcessed then reads the line's ToProcess,
			// so zeroing it must come after that call.
			lineDetail.Process(archID);

			// Update line summaries
			UpdateProcessed();

			// Zero to process
			SetToProcessValue(0);

			if (inventoryItem != null)
			{
				// For attribute items, processed attribute quantities are carried into the detail
				// XML, and the to-process attribute quantities are cleared before it is committed.
				if (inventoryItem.IsAttribute && LineDetail != null && !LineDetail.IsEmpty())
				{
					LineDetail.Single.UpdateProcessedAttributes();
					LineDetail.Single.ZeroizeTransactionQty(QuantityType.ToProcess);
					LineDetail.Single.CommitDetailXml();
				}
			}
		}

		public static int Find(string criteria)
		{
			return 0;
		}

		protected internal override void OnDelete()
		{
			if (document == null)
			{
				throw new EvolutionException(
								"An order detail record cannot be deleted unless it belongs to an order detail collection."
								);
			}

			// IMPORTANT NOTE: Removing the line will call this OnDelete method to be executed.
			// Hence we CANNOT do otherwise, then remove it.

			// Don't do database table deletion at this stage
			document.Detail.Remove(this);
		}
		#endregion

		#region List and Find
		public DataTable List(string criteria)
		{
			return null;
		}
		#endregion Save & Delete

		#region Children
		/// <summary>
		/// Gets a collection of user fields associated with the detail record.
		/// </summary>
		public FieldCollection UserFields
		{
			get
			{
				return record.UserFields;
			}
		}

		/// <summary>
		/// Gets a collection of serial numbers associated with the current order detail record, if any.
		/// </summary>
		public SerialNumberCollection SerialNumbers { get { return this.serialNumbers; } }

		/// <summary>
		/// Gets a list of line details associated with the order detail line
		/// </summary>
		internal OrderLineDetailCollection LineDetail
		{
			get
			{
				return lineDetail;
			}
		}
		#endregion Children

		#region Events and eventhandlers

		#region GLPostingEvents
		internal event SyreTra.TransactionBase.GLPostingEventHandler GLDebitPosting;
		internal event SyreTra.TransactionBase.GLPostingEventHandler GLCreditPosting;

		private void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (GLDebitPosting != null)
				GLDebitPosting(sender, e);
		}

		private void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (GLCreditPosting != null)
				GLCreditPosting(sender, e);
		}
		#endregion
		#endregion

		#region Clone
		internal OrderDetail Clone()
		{
			// MemberwiseClone shares every reference field. Only the record and the line detail
			// collection are given their own copies.
			OrderDetail clone = (OrderDetail)this.MemberwiseClone();
			clone.record = (Internal.Database.DBInvoiceLines)record.Clone();
			clone.lineDetail = (OrderLineDetailCollection)lineDetail.Clone();
			return clone;
		}

		/// <summary>
		/// Obsolete - creates a reusable copy of the order detail with its 'processed' quantity zeroed, and with its serial numbers cleared.
		/// </summary>
		/// <returns>A clone of the current order detail.</returns>
		public OrderDetail _Copy()
		{
			OrderDetail c = Clone();
			// Processed amounts are reset before detaching, so Detach snapshots the outstanding
			// quantity as the full quantity.
			c.ResetProcessed();
			c.Detach(true);
			c.document = null;
			return c;
		}

		/// <summary>
		/// Obsolete - creates a reusable copy of the order detail with its 'processed' quantity zeroed, and its serial numbers optionally cleared.
		/// </summary>
		/// <param name="clearSerialNumbers"><i>True</i> to clear the copy serial numbers (e.g. in preparation for another processing run). <i>False</i> to maintain serial numbers and their original order detail.</param>
		/// <returns>A clone of the current order detail.</returns>
		public OrderDetail _Copy(Boolean clearSerialNumbers)
		{
			OrderDetail c = Clone();
			c.ResetProcessed();
			c.Detach(clearSerialNumbers);
			c.document = null;
			return c;
		}
		#endregion Clone

		public void SetAttributeQuantities(Double quantity, Double toProcess, Double reserved, params AttributeTypeValue[] args)
		{
			LineDetail.Single.SetAttributeQuantities(quantity, toProcess, reserved, args);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public void SetAttributeQuantities(Double quantity, Double toProcess, Double reserved, List<AttributeTypeValue> list)
		{
			LineDetail.Single.SetAttributeQuantities(quantity, toProcess, reserved, list);
		}

		public AttributeTxQuantityGroup ListAttributeQuantities()
		{
			return LineDetail.Single.ListAttributeQuantities();
		}

		public Boolean ValidateNegativeAttributeQuantities(out String[] arrayNegativeAttributes)
		{
			return LineDetail.Single.ValidateNegativeAttributeQuantities(out arrayNegativeAttributes);
		}

		private Double getForeignValueRounded(Double value)
		{
			return SyreTra.Utils.CurrencyRound(getForeignValue(value));
		}

		private Double getForeignValue(Double value)
		{
			if (document != null)
				return SyreTra.Utils.ToCurrency(value, this.document.ExchangeRate);

			return value;
		}

		private Double getLocalValueRounded(Double value)
		{
			return SyreTra.Utils.CurrencyRound(getLocalValue(value));
		}

		private Double getLocalValue(Double value)
		{
			if (document != null)
				return SyreTra.Utils.FromCurrency(value, this.document.ExchangeRate);

			return value;
		}

		public override String ToString()
		{
			if (this.InventoryItem != null || this.GLAccount != null)
			{
				return String.Format("{0}: {1} @ {2}", Description, Quantity, UnitSellingPrice);
			}
			else
				return base.ToString();
		}

		public void SetUserField(String fieldName, Object fieldValue)
		{
			this.UserFields[fieldName] = fieldValue;
		}

		public Object GetUserField(String fieldName)
		{
			return this.UserFields[fieldName];
		}
	}
}
