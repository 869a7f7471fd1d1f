/*
 * Links inventory items and bins to warehouses, moves stock between warehouses, maps general
 * ledger accounts for completed-contract job postings, and holds the lines of a job invoice. The
 * two warehouse context collections load one context per database row for their owner and look
 * contexts up by warehouse code, ID or object. Their Save passes the call on to each context.
 * WarehouseTransfer keeps all its header data on one inventory transaction for the source side.
 * When posted inside a database transaction, it clones that transaction for the destination side
 * and books any cost difference from a GL posting handler. JobInvoiceDetailCollection raises a
 * change event whenever a line is added or removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Timers;

using System.Windows.Forms;

using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
#region Inventory

#region Warehouse(Bin)

#region InventoryBinWarehouseContextCollection

/// <summary>
/// Holds one warehouse context per warehouse for a single inventory bin; Add rejects a second
/// context for the same warehouse ID.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
public class InventoryBinWarehouseContextCollection : System.Collections.CollectionBase
{
    /// <summary>
    /// The bin whose ID filters the loaded rows and which is handed to every context this
    /// collection creates.
    /// </summary>
    private InventoryBin owner;
    private ArrayList deletedItems = new ArrayList();

    public InventoryBinWarehouseContextCollection(InventoryBin bin)
    {
        owner = bin;
        // An ID of 0 means the bin has never been stored, so there are no rows to read and the
        // collection starts empty.
        if (owner.ID != 0) LoadWarehouseData();
    }

    
    /// <summary>
    /// Seeds the collection with exactly one context for the given warehouse and reads nothing from
    /// the database, whatever the bin's ID is.
    /// </summary>
    public InventoryBinWarehouseContextCollection(InventoryBin bin, Warehouse warehouse)
    {
        owner = bin;
        InnerList.Clear();
        this.Add(new InventoryBinWarehouseContext(owner, warehouse));
    }

    internal void LoadWarehouseData()
    {
        InnerList.Clear();
        // Only rows for this bin with a nonzero iBinLevelWarehouseID are read. Each row goes
        // through Add, so two rows naming the same warehouse would make loading throw.
        foreach (DataRow row in InventoryBinWarehouseContext.List(string.Format("iBinLocationID = {0} and iBinLevelWarehouseID  != 0", owner.ID)).Rows)
        { this.Add(new InventoryBinWarehouseContext(owner.ID, (int)row["iBinLevelWarehouseID"])); }
    }

    /// <summary>
    /// Compares warehouse codes case-insensitively, so "main" finds a context whose code is "MAIN".
    /// The scan is linear and throws instead of returning null when nothing matches.
    /// </summary>
    public InventoryBinWarehouseContext this[string warehouseCode]
    {
        get
        {
            foreach (InventoryBinWarehouseContext context in InnerList)
                if (string.Compare(context.Warehouse.Code, warehouseCode, true) == 0)
                    return context;
            throw new EvolutionException("Inventory bin '{0}' not linked to warehouse with code '{1}'.", owner.Name, warehouseCode);
        }
    }

    /// <summary>
    /// Matches on the warehouse's numeric ID and throws when the bin has no context for that ID.
    /// </summary>
    public InventoryBinWarehouseContext this[int warehouseID]
    {
        get
        {
            foreach (InventoryBinWarehouseContext context in InnerList)
                if (context.Warehouse.ID == warehouseID)
                    return context;
            throw new EvolutionException("Iventory bin '{0}' not linked to warehouse with id '{1}'.", owner.Name, warehouseID);
        }
    }

    /// <summary>
    /// Uses RecordBase.AreEqual to compare warehouse records and throws when no context matches.
    /// </summary>
    public InventoryBinWarehouseContext this[Warehouse warehouse]
    {
        get
        {
            foreach (InventoryBinWarehouseContext context in InnerList)
                if (RecordBase.AreEqual(context.Warehouse, warehouse))
                    return context;
            throw new EvolutionException("Inventory bin '{0}' not linked to warehouse '{1}'.", owner.Name, warehouse.Code);
        }
    }

    /// <summary>
    /// Checks for a duplicate by comparing warehouse IDs only. Unlike the item collection below, it
    /// does not check whether the warehouse is saved.
    /// </summary>
    public void Add(InventoryBinWarehouseContext data)
    {
        foreach (WarehouseContext existing in this.InnerList)
            if (existing.Warehouse.ID == data.Warehouse.ID)
                throw new EvolutionException("An inventory bin cannot be linked to the same warehouse more than once.");

        InnerList.Add(data);
    }

    /// <summary>
    /// Builds a Warehouse from the code and wraps it in a new context for the owner, so the
    /// duplicate check in Add still applies.
    /// </summary>
    public void Add(string whseCode)
    {
        RecordBase.RejectNull(owner, "A inventory bin warehouse context can only be added to a InventoryBinWarehouseContext linked to an inventory bin.");
        this.Add(new InventoryBinWarehouseContext(owner, new Warehouse(whseCode)));
    }

    public void Add(Warehouse whse)
    {
        RecordBase.RejectNull(owner, "A inventory bin warehouse context can only be added to a InventoryBinWarehouseContext linked to an inventory bin.");
        this.Add(new InventoryBinWarehouseContext(owner, whse));
    }

    #region Consistency

    /// <summary>
    /// Saves each linked context in list order.
    /// </summary>
    internal void Save()
    {
        foreach (InventoryBinWarehouseContext context in InnerList)
            context.Save();
    }

    #endregion
}

#endregion

#endregion

#region Stock Whse

#region WarehouseContextCollection

/// <summary>
/// Holds one warehouse context per warehouse for a single inventory item. Adding any context marks
/// the item as warehouse-tracked.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
public class WarehouseContextCollection : System.Collections.CollectionBase
{
    /// <summary>
    /// The inventory item whose ID filters loaded rows and whose tracking flag Add sets.
    /// </summary>
    private InventoryItem owner;
    private ArrayList deletedItems = new ArrayList();

    public WarehouseContextCollection(InventoryItem stockItem)
    {
        owner = stockItem;
        // Only a stored item (ID not 0) has rows to read, so a new item starts with no warehouse
        // links.
        if (owner.ID != 0) LoadWarehouseData();
    }

    /// <summary>
    /// Create a InventoryItem with a warehouse context for the specified warehouse initialized.
    /// </summary>
    /// <param name="stockItem">InventoryItem to associate with new warehouse context.</param>
    /// <param name="warehouse">Warehouse to add context for.</param>
    public WarehouseContextCollection(InventoryItem stockItem, Warehouse warehouse)
    {
        // Because the single context goes through Add, the warehouse must already be saved, and
        // the item becomes warehouse-tracked as soon as it is built.
        owner = stockItem;
        InnerList.Clear();
        this.Add(new WarehouseContext(owner, warehouse));
    }

    internal void LoadWarehouseData()
    {
        InnerList.Clear();
        // Rows whose WhseID is -1 are skipped. Every other row goes through Add, so reloading
        // repeats the saved-warehouse and duplicate checks and sets the tracking flag again.
        foreach (DataRow row in WarehouseContext.List(string.Format("StockID = {0} and WhseID != -1", owner.ID)).Rows)
            this.Add(new WarehouseContext(owner, (int)row["WhseID"]));
    }

    /// <summary>
    /// Compares warehouse codes case-insensitively and throws, rather than returning null, when the
    /// item has no context for that code. The transfer's GL handler depends on this lookup.
    /// </summary>
    public WarehouseContext this[string warehouseCode]
    {
        get
        {
            foreach (WarehouseContext context in InnerList)
                if (string.Compare(context.Warehouse.Code, warehouseCode, true) == 0)
                    return context;
            throw new EvolutionException("Item '{0}' not linked to warehouse with code '{1}'.", owner.Code, warehouseCode);
        }
    }

    /// <summary>
    /// Matches on the warehouse ID and throws when there is no match.
    /// </summary>
    public WarehouseContext this[int warehouseID]
    {
        get
        {
            foreach (WarehouseContext context in InnerList)
                if (context.Warehouse.ID == warehouseID)
                    return context;
            throw new EvolutionException("Item '{0}' not linked to warehouse with id '{1}'.", owner.Code, warehouseID);
        }
    }

    /// <summary>
    /// Matches with RecordBase.AreEqual and throws when the item is not linked to that warehouse.
    /// </summary>
    public WarehouseContext this[Warehouse warehouse]
    {
        get
        {
            foreach (WarehouseContext context in InnerList)
                if (RecordBase.AreEqual(context.Warehouse, warehouse))
                    return context;
            throw new EvolutionException("Item '{0}' not linked to warehouse '{1}'.", owner.Code, warehouse.Code);
        }
    }
    
    /// <summary>
    /// The steps run in order: reject an unsaved warehouse, reject a warehouse ID already present,
    /// add the context, then flag the owner. A failed check leaves both the list and the flag
    /// unchanged.
    /// </summary>
    public void Add(WarehouseContext data)
    {
        RecordBase.RejectUnsaved(data.Warehouse, "An inventory item cannot be linked to an unsaved warehouse.");
        foreach (WarehouseContext existing in this.InnerList)
            if (existing.Warehouse.ID == data.Warehouse.ID)
                throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");

        InnerList.Add(data);
        // Any successful add turns tracking on. Nothing in this collection turns it off.
        owner.SetWarehouseTracked(true);
    }

    public void Add(string whseCode)
    {
        RecordBase.RejectNull(owner, "A warehouse context can only be added to a WarehouseContextCollection linked to an inventory item.");
        this.Add(new WarehouseContext(owner, new Warehouse(whseCode)));
    }

    public void Add(Warehouse whse)
    {
        RecordBase.RejectNull(owner, "A warehouse context can only be added to a WarehouseContextCollection linked to an inventory item.");
        this.Add(new WarehouseContext(owner, whse));
    }

    #region Consistency

    /// <summary>
    /// Saves each context in list order.
    /// </summary>
    internal void Save()
    {
        foreach (WarehouseContext context in InnerList)
            context.Save();
    }

    #endregion
}

#endregion

#region WarehouseTransfer

/// <summary>
/// Moves a quantity of one warehouse-tracked item from one warehouse to another. It posts a
/// decrease at the source cost and an increase at UnitCost, and books the value difference as a
/// variance.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
public class WarehouseTransfer
{
    private Warehouse warehouseFrom;
    private Warehouse warehouseTo;
    /// <summary>
    /// Every header property below reads or writes this source-side transaction. The destination
    /// transaction only exists during OnPost, as a clone of this one.
    /// </summary>
    private InventoryTransaction tranFrom = new InventoryTransaction();
    /// <summary>
    /// The unit cost for the receiving side. setTransferCost fills it from the source warehouse's
    /// item cost, and UnitCost can override it.
    /// </summary>
    private double transferCost;
    /// <summary>
    /// Worked out in OnPost before either side posts, and read later by the debit posting handler.
    /// </summary>
    private double costVarianceValue;

    public WarehouseTransfer()
    {
        // Sets the default warehouse-transfer transaction code and the WTrf module ID, so a new
        // transfer needs only item, warehouses, quantity and any references.
        tranFrom.TransactionCode = Defaults.WarehouseTransferTransactionCode;
        tranFrom.ModID = ModID;
    }

    /// <summary>
    /// Throws on the first problem it finds, so it only ever returns true. The two warehouse codes
    /// are compared with an exact, case-sensitive ==. A negative quantity is not rejected here,
    /// only zero.
    /// </summary>
    public bool Validate()
    {
        if (Account == null) throw new EvolutionException("Warehouse transfer's inventory item is not set.");
        if (warehouseFrom == null) throw new EvolutionException("The \"from\" warehouse is not set.");
        if (warehouseTo == null) throw new EvolutionException("The \"to\" warehouse is not set.");
        if (warehouseFrom.Code == warehouseTo.Code) throw new EvolutionException("You cannot transfer to and from the same warehouse.");
        if (tranFrom.Quantity == 0) throw new EvolutionException("A warehouse transfer expects a quantity to be set.");
        
        return true;
    }

    /// <summary>
    /// BeginTran reports whether this call opened the transaction. Only then does Post commit, so a
    /// transfer posted inside a caller's transaction is left for the caller to commit. Any failure
    /// rolls back and is rethrown.
    /// </summary>
    public bool Post()
    {
        try
        {
            bool result = false;
            bool beganTran = DatabaseContext.BeginTran();
            result = OnPost();
            if (beganTran)
                DatabaseContext.CommitTran();
            return result;
        }
        catch (Exception exception)
        {
            DatabaseContext.RollbackTran();
            throw exception;
        }
    }

    #region Properties

    /// <summary>
    /// Setting FromWarehouse or Account fills in a default. Set UnitCost after those, because
    /// setting either of them again overwrites the value.
    /// </summary>
    public double UnitCost
    {
        get { return transferCost; }
        set { transferCost = value; }
    }

    /// <summary>
    /// Both handlers are attached before the clone and the Post calls. They supply the GL account
    /// choice and the variance entry used while the source side posts.
    /// </summary>
    internal bool OnPost()
    {
        if (!Validate()) throw new EvolutionException("Warehouse transfer could not be processed since validation failed.");
        // After a successful post tranFrom has a nonzero ID, so posting the same object a second
        // time throws here.
        if (tranFrom.ID != 0) throw new EvolutionException("Warehouse transfer already posted.");

        tranFrom.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tranFrom_GLCreditPosting);
        tranFrom.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tranFrom_GLDebitPosting);
        
        // The clone is taken after all header fields are set, so both sides share item, quantity,
        // date, references and lot. Only warehouse, operation, unit cost and movement types are
        // set apart below.
        InventoryTransaction tranTo = (InventoryTransaction)tranFrom.Clone();
        tranFrom.Warehouse = warehouseFrom;
        tranTo.Warehouse = warehouseTo;

        tranFrom.Operation = InventoryOperation.Decrease;
        tranTo.Operation = InventoryOperation.Increase;

        // The source cost is read fresh from the item at post time and does not depend on
        // transferCost.
        tranFrom.UnitCost = this.InventoryItem.GetItemUnitCost(FromWarehouse); 
        
        tranTo.UnitCost = transferCost;
        // Each extended value is rounded before the subtraction. For example, quantity 4 with a
        // source cost of 12.50 gives 50.00, and a UnitCost of 13.00 gives 52.00, so the variance
        // is 2.00. A lower UnitCost gives a negative variance.
        costVarianceValue = Utils.CurrencyRound((Utils.CurrencyRound(Quantity * tranTo.UnitCost) - Utils.CurrencyRound(Quantity * tranFrom.UnitCost)));

        // Gives the serial-number and lot movements on the source side the issued and
        // transfer-from types, so they are recorded as leaving the warehouse.
        tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IssuedWarehouseTransfer;
        tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;
        
        // The source side posts first. If the destination post then fails, the exception reaches
        // Post, which rolls both back.
        tranFrom.Post();

        tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.ReceivedWarehouseTransfer;
        tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;

        tranTo.Post();

        return true;
    }
    /// <summary>
    /// Picks the stock account for the GL entry. It uses the warehouse context's group stock
    /// account if that is nonzero, falls back to the item group's, and otherwise leaves the account
    /// already on the entry.
    /// </summary>
    private void tranFrom_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
    {
        InventoryTransaction it = sender as InventoryTransaction;
        InventoryItem inventoryItem = it.Account as InventoryItem;
       
        // The indexer throws when the item has no context for this warehouse code, so posting
        // needs both warehouses linked to the item.
        WarehouseContext warehouseContext = inventoryItem.WarehouseContexts[it.Warehouse.Code];
        if (warehouseContext != null && warehouseContext.Group != null && warehouseContext.Group.StockAccountID != 0)
            e.GLTransaction.Account = new GLAccount(warehouseContext.Group.StockAccountID);
        else
            if (inventoryItem.Group != null && inventoryItem.Group.StockAccountID != 0)
                e.GLTransaction.Account = new GLAccount(inventoryItem.Group.StockAccountID);

        // The variance is posted only for the source transaction and only when it is nonzero. It
        // is a clone of the debit entry with a different account and a credit amount.
        if (sender == tranFrom && costVarianceValue != 0)
        {
            GLTransaction variance = (GLTransaction)e.GLTransaction.Clone();
            // Uses the item's adjustment account for the destination warehouse. If that is 0, it
            // uses the transfer code's credit account instead.
            variance.AccountID = this.InventoryItem.GetAdjustmentAccountID(ToWarehouse);
            if (variance.AccountID == 0) variance.AccountID = TranCode.CreditAccountID;
            variance.Credit = costVarianceValue;
            variance.Post();
        }
    }

    /// <summary>
    /// Sets Posted on each credit posting event and leaves the GL entry itself unchanged.
    /// </summary>
    private void tranFrom_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
    {
        e.Posted = true;
    }

    /// <summary>
    /// Get or set the from-warehouse in a warehouse transfer.
    /// </summary>
    public Warehouse FromWarehouse
    {
        get { return warehouseFrom; }
        // Each assignment recalculates transferCost, which discards any UnitCost set earlier.
        set { warehouseFrom = value; setTransferCost(); }
    }

    private void setTransferCost()
    {
        // Needs both the warehouse and the item. Whichever of FromWarehouse or Account is set
        // second triggers the calculation, so the order between them does not matter.
        if (this.FromWarehouse != null && this.InventoryItem != null)
            transferCost = this.InventoryItem.GetItemUnitCost(this.FromWarehouse);
    }

    /// <summary>
    /// Get or set the to-warehouse in a warehouse transfer.
    /// </summary>
    public Warehouse ToWarehouse
    {
        get { return warehouseTo; }
        set { warehouseTo = value; }
    }

    /// <summary>
    /// Get or set the inventory item account for a warehouse transfer.
    /// </summary>
    public AccountBase Account
    {
        get { return tranFrom.Account; }
        set
        {
            // The account must already be saved. Assigning the same account again returns before
            // the type checks and does not reset transferCost.
            RecordBase.RejectUnsaved(value);
            if (RecordBase.AreEqual(tranFrom.Account, value)) return;
            RecordBase.TestType(typeof(InventoryItem), value);
            InventoryItem inventoryItem = value as InventoryItem;
            // Only an item flagged warehouse-tracked is accepted. Adding a warehouse context sets
            // that flag.
            RecordBase.RejectFalse(inventoryItem.IsWarehouseTracked, string.Format("Inventory item '{0}' is not warehouse-tracked and cannot be used in a warehouse transfer.", inventoryItem.Code));
            tranFrom.Account = value;
            // Refreshes the default receiving cost for the new item if FromWarehouse is already
            // set.
            setTransferCost();
        }
    }

    /// <summary>
    /// Get or set the inventory item for a warehouse transfer.
    /// </summary>
    public InventoryItem InventoryItem
    {
        // Returns null when no account is set or the account is not an InventoryItem.
        get { return tranFrom.Account as InventoryItem; }
        set { this.Account = value; }
    }

    /// <summary>
    /// Get or set the quantity for a warehouse transfer.
    /// </summary>
    public double Quantity
    {
        get { return tranFrom.Quantity; }
        set { tranFrom.Quantity = value; }
    }

    /// <summary>
    /// Writes the ID straight to the transaction, bypassing the saved, type and tracking checks in
    /// Account and leaving transferCost unchanged.
    /// </summary>
    public int AccountID
    {
        get { return tranFrom.AccountID; }
        set { tranFrom.AccountID = value; }
    }

    public DateTime Date
    {
        get { return tranFrom.Date; }
        set { tranFrom.Date = value; }
    }

    /// <summary>
    /// Get or set the transaction code for a warehouse transfer.
    /// </summary>
    public TransactionCode TranCode
    {
        // The as cast yields null when the transaction code is not a TransactionCode. The variance
        // fallback reads CreditAccountID from it.
        get { return tranFrom.TransactionCode as TransactionCode; }
        set { tranFrom.TransactionCode = value; }
    }

    public int TranCodeID
    {
        get { return tranFrom.TransactionCodeID; }
        set { tranFrom.TransactionCodeID = value; }
    }

    public string OrderNo
    {
        get { return tranFrom.OrderNo; }
        set { tranFrom.OrderNo = value; }
    }

    public string ExtOrderNo
    {
        get { return tranFrom.ExtOrderNo; }
        set { tranFrom.ExtOrderNo = value; }
    }

    /// <summary>
    /// Write-only: it passes the project to the source transaction, and the clone copies it to the
    /// other side.
    /// </summary>
    public Project Project
    {
        set { tranFrom.Project = value; }
    }

    public int ProjectID
    {
        get { return tranFrom.ProjectID; }
        set { tranFrom.ProjectID = value; }
    }

    public string Reference
    {
        get { return tranFrom.Reference; }
        set { tranFrom.Reference = value; }
    }

    public string Reference2
    {
        get { return tranFrom.Reference2; }
        set { tranFrom.Reference2 = value; }
    }

    /// <summary>
    /// Returns the source transaction's serial-number collection.
    /// </summary>
    public SerialNumberCollection SerialNumbers
    {
        get { return tranFrom.SerialNumbers; }
    }

    public Lot Lot
    {
        get { return tranFrom.Lot; }
        set { tranFrom.Lot = value; }
    }

    public string Description
    {
        get { return tranFrom.Description; }
        set { tranFrom.Description = value; }
    }

    public string Audit
    {
        get { return tranFrom.Audit; }
    }

    /// <summary>
    /// A fixed module ID, also assigned to the source transaction in the constructor.
    /// </summary>
    public ModuleID ModID
    {
        get { return ModuleID.WTrf; }
    }

    public Module Module
    {
        get { return Module.Inventory; }
    }

    #endregion
}

#endregion

#endregion

#endregion

#region Job

#region CompletedContractPostingMethodGLContext

/// <summary>
/// Maps the eight GL account links of a completed-contract job transaction type onto the M1 link
/// fields of its record. Each account object is loaded lazily and cached.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
public class CompletedContractPostingMethodGLContext : TransactionTypePostingMethodGLContextBase
{
    /// <summary>
    /// Cached account objects, one per link. Each is cleared when its matching ID property is set
    /// and filled on the next read of the account property.
    /// </summary>
    private GLAccount wipAccount;
    private GLAccount taxAccount;
    private GLAccount stockAccount;
    private GLAccount salesAccount;
    private GLAccount cosAccount;
    private GLAccount customerControlAccount;
    private GLAccount suplierControlAccount;
    private GLAccount recoveryAccount;

    #region Initializers

    /// <summary>
    /// Passes the CompletedContract posting method and the record to the base class, which exposes
    /// the record as record.
    /// </summary>
    internal CompletedContractPostingMethodGLContext(DBJobTxTp transactionRecord)
        : base(JobPostingMethod.CompletedContract, transactionRecord) { }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the JCWIPLink.
    /// </summary>
    public override int WIPAccountID
    {
        // Setting the ID drops the cached account, so the next WIPAccount read loads the new one.
        get { return record.M1WIPLink; }
        set { record.M1WIPLink = value; wipAccount = null; }
    }

    /// <summary>
    /// Gets or sets the WIP general ledger account.
    /// </summary>
    public override GLAccount WIPAccount
    {
        get
        {
            // The account is loaded from the stored link on first access and then cached. Setting
            // the ID property directly clears this cache, so the next read loads the new account.
            if (wipAccount == null)
            {
                if (record.M1WIPLink > 0)
                {
                    wipAccount = new GLAccount(record.M1WIPLink);
                }
                else
                {
                    throw new EvolutionException("The WIP general ledger account cannot be retrieved since neither the WIP general ledger account nor the WIP general ledger account ID had been set.");
                }
            }
            return wipAccount;
        }
        set
        {
            // Clearing the account stores link 0. A later read then throws, because the getter
            // only loads links greater than 0.
            if (value == null)
            {
                record.M1WIPLink = 0;
            }
            else
            {
                record.M1WIPLink = value.ID;
            }
            wipAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCSalesTaxLink.
    /// </summary>
    public override int TaxAccountID
    {
        // Follows the same pattern as the WIP link: the ID setter clears the cached tax account.
        get { return record.M1TaxLink; }
        set { record.M1TaxLink = value; taxAccount = null; }
    }

    /// <summary>
    /// Gets or sets the Tax general ledger account.
    /// </summary>
    public override GLAccount TaxAccount
    {
        get
        {
            if (taxAccount == null)
            {
                if (record.M1TaxLink > 0)
                {
                    taxAccount = new GLAccount(record.M1TaxLink);
                }
                else
                {
                    throw new EvolutionException("The Tax general ledger account cannot be retrieved since neither the Tax general ledger account nor the Tax general ledger account ID had been set.");
                }
            }
            return taxAccount;
        }
        set
        {
            // Storing 0 for a null account makes the next TaxAccount read throw.
            if (value == null)
            {
                record.M1TaxLink = 0;
            }
            else
            {
                record.M1TaxLink = value.ID;
            }
            taxAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCStockLink.
    /// </summary>
    public override int StockAccountID
    {
        // Setting the stock link ID clears the cached stock account.
        get { return record.M1StockLink; }
        set { record.M1StockLink = value; stockAccount = null; }
    }

    /// <summary>
    /// Gets or sets the Stock general ledger account.
    /// </summary>
    public override GLAccount StockAccount
    {
        get
        {
            if (stockAccount == null)
            {
                if (record.M1StockLink > 0)
                {
                    stockAccount = new GLAccount(record.M1StockLink);
                }
                else
                {
                    throw new EvolutionException("The Stock general ledger account cannot be retrieved since neither the Stock general ledger account nor the Stock general ledger account ID had been set.");
                }
            }
            return stockAccount;
        }
        set
        {
            if (value == null)
            {
                record.M1StockLink = 0;
            }
            else
            {
                record.M1StockLink = value.ID;
            }
            stockAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCSalesLink.
    /// </summary>
    public override int SalesAccountID
    {
        // Setting the sales link ID clears the cached sales account.
        get { return record.M1SalesLink; }
        set { record.M1SalesLink = value; salesAccount = null; }
    }

    /// <summary>
    /// Gets or sets the Sales general ledger account.
    /// </summary>
    public override GLAccount SalesAccount
    {
        get
        {
            if (salesAccount == null)
            {
                if (record.M1SalesLink > 0)
                {
                    salesAccount = new GLAccount(record.M1SalesLink);
                }
                else
                {
                    throw new EvolutionException("The Sales general ledger account cannot be retrieved since neither the Sales general ledger account nor the Sales general ledger account ID had been set.");
                }
            }
            return salesAccount;
        }
        set
        {
            if (value == null)
            {
                record.M1SalesLink = 0;
            }
            else
            {
                record.M1SalesLink = value.ID;
            }
            salesAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCCOSLink.
    /// </summary>
    public override int COSAccountID
    {
        // Setting the cost-of-sales link ID clears the cached account.
        get { return record.M1COSLink; }
        set { record.M1COSLink = value; cosAccount = null; }
    }

    /// <summary>
    /// Gets or sets the COS general ledger account.
    /// </summary>
    public override GLAccount COSAccount
    {
        get
        {
            if (cosAccount == null)
            {
                if (record.M1COSLink > 0)
                {
                    cosAccount = new GLAccount(record.M1COSLink);
                }
                else
                {
                    throw new EvolutionException("The COS general ledger account cannot be retrieved since neither the COS general ledger account nor the COS general ledger account ID had been set.");
                }
            }
            return cosAccount;
        }
        set
        {
            if (value == null)
            {
                record.M1COSLink = 0;
            }
            else
            {
                record.M1COSLink = value.ID;
            }
            cosAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCDebtorLink.
    /// </summary>
    public override int CustomerControlAccountID
    {
        // Setting the debtor link ID clears the cached customer control account.
        get { return record.M1DebtorLink; }
        set { record.M1DebtorLink = value; customerControlAccount = null; }
    }

    /// <summary>
    /// Gets or sets the Customer Control general ledger account.
    /// </summary>
    public override GLAccount CustomerControlAccount
    {
        get
        {
            if (customerControlAccount == null)
            {
                if (record.M1DebtorLink > 0)
                {
                    customerControlAccount = new GLAccount(record.M1DebtorLink);
                }
                else
                {
                    throw new EvolutionException("The Customer Control general ledger account cannot be retrieved since neither the Customer Control general ledger account nor the Customer Control general ledger account ID had been set.");
                }
            }
            return customerControlAccount;
        }
        set
        {
            if (value == null)
            {
                record.M1DebtorLink = 0;
            }
            else
            {
                record.M1DebtorLink = value.ID;
            }
            customerControlAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCCreditorLink.
    /// </summary>
    public override int SupplierControlAccountID
    {
        // Setting the creditor link ID clears the cached supplier control account.
        get { return record.M1CreditorLink; }
        set { record.M1CreditorLink = value; suplierControlAccount = null; }
    }

    /// <summary>
    /// Gets or sets the Supplier Control general ledger account.
    /// </summary>
    public override GLAccount SupplierControlAccount
    {
        get
        {
            if (suplierControlAccount == null)
            {
                if (record.M1CreditorLink > 0)
                {
                    suplierControlAccount = new GLAccount(record.M1CreditorLink);
                }
                else
                {
                    throw new EvolutionException("The Supplier Control general ledger account cannot be retrieved since neither the Supplier Control general ledger account nor the Supplier Control general ledger account ID had been set.");
                }
            }
            return suplierControlAccount;
        }
        set
        {
            if (value == null)
            {
                record.M1CreditorLink = 0;
            }
            else
            {
                record.M1CreditorLink = value.ID;
            }
            suplierControlAccount = value;
        }
    }

    /// <summary>
    /// Gets or sets the JCRecoveryLink.
    /// </summary>
    public override int RecoveryAccountID
    {
        // Setting the recovery link ID clears the cached recovery account.
        get { return record.M1RecoveryLink; }
        set { record.M1RecoveryLink = value; recoveryAccount = null; }
    }

    /// <summary>
    /// Gets or sets the Recovery general ledger account.
    /// </summary>
    public override GLAccount RecoveryAccount
    {
        get
        {
            if (recoveryAccount == null)
            {
                if (record.M1RecoveryLink > 0)
                {
                    recoveryAccount = new GLAccount(record.M1RecoveryLink);
                }
                else
                {
                    throw new EvolutionException("The Recovery general ledger account cannot be retrieved since neither the Recovery general ledger account nor the Recovery general ledger account ID had been set.");
                }
            }
            return recoveryAccount;
        }
        set
        {
            if (value == null)
            {
                // A null recovery account stores link 0, and the next getter call then throws.
                record.M1RecoveryLink = 0;
            }
            else
            {
                record.M1RecoveryLink = value.ID;
            }
            recoveryAccount = value;
        }
    }

    #endregion
}

#endregion

#region JobInvoiceDetailCollection

/// <summary>
/// Holds the invoice lines of one job invoice, keeps each line pointed at that invoice, and raises
/// CollectionChanged for every add and remove.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
public class JobInvoiceDetailCollection : System.Collections.CollectionBase
{
    /// <summary>
    /// The invoice every line is attached to. It is also the source of each line's project when
    /// projects are not posted per line.
    /// </summary>
    private JobInvoice owner;

    /// <summary>
    /// Represents the method that handles job detail-level events.
    /// </summary>
    internal delegate void JobDetailChangedEventHandler(object sender, JobInvoiceDetailCollectionChangedEventArgs e);
    
    /// <summary>
    /// Occurs when a job invoice detail is added to or removed from the detail collection.
    /// </summary>
    internal event JobDetailChangedEventHandler CollectionChanged;

    /// <summary>
    /// Raises the CollectionChanged event.
    /// </summary>
    /// <param name="e">A JobInvoiceDetailCollectionChangedEventArgs containing event data.</param>
    internal void OnCollectionChanged(JobInvoiceDetailCollectionChangedEventArgs e)
    {
        // The null check skips raising the event when nothing has subscribed.
        if (CollectionChanged != null)
            CollectionChanged(this, e);
    }

    internal enum JobInvoiceDetailChangeAction
    {
        Added = 0,
        Deleted
    }

    /// <summary>
    /// Stores event data for events relating to the job detail collection.
    /// </summary>
    internal class JobInvoiceDetailCollectionChangedEventArgs : System.EventArgs
    {
        public JobInvoiceDetail DetailRecord;
        public JobInvoiceDetailChangeAction Action;

        public JobInvoiceDetailCollectionChangedEventArgs(JobInvoiceDetail detailRecord, JobInvoiceDetailChangeAction action)
        {
            this.DetailRecord = detailRecord;
            this.Action = action;
        }
    }

    /// <summary>
    /// Collects removed lines that already have a stored LongID. Lines removed before they were
    /// ever stored are not kept.
    /// </summary>
    private ArrayList deletedItems = new ArrayList();

    internal JobInvoiceDetailCollection(JobInvoice parentDocument)
    {
        owner = parentDocument;
        // A new invoice (ID 0) starts with no lines. A stored one reads its lines at construction.
        if (owner.ID != 0) loadJobDetail();
    }

    #region calculations

    /// <summary>
    /// Sums the lines' exclusive totals, so lines of 100.00 and 50.00 give 150.00. An empty
    /// collection gives 0.
    /// </summary>
    internal double TotalExcl
    {
        get
        {
            double total = 0;
            foreach (JobInvoiceDetail detail in this)
                total += detail.InvoiceTotalExcl;
            return total;
        }
    }

    internal double TotalTax
    {
        get
        {
            double total = 0;
            foreach (JobInvoiceDetail detail in this)
                total += detail.InvoiceTotalTax;
            return total;
        }
    }

    /// <summary>
    /// Sums the lines' inclusive totals.
    /// </summary>
    internal double TotalIncl
    {
        get
        {
            double total = 0;
            foreach (JobInvoiceDetail detail in this)
                total += detail.InvoiceTotalIncl;
            return total;
        }
    }
    #endregion

    /// <summary>
    /// Re-points the collection and each of its lines at another invoice without reloading from the
    /// database.
    /// </summary>
    internal void updateOwner(JobInvoice newOwner)
    {
        owner = newOwner;
        foreach (JobInvoiceDetail detail in InnerList)
            detail.SetJob(newOwner);
    }

    private void loadJobDetail()
    {
        InnerList.Clear();
        // Reads the lines for this job number sorted by idJCInvoiceLines, and Select sorts on the
        // same key again, so lines load in ID order.
        foreach (DataRow row in DBJCInvoiceLines.List(string.Empty, string.Format("iJobNumID = {0}", owner.ID), "idJCInvoiceLines").Select(string.Empty, "idJCInvoiceLines"))
        {
            JobInvoiceDetail detail = new JobInvoiceDetail((long)row["idJCInvoiceLines"]);
            // IsLoading is true during Add and the Added event, then cleared, so each line carries
            // the flag while it is attached.
            detail.IsLoading = true;
            this.Add(detail);
            detail.IsLoading = false;
        }
    }

    internal JobInvoiceDetail this[int index]
    {
        get { return (JobInvoiceDetail)InnerList[index]; }
        set { InnerList[index] = value; }
    }

    /// <summary>
    /// Order matters here: the line is attached to the job and, unless per-line project posting is
    /// on, given the invoice's project before subscribers see the Added event.
    /// </summary>
    internal void Add(JobInvoiceDetail detailRecord)
    {
        detailRecord.SetJob(owner);
        if (!Defaults.STDefaults.bPostProjectPerLine)
            detailRecord.Project = owner.Project;
        InnerList.Add(detailRecord);
        OnCollectionChanged(new JobInvoiceDetailCollectionChangedEventArgs(detailRecord, JobInvoiceDetailChangeAction.Added));
    }

    /// <summary>
    /// Raises Deleted after the line leaves the list and, if stored, joins deletedItems.
    /// </summary>
    internal void Remove(JobInvoiceDetail detailRecord)
    {
        InnerList.Remove(detailRecord);
        if (detailRecord.LongID > 0) deletedItems.Add(detailRecord);
        OnCollectionChanged(new JobInvoiceDetailCollectionChangedEventArgs(detailRecord, JobInvoiceDetailChangeAction.Deleted));
    }

    /// <summary>
    /// Goes through Remove so deletion tracking and the event apply as well.
    /// </summary>
    internal void RemoveAt(int index)
    {
        this.Remove(this[index]);
    }

    /// <summary>
    /// Calls Detach on every line.
    /// </summary>
    internal void Detach()
    {
        foreach (JobInvoiceDetail detail in InnerList)
            detail.Detach();
    }

    #region Consistency

    internal void Save()
    {
        // Iterate through the collection of detail items and update each
        foreach (JobInvoiceDetail detail in InnerList)
            detail.Save();
    }

    #endregion
}

#endregion

#endregion

}
