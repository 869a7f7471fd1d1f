/*
 * Represents a project row keyed by ProjectLink, whose code is fixed once the project is stored.
 * Static Find, Get and List helpers look projects up by filter or code. Get and GetByCode return
 * null where Find gives -1, while the string constructor throws instead. OnSave requires a code
 * and checks it against stored projects before inserting or updating.
 */
using System.Data;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Project: BranchedRecordBase
	{
		private DBProject record = new DBProject();

		public Project()
		{
			// New projects start active.
			record.ActiveProject = true;
		}
		public Project(int id) { record.Get(id); }
		public Project(string code)
		{
			int id = DBProject.GetID(Utils.SqlEscape("projectcode = '{0}'", code));
			// -1 is GetID's not-found result; here it becomes an exception rather than an empty
			// object.
			if (id == -1)
				throw new EvolutionException("Project with code '{0}' does not exist.", code);
			record.Get(id);
		}

		public override string ToString()
		{
			// Falls back to (Unknown) for a null or empty code, giving for example "Project:
			// (Unknown)".
			return string.Format("{0}: {1}", GetType().Name, string.IsNullOrEmpty(Code) ? "(Unknown)" : Code);
		}

		protected internal override void OnSave()
		{
			RejectEmpty(Code, "Project code cannot be empty.");
			// Passes the id stored under this code, together with the exception to raise, to the
			// base class duplicate check.
			RejectDuplicate(FindByCode(Code),
				new EvolutionException("A project with code '{0}' already exists.", Code));

			// An ID of 0 marks a project that has not been stored yet.
			if (ID == 0)
			{
				record.Insert();
			}
			else
				record.Update();
		}

		protected internal override void OnDelete()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		public static DataTable List(string criteria)
		{
			return DBProject.List(string.Empty, criteria);
		}

		public static DataTable _ListCurrentBranch(string criteria)
		{
			// Adds a condition on Project_iBranchID to the caller's filter before listing.
			return List(CombineBranchFilter(criteria, "Project_iBranchID"));
		}
		
		public static int Find (string criteria)
		{
			return DBProject.GetID(criteria);
		}

		public static int FindByCode(string code)
		{
			return Find(Utils.SqlEscape("ProjectCode = '{0}'", code));
		}

		public static Project Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1)
				return null;
			else
				return new Project(id);
		}

		public static Project GetByCode(string code)
		{
			int id = FindByCode(code);
			if (id == -1)
				return null;
			else
				return new Project(id);
		}

		public override int ID { get { return record.ProjectLink; } }
		public override long LongID { get { return record.ProjectLink; } }

		// Abstract properties
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID (int value)
		{
			record.BranchID = value;
		}

		public string Code
		{
			get { return record.ProjectCode; }
			set
			{
				// Once saved, assigning a different code throws; assigning the same code again is
				// allowed.
				if (ID != 0 && record.ProjectCode != value)
					throw new EvolutionException("An existing project's code cannot be changed");
				record.ProjectCode = value;
			}
		}

		public string Description
		{
			get { return record.Name; }
			set { record.Name = value; }
		}

		/// <summary>
		/// Description maps to the Name column, while ProjectDescription maps to the Description
		/// column.
		/// </summary>
		public string ProjectDescription
		{
			get { return record.Description; }
			set { record.Description = value; }
		}

		public bool Active
		{
			get { return record.ActiveProject; }
			set { record.ActiveProject = value; }
		}
	}
}
