/*
 * Maps one row of the _retAgentSessionDenomination table onto an object and builds the SQL to
 * read, list, insert, update and delete such rows. The constructor declares every column with a
 * typed default. After that, Get or GetRecord loads a row through readFields, and the typed
 * properties cast the stored objects back out. Insert writes the columns in writableFields and
 * stores the new identity value. Update sends only the columns in modifiedFields, and the instance
 * Delete matches on readOnlyFields. Every command joins DatabaseContext.DBTransaction when one is
 * open and uses DatabaseContext.DefaultCommandTimeout.
 */
namespace SyreTra.Internal.Database
{
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using SyreTra;
			
// ***********************************************************************
/// <summary>
/// Wraps the record of table _retAgentSessionDenomination
/// </summary>
// ***********************************************************************
internal class DBRetailAgentSessionDenomination: RecordWrapperBase, ICacheable {

	/// <summary>
	/// Database table name
	/// </summary>
	public const string TABLENAME = "_retAgentSessionDenomination";

	/// <summary>
	/// Column names serve at once as keys into the field collections, as SQL column names and, with
	/// an "@" prefix, as parameter names in Insert, Update and Delete. Renaming one therefore
	/// changes the generated SQL as well as the lookups.
	/// </summary>
	public const string IDAGENTSESSIONDENOMINATION = "idAgentSessionDenomination";
	public const string IAGENTSESSIONID = "iAgentSessionID";
	public const string IDENOMINATIONID = "iDenominationID";
	public const string IFLOATCOUNT = "iFloatCount";
	public const string ICASHCOUNT = "iCashCount";
	public const string IFLOATCOUNTFINALISED = "iFloatCountFinalised";
	public const string ICASHCOUNTFINALISED = "iCashCountFinalised";
	public const string _RETAGENTSESSIONDENOMINATION_IBRANCHID = "_retAgentSessionDenomination_iBranchID";
	public const string _RETAGENTSESSIONDENOMINATION_DCREATEDDATE = "_retAgentSessionDenomination_dCreatedDate";
	public const string _RETAGENTSESSIONDENOMINATION_DMODIFIEDDATE = "_retAgentSessionDenomination_dModifiedDate";
	public const string _RETAGENTSESSIONDENOMINATION_ICREATEDBRANCHID = "_retAgentSessionDenomination_iCreatedBranchID";
	public const string _RETAGENTSESSIONDENOMINATION_IMODIFIEDBRANCHID = "_retAgentSessionDenomination_iModifiedBranchID";
	public const string _RETAGENTSESSIONDENOMINATION_ICREATEDAGENTID = "_retAgentSessionDenomination_iCreatedAgentID";
	public const string _RETAGENTSESSIONDENOMINATION_IMODIFIEDAGENTID = "_retAgentSessionDenomination_iModifiedAgentID";
	public const string FFLOATCOUNTFINALISEDFOREIGN = "fFloatCountFinalisedForeign";
	public const string FCASHCOUNTFINALISED = "fCashCountFinalised";
	public const string ICURRENCYID = "iCurrencyID";
	public const string FEXCHANGERATE = "fExchangeRate";

	#region Constructor

	/// <summary>
	/// Default constructor.
	/// </summary>
	public DBRetailAgentSessionDenomination()  {
		// The trace line is written only when the verbose level of Defaults.TraceSwitch is
		// enabled.
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSessionDenomination");

		// The type of each default decides what the property getters can cast. Ints are declared
		// as 0 and the float columns as 0.0, so as long as the stored value keeps that type, the
		// (double) getter unboxes a boxed double. A boxed int there would throw
		// InvalidCastException.
		fieldManager.Declare(IDAGENTSESSIONDENOMINATION, 0);
		fieldManager.Declare(IAGENTSESSIONID, 0);
		fieldManager.Declare(IDENOMINATIONID, 0);
		fieldManager.Declare(IFLOATCOUNT, 0);
		fieldManager.Declare(ICASHCOUNT, 0);
		fieldManager.Declare(IFLOATCOUNTFINALISED, 0);
		fieldManager.Declare(ICASHCOUNTFINALISED, 0);
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_IBRANCHID, 0);
		// Date columns start as Defaults.NullDate. Insert and Update send that exact value as
		// DBNull, so an unset date is written as SQL NULL, not as a real date.
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_ICREATEDBRANCHID, 0);
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_ICREATEDAGENTID, 0);
		fieldManager.Declare(_RETAGENTSESSIONDENOMINATION_IMODIFIEDAGENTID, 0);
		fieldManager.Declare(FFLOATCOUNTFINALISEDFOREIGN, 0.0);
		fieldManager.Declare(FCASHCOUNTFINALISED, 0.0);
		fieldManager.Declare(ICURRENCYID, 0);
		fieldManager.Declare(FEXCHANGERATE, 0.0);
		// The key is declared a second time with a true third argument. The key property reads and
		// writes it through readOnlyFields, and the instance Delete builds its where clause from
		// readOnlyFields.
		fieldManager.Declare(IDAGENTSESSIONDENOMINATION, 0, true);


		// The table name and the branch column name are handed to the base class through its
		// tableName and branchIDFieldName fields.
		this.tableName = TABLENAME;
		this.branchIDFieldName = _RETAGENTSESSIONDENOMINATION_IBRANCHID;
	}

	#endregion Constructor



	#region GetRecord

	// ***********************************************************************
	/// <summary>
	/// Just a wrapper that constructs and already gets.
	/// </summary>
	/// <param name="idAgentSessionDenomination">idAgentSessionDenomination</param>
	/// <returns>An initialised RetailAgentSessionDenomination</returns>
	// ***********************************************************************					
	public static DBRetailAgentSessionDenomination GetRecord(int idAgentSessionDenomination) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSessionDenomination from PK");
		// A zero key is rejected before any object is built or query sent, so GetRecord(0) throws
		// instead of searching for a row with key 0.
		if (idAgentSessionDenomination == 0)
			throw new EvolutionDatabaseException("Cannot instantiate RetailAgentSessionDenomination with idAgentSessionDenomination == 0");
		// Builds a fresh wrapper and loads it in place. If the row is missing, the not-found
		// exception from Get(string) reaches the caller and no object is returned.
		DBRetailAgentSessionDenomination temp = new DBRetailAgentSessionDenomination();
			temp.Get(idAgentSessionDenomination);
		return temp;
	}

	#endregion GetRecord


	#region Get

	// ***********************************************************************
	/// <summary>
	/// Overridden Get
	/// </summary>
	/// <param name="idAgentSessionDenomination">idAgentSessionDenomination</param>
	// ***********************************************************************
	public override void Get(int idAgentSessionDenomination) {
		string criteria = null;
		// The key is formatted into text criteria, for example "idAgentSessionDenomination = 42"
		// for key 42. The call then goes to Get(string), so both overloads share one load path and
		// one not-found exception.
		criteria = string.Format(
			@"
				idAgentSessionDenomination = {0} 
			", idAgentSessionDenomination);

		Get(criteria);
	}

	// ***********************************************************************
	/// <summary>
	/// Get _retAgentSessionDenomination record. You can pass some criteria to help refine the retrieval
	/// </summary>
	/// <param name="criteria">Criteria appended to the where clause, e.g. 'a = 1'</param>
	// ***********************************************************************						
	public override void Get(string criteria) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retAgentSessionDenomination");

	    SqlConnection cn = dbConn;
		// The command text ends at "where" and the criteria are appended after it. This is why
		// empty criteria are refused below: they would leave a bare where clause.
		SqlCommand cmd = new SqlCommand(
			@"select top 1 * from [_retAgentSessionDenomination] where ",
		 cn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (String.IsNullOrEmpty(criteria))
			throw new EvolutionException("Cannot retrieve _retAgentSessionDenomination record without criteria");

		cmd.CommandText += criteria;
			
		// The null check comes after the command is built, since SqlCommand accepts a null
		// connection and only fails when executed.
		if (cn == null)
			throw new EvolutionDatabaseException("Record (_retAgentSessionDenomination) cannot be retrieved: database connection has not been initialised.");
		
		// The connection is opened only if it is closed, and it is not closed again here, so later
		// calls reuse it.
		if (cn.State == ConnectionState.Closed)
			cn.Open();

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
				
		// With "top 1" and SingleRow, criteria that match several rows load whichever row the
		// server returns first, because no order is given.
		SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
		// The reader is closed before the throw so the connection is not left with an open reader.
		// The message repeats the trimmed criteria.
		if (!reader.HasRows) {
			reader.Close();
			// If no records found
			throw new EvolutionDatabaseException("RetailAgentSessionDenomination record with '{0}' was not found.", criteria.Trim());
		}

		// The finally block closes the reader even when readFields throws partway through.
		try {
			reader.Read();
			readFields(reader);
		}
		finally {
			reader.Close();
		}
	}

	#endregion Get


	#region GetID

	// ***********************************************************************
	/// <summary>
	/// Gets the ID.
	/// </summary>
	/// <param name="criteria">Criteria.</param>
	/// <returns>ID</returns>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public static int GetID(string criteria) {
		// The criteria become the filters, with no joins and no order. GetID("iAgentSessionID =
		// 5") therefore yields "select top 1 idAgentSessionDenomination from
		// [_retAgentSessionDenomination] core  where iAgentSessionID = 5".
		return GetID(string.Empty, criteria, string.Empty);
	}


	// ***********************************************************************
	/// <summary>
	/// Gets the ID.
	/// </summary>
	/// <param name="joins">Joins.</param>
	/// <param name="filters">Filters.</param>
	/// <param name="order">Order.</param>
	/// <returns>ID</returns>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public static int GetID(string joins, string filters, string order) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retAgentSessionDenomination");

		SqlConnection cn = dbConn;
		// The alias "core" lets joins and filters qualify this table's columns, for example
		// core.iDenominationID. The where and order by clauses are added only when their strings
		// are non-empty. Each argument must be non-null, because .Length is read on filters and
		// order, and joins is concatenated as given.
		SqlCommand cmd = new SqlCommand(
			@"select top 1 idAgentSessionDenomination from [_retAgentSessionDenomination] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),
		cn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (cn == null)
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
		
		object aValue = null;

		if (cn.State == ConnectionState.Closed)
			cn.Open();

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		// Get
		aValue = cmd.ExecuteScalar();
		// ExecuteScalar returns null when the query yields no row, and that case is reported as -1
		// instead of an exception.
		if (aValue == null)
			return -1;

		return (int)aValue;
	}

	#endregion GetID

	#region List

	// ***********************************************************************
	/// <summary>
	/// List _retAgentSessionDenomination records.
	/// </summary>
	/// <returns>DataTable</returns>
	// ***********************************************************************					
	[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
		// Delegates with an empty order, so rows come back in whatever order the server chooses.
		return List(joins, filters, string.Empty);
	}

	// ***********************************************************************
	/// <summary>
	/// List _retAgentSessionDenomination records, with parameters for customising the clause
	/// </summary>
	/// <returns>DataTable</returns>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters, string order) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retAgentSessionDenomination");

		SqlConnection cn = dbConn;
		// The clause is built in the same way as in GetID, but selects every column, so joined
		// tables' columns are added only if joins or filters change the select.
		SqlCommand cmd = new SqlCommand(
			@"select * from [_retAgentSessionDenomination] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),
			 cn);		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards, so
		// this method needs no explicit open.
		SqlDataAdapter da = new SqlDataAdapter();
		DataTable dt = new DataTable();

		da.SelectCommand = cmd;

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		// The table holds one row per match, or no rows when nothing matches; it is never null.
		da.Fill(dt);

		return dt;
	}

	#endregion List

	#region Insert

	// ***********************************************************************
	/// <summary>
	/// Insert record in the database
	/// </summary>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public void Insert() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retAgentSessionDenomination");

		SqlConnection cn = dbConn;
		SqlCommand cmd = new SqlCommand("", cn);

		StringBuilder cols = new StringBuilder();
		
		// The column list and the values list are both built from the same writableFields
		// enumeration, so each column lines up with its parameter. For fields A and B the text is
		// "insert into [_retAgentSessionDenomination] ( A ,B ) values ( @A ,@B ) select
		// scope_identity()".
		cols.Append("insert into [_retAgentSessionDenomination] (\n");
		bool bFirst = true;
		foreach (string fieldName in writableFields.FieldNames) {
			if (bFirst) cols.Append("\t ");
			else cols.Append("\t,");
			cols.Append(fieldName + "\n");
			bFirst = false;
		}
		cols.Append(")\nvalues (\n");
		bFirst = true;
		foreach (string fieldName in writableFields.FieldNames) {
			if (bFirst) cols.Append("\t @");
			else cols.Append("\t,@");
			cols.Append(fieldName + "\n");
			bFirst = false;
		}
		// scope_identity() returns the identity generated by this insert in this scope, and
		// ExecuteScalar reads it back as the command's single result.
		cols.Append(")\nselect scope_identity() ");
		cmd.CommandText = cols.ToString();

		foreach (string fieldName in writableFields.FieldNames) {
			// Only a DateTime equal to Defaults.NullDate is replaced by DBNull. Every other value,
			// including numeric zeros, is sent as it is.
			if (fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
			else
			cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}
		if (cn == null)
			throw new EvolutionDatabaseException("Record (_retAgentSessionDenomination) cannot be inserted: database connection has not been initialised.");

		if (cn.State == ConnectionState.Closed)
			cn.Open();

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		// execute
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		// SQL Server returns scope_identity() as a numeric value, which arrives as a decimal, so
		// Convert.ToInt32 is needed where a direct (int) cast would throw. The new key is stored
		// in rawFields under the key column name.
		rawFields[IDAGENTSESSIONDENOMINATION] = Convert.ToInt32(cmd.ExecuteScalar());
	}


	#endregion Insert

	#region Update
	// ***********************************************************************
	/// <summary>
	/// Update a _retAgentSessionDenomination record. 
	/// </summary>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public void Update() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retAgentSessionDenomination");

		// With no modified fields the method returns before touching the connection, so calling
		// Update on an unchanged record is a no-op.
		if (modifiedFields.Count == 0) {
			return;
		}
		SqlConnection cn = DatabaseContext.DBConnection;
		SqlCommand cmd = new SqlCommand("", cn);

		StringBuilder cols = new StringBuilder();
		
		cols.Append("update [_retAgentSessionDenomination] set\n");
		bool bFirst = true;
		// Only modified columns appear in the set list. For a changed iCashCount the text is
		// "update [_retAgentSessionDenomination] set iCashCount = @iCashCount where
		// idAgentSessionDenomination = @idAgentSessionDenomination".
		foreach (string fieldName in modifiedFields.FieldNames) {
			if (bFirst) cols.Append("\t ");
			else cols.Append("\t,");
			cols.Append(fieldName + " = @" + fieldName + "\n");
			bFirst = false;
		}

		cols.Append("where ");
		cols.Append("idAgentSessionDenomination = @idAgentSessionDenomination\n");

		cmd.CommandText = cols.ToString();
		
		foreach (string fieldName in modifiedFields.FieldNames) {
			if (fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
			else
			cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}
		// The key parameter takes its value from fields after the modified-field parameters have
		// been added, and it is what the where clause matches on.
		cmd.Parameters.AddWithValue("@idAgentSessionDenomination", fields[IDAGENTSESSIONDENOMINATION]);

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (cn == null)
			throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

		if (cn.State == ConnectionState.Closed)
			cn.Open();

		// When Defaults.OutputSqlToStream is set, the command is handed to
		// Defaults.AddCommandToStream instead of being executed, so the row-count check below does
		// not run.
		if (Defaults.OutputSqlToStream) {
			Defaults.AddCommandToStream(cmd);
		}
		else {
			// A zero row count means no row had that key, and it is reported as an exception
			// instead of passing silently.
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}
	#endregion Update

	#region Delete
	// ***********************************************************************
	/// <summary>
	/// Delete a _retAgentSessionDenomination record. 
	/// </summary>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public void Delete() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSessionDenomination");

		SqlConnection cn = dbConn;
		SqlCommand cmd = new SqlCommand("", cn);

		StringBuilder cols = new StringBuilder();
		
		// The where clause ANDs one equality per read-only field, for example
		// "idAgentSessionDenomination = @idAgentSessionDenomination" when the key is the only one.
		cols.Append("delete from [_retAgentSessionDenomination] where ");
		bool bFirst = true;
		foreach (string fieldName in readOnlyFields.FieldNames) {
			if (!bFirst)  cols.Append("\n\t and ");
			cols.Append(fieldName + " = @" + fieldName + "\n");
			bFirst = false;
		}
		cmd.CommandText = cols.ToString();
		
		foreach (string fieldName in readOnlyFields.FieldNames) {
			// Parameter values come from fields under the same names used in the where clause.
			cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}

		if (cn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

		if (cn.State == ConnectionState.Closed)
			cn.Open();

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		// execute
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		// As in Update, stream output replaces execution, and the zero-row check only runs when
		// the command is actually executed.
		if (Defaults.OutputSqlToStream) {
			Defaults.AddCommandToStream(cmd);
		}
		else {
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}
	#endregion Delete

	#region Delete
	// ***********************************************************************
	/// <summary>
	/// Delete a _retAgentSessionDenomination record. (using PK's) 
	/// </summary>
	// ***********************************************************************					
	[DebuggerStepThrough]
	public static void Delete(int idAgentSessionDenomination) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSessionDenomination");
		
		SqlConnection cn = dbConn;
		SqlCommand cmd = new SqlCommand("", cn);

		// The static overload deletes by key alone, with a parameterised where clause, so no
		// record needs to be loaded first.
		cmd.CommandText = @"delete from [_retAgentSessionDenomination] 
				where idAgentSessionDenomination = @idAgentSessionDenomination ";
		cmd.Parameters.AddWithValue("@idAgentSessionDenomination", idAgentSessionDenomination);
		if (cn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

		if (cn.State == ConnectionState.Closed)
			cn.Open();

		// Handle open Transaction
		if (DatabaseContext.DBTransaction != null) {
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		// execute
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (Defaults.OutputSqlToStream) {
			Defaults.AddCommandToStream(cmd);
		}
		else {
			// A missing row is reported as an exception, in the same way as in the instance
			// Delete.
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}


	#endregion Delete

	#region Properties

	/// <summary>
	/// The key goes through readOnlyFields, unlike the other properties, which use fields.
	/// </summary>
	public int idAgentSessionDenomination { 
		get {
			return (int) readOnlyFields[IDAGENTSESSIONDENOMINATION];
		}
		set {
			 readOnlyFields[IDAGENTSESSIONDENOMINATION] = value;
		}
	}


	/// <summary>
	/// Each int getter unboxes the stored object, so the value held under that column name must be
	/// a boxed int or the cast throws.
	/// </summary>
	public int iAgentSessionID { 
		get {
			return (int) fields[IAGENTSESSIONID];
		}
		set {
			 fields[IAGENTSESSIONID] = value;
		}
	}


	public int iDenominationID { 
		get {
			return (int) fields[IDENOMINATIONID];
		}
		set {
			 fields[IDENOMINATIONID] = value;
		}
	}


	public int iFloatCount { 
		get {
			return (int) fields[IFLOATCOUNT];
		}
		set {
			 fields[IFLOATCOUNT] = value;
		}
	}


	public int iCashCount { 
		get {
			return (int) fields[ICASHCOUNT];
		}
		set {
			 fields[ICASHCOUNT] = value;
		}
	}


	public int iFloatCountFinalised { 
		get {
			return (int) fields[IFLOATCOUNTFINALISED];
		}
		set {
			 fields[IFLOATCOUNTFINALISED] = value;
		}
	}


	public int iCashCountFinalised { 
		get {
			return (int) fields[ICASHCOUNTFINALISED];
		}
		set {
			 fields[ICASHCOUNTFINALISED] = value;
		}
	}


	public int _retAgentSessionDenomination_iBranchID { 
		get {
			return (int) fields[_RETAGENTSESSIONDENOMINATION_IBRANCHID];
		}
		set {
			 fields[_RETAGENTSESSIONDENOMINATION_IBRANCHID] = value;
		}
	}


	/// <summary>
	/// A DBNull creation date is returned as Defaults.NullDate, so callers test one marker for a
	/// missing date. There is no setter, so this value changes only when a row is read.
	/// </summary>
	public DateTime _retAgentSessionDenomination_dCreatedDate { 
		get {
		if (fields[_RETAGENTSESSIONDENOMINATION_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
			return (DateTime) fields[_RETAGENTSESSIONDENOMINATION_DCREATEDDATE];
		}
	}


	/// <summary>
	/// The modified date follows the same rule: DBNull is returned as Defaults.NullDate, and there
	/// is no setter.
	/// </summary>
	public DateTime _retAgentSessionDenomination_dModifiedDate { 
		get {
		if (fields[_RETAGENTSESSIONDENOMINATION_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
			return (DateTime) fields[_RETAGENTSESSIONDENOMINATION_DMODIFIEDDATE];
		}
	}


	/// <summary>
	/// The created and modified branch and agent ids have getters only. They hold the declared 0
	/// until a row is read into the record.
	/// </summary>
	public int _retAgentSessionDenomination_iCreatedBranchID { 
		get {
			return (int) fields[_RETAGENTSESSIONDENOMINATION_ICREATEDBRANCHID];
		}
	}


	public int _retAgentSessionDenomination_iModifiedBranchID { 
		get {
			return (int) fields[_RETAGENTSESSIONDENOMINATION_IMODIFIEDBRANCHID];
		}
	}


	public int _retAgentSessionDenomination_iCreatedAgentID { 
		get {
			return (int) fields[_RETAGENTSESSIONDENOMINATION_ICREATEDAGENTID];
		}
	}


	public int _retAgentSessionDenomination_iModifiedAgentID { 
		get {
			return (int) fields[_RETAGENTSESSIONDENOMINATION_IMODIFIEDAGENTID];
		}
	}


	/// <summary>
	/// The double getters depend on the stored value being a boxed double, which the 0.0 defaults
	/// in the constructor provide until a row is read.
	/// </summary>
	public double fFloatCountFinalisedForeign { 
		get {
			return (double) fields[FFLOATCOUNTFINALISEDFOREIGN];
		}
		set {
			 fields[FFLOATCOUNTFINALISEDFOREIGN] = value;
		}
	}


	public double fCashCountFinalised { 
		get {
			return (double) fields[FCASHCOUNTFINALISED];
		}
		set {
			 fields[FCASHCOUNTFINALISED] = value;
		}
	}


	public int iCurrencyID { 
		get {
			return (int) fields[ICURRENCYID];
		}
		set {
			 fields[ICURRENCYID] = value;
		}
	}


	public double fExchangeRate { 
		get {
			return (double) fields[FEXCHANGERATE];
		}
		set {
			 fields[FEXCHANGERATE] = value;
		}
	}


	#endregion Properties

	#region Clone
	// ***********************************************************************
	/// <summary>
	/// Creates a copy of the current object
	/// </summary>
	/// <returns>A copy of the updatable fields.</returns>
	// ***********************************************************************					
	public override object Clone() {
		// MemberwiseClone copies only references, so the copy's fieldManager is replaced with a
		// clone of its own, and mapFieldManager is called only after that replacement. This way
		// the copy does not share the original's field manager object.
		DBRetailAgentSessionDenomination temp = MemberwiseClone() as DBRetailAgentSessionDenomination;
		temp.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
		temp.mapFieldManager();
		return temp;
	}
	#endregion Clone

}

}
