/*
 * Holds one agent group row in a DBAgentGroups record and finds it by ID, by group name or by free
 * SQL criteria. Name lookups double single quotes and match on cGroupName. The Find methods return
 * -1 when nothing matches, and the Get methods turn that into null instead of throwing. OnSave
 * checks that the name is not empty and not a duplicate, then inserts when ID is still 0 and
 * updates otherwise.
 */
using System.Runtime.InteropServices;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AgentGroup : BranchedRecordBase
	{
		private DBAgentGroups record = new DBAgentGroups();

		#region Constructors

		/// <summary>
		/// Initialies a new instance of the AgentGroup class in the unsaved state.
		/// </summary>
		public AgentGroup()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the AgentGroup class and assigns it a database record
		/// identified by its unique id.
		/// </summary>
		/// <param name="id">ID of the existing agent group record to assign.</param>
		public AgentGroup(int id)
		{
			record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the AgentGroup class and assigns it a database record
		/// identified by its name.
		/// </summary>
		/// <param name="name">Name of the existing agent group record to assign.</param>
		public AgentGroup(string name)
		{
			// This builds the same escaped cGroupName criteria as FindByName. A missing name
			// throws, whereas GetByName returns null for the same case.
			int id = DBAgentGroups.GetID(string.Format("cGroupName = '{0}'", EscapeSql(name)));
			if (id == -1)
				throw new EvolutionException(string.Format("Agent group '{0}' not found", name));
			record.Get(id);
		}
		#endregion
		
		#region RecordBase overrides

		/// <summary>Validates and commits to the Evolution database the data in the UI fields.</summary>
		protected internal override void OnSave()
		{
			// Name is the field checked here, even though the label passed is "description". Name
			// maps to cGroupName, the column used for lookups.
			TestEmpty(Name, "agent group", "description");
			// FindByName yields the ID of the row that already has this name, or -1, and
			// TestDuplicate judges that against this record.
			TestDuplicate(FindByName(Name), "agent group", Name);
			
			// ID comes from idAgentGroups, which is 0 until the group has been inserted.
			if (ID == 0)
				record.Insert();
			else
				record.Update();
		}

		/// <summary>
		/// The results are always sorted by cGroupName. An empty criteria string is passed through
		/// to DBAgentGroups.List as it is.
		/// </summary>
		public static DataTable List(string criteria)
		{
			return DBAgentGroups.List(string.Empty, criteria, "cGroupName");
		}

		/// <summary>
		/// Finds and returns the first AgentGroup that satisfies the criteria given as parameter.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		/// <returns>ID of the matching record or -1 if not found.</returns>
		public static int Find(string criteria)
		{
			return DBAgentGroups.GetID(criteria);
		}

		/// <summary>
		/// Locates an AgentGroup record by its name.
		/// </summary>
		/// <param name="name">The agent group name to look for.</param>
		/// <returns>ID of the record or -1 if no match if found.</returns>
		public static int FindByName(string name)
		{
			// For a name of Sales'X the criteria becomes cGroupName = 'Sales''X'. A null name
			// becomes cGroupName = ''.
			return Find(string.Format("cGroupName = '{0}'", EscapeSql(name)));

		}

		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

        /// <summary>
		/// Finds and returns the first AgentGroup that satisfies the criteria given as parameter.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		/// <returns>AgentGroup if found, null otherwise.</returns>
		public static AgentGroup Get(string criteria)
		{
			// The criteria is used as it is, with no escaping, so the caller must quote any values
			// inside it.
			int id = Find(criteria);
			if (id == -1) return null; else return new AgentGroup(id);
		}

		/// <summary>
		/// Gets the AgentGroup of the given name.
		/// </summary>
		/// <param name="name">The name to search by.</param>
		/// <returns>AgentGroup with given name or null if not found.</returns>
		public static AgentGroup GetByName(string name)
		{
			int id = FindByName(name);
			if (id == -1) return null; else return new AgentGroup(id);
		}

		#endregion

		#region Properties

		/// <summary>The unique system ID of the record.</summary>
		public override int ID
		{
			get { return record.idAgentGroups; }
		}
	
		/// <summary>The unique system ID of the record.</summary>
		public override long LongID
		{
			get { return record.idAgentGroups; }
		}

        /// <summary>
		/// Gets the branch ID of the record.
		/// </summary>
		internal override int getBranchID()
		{
			return record.BranchID;
		}

        /// <summary>
		/// Sets the branch ID of the record.
		/// </summary>
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>The AgentGroup name.</summary>
		public string Name
		{
			get { return record.cGroupName; }
			set { record.cGroupName = value; }
		}

		/// <summary>The agent group description.</summary>
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		#endregion

	}
}
