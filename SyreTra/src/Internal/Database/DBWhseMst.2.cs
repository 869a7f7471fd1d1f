/*
 * Maps one row of the WhseMst table onto a record object and runs the SQL Server reads and writes
 * for it. The constructor declares every column with a default in the inherited field manager, and
 * the typed properties read and write those values, rejecting strings longer than their column
 * widths. Get and GetRecord fill an instance from one row chosen by criteria or key. Insert sends
 * the writable fields and stores the new identity, Update sends only modified fields keyed on
 * WhseLink, and the two Delete methods remove rows by read-only fields or by key. Commands run on
 * dbConn (Update on DatabaseContext.DBConnection), use the shared transaction when one is set and
 * use the default command timeout.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Text;

    /// <summary>
    /// Summary description for WhseMst.
    /// </summary>
    internal class DBWhseMst : RecordWrapperBase, ICacheable {

        /// <summary>
        /// Assigned to the inherited tableName in the constructor; the SQL text in this class
        /// spells the table name out rather than reading this constant, so renaming the table means
        /// changing both.
        /// </summary>
        public const String TABLENAME = "WhseMst";

        #region database fields
        /// <summary>
        /// Each constant is both the key into the field collections and, in Insert, Update and
        /// Delete, the literal column and parameter name placed into the generated SQL, so its
        /// spelling must match the database column.
        /// </summary>
        public const String WHSELINK = "WhseLink";
        public const String CODE = "Code";
        public const String NAME = "Name";
        public const String KNOWNAS = "KnownAs";
        public const String ADDRESS1 = "Address1";
        public const String ADDRESS2 = "Address2";
        public const String ADDRESS3 = "Address3";
        public const String POSTCODE = "PostCode";
        public const String TEL = "Tel";
        public const String MANAGER = "Manager";
        public const String BANKLINK = "BankLink";
        public const String BRANCHCODE = "BranchCode";
        public const String BANKACCNUM = "BankAccNum";
        public const String BANKACCTYPE = "BankAccType";
        public const String EMAIL = "EMail";
        public const String MODEMTEL = "ModemTel";
        public const String DEFAULTWHSE = "DefaultWhse";
        public const String ADDNEWSTOCK = "AddNewStock";
        public const String DWAREHOUSETIMESTAMP = "dWarehouseTimeStamp";
        public const String IWHSETYPEID = "iWhseTypeID";
        public const String BALLOWTOBUYINTO = "bAllowToBuyInto";
        public const String BALLOWTOSELLFROM = "bAllowToSellFrom";
        public const String BALLOWNEGSTOCK = "bAllowNegStock";
        public const String IDEFAULTITEMGROUPID = "iDefaultItemGroupID";
        public const String BALLOWMULTIBINLOCATIONS = "bAllowMultiBinLocations";
        #endregion

        #region metadata fields
        /// <summary>
        /// Metadata columns are declared like the others, but only WhseMst_iBranchID has a setter,
        /// and the constructor also names it as branchIDFieldName.
        /// </summary>
        public const String WHSEMST_IBRANCHID = "WhseMst_iBranchID";
        public const String WHSEMST_DCREATEDDATE = "WhseMst_dCreatedDate";
        public const String WHSEMST_DMODIFIEDDATE = "WhseMst_dModifiedDate";
        public const String WHSEMST_ICREATEDBRANCHID = "WhseMst_iCreatedBranchID";
        public const String WHSEMST_IMODIFIEDBRANCHID = "WhseMst_iModifiedBranchID";
        public const String WHSEMST_ICREATEDAGENTID = "WhseMst_iCreatedAgentID";
        public const String WHSEMST_IMODIFIEDAGENTID = "WhseMst_iModifiedAgentID";
        #endregion

        #region database fields
        /// <summary>
        /// Bin-level columns, declared and exposed like the columns above, with false and 0 as
        /// defaults.
        /// </summary>
        public const String BUSEDEFAULTBINLEVELS = "bUseDefaultBinLevels";
        public const String IDEFAULTWHSESALESBINID = "iDefaultWhseSalesBinID";
        public const String IDEFAULTWHSEPURCHASEBINID = "iDefaultWhsePurchaseBinID";
        #endregion

        /// <summary>
        /// Every column is declared with the value a new, unsaved record carries: empty strings, 0,
        /// false, and Defaults.NullDate for dates, which Insert and Update later send as SQL NULL.
        /// </summary>
        public DBWhseMst() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhseMst");
            fieldManager.Declare(WHSELINK, 0);
            fieldManager.Declare(CODE, String.Empty);
            fieldManager.Declare(NAME, String.Empty);
            fieldManager.Declare(KNOWNAS, String.Empty);
            fieldManager.Declare(ADDRESS1, String.Empty);
            fieldManager.Declare(ADDRESS2, String.Empty);
            fieldManager.Declare(ADDRESS3, String.Empty);
            fieldManager.Declare(POSTCODE, String.Empty);
            fieldManager.Declare(TEL, String.Empty);
            fieldManager.Declare(MANAGER, String.Empty);
            fieldManager.Declare(BANKLINK, 0);
            fieldManager.Declare(BRANCHCODE, String.Empty);
            fieldManager.Declare(BANKACCNUM, String.Empty);
            fieldManager.Declare(BANKACCTYPE, String.Empty);
            fieldManager.Declare(EMAIL, String.Empty);
            fieldManager.Declare(MODEMTEL, String.Empty);
            fieldManager.Declare(DEFAULTWHSE, false);
            fieldManager.Declare(ADDNEWSTOCK, false);
            fieldManager.Declare(DWAREHOUSETIMESTAMP, Defaults.NullDate);
            fieldManager.Declare(IWHSETYPEID, 0);
            fieldManager.Declare(BALLOWTOBUYINTO, false);
            fieldManager.Declare(BALLOWTOSELLFROM, false);
            fieldManager.Declare(BALLOWNEGSTOCK, false);
            fieldManager.Declare(IDEFAULTITEMGROUPID, 0);
            fieldManager.Declare(BALLOWMULTIBINLOCATIONS, false);
			fieldManager.Declare(WHSEMST_IBRANCHID, 0);
			fieldManager.Declare(WHSEMST_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(WHSEMST_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(WHSEMST_ICREATEDBRANCHID, 0);
			fieldManager.Declare(WHSEMST_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(WHSEMST_ICREATEDAGENTID, 0);
			fieldManager.Declare(WHSEMST_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(BUSEDEFAULTBINLEVELS, false);
            fieldManager.Declare(IDEFAULTWHSESALESBINID, 0);
            fieldManager.Declare(IDEFAULTWHSEPURCHASEBINID, 0);
			// WhseLink is declared a second time with an extra true argument, and it is the only
			// column declared this way; the WhseLink property reads and writes it through
			// readOnlyFields, which instance Delete uses to build its where clause.
			fieldManager.Declare(WHSELINK, 0, true);
			// Both are inherited fields; this class sets them here but never reads them itself.
			tableName = TABLENAME;
			branchIDFieldName = WHSEMST_IBRANCHID;

		}

		// STATIC CONSTRUCTORS 
		/// <summary>
		/// Pull in a data row by primary key.
		/// </summary>
		/// <param name="whseLink"></param>
		/// <returns></returns>
		public static DBWhseMst GetRecord(int whseLink) {
			// Zero is rejected before any database work, since 0 is the declared default key of an
			// unsaved record; any other key goes to Get, which throws if no row matches, e.g.
			// GetRecord(7) builds a new instance and runs Get(7).
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhseMst from PK");
			if ( whseLink == 0 ) {
				throw new EvolutionDatabaseException("Cannot instantiate WhseMst with whseLink == 0");
			}
			DBWhseMst result = new DBWhseMst();
			result.Get(whseLink);
			return result;
		}

		/// <summary>
		/// Get data from the database by PK
		/// </summary>
		/// <param name="whseLink"></param>
		public override void Get(int whseLink) {
			// The key is formatted straight into the criteria text along with the whitespace of
			// the verbatim string; for whseLink 42, Get(String) receives "WhseLink = 42" padded by
			// newlines and tabs, which its not-found message trims away.
			String criteria = null;
			criteria = String.Format(@"
				WhseLink = {0} 
			", whseLink);
			Get(criteria);
		}

		/// <summary>
		/// Get data from the database using criteria
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(String criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting WhseMst");
			SqlConnection	conn = dbConn;
			// The where clause is left open and the caller's criteria is appended verbatim, so
			// criteria must be a complete condition on WhseMst columns with no alias; top 1 with
			// no order by means that when several rows match, which one is read is not fixed.
			SqlCommand		cmd	= new SqlCommand("select top 1 * from [WhseMst] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria is refused, which also keeps a statement ending in "where "
			// from reaching the server.
			if ( String.IsNullOrEmpty(criteria) ) {
				throw new EvolutionException("Cannot retrieve WhseMst record without criteria");
			}
			cmd.CommandText = cmd.CommandText + criteria;
			// SqlCommand accepts a null connection, so nothing fails while building the command;
			// this check is the first place a missing connection is caught.
			if ( conn == null ) {
				throw new EvolutionDatabaseException("Record (WhseMst) cannot be retrieved: database connection has not been initialised.");
			}
			// A closed connection is opened here and left open after the read; only the reader is
			// closed.
			if ( conn.State == ConnectionState.Closed ) {
				conn.Open();
			}
			// ADO.NET refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it, so the shared transaction is attached whenever
			// one exists.
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow lets the provider stop after one row, matching the top 1 in the statement.
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing because an open reader blocks further commands
			// on the same connection unless multiple active result sets are enabled; the message
			// shows the trimmed criteria, e.g. "WhseMst record with 'WhseLink = 42' was not
			// found."
			if ( !dr.HasRows ) {
				dr.Close();
				throw new EvolutionDatabaseException("WhseMst record with '{0}' was not found.", criteria.Trim());
			}
			// readFields is given the reader positioned on the one row, and finally closes the
			// reader even if reading the fields throws.
			try {
				dr.Read();
				readFields(dr);
			}
			finally {
				dr.Close();
			}
		}

		/// <summary>
		/// Get record by criteria. No joins.
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int GetID(String criteria) {
			// Shorthand with no joins and no ordering; criteria must not be null, because the
			// three-argument overload reads its Length.
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Get ID from database, allowing custom joins.
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <param name="order"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int GetID(String joins, String filters, String order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from WhseMst");
			SqlConnection	conn = dbConn;
			// The table is aliased core so joins and filters can qualify columns with it; joins is
			// pasted in as given, and " where " and " order by " are added only for non-empty
			// filters and order, which must not be null. For joins "", filters "Code = 'MAIN'" and
			// order "", the text is "select top 1 WhseLink from [WhseMst] core  where Code =
			// 'MAIN'".
			SqlCommand		cmd	= new SqlCommand("select top 1 WhseLink from [WhseMst] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The connection is checked after the command is built but before any database work.
			if ( conn == null ) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			Object result = null;
			if ( conn.State == ConnectionState.Closed ) {
				conn.Open();
			}
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches; a found key is cast directly to int.
			result = cmd.ExecuteScalar();
			if ( result == null ) {
				// -1 signals that no row matched, so callers must test for it before passing the
				// value to GetRecord or Get.
				return -1;
			}
            return (int)result;
		}
		
		/// <summary>
		/// Load a dataset with table of objects that match the search critera passed
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(String joins, String filters) {
			// Delegates with an empty order, so rows come back in whatever order the server
			// returns them.
			return List(joins, filters, String.Empty);
		}

		/// <summary>
		/// Load a dataset with table of objects that match the search critera passed
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(String joins, String filters, String order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing WhseMst");
			SqlConnection	conn = dbConn;
			// Builds the text the same way as GetID but selects every column with no row limit;
			// when joins are given, select * also returns the joined tables' columns, so the
			// DataTable holds those too.
			SqlCommand		cmd	= new SqlCommand("select * from [WhseMst] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// There is no explicit open or null check here: SqlDataAdapter.Fill opens a closed
			// connection itself and closes it afterwards, and leaves an already open connection
			// open.
			SqlDataAdapter sda	= new SqlDataAdapter();
			DataTable		dt	= new DataTable();
			sda.SelectCommand	= cmd;
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// Fill creates the table's columns from the result set, so an empty new DataTable is
			// enough; no matches give a table with columns and no rows.
			sda.Fill(dt);
			return dt;
		}
		

		/// <summary>
		/// Writes the contents of this WhseMst instance to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() {
			// The column list and the parameter list are built from two passes over the same
			// writableFields enumeration, so both come out in the same order; for writable fields
			// Code and Name the text is insert into [WhseMst] ( Code ,Name ) values ( @Code ,@Name
			// ) select scope_identity(), apart from tabs and newlines.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into WhseMst");
			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand("", conn);
			StringBuilder	sql		= new StringBuilder();
			sql.Append("insert into [WhseMst] (\n");
			// first suppresses the comma before the opening column, so only the later columns are
			// prefixed with one.
			bool first = true;
			foreach ( String fieldName in writableFields.FieldNames ) {
				if ( first ) {
					sql.Append("\t ");
				}
				else {
					sql.Append("\t,");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach ( String fieldName in writableFields.FieldNames ) {
				if ( first ) {
					sql.Append("\t @");
				}
				else {
					sql.Append("\t,@");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity value created by this insert in the current
			// scope, so identities made by triggers in other tables do not affect it.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();
			
			foreach ( String fieldName in writableFields.FieldNames ) {
				// Dates equal to Defaults.NullDate are sent as DBNull, so the sentinel never
				// reaches the column; every other value, including empty strings and 0, is sent
				// unchanged.
				if ( fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate ) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// As in GetID, the connection is checked only after the text and parameters are ready,
			// and before any database work.
			if ( conn == null ) {
				throw new EvolutionDatabaseException("Record (WhseMst) cannot be inserted: database connection has not been initialised.");
			}
			if ( conn.State == ConnectionState.Closed ) {
				conn.Open();
			}
			// Set a transaction if one has been set up
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a SQL numeric and is read as a decimal, so
			// Convert.ToInt32 is used where a plain (int) cast would throw; the new key is stored
			// through rawFields, not the WhseLink property.
			rawFields[WHSELINK] = System.Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Update any changes to the WhseMst instance with the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating WhseMst");
			// With no modified fields, Update returns before building a command or checking the
			// connection, so calling it on an unchanged record does nothing.
			if ( modifiedFields.Count == 0 ) {
				return;
			}
			// Unlike the other methods here, Update takes DatabaseContext.DBConnection directly
			// rather than dbConn.
			SqlConnection	conn	= DatabaseContext.DBConnection;
			SqlCommand		cmd		= new SqlCommand("", conn);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [WhseMst] set\n");
			bool first = true;
			// Only modified fields go into the set list; for modified Name and Tel the text reads
			// update [WhseMst] set Name = @Name ,Tel = @Tel where WhseLink = @WhseLink, apart from
			// tabs and newlines.
			foreach ( String fieldName in modifiedFields.FieldNames ) {
				if ( first ) {
					sql.Append("\t ");
				}
				else {
					sql.Append("\t,");
				}
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("WhseLink = @WhseLink\n");
		
			cmd.CommandText = sql.ToString();

			foreach ( String fieldName in modifiedFields.FieldNames ) {
				// The same NullDate-to-DBNull step as Insert, so clearing a date to
				// Defaults.NullDate stores NULL.
				if ( fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate ) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			
			// The key parameter is read from fields, not readOnlyFields, and is added after the
			// set parameters.
			cmd.Parameters.AddWithValue("@WhseLink", fields[WHSELINK]);

			// Set a transaction if one has been already set up
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( conn == null ) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if ( conn.State == ConnectionState.Closed ) {
				conn.Open();
			}
			// Output sql to text file if run is in sql generation mode
			if ( Defaults.OutputSqlToStream ) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				// Zero rows affected means no row had this WhseLink, and this is raised as an
				// exception rather than ignored.
				if ( cmd.ExecuteNonQuery() == 0 ) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Delete any record matching the WhseMst instance in the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from WhseMst");
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder sql = new StringBuilder();
            // The where clause joins every field in readOnlyFields with and, each compared to its
            // own parameter; with only WhseLink there the text is delete from [WhseMst] where
            // WhseLink = @WhseLink.
            sql.Append("delete from [WhseMst] where ");
            bool first = true;
		    foreach (String fieldName in readOnlyFields.FieldNames) {
		        // first keeps the and out of the first condition.
		        if (!first) {
		            sql.Append("\n\t and ");
		        }
		        sql.Append(fieldName + " = @" + fieldName + "\n");
		        first = false;
		    }

		    cmd.CommandText = sql.ToString();
			
			foreach ( String fieldName in readOnlyFields.FieldNames ) {
				// Values are sent unchanged here, without the NullDate-to-DBNull step that Insert
				// and Update use.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if ( conn == null ) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if ( conn.State == ConnectionState.Closed ) {
				conn.Open();
			}
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, SQL generation mode records the command instead of running it and
			// skips the zero-row check.
			if ( Defaults.OutputSqlToStream ) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if ( cmd.ExecuteNonQuery() == 0 ) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Delete any record matching the specified ID in the database.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int whseLink) {
			// Deletes by key alone through a parameter, without loading the record; a key with no
			// row raises the zero-rows exception unless SQL generation mode is on.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from WhseMst");
			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand("", conn);
			cmd.CommandText = @"delete from [WhseMst] 
				where WhseLink = @WhseLink ";
			cmd.Parameters.AddWithValue("@WhseLink", whseLink);
			if ( conn == null ) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if ( conn.State == ConnectionState.Closed ) {
				conn.Open();
			}
			if ( DatabaseContext.DBTransaction != null ) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if ( Defaults.OutputSqlToStream ) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if ( cmd.ExecuteNonQuery() == 0 ) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		#region database field properties
		/// <summary>
		/// The key is read and written through readOnlyFields, while Update takes it from fields
		/// and Insert stores the new identity in rawFields.
		/// </summary>
		public int WhseLink {
			get {
				return (int) readOnlyFields[WHSELINK];
			}
			set {
				readOnlyFields[WHSELINK] = value;
			}
		}

		/// <summary>
		/// String setters share one pattern: null is stored as an empty string, and a longer value
		/// throws before anything is stored, e.g. a 21-character Code throws and a 20-character one
		/// is kept. Widths are Code 20, Name and KnownAs 50, the addresses 40, PostCode, Tel and
		/// ModemTel 15, Manager, BranchCode and both bank account fields 30, and EMail 60.
		/// </summary>
		public String Code {
			get {
				return (String) fields[CODE];
			}
			set {
				if (value == null) {
					fields[CODE] = String.Empty;
					return;
				}
				if (value.Length > 20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'WhseMst' accepts a maximum character length of 20.");
				}
				fields[CODE] = value;
			}
		}

		public String Name {
			get {
				return (String) fields[NAME];
			}
			set {
				if (value == null) {
					fields[NAME] = String.Empty;
					return;
				}
				if (value.Length > 50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Name' in table 'WhseMst' accepts a maximum character length of 50.");
				}
				fields[NAME] = value;
			}
		}

		public String KnownAs {
			get {
				return (String) fields[KNOWNAS];
			}
			set {
				if (value == null) {
					fields[KNOWNAS] = String.Empty;
					return;
				}
				if (value.Length > 50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'KnownAs' in table 'WhseMst' accepts a maximum character length of 50.");
				}
				fields[KNOWNAS] = value;
			}
		}

		public String Address1 {
			get {
				return (String) fields[ADDRESS1];
			}
			set {
				if (value == null) {
					fields[ADDRESS1] = String.Empty;
					return;
				}
				if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address1' in table 'WhseMst' accepts a maximum character length of 40.");
				}
				fields[ADDRESS1] = value;
			}
		}

		public String Address2 {
			get {
				return (String) fields[ADDRESS2];
			}
			set {
				if (value == null) {
					fields[ADDRESS2] = String.Empty;
					return;
				}
				if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address2' in table 'WhseMst' accepts a maximum character length of 40.");
				}
				fields[ADDRESS2] = value;
			}
		}

		public String Address3 {
			get {
				return (String) fields[ADDRESS3];
			}
			set {
				if (value == null) {
					fields[ADDRESS3] = String.Empty;
					return;
				}
				if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address3' in table 'WhseMst' accepts a maximum character length of 40.");
				}
				fields[ADDRESS3] = value;
			}
		}


		public String PostCode {
			get {
				return (String) fields[POSTCODE];
			}
			set {
				if (value == null) {
					fields[POSTCODE] = String.Empty;
					return;
				}
				if (value.Length > 15) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PostCode' in table 'WhseMst' accepts a maximum character length of 15.");
				}
				fields[POSTCODE] = value;
			}
		}

		public String Tel {
			get {
				return (String) fields[TEL];
			}
			set {
				if (value == null) {
					fields[TEL] = String.Empty;
					return;
				}
				if (value.Length > 15) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Tel' in table 'WhseMst' accepts a maximum character length of 15.");
				}
				fields[TEL] = value;
			}
		}

		public String Manager {
			get {
				return (String) fields[MANAGER];
			}
			set {
				if (value == null) {
					fields[MANAGER] = String.Empty;
					return;
				}
				if (value.Length > 30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Manager' in table 'WhseMst' accepts a maximum character length of 30.");
				}
				fields[MANAGER] = value;
			}
		}

		/// <summary>
		/// Integer and boolean setters store the value as given, with no range check; 0 and false
		/// are their declared defaults.
		/// </summary>
		public int BankLink {
			get {
				return (int) fields[BANKLINK];
			}
			set {
				fields[BANKLINK] = value;
			}
		}

		public String BranchCode {
			get {
				return (String) fields[BRANCHCODE];
			}
			set {
				if (value == null) {
					fields[BRANCHCODE] = String.Empty;
					return;
				}
				if (value.Length > 30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BranchCode' in table 'WhseMst' accepts a maximum character length of 30.");
				}
				fields[BRANCHCODE] = value;
			}
		}

		public String BankAccNum {
			get {
				return (String) fields[BANKACCNUM];
			}
			set {
				if (value == null) {
					fields[BANKACCNUM] = String.Empty;
					return;
				}
				if (value.Length > 30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccNum' in table 'WhseMst' accepts a maximum character length of 30.");
				}
				fields[BANKACCNUM] = value;
			}
		}

		public String BankAccType {
			get {
				return (String) fields[BANKACCTYPE];
			}
			set {
				if (value == null) {
					fields[BANKACCTYPE] = String.Empty;
					return;
				}
				if (value.Length > 30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccType' in table 'WhseMst' accepts a maximum character length of 30.");
				}
				fields[BANKACCTYPE] = value;
			}
		}

		public String EMail {
			get {
				return (String) fields[EMAIL];
			}
			set {
				if (value == null) {
					fields[EMAIL] = String.Empty;
					return;
				}
				if (value.Length > 60) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'EMail' in table 'WhseMst' accepts a maximum character length of 60.");
				}
				fields[EMAIL] = value;
			}
		}

		public String ModemTel {
			get {
				return (String) fields[MODEMTEL];
			}
			set {
				if (value == null) {
					fields[MODEMTEL] = String.Empty;
					return;
				}
				if (value.Length > 15) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ModemTel' in table 'WhseMst' accepts a maximum character length of 15.");
				}
				fields[MODEMTEL] = value;
			}
		}

		public bool DefaultWhse {
			get {
				return (bool) fields[DEFAULTWHSE];
			}
			set {
				fields[DEFAULTWHSE] = value;
			}
		}

		public bool AddNewStock {
			get {
				return (bool) fields[ADDNEWSTOCK];
			}
			set {
				fields[ADDNEWSTOCK] = value;
			}
		}

		/// <summary>
		/// A DBNull read back from the database is returned as Defaults.NullDate, the same value
		/// that Insert and Update send as NULL, so callers compare against NullDate rather than
		/// testing for null.
		/// </summary>
		public DateTime dWarehouseTimeStamp {
			get {
				if ( fields[DWAREHOUSETIMESTAMP] == DBNull.Value ) {
					return Defaults.NullDate;
				}
				return (DateTime) fields[DWAREHOUSETIMESTAMP];
			}
			set {
				fields[DWAREHOUSETIMESTAMP] = value;
			}
		}

		public int iWhseTypeID {
			get {
				return (int) fields[IWHSETYPEID];
			}
			set {
				fields[IWHSETYPEID] = value;
			}
		}

		public bool bAllowToBuyInto {
			get {
				return (bool) fields[BALLOWTOBUYINTO];
			}
			set {
				fields[BALLOWTOBUYINTO] = value;
			}
		}

		public bool bAllowToSellFrom {
			get {
				return (bool) fields[BALLOWTOSELLFROM];
			}
			set {
				fields[BALLOWTOSELLFROM] = value;
			}
		}

		public bool bAllowNegStock {
			get {
				return (bool) fields[BALLOWNEGSTOCK];
			}
			set {
				fields[BALLOWNEGSTOCK] = value;
			}
		}

		public int iDefaultItemGroupID {
			get {
				return (int) fields[IDEFAULTITEMGROUPID];
			}
			set {
				fields[IDEFAULTITEMGROUPID] = value;
			}
		}

		public bool bAllowMultiBinLocations {
			get {
				return (bool) fields[BALLOWMULTIBINLOCATIONS];
			}
			set {
				fields[BALLOWMULTIBINLOCATIONS] = value;
			}
		}

		#endregion
		
		#region metadata field properties
			/// <summary>
			/// The only metadata property with a setter; the constructor also names this column as
			/// branchIDFieldName.
			/// </summary>
			public int WhseMst_iBranchID {
				get {
					return (int) fields[WHSEMST_IBRANCHID];
				}
				set {
					fields[WHSEMST_IBRANCHID] = value;
				}
			}

			
			/// <summary>
			/// Get-only, with DBNull returned as Defaults.NullDate like dWarehouseTimeStamp.
			/// </summary>
			public DateTime WhseMst_dCreatedDate {
				get {
					if ( fields[WHSEMST_DCREATEDDATE] == DBNull.Value ) {
						return Defaults.NullDate;
					}
					return (DateTime) fields[WHSEMST_DCREATEDDATE];
				}
			}

			
			public DateTime WhseMst_dModifiedDate {
				get {
					if ( fields[WHSEMST_DMODIFIEDDATE] == DBNull.Value ) {
						return Defaults.NullDate;
					}
					return (DateTime) fields[WHSEMST_DMODIFIEDDATE];
				}
			}

			/// <summary>
			/// These integer metadata getters cast directly, with no DBNull check unlike the date
			/// getters, and have no setters.
			/// </summary>
			public int WhseMst_iCreatedBranchID {
				get {
					return (int) fields[WHSEMST_ICREATEDBRANCHID];
				}
			}
			public int WhseMst_iModifiedBranchID {
				get {
					return (int) fields[WHSEMST_IMODIFIEDBRANCHID];
				}
			}
			public int WhseMst_iCreatedAgentID {
				get {
					return (int) fields[WHSEMST_ICREATEDAGENTID];
				}
			}
			public int WhseMst_iModifiedAgentID {
				get {
					return (int) fields[WHSEMST_IMODIFIEDAGENTID];
				}
			}
		#endregion

		#region database field properties
        /// <summary>
        /// Same plain get and set pattern as the other boolean and integer columns.
        /// </summary>
        public bool bUseDefaultBinLevels {
            get {
                return (bool) fields[BUSEDEFAULTBINLEVELS];
            }

            set {
                fields[BUSEDEFAULTBINLEVELS] = value;
            }
        }

        public int iDefaultWhseSalesBinID {
			get {
				return (int) fields[IDEFAULTWHSESALESBINID];
			}
			set {
				fields[IDEFAULTWHSESALESBINID] = value;
			}
		}

		public int iDefaultWhsePurchaseBinID {
			get {
				return (int) fields[IDEFAULTWHSEPURCHASEBINID];
			}
			set {
				fields[IDEFAULTWHSEPURCHASEBINID] = value;
			}
		}
		#endregion

		/// <summary>
		/// Clone method
		/// </summary>
		public override Object Clone() {
			// MemberwiseClone copies only references, so without replacing fieldManager the copy
			// and the original would share one field manager; the copy gets its own clone of it,
			// and mapFieldManager is called on the copy only after that swap.
			DBWhseMst result = MemberwiseClone() as DBWhseMst;
			result.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}
	}
}
