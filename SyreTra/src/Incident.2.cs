using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
	/// This class allows you to create a new Incident or access an existing Incident on your Evolution
	/// database.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Incident
	{
		#region Attributes
		private Internal.Database.DBIncidents m_record = new Internal.Database.DBIncidents();
		private Customer m_customer;
		private Supplier m_supplier;
	    private Person m_person;
		private Prospect m_prospect;
		private JobCard m_jobCard;
		private Opportunity m_opportunity;
		private Contract m_contract;
		private Agent m_agent;
		private IncidentType m_incidentType;
		private IncidentCategory m_category;
        private Project m_project;
        private EscalationGroup m_escalationGroup;
        private Priority m_priority;
        private InventoryItem m_stockItem;
		private Branch m_branch;
		#endregion

		#region Enumerations
	    /// <summary>
	    /// The various Incident Status values.
	    /// </summary>
	    public enum IncidentStatus
	    {
	        /// <summary>
	        /// The application has not been started yet.
	        /// </summary>
	        NotStarted = 1,

	        /// <summary>
	        /// Work is in progress on the Incident.
	        /// </summary>
	        InProgress = 2,

	        /// <summary>
	        /// The incident has been marked as complete with no further actions required.
	        /// </summary>
	        Complete = 3
	    };
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new incident.
		/// After populating the fields the incident must be posted before it is added
		/// to the database via the Post method.
		/// </summary>
		public Incident()
		{
			// New incidents default to class Call, due one day from now, with the priority flagged
			// as default.
			m_record.iClassID = 1; // class Call
			DueBy = DateTime.Now.AddDays(1);

			// Set this incident to the default priority
            m_record.iPriorityID = SyreTra.Priority.Find("bDefault = 1");

			// incident is always in current branch
			m_branch = DatabaseContext._ContextBranch;
		}

		/// <summary>
		/// Accesses an existing incident in the database.
		/// </summary>
		/// <param name="id">Unique ID number of the incident record.</param>
		public Incident(int id)
		{
			m_record.Get(id);
		}

		/// <summary>
		/// Accesses an existing incident in the database.
		/// </summary>
		/// <param name="reference">Unique reference value of the incident record.</param>
		public Incident(String reference)
		{
			int id = Internal.Database.DBIncidents.GetID(String.Format("cOurRef = '{0}'", (reference ?? String.Empty).Replace("'", "''")));
            if (id == -1)
                throw new EvolutionException(String.Format("Incident '{0}' not found", reference));
            m_record.Get(id);
		}
		#endregion

		#region Helper functions
		/// <summary>
		/// Validates if the supplied record is in the same branch as this incident.
		/// </summary>
		/// <param name="association">BranchedRecordBase association.</param>
		private void validateIncidentBranchRelation(BranchedRecordBase association)
		{
			// this function validates if the branch of the incident is the same as the branch of the event being assigned.
			// if the branch of the incident is the global branch, then the only other acceptable branch is the current branch.
			if (DatabaseContext._ContextBranch.IsGlobal)
				BranchedRecordBase.ValidateBranchIsLocal(association);
			else
				BranchedRecordBase.ValidateBranchRelation(Branch, GetType().Name, association);
		}
		#endregion

		#region Properties
        /// <summary>
        /// Gets the branch instance object related to the record's BranchID field
        /// </summary>
		public Branch Branch
		{
			get 
			{
				if (m_branch == null)
				{
					// A branch ID of 0 means the global branch.
					if (m_record.BranchID == 0)
						m_branch = SyreTra.Branch.Global;
					else
						m_branch = new Branch(m_record.BranchID);
				}
				return m_branch;
			}
		}
		/// <summary>
		/// Primary key of the incident record in the database.  Used to join related tables.
		/// </summary>
		public int ID
		{
			get { return m_record.idIncidents; }
		}

		/// <summary>
		/// Status of the incident.
		/// </summary>
		public IncidentStatus Status
		{
			get { return (IncidentStatus)m_record.iIncidentStatusID; }
            // The status is set only by posting.
            internal set { m_record.iIncidentStatusID = (Int32)value; }
		}

		/// <summary>
		/// Debtor/Customer on this incident.
		/// </summary>
		public Customer Customer
		{
			get
			{
				if (m_customer == null && m_record.iDebtorID > 0)
					m_customer = new Customer(m_record.iDebtorID);
				return m_customer;
			}
			set
			{
                // Reassigning the same customer returns early, skipping validation and type
                // defaulting.
                if (Object.Equals(value, Customer))
                    return;		
				
                if (value == null)
				    m_record.iDebtorID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iDebtorID = value.ID;

					// The customer's default incident type is applied only when no type has been
					// chosen yet, so an explicit type is never overwritten.
					if (IncidentTypeID == 0 && value.DefaultIncidentTypeID != 0)
						IncidentTypeID = value.DefaultIncidentTypeID;
				}

                m_customer = value;
			}
		}

        /// <summary>
        /// Supplier on this incident.
        /// </summary>
        public Supplier Supplier
        {
            get
            {
                if (m_supplier == null && m_record.iSupplierID > 0)
                    m_supplier = new Supplier(m_record.iSupplierID);
                    
                return m_supplier;
            }
            set
            {
                if (Object.Equals(value, Supplier))
                    return;

                if (value == null)
                    m_record.iSupplierID = 0;
                else
                {
                    RecordBase.RejectUnsaved(value, "The supplier record being assigned has not been saved yet");
                    validateIncidentBranchRelation(value);
                    
                    m_record.iSupplierID = value.ID;
                }
                
                m_supplier = value;
            
            }
        }

		/// <summary>
		/// Prospect on this incident.
		/// </summary>
		public Prospect Prospect
		{
			get
			{
				if (m_prospect == null && m_record.iProspectID > 0)
					m_prospect = new Prospect(m_record.iProspectID);
				return m_prospect;
			}
			set
			{
				if (value == null)
					m_record.iProspectID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iProspectID = value.ID;
				}
				m_prospect = value;
			}
		}

        /// <summary>
        /// The contact person.
        /// </summary>
        public int PersonID
        {
            get 
            {
                return m_record.iPersonID;
            }
            set
            {
                if (value != m_record.iPersonID)
                {
                    m_record.iPersonID = value;
                    m_person = null;
                }
            }
        }

		/// <summary>
		/// The contact person.
		/// </summary>
		public Person Person
		{
			get
			{
                if (m_person == null && m_record.iPersonID > 0)
					m_person = new Person(m_record.iPersonID);
				return m_person;
			}
			set
			{
				if (value == null)
					m_record.iPersonID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
                    m_record.iPersonID = value.ID;
				}
                m_person = value;
			}
		}


		/// <summary>
		/// Job costing card on this incident.
		/// </summary>
		public JobCard JobCard 
		{
			get
			{
				if (m_jobCard == null && m_record.iJobCostingID > 0)
					m_jobCard = new JobCard(m_record.iJobCostingID);
				return m_jobCard;
			}
			set
			{
				if (value == null)
					m_record.iJobCostingID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iJobCostingID = value.ID;
				}
				m_jobCard = value;
			}
		}

		/// <summary>
		/// ID of associated job card.
		/// </summary>
		public int JobCardID
		{
			get { return m_record.iJobCostingID; }
			set
			{
				if (value != m_record.iJobCostingID)
				{
					m_record.iJobCostingID = value;
					m_jobCard = null;
				}
			}
		}

		/// <summary>
		/// Sales opportunity for this incident.
		/// </summary>
		public Opportunity Opportunity
		{
			get
			{
				if (m_opportunity == null && m_record.iOpportunityID > 0)
					m_opportunity = new Opportunity(m_record.iOpportunityID);
				return m_opportunity;
			}
			set
			{
				if (value == null)
					m_record.iOpportunityID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iOpportunityID = value.ID;
				}
				m_opportunity = value;
			}
		}

		/// <summary>
		/// ID of associated sales opportunity.
		/// </summary>
		public int OpportunityID
		{
			get { return m_record.iOpportunityID; }
			set
			{
				if (value != m_record.iOpportunityID)
				{
					m_record.iOpportunityID = value;
					m_opportunity = null;
				}
			}
		}

		/// <summary>
		/// Sales contract for this incident.
		/// </summary>
		public Contract Contract
		{
			get
			{
				if (m_contract == null && m_record.iContractID > 0)
					m_contract = new Contract(m_record.iContractID);
				return m_contract;
			}
			set
			{
				if (value == null)
					m_record.iContractID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iContractID = value.ID;
				}
				m_contract = value;
			}
		}

		/// <summary>
		/// ID of associated sales contract.
		/// </summary>
		public int ContractID
		{
			get { return m_record.iContractID; }
			set
			{
				if (value != m_record.iContractID)
				{
					m_record.iContractID = value;
					m_contract = null;
				}
			}
		}

		/// <summary>
		/// Stock item on this incident.
		/// </summary>
		public InventoryItem InventoryItem
		{
			get
			{
				if (m_stockItem == null && m_record.iStockID > 0)
					m_stockItem = new InventoryItem(m_record.iStockID);
				return m_stockItem;
			}
			set
			{
				if (value == null)
					m_record.iStockID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iStockID = value.ID;
				}
				m_stockItem = value;
			}
		}

        /// <summary>
		/// ID of associated Inventory Item.
		/// </summary>
        public int InventoryItemID
        {
            get { return m_record.iStockID; }
            set
            {
                if (value != m_record.iStockID)
                {
                    m_record.iStockID = value;
                    m_stockItem = null;
                }
            }
        }

		/// <summary>
		/// Agent currently owning this incident.
		/// </summary>
        public int CurrentAgentID
        {
            get { return m_record.iCurrentAgentID; }
            set 
            { 
                if (value != m_record.iCurrentAgentID)              
                {
                    m_record.iCurrentAgentID = value;
                    m_agent = null;
                }
            }
        }

        /// <summary>
        /// Agent currently owning this incident.
        /// </summary>
        public Agent CurrentAgent
        {
            get
            {
                if (m_agent == null && m_record.iCurrentAgentID > 0)
                    m_agent = new Agent(m_record.iCurrentAgentID);
                return m_agent;
            }
        }

		/// <summary>
		/// Reference used to identify this Incident
		/// </summary>
		public String Reference
		{
			get
			{
				return m_record.cOurRef;
			}
			set
			{
				if (m_record.cOurRef != value)
				{
					// The reference can change only before the first insert; a saved incident
					// keeps its reference.
					if (ID != 0)
						throw new EvolutionException("The reference of a saved incident may not be modified.");
					m_record.cOurRef = value;
				}
			}
		}

		/// <summary>
		/// Reference used by the customer to identify this incident.
		/// </summary>
		public String CustomerReference
		{
			get { return m_record.cYourRef; }
			set { m_record.cYourRef = value; }
		}

		/// <summary>
		/// Outline of the incident.
		/// </summary>
		public String Outline
		{
			get { return m_record.cOutline; }
			set	{ m_record.cOutline = value; }
		}

		/// <summary>
		/// Date to be completed by.
		/// </summary>
		public DateTime DueBy
		{
			get { return m_record.dDueBy; }
			set	{ m_record.dDueBy = value; }
		}

        /// <summary>
        /// Date Created.
        /// </summary>
        public DateTime CreatedDate
        {
            get { return m_record.dCreated; }
        }

        /// <summary>
        /// Last Modified Date.
        /// </summary>
        public DateTime ModifiedDate
        {
            get { return m_record.dLastModified; }
        }

        /// <summary>
        /// The priority.
        /// </summary>
        public Priority Priority
        {
            get
            {
                if (m_priority == null && m_record.iPriorityID != 0)
                    m_priority = new Priority(m_record.iPriorityID);
                return m_priority;
            }
            set
            {
                if (value == null)
                    m_record.iPriorityID = 0;
                else
                    m_record.iPriorityID = value.ID;
                m_priority = value;
            }
        }

        /// <summary>
        /// ID of the incident type.
        /// </summary>
        public Int32 IncidentTypeID
        {
            get { return m_record.iIncidentTypeID; }
            set
            {
                if (m_record.iIncidentTypeID != value)
                {
                    m_record.iIncidentTypeID = value;
                    m_incidentType = null;
                }
                // The type group is refreshed even when the ID is unchanged, so it always reflects
                // the current type.
                updateIncidentTypeGroup();
            }
        }

		/// <summary>
		/// Type of incident.
		/// </summary>
		public IncidentType IncidentType
		{
			get
			{
				if (m_incidentType == null && m_record.iIncidentTypeID != 0)
					m_incidentType = new IncidentType(m_record.iIncidentTypeID);
				return m_incidentType;
			}
			set
			{
				if (value == null)
					m_record.iIncidentTypeID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iIncidentTypeID = value.ID;
				}
				m_incidentType = value;
				updateIncidentTypeGroup();
			}
		}

        /// <summary>
        /// ID of the agent group assigned to this incident.
        /// </summary>
        public Int32 AgentGroupID
        {
            get { return m_record.iAgentGroupID; }
            // Set by the escalation logic when posting.
            internal set { m_record.iAgentGroupID = value; }
        }

        /// <summary>
        /// iIncidentTypeGroupID mirrors the type's group and is 0 when there is no type.
        /// </summary>
        private void updateIncidentTypeGroup()
        {
            if (IncidentType != null)
                m_record.iIncidentTypeGroupID = IncidentType.IncidentTypeGroupID;
            else
                m_record.iIncidentTypeGroupID = 0;
        }

        /// <summary>
        /// Collects the new agent's group IDs into a comma list, for example "3,7", and finds
        /// escalation rows of this incident's group that use one of them. The first matching row
        /// sets AgentGroupID, and DueBy becomes now plus iEscalateMins, so 90 gives a due time 1.5
        /// hours ahead. An agent with no groups or no match leaves both unchanged.
        /// </summary>
        internal void setAgentEscalationProperties(IncidentLogEntry log)
        {
            DataTable dtAgentGroups = Internal.Database.DBAgentGroupMembers.List(String.Empty, String.Format("iAgentID = {0}", log.NewAgent.ID));
            string groupList = String.Empty;
            foreach (DataRow dr in dtAgentGroups.Rows)
            {
                if (groupList != String.Empty)
                    groupList += ",";
                groupList += Utils.Coalesce(dr["iGroupID"], String.Empty);
            }
            if (groupList != String.Empty)
            {
                DataTable dtEscalation = Internal.Database.DBEscalateGrpMembers.List(String.Empty, String.Format("iEscalateGrpID = {0} AND iAgentGroupID IN ({1})", 
                    EscalationGroupID, groupList));
                if (dtEscalation.Rows.Count > 0)
                {
                    // Null columns become 0 through Coalesce before conversion.
                    AgentGroupID = Convert.ToInt32(Utils.Coalesce(dtEscalation.Rows[0]["iAgentGroupID"], "0"));
                    DueBy = DateTime.Now.AddMinutes(Convert.ToInt32(Utils.Coalesce(dtEscalation.Rows[0]["iEscalateMins"], "0")));
                }
            }
        }

        /// <summary>
        /// Picks the agent group with sequence 1 in the escalation group, then the first member of
        /// that group. Returns 0 when either lookup finds nothing.
        /// </summary>
        internal int FirstAgentInEscalationGroup()
        {
            DataTable dtAgentGroups = Internal.Database.DBEscalateGrpMembers.List(String.Empty, String.Format("iEscalateGrpID = {0} AND iSequence = 1", EscalationGroupID));
            Int32 agentGroupID;
            Int32 agentID;
            if (dtAgentGroups.Rows.Count > 0)
                agentGroupID = Convert.ToInt32(Utils.Coalesce(dtAgentGroups.Rows[0]["iAgentGroupID"], "0"));
            else
                agentGroupID = 0;

            DataTable dtAgents = Internal.Database.DBAgentGroupMembers.List(String.Empty, String.Format("iGroupID = {0}", agentGroupID));
            if (dtAgents.Rows.Count > 0)
                agentID = Convert.ToInt32(Utils.Coalesce(dtAgents.Rows[0]["iAgentID"], "0"));
            else
                agentID = 0;

            return agentID;
        }

		/// <summary>
		/// ID of category.
		/// </summary>
		public int CategoryID
		{
			get { return m_record.iIncidentCatID; }
			set
			{
				if (m_record.iIncidentCatID != value)
				{
					m_record.iIncidentCatID = value;
					m_category = null;
				}
			}
		}

		/// <summary>
		/// Incident category.
		/// </summary>
		public IncidentCategory Category
		{
			get
			{
				if (m_category == null && m_record.iIncidentCatID != 0)
					m_category = new IncidentCategory(m_record.iIncidentCatID);
				return m_category;
			}
			set
			{
				if (value == null)
					m_record.iIncidentCatID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					validateIncidentBranchRelation(value);
					m_record.iIncidentCatID = value.ID;
				}
				m_category = value;
			}
		}

        /// <summary>
        /// ID of the project.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return m_record.iProjectID;
            }
            set
            {
                if (m_record.iProjectID != value)
                {
                    m_project = null;
                    m_record.iProjectID = value;
                }
            }
        }

        /// <summary>
        /// Project.
        /// </summary>
        public Project Project
        {
            get
            {
                if (m_project == null && m_record.iProjectID != 0)
                    m_project = new Project(m_record.iProjectID);
                return m_project;
            }
            set
            {
                if (value == null)
                    m_record.iProjectID = 0;
                else
                {
                    RecordBase.RejectUnsaved(value);
                    validateIncidentBranchRelation(value);
                    m_record.iProjectID = value.ID;
                }
                m_project = value;
            }
        }

        /// <summary>
        /// Escalation Group ID.
        /// </summary>
        public int EscalationGroupID
        {
            get
            {
                return m_record.iEscalateGrpID;
            }
            set
            {
                if (m_record.iEscalateGrpID != value)
                {
                    m_escalationGroup = null;
                    m_record.iEscalateGrpID = value;
                }
            }
        }

        /// <summary>
        /// Escalation Group.
        /// </summary>
        public EscalationGroup EscalationGroup
        {
            get
            {
                if (m_escalationGroup == null && m_record.iEscalateGrpID != 0)
                    m_escalationGroup = new EscalationGroup(m_record.iEscalateGrpID);
                return m_escalationGroup;
            }
            set
            {
                if (value == null)
                    m_record.iEscalateGrpID = 0;
                else
                {
                    RecordBase.RejectUnsaved(value);
                    validateIncidentBranchRelation(value);
                    m_record.iEscalateGrpID = value.ID;
                }
                m_escalationGroup = value;
            }
        }

        /// <summary>
        /// Is the last action required acknowledgement (ignored if posting a log entry)
        /// </summary>
        public bool RequireAcknowledgement
        {
            get
            {
                return m_record.bRequireAck;
            }
            set
            {
                m_record.bRequireAck = value;
            }
        }
        
        /// <summary>
        /// This collection refers the user defined field information.
        /// </summary>
        public FieldCollection UserFields { get { return m_record.UserFields; } }

		#endregion

		#region Actions

        /// <summary>
        /// Creates a new log entry for this incident.
        /// </summary>
        /// <returns>The new log entry.</returns>
		public IncidentLogEntry NewAction()
		{
			return new IncidentLogEntry(this);
		}

        /// <summary>
        /// Posts a log entry
        /// </summary>
        /// <param name="log">The log entry to post.</param>
		public void Post(IncidentLogEntry log)
		{
			Post(log, false, false);
		}

        /// <summary>
        /// Posts a log entry
        /// </summary>
        /// <param name="log"></param>
        /// <param name="close"></param>
        /// <param name="notify"></param>
		public void Post(IncidentLogEntry log, bool close, bool notify)
		{
            try
            {
                // The commit happens only if this call started the transaction; an enclosing
                // caller's transaction is left for that caller to commit. Any failure rolls back
                // and rethrows.
                bool isTransactionStarted = DatabaseContext.BeginTran();
                OnPost(log, close, notify);
                if (isTransactionStarted)
                    DatabaseContext.CommitTran();
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
		}

        /// <summary>
        /// Posts a log entry
        /// </summary>
        /// <param name="log"></param>
        /// <param name="close"></param>
        /// <param name="notify"></param>
        public void OnPost(IncidentLogEntry log, bool close, bool notify)
		{
			if (log.Incident == null)
				throw new EvolutionException("The Log entry requires a linked Incident");

			// When no acting agent is set, the context's current agent is used; the post fails if
			// there is none.
			if (log.Agent == null)
			{
				log.Agent = DatabaseContext.CurrentAgent;
				if (log.Agent == null)
					throw new EvolutionException("Acting agent not set on log entry");
			}

			if (log.NewAgent == null)
				throw new EvolutionException("Target agent not set on log entry");
			
            IncidentLogNotification notification = null;
			IncidentLogEntry closeLog = null;

			// A log entry can be posted only once; a saved entry already has an ID.
			if (log.ID != 0)
				throw new EvolutionException("Incident action has already been posted.");

			// A new incident starts as NotStarted and an existing one becomes InProgress, unless
			// close is set, in which case either becomes Complete.
			if (m_record.idIncidents == 0)
			{
				m_record.dCreated = DateTime.Now;
				
				if (close) Status = IncidentStatus.Complete;
				else Status = IncidentStatus.NotStarted;
			}
			else
			{
				if (close) Status = IncidentStatus.Complete;
				else Status = IncidentStatus.InProgress;
			}

			// An action is a proxy when an existing incident is actioned by an agent other than
			// its owner, and such an action also requires acknowledgement. This must be computed
			// before ownership is overwritten further down.
			m_record.bRequireAck = log.Proxy = (ID != 0 && log.Agent.ID != m_record.iCurrentAgentID);

			if (ID == 0)
			{
				// Posting a new incident as closed writes two entries: an Assign entry built here
				// and the caller's entry turned into a Close.
				if (close)
				{
					// We have to create two actions (Assignment and Close) but should only create a
					// notification on 1 action.  So no need to create a notification on closing actions.  The
					// new incident will be picked up directly anyway.  The User's desktop must never even
					// see the incident unless the user specifically searches for it.
					closeLog = new IncidentLogEntry(this);
					closeLog.Agent = log.Agent;
					closeLog.NewAgent = log.NewAgent;
					closeLog.Proxy = false;
					closeLog.Action = IncidentLogAction.Assign;
					log.Action = IncidentLogAction.Close;
				}
				else
				{
					// An open new incident always needs acknowledgement by its first owner, which
					// overrides the proxy result above.
					m_record.bRequireAck = true;
					log.Action = IncidentLogAction.Assign;
					if (IncidentType != null)
					{
						// The escalation group comes from the incident type. The new agent's
						// membership then sets the agent group and the due time.
						EscalationGroupID = IncidentType.EscalationGroupID;
						setAgentEscalationProperties(log);
					}
				}
			}
			else
			{
				if (close) log.Action = IncidentLogAction.Close;
				else if (log.NewAgent.ID != m_record.iCurrentAgentID) log.Action = IncidentLogAction.ReRoute;
				else log.Action = IncidentLogAction.Action;
			}

			// && binds tighter than ||. A notification is made when notify is requested and the
			// incident already has an owner, or when a non-owner acts on an existing incident. The
			// notification reads its recipient in its constructor, so it goes to the owner as it
			// was before this action.
			if (notify && m_record.iCurrentAgentID != 0 ||
				ID != 0 && log.Agent.ID != m_record.iCurrentAgentID)
				notification = new IncidentLogNotification(log);

			// Ownership passes to the target agent only after status, proxy, action type and
			// notification have been decided, because each of those compares against the previous
			// owner.
			m_record.iCurrentAgentID = log.NewAgent.ID;
			m_record.dLastModified = DateTime.Now;
			
			// A reference is allocated only on the first post. A blank default reference still
			// blocks the insert.
			if (ID == 0)
			{
				if (Reference.Length == 0)
					Reference = SyreTra.Defaults.GetNextIncidentReference();
				
				if (Reference.Length == 0)
					throw new EvolutionException("An incident cannot be posted without a reference.");

				m_record.Insert();
			}
			else
			{
				m_record.Update();
			}

			// Both entries need the incident ID, so they are saved after Insert. The Assign entry
			// is inserted before the Close entry.
			if (closeLog != null)
				closeLog.Save();
			
			log.Save();

			if (notification != null)
				notification.Save();
		}
		#endregion

		#region Miscelaneous

		/// <summary>
		/// Finds a number of Incident records, from active branches, which meet the requirements.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass in an empty string ('') if you do not want to filter by criteria.</param>
		/// <returns>An ID of the first Incident record that matches the specified criteria.</returns>
		public static int Find(String criteria)
		{
			return Internal.Database.DBIncidents.GetID(criteria);
		}
		

		/// <summary>
		/// List incidents optionally filtering by a pre-defined SQL criteria string.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass in String.Empty if you do not wish to filter by criteria</param>
		/// <returns>A list of all the incidents in the current Branch.</returns>
		public static DataTable List(String criteria)
		{
			return Internal.Database.DBIncidents.List(String.Empty, criteria);
		}


		/// <summary>
		/// List incidents optionally filtering by a pre-defined SQL criteria string.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass in String.Empty if you do not wish to filter by criteria</param>
		/// <param name="activeOnly">If true, only list active incidents.  Ignored otherwise.</param>
		/// <returns>A list of all the incidents in the current Branch.</returns>
		public static DataTable List(String criteria, Boolean activeOnly)
		{
			string criteriaString = criteria;
			
			// The criteria must not be null; an empty string adds only the status filter.
			if (criteriaString.Length > 0)
				criteriaString += " and ";

		    // Status 1 and 2 are NotStarted and InProgress; adding 3 includes Complete ones.
		    criteriaString += String.Format("iIncidentStatusID in ({0})", (activeOnly ? "1, 2" : "1, 2, 3"));
				
			return Internal.Database.DBIncidents.List(String.Empty, criteriaString);
		}

		/// <summary>
		/// List incidents by account.
		/// </summary>
		/// <param name="account"><see cref="Customer"/></param>
		/// <param name="activeOnly">If <code>true</code> list only incomplete, otherwise list all incidents.</param>
		/// <returns>A list of incidents according to the defined options passed in.</returns>
		public static DataTable List(Customer account, Boolean activeOnly)
		{
            return Incident.List(String.Format("iDebtorID = {0}", account.ID), activeOnly);
		}


		/// <summary>
		/// List incidents, optionally filtering by a pre-defined SQL criteria string - only in the CurrentBranch.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass in an empty string (String.Empty) if you do not wish to filter by criteria.</param>
		/// <param name="activeOnly"></param>
		/// <returns>A list of all the incidents in the current Branch.</returns>
        public static DataTable _ListCurrentBranch(string criteria, Boolean activeOnly)
        {
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblIncidents_iBranchID"), activeOnly);
        }

		/// <summary>
		/// List incidents, optionally filtering by a pre-defined SQL criteria string - only in the CurrentBranch.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass in an empty string (String.Empty) if you do not wish to filter by criteria.</param>
		/// <returns>A list of all the incidents in the current Branch.</returns>
		public static DataTable _ListCurrentBranch(String criteria)
		{
			return _ListCurrentBranch(criteria, false);
		}

		/// <summary>
		/// UDF sets field value
		/// </summary>
		/// <param name="fieldName">UDF name e.g. dPaymentTerms:PaymentTerms where dPaymentTerms is the Database Column and PaymentTerms the Field Caption</param>
		/// <param name="fieldValue">Object e.g. DateTime</param>
		public void SetUserField(string fieldName, object fieldValue)
		{
			this.UserFields[fieldName] = fieldValue;
		}
        
		/// <summary>
		/// UDF returns field value
		/// </summary>
		/// <param name="fieldName">UDF name e.g. dPaymentTerms:PaymentTerms where dPaymentTerms is the Database Column and PaymentTerms the Field Caption</param>
        /// <returns>Object e.g. DateTime</returns>
		public object GetUserField(string fieldName)
		{
			return this.UserFields[fieldName];
		}
	
		#endregion
	}
}
