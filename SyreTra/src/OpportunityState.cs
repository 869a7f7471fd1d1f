/*
 * Represents an opportunity state with a name and a final flag; stages and opportunities point to
 * it by id. It can be found by name or filter, and GetByName returns null when nothing matches.
 * OnSave requires a non-empty name and, for new states only, rejects a name already stored.
 */
using System.Data;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	public class OpportunityState: BranchedRecordBase
	{
		private DBOpportunityStatus record = new DBOpportunityStatus();

		public OpportunityState() { }
		public OpportunityState(int id) { record.Get(id); }
		public override int ID { get { return record.IDOpportunityStatus; } }
		public override long LongID { get { return record.IDOpportunityStatus; } }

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
			get { return record.cStatusName; }
			set { record.cStatusName = value; }
		}

		/// <summary>
		/// Stored as given; nothing in this class reads it.
		/// </summary>
		public bool IsFinal
		{
			get { return record.bFinal; }
			set { record.bFinal = value; }
		}
		
		public static int Find (string criteria)
		{
			return DBOpportunityStatus.GetID(criteria);
		}

		public static int FindByName(string name)
		{
			return DBOpportunityStatus.GetID(Utils.SqlEscape("cStatusName = '{0}'", name));
		}

		public static DataTable List(string criteria)
		{
			return DBOpportunityStatus.List(string.Empty, criteria);
		}

		public static OpportunityState GetByName(string name)
		{
			// Uses the same filter as FindByName, but turns -1 into null instead of loading it.
			int id = Find(Utils.SqlEscape("cStatusName = '{0}'", name));
			if (id == -1)
				return null;
			else
				return new OpportunityState(id);
		}

		protected internal override void OnSave()
		{
			if (Name.Length == 0)
			{
				throw new EvolutionException("Opportunity state's name cannot be empty");
			}

			// Duplicate names are checked only on insert; an update saves without checking.
			if (ID == 0)
			{
				if (Find(Utils.SqlEscape("cStatusName = '{0}'", Name)) != -1)
					throw new EvolutionException(string.Format("An opportunity state with name '{0}' already exists", Name));
				record.Insert();
			}else
			{
				record.Update();
			}
		}

		protected internal override void OnDelete()
		{
			throw new EvolutionException("The method or operation is not implemented.");
		}
	}
}
