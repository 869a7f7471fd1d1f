/*
 * Reads and writes single rows of the _retAgentSessionTenderTotals table, and lists or looks up
 * rows by caller-written SQL fragments. The constructor declares every column with a default in
 * fieldManager, and the typed properties read and write those values through the base-class
 * collections fields and readOnlyFields. Get loads one row into the record. Insert sends
 * writableFields and stores the new identity, Update sends only modifiedFields keyed on the
 * primary key, and Delete matches on readOnlyFields. Every database method shares the static
 * connection, the optional DatabaseContext.DBTransaction and DefaultCommandTimeout, and each
 * single-record method opens the connection first if it is closed.
 */
namespace SyreTra.Internal.Database {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;
	
	/// <summary>
	/// Wrapper for SQL Server table <i>_retAgentSessionTenderTotals</i>.
	/// </summary>
	internal class DBRetailAgentSessionTenderTotals : RecordWrapperBase, ICacheable {
		/// <summary>
		/// Name of the wrapped SQL Server table, for use by clients.
		/// </summary>
		public const string TABLENAME = @"_retAgentSessionTenderTotals";

		/// <summary>
		/// Constants to represent the actual fieldnames in the SQL Server table. For use by queries from clients.
		/// </summary>
		public const string IDAGENTSESSIONTENDERTOTALS = "idAgentSessionTenderTotals";
		/// <summary>
		/// Column-name constants, used to build SQL text and to look up values in the field
		/// collections, so each must match the table's column exactly.
		/// </summary>
		public const string IAGENTSESSIONID = "iAgentSessionID";
		public const string ITENDERTYPEID = "iTenderTypeID";
		public const string BCASHTENDERTYPE = "bCashTenderType";
		public const string ITENDERCOUNT = "iTenderCount";
		public const string FTENDERAMOUNTSYSTEM = "fTenderAmountSystem";
		public const string FTENDERAMOUNTADJUSTED = "fTenderAmountAdjusted";
		public const string FTENDERAMOUNTCOUNTED = "fTenderAmountCounted";
		public const string FTENDERAMOUNTFINALISED = "fTenderAmountFinalised";
		public const string _RETAGENTSESSIONTENDERTOTALS_IBRANCHID = "_retAgentSessionTenderTotals_iBranchID";
		public const string _RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE = "_retAgentSessionTenderTotals_dCreatedDate";
		public const string _RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE = "_retAgentSessionTenderTotals_dModifiedDate";
		public const string _RETAGENTSESSIONTENDERTOTALS_ICREATEDBRANCHID = "_retAgentSessionTenderTotals_iCreatedBranchID";
		public const string _RETAGENTSESSIONTENDERTOTALS_IMODIFIEDBRANCHID = "_retAgentSessionTenderTotals_iModifiedBranchID";
		public const string _RETAGENTSESSIONTENDERTOTALS_ICREATEDAGENTID = "_retAgentSessionTenderTotals_iCreatedAgentID";
		public const string _RETAGENTSESSIONTENDERTOTALS_IMODIFIEDAGENTID = "_retAgentSessionTenderTotals_iModifiedAgentID";
		public const string ICURRENCYID = "iCurrencyID";
		public const string FEXCHANGERATE = "fExchangeRate";


		/// <summary>
		/// Create new record.
		/// </summary>
		public DBRetailAgentSessionTenderTotals() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSessionTenderTotals");

			// Each default also fixes the boxed type that the matching property later unboxes: 0
			// as int, false as bool, 0D as double and Defaults.NullDate as DateTime.
			fieldManager.Declare(IDAGENTSESSIONTENDERTOTALS, 0);
			fieldManager.Declare(IAGENTSESSIONID, 0);
			fieldManager.Declare(ITENDERTYPEID, 0);
			fieldManager.Declare(BCASHTENDERTYPE, false);
			fieldManager.Declare(ITENDERCOUNT, 0);
			fieldManager.Declare(FTENDERAMOUNTSYSTEM, 0D);
			fieldManager.Declare(FTENDERAMOUNTADJUSTED, 0D);
			fieldManager.Declare(FTENDERAMOUNTCOUNTED, 0D);
			fieldManager.Declare(FTENDERAMOUNTFINALISED, 0D);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_IBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(FEXCHANGERATE, 0D);

			// The primary key is declared a second time with an extra true argument; its property
			// reads it through readOnlyFields, unlike the other columns, which go through fields.
			fieldManager.Declare(IDAGENTSESSIONTENDERTOTALS, 0, true);

			// Stores the table and branch column names in base-class fields; nothing in this file
			// reads them again.
			tableName = TABLENAME;
			branchIDFieldName = _RETAGENTSESSIONTENDERTOTALS_IBRANCHID;
		}

		
		
		/// <summary>
		/// Create a new record using a primary key.
		/// </summary>
		/// <param name="idAgentSessionTenderTotals">Primary key value.</param>
		/// <returns>A populated record.</returns>
		public static DBRetailAgentSessionTenderTotals GetRecord(int idAgentSessionTenderTotals) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSessionTenderTotals from PK");
			// Only zero is rejected before querying; any other missing key reaches Get and fails
			// there with a not-found exception.
			if (idAgentSessionTenderTotals == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate RetailAgentSessionTenderTotals with idAgentSessionTenderTotals == 0");
			}

			DBRetailAgentSessionTenderTotals record = new DBRetailAgentSessionTenderTotals();
			record.Get(idAgentSessionTenderTotals);
			return record;

		}


		/// <summary>
		/// Fill the record.
		/// </summary>
		/// <param name="idAgentSessionTenderTotals">Primary key value to use in filling.</param>
		public override void Get(int idAgentSessionTenderTotals) {
			string criteria = null;
			// For key 42 the criteria is "idAgentSessionTenderTotals = 42" wrapped in line breaks
			// and tabs, which the Trim in Get's not-found message strips out.
			criteria = string.Format("\r\n\t\t\t\tidAgentSessionTenderTotals = {0} \r\n\t\t\t", idAgentSessionTenderTotals);
			Get(criteria);
		}


		/// <summary>
		/// Fill the record.
		/// </summary>
		/// <param name="criteria">General filter to use in filling.</param>
		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retAgentSessionTenderTotals");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command text ends at "where " so the caller's criteria can be appended straight
			// after it, and "top 1" keeps a loose criteria to one row.
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_retAgentSessionTenderTotals] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Without criteria the statement would end at a bare where, so an empty or null
			// criteria is refused before any database work.
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _retAgentSessionTenderTotals record without criteria");
			}

			dbCommand.CommandText += criteria;

			// The command was created with the static connection before this check; a null
			// connection is only rejected here, before it is used.
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record (_retAgentSessionTenderTotals) cannot be retrieved: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}

			// Enlisting in the shared transaction lets the read see rows written earlier in that
			// transaction.
			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader dr = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// This path closes the reader itself because it lies outside the try/finally below;
			// leaving it open would block the next command on the shared connection.
			if (!dr.HasRows) {
				dr.Close();
				throw new EvolutionDatabaseException("RetailAgentSessionTenderTotals record with '{0}' was not found.", criteria.Trim());
			}

			try {
				dr.Read();
				// Copies the current row's columns into the record's field collections.
				base.readFields(dr);
			} finally {
				dr.Close();
			}
		}

	
		/// <summary>
		/// Retrieve the value of the primary key for the first entry that has criteria matching the given <c>criteria</c> argument.
		/// The number returned will either be a valid primary key, or -1.
		/// </summary>
		/// <param name="criteria">Filter for use in retrieval. Should not contain the WHERE keyword.</param>
		/// <returns>Primary key value</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria) {
			// Passes empty joins and order, so the query has no join text or order by clause.
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// Retrieve the value of the primary key for the first entry that has criteria matching the given <c>filters</c> argument.
		/// The number returned will either be a valid primary key, or -1.
		/// </summary>
		/// <param name="joins">Join clause.</param>
		/// <param name="filters">Filter for use in retrieval. Should not contain the WHERE keyword.</param>
		/// <param name="order">Order By clause.</param>
		/// <returns>Primary key value</returns>
		
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retAgentSessionTenderTotals");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The alias core lets joins and filters qualify this table's columns; for filters
			// "iAgentSessionID = 7" with empty joins and order the text is "select top 1
			// idAgentSessionTenderTotals from [_retAgentSessionTenderTotals] core  where
			// iAgentSessionID = 7". filters and order must be non-null because their Length is
			// read, while a null joins concatenates as nothing.
			SqlCommand dbCommand = new SqlCommand(
				"select top 1 idAgentSessionTenderTotals from [_retAgentSessionTenderTotals] core "  + joins + (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
			 , dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;

			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar returns null when no row matches, which becomes -1; otherwise the
			// first column of the first row is unboxed as an int.
			result = dbCommand.ExecuteScalar();

			if (result == null) {
				return -1;
			} else {
				return (int)result;
			}
		}

		#region Queries
		
		/// <summary>
		/// Fill a DataTable with results of a query.
		/// </summary>
		/// <param name="joins">Join clause.</param>
		/// <param name="filters">Filter for use in retrieval. Should not contain the WHERE keyword.</param>
		/// <returns>A DataTable containing the list results.</returns>

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			// Passes an empty order, so the rows come back in whatever order the server returns
			// them.
			return List(joins, filters, string.Empty);
		}


		/// <summary>
		/// Fill a DataTable with results of a query.
		/// </summary>
		/// <param name="joins">Join clause.</param>
		/// <param name="filters">Filter for use in retrieval. Should not contain the WHERE keyword.</param>
		/// <param name="order">Order By clause.</param>
		/// <returns>A DataTable containing the list results.</returns>
		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retAgentSessionTenderTotals");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Built like GetID's query but without top 1 and selecting every column of the table
			// and of any joined tables.
			SqlCommand dbCommand = new SqlCommand(
				"select * from [_retAgentSessionTenderTotals] core " 
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
			, dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable CloneTable = new DataTable();

			dbAdapter.SelectCommand = dbCommand;

			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// Fill opens the connection if it is closed and closes it again afterwards, which is
			// why this method does not open it itself.
			dbAdapter.Fill(CloneTable);

			return CloneTable;
		}
		#endregion

		#region Persistence Methods
		/// <summary>
		/// Insert the 'writeable' fields as a new record and store the new primary key value.
		/// </summary>

		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retAgentSessionTenderTotals");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build up the SQL
			StringBuilder sql = new StringBuilder();
			// For writable fields iAgentSessionID and iTenderTypeID the text becomes "insert into
			// [_retAgentSessionTenderTotals] (\n\t iAgentSessionID\n\t,iTenderTypeID\n)\nvalues
			// (\n\t @iAgentSessionID\n\t,@iTenderTypeID\n)\nselect scope_identity()"; both loops
			// walk the same FieldNames so columns and parameters line up.
			sql.Append("insert into [_retAgentSessionTenderTotals] (\n");
			bool first = true;

			foreach (string field in writableFields.FieldNames) {
				if (first) {
					sql.Append("\t ");
				} else {
					sql.Append("\t,");
				}

				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\n");

			sql.Append("values (\n");
			first = true;

			foreach (string field in writableFields.FieldNames) {
				if (first) {
					sql.Append("\t @");
				} else {
					sql.Append("\t,@");
				}

				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\n");
			// scope_identity returns the identity created by this insert in the same batch, as the
			// scalar result the last line reads.
			sql.Append("select scope_identity() ");

			dbCommand.CommandText = sql.ToString();

			foreach (string field in writableFields.FieldNames) {
				// The Defaults.NullDate sentinel is sent as DBNull so the column stores NULL; the
				// date getters map DBNull back to NullDate.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) {
					dbCommand.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				} else {
					dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record (_retAgentSessionTenderTotals) cannot be inserted: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity comes back as a decimal, so Convert.ToInt32 is needed rather than a
			// plain cast; the key is written straight into rawFields.
			rawFields[IDAGENTSESSIONTENDERTOTALS] = Convert.ToInt32(dbCommand.ExecuteScalar());
		}



		/// <summary>
		/// Add changed fields to an UPDATE statement
		/// </summary>

		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retAgentSessionTenderTotals");

			// With nothing modified no command is built and the connection is not touched.
			if (modifiedFields.Count == 0) {
				return;
			}

			// Unlike the other methods, this one takes its connection from
			// DatabaseContext.DBConnection rather than the static base-class connection.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build up the SQL
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_retAgentSessionTenderTotals] set\n");
			bool first = true;

			foreach (string field in modifiedFields.FieldNames) {
				if (first) {
					sql.Append("\t ");
				} else {
					sql.Append("\t,");
				}

				// Each modified column becomes "name = @name", for example "\t iTenderCount =
				// @iTenderCount\n\t,fTenderAmountCounted = @fTenderAmountCounted\n".
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idAgentSessionTenderTotals = @idAgentSessionTenderTotals\n");
			dbCommand.CommandText = sql.ToString();

			foreach (string field in modifiedFields.FieldNames) {
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) {
					dbCommand.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				} else {
					dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			// The key parameter is added after the loop, so the where clause always finds it
			// whichever columns changed.
			dbCommand.Parameters.AddWithValue("@idAgentSessionTenderTotals", fields[IDAGENTSESSIONTENDERTOTALS]);

			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}

			// When SQL output to a stream is switched on, the command is handed to
			// Defaults.AddCommandToStream instead of being run, and the row-count check is
			// skipped; the connection has already been opened by this point.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCommand);
				return;
			}

			// Zero affected rows means no row still has this key, and that is reported as an error
			// rather than ignored.
			if (dbCommand.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete this record using all fields that have not been modified to locate.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSessionTenderTotals");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build up the SQL
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_retAgentSessionTenderTotals] where ");
			bool first = true;

			// The where clause ANDs an equality test for every name in readOnlyFields; for a
			// single name X it reads "X = @X".
			foreach (string field in readOnlyFields.FieldNames) {
				if (! first) {
					sql.Append("\n\t and ");
				}
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			dbCommand.CommandText = sql.ToString();

			foreach (string field in readOnlyFields.FieldNames) {
				// Values are passed as held, without the NullDate-to-DBNull substitution that
				// Insert and Update apply.
				dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCommand);
				return;
			}

			if (dbCommand.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete the record of the given ID. 

		/// </summary>
		/// <param name="idAgentSessionTenderTotals">The PK value.</param>
	
		[DebuggerStepThrough]
		public static void Delete(int idAgentSessionTenderTotals) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSessionTenderTotals");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build up the SQL
			dbCommand.CommandText = "delete from [_retAgentSessionTenderTotals] \r\n\t\t\t\twhere idAgentSessionTenderTotals = @idAgentSessionTenderTotals ";

			// Deletes by key alone, without loading the record first.
			dbCommand.Parameters.AddWithValue("@idAgentSessionTenderTotals", idAgentSessionTenderTotals);

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCommand);
				return;
			}

			// A key that matches no row raises an error, so deleting the same id twice fails the
			// second time.
			if (dbCommand.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Fields
		/// <summary>
		/// The key goes through readOnlyFields, which Delete uses to build its where clause.
		/// </summary>
		public int idAgentSessionTenderTotals {
			get {
				return (int)readOnlyFields[IDAGENTSESSIONTENDERTOTALS];
			}

			set {
				readOnlyFields[IDAGENTSESSIONTENDERTOTALS] = value;
			}
		}
		/// <summary>
		/// The int, bool and double getters unbox directly, so each needs the stored value to be of
		/// the declared type; unlike the date getters they do not map DBNull.
		/// </summary>
		public int iAgentSessionID {
			get {
				return (int)fields[IAGENTSESSIONID];
			}
			set {
				fields[IAGENTSESSIONID] = value;
			}
		}

		public int iTenderTypeID {
			get {
				return (int)fields[ITENDERTYPEID];
			}
			set {
				fields[ITENDERTYPEID] = value;
			}
		}

		public bool bCashTenderType {
			get {
				return (bool)fields[BCASHTENDERTYPE];
			}
			set {
				fields[BCASHTENDERTYPE] = value;
			}
		}

		public int iTenderCount {
			get {
				return (int)fields[ITENDERCOUNT];
			}
			set {
				fields[ITENDERCOUNT] = value;
			}
		}

		public  double fTenderAmountSystem {
			get {
				return (double)fields[FTENDERAMOUNTSYSTEM];
			}
			set {
				fields[FTENDERAMOUNTSYSTEM] = value;
			}
		}

		public  double fTenderAmountAdjusted {
			get {
				return (double)fields[FTENDERAMOUNTADJUSTED];
			}
			set {
				fields[FTENDERAMOUNTADJUSTED] = value;
			}
		}

		public  double fTenderAmountCounted {
			get {
				return (double)fields[FTENDERAMOUNTCOUNTED];
			}
			set {
				fields[FTENDERAMOUNTCOUNTED] = value;
			}
		}

		public  double fTenderAmountFinalised {
			get {
				return (double)fields[FTENDERAMOUNTFINALISED];
			}
			set {
				fields[FTENDERAMOUNTFINALISED] = value;
			}
		}

		public int _retAgentSessionTenderTotals_iBranchID {
			get {
				return (int)fields[_RETAGENTSESSIONTENDERTOTALS_IBRANCHID];
			}
			set {
				fields[_RETAGENTSESSIONTENDERTOTALS_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// A NULL column read as DBNull comes back as Defaults.NullDate; Insert and Update turn
		/// NullDate into DBNull on the way out.
		/// </summary>
		public DateTime _retAgentSessionTenderTotals_dCreatedDate {
			get {
				if (fields[_RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE] == System.DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE];
				}
			}
			
		}

		public DateTime _retAgentSessionTenderTotals_dModifiedDate {
			get {
				if (fields[_RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE] == System.DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE];
				}
			}
			
		}

		/// <summary>
		/// The created and modified branch and agent columns have getters only, so they cannot be
		/// set through this class.
		/// </summary>
		public int _retAgentSessionTenderTotals_iCreatedBranchID {
			get {
				return (int)fields[_RETAGENTSESSIONTENDERTOTALS_ICREATEDBRANCHID];
			}
			
		}

		public int _retAgentSessionTenderTotals_iModifiedBranchID {
			get {
				return (int)fields[_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDBRANCHID];
			}
			
		}

		public int _retAgentSessionTenderTotals_iCreatedAgentID {
			get {
				return (int)fields[_RETAGENTSESSIONTENDERTOTALS_ICREATEDAGENTID];
			}
			
		}

		public int _retAgentSessionTenderTotals_iModifiedAgentID {
			get {
				return (int)fields[_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDAGENTID];
			}
			
		}

		public int iCurrencyID {
			get {
				return (int)fields[ICURRENCYID];
			}
			set {
				fields[ICURRENCYID] = value;
			}
		}

		public  double fExchangeRate {
			get {
				return (double)fields[FEXCHANGERATE];
			}
			set {
				fields[FEXCHANGERATE] = value;
			}
		}


		#endregion

		#region Clone

		/// <summary>
		/// Clone this record.
		/// </summary>
		/// <returns>A copy of this record.</returns>
		public override object Clone() {
			// MemberwiseClone copies references, so without its own fieldManager the copy would
			// share field storage with the original; mapFieldManager runs on the clone after the
			// new manager is in place.
			DBRetailAgentSessionTenderTotals clone = MemberwiseClone() as DBRetailAgentSessionTenderTotals;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}


		#endregion
	}
}
