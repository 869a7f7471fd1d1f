using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	#region DBLotStatus
	/// <summary>Wrapper class for DBLotStatus records.</summary>
	internal class DBLotStatus : RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>Name of database table that holds the records (<c>_etblLotStatus</c>).</summary>
		public const string TABLENAME = "_etblLotStatus";
		
		/// <summary>Name of column that holds the field <c>idLotStatus</c>.</summary>
		public const string IDLOTSTATUS = "idLotStatus";
		/// <summary>Name of column that holds the field <c>cLotStatusDescription</c>.</summary>
		public const string CLOTSTATUSDESCRIPTION = "cLotStatusDescription";
		/// <summary>Name of column that holds the field <c>bAllowPurchases</c>.</summary>
		public const string BALLOWPURCHASES = "bAllowPurchases";
		/// <summary>Name of column that holds the field <c>bAllowSales</c>.</summary>
		public const string BALLOWSALES = "bAllowSales";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_iBranchID</c>.</summary>
		public const string _ETBLLOTSTATUS_IBRANCHID = "_etblLotStatus_iBranchID";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_dCreatedDate</c>.</summary>
		public const string _ETBLLOTSTATUS_DCREATEDDATE = "_etblLotStatus_dCreatedDate";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_dModifiedDate</c>.</summary>
		public const string _ETBLLOTSTATUS_DMODIFIEDDATE = "_etblLotStatus_dModifiedDate";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_iCreatedBranchID</c>.</summary>
		public const string _ETBLLOTSTATUS_ICREATEDBRANCHID = "_etblLotStatus_iCreatedBranchID";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_iModifiedBranchID</c>.</summary>
		public const string _ETBLLOTSTATUS_IMODIFIEDBRANCHID = "_etblLotStatus_iModifiedBranchID";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_iCreatedAgentID</c>.</summary>
		public const string _ETBLLOTSTATUS_ICREATEDAGENTID = "_etblLotStatus_iCreatedAgentID";
		/// <summary>Name of column that holds the field <c>_etblLotStatus_iModifiedAgentID</c>.</summary>
		public const string _ETBLLOTSTATUS_IMODIFIEDAGENTID = "_etblLotStatus_iModifiedAgentID";
		#endregion


		#region Constructors
		/// <summary>Standard constructor.</summary>
		public DBLotStatus()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotStatus");
			
			// Initialise managers
			fieldManager.Declare(IDLOTSTATUS, 0);
			fieldManager.Declare(CLOTSTATUSDESCRIPTION, String.Empty);
			fieldManager.Declare(BALLOWPURCHASES, false);
			fieldManager.Declare(BALLOWSALES, false);
			fieldManager.Declare(_ETBLLOTSTATUS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTSTATUS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTSTATUS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTSTATUS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTSTATUS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTSTATUS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLLOTSTATUS_IMODIFIEDAGENTID, 0);

			// Declare primary key fields
			fieldManager.Declare(IDLOTSTATUS, 0, true);
			
			// Initialise variables
			tableName = TABLENAME;
			branchIDFieldName = _ETBLLOTSTATUS_IBRANCHID;
		}
		
		#endregion	


		#region Instantiators
		/// <summary>Retrieves a DBLotStatus record by its primary key.</summary>
		/// <param name="idLotStatus">Value of field <c>idLotStatus</c>.</param>
		public static DBLotStatus GetRecord(int idLotStatus)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotStatus from PK");
			if (idLotStatus == 0)
				throw new EvolutionDatabaseException("Cannot instantiate LotStatus with idLotStatus == 0");
			
			DBLotStatus res = new DBLotStatus();
			res.Get(idLotStatus);
			return res;
		}
		#endregion
		

		#region Instance Methods
		/// <summary>Get the record specified by the primary key.</summary>
		/// <param name="idLotStatus">Database column <c>idLotStatus</c> of type <c>int</c>.</param>
		public override void Get(int idLotStatus)
		{
			string criteria = null;
			criteria = String.Format(@"
				idLotStatus = {0} 
			", idLotStatus);
			
			// Call Get(criteria)
			Get(criteria);
		}
		
		/// <summary>Get the <b>first</b> record in the table with the given criteria (overrides base method to original instance fields with database data).</summary>
		/// <param name="criteria">SQL where clause (excluding the Where keyword).</param>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblLotStatus");
			
			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select top 1 * from [_etblLotStatus] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Create criteria (only allow one record to be retrieved)
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblLotStatus record without criteria");
			
			comm.CommandText += criteria;
			
			// Get record
			// If this does not return a record, it is allowable to throw an exception, because 
			// the ID exists for sure, otherwise we could not instantiate the 
			// DBLotStatus class we are populating.
			if (conn == null) throw new EvolutionDatabaseException("Record (_etblLotStatus) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null ) comm.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("LotStatus record with '{0}' was not found.", criteria.Trim());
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

		/// <summary>Get ID of record identified by <c>criteria</c>.</summary>
		/// <remarks>Criteria format: <example>"wheredState='VIC'"</example></remarks>
		/// <param name="criteria">Any standard SQL 'where' criteria.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(String.Empty,criteria, String.Empty);
		}
		
		/// <summary>Get ID of record identified by <c>criteria</c>.</summary>
		/// <remarks>Criteria format: <example>"wheredState='VIC'"</example></remarks>
		/// <param name="joins">any join criteria to include in select (do not include the words JOIN or INNER JOIN).</param>
		/// <param name="criteria">any filter criteria to include in select (excluding the WHERE keyword).</param>
		/// <param name="order">any order by criteria to include in select (excluding the ORDER BY keyword).</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins,string filters,string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblLotStatus");
			
			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select top 1 idLotStatus from [_etblLotStatus] core " + joins + (filters.Length > 0?" where " + filters:String.Empty) + (order.Length > 0?" order by " + order:String.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Get record
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object idLotStatus = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null ) comm.Transaction = DatabaseContext.DBTransaction;
			idLotStatus = comm.ExecuteScalar();
			if (idLotStatus == null)
			{
				// a null return means no records found
				return -1;
			}
			else
			{
				return (int)idLotStatus;
			}
		}
		/// <summary>Lists records specified by criteria (no order by clause).</summary>
		/// <param name="joins">any join criteria to include in select (INNER and LEFT outer joins ONLY).</param>
		/// <param name="criteria">any filter criteria to include in select (excluding the WHERE keyword).</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins,string filters)
		{
			return List(joins,filters,String.Empty);
		}
		
		/// <summary>Lists records specified by criteria.</summary>
		/// <param name="joins">any join criteria to include in select (do not include the words [[INNER]] JOIN).</param>
		/// <param name="criteria">any filter criteria to include in select (excluding the WHERE keyword).</param>
		/// <param name="order">any order by criteria to include in select (excluding the ORDER BY keyword).</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins,string filters,string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblLotStatus");
			
			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select * from [_etblLotStatus] core " + joins + (filters.Length > 0?" where " + filters:String.Empty) + (order.Length > 0?" order by " + order:String.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Create a null adapter and datatable, then populate it.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adapter.SelectCommand = comm;
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(dt);
			
			return dt;
		}

		/// <summary>Inserts this instance into the database (for internal use only).</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblLotStatus");

			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);
			
			// Create the SQL
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_etblLotStatus] (\n");

			bool bFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (bFirst) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(fieldName + "\n");
				bFirst = false;
			}

			sql.Append(")\nvalues (\n");

			bFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (bFirst) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				bFirst = false;
			}
			sql.Append(")\nselect scope_identity() ");
			
			// Build parameter list
			comm.CommandText = sql.ToString();
			foreach (string fieldName in writableFields.FieldNames)
			{
				// Write null db values if this is a date that matches Defaults.NullDate
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
					comm.Parameters.AddWithValue("@" + fieldName,DBNull.Value);
				else
					comm.Parameters.AddWithValue("@" + fieldName,fields[fieldName]);
			}
			
			// Execute
			if (conn == null) throw new EvolutionDatabaseException("Record (_etblLotStatus) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Get generated identity column value
			rawFields[IDLOTSTATUS] = System.Convert.ToInt32(comm.ExecuteScalar());
		}

		/// <summary>Updates the corresponding database record to match the field values in this instance.</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblLotStatus");
			if (modifiedFields.Count == 0) return;
			
			// Create command
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand("", conn);
			
			// Create the SQL
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblLotStatus] set\n");

			bool bFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (bFirst) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				bFirst = false;
			}

			sql.Append("where ");

			// Build criteria from Primary Key columns

			sql.Append("idLotStatus = @idLotStatus\n");

			// Add params
			comm.CommandText = sql.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				// Write null db values if this is a date that matches Defaults.NullDate
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
					comm.Parameters.AddWithValue("@" + fieldName,DBNull.Value);
				else
					comm.Parameters.AddWithValue("@" + fieldName,fields[fieldName]);
			}

			comm.Parameters.AddWithValue("@idLotStatus", fields[IDLOTSTATUS]);
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Perform the update
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(comm);
			else
			{
				if (comm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion


		#region Properties
		/// <summary>Value of database field <c>idLotStatus</c>.</summary>
		/// <remarks>This property is part of the table's primary key. It's type is <c>int</c>.</remarks>
		public int idLotStatus
		{
			get	{return (int)readOnlyFields[IDLOTSTATUS]; }
			set	{ 	readOnlyFields[IDLOTSTATUS] = value; }
		}

		/// <summary>Value of database field <c>cLotStatusDescription</c>.</summary>
		/// <remarks>
		/// This is a variable length field with a maximum length of <c>50</c>.
		/// This field accepts a value of <c>null</c> which is stored in the database as a zero-length string.
		/// Type:  <c>string</c>
		/// </remarks>
		public string cLotStatusDescription
		{
			get	{return (string)fields[CLOTSTATUSDESCRIPTION]; }
			set	
			{
				if (value == null)
				{
					fields[CLOTSTATUSDESCRIPTION] = String.Empty;
					return;
				}
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotStatusDescription' in table '_etblLotStatus' accepts a maximum character length of 50.");
				fields[CLOTSTATUSDESCRIPTION] = value;
			}
		}

		/// <summary>Value of database field <c>bAllowPurchases</c>.</summary>
		/// <remarks>Type: <c>bool</c>.</remarks>
		public bool bAllowPurchases
		{
			get	{return (bool)fields[BALLOWPURCHASES]; }
			set	{ 	fields[BALLOWPURCHASES] = value; }
		}

		/// <summary>Value of database field <c>bAllowSales</c>.</summary>
		/// <remarks>Type: <c>bool</c>.</remarks>
		public bool bAllowSales
		{
			get	{return (bool)fields[BALLOWSALES]; }
			set	{ 	fields[BALLOWSALES] = value; }
		}


		/// <summary>Value of database field <c>_etblLotStatus_iBranchID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _etblLotStatus_iBranchID
		{
			get	{return (int)fields[_ETBLLOTSTATUS_IBRANCHID]; }
			set	{ 	fields[_ETBLLOTSTATUS_IBRANCHID] = value; }
		}

		/// <summary>Value of database field <c>_etblLotStatus_dCreatedDate</c>.</summary>
		/// <remarks>This field accepts an empty value which is stored in the database as null. It's type is <c>DateTime</c>.</remarks>
		public DateTime _etblLotStatus_dCreatedDate
		{
			get	{if (fields[_ETBLLOTSTATUS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLLOTSTATUS_DCREATEDDATE]; }
		}

		/// <summary>Value of database field <c>_etblLotStatus_dModifiedDate</c>.</summary>
		/// <remarks>This field accepts an empty value which is stored in the database as null. It's type is <c>DateTime</c>.</remarks>
		public DateTime _etblLotStatus_dModifiedDate
		{
			get	{if (fields[_ETBLLOTSTATUS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLLOTSTATUS_DMODIFIEDDATE]; }
		}

		/// <summary>Value of database field <c>_etblLotStatus_iCreatedBranchID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _etblLotStatus_iCreatedBranchID
		{
			get	{return (int)fields[_ETBLLOTSTATUS_ICREATEDBRANCHID]; }
		}

		/// <summary>Value of database field <c>_etblLotStatus_iModifiedBranchID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _etblLotStatus_iModifiedBranchID
		{
			get	{return (int)fields[_ETBLLOTSTATUS_IMODIFIEDBRANCHID]; }
		}

		/// <summary>Value of database field <c>_etblLotStatus_iCreatedAgentID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _etblLotStatus_iCreatedAgentID
		{
			get	{return (int)fields[_ETBLLOTSTATUS_ICREATEDAGENTID]; }
		}

		/// <summary>Value of database field <c>_etblLotStatus_iModifiedAgentID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _etblLotStatus_iModifiedAgentID
		{
			get	{return (int)fields[_ETBLLOTSTATUS_IMODIFIEDAGENTID]; }
		}
		#endregion

	// Custom code extension
	#region ICloneable Members

	public override object Clone() {
		DBLotStatus clone = (DBLotStatus)MemberwiseClone();
		
		// Re-assign all collection fields
		clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();

		clone.mapFieldManager();
		
		return clone;
	}

	#endregion
	}
	#endregion

}
