/*
 * Represents a step in the sales-opportunity pipeline, with a name, description, default
 * probability and a linked opportunity state. The state is loaded lazily from the stored status id
 * and cached; setting it checks the branch relation and then writes both the cache and the id.
 * Lists are ordered by iStageSequence. OnSave requires a description and a state and, for new
 * stages only, rejects a description already stored.
 */
using System.Data;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	public class OpportunityStage: BranchedRecordBase
	{
		private DBOpportunityStage record = new DBOpportunityStage();

		public OpportunityStage(){}
		public OpportunityStage(int id){record.Get(id);}
		public override int ID { get { return record.IDOpportunityStage; } }
		public override long LongID { get { return record.IDOpportunityStage; } }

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
			get { return record.cStageName; }
			set { record.cStageName = value; }
		}

		public string Description
		{
			get { return record.cStageDescription; }
			set { record.cStageDescription = value; }
		}

		/// <summary>
		/// Cache for State; null means either not yet loaded or no state linked.
		/// </summary>
		private OpportunityState status;
		public OpportunityState State
		{
			get
			{
				if (status == null)
				{
					// Ids of 0 or below mean no state, so the getter returns null without a
					// lookup.
					if (record.iOpportunityStatusID > 0)
						status = new OpportunityState(record.iOpportunityStatusID);
				}
				return status;
			}
			set
			{
				// Runs before the null check, so the branch check also sees a null value.
				ValidateBranchRelation(value);
				if (value == null)
					record.iOpportunityStatusID = 0;
				else
					record.iOpportunityStatusID = value.ID;
				status = value;
			}
		}

		public double Probability
		{
			get { return record.fDefProbabilityPerc; }
			set
			{
				// Limits the value to the range 0 to 100 passed to TestRange.
				TestRange(value, 0, 100, "probability percentage");
				record.fDefProbabilityPerc = value;
			}
		}

		public static int Find (string criteria)
		{
			return DBOpportunityStage.GetID(criteria);
		}
		
		public static int FindByName (string name)
		{
			return DBOpportunityStage.GetID(Utils.SqlEscape("cStageName = '{0}'", name));
		}

		public static DataTable List (string criteria)
		{
			// The third argument sorts the results by iStageSequence.
			return DBOpportunityStage.List(string.Empty, criteria, "iStageSequence");
		}

		public static DataTable _ListCurrentBranch(string criteria)
		{
			return List(CombineBranchFilter(criteria, "_rtblOpportunityStage_iBranchID"));
		}

		public static OpportunityStage GetByName(string name)
		{
			return new OpportunityStage(FindByName(name));
		}

		public Module Module { get { return Module.AR; } }

		protected internal override void OnSave()
		{
			if (Description.Length == 0)
			{
				throw new EvolutionException("Opportunity stage's description cannot be empty");
			}
			// Goes through the State getter, so a stage holding only a stored status id is checked
			// after that state is loaded.
			RejectNull(State, "Opportunity state not found or cannot be null");

			if (ID == 0)
			{
				// Uniqueness is checked on description, not name, and only for new stages.
				if (Find(Utils.SqlEscape("cStageDescription = '{0}'", Description)) != -1)
					throw new EvolutionException(string.Format("An opportunity stage with description '{0}' already exists", Description));
				record.Insert();
			}else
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
