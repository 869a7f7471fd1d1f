using System.Data.SqlClient;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// This form is used to open a branch within a database.
	/// </summary>
	public class Branch : RecordBase
	{
		private BranchRecord			record = new BranchRecord();

		#region Public Properties
		
		/// <summary>
		/// Gets the description of this branch.
		/// </summary>
		public string Description
		{
			get { return record.Description; }
		}
	
		/// <summary>
		/// Is this the default/head office branch?
		/// </summary>
		public bool Default
		{
			get { return record.Default; }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// When this constructor is used this form will prompt the user to select a branch.
		/// </summary>
		public Branch()
			:this(true)
		{
		}

		/// <param name="open">When external forms are loaded for example COM-Connector etc. Set this to false to
		/// prompt a form to enter the branch. When a form is loaded within ACCPAC then set this to true.
		/// <br></br>
		/// If false select the branch from the form that opens if true the active company's branch will be used.
		/// </param>
		/// <exception cref="SyreTra.EvolutionException: No database is currently loaded">Occurs when the branch is active or <b>open</b> is set to false and no company is active or loaded.</exception>
		public Branch(bool open)
		{
			// With open set, the branch comes from the active company; otherwise Select is
			// expected to ask the user for one.
			if (open)
			{
				// Without a loaded company there is no branch ID to read, so this fails before any
				// record load is attempted.
				if (MasterDB.CompanyValid == false)
					throw new EvolutionException("No database is currently loaded");

				record.Get(MasterDB.BranchID);
			}
			else
				Select();			
		}

		/// <summary>
		/// Wraps a record that is already built, so nothing is read from the database here.
		/// </summary>
		internal Branch(SyreTra.Internal.Database.BranchRecord record)
		{
			this.record = record;
		}
		#endregion

		#region Public Methods
				
		/// <summary>
		/// Updates the current company's branch to this branch, answering all further <b>user persistent</b>
		/// queries to the new database.
		/// </summary>
		public void Open()
		{
			// Always throws; the branch can only be changed through the options form.
			throw new EvolutionException("Branches can no longer be modified at run-time, please select the new branch via the options form instead.");
		}
		#endregion
	}
}
