/*
 * Maps one row of the JobTxTp table onto a record object built on RecordWrapperBase, with typed
 * properties that read and write values kept in the inherited field collections. A new instance
 * declares every column with a default; GetRecord or Get then fills it from the first row matching
 * an id or a raw SQL criteria string, while the static GetID and List query the table without an
 * instance. Insert sends the writable fields and keeps the identity the database returns, Update
 * sends only modified fields keyed on idJobTxTp, and the two Delete methods remove by the
 * read-only key fields or by a given id. Each call opens a closed connection (List leaves that to
 * SqlDataAdapter.Fill) and enlists in SyreTra.DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using SyreTra;

namespace SyreTra.Internal.Database
{
/// <summary>
/// Column values are kept in collections inherited from RecordWrapperBase; the properties below
/// only cast them and check a few of them on the way in.
/// </summary>
internal class DBJobTxTp : RecordWrapperBase, ICacheable
	{
	#region Public fields
	public const string TABLENAME = "JobTxTp";
	public const string IDJOBTXTP = "idJobTxTp";
	public const string TXTYPE = "TxType";
	public const string DESCRIPTION = "Description";
	public const string SOURCE = "Source";
	public const string OVERHEADPERCENT = "OverheadPercent";
	public const string M1WIPLINK = "M1WIPLink";
	public const string M1RECOVERYLINK = "M1RecoveryLink";
	public const string M1STOCKLINK = "M1StockLink";
	public const string M1CREDITORLINK = "M1CreditorLink";
	public const string M1TAXLINK = "M1TaxLink";
	public const string M1SALESLINK = "M1SalesLink";
	public const string M1COSLINK = "M1COSLink";
	public const string M1DEBTORLINK = "M1DebtorLink";
	public const string M2WIPLINK = "M2WIPLink";
	public const string M2RECOVERYLINK = "M2RecoveryLink";
	public const string M2STOCKLINK = "M2StockLink";
	public const string M2CREDITORLINK = "M2CreditorLink";
	public const string M2TAXLINK = "M2TaxLink";
	public const string M2SALESLINK = "M2SalesLink";
	public const string M2COSLINK = "M2COSLink";
	public const string M2DEBTORLINK = "M2DebtorLink";
	public const string ITAXTYPEIDINV = "iTaxTypeIDInv";
	public const string ITAXTYPEIDGRV = "iTaxTypeIDGrv";
	public const string BSALESFILTER = "bSalesFilter";
	public const string ISELLINGTAXGROUPID = "iSellingTaxGroupID";
	public const string ICOSTTAXGROUPID = "iCostTaxGroupID";
	/// <summary>
	/// Columns from here on carry the table name as a prefix; the created/modified ones are exposed
	/// get-only further down.
	/// </summary>
	public const string JOBTXTP_IBRANCHID = "JobTxTp_iBranchID";
	public const string JOBTXTP_DCREATEDDATE = "JobTxTp_dCreatedDate";
	public const string JOBTXTP_DMODIFIEDDATE = "JobTxTp_dModifiedDate";
	public const string JOBTXTP_ICREATEDBRANCHID = "JobTxTp_iCreatedBranchID";
	public const string JOBTXTP_IMODIFIEDBRANCHID = "JobTxTp_iModifiedBranchID";
	public const string JOBTXTP_ICREATEDAGENTID = "JobTxTp_iCreatedAgentID";
	public const string JOBTXTP_IMODIFIEDAGENTID = "JobTxTp_iModifiedAgentID";
	#endregion
	#region Constructor
	/// <summary>
	/// Declares every column with a typed default so a fresh instance can be read through its
	/// properties before Get runs; the getters unbox with exact casts, so each default's type must
	/// match its property type.
	/// </summary>
	public DBJobTxTp()
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating JobTxTp");

		// Declare fields

		// Real columns
		fieldManager.Declare(IDJOBTXTP, 0);
		fieldManager.Declare(TXTYPE, string.Empty);
		fieldManager.Declare(DESCRIPTION, string.Empty);
		fieldManager.Declare(SOURCE, 0);
		// Declared as 0D rather than 0 because the OverheadPercent getter unboxes with (double),
		// which throws on a boxed int.
		fieldManager.Declare(OVERHEADPERCENT, 0D);
		fieldManager.Declare(M1WIPLINK, 0);
		fieldManager.Declare(M1RECOVERYLINK, 0);
		fieldManager.Declare(M1STOCKLINK, 0);
		fieldManager.Declare(M1CREDITORLINK, 0);
		fieldManager.Declare(M1TAXLINK, 0);
		fieldManager.Declare(M1SALESLINK, 0);
		fieldManager.Declare(M1COSLINK, 0);
		fieldManager.Declare(M1DEBTORLINK, 0);
		fieldManager.Declare(M2WIPLINK, 0);
		fieldManager.Declare(M2RECOVERYLINK, 0);
		fieldManager.Declare(M2STOCKLINK, 0);
		fieldManager.Declare(M2CREDITORLINK, 0);
		fieldManager.Declare(M2TAXLINK, 0);
		fieldManager.Declare(M2SALESLINK, 0);
		fieldManager.Declare(M2COSLINK, 0);
		fieldManager.Declare(M2DEBTORLINK, 0);
		fieldManager.Declare(ITAXTYPEIDINV, 0);
		fieldManager.Declare(ITAXTYPEIDGRV, 0);
		fieldManager.Declare(BSALESFILTER, false);
		fieldManager.Declare(ISELLINGTAXGROUPID, 0);
		fieldManager.Declare(ICOSTTAXGROUPID, 0);

		// Custom fields
		fieldManager.Declare(JOBTXTP_IBRANCHID, 0);
		// Dates start as Defaults.NullDate; Insert and Update send that value to the database as
		// NULL.
		fieldManager.Declare(JOBTXTP_DCREATEDDATE, SyreTra.Defaults.NullDate);
		fieldManager.Declare(JOBTXTP_DMODIFIEDDATE, SyreTra.Defaults.NullDate);
		fieldManager.Declare(JOBTXTP_ICREATEDBRANCHID, 0);
		fieldManager.Declare(JOBTXTP_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(JOBTXTP_ICREATEDAGENTID, 0);
		fieldManager.Declare(JOBTXTP_IMODIFIEDAGENTID, 0);

		// Set up primary key fields
		fieldManager.Declare(IDJOBTXTP, 0, true);

		// Prepare other required members
		tableName = TABLENAME;
		// Tells the base class which column holds the branch id, alongside the tableName set just
		// above.
		branchIDFieldName = JOBTXTP_IBRANCHID;
		}
	#endregion Constructor
	#region Get, GetID, List
	/// <summary>
	/// Rejects id 0 before touching the database, then fills a new instance through Get; a missing
	/// row surfaces as the exception from Get(string), never as a null return.
	/// </summary>
	public static DBJobTxTp GetRecord(int idJobTxTp)
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating JobTxTp from PK");
		if (idJobTxTp == 0)
			{
			throw new EvolutionDatabaseException("Cannot instantiate JobTxTp with idJobTxTp == 0");
			}
		DBJobTxTp returnRecord = new DBJobTxTp();
		returnRecord.Get(idJobTxTp);
		return returnRecord;
		}

	public override void Get(int idJobTxTp)
		{
		string sql = null;
		// The int is formatted into the criteria text that Get(string) appends after 'where',
		// giving e.g. 'select top 1 * from [JobTxTp] where idJobTxTp = 42'.
		sql = string.Format(@"
				idJobTxTp = {0} 
			", idJobTxTp);
		Get(sql);
		}

	/// <summary>
	/// Appends the caller's criteria verbatim after 'where', so it must be a complete SQL condition
	/// on JobTxTp columns; when several rows match, only the first row the server returns is read.
	/// </summary>
	public override void Get(string criteria)
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting JobTxTp");

		// Prepare connection
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand command = new SqlCommand(@"select top 1 * from [JobTxTp] where ", conn);
		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
		// Checked before the connection, so empty or null criteria fails with EvolutionException
		// even when no connection has been set up.
		if (string.IsNullOrEmpty(criteria))
			{
			throw new EvolutionException("Cannot retrieve JobTxTp record without criteria");
			}
		command.CommandText += criteria;

		// Run query
		if (conn == null)
			{
			throw new EvolutionDatabaseException("Record (JobTxTp) cannot be retrieved: database connection has not been initialised.");
			}
		// The connection is opened here and never closed in this class, so it stays open for later
		// calls that share it.
		if (conn.State == ConnectionState.Closed)
			{
			conn.Open();
			}
		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction, so every method here attaches it when
			// one is set.
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		// SingleRow lets the provider stop after the first row; the reader must be closed before
		// the next command can use this connection, which is why both the not-found branch and the
		// finally block close it.
		SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
		// Check that we have a row
		if (!reader.HasRows)
			{
			reader.Close();
			throw new EvolutionDatabaseException("JobTxTp record with '{0}' was not found.", criteria.Trim());
			}
		try
			{
			reader.Read();
			// Read positions the reader on the one row, and readFields loads that row's values
			// into this instance.
			readFields(reader);
			}
		finally
			{
			reader.Close();
			}
		}

	/// <summary>
	/// Same as the three-argument overload with no joins and no ordering; criteria is placed after
	/// 'where'.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public static int GetID(string criteria)
		{
		return GetID(string.Empty, criteria, string.Empty);
		}

	/// <summary>
	/// Builds 'select top 1 idJobTxTp from [JobTxTp] core' plus joins, adding ' where ' and ' order
	/// by ' only when filters or order are non-empty; the alias core lets joins and filters name
	/// JobTxTp columns as core.column. filters and order must not be null, since their Length is
	/// read; pass string.Empty to omit them.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public static int GetID(string joins, string filters, string order)
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from JobTxTp");

		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand command = new SqlCommand(@"select top 1 idJobTxTp from [JobTxTp] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
		if (conn == null)
			{
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

		object retval = null;

		if (conn.State == ConnectionState.Closed)
			{
			conn.Open();
			}
		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		retval = command.ExecuteScalar();

		// ExecuteScalar returns null when no row matches, which is reported as -1.
		if (retval == null)
			{
			return -1;
			}
		else
			{
			return (int)retval;
			}
		}

	[System.Diagnostics.DebuggerStepThrough()]
	public static System.Data.DataTable List(string joins, string filters)
		{
		return List(joins, filters, string.Empty);
		}

	/// <summary>
	/// Builds the query the same way as GetID but selects every column, so joined tables add their
	/// columns to the result; e.g. filters 'core.Source = 1' and empty joins and order select all
	/// JobTxTp rows with Source 1.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public static System.Data.DataTable List(string joins, string filters, string order)
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing JobTxTp");

		// Prepare connection
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand command = new SqlCommand(@"select * from [JobTxTp] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

		SqlDataAdapter adapter = new SqlDataAdapter();
		System.Data.DataTable retval = new DataTable();

		adapter.SelectCommand = command;

		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		// Fill opens a closed connection itself and closes it again afterwards, which is why there
		// is no Open here; an already open connection is left open.
		adapter.Fill(retval);

		return retval;
		}
	#endregion Get and GetID

	#region INSERT-UPDATE-DELETE
	[System.Diagnostics.DebuggerStepThrough()]
	public void Insert()
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into JobTxTp");

		// Prepare connection
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand command = new SqlCommand("", conn);

		// Build command text
		StringBuilder sb = new StringBuilder();
		sb.Append(@"insert into [JobTxTp] (
");
		bool insertFirst = true;
		foreach (string fieldName in writableFields.FieldNames)
			{
			if (insertFirst)
				{
				sb.Append("\t ");
				}
			else
				{
				sb.Append("\t,");
				}
			sb.Append(fieldName + "\n");
			insertFirst = false;
			}
		sb.Append(@")
values (
");
		insertFirst = true;
		foreach (string fieldName in writableFields.FieldNames)
			{
			if (insertFirst)
				{
				sb.Append("\t @");
				}
			else
				{
				sb.Append("\t,@");
				}
			sb.Append(fieldName + "\n");
			insertFirst = false;
			}
		// scope_identity returns the identity created by this insert in the same scope, so the
		// trailing select yields the new row's id.
		sb.Append(@")
select scope_identity() ");

		command.CommandText = sb.ToString();

		// Add parameters
		foreach (string fieldName in writableFields.FieldNames)
			{
			// A DateTime equal to Defaults.NullDate is sent as DBNull, the reverse of the date
			// getters, which return NullDate when the field holds DBNull.
			if (fields[fieldName] is System.DateTime && ((System.DateTime)fields[fieldName]) == SyreTra.Defaults.NullDate)
				{
				command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
			else
				{
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

		// Run query
		if (conn == null)
			{
			throw new EvolutionDatabaseException("Record (JobTxTp) cannot be inserted: database connection has not been initialised.");
			}
		if (conn.State == ConnectionState.Closed)
			{
			conn.Open();
			}
		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
		// Read row id from db
		rawFields[IDJOBTXTP] = Convert.ToInt32(command.ExecuteScalar());
		}

	[System.Diagnostics.DebuggerStepThrough()]
	public void Update()
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating JobTxTp");

		// Shortcut: Ignore update if nothing has changed
		if (modifiedFields.Count == 0)
			{
			// Besides saving a round trip, returning here avoids building 'update [JobTxTp] set
			// where ...' with an empty set list, which SQL Server would reject.
			return;
			}

		// Prepare connection
		SqlConnection conn = SyreTra.DatabaseContext.DBConnection;
		// Update takes its connection from DatabaseContext.DBConnection, while the other methods
		// use RecordWrapperBase.dbConn.
		SqlCommand command = new SqlCommand("", conn);

		// Build command text
		StringBuilder sb = new StringBuilder();
		sb.Append(@"update [JobTxTp] set
");
		// Apply all field mappings
		bool setFirst = true;
		foreach (string fieldName in modifiedFields.FieldNames)
			{
			if (setFirst)
				{
				sb.Append("\t ");
				}
			else
				{
				sb.Append("\t,");
				}
			sb.Append(fieldName + " = @" + fieldName + "\n");
			setFirst = false;
			}
		sb.Append("where ");
		// The key value is taken from fields[IDJOBTXTP] when the parameters are added below, not
		// from modifiedFields.
		sb.Append("idJobTxTp = @idJobTxTp\n");

		command.CommandText = sb.ToString();

		// Add parameters
		foreach (string fieldName in modifiedFields.FieldNames)
			{
			if (fields[fieldName] is System.DateTime && ((System.DateTime)fields[fieldName]) == SyreTra.Defaults.NullDate)
				{
				command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
			else
				{
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
		// Add primary key value to parameters
		command.Parameters.AddWithValue("@idJobTxTp", fields[IDJOBTXTP]);
		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
		// Run query
		if (conn == null)
			{
			throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
		if (conn.State == ConnectionState.Closed)
			{
			conn.Open();
			}
		// With OutputSqlToStream set, the command is handed to Defaults.AddCommandToStream and not
		// executed, so the affected-row check does not run.
		if (Defaults.OutputSqlToStream)
			{
			Defaults.AddCommandToStream(command);
			}
		else
			{
			// Zero affected rows means no row with this id exists any more; this is raised as an
			// exception rather than ignored.
			if (command.ExecuteNonQuery() == 0)
				{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

	[System.Diagnostics.DebuggerStepThrough()]
	public void Delete()
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from JobTxTp");

		// Prepare connection
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand command = new SqlCommand("", conn);

		// Build command text
		StringBuilder sb = new StringBuilder();
		sb.Append(@"delete from [JobTxTp] where ");
		bool andFirst = true;
		foreach (string fieldName in readOnlyFields.FieldNames)
			{
			if (!andFirst)
				{
				sb.Append("\n\t and ");
				}
			sb.Append(fieldName + " = @" + fieldName + "\n");
			andFirst = false;
			}

		command.CommandText = sb.ToString();
		foreach (string fieldName in readOnlyFields.FieldNames)
			{
			command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
		if (conn == null)
			{
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
		if (conn.State == ConnectionState.Closed)
			{
			conn.Open();
			}
		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
		if (Defaults.OutputSqlToStream)
			{
			Defaults.AddCommandToStream(command);
			}
		else
			{
			if (command.ExecuteNonQuery() == 0)
				{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

	/// <summary>
	/// Deletes by a given id without loading the record; the id is passed as a parameter, and a
	/// missing row raises the same exception as the instance Delete unless OutputSqlToStream
	/// diverts the command.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public static void Delete(int idJobTxTp)
		{
		System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from JobTxTp");

		// Prepare connection
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand command = new SqlCommand("", conn);

		command.CommandText = @"delete from [JobTxTp] 
				where idJobTxTp = @idJobTxTp ";
		command.Parameters.AddWithValue("@idJobTxTp", idJobTxTp);
		if (conn == null)
			{
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
		if (conn.State == ConnectionState.Closed)
			{
			conn.Open();
			}
		// Set up mapping for transactions
		if (SyreTra.DatabaseContext.DBTransaction != null)
			{
			command.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

		command.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
		if (Defaults.OutputSqlToStream)
			{
			Defaults.AddCommandToStream(command);
			}
		else
			{
			if (command.ExecuteNonQuery() == 0)
				{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
	#endregion INSERT-UPDATE-DELETE

	#region Custom Properties
	/// <summary>
	/// Read and written through readOnlyFields, the collection the instance Delete builds its where
	/// clause from.
	/// </summary>
	public int idJobTxTp
		{
		get
			{
			return (int)readOnlyFields[IDJOBTXTP];
			}
		set
			{
			readOnlyFields[IDJOBTXTP] = value;
			}
		}
	public string TxType
		{
		get
			{
			return (string)fields[TXTYPE];
			}
		set
			{
			// null is stored as an empty string; a value over 20 characters throws before the
			// assignment, so the field keeps its previous value.
			if (value == null)
				{
				value = string.Empty;
				}
			else if (value.Length > 20)
				{
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'TxType' in table 'JobTxTp' accepts a maximum character length of 20.");
				}
			fields[TXTYPE] = value;
			}
		}
	public string Description
		{
		get
			{
			return (string)fields[DESCRIPTION];
			}
		set
			{
			if (value == null)
				{
				value = string.Empty;
				}
			else if (value.Length > 40)
				{
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'JobTxTp' accepts a maximum character length of 40.");
				}
			fields[DESCRIPTION] = value;
			}
		}
	public int Source
		{
		get
			{
			return (int)fields[SOURCE];
			}
		set
			{
			fields[SOURCE] = value;
			}
		}
	public double OverheadPercent
		{
		get
			{
			return (double)fields[OVERHEADPERCENT];
			}
		set
			{
			fields[OVERHEADPERCENT] = value;
			}
		}
	/// <summary>
	/// This and the other int link and id properties accept any int without checks and store it
	/// as-is.
	/// </summary>
	public int M1WIPLink
		{
		get
			{
			return (int)fields[M1WIPLINK];
			}
		set
			{
			fields[M1WIPLINK] = value;
			}
		}
	public int M1RecoveryLink
		{
		get
			{
			return (int)fields[M1RECOVERYLINK];
			}
		set
			{
			fields[M1RECOVERYLINK] = value;
			}
		}
	public int M1StockLink
		{
		get
			{
			return (int)fields[M1STOCKLINK];
			}
		set
			{
			fields[M1STOCKLINK] = value;
			}
		}
	public int M1CreditorLink
		{
		get
			{
			return (int)fields[M1CREDITORLINK];
			}
		set
			{
			fields[M1CREDITORLINK] = value;
			}
		}
	public int M1TaxLink
		{
		get
			{
			return (int)fields[M1TAXLINK];
			}
		set
			{
			fields[M1TAXLINK] = value;
			}
		}
	public int M1SalesLink
		{
		get
			{
			return (int)fields[M1SALESLINK];
			}
		set
			{
			fields[M1SALESLINK] = value;
			}
		}
	public int M1COSLink
		{
		get
			{
			return (int)fields[M1COSLINK];
			}
		set
			{
			fields[M1COSLINK] = value;
			}
		}
	public int M1DebtorLink
		{
		get
			{
			return (int)fields[M1DEBTORLINK];
			}
		set
			{
			fields[M1DEBTORLINK] = value;
			}
		}
	public int M2WIPLink
		{
		get
			{
			return (int)fields[M2WIPLINK];
			}
		set
			{
			fields[M2WIPLINK] = value;
			}
		}
	public int M2RecoveryLink
		{
		get
			{
			return (int)fields[M2RECOVERYLINK];
			}
		set
			{
			fields[M2RECOVERYLINK] = value;
			}
		}
	public int M2StockLink
		{
		get
			{
			return (int)fields[M2STOCKLINK];
			}
		set
			{
			fields[M2STOCKLINK] = value;
			}
		}
	public int M2CreditorLink
		{
		get
			{
			return (int)fields[M2CREDITORLINK];
			}
		set
			{
			fields[M2CREDITORLINK] = value;
			}
		}
	public int M2TaxLink
		{
		get
			{
			return (int)fields[M2TAXLINK];
			}
		set
			{
			fields[M2TAXLINK] = value;
			}
		}
	public int M2SalesLink
		{
		get
			{
			return (int)fields[M2SALESLINK];
			}
		set
			{
			fields[M2SALESLINK] = value;
			}
		}
	public int M2COSLink
		{
		get
			{
			return (int)fields[M2COSLINK];
			}
		set
			{
			fields[M2COSLINK] = value;
			}
		}
	public int M2DebtorLink
		{
		get
			{
			return (int)fields[M2DEBTORLINK];
			}
		set
			{
			fields[M2DEBTORLINK] = value;
			}
		}
	public int iTaxTypeIDInv
		{
		get
			{
			return (int)fields[ITAXTYPEIDINV];
			}
		set
			{
			fields[ITAXTYPEIDINV] = value;
			}
		}
	public int iTaxTypeIDGrv
		{
		get
			{
			return (int)fields[ITAXTYPEIDGRV];
			}
		set
			{
			fields[ITAXTYPEIDGRV] = value;
			}
		}
	/// <summary>
	/// The field is declared as false in the constructor, so the (bool) cast holds on a fresh
	/// instance.
	/// </summary>
	public bool bSalesFilter
		{
		get
			{
			return (bool)fields[BSALESFILTER];
			}
		set
			{
			fields[BSALESFILTER] = value;
			}
		}
	public int iSellingTaxGroupID
		{
		get
			{
			return (int)fields[ISELLINGTAXGROUPID];
			}
		set
			{
			fields[ISELLINGTAXGROUPID] = value;
			}
		}
	public int iCostTaxGroupID
		{
		get
			{
			return (int)fields[ICOSTTAXGROUPID];
			}
		set
			{
			fields[ICOSTTAXGROUPID] = value;
			}
		}
	/// <summary>
	/// The column named by branchIDFieldName in the constructor; unlike the audit columns below, it
	/// has a setter.
	/// </summary>
	public int JobTxTp_iBranchID
			{
			get
				{
				return (int)fields[JOBTXTP_IBRANCHID];
				}
			set
				{
				fields[JOBTXTP_IBRANCHID] = value;
				}
			}
	/// <summary>
	/// DBNull in the field is returned as Defaults.NullDate, so callers compare with NullDate
	/// instead of testing for DBNull; there is no setter.
	/// </summary>
	public System.DateTime JobTxTp_dCreatedDate
			{
			get
				{
				if (fields[JOBTXTP_DCREATEDDATE] == System.DBNull.Value)
					{
					return SyreTra.Defaults.NullDate;
					}
				else
					return (System.DateTime)fields[JOBTXTP_DCREATEDDATE];
				}
			}
	public System.DateTime JobTxTp_dModifiedDate
			{
			get
				{
				if (fields[JOBTXTP_DMODIFIEDDATE] == System.DBNull.Value)
					{
					return SyreTra.Defaults.NullDate;
					}
				else
					return (System.DateTime)fields[JOBTXTP_DMODIFIEDDATE];
				}
			}
	/// <summary>
	/// Get-only, like the other created/modified audit columns.
	/// </summary>
	public int JobTxTp_iCreatedBranchID
			{
			get
				{
				return (int)fields[JOBTXTP_ICREATEDBRANCHID];
				}
			}
	public int JobTxTp_iModifiedBranchID
			{
			get
				{
				return (int)fields[JOBTXTP_IMODIFIEDBRANCHID];
				}
			}
	public int JobTxTp_iCreatedAgentID
			{
			get
				{
				return (int)fields[JOBTXTP_ICREATEDAGENTID];
				}
			}
	public int JobTxTp_iModifiedAgentID
			{
			get
				{
				return (int)fields[JOBTXTP_IMODIFIEDAGENTID];
				}
			}
	#endregion Custom Properties
	#region Cloneable
	
	/// <summary>
	/// MemberwiseClone copies the fieldManager reference, so without replacing it the clone and the
	/// original would share one set of field values; mapFieldManager is then run on the clone after
	/// the copied manager is in place.
	/// </summary>
	public override object Clone()
		{
		DBJobTxTp clone = MemberwiseClone() as DBJobTxTp;
		// We need a deep copy of field managers
		clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
		clone.mapFieldManager();
		return clone;
		}
	#endregion Cloneable
	}
}
