/*
 * Models one inter-branch stock transfer batch and moves it through a fixed status path: saved
 * (UnprocessedIssue), issued (StockIssued), shipped (InTransit), acknowledged (StockAcknowledged)
 * and received (Completed). Header values live in the DBInterBranchTransfer record, while
 * warehouses, agents, project and transaction code are loaded from their stored ids on first read
 * and cached; lines live in Detail, which is saved or processed after the header. Each public step
 * wraps a private On* method in a database transaction, and an On* method runs the earlier steps
 * itself when a batch skips ahead. Every step sets ProcessAction before calling Validate, because
 * Validate and the serial-number checks branch on it, while BaseAction sets the stored Status and
 * Action.
 */
namespace SyreTra
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using SyreTra.Internal.Database;

    /// <summary>
    /// AutoDual exposes every public member to COM clients through a generated dual interface, so
    /// adding, removing or reordering public members changes that interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class WarehouseIBT : BranchedRecordBase
    {
        #region Fields
        /// <summary>
        /// Cache for WarehouseFrom; it stays null until the getter loads it from record.iWhseIDFrom
        /// or the setter assigns it.
        /// </summary>
        private Warehouse warehouseFrom;
        private Warehouse warehouseTo;
        private WarehouseIBTLineCollection detail;
        private TransactionCode ibtTransCode;
        private Project project;
        private Agent agentIssue;
        private Agent agentReceive;
        /// <summary>
        /// The step being run on this instance. It is never written to the record; Validate,
        /// ValidLineQuantity and the serial-number checks all branch on it, so each step sets it
        /// before validating.
        /// </summary>
        private int processAction;
        /// <summary>
        /// The first action requested on this instance, kept in memory only. Validate requires at
        /// least one line whenever it is not None.
        /// </summary>
        private int initAction;
        /// <summary>
        /// New for a batch built with the parameterless constructor, Existing for one loaded by id
        /// or code. New batches are saved or issued first when a later step runs; acknowledge and
        /// receive refuse anything but Existing.
        /// </summary>
        private IBTType ibtType;
        private ModuleID modID;

        /// <summary>
        /// Numbering settings for batch numbers and delivery notes, read once when the instance is
        /// created.
        /// </summary>
        private readonly DBWhDefaults defs = Defaults.IBTDefaults;

        /// <summary>
        /// The row that backs every header property; each write calls Insert while ID is 0 and
        /// Update afterwards.
        /// </summary>
        internal DBInterBranchTransfer record = new DBInterBranchTransfer();

        private const string REQ_BASE = "NextWHIBTReqNo";
        /// <summary>
        /// Counter key passed to ReferenceManager.Generate when Validate auto-numbers a batch.
        /// </summary>
        private const string CODE_BASE = "NextWHIBTNo";
        /// <summary>
        /// Counter key passed to ReferenceManager.Generate when Validate auto-numbers a delivery
        /// note during shipping.
        /// </summary>
        private const string DEL_BASE = "NextWHIBTDelNote";
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initialise runs first and throws if a default warehouse is missing. Detail is created
        /// afterwards and is handed this header.
        /// </summary>
        public WarehouseIBT()
        {
            this.Initialise();
            this.detail = new WarehouseIBTLineCollection(this);
        }

        /// <summary>
        /// Loads a stored batch. The checkout check runs before the row is read, so a batch locked
        /// elsewhere throws without being loaded, and a Completed batch throws after it is read.
        /// Initialise is not called, so the in-transit, variance and damaged ids come from the
        /// stored row.
        /// </summary>
        public WarehouseIBT(int id)
        {
            this.ValidateCheckOut(id);
            this.record.Get(id);
            
            if (this.Status == IBTStatus.Completed)
                throw new EvolutionException("Completed inter-branch transfer '{0}' cannot be loaded", this.Number);

            this.detail = new WarehouseIBTLineCollection(this);
            this.IBTType = IBTType.Existing;
            this.ModID = ModuleID.WIBTI;
        }

        /// <summary>
        /// Resolves the number to an id with FindByCode and then runs the id constructor, including
        /// its checkout and Completed checks.
        /// </summary>
        public WarehouseIBT(string code) : this(FindByCode(code))
        {
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// A batch with no number yet gives "WarehouseIBT : (Unknown)", because both null and empty
        /// are caught.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} : {1}", this.GetType().Name, (string.IsNullOrEmpty(this.Number) ? "(Unknown)" : this.Number));
        }
        #endregion

        #region Public Properties
        public bool IsLoading { get; internal set; }
        #endregion

        #region RecordBase Members
        /// <summary>
        /// Both ID and LongID read the same IDWhseIBT column.
        /// </summary>
        public override int ID
        {
            get { return this.record.IDWhseIBT; }
        }

        public override long LongID
        {
            get { return this.record.IDWhseIBT; }
        }
        #endregion

        #region Public Properties
        public string Number
        {
            get { return this.record.cIBTNumber; }
            set { this.record.cIBTNumber = value; }
        }

        public string Description
        {
            get { return this.record.cIBTDescription; }
            set { this.record.cIBTDescription = value; }
        }
        /// <summary>
        /// The setter passes the value to RejectUnsaved before copying its ID. Null sets the stored
        /// id to 0 and clears the cache, so the record and the getter stay in step.
        /// </summary>
        public Warehouse WarehouseFrom
        {
            get
            {
                // The warehouse is loaded only when the stored id is above 0, so an id of 0 yields
                // null. Once cached it is not reloaded, even if the record's id changes.
                if (this.warehouseFrom == null)
                    if (record.iWhseIDFrom > 0)
                        this.warehouseFrom = new Warehouse(record.iWhseIDFrom);
                return this.warehouseFrom;
            }
            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iWhseIDFrom = 0;
                else
                    record.iWhseIDFrom = value.ID;

                this.warehouseFrom = value;
            }
        }

        /// <summary>
        /// Same lazy load and setter rules as WarehouseFrom, using record.iWhseIDTo.
        /// </summary>
        public Warehouse WarehouseTo
        {
            get
            {
                if (this.warehouseTo == null)
                    if (record.iWhseIDTo > 0)
                        this.warehouseTo = new Warehouse(record.iWhseIDTo);
                return this.warehouseTo;
            }
            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iWhseIDTo = 0;
                else
                    record.iWhseIDTo = value.ID;

                this.warehouseTo = value;
            }
        }
        
        /// <summary>
        /// Read-only. It comes from the warehouse defaults rather than from the record, so every
        /// batch shows the same code, and it returns null while the default id is 0.
        /// </summary>
        public TransactionCode IBTTransCode
        {
            get 
            {
                if (this.ibtTransCode == null)
                    if (Defaults.WHDefaults.iIBTTrCodeID > 0)
                        this.ibtTransCode = new TransactionCode(Defaults.WHDefaults.iIBTTrCodeID);
                return this.ibtTransCode; 
            }
        }

        /// <summary>
        /// Initialise fills this from the warehouse defaults for a new batch, and the id
        /// constructor reads it from the stored row. The same applies to VarianceWarehouseID and
        /// DamagedWarehouseID.
        /// </summary>
        public int InTransitWarehouseID
        {
            get { return this.record.iWhseIDIntransit; }
            internal set { this.record.iWhseIDIntransit = value; }
        }

        public int VarianceWarehouseID
        {
            get { return this.record.iWhseIDVariance; }
            internal set { this.record.iWhseIDVariance = value; }
        }

        public int DamagedWarehouseID
        {
            get { return this.record.iWhseIDDamaged; }
            internal set { this.record.iWhseIDDamaged = value; }
        }

        /// <summary>
        /// Stored as an int in iIBTStatus. The setter is internal, so only the workflow changes it,
        /// mainly through BaseAction; the id constructor refuses to load Completed.
        /// </summary>
        public IBTStatus Status
        {
            get { return (IBTStatus)this.record.iIBTStatus; }
            internal set
            {
                if (this.record.iIBTStatus == (int)value)
                    return;
                
                this.record.iIBTStatus = (int)value;
            }
        }

        /// <summary>
        /// Stored alongside Status. BaseAction does not always store the action just run: after an
        /// issue it stores ShipStock, and after a shipment it stores IssueAndShip.
        /// </summary>
        public IBTAction Action
        {
            get { return (IBTAction)this.record.iIBTAction; }
            internal set
            {
                if (this.record.iIBTAction == (int)value)
                    return;
                
                this.record.iIBTAction = (int)value;
            }
        }

        /// <summary>
        /// In-memory only; it starts at the enum's zero value on every new or loaded instance.
        /// </summary>
        public IBTAction ProcessAction
        {
            get { return (IBTAction)this.processAction; }
            internal set
            {
                if (this.processAction == (int)value)
                    return;
                
                this.processAction = (int)value;
            }
        }

        public IBTAction InitialAction
        {
            get { return (IBTAction)this.initAction; }
            internal set
            {
                if (this.initAction == (int)value)
                    return;
                
                this.initAction = (int)value;
            }
        }

        /// <summary>
        /// Set by the constructors and by Initialise; callers outside the assembly can read it but
        /// not change it.
        /// </summary>
        public IBTType IBTType
        {
            get { return ibtType; }
            internal set
            {
                if (this.ibtType == value)
                    return;

                ibtType = value;
            }
        }

        /// <summary>
        /// Initialise sets it to empty. Validate fills it during shipping only when the batch is
        /// already saved, delivery-note auto-numbering is on and it is still empty.
        /// </summary>
        public string DeliveryNoteNumber
        {
            get { return this.record.cDelNoteNumber; }
            set { this.record.cDelNoteNumber = value; }
        }

        /// <summary>
        /// Same lazy load and setter rules as WarehouseFrom, using record.iProjectID.
        /// </summary>
        public Project Project
        {
            get
            {
                if (this.project == null)
                    if (record.iProjectID > 0)
                        this.project = new Project(record.iProjectID);
                return this.project;
            }

            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iProjectID = 0;
                else
                    record.iProjectID = value.ID;

                this.project = value;
            }
        }

        /// <summary>
        /// The setter stores only the date part, so 14:30 on any day is kept as midnight of that
        /// day. ReceivedDate below does the same.
        /// </summary>
        public DateTime IssuedDate
        {
            get { return this.record.dDateIssued; }
            set { this.record.dDateIssued = value.Date; }
        }

        public DateTime ReceivedDate
        {
            get { return this.record.dDateReceived; }
            set { this.record.dDateReceived = value.Date; }
        }

        /// <summary>
        /// Validate sets these action timestamps with the full time of day, unlike IssuedDate and
        /// ReceivedDate.
        /// </summary>
        public DateTime ActionIssueStockDate
        {
            get { return this.record.dActionIssueStock; }
            internal set { this.record.dActionIssueStock = value; }
        }

        public DateTime ActionShipStockDate
        {
            get { return this.record.dActionShipStock; }
            internal set { this.record.dActionShipStock = value; }
        }

        public DateTime ActionAcknowledgeStockDate
        {
            get { return this.record.dActionAckStock; }
            internal set { this.record.dActionAckStock = value; }
        }

        public DateTime ActionReceiveStockDate
        {
            get { return this.record.dActionRecieveStock; }
            internal set { this.record.dActionRecieveStock = value; }
        }

        /// <summary>
        /// Set to Defaults.Audit when stock is shipped. AuditNumberReceived is set on
        /// acknowledgement and set again on receipt.
        /// </summary>
        public string AuditNumberIssued
        {
            get { return this.record.cAuditNumberIssued; }
            internal set { this.record.cAuditNumberIssued = value; }
        }

        public string AuditNumberReceived
        {
            get { return this.record.cAuditNumberReceived; }
            internal set { this.record.cAuditNumberReceived = value; }
        }

        /// <summary>
        /// Same lazy load and setter rules as WarehouseFrom, using record.iAgentIDIssue;
        /// AgentReceive below uses record.iAgentIDReceive.
        /// </summary>
        public Agent AgentIssue
        {
            get
            {
                if (this.agentIssue == null)
                    if (record.iAgentIDIssue > 0)
                        this.agentIssue = new Agent(record.iAgentIDIssue);
                return this.agentIssue;
            }
            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iAgentIDIssue = 0;
                else
                    record.iAgentIDIssue = value.ID;

                this.agentIssue = value;
            }
        }
        
        public Agent AgentReceive
        {
            get
            {
                if (this.agentReceive == null)
                    if (record.iAgentIDReceive > 0)
                        this.agentReceive = new Agent(record.iAgentIDReceive);
                return this.agentReceive;
            }

            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iAgentIDReceive = 0;
                else
                    record.iAgentIDReceive = value.ID;
                
                this.agentReceive = value;
            }
        }

        public string Reference1
        {
            get { return this.record.cIBTReference1; }
            set { this.record.cIBTReference1 = value; }
        }

        public string Reference2
        {
            get { return this.record.cIBTReference2; }
            set { this.record.cIBTReference2 = value; }
        }
        
        /// <summary>
        /// Created in both constructors. OnSave and OnIssue save it, and the ship, acknowledge and
        /// receive steps call Process on it after validation.
        /// </summary>
        public WarehouseIBTLineCollection Detail
        {
            get { return this.detail; }
        }

        /// <summary>
        /// WIBTI for the issuing side; the acknowledge and receive steps switch it to WIBTR.
        /// </summary>
        public ModuleID ModID {
            get 
            {
                return this.modID;
            }
            internal set 
            {
                if (this.modID == value)
                    return;
                
                this.modID = value;
            }
        }

        /// <summary>
        /// Always Inventory, whatever the batch's state.
        /// </summary>
        public Module Module {
            get { return Module.Inventory; }
        }
        #endregion

        #region Internal Database
        /// <summary>
        /// Sets up a new batch. All three default warehouse ids (in-transit, variance, damaged)
        /// must be non-zero, otherwise it throws and names the current branch.
        /// </summary>
        internal void Initialise()
        {
            if (Defaults.WHDefaults.iDefInTransitWHID == 0)
                throw new EvolutionException("No default in-transit warehouse specified within warehouse defaults for branch '{0}'", DatabaseContext._ContextBranch);

            if (Defaults.WHDefaults.iDefVarianceWHID == 0)
                throw new EvolutionException("No default variance warehouse specified within warehouse defaults for branch '{0}'", DatabaseContext._ContextBranch);

            if (Defaults.WHDefaults.iDefDamagedWHID == 0)
                throw new EvolutionException("No default damaged goods warehouse specified within warehouse defaults for branch '{0}'", DatabaseContext._ContextBranch);

            // The default warehouse ids are copied into the record at creation, so they are
            // written with the batch.
            this.record.iWhseIDIntransit = Defaults.WHDefaults.iDefInTransitWHID;
            this.record.iWhseIDVariance = Defaults.WHDefaults.iDefVarianceWHID;
            this.record.iWhseIDDamaged = Defaults.WHDefaults.iDefDamagedWHID;
            this.record.iIBTStatus = (int)IBTStatus.UnprocessedIssue;
            this.record.cDelNoteNumber = string.Empty;
            this.record.iAgentIDIssue = this.record.iAgentIDReceive = 0;
            this.InitialAction = IBTAction.None;
            this.IBTType = IBTType.New;
            this.ModID = ModuleID.WIBTI;
            // Both dates go through their setters, so they hold today's date without the time.
            this.IssuedDate = System.DateTime.Now;
            this.ReceivedDate = System.DateTime.Now;
        }

        /// <summary>
        /// BeginTran reports whether this call opened the transaction, and only then is it
        /// committed. When OnShipStock calls this inside its own transaction, the commit is left to
        /// the outer call. Any exception rolls back and is thrown again.
        /// </summary>
        private string CreateIssue()
        {
            try
            {
                bool tFlag = DatabaseContext.BeginTran();
                string result = this.OnIssue();
                if (tFlag) DatabaseContext.CommitTran();
                return result;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }
        
        /// <summary>
        /// Runs OnShipStock in a transaction. For a new batch that first saves and issues it, then
        /// ships it, so one call moves it from unsaved to InTransit.
        /// </summary>
        public virtual string IssueStock()
        {
            try
            {
                bool tFlag = DatabaseContext.BeginTran();
                string result = this.OnShipStock();
                if (tFlag) DatabaseContext.CommitTran();
                return result;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Called only from OnReceiveStock when the batch is still InTransit; it uses the same
        /// transaction pattern as CreateIssue.
        /// </summary>
        private string AcknowledgeShipment()
        {
            try
            {
                bool tFlag = DatabaseContext.BeginTran();
                string result = OnAcknowledgeShipment();
                if (tFlag) DatabaseContext.CommitTran();
                return result;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Public entry for receiving; it also performs the acknowledgement first when the batch is
        /// still InTransit.
        /// </summary>
        public virtual string ReceiveStock()
        {
            try
            {
                bool tFlag = DatabaseContext.BeginTran();
                string result = this.OnReceiveStock();
                if (tFlag) DatabaseContext.CommitTran();
                return result;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Runs when the batch is saved. It sets status UnprocessedIssue, validates (checking
        /// serial counts for the Saved case), writes the header and then the lines.
        /// </summary>
        protected internal override void OnSave()
        {            
            // Keeps an initial action that is already set; otherwise it assigns the enum's zero
            // value.
            this.InitialAction = (this.InitialAction != IBTAction.None ? this.InitialAction : 0);
            this.ProcessAction = IBTAction.Saved;
            this.BaseAction(IBTAction.Saved);
            this.Validate();

            if (this.ID == 0)
                this.record.Insert();
            else
                this.record.Update();

            this.detail.Save();
        }

        /// <summary>
        /// A new batch is saved first, which runs OnSave and sets status UnprocessedIssue.
        /// BaseAction then moves it to StockIssued before validation, and the header and lines are
        /// written again. The result is Reference1.
        /// </summary>
        private string OnIssue()
        {
            // Defaults the initial action to Issue, so Validate now requires at least one line.
            this.InitialAction = (this.InitialAction != IBTAction.None ? this.InitialAction : IBTAction.Issue);
            
            if (this.IBTType == IBTType.New)
                this.Save();

            this.ProcessAction = IBTAction.Issue;
            this.BaseAction(IBTAction.Issue);
            this.Validate();  

            string result = string.Empty;

            try
            {
                result = this.record.cIBTReference1;

                if (this.ID == 0)
                    this.record.Insert();
                else
                    this.record.Update();

                this.detail.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
            return result;
        }

        /// <summary>
        /// Allowed only from UnprocessedIssue or StockIssued. A new batch is saved and issued first
        /// through CreateIssue. BaseAction then sets InTransit, Validate requires an issued
        /// quantity on every line and stamps the dates, and the lines are processed before the
        /// header is written.
        /// </summary>
        private string OnShipStock()
        {
            // Utils.CharStrIns builds the status names shown in the message.
            if (this.Status != IBTStatus.UnprocessedIssue && this.Status != IBTStatus.StockIssued)
                throw new EvolutionException("Stock can only be shipped from an inter-branch transfer with status: '{0}' or '{1}'",
                    Utils.CharStrIns(" ", "Unprocessed", IBTStatus.UnprocessedIssue.ToString()),
                    Utils.CharStrIns(" ", "Stock", IBTStatus.StockIssued.ToString()));

            // Defaults the initial action to IssueAndShip, so Validate requires at least one line.
            this.InitialAction = (this.InitialAction != IBTAction.None ? this.InitialAction : IBTAction.IssueAndShip);
            if (this.IBTType == IBTType.New)
                // since the save call will call validate and baseaction w/c will be overwritten by the issue entry
                this.CreateIssue();

            this.ProcessAction = IBTAction.ShipStock;
            this.BaseAction(IBTAction.ShipStock);
            this.Validate(); 

            string result = string.Empty;

            try
            {
               result = this.record.cIBTReference1;

               // The lines are processed before the header write. A failure here leaves the header
               // unwritten, and the transaction wrapper rolls back.
               this.detail.Process();
               this.AuditNumberIssued = Defaults.Audit;

               if (this.ID == 0)
                   this.record.Insert();
               else
                   this.record.Update();
            }
            catch (Exception ex)
            {
                throw ex;
            }
             
            return result;            
        }

        /// <summary>
        /// Only an Existing batch in InTransit can be acknowledged. Here Validate runs before
        /// BaseAction, which is safe only because the Acknowledge case depends on ProcessAction and
        /// not on Status; BaseAction then sets StockAcknowledged and the module becomes WIBTR.
        /// </summary>
        private string OnAcknowledgeShipment()
        {
            if (this.IBTType != IBTType.Existing)
                throw new EvolutionException("Stock can only be acknowledged from an existing inter-branch transfer.");

            if (this.Status != IBTStatus.InTransit)
                throw new EvolutionException("Stock can only be acknowledged from an inter-branch transfer with status: '{0}'",
                    Utils.CharStrIns(" ", "In-Transit", IBTStatus.InTransit.ToString()));

            // Keeps ReceiveStock when this step runs inside OnReceiveStock; otherwise records
            // Acknowledge.
            this.InitialAction = (this.InitialAction != IBTAction.ReceiveStock ? IBTAction.Acknowledge : this.InitialAction);
            this.ProcessAction = IBTAction.Acknowledge;
            this.Validate();
            this.BaseAction(IBTAction.Acknowledge);
            this.ModID = ModuleID.WIBTR;

            string result = string.Empty;

            try
            {               
                result = this.record.cIBTReference1;
                this.detail.Process();
                this.AuditNumberReceived = Defaults.Audit;

                if (this.ID == 0)
                    this.record.Insert();
                else
                    this.record.Update();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
        
        /// <summary>
        /// Receives stock into the batch. An InTransit batch is acknowledged first in a nested
        /// transaction; after that the status must be StockAcknowledged. Validate requires every
        /// line to have zero outstanding quantity, the lines are processed, and the header ends as
        /// Completed, so the id constructor will refuse to load it again.
        /// </summary>
        private string OnReceiveStock()
        {
            // Set before the acknowledgement runs, so OnAcknowledgeShipment keeps ReceiveStock as
            // the initial action.
            this.InitialAction = IBTAction.ReceiveStock;
             if (this.IBTType != IBTType.Existing)
                throw new EvolutionException("Stock can only be received from an existing inter-branch transfer.");

            // AcknowledgeShipment sets ProcessAction to Acknowledge; this method sets it back to
            // ReceiveStock further down before validating.
            if (this.Status == IBTStatus.InTransit)
                this.AcknowledgeShipment();

            if (this.Status != IBTStatus.StockAcknowledged)
                throw new EvolutionException("Stock can only be received from an inter-branch transfer with status: '{0}' or '{1}'",
                    "Acknowledged", IBTStatus.InTransit.ToString());

            this.ProcessAction = IBTAction.ReceiveStock;
            this.Validate();                   
            this.BaseAction(IBTAction.ReceiveStock);
            this.ModID = ModuleID.WIBTR;

            string result = string.Empty;

            try
            {
               result = this.record.cIBTReference1;
               this.detail.Process();
               // Replaces the ReceiveStock action that BaseAction stored a few lines earlier.
               this.Action = IBTAction.Completed;   
               this.AuditNumberReceived = Defaults.Audit;

               if (this.ID == 0)
                   this.record.Insert();
               else
                   this.record.Update();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Copies each line's outstanding quantity into its received quantity, then runs
        /// ReceiveStock, which still applies every receive check, including serial counts.
        /// </summary>
        public string Complete() {
            SetFullQtyReceived();
            return ReceiveStock();
        }

        private void SetFullQtyReceived() {
            foreach (WarehouseIBTLine line in this.Detail) {
                line.QuantityReceived = line.QuantityOutstanding;
            }
        }

        /// <summary>
        /// Throws if the batch holds an application-level lock; the message shows the lock holder
        /// as the key and value from NetworkAgent joined by a backslash.
        /// </summary>
        internal void ValidateCheckOut(int id)
        {
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> computerOrAgent = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string user = computerOrAgent.Key + @"\" + computerOrAgent.Value;
                throw new EvolutionException("Inter-branch transfer batch is already checked out to '{0}'", user);
            }
        }
        #endregion Internal Database

        #region Static Methods
        /// <summary>
        /// The criteria text is passed as-is to DBInterBranchTransfer.GetID, so any quotes in
        /// values must already be escaped by the caller.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBInterBranchTransfer.GetID(criteria);
        }

        /// <summary>
        /// Null is treated as empty, and single quotes are doubled: code O'B becomes cIBTNumber =
        /// 'O''B'. Prevalidation treats a result of -1 as not found.
        /// </summary>
        public static int FindByCode(string code)
        {
            return DBInterBranchTransfer.GetID(string.Format("cIBTNumber = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Lists matching batches ordered by number.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return List(criteria, "cIBTNumber");
        }
        
        public static DataTable List(string criteria, string sortOrder)
        {
            return DBInterBranchTransfer.List(string.Empty, criteria, sortOrder);
        }

        /// <summary>
        /// Filters on the status's integer value, for example iIBTStatus = 3 for a status whose
        /// value is 3.
        /// </summary>
        public static DataTable ListByStatus(IBTStatus status)
        {
            string criteria = string.Format("iIBTStatus = {0}", (int)status);
            return List(criteria);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The branch id is read from and written to the record, so it is stored with the batch.
        /// </summary>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        internal void Validate()
        {
            if (InitialAction != IBTAction.None)
                RejectEmpty(this.Detail, "An inter-branch transfer batch requires a batch line.");

            if (!this.IsSaved && this.Number == string.Empty)
            {
                if (defs.bIBTNumAutoNum)
                    this.Number = ReferenceManager.Generate(CODE_BASE, defs.cIBTNumPrefix, defs.iIBTNumPadLength);
            }
                
            RejectEmpty(this.Description, "An inter-branch transfer batch requires a description.");
            RejectEmpty(this.Number, "An inter-branch transfer batch requires a batch number.");
  
            // Receives the 1-based position of the first failing line.
            int lineNumber = 0;
            switch (this.ProcessAction)
            {
                case IBTAction.Saved:
                    this.ValidSerialNumbersIssued();                    
                    break;
                case IBTAction.ShipStock:
                    if (!this.ValidLineQuantity(out lineNumber))
                        throw new EvolutionException("No Issue Quantity has been entered on line number '{0}'", lineNumber);
                    
                    // IsSaved holds at this point for a new batch, because OnShipStock has already
                    // saved and issued it through CreateIssue.
                    if (this.IsSaved && defs.bIBTDelNoteAutoNum && this.DeliveryNoteNumber == string.Empty)
                        this.DeliveryNoteNumber = ReferenceManager.Generate(DEL_BASE, defs.cIBTDelNotePrefix, defs.iIBTDelNotePadLength);

                    DateTime now = DateTime.Now;
                    // Issue and ship share one timestamp, because the shipping step covers both.
                    this.ActionIssueStockDate = this.ActionShipStockDate = now;
                    this.ValidSerialNumbersIssued();
                    break;
                case IBTAction.Acknowledge:
                    this.ActionAcknowledgeStockDate = DateTime.Now;
                    this.ValidSerialNumbersReceived();
                    break;
                case IBTAction.ReceiveStock:
                    if (!ValidLineQuantity(out lineNumber))
                        throw new EvolutionException("Outstanding quantity is not zero on line number '{0}'", lineNumber);

                    DateTime now2 = DateTime.Now;
                    // Receiving stamps the acknowledgement time again, so it ends equal to the
                    // receive time even when a separate acknowledgement ran first.
                    this.ActionReceiveStockDate = this.ActionAcknowledgeStockDate = now2;
                    this.ValidSerialNumbersReceived();
                    break;
            }
        }

        /// <summary>
        /// Maps a step to the stored Status and Action: Saved gives UnprocessedIssue/Saved, Issue
        /// gives StockIssued/ShipStock, ShipStock gives InTransit/IssueAndShip, Acknowledge gives
        /// StockAcknowledged/Acknowledge, and ReceiveStock gives Completed/ReceiveStock. Any other
        /// action changes nothing.
        /// </summary>
        private void BaseAction(IBTAction ibtAction)
        {
            switch (ibtAction)
            {
                case IBTAction.Saved:
                    this.Status = IBTStatus.UnprocessedIssue;
                    this.Action = IBTAction.Saved;
                    break;
                case IBTAction.Issue:
                    this.Status = IBTStatus.StockIssued;
                    this.Action = IBTAction.ShipStock;
                    break;
                case IBTAction.ShipStock:
                    this.Status = IBTStatus.InTransit;
                    this.Action = IBTAction.IssueAndShip;
                    break;
                case IBTAction.Acknowledge:
                    this.Status = IBTStatus.StockAcknowledged;
                    this.Action = IBTAction.Acknowledge;
                    break;
                case IBTAction.ReceiveStock:
                    this.Status = IBTStatus.Completed;
                    this.Action = IBTAction.ReceiveStock;
                    break;
            }
        }

        /// <summary>
        /// A dry run that returns false with an error instead of throwing. It loads the batch and
        /// applies the action only in memory, then checks for lines, header warehouses, issued
        /// quantities and available stock; nothing is written. Only the library's own exception
        /// type is caught, which covers the checkout and Completed errors from loading.
        /// </summary>
        public static bool Prevalidation(IBTAction action, string ibtNumber, out EvolutionException ex)
        {
            try
            {
                int line;
                if (FindByCode(ibtNumber) == -1)
                {
                    ex = new EvolutionException("IBTNumber: '{0}' does not exists.", ibtNumber);
                    return false;
                }

                WarehouseIBT ibt = new WarehouseIBT(ibtNumber);
                
                // For a ship check the loaded batch must be UnprocessedIssue or StockIssued, as
                // in the actual ship path.
                if (action == IBTAction.ShipStock)            
                    if (ibt.Status != IBTStatus.UnprocessedIssue && ibt.Status != IBTStatus.StockIssued)
                    {
                        ex = new EvolutionException("IBTNumber: '{0}'. Stock can only be shipped from an inter-branch transfer with status: '{1}' or '{2}'",
                            ibtNumber, Utils.CharStrIns(" ", "Unprocessed", IBTStatus.UnprocessedIssue.ToString()),
                            Utils.CharStrIns(" ", "Stock", IBTStatus.StockIssued.ToString()));
                        return false;
                    }

                // Shipping sets InTransit in memory, and that status is the only one for which
                // ValidateLineEntry and ValidateNegativeQuantity check anything.
                ibt.BaseAction(action);

                if (action == IBTAction.ShipStock)
                    ibt.ProcessAction = action;
                
                if (ibt.Detail.Count == 0)
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. No detail line present on the inter-branch tranfer batch",
                        ibtNumber);
                    return false;
                }
                
                EvolutionException lineEx = null;
                if (!ibt.ValidateLineEntry(out line, out lineEx))
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. {1} Line number: '{2}'",
                        ibtNumber, lineEx.Message, line);
                    return false;
                }

                if (!ibt.ValidLineQuantity(out line))
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. No Issue Quantity has been entered on line number '{1}'",
                        ibtNumber, line);
                    return false;
                }
                
                if (!ibt.ValidateNegativeQuantity(out line))
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. Negative inventory quantity will be processed on line number '{1}'",
                        ibtNumber, line);
                    return false;
                }

                ex = null;
                return true;
            }
            catch (EvolutionException exb)
            {
                ex = exb;
                return false;
            }
        }

        /// <summary>
        /// Stops at the first failing line. While shipping, each line needs a non-zero issued
        /// quantity; while receiving, each needs zero outstanding. For issued quantities 5, 0 and
        /// 3, it returns false with lineNumber 2. Other process actions always pass, with
        /// lineNumber 0.
        /// </summary>
        private bool ValidLineQuantity(out int lineNumber)
        {
            int line = 1;
            foreach (WarehouseIBTLine IBTLine in this.Detail)
            {
                if (this.ProcessAction == IBTAction.ShipStock)
                    if (IBTLine.QuantityIssued == 0)
                    {
                        lineNumber = line;
                        return false;
                    }

                if (this.ProcessAction == IBTAction.ReceiveStock)
                    if (IBTLine.QuantityOutstanding != 0)
                    {
                        lineNumber = line;
                        return false;
                    }

                line++;
            }
            lineNumber = 0;
            return true;
        }

        /// <summary>
        /// Applies only while InTransit and when negative stock is not allowed. Each line's issued
        /// quantity must not exceed what WarehouseIBTLine.availableQty reports for its item and lot
        /// in the source warehouse; issuing 12 with 10 available fails on that line.
        /// </summary>
        private bool ValidateNegativeQuantity(out int lineNumber)
        {
            int line = 1;

            if (this.Status == IBTStatus.InTransit)
                if (!Defaults.Inventory.AllowNegativeQty)
                    foreach (WarehouseIBTLine IBTLine in this.Detail)
                    {
                        double qtyAvailable = WarehouseIBTLine.availableQty(IBTLine.InventoryItem, this.WarehouseFrom, IBTLine.Lot);

                        if (IBTLine.QuantityIssued > qtyAvailable)
                        {                            
                            lineNumber = line;
                            return false;
                        }
                        line++;
                    }
            lineNumber = 0;
            return true;
        }

        private bool ValidateLineEntry(out int lineNumber, out EvolutionException exception)
        {
            int line = 1;

            if (this.Status == IBTStatus.InTransit)
                foreach (WarehouseIBTLine IBTLine in this.Detail)
                {
                    if (IBTLine.InventoryItem == null)
                    {
                        exception = new EvolutionException("Inter-branch transfer's inventory item is not set.");
                        lineNumber = line;
                        return false;
                    }
                    if (this.WarehouseFrom == null)
                    {
                        exception = new EvolutionException("The \"from\" warehouse is not set.");
                        lineNumber = line;
                        return false;
                    }
                    if (this.WarehouseTo == null)
                    {
                        exception = new EvolutionException("The \"to\" warehouse is not set.");
                        lineNumber = line;
                        return false;
                    }
                    // Compares by Code rather than by object, because each getter builds its own
                    // Warehouse instance.
                    if (this.WarehouseFrom.Code == this.WarehouseTo.Code)
                    {
                        exception = new EvolutionException("You cannot transfer to and from the same warehouse.");
                        lineNumber = line;
                        return false;
                    }
                    line++;
                }
            exception = null;
            lineNumber = 0;
            return true;
        }

        /// <summary>
        /// Used for Saved and ShipStock. For a serial-tracked item with a positive issued quantity,
        /// the number of issued serials must equal the quantity cast to int: issuing 3 with 2
        /// serials throws, and 2.5 is compared as 2. The counter advances on every line, so
        /// reported numbers match line positions.
        /// </summary>
        private void ValidSerialNumbersIssued()
        {
            int line = 1;
            switch (this.ProcessAction)
            {
                case IBTAction.Saved:
                case IBTAction.ShipStock:
                    foreach (WarehouseIBTLine IBTLine in this.Detail)
                    {
                        if (IBTLine.InventoryItem.IsSerialTracked)
                        {
                            List<SerialNumber> issued = IBTLine.SerialNumbersIssued.OfType<SerialNumber>().ToList();
                            if (IBTLine.QuantityIssued > 0)
                                if (issued.Count.Equals(0) || !issued.Count.Equals((int)IBTLine.QuantityIssued))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) issued on line number '{0}'. Quantity Issued: {1} ; Serial(s) Issued: {2}",
                                        line, IBTLine.QuantityIssued, issued.Count);
                        }
                        line++;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Used for Acknowledge and ReceiveStock. For serial-tracked items, each positive received,
        /// damaged or variance quantity must match its serial count, and each of those serials must
        /// appear among the issued serials. Serials are matched by ID, so a serial that was not
        /// issued is rejected even if its code looks alike.
        /// </summary>
        private void ValidSerialNumbersReceived()
        {
            int line = 1;
            switch (this.ProcessAction)
            {
                case IBTAction.Acknowledge:
                case IBTAction.ReceiveStock:
                    foreach (WarehouseIBTLine IBTLine in this.Detail)
                    {
                        if (IBTLine.InventoryItem.IsSerialTracked)
                        {
                            List<SerialNumber> issued = IBTLine.SerialNumbersIssued.OfType<SerialNumber>().ToList();
                            List<SerialNumber> received = IBTLine.SerialNumbersReceived.OfType<SerialNumber>().ToList();
                            List<SerialNumber> damaged = IBTLine.SerialNumbersDamaged.OfType<SerialNumber>().ToList();
                            List<SerialNumber> variance = IBTLine.SerialNumbersVariance.OfType<SerialNumber>().ToList();

                            // Reset for each serial below, so one serial's match does not carry
                            // over to the next.
                            bool isExisting = false;

                            // A zero or negative received quantity skips both the count and
                            // membership checks for received serials; the damaged and variance
                            // blocks below follow the same rule.
                            if (IBTLine.QuantityReceived > 0)
                            {
                                if (received.Count.Equals(0) || !received.Count.Equals((int)IBTLine.QuantityReceived))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) received on line number '{0}'. Quantity Received: {1} ; Serial(s) Received: {2}",
                                        line, IBTLine.QuantityReceived, received.Count);

                                foreach (SerialNumber serial in received)
                                {
                                    isExisting = false;
                                    foreach (SerialNumber serialExisting in issued)
                                        if (serial.ID.Equals(serialExisting.ID))
                                        {    
                                            isExisting = true;
                                            break;
                                        }
                                    if (!isExisting)
                                        throw new EvolutionException("Received serial number '{0}' not available for selection on line number '{1}'", serial.Code, line);
                                }
                            }

                            if (IBTLine.QuantityDamaged > 0)
                            {    
                                if (damaged.Count.Equals(0) || !damaged.Count.Equals((int)IBTLine.QuantityDamaged))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) damaged on line number '{0}'. Quantity Damaged: {1} ; Serial(s) Damaged: {2}",
                                        line, IBTLine.QuantityDamaged, damaged.Count);

                                foreach (SerialNumber serial in damaged)
                                {
                                    isExisting = false;
                                    foreach (SerialNumber serialExisting in issued)
                                        if (serial.ID.Equals(serialExisting.ID))
                                        {
                                            isExisting = true;
                                            break;
                                        }
                                    if (!isExisting)
                                        throw new EvolutionException("Damaged serial number '{0}' not available for selection on line number '{1}'", serial.Code, line);
                                }
                            }

                            if (IBTLine.QuantityVariance > 0)
                            {
                                if (variance.Count.Equals(0) || !variance.Count.Equals((int)IBTLine.QuantityVariance))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) variance on line number '{0}'. Quantity Variance: {1} ; Serial(s) Variance: {2}",
                                        line, IBTLine.QuantityVariance, variance.Count);

                                foreach (SerialNumber serial in variance)
                                {
                                    isExisting = false;
                                    foreach (SerialNumber serialExisting in issued)
                                        if (serial.ID.Equals(serialExisting.ID))
                                        {
                                            isExisting = true;
                                            break;
                                        }
                                    if (!isExisting)
                                        throw new EvolutionException("Varianced serial number '{0}' not available for selection on line number '{1}'", serial.Code, line);
                                }
                            }
                        }
                        line++;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
