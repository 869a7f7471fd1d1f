/*
 * Models one line of a warehouse inter-branch transfer. It keeps the line's database record, its
 * item, lot, project, serial number collections and per-attribute quantities, and turns the owning
 * transfer's process action into paired inventory transactions. SetOwner must run before saving or
 * processing, because OnSave, Process, ProcessStock and UpdateItemIBTQuantities read the from, to,
 * in-transit, damaged and variance warehouse IDs it caches. OnSave sets line costs, refreshes the
 * item's transfer quantities and inserts or updates the record. Process picks unit costs, persists
 * line variables, then calls ProcessStock once per quantity type. ProcessStock posts a decrease
 * and an increase transaction whose GL debit handler redirects stock accounts and adds cost
 * variance and branch loan entries.
 */
namespace SyreTra
{
    using SyreTra.Internal.Database;
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// AutoDual makes COM generate a dual interface from the public members, so adding, removing or
    /// reordering public members changes what COM clients bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WarehouseIBTLine : BranchedRecordBase
    {
        #region Fields

        /// <summary>
        /// Backing store for every persisted property. Get loads it, Insert, Update and Delete
        /// persist it, and Clone gives a copy its own instance.
        /// </summary>
        private SyreTra.Internal.Database.DBInterBranchTransferLine record = new SyreTra.Internal.Database.DBInterBranchTransferLine();
        /// <summary>
        /// Assigned only through SetOwner and nulled by _Copy. OnSave rejects a null owner, and
        /// Process, Validate, ProcessStock, ResetTransactionQty and UpdateItemIBTQuantities all
        /// read from it.
        /// </summary>
        private WarehouseIBT owner;
        private InventoryItem inventoryItem;
        private SerialNumberCollection serialNumbersIssued;
        private SerialNumberCollection serialNumbersReceived;
        private SerialNumberCollection serialNumbersDamaged;
        private SerialNumberCollection serialNumbersVariance;
        private Project project;
        private Lot lot;
        internal bool IsLoading;
        /// <summary>
        /// Snapshot of the owner's warehouse IDs taken in SetOwner. From and to become 0 when the
        /// owner has no such warehouse. ProcessStock builds its Warehouse objects from these
        /// values, not from the owner.
        /// </summary>
        private int warehouseFromID;
        private int warehouseToID;
        private int warehouseInTransitID;
        private int warehouseDamagedID;
        private int warehouseVarianceID;
        // used to store costs for warehouses from, to, GIT, damaged, and variance
        private double fromUnitCost;
        private double toUnitCost;
        private double gitUnitCost;
        private double varianceUnitCost;
        private double damagedUnitCost;
        /// <summary>
        /// Set in ProcessStock as rounded(qty × ToUnitCost) − rounded(qty × FromUnitCost), and read
        /// by ProcessCostVarAdj while the same post runs. For example, 3 × 12.50 − 3 × 12.00 =
        /// 37.50 − 36.00 = 1.50.
        /// </summary>
        private double costVarianceValue;
        /// <summary>
        /// One entry per attribute-value combination with its issued, received, damaged and
        /// variance quantities. ReCalcLineQuantity copies the group totals onto the line.
        /// </summary>
        private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
        private AttributeGroup attributeGroup;
        /// <summary>
        /// Both transactions are replaced on every ProcessStock call, so they only describe the
        /// most recent post.
        /// </summary>
        private InventoryTransaction tranFrom;
        private InventoryTransaction tranTo;
        /// <summary>
        /// Set by Process before each ProcessStock call. Under ReceiveStock, ProcessStock uses it
        /// to choose between the damaged leg and the variance leg.
        /// </summary>
        private IBTQuantityType qtyType;
        /// <summary>
        /// Holds only the value of the last NextSerialGroupID read. It is recomputed from the
        /// database on every read.
        /// </summary>
        private int nextSerialGroupID;
        /// <summary>
        /// One command object shared by all lines. UpdateItemIBTQuantities therefore assigns every
        /// parameter before each Execute, so no value is carried over from a previous line.
        /// </summary>
        private static SyreTra.Internal.Database.UpdateIBTQuantities updateIBTQuantities = new SyreTra.Internal.Database.UpdateIBTQuantities();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates an empty line with empty serial and attribute collections. SetOwner must still
        /// be called before the line is saved or processed.
        /// </summary>
        public WarehouseIBTLine()
        {
            this.Initialise();
        }

        /// <summary>
        /// Loads an existing line and binds each serial collection to the warehouse where those
        /// serials sit for the owner's status. The owner argument is only read here; SetOwner still
        /// has to be called before saving or processing.
        /// </summary>
        public WarehouseIBTLine(WarehouseIBT owner, long ibtLineID)
        {
            // Loaded first because the InventoryItem getter below needs iStockID to resolve the
            // item.
            this.record.Get(ibtLineID);

            // Serial Number Collections
            if (this.InventoryItem.IsSerialTracked)
            {
                // UnprocessedIssue binds issued serials to the from warehouse, InTransit binds
                // them to the in-transit warehouse, and Completed binds received, damaged and
                // variance serials to their own warehouses. A status not listed leaves all four
                // collections unassigned.
                switch (owner.Status)
                {
                    case IBTStatus.UnprocessedIssue:
                        this.serialNumbersIssued = new SerialNumberCollection(this, owner.WarehouseFrom.ID);
                        this.serialNumbersReceived = new SerialNumberCollection(this, 0);
                        this.serialNumbersDamaged = new SerialNumberCollection(this, 0);
                        this.serialNumbersVariance = new SerialNumberCollection(this, 0);
                        break;

                    case IBTStatus.InTransit:
                        this.serialNumbersIssued = new SerialNumberCollection(this, owner.InTransitWarehouseID);
                        this.serialNumbersReceived = new SerialNumberCollection(this, 0);
                        this.serialNumbersDamaged = new SerialNumberCollection(this, 0);
                        this.serialNumbersVariance = new SerialNumberCollection(this, 0);
                        break;

                    case IBTStatus.Completed:
                        this.serialNumbersIssued = new SerialNumberCollection(this, 0);
                        this.serialNumbersReceived = new SerialNumberCollection(this, owner.WarehouseTo.ID);
                        this.serialNumbersDamaged = new SerialNumberCollection(this, owner.DamagedWarehouseID);
                        this.serialNumbersVariance = new SerialNumberCollection(this, owner.VarianceWarehouseID);
                        break;
                }
            }

            else
            {
                // Items that are not serial tracked still get four empty collections bound to
                // warehouse 0, so callers can enumerate or clear them without a null check.
                this.serialNumbersIssued = new SerialNumberCollection(this, 0);
                this.serialNumbersReceived = new SerialNumberCollection(this, 0);
                this.serialNumbersDamaged = new SerialNumberCollection(this, 0);
                this.serialNumbersVariance = new SerialNumberCollection(this, 0);
            }
            // Created whatever the tracking type, so attribute lookups and ReCalcLineQuantity
            // always have a group to work on.
            this.attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }

        /// <summary>
        /// Loads only the record. The serial and attribute collections stay null until Initialise
        /// is called.
        /// </summary>
        public WarehouseIBTLine(long id)
        {
            this.record.Get(id);
        }

        #endregion Constructors

        #region Overrides

        public override string ToString()
        {
            // Produces text such as "WarehouseIBTLine : 42" using the type name and the int ID.
            return string.Format(CultureInfo.InvariantCulture, "{0} : {1}", GetType().Name, Convert.ToString(ID));
        }

        #endregion Overrides

        #region Properties

        /// <summary>
        /// Casts the 64-bit key to int, which truncates IDs beyond int range in an unchecked build.
        /// LongID returns the full value.
        /// </summary>
        public override int ID { get { return (int)record.IDWhseIBTLines; } }
        public override long LongID { get { return record.IDWhseIBTLines; } }
        private int WarehouseIBTID { get { return record.iWhseIBTID; } }

        /// <summary>
        /// Loads the item lazily from iStockID on the first read when the ID is positive, then
        /// returns the cached instance. With an ID of 0 it returns whatever is cached, which may be
        /// null.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                if (this.inventoryItem == null && this.record.iStockID > 0)
                {
                    this.inventoryItem = new InventoryItem(record.iStockID);
                }

                return inventoryItem;
            }
            set
            {
                // The branch check and the unsaved-item check run before any state changes, so a
                // rejected item leaves the line untouched.
                this.ValidateBranchRelation(value);
                RejectUnsaved(value);

                // Clears the stored attribute XML whenever the item changes. An empty string
                // passes the xAttribute null guard, so the value really is overwritten.
                this.xAttribute = string.Empty;
                if (value != null)
                {
                    this.inventoryItem = value;
                    // Binds the serial collections to the new item before the record takes its
                    // stock ID and its serial and lot flags.
                    this.SerialNumberPropertySet(value);
                    this.record.iStockID = value.ID;
                    this.record.bIsSerialItem = value.IsSerialTracked;
                    this.record.bIsLotItem = value.IsLotTracked;
                }
                else
                {
                    // A null value only zeroes the stock ID. The serial and lot flags on the
                    // record are left as they were.
                    this.record.iStockID = 0;
                }
            }
        }

        /// <summary>
        /// The setter builds an InventoryItem from the ID and routes it through the InventoryItem
        /// setter, so the same branch, saved-item and attribute-clearing rules apply. Assigning the
        /// current ID does nothing.
        /// </summary>
        public int InventoryItemID
        {
            get
            {
                return this.record.iStockID;
            }
            set
            {
                if (value != this.InventoryItemID)
                {
                    InventoryItem = new InventoryItem(value);
                }
            }
        }

        /// <summary>
        /// Unit costs filled by SetDefaultItemCost during Process and read by UpdateLineVariables
        /// and ProcessStock. They are not persisted, so they are only meaningful inside one Process
        /// run.
        /// </summary>
        private double FromUnitCost { get { return this.fromUnitCost; } set { this.fromUnitCost = value; } }
        private double ToUnitCost { get { return this.toUnitCost; } set { this.toUnitCost = value; } }
        private double GITUnitCost { get { return this.gitUnitCost; } set { this.gitUnitCost = value; } }
        private double VarianceUnitCost { get { return this.varianceUnitCost; } set { this.varianceUnitCost = value; } }
        private double DamagedUnitCost { get { return this.damagedUnitCost; } set { this.damagedUnitCost = value; } }

        public string Reference
        {
            get
            {
                return this.record.cReference;
            }
            set
            {
                this.record.cReference = value;
            }
        }

        public string Description
        {
            get
            {
                return this.record.cDescription;
            }
            set
            {
                this.record.cDescription = value;
            }
        }

        /// <summary>
        /// Serials moved out of the from warehouse. OnSave saves them on first insert and
        /// ProcessStock attaches them to both ship legs. This is null when the line was loaded with
        /// the ID-only constructor.
        /// </summary>
        public SerialNumberCollection SerialNumbersIssued
        {
            get
            {
                return this.serialNumbersIssued;
            }
        }

        /// <summary>
        /// Serials posted on acknowledge. Process saves them under a new received group ID before
        /// ProcessStock runs.
        /// </summary>
        public SerialNumberCollection SerialNumbersReceived
        {
            get
            {
                return this.serialNumbersReceived;
            }
        }

        public SerialNumberCollection SerialNumbersDamaged
        {
            get
            {
                return this.serialNumbersDamaged;
            }
        }

        public SerialNumberCollection SerialNumbersVariance
        {
            get
            {
                return this.serialNumbersVariance;
            }
        }

        /// <summary>
        /// Loaded lazily from iProjectID when it is positive. The setter and ProjectID keep the
        /// cached object and the stored ID consistent.
        /// </summary>
        public Project Project
        {
            get
            {
                if (this.project == null && this.record.iProjectID > 0)
                {
                    this.project = new Project(this.record.iProjectID);
                }

                return this.project;
            }
            set
            {
                // Validates the branch and rejects an unsaved project before the ID is written. A
                // null value stores project ID 0 and clears the cache.
                this.ValidateBranchRelation(value);
                RejectUnsaved(value);

                if (value == null)
                {
                    this.record.iProjectID = 0;
                }
                else
                {
                    this.record.iProjectID = value.ID;
                }

                this.project = value;
            }
        }

        /// <summary>
        /// Changing the ID drops the cached Project so the next read reloads it. Assigning the same
        /// ID keeps the cache.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return this.record.iProjectID;
            }
            set
            {
                if (value != this.record.iProjectID)
                {
                    this.record.iProjectID = value;
                    this.project = null;
                }
            }
        }

        /// <summary>
        /// Resolves by lot ID first. Failing that it looks the lot up by stored lot number and line
        /// item, and it returns null when neither is available.
        /// </summary>
        public Lot Lot
        {
            get
            {
                if (lot == null)
                {
                    if (this.record.iLotID > 0)
                    {
                        this.lot = new Lot(this.record.iLotID);
                    }
                    else if (this.record.cLotNumber.Length > 0 && InventoryItem != null)
                    {
                        this.lot = new Lot(this.record.cLotNumber, InventoryItem);
                    }
                }

                return lot;
            }
            set
            {
                // A null lot clears both the lot ID and the lot number, so the getter cannot
                // resolve a lot afterwards.
                if (value == null)
                {
                    this.record.iLotID = 0;
                    this.record.cLotNumber = string.Empty;
                }
                else
                {
                    // A lot with no item takes the line's item through FindExisting. If the line
                    // has no item either, assignment throws, because a lot number alone cannot
                    // identify a lot.
                    if (value.InventoryItemID == 0)
                    {
                        if (this.InventoryItemID != 0)
                            value.FindExisting(InventoryItemID);
                        else
                            throw new EvolutionException("An inventory item must be specified when specified a lot number on an inter-branch transfer.");
                    }
                    else
                    {
                        // A lot that already has an item must match the line's item. If the line
                        // has no item yet, the line adopts the lot's item through InventoryItemID,
                        // which also clears the attribute XML.
                        if (this.InventoryItemID != 0)
                        {
                            if (value.InventoryItemID != this.InventoryItemID)
                                throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'", value.Code, value.InventoryItem.Code, InventoryItem.Code);
                        }
                        else
                            InventoryItemID = value.InventoryItemID;
                    }

                    validateLot(value, false);

                    // Both the ID and the code are stored so the getter can resolve the lot by
                    // either path later.
                    this.record.iLotID = value.ID;
                    this.record.cLotNumber = value.Code;
                }

                this.lot = value;
            }
        }

        /// <summary>
        /// Setting a new ID loads that lot to copy its code into the record and drops the cached
        /// Lot. Assigning the current ID does nothing.
        /// </summary>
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
                    this.record.cLotNumber = new Lot(value).Code;
                    this.lot = null;
                }
            }
        }

        /// <summary>
        /// Database group keys for the saved serial sets. Each is assigned from NextSerialGroupID
        /// just before the matching collection is saved.
        /// </summary>
        public int IssuedSerialGroupID
        {
            get { return this.record.iSNIssuedGroupID; }
            internal set { this.record.iSNIssuedGroupID = value; }
        }

        public int ReceivedSerialGroupID
        {
            get { return this.record.iSNReceivedGroupID; }
            internal set { this.record.iSNReceivedGroupID = value; }
        }

        public int DamagedSerialGroupID
        {
            get { return this.record.iSNDamagedGroupID; }
            internal set { this.record.iSNDamagedGroupID = value; }
        }

        public int VarianceSerialGroupID
        {
            get { return this.record.iSNVarianceGroupID; }
            internal set { this.record.iSNVarianceGroupID = value; }
        }

        #region Quantity Properties

        /// <summary>
        /// Every quantity setter rounds to the configured quantity decimals using Math.Round's
        /// default to-even rule. With 0 decimals, 2.5 becomes 2 and 3.5 becomes 4; with 2 decimals,
        /// 3.14159 becomes 3.14.
        /// </summary>
        public double QuantityIssued
        {
            get
            {
                return this.record.fQtyIssued;
            }
            set
            {
                this.record.fQtyIssued = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
            }
        }

        public double QuantityReceived
        {
            get
            {
                return this.record.fQtyReceived;
            }
            set
            {
                this.record.fQtyReceived = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
            }
        }

        public double QuantityDamaged
        {
            get
            {
                return this.record.fQtyDamaged;
            }
            set
            {
                this.record.fQtyDamaged = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
            }
        }

        public double QuantityVariance
        {
            get
            {
                return this.record.fQtyVariance;
            }
            set
            {
                this.record.fQtyVariance = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
            }
        }

        /// <summary>
        /// Issued minus the sum of received, variance and damaged, rounded the same way. For
        /// example, 10 − (6 + 1 + 1) = 2. A fully accounted line gives 0, and over-receipt gives a
        /// negative value.
        /// </summary>
        public double QuantityOutstanding
        {
            get
            {
                return Math.Round(this.record.fQtyIssued - (this.record.fQtyReceived + this.record.fQtyVariance + this.record.fQtyDamaged), (int)Defaults.STDefaults.QuantDec);
            }
        }

        #endregion Quantity Properties

        /// <summary>
        /// Written by SetLineCost on save and by UpdateLineVariables on ship. ProcessStock uses it
        /// as the unit cost of both ship legs.
        /// </summary>
        private double IssueCost
        {
            get
            {
                return this.record.fIssuedCost;
            }
            set
            {
                this.record.fIssuedCost = value;
            }
        }
        /// <summary>
        /// Set to the from cost on ship and to the in-transit cost on acknowledge or receive.
        /// ProcessStock uses it as the unit cost for those later legs.
        /// </summary>
        public double ReceiveCost
        {
            get
            {
                return this.record.fNewReceiveCost;
            }
            set
            {
                this.record.fNewReceiveCost = value;
            }
        }

        #region attributes

        /// <summary>
        /// Raw attribute XML of the line. Null assignments are ignored, so this setter cannot set
        /// the stored value to null.
        /// </summary>
        internal object xAttribute
        {
            get
            {
                return record.xIBTAttribute;
            }
            set
            {
                if (value != null)
                {
                    record.xIBTAttribute = value;
                }
            }
        }

        internal AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            get { return this.attributeTxQuantityGroup; }
        }

        /// <summary>
        /// Deserialized again from the item's attribute XML on every read. It is null when the line
        /// has no item or the item is not attribute based.
        /// </summary>
        private AttributeGroup AttributeGroup
        {
            get
            {
                if (this.InventoryItem != null && this.InventoryItem.IsAttribute)
                {
                    this.attributeGroup = AttributesSerialization.DeserializeGroup((string)this.InventoryItem.xAttribute);
                }
                else
                {
                    this.attributeGroup = null;
                }
                return this.attributeGroup;
            }
        }

        #endregion attributes

        /// <summary>
        /// Queries every serial group row and returns the highest iSNGroupID plus 1, or 1 when
        /// there are no rows. For example, a maximum of 41 gives 42. Two reads with no save in
        /// between return the same number.
        /// </summary>
        private int NextSerialGroupID
        {
            get
            {
                this.nextSerialGroupID = 1;
                DataTable serialGroups = DBInterBranchTransferLineSerial.List(string.Empty, string.Empty);
                // MoveNext confirms there is at least one row before Max runs, because Max throws
                // on an empty sequence.
                if (serialGroups != null && serialGroups.Rows.GetEnumerator().MoveNext())
                {
                    this.nextSerialGroupID += Convert.ToInt32(serialGroups.AsEnumerable().Max(row => row["iSNGroupID"]));
                }

                return this.nextSerialGroupID;
            }
        }

        public WarehouseIBT Transfer { get { return this.owner; } }
        internal IBTQuantityType QuantityType { get { return this.qtyType; } }

        #endregion Properties

        /// <summary>
        /// Returns the first matching line ID for the criteria, cast from long to int.
        /// </summary>
        public static int Find(string criteria)
        {
            return (int)DBInterBranchTransferLine.GetID(criteria);
        }

        /// <summary>
        /// Checks the owner, copies its ID into the record, requires a description and a reference,
        /// sets costs, and refreshes the item's transfer quantities. It then persists the record.
        /// The order matters: the owner ID must be assigned before Insert, and attribute XML must
        /// be committed before the record is written.
        /// </summary>
        protected internal override void OnSave()
        {
            RejectNull(this.owner, "A warehouseIBT batch detail record needs to be part of a batch collection.");
            RejectUnsaved(this.owner, "A warehouseIBT batch detail record cannot be saved before its owner.");

            this.record.iWhseIBTID = this.owner.ID;

            RejectEmpty(this.Description, "No line description has been entered.");
            RejectEmpty(this.Reference, "No line reference has been entered.");

            this.SetLineCost();

            // Lines without an item skip the attribute XML and the quantity update, but they are
            // still persisted below.
            if (this.InventoryItem != null)
            {
                if (this.InventoryItem.IsAttribute)
                {
                    this.CommitDetailXml();
                }

                // Uses the from and to IDs cached by SetOwner together with the current issued
                // quantity.
                this.UpdateItemIBTQuantities(warehouseFromID, warehouseToID, this.QuantityIssued);
            }

            // Issued serials are saved only when the line is first inserted. Later saves of an
            // existing line only update the record.
            if (this.ID == 0)
            {
                this.record.Insert();

                // SerialNumbers are only recorded for the first creation of a new IBT record
                if (this.InventoryItem.IsSerialTracked)
                {
                    this.IssuedSerialGroupID = this.NextSerialGroupID;
                    this.serialNumbersIssued.Save(this);
                }
            }
            else
            {
                this.record.Update();
            }
        }

        /// <summary>
        /// Persists the record after Process assigns a serial group ID, so the stored line points
        /// at the group just saved.
        /// </summary>
        private void SaveFinal()
        {
            this.record.Update();
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes the record directly, without the checks of the base delete path.
        /// </summary>
        internal void DeleteFinal()
        {
            this.record.Delete();
        }

        /// <summary>
        /// Uses no instance state. It lists lines matching the criteria.
        /// </summary>
        public DataTable List(string criteria)
        {
            return DBInterBranchTransferLine.List(string.Empty, criteria);
        }

        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        /// <summary>
        /// Caches the owner's warehouse IDs at call time. Later changes to the owner's warehouses
        /// are not seen until SetOwner is called again.
        /// </summary>
        protected internal void SetOwner(WarehouseIBT ibt)
        {
            this.owner = ibt;
            warehouseFromID = owner.WarehouseFrom != null ? owner.WarehouseFrom.ID : 0;
            warehouseToID = owner.WarehouseTo != null ? owner.WarehouseTo.ID : 0;
            warehouseInTransitID = owner.InTransitWarehouseID;
            warehouseDamagedID = owner.DamagedWarehouseID;
            warehouseVarianceID = owner.VarianceWarehouseID;
        }

        /// <summary>
        /// Replaces all four serial collections with empty ones bound to warehouse 0, and replaces
        /// the attribute group with an empty one.
        /// </summary>
        internal void Initialise()
        {
            this.serialNumbersIssued = new SerialNumberCollection(this, 0);
            this.serialNumbersIssued.Clear();
            this.serialNumbersReceived = new SerialNumberCollection(this, 0);
            this.serialNumbersReceived.Clear();
            this.serialNumbersDamaged = new SerialNumberCollection(this, 0);
            this.serialNumbersDamaged.Clear();
            this.serialNumbersVariance = new SerialNumberCollection(this, 0);
            this.serialNumbersVariance.Clear();
            this.attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
            this.attributeTxQuantityGroup.Clear();
        }

        /// <summary>
        /// Reads per-warehouse unit costs through the item's warehouse indexer. It needs a non-null
        /// item and owner, and runs at the start of Process.
        /// </summary>
        private void SetDefaultItemCost()
        {
            this.FromUnitCost = this.InventoryItem[owner.WarehouseFrom].UnitCost;
            this.ToUnitCost = this.InventoryItem[owner.WarehouseFrom].UnitCost;
            this.GITUnitCost = this.InventoryItem[owner.InTransitWarehouseID].UnitCost;
            this.VarianceUnitCost = this.InventoryItem[owner.VarianceWarehouseID].UnitCost;
            this.DamagedUnitCost = this.InventoryItem[owner.DamagedWarehouseID].UnitCost;
        }

        /// <summary>
        /// Only serial-tracked items bind the collections to the item and the inventory module.
        /// Other items leave the collections as they are.
        /// </summary>
        private void SerialNumberPropertySet(InventoryItem item)
        {
            if (item != null && item.IsSerialTracked)
            {
                this.serialNumbersIssued.InventoryItem = item;
                this.serialNumbersReceived.InventoryItem = item;
                this.serialNumbersDamaged.InventoryItem = item;
                this.serialNumbersVariance.InventoryItem = item;
                this.serialNumbersIssued.Module = Module.Inventory;
                this.serialNumbersReceived.Module = Module.Inventory;
                this.serialNumbersDamaged.Module = Module.Inventory;
                this.serialNumbersVariance.Module = Module.Inventory;
            }
        }

        /// <summary>
        /// Returns at once for a null lot. With processing true it runs three checks. An unsaved
        /// lot with no status gets the item's initial lot status, and a lot that still has no
        /// status throws. A negative issued quantity throws. A lot expired before the owner's issue
        /// date throws when the item's lots expire.
        /// </summary>
        private void validateLot(Lot value, bool processing)
        {
            if (value == null)
                return;

            if (processing)
            {
                if (!value.IsSaved && value.Status == null && this.InventoryItemID != 0)
                    value.Status = this.InventoryItem.InitialLotStatus;

                if (value.Status == null)
                    throw new EvolutionException("Lot '{0}' has no status specified.", value.Code);

                if (this.QuantityIssued < 0)
                    throw new NotImplementedException("Negative quantity on lot tracked items is not currently supported.");

                // reject if lot has expired
                if (this.owner.IssuedDate > value.ExpiryDate && this.InventoryItemID != 0 && InventoryItem._LotsExpire)
                    throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be issued.  Expiry date: {2:g}; issue date: {3:g}", value.Code, InventoryItem.Code, value.ExpiryDate, owner.IssuedDate);
            }
        }

        /// <summary>
        /// Lists this line's per-attribute quantities, tagged as IBT batch-line quantities.
        /// </summary>
        public AttributeTxQuantityGroup ListAttributeQuantities()
        {
            return AttributesHelper.ListAttributeQuantities(this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Accepts only attribute items with variable attributes, then validates the supplied
        /// attribute values. It updates the matching quantity entry or adds a new one, and finally
        /// recomputes the line totals from all entries.
        /// </summary>
        public void SetAttributeQuantities(double issued, double received, double damaged, double variance, params AttributeTypeValue[] args)
        {
            if (this.InventoryItem == null)
            {
                throw new EvolutionException("An Inventory Item needs to be set first.");
            }
            if (!this.InventoryItem.IsAttribute)
            {
                throw new EvolutionException("Only Attribute Inventory Item can be set.");
            }
            if (this.InventoryItem.IsAttribute && !this.InventoryItem.HasVariableAttributes)
            {
                throw new EvolutionException("Only Inventory Item with Variable Attributes can be set with this method");
            }

            AttributesHelper.AttributeValidations(this.InventoryItem, args);

            int indexOfTrans = this.ReturnTransactionQtyIndex(args);

            // Math.Abs(x) differs from x only when x is negative. For example, −1 means no entry
            // matches the attributes, so a new entry is added; 0 or more resets that existing
            // entry.
            if (Math.Abs(indexOfTrans) != indexOfTrans)
            {
                this.AddTransactionQty(issued, received, damaged, variance, args);
            }
            else
            {
                this.ResetTransactionQty(issued, received, damaged, variance, indexOfTrans);
            }

            this.ReCalcLineQuantity();

        }

        private int ReturnTransactionQtyIndex(params AttributeTypeValue[] args)
        {
            return AttributesHelper.TransactionQtyIndex(this.AttributeTxQuantityGroup, args);
        }

        private void ResetTransactionQty(double issued, double received, double damaged, double variance, int index)
        {
            // Passes the owner's process action, so the owner must be set before quantities are
            // reset.
            AttributesHelper.ResetIBTQty(this.AttributeTxQuantityGroup, issued, received, damaged, variance, index, owner.ProcessAction);
        }

        /// <summary>
        /// Builds an attribute collection from the arguments and wraps it in a new quantity entry
        /// with the four amounts. The entry is added to the group without merging it into other
        /// entries.
        /// </summary>
        private void AddTransactionQty(double issued, double received, double damaged, double variance, params AttributeTypeValue[] args)
        {
            AttributeCollection attributes = new AttributeCollection();
            foreach (AttributeTypeValue attributeValue in args)
            {
                global::Attribute attribute = AttributesHelper.CreateAttribute(attributeValue);
                attributes.Add(attribute);
            }

            AttributeTxQuantityCollection atq = new AttributeTxQuantityCollection(this.AttributeTxQuantityGroup)
            {
                QtyIssued = issued,
                QtyReceived = received,
                QtyDamaged = damaged,
                QtyVariance = variance
            };
            atq.Add(attributes); //Create new attributes and add to collecction
            this.AttributeTxQuantityGroup.Add(atq);
        }

        /// <summary>
        /// Overwrites all four line quantities with the group totals, so quantities set directly on
        /// an attribute line are replaced. The property setters round the totals.
        /// </summary>
        private void ReCalcLineQuantity()
        {
            this.QuantityIssued = this.AttributeTxQuantityGroup.TotalQtyIssued;
            this.QuantityReceived = this.AttributeTxQuantityGroup.TotalQtyReceived;
            this.QuantityDamaged = this.AttributeTxQuantityGroup.TotalQtyDamaged;
            this.QuantityVariance = this.AttributeTxQuantityGroup.TotalQtyVariance;
        }

        /// <summary>
        /// Serializes the current attribute group and per-attribute quantities into the line's
        /// attribute XML.
        /// </summary>
        internal void CommitDetailXml()
        {
            this.xAttribute = AttributesSerialization.IBTLineAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Loads unit costs, then persists line variables and costs, then posts stock for the
        /// owner's action. Each branch calls UpdateItemIBTQuantities with the issued quantity.
        /// </summary>
        internal void Process()
        {
            // Set cost for warehouses from, to, GIT, damaged, and variance
            this.SetDefaultItemCost();

            this.UpdateLineVariables();

            switch (owner.ProcessAction)
            {
                case IBTAction.ShipStock:

                    // Ship moves the issued quantity from the from warehouse into in-transit. The
                    // item transfer quantities are updated from the from warehouse to the to
                    // warehouse.
                    this.qtyType = IBTQuantityType.Issued;
                    this.ProcessStock();
                    UpdateItemIBTQuantities(warehouseFromID, warehouseToID, QuantityIssued);
                    break;

                case IBTAction.Acknowledge:

                    this.qtyType = IBTQuantityType.Received;
                    // For serial items, received serials get a new group ID and are saved, and
                    // SaveFinal stores that ID before the stock is posted.
                    if (this.InventoryItem.IsSerialTracked)
                    {
                        this.ReceivedSerialGroupID = NextSerialGroupID;
                        this.SerialNumbersReceived.Save(this);
                        this.SaveFinal();
                    }
                    this.ProcessStock();
                    UpdateItemIBTQuantities(warehouseInTransitID, warehouseToID, QuantityIssued);
                    break;

                case IBTAction.ReceiveStock:

                    this.qtyType = IBTQuantityType.Received;
                    // Receive updates the transfer quantities first. It then calls ProcessStock
                    // only for non-zero damaged and variance amounts, each under its own quantity
                    // type and serial group.
                    UpdateItemIBTQuantities(warehouseInTransitID, warehouseToID, QuantityIssued);

                    if (this.QuantityDamaged != 0)
                    {
                        this.qtyType = IBTQuantityType.Damaged;
                        if (this.InventoryItem.IsSerialTracked)
                        {
                            this.DamagedSerialGroupID = this.NextSerialGroupID;
                            this.SerialNumbersDamaged.Save(this);
                            this.SaveFinal();
                        }

                        this.ProcessStock();
                    }

                    if (this.QuantityVariance != 0)
                    {
                        this.qtyType = IBTQuantityType.Variance;
                        if (this.InventoryItem.IsSerialTracked)
                        {
                            this.VarianceSerialGroupID = this.NextSerialGroupID;
                            this.serialNumbersVariance.Save(this);
                            this.SaveFinal();
                        }

                        this.ProcessStock();
                    }

                    break;
            }
        }

        /// <summary>
        /// For attribute items, each entry's issued amount is copied into its previous amount, and
        /// on acknowledge or receive also into its received amount. The XML is then recommitted.
        /// Costs are set for the action and the record is persisted, inserting it if it is new.
        /// </summary>
        internal void UpdateLineVariables()
        {
            // Variance qty tracking
            if (this.InventoryItem.IsAttribute && this.AttributeTxQuantityGroup != null)
            {
                foreach (AttributeTxQuantityCollection atq in this.AttributeTxQuantityGroup)
                {
                    switch (owner.ProcessAction)
                    {
                        case IBTAction.ShipStock:
                            atq.QtyPrevious = atq.QtyIssued;
                            break;

                        case IBTAction.Acknowledge:
                            atq.QtyPrevious = atq.QtyIssued;
                            atq.QtyReceived = atq.QtyIssued;
                            break;

                        case IBTAction.ReceiveStock:
                            atq.QtyPrevious = atq.QtyIssued;
                            atq.QtyReceived = atq.QtyIssued;
                            break;
                    }
                }
                this.CommitDetailXml();
            }

            if (owner.ProcessAction == IBTAction.ShipStock)
            {
                // On ship, both issue and receive costs take the from warehouse cost, so later
                // stages start from the shipped cost.
                IssueCost = ReceiveCost = FromUnitCost;
            }

            if (owner.ProcessAction == IBTAction.Acknowledge || owner.ProcessAction == IBTAction.ReceiveStock)
            {
                ReceiveCost = GITUnitCost;
            }

            if (ID == 0)
            {
                this.record.Insert();
            }
            else
            {
                this.record.Update();
            }
        }

        /// <summary>
        /// Throws on the first failed rule rather than returning false. It checks the item, both
        /// warehouses, that the two warehouses differ, and that the issued quantity is non-zero.
        /// Stock and serial checks run only when shipping.
        /// </summary>
        public bool Validate()
        {
            if (this.InventoryItem == null)
                throw new EvolutionException("Inter-branch transfer's inventory item is not set.");

            if (owner.WarehouseFrom == null)
                throw new EvolutionException("The \"from\" warehouse is not set.");

            if (owner.WarehouseTo == null)
                throw new EvolutionException("The \"to\" warehouse is not set.");

            // Warehouses are compared by code, so two warehouse objects with the same code count
            // as the same warehouse.
            if (owner.WarehouseFrom.Code == owner.WarehouseTo.Code)
                throw new EvolutionException("You cannot transfer to and from the same warehouse.");

            if (QuantityIssued == 0)
                throw new EvolutionException("An Inter-branch transfer expects a quantity to be issued.");

            if (owner.ProcessAction == IBTAction.ShipStock)
            {
                // Free quantity in the from warehouse, at lot level when a lot is set. For
                // example, issued 5 against available 3 throws unless that warehouse allows
                // negative stock.
                double qtyAvailable = availableQty(InventoryItem, owner.WarehouseFrom, Lot);

                // check quantities only if this is not a negative stock item
                if (!InventoryItem[owner.WarehouseFrom].AllowNegativeStock && QuantityIssued > qtyAvailable)
                    throw new EvolutionException("Insufficient quantity of item '{0}' available. Issued: {1} Available: {2}", InventoryItem.Code, QuantityIssued, qtyAvailable);

                if (InventoryItem.IsSerialTracked)
                {
                    // Every issued serial must be in stock and currently located in the from
                    // warehouse.
                    foreach (SerialNumber serialNo in SerialNumbersIssued)
                    {
                        if (serialNo.CurrentLocation != SerialNumberLocation.InStock)
                        {
                            throw new EvolutionException("Serial number ({0}) within issuing warehouse ({1}) currently not in stock.", serialNo.Code, owner.WarehouseFrom.Code);
                        }

                        if (!owner.WarehouseFrom.Equals(serialNo.CurrentAccount))
                        {
                            throw new EvolutionException("Issuing warehouse ({0}) does not correspond to serial number's ({1}) current warehouse ({2}).", owner.WarehouseFrom, serialNo.Code, serialNo.CurrentAccount);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns lot-level free quantity when the lot has a positive ID, otherwise
        /// warehouse-level free quantity. It returns 0 when the item or warehouse is null or the
        /// item is not warehouse tracked.
        /// </summary>
        internal static double availableQty(InventoryItem item, Warehouse warehouse, Lot lot)
        {
            double availableQty;
            int lotID = lot != null ? lot.ID : 0;
            if (item != null && item.IsWarehouseTracked && warehouse != null)
            {
                if (lotID > 0)
                {
                    availableQty = item.GetItemWarehouseLotQtyFree(warehouse.ID, lotID);
                }
                else
                {
                    availableQty = item.GetItemWarehouseQtyFree(warehouse.ID);
                }
            }
            else
            {
                availableQty = 0;
            }
            return availableQty;
        }

        /// <summary>
        /// Validates, computes the cost variance, then sets the shared header fields on tranTo and
        /// clones it into tranFrom. Each action then posts a decrease leg followed by an increase
        /// leg.
        /// </summary>
        internal bool ProcessStock()
        {
            if (!this.Validate())
                throw new EvolutionException("Inter-branch transfer could not be processed since validation failed.");

            tranFrom = new InventoryTransaction();
            tranTo = new InventoryTransaction();

            // Each product is rounded to currency before subtracting. For example, 2 × 10.005 − 2
            // × 10.00 becomes CurrencyRound(20.01) − CurrencyRound(20.00) = 0.01.
            this.costVarianceValue = Utils.CurrencyRound(Utils.CurrencyRound(this.QuantityIssued * this.ToUnitCost)
                                                       - Utils.CurrencyRound(this.QuantityIssued * this.FromUnitCost));
            tranTo.ModID = owner.ModID;
            tranTo.Date = owner.IssuedDate;
            tranTo.TransactionCode = owner.IBTTransCode;
            // GL handlers are attached before posting so that every GL entry raised by these posts
            // goes through the handlers below.
            tranTo.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tranFrom_GLCreditPosting);
            tranTo.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tranFrom_GLDebitPosting);
            tranTo.Account = InventoryItem;
            tranTo.Description = this.Description;
            tranTo.Reference = this.Reference;
            tranTo.Reference2 = owner.Number;
            // Ship posts at the issue cost; acknowledge and receive post at the receive cost. The
            // same value is used for unit cost and for unit selling price.
            tranTo.UnitCost = owner.ProcessAction == IBTAction.ShipStock ? IssueCost : ReceiveCost;
            tranTo.UnitSellingPrice = owner.ProcessAction == IBTAction.ShipStock ? IssueCost : ReceiveCost;

            // Cloned after all shared fields are set, so both legs carry the same account, date,
            // code, references and costs.
            tranFrom = (InventoryTransaction)tranTo.Clone();

            // Warehouses are built from the IDs cached by SetOwner, not read from the owner at
            // this point.
            Warehouse whseFrom = new Warehouse(this.warehouseFromID);
            Warehouse whseTo = new Warehouse(this.warehouseToID);
            Warehouse whseInTransit = new Warehouse(this.warehouseInTransitID);
            Warehouse whseDamaged = new Warehouse(this.warehouseDamagedID);
            Warehouse whseVariance = new Warehouse(this.warehouseVarianceID);

            switch (owner.ProcessAction)
            {
                // Ship moves the issued quantity from the from warehouse into in-transit. Issued
                // serials are pointed at the in-transit warehouse on both legs.
                case IBTAction.ShipStock:

                    tranFrom.Operation = InventoryOperation.Decrease;
                    tranFrom.Quantity = this.QuantityIssued;
                    tranFrom.Warehouse = whseFrom;
                    tranFrom.SerialNumbers = this.SerialNumbersIssued;
                    tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;
                    tranFrom.Lot = Lot;
                    tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;
                    tranFrom.SerialNumbers.MovementParameters.NewAccount = whseInTransit;
                    if (InventoryItem.IsAttribute)
                    {
                        // The decrease leg takes the inverse attribute XML and the increase leg
                        // takes the normal one. Non-attribute items get XML converted from an
                        // empty string.
                        tranFrom.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    }
                    else
                    {
                        tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);
                    }
                    tranFrom.Post();

                    tranTo.Operation = InventoryOperation.Increase;
                    tranTo.Quantity = this.QuantityIssued;
                    tranTo.Warehouse = whseInTransit;
                    tranTo.SerialNumbers = this.SerialNumbersIssued;
                    tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;
                    tranTo.Lot = Lot;
                    tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;
                    tranTo.SerialNumbers.MovementParameters.NewAccount = whseInTransit;
                    if (InventoryItem.IsAttribute)
                    {
                        tranTo.xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    }
                    else
                    {
                        tranTo.xattribute = Utils.StringToSqlXML(string.Empty);
                    }
                    tranTo.Post();
                    break;

                // Acknowledge moves the received quantity from in-transit into the to warehouse,
                // using the received serials.
                case IBTAction.Acknowledge:
                    tranFrom.Operation = InventoryOperation.Decrease;
                    tranFrom.Quantity = this.QuantityReceived;
                    tranFrom.Warehouse = whseInTransit;
                    tranFrom.SerialNumbers = this.SerialNumbersReceived;
                    tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;
                    tranFrom.Lot = Lot;
                    tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;
                    tranFrom.SerialNumbers.MovementParameters.NewAccount = whseTo;
                    if (InventoryItem.IsAttribute)
                    {
                        tranFrom.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    }
                    else
                    {
                        tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);
                    }
                    tranFrom.Post();

                    tranTo.Operation = InventoryOperation.Increase;
                    tranTo.Quantity = this.QuantityReceived;
                    tranTo.Warehouse = whseTo;
                    tranTo.Lot = Lot;
                    tranTo.SerialNumbers = this.SerialNumbersReceived;
                    tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;
                    tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;
                    tranTo.SerialNumbers.MovementParameters.NewAccount = whseTo;
                    if (InventoryItem.IsAttribute)
                    {
                        tranTo.xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    }
                    else
                    {
                        tranTo.xattribute = Utils.StringToSqlXML(string.Empty);
                    }
                    tranTo.Post();
                    break;

                // Receive posts only the leg selected by qtyType: damaged moves to the damaged
                // warehouse and variance moves to the variance warehouse. Any other type posts
                // nothing.
                case IBTAction.ReceiveStock:
                    switch (qtyType)
                    {
                        case IBTQuantityType.Damaged:
                            tranFrom.Operation = InventoryOperation.Decrease;
                            tranFrom.Quantity = this.QuantityDamaged;
                            tranFrom.Warehouse = whseInTransit;
                            tranFrom.SerialNumbers = this.SerialNumbersDamaged;
                            tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;
                            tranFrom.Lot = Lot;
                            tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;
                            tranFrom.SerialNumbers.MovementParameters.NewAccount = whseDamaged;
                            if (InventoryItem.IsAttribute)
                            {
                                tranFrom.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            }
                            else
                            {
                                tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);
                            }
                            tranFrom.Post();

                            tranTo.Operation = InventoryOperation.Increase;
                            tranTo.Quantity = this.QuantityDamaged;
                            tranTo.Warehouse = whseDamaged;
                            tranTo.SerialNumbers = this.SerialNumbersDamaged;
                            tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;
                            tranTo.Lot = Lot;
                            tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;
                            tranTo.SerialNumbers.MovementParameters.NewAccount = whseDamaged;
                            if (InventoryItem.IsAttribute)
                            {
                                tranTo.xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            }
                            else
                            {
                                tranTo.xattribute = Utils.StringToSqlXML(string.Empty);
                            }
                            tranTo.Post();
                            break;

                        case IBTQuantityType.Variance:
                            tranFrom.Operation = InventoryOperation.Decrease;
                            tranFrom.Quantity = this.QuantityVariance;
                            tranFrom.Warehouse = whseInTransit;
                            tranFrom.SerialNumbers = this.SerialNumbersVariance;
                            tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;
                            tranFrom.Lot = Lot;
                            tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;
                            tranFrom.SerialNumbers.MovementParameters.NewAccount = whseVariance;
                            if (InventoryItem.IsAttribute)
                            {
                                tranFrom.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            }
                            else
                            {
                                tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);
                            }
                            tranFrom.Post();

                            tranTo.Operation = InventoryOperation.Increase;
                            tranTo.Quantity = this.QuantityVariance;
                            tranTo.Warehouse = whseVariance;
                            tranTo.SerialNumbers = this.SerialNumbersVariance;
                            tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;
                            tranTo.Lot = Lot;
                            tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;
                            tranTo.SerialNumbers.MovementParameters.NewAccount = whseVariance;
                            if (InventoryItem.IsAttribute)
                            {
                                tranTo.xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            }
                            else
                            {
                                tranTo.xattribute = Utils.StringToSqlXML(string.Empty);
                            }
                            tranTo.Post();
                            break;
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Replaces the debit account with the warehouse group's stock account, or else the item
        /// group's stock account. If neither is set, the default account is kept. Cost variance and
        /// loan entries are then added.
        /// </summary>
        private void tranFrom_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            var invTx = sender as InventoryTransaction;
            var item = invTx.Account as InventoryItem;

            var whse = item[invTx.Warehouse];

            // ensure that this doesn't reference the AR/AP ledger:
            e.GLTransaction.ARAPAccountID = 0;

            if (whse != null && whse.Group != null && whse.Group.StockAccountID != 0)
                e.GLTransaction.Account = new GLAccount(whse.Group.StockAccountID);
            else if (item.Group != null && item.Group.StockAccountID != 0)
                e.GLTransaction.Account = new GLAccount(item.Group.StockAccountID);

            // create cost variances for warehouse-to-warehouse transfers

            ProcessCostVarAdj(invTx, e);

            ProcessGLLoanAccounts(invTx, e);
        }

        /// <summary>
        /// Creates a cost adjustment gl transaction
        /// </summary>
        /// <param name="arg0">Inventory Transaction Class</param>
        /// <param name="arg1">GLPosting Event Arguments</param>
        /// <returns>True if glTransaction created, otherwise False</returns>
        internal bool ProcessCostVarAdj(object arg0, object arg1)
        {
            // guard clause
            if (arg0.GetType() != typeof(InventoryTransaction) || arg1.GetType() != typeof(TransactionBase.GLPostingEventArgs))
                return false;

            var invTx = (InventoryTransaction)arg0;
            var glPostE = (TransactionBase.GLPostingEventArgs)arg1;

            if (invTx.Operation == InventoryOperation.Decrease
                && this.costVarianceValue != 0 && owner.ProcessAction == IBTAction.ReceiveStock)
            {
                var tran = (GLTransaction)glPostE.GLTransaction.Clone();

                // Uses the item's adjustment account for the in-transit warehouse, falling back to
                // the transfer code's credit account when that returns 0. A variance of 1.50 posts
                // as a 1.50 credit.
                tran.AccountID = this.InventoryItem.GetAdjustmentAccountID(new Warehouse(owner.InTransitWarehouseID));
                if (tran.AccountID == 0)
                {
                    tran.AccountID = owner.IBTTransCode.CreditAccountID;
                }

                tran.Credit = costVarianceValue;
                tran.Post();
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Runs only when the current branch is not global and loan accounts are switched on. A
        /// decrease adds an inverted copy to the branch loan account, an increase adds one to the
        /// global loan account, and cost adjustments add nothing while still returning true.
        /// </summary>
        internal static bool ProcessGLLoanAccounts(object arg0, object arg1)
        {
            // guard clause
            if (arg0.GetType() != typeof(InventoryTransaction) || arg1.GetType() != typeof(TransactionBase.GLPostingEventArgs))
                return false;

            var invTx = (InventoryTransaction)arg0;
            var glPostE = (TransactionBase.GLPostingEventArgs)arg1;

            if (!DatabaseContext._ContextBranch.IsGlobal && Defaults.InterBranchTransfersGlobal.IsLoanAccount)
            {
                switch (invTx.Operation)
                {
                    // no loan accounts for Adjustment
                    case InventoryOperation.CostAdjustment:
                        break;

                    case InventoryOperation.Decrease:
                        var tranDR = (GLTransaction)glPostE.GLTransaction.Clone();
                        tranDR.AccountID = Defaults.InterBranchTransfersGlobal.BranchLoanAccount.ID;
                        tranDR.Invert();
                        tranDR.Post();
                        break;

                    case InventoryOperation.Increase:
                        var tranIN = (GLTransaction)glPostE.GLTransaction.Clone();
                        tranIN.AccountID = Defaults.InterBranchTransfersGlobal.GlobalLoanAccount.ID;
                        tranIN.Invert();
                        tranIN.Post();
                        break;
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Marking the entry as posted stops the default credit posting. Every GL entry for these
        /// transactions therefore comes from the debit handler.
        /// </summary>
        private void tranFrom_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // create no GL entries, already posted in debit

            // mark as posted to ensure that no default posting takes place:
            e.Posted = true;
        }

        /// <summary>
        /// Fills every parameter of the shared command before Execute: bin location 0, the action
        /// as an int, and the existing-transfer flag. Attribute items also send per-attribute XML
        /// built for the owner's action.
        /// </summary>
        private void UpdateItemIBTQuantities(int warehouseFromID, int warehouseToID, double qty)
        {
            updateIBTQuantities.StockID = this.InventoryItem != null ? this.InventoryItem.ID : 0;
            updateIBTQuantities.FromWhseID = warehouseFromID;
            updateIBTQuantities.ToWhseID = warehouseToID;
            updateIBTQuantities.LotID = this.Lot != null ? this.Lot.ID : 0;
            updateIBTQuantities.BinLocationID = 0;
            updateIBTQuantities.Quantity = qty;
            updateIBTQuantities.IBTEnum = (int)owner.ProcessAction;
            updateIBTQuantities.IsExistingIBT = true;

            if (this.InventoryItem.IsAttribute)
            {
                updateIBTQuantities.xAttributeChild = Utils.StringToSqlXML(AttributesSerialization.IBTItemAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, owner.ProcessAction));
            }
            else
            {
                updateIBTQuantities.xAttributeChild = Utils.StringToSqlXML(string.Empty);
            }


            updateIBTQuantities.Execute();
        }

        /// <summary>
        /// Sets both issue and receive cost from the item's unit cost in the from warehouse. When
        /// the owner has no from warehouse, the previous costs are kept.
        /// </summary>
        private void SetLineCost()
        {
            if (owner.WarehouseFrom != null)
            {
                IssueCost = this.InventoryItem.GetItemUnitCost(owner.WarehouseFrom);
                ReceiveCost = this.InventoryItem.GetItemUnitCost(owner.WarehouseFrom);
            }
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly. The record is then cloned separately so the
        /// copy can change it independently, while the collections, item, lot and owner remain the
        /// same objects.
        /// </summary>
        internal WarehouseIBTLine Clone()
        {
            WarehouseIBTLine line = (WarehouseIBTLine)this.MemberwiseClone();
            line.record = (DBInterBranchTransferLine)this.record.Clone();
            return line;
        }

        /// <summary>
        /// Returns a copy with zeroed follow-up quantities, ID 0 so saving inserts a new row, and
        /// no owner. SetOwner must be called before the copy can be saved.
        /// </summary>
        public WarehouseIBTLine _Copy()
        {
            WarehouseIBTLine line = this.Clone();
            line.ResetQuantities();
            line.Detach();
            line.owner = null;

            return line;
        }

        /// <summary>
        /// Zeros received, damaged, variance, approved, required and over-delivery fields and
        /// clears the attribute quantities. The issued quantity is kept.
        /// </summary>
        private void ResetQuantities()
        {
            this.record.fQtyDamaged = this.record.fQtyOverDamaged = 0;
            this.record.fQtyApproved = 0;
            this.record.fQtyReceived = this.record.fQtyOverDelivered = 0;
            this.record.fQtyVariance = this.record.fQtyRequired = 0;
            AttributesHelper.ClearIBTQty(this.AttributeTxQuantityGroup);
        }

        /// <summary>
        /// An ID of 0 makes OnSave insert the line as a new record. All four serial collections are
        /// emptied.
        /// </summary>
        private void Detach()
        {
            this.record.IDWhseIBTLines = 0;
            this.SerialNumbersIssued.Clear();
            this.SerialNumbersReceived.Clear();
            this.serialNumbersDamaged.Clear();
            this.serialNumbersVariance.Clear();
        }
    }
}
