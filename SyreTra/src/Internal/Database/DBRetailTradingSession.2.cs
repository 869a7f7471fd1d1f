#pragma warning disable 1591

namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;

	using System.Diagnostics;

	using SyreTra;

	/// <summary>
	/// Business Object (Record) Class for _RetailTradingSession
	/// </summary>
	internal class DBRetailTradingSession : RecordWrapperBase, ICacheable
	{
		#region Public Constants

		public const string TABLENAME = "_retTradingSession";
		public const string IDTRADINGSESSION = "idTradingSession";
		public const string ISESSIONSTATUS = "iSessionStatus";
		public const string DTRADINGDATE = "dTradingDate";
		public const string CSESSIONDESCRIPTION = "cSessionDescription";
		public const string DSTARTTIME = "dStartTime";
		public const string ISTARTAGENTID = "iStartAgentID";
		public const string DENDTIME = "dEndTime";
		public const string IENDAGENTID = "iEndAgentID";
		public const string IFINALISEAGENTID = "iFinaliseAgentID";
		public const string IEXPECTEDDURATION = "iExpectedDuration";
		public const string BDISABLETRADINGONEXPIRY = "bDisableTradingOnExpiry";
		public const string _RETTRADINGSESSION_IBRANCHID = "_retTradingSession_iBranchID";
		public const string _RETTRADINGSESSION_DCREATEDDATE = "_retTradingSession_dCreatedDate";
		public const string _RETTRADINGSESSION_DMODIFIEDDATE = "_retTradingSession_dModifiedDate";
		public const string _RETTRADINGSESSION_ICREATEDBRANCHID = "_retTradingSession_iCreatedBranchID";
		public const string _RETTRADINGSESSION_IMODIFIEDBRANCHID = "_retTradingSession_iModifiedBranchID";
		public const string _RETTRADINGSESSION_ICREATEDAGENTID = "_retTradingSession_iCreatedAgentID";
		public const string _RETTRADINGSESSION_IMODIFIEDAGENTID = "_retTradingSession_iModifiedAgentID";

		#endregion

		#region Class Constructor

		/// <summary>
		/// Initializes a new instance of the DBRetailTradingSession class.
		/// </summary>
		public DBRetailTradingSession()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTradingSession");

			// Register columns
			fieldManager.Declare(IDTRADINGSESSION, 0);
			fieldManager.Declare(ISESSIONSTATUS, 0);
			fieldManager.Declare(DTRADINGDATE, Defaults.NullDate);
			fieldManager.Declare(CSESSIONDESCRIPTION, string.Empty);
			fieldManager.Declare(DSTARTTIME, Defaults.NullDate);
			fieldManager.Declare(ISTARTAGENTID, 0);
			fieldManager.Declare(DENDTIME, Defaults.NullDate);
			fieldManager.Declare(IENDAGENTID, 0);
			fieldManager.Declare(IFINALISEAGENTID, 0);
			fieldManager.Declare(IEXPECTEDDURATION, 0);
			fieldManager.Declare(BDISABLETRADINGONEXPIRY, false);
			fieldManager.Declare(_RETTRADINGSESSION_IBRANCHID, 0);
			fieldManager.Declare(_RETTRADINGSESSION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTRADINGSESSION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTRADINGSESSION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETTRADINGSESSION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETTRADINGSESSION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETTRADINGSESSION_IMODIFIEDAGENTID, 0);

			fieldManager.Declare(IDTRADINGSESSION, 0, true);

			// Table name initialisation
			tableName = TABLENAME;

			// branch ID check default initialisation
			branchIDFieldName = _RETTRADINGSESSION_IBRANCHID;
		}

		#endregion

		#region Public Static Members

		/// <summary>
		/// Creates a new DBRetailTradingSession instance retrieving the record with the specified primary key.
		/// </summary>
		public static DBRetailTradingSession GetRecord(int idTradingSession)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTradingSession from PK");

			if (idTradingSession == 0) throw new EvolutionDatabaseException("Cannot instantiate RetailTradingSession with idTradingSession == 0");

			DBRetailTradingSession record = new DBRetailTradingSession();
			record.Get(idTradingSession);
			return record;

		}

		/// <summary>
		/// Retrieves the record based on primary key
		/// </summary>
		public override void Get(int idTradingSession)
		{
			string strCriteria = null;

			// Construct the SQL criteria string
			strCriteria = string.Format
							(@"
				idTradingSession = {0} 
			", idTradingSession);

			// Get record
			Get(strCriteria);

		}

		/// <summary>
		/// Populates the object with a data row.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retTradingSession");

			// Get a connection
			SqlConnection dbConnection = dbConn;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("select top 1 * from [_retTradingSession] where ", dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _retTradingSession record without criteria");

			// Append selection criteria to SQL string
			dbCommand.CommandText += criteria;

			// Check for connection
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record (_retTradingSession) cannot be retrieved: database connection has not been initialised.");

			// Connect to DB
			if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Gather Record Information From Command
			SqlDataReader drKeys = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// No Rows Were Found
			if (!drKeys.HasRows)
			{
				// Close Datareader
				drKeys.Close();

				// throw Exception
				throw new EvolutionDatabaseException("RetailTradingSession record with '{0}' was not found.",
					criteria.Trim());
			}

			try
			{
				// Read the first row and populate the fields
				drKeys.Read();

				// Load the results
				readFields(drKeys);
			}
			finally
			{
				// Close Datareader
				drKeys.Close();

			}
		}

		/// <summary>
		/// Returns a single ID based on the specified filters and 
		/// order by statement.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
	
		}

		/// <summary>
		/// Returns a single ID based on the specified joins, filters and 
		/// order by statement.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retTradingSession");

			// Get a connection
			SqlConnection dbConnection = dbConn;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("select top 1 idTradingSession from [_retTradingSession] core " + joins + (filters.Length == 0 ? string.Empty : " where " + filters) + (order.Length == 0 ? string.Empty : " order by " + order), dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Check for connection
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
    			
			object oResult = null;

			// Connect to DB
			if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Execute the query
			oResult = dbCommand.ExecuteScalar();

			// Check result
			if (oResult == null) return -1;
			return (int)oResult;
		}

		/// <summary>
		/// Returns records based on the specified filters.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns records based on the specified filters and 
		/// order by statement.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retTradingSession");

			// Get a connection
			SqlConnection dbConnection = dbConn;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("select * from [_retTradingSession] core " + joins + (filters.Length == 0 ? string.Empty : " where " + filters) + (order.Length == 0 ? string.Empty : " order by " + order), dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			adapter.SelectCommand = dbCommand;

			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Execute
			adapter.Fill(dataTable);

			return dataTable;
		}

		#endregion

		#region Public Instance Methods

		/// <summary>
		/// Insert the class
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retTradingSession");

			// Get a connection
			SqlConnection dbConnection = dbConn;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("", dbConnection);

			// Create INSERT statement
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [_retTradingSession] (\n");
	
			bool isItemWritten = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (isItemWritten)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(field + "\n");
				isItemWritten = false;
			}

			sb.Append(")\nvalues (\n");
			isItemWritten = true;

			foreach (string field in writableFields.FieldNames)
			{
				if (isItemWritten)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}
				sb.Append(field + "\n");
				isItemWritten = false;
			}

			sb.Append( ")\nselect scope_identity() " );

			dbCommand.CommandText = sb.ToString();

			// Add Parameters
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)(fields[field]) == Defaults.NullDate)
				{
					dbCommand.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			// Check for connection
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record (_retTradingSession) cannot be inserted: database connection has not been initialised.");

			// Open Connection
			if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
    			
			// Specify timeout
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// set self ID value
			rawFields[IDTRADINGSESSION] = System.Convert.ToInt32( dbCommand.ExecuteScalar() );
		}

		/// <summary>
		/// Update the class
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retTradingSession");

			// Leave quickly if no writable fields
			if (modifiedFields.Count == 0)
			{
				return;
			}

			// Get a connection
			SqlConnection dbConnection = DatabaseContext.DBConnection;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("", dbConnection);

			// Create UPDATE statement
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_retTradingSession] set\n");
    	
			bool isItemWritten = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				// Comma
				if (isItemWritten)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(field + " = @" + field + "\n");
				isItemWritten = false;
			}

			// Primary Key
			sb.Append("where ");
			sb.Append("idTradingSession = @idTradingSession\n");

			dbCommand.CommandText = sb.ToString();

			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)(fields[field]) == Defaults.NullDate)
				{
					dbCommand.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			dbCommand.Parameters.AddWithValue("@idTradingSession", fields[IDTRADINGSESSION]);
        
			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Specify timeout
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Check for connection
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
        
			// Open Connection
			if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

			// Run the query
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				if (dbCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete the class using read-only fields
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retTradingSession");

			// Get a connection
			SqlConnection dbConnection = dbConn;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("", dbConnection);

			// Create DELETE statement
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [_retTradingSession] where ");
	
			bool first = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sb.Append("\n\t and ");
				}

				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			dbCommand.CommandText = sb.ToString();

			foreach (string field in readOnlyFields.FieldNames)
			{
				dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// Check for connection
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
        
			// Open Connection
			if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Specify timeout
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Run the query
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				if (dbCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idTradingSession)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retTradingSession");

			// Get a connection
			SqlConnection dbConnection = dbConn;

			// Create Instance of Connection and Command Object
			SqlCommand dbCommand = new SqlCommand
				("", dbConnection);


			dbCommand.CommandText = @"delete from [_retTradingSession] 
				where idTradingSession = @idTradingSession ";

			dbCommand.Parameters.AddWithValue("@idTradingSession", idTradingSession);

			// Check for connection
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
        
			// Open Connection
			if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

			// add transaction if there is one
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Specify timeout
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Run the query
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				if (dbCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Public Properties

		public int idTradingSession
		{
			get
			{
				return (int)readOnlyFields[IDTRADINGSESSION];
			}
			set
			{
				readOnlyFields[IDTRADINGSESSION] = value;
			}
		}

		public int iSessionStatus
		{
			get
			{
				return (int)fields[ISESSIONSTATUS];
			}
			set
			{
				fields[ISESSIONSTATUS] = value;
			}
		}

		public DateTime dTradingDate
		{
			get
			{
				if (fields[DTRADINGDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DTRADINGDATE];
			}
			set
			{
				fields[DTRADINGDATE] = value;
			}
		}

		public string cSessionDescription
		{
			get
			{
				return (string)fields[CSESSIONDESCRIPTION];
			}
			set
			{
				// Auto convert NULLs into empty string.
				if (value == null) 
				{ 
					fields[CSESSIONDESCRIPTION] = string.Empty;
					return;
				}

				// Overload Check
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSessionDescription' in table '_retTradingSession' accepts a maximum character length of 50.");

				fields[CSESSIONDESCRIPTION] = value;
			}
		}

		public DateTime dStartTime
		{
			get
			{
				if (fields[DSTARTTIME] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DSTARTTIME];
			}
			set
			{
				fields[DSTARTTIME] = value;
			}
		}

		public int iStartAgentID
		{
			get
			{
				return (int)fields[ISTARTAGENTID];
			}
			set
			{
				fields[ISTARTAGENTID] = value;
			}
		}

		public DateTime dEndTime
		{
			get
			{
				if (fields[DENDTIME] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DENDTIME];
			}
			set
			{
				fields[DENDTIME] = value;
			}
		}

		public int iEndAgentID
		{
			get
			{
				return (int)fields[IENDAGENTID];
			}
			set
			{
				fields[IENDAGENTID] = value;
			}
		}

		public int iFinaliseAgentID
		{
			get
			{
				return (int)fields[IFINALISEAGENTID];
			}
			set
			{
				fields[IFINALISEAGENTID] = value;
			}
		}

		public int iExpectedDuration
		{
			get
			{
				return (int)fields[IEXPECTEDDURATION];
			}
			set
			{
				fields[IEXPECTEDDURATION] = value;
			}
		}

		public bool bDisableTradingOnExpiry
		{
			get
			{
				return (bool)fields[BDISABLETRADINGONEXPIRY];
			}
			set
			{
				fields[BDISABLETRADINGONEXPIRY] = value;
			}
		}


		/// <summary>
		/// The Internal ID of the organisational branch this record exists in.
		/// </summary>
		public int _retTradingSession_iBranchID
		{
			get
			{
				return (int)fields[_RETTRADINGSESSION_IBRANCHID];
			}
			set
			{
				fields[_RETTRADINGSESSION_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Date/Time of Record Creation
		/// </summary>
		public DateTime _retTradingSession_dCreatedDate
		{
			get
			{
				if (fields[_RETTRADINGSESSION_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_RETTRADINGSESSION_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Date/Time of record last modification
		/// </summary>
		public DateTime _retTradingSession_dModifiedDate
		{
			get
			{
				if (fields[_RETTRADINGSESSION_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_RETTRADINGSESSION_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Record created branch identifier
		/// </summary>
		public int _retTradingSession_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RETTRADINGSESSION_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Record last modified branch identifier
		/// </summary>
		public int _retTradingSession_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RETTRADINGSESSION_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Record created agent identifier
		/// </summary>
		public int _retTradingSession_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RETTRADINGSESSION_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Record last modified agent identifier
		/// </summary>
		public int _retTradingSession_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RETTRADINGSESSION_IMODIFIEDAGENTID];
			}
		}


		#endregion

		#region ICloneable Members

		/// <summary>
		/// Method to facilitate cloning
		/// </summary>
		public override object Clone()
		{
			// Shallow copy this instance
			DBRetailTradingSession newClone = MemberwiseClone() as DBRetailTradingSession;

			// Clone the fields
			newClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();

			// Map the fields to the new set
			newClone.mapFieldManager();

			return newClone;
		}

		#endregion

	}
}
