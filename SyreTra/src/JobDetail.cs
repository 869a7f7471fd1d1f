/*
 * Keeps one job-card transaction row consistent while callers set its account, unit, warehouse,
 * bin, lot, prices, tax and quantity. Every setter writes straight into the shared `record` and
 * caches related objects in private fields. A negative Quantity is stored as a positive fTransQty
 * with bPosted false; that flag drives Kind and the internRectifier sign used for all stored
 * totals. Save needs SetJob to have supplied the owning job card. It validates the line, derives
 * inclusive prices and line totals, and, for active or removal lines, posts inventory, supplier
 * and GL transactions and draws down WIP on sibling lines before inserting or updating the row.
 * Once a line is saved and past New, most setters refuse changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(
     System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class JobDetail
    {
        /// <summary>
        /// Cached account, resolved from whichever of iStockID, iSupplierID, iLedgerID or
        /// iEmployeeID matches Source; null means either not loaded yet or no account set.
        /// </summary>
        AccountBase account = null;
        TaxRate salesTaxType = null;
        TaxRate purchasesTaxType = null;
        JobTransactionCode tranType = null;
        WarehouseContext warehouseContext = null;
        InventoryBin bin = null;
        BinLocationContext binLocationContext = null;
        /// <summary>
        /// Owning job card, assigned only through SetJob. Save, Validate, the WIP lookups and
        /// default tax selection all read it, and Validate rejects a line that has none.
        /// </summary>
        JobCard jobCard = null;
        Unit unit = null;
        Lot lot = null;
        Project project = null;
        SalesRepresentative salesRep = null;
        /// <summary>
        /// Status as loaded, or as of the last Save; LineStatusChange compares against it to decide
        /// whether an already saved line is written again.
        /// </summary>
        protected JobCard.JobStatus initStatus;
        /// <summary>
        /// Per-attribute quantities for attribute items. ReCalcLineQuantity sums them into
        /// Quantity, and CommitDetailXml serialises them into xAttribute.
        /// </summary>
        private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
        /// <summary>
        /// Rebuilt on every read of AttributeGroup rather than acting as a lasting cache.
        /// </summary>
        private AttributeGroup attributeGroup = null;

        internal bool IsLoading { get; set; }

        /// <summary>
        /// Backing database row. Properties read and write its columns directly, and Insert, Update
        /// and Delete persist it.
        /// </summary>
        internal Internal.Database.DBJCTxLines record = new SyreTra.Internal.Database.DBJCTxLines();
        /// <summary>
        /// An unbound collection for new lines; the loading constructors replace it with one bound
        /// to this line.
        /// </summary>
        SerialNumberCollection serialNumbers = new SerialNumberCollection();

        /// <summary>
        /// Not stored as such: Kind is derived from record.bPosted, which the Quantity setter sets
        /// true for zero or positive values and false for negative ones.
        /// </summary>
        public enum TransactionKind
        {
            Removal = 0,
            Addition = 1
        }

        /// <summary>
        /// Stored as an int in record.iSource; the value picks which account column Account reads
        /// and which posting branch Save takes.
        /// </summary>
        public enum TransactionSource
        {
            Inventory = 0,
            Payables = 1,
            Ledger = 2,
            Payroll = 3
        }

        /// <summary>
        /// New, unsaved line with ID 0, so a later Save inserts. Initialise supplies the defaults,
        /// including Addition kind.
        /// </summary>
        public JobDetail()
        {
            Initialise();
        }

        /// <summary>
        /// Loads an existing row and records its status in initStatus so that a later status change
        /// can be detected. Initialise is not run, so the loaded column values stand as they are.
        /// </summary>
        public JobDetail(int id)
        {
            record.Get(id);
            initStatus = (JobCard.JobStatus)record.iStatus;
            serialNumbers = new SerialNumberCollection(this);

            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }

        /// <summary>
        /// Same as the int overload, for 64-bit row IDs.
        /// </summary>
        public JobDetail(Int64 id)
        {
            record.Get(id);
            initStatus = (JobCard.JobStatus)record.iStatus;
            serialNumbers = new SerialNumberCollection(this);

            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }

        /// <summary>
        /// ID narrows the 64-bit key through Utils.TransitionIntDownCast; LongID returns it
        /// unchanged.
        /// </summary>
        public int ID { get { return Utils.TransitionIntDownCast(record.idJCTxLines); } }
        public Int64 LongID { get { return record.idJCTxLines; } }

        /// <summary>
        /// A zero quantity counts as Addition, because the Quantity setter treats 0 as
        /// non-negative.
        /// </summary>
        public TransactionKind Kind { get { return record.bPosted ? TransactionKind.Addition : TransactionKind.Removal; } }

        public AccountBase Account
        {
            get
            {
                // Resolves lazily from the single column that matches Source. An ID of 0 in that
                // column leaves account null, so the getter returns null and tries again on the
                // next read.
                if (account == null)
                {
                    switch (Source)
                    {
                        case TransactionSource.Inventory:
                            if (record.iStockID > 0)
                                account = new InventoryItem(record.iStockID);
                            break;

                        case TransactionSource.Payables:
                            if (record.iSupplierID > 0)
                                account = new Supplier(record.iSupplierID);
                            break;

                        case TransactionSource.Ledger:
                            if (record.iLedgerID > 0)
                                account = new GLAccount(record.iLedgerID);
                            break;

                        case TransactionSource.Payroll:
                            if (record.iEmployeeID > 0)
                                account = new Worker(record.iEmployeeID);
                            break;
                    }
                }
                return account;
            }
            set
            {
                // Every accepted assignment first zeroes all four account columns and Source, so at
                // most one account column can end up set.
                if (value == null)
                {
                    record.iEmployeeID = record.iSupplierID = record.iLedgerID = record.iStockID = record.iSource = 0;
                    account = null;
                }
                else
                {
                    if (RecordBase.AreEqual(account, value))
                        return;

                    // The account can only change while the line is unsaved or still in New
                    // status.
                    if (Status != JobCard.JobStatus.New && LongID != 0)
                        throw new EvolutionException("Account cannot be changed on a processed (active or complete) line.");

                    RecordBase.RejectUnsaved(value, "The account being assigned to the job transaction has not been saved yet");

                    record.iEmployeeID = record.iSupplierID = record.iLedgerID = record.iStockID = record.iSource = 0;

                    account = value;
                    // A caller-supplied description is kept; the account description fills it only
                    // when it is empty.
                    if (string.IsNullOrEmpty(Description))
                        this.Description = value.Description;

                    if (value is InventoryItem)
                    {
                        InventoryItem item = (InventoryItem)value;
                        record.iStockID = value.ID;
                        // The commission flag is copied from the item. Setting Source to Inventory
                        // leaves Quantity alone, while the other sources reset it to 1 in the
                        // Source setter.
                        record.bChargeCom = (account as InventoryItem).IsCommissionable;
                        Source = TransactionSource.Inventory;
                        serialNumbers.InventoryItem = item;
                        serialNumbers.Module = Module.JobCosting;

                        // reset warehouse in case it's no longer locally owned (in which case it'll
                        // be loaded in the WarehouseContext getter)
                        this.warehouseContext = null;

                        // set invoicing unit
                        if (item.StockingUnit == null)
                        {
                            // With no stocking unit on the item there is nothing to convert from,
                            // so a unit already chosen on the line is rejected.
                            if (this.Unit != null)
                                throw new EvolutionException(
                                    "Item '{0}' has no base unit configured; yet, job detail record specifies unit '{1}'",
                                    this.InventoryItem.Code, this.Unit.Code);
                        }
                        else
                        {
                            // The stocking unit ID is stored. A line with no unit gets the default
                            // selling unit; one that has a unit keeps it only if it passes
                            // validateUnit.
                            record.iUnitsOfMeasureStockingID = item.StockingUnitID;
                            if (this.Unit == null)
                            {
                                this.SetDefaultUnit();
                            }
                            else
                            {
                                // will throw if there is no conversion for the selected unit
                                validateUnit(this.Unit);
                            }
                        }

                        // warehouseContext was cleared above and account is already assigned, so
                        // the WarehouseContext getter rebuilds the context from
                        // record.iWarehouseID for this item before the cost is read.
                        unitCostPrice = item.GetItemUnitCost(this.WarehouseContext);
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
                        record.iEmployeeID = value.ID;
                        Source = TransactionSource.Payroll;
                        // A worker brings its cost as the unit cost and its billable rate as the
                        // selling price. On an unsaved line the price setter also copies the rate
                        // into the budget selling price.
                        unitCostPrice = (value as Worker).WorkerCost;
                        UnitSellingPrice = (value as Worker).BillableRate;
                    }
                    else
                        throw new EvolutionException("Invalid account type for job detail account specified.  Valid types are: inventory item, AP account, Worker and GL account");

                    // Default tax is applied only when no sales rate is set yet; getDefaultTaxType
                    // prefers the job customer's settings.
                    if (SalesTaxRate == null)
                        SalesTaxRate = getDefaultTaxType();

                    if (record.cDescription.Length == 0)
                    {
                        record.cDescription = value.Description;
                    }
                }
            }
        }
        /// <summary>
        /// Typed view of Account that returns null for non-inventory lines; the setter goes through
        /// Account with all of its checks.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                if (Account is InventoryItem)
                    return (InventoryItem)Account;
                else
                    return null;
            }
            set
            {
                Account = value;
            }
        }
        /// <summary>
        /// The item is reloaded only when the ID differs, so assigning the current ID does not
        /// reset units, warehouse or cost.
        /// </summary>
        public int InventoryItemID
        {
            get
            {
                return record.iStockID;
            }
            set
            {
                if (value != this.InventoryItemID)
                    this.InventoryItem = new InventoryItem(value);
            }
        }

        /// <summary>
        /// Get or set the bin location ID for the job detail line.
        /// </summary>
        public int BinLocationID
        {
            // Lazily looks the bin up from the stored stock-bin link ID; returns 0 when none is
            // stored.
            get
            {
                if (bin == null)
                {
                    if (record.iStockBinLocationID > 0)
                    {
                        bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
                    }
                }
                return bin != null ? bin.ID : 0;
            }
            // Only the cached bin changes here. record.iStockBinLocationID is written later by
            // Save, from BinLocationContext.
            set
            {
                if (this.InventoryItem == null || this.Warehouse == null)
                    throw new EvolutionException("Cannot set the bin location on a job detail record before specifying the inventory item and the warehouse.");

                if (bin == null || value != bin.ID)
                {
                    bin = new InventoryBin(value);
                }
            }
        }

        /// <summary>
        /// Same lazy lookup as BinLocationID, but returns the bin object itself.
        /// </summary>
        public InventoryBin BinLocation
        {
            get
            {
                if (bin == null)
                {
                    if (record.iStockBinLocationID > 0)
                    {
                        bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
                    }
                }
                return bin;
            }
            set
            {
                // Only inventory lines take bins. Other sources accept null and reject any other
                // value.
                if (Source == TransactionSource.Inventory)
                {
                    if (this.Warehouse != null && RecordBase.AreEqual(this.Warehouse, value))
                        return;

                    if (this.BinLocation != null && RecordBase.AreEqual(this.BinLocation, value))
                        return;

                    // Clearing the bin zeroes the stored link ID and drops the cached bin and context.
                    if (value == null)
                    {
                        record.iStockBinLocationID = 0;
                        bin = null;
                        binLocationContext = null;
                    }
                    else
                    {
                        if (this.InventoryItem == null || this.Warehouse == null)
                            throw new EvolutionException("Cannot set the bin location on a detail record before specifying the inventory item and the warehouse.");

                        // The bin must be saved and belong to the local branch before it is
                        // linked.
                        RecordBase.RejectUnsaved(value);
                        BranchedRecordBase.ValidateBranchIsLocal(value);

                        // The column holds the ID of the item/warehouse/bin link returned by
                        // ReturnStockBinLocation, not the bin's own ID.
                        record.iStockBinLocationID = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, value).ID;
                        bin = value;
                        binLocationContext = null;
                    }
                }
                else
                    if (value != null)
                        throw new EvolutionException("Cannot set a bin location on a non-Inventory job detail line.");
            }
        }

        /// <summary>
        /// Stays null until item, warehouse and bin are all known; after it is built once it is
        /// cached. Save relies on it to write the bin link ID, or 0.
        /// </summary>
        internal BinLocationContext BinLocationContext
        {
            get
            {
                if (binLocationContext == null)
                {
                    if (this.InventoryItem != null && this.Warehouse != null && this.BinLocation != null)
                        binLocationContext = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, this.BinLocation);
                }
                return binLocationContext;
            }
        }

        /// <summary>
        /// A null assignment is ignored, so the stored attribute XML is never replaced by null
        /// through this property.
        /// </summary>
        internal object xAttribute
        {
            get { return record.xAttribute; }
            set { if (value != null) record.xAttribute = value; }
        }

        /// <summary>
        /// Exposes the per-attribute quantities to the serialisation and validation helpers.
        /// </summary>
        internal AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            get { return attributeTxQuantityGroup; }
        }

        /// <summary>
        /// Deserialised from the item's own attribute XML on each read; null for non-attribute
        /// items or when no item is set.
        /// </summary>
        private AttributeGroup AttributeGroup
        {
            get
            {
                if (this.InventoryItem != null && this.InventoryItem.IsAttribute)
                    attributeGroup = AttributesSerialization.DeserializeGroup((string)this.InventoryItem.xAttribute);
                else
                    attributeGroup = null;

                return attributeGroup;
            }
        }
        /// <summary>
        /// Written by processInventoryWip when serial numbers are posted; 0 otherwise.
        /// </summary>
        public int SerialNumberGroupID{get { return record.iSerialNumberGroupID; }}
        /// <summary>
        /// A line counts as saved once the row has a nonzero key; Detach resets that key.
        /// </summary>
        internal bool IsSaved { get { return LongID > 0; } }
        /// <summary>
        /// Typed view of Account for payroll lines; null for the other sources.
        /// </summary>
        public Worker Worker
        {
            get
            {
                if (Account is Worker)
                    return (Worker)Account;
                else
                    return null;
            }
            set
            {
                Account = value;
            }
        }
        /// <summary>
        /// As with InventoryItemID, a new Worker is loaded only when the ID changes.
        /// </summary>
        public int WorkerID
        {
            get
            {
                return record.iEmployeeID;
            }
            set
            {
                if (value != this.WorkerID)
                    this.Worker = new Worker(value);
            }
        }
        /// <summary>
        /// User-defined fields stored with the row; SetUserField and GetUserField index into this
        /// collection.
        /// </summary>
        public FieldCollection UserFields
        {
            get
            {
                return record.UserFields;
            }
        }
		/// <summary>
		/// Returns the row ID matching a criteria string that is passed through unchanged.
		/// </summary>
		public static Int64 Find(string criteria)
		{
			return Internal.Database.DBJCTxLines.GetID(criteria);
		}

#region Properties

        /// <summary>
        /// Maps straight onto cDescription. Save prefixes removal lines with "Return " before
        /// writing.
        /// </summary>
        public string Description
        {
            get { return record.cDescription; }
            set { record.cDescription = value; }
        }

        /// <summary>
        /// Prefers the item's default selling unit and falls back to its stocking unit. Does
        /// nothing when the line already has a unit or the item has no stocking unit.
        /// </summary>
        internal void SetDefaultUnit()
        {
            // note: should only be used on Inventory type lines
            if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit == null)
            {
                this.Unit = this.InventoryItem.DefaultSellingUnit;
                // if default sales unit is blank, use inventory item base unit:
                if (this.Unit == null)
                    this.Unit = this.InventoryItem.StockingUnit;
            }
        }

        /// <summary>
        /// Writes the line and, when it is active or a removal, posts every subledger and GL effect
        /// before the row is stored.
        /// </summary>
        internal void Save()
        {
            // A saved line whose status has not changed returns here, so edits to its other fields
            // are not written. A saved New line switched to Active passes through once and posts.
            if (IsSaved && !LineStatusChange)
            {
                return; //Only status change gets saved.
            }

            // Validate runs before any posting, so a rejected line leaves no transactions behind.
            Validate();

            switch (Source)
            {
                case TransactionSource.Inventory:
                    // Attribute items store their group ID and refresh xAttribute from the
                    // per-attribute quantities before the row is written.
                    if (this.InventoryItem != null && this.InventoryItem.IsAttribute)
                    {
                        record.iAttributeGroupID = this.InventoryItem.AttributeGroupID;
                        CommitDetailXml();
                    }
					break;
                default:
                    break;
            }

            // Links the row to its parent; SetJob must have run, or Validate would already have
            // thrown.
            record.iJCMasterID = jobCard.ID;
            // Stores the item/warehouse/bin link ID, or 0 when any of the three is missing.
            record.iStockBinLocationID = this.BinLocationContext != null ? this.BinLocationContext.ID : 0;

            // calc amounts
            if ((this.SalesTaxRate == null) || (this.SalesTaxRate.Rate == 0.0))
                record.fUnitPriceInclForeign = record.fUnitPriceIncl = record.fUnitPriceExcl;
            else
                record.fUnitPriceInclForeign = record.fUnitPriceIncl =
                    Utils.CurrencyRound(record.fUnitPriceExcl * (1 + (this.SalesTaxRate.Rate / 100)));

            // The actual and budget inclusive unit prices both gross up the exclusive price by the
            // sales rate and round it. For example, 100 exclusive at 15% gives 115. A missing or
            // zero rate copies the exclusive price unchanged.
            if ((this.SalesTaxRate == null) || (this.SalesTaxRate.Rate == 0.0))
                record.fBudgetUnitPriceInclForeign = record.fBudgetUnitPriceIncl = record.fBudgetUnitPriceExcl;
            else
                record.fBudgetUnitPriceInclForeign = record.fBudgetUnitPriceIncl =
                    Utils.CurrencyRound(record.fBudgetUnitPriceExcl * (1 + (this.SalesTaxRate.Rate / 100)));

            // Totals are multiplied by internRectifier so they are stored as magnitudes. For a
            // removal of 2 at 50, Quantity is -2 and SalesTotalExcl is -100, so the stored value
            // is -100 × -1 = 100.
            record.fLineTotalExclForeign = record.fLineTotalExcl = this.SalesTotalExcl * internRectifier;
            record.fLineTotalTaxAmountInvForeign = record.fLineTotalTaxAmountInv = this.SalesTotalTax * internRectifier;
            record.fLineTotalInclForeign = record.fLineTotalIncl = this.SalesTotalIncl * internRectifier;
            record.fBudgetLineTotalExclForeign = record.fBudgetLineTotalExcl = this.BudgetSalesTotalExcl * internRectifier;
            record.fBudgetLineTotalTaxAmountInvForeign = record.fBudgetLineTotalTaxAmountInv = this.BudgetSalesTotalTax * internRectifier;
            record.fBudgetLineTotalInclForeign = record.fBudgetLineTotalIncl = this.BudgetSalesTotalIncl * internRectifier;
            record.fBudgetLineTotalCost = this.BudgetTotalCost * internRectifier;

            // initStatus is updated before posting, so a repeated Save with the same status takes
            // the early return at the top.
            initStatus = Status;
            // A removal is renamed with a "Return " prefix and forced to Completed. An addition
            // instead records its cost as the WIP value still available to later removals.
            if (!record.bPosted)
            {
                record.cDescription = "Return " + record.cDescription;
                record.iStatus = (int)JobCard.JobStatus.Completed;
                initStatus = Status;
            }
            else
                record.fTransWIPAvailable = this.TotalCost * internRectifier;

            // Removals post even when the job is not active, because their status was just forced
            // to Completed and the Kind test carries them through.
            if (Status == JobCard.JobStatus.Active || this.Kind == TransactionKind.Removal)
            {
                // Each source posts its subledger step; Ledger lines have none and go straight to
                // the GL journals.
                switch (Source)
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

                // remainder is generic
                QuantityWIP = Math.Max(0, this.Quantity);

                // GL journals
                if (TotalCost != 0)
                {
                    // QuantityWIP was just set to the full quantity for additions and to 0 for
                    // removals, since a removal's Quantity is negative. The journal is a credit
                    // posting followed by a cloned debit posting. A removal's TotalCost is
                    // negative, so the same entries carry negative amounts.
                    GLTransaction gltran = new GLTransaction();
                    gltran.JobCard = jobCard;
                    gltran.Date = this.StartDate;
                    gltran.Description = jobCard.Description;
                    gltran.Reference = jobCard.Code;
                    gltran.Reference2 = Reference;
                    gltran.ModID = ModuleID.JCS;
                    gltran.TransactionCodeID = TransactionCode.ID;
                    gltran.ProjectID = record.iLineProjectID;

                    // credit account
                    gltran.Credit = TotalCost;

                    if (Source == JobDetail.TransactionSource.Inventory)
                    {
                            // Inventory credits the item's stock account for the warehouse, with
                            // the transaction code's stock account as the fallback passed in.
                            gltran.Account = InventoryItem.GetItemStockAccount(WarehouseContext,
                                TransactionCode.GLAccounts[jobCard.PostingMethod].StockAccount);
                    }
                    else if (Source.Equals(TransactionSource.Payables) || Source.Equals(TransactionSource.Ledger) 
                        || Source.Equals(TransactionSource.Payroll))
                    {
                        // Supplier lines carry the supplier ID so the GL entry ties back to the
                        // payables account.
                        if (Source.Equals(TransactionSource.Payables))
                            gltran.ARAPAccountID = (Account as Supplier).ID;

                        // tax transactions only required when goods were purchased
                        if (PurchasesTotalTax != 0)
                        {
                            // Cr Tax Account
                            gltran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].TaxAccount;

                            // module dependent on type of source
                            gltran.ModID = (this.Source == JobDetail.TransactionSource.Payables) ? ModuleID.TaxAP : ModuleID.Tax;
                            
                            // The tax entry goes to the code's tax account, under the tax module
                            // that matches the source, and only when there is purchases tax.
                            gltran.Debit = PurchasesTotalTax;
                            gltran.Post();
                        }

                        // Cr SUPP control or Payroll account
                        if (this.Source == JobDetail.TransactionSource.Payables)
                        {
                            // Payables credit the supplier control account and carry the purchase
                            // tax rate and amount on the entry.
                            gltran.ModID = ModuleID.JCS;
                            gltran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].SupplierControlAccount;
                            gltran.TaxRate = PurchasesTaxRate;
                            gltran.Tax = PurchasesTotalTax;
                        }
                        else if (this.Source == JobDetail.TransactionSource.Payroll)
                        {
                            // Cr Payroll account
                            gltran.ModID = ModuleID.JCG;
                            // Payroll lines credit the transaction code's recovery account under
                            // the JCG module.
                            gltran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].RecoveryAccount;
                        }
                        else
                        {
                            gltran.ModID = ModuleID.JCG;
                            // Ledger lines credit the line's own GL account.
                            gltran.Account = Account;
                        }
                        // The control or source account is credited cost plus tax. For example, a
                        // cost of 100 at 15% gives 115 here after 15 went to tax.
                        gltran.Credit = TotalCost + PurchasesTotalTax;
                    }
                    // Posts the credit side built by whichever branch ran above.
                    gltran.Post();

                    // The clone keeps date, references, project and job on the debit side, while
                    // account and amounts are replaced below.
                    gltran = (GLTransaction)gltran.Clone();

                    // Dr WIP account
                    if (jobCard.OverrideWIPGLAccount != null)
                    {
                        // A job-level WIP override takes precedence over the item and
                        // transaction-code WIP accounts.
                        gltran.Account = jobCard.OverrideWIPGLAccount;
                    }
                    else if (Source == JobDetail.TransactionSource.Inventory)
                    {
                            gltran.Account = InventoryItem.GetItemWipAccount(WarehouseContext,
                                TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccount);
                    }
                    else
                        gltran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccount;

                    // Ledger additions carry the purchases tax rate on the WIP debit.
                    if(Kind == TransactionKind.Addition && Source ==TransactionSource.Ledger)
                        gltran.TaxRate = PurchasesTaxRate;

                    // extra transactions for goods re-allocation
                    switch (Source)
                    {
                        // For payables the account is set back to the transaction code's WIP
                        // account, replacing any override chosen above, and the supplier and tax
                        // details are repeated on the debit.
                        case TransactionSource.Payables:
                            gltran.ARAPAccountID = (Account as Supplier).ID;
                            gltran.TaxRate = PurchasesTaxRate;
                            gltran.Tax = PurchasesTotalTax;
                            gltran.ModID = ModuleID.JCS;
                            gltran.Account = TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccount;
                            gltran.Debit = TotalCost;
                            break;
                        case TransactionSource.Ledger:
                        case TransactionSource.Payroll:
                            gltran.ModID = ModuleID.JCG;
                            gltran.TaxRate = PurchasesTaxRate;
                            gltran.Tax = PurchasesTotalTax;
                            break;
                    }

                    // The WIP account is debited with cost only, so in the 100/15 example it
                    // receives 100.
                    gltran.Debit = TotalCost;
                    gltran.Post();
                    // Line cost is stored as a magnitude, in the same way as the sales totals.
                    record.fLineTotalCost = TotalCost * internRectifier;
                }
            }

            // A zero key means the row is new. Detach forces this path for a line that was already
            // stored.
            if (LongID == 0)
            {
                record.Insert();
            }
            else
                record.Update();
        }

        /// <summary>
        /// Payroll lines draw down WIP only for negative quantities when job-specific WIP is on;
        /// the hours are compared in stocking units against the same worker's WIP on the other
        /// lines.
        /// </summary>
        private void processWorkerWip()
        {
            //The actual amount of hours deducted would be affected by the GanntStep Unit of Measure and the InventoryItem Unit of Measure.
            double qty = StockingUnitQuantity;
            if (Quantity < 0 && Defaults.JobCosting.JobSpecificWip)
            {
                double available = getAvailableWip(Account);
                if (Math.Abs(qty) > available)
                    throw new EvolutionException("Insufficient quantity of Worker '{0}' available on job for work-in-progress reduction (Available: {1}).",
                        this.Worker.Code, available);
                reduceAvailableWip(Account, qty, TotalCost);
            }
        }

        /// <summary>
        /// Posts the supplier-side transaction for cost plus tax, using the job code's WIP,
        /// supplier control and tax accounts. Its own GL journals are suppressed because Save
        /// writes them.
        /// </summary>
        private void processAPWip()
        {
            // reduce (or re-credit) work-in-progress

            SupplierTransaction sptran = new SupplierTransaction();
            sptran.Account = this.Account;						// credit WIP/savings account in return of costs; debit savings/ WIP in re-credit
            sptran.ModID = ModuleID.JCS;
            sptran.TransactionCode = this.TransactionCode.AsTransactionCode(TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccountID,
                TransactionCode.GLAccounts[jobCard.PostingMethod].SupplierControlAccountID, TransactionCode.GLAccounts[jobCard.PostingMethod].TaxAccountID);
            sptran.Description = this.Account.Description;
            sptran.TaxRate = this.PurchasesTaxRate;
            sptran.Amount = TotalCost + PurchasesTotalTax;
            sptran.Tax = PurchasesTotalTax;

            // stop journals
            sptran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(cancelGLPosting);
            sptran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(cancelGLPosting);
            sptran.GLVatPosting += new TransactionBase.GLPostingEventHandler(cancelGLPosting);

            sptran.Reference = jobCard.Code;
            sptran.Reference2 = this.Reference;
            sptran.ProjectID = record.iLineProjectID;

            // post WIP transaction
            sptran.Post();
        }

        /// <summary>
        /// Attached to all three GL posting events in processAPWip; it only marks each event as
        /// posted and does nothing else.
        /// </summary>
        private void cancelGLPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            e.Posted = true;
        }

        /// <summary>
        /// Builds and posts the stock movement for an inventory line, after checking serial
        /// numbers, lot, attribute XML and available stock or WIP.
        /// </summary>
        private void processInventoryWip()
        {
            // reduce (or re-credit) work-in-progress

            InventoryItem item = (InventoryItem)Account;

            // A negative quantity becomes ManualBatchIssue and a zero or positive one
            // ManualBatchReceipt. The transaction code maps the job's WIP and stock account IDs,
            // with no tax account.
            InventoryTransaction invtran = new InventoryTransaction()
            {
                InventoryItem = (InventoryItem) Account,
                Date = record.dStartDate,
                Unit = this.Unit,
                QuantityWIP = this.Quantity,
                UnitCost = unitCostPrice,
                Reference = jobCard.Code,
                Reference2 = this.Reference,
                Description = this.Description,
                TransactionCode = this.TransactionCode.AsTransactionCode(TransactionCode.GLAccounts[jobCard.PostingMethod].WIPAccountID,
                    TransactionCode.GLAccounts[jobCard.PostingMethod].StockAccountID, 0),
                Warehouse = this.Warehouse,
                BinLocation = this.BinLocation,
                ModID = ModuleID.JCS,
                JobCardID = jobCard.ID,
                GLAccountID = TransactionCode.GLAccounts[jobCard.PostingMethod].StockAccountID,
                Operation = (Quantity < 0) ? InventoryOperation.ManualBatchIssue : InventoryOperation.ManualBatchReceipt
            };

            // reset serial numbers
            if (this.SerialNumbers != null)
                this.SerialNumbers.ResetSerial(invtran.Operation);

            // auto-surface validation exceptions
            if (serialNumbers.Count > 0 && !item.IsSerialTracked)
                throw new EvolutionException(String.Format("{1} serial numbers were specified for non-serial-numbered item code '{0}'",
                    item.Code, serialNumbers.Count));

            // this check allows for more serial numbers being specified for non-strict-tracked items
            if (item.IsSerialTracked)
            {
                // With Quantity 3, four serial numbers always throw. Two are accepted only for
                // non-strict items; strict tracking demands all three and reports either none or
                // how many of the required count were given.
                double quantity = Math.Abs(Quantity);
                if (serialNumbers.Count > quantity)
                    throw new EvolutionException(String.Format("{1} serial numbers were specified for item code '{0}' while the required quantity is {2}",
                        item.Code, serialNumbers.Count, quantity));
                if (item.IsStrictSerialTracked)
                {
                    if (quantity > serialNumbers.Count)
                    {
                        if (serialNumbers.Count == 0)
                            throw new EvolutionException(String.Format("No serial numbers were specified for item code '{0}'", 
                                item.Code));
                        else
                            throw new EvolutionException(String.Format("Only {1} of the required {2} serial numbers were specified for item code '{0}'",
                                item.Code, serialNumbers.Count, quantity));
                    }
                }
            }

            // configure serial numbers
            if (serialNumbers.Count != 0)
            {
                // One fresh group number is shared by the line and the link store, so every serial
                // in this movement is tied to the line.
                Internal.Database.SerialNumberLinkStore serlink = new SyreTra.Internal.Database.SerialNumberLinkStore();
                serlink.SerialNumberGroupID = record.iSerialNumberGroupID = Defaults.GetNextSNGroupNumber();

                // refine and synchronise parameters
                if (Kind == TransactionKind.Addition)
                {
                    // Additions move the serials into the job. Removals return them to the loaded
                    // warehouse, which is null when no context has been built.
                    serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IssuedWIP;
                    serialNumbers.MovementParameters.NewAccount = this.jobCard;
                }
                else
                {
                    serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.ReturnedWIP;
                    serialNumbers.MovementParameters.NewAccount = this.warehouseContext != null ? this.warehouseContext.Warehouse : null;
                }

                foreach (SerialNumber sn in serialNumbers)
                {
                    // associate serial numbers to line
                    if (sn.ID == 0)
                    {
                        // Serial numbers not yet stored (ID 0) are bound to this item; stored ones
                        // must already belong to it.
                        sn.StockItem = item;
                    }
                    else
                        if (sn.StockItem.ID != item.ID)
                            throw new EvolutionException(String.Format
                                ("The serial number '{0}' belongs to stock item '{1}' while the job transaction is for item '{2}'",
                                sn.Code, sn.StockItem.Code, item.Code));

                    if (Kind == TransactionKind.Removal)
                    {
                            // A removal can only take back serials currently held by this job.
                            if (sn.CurrentAccountID != jobCard.ID)
                                throw new EvolutionException(String.Format("The serial number '{0}' is not currently associated with job '{1}' and cannot be removed",
                                    sn.Code, jobCard.Code));
                    }

                    // Each serial is linked to the group one at a time, before the inventory
                    // transaction posts.
                    serlink.SerialMFID = (long)sn.ID;
                    serlink.Execute();
                }
                
                invtran.SerialNumbers = this.serialNumbers;
            }

            // configure lot
            if (this.Lot != null)
            {
                // Lot validation here includes the quantity, expiry and status checks.
                ValidateLot(this.Lot, true);

                invtran.Lot = this.Lot;
                // The lot moves into the job for additions and back out for removals, with the job
                // as the account.
                invtran.LotMovementParameters.Movement = Kind == TransactionKind.Addition
                    ? LotTransaction.LotMovement.Move_to_job
                    : LotTransaction.LotMovement.Return_from_job;
                invtran.LotMovementParameters.AccountID = jobCard.ID;
            }
            // Non-attribute items still get an empty XML value instead of none.
            if(item.IsAttribute)
                invtran.xAttribute = AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, AttributeTxQuantityGroup, 
                    QuantitySource.JobCard, QuantityGroupType.InventoryTransaction);
            else
                invtran.xAttribute = Utils.StringToSqlXML(string.Empty);

            // Stocking-unit quantity, taken before any sign handling; the WIP checks below compare
            // in stocking units.
            double qty = StockingUnitQuantity; // store value before potential negative switch
            // A negative quantity with job-specific WIP must be covered by the item's WIP on other
            // lines. For example, with 5 available, returning 3 succeeds and draws it down.
            // Otherwise free stock must cover the quantity unless negative stock is allowed.
            // Service items skip both checks.
            if (Quantity < 0 && Defaults.JobCosting.JobSpecificWip && !item.IsServiceItem)
            {
                double available = getAvailableWip(item);
                if (Math.Abs(qty) > available)
                    throw new EvolutionException("Insufficient quantity of item '{0}' available on job for work-in-progress reduction (Available: {1}).",
                        item.Code, available);
                reduceAvailableWip(item, qty, TotalCost);
            }
            else if (item.QtyFree < qty && !Defaults.Inventory.AllowNegativeQty && !item.IsServiceItem)
            {
                throw new EvolutionException("Insufficient quantity of item '{0}' available for work-in-progress transaction.",
                    item.Code);
            }

            // fire last chance events to tweak amounts
            invtran.BeforePost += new EventHandler(wipTran_BeforePost);

            // transaction attributes
            invtran.tran.ChargeComm = false;
            // GL posting is off because Save writes the journals. BeforePost overwrites the debit
            // and credit with TotalCost, and commission is not charged on job movements.
            invtran.PostToGL = false;
            invtran.ProjectID = record.iLineProjectID;

            // post WIP transaction (note: quantities and amounts are sanitised through stored procedure)
            invtran.Post();

            // Update the InventoryItemAttributeQuantity after the inventory transaction processed
            this.InventoryItem.UpdateItemAttributeQtyJCWip(invtran.xAttribute, this.WarehouseID, this.LotID, this.BinLocationID);
        }

        /// <summary>
        /// Order of choice: the job customer's default rate when the customer charges tax and has
        /// one; the no-charge rate when the customer does not charge tax; otherwise the inventory
        /// invoice rate for additions or the credit-note rate for removals.
        /// </summary>
        private TaxRate getDefaultTaxType()
        {
            if (jobCard != null)
            {
                if (jobCard.Account != null)
                {
                    if (jobCard.Account.ChargeTax)
                    {
                        if (jobCard.Account.DefaultTaxRateID > 0)
                            return jobCard.Account.DefaultTaxRate;
                    }
                    else
                    {
                        return new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
                    }
                }
            }

            if (Kind == TransactionKind.Addition)
                return new TaxRate(Defaults.STDefaults.iINVTaxTypeID);
            else    // Kind == TransactionKind.Removal
                return new TaxRate(Defaults.STDefaults.iCRNTaxTypeID);
        }
        /// <summary>
        /// Sums the stocking-unit WIP of every other line on the job with an equal account, across
        /// all warehouses and bins.
        /// </summary>
        double getAvailableWip(AccountBase item)
        {
            double total = 0.0;
            foreach (JobDetail jobDetail in jobCard.Detail)
                if (!(jobDetail == this))
                    if (jobDetail.Account.Equals(item))
                        total += jobDetail.StockingUnitQuantityWIP;
            return total;
        }
        /// <summary>
        /// Consumes WIP from sibling lines in detail order and updates each one straight away. For
        /// example, returning 5 against lines holding 3 and 4 leaves them at 0 and 2. Cost is drawn
        /// down in parallel from fTransWIPAvailable.
        /// </summary>
        void reduceAvailableWip(AccountBase item, double quantity, double totalcost)
        {
            // for efficiency sake (using absolute before method call) we don't 
            // have to worry about sign-reversal in the remainder of the method
            double remqty = Math.Abs(quantity);
            double remcost = Math.Abs(totalcost);
            foreach (JobDetail jobDetail in jobCard.Detail)
                if (!(jobDetail == this))
                    if (jobDetail.Account.Equals(item))
                    {
                        double mixqty = Math.Min(remqty, jobDetail.StockingUnitQuantityWIP);
                        double mixcost = Math.Min(remcost, jobDetail.record.fTransWIPAvailable);
                        jobDetail.StockingUnitQuantityWIP -= mixqty;
                        jobDetail.record.fTransWIPAvailable -= mixcost;
                        jobDetail.record.Update();
                        remqty -= mixqty;
                        remcost -= mixcost;
                        if (remqty == 0)
                            break;
                    }
            if (remqty > 0)
                // throwing an exception when remaining is bigger than zero
                throw new EvolutionException("Work-in-progress reduction could not be completed due to insufficient WIP quantity available on job (item: {0}).", this.InventoryItem.Code);
        }
        /// <summary>
        /// Writes the cost magnitude to one side: a cost of 40 becomes a debit of 40, and -40
        /// becomes a credit of 40, with the other side 0.
        /// </summary>
        private void wipTran_BeforePost(object sender, EventArgs e)
        {
            InventoryTransaction tran = (InventoryTransaction)sender;

            if (this.TotalCost >= 0)
            {
                tran.tran.ForeignDebit = tran.tran.Debit = (double)TotalCost;
                tran.tran.ForeignCredit = tran.tran.Credit = 0.0;
            }
            else
            {
                tran.tran.ForeignDebit = tran.tran.Debit = 0.0;
                tran.tran.ForeignCredit = tran.tran.Credit = (double)(-TotalCost);
            }
        }

        /// <summary>
        /// Quantity × price less discount, rounded. For example, 3 at 20 with a 10% discount gives
        /// 60 - 6 = 54.
        /// </summary>
        public double SalesTotalExcl { get { return Utils.CurrencyRound(Quantity * UnitSellingPrice - Discount); } }
        /// <summary>
        /// Tax on the same net amount; 54 at 15% gives 8.1. A missing or zero rate gives 0.
        /// </summary>
        public double SalesTotalTax { get {
                if (SalesTaxRate == null || SalesTaxRate.Rate == 0)
                    return 0.0;
                else
                    return Utils.CurrencyRound((Quantity * UnitSellingPrice - Discount) * SalesTaxRate.Rate / 100);
            } }
        public double SalesTotalIncl { get { return SalesTotalExcl + SalesTotalTax; } }
        public double BudgetSalesTotalExcl { get { return Utils.CurrencyRound(Quantity * BudgetUnitSellingPrice - Discount); } }
        /// <summary>
        /// Budget purchase tax uses quantity × budget cost with no discount applied.
        /// </summary>
        public double BudgetPurchasesTotalTax { get {
                if (PurchasesTaxRate == null || PurchasesTaxRate.Rate == 0)
                    return 0.0;
                else
                    return Utils.CurrencyRound(Quantity * BudgetUnitCostPrice * PurchasesTaxRate.Rate / 100);
            } }
        /// <summary>
        /// Purchase tax is based on the unrounded TotalCost, so it follows the sign of Quantity.
        /// </summary>
        public double PurchasesTotalTax { get {
                if (PurchasesTaxRate == null || PurchasesTaxRate.Rate == 0)
                    return 0.0;
                else
                    return Utils.CurrencyRound(TotalCost * PurchasesTaxRate.Rate / 100);
            } }
        public double BudgetSalesTotalTax { get {
                if (SalesTaxRate == null || SalesTaxRate.Rate == 0)
                    return 0.0;
                else
                    return Utils.CurrencyRound((Quantity * BudgetUnitSellingPrice - Discount) * SalesTaxRate.Rate / 100);
            } }
        public double BudgetSalesTotalIncl { get { return BudgetSalesTotalExcl + BudgetSalesTotalTax; } }
        public double BudgetTotalCost { get { return Utils.CurrencyRound(Quantity * BudgetUnitCostPrice); } }
        /// <summary>
        /// Unlike BudgetTotalCost this is not rounded. It is negative for removals.
        /// </summary>
        public double TotalCost { get { return Quantity * UnitCostPrice; } }

        // only for non-posted lines, called as part of the JobCard deletion process
        internal void DeleteFinal()
        {
            // Only New lines can be deleted. Serial links keyed by this line's ID are removed
            // before the row itself.
            if (Status != JobCard.JobStatus.New)
                throw new EvolutionException("A processed (active or complete) line cannot be deleted.");

            serialNumbers.Delete(LongID);
            record.Delete();
        }

        /// <summary>
        /// Returns matching rows as a table, passing the criteria through unchanged.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return Internal.Database.DBJCTxLines.List("", criteria);
        }
        /// <summary>
        /// Position of the line on the job; it also labels the validation messages.
        /// </summary>
        public int Index { get { return record.iLineID; } internal set { record.iLineID = value; } }
        public double Quantity {
            // Restores the sign from bPosted, so a stored fTransQty of 4 with bPosted false reads
            // as -4.
            get { return record.fTransQty * (Kind == TransactionKind.Addition ? 1 : -1); }
            set {
                    // Attribute items must be quantified through SetAttributeQuantities, which
                    // raises UseAttributeQtyMethod before setting this.
                    if ((InventoryItem != null) && InventoryItem.IsAttribute && !UseAttributeQtyMethod)
                        throw new EvolutionException("Order quantity cannot be set with this property. "
                                                        + "Use the SetAttributeQuantities method instead.");

                    // Once a line is saved and past New, its quantity is frozen.
                    if (Status != JobCard.JobStatus.New && LongID != 0 && Quantity != value)
                        throw new EvolutionException
						("The quantity cannot be changed on a processed (active or complete) line.");

                    // The sign is encoded in bPosted: -4 stores bPosted false with fTransQty 4,
                    // and 0 counts as a posted addition.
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
        /// <summary>
        /// Set by ReCalcLineQuantity and reset only by Initialise, so once set it keeps allowing
        /// direct Quantity writes on that line.
        /// </summary>
        internal bool UseAttributeQtyMethod { get; set; }

        /// <summary>
        /// Converts the line-unit quantity through the unit's conversion to the stocking unit.
        /// Without an item, a stocking unit or a line unit, the quantity passes through unchanged.
        /// </summary>
        public double StockingUnitQuantity
        {
            get
            {
                if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit != null)
                    return Unit.Conversions.ConvertTo(InventoryItem.StockingUnit, Quantity);

                return Quantity;
            }
            set
            {
                if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit != null)
                    Quantity = Unit.Conversions.ConvertFrom(InventoryItem.StockingUnit, value);
                else
                    Quantity = value;
            }
        }
        /// <summary>
        /// Stocking-unit view of the remaining WIP. The private setter is used by
        /// reduceAvailableWip when drawing down sibling lines.
        /// </summary>
        public double StockingUnitQuantityWIP
        {
            get
            {
                if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit != null)
                    return Unit.Conversions.ConvertTo(InventoryItem.StockingUnit, QuantityWIP);
                else
                    return QuantityWIP;
            }
            private set
            {
                if (InventoryItem != null && InventoryItem.StockingUnit != null && Unit != null)
                    QuantityWIP = Unit.Conversions.ConvertFrom(InventoryItem.StockingUnit, value);
                else
                    QuantityWIP = value;
            }

        }
        /// <summary>
        /// Remaining WIP in line units, stored in fTransQtyAvailable. Save sets it to the full
        /// quantity for additions and 0 for removals.
        /// </summary>
        public double QuantityWIP
        {
            get { return record.fTransQtyAvailable; }
            private set { record.fTransQtyAvailable = value; }
        }
        /// <summary>
        /// 1 for additions and -1 for removals; multiplying signed totals by it yields stored
        /// magnitudes.
        /// </summary>
        private double internRectifier
        {
            get
            {
                if (Kind == TransactionKind.Addition)
                    return 1.0;
                else    // Kind == TransactionKind.Removal
                    return -1.0;
            }
        }

        public double DiscountPercent
        {
            get
            {
                return record.fLineDiscount;
            }
            set
            {
                record.fLineDiscount = value;
            }
        }
        /// <summary>
        /// Derived from the stored percentage: 2 at 50 with 10% gives 10. The setter reverses that,
        /// so 10 / (2 × 50) × 100 stores 10%. A removal's negative gross makes any positive amount
        /// exceed it, so only 0 passes there.
        /// </summary>
        public double Discount
        {
            get
            {
                return Quantity * UnitSellingPrice * DiscountPercent / 100;
            }
            set
            {
                if (value < 0)
                    throw new EvolutionException("Discount amount cannot be negative");
                if (value > Quantity * UnitSellingPrice)
                    throw new EvolutionException("Discount amount cannot exceed nett value");

                if (value == 0)
                    record.fLineDiscount = 0.00;
                else
                    record.fLineDiscount = (value / (Quantity * UnitSellingPrice)) * 100;
            }
        }

        public SerialNumberCollection SerialNumbers { get { return serialNumbers; } }
        /// <summary>
        /// Resolved lazily from iUnitsOfMeasureID; stays null while the column is 0.
        /// </summary>
        public Unit Unit
        {
            get
            {
                if (unit == null)
                    if (record.iUnitsOfMeasureID > 0)
                        unit = new Unit(record.iUnitsOfMeasureID);

                return unit;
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
                    // A unit can be set before the item; it is checked only when an item already
                    // exists, and the Account setter checks it again later.
                    if (this.InventoryItem != null)
                    {
                        // will throw if there is no conversion for the selected unit
                        validateUnit(value);
                    }
                    // The unit's category is stored along with its ID.
                    record.iUnitsOfMeasureID = value.ID;
                    record.iUnitsOfMeasureCategoryID = value.CategoryID;
                }

                unit = value;
            }
        }

        /// <summary>
        /// Requires the item to have a stocking unit, then looks the unit up among the stocking
        /// unit's conversions.
        /// </summary>
        private void validateUnit(Unit value)
        {
            RecordBase.RejectNull(
                this.InventoryItem.StockingUnit,
                "An inventory document unit cannot be specified for item '{0}' since it has no stocking unit configured.",
                this.InventoryItem.Code);

            UnitConversion conversion = this.InventoryItem.StockingUnit.Conversions[value];
        }

        /// <summary>
        /// Raw ID setter that skips validation and leaves the category column untouched; it drops
        /// the cached unit so the getter reloads.
        /// </summary>
        public int UnitID
        {
            get
            {
                return record.iUnitsOfMeasureID;
            }

            set
            {
                if (value != record.iUnitsOfMeasureID)
                {
                    record.iUnitsOfMeasureID = value;
                    unit = null;
                }
            }
        }

        /// <summary>
        /// Resolved lazily from iLotID.
        /// </summary>
        public Lot Lot
        {
            get
            {
                if (lot == null)
                    if (record.iLotID > 0)
                        lot = new Lot(record.iLotID);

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
                    // A lot without an item is matched to an existing lot for this line's item,
                    // when the line has one.
                    if (value.InventoryItemID == 0)
                    {
                        if (this.InventoryItemID > 0) // null lot (create)
                            value.FindExisting(this.InventoryItemID);
                    }
                    else
                    {
                        // caller explicitly specifies an item to associate lot with
                        if (this.InventoryItemID > 0)
                        {
                        // A lot tied to another item is rejected. A line with no item yet adopts
                        // the lot's item, which runs the full Account setter.
                        if (value.InventoryItemID != this.InventoryItemID)
                            throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'",
                                value.Code, value.InventoryItem.Code, InventoryItem.Code);
                        }
                        else
                        {
                            this.InventoryItemID = value.InventoryItemID;
                        }
                    }

                // Without processing, this only rejects a lot that is not stored while a job is
                // attached.
                ValidateLot(value, false);
                    record.iLotID = value.ID;
                }

                lot = value;
            }
        }

        /// <summary>
        /// Raw ID setter without validation; it drops the cached lot so the getter reloads.
        /// </summary>
        public int LotID
        {
            get
            {
                return record.iLotID;
            }

            set
            {
                if (value != record.iLotID)
                {
                    record.iLotID = value;
                    lot = null;
                }
            }
        }

        /// <summary>
        /// Throws instead of returning null when no project ID is stored.
        /// </summary>
        public Project Project
        {
            get
            {
                if (project == null)
                    if (record.iLineProjectID > 0)
                        project = new Project(record.iLineProjectID);
                    else
                        throw new EvolutionException("The project cannot be retrieved since neither the project nor the project ID had been set.");
                return project;
            }

            set
            {
                RecordBase.RejectUnsaved(value);

                if (value == null)
                    record.iLineProjectID = 0;
                else
                    record.iLineProjectID = value.ID;

                project = value;
            }
        }

        /// <summary>
        /// Writes the column only; the cached Project object is left as it is.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return record.iLineProjectID;
            }

            set
            {
                record.iLineProjectID = value;
            }
        }

        /// <summary>
        /// Reloads whenever the cached representative's ID differs from the column, and throws when
        /// no ID is stored.
        /// </summary>
        public SalesRepresentative SalesRepresentative
        {
            get
            {
                if (salesRep == null || (salesRep != null && salesRep.ID != this.SalesRepresentativeID))
                    if (record.iLineRepID > 0)
                        salesRep = new SalesRepresentative(record.iLineRepID);
                    else
                        throw new EvolutionException("The sales representative cannot be retrieved since neither the sales representative nor the sales representative ID had been set.");
                return salesRep;
            }

            set
            {
                RecordBase.RejectUnsaved(value);

                if (value == null)
                    record.iLineRepID = 0;
                else
                    record.iLineRepID = value.ID;

                salesRep = value;
            }
        }

        public int SalesRepresentativeID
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
        [Obsolete("Use WarehouseContext instead.")]
        public WarehouseContext WarehouseData { get { return WarehouseContext; } set { WarehouseContext = value; } }
        /// <summary>
        /// Built lazily from the line's inventory item and the stored warehouse ID.
        /// </summary>
        public WarehouseContext WarehouseContext
        {
            get
            {
                if (warehouseContext == null)
                    if(record.iWarehouseID > 0)
                        warehouseContext = new WarehouseContext(this.InventoryItem, record.iWarehouseID);

                return warehouseContext;
            }

            set
            {
                // The warehouse cannot change on processed saved lines. A null context compares as
                // -1, so switching between null and a warehouse counts as a change.
                if (Status != JobCard.JobStatus.New && LongID != 0 && (value == null ? -1 : value.Warehouse.ID) != (this.WarehouseContext == null? -1: this.WarehouseContext.Warehouse.ID))
                    throw new EvolutionException("Warehouse cannot be changed on a processed (active or complete) line.");

                warehouseContext = value;
                record.iWarehouseID = warehouseContext == null ? 0 : warehouseContext.Warehouse.ID;

                // The unit cost is refreshed for the new warehouse; on a processed line a
                // different cost throws in unitCostPrice.
                if (InventoryItem != null)
                    unitCostPrice = InventoryItem.GetItemUnitCost(warehouseContext);
            }
        }

        public Warehouse Warehouse
        {
            get
            {
                // Reads the cached context field only, so it returns null until the context has
                // been built or assigned.
                return warehouseContext == null ? null : warehouseContext.Warehouse;
            }
            set
            {
                if (warehouseContext != null && RecordBase.AreEqual(warehouseContext.Warehouse, value))
                    return;

                if (value == null)
                {
                    WarehouseContext = null;
                }
                else
                {
                    // A warehouse needs the item first because the context comes from that item's
                    // warehouse contexts.
                    if (InventoryItem == null)
                        throw new EvolutionException("Cannot set the warehouse on a job detail record before specifying the inventory item.");

                    WarehouseContext = InventoryItem.WarehouseContexts[value]; // will throw if external warehouse context isn't configured
                }
            }
        }

        public int WarehouseID
        {
            get
            {
              // Goes through the WarehouseContext property, so reading the ID can trigger the lazy
              // load.
              return WarehouseContext == null ? 0 : WarehouseContext.Warehouse.ID;
            }
        }

        public double UnitSellingPrice
        {
            get
            {
                return record.fUnitPriceExcl;
            }
            set
            {
                // Negative prices are rejected. On unsaved lines the budget price mirrors the
                // actual price.
                if (value < 0)
                    throw new EvolutionException("Unit price cannot be a negative amount.");
                record.fUnitPriceExcl = record.fUnitPriceExclForeign = value;
                if (LongID == 0) this.BudgetUnitSellingPrice = value;
            }
        }

        public double BudgetUnitSellingPrice
        {
            get { return record.fBudgetUnitPriceExcl; }
            set
            {
                record.fBudgetUnitPriceExcl = record.fBudgetUnitPriceExclForeign = value;
            }
        }

        public double BudgetUnitCostPrice
        {
            get
            {
                return record.fBudgetUnitCost;
            }
            set
            {
                record.fBudgetUnitCost = value;
            }
        }

        public JobCard.JobStatus Status
        {
            get
            {
                return (JobCard.JobStatus)record.iStatus;
            }
            set
            {
                record.iStatus = (int)value;
            }
        }

        /// <summary>
        /// True when Status differs from the status captured at load or at the last Save.
        /// </summary>
        bool LineStatusChange
        {
        get{
            return Status != initStatus ? true : false;}
        }

        public DateTime StartDate
        {
            get
            {
                return record.dStartDate;
            }
            set
            {
                // Setting the start date also moves the end date to the same value, so set EndDate
                // after StartDate.
                this.EndDate = record.dStartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return record.dEndDate;
            }
            set
            {
                record.dEndDate = value;
            }
        }

        public JobTransactionCode TransactionCode
        {
            get
            {
                // Resolved lazily from iJobTxTpID.
                if (tranType == null)
                    if(record.iJobTxTpID > 0)
                        tranType = new JobTransactionCode(record.iJobTxTpID);

                return tranType;
            }

            set
            {
                // reset item-dependent auto tax types
                if (Status != JobCard.JobStatus.New && value != tranType && LongID != 0)
                    throw new EvolutionException("Transaction code cannot be changed on a processed (active or complete) line.");

                tranType = value;

                // The code's tax types replace the stored tax IDs only when they are positive.
                // Purchase and sales tax are then recalculated.
                if (tranType.SalesTaxTypeID > 0)
                    record.iTaxTypeIDInv = tranType.SalesTaxTypeID;
                if (tranType.CostingTaxTypeID > 0)
                    record.iTaxTypeIDGrv = tranType.CostingTaxTypeID;

                record.iJobTxTpID = tranType.ID;

                calculatePurchasesTax();
                calculateSalesTax();
            }
        }

        /// <summary>
        /// Stores the purchase rate and the unrounded tax on TotalCost; 200 at 15% gives 30.
        /// Unsaved lines copy it into the budget tax column, and a missing rate stores 0.
        /// </summary>
        private void calculatePurchasesTax()
        {
            if (PurchasesTaxRate == null)
                // this won't calculate anything in event-handlers.
                record.fTaxRateGrv = 0;
            else
                record.fTaxRateGrv = PurchasesTaxRate.Rate;

            record.fTaxAmountGrvForeign = record.fTaxAmountGrv = TotalCost * (record.fTaxRateGrv / 100);

            if (LongID == 0)
            {
                record.fBudgetLineTotalTaxAmountGrvForeign = record.fBudgetLineTotalTaxAmountGrv = record.fTaxAmountGrv;
            }
        }

        /// <summary>
        /// Same approach for sales tax, based on the rounded SalesTotalExcl.
        /// </summary>
        private void calculateSalesTax()
        {
            // this eases the proceedings with type safety
            if (SalesTaxRate == null)
                // this won't calculate anything in event-handlers.
                record.fTaxRateInv = 0;
            else
                record.fTaxRateInv = SalesTaxRate.Rate;

            record.fLineTotalTaxAmountInv = record.fLineTotalTaxAmountInvForeign = SalesTotalExcl * (record.fTaxRateInv / 100);
        }

        public string Reference { get { return record.cReference; } set { record.cReference = value; } }
        public double UnitCostPrice
        {
            get
            {
                // Passes the stored cost through Unit.Conversions.ConvertTo with the stocking
                // unit, the same call StockingUnitQuantity uses for quantities.
                if (this.Unit != null && this.InventoryItem != null && this.InventoryItem.StockingUnit != null)
                    return this.Unit.Conversions.ConvertTo(
                        this.InventoryItem.StockingUnit, unitCostPrice);

                return unitCostPrice;
            }
            set
            {

                // Inventory costs come from the item and warehouse, so any different value throws.
                // Supplier, ledger and payroll lines go through unitCostPrice.
                if (Source == TransactionSource.Inventory && record.fUnitCost != value)
                {
                    throw new EvolutionException("Altering of unit cost prices on job detail records is currently not supported.");
                }

                if ((Source == TransactionSource.Payables || Source == TransactionSource.Ledger || Source == TransactionSource.Payroll)
                    && record.fUnitCost != value)
                {
                    //Allow altering of unit cost price on SourceTransaction type other than Inventory Item.
                    unitCostPrice = value;
                }
            }
        }

        internal double unitCostPrice
        {
            get
            {
                return record.fUnitCost;
            }
            set
            {
                // Negative costs are rejected, and processed saved lines cannot change cost.
                // Unsaved lines copy the converted cost to the budget, and purchase tax is
                // recalculated each time.
                if (value < 0)
                    throw new EvolutionException("Unit cost cannot be a negative amount.");
                if (LongID != 0 && Status != JobCard.JobStatus.New && record.fUnitCost != value)
                    throw new EvolutionException("The unit cost on an processed job detail record cannot be altered.");

                record.fUnitCost = value;
                if (LongID == 0) this.BudgetUnitCostPrice = this.UnitCostPrice;
                calculatePurchasesTax();
            }
        }

        public TransactionSource Source
        {
            get { return (TransactionSource)record.iSource; }
            internal set
            {
                // Any non-inventory source forces Quantity to 1, so assigning a supplier, ledger
                // or worker account resets the quantity.
                record.iSource = (int)value;
                //See default quantity to solve double check of quantity when Item is changed
                if (value != TransactionSource.Inventory) Quantity = 1;
            }
        }

        public TaxRate SalesTaxRate
        {
            get
            {
                if (salesTaxType == null)
                    if (record.iTaxTypeIDInv > 0)
                        salesTaxType = new TaxRate(record.iTaxTypeIDInv);
                return salesTaxType;
            }

            set
            {
                // Assigning a rate updates the stored ID and immediately recalculates sales tax.
                salesTaxType = value;
                record.iTaxTypeIDInv = value.ID;

                calculateSalesTax();
            }
        }

        public TaxRate PurchasesTaxRate
        {
            get
            {
                if (purchasesTaxType == null)
                    if (record.iTaxTypeIDGrv > 0)
                        purchasesTaxType = new TaxRate(record.iTaxTypeIDGrv);
                return purchasesTaxType;
            }

            set
            {
                // Same pattern for purchase tax.
                purchasesTaxType = value;
                record.iTaxTypeIDGrv = value.ID;

                calculatePurchasesTax();
            }
        }
#endregion

        // Methods

        private void Initialise()
        {
            // New lines belong to the current agent, start and end today, are Additions with
            // exchange rate 1 and commission on, and have an empty attribute XML.
            record.cUserName = DatabaseContext.CurrentAgentName;
            record.dStartDate = record.dEndDate = DateTime.Today;
            record.bPosted = true;
            record.fExchangeRate = 1;
            record.bChargeCom = true;
            initStatus = (JobCard.JobStatus)record.iStatus;
            this.UseAttributeQtyMethod = false;

            this.attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
            attributeTxQuantityGroup.Clear();
            this.xAttribute = Utils.StringToSqlXML(string.Empty);
        }

        /// <summary>
        /// Save-time checks. The job must exist and be saved, and the account, warehouse, bin,
        /// stock, lot and transaction code are checked for active lines.
        /// </summary>
        private void Validate()
        {
            RecordBase.RejectNull(jobCard, "Job detail object has to be assigned to an job card before being saved.");
            RecordBase.RejectUnsaved(jobCard, "Job detail object cannot be saved before its parent (job card) is saved.");

            RecordBase.RejectNull(Account, "An 'active' job transaction requires that an account be specified.");
            // A new line cannot be saved as Completed, and a saved line cannot be moved to
            // Completed. Removals reach Completed inside Save only after this check has run.
            if ((IsSaved == false) && Status == JobCard.JobStatus.Completed)
                throw new EvolutionException("Job detail object with status : 'Completed' cannot be saved.");

            if ((IsSaved == true) && LineStatusChange && Status == JobCard.JobStatus.Completed)
                throw new EvolutionException("Job detail object with status : 'Completed' cannot be saved.");

            if (Status == JobCard.JobStatus.Active)
            {
                if (Source == JobDetail.TransactionSource.Inventory)
                {
                    // Warehouse-tracked items need a context built for this item, plus a bin when
                    // the warehouse uses multiple bins and the item is not a service item.
                    if (InventoryItem.IsWarehouseTracked)
                    {
                        if (WarehouseContext == null)
                            throw new EvolutionException("Warehouse not specified for warehouse-tracked inventory item '{0}'.",
                                this.InventoryItem.Code);
                        if (WarehouseContext.InventoryItem.ID != InventoryItem.ID)
                            throw new EvolutionException("Incorrect warehouse context specified.");
                        if (!InventoryItem.IsServiceItem && Warehouse.AllowMultipleBins)
                            RecordBase.RejectNull(BinLocation, "Warehouse allow multiple bins, but no bin location was specified for inventory item '{0}'",
                                InventoryItem.Code);
                    }
                    else
                    {
                        // Items that are not warehouse-tracked drop any context, so no warehouse
                        // is carried into posting.
                        if (this.warehouseContext != null)
                            this.warehouseContext = null;
                      }
                        // Stock availability and the item's lot rules are checked for every active
                        // inventory line.
                        ValidateQtyAvailable();
                        this.InventoryItem.ValidateLot(Lot);
                }
                // Active lines need a transaction code whose source matches the line's source.
                if (TransactionCode == null)
                    throw new EvolutionException("An 'active' job transaction requires that a transaction code be specified.");
                if (TransactionCode.Source != Source || TransactionCode.Source != Source)
                    throw new EvolutionException("'{0}' transaction codes cannot be used on '{1}' job transactions.",
                        TransactionCode.Source, Source);
            }
        }

        /// <summary>
        /// Additions check free stock at bin, warehouse and then item level, in that order.
        /// Removals check WIP on other lines for the same item, warehouse and bin. Service items
        /// skip both.
        /// </summary>
        private void ValidateQtyAvailable()
        {
            if (InventoryItem != null && !InventoryItem.IsServiceItem)
            {
                 if (Kind == TransactionKind.Addition)
                {
                    // Negative stock skips the check only when it is allowed globally and also by
                    // either the warehouse context or the item.
                    if (Defaults.Inventory.AllowNegativeQty == true)
                    {
                        if(InventoryItem.IsWarehouseTracked && Warehouse != null)
                        {
                            if (InventoryItem.WarehouseContexts[Warehouse.ID].AllowNegativeStock == true) return;
                        }
                        if(InventoryItem.AllowNegativeStock == true) return;
                    }

                    double available = 0;
                    double required = System.Math.Abs(StockingUnitQuantity);

                    // The bin-level check runs only for multi-bin warehouses with a bin set.
                    if (InventoryItem.IsWarehouseTracked && Warehouse != null && Warehouse.AllowMultipleBins)
                    {
                        if (BinLocation != null)
                        {
                            available = InventoryItem.WarehouseContexts[Warehouse.ID].MultipleBinLocations[BinLocation.ID].QtyFree;
                            if (available < required)
                                throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity available for Bin: '{1}' (Inventory item: '{2}') ", Index, BinLocation.Name, InventoryItem.Code) +
                                string.Format("Available qty: {0}.  Required qty: {1}", available, required));
                        }
                    }
                    if (InventoryItem.IsWarehouseTracked && Warehouse != null)
                    {
                        available = InventoryItem.WarehouseContexts[Warehouse.ID].QtyFree;
                        if (available < required)
                            throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity available for Warehouse: '{1}' (Inventory item: '{2}') ", Index, Warehouse.Code, InventoryItem.Code) +
                                string.Format("Available qty: {0}.  Required qty: {1}", available, required));
                    }
                    // Item-wide free stock is checked even after the warehouse check passes.
                    available = InventoryItem.QtyFree;
                    if (available < required)
                        throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity available for Inventory Item: '{1}' ", Index, InventoryItem.Code) +
                               string.Format("Available qty: {0}.  Required qty: {1}", available, required));

                    //Validate for Quantity available
                    ValidateAttributeQtyAvailable();
                }
                else // if Kind == SyreTra.JobDetail.TransactionKind.Removal
                {
                    // One WIP total is compared at every level, so the levels differ only in the
                    // message they produce.
                    double available = AvailableWipQty();
                    double required = System.Math.Abs(StockingUnitQuantity);
                    if (InventoryItem.IsWarehouseTracked && Warehouse != null && Warehouse.AllowMultipleBins)
                    {
                        if (BinLocation != null)
                            if (available < required)
                                throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity in Work In Progress for Bin: '{1}' (Inventory item: '{2}') ", Index, BinLocation.Name, InventoryItem.Code) +
                                string.Format("Work In Progress qty: {0}.  Required qty: {1}", available, required));
                    }
                    if (InventoryItem.IsWarehouseTracked && Warehouse != null)
                    {
                        if (available < required)
                            throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity in Work In Progress for Warehouse: '{1}' (Inventory item: '{2}') ", Index, Warehouse.Code, InventoryItem.Code) +
                                string.Format("Work In Progress qty: {0}.  Required qty: {1}", available, required));
                    }
                    if (available < required)
                        throw new EvolutionException(string.Format("Line: {0} - Insufficient quantity in Work In Progress for Inventory Item: '{1}' ", Index, InventoryItem.Code) +
                               string.Format("Work In Progress qty: {0}.  Required qty: {1}", available, required));
                    //Validate for Quantity available
                    ValidateAttributeQtyAvailable();
                }
            }
        }

       /// <summary>
       /// Unlike getAvailableWip, this matches item, warehouse and bin, not just the account.
       /// </summary>
       private double AvailableWipQty()
        {
            double total = 0.0;
            foreach (JobDetail jobDetail in jobCard.Detail)
                if (!(jobDetail == this))
                    if (jobDetail.InventoryItemID.Equals(this.InventoryItemID) &&
                        jobDetail.WarehouseID.Equals(this.WarehouseID) &&
                        jobDetail.BinLocationID.Equals(this.BinLocationID))
                    total += jobDetail.StockingUnitQuantityWIP;
            return total;
        }

        private void ValidateLot(Lot value, bool processing)
        {
            // A null lot passes. A lot not stored is rejected only once a job is attached.
            if (value == null)
                return;
            if (!value.IsSaved && jobCard != null)
                throw new EvolutionException
                 ("Lot number '{0}' (inventory item '{1}') does not exist in the database and cannot be used on a job card.",
                 value.Code, InventoryItem.Code);

			//Upon processing check quantity
			if (processing)
				{
					double dLotQtyAvailable;
					// The quantity is checked as a magnitude, and a negative Quantity marks the
					// movement as a reversal from WIP.
					double usedQty = Math.Abs(Quantity); //negative used to reverse a job post.
					bool bReverseTransaction = Quantity < 0 ? true : false;
					
					// Quantity is checked for the line's warehouse and bin, then the lot must not
					// be past expiry and its status must allow sales.
					if (!Lot.CheckQtyAvailable(usedQty, this.WarehouseID, this.BinLocationID, bReverseTransaction, out dLotQtyAvailable))
						throw new EvolutionException("Insufficient quantity of Lot '{0}' (inventory item '{1}') available{2}.  Required: {3}; available: {4}",
							Lot.Code, InventoryItem.Code, bReverseTransaction ? " in WIP" : string.Empty, usedQty, dLotQtyAvailable);
					//Validate Lot Expiry
					if (System.DateTime.Today > Lot.ExpiryDate)
						throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be invoiced.  Expiry date: {2:g}",
							Lot.Code, InventoryItem.Code, lot.ExpiryDate);

					//Validate Lot Status	
					if (!Lot.Status.AllowSales)
						throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be used on a job while in the '{2}' status.",
							Lot.Code, InventoryItem.Code, lot.Status.Description);
				}
            
            
        }

        internal void SetJob(JobCard owner)
        {
            // Assigns the owner and applies the customer's tax rule: their default rate when they
            // charge tax and have one, otherwise the no-charge rate.
            jobCard = owner;
            if (jobCard.Account != null)
            {
                if (jobCard.Account.ChargeTax)
                {
                    if (jobCard.Account.DefaultTaxRateID > 0)
                        SalesTaxRate = jobCard.Account.DefaultTaxRate;
                }
                else
                {
                    SalesTaxRate = new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
                }
            }
        }

        internal void Detach()
        {
            // With the key zeroed, IsSaved turns false and the next Save inserts a new row.
            record.idJCTxLines = 0;
        }

        /// <summary>
        /// Set or create (if the field doesn't already exist) the specified user Field.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        public void SetUserField(string fieldName, object fieldValue)
        {
            UserFields[fieldName] = fieldValue;
        }

        /// <summary>
        /// Retrieve the value of the specified user field.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public object GetUserField(string fieldName)
        {
            return UserFields[fieldName];
        }

        /// <summary>
        /// List the details of the Attribute Quantities.
        /// </summary>
        /// <returns></returns>
        public AttributeTxQuantityGroup ListAttributeQuantities()
        {
            // Lists the per-attribute quantities as batch-line groups for job cards.
            return AttributesHelper.ListAttributeQuantities(this.AttributeTxQuantityGroup, QuantitySource.JobCard, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Set the Attribute Quantity with the given values.
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="args"></param>
        public void SetAttributeQuantities(Double quantity, params AttributeTypeValue[] args)
        {
            // Only items with variable attributes qualify. A negative index means no matching
            // combination exists yet, so a new entry is added; otherwise the existing entry's
            // quantity is reset. Quantity is then recalculated from the totals.
            if (this.InventoryItem == null) throw new EvolutionException("An Inventory Item needs to be set first.");
            if (!this.InventoryItem.IsAttribute) throw new EvolutionException("Only Attribute Inventory Item can be set.");
            if (this.InventoryItem.IsAttribute && !this.InventoryItem.HasVariableAttributes) 
                throw new EvolutionException("Only Inventory Item with Variable Attributes can be set with this method");

            AttributesHelper.AttributeValidations(this.InventoryItem, args);

            int indexQty = ReturnTransactionQtyIndex(args);
            if (Math.Abs(indexQty) != indexQty)
                AddTransactionQty(quantity, args);
            else
                ResetTransactionQty(quantity, indexQty);

            ReCalcLineQuantity();
        }

        /// <summary>
        /// Hidden from COM because the generic list parameter cannot cross that boundary; it
        /// forwards to the array overload.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public void SetAttributeQuantities(Double quantity, System.Collections.Generic.List<AttributeTypeValue> list)
        {
            SetAttributeQuantities(quantity, list.ToArray());
        }

        /// <summary>
        /// Finds the position of an existing entry with these attribute values; a negative result
        /// means there is none.
        /// </summary>
        private int ReturnTransactionQtyIndex(params AttributeTypeValue[] args)
        {
            return AttributesHelper.TransactionQtyIndex(this.AttributeTxQuantityGroup, args);
        }

        /// <summary>
        /// Replaces the quantity at the given index in the group.
        /// </summary>
        private void ResetTransactionQty(double quantity, int index)
        {
            AttributesHelper.ResetJobQty(this.AttributeTxQuantityGroup, quantity, index);
        }

        /// <summary>
        /// QtyJCTrans stores the magnitude while QtyJCWIPAvail keeps the sign, so -3 gives 3 and
        /// -3.
        /// </summary>
        private void AddTransactionQty(double quantity, params AttributeTypeValue[] args)
        {
            AttributeCollection attributeCollection = new AttributeCollection();
            foreach (AttributeTypeValue arg in args)
            {
                Attribute attribute = AttributesHelper.CreateAttribute(arg);
                attributeCollection.Add(attribute);
            }

            AttributeTxQuantityCollection attributeTxQuantityCollection = new AttributeTxQuantityCollection(this.AttributeTxQuantityGroup)
            {
                QtyJCTrans = Math.Abs(quantity),
                QtyJCWIPAvail = quantity
            };
            attributeTxQuantityCollection.Add(attributeCollection);
            this.AttributeTxQuantityGroup.Add(attributeTxQuantityCollection);
        }

        /// <summary>
        /// Raises the flag so the Quantity setter accepts the write, then sets Quantity to the
        /// summed WIP-available figure.
        /// </summary>
        private void ReCalcLineQuantity()
        {
            this.UseAttributeQtyMethod = true;
            this.Quantity = this.AttributeTxQuantityGroup.TotalQtyJCWIPAvail;
        }

        /// <summary>
        /// Serialises the attribute group and quantities into xAttribute; Save calls it for
        /// attribute items.
        /// </summary>
        internal void CommitDetailXml()
        {
            this.xAttribute = AttributesSerialization.JobLineAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, 
                QuantitySource.JobCard, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Executes the Validate Attribute QuantityOnHand Available. 
        /// </summary>
        public void ValidateAttributeQtyAvailable()
        {
            // Returns silently unless the item is an attribute item.
            if (this.InventoryItem == null || !this.InventoryItem.IsAttribute) return; // Don't execute if Attribute Item is not yet set.

            List<string> messages = new List<string>();
            int stockID, whseID, lotID, binID;
            string type, typeValue;
            Double qty, qtyWipAvail;

            AttributeTxQuantityGroup atqg = this.ListAttributeQuantities();
            // Only runs when at least one attribute quantity exists.
            if (atqg != null && atqg.AttributeTxQuantity.GetEnumerator().MoveNext())
            {
                DataTable dt = AttributesHelper.DataTableJobCardTransactionAttributeQuantities();
                foreach (AttributeTxQuantity atq in atqg.AttributeTxQuantity)
                {
                    type = typeValue = string.Empty;
                    qty = qtyWipAvail = 0.0;

                    stockID = this.InventoryItemID;
                    whseID = this.WarehouseID;
                    lotID = this.Lot != null ? this.Lot.ID : 0;
                    binID = this.BinLocation != null ? this.BinLocation.ID : 0;

                    // Type names and values are sorted by type name, stripped of underscores and
                    // joined with ';'. For example, Colour/Black and Size/L give "Colour;Size" and
                    // "Black;L", keys that can be matched against the grouped stock rows.
                    Attribute[] attributes = atq.Attribute.OrderBy(x => x.TypeName).ToArray<Attribute>();
                    foreach (Attribute attribute in attributes)
                    {
                        type += attribute.TypeName.Replace("_", string.Empty) + ";";
                        typeValue += attribute.Value.Replace("_", string.Empty) + ";";
                    }

                    type = type != string.Empty ? type.Remove(type.Length - 1) : type;
                    typeValue = typeValue != string.Empty ? typeValue.Remove(typeValue.Length - 1) : typeValue;
                    qty = atq.QtyJCTrans;
                    qtyWipAvail = atq.QtyJCWIPAvail;

                    dt.Rows.Add(stockID, whseID, lotID, binID, type, typeValue, qty, qtyWipAvail);
                }

                // For additions the available quantity is on hand less reserved, job WIP and
                // manufacturing WIP. For example, 10 - 2 - 3 - 4 = 1, so a requirement of 3 adds a
                // message.
                if (this.Kind == TransactionKind.Addition)
                {
                    DataTable dtQtyAttributes = this.InventoryItem.ListItemAttributeQuantitiesGrouped();
                    foreach (DataRow dr in dt.Rows)
                    {
                        string aType = dr["TypeName"].ToString();
                        string aTypeValue = dr["Value"].ToString();
                        int aStockID = int.Parse(dr["StockID"].ToString());
                        int aWhseID = int.Parse(dr["WhseID"].ToString());
                        int aLotID = int.Parse(dr["LotID"].ToString());
                        int aBinID = int.Parse(dr["BinLocationID"].ToString());
                        Double aQty = Double.Parse(dr["QtyJCTrans"].ToString());
                        Double aQtyWipAvail = Double.Parse(dr["QtyJCWIPAvail"].ToString());

                        foreach (DataRow drQAttrib in dtQtyAttributes.Rows)
                        {
                            string bType = drQAttrib["TypeName"].ToString();
                            string bTypeValue = drQAttrib["Value"].ToString();
                            int bStockID = int.Parse(drQAttrib["StockID"].ToString());
                            int bWhseID = int.Parse(drQAttrib["WhseID"].ToString());
                            int bLotID = int.Parse(drQAttrib["LotID"].ToString());
                            int bBinID = int.Parse(drQAttrib["BinLocationID"].ToString());
                            Double bQtyOnHand = Double.Parse(drQAttrib["QtyOnHand"].ToString());
                            Double bQtyReserved = Double.Parse(drQAttrib["QtyReserved"].ToString());
                            Double bQtyJCWIP = Double.Parse(drQAttrib["QtyJCWIP"].ToString());
                            Double bQtyMFPWIP = Double.Parse(drQAttrib["QtyMFPWIP"].ToString());

                            Double bQtyAvailable = bQtyOnHand - bQtyReserved - bQtyJCWIP - bQtyMFPWIP;

                            if (bType.Equals(aType) && bTypeValue.Equals(aTypeValue) &&
                               bStockID.Equals(aStockID) &&
                               bWhseID.Equals(aWhseID) &&
                               bLotID.Equals(aLotID) &&
                               bBinID.Equals(aBinID) &&
                               aQty > bQtyAvailable)
                            {//QtyJCTrans (bQtyAvailable) = [QtyOnHand (bQtyOnHand) - QtyReserved (bQtyReserved) - QtyJCWIP (bQtyJCWIP) - QtyMFPWIP (bQtyMFPWIP)]
                                //Attributes : Black with L Size average quantity available : Required qty 3 : Available qty 1
                                string[] types = aType.Split(';');
                                // Types and values are paired by position to build text such as
                                // "Colour: 'Black' Size: 'L'".
                                string[] typeValues = bTypeValue.Split(';');
                                string qtySpecifics = string.Empty;
                                for (int ctr = 0; ctr < types.Count(); ctr++)
                                {
                                    qtySpecifics += types[ctr] + ": '" + typeValues[ctr] + "' ";
                                }
                                string msg = string.Format("Attributes: [{0}] - Required qty: {1} ; Available qty: {2}",
                                    qtySpecifics.Trim(), 
                                    aQty, 
                                    bQtyAvailable);

                                messages.Add(msg);
                            }
                        }
                    }
                }
                else if(this.Kind == TransactionKind.Removal)
                {
                    // Removals compare the required quantity against the grouped job WIP only.
                    DataTable dtQtyAttributes = this.InventoryItem.ListItemAttributeQuantitiesGrouped();
                    foreach (DataRow dr in dt.Rows)
                    {
                        string aType = dr["TypeName"].ToString();
                        string aTypeValue = dr["Value"].ToString();
                        int aStockID = int.Parse(dr["StockID"].ToString());
                        int aWhseID = int.Parse(dr["WhseID"].ToString());
                        int aLotID = int.Parse(dr["LotID"].ToString());
                        int aBinID = int.Parse(dr["BinLocationID"].ToString());
                        Double aQty = Double.Parse(dr["QtyJCTrans"].ToString());
                        Double aQtyWipAvail = Double.Parse(dr["QtyJCWIPAvail"].ToString());

                        foreach (DataRow drQAttrib in dtQtyAttributes.Rows)
                        {
                            string bType = drQAttrib["TypeName"].ToString();
                            string bTypeValue = drQAttrib["Value"].ToString();
                            int bStockID = int.Parse(drQAttrib["StockID"].ToString());
                            int bWhseID = int.Parse(drQAttrib["WhseID"].ToString());
                            int bLotID = int.Parse(drQAttrib["LotID"].ToString());
                            int bBinID = int.Parse(drQAttrib["BinLocationID"].ToString());
                            Double bQtyOnHand = Double.Parse(drQAttrib["QtyOnHand"].ToString());
                            Double bQtyReserved = Double.Parse(drQAttrib["QtyReserved"].ToString());
                            Double bQtyJCWIP = Double.Parse(drQAttrib["QtyJCWIP"].ToString());
                            Double bQtyMFPWIP = Double.Parse(drQAttrib["QtyMFPWIP"].ToString());

                            if (bType.Equals(aType) && bTypeValue.Equals(aTypeValue) &&
                                bStockID.Equals(aStockID) &&
                                bWhseID.Equals(aWhseID) &&
                                bLotID.Equals(aLotID) &&
                                bBinID.Equals(aBinID) &&
                                aQty > bQtyJCWIP)
                            {
                                string[] types = aType.Split(';');
                                string[] typeValues = bTypeValue.Split(';');
                                string qtySpecifics = string.Empty;
                                for (int ctr = 0; ctr < types.Count(); ctr++)
                                {
                                    qtySpecifics += types[ctr] + ": '" + typeValues[ctr] + "' ";
                                }
                                string msg = string.Format("Attributes: [{0}] - Required qty: {1} ; Available qty: {2}",
                                    qtySpecifics.Trim(), 
                                    aQty, 
                                    bQtyJCWIP);

                                messages.Add(msg);
                            }
                        }
                    }
                }
            }
            // All shortfalls are collected and thrown together under one header that names the
            // line's Index.
            if (messages != null && messages.Count() > 0)
            {
                string header = string.Format("Line: {0} - Insufficient attribute quantities available.{1}{2}",
                        this.Index, System.Environment.NewLine, string.Join(System.Environment.NewLine, messages));
            
                throw new EvolutionException(header);
            }
        }
        
        }
}
