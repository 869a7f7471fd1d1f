using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Business object for database table: <b><c>_btblCbBatches</c></b>.
	/// Stores details of every batch entered by the user (for all modules).
	/// </summary>
	internal class DBCbBatches : RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary><c>"_btblCbBatches"</c></summary>
		public const string TABLENAME = "_btblCbBatches";

		/// <summary><c>"idBatches"</c></summary>
		public const string IDBATCHES = "idBatches";

		/// <summary><c>"cBatchNo"</c></summary>
		public const string CBATCHNO = "cBatchNo";

		/// <summary><c>"cBatchDesc"</c></summary>
		public const string CBATCHDESC = "cBatchDesc";

		/// <summary><c>"bModuleGL"</c></summary>
		public const string BMODULEGL = "bModuleGL";

		/// <summary><c>"bModuleAR"</c></summary>
		public const string BMODULEAR = "bModuleAR";

		/// <summary><c>"bModuleAP"</c></summary>
		public const string BMODULEAP = "bModuleAP";

		/// <summary><c>"iInputTaxID"</c></summary>
		public const string IINPUTTAXID = "iInputTaxID";

		/// <summary><c>"iInputTaxAccID"</c></summary>
		public const string IINPUTTAXACCID = "iInputTaxAccID";

		/// <summary><c>"iOutputTaxID"</c></summary>
		public const string IOUTPUTTAXID = "iOutputTaxID";

		/// <summary><c>"iOutputTaxAccID"</c></summary>
		public const string IOUTPUTTAXACCID = "iOutputTaxAccID";

		/// <summary><c>"bCalcTax"</c></summary>
		public const string BCALCTAX = "bCalcTax";

		/// <summary><c>"iTrCodeID"</c></summary>
		public const string ITRCODEID = "iTrCodeID";

		/// <summary><c>"bClearBatch"</c></summary>
		public const string BCLEARBATCH = "bClearBatch";

		/// <summary><c>"iDateLineOpt"</c></summary>
		public const string IDATELINEOPT = "iDateLineOpt";

		/// <summary><c>"dDefDate"</c></summary>
		public const string DDEFDATE = "dDefDate";

		/// <summary><c>"iRefLineOpt"</c></summary>
		public const string IREFLINEOPT = "iRefLineOpt";

		/// <summary><c>"cDefRef"</c></summary>
		public const string CDEFREF = "cDefRef";

		/// <summary><c>"iDescLineOpt"</c></summary>
		public const string IDESCLINEOPT = "iDescLineOpt";

		/// <summary><c>"cDefDesc"</c></summary>
		public const string CDEFDESC = "cDefDesc";

		/// <summary><c>"iGLBankAccID"</c></summary>
		public const string IGLBANKACCID = "iGLBankAccID";

		/// <summary><c>"iGLARAccID"</c></summary>
		public const string IGLARACCID = "iGLARAccID";

		/// <summary><c>"iGLAPAccID"</c></summary>
		public const string IGLAPACCID = "iGLAPAccID";

		/// <summary><c>"iDefModule"</c></summary>
		public const string IDEFMODULE = "iDefModule";

		/// <summary><c>"bAllowDisc"</c></summary>
		public const string BALLOWDISC = "bAllowDisc";

		/// <summary><c>"iARDiscTrCodeID"</c></summary>
		public const string IARDISCTRCODEID = "iARDiscTrCodeID";

		/// <summary><c>"iAPDiscTrCodeID"</c></summary>
		public const string IAPDISCTRCODEID = "iAPDiscTrCodeID";

		/// <summary><c>"cDiscDesc"</c></summary>
		public const string CDISCDESC = "cDiscDesc";

		/// <summary><c>"bCheckedOut"</c></summary>
		public const string BCHECKEDOUT = "bCheckedOut";

		/// <summary><c>"bDupRefs"</c></summary>
		public const string BDUPREFS = "bDupRefs";

		/// <summary><c>"bPrintCheque"</c></summary>
		public const string BPRINTCHEQUE = "bPrintCheque";

		/// <summary><c>"bIncludeBankStatement"</c></summary>
		public const string BINCLUDEBANKSTATEMENT = "bIncludeBankStatement";

		/// <summary><c>"iMaxRecur"</c></summary>
		public const string IMAXRECUR = "iMaxRecur";

		/// <summary><c>"iBatchPosted"</c></summary>
		public const string IBATCHPOSTED = "iBatchPosted";

		/// <summary><c>"cBatchRef"</c></summary>
		public const string CBATCHREF = "cBatchRef";

		/// <summary><c>"fValidationTotDeposits"</c></summary>
		public const string FVALIDATIONTOTDEPOSITS = "fValidationTotDeposits";

		/// <summary><c>"fValidationTotPayments"</c></summary>
		public const string FVALIDATIONTOTPAYMENTS = "fValidationTotPayments";

		/// <summary><c>"iCurrencyID"</c></summary>
		public const string ICURRENCYID = "iCurrencyID";

		/// <summary><c>"bPromptGlobalChanges"</c></summary>
		public const string BPROMPTGLOBALCHANGES = "bPromptGlobalChanges";

		/// <summary><c>"bTransDateOnCheque"</c></summary>
		public const string BTRANSDATEONCHEQUE = "bTransDateOnCheque";

		/// <summary><c>"dDateBatchCreated"</c></summary>
		public const string DDATEBATCHCREATED = "dDateBatchCreated";

		/// <summary><c>"iAgentBatchCreated"</c></summary>
		public const string IAGENTBATCHCREATED = "iAgentBatchCreated";

		/// <summary><c>"iAgentCheckedOut"</c></summary>
		public const string IAGENTCHECKEDOUT = "iAgentCheckedOut";

		/// <summary><c>"bApplySettDisc"</c></summary>
		public const string BAPPLYSETTDISC = "bApplySettDisc";

		/// <summary><c>"bAllowZeroValues"</c></summary>
		public const string BALLOWZEROVALUES = "bAllowZeroValues";

		/// <summary><c>"bARAllowLinkedAccounts"</c></summary>
		public const string BARALLOWLINKEDACCOUNTS = "bARAllowLinkedAccounts";

		/// <summary><c>"bInterBranchBatch"</c></summary>
		public const string BINTERBRANCHBATCH = "bInterBranchBatch";

		/// <summary><c>"iBranchLoanAccountID"</c></summary>
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";

		/// <summary><c>"bOnlyAllowForCurrency"</c></summary>
		public const string BONLYALLOWFORCURRENCY = "bOnlyAllowForCurrency";

		/// <summary><c>"dProcessedDate"</c></summary>
		public const string DPROCESSEDDATE = "dProcessedDate";

		/// <summary><c>"bAutoAllocBBForward"</c></summary>
		public const string BAUTOALLOCBBFORWARD = "bAutoAllocBBForward";

		/// <summary><c>"bAutoAllocOpenItem"</c></summary>
		public const string BAUTOALLOCOPENITEM = "bAutoAllocOpenItem";

		/// <summary><c>"bEFTSExport"</c></summary>
		public const string BEFTSEXPORT = "bEFTSExport";

		/// <summary><c>"xBankAccAttribute"</c></summary>
		public const string XBANKACCATTRIBUTE = "xBankAccAttribute";

		/// <summary><c>"xARAccAttribute"</c></summary>
		public const string XARACCATTRIBUTE = "xARAccAttribute";

		/// <summary><c>"xAPAccAttribute"</c></summary>
		public const string XAPACCATTRIBUTE = "xAPAccAttribute";

		/// <summary><c>"xInputTaxAccAttribute"</c></summary>
		public const string XINPUTTAXACCATTRIBUTE = "xInputTaxAccAttribute";

		/// <summary><c>"xOutputTaxAccAttribute"</c></summary>
		public const string XOUTPUTTAXACCATTRIBUTE = "xOutputTaxAccAttribute";

		/// <summary><c>"_btblCbBatches_iBranchID"</c></summary>
		public const string _BTBLCBBATCHES_IBRANCHID = "_btblCbBatches_iBranchID";

		/// <summary><c>"_btblCbBatches_dCreatedDate"</c></summary>
		public const string _BTBLCBBATCHES_DCREATEDDATE = "_btblCbBatches_dCreatedDate";

		/// <summary><c>"_btblCbBatches_dModifiedDate"</c></summary>
		public const string _BTBLCBBATCHES_DMODIFIEDDATE = "_btblCbBatches_dModifiedDate";

		/// <summary><c>"_btblCbBatches_iCreatedBranchID"</c></summary>
		public const string _BTBLCBBATCHES_ICREATEDBRANCHID = "_btblCbBatches_iCreatedBranchID";

		/// <summary><c>"_btblCbBatches_iModifiedBranchID"</c></summary>
		public const string _BTBLCBBATCHES_IMODIFIEDBRANCHID = "_btblCbBatches_iModifiedBranchID";

		/// <summary><c>"_btblCbBatches_iCreatedAgentID"</c></summary>
		public const string _BTBLCBBATCHES_ICREATEDAGENTID = "_btblCbBatches_iCreatedAgentID";

		/// <summary><c>"_btblCbBatches_iModifiedAgentID"</c></summary>
		public const string _BTBLCBBATCHES_IMODIFIEDAGENTID = "_btblCbBatches_iModifiedAgentID";

		/// <summary><c>"bAutoAllocByReference"</c></summary>
		public const string BAUTOALLOCBYREFERENCE = "bAutoAllocByReference";

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DBCbBatches()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatches");

			fieldManager.Declare(IDBATCHES, 0);
			fieldManager.Declare(CBATCHNO, String.Empty);
			fieldManager.Declare(CBATCHDESC, String.Empty);
			fieldManager.Declare(BMODULEGL, false);
			fieldManager.Declare(BMODULEAR, false);
			fieldManager.Declare(BMODULEAP, false);
			fieldManager.Declare(IINPUTTAXID, 0);
			fieldManager.Declare(IINPUTTAXACCID, 0);
			fieldManager.Declare(IOUTPUTTAXID, 0);
			fieldManager.Declare(IOUTPUTTAXACCID, 0);
			fieldManager.Declare(BCALCTAX, false);
			fieldManager.Declare(ITRCODEID, 0);
			fieldManager.Declare(BCLEARBATCH, false);
			fieldManager.Declare(IDATELINEOPT, 0);
			fieldManager.Declare(DDEFDATE, Defaults.NullDate);
			fieldManager.Declare(IREFLINEOPT, 0);
			fieldManager.Declare(CDEFREF, String.Empty);
			fieldManager.Declare(IDESCLINEOPT, 0);
			fieldManager.Declare(CDEFDESC, String.Empty);
			fieldManager.Declare(IGLBANKACCID, 0);
			fieldManager.Declare(IGLARACCID, 0);
			fieldManager.Declare(IGLAPACCID, 0);
			fieldManager.Declare(IDEFMODULE, 0);
			fieldManager.Declare(BALLOWDISC, false);
			fieldManager.Declare(IARDISCTRCODEID, 0);
			fieldManager.Declare(IAPDISCTRCODEID, 0);
			fieldManager.Declare(CDISCDESC, String.Empty);
			fieldManager.Declare(BCHECKEDOUT, false);
			fieldManager.Declare(BDUPREFS, false);
			fieldManager.Declare(BPRINTCHEQUE, false);
			fieldManager.Declare(BINCLUDEBANKSTATEMENT, false);
			fieldManager.Declare(IMAXRECUR, 0);
			fieldManager.Declare(IBATCHPOSTED, 0);
			fieldManager.Declare(CBATCHREF, String.Empty);
			fieldManager.Declare(FVALIDATIONTOTDEPOSITS, 0d);
			fieldManager.Declare(FVALIDATIONTOTPAYMENTS, 0d);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(BPROMPTGLOBALCHANGES, false);
			fieldManager.Declare(BTRANSDATEONCHEQUE, false);
			fieldManager.Declare(DDATEBATCHCREATED, Defaults.NullDate);
			fieldManager.Declare(IAGENTBATCHCREATED, 0);
			fieldManager.Declare(IAGENTCHECKEDOUT, 0);
			fieldManager.Declare(BAPPLYSETTDISC, false);
			fieldManager.Declare(BALLOWZEROVALUES, false);
			fieldManager.Declare(BARALLOWLINKEDACCOUNTS, false);
			fieldManager.Declare(BINTERBRANCHBATCH, false);
			fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
			fieldManager.Declare(BONLYALLOWFORCURRENCY, false);
			fieldManager.Declare(DPROCESSEDDATE, Defaults.NullDate);
			fieldManager.Declare(BAUTOALLOCBBFORWARD, false);
			fieldManager.Declare(BAUTOALLOCOPENITEM, false);
			fieldManager.Declare(BEFTSEXPORT, false);
			fieldManager.Declare(XBANKACCATTRIBUTE, null);
			fieldManager.Declare(XARACCATTRIBUTE, null);
			fieldManager.Declare(XAPACCATTRIBUTE, null);
			fieldManager.Declare(XINPUTTAXACCATTRIBUTE, null);
			fieldManager.Declare(XOUTPUTTAXACCATTRIBUTE, null);
			fieldManager.Declare(_BTBLCBBATCHES_IBRANCHID, 0);
			fieldManager.Declare(_BTBLCBBATCHES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCBBATCHES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCBBATCHES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCBBATCHES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCBBATCHES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLCBBATCHES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BAUTOALLOCBYREFERENCE, false);
			fieldManager.Declare(IDBATCHES, 0, true);

			tableName		= TABLENAME;
			branchIDFieldName = _BTBLCBBATCHES_IBRANCHID;

		}


		/// <summary>
		/// Creates a new object instance, based on the 
		/// primary key and retrieving all the other field values from the database.
		/// </summary>
		/// <param name="idBatches"></param>
		public static DBCbBatches GetRecord(int idBatches)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatches from PK");
			if(idBatches == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CbBatches with idBatches == 0");
			DBCbBatches record = new DBCbBatches();
			record.Get(idBatches);
			return record;
		}
		#endregion

		#region Virtual method implementations

		/// <summary>
		/// Retrieve field value data for this object instance, using
		/// the primary key value as criteria in the database select command.
		/// </summary>
		/// <param name="idBatches">Value for database field: <c>idBatches</c>.</param>
		public override void Get(int idBatches)
		{
			string criteria = null;

			// Remove char delimiters which are not used for int datatype
			criteria = String.Format(@"
				idBatches = {0} 
			", idBatches);

			Get(criteria);
		}


		/// <summary>
		/// Get a record based on a WHERE clause containing
		/// references to columns in the MAIN (core) database table.
		/// </summary>
		/// <remarks>
		/// Throws an exception if no matching record was found.
		/// </remarks>
		/// <param name="criteria">Search criteria which must return a single result record, or results in an exception.</param>
		/// <exception cref="EvolutionDatabaseException"/>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblCbBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand(@"select top 1 * from [_btblCbBatches] where ", dbConn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(criteria == null || criteria.Length == 0) 
				throw new EvolutionException("Cannot retrieve _btblCbBatches record without criteria");

			sqlCommand.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_btblCbBatches) cannot be retrieved: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);
			if(! dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("CbBatches record with '{0}' was not found.", criteria.Trim());
			}

			try 
			{
				dr.Read();
				readFields(dr);
			} 
			finally 
			{
				dr.Close(); 
			}
		}


		/// <summary>
		/// Retrieve the primary key of the table by passing none/some/all of the criteria fields separated by " and ".
		/// This is a convenience function for <see cref="GetID(string, string, string)"><c>GetID(string joins, string filters, string order)</c></see>.
		/// </summary>
		/// <param name="criteria">Zero-length string, or conditional constraints which must return a single column and row value, or results in an exception.</param>
		/// <returns>ID of the record which fits the criteria</returns>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// Get the ID of a record based on a WHERE clause 
		/// containing references to columns in the MAIN (core)
		/// database table.
		/// </summary>
		/// <param name="joins">Zero-length string, or JOIN extensions to the query.</param>
		/// <param name="filters">Zero-length string, or conditional constraints which must return a single column and row value, or results in an exception.</param>
		/// <param name="order">Zero-length string, or the sort order on which to base searches.</param>
		/// <returns>ID of the record which fits the criteria</returns>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCbBatches");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand(@"select top 1 idBatches from [_btblCbBatches] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), dbConn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			Object id = null;

			// Open the database
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			
			id = sqlCommand.ExecuteScalar();
			if ( id == null )
			{
				return -1;
			}
			else
			{
				return (int)id;
			}
		}


		/// <summary>
		/// List records from the database that match the specified criteria. A simple filter function.
		/// </summary>
		/// <param name="joins">JOIN extensions to the query. If none defined, provide a zero-length string.</param>
		/// <param name="filters">Conditional constraints of a valid SQL statement. If none defined, provide a zero-length string. This value is injected into the "WHERE" part of the SQL. If malformed SQL is provided, the database will return an exception.</param>
		/// <returns>A datatable containing the contents of the SQL command.</returns>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}


		/// <summary>
		/// List records from the database.
		/// </summary>
		/// <param name="joins">JOIN extensions to the query. If none defined, provide a zero-length string. This value is injected after the table name in the SQL. If malformed SQL is provided, the database will return an exception.</param>
		/// <param name="filters">Conditional constraints of a valid SQL statement. If none defined, provide a zero-length string. This value is injected into the "WHERE" part of the SQL. If malformed SQL is provided, the database will return an exception.</param>
		/// <param name="order">The sort order on which to base searches. If none defined, provide a zero-length string.</param>
		/// <returns>A datatable containing the contents of the SQL command.</returns>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblCbBatches");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand(@"select * from [_btblCbBatches] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), dbConn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			da.SelectCommand = sqlCommand;

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			da.Fill(dataTable);

			return dataTable;
		}


		/// <summary>
		/// Insert this RecordWrapperBase instance into the database.
		/// ID Record Identifier field(s) are retrieved after insert and
		/// these object fields are refreshed with values from the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCbBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", dbConn);
			StringBuilder insertSQL = new StringBuilder();

			insertSQL.Append("insert into [_btblCbBatches] (\n");
			bool first = true;
			foreach(string key in writableFields.FieldNames) 
			{
				if (first) insertSQL.Append("\t ");
				else insertSQL.Append("\t,");
				insertSQL.Append(key + "\n");
				first = false;
			}
			insertSQL.Append(")\nvalues (\n");
			first = true;
			foreach(string key in writableFields.FieldNames) 
			{
				if (first) insertSQL.Append("\t @");
				else insertSQL.Append("\t,@");
				insertSQL.Append(key + "\n");
				first = false;
			}
			insertSQL.Append(")\n");

			insertSQL.Append("select scope_identity() ");

			sqlCommand.CommandText = insertSQL.ToString();
			foreach(string key in writableFields.FieldNames) 
			{
				if (fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					sqlCommand.Parameters.AddWithValue(@"@" + key, DBNull.Value);
				else
					sqlCommand.Parameters.AddWithValue(@"@" + key, fields[key]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_btblCbBatches) cannot be inserted: database connection has not been initialised.");

			// Open the database
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDBATCHES] = Convert.ToInt32(sqlCommand.ExecuteScalar());

		}


		/// <summary>
		/// Update this DBCbBatches instance in the database, writing
		/// changes to all fields marked as "dirty".
		/// </summary>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblCbBatches");

			// Check there is something "dirty" to write
			if (modifiedFields.Count == 0)
				return;

			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand sqlCommand = new SqlCommand("", dbConn);
			StringBuilder updateSQL = new StringBuilder();

			updateSQL.Append("update [_btblCbBatches] set\n");

			bool first = true;
			foreach(string key in modifiedFields.FieldNames) 
			{
				if (first) updateSQL.Append("\t ");
				else updateSQL.Append("\t,");
				updateSQL.Append(key + " = @" + key + "\n");
				first = false;
			}

			updateSQL.Append("where ");

			updateSQL.Append("idBatches = @idBatches\n");

			sqlCommand.CommandText = updateSQL.ToString();
			foreach(string key in modifiedFields.FieldNames) 
			{
				if (fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					sqlCommand.Parameters.AddWithValue(@"@" + key, DBNull.Value);
				else
					sqlCommand.Parameters.AddWithValue(@"@" + key, fields[key]);
			}

			sqlCommand.Parameters.AddWithValue(@"@" + "idBatches", fields[IDBATCHES]);

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			// Open the database
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else if (sqlCommand.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}


		/// <summary>
		/// Delete this DBCbBatches instance from the database.
		/// The object instance remains, and may be used (if required)
		/// to Insert another database row.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblCbBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", dbConn);
			StringBuilder deleteSQL = new StringBuilder();

			deleteSQL.Append(@"delete from [_btblCbBatches] where ");

			bool first = true;
			foreach(string key in readOnlyFields.FieldNames) 
			{
				if (!first) 
					deleteSQL.Append("\n\t and ");
				deleteSQL.Append(key + " = @" + key + "\n");
				first = false;
			}

			sqlCommand.CommandText = deleteSQL.ToString();

			foreach(string key in readOnlyFields.FieldNames) 
			{
				sqlCommand.Parameters.AddWithValue(@"@" + key, fields[key]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			// Open the database
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else if (sqlCommand.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}


		/// <summary>
		/// Delete a DBCbBatches record from the database without any knowledge
		/// of current object instances who map to the table.
		/// </summary>
		/// <param name="idBatches">Value for database field: <c>idBatches</c>.</param>
		/// <exception cref="EvolutionDatabaseException"/>
		[DebuggerStepThrough]
		public static void Delete(int idBatches)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblCbBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", dbConn);
			sqlCommand.CommandText = @"delete from [_btblCbBatches] 
				where idBatches = @idBatches ";
			sqlCommand.Parameters.AddWithValue("@idBatches", idBatches);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			// Open the database
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) 
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else if (sqlCommand.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		#endregion

		#region Properties

		/// <summary>
		/// Strongly-typed property for database field: idBatches.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>idBatches</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Unique batch number - primary key</i>.
		/// </remarks>
		public int idBatches
		{
			get { return (int)readOnlyFields[IDBATCHES]; }
			set { readOnlyFields[IDBATCHES] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: cBatchNo.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>cBatchNo</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Batch number/name user defined and used to identify batch</i>.
		/// </remarks>
		public string cBatchNo
		{
			get { return (string)fields[CBATCHNO]; }
			set
			{
				if (value == null)
				{
					fields[CBATCHNO] = String.Empty;
					return;
				}
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchNo' in table '_btblCbBatches' accepts a maximum character length of 50.");
				fields[CBATCHNO] = value;
			}
		}

		/// <summary>
		/// Strongly-typed property for database field: cBatchDesc.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>cBatchDesc</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Batch description - default for all transactions</i>.
		/// </remarks>
		public string cBatchDesc
		{
			get { return (string)fields[CBATCHDESC]; }
			set
			{
				if (value == null)
				{
					fields[CBATCHDESC] = String.Empty;
					return;
				}
				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchDesc' in table '_btblCbBatches' accepts a maximum character length of 40.");
				fields[CBATCHDESC] = value;
			}
		}

		/// <summary>
		/// Strongly-typed property for database field: bModuleGL.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bModuleGL</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If batch is GL - then 1 (true) else 0 (false)</i>.
		/// </remarks>
		public bool bModuleGL
		{
			get { return (bool)fields[BMODULEGL]; }
			set { fields[BMODULEGL] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bModuleAR.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bModuleAR</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If batch is AR - then 1 (true) else 0 (false)</i>.
		/// </remarks>
		public bool bModuleAR
		{
			get { return (bool)fields[BMODULEAR]; }
			set { fields[BMODULEAR] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bModuleAP.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bModuleAP</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If batch is AP - then 1 (true) else 0 (false)</i>.
		/// </remarks>
		public bool bModuleAP
		{
			get { return (bool)fields[BMODULEAP]; }
			set { fields[BMODULEAP] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iInputTaxID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iInputTaxID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Tax Code ID corresponding to cInputTaxName</i>.
		/// </remarks>
		public int iInputTaxID
		{
			get { return (int)fields[IINPUTTAXID]; }
			set { fields[IINPUTTAXID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iInputTaxAccID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iInputTaxAccID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Ledger account used to send input tax allocation to</i>.
		/// </remarks>
		public int iInputTaxAccID
		{
			get { return (int)fields[IINPUTTAXACCID]; }
			set { fields[IINPUTTAXACCID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iOutputTaxID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iOutputTaxID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Tax code ID corresponding to cOutputTaxname</i>.
		/// </remarks>
		public int iOutputTaxID
		{
			get { return (int)fields[IOUTPUTTAXID]; }
			set { fields[IOUTPUTTAXID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iOutputTaxAccID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iOutputTaxAccID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Ledger account ID used to post output taxes to</i>.
		/// </remarks>
		public int iOutputTaxAccID
		{
			get { return (int)fields[IOUTPUTTAXACCID]; }
			set { fields[IOUTPUTTAXACCID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bCalcTax.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bCalcTax</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Whether the system calculates the tax or not</i>.
		/// </remarks>
		public bool bCalcTax
		{
			get { return (bool)fields[BCALCTAX]; }
			set { fields[BCALCTAX] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iTrCodeID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iTrCodeID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID corresponding to cTrCode</i>.
		/// </remarks>
		public int iTrCodeID
		{
			get { return (int)fields[ITRCODEID]; }
			set { fields[ITRCODEID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bClearBatch.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bClearBatch</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>To clear the batch or not when defaults are updated to this batch</i>.
		/// </remarks>
		public bool bClearBatch
		{
			get { return (bool)fields[BCLEARBATCH]; }
			set { fields[BCLEARBATCH] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iDateLineOpt.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iDateLineOpt</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>0 = ignore, 1 = default, 2 = opening balance</i>.
		/// </remarks>
		public int iDateLineOpt
		{
			get { return (int)fields[IDATELINEOPT]; }
			set { fields[IDATELINEOPT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: dDefDate.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>dDefDate</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction date</i>.
		/// </remarks>
		public DateTime dDefDate
		{
			get { if(fields[DDEFDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DDEFDATE]; }
			set { fields[DDEFDATE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iRefLineOpt.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iRefLineOpt</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>0 = ignore, 1 = default</i>.
		/// </remarks>
		public int iRefLineOpt
		{
			get { return (int)fields[IREFLINEOPT]; }
			set { fields[IREFLINEOPT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: cDefRef.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>cDefRef</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default reference</i>.
		/// </remarks>
		public string cDefRef
		{
			get { return (string)fields[CDEFREF]; }
			set
			{
				if (value == null)
				{
					fields[CDEFREF] = String.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefRef' in table '_btblCbBatches' accepts a maximum character length of 20.");
				fields[CDEFREF] = value;
			}
		}

		/// <summary>
		/// Strongly-typed property for database field: iDescLineOpt.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iDescLineOpt</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>0 = ignore, 1 = default</i>.
		/// </remarks>
		public int iDescLineOpt
		{
			get { return (int)fields[IDESCLINEOPT]; }
			set { fields[IDESCLINEOPT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: cDefDesc.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>cDefDesc</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction description</i>.
		/// </remarks>
		public string cDefDesc
		{
			get { return (string)fields[CDEFDESC]; }
			set
			{
				if (value == null)
				{
					fields[CDEFDESC] = String.Empty;
					return;
				}
				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefDesc' in table '_btblCbBatches' accepts a maximum character length of 40.");
				fields[CDEFDESC] = value;
			}
		}

		/// <summary>
		/// Strongly-typed property for database field: iGLBankAccID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iGLBankAccID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of the bank account to post transactions to</i>.
		/// </remarks>
		public int iGLBankAccID
		{
			get { return (int)fields[IGLBANKACCID]; }
			set { fields[IGLBANKACCID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iGLARAccID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iGLARAccID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of the debtor control account to post transactions to</i>.
		/// </remarks>
		public int iGLARAccID
		{
			get { return (int)fields[IGLARACCID]; }
			set { fields[IGLARACCID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iGLAPAccID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iGLAPAccID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of the creditor control account to post transaction to</i>.
		/// </remarks>
		public int iGLAPAccID
		{
			get { return (int)fields[IGLAPACCID]; }
			set { fields[IGLAPACCID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iDefModule.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iDefModule</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>0=GL, 1=AR, 2=AP</i>.
		/// </remarks>
		public int iDefModule
		{
			get { return (int)fields[IDEFMODULE]; }
			set { fields[IDEFMODULE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bAllowDisc.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bAllowDisc</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If 1 (true) then allow entry of discounts on trans</i>.
		/// </remarks>
		public bool bAllowDisc
		{
			get { return (bool)fields[BALLOWDISC]; }
			set { fields[BALLOWDISC] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iARDiscTrCodeID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iARDiscTrCodeID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of AR discount transaction code</i>.
		/// </remarks>
		public int iARDiscTrCodeID
		{
			get { return (int)fields[IARDISCTRCODEID]; }
			set { fields[IARDISCTRCODEID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iAPDiscTrCodeID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iAPDiscTrCodeID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of AP Discount Transaction Code</i>.
		/// </remarks>
		public int iAPDiscTrCodeID
		{
			get { return (int)fields[IAPDISCTRCODEID]; }
			set { fields[IAPDISCTRCODEID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: cDiscDesc.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>cDiscDesc</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default discount details for transaction</i>.
		/// </remarks>
		public string cDiscDesc
		{
			get { return (string)fields[CDISCDESC]; }
			set
			{
				if (value == null)
				{
					fields[CDISCDESC] = String.Empty;
					return;
				}
				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDiscDesc' in table '_btblCbBatches' accepts a maximum character length of 40.");
				fields[CDISCDESC] = value;
			}
		}

		/// <summary>
		/// Strongly-typed property for database field: bCheckedOut.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bCheckedOut</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Batch is checked out - 0/false = no, 1/true = yes</i>.
		/// </remarks>
		public bool bCheckedOut
		{
			get { return (bool)fields[BCHECKEDOUT]; }
			set { fields[BCHECKEDOUT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bDupRefs.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bDupRefs</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Duplicate references - 0/false = no, 1/true = yes</i>.
		/// </remarks>
		public bool bDupRefs
		{
			get { return (bool)fields[BDUPREFS]; }
			set { fields[BDUPREFS] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bPrintCheque.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bPrintCheque</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Print the cheque - 0/false = no, 1/true = yes</i>.
		/// </remarks>
		public bool bPrintCheque
		{
			get { return (bool)fields[BPRINTCHEQUE]; }
			set { fields[BPRINTCHEQUE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bIncludeBankStatement.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bIncludeBankStatement</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Batch contains bank statement - 0/false = no, 1/true - yes</i>.
		/// </remarks>
		public bool bIncludeBankStatement
		{
			get { return (bool)fields[BINCLUDEBANKSTATEMENT]; }
			set { fields[BINCLUDEBANKSTATEMENT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iMaxRecur.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iMaxRecur</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Maximum occurences of recurring entries allowed</i>.
		/// </remarks>
		public int iMaxRecur
		{
			get { return (int)fields[IMAXRECUR]; }
			set { fields[IMAXRECUR] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iBatchPosted.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iBatchPosted</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>1 - if it has been posted</i>.
		/// </remarks>
		public int iBatchPosted
		{
			get { return (int)fields[IBATCHPOSTED]; }
			set { fields[IBATCHPOSTED] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: cBatchRef.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>cBatchRef</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Batch reference to be used - if config setting present</i>.
		/// </remarks>
		public string cBatchRef
		{
			get { return (string)fields[CBATCHREF]; }
			set
			{
				if (value == null)
				{
					fields[CBATCHREF] = String.Empty;
					return;
				}
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRef' in table '_btblCbBatches' accepts a maximum character length of 50.");
				fields[CBATCHREF] = value;
			}
		}

		/// <summary>
		/// Strongly-typed property for database field: fValidationTotDeposits.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>fValidationTotDeposits</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Validation value for the statement receipt transactions in batch</i>.
		/// </remarks>
		public double fValidationTotDeposits
		{
			get { return (double)fields[FVALIDATIONTOTDEPOSITS]; }
			set { fields[FVALIDATIONTOTDEPOSITS] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: fValidationTotPayments.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>fValidationTotPayments</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Validation value for the statement payment transactions in batch</i>.
		/// </remarks>
		public double fValidationTotPayments
		{
			get { return (double)fields[FVALIDATIONTOTPAYMENTS]; }
			set { fields[FVALIDATIONTOTPAYMENTS] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iCurrencyID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iCurrencyID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction Currency ID - only if country number is pre 4.7g</i>.
		/// </remarks>
		public int iCurrencyID
		{
			get { return (int)fields[ICURRENCYID]; }
			set { fields[ICURRENCYID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bPromptGlobalChanges.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bPromptGlobalChanges</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If this is true, it prompts user when changing default values</i>.
		/// </remarks>
		public bool bPromptGlobalChanges
		{
			get { return (bool)fields[BPROMPTGLOBALCHANGES]; }
			set { fields[BPROMPTGLOBALCHANGES] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bTransDateOnCheque.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bTransDateOnCheque</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Indicates if cheques in this batch should use the transaction date as the issue date</i>.
		/// </remarks>
		public bool bTransDateOnCheque
		{
			get { return (bool)fields[BTRANSDATEONCHEQUE]; }
			set { fields[BTRANSDATEONCHEQUE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: dDateBatchCreated.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>dDateBatchCreated</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Date batch was created in G/L, A/R or A/P transaction module</i>.
		/// </remarks>
		public DateTime dDateBatchCreated
		{
			get { if(fields[DDATEBATCHCREATED] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DDATEBATCHCREATED]; }
			set { fields[DDATEBATCHCREATED] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iAgentBatchCreated.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iAgentBatchCreated</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of agent who created batch</i>.
		/// </remarks>
		public int iAgentBatchCreated
		{
			get { return (int)fields[IAGENTBATCHCREATED]; }
			set { fields[IAGENTBATCHCREATED] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iAgentCheckedOut.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iAgentCheckedOut</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>ID of agent who has batch checked out</i>.
		/// </remarks>
		public int iAgentCheckedOut
		{
			get { return (int)fields[IAGENTCHECKEDOUT]; }
			set { fields[IAGENTCHECKEDOUT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bApplySettDisc.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bApplySettDisc</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Whether or not to apply settlement discount</i>.
		/// </remarks>
		public bool bApplySettDisc
		{
			get { return (bool)fields[BAPPLYSETTDISC]; }
			set { fields[BAPPLYSETTDISC] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bAllowZeroValues.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bAllowZeroValues</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If true then allow zero values in transactions</i>.
		/// </remarks>
		public bool bAllowZeroValues
		{
			get { return (bool)fields[BALLOWZEROVALUES]; }
			set { fields[BALLOWZEROVALUES] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bARAllowLinkedAccounts.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bARAllowLinkedAccounts</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Allow linked accounts (not used for AP - always true), default</i>.
		/// </remarks>
		public bool bARAllowLinkedAccounts
		{
			get { return (bool)fields[BARALLOWLINKEDACCOUNTS]; }
			set { fields[BARALLOWLINKEDACCOUNTS] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bInterBranchBatch.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bInterBranchBatch</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If this is true, then the batch is an IBT batch</i>.
		/// </remarks>
		public bool bInterBranchBatch
		{
			get { return (bool)fields[BINTERBRANCHBATCH]; }
			set { fields[BINTERBRANCHBATCH] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: iBranchLoanAccountID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>iBranchLoanAccountID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Debtors/creditors account for the transactions</i>.
		/// </remarks>
		public int iBranchLoanAccountID
		{
			get { return (int)fields[IBRANCHLOANACCOUNTID]; }
			set { fields[IBRANCHLOANACCOUNTID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bOnlyAllowForCurrency.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bOnlyAllowForCurrency</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>If true then this batch can only be used for i.iCurrencyID</i>.
		/// </remarks>
		public bool bOnlyAllowForCurrency
		{
			get { return (bool)fields[BONLYALLOWFORCURRENCY]; }
			set { fields[BONLYALLOWFORCURRENCY] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: dProcessedDate.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>dProcessedDate</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The last day any transactions were posted from this batch</i>.
		/// </remarks>
		public DateTime dProcessedDate
		{
			get { if(fields[DPROCESSEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DPROCESSEDDATE]; }
			set { fields[DPROCESSEDDATE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bAutoAllocBBForward.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bAutoAllocBBForward</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Whether to automatically allocate brought forward transactions</i>.
		/// </remarks>
		public bool bAutoAllocBBForward
		{
			get { return (bool)fields[BAUTOALLOCBBFORWARD]; }
			set { fields[BAUTOALLOCBBFORWARD] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bAutoAllocOpenItem.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bAutoAllocOpenItem</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Whether to automatically allocate 'open item' mode transactions</i>.
		/// </remarks>
		public bool bAutoAllocOpenItem
		{
			get { return (bool)fields[BAUTOALLOCOPENITEM]; }
			set { fields[BAUTOALLOCOPENITEM] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bEFTSExport.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bEFTSExport</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Whether cheques in this batch should be EFTS Exported</i>.
		/// </remarks>
		public bool bEFTSExport
		{
			get { return (bool)fields[BEFTSEXPORT]; }
			set { fields[BEFTSEXPORT] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: xBankAccAttribute.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>xBankAccAttribute</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction Bank Account Custom Attribute Data</i>.
		/// </remarks>
		public object xBankAccAttribute
		{
			get { return fields[XBANKACCATTRIBUTE]; }
			set { fields[XBANKACCATTRIBUTE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: xARAccAttribute.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>xARAccAttribute</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction Debtors Control Account Custom Attribute Data</i>.
		/// </remarks>
		public object xARAccAttribute
		{
			get { return fields[XARACCATTRIBUTE]; }
			set { fields[XARACCATTRIBUTE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: xAPAccAttribute.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>xAPAccAttribute</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction Creditors Control Account Custom Attribute Data</i>.
		/// </remarks>
		public object xAPAccAttribute
		{
			get { return fields[XAPACCATTRIBUTE]; }
			set { fields[XAPACCATTRIBUTE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: xInputTaxAccAttribute.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>xInputTaxAccAttribute</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction Input Tax Account Custom Attribute Data</i>.
		/// </remarks>
		public object xInputTaxAccAttribute
		{
			get { return fields[XINPUTTAXACCATTRIBUTE]; }
			set { fields[XINPUTTAXACCATTRIBUTE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: xOutputTaxAccAttribute.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>xOutputTaxAccAttribute</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Default transaction Ouput Tax Account Custom Attribute Data</i>.
		/// </remarks>
		public object xOutputTaxAccAttribute
		{
			get { return fields[XOUTPUTTAXACCATTRIBUTE]; }
			set { fields[XOUTPUTTAXACCATTRIBUTE] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_iBranchID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_iBranchID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The id of the branch to which this record belongs - used for Company Policing</i>.
		/// </remarks>
		public int _btblCbBatches_iBranchID
		{
			get { return (int)fields[_BTBLCBBATCHES_IBRANCHID]; }
			set { fields[_BTBLCBBATCHES_IBRANCHID] = value; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_dCreatedDate.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_dCreatedDate</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The date and time at which this record was created</i>.
		/// </remarks>
		public DateTime _btblCbBatches_dCreatedDate
		{
			get { if(fields[_BTBLCBBATCHES_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_BTBLCBBATCHES_DCREATEDDATE]; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_dModifiedDate.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_dModifiedDate</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The date and time of previous modification to this record</i>.
		/// </remarks>
		public DateTime _btblCbBatches_dModifiedDate
		{
			get { if(fields[_BTBLCBBATCHES_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_BTBLCBBATCHES_DMODIFIEDDATE]; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_iCreatedBranchID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_iCreatedBranchID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The id of the branch where this record was created</i>.
		/// </remarks>
		public int _btblCbBatches_iCreatedBranchID
		{
			get { return (int)fields[_BTBLCBBATCHES_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_iModifiedBranchID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_iModifiedBranchID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The id of the branch where this record was last modified</i>.
		/// </remarks>
		public int _btblCbBatches_iModifiedBranchID
		{
			get { return (int)fields[_BTBLCBBATCHES_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_iCreatedAgentID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_iCreatedAgentID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The id of the agent who created this record</i>.
		/// </remarks>
		public int _btblCbBatches_iCreatedAgentID
		{
			get { return (int)fields[_BTBLCBBATCHES_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// Strongly-typed property for database field: _btblCbBatches_iModifiedAgentID.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>_btblCbBatches_iModifiedAgentID</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>The id of the agent who last modified this record</i>.
		/// </remarks>
		public int _btblCbBatches_iModifiedAgentID
		{
			get { return (int)fields[_BTBLCBBATCHES_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// Strongly-typed property for database field: bAutoAllocByReference.
		/// </summary>
		/// <remarks>
		/// Corresponds to field <c>bAutoAllocByReference</c> in database table <c>_btblCbBatches</c>.<br />
		/// Table description: <i>Stores details of every batch entered by the user (for all modules)</i>.<br /> 
		/// Field description: <i>Whether to automatically allocate transactions based on matching ledger account and reference - new for V6.0</i>.
		/// </remarks>
		public bool bAutoAllocByReference
		{
			get { return (bool)fields[BAUTOALLOCBYREFERENCE]; }
			set { fields[BAUTOALLOCBYREFERENCE] = value; }
		}

#endregion

		#region ICloneable

		/// <summary>
		/// Return a copy of this object.
		/// </summary>
		public override object Clone()
		{
			DBCbBatches retVal = MemberwiseClone() as DBCbBatches;
			retVal.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			retVal.mapFieldManager();
			return retVal;
		}

		#endregion
	}
}
