/*
 * Wraps an incident priority row with its description, colour and default flag, loadable by id or
 * by description; it reads and edits values, but its save and delete always throw.
 */
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	public class Priority : BranchedRecordBase
	{
		private DBIncidentPriority record = new DBIncidentPriority();

		public Priority () {}
		public Priority (int id) { record.Get(id); }
		/// <summary>
		/// Looks up the id by exact description first, then loads that id.
		/// </summary>
		public Priority (string description) {record.Get(DBIncidentPriority.GetID(Utils.SqlEscape("cDescription = '{0}'", description))); }

		public static int Find (string criteria)
		{
			return DBIncidentPriority.GetID(criteria);
		}

		protected internal override void OnSave ()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		protected internal override void OnDelete ()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		public DataTable List(string criteria)
		{
			return DBIncidentPriority.List(string.Empty, criteria);
		}

		public Priority GetDefault()
		{
			// Finds the row flagged bDefault = 1 and loads it; it uses none of this instance's own
			// state.
			return new Priority(Find("bDefault = 1"));
		}

		public override int ID { get { return record.idIncidentPriority; } }
		public override long LongID { get { return record.idIncidentPriority; } }

		// Abstract properties
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID (int value)
		{
			record.BranchID = value;
		}

		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}
		public int Colour
		{
			get { return record.iColor; }
			set { record.iColor = value; }
		}
		/// <summary>
		/// Read-only here, so the default flag can only come from the stored row.
		/// </summary>
		public bool IsDefault { get { return record.bDefault; } }
	}
}
