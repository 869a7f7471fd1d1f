/*
 * Maps rows of the _btblJCTxLines table onto one object whose column values are kept in named
 * field collections inherited from RecordWrapperBase. The constructor declares each mapped column
 * with a typed default. The static GetRecord and the two Get overloads fill an instance from the
 * first row that matches a key or a raw SQL condition, while GetID and List run read-only queries
 * without building an instance. Insert, Update and the two Delete methods build their SQL text and
 * parameters from the field collections and run it inside DatabaseContext.DBTransaction whenever
 * one is set. A typical path is to construct, set properties and Insert, or to call GetRecord,
 * change properties and Update.
 */
using System;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Every column-name constant at the end of the class is declared in the constructor and read
	/// by exactly one property, so adding a column means adding all three together.
	/// </summary>
	internal class DBJCTxLines : RecordWrapperBase, ICacheable
	{

		/// <summary>
		/// Registers each column with the field manager before any property is touched. Each
		/// default also fixes the boxed type that the matching getter later unboxes.
		/// </summary>
		public DBJCTxLines()
		{
			// Trace.WriteLineIf writes only when Defaults.TraceSwitch is at verbose level, so
			// these messages appear only in verbose tracing.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCTxLines");
			// The key is declared with a long literal, so it starts as a boxed long, the same type
			// Insert stores after reading the new identity.
			this.fieldManager.Declare(IDJCTXLINES, 0L);
			// Integer columns default to the int literal 0 because their getters unbox with (int).
			// A boxed long or double here would make those getters throw InvalidCastException.
			this.fieldManager.Declare(IJCMASTERID, 0);
			this.fieldManager.Declare(IJOBTXTPID, 0);
			this.fieldManager.Declare(ISOURCE, 0);
			this.fieldManager.Declare(ISTOCKID, 0);
			this.fieldManager.Declare(ISUPPLIERID, 0);
			this.fieldManager.Declare(ILEDGERID, 0);
			// Text columns start as string.Empty, matching the setters, which turn null into
			// string.Empty.
			this.fieldManager.Declare(CDESCRIPTION, string.Empty);
			this.fieldManager.Declare(ISTATUS, 0);
			this.fieldManager.Declare(IDURATION, 0);
			// Dates start at Defaults.NullDate rather than a real date. Insert and Update send any
			// DateTime equal to it as DBNull, so an unset date is stored as SQL NULL.
			this.fieldManager.Declare(DSTARTDATE, Defaults.NullDate);
			this.fieldManager.Declare(DENDDATE, Defaults.NullDate);
			// Numeric amounts use the double literal 0.0 because the getters unbox with (double),
			// and an int default such as 0 would fail that cast. For example, fTransQty reads back
			// 0.0 on a fresh instance.
			this.fieldManager.Declare(FMAINDISCOUNT, 0.0);
			this.fieldManager.Declare(FUNITPRICEEXCL, 0.0);
			this.fieldManager.Declare(FUNITPRICEINCL, 0.0);
			this.fieldManager.Declare(FUNITCOST, 0.0);
			this.fieldManager.Declare(FLINEDISCOUNT, 0.0);
			this.fieldManager.Declare(ITAXTYPEIDINV, 0);
			this.fieldManager.Declare(FTAXRATEINV, 0.0);
			this.fieldManager.Declare(FTRANSQTY, 0.0);
			this.fieldManager.Declare(FTRANSQTYTOINVOICE, 0.0);
			this.fieldManager.Declare(FTRANSQTYINVOICED, 0.0);
			this.fieldManager.Declare(FTRANSQTYAVAILABLE, 0.0);
			this.fieldManager.Declare(FTRANSQTYADJUSTED, 0.0);
			this.fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
			this.fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
			this.fieldManager.Declare(IUNITSOFMEASUREID, 0);
			this.fieldManager.Declare(IWAREHOUSEID, 0);
			this.fieldManager.Declare(IPRICELISTNAMEID, 0);
			this.fieldManager.Declare(ITAXTYPEIDGRV, 0);
			this.fieldManager.Declare(FTAXRATEGRV, 0.0);
			this.fieldManager.Declare(FTAXAMOUNTGRV, 0.0);
			this.fieldManager.Declare(IEMPLOYEEID, 0);
			this.fieldManager.Declare(FBUDGETUNITPRICEEXCL, 0.0);
			this.fieldManager.Declare(FBUDGETUNITPRICEINCL, 0.0);
			this.fieldManager.Declare(FBUDGETUNITCOST, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALEXCL, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALINCL, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTINV, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTGRV, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALCOST, 0.0);
			this.fieldManager.Declare(FLINETOTALEXCL, 0.0);
			this.fieldManager.Declare(FLINETOTALINCL, 0.0);
			this.fieldManager.Declare(FLINETOTALTAXAMOUNTINV, 0.0);
			this.fieldManager.Declare(FLINETOTALEXCLTOINVOICE, 0.0);
			this.fieldManager.Declare(FLINETOTALINCLTOINVOICE, 0.0);
			this.fieldManager.Declare(FLINETOTALEXCLFOREIGN, 0.0);
			this.fieldManager.Declare(FLINETOTALINCLFOREIGN, 0.0);
			this.fieldManager.Declare(FLINETOTALTAXAMOUNTINVFOREIGN, 0.0);
			this.fieldManager.Declare(FLINETOTALEXCLFOREIGNTOINVOICE, 0.0);
			this.fieldManager.Declare(FLINETOTALINCLFOREIGNTOINVOICE, 0.0);
			this.fieldManager.Declare(FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE, 0.0);
			this.fieldManager.Declare(FLINETOTALTAXAMOUNTINVTOINVOICE, 0.0);
			this.fieldManager.Declare(FLINETOTALEXCLINVOICED, 0.0);
			this.fieldManager.Declare(FLINETOTALINCLINVOICED, 0.0);
			this.fieldManager.Declare(FLINETOTALTAXAMOUNTINVINVOICED, 0.0);
			this.fieldManager.Declare(FLINETOTALEXCLFOREIGNINVOICED, 0.0);
			this.fieldManager.Declare(FLINETOTALINCLFOREIGNINVOICED, 0.0);
			this.fieldManager.Declare(FLINETOTALTAXAMOUNTINVFOREIGNINVOICED, 0.0);
			this.fieldManager.Declare(FLINETOTALCOST, 0.0);
			this.fieldManager.Declare(FLINETOTALCOSTINVOICED, 0.0);
			// Flags start false and are read back with a (bool) unbox.
			this.fieldManager.Declare(BPOSTED, false);
			this.fieldManager.Declare(BINVOICED, false);
			this.fieldManager.Declare(IJOBNUMID, 0);
			this.fieldManager.Declare(CINVNUMBER, string.Empty);
			this.fieldManager.Declare(CUSERNAME, string.Empty);
			this.fieldManager.Declare(IJOBSTOCKGROUPID, 0);
			this.fieldManager.Declare(ISERIALNUMBERGROUPID, 0);
			this.fieldManager.Declare(ISERIALNUMBERINVOICEDGROUPID, 0);
			this.fieldManager.Declare(ISERIALNUMBERTOINVOICEGROUPID, 0);
			this.fieldManager.Declare(CLINENOTES, string.Empty);
			// The second long-typed column. Its property reads it through Convert.ToInt64 rather
			// than a plain cast.
			this.fieldManager.Declare(IINVNUMID, 0L);
			this.fieldManager.Declare(BPICKED, false);
			this.fieldManager.Declare(FEXCHANGERATE, 0.0);
			this.fieldManager.Declare(FUNITPRICEEXCLFOREIGN, 0.0);
			this.fieldManager.Declare(FUNITPRICEINCLFOREIGN, 0.0);
			this.fieldManager.Declare(FEXCHANGERATEGRV, 0.0);
			this.fieldManager.Declare(FTAXAMOUNTGRVFOREIGN, 0.0);
			this.fieldManager.Declare(FBUDGETUNITPRICEEXCLFOREIGN, 0.0);
			this.fieldManager.Declare(FBUDGETUNITPRICEINCLFOREIGN, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALEXCLFOREIGN, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALINCLFOREIGN, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTINVFOREIGN, 0.0);
			this.fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN, 0.0);
			this.fieldManager.Declare(IGRVCURRENCYID, 0);
			this.fieldManager.Declare(ILINEREPID, 0);
			this.fieldManager.Declare(ILINEPROJECTID, 0);
			this.fieldManager.Declare(BCHARGECOM, false);
			this.fieldManager.Declare(IMFPID, 0);
			this.fieldManager.Declare(ILOTID, 0);
			this.fieldManager.Declare(CREFERENCE, string.Empty);
			this.fieldManager.Declare(IINVSETTLEMENTTERMSID, 0);
			this.fieldManager.Declare(IAPSETTLEMENTTERMSID, 0);
			this.fieldManager.Declare(IEUNOTCID, 0);
			this.fieldManager.Declare(ILINEID, 0);
			// This branch column's name is also assigned to branchIDFieldName at the end of the
			// constructor.
			this.fieldManager.Declare(_BTBLJCTXLINES_IBRANCHID, 0);
			// The audit columns from here to the modified-agent ID have only getters below, so
			// callers can read them but cannot set them through this class.
			this.fieldManager.Declare(_BTBLJCTXLINES_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLJCTXLINES_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLJCTXLINES_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_BTBLJCTXLINES_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_BTBLJCTXLINES_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_BTBLJCTXLINES_IMODIFIEDAGENTID, 0);
			this.fieldManager.Declare(FTRANSWIPAVAILABLE, 0.0);
			this.fieldManager.Declare(ISTOCKBINLOCATIONID, 0);
			this.fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			// xAttribute is the only column declared with a null default. Its property returns the
			// stored object without any cast, so null is a valid value.
			this.fieldManager.Declare(XATTRIBUTE, null);
			this.fieldManager.Declare(FTRANSQTYLASTINVOICED, 0.0);
			this.fieldManager.Declare(BFISCALINVOICED, false);
			this.fieldManager.Declare(FRECOMMENDEDRETAILPRICE, 0.0);

			// The key is declared a second time, with the extra true argument, after all other
			// columns. The key property then reads and writes it through readOnlyFields, and
			// Delete() builds its where clause from readOnlyFields.
			this.fieldManager.Declare(IDJCTXLINES, 0L, true);

			// tableName and branchIDFieldName are inherited members filled here. The SQL in this
			// class spells the table name out literally rather than reading tableName.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _BTBLJCTXLINES_IBRANCHID;

		}

		/// <summary>
		/// Create an instance loaded with the record that has the specified key.
		/// </summary>
        public static DBJCTxLines GetRecord(long idJCTxLines)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCTxLines from PK");
			// Zero is rejected before any query because it is the constructor's default key. Any
			// other value, negative ones included, goes to the database, and Get throws a
			// not-found exception if no row has that key.
			if (idJCTxLines == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate JCTxLines with idJCTxLines == 0");
			}
			// A fresh instance is loaded in place by Get. The caller either receives an object
			// holding the row's values, or the call throws and no instance is returned.
			DBJCTxLines bi = new DBJCTxLines();
			bi.Get(idJCTxLines);
			return bi;
		}

		/// <summary>
		/// Turns the key into a where condition and delegates to Get(string), so loading by key and
		/// loading by criteria share one query path.
		/// </summary>
		public override void Get(long idJCTxLines)
		{
			string sql = null;

			// For example, 42 becomes the text idJCTxLines = 42 surrounded by newlines and tabs.
			// Get(string) appends it after the where keyword and trims it only for the not-found
			// message.
			sql = string.Format(@"
				idJCTxLines = {0} 
			", idJCTxLines);

			this.Get(sql);

		}


		/// <summary>
		/// Initialise the class with the first record that matches the specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria to use to create the instance</param>
        public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJCTxLines");

			// dbConn is a static member of RecordWrapperBase, so every record object reads through
			// the same connection.
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			// The command starts with select top 1 and a trailing where, so the criteria text is
			// appended as the whole condition. No order by is given, so when several rows match,
			// the server picks which one comes back.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
				"select top 1 * from [_btblJCTxLines] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null condition is refused before the connection is touched, because the
			// command text would otherwise end in a bare where.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _btblJCTxLines record without criteria");
			}
			// The criteria are concatenated into the text as given, so they must be valid T-SQL
			// over the table's own column names.
			cmd.CommandText += criteria;

			// The command was already created with this connection even if it is null. The check
			// runs before anything executes, so a null connection surfaces as this exception
			// rather than as an error from SqlClient.
			if (conn == null)
			{
                throw new EvolutionDatabaseException(
					"Record (_btblJCTxLines) cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is opened only when closed and is left open afterwards, so later
			// commands on the same shared connection reuse it.
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			// When DatabaseContext holds a transaction, the command is enlisted in it. SqlClient
			// refuses to run a command whose Transaction is unset on a connection that has a
			// pending local transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow tells the provider that only one row is wanted, which matches the top 1 in
			// the query.
			System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// When no row comes back, the reader is closed here and an exception is thrown,
			// because the finally block below has not yet been entered.
			if (!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException(
					"JCTxLines record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even when Read or readFields throws. A reader
			// left open would stop other commands from running on this shared connection unless
			// multiple active result sets are enabled.
			try
			{

				rdr.Read();

				// readFields receives the reader already positioned on the single row by the Read
				// call above.
				readFields(rdr);

			}
			finally
			{
				rdr.Close();
			}
		}


		/// <summary>
		/// DebuggerStepThrough makes the debugger step over this method instead of into it. This
		/// overload treats the whole argument as the where condition, with no joins and no
		/// ordering.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the key of the first row that matches the optional joins, filter and ordering,
		/// or -1 when the query yields no row. It never builds a record object.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public static long GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJCTxLines");

			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			// Filters and order must not be null, since their Length is read, and an empty string
			// leaves out the where or order by clause. Joins are pasted in as given after the core
			// alias. For example, empty joins, filters iJCMasterID = 5 and empty order give select
			// top 1 idJCTxLines from [_btblJCTxLines] core  where iJCMasterID = 5.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
				"select top 1 idJCTxLines from [_btblJCTxLines] core "
				+ joins + (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			object result = null;

			if (conn == null)
			{
				throw new EvolutionDatabaseException(
					@"Record cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is opened only if closed and is left open, as in Get.
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// ExecuteScalar returns the first column of the first row only, so at most one key is
			// read even if the ordering matches many rows.
			result = cmd.ExecuteScalar();

			// A null result means the query returned no row, and -1 lets callers tell that apart
			// from a real key. Otherwise Convert.ToInt64 widens whatever numeric type the column
			// returns to long.
			if (result == null) return -1;
			return System.Convert.ToInt64(result);
		}

		/// <summary>
		/// Convenience overload that lists rows without any ordering.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every column of every matching row as a DataTable, assembling the where and
		/// order by clauses the same way as GetID. When no row matches, the result is an empty
		/// table rather than an error.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJCTxLines");

			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
				"select * from [_btblJCTxLines] core "
				+ joins + (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Unlike the other methods, this one does not open the connection itself.
			// SqlDataAdapter.Fill opens a closed connection for the duration of the fill and
			// closes it again, and it leaves an already open one open.
			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable dt = new System.Data.DataTable();

			da.SelectCommand = cmd;
			// The transaction is attached before Fill, for the same reason as in Get.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Insert the record into the in '_btblJCTxLines' database table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public void Insert()
		{
			// Inserts the writable fields as one new row, then stores the key the database
			// assigned in rawFields under the key's column name.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJCTxLines");
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			System.Text.StringBuilder SQLText = new System.Text.StringBuilder();

			// The column list and the values list come from two separate walks over
			// writableFields.FieldNames, so each column lines up with its parameter by position.
			// For example, with iJCMasterID and cDescription writable, the text becomes insert
			// into [_btblJCTxLines] ( iJCMasterID ,cDescription ) values ( @iJCMasterID
			// ,@cDescription ) select scope_identity(), with newlines and tabs between the items.
			SQLText.Append("insert into [_btblJCTxLines] (\n");
			// comma is true only before the first name, so the first item gets a leading space and
			// every later item gets a leading comma.
			bool comma = true;
			foreach (string field in this.writableFields.FieldNames)
			{
				if (comma)
				{
					SQLText.Append("\t ");
				}
				else
				{
					SQLText.Append("\t,");
				}
				SQLText.Append(field + "\n");
				comma = false;
			}
			SQLText.Append(")\nvalues (\n");
			comma = true;
			foreach (string field in this.writableFields.FieldNames)
			{
				if (comma)
				{
					SQLText.Append("\t @");
				}
				else
				{
					SQLText.Append("\t,@");
				}
				SQLText.Append(field + "\n");
				comma = false;
			}
			// scope_identity() returns, as a numeric value, the identity generated by this insert
			// in the current scope. ExecuteScalar below reads it in the same round trip as the
			// insert.
			SQLText.Append(")\nselect scope_identity() ");
			cmd.CommandText = SQLText.ToString();
			// Each field gets a parameter named after it. A DateTime equal to Defaults.NullDate is
			// sent as DBNull, which mirrors the date getters that map DBNull back to NullDate.
			foreach (string field in this.writableFields.FieldNames)
			{
				if (this.fields[field] is System.DateTime
					&& ((System.DateTime)this.fields[field]) == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, this.fields[field]);
				}
			}
			if (conn == null)
			{
				throw new EvolutionDatabaseException(
					"Record (_btblJCTxLines) cannot be inserted: database connection has not been initialised.");
			}
			// The connection is opened only if closed and is left open for later commands.
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Convert.ToInt64 turns the numeric scope_identity result into a long before it is
			// stored as the key.
			this.rawFields[IDJCTXLINES] = System.Convert.ToInt64(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Update the record in the '_btblJCTxLines' database table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public void Update()
		{
			// Writes only the changed columns back to the row whose key matches this object's key.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJCTxLines");
			// With no modified field there is nothing to write, so the method returns without
			// touching the connection or the database.
			if (this.modifiedFields.Count == 0)
			{
				//No modified field lets get out of here
				return;
			}
			// Update takes its connection from DatabaseContext.DBConnection, whereas the other
			// methods here use RecordWrapperBase.dbConn.
			System.Data.SqlClient.SqlConnection conn = DatabaseContext.DBConnection;

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(string.Empty, conn);
			System.Text.StringBuilder SQLText = new System.Text.StringBuilder();

			// Each modified field becomes column = @column. For example, with fTransQty and
			// bPosted modified, the text is update [_btblJCTxLines] set fTransQty = @fTransQty
			// ,bPosted = @bPosted where idJCTxLines = @idJCTxLines, separated by newlines and
			// tabs.
			SQLText.Append("update [_btblJCTxLines] set\n");
			bool comma = true;
			foreach (string field in this.modifiedFields.FieldNames)
			{
				if (comma)
				{
					SQLText.Append("\t ");
				}
				else
				{
					SQLText.Append("\t,");
				}
				SQLText.Append(field + " = @" + field + "\n");
				comma = false;
			}
			SQLText.Append("where ");
			SQLText.Append("idJCTxLines = @idJCTxLines\n");
			cmd.CommandText = SQLText.ToString();
			// Uses the same NullDate-to-DBNull rule as Insert, so setting a date to
			// Defaults.NullDate writes SQL NULL.
			foreach (string field in this.modifiedFields.FieldNames)
			{
				if (this.fields[field] is System.DateTime
					&& ((System.DateTime)this.fields[field]) == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, this.fields[field]);
				}
			}
			// The key parameter is read from fields rather than readOnlyFields and is added after
			// the modified-field parameters.
			cmd.Parameters.AddWithValue("@idJCTxLines", this.fields[IDJCTXLINES]);
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException(
					@"Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			// When Defaults.OutputSqlToStream is set, the finished command is handed to
			// Defaults.AddCommandToStream and is not executed here. In that mode the affected-row
			// check below does not apply.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows means no row had this key, so the call throws instead of
				// silently losing the changes.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Remove the record from the in '_btblJCTxLines' database table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        public void Delete()
		{
			// Deletes the row identified by this object's readOnlyFields values, with one equality
			// per field joined by and.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCTxLines");
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(string.Empty, conn);
			System.Text.StringBuilder SQLText = new System.Text.StringBuilder();

			SQLText.Append("delete from [_btblJCTxLines] where ");
			// and is true only for the first field, so and is placed before every later condition.
			// For example, with idJCTxLines as the only read-only field, the text is delete from
			// [_btblJCTxLines] where idJCTxLines = @idJCTxLines followed by a newline.
			bool and = true;
			foreach (string field in this.readOnlyFields.FieldNames)
			{
				if (!and)
					SQLText.Append("\n\t and ");
				SQLText.Append(field + " = @" + field + "\n");
				and = false;
			}
			cmd.CommandText = SQLText.ToString();
			// Values go in as stored, without the NullDate-to-DBNull mapping that Insert and
			// Update apply.
			foreach (string field in this.readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + field, this.fields[field]);
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException(
					@"Record cannot be deleted: database connection has not been initialised.");
			}
			// The connection is opened only if closed, and the command is enlisted in any current
			// DatabaseContext transaction, as in the other methods.
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Makes the same stream-or-execute choice as Update. In stream mode nothing is deleted
			// here.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows means the row was already gone, which is reported as an
				// exception.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}

        /// <summary>
        /// Deletes by key without loading an instance. The key is passed as a parameter rather than
        /// formatted into the SQL text.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Delete(long idJCTxLines)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCTxLines");
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(string.Empty, conn);
			// The embedded carriage return, newline and tabs are only whitespace inside the SQL.
			cmd.CommandText = "delete from [_btblJCTxLines] \r\n\t\t\t\twhere idJCTxLines = @idJCTxLines ";
			cmd.Parameters.AddWithValue("@idJCTxLines", idJCTxLines);

			if (conn == null)
			{
				throw new EvolutionDatabaseException(
					@"Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, stream mode hands the command to Defaults.AddCommandToStream instead
			// of running it.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}

		#region Properties

		/// <summary>
		/// The key lives in readOnlyFields. Convert.ToInt64 accepts any numeric boxed type there,
		/// unlike the plain unboxing casts used by most other properties.
		/// </summary>
		public long idJCTxLines
		{
			get
			{
				return System.Convert.ToInt64(this.readOnlyFields[IDJCTXLINES]);
			}
			set
			{
				// Setting the key changes the row that Delete() targets, because Delete() builds
				// its condition from readOnlyFields.
				this.readOnlyFields[IDJCTXLINES] = value;
			}
		}

		/// <summary>
		/// Integer properties unbox with (int), which succeeds only when the stored object is a
		/// boxed int. The constructor's int defaults keep a fresh instance readable.
		/// </summary>
		public int iJCMasterID
		{
			get
			{
				return (int)this.fields[IJCMASTERID];
			}
			set
			{
				this.fields[IJCMASTERID] = value;
			}
		}

		public int iJobTxTpID
		{
			get
			{
				return (int)this.fields[IJOBTXTPID];
			}
			set
			{
				this.fields[IJOBTXTPID] = value;
			}
		}

		public int iSource
		{
			get
			{
				return (int)this.fields[ISOURCE];
			}
			set
			{
				this.fields[ISOURCE] = value;
			}
		}

		public int iStockID
		{
			get
			{
				return (int)this.fields[ISTOCKID];
			}
			set
			{
				this.fields[ISTOCKID] = value;
			}
		}

		public int iSupplierID
		{
			get
			{
				return (int)this.fields[ISUPPLIERID];
			}
			set
			{
				this.fields[ISUPPLIERID] = value;
			}
		}

		public int iLedgerID
		{
			get
			{
				return (int)this.fields[ILEDGERID];
			}
			set
			{
				this.fields[ILEDGERID] = value;
			}
		}

		/// <summary>
		/// Strings of up to 150 characters are accepted: a value of exactly 150 is stored, and 151
		/// throws before the field is changed.
		/// </summary>
		public string cDescription
		{
			get
			{
				return (string)this.fields[CDESCRIPTION];
			}
			set
			{
				// Null is stored as string.Empty, so reading the property after a set does not
				// return null.
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 150)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJCTxLines' accepts a maximum character length of 150.");
				}
				this.fields[CDESCRIPTION] = value;
			}
		}

		public int iStatus
		{
			get
			{
				return (int)this.fields[ISTATUS];
			}
			set
			{
				this.fields[ISTATUS] = value;
			}
		}

		public int iDuration
		{
			get
			{
				return (int)this.fields[IDURATION];
			}
			set
			{
				this.fields[IDURATION] = value;
			}
		}

		/// <summary>
		/// The date getters map DBNull to Defaults.NullDate, so callers compare against NullDate
		/// rather than checking for null.
		/// </summary>
		public System.DateTime dStartDate
		{
			get
			{
				if (this.fields[DSTARTDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (System.DateTime)this.fields[DSTARTDATE];
			}
			set
			{
				// The setter stores whatever DateTime it is given. Only Insert and Update
				// translate NullDate into DBNull.
				this.fields[DSTARTDATE] = value;
			}
		}

		public System.DateTime dEndDate
		{
			get
			{
				if (this.fields[DENDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (System.DateTime)this.fields[DENDDATE];
			}
			set
			{
				this.fields[DENDDATE] = value;
			}
		}

		/// <summary>
		/// Amounts unbox with (double). The 0.0 defaults in the constructor are what make a fresh
		/// instance readable.
		/// </summary>
		public double fMainDiscount
		{
			get
			{
				return (double)this.fields[FMAINDISCOUNT];
			}
			set
			{
				this.fields[FMAINDISCOUNT] = value;
			}
		}

		public double fUnitPriceExcl
		{
			get
			{
				return (double)this.fields[FUNITPRICEEXCL];
			}
			set
			{
				this.fields[FUNITPRICEEXCL] = value;
			}
		}

		public double fUnitPriceIncl
		{
			get
			{
				return (double)this.fields[FUNITPRICEINCL];
			}
			set
			{
				this.fields[FUNITPRICEINCL] = value;
			}
		}

		public double fUnitCost
		{
			get
			{
				return (double)this.fields[FUNITCOST];
			}
			set
			{
				this.fields[FUNITCOST] = value;
			}
		}

		public double fLineDiscount
		{
			get
			{
				return (double)this.fields[FLINEDISCOUNT];
			}
			set
			{
				this.fields[FLINEDISCOUNT] = value;
			}
		}

		public int iTaxTypeIDInv
		{
			get
			{
				return (int)this.fields[ITAXTYPEIDINV];
			}
			set
			{
				this.fields[ITAXTYPEIDINV] = value;
			}
		}

		public double fTaxRateInv
		{
			get
			{
				return (double)this.fields[FTAXRATEINV];
			}
			set
			{
				this.fields[FTAXRATEINV] = value;
			}
		}

		/// <summary>
		/// The quantity fields are plain doubles with no range check, so negative values are stored
		/// as given.
		/// </summary>
		public double fTransQty
		{
			get
			{
				return (double)this.fields[FTRANSQTY];
			}
			set
			{
				this.fields[FTRANSQTY] = value;
			}
		}

		public double fTransQtyToInvoice
		{
			get
			{
				return (double)this.fields[FTRANSQTYTOINVOICE];
			}
			set
			{
				this.fields[FTRANSQTYTOINVOICE] = value;
			}
		}

		public double fTransQtyInvoiced
		{
			get
			{
				return (double)this.fields[FTRANSQTYINVOICED];
			}
			set
			{
				this.fields[FTRANSQTYINVOICED] = value;
			}
		}

		public double fTransQtyAvailable
		{
			get
			{
				return (double)this.fields[FTRANSQTYAVAILABLE];
			}
			set
			{
				this.fields[FTRANSQTYAVAILABLE] = value;
			}
		}

		public double fTransQtyAdjusted
		{
			get
			{
				return (double)this.fields[FTRANSQTYADJUSTED];
			}
			set
			{
				this.fields[FTRANSQTYADJUSTED] = value;
			}
		}

		public int iUnitsOfMeasureStockingID
		{
			get
			{
				return (int)this.fields[IUNITSOFMEASURESTOCKINGID];
			}
			set
			{
				this.fields[IUNITSOFMEASURESTOCKINGID] = value;
			}
		}

		public int iUnitsOfMeasureCategoryID
		{
			get
			{
				return (int)this.fields[IUNITSOFMEASURECATEGORYID];
			}
			set
			{
				this.fields[IUNITSOFMEASURECATEGORYID] = value;
			}
		}

		public int iUnitsOfMeasureID
		{
			get
			{
				return (int)this.fields[IUNITSOFMEASUREID];
			}
			set
			{
				this.fields[IUNITSOFMEASUREID] = value;
			}
		}

		public int iWarehouseID
		{
			get
			{
				return (int)this.fields[IWAREHOUSEID];
			}
			set
			{
				this.fields[IWAREHOUSEID] = value;
			}
		}

		public int iPriceListNameID
		{
			get
			{
				return (int)this.fields[IPRICELISTNAMEID];
			}
			set
			{
				this.fields[IPRICELISTNAMEID] = value;
			}
		}

		public int iTaxTypeIDGrv
		{
			get
			{
				return (int)this.fields[ITAXTYPEIDGRV];
			}
			set
			{
				this.fields[ITAXTYPEIDGRV] = value;
			}
		}

		public double fTaxRateGrv
		{
			get
			{
				return (double)this.fields[FTAXRATEGRV];
			}
			set
			{
				this.fields[FTAXRATEGRV] = value;
			}
		}

		public double fTaxAmountGrv
		{
			get
			{
				return (double)this.fields[FTAXAMOUNTGRV];
			}
			set
			{
				this.fields[FTAXAMOUNTGRV] = value;
			}
		}

		public int iEmployeeID
		{
			get
			{
				return (int)this.fields[IEMPLOYEEID];
			}
			set
			{
				this.fields[IEMPLOYEEID] = value;
			}
		}

		public double fBudgetUnitPriceExcl
		{
			get
			{
				return (double)this.fields[FBUDGETUNITPRICEEXCL];
			}
			set
			{
				this.fields[FBUDGETUNITPRICEEXCL] = value;
			}
		}

		public double fBudgetUnitPriceIncl
		{
			get
			{
				return (double)this.fields[FBUDGETUNITPRICEINCL];
			}
			set
			{
				this.fields[FBUDGETUNITPRICEINCL] = value;
			}
		}

		public double fBudgetUnitCost
		{
			get
			{
				return (double)this.fields[FBUDGETUNITCOST];
			}
			set
			{
				this.fields[FBUDGETUNITCOST] = value;
			}
		}

		public double fBudgetLineTotalExcl
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALEXCL];
			}
			set
			{
				this.fields[FBUDGETLINETOTALEXCL] = value;
			}
		}

		public double fBudgetLineTotalIncl
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALINCL];
			}
			set
			{
				this.fields[FBUDGETLINETOTALINCL] = value;
			}
		}

		public double fBudgetLineTotalTaxAmountInv
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALTAXAMOUNTINV];
			}
			set
			{
				this.fields[FBUDGETLINETOTALTAXAMOUNTINV] = value;
			}
		}

		public double fBudgetLineTotalTaxAmountGrv
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALTAXAMOUNTGRV];
			}
			set
			{
				this.fields[FBUDGETLINETOTALTAXAMOUNTGRV] = value;
			}
		}

		public double fBudgetLineTotalCost
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALCOST];
			}
			set
			{
				this.fields[FBUDGETLINETOTALCOST] = value;
			}
		}

		public double fLineTotalExcl
		{
			get
			{
				return (double)this.fields[FLINETOTALEXCL];
			}
			set
			{
				this.fields[FLINETOTALEXCL] = value;
			}
		}

		public double fLineTotalIncl
		{
			get
			{
				return (double)this.fields[FLINETOTALINCL];
			}
			set
			{
				this.fields[FLINETOTALINCL] = value;
			}
		}

		public double fLineTotalTaxAmountInv
		{
			get
			{
				return (double)this.fields[FLINETOTALTAXAMOUNTINV];
			}
			set
			{
				this.fields[FLINETOTALTAXAMOUNTINV] = value;
			}
		}

		public double fLineTotalExclToInvoice
		{
			get
			{
				return (double)this.fields[FLINETOTALEXCLTOINVOICE];
			}
			set
			{
				this.fields[FLINETOTALEXCLTOINVOICE] = value;
			}
		}

		public double fLineTotalInclToInvoice
		{
			get
			{
				return (double)this.fields[FLINETOTALINCLTOINVOICE];
			}
			set
			{
				this.fields[FLINETOTALINCLTOINVOICE] = value;
			}
		}

		public double fLineTotalExclForeign
		{
			get
			{
				return (double)this.fields[FLINETOTALEXCLFOREIGN];
			}
			set
			{
				this.fields[FLINETOTALEXCLFOREIGN] = value;
			}
		}

		public double fLineTotalInclForeign
		{
			get
			{
				return (double)this.fields[FLINETOTALINCLFOREIGN];
			}
			set
			{
				this.fields[FLINETOTALINCLFOREIGN] = value;
			}
		}

		public double fLineTotalTaxAmountInvForeign
		{
			get
			{
				return (double)this.fields[FLINETOTALTAXAMOUNTINVFOREIGN];
			}
			set
			{
				this.fields[FLINETOTALTAXAMOUNTINVFOREIGN] = value;
			}
		}

		public double fLineTotalExclForeignToInvoice
		{
			get
			{
				return (double)this.fields[FLINETOTALEXCLFOREIGNTOINVOICE];
			}
			set
			{
				this.fields[FLINETOTALEXCLFOREIGNTOINVOICE] = value;
			}
		}

		public double fLineTotalInclForeignToInvoice
		{
			get
			{
				return (double)this.fields[FLINETOTALINCLFOREIGNTOINVOICE];
			}
			set
			{
				this.fields[FLINETOTALINCLFOREIGNTOINVOICE] = value;
			}
		}

		public double fLineTotalTaxAmountInvForeignToInvoice
		{
			get
			{
				return (double)this.fields[FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE];
			}
			set
			{
				this.fields[FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE] = value;
			}
		}

		public double fLineTotalTaxAmountInvToInvoice
		{
			get
			{
				return (double)this.fields[FLINETOTALTAXAMOUNTINVTOINVOICE];
			}
			set
			{
				this.fields[FLINETOTALTAXAMOUNTINVTOINVOICE] = value;
			}
		}

		public double fLineTotalExclInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALEXCLINVOICED];
			}
			set
			{
				this.fields[FLINETOTALEXCLINVOICED] = value;
			}
		}

		public double fLineTotalInclInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALINCLINVOICED];
			}
			set
			{
				this.fields[FLINETOTALINCLINVOICED] = value;
			}
		}

		public double fLineTotalTaxAmountInvInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALTAXAMOUNTINVINVOICED];
			}
			set
			{
				this.fields[FLINETOTALTAXAMOUNTINVINVOICED] = value;
			}
		}

		public double fLineTotalExclForeignInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALEXCLFOREIGNINVOICED];
			}
			set
			{
				this.fields[FLINETOTALEXCLFOREIGNINVOICED] = value;
			}
		}

		public double fLineTotalInclForeignInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALINCLFOREIGNINVOICED];
			}
			set
			{
				this.fields[FLINETOTALINCLFOREIGNINVOICED] = value;
			}
		}

		public double fLineTotalTaxAmountInvForeignInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALTAXAMOUNTINVFOREIGNINVOICED];
			}
			set
			{
				this.fields[FLINETOTALTAXAMOUNTINVFOREIGNINVOICED] = value;
			}
		}

		public double fLineTotalCost
		{
			get
			{
				return (double)this.fields[FLINETOTALCOST];
			}
			set
			{
				this.fields[FLINETOTALCOST] = value;
			}
		}

		public double fLineTotalCostInvoiced
		{
			get
			{
				return (double)this.fields[FLINETOTALCOSTINVOICED];
			}
			set
			{
				this.fields[FLINETOTALCOSTINVOICED] = value;
			}
		}

		/// <summary>
		/// Boolean flags unbox with (bool) and carry no extra rule.
		/// </summary>
		public bool bPosted
		{
			get
			{
				return (bool)this.fields[BPOSTED];
			}
			set
			{
				this.fields[BPOSTED] = value;
			}
		}

		public bool bInvoiced
		{
			get
			{
				return (bool)this.fields[BINVOICED];
			}
			set
			{
				this.fields[BINVOICED] = value;
			}
		}

		public int iJobNumID
		{
			get
			{
				return (int)this.fields[IJOBNUMID];
			}
			set
			{
				this.fields[IJOBNUMID] = value;
			}
		}

		/// <summary>
		/// Limited to 50 characters, with the same null-to-empty rule as cDescription.
		/// </summary>
		public string cinvNumber
		{
			get
			{
				return (string)this.fields[CINVNUMBER];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cinvNumber' in table '_btblJCTxLines' accepts a maximum character length of 50.");
				}
				this.fields[CINVNUMBER] = value;
			}
		}

		/// <summary>
		/// Same 50-character limit and null-to-empty rule as cinvNumber.
		/// </summary>
		public string cUserName
		{
			get
			{
				return (string)this.fields[CUSERNAME];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUserName' in table '_btblJCTxLines' accepts a maximum character length of 50.");
				}
				this.fields[CUSERNAME] = value;
			}
		}

		public int iJobStockGroupID
		{
			get
			{
				return (int)this.fields[IJOBSTOCKGROUPID];
			}
			set
			{
				this.fields[IJOBSTOCKGROUPID] = value;
			}
		}

		public int iSerialNumberGroupID
		{
			get
			{
				return (int)this.fields[ISERIALNUMBERGROUPID];
			}
			set
			{
				this.fields[ISERIALNUMBERGROUPID] = value;
			}
		}

		public int iSerialNumberInvoicedGroupID
		{
			get
			{
				return (int)this.fields[ISERIALNUMBERINVOICEDGROUPID];
			}
			set
			{
				this.fields[ISERIALNUMBERINVOICEDGROUPID] = value;
			}
		}

		public int iSerialNumberToInvoiceGroupID
		{
			get
			{
				return (int)this.fields[ISERIALNUMBERTOINVOICEGROUPID];
			}
			set
			{
				this.fields[ISERIALNUMBERTOINVOICEGROUPID] = value;
			}
		}

		/// <summary>
		/// cLineNotes allows up to 1024 characters. Longer text throws and leaves the previous
		/// value in place.
		/// </summary>
		public string cLineNotes
		{
			get
			{
				return (string)this.fields[CLINENOTES];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 1024)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_btblJCTxLines' accepts a maximum character length of 1024.");
				}
				this.fields[CLINENOTES] = value;
			}
		}

		/// <summary>
		/// Declared with 0L and read through Convert.ToInt64, so this ID is a long, unlike the int
		/// ID columns around it.
		/// </summary>
		public long iInvNumID
		{
			get
			{
				return System.Convert.ToInt64(this.fields[IINVNUMID]);
			}
			set
			{
				this.fields[IINVNUMID] = value;
			}
		}

		public bool bPicked
		{
			get
			{
				return (bool)this.fields[BPICKED];
			}
			set
			{
				this.fields[BPICKED] = value;
			}
		}

		public double fExchangeRate
		{
			get
			{
				return (double)this.fields[FEXCHANGERATE];
			}
			set
			{
				this.fields[FEXCHANGERATE] = value;
			}
		}

		public double fUnitPriceExclForeign
		{
			get
			{
				return (double)this.fields[FUNITPRICEEXCLFOREIGN];
			}
			set
			{
				this.fields[FUNITPRICEEXCLFOREIGN] = value;
			}
		}

		public double fUnitPriceInclForeign
		{
			get
			{
				return (double)this.fields[FUNITPRICEINCLFOREIGN];
			}
			set
			{
				this.fields[FUNITPRICEINCLFOREIGN] = value;
			}
		}

		public double fExchangeRateGrv
		{
			get
			{
				return (double)this.fields[FEXCHANGERATEGRV];
			}
			set
			{
				this.fields[FEXCHANGERATEGRV] = value;
			}
		}

		public double fTaxAmountGrvForeign
		{
			get
			{
				return (double)this.fields[FTAXAMOUNTGRVFOREIGN];
			}
			set
			{
				this.fields[FTAXAMOUNTGRVFOREIGN] = value;
			}
		}

		public double fBudgetUnitPriceExclForeign
		{
			get
			{
				return (double)this.fields[FBUDGETUNITPRICEEXCLFOREIGN];
			}
			set
			{
				this.fields[FBUDGETUNITPRICEEXCLFOREIGN] = value;
			}
		}

		public double fBudgetUnitPriceInclForeign
		{
			get
			{
				return (double)this.fields[FBUDGETUNITPRICEINCLFOREIGN];
			}
			set
			{
				this.fields[FBUDGETUNITPRICEINCLFOREIGN] = value;
			}
		}

		public double fBudgetLineTotalExclForeign
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALEXCLFOREIGN];
			}
			set
			{
				this.fields[FBUDGETLINETOTALEXCLFOREIGN] = value;
			}
		}

		public double fBudgetLineTotalInclForeign
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALINCLFOREIGN];
			}
			set
			{
				this.fields[FBUDGETLINETOTALINCLFOREIGN] = value;
			}
		}

		public double fBudgetLineTotalTaxAmountInvForeign
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALTAXAMOUNTINVFOREIGN];
			}
			set
			{
				this.fields[FBUDGETLINETOTALTAXAMOUNTINVFOREIGN] = value;
			}
		}

		public double fBudgetLineTotalTaxAmountGrvForeign
		{
			get
			{
				return (double)this.fields[FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN];
			}
			set
			{
				this.fields[FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN] = value;
			}
		}

		public int iGrvCurrencyID
		{
			get
			{
				return (int)this.fields[IGRVCURRENCYID];
			}
			set
			{
				this.fields[IGRVCURRENCYID] = value;
			}
		}

		public int iLineRepID
		{
			get
			{
				return (int)this.fields[ILINEREPID];
			}
			set
			{
				this.fields[ILINEREPID] = value;
			}
		}

		public int iLineProjectID
		{
			get
			{
				return (int)this.fields[ILINEPROJECTID];
			}
			set
			{
				this.fields[ILINEPROJECTID] = value;
			}
		}

		public bool bChargeCom
		{
			get
			{
				return (bool)this.fields[BCHARGECOM];
			}
			set
			{
				this.fields[BCHARGECOM] = value;
			}
		}

		public int iMFPID
		{
			get
			{
				return (int)this.fields[IMFPID];
			}
			set
			{
				this.fields[IMFPID] = value;
			}
		}

		public int iLotID
		{
			get
			{
				return (int)this.fields[ILOTID];
			}
			set
			{
				this.fields[ILOTID] = value;
			}
		}

		/// <summary>
		/// Same 50-character limit and null-to-empty rule as the other short text columns.
		/// </summary>
		public string cReference
		{
			get
			{
				return (string)this.fields[CREFERENCE];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblJCTxLines' accepts a maximum character length of 50.");
				}
				this.fields[CREFERENCE] = value;
			}
		}

		public int iInvSettlementTermsID
		{
			get
			{
				return (int)this.fields[IINVSETTLEMENTTERMSID];
			}
			set
			{
				this.fields[IINVSETTLEMENTTERMSID] = value;
			}
		}

		public int iAPSettlementTermsID
		{
			get
			{
				return (int)this.fields[IAPSETTLEMENTTERMSID];
			}
			set
			{
				this.fields[IAPSETTLEMENTTERMSID] = value;
			}
		}

		public int iEUNoTCID
		{
			get
			{
				return (int)this.fields[IEUNOTCID];
			}
			set
			{
				this.fields[IEUNOTCID] = value;
			}
		}

		public int iLineID
		{
			get
			{
				return (int)this.fields[ILINEID];
			}
			set
			{
				this.fields[ILINEID] = value;
			}
		}

		/// <summary>
		/// This branch column is the one named in branchIDFieldName by the constructor, and unlike
		/// the other prefixed audit columns it has a setter.
		/// </summary>
		public int _btblJCTxLines_iBranchID
		{
			get
			{
				return (int)this.fields[_BTBLJCTXLINES_IBRANCHID];
			}
			set
			{
				this.fields[_BTBLJCTXLINES_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// The created and modified dates have no setter. Like the other dates, they read DBNull as
		/// Defaults.NullDate.
		/// </summary>
		public System.DateTime _btblJCTxLines_dCreatedDate
		{
			get
			{
				if (this.fields[_BTBLJCTXLINES_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (System.DateTime)this.fields[_BTBLJCTXLINES_DCREATEDDATE];
			}
		}

		public System.DateTime _btblJCTxLines_dModifiedDate
		{
			get
			{
				if (this.fields[_BTBLJCTXLINES_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (System.DateTime)this.fields[_BTBLJCTXLINES_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent IDs are also read-only through this class.
		/// </summary>
		public int _btblJCTxLines_iCreatedBranchID
		{
			get
			{
				return (int)this.fields[_BTBLJCTXLINES_ICREATEDBRANCHID];
			}
		}

		public int _btblJCTxLines_iModifiedBranchID
		{
			get
			{
				return (int)this.fields[_BTBLJCTXLINES_IMODIFIEDBRANCHID];
			}
		}

		public int _btblJCTxLines_iCreatedAgentID
		{
			get
			{
				return (int)this.fields[_BTBLJCTXLINES_ICREATEDAGENTID];
			}
		}

		public int _btblJCTxLines_iModifiedAgentID
		{
			get
			{
				return (int)this.fields[_BTBLJCTXLINES_IMODIFIEDAGENTID];
			}
		}

		public double fTransWIPAvailable
		{
			get
			{
				return (double)this.fields[FTRANSWIPAVAILABLE];
			}
			set
			{
				this.fields[FTRANSWIPAVAILABLE] = value;
			}
		}

		public int iStockBinLocationID
		{
			get
			{
				return (int)this.fields[ISTOCKBINLOCATIONID];
			}
			set
			{
				this.fields[ISTOCKBINLOCATIONID] = value;
			}
		}

		public int iAttributeGroupID
		{
			get
			{
				return (int)this.fields[IATTRIBUTEGROUPID];
			}
			set
			{
				this.fields[IATTRIBUTEGROUPID] = value;
			}
		}

		/// <summary>
		/// Returns the stored object as it is, which may be null. No type is enforced on get or
		/// set.
		/// </summary>
		public object xAttribute
		{
			get
			{
				return this.fields[XATTRIBUTE];
			}
			set
			{
				this.fields[XATTRIBUTE] = value;
			}
		}

		public double fTransQtyLastInvoiced
		{
			get
			{
				return (double)this.fields[FTRANSQTYLASTINVOICED];
			}
			set
			{
				this.fields[FTRANSQTYLASTINVOICED] = value;
			}
		}

		public bool bFiscalInvoiced
		{
			get
			{
				return (bool)this.fields[BFISCALINVOICED];
			}
			set
			{
				this.fields[BFISCALINVOICED] = value;
			}
		}

		public double fRecommendedRetailPrice
		{
			get
			{
				return (double)this.fields[FRECOMMENDEDRETAILPRICE];
			}
			set
			{
				this.fields[FRECOMMENDEDRETAILPRICE] = value;
			}
		}

		#endregion

		#region Constants

		/// <summary>
		/// Each constant is a column name used as the key into the field collections. Insert,
		/// Update and Delete put the field names straight into the SQL, so each value must match
		/// the table's column spelling exactly.
		/// </summary>
		public const string TABLENAME = "_btblJCTxLines";
		public const string IDJCTXLINES = "idJCTxLines";
		public const string IJCMASTERID = "iJCMasterID";
		public const string IJOBTXTPID = "iJobTxTpID";
		public const string ISOURCE = "iSource";
		public const string ISTOCKID = "iStockID";
		public const string ISUPPLIERID = "iSupplierID";
		public const string ILEDGERID = "iLedgerID";
		public const string CDESCRIPTION = "cDescription";
		public const string ISTATUS = "iStatus";
		public const string IDURATION = "iDuration";
		public const string DSTARTDATE = "dStartDate";
		public const string DENDDATE = "dEndDate";
		public const string FMAINDISCOUNT = "fMainDiscount";
		public const string FUNITPRICEEXCL = "fUnitPriceExcl";
		public const string FUNITPRICEINCL = "fUnitPriceIncl";
		public const string FUNITCOST = "fUnitCost";
		public const string FLINEDISCOUNT = "fLineDiscount";
		public const string ITAXTYPEIDINV = "iTaxTypeIDInv";
		public const string FTAXRATEINV = "fTaxRateInv";
        public const string FTRANSQTY = "fTransQty";
        public const string FTRANSQTYTOINVOICE = "fTransQtyToInvoice";
        public const string FTRANSQTYINVOICED = "fTransQtyInvoiced";
		public const string FTRANSQTYAVAILABLE = "fTransQtyAvailable";
		public const string FTRANSQTYADJUSTED = "fTransQtyAdjusted";
		public const string IUNITSOFMEASURESTOCKINGID = "iUnitsOfMeasureStockingID";
		public const string IUNITSOFMEASURECATEGORYID = "iUnitsOfMeasureCategoryID";
		public const string IUNITSOFMEASUREID = "iUnitsOfMeasureID";
		public const string IWAREHOUSEID = "iWarehouseID";
		public const string IPRICELISTNAMEID = "iPriceListNameID";
		public const string ITAXTYPEIDGRV = "iTaxTypeIDGrv";
		public const string FTAXRATEGRV = "fTaxRateGrv";
		public const string FTAXAMOUNTGRV = "fTaxAmountGrv";
		public const string IEMPLOYEEID = "iEmployeeID";
		public const string FBUDGETUNITPRICEEXCL = "fBudgetUnitPriceExcl";
		public const string FBUDGETUNITPRICEINCL = "fBudgetUnitPriceIncl";
		public const string FBUDGETUNITCOST = "fBudgetUnitCost";
		public const string FBUDGETLINETOTALEXCL = "fBudgetLineTotalExcl";
		public const string FBUDGETLINETOTALINCL = "fBudgetLineTotalIncl";
		public const string FBUDGETLINETOTALTAXAMOUNTINV = "fBudgetLineTotalTaxAmountInv";
		public const string FBUDGETLINETOTALTAXAMOUNTGRV = "fBudgetLineTotalTaxAmountGrv";
		public const string FBUDGETLINETOTALCOST = "fBudgetLineTotalCost";
		public const string FLINETOTALEXCL = "fLineTotalExcl";
		public const string FLINETOTALINCL = "fLineTotalIncl";
		public const string FLINETOTALTAXAMOUNTINV = "fLineTotalTaxAmountInv";
		public const string FLINETOTALEXCLTOINVOICE = "fLineTotalExclToInvoice";
		public const string FLINETOTALINCLTOINVOICE = "fLineTotalInclToInvoice";
		public const string FLINETOTALEXCLFOREIGN = "fLineTotalExclForeign";
		public const string FLINETOTALINCLFOREIGN = "fLineTotalInclForeign";
		public const string FLINETOTALTAXAMOUNTINVFOREIGN = "fLineTotalTaxAmountInvForeign";
		public const string FLINETOTALEXCLFOREIGNTOINVOICE = "fLineTotalExclForeignToInvoice";
		public const string FLINETOTALINCLFOREIGNTOINVOICE = "fLineTotalInclForeignToInvoice";
		public const string FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE = "fLineTotalTaxAmountInvForeignToInvoice";
		public const string FLINETOTALTAXAMOUNTINVTOINVOICE = "fLineTotalTaxAmountInvToInvoice";
		public const string FLINETOTALEXCLINVOICED = "fLineTotalExclInvoiced";
		public const string FLINETOTALINCLINVOICED = "fLineTotalInclInvoiced";
		public const string FLINETOTALTAXAMOUNTINVINVOICED = "fLineTotalTaxAmountInvInvoiced";
		public const string FLINETOTALEXCLFOREIGNINVOICED = "fLineTotalExclForeignInvoiced";
		public const string FLINETOTALINCLFOREIGNINVOICED = "fLineTotalInclForeignInvoiced";
		public const string FLINETOTALTAXAMOUNTINVFOREIGNINVOICED = "fLineTotalTaxAmountInvForeignInvoiced";
		public const string FLINETOTALCOST = "fLineTotalCost";
		public const string FLINETOTALCOSTINVOICED = "fLineTotalCostInvoiced";
		public const string BPOSTED = "bPosted";
		public const string BINVOICED = "bInvoiced";
		public const string IJOBNUMID = "iJobNumID";
		/// <summary>
		/// The lower-case spelling is kept as the column name. Changing it would change the SQL
		/// column and parameter names as well.
		/// </summary>
		public const string CINVNUMBER = "cinvNumber";
		public const string CUSERNAME = "cUserName";
		public const string IJOBSTOCKGROUPID = "iJobStockGroupID";
		public const string ISERIALNUMBERGROUPID = "iSerialNumberGroupID";
		public const string ISERIALNUMBERINVOICEDGROUPID = "iSerialNumberInvoicedGroupID";
		public const string ISERIALNUMBERTOINVOICEGROUPID = "iSerialNumberToInvoiceGroupID";
		public const string CLINENOTES = "cLineNotes";
		public const string IINVNUMID = "iInvNumID";
		public const string BPICKED = "bPicked";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FUNITPRICEEXCLFOREIGN = "fUnitPriceExclForeign";
		public const string FUNITPRICEINCLFOREIGN = "fUnitPriceInclForeign";
		public const string FEXCHANGERATEGRV = "fExchangeRateGrv";
		public const string FTAXAMOUNTGRVFOREIGN = "fTaxAmountGrvForeign";
		public const string FBUDGETUNITPRICEEXCLFOREIGN = "fBudgetUnitPriceExclForeign";
		public const string FBUDGETUNITPRICEINCLFOREIGN = "fBudgetUnitPriceInclForeign";
		public const string FBUDGETLINETOTALEXCLFOREIGN = "fBudgetLineTotalExclForeign";
		public const string FBUDGETLINETOTALINCLFOREIGN = "fBudgetLineTotalInclForeign";
		public const string FBUDGETLINETOTALTAXAMOUNTINVFOREIGN = "fBudgetLineTotalTaxAmountInvForeign";
		public const string FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN = "fBudgetLineTotalTaxAmountGrvForeign";
		public const string IGRVCURRENCYID = "iGrvCurrencyID";
		public const string ILINEREPID = "iLineRepID";
		public const string ILINEPROJECTID = "iLineProjectID";
		public const string BCHARGECOM = "bChargeCom";
		public const string IMFPID = "iMFPID";
		public const string ILOTID = "iLotID";
		public const string CREFERENCE = "cReference";
		public const string IINVSETTLEMENTTERMSID = "iInvSettlementTermsID";
		public const string IAPSETTLEMENTTERMSID = "iAPSettlementTermsID";
		public const string IEUNOTCID = "iEUNoTCID";
		public const string ILINEID = "iLineID";
		/// <summary>
		/// These audit column names carry the table name as a prefix, and the matching properties
		/// use the same prefixed names.
		/// </summary>
		public const string _BTBLJCTXLINES_IBRANCHID = "_btblJCTxLines_iBranchID";
		public const string _BTBLJCTXLINES_DCREATEDDATE = "_btblJCTxLines_dCreatedDate";
		public const string _BTBLJCTXLINES_DMODIFIEDDATE = "_btblJCTxLines_dModifiedDate";
		public const string _BTBLJCTXLINES_ICREATEDBRANCHID = "_btblJCTxLines_iCreatedBranchID";
		public const string _BTBLJCTXLINES_IMODIFIEDBRANCHID = "_btblJCTxLines_iModifiedBranchID";
		public const string _BTBLJCTXLINES_ICREATEDAGENTID = "_btblJCTxLines_iCreatedAgentID";
		public const string _BTBLJCTXLINES_IMODIFIEDAGENTID = "_btblJCTxLines_iModifiedAgentID";
		public const string FTRANSWIPAVAILABLE = "fTransWIPAvailable";
		public const string ISTOCKBINLOCATIONID = "iStockBinLocationID";
		public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
		public const string XATTRIBUTE = "xAttribute";
		public const string FTRANSQTYLASTINVOICED = "fTransQtyLastInvoiced";
		public const string BFISCALINVOICED = "bFiscalInvoiced";
		public const string FRECOMMENDEDRETAILPRICE = "fRecommendedRetailPrice";
		#endregion

		#region Clone

		/// <summary>
		/// Produces a separate copy. MemberwiseClone copies references, so without a cloned
		/// fieldManager the copy and the original would share one FieldCollectionManager, and
		/// changes made through either would show in both.
		/// </summary>
		public override object Clone()
		{
			DBJCTxLines bo = this.MemberwiseClone() as DBJCTxLines;
			// The cast is needed because Clone on the manager returns object.
			bo.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called only after the cloned manager is assigned, so it runs
			// against the copy's own manager.
			bo.mapFieldManager();
			return bo;
		}

		#endregion

	}

}
