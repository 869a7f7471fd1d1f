using System;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Inventory document detail record.  Each record specifies a single order line,
	/// such as selling a quantity of a certain inventory item.  Inventory document
	/// detail records are part of inventory documents (e.g. inventory sales order); 
	/// at least one detail record is required for each header record.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class RetailDocketDetail : BranchedRecordBase
	{
		#region Instance data
		private RetailDocketBase	document;
		private RetailDocketDetail	originalDetailLine;
		private InventoryItem		inventoryItem;
		private WarehouseContext	warehouseContext;
		private TaxRate				taxType;
		private SerialNumberCollection serialNumbers;
		internal TaxMode			taxMode;
		private Unit				unit;
		private Lot					lot;
		private GLAccount ovrSalesAccount;
		private GLAccount ovrCoSAccount;
		private GLAccount ovrStockAccount;
		private SalesRepresentative salesRep;
		private Project	project;
		/// <summary>
		/// Values as of the last save. Ordered and reserved quantity updates are booked as
		/// differences from these.
		/// </summary>
		private int initInventoryItemID, initWarehouseID, initLotID;
		private double initQtyOrder, initQtyReserve;
		#endregion
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="RetailDocketDetail"/> is being loaded from DB
		/// </summary>
		/// <value><c>true</c> if loading; otherwise, <c>false</c>.</value>
		internal bool IsLoading
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the discount adjustment
		/// </summary>
		/// <value>The discount adjustment.</value>
		internal double DiscountAdjustment
		{
			get;
			set;
		}

		internal double DiscountAdjustmentForeign
		{
			get;
			set;
		}

		#region Database
		internal DBInvoiceLines record = new DBInvoiceLines();
		#endregion
		/// <summary>
		/// True when the local price was entered last. It selects the direction of currency
		/// conversion.
		/// </summary>
		internal bool LocalValueSet = true;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public RetailDocketDetail()
		{
			Initialise();
		}

		private RetailDocketDetail(TaxMode taxMode)
			: this()
		{
			this.taxMode = taxMode;
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="RetailDocketDetail"/> class.
		/// </summary>
		/// <param name="item">The inventory item.</param>
		/// <param name="warehouseCode">The warehouse code, if the item is warehouse tracked. See <see cref="Warehouse.Code"/>.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <param name="price">The unit selling price, as specified by <paramref name="item" />.</param>
		/// <param name="taxMode">Specifies whether the supplied unit selling price <paramref name="price" /> is inclusive or exclusive of tax.</param>
		public RetailDocketDetail(InventoryItem item, string warehouseCode, double quantity, double price, TaxMode taxMode)
			: this()
		{
			this.TaxMode = taxMode;
			InventoryItem = item;
			Quantity = quantity;
			if (warehouseCode != String.Empty)
				this.WarehouseContext = item.WarehouseContexts[Warehouse.Find("code = '" + (warehouseCode ?? String.Empty).Replace("'", "''") + "'")];
			UnitSellingPrice = price;
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="RetailDocketDetail"/> class.
		/// </summary>
		/// <param name="item">The inventory item.</param>
		/// <param name="warehouseCode">The warehouse code, if the item is warehouse tracked. See <see cref="Warehouse.Code"/>.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <param name="price">The unit selling price, as specified by <paramref name="item" />.</param>
		public RetailDocketDetail(InventoryItem item, string warehouseCode, double quantity, double price)
			: this(item, warehouseCode, quantity, price, OrderBase.DefaultTaxMode)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="RetailDocketDetail"/> class.
		/// </summary>
		/// <param name="item">The inventory item.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <param name="price">The unit selling price, as specified by <paramref name="item" />.</param>
		public RetailDocketDetail(InventoryItem item, double quantity, double price)
			: this(item, String.Empty, quantity, price)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="RetailDocketDetail"/> class.
		/// </summary>
		/// <param name="item">The inventory item.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <param name="price">The unit selling price, as specified by <paramref name="item" />.</param>
		/// <param name="taxMode">Specifies whether the supplied unit selling price <paramref name="price" /> is inclusive or exclusive of tax.</param>
		public RetailDocketDetail(InventoryItem item, double quantity, double price, TaxMode taxMode)
			: this(item, String.Empty, quantity, price, taxMode)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="RetailDocketDetail"/> class.
		/// </summary>
		/// <param name="itemCode">The item code.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <param name="price">The unit selling price, as specified by <paramref name="itemCode" />.</param>
		public RetailDocketDetail(string itemCode, double quantity, double price)
			: this(new InventoryItem(itemCode), quantity, price)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="RetailDocketDetail"/> class.
		/// </summary>
		/// <param name="id">The database ID of the record to be retrieved.</param>
		public RetailDocketDetail(long id)
		{
			record.Get(id);

			// Snapshot of what the stored row has already booked. Saving and processing compute
			// their deltas against it.
			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;
			initInventoryItemID = record.iStockCodeID;
			initWarehouseID = record.iWarehouseID;
			serialNumbers = new SerialNumberCollection(this);
		}

		/// <summary>
		/// Gets the database identifier of the inventory document detail record.
		/// </summary>
		/// <value>The database identifier of the retail docket detail record.</value>
		public override int ID => Utils.TransitionIntDownCast(record.idInvoiceLines);

		/// <summary>
		/// Gets the database identifier of the inventory document detail line.
		/// </summary>
		/// <value>The database identifier of the retail docket detail line.</value>
		public override long LongID => record.idInvoiceLines;

		internal override int getBranchID() => record.BranchID;

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Attaches the line to its docket. The rep and project are inherited only when unset,
		/// queued quantity follows the quantity unless the document is loading, and prices are
		/// reconciled with the exchange rate.
		/// </summary>
		protected internal void SetDocument(RetailDocketBase document)
		{
			this.document = document;
			if (RepresentativeID == 0 && document is RetailSalesDocketBase)
				Representative = (document as RetailSalesDocketBase).Representative;
			if (ProjectID == 0) Project = document.Project;
			if (!document.IsLoading)
				updateToProcessQty();

			// Quotes book no ordered quantity, so the snapshot starts at zero.
			if (document.State == DocumentState.Quote)
				resetInitQty();

			// Lines loaded from the database have empty price caches, so they are filled from the
			// record before recalculation.
			if (unitSellingPriceIncl == 0)
				unitSellingPriceIncl = record.fUnitPriceIncl;

			if (unitSellingPriceExcl == 0)
				unitSellingPriceExcl = record.fUnitPriceExcl;

			if (unitSellingPriceInclForeign == 0)
				unitSellingPriceInclForeign = record.fUnitPriceInclForeign;

			if (unitSellingPriceExclForeign == 0)
				unitSellingPriceExclForeign = record.fUnitPriceExclForeign;

			CalculateUnitSellingPrice();
			CalculateUnitSellingPriceForeign();

			// Assigning the price to itself reruns the setter now that the document, and so its
			// exchange rate, is known. When the local price was entered last, the foreign price is
			// derived from it; otherwise the local price is derived from the foreign one. At a
			// rate of 1 both are equal, so nothing is redone.
			if (document.ExchangeRate != 1 && LocalValueSet)
			{
				UnitSellingPrice = UnitSellingPrice;
			}
			else if (document.ExchangeRate != 1 && !LocalValueSet)
			{
				UnitSellingPriceForeign = UnitSellingPriceForeign;
			}
		}

		private void resetInitQty()
		{
			initQtyOrder = initQtyReserve = 0;
		}

		/// <summary>
		/// Invoices and returns both derive direction from the sign of the quantity: negative
		/// increases stock and positive decreases it.
		/// </summary>
		private InventoryOperation stockMovement
		{
			get
			{
				switch (document.RetailDocumentType)
				{
					case RetailDocumentType.Invoice:
					case RetailDocumentType.Return:
						if (Quantity < 0)
							return InventoryOperation.Increase;
						else
							return InventoryOperation.Decrease;
					default:
						throw new EvolutionException("Cannot determine stock movement from retail document type {0}", document.RetailDocumentType);
				}
			}
		}

		internal RetailDocketDetail OriginalDetailLine
		{
			get
			{
				if (originalDetailLine == null && record.iOrigLineID > 0)
					originalDetailLine = new RetailDocketDetail(record.iOrigLineID);
				return originalDetailLine;
			}
		}

		/// <summary>
		/// Sets internal original detail line.
		/// </summary>
		internal void setOriginalLine(RetailDocketDetail original)
		{
			record.iOrigLineID = original.LongID;
		}

		/// <summary>
		/// Gets or sets the inventory item.
		/// </summary>
		/// <value>The account.</value>
		public AccountBase Account
		{
			get
			{
				if (Module == Module.Inventory)
					return InventoryItem;
				else
					return null;
			}
			set
			{
				if (value is InventoryItem)
					InventoryItem = (InventoryItem)value;
			}
		}

		/// <summary>
		/// Gets or sets the inventory item, represented by an <see cref="InventoryItem"/> object.
		/// </summary>
		/// <value>The inventory item.</value>
		public InventoryItem InventoryItem
		{
			get
			{
				if (inventoryItem == null && record.iStockCodeID > 0 && Module == Module.Inventory)
					inventoryItem = new InventoryItem(record.iStockCodeID);
				return inventoryItem;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				// A processed line keeps its item.
				if (record.fQtyProcessed > 0 && !AreEqual(value, inventoryItem))
					throw new EvolutionException("Stock item cannot be changed on a confirmed (or partially cofirmed) line.");

				inventoryItem = value;
				serialNumbers.InventoryItem = value;

				// A warehouse context belongs to one item, so it is cleared on an item change.
				warehouseContext = null;
				if (value != null)
				{
					record.iStockCodeID = value.ID;
					record.iModule = (int)Module.Inventory;
					serialNumbers.Module = Module.Inventory;
					// A default tax type is applied only when none is set.
					if (TaxType == null)
						TaxType = getDefaultDocumentTaxType();

					//update commissionable flag
					record.bChargeCom = value.IsCommissionable;
					record.bIsLotItem = value.IsLotTracked;
					record.bIsSerialItem = value.IsSerialTracked;
					record.bIsWhseItem = value.IsWarehouseTracked;

					setDefaultItemCost();
					// The item's description is used only when the line has none.
					if (record.cDescription.Length == 0)
						record.cDescription = value.Description;

					// A unit on the line requires the item to have a stocking unit. When no unit
					// is set, a default is picked.
					if (value.StockingUnit == null)
					{
						if (Unit != null)
							throw new EvolutionException("Item '{0}' has no base unit configured; yet, inventory document detail record specifies unit '{1}'", InventoryItem.Code, Unit.Code);
					}
					else
					{
						record.iUnitsOfMeasureStockingID = value.StockingUnitID;
						if (Unit == null)
							SetDefaultUnit();
						else
							validateUnit(Unit);
					}
				}
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets or sets the database identifier of the inventory item to be associated with the inventory document detail record.
		/// </summary>
		/// <value>The inventory item ID.</value>
		public int InventoryItemID
		{
			get
			{
				if (Module == Module.Inventory)
					return record.iStockCodeID;
				return 0;
			}
			set
			{
				if (value != InventoryItemID)
					InventoryItem = new InventoryItem(value);
			}
		}

		internal void SetDefaultUnit()
		{
			// Sales and credit dockets prefer the item's selling unit and fall back to the
			// stocking unit. Nothing is done before the line has a document.
			if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit == null && document != null)
			{
				if (document is RetailSalesDocket || document is RetailCreditNoteDocket)
				{
					Unit = InventoryItem.DefaultSellingUnit;
				}
				if (Unit == null)
					Unit = InventoryItem.StockingUnit;
			}
		}


		private Unit Unit
		{
			get
			{
				if (unit == null && record.iUnitsOfMeasureID > 0)
					unit = new Unit(record.iUnitsOfMeasureID);
				return unit;
			}
			set
			{
				// GL lines accept only a null unit.
				if (Module == Module.Inventory)
				{
					RejectUnsaved(value);
					ValidateTransactionCompatibility(value, this);

					if (value == null)
					{
						record.iUnitsOfMeasureID = 0;
						record.iUnitsOfMeasureCategoryID = 0;
					}
					else
					{
						if (InventoryItem != null)
							validateUnit(value);
						record.iUnitsOfMeasureID = value.ID;
						record.iUnitsOfMeasureCategoryID = value.CategoryID;
					}
					unit = value;
				}
				else if (value == null && Module == Module.GL)
				{
					record.iUnitsOfMeasureID = 0;
					record.iUnitsOfMeasureCategoryID = 0;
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
			UnitConversionFactor factor = InventoryItem.StockingUnit.Conversions[value];	// this will throw an exception if the conversion does not exist
		}

		private int UnitID
		{
			get
			{
				return record.iUnitsOfMeasureID;
			}
			set
			{
				if (value != record.iUnitsOfMeasureID)
				{
					Unit unit = new Unit(value);
					validateUnit(unit);
					record.iUnitsOfMeasureID = value;
					this.unit = unit;
				}
			}
		}

		private void setDefaultItemCost()
		{
			UnitCostPrice = InventoryItem.GetItemUnitCost(WarehouseContext);
		}

		internal void calculateTotalTax()
		{
			var taxrate = 0.0;

			if (TaxType == null && TotalTax == 0)
				record.fQuantityLineTaxAmountForeign = record.fQuantityLineTaxAmount = 0;
			else
			{
				if (TaxType != null)
				{
					//Override tax rate
					if ((taxType.Rate == overrideTaxRate()) || (overrideTaxRate() == 0))
						record.fTaxRate = taxrate = TaxType.Rate;
					else
						record.fTaxRate = taxrate = overrideTaxRate();
				}
				else
					record.fTaxRate = taxrate = overrideTaxRate();

				CalculateUnitSellingPrice();

				if (TaxMode == TaxMode.Inclusive)
				{
					record.fUnitPriceExcl = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPrice, taxrate));
					record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, taxrate));
					double total = Quantity * UnitSellingPrice - Discount;
					// At a 100% rate the whole line total is counted as tax. Otherwise the tax is
					// taken out of an inclusive total: 115 at 15% gives 115 - 115 / 1.15 = 15.
					record.fQuantityLineTaxAmount = (taxrate == 100 ? total : Utils.CurrencyRound(total - ((total) / (1 + ((taxrate / 100)))))); 
					double totalforeign = Quantity * UnitSellingPriceForeign - DiscountForeign;
					record.fQuantityLineTaxAmountForeign = (taxrate == 100 ? totalforeign : Utils.CurrencyRound(totalforeign - ((totalforeign) / (1 + ((taxrate / 100)))))); 
				}
				else
				{
					record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(UnitSellingPriceForeign, taxrate));
					record.fQuantityLineTaxAmount = Utils.CurrencyRound((Quantity * UnitSellingPrice - Discount) * taxrate / 100);
					record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound((Quantity * UnitSellingPriceForeign - DiscountForeign) * taxrate / 100);
				}
			}

			calculateTaxToProcess();
		}

		internal void calculateTaxToProcess()
		{
			if (TaxType == null || TotalTax == 0)
				record.fQtyToProcessLineTaxAmountForeign = record.fQtyToProcessLineTaxAmount = 0;
			else
			{
				// A zero quantity would make the pro-rata division meaningless, so the queued tax
				// is forced to zero.
				if (Quantity == 0)
				{
					record.fQtyToProcessLineTaxAmountForeign = record.fQtyToProcessLineTaxAmount = 0;
				}
				else
				{
					// Tax for the queued quantity is a pro-rata share of the line tax: ToProcess 2
					// of Quantity 4 with tax 30 gives 15.
					TotalToProcessTax = Utils.CurrencyRound(ToProcess / Quantity * TotalTax);
					TotalToProcessTaxForeign = Utils.CurrencyRound(ToProcess / Quantity * TotalTaxForeign);
				}
			}
		}

		/// <summary>
		/// Derives the effective rate from the stored tax amount, so a hand-entered TotalTax can
		/// override the tax type's rate. In inclusive mode, tax 15 on incl 115 gives 15 * 100 /
		/// (115 - 15) = 15. When tax equals the whole incl total, the other formula would divide by
		/// zero, so tax / incl * 100 = 100 is used instead. A zero total returns 0, which means no
		/// override.
		/// </summary>
		internal double overrideTaxRate()
		{
			double rate;

			if (TaxMode == TaxMode.Inclusive)
			{
				if (TotalIncl != 0)
					if (TotalIncl == TotalTax)
						rate = TotalTax / TotalIncl * 100;
					else
						rate = (TotalTax * 100) / (TotalIncl - TotalTax);
				else
					return 0;
			}
			else
				if (TotalExcl != 0)
					rate = TotalTax * 100 / TotalExcl;
				else
					return 0;

			// The derived rate is rounded to the inventory decimal setting. Tiny currency-rounding
			// residues then still compare equal to the tax type's rate in calculateTotalTax.
			return Utils.Round(rate, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Gets or sets the item description specific to this order entry.
		/// </summary>
		/// <value>The inventory item description.</value>
		public string Description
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
		/// Gets the serial number collection corresponding to the retail docket detail line.
		/// </summary>
		/// <value>The serial numbers.</value>
		public SerialNumberCollection SerialNumbers
		{
			get
			{
				return serialNumbers;
			}
		}

		/// <summary>
		/// Gets or sets the quantity to be invoiced calculated in unit of measure.
		/// </summary>
		/// <value>The order quantity.</value>
		public double Quantity
		{
			get
			{
				return record.fQuantity;
			}
			set
			{
				// A 0.005 tolerance lets a quantity match the processed quantity despite
				// floating-point residue. Only a real reduction below it is rejected.
				if (Processed > 0 && Processed - value > 0.005)
					throw new EvolutionException("Order quantity cannot be less than the quantity already processed.");

				// The quantity is rounded to the inventory quantity decimals. The UR copy is kept
				// equal to it.
				record.fQuantity = record.fQuantityUR = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
				updateToProcessQty();
				calculateTotalTax();

				// A reservation larger than a reduced positive quantity is cut back to that
				// quantity.
				if (Reserved > Quantity && Quantity > 0)
					Reserved = Quantity;
			}
		}

		private void updateToProcessQty()
		{
			if (document != null)
			{
				if (!document.IsProcessing && !document.IsLoading)
				{
					if (ToProcess != Quantity)
						ToProcess = Quantity;
				}
			}
		}

		/// <summary>
		/// Gets the outstanding quantity.
		/// </summary>
		/// <value>The outstanding quantity.</value>
		public double Outstanding
		{
			get
			{
				// Rounded to the quantity decimals, so repeated part-processing does not leave
				// floating-point residue such as 0.0000001 outstanding.
				return Math.Round(record.fQuantity - record.fQtyProcessed, (int)Defaults.STDefaults.QuantDec);
			}
		}

		/// <summary>
		/// Gets the processed (i.e. invoiced, delivered) quantity.
		/// </summary>
		/// <value>The quantity that has been processed (i.e. invoiced, delivered).</value>
		public double Processed
		{
			get
			{
				return record.fQtyProcessed;
			}
		}

		///<summary>
		/// Stores the reserved qty of an item
		///</summary>
		private double Reserved
		{
			get
			{
				return record.fQtyReserved;
			}
			set
			{
				// Reservations must stay between 0 and the outstanding quantity.
				if (value < 0)	throw new EvolutionException("Reserved quantity cannot be negative.");
				if (value > Outstanding)	throw new EvolutionException("Reserved quantity cannot exceed outstanding quantity.");
				record.fQtyReserved = record.fQtyReservedUR = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of units to be processed (i.e. invoiced, delivered).
		/// </summary>
		/// <value>The number of units to be processed (i.e. invoiced, delivered).</value>
		public double ToProcess
		{
			get
			{
				return record.fQtyToProcess;
			}
			set
			{
				// For a negative outstanding quantity (a return), ToProcess must lie between
				// Outstanding and 0. Otherwise it must lie between 0 and Outstanding. QtyCompare
				// is used so rounding residue at the boundary is allowed.
				if (Outstanding < 0)
				{
					if (InventoryTransaction.QtyCompare(value, Outstanding) < 0 || value > 0)
						throw new EvolutionException(string.Format("ToProcess quantity cannot be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
				}
				else if (InventoryTransaction.QtyCompare(value, Outstanding) > 0 || value < 0) throw new EvolutionException(String.Format("ToProcess quantity could not be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
				record.fQtyToProcess = record.fQtyToProcessUR = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
				updateToProcessQty();
				calculateTaxToProcess();
			}
		}

		/// <summary>
		/// Gets the number of units processed (i.e. invoiced, delivered) the last time.
		/// </summary>
		/// <value>The number of units processed the last time.</value>
		public double LastProcess
		{
			get
			{
				return record.fQtyLastProcess;
			}
		}

		/// <summary>
		/// Gets or sets the note to be printed for the order line.
		/// </summary>
		/// <remarks>
		/// Line notes are intended to contain special instructions for the line.
		/// </remarks>
		/// <value>The note.</value>
		public string Note
		{
			get
			{
				return record.cLineNotes;
			}
			set
			{
				record.cLineNotes = value;
			}
		}

		/// <summary>
		/// Gets or sets the database identifier of the inventory item price list to be associated with the inventory document detail record.
		/// </summary>
		/// <value>The inventory item price list name ID <see cref="InventoryItemPriceList.ListNameID" />.</value>
		public int PriceListNameID
		{
			get
			{
				return record.iPriceListNameID;
			}
			set
			{
				record.iPriceListNameID = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether prices are tax-inclusive or tax-exclusive.
		/// </summary>
		/// <value>The price mode of the order.</value>
		public TaxMode TaxMode
		{
			get
			{
				return taxMode;
			}
			set
			{
				if (taxMode != value)
				{
					// While the line is loading from the database, switching mode leaves the
					// stored prices untouched.
					if (IsLoading)
					{
						taxMode = value;
					}
					else
					{
						taxMode = value;
						CalculateUnitSellingPrice();
						CalculateUnitSellingPriceForeign();
					}
				}

			}
		}

		/// <summary>
		/// Stores rounded copies of the cached prices. The Orig fields get the same values.
		/// </summary>
		private void CalculateUnitSellingPrice()
		{
			record.fUnitPriceExcl = Utils.InventorySellingPriceRound(unitSellingPriceExcl);
			record.fUnitPriceIncl = Utils.InventorySellingPriceRound(unitSellingPriceIncl);
			record.fUnitPriceExclOrig = Utils.InventorySellingPriceRound(unitSellingPriceExcl);
			record.fUnitPriceInclOrig = Utils.InventorySellingPriceRound(unitSellingPriceIncl);
		}

		private void CalculateUnitSellingPriceForeign()
		{
			record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(unitSellingPriceExclForeign);
			record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(unitSellingPriceInclForeign);
			record.fUnitPriceExclForeignOrig = Utils.InventorySellingPriceRound(unitSellingPriceExclForeign);
			record.fUnitPriceInclForeignOrig = Utils.InventorySellingPriceRound(unitSellingPriceInclForeign);
		}

		/// <summary>
		/// Gets or sets the unit selling price.
		/// </summary>
		/// <value>The unit selling price proper.</value>
		public double UnitSellingPrice
		{
			get
			{
				if (TaxMode == TaxMode.Inclusive)
					return record.fUnitPriceIncl;
				else
					return record.fUnitPriceExcl;
			}
			set
			{
				if (value < 0) throw new EvolutionException("Unit price cannot be a negative amount.");
				if (TaxMode == TaxMode.Inclusive)
				{
					unitSellingPriceIncl = value;
					// The opposite price is derived from the line's stored rate: 115 incl at 15%
					// gives 100 excl, and 100 excl gives 115 incl. This happens before rounding.
					unitSellingPriceExcl = unitSellingPriceIncl / (1 + (record.fTaxRate / 100));
				}
				else
				{
					unitSellingPriceExcl = value;
					unitSellingPriceIncl = unitSellingPriceExcl * (1 + (record.fTaxRate / 100));
				}

				CalculateUnitSellingPrice();
				// The local and foreign setters call each other. This flag stops the second call
				// from calling back, so one assignment converts exactly once instead of recursing
				// without end.
				if (!sellingPriceChanging)
				{
					// Records that the local currency was the value entered, so SetDocument knows
					// which side to convert from when the exchange rate changes.
					LocalValueSet = true;
					sellingPriceChanging = true;
					UnitSellingPriceForeign = getForeignValue(value);
					sellingPriceChanging = false;
				}
				calculateTotalTax();
			}
		}

		private double unitSellingPriceIncl, unitSellingPriceExcl, unitSellingPriceInclForeign, unitSellingPriceExclForeign;
		private bool sellingPriceChanging;

		/// <summary>
		/// Gets or sets the unit selling price in foreign currency.  The unit selling price will be automatically updated to reflect the corresponding value in local currency.
		/// </summary>
		/// <value>The unit selling price, in foreign currency.</value>
		public double UnitSellingPriceForeign
		{
			get
			{
				if (TaxMode == TaxMode.Inclusive)
					return record.fUnitPriceInclForeign;
				else
					return record.fUnitPriceExclForeign;
			}
			set
			{
				if (value < 0) throw new EvolutionException("Unit price cannot be a negative amount.");
				if (TaxMode == TaxMode.Inclusive)
				{
					unitSellingPriceInclForeign = value;
					unitSellingPriceExclForeign = unitSellingPriceInclForeign / (1 + (record.fTaxRate / 100));
				}
				else
				{
					unitSellingPriceExclForeign = value;
					unitSellingPriceInclForeign = unitSellingPriceExclForeign * (1 + (record.fTaxRate / 100));
				}

				CalculateUnitSellingPriceForeign();
				// The same guard as in the local setter. Without it, setting the foreign price
				// would set the local price, which would set the foreign price again, and so on.
				if (!sellingPriceChanging)
				{
					sellingPriceChanging = true;
					LocalValueSet = false;
					UnitSellingPrice = getLocalValue(value);
					sellingPriceChanging = false;
				}
			}
		}

		/// <summary>
		/// Gets the value of the line discount after <see cref="DiscountPercent" /> is applied to <see cref="UnitSellingPrice" />.
		/// </summary>
		/// <value>The unit selling price after discount.</value>
		public double UnitSellingPriceAfterDiscount
		{
			get
			{
				return Utils.ApplyDiscount(UnitSellingPrice, DiscountPercent);
			}
		}

		public double UnitSellingPriceExclAfterLineDiscount
		{
			get
			{
				return Utils.ApplyDiscount(record.fUnitPriceExcl, DiscountPercent);
			}
		}

		private double PurchaseOrderUnitCost
		{
			get
			{
				if (Unit != null)
				{
					// The price is expressed per stocking unit by dividing by the converted
					// quantity.
					double factor = InventoryItem.StockingUnit.Conversions.ConvertFrom(Unit, Quantity);
					return UnitSellingPriceExclAfterLineDiscount / factor;
				}
				else
					return UnitSellingPriceExclAfterLineDiscount;
			}
		}

		/// <summary>
		/// Gets the value of the line discount after applying the discount from <see cref="OrderBase.DiscountPercent" />.
		/// </summary>
		/// <value>The unit selling price after document discount, excluding tax.</value>
		public double UnitSellingPriceAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null)
					return document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
				else
					return UnitSellingPriceExclAfterLineDiscount;
			}
		}

		/// <summary>
		/// Gets or sets the discount percentage associated with the order entry, relative to the unit price and quantity.
		/// </summary>
		/// <value>The discount that applies to the order entry.</value>
		public double DiscountPercent
		{
			get
			{
				return record.fLineDiscount;
			}
			set
			{
				// Only percentages from 0 to 100 are accepted. The line tax is recalculated
				// afterwards.
				TestRange(value, 0, 100, "line discount percentage");
				record.fLineDiscount = value;
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets the document line index.
		/// </summary>
		/// <value>The index of the document line in the sequence of lines in the docket.</value>
		public int Index
		{
			get
			{
				return record.iLineID;
			}
			internal set
			{
				record.iLineID = value;
			}
		}

		/// <summary>
		/// Gets or sets the line discount as an amount, expressed in terms of the currency associated with the inventory document detail record.
		/// </summary>
		/// <value>The discount.</value>
		/// <remarks>
		/// When <see cref="Discount" /> is set, the <see cref="DiscountPercent" /> is updated to reflect the corresponding discount percentage.
		/// </remarks>
		public double Discount
		{
			get
			{
				// The discount amount follows from the percentage: 4 units at 25 with 10% gives
				// 10.
				return Utils.CurrencyRound(Quantity * UnitSellingPrice * DiscountPercent / 100);
			}
			set
			{
				if (value < 0) throw new EvolutionException("Discount amount cannot be negative");
				// The discount must lie between 0 and the undiscounted line value.
				if (value > Quantity * UnitSellingPrice) throw new EvolutionException("Discount amount cannot exceed nett value");
				// A zero amount is handled on its own, so the percentage formula never divides by
				// a zero line value. Otherwise 10 off a line of 100 stores 10%.
				if (value == 0)
					record.fLineDiscount = 0;
				else
					record.fLineDiscount = value / (Quantity * UnitSellingPrice) * 100;
				calculateTotalTax();
			}
		}

		internal double DiscountForeign
		{
			get
			{
				return Utils.CurrencyRound(Quantity * UnitSellingPriceForeign * DiscountPercent / 100);
			}
		}

		private double outstandingDiscount
		{
			get
			{
				return Outstanding * UnitSellingPrice * DiscountPercent / 100;
			}
		}

		private double toProcessDiscount
		{
			get
			{
				return ToProcess * UnitSellingPrice * DiscountPercent / 100;
			}
		}

		private double lastProcessDiscount
		{
			get
			{
				return LastProcess * UnitSellingPrice * DiscountPercent / 100;
			}
		}

		/// <summary>
		/// Gets or sets the WarehouseContext applicable for the retail docket detail record.
		/// </summary>
		/// <value>The warehouse context.</value>
		public WarehouseContext WarehouseContext
		{
			get
			{
				if (warehouseContext == null && record.iWarehouseID > 0)
					warehouseContext = new WarehouseContext(InventoryItem, record.iWarehouseID);
				return warehouseContext;
			}
			set
			{
				RejectUnsaved(value);
				if (value != null)
					RejectUnsaved(value.Warehouse);

				// A processed line keeps its warehouse.
				if (record.fQtyProcessed > 0 && value.Warehouse.ID != this.WarehouseID)
					throw new EvolutionException("Warehouse cannot be changed on a confirmed (or partially cofirmed) line.");

				warehouseContext = value;

				setDefaultItemCost();
			}
		}

		/// <summary>
		/// Gets or sets the warehouse where the inventory resides.
		/// </summary>
		/// <remarks>
		/// The warehouse needs to be set before the docket detail is saved, only if the inventory item is warehouse tracked.
		/// </remarks>
		/// <value>The warehouse.</value>
		public Warehouse Warehouse
		{
			get
			{
				if (warehouseContext == null)
					return null;
				else
					return warehouseContext.Warehouse;
			}
			set
			{
				if (Module == Module.Inventory)
				{
					// Re-selecting the same warehouse does nothing.
					if (warehouseContext != null && AreEqual(warehouseContext.Warehouse, value))
						return;

					if (value == null)
						WarehouseContext = null;
					else
					{
						if (InventoryItem == null)
							throw new EvolutionException("Cannot set the warehouse on an order detail record before specifying the inventory item.");
						RejectUnsaved(value);
						ValidateBranchIsLocal(value);

						WarehouseContext = InventoryItem.WarehouseContexts[value];
					}
				}
				else if (value != null)
				{
					throw new EvolutionException("Cannot set the warehouse on a General Ledger order detail line.");
				}
			}
		}

		/// <summary>
		/// Gets the database identifier of the warehouse where the inventory item in this order detail record resides.
		/// </summary>
		/// <value>The database identifier of the warehouse, ot zero if the item is not warehouse tracked or not warehouse context
		/// has been assigned.</value>
		public int WarehouseID
		{
			get
			{
				if (WarehouseContext == null)
					return 0;
				else
					return this.WarehouseContext.Warehouse.ID;
			}
		}


		/// <summary>
		/// Gets or sets the <see cref="TaxRate" /> associated with the order detail record.
		/// </summary>
		/// <value>The sales, purchase, or inventory tax type.</value>
		public TaxRate TaxType
		{
			get
			{
				if (taxType == null && record.iTaxTypeID > 0)
					taxType = new TaxRate(record.iTaxTypeID);
				return taxType;
			}
			set
			{
				// Abs is used so that lines with negative quantities are also blocked once
				// anything has been processed.
				if (Math.Abs(Outstanding) < Math.Abs(Quantity))
					throw new EvolutionException("The tax type of a processed (or partially processed) line cannot be changed.");
				else
					taxType = value;

				if (value != null)
				{
					record.iTaxTypeID = taxType.ID;
					// A rate already on the line, for example one derived by overrideTaxRate, is
					// kept and pushed onto the tax type object. Only a zero rate is replaced by
					// the tax type's own rate.
					if (record.fTaxRate == 0)
						record.fTaxRate = taxType.Rate;
					else
						taxType.Rate = record.fTaxRate;
				}
				else
				{
					// Removing the tax type clears the rate as well, so later calculations treat
					// the line as untaxed.
					record.iTaxTypeID = 0;
					record.fTaxRate = 0;
				}
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets the line docket mode.
		/// </summary>
		/// <value>The line docket mode.</value>
		public int LineDocketMode
		{
			get
			{
				return record.iLineDocketMode;
			}
			internal set
			{
				record.iLineDocketMode = value;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods on the inventory document detail line.
		/// </summary>
		/// <value>The nett price excluding tax in the currency of the AR Customer associated with the document.</value>
		public double TotalExcl
		{
			get
			{
				// In exclusive mode the excl total is primary and incl adds tax. In inclusive mode
				// the incl total is primary and excl is derived by subtracting tax. Both routes
				// yield excl + tax = incl.
				if (TaxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscount - Discount);
				else
					return TotalIncl - TotalTax;
			}
		}

		/// <summary>
		/// Gets the non rounded nett total value of goods in foreign currency on the inventory document detail line
		/// </summary>
		/// <value>The nett price excluding tax not converted in the currency of the docket (e.g foreign)</value>
		public double TotalExclRaw
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return (TotalExclBeforeDiscountRaw - Discount);
				else
					return TotalIncl - TotalTax;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods in foreign currency on the inventory document detail line.  A non-zero exchange rate is required.
		/// </summary>
		/// <value>The nett price excluding tax in the AR Customer's currency.</value>
		public double TotalExclForeign
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscountForeign - DiscountForeign);
				else
					return TotalInclForeign - TotalTaxForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods on the inventory document detail line, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		/// <value>The nett price excluding discount and excluding tax in the currency of the warehouse context.</value>
		public double TotalExclBeforeDiscount
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * record.fUnitPriceExcl);
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods on the inventory document detail line (not rounded to currency decimals), excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		/// <value>The nett price excluding discount and excluding tax in the currency of the warehouse context.</value>
		public double TotalExclBeforeDiscountRaw
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return (Quantity * record.fUnitPriceExcl);
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods in foreign currency on the inventory document detail line, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		/// <value>The nett price excluding discount and excluding tax in the AR Customer's currency.</value>
		public double TotalExclBeforeDiscountForeign
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * UnitSellingPriceForeign);
				else
					return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods in foreign currency on the inventory document detail line, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		/// <value>The nett price excluding discount and excluding tax in the AR Customer's currency.</value>
		public double TotalExclBeforeDiscountForeignRaw
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return (Quantity * UnitSellingPriceForeign);
				else
					return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods on the inventory document detail record after applying the document discount, excluding tax.
		/// </summary>
		/// <value>The nett total value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalExcl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalExclAfterDiscount
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalExcl);
				else
					return TotalExcl;
			}
		}

		/// <summary>
		/// Gets the nett total value of goods in foreign currency on the inventory document detail record after applying the document discount, excluding tax.
		/// </summary>
		/// <value>The nett total value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalExcl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalExclAfterDiscountForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalExclForeign);
				else
					return TotalExclForeign;
			}
		}

		/// <summary>
		/// Gets the tax amount in terms of the currency of the warehouse context.
		/// </summary>
		/// <value>The amount of tax to be charged.</value>
		public double TotalTax
		{
			get
			{
				return record.fQuantityLineTaxAmount;
			}
			// Setting the tax amount feeds back through calculateTotalTax: overrideTaxRate turns
			// the amount into a rate, and the line is repriced with it. For example, tax 30 on
			// excl 200 becomes a 15% rate.
			set
			{
				record.fQuantityLineTaxAmount = Utils.CurrencyRound(value);
				record.fQuantityLineTaxAmountForeign = getForeignValueRounded(value);
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets the nett tax value of goods on the inventory document detail record after applying the document discount.
		/// </summary>
		/// <value>The nett tax value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalTax"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalTaxAfterDocumentDiscount
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalTax);
				else
					return TotalTax;
			}
		}

		/// <summary>
		/// Gets the nett tax value of goods in foreign currency on the inventory docket detail record after applying the document discount.
		/// </summary>
		/// <value>The nett tax value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalTax"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalTaxAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalTaxForeign);
				else
					return TotalTaxForeign;
			}
		}

		/// <summary>
		/// Gets the tax amount in terms of the foreign currency used by the customer and for this docket.
		/// </summary>
		/// <value>The tax that is owed for the docket.</value>
		public double TotalTaxForeign
		{
			get
			{
				return record.fQuantityLineTaxAmountForeign;
			}
			set
			{
				record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound(value);
				record.fQuantityLineTaxAmount = getLocalValueRounded(value);
			}
		}

		/// <summary>
		/// Gets the tax amount in terms of the currency of the warehouse context, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalTaxBeforeDiscount
		{
			get
			{
				// At a 100% discount the line tax is zero, so it cannot be grossed back up. The
				// tax is recomputed from the undiscounted totals and the stored rate instead.
				if (DiscountPercent == 100)
				{
					if (TaxMode == TaxMode.Exclusive)
						return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscount, record.fTaxRate));
					else
						return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscount, record.fTaxRate));
				}
				else
					return Utils.ReverseDiscountCurrency(TotalTax, DiscountPercent);
			}
		}

		/// <summary>
		/// Gets the tax amount in terms of the foreign currency used by the customer and for this docket, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalTaxBeforeDiscountForeign
		{
			get
			{
				if (DiscountPercent == 100)
				{
					if (TaxMode == TaxMode.Exclusive)
						return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscountForeign, record.fTaxRate));
					else
						return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscountForeign, record.fTaxRate));
				}
				else
					return Utils.ReverseDiscountCurrency(TotalTaxForeign, DiscountPercent);
			}
		}

		/// <summary>
		/// Gets the total value of goods (nett) <i>plus</i> tax payable on the goods, in terms of the currency used in the warehouse context where the goods reside.
		/// </summary>
		/// <value>The total value of goods <i>including</i> tax payable in the document currency.</value>
		public double TotalIncl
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
		/// Gets the total value of goods (nett) <i>plus</i> tax payable on the goods, in terms of the foreign currency used by the AR Customer.
		/// </summary>
		/// <value>The total value of goods <i>including</i> tax payable in the AR Customer's currency.</value>
		public double TotalInclForeign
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
		/// Gets the total value of goods (nett) <i>plus</i> tax payable on the goods, in terms of the currency used in the warehouse context where the goods reside,
		/// excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalInclBeforeDiscount
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return TotalExclBeforeDiscount + TotalTaxBeforeDiscount;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceIncl);
			}
		}

		/// <summary>
		/// Gets the total value of goods (nett) <i>plus</i> tax payable on the goods, in terms of the foreign currency used by this
		/// AR Customer, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalInclBeforeDiscountForeign
		{
			get
			{
				if (TaxMode == TaxMode.Exclusive)
					return TotalExclBeforeDiscountForeign + TotalTaxBeforeDiscountForeign;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceInclForeign);
			}
		}

		/// <summary>
		/// Gets the nett outstanding value of goods on the inventory document detail line, excluding tax.
		/// </summary>
		/// <value>The nett price excluding tax in the currency of the warehouse context.</value>
		public double TotalOutstandingExcl
		{
			get
			{
				if (Quantity == 0)
					return 0;
				// Pro-rata share of the line value: 3 of 4 outstanding on an excl total of 100
				// gives 75. A zero quantity returns 0 to avoid dividing by zero.
				return Utils.CurrencyRound(Outstanding / Quantity * TotalExcl);
			}
		}

		/// <summary>
		/// Gets the nett total value of goods on the inventory document detail record after applying the document discount, excluding tax.
		/// </summary>
		/// <value>The nett total value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalOutstandingExcl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalOutstandingExclAfterDocumentDiscount
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingExcl);
				else
					return TotalOutstandingExcl;
			}
		}

		/// <summary>
		/// Gets the nett outstanding value of goods in foreign currency on the inventory document detail line, excluding tax.
		/// </summary>
		/// <value>The nett price excluding tax in the currency of the AR Customer.</value>
		public double TotalOutstandingExclForeign
		{
			get
			{
				if (Quantity == 0)
					return 0;
				return Utils.CurrencyRound(Outstanding / Quantity * TotalExclForeign);
			}
		}

		/// <summary>
		/// Gets the nett total value of goods in foreign on the inventory document detail record after applying the document discount, excluding tax.
		/// </summary>
		/// <value>The nett total value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalOutstandingExclForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalOutstandingExclAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingExclForeign);
				else
					return TotalOutstandingExclForeign;
			}
		}

		/// <summary>
		/// Gets the tax amount due in terms of the currency associated with the order.
		/// </summary>
		/// <value>The amount of tax to be charged.</value>
		public double TotalOutstandingTax
		{
			get
			{
				if (TaxType == null || TaxType.Rate == 0)
					return 0;

				if (Quantity == 0)
					return 0;

				return Utils.CurrencyRound(Outstanding / Quantity * TotalTax);
			}
		}

		/// <summary>
		/// Gets the nett tax value on the inventory document detail record after applying the document discount.
		/// </summary>
		/// <value>The nett tax value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalOutstandingTax"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalOutstandingTaxAfterDocumentDiscount
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingTax);
				else
					return TotalOutstandingTax;
			}
		}

		/// <summary>
		/// Gets the nett tax value of goods in foreign currency on the inventory document detail record after applying the document discount.
		/// </summary>
		/// <value>The nett tax value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalOutstandingTaxForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalOutstandingTaxAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingTaxForeign);
				else
					return TotalOutstandingTaxForeign;
			}
		}

		/// <summary>
		/// Gets the tax due on the unprocessed quantity in foreign currency, in terms of the currency used by this AR Customer..
		/// </summary>
		/// <value>The amount of tax to be charged.</value>
		public double TotalOutstandingTaxForeign
		{
			get
			{
				if (TaxType == null || TaxType.Rate == 0)
					return 0;

				if (Quantity == 0)
					return 0;

				return Utils.CurrencyRound(Outstanding / Quantity * TotalTaxForeign);
			}
		}

		/// <summary>
		/// Gets the total value of the unprocessed quantity, including tax, based on the currency of the warehouse context.
		/// </summary>
		public double TotalOutstandingIncl
		{
			get
			{
				if (Quantity == 0)
					return 0;
				return Utils.CurrencyRound(Outstanding / Quantity * TotalIncl);
			}
		}

		/// <summary>
		/// Gets the total value of the unprocessed quantity, including tax, based on the currency of the AR Customer.
		/// </summary>
		public double TotalOutstandingInclForeign
		{
			get
			{
				if (Quantity == 0)
					return 0;
				return Utils.CurrencyRound(Outstanding / Quantity * TotalInclForeign);
			}
		}


		/// <summary>
		/// Gets the nett total value of the quantity which has already been processed, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price excluding tax.</value>
		public double TotalProcessedExcl
		{
			get
			{
				return record.fQtyProcessedLineTotExcl;
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which has already been processed, in terms of the AR Customer's currency.
		/// </summary>
		/// <value>The nett price excluding tax in foreign currency.</value>
		public double TotalProcessedExclForeign
		{
			get
			{
				return record.fQtyProcessedLineTotExclForeign;
			}
		}


		/// <summary>
		/// Gets the tax due on the processed quantity, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The tax amount in the document currency.</value>
		public double TotalProcessedTax
		{
			get
			{
				return record.fQtyProcessedLineTaxAmount;
			}
		}

		/// <summary>
		/// Gets the tax due on the processed quantity, in terms of the currency used by the AR Customer.
		/// </summary>
		/// <value>The tax amount in the AR Customer's currency.</value>
		public double TotalProcessedTaxForeign
		{
			get
			{
				return record.fQtyProcessedLineTaxAmountForeign;
			}
		}

		/// <summary>
		/// Gets the total value of the processed quantity, including tax, based on the currency used in the warehouse context..
		/// </summary>
		public double TotalProcessedIncl
		{
			get
			{
				return record.fQtyProcessedLineTotIncl;
			}
		}

		/// <summary>
		/// Gets the total value of the processed quantity, including tax, based on the currency used by the AR Customer..
		/// </summary>
		public double TotalProcessedInclForeign
		{
			get
			{
				return record.fQtyProcessedLineTotInclForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price excluding tax.</value>
		public double TotalToProcessExcl
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExcl);
			}
		}

		/// <summary>
		/// Gets the nett total value, after discount, of the quantity which is cued to be processed, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price excluding tax.</value>
		/// <remarks>
		/// The value of <see cref="TotalToProcessExcl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalToProcessAfterDocumentDiscountExcl
		{
			get
			{
				// The per-line discount adjustment is added after the document discount, so
				// document-level rounding can be spread across lines.
				if (document != null)
					return document.ApplyDiscountCurrency(TotalToProcessExcl) + this.DiscountAdjustment;
				else
					return TotalToProcessExcl;
			}
		}

		/// <summary>
		/// Gets the nett total value, after discount, of the quantity which is cued to be processed, in terms of the currency used by AR Customer.
		/// </summary>
		/// <value>The nett price excluding tax and discount in foreign currency.</value>
		/// <remarks>
		/// The value of <see cref="TotalToProcessExclForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalToProcessAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalToProcessExclForeign) + this.DiscountAdjustmentForeign;
				else
					return TotalToProcessExclForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value, after discount, of the quantity which is cued to be processed, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price excluding tax.</value>
		/// <remarks>
		/// The value of <see cref="TotalIncl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalExcl) + this.DiscountAdjustment;
				else
					return TotalExcl;
			}
		}

		/// <summary>
		/// Gets the nett total value, after discount, of the quantity which is cued to be processed, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price including tax.</value>
		/// <remarks>
		/// The value of <see cref="TotalIncl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalAfterDocumentDiscountIncl
		{
			get
			{
				if (document != null)
					return document.ApplyDiscount(TotalIncl);
				else
					return TotalIncl;
			}
		}

		/// <summary>
		/// Gets the nett total value, after discount, of the quantity which is cued to be processed, in terms of the currency used in the AR Customer.
		/// </summary>
		/// <value>The nett price excluding tax in foreign currency.</value>
		/// <remarks>
		/// The value of <see cref="TotalExclForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalExclForeign) + this.DiscountAdjustmentForeign;
				else
					return TotalExclForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value, after discount, of the quantity which is cued to be processed, in terms of the currency used in the AR Customer.
		/// </summary>
		/// <value>The nett price including tax in foreign currency.</value>
		/// <remarks>
		/// The value of <see cref="TotalInclForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalAfterDocumentDiscountInclForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalInclForeign);
				else
					return TotalInclForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, in terms of the currency used in the AR Customer.
		/// </summary>
		/// <value>The nett price excluding tax in foreign currency.</value>
		public double TotalToProcessExclForeign
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExclForeign);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, in terms of the currency used in the warehouse context, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalToProcessExclBeforeDiscount
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExclBeforeDiscount);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, in terms of the currency used in the AR Customer, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalToProcessExclBeforeDiscountForeign
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExclBeforeDiscountForeign);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods which are cued to be processed (invoiced, delivered) at the time of process, in terms of the currency used in the warehouse context.
		/// Setting the TotalTaxToProcess amount will also financially update the ToProcess property 
		/// </summary>
		/// <value>The tax value in the document currency for the items cued to be processed.</value>
		public double TotalToProcessTax
		{
			get
			{
				return record.fQtyToProcessLineTaxAmount;
			}
			set
			{
				record.fQtyToProcessLineTaxAmount = value;
				record.fQtyToProcessLineTaxAmountForeign = getForeignValue(value);
			}
		}

		/// <summary>
		/// Gets the nett tax value of the goods which are cued to be processed, after applying the document discount.
		/// </summary>
		/// <value>The nett tax value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalToProcessTax"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		public double TotalToProcessTaxAfterDocumentDiscount
		{
			get
			{
				if (document == null)
					return TotalToProcessTax;
				else
					return Document.ApplyDiscountCurrency(TotalToProcessTax);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods which are cued to be processed (invoiced, delivered) at the time of process, in terms of the AR Customer's currency.
		/// </summary>
		/// <value>The tax value in the AR Customer currency for the items cued to be processed.</value>
		public double TotalToProcessTaxForeign
		{
			get
			{
				return record.fQtyToProcessLineTaxAmountForeign;
			}
			set
			{
				record.fQtyToProcessLineTaxAmountForeign = value;
				record.fQtyToProcessLineTaxAmount = getLocalValue(value);
			}
		}

		/// <summary>
		/// Gets the nett tax on nett value of goods in foreign currency which are cued to be processed, after applying the document discount.
		/// </summary>
		/// <value>The nett tax on nett value of goods, after discount.</value>
		/// <remarks>
		/// The value of <see cref="TotalToProcessTaxForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		public double TotalToProcessTaxForeignAfterDocumentDiscount
		{
			get
			{
				if (document == null)
					return TotalToProcessTaxForeign;
				else
					return Document.ApplyDiscountCurrency(TotalToProcessTaxForeign);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods which are cued to be processed (invoiced, delivered) at the time of process, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The tax value in the AR customer currency for the items cued to be processed.</value>
		public double TotalToProcessTaxBeforeDiscount
		{
			get
			{
				// The same 100% discount case: tax is computed from the undiscounted excl amount,
				// because the incl-minus-excl difference would not reflect any tax.
				if (DiscountPercent == 100)
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscount, record.fTaxRate));
				else
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscount - TotalToProcessExclBeforeDiscount);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods in AR Customer's currency which are cued to be processed (invoiced, delivered) at the time of process, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The tax value in the AR Customer currency for the items cued to be processed.</value>
		public double TotalToProcessTaxBeforeDiscountForeign
		{
			get
			{
				if (DiscountPercent == 100)
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscountForeign, record.fTaxRate));
				else
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscountForeign - TotalToProcessExclBeforeDiscountForeign);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, <i>plus</i> tax on the quantity, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price including tax.</value>
		public double TotalToProcessIncl
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalIncl);
			}
		}

		/// <summary>
		/// Gets the nett total value, after applying the document discount, of the quantity which is cued to be processed, <i>plus</i> tax on the quantity, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price including tax.</value>
		/// <remarks>
		/// The value of <see cref="TotalToProcessIncl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalToProcessInclAfterDocumentDiscount
		{
			get
			{
				if (document != null)
					return document.ApplyDiscount(TotalToProcessIncl);
				else
					return TotalToProcessIncl;
			}
		}

		/// <summary>
		/// Gets the nett total value, after applying the document discount, of the quantity which is cued to be processed, <i>plus</i> tax on the quantity, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price including tax.</value>
		/// <remarks>
		/// The value of <see cref="TotalToProcessIncl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		internal double TotalToProcessInclAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalToProcessInclForeign);
				else
					return TotalToProcessInclForeign;
			}
		}
		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, <i>plus</i> tax on the quantity, in terms of the AR customer currency.
		/// </summary>
		/// <value>The nett price including tax.</value>
		public double TotalToProcessInclForeign
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalInclForeign);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, <i>plus</i> tax on the quantity, in terms of the currency used in the warehouse context, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalToProcessInclBeforeDiscount
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalInclBeforeDiscount);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which is cued to be processed, <i>plus</i> tax on the quantity, in terms of the currency used in the AR Customer, excluding any discount implied by the <see cref="DiscountPercent"/> credit terms.
		/// </summary>
		public double TotalToProcessInclBeforeDiscountForeign
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalInclBeforeDiscountForeign);
			}
		}



		/// <summary>
		/// Kept unrounded so the document discount is applied before rounding, not to an already
		/// rounded figure.
		/// </summary>
		internal double TotalLastProcessExclRaw
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return LastProcess / Quantity * TotalExcl;
			}
		}

		internal double TotalLastProcessExclForeignRaw
		{
			get
			{
				if (Quantity == 0)
					return 0;
				else
					return LastProcess / Quantity * TotalExclForeign;
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which was processed (invoiced, delivered) the last time, in terms of the currency of the warehouse context.
		/// </summary>
		/// <value>The nett price excluding tax.</value>
		public double TotalLastProcessExcl
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclRaw);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which was processed (invoiced, delivered) the last time, after discount, in terms of the currency of the warehouse context.
		/// </summary>
		/// <value>The nett price excluding tax.</value>
		/// <remarks>
		/// The value of <see cref="TotalLastProcessExcl"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		public double TotalLastProcessExclAfterDocumentDiscount
		{
			get
			{
				if (document == null)
					return TotalLastProcessExcl;
				else
					return document.ApplyDiscountCurrency(TotalLastProcessExclRaw) + DiscountAdjustment;
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which was processed (invoiced, delivered) the last time, in terms of the AR Customer's currency.
		/// </summary>
		/// <value>The nett price excluding tax in foreign currency.</value>
		public double TotalLastProcessExclForeign
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclForeignRaw);
			}
		}

		/// <summary>
		/// Gets the nett total value of the quantity which was processed (invoiced, delivered) the last time,
		/// after refunds, in terms of the AR Customer's currency.
		/// </summary>
		/// <value>The nett price excluding tax in foreign currency.</value>
		/// <remarks>
		/// The value of <see cref="TotalLastProcessExclForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		public double TotalLastProcessExclForeignAfterDocumentDiscount
		{
			get
			{
				if (document == null)
					return TotalLastProcessExcl;
				else
					return document.ApplyDiscountCurrency(TotalLastProcessExclForeignRaw) + DiscountAdjustmentForeign;
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods which were processed (invoiced, delivered) the last time, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The tax value in the currency of the warehouse context for the items which were processed the last time.</value>
		public double TotalLastProcessTax
		{
			get
			{
				if (TaxType == null || TaxType.Rate == 0)
					return 0;

				if (Quantity == 0)
					return 0;

				return Utils.CurrencyRound(LastProcess / Quantity * TotalTax);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods which were processed (invoiced, delivered) the last time, after applying the document discount,
		/// in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The tax value in the AR Customer currency for the items which were processed the last time.</value>
		/// <remarks>
		/// The value of <see cref="TotalLastProcessTax"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		public double TotalLastProcessTaxAfterDocumentDiscount
		{
			get
			{
				if (document == null)
					return TotalLastProcessTax;
				else
					return document.ApplyDiscountCurrency(TotalLastProcessTax);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods which were processed (invoiced, delivered) the last time, in terms of the AR Customer's currency.
		/// </summary>
		/// <value>The tax value in the AR Customer currency for the items which were processed the last time.</value>
		public double TotalLastProcessTaxForeign
		{
			get
			{
				if (TaxType == null || TaxType.Rate == 0)
					return 0;

				if (Quantity == 0)
					return 0;

				return Utils.CurrencyRound(LastProcess / Quantity * TotalTaxForeign);
			}
		}

		/// <summary>
		/// Gets the tax on the nett value of goods in foreign currency which were processed (invoiced, delivered) the last time,
		/// after applying the discount.
		/// </summary>
		/// <value>The tax value in the AR Customer currency for the items which were processed the last time.</value>
		/// <remarks>
		/// The value of <see cref="TotalLastProcessTaxForeign"/> is put through the document discount calculation.
		/// </remarks>
		/// <seealso cref="RetailDocketBase.ApplyDiscount(Object)"/>
		public double TotalLastProcessTaxForeignAfterDocumentDiscount
		{
			get
			{
				// The foreign amount is converted from the local after-discount tax, not computed
				// separately.
				return getForeignValueRounded(TotalLastProcessTaxAfterDocumentDiscount);
			}
		}

		/// <summary>
		/// Gets the total value of the quantity which was processed (invoiced, delivered) the last time, <i>including</i> tax, in terms of the currency used in the warehouse context.
		/// </summary>
		/// <value>The nett price including tax.</value>
		public double TotalLastProcessIncl
		{
			get
			{
				return Utils.CurrencyRound(LastProcess / Quantity * TotalIncl);
			}
		}

		/// <summary>
		/// Gets the total value of the quantity which was processed (invoiced, delivered) the last time, <i>including</i> tax, in terms of the AR Customer currency.
		/// </summary>
		/// <value>The nett price including tax in foreign currency.</value>
		public double TotalLastProcessInclForeign
		{
			get
			{
				return Utils.CurrencyRound(LastProcess / Quantity * TotalInclForeign);
			}
		}

		#region cost

		/// <summary>
		/// Gets or sets the unit cost price.
		/// </summary>
		/// <value>The unit cost price.</value>
		public double UnitCostPrice
		{
			get
			{
				return record.fUnitCost;
			}
			set
			{
				record.fUnitCost = value;
			}
		}

		/// <summary>
		/// Gets or sets the additional cost of the line.
		/// </summary>
		/// <value>The additional cost.</value>
		/// <remarks><para>The additional cost is an extra cost value that will be added to the inventory's unit cost value after the out-transaction
		/// is completed, thus increasing inventory value using the inventory item's costing method.  This is an optional property for the out-transactions.</para>
		/// <para>The additional cost and its tax value is included in the GL Credit and Debit Posting events, which occur <i>before</i> the inventory transaction is completed, however.</para></remarks>
		public double TotalAdditionalCost
		{
			get
			{
				return record.fAddCost;
			}
			set
			{
				// Additional cost is stored only for inventory lines. On GL lines the assignment
				// is ignored.
				if (Module == Module.Inventory)
					record.fAddCost = Utils.CurrencyRound(value);
			}
		}

		/// <summary>
		/// Gets the total sales cost based on unit cost and quantity.
		/// </summary>
		/// <value><para>The line cost, defined as inventory item unit cost at the time of transaction times the quantity of the transaction. Only applicable to inventory transactions.</para></value>
		public double TotalSalesCost
		{
			get
			{
				if (InventoryItem == null)
					return 0;
				else
					return Utils.CurrencyRound(InventoryItem.UnitCost * Quantity);
			}
		}

		/// <summary>
		/// Gets the tax rate of the additional tax
		/// </summary>
		/// <value>The rate of the additional tax, or zero if no additional cost applies.</value>
		internal double TotalAdditionalCostTax
		{
			get
			{
				if (TaxType == null)
					return 0;
				else
					return Utils.CurrencyRound(TaxType.Rate / 100 * TotalAdditionalCost);
			}
		}

		#endregion cost

		/// <summary>
		/// Gets or sets the database identifier of the inventory job associated with the inventory out-transaction.
		/// </summary>
		/// <value>The job ID.</value>
		private int JobID
		{
			get
			{
				return record.iJobID;
			}
			set
			{
				record.iJobID = value;
			}
		}

		/// <summary>
		/// Gets or Sets the an override sales account if one is required for the inventory item
		/// </summary>
		public GLAccount OverrideSalesAccount
		{
			get
			{
				return ovrSalesAccount;
			}
			set
			{
				ovrSalesAccount = value;
			}
		}

        /// <summary>
        /// Gets or Sets the an override cost of sales account if one is required for the inventory item
        /// </summary>
        public GLAccount OverrideCostOfSalesAccount
        {
            get
            {
                return ovrCoSAccount;
            }
            set
            {
                ovrCoSAccount = value;
            }
        }

        /// <summary>
        /// Gets or Sets the an override stock account if one is required for the inventory item
        /// </summary>
        public GLAccount OverrideStockAccount
        {
            get
            {
                return ovrStockAccount;
            }
            set
            {
                ovrStockAccount = value;
            }
        }

        /// <summary>
        /// Gets or Sets the an override purchase account if one is required for the inventory item
        /// </summary>
        public GLAccount OverridePurchaseAccount
        {
            get
            {
                return ovrStockAccount;
            }
            set
            {
                ovrStockAccount = value;
            }
        }

		/// <summary>
		/// Gets the order that contains the inventory document detail record.
		/// </summary>
		/// <value>The document to which the detail record belongs.</value>
		public RetailDocketBase Document
		{
			get
			{
				return document;
			}
		}

		/// <summary>
		/// Gets or sets the database identifier of the project.
		/// </summary>
		/// <value>The database identifier of the <see cref="Project"/> which the transaction must be cost against. If the <see cref="Project" /> class cannot retrieve a valid record associated with this ID, it will throw appropriate exception.</value>
		public int ProjectID
		{
			get
			{
				return record.iLineProjectID;
			}
			set
			{
				// Per-line projects are allowed only when the company posts projects per line.
				if (Defaults.Inventory.PostProjectPerLine)
				{
					record.iLineProjectID = value;
				}
				else
					throw new EvolutionException("Cannot set project per line when company defaults are setup to post project per document");
			}
		}

		/// <summary>
		/// Gets or sets the project stored by this <see cref="RetailDocketDetail"/> object.
		/// </summary>
		/// <value>The project associated with the retail docket detail record..
		/// Owing to caching, retrieving the <see cref="Project"/> object is much faster than retrieving <see cref="ProjectID"/>.
		/// If the project was not stored previously, but the ID property was written to, an attempt will be made to retrieve the Project on the fly.
		/// </value>
		public Project Project
		{
			get
			{
				// Reading an unset project throws rather than returning null.
				if (project == null)
				{
					if (record.iLineProjectID > 0)
						project = new Project(record.iLineProjectID);
					else
						throw new EvolutionException("The project cannot be retrieved since neither the project nor the project ID had been set.");
				}
				return project;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				if (value == null)
					record.iLineProjectID = 0;
				else
					record.iLineProjectID = value.ID;
				project = value;
			}
		}

		/// <summary>
		/// Gets or sets the sales rep stored by this <see cref="RetailDocketDetail"/> object.
		/// </summary>
		/// <value>The sales rep associated with the retail docket detail record.</value>
		public SalesRepresentative Representative
		{
			get
			{
				if (salesRep == null && record.iLineRepID > 0)
					salesRep = new SalesRepresentative(record.iLineRepID);
				return salesRep;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				if (value == null)
					record.iLineRepID = 0;
				else
					record.iLineRepID = value.ID;
				salesRep = value;
			}
		}

		/// <summary>
		/// Gets or sets the sale rep ID.
		/// </summary>
		/// <value>The identifier.</value>
		public int RepresentativeID
		{
			get
			{
				return record.iLineRepID;
			}
			set
			{
				record.iLineRepID = value;
			}
		}

		/// <summary>
		/// Gets the module under which a line item on this order is classified: inventory or General Ledger.
		/// </summary>
		/// <value><c>Module.Inventory</c> or <c>Module.GL</c>.</value>
		public Module Module
		{
			get
			{
				// Any module value other than GL counts as inventory.
				if (record.iModule == (int)Module.GL)
					return Module.GL;
				else
					return Module.Inventory;
			}
		}

		/// <summary>
		/// Detach this order record from other orders.
		/// </summary>
		internal void Detach()
		{
			// A zero identifier makes the next save insert a new row. The snapshot is retaken from
			// the current quantities.
			record.idInvoiceLines = 0;
			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;
			SerialNumbers.Clear();
		}

		/// <summary>
		/// Initialise values with defaults.
		/// </summary>
		internal void Initialise()
		{
			serialNumbers = new SerialNumberCollection(this);
			serialNumbers.Clear();
			resetInitQty();
			initInventoryItemID = 0;
			initWarehouseID = 0;
			taxMode = RetailDocketBase.DefaultTaxMode;
		}

		/// <summary>
		/// Finds the record with the specified criteria.
		/// </summary>
		/// <remarks>
		/// This method is not currently implemented.
		/// </remarks>
		/// <param name="criteria">The criteria.</param>
		/// <returns>Always zero.</returns>
		public static int Find(string criteria)
		{
			return 0;
		}

		/// <summary>
		/// Saves the changes to the retail docket detail record.
		/// </summary>
		protected internal override void OnSave()
		{
			RejectNull(document, "A retail docket detail record cannot be saved directly.");

			if (document.RetailDocumentType != RetailDocumentType.Return)
			{
				// For sales, the item's current unit cost is stamped at save time. Returns keep
				// the cost entered on the line.
				if (InventoryItem != null && document.Type == DocumentType.RetailDocket)
					record.fUnitCost = InventoryItem.UnitCost;
				else
					record.fUnitCost = 0; //otherwise this ends up in order detail records, where it does not belong
			}

			// Foreign cost figures are always derived from local ones at the document's exchange
			// rate.
			record.fUnitCostForeign = getForeignValueRounded(record.fUnitCost);
			record.fAddCostForeign = getForeignValueRounded(record.fAddCost);

			validate();

			// A warehouse-tracked item needs a warehouse, either from the context set on this line
			// or from one already stored in the record.
			if (Module == Module.Inventory && InventoryItem.IsWarehouseTracked)
			{
				if (warehouseContext != null)
					record.iWarehouseID = this.WarehouseID;
				else if (record.iWarehouseID == 0)
					throw new EvolutionException("No Warehouse specified for Warehouse Item '{0}'", this.InventoryItem == null ? string.Empty : this.InventoryItem.Code);
			}
			// Quotes never move ordered or reserved quantities.
			if (document.State != DocumentState.Quote)
			{
				if (document.State == DocumentState.Unprocessed ||
					document.State == DocumentState.PartiallyProcessed ||
					!document.IsProcessing)
				{
					if (LongID != 0 && Module == Module.Inventory)
					{
						// When the item or warehouse changed since the last save, the quantities
						// booked against the old item and warehouse are backed out in full. The
						// snapshot is then reset so the next block books the whole current
						// quantity against the new pair.
						if ((initInventoryItemID != InventoryItem.ID) || (initWarehouseID != WarehouseID))
						{
							updateSOPOQty.iInvoiceID = document.ID;
							updateSOPOQty.fQtyChange = -initQtyOrder;
							updateSOPOQty.fQtyReservedChange = -initQtyReserve;
							updateSOPOQty.DocType = (int)document.Type;
							updateSOPOQty.InvDocState = (int)document.State;
							updateSOPOQty.iStockCodeID = initInventoryItemID;
							updateSOPOQty.iWarehouseId = initWarehouseID;

							updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
							updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;

							updateSOPOQty.Execute();
							initInventoryItemID = InventoryItem.ID;
							initWarehouseID = WarehouseID;
							initQtyOrder = initQtyReserve = 0;
						}
					}

					if (Module == Module.Inventory)
					{
						updateSOPOQty.iInvoiceID = document.ID;
						// Only the difference since the last save is booked. For example, 5
						// outstanding before and 8 now adds 3 to the ordered quantity. If nothing
						// changed, the update is skipped.
						updateSOPOQty.fQtyChange = Outstanding - initQtyOrder;
						updateSOPOQty.fQtyReservedChange = Reserved - initQtyReserve;
						updateSOPOQty.DocType = (int)document.Type;
						// The change is always booked as unprocessed, whatever state the document
						// is in.
						updateSOPOQty.InvDocState = (int)DocumentState.Unprocessed;
						updateSOPOQty.iStockCodeID = InventoryItem.ID;
						updateSOPOQty.iWarehouseId = WarehouseID;

						updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
						updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;

						if (updateSOPOQty.fQtyChange != 0 || updateSOPOQty.fQtyReservedChange != 0)
							updateSOPOQty.Execute();
					}
				}
			}

			// Assigning the price to itself reruns the setter. This rebuilds the incl/excl pair
			// from the current tax rate, refreshes the foreign price and recalculates tax. It must
			// run before the totals below are copied into the record, or they would be written
			// from stale prices.
			UnitSellingPrice = UnitSellingPrice;

			if (taxType != null)
			{
				if (taxMode == TaxMode.Inclusive)
				{
					// Foreign prices are rebuilt around the stored rate, so the incl/excl pair
					// stays consistent before totals are written.
					record.fUnitPriceInclForeign = UnitSellingPriceForeign;
					record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, record.fTaxRate));
				}
				else
				{
					record.fUnitPriceExclForeign = UnitSellingPriceForeign;
					record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(UnitSellingPriceForeign, taxType.Rate));
				}
			}

			// Both the full-line and to-process total columns are written with the full-line
			// figures.
			record.fQuantityLineTotExcl = TotalExcl;
			record.fQuantityLineTotExclForeign = TotalExclForeign;
			record.fQuantityLineTaxAmount = TotalTax;
			record.fQuantityLineTaxAmountForeign = TotalTaxForeign;
			record.fQuantityLineTotIncl = TotalIncl;
			record.fQuantityLineTotInclForeign = TotalInclForeign;

			record.fQtyToProcessLineTotExcl = TotalExcl;
			record.fQtyToProcessLineTotExclForeign = TotalExclForeign;
			record.fQtyToProcessLineTaxAmount = TotalTax;
			record.fQtyToProcessLineTaxAmountForeign = TotalTaxForeign;
			record.fQtyToProcessLineTotIncl = TotalIncl;
			record.fQtyToProcessLineTotInclForeign = TotalInclForeign;

			record.fQuantityLineTotExclNoDisc = TotalExclBeforeDiscount;
			record.fQuantityLineTotExclNoDiscForeign = TotalExclBeforeDiscountForeign;
			record.fQuantityLineTaxAmountNoDisc = TotalTaxBeforeDiscount;
			record.fQuantityLineTaxAmountNoDiscForeign = TotalTaxBeforeDiscountForeign;
			record.fQuantityLineTotInclNoDisc = TotalInclBeforeDiscount;
			record.fQuantityLineTotInclNoDiscForeign = TotalInclBeforeDiscountForeign;

			record.fQtyToProcessLineTotExclNoDisc = TotalExclBeforeDiscount;
			record.fQtyToProcessLineTotExclNoDiscForeign = TotalExclBeforeDiscountForeign;
			record.fQtyToProcessLineTaxAmountNoDisc = TotalTaxBeforeDiscount;
			record.fQtyToProcessLineTaxAmountNoDiscForeign = TotalTaxBeforeDiscountForeign;
			record.fQtyToProcessLineTotInclNoDisc = TotalInclBeforeDiscount;
			record.fQtyToProcessLineTotInclNoDiscForeign = TotalInclBeforeDiscountForeign;

			if (Module == Module.Inventory)
			{
				record.bIsWhseItem = InventoryItem.IsWarehouseTracked;
				record.bIsLotItem = inventoryItem.IsLotTracked;
				if (InventoryItem.IsSerialTracked)
					record.bIsSerialItem = true;
			}

			// The snapshot is taken after the quantity updates above have been booked. The next
			// save's delta then starts from what is now on record.
			initQtyReserve = Reserved;
			initQtyOrder = Outstanding;
			if (InventoryItem != null)
			{
				initInventoryItemID = InventoryItem.ID;
				initWarehouseID = WarehouseID;
			}
			// A zero identifier means the line has never been stored, or was detached, so it is
			// inserted rather than updated.
			if (record.idInvoiceLines == 0)
				record.Insert();
			else
				record.Update();
			// Serial numbers are saved after the line, because they refer to the line's
			// identifier.
			if (Module == Module.Inventory && InventoryItem.IsSerialTracked)
				serialNumbers.Save(this);
		}

		/// <summary>
		/// Processed lines cannot be deleted. Serials are removed before the line row. The
		/// snapshot's ordered and reserved quantities are then backed out.
		/// </summary>
		internal void DeleteFinal()
		{
			if (record.fQtyProcessed > 0)
				throw new EvolutionException("A confirmed (or partially cofirmed) line cannot be deleted.");
			serialNumbers.Delete(LongID);
			record.Delete();
			if (InventoryItem != null)
			{
				updateSOPOQty.iInvoiceID = document.ID;
				updateSOPOQty.fQtyChange = -initQtyOrder;
				updateSOPOQty.fQtyReservedChange = -initQtyReserve;
				updateSOPOQty.DocType = (int)document.Type;
				updateSOPOQty.InvDocState = (int)document.State;
				updateSOPOQty.iStockCodeID = InventoryItem.ID;
				updateSOPOQty.iWarehouseId = WarehouseID;
				updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
				updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;

				updateSOPOQty.Execute();
			}
		}

		private void validate()
		{
			RejectNull(document, "Inventory document detail record has to be assigned to an inventory document before saving.");
			RejectFalse(document.IsSaved, "Inventory document detail record cannot be saved before the parent document is saved.");
			RejectNull(Account, "Inventory document detail record requires an item.");
			record.iInvoiceID = document.ID;

			if (document.Type == DocumentType.RetailDocket)
			{
				// Free stock is checked only for an increase in reservation, against the warehouse
				// when there is one and the whole item otherwise.
				if ((Reserved - initQtyReserve) > 0)
				{
					if (Reserved - initQtyReserve > (warehouseContext == null ? InventoryItem.QtyFree : warehouseContext.QtyFree))
						throw new EvolutionException(string.Format("Insufficient quantity of item '{0}' free for reservation.", InventoryItem.Code));
				}
			}

			// On an invoice every serial number must exist for the item and be in stock.
			if (document.RetailDocumentType == RetailDocumentType.Invoice)
			{
				foreach (SerialNumber serial in SerialNumbers)
				{
					if (!SerialNumber.Exists(serial.Code, InventoryItem))
						throw new EvolutionException(string.Format("Serial number: '{0}' not found for item code: '{1}'", serial.Code, InventoryItem.Code));
					if (serial.CurrentLocation != SerialNumberLocation.InStock)
						throw new EvolutionException(string.Format("Serial number: '{0}' not available. Current location: '{1}'", serial.Code, serial.CurrentLocation.ToString()));
				}
			}
		}

		private void validatePosting()
		{
			if (Module == Module.Inventory)
			{
				if (InventoryItem.IsWarehouseTracked)
				{
					if (WarehouseContext == null)
						throw new EvolutionException("Warehouse not specified for warehouse item '{0}'.", InventoryItem.Code);
					// The warehouse context must belong to this line's item.
					if (warehouseContext.InventoryItem.ID != InventoryItem.ID)
						throw new EvolutionException("Incorrect warehouse context specified.");

					// Serials issued from stock must sit in the issuing warehouse.
					if (InventoryItem.IsSerialTracked && stockMovement == InventoryOperation.Decrease)
					{
						foreach (SerialNumber serial in SerialNumbers)
						{
							if (!Warehouse.Equals(serial.CurrentAccount))
								throw new EvolutionException("Issuing warehouse ({0}) does not correspond to serial number's ({1}) current warehouse ({2}).", Warehouse, serial.Code, serial.CurrentAccount);
						}
					}
				}
				else if (warehouseContext != null)
					warehouseContext = null;

				if (Quantity < 0)
				{
					if (InventoryItem.IsSerialTracked)
						throw new NotImplementedException("Negative quantity on serial numbered items is not currently supported.");
				}

				// An item that has a stocking unit requires a unit on the line before posting.
				if ((InventoryItem.StockingUnitID != 0) && (UnitID == 0))
					throw new EvolutionException("Item '{0}' has a stocking unit defined but no unit has been set on the order detail record.  Processing aborted.", InventoryItem.Code);
			}
		}

		internal void ProcessInventoryLine(long archID)
		{
			// Nothing is queued, so the last-processed quantity is cleared and no stock is posted.
			if (ToProcess == 0)
			{
				record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
				return;
			}
			validatePosting();

			// Inventory
			InventoryTransaction tran = new InventoryTransaction();
			tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tran_GLDebitPosting);
			tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tran_GLCreditPosting);
			tran.TaxRate = TaxType;
			// Tax is posted as a positive amount after the document discount. The movement's
			// direction comes from Operation.
			tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
			tran.tran.DrCrAccount = document.AccountID;

			if (document is RetailSalesDocketBase)
			{
				// The customer's main account, when set, replaces the document account as the
				// posting account.
				var customerId = ((RetailSalesDocketBase)document).Customer.MainAccountID;
				if (customerId > 0)
				{
					tran.tran.DrCrAccount = customerId;
				}
			}

			switch (document.RetailDocumentType)
			{
				case RetailDocumentType.Invoice:
					tran.ModID = ModuleID.RPOS;
					tran.Operation = InventoryOperation.Decrease;
					tran.UnitCost = InventoryItem.GetItemUnitCost(WarehouseContext);

					// NOTE: UnitPriceAfterDiscount effectively becomes unit cost for journal entries
					// (document discount adjustment is done separately).
					tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
					serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Sold;
					tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Sold;

					// Without an issue code, or under periodic integration, only the stock moves
					// and nothing is posted to the ledger.
					if (Defaults.RetailIssueStockTransactionCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
					{
						tran.TransactionCode = Defaults.RetailInvoiceTransactionCode;
						tran.PostToGL = false;
					}
					else
					{
						tran.TransactionCode = Defaults.RetailIssueStockTransactionCode;

						// An explicitly set account wins. Otherwise the warehouse group account is
						// used, then the item group account. The account chosen is cached on the
						// line for later runs.
						if (OverrideCostOfSalesAccount == null)
						{
							if (WarehouseContext != null && WarehouseContext.Group != null && WarehouseContext.Group.CostOfSalesAccountID != 0)	// Warehouse group override
								OverrideCostOfSalesAccount = new GLAccount(WarehouseContext.Group.CostOfSalesAccountID);
							else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)	// Inventory group override
								OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
						}
						if (OverrideCostOfSalesAccount != null) tran.OverrideDebitAccount = OverrideCostOfSalesAccount;

						if (OverrideStockAccount == null)
						{
							if (WarehouseContext != null && WarehouseContext.Group != null && WarehouseContext.Group.StockAccountID != 0)	// Warehouse group override
								OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
							else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)	// Inventory group override
								OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
						}
						if (OverrideStockAccount != null) tran.OverrideCreditAccount = OverrideStockAccount;
					}
					break;

				case RetailDocumentType.Return:
					tran.ModID = ModuleID.RPOS;
					tran.Operation = InventoryOperation.Increase;
					// Returns are taken back at the cost stored on the line, not at the current
					// item cost.
					tran.UnitCost = UnitCostPrice;

					// NOTE: UnitPriceAfterDiscount effectively becomes unit cost for journal entries
					// (document discount adjustment is done separately).
					tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
					serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Credited;
					tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Credited;

					if (Defaults.RetailReceiveStockTransactionCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
					{
						tran.TransactionCode = Defaults.RetailReturnTransactionCode;
						tran.PostToGL = false;
					}
					else
					{
						tran.TransactionCode = Defaults.RetailReceiveStockTransactionCode;

						if (OverrideStockAccount == null)
						{
							if (WarehouseContext != null && WarehouseContext.Group != null && WarehouseContext.Group.StockAccountID != 0)	// Warehouse group override
								OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
							else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)	// Inventory group override
								OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
						}
						// For returns the debit and credit roles are swapped compared with
						// invoices: stock is debited and cost of sales is credited.
						if (OverrideStockAccount != null) tran.OverrideDebitAccount = OverrideStockAccount;

						if (OverrideCostOfSalesAccount == null)
						{
							if (WarehouseContext != null && WarehouseContext.Group != null && WarehouseContext.Group.CostOfSalesAccountID != 0)	// Warehouse group override
								OverrideCostOfSalesAccount = new GLAccount(WarehouseContext.Group.CostOfSalesAccountID);
							else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)	// Inventory group override
								OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
						}
						if (OverrideCostOfSalesAccount != null) tran.OverrideCreditAccount = OverrideCostOfSalesAccount;
					}
					break;

				default:
					throw new EvolutionException("The document type specified ({0}) is not supported.", document.Type);
			}
			serialNumbers.MovementParameters.NewAccount = document.Account;

			tran.InventoryItem = InventoryItem;
			tran.Unit = Unit;
			// Always positive. Direction is set by Operation.
			tran.Quantity = Math.Abs(ToProcess);
			tran.Date = document.InvoiceDate;
			tran.Reference = document.Reference;
			tran.Reference2 = document.Reference2;

			if (Defaults.Inventory.PostInventoryLineDescription)
			{
				// When line descriptions are posted, an empty description aborts processing.
				if (this.Description.Length == 0)
					throw new EvolutionException("Inventory document line description posting is enabled (Inventory Defaults), but no description was set.");
				tran.Description = this.Description;
				tran.GLDescription = document.Description;
			}
			else
				tran.Description = document.Description;
			tran.OrderNo = document.OrderNo;
			tran.ExtOrderNo = document.ExternalOrderNo;
			tran.RepresentativeID = RepresentativeID;
			tran.AdditionalCost = TotalAdditionalCost;
			tran.ProjectID = ProjectID;
			tran.tran.InvNumKey = archID;
			if (this.WarehouseContext != null)
				tran.WarehouseID = WarehouseID;
			//Serial transaction info.
			tran.SerialNumbers = serialNumbers;
			tran.Currency = document.Currency;
			tran.ExchangeRate = document.ExchangeRate;
            tran.TillID = this.Document.Till.ID;

            tran.Post();

			// An unsaved line has booked no ordered quantity, so there is nothing to back out.
			if (LongID != 0)
			{
				updateSOPOQty.iInvoiceID = document.ID;
				// The processed quantity leaves the ordered figure. Reservations are released up
				// to the amount processed: with ToProcess 3 and 2 reserved, 2 are released. A
				// negative ToProcess releases none.
				updateSOPOQty.fQtyChange = -ToProcess;
				if (ToProcess > 0)
					updateSOPOQty.fQtyReservedChange = -Math.Min(ToProcess, Reserved);
				else
					updateSOPOQty.fQtyReservedChange = 0;

				updateSOPOQty.DocType = (int)document.Type;
				updateSOPOQty.InvDocState = (int)document.State;
				// The update uses the item and warehouse snapshot, because that is what the
				// ordered quantity was booked under at the last save.
				updateSOPOQty.iStockCodeID = initInventoryItemID;
				updateSOPOQty.iWarehouseId = initWarehouseID;
				updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
				updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;

				updateSOPOQty.Execute();

				// The snapshot is set to what stays outstanding after this run. The next save then
				// books only changes made after processing.
				initQtyOrder = Outstanding - ToProcess;
			}
		}

		/// <summary>
		/// User-defined fields extension.
		/// </summary>
		public FieldCollection UserFields => record.UserFields;

		internal void Process(long archID)
		{
			if (ToProcess == 0)
			{
				record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
				return;
			}
			validatePosting();

			// UpdateProcessed reads ToProcess, so it has to run before ToProcess is cleared.
			// Reversing these two lines would record nothing as processed.
			if (Module == Module.Inventory)
				ProcessInventoryLine(archID);
			UpdateProcessed();
			ToProcess = 0;
		}

		internal void UpdateProcessed()
		{
			// The assignment inside the expression sets the last-processed quantity and also adds
			// it to the running processed total.
			record.fQtyProcessed += (record.fQtyLastProcess = ToProcess);
			record.fQtyProcessedUR += (record.fQtyLastProcess = ToProcess);
			// Reservations are reduced by no more than what is reserved, so the reserved quantity
			// never drops below zero.
			if (record.fQtyReserved > 0)
			{
				record.fQtyReserved -= Math.Min(ToProcess, Reserved);
				record.fQtyReservedUR -= Math.Min(ToProcess, Reserved);
			}
			record.fQtyProcessedLineTotExcl += (record.fQtyLastProcessLineTotExcl = TotalToProcessExcl);
			record.fQtyProcessedLineTotExclForeign += (record.fQtyLastProcessLineTotExclForeign = TotalToProcessExclForeign);
			record.fQtyProcessedLineTaxAmount += (record.fQtyLastProcessLineTaxAmount = TotalToProcessTax);
			record.fQtyProcessedLineTaxAmountForeign += (record.fQtyLastProcessLineTaxAmountForeign = TotalToProcessTaxForeign);
			record.fQtyProcessedLineTotIncl += (record.fQtyLastProcessLineTotIncl = TotalToProcessIncl);
			record.fQtyProcessedLineTotInclForeign += (record.fQtyLastProcessLineTotInclForeign = TotalToProcessInclForeign);

			if (record.fQtyLastProcessLineTotExcl == 0)
			{
				if (TaxType != null)
					record.fTaxRate = TaxType.Rate;
				else
					record.fTaxRate = 0;
			}
			else
				record.fTaxRate = record.fQtyLastProcessLineTaxAmount / record.fQtyLastProcessLineTotExcl * 100;

			record.fQtyProcessedLineTotExclNoDisc += (record.fQtyLastProcessLineTotExclNoDisc = TotalToProcessExclBeforeDiscount);
			record.fQtyProcessedLineTotExclNoDiscForeign += (record.fQtyLastProcessLineTotExclNoDiscForeign = TotalToProcessExclBeforeDiscountForeign);
			record.fQtyProcessedLineTaxAmountNoDisc += (record.fQtyLastProcessLineTaxAmountNoDisc = TotalToProcessTaxBeforeDiscount);
			record.fQtyProcessedLineTaxAmountNoDiscForeign += (record.fQtyLastProcessLineTaxAmountNoDiscForeign = TotalToProcessTaxBeforeDiscountForeign);
			record.fQtyProcessedLineTotInclNoDisc += (record.fQtyLastProcessLineTotInclNoDisc = TotalToProcessInclBeforeDiscount);
			record.fQtyProcessedLineTotInclNoDiscForeign += (record.fQtyLastProcessLineTotInclNoDiscForeign = TotalToProcessInclBeforeDiscountForeign);
		}

		internal void ResetProcessed()
		{
			// Clears every processed and last-processed total, and the reservation, so a copied
			// line starts as unprocessed. The rate falls back to the tax type's rate, or 0 when
			// there is none.
			record.fQtyLastProcess = record.fQtyLastProcessUR = record.fQtyProcessed = record.fQtyProcessedUR = record.fQtyReserved = record.fQtyReservedUR = record.fQtyLastProcessLineTotExcl = record.fQtyProcessedLineTotExcl = record.fQtyLastProcessLineTotExclForeign = record.fQtyProcessedLineTotExclForeign = record.fQtyLastProcessLineTaxAmount = record.fQtyProcessedLineTaxAmount = record.fQtyLastProcessLineTaxAmountForeign = record.fQtyProcessedLineTaxAmountForeign = record.fQtyLastProcessLineTotIncl = record.fQtyProcessedLineTotIncl = record.fQtyLastProcessLineTotInclForeign = record.fQtyProcessedLineTotInclForeign = 0;
			if (TaxType != null)
				record.fTaxRate = TaxType.Rate;
			else
				record.fTaxRate = 0;

			record.fQtyLastProcessLineTotExclNoDisc = record.fQtyProcessedLineTotExclNoDisc = record.fQtyLastProcessLineTotExclNoDiscForeign = record.fQtyProcessedLineTotExclNoDiscForeign = record.fQtyLastProcessLineTaxAmountNoDisc = record.fQtyProcessedLineTaxAmountNoDisc = record.fQtyLastProcessLineTaxAmountNoDiscForeign = record.fQtyProcessedLineTaxAmountNoDiscForeign = record.fQtyLastProcessLineTotInclNoDisc = record.fQtyProcessedLineTotInclNoDisc = record.fQtyLastProcessLineTotInclNoDiscForeign = record.fQtyProcessedLineTotInclNoDiscForeign = 0;
		}

		/// <summary>
		/// Notifies the retail docket detail record of a delete operation.
		/// </summary>
		/// <exception cref="EvolutionException">Thrown when deleting unless it belongs to an order detail collection.</exception>
		protected internal override void OnDelete()
		{
			if (document == null)
				throw new EvolutionException("An order detail record cannot be deleted unless it belongs to an order detail collection.");
			// Deletion goes through the document's detail collection.
			document.Detail.Remove(this);
		}

		/// <summary>
		/// Returns a list of inventory document detail records according to the specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns><b>This method is currently not implemented.</b></returns>
		public DataTable List(string criteria)
		{
			return null;
		}

		#region transaction event propagation

		/// <summary>
		/// GL posting events from the inventory transaction are forwarded to listeners on this
		/// line.
		/// </summary>
		internal event TransactionBase.GLPostingEventHandler GLDebitPosting;

		internal event TransactionBase.GLPostingEventHandler GLCreditPosting;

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

		#endregion transaction event propagation

		/// <summary>
		/// MemberwiseClone copies references. The record is cloned separately so edits to the
		/// copy's fields do not change the source line. The other object fields stay shared with
		/// the source.
		/// </summary>
		internal RetailDocketDetail Clone()
		{
			RetailDocketDetail clone = (RetailDocketDetail)MemberwiseClone();
			clone.record = (DBInvoiceLines)record.Clone();
			return clone;
		}

		/// <summary>
		/// Copies this instance.
		/// </summary>
		/// <returns>Returns a brand new detail line, which is not attached to any document.</returns>
		public RetailDocketDetail _Copy()
		{
			// Processed figures are cleared before Detach, so Detach snapshots the full quantity
			// as outstanding. Clearing the document makes the copy free-standing until it is added
			// to a docket.
			RetailDocketDetail clone = this.Clone();
			clone.ResetProcessed();
			clone.Detach();
			clone.document = null;
			return clone;
		}

		private double getForeignValueRounded(double value)
		{
			return Utils.CurrencyRound(getForeignValue(value));
		}

		private double getForeignValue(double value)
		{
			if (document != null)
				return Utils.ToCurrency(value, document.ExchangeRate);
			return value;
		}

		private double getLocalValueRounded(double value)
		{
			return Utils.CurrencyRound(getLocalValue(value));
		}

		private double getLocalValue(double value)
		{
			if (document != null)
				return Utils.FromCurrency(value, document.ExchangeRate);
			else
				return value;
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		public override string ToString()
		{
			if (InventoryItem == null)
				return base.ToString();
			else
				return string.Format("{0}: {1} @ {2}", Description, Quantity, UnitSellingPrice);
		}
		/// <summary>
		/// Retrieves the <see cref="TaxRate"/> based upon the <see cref="DocumentType"/>
		/// </summary>
		/// <returns>Specifies the TaxRate that is allocated to the particular document</returns>
		private TaxRate getDefaultDocumentTaxType()
		{
			// Accounts that are not charged tax get the no-charge rate. Invoices and returns on
			// inventory lines take the item's invoicing tax type. Quotes keep the current type.
			if (document != null && this.document.Account != null)
			{
				if (document.Account.ChargeTax)
				{
					switch (document.RetailDocumentType)
					{
						case RetailDocumentType.Quote:
							break;
						case RetailDocumentType.Return:
							if (Module == Module.Inventory)
								return new TaxRate(InventoryItem.DefaultInvoicingTaxType.ID);
							break;
						case RetailDocumentType.Invoice:
							if (Module == Module.Inventory)
								return new TaxRate(InventoryItem.DefaultInvoicingTaxType.ID);
							break;
					}
				}
				else
				{
					return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}
			return taxType;
		}

		/// <summary>
		/// One static instance is shared by every line. Each caller fills in all of its fields
		/// immediately before Execute, so no value from a previous line is relied on.
		/// </summary>
		private static InvoiceLinesUpdateOnSOPO updateSOPOQty = new InvoiceLinesUpdateOnSOPO();
	}
}
