namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using SyreTra;
	using System.Diagnostics;
	using System.Text;

	/// <summary>
	/// Provides an interface for the [_etblUnitCategory] table in the database.
	/// </summary>
	[Serializable()]
	internal class DBUnitCategory
		: RecordWrapperBase, ICacheable
	{

		#region Field and Table Name constants

		/// <summary>
		/// Name of the database table that this class maps to.
		/// </summary>
		public const string
			TABLENAME = "_etblUnitCategory";

		/// <summary>
		/// Database field 'idUnitCategory' (primary key, auto-generated, not null, unique(1))
		/// </summary>
		public const string
			IDUNITCATEGORY = "idUnitCategory";

		/// <summary>
		/// Database field 'cUnitCatDescription' 
		/// Max Length = 20
		/// </summary>
		public const string
			CUNITCATDESCRIPTION = "cUnitCatDescription";

		/// <summary>
		/// Database field '_etblUnitCategory_iBranchID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_IBRANCHID = "_etblUnitCategory_iBranchID";

		/// <summary>
		/// Database field '_etblUnitCategory_dCreatedDate' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_DCREATEDDATE = "_etblUnitCategory_dCreatedDate";

		/// <summary>
		/// Database field '_etblUnitCategory_dModifiedDate' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_DMODIFIEDDATE = "_etblUnitCategory_dModifiedDate";

		/// <summary>
		/// Database field '_etblUnitCategory_iCreatedBranchID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_ICREATEDBRANCHID = "_etblUnitCategory_iCreatedBranchID";

		/// <summary>
		/// Database field '_etblUnitCategory_iModifiedBranchID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_IMODIFIEDBRANCHID = "_etblUnitCategory_iModifiedBranchID";

		/// <summary>
		/// Database field '_etblUnitCategory_iCreatedAgentID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_ICREATEDAGENTID = "_etblUnitCategory_iCreatedAgentID";

		/// <summary>
		/// Database field '_etblUnitCategory_iModifiedAgentID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCATEGORY_IMODIFIEDAGENTID = "_etblUnitCategory_iModifiedAgentID";

		#endregion

		#region Constructor

		public DBUnitCategory()
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Creating UnitCategory");

			fieldManager.Declare(IDUNITCATEGORY, 0);
			fieldManager.Declare(CUNITCATDESCRIPTION, string.Empty);
			fieldManager.Declare(_ETBLUNITCATEGORY_IBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCATEGORY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITCATEGORY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITCATEGORY_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCATEGORY_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCATEGORY_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLUNITCATEGORY_IMODIFIEDAGENTID, 0);


			// PKFields

			fieldManager.Declare(IDUNITCATEGORY, 0, true);

			tableName		= TABLENAME;
			branchIDFieldName = _ETBLUNITCATEGORY_IBRANCHID;
		}

		#endregion

		#region Record methods

		/// <summary>
		/// Builds on the Constructor by adding a Get stage before returning the instance. 
		/// </summary>
		/// <param name="idUnitCategory"></param>
		public static DBUnitCategory GetRecord(int idUnitCategory)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Creating UnitCategory from PK");

			if (idUnitCategory == 0)
				throw new EvolutionDatabaseException(
					"Cannot instantiate UnitCategory with idUnitCategory == 0");

			DBUnitCategory _DBUnitCategory = new DBUnitCategory();
			_DBUnitCategory.Get(idUnitCategory);
			return _DBUnitCategory;
		}

		/// <summary>
		/// Builds this instance of UnitCategory with data from the database. 
		/// </summary>
		public override void Get(int idUnitCategory)
		{
			string criteria = null;
			
			criteria = string.Format(@"
				idUnitCategory = {0} 
			", idUnitCategory);
			
			this.Get(criteria);
		}

		/// <summary>
		/// Builds this instance of UnitCategory with data from the database, 
		/// based on a custom WHERE clause. The WHERE keyword must not appear in the clause.
		/// Throws an exception if no row is returned.
		/// </summary>
		/// <param name="criteria">The custom WHERE clause to apply (excluding the WHERE keyword)</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Getting _etblUnitCategory");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 * from [_etblUnitCategory] where " , conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblUnitCategory record without criteria");
			cmd.CommandText += criteria;

			// If we're not in the context of a transaction, a connection needs opening
			if (conn == null) throw new EvolutionDatabaseException(
				"Record (_etblUnitCategory) cannot be retrieved: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException(
					"UnitCategory record with '{0}' was not found."
					,criteria.Trim());
			}
			try 
			{
				reader.Read();
				readFields(reader);
			} 
			finally 
			{
				reader.Close();
			}

		}


		/// <summary>
		/// Populates the ID of this instance from a custom WHERE clause. 
		/// The WHERE keyword must not appear in the clause.
		/// </summary>
		/// <param name="criteria">The custom WHERE clause to apply 
		/// (excluding the WHERE keyword and starting with a space)</param>
		/// <returns>The ID of the matching record or -1 if not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Populates the ID of this instance from a custom query, with the presumption that 
		/// the ID field is called 'id[something]'.
		/// </summary>
		/// <param name="joins">The custom zero or more JOIN clauses (starting with a space)</param>
		/// <param name="filters">The custom zero or more WHERE clauses (excluding the WHERE keyword and starting with a space)</param>
		/// <param name="order">The custom zero or more ORDER BY clauses (excluding the ORDER BY keyword, but start with a space)</param>
		/// <returns>The ID of the matching record or -1 if not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Getting ID from _etblUnitCategory");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 idUnitCategory from [_etblUnitCategory] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// If we're not in the context of a transaction, a connection needs opening
			if (conn == null) throw new EvolutionDatabaseException(
				"Record cannot be retrieved: database connection has not been initialised.");
			
			object val = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			val = cmd.ExecuteScalar();
			if (val == null)
			{
				return -1;
			}
			else 
			{
				return (int)val;
			}
		}
		
		/// <summary>
		/// Returns a DataTable populated with UnitCategory instances,
		/// based on custom/joins clauses
		/// </summary>
		/// <param name="joins">The custom zero or more JOIN clauses (starting with a space)</param>
		/// <param name="filters">The custom zero or more WHERE clauses (excluding the WHERE keyword and starting with a space)</param>
		/// <returns>A DataTable populated with UnitCategory instances</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
	
		/// <summary>
		/// Returns a DataTable populated with UnitCategory instances,
		/// based on custom/join clauses
		/// </summary>
		/// <param name="joins">The custom zero or more JOIN clauses (starting with a space)</param>
		/// <param name="filters">The custom zero or more WHERE clauses (excluding the WHERE keyword and starting with a space)</param>
		/// <param name="order">The custom zero or more ORDER BY clauses (excluding the ORDER BY keyword, but start with a space)</param>
		/// <returns>A DataTable populated with UnitCategory instances</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Listing _etblUnitCategory");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from [_etblUnitCategory] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable list = new DataTable();

			adapter.SelectCommand = cmd;
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(list);
			return list;
		}

	
		/// <summary>
		/// Insert the currently loaded record into the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Inserting into _etblUnitCategory");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder stmt = new StringBuilder();
			stmt.Append("insert into [_etblUnitCategory] (\n");
			
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first) stmt.Append("\t ");
				else stmt.Append("\t,");

				stmt.Append(fieldName + "\n");
				first = false;
			}
			
			stmt.Append(")\n" +
				"values (\n");
			
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first) stmt.Append("\t @");
				else stmt.Append("\t,@");
							
				stmt.Append(fieldName + "\n");
				first = false;
			}
			
			stmt.Append(")\n" +
				"select scope_identity() ");
			
			cmd.CommandText = stmt.ToString();
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (System.DateTime) fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null) throw new EvolutionDatabaseException(
				"Record (_etblUnitCategory) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDUNITCATEGORY] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Update the database with the changes made to this instance 
		/// (determined by RecordWrapperBase.modifiedFields)
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Updating _etblUnitCategory");

			if (modifiedFields.Count == 0) return;
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder stmt = new StringBuilder();
			stmt.Append("update [_etblUnitCategory] set\n");
			
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first) stmt.Append("\t ");
				else stmt.Append("\t,");

				stmt.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			
			// primary key field
			stmt.Append("where ");

			stmt.Append(IDUNITCATEGORY + " = @" 
			+ IDUNITCATEGORY + "\n"			);
			
			
			cmd.CommandText = stmt.ToString();
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (System.DateTime) fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			cmd.Parameters.AddWithValue("@" + IDUNITCATEGORY, fields[IDUNITCATEGORY]);
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException(
				"Record cannot be updated: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) conn.Open();

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException(
					"No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Field Get/Set Properties

		/// <summary>
		/// Provides access to the 'idUnitCategory' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public int idUnitCategory
		{
			get { return (int) readOnlyFields[IDUNITCATEGORY]; } 
			set { readOnlyFields[IDUNITCATEGORY]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the 'cUnitCatDescription' field for reads and writes (add/updates)
		/// Max Length = 20
		/// 
		/// 
		/// </summary>
		public string cUnitCatDescription
		{
			get { return (string) fields[CUNITCATDESCRIPTION]; } 
			set { 
				if(value == null) {
				fields[CUNITCATDESCRIPTION] = string.Empty;
				}
				else {
				if(value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUnitCatDescription' in table '_etblUnitCategory' accepts a maximum character length of 20.");
				fields[CUNITCATDESCRIPTION]
					= value; }}
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_iBranchID' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public int _etblUnitCategory_iBranchID
		{
			get { return (int) fields[_ETBLUNITCATEGORY_IBRANCHID]; } 
			set { fields[_ETBLUNITCATEGORY_IBRANCHID]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_dCreatedDate' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public DateTime _etblUnitCategory_dCreatedDate
		{
			get { return fields[_ETBLUNITCATEGORY_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_ETBLUNITCATEGORY_DCREATEDDATE]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_dModifiedDate' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public DateTime _etblUnitCategory_dModifiedDate
		{
			get { return fields[_ETBLUNITCATEGORY_DMODIFIEDDATE] == DBNull.Value? Defaults.NullDate : (DateTime) fields[_ETBLUNITCATEGORY_DMODIFIEDDATE]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_iCreatedBranchID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitCategory_iCreatedBranchID
		{
			get { return (int) fields[_ETBLUNITCATEGORY_ICREATEDBRANCHID]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_iModifiedBranchID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitCategory_iModifiedBranchID
		{
			get { return (int) fields[_ETBLUNITCATEGORY_IMODIFIEDBRANCHID]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_iCreatedAgentID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitCategory_iCreatedAgentID
		{
			get { return (int) fields[_ETBLUNITCATEGORY_ICREATEDAGENTID]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitCategory_iModifiedAgentID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitCategory_iModifiedAgentID
		{
			get { return (int) fields[_ETBLUNITCATEGORY_IMODIFIEDAGENTID]; } 
		}
		#endregion


		public override object Clone()
		{
			DBUnitCategory clone = this.MemberwiseClone() as DBUnitCategory;
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
