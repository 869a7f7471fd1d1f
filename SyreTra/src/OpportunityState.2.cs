using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra
{
	/// <summary>
	/// Represents the state (status) of a sales opportunity.
	/// </summary>
	public class OpportunityState : BranchedRecordBase
	{
		DBOpportunityStatus	record = new DBOpportunityStatus();

		/// <summary>
		/// Initializes a new instance of the OpportunityState class.
		/// </summary>
		public OpportunityState()
			:base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the OpportunityState class with known ID.
		/// </summary>
		/// <param name="id">ID for the new instance.</param>
		public OpportunityState(int id)
		{
			record.Get(id);
		}

		#region Public Properties

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override int ID
		{
			// The state ID is IDOpportunityStatus.
			get { return record.IDOpportunityStatus; }
		}

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override long LongID
		{
			get { return record.IDOpportunityStatus; }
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
		/// Gets or sets the name of this state.
		/// </summary>
		public string Name
		{
			get { return record.cStatusName; }
			set { record.cStatusName = value; }
		}

		/// <summary>
		/// Gets or sets whether this state is final.
		/// </summary>
		public bool IsFinal
		{
			get { return record.bFinal; }
			set { record.bFinal = value; }
		}

		#endregion

		#region Public Static Methods
		/// <summary>
		/// Gets a sales opportunity state record id from system.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param>
		/// <returns>The ID of the sales opportunity state.</returns>
		public static int Find(string criteria)
		{ return DBOpportunityStatus.GetID(criteria); }

		/// <summary>
		/// Gets a sales opportunity state record id by name.
		/// </summary>
		/// <param name="name">Opportunity state name.</param>
		/// <returns>The ID of the sales opportunity state.</returns>
		public static int FindByName(string name)
		{ return DBOpportunityStatus.GetID(Utils.SqlEscape("cStatusName = '{0}'", name)); }

		/// <summary>
		/// Custom List function to return the current list of opportunity states in the system, filtered by optional criteria string.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param>
		/// <returns>Returns a DataTable of the matching opportunity states</returns>
		public static DataTable List(string criteria)
		{ return DBOpportunityStatus.List("", criteria); }

		/// <summary>
		/// Gets an OpportunityState object by name.
		/// </summary>
		/// <param name="name">Opportunity state name.</param>
		/// <returns>The opportunity state, or <b>null</b> if it is not present.</returns>
		static public OpportunityState GetByName(string name)
		{
			int id = Find(Utils.SqlEscape("cStatusName = '{0}'", name));
			// Returns null rather than throwing when no state has that name.
			return id == -1 ? null : new OpportunityState(id);
		}
		#endregion

		#region protected internal override void OnSave()
		/// <summary>
		/// If the object has been created but not saved to the database, then this method saves the stored data.	
		/// If the object was created from an existing record in the database then any changes will be saved.
		/// </summary>
		protected internal override void OnSave()
		{
			// A null name throws a NullReferenceException here.
			if (Name.Length == 0)
				throw new EvolutionException("Opportunity state's name cannot be empty");

			// Names are checked for duplicates only on insert, so renaming an existing state is
			// not checked.
			if (ID == 0)
			{
				if (Find(Utils.SqlEscape("cStatusName = '{0}'", Name)) != -1)
					throw new EvolutionException(string.Format("An opportunity state with name '{0}' already exists", Name));

				record.Insert();
			}
			else
				record.Update();
		}
		#endregion

		#region protected internal override void OnDelete()
		/// <summary>
		/// Deleting an opportunity state is not supported.
		/// </summary>
		protected internal override void OnDelete()
		{
			// Always throws; states cannot be deleted through this class.
			throw new EvolutionException("The method or operation is not implemented.");
		}
		#endregion
	}
}
