/*
 * Read-only accessor for one incident-type row, loaded by ID or by description and exposing its
 * description, group ID and escalation group ID. OnSave and OnDelete always throw, so the row can
 * only be read. The static methods return DataTables filtered by the caller's criteria, optionally
 * narrowed by branch.
 */
namespace SyreTra
{
	using System;
	using System.Data;

	using SyreTra.Internal.Database;


	/// <summary>
	/// Summary description for IncidentType.
	/// </summary>
	public class IncidentType : BranchedRecordBase
	{
		private DBIncidentType record = new DBIncidentType();

		/// <summary>
		/// Create an IncidentType accessor for the incident type with th specified ID
		/// </summary>
		/// <param name="id">The ID of the incident type to load</param>
		public IncidentType(int id)
		{
			// Loads straight by ID, with no not-found check of its own.
			record.Get(id);
		}

		/// <summary>
		/// Create an IncidentType accessor for the incident type with th specified description
		/// </summary>
		/// <param name="description">The description of the incident type to load</param>
		public IncidentType(string description)
		{
			// Escapes the description into the cDescription filter; a result of -1 means no match
			// and is reported by name before any load is tried.
			int id = DBIncidentType.GetID(Utils.SqlEscape("cDescription = '{0}'", description));
			if(id == -1)
				throw new EvolutionException(string.Format("Incident Type '{0}' not found", description));
			record.Get(id);
		}

		/// <summary>
		/// Gets the unique ID of this Incident Type
		/// </summary>
		public override int ID
		{
			get { return record.idIncidentType; }
		}

		/// <summary>
		/// Gets the unique ID of this Incident Type
		/// </summary>
		public override long  LongID
		{
			get { return record.idIncidentType;}
		}

		/// <summary>
		/// The branch ID is read from and written to the loaded record, although OnSave never
		/// stores it.
		/// </summary>
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Gets the description of this incident type
		/// </summary>
		public string Description
		{
			get { return record.cDescription; }
		}

		/// <summary>
		/// Gets the incident type group ID
		/// </summary>
		public int IncidentTypeGroupID
		{
			get { return record.iIncidentTypeGroupID; }
		}

		/// <summary>
		/// Gets the escalation group ID
		/// </summary>
		public int EscalationGroupID
		{
			get { return record.iEscGroupID; }
		}

		/// <summary>
		/// Saving an Incident Type is not supported
		/// </summary>
		protected internal override void OnSave()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		/// <summary>
		/// Deleting IncidentTypes is not supported.  
		/// IncidentTypes cannot be deleted
		/// </summary>
		protected internal override void OnDelete()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		/// <summary>
		/// List Incident Types that meet the specified criteria
		/// </summary>
		/// <param name="criteria">The criteria</param>
		/// <returns>The list of incident types that meet the specified criteria</returns>
		public static DataTable List(string criteria)
		{
			// Passes an empty first argument and the caller's criteria straight through to the
			// table query.
			return DBIncidentType.List("", criteria);
		}
		/// <summary>
		/// List the Incident Types that are in the current branch or in which include all branches
		/// </summary>
		/// <param name="criteria">Additional criteria</param>
		/// <returns>The list of incident types matching the filter</returns>
		public static DataTable _ListCurrentBranch(string criteria)
		{
			// Hands the caller's criteria and the branch column name _rtblIncidentType_iBranchID
			// to CombineBranchFilter, then lists with the combined filter.
			return List(CombineBranchFilter(criteria, "_rtblIncidentType_iBranchID"));
		}
	}
}
