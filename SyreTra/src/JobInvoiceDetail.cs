/*
 * Holds one job invoice line in a database record and keeps its linked objects and money fields
 * consistent as properties change. Assigning an account sets the source type, then pulls in the
 * unit, the cost, the description and a default sales tax rate. Warehouse, bin and lot setters
 * require the inventory item first, and the bin also requires the warehouse. Linked objects are
 * cached in private fields and rebuilt from the record's IDs when first read. SetJob must run
 * before Save, which derives the inclusive unit price and the signed line totals and then writes
 * the row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// A detail line for a given invoice.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class JobInvoiceDetail
	{
		/// <summary>
		/// The transaction kind, ie. Addition or Removal
		/// </summary>
		internal enum TransactionKind : int
		{
			/// <summary>
			/// Denotes somehting being removed from inventory, unit price is now a cost
			/// </summary>
			Removal = 0,
			/// <summary>
			/// Denotes something being added to inventory, unit price is now a selling amount
			/// </summary>
			Addition = 1,
		};

		/// <summary>
		/// The transaction source type, ie. Inventory, Purchase, Ledger
		/// </summary>
		internal enum TransactionSource : int
		{
			/// <summary>
			/// Inventory source type
			/// </summary>
			Inventory= 0,
			/// <summary>
			/// Payables source type
			/// </summary>
			Payables = 1,
			/// <summary>
			/// A direct ledger account type
			/// </summary>
			Ledger = 2,
			/// <summary>
			/// A direct wage type
			/// </summary>
			Payroll = 3,
		};

		/// <summary>
		/// Lazily filled caches for the objects whose IDs live in the record. Each getter rebuilds
		/// its object from the stored ID on first read, so loaded lines need no extra setup.
		/// </summary>
		private AccountBase     account;
		/// <summary>
		/// The sales and purchases rates are both read from and written to the same
		/// record.iTaxTypeID, so setting one changes the ID the other loads from.
		/// </summary>
		private TaxRate         salesTaxType;		// Assume sales at start
		private TaxRate         purchasesTaxType;	// Assume purchases at start
		private JobTransactionCode    tranType;
		private WarehouseContext    warehouseContext;
		private InventoryBin    bin;
		private BinLocationContext binLocationContext;
		private JobInvoice      jobInvoice;
		private Unit            unit;
		private Lot             lot;
		private Project			project;
		private SalesRepresentative salesRep;

		/// <summary>
		/// Are we loading this invoice?
		/// </summary>
		internal bool IsLoading { get; set; }


		/// <summary>
		/// The database record for this invoice line
		/// </summary>
		internal DBJCInvoiceLines record = new DBJCInvoiceLines();

		/// <summary>
		/// Constructor to create a new invoice line
		/// </summary>
		internal JobInvoiceDetail()
		{
			// Only new lines get the defaults; loaded lines keep the values read from the
			// database.
			Initialise();
		}

		/// <summary>
		/// Constructor to load an existing invoice line
		/// </summary>
		/// <param name="id">The id of the invoice line</param>
		internal JobInvoiceDetail(int id)
		{
			// Loaded lines skip Initialise, so the exchange rate and commission flag come from the
			// stored row.
			record.Get(id);
		}

		/// <summary>
		/// Constructor to load an existing invoice line
		/// </summary>
		/// <param name="id">The id of the invoice line</param>
		internal JobInvoiceDetail(long id)
		{
			record.Get(id);
		}

		/// <summary>
		/// The internal ID value for the invoice line
		/// </summary>
		internal int ID
		{
			get { return Utils.TransitionIntDownCast(record.idJCInvoiceLines); }
		}

		/// <summary>
		/// The internal ID value for the invoice line
		/// </summary>
		internal long LongID
		{
			get { return record.idJCInvoiceLines; }
		}

		/// <summary>
		/// Get/Set the account associated with this invoice line.  This can be an inventory item, supplier, GL account or employee account
		/// </summary>
		internal AccountBase Account
		{
			get
			{
				// The object is built once from whichever ID matches Source; an ID of zero leaves
				// the result null.
				if (account == null)
				{
					switch (Source)
					{
						case TransactionSource.Inventory:
							if (record.iStockID > 0) account = new InventoryItem(record.iStockID);
							break;
						case TransactionSource.Payables:
							if (record.iSupplierID > 0) account = new Supplier(record.iSupplierID);
							break;
						case TransactionSource.Ledger:
							if (record.iLedgerID > 0) account = new GLAccount(record.iLedgerID);
							break;
						case TransactionSource.Payroll:
							if (record.iEmployeeId > 0) account = new Worker(record.iEmployeeId);
							break;
					}
				}

				return account;
			}
			set
			{
				// An account is being set
				if (value == null)
				{
					record.iEmployeeId = record.iStockID = record.iSupplierID = record.iLedgerID = record.iSource = 0;
					account = null;
				}
				else
				{
					if (RecordBase.AreEqual(account, value)) return;	// No change

					// All four source links and the source type are zeroed, so after assignment
					// only the ID for the new account's type is left set.
					record.iEmployeeId = record.iStockID = record.iSupplierID = record.iLedgerID = record.iSource = 0;
					account = value;

					// A description the caller already set is kept; only an empty one takes the
					// account's description.
					if (string.IsNullOrEmpty(Description))
						Description = value.Description;

					if (value is InventoryItem)
					{
						InventoryItem ivt=(InventoryItem) value;
						record.iStockID = value.ID;
						// The commission flag is copied from the item, replacing the default of
						// true set in Initialise.
						record.bChargeCom = ((InventoryItem) account).IsCommissionable;

						Source = TransactionSource.Inventory;

						// Dropping the cached context makes the WarehouseContext getter below
						// rebuild it for the new item from the stored warehouse ID, so the cost is
						// read for the right item.
						warehouseContext = null;

						if (ivt.StockingUnit == null)
						{
							// A line unit without an item stocking unit has nothing to convert
							// against, so the mismatch is rejected.
							if (Unit != null) throw new EvolutionException("Item '{0}' has no base unit configured; yet, job detail record specifies unit '{1}'",InventoryItem.Code,Unit.Code);
						} else {
							record.iUnitsOfMeasureStockingID = ivt.StockingUnitID;

							if (Unit == null)
							{
								// With no unit chosen, the item's default selling unit is used, or
								// its stocking unit if there is none.
								SetDefaultUnit();
							} else {
								validateUnit(Unit);		// Force a re-validation of the conversion path with the new item
							}
						}

						// The cost comes from the item in the current warehouse and goes through
						// unitCostPrice, which also recalculates the purchases tax.
						unitCostPrice = ivt.GetItemUnitCost(WarehouseContext);
					}
					else if (value is Supplier)
					{
						record.iSupplierID = value.ID;

						Source = TransactionSource.Payables;
                    }
					else if (value is GLAccount)
					{
						record.iLedgerID = value.ID;
						
						Source = TransactionSource.Ledger;
						
					}
					else if (value is Worker)
					{
						record.iEmployeeId = value.ID;
						Source = TransactionSource.Payroll;
						// Worker lines take both the cost and the selling price from the worker.
						// Source was set just above, which forces the quantity to 1, so the line
						// total equals the billable rate.
						unitCostPrice = ((Worker) value).WorkerCost;
						UnitSellingPrice = ((Worker) value).BillableRate;
					}
					else throw new EvolutionException("Invalid account type for job detail account specified.  Valid types are: inventory item, AP account, Worker and GL account");

					// A default sales rate is chosen only when none is set, so a rate from SetJob
					// or the transaction code survives a change of account.
					if (SalesTaxRate == null)
                        SalesTaxRate = getDefaultTaxType();


                    
					if(record.cDescription.Length == 0)
					{
						record.cDescription = value.Description ;					
					}
						
				}
			}
		}

		/// <summary>
		/// Get/Set an inventory item for this detail line
		/// </summary>
		internal InventoryItem InventoryItem
		{
			get { return Account as InventoryItem; }
			set { Account = value; }
		}

		/// <summary>
		/// Get/Set the Inventory Item by its internal ID
		/// </summary>
		internal int InventoryItemID
		{
			get { return record.iStockID; }
			// Setting the same ID again is ignored; a different ID loads the item and goes through
			// the Account setter with all its side effects.
			set { if (value != InventoryItemID) InventoryItem = new InventoryItem(value); }
		}

		/// <summary>
		/// Get/Set the Inventory bin location by its internal ID
		/// </summary>
		internal int BinLocationID
		{
			get
			{
				if (bin == null)
				{
					// The bin is resolved through the bin location context, which exists only once
					// item, warehouse and bin are all known.
					if (record.iStockBinLocationID > 0)
						bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
				}

				return bin != null ? bin.ID : 0;
			}

			set
			{
				if (InventoryItem == null || Warehouse == null) 
					throw new EvolutionException("Cannot set the bin location on a job detail record before specifying the inventory item and the warehouse.");

				// A new bin object is made only when the ID differs from the cached bin's ID.
				if (bin == null || value != bin.ID) bin = new InventoryBin(value);
			}
		}

		/// <summary>
		/// Get/Set the Inventory bin location
		/// </summary>
		internal InventoryBin BinLocation
		{
			get
			{
				if (bin == null)
				{
					if (record.iStockBinLocationID > 0)
						bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
				}

				return bin;
			}

			set
			{
				// Only inventory lines may carry a bin. Clearing it to null is allowed on any
				// line, but a non-null bin on another source throws.
				if (Source == TransactionSource.Inventory)
				{
					if (Warehouse != null && RecordBase.AreEqual(Warehouse, value)) return;    // No change.
					if (BinLocation != null && RecordBase.AreEqual(BinLocation, value)) return;    // No change.

					// Reset binLocation?
					if (value == null)
					{
						record.iStockBinLocationID = 0;
						bin = null;
						binLocationContext = null;
					}
					else
					{
						if (InventoryItem == null || Warehouse == null) 
							throw new EvolutionException("Cannot set the bin location on a detail record before specifying the inventory item and the warehouse.");

						// The bin must already be saved and belong to the local branch before it
						// is linked.
						RecordBase.RejectUnsaved(value);
						BranchedRecordBase.ValidateBranchIsLocal(value);

						// First merge the bin
						record.iStockBinLocationID = BinLocationContext.ReturnStockBinLocation(InventoryItem, Warehouse, value).ID;

						// Aassign the warehouse
						bin = value;
						binLocationContext = null;
					}
				}
				else if (value != null)
					throw new EvolutionException("Cannot set a bin location on a non-Inventory job detail line.");
			}
		}

		/// <summary>
		/// Obtain the bin location context
		/// </summary>
		internal BinLocationContext BinLocationContext
		{
			get
			{
				if (binLocationContext == null)
				{
					// All three of item, warehouse and bin are needed; if any is missing this
					// stays null and Save stores a bin location ID of 0.
					if (InventoryItem != null && Warehouse != null && BinLocation != null)
						binLocationContext = BinLocationContext.ReturnStockBinLocation(InventoryItem, Warehouse, BinLocation);
				}

				return binLocationContext;
			}
		}

		/// <summary>
		/// Does this line have a database record associated with it?
		/// </summary>
		internal bool IsSaved
		{
			// A zero ID means no row exists yet. Detach resets the ID to zero to reach that state.
			get { return LongID > 0; }
		}

		/// <summary>
		/// Get/Set the worker on this detail line
		/// </summary>
		internal Worker Worker
		{
			get { return Account as Worker; }
			set { Account = value; }
		}

		/// <summary>
		/// Get/Set the Worker ID
		/// </summary>
		internal int WorkerID
		{
			get { return record.iEmployeeId; }
			set { if (value != WorkerID) Worker = new Worker(value); }
		}


		/// <summary>
		/// User definable fields. Leave empty if not required
		/// </summary>
		internal FieldCollection UserFields
		{
			get { return record.UserFields; }
		}

		/// <summary>
		/// Find a specific invoice line based on a given criteria
		/// </summary>
		/// <param name="criteria">The criteria to use to find the entry</param>
		/// <returns>The internal ID of the found entry.</returns>
		internal static long Find(string criteria)
		{
			// Returns the ID of the row matching the criteria, as given by DBJCInvoiceLines.GetID.
			return DBJCInvoiceLines.GetID(criteria);
		}

		/// <summary>
		/// Get/Set the invoice line description
		/// </summary>
		internal string Description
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
		/// Set the detail default unit
		/// </summary>
		internal void SetDefaultUnit()
		{
			// Only acts for an inventory item that has a stocking unit and only when no unit is
			// set, so an explicit unit is never overwritten.
			if (InventoryItem != null && InventoryItem.StockingUnit!=null && Unit == null)
			{
				Unit = InventoryItem.DefaultSellingUnit;
				if (Unit == null) Unit = InventoryItem.StockingUnit;
			}
		}
		/// <summary>
		/// Save the invoice line
		/// </summary>
		internal void Save()
		{
			if (IsSaved)
			{
				return;
			}

			// SetJob must have been called first, because jobInvoice supplies the owning job's ID.
			record.iJobNumID = jobInvoice.ID;

			// Check for custom context.not null then has bin 
			record.iStockBinLocationID = (BinLocationContext != null ? BinLocationContext.ID : 0);

			// With no rate or a zero rate the inclusive price equals the exclusive price. For
			// example, an exclusive price of 100 at 15% gives 100 × 1.15 = 115 before currency
			// rounding.
			if (SalesTaxRate == null || SalesTaxRate.Rate == 0)
				record.fUnitPriceInclForeign = record.fUnitPriceIncl = record.fUnitPriceExcl;
			else
				record.fUnitPriceInclForeign = record.fUnitPriceIncl = (double) Utils.CurrencyRound(record.fUnitPriceExcl*(1+SalesTaxRate.Rate/100));

			// Quantity is already negative on removals, so multiplying by the rectifier stores
			// positive totals. For example, a quantity of -3 at 10 gives -30 × -1 = 30.
			record.fLineTotExclForeign = record.fLineTotExcl = SalesTotalExcl*internRectifier;
			record.fLineTotTaxAmountForeign = record.fLineTotTaxAmount = SalesTotalTax*internRectifier;
			record.fLineTotInclForeign = record.fLineTotIncl = SalesTotalIncl*internRectifier;

			record.xAttribute = string.Empty;

			if (LongID == 0)
			{
				record.Insert();
			}
			else
				record.Update();
		}

		private TaxRate getDefaultTaxType()
		{
			// Uses the customer's default rate when it charges tax and has one, and the no-charge
			// rate when it does not charge tax.
			if (jobInvoice != null)
			{
				// If debtor type does not charge VAT then make sure the Mark this line as no charge
				if (jobInvoice.Account != null)
				if (jobInvoice.Account.ChargeTax)
				{
					if (jobInvoice.Account.DefaultTaxRateID > 0)
						return jobInvoice.Account.DefaultTaxRate;
				}
				else return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
			}

			// No charge VAT, so fall back to the default rate for the given transaction kind, else fall back to No charge
			if (Kind == TransactionKind.Addition) return new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
			else return new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
		}

		/// <summary>
		/// Read only property - Total excl = quantity x unit price - discount
		/// </summary>
		internal double SalesTotalExcl
		{
			get
			{
				// Discount is derived from the same quantity and price. For example, a quantity of
				// 2 at 50 with 10% discount gives 100 - 10 = 90.
				return Utils.CurrencyRound(Quantity * UnitSellingPrice  - Discount);
			}
		}

		/// <summary>
		/// Read only property - Total tax = Total excl x tax rat
		/// </summary>
		internal double SalesTotalTax
		{
			get
			{
				// A missing or zero rate gives no tax at all.
				if (SalesTaxRate == null || SalesTaxRate.Rate == 0) return 0;
				
				// Recomputes the unrounded net value rather than using SalesTotalExcl. At 15%, the
				// 90 from the example above gives 13.5.
				return Utils.CurrencyRound((Quantity * UnitSellingPrice - Discount)* SalesTaxRate.Rate / 100);
			}
		}

		/// <summary>
		/// Read only property - Total incl = Total excl + Total tax
		/// </summary>
		internal double SalesTotalIncl
		{
			get
			{
				// Sum of the two separately rounded parts, for example 90 + 13.5 = 103.5.
				return SalesTotalExcl + SalesTotalTax;
			}
		}

	
		/// <summary>
		/// Read only property - TotalTax = TotalCostExcl x tax rate
		/// </summary>
		internal double PurchasesTotalTax
		{
			get
			{
				if (PurchasesTaxRate == null || PurchasesTaxRate.Rate == 0) return 0;

				// For example, a quantity of 2 at a cost of 40 gives 80, and at 15% the tax is 12.
				return Utils.CurrencyRound(TotalCost * PurchasesTaxRate.Rate / 100);
			}
		}
		/// <summary>
		/// Read only property - TotalCost = quantity x unit cost price
		/// </summary>
		internal double TotalCost
		{
			get
			{
				// Uses the cost converted to the line's unit and is not rounded.
				return Quantity * UnitCostPrice;
			}
		}

		/// <summary>
		/// Read only property - this is only for once off
		/// </summary>
		internal double InvoiceTotalExcl
		{
			// These match the signed totals that Save writes to the record.
			get { return SalesTotalExcl * internRectifier; }
		}

		/// <summary>
		/// Read only property - this is only for once off
		/// </summary>
		internal double InvoiceTotalTax
		{
			get { return SalesTotalTax * internRectifier; }
		}

		/// <summary>
		/// Read only property - this is only for once off
		/// </summary>
		internal double InvoiceTotalIncl
		{
			get { return SalesTotalIncl * internRectifier; }
		}

		/// <summary>
		/// Return a list off all invoice detail lines, filtered with criteria
		/// </summary>
		internal static DataTable List(string criteria)
		{
			return DBJCInvoiceLines.List("",criteria);
		}

		/// <summary>
		/// GetSet JobLineID, the line ID of the joined job line, if any
		/// </summary>
		internal long JobLineID
		{
			get { return record.iJCTxLinesID; }
			set { record.iJCTxLinesID = value; }
		}

		/// <summary>
		/// Return the transaction kind for this transaction
		/// </summary>
		internal TransactionKind Kind
		{
			// The kind is stored only as the bAdded flag that the Quantity setter maintains.
			get { return record.bAdded ? TransactionKind.Addition : TransactionKind.Removal; }
		}


		/// <summary>
		/// Get/Set the quanity on this line.  Negative values included returns.
		/// </summary>
		internal double Quantity
		{
			get	
			{
				// The record keeps the size of the quantity, and the sign comes back from the
				// kind.
				if (Kind==TransactionKind.Addition) return record.fQuantity; else return -record.fQuantity;
			}

			set
			{
				// Zero counts as an addition. Setting -3 stores fQuantity 3 with bAdded false, and
				// the getter then returns -3.
				if (value >= 0)
				{
					record.bAdded = true;
					record.fQuantity = value;
				} else {
					record.bAdded = false;
					record.fQuantity = -value;
				}
			}
		}

		/// <summary>
		/// Get/Set the quantity expressed in stocking units
		/// </summary>
		internal double StockingUnitQuantity
		{
			get
			{
				if (InventoryItem!=null && InventoryItem.StockingUnit!=null && Unit != null)
					return Unit.Conversions.ConvertTo(InventoryItem.StockingUnit, Quantity);
				else return Quantity;
			}
			set
			{
				if (InventoryItem!=null && InventoryItem.StockingUnit!=null  && Unit != null)
					Quantity = Unit.Conversions.ConvertFrom(InventoryItem.StockingUnit, value);
				else Quantity = value;
			}
		}

		/// <summary>
		/// For +/- records
		/// </summary>
		private double internRectifier
		{
			get
			{
				// Gives 1 for additions and -1 for removals, so the sign of a signed quantity can
				// be undone.
				if (Kind == TransactionKind.Addition) return 1; else return -1;
			}
		}

		/// <summary>
		/// Get/Set the discount percent
		/// </summary>
		internal double DiscountPercent
		{
			// The discount is stored as a percentage, and the amount is always derived from it.
			get { return record.fLineDiscount; }
			set { record.fLineDiscount = value; }
		}

		/// <summary>
		/// Get/Set the discount amount
		/// </summary>
		internal double Discount
		{
			get
			{
				// For example, 4 × 25 × 10 / 100 = 10.
				return Quantity * UnitSellingPrice * DiscountPercent / 100;
			}
			set
			{
				if (value < 0) throw new EvolutionException("Discount amount cannot be negative");
				if (value > Quantity * UnitSellingPrice) throw new EvolutionException("Discount amount cannot exceed nett value");

				// Zero is handled apart so a zero line value causes no division by zero. Otherwise
				// the amount becomes a percentage, so a discount of 10 on 4 × 25 = 100 stores 10%.
				if (value == 0) record.fLineDiscount = 0; else record.fLineDiscount = (value / (Quantity * UnitSellingPrice)) * 100;
			}
		}

		/// <summary>
		/// Get/Set the unit of measure for this detail line
		/// </summary>
		internal Unit Unit
		{
			get
			{
				if (unit == null)
					if (record.iUnitsOfMeasureID > 0) unit = new Unit(record.iUnitsOfMeasureID);
				return unit;
			}
			set
			{
				// Must run before the null check: an unsaved unit is rejected, and the clearing
				// branch below then handles null.
				RecordBase.RejectUnsaved(value);

				if (value == null)
				{
					// Clearing the unit also clears its category ID so the two stay paired.
					record.iUnitsOfMeasureID = 0;
					record.iUnitsOfMeasureCategoryID = 0;
				} else {
					if (InventoryItem != null)
					{
						// Checked only for inventory lines, because only an item has a stocking
						// unit to convert against.
						validateUnit(value);
					}

					record.iUnitsOfMeasureID = value.ID;
					record.iUnitsOfMeasureCategoryID = value.CategoryID;
				}

				unit = value;
			}
		}

		/// <summary>
		/// Validate if the detail lines unit or its stocking unit has a conversion path on the specified unit
		/// </summary>
		/// <param name="value"></param>
		private void validateUnit(Unit value)
		{
			// An item without a stocking unit cannot take any line unit.
			RecordBase.RejectNull(InventoryItem.StockingUnit, "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.",InventoryItem.Code);
			// Only the lookup of a conversion path from the stocking unit matters here; its result
			// is not kept.
			UnitConversion conversion = InventoryItem.StockingUnit.Conversions[value];
		}

		/// <summary>
		/// Get/Set the unit by its internal ID
		/// </summary>
		internal int UnitID
		{
			get { return record.iUnitsOfMeasureID; }
			set
			{
				if (value != record.iUnitsOfMeasureID)
				{
					// Dropping the cached unit makes the getter load the new ID. Unlike the Unit
					// setter, this runs no validation and leaves the category ID unchanged.
					record.iUnitsOfMeasureID = value;
					unit = null;
				}
			}
		}

		/// <summary>
		/// Get/Set the lot for this detail line
		/// </summary>
		internal Lot Lot
		{
			get
			{
				if (lot == null)
				{
					if (record.iLotID > 0) lot = new Lot(record.iLotID);
				}
				return lot;
			}
			set
			{
				if (value == null)
				{
					record.iLotID = 0;
				}
				else
				{
					// A lot with no item is looked up under the line's item, when one is set.
					if (value.InventoryItemID == 0)
					{
						if (InventoryItemID > 0) value.FindExisting(InventoryItemID);
					} else {
						if (InventoryItemID > 0)
						{
							// A lot tied to another item is rejected.
							if (value.InventoryItemID != InventoryItemID) throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'",value.Code, value.InventoryItem.Code, InventoryItem.Code);
						} else {
							// A line with no item adopts the lot's item, which runs the Account
							// setter.
							InventoryItemID = value.InventoryItemID;
						}
					}
					
					record.iLotID = value.ID;
				}

				lot = value;
			}
		}

		/// <summary>
		/// Get/Set the lot by its internal ID
		/// </summary>
		internal int LotID
		{
			get { return record.iLotID; }
			set
			{
				if (value != record.iLotID)
				{
					// Clearing the cache makes the Lot getter load the new ID on next read.
					record.iLotID = value;
					lot = null;
				}
			}
		}


		/// <summary>
		/// Get/Set the project object for this job's detail line.
		/// </summary>
		internal Project Project
		{
			get
			{
				if (project == null)
				{
					if (record.iLineProjectID > 0) project = new Project(record.iLineProjectID);
					else throw new EvolutionException("The project cannot be retrieved since neither the project nor the project ID had been set.");
				}
				
				return project;
			}
			set
			{
				RecordBase.RejectUnsaved(value);

				if (value == null) record.iLineProjectID = 0; else record.iLineProjectID = value.ID;
				project = value;
			}
		}

		/// <summary>
		/// Get/Set the project by its internal ID
		/// </summary>
		internal int ProjectID
		{
			get { return record.iLineProjectID; }
			set
			{
				record.iLineProjectID = value;
			}
		}


		/// <summary>
		/// Get/Set the SalesRepresentative object for this job's detail line.
		/// </summary>
		internal SalesRepresentative SalesRepresentative
		{
			get
			{
				// Also reloads when the cached rep's ID differs from the record, such as after
				// SalesRepresentativeID was set directly.
				if (salesRep == null || salesRep != null && salesRep.ID != SalesRepresentativeID)
				{
					if (record.iLineRepID > 0) salesRep = new SalesRepresentative(record.iLineRepID);
					else throw new EvolutionException("The sales representative cannot be retrieved since neither the sales representative nor the sales representative ID had been set.");
				}
				
				return salesRep;
			}
			set
			{
				RecordBase.RejectUnsaved(value);

				if (value == null) record.iLineRepID = 0; else record.iLineRepID = value.ID;
				salesRep = value;
			}
		}

		/// <summary>
		/// Get/Set the sales representative by its internal ID
		/// </summary>
		internal int SalesRepresentativeID
		{
			get { return record.iLineRepID; }
			set
			{
				record.iLineRepID = value;
			}
		}

		/// <summary>
		/// Get/Set the warehouse data for the detail line
		/// </summary>
		[Obsolete("Use WarehouseContext instead.")]
		internal WarehouseContext WarehouseData
		{
			get { return WarehouseContext; }
			set { WarehouseContext = value; }
		}

		/// <summary>
		/// Get/Set the warehouse context for this detail line.  Shortcut for WarehouseData
		/// </summary>
		internal WarehouseContext WarehouseContext
		{
			get
			{
				if (warehouseContext == null)
				{
					// Built from the stored warehouse ID and the line's inventory item.
					if (record.iWarehouseID > 0) warehouseContext = new WarehouseContext(InventoryItem, record.iWarehouseID);
				}

				return warehouseContext;
			}
			set
			{
				warehouseContext = value;
				// Keeps the stored warehouse ID in step with the context, using 0 for none.
				record.iWarehouseID = warehouseContext == null ? 0 : warehouseContext.Warehouse.ID;
				// Warehouse costs can differ, so the cost and its purchases tax are refreshed for
				// the new warehouse.
				if (InventoryItem != null) unitCostPrice = InventoryItem.GetItemUnitCost(warehouseContext);
			}
		}

		/// <summary>
		/// Get/Set the warehouse for this job's detail line
		/// </summary>
		internal Warehouse Warehouse
		{
			get
			{
				if (warehouseContext == null) return null;
				else return warehouseContext.Warehouse;
			}
			set
			{
				// Assigning the same warehouse again does nothing, so the unit cost is not
				// re-read.
				if (warehouseContext != null && RecordBase.AreEqual(warehouseContext.Warehouse, value)) return;	// No real change

				if (value == null)
					WarehouseContext = null;
				else
				{
					if (InventoryItem == null) 
						throw new EvolutionException("Cannot set the warehouse on a job detail record before specifying the inventory item.");

					// The context comes from the item's own warehouse list, which is why the item
					// must be set first.
					WarehouseContext = InventoryItem.WarehouseContexts[value];
				}
			}
		}

		/// <summary>
		/// Get the internal ID of the warehouse for this detail line
		/// </summary>
		internal int WarehouseID
		{
			get
			{
				if (WarehouseContext == null) return 0;
				else
					return WarehouseContext.Warehouse.ID;
			}
		}

		/// <summary>
		/// Get/Set the unit selling price for this detail line
		/// </summary>
		internal double UnitSellingPrice
		{
			get { return record.fUnitPriceExcl; }
			set 
			{
				// Negative prices are rejected; returns are shown by a negative quantity, not a
				// negative price.
				if (value < 0) throw new EvolutionException("Unit price cannot be a negative amount.");

				// The home and foreign prices are kept equal, in line with the exchange rate of 1
				// set in Initialise.
				record.fUnitPriceExcl = record.fUnitPriceExclForeign = value;
			}
		}

		/// <summary>
		/// Get/Set the transaction code for the detail line
		/// </summary>
		internal JobTransactionCode TransactionCode
		{
			get
			{
				if (tranType == null)
				{
					if (record.iJobTxTpID > 0) tranType = new JobTransactionCode(record.iJobTxTpID);
				}

				return tranType;
			}
			set
			{
				tranType = value;

				// Both rates write the same tax type ID, so the costing tax type wins whenever it
				// is set.
				if (tranType.SalesTaxTypeID > 0) record.iTaxTypeID = tranType.SalesTaxTypeID;
				if (tranType.CostingTaxTypeID > 0) record.iTaxTypeID = tranType.CostingTaxTypeID;
				record.iJobTxTpID = tranType.ID;

				// Sales tax is calculated last, so its rate and tax amount are what stay in the
				// shared record fields.
				calculatePurchasesTax();
				calculateSalesTax();
			}
		}
	
		/// <summary>
		/// Calculate the purchases tax based on the line total cost amount
		/// </summary>
		private void calculatePurchasesTax()
		{
			// With no rate, the stored rate and the tax amount both become 0.
			if (PurchasesTaxRate == null) record.fTaxRate = 0;
			else record.fTaxRate = PurchasesTaxRate.Rate;

			// Writes the same tax fields that calculateSalesTax uses, so whichever of the two runs
			// last decides the stored values.
			record.fLineTotTaxAmount = record.fLineTotTaxAmountForeign = TotalCost * (record.fTaxRate / 100);
		}

		/// <summary>
		/// Calculate the sales tax based on the line excluding total amount
		/// </summary>
		private void calculateSalesTax()
		{
			if (SalesTaxRate == null) record.fTaxRate = 0;
			else record.fTaxRate = SalesTaxRate.Rate;

			// The tax is computed from the rounded exclusive total and is not rounded itself. Save
			// later overwrites it with the rounded SalesTotalTax.
			record.fLineTotTaxAmount = record.fLineTotTaxAmountForeign = SalesTotalExcl * (record.fTaxRate / 100);
		}

		/// <summary>
		/// Get/Set the Detail reference line
		/// </summary>
		internal string Reference
		{
			get { return record.cReference; }
			set { record.cReference = value; }
		}

		/// <summary>
		/// Get/Set the unit cost for the detail line, in the current unit of measure
		/// </summary>
		internal double UnitCostPrice
		{
			get 
			{
				// The cost is stored in stocking unit terms and converted to the line's unit here
				// when item, stocking unit and unit are all known.
				if (Unit != null && InventoryItem != null && InventoryItem.StockingUnit != null)
					return Unit.Conversions.ConvertTo(InventoryItem.StockingUnit, unitCostPrice);
				else return unitCostPrice;
			}
			set 
			{
				// An inventory line's cost comes from the item and warehouse. Writing the current
				// value is allowed, but any other value throws.
				if (Source == TransactionSource.Inventory && record.fUnitCost != value) 
				{
					throw new EvolutionException("Altering of unit cost prices on job detail records is currently not supported.");
				}

				// This is only valid for lines with a source that are not `Inventory`
				if ((Source == TransactionSource.Payables || Source == TransactionSource.Ledger || Source == TransactionSource.Payroll) &&
					record.fUnitCost != value)
				{
					// Other sources store the given cost directly, and unitCostPrice then
					// recalculates the purchases tax.
					unitCostPrice = value;
				}
			}
		}

		/// <summary>
		/// Get/Set the Unit cost price in stocking unit terms
		/// </summary>
		internal double unitCostPrice
		{
			get { return record.fUnitCost; }
			set
			{
				// Every change of cost recalculates the purchases tax, so cost and tax stay in
				// step.
				if (value < 0) throw new EvolutionException("Unit cost cannot be a negative amount.");

				record.fUnitCost = value;
				calculatePurchasesTax();
			}
		}

		/// <summary>
		/// Get/Set the source type for this job detail line
		/// </summary>
		internal TransactionSource Source
		{
			get { return (TransactionSource) record.iSource; }
			set
			{
				// Account lines always carry a quantity of 1, and setting it also marks the line
				// as an addition.
				record.iSource = (int)value;

				// Always one on account lines
				if (value != TransactionSource.Inventory) Quantity=1;
			}
		}

		/// <summary>
		/// Get/Set the sales Tax Rate for the detail line
		/// </summary>

		internal TaxRate SalesTaxRate
		{
			get
			{
				// Loads the rate from the shared tax type ID the first time it is read.
				if (salesTaxType == null && record.iTaxTypeID > 0)
					salesTaxType = new TaxRate(record.iTaxTypeID);

				return salesTaxType;
			}
			set
			{
				salesTaxType = value;
				// Stores the ID used by both rate getters, then refreshes the stored sales tax.
				record.iTaxTypeID = value.ID;
				calculateSalesTax();
			}
		}
	
		/// <summary>
		/// Get/Set the purchases tax rate for the detail line
		/// </summary>
		internal TaxRate PurchasesTaxRate
		{
			get
			{
				if (purchasesTaxType == null && record.iTaxTypeID > 0)
					purchasesTaxType = new TaxRate(record.iTaxTypeID);

				return purchasesTaxType;
			}
			set
			{
				purchasesTaxType = value;
				// This writes the same ID that SalesTaxRate loads from.
				record.iTaxTypeID = value.ID;
				calculatePurchasesTax();
			}
		}

		/// <summary>
		/// Initialise the new record
		/// </summary>
		private void Initialise()
		{
			// New lines start with an exchange rate of 1 and are commissionable until an inventory
			// item sets its own flag.
			record.fExchangeRate = 1;
			record.bChargeCom = true;    // Default for inventory item is true - possibly valid.
			
		}

		/// <summary>
		/// Set the owner job for this record
		/// </summary>
		/// <param name="owner">The job to sync from</param>
		internal void SetJob(JobInvoice owner)
		{
			// Save reads the job's ID from this reference, so it must be set before saving.
			jobInvoice = owner;

			// If debtor type does not charge VAT then make sure the Mark this line as no charge
			if (jobInvoice.Account != null)
			if (jobInvoice.Account.ChargeTax)
			{
				if (jobInvoice.Account.DefaultTaxRateID > 0)
					SalesTaxRate = jobInvoice.Account.DefaultTaxRate;

			}
			else SalesTaxRate = new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
		}

		/// <summary>
		/// Detach this record from any reference to a database
		/// </summary>
		internal void Detach()
		{
			// With the ID at zero, IsSaved is false and the next Save inserts a new row.
			record.idJCInvoiceLines = 0;
		}

		/// <summary>
		/// Set a user define field for an invoice detail line
		/// </summary>
		/// <param name="fieldName">The field name to set</param>
		/// <param name="fieldValue">The field value to set</param>
		internal void SetUserField(string fieldName, Object fieldValue)
		{
			// Writes to the record's field collection, which is saved with the row.
			UserFields[fieldName] = fieldValue;
		}

		/// <summary>
		/// Get a user define field from an invoice detail line
		/// </summary>
		/// <param name="fieldName">The field name to get</param>
		internal Object GetUserField(string fieldName)
		{
			return UserFields[fieldName];
		}
	}
}
