using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Log an Incident action.
    /// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class IncidentLogEntry
    {
		#region Attributes
		private Internal.Database.DBIncidentLog log = new Internal.Database.DBIncidentLog();
		private Agent agent;
		private Agent newAgent;
		private Incident incident;
		#endregion

		#region Constructors

		internal IncidentLogEntry() {}

		/// <summary>
		/// Creates a new IncidentLogEntry.
		/// </summary>
		/// <param name="incident">The incident that the action refers to.</param>
		internal IncidentLogEntry(Incident incident)
		{
			this.incident = incident;
            // A new incident has no owner yet. For an existing incident, both the acting agent and
            // the target agent default to the current owner.
            if (incident.ID != 0)
				log.iAgentID = log.iNewAgentID = incident.CurrentAgent.ID;
		}
        
        ///<summary>
        /// Accesses an existing incident log entry in the database.
        ///</summary>
        ///<param name="id">Unique ID number of the incident log record.</param>
        public IncidentLogEntry(int id)
        {
            log.Get(id);
        }
		#endregion

		#region Properties
		/// <summary>
		/// ID of the record.
		/// </summary>
		public int ID
		{
			get { return log.idIncidentLog; }
		}

		/// <summary>
		/// ID of the incident being logged.
		/// </summary>
		public int IncidentID
		{
			get { return log.iIncidentID; }
		}

		/// <summary>
		/// The incident being logged.
		/// </summary>
		public Incident Incident
		{
			get
			{
                if (incident == null && log.iIncidentID != 0)
                    incident = new Incident(log.iIncidentID);
				return incident;
			}            
		}
        
        /// <summary>
		/// Internal db Field collection
		/// </summary>
		public FieldCollection RawFieldData
		{
			get { return log.Fields; }
		}

		/// <summary>
		/// This collection refers the user defined field information.
		/// </summary>
		public FieldCollection UserFields
		{
			get { return log.UserFields; }
		}

		/// <summary>
		/// Actual action to resolve the Incident
		/// </summary>
		public String Resolution
		{
			get { return log.cResolution; }
			set { log.cResolution = value; }
		}

		/// <summary>
		/// True if the action was logged on behalf of the agent owning the incident.
		/// </summary>
		public Boolean Proxy
		{
			get { return log.bProxy; }
			internal set { log.bProxy = value; }
		}

		/// <summary>
		/// The kind of action logged.
		/// </summary>
		public IncidentLogAction Action
		{
            get { return (IncidentLogAction)log.iIncidentActionID; }
            internal set { log.iIncidentActionID = (int)value; }
		}

		/// <summary>
		/// The agent performing the action.
		/// </summary>
		public Agent Agent
		{
			get
			{
                if (agent == null && log.iAgentID > 0)
                    agent = new Agent(log.iAgentID);
                return agent;
			}
			set
			{
                // Only saved agents can act, because the log stores the agent's ID.
                if (value.ID == 0)
                    throw new EvolutionException("The agent being assigned has not been saved yet");

                // Assigning the agent already stored keeps the existing cache and skips the target
                // defaulting.
                if (value.ID == log.iAgentID)
                    return;

			    agent = value;
				log.iAgentID = agent.ID;

                // When no target is set yet, it defaults to the first agent of the incident's
                // escalation group, or otherwise to the acting agent.
                if (log.iNewAgentID == 0)
                {
                    if (incident != null && incident.EscalationGroup != null)
                        log.iNewAgentID = incident.FirstAgentInEscalationGroup();
                    else
                        log.iNewAgentID = agent.ID;
                }
			}
		}

		/// <summary>
		/// The agent the incident is assigned to by this action.
		/// </summary>
		public Agent NewAgent
		{
			get
			{
                if (newAgent == null && log.iNewAgentID > 0)
                    newAgent = new Agent(log.iNewAgentID);
                return newAgent;
			}
			set
			{
                // Null clears the target, and posting then fails until a new target is set.
                if (value == null)
                {
                    newAgent = null;
                    log.iNewAgentID = 0;
                    return;
                }

                if (value.ID == 0)
                    throw new EvolutionException("The agent being assigned has not been saved yet");

                if (value.ID == log.iNewAgentID)
                    return;

				newAgent = value;
				log.iNewAgentID = newAgent.ID;
			}
		}

		#endregion

		#region Method
		/// <summary>
		/// Finds a number of Incident Log Entry records, from active branches, 
		/// which meet the requirements.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass in an empty string ('') if you 
		/// do not want to filter by criteria.</param>
		/// <returns>An ID of the first Incident Log Entry record that matches 
		/// the specified criteria.</returns>
		public static int Find(String criteria)
		{
			return Internal.Database.DBIncidentLog.GetID(criteria);
		}

		/// <summary>
		/// List incident log entries matching the criteria, sorted by the specified sort order.
		/// </summary>
		/// <param name="criteria">SQL search criteria, pass in an empty string ('') if 
		/// you do not want to filter by criteria.</param>
		/// <param name="sortOrder">SQL SortOrder, pass in an empty string ('') if 
		/// you do not want to filter by criteria.</param>
		/// <returns>List of incident log entries. Each record is a <see cref="IncidentLogEntry"/>.</returns>
		public static IncidentLogEntry[] _Select(String criteria, String sortOrder)
		{
			DataTable dtList = IncidentLogEntry.List(criteria, sortOrder);
			IncidentLogEntry[] retval = new IncidentLogEntry[dtList.Rows.Count];
			for (int i = 0; i < dtList.Rows.Count; ++i)
			{
				// Entries built from list rows have no incident object; Incident loads it lazily
				// from iIncidentID.
				IncidentLogEntry typeToAdd = new IncidentLogEntry();
				typeToAdd.log.Get(dtList.Rows[i]);
				retval[i] = typeToAdd;
			}
			return retval;
		}
		
		/// <summary>
		/// Internal Save method
		/// </summary>
		internal void Save()
		{
			// Entries are insert-only; a saved entry cannot be written again.
			if (log.idIncidentLog != 0)
				throw new EvolutionException("Incident log already saved and cannot be modified");

			// The incident must already be inserted, or the entry would link to ID 0.
			log.iIncidentID = incident.ID;
			log.dActionDate = DateTime.Now;
			log.Insert();

			// Each log entry on an incident with a contract also records a contract transaction of
			// zero minutes and zero amount, stamped now and dated today.
			if (incident.ContractID > 0)
			{
				Internal.Database.DBContractTx tx = new Internal.Database.DBContractTx();
				tx.iIncidentID = incident.ID;
				tx.iContractID = incident.ContractID;
				tx.iDurationMins = 0;
				tx.fAmount = 0.0;
				tx.dTimeStamp = DateTime.Now;
				tx.dDate = DateTime.Today;
				tx.Insert();
			}
		}

		/// <summary>
		/// List log entries matching the criteria.
		/// </summary>
		/// <param name="criteria">SQL search criteria, pass in an empty string ('') if you do not want to filter by criteria.</param>
		/// <returns>List of incident log records.</returns>
		public static DataTable List(String criteria)
		{
			return List(criteria, String.Empty);
		}

		/// <summary>
		/// List log entries matching the criteria, sorted by the specified sort order.
		/// </summary>
		/// <param name="criteria">SQL search criteria, pass in an empty string ('') if you do not want to filter by criteria.</param>
		/// <param name="sortOrder">SQL SortOrder, pass in an empty string ('') if you do not want to filter by criteria.</param>
		/// <returns>List of incident log records.</returns>
		public static DataTable List(String criteria, String sortOrder)
		{
			return SyreTra.Internal.Database.DBIncidentLog.List(String.Empty, criteria, sortOrder);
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
		
        ///<summary>
		/// UDF returns field value
		/// </summary>
		/// <param name="fieldName">UDF name e.g. dPaymentTerms:PaymentTerms where dPaymentTerms is the Database Column and PaymentTerms the Field Caption</param>
        ///<returns>Object e.g. DateTime</returns>
		public object GetUserField(string fieldName)
		{
			return this.UserFields[fieldName];
		}
        
        #endregion
	}

	/// <summary>
	/// Notifies an agent that an Incident needs to be actioned.
	/// </summary>
	public class IncidentLogNotification
	{
		private Internal.Database.DBNotify m_record = new Internal.Database.DBNotify();
		private IncidentLogEntry logEntry;

		/// <summary>
		/// Creates a new IncidentLogNotification.
		/// </summary>
		/// <param name="logEntry">The IncidentLog that this notification refers to.</param>
		public IncidentLogNotification(IncidentLogEntry logEntry)
		{
			this.logEntry = logEntry;
			// The recipient is the incident's owner at construction time, before posting reassigns
			// ownership.
			m_record.iForAgentID = logEntry.Incident.CurrentAgent.ID;
			m_record.bRead = false;
			m_record.dNotifyDate = DateTime.Now;
		}
        
        ///<summary>
        /// Accesses an existing notification in the database.
        ///</summary>
        ///<param name="id">Unique ID number of the notification record.</param>
        public IncidentLogNotification(int id)
        {
            m_record.Get(id);
        }
        
		/// <summary>
		/// Find
		/// </summary>
		/// <param name="criteria">SQL search criteria.</param>
		/// <returns>ID of the first matching record.</returns>
		public static int Find(String criteria)
		{
			return Internal.Database.DBNotify.GetID(criteria);
		}

		internal void Save()
		{
			// The incident and log IDs are read at save time, because both exist only after their
			// own inserts. Save the notification last.
			if (logEntry != null)
			{
				m_record.iIncidentID = logEntry.Incident.ID;
				m_record.iIncidentLogID = logEntry.ID;
			}

			// A notification loaded by ID is updated; a new one is inserted.
			if (m_record.idNotify != 0)
				m_record.Update();
			else
				m_record.Insert();
		}
    }
}
