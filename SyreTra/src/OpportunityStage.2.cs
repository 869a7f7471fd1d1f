using System.Xml.Serialization;
using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra
{
	/// <summary>
	/// Summary description for OpportunityStage.
	/// </summary>
	public class OpportunityStage : BranchedRecordBase
	{
		/// <summary>
		/// Cache for State, filled on first read.
		/// </summary>
		OpportunityState	status;
	DBOpportunityStage	record = new DBOpportunityStage();

		public OpportunityStage()
			:base()
		{

		}

		public OpportunityStage(int id)
		{
			// The cached state is left unset and is loaded the first time State is read.
			record.Get(id);
		}

		#region Public Properties

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override int ID
		{
			get { return record.IDOpportunityStage; }
		}

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override long LongID
		{
			get { return record.IDOpportunityStage; }
		}

		#region internal override void Save()
		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion

		/// <summary>
		/// Gets or sets the name of this stage.
		/// </summary>
		public string Name
		{
			get { return record.cStageName; }
			set { record.cStageName = value; }
		}

		/// <summary>
		/// Gets or sets the description of this stage.
		/// </summary>
		public string Description
		{
			get { return record.cStageDescription; }
			set { record.cStageDescription = value; }
		}

		/// <summary>
		/// Gets or sets the state (status) for this stage.
		/// </summary>
		public OpportunityState State
		{
			get
			{
				// Only a positive status ID is loaded; 0 means no state and leaves the getter
				// returning null.
				if (status == null && record.iOpportunityStatusID > 0)
					status = new OpportunityState(record.iOpportunityStatusID);

				return status;
			}
			set
			{
				// The branch check runs before anything is assigned, so a rejected state leaves
				// both the ID and the cache unchanged.
				this.ValidateBranchRelation(value);

				// Null stores 0, the same value the getter treats as no state.
				if (value == null)
					record.iOpportunityStatusID = 0;
				else
					record.iOpportunityStatusID = value.ID;

				status = value;
			}
		}

		/// <summary>
		/// Gets or sets the default probability percentage for this stage.
		/// </summary>
		public double Probability
		{
			get { return record.fDefProbabilityPerc; }
			set
			{
				// Values outside 0 to 100 are rejected before the record is touched.
				TestRange(value, 0, 100, "probability percentage");
				record.fDefProbabilityPerc = value;
			}
		}

		#endregion

		#region Public Static Methods
		/// <summary>
		/// Gets a sales opportunity stage record id from system. 
		/// </summary>
		/// <param name="criteria">Delimited criteria to search the system for sales opportunity stage record.</param>
		/// <returns>The ID of the sales opportunity stage.</returns>
		/// <remarks>
		/// <para>Criteria is defined like '<i>column name</i> = '<i>description</i>'. Multiple criteria with
		/// AND or OR clause are supported e.g. 'cDescription = 'Negotiation' AND bFinal = 1'.</para>
		///	<para>SQL escape sequences are supported.</para>				
		/// </remarks>
		/// <exception cref="SyreTra.EvolutionException">Sales opportunity stage not found.</exception>
		public static int Find(string criteria)
		{ return DBOpportunityStage.GetID(criteria); }
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Gets a sales opportunity stage record id from system. 
		/// </summary>
		/// <param name="name">Opportunity Stage name.</param>
		/// <returns>The ID of the sales opportunity stage.</returns>
		/// <exception cref="SyreTra.EvolutionException">Sales opportunity stage not found.</exception>
		public static int FindByName(string name)
		{ return DBOpportunityStage.GetID(Utils.SqlEscape("cStageName = '{0}'", name)); }
		#endregion


		#region public static DataTable List(string criteria)
		/// <summary>
		/// Custom List function to return the current list of opportunity stages in the system, filtered by optional criteria string.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param> 
		/// <returns>Returns a DataTable of the matching opportunity stages</returns>
		public static DataTable List(string criteria)
		{ return DBOpportunityStage.List("", criteria, "iStageSequence"); }
		#endregion

		#region public static DataTable _ListCurrentBranch(string criteria)
		/// <summary>
		/// Restricts the list to the current branch through the _rtblOpportunityStage_iBranchID
		/// column.
		/// </summary>
		public static DataTable _ListCurrentBranch(string criteria)
		{ return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblOpportunityStage_iBranchID")); }
		#endregion

		/// <summary>
		/// Gets an OpportunityStage object by stage name.
		/// </summary>
		/// <param name="name">Sales stage name.</param> 
		/// <returns>The opportunity stage object.</returns>
		/// <exception cref="SyreTra.EvolutionException">Sales stage could not be found.</exception>
		static public OpportunityStage GetByName(string name)
		{
			// No "not found" check; the result of FindByName goes straight to the constructor.
			return new OpportunityStage(FindByName(name));
		}
		
		/// <summary>
		/// Always reports the AR module.
		/// </summary>
		public Module Module
		{ get { return Module.AR; } }


		#region protected internal override void OnSave()
		/// <summary>
		/// If the object has been created but not saved to the database, then this method saves the stored data.	
		/// If the object was created from an existing record in the database then any changes will be saved.
		/// </summary>
		protected internal override void OnSave()
		{
			// A null description throws a NullReferenceException here.
			if (Description.Length == 0)
				throw new EvolutionException("Opportunity stage's description cannot be empty");

			// Reading State loads it from the stored ID, so a dangling ID is caught here too.
			RejectNull(State, "Opportunity state not found or cannot be null");

			// The duplicate check runs only on insert, and it compares descriptions, not stage
			// names.
			if (ID == 0)
			{
				if (Find(Utils.SqlEscape("cStageDescription = '{0}'", Description)) != -1)
					throw new EvolutionException(string.Format("An opportunity stage with description '{0}' already exists", Description));
				
				record.Insert();
			}
			else
				record.Update();
		}
		#endregion

		#region protected internal override void OnDelete()
		/// <summary>
		/// Deleting an opportunity stage is not supported.
		/// </summary>
		protected internal override void OnDelete()
		{
		
			// Always throws; stages cannot be deleted through this class.
			throw new EvolutionException ("The method or operation is not supported.");
		}
		#endregion
	}
}
