/*
 * Maps one row of the _etblAttributeValues table onto a field-managed record and moves it to and
 * from SQL Server. The constructor declares every column with a default value. The key lookups and
 * List build select statements from caller-supplied joins, filters and ordering, while Insert,
 * Update and Delete build parameterised statements from the writable, modified or read-only field
 * sets. Every database call follows the same pattern: take the connection, open it if closed, join
 * the DatabaseContext transaction when one exists, and apply the default timeout. Update and both
 * Delete methods hand the command to Defaults.AddCommandToStream instead of running it when
 * OutputSqlToStream is set.
 */
namespace SyreTra.Internal.Database {

using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;
/// <summary>
/// Record wrapper for one attribute value row; its methods read and write column values through
/// fields, rawFields, writableFields, modifiedFields and readOnlyFields.
/// </summary>
internal class DBAttributeValues : RecordWrapperBase, ICacheable {

	#region Constants

	/// <summary>
	/// The field declarations, the properties and the generated SQL all key on these column-name
	/// strings, so a column rename has to change them here.
	/// </summary>
	public const string TABLENAME = "_etblAttributeValues";
	public const string IDATTRIBUTEVALUE = "idAttributeValue";
	public const string CATTRIBUTECODE = "cAttributeCode";
	public const string CATTRIBUTEVALUE = "cAttributeValue";
	public const string _ETBLATTRIBUTEVALUES_IBRANCHID = "_etblAttributeValues_iBranchID";
	public const string _ETBLATTRIBUTEVALUES_DCREATEDDATE = "_etblAttributeValues_dCreatedDate";
	public const string _ETBLATTRIBUTEVALUES_DMODIFIEDDATE = "_etblAttributeValues_dModifiedDate";
	public const string _ETBLATTRIBUTEVALUES_ICREATEDBRANCHID = "_etblAttributeValues_iCreatedBranchID";
	public const string _ETBLATTRIBUTEVALUES_IMODIFIEDBRANCHID = "_etblAttributeValues_iModifiedBranchID";
	public const string _ETBLATTRIBUTEVALUES_ICREATEDAGENTID = "_etblAttributeValues_iCreatedAgentID";
	public const string _ETBLATTRIBUTEVALUES_IMODIFIEDAGENTID = "_etblAttributeValues_iModifiedAgentID";

	#endregion

	#region Default constructor

	/// <summary>
	/// Declares every column with the value a new, unsaved record starts with: zero for integers,
	/// empty text for the code and value, and Defaults.NullDate for dates.
	/// </summary>
	public DBAttributeValues() : base() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValues");

		// declare the fields
		fieldManager.Declare(DBAttributeValues.IDATTRIBUTEVALUE, 0);
		fieldManager.Declare(DBAttributeValues.CATTRIBUTECODE, string.Empty);
		fieldManager.Declare(DBAttributeValues.CATTRIBUTEVALUE, string.Empty);
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_IBRANCHID, 0);
		// Dates start at Defaults.NullDate, so Insert and Update send them as SQL null until
		// something gives them a real value.
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_ICREATEDBRANCHID, 0);
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_ICREATEDAGENTID, 0);
		fieldManager.Declare(DBAttributeValues._ETBLATTRIBUTEVALUES_IMODIFIEDAGENTID, 0);
		// The key is declared a second time with the true flag; the idAttributeValue property and
		// the instance Delete both reach the key through readOnlyFields.
		fieldManager.Declare(DBAttributeValues.IDATTRIBUTEVALUE, 0, true);

		// Hands the table name and branch column name to the base record; nothing else in this
		// class reads them.
		tableName = DBAttributeValues.TABLENAME;
		branchIDFieldName = DBAttributeValues._ETBLATTRIBUTEVALUES_IBRANCHID;
	}
	#endregion

	#region Factory methods

	/// <summary>
	/// Creates a record and loads it by key. A key of zero is rejected up front, and any other key
	/// that matches no row makes Get throw, so a returned record is always loaded.
	/// </summary>
	public static DBAttributeValues GetRecord(int idAttributeValue) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValues from PK");
		if (idAttributeValue == 0)
			throw new EvolutionDatabaseException("Cannot instantiate AttributeValues with idAttributeValue == 0");
		DBAttributeValues result = new DBAttributeValues();
		result.Get(idAttributeValue);
		return result;
	}
	#endregion
	/// <summary>
	/// Turns the key into criteria text and defers to Get(string); for key 42 the final command is
	/// select top 1 * from [_etblAttributeValues] where idAttributeValue = 42.
	/// </summary>
	public override void Get(int idAttributeValue) {
		string criteria = null;
		criteria = string.Format(@"
				idAttributeValue = {0} 
			", idAttributeValue);
		this.Get(criteria);
	}
	/// <summary>
	/// Loads the first row matching the criteria into this record's fields. It throws when criteria
	/// is null or empty, when there is no connection, or when no row matches.
	/// </summary>
	public override void Get(string criteria) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeValues");
		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("select top 1 * from [_etblAttributeValues] where ", conn);
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (criteria == null || criteria.Length == 0)
			throw new EvolutionException("Cannot retrieve _etblAttributeValues record without criteria");

		// The criteria is appended as raw SQL after where, so it has to be a complete boolean
		// expression over the table's columns.
		comm.CommandText += criteria;

		if (conn == null)
			throw new EvolutionDatabaseException("Record (_etblAttributeValues) cannot be retrieved: database connection has not been initialised.");
		// A closed shared connection is opened here and left open afterwards; only the reader is
		// closed.
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		// Commands join the ambient transaction when one is active, because SqlClient will not run
		// a command that lacks it on a connection with a pending local transaction.
		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;

		// SingleRow matches the top 1 in the query, so at most one row is read.
		SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);

		// The reader is closed before throwing so the connection is free for the next command; the
		// message echoes the trimmed criteria.
		if (! reader.HasRows) {
			reader.Close();
			throw new EvolutionDatabaseException("AttributeValues record with '{0}' was not found.", criteria.Trim());
		}
		// readFields copies the current row into the field collections, and the finally block
		// closes the reader even if that copy throws.
		try {
			reader.Read();
			readFields(reader);
		} finally {
			reader.Close();
		}
	}
	[DebuggerStepThrough]
	public static int GetID(string criteria) {
		return GetID( string.Empty, criteria, string.Empty );
	}
	/// <summary>
	/// Returns the key of the first row chosen by the joins, filters and order, or -1 when no row
	/// matches. The main table is aliased core so that joins and filters can qualify its columns.
	/// filters and order must not be null because their Length is read; empty strings drop the
	/// where and order by clauses.
	/// </summary>
	[DebuggerStepThrough]
	public static int GetID(string joins, string filters, string order) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeValues");
		SqlConnection conn = dbConn;
		// Example: empty joins, filters "cAttributeCode = 'A'" and order "idAttributeValue desc"
		// give select top 1 idAttributeValue from [_etblAttributeValues] core where cAttributeCode
		// = 'A' order by idAttributeValue desc.
		SqlCommand comm = new SqlCommand("select top 1 idAttributeValue from [_etblAttributeValues] core " 
			+ joins + ( filters.Length > 0 ? " where " + filters : string.Empty ) 
			+ ( order.Length > 0 ? " order by " + order : string.Empty ), conn);
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

		object result = null;

		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;
		// ExecuteScalar returns null when the query yields no row, and that becomes -1; a found
		// key is unboxed straight to int.
		result = comm.ExecuteScalar();
		if (result == null) {
			return -1;
		} else {
			return (int)result;
		}
	}
	/// <summary>
	/// Lists without an order by, so row order is whatever the server returns.
	/// </summary>
	[DebuggerStepThrough]
	public static System.Data.DataTable List(string joins, string filters) {
		return List( joins, filters, string.Empty );
	}
	/// <summary>
	/// Returns every column of the main table, aliased core, plus whatever the joins add, filtered
	/// and ordered as in GetID.
	/// </summary>
	[DebuggerStepThrough]
	public static System.Data.DataTable List(string joins, string filters, string order) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeValues");
		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("select * from [_etblAttributeValues] core " 
			+ joins + ( filters.Length > 0 ? " where " + filters : string.Empty ) 
			+ ( order.Length > 0 ? " order by " + order : string.Empty ), conn);
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// There is no open or null check here: Fill opens a closed connection itself and closes it
		// again when done, and it leaves an already open connection open.
		SqlDataAdapter adapter = new SqlDataAdapter();
		DataTable data = new DataTable();
		adapter.SelectCommand = comm;
		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;
		adapter.Fill(data);

		return data;
	}
	#region Persistence methods
	/// <summary>
	/// Inserts every writable field as a new row and stores the identity the server assigns as this
	/// record's key.
	/// </summary>
	[DebuggerStepThrough]
	public void Insert() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeValues");
		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("", conn);

		StringBuilder insertSql = new StringBuilder();
		// For writable fields A and B the text becomes insert into [_etblAttributeValues] ( A ,B )
		// values ( @A ,@B ) select scope_identity(). The column list and the value list loop over
		// the same collection, so their order always matches.
		insertSql.Append("insert into [_etblAttributeValues] (\n");
		bool isFirstField = true;
		foreach (string fieldName in writableFields.FieldNames) {
			if (isFirstField)
				insertSql.Append("\t ");
			else
				insertSql.Append("\t,");
			insertSql.Append(fieldName + "\n");
			isFirstField = false;
		}
		insertSql.Append(")\nvalues (\n");
		isFirstField = true;
		foreach (string fieldName in writableFields.FieldNames) {
			if (isFirstField)
				insertSql.Append("\t @");
			else
				insertSql.Append("\t,@");
			insertSql.Append(fieldName + "\n");
			isFirstField = false;
		}

		// scope_identity() returns the identity created by this statement in this scope, and
		// ExecuteScalar reads it back below.
		insertSql.Append(")\nselect scope_identity() ");

		comm.CommandText = insertSql.ToString();



		// A DateTime equal to Defaults.NullDate is sent as DBNull, so unset dates are stored as
		// SQL null; every other value goes in as its own parameter.
		foreach (string fieldName in writableFields.FieldNames) {
			if (fields[fieldName] is System.DateTime && (DateTime) fields[fieldName] == Defaults.NullDate )
				comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
			else
				comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}

		if (conn == null)
			throw new EvolutionDatabaseException("Record (_etblAttributeValues) cannot be inserted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// Insert always runs the command, whatever OutputSqlToStream says. The new key is written
		// to rawFields, and Convert.ToInt32 is used because scope_identity() comes back as a
		// decimal.
		rawFields[DBAttributeValues.IDATTRIBUTEVALUE] = System.Convert.ToInt32(comm.ExecuteScalar());
	}
	/// <summary>
	/// Writes only the fields changed since load back to the row with this record's key, and throws
	/// if no row was updated.
	/// </summary>
	[DebuggerStepThrough]
	public void Update() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeValues");
		// With nothing modified no statement is built at all, not even one sent to the SQL stream.
		if (modifiedFields.Count == 0)
			return;

		// Takes the connection straight from DatabaseContext.DBConnection, where the other methods
		// use dbConn.
		SqlConnection conn = DatabaseContext.DBConnection;
		SqlCommand comm = new SqlCommand("", conn);

		StringBuilder updateSql = new StringBuilder();
		updateSql.Append("update [_etblAttributeValues] set\n");
		bool isFirstField = true;
		// Example: with only cAttributeValue modified, the text is update [_etblAttributeValues]
		// set cAttributeValue = @cAttributeValue where idAttributeValue = @idAttributeValue.
		foreach (string fieldName in modifiedFields.FieldNames) {
			if (isFirstField)
				updateSql.Append("\t ");
			else
				updateSql.Append("\t,");
			updateSql.Append(fieldName + " = @" + fieldName + "\n");
			isFirstField = false;
		}
		updateSql.Append("where ");
		updateSql.Append("idAttributeValue = @idAttributeValue\n");

		comm.CommandText = updateSql.ToString();

		foreach (string fieldName in modifiedFields.FieldNames) {
			if (fields[fieldName] is System.DateTime && (DateTime) fields[fieldName] == Defaults.NullDate )
				comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
			else
				comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}
				comm.Parameters.AddWithValue("@idAttributeValue", fields[IDATTRIBUTEVALUE]);

		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			 // The connection is opened even when the command will only be captured below.
			 if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			 if (conn.State == ConnectionState.Closed)
				conn.Open();

		// With OutputSqlToStream set, the command is handed to Defaults.AddCommandToStream without
		// running, so the zero-rows check is skipped as well.
		if (Defaults.OutputSqlToStream) {
			Defaults.AddCommandToStream(comm);
		} else {
			// Zero affected rows means the key matched nothing, and this is raised as an error
			// rather than ignored.
			if (comm.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}
	[DebuggerStepThrough]
	public void Delete() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValues");
		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("", conn);

		StringBuilder deleteSql = new StringBuilder();
		deleteSql.Append("delete from [_etblAttributeValues] where ");
		bool isFirstField = true;
		foreach (string fieldName in readOnlyFields.FieldNames) {
			if (! isFirstField)
				deleteSql.Append("\n\t and ");
			deleteSql.Append(fieldName + " = @" + fieldName + "\n");
			isFirstField = false;
		}
		comm.CommandText = deleteSql.ToString();



		foreach (string fieldName in readOnlyFields.FieldNames) {
			comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream) {
			Defaults.AddCommandToStream(comm);
		} else {
			if (comm.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}
	/// <summary>
	/// Deletes by key alone without loading a record; the capture and zero-rows rules match the
	/// instance Delete.
	/// </summary>
	[DebuggerStepThrough]
	public static void Delete(int idAttributeValue) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValues");
		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("", conn);

		comm.CommandText = @"delete from [_etblAttributeValues] 
				where idAttributeValue = @idAttributeValue ";
		comm.Parameters.AddWithValue("@idAttributeValue", idAttributeValue);

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null)
			comm.Transaction = DatabaseContext.DBTransaction;
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream) {
			Defaults.AddCommandToStream(comm);
		} else {
			if (comm.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}
	#endregion
	#region Public properties
	//-----------------------------------------------------------------------------
	// Property: idAttributeValue
	/// <summary>
	/// Type: int:PK
	/// </summary>
	public int idAttributeValue {
		// The key accessors go through readOnlyFields rather than fields, and the getter's cast
		// needs the stored value to be an int.
		get {
			return (int)readOnlyFields[IDATTRIBUTEVALUE];
		}
		set {
			readOnlyFields[IDATTRIBUTEVALUE] = value;
		}
	}
	//-----------------------------------------------------------------------------
	// Property: cAttributeCode
	/// <summary>
	/// Type: string
	/// </summary>
	public string cAttributeCode {
		get {
			return (string)fields[CATTRIBUTECODE];
		}
		// Values up to 20 characters are stored as given; 21 or more throw before the field
		// changes.
		set {
			if (value == null) {
				value = string.Empty;
			} else if (value.Length > 20)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAttributeCode' in table '_etblAttributeValues' accepts a maximum character length of 20.");

			fields[CATTRIBUTECODE] = value;
		
		}
	}
	//-----------------------------------------------------------------------------
	// Property: cAttributeValue
	/// <summary>
	/// Type: string
	/// </summary>
	public string cAttributeValue {
		get {
			return (string)fields[CATTRIBUTEVALUE];
		}
		// Same rule with a limit of 500 characters: a 500-character value is accepted and a
		// 501-character one throws.
		set {
			if (value == null) {
				value = string.Empty;
			} else if (value.Length > 500)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAttributeValue' in table '_etblAttributeValues' accepts a maximum character length of 500.");

			fields[CATTRIBUTEVALUE] = value;
		
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_iBranchID
	/// <summary>
	/// Type: int
	/// </summary>
	public int _etblAttributeValues_iBranchID {
		get {
			return (int) fields[_ETBLATTRIBUTEVALUES_IBRANCHID];
		}
		set {
			fields[_ETBLATTRIBUTEVALUES_IBRANCHID] = value;
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_dCreatedDate
	/// <summary>
	/// Type: System.DateTime
	/// </summary>
	public System.DateTime _etblAttributeValues_dCreatedDate {
		// A database null reads back as Defaults.NullDate, the same value Insert and Update turn
		// into null, so callers see one marker for "no date".
		get {
			if (fields[_ETBLATTRIBUTEVALUES_DCREATEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (System.DateTime) fields[_ETBLATTRIBUTEVALUES_DCREATEDDATE];
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_dModifiedDate
	/// <summary>
	/// Type: System.DateTime
	/// </summary>
	public System.DateTime _etblAttributeValues_dModifiedDate {
		get {
			if (fields[_ETBLATTRIBUTEVALUES_DMODIFIEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (System.DateTime) fields[_ETBLATTRIBUTEVALUES_DMODIFIEDDATE];
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_iCreatedBranchID
	/// <summary>
	/// Type: int
	/// </summary>
	public int _etblAttributeValues_iCreatedBranchID {
		// These audit values have only getters and are returned as stored, cast to int.
		get {
			return (int) fields[_ETBLATTRIBUTEVALUES_ICREATEDBRANCHID];
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_iModifiedBranchID
	/// <summary>
	/// Type: int
	/// </summary>
	public int _etblAttributeValues_iModifiedBranchID {
		get {
			return (int) fields[_ETBLATTRIBUTEVALUES_IMODIFIEDBRANCHID];
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_iCreatedAgentID
	/// <summary>
	/// Type: int
	/// </summary>
	public int _etblAttributeValues_iCreatedAgentID {
		get {
			return (int) fields[_ETBLATTRIBUTEVALUES_ICREATEDAGENTID];
		}
	}
	//-----------------------------------------------------------------------------
	// Property: _etblAttributeValues_iModifiedAgentID
	/// <summary>
	/// Type: int
	/// </summary>
	public int _etblAttributeValues_iModifiedAgentID {
		get {
			return (int) fields[_ETBLATTRIBUTEVALUES_IMODIFIEDAGENTID];
		}
	}
	#endregion
   #region ICloneable Members

		/// <summary>
		/// Copies the record so that the copy's field values can change without touching the
		/// original.
		/// </summary>
		public override object Clone() {
			DBAttributeValues clone = MemberwiseClone() as DBAttributeValues;
			// MemberwiseClone copies references only, so without a new fieldManager both records
			// would share one; mapFieldManager is then called on the clone with its own copy in
			// place.
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;

		}

		#endregion
	}
}
