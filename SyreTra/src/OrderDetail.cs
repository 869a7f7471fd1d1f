/*
 * Represents one line of an order-type document, either a stock item or a ledger account, and
 * keeps its quantities, prices, discount, tax and totals in a DBInvoiceLines row in both local and
 * foreign currency. Setters for item, quantity, price, tax type and discount end by calling
 * calculateTotalTax, which in turn calls calculateTaxToProcess, so the stored tax amounts stay in
 * step with the inputs. Quantity, unit, lot and bin changes are mirrored onto the single
 * OrderLineDetail in LineDetail, and saving requires the line's quantities to equal that
 * collection's totals. The owning OrderBase attaches the line through SetDocument and then drives
 * OnSave, Process and DeleteFinal. A snapshot of item, warehouse and quantities taken at load and
 * save is what DeleteFinal reverses against stock order totals.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Inventory document detail.
	/// </summary>
	[ ClassInterface(ClassInterfaceType.AutoDual) ]
	public class OrderDetail: BranchedRecordBase
	{
		/// <summary>
		/// The persisted row. Almost every property reads or writes one of its fields directly, and
		/// OnSave inserts it when idInvoiceLines is zero and updates it otherwise.
		/// </summary>
		internal SyreTra.Internal.Database.DBInvoiceLines record = new SyreTra.Internal.Database.DBInvoiceLines();

		/// <summary>
		/// Owning document. It stays null until SetDocument is called, and while it is null many
		/// calculations skip currency conversion and document discount.
		/// </summary>
		protected internal OrderBase		document;
		private OrderDetail					originalDetailLine;
		private InventoryItem				inventoryItem;
		private GLAccount					glAccount;
		private WarehouseContext			warehouseContext;
		private TaxRate						taxType;
		private SerialNumberCollection		serialNumbers;
		internal bool						IsLoading { get; set; } = false;
		internal OrderLineDetailCollection	lineDetail;
		internal TaxMode					taxMode;
		/// <summary>
		/// True when the local unit price was set last and false when the foreign one was.
		/// SetDocument uses it to decide which currency's price to re-apply, so the other one is
		/// recomputed from the exchange rate.
		/// </summary>
		internal bool						LocalValueSet = true;
		private Unit						unit;
		private Lot							lot;
		private SalesRepresentative			salesRep;
		private Project						project;
		/// <summary>
		/// Added on top of the document-discounted exclusive totals by the AfterDocumentDiscount
		/// properties. This class only reads these two values; they are assigned from outside.
		/// </summary>
		internal double						DiscountAdjustment { get; set; } = 0;
		internal double						DiscountAdjustmentForeign { get; set; } = 0;
		private GLAccount					ovrSalesAccount = null;
		private GLAccount					ovrCoSAccount = null;
		private GLAccount					ovrStockAccount = null;
		/// <summary>
		/// When true, calculateTotalTax derives fTaxRate from the line's stored tax and totals
		/// through overrideTaxRate instead of taking the tax type's rate. The TaxType setter also
		/// leaves fTaxRate untouched while it is set.
		/// </summary>
		internal bool						TaxOverride = false;
		/// <summary>
		/// The local price setter sets sellingPriceIsForeign when a nonzero price is entered while
		/// the line has no document, and the foreign setter sets sellingPriceIsLocal in the same
		/// case. Each flag makes the next assignment through the other setter count as a change,
		/// and each makes a TotalTax or TotalTaxForeign assignment switch TaxOverride on.
		/// </summary>
		private bool						sellingPriceIsForeign = false;
		private bool						sellingPriceIsLocal = false;
		/// <summary>
		/// The local price setter sets sellingPriceChangingForeign when the rounded new price
		/// differs from the stored one, which tells it to push a converted price to the foreign
		/// side. sellingPriceChanging does the same in the other direction. Each setter clears the
		/// other flag before calling across, so the two setters stop calling each other once a
		/// converted price rounds to the value already stored.
		/// </summary>
		private bool						sellingPriceChanging = false;
		private bool						sellingPriceChangingForeign = false;
		/// <summary>
		/// Unrounded unit prices as last entered or derived. CalculateUnitSellingPrice and
		/// CalculateUnitSellingPriceForeign round them into the record, so re-rounding for another
		/// document type starts from these values and not from already rounded ones.
		/// </summary>
		private double						unitSellingPriceIncl = 0;
		private	double						unitSellingPriceExcl = 0;
		private	double						unitSellingPriceInclForeign = 0;
		private	double						unitSellingPriceExclForeign = 0;
		/// <summary>
		/// Snapshot of the item, warehouse, lot, bin, outstanding and reserved quantities as last
		/// loaded or saved. DeleteFinal posts the negatives of these values to the stock order
		/// quantity totals, so they must describe what the database holds, not the edited values.
		/// </summary>
		internal	int						initInventoryItemID = 0;
		internal	int						initWarehouseID = 0;
		private		int						initLotID = 0;
		private		int						initBinLocationID = 0;
		private		double					initQtyOrder = 0;
		private		double					initQtyReserve = 0;
		/// <summary>
		/// Unrounded line tax kept beside the rounded amounts on the row. The Raw to-process
		/// totals, and through them the tax rate that UpdateProcessed derives, use these values so
		/// that rounding is applied only once.
		/// </summary>
		private double						totalTaxRaw = 0;
		private double						totalTaxForeignRaw = 0;
		/// <summary>
		/// When true, QuantityEntryMethod reports LineDetail entry and Validate skips the check
		/// that the line quantities equal the line detail totals. Every direct quantity, unit, lot
		/// or bin assignment sets it back to false.
		/// </summary>
		internal bool						UseQtyMatrixEntry { get; set; } = false;
		/// <summary>
		/// One static command object is shared by every OrderDetail. DeleteFinal sets all of its
		/// parameters before each Execute, because values left from a previous line would otherwise
		/// be sent.
		/// </summary>
		private static readonly InvoiceLinesUpdateOnSOPO updateSOPOQty = new InvoiceLinesUpdateOnSOPO();

		public OrderDetail()
		{
			// Initialise creates the line detail and serial number collections that the item, unit
			// and quantity setters write to, so it must run before any of those setters.
			Initialise();
		}

		private OrderDetail(TaxMode taxMode): this()
		{
			// The field is assigned directly, which skips the price re-rounding done by the
			// TaxMode setter.
			this.taxMode = taxMode;
		}

		/// <summary>
		/// Create an OrderDetail object with an inventory item specified.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="warehouseCode"></param>
		/// <param name="quantity"></param>
		/// <param name="price"></param>
		/// <param name="taxMode"></param>
		public OrderDetail(InventoryItem item, string warehouseCode, double quantity, double price, TaxMode taxMode): this()
		{
			// Order matters here. The tax mode comes before the price so that UnitSellingPrice
			// splits it into inclusive and exclusive with the right mode. The item comes before
			// quantity and warehouse, because the quantity setter checks the item's attribute flag
			// and the warehouse lookup goes through the item.
			TaxMode = taxMode;
			InventoryItem = item;
			Quantity = quantity;

			if (warehouseCode != string.Empty) 
			{
				// Single quotes in the code are doubled so it can be embedded in the quoted Find
				// criteria. The context is then taken from the item's own WarehouseContexts
				// collection, indexed by the warehouse that was found.
				WarehouseContext = item.WarehouseContexts[Warehouse.Find($"code = '{warehouseCode?.Replace("'", "''")}'")];
			}

			// With no document yet, this marks sellingPriceIsForeign and skips conversion to
			// foreign currency. The foreign price is only derived later, once SetDocument
			// re-applies the price.
			UnitSellingPrice = price;
		}

		/// <summary>
		/// Create an OrderDetail object with an inventory item specified.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="warehouseCode"></param>
		/// <param name="quantity"></param>
		/// <param name="price"></param>
		public OrderDetail(InventoryItem item, string warehouseCode, double quantity, double price): this(item, warehouseCode, quantity, price, OrderBase.DefaultTaxMode)
		{
		}
	
		/// <summary>
		/// Create an OrderDetail object with an inventory item specified.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="quantity"></param>
		/// <param name="price"></param>
		public OrderDetail(InventoryItem item, double quantity, double price): this(item, string.Empty, quantity, price)
		{
		}

		/// <summary>
		/// Create an OrderDetail object with an inventory item specified.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="quantity"></param>
		/// <param name="price"></param>
		/// <param name="taxMode"></param>
		public OrderDetail(InventoryItem item, double quantity, double price, TaxMode taxMode): this(item, string.Empty, quantity, price, taxMode)
		{
		}

		/// <summary>
		/// Create an OrderDetail object with an inventory item specified.
		/// </summary>
		/// <param name="itemCode"></param>
		/// <param name="quantity"></param>
		/// <param name="price"></param>
		public OrderDetail(string itemCode, double quantity, double price): this(new InventoryItem(itemCode), quantity, price)
		{
		}

		/// <summary>
		/// Instantiate an inventory order detail from the unique ID of its record.
		/// </summary>
		/// <param name="id"></param>
		public OrderDetail(long id)
		{
			// Loads an existing row. Initialise is not called on this path, so the collections are
			// created at the end and taxMode keeps its default until something assigns it.
			record.Get(id);

			// The loaded outstanding and reserved quantities become the snapshot that DeleteFinal
			// later reverses.
			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;

			initInventoryItemID = record.iStockCodeID;
			initWarehouseID = record.iWarehouseID;

			// Rebuilds the warehouse context from the stored warehouse ID. Through the
			// WarehouseContext setter this also resets UnitCostPrice to the item's current cost
			// for that warehouse, replacing the loaded fUnitCost.
			SetWarehouseContext();

			lineDetail = new OrderLineDetailCollection(this);
			serialNumbers = new SerialNumberCollection(this);
		}

		/// <summary>
		/// The unique ID of the record. 
		/// </summary>
		public override int ID
		{
			// The row key is a long; Utils.TransitionIntDownCast narrows it for the int-based ID
			// of the base class.
			get { return Utils.TransitionIntDownCast(record.idInvoiceLines); }
		}

		/// <summary>
		/// The unique ID of the record.
		/// </summary>
		public override long LongID
		{
			get { return record.idInvoiceLines; }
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
		/// The order document to which this line belongs.
		/// </summary>
		public OrderBase Document
		{
			get { return document; }
		}


		/// <summary>
		/// Item on line.
		/// </summary>
		public AccountBase Account
		{
			get
			{
				// Returns the stock item for inventory lines and the ledger account otherwise. The
				// setter dispatches on the runtime type and ignores null and any other AccountBase
				// type.
				if (this.Module == Module.Inventory) return InventoryItem;
				else return  GLAccount;
			}
			set
			{
				if (value is InventoryItem)
					InventoryItem = (InventoryItem)value;
				else if (value is GLAccount)
					GLAccount = (GLAccount)value;
			}
		}

		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		/// <summary>
		/// The unique ID of the matching line detail record of the goods received voucher.
		/// </summary>
		public long GrvLineID
		{
			get { return record.iGrvLineID; }
		}

		/// <summary>
		/// Index within document.
		/// </summary>
		public int Index
		{
			get { return record.iLineID; } 
			internal set { record.iLineID = value; } 
		}

		/// <summary>
		/// The order detail record from which this line was copied.
		/// </summary>
		internal OrderDetail OriginalDetailLine
		{
			// Loaded once on first access and then cached. A zero iOrigLineID means the line was
			// not copied from another, and null is returned.
			get
			{
				if (originalDetailLine == null)
				{
					if (record.iOrigLineID > 0)
						originalDetailLine = new OrderDetail(record.iOrigLineID);
				}

				return originalDetailLine;
			}
		}

		/// <summary>
		/// Note on line.
		/// </summary>
		public string Note
		{
			get { return record.cLineNotes; }
			set { record.cLineNotes = value; }
		}

		/// <summary>
		/// The unique ID of a PriceListName record.
		/// </summary>		
		public int PriceListNameID
		{
			get { return record.iPriceListNameID; }
			set { record.iPriceListNameID = value; }
		}

		/// <summary>
		/// The module to which the order detail line pertains..
		/// </summary>
		public Module Module
		{
			get
			{
				// Only an iModule of 1 marks a ledger line. Every other value, including the 0
				// that the InventoryItem setter writes, reads as an inventory line.
				if (record.iModule == 1)
					return Module.GL;
				else
					return Module.Inventory;
			}
		}

		/// <summary>
		/// The way in which quantities are entered.
		/// </summary>
		public QuantityEntryType QuantityEntryMethod
		{
			get { if (UseQtyMatrixEntry) return QuantityEntryType.LineDetail; else return QuantityEntryType.Line; }
		}

		private InventoryOperation stockMovement
		{
			get
			{
				// Gives the direction of stock movement for the document type, reversed for
				// negative quantities. For example, a sales order line of 5 decreases stock while
				// a line of -5 increases it. Unlisted types throw, so SetDocument's serial reset
				// and the posting checks need a known document type.
				switch (document.Type)
				{
					case DocumentType.SalesOrder:
						return Quantity >= 0 ? (InventoryOperation.Decrease) : (InventoryOperation.Increase);

					case DocumentType.Invoice:
						return Quantity >= 0 ? (InventoryOperation.Decrease) : (InventoryOperation.Increase);

					case DocumentType.CreditNote:
						return Quantity >= 0 ? (InventoryOperation.Increase) : (InventoryOperation.Decrease);

					case DocumentType.PurchaseOrder:
					case DocumentType.DeliveryNote:
						return Quantity >= 0 ? (InventoryOperation.Increase) : (InventoryOperation.Decrease);

					case DocumentType.GoodsReceivedVoucher:
						return Quantity >= 0 ? (InventoryOperation.Increase) : (InventoryOperation.Decrease);

					case DocumentType.ReturnToSupplier:
						return Quantity >= 0 ? (InventoryOperation.Decrease) : (InventoryOperation.Increase);

					default:
						throw new EvolutionException("Cannot determine stock movement from document type {0}", document.Type);
				}
			}
		}

		/// <summary>
		/// The stock item.
		/// </summary>
		public InventoryItem InventoryItem
		{
			get
			{
				// Loaded lazily from iStockCodeID, but only while the line is an inventory line.
				if (inventoryItem == null)
					if (record.iStockCodeID > 0 && Module == Module.Inventory)
						inventoryItem = new InventoryItem(record.iStockCodeID);

				return inventoryItem;
			}
			set
			{
				// Unsaved items and incompatible transactions are rejected first. A different item
				// is then refused once any quantity has been processed, although reassigning the
				// same item is still allowed.
				RecordBase.RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				if (record.fQtyProcessed > 0 && !RecordBase.AreEqual(value, inventoryItem))
					throw new EvolutionException("Stock item cannot be changed on a confirmed (or partially cofirmed) line.");
				
				inventoryItem = value;
				// The serial collection receives the new item first. For attribute items, the
				// single line detail is also pointed at the item's attribute group.
				serialNumbers.InventoryItem = value;

				if (inventoryItem != null && inventoryItem.IsAttribute)
					LineDetail.Single.AttributeTxQuantityGroup.AttributeGroup = this.InventoryItem.AttributeGroup;

				// The old context belonged to the previous item, so it is dropped. The next
				// WarehouseContext read rebuilds it from record.iWarehouseID for the new item.
				warehouseContext = null;

				if (value != null)
				{
					record.iStockCodeID = value.ID;
					// Zero in iModule marks an inventory line, as read by Module.
					record.iModule = 0;

					serialNumbers.Module = Module.Inventory;

					// A tax type chosen earlier is kept. Only an empty one is filled from the
					// document's default for this item, and that default is null while the line
					// has no document.
					if (TaxType == null)
						TaxType = getDefaultDocumentTaxType();

					record.bChargeCom = value.IsCommissionable;
					record.bIsLotItem = value.IsLotTracked;
					record.bIsSerialItem = value.IsSerialTracked;
					record.bIsWhseItem = value.IsWarehouseTracked;

					// Clearing the ledger account is what moves a former ledger line over to
					// stock. Given null, the GLAccount setter only runs its checks and
					// recalculates tax, so the two setters do not call each other in a loop.
					GLAccount = null;

					// The cost is refreshed for the context rebuilt from the stored warehouse ID.
					// The customer or supplier discount matrix is applied only when the line has
					// no discount yet.
					setDefaultItemCost();
					ApplyDiscountMatrix();

					// An existing description is kept; only an empty one takes the item's
					// description.
					if (record.cDescription.Length == 0)
					{
						record.cDescription = value.Description;
					}

					// An item without a stocking unit cannot carry a unit, so a unit left from a
					// previous item is an error. Otherwise the unit is defaulted for the document
					// type, or an existing unit is checked for a conversion from the new item's
					// stocking unit.
					if (value.StockingUnit == null)
					{
						if (Unit != null)
							throw new EvolutionException("Item '{0}' has no base unit configured; yet, inventory document detail record specifies unit '{1}'",
								InventoryItem.Code, Unit.Code);
					}
					else
					{
						record.iUnitsOfMeasureStockingID = value.StockingUnitID;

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
			
				// Final recalculation, so the totals reflect the new item's tax type, price and
				// discount.
				calculateTotalTax();
			}

		}
	
		/// <summary>
		/// The unique ID of the inventory item assigned to the line.
		/// </summary>
		public int InventoryItemID
		{
			// Reports 0 for ledger lines even when iStockCodeID still holds a value. The setter
			// loads a new item only when the ID differs, so assigning the current ID does nothing.
			get { if (Module == Module.Inventory) return record.iStockCodeID; else return 0; }
			set { if (value != InventoryItemID) InventoryItem = new InventoryItem(value); }
		}


		/// <summary>
		/// The warehouse context for the line.
		/// </summary>
		public WarehouseContext WarehouseContext
		{
			get 
			{
				// Built on demand from the stored warehouse ID. That ID is written from the
				// context only in OnSave, so a context set since the last save exists only in the
				// field.
				if (warehouseContext == null)
				{
					if (record.iWarehouseID > 0)
						warehouseContext = new WarehouseContext(InventoryItem, record.iWarehouseID);
				}

				return warehouseContext;
			}
			set 
			{ 
				// Rejects unsaved contexts and warehouses, blocks a warehouse change on a
				// processed line, and then recomputes the default unit cost for the new context.
				RecordBase.RejectUnsaved(value);

				if (value != null)
					RecordBase.RejectUnsaved(value.Warehouse);

				if (record.fQtyProcessed > 0 && value.Warehouse.ID != WarehouseID)
					throw new EvolutionException("Warehouse cannot be changed on a confirmed (or partially cofirmed) line.");

				warehouseContext = value;
				setDefaultItemCost();
			}
		}

		/// <summary>
		/// The warehouse used for processing of stock items.
		/// </summary>
		public Warehouse Warehouse
		{
			get 
			{ 
				if (warehouseContext == null) return null;
				else return warehouseContext.Warehouse;
			}
			set
			{
				if (Module == Module.Inventory)
				{
					// Assigning the current warehouse returns at once without re-running cost
					// defaulting. A new warehouse requires the item to be set first, and the item
					// must already be available in that warehouse. Ledger lines accept only null.
					if (warehouseContext != null && RecordBase.AreEqual(warehouseContext.Warehouse, value)) return;

					if (value == null)
					{
						WarehouseContext = null;
					}
					else
					{
						if (InventoryItem == null)
							throw new EvolutionException("Cannot set the warehouse on an order detail record before specifying the inventory item.");

						if (!InventoryItem.IsAvailableWarehouse(value))
							throw new EvolutionException("Item '{0}' is not linked to Warehouse '{1}'", InventoryItem.Code, value.Code);

						RecordBase.RejectUnsaved(value);
						ValidateBranchIsLocal(value);

						// SetWarehouseContexts returns the item's context for this warehouse. The
						// WarehouseContext setter then stores it and resets UnitCostPrice from it.
						WarehouseContext = InventoryItem.SetWarehouseContexts(value);
					}
				}
				else 
					if (value != null)	throw new EvolutionException("Cannot set the warehouse on a General Ledger order detail line.");

			}
		}

		/// <summary>
		/// The unique ID of the warehouse used for processing of stock items.
		/// </summary>
		public int WarehouseID
		{
			// Returns 0 when there is no context. Reading it can trigger the lazy context load.
			get { if (WarehouseContext == null) return 0; else return WarehouseContext.Warehouse.ID; }
		}

		/// <summary>
		/// The general ledger account used on the line.
		/// </summary>
		public GLAccount GLAccount
		{
			get
			{
				// Loaded lazily for ledger lines only; an inventory line returns null and nothing
				// is cached.
				if (glAccount == null)
				{
					if (record.iLedgerAccountID > 0 && Module == Module.GL)
						glAccount = new GLAccount(record.iLedgerAccountID);
					else
						return null;
				}

				return glAccount;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				// Same rule as for stock items: once any quantity is processed the account cannot
				// be swapped, though the same account may be reassigned.
				if (record.fQtyProcessed > 0 && !RecordBase.AreEqual(value, glAccount) )
					throw new EvolutionException("GLAccount cannot be changed on a confirmed (or partially cofirmed) line.");

				glAccount = value;

				if (value != null)
				{
					// The module is switched to ledger before the document checks below. The
					// document must exist, because the allowed-document checks and the default tax
					// lookup need its type and account.
					record.iModule = 1;
					serialNumbers.Module = Module.GL;

					if (Document == null)
						throw new EvolutionException("Inventory document detail record has to be assigned to an inventory document before specifying a general ledger account.");

					// Sales-side types require AllowOnSalesDocuments and purchase-side types
					// require AllowOnPurchasesDocuments. Types in neither list pass without either
					// check.
					if ((Document.Type == DocumentType.SalesOrder || 
						Document.Type == DocumentType.Invoice || 
						Document.Type == DocumentType.CreditNote || 
						Document.Type == DocumentType.DeliveryNote) &&
						!value.AllowOnSalesDocuments)
						throw new EvolutionException("General Ledger account '{0}' may not be used on sales documents.", value.Code);

					if ((Document.Type == DocumentType.GoodsReceivedVoucher || 
						Document.Type == DocumentType.PurchaseOrder || 
						Document.Type == DocumentType.ReturnToSupplier) &&
						!value.AllowOnPurchasesDocuments)
						throw new EvolutionException("General Ledger account '{0}' may not be used on purchases documents.", value.Code);

					// An empty tax type is filled from the document account's default rate when it
					// has one, and otherwise through getDefaultDocumentTaxType using the ledger
					// account's default for the document type.
					if (TaxType == null)
					{
						if (Document.Account != null && Document.Account.DefaultTaxRate != null)
							TaxType = Document.Account.DefaultTaxRate;
						else
							TaxType = getDefaultDocumentTaxType();
					}

					// Ledger lines carry no lot, serial, warehouse or additional cost, and are
					// always marked commissionable.
					record.iLedgerAccountID = value.ID;
					record.bChargeCom = true;
					record.bIsLotItem = false;
					record.bIsSerialItem = false;
					record.bIsWhseItem = false;
					record.fAddCost = 0;
					record.fAddCostForeign = 0;

					// Stock-specific links are cleared. iStockCodeID is zeroed before the item is
					// set to null, so the row no longer refers to the old item.
					Warehouse = null;
					SerialNumbers.Clear();

					record.iStockCodeID = 0;
					InventoryItem = null;

					Unit = null;

					if (record.cDescription.Length == 0)
					{
						// Ledger descriptions are cut to 100 characters with Utils.LimitTo.
						record.cDescription = Utils.LimitTo(value.Description, 100);
					}
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// The unique ID of the general ledger account used on the line
		/// </summary>
		public int GLAccountID
		{
			// Reports 0 on inventory lines. Like InventoryItemID, the setter only loads an account
			// when the ID differs.
			get { if (Module == Module.GL) return record.iLedgerAccountID; else return 0; }
			set { if (value != GLAccountID) GLAccount = new GLAccount(value); }
		}

		/// <summary>
		/// A override sales account for the order detail line item.
		/// </summary>
		public GLAccount OverrideSalesAccount 
		{
			get { return ovrSalesAccount; }
			set { ovrSalesAccount = value; }
		}

		/// <summary>
		/// A override cost of sales account for the order detail line item.
		/// </summary>
		public GLAccount OverrideCostOfSalesAccount
		{
			get { return ovrCoSAccount; }
			set { ovrCoSAccount = value; }
		}

		/// <summary>
		/// A override stock account for the order detail line item.
		/// </summary>
		public GLAccount OverrideStockAccount
		{
			get { return ovrStockAccount; }
			set { ovrStockAccount = value; }
		}

		/// <summary>
		/// A override purchase account for the order detail line item.
		/// </summary>
		public GLAccount OverridePurchaseAccount
		{
			get { return ovrStockAccount; }
			set { ovrStockAccount = value; }
		}

		/// <summary>
		/// The tax mode.
		/// </summary>
		public TaxMode TaxMode
		{
			get { return taxMode; }
			set 
			{
				// While the document is loading, only the mode is stored. Otherwise the cached
				// unrounded prices are re-rounded into the record. Both the inclusive and
				// exclusive caches already exist, so switching mode mainly changes which of them
				// UnitSellingPrice reports.
				if (taxMode != value)
				{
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
		/// The tax type.
		/// </summary>
		public TaxRate TaxType
		{
			get 
			{
				// Loaded lazily from iTaxTypeID; a zero ID means there is no tax type and null is
				// returned.
				if (taxType == null)
				{
					if (record.iTaxTypeID  > 0)
						taxType = new TaxRate(record.iTaxTypeID);
				}

				return taxType;
			}
			set
			{
				// Blocks any change once part of the line is processed. With Quantity 10 and
				// Outstanding 9, |9| < |10| and the setter throws. Using absolute values applies
				// the same rule to negative quantities.
				if (Math.Abs(Outstanding) < Math.Abs(Quantity))
				{
					throw new EvolutionException("The tax type of a processed (or partially processed) line cannot be changed.");
				}

				taxType = value;

				if (value != null)
				{
					// Only inclusive lines accept a 100 % rate. The inclusive price split and the
					// inclusive tax calculation give that rate separate handling, where the
					// exclusive price is 0 and the whole amount is tax.
					if (taxType.Rate == 100 && this.TaxMode == TaxMode.Exclusive)
					{
						throw new EvolutionException("A 100% tax rate can only be set on a line with tax mode: 'Inclusive'");
					}

					record.iTaxTypeID = taxType.ID;

					// With TaxOverride set, the stored rate is kept. Null clears both the ID and
					// the rate, and the tax is then recalculated.
					if (!TaxOverride)
						record.fTaxRate = taxType.Rate;
				}
				else
				{
					record.iTaxTypeID = 0;
					record.fTaxRate = 0;
				}

				calculateTotalTax();

			}
		}

		public Unit Unit
		{ 
			get 
			{ 
				// Loaded lazily from the unit ID on the row. The setter mirrors the unit onto the
				// single line detail.
				if (unit == null)
					if (record.iUnitsOfMeasureID > 0) 
						unit = new Unit(record.iUnitsOfMeasureID);
				return unit; 
			}
			set 
			{ 
				if (Module == Module.Inventory)
				{
					// On inventory lines, the item's stocking unit must convert to the new unit
					// before the unit's ID and category are written to the row. A null unit, or
					// one set before the item, skips that step, but the line detail and cached
					// unit still change. Ledger lines accept only null.
					RecordBase.RejectUnsaved(value);
					ValidateTransactionCompatibility(value, this);

					if (InventoryItem != null && value != null)
					{
						validateUnit(value);
						UseQtyMatrixEntry = false;
						
						record.iUnitsOfMeasureID = value.ID;
						record.iUnitsOfMeasureCategoryID = value.CategoryID;
					}

					LineDetail.Single.Unit = value;
					this.unit = value;
				}
				else if (value == null && Module == Module.GL)
				{
					UseQtyMatrixEntry = false;
					LineDetail.Single.Unit = value;
					this.unit = null;
				}
				else if (value != null) throw new EvolutionException("Cannot set the unit on a General Ledger order detail line.");
			}
		}

		private void validateUnit(Unit value)
		{
			// Requires a stocking unit and then looks up the conversion from it to the given unit.
			// The lookup itself is the check; its result is not kept.
			RecordBase.RejectNull(InventoryItem.StockingUnit, "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.", InventoryItem.Code);
			UnitConversion c = this.InventoryItem.StockingUnit.Conversions[value];
		}
			
		public int UnitID
		{
			// Reads the unit ID from the single line detail and gives 0 when there is none. The
			// setter compares against the row's unit ID, then loads and validates the unit and
			// assigns it to the line detail and the cache.
			get { if (LineDetail.IsEmpty()) return 0; else return LineDetail.Single.UnitID; }
			set
			{
				if (value != record.iUnitsOfMeasureID)
				{
					Unit unit = new Unit(value);
					validateUnit(unit);
					LineDetail.Single.UnitID = value;
					this.unit = unit;
				}
			}
		}

		public Lot Lot
		{ 
			get 
			{ 
				// Prefers the line detail's lot ID and falls back to finding the lot by number for
				// the current item. Nothing is cached while the line detail is empty.
				if (lot == null)
				{
					if (!LineDetail.IsEmpty())
						if (LineDetail.Single.LotID > 0)    lot = new Lot(LineDetail.Single.LotID);
						else
							if (LineDetail.Single.LotNumber.Length > 0 && this.InventoryItem != null) lot = new Lot(LineDetail.Single.LotNumber, this.InventoryItem);
				}
				
				return lot; 
			}
			set 
			{ 
				if (Module == Module.Inventory)
				{
					// A lot not yet tied to an item is resolved against the line's item with
					// FindExisting. A lot tied to an item must match the line's item, and a line
					// without an item adopts the lot's item through InventoryItemID, which runs
					// the full item setter.
					if (value.InventoryItemID == 0)
					{
						if (InventoryItemID != 0) value.FindExisting(InventoryItemID);
						else throw new EvolutionException("An inventory item must be specified before a lot number on an inventory document.");
					}
					else
					{
						if (InventoryItemID != 0)
						{
							if (value.InventoryItemID != InventoryItemID)
								throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'", value.Code, value.InventoryItem.Code, this.InventoryItem.Code);
						}
						else
						{
							InventoryItemID = value.InventoryItemID;
						}
					}

					// Validation runs before the lot is stored, with processing false so only the
					// structural checks apply. The lot's ID is then copied to every serial number
					// on the line.
					ValidateLot(value, false);

					UseQtyMatrixEntry = false;

					LineDetail.Single.Lot = value;
				
					foreach (SerialNumber sn in SerialNumbers)
					{
						sn.LotID = value.ID;
					}

					lot = value;
				}
				else if (value == null && Module == Module.GL)
				{
					UseQtyMatrixEntry = false;
					LineDetail.Single.Lot = value;
					lot = value;
				}
				
				else if (value != null) throw new EvolutionException("Cannot set the Lot on a General Ledger order detail line.");
			}
		}


		private void ValidateLot(Lot value, bool processing)
		{
			// Null is accepted, so callers can pass an unset lot. The checks run in this order:
			// the item must be lot tracked; documents that require existing lots reject unsaved
			// ones; warehouse items need a warehouse; the lot must exist for the item; and
			// warehouses with multiple bins need a bin.
			if (value == null) return;

			if (!this.InventoryItem.IsLotTracked)
				throw new EvolutionException("Lot specified but Inventory Item '{0}' does not allow lot tracking", InventoryItem.Code);

			if (!value.IsSaved && document != null && document.RequiresExistingLot)
				throw new EvolutionException("Lot '{0}' (inventory item '{1}') does not exist in the database and may therefore not be used on a document of type '{2}'", value.Code, this.InventoryItem.Code, document.Type.ToString());

			if (this.InventoryItem.IsWarehouseTracked && this.Warehouse == null)
				throw new EvolutionException("A Warehouse item must be specified before a lot number on an inventory document.");

			if (Lot.Find(this.InventoryItem.ID, value.Code) <= 0)
				throw new EvolutionException("Item '{2}' does not exists in warehouse '{1}' and Bin '{0}' for Lot '{3}'", BinLocation.Name, this.Warehouse.Code, this.InventoryItem.Code, value.Code);

			if (this.InventoryItem.IsWarehouseTracked && this.Warehouse.AllowMultipleBins && BinLocation == null)
				throw new EvolutionException("A Bin Location must be specified before a lot number on an inventory document.");

			// Processing-only checks. An unsaved lot without a status takes the item's initial lot
			// status, and negative to-process quantities are refused. Stock is then checked
			// against this warehouse and bin, expiry against the invoice date for expiring items,
			// and the lot status must allow purchases or sales as the document requires.
			if (processing)
			{
				if (!value.IsSaved && value.Status == null && InventoryItemID != 0)
					value.Status = this.InventoryItem.InitialLotStatus;

				if (value.Status == null)
					throw new EvolutionException("Lot '{0}' has no status specified.", value.Code);

				if (ToProcess < 0)
					throw new NotImplementedException("Negative quantity on lot tracked items is not currently supported.");

				if (document.RequiresExistingLot && document.RequiresLotStock)
				{
					double availableQty;
					if (!value.CheckQtyAvailable(ToProcess, WarehouseID, BinLocationID,  out availableQty))
						throw new EvolutionException("Insufficient quantity of Lot '{0}' (inventory item '{1}') available.  Required: {2}; available: {3}", value.Code, this.InventoryItem.Code, ToProcess, availableQty);
				}

				if (document.RequiresUnexpiredLot)
				{
					if (document.InvoiceDate > value.ExpiryDate && InventoryItemID != 0 && this.InventoryItem._LotsExpire) 
						throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be invoiced.  Expiry date: {2:g}; invoice date: {3:g}", value.Code, this.InventoryItem.Code, value.ExpiryDate, document.InvoiceDate);
				}

				if (document.RequiresPurchaseLot)
					if (!value.Status.AllowPurchases)			
						throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be purchased while in the '{2}' status.", value.Code, this.InventoryItem.Code, value.Status.Description);

				if (document.RequiresSellingLot)
					if (!value.Status.AllowSales)			
						throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be sold while in the '{2}' status.", this.Lot.Code, this.InventoryItem.Code, lot.Status.Description);
			}
		}

		public int ProjectID
		{
			get { return record.iLineProjectID; }
			set
			{
				// Per-line projects are accepted only when the company defaults post projects per
				// line. Otherwise the setter throws instead of ignoring the value.
				if (Defaults.Inventory.PostProjectPerLine)
					record.iLineProjectID = value;
				else
					throw new EvolutionException("Cannot set project per line when company defaults are setup to post project per document");
			}
		}

		public Project Project
		{
			get 
			{ 
				// Unlike the other lazy getters, this throws when no project is set, so callers
				// should check ProjectID for 0 first.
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
				RecordBase.RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				
				if (value == null)
					record.iLineProjectID=0;
				else
					record.iLineProjectID = value.ID;

				project=value;
			}
		}

		public SalesRepresentative Representative
		{
			get 
			{ 
				// Loaded lazily from iLineRepID; the setter stores 0 for null. RepresentativeID
				// below writes the ID directly, with no lookup or validation.
				if (salesRep == null)
				{
					if (record.iLineRepID > 0)
						salesRep = new SalesRepresentative(record.iLineRepID);
				}

				return salesRep; 
			}
			set 
			{ 
				RecordBase.RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);

				if (value == null)
					record.iLineRepID = 0;
				else
					record.iLineRepID = value.ID;

				salesRep = value;
			}
		}

		public int RepresentativeID
		{
			get { return record.iLineRepID; }
			set { record.iLineRepID = value; }
		}

		public int BinLocationID
		{
			get 
			{ 
				// Reads the bin through the line detail's bin context. The setter requires an item
				// and a warehouse and then replaces the single line detail's bin.
				if (LineDetail.BinLocationContext == null) return 0;
				else return LineDetail.BinLocationContext.BinLocation.ID;
			}
			set
			{ 
				if (InventoryItem == null || Warehouse == null)
					throw new EvolutionException("Cannot set the bin location on an order detail record before specifying the inventory item and the warehouse.");

				LineDetail.Single.BinLocation = new InventoryBin(value);
			}
		}

		public InventoryBin BinLocation
		{
			get 
			{ 
				if (LineDetail.Single.BinLocationContext == null) return null;
				else return LineDetail.Single.BinLocationContext.BinLocation;
			}
			set 
			{
				if (Module == Module.Inventory)
				{
					if (warehouseContext != null && RecordBase.AreEqual(warehouseContext.Warehouse, value)) return;
					// Assigning the current bin returns at once, and null is ignored rather than
					// clearing the bin.
					if (LineDetail.Single.BinLocationContext != null && RecordBase.AreEqual(LineDetail.Single.BinLocationContext.BinLocation, value)) return;


					if (value == null)
					{
						return;
					}
					else
					{
						// A bin needs an item and a warehouse that allows multiple bins. It must
						// also already be linked to the item in that warehouse, as checked by
						// InventoryBin.FindStockBinLoc.
						if (InventoryItem == null || Warehouse == null)
							throw new EvolutionException("Cannot set the bin location on an order detail record before specifying the inventory item and the warehouse.");

						if (!Warehouse.AllowMultipleBins)
							throw new EvolutionException("Bin '{1}' specified but Warehouse '{0}' does not allow multiple bins.", Warehouse.Code, value.Name);

						if (InventoryBin.FindStockBinLoc(InventoryItemID, Warehouse.ID, value.ID) <= 0)
							throw new EvolutionException("Bin '{0}' does not exists in warehouse '{1}' for item '{2}'", value.Name, Warehouse.Code, this.InventoryItem.Code);

						RecordBase.RejectUnsaved(value);
						ValidateBranchIsLocal(value);

						UseQtyMatrixEntry = false;

						// Any existing bin context is dropped before the new bin is assigned, so
						// the line detail builds a context for the new bin.
						if (LineDetail.Single.BinLocationContext != null)
							LineDetail.Single.BinLocationContext = null;

						LineDetail.Single.BinLocation = value;
					}
				}
				else
					if (value != null)	throw new EvolutionException("Cannot set a bin location on a General Ledger order detail line.");
			}
		}

		public int JobID
		{
			get { return record.iJobID; }
			set { record.iJobID = value; }
		}

		/// <summary>
		/// The line quantity.
		/// </summary>
		public double Quantity
		{
			get { return record.fQuantity; }
			set { 
				// Attribute items refuse this setter unless UseAttributeQtyMethod is set; their
				// quantities go through SetAttributeQuantities.
				if (InventoryItem != null && InventoryItem.IsAttribute && !UseAttributeQtyMethod)
					throw new EvolutionException("Order quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");

				// A quantity may fall below the processed amount only within rounding. With 4
				// processed, 3.996 is accepted (a difference of 0.004) while 3.99 throws.
				if (Processed > 0 && Processed - value  > .005)
					throw new EvolutionException("Order quantity cannot be less than the quantity already processed.");

				// Rounded to the configured quantity decimals and stored in both the quantity
				// field and its UR field, while the line detail receives the unrounded value.
				// To-process is then forced to the quantity where partial processing is not
				// allowed, tax is recalculated, and a reservation above a new positive quantity is
				// cut back to it.
				record.fQuantity = record.fQuantityUR = Math.Round(value, (int)Defaults.STDefaults.QuantDec); 
				UseQtyMatrixEntry = false;
				LineDetail.Single.Quantity = value; 
				this.updateToProcessQty();
				calculateTotalTax();

				if (Reserved > Quantity && Quantity > 0)
					Reserved = Quantity;
			}
		}

		/// <summary>
		/// The line quantity yet to be processed.
		/// </summary>
		public double Outstanding
		{
			// Ordered minus processed, rounded to the quantity decimals. For example, 10 ordered
			// with 4 processed leaves 6.
			get { return Math.Round(record.fQuantity - record.fQtyProcessed, (int)Defaults.STDefaults.QuantDec); }
		}

		/// <summary>
		/// The line quantity already processed.
		/// </summary>
		public double Processed
		{
			get { return record.fQtyProcessed; }
		}

		public double Reserved
		{
			get { return record.fQtyReserved; }
			set 
			{ 
				if (InventoryItem != null && InventoryItem.IsAttribute && !UseAttributeQtyMethod)
					throw new EvolutionException("Reserved quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");

			// The reservation must lie between 0 and Outstanding. It is stored on the row and
			// mirrored to the single line detail.
			if (value < 0)
				throw new EvolutionException("Reserved quantity cannot be negative.");
			
			if (value > Outstanding)
				throw new EvolutionException("Reserved quantity cannot exceed outstanding quantity.");

				record.fQtyReserved = record.fQtyReservedUR = value;
				UseQtyMatrixEntry = false;
				LineDetail.Single.Reserved = value;
			}
		}
		/// <summary>
		/// The line quantity waiting to be processed.
		/// </summary>
		public double ToProcess
		{
			get { return record.fQtyToProcess; }
			set
			{
				if (InventoryItem != null && InventoryItem.IsAttribute && !UseAttributeQtyMethod)
					throw new EvolutionException("ToProcess quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");

				// The allowed range follows the sign of Outstanding. With 6 outstanding any value
				// from 0 to 6 is accepted, with -3 outstanding any value from -3 to 0, and with
				// nothing outstanding only 0. Comparisons with Outstanding go through
				// InventoryTransaction.QtyCompare.
				if (Outstanding < 0)
				{
					if (InventoryTransaction.QtyCompare(value, Outstanding) < 0 || value > 0)
						throw new EvolutionException(string.Format("ToProcess quantity cannot be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
				}
				else
				{
					if (InventoryTransaction.QtyCompare(value, Outstanding) > 0 || value < 0)
						throw new EvolutionException(string.Format("ToProcess quantity could not be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
				}

				// Rounded like Quantity and mirrored to the line detail. It is re-forced to the
				// full quantity when partial processing is not allowed, and the to-process tax is
				// then recalculated.
				record.fQtyToProcess = record.fQtyToProcessUR = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
				LineDetail.Single.ToProcess = value;
				this.updateToProcessQty();

				//also calc tax on this line here
				calculateTaxToProcess();
			}
		}

		/// <summary>
		/// The quantity that was processed on the last run of the transaction posting.
		/// </summary>
		public double LastProcess
		{
			get { return record.fQtyLastProcess; }
		}

		/// <summary>
		/// While false, the Quantity, Reserved and ToProcess setters refuse attribute items.
		/// </summary>
		internal bool UseAttributeQtyMethod
		{
			get;
			set;
		}

		/// <summary>
		/// The item's per unit cost..
		/// </summary>
		public double UnitCostPrice
		{
			// Overwritten by setDefaultItemCost whenever the item or warehouse context changes,
			// and by OnSave for every document type except credit notes and purchase orders.
			get { return record.fUnitCost; }
			set { record.fUnitCost = value; }

		}

		/// <summary>
		/// The total additional costs on the line
		/// </summary>
		public double TotalAdditionalCost
		{
			// Local total only. OnSave derives the foreign figure from it through
			// CalcAdditionalCostForeignAmnt.
			get { return record.fAddCost; }
			set { record.fAddCost = value; }
		}

		internal double TotalAdditionalCostForeign
		{
			get { return record.fAddCostForeign; }
			set { record.fAddCostForeign = value; }
		}

		/// <summary>
		/// The total Cost Price on the line
		/// </summary>
		public double TotalSalesCost
		{
			get { 
				// Uses the item's current unit cost, not UnitCostPrice on the row, rounded to
				// currency. Ledger lines give 0.
				if(InventoryItem == null) return 0;
				else return Utils.CurrencyRound(InventoryItem.UnitCost * Quantity);
			}
		}

		internal double TotalAdditionalCostTax
		{
			get
			{
				// The additional cost taxed at the line's tax type rate; for example, a cost of
				// 200 at 15 % gives 30.
				if(TaxType == null) return 0;
				else return Utils.CurrencyRound(TaxType.Rate / 100 * TotalAdditionalCost);
			}
		}

		/// <summary>
		/// The unit cost of a purchase order that have no cost price - used to save the unit cost on the goods received
		/// </summary>
		internal double PurchaseOrderUnitCost
		{
			get	
			{ 
				// The line's exclusive unit price after line discount. It is converted when the
				// line uses a unit other than the item's stocking unit, with the factor taken from
				// the stocking unit's conversions and BaseUnitQuantity.
				if (Unit != null)
				{
					if (Unit.ID != InventoryItem.StockingUnitID)
					{
						int conversionID = InventoryItem.StockingUnitID;
						int baseID = Unit.ID;
						double conversionRate = InventoryItem.StockingUnit.Conversions.ConvertTo(Unit, BaseUnitQuantity(conversionID, baseID));

						return UnitSellingPriceExclAfterLineDiscount * conversionRate;
					}
					else return UnitSellingPriceExclAfterLineDiscount;
				}
				else return UnitSellingPriceExclAfterLineDiscount;
			}
		}

		/// <summary>
		/// The unit additional cost of an invoice line.
		/// </summary>
		internal double UnitAdditionalCost
		{
			get
			{
				// Non-zero only when there is additional cost and the item is not on standard
				// costing. The total is spread over the to-process quantity, so 60 over 12 units
				// gives 5, and is then converted for non-stocking units.
				if (!(TotalAdditionalCost == 0 | InventoryItem.CostingMethod == InventoryCostingMethod.Standard))
				{
					if (Unit != null)
					{
						if (Unit.ID != InventoryItem.StockingUnitID)
						{
							int baseID = InventoryItem.StockingUnitID;
							int conversionID = Unit.ID;
							double conversionRate = InventoryItem.StockingUnit.Conversions.ConvertTo(Unit, BaseUnitQuantity(baseID, conversionID));

							return TotalAdditionalCost / ToProcess * conversionRate;
						}
						else return TotalAdditionalCost / ToProcess;
					}
					else return TotalAdditionalCost / ToProcess;
				}
				else return 0;
			}
		}

		/// <summary>
		/// The line's per unit amount, whether it is tax inclusive or exclusive is specified by whether the line item has 'Tax Inclusive' 
		/// or 'Tax Exclusive' selected.
		/// </summary>
		public double UnitSellingPrice
		{
			get
			{
				// Returns the stored, rounded inclusive or exclusive price according to the tax
				// mode.
				if (this.TaxMode == TaxMode.Inclusive)
					return record.fUnitPriceIncl;
				else
					return record.fUnitPriceExcl;
			}
			set
			{
				// The new price is rounded as a cost price on purchase documents and as a selling
				// price otherwise, then compared with the stored one. A change, or a price first
				// entered without a document, means the foreign price has to follow.
				if ( (this.Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(value) : Utils.InventorySellingPriceRound(value)) != UnitSellingPrice || sellingPriceIsForeign)
					sellingPriceChangingForeign = true;
				else
					sellingPriceChangingForeign = false;

				if (value < 0)
					throw new EvolutionException("Unit price cannot be a negative amount.");

				// The other side is derived from the row's tax rate. At 15 %, inclusive 115 gives
				// 100 exclusive and exclusive 100 gives 115 inclusive; a 100 % rate makes the
				// exclusive price 0.
				if (this.TaxMode == TaxMode.Inclusive)
				{
					unitSellingPriceIncl = value;
					unitSellingPriceExcl = (record.fTaxRate == 100 ? 0 : unitSellingPriceIncl / (1 + (record.fTaxRate / 100)));
				}
				else
				{
					unitSellingPriceExcl = value;
					unitSellingPriceIncl = unitSellingPriceExcl * (1 + (record.fTaxRate / 100));
				}

				// The caches are rounded into the record before the foreign side is updated, so
				// UnitSellingPrice already reports the new value during the cross call.
				CalculateUnitSellingPrice();

				if (this.Document == null && UnitSellingPrice != 0 && !sellingPriceIsLocal)
					sellingPriceIsForeign = true;

				if (sellingPriceChangingForeign) 
				{
					// Marks the local price as the one last set, then converts it at the
					// document's exchange rate and passes it to the foreign setter. That setter
					// calls back here only if the conversion changes the rounded foreign price.
					LocalValueSet = true;
					sellingPriceChanging = false;
					if (Document != null) UnitSellingPriceForeign = getForeignValue(value);
				}

				calculateTotalTax();
			}
		}

		/// <summary>
		/// Re-derives the foreign price from the current local price at the document's exchange
		/// rate.
		/// </summary>
		internal void recalForeign() { UnitSellingPriceForeign = getForeignValue(UnitSellingPrice); }

		/// <summary>
		/// The per unit amount in the foreign currency
		/// </summary>
		public double UnitSellingPriceForeign
		{
			get
			{
				if (this.TaxMode == TaxMode.Inclusive)
					return record.fUnitPriceInclForeign;
				else
					return record.fUnitPriceExclForeign;
			}
			set
			{
				// Mirror of the local setter. The value is applied only when the document account
				// uses a foreign currency or the price actually changes, so on a local-currency
				// account re-assigning the same foreign price does nothing.
				if ((this.Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(value) : Utils.InventorySellingPriceRound(value)) != UnitSellingPriceForeign || sellingPriceIsLocal) 
					sellingPriceChanging = true;
				else
					sellingPriceChanging = false;

				if (value < 0)
					throw new EvolutionException("Unit price cannot be a negative amount.");

				if ((document != null && document.Account.IsForeignCurrencyAccount) | sellingPriceChanging)
				{
					if (this.TaxMode == TaxMode.Inclusive)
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

					if (this.Document == null && UnitSellingPriceForeign != 0 && !sellingPriceIsForeign)
						sellingPriceIsLocal = true;

					if (sellingPriceChanging) 
					{
						// Marks the foreign price as the one last set and converts it back to
						// local currency. SetDocument later uses LocalValueSet to re-apply this
						// side.
						LocalValueSet = false;
						sellingPriceChangingForeign = false;

						if (Document != null) UnitSellingPrice = getLocalValue(value);
					}
				}
			}
		}

		/// <summary>
		/// The selling price after the line discount has been applied, in the defined taxmode.
		/// </summary>
		public double UnitSellingPriceAfterDiscount
		{
			get
			{
				// The line discount applied to the price in the line's tax mode. The two
				// properties below use the stored exclusive price instead, and the second also
				// applies the document discount.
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

		public double UnitSellingPriceAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null) return document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
				else return UnitSellingPriceExclAfterLineDiscount;
			}
		}

		/// <summary>
		/// The percentage discount applied on a full line.
		/// </summary>
		public double DiscountPercent
		{
			get
			{
				return record.fLineDiscount;
			}
			set
			{
				// Accepts 0 to 100 and recalculates tax, because tax is computed on the discounted
				// amount.
				RecordBase.TestRange(value, 0, 100, "line discount percentage");
				record.fLineDiscount = value;

				calculateTotalTax();
			}
		}

		/// <summary>
		/// The discount amount applied on a full line.
		/// </summary>
		public double Discount
		{
			get
			{
				// The amount is derived, not stored: 4 units at 25 with 10 % gives 10. It uses the
				// price in the line's tax mode, so on inclusive lines it is an inclusive amount.
				return Quantity * UnitSellingPrice * DiscountPercent / 100;
			}
			set
			{
				if (value < 0)
					throw new EvolutionException("Discount amount cannot exceed nett value");

				if (value > Quantity * UnitSellingPrice)
					throw new EvolutionException("Discount amount cannot be negative");

				// Stored as a percentage of the gross line value, so 10 off 4 at 25 becomes 10 /
				// 100 × 100 = 10 %. Zero is handled separately, and a nonzero amount above the
				// gross value throws first, so the division never has a zero divisor.
				if (value == 0)
					record.fLineDiscount = 0;
				else
					record.fLineDiscount = value / (Quantity * UnitSellingPrice) * 100;

				calculateTotalTax();
			}
		}

		internal double DiscountForeign
		{
			get { return Quantity * UnitSellingPriceForeign * DiscountPercent / 100; }
		}

		/// <summary>
		/// The full quantity nett amount after the line discount has been applied.
		/// </summary>
		public double TotalExcl
		{
			get
			{
				// Exclusive lines take the gross less the discount; inclusive lines take the tax
				// back out of the inclusive total. For example, 2 at 100 less 10 % gives 180
				// exclusive, and an inclusive total of 207 with 27 tax also gives 180.
				if (taxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscount - Discount);
				else
					return Utils.CurrencyRound(TotalIncl - TotalTax); 
			}
		}

		/// <summary>
		/// The full quantity nett amount.
		/// </summary>
		public double TotalExclRaw
		{
			get
			{
				// The same as TotalExcl without the final currency rounding. The to-process totals
				// scale this unrounded value, so rounding happens only once.
				if (taxMode == TaxMode.Exclusive) return (TotalExclBeforeDiscountRaw - Discount);
				else return TotalIncl - TotalTax;
			}
		}

		/// <summary>
		/// The full quantity nett amount after the line discount has been applied, in the foreign currency.
		/// </summary>
		public double TotalExclForeign
		{
			get
			{
				if (taxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(TotalExclBeforeDiscountForeign - DiscountForeign);
				else
					return Utils.CurrencyRound(TotalInclForeign - TotalTaxForeign); 
			}
		}

		public double TotalExclForeignRaw
		{
			get
			{
				if (taxMode == TaxMode.Exclusive) return (TotalExclBeforeDiscountForeignRaw - DiscountForeign);
				else return TotalInclForeign - TotalTaxForeign;
			}
		}

		/// <summary>
		/// The full quantity nett amount before the line discount has been applied.
		/// </summary>
		public double TotalExclBeforeDiscount
		{
			get
			{
				// Exclusive lines use quantity × the stored exclusive price; inclusive lines take
				// the inclusive gross less its tax.
				if (taxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(Quantity * record.fUnitPriceExcl);
				else
					return TotalInclBeforeDiscount - TotalTaxBeforeDiscount ;
			}
		}

		public double TotalExclBeforeDiscountRaw
		{
			get
			{
				if (taxMode == TaxMode.Exclusive) return Quantity * record.fUnitPriceExcl;
				else return TotalInclBeforeDiscount - TotalTaxBeforeDiscount;
			}
		}

		/// <summary>
		/// The full quantity nett amount before the line discount has been applied, in the foreign currency.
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

		public double TotalExclBeforeDiscountForeignRaw
		{
			get
			{
				if (taxMode == TaxMode.Exclusive) return Quantity * UnitSellingPriceForeign;
				else return TotalInclBeforeDiscountForeign - TotalTaxBeforeDiscountForeign;
			}
		}

		internal double TotalExclAfterDiscount
		{
			// The document-discounted totals delegate to the document's ApplyDiscountCurrency.
			// Without a document they equal the undiscounted line values.
			get		{ if (document != null) return document.ApplyDiscountCurrency(TotalExcl); else return TotalExcl; }
		}

		internal double TotalExclAfterDiscountForeign
		{
			get		{ if (document != null) return document.ApplyDiscountCurrency(TotalExclForeign); else return TotalExclForeign; }
		}

		/// <summary>
		/// The full quantity tax amount.
		/// </summary>
		public double TotalTax
		{
			get { return record.fQuantityLineTaxAmount; }
			set	
			{ 
				// On a line priced before it had a document, assigning tax switches TaxOverride
				// on. Unless TaxOverride is set, the closing calculateTotalTax call recomputes the
				// tax from the tax type's rate and replaces the assigned amount. In override mode,
				// the rate is instead derived from the assigned amount.
				if (sellingPriceIsForeign) TaxOverride = true;
				record.fQuantityLineTaxAmount = Utils.CurrencyRound(value);
				record.fQuantityLineTaxAmountForeign = getForeignValueRounded(value);

				// Checked after storing: a tax larger than the exclusive amount is refused unless
				// the rate is 100 %.
				if (TaxType != null && TaxType.Rate != 100 && TotalExcl != 0 && ( Math.Abs(TotalTax) > Math.Abs(TotalExcl) ))
					throw new EvolutionException("The tax amount cannot be greater than the line exclusive amount.");

				if (TaxMode == TaxMode.Inclusive && value == TotalExcl && value != 0)
					throw new EvolutionException("100 % tax amount can only be applied to a document of type inclusive tax.");

				calculateTotalTax();
			}
		}

		/// <summary>
		/// The full quantity tax amount, raw or unformatted.
		/// </summary>
		public double TotalTaxRaw
		{
			get { return totalTaxRaw; }
			set
			{ 
				// Sets the unrounded local tax and its converted foreign counterpart without
				// touching the rounded amounts on the row. The next calculateTotalTax overwrites
				// both.
				totalTaxRaw = value;
				totalTaxForeignRaw = getForeignValue(value);
			}
		}

		internal double TotalTaxAfterDocumentDiscount
		{
			get		{ if (document != null) return document.ApplyDiscountCurrency(TotalTax); else return TotalTax; }
		}

		internal double TotalTaxAfterDocumentDiscountForeign
		{
			get		{ if (document != null) return document.ApplyDiscountCurrency(TotalTaxForeign); else return TotalTaxForeign; }
		}

		/// <summary>
		/// The full quantity tax amount on foreign currency.
		/// </summary>
		public double TotalTaxForeign
		{
			get { return record.fQuantityLineTaxAmountForeign; }
			set
			{
				// Foreign counterpart of TotalTax: the foreign amount is the one assigned, and the
				// local amount is converted back at the exchange rate.
				if (sellingPriceIsLocal) TaxOverride = true;
				record.fQuantityLineTaxAmount = getLocalValueRounded(value); 
				record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound(value); 

				if (TaxType.Rate != 100 && TotalExclForeign != 0 && ( Math.Abs(TotalTaxForeign) > Math.Abs(TotalExclForeign) ))
					throw new EvolutionException("The foreign tax amount cannot be greater than the line foreign exclusive amount.");

				if (TaxMode == TaxMode.Inclusive && value == TotalExclForeign && value != 0)
					throw new EvolutionException("100 % foreign tax amount can only be applied to a document of type inclusive tax.");

				calculateTotalTax();
			}
		}

		/// <summary>
		/// The full quantity tax amount on foreign currency, raw or unformatted.
		/// </summary>
		public double TotalTaxForeignRaw
		{
			get { return totalTaxForeignRaw; }
			set
			{ 
				totalTaxRaw = getLocalValue(value);
				totalTaxForeignRaw = value;
			}
		}

		/// <summary>
		/// The full quantity tax amount, after the line discount has been
		/// applied but before the total document discount has been applied.
		/// </summary>
		public double TotalTaxBeforeDiscount
		{
			get
			{
				// Tax on the undiscounted line at the row's rate: computed from the exclusive
				// gross on exclusive lines and extracted from the inclusive gross on inclusive
				// lines.
				if (this.TaxMode == TaxMode.Exclusive)
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscount, record.fTaxRate ));
				else
					return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscount, record.fTaxRate));
			}
		}


		/// <summary>
		/// The full quantity tax amount, after the line discount has been
		/// applied but before the total document discount has been applied.
		/// </summary>
		public double TotalTaxBeforeDiscountForeign
		{
			get
			{
				// Below 100 % discount, the foreign tax is scaled back to the undiscounted level
				// from TotalTaxForeign. At 100 % the discounted tax is zero and nothing can be
				// scaled back, so the tax is recalculated from the undiscounted totals.
				if (DiscountPercent == 100)
				{
					if (this.TaxMode == TaxMode.Exclusive)
						return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalExclBeforeDiscountForeign, record.fTaxRate ));
					else
						return Utils.CurrencyRound(Utils.CalcTaxFromIncl(TotalInclBeforeDiscountForeign, record.fTaxRate));
				}
				else
					return Utils.ReverseDiscountCurrency(TotalTaxForeign, DiscountPercent);
			}
		}

		/// <summary>
		/// The full quantity tax inclusive amount.
		/// </summary>
		public double TotalIncl
		{
			get 
			{
				// Exclusive lines add the tax to the net, so 180 + 27 = 207. Inclusive lines
				// subtract the discount from the inclusive gross.
				if (this.TaxMode == TaxMode.Exclusive)
					return TotalExcl + TotalTax;
				else
					return Utils.CurrencyRound(TotalInclBeforeDiscount - Discount);
			}
		}

		/// <summary>
		/// The full quantity tax inclusive amount.
		/// </summary>
		public double TotalInclForeign
		{
			get 
			{
				if (this.TaxMode == TaxMode.Exclusive)
					return TotalExclForeign + TotalTaxForeign;
				else
				{
					return Utils.CurrencyRound(TotalInclBeforeDiscountForeign - DiscountForeign); 
				}

			}
		}

		/// <summary>
		/// The full quantity tax inclusive amount, after the line discount has been applied but before the document
		/// discount has been applied.
		/// </summary>
		public double TotalInclBeforeDiscount
		{
			get 
			{ 
				if (this.TaxMode == TaxMode.Exclusive)
					return TotalExclBeforeDiscount + TotalTaxBeforeDiscount;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceIncl);  
			}
		}

		/// <summary>
		/// The full quantity tax inclusive amount, after the line discount has been applied but before the document
		/// discount has been applied, in foreign currency.
		/// </summary>
		public double TotalInclBeforeDiscountForeign
		{
			get 
			{ 
				if (this.TaxMode == TaxMode.Exclusive)
					return TotalExclBeforeDiscountForeign + TotalTaxBeforeDiscountForeign;
				else
					return Utils.CurrencyRound(Quantity * record.fUnitPriceInclForeign);  
			}
		}

		#region Totals of still to be processed amounts of this order detail line

		/// <summary>
		/// The total excluding amount of the amount left to be processed on the order detail line.
		/// </summary>
		public double TotalOutstandingExcl
		{
			get
			{
				// The outstanding totals scale the full line totals by Outstanding / Quantity.
				// With 10 ordered, 6 outstanding and TotalExcl 1000, the result is 600. A zero
				// quantity gives 0 instead of dividing.
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound(( Outstanding / Quantity ) * TotalExcl);
			}
		}

		internal double TotalOutstandingExclAfterDocumentDiscount
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalOutstandingExcl);
				else return TotalOutstandingExcl;
			}
		}

		/// <summary>
		/// The total excluding amount of the amount left to be processed on the order detail line.
		/// </summary>
		public double TotalOutstandingExclForeign
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((Outstanding / Quantity) * TotalExclForeign);
			}
		}

		internal double TotalOutstandingExclAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalOutstandingExclForeign);
				else return TotalOutstandingExclForeign;
			}
		}

		/// <summary>
		/// The total tax amount of the amount left to be processed on the order detail line.
		/// </summary>
		public double TotalOutstandingTax
		{
			get
			{
				// No tax type, or a zero rate, gives no outstanding tax unless the line's tax was
				// overridden.
				if ((TaxType == null || TaxType.Rate == 0) && !TaxOverride) return 0;
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((Outstanding / Quantity) * TotalTax);
			}
		}

		internal double TotalOutstandingTaxAfterDocumentDiscount
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalOutstandingTax);
				else return TotalOutstandingTax;
			}
		}

		/// <summary>
		/// The total tax amount of the amount left to be processed on the order detail line.
		/// </summary>
		public double TotalOutstandingTaxForeign
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && !TaxOverride) return 0;
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((Outstanding / Quantity) * TotalTaxForeign);
			}
		}

		internal double TotalOutstandingTaxAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalOutstandingTaxForeign);
				else return TotalOutstandingTaxForeign;
			}
		}

		/// <summary>
		/// The total including amount of the amount left to be processed on the order detail line.
		/// </summary>
		public double TotalOutstandingIncl
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((Outstanding / Quantity) * TotalIncl);
			}
		}

		/// <summary>
		/// The total including amount of the amount left to be processed on the order detail line.
		/// </summary>
		public double TotalOutstandingInclForeign
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((Outstanding / Quantity) * TotalInclForeign);
			}
		}

		/// <summary>
		/// The total excluding amount of the processed amount of the order detail line (each line in a processed document might
		/// have a different tax type, therefore this function reports the total of these amounts as a whole).
		/// </summary>
		public double TotalProcessedExcl
		{
			get
			{
				// The processed totals are read back from the row. UpdateProcessed adds to them on
				// each processing run.
				return record.fQtyProcessedLineTotExcl;
			}
		}

		/// <summary>
		/// The total excluding amount of the processed amount of the order detail line (each line in a processed document might
		/// have a different tax type, therefore this function reports the total of these amounts as a whole).
		/// </summary>
		public double TotalProcessedExclForeign
		{
			get
			{
				return record.fQtyProcessedLineTotExclForeign;
			}
		}


		/// <summary>
		/// The total tax amount of the processed amount of the order detail line 
		/// (each line in a processed document might
		/// have a different tax type, therefore this function reports the total of these amounts as a whole).
		/// </summary>
		public double TotalProcessedTax
		{
			get
			{
				return record.fQtyProcessedLineTaxAmount;
			}
		}

		/// <summary>
		/// The total tax amount of the processed amount of the order detail line 
		/// (each line in a processed document might
		/// have a different tax type, therefore this function reports the total of these amounts as a whole).
		/// </summary>
		public double TotalProcessedTaxForeign
		{
			get
			{
				return record.fQtyProcessedLineTaxAmountForeign;
			}
		}

		/// <summary>
		/// The total including amount of the processed amount of the order detail line (each line in a processed document might
		/// have a different tax type, therefore this function reports the total of these amounts as a whole).
		/// </summary>
		public double TotalProcessedIncl
		{
			get
			{
				return record.fQtyProcessedLineTotIncl;
			}
		}

		/// <summary>
		/// The total including foreign currency amount of the processed amount of the order detail line (each line in a processed document 
		/// might have a different tax type).
		/// </summary>
		public double TotalProcessedInclForeign
		{
			get
			{
				return record.fQtyProcessedLineTotInclForeign;
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that may be processed on the order detail line.
		/// </summary>
		public double TotalToProcessExcl
		{
			get
			{
				// The to-process totals scale by ToProcess / Quantity. This one scales the
				// unrounded TotalExclRaw and rounds once, so 3 of 10 against 999.99 gives 299.997,
				// stored as 300.00.
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalExclRaw);
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that may be processed on the order detail line.
		/// </summary>
		public double TotalToProcessExclRaw
		{
			get
			{
				if (Quantity == 0) return 0;
				else return (ToProcess / Quantity) * TotalExclRaw;
			}
		}

		internal double TotalToProcessAfterDocumentDiscountExcl
		{
			get
			{
				// DiscountAdjustment is added after the document discount. Without a document,
				// neither is applied.
				if (document != null) return document.ApplyDiscountCurrency(TotalToProcessExcl) + DiscountAdjustment;
				else return TotalToProcessExcl;
			}
		}

		internal double TotalToProcessAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalToProcessExclForeign) + DiscountAdjustmentForeign;
				else return TotalToProcessExclForeign;
			}
		}

		internal double TotalAfterDocumentDiscountExcl
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalExcl) + DiscountAdjustment;
				else return TotalExcl;
			}
		}

		internal double TotalAfterDocumentDiscountIncl
		{
			get
			{
				if (document != null) return document.ApplyDiscount(TotalIncl);
				else return TotalIncl;
			}
		}

		internal double TotalAfterDocumentDiscountExclForeign
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalExclForeign) + DiscountAdjustmentForeign;
				else return TotalExclForeign;
			}
		}

		internal double TotalAfterDocumentDiscountInclForeign
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalInclForeign);
				else return TotalInclForeign;
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that may be processed on the order detail line in the foreign currency.
		/// </summary>
		public double TotalToProcessExclForeign
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalExclForeignRaw);
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that may be processed on the order detail line.
		/// </summary>
		public double TotalToProcessExclBeforeDiscount
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalExclBeforeDiscount);
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that may be processed on the order detail line.
		/// </summary>
		public double TotalToProcessExclBeforeDiscountForeign
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalExclBeforeDiscountForeign);
			}
		}

		/// <summary>
		/// The total tax amount of the amount that may be processed on the order detail line. 
		/// </summary>
		public double TotalToProcessTax
		{
			get
			{
				return record.fQtyToProcessLineTaxAmount;
			}
			set
			{
				// Stores the rounded local amount. For foreign-currency accounts, or while the
				// foreign price is being changed, it also stores a converted foreign amount.
				record.fQtyToProcessLineTaxAmount = Utils.CurrencyRound(value);

				if ( (document != null && document.Account.IsForeignCurrencyAccount) || sellingPriceChanging)
				record.fQtyToProcessLineTaxAmountForeign = Utils.CurrencyRound(getForeignValue(value));
			}
		}

		/// <summary>
		/// The total tax amount of the amount that may be processed on the order detail line.
		/// </summary>
		public double TotalToProcessTaxRaw
		{
			get
			{
				if (Quantity == 0) return 0;
				else return (ToProcess / Quantity) * TotalTaxRaw;
			}
		}

		public double TotalToProcessTaxAfterDocumentDiscount
		{
			get 
			{
				if (document == null) return TotalToProcessTax;
				else return this.Document.ApplyDiscountCurrency(TotalToProcessTax);
			}
		}

		/// <summary>
		/// The total tax amount of the amount that may be processed on the order detail line in the foreign currency. 
		/// </summary>
		public double TotalToProcessTaxForeign
		{
			get
			{
				return record.fQtyToProcessLineTaxAmountForeign;
			}
			set
			{
				record.fQtyToProcessLineTaxAmountForeign = Utils.CurrencyRound(value);

				if ( (document != null && document.Account.IsForeignCurrencyAccount) || sellingPriceChanging)
				record.fQtyToProcessLineTaxAmount = Utils.CurrencyRound(getLocalValue(value));
			}
		}

		/// <summary>
		/// The total tax amount of the amount that may be processed on the order detail line in the foreign currency.
		/// </summary>
		public double TotalToProcessTaxForeignRaw
		{
			get
			{
				if (Quantity == 0) return 0;
				else return (ToProcess / Quantity) * TotalTaxForeignRaw;
			}
		}

		public double TotalToProcessTaxForeignAfterDocumentDiscount
		{
			get 
			{
				if (document == null) return TotalToProcessTaxForeign;
				else return this.Document.ApplyDiscountCurrency(TotalToProcessTaxForeign);
			}
		}

		/// <summary>
		/// The total tax amount of the amount that may be processed on the order detail line, after the line discount has been
		/// applied but before the total document discount has been applied.
		/// </summary>
		public double TotalToProcessTaxBeforeDiscount
		{
			get
			{
				// Normally the difference between the undiscounted inclusive and exclusive
				// to-process totals. At a 100 % discount it is computed from the exclusive total
				// at the row's rate instead.
				if (DiscountPercent == 100)
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscount, record.fTaxRate ));
				else
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscount - TotalToProcessExclBeforeDiscount);
			}
		}

		
		/// <summary>
		/// The total tax amount of the amount that may be processed on the order detail line, after the line discount has been
		/// applied but before the total document discount has been applied.
		/// </summary>
		public double TotalToProcessTaxBeforeDiscountForeign
		{
			get
			{
				if (DiscountPercent == 100)
					return Utils.CurrencyRound(Utils.CalcTaxFromExcl(TotalToProcessExclBeforeDiscountForeign, record.fTaxRate ));
				else
					return Utils.CurrencyRound(TotalToProcessInclBeforeDiscountForeign - TotalToProcessExclBeforeDiscountForeign);
			}
		}


		/// <summary>
		/// The total including amount of the amount that may be processed on the order detail line.
		/// </summary>
		public double TotalToProcessIncl
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalIncl);
			}
		}

		internal double TotalToProcessInclAfterDocumentDiscount
		{
			get
			{
				if (document != null) return document.ApplyDiscount(TotalToProcessIncl);
				else return TotalToProcessIncl;
			}
		}

		internal double TotalToProcessInclAfterDocumentDiscountForeign
		{
			get
			{
				if (document != null) return document.ApplyDiscountCurrency(TotalToProcessInclForeign);
				else return TotalToProcessInclForeign;
			}
		}

		/// <summary>
		/// The total including amount of the amount that may be processed on the order detail line: in the foreign currency.
		/// </summary>
		public double TotalToProcessInclForeign
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalInclForeign);
			}
		}

		/// <summary>
		/// The total including amount of the amount that may be processed on the order detail line, after the line discount
		/// has been applied but before the total document discount has been applied.
		/// </summary>
		public double TotalToProcessInclBeforeDiscount
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalInclBeforeDiscount);
			}
		}

		/// <summary>
		/// The total including amount of the amount that may be processed on the order detail line, after the line discount
		/// has been applied but before the total document discount has been applied, in foreign currency.
		/// </summary>
		public double TotalToProcessInclBeforeDiscountForeign
		{
			get
			{
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((ToProcess / Quantity) * TotalInclBeforeDiscountForeign);
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that was processed order detail lineOfLines's last transaction posting.
		/// </summary>
		internal double TotalLastProcessExclRaw
		{
			get
			{
				// The last-process totals scale by LastProcess / Quantity, which is the quantity
				// posted on the most recent processing run.
				if (Quantity == 0) return 0;
				else return (LastProcess / Quantity) * TotalExcl;
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that was processed order detail lineOfLines's last transaction posting.
		/// </summary>
		internal double TotalLastProcessExclForeignRaw
		{
			get
			{
				if (Quantity == 0) return 0;
				else return (LastProcess / Quantity) * TotalExclForeign;
			}
		}

		/// <summary>
		/// The total excluding amount of the amount that was processed order detail lineOfLines's last transaction posting.
		/// </summary>
		public double TotalLastProcessExcl
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclRaw);
			}
		}

		public double TotalLastProcessExclAfterDocumentDiscount
		{
			get
			{
				if (document == null) return TotalLastProcessExcl;
				else return document.ApplyDiscountCurrency(TotalLastProcessExclRaw) + DiscountAdjustment;
			}
		}

		public double TotalLastProcessExclForeign
		{
			get
			{
				return Utils.CurrencyRound(TotalLastProcessExclForeignRaw);
			}
		}

		public double TotalLastProcessExclForeignAfterDocumentDiscount
		{
			get
			{
				if (document == null) return TotalLastProcessExcl;
				else return document.ApplyDiscountCurrency(TotalLastProcessExclForeignRaw) + DiscountAdjustmentForeign;
			}
		}

		/// <summary>
		/// The total tax amount of the amount that was processed order detail lineOfLines's last transaction posting.
		/// </summary>
		public double TotalLastProcessTax
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && !TaxOverride) return 0;
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((LastProcess / Quantity) * TotalTax);
			}
		}

		public double TotalLastProcessTaxAfterDocumentDiscount
		{
			get
			{
				if (document == null) return TotalLastProcessTax;
				else return document.ApplyDiscountCurrency(TotalLastProcessTax);
			}
		}

		/// <summary>
		/// The total tax amount of the amount that was processed order detail lineOfLines's last transaction posting.
		/// </summary>
		public double TotalLastProcessTaxForeign
		{
			get
			{
				if ((TaxType == null || TaxType.Rate == 0) && !TaxOverride) return 0;
				if (Quantity == 0) return 0;
				else return Utils.CurrencyRound((LastProcess / Quantity) * TotalTaxForeign);
			}
		}

		/// <summary>
		/// The total tax amount of the amount that was processed order detail lineOfLines's last transaction posting in the foreign currency if a foreign currency transaction.
		/// </summary>
		public double TotalLastProcessTaxForeignAfterDocumentDiscount
		{
			// Converts the local, document-discounted last-process tax to foreign currency at the
			// exchange rate, rather than scaling the stored foreign tax.
			get { return getForeignValueRounded(TotalLastProcessTaxAfterDocumentDiscount); }
		}

		/// <summary>
		/// The total including amount of the amount that was processed order detail lineOfLines's last transaction posting.
		/// </summary>
		public double TotalLastProcessIncl
		{
			get
			{
				return Utils.CurrencyRound((LastProcess / Quantity) * TotalIncl);
			}
		}

		/// <summary>
		/// The total including amount of the amount that was processed order detail lineOfLines's last transaction posting - in foreign currency.
		/// </summary>
		public double TotalLastProcessInclForeign
		{
			get
			{
				return Utils.CurrencyRound((LastProcess / Quantity) * TotalInclForeign);
			}
		}
		#endregion

		internal void Detach(bool clearSerialNumbers)
		{
			// A zero key makes the next OnSave insert a new row. The snapshot is reset to the
			// current quantities, and the line detail is detached in the same way.
			record.idInvoiceLines = 0;

			initQtyOrder = Outstanding;
			initQtyReserve = Reserved;

			lineDetail.Detach();

			if (clearSerialNumbers)
				SerialNumbers.Clear();
		}

		internal void Initialise()
		{
			// The collections must exist before resetInitQty, which writes into LineDetail.Single.
			lineDetail = new OrderLineDetailCollection(this);
			serialNumbers = new SerialNumberCollection(this);

			serialNumbers.Clear();

			resetInitQty();
			initInventoryItemID = 0;
			initWarehouseID = 0;

			// New lines take the document default tax mode, with attribute and matrix entry
			// switched off.
			taxMode = OrderBase.DefaultTaxMode;

			UseAttributeQtyMethod = false;
			UseQtyMatrixEntry = false;
		}


		protected internal void SetDocument(OrderBase document)
		{
			// Attaching runs these steps in order: line detail ownership; TaxOverride copied from
			// the archived line whose ID equals GrvLineID; default representative for sales
			// documents and default project; serial reset for the stock direction; forced
			// to-process quantities; and, on quotes, a reset of the snapshot.
			this.document = document;

			SetDocumentLineDetail(document);

			if (document.ArchiveDoc != null)
			{
				foreach (OrderDetail oldDetail in document.ArchiveDoc.Detail)
				{
					if (GrvLineID == oldDetail.LongID) TaxOverride = oldDetail.TaxOverride;
				}
			}

			if (RepresentativeID == 0)
			{
				if (document is SalesDocumentBase)
					Representative = (document as SalesDocumentBase).Representative;
			}

			if (ProjectID == 0)
				Project = document.Project;

			if (SerialNumbers != null)
				SerialNumbers.ResetSerial(stockMovement);

			if (!document.IsLoading) updateToProcessQty();

			if (document.State == DocumentState.Quote) resetInitQty();

			// Any zero price cache is filled from the row and then re-rounded for this document
			// type. On foreign-currency documents, the price set last is re-assigned so the other
			// currency is recomputed from the document's exchange rate.
			if (unitSellingPriceIncl == 0) unitSellingPriceIncl = record.fUnitPriceIncl;
			if (unitSellingPriceExcl == 0) unitSellingPriceExcl = record.fUnitPriceExcl;
			if (unitSellingPriceInclForeign == 0) unitSellingPriceInclForeign = record.fUnitPriceInclForeign;
			if (unitSellingPriceExclForeign == 0) unitSellingPriceExclForeign = record.fUnitPriceExclForeign;

			CalculateUnitSellingPrice();
			CalculateUnitSellingPriceForeign();

			if (document.CurrencyID != 0 && LocalValueSet)
				UnitSellingPrice = UnitSellingPrice;
			else if (document.CurrencyID != 0 && !LocalValueSet) UnitSellingPriceForeign = UnitSellingPriceForeign;
		}

		protected internal void SetDocumentLineDetail(OrderBase document)
		{
			// Only a non-empty line detail collection is attached to the document.
			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
					LineDetail.SetDocumentLineDetail(document, this);
		}

		internal void setOriginalLine(OrderDetail original)
		{
			// Records the source line's ID; OriginalDetailLine loads it lazily from there.
			record.iOrigLineID = original.LongID;
		}


		internal void DeleteFinal()
		{

			// Processed lines cannot be deleted. The serial numbers are deleted first, then the
			// row.
			if (record.fQtyProcessed > 0) throw new EvolutionException("A confirmed (or partially cofirmed) line cannot be deleted.");

			serialNumbers.Delete(LongID);
			record.Delete();

			// For stock items, the last saved outstanding and reserved quantities are posted as
			// negative changes against the item, warehouse, lot and bin in the snapshot. A line
			// saved with 6 outstanding and 2 reserved posts -6 and -2. The attribute XML is sent
			// empty.
			if (InventoryItem != null)
			{
				updateSOPOQty.iInvoiceID = (long)ID;
				updateSOPOQty.fQtyChange = (double)(-initQtyOrder);
				updateSOPOQty.fQtyReservedChange = (double)(-initQtyReserve);
				updateSOPOQty.DocType = (int)document.Type;
				updateSOPOQty.InvDocState = (int)document.State;

				updateSOPOQty.iStockCodeID = initInventoryItemID;
				updateSOPOQty.iWarehouseId = initWarehouseID;
				updateSOPOQty.iLotID = (long)initLotID;
				updateSOPOQty.iBinLocationID = initBinLocationID;

				updateSOPOQty.xAttribute = Utils.StringToSqlXML(string.Empty);

				updateSOPOQty.Execute();
			}
		}

		private void SetWarehouseContext()
		{
			
			// Builds the context from the loaded warehouse ID through the item, which loads the
			// item from iStockCodeID.
			if (initWarehouseID > 0)
			{
				Warehouse warehouse = new Warehouse(initWarehouseID);
				WarehouseContext = InventoryItem.SetWarehouseContexts(warehouse);
			}
		}

		private void CascadeBinLocation()
		{
			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
					if (LineDetail.Single.Processed == 0)
						LineDetail.Single.BinLocation = BinLocation;
		}

		private void CascadeLot()
		{
			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
					if (LineDetail.Single.Processed == 0)
						LineDetail.Single.Lot = Lot;
		}

		private void CascadeUnit()
		{
			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
					if (LineDetail.Single.Processed == 0)
						LineDetail.Single.Unit = Unit;
		}


		internal void SetDefaultUnit()
		{
			// Needs an item with a stocking unit, a document, and no unit yet. Sales orders and
			// credit notes prefer the item's default selling unit, and purchase orders and returns
			// its default purchase unit. When neither applies, the stocking unit is used.
			if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit == null && document != null)
			{
				if ((document is SalesOrder || document is CreditNote) && InventoryItem.DefaultSellingUnit != null)
					Unit = InventoryItem.DefaultSellingUnit;
				else if ((document is PurchaseOrder || document is ReturnToSupplier) && InventoryItem.DefaultPurchaseUnit != null)
					Unit = InventoryItem.DefaultPurchaseUnit;

				if (Unit == null)
					Unit = InventoryItem.StockingUnit;
			}
		}


		/// <summary>
		/// Both branches return the smaller of BaseQuantity and ConversionQuantity. A conversion of
		/// 1 to 12 gives 1, whichever way round the IDs are passed.
		/// </summary>
		private static Double BaseUnitQuantity(Int32 baseUnitID, Int32 conversionUnitID)
		{
			UnitConversion conversion = new UnitConversion(baseUnitID, conversionUnitID);

			if (conversion != null)
			{
				if (conversion.BaseUnitID == baseUnitID)
				{
					if (conversion.BaseQuantity < conversion.ConversionQuantity) return conversion.BaseQuantity;
					else return conversion.ConversionQuantity;
				}
				else
				{
					if (conversion.BaseQuantity > conversion.ConversionQuantity) return conversion.ConversionQuantity;
					else return conversion.BaseQuantity;
				}
			}
			else return 0;
		}


		/// <summary>
		/// Clears the outstanding and reserved snapshot on the line and on its single line detail,
		/// so a later DeleteFinal posts no quantity change.
		/// </summary>
		internal void resetInitQty() { initQtyOrder = initQtyReserve = 0; LineDetail.Single.initQtyOrder = 0; LineDetail.Single.initQtyReserve = 0; }

		private void updateToProcessQty()
		{
			//if the document cannot be partially processed then the to-process quantities can only be forced equally to ordered quantities
			if (document != null)
				if (!document.IsPartialProcessingAllowed)
				{
					// Skipped while the document loads or processes. The ToProcess setter calls
					// back into this method, and the inequality checks end that recursion once the
					// values match.
					if (document.IsProcessing || document.IsLoading) return;

					if (ToProcess != Quantity) ToProcess = Quantity;

					if (LineDetail != null)
						if (!LineDetail.IsEmpty())
							if (LineDetail.Single.ToProcess != LineDetail.Single.Quantity) LineDetail.Single.ToProcess = LineDetail.Single.Quantity;
				}
		}


		private bool ZeroToProcess()
		{
			// A line with nothing to process still has its last-process quantity cleared, so the
			// LastProcess totals report zero for this run; Process then skips the line.
			if (ToProcess == 0)
			{
				record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
				if (LineDetail != null)
					if (!LineDetail.IsEmpty())
						LineDetail.Single.record.fldQtyLastProcess = 0;
				return true;
			}

			return false;
		}


		/// <summary>
		/// Sets ToProcess through the validating setter and again directly on the single line
		/// detail.
		/// </summary>
		private void SetToProcessValue(double value)
		{
			ToProcess = value;
			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
					LineDetail.Single.ToProcess = value;
		}

		internal void UpdateProcessed()
		{
			// The chained assignments store ToProcess as the last-process quantity and add it to
			// the processed quantity, in both the field and its UR field. Reservations shrink by
			// the processed amount but never below zero: 5 reserved with 3 processed leaves 2.
			record.fQtyProcessed += record.fQtyLastProcess = ToProcess;
			record.fQtyProcessedUR += record.fQtyLastProcess = ToProcess;
			record.fQtyLastProcessUR = ToProcess;

			if (record.fQtyReserved > 0)
			{
				record.fQtyReserved -= Math.Min(ToProcess, Reserved);
				record.fQtyReservedUR -= Math.Min(ToProcess, Reserved);
			}

			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
				{
					LineDetail.Single.record.fldQtyProcessed += LineDetail.Single.record.fldQtyLastProcess = LineDetail.Single.ToProcess;
					if (LineDetail.Single.record.fldQtyReserved > 0)
						LineDetail.Single.record.fldQtyReserved -= Math.Min(LineDetail.Single.ToProcess, LineDetail.Single.Reserved);
				}

			// Each to-process total becomes the last-process value and is added to the processed
			// running total, in both currencies, with and without discount.
			record.fQtyProcessedLineTotExcl += record.fQtyLastProcessLineTotExcl = TotalToProcessExcl;
			record.fQtyProcessedLineTotExclForeign += record.fQtyLastProcessLineTotExclForeign = TotalToProcessExclForeign;
			record.fQtyProcessedLineTaxAmount += record.fQtyLastProcessLineTaxAmount = TotalToProcessTax;
			record.fQtyProcessedLineTaxAmountForeign += record.fQtyLastProcessLineTaxAmountForeign = TotalToProcessTaxForeign;
			record.fQtyProcessedLineTotIncl += record.fQtyLastProcessLineTotIncl = TotalToProcessIncl;
			record.fQtyProcessedLineTotInclForeign += record.fQtyLastProcessLineTotInclForeign = TotalToProcessInclForeign;

			//if the total processed line total excl = 0 then look up the tax type as defined in the line,
			//else if the processed line total excl <> 0 calc the tax rate from the processed total tax
			//and the processed line total excl
			if (record.fQtyLastProcessLineTotExcl == 0)
			{
				if (TaxType != null)
					record.fTaxRate = TaxType.Rate;
				else
					record.fTaxRate = 0;
			}
			else
			{
				// For example, a raw tax of 27 on a raw exclusive total of 180 stores a rate of
				// 15.
				if (TotalToProcessExclRaw == 0)
					record.fTaxRate = 0;
				else
					record.fTaxRate = Utils.CurrencyRound((TotalToProcessTaxRaw / TotalToProcessExclRaw) * 100);
			}

			record.fQtyProcessedLineTotExclNoDisc += record.fQtyLastProcessLineTotExclNoDisc = TotalToProcessExclBeforeDiscount;
			record.fQtyProcessedLineTotExclNoDiscForeign += record.fQtyLastProcessLineTotExclNoDiscForeign = TotalToProcessExclBeforeDiscountForeign;
			record.fQtyProcessedLineTaxAmountNoDisc += record.fQtyLastProcessLineTaxAmountNoDisc = TotalToProcessTaxBeforeDiscount;
			record.fQtyProcessedLineTaxAmountNoDiscForeign += record.fQtyLastProcessLineTaxAmountNoDiscForeign = TotalToProcessTaxBeforeDiscountForeign;
			record.fQtyProcessedLineTotInclNoDisc += record.fQtyLastProcessLineTotInclNoDisc = TotalToProcessInclBeforeDiscount;
			record.fQtyProcessedLineTotInclNoDiscForeign += record.fQtyLastProcessLineTotInclNoDiscForeign = TotalToProcessInclBeforeDiscountForeign;
		}

		internal void ResetProcessed()
		{
			// Clears all processed, last-process and reserved quantities and totals on the row and
			// its line detail, as for a fresh line. The tax rate returns to the tax type's rate
			// unless TaxOverride keeps the stored one.
			record.fQtyLastProcess = record.fQtyLastProcessUR = 0;
			record.fQtyProcessed = record.fQtyProcessedUR = 0;
			record.fQtyReservedUR = 0;

			record.fQtyReserved = 0;
			if (LineDetail != null)
				if (!LineDetail.IsEmpty())
				{
					LineDetail.Single.record.fldQtyLastProcess = 0;
					LineDetail.Single.record.fldQtyProcessed = 0;
					LineDetail.Single.record.fldQtyReserved = 0;
				}

			record.fQtyLastProcessLineTotExcl = 0;
			record.fQtyProcessedLineTotExcl = 0;
			record.fQtyLastProcessLineTotExclForeign = 0;
			record.fQtyProcessedLineTotExclForeign = 0;
			record.fQtyLastProcessLineTaxAmount = 0;
			record.fQtyProcessedLineTaxAmount = 0;
			record.fQtyLastProcessLineTaxAmountForeign = 0;
			record.fQtyProcessedLineTaxAmountForeign = 0;
			record.fQtyLastProcessLineTotIncl = 0;
			record.fQtyProcessedLineTotIncl = 0;
			record.fQtyLastProcessLineTotInclForeign = 0;
			record.fQtyProcessedLineTotInclForeign = 0;
			if (TaxType != null && !TaxOverride)
				record.fTaxRate = TaxType.Rate;
			else
			{
				if (!TaxOverride)
					record.fTaxRate = 0;
			}

			record.fQtyLastProcessLineTotExclNoDisc = 0;
			record.fQtyProcessedLineTotExclNoDisc = 0;
			record.fQtyLastProcessLineTotExclNoDiscForeign = 0;
			record.fQtyProcessedLineTotExclNoDiscForeign = 0;
			record.fQtyLastProcessLineTaxAmountNoDisc = 0;
			record.fQtyProcessedLineTaxAmountNoDisc = 0;
			record.fQtyLastProcessLineTaxAmountNoDiscForeign = 0;
			record.fQtyProcessedLineTaxAmountNoDiscForeign = 0;
			record.fQtyLastProcessLineTotInclNoDisc = 0;
			record.fQtyProcessedLineTotInclNoDisc = 0;
			record.fQtyLastProcessLineTotInclNoDiscForeign = 0;
			record.fQtyProcessedLineTotInclNoDiscForeign = 0;
		}

		private void setDefaultItemCost()
		{
			// The default cost comes from the item for the current warehouse context, so the line
			// must already have an item.
			UnitCostPrice = InventoryItem.GetItemUnitCost(this.WarehouseContext);
		}

		private void UpdateLastGRVCost()
		{
			bool costPerWarehouse = Defaults.STDefaults.bCostPerWarehouse;
			bool isWhseItem = InventoryItem.IsWarehouseTracked;

			if (this.InventoryItem == null) return;
			if (isWhseItem && costPerWarehouse && Warehouse == null) return;
			if (!InventoryItem.IsSaved && document != null)
				throw new EvolutionException("Inventory item '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'", InventoryItem.Code, document.Type.ToString());

			if (isWhseItem && !Warehouse.IsSaved && document != null)
				throw new EvolutionException("Warehouse '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'", Warehouse.Code, document.Type.ToString());

			if (isWhseItem && costPerWarehouse)
			{
				this.InventoryItem.WarehouseContexts[Warehouse.Code].LastGrvCost = PurchaseOrderUnitCost;
				this.InventoryItem.WarehouseContexts[Warehouse.Code].LinkedSupplier.UpdateLastGRVCost(this.InventoryItem, 
																					this.Warehouse, 
																					(Supplier)this.Document.Account, 
																					PurchaseOrderUnitCost, 
																					this.Document.InvoiceDate);
				this.InventoryItem.Save();
			}
			else
			{
				this.InventoryItem.LastGrvCost = PurchaseOrderUnitCost;
				this.InventoryItem.LinkedSupplier.UpdateLastGRVCost(this.InventoryItem, 
														this.Warehouse, 
														(Supplier)this.Document.Account, 
														PurchaseOrderUnitCost, 
														this.Document.InvoiceDate);
				this.InventoryItem.Save();
			}
		}

		private void CalculateUnitSellingPrice()
		{
			// Purchase documents round unit prices as cost prices and other documents as selling
			// prices. The inclusive and exclusive caches are rounded independently of each other.
			record.fUnitPriceExcl = (this.Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceExcl) : Utils.InventorySellingPriceRound(unitSellingPriceExcl));
			record.fUnitPriceIncl = (this.Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceIncl) : Utils.InventorySellingPriceRound(unitSellingPriceIncl));
		}

		private void CalculateUnitSellingPriceForeign()
		{
			record.fUnitPriceExclForeign = (this.Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceExclForeign) : Utils.InventorySellingPriceRound(unitSellingPriceExclForeign));
			record.fUnitPriceInclForeign = (this.Document is PurchasesDocumentBase ? Utils.InventoryCostPriceRound(unitSellingPriceInclForeign) : Utils.InventorySellingPriceRound(unitSellingPriceInclForeign));
		}

		internal void ApplyDiscountMatrix()
		{
			// Runs only when the item, document and account are known and the line has no discount
			// yet, so an explicit discount is never replaced. It uses the supplier matrix for
			// purchase documents and the customer matrix otherwise, keyed by account and item
			// codes.
			if (InventoryItem != null && Document != null && Document.Account != null)
			{
				if (Utils.IsNullOrValue<double>(DiscountPercent, 0))
				{
					if (this.Document is PurchasesDocumentBase)
						DiscountPercent = SupplierDiscMatrix.ReturnPercentage(Document.Account.Code, InventoryItem.Code);
					else
						DiscountPercent = CustomerDiscMatrix.ReturnPercentage(Document.Account.Code, InventoryItem.Code);
				}
			}
		}

		internal void calculateTotalTax()
		{
			double finalTaxRate = 0;

			// With no tax type and no tax, both rounded and raw amounts are zeroed.
			if (TaxType == null && TotalTax == 0)
			{
				record.fQuantityLineTaxAmount = record.fQuantityLineTaxAmountForeign = totalTaxRaw = totalTaxForeignRaw = 0;
			}
			else
			{
				// In override mode, the rate is derived from the current amounts and also written
				// to the row.
				if (TaxOverride)
					record.fTaxRate = finalTaxRate = overrideTaxRate();
				else
					finalTaxRate = TaxType.Rate;

				CalculateUnitSellingPrice();

				// Inclusive lines extract tax from the discounted inclusive total: 2 at 115 with
				// no discount at 15 % gives 230 − 230 / 1.15 = 30, and at 100 % the whole amount
				// is tax. The exclusive prices are first refreshed from the inclusive ones; on
				// purchase documents only the foreign one is refreshed.
				if (TaxMode == TaxMode.Inclusive)
				{
					if (this.Document is PurchasesDocumentBase)
					{
						record.fUnitPriceExclForeign = Utils.InventoryCostPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, finalTaxRate));
					}
					else
					{
						record.fUnitPriceExcl = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPrice, finalTaxRate));
						record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, finalTaxRate));
					}
					double locTaxAmt = (Quantity * UnitSellingPrice) - Discount;

					record.fQuantityLineTaxAmount = finalTaxRate == 100 ? locTaxAmt : Utils.CurrencyRound(locTaxAmt - (locTaxAmt / (1 + (finalTaxRate / 100))));
					totalTaxRaw = finalTaxRate == 100 ? locTaxAmt : locTaxAmt - (locTaxAmt / (1 + (finalTaxRate / 100)));

					double foreignTaxAmt = (Quantity * UnitSellingPriceForeign) - DiscountForeign;

					record.fQuantityLineTaxAmountForeign = finalTaxRate == 100 ? foreignTaxAmt : Utils.CurrencyRound(foreignTaxAmt - (foreignTaxAmt / (1 + (finalTaxRate / 100))));
					totalTaxForeignRaw = finalTaxRate == 100 ? foreignTaxAmt : foreignTaxAmt - (foreignTaxAmt / (1 + (finalTaxRate / 100)));
				}
				else
				{
					// Exclusive lines apply the rate to the discounted total: 2 at 100 less 10 %
					// at 15 % gives 180 × 0.15 = 27. The foreign inclusive price is refreshed
					// first.
					if (this.Document is PurchasesDocumentBase)
						record.fUnitPriceInclForeign = Utils.InventoryCostPriceRound(Utils.AddTax(UnitSellingPriceForeign, finalTaxRate));
					else
						record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(UnitSellingPriceForeign, finalTaxRate));

					record.fQuantityLineTaxAmount = Utils.CurrencyRound(((Quantity * UnitSellingPrice) - Discount) * (finalTaxRate / 100));
					record.fQuantityLineTaxAmountForeign = Utils.CurrencyRound(((Quantity * UnitSellingPriceForeign) - DiscountForeign) * (finalTaxRate / 100));

					totalTaxRaw = ((Quantity * UnitSellingPrice) - Discount) * (finalTaxRate / 100);
					totalTaxForeignRaw = ((Quantity * UnitSellingPriceForeign) - DiscountForeign) * (finalTaxRate / 100);
				}
			}
			calculateTaxToProcess();
		}

		internal void calculateTaxToProcess()
		{
			// The to-process tax is the line tax scaled by ToProcess / Quantity, so 30 tax with 4
			// of 10 to process gives 12. The foreign amount is scaled from TotalTaxForeign only
			// while sellingPriceChangingForeign is set; otherwise it comes from the
			// TotalToProcessTax setter's conversion when that applies.
			if (TaxType == null || TotalTax == 0) record.fQtyToProcessLineTaxAmount = record.fQtyToProcessLineTaxAmountForeign = 0;
			else
			{
				if (Quantity == 0) record.fQtyToProcessLineTaxAmount = record.fQtyToProcessLineTaxAmountForeign = 0;
				else
				{
					TotalToProcessTax = Utils.CurrencyRound((ToProcess / Quantity) * TotalTax);

					if (sellingPriceChangingForeign)
						TotalToProcessTaxForeign = Utils.CurrencyRound((ToProcess / Quantity) * TotalTaxForeign);
				}
			}
		}

		internal double overrideTaxRate()
		{
			// Derives a rate from the stored amounts, rounded to the configured decimals.
			// Inclusive: a tax equal to the total gives 100 %; otherwise the rate is tax over net,
			// so 15 on 115 gives 15 / 100 = 15 %, using the undiscounted figures when there is a
			// discount. Exclusive: tax over quantity × unit price. A zero total gives 0.
			if (TaxMode == TaxMode.Inclusive)
			{
				if (TotalIncl != 0)
				{
					if (TotalIncl == TotalTax)
						return Utils.Round((TotalTax / TotalIncl) * 100, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else if (Discount != 0)
						return Utils.Round((TotalTaxBeforeDiscount * 100) / (TotalInclBeforeDiscount - TotalTaxBeforeDiscount), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else
						return Utils.Round((TotalTax * 100) / (TotalIncl - TotalTax), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
				}
				else return 0;
			}
			else
			{
				if (TotalExcl != 0)
				{
					if (Discount != 0)
						return Utils.Round((TotalTaxBeforeDiscount * 100) / (Quantity * UnitSellingPrice), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
					else
						return Utils.Round((TotalTax * 100) / (Quantity * UnitSellingPrice), Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
				}
				else return 0;
			}
		}

		/// <summary>
		/// When the account charges tax, the item's or ledger account's default for the document
		/// type is used. When it does not, the AR no-charge rate is used. With no document or
		/// account, or an unlisted type, the current tax type is returned.
		/// </summary>
		private TaxRate getDefaultDocumentTaxType()
		{
			if (document != null)
			{
				if (document.Account != null)
				{
					if (document.Account.ChargeTax)
					{
						switch (document.Type)
						{
							case DocumentType.CreditNote:
								if (this.Module == Module.Inventory)
									return new TaxRate(InventoryItem.DefaultCreditNoteTaxType.ID);
								else
									return GLAccount.DefaultCreditNoteTaxType;

							case DocumentType.GoodsReceivedVoucher:
							case DocumentType.PurchaseOrder:
								if (this.Module == Module.Inventory)
									return new TaxRate(InventoryItem.DefaultGoodsReceivedTaxType.ID);
								else
									return GLAccount.DefaultGoodsReceivedTaxType;

							case DocumentType.ReturnToSupplier:
								if (this.Module == Module.Inventory)
									return new TaxRate(InventoryItem.DefaultReturnToSupplierTaxType.ID);
								else
									return GLAccount.DefaultReturnToSupplierTaxType;

							case DocumentType.Invoice:
							case DocumentType.SalesOrder:
							case DocumentType.DeliveryNote:
								if (this.Module == Module.Inventory)
									return new TaxRate(InventoryItem.DefaultInvoicingTaxType.ID);
								else
									return GLAccount.DefaultInvoicingTaxType;

							default:
								break;
						}
					}
					else return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}

			return taxType;
		}

		private void Validate()
		{
			// The line must belong to a saved document and have an item or account. The document's
			// ID is then copied into the row.
			RecordBase.RejectNull(document, "Inventory document detail record has to be assigned to an inventory document before saving.");
			RecordBase.RejectFalse(document.IsSaved, "Inventory document detail record cannot be saved before the parent document is saved.");
			RecordBase.RejectNull(Account, "Inventory document detail record requires an item.");

			record.iInvoiceID = document.LongID;

			// Unless quantities were entered through the matrix, each line quantity must equal the
			// matching total over its line detail records; a mismatch throws with both values.
			if (!UseQtyMatrixEntry)
			{
				if (Quantity != LineDetail.TotalQuantity)
					throw new EvolutionException(string.Format("Line quantity of : {0} not equal to line detail total quantity of: {1}", Quantity, LineDetail.TotalQuantity));

				if (ToProcess != LineDetail.TotalToProcessQuantity)
					throw new EvolutionException(string.Format("Line to process quantity of : {0} not equal to line detail total to process quantity of: {1}", ToProcess, LineDetail.TotalToProcessQuantity));

				if (Reserved != LineDetail.TotalReservedQuantity)
					throw new EvolutionException(string.Format("Line quantity reserved of : {0} not equal to line detail total quantity reserved of: {1}", Reserved, LineDetail.TotalReservedQuantity));
				
				if (LastProcess != LineDetail.TotalLastProcessQuantity)
					throw new EvolutionException(string.Format("Line last process quantity of : {0} not equal to line detail total last process quantity of: {1}", LastProcess, LineDetail.TotalLastProcessQuantity));

				if (Processed != LineDetail.TotalProcessedQuantity)
					throw new EvolutionException(string.Format("Line processed quantity of : {0} not equal to line detail total processed quantity of: {1}", Processed, LineDetail.TotalProcessedQuantity));
			}
			validateFinancialLine();
		}

		private void ValidatePosting()
		{
			// Posting checks for stock lines. Warehouse items need a context belonging to this
			// item, serials being issued must be in stock in that warehouse, and multi-bin
			// warehouses need a bin for non-service items. Non-warehouse items drop any context.
			if (Module == Module.Inventory)
			{
				if (InventoryItem.IsWarehouseTracked)
				{
					if (WarehouseContext == null)
						throw new EvolutionException("Warehouse not specified for warehouse item '{0}'.", InventoryItem.Code);

					if (warehouseContext.InventoryItem.ID != this.InventoryItem.ID)
						throw new EvolutionException("Incorrect warehouse context specified.");
					
					if (InventoryItem.IsSerialTracked && stockMovement == InventoryOperation.Decrease)
					{
						foreach (SerialNumber sn in SerialNumbers)
						{
							if (!(sn.CurrentLocation == SerialNumberLocation.InStock))
								throw new EvolutionException("Serial number ({0}) within issuing warehouse ({1}) currently not in stock.",
									sn.Code, Warehouse.Code);

							if (!Warehouse.Equals(sn.CurrentAccount))
								throw new EvolutionException("Issuing warehouse ({0}) does not correspond to serial number's ({1}) current warehouse ({2}).", Warehouse, sn.Code, sn.CurrentAccount);
						}
					}

					if (!InventoryItem.IsServiceItem && Warehouse.AllowMultipleBins)
						RecordBase.RejectNull ( BinLocation, "Warehouse allow multiple bins, but no bin location was specified for inventory item '{0}'", InventoryItem.Code );
				}
				else if (warehouseContext != null)
					warehouseContext = null;

				// Applies to every serial-tracked item. Negative serial quantities are rejected,
				// and an item with a stocking unit needs a unit on the line.
				if (InventoryItem.IsSerialTracked && stockMovement == InventoryOperation.Decrease)
				{
					foreach (SerialNumber sn in SerialNumbers)
					{
						if (!(sn.CurrentLocation == SerialNumberLocation.InStock))
							throw new EvolutionException("Serial number ({0}) currently not in stock.", sn.Code);
					}
				}

				if (InventoryItem.IsSerialTracked && Quantity < 0)
					throw new NotImplementedException("Negative quantity on serial numbered items is not currently supported.");

				if (InventoryItem.StockingUnitID != 0 && UnitID == 0)
					throw new EvolutionException("Item '{0}' has a stocking unit defined but no unit has been set on the order detail record.  Processing aborted.", InventoryItem.Code);
			}
		}

		private void validateFinancialLine()
		{
			// Ledger lines must have a tax type before they can be saved.
			if (this.Module == Module.GL && GLAccount != null)
			{
				RecordBase.RejectNull(TaxType, string.Format("No Tax Type specified for ledger line. Account : '{0}'", GLAccount.Code));
			}
		}


		#region Attribute Functions
		/// <summary>
		/// Attribute quantities are entered on the single line detail, since the plain quantity
		/// setters refuse attribute items.
		/// </summary>
		public void SetAttributeQuantities(double quantity, double toProcess, double reserved, params AttributeTypeValue[] args)
		{
			LineDetail.Single.SetAttributeQuantities(quantity, toProcess, reserved, args);
		}

		[ComVisible(false)]
		public void SetAttributeQuantities(double quantity, double toProcess, double reserved, List<AttributeTypeValue> list)
		{
			LineDetail.Single.SetAttributeQuantities(quantity, toProcess, reserved, list);
		}

		public AttributeTxQuantityGroup ListAttributeQuantities()
		{
			return LineDetail.Single.ListAttributeQuantities();
		}

		public bool ValidateNegativeAttributeQuantities(out string[] arrayNegativeAttributes)
		{
			return LineDetail.Single.ValidateNegativeAttributeQuantities(out arrayNegativeAttributes);
		}
		#endregion

		#region Rounded Properties

		private double getForeignValueRounded(double value) { return Utils.CurrencyRound(getForeignValue(value)); }

		/// <summary>
		/// Converts a local amount with the document's exchange rate through Utils.ToCurrency.
		/// Without a document the value passes unchanged, so local and foreign amounts are equal
		/// until the line is attached. getLocalValue is the reverse.
		/// </summary>
		private double getForeignValue(double value)
		{
			if (document != null)
				return Utils.ToCurrency(value, (double)document.ExchangeRate);
			else
				return value;
		}

		private double getLocalValueRounded(double value) { return Utils.CurrencyRound(getLocalValue(value)); }

		private double getLocalValue(double value)
		{
			if (document != null)
				return Utils.FromCurrency(value, (double)document.ExchangeRate);
			else
				return value;
		}

		#endregion

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Lines with neither an item nor an account fall back to the base representation.
			if (InventoryItem == null && GLAccount == null)
				return base.ToString();
			else
				return string.Format("{0}: {1} @ {2}", Description, Quantity, UnitSellingPrice);
		}

		/// <summary>
		/// User fields are read and written by name through the row's field collection.
		/// </summary>
		public void SetUserField(string fieldName, object fieldValue) { UserFields[fieldName] = fieldValue; }

		public object GetUserField(string fieldName) { return UserFields[fieldName]; }

		private double CalcAdditionalCostForeignAmnt()
		{
			// Spreads the document's foreign additional-cost total by this line's share of the
			// local total. A line cost of 50 out of 200 local, against 20 foreign, gives 20 × 50 /
			// 200 = 5. Only purchase orders and returns to supplier supply these totals.
			if (Utils.IsNullOrValue<double>(TotalAdditionalCost, 0)) return 0;
			else
			{
				double TLoc = 0;
				double TFor = 0;

				if (Document != null)
				{
					switch (Document.Type)
					{
						case DocumentType.PurchaseOrder:
							TLoc = (document as PurchaseOrder).AdditionalCosts.TotalAmount;
							TFor = (document as PurchaseOrder).AdditionalCosts.TotalAmountForeign;
							break;

						case DocumentType.ReturnToSupplier:
							TLoc = (document as ReturnToSupplier).AdditionalCosts.TotalAmount;
							TFor = (document as ReturnToSupplier).AdditionalCosts.TotalAmountForeign;
							break;
					}

					return Utils.CurrencyRound(TFor * (TotalAdditionalCost / TLoc));
				}
				else return 0;
			}
		}
		#region Transaction Base Methods

		protected internal override void OnSave()
		{
			// The save runs in this order: unit cost, foreign cost and additional cost,
			// validation, warehouse and bin checks, attribute XML, prices, stored totals,
			// snapshot, row write, then line detail and serials. A document is required.
			RecordBase.RejectNull(document, "An inventory document detail record cannot be saved directly.");

			// Credit notes and purchase orders keep the cost already on the row. Sales orders with
			// an item take the item's current unit cost, and every other type stores zero.
			if (!(document.Type == DocumentType.CreditNote | document.Type == DocumentType.PurchaseOrder))
				if (InventoryItem != null && document.Type == DocumentType.SalesOrder)
					record.fUnitCost = InventoryItem.UnitCost;
				else
					record.fUnitCost = 0;

			record.fUnitCostForeign = getForeignValueRounded(record.fUnitCost);
			record.fAddCostForeign = CalcAdditionalCostForeignAmnt();

			Validate();

			//validate warehouse and stock item warehouse tracking
			if (Module == Module.Inventory)
				if (InventoryItem.IsWarehouseTracked)
				{
					// For warehouse items, the context's warehouse ID is written to the row only
					// here. Without a context, a previously stored ID is accepted.
					if (warehouseContext != null)
						record.iWarehouseID = WarehouseID;
					else
						if (record.iWarehouseID == 0)
							throw new EvolutionException(string.Format("No Warehouse specified for Warehouse Item '{0}'", InventoryItem != null ? InventoryItem.Code : string.Empty));

					if (Warehouse.AllowMultipleBins && LineDetail.Single.record.iStockBinLocationID == 0)
					{
						throw new EvolutionException(string.Format("No Bin Location specified for Warehouse '{0}'", Warehouse != null ? Warehouse.Code : string.Empty));
					}
				}

			if (InventoryItem != null && InventoryItem.IsAttribute)
			{
				LineDetail.Single.record.iAttributeGroupID = InventoryItem.AttributeGroupID;

				if (document.Type != DocumentType.SalesOrder && document.Type != DocumentType.PurchaseOrder)
				{
					// Outside sales and purchase orders, the attribute to-process and reserved
					// quantities are zeroed before the attribute XML is committed.
					LineDetail.Single.ZeroizeTransactionQty(new QuantityType[] { QuantityType.ToProcess, QuantityType.Reserved });
				}

				LineDetail.Single.CommitDetailXml();
			}
			else
			{
				LineDetail.Single.record.xAttribute = string.Empty;
			}

			// Makes sure the line detail belongs to this document and line before it is saved.
			if (!LineDetail.IsOwnerSet())
				LineDetail.SetDocumentLineDetail(document, this);

			// Re-assigning the price through its own setter re-runs rounding, currency sync and
			// tax against the final document.
			UnitSellingPrice = UnitSellingPrice;

			// With a tax type, the foreign inclusive and exclusive pair is rebuilt from the
			// foreign price in the line's tax mode.
			if (taxType != null)
			{
				if (taxMode == TaxMode.Inclusive)
				{
					record.fUnitPriceInclForeign = UnitSellingPriceForeign;


					record.fUnitPriceExclForeign = Utils.InventorySellingPriceRound(Utils.RemoveTax(UnitSellingPriceForeign, record.fTaxRate));
				}
				else
				{
					record.fUnitPriceExclForeign = UnitSellingPriceForeign;

					record.fUnitPriceInclForeign = Utils.InventorySellingPriceRound(Utils.AddTax(UnitSellingPriceForeign, taxType.Rate));
				}
			}

			// Every total is written from the computed properties, so the stored figures match
			// what the properties report at save time.
			record.fQuantityLineTotExcl = TotalExcl;
			record.fQuantityLineTotExclForeign = TotalExclForeign;
			record.fQuantityLineTaxAmount = TotalTax; ;
			record.fQuantityLineTaxAmountForeign = TotalTaxForeign;
			record.fQuantityLineTotIncl = TotalIncl;
			record.fQuantityLineTotInclForeign = TotalInclForeign;

			record.fQtyToProcessLineTotIncl = TotalToProcessIncl;
			record.fQtyToProcessLineTotExcl = TotalToProcessExcl;
			record.fQtyToProcessLineTotInclNoDisc = TotalToProcessInclBeforeDiscount;
			record.fQtyToProcessLineTotExclNoDisc = TotalToProcessExclBeforeDiscount;
			record.fQtyToProcessLineTaxAmountNoDisc = TotalToProcessTaxBeforeDiscount;

			record.fQuantityLineTotExclNoDisc = TotalExclBeforeDiscount;
			record.fQuantityLineTotExclNoDiscForeign = TotalExclBeforeDiscountForeign;
			record.fQuantityLineTaxAmountNoDisc = TotalTaxBeforeDiscount;
			record.fQuantityLineTaxAmountNoDiscForeign = TotalTaxBeforeDiscountForeign;
			record.fQuantityLineTotInclNoDisc = TotalInclBeforeDiscount;
			record.fQuantityLineTotInclNoDiscForeign = TotalInclBeforeDiscountForeign;

			// Snapshot for DeleteFinal: what is saved now is what a later deletion reverses. The
			// lot is read from the first line detail record.
			initQtyReserve = Reserved;
			initQtyOrder = Outstanding;
			if (this.InventoryItem != null)
			{
				initInventoryItemID = this.InventoryItem.ID;
				initWarehouseID = this.WarehouseID;
				initLotID = LineDetail[0].LotID;
				initBinLocationID = this.BinLocationID;
			}

			// A zero key inserts, which covers new, detached and copied lines; otherwise the row
			// is updated. The line detail and, for serial items, the serial numbers are saved
			// afterwards.
			if (record.idInvoiceLines == 0)
				record.Insert();
			else
				record.Update();

			lineDetail.Save();

			if (Module == Module.Inventory)
				if (InventoryItem.IsSerialTracked)
					serialNumbers.Save(this);

		}

		/// <summary>
		/// Lines with nothing to process return early after clearing last-process. Otherwise the
		/// posting checks, line detail processing and accumulation of processed totals run in turn,
		/// then ToProcess is reset to zero so the same quantity is not processed again. Attribute
		/// items finally move their to-process attribute quantities into processed and commit the
		/// XML.
		/// </summary>
		internal void Process(long archID)
		{
			if (ZeroToProcess()) return; 

			ValidatePosting();

			lineDetail.Process(archID);

			UpdateProcessed();

			SetToProcessValue(0);

			if (inventoryItem != null && inventoryItem.IsAttribute)
			{
				if (LineDetail != null)
					if (!LineDetail.IsEmpty())
					{
						LineDetail.Single.UpdateProcessedAttributes();
						LineDetail.Single.ZeroizeTransactionQty(new QuantityType[] { QuantityType.ToProcess });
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
			// This only removes the line from the document's detail collection; DeleteFinal is
			// what deletes the row and its serial numbers.
			if (document == null)
				throw new EvolutionException("An order detail record cannot be deleted unless it belongs to an order detail collection.");

			document.Detail.Remove(this);
		}

		public DataTable List(string criteria)
		{
			return null;
		}

		#endregion


		#region Properties

		public FieldCollection UserFields { get { return record.UserFields; } }

		public SerialNumberCollection SerialNumbers { get { return serialNumbers; } }

		internal OrderLineDetailCollection LineDetail { get { return lineDetail; } }

		#endregion

		#region IClone Members

		internal OrderDetail Clone()
		{
			// MemberwiseClone copies fields shallowly, so the row and the line detail collection
			// are cloned explicitly to give the copy its own.
			OrderDetail orderDetail = (OrderDetail)MemberwiseClone();
			orderDetail.record = (SyreTra.Internal.Database.DBInvoiceLines)record.Clone();
			orderDetail.lineDetail = (OrderLineDetailCollection)lineDetail.Clone();
			return orderDetail;
		}

		/// <summary>
		/// Creates a copy of the order detail line.
		/// </summary>
		/// <returns></returns>
		public OrderDetail _Copy()
		{
			// A copy starts unprocessed and detached, so it saves as a new row, and without a
			// document. The overload lets the caller keep the serial numbers.
			OrderDetail orderDetail = Clone();
			orderDetail.ResetProcessed();
			orderDetail.Detach(true);
			orderDetail.document = null;
			return orderDetail;
		}

		public OrderDetail _Copy(bool clearSerialNumbers)
		{
			OrderDetail orderDetail = Clone();
			orderDetail.ResetProcessed();
			orderDetail.Detach(clearSerialNumbers);
			orderDetail.document = null;
			return orderDetail;
		}


		#endregion


		#region GL Postings

		internal event TransactionBase.GLPostingEventHandler GLDebitPosting;
		internal event TransactionBase.GLPostingEventHandler GLCreditPosting;

		private void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (GLDebitPosting != null) GLDebitPosting(sender, e);
		}

		private void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (GLCreditPosting != null) GLCreditPosting(sender, e);
		}

		#endregion

		#region virtual methods

		internal virtual void BeforeAddLineDetail(OrderLineDetail lineDetail, System.ComponentModel.CancelEventArgs e) { }

		#endregion

	}
}
