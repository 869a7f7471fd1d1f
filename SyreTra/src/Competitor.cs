/*
 * Represents a competitor company with a name and description, loadable by id and found or listed
 * by filter. Saving requires a name and, for a new record only, rejects a name already stored;
 * deleting always throws.
 */
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Competitor : BranchedRecordBase
	{
		private DBCompetitor record = new DBCompetitor();

		public Competitor()
		{
		}
		public Competitor(int id) { record.Get(id); }
		public override int ID { get { return record.idCompetitor; } }
		public override long LongID { get { return record.idCompetitor; } }

		// Abstract properties
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		public string Name
		{
			get { return record.cCompanyName; }
			set { record.cCompanyName = value; }
		}
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		public static int Find(string criteria)
		{
			return DBCompetitor.GetID(criteria);
		}

		public static DataTable List(string criteria)
		{
			return DBCompetitor.List(string.Empty, criteria);
		}

		protected internal override void OnSave()
		{
			// Only null is rejected; an empty name passes this check.
			if (Name == null)
				throw new EvolutionException("A competitor requires a name.");
			// The duplicate-name check runs only on insert, so renaming a stored competitor to an
			// existing name is not caught here.
			if (ID == 0)
			{
				if (Find(Utils.SqlEscape("cCompanyName = '{0}'", Name)) != -1)
					throw new EvolutionException(string.Format("A competitor with name '{0}' already exists", Name));
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		protected internal override void OnDelete()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}
	}
}
