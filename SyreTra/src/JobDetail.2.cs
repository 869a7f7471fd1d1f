/*
 * Represents one job-costing transaction line, which charges an inventory item, supplier, GL
 * account or worker against a job card. The line's quantity, prices, tax, warehouse, bin, lot and
 * serial numbers are held in a DBJCTxLines row. Most property setters write straight into that row
 * and recompute the tax fields that depend on them. Lazy getters rebuild related objects from the
 * stored IDs. SetJob must attach the owning job card before Save runs. Save validates the line,
 * fills in the derived totals, posts the work-in-progress and GL movements for the line's source,
 * and then inserts or updates the row. A removal line draws down the WIP quantity and cost held on
 * other lines of the same job.
 */
namespace SyreTra
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Linq.Expressions;

	using SyreTra.Internal.Database;
    using System.Runtime.InteropServices;
	
	/// <summary>
	/// AutoDual exposes the public members to COM clients through a generated dual interface, which
	/// is why the List-based SetAttributeQuantities overload is marked ComVisible(false).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class JobDetail
	{
        internal bool IsLoading { get; set; }
        
        /// <summary>
        /// Backing row for every persisted value. Setters change its fields in memory only; nothing
        /// reaches the database until Save calls Insert or Update, or reduceAvailableWip updates a
        /// sibling line.
        /// </summary>
        internal DBJCTxLines record = new DBJCTxLines();

		/// <summary>
		/// Cache behind the Account getter, filled from whichever ID matches Source. The Account
		/// setter replaces it and clears it when given null.
		/// </summary>
		private AccountBase account;
		private TaxRate salesTaxType;
		private TaxRate purchasesTaxType;
		private JobTransactionCode tranType;
		private WarehouseContext warehouseContext;
		private InventoryBin bin;
		private BinLocationContext binLocationContext;
		private JobCard jobCard;
        private Unit unit;
        private Lot lot;
		private Project project;
		private SalesRepresentative salesRep;
		/// <summary>
		/// Status as it was loaded or last saved. LineStatusChange compares the current status
		/// against it, and Save uses that comparison to skip lines that are already saved and
		/// unchanged.
		/// </summary>
		protected JobCard.JobStatus initStatus;

        /// <summary>
        /// Per-attribute-combination quantities for attribute items. SetAttributeQuantities fills
        /// it, and CommitDetailXml and processInventoryWip serialise it.
        /// </summary>
        private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
        private AttributeGroup attributeGroup;
		/// <summary>
		/// This starts as an unbound collection. The ID constructors replace it with one built with
		/// this line. The Account setter binds it to the chosen inventory item.
		/// </summary>
		private SerialNumberCollection serialNumbers = new SerialNumberCollection();
    	#region Methods
    	public JobDetail()
		{
            // A new line starts as an Addition with today's dates and an empty attribute XML. No
            // account, job card or transaction code is set yet.
            Initialise();
		}

		public JobDetail(int id)
		{
			// Loading by ID skips Initialise, so every default comes from the stored row instead.
			record.Get(id);
            // Recording the loaded status makes a later Save treat the line as unchanged unless
            // Status is reassigned.
            initStatus = (JobCard.JobStatus)record.iStatus;
            serialNumbers = new SerialNumberCollection(this);

            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }

        public JobDetail(long id)
        {
            // Same as the int overload, for IDs that may not fit in an int.
            record.Get(id);
            initStatus = (JobCard.JobStatus)record.iStatus;
            serialNumbers = new SerialNumberCollection(this);

            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }

		public int ID
		{
			// Narrowed through Utils.TransitionIntDownCast. LongID returns the stored value
			// unchanged.
			get { return Utils.TransitionIntDownCast(record.idJCTxLines); }
		}

        public long LongID
        {
            get { return record.idJCTxLines; }
        }

        public TransactionKind Kind
		{
			// The sign of the line lives in bPosted. The Quantity setter sets it to true for zero
			// or positive values and to false for negative ones.
			get { return record.bPosted ? TransactionKind.Addition : TransactionKind.Removal; }
		}

        public AccountBase Account
        {
            get
            {
                // The object is built lazily from the ID field that matches Source. When that ID
                // is zero, the getter returns null and tries again on the next read.
                if (account == null)
                {
                    if (Source == TransactionSource.Inventory)
                    {
                        if (record.iStockID > 0)
                        {
                            account = new InventoryItem(record.iStockID);
                        }
                    }
                    else if (Source == TransactionSource.Payables)
                    {
                        if (record.iSupplierID > 0)
                        {
                            account = new Supplier(record.iSupplierID);
                        }
                    }
                    else if (Source == TransactionSource.Payroll)
                    {
                        if (record.iEmployeeID > 0)
                        {
                            account = new Worker(record.iEmployeeID);
                        }
                    }
                    else if (Source == TransactionSource.Ledger)
                    {
                        if (record.iLedgerID > 0)
                        {
                            account = new GLAccount(record.iLedgerID);
                        }
                    }
                }

                return account;
            }
            set
            {
				// All account links and the source are cleared before a new account is applied, so
				// exactly one account ID is ever set.
                if (value == null)
                {
					// A null account clears every link and sets iSource to 0, so Source then reads
					// as Inventory, whose value is 0.
					record.iLedgerID = record.iSource = record.iSupplierID = record.iStockID = record.iEmployeeID = 0;
					account = null;
					return;
                }

                // Reassigning the account that is already set returns before the processed-line
                // check, so this is allowed even on active or completed lines.
                if (RecordBase.AreEqual(this.account, value))
                {
                    return;
                }

                // A line that is saved and not Inactive has already been posted, so its account is
                // fixed.
                if (Status != JobCard.JobStatus.Inactive && LongID != 0)
                {
                    throw new EvolutionException("Account cannot be changed on a processed (active or complete) line.");
                }

                RecordBase.RejectUnsaved(value, "The account being assigned to the job transaction has not been saved yet");

				record.iLedgerID = record.iSource = record.iSupplierID = record.iStockID = record.iEmployeeID = 0;
                this.account = value;

                if (string.IsNullOrEmpty(this.Description))
                {
                    this.Description = value.Description;
                }

                // For inventory items, the item's stocking unit, default unit, serial-number
                // binding and unit cost are all derived from the item.
                if (value is InventoryItem)
				{
					var iitem = (InventoryItem)value;
					record.iStockID = value.ID;
					// The commission flag follows the newly assigned item's IsCommissionable
					// setting.
					record.bChargeCom = (account as InventoryItem).IsCommissionable;
                    // The Inventory source leaves Quantity alone. Every other source forces
                    // Quantity to 1 in the Source setter.
                    Source = JobDetail.TransactionSource.Inventory;

                    this.serialNumbers.InventoryItem = iitem;
                    this.serialNumbers.Module = Module.JobCosting;

                    // The cached context belongs to the previous item. The WarehouseContext getter
                    // rebuilds it for the new item from the stored warehouse ID, which is kept.
                    this.warehouseContext = null;

                    // validate the Inventory unit of measure.
                    if (iitem.StockingUnit == null)
                    {
                        // An item with no stocking unit cannot carry a unit, so an existing unit
                        // on the line is an error.
                        if (this.Unit != null)
                        {
                            throw new EvolutionException("Item '{0}' has no base unit configured; yet, job detail record specifies unit '{1}'", this.InventoryItem.Code, this.Unit.Code);
                        }
                    }
                    else
                    {
						// set the base Unit ID.
                        record.iUnitsOfMeasureStockingID = iitem.StockingUnitID;

                        // if no Unit is specified, load the
						// default selling unit if it's specified.
						// otherwise, the stocking unit will be set.
                        if (this.Unit == null)
                        {
                            // SetDefaultUnit prefers the item's default selling unit and falls
                            // back to its stocking unit.
                            this.SetDefaultUnit();
                        }
                        else
						{
                            // validate the assigned Unit.
                            this.validateUnit(this.Unit);
                        }
                    }

                    // This goes through the unitCostPrice setter. That setter rejects negative
                    // costs, copies the cost to the budget on unsaved lines, and recomputes
                    // purchase tax.
                    unitCostPrice = iitem.GetItemUnitCost(this.WarehouseContext);
				}
				else if (value is Supplier)
				{
					record.iSupplierID = value.ID;
                    // Assigning a non-inventory source resets Quantity to 1, which also makes the
                    // line an Addition.
                    Source = JobDetail.TransactionSource.Payables;
				}
				else if (value is GLAccount)
				{
					record.iLedgerID = value.ID;
					Source = JobDetail.TransactionSource.Ledger;
				}
				else if (value is Worker)
				{
					record.iEmployeeID = value.ID;
                    Source = JobDetail.TransactionSource.Payroll;
					// Workers supply both the cost and the billable selling rate. On an unsaved
					// line, the selling price is also copied into the budget selling price.
					unitCostPrice = ((Worker)value).WorkerCost;
                    UnitSellingPrice = ((Worker)value).BillableRate;
				}
                else
                {
                    throw new EvolutionException("Invalid account type for job detail account specified.  Valid types are: inventory item, AP account, Worker and GL account");
                }

                if (this.SalesTaxRate == null)
                {
                    // getDefaultTaxType takes the customer's rate when the job's customer charges
                    // tax and has a default rate. Otherwise it uses the stock defaults for
                    // invoices or credit notes.
                    this.SalesTaxRate = this.getDefaultTaxType();
                }


                // default the description to the account description.
                if (this.record.cDescription.Length == 0)
                {
                    this.record.cDescription = value.Description;
                }
            }
        }

        public InventoryItem InventoryItem
        {
            get
            {
                // Returns null for supplier, GL and worker lines, so callers can test for an
                // inventory line by checking InventoryItem against null.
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

        public int InventoryItemID
        {
            get { return this.record.iStockID; }
            set
            {
                // Setting the same ID is a no-op. Any other ID loads a new InventoryItem and sends
                // it through the Account setter with all of that setter's checks.
                if (value != this.InventoryItemID)
                {
                    this.InventoryItem = new InventoryItem(value);
                }
            }
        }

        public int BinLocationID
        {
            get
            {
                // The bin is resolved lazily from the stored bin-location ID, which the
                // BinLocation setter fills from the bin-location context.
                if (this.bin == null && record.iStockBinLocationID > 0)
                {
                    this.bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
                }

                // A line with no bin reports 0. AvailableWipQty relies on this when it matches
                // lines on bin.
                return this.bin != null ? this.bin.ID : 0;
            }
            set
            {
                // Both the item and the warehouse must already be set. Only the cached bin is
                // replaced here; record.iStockBinLocationID is not written by this setter.
                if (this.InventoryItem == null || this.Warehouse == null)
                {
                    throw new EvolutionException("Cannot set the bin location on a job detail record before specifying the inventory item and the warehouse.");
                }

                if (this.bin == null || value != this.bin.ID)
                {
                    this.bin = new InventoryBin(value);
                }
            }
        }

        public InventoryBin BinLocation
        {
            get
            {
                if (bin == null && record.iStockBinLocationID > 0)
                    this.bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
                    
                return bin;
            }
            set
            {
                if (this.Source == JobDetail.TransactionSource.Inventory)
                {
                    // A value equal to the current warehouse or bin is a no-op. Null clears the
                    // stored bin ID and the cached bin.
                    if (this.Warehouse != null && RecordBase.AreEqual(this.Warehouse, value))
                    {
                        return;
                    }
                    else if (this.BinLocation != null && RecordBase.AreEqual(this.BinLocation, value))
                    {
                        return;
                    }
                    else if (value == null)
                    {
                        record.iStockBinLocationID = 0;
                        this.bin = null;
                        this.binLocationContext = null;
                        return;
                    }

                    // The bin-location context is keyed by item, warehouse and bin, so both of the
                    // first two must be known before it can be resolved.
                    if (this.InventoryItem == null || this.Warehouse == null)
                        throw new EvolutionException("Cannot set the bin location on a detail record before specifying the inventory item and the warehouse.");

                    RecordBase.RejectUnsaved(value);
                    BranchedRecordBase.ValidateBranchIsLocal(value);

                    // The stored ID is the ID of the item/warehouse/bin context, not of the bin
                    // itself. Clearing the cached context makes the getter rebuild it from the new
                    // bin.
                    BinLocationContext binLocation = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, value);
                    record.iStockBinLocationID = binLocation.ID;
                    this.bin = value;
                    this.binLocationContext = null;
                }
                else
                {
                    // Non-inventory lines accept only null, which leaves them unchanged.
                    if (value != null)
                    {
                        throw new EvolutionException("Cannot set a bin location on a non-Inventory job detail line.");
                    }
                }
            }
        }

        internal BinLocationContext BinLocationContext
        {
            get
            {
                // The context stays null until the item, warehouse and bin are all known. In that
                // case Save writes 0 as the bin-location ID.
                if (binLocationContext == null)
                {
                    if (this.InventoryItem != null && this.Warehouse != null && this.BinLocation != null)
                    {
                        this.binLocationContext = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, this.BinLocation);
                    }
                }

                return this.binLocationContext;
            }
        }

        #region ATTRIBUTES
        internal object xAttribute
        {
            get
            {
                return this.record.xAttribute;
            }
            set
            {
                // A null assignment is ignored, so the row keeps its previous attribute XML.
                if (value != null)
                {
                    this.record.xAttribute = value;
                }
            }
        }

        internal AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            get { return this.attributeTxQuantityGroup; }
        }

        private AttributeGroup AttributeGroup
        {
            get
            {
                // The group is deserialised again from the item's attribute XML on every read. The
                // field only holds the latest result.
                if (this.InventoryItem != null && this.InventoryItem.IsAttribute)
                {
                    this.attributeGroup = AttributesSerialization.DeserializeGroup(this.InventoryItem.xAttribute as string);
                }
                else
                {
                    this.attributeGroup = null;
                }
                
                return this.attributeGroup;
            }
        }
        #endregion

        #region SERIAL NUMBERS

        public int SerialNumberGroupID
        {
            // This is filled when processInventoryWip posts serial numbers. Until then it keeps
            // whatever value the row holds.
            get { return record.iSerialNumberGroupID; }
        }
        #endregion

        internal bool IsSaved
		{
			get
			{
				// An ID greater than zero means the row exists. Detach sets the ID back to 0, so
				// the next Save inserts the line as a new row.
				return LongID > 0;
			}
		}

        public Worker Worker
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
        
        public int WorkerID
        {
            get { return this.record.iEmployeeID; }
            set
            {
                // Setting the same ID is a no-op. Any other ID loads a Worker and assigns it
                // through the Account setter.
                if (value != this.WorkerID)
                {
                    this.Worker = new Worker(value);
                }
            }
        }
        
        public FieldCollection UserFields
		{
			get { return record.UserFields; }
		}

        public static long Find(string criteria)
        {
            // The criteria string goes to DBJCTxLines.GetID as is.
            return DBJCTxLines.GetID(criteria);
        }


		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

        internal void SetDefaultUnit()
        {
            // Does nothing when a unit is already set, so an explicit unit is never overwritten.
            if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit == null)
            {
                this.Unit = this.InventoryItem.DefaultSellingUnit;
                if (this.Unit == null)
                {
                    this.Unit = this.InventoryItem.StockingUnit;
                }
            }
        }

		internal void Save()
		{
			// A saved line whose status has not changed since load or its last save is skipped
			// entirely. Nothing is revalidated, reposted or rewritten.
			if (IsSaved && !LineStatusChange)
			{
				// Job detail record is saved and can only be updated manually.
				return;
			}

			Validate();

            // Attribute items get their group ID and a fresh attribute XML before any totals are
            // computed.
            if (Source == JobDetail.TransactionSource.Inventory && this.InventoryItem != null && this.InventoryItem.IsAttribute)
            {
                record.iAttributeGroupID = this.InventoryItem.AttributeGroupID;
                CommitDetailXml();
            }
            
            // Reading jobCard.ID assumes SetJob has run. Validate has already rejected a missing
            // or unsaved job card.
            record.iJCMasterID = jobCard.ID;
            // The stored bin ID is refreshed from the current context, so a line without a
            // complete item/warehouse/bin set stores 0.
            record.iStockBinLocationID = this.BinLocationContext != null ? this.BinLocationContext.ID : 0;


			if (SalesTaxRate == null || SalesTaxRate.Rate == 0)
			{
				record.fUnitPriceIncl = record.fUnitPriceInclForeign = record.fUnitPriceExcl;
			}
			else
			{
				// The inclusive price is the exclusive price grossed up by the sales rate. For
				// example, 100 at a 15% rate gives 100 × 1.15 = 115 after currency rounding.
				record.fUnitPriceIncl = record.fUnitPriceInclForeign = Utils.CurrencyRound(record.fUnitPriceExcl * (1 + (SalesTaxRate.Rate / 100)));
			}

			if (SalesTaxRate == null || SalesTaxRate.Rate == 0)
			{
				record.fBudgetUnitPriceIncl = record.fBudgetUnitPriceInclForeign = record.fBudgetUnitPriceExcl;
			}
			else
			{
				record.fBudgetUnitPriceIncl = record.fBudgetUnitPriceInclForeign = Utils.CurrencyRound(record.fBudgetUnitPriceExcl * (1 + (SalesTaxRate.Rate / 100)));
			}

			// Totals for removal lines come out negative because Quantity is negative, and
			// multiplying by internRectifier stores them as positive magnitudes. For example,
			// Quantity −2 at a price of 50 with no discount gives −100 × −1 = 100.
			record.fLineTotalExcl = record.fLineTotalExclForeign = SalesTotalExcl * internRectifier;
			record.fLineTotalTaxAmountInv = record.fLineTotalTaxAmountInvForeign = SalesTotalTax * internRectifier;
			record.fLineTotalIncl = record.fLineTotalInclForeign = SalesTotalIncl * internRectifier;

			record.fBudgetLineTotalExcl = record.fBudgetLineTotalExclForeign = BudgetSalesTotalExcl * internRectifier;
			record.fBudgetLineTotalTaxAmountInv = record.fBudgetLineTotalTaxAmountInvForeign = BudgetSalesTotalTax * internRectifier;
			record.fBudgetLineTotalIncl = record.fBudgetLineTotalInclForeign = BudgetSalesTotalIncl * internRectifier;
			// The budget cost uses the budget unit cost, not the actual cost.
			record.fBudgetLineTotalCost = BudgetTotalCost * internRectifier;

			// initStatus is captured after a return line is forced to Completed below. Because of
			// that order, a later Save of the same object sees no status change and returns early
			// instead of posting the removal again.

			if (!record.bPosted)
			{
                // Removal lines are renamed and forced to Completed here, after Validate has run.
                record.cDescription = "Return " + record.cDescription;
				record.iStatus = (int)JobCard.JobStatus.Completed;
			}
            else
			{
				// On an addition, the cost placed in WIP becomes available for later removals to
				// draw down. For example, Quantity 3 at a unit cost of 10 stores 30.
				record.fTransWIPAvailable = TotalCost * internRectifier;
			}

			// Status is captured after the removal branch above, so a removal line stores
			// Completed as its initial status.
			initStatus = Status;

			// Only active additions and all removals post movements. An inactive addition is just
			// stored.
			if (Status == JobCard.JobStatus.Active || Kind == TransactionKind.Removal)
			{
				// Ledger lines have no subledger step here; they post only the GL entries below.
				switch (this.Source)
				{
					case TransactionSource.Inventory:
						processInventoryWip();
						break;
					case TransactionSource.Payables:
						processAPWip();
						break;
					case TransactionSource.Payroll:
						processWorkerWip();
						break;
				}

                // An addition keeps its full quantity as available WIP. A removal stores 0 because
                // of Math.Max. For example, −2 becomes 0.
                QuantityWIP = Math.Max(0, Quantity);
                
                // no need to write GL entries if totalcost = 0
                if (TotalCost != 0)
                {
                    // The credit leg is built first. The debit leg is cloned from it later, so
                    // both legs share the date, references, job card and project.
                    GLTransaction tran = new GLTransaction();
                    tran.JobCard = jobCard;
                    tran.Date = StartDate;

                    // defaults.
                    tran.Description = jobCard.Description;
                    tran.Reference = jobCard.Code;
                    tran.Reference2 = Reference;


                    tran.ModID = ModuleID.JCS;

                    tran.TransactionCodeID = TransactionCode.ID;
                    tran.ProjectID = record.iLineProjectID;
                    // The credit is the signed cost, so on a removal it is a negative amount.
                    tran.Credit = TotalCost;

                    if (this.Source == TransactionSource.Inventory)
                    {
                        // The inventory stock account is resolved by the item for the line's
                        // warehouse, with the transaction code's stock account for the job's
                        // posting method passed in.
                        tran.Account = ((InventoryItem)Account).GetItemStockAccount(WarehouseContext, TransactionCode.GLAccounts[jobCard.PostingMethod].StockAccount);
                    }
                    else if (this.Source == TransactionSource.Payables || this.Source == TransactionSource.Ledger || this.Source == TransactionSource.Payroll)
                    {
                        if (this.Source == TransactionSource.Payables)
                        {
                            tran.ARAPAccountID = ((Supplier)Account).ID;
                        }

                        // When purchase tax applies, a tax-account posting is made from the same
                        // transaction object before the object is pointed at the offsetting
                        // account.
                        if (this.PurchasesTotalTax != 0)
                        {
                            tran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].TaxAccount;
                            if (this.Source == TransactionSource.Payables)
                                tran.ModID = ModuleID.TaxAP;
                            else
                                tran.ModID = ModuleID.Tax;

                            tran.Debit = PurchasesTotalTax;
                            tran.Post();
                        }

                        // The offsetting account depends on the source: supplier control for
                        // payables, recovery for payroll, and the line's own GL account for ledger
                        // lines.
                        if (this.Source == TransactionSource.Payables)
                        {
                            tran.ModID = ModuleID.JCS;
                            tran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].SupplierControlAccount;
                            tran.TaxRate = PurchasesTaxRate;
                            tran.Tax = PurchasesTotalTax;
                        }
                        else if (this.Source == TransactionSource.Payroll)
                        {
                            tran.ModID = ModuleID.JCG;
                            tran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].RecoveryAccount;
                        }
                        else
                        {
                            tran.ModID = ModuleID.JCG;
                            tran.Account = Account;
                        }

                        // The credit covers the cost plus tax. For example, a cost of 100 with 15
                        // tax credits 115.
                        tran.Credit = TotalCost + PurchasesTotalTax;

                    }
                    tran.Post();

                    // The clone carries every field of the credit leg into the debit leg,
                    // including Credit, which is then left as is apart from the fields reassigned
                    // below.
                    tran = (GLTransaction)tran.Clone();

                    // The job's WIP override account wins. Otherwise inventory lines use the
                    // item's WIP account for the warehouse, and other lines use the transaction
                    // code's WIP account.
                    if (jobCard.OverrideWIPGLAccount != null)
                    {
                        tran.Account = jobCard.OverrideWIPGLAccount;
                    }
                    else if (this.Source == TransactionSource.Inventory)
                    {
                        tran.Account = ((InventoryItem)Account).GetItemWipAccount(WarehouseContext, TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccount);
                    }
                    else
                    {
                        tran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccount;
                    }

                    if (Kind == TransactionKind.Addition && Source == TransactionSource.Ledger)
                    {
                        tran.TaxRate = PurchasesTaxRate;
                    }

                    switch (this.Source)
                    {
                        // For payables, this case sets Account to the transaction code's WIP
                        // account, which replaces whatever account was chosen above, including the
                        // job's override.
                        case TransactionSource.Payables:
                            tran.ARAPAccountID = ((Supplier)Account).ID;
                            tran.TaxRate = PurchasesTaxRate;
                            tran.Tax = PurchasesTotalTax;
                            tran.ModID = ModuleID.JCS;
                            tran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccount;
                            tran.Debit = TotalCost;
                            break;
                        case TransactionSource.Ledger:
                        case TransactionSource.Payroll:
                            tran.ModID = ModuleID.JCG;
                            tran.TaxRate = PurchasesTaxRate;
                            tran.Tax = PurchasesTotalTax;
                            break;
                        default:
                            break;
                    }

                    // The debit is the signed cost, so a removal debits a negative amount,
                    // mirroring the credit leg.
                    tran.Debit = TotalCost;
                    tran.Post();
					
					// The cost is stored as a magnitude, like the other totals in Save.
					record.fLineTotalCost = TotalCost * internRectifier;
				}
			}

			// The choice between insert and update rests only on whether the row has an ID yet.
			if (LongID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		/// <summary>
		/// Worker lines post no subledger transaction. With job-specific WIP on, a negative
		/// quantity is checked against, and then drawn from, the WIP that other lines of the job
		/// hold for the same worker.
		/// </summary>
		private void processWorkerWip()
        {
            double qty = this.StockingUnitQuantity;

            if (Quantity < 0 && Defaults.JobCosting.JobSpecificWip)
            {
                double qtyAvail = this.getAvailableWip(this.Account);

                // For example, if other lines hold 5 in WIP and this line removes 7, then |−7| > 5
                // and the removal is rejected.
                if (Math.Abs(qty) > qtyAvail)
                {
                    throw new EvolutionException("Insufficient quantity of Worker '{0}' available on job for work-in-progress reduction (Available: {1}).", this.Worker.Code, qtyAvail);
                }

                this.reduceAvailableWip(this.Account, qty, this.TotalCost);
            }
        }

		private void processAPWip()
		{
            // Payables lines post a supplier transaction for cost plus tax.
            SupplierTransaction stran = new SupplierTransaction();

            stran.Account = this.Account;
            stran.ModID = ModuleID.JCS;
            // The transaction code is rebuilt from this job's posting-method accounts for WIP,
            // supplier control and tax.
            stran.TransactionCode = this.TransactionCode.AsTransactionCode(this.TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccountID,
                                                                           this.TransactionCode.GLAccounts[jobCard.PostingMethod].SupplierControlAccountID,
                                                                           this.TransactionCode.GLAccounts[jobCard.PostingMethod].TaxAccountID);

            stran.Description = this.Account.Description;
            stran.TaxRate = this.PurchasesTaxRate;
            stran.Amount = this.TotalCost + this.PurchasesTotalTax;
            stran.Tax = this.PurchasesTotalTax;

            // Each handler sets e.Posted to true. Save then writes this line's GL entries itself
            // after the switch.
            stran.GLCreditPosting += cancelGLPosting;
            stran.GLDebitPosting += cancelGLPosting;
            stran.GLVatPosting += cancelGLPosting;

            stran.Reference = jobCard.Code;
            stran.Reference2 = Reference;
			stran.ProjectID = record.iLineProjectID;

            stran.Post();
		}

        private void cancelGLPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // Sets Posted on the event arguments it receives.
            e.Posted = true;
        }

		private void processInventoryWip()
		{
			// The account is cast to InventoryItem without a check. Save only calls this method
			// for Inventory lines.
			InventoryItem iitem = (InventoryItem)this.Account;

			InventoryTransaction itran = new InventoryTransaction();
			itran.InventoryItem = (InventoryItem)this.Account;
			itran.Date = record.dStartDate;
			itran.Unit = this.Unit;
			// The WIP quantity is signed. The Operation chosen below is what distinguishes an
			// increase from a decrease.
			itran.QuantityWIP = this.Quantity;
			itran.UnitCost = unitCostPrice;
			itran.Reference = jobCard.Code;
			itran.Reference2 = this.Reference;
			itran.Description = this.Description;
			// The transaction code is built from this job's posting-method WIP and stock accounts.
			itran.TransactionCode = TransactionCode.AsTransactionCode(TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccountID,
																	  TransactionCode.GLAccounts[jobCard.PostingMethod].StockAccountID);
			itran.Warehouse = this.Warehouse;
			itran.BinLocation = this.BinLocation;
			itran.ModID = ModuleID.JCS;
			itran.JobCardID = this.jobCard.ID;
            itran.GLAccountID = TransactionCode.GLAccounts[jobCard.PostingMethod].StockAccountID;
			
			itran.Operation = this.Quantity < 0 ? InventoryOperation.Decrease : InventoryOperation.Increase;

            if (this.SerialNumbers != null)
            {
                this.SerialNumbers.ResetSerial(itran.Operation);
            }
				
			// Serial numbers are only allowed on serial-tracked items.
			if (serialNumbers.Count > 0 && !iitem.IsSerialTracked)
			{
				throw new EvolutionException(string.Format("{1} serial numbers were specified for non-serial-numbered item code '{0}'", iitem.Code, serialNumbers.Count));
			}

			// The serial count is checked against the absolute quantity. For Quantity −3, four
			// serials are too many. A strictly tracked item with two serials fails with the
			// message for two of the required three.
			if (iitem.IsSerialTracked)
			{
				double qty = Math.Abs(this.Quantity);
				
				if (serialNumbers.Count > qty)
				{
					throw new EvolutionException(string.Format("{1} serial numbers were specified for item code '{0}' while the required quantity is {2}", iitem.Code, serialNumbers.Count, qty));
				}

				if (iitem.IsStrictSerialTracked && qty > serialNumbers.Count)
				{
					if (serialNumbers.Count == 0)
					{
						throw new EvolutionException(string.Format("No serial numbers were specified for item code '{0}'", iitem.Code));
					}
					else
					{
						throw new EvolutionException(string.Format("Only {1} of the required {2} serial numbers were specified for item code '{0}'", iitem.Code, serialNumbers.Count, qty));
					}
				}
			}

			if (serialNumbers.Count > 0)
			{
				SerialNumberLinkStore ostore = new SerialNumberLinkStore();
                // A new serial-number group number goes to both the link store and the row, so
                // SerialNumberGroupID reports it afterwards.
                ostore.SerialNumberGroupID = record.iSerialNumberGroupID = Defaults.GetNextSNGroupNumber();

                if (Kind == TransactionKind.Addition)
                {
                    // Additions move serials into the job's WIP. Removals return them to the
                    // line's warehouse, or to no account when no warehouse context is set.
                    serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IssuedWIP;
                    serialNumbers.MovementParameters.NewAccount = this.jobCard;
                }
                else // Removal 
                {
                    serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.ReturnedWIP;
                    serialNumbers.MovementParameters.NewAccount = this.warehouseContext != null ? this.warehouseContext.Warehouse : null;
                }

                foreach (SerialNumber number in serialNumbers)
                {
                    // A serial with ID 0 is new and is tied to this item. An existing serial must
                    // already belong to the same item.
                    if (number.ID == 0)
                    {
                        // New serial - assigned stock item here.
                        number.StockItem = iitem;
                    }
                    else if (number.StockItem.ID != iitem.ID)
                    {
                        throw new EvolutionException(string.Format("The serial number '{0}' belongs to stock item '{1}' while the job transaction is for item '{2}'",
                            number.Code, number.StockItem.Code, iitem.Code));
                    }

                    // A serial can only be removed from the job that currently holds it.
                    if (Kind == TransactionKind.Removal && number.CurrentAccountID != this.jobCard.ID)
                    {
                        throw new EvolutionException(string.Format("The serial number '{0}' is not currently associated with job '{1}' and cannot be removed",
                            number.Code, this.jobCard.Code));
                    }

                    // One link row is written per serial, each under the shared group number.
                    ostore.SerialMFID = number.ID;
                    ostore.Execute();
                }

                itran.SerialNumbers = serialNumbers;
			}

            if (this.Lot != null)
            {
                // With processing set to true, ValidateLot also checks quantity, expiry and lot
                // status.
                this.ValidateLot(this.Lot, true);
                
                itran.Lot = this.Lot;

                if (Kind == TransactionKind.Addition)
                {
                    itran.LotMovementParameters.Movement = LotTransaction.LotMovement.Move_to_job;
                }
                else // Removal
                {
                    itran.LotMovementParameters.Movement = LotTransaction.LotMovement.Return_from_job;
                }

                // The lot movement is recorded against the job card, in either direction.
                itran.LotMovementParameters.AccountID = this.jobCard.ID;
            }

            if (this.InventoryItem.IsAttribute)
            {
                itran.xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, 
                                                            QuantitySource.JobCard, QuantityGroupType.InventoryTransaction);             
            }
            else
            {
                // Items without attributes get an empty attribute XML.
                itran.xAttribute = Utils.StringToSqlXML(string.Empty);
            }

            // Quantities are compared in stocking units, so a line entered in another unit is
            // converted first.
            double qtyWip = this.StockingUnitQuantity;			
			// For example, with job-specific WIP on and other lines holding 5 in stocking units, a
			// line of −7 is rejected. A line of −4 succeeds and reduces those lines by 4.
			if (this.Quantity < 0 && Defaults.JobCosting.JobSpecificWip && !this.InventoryItem.IsServiceItem)
			{
				double qtyAvail = this.getAvailableWip(this.InventoryItem);

				if (Math.Abs(qtyWip) > qtyAvail)
				{
					throw new EvolutionException("Insufficient quantity of item '{0}' available on job for work-in-progress reduction (Available: {1}).", iitem.Code, qtyAvail);
				}

                this.reduceAvailableWip(this.InventoryItem, qtyWip, this.TotalCost);
			}
			else if (iitem.QtyFree < qtyWip && !Defaults.Inventory.AllowNegativeQty && !this.InventoryItem.IsServiceItem)
			{
				throw new EvolutionException("Insufficient quantity of item '{0}' available for work-in-progress transaction.", iitem.Code);
			}						

			// wipTran_BeforePost sets the GL amounts from TotalCost. GL posting by the inventory
			// transaction is switched off because Save writes the GL entries.
			itran.BeforePost += wipTran_BeforePost;
			itran.tran.ChargeComm = false;
			itran.PostToGL = false;
			itran.ProjectID = record.iLineProjectID;
      		itran.Post();

            // The item's per-attribute job WIP quantities are updated from the XML that was just
            // posted, for this line's warehouse, lot and bin.
            this.InventoryItem.UpdateItemAttributeQtyJCWip(itran.xAttribute, this.WarehouseID, this.LotID, this.BinLocationID);
        }

		private TaxRate getDefaultTaxType()
		{
			// to determine the tax rate for job detail (transaction) lines, the following
			// rules will apply:
			// 1. try to use the job card's customer's tax rate.  If the customer is nil, skip to step 2.
			// 2. use the inventory defaults invoice tax rate for additions and the credit note tax rate for removals.


			if (this.jobCard != null && this.jobCard.Account != null)
			{
				// A customer that charges tax but has no default rate falls through to the stock
				// defaults below.
				if (this.jobCard.Account.ChargeTax)
				{
					if (this.jobCard.Account.DefaultTaxRateID > 0)
					{
						return this.jobCard.Account.DefaultTaxRate;
					}
				}
				else
				{
					return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
				}
			}

			// Additions use the stock invoice tax type and removals use the credit-note tax type.
			if (this.Kind == TransactionKind.Addition)
			{
				return new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
			}
			else
			{
				return new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
			}
		}

		/// <summary>
		/// Sums the stocking-unit WIP of every other line on the job whose account equals the given
		/// one. This line is excluded by comparing references.
		/// </summary>
		private double getAvailableWip(AccountBase item)
		{
			double qty = 0;

			// loop over all the existing detail lines, adding up the available quantity where the inventory item matches the current item.
			foreach (JobDetail jcline in this.jobCard.Detail)
			{
				if ((object)jcline != (object)this && jcline.Account.Equals(item))
				{
					qty += jcline.StockingUnitQuantityWIP;
				}
			}

			return qty;
		}

        /// <summary>
        /// Draws the requested quantity and cost from the job's other matching lines in list order.
        /// Each touched line is updated in the database at once. For example, if line A holds 2 and
        /// line B holds 5, reducing by 4 leaves A at 0 and B at 3.
        /// </summary>
        private void reduceAvailableWip(AccountBase item, double quantity, double totalcost)
        {
            double qtyToReduce = Math.Abs(quantity);
            double costToReduce = Math.Abs(totalcost);

            // reduce the existing qty on hand.
            foreach (JobDetail jcline in this.jobCard.Detail)
            {
                if ((object)jcline != (object)this && jcline.Account.Equals(item))
                {
                    // The cost taken from each line is capped by that line's remaining WIP cost,
                    // independently of the quantity taken.
                    double qtyReduced = Math.Min(qtyToReduce, jcline.StockingUnitQuantityWIP);
                    double costReduced = Math.Min(costToReduce, jcline.record.fTransWIPAvailable);

                    jcline.StockingUnitQuantityWIP -= qtyReduced;
                    jcline.record.fTransWIPAvailable -= costReduced;

                    jcline.record.Update();

                    qtyToReduce -= qtyReduced;
                    costToReduce -= costReduced;

                    if (qtyToReduce == 0)
                    {
                        break;
                    }
                }
            }

            // Any quantity left over after going through all matching lines means the job held too
            // little WIP.
            if (qtyToReduce > 0)
            {
                throw new EvolutionException("Work-in-progress reduction could not be completed due to insufficient WIP quantity available on job (item: {0}).", this.InventoryItem.Code);
            }
        }

        /// <summary>
        /// Puts the line cost on the right side of the inventory transaction's GL record. A
        /// positive cost is a debit. A negative cost becomes a positive credit, so −30 credits 30.
        /// </summary>
        private void wipTran_BeforePost(object sender, EventArgs e)
		{
			InventoryTransaction oitran = (InventoryTransaction)sender;

			if (this.TotalCost >= 0)
			{
				oitran.tran.Debit = oitran.tran.ForeignDebit = (SqlDouble)this.TotalCost;
				oitran.tran.Credit = oitran.tran.ForeignCredit = (SqlDouble)0;
			}
			else
			{
				oitran.tran.Debit = oitran.tran.ForeignDebit = (SqlDouble)0;
				oitran.tran.Credit = oitran.tran.ForeignCredit = (SqlDouble)(-this.TotalCost);
			}
        }
		
		public double SalesTotalExcl
		{
			get
			{
				// The discount is subtracted before rounding. For example, 4 × 25 with a 10%
				// discount gives 100 − 10 = 90.
				return Utils.CurrencyRound((Quantity * UnitSellingPrice) - Discount);
			}
		}

		public double SalesTotalTax
		{
			get
			{
				if (SalesTaxRate == null || SalesTaxRate.Rate == 0) return 0;

				// Tax is worked out on the discounted value. For example, 90 at 15% gives 13.5.
				return Utils.CurrencyRound((Quantity * UnitSellingPrice - Discount)* SalesTaxRate.Rate / 100);
			}
		}

		public double SalesTotalIncl
		{
			get
			{
				return SalesTotalExcl + SalesTotalTax;
			}
		}

		public double BudgetSalesTotalExcl
		{
			get
			{
                return Utils.CurrencyRound((Quantity * BudgetUnitSellingPrice) - Discount);
			}
		}

		public double BudgetPurchasesTotalTax
		{
			get
			{
				if (PurchasesTaxRate == null || PurchasesTaxRate.Rate == 0) return 0;

				// The budget purchase tax uses quantity times budget cost, with no discount
				// applied.
				return Utils.CurrencyRound(Quantity * BudgetUnitCostPrice * PurchasesTaxRate.Rate / 100);
			}
		}

		public double PurchasesTotalTax
		{
			get
			{
				if (PurchasesTaxRate == null || PurchasesTaxRate.Rate == 0)
                {
                    return 0;
                }

				// Purchase tax is based on the unrounded TotalCost. For example, a cost of 200 at
				// 15% gives 30.
				return Utils.CurrencyRound(TotalCost * PurchasesTaxRate.Rate / 100);
			}
		}

		public double BudgetSalesTotalTax
		{
			get
			{
				if (SalesTaxRate == null || SalesTaxRate.Rate == 0) return 0;

				return Utils.CurrencyRound((Quantity * BudgetUnitSellingPrice -Discount) * SalesTaxRate.Rate / 100);
			}
		}

		public double BudgetSalesTotalIncl
		{
			get
			{
				return BudgetSalesTotalExcl + BudgetSalesTotalTax;
			}
		}

		public double BudgetTotalCost
		{
			get
			{
				return Utils.CurrencyRound(Quantity * BudgetUnitCostPrice);
			}
		}

		public double TotalCost
		{
			// The cost is signed like Quantity and is not rounded.
			get { return Quantity * UnitCostPrice; }
		}

		internal void DeleteFinal()
		{
			// Only Inactive lines can be deleted, since their postings have not been made.
			if (Status != JobCard.JobStatus.Inactive)
			{
				throw new EvolutionException("A processed (active or complete) line cannot be deleted.");
			}
			// The serial links for this line are deleted before the row itself.
			this.serialNumbers.Delete(LongID);
			record.Delete();
		}

		public static DataTable List(string criteria)
		{
			// The criteria string goes to DBJCTxLines.List unchanged.
			return DBJCTxLines.List("", criteria);
		}

		public int Index
		{
			get { return record.iLineID; }
			internal set { record.iLineID = value; }
		}

		public double Quantity
		{
			get
			{
				// The row always stores a non-negative quantity. The sign comes back from Kind, so
				// a stored 3 with bPosted false reads as −3.
				if (Kind == TransactionKind.Addition)
					return record.fTransQty;
				else
					return -record.fTransQty;
			}
			set
			{
                // Attribute items must be given their quantity through SetAttributeQuantities.
                // ReCalcLineQuantity sets UseAttributeQtyMethod to true before it assigns the
                // quantity.
                if (InventoryItem != null)
                {
                    if (InventoryItem.IsAttribute && !this.UseAttributeQtyMethod)
                        throw new EvolutionException("Order quantity cannot be set with this property. Use the SetAttributeQuantities method instead.");
                }
				// Once a line has been processed, its quantity can only be set to the value it
				// already holds.
				if (Status != JobCard.JobStatus.Inactive && LongID != 0 && Quantity != value)
				{ 
					throw new EvolutionException("The quantity cannot be changed on a processed (active or complete) line.");
				}

				// Zero counts as an addition.
				if (value >= 0)
				{
					record.bPosted = true;
					record.fTransQty = value;
				}
				else
				{
					record.bPosted = false;
					record.fTransQty = -value;
				}
			}
		}

        internal bool UseAttributeQtyMethod { get; set; }

        public double StockingUnitQuantity
        {
            get
            {
                // Without an item, stocking unit or line unit, no conversion is applied and the
                // line quantity is returned as it is.
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                {
                    return this.Unit.Conversions.ConvertTo(this.InventoryItem.StockingUnit, this.Quantity);
                }

                return this.Quantity;
            }
            set
            {
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                {
                    this.Quantity = this.Unit.Conversions.ConvertFrom(this.InventoryItem.StockingUnit, value);
                }
                else
                {
                    this.Quantity = value;
                }
            }
        }

        public double StockingUnitQuantityWIP
        {
            get
            {
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                {
                    return this.Unit.Conversions.ConvertTo(this.InventoryItem.StockingUnit, this.QuantityWIP);
                }

                return this.QuantityWIP;
            }
            // Private, so it is only written by reduceAvailableWip on sibling lines. The value is
            // converted back into the sibling's own unit.
            private set
            {
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                {
                    this.QuantityWIP = this.Unit.Conversions.ConvertFrom(this.InventoryItem.StockingUnit, value);
                }
                else
                {
                    this.QuantityWIP = value;
                }
            }
        }

		public double QuantityWIP
		{
            get
            {
                // This is the quantity still available to be drawn down by later removal lines.
                // Save sets it, and reduceAvailableWip lowers it.
                return record.fTransQtyAvailable;
            }
			private set { record.fTransQtyAvailable = value; }
		}

		private double internRectifier
		{
			// Turns the signed totals into stored magnitudes: 1 for additions and −1 for removals.
			get { return (Kind == TransactionKind.Addition) ? 1 : -1; }
		}

		public double DiscountPercent
		{
			get { return record.fLineDiscount; }
			set { record.fLineDiscount = value; }
		}

		public double Discount
		{
			// The discount is derived from the stored percentage, so it follows any later change
			// to quantity or price.
			get { return Quantity * UnitSellingPrice * DiscountPercent / 100; }
			set
			{
				if (value < 0)
				{
					throw new EvolutionException("Discount amount cannot be negative");
				}
				if (value > Quantity * UnitSellingPrice)
				{
					throw new EvolutionException("Discount amount cannot exceed nett value");
				}
				// A zero discount stores 0% directly, which avoids dividing by a zero net value.
				if (value == 0)
				{
					record.fLineDiscount = 0;
				}
				else
				{
					// The amount is turned back into a percentage of the net value. For example,
					// 10 on a net value of 4 × 25 = 100 stores 10%.
					record.fLineDiscount = (value/(Quantity * UnitSellingPrice) * 100);
				}
			}
		}
		public SerialNumberCollection SerialNumbers
		{
			get { return serialNumbers; }
		}

        public Unit Unit
        {
            get
            {
                // The unit is loaded lazily from the stored unit ID. Setting UnitID clears the
                // cache so the new ID is loaded on the next read.
                if (this.unit == null && record.iUnitsOfMeasureID > 0)
                {
                    this.unit = new Unit(record.iUnitsOfMeasureID);
                }

                return this.unit;
            }
			set
			{
                RecordBase.RejectUnsaved(value);

                if (value == null)
                {
                    record.iUnitsOfMeasureID = 0;
                    record.iUnitsOfMeasureCategoryID = 0;
                }
                else
                {
                    // only validate the the new Unit if the inventory item is known.
                    if (this.InventoryItem != null)
                    {
                        this.validateUnit(value);
                    }

                    record.iUnitsOfMeasureID = value.ID;
                    record.iUnitsOfMeasureCategoryID = value.CategoryID;
                }

                this.unit = value;
			}
		}

        /// <summary>
        /// RejectNull raises the given message when the item has no stocking unit. The unit is then
        /// looked up through the stocking unit's Conversions indexer.
        /// </summary>
        private void validateUnit(Unit value)
        {
            // validate the Unit is a valid Unit for the item's stocking unit.
            RecordBase.RejectNull(this.InventoryItem.StockingUnit, "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.", this.InventoryItem.Code);
            UnitConversion convert = this.InventoryItem.StockingUnit.Conversions[value];
        }
        
        public int UnitID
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
                    this.unit = null;
                }
            }
        }

        public Lot Lot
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
                    // A lot with no item is looked up for this line's item. A lot that has an item
                    // must match this line's item, or it sets the item when the line has none yet.
                    if (value.InventoryItemID == 0)
                    {
                        if (this.InventoryItemID > 0)
                        {
                            value.FindExisting(this.InventoryItemID);
                        }
                    }
                    else
                    {
                        if (this.InventoryItemID > 0)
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
                    }

                    // Only the saved-state check applies when a lot is assigned. Quantity, expiry
                    // and status are checked when the line is processed.
                    this.ValidateLot(value, false);

                    this.record.iLotID = value.ID;
                }

                this.lot = value;
            }
        }

        public int LotID
        {
            get
            {
                return this.record.iLotID;
            }
            set
            {
                if (value != this.record.iLotID)
                {
                    this.record.iLotID = value;
                    this.lot = null;
                }
            }
        }	

		public Project Project
		{
			get 
			{ 
				// A project that is neither cached nor stored is an error rather than null.
				if (project == null) 
				{
					if (record.iLineProjectID > 0)
                    {
						project = new Project(record.iLineProjectID);
                    }
					else
                    {
						throw new EvolutionException("The project cannot be retrieved since neither the project nor the project ID had been set.");
                    }
				}
				return project;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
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

		public int ProjectID
		{
			get { return record.iLineProjectID; }
			set
			{
				record.iLineProjectID = value;
			}
		}

		public SalesRepresentative SalesRepresentative
		{
			get 
			{
				// The cache is reloaded when SalesRepresentativeID was changed directly, so the
				// object stays in line with the stored ID.
				if (salesRep == null || salesRep != null && salesRep.ID != SalesRepresentativeID) 
				{
					if (record.iLineRepID > 0)
                    {
						salesRep = new SalesRepresentative(record.iLineRepID);
                    }
					else
                    {
						throw new EvolutionException("The sales representative cannot be retrieved since neither the sales representative nor the sales representative ID had been set.");
                    }
				}
				return salesRep;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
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

		public int SalesRepresentativeID
		{
			get { return record.iLineRepID; }
			set { record.iLineRepID = value; }
		}

        [Obsolete("Use WarehouseContext instead.")]
        public WarehouseContext WarehouseData
		{
			get { return this.WarehouseContext; }
			set { this.WarehouseContext = value; }
		}

        public WarehouseContext WarehouseContext
        {
            get
            {
                // The warehouse ID survives changes of item, and the context is rebuilt for
                // whichever item the line has when this is read.
                if (warehouseContext == null && record.iWarehouseID > 0)
                {
                    // The context is built lazily from the stored warehouse ID and the line's
                    // inventory item.
                    warehouseContext = new WarehouseContext(this.InventoryItem, record.iWarehouseID);
                }

                return warehouseContext;
            }
            set
            {
                // On processed lines, only a context for the same warehouse is accepted. When the
                // line has no current context, −1 stands in for its warehouse ID, so any warehouse
                // differs.
                if (Status != JobCard.JobStatus.Inactive && LongID != 0)
				{
                    if (value.Warehouse.ID != (this.WarehouseContext == null ? -1 : this.WarehouseContext.Warehouse.ID))
                    {
                        throw new EvolutionException("Warehouse cannot be changed on a processed (active or complete) line.");
                    }
				}

                warehouseContext = value;
                record.iWarehouseID = this.warehouseContext != null ? this.warehouseContext.Warehouse.ID : 0;

                // The unit cost depends on the warehouse, so it is fetched again for the new
                // context.
                if (this.InventoryItem != null)
                {
                    unitCostPrice = ((InventoryItem)account).GetItemUnitCost(this.warehouseContext);
                }
            }
        }

        public Warehouse Warehouse
        {
            get
            {
                return this.warehouseContext != null ? this.warehouseContext.Warehouse : null;
            }
            set
            {
                // Setting the same warehouse again is a no-op. Null clears the context and the
                // stored warehouse ID.
                if (this.warehouseContext != null && RecordBase.AreEqual(this.warehouseContext.Warehouse, value))
                {
                    return;
                }
                else if (value == null)
                {
                    this.WarehouseContext = null;
                    return;
                }

                if (this.InventoryItem == null)
                    throw new EvolutionException("Cannot set the warehouse on a job detail record before specifying the inventory item.");

                // The context comes from the item's own warehouse contexts, so it always matches
                // the current item.
                this.WarehouseContext = ((InventoryItem)this.account).WarehouseContexts[value];
            }
        }
    
        public int WarehouseID
        {
            get { return this.WarehouseContext != null ? this.WarehouseContext.Warehouse.ID : 0; }
        }

		public double UnitSellingPrice
		{
			get { return record.fUnitPriceExcl; }
			set
			{
                if (value < 0)
                    throw new EvolutionException("Unit price cannot be a negative amount.");

                record.fUnitPriceExcl = record.fUnitPriceExclForeign = value;

                // On unsaved lines, the budget selling price follows the actual price. After the
                // first save the two can differ.
                if (LongID == 0)
                {
                    BudgetUnitSellingPrice = value;
                }
			}
		}

        public double BudgetUnitSellingPrice
        {
            get { return record.fBudgetUnitPriceExcl; }
            set { record.fBudgetUnitPriceExcl = record.fBudgetUnitPriceExclForeign = value; }
        }

		public double BudgetUnitCostPrice
		{
			get { return record.fBudgetUnitCost; }
			set { record.fBudgetUnitCost = value; }
		}

        public JobCard.JobStatus Status
        {
            get { return (JobCard.JobStatus)record.iStatus; }
            set { record.iStatus = (int)value; }
        }

        private bool LineStatusChange
        {
            // True when Status differs from the status captured at load or at the last save.
            get { return !(Status == this.initStatus); }
        }

        public DateTime StartDate
        {
            get { return record.dStartDate; }
            // Setting the start date also moves the end date to the same value. Set EndDate
            // afterwards for a range.
            set { EndDate = record.dStartDate = value; }
        }
    
        public DateTime EndDate
        {
            get { return record.dEndDate; }
            set { record.dEndDate = value; }
        }

        public JobTransactionCode TransactionCode
        {
            get
            {
                if (tranType == null && record.iJobTxTpID > 0)
                {
                    tranType = new JobTransactionCode(record.iJobTxTpID);
                }

                return tranType;
            }
            set
            {
                // A processed line rejects a different code object. The comparison is by
                // reference, not by ID.
                if (Status != JobCard.JobStatus.Inactive && tranType != value && LongID != 0)
                {
                    throw new EvolutionException("Transaction code cannot be changed on a processed (active or complete) line.");
                }
                
                this.tranType = value;

                // The code's sales and costing tax types replace the line's tax type IDs only when
                // they are set. Both taxes are then recomputed.
                if (this.tranType.SalesTaxTypeID > 0)
                {
                    record.iTaxTypeIDInv = this.tranType.SalesTaxTypeID;
                }

                if (this.tranType.CostingTaxTypeID > 0)
                {
                    record.iTaxTypeIDGrv = this.tranType.CostingTaxTypeID;
                }

                record.iJobTxTpID = this.tranType.ID;
                
                this.calculatePurchasesTax();
                this.calculateSalesTax();
            }
        }

		private void calculatePurchasesTax()
		{
            if (PurchasesTaxRate == null)
            {
                record.fTaxRateGrv = 0;
            }
            else
            {
                record.fTaxRateGrv = PurchasesTaxRate.Rate;
            }

            // Purchase tax is stored unrounded. For example, a cost of 200 at 15% stores 30.
            record.fTaxAmountGrv = record.fTaxAmountGrvForeign = TotalCost * (record.fTaxRateGrv / 100);

            // default the budget tax amount to be always the same as the actual budget amount (ideally, this should perhaps not even be done)
            if (this.LongID == 0)
            {
                record.fBudgetLineTotalTaxAmountGrv = record.fBudgetLineTotalTaxAmountGrvForeign = record.fTaxAmountGrv;
            }
		}

		private void calculateSalesTax()
		{
            if (SalesTaxRate == null)
            {
                record.fTaxRateInv = 0;
            }
            else
            {
                record.fTaxRateInv = SalesTaxRate.Rate;
            }

            // This is a provisional figure. Save overwrites it with the rounded SalesTotalTax
            // times internRectifier.
            record.fLineTotalTaxAmountInv = record.fLineTotalTaxAmountInvForeign = SalesTotalExcl * (record.fTaxRateInv / 100);
		}

        public string Reference
        {
            get { return record.cReference; }
            set { record.cReference = value; }
        }

        public double UnitCostPrice
        {
            get
            {
                // The stored unit cost is converted through the line's unit to the stocking unit,
                // just as StockingUnitQuantity converts quantities.
                if (this.Unit != null && this.InventoryItem != null && this.InventoryItem.StockingUnit != null)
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
                // Inventory costs come from the item and warehouse, so any value different from
                // the stored cost is rejected.
                if (Source == TransactionSource.Inventory && record.fUnitCost != value)
                {
                    throw new EvolutionException("Altering of unit cost prices on job detail records is currently not supported.");
                }
                
                if (Source == TransactionSource.Payables || Source == TransactionSource.Ledger || Source == TransactionSource.Payroll)
                {
                    // Assigning the value already stored is a no-op. A different value goes
                    // through the unitCostPrice setter with its checks.
                    if (record.fUnitCost != value)
                    {
                        this.unitCostPrice = value;
                    }
                }
            }
        }

        internal double unitCostPrice
		{
            get
            {
                return this.record.fUnitCost;
            }
			set
			{
                // Costs must be zero or positive, whatever the sign of the line.
                if (value < 0)
                    throw new EvolutionException("Unit cost cannot be a negative amount.");

                // After posting, the cost is frozen on saved lines that are not Inactive.
                if (IsSaved && Status != JobCard.JobStatus.Inactive && record.fUnitCost != value)
                {
                    throw new EvolutionException("The unit cost on an processed job detail record cannot be altered.");
                }

                record.fUnitCost = value;

                if (LongID == 0)
                {
                    // The budget is copied from the converted UnitCostPrice, not from the raw
                    // stored value.
                    BudgetUnitCostPrice = UnitCostPrice;
                }

				calculatePurchasesTax();
			}
		}
    	
        public TransactionSource Source
		{
			get
			{
                return (TransactionSource)record.iSource;
			}
			internal set 
            { 
                record.iSource = (int)value; 
                
                // Supplier, ledger and worker lines always begin as a single addition, so the
                // Quantity setter rules apply here, including the processed-line check.
                if (value != TransactionSource.Inventory)
                {
                    this.Quantity = 1;
                }
            }
		}

        public TaxRate SalesTaxRate
		{
			get
			{
				if (salesTaxType == null && record.iTaxTypeIDInv > 0) 
				{
					salesTaxType = new TaxRate(record.iTaxTypeIDInv);
				}
				return salesTaxType;
			}
			
			set
			{
				salesTaxType = value; 
                // The rate is dereferenced at once, so a non-null TaxRate is required.
                record.iTaxTypeIDInv = value.ID;
				calculateSalesTax();
			}
        }

		public TaxRate PurchasesTaxRate
		{
			get
			{
				if (purchasesTaxType == null && record.iTaxTypeIDGrv > 0) 
				{
					purchasesTaxType = new TaxRate(record.iTaxTypeIDGrv);
				}
				return purchasesTaxType;
			}
			set
			{
				purchasesTaxType = value;
                // As with the sales rate, a non-null TaxRate is required, and purchase tax is
                // recomputed right away.
                record.iTaxTypeIDGrv = value.ID;
				calculatePurchasesTax();
			}
		}

		private void Initialise()
		{
            record.cUserName = DatabaseContext.CurrentAgentName;
			record.dStartDate = record.dEndDate = DateTime.Today;
			// A new line starts as an Addition with an exchange rate of 1 and commission enabled.
			record.bPosted = true;
			record.fExchangeRate = 1.0;
			record.bChargeCom = true;

			// The status is captured from the new row, so LineStatusChange reports false until
			// Status is assigned.
			this.initStatus = (JobCard.JobStatus)record.iStatus; 
            this.UseAttributeQtyMethod = false;

            this.attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
            this.attributeTxQuantityGroup.Clear();
            this.xAttribute = Utils.StringToSqlXML(string.Empty);
		}        

        private void Validate()
        {
            // The job card must be attached and saved, and an account must be set, before anything
            // else is checked.
            RecordBase.RejectNull(this.jobCard, "Job detail object has to be assigned to an job card before being saved.");
            RecordBase.RejectUnsaved(this.jobCard, "Job detail object cannot be saved before its parent (job card) is saved.");
            RecordBase.RejectNull(this.Account, "An 'active' job transaction requires that an account be specified.");

            // A new line cannot be created directly as Completed. A saved line cannot be moved
            // into Completed through Save either.
            if (!IsSaved && Status == JobCard.JobStatus.Completed)
            {
                throw new EvolutionException("Job detail object with status : 'Completed' cannot be saved.");
            }

            if (IsSaved && LineStatusChange && Status == JobCard.JobStatus.Completed)
            {
                throw new EvolutionException("Job detail object with status : 'Completed' cannot be saved.");
            }

            // The stock, location and transaction-code checks only apply to lines being activated.
            if (Status == JobCard.JobStatus.Active)
            {
                if (Source == TransactionSource.Inventory)
                {
                    if (this.InventoryItem.IsWarehouseTracked)
                    {
                        if (this.WarehouseContext == null)
                        {
                            throw new EvolutionException("Warehouse not specified for warehouse-tracked inventory item '{0}'.", this.InventoryItem.Code);
                        }
                        else if (this.WarehouseContext.InventoryItem.ID != this.InventoryItem.ID)
                        {
                            throw new EvolutionException("Incorrect warehouse context specified.");
                        }
                        else if (this.InventoryItem.IsServiceItem == false && this.Warehouse.AllowMultipleBins)
                        {
                            // Non-service items in warehouses that allow multiple bins need a bin.
                            RecordBase.RejectNull(this.BinLocation, "Warehouse allow multiple bins, but no bin location was specified for inventory item '{0}'", this.InventoryItem.Code);
                        }
                    }
                    else
                    {
                        if (this.warehouseContext != null)
                        {
                            // If the warehouse is not tracked on the item, clean it up now.
                            // We can't just clean it up when the item gets set, as we want validation of the specified data.
                            warehouseContext = null;
                        }
                    }

                    this.ValidateQtyAvailable();
                    this.InventoryItem.ValidateLot(this.Lot);
                }

                // The transaction code must exist and be of the same source as the line.
                if (TransactionCode == null)
                {
                    throw new EvolutionException("An 'active' job transaction requires that a transaction code be specified.");
                }
                else if (TransactionCode.Source != Source)
                {
                    throw new EvolutionException("'{0}' transaction codes cannot be used on '{1}' job transactions.",
                        TransactionCode.Source, Source);
                }
            }
        }

		private void ValidateQtyAvailable()
		{
			//Make sure enough quantity is available in the warehouse / bin location
			if (InventoryItem != null && !InventoryItem.IsServiceItem)
			{
				// qty available once invoiced, always.
				if (Kind == TransactionKind.Addition)
				{
					// Negative stock is allowed only when the global default permits it and so
					// does either the item's setting in the chosen warehouse or the item itself.
					if (Defaults.Inventory.AllowNegativeQty)
					{
						// Negative stock is only allowed when the global setting permits it and
						// either the warehouse context or the item permits it too.
						if (this.InventoryItem.IsWarehouseTracked && Warehouse != null && this.InventoryItem.WarehouseContexts[Warehouse.ID].AllowNegativeStock)
						{
							return;
						}
						else if (this.InventoryItem.AllowNegativeStock)
						{
							return;
						}
					}
					
					double qtyAvail = 0;
					// Stock is compared in stocking units, as a positive amount.
					double qtyRequired = Math.Abs(StockingUnitQuantity);
					
					
					// The checks run from narrowest to widest: bin, then warehouse, then the whole
					// item. The first shortfall found raises the error.
					if (InventoryItem.IsWarehouseTracked && Warehouse != null && Warehouse.AllowMultipleBins && BinLocation != null)
					{
						qtyAvail = InventoryItem.WarehouseContexts[Warehouse.ID].MultipleBinLocations[BinLocation.ID].QtyFree;
						if (qtyAvail < qtyRequired)
						{
                              throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity available for Bin: " +
																		 "'{1}' (Inventory item: '{2}') ", Index, BinLocation.Name, InventoryItem.Code) +
                                                                     string.Format("Available qty: {0}.  Required qty: {1}", qtyAvail, qtyRequired));
						}
					}

					if (InventoryItem.IsWarehouseTracked && Warehouse != null)
					{
						qtyAvail = InventoryItem.WarehouseContexts[Warehouse.ID].QtyFree;
						if (qtyAvail < qtyRequired)
						{
							throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity available for Warehouse: " +
																		"'{1}' (Inventory item: '{2}') ", Index, Warehouse.Code, InventoryItem.Code) +
                                                                    string.Format("Available qty: {0}.  Required qty: {1}", qtyAvail, qtyRequired));
						}
					}

					qtyAvail = InventoryItem.QtyFree;
					if (qtyAvail < qtyRequired)
					{
                        throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity available for Inventory Item: " +
																    "'{1}' ", Index, InventoryItem.Code) +
                                                                    string.Format("Available qty: {0}.  Required qty: {1}", qtyAvail, qtyRequired));
					}

                    this.ValidateAttributeQtyAvailable();
				}
				else if (Kind == TransactionKind.Removal)
				{
					// no neative line quantities are allowed, so this should be just fine.
					double qtyWIP = this.AvailableWipQty();
					// All three removal checks below compare the same AvailableWipQty total. Which
					// message appears depends only on whether a warehouse and a bin are present.
					double qtyRequired = Math.Abs(StockingUnitQuantity);

					if (InventoryItem.IsWarehouseTracked && Warehouse != null && Warehouse.AllowMultipleBins
						 && BinLocation != null && qtyWIP < qtyRequired)
					{
                        throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity in Work In Progress for Bin: " +
																    "'{1}' (Inventory item: '{2}') ", Index, BinLocation.Name, InventoryItem.Code) +
                                                                    string.Format("Work In Progress qty: {0}.  Required qty: {1}", qtyWIP, qtyRequired));
					}

					if (InventoryItem.IsWarehouseTracked && Warehouse != null && qtyWIP < qtyRequired)
					{
                        throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity in Work In Progress for Warehouse: " +
																    "'{1}' (Inventory item: '{2}') ", Index, Warehouse.Code, InventoryItem.Code) +
                                                                    string.Format("Work In Progress qty: {0}.  Required qty: {1}", qtyWIP, qtyRequired));
					}
					
					if (qtyWIP < qtyRequired)
					{
                        throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity in Work In Progress for Inventory Item: " +
																    "'{1}' ", Index, InventoryItem.Code) +
                                                                    string.Format("Work In Progress qty: {0}.  Required qty: {1}", qtyWIP, qtyRequired));
					}

                    this.ValidateAttributeQtyAvailable();
				}
			}
		}

		/// <summary>
		/// Sums the stocking-unit WIP of the other lines with the same item, warehouse ID and bin
		/// ID. A line with no warehouse or bin matches only lines that also report 0.
		/// </summary>
		private double AvailableWipQty()
		{
			double qty = 0;

			foreach (JobDetail dtl in jobCard.Detail)
			{
				if (dtl != this && dtl.InventoryItemID.Equals(InventoryItemID) 
					&& dtl.WarehouseID.Equals(WarehouseID) && dtl.BinLocationID.Equals(BinLocationID))
				{
					qty += dtl.StockingUnitQuantityWIP;
				}
			}

			return qty;
		}


		private void ValidateLot(Lot value, bool processing)
        {
            if (value == null)
                return;

            // A lot that is not saved cannot be used once the line belongs to a job card.
            if (value.IsSaved == false && jobCard != null)
            {
                throw new EvolutionException("Lot number '{0}' (inventory item '{1}') does not exist in the database and cannot be used on a job card.",
                                             value.Code, InventoryItem.Code);
            }

            if (processing)
            {
                double qtyAvailable = 0;
                double requiredQty = Math.Abs(this.Quantity);
                
                // A removal may only draw on lot quantity already in WIP. An addition draws on the
                // lot's free quantity.
                bool wipOnly = Quantity < 0; // cannot use WIP quantity to fulfill transactions that add more than the orisignal quantity.

                // If the item is being added and the available quantity is insufficient, validation will fail.

                if (this.Lot.CheckQtyAvailable(requiredQty, this.WarehouseID, this.BinLocationID, wipOnly, out qtyAvailable) == false)
                {
                    throw new EvolutionException("Insufficient quantity of Lot '{0}' (inventory item '{1}') available{2}.  Required: {3}; available: {4}",
                         this.Lot.Code, this.InventoryItem.Code, wipOnly ? " in WIP" : string.Empty, requiredQty, qtyAvailable);
                }

                // Expiry is checked against today's date, not the line's start date.
                if (DateTime.Today > this.Lot.ExpiryDate)
                {
                    throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be invoiced.  Expiry date: {2:g}",
                                                 this.Lot.Code, this.InventoryItem.Code, lot.ExpiryDate);
                }

                if (this.Lot.Status.AllowSales == false)
                {
                    throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be used on a job while in the '{2}' status.",
                                                 this.Lot.Code, this.InventoryItem.Code, lot.Status.Description);
                }
            }
        }

		internal void SetJob(JobCard owner)
		{
			// Attaching the job card also applies the customer's tax rate, or the no-charge rate
			// for customers that do not charge tax. A customer without a default rate leaves the
			// current rate.
			this.jobCard = owner;

            if (this.jobCard.Account != null)
            {
                if (this.jobCard.Account.ChargeTax)
                {
                    if (this.jobCard.Account.DefaultTaxRateID > 0)
                    {
                        this.SalesTaxRate = this.jobCard.Account.DefaultTaxRate;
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
			// Zeroing the ID makes IsSaved false, so the next Save validates the line again and
			// inserts it as a new row.
			record.idJCTxLines = 0;
		}

		public void SetUserField(string fieldName, object fieldValue)
		{
			// Stored in the row's UserFields collection and written to the database on the next
			// insert or update.
			UserFields[fieldName] = fieldValue;
		}
		public object GetUserField(string fieldName)
		{
			return UserFields[fieldName];
		}

        #endregion

        #region ATTRIBUTES
        public AttributeTxQuantityGroup ListAttributeQuantities()
        {
            // Returns the line's attribute quantities as a group, for BatchLine quantity type.
            return AttributesHelper.ListAttributeQuantities(this.AttributeTxQuantityGroup, QuantitySource.JobCard, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Set the attribute quantities of the batch line that have a combination of multiple variable attributes.
        /// </summary>
        /// <param name="quantity">Line quantity that adds up all attribute quantities.</param> 
        /// <param name="args">AttributeTypeValue that determines combination of multiple variable attributes.</param>        
        public void SetAttributeQuantities(double quantity, params AttributeTypeValue[] args)
        {
            if (this.InventoryItem == null)
            {
                throw new EvolutionException("An Inventory Item needs to be set first.");
            }
            if (this.InventoryItem.IsAttribute == false)
            {
                throw new EvolutionException("Only Attribute Inventory Item can be set.");
            }
            if (this.InventoryItem.IsAttribute && this.InventoryItem.HasVariableAttributes == false)
            {
                throw new EvolutionException("Only Inventory Item with Variable Attributes can be set with this method");
            }
            
            AttributesHelper.AttributeValidations(this.InventoryItem, args);

            // A negative index means the combination was not found, so a new entry is added. For
            // example, for −1, Math.Abs(−1) = 1 ≠ −1. An existing combination has its quantity
            // replaced instead.
            int index = this.ReturnTransactionQtyIndex(args);
            if (Math.Abs(index) != index)
                this.AddTransactionQty(quantity, args);
            else
                this.ResetTransactionQty(quantity, index);

            // The line quantity is always rebuilt from the combinations, so it equals their signed
            // total.
            this.ReCalcLineQuantity();
        }

        [ComVisible(false)]
        public void SetAttributeQuantities(double quantity, List<AttributeTypeValue> list)
        {
            // Converts the list and calls the params overload with the same checks.
            this.SetAttributeQuantities(quantity, list.ToArray());
        }

        /// <summary>
        /// Determines if the combination of multiple variable attributes exist in the batch attribute tx qty group.
        /// </summary>
        /// <param name="args">AttributeTypeValue that determines combination of multiple variable attributes.</param>
        /// <returns>Returns integer index of the batch attribute tx qty group. Returns -1 if the combination does not exists.</returns>
        private int ReturnTransactionQtyIndex(params AttributeTypeValue[] args)
        {
            return AttributesHelper.TransactionQtyIndex(this.AttributeTxQuantityGroup, args);
        }

        /// <summary>
        /// Reset the batch attribute tx qty group if the variable attribute combination already exists.
        /// </summary>
        /// <param name="quantity">New quantity of the existing combination.</param>
        /// <param name="index">Index of the combination in the batch attribute tx qty group.</param>
        private void ResetTransactionQty(double quantity, int index)
        {
            AttributesHelper.ResetJobQty(this.AttributeTxQuantityGroup, quantity, index);
        }

        /// <summary>
        /// Adds the batch attribute tx qty group if the variable attribute combination does not exist.
        /// </summary>
        /// <param name="quantity">Quantity of the new combination.</param>
        /// <param name="args">AttributeTypeValue of the new combination.</param>
        private void AddTransactionQty(double quantity, params AttributeTypeValue[] args)
        {
            AttributeCollection attributeCollection = new AttributeCollection();

            foreach (AttributeTypeValue kvp in args)
            {
                global::Attribute observation = AttributesHelper.CreateAttribute(kvp);
                attributeCollection.Add(observation);
            }

            AttributeTxQuantityCollection txQtyCollection = new AttributeTxQuantityCollection(this.AttributeTxQuantityGroup);
            // The transaction quantity is stored as a magnitude. The WIP-available quantity keeps
            // the sign, which later sets the line's Kind.
            txQtyCollection.QtyJCTrans = Math.Abs(quantity);
            txQtyCollection.QtyJCWIPAvail = quantity;
            txQtyCollection.Add(attributeCollection);
            
            this.AttributeTxQuantityGroup.Add(txQtyCollection);
        }

        /// <summary>
        /// Calculate and reset the batch line Quantity
        /// </summary>
        private void ReCalcLineQuantity()
        {
            // Setting the flag lets the Quantity setter accept a value for an attribute item.
            UseAttributeQtyMethod = true;
            // The sum of the signed WIP-available quantities becomes the line quantity. For
            // example, combinations of 3 and 2 give 5, which is an Addition.
            this.Quantity = this.AttributeTxQuantityGroup.TotalQtyJCWIPAvail;
        }

        internal void CommitDetailXml()
        {
            // The in-memory combinations are serialised into the row's attribute XML. Save calls
            // this before writing the row.
            this.xAttribute = AttributesSerialization.JobLineAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.JobCard, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Builds one row per requested combination, then checks each against the item's grouped
        /// attribute stock for the same item, warehouse, lot and bin. Every shortfall is collected,
        /// and a single exception lists them all.
        /// </summary>
        public void ValidateAttributeQtyAvailable()
        {   
            if (InventoryItem == null)
                return;
            if (InventoryItem.IsAttribute == false)
                return;
            
            List<string> errors = new List<string>();

            AttributeTxQuantityGroup attributeTxQuantityGroup = this.ListAttributeQuantities();

            if (attributeTxQuantityGroup != null && attributeTxQuantityGroup.AttributeTxQuantity.GetEnumerator().MoveNext())
            {
                System.Data.DataTable txDataTable = AttributesHelper.DataTableJobCardTransactionAttributeQuantities();

                foreach (AttributeTxQuantity row in attributeTxQuantityGroup.AttributeTxQuantity)
                {
                    string attribName = string.Empty;
                    string attribValue = string.Empty;
                    double qtyJCTrans = 0;
                    double qtyJCWIPAvail = 0;

                    int stockID = this.InventoryItemID;
                    int whseID = this.WarehouseID;
                    int lotID = this.Lot != null ? this.Lot.ID : 0;
                    int binID = this.BinLocation != null ? this.BinLocation.ID : 0;

                    // Attributes are sorted by type name and underscores are removed, so each
                    // combination gets the same key whatever order it was entered in.
                    foreach (global::Attribute attrib in row.Attribute.OrderBy(x => x.TypeName).ToArray())
                    {
                        attribName += attrib.TypeName.Replace("_", string.Empty) + ";";
                        attribValue += attrib.Value.Replace("_", string.Empty) + ";";
                    }
                    // The trailing separator is removed. For example, Colour = Red and Size = L
                    // give "Colour;Size" and "Red;L".
                    attribName = attribName != string.Empty ? attribName.Remove(attribName.Length - 1) : attribName;
                    attribValue = attribValue != string.Empty ? attribValue.Remove(attribValue.Length - 1) : attribValue;

                    qtyJCTrans = row.QtyJCTrans;
                    qtyJCWIPAvail = row.QtyJCWIPAvail;

                    txDataTable.Rows.Add(new object[] { stockID, whseID, lotID, binID, attribName, attribValue, qtyJCTrans, qtyJCWIPAvail });
                }

                if (this.Kind == TransactionKind.Addition)
                {
                    System.Data.DataTable attribTxDataTable = this.InventoryItem.ListItemAttributeQuantitiesGrouped();

                    foreach (System.Data.DataRow txRow in txDataTable.Rows)
                    {
                        string txAttrib = txRow["TypeName"].ToString();
                        string txValue = txRow["Value"].ToString();
                        int txStockID = int.Parse(txRow["StockID"].ToString());
                        int txWhseID = int.Parse(txRow["WhseID"].ToString());
                        int txLotID = int.Parse(txRow["LotID"].ToString());
                        int txBinID = int.Parse(txRow["BinLocationID"].ToString());
                        double txQtyJCTrans = double.Parse(txRow["QtyJCTrans"].ToString());
                        double txQtyJCWIPAvail = double.Parse(txRow["QtyJCWIPAvail"].ToString());

                        foreach (System.Data.DataRow stockRow in attribTxDataTable.Rows)
                        {
                            string attrib = stockRow["TypeName"].ToString();
                            string attribValue = stockRow["Value"].ToString();
                            int stockID = int.Parse(stockRow["StockID"].ToString());
                            int whseID = int.Parse(stockRow["WhseID"].ToString());
                            int lotID = int.Parse(stockRow["LotID"].ToString());
                            int binID = int.Parse(stockRow["BinLocationID"].ToString());
                            double qtyOnHand = double.Parse(stockRow["QtyOnHand"].ToString());
                            double qtyReserved = double.Parse(stockRow["QtyReserved"].ToString());
                            double qtyJCWIP = double.Parse(stockRow["QtyJCWIP"].ToString());
                            double qtyMFPWIP = double.Parse(stockRow["QtyMFPWIP"].ToString());

                            // Free stock is on hand minus reserved, job WIP and manufacturing WIP.
                            // For example, 10 − 2 − 3 − 1 = 4.
                            double qtyFree = qtyOnHand - qtyReserved - qtyJCWIP - qtyMFPWIP;

                            if (txAttrib.Equals(attrib) && txValue.Equals(attribValue)
                                && txStockID.Equals(stockID) && txWhseID.Equals(whseID) && txLotID.Equals(lotID) && txBinID.Equals(binID)
                                && txQtyJCTrans > qtyFree)
                            {
                                // The names and values are split back apart and paired. For
                                // example, this gives "Colour: 'Red' Size: 'L'" for the error
                                // text.
                                string[] attribs = txAttrib.Split(';');
                                string[] attribVals = txValue.Split(';');
                                string _attribSummary = string.Empty;
                                for (int i = 0; i < attribs.Count(); i++)
                                {
                                    _attribSummary += attribs[i] + ": '" + attribVals[i] + "' ";
                                }

                                string error = string.Format("Attributes: [{0}] - Required qty: {1} ; Available qty: {2}", _attribSummary.Trim(), txQtyJCTrans, qtyFree);
                                errors.Add(error);
                            }
                        }
                    }
                }

                else if (this.Kind == TransactionKind.Removal)
                {
                    System.Data.DataTable attribTxDataTable = this.InventoryItem.ListItemAttributeQuantitiesGrouped();

                    foreach (System.Data.DataRow txRow in txDataTable.Rows)
                    {
                        string txAttrib = txRow["TypeName"].ToString();
                        string txValue = txRow["Value"].ToString();
                        int txStockID = int.Parse(txRow["StockID"].ToString());
                        int txWhseID = int.Parse(txRow["WhseID"].ToString());
                        int txLotID = int.Parse(txRow["LotID"].ToString());
                        int txBinID = int.Parse(txRow["BinLocationID"].ToString());
                        double txQtyJCTrans = double.Parse(txRow["QtyJCTrans"].ToString());
                        double txQtyJCWIPAvail = double.Parse(txRow["QtyJCWIPAvail"].ToString());

                        foreach (System.Data.DataRow stockRow in attribTxDataTable.Rows)
                        {
                            string attrib = stockRow["TypeName"].ToString();
                            string attribValue = stockRow["Value"].ToString();
                            int stockID = int.Parse(stockRow["StockID"].ToString());
                            int whseID = int.Parse(stockRow["WhseID"].ToString());
                            int lotID = int.Parse(stockRow["LotID"].ToString());
                            int binID = int.Parse(stockRow["BinLocationID"].ToString());
                            double qtyOnHand = double.Parse(stockRow["QtyOnHand"].ToString());
                            double qtyReserved = double.Parse(stockRow["QtyReserved"].ToString());
                            double qtyJCWIP = double.Parse(stockRow["QtyJCWIP"].ToString());
                            double qtyMFPWIP = double.Parse(stockRow["QtyMFPWIP"].ToString());

                            // Removals are checked against the job WIP quantity of the matching
                            // stock row.
                            if (txAttrib.Equals(attrib) && txValue.Equals(attribValue)
                                && txStockID.Equals(stockID) && txWhseID.Equals(whseID) && txLotID.Equals(lotID) && txBinID.Equals(binID)
                                && txQtyJCTrans > qtyJCWIP)
                            {
                                string[] attribs = txAttrib.Split(';');
                                string[] attribVals = txValue.Split(';');
                                string _attribSummary = string.Empty;
                                for (int i = 0; i < attribs.Count(); i++)
                                {
                                    _attribSummary += attribs[i] + ": '" + attribVals[i] + "' ";
                                }

                                string error = string.Format("Attributes: [{0}] - Required qty: {1} ; Available qty: {2}", _attribSummary.Trim(), txQtyJCTrans, qtyJCWIP);
                                errors.Add(error);
                            }
                        }
                    }
                }
            }

            // One exception reports every shortfall, with each on its own line.
            if (errors != null && errors.Count() > 0)
            {                
                throw new EvolutionException(string.Format("Line: {0} - Insufficient attribute quantities available.{1}{2}", 
                    Index, System.Environment.NewLine, string.Join(System.Environment.NewLine, errors)));
            }
        }
        #endregion

        /// <summary>
        /// Removal and Addition match the false and true values of the row's bPosted flag.
        /// </summary>
        public enum TransactionKind
        {
            Removal  = 0,
            Addition = 1
        }

        /// <summary>
        /// These values are stored in the row's iSource. Inventory is 0, which is also the value a
        /// cleared account leaves behind.
        /// </summary>
        public enum TransactionSource
        {
            Inventory = 0,
            Payables = 1,
            Ledger = 2,
            Payroll = 3
        }
    }
}
