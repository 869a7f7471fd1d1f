using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra
{
	/// <summary>
	/// Summary description for Competitor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Competitor : BranchedRecordBase
	{
		DBCompetitor record = new DBCompetitor();

		#region public Competitor
		/// <summary>
		/// Initializes a new instance of the Competitor class.
		/// </summary>
		public Competitor()
		: base()
		{}
		#endregion

		#region public Competitor(int id)
		/// <summary>
		/// Initializes a new instance of the Competitor class with known ID.
		/// </summary>
		/// <param name="id">ID for the new instance.</param>	
		public Competitor(int id)
		{
			record.Get(id);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override int ID
		{
			// The competitor ID is idCompetitor.
			get { return record.idCompetitor; }
		}

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override long LongID
		{
			get { return record.idCompetitor; }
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
		/// Gets or sets the name of this competitor.
		/// </summary>
		public string Name
		{
			get { return record.cCompanyName; }
			set { record.cCompanyName = value; }
		}

		/// <summary>
		/// Gets or sets the description of this competitor.
		/// </summary>
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}
		#endregion 

		#region Public Static Methods

		#region public static int Find(string criteria)
		/// <summary>
		/// Returns the id of a Competitor that matches the criteria.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param> 
		/// <returns>Returns the ID of the Competitor.</returns>
		public static int Find(string criteria)
		{ return DBCompetitor.GetID(criteria); }
		#endregion

		#region public static DataTable List(string criteria)
		/// <summary>
		/// Custom List function to return the current list of Competitors in the system, filtered by optional
		/// criteria string with specific columns.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param> 
		/// <returns>Returns a DataTable of the matching Competitors.</returns>
		public static DataTable List(string criteria)
		{ return DBCompetitor.List("", criteria); }
		#endregion
		#endregion

		#region protected internal override void OnSave()
		/// <summary>
		/// If the object has been created but not saved to the database, then this method saves the stored data.	
		/// If the object was created from an existing record in the database then any changes will be saved.
		/// </summary>
		protected internal override void OnSave()
		{
			// Only null is rejected; an empty name passes.
			if (Name == null)
				throw new EvolutionException("A competitor requires a name.");

			// The duplicate name check runs only on insert, so renaming an existing competitor to
			// a taken name is not caught here.
			if (ID == 0)
			{
				// The name is escaped for the lookup; -1 means no competitor has that name.
				if (Find(Utils.SqlEscape("cCompanyName = '{0}'", Name)) != -1)
					throw new EvolutionException(string.Format("A competitor with name '{0}' already exists", Name));
				
				record.Insert();
			}
			else
				record.Update();
		}
		#endregion
	}
}
