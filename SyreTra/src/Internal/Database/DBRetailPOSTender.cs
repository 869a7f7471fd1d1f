/*
 * Maps each row of the _retPOSTender table to one DBRetailPOSTender record, whose values live in
 * field collections declared by the constructor and read or written through typed properties. A
 * record is loaded by GetRecord or Get, which read a single row into those collections. Insert
 * writes every writable field and stores the new identity key, Update writes only modified fields
 * keyed on idPOSTender, and the Delete overloads remove a row by key. Static GetID and List query
 * the table without a record. Every command uses the shared connection, opens it when closed,
 * joins any active context transaction and uses the default timeout.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;
	using SyreTra;

	#region RetailPOSTender RecordWrapper
	/// <summary>
	/// This class is a functional representation of a table called _retPOSTender in Evolution
	/// </summary>
	internal class DBRetailPOSTender: RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>
		/// The name of the physical table being referenced by this class
		/// </summary>
		public const string TABLENAME = "_retPOSTender";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[idPOSTender]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string IDPOSTENDER = "idPOSTender";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[iPOSTransactionID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string IPOSTRANSACTIONID = "iPOSTransactionID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[iTenderTypeID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string ITENDERTYPEID = "iTenderTypeID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[fAmount]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string FAMOUNT = "fAmount";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cNarrative]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CNARRATIVE = "cNarrative";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cCardNumber]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CCARDNUMBER = "cCardNumber";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cCardHolder]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CCARDHOLDER = "cCardHolder";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[dExpiryDate]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string DEXPIRYDATE = "dExpiryDate";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEMVApplicationID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEMVAPPLICATIONID = "cEMVApplicationID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEMVVerification]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEMVVERIFICATION = "cEMVVerification";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEMVTrCertificate]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEMVTRCERTIFICATE = "cEMVTrCertificate";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEMVApplLabel]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEMVAPPLLABEL = "cEMVApplLabel";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cCardType]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CCARDTYPE = "cCardType";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cAuthCode]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CAUTHCODE = "cAuthCode";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[dEFTDateTime]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string DEFTDATETIME = "dEFTDateTime";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEMVTSI]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEMVTSI = "cEMVTSI";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[idInvoiceDeposits]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string IDINVOICEDEPOSITS = "idInvoiceDeposits";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEFTBudgetPeriod]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEFTBUDGETPERIOD = "cEFTBudgetPeriod";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cAuthorisationID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CAUTHORISATIONID = "cAuthorisationID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cInstitutionID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CINSTITUTIONID = "cInstitutionID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cTransactionType]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CTRANSACTIONTYPE = "cTransactionType";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cAccountType]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CACCOUNTTYPE = "cAccountType";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cE0210RespCode]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CE0210RESPCODE = "cE0210RespCode";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cE0202RespCode]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CE0202RESPCODE = "cE0202RespCode";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[bChipCard]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string BCHIPCARD = "bChipCard";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[cEFTReferenceNumber]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string CEFTREFERENCENUMBER = "cEFTReferenceNumber";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[bManualEFT]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string BMANUALEFT = "bManualEFT";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_iBranchID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_IBRANCHID = "_retPOSTender_iBranchID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_dCreatedDate]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_DCREATEDDATE = "_retPOSTender_dCreatedDate";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_dModifiedDate]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_DMODIFIEDDATE = "_retPOSTender_dModifiedDate";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_iCreatedBranchID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_ICREATEDBRANCHID = "_retPOSTender_iCreatedBranchID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_iModifiedBranchID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_IMODIFIEDBRANCHID = "_retPOSTender_iModifiedBranchID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_iCreatedAgentID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_ICREATEDAGENTID = "_retPOSTender_iCreatedAgentID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[_retPOSTender_iModifiedAgentID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string _RETPOSTENDER_IMODIFIEDAGENTID = "_retPOSTender_iModifiedAgentID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[iCurrencyID]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string ICURRENCYID = "iCurrencyID";

		/// <summary>
		/// The name of the database field '[_retPOSTender].[fAmountForeign]'. This would generally be used as an argument for wrapper property accessors
		/// </summary>
		public const string FAMOUNTFOREIGN = "fAmountForeign";
		#endregion

		#region Constructors
		/// <summary>
		///	Constructor
		/// </summary>
		public DBRetailPOSTender()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailPOSTender");



			// Every column gets a typed default before any data is read, so an unsaved record
			// already answers each property: numbers are zero, strings empty, flags false and
			// dates Defaults.NullDate. The boxed type of each default matters, because the int,
			// double and bool getters unbox directly; iTenderTypeID, for example, needs its 0
			// stored as an int.
			fieldManager.Declare(DBRetailPOSTender.IDPOSTENDER, 0L);
			fieldManager.Declare(DBRetailPOSTender.IPOSTRANSACTIONID, 0L);
			fieldManager.Declare(DBRetailPOSTender.ITENDERTYPEID, 0);
			fieldManager.Declare(DBRetailPOSTender.FAMOUNT, 0D);
			fieldManager.Declare(DBRetailPOSTender.CNARRATIVE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CCARDNUMBER, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CCARDHOLDER, string.Empty);
			// Dates start as Defaults.NullDate rather than a real date. Insert and Update send
			// that value as DBNull, so a dExpiryDate that is never set is stored as NULL.
			fieldManager.Declare(DBRetailPOSTender.DEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(DBRetailPOSTender.CEMVAPPLICATIONID, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CEMVVERIFICATION, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CEMVTRCERTIFICATE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CEMVAPPLLABEL, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CCARDTYPE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CAUTHCODE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.DEFTDATETIME, Defaults.NullDate);
			fieldManager.Declare(DBRetailPOSTender.CEMVTSI, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.IDINVOICEDEPOSITS, 0);
			fieldManager.Declare(DBRetailPOSTender.CEFTBUDGETPERIOD, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CAUTHORISATIONID, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CINSTITUTIONID, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CTRANSACTIONTYPE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CACCOUNTTYPE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CE0210RESPCODE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.CE0202RESPCODE, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.BCHIPCARD, false);
			fieldManager.Declare(DBRetailPOSTender.CEFTREFERENCENUMBER, string.Empty);
			fieldManager.Declare(DBRetailPOSTender.BMANUALEFT, false);
			// This branch column is the one named as branchIDFieldName at the end of the
			// constructor.
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_IBRANCHID, 0);
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_ICREATEDAGENTID, 0);
			fieldManager.Declare(DBRetailPOSTender._RETPOSTENDER_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(DBRetailPOSTender.ICURRENCYID, 0);
			fieldManager.Declare(DBRetailPOSTender.FAMOUNTFOREIGN, 0D);
			// The key is declared a second time, after all other fields, with a third argument of
			// true. The idPOSTender property and Delete both reach the key through readOnlyFields,
			// so any change to this declaration affects both of them.
			fieldManager.Declare(DBRetailPOSTender.IDPOSTENDER, 0L, true);
			// tableName and branchIDFieldName are inherited settings. They are set here to this
			// table's name and its branch column.
			tableName = TABLENAME;
			branchIDFieldName = _RETPOSTENDER_IBRANCHID;

		}

		/// <summary>
		/// Factory method that returns a new and populated RetailPOSTender object
		/// </summary>
		public static DBRetailPOSTender GetRecord(long idPOSTender)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailPOSTender from PK");
			// A zero key is refused before the database is touched. Any other key goes to Get,
			// which throws when no row matches, so GetRecord never returns a record that was not
			// loaded.
			if (idPOSTender == 0)
				throw new EvolutionDatabaseException("Cannot instantiate RetailPOSTender with idPOSTender == 0");
			DBRetailPOSTender retps = new DBRetailPOSTender();

			retps.Get(idPOSTender);
			return retps;
		}
		#endregion

		#region Mapped database operations
		/// <summary>
		/// Reads a row from the database and load into the data fields of this record based on unique index _retPOSTender_pk
		/// </summary>
		public override void Get(long idPOSTender)
		{
			// Initialise the filter string
			string criteria = null;
			// The key is formatted into the filter text, so a key of 42 produces the criteria
			// 'idPOSTender = 42' surrounded by whitespace. The string overload then appends this
			// after 'where'.
			criteria = string.Format(@"
				idPOSTender = {0} 
			", idPOSTender);

			// Run the Get base method
			Get(criteria);
		}

		/// <summary>
		/// Reads a row from the database and load into the data fields of this record
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retPOSTender");
			SqlConnection conn = dbConn;
			// The command starts with a dangling 'where ' and becomes valid SQL only once the
			// criteria are appended. Criteria are plain SQL text without the keyword, for example
			// 'iPOSTransactionID = 7'.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_retPOSTender] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throw here, because the statement would otherwise end at
			// 'where'.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retPOSTender record without criteria");


			cmd.CommandText += criteria;

			// The connection is checked only after the command has been built around it. It is
			// opened when closed and is not closed again by this method, so later commands reuse
			// it.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_retPOSTender) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// When a context transaction is active, the command must be enlisted in it. SqlClient
			// rejects a command that runs on a connection with a pending local transaction unless
			// the command is given that transaction.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow, together with 'top 1' in the SQL, means only the first matching row is
			// read. No order is given, so when several rows match, the server decides which one
			// comes back.
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// When no row matches, the reader is closed before the exception is thrown, so the
			// connection is not left holding an open reader. The message carries the trimmed
			// criteria, for example 'idPOSTender = 42'.
			if (!dr.HasRows) {
				dr.Close();
				throw new EvolutionDatabaseException("RetailPOSTender record with '{0}' was not found.", criteria.Trim());
			}

			// The reader is closed in finally even if readFields throws, because an open reader on
			// a connection blocks further commands on that connection.
			try {
				dr.Read();
				readFields(dr);
			}
			finally {
				dr.Close();
			}
		}

		/// <summary>
		/// Return the idPOSTender of this table
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			// Passes empty joins and an empty order, so the query is a plain 'where' on this table
			// and returns whichever matching row the server yields first.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Return the first idPOSTender of this table based on supplied filter
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retPOSTender");
			SqlConnection conn = dbConn;
			// The table is aliased core so that joins and filters can qualify its columns, such as
			// core.idPOSTender. Filters and order are added with their keywords only when
			// non-empty. Callers pass string.Empty, not null, to omit them, because Length is
			// read. Example: empty joins, filters 'iTenderTypeID = 3' and order 'idPOSTender desc'
			// give 'select top 1 idPOSTender from [_retPOSTender] core  where iTenderTypeID = 3
			// order by idPOSTender desc'.
			SqlCommand cmd = new SqlCommand("select top 1 idPOSTender from [_retPOSTender] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// Same transaction enlistment as in Get, so the lookup can see rows written earlier in
			// the active context transaction.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no row. That case is reported as -1
			// rather than as an exception, so callers test for -1, not 0.
			if (result == null)
			{
				return -1L;
			}
			else
			{
				return Convert.ToInt64(result);
			}
		}

		/// <summary>
		/// Lists records based on supplied join statement and filter (without the 'where' keyword) 
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Delegates with an empty order, so rows come back in whatever order the server
			// chooses.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Lists records based on supplied join and filter (without the 'where' keyword) and order by
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retPOSTender");
			SqlConnection conn = dbConn;
			// Built the same way as in GetID. Because of select *, the result holds every column
			// of the core alias plus every column brought in by the joins, and the result can
			// contain duplicate names.
			SqlCommand cmd = new SqlCommand("select * from [_retPOSTender] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// No null check or open happens here. SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards, and it leaves an already open connection
			// open.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable results = new DataTable();

			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
			// Fill adds the result's columns even when no row matches, so an empty filter result
			// is an empty table, not null.
			da.Fill(results);

			return results;
		}

		/// <summary>
		/// Inserts a new row in the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retPOSTender");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();

			// The column list and the values list are both built from writableFields.FieldNames in
			// the same order, so each column lines up with its @-named parameter. With the two
			// fields iPOSTransactionID and iTenderTypeID, the text reads 'insert into
			// [_retPOSTender] ( iPOSTransactionID ,iTenderTypeID ) values ( @iPOSTransactionID
			// ,@iTenderTypeID ) select scope_identity()', spread over several lines.
			sql.Append("insert into [_retPOSTender] (\n");
			bool first = true;
			foreach (string name in writableFields.FieldNames)
			{
				// The first name gets a leading space and each later name a leading comma, so the
				// list never ends with a comma.
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(name + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string n in writableFields.FieldNames)
			{
				if (first) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(n + "\n");
				first = false;
			}
			// scope_identity returns the identity value created by this insert in this scope.
			// ExecuteScalar hands that value back as the new key.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();

			// Parameter names come from writableFields, but the values are read from fields under
			// the same names. A DateTime equal to Defaults.NullDate is sent as DBNull, so nullable
			// date columns store NULL rather than that date. AddWithValue infers each SQL type
			// from the .NET type of the value.
			foreach (string n in writableFields.FieldNames)
			{
				if ((fields[n] is DateTime) && ((DateTime)fields[n] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + n, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + n, fields[n]);
			}
			// Nothing is sent to the server before this check; the command text and parameters are
			// only built in memory up to here.
			if (conn == null)
				throw new EvolutionDatabaseException(@"Record (_retPOSTender) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// Inside a context transaction, the new row belongs to that transaction. A later
			// rollback removes the row, but this record keeps the key it was given.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity arrives as a decimal. It is converted to long and stored in rawFields
			// under the key name, which is where the new key ends up after a successful insert.
			rawFields[DBRetailPOSTender.IDPOSTENDER] = Convert.ToInt64(cmd.ExecuteScalar());

		}

		/// <summary>
		/// Updates an existing row in the database table
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retPOSTender");
			// With nothing modified, the method returns at once, because the set list would be
			// empty and the statement invalid. No connection is touched in that case.
			if (modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();

			// Only modified fields appear in the set list, each as 'name = @name'. Changing
			// cCardNumber and fAmount gives 'update [_retPOSTender] set cCardNumber = @cCardNumber
			// ,fAmount = @fAmount where idPOSTender = @idPOSTender'.
			sql.Append("update [_retPOSTender] set\n");
			bool first = true;
			foreach (string name in modifiedFields.FieldNames)
			{
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(name + " = @" + name + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idPOSTender = @idPOSTender\n");
			cmd.CommandText = sql.ToString();

			foreach (string n in modifiedFields.FieldNames)
			{
				// Same NullDate-to-DBNull rule as Insert, so setting a date back to
				// Defaults.NullDate writes NULL to the column.
				if ((fields[n] is DateTime) && ((DateTime)fields[n] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + n, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + n, fields[n]);
			}

			// The key parameter is added separately from the set list. The row matched is the one
			// whose key this record currently holds in fields.
			cmd.Parameters.AddWithValue("@idPOSTender", fields[IDPOSTENDER]);


			// Enlistment and timeout are set before the connection check. They only take effect
			// when the command runs.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException(@"Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// When Defaults.OutputSqlToStream is on, the command is passed to
			// Defaults.AddCommandToStream and not run here, so no row count is checked. Otherwise
			// zero affected rows means no row has this key, for example after the row was deleted
			// elsewhere, and an exception is thrown.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		/// <summary>
		/// Delete the current row from the database table
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retPOSTender");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();

			// The where clause compares every name in readOnlyFields with a parameter of the same
			// name, joined by 'and'. With the key as the only such field, it reads 'delete from
			// [_retPOSTender] where idPOSTender = @idPOSTender'.
			sql.Append("delete from [_retPOSTender] where ");
			bool first = true;
			foreach (string name in readOnlyFields.FieldNames) // Read only fields cannot be updated
			{
				if (!first) sql.Append("\n\t and ");
				sql.Append(name + " = @" + name + "\n");
				first = false;
			}
			cmd.CommandText = sql.ToString();

			// The values for these parameters are read from fields under the same names used in
			// the where clause.
			foreach (string name in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException(@"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// In a context transaction, the delete is undone if that transaction rolls back.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same streaming rule as Update: redirected SQL is not executed, and a real run that
			// affects no row throws.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		/// <summary>
		/// Delete record from database based on unique index _retPOSTender_pk
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(long idPOSTender)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retPOSTender");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);

			// No loaded record is needed, because the key is passed straight in as a parameter. A
			// key that matches nothing shows up only as the zero-rows exception below.
			cmd.CommandText = @"delete from [_retPOSTender] 
				where idPOSTender = @idPOSTender ";
			cmd.Parameters.AddWithValue("@idPOSTender", idPOSTender);

			if (conn == null)
				throw new EvolutionDatabaseException(@"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// When SQL is redirected to the stream, nothing is executed and the missing-row check
			// does not apply.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		#endregion

		#region Public Properties
		/// <summary>
		///  (Database type bigint, Not null , Primary Key)
		/// </summary>
		public long idPOSTender
		{
			get
			{
				// Convert.ToInt64 accepts the stored value whether it is boxed as an int, long or
				// decimal. Before any load or insert, the declared default makes this 0.
				return Convert.ToInt64(readOnlyFields[DBRetailPOSTender.IDPOSTENDER]);
			}
			set
			{
				// The value is written to readOnlyFields, the same collection Delete uses to build
				// its where clause, so setting it changes which row the instance Delete removes.
				readOnlyFields[DBRetailPOSTender.IDPOSTENDER] = value;
			}
		}

		/// <summary>
		///  (Database type bigint, Not null )
		/// </summary>
		public long iPOSTransactionID
		{
			get
			{
				// Read with Convert.ToInt64, like the key, so any integral boxed type is accepted.
				return Convert.ToInt64(fields[DBRetailPOSTender.IPOSTRANSACTIONID]);
			}
			set
			{
				fields[DBRetailPOSTender.IPOSTRANSACTIONID] = value;
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int iTenderTypeID
		{
			get
			{
				// A direct unboxing cast, so the stored object must be a boxed int, which the
				// declared default 0 is. A boxed long or decimal would throw InvalidCastException.
				return (int)fields[DBRetailPOSTender.ITENDERTYPEID];
			}
			set
			{
				fields[DBRetailPOSTender.ITENDERTYPEID] = value;
			}
		}

		/// <summary>
		///  (Database type numeric(19,5), Not null )
		/// </summary>
		public double fAmount
		{
			get
			{
				// Unboxed straight to double, so the stored value must be a boxed double like the
				// declared 0D, even though the column is numeric(19,5). No rounding to five places
				// happens here.
				return (double)fields[DBRetailPOSTender.FAMOUNT];
			}
			set
			{
				fields[DBRetailPOSTender.FAMOUNT] = value;
			}
		}

		/// <summary>
		/// cNarrative  (Database type nvarchar(1024), Not null )
		/// </summary>
		public string cNarrative
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CNARRATIVE];
			}
			set
			{
				// Null is stored as string.Empty, because the column is not null. A value longer
				// than 1024 characters is refused before it reaches the field. A string of exactly
				// 1024 characters is accepted.
				if (value == null)
				{
					fields[DBRetailPOSTender.CNARRATIVE] = string.Empty;
					return;
				}
				else if (value.Length > 1024)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CNARRATIVE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 1024.");

				fields[DBRetailPOSTender.CNARRATIVE] = value;
			}
		}

		/// <summary>
		/// cCardNumber  (Database type nvarchar(20), Not null )
		/// </summary>
		public string cCardNumber
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CCARDNUMBER];
			}
			set
			{
				// Same rule with a limit of 20. A 20-character card number is stored; a
				// 21-character one throws and leaves the previous value in place.
				if (value == null)
				{
					fields[DBRetailPOSTender.CCARDNUMBER] = string.Empty;
					return;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CCARDNUMBER + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 20.");

				fields[DBRetailPOSTender.CCARDNUMBER] = value;
			}
		}

		/// <summary>
		/// cCardHolder  (Database type nvarchar(100), Not null )
		/// </summary>
		public string cCardHolder
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CCARDHOLDER];
			}
			set
			{
				// Null becomes empty, and anything over 100 characters throws without changing the
				// field.
				if (value == null)
				{
					fields[DBRetailPOSTender.CCARDHOLDER] = string.Empty;
					return;
				}
				else if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CCARDHOLDER + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 100.");

				fields[DBRetailPOSTender.CCARDHOLDER] = value;
			}
		}

		/// <summary>
		/// dExpiryDate  (Database type datetime, Null )
		/// </summary>
		public DateTime dExpiryDate
		{
			get
			{
				// If the field holds DBNull, Defaults.NullDate is returned instead, so callers
				// compare against NullDate and never receive DBNull.
				if (fields[DBRetailPOSTender.DEXPIRYDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DBRetailPOSTender.DEXPIRYDATE];
			}
			set
			{
				// Any date is stored as given. Assigning Defaults.NullDate clears the column,
				// because Insert and Update send that value as NULL.
				fields[DBRetailPOSTender.DEXPIRYDATE] = value;
			}
		}

		/// <summary>
		/// cEMVApplicationID  (Database type nvarchar(40), Not null )
		/// </summary>
		public string cEMVApplicationID
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEMVAPPLICATIONID];
			}
			set
			{
				// Null becomes empty, and values over 40 characters throw.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEMVAPPLICATIONID] = string.Empty;
					return;
				}
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEMVAPPLICATIONID + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 40.");

				fields[DBRetailPOSTender.CEMVAPPLICATIONID] = value;
			}
		}

		/// <summary>
		/// cEMVVerification  (Database type nvarchar(10), Not null )
		/// </summary>
		public string cEMVVerification
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEMVVERIFICATION];
			}
			set
			{
				// Limit of 10 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEMVVERIFICATION] = string.Empty;
					return;
				}
				else if (value.Length > 10)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEMVVERIFICATION + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 10.");

				fields[DBRetailPOSTender.CEMVVERIFICATION] = value;
			}
		}

		/// <summary>
		/// cEMVTrCertificate  (Database type nvarchar(20), Not null )
		/// </summary>
		public string cEMVTrCertificate
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEMVTRCERTIFICATE];
			}
			set
			{
				// Limit of 20 characters, the same length check as cCardNumber.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEMVTRCERTIFICATE] = string.Empty;
					return;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEMVTRCERTIFICATE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 20.");

				fields[DBRetailPOSTender.CEMVTRCERTIFICATE] = value;
			}
		}

		/// <summary>
		/// cEMVApplLabel  (Database type nvarchar(20), Not null )
		/// </summary>
		public string cEMVApplLabel
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEMVAPPLLABEL];
			}
			set
			{
				// Limit of 20 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEMVAPPLLABEL] = string.Empty;
					return;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEMVAPPLLABEL + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 20.");

				fields[DBRetailPOSTender.CEMVAPPLLABEL] = value;
			}
		}

		/// <summary>
		/// cCardType  (Database type nvarchar(200), Not null )
		/// </summary>
		public string cCardType
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CCARDTYPE];
			}
			set
			{
				// Limit of 200 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CCARDTYPE] = string.Empty;
					return;
				}
				else if (value.Length > 200)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CCARDTYPE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 200.");

				fields[DBRetailPOSTender.CCARDTYPE] = value;
			}
		}

		/// <summary>
		/// cAuthCode  (Database type nvarchar(6), Not null )
		/// </summary>
		public string cAuthCode
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CAUTHCODE];
			}
			set
			{
				// Limit of 6: '123456' is stored, while '1234567' throws and the field keeps its
				// old value.
				if (value == null)
				{
					fields[DBRetailPOSTender.CAUTHCODE] = string.Empty;
					return;
				}
				else if (value.Length > 6)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CAUTHCODE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 6.");

				fields[DBRetailPOSTender.CAUTHCODE] = value;
			}
		}

		/// <summary>
		/// dEFTDateTime  (Database type datetime, Null )
		/// </summary>
		public DateTime dEFTDateTime
		{
			get
			{
				// Same DBNull handling as dExpiryDate, returning Defaults.NullDate when the field
				// holds DBNull.
				if (fields[DBRetailPOSTender.DEFTDATETIME] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DBRetailPOSTender.DEFTDATETIME];
			}
			set
			{
				// Stored as given; Defaults.NullDate is written as NULL on Insert and Update.
				fields[DBRetailPOSTender.DEFTDATETIME] = value;
			}
		}

		/// <summary>
		/// cEMVTSI  (Database type nvarchar(4), Not null )
		/// </summary>
		public string cEMVTSI
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEMVTSI];
			}
			set
			{
				// Limit of 4 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEMVTSI] = string.Empty;
					return;
				}
				else if (value.Length > 4)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEMVTSI + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 4.");

				fields[DBRetailPOSTender.CEMVTSI] = value;
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int idInvoiceDeposits
		{
			get
			{
				// Unboxed directly, so the stored value must be an int, which the declared default
				// 0 is.
				return (int)fields[DBRetailPOSTender.IDINVOICEDEPOSITS];
			}
			set
			{
				fields[DBRetailPOSTender.IDINVOICEDEPOSITS] = value;
			}
		}

		/// <summary>
		/// cEFTBudgetPeriod  (Database type nvarchar(2), Not null )
		/// </summary>
		public string cEFTBudgetPeriod
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEFTBUDGETPERIOD];
			}
			set
			{
				// At most two characters: '12' passes, '123' throws, and null is stored as empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEFTBUDGETPERIOD] = string.Empty;
					return;
				}
				else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEFTBUDGETPERIOD + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 2.");

				fields[DBRetailPOSTender.CEFTBUDGETPERIOD] = value;
			}
		}

		/// <summary>
		/// cAuthorisationID  (Database type nvarchar(6), Not null )
		/// </summary>
		public string cAuthorisationID
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CAUTHORISATIONID];
			}
			set
			{
				// Limit of 6 characters, the same check as cAuthCode.
				if (value == null)
				{
					fields[DBRetailPOSTender.CAUTHORISATIONID] = string.Empty;
					return;
				}
				else if (value.Length > 6)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CAUTHORISATIONID + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 6.");

				fields[DBRetailPOSTender.CAUTHORISATIONID] = value;
			}
		}

		/// <summary>
		/// cInstitutionID  (Database type nvarchar(11), Not null )
		/// </summary>
		public string cInstitutionID
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CINSTITUTIONID];
			}
			set
			{
				// Limit of 11 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CINSTITUTIONID] = string.Empty;
					return;
				}
				else if (value.Length > 11)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CINSTITUTIONID + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 11.");

				fields[DBRetailPOSTender.CINSTITUTIONID] = value;
			}
		}

		/// <summary>
		/// cTransactionType  (Database type nvarchar(2), Not null )
		/// </summary>
		public string cTransactionType
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CTRANSACTIONTYPE];
			}
			set
			{
				// Limit of 2 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CTRANSACTIONTYPE] = string.Empty;
					return;
				}
				else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CTRANSACTIONTYPE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 2.");

				fields[DBRetailPOSTender.CTRANSACTIONTYPE] = value;
			}
		}

		/// <summary>
		/// cAccountType  (Database type nvarchar(2), Not null )
		/// </summary>
		public string cAccountType
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CACCOUNTTYPE];
			}
			set
			{
				// Limit of 2 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CACCOUNTTYPE] = string.Empty;
					return;
				}
				else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CACCOUNTTYPE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 2.");

				fields[DBRetailPOSTender.CACCOUNTTYPE] = value;
			}
		}

		/// <summary>
		/// cE0210RespCode  (Database type nvarchar(2), Not null )
		/// </summary>
		public string cE0210RespCode
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CE0210RESPCODE];
			}
			set
			{
				// Limit of 2 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CE0210RESPCODE] = string.Empty;
					return;
				}
				else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CE0210RESPCODE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 2.");

				fields[DBRetailPOSTender.CE0210RESPCODE] = value;
			}
		}

		/// <summary>
		/// cE0202RespCode  (Database type nvarchar(2), Not null )
		/// </summary>
		public string cE0202RespCode
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CE0202RESPCODE];
			}
			set
			{
				// Limit of 2 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CE0202RESPCODE] = string.Empty;
					return;
				}
				else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CE0202RESPCODE + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 2.");

				fields[DBRetailPOSTender.CE0202RESPCODE] = value;
			}
		}

		/// <summary>
		/// bChipCard  (Database type bit, Not null )
		/// </summary>
		public bool bChipCard
		{
			get
			{
				// Unboxed directly to bool. The declared default is false, so an unsaved record
				// reports false.
				return (bool)fields[DBRetailPOSTender.BCHIPCARD];
			}
			set
			{
				fields[DBRetailPOSTender.BCHIPCARD] = value;
			}
		}

		/// <summary>
		/// cEFTReferenceNumber  (Database type nvarchar(20), Not null )
		/// </summary>
		public string cEFTReferenceNumber
		{
			get
			{
				return (string)fields[DBRetailPOSTender.CEFTREFERENCENUMBER];
			}
			set
			{
				// Limit of 20 characters; null becomes empty.
				if (value == null)
				{
					fields[DBRetailPOSTender.CEFTREFERENCENUMBER] = string.Empty;
					return;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '"
						+ DBRetailPOSTender.CEFTREFERENCENUMBER + "' in table '" + DBRetailPOSTender.TABLENAME
						+ "' accepts a maximum character length of 20.");

				fields[DBRetailPOSTender.CEFTREFERENCENUMBER] = value;
			}
		}

		/// <summary>
		/// bManualEFT  (Database type bit, Not null )
		/// </summary>
		public bool bManualEFT
		{
			get
			{
				// Unboxed directly to bool, with a default of false.
				return (bool)fields[DBRetailPOSTender.BMANUALEFT];
			}
			set
			{
				fields[DBRetailPOSTender.BMANUALEFT] = value;
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int _retPOSTender_iBranchID
		{
			get
			{
				// This is the column named as branchIDFieldName in the constructor, so changing it
				// affects whatever the base class does with that field.
				return (int)fields[DBRetailPOSTender._RETPOSTENDER_IBRANCHID];
			}
			set
			{
				fields[DBRetailPOSTender._RETPOSTENDER_IBRANCHID] = value;
			}
		}

		/// <summary>
		///  (Database type datetime, Null )
		/// </summary>
		public DateTime _retPOSTender_dCreatedDate
		{
			get
			{
				// Getter only. No setter is offered for the created and modified dates, branches
				// and agents, so these properties show what the record holds, and before any load
				// that is the declared defaults. DBNull is reported as Defaults.NullDate.
				if (fields[DBRetailPOSTender._RETPOSTENDER_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DBRetailPOSTender._RETPOSTENDER_DCREATEDDATE];
			}
		}

		/// <summary>
		///  (Database type datetime, Null )
		/// </summary>
		public DateTime _retPOSTender_dModifiedDate
		{
			get
			{
				// Same DBNull handling as the created date; the value returned is
				// Defaults.NullDate when the column is NULL.
				if (fields[DBRetailPOSTender._RETPOSTENDER_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DBRetailPOSTender._RETPOSTENDER_DMODIFIEDDATE];
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int _retPOSTender_iCreatedBranchID
		{
			get
			{
				// Getter only, with a direct unboxing cast to int.
				return (int)fields[DBRetailPOSTender._RETPOSTENDER_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int _retPOSTender_iModifiedBranchID
		{
			get
			{
				// Getter only; the stored value must be a boxed int.
				return (int)fields[DBRetailPOSTender._RETPOSTENDER_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int _retPOSTender_iCreatedAgentID
		{
			get
			{
				// Getter only; the stored value must be a boxed int.
				return (int)fields[DBRetailPOSTender._RETPOSTENDER_ICREATEDAGENTID];
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int _retPOSTender_iModifiedAgentID
		{
			get
			{
				// Getter only; the stored value must be a boxed int.
				return (int)fields[DBRetailPOSTender._RETPOSTENDER_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		///  (Database type int, Not null )
		/// </summary>
		public int iCurrencyID
		{
			get
			{
				// Unboxed directly, so the stored value must be an int, which the declared default
				// 0 is.
				return (int)fields[DBRetailPOSTender.ICURRENCYID];
			}
			set
			{
				fields[DBRetailPOSTender.ICURRENCYID] = value;
			}
		}

		/// <summary>
		///  (Database type numeric(19,5), Not null )
		/// </summary>
		public double fAmountForeign
		{
			get
			{
				// Unboxed straight to double, like fAmount, so the stored value must be a boxed
				// double.
				return (double)fields[DBRetailPOSTender.FAMOUNTFOREIGN];
			}
			set
			{
				fields[DBRetailPOSTender.FAMOUNTFOREIGN] = value;
			}
		}

		#endregion

		/// <summary>
		/// MemberwiseClone copies only references, so the copy would share the original's
		/// fieldManager. The copy is given its own cloned manager, and mapFieldManager is then run
		/// on the copy after that replacement. Other reference fields stay shared between the
		/// original and the copy.
		/// </summary>
		public override object Clone()
		{
			DBRetailPOSTender newRetailPOSTender = this.MemberwiseClone() as DBRetailPOSTender;
			newRetailPOSTender.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			newRetailPOSTender.mapFieldManager();
			return newRetailPOSTender;
		}

	}
	#endregion
}
