// THIS FILE HAS BEEN AUTOMATICALLY GENERATED.
namespace SyreTra.Internal.Database {
	using System;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Text;
	using System.Data.SqlClient;

	/// <summary>
	/// Represents a record from the [_etblPriceListPrices] table.
	/// <para>
	/// Table Description: Contains the product prices which make up a complete price list.  This is a live list of prices, not the price list itself.  There has to be an entry in the price list also, with the <para/> 
  /// correct timestamp, for the price list to operate.<para/> 
  /// <para/> 
  /// Please refer to the Evolution Business User Manual for a full understanding of how a price list operates.
	/// </para></summary>
	internal class DBPriceListPrices : RecordWrapperBase, ICacheable {
		// Constants
		public const string TABLENAME = "_etblPriceListPrices";

		/// <summary>Name of the '<c>IDPriceListPrices</c>' field of the underlying table.</summary>
		public const string IDPRICELISTPRICES = "IDPriceListPrices";
		/// <summary>Name of the '<c>iPriceListNameID</c>' field of the underlying table.</summary>
		public const string IPRICELISTNAMEID = "iPriceListNameID";
		/// <summary>Name of the '<c>iStockID</c>' field of the underlying table.</summary>
		public const string ISTOCKID = "iStockID";
		/// <summary>Name of the '<c>iWarehouseID</c>' field of the underlying table.</summary>
		public const string IWAREHOUSEID = "iWarehouseID";
		/// <summary>Name of the '<c>bUseMarkup</c>' field of the underlying table.</summary>
		public const string BUSEMARKUP = "bUseMarkup";
		/// <summary>Name of the '<c>iMarkupOnCost</c>' field of the underlying table.</summary>
		public const string IMARKUPONCOST = "iMarkupOnCost";
		/// <summary>Name of the '<c>fMarkupRate</c>' field of the underlying table.</summary>
		public const string FMARKUPRATE = "fMarkupRate";
		/// <summary>Name of the '<c>fExclPrice</c>' field of the underlying table.</summary>
		public const string FEXCLPRICE = "fExclPrice";
		/// <summary>Name of the '<c>fInclPrice</c>' field of the underlying table.</summary>
		public const string FINCLPRICE = "fInclPrice";
		/// <summary>Name of the '<c>dPLPricesTimeStamp</c>' field of the underlying table.</summary>
		public const string DPLPRICESTIMESTAMP = "dPLPricesTimeStamp";
		/// <summary>Name of the '<c>iUOMID</c>' field of the underlying table.</summary>
		public const string IUOMID = "iUOMID";
		/// <summary>Name of the '<c>xAttribute</c>' field of the underlying table.</summary>
		public const string XATTRIBUTE = "xAttribute";
		/// <summary>Name of the '<c>_etblPriceListPrices_iBranchID</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_IBRANCHID = "_etblPriceListPrices_iBranchID";
		/// <summary>Name of the '<c>_etblPriceListPrices_dCreatedDate</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_DCREATEDDATE = "_etblPriceListPrices_dCreatedDate";
		/// <summary>Name of the '<c>_etblPriceListPrices_dModifiedDate</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_DMODIFIEDDATE = "_etblPriceListPrices_dModifiedDate";
		/// <summary>Name of the '<c>_etblPriceListPrices_iCreatedBranchID</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_ICREATEDBRANCHID = "_etblPriceListPrices_iCreatedBranchID";
		/// <summary>Name of the '<c>_etblPriceListPrices_iModifiedBranchID</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_IMODIFIEDBRANCHID = "_etblPriceListPrices_iModifiedBranchID";
		/// <summary>Name of the '<c>_etblPriceListPrices_iCreatedAgentID</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_ICREATEDAGENTID = "_etblPriceListPrices_iCreatedAgentID";
		/// <summary>Name of the '<c>_etblPriceListPrices_iModifiedAgentID</c>' field of the underlying table.</summary>
		public const string _ETBLPRICELISTPRICES_IMODIFIEDAGENTID = "_etblPriceListPrices_iModifiedAgentID";

		#region Constructors
		/// <summary>
		/// Creates a new record.
		/// </summary>
		public DBPriceListPrices() {
			// Every column is declared with a default whose boxed type matches the cast in its
			// property getter, so a new record can be read before anything is set. The getters
			// unbox, and unboxing needs the exact type: a column declared as 0L and read with
			// (int) would throw InvalidCastException. Integer columns therefore get the int
			// literal 0, the bigint key gets 0L, floating columns get the double 0.0, the flag
			// gets false, and the dates get Defaults.NullDate.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PriceListPrices");
			// Preset fields...
			fieldManager.Declare(IDPRICELISTPRICES, 0L);
			// This is the int literal 0, not 0L, because the iPriceListNameID getter unboxes with
			// (int). The other int columns below follow the same rule.
			fieldManager.Declare(IPRICELISTNAMEID, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(IWAREHOUSEID, 0);
			// The getter unboxes with (bool), so the default must be a boxed bool. The setter also
			// stores a bool, which AddWithValue in Insert and Update sends typed as bit.
			fieldManager.Declare(BUSEMARKUP, false);
			fieldManager.Declare(IMARKUPONCOST, 0);
			// 0.0 is a double; a plain 0 would box an int and make the (double) casts in the
			// fMarkupRate, fExclPrice and fInclPrice getters throw.
			fieldManager.Declare(FMARKUPRATE, 0.0);
			fieldManager.Declare(FEXCLPRICE, 0.0);
			fieldManager.Declare(FINCLPRICE, 0.0);
			// An unset date keeps Defaults.NullDate. Insert and Update compare each DateTime field
			// against that value and send DBNull instead, so a timestamp that was never assigned
			// is written as SQL NULL.
			fieldManager.Declare(DPLPRICESTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IUOMID, 0);
			// xAttribute is the only column declared with null, and its property returns object
			// without a cast, so nothing here fails on the null default.
			fieldManager.Declare(XATTRIBUTE, null);
			// The branch and audit columns start at 0 or Defaults.NullDate. Only
			// _etblPriceListPrices_iBranchID has a setter; the created and modified date, branch
			// and agent properties are get-only.
			fieldManager.Declare(_ETBLPRICELISTPRICES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTPRICES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTPRICES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_IMODIFIEDAGENTID, 0);

			// Adjust persistence...
			fieldManager.Declare(IDPRICELISTPRICES, 0L, true);

			// Setup core info
			tableName = TABLENAME;
			// Together with tableName, this hands the base class this table's name and the name of
			// its branch column.
			branchIDFieldName = _ETBLPRICELISTPRICES_IBRANCHID;

		}

		/// <summary>
		/// Retrieves a single [DBPriceListPrices] record using a primary key value.
		/// </summary>
		/// <param name="iDPriceListPrices">Primary Key to search on</param>
		public static DBPriceListPrices GetRecord(long iDPriceListPrices) {
			// GetRecord is the entry point for loading one row by key. It builds a defaulted
			// record and then fills it through Get(long).
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PriceListPrices from PK");
			// 0 is the value the constructor gives the key, so a key of 0 is refused before any
			// query is sent.
			if (iDPriceListPrices == 0L) throw new EvolutionDatabaseException("Cannot instantiate PriceListPrices with iDPriceListPrices == 0");
			// If no row has the key, Get throws, so a caller never receives a record that still
			// holds only constructor defaults.
			DBPriceListPrices record = new DBPriceListPrices();
			// Get(long) turns the key into a where clause and passes it to Get(string), which runs
			// the query and calls readFields.
			record.Get(iDPriceListPrices);
			return record;
		}

		/// <summary>
		/// Retrieves a single [_etblPriceListPrices] record using a primary key value.
		/// </summary>
		/// <param name="iDPriceListPrices">Primary Key to search on</param>
		public override void Get(long iDPriceListPrices) {
			// The key is formatted straight into the predicate text rather than sent as a
			// parameter. Get(string) then appends that text after "where".
			string criteria = null;

			// For key 42 the criteria is "IDPriceListPrices = 42" padded with line breaks and
			// tabs. Get(string) trims that padding only when it puts the criteria into its
			// not-found message.
			criteria = string.Format("\r\n\t\t\t\tIDPriceListPrices = {0} \r\n\t\t\t", iDPriceListPrices);

			// Call standard Get...
			Get(criteria);
		}

		/// <summary>
		/// Retrieves [_etblPriceListPrices] records using custom criteria.
		/// </summary>
		/// <param name="criteria">Criteria to search on</param>
		public override void Get(string criteria) {
			// Get(string) appends the caller's text after "where", so criteria must be a complete
			// SQL predicate over this table's columns. "top 1" together with
			// CommandBehavior.SingleRow loads only the first match; with several matches and no
			// order by, which row that is depends on the server.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblPriceListPrices");
			// All the methods except Update take the shared static connection from
			// RecordWrapperBase.dbConn, so every record of this type uses one connection.
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_etblPriceListPrices] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty criteria is rejected here, before the connection is checked or opened, because
			// "where " followed by nothing would not parse.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblPriceListPrices record without criteria");

			dbCommand.CommandText += criteria;

			// The SqlCommand above was built with whatever connection exists, which may be null;
			// this check stops execution before a null connection is used.
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblPriceListPrices) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only if it is closed, and it is left open afterwards for
			// later calls.
			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();
			// When a transaction is active on the connection, ADO.NET requires each command to
			// carry it, or execution throws InvalidOperationException. Enlisting the command also
			// lets this read see uncommitted changes from the same transaction.
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			// Read record...
			SqlDataReader reader = dbCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// When no row matches, the reader is closed before throwing. Without MARS a connection
			// allows only one open data reader, so a reader left open would block the shared
			// connection's next command.
			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("PriceListPrices record with '{0}' was not found.", criteria.Trim());
			}
			else {
				// The try/finally closes the reader even if readFields throws, for example on a
				// cast it cannot make, so the shared connection is never left with an open reader.
				try {
					// Read moves onto the single row, which is known to exist because HasRows was
					// true.
					reader.Read();
					readFields(reader);
				}
				finally {
					reader.Close();			
			}
			}
		}
		#endregion // Constructors
		#region Data Access
		#region GetID
		/// <summary>
		/// Gets the first primary key (IDPriceListPrices) from [_etblPriceListPrices] 
		/// where custom critiera is satisfied.
		/// </summary>
		/// <param name="criteria">Criteria to match against</param>
		/// <returns>
		/// Returns the primary key of the row found, or -1 if no rows found.
		/// <para/> 
		/// Remember to look for the -1 value, as this function does not throw an exception if no
		/// rows were found.
		/// </returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string criteria) {
			// With empty joins and order, this runs "select top 1 IDPriceListPrices from
			// [_etblPriceListPrices] core where criteria". If criteria is empty, no where clause
			// is added and the first key the server returns is used.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the first primary key (IDPriceListPrices) from [_etblPriceListPrices] 
		/// where custom critiera is satisfied, along with a custom "order by" and table joins.
		/// </summary>
		/// <param name="joins">Specify table joins (can be <b>null</b> or <b>String.Empty</b>)</param>
		/// <param name="filters">Specify filters</param>
		/// <param name="order">Specify an order</param>
		/// <returns>
		/// Returns the primary key of the row found, or -1 if no rows found.
		/// <para/> 
		/// Remember to look for the -1 value, as this function does not throw an exception if no
		/// rows were found.
		/// </returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order) {
			// Unlike Get, this method returns a sentinel instead of throwing when nothing matches,
			// and it lets filters and order refer to joined tables.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblPriceListPrices");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The alias "core" lets joins and filters name this table. joins is concatenated as it
			// is, so it must bring its own keywords, such as "inner join ... on ...". A null joins
			// becomes empty through string concatenation, but filters and order are read through
			// .Length, so they must not be null.
			SqlCommand dbCommand = new SqlCommand("select top 1 IDPriceListPrices from [_etblPriceListPrices] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The null check comes after the command is built; building a SqlCommand with a null
			// connection does not fail.
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object retVal = null;

			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns the first column of the first row, or null when the query
			// yields no rows.
			retVal = dbCommand.ExecuteScalar();

			// No row is reported as -1 rather than as 0, because 0 is the default key of an
			// unsaved record.
			if (retVal == null) {
				return -1L;
			}
			else {
				// Convert.ToInt64 is used because the scalar comes back boxed from the bigint
				// column. For example, a matching row with key 42 returns 42.
				return Convert.ToInt64(retVal);
			}
		}
		#endregion

		#region List
		/// <summary>
		/// Returns a <see cref="DataTable">DataTable</see> of [_etblPriceListPrices] records using custom criteria with table joins.
		/// </summary>
		/// <param name="joins">Table joins to perform</param>
		/// <param name="filters">Specify filters</param>
		/// <returns>Returns a <see cref="DataTable">DataTable</see> of [_etblPriceListPrices] records</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			// With no order by, the rows come back in whatever order the server returns them.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a <see cref="DataTable">DataTable</see> of [_etblPriceListPrices] records using custom criteria with table joins and custom order by.
		/// </summary>
		/// <param name="joins">Specify table joins (can be <b>null</b> or <b>String.Empty</b>)</param>
		/// <param name="filters">Specify filters</param>
		/// <param name="order">Specify an order</param>
		/// <returns>Returns a <see cref="DataTable">DataTable</see> of [_etblPriceListPrices] records</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			// The joins, filters and order rules are the same as in GetID. Because the query is
			// "select *", joined tables' columns are added to the DataTable as well.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblPriceListPrices");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("select * from [_etblPriceListPrices] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// There is no explicit open here: SqlDataAdapter.Fill opens a closed connection itself
			// and closes it again afterwards, leaving its state as it found it.
			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable list = new DataTable();

			dbAdapter.SelectCommand = dbCommand;

			// The transaction is attached for the same reason as in Get: a command on a connection
			// with an active transaction must carry it.
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill loads every matching row into memory at once; an empty result gives a DataTable
			// with columns and no rows.
			dbAdapter.Fill(list);
			return list;
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts the current record and stores the newly inserted primary key value.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert() {
			// Insert writes every field in writableFields, not only the changed ones, and then
			// stores the identity value that SQL Server generates.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblPriceListPrices");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			StringBuilder sb = new StringBuilder();
			// Both loops below walk writableFields.FieldNames in the same order, so the nth column
			// lines up with the nth @parameter.
			sb.Append("insert into [_etblPriceListPrices] (\n");

			bool first = true;
			// The first name gets a leading "\t " and every later name gets "\t,", so no trailing
			// comma is left. Fields A and B give "(\n\t A\n\t,B\n)".
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(fieldName + "\n");
				first = false;
			}

			sb.Append(")\nvalues (\n");

			first = true;
			// The values list mirrors the column list, with "@" in front of each name. Fields A
			// and B give "values (\n\t @A\n\t,@B\n)".
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) sb.Append("\t @");
				else sb.Append("\t,@");
				sb.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity() returns the identity created by this insert in the current scope,
			// so identities generated by triggers on other tables do not leak in.
			sb.Append(")\nselect scope_identity() ");

			dbCommand.CommandText = sb.ToString();

			// Add parameters...
			foreach (string fieldName in writableFields.FieldNames) {
				// A date field still holding Defaults.NullDate is sent as DBNull, so an unset date
				// is stored as NULL. All other values go through AddWithValue, which infers the
				// SQL type from the CLR type.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The statement and its parameters are built before the connection is checked, so
			// building never touches the database.
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblPriceListPrices) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();
			// The transaction is attached before execution, as the active transaction on the
			// connection requires, so the insert commits or rolls back with it.
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, hence Convert.ToInt64. The new key is
			// written into rawFields rather than through the IDPriceListPrices setter.
			rawFields[IDPRICELISTPRICES] = Convert.ToInt64(dbCommand.ExecuteScalar());
		}
		#endregion

		#region Update
		/// <summary>
		/// Updates the current record.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update() {
			// Update sends only the fields listed in modifiedFields, so columns this record did
			// not change are left as they are in the row.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblPriceListPrices");
			// With no modified fields, Update returns without touching the database and without
			// throwing.
			if (modifiedFields.Count == 0) {
				// Nothing to save.
				return;
			}
			// This method takes DatabaseContext.DBConnection, while Get, Insert and Delete read
			// RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_etblPriceListPrices] set\n");

			bool first = true;
			// After changing only fExclPrice, the statement is "update [_etblPriceListPrices]
			// set\n\t fExclPrice = @fExclPrice\nwhere IDPriceListPrices = @IDPriceListPrices\n".
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append("IDPriceListPrices = @IDPriceListPrices\n");

			dbCommand.CommandText = sb.ToString();

			// Add parameters...
			foreach (string fieldName in modifiedFields.FieldNames) {
				// Dates are handled as in Insert: Defaults.NullDate is sent as DBNull, so a
				// modified date can be cleared back to NULL by setting it to that value.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The row is matched by the key value currently held in fields.
			dbCommand.Parameters.AddWithValue("@IDPriceListPrices", fields[IDPRICELISTPRICES]);

			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command is passed to
			// Defaults.AddCommandToStream and not executed, so the row-count check is skipped. The
			// connection has still been opened by then.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else {
				// Zero affected rows means no row has this key. The method throws so that a caller
				// never takes the save as done.
				if (dbCommand.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes the current record.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete() {
			// The where clause is built from every field in readOnlyFields. In the constructor
			// only the key is re-declared with true, and the IDPriceListPrices property reads and
			// writes through readOnlyFields.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPriceListPrices");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [_etblPriceListPrices] where ");

			bool first = true;
			// Conditions are joined with "and". If readOnlyFields holds only IDPriceListPrices,
			// the statement is "delete from [_etblPriceListPrices] where IDPriceListPrices =
			// @IDPriceListPrices\n".
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!first) sb.Append("\n\t and ");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			dbCommand.CommandText = sb.ToString();

			// Add parameters...
			foreach (string fieldName in readOnlyFields.FieldNames) {
				// Values are passed as they are, with no Defaults.NullDate-to-DBNull substitution
				// as in Insert and Update.
				dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream output mode records the command and does not execute it, so no
			// row is removed and no count is checked.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else {
				// Zero deleted rows means no row matched the read-only field values, and the
				// method throws.
				if (dbCommand.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes the record with the given primary key.
		/// </summary>
		/// <param name="iDPriceListPrices">Primary Key to delete on</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(long iDPriceListPrices) {
			// This static overload deletes by key alone, without loading the record first.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPriceListPrices");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// The key goes in as the parameter @IDPriceListPrices, not as formatted text as in
			// Get(long).
			dbCommand.CommandText = "delete from [_etblPriceListPrices] \r\n" +
				"\t\t\t\twhere IDPriceListPrices = @IDPriceListPrices ";

			// Unlike GetRecord, a key of 0 is not rejected here; it reaches the database and,
			// matching no row, ends in the exception below.
			dbCommand.Parameters.AddWithValue("@IDPriceListPrices", iDPriceListPrices);

			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// In stream output mode the delete is only recorded, as in the instance Delete.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else {
				// Zero affected rows makes the method throw, so deleting a key that does not exist
				// is an error, not a silent no-op.
				if (dbCommand.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
	#endregion
	#endregion
	#region Properties
	#region IDPriceListPrices

	/// <summary>
	/// Gets or sets the value of the '<c>IDPriceListPrices</c>' field of the underlying record.
	/// The field is defined as '<b>bigint</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[IDPriceListPrices]</c>.
	/// <para>
	/// Note: This field is <i>read-only</i> and cannot be altered.
	/// </para>
	/// </summary>
	/// <remarks>
	/// Primary key and identity field. (18,0)
	/// </remarks>
	public long IDPriceListPrices {
		get {
			// The key is read with Convert.ToInt64 rather than an unboxing cast, so any numeric
			// boxed type held in readOnlyFields converts without an InvalidCastException.
			return Convert.ToInt64(readOnlyFields[IDPRICELISTPRICES]);
		}
		// The setter writes into readOnlyFields, the same collection that the instance Delete
		// turns into its where clause.
		set { readOnlyFields[IDPRICELISTPRICES] = value; }
	}
	#endregion
	#region iPriceListNameID

	/// <summary>
	/// Gets or sets the value of the '<c>iPriceListNameID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[iPriceListNameID]</c>.
	/// </summary>
	/// <remarks>
	/// Foreign key replationship to [_etblPriceListName].[iPriceListNameID]
	/// </remarks>
	public int iPriceListNameID {
		get {
			// The getter unboxes with (int), so the stored object must be exactly a boxed int; a
			// long or DBNull in this field would throw InvalidCastException. The same holds for
			// every int getter below.
			return (int)fields[IPRICELISTNAMEID];
		}
		// The setter stores the int as it is.
		set { fields[IPRICELISTNAMEID] = value; }
	}
	#endregion
	#region iStockID

	/// <summary>
	/// Gets or sets the value of the '<c>iStockID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[iStockID]</c>.
	/// </summary>
	/// <remarks>
	/// Foreign key replationship to [_etblInventory].[iInventoryID]
	/// </remarks>
	public int iStockID {
		get {
			// The getter unboxes with (int), like iPriceListNameID.
			return (int)fields[ISTOCKID];
		}
		set { fields[ISTOCKID] = value; }
	}
	#endregion
	#region iWarehouseID

	/// <summary>
	/// Gets or sets the value of the '<c>iWarehouseID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[iWarehouseID]</c>.
	/// </summary>
	/// <remarks>
	/// Foreign key replationship to [_etblWarehouse].[iWarehouseID]
	/// </remarks>
	public int iWarehouseID {
		get {
			// The getter unboxes with (int), like the other int columns.
			return (int)fields[IWAREHOUSEID];
		}
		set { fields[IWAREHOUSEID] = value; }
	}
	#endregion
	#region bUseMarkup

	/// <summary>
	/// Gets or sets the value of the '<c>bUseMarkup</c>' field of the underlying record.
	/// The field is defined as '<b>tinyint</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[bUseMarkup]</c>.
	/// <para>
	/// A <see cref="bool"/> that specifies whether the markup rate and markup on cost guides (please refer to 
  /// <see cref="fMarkupRate"/> and <see cref="iMarkupOnCost"/>) are to be used in determining the price - 'True' (1) 
  /// if markup is to be considered, 'False' (0) if it is to be ignored.
	/// </para>
	/// </summary>
	/// <remarks>
	/// Default = 0
	/// </remarks>
	public bool bUseMarkup {
		get {
			// The getter unboxes with (bool), so this field must always hold a boxed bool.
			return (bool)fields[BUSEMARKUP];
		}
		set { fields[BUSEMARKUP] = value; }
	}
	#endregion
	#region iMarkupOnCost

	/// <summary>
	/// Gets or sets the value of the '<c>iMarkupOnCost</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[iMarkupOnCost]</c>.
	/// <para>
	/// A <see cref="int"/> specifying which costing method is to be used to determine the base cost for a markup 
  /// - it should be from the AveCost, LastPurchaseCost or Cost fields on an [_etblStockCard] record.<para/>
  /// Only applicable if bUseMarkup = 1.<para/>
  /// iMarkupOnCost &gt; 0 ... AveCost field<para/>
  /// iMarkupOnCost &gt;= 0 ... LastPurchaseCost field<para/>
  /// iMarkupOnCost &lt;= 0 ... Cost field
	/// </para>
	/// </summary>
	public int iMarkupOnCost {
		get {
			// The value is stored and returned as given. Nothing here checks it against bUseMarkup
			// or limits it to a range.
			return (int)fields[IMARKUPONCOST];
		}
		set { fields[IMARKUPONCOST] = value; }
	}
	#endregion
	#region fMarkupRate

	/// <summary>
	/// Gets or sets the value of the '<c>fMarkupRate</c>' field of the underlying record.
	/// The field is defined as '<b>float</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[fMarkupRate]</c>.
	/// <para>
	/// Percentage to be used to determine the price on the above price list.
	/// </para>
	/// </summary>
	public double fMarkupRate {
		get {
			// SQL float maps to double, and the getter unboxes with (double).
			return (double)fields[FMARKUPRATE];
		}
		set { fields[FMARKUPRATE] = value; }
	}
	#endregion
	#region fExclPrice

	/// <summary>
	/// Gets or sets the value of the '<c>fExclPrice</c>' field of the underlying record.
	/// The field is defined as '<b>money</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[fExclPrice]</c>.
	/// <para>
	/// <b>fExclPrice</b> is a <c>double</c> containing the Price (excluding tax) for the 
  /// product on the above price list. 
	/// </para>
	/// </summary>
	public double fExclPrice {
		get {
			// Setting fExclPrice does not change fInclPrice, and the reverse is also true: this
			// class keeps the two prices independent, so a caller changing one must set the other
			// itself.
			return (double)fields[FEXCLPRICE];
		}
		set { fields[FEXCLPRICE] = value; }
	}
	#endregion
	#region fInclPrice

	/// <summary>
	/// Gets or sets the value of the '<c>fInclPrice</c>' field of the underlying record.
	/// The field is defined as '<b>money</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[fInclPrice]</c>.
	/// <para>
	/// <b>fInclPrice</b> is a <c>double</c> containing the Price (including tax) for the 
  /// product on the above price list. 
	/// </para>
	/// </summary>
	public double fInclPrice {
		get {
			// The getter unboxes with (double), like fExclPrice.
			return (double)fields[FINCLPRICE];
		}
		set { fields[FINCLPRICE] = value; }
	}
	#endregion
	#region dPLPricesTimeStamp

	/// <summary>
	/// Gets or sets the value of the '<c>dPLPricesTimeStamp</c>' field of the underlying record.
	/// The field is defined as '<b>datetime</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[dPLPricesTimeStamp]</c>.
	/// <para>
	/// <b>dPLPricesTimeStamp</b> is a <c>DateTime</c> containing the time stamp for the 
  /// price on a price list. 
	/// </para>
	/// </summary>
	public DateTime dPLPricesTimeStamp {
		get {
			// A DBNull in this field reads back as Defaults.NullDate. Insert and Update write
			// Defaults.NullDate as NULL, so NULL round-trips through load, read and save.
			if (fields[DPLPRICESTIMESTAMP] == DBNull.Value)
				return Defaults.NullDate;
			return (DateTime)fields[DPLPRICESTIMESTAMP];
		}
		// The setter stores the value as given, so assigning Defaults.NullDate clears the column
		// on the next Insert or Update.
		set { fields[DPLPRICESTIMESTAMP] = value; }
	}
	#endregion
	#region iUOMID

	/// <summary>
	/// Gets or sets the value of the '<c>iUOMID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[iUOMID]</c>.
	/// </summary>
	/// <remarks>
	/// Foreign key replationship to [_etblUnitOfMeasures].[iUnitOfMeasuresID]
	/// </remarks>
	public int iUOMID {
		get {
			// The getter unboxes with (int), like the other int columns.
			return (int)fields[IUOMID];
		}
		set { fields[IUOMID] = value; }
	}
	#endregion
	#region xAttribute

	/// <summary>
	/// Gets or sets the value of the '<c>xAttribute</c>' field of the underlying record.
	/// The field is defined as '<b>sql_variantVal</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[xAttribute]</c>.
	/// </summary>
	/// <remarks>
	/// Xml column storing the attribute for the product if AttributeMatrix is activated. 12.0
	/// </remarks>
	public object xAttribute {
		get {
			// The value is returned without a cast: null on a new record, as the constructor
			// declares it, and otherwise whatever object the field holds.
			return fields[XATTRIBUTE];
		}
		set { fields[XATTRIBUTE] = value; }
	}
	#endregion
	#region _etblPriceListPrices_iBranchID

	/// <summary>
	/// Gets or sets the value of the '<c>_etblPriceListPrices_iBranchID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_iBranchID]</c>.
	/// </summary>
	public int _etblPriceListPrices_iBranchID {
		get {
			// The getter unboxes with (int); this is the column named to the base class as
			// branchIDFieldName.
			return (int)fields[_ETBLPRICELISTPRICES_IBRANCHID];
		}
		set { fields[_ETBLPRICELISTPRICES_IBRANCHID] = value; }
	}
	#endregion
	#region _etblPriceListPrices_dCreatedDate

	/// <summary>
	/// Gets the value of the '<c>_etblPriceListPrices_dCreatedDate</c>' field of the underlying record.
	/// The field is defined as '<b>datetime</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_dCreatedDate]</c>.
	/// </summary>
	public DateTime _etblPriceListPrices_dCreatedDate => (DateTime)(fields[_ETBLPRICELISTPRICES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : fields[_ETBLPRICELISTPRICES_DCREATEDDATE]);
	#endregion
	#region _etblPriceListPrices_dModifiedDate

	/// <summary>
	/// Gets the value of the '<c>_etblPriceListPrices_dModifiedDate</c>' field of the underlying record.
	/// The field is defined as '<b>datetime</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_dModifiedDate]</c>.
	/// </summary>
	public DateTime _etblPriceListPrices_dModifiedDate => (DateTime)(fields[_ETBLPRICELISTPRICES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : fields[_ETBLPRICELISTPRICES_DMODIFIEDDATE]);
	#endregion
	#region _etblPriceListPrices_iCreatedBranchID

	/// <summary>
	/// Gets the value of the '<c>_etblPriceListPrices_iCreatedBranchID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_iCreatedBranchID]</c>.
	/// </summary>
	public int _etblPriceListPrices_iCreatedBranchID => (int)fields[_ETBLPRICELISTPRICES_ICREATEDBRANCHID];
	#endregion
	#region _etblPriceListPrices_iModifiedBranchID

	/// <summary>
	/// Gets the value of the '<c>_etblPriceListPrices_iModifiedBranchID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_iModifiedBranchID]</c>.
	/// </summary>
	public int _etblPriceListPrices_iModifiedBranchID => (int)fields[_ETBLPRICELISTPRICES_IMODIFIEDBRANCHID];
	#endregion
	#region _etblPriceListPrices_iCreatedAgentID

	/// <summary>
	/// Gets the value of the '<c>_etblPriceListPrices_iCreatedAgentID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_iCreatedAgentID]</c>.
	/// </summary>
	public int _etblPriceListPrices_iCreatedAgentID => (int)fields[_ETBLPRICELISTPRICES_ICREATEDAGENTID];
	#endregion
	#region _etblPriceListPrices_iModifiedAgentID

	/// <summary>
	/// Gets the value of the '<c>_etblPriceListPrices_iModifiedAgentID</c>' field of the underlying record.
	/// The field is defined as '<b>int</b>' and is mapped to the following database table field: <c>[_etblPriceListPrices].[_etblPriceListPrices_iModifiedAgentID]</c>.
	/// </summary>
	public int _etblPriceListPrices_iModifiedAgentID => (int)fields[_ETBLPRICELISTPRICES_IMODIFIEDAGENTID];
	#endregion
	#endregion
	#region ICloneable
	/// <summary>
	/// Creates a clone of this object.
	/// </summary>
	/// <returns></returns>
	/// <remarks>Used internally for database context caching.</remarks>
	public override object Clone() {
		// MemberwiseClone copies only references, so the clone would share this object's
		// fieldManager if it were not replaced.
		DBPriceListPrices clone = MemberwiseClone() as DBPriceListPrices;
		// The clone gets its own FieldCollectionManager from fieldManager.Clone().
		clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
		// mapFieldManager is called only after the swap, so the clone works from its own manager
		// rather than the original's.
		clone.mapFieldManager();
		return clone;
	}
	#endregion
}
}
