/*
 * Records in a DBNotify row that an agent was notified of a posted incident log entry; the row
 * starts unread and is dated at construction. Incident.OnPost builds it before reassigning the
 * incident, so it targets the agent assigned at that moment. It is saved after the log entry so
 * the entry's ID can be stored.
 */
namespace SyreTra
{
	using System;
	using e = SyreTra;

	/// <summary>
	/// Represents an incident log notification.
	/// </summary>
	public class IncidentLogNotification
	{
		/* private members */
		private e.Internal.Database.DBNotify record = new e.Internal.Database.DBNotify();
		private e.IncidentLogEntry logEntry;

		#region constructors

		public IncidentLogNotification(IncidentLogEntry logEntry)
		{
			this.logEntry = logEntry;
			// The recipient is fixed at construction from the incident's current agent.
			record.iForAgentID = logEntry.Incident.CurrentAgent.ID;
			record.bRead = false;
			record.dNotifyDate = DateTime.Now;
		}

		/// <summary>
		/// Create an instance of an existing incident log notification.
		/// </summary>
		/// <param name="id">Unique identitier of the incident log notification.</param>
		public IncidentLogNotification(int id)
		{
			record.Get(id);
		}

		#endregion

		#region methods

		/// <summary>
		/// Locate an Incident Log Notification using criteria.
		/// </summary>
		/// <returns>ID of an Incident Log Notification.</returns>
		public static int Find(string criteria)
		{
			return e.Internal.Database.DBNotify.GetID(criteria);
		}


		internal void Save()
		{
			// Incident and log IDs are copied at save time, since they exist only after both have
			// been inserted; an already stored notification is updated instead.
			if (logEntry != null)
			{
				record.iIncidentID = logEntry.Incident.ID;
				record.iIncidentLogID = logEntry.ID;
			}
			if (record.idNotify != 0)
				record.Update();
			else
				record.Insert();
		}

		#endregion

	}

}
