/*
 * Represents one support incident backed by a DBIncidents row. Related records such as customer,
 * contract, agent and escalation group are loaded lazily, and when assigned they are checked for
 * being saved and for branch compatibility. Work on an incident is recorded by taking an
 * IncidentLogEntry from NewAction, filling it in and passing it to Post, which runs OnPost inside
 * a transaction. OnPost sets status, proxy and acknowledgement flags, picks the log action, may
 * create a notification, reassigns the incident to the log's new agent and inserts or updates the
 * row. It then saves the extra creation log, the log itself and the notification, in that order.
 * Static List overloads add status and branch filters.
 */
namespace SyreTra
{
	using System;
	using System.Runtime.InteropServices;
	using System.Data;
	using e = SyreTra;
    using SyreTra.Internal.Extensions;

	/// <summary>
	/// Represents an Incident (or Ticket) that is owned by a <see cref="SyreTra.Customer">Customer</see>
	/// or <see cref="SyreTra.Supplier">Supplier</see>.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Incident 
	{
		/// <summary>
		/// Summary information of the Status of an Incident.
		/// </summary>
		public enum IncidentStatus
		{
			/// <summary>
			/// Stored as iIncidentStatusID; List with activeOnly treats the values 1 and 2 as the
			/// active set.
			/// </summary>
			NotStarted = 1,
			InProgress = 2,
			Complete   = 3
		}
		#region private members

		/// <summary>
		/// Backing row; idIncidents 0 means the incident is not inserted yet, and OnPost uses this
		/// to choose the creation path and Insert.
		/// </summary>
		private e.Internal.Database.DBIncidents record = new e.Internal.Database.DBIncidents();
		/// <summary>
		/// Each related object below is cached after its first load and reset to null when the
		/// matching ID property changes.
		/// </summary>
		private e.Customer customer;
		private e.Supplier supplier;
		private e.Person person;
		private e.Prospect prospect;
		private e.JobCard jobCard;
		private e.Opportunity opportunity;
		private e.Contract contract;
		private e.Agent agent;
		private e.IncidentType incidentType;
		private e.IncidentCategory category;
		private e.Project project;
		private e.EscalationGroup escalationGroup;
		private e.Priority priority;
		private e.InventoryItem stockItem;
		private e.Branch branch;
		
		#endregion
		#region constructors

		public Incident() 
		{
            // A new incident starts due one day from now, with the priority flagged as default and
            // with the current context branch.
            record.iClassID = 1;
			DueBy = DateTime.Now.AddDays(1);
			record.iPriorityID = e.Priority.Find("bDefault = 1");
			branch = DatabaseContext._ContextBranch;
		}


		public Incident(int id) 
		{
			record.Get(id);
		}

	
		public Incident(string reference)
		{
			// The reference is escaped with SqlEscape; a missing reference (-1) raises an error
			// instead of yielding an empty incident.
			int id = e.Internal.Database.DBIncidents.GetID(Utils.SqlEscape("cOurRef = '{0}'", reference));
			if (id == -1) throw new e.EvolutionException(string.Format("Incident '{0}' not found", reference));

			record.Get(id);
		}

		private void validateIncidentBranchRelation(e.BranchedRecordBase association)
		{
			// When the context branch is global, the associated record is checked with
			// ValidateBranchIsLocal; otherwise it is checked against this incident's own branch.
			if (DatabaseContext._ContextBranch.IsGlobal)
				BranchedRecordBase.ValidateBranchIsLocal(association);
			else
				BranchedRecordBase.ValidateBranchRelation(Branch, GetType().Name, association);
		}

		public e.Branch Branch
		{
			get
			{
				// Loaded incidents take their branch from BranchID, where 0 maps to the global
				// branch; new incidents already have it from the constructor.
				if (branch == null) // probably not necessary, sitll added 'just in case'
					if (record.BranchID == 0)
						branch = SyreTra.Branch.Global;
					else
						branch = new Branch(record.BranchID);
				return branch;
			}
		}
	

		#endregion

	#region properties

		/// <summary>
		/// Unique identifier of the Incident.
		/// </summary>
		public int ID { get { return record.idIncidents; } }

		/// <summary>
		/// Status of the incident (see <see cref="SyreTra.Incident.IncidentStatus"></see>).
		/// </summary>
		public IncidentStatus Status
		{
			
			// The raw column is cast straight to the enum, so a value outside 1 to 3 comes back as
			// an unnamed IncidentStatus.
			get { return (IncidentStatus)record.iIncidentStatusID; }
			internal set { record.iIncidentStatusID = (int)value; }
		}

		/// <summary>
		/// The Customer to whom the Incident belongs to.
		/// </summary>
		public e.Customer Customer
		{
			get
			{
				if (customer == null) 
				{
					if (record.iDebtorID > 0) customer = new e.Customer(record.iDebtorID);
				}
				return customer;
			}
			set
			{
				// Assigning the customer already linked does nothing; comparing through the
				// Customer getter may load the current customer first.
				if (object.Equals(value, Customer))
					return;
				if (value == null) record.iDebtorID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iDebtorID = value.ID;
					// A newly linked customer supplies its default incident type only when none is
					// set yet. It is assigned through IncidentTypeID so the type group is
					// refreshed as well.
					if (IncidentTypeID == 0)
						if (value.DefaultIncidentTypeID != 0)
							IncidentTypeID = value.DefaultIncidentTypeID;
				}
				customer = value;
			}
		}

		/// <summary>
		/// The Supplier to whom the Incident relates to.
		/// </summary>
		public e.Supplier Supplier 
		{
			get
			{
				if (supplier == null) 
				{
					if (record.iSupplierID > 0) supplier = new e.Supplier(record.iSupplierID);
				}
				return supplier;
			}
			set
			{
				// Same pattern as Customer, without incident-type defaulting.
				if (object.Equals(value, Supplier))
					return;
				if (value == null) record.iSupplierID = 0;
				else 
				{
					e.RecordBase.RejectUnsaved(value, "The supplier record being assigned has not been saved yet");
					validateIncidentBranchRelation(value);
					record.iSupplierID = value.ID;
				}
				supplier = value;
			}
		}

		/// <summary>
		/// The Prospect to whom the Incident relates to.
		/// </summary>
		public e.Prospect Prospect
		{
			get
			{
				if (prospect == null) 
					if (record.iProspectID > 0) prospect = new e.Prospect(record.iProspectID);
				return prospect;
			}
			set
			{
				// There is no equality short-circuit here, so assigning the same prospect again
				// repeats the saved and branch checks.
				if (value == null) record.iProspectID = 0;
				else 
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iProspectID = value.ID;
				}
				prospect = value;
			}
		}


		/// <summary>
		/// Unique identifier of the Person associated with the Incident.
		/// </summary>
		public int PersonID
		{
			get { return record.iPersonID; }
			set 
			{ 
				// Like the other ID setters, the cached object is cleared only when the ID
				// changes, and the next read of the object property reloads it.
				if (value != record.iPersonID) 
				{ 
					record.iPersonID = value; 
					person = null; 
				}
			}
		}

		/// <summary>
		/// Person associated with the Incident.
		/// </summary>
		public e.Person Person
		{
			get
			{
				if (person == null)
				{
					if (record.iPersonID > 0) person = new e.Person(record.iPersonID);
				}
				return person;
			}
			set
			{
				if (value == null) record.iPersonID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iPersonID = value.ID;
				}
				person = value;
			}
		}

		/// <summary>
		/// Job Card to which the Incident relates to.
		/// </summary>
		public e.JobCard JobCard
		{
			get
			{
				if (jobCard == null) 
					if (record.iJobCostingID > 0) jobCard = new e.JobCard(record.iJobCostingID);
				return jobCard;
			}
			set
			{
				if (value == null) record.iJobCostingID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iJobCostingID = value.ID;
				}
				jobCard = value;
			}
		}

		/// <summary>
		/// Unique identifier of the Job Card to which the Incident relates to.
		/// </summary>
		public int JobCardID
		{
			get { return record.iJobCostingID; }
			set 
			{ 
				if (value != record.iJobCostingID) 
				{ 
					record.iJobCostingID = value; 
					jobCard = null; 
				}
			}
		}

		/// <summary>
		/// The opportunity associated with the Incident.
		/// </summary>
		public e.Opportunity Opportunity
		{
			get
			{
				if (opportunity == null) 
					if (record.iOpportunityID > 0) opportunity = new e.Opportunity(record.iOpportunityID);
				return opportunity;
			}
			set
			{
				if (value == null) record.iOpportunityID = 0;
				else 
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iOpportunityID = value.ID;
				}
				opportunity = value;
			}
		}

		/// <summary>
		/// Unique identifier of the Opportunity associated with the Incident.
		/// </summary>
		public int OpportunityID
		{
			get { return record.iOpportunityID; }
			set 
			{ 
				if (value != record.iOpportunityID) 
				{ 
					record.iOpportunityID = value; 
					opportunity = null; 
				}
			}
		}


		/// <summary>
		/// The Contract associated with the Incident.
		/// </summary>
		public e.Contract Contract
		{
			get
			{
				if (contract == null) 
					if (record.iContractID > 0) contract = new e.Contract(record.iContractID);
				return contract;
			}
			set
			{ 
				if (value == null) record.iContractID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iContractID = value.ID;
				}
				contract = value;
			}
		}

		/// <summary>
		/// Unique identifier of the Contract associated with the Incident.
		/// </summary>
		public int ContractID 
		{
			get { return record.iContractID; }
			set 
			{ 
				if (value != record.iContractID) 
				{ 
					record.iContractID = value; 
					contract = null; 
				}
			}
		}

		/// <summary>
		/// The Stock Item linked to this Incident.
		/// </summary>
		public e.InventoryItem InventoryItem
		{
			get
			{
				if (stockItem == null) 
					if (record.iStockID > 0) stockItem = new e.InventoryItem(record.iStockID);
				return stockItem;
			}
			set
			{
				if (value == null) record.iStockID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iStockID = value.ID;
				}
				stockItem = value;
			}
		}

		/// <summary>
		/// Unique identifier of the Stock Level linked to this Incident.
		/// </summary>
		public int InventoryItemID
		{
			get { return record.iStockID; }
			set 
			{ 
				if (value != record.iStockID) 
				{ 
					record.iStockID = value; 
					stockItem = null; 
				}
			}
		}

		/// <summary>
		/// Unique identifier of the Agent currently assigned to the Incident.
		/// </summary>
		public int CurrentAgentID
		{
			get { return record.iCurrentAgentID; }
			set 
			{ 
				if (value != record.iCurrentAgentID) 
				{ 
					record.iCurrentAgentID = value; 
					agent = null; 
				}
			}
		}

		/// <summary>
		/// The Agent currently assigned to the Incident.
		/// </summary>
		public e.Agent CurrentAgent 
		{
			get 
			{ 
				if (agent == null) 
					if (record.iCurrentAgentID > 0) agent = new e.Agent(record.iCurrentAgentID); 
				return agent; 
			}
		}

		/// <summary>
		/// Internal reference as used in the <see cref="SyreTra.Incident"></see>.
		/// </summary>
		public string Reference
		{
			get { return record.cOurRef; }
			set 
			{
				// Assigning the current value is always allowed; any other change after the
				// incident has been inserted throws.
				if (record.cOurRef == value)
					return;

				if (ID != 0)
					throw new EvolutionException("The reference of a saved incident may not be modified.");
				record.cOurRef = value;
			}
		}

		/// <summary>
		/// Customer's internal reference as used in the <see cref="SyreTra.Incident"></see>.
		/// </summary>
		public string CustomerReference
		{
			get { return record.cYourRef; }
			set { record.cYourRef = value; }
		}

		/// <summary>
		/// Short description of the incident.
		/// </summary>
		public string Outline
		{
			get { return record.cOutline; }
			set { record.cOutline = value;}
		}

		/// <summary>
		/// The date by which an Incident is due to be resolved.
		/// </summary>
		public System.DateTime DueBy
		{
			get { return record.dDueBy; }
			set { record.dDueBy = value; }
		}

		/// <summary>
		/// Date and time that the Incident was created.
		/// </summary>
		public System.DateTime CreatedDate { get { return record.dCreated; } }

		/// <summary>
		/// Date and time of last modification.
		/// </summary>
		public System.DateTime ModifiedDate { get { return record.dLastModified; } }

		public e.Priority Priority
		{
			get
			{
				// A priority ID of 0 means no priority; the constructor seeds it from the default
				// priority.
				if (priority == null) if (record.iPriorityID != 0) priority = new SyreTra.Priority(record.iPriorityID);
				return priority;
			}
			set 
			{ 
				if (value == null) record.iPriorityID = 0;
				else
					record.iPriorityID = value.ID; 
				priority = value; 
			}
		}

		/// <summary>
		/// Unique identifier of the type of Incident.
		/// </summary>
		public int IncidentTypeID
		{
			get { return record.iIncidentTypeID; }
			set 
			{
				// updateIncidentTypeGroup runs even when the ID is unchanged, so the type group is
				// recomputed from IncidentType on every assignment.
				if (record.iIncidentTypeID != value)
				{
					record.iIncidentTypeID = value; 
					incidentType = null; 
				}
				updateIncidentTypeGroup();
			}
		}

		/// <summary>
		/// The Incident Type of the incident. Some methods rely on the Incident's Incident type.
		/// </summary>
		public e.IncidentType IncidentType 
		{
			get
			{
				if (incidentType == null) 
					if (record.iIncidentTypeID != 0) incidentType = new SyreTra.IncidentType(record.iIncidentTypeID);
				return incidentType;
			}
			set 
			{ 
				if (value == null) record.iIncidentTypeID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iIncidentTypeID = value.ID; 
				}
				incidentType = value; 
				// The type group follows the new type; a null type sets the group to 0.
				updateIncidentTypeGroup();
			}
		}

		public int AgentGroupID
		{
			get { return record.iAgentGroupID; }
			// Set only internally, by setAgentEscalationProperties when a new incident is routed.
			internal set { record.iAgentGroupID = value; }
		}

		private void updateIncidentTypeGroup()
		{
			// Copies the type's group ID into the record, loading the IncidentType if needed, so
			// the two columns stay consistent.
			if (IncidentType != null)
				record.iIncidentTypeGroupID = IncidentType.IncidentTypeGroupID;
			else
				record.iIncidentTypeGroupID = 0;
		}

		internal void setAgentEscalationProperties(IncidentLogEntry log)
		{
			// Collects every agent group the log's new agent belongs to into a comma-separated
			// list for an IN clause; for example, groups 3 and 7 give "3,7".
			DataTable agentGroup = e.Internal.Database.DBAgentGroupMembers.List("", string.Format("iAgentID = {0}", log.NewAgent.ID));
			string agentGroupMembers = string.Empty;

			foreach(DataRow agentMember in agentGroup.Rows)
			{
				if (agentGroupMembers != string.Empty) 
					agentGroupMembers += ",";

				agentGroupMembers += Utils.Coalesce(agentMember["iGroupID"], string.Empty);
			}

			// If the agent belongs to no group, AgentGroupID and DueBy keep their previous values.
			if (agentGroupMembers != string.Empty)
			{
				DataTable escalationGroup = e.Internal.Database.DBEscalateGrpMembers.List("", string.Format("iEscalateGrpID = {0} AND iAgentGroupID IN ({1})", this.EscalationGroupID, agentGroupMembers));
				// Only the first matching escalation member is used. Its group becomes the
				// incident's agent group, and DueBy becomes now plus its iEscalateMins: for
				// example, 30 puts the due time 30 minutes ahead. Missing values coalesce to 0,
				// which makes DueBy now.
				if (escalationGroup.Rows.Count > 0) 
				{
					this.AgentGroupID = Convert.ToInt32(Utils.Coalesce(escalationGroup.Rows[0]["iAgentGroupID"], "0"));
					this.DueBy = DateTime.Now.AddMinutes(Convert.ToInt32(Utils.Coalesce(escalationGroup.Rows[0]["iEscalateMins"], "0")));
				}
			}

		}

		internal int FirstAgentInEscalationGroup()
		{
			int firstAgentGroup, firstAgent;
			// Takes the agent group at sequence 1 of this incident's escalation group, then the
			// first member agent of that group. If either lookup finds no row, the result is 0.
			DataTable escalateGroupMembers = e.Internal.Database.DBEscalateGrpMembers.List("", string.Format("iEscalateGrpID = {0} AND iSequence = 1", this.EscalationGroupID));
			if (escalateGroupMembers.Rows.Count > 0)
				firstAgentGroup = Convert.ToInt32(Utils.Coalesce(escalateGroupMembers.Rows[0]["iAgentGroupID"], "0"));
			else
				firstAgentGroup = 0;

			DataTable agentGroupMembers = e.Internal.Database.DBAgentGroupMembers.List("", string.Format("iGroupID = {0}", firstAgentGroup));
			if (agentGroupMembers.Rows.Count > 0)
				firstAgent = Convert.ToInt32(Utils.Coalesce(agentGroupMembers.Rows[0]["iAgentID"], "0"));
			else
				firstAgent = 0;

			return firstAgent;
		}

		/// <summary>
		/// Unique identifier of the category used to classify the incident.
		/// </summary>
		public int CategoryID 
		{
			get { return record.iIncidentCatID; }
			set 
			{ 
				if (record.iIncidentCatID != value) 
				{ 
					record.iIncidentCatID = value; 
					category = null; 
				}
			}
		}

		/// <summary>
		/// The category used to classify the incident.
		/// </summary>
		public e.IncidentCategory Category 
		{
			get 
			{ 
				if (category == null) 
					if (record.iIncidentCatID != 0) category = new IncidentCategory(record.iIncidentCatID); 
				return category; 
			}
			set 
			{ 
				if (value == null) record.iIncidentCatID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iIncidentCatID = value.ID; 
				}
				category = value; 
			}
		}

		/// <summary>
		/// Unique identifier of the project associated with the Incident.
		/// </summary>
		public int ProjectID 
		{
			get { return record.iProjectID; }
			set 
			{ 
				if (record.iProjectID != value) 
				{ 
					project = null; 
					record.iProjectID = value; 
				}
			}
		}

		/// <summary>
		/// Project associated with the Incident.
		/// </summary>
		public e.Project Project
		{
			get 
			{ 
				if (project == null) 
					if (record.iProjectID != 0) project = new e.Project(record.iProjectID); 
				return project; 
			}
			set 
			{ 
				if (value == null) record.iProjectID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iProjectID = value.ID; 
				}
				project = value; 
			}
		}

		/// <summary>
		/// Unique identifier of the escalation group used to escalate the Incident if the
		/// Incident is not attended to in time.
		/// </summary>
		public int EscalationGroupID
		{
			get { return record.iEscalateGrpID; }
			set
			{
				if (record.iEscalateGrpID != value)
				{
					escalationGroup = null;
					record.iEscalateGrpID = value;
				}
			}
		}

		/// <summary>
		/// The escalation group used to escalate the Incident if the
		/// Incident is not attended to in time.
		/// </summary>
		public e.EscalationGroup EscalationGroup
		{
			get
			{
				if (escalationGroup == null) 
						if (record.iEscalateGrpID != 0) escalationGroup = new EscalationGroup(record.iEscalateGrpID); 
				return escalationGroup;
			}
			set 
			{ 
				if (value == null) record.iEscalateGrpID = 0;
				else
				{
					e.RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					record.iEscalateGrpID = value.ID; 
				}
				escalationGroup = value; 
			}
		}

		public bool RequireAcknowledgement 
		{ 
			get { return record.bRequireAck; } 
			set { record.bRequireAck = value; } 
		}


		/// <summary>
		/// Get the User-defined fields associated with this Incident.
		/// </summary>
		public FieldCollection UserFields { get { return record.UserFields; } }


		#endregion

		#region methods

		/// <summary>
		/// An IncidentLogEntry represents either the initial acceptance of a new incident or
		/// processing of subsequent actions against an existing incident.
		/// </summary>
		/// <returns></returns>
		public IncidentLogEntry NewAction()
		{
			// The entry is bound to this incident. For a saved incident it starts with both agents
			// set to the current agent.
			return new IncidentLogEntry(this);
		}

		/// <summary>
		/// Post an action to the Incident. The action represents the 'process' of an incident 
		/// and is referred to as an IncidentLogEntry.
		/// </summary>
		/// <param name="log">Log to post (see <see cref="SyreTra.Incident.NewAction"></see>).</param>
		public void Post(IncidentLogEntry log)
		{
			Post(log, false, false);
		}

		/// <summary>
		/// Post an action to the Incident. The action represents the 'process' of an incident 
		/// and is referred to as an IncidentLogEntry.
		/// </summary>
		/// <param name="log">Log to post (see <see cref="SyreTra.Incident.NewAction"></see>).</param>
		/// <param name="close">Flag to indicate whether the Incident should be closed.</param>
		/// <param name="notify">Flag to indicate whether a notification should be sent to the agent
		/// that the Incident is assigned to.</param>
		public void Post(IncidentLogEntry log, bool close, bool notify)
		{
			try
			{
				// BeginTran reports whether this call opened the transaction, so only the call
				// that opened it commits, and nested posts join the outer transaction.
				bool startedTran = DatabaseContext.BeginTran();
				OnPost(log, close, notify);
				if (startedTran) DatabaseContext.CommitTran();
			}
			catch (Exception ex)
			{
				// Any failure in OnPost rolls back and rethrows to the caller.
				DatabaseContext.RollbackTran();
				throw ex;
			}
		}

		public void OnPost(IncidentLogEntry log, bool close, bool notify)
		{
			// The acting agent falls back to the context's current agent. The target agent must
			// already be set, either explicitly or by the Agent setter's defaulting.
			if (log.Incident == null)
				throw new EvolutionException("The Log entry requires a linked Incident");
			if (log.Agent == null)
			{
				log.Agent = e.DatabaseContext.CurrentAgent;
				if (log.Agent == null)
					throw new EvolutionException("Acting agent not set on log entry");
			}
			if (log.NewAgent == null)
				throw new EvolutionException("Target agent not set on log entry");

			e.IncidentLogNotification notification = null;
			e.IncidentLogEntry incidentCreatedLog = null;

			// A log entry can be posted only once; its ID is assigned by the insert in Save.
			if (log.ID != 0)
				throw new e.EvolutionException("Incident action has already been posted.");
			
			// New incidents get their creation time and start as NotStarted unless closed at once;
			// saved ones move to InProgress unless closed.
			if (record.idIncidents == 0)
			{
				record.dCreated = DateTime.Now;
				if (close) Status = IncidentStatus.Complete;
				else Status = IncidentStatus.NotStarted;
			}
			else
			{
				if (close) Status = IncidentStatus.Complete;
				else Status = IncidentStatus.InProgress;
			}


			// Proxy is true only for a saved incident acted on by someone other than its current
			// agent. The same value sets RequireAcknowledgement, and both are computed before
			// iCurrentAgentID changes below.
			record.bRequireAck = log.Proxy = (ID != 0 && log.Agent.ID != record.iCurrentAgentID);

			if (ID == 0)
			{
				// Creating and closing in one post writes two entries: an Assign entry for the
				// creation, saved first, and this log as Close.
				if (close)
				{
					incidentCreatedLog = new e.IncidentLogEntry(this);
					incidentCreatedLog.Agent = log.Agent;
					incidentCreatedLog.NewAgent = log.NewAgent;
					incidentCreatedLog.Proxy = false;

					// make the log creation explicit
					incidentCreatedLog.Action = e.IncidentLogAction.Assign;
					log.Action = e.IncidentLogAction.Close;
				}
				else
				{
					// don't clear proxy, it was determined earlier
					record.bRequireAck = true;
					// A new open incident always needs acknowledgement and is logged as Assign.
					// When it has a type, its escalation group comes from that type and the
					// escalation properties are computed from the target agent's groups.
					log.Action = e.IncidentLogAction.Assign;

					//Set escalation properties for new incident
					if (this.IncidentType != null)
					{
						this.EscalationGroupID = this.IncidentType.EscalationGroupID;
						this.setAgentEscalationProperties(log);
					}
				}
			}
			else
			{
				// For saved incidents the action is Close when closing, ReRoute when the target
				// agent differs from the current one, and otherwise a plain Action.
				if (close) log.Action = e.IncidentLogAction.Close;
				else if (log.NewAgent.ID != record.iCurrentAgentID) log.Action = e.IncidentLogAction.ReRoute;
				else log.Action = e.IncidentLogAction.Action;
			}

			// A notification is made when one is requested and an agent is already assigned, or
			// whenever the post is a proxy. It is constructed before the reassignment below, so it
			// addresses the agent assigned at this point.
			if ((notify && (record.iCurrentAgentID != 0)) ||
				(ID != 0 && log.Agent.ID != record.iCurrentAgentID))
			{
				// the incident has an assigned agent. Send notification to agent
				// about new log.
				notification = new e.IncidentLogNotification(log);
			}

			// Reassignment happens only after the proxy, action and notification decisions, which
			// all compare against the previous agent.
			record.iCurrentAgentID = log.NewAgent.ID;
			record.dLastModified = DateTime.Now;

			if (ID == 0)
			{
				// A missing reference is filled from Defaults before the insert; if it is still
				// empty, posting fails.
				if (Reference.Length == 0) Reference = Defaults.GetNextIncidentReference();
				if (Reference.Length == 0) throw new e.EvolutionException("An incident cannot be posted without a reference.");
				record.Insert();
			}
			else record.Update();

			// Log entries are saved after the incident insert because each one copies incident.ID.
			// The creation entry goes first so it precedes the Close entry.
			if (incidentCreatedLog != null)
				incidentCreatedLog.Save();

			log.Save();

			// Saved last because it stores the log entry's ID, which exists only after log.Save.
			if (notification != null)
				notification.Save();
		}


		#endregion

		#region static methods

		/// <summary>
		/// Locate an Incident using criteria.
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns>The Unique Identifier of an Incident.</returns>
		public static int Find(string criteria)
		{
			return e.Internal.Database.DBIncidents.GetID(criteria);
		} 

		/// <summary>
		/// Query for Incidents.
		/// </summary>
		/// <param name="criteria">Expression to select specific Incident(s)</param>
		/// <returns>DataTable</returns>
		public static DataTable List(string criteria)
		{
			return e.Internal.Database.DBIncidents.List("", criteria);
		}


		/// <summary>
		/// Query for Incidents using a specific activeStatus. Only InProgress and NotStarted
		/// are considered to be active.
		/// </summary>
		/// <param name="criteria">Expression to select specific Incident(s)</param>
		/// <param name="activeOnly"></param>
		/// <returns>DataTable</returns>
		public static DataTable List(string criteria, bool activeOnly)
		{
			string filter = criteria;
			if (filter.Length > 0) filter += " and ";
			// For example, criteria "iDebtorID = 5" with activeOnly true becomes "iDebtorID = 5
			// and iIncidentStatusID in (1, 2)", and with false it lists all three statuses. Empty
			// criteria gets no leading "and".
			filter += string.Format("iIncidentStatusID in ({0})", activeOnly ? "1, 2" : "1, 2, 3");
			return e.Internal.Database.DBIncidents.List("", filter);
		}

		/// <summary>
		/// List Incidents belonging to a <see cref="SyreTra.Customer">Customer</see>.
		/// </summary>
		/// <param name="account"></param>
		/// <param name="activeOnly"></param>
		/// <returns></returns>
		public static DataTable List(e.Customer account, bool activeOnly)
		{
			return List(string.Format("iDebtorID = {0}", account.ID), activeOnly);
		}

		/// <summary>
		/// Filter Incidents on the current branch.
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="activeOnly"></param>
		/// <returns></returns>
		public static DataTable _ListCurrentBranch(string criteria, bool activeOnly)
		{
			// CombineBranchFilter adds the branch restriction on _rtblIncidents_iBranchID, and
			// List then appends the status filter.
			return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblIncidents_iBranchID"), activeOnly);
		}


        /// <summary>
        /// Filter Incidents on the current branch.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static DataTable _ListCurrentBranch(string criteria)
		{
			// Passing false keeps incidents of every status.
			return _ListCurrentBranch(criteria, false);
		}




		#endregion

		/// <summary>
		/// Set an incident user-defined field value. 
		/// </summary>
		/// <param name="fieldName">Field Name of the Incident User Field to set.</param>
		/// <param name="fieldValue">Value to set.</param>
		public void SetUserField(string fieldName, object fieldValue)
		{
			// Reads and writes go straight to the record's user field collection.
			UserFields[fieldName] = fieldValue;
		}

		/// <summary>
		/// Get an incident user-defined field value. 
		/// </summary>
		/// <param name="fieldName">Field Name of the Incident User Field to get.</param>
		/// <returns>Value of the 'fieldName'</returns>
		public object GetUserField(string fieldName)
		{
			return UserFields[fieldName];
		}

	}
}
