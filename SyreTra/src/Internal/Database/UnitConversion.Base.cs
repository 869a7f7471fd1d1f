namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using SyreTra;
	using System.Diagnostics;
	using System.Text;

	/// <summary>
	/// Provides an interface for the [_etblUnitConversion] table in the database.
	/// </summary>
	[Serializable()]
	internal class DBUnitConversion
		: RecordWrapperBase, ICacheable
	{

		#region Field and Table Name constants

		/// <summary>
		/// Name of the database table that this class maps to.
		/// </summary>
		public const string
			TABLENAME = "_etblUnitConversion";

		/// <summary>
		/// Database field 'idUnitConversion' (primary key, auto-generated, not null, unique(1))
		/// </summary>
		public const string
			IDUNITCONVERSION = "idUnitConversion";

		/// <summary>
		/// Database field 'iUnitAID' (not null)
		/// </summary>
		public const string
			IUNITAID = "iUnitAID";

		/// <summary>
		/// Database field 'fUnitAQty' (not null)
		/// </summary>
		public const string
			FUNITAQTY = "fUnitAQty";

		/// <summary>
		/// Database field 'iUnitBID' (not null)
		/// </summary>
		public const string
			IUNITBID = "iUnitBID";

		/// <summary>
		/// Database field 'fUnitBQty' (not null)
		/// </summary>
		public const string
			FUNITBQTY = "fUnitBQty";

		/// <summary>
		/// Database field 'fMarkup'
		/// </summary>
		public const string
			FMARKUP = "fMarkup";

		/// <summary>
		/// Database field '_etblUnitConversion_iBranchID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_IBRANCHID = "_etblUnitConversion_iBranchID";

		/// <summary>
		/// Database field '_etblUnitConversion_dCreatedDate' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_DCREATEDDATE = "_etblUnitConversion_dCreatedDate";

		/// <summary>
		/// Database field '_etblUnitConversion_dModifiedDate' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_DMODIFIEDDATE = "_etblUnitConversion_dModifiedDate";

		/// <summary>
		/// Database field '_etblUnitConversion_iCreatedBranchID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_ICREATEDBRANCHID = "_etblUnitConversion_iCreatedBranchID";

		/// <summary>
		/// Database field '_etblUnitConversion_iModifiedBranchID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_IMODIFIEDBRANCHID = "_etblUnitConversion_iModifiedBranchID";

		/// <summary>
		/// Database field '_etblUnitConversion_iCreatedAgentID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_ICREATEDAGENTID = "_etblUnitConversion_iCreatedAgentID";

		/// <summary>
		/// Database field '_etblUnitConversion_iModifiedAgentID' (not null)
		/// </summary>
		public const string
			_ETBLUNITCONVERSION_IMODIFIEDAGENTID = "_etblUnitConversion_iModifiedAgentID";

		#endregion

		#region Constructor

		public DBUnitConversion()
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Creating UnitConversion");

			fieldManager.Declare(IDUNITCONVERSION, 0);
			fieldManager.Declare(IUNITAID, 0);
			fieldManager.Declare(FUNITAQTY, 0.0);
			fieldManager.Declare(IUNITBID, 0);
			fieldManager.Declare(FUNITBQTY, 0.0);
			fieldManager.Declare(FMARKUP, 0.0);
			fieldManager.Declare(_ETBLUNITCONVERSION_IBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITCONVERSION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITCONVERSION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_IMODIFIEDAGENTID, 0);


			// PKFields

			fieldManager.Declare(IDUNITCONVERSION, 0, true);

			tableName		= TABLENAME;
			branchIDFieldName = _ETBLUNITCONVERSION_IBRANCHID;
		}

		#endregion

		#region Record methods

		/// <summary>
		/// Builds on the Constructor by adding a Get stage before returning the instance. 
		/// </summary>
		/// <param name="idUnitConversion"></param>
		public static DBUnitConversion GetRecord(int idUnitConversion)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Creating UnitConversion from PK");

			if (idUnitConversion == 0)
				throw new EvolutionDatabaseException(
					"Cannot instantiate UnitConversion with idUnitConversion == 0");

			DBUnitConversion _DBUnitConversion = new DBUnitConversion();
			_DBUnitConversion.Get(idUnitConversion);
			return _DBUnitConversion;
		}

		/// <summary>
		/// Builds this instance of UnitConversion with data from the database. 
		/// </summary>
		public override void Get(int idUnitConversion)
		{
			string criteria = null;
			
			criteria = string.Format(@"
				idUnitConversion = {0} 
			", idUnitConversion);
			
			this.Get(criteria);
		}

		/// <summary>
		/// Builds this instance of UnitConversion with data from the database, 
		/// based on a custom WHERE clause. The WHERE keyword must not appear in the clause.
		/// Throws an exception if no row is returned.
		/// </summary>
		/// <param name="criteria">The custom WHERE clause to apply (excluding the WHERE keyword)</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Getting _etblUnitConversion");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 * from [_etblUnitConversion] where " , conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblUnitConversion record without criteria");
			cmd.CommandText += criteria;

			// If we're not in the context of a transaction, a connection needs opening
			if (conn == null) throw new EvolutionDatabaseException(
				"Record (_etblUnitConversion) cannot be retrieved: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException(
					"UnitConversion record with '{0}' was not found."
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
				"Getting ID from _etblUnitConversion");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 idUnitConversion from [_etblUnitConversion] core "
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
		/// Returns a DataTable populated with UnitConversion instances,
		/// based on custom/joins clauses
		/// </summary>
		/// <param name="joins">The custom zero or more JOIN clauses (starting with a space)</param>
		/// <param name="filters">The custom zero or more WHERE clauses (excluding the WHERE keyword and starting with a space)</param>
		/// <returns>A DataTable populated with UnitConversion instances</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
	
		/// <summary>
		/// Returns a DataTable populated with UnitConversion instances,
		/// based on custom/join clauses
		/// </summary>
		/// <param name="joins">The custom zero or more JOIN clauses (starting with a space)</param>
		/// <param name="filters">The custom zero or more WHERE clauses (excluding the WHERE keyword and starting with a space)</param>
		/// <param name="order">The custom zero or more ORDER BY clauses (excluding the ORDER BY keyword, but start with a space)</param>
		/// <returns>A DataTable populated with UnitConversion instances</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Listing _etblUnitConversion");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from [_etblUnitConversion] core "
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
				"Inserting into _etblUnitConversion");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder stmt = new StringBuilder();
			stmt.Append("insert into [_etblUnitConversion] (\n");
			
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
				"Record (_etblUnitConversion) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDUNITCONVERSION] = Convert.ToInt32(cmd.ExecuteScalar());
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
				"Updating _etblUnitConversion");

			if (modifiedFields.Count == 0) return;
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder stmt = new StringBuilder();
			stmt.Append("update [_etblUnitConversion] set\n");
			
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

			stmt.Append(IDUNITCONVERSION + " = @" 
			+ IDUNITCONVERSION + "\n"			);
			
			
			cmd.CommandText = stmt.ToString();
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (System.DateTime) fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			cmd.Parameters.AddWithValue("@" + IDUNITCONVERSION, fields[IDUNITCONVERSION]);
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
		/// Provides access to the 'idUnitConversion' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public int idUnitConversion
		{
			get { return (int) readOnlyFields[IDUNITCONVERSION]; } 
			set { readOnlyFields[IDUNITCONVERSION]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the 'iUnitAID' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public int iUnitAID
		{
			get { return (int) fields[IUNITAID]; } 
			set { fields[IUNITAID]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the 'fUnitAQty' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public double fUnitAQty
		{
			get { return (double) fields[FUNITAQTY]; } 
			set { fields[FUNITAQTY]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the 'iUnitBID' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public int iUnitBID
		{
			get { return (int) fields[IUNITBID]; } 
			set { fields[IUNITBID]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the 'fUnitBQty' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public double fUnitBQty
		{
			get { return (double) fields[FUNITBQTY]; } 
			set { fields[FUNITBQTY]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the 'fMarkup' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public double fMarkup
		{
			get { return (double) fields[FMARKUP]; } 
			set { fields[FMARKUP]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_iBranchID' field for reads and writes (add/updates)
		/// 
		/// 
		/// </summary>
		public int _etblUnitConversion_iBranchID
		{
			get { return (int) fields[_ETBLUNITCONVERSION_IBRANCHID]; } 
			set { fields[_ETBLUNITCONVERSION_IBRANCHID]
				= value; }
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_dCreatedDate' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public DateTime _etblUnitConversion_dCreatedDate
		{
			get { return fields[_ETBLUNITCONVERSION_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_ETBLUNITCONVERSION_DCREATEDDATE]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_dModifiedDate' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public DateTime _etblUnitConversion_dModifiedDate
		{
			get { return fields[_ETBLUNITCONVERSION_DMODIFIEDDATE] == DBNull.Value? Defaults.NullDate : (DateTime) fields[_ETBLUNITCONVERSION_DMODIFIEDDATE]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_iCreatedBranchID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitConversion_iCreatedBranchID
		{
			get { return (int) fields[_ETBLUNITCONVERSION_ICREATEDBRANCHID]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_iModifiedBranchID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitConversion_iModifiedBranchID
		{
			get { return (int) fields[_ETBLUNITCONVERSION_IMODIFIEDBRANCHID]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_iCreatedAgentID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitConversion_iCreatedAgentID
		{
			get { return (int) fields[_ETBLUNITCONVERSION_ICREATEDAGENTID]; } 
		}
		
		/// <summary>
		/// Provides access to the '_etblUnitConversion_iModifiedAgentID' field for reads
		/// This value will be automatically generated by the database and should not be set.
		/// 
		/// 
		/// </summary>
		public int _etblUnitConversion_iModifiedAgentID
		{
			get { return (int) fields[_ETBLUNITCONVERSION_IMODIFIEDAGENTID]; } 
		}
		#endregion


		public override object Clone()
		{
			DBUnitConversion clone = this.MemberwiseClone() as DBUnitConversion;
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
