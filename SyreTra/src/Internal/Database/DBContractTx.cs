using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	#region DBContractTx
	/// <summary>Wrapper class for DBContractTx records.</summary>
	internal class DBContractTx : RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>Name of database table that holds the records (<c>_rtblContractTx</c>).</summary>
		public const string TABLENAME = "_rtblContractTx";
		
		/// <summary>Name of column that holds the field <c>idContractTx</c>.</summary>
		public const string IDCONTRACTTX = "idContractTx";
		/// <summary>Name of column that holds the field <c>dDate</c>.</summary>
		public const string DDATE = "dDate";
		/// <summary>Name of column that holds the field <c>iContractID</c>.</summary>
		public const string ICONTRACTID = "iContractID";
		/// <summary>Name of column that holds the field <c>iIncidentID</c>.</summary>
		public const string IINCIDENTID = "iIncidentID";
		/// <summary>Name of column that holds the field <c>fAmount</c>.</summary>
		public const string FAMOUNT = "fAmount";
		/// <summary>Name of column that holds the field <c>iDurationMins</c>.</summary>
		public const string IDURATIONMINS = "iDurationMins";
		/// <summary>Name of column that holds the field <c>dTimeStamp</c>.</summary>
		public const string DTIMESTAMP = "dTimeStamp";
		/// <summary>Name of column that holds the field <c>cTxInvoice</c>.</summary>
		public const string CTXINVOICE = "cTxInvoice";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_iBranchID</c>.</summary>
		public const string _RTBLCONTRACTTX_IBRANCHID = "_rtblContractTx_iBranchID";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_dCreatedDate</c>.</summary>
		public const string _RTBLCONTRACTTX_DCREATEDDATE = "_rtblContractTx_dCreatedDate";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_dModifiedDate</c>.</summary>
		public const string _RTBLCONTRACTTX_DMODIFIEDDATE = "_rtblContractTx_dModifiedDate";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_iCreatedBranchID</c>.</summary>
		public const string _RTBLCONTRACTTX_ICREATEDBRANCHID = "_rtblContractTx_iCreatedBranchID";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_iModifiedBranchID</c>.</summary>
		public const string _RTBLCONTRACTTX_IMODIFIEDBRANCHID = "_rtblContractTx_iModifiedBranchID";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_iCreatedAgentID</c>.</summary>
		public const string _RTBLCONTRACTTX_ICREATEDAGENTID = "_rtblContractTx_iCreatedAgentID";
		/// <summary>Name of column that holds the field <c>_rtblContractTx_iModifiedAgentID</c>.</summary>
		public const string _RTBLCONTRACTTX_IMODIFIEDAGENTID = "_rtblContractTx_iModifiedAgentID";
		#endregion


		#region Constructors
		/// <summary>Standard constructor.</summary>
		public DBContractTx()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ContractTx");
			
			// Initialise managers
			fieldManager.Declare(IDCONTRACTTX, 0);
			fieldManager.Declare(DDATE, Defaults.NullDate);
			fieldManager.Declare(ICONTRACTID, 0);
			fieldManager.Declare(IINCIDENTID, 0);
			fieldManager.Declare(FAMOUNT, 0d);
			fieldManager.Declare(IDURATIONMINS, 0);
			fieldManager.Declare(DTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(CTXINVOICE, String.Empty);
			fieldManager.Declare(_RTBLCONTRACTTX_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTTX_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCONTRACTTX_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCONTRACTTX_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTTX_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTTX_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCONTRACTTX_IMODIFIEDAGENTID, 0);

			// Declare primary key fields
			fieldManager.Declare(IDCONTRACTTX, 0, true);
			
			// Initialise variables
			tableName = TABLENAME;
			branchIDFieldName = _RTBLCONTRACTTX_IBRANCHID;
		}
		
		#endregion	


		#region Instantiators
		/// <summary>Retrieves a DBContractTx record by its primary key.</summary>
		/// <param name="idContractTx">Value of field <c>idContractTx</c>.</param>
		public static DBContractTx GetRecord(int idContractTx)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ContractTx from PK");
			if (idContractTx == 0)
				throw new EvolutionDatabaseException("Cannot instantiate ContractTx with idContractTx == 0");
			
			DBContractTx res = new DBContractTx();
			res.Get(idContractTx);
			return res;
		}
		#endregion
		

		#region Instance Methods
		/// <summary>Get the record specified by the primary key.</summary>
		/// <param name="idContractTx">Database column <c>idContractTx</c> of type <c>int</c>.</param>
		public override void Get(int idContractTx)
		{
			string criteria = null;
			criteria = String.Format(@"
				idContractTx = {0} 
			", idContractTx);
			
			// Call Get(criteria)
			Get(criteria);
		}
		
		/// <summary>Get the <b>first</b> record in the table with the given criteria (overrides base method to original instance fields with database data).</summary>
		/// <param name="criteria">SQL where clause (excluding the Where keyword).</param>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblContractTx");
			
			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select top 1 * from [_rtblContractTx] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Create criteria (only allow one record to be retrieved)
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblContractTx record without criteria");
			
			comm.CommandText += criteria;
			
			// Get record
			// If this does not return a record, it is allowable to throw an exception, because 
			// the ID exists for sure, otherwise we could not instantiate the 
			// DBContractTx class we are populating.
			if (conn == null) throw new EvolutionDatabaseException("Record (_rtblContractTx) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null ) comm.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("ContractTx record with '{0}' was not found.", criteria.Trim());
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblContractTx");
			
			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select top 1 idContractTx from [_rtblContractTx] core " + joins + (filters.Length > 0?" where " + filters:String.Empty) + (order.Length > 0?" order by " + order:String.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Get record
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object idContractTx = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null ) comm.Transaction = DatabaseContext.DBTransaction;
			idContractTx = comm.ExecuteScalar();
			if (idContractTx == null)
			{
				// a null return means no records found
				return -1;
			}
			else
			{
				return (int)idContractTx;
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblContractTx");
			
			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select * from [_rtblContractTx] core " + joins + (filters.Length > 0?" where " + filters:String.Empty) + (order.Length > 0?" order by " + order:String.Empty), conn);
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblContractTx");

			// Create command
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);
			
			// Create the SQL
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_rtblContractTx] (\n");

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
			if (conn == null) throw new EvolutionDatabaseException("Record (_rtblContractTx) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Get generated identity column value
			rawFields[IDCONTRACTTX] = System.Convert.ToInt32(comm.ExecuteScalar());
		}

		/// <summary>Updates the corresponding database record to match the field values in this instance.</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblContractTx");
			if (modifiedFields.Count == 0) return;
			
			// Create command
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand("", conn);
			
			// Create the SQL
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_rtblContractTx] set\n");

			bool bFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (bFirst) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				bFirst = false;
			}

			sql.Append("where ");

			// Build criteria from Primary Key columns

			sql.Append("idContractTx = @idContractTx\n");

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

			comm.Parameters.AddWithValue("@idContractTx", fields[IDCONTRACTTX]);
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
		/// <summary>Value of database field <c>idContractTx</c>.</summary>
		/// <remarks>This property is part of the table's primary key. It's type is <c>int</c>.</remarks>
		public int idContractTx
		{
			get	{return (int)readOnlyFields[IDCONTRACTTX]; }
			set	{ 	readOnlyFields[IDCONTRACTTX] = value; }
		}

		/// <summary>Value of database field <c>dDate</c>.</summary>
		/// <remarks>This field accepts an empty value which is stored in the database as null. It's type is <c>DateTime</c>.</remarks>
		public DateTime dDate
		{
			get	{if (fields[DDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DDATE]; }
			set	{ 	fields[DDATE] = value; }
		}

		/// <summary>Value of database field <c>iContractID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int iContractID
		{
			get	{return (int)fields[ICONTRACTID]; }
			set	{ 	fields[ICONTRACTID] = value; }
		}

		/// <summary>Value of database field <c>iIncidentID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int iIncidentID
		{
			get	{return (int)fields[IINCIDENTID]; }
			set	{ 	fields[IINCIDENTID] = value; }
		}

		/// <summary>Value of database field <c>fAmount</c>.</summary>
		/// <remarks>Type: <c>double</c>.</remarks>
		public double fAmount
		{
			get	{return (double)fields[FAMOUNT]; }
			set	{ 	fields[FAMOUNT] = value; }
		}

		/// <summary>Value of database field <c>iDurationMins</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int iDurationMins
		{
			get	{return (int)fields[IDURATIONMINS]; }
			set	{ 	fields[IDURATIONMINS] = value; }
		}

		/// <summary>Value of database field <c>dTimeStamp</c>.</summary>
		/// <remarks>This field accepts an empty value which is stored in the database as null. It's type is <c>DateTime</c>.</remarks>
		public DateTime dTimeStamp
		{
			get	{if (fields[DTIMESTAMP] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DTIMESTAMP]; }
			set	{ 	fields[DTIMESTAMP] = value; }
		}

		/// <summary>Value of database field <c>cTxInvoice</c>.</summary>
		/// <remarks>
		/// This is a variable length field with a maximum length of <c>30</c>.
		/// This field accepts a value of <c>null</c> which is stored in the database as a zero-length string.
		/// Type:  <c>string</c>
		/// </remarks>
		public string cTxInvoice
		{
			get	{return (string)fields[CTXINVOICE]; }
			set	
			{
				if (value == null)
				{
					fields[CTXINVOICE] = String.Empty;
					return;
				}
				if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTxInvoice' in table '_rtblContractTx' accepts a maximum character length of 30.");
				fields[CTXINVOICE] = value;
			}
		}


		/// <summary>Value of database field <c>_rtblContractTx_iBranchID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _rtblContractTx_iBranchID
		{
			get	{return (int)fields[_RTBLCONTRACTTX_IBRANCHID]; }
			set	{ 	fields[_RTBLCONTRACTTX_IBRANCHID] = value; }
		}

		/// <summary>Value of database field <c>_rtblContractTx_dCreatedDate</c>.</summary>
		/// <remarks>This field accepts an empty value which is stored in the database as null. It's type is <c>DateTime</c>.</remarks>
		public DateTime _rtblContractTx_dCreatedDate
		{
			get	{if (fields[_RTBLCONTRACTTX_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RTBLCONTRACTTX_DCREATEDDATE]; }
		}

		/// <summary>Value of database field <c>_rtblContractTx_dModifiedDate</c>.</summary>
		/// <remarks>This field accepts an empty value which is stored in the database as null. It's type is <c>DateTime</c>.</remarks>
		public DateTime _rtblContractTx_dModifiedDate
		{
			get	{if (fields[_RTBLCONTRACTTX_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RTBLCONTRACTTX_DMODIFIEDDATE]; }
		}

		/// <summary>Value of database field <c>_rtblContractTx_iCreatedBranchID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _rtblContractTx_iCreatedBranchID
		{
			get	{return (int)fields[_RTBLCONTRACTTX_ICREATEDBRANCHID]; }
		}

		/// <summary>Value of database field <c>_rtblContractTx_iModifiedBranchID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _rtblContractTx_iModifiedBranchID
		{
			get	{return (int)fields[_RTBLCONTRACTTX_IMODIFIEDBRANCHID]; }
		}

		/// <summary>Value of database field <c>_rtblContractTx_iCreatedAgentID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _rtblContractTx_iCreatedAgentID
		{
			get	{return (int)fields[_RTBLCONTRACTTX_ICREATEDAGENTID]; }
		}

		/// <summary>Value of database field <c>_rtblContractTx_iModifiedAgentID</c>.</summary>
		/// <remarks>Type: <c>int</c>.</remarks>
		public int _rtblContractTx_iModifiedAgentID
		{
			get	{return (int)fields[_RTBLCONTRACTTX_IMODIFIEDAGENTID]; }
		}
		#endregion

	// Custom code extension
	#region ICloneable Members

	public override object Clone() {
		DBContractTx clone = (DBContractTx)MemberwiseClone();
		
		// Re-assign all collection fields
		clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();

		clone.mapFieldManager();
		
		return clone;
	}

	#endregion
	}
	#endregion

}
