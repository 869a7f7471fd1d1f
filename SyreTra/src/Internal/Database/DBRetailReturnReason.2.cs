/*
 * Maps one row of the _retReturnReason table onto an object and reads and writes it through
 * hand-built SQL Server commands. The constructor declares every column with a default value in
 * the inherited field manager. Get, GetID and List build select statements from caller-supplied
 * SQL fragments, while Insert, Update and Delete build parameterised statements from the inherited
 * writable, modified and read-only field collections. Each command uses the shared connection,
 * opens it if closed, and joins DatabaseContext.DBTransaction when one is set. Typed properties
 * read and write the same field store, with length checks on the two varchar columns and DBNull
 * mapped to Defaults.NullDate on the date columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a record in the table '_retReturnReason' and the work that can be performed on it.
	/// </summary>
	internal class DBRetailReturnReason : RecordWrapperBase, ICacheable
	{
		// Definitions for Database Table 
		public const string TABLENAME = "_retReturnReason";
		/// <summary>
		/// Key column; the constructor declares it a second time as read-only, and the
		/// idReturnReason property and Delete both go through readOnlyFields.
		/// </summary>
		public const string IDRETURNREASON = "idReturnReason";
		public const string CRETURNREASONCODE = "cReturnReasonCode";
		public const string CRETURNREASONDESC = "cReturnReasonDesc";
		public const string BACTIVE = "bActive";
		public const string _RETRETURNREASON_IBRANCHID = "_retReturnReason_iBranchID";
		public const string _RETRETURNREASON_DCREATEDDATE = "_retReturnReason_dCreatedDate";
		public const string _RETRETURNREASON_DMODIFIEDDATE = "_retReturnReason_dModifiedDate";
		public const string _RETRETURNREASON_ICREATEDBRANCHID = "_retReturnReason_iCreatedBranchID";
		public const string _RETRETURNREASON_IMODIFIEDBRANCHID = "_retReturnReason_iModifiedBranchID";
		public const string _RETRETURNREASON_ICREATEDAGENTID = "_retReturnReason_iCreatedAgentID";
		public const string _RETRETURNREASON_IMODIFIEDAGENTID = "_retReturnReason_iModifiedAgentID";

		/// <summary>
		/// Declares each column with its default (0 for ints, empty string for text, false for the
		/// bit, Defaults.NullDate for dates), so a new instance has a value for every column before
		/// anything is read from the database.
		/// </summary>
		public DBRetailReturnReason()
			: base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailReturnReason");

			// Create boundFields
			fieldManager.Declare(IDRETURNREASON, 0);
			fieldManager.Declare(CRETURNREASONCODE, string.Empty);
			fieldManager.Declare(CRETURNREASONDESC, string.Empty);
			fieldManager.Declare(BACTIVE, false);
			fieldManager.Declare(_RETRETURNREASON_IBRANCHID, 0);
			fieldManager.Declare(_RETRETURNREASON_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETRETURNREASON_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETRETURNREASON_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETRETURNREASON_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETRETURNREASON_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETRETURNREASON_IMODIFIEDAGENTID, 0);

			// Mark field as readonly
			fieldManager.Declare(IDRETURNREASON, 0, true);

			// Set other internal variables
			tableName = TABLENAME;
			// Names the branch column to the base class alongside the table name.
			branchIDFieldName = _RETRETURNREASON_IBRANCHID;
		}

		/// <summary>
		/// Loads one row by key. It rejects 0, which is the key's default in a fresh instance,
		/// before any SQL runs.
		/// </summary>
		public static DBRetailReturnReason GetRecord(Int32 idReturnReason)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailReturnReason from PK");
			if(idReturnReason == 0)
				throw new EvolutionDatabaseException("Cannot instantiate RetailReturnReason with idReturnReason == 0");
			DBRetailReturnReason instance = new DBRetailReturnReason();
			instance.Get(idReturnReason);
			return instance;
		}

		/// <summary>
		/// Builds a criteria fragment from the key, e.g. 5 gives "idReturnReason = 5" (with
		/// surrounding whitespace), and passes it to Get(string).
		/// </summary>
		public override void Get(Int32 idReturnReason)
		{
			string criteria = null;
			criteria = string.Format(@"
				idReturnReason = {0} 
			",
				idReturnReason
				);
			Get(criteria);
		}

		/// <summary>
		/// Loads the first row that matches a raw where-clause fragment; it throws if the criteria
		/// are empty or no row matches.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retReturnReason");

			// Create the Command
			SqlConnection databaseConnection = dbConn;
			// The criteria are appended to this text, so the caller's fragment must be a complete
			// where-clause body.
			SqlCommand databaseCommand = new SqlCommand("select top 1 * from [_retReturnReason] where ", databaseConnection);
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retReturnReason record without criteria");
			databaseCommand.CommandText += criteria;

			// Execute the SQL
			if(databaseConnection == null)
				throw new EvolutionDatabaseException("Record (_retReturnReason) cannot be retrieved: database connection has not been initialised.");
			if(databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			// When a transaction is open on the connection, SqlCommand requires it to be set on
			// the command, or execution throws.
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader myDataReader = databaseCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// The reader is closed before throwing here because this check runs outside the
			// try/finally below.
			if(!myDataReader.HasRows)
			{
				myDataReader.Close();
				// The message quotes the trimmed criteria, e.g. "idReturnReason = 5".
				throw new EvolutionDatabaseException("RetailReturnReason record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				// Move to the first record
				myDataReader.Read();
				// Store the values of the row
				readFields(myDataReader);
			}
			finally
			{
				// Closing in finally releases the reader even if readFields throws, so the shared
				// connection can run the next command.
				myDataReader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shorthand for a filter with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the key of the first matching row, or -1 when the query returns no row.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retReturnReason");

			// Create the Command
			SqlConnection databaseConnection = dbConn;
			// The table is aliased "core" so joins and filters can qualify its columns. With empty
			// joins and order and filters "bActive = 1", this gives "select top 1 idReturnReason
			// from [_retReturnReason] core  where bActive = 1".
			SqlCommand databaseCommand = new SqlCommand(
				"select top 1 idReturnReason from [_retReturnReason] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by "+ order : string.Empty)
				, databaseConnection);
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute the SQL
			if(databaseConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object myScalar = null;			
			if(databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			myScalar = databaseCommand.ExecuteScalar();
			// ExecuteScalar yields null when the result set has no rows.
			if(myScalar == null)
				return -1;
			return (int)myScalar;
		}

		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Returns every matching row as a DataTable, with the select built the same way as in
		/// GetID.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retReturnReason");

			// Create the Command
			SqlConnection databaseConnection = dbConn;
			SqlCommand databaseCommand = new SqlCommand(
				"select * from [_retReturnReason] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by "+ order : string.Empty)
				, databaseConnection);
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable myTable = new DataTable();
			dataAdapter.SelectCommand = databaseCommand;
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
			dataAdapter.Fill(myTable);
			return myTable;
		}

		/// <summary>
		/// Inserts every writable field as a new row, then stores the generated key on this
		/// instance.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Create the Command
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retReturnReason");
			SqlConnection databaseConnection = dbConn;
			SqlCommand databaseCommand = new SqlCommand("", databaseConnection);

			// Create the SQL
			StringBuilder mySql = new StringBuilder();

			// Column names and parameter names come from the same collection in the same order, so
			// the lists line up. For fields A and B the text is "insert into [_retReturnReason]
			// (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect scope_identity() ".
			mySql.Append("insert into [_retReturnReason] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first) mySql.Append("\t ");
				else mySql.Append("\t,");
				mySql.Append(fieldName + "\n");
				first = false;
			}
			mySql.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first) mySql.Append("\t ");
				else mySql.Append("\t,");
				mySql.Append("@" + fieldName + "\n");
				first = false;
			}
			mySql.Append(")\nselect scope_identity() ");
			databaseCommand.CommandText = mySql.ToString();

			// Define the parameters
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Dates equal to Defaults.NullDate are sent as SQL NULL; the date getters map
				// DBNull back to NullDate when reading.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					databaseCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					databaseCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if(databaseConnection == null)
			{
				throw new EvolutionDatabaseException("Record (_retReturnReason) cannot be inserted: database connection has not been initialised.");
			}
			if(databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute the SQL
			rawFields[IDRETURNREASON] = System.Convert.ToInt32(databaseCommand.ExecuteScalar());
		}

		/// <summary>
		/// Writes only the changed fields back to the row with this instance's key.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retReturnReason");

			// With no changed fields no command is built and nothing is sent.
			if(this.modifiedFields.Count == 0)
				return;

			// Get the Connection and Create the Command
			SqlConnection databaseConnection = DatabaseContext.DBConnection;
			SqlCommand databaseCommand = new SqlCommand("", databaseConnection);

			// Create the SQL
			StringBuilder mySql = new StringBuilder();

			mySql.Append("update [_retReturnReason] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first) mySql.Append("\t ");
				else mySql.Append("\t,");
				// Each changed column gets its own parameter, e.g. "cReturnReasonDesc =
				// @cReturnReasonDesc".
				mySql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			mySql.Append("where ");
			mySql.Append("idReturnReason = @idReturnReason\n");
			databaseCommand.CommandText = mySql.ToString();

			// Define the parameters
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					databaseCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					databaseCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is added separately because the where clause always needs it,
			// whichever fields changed.
			databaseCommand.Parameters.AddWithValue("@idReturnReason", fields[IDRETURNREASON]);
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute the SQL
			if(databaseConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if(databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			// When SQL output is redirected to a stream, the command is handed over instead of
			// executed, so the zero-rows check does not run.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(databaseCommand);
			else if(databaseCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes the row matched on every read-only field, joined with "and".
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retReturnReason");

			// Create the Command
			SqlConnection databaseConnection = dbConn;
			SqlCommand databaseCommand = new SqlCommand("", databaseConnection);
			StringBuilder mySql = new StringBuilder();
			mySql.Append("delete from [_retReturnReason] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// With one read-only field the text is "delete from [_retReturnReason] where
				// idReturnReason = @idReturnReason"; a second field would add "and" before its own
				// condition.
				if(!first) mySql.Append("\n\t and ");
				mySql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			databaseCommand.CommandText = mySql.ToString();

			// Define the parameters
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{
				databaseCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// Execute the SQL
			if(databaseConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, the zero-rows check only applies when the command is actually
			// executed.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(databaseCommand);
			else if(databaseCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes by key without loading a record first, and throws if no row was removed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(Int32 idReturnReason)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retReturnReason");

			// Create the Command
			SqlConnection databaseConnection = dbConn;
			SqlCommand databaseCommand = new SqlCommand("", databaseConnection);
			databaseCommand.CommandText = @"delete from [_retReturnReason] 
				where idReturnReason = @idReturnReason ";
			databaseCommand.Parameters.AddWithValue("@idReturnReason", idReturnReason);

			// Execute the SQL
			if(databaseConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if(DatabaseContext.DBTransaction != null)
				databaseCommand.Transaction = DatabaseContext.DBTransaction;
			databaseCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(databaseCommand);
			else if(databaseCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		
		/// <summary>
		/// - Identity
		/// </summary>
		public Int32 idReturnReason
		{
			// The key lives in readOnlyFields, the same collection Delete matches on.
			get { return (Int32)readOnlyFields[IDRETURNREASON]; }
			set { readOnlyFields[IDRETURNREASON] = value; }
		}

		/// <summary>
		/// - Database type - varchar(10)
		/// </summary>
		public string cReturnReasonCode
		{
			get { return (string)fields[CRETURNREASONCODE]; }
			// A null value is stored as an empty string. A value longer than 10 characters, e.g.
			// "ABCDEFGHIJK", throws before the field is changed.
			set 
			{ 
				// Apply constraints where appropriate
				if(value == null)
					value = string.Empty;
				else if(value.Length > 10)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReturnReasonCode' in table '_retReturnReason' accepts a maximum character length of 10.");
				fields[CRETURNREASONCODE] = value; 
			}
		}

		/// <summary>
		/// - Database type - varchar(30)
		/// </summary>
		public string cReturnReasonDesc
		{
			get { return (string)fields[CRETURNREASONDESC]; }
			// Same rule as cReturnReasonCode, with a 30-character limit.
			set 
			{ 
				// Apply constraints where appropriate
				if(value == null)
					value = string.Empty;
				else if(value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReturnReasonDesc' in table '_retReturnReason' accepts a maximum character length of 30.");
				fields[CRETURNREASONDESC] = value; 
			}
		}

		/// <summary>
		/// - Database type - bit
		/// </summary>
		public bool bActive
		{
			get { return (bool)fields[BACTIVE]; }
			set { fields[BACTIVE] = value; }
		}

		/// <summary>
		/// - Database type - int
		/// </summary>
		public Int32 _retReturnReason_iBranchID
		{
			get { return (Int32)fields[_RETRETURNREASON_IBRANCHID]; }
			set { fields[_RETRETURNREASON_IBRANCHID] = value; }
		}

		/// <summary>
		/// - Database type - datetime
		/// </summary>
		public DateTime _retReturnReason_dCreatedDate
		{
			// Read-only; DBNull in the field store comes back as Defaults.NullDate, the same value
			// Insert and Update send as NULL.
			get 
			{
				if(fields[_RETRETURNREASON_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RETRETURNREASON_DCREATEDDATE]; 
			}
		}

		/// <summary>
		/// - Database type - datetime
		/// </summary>
		public DateTime _retReturnReason_dModifiedDate
		{
			// Read-only, with the same DBNull-to-NullDate mapping as the created date.
			get 
			{
				if(fields[_RETRETURNREASON_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RETRETURNREASON_DMODIFIEDDATE]; 
			}
		}

		/// <summary>
		/// - Database type - int
		/// </summary>
		public Int32 _retReturnReason_iCreatedBranchID
		{
			// This and the following branch and agent IDs have no setters here; they are filled in
			// by readFields.
			get { return (Int32)fields[_RETRETURNREASON_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// - Database type - int
		/// </summary>
		public Int32 _retReturnReason_iModifiedBranchID
		{
			get { return (Int32)fields[_RETRETURNREASON_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// - Database type - int
		/// </summary>
		public Int32 _retReturnReason_iCreatedAgentID
		{
			get { return (Int32)fields[_RETRETURNREASON_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// - Database type - int
		/// </summary>
		public Int32 _retReturnReason_iModifiedAgentID
		{
			get { return (Int32)fields[_RETRETURNREASON_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// MemberwiseClone copies only references, so the field manager is cloned separately and
		/// mapFieldManager is then called on the copy, which stops edits to the clone from reaching
		/// this instance's field store.
		/// </summary>
		public override object Clone()
		{
			DBRetailReturnReason newObject = MemberwiseClone() as DBRetailReturnReason;
			
			// Clone the FieldManager
			newObject.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			newObject.mapFieldManager();
			return newObject;
		}
	}
}
