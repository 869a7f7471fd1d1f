/*
 * Holds one action recorded against an incident, backed by a DBIncidentLog row: acting agent,
 * target agent, action type, proxy flag and resolution note. Entries are created by
 * Incident.NewAction, filled in by the caller and written only through Incident.OnPost, which sets
 * Action and Proxy and then calls Save. Save refuses a second write, and when the incident has a
 * contract it also books a zero-value contract entry. _Select and List read stored entries back.
 */
namespace SyreTra
{
	using System;
	using s = System;
	using c = System.Collections;
	using System.Runtime.InteropServices;
	using System.Data;
    using SyreTra.Internal.Extensions;
	using e = SyreTra;
	using i = SyreTra.Internal.Database;


	/// <summary>
	/// Each interaction with an incident (an action) is represented by an 'Incident Log Entry'.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class IncidentLogEntry
	{
		private e.Agent agent;
		private e.Agent newAgent;
		private e.Incident incident;
		/// <summary>
		/// Backing row; idIncidentLog 0 means the entry has not been saved.
		/// </summary>
		private e.Internal.Database.DBIncidentLog log = new e.Internal.Database.DBIncidentLog();

	
		#region constructors

		/// <summary>
		/// Only created internally.
		/// </summary>
		internal IncidentLogEntry() {}


		/// <summary>
		/// Only created internally.
		/// </summary>
		internal IncidentLogEntry(Incident incident)
		{
			this.incident = incident;
			// For a saved incident both agents start as its current agent, so an untouched entry
			// records the current agent acting on their own incident. For a new incident both stay
			// 0.
			if (incident.ID != 0)
			{
				log.iAgentID = log.iNewAgentID = incident.CurrentAgent.ID;
			}
		}
	
		/// <summary>
		/// Create an instance of an existing log entry.
		/// </summary>
		/// <param name="id">Unique identifier of the log entry.</param>
		public IncidentLogEntry(int id) 
		{
			log.Get(id);
		}
        

		#endregion

		#region properties

		/// <summary>
		/// Primary key of the log entry.
		/// </summary>
		public int ID { get { return log.idIncidentLog;}}

		/// <summary>
		/// Unique identifier of the incident that this log entry is linked to (see <see cref="SyreTra.Incident">Incident</see>).
		/// </summary>
		public int IncidentID
		{
			get { return log.iIncidentID; }
		}

		/// <summary>
		/// The Incident that this log entry is linked to (see <see cref="SyreTra.Incident">Incident</see>).
		/// </summary>
		public e.Incident Incident
		{
			get
			{
				// Entries loaded by ID or by _Select have no incident object until this resolves
				// one from iIncidentID.
				if (incident == null) 
					if (log.iIncidentID != 0) incident = new e.Incident(log.iIncidentID);
				return incident;
			}
		}

		/// <summary>
		/// Field collection backed by this log entry's native fields.
		/// </summary>
		public FieldCollection RawFieldData { get { return log.Fields; } }

		/// <summary>
		/// Field collection backed by this log entry's user-defined fields.
		/// </summary>
		public FieldCollection UserFields { get { return log.UserFields; } }

		/// <summary>
		/// System note of the action taken against the incident.
		/// </summary>
		public string Resolution
		{
			get { return log.cResolution; }
			set { log.cResolution = value; }
		}

		/// <summary>
		/// A flag indicating whether this is a proxy-action.
		/// A proxy action is an action not taken by the assigned agent who is working on the incident.
		/// </summary>
		public bool Proxy 
		{ 
			get { return log.bProxy; }
			internal set { log.bProxy = value; }
		}

		/// <summary>
		/// The action 
		/// </summary>
		public IncidentLogAction Action 
		{
			get { return (IncidentLogAction) log.iIncidentActionID; }
			internal set { log.iIncidentActionID = (int)value; }
		}


		/// <summary>
		/// Get or set the agent who 'performed' the log entry.
		/// </summary>
		public e.Agent Agent
		{
			get
			{
				if (agent == null)
					if (log.iAgentID > 0) agent = new e.Agent(log.iAgentID);
				return agent;
			}
			set
			{
				// Null clears the acting agent and unsaved agents are rejected. Assigning the same
				// ID again returns early, which also skips the defaulting below.
				if (value == null)
				{
					agent = null;
					log.iAgentID = 0;
					return;
				}
				if (value.ID == 0)
					throw new EvolutionException("The agent being assigned has not been saved yet");
				if (value.ID == log.iAgentID) return;
				agent = value;
				log.iAgentID = agent.ID;
                // If no target agent is set yet, it defaults to the first agent in the incident's
                // escalation group when one exists, otherwise to the acting agent. With an
                // escalation group whose lookups find nothing, it becomes 0.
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
		/// Get or set the agent who will be working on this Incident. Any follow-ups and proxy actions 
		/// should be assigned to the agent associated with an incident.
		/// </summary>
		public e.Agent NewAgent
		{
			get
			{
				if (newAgent == null)
					if (log.iNewAgentID > 0) newAgent = new e.Agent(log.iNewAgentID);
				return newAgent;
			}
			set
			{
				if (value == null)
				{
					newAgent = null;
					log.iNewAgentID = 0;
				}
				else 
				{
					// Same saved-agent and same-ID rules as Agent, without any defaulting.
					if (value.ID == 0) throw new e.EvolutionException("The agent being assigned has not been saved yet");
					if (value.ID == log.iNewAgentID) return;
					newAgent = value;
					log.iNewAgentID = newAgent.ID;
				}
			}
		}

		#endregion
		#region methods

		/// <summary>
		/// Locate an Incident Log Entry using criteria.
		/// </summary><returns>Unique Identifier of an Incident Log Entry (see <see cref="SyreTra.IncidentLogEntry.ID"></see>).</returns>
		public static int Find(string criteria)
		{
			return i.DBIncidentLog.GetID(criteria);
		}

		/// <summary>
		/// Query for Incident Log Entries.
		/// </summary>
		/// <param name="criteria">Expression to select specific Incident Log Entry(ies).</param>
		/// <param name="sortOrder">Expression on the fields required by which to order the result.</param>
		/// <returns>Array of Incident Log Entries.</returns>
		public static IncidentLogEntry[] _Select(string criteria, string sortOrder)
		{
			DataTable entryLog = e.Internal.Database.DBIncidentLog.List("", criteria, sortOrder);
			IncidentLogEntry[] entryLogs = new IncidentLogEntry[entryLog.Rows.Count];
			// Each row is loaded into a fresh entry built with the parameterless constructor; the
			// incident stays null and is resolved lazily.
			for(int i = 0; i < entryLog.Rows.Count; i++) 
			{
				IncidentLogEntry entryLog1 = new e.IncidentLogEntry();
				entryLog1.log.Get(entryLog.Rows[i]);
				entryLogs[i] = entryLog1;
			}
			return entryLogs;
		}



		internal void Save() 
		{
			// Entries are write-once; saving again throws.
			if (log.idIncidentLog != 0)
				throw new e.EvolutionException("Incident log already saved and cannot be modified");
			
			// The incident must be inserted first, which OnPost ensures, since its ID is copied
			// here; the action date is the save time.
			log.iIncidentID = incident.ID;
			log.dActionDate = DateTime.Now;
			log.Insert();

			// With a contract, every saved log entry also inserts a contract transaction with zero
			// minutes and zero amount, dated today.
			if (incident.ContractID > 0)
			{
				i.DBContractTx ctx = new e.Internal.Database.DBContractTx();
				ctx.iIncidentID = incident.ID;
				ctx.iContractID = incident.ContractID;
				ctx.iDurationMins = 0; 
				ctx.fAmount = 0.0;
				ctx.dTimeStamp = DateTime.Now;
				ctx.dDate = s.DateTime.Today;
				ctx.Insert();
			}
		}



		/// <summary>
		/// Query for Incident Log Entries.
		/// </summary>
		/// <param name="criteria">Criteria for selecting a specific Incident Log Entry (ies).</param>
		/// <returns></returns>
		public static DataTable List(string criteria)
		{
			return List(criteria, string.Empty);
		}

		/// <summary>
		/// Query for Incident Log Entries.
		/// </summary>
		/// <param name="criteria">Expression to select specific Incident Log Entry (ies).</param>
		/// <param name="sortOrder">Expression on the fields required by which to order the result.</param>
		/// <returns></returns>
		public static DataTable List(string criteria, string sortOrder)
		{
			return e.Internal.Database.DBIncidentLog.List("", criteria, sortOrder);
		}

		/// <summary>
		/// Set an incident user-defined field value. 
		/// </summary>
		/// <param name="fieldName">Field Name of the Incident User Field to set.</param>
		/// <param name="fieldValue">Value to set.</param>
		public void SetUserField(string fieldName, object fieldValue)
		{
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

		#endregion


	}
}
