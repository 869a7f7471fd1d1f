/*
 * Models one line of a retail docket and keeps its database row (record) consistent with every
 * edit. The setters for item, unit, quantity, price, discount and tax all lead to
 * calculateTotalTax. That method works out the tax rate, the excl and incl unit prices, and the
 * local and foreign tax amounts. The many Total* getters then scale those amounts by Outstanding,
 * ToProcess or LastProcess. SetDocument must attach the owning docket before saving, because
 * OnSave reads its state, type and exchange rate and sends outstanding and reserved quantity
 * changes through the shared InvoiceLinesUpdateOnSOPO command, using the init* snapshot fields.
 * Process posts an InventoryTransaction through ProcessInventoryLine and then adds the run to the
 * processed totals in UpdateProcessed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra {
	/// <summary>
	/// Represents a line of a retail docket, i.e. an embedded record in a <see cref="RetailDocketBase"/> object.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class RetailDocketDetail : BranchedRecordBase {
		#region Private fields

		/// <summary>
		/// Owning docket, null until SetDocument runs. Getters fall back to values without document
		/// discount or currency conversion while it is null; OnSave, DeleteFinal and posting reject
		/// or need it.
		/// </summary>
		RetailDocketBase document;
		/// <summary>
		/// Cache for OriginalDetailLine, loaded only when first read.
		/// </summary>
		RetailDocketDetail originalDetailLine;
		/// <summary>
		/// The stored row behind almost every property. Clone gives the copy its own row object, so
		/// edits to a clone never reach this line's row.
		/// </summary>
		internal DBInvoiceLines record = new DBInvoiceLines();
		InventoryItem inventoryItem;
		/// <summary>
        /// Whether or not value is set in local currency
        /// </summary>
        internal bool LocalValueSet = true;
		/// <summary>
		/// Override GL accounts. ProcessInventoryLine fills and uses the cost-of-sales and stock
		/// ones; the sales one is only stored and returned by its property.
		/// </summary>
		GLAccount ovrSalesAccount = null;
		GLAccount ovrCoSAccount = null;
		GLAccount ovrStockAccount = null;
		/// <summary>
		/// Cached warehouse context. Null means either no warehouse is set or the context has not
		/// been rebuilt yet from record.iWarehouseID by the WarehouseContext getter.
		/// </summary>
		WarehouseContext warehouseContext;
		/// <summary>
        /// The tax type.
        /// </summary>
        TaxRate taxType;
        SerialNumberCollection serialNumbers;

		/// <summary>
		/// Snapshot of the item, warehouse, outstanding quantity and reserved quantity as last
		/// written into the stock-on-order figures. OnSave, DeleteFinal and ProcessInventoryLine
		/// post the difference between these and the current values, so each of them updates the
		/// snapshot after posting; otherwise the same quantity would be counted twice.
		/// </summary>
		int initInventoryItemID = 0;
		int initWarehouseID = 0;
		int initLotID = 0;
		double initQtyOrder = 0;
		double initQtyReserve = 0;

		/// <summary>
		/// Backing field for TaxMode. Internal code can assign it directly to skip the price
		/// recalculation in the property setter.
		/// </summary>
		internal TaxMode taxMode;

		Unit unit;
		Lot lot;

		/// <summary>
		/// Static, so one command object serves every line. Each use assigns all of its fields
		/// before Execute, so no value is left over from an earlier line.
		/// </summary>
		static InvoiceLinesUpdateOnSOPO updateSOPOQty = new InvoiceLinesUpdateOnSOPO();
		
		/// <summary>
		/// Can be used in procedures which need to know that the unit selling price should not try to re-calculate
		/// etc.  This can be the case in things like proforma to tax invoice, etc.
		/// </summary>
		internal bool IsLoading { get; set; }

		/// <summary>
		/// Added to the document-discounted excl totals (TotalAfterDocumentDiscountExcl,
		/// TotalToProcessAfterDocumentDiscountExcl, TotalLastProcessExclAfterDocumentDiscount).
		/// While it is 0 those totals are just the discounted amounts.
		/// </summary>
		internal double DiscountAdjustment { get; set; }
		internal double DiscountAdjustmentForeign { get; set; }

		SalesRepresentative salesRep;
		Project project;
		#endregion

		#region Constructors
		/// <summary>
		/// Every public constructor except the ID-loading one goes through here, so the serial
		/// number collection and snapshot fields exist before any property setter runs.
		/// </summary>
		public RetailDocketDetail() {
			Initialise();
		}

		/// <summary>
		/// Sets only the backing field, so no price recalculation takes place.
		/// </summary>
		RetailDocketDetail(TaxMode taxMode)
			: this() {
			this.taxMode = taxMode;
		}
		/// <summary>
		/// Initialises a new retail document detail line record with the specified item, warehouse, quantity and price.
		/// </summary>
		public RetailDocketDetail(InventoryItem item, string warehouseCode, double quantity, double price, TaxMode taxMode)
			: this() {
			// Tax mode is set first so that the later price is read as incl or excl correctly. The
			// item must come before the warehouse, because the warehouse context is looked up on
			// the item.
			this.TaxMode = taxMode;
			this.InventoryItem = item;
			Quantity = quantity;
			// An empty code skips the warehouse lookup. Otherwise single quotes in the code are
			// doubled so the code can be embedded in the Warehouse.Find criteria text.
			if (warehouseCode != string.Empty)
				WarehouseContext = item.WarehouseContexts[Warehouse.Find(string.Format("code = '{0}'", (warehouseCode ?? string.Empty).Replace("'", "''")))];
			UnitSellingPrice = price;
		}
		/// <summary>
		/// Initialises a new retail document detail line record with the specified item, warehouse, quantity and price.
		/// </summary>
		public RetailDocketDetail(InventoryItem item, string warehouseCode, double quantity, double price)
			: this(item, warehouseCode, quantity, price, OrderBase.DefaultTaxMode) { }
		/// <summary>
		/// Initialises a new retail document detail line record with the specified item, quantity and price.
		/// </summary>
		public RetailDocketDetail(InventoryItem item, double quantity, double price)
			: this(item, string.Empty, quantity, price) { }
		/// <summary>
		/// Initialises a new retail document detail line record with the specified item, quantity and price.
		/// </summary>
		public RetailDocketDetail(InventoryItem item, double quantity, double price, TaxMode taxMode)
			: this(item, string.Empty, quantity, price, taxMode) { }
		/// <summary>
		/// Loads the item by its code, then goes through the item-based constructor with the
		/// default tax mode and no warehouse.
		/// </summary>
		public RetailDocketDetail(string itemCode, double quantity, double price)
			: this(new InventoryItem(itemCode), quantity, price) { }

		/// <summary>
		/// Loads a stored line and seeds the snapshot from the row, so the first save after loading
		/// posts only changes made since then. Initialise is not called on this path; only the
		/// serial number collection is created.
		/// </summary>
		public RetailDocketDetail(Int64 id) {
			record.Get(id);
			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;
			initInventoryItemID = record.iStockCodeID;
			initWarehouseID = record.iWarehouseID;
			serialNumbers = new SerialNumberCollection(this);
		}
		#endregion
		

		
		/// <summary>
		/// Narrows the 64-bit row ID through Utils.TransitionIntDownCast; LongID returns the full
		/// value.
		/// </summary>
		public override int ID {
			get { return Utils.TransitionIntDownCast(record.idInvoiceLines); }
		}
		public override Int64 LongID {
			get { return record.idInvoiceLines; }
		}


		internal override int getBranchID() {
			return record.BranchID;
		}
		internal override void setBranchID(int value) {
			record.BranchID = value;
		}
		/// <summary>
		/// Used to maintain a reference to the <see cref="Document"/> that this detail line belongs to, to support certain 
		/// implicit functionality.  Note that this cannot be set until the order document is saved.
		/// </summary>
		protected internal void SetDocument(RetailDocketBase document) {
			// Attaches the line to its docket and brings it into line with the docket. The steps
			// run in order: inherit the rep and project when the line has none, keep ToProcess
			// equal to Quantity, clear the snapshot for quotes, seed the cached prices from the
			// row, and finally reassign the price so the tax and currency conversion use the
			// docket's exchange rate.
			this.document = document;

			// Only sales dockets carry a representative, so other docket types leave
			// RepresentativeID at 0.
			if(RepresentativeID == 0) {
				if(document is RetailSalesDocketBase)
					Representative = (document as RetailSalesDocketBase).Representative;
			}

			if(ProjectID == 0)
				Project = document.Project;
			
			// Skipped while the docket is loading, so ToProcess values read from the database are
			// not overwritten with Quantity.
			if (!document.IsLoading)
				updateToProcessQty();

			//Reset Reserved and Outstanding since we're just re-saving a quote
			if (document.State == DocumentState.Quote)
				resetInitQty();

			//Store unit price in excl for ease of changing tax mode (i.e. we pretend that the value is stored excl internally).
			
            if (unitSellingPriceIncl == 0)
                unitSellingPriceIncl = this.record.fUnitPriceIncl;
            // A cached price that is still zero is seeded from the stored row, so a loaded line
            // keeps its saved prices. A price already assigned on this object since construction
            // takes priority.
            if (unitSellingPriceExcl == 0)
                unitSellingPriceExcl = record.fUnitPriceExcl;
            
            if (unitSellingPriceInclForeign == 0)
                unitSellingPriceInclForeign = record.fUnitPriceInclForeign;
            if (unitSellingPriceExclForeign == 0)
                unitSellingPriceExclForeign = record.fUnitPriceExclForeign;
			
			// Rewrites the row prices from the cache. When the exchange rate is not 1, the price
			// is then reassigned in the currency last entered (LocalValueSet), so the other
			// currency is converted again and tax is recalculated.
			CalculateUnitSellingPrice();
            CalculateUnitSellingPriceForeign();
            

			//Set prices, so that the detail line fires off a tax calculation
			if (document.ExchangeRate != 1 && LocalValueSet)
				UnitSellingPrice = UnitSellingPrice;
			else if (document.ExchangeRate != 1 && !LocalValueSet)
				UnitSellingPriceForeign = UnitSellingPriceForeign;

		}
		
		/// <summary>
		/// Zeroing the snapshot means the next stock-on-order update treats the whole outstanding
		/// and reserved quantity as new.
		/// </summary>
		void resetInitQty() {
			initQtyOrder = initQtyReserve = 0;
		}

		/// <summary>
		/// For quotes and invoices, a negative quantity brings stock in and a positive one sends it
		/// out, e.g. -2 gives Increase. Any other docket type throws, so validatePosting only
		/// reaches this for those two types when checking serial numbers.
		/// </summary>
		InventoryOperation stockMovement {
			get {
				switch (	document.RetailDocumentType) {
					case RetailDocumentType.Quote: 
					case RetailDocumentType.Invoice: 
						return Quantity < 0 ? InventoryOperation.Increase : InventoryOperation.Decrease;
				}
				
				throw new EvolutionException("Cannot determine stock movement from retail document type {0}", document.RetailDocumentType);
			}
		}

		/// <summary>
		/// (internal) A reference to the original line if the retail expand detail feature was used to generate this document.
		/// </summary>
		internal RetailDocketDetail OriginalDetailLine {
			// Loads the source line only when record.iOrigLineID is positive; otherwise null is
			// returned each time.
			get {
				//Load on demand
				if (originalDetailLine == null) {
					if (record.iOrigLineID > 0)
						originalDetailLine = new RetailDocketDetail(record.iOrigLineID);
				}
				return originalDetailLine;
			}
		}
		/// <summary>
		/// Stores only the ID. An unsaved source line has LongID 0, which the getter treats as no
		/// source line.
		/// </summary>
		internal void setOriginalLine(RetailDocketDetail original) {
			record.iOrigLineID = original.LongID;
		}
		//-------------------------------------------------------------------------

		#region Account Properties		

		/// <summary>
		/// A reference to the stock account associated with this inventory document line record, if any.  
		/// An inventory document line cannot be associated with a GL account.
		/// </summary>
		public AccountBase Account {
			// GL lines (Module.GL) return null. The setter ignores anything that is not an
			// InventoryItem, so assigning a GL account has no effect.
			get { return Module == Module.Inventory ? (AccountBase)InventoryItem : null; }
			set {
				if (value is InventoryItem) {
					InventoryItem = (InventoryItem)value;
				}
			}
		}

		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the stock code associated with the retail document detail record
		/// </summary>
		public InventoryItem InventoryItem {
			// Loaded on demand, and only for inventory lines with a stock ID, so GL lines always
			// return null.
			get {
				if (inventoryItem == null)
					if (record.iStockCodeID > 0 && Module == Module.Inventory)
						inventoryItem = new InventoryItem(record.iStockCodeID);
				return inventoryItem;
			}
			set {
				// Rejects unsaved or incompatible items before any state changes, so a failed
				// assignment leaves the line as it was.
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				// Once any quantity has been processed, the item may only be set to the same item
				// again. Comparing with the field rather than the getter means a line whose item
				// is not loaded yet is treated as changing.
				if (record.fQtyProcessed > 0 && !AreEqual(value, inventoryItem))
					throw new EvolutionException("Stock item cannot be changed on a confirmed (or partially cofirmed) line.");

				inventoryItem = value;
				serialNumbers.InventoryItem = value;
				// Warehouse contexts belong to one item, so the cached one is dropped. The
				// WarehouseContext getter rebuilds it for the new item from record.iWarehouseID.
				warehouseContext = null;

				if (value != null) {
					record.iStockCodeID = value.ID;
					// iModule 0 marks the line as inventory; Module maps 1 to GL and any other
					// value to Inventory.
					record.iModule = 0;
					serialNumbers.Module = Module.Inventory;

					// A default tax type is chosen only when the line has none, so an explicitly
					// chosen tax type survives a change of item.
					if (TaxType == null)
						TaxType = getDefaultDocumentTaxType();

					record.bChargeCom = value.IsCommissionable;
					record.bIsLotItem = value.IsLotTracked;
					record.bIsSerialItem = value.IsSerialTracked;
					record.bIsWhseItem = value.IsWarehouseTracked;

					// The cost is taken after the context reset, so it comes from the new item in
					// the stored warehouse.
					setDefaultItemCost();

					// A description typed before the item was set is kept; only an empty one is
					// filled from the item.
					if (record.cDescription.Length == 0) {
						record.cDescription = value.Description;
					}

					// An item without a stocking unit cannot carry a unit on the line. An item
					// with one either gets a default unit or has the existing unit checked for a
					// conversion to the stocking unit.
					if (value.StockingUnit == null) {
						if (this.Unit != null)
							throw new EvolutionException("Item '{0}' has no base unit configured; yet, inventory document detail record specifies unit '{1}'", InventoryItem.Code, this.Unit.Code);
					} else {
						record.iUnitsOfMeasureStockingID = value.StockingUnitID;

						if (this.Unit == null) {
							SetDefaultUnit();
						} else {
							validateUnit(this.Unit);
						}
					}
				}
				// Runs even when the item is cleared to null, so the tax figures always match the
				// current line state.
				calculateTotalTax();
			}
		}
		/// <summary>
		/// Gets or sets the database ID of a stock code associated with this document detail record (internal use)
		/// </summary>
		public int InventoryItemID {
			// GL lines report 0. The setter loads a new item only when the ID differs, which
			// avoids reloading and revalidating the same item.
			get { return Module == Module.Inventory ? record.iStockCodeID : 0; }
			set {
				if (value != InventoryItemID)
					InventoryItem = new InventoryItem(value);
			}
		}

		internal void SetDefaultUnit() {
			// Does nothing until the line is attached to a docket and has no unit yet. Sales and
			// credit note dockets try the item's default selling unit first; all cases fall back
			// to the stocking unit.
			if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit == null && document != null) {
				if (document is RetailSalesDocket || document is RetailCreditNoteDocket)
					Unit = InventoryItem.DefaultSellingUnit;
				if (Unit == null)
					Unit = InventoryItem.StockingUnit;
			}
		}

		Unit Unit {
			get {
				//Load on demand
				if (unit == null) {
					// Loaded on demand from record.iUnitsOfMeasureID; 0 means no unit.
					if (record.iUnitsOfMeasureID > 0)
						unit = new Unit(record.iUnitsOfMeasureID);
				}
				return unit;
			}
			set {
				// Inventory lines store both the unit ID and its category ID, and clear both when
				// the unit is null. GL lines only accept null.
				if (Module == Module.Inventory) {
					RejectUnsaved(value);
					ValidateTransactionCompatibility(value, this);
					if (value == null) {
						record.iUnitsOfMeasureID = 0;
						record.iUnitsOfMeasureCategoryID = 0;
					} else {
						if (InventoryItem != null) {
							//Validate value and its category
							validateUnit(value);
						}
						record.iUnitsOfMeasureID = value.ID;
						record.iUnitsOfMeasureCategoryID = value.CategoryID;
					}
					unit = value;
				} else if (value == null && Module == Module.GL) {
					//Allow resetting to 0
					record.iUnitsOfMeasureID = 0;
					record.iUnitsOfMeasureCategoryID = 0;
					unit = null;
				} else if (value != null)
					throw new EvolutionException("Cannot set the unit on a General Ledger order detail line.");
			}
		}

		void validateUnit(Unit value) {
			// An item without a stocking unit cannot take any unit. Otherwise the unit must be
			// found in the stocking unit's conversion list; the value looked up is not used
			// afterwards, only the lookup matters.
			RejectNull(InventoryItem.StockingUnit, "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.", InventoryItem.Code);

			UnitConversion link = InventoryItem.StockingUnit.Conversions[value]; //Validates conversion
		}

		/// <summary>
		/// Gets or sets the ID of the unit associated with the line.
		/// </summary>
		int UnitID {
			get { return record.iUnitsOfMeasureID; }
			set {
				// Loads and validates the unit before writing the ID, so an invalid ID leaves the
				// row unchanged. Unlike the Unit setter, this does not update the category ID.
				if (value != record.iUnitsOfMeasureID) {
					//Try loading unit first, to ensure value exists
					Unit unit = new Unit(value);
					validateUnit(unit);

					//If all well, set the ID; and the unit object
					record.iUnitsOfMeasureID = value;
					this.unit = unit;
				}
			}
		}

		//-------------------------------------------------------------------------

		/// <summary>
		/// Calls the InventoryItem.GetItemUnitCost method with the WarehouseContext parameter assigned
		/// and sets the UnitCostPrice property to the result.
		/// </summary>
		void setDefaultItemCost() {
			// Reads WarehouseContext through the getter, so a context that is not loaded yet is
			// rebuilt from the stored warehouse ID before the cost is asked for.
			UnitCostPrice = InventoryItem.GetItemUnitCost(WarehouseContext);
		}

		internal void calculateTotalTax() {
			// Works out the effective tax rate, rewrites the unit prices, and sets the line tax in
			// both currencies from quantity, price and discount. Almost every setter calls it, so
			// it must not call back into those setters.
			double value = 0;
            //If there is no tax type, and the total value of tax is zero, then we can
            //skip the price and tax calculations
			if (TaxType == null && TotalTax == 0) {
                // A line with no tax type and no tax keeps zero tax, and its to-process tax is
                // cleared too.
                record.fQuantityLineTaxAmountForeign = record.fQuantityLineTaxAmount = 0;
				calculateTaxToProcess();
				return;
			}
			if (TaxType != null) {
				// overrideTaxRate reads back the rate implied by the tax currently stored. If that
				// rate is 0 or equals the type rate, the type rate is used. Otherwise the implied
				// rate wins, which keeps a manually entered tax: excl line of 100 with TotalTax
				// set to 10 and a 15% type gives 10, so the rate becomes 10.
				if (taxType.Rate == overrideTaxRate() || overrideTaxRate() == 0)
					record.fTaxRate = value = TaxType.Rate;
				else
					record.fTaxRate = value = overrideTaxRate();
			} else {
                //If there is no tax type, we still need to calculate the total tax; that is,
                //when the tax is, for example, set to R10 for a R100 line item.  In this case
                //the tax type is null, yet the SQL objects to 0 tax rate with R10 tax amount.
				record.fTaxRate = value = overrideTaxRate();
			}
                




			// The cached prices are written first, then the unit price for the other tax mode is
			// derived from the rate just chosen.
			CalculateUnitSellingPrice();
			if (TaxMode == TaxMode.Inclusive) {
                record.fUnitPriceExcl = Utils.InventorySellingPriceRound(Utils.RemoveTax(this.UnitSellingPrice, value));
                record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(this.UnitSellingPriceForeign, value));
               
                // Tax is taken out of the discounted inclusive amount. Example: 2 at 115 with no
                // discount and 15%: amount 230, tax 230 - 230/1.15 = 30. A rate of 100 makes the
                // whole amount tax, matching how overrideTaxRate reports a line that is all tax.
                double amount = Quantity * UnitSellingPrice - Discount;
                record.fQuantityLineTaxAmount = value == 100 ? amount : Utils.CurrencyRound(amount - amount / (1 + value / 100));

                double amountForeign = Quantity * UnitSellingPriceForeign - DiscountForeign;
                record.fQuantityLineTaxAmountForeign = value == 100 ? amountForeign : Utils.CurrencyRound(amountForeign - amountForeign / (1 + value / 100));
            } else {
                record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(this.UnitSellingPriceForeign, value));
				// Tax is added on top of the discounted amount. Example: 2 at 100 with 10%
				// discount (20) and 15%: (200 - 20) * 15 / 100 = 27.
				record.fQuantityLineTaxAmount = Utils.CurrencyRound(((Quantity * UnitSellingPrice - Discount) * value / 100));
				record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound(((Quantity * UnitSellingPriceForeign - DiscountForeign) * value / 100));
			}

			// The to-process share is recalculated from the new totals.
			calculateTaxToProcess();
		}

		internal void calculateTaxToProcess() {
			// Without a tax type or any tax, the to-process tax is zero in both currencies.
			if (TaxType == null || TotalTax == 0) {
                record.fQtyToProcessLineTaxAmount = record.fQtyToProcessLineTaxAmountForeign = 0;
				return;
			}
			if (Quantity == 0)	//to avoid division by zero
                record.fQtyToProcessLineTaxAmount = record.fQtyToProcessLineTaxAmountForeign = 0;
			else {

				// Prorates the line tax by the share being processed. Example: ToProcess 1 of
				// Quantity 4 with TotalTax 40 gives 10; the setter also converts the amount to
				// foreign currency.
				TotalToProcessTax = Utils.CurrencyRound(ToProcess / Quantity * TotalTax);
				TotalToProcessTaxForeign = Utils.CurrencyRound(ToProcess / Quantity * TotalTaxForeign);
			}
		}

		/// <summary>
		/// Returns a tax rate calculated as the tax amount divided by nett amount, times 100.
		/// </summary>
		/// <returns></returns>
		internal double overrideTaxRate() {
			// Works out the rate implied by the stored totals. Inclusive: tax 30 on an incl total
			// of 230 gives 30 * 100 / 200 = 15. Exclusive: tax 30 on an excl total of 200 gives
			// 15. A zero total returns 0, which calculateTotalTax reads as no override.
			if (TaxMode == TaxMode.Inclusive) {
				if (TotalIncl != 0) {
					// Dividing by TotalIncl - TotalTax would divide by zero here, so the rate is
					// taken against TotalIncl and comes out as 100.
					if (TotalIncl == TotalTax)	//100% tax - doc set all inclusive as tax
						return Utils.Round((TotalTax / TotalIncl) * 100, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else
						return Utils.Round((TotalTax * 100) / (TotalIncl - TotalTax), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
				} else {
					return 0; //avoid division by zero
				}
			} else {
				if (TotalExcl != 0)
					return Utils.Round((TotalTax * 100) / TotalExcl, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
				else
					return 0; //avoid division by zero
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets the text description of the line item.
		/// </summary>
		public string Description {
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		/// <summary>
		/// Gets the collection of serial numbers associated with this line item.
		/// </summary>
		public SerialNumberCollection SerialNumbers {
			get { return serialNumbers; }
		}

		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the quantity of the line item.
		/// </summary>
		public double Quantity {
			get { return record.fQuantity; }
			set {
				// Quantity may not fall below what is already processed, with a 0.005 tolerance.
				// With Processed 3, a value of 2.99 throws but 2.996 is accepted.
				if (Processed > 0 && (Processed - value) > .005)
					throw new EvolutionException("Order quantity cannot be less than the quantity already processed.");

				// The quantity is rounded to the company's quantity decimals, and the UR column is
				// kept equal to it.
				record.fQuantity = record.fQuantityUR = System.Math.Round(value, (int)Defaults.STDefaults.QuantDec);
				//If order qty changes, then update to process qty accordingly, 
				//but don't set properties, so as to maintain equility when ToProcess and Quantity move in sync.
				updateToProcessQty();
				calculateTotalTax(); //also calls CalculateUnitSellingPrice
				// Reserved is pulled down to the new quantity; Reserved's own setter then checks
				// it against Outstanding.
				if (Reserved > Quantity && Quantity > 0)
					Reserved = Quantity;
			}
		}

		void updateToProcessQty() {
			// Outside processing and loading, ToProcess follows Quantity. A line with no docket is
			// left alone.
			if (document != null) {
				//Don't do this during processing, or loading.
				if (document.IsProcessing || document.IsLoading)
					return;
				if (ToProcess != Quantity)
					ToProcess = Quantity;
			}
		}

		/// <summary>
		/// Gets the outstanding quantity, that is the quantity that has to
		/// be confirmed.  This is calculated as Quantity - Processed.
		/// </summary>
		public double Outstanding {
			// Rounding to the quantity decimals removes floating-point residue, so a fully
			// processed line reads exactly 0 instead of something like 1E-7.
			get { return System.Math.Round(record.fQuantity - record.fQtyProcessed, (int)Defaults.STDefaults.QuantDec); }
		}

		/// <summary>
		/// Gets the total quantity that has already been confirmed of 
		/// the line item.
		/// </summary>
		public double Processed {
			get { return record.fQtyProcessed; }
		}

		double Reserved {
			get { return record.fQtyReserved; }
			set {
				// Reserved must stay between 0 and Outstanding. Example: Quantity 10 with 4
				// processed allows up to 6 to be reserved.
				if (value < 0)
					throw new EvolutionException("Reserved quantity cannot be negative.");
				if (value > Outstanding)
					throw new EvolutionException("Reserved quantity cannot exceed outstanding quantity.");
				record.fQtyReserved = record.fQtyReservedUR = value;
			}
		}

		/// <summary>
		/// Gets or sets the quantity of the line item that the user intends to confirm in the next confirmation of the order.
		/// </summary>
		public double ToProcess {
			get { return record.fQtyToProcess; }
			set {
				//Validate entered quantity: sign and absolute value
				if (Outstanding < 0) {
					// With negative outstanding (a return quantity), ToProcess must lie between
					// Outstanding and 0, e.g. -3..0. Otherwise it must lie between 0 and
					// Outstanding. InventoryTransaction.QtyCompare does the comparison against
					// Outstanding.
					if (InventoryTransaction.QtyCompare(value, Outstanding) < 0 || value > 0)
						throw new EvolutionException(string.Format("ToProcess quantity cannot be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
				} else {
					if (InventoryTransaction.QtyCompare(value, Outstanding) > 0 || value < 0)
						throw new EvolutionException(string.Format("ToProcess quantity could not be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
				}
				// After storing, the nested updateToProcessQty sets ToProcess back to Quantity
				// unless the docket is processing or loading. An edited value therefore only lasts
				// during those phases or while the line has no docket.
				record.fQtyToProcess = record.fQtyToProcessUR = System.Math.Round(value, (int)Defaults.STDefaults.QuantDec);
				updateToProcessQty();
				calculateTaxToProcess();
			}
		}

		/// <summary>
		/// Gets the quantity of the line item confirmed in the last processing run
		/// </summary>
		public double LastProcess {
			get { return record.fQtyLastProcess; }
		}
		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the line note associated with the line item.
		/// </summary>
		public string Note {
			get { return record.cLineNotes; }
			set { record.cLineNotes = value; }
		}
		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the server ID of a stock price list from the linked stock item which may (or may not) specify a price to use for the item.
		/// </summary>
		public int PriceListNameID {
			get { return record.iPriceListNameID; }
			set {
				record.iPriceListNameID = value;
			}
		}
		//-------------------------------------------------------------------------

		/// <summary>
		/// Shortcut to line document's TaxMode.  The mechanism for synchronising line TaxMode and document TaxMode is not yet developed.
		/// </summary>
		public TaxMode TaxMode {
			get { return taxMode; }
			set {
				// Both incl and excl prices are cached, so a mode change only rewrites the row
				// prices from the cache; the amounts stay the same and UnitSellingPrice simply
				// returns the other one. While loading, only the field changes.
				if (taxMode != value) {
					if (this.IsLoading) {
						//Change both if the document is being loaded because the fmSalesOrderConvert
						//procedure does code, which we don't want to change because it might be wrong.
						taxMode = value;
					} else {
						//Otherwise, everything needs to be recalculated to be correct
						taxMode = value;
						CalculateUnitSellingPrice();
						CalculateUnitSellingPriceForeign();
					}
				}
			}
		}
		//-------------------------------------------------------------------------

		void CalculateUnitSellingPrice() {
			// Copies the unrounded cached prices into the row, rounded for selling prices. The
			// current and Orig columns get the same values.
			record.fUnitPriceExcl = Utils.InventorySellingPriceRound(unitSellingPriceExcl);
			record.fUnitPriceIncl = Utils.InventorySellingPriceRound(unitSellingPriceIncl);
			record.fUnitPriceExclOrig = Utils.InventorySellingPriceRound(unitSellingPriceExcl);
			record.fUnitPriceInclOrig = Utils.InventorySellingPriceRound(unitSellingPriceIncl);
		}

		void CalculateUnitSellingPriceForeign() {
			record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(unitSellingPriceExclForeign);
			record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(unitSellingPriceInclForeign);
			record.fUnitPriceExclForeignOrig = Utils.InventorySellingPriceRound(unitSellingPriceExclForeign);
			record.fUnitPriceInclForeignOrig = Utils.InventorySellingPriceRound(unitSellingPriceInclForeign);
		}

		/// <summary>
		/// Gets or sets the selling price per unit for the item (TaxMode determines how this is interpreted).
		/// </summary>
		public double UnitSellingPrice {
			get {
				if (TaxMode == TaxMode.Inclusive)
					return record.fUnitPriceIncl;
				else
					return record.fUnitPriceExcl;
			}
			set {
				// The price is read in the current tax mode and the other form is derived using
				// the row's current tax rate. Example: inclusive 115 at 15% stores excl 100.
				if (value < 0) throw new EvolutionException("Unit price cannot be a negative amount.");

				if (TaxMode == TaxMode.Inclusive) {
					unitSellingPriceIncl = value;
                    unitSellingPriceExcl = unitSellingPriceIncl / (1 + record.fTaxRate / 100);
				} else {
					unitSellingPriceExcl = value;
					unitSellingPriceIncl = unitSellingPriceExcl * (1 + record.fTaxRate / 100);
				}
				CalculateUnitSellingPrice();
                // Setting the local price converts it into the foreign price, whose setter would
                // convert back again. The flag stops that round trip after one hop and records
                // local as the currency last entered.
                if (!sellingPriceChanging)
                {
                    LocalValueSet = true;
                    sellingPriceChanging = true;
                    UnitSellingPriceForeign = getForeignValue(value);
                    sellingPriceChanging = false;
                }
				// Tax runs after both currencies are in place, so the local and foreign tax
				// amounts use matching prices.
				calculateTotalTax();
			}
		}

        /// <summary>
        /// Gets or sets the selling price per unit for the item (TaxMode determines how this is interpreted) in foreign currency.
        /// </summary>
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
                // Same split as the local setter, using foreign cached fields.
                if (value < 0) throw new EvolutionException("Unit price cannot be a negative amount.");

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
                // Same guard as the local setter, but it marks foreign as the currency last
                // entered. Tax is recalculated by the local setter it calls.
                if (!sellingPriceChanging)
                {
                    LocalValueSet = false;
                    sellingPriceChanging = true;
                    UnitSellingPrice = getLocalValue(value);
                    sellingPriceChanging = false;
                }
            }
        }
		/// <summary>
		/// UnitSellingPrice less discount percentage
		/// </summary>
		public double UnitSellingPriceAfterDiscount {
			// Applies the line discount percentage to the unit price in the current tax mode.
			get { return Utils.ApplyDiscount(UnitSellingPrice, DiscountPercent); }
		}

		/// <summary>
		/// Unit selling price (excl) minus the line discount calculated using the saved DiscountPercent.
		/// </summary>
		public double UnitSellingPriceExclAfterLineDiscount {
			get { return Utils.ApplyDiscount(record.fUnitPriceExcl, DiscountPercent); }
		}

		/// <summary>
		/// Calculates the cost per unit on the purchase item;
		/// this value would be OrigUnitSellingPrice less LineDiscount, unless there is no sales unit, in which case this value assumes 1 basic documentation UOM.
		/// </summary>
		double PurchaseOrderUnitCost {
			// With a unit set, the quantity is converted into stocking units through the item's
			// conversions, and the discounted excl price is divided by that figure. Without a
			// unit, the discounted price is returned as is.
			get {
				if (Unit != null) {
					double qty = InventoryItem.StockingUnit.Conversions.ConvertFrom(Unit, Quantity);
					return UnitSellingPriceExclAfterLineDiscount / qty;
				} else
					return UnitSellingPriceExclAfterLineDiscount;
			}
		}

		/// <summary>
		/// Selling price (excl) after line discount and document discount.
		/// </summary>
		public double UnitSellingPriceAfterDocumentDiscountExcl {
			get {
				// With no docket, only the line discount applies.
				if (document != null)
					return document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
				else
					return UnitSellingPriceExclAfterLineDiscount;
			}
		}
		/// <summary>
		/// Gets or sets the percentage by which the line item price will be
		/// discounted.
		/// </summary>
		public double DiscountPercent {
			get { return record.fLineDiscount; }
			set {
				// Accepts 0 to 100 only and recalculates tax, because the discount lowers the
				// taxable amount.
				TestRange(value, 0, 100, "line discount percentage");
				record.fLineDiscount = value;
				calculateTotalTax();
			}
		}
		//-------------------------------------------------------------------------

		/// <summary>
		/// (read only) Gets the line number of the detail line.
		/// </summary>
		public int Index {
			get { return record.iLineID; }
			internal set { record.iLineID = value; }
		}

		/// <summary>
		/// Gets or sets the line discount amount
		/// </summary>
		public double Discount {
			// The amount comes from the percentage each time. Example: 3 at 19.99 with 10% gives
			// 5.997, rounded to 6.00.
			get { return Utils.CurrencyRound(Quantity * UnitSellingPrice * DiscountPercent / 100); }
			set {
				if (value < 0) throw new EvolutionException("Discount amount cannot be negative");
				// Stored as a percentage of the gross amount, e.g. 20 off 2 at 50 gives 20%. An
				// amount above the gross is rejected, and so is any nonzero discount on a
				// zero-value line.
				if (value > Quantity * UnitSellingPrice) throw new EvolutionException("Discount amount cannot exceed nett value");
				if (value == 0)
					record.fLineDiscount = 0;
				else
					record.fLineDiscount = value / (Quantity * UnitSellingPrice) * 100;
				calculateTotalTax();
			}
		}

		/// <summary>
		/// Gets the line discount amount in the foreign currency
		/// </summary>
		internal double DiscountForeign {
			// Uses the same percentage as the local discount, so both currencies give the same
			// proportion off.
			get { return Utils.CurrencyRound(Quantity * UnitSellingPriceForeign * DiscountPercent / 100); }
		}

		#region Extended properties

		double outstandingDiscount {
			// These scale the line discount to the outstanding, to-process and last-processed
			// quantities, without rounding.
			get { return Outstanding * UnitSellingPrice * DiscountPercent / 100; }
		}
		double toProcessDiscount {
			get { return ToProcess * UnitSellingPrice * DiscountPercent / 100; }
		}
		double lastProcessDiscount {
			get { return LastProcess * UnitSellingPrice * DiscountPercent / 100; }
		}
		#endregion

		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the value to accommodate the compilation: (StockItem, Warehouse) with a predefined selling unit and stock unit.
		/// </summary>
		public WarehouseContext WarehouseContext {
			// Rebuilt on demand for the current item from the stored warehouse ID.
			get {
				//Load on demand
				if (warehouseContext == null) {
					if (record.iWarehouseID > 0)
						warehouseContext = new WarehouseContext(this.InventoryItem, record.iWarehouseID);
				}
				return warehouseContext;
			}
			set {
				// Unsaved contexts and warehouses are rejected. A processed line may only keep the
				// warehouse it already has.
				RejectUnsaved(value);
				if (value != null)
					RejectUnsaved(value.Warehouse);

				if (record.fQtyProcessed > 0 && !(value.Warehouse.ID == WarehouseID))
					throw new EvolutionException("Warehouse cannot be changed on a confirmed (or partially cofirmed) line.");

				warehouseContext = value;

				// Changing the warehouse refreshes the unit cost from the item's cost there.
				setDefaultItemCost();
			}
		}

		public Warehouse Warehouse {
			get {
				if (warehouseContext == null)
					return null;
				else
					return warehouseContext.Warehouse;
			}
			set {
				// Assigning the warehouse already in the context returns early, so the cost is not
				// looked up again. GL lines accept only null.
				if (Module == Module.Inventory) {
					if (warehouseContext != null && AreEqual(warehouseContext.Warehouse, value))
						return;	//no need to invoke setter; already set.

					if (value == null) {
						WarehouseContext = null;
					} else {
						if (this.InventoryItem == null)
							throw new EvolutionException("Cannot set the warehouse on an order detail record before specifying the inventory item.");
						RejectUnsaved(value);
						ValidateBranchIsLocal(value);
						// The item must exist first, because the context comes from the item's
						// collection for that warehouse, which must be local to this branch.
						WarehouseContext = InventoryItem.WarehouseContexts[value];
					}
				} else if (value != null)
					throw new EvolutionException("Cannot set the warehouse on a General Ledger order detail line.");
			}
		}

		public int WarehouseID {
			// Reading through WarehouseContext may load the context from the stored warehouse ID.
			get { if (WarehouseContext == null) return 0; else return WarehouseContext.Warehouse.ID; }
		}

		/// <summary>
		/// Gets or sets the tax type. For inventory lines, TAX account does not have to be the same for all lines
		/// </summary>
		public TaxRate TaxType {
			get {
				//Load on demand
				if (taxType == null) {
					if (record.iTaxTypeID > 0)
						taxType = new TaxRate(record.iTaxTypeID);
				}
				return taxType;
			}
			set {
				// Any processing at all makes |Outstanding| smaller than |Quantity|, e.g. 8 of 10
				// outstanding, and the tax type is then locked.
				if (Math.Abs(Outstanding) < Math.Abs(Quantity)) {
					throw new EvolutionException("The tax type of a processed (or partially processed) line cannot be changed.");
				}

				taxType = value;
				if (value != null) {
					record.iTaxTypeID = taxType.ID;
					// A new line takes the type's rate. A row that already has a rate keeps it and
					// pushes it into the in-memory TaxRate, e.g. a stored 14 makes a 15% type
					// object report 14. Clearing the type zeroes the rate.
					if (record.fTaxRate == 0)
						record.fTaxRate = taxType.Rate;
					else
						taxType.Rate = record.fTaxRate; //sorts out rate mismatch
				} else {
					record.iTaxTypeID = 0;
					record.fTaxRate = 0;
				}
				calculateTotalTax();
			}
		}
		//-------------------------------------------------------------------------


		/// <summary>
		/// Indicates whether the line was updated as part of a SOP -> retail document dockets process.
		/// </summary>
		public int LineDocketMode {
			get { return record.iLineDocketMode; }
			internal set { record.iLineDocketMode = value; }
		}

		/// <summary>
		/// (readonly) The total excluding tax, after line item discounts.
		/// </summary>
		public double TotalExcl {
			// In exclusive mode this is gross minus discount, e.g. 200 - 20 = 180. In inclusive
			// mode it is the incl total less tax, so rounding stays with the tax amount.
			get {
				if (taxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscount - Discount);
				else
					return TotalIncl - TotalTax;
			}
		}
		/// <summary>
		/// (readonly) The total excluding tax, after line item discounts (not rounded).
		/// </summary>
		public double TotalExclRaw {
			get {
				// Same as TotalExcl, but the exclusive product is left unrounded before the
				// discount is taken off.
				if (taxMode == TaxMode.Exclusive)
					return TotalExclBeforeDiscountRaw - Discount;
				else
					return TotalIncl - TotalTax;
			}
		}
        /// <summary>
        /// (readonly) The total excluding tax, after line item discounts, in foreign currency.
        /// </summary>
        public double TotalExclForeign
        {
            get
            {
                if (taxMode == TaxMode.Exclusive)
                    return Utils.CurrencyRound(TotalExclBeforeDiscountForeign - DiscountForeign);
                else
                    return TotalInclForeign - TotalTaxForeign;
            }
        }
		/// <summary>
		/// (readonly) The total excluding tax, before any discounts.
		/// </summary>
		public double TotalExclBeforeDiscount {
			get {
				// Inclusive mode works backwards from the incl gross and the gross tax, so the
				// three gross figures always add up.
				if (taxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * record.fUnitPriceExcl);
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}
		/// <summary>
		/// (readonly) The total excluding tax, before any discounts (not rounded).
		/// </summary>
		public double TotalExclBeforeDiscountRaw {
			get {
				if (taxMode == TaxMode.Exclusive)
					return Quantity * record.fUnitPriceExcl;
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}
        /// <summary>
		/// (readonly) The total excluding tax, before any discounts, in Foreign currency
		/// </summary>
		public double TotalExclBeforeDiscountForeign
		{
			get
			{
				if (taxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * UnitSellingPriceForeign);
				else
					return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
			}
		}
        /// <summary>
        /// (readonly) The total excluding tax, before any discounts, in Foreign currency (not rounded)
        /// </summary>
        public double TotalExclBeforeDiscountForeignRaw
        {
            get
            {
                if (taxMode == TaxMode.Exclusive)
                    return Quantity * UnitSellingPriceForeign;
                else
                    return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
            }
        }
		/// <summary>
        /// Total less line discount and less document discount
        /// </summary>
        internal double TotalExclAfterDiscount {
			get {
				// Applies the docket's discount in currency rounding to the line's excl total.
				if (document != null)
					return document.ApplyDiscountCurrency(TotalExcl);
				else
					return TotalExcl;
			}
		}
        internal double TotalExclAfterDiscountForeign {
            get {
                if (document != null)
                    return document.ApplyDiscountCurrency(TotalExclForeign);
                else
                    return TotalExclForeign;
            }
        }

		/// <summary>
		/// Gets or sets the total tax of the line item.
		/// </summary>
		public double TotalTax {
			get { return record.fQuantityLineTaxAmount; }
			set {
				// Stores the entered tax. calculateTotalTax then reads the implied rate back
				// through overrideTaxRate and keeps the entered tax, as long as it differs from
				// the type's rate.
				record.fQuantityLineTaxAmount = Utils.CurrencyRound(value);
                record.fQuantityLineTaxAmountForeign = getForeignValueRounded(value);
				calculateTotalTax();
			}
		}
	
		/// <summary>
		/// Total tax less document discount (line discounts taken into account)
		/// </summary>
		internal double TotalTaxAfterDocumentDiscount {
			get {
				if (document != null)
					return document.ApplyDiscountCurrency(TotalTax);
				else
					return TotalTax;
			}
		}
        /// <summary>
        /// Total tax less document discount (line discounts taken into account) in foreign
        /// </summary>
        internal double TotalTaxAfterDocumentDiscountForeign {
            get {
                if (document != null)
                    return document.ApplyDiscountCurrency(TotalTaxForeign);
                else
                    return TotalTaxForeign;
            }
        }
       /// <summary>
		/// Gets or sets the total tax of the line item in the foreign currency.
		/// </summary>
		public double TotalTaxForeign {
			get { return record.fQuantityLineTaxAmountForeign; }
			set {
				// The local tax is converted from the foreign figure. Tax is not recalculated, so
				// the rate stays as it was.
				record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound(value);
                record.fQuantityLineTaxAmount = getLocalValueRounded(value);
			}
		}
		/// <summary>
		/// (readonly) The total tax for the line item, discount not taken into account
		/// </summary>
		public double TotalTaxBeforeDiscount {
			get {
				// At 100% discount the net tax is zero, so gross tax is worked out from the gross
				// amount. Otherwise the stored tax is grossed back up through
				// Utils.ReverseDiscountCurrency.
				if (DiscountPercent == 100)	//this ensures that if inclusive tax type with 100% discount: tax = 0
					if (TaxMode == TaxMode.Exclusive)
						return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscount, record.fTaxRate));
					else
						return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscount, record.fTaxRate));
				else
					return Utils.ReverseDiscountCurrency(TotalTax, DiscountPercent);
			}
		}
		/// <summary>
		/// (readonly) The total tax for the line item, discount not taken into account
		/// </summary>
		public double TotalTaxBeforeDiscountForeign {
			get {
				if (DiscountPercent == 100)	//this ensures that if inclusive tax type with 100% discount: tax = 0
					if (TaxMode == TaxMode.Exclusive)
						return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscountForeign, record.fTaxRate));
					else
						return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscountForeign, record.fTaxRate));
				else
					return Utils.ReverseDiscountCurrency(TotalTaxForeign, DiscountPercent);
			}
		}
		/// <summary>
		/// The line item total including tax.
		/// </summary>
		public double TotalIncl {
			get {
				// Exclusive mode adds tax to the net total; inclusive mode takes the discount off
				// the incl gross.
				if (TaxMode == TaxMode.Exclusive)
					return TotalExcl + TotalTax;
				else
					return Utils.CurrencyRound(TotalInclBeforeDiscount - Discount);
			}
		}
        /// <summary>
        /// The line item total including tax.
        /// </summary>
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
		/// The line item total including tax, but gross of DiscountPercent
		/// </summary>
		public double TotalInclBeforeDiscount {
			get {
				// Exclusive mode builds the incl gross from the excl gross plus gross tax;
				// inclusive mode multiplies directly by the stored incl unit price.
				if (TaxMode == TaxMode.Exclusive)
					return TotalExclBeforeDiscount + TotalTaxBeforeDiscount;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceIncl);
			}
		}
		/// <summary>
		/// The line item total including tax, but gross of DiscountPercent in the foreign currency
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
		/// The nett outstanding (excl) on the order.
		/// </summary>
		public double TotalOutstandingExcl {
			get {
				// Prorates the net total by the outstanding share. Example: Outstanding 3 of 4
				// with TotalExcl 200 gives 150. A zero quantity returns 0.
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(Outstanding / Quantity * TotalExcl);
			}
		}
		/// <summary>
		/// Total outstanding after the document discount has been taken into account.
		/// </summary>
		internal double TotalOutstandingExclAfterDocumentDiscount {
			get {
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingExcl);
				else
					return TotalOutstandingExcl;
			}
		}

		/// <summary>
		/// The nett outstanding (excl) on the order in the foreign currency
		/// </summary>
		public double TotalOutstandingExclForeign {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(Outstanding / Quantity * TotalExclForeign);
			}
		}

		/// <summary>
		/// Total outstanding in the foreign currency after the document discount has been taken into account.
		/// </summary>
		internal double TotalOutstandingExclAfterDocumentDiscountForeign {
			get {
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingExclForeign);
				else
					return TotalOutstandingExclForeign;
			}
		}
		/// <summary>
		/// The nett outstanding (tax) on the order.
		/// </summary>
		public double TotalOutstandingTax {
			get {
				// A missing or zero-rate tax type gives 0 even when a tax amount was entered by
				// hand.
				if (TaxType == null || TaxType.Rate == 0)
					return 0;
				else {
					if (Quantity == 0)
						return 0;
					else
						return Utils.CurrencyRound(Outstanding / Quantity * TotalTax);
				}
			}
		}
		/// <summary>
		/// Total outstanding (tax) after document discount has been taken into account.
		/// </summary>
		internal double TotalOutstandingTaxAfterDocumentDiscount {
			get {
				if (document != null)
					return document.ApplyDiscountCurrency(TotalOutstandingTax);
				else
					return TotalOutstandingTax;
			}
		}
		/// <summary>
		/// The nett outstanding (tax) on the order in the foreign currency
		/// </summary>
		public double TotalOutstandingTaxForeign
		{
			get
			{
				if (TaxType == null || TaxType.Rate == 0)
					return 0;
				else
				{
					if (Quantity == 0)
						return 0;
					else
						return Utils.CurrencyRound(Outstanding / Quantity * TotalTaxForeign);
				}
			}
		}
		/// <summary>
		/// Total outstanding (tax) after document discount has been taken into account in the foreign currency
		/// </summary>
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
		/// The nett outstanding (incl) on the order.
		/// </summary>
		public double TotalOutstandingIncl {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(Outstanding / Quantity * TotalIncl);
			}
		}

		/// <summary>
		/// The nett outstanding (incl) on the order in the foreign currency
		/// </summary>
		public double TotalOutstandingInclForeign {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(Outstanding / Quantity * TotalInclForeign);
			}
		}
		/// <summary>
		/// Total Processed (excl) on the order.
		/// </summary>
		public double TotalProcessedExcl {
			// The processed totals are only read here; UpdateProcessed adds to them and
			// ResetProcessed clears them.
			get { return record.fQtyProcessedLineTotExcl; }
		}

		/// <summary>
		/// Total Processed (excl) on the order in the foreign currency
		/// </summary>
		public double TotalProcessedExclForeign
		{
			get { return record.fQtyProcessedLineTotExclForeign; }
		}
		/// <summary>
		/// Total Processed (tax) on the order.
		/// </summary>
		public double TotalProcessedTax {
			get { return record.fQtyProcessedLineTaxAmount; }
		}

		/// <summary>
		/// Total Processed (tax) on the order in the foreign currency
		/// </summary>
		public double TotalProcessedTaxForeign
		{
			get { return record.fQtyProcessedLineTaxAmountForeign; }
		}
		/// <summary>
		/// Total Processed (incl) on the order.
		/// </summary>
		public double TotalProcessedIncl {
			get { return record.fQtyProcessedLineTotIncl; }
		}

		/// <summary>
		/// Total Processed (incl) on the order in the foreign currency
		/// </summary>
		public double TotalProcessedInclForeign
		{
			get { return record.fQtyProcessedLineTotInclForeign; }
		}
		/// <summary>
		/// The nett to-process amount (excl) on the order.
		/// </summary>
		public double TotalToProcessExcl {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExcl);
			}
		}
		/// <summary>
		/// The nett to-process amount (excl) on the order after the document discount has been calculated.
		/// </summary>
		internal double TotalToProcessAfterDocumentDiscountExcl {
			get {
				// Document discount is applied to the to-process excl amount, then
				// DiscountAdjustment is added.
				if (document != null)
					return document.ApplyDiscountCurrency(TotalToProcessExcl) + DiscountAdjustment;
				else
					return TotalToProcessExcl;
			}
		}

		/// <summary>
		/// The nett to-process amount (excl) on the order after the document discount has been calculated.
		/// </summary>
		internal double TotalToProcessAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null)
					return document.ApplyDiscountCurrency(TotalToProcessExclForeign) + DiscountAdjustmentForeign;
				else
					return TotalToProcessExclForeign;
			}
		}
		/// <summary>
		/// The total amount after the document discount has been claculated.
		/// </summary>
		internal double TotalAfterDocumentDiscountExcl {
			get {
				if (document != null) {
					return document.ApplyDiscountCurrency(TotalExcl) + DiscountAdjustment;
				} else {
					return TotalExcl;
				}
			}
		}
		/// <summary>
		/// The total amount after the document discount has been claculated.
		/// </summary>
		internal double TotalAfterDocumentDiscountIncl {
			get {
				if (document != null) {
					return document.ApplyDiscount(TotalIncl);
				} else {
					return TotalIncl;
				}
			}
		}

		/// <summary>
		/// The total amount after the document discount has been claculated. in the foreign currency
		/// </summary>
		internal double TotalAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalExclForeign) + DiscountAdjustmentForeign;
				}
				else
				{
					return TotalExclForeign;
				}
			}
		}
		/// <summary>
		/// The total amount after the document discount has been claculated. in the foreign currency
		/// </summary>
		internal double TotalAfterDocumentDiscountInclForeign
		{
			get
			{
				if (document != null)
				{
					return document.ApplyDiscountCurrency(TotalInclForeign);
				}
				else
				{
					return TotalInclForeign;
				}
			}
		}
		/// <summary>
		/// The nett to-process amount (excl) on the order in the foreign currency
		/// </summary>
		public double TotalToProcessExclForeign {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExclForeign);
			}
		}

		/// <summary>
		/// The nett to-process amount (excl) on the order gross of discount.
		/// </summary>
		public double TotalToProcessExclBeforeDiscount {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalExclBeforeDiscount);
			}
		}

		/// <summary>
		/// The nett to-process amount (excl) on the order gross of discount in the foreign currency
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
		/// The nett to-process amount (tax) on the order.
		/// </summary>
		public double TotalToProcessTax {
			get { return record.fQtyToProcessLineTaxAmount; }
			set {
				// Stored without rounding; the foreign figure is converted at the docket's rate
				// without rounding.
				record.fQtyToProcessLineTaxAmount = value;
                record.fQtyToProcessLineTaxAmountForeign = getForeignValue(value);
			}
		}
		/// <summary>
		/// The nett to-process amount (tax) on the order after the document discount has been taken into account.
		/// </summary>
		public double TotalToProcessTaxAfterDocumentDiscount {
			get {
				if (document == null)
					return TotalToProcessTax;
				else
					return Document.ApplyDiscountCurrency(TotalToProcessTax);
			}
		}

		/// <summary>
		/// The nett to-process amount (tax) on the order in the foreign currency
		/// </summary>
		public double TotalToProcessTaxForeign
		{
			get { return record.fQtyToProcessLineTaxAmountForeign; }
			set
			{
				record.fQtyToProcessLineTaxAmountForeign = value;
                record.fQtyToProcessLineTaxAmount = getLocalValue(value);
			}
		}
		/// <summary>
		/// The nett to-process amount (tax) on the order after the document discount has been taken into account.
		/// </summary>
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
		/// The nett to-process amount (tax) on the order gross of discount.
		/// </summary>
		public double TotalToProcessTaxBeforeDiscount {
			get {
				// At 100% discount the inclusive difference would be zero, so gross tax is worked
				// out from the excl gross instead. Otherwise gross tax is incl gross minus excl
				// gross.
				if (DiscountPercent == 100)	//this ensures that if inclusive tax type with 100% disc => tax nett = 0
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscount, record.fTaxRate));
				else
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscount - TotalToProcessExclBeforeDiscount);
			}
		}
		/// <summary>
		/// The nett to-process amount (tax) on the order gross of discount.
		/// </summary>
		public double TotalToProcessTaxBeforeDiscountForeign
		{
			get
			{
				if (DiscountPercent == 100)	//this ensures that if inclusive tax type with 100% disc => tax nett = 0
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscountForeign, record.fTaxRate));
				else
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscountForeign - TotalToProcessExclBeforeDiscountForeign);
			}
		}
		/// <summary>
		/// The nett to-process amount (incl) on the order.
		/// </summary>
		public double TotalToProcessIncl {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalIncl);
			}
		}

		/// <summary>
		/// The nett to-process amount (incl) on the order.
		/// </summary>
		internal double TotalToProcessInclAfterDocumentDiscount {
			get {
				if (document != null)
					return document.ApplyDiscount(TotalToProcessIncl);
				else
					return TotalToProcessIncl;
			}
		}

		/// <summary>
		/// The nett to-process amount (incl) on the order in the foreign currency
		/// </summary>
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
		/// The nett to-process amount (incl) on the order in the foreign currency
		/// </summary>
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
		/// The nett to-process amount (incl) on the order gross of discount.
		/// </summary>
		public double TotalToProcessInclBeforeDiscount {
			get {
				if (Quantity == 0)
					return 0;
				else
					return Utils.CurrencyRound(ToProcess / Quantity * TotalInclBeforeDiscount);
			}
		}

		/// <summary>
		/// The nett to-process amount (incl) on the order gross of discount in the foreign currency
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

		//This set of values do not seem to be used externally anymore, so they are going to be marked
		//as no publicflag - may still be used internally.
		/// <summary>
		/// The nett to-process amount (excl) on the order.
		/// </summary>
		internal double TotalLastProcessExclRaw {
			// Left unrounded so the document discount is applied before any rounding.
			get {
				if (Quantity == 0)
					return 0;
				else
					return LastProcess / Quantity * TotalExcl;
			}
		}

		/// <summary>
		/// The nett to-process amount (excl) on the order in the foreign currency
		/// </summary>
		internal double TotalLastProcessExclForeignRaw {
			get {
				if (Quantity == 0)
					return 0;
				else
					return LastProcess / Quantity * TotalExclForeign;
			}
		}

		/// <summary>
		/// The last process total (excl) on the order.
		/// </summary>
		public double TotalLastProcessExcl {
			get {
				return Utils.CurrencyRound(TotalLastProcessExclRaw);
			}
		}

		/// <summary>
		/// The last process total (excl) on the order.
		/// </summary>
		public double TotalLastProcessExclAfterDocumentDiscount {
			get {
				// The docket discount is applied to the unrounded excl figure before currency
				// rounding, then DiscountAdjustment is added.
				if (document == null)
					return TotalLastProcessExcl;
				else
					return document.ApplyDiscountCurrency(TotalLastProcessExclRaw) + DiscountAdjustment;
			}
		}

		/// <summary>
		/// The last process total (excl) on the order in the foreign currency
		/// </summary>
		public double TotalLastProcessExclForeign
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclForeignRaw);
			}
		}

		/// <summary>
		/// The last process total (excl) on the order in the foreign currency
		/// </summary>
		public double TotalLastProcessExclForeignAfterDocumentDiscount
		{
			get
			{
				if (document == null)
					return TotalLastProcessExclForeign;
				else
					return document.ApplyDiscountCurrency(TotalLastProcessExclForeignRaw) + DiscountAdjustmentForeign;
			}
		}
		/// <summary>
		/// The nett to-process amount (tax) on the order.
		/// </summary>
		public double TotalLastProcessTax {
			get {
				if (TaxType == null || TaxType.Rate == 0)
					return 0;
				else {
					if (Quantity == 0)
						return 0;
					else
						return Utils.CurrencyRound(LastProcess / Quantity * TotalTax);
				}
			}
		}
		/// <summary>
		/// The nett to-process amount (tax) on the order after the document discount has been calculated.
		/// </summary>
		public double TotalLastProcessTaxAfterDocumentDiscount {
			get {
				if (document == null)
					return TotalLastProcessTax;
				else
					return document.ApplyDiscountCurrency(TotalLastProcessTax);
			}
		}

		/// <summary>
		/// The nett to-process amount (tax) on the order in the foreign currency
		/// </summary>
		public double TotalLastProcessTaxForeign
		{
			get
			{
				if (TaxType == null || TaxType.Rate == 0)
					return 0;
				else
				{
					if (Quantity == 0)
						return 0;
					else
						return Utils.CurrencyRound(LastProcess / Quantity * TotalTaxForeign);
				}
			}
		}

		/// <summary>
		/// The nett to-process amount (tax) on the order after the document discount has been calculated
		/// in the foreign currency
		/// </summary>
		public double TotalLastProcessTaxForeignAfterDocumentDiscount
		{
			get
			{
                // Converted from the local discounted tax at the docket's rate, not scaled from
                // the foreign line tax.
                return getForeignValueRounded(TotalLastProcessTaxAfterDocumentDiscount); 
			}
		}
		/// <summary>
		/// The nett to-process amount (incl) on the order.
		/// </summary>
		public double TotalLastProcessIncl {
			get { return Quantity == 0 ? 0 : Utils.CurrencyRound(LastProcess / Quantity * TotalIncl); }
		}

		/// <summary>
		/// The nett to-process amount (incl) on the order in the foreign currency
		/// </summary>
		public double TotalLastProcessInclForeign
		{
			get { return Quantity == 0 ? 0 : Utils.CurrencyRound(LastProcess / Quantity * TotalInclForeign); }
		}
		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the unit cost price of the transaction.
		/// </summary>
		public double UnitCostPrice {
			// OnSave overwrites this with the item's current cost on retail dockets that are not
			// returns, and with 0 on other non-return dockets.
			get { return record.fUnitCost; }
			set { record.fUnitCost = value; }
		}
		/// <summary>
		/// Gets or sets the additional cost of the transaction (e.g. duty, shipping) expressed as a total figure.
		/// </summary>
		public double TotalAdditionalCost {
			get { return record.fAddCost; }
			set {
				// Ignored on GL lines; inventory lines store it currency-rounded.
				if (Module == Module.Inventory) {					
					record.fAddCost = Utils.CurrencyRound(value);
				}
			}
		}
		/// <summary>
		/// Gets total cost of sales using the unit cost from the InventoryItem
		/// property of the transaction.  Calculated as InvItem.UnitCost * Quantity.
		/// </summary>
		public double TotalSalesCost {
			// Uses the item's current unit cost, not the stored fUnitCost. Example: cost 12.50
			// times 4 gives 50.
			get {
				if (InventoryItem == null)
					return 0;
				else
					return Utils.CurrencyRound(InventoryItem.UnitCost * Quantity);
			}
		}
		//-------------------------------------------------------------------------

		/// <summary>
		/// Gets the total additional cost (duty, shipping, etc.) tax for the transaction.
		/// Calculated as the TaxType property's tax rate multiplied by the additional cost value.
		/// </summary>
		internal double TotalAdditionalCostTax {
			// Example: 15% on an additional cost of 200 gives 30; no tax type gives 0.
			get {
				if (TaxType == null)
					return 0;
				else
					return Utils.CurrencyRound((TaxType.Rate / 100) * TotalAdditionalCost);
			}
		}
		//-------------------------------------------------------------------------

		int JobID {
			get { return record.iJobID; }
			set { record.iJobID = value; }
		}

		public GLAccount OverrideSalesAccount {
			get { return ovrSalesAccount; }
			set { ovrSalesAccount = value; }
		}
		public GLAccount OverrideCostOfSalesAccount {
			get { return ovrCoSAccount; }
			set { ovrCoSAccount = value; }
		}
		public GLAccount OverrideStockAccount {
			get { return ovrStockAccount; }
			set { ovrStockAccount = value; }
		}

		public GLAccount OverridePurchaseAccount {
			get { return ovrStockAccount; }
			set { ovrStockAccount = value; }
		}
		/// <summary>
		/// Gets the document to which this detail line is linked.
		/// </summary>
		public RetailDocketBase Document {
			get { return document; }
		}

		public int ProjectID {
			get { return record.iLineProjectID; }
			set {
				// Allowed only when the company posts projects per line; otherwise setting the ID
				// throws.
				if (Defaults.Inventory.PostProjectPerLine)
					record.iLineProjectID = value;
				else
					throw new EvolutionException("Cannot set project per line when company defaults are setup to post project per document");
			}
		}
		public Project Project {
			get {
				// With no project object and no stored project ID, this throws instead of
				// returning null.
				if (project == null) {
					if (record.iLineProjectID > 0)
						project = new Project(record.iLineProjectID);
					else
						throw new EvolutionException("The project cannot be retrieved since neither the project nor the project ID had been set.");
				}
				return project;
			}
			set {
				// Null stores ID 0.
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				if (value == null)
					record.iLineProjectID = 0;
				else
					record.iLineProjectID = value.ID;

				project = value;
			}
		}
		//-------------------------------------------------------------------------
		public SalesRepresentative Representative {
			get {
				//Load on demand
				if (salesRep == null) {
					// Loaded on demand from the stored rep ID; 0 yields null.
					if (record.iLineRepID > 0)
						salesRep = new SalesRepresentative(record.iLineRepID);
				}
				return salesRep;
			}
			set {
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				if(value == null)
					record.iLineRepID = 0;
				else
					record.iLineRepID = value.ID;
				salesRep = value;
			}
		}
		public int RepresentativeID {
			get {
				return record.iLineRepID;
			}
			set {
				record.iLineRepID = value;
			}
		}
		//-------------------------------------------------------------------------

		public Module Module {
			// Only iModule 1 is GL; 0 and any other value count as Inventory.
			get { return record.iModule == 1 ? SyreTra.Module.GL : SyreTra.Module.Inventory; }
		}

		#region Operational methods

		/// <summary>
		/// Clears the document association state (for internal use only).
		/// </summary>
		internal void Detach() {
			// A zero row ID makes the next OnSave insert a new row. The snapshot is set to the
			// current outstanding and reserved quantities, and the serial numbers are cleared.
			record.idInvoiceLines = 0;
			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;
			SerialNumbers.Clear();
		}

		/// <summary>
		/// Sets all values to their default before loading the record.
		/// </summary>
		internal void Initialise() {
			//Just make sure cursor state variables are not empty.
            serialNumbers = new SerialNumberCollection(this);
			// A new serial collection and a zeroed snapshot mean a new line has nothing posted to
			// stock-on-order yet.
			serialNumbers.Clear();
			resetInitQty();
			initInventoryItemID = 0;
			initWarehouseID = 0;
			taxMode = SyreTra.RetailDocketBase.DefaultTaxMode;
		}
		#endregion

		//-------------------------------------------------------------------------

		public static int Find(string criteria) {
			return 0;
		}

		protected internal override void OnSave() {

			// Runs in a fixed order: cost at time of sale, validation, warehouse ID,
			// stock-on-order updates, price and total recalculation, snapshot, row write, serial
			// numbers. A line with no docket cannot be saved.
			RejectNull(document, "A retail docket detail record cannot be saved directly.");

			#region COST PRICE AT SELLING PRICE TIME
			//'----------------------------------------
			if (document.RetailDocumentType != RetailDocumentType.Return) {
				//When doc is return, unit cost passes passed as saved in the original sales line.
				//Always store at the cost as it is at the time of the sale.
				if (InventoryItem != null && (document.Type == DocumentType.RetailDocket))
					record.fUnitCost = InventoryItem.UnitCost;
				else
					record.fUnitCost = 0;
			}
            // Foreign cost figures are always recomputed from local values at the docket's
            // exchange rate.
            record.fUnitCostForeign = getForeignValueRounded(record.fUnitCost);
            record.fAddCostForeign = getForeignValueRounded(record.fAddCost);
			//'----------------------------------------
			#endregion COST PRICE AT SELLING PRICE TIME

			validate();

			#region WAREHOUSE
			//'----------------------------------------
			//' Note: If warehouseContext == null, then the user has not assigned a warehouse to this line.
			//' However, that is fine, it would only be a problem when the inventory item is warehouse tracked.
			if (Module == Module.Inventory)
				if (InventoryItem.IsWarehouseTracked) {
					// A context present copies its warehouse ID into the row. Without one, a
					// warehouse ID already on the row is kept, and only a missing one throws.
					if (warehouseContext != null)
						record.iWarehouseID = WarehouseID;
					else if (record.iWarehouseID == 0)
						throw new EvolutionException(
							string.Format("No Warehouse specified for Warehouse Item '{0}'", this.InventoryItem != null ? this.InventoryItem.Code : string.Empty));
				}
			//'----------------------------------------
			#endregion WAREHOUSE
			#region UPDATE SOPOQTY FROM IV01/IV03

			//Only reserve stock if we have a quote
			if (document.State != DocumentState.Quote)
				if (document.State == DocumentState.Unprocessed || document.State == DocumentState.PartiallyProcessed || !document.IsProcessing) {
					// For a stored line whose item or warehouse changed, the quantities last
					// posted under the old item and warehouse are reversed first. The snapshot is
					// then pointed at the new ones with zero quantities, so the next block posts
					// everything as new.
					if (this.LongID != 0) {
						if (this.Module == Module.Inventory) {
							if ((initInventoryItemID != InventoryItem.ID)
								|| (initWarehouseID != this.WarehouseID)) {
								updateSOPOQty.iInvoiceID = document.ID;
								// Negated snapshot values remove exactly what was posted before,
								// e.g. -5 ordered and -2 reserved.
								updateSOPOQty.fQtyChange = -initQtyOrder;
								updateSOPOQty.fQtyReservedChange = -initQtyReserve;
								updateSOPOQty.DocType = (int)document.Type;
								updateSOPOQty.InvDocState = (int)document.State;								
								updateSOPOQty.iStockCodeID = initInventoryItemID;
								updateSOPOQty.iWarehouseId = initWarehouseID;

								updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
								updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;

								updateSOPOQty.Execute();						
								//Set the context to the new stock code
								initInventoryItemID = this.InventoryItem.ID;
								// Together with the reset below, this makes the delta below post
								// the full outstanding and reserved quantities.
								initWarehouseID = WarehouseID;
								initQtyOrder = initQtyReserve = 0;
							}
						}
					}
					if (Module == Module.Inventory) {
						updateSOPOQty.iInvoiceID = document.ID;
						// Posts only the change since the last save. Example: snapshot outstanding
						// 5 and now 8 gives +3, always posted as an unprocessed state.
						updateSOPOQty.fQtyChange = Outstanding - initQtyOrder;
						updateSOPOQty.fQtyReservedChange = Reserved - initQtyReserve;
						updateSOPOQty.DocType = (int)document.Type;
						updateSOPOQty.InvDocState = (int)DocumentState.Unprocessed;
						updateSOPOQty.iStockCodeID = this.InventoryItem.ID;
						updateSOPOQty.iWarehouseId = this.WarehouseID;

						updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
						updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;

						// Nothing is executed when neither quantity changed, so saving unchanged
						// lines costs no database work.
						if(updateSOPOQty.fQtyChange != 0 || updateSOPOQty.fQtyReservedChange != 0)
							updateSOPOQty.Execute();
					}
				}
			//'----------------------------------------
			#endregion UPDAT SOPOQTY FROM IV01/IV03
			#region SET VALUES ON RECORD
			//'----------------------------------------
			#region SELLING PRICE
			//Done via property setters to ensure validation and calculation
			UnitSellingPrice = UnitSellingPrice;
			
			//Calculate the foreign 
			if (taxType != null) {
				if (taxMode == TaxMode.Inclusive) {
					// With a tax type, the foreign incl and excl prices are worked out again from
					// the foreign unit price in the current mode.
					record.fUnitPriceInclForeign = UnitSellingPriceForeign;
					record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, record.fTaxRate));
				} else {
					record.fUnitPriceExclForeign = UnitSellingPriceForeign;
					record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(UnitSellingPriceForeign, taxType.Rate));
				}
			}
			#endregion SELLING PRICE
			//'----------------------------------------
			record.fQuantityLineTotExcl = TotalExcl;
            record.fQuantityLineTotExclForeign = TotalExclForeign;
			record.fQuantityLineTaxAmount = TotalTax;
            record.fQuantityLineTaxAmountForeign = TotalTaxForeign;
			record.fQuantityLineTotIncl = TotalIncl;
            record.fQuantityLineTotInclForeign = TotalInclForeign;

			// The to-process columns are stored with the full-line totals here, not the
			// ToProcess-scaled amounts.
			record.fQtyToProcessLineTotExcl = TotalExcl;
            record.fQtyToProcessLineTotExclForeign = TotalExclForeign;
			record.fQtyToProcessLineTaxAmount = TotalTax;
            record.fQtyToProcessLineTaxAmountForeign = TotalTaxForeign;
			record.fQtyToProcessLineTotIncl = TotalIncl;
            record.fQtyToProcessLineTotInclForeign = TotalInclForeign;

			// Gross-of-discount totals are kept in both quantity and to-process columns.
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
			//'----------------------------------------
			if (Module == Module.Inventory) {
				// The tracking flags are refreshed from the item; the serial flag is only ever set
				// to true here.
				record.bIsWhseItem = InventoryItem.IsWarehouseTracked;
				record.bIsLotItem = inventoryItem.IsLotTracked;
				if (InventoryItem.IsSerialTracked)
					record.bIsSerialItem = true;
			}

			#endregion SET VALUES ON RECORD

			// The snapshot is taken before the write, so it matches the quantities just posted to
			// stock-on-order.
			initQtyReserve = Reserved;
			initQtyOrder = Outstanding;
			if (InventoryItem != null) {
				initInventoryItemID = this.InventoryItem.ID;
				initWarehouseID = this.WarehouseID;
			}

			// A zero row ID means a new line, or one detached by Detach or _Copy.
			if (record.idInvoiceLines == 0)
				record.Insert();
			else
				record.Update();

			// Serial numbers are saved after the row is written.
			if (Module == Module.Inventory)
				if (InventoryItem.IsSerialTracked)
					serialNumbers.Save(this);
		}

		internal void DeleteFinal() {
			// Processed lines cannot be deleted. Serial links and the row go first, then the
			// posted outstanding and reserved quantities are reversed using the snapshot.
			if (record.fQtyProcessed > 0)
				throw new EvolutionException("A confirmed (or partially cofirmed) line cannot be deleted.");

			serialNumbers.Delete(LongID);
			record.Delete();
			// The reversal uses the current item and warehouse with the snapshot quantities; lines
			// without an item skip it.
			if (InventoryItem != null) {
				updateSOPOQty.iInvoiceID = document.ID;
				updateSOPOQty.fQtyChange = -initQtyOrder;
				updateSOPOQty.fQtyReservedChange = -initQtyReserve;
				updateSOPOQty.DocType = (int)document.Type;
				updateSOPOQty.InvDocState = (int)document.State;
				updateSOPOQty.iStockCodeID = InventoryItem.ID;
				updateSOPOQty.iWarehouseId = this.WarehouseID;
				updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
				updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;
				updateSOPOQty.Execute();
			}
		}

		/// <summary>
		/// Also links the row to the docket's ID. Because of that, it must run before the row is
		/// written.
		/// </summary>
		void validate() {
			RejectNull(document, "Inventory document detail record has to be assigned to an inventory document before saving.");
			RejectFalse(document.IsSaved, "Inventory document detail record cannot be saved before the parent document is saved.");
			RejectNull(Account, "Inventory document detail record requires an item.");

			record.iInvoiceID = document.ID;

			// Only the increase in reservation must be free, checked against the warehouse when a
			// context exists and the item otherwise. Example: reserved 5, snapshot 2 and free 2
			// throws, since 3 is needed.
			if (document.Type == DocumentType.RetailDocket)
				if (Reserved - initQtyReserve > 0)
					if (Reserved - initQtyReserve > (warehouseContext == null ? InventoryItem.QtyFree : warehouseContext.QtyFree))
						throw new EvolutionException(string.Format("Insufficient quantity of item '{0}' free for reservation.", InventoryItem.Code));

			//Validations for serial numbers
			if (document.RetailDocumentType == RetailDocumentType.Invoice) {
				// On invoices every serial number must exist for the item and still be in stock
				// before the line can be saved.
				foreach (SerialNumber sn in SerialNumbers) {
					if (!SerialNumber.Exists(sn.Code, InventoryItem))
						throw new EvolutionException(string.Format("Serial number: '{0}' not found for item code: '{1}'", sn.Code, InventoryItem.Code));
					if (sn.CurrentLocation != SerialNumberLocation.InStock)
						throw new EvolutionException(string.Format("Serial number: '{0}' not available. Current location: '{1}'", sn.Code, sn.CurrentLocation.ToString()));
				}
			}
		}

		/// <summary>
		/// Checks that run only before posting. Warehouse items need a context for this item, and
		/// non-warehouse items have any context dropped. Serial items cannot have negative
		/// quantities, and items with a stocking unit need a unit on the line.
		/// </summary>
		void validatePosting() {
			if (Module == Module.Inventory) {
				if (InventoryItem.IsWarehouseTracked) {
					if (WarehouseContext == null)
						throw new EvolutionException("Warehouse not specified for warehouse item '{0}'.", InventoryItem.Code);
					if (warehouseContext.InventoryItem.ID != InventoryItem.ID)
						throw new EvolutionException("Incorrect warehouse context specified.");

					// Only outbound movements check that each serial number sits in this line's
					// warehouse; stock coming in may arrive from anywhere.
					if (InventoryItem.IsSerialTracked && this.stockMovement == InventoryOperation.Decrease) { //only validate outbound movements, but inbounds OK irresepective of warehouse
						foreach (SerialNumber sn in SerialNumbers) {
							if (!Warehouse.Equals(sn.CurrentAccount))
								throw new EvolutionException("Issuing warehouse ({0}) does not correspond to serial number's ({1}) current warehouse ({2}).", Warehouse, sn.Code, sn.CurrentAccount);
						}
					}
				} else if (warehouseContext != null)
					warehouseContext = null;

				// Serial-tracked items cannot be posted with a negative quantity.
				if (Quantity < 0 && InventoryItem.IsSerialTracked)
					throw new NotImplementedException("Negative quantity on serial numbered items is not currently supported.");

				// The unit check reads UnitID, which is the stored unit ID, so a unit assigned
				// through Unit is enough.
				if (InventoryItem.StockingUnitID != 0) {
                    if (UnitID == 0)
                        throw new EvolutionException("Item '{0}' has a stocking unit defined but no unit has been set on the order detail record.  Processing aborted.", InventoryItem.Code);
                }
			}
		}

		#region Posting Code
		/// <summary>
		/// Creates an inventory transaction object for the line item, and posts the 
		/// transaction.  Note the calculations which rely on the ToProcess quantity.
		/// </summary>
		/// <param name="archID">The key of the document the transaction is posted against.</param>
		internal void ProcessInventoryLine(Int64 archID) {
			//IW01 - InvoicePosting postLine property
			InventoryTransaction tran;
			// With nothing to process, only the last-process quantity is cleared and nothing is
			// posted. Otherwise a single inventory transaction is built for ToProcess, posted, and
			// the stock-on-order figures are reduced.
			if (ToProcess == 0) {
                record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
				
			} else {
				validatePosting();

				//'----------------------------------------
				tran = new InventoryTransaction();
				//'----------------------------------------

				tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tran_GLDebitPosting);
				// The transaction's GL events are passed on to this line's own events, so
				// listeners on the line see each GL posting.
				tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tran_GLCreditPosting);

				#region NON-INVENTORY LINE ITEM

				// Tax on the transaction is the to-process tax as a positive number, after the
				// docket discount.
				tran.TaxRate = TaxType;
				tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
				// The docket's account is the default. On sales dockets it is replaced by the
				// customer's main account when one is set (ID above 0).
				tran.tran.DrCrAccount = document.AccountID;

                if (document is RetailSalesDocketBase)
                {
                    int lineAccID =((RetailSalesDocketBase)document).Customer.MainAccountID;
                    if(lineAccID>0)
                        tran.tran.DrCrAccount=lineAccID;
                }
				//'----------------------------------------
				switch (document.RetailDocumentType) {
					// A sale takes stock out at the item's current cost in this warehouse, and
					// marks serial numbers and lots as sold.
					case RetailDocumentType.Invoice:
						tran.ModID = ModuleID.RPOS;
						tran.Operation = InventoryOperation.Decrease;
						tran.UnitCost = InventoryItem.GetItemUnitCost(WarehouseContext);
						tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
						
                        serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Sold;
						tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Sold;

						if (SyreTra.Defaults.RetailIssueStockTransactionCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic) {
							//IW01-RIE method; others via IW02
							tran.TransactionCode = Defaults.RetailInvoiceTransactionCode;
							// Without an issue code, or with periodic integration, the line is
							// posted under the invoice code and nothing goes to the GL from this
							// transaction.
							tran.PostToGL = false;
						} else {
							// Otherwise the issue code posts to the GL, debiting cost of sales and
							// crediting stock.
							tran.TransactionCode = Defaults.RetailIssueStockTransactionCode;

							//NOTE: This creates an explicit debit on COGS and Credit on inventory; this concept is different from IW11 where its a once-off via Parameter r.cost.of.sale ).
							if (OverrideCostOfSalesAccount == null) {
								// For an account not yet set on the line, the warehouse group's
								// account is tried first, then the item group's. An account
								// already set on the line is kept.
								if (this.WarehouseContext != null && this.WarehouseContext.Group != null && this.WarehouseContext.Group.CostOfSalesAccountID != 0)
									OverrideCostOfSalesAccount = new GLAccount(this.WarehouseContext.Group.CostOfSalesAccountID);
								else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)
									OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
							}
							if (OverrideCostOfSalesAccount != null)
								tran.OverrideDebitAccount = OverrideCostOfSalesAccount;

							if (OverrideStockAccount == null) {
								if (this.WarehouseContext != null && this.WarehouseContext.Group != null && this.WarehouseContext.Group.StockAccountID != 0)
									OverrideStockAccount = new GLAccount(this.WarehouseContext.Group.StockAccountID);
								else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
									OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
							}
							if (OverrideStockAccount != null)
								tran.OverrideCreditAccount = OverrideStockAccount;
						}
						break;

					// A return brings stock back at the cost stored on the line, and marks serial
					// numbers and lots as credited. Any other docket type, quotes included, is
					// rejected below.
					case RetailDocumentType.Return:
						tran.ModID = ModuleID.RPOS;
						tran.Operation = InventoryOperation.Increase;
						tran.UnitCost = UnitCostPrice;
						tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
                        serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Credited;
						tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Credited;
						
						if (SyreTra.Defaults.RetailReceiveStockTransactionCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic) {
							//IW01-RIE method; others via IW02
							tran.TransactionCode = Defaults.RetailReturnTransactionCode;
							// As for invoices, no receive code or periodic integration means the
							// return code is used without GL posting.
							tran.PostToGL = false;
						} else {
							// Here the GL entries are reversed: stock is debited and cost of sales
							// credited, with the same order of account lookup.
							tran.TransactionCode = Defaults.RetailReceiveStockTransactionCode;

							//NOTE: This creates an explicit debit on COGS and Credit on inventory; this concept is different from IW11 where its a once-off via Parameter r.cost.of.sale ).
							if (OverrideStockAccount == null) {
								if (this.WarehouseContext != null && this.WarehouseContext.Group != null && this.WarehouseContext.Group.StockAccountID != 0)
									OverrideStockAccount = new GLAccount(this.WarehouseContext.Group.StockAccountID);
								else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
									OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
							}
							if (OverrideStockAccount != null)
								tran.OverrideDebitAccount = OverrideStockAccount;
							if (OverrideCostOfSalesAccount == null) {
								if (this.WarehouseContext != null && this.WarehouseContext.Group != null && this.WarehouseContext.Group.CostOfSalesAccountID != 0)
									OverrideCostOfSalesAccount = new GLAccount(this.WarehouseContext.Group.CostOfSalesAccountID);
								else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)
									OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
							}
							if (OverrideCostOfSalesAccount != null)
								tran.OverrideCreditAccount = OverrideCostOfSalesAccount;
						}
						break;

					default:
						throw new EvolutionException("The document type specified ({0}) is not supported.", document.Type);
				}

                // Moved serial numbers are recorded against the docket's account.
                serialNumbers.MovementParameters.NewAccount = document.Account;

				tran.InventoryItem = InventoryItem;
				tran.Unit = Unit;

				// The quantity is always positive; Operation alone gives the direction.
				tran.Quantity = Math.Abs(ToProcess); //abs value, since IW01 procedures use credit or debit operations						
				tran.Date = document.InvoiceDate;
				tran.Reference = document.Reference;
				tran.Reference2 = document.Reference2;

				#region DESCRIPTIONS
				//Check that text is "" - else skip
				//'----------------------------------------
				if (Defaults.Inventory.PostInventoryLineDescription) {
					//The invoice line descriptions is used on both inventory and GL
					if (this.Description.Length == 0)
						throw new EvolutionException("Inventory document line description posting is enabled (Inventory Defaults), but no description was set.");
					// When line descriptions are posted, the line text goes to inventory and the
					// docket's description to the GL. Otherwise both use the docket's description.
					tran.Description = Description;
					tran.GLDescription = document.Description;
				} else
					tran.Description = document.Description;
				//'----------------------------------------
				#endregion DESCRIPTIONS

				tran.OrderNo = document.OrderNo; //required for management report
				tran.ExtOrderNo = document.ExternalOrderNo; //required for management report

				tran.RepresentativeID = RepresentativeID;
				
				tran.AdditionalCost = TotalAdditionalCost;

				tran.ProjectID = ProjectID;

				// Links the transaction to the document key the caller passes in.
				tran.tran.InvNumKey = archID;

				if (WarehouseContext != null)
					tran.WarehouseID = WarehouseID;
				tran.SerialNumbers = serialNumbers;

				//Foreign currency
				tran.Currency = document.Currency;
				//Is propagated to the Currency through the currency based on the ExchangeRate
				tran.ExchangeRate = document.ExchangeRate;
				//'----------------------------------------
				#endregion NON-INVENTORY LINE ITEM

                tran.TillID = Document.Till.ID;
                // The till is read from the docket through the Document property; posting happens
                // before any processed figures change on this line.
                tran.Post();

				//Update processed amounts
				if (LongID != 0) {
					// Posting reduces outstanding by ToProcess. Reserved falls by the smaller of
					// ToProcess and Reserved, e.g. processing 4 with 2 reserved frees 2. Negative
					// runs do not touch reservations. The snapshot item and warehouse are used,
					// since those are what the quantities were posted under.
					updateSOPOQty.iInvoiceID = document.ID;
					updateSOPOQty.fQtyChange = -ToProcess;
					if (ToProcess > 0)
						updateSOPOQty.fQtyReservedChange = -Math.Min(ToProcess, Reserved);
					else
						updateSOPOQty.fQtyReservedChange = 0;
					updateSOPOQty.DocType = (int)document.Type;
					updateSOPOQty.InvDocState = (int)document.State;
					updateSOPOQty.iStockCodeID = initInventoryItemID;
					updateSOPOQty.iWarehouseId = initWarehouseID;
					updateSOPOQty.iUnitsOfMeasureStockingID = record.iUnitsOfMeasureStockingID;
					updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;
					updateSOPOQty.Execute();

					// fQtyProcessed has not been increased yet, so this is the outstanding
					// quantity after the run, e.g. 10 - 4 = 6.
					initQtyOrder = Outstanding - ToProcess;
				}
			}
		}

		/// <summary>
		/// Gets the set of user fields associated with the line item (for internal use only;
		/// user fields are not required for system operation).
		/// </summary>
		public FieldCollection UserFields { get { return record.UserFields; } }

		/// <summary>
		/// UpdateProcessed must come after posting, because posting reads Outstanding before the
		/// processed quantity grows. ToProcess ends at 0, which passes validation whatever the sign
		/// of Outstanding.
		/// </summary>
		internal void Process(Int64 archID) {
			if (ToProcess == 0) {
				//Adhere to code IW01 which sets to 0 even if 0
                record.fQtyLastProcess = record.fQtyLastProcessUR = 0;				
			} else {
				validatePosting();
				if (Module == Module.Inventory) ProcessInventoryLine(archID);
				// GL lines skip the inventory posting but still add to their processed totals.
				UpdateProcessed();	//this method must be called after ProcessInventoryLine, since collected data is required
				// Clears the quantity just processed so the next run starts from zero.
				ToProcess = 0;
			}
		}

		/// <summary>
		/// Updates the fields of the current detail record after processing.  Normally this is called internally.
		/// </summary>
		internal void UpdateProcessed() {
            // Records this run's quantity and amounts as the last process and adds them to the
            // running processed totals, in both currencies.
            record.fQtyProcessed += (record.fQtyLastProcess = ToProcess);
            record.fQtyProcessedUR += (record.fQtyLastProcess = ToProcess);
            if (record.fQtyReserved > 0)
            {
                // Reservation is released only when some exists, by up to the quantity processed.
                record.fQtyReserved -= Math.Min(ToProcess, Reserved);
                record.fQtyReservedUR -= Math.Min(ToProcess, Reserved);
            }
            // Each last-process column receives the to-process amount, and the same value is added
            // to the matching processed total.
            record.fQtyProcessedLineTotExcl += (record.fQtyLastProcessLineTotExcl = TotalToProcessExcl);            
            record.fQtyProcessedLineTotExclForeign += (record.fQtyLastProcessLineTotExclForeign = TotalToProcessExclForeign);
            record.fQtyProcessedLineTaxAmount += (record.fQtyLastProcessLineTaxAmount = TotalToProcessTax);
            record.fQtyProcessedLineTaxAmountForeign += (record.fQtyLastProcessLineTaxAmountForeign = TotalToProcessTaxForeign);
			record.fQtyProcessedLineTotIncl += (record.fQtyLastProcessLineTotIncl = TotalToProcessIncl);
            record.fQtyProcessedLineTotInclForeign += (record.fQtyLastProcessLineTotInclForeign = TotalToProcessInclForeign);
			
			//Code takes any difference in tax as contributing to the tax rate, taking the view that this editing of the
			//"total tax" (incl or excl) implies different tax rate.  If one thinks about this, this is not a bad way of seeing it, since
			//its the same as if we calculate the tax rate this way.
            if (record.fQtyLastProcessLineTotExcl == 0)
            {
                // With no excl amount in this run the rate reverts to the tax type's rate (0
                // without a type). Otherwise it is worked out from this run's tax and excl
                // amounts.
                if (TaxType != null)
                    record.fTaxRate = TaxType.Rate;
                else
                    record.fTaxRate = 0;
            }
            else
            {
                // Example: tax 15 on excl 100 gives a rate of 15. A tax amount entered by hand
                // therefore shows up as the line's rate.
                record.fTaxRate =
                   record.fQtyLastProcessLineTaxAmount / record.fQtyLastProcessLineTotExcl * 100;
            }
            record.fQtyProcessedLineTotExclNoDisc += (record.fQtyLastProcessLineTotExclNoDisc = TotalToProcessExclBeforeDiscount);
            record.fQtyProcessedLineTotExclNoDiscForeign += (record.fQtyLastProcessLineTotExclNoDiscForeign = TotalToProcessExclBeforeDiscountForeign);
            record.fQtyProcessedLineTaxAmountNoDisc += (record.fQtyLastProcessLineTaxAmountNoDisc = TotalToProcessTaxBeforeDiscount);
            record.fQtyProcessedLineTaxAmountNoDiscForeign += (record.fQtyLastProcessLineTaxAmountNoDiscForeign = TotalToProcessTaxBeforeDiscountForeign);
            record.fQtyProcessedLineTotInclNoDisc += (record.fQtyLastProcessLineTotInclNoDisc = TotalToProcessInclBeforeDiscount);
            record.fQtyProcessedLineTotInclNoDiscForeign += (record.fQtyLastProcessLineTotInclNoDiscForeign = TotalToProcessInclBeforeDiscountForeign);
		}
		internal void ResetProcessed() {
			// Returns the line to an unprocessed state: processed, last-process and reserved
			// quantities and all their amount columns go to zero, and the rate comes from the tax
			// type again.
			record.fQtyProcessed =
			record.fQtyProcessedUR =
			record.fQtyLastProcess =
			record.fQtyLastProcessUR = 0;
            record.fQtyReservedUR = record.fQtyReserved = 0;	//Added so that qty reserved is freed up on return

            record.fQtyLastProcessLineTotExcl =
            record.fQtyProcessedLineTotExcl = 0;
            record.fQtyLastProcessLineTotExclForeign =
            record.fQtyProcessedLineTotExclForeign = 0;
            record.fQtyLastProcessLineTaxAmount =
            record.fQtyProcessedLineTaxAmount = 0;
            record.fQtyLastProcessLineTaxAmountForeign =
            record.fQtyProcessedLineTaxAmountForeign = 0;
            record.fQtyLastProcessLineTotIncl =
            record.fQtyProcessedLineTotIncl = 0;
            record.fQtyLastProcessLineTotInclForeign =
            record.fQtyProcessedLineTotInclForeign = 0;

            // With no tax type the rate is 0.
            if (TaxType != null)
                record.fTaxRate = TaxType.Rate;
            else
                record.fTaxRate = 0;

			record.fQtyLastProcessLineTotExclNoDisc =
			record.fQtyProcessedLineTotExclNoDisc = 0;
            record.fQtyLastProcessLineTotExclNoDiscForeign =
            record.fQtyProcessedLineTotExclNoDiscForeign = 0;
            record.fQtyLastProcessLineTaxAmountNoDisc =
            record.fQtyProcessedLineTaxAmountNoDisc = 0;
            record.fQtyLastProcessLineTaxAmountNoDiscForeign =
            record.fQtyProcessedLineTaxAmountNoDiscForeign = 0;
			record.fQtyLastProcessLineTotInclNoDisc =
			record.fQtyProcessedLineTotInclNoDisc = 0;
            record.fQtyLastProcessLineTotInclNoDiscForeign =
            record.fQtyProcessedLineTotInclNoDiscForeign = 0;
		}

		#endregion	//Posting Code

		//-------------------------------------------------------------------------

		protected internal override void OnDelete() {
			// Only removes the line from the docket's detail collection; the row itself is removed
			// by DeleteFinal.
			if (document == null)
				throw new EvolutionException("An order detail record cannot be deleted unless it belongs to an order detail collection.");

			document.Detail.Remove(this);
		}

		//-------------------------------------------------------------------------

		public DataTable List(string criteria) {
			return null;
		}	

		//-------------------------------------------------------------------------

		internal event TransactionBase.GLPostingEventHandler GLDebitPosting;
		internal event TransactionBase.GLPostingEventHandler GLCreditPosting;

		/// <summary>
		/// Raised only when something has subscribed to the line's event.
		/// </summary>
		void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e) {
			if (GLDebitPosting != null)
				GLDebitPosting(sender, e);
		}
		void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e) {
			if (GLCreditPosting != null)
				GLCreditPosting(sender, e);
		}

		/// <summary>
		/// Guard for the mutual local and foreign price setters; true only while one is converting
		/// into the other.
		/// </summary>
		bool sellingPriceChanging = false;
		/// <summary>
		/// Unrounded unit prices in both tax forms and both currencies. The row holds rounded
		/// copies, and these are what allow a change of tax mode without losing precision.
		/// </summary>
		double unitSellingPriceIncl = 0;
		double unitSellingPriceExcl = 0;
		double unitSellingPriceInclForeign = 0;
		double unitSellingPriceExclForeign = 0;

		internal RetailDocketDetail Clone() {
			// MemberwiseClone is shallow, so item, unit, serial numbers and other references stay
			// shared. Only the row object is replaced with its own copy.
			RetailDocketDetail clone = (RetailDocketDetail)MemberwiseClone();
			clone.record = (DBInvoiceLines)record.Clone();
			return clone;
		}

		/// <summary>
		/// Creates a clone of the current object not attached to the document.
		/// </summary>
		public RetailDocketDetail _Copy() {
			// Produces a fresh unsaved line: processed figures cleared, row ID zeroed so saving
			// inserts, and no docket attached.
			RetailDocketDetail clone = Clone();
			clone.ResetProcessed();
			clone.Detach();
			clone.document = null;
			return clone;
		}
		/// <summary>
		/// Returns the value of the calling function in the foreign currency rounded
		/// </summary>
		/// <param name="value">The value in the local currency</param>
		/// <returns>The calculated foreign value rounded</returns>
		private double getForeignValueRounded(double value)
		{
			return Utils.CurrencyRound(getForeignValue(value));
		}
		/// <summary>
		/// Returns the value of the calling function in the foreign currency
		/// </summary>
		/// <param name="value">The value in the local currency</param>
		/// <returns>The calculated foreign value</returns>
		private double getForeignValue(double value) {
            // Without a docket the value passes through unchanged, as if the exchange rate were 1.
            if (document != null)
                return Utils.ToCurrency(value, document.ExchangeRate);
            return value;
        }
		/// <summary>
		/// Returns the value of the calling function in the local currency which is rounded
		/// </summary>
		/// <param name="value">The value in the foreign currency</param>
		/// <returns>The calculated local value rounded</returns>
		private double getLocalValueRounded(double value)
		{
            return Utils.CurrencyRound(getLocalValue(value));
		}
		/// <summary>
		/// Returns the value of the calling function in the local currency
		/// </summary>
		/// <param name="value">The value in the foreign currency</param>
		/// <returns>The calculated local value</returns>
		private double getLocalValue(double value) {
            // The reverse conversion, from foreign to local at the docket's rate; again identity
            // without a docket.
            if (document != null)
                return Utils.FromCurrency(value, document.ExchangeRate);
            return value;
        }

		public override string ToString() {
			// Lines without an item fall back to the base description; others show description,
			// quantity and price in the current tax mode.
			if (InventoryItem == null)
				return base.ToString();
			else
				return string.Format("{0}: {1} @ {2}", Description, Quantity, UnitSellingPrice);
		}

		private TaxRate getDefaultDocumentTaxType() {
			// Customers who pay tax get the item's default invoicing tax type on invoices and
			// returns. Customers who do not pay tax get the company's no-charge tax type.
			if (document != null) {
				if (document.Account != null) {
					if (document.Account.ChargeTax) {
						switch (document.RetailDocumentType) {
							case RetailDocumentType.Return:
								if (Module == Module.Inventory)
									return new TaxRate(InventoryItem.DefaultInvoicingTaxType.ID);
								break;
							case RetailDocumentType.Quote:
								break;
							case RetailDocumentType.Invoice:
								if (Module == Module.Inventory)
									return new TaxRate(InventoryItem.DefaultInvoicingTaxType.ID);
								break;
						}
					} else
						return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}

			// Quotes, GL lines and lines without a docket or account fall through and keep
			// whatever tax type the line already has, possibly null.
			return taxType;
		}
	}
}
