/*
 * Maps one row of the _retTill table onto an object whose column values live in field collections
 * inherited from RecordWrapperBase, and runs the SQL that reads, lists, inserts, updates and
 * deletes those rows. The constructor declares the columns with typed defaults and gives the base
 * class the table name and branch column. Get(int) turns a key into a criteria string that
 * Get(string) runs, and the matched row is handed to the inherited readFields. Insert writes the
 * writable fields and stores the generated key, Update writes only the modified fields matched by
 * idTill, and the instance Delete matches on the read-only fields. Each database method uses a
 * shared connection and joins DatabaseContext.DBTransaction when one is active; all but List open
 * that connection when it is closed.
 */
namespace SyreTra.Internal.Database
{
	#region Using Directives

	using System;
	using System.Data;
	using System.Data.SqlClient;

	using SyreTra;

	using System.Text;
	using System.Diagnostics;


	#endregion //Using Directives
	internal class DBRetailTill : RecordWrapperBase, ICacheable
	{
		#region Fields
		
		/// <summary>
		/// Table name for this wrapper, passed to the base class as tableName in the constructor.
		/// The SQL text in the methods below spells out [_retTill] literally instead of using this
		/// constant, so renaming the table means changing both.
		/// </summary>
		public const string TABLENAME = "_retTill";
		/// <summary>
		/// Each constant is both the key used in the field collections and the exact column name.
		/// Insert, Update and Delete paste these names into SQL and also use them, prefixed with @,
		/// as parameter names, so each value must match its database column character for
		/// character.
		/// </summary>
		public const string IDTILL = "idTill";
        public const string CTILLCODE = "cTillCode";
        public const string BACTIVE = "bActive";
        public const string ICURRENTAGENTID = "iCurrentAgentID";
        public const string BAUTONUMPREPENDBRANCH = "bAutoNumPrependBranch";
        /// <summary>
        /// From here on most document types have three columns: a Next counter, a Pad width and a
        /// Prefix string. This class only stores and returns them. Nothing in it advances a counter
        /// or builds a formatted number from the three values.
        /// </summary>
        public const string IAUTONUMINVNEXT = "iAutoNumInvNext";
        public const string IAUTONUMINVPAD = "iAutoNumInvPad";
        public const string CAUTONUMINVPREFIX = "cAutoNumInvPrefix";
        public const string IAUTONUMORDNEXT = "iAutoNumOrdNext";
        public const string IAUTONUMORDPAD = "iAutoNumOrdPad";
        public const string CAUTONUMORDPREFIX = "cAutoNumOrdPrefix";
        public const string IAUTONUMCRNNEXT = "iAutoNumCrnNext";
        public const string IAUTONUMCRNPAD = "iAutoNumCrnPad";
        public const string CAUTONUMCRNPREFIX = "cAutoNumCrnPrefix";
        public const string IAUTONUMQUONEXT = "iAutoNumQuoNext";
        public const string IAUTONUMQUOPAD = "iAutoNumQuoPad";
        public const string CAUTONUMQUOPREFIX = "cAutoNumQuoPrefix";
        public const string IWAREHOUSEID = "iWarehouseID";
        public const string IAUTONUMCASHUPNEXT = "iAutoNumCashUpNext";
        public const string IAUTONUMCASHUPPAD = "iAutoNumCashUpPad";
        public const string CAUTONUMCASHUPPREFIX = "cAutoNumCashUpPrefix";
        public const string IAUTONUMPETTYCASHNEXT = "iAutoNumPettyCashNext";
        public const string IAUTONUMPETTYCASHPAD = "iAutoNumPettyCashPad";
        public const string CAUTONUMPETTYCASHPREFIX = "cAutoNumPettyCashPrefix";
        public const string IAUTONUMCASHPICKUPNEXT = "iAutoNumCashPickupNext";
        public const string IAUTONUMCASHPICKUPPAD = "iAutoNumCashPickupPad";
        public const string CAUTONUMCASHPICKUPPREFIX = "cAutoNumCashPickupPrefix";
        public const string IAUTONUMRECEIPTNEXT = "iAutoNumReceiptNext";
        public const string IAUTONUMRECEIPTPAD = "iAutoNumReceiptPad";
        public const string CAUTONUMRECEIPTPREFIX = "cAutoNumReceiptPrefix";
        public const string IAUTONUMREFUNDNEXT = "iAutoNumRefundNext";
        public const string IAUTONUMREFUNDPAD = "iAutoNumRefundPad";
        public const string CAUTONUMREFUNDPREFIX = "cAutoNumRefundPrefix";
        public const string IAUTONUMLAYBYRECEIPTNEXT = "iAutoNumLayByReceiptNext";
        public const string IAUTONUMLAYBYRECEIPTPAD = "iAutoNumLayByReceiptPad";
        public const string CAUTONUMLAYBYRECEIPTPREFIX = "cAutoNumLayByReceiptPrefix";
        public const string IAUTONUMLAYBYREFUNDNEXT = "iAutoNumLayByRefundNext";
        public const string IAUTONUMLAYBYREFUNDPAD = "iAutoNumLayByRefundPad";
        public const string CAUTONUMLAYBYREFUNDPREFIX = "cAutoNumLayByRefundPrefix";
        public const string IAUTONUMDELIVNOTENEXT = "iAutoNumDelivNoteNext";
        public const string IAUTONUMDELIVNOTEPAD = "iAutoNumDelivNotePad";
        public const string CAUTONUMDELIVNOTEPREFIX = "cAutoNumDelivNotePrefix";
        public const string IAUTONUMLAYBYNEXT = "iAutoNumLayByNext";
        public const string IAUTONUMLAYBYPAD = "iAutoNumLayByPad";
        public const string CAUTONUMLAYBYPREFIX = "cAutoNumLayByPrefix";
        public const string IAUTONUMKEEPASIDENEXT = "iAutoNumKeepAsideNext";
        public const string IAUTONUMKEEPASIDEPAD = "iAutoNumKeepAsidePad";
        public const string IAUTONUMKEEPASIDEPREFIX = "iAutoNumKeepAsidePrefix";
        public const string IDOCKETINPUTMODE = "iDocketInputMode";
        public const string IAUTONUMCASHDRAWERHANDOVERNEXT = "iAutoNumCashDrawerHandoverNext";
        public const string IAUTONUMCASHDRAWERHANDOVERPAD = "iAutoNumCashDrawerHandoverPad";
        public const string CAUTONUMCASHDRAWERHANDOVERPREFIX = "cAutoNumCashDrawerHandoverPrefix";
        public const string BUSEONSCREENKEYBOARD = "bUseOnScreenKeyboard";
        public const string IDPOSMENUSETUP = "idPOSMenuSetup";
        public const string IAUTONUMGIVNEXT = "iAutoNumGIVNext";
        public const string IAUTONUMGIVPAD = "iAutoNumGIVPad";
        public const string CAUTONUMGIVPREFIX = "cAutoNumGIVPrefix";
        public const string IAUTONUMCGRNEXT = "iAutoNumCGRNext";
        public const string IAUTONUMCGRPAD = "iAutoNumCGRPad";
        public const string CAUTONUMCGRPREFIX = "cAutoNumCGRPrefix";
        public const string IAUTONUMATTRQTYADJUSTMENTNEXT = "iAutoNumAttrQtyAdjustmentNext";
        public const string IAUTONUMATTRQTYADJUSTMENTPAD = "iAutoNumAttrQtyAdjustmentPad";
        public const string CAUTONUMATTRQTYADJUSTMENTPREFIX = "cAutoNumAttrQtyAdjustmentPrefix";
        /// <summary>
        /// Columns whose names start with the table name hold branch and audit data.
        /// _RETTILL_IBRANCHID is handed to the base class as the branch column. The created and
        /// modified columns have getters but no setters below.
        /// </summary>
        public const string _RETTILL_IBRANCHID = "_retTill_iBranchID";
        /// <summary>
        /// Both date columns are declared with Defaults.NullDate. Insert and Update send DBNull
        /// instead of that value, and the date getters turn DBNull back into it.
        /// </summary>
        public const string _RETTILL_DCREATEDDATE = "_retTill_dCreatedDate";
        public const string _RETTILL_DMODIFIEDDATE = "_retTill_dModifiedDate";
        public const string _RETTILL_ICREATEDBRANCHID = "_retTill_iCreatedBranchID";
        public const string _RETTILL_IMODIFIEDBRANCHID = "_retTill_iModifiedBranchID";
        public const string _RETTILL_ICREATEDAGENTID = "_retTill_iCreatedAgentID";
        public const string _RETTILL_IMODIFIEDAGENTID = "_retTill_iModifiedAgentID";
        public const string ITILLLOGINSCREEN = "iTillLoginScreen";
        public const string BAUTOLOGOUT = "bAutoLogout";
		#endregion


		#region Constructors

		/// <summary>
		/// Constructor for DBretailTill.
		/// </summary>
		public DBRetailTill()
		{
			// Writes the message only when the shared trace switch is at verbose level, so it
			// costs almost nothing in normal runs.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Creating RetailTill");			

            // Initialise the lists and the field values
            this.fieldManager.Declare(IDTILL, 0);
            // The declared defaults fix the runtime type that each property getter unboxes. Ints
            // are declared with 0, so the (int) casts succeed. Strings start as string.Empty
            // rather than null, so a new record's string getters return empty text.
            this.fieldManager.Declare(CTILLCODE, string.Empty);
            // Bool columns start as false. Their getters use a direct (bool) unbox, so the stored
            // value must stay a boxed bool.
            this.fieldManager.Declare(BACTIVE, false);
            this.fieldManager.Declare(ICURRENTAGENTID, 0);
            this.fieldManager.Declare(BAUTONUMPREPENDBRANCH, false);
            this.fieldManager.Declare(IAUTONUMINVNEXT, 0);
            this.fieldManager.Declare(IAUTONUMINVPAD, 0);
            this.fieldManager.Declare(CAUTONUMINVPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMORDNEXT, 0);
            this.fieldManager.Declare(IAUTONUMORDPAD, 0);
            this.fieldManager.Declare(CAUTONUMORDPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMCRNNEXT, 0);
            this.fieldManager.Declare(IAUTONUMCRNPAD, 0);
            this.fieldManager.Declare(CAUTONUMCRNPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMQUONEXT, 0);
            this.fieldManager.Declare(IAUTONUMQUOPAD, 0);
            this.fieldManager.Declare(CAUTONUMQUOPREFIX, string.Empty);
            // Warehouse, agent and mode columns are plain ints with a default of 0. No validation
            // is attached to them here or in their setters.
            this.fieldManager.Declare(IWAREHOUSEID, 0);
            this.fieldManager.Declare(IAUTONUMCASHUPNEXT, 0);
            this.fieldManager.Declare(IAUTONUMCASHUPPAD, 0);
            this.fieldManager.Declare(CAUTONUMCASHUPPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMPETTYCASHNEXT, 0);
            this.fieldManager.Declare(IAUTONUMPETTYCASHPAD, 0);
            this.fieldManager.Declare(CAUTONUMPETTYCASHPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMCASHPICKUPNEXT, 0);
            this.fieldManager.Declare(IAUTONUMCASHPICKUPPAD, 0);
            this.fieldManager.Declare(CAUTONUMCASHPICKUPPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMRECEIPTNEXT, 0);
            this.fieldManager.Declare(IAUTONUMRECEIPTPAD, 0);
            this.fieldManager.Declare(CAUTONUMRECEIPTPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMREFUNDNEXT, 0);
            this.fieldManager.Declare(IAUTONUMREFUNDPAD, 0);
            this.fieldManager.Declare(CAUTONUMREFUNDPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMLAYBYRECEIPTNEXT, 0);
            this.fieldManager.Declare(IAUTONUMLAYBYRECEIPTPAD, 0);
            this.fieldManager.Declare(CAUTONUMLAYBYRECEIPTPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMLAYBYREFUNDNEXT, 0);
            this.fieldManager.Declare(IAUTONUMLAYBYREFUNDPAD, 0);
            this.fieldManager.Declare(CAUTONUMLAYBYREFUNDPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMDELIVNOTENEXT, 0);
            this.fieldManager.Declare(IAUTONUMDELIVNOTEPAD, 0);
            this.fieldManager.Declare(CAUTONUMDELIVNOTEPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMLAYBYNEXT, 0);
            this.fieldManager.Declare(IAUTONUMLAYBYPAD, 0);
            this.fieldManager.Declare(CAUTONUMLAYBYPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMKEEPASIDENEXT, 0);
            this.fieldManager.Declare(IAUTONUMKEEPASIDEPAD, 0);
            this.fieldManager.Declare(IAUTONUMKEEPASIDEPREFIX, string.Empty);
            this.fieldManager.Declare(IDOCKETINPUTMODE, 0);
            this.fieldManager.Declare(IAUTONUMCASHDRAWERHANDOVERNEXT, 0);
            this.fieldManager.Declare(IAUTONUMCASHDRAWERHANDOVERPAD, 0);
            this.fieldManager.Declare(CAUTONUMCASHDRAWERHANDOVERPREFIX, string.Empty);
            this.fieldManager.Declare(BUSEONSCREENKEYBOARD, false);
            // Declared with 0L, a long, to match the long property. Its getter uses
            // Convert.ToInt64 rather than a cast, so an int or decimal stored under this name
            // would also be read without an InvalidCastException.
            this.fieldManager.Declare(IDPOSMENUSETUP, 0L);
            this.fieldManager.Declare(IAUTONUMGIVNEXT, 0);
            this.fieldManager.Declare(IAUTONUMGIVPAD, 0);
            this.fieldManager.Declare(CAUTONUMGIVPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMCGRNEXT, 0);
            this.fieldManager.Declare(IAUTONUMCGRPAD, 0);
            this.fieldManager.Declare(CAUTONUMCGRPREFIX, string.Empty);
            this.fieldManager.Declare(IAUTONUMATTRQTYADJUSTMENTNEXT, 0);
            this.fieldManager.Declare(IAUTONUMATTRQTYADJUSTMENTPAD, 0);
            this.fieldManager.Declare(CAUTONUMATTRQTYADJUSTMENTPREFIX, string.Empty);
            this.fieldManager.Declare(_RETTILL_IBRANCHID, 0);
            // NullDate marks an empty date. Insert and Update check for exactly this value and
            // send DBNull in its place.
            this.fieldManager.Declare(_RETTILL_DCREATEDDATE, Defaults.NullDate);
            this.fieldManager.Declare(_RETTILL_DMODIFIEDDATE, Defaults.NullDate);
            this.fieldManager.Declare(_RETTILL_ICREATEDBRANCHID, 0);
            this.fieldManager.Declare(_RETTILL_IMODIFIEDBRANCHID, 0);
            this.fieldManager.Declare(_RETTILL_ICREATEDAGENTID, 0);
            this.fieldManager.Declare(_RETTILL_IMODIFIEDAGENTID, 0);
            // The last two settings columns follow the same pattern: int with 0 and bool with
            // false.
            this.fieldManager.Declare(ITILLLOGINSCREEN, 0);
            this.fieldManager.Declare(BAUTOLOGOUT, false);

            // IDTILL is declared a second time with an extra true argument. The idTill property
            // reads and writes readOnlyFields, and the instance Delete builds its where clause
            // from readOnlyFields. Both depend on the key being found there after this call.
            this.fieldManager.Declare(IDTILL, 0, true);

			// Initialise our superclass data
			tableName = TABLENAME;
			// Sets the base-class table name and branch column, so inherited code can refer to
			// this table and its branch column without knowing this subclass.
			branchIDFieldName = _RETTILL_IBRANCHID;
		}

        /// <summary>
        /// Get a RetailTill record.
        /// </summary>
        /// <param name="idTill">The field idTill is the Primary Key</param>
        /// <returns>An instance of DBRetailTill.</returns>
		public static DBRetailTill GetRecord(int idTill)
		{
			// Uses the same verbose-only tracing as the constructor, so the message appears only
			// when that switch is enabled.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Creating RetailTill from PK");

			// Zero is the key that the constructor declares for a new, unsaved record, so it is
			// rejected before any query runs. Negative keys are not checked here. They go on to
			// the lookup, which throws when no row matches.
			if (idTill == 0)
				throw new EvolutionDatabaseException(
						"Cannot instantiate RetailTill with idTill == 0");

			// Builds a fresh wrapper and loads it. Get throws when no row matches, so a caller
			// never receives an unloaded record from this method.
			var retTill = new DBRetailTill();
			retTill.Get(idTill);
			return retTill;
		}

        /// <summary>
        /// Get a RetailTill record.
        /// </summary>
        /// <param name="idTill">The field idTill is the Primary Key</param>
        public override void Get(int idTill)
        {
            // Formats the key into a criteria string. For example, 42 gives "idTill = 42"
            // surrounded by whitespace. Get(string) appends it after "where ", and the not-found
            // message trims the surrounding whitespace.
            var criteria = string.Format(@"
				idTill = {0} 
			", idTill);
			
            // Delegates to the string overload, which handles the connection, the reader and the
            // field loading for both overloads.
            this.Get(criteria);				
        }        

        /// <summary>
        /// Get a record from the RetailTill table.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Getting _retTill");

			// dbConn is an inherited connection member. It is checked for null only after the
			// command is built, because SqlCommand accepts a null connection when it is
			// constructed.
			SqlConnection conn = dbConn;
			// The text deliberately ends in "where " so the criteria appended below completes it.
			// For example, criteria "idTill = 42" gives "select top 1 * from [_retTill] where
			// idTill = 42". Using top 1 means only one row comes back even when several match.
			SqlCommand    cmd  = new SqlCommand(
                 "select top 1 * from " +
                 "[_retTill] " +
                 "where ", conn);

			// The timeout comes from DatabaseContext, so every command in this class uses the same
			// shared limit.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria would leave a dangling where and invalid SQL. They are
			// rejected before the connection is touched.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retTill record without criteria");

			// The criteria are appended as raw SQL text, so callers must pass a valid condition on
			// _retTill columns, with any string literals already quoted.
			cmd.CommandText += criteria;

			// The null test comes before any use of the connection's State, because reading State
			// on a null reference would throw a NullReferenceException instead of this clearer
			// error.
			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record (_retTill) cannot be retrieved: " +
					"database connection has not been initialised.");

			// Only a closed connection is opened. An open one is reused, and this method never
			// closes the connection, so it stays open for later commands.
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// When a local transaction is pending on the connection, ADO.NET requires each command
			// to carry it, or execution throws. Attaching it also lets this read see uncommitted
			// changes made earlier in the same transaction.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that at most one row is needed. The result can still be
			// empty, which the HasRows test below handles.
			SqlDataReader reader =
				cmd.ExecuteReader(CommandBehavior.SingleRow);

			// get only one record as per SingleRow requirement
			if (!reader.HasRows)
			{
				// The reader is closed before throwing. An open reader blocks further commands on
				// the same connection unless multiple active result sets are enabled.
				reader.Close();

				// no record returned
				throw new EvolutionDatabaseException(
					"RetailTill record with '{0}' was not found.",
					criteria.Trim());
			}

			// Everything after HasRows succeeds runs inside try, so the reader is released
			// whatever readFields does.
			try
			{
				// Moves to the first row. HasRows was true, so this row exists and its columns can
				// be read.
				reader.Read();

                // Passes the positioned reader to the inherited readFields, which brings the row's
                // column values into this object.
                this.readFields(reader);
			}
			finally
			{
                // Closing in finally keeps the shared connection usable even if readFields throws
                // partway through the row.
                reader.Close();
			}
		}

        /// <summary>
        /// Get an ID from the _retTill table.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The ID.</returns>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // Shortcut that uses no joins and no ordering. The criteria become the where clause,
            // and an empty string drops the where clause entirely, so the first row SQL Server
            // returns is used.
            return (GetID(string.Empty, criteria, string.Empty));
        }

        /// <summary>
        /// Get an ID from the _retTill table.
        /// </summary>
        /// <param name="joins">Joins in the query.</param>
        /// <param name="filters">Filters to use.</param>
        /// <param name="order">How to order the result.</param>
        /// <returns>The ID.</returns>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            // Uses the same verbose-only tracing as the other database methods.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Getting ID from _retTill");

            SqlConnection conn = dbConn;
            // core is the table alias, so joins, filters and order can name columns as
            // core.idTill. Joins are pasted directly after the alias and must supply their own
            // keyword and leading space. For example, filters "core.bActive = 1" and order
            // "core.idTill desc" give "select top 1 idTill from [_retTill] core  where
            // core.bActive = 1 order by core.idTill desc". Filters and order must not be null,
            // because their Length is read.
            SqlCommand cmd = new SqlCommand(
                 "select top 1 idTill from " +
                 "[_retTill] " +
                 "core " +
                 joins +
                 (filters.Length > 0 ? " where " + filters : string.Empty) +
                 (order.Length > 0 ? " order by " + order : string.Empty),
                 conn);

            // Same shared timeout as the other commands.
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
                throw new EvolutionDatabaseException(
                    "Record cannot be retrieved: " +
                    "database connection has not been initialised.");

            // ExecuteScalar below returns the first column of the first row, or null when the
            // query produces no row.
            object val = null;

            // As in Get, only a closed connection is opened, and it is left open afterwards.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // Same transaction rule as in Get: the command must carry the pending transaction.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            val = cmd.ExecuteScalar();

            // A missing row gives -1 instead of an exception, so callers must test for -1 before
            // treating the result as a key.
            if (val == null)
            {
                //no record returned
                return -1;
            }
            else
            {
                // A direct unbox, so the idTill column must come back as a SQL int. Any other SQL
                // type would throw an InvalidCastException here.
                return (int)val;
            }
        }

        /// <summary>
        /// List records from the _retTill table.
        /// </summary>
        /// <param name="joins">Joins in the query.</param>
        /// <param name="filters">Filters for this query.</param>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // Same as the three-argument form with no order by, so the row order is whatever SQL
            // Server returns.
            return (List(joins, filters, string.Empty));
        }

        /// <summary>
        /// List records from the _retTill table.
        /// </summary>
        /// <param name="joins">Joins in the query.</param>
        /// <param name="filters">Filters for this query.</param>
        /// <param name="order">Ordering to use.</param>
        /// <returns>A System.Data.DataTable containing the resulting records.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            // Uses the same verbose-only tracing as the other database methods.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Listing _retTill");

            SqlConnection conn = dbConn;
            // Selects every column under the alias core. The joins, filters and order strings
            // follow the same rules as in GetID, including that none of them may be null. Columns
            // from joined tables also appear in the result.
            SqlCommand cmd = new SqlCommand(
                 "select * from " +
                 "[_retTill] " +
                 "core " +
                 joins +
                 (filters.Length > 0 ? " where " + filters : string.Empty) +
                 (order.Length > 0 ? " order by " + order : string.Empty),
                 conn);

            // Same shared timeout as the other commands.
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // and it leaves an already open connection open. That is why this method has no
            // explicit Open call.
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dataTable = new DataTable();

            da.SelectCommand = cmd;

            // The transaction must be attached before Fill, because Fill is when the command
            // actually runs.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            // Fill runs the select and adds one DataRow per result row, building the table's
            // columns from the result set.
            da.Fill(dataTable);

            // Returns a new DataTable holding all matching rows, which may be none. It does not
            // load anything into this class's fields.
            return (dataTable);
        }


        /// <summary>
        /// Inserts a record into the RetailTill table.
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Inserting into _retTill");

            // Builds the statement in three passes over writableFields. The same enumeration is
            // walked each time, so column names, placeholders and parameters line up by name.
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            StringBuilder query = new StringBuilder();

            // Build the query

            query.Append("insert into [_retTill] (\n");

            // The query must list the fields to insert...
            bool first = true;
            // With writable columns cTillCode and bActive, the two loops produce "insert into
            // [_retTill] ( cTillCode ,bActive ) values ( @cTillCode ,@bActive )", with tabs and
            // newlines between the parts.
            foreach (string fieldName in this.writableFields.FieldNames)
            {
                // render the comma first
                if (first) query.Append("\t "); else query.Append("\t,");

                // The newline after each name keeps the column list one per line.
                query.Append(fieldName + "\n");
                first = false;
            }

            // Closes the column list and opens the values list. Each placeholder reuses its column
            // name with an @ prefix.
            query.Append(")\nvalues (\n");

            // ...and the values to be inserted
            first = true;
            // This second walk over the same names emits the placeholders in the same order as the
            // columns above.
            foreach (string fieldName in this.writableFields.FieldNames)
            {
                // render the comma first
                if (first) query.Append("\t @"); else query.Append("\t,@");

                query.Append(fieldName + "\n");
                first = false;
            }

            // scope_identity returns the identity value created by this insert in the current
            // scope. An identity created by a trigger inserting elsewhere does not change the
            // returned value.
            query.Append(")\nselect scope_identity() ");

            // Instantiate the command object

            cmd.CommandText = query.ToString();

            // Fill the parameters

            foreach (string fieldName in this.writableFields.FieldNames)
            {
            	// A DateTime equal to Defaults.NullDate is sent as DBNull, so the column stores
            	// NULL. Every other value goes through AddWithValue, which infers the SQL type
            	// from the runtime type of the boxed value.
            	if (this.fields[fieldName] is System.DateTime && (System.DateTime) this.fields[fieldName] == Defaults.NullDate)
            		cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
            	else
                	cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
            }

            // Execute the query

            if (conn == null)
                throw new EvolutionDatabaseException(
                    "Record (_retTill) cannot be inserted: " +
                    "database connection has not been initialised.");

            // The connection is opened only if closed, and it stays open after the insert.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // Same transaction rule as in Get. The insert is also rolled back with that
            // transaction if it is rolled back.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            
            // scope_identity comes back as a decimal, so Convert.ToInt32 is used instead of a
            // cast. The new key is stored in rawFields rather than fields.
            this.rawFields[IDTILL] = Convert.ToInt32(cmd.ExecuteScalar());

        }

        /// <summary>
        /// Update the RetailTill table.
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Updating _retTill");

            // With nothing modified, no command is built and no connection is touched. Calling
            // Update on an unchanged record is therefore a no-op that never throws.
            if (this.modifiedFields.Count == 0)
                return;

            // Takes its connection from DatabaseContext.DBConnection, whereas the other methods
            // use the inherited dbConn.
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            StringBuilder query = new StringBuilder();

            // Build the query

            query.Append("update [_retTill] set\n");

            // Here we list the fields to be updated
            bool first = true;
            // Only modified fields go into the set list. For example, changing cTillCode and
            // bActive gives "update [_retTill] set cTillCode = @cTillCode ,bActive = @bActive
            // where idTill = @idTill".
            foreach (string fieldName in this.modifiedFields.FieldNames)
            {
                // render commas first
                if (first) query.Append("\t ");
                else query.Append("\t,");

                // Each column is assigned from the parameter of the same name, which the parameter
                // loop below adds.
                query.Append(
                    fieldName + " = @" + fieldName + "\n");

                first = false;
            }
            query.Append("where ");
            // The row is matched by the record's current idTill. A record that was never inserted
            // still holds the declared key 0, so it matches no row unless one has key 0.
            query.Append("idTill = @idTill\n");

            // Instantiate the command object

            cmd.CommandText = query.ToString();


            // Fill the parameters
            foreach (string fieldName in this.modifiedFields.FieldNames)
            {
            	// Same NullDate to DBNull mapping as Insert, so clearing a date through NullDate
            	// writes NULL to the column.
            	if (this.fields[fieldName] is System.DateTime && (System.DateTime) this.fields[fieldName] == Defaults.NullDate)
            		cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
            	else
                	cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
            }


            // The key parameter is read from fields[IDTILL], the same collection the other
            // parameter values come from, rather than from readOnlyFields.
            cmd.Parameters.AddWithValue("@idTill", this.fields[IDTILL]);

            // Execute the query

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            // Same shared timeout as the other commands.
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The null test comes before State is read, so a missing connection gives this error
            // rather than a NullReferenceException.
            if (conn == null)
                throw new EvolutionDatabaseException(
                    "Record cannot be updated: " +
                    "database connection has not been initialised.");

            // Only a closed connection is opened, and it is left open afterwards.
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();

            // When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
            // instead of being run. In that case the database is not changed here and the zero-row
            // check is skipped.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {
                    // Zero affected rows means no row had this idTill. The message assumes the row
                    // was removed after this object was loaded. Either way, the update is reported
                    // as an exception rather than ignored.
                    throw new EvolutionDatabaseException(
                        "No records affected! The original record has" +
                        " probably been removed.");
                }
        }

        /// <summary>
        /// Deletes a record from the RetailTill table.
        /// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
            // Uses the same verbose-only tracing as the other database methods.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Deleting from _retTill");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            StringBuilder query = new StringBuilder();

            // Build the query

            query.Append("delete from [_retTill] where ");

            // List the primary key columns to test for in the where clause
            bool first = true;
            // The where clause joins one equality per read-only field with and. If idTill is the
            // only such field, the result is "delete from [_retTill] where idTill = @idTill".
            foreach (string fieldName in this.readOnlyFields.FieldNames)
            {
                // The and separator is written before every name except the first, so a single key
                // produces no stray and.
                if (!first)
                    query.Append("\n\t and ");

                query.Append(
                    fieldName + " = @" + fieldName + "\n");

                first = false;
            }

            // Instantiate the command object

            cmd.CommandText = query.ToString();


            // Fill the parameters
            foreach (string fieldName in this.readOnlyFields.FieldNames)
            {
                // Parameter values are read from fields, using the same names that readOnlyFields
                // supplied for the where clause.
                cmd.Parameters.AddWithValue(
                    "@" + fieldName, this.fields[fieldName]);
            }

            // Execute the query

            if (conn == null)
                throw new EvolutionDatabaseException(
                    "Record cannot be deleted: " +
                    "database connection has not been initialised.");

            // As elsewhere, only a closed connection is opened, and it is left open afterwards.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // Same transaction rule as in Get, so the delete is undone if that transaction rolls
            // back.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Same stream switch as Update: when it is set, the delete is recorded instead of
            // executed.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {
                    // Zero deleted rows raises an exception, so deleting the same record twice
                    // fails on the second call.
                    throw new EvolutionDatabaseException(
                        "No records affected! The original record has" +
                        " probably been removed.");
                }
        }

        /// <summary>
        /// Deletes a record from the RetailTill table.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delete(int idTill)
        {
            // Static form that deletes by key without loading the record first.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Deleting from _retTill");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);

            // Build the query

            cmd.CommandText =
@"delete from [_retTill] 
				where idTill = @idTill ";

            // The key is sent as a parameter rather than pasted into the SQL text. Any int is
            // accepted, including 0 or negative values, which match no row and lead to the
            // exception below.
            cmd.Parameters.AddWithValue("@idTill", idTill);

            // Execute the query

            if (conn == null)
                throw new EvolutionDatabaseException(
                    "Record cannot be deleted: " +
                    "database connection has not been initialised.");

            // The connection is opened only when closed, and it stays open afterwards.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // Same transaction rule as the other commands.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Same stream switch as the instance Delete.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {
                    // As in the instance Delete, a key with no matching row raises an exception
                    // rather than returning quietly.
                    throw new EvolutionDatabaseException(
                        "No records affected! The original record has" +
                        " probably been removed.");
                }
        }
        #endregion //Constructors

        #region Properties

		
        #region idTill
        /// <summary>
        /// Wrapper property for idTill.
        /// </summary>
        public int idTill
        {
            // Unlike the other columns, the key is read from readOnlyFields and the setter writes
            // there too. The getter unboxes directly, so the stored value must be an int.
            get { return (int)this.readOnlyFields[IDTILL]; }
            set { this.readOnlyFields[IDTILL] = value; }
        }
        #endregion idTill
		

        #region cTillCode
        /// <summary>
        /// Wrapper property for cTillCode.
        /// </summary>
        public string cTillCode
        {
            get { return (string)this.fields[CTILLCODE]; }
            set
            {
                // A null value is stored as an empty string. Anything longer than 6 characters
                // throws before the field changes, so, for example, a 7-character code leaves the
                // previous value intact. Exactly 6 characters is accepted.
                if (value == null)
                    this.fields[CTILLCODE] = string.Empty;
                else if (value.Length > 6)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTillCode' in table '_retTill' accepts a maximum character length of 6.");
                else
                    this.fields[CTILLCODE] = value;
            }
        }
        #endregion cTillCode
		
		
        #region bActive
        /// <summary>
        /// Wrapper property for bActive.
        /// </summary>
        public bool bActive
        {
            // Direct unbox, so the field must hold a bool. The constructor's false default
            // guarantees this for a new record.
            get { return (bool)this.fields[BACTIVE]; }
            set { this.fields[BACTIVE] = value; }
        }
        #endregion bActive
		
		
        #region iCurrentAgentID
        /// <summary>
        /// Wrapper property for iCurrentAgentID.
        /// </summary>
        public int iCurrentAgentID
        {
            // Plain int setters do no range checking. Any value, including 0 or a negative, is
            // stored and later sent as it is.
            set { this.fields[ICURRENTAGENTID] = value; }
            get { return (int)this.fields[ICURRENTAGENTID]; }
        }
        #endregion iCurrentAgentID
		
		
        #region bAutoNumPrependBranch
        /// <summary>
        /// Wrapper property for bAutoNumPrependBranch.
        /// </summary>
        public bool bAutoNumPrependBranch
        {
            // Only stored and returned here. Nothing in this class reads this flag.
            set { this.fields[BAUTONUMPREPENDBRANCH] = value; }
            get { return (bool)this.fields[BAUTONUMPREPENDBRANCH]; }
        }
        #endregion bAutoNumPrependBranch
		
		
        #region iAutoNumInvNext
        /// <summary>
        /// Wrapper property for iAutoNumInvNext.
        /// </summary>
        public int iAutoNumInvNext
        {
            // Next counter for this series. This class never advances it; a new value reaches the
            // database only when it is set and Update or Insert runs.
            set { this.fields[IAUTONUMINVNEXT] = value; }
            get { return (int)this.fields[IAUTONUMINVNEXT]; }
        }
        #endregion iAutoNumInvNext
		
		
        #region iAutoNumInvPad
        /// <summary>
        /// Wrapper property for iAutoNumInvPad.
        /// </summary>
        public int iAutoNumInvPad
        {
            // No bounds are enforced, so a zero or negative pad width is stored unchanged.
            set { this.fields[IAUTONUMINVPAD] = value; }
            get { return (int)this.fields[IAUTONUMINVPAD]; }
        }
        #endregion iAutoNumInvPad
		
		
        #region cAutoNumInvPrefix
        /// <summary>
        /// Wrapper property for cAutoNumInvPrefix.
        /// </summary>
        public string cAutoNumInvPrefix
        {
            get { return (string)this.fields[CAUTONUMINVPREFIX]; }
            set
            {
                // A null prefix becomes an empty string. More than 20 characters throws and keeps
                // the old value, so a 21-character prefix is refused while exactly 20 is accepted.
                if (value == null)
                    this.fields[CAUTONUMINVPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumInvPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMINVPREFIX] = value;
            }
        }
        #endregion cAutoNumInvPrefix
		
		
        #region iAutoNumOrdNext
        /// <summary>
        /// Wrapper property for iAutoNumOrdNext.
        /// </summary>
        public int iAutoNumOrdNext
        {
            // Same counter pattern as the Inv series: stored and returned, never advanced here.
            set { this.fields[IAUTONUMORDNEXT] = value; }
            get { return (int)this.fields[IAUTONUMORDNEXT]; }
        }
        #endregion iAutoNumOrdNext
		
		
        #region iAutoNumOrdPad
        /// <summary>
        /// Wrapper property for iAutoNumOrdPad.
        /// </summary>
        public int iAutoNumOrdPad
        {
            set { this.fields[IAUTONUMORDPAD] = value; }
            get { return (int)this.fields[IAUTONUMORDPAD]; }
        }
        #endregion iAutoNumOrdPad
		
		
        #region cAutoNumOrdPrefix
        /// <summary>
        /// Wrapper property for cAutoNumOrdPrefix.
        /// </summary>
        public string cAutoNumOrdPrefix
        {
            get { return (string)this.fields[CAUTONUMORDPREFIX]; }
            set
            {
                // Same 20-character limit and null handling as the other prefix setters.
                if (value == null)
                    this.fields[CAUTONUMORDPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumOrdPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMORDPREFIX] = value;
            }
        }
        #endregion cAutoNumOrdPrefix
		
		
        #region iAutoNumCrnNext
        /// <summary>
        /// Wrapper property for iAutoNumCrnNext.
        /// </summary>
        public int iAutoNumCrnNext
        {
            // Counter for this series; like the others, nothing in this class increments it.
            set { this.fields[IAUTONUMCRNNEXT] = value; }
            get { return (int)this.fields[IAUTONUMCRNNEXT]; }
        }
        #endregion iAutoNumCrnNext
		
		
        #region iAutoNumCrnPad
        /// <summary>
        /// Wrapper property for iAutoNumCrnPad.
        /// </summary>
        public int iAutoNumCrnPad
        {
            set { this.fields[IAUTONUMCRNPAD] = value; }
            get { return (int)this.fields[IAUTONUMCRNPAD]; }
        }
        #endregion iAutoNumCrnPad
		
		
        #region cAutoNumCrnPrefix
        /// <summary>
        /// Wrapper property for cAutoNumCrnPrefix.
        /// </summary>
        public string cAutoNumCrnPrefix
        {
            get { return (string)this.fields[CAUTONUMCRNPREFIX]; }
            set
            {
                // The prefix setter checks length before assigning, so a failed set never marks a
                // partial value.
                if (value == null)
                    this.fields[CAUTONUMCRNPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumCrnPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMCRNPREFIX] = value;
            }
        }
        #endregion cAutoNumCrnPrefix
		
		
        #region iAutoNumQuoNext
        /// <summary>
        /// Wrapper property for iAutoNumQuoNext.
        /// </summary>
        public int iAutoNumQuoNext
        {
            // Stored without validation, like every int counter in this class.
            set { this.fields[IAUTONUMQUONEXT] = value; }
            get { return (int)this.fields[IAUTONUMQUONEXT]; }
        }
        #endregion iAutoNumQuoNext
		
		
        #region iAutoNumQuoPad
        /// <summary>
        /// Wrapper property for iAutoNumQuoPad.
        /// </summary>
        public int iAutoNumQuoPad
        {
            set { this.fields[IAUTONUMQUOPAD] = value; }
            get { return (int)this.fields[IAUTONUMQUOPAD]; }
        }
        #endregion iAutoNumQuoPad
		
		
        #region cAutoNumQuoPrefix
        /// <summary>
        /// Wrapper property for cAutoNumQuoPrefix.
        /// </summary>
        public string cAutoNumQuoPrefix
        {
            get { return (string)this.fields[CAUTONUMQUOPREFIX]; }
            set
            {
                // Same null-to-empty rule and 20-character limit as the other prefixes.
                if (value == null)
                    this.fields[CAUTONUMQUOPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumQuoPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMQUOPREFIX] = value;
            }
        }
        #endregion cAutoNumQuoPrefix
		
		
        #region iWarehouseID
        /// <summary>
        /// Wrapper property for iWarehouseID.
        /// </summary>
        public int iWarehouseID
        {
            // Stored as an int with no check that the referenced warehouse exists.
            set { this.fields[IWAREHOUSEID] = value; }
            get { return (int)this.fields[IWAREHOUSEID]; }
        }
        #endregion iWarehouseID
		
		
        #region iAutoNumCashUpNext
        /// <summary>
        /// Wrapper property for iAutoNumCashUpNext.
        /// </summary>
        public int iAutoNumCashUpNext
        {
            set { this.fields[IAUTONUMCASHUPNEXT] = value; }
            get { return (int)this.fields[IAUTONUMCASHUPNEXT]; }
        }
        #endregion iAutoNumCashUpNext
		
		
        #region iAutoNumCashUpPad
        /// <summary>
        /// Wrapper property for iAutoNumCashUpPad.
        /// </summary>
        public int iAutoNumCashUpPad
        {
            set { this.fields[IAUTONUMCASHUPPAD] = value; }
            get { return (int)this.fields[IAUTONUMCASHUPPAD]; }
        }
        #endregion iAutoNumCashUpPad
		
		
        #region cAutoNumCashUpPrefix
        /// <summary>
        /// Wrapper property for cAutoNumCashUpPrefix.
        /// </summary>
        public string cAutoNumCashUpPrefix
        {
            get { return (string)this.fields[CAUTONUMCASHUPPREFIX]; }
            set
            {
                // Same 20-character prefix rule: null becomes empty and longer text throws.
                if (value == null)
                    this.fields[CAUTONUMCASHUPPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumCashUpPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMCASHUPPREFIX] = value;
            }
        }
        #endregion cAutoNumCashUpPrefix
		
		
        #region iAutoNumPettyCashNext
        /// <summary>
        /// Wrapper property for iAutoNumPettyCashNext.
        /// </summary>
        public int iAutoNumPettyCashNext
        {
            // Counter stored as it is; no increment or overflow handling is done here.
            set { this.fields[IAUTONUMPETTYCASHNEXT] = value; }
            get { return (int)this.fields[IAUTONUMPETTYCASHNEXT]; }
        }
        #endregion iAutoNumPettyCashNext
		
		
        #region iAutoNumPettyCashPad
        /// <summary>
        /// Wrapper property for iAutoNumPettyCashPad.
        /// </summary>
        public int iAutoNumPettyCashPad
        {
            set { this.fields[IAUTONUMPETTYCASHPAD] = value; }
            get { return (int)this.fields[IAUTONUMPETTYCASHPAD]; }
        }
        #endregion iAutoNumPettyCashPad
		
		
        #region cAutoNumPettyCashPrefix
        /// <summary>
        /// Wrapper property for cAutoNumPettyCashPrefix.
        /// </summary>
        public string cAutoNumPettyCashPrefix
        {
            get { return (string)this.fields[CAUTONUMPETTYCASHPREFIX]; }
            set
            {
                // Same 20-character prefix rule as the other series.
                if (value == null)
                    this.fields[CAUTONUMPETTYCASHPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumPettyCashPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMPETTYCASHPREFIX] = value;
            }
        }
        #endregion cAutoNumPettyCashPrefix
		
		
        #region iAutoNumCashPickupNext
        /// <summary>
        /// Wrapper property for iAutoNumCashPickupNext.
        /// </summary>
        public int iAutoNumCashPickupNext
        {
            set { this.fields[IAUTONUMCASHPICKUPNEXT] = value; }
            get { return (int)this.fields[IAUTONUMCASHPICKUPNEXT]; }
        }
        #endregion iAutoNumCashPickupNext
		
		
        #region iAutoNumCashPickupPad
        /// <summary>
        /// Wrapper property for iAutoNumCashPickupPad.
        /// </summary>
        public int iAutoNumCashPickupPad
        {
            set { this.fields[IAUTONUMCASHPICKUPPAD] = value; }
            get { return (int)this.fields[IAUTONUMCASHPICKUPPAD]; }
        }
        #endregion iAutoNumCashPickupPad
		
		
        #region cAutoNumCashPickupPrefix
        /// <summary>
        /// Wrapper property for cAutoNumCashPickupPrefix.
        /// </summary>
        public string cAutoNumCashPickupPrefix
        {
            get { return (string)this.fields[CAUTONUMCASHPICKUPPREFIX]; }
            set
            {
                // Same 20-character prefix rule; the exception text names the column and the table
                // for the caller.
                if (value == null)
                    this.fields[CAUTONUMCASHPICKUPPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumCashPickupPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMCASHPICKUPPREFIX] = value;
            }
        }
        #endregion cAutoNumCashPickupPrefix
		
		
        #region iAutoNumReceiptNext
        /// <summary>
        /// Wrapper property for iAutoNumReceiptNext.
        /// </summary>
        public int iAutoNumReceiptNext
        {
            set { this.fields[IAUTONUMRECEIPTNEXT] = value; }
            get { return (int)this.fields[IAUTONUMRECEIPTNEXT]; }
        }
        #endregion iAutoNumReceiptNext
		
		
        #region iAutoNumReceiptPad
        /// <summary>
        /// Wrapper property for iAutoNumReceiptPad.
        /// </summary>
        public int iAutoNumReceiptPad
        {
            set { this.fields[IAUTONUMRECEIPTPAD] = value; }
            get { return (int)this.fields[IAUTONUMRECEIPTPAD]; }
        }
        #endregion iAutoNumReceiptPad
		
		
        #region cAutoNumReceiptPrefix
        /// <summary>
        /// Wrapper property for cAutoNumReceiptPrefix.
        /// </summary>
        public string cAutoNumReceiptPrefix
        {
            get { return (string)this.fields[CAUTONUMRECEIPTPREFIX]; }
            set
            {
                // Same prefix validation as the other series.
                if (value == null)
                    this.fields[CAUTONUMRECEIPTPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumReceiptPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMRECEIPTPREFIX] = value;
            }
        }
        #endregion cAutoNumReceiptPrefix
		
		
        #region iAutoNumRefundNext
        /// <summary>
        /// Wrapper property for iAutoNumRefundNext.
        /// </summary>
        public int iAutoNumRefundNext
        {
            set { this.fields[IAUTONUMREFUNDNEXT] = value; }
            get { return (int)this.fields[IAUTONUMREFUNDNEXT]; }
        }
        #endregion iAutoNumRefundNext
		
		
        #region iAutoNumRefundPad
        /// <summary>
        /// Wrapper property for iAutoNumRefundPad.
        /// </summary>
        public int iAutoNumRefundPad
        {
            set { this.fields[IAUTONUMREFUNDPAD] = value; }
            get { return (int)this.fields[IAUTONUMREFUNDPAD]; }
        }
        #endregion iAutoNumRefundPad
		
		
        #region cAutoNumRefundPrefix
        /// <summary>
        /// Wrapper property for cAutoNumRefundPrefix.
        /// </summary>
        public string cAutoNumRefundPrefix
        {
            get { return (string)this.fields[CAUTONUMREFUNDPREFIX]; }
            set
            {
                // Same prefix validation: null becomes empty and anything over 20 characters
                // throws.
                if (value == null)
                    this.fields[CAUTONUMREFUNDPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumRefundPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMREFUNDPREFIX] = value;
            }
        }
        #endregion cAutoNumRefundPrefix
		
		
        #region iAutoNumLayByReceiptNext
        /// <summary>
        /// Wrapper property for iAutoNumLayByReceiptNext.
        /// </summary>
        public int iAutoNumLayByReceiptNext
        {
            set { this.fields[IAUTONUMLAYBYRECEIPTNEXT] = value; }
            get { return (int)this.fields[IAUTONUMLAYBYRECEIPTNEXT]; }
        }
        #endregion iAutoNumLayByReceiptNext
		
		
        #region iAutoNumLayByReceiptPad
        /// <summary>
        /// Wrapper property for iAutoNumLayByReceiptPad.
        /// </summary>
        public int iAutoNumLayByReceiptPad
        {
            set { this.fields[IAUTONUMLAYBYRECEIPTPAD] = value; }
            get { return (int)this.fields[IAUTONUMLAYBYRECEIPTPAD]; }
        }
        #endregion iAutoNumLayByReceiptPad
		
		
        #region cAutoNumLayByReceiptPrefix
        /// <summary>
        /// Wrapper property for cAutoNumLayByReceiptPrefix.
        /// </summary>
        public string cAutoNumLayByReceiptPrefix
        {
            get { return (string)this.fields[CAUTONUMLAYBYRECEIPTPREFIX]; }
            set
            {
                // Same 20-character rule as the other prefixes.
                if (value == null)
                    this.fields[CAUTONUMLAYBYRECEIPTPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumLayByReceiptPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMLAYBYRECEIPTPREFIX] = value;
            }
        }
        #endregion cAutoNumLayByReceiptPrefix
		
		
        #region iAutoNumLayByRefundNext
        /// <summary>
        /// Wrapper property for iAutoNumLayByRefundNext.
        /// </summary>
        public int iAutoNumLayByRefundNext
        {
            set { this.fields[IAUTONUMLAYBYREFUNDNEXT] = value; }
            get { return (int)this.fields[IAUTONUMLAYBYREFUNDNEXT]; }
        }
        #endregion iAutoNumLayByRefundNext
		
		
        #region iAutoNumLayByRefundPad
        /// <summary>
        /// Wrapper property for iAutoNumLayByRefundPad.
        /// </summary>
        public int iAutoNumLayByRefundPad
        {
            set { this.fields[IAUTONUMLAYBYREFUNDPAD] = value; }
            get { return (int)this.fields[IAUTONUMLAYBYREFUNDPAD]; }
        }
        #endregion iAutoNumLayByRefundPad
		
		
        #region cAutoNumLayByRefundPrefix
        /// <summary>
        /// Wrapper property for cAutoNumLayByRefundPrefix.
        /// </summary>
        public string cAutoNumLayByRefundPrefix
        {
            get { return (string)this.fields[CAUTONUMLAYBYREFUNDPREFIX]; }
            set
            {
                // Same 20-character rule as the other prefixes.
                if (value == null)
                    this.fields[CAUTONUMLAYBYREFUNDPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumLayByRefundPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMLAYBYREFUNDPREFIX] = value;
            }
        }
        #endregion cAutoNumLayByRefundPrefix
		
		
        #region iAutoNumDelivNoteNext
        /// <summary>
        /// Wrapper property for iAutoNumDelivNoteNext.
        /// </summary>
        public int iAutoNumDelivNoteNext
        {
            set { this.fields[IAUTONUMDELIVNOTENEXT] = value; }
            get { return (int)this.fields[IAUTONUMDELIVNOTENEXT]; }
        }
        #endregion iAutoNumDelivNoteNext
		
		
        #region iAutoNumDelivNotePad
        /// <summary>
        /// Wrapper property for iAutoNumDelivNotePad.
        /// </summary>
        public int iAutoNumDelivNotePad
        {
            set { this.fields[IAUTONUMDELIVNOTEPAD] = value; }
            get { return (int)this.fields[IAUTONUMDELIVNOTEPAD]; }
        }
        #endregion iAutoNumDelivNotePad
		
		
        #region cAutoNumDelivNotePrefix
        /// <summary>
        /// Wrapper property for cAutoNumDelivNotePrefix.
        /// </summary>
        public string cAutoNumDelivNotePrefix
        {
            get { return (string)this.fields[CAUTONUMDELIVNOTEPREFIX]; }
            set
            {
                // Same 20-character rule as the other prefixes.
                if (value == null)
                    this.fields[CAUTONUMDELIVNOTEPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumDelivNotePrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMDELIVNOTEPREFIX] = value;
            }
        }
        #endregion cAutoNumDelivNotePrefix
		
		
        #region iAutoNumLayByNext
        /// <summary>
        /// Wrapper property for iAutoNumLayByNext.
        /// </summary>
        public int iAutoNumLayByNext
        {
            set { this.fields[IAUTONUMLAYBYNEXT] = value; }
            get { return (int)this.fields[IAUTONUMLAYBYNEXT]; }
        }
        #endregion iAutoNumLayByNext
		
		
        #region iAutoNumLayByPad
        /// <summary>
        /// Wrapper property for iAutoNumLayByPad.
        /// </summary>
        public int iAutoNumLayByPad
        {
            set { this.fields[IAUTONUMLAYBYPAD] = value; }
            get { return (int)this.fields[IAUTONUMLAYBYPAD]; }
        }
        #endregion iAutoNumLayByPad
		
		
        #region cAutoNumLayByPrefix
        /// <summary>
        /// Wrapper property for cAutoNumLayByPrefix.
        /// </summary>
        public string cAutoNumLayByPrefix
        {
            get { return (string)this.fields[CAUTONUMLAYBYPREFIX]; }
            set
            {
                // Same 20-character rule as the other prefixes.
                if (value == null)
                    this.fields[CAUTONUMLAYBYPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumLayByPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMLAYBYPREFIX] = value;
            }
        }
        #endregion cAutoNumLayByPrefix
		
		
        #region iAutoNumKeepAsideNext
        /// <summary>
        /// Wrapper property for iAutoNumKeepAsideNext.
        /// </summary>
        public int iAutoNumKeepAsideNext
        {
            set { this.fields[IAUTONUMKEEPASIDENEXT] = value; }
            get { return (int)this.fields[IAUTONUMKEEPASIDENEXT]; }
        }
        #endregion iAutoNumKeepAsideNext
		
		
        #region iAutoNumKeepAsidePad
        /// <summary>
        /// Wrapper property for iAutoNumKeepAsidePad.
        /// </summary>
        public int iAutoNumKeepAsidePad
        {
            set { this.fields[IAUTONUMKEEPASIDEPAD] = value; }
            get { return (int)this.fields[IAUTONUMKEEPASIDEPAD]; }
        }
        #endregion iAutoNumKeepAsidePad
		
		
        #region iAutoNumKeepAsidePrefix
        /// <summary>
        /// Wrapper property for iAutoNumKeepAsidePrefix.
        /// </summary>
        public string iAutoNumKeepAsidePrefix
        {
            // Behaves like the prefix properties named with c: it holds a string declared as
            // string.Empty and has the same 20-character limit.
            get { return (string)this.fields[IAUTONUMKEEPASIDEPREFIX]; }
            set
            {
                if (value == null)
                    this.fields[IAUTONUMKEEPASIDEPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'iAutoNumKeepAsidePrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[IAUTONUMKEEPASIDEPREFIX] = value;
            }
        }
        #endregion iAutoNumKeepAsidePrefix
		
		
        #region iDocketInputMode
        /// <summary>
        /// Wrapper property for iDocketInputMode.
        /// </summary>
        public int iDocketInputMode
        {
            // Stored as a plain int. This class gives no meaning to its values and accepts any
            // number.
            set { this.fields[IDOCKETINPUTMODE] = value; }
            get { return (int)this.fields[IDOCKETINPUTMODE]; }
        }
        #endregion iDocketInputMode
		
		
        #region iAutoNumCashDrawerHandoverNext
        /// <summary>
        /// Wrapper property for iAutoNumCashDrawerHandoverNext.
        /// </summary>
        public int iAutoNumCashDrawerHandoverNext
        {
            // Counter for this series, stored without checks like the other Next columns.
            set { this.fields[IAUTONUMCASHDRAWERHANDOVERNEXT] = value; }
            get { return (int)this.fields[IAUTONUMCASHDRAWERHANDOVERNEXT]; }
        }
        #endregion iAutoNumCashDrawerHandoverNext
		
		
        #region iAutoNumCashDrawerHandoverPad
        /// <summary>
        /// Wrapper property for iAutoNumCashDrawerHandoverPad.
        /// </summary>
        public int iAutoNumCashDrawerHandoverPad
        {
            set { this.fields[IAUTONUMCASHDRAWERHANDOVERPAD] = value; }
            get { return (int)this.fields[IAUTONUMCASHDRAWERHANDOVERPAD]; }
        }
        #endregion iAutoNumCashDrawerHandoverPad
		
		
        #region cAutoNumCashDrawerHandoverPrefix
        /// <summary>
        /// Wrapper property for cAutoNumCashDrawerHandoverPrefix.
        /// </summary>
        public string cAutoNumCashDrawerHandoverPrefix
        {
            get { return (string)this.fields[CAUTONUMCASHDRAWERHANDOVERPREFIX]; }
            set
            {
                // Same 20-character prefix rule as the other series.
                if (value == null)
                    this.fields[CAUTONUMCASHDRAWERHANDOVERPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumCashDrawerHandoverPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMCASHDRAWERHANDOVERPREFIX] = value;
            }
        }
        #endregion cAutoNumCashDrawerHandoverPrefix
		
		
        #region bUseOnScreenKeyboard
        /// <summary>
        /// Wrapper property for bUseOnScreenKeyboard.
        /// </summary>
        public bool bUseOnScreenKeyboard
        {
            // Direct bool unbox, backed by the false default from the constructor.
            set { this.fields[BUSEONSCREENKEYBOARD] = value; }
            get { return (bool)this.fields[BUSEONSCREENKEYBOARD]; }
        }
        #endregion bUseOnScreenKeyboard
		
		
        #region idPOSMenuSetup
        /// <summary>
        /// Wrapper property for idPOSMenuSetup.
        /// </summary>
        public long idPOSMenuSetup
        {
            // The setter stores the long as given. The getter uses Convert.ToInt64, so it
            // tolerates an int or decimal stored under this name, where a direct (long) unbox
            // would throw.
            set { this.fields[IDPOSMENUSETUP] = value; }
            get { return Convert.ToInt64(this.fields[IDPOSMENUSETUP]); }
        }
        #endregion idPOSMenuSetup
		
		
        #region iAutoNumGIVNext
        /// <summary>
        /// Wrapper property for iAutoNumGIVNext.
        /// </summary>
        public int iAutoNumGIVNext
        {
            set { this.fields[IAUTONUMGIVNEXT] = value; }
            get { return (int)this.fields[IAUTONUMGIVNEXT]; }
        }
        #endregion iAutoNumGIVNext
		
		
        #region iAutoNumGIVPad
        /// <summary>
        /// Wrapper property for iAutoNumGIVPad.
        /// </summary>
        public int iAutoNumGIVPad
        {
            set { this.fields[IAUTONUMGIVPAD] = value; }
            get { return (int)this.fields[IAUTONUMGIVPAD]; }
        }
        #endregion iAutoNumGIVPad
		
		
        #region cAutoNumGIVPrefix
        /// <summary>
        /// Wrapper property for cAutoNumGIVPrefix.
        /// </summary>
        public string cAutoNumGIVPrefix
        {
            get { return (string)this.fields[CAUTONUMGIVPREFIX]; }
            set
            {
                // Same 20-character prefix rule as the other series.
                if (value == null)
                    this.fields[CAUTONUMGIVPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumGIVPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMGIVPREFIX] = value;
            }
        }
        #endregion cAutoNumGIVPrefix
		
		
        #region iAutoNumCGRNext
        /// <summary>
        /// Wrapper property for iAutoNumCGRNext.
        /// </summary>
        public int iAutoNumCGRNext
        {
            set { this.fields[IAUTONUMCGRNEXT] = value; }
            get { return (int)this.fields[IAUTONUMCGRNEXT]; }
        }
        #endregion iAutoNumCGRNext
		
		
        #region iAutoNumCGRPad
        /// <summary>
        /// Wrapper property for iAutoNumCGRPad.
        /// </summary>
        public int iAutoNumCGRPad
        {
            set { this.fields[IAUTONUMCGRPAD] = value; }
            get { return (int)this.fields[IAUTONUMCGRPAD]; }
        }
        #endregion iAutoNumCGRPad
		
		
        #region cAutoNumCGRPrefix
        /// <summary>
        /// Wrapper property for cAutoNumCGRPrefix.
        /// </summary>
        public string cAutoNumCGRPrefix
        {
            get { return (string)this.fields[CAUTONUMCGRPREFIX]; }
            set
            {
                // Same 20-character prefix rule as the other series.
                if (value == null)
                    this.fields[CAUTONUMCGRPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumCGRPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMCGRPREFIX] = value;
            }
        }
        #endregion cAutoNumCGRPrefix
		
		
        #region iAutoNumAttrQtyAdjustmentNext
        /// <summary>
        /// Wrapper property for iAutoNumAttrQtyAdjustmentNext.
        /// </summary>
        public int iAutoNumAttrQtyAdjustmentNext
        {
            set { this.fields[IAUTONUMATTRQTYADJUSTMENTNEXT] = value; }
            get { return (int)this.fields[IAUTONUMATTRQTYADJUSTMENTNEXT]; }
        }
        #endregion iAutoNumAttrQtyAdjustmentNext
		
		
        #region iAutoNumAttrQtyAdjustmentPad
        /// <summary>
        /// Wrapper property for iAutoNumAttrQtyAdjustmentPad.
        /// </summary>
        public int iAutoNumAttrQtyAdjustmentPad
        {
            set { this.fields[IAUTONUMATTRQTYADJUSTMENTPAD] = value; }
            get { return (int)this.fields[IAUTONUMATTRQTYADJUSTMENTPAD]; }
        }
        #endregion iAutoNumAttrQtyAdjustmentPad
		
		
        #region cAutoNumAttrQtyAdjustmentPrefix
        /// <summary>
        /// Wrapper property for cAutoNumAttrQtyAdjustmentPrefix.
        /// </summary>
        public string cAutoNumAttrQtyAdjustmentPrefix
        {
            get { return (string)this.fields[CAUTONUMATTRQTYADJUSTMENTPREFIX]; }
            set
            {
                // Same 20-character prefix rule as the other series.
                if (value == null)
                    this.fields[CAUTONUMATTRQTYADJUSTMENTPREFIX] = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumAttrQtyAdjustmentPrefix' in table '_retTill' accepts a maximum character length of 20.");
                else
                    this.fields[CAUTONUMATTRQTYADJUSTMENTPREFIX] = value;
            }
        }
        #endregion cAutoNumAttrQtyAdjustmentPrefix
		
		
        #region _retTill_iBranchID
        /// <summary>
        /// Wrapper property for _retTill_iBranchID.
        /// </summary>
        public int _retTill_iBranchID
        {
            // The branch column, which the constructor also names to the base class as
            // branchIDFieldName. Unlike the other audit columns, it has a setter.
            set { this.fields[_RETTILL_IBRANCHID] = value; }
            get { return (int)this.fields[_RETTILL_IBRANCHID]; }
        }
        #endregion _retTill_iBranchID
		
		
        #region _retTill_dCreatedDate
        /// <summary>
        /// Wrapper property for _retTill_dCreatedDate.
        /// </summary>
        public System.DateTime _retTill_dCreatedDate
        {
            // A DBNull in the field is returned as Defaults.NullDate, the reverse of how Insert
            // and Update turn NullDate into DBNull. There is no setter, so this class never
            // changes the value directly.
            get {
            	if (this.fields[_RETTILL_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;
                return (System.DateTime)this.fields[_RETTILL_DCREATEDDATE]; }
        }
        #endregion _retTill_dCreatedDate
		
		
        #region _retTill_dModifiedDate
        /// <summary>
        /// Wrapper property for _retTill_dModifiedDate.
        /// </summary>
        public System.DateTime _retTill_dModifiedDate
        {
            // Same DBNull to NullDate mapping as the created date, and likewise read-only here.
            get {
            	if (this.fields[_RETTILL_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;
                return (System.DateTime)this.fields[_RETTILL_DMODIFIEDDATE]; }
        }
        #endregion _retTill_dModifiedDate
		
		
        #region _retTill_iCreatedBranchID
        /// <summary>
        /// Wrapper property for _retTill_iCreatedBranchID.
        /// </summary>
        public int _retTill_iCreatedBranchID
        {
            // Read-only. Unlike the date getters there is no DBNull test, so the field must hold
            // an int whenever it is read.
            get { return (int)this.fields[_RETTILL_ICREATEDBRANCHID]; }
        }
        #endregion _retTill_iCreatedBranchID
		
		
        #region _retTill_iModifiedBranchID
        /// <summary>
        /// Wrapper property for _retTill_iModifiedBranchID.
        /// </summary>
        public int _retTill_iModifiedBranchID
        {
            // Read-only int with the same requirement that the field holds an int.
            get { return (int)this.fields[_RETTILL_IMODIFIEDBRANCHID]; }
        }
        #endregion _retTill_iModifiedBranchID
		
		
        #region _retTill_iCreatedAgentID
        /// <summary>
        /// Wrapper property for _retTill_iCreatedAgentID.
        /// </summary>
        public int _retTill_iCreatedAgentID
        {
            // Read-only agent column. The direct unbox requires an int value.
            get { return (int)this.fields[_RETTILL_ICREATEDAGENTID]; }
        }
        #endregion _retTill_iCreatedAgentID
		
		
        #region _retTill_iModifiedAgentID
        /// <summary>
        /// Wrapper property for _retTill_iModifiedAgentID.
        /// </summary>
        public int _retTill_iModifiedAgentID
        {
            // Read-only agent column. The direct unbox requires an int value.
            get { return (int)this.fields[_RETTILL_IMODIFIEDAGENTID]; }
        }
        #endregion _retTill_iModifiedAgentID
		
		
        #region iTillLoginScreen
        /// <summary>
        /// Wrapper property for iTillLoginScreen.
        /// </summary>
        public int iTillLoginScreen
        {
            // Plain int setting with no validation, declared with 0 in the constructor.
            set { this.fields[ITILLLOGINSCREEN] = value; }
            get { return (int)this.fields[ITILLLOGINSCREEN]; }
        }
        #endregion iTillLoginScreen
		
		
        #region bAutoLogout
        /// <summary>
        /// Wrapper property for bAutoLogout.
        /// </summary>
        public bool bAutoLogout
        {
            // Bool setting backed by the false default from the constructor.
            set { this.fields[BAUTOLOGOUT] = value; }
            get { return (bool)this.fields[BAUTOLOGOUT]; }
        }
        #endregion bAutoLogout
		



		#endregion Properties

		#region ICloneable Members

        public override object Clone()
        {
            // MemberwiseClone copies references, so on its own the copy would share the original's
            // fieldManager and edits to one record would show in the other.
            DBRetailTill clone = this.MemberwiseClone() as DBRetailTill;
            // The copy gets its own cloned manager. Changes to its fields after this point stay
            // separate from the original's.
            clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            // mapFieldManager runs on the copy after its manager has been replaced, so it works
            // from the copy's own manager rather than the original's.
            clone.mapFieldManager();
            return (clone);
        }

		#endregion
	}
}
