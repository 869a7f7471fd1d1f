/*
 * Maps one row of the _etblUnits table (unit code, description, category, round-up flag and audit
 * columns) onto a record object. Values are kept in the base class's field collections. GetRecord
 * and Get load a row, Insert writes a new row and reads back its identity into the key, and Update
 * writes only the modified columns for that key. The static GetID and List methods query the table
 * directly. All of them share one connection and the ambient DatabaseContext transaction, and they
 * send Defaults.NullDate dates as NULL.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

using SyreTra;

namespace SyreTra.Internal.Database
{
	internal class DBUnits : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblUnits";
		public const string IDUNITS = "idUnits";
		public const string CUNITCODE = "cUnitCode";
		public const string CUNITDESCRIPTION = "cUnitDescription";
		public const string IUNITCATEGORYID = "iUnitCategoryID";
		public const string BUNITROUNDUP = "bUnitRoundUp";
		/// <summary>
		/// Of these audit columns, only the branch ID has a setter; the created and modified values
		/// can only be read.
		/// </summary>
		public const string _ETBLUNITS_IBRANCHID = "_etblUnits_iBranchID";
		public const string _ETBLUNITS_DCREATEDDATE = "_etblUnits_dCreatedDate";
		public const string _ETBLUNITS_DMODIFIEDDATE = "_etblUnits_dModifiedDate";
		public const string _ETBLUNITS_ICREATEDBRANCHID = "_etblUnits_iCreatedBranchID";
		public const string _ETBLUNITS_IMODIFIEDBRANCHID = "_etblUnits_iModifiedBranchID";
		public const string _ETBLUNITS_ICREATEDAGENTID = "_etblUnits_iCreatedAgentID";
		public const string _ETBLUNITS_IMODIFIEDAGENTID = "_etblUnits_iModifiedAgentID";

		// constructor
		public DBUnits() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Units");
			// field declaration
			fieldManager.Declare(IDUNITS, 0);
			fieldManager.Declare(CUNITCODE, string.Empty);
			fieldManager.Declare(CUNITDESCRIPTION, string.Empty);
			fieldManager.Declare(IUNITCATEGORYID, 0);
			fieldManager.Declare(BUNITROUNDUP, false);
			fieldManager.Declare(_ETBLUNITS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLUNITS_IMODIFIEDAGENTID, 0);
			// idUnits is declared again with a third argument of true; its property goes through
			// readOnlyFields.
			fieldManager.Declare(IDUNITS, 0, true);
			// table name
			tableName = TABLENAME;
			// branch ID field name
			branchIDFieldName = _ETBLUNITS_IBRANCHID;
		}

		#region Static Instance Generator for a dataset from a PK
		/// <summary>
		/// Returns an instance of the DBUnits class for the specified primary key.
		/// </summary>
		public static DBUnits GetRecord(int idUnits)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Units from PK");
			// A zero key fails here, before any connection is used.
			if (idUnits == 0) throw new EvolutionDatabaseException("Cannot instantiate Units with idUnits == 0");
			DBUnits instance = new DBUnits();
			instance.Get(idUnits);
			return instance;
		}
		#endregion

		#region Data Retrieval
		/// <summary>
		/// Retrieves the data row for the specified primary key.
		/// </summary>
		/// <param name="idUnits">
		/// The unique identifier for the record to retrieve. If no record has this primary key, 
		/// an EvolutionDatabaseException will be thrown.
		/// </param>
		public override void Get(int idUnits)
		{
			string sqlCriteria = null;
			// For 5 the condition is "idUnits = 5" with whitespace around it, passed on to
			// Get(string).
			sqlCriteria = 
				string.Format(@"
				idUnits = {0} 
			", idUnits);
			Get(sqlCriteria);
		}

		/// <summary>
		/// Retrieves the Units record that matches the supplied criteria.
		/// </summary>
		/// <param name="criteria">
		/// First record that meets the criteria will be retrieved. If no record meets the criteria, this method will throw an EvolutionDatabaseException.
		/// </param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblUnits");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			// The criteria is appended after "where " exactly as given and must be a full SQL
			// condition.
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_etblUnits] where ", dbCon);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblUnits record without criteria");
			dbCommand.CommandText += criteria;
			if (dbCon == null) throw new EvolutionDatabaseException("Record (_etblUnits) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened if it is closed and is left open after the read.
			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			// Only the first matching row is read, and with no order by, the server picks which
			// row that is when several match.
			System.Data.SqlClient.SqlDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!dataReader.HasRows) 
			{ 
				// Outside the try block, the reader is closed here before the not-found exception,
				// whose message shows the trimmed criteria.
				dataReader.Close();
				throw new EvolutionDatabaseException("Units record with '{0}' was not found.", criteria.Trim()); 
			}
			try 
			{
				dataReader.Read();
				readFields(dataReader);
			}
			finally 
			{
				dataReader.Close(); 
			}
			return;
		}
		#endregion

		#region Static Method GetID(criteria), GetID(joins, filter, order)
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Joins and order are empty, so only a where clause is added; the criteria must not be
			// null.
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblUnits");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			// With the alias "core", GetID("", "core.cUnitCode = 'KG'", "") runs "select top 1
			// idUnits from [_etblUnits] core  where core.cUnitCode = 'KG'".
			SqlCommand dbCommand = new SqlCommand(
				"select top 1 idUnits from [_etblUnits] core " 
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbCon);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbCon == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object primaryKeyValue = null;

			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			primaryKeyValue = dbCommand.ExecuteScalar();

			// No matching row gives null from ExecuteScalar, which is returned as -1.
			if (primaryKeyValue == null) return -1;

			return (int)primaryKeyValue;
		}
		#endregion

		#region Static Method List
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
	
		[DebuggerStepThrough]
		public static DataTable List (string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblUnits");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			// The SQL is built as in GetID but selects all columns of all matching rows; the
			// adapter below fills a new DataTable, opening and closing the connection itself when
			// it is closed.
			SqlCommand dbCommand = new SqlCommand(
				"select * from [_etblUnits] core " 
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbCon);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			dataAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dataAdapter.Fill(dataTable);
			return dataTable;
		}
		#endregion

		#region Data Persistence
		[DebuggerStepThrough]
		public void Insert ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblUnits");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbCon);
			StringBuilder builder = new StringBuilder();
			// The columns and the @-parameters are both taken from writableFields in the same
			// order, so they pair up one to one.
			builder.Append("insert into [_etblUnits] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames) 
			{
				if (first) builder.Append("\t ");
				else builder.Append("\t,");
				builder.Append(field + "\n");
				first = false;
			}
			builder.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) 
			{
				if (first) builder.Append("\t @");
				else builder.Append("\t,@");
				builder.Append(field + "\n");
				first = false;
			}
			// "select scope_identity()" returns the new row's identity as a decimal, which is
			// converted to int before it is stored.
			builder.Append(")\nselect scope_identity() ");
			dbCommand.CommandText = builder.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// An unset date (Defaults.NullDate) is sent as DBNull.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) dbCommand.Parameters.AddWithValue ("@" + field, DBNull.Value);
				else dbCommand.Parameters.AddWithValue ("@" + field, fields[field]);
			}
			if (dbCon == null)
				throw new EvolutionDatabaseException("Record (_etblUnits) cannot be inserted: database connection has not been initialised.");
			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The new key goes into rawFields, not through the idUnits setter.
			rawFields[IDUNITS] = Convert.ToInt32(dbCommand.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblUnits");
			// Nothing modified means no statement and no connection check.
			if (modifiedFields.Count == 0) return;
			// Update uses DatabaseContext.DBConnection, whereas the other methods use
			// RecordWrapperBase.dbConn.
			SqlConnection dbCon = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbCon);
			StringBuilder builder = new StringBuilder();
			builder.Append("update [_etblUnits] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) 
			{
				if (first) builder.Append("\t ");
				else builder.Append("\t,");
				// If only cUnitCode changed, the statement is "update [_etblUnits] set cUnitCode =
				// @cUnitCode where idUnits = @idUnits".
				builder.Append(field + " = @" + field + "\n");
				first = false;
			}
			builder.Append("where ");
			builder.Append("idUnits = @idUnits\n");
			dbCommand.CommandText = builder.ToString();
			foreach (string field in modifiedFields.FieldNames) 
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) dbCommand.Parameters.AddWithValue ("@" + field, DBNull.Value);
				else dbCommand.Parameters.AddWithValue ("@" + field, fields[field]);
			}
			dbCommand.Parameters.AddWithValue ("@idUnits", fields[IDUNITS]);
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbCon == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			// With OutputSqlToStream set, the command is handed to the stream unexecuted.
			// Otherwise, zero affected rows throws.
			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			// Output Update statement to stream if logging has been initialised
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(dbCommand);
			else if (dbCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion


		/// <summary>
		/// Gets or sets the value for idUnits in the database.
		/// </summary>
		public int idUnits 
		{
			get 
			{
				// The key lives in readOnlyFields and is set by Get or Insert; changing it changes
				// which row Update writes.
				return (int)readOnlyFields[IDUNITS];
			}
			set 
			{
				readOnlyFields[IDUNITS] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cUnitCode in the database.
		/// </summary>
		public string cUnitCode 
		{
			get 
			{
				return (string)fields[CUNITCODE];
			}
			set 
			{
				// Null becomes an empty string. More than 10 characters throws before storing, so
				// the old code is kept.
				if (value == null) 
				{
					fields[CUNITCODE] = string.Empty;
					return;
				}
				if (value.Length > 10) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUnitCode' in table '_etblUnits' accepts a maximum character length of 10.");
				fields[CUNITCODE] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cUnitDescription in the database.
		/// </summary>
		public string cUnitDescription 
		{
			get 
			{
				return (string)fields[CUNITDESCRIPTION];
			}
			set 
			{
				if (value == null) 
				{
					fields[CUNITDESCRIPTION] = string.Empty;
					return;
				}
				// The description allows 50 characters and follows the same null and length rules
				// as cUnitCode.
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUnitDescription' in table '_etblUnits' accepts a maximum character length of 50.");
				fields[CUNITDESCRIPTION] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for iUnitCategoryID in the database.
		/// </summary>
		public int iUnitCategoryID 
		{
			get 
			{
				return (int)fields[IUNITCATEGORYID];
			}
			set 
			{
				fields[IUNITCATEGORYID] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for bUnitRoundUp in the database.
		/// </summary>
		public bool bUnitRoundUp 
		{
			get 
			{
				return (bool)fields[BUNITROUNDUP];
			}
			set 
			{
				fields[BUNITROUNDUP] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for _etblUnits_iBranchID in the database.
		/// </summary>
		public int _etblUnits_iBranchID 
		{
			get 
			{
				return (int)fields[_ETBLUNITS_IBRANCHID];
			}
			set 
			{
				fields[_ETBLUNITS_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Gets the value for _etblUnits_dCreatedDate in the database.
		/// </summary>
		public DateTime _etblUnits_dCreatedDate 
		{
			get 
			{
				// DBNull from the database is returned as Defaults.NullDate.
				if (fields[_ETBLUNITS_DCREATEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_ETBLUNITS_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Gets the value for _etblUnits_dModifiedDate in the database.
		/// </summary>
		public DateTime _etblUnits_dModifiedDate 
		{
			get 
			{
				if (fields[_ETBLUNITS_DMODIFIEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_ETBLUNITS_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Gets the value for _etblUnits_iCreatedBranchID in the database.
		/// </summary>
		public int _etblUnits_iCreatedBranchID 
		{
			get 
			{
				return (int)fields[_ETBLUNITS_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the value for _etblUnits_iModifiedBranchID in the database.
		/// </summary>
		public int _etblUnits_iModifiedBranchID 
		{
			get 
			{
				return (int)fields[_ETBLUNITS_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the value for _etblUnits_iCreatedAgentID in the database.
		/// </summary>
		public int _etblUnits_iCreatedAgentID 
		{
			get 
			{
				return (int)fields[_ETBLUNITS_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Gets the value for _etblUnits_iModifiedAgentID in the database.
		/// </summary>
		public int _etblUnits_iModifiedAgentID 
		{
			get 
			{
				return (int)fields[_ETBLUNITS_IMODIFIEDAGENTID];
			}
		}

		public override object Clone ()
		{
			// The shallow copy would share fieldManager, so it is given a cloned manager and
			// remapped with mapFieldManager.
			DBUnits clonedInstance = MemberwiseClone() as DBUnits;
			clonedInstance.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clonedInstance.mapFieldManager();
			return clonedInstance;
		}
	}
}
