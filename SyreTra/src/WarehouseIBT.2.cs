/*
 * Models an inter-branch stock transfer batch between two warehouses and moves it through a
 * sequence of statuses: unprocessed, issued, in transit, acknowledged and completed. A
 * DBInterBranchTransfer record holds the persisted header fields, and a line collection holds the
 * items. IssueStock and ReceiveStock each wrap a private On* step in a database transaction, and
 * Complete calls ReceiveStock. Each step sets the in-memory ProcessAction, moves Status and Action
 * through BaseAction, runs Validate for that action, processes the lines, and writes the header
 * with Insert or Update. Steps run earlier steps first when needed: shipping a new batch first
 * issues and saves it, and receiving an in-transit batch first acknowledges it. A static
 * Prevalidation path loads a batch by number and runs the same line checks without writing the
 * header.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// One transfer batch as a branched record. ID and LongID both read the same record key, and
    /// the branch is read and written on the record through getBranchID and setBranchID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WarehouseIBT : BranchedRecordBase
	{
		#region --- Members ---
		
        public bool IsLoading { get; internal set; }

		/// <summary>
		/// Cached related objects. Each getter loads from the record's ID the first time it is read
		/// while the cache is null and the ID is positive. Each setter keeps the cache and the ID
		/// in step, storing 0 for null.
		/// </summary>
		private Warehouse				    warehouseFrom;
		private Warehouse				    warehouseTo;
		private WarehouseIBTLineCollection  detail;
        private TransactionCode             ibtTransCode;
        private Project                     project;
        private Agent                       agentIssue, agentReceive;
		
		/// <summary>
		/// Held only in memory, not on the record. ProcessAction is the step currently running and
		/// picks the Validate branch. InitialAction keeps the step the session started with
		/// (receiving always overwrites it), and once it is not None, Validate demands at least one
		/// line.
		/// </summary>
		private int		processAction, initAction;
        /// <summary>
        /// New for a batch built by the parameterless constructor, Existing for one loaded by ID.
        /// Shipping a New batch issues it first, while acknowledge and receive refuse anything but
        /// Existing.
        /// </summary>
        private IBTType ibtType;
        private ModuleID modID;
					
		/// <summary>
		/// The database row behind this object. Most properties read and write its fields directly,
		/// so changes stay in memory until a step calls Insert or Update.
		/// </summary>
		internal DBInterBranchTransfer		record = new DBInterBranchTransfer();

		/// <summary>
		/// IBT numbering settings, read once when the object is constructed. Validate uses them to
		/// generate batch and delivery-note numbers.
		/// </summary>
		readonly DBWhDefaults defs = Defaults.IBTDefaults;

        private const string REQ_BASE = "NextWHIBTReqNo";
        /// <summary>
        /// Keys passed to ReferenceManager.Generate for the batch number and the delivery-note
        /// number respectively.
        /// </summary>
        private const string CODE_BASE = "NextWHIBTNo";
        private const string DEL_BASE = "NextWHIBTDelNote";


		#endregion
		
		#region --- Constructors ---
		
		/// <summary>
		/// Initialise throws before the line collection is created when the branch has no default
		/// in-transit, variance or damaged warehouse.
		/// </summary>
		public WarehouseIBT()
        {
            Initialise();
            detail = new WarehouseIBTLineCollection(this);
        }
		
		/// <summary>
		/// The checkout check runs before the record is read. A batch whose stored status is
		/// Completed is rejected, so a finished transfer can never be reopened through this
		/// constructor.
		/// </summary>
		public WarehouseIBT(int id)
		{     
			ValidateCheckOut(id);

            record.Get(id);

            if (Status == IBTStatus.Completed)
                throw new EvolutionException("Completed inter-branch transfer '{0}' cannot be loaded", Number);

            detail = new WarehouseIBTLineCollection(this);

            IBTType = IBTType.Existing;
            ModID = ModuleID.WIBTI;
		}
		
		/// <summary>
		/// Resolves the batch number to an ID with FindByCode and then loads it through the ID
		/// constructor.
		/// </summary>
		public WarehouseIBT(string code) : this(FindByCode(code))
		{
		}
		
		#endregion
		#region --- Overrides ---

		public override string ToString()
		{
			// Falls back to '(Unknown)' when Number is null or empty; for this class a new
			// unnumbered batch prints 'WarehouseIBT : (Unknown)'.
			return string.Format("{0} : {1}", GetType().Name, string.IsNullOrEmpty(Number) == false ? Number : "(Unknown)");
		}
		
		#endregion

		#region --- Properties ---

		public override int ID
		{
			get { return record.IDWhseIBT; }
		}

        public override long LongID
        {
            get { return record.IDWhseIBT; }
        }

		public string Number
		{
			get { return record.cIBTNumber; }
			// Validate may also fill this when auto-numbering applies to an unsaved batch.
			set { record.cIBTNumber = value; }
		}

		public string Description
		{
			get { return record.cIBTDescription; }
			set { record.cIBTDescription = value; }
		}

		public Warehouse WarehouseFrom
		{
			get 
            { 
                // Lazy load: only a positive stored ID triggers a lookup, so an ID of 0 yields
                // null. The loaded object stays cached until the setter replaces it. WarehouseTo,
                // Project and the two agents follow the same pattern.
                if (warehouseFrom == null && record.iWhseIDFrom > 0)
					warehouseFrom = new Warehouse(record.iWhseIDFrom);

				return warehouseFrom; 
			}
			set 
            { 
                RejectUnsaved(value);

                if (value == null)
                    record.iWhseIDFrom = 0;
                else
                    record.iWhseIDFrom = value.ID;

				warehouseFrom = value; 
			}
		}

		public Warehouse WarehouseTo
		{
			get 
            { 
                if (warehouseTo == null && record.iWhseIDTo > 0)
					warehouseTo = new Warehouse(record.iWhseIDTo);

				return warehouseTo; 
			}

			set 
            { 
                RejectUnsaved(value);

                if (value == null)
                    record.iWhseIDTo = 0;
                else
                    record.iWhseIDTo = value.ID;

				warehouseTo = value; 
			}
		}

        public TransactionCode IBTTransCode
        {
            get
            {
                // Comes from the branch warehouse defaults rather than from this batch's record. A
                // default ID of 0 leaves it null.
                if (ibtTransCode == null && Defaults.WHDefaults.iIBTTrCodeID > 0)
                    ibtTransCode = new TransactionCode(Defaults.WHDefaults.iIBTTrCodeID);

                return ibtTransCode;
            }
        }

        /// <summary>
        /// Initialise fills these three IDs from the warehouse defaults, and only code inside the
        /// assembly can change them afterwards.
        /// </summary>
        public int InTransitWarehouseID
        {
            get { return record.iWhseIDIntransit; }
            internal set { record.iWhseIDIntransit = value; }
        }

        public int VarianceWarehouseID
        {
            get { return record.iWhseIDVariance; }
            internal set { record.iWhseIDVariance = value; }
        }

        public int DamagedWarehouseID
        {
            get { return record.iWhseIDDamaged; }
            internal set { record.iWhseIDDamaged = value; }
        }

        public IBTStatus Status
        {
            // Stored on the record as an int. BaseAction is the only code in this class that moves
            // it, and the loading constructor refuses a stored Completed.
            get { return (IBTStatus)record.iIBTStatus; }
            internal set
            {
                if (record.iIBTStatus == (int)value)
                    return;

                record.iIBTStatus = (int)value;
            }
        }

        public IBTAction Action
        {
            // Also stored as an int. BaseAction stores a value that can differ from the step name:
            // Issue stores ShipStock, ShipStock stores IssueAndShip, and receiving finally writes
            // Completed.
            get { return (IBTAction)record.iIBTAction; }
            internal set
            {
                if (record.iIBTAction == (int)value) 
                    return;

                record.iIBTAction = (int)value;
            }
        }

        public IBTAction ProcessAction
        {
            get { return (IBTAction)processAction; }
            internal set
            {
                if (processAction == (int)value) 
                    return;

                processAction = (int)value;
            }
        }

        public IBTAction InitialAction
        {
            get { return (IBTAction)initAction; }
            internal set
            {
                if (initAction == (int)value) 
                    return;

                initAction = (int)value;
            }
        }

        public IBTType IBTType
        {
            get { return ibtType; }
            internal set
            {
                if (ibtType == value) 
                    return;

                ibtType = value;
            }
        }

        public string DeliveryNoteNumber
        {
            get { return record.cDelNoteNumber; }
            set { record.cDelNoteNumber = value; }
        }

        public Project Project
        {
            get 
            {
                if (project == null && record.iProjectID > 0)
                    project = new Project(record.iProjectID);

                return project; 
            }
            set 
            {
                RejectUnsaved(value); 

                if (value == null)
                    record.iProjectID = 0;
                else
                    record.iProjectID = value.ID;

                project = value; 
            }
        }

		public DateTime IssuedDate
		{
			get { return record.dDateIssued; }
			// Only the date part is kept, so a value with a time of day is stored as midnight of
			// that day. ReceivedDate does the same.
			set { record.dDateIssued = value.Date;}
		}

		public DateTime ReceivedDate
		{
			get { return record.dDateReceived; }
			set { record.dDateReceived = value.Date; }
		}

        public DateTime ActionIssueStockDate
        {
            // Validate sets the four action timestamps with DateTime.Now, keeping the time of day.
            // Receiving sets both the acknowledge and the receive stamps.
            get { return record.dActionIssueStock; }
            internal set { record.dActionIssueStock = value; }
        }

        public DateTime ActionShipStockDate
        {
            get { return record.dActionShipStock; }
            internal set { record.dActionShipStock = value; }
        }

        public DateTime ActionAcknowledgeStockDate
        {
            get { return record.dActionAckStock; }
            internal set { record.dActionAckStock = value; }
        }

        public DateTime ActionReceiveStockDate
        {
            get { return record.dActionRecieveStock; }
            internal set { record.dActionRecieveStock = value; }
        }

        /// <summary>
        /// Set from Defaults.Audit after the lines are processed: the issued number during
        /// shipping, the received number during acknowledge and receive.
        /// </summary>
        public string AuditNumberIssued
        {
            get { return record.cAuditNumberIssued; }
            internal set { record.cAuditNumberIssued = value; }
        }

        public string AuditNumberReceived
        {
            get { return record.cAuditNumberReceived; }
            internal set { record.cAuditNumberReceived = value; }
        }

        public Agent AgentIssue
        {
            get
            {
                if (agentIssue == null && record.iAgentIDIssue > 0)
                    agentIssue = new Agent(record.iAgentIDIssue);

                return agentIssue;
            }
            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iAgentIDIssue = 0;
                else
                    record.iAgentIDIssue = value.ID;

                agentIssue = value;
            }
        }

        public Agent AgentReceive
        {
            get
            {
                if (agentReceive == null && record.iAgentIDReceive > 0)
                    agentReceive = new Agent(record.iAgentIDReceive);

                return agentReceive;
            }
            set
            {
                RejectUnsaved(value);

                if (value == null)
                    record.iAgentIDReceive = 0;
                else
                    record.iAgentIDReceive = value.ID;

                agentReceive = value;
            }
        }

        public string Reference1
        {
            get { return record.cIBTReference1; }
            set { record.cIBTReference1 = value; }
        }

        public string Reference2
        {
            get { return record.cIBTReference2; }
            set { record.cIBTReference2 = value; }
        }

        /// <summary>
        /// Each constructor creates the line collection with this batch as its owner, so it is
        /// never null after construction.
        /// </summary>
        public WarehouseIBTLineCollection Detail
        {
            get { return detail; }
        }

        public ModuleID ModID
        {
            // WIBTI is set on creation and load. Acknowledge and receive switch it to WIBTR before
            // the lines are processed.
            get { return modID; }
            internal set
            {
                if (modID == value)
                    return;

                modID = value;
            }
        }

        public Module Module
        {
            // Always Inventory, whatever the batch state.
            get { return Module.Inventory; }
        }

		#endregion

		#region --- Events ---
		#endregion

		#region --- Methods ---

        /// <summary>
        /// Puts a new batch into its starting state. The three default warehouses are checked
        /// before anything is assigned, so a missing default leaves the record untouched. The batch
        /// then starts as UnprocessedIssue with no initial action, type New, and today's date as
        /// the issue date.
        /// </summary>
        internal void Initialise()
        {
            if(Defaults.WHDefaults.iDefInTransitWHID == 0)
                throw new EvolutionException("No default in-transit warehouse specified within warehouse defaults for branch '{0}'", DatabaseContext._ContextBranch);

            if (Defaults.WHDefaults.iDefVarianceWHID == 0)
                throw new EvolutionException("No default variance warehouse specified within warehouse defaults for branch '{0}'", DatabaseContext._ContextBranch);

            if (Defaults.WHDefaults.iDefDamagedWHID == 0)
                throw new EvolutionException("No default damaged goods warehouse specified within warehouse defaults for branch '{0}'", DatabaseContext._ContextBranch);

            record.iWhseIDIntransit = Defaults.WHDefaults.iDefInTransitWHID;
            record.iWhseIDVariance = Defaults.WHDefaults.iDefVarianceWHID;
            record.iWhseIDDamaged = Defaults.WHDefaults.iDefDamagedWHID;
            record.iIBTStatus = (int)IBTStatus.UnprocessedIssue;
            record.cDelNoteNumber = string.Empty;
            record.iAgentIDIssue = record.iAgentIDReceive = 0;

            InitialAction = IBTAction.None;
            IBTType = IBTType.New;
            ModID = ModuleID.WIBTI;
            IssuedDate = DateTime.Now;
        }

        private string CreateIssue()
        {
            try
            {
                // The commit runs only when BeginTran returned true, while any exception rolls
                // back and is rethrown. IssueStock, AcknowledgeShipment and ReceiveStock use the
                // same pattern, which lets CreateIssue run inside OnShipStock and
                // AcknowledgeShipment run inside OnReceiveStock.
                bool transaction = DatabaseContext.BeginTran();
                string actionCode = OnIssue();

                if (transaction)
                    DatabaseContext.CommitTran();

                return actionCode;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Public entry point for shipping. It runs OnShipStock inside a transaction and returns
        /// the record's Reference1 value.
        /// </summary>
        public virtual string IssueStock()
        {
            try
            {
                bool transaction = DatabaseContext.BeginTran();
                string actionCode = OnShipStock();

                if (transaction)
                    DatabaseContext.CommitTran();

                return actionCode;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        private string AcknowledgeShipment()
        {
            try
            {
                bool transaction = DatabaseContext.BeginTran();
                string actionCode = OnAcknowledgeShipment();

                if (transaction)
                    DatabaseContext.CommitTran();

                return actionCode;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Public entry point for receiving. It runs OnReceiveStock inside a transaction, and an
        /// in-transit batch is acknowledged within the same call.
        /// </summary>
        public virtual string ReceiveStock()
        {
            try
            {
                bool transaction = DatabaseContext.BeginTran();
                string actionCode = OnReceiveStock();

                if (transaction)
                    DatabaseContext.CommitTran();

                return actionCode;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

		protected internal override void OnSave()
		{
            // A save keeps any step already recorded as the initial action. BaseAction then sets
            // Status to UnprocessedIssue and Action to Saved, whatever they were before.
            InitialAction = InitialAction != IBTAction.None ? InitialAction : IBTAction.Saved;
            ProcessAction = IBTAction.Saved;

            BaseAction(IBTAction.Saved);
            Validate();

            // An ID of 0 means the row has not been inserted yet. The header row is written before
            // detail.Save stores the lines.
            if (ID == 0)
                record.Insert();
            else
                record.Update();

            detail.Save();
		}

        /// <summary>
        /// Issue the inter-branch transfer.
        /// </summary>
        /// <returns>A reference number returned from the stock transaction</returns>
        private string OnIssue()
        {
            // For a New batch the full save path runs first, storing the header and lines. The
            // header is then rewritten with status StockIssued. Validate has no branch for
            // ProcessAction Issue, so only the line, description and number checks apply. The
            // value returned is the record's Reference1 field.
            InitialAction = InitialAction != IBTAction.None ? InitialAction : IBTAction.Issue;

            if (IBTType == IBTType.New)
                Save();

            ProcessAction = IBTAction.Issue;
            BaseAction(IBTAction.Issue);
            Validate();

            string reference = string.Empty;

            try
            {
                reference = record.cIBTReference1;

                if (ID == 0)
                    record.Insert();
                else
                    record.Update();

                detail.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return reference;
        }

		/// <summary>
		/// Ship stock from the "from" warehouse to the in-transit warehouse.
		/// </summary>
		/// <returns>A reference number returned from the stock transaction</returns>
        private string OnShipStock()
		{
            // Shipping is allowed straight from UnprocessedIssue as well as from StockIssued. A
            // New batch first runs CreateIssue, which saves and issues it in a nested transaction.
            if (Status != IBTStatus.UnprocessedIssue && Status != IBTStatus.StockIssued)
                throw new EvolutionException("Stock can only be shipped from an inter-branch transfer with status: '{0}' or '{1}'", Utils.CharStrIns(" ", "Unprocessed", IBTStatus.UnprocessedIssue.ToString()), Utils.CharStrIns(" ", "Stock", IBTStatus.StockIssued.ToString()));

            InitialAction = InitialAction != IBTAction.None ? InitialAction : IBTAction.ShipStock;

            if (IBTType == IBTType.New)
                CreateIssue();

            ProcessAction = IBTAction.ShipStock;
            // Status becomes InTransit before Validate and before the lines are processed. For
            // ShipStock, Validate rejects any line with a zero issued quantity, fills an empty
            // delivery-note number when auto-numbering is on, and stamps the issue and ship dates.
            BaseAction(IBTAction.ShipStock);
            Validate();

            string reference = string.Empty;

			try
			{
                reference = record.cIBTReference1;

                detail.Process();
                // The issue audit number is taken after the lines are processed and is written
                // with the header update below.
                AuditNumberIssued = Defaults.Audit;

                if (ID == 0)
                    record.Insert();
                else
                    record.Update();
 
			}
            catch (Exception ex)
			{
                throw ex;
			}

			return reference;
		}

        /// <summary>
        /// Acknowledge a stock shipment.
        /// </summary>
        /// <returns>The reference number used in the stock transaction</returns>
        private string OnAcknowledgeShipment()
        {
            if (IBTType != IBTType.Existing)
                throw new EvolutionException("Stock can only be acknowledged from an existing inter-branch transfer.");

            if (Status != IBTStatus.InTransit)
                throw new EvolutionException("Stock can only be acknowledged from an inter-branch transfer with status: '{0}'", Utils.CharStrIns(" ", "In-Transit", IBTStatus.InTransit.ToString()));

            // Keeps ReceiveStock as the initial action when this runs from OnReceiveStock, which
            // sets it first. Any other value is replaced by Acknowledge.
            InitialAction = InitialAction != IBTAction.ReceiveStock ? IBTAction.Acknowledge : InitialAction;
            ProcessAction = IBTAction.Acknowledge;
            // Unlike shipping, Validate runs while Status is still InTransit, and BaseAction moves
            // it to StockAcknowledged afterwards.
            Validate();
            BaseAction(IBTAction.Acknowledge);
            
            ModID = ModuleID.WIBTR;

            string reference = string.Empty;

            try
            {
                reference = record.cIBTReference1;

                detail.Process();
                AuditNumberReceived = Defaults.Audit;

                if (ID == 0)
                    record.Insert();
                else
                    record.Update();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return reference;
        }

        /// <summary>
        /// Receive stock at the "to" warehouse.
        /// </summary>
        /// <returns>A reference number returned from the stock transaction</returns>
        private string OnReceiveStock()
        {
            // Set before the type check, so the in-memory value changes even when the call throws,
            // and so the nested acknowledge keeps it.
            InitialAction = IBTAction.ReceiveStock;

            if (IBTType != IBTType.Existing)
                throw new EvolutionException("Stock can only be received from an existing inter-branch transfer.");

            // An in-transit batch is acknowledged first, through its own transaction wrapper.
            // After that only StockAcknowledged may continue, so any other status fails at the
            // next check.
            if (Status == IBTStatus.InTransit)
                AcknowledgeShipment();

            if (Status != IBTStatus.StockAcknowledged)
                throw new EvolutionException("Stock can only be received from an inter-branch transfer with status: '{0}' or '{1}'", "Acknowledged", IBTStatus.InTransit.ToString());

            ProcessAction = IBTAction.ReceiveStock;
            // Validate rejects the first line whose outstanding quantity is not zero, then
            // BaseAction sets Status to Completed before the lines are processed.
            Validate();
            BaseAction(IBTAction.ReceiveStock);

            ModID = ModuleID.WIBTR;

            string reference = string.Empty;

            try
            {
                reference = record.cIBTReference1;

                detail.Process();
                // BaseAction set Action to ReceiveStock; here it is overwritten with Completed
                // before the header is written.
                Action = IBTAction.Completed;
                ReceivedDate = DateTime.Now;
                AuditNumberReceived = Defaults.Audit;

                 if (ID == 0)
                    record.Insert();
                else
                    record.Update();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return reference;
        }

        public string Complete()
        {
            // Copies each line's outstanding quantity into its received quantity and then
            // receives, as a shortcut for receiving everything still open.
            SetFullQtyReceived();
            return ReceiveStock();
        }

        private void SetFullQtyReceived()
        {
            foreach (WarehouseIBTLine line in Detail)
            {
                line.QuantityReceived = line.QuantityOutstanding;
            }
        }

        internal void ValidateCheckOut(int id)
        {
            // A true result stops the load. The message names the holder by joining the key and
            // value of the returned pair with a backslash.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> netRecordAgent = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string netAgent = netRecordAgent.Key + "\\" + netRecordAgent.Value;

                throw new EvolutionException("Inter-branch transfer batch is already checked out to '{0}'", netAgent);
            }
        }

        protected internal override void OnDelete()
		{
			// Transfer batches cannot be deleted through this class.
			throw new NotSupportedException();
		}
		
        /// <summary>
        /// Unlike FindByCode, the criteria text is passed to the lookup as given.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBInterBranchTransfer.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Single quotes are doubled before the code is embedded in the filter, and null is
            // treated as empty; for example A'B becomes cIBTNumber = 'A''B'. Prevalidation treats
            // a result of -1 as not found.
            return DBInterBranchTransfer.GetID(string.Format("cIBTNumber = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        public static DataTable List(string criteria)
        {
            // Sorts by batch number by default.
            return List(criteria, "cIBTNumber");
        }

        public static DataTable List(string criteria, string sortOrder)
        {
            return DBInterBranchTransfer.List(string.Empty, criteria, sortOrder);
        }

        public static DataTable ListByStatus(IBTStatus status)
        {
            // Filters on the stored integer value of the status.
            return List(string.Format("iIBTStatus = {0}", (int)status));
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            // The branch lives on the record, so it is persisted with the next Insert or Update.
            record.BranchID = value;
        }

        internal void Validate()
        {
            // The line requirement applies only once an initial action is recorded. Every step in
            // this class sets one before validating, so in practice each step needs at least one
            // line.
            if (InitialAction != IBTAction.None)
                RejectEmpty(Detail, "An inter-branch transfer batch requires a batch line.");

            // Auto-numbering runs only for an unsaved batch whose Number is exactly string.Empty
            // and only when the defaults enable it. The generated value uses the configured prefix
            // and pad length.
            if (!IsSaved && Number == string.Empty && defs.bIBTNumAutoNum)
                Number = ReferenceManager.Generate(CODE_BASE, defs.cIBTNumPrefix, defs.iIBTNumPadLength);
            
            RejectEmpty(Description, "An inter-branch transfer batch requires a description.");
            RejectEmpty(Number, "An inter-branch transfer batch requires a batch number.");
        
            // Each branch matches one ProcessAction. Issue, and any value without a case, gets no
            // extra checks.
            switch (ProcessAction)
            {
                case IBTAction.Saved:
                    ValidSerialNumbersIssued();
                    break;

                case IBTAction.ShipStock:
                    int lineNumber;

                    if (!ValidLineQuantity(out lineNumber))
                        throw new EvolutionException("No Issue Quantity has been entered on line number '{0}'", lineNumber);

                    // The delivery-note number is generated only for a batch that is already
                    // saved, only when its current value is exactly empty, and only when the
                    // defaults enable it.
                    if (IsSaved && defs.bIBTDelNoteAutoNum && DeliveryNoteNumber == string.Empty)
                        DeliveryNoteNumber = ReferenceManager.Generate(DEL_BASE, defs.cIBTDelNotePrefix, defs.iIBTDelNotePadLength);

                    ActionIssueStockDate = ActionShipStockDate = DateTime.Now;

                    ValidSerialNumbersIssued();
                    break;

                case IBTAction.Acknowledge:
                    ActionAcknowledgeStockDate = DateTime.Now;

                    ValidSerialNumbersReceived();
                    break;

                case IBTAction.ReceiveStock:
                    // Reuses ValidLineQuantity, which under ReceiveStock reports the first line
                    // with a nonzero outstanding quantity.
                    if (!ValidLineQuantity(out lineNumber))
                        throw new EvolutionException("Outstanding quantity is not zero on line number '{0}'", lineNumber);

                    ActionAcknowledgeStockDate = ActionReceiveStockDate = DateTime.Now;

                    ValidSerialNumbersReceived();
                    break;
            }
        }

        /// <summary>
        /// Maps a step to the status and action values stored on the record; values without a case
        /// leave both unchanged. For example, ShipStock gives Status InTransit and Action
        /// IssueAndShip.
        /// </summary>
        private void BaseAction(IBTAction ibtAction)
        {
            switch (ibtAction)
            {
                default : break;

                case IBTAction.Saved:
                    Status = IBTStatus.UnprocessedIssue;
                    Action = IBTAction.Saved;
                    break;

                case IBTAction.Issue:
                    Status = IBTStatus.StockIssued;
                    Action = IBTAction.ShipStock;
                    break;

                case IBTAction.ShipStock:
                    Status = IBTStatus.InTransit;
                    Action = IBTAction.IssueAndShip;
                    break;

                case IBTAction.Acknowledge:
                    Status = IBTStatus.StockAcknowledged;
                    Action = IBTAction.Acknowledge;
                    break;

                case IBTAction.ReceiveStock:
                    Status = IBTStatus.Completed;
                    Action = IBTAction.ReceiveStock;
                    break;
            }
        }

        /// <summary>
        /// Checks a batch by number for the given action without running the step, returning false
        /// with the reason in ex. Loading goes through the code constructor, so a checked-out or
        /// completed batch fails with that constructor's EvolutionException, which is caught below.
        /// Other exception types propagate.
        /// </summary>
        public static bool Prevalidation(IBTAction action, string ibtNumber, out EvolutionException ex)
        {
            try
            {
                WarehouseIBT ibt;
                
                if (FindByCode(ibtNumber) != -1)
                    ibt = new WarehouseIBT(ibtNumber);
                else
                {
                    ex = new EvolutionException("IBTNumber: '{0}' does not exists.", ibtNumber);
                    return false;
                }

                // Only ShipStock has a status gate here, and it accepts UnprocessedIssue or StockIssued.
                if (action == IBTAction.ShipStock && ibt.Status != IBTStatus.UnprocessedIssue && ibt.Status != IBTStatus.StockIssued)
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. Stock can only be shipped from an inter-branch transfer with status: '{1}' or '{2}'", ibtNumber, Utils.CharStrIns(" ", "Unprocessed", IBTStatus.UnprocessedIssue.ToString()), Utils.CharStrIns(" ", "Stock", IBTStatus.StockIssued.ToString()));
                    return false;
                }


                // BaseAction changes only the in-memory status. For ShipStock it becomes
                // InTransit, which switches on the line-entry and negative-quantity checks below,
                // since both run only for an in-transit batch.
                ibt.BaseAction(action);

                // Only ShipStock sets ProcessAction, so the quantity check below applies the
                // zero-issued rule for shipping. For other actions it uses whatever ProcessAction
                // the loaded object holds.
                if (action == IBTAction.ShipStock)
                    ibt.ProcessAction = action;

                // Checked here because the later line checks loop over Detail and would pass with
                // no lines.
                if (ibt.Detail.Count == 0)
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. No detail line present on the inter-branch tranfer batch", ibtNumber);
                    return false;
                }

                EvolutionException innerException = null;
                int lineNumber;

                if (!ibt.ValidateLineEntry(out lineNumber, out innerException))
                {
                    // The line check's own message is wrapped with the batch number and the
                    // failing line number.
                    ex = new EvolutionException("IBTNumber: '{0}'. {1} Line number: '{2}'", ibtNumber, innerException.Message, lineNumber);
                    return false;
                }

                if (!ibt.ValidLineQuantity(out lineNumber))
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. No Issue Quantity has been entered on line number '{1}'", ibtNumber, lineNumber);
                    return false;
                }

                if (!ibt.ValidateNegativeQuantity(out lineNumber))
                {
                    ex = new EvolutionException("IBTNumber: '{0}'. Negative inventory quantity will be processed on line number '{1}'", ibtNumber, lineNumber);
                    return false;
                }
                
                ex = null;
                return true;
            }
            
            catch (EvolutionException prob)
            {
                ex = prob;
                return false;
            }
        }

        /// <summary>
        /// Line numbers are 1-based positions in Detail, and the first offending line is reported.
        /// For example, while shipping, lines with issued quantities 5, 0 and 2 return false with
        /// lineNumber 2. Under any other ProcessAction every line passes and lineNumber is 0.
        /// </summary>
        private bool ValidLineQuantity(out int lineNumber)
        {
            int count = 1;

            foreach (WarehouseIBTLine line in Detail)
            {
                if ((ProcessAction == IBTAction.ShipStock && line.QuantityIssued == 0) ||
                    (ProcessAction == IBTAction.ReceiveStock && line.QuantityOutstanding != 0))
                {
                    lineNumber = count;
                    return false;
                }

                count++;
            }

            lineNumber = 0;
            return true;
        }

        private bool ValidateNegativeQuantity(out int lineNumber)
        {
            int count = 1;

            if (Status == IBTStatus.InTransit && !Defaults.Inventory.AllowNegativeQty)
            {
                foreach (WarehouseIBTLine line in Detail)
                {
                    double availableQty = WarehouseIBTLine.availableQty(line.InventoryItem, WarehouseFrom, line.Lot);

                    if (line.QuantityIssued > availableQty)
                    {
                        lineNumber = count;
                        return false;
                    }

                    count++;
                }
            }

            lineNumber = 0;
            return true;
        }

        private bool ValidateLineEntry(out int lineNumber, out EvolutionException exception)
        {
            int count = 1;

            // Only an in-transit batch is checked. The warehouse tests do not depend on the line
            // but sit inside the loop, so with no lines they never run, and when they fail the
            // reported line is 1. Warehouses are compared by Code.
            if (Status == IBTStatus.InTransit)
            {
                foreach (WarehouseIBTLine line in Detail)
                {
                    if (line.InventoryItem == null)
                    {
                        exception = new EvolutionException("Inter-branch transfer's inventory item is not set.");
                        lineNumber = count;
                        return false;
                    }

                    if (WarehouseFrom == null)
                    {
                        exception = new EvolutionException("The \"from\" warehouse is not set.");
                        lineNumber = count;
                        return false;
                    }

                    if (WarehouseTo == null)
                    {
                        exception = new EvolutionException("The \"to\" warehouse is not set.");
                        lineNumber = count;
                        return false;
                    }

                    if (WarehouseFrom.Code == WarehouseTo.Code)
                    {
                        exception = new EvolutionException("You cannot transfer to and from the same warehouse.");
                        lineNumber = count;
                        return false;
                    }

                    count++;
                }
            }

            exception = null;
            lineNumber = 0;
            return true;
        }

        private void ValidSerialNumbersIssued()
        {
            int count = 1;

            // Applies only while saving or shipping. For a serial-tracked line with a positive
            // issued quantity, the serial count must equal the quantity truncated to int: 3 issued
            // needs exactly 3 serials, and 0.5 issued always fails. Line numbers count every line,
            // tracked or not.
            switch (ProcessAction)
            {
                case IBTAction.Saved:
                case IBTAction.ShipStock:
                    foreach (WarehouseIBTLine line in Detail)
                    {
                        if (line.InventoryItem.IsSerialTracked)
                        {
                            List<SerialNumber> issuedSerialNumbers = line.SerialNumbersIssued.OfType<SerialNumber>().ToList();

                            if (line.QuantityIssued > 0 )
                            {
                                if (issuedSerialNumbers.Count.Equals(0) || !issuedSerialNumbers.Count.Equals((int)line.QuantityIssued))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) issued on line number '{0}'. Quantity Issued: {1} ; Serial(s) Issued: {2}", count, line.QuantityIssued, issuedSerialNumbers.Count);
                            }
                        }

                        count++;
                    }
                    break;
            }
        }

        private void ValidSerialNumbersReceived()
        {
            int count = 1;

            // Applies while acknowledging or receiving. For a serial-tracked line, each of the
            // received, damaged and variance quantities that is positive must match the count of
            // its serial list. Every serial in that list must also appear, by ID, among the line's
            // issued serials.
            switch (ProcessAction)
            {
                case IBTAction.Acknowledge:
                case IBTAction.ReceiveStock:
                    foreach (WarehouseIBTLine line in Detail)
                    {
                        if (line.InventoryItem.IsSerialTracked)
                        {
                            // The issued serials are the set from which the received, damaged and
                            // variance serials must be drawn.
                            List<SerialNumber> issuedSerialNumbers = line.SerialNumbersIssued.OfType<SerialNumber>().ToList();
                            List<SerialNumber> receivedSerialNumbers = line.SerialNumbersReceived.OfType<SerialNumber>().ToList();
                            List<SerialNumber> damagedSerialNumbers = line.SerialNumbersDamaged.OfType<SerialNumber>().ToList();
                            List<SerialNumber> varianceSerialNumbers = line.SerialNumbersVariance.OfType<SerialNumber>().ToList();
                            bool foundb4;

                            if (line.QuantityReceived > 0)
                            {
                                if (receivedSerialNumbers.Count.Equals(0) || !receivedSerialNumbers.Count.Equals((int)line.QuantityReceived))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) received on line number '{0}'. Quantity Received: {1} ; Serial(s) Received: {2}", count, line.QuantityReceived, receivedSerialNumbers.Count);

                                // Linear search for each serial. With 4 received and 4 issued
                                // serials this makes at most 16 ID comparisons, and a received
                                // serial missing from the issued list stops validation, with its
                                // code in the message.
                                foreach (var rsNumber in receivedSerialNumbers)
                                {
                                    foundb4 = false;
                                    foreach (var isNumber in issuedSerialNumbers)
                                    {
                                        if (rsNumber.ID.Equals(isNumber.ID))
                                        {
                                            foundb4 = true;
                                            break;
                                        }
                                    }

                                    if (!foundb4)
                                        throw new EvolutionException("Received serial number '{0}' not available for selection on line number '{1}'", rsNumber.Code, count);
                                }
                            }

                            // Damaged serials follow the same count and issued-membership rules as
                            // received serials.
                            if (line.QuantityDamaged > 0)
                            {
                                if (damagedSerialNumbers.Count.Equals(0) || !damagedSerialNumbers.Count.Equals((int)line.QuantityDamaged))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) damaged on line number '{0}'. Quantity Damaged: {1} ; Serial(s) Damaged: {2}", count, line.QuantityDamaged, damagedSerialNumbers.Count);

                                foreach (var dsNumber in damagedSerialNumbers)
                                {
                                    foundb4 = false;
                                    foreach (var isNumber in issuedSerialNumbers)
                                    {
                                        if (dsNumber.ID.Equals(isNumber.ID))
                                        {
                                            foundb4 = true;
                                            break;
                                        }
                                    }

                                    if (!foundb4)
                                        throw new EvolutionException("Damaged serial number '{0}' not available for selection on line number '{1}'", dsNumber.Code, count);
                                }
                            }

                            // Variance serials follow the same rules as well.
                            if (line.QuantityVariance > 0)
                            {
                                if (varianceSerialNumbers.Count.Equals(0) || !varianceSerialNumbers.Count.Equals((int)line.QuantityVariance))
                                    throw new EvolutionException("Incorrect quantity of serial number(s) variance on line number '{0}'. Quantity Variance: {1} ; Serial(s) Variance: {2}", count, line.QuantityVariance, varianceSerialNumbers.Count);

                                foreach (var vsNumber in varianceSerialNumbers)
                                {
                                    foundb4 = false;
                                    foreach (var isNumber in issuedSerialNumbers)
                                    {
                                        if (vsNumber.ID.Equals(isNumber.ID))
                                        {
                                            foundb4 = true;
                                            break;
                                        }
                                    }

                                    if (!foundb4)
                                        throw new EvolutionException("Varianced serial number '{0}' not available for selection on line number '{1}'", vsNumber.Code, count);
                                }

                            }
                        }

                        count++;
                    }
                    break;
            }
        }
		#endregion
	}
}
