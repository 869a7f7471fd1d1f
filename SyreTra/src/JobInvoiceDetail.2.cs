/*
 * Wraps one job invoice line row (a DBJCInvoiceLines record) and maps its account, stock
 * placement, unit, tax and pricing settings onto that row's fields. Related objects such as the
 * account, unit, lot, bin and tax rates are cached in fields and loaded lazily from the row's IDs.
 * Setters write the ID back and often reset or recompute dependent values. Setting Account is the
 * usual first step: it fixes Source and defaults the description, unit, cost, price and sales tax,
 * and the warehouse and bin setters refuse to run before an inventory item is set. Quantity is
 * kept as a magnitude plus an added/removed flag, and Save turns the signed totals back into
 * magnitudes; Save needs SetJob to have supplied the owning invoice first.
 */
using System;
using System.Collections.Generic;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Provides methods and properties for manipulation of Job Invoice Details on a per-record basis.  To
	/// manipulate job invoice details stored in a live Evolution database, the JobInvoice must be used.
	/// </summary>
	/// <remarks>
	/// The following provides a basis for use of this class.<br/>
	/// <br/>
	/// Adding to a job:<br/>
	/// <code>
	/// JobInvoice job = new JobInvoice();<br/>
	/// job.Account = new Customer("IGAR");<br/>
	/// job.Date = new EvolutionDateTime("2008/08/08");<br/>
	/// <br/>
	/// JobInvoiceDetail detail = new JobInvoiceDetail();<br/>
	/// detail.Account = new Worker("IT");<br/>
	/// detail.Quantity = 15;<br/>
	/// job.Detail.Add(detail);<br/>
	/// <br/>
	/// detail = new JobInvoiceDetail();<br/>
	/// detail.Account = new InventoryItem("MOU1");<br/>
	/// detail.Quantity = 5;<br/>
	/// detail.WarehouseContext = new WarehouseContext(new Warehouse("MAIN"));<br/>
	/// detail.StockingUnitQuantity = 10.0;<br/>
	/// detail.BinLocation = new InventoryBin("DZ09");<br/>
	/// job.Detail.Add(detail);<br/>
	/// <br/>
	/// job.Save();
	///</code>
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class JobInvoiceDetail
	{
		/// <summary>
		/// Kind derives this from record.bAdded: Addition means a positive stored sign, Removal a
		/// negative one.
		/// </summary>
		internal enum TransactionKind { Removal = 0, Addition = 1 };
		/// <summary>
		/// The numeric values match record.iSource, which Source casts directly, so they must not
		/// be renumbered.
		/// </summary>
		internal enum TransactionSource { Inventory = 0, Payables = 1, Ledger = 2, Payroll = 3 };
		/// <summary>
		/// Cached account; it stays null until it is set, or until the Account getter loads it from
		/// the ID field chosen by Source.
		/// </summary>
		AccountBase account;
		TaxRate salesTaxType;
		TaxRate purchasesTaxType;
		JobTransactionCode tranType;
		WarehouseContext warehouseContext;
		InventoryBin bin;
		BinLocationContext binLocationContext;
		JobInvoice jobInvoice;
		Unit unit;
		Lot lot;
		Project project;
		SalesRepresentative salesRep;

		/// <summary>
		/// True if load currently in process.
		/// </summary>
		internal bool IsLoading { get; set; } = false;

		/// <summary>
		/// Backing row; every property reads or writes its fields, and Save persists it.
		/// </summary>
		internal DBJCInvoiceLines record = new DBJCInvoiceLines();

		/// <summary>
		/// Only this constructor runs Initialise; the ID constructors take their values from the
		/// loaded row.
		/// </summary>
		internal JobInvoiceDetail() : base()
		{
			this.Initialise();
		}

		/// <summary>
		/// Loads an existing row; the cached objects stay null and are filled lazily from its IDs.
		/// </summary>
		internal JobInvoiceDetail(int id) : base()
		{
			this.record.Get(id);
		}

		internal JobInvoiceDetail(long id) : base()
		{
			this.record.Get(id);
		}

		internal int ID
		{
			get
			{
				return Utils.TransitionIntDownCast(this.record.idJCInvoiceLines);
			}
		}

		internal long LongID
		{
			get { return this.record.idJCInvoiceLines; }
		}

		internal AccountBase Account
		{
			get
			{
				// Source picks which of the four ID fields applies, and an ID of zero leaves the
				// account null. A new record has iSource 0, so it is read as Inventory.
				if (this.account == null)
				{
					switch (this.Source)
					{
						case TransactionSource.Inventory:
							if (this.record.iStockID > 0)
							{
								this.account = new InventoryItem(this.record.iStockID);
							}
							break;
						case TransactionSource.Payables:
							if (this.record.iSupplierID > 0)
							{
								this.account = new Supplier(this.record.iSupplierID);
							}
							break;
						case TransactionSource.Ledger:
							if (this.record.iLedgerID > 0)
							{
								this.account = new GLAccount(this.record.iLedgerID);
							}
							break;
						case TransactionSource.Payroll:
							if (this.record.iEmployeeId > 0)
							{
								this.account = new Worker(this.record.iEmployeeId);
							}
							break;
					}
				}
				return this.account;
			}
			set
			{
				// Clearing zeroes every account ID and the source, so no ID from an earlier
				// account survives.
				if (value == null)
				{
					this.record.iLedgerID = this.record.iStockID = this.record.iSupplierID = this.record.iEmployeeId = this.record.iSource = 0;
					this.account = null;
					return;
				}
				//check idempotence
				if (RecordBase.AreEqual(this.account, value))
				{
					return;
				}
				// Zeroing all IDs before writing the new one keeps at most one account ID nonzero,
				// matching the single Source value set below.
				this.record.iLedgerID = this.record.iStockID = this.record.iSupplierID = this.record.iEmployeeId = this.record.iSource = 0;
				this.account = value;

				// An existing description is kept; only an empty one takes the account's
				// description.
				if (string.IsNullOrEmpty(this.Description))
				{
					this.Description = value.Description;
				}

				if (value is InventoryItem)
				{
					InventoryItem item = value as InventoryItem;

					this.record.iStockID = value.ID;
					this.record.bChargeCom = (this.account as InventoryItem).IsCommissionable;
					this.Source = TransactionSource.Inventory;
					// Only the cached context is dropped and record.iWarehouseID is kept, so the
					// WarehouseContext getter rebuilds a context for the new item with the same
					// warehouse ID; the unit cost below is read through it.
					this.warehouseContext = null;

					// With a stocking unit, an unset line unit gets a default and an existing one
					// is checked against the item; without one, any existing line unit is
					// rejected.
					if (item.StockingUnit != null)
					{
						this.record.iUnitsOfMeasureStockingID = item.StockingUnitID;

						if (this.Unit == null)
							SetDefaultUnit();
						else
							validateUnit(this.Unit);
					}
					else if (this.Unit != null)
					{
						throw new EvolutionException("Item '{0}' has no base unit configured; yet, job detail record specifies unit '{1}'", this.InventoryItem.Code, this.Unit.Code);
					}

					//default pricing info.
					this.unitCostPrice = item.GetItemUnitCost(this.WarehouseContext);
				}
				else if (value is Supplier)
				{
					this.record.iSupplierID = value.ID;
					// Every non-inventory Source resets Quantity to 1 through the Source setter,
					// so supplier, ledger and worker lines start at quantity 1.
					this.Source = TransactionSource.Payables;
				}
				else if (value is GLAccount)
				{
					this.record.iLedgerID = value.ID;
					this.Source = TransactionSource.Ledger;
				}
				else if (value is Worker)
				{
					this.record.iEmployeeId = value.ID;
					this.Source = TransactionSource.Payroll;
					// Workers supply both the cost and the billable selling price; Quantity was
					// already reset to 1 when Source was set just above.
					this.unitCostPrice = (value as Worker).WorkerCost;
					this.UnitSellingPrice = (value as Worker).BillableRate;
				}
				else
				{
					throw new EvolutionException("Invalid account type for job detail account specified.  Valid types are: inventory item, AP account, Worker and GL account");
				}

				// A tax rate already on the line, such as one applied by SetJob, is kept; only a
				// missing one gets the default.
				if (this.SalesTaxRate == null)
				{
					this.SalesTaxRate = this.getDefaultTaxType();
				}

				if (this.record.cDescription.Length == 0)
				{
					this.record.cDescription = value.Description;
				}
			}
		}

		internal InventoryItem InventoryItem
		{
			get
			{
				if (this.Account is InventoryItem)
				{
					return this.Account as InventoryItem;
				}
				return null;
			}
			set
			{
				this.Account = value;
			}
		}

		internal int InventoryItemID
		{
			get { return this.record.iStockID; }
			// A different ID goes through InventoryItem and so through the full Account setter;
			// the same ID is a no-op.
			set { if (value != this.InventoryItemID) InventoryItem = new InventoryItem(value); }
		}

		internal int BinLocationID
		{
			get
			{
				if (this.bin == null
					&& this.record.iStockBinLocationID > 0)
				{
					this.bin = BinLocationContext.ReturnBinLocation(this.record.iStockBinLocationID);
				}
				if (this.bin == null)
					return 0;
				else
					return this.bin.ID;
			}
			set
			{
				// Only the cached bin changes here; record.iStockBinLocationID is refreshed from
				// BinLocationContext when Save runs.
				if (this.InventoryItem == null || this.Warehouse == null)
				{
					throw new EvolutionException("Cannot set the bin location on a job detail record before specifying the inventory item and the warehouse.");
				}
				if (value != this.BinLocationID)
				{
					this.bin = new InventoryBin(value);
				}
			}
		}
		internal InventoryBin BinLocation
		{
			get
			{
				if (this.bin == null
					&& this.record.iStockBinLocationID > 0)
				{
					this.bin = BinLocationContext.ReturnBinLocation(this.record.iStockBinLocationID);
				}
				return this.bin;
			}
			set
			{
				switch (this.Source)
				{
					case TransactionSource.Inventory:

						// Either equality check ends the call without any change, so reassigning
						// the current value does not resolve the bin again.
						if (this.Warehouse != null && RecordBase.AreEqual(this.Warehouse, value)) return;
						if (this.BinLocation != null && RecordBase.AreEqual(this.BinLocation, value)) return;

						if (value == null)
						{
							this.record.iStockBinLocationID = 0;
							this.bin = null;
							this.binLocationContext = null;
						}
						else
						{
							if (this.InventoryItem == null || this.Warehouse == null)
							{
								throw new EvolutionException("Cannot set the bin location on a detail record before specifying the inventory item and the warehouse.");
							}

							RecordBase.RejectUnsaved(value);
							BranchedRecordBase.ValidateBranchIsLocal(value);

							// The row stores the ID of the location record that
							// ReturnStockBinLocation returns for this item, warehouse and bin,
							// which is also what Save writes. The cached context is cleared so the
							// getter rebuilds it.
							this.record.iStockBinLocationID = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, value).ID;
							this.bin = value;
							this.binLocationContext = null;
						}
						break;

					default:

						// Non-inventory lines accept only null, which leaves the row unchanged.
						if (value != null)
						{
							throw new EvolutionException("Cannot set a bin location on a non-Inventory job detail line.");
						}
						break;
				}
			}
		}

		internal BinLocationContext BinLocationContext
		{
			get
			{
				// Built once the item, warehouse and bin are all known; otherwise this stays null
				// and Save writes bin location 0.
				if (this.binLocationContext == null
					&& this.InventoryItem != null
					&& this.Warehouse != null
					&& this.BinLocation != null)
				{
					this.binLocationContext = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, this.BinLocation);
				}
				return this.binLocationContext;
			}
		}

		internal bool IsSaved
		{
			// A row counts as saved once it has a positive ID; Detach resets this.
			get { return this.LongID > 0; }
		}

		internal Worker Worker
		{
			get
			{
				if (this.Account is Worker)
				{
					return this.Account as Worker;
				}
				return null;
			}
			set
			{
				this.Account = value;
			}
		}

		internal int WorkerID
		{
			get { return this.record.iEmployeeId; }
			// Like InventoryItemID, a different ID runs the full Account setter through Worker.
			set { if (value != this.WorkerID) this.Worker = new Worker(value); }
		}

		internal FieldCollection UserFields
		{
			get { return this.record.UserFields; }
		}

		internal static long Find(string criteria)
		{
			// Returns the row ID matching the criteria through DBJCInvoiceLines.GetID.
			return DBJCInvoiceLines.GetID(criteria);
		}

		internal string Description
		{
			get { return this.record.cDescription; }
			set { this.record.cDescription = value; }
		}

		internal void SetDefaultUnit()
		{
			// Acts only for an inventory line whose item has a stocking unit and which has no line
			// unit yet.
			if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit == null)
			{
				//we will try set the default selling unit, and failing to find that, we will
				//set the base unit:
				this.Unit = this.InventoryItem.DefaultSellingUnit;
				if (this.Unit == null)
				{
					this.Unit = this.InventoryItem.StockingUnit;
				}
			}
		}

		/// <summary>
		/// This method should never be called from the application layer.
		/// </summary>
		internal void Save()
		{
			// Save writes nothing for a row that already has an ID; Detach clears the ID so the
			// line can be inserted again.
			if(this.IsSaved)
				return;

			// Set Parent ID
			record.iJobNumID = jobInvoice.ID;

			record.iStockBinLocationID = this.BinLocationContext == null ? 0 : this.BinLocationContext.ID;

			// Example: an exclusive price of 100 at a 15% rate gives an inclusive price of 115
			// after currency rounding. With no rate or a zero rate the inclusive price equals the
			// exclusive one, and the foreign fields get the same values.
			if (this.SalesTaxRate == null || this.SalesTaxRate.Rate == 0)
				this.record.fUnitPriceIncl = this.record.fUnitPriceInclForeign = this.record.fUnitPriceExcl;
			else
				this.record.fUnitPriceIncl = this.record.fUnitPriceInclForeign = Utils.CurrencyRound(this.record.fUnitPriceExcl * (1 + this.SalesTaxRate.Rate / 100));

			// The SalesTotal values carry Quantity's sign, so multiplying by internRectifier
			// stores magnitudes. A removal of 2 at 50 with a 10% discount gives SalesTotalExcl
			// -90, stored as 90.
			this.record.fLineTotExcl = this.record.fLineTotExclForeign = this.SalesTotalExcl * internRectifier;
			this.record.fLineTotTaxAmount = this.record.fLineTotTaxAmountForeign = this.SalesTotalTax * internRectifier;
			this.record.fLineTotIncl = this.record.fLineTotInclForeign = this.SalesTotalIncl * internRectifier;
			this.record.xAttribute = string.Empty;

			if (this.LongID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		/// <summary>
		/// Customer settings come first: a taxed customer with a default rate gives that rate, and
		/// an untaxed customer gives the no-charge rate. A taxed customer without a default, or a
		/// missing job or customer, falls back by Kind to iINVTaxTypeID for additions and
		/// iCRNTaxTypeID for removals.
		/// </summary>
		TaxRate getDefaultTaxType()
		{
			if (this.jobInvoice != null && jobInvoice.Account != null)
			{
				if (jobInvoice.Account.ChargeTax)
				{
					if (jobInvoice.Account.DefaultTaxRateID > 0)
					{
						return jobInvoice.Account.DefaultTaxRate;
					}
				}
				else
				{
					return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}

			if(this.Kind == TransactionKind.Addition)
			{
				return new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
			}
			else
			{
				return new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
			}
		}

		internal double SalesTotalExcl
		{
			get
			{
				// The discount is subtracted before rounding. Example: quantity 2 at 50 with a 10%
				// discount gives 100 - 10 = 90.
				return Utils.CurrencyRound((this.Quantity * this.UnitSellingPrice) - this.Discount);
			}
		}

		internal double SalesTotalTax
		{
			get
			{
				if (this.SalesTaxRate == null || this.SalesTaxRate.Rate == 0)
					return (0);
				// Tax is worked from the unrounded nett rather than from SalesTotalExcl. A nett of
				// 90 at 15% gives 13.5, so SalesTotalIncl is 103.5.
				return Utils.CurrencyRound(((this.Quantity * this.UnitSellingPrice) - this.Discount) * this.SalesTaxRate.Rate / 100);
			}
		}

		internal double SalesTotalIncl
		{
			get
			{
				return this.SalesTotalExcl + this.SalesTotalTax;
			}
		}

		internal double PurchasesTotalTax {
			get { 
				if (this.PurchasesTaxRate == null || this.PurchasesTaxRate.Rate == 0)
					return 0;
				// Purchases tax is based on TotalCost, which has no discount and is not rounded
				// before the rate is applied.
				return Utils.CurrencyRound(this.TotalCost * this.PurchasesTaxRate.Rate / 100);
			}
		}

		internal double TotalCost {
			get {
				// Uses the converted UnitCostPrice and the signed Quantity, so a removal gives a
				// negative cost.
				return this.Quantity * this.UnitCostPrice;
			}
		}

		internal double InvoiceTotalExcl
		{
			get
			{
				// These are the same magnitudes that Save writes to the row's line totals.
				return this.SalesTotalExcl * this.internRectifier;
			}
		}

		internal double InvoiceTotalTax
		{
			get
			{
				return this.SalesTotalTax * this.internRectifier;
			}
		}

		internal double InvoiceTotalIncl
		{
			get
			{
				return this.SalesTotalIncl * this.internRectifier;
			}
		}

		internal static System.Data.DataTable List(string criteria)
		{
			return DBJCInvoiceLines.List("", criteria);
		}

		internal long JobLineID
		{
			get { return this.record.iJCTxLinesID; }
			set { this.record.iJCTxLinesID = value; }
		}

		internal TransactionKind Kind
		{
			// Kind has no setter; it changes only through the sign given to Quantity.
			get { return this.record.bAdded ? TransactionKind.Addition : TransactionKind.Removal; }
		}

		internal double Quantity 
		{
			get {
				// Example: setting -3 stores bAdded false and fQuantity 3, and this returns -3.
				// Zero is stored as an addition.
				if (this.Kind == TransactionKind.Addition)
					return this.record.fQuantity;
				return -this.record.fQuantity;
			}
			set {

				if (value < 0)
				{
					this.record.bAdded = false;
					this.record.fQuantity = - value;
				}
				else
				{
					this.record.bAdded = true;
					this.record.fQuantity = value;
				}
			}
		}

		internal double StockingUnitQuantity
		{
			get
			{
				// Converts only when the item, its stocking unit and the line unit are all set;
				// otherwise it returns Quantity unchanged.
				if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
				{
					return this.Unit.Conversions.ConvertTo(this.InventoryItem.StockingUnit, this.Quantity);
				}
				else
				{
					return this.Quantity;
				}
			}
			set
			{
				if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
				{
					// The setter converts back from stocking units and goes through Quantity, so
					// the sign still sets Kind.
					this.Quantity = this.Unit.Conversions.ConvertFrom(this.InventoryItem.StockingUnit, value);
				}
				else
				{
					this.Quantity = value;
				}
			}
		}

		double internRectifier
		{
			// Gives +1 for additions and -1 for removals, turning signed totals back into
			// magnitudes.
			get { return this.Kind == TransactionKind.Addition ? 1 : -1; }
		}

		/// <summary>
		/// Stored as a percentage; Discount derives the amount from it.
		/// </summary>
		internal double DiscountPercent
		{
			get { return this.record.fLineDiscount; }
			set { this.record.fLineDiscount = value; }
		}

		internal double Discount
		{
			// Example: 4 at 25 with 15% gives 15. Because Quantity is signed, a removal yields a
			// negative amount.
			get { return this.Quantity * this.UnitSellingPrice * (this.DiscountPercent / 100); }
			set
			{
				if (value < 0) throw new EvolutionException("Discount amount cannot be negative");
				// The setter stores the amount as a percentage of quantity times price, so 15 on a
				// nett of 100 stores 15. Zero is handled on its own, so a zero nett is never
				// divided by.
				if (value > (this.Quantity * this.UnitSellingPrice)) throw new EvolutionException("Discount amount cannot exceed nett value");
				if (value == 0)
				{
					this.record.fLineDiscount = 0;
				}
				else
				{
					this.record.fLineDiscount = value / (this.Quantity * this.UnitSellingPrice) * 100;
				}
			}
		}

		internal Unit Unit
		{
			get
			{
				if (this.unit == null && this.record.iUnitsOfMeasureID > 0)
				{
					this.unit = new Unit(this.record.iUnitsOfMeasureID);
				}

				return this.unit;
			}
			set
			{
				// The saved-record check runs before the null branch; clearing sets both the unit
				// ID and the category ID to 0.
				RecordBase.RejectUnsaved(value);

				if (value == null)
				{
					this.record.iUnitsOfMeasureID = 0;
					this.record.iUnitsOfMeasureCategoryID = 0;
				}
				else
				{
					// Units are checked against the item only on inventory lines; other lines
					// accept any saved unit.
					if (this.InventoryItem != null)
					{
						this.validateUnit(value);
					}

					this.record.iUnitsOfMeasureID = value.ID;
					this.record.iUnitsOfMeasureCategoryID = value.CategoryID;
				}

				this.unit = value;
			}
		}

		void validateUnit(Unit value)
		{
			// Requires the item to have a stocking unit, then looks up the conversion between that
			// stocking unit and the given unit.
			RecordBase.RejectNull(this.InventoryItem.StockingUnit, "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.", this.InventoryItem.Code);
			double conversionFactor = this.InventoryItem.StockingUnit.Conversions[value];
		}

		internal int UnitID
		{
			get
			{
				return this.record.iUnitsOfMeasureID;
			}
			set
			{
				if (value != this.record.iUnitsOfMeasureID)
				{
					this.record.iUnitsOfMeasureID = value;
					// Clearing the cache makes Unit reload from the new ID.
					this.unit = null;
				}
			}
		}

		internal Lot Lot
		{
			get
			{
				if (this.lot == null && this.record.iLotID > 0)
				{
					this.lot = new Lot(this.record.iLotID);
				}
				return this.lot;
			}
			set
			{
				if (value == null)
				{
					this.record.iLotID = 0;
				}
				else
				{

					// A lot with no item is matched to this line's item through FindExisting, and
					// a lot for a different item is rejected. A line with no item adopts the lot's
					// item, which runs the full Account setter.
					if (value.InventoryItemID == 0)
					{
						if (this.InventoryItemID > 0)
						{
							value.FindExisting(this.InventoryItemID);
						}
					}
					else if (this.InventoryItemID > 0)
					{
						if (value.InventoryItemID != this.InventoryItemID)
						{
							throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'",
								value.Code, value.InventoryItem.Code, this.InventoryItem.Code);
						}
					}
					else
					{
						this.InventoryItemID = value.InventoryItemID;
					}

					this.record.iLotID = value.ID;
				}
				this.lot = value;
			}
		}

		internal int LotID
		{
			get 
			{
				return this.record.iLotID; 
			}
			set 
			{ 
				if(value != this.record.iLotID)
				{
					this.record.iLotID = value;
					// Clearing the cache makes Lot reload from the new ID.
					this.lot = null;
					
				}
			}
		}

		internal Project Project
		{
			get 
			{
				// Throws rather than returning null when neither the project nor its ID is set.
				if (this.project == null)
				{
					if (this.record.iLineProjectID > 0)
					{
						this.project = new Project(this.record.iLineProjectID);
					}
					else
					{
						throw new EvolutionException("The project cannot be retrieved since neither the project nor the project ID had been set.");
					}
				}
				return this.project; 
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				
				if (value == null)
				{
					this.record.iLineProjectID = 0;
				}
				else
				{
					this.record.iLineProjectID = value.ID;
				}
				this.project = value;
			}
		}

		internal int ProjectID
		{
			get { return this.record.iLineProjectID; }
			set { this.record.iLineProjectID = value; }
		}

		internal SalesRepresentative SalesRepresentative
		{
			get 
			{
				// Reloads when the cached representative's ID differs from the row, so changes
				// made through SalesRepresentativeID are picked up. With no ID set it throws.
				if (this.salesRep == null
					|| (this.salesRep != null && this.salesRep.ID != this.SalesRepresentativeID))
				{
					if (this.record.iLineRepID > 0)
					{
						this.salesRep = new SalesRepresentative(this.record.iLineRepID);
					}
					else
					{
						throw new EvolutionException("The sales representative cannot be retrieved since neither the sales representative nor the sales representative ID had been set.");
					}
				}
				return this.salesRep; 
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				
				if (value == null)
				{
					this.record.iLineRepID = 0;
				}
				else
				{
					this.record.iLineRepID = value.ID;
				}
				this.salesRep = value;
			}
		}

		internal int SalesRepresentativeID
		{
			get { return this.record.iLineRepID; }
			set { this.record.iLineRepID = value; }
		}

		[Obsolete("Use WarehouseContext instead.")]
		internal WarehouseContext WarehouseData {
			get{ return this.WarehouseContext; }
			set{ this.WarehouseContext = value; }
		}

		internal WarehouseContext WarehouseContext
		{
			get
			{
				if(this.warehouseContext == null && this.record.iWarehouseID > 0)
				{
					this.warehouseContext = new WarehouseContext(this.InventoryItem, this.record.iWarehouseID);
				}
				
				return this.warehouseContext;
			}
			set
			{
				this.warehouseContext = value;
				// The row keeps only the warehouse ID. The item's unit cost is re-read for the new
				// context and written through unitCostPrice, which recomputes purchase tax.
				this.record.iWarehouseID = this.warehouseContext == null ? 0 : this.warehouseContext.Warehouse.ID;

				if(this.InventoryItem != null)
				{
					this.unitCostPrice = this.InventoryItem.GetItemUnitCost(this.warehouseContext);
				}
			}
		}

		internal Warehouse Warehouse
		{
			get
			{
				if (this.warehouseContext == null)
				{
					return null;
				}
				return this.warehouseContext.Warehouse;
			}
			set
			{
				// Setting the same warehouse is a no-op, which keeps the current context and cost.
				if (this.warehouseContext != null && RecordBase.AreEqual(this.warehouseContext.Warehouse, value))
				{
					return;
				}

				if (value == null)
				{
					this.WarehouseContext = null;
				}
				else
				{
					if (this.InventoryItem == null)
					{
						throw new EvolutionException("Cannot set the warehouse on a job detail record before specifying the inventory item.");
					}

					// The context comes from the item's own WarehouseContexts, which is why an
					// item must be set first.
					this.WarehouseContext = InventoryItem.WarehouseContexts[value];
				}
			}
		}

		internal int WarehouseID
		{
			get
			{
				if (this.WarehouseContext == null)
				{
					return 0;
				}
				return this.WarehouseContext.Warehouse.ID;
			}
		}

		internal double UnitSellingPrice
		{
			get
			{
				return this.record.fUnitPriceExcl;
			}
			set
			{
				// Negative prices are rejected, and the foreign price is kept equal to the local
				// one.
				if (value < 0) throw new EvolutionException("Unit price cannot be a negative amount.");
				this.record.fUnitPriceExcl = this.record.fUnitPriceExclForeign = value;
			}
		}

		internal JobTransactionCode TransactionCode
		{
			get
			{
				if (this.tranType == null && this.record.iJobTxTpID > 0)
				{
					this.tranType = new JobTransactionCode(this.record.iJobTxTpID);
				}
				return this.tranType;
			}
			set
			{
				this.tranType = value;

				// Both checks write the same field, so a costing tax type, when present, replaces
				// the sales one. The value must not be null, since its fields are read.
				if (this.tranType.SalesTaxTypeID > 0) this.record.iTaxTypeID = this.tranType.SalesTaxTypeID;
				if (this.tranType.CostingTaxTypeID > 0) this.record.iTaxTypeID = this.tranType.CostingTaxTypeID;

				this.record.iJobTxTpID = this.tranType.ID;

				// Both helpers write record.fTaxRate and fLineTotTaxAmount, so the sales
				// calculation, which runs last, determines what remains.
				this.calculatePurchasesTax();
				this.calculateSalesTax();
			}
		}

		private void calculatePurchasesTax()
		{
			if (this.PurchasesTaxRate == null) this.record.fTaxRate = 0;
			else this.record.fTaxRate = this.PurchasesTaxRate.Rate;
			// Example: a cost of 10 on quantity 3 at 15% stores 4.5. Save later overwrites this
			// amount with the sales tax total.
			this.record.fLineTotTaxAmount = this.record.fLineTotTaxAmountForeign = this.TotalCost * (this.record.fTaxRate / 100);
		}

		private void calculateSalesTax()
		{
			if (this.SalesTaxRate == null) this.record.fTaxRate = 0;
			else this.record.fTaxRate = this.SalesTaxRate.Rate;
			// Unlike SalesTotalTax, the product is not rounded; Save replaces it with
			// SalesTotalTax times internRectifier.
			this.record.fLineTotTaxAmount = this.record.fLineTotTaxAmountForeign = this.SalesTotalExcl * (this.record.fTaxRate / 100);
		}

		internal string Reference
		{
			get { return this.record.cReference; }
			set { this.record.cReference = value; }
		}

		internal double UnitCostPrice
		{
			get
			{
				// Converted with the same unit conversion as StockingUnitQuantity, so the result
				// depends on the line unit.
				if (this.Unit != null && InventoryItem != null && InventoryItem.StockingUnit != null)
				{
					return this.Unit.Conversions.ConvertTo(this.InventoryItem.StockingUnit, this.unitCostPrice);
				}
				else
				{
					return this.unitCostPrice;
				}
			}
			set
			{
				// Inventory lines reject any value that differs from the stored cost; other
				// sources write it through unitCostPrice. An equal value changes nothing.
				if (this.Source == TransactionSource.Inventory
					&& this.record.fUnitCost != value)
				{
					throw new EvolutionException("Altering of unit cost prices on job detail records is currently not supported.");
				}
				else
				{
					if (this.Source == TransactionSource.Payables
						|| this.Source == TransactionSource.Ledger
						|| this.Source == TransactionSource.Payroll)
					{
						if (this.record.fUnitCost != value)
						{
							this.unitCostPrice = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Raw stored cost. Account and WarehouseContext write through this property, which is not
		/// subject to UnitCostPrice's inventory check; it rejects negatives and recomputes purchase
		/// tax.
		/// </summary>
		internal double unitCostPrice
		{
			get
			{
				return this.record.fUnitCost;
			}
			set
			{
				if (value < 0) throw new EvolutionException("Unit cost cannot be a negative amount.");
				this.record.fUnitCost = value;

				this.calculatePurchasesTax();
			}
		}

		internal TransactionSource Source
		{
			get
			{
				return (TransactionSource)this.record.iSource;
			}
			set
			{
				this.record.iSource = (int)value;

				// Switching to any non-inventory source forces Quantity to 1, which also makes
				// Kind an Addition.
				if (value != TransactionSource.Inventory)
				{
					this.Quantity = 1;
				}
			}
		}

		internal TaxRate SalesTaxRate
		{
			get
			{
				// The sales and purchases rates share record.iTaxTypeID, so setting one changes
				// the ID the other loads from when its cache is empty.
				if (this.salesTaxType == null && this.record.iTaxTypeID > 0)
				{
					this.salesTaxType = new TaxRate(this.record.iTaxTypeID);
				}
				return this.salesTaxType;
			}
			set
			{
				this.salesTaxType = value;

				// The value must not be null, since its ID is read.
				this.record.iTaxTypeID = value.ID;

				this.calculateSalesTax();
			}
		}

		internal TaxRate PurchasesTaxRate
		{
			get
			{
				if (this.purchasesTaxType == null && this.record.iTaxTypeID > 0)
				{
					this.purchasesTaxType = new TaxRate(this.record.iTaxTypeID);
				}
				return this.purchasesTaxType;
			}
			set
			{
				this.purchasesTaxType = value;

				this.record.iTaxTypeID = value.ID;

				this.calculatePurchasesTax();
			}
		}

		private void Initialise()
		{
			// A fresh line starts with exchange rate 1 and commission charged; the Account setter
			// overwrites bChargeCom for inventory items.
			this.record.fExchangeRate = 1;
			this.record.bChargeCom = true;
		}

		internal void SetJob(JobInvoice owner)
		{
			this.jobInvoice = owner;

			// Applies the customer's tax setting at once. Unlike getDefaultTaxType it has no
			// fallback, so a taxed customer without a default leaves the rate unchanged.
			if (this.jobInvoice.Account != null)
			{
				if (this.jobInvoice.Account.ChargeTax)
				{
					if (this.jobInvoice.Account.DefaultTaxRateID > 0)
					{
						this.SalesTaxRate = jobInvoice.Account.DefaultTaxRate;
					}
				}
				else
				{
					this.SalesTaxRate = new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}
		}

		internal void Detach()
		{
			// Zeroing the ID makes IsSaved false, so the next Save inserts a new row.
			this.record.idJCInvoiceLines = 0;
		}

		internal void SetUserField(string fieldName, object fieldValue)
		{
			// User fields are read and written by name through the row's UserFields collection.
			this.UserFields[fieldName] = fieldValue;
		}

		internal object GetUserField(string fieldName)
		{
			return this.UserFields[fieldName];
		}
	}
}
