/*
 * Maps one row of the Accounts table onto an object and runs the SQL that reads and writes it. The
 * constructor declares each column and its default value in the inherited field manager. The typed
 * properties then read and write those values, and the string setters enforce column lengths. Get
 * fills an instance from a criteria string. Insert, Update and Delete build parameterised SQL from
 * the writable, modified or read-only field sets. The static GetID, List and Delete(int) need no
 * instance. Commands use a static connection that is opened only when it is closed, and they join
 * DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Holds no row data of its own: each property goes through the inherited fields,
	/// readOnlyFields and rawFields collections, which the constructor's declarations fill. Create
	/// an instance before calling Insert, Update or the instance Delete.
	/// </summary>
	internal class DBAccounts : RecordWrapperBase, ICacheable
	{
		#region Constants
		
		/// <summary>
		/// The SQL strings below write the table name as the literal [Accounts] instead of using
		/// this constant, so renaming the table means changing both.
		/// </summary>
		public const string TABLENAME = "Accounts";
		
		// Generated constants for each database field name
		public const string ACCOUNTLINK = "AccountLink";
		/// <summary>
		/// Each name constant is used as a field key, as an SQL column name and as a parameter
		/// name. Insert and Update paste it into the command text as it stands, so it must match
		/// the real column spelling.
		/// </summary>
		public const string MASTER_SUB_ACCOUNT = "Master_Sub_Account";
		public const string ACCOUNTLEVEL = "AccountLevel";
		public const string ACCOUNT = "Account";
		public const string IACCOUNTTYPE = "iAccountType";
		public const string SUBACCOFLINK = "SubAccOfLink";
		public const string DEPT = "Dept";
		public const string BRCH = "Brch";
		public const string JR = "Jr";
		public const string DESCRIPTION = "Description";
		public const string CASEACC = "CaseAcc";
		public const string ACTIVEACCOUNT = "ActiveAccount";
		public const string DACCOUNTSTIMESTAMP = "dAccountsTimeStamp";
		public const string CNEXTCHEQUENUM = "cNextChequeNum";
		public const string IGLSEGMENT0ID = "iGLSegment0ID";
		public const string IGLSEGMENT1ID = "iGLSegment1ID";
		public const string IGLSEGMENT2ID = "iGLSegment2ID";
		public const string IGLSEGMENT3ID = "iGLSegment3ID";
		public const string IGLSEGMENT4ID = "iGLSegment4ID";
		public const string IGLSEGMENT5ID = "iGLSegment5ID";
		public const string IGLSEGMENT6ID = "iGLSegment6ID";
		public const string IGLSEGMENT7ID = "iGLSegment7ID";
		public const string IGLSEGMENT8ID = "iGLSegment8ID";
		public const string IGLSEGMENT9ID = "iGLSegment9ID";
		public const string IREPORTCATEGORYID = "iReportCategoryID";
		public const string FBANKSTATEMENTBALANCE = "fBankStatementBalance";
		public const string CEXTDESCRIPTION = "cExtDescription";
		public const string ITAXTYPEINVID = "iTaxTypeINVID";
		public const string ITAXTYPECRNID = "iTaxTypeCRNID";
		public const string ITAXTYPEGRVID = "iTaxTypeGRVID";
		public const string ITAXTYPERTSID = "iTaxTypeRTSID";
		public const string IALLOWICSALES = "iAllowICSales";
		public const string IALLOWICPURCHASES = "iAllowICPurchases";
		public const string IMBREPORTINGCATEGORYID = "iMBReportingCategoryID";
		public const string IMBCASHFLOWCATEGORYID = "iMBCashFlowCategoryID";
		public const string BMBISASSET = "bMBIsAsset";
		public const string BMBISGRANT = "bMBIsGrant";
		public const string IMBASSETCLASSIFICATIONID = "iMBAssetClassificationID";
		public const string IMBASSETCATEGORYID = "iMBAssetCategoryID";
		public const string IMBASSETTYPEID = "iMBAssetTypeID";
		public const string IMBGRANTLEVEL1TYPEID = "iMBGrantLevel1TypeID";
		public const string IMBGRANTLEVEL2TYPEID = "iMBGrantLevel2TypeID";
		public const string IMBGRANTLEVEL3TYPEID = "iMBGrantLevel3TypeID";
		public const string BISBRANCHLOANACCOUNT = "bIsBranchLoanAccount";
		public const string IFOREIGNBANKCURRENCYID = "iForeignBankCurrencyID";
		public const string IFOREIGNBANKPEXACCID = "iForeignBankPEXAccID";
		public const string IFOREIGNBANKLEXACCID = "iForeignBankLEXAccID";
		public const string BREVALUEWITHSELLINGRATE = "bRevalueWithSellingRate";
		public const string BPAYMENTSBASEDTAX = "bPaymentsBasedTax";
		public const string CBANKNAME = "cBankName";
		public const string CBANKACCOUNTNAME = "cBankAccountName";
		public const string CBANKCODE = "cBankCode";
		public const string CBANKACCOUNTNUMBER = "cBankAccountNumber";
		public const string CBRANCHNAME = "cBranchName";
		public const string CSEPABRANCHCODE = "cSEPABranchCode";
		public const string CBANKREFNR = "cBankRefNr";
		public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
		public const string XATTRIBUTE = "xAttribute";
		public const string BFOREIGNBANKACC = "bForeignBankAcc";
		public const string ACCOUNTS_IBRANCHID = "Accounts_iBranchID";
		public const string ACCOUNTS_DCREATEDDATE = "Accounts_dCreatedDate";
		public const string ACCOUNTS_DMODIFIEDDATE = "Accounts_dModifiedDate";
		public const string ACCOUNTS_ICREATEDBRANCHID = "Accounts_iCreatedBranchID";
		public const string ACCOUNTS_IMODIFIEDBRANCHID = "Accounts_iModifiedBranchID";
		public const string ACCOUNTS_ICREATEDAGENTID = "Accounts_iCreatedAgentID";
		public const string ACCOUNTS_IMODIFIEDAGENTID = "Accounts_iModifiedAgentID";
		public const string CSBFBANKACCOUNTID = "cSBFBankAccountID";


		#endregion
	
		#region Constructors
		/// <summary>
		/// Each column must be declared here before its property is used, because the getters cast
		/// whatever the collection holds. A column left out of this list is also left out of
		/// Insert's column list.
		/// </summary>
		public DBAccounts() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Accounts");
			
			// Declare each field of this table with its default value
			fieldManager.Declare(ACCOUNTLINK, 0);
			// Strings default to empty rather than null, which matches the setters turning null
			// into string.Empty. The getters' (string) casts therefore return a string for a fresh
			// record.
			fieldManager.Declare(MASTER_SUB_ACCOUNT, string.Empty);
			fieldManager.Declare(ACCOUNTLEVEL, 0);
			fieldManager.Declare(ACCOUNT, string.Empty);
			fieldManager.Declare(IACCOUNTTYPE, 0);
			fieldManager.Declare(SUBACCOFLINK, 0);
			fieldManager.Declare(DEPT, string.Empty);
			fieldManager.Declare(BRCH, string.Empty);
			fieldManager.Declare(JR, false);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(CASEACC, string.Empty);
			fieldManager.Declare(ACTIVEACCOUNT, false);
			// Dates start at Defaults.NullDate rather than null. Insert and Update turn that value
			// into SQL NULL, so an unset date is stored as NULL.
			fieldManager.Declare(DACCOUNTSTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(CNEXTCHEQUENUM, string.Empty);
			fieldManager.Declare(IGLSEGMENT0ID, 0);
			fieldManager.Declare(IGLSEGMENT1ID, 0);
			fieldManager.Declare(IGLSEGMENT2ID, 0);
			fieldManager.Declare(IGLSEGMENT3ID, 0);
			fieldManager.Declare(IGLSEGMENT4ID, 0);
			fieldManager.Declare(IGLSEGMENT5ID, 0);
			fieldManager.Declare(IGLSEGMENT6ID, 0);
			fieldManager.Declare(IGLSEGMENT7ID, 0);
			fieldManager.Declare(IGLSEGMENT8ID, 0);
			fieldManager.Declare(IGLSEGMENT9ID, 0);
			fieldManager.Declare(IREPORTCATEGORYID, 0);
			fieldManager.Declare(FBANKSTATEMENTBALANCE, 0.0);
			fieldManager.Declare(CEXTDESCRIPTION, string.Empty);
			fieldManager.Declare(ITAXTYPEINVID, 0);
			fieldManager.Declare(ITAXTYPECRNID, 0);
			fieldManager.Declare(ITAXTYPEGRVID, 0);
			fieldManager.Declare(ITAXTYPERTSID, 0);
			fieldManager.Declare(IALLOWICSALES, false);
			fieldManager.Declare(IALLOWICPURCHASES, false);
			fieldManager.Declare(IMBREPORTINGCATEGORYID, 0);
			fieldManager.Declare(IMBCASHFLOWCATEGORYID, 0);
			fieldManager.Declare(BMBISASSET, false);
			fieldManager.Declare(BMBISGRANT, false);
			fieldManager.Declare(IMBASSETCLASSIFICATIONID, 0);
			fieldManager.Declare(IMBASSETCATEGORYID, 0);
			fieldManager.Declare(IMBASSETTYPEID, 0);
			fieldManager.Declare(IMBGRANTLEVEL1TYPEID, 0);
			fieldManager.Declare(IMBGRANTLEVEL2TYPEID, 0);
			fieldManager.Declare(IMBGRANTLEVEL3TYPEID, 0);
			fieldManager.Declare(BISBRANCHLOANACCOUNT, false);
			fieldManager.Declare(IFOREIGNBANKCURRENCYID, 0);
			fieldManager.Declare(IFOREIGNBANKPEXACCID, 0);
			fieldManager.Declare(IFOREIGNBANKLEXACCID, 0);
			fieldManager.Declare(BREVALUEWITHSELLINGRATE, false);
			fieldManager.Declare(BPAYMENTSBASEDTAX, false);
			fieldManager.Declare(CBANKNAME, string.Empty);
			fieldManager.Declare(CBANKACCOUNTNAME, string.Empty);
			fieldManager.Declare(CBANKCODE, string.Empty);
			fieldManager.Declare(CBANKACCOUNTNUMBER, string.Empty);
			fieldManager.Declare(CBRANCHNAME, string.Empty);
			fieldManager.Declare(CSEPABRANCHCODE, string.Empty);
			fieldManager.Declare(CBANKREFNR, string.Empty);
			fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			// This is the only column whose default is null. Its property returns the raw object
			// without a cast, so null is never cast to a value type.
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(BFOREIGNBANKACC, false);
			fieldManager.Declare(ACCOUNTS_IBRANCHID, 0);
			fieldManager.Declare(ACCOUNTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(ACCOUNTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(ACCOUNTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(ACCOUNTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(ACCOUNTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(ACCOUNTS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(CSBFBANKACCOUNTID, string.Empty);

			// Declare some additional read-only fields
			fieldManager.Declare(ACCOUNTLINK, 0, true);
			
			// Initialize internals
			tableName = TABLENAME;
			// These inherited fields are set last, after every declaration. Nothing else in this
			// class reads them.
			branchIDFieldName = ACCOUNTS_IBRANCHID;
		}
		#endregion
		
		#region Static CRUD Methods
		
		/// <summary>
		/// Rejects key 0 before any connection is touched, then builds a blank record and loads it.
		/// For example, GetRecord(42) runs Get(42), which queries "AccountLink = 42"; a missing row
		/// throws from Get and no partly filled object is returned.
		/// </summary>
		public static DBAccounts GetRecord(int accountLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Accounts from PK");
			// 0 is the default AccountLink of a fresh record, so it is refused here instead of
			// querying for it.
			if (accountLink == 0) throw new EvolutionDatabaseException("Cannot instantiate Accounts with accountLink == 0");
			DBAccounts record = new DBAccounts();
			record.Get(accountLink);
			return record;
		}

		/// <summary>
		/// Turns the key into a criteria string and defers to Get(string). An int can only format
		/// as digits and a sign, so the text stays a valid comparison.
		/// </summary>
		public override void Get(int accountLink)
		{
			string criteria = null;
			// The surrounding newlines and tabs are harmless in SQL. Get(string) trims them before
			// putting the criteria into its not-found message.
			criteria =	$@"
				AccountLink = {accountLink} 
			";
			Get(criteria);
		}

		/// <summary>
		/// Appends the caller's criteria text as the WHERE clause, so it must be valid SQL on
		/// Accounts columns. No table alias is defined here, unlike GetID and List. Only the first
		/// matching row is read, and readFields copies it into this instance.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Accounts");
			// Open database connection and read record
			SqlConnection conn = RecordWrapperBase.dbConn;
			// Building the command with a null connection does not throw; the null check comes
			// further down.
			SqlCommand comm = new SqlCommand("select top 1 * from [Accounts] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Without this check an empty criteria would leave the command ending in "where ",
			// which the server would reject as a syntax error.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve Accounts record without criteria");
			comm.CommandText += criteria;
			// This check must come before conn.State is read, or a null connection would fail with
			// a NullReferenceException instead of this message.
			if (conn == null) throw new EvolutionDatabaseException("Record (Accounts) cannot be retrieved: database connection has not been initialised.");
			// Only a Closed connection is opened. An already open one is reused, and nothing here
			// closes it afterwards, so it stays open for later calls.
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction, so it is attached whenever the context
			// holds one.
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			// SingleRow lets the provider stop after one row, which matches the top 1 in the
			// query.
			SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is tested before Read so that a missing record becomes a specific not-found
			// exception rather than an empty object.
			if (!reader.HasRows)
			{
				// The reader is closed before throwing. Without MARS, an open reader would block
				// every later command on this shared connection.
				reader.Close();
				throw new EvolutionDatabaseException("Accounts record with '{0}' was not found.", criteria.Trim());
			}

			// Read data from database
			try 
			{
				// The Read result is not checked, because HasRows above already ensured a row
				// exists.
				reader.Read();
				readFields(reader);
			}
			finally 
			{
				// The finally block closes the reader even if readFields throws on a column,
				// keeping the connection usable.
				reader.Close();
			}

		}
		
		/// <summary>
		/// A shortcut for a filter with no joins and no ordering. An empty criteria here yields the
		/// first row of the whole table, not an exception.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes string.Empty rather than null because the full overload calls .Length on both
			// of these arguments.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Returns the AccountLink of the first matching row, or -1 when none match. The table is
		/// aliased core so joined tables and filters can name columns as core.Column. None of
		/// joins, filters or order may be null; an empty string drops that clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Accounts");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// For example, joins "", filters "Dept = 'A'" and order "Account" give: select top 1
			// AccountLink from [Accounts] core  where Dept = 'A' order by Account.
			SqlCommand comm = new SqlCommand("select top 1 AccountLink from [Accounts] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Get, this null check sits before the connection state is read.
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches. That case becomes -1, which cannot
			// collide with an identity key unless such keys go negative.
			result = comm.ExecuteScalar();
			// A matching row is cast straight to int, so the key column's database type must map
			// to Int32.
			if (result == null)
				return -1;
			else
				return (int)result;
		}
		
		/// <summary>
		/// The same as the three-argument List but with no order by clause, so the row order is
		/// whatever the server returns.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) 
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Loads every column of every matching row into a new DataTable, using the same core alias
		/// and clause rules as GetID. The result is detached from this class; changing it writes
		/// nothing back.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Accounts");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// When filters and order are both empty, the whole table is returned.
			SqlCommand comm = new SqlCommand("select * from [Accounts] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// No connection is opened here: SqlDataAdapter.Fill opens a closed connection itself
			// and closes it again afterwards, while it leaves an open one as it was.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable result = new DataTable();

			da.SelectCommand = comm;
			// The transaction is attached for the same reason as in Get. Fill would fail on a
			// connection with a pending transaction without it.
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			// This method has no null-connection check, so a missing connection surfaces as an
			// exception from Fill.
			da.Fill(result);
			return result;
		}
		/// <summary>
		/// Inserts this instance as a new row, using one parameter per writable field. It then
		/// stores the new identity so later Update and Delete calls can find the row. Call it once
		/// per new record, because a second call inserts a duplicate row.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Accounts");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);

			StringBuilder command = new StringBuilder();
			command.Append("insert into [Accounts] (\n");
			bool first = true;
			// The column list and the values list below both walk writableFields.FieldNames. Each
			// @name therefore lines up by position with its column, provided the collection keeps
			// its order between the two loops.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					command.Append("\t ");
				else
					command.Append("\t,");
				command.Append(fieldName + "\n");
				first = false;
			}
			command.Append(")\n");
			command.Append("values (\n");
			first = true;
			// For example, with the writable fields Account and Description the two loops give:
			// insert into [Accounts] (\n\t Account\n\t,Description\n)\nvalues (\n\t
			// @Account\n\t,@Description\n).
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					command.Append("\t @");
				else
					command.Append("\t,@");
				command.Append(fieldName + "\n");
				first = false;
			}
			command.Append(")\n");
			// This runs in the same batch as the insert, so scope_identity() returns the key
			// generated by this statement and not one made by another session.
			command.Append("select scope_identity() ");
			comm.CommandText = command.ToString();
		
			// Create parameters
			foreach (string fieldName in writableFields.FieldNames) 
			{
				// The parameter values come from fields, while the names come from writableFields.
				// A date still at Defaults.NullDate is sent as DBNull, so the column gets NULL
				// rather than that placeholder date.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The check comes after the command text is built but before the connection state is
			// read, so a missing connection fails with this message.
			if (conn == null) throw new EvolutionDatabaseException("Record (Accounts) cannot be inserted: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			// SCOPE_IDENTITY() returns a numeric (decimal) value, so Convert.ToInt32 is used; a
			// direct (int) cast of the boxed decimal would throw. The result goes into rawFields
			// under ACCOUNTLINK.
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Update identity readOnly field
			rawFields[ACCOUNTLINK] = Convert.ToInt32(comm.ExecuteScalar());
		}

		/// <summary>
		/// Writes back only the columns in modifiedFields, matching the row on AccountLink. When
		/// nothing has changed it returns at once, with no connection opened and no error. It takes
		/// its connection from DatabaseContext.DBConnection, unlike the other methods here.
		/// </summary>
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Accounts");
			// Check that there are fields to update
			if (modifiedFields.Count == 0) return;
			// The null check on this connection comes later, after the parameters are built;
			// nothing before that point touches the connection.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand("", conn);

			// Create SQL command text
			StringBuilder command = new StringBuilder();
			command.Append("update [Accounts] set\n");
			bool first = true;
			// For example, if only Description changed, the text is: update [Accounts] set\n\t
			// Description = @Description\nwhere AccountLink = @AccountLink.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					command.Append("\t ");
				else
					command.Append("\t,");

				command.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			command.Append("where ");
			// The key parameter is added after the SET parameters and takes its value from
			// fields[ACCOUNTLINK].
			command.Append("AccountLink = @AccountLink\n");
			
			comm.CommandText = command.ToString();
		
			// Create parameters
			foreach (string fieldName in modifiedFields.FieldNames) 
			{
				// As in Insert, a NullDate value is written as NULL.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// Add parameters from PK
			comm.Parameters.AddWithValue("@AccountLink", fields[ACCOUNTLINK]);
			// Attaching the transaction before execution keeps the update inside the caller's
			// ambient transaction, so a later rollback undoes it.
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Open connection and execute query
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being run. No row count is checked, and the database is left unchanged by
			// this call.
			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(comm);
			}
			else 
			{
				// Zero affected rows means no row had this AccountLink. That is raised as an
				// error, not ignored, so the caller knows the write went nowhere.
				if (comm.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Accounts");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);

			// Create SQL command text
			StringBuilder command = new StringBuilder();
			command.Append("delete from [Accounts] where ");
			bool first = true;
			// If readOnlyFields were empty, the loop would add nothing and the command would end
			// in "where ", which the server rejects. The constructor's read-only AccountLink
			// declaration is what supplies the key.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					command.Append("\n\t and ");

				command.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			comm.CommandText = command.ToString();
		
			// Create parameters
			foreach (string fieldName in readOnlyFields.FieldNames) 
			{
				// Unlike Insert and Update, these values are not turned from NullDate into DBNull;
				// they are sent as stored.
				comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Open connection and execute delete
			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(comm);
			}
			else 
			{
				// As in Update, a delete that removes nothing is reported as an exception. The
				// stream-output branch above skips this check.
				if (comm.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		/// <summary>
		/// Deletes by key without loading the record first. Unlike GetRecord, key 0 is not rejected
		/// here; it simply matches no row and so throws the not-found exception below.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int accountLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Accounts");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);

			// Create SQL command text
			comm.CommandText = @"delete from [Accounts] 
				where AccountLink = @AccountLink " ;
		
			// Create parameters
			comm.Parameters.AddWithValue("@AccountLink", accountLink);
			// The connection checks and transaction handling follow the same order as in the
			// instance Delete.
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Open connection and execute delete
			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(comm);
			}
			else 
			{
				// Zero rows affected means no row had this key, for example because it was deleted
				// already.
				if (comm.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion
		#region Fields
		// Generated properties for each database field
		public int AccountLink{
			// Reads from readOnlyFields, the same set the instance Delete keys on, so the value
			// read here is the one that Delete matches on.
			get	{return (int)readOnlyFields[ACCOUNTLINK];}
			set	{readOnlyFields[ACCOUNTLINK] = value;}
		}
		public string Master_Sub_Account{
			get	{return (string)fields[MASTER_SUB_ACCOUNT];}
			// The setters follow one rule: null becomes string.Empty and a value longer than the
			// column limit throws. The length is checked in the setter, before anything reaches
			// the database, so an over-long value never makes it to Insert or Update.
			set	{if (value == null) value = string.Empty;else if (value.Length > 91) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Master_Sub_Account' in table 'Accounts' accepts a maximum character length of 91.");
				fields[MASTER_SUB_ACCOUNT] = value;}
		}
		public int AccountLevel{
			get	{return (int)fields[ACCOUNTLEVEL];}
			set	{fields[ACCOUNTLEVEL] = value;}
		}
		public string Account{
			get	{return (string)fields[ACCOUNT];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 91) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Account' in table 'Accounts' accepts a maximum character length of 91.");
				fields[ACCOUNT] = value;}
		}
		public int iAccountType{
			get	{return (int)fields[IACCOUNTTYPE];}
			set	{fields[IACCOUNTTYPE] = value;}
		}
		public int SubAccOfLink{
			get	{return (int)fields[SUBACCOFLINK];}
			set	{fields[SUBACCOFLINK] = value;}
		}
		public string Dept{
			get	{return (string)fields[DEPT];}
			// For example, "ABCDEFGHIJ" (10 characters) is accepted here, while "ABCDEFGHIJK" (11)
			// throws and leaves the stored value unchanged.
			set	{if (value == null) value = string.Empty;else if (value.Length > 10) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Dept' in table 'Accounts' accepts a maximum character length of 10.");
				fields[DEPT] = value;}
		}
		public string Brch{
			get	{return (string)fields[BRCH];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 10) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Brch' in table 'Accounts' accepts a maximum character length of 10.");
				fields[BRCH] = value;}
		}
		public bool Jr{
			get	{return (bool)fields[JR];}
			set	{fields[JR] = value;}
		}
		public string Description{
			get	{return (string)fields[DESCRIPTION];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 255) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'Accounts' accepts a maximum character length of 255.");
				fields[DESCRIPTION] = value;}
		}
		public string CaseAcc{
			get	{return (string)fields[CASEACC];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 10) throw new EvolutionDatabaseException("Property value could not be set. Database field 'CaseAcc' in table 'Accounts' accepts a maximum character length of 10.");
				fields[CASEACC] = value;}
		}
		public bool ActiveAccount{
			get	{return (bool)fields[ACTIVEACCOUNT];}
			set	{fields[ACTIVEACCOUNT] = value;}
		}
		public DateTime dAccountsTimeStamp{
			// A DBNull read from the database comes back as Defaults.NullDate, so callers compare
			// against that date instead of checking for null.
			get	{if (fields[DACCOUNTSTIMESTAMP] == System.DBNull.Value) return Defaults.NullDate;else return (DateTime)fields[DACCOUNTSTIMESTAMP];}
			// The setter stores the value as given. Setting Defaults.NullDate is how a caller
			// clears the date, since Insert and Update write it as NULL.
			set	{fields[DACCOUNTSTIMESTAMP] = value;}
		}
		public string cNextChequeNum{
			get	{return (string)fields[CNEXTCHEQUENUM];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNextChequeNum' in table 'Accounts' accepts a maximum character length of 20.");
				fields[CNEXTCHEQUENUM] = value;}
		}
		public int iGLSegment0ID{
			get	{return (int)fields[IGLSEGMENT0ID];}
			set	{fields[IGLSEGMENT0ID] = value;}
		}
		public int iGLSegment1ID{
			get	{return (int)fields[IGLSEGMENT1ID];}
			set	{fields[IGLSEGMENT1ID] = value;}
		}
		public int iGLSegment2ID{
			get	{return (int)fields[IGLSEGMENT2ID];}
			set	{fields[IGLSEGMENT2ID] = value;}
		}
		public int iGLSegment3ID{
			get	{return (int)fields[IGLSEGMENT3ID];}
			set	{fields[IGLSEGMENT3ID] = value;}
		}
		public int iGLSegment4ID{
			get	{return (int)fields[IGLSEGMENT4ID];}
			set	{fields[IGLSEGMENT4ID] = value;}
		}
		public int iGLSegment5ID{
			get	{return (int)fields[IGLSEGMENT5ID];}
			set	{fields[IGLSEGMENT5ID] = value;}
		}
		public int iGLSegment6ID{
			get	{return (int)fields[IGLSEGMENT6ID];}
			set	{fields[IGLSEGMENT6ID] = value;}
		}
		public int iGLSegment7ID{
			get	{return (int)fields[IGLSEGMENT7ID];}
			set	{fields[IGLSEGMENT7ID] = value;}
		}
		public int iGLSegment8ID{
			get	{return (int)fields[IGLSEGMENT8ID];}
			set	{fields[IGLSEGMENT8ID] = value;}
		}
		public int iGLSegment9ID{
			get	{return (int)fields[IGLSEGMENT9ID];}
			set	{fields[IGLSEGMENT9ID] = value;}
		}
		public int iReportCategoryID{
			get	{return (int)fields[IREPORTCATEGORYID];}
			set	{fields[IREPORTCATEGORYID] = value;}
		}
		/// <summary>
		/// The cast needs the stored value to be a boxed double. The declared default is 0.0 rather
		/// than 0 for that reason, because unboxing an int as a double throws.
		/// </summary>
		public double fBankStatementBalance{
			get	{return (double)fields[FBANKSTATEMENTBALANCE];}
			set	{fields[FBANKSTATEMENTBALANCE] = value;}
		}
		public string cExtDescription{
			get	{return (string)fields[CEXTDESCRIPTION];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 255) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExtDescription' in table 'Accounts' accepts a maximum character length of 255.");
				fields[CEXTDESCRIPTION] = value;}
		}
		public int iTaxTypeINVID{
			get	{return (int)fields[ITAXTYPEINVID];}
			set	{fields[ITAXTYPEINVID] = value;}
		}
		public int iTaxTypeCRNID{
			get	{return (int)fields[ITAXTYPECRNID];}
			set	{fields[ITAXTYPECRNID] = value;}
		}
		public int iTaxTypeGRVID{
			get	{return (int)fields[ITAXTYPEGRVID];}
			set	{fields[ITAXTYPEGRVID] = value;}
		}
		public int iTaxTypeRTSID{
			get	{return (int)fields[ITAXTYPERTSID];}
			set	{fields[ITAXTYPERTSID] = value;}
		}
		public bool iAllowICSales{
			get	{return (bool)fields[IALLOWICSALES];}
			set	{fields[IALLOWICSALES] = value;}
		}
		public bool iAllowICPurchases{
			get	{return (bool)fields[IALLOWICPURCHASES];}
			set	{fields[IALLOWICPURCHASES] = value;}
		}
		public int iMBReportingCategoryID{
			get	{return (int)fields[IMBREPORTINGCATEGORYID];}
			set	{fields[IMBREPORTINGCATEGORYID] = value;}
		}
		public int iMBCashFlowCategoryID{
			get	{return (int)fields[IMBCASHFLOWCATEGORYID];}
			set	{fields[IMBCASHFLOWCATEGORYID] = value;}
		}
		public bool bMBIsAsset{
			get	{return (bool)fields[BMBISASSET];}
			set	{fields[BMBISASSET] = value;}
		}
		public bool bMBIsGrant{
			get	{return (bool)fields[BMBISGRANT];}
			set	{fields[BMBISGRANT] = value;}
		}
		public int iMBAssetClassificationID{
			get	{return (int)fields[IMBASSETCLASSIFICATIONID];}
			set	{fields[IMBASSETCLASSIFICATIONID] = value;}
		}
		public int iMBAssetCategoryID{
			get	{return (int)fields[IMBASSETCATEGORYID];}
			set	{fields[IMBASSETCATEGORYID] = value;}
		}
		public int iMBAssetTypeID{
			get	{return (int)fields[IMBASSETTYPEID];}
			set	{fields[IMBASSETTYPEID] = value;}
		}
		public int iMBGrantLevel1TypeID{
			get	{return (int)fields[IMBGRANTLEVEL1TYPEID];}
			set	{fields[IMBGRANTLEVEL1TYPEID] = value;}
		}
		public int iMBGrantLevel2TypeID{
			get	{return (int)fields[IMBGRANTLEVEL2TYPEID];}
			set	{fields[IMBGRANTLEVEL2TYPEID] = value;}
		}
		public int iMBGrantLevel3TypeID{
			get	{return (int)fields[IMBGRANTLEVEL3TYPEID];}
			set	{fields[IMBGRANTLEVEL3TYPEID] = value;}
		}
		public bool bIsBranchLoanAccount{
			get	{return (bool)fields[BISBRANCHLOANACCOUNT];}
			set	{fields[BISBRANCHLOANACCOUNT] = value;}
		}
		public int iForeignBankCurrencyID{
			get	{return (int)fields[IFOREIGNBANKCURRENCYID];}
			set	{fields[IFOREIGNBANKCURRENCYID] = value;}
		}
		public int iForeignBankPEXAccID{
			get	{return (int)fields[IFOREIGNBANKPEXACCID];}
			set	{fields[IFOREIGNBANKPEXACCID] = value;}
		}
		public int iForeignBankLEXAccID{
			get	{return (int)fields[IFOREIGNBANKLEXACCID];}
			set	{fields[IFOREIGNBANKLEXACCID] = value;}
		}
		public bool bRevalueWithSellingRate{
			get	{return (bool)fields[BREVALUEWITHSELLINGRATE];}
			set	{fields[BREVALUEWITHSELLINGRATE] = value;}
		}
		public bool bPaymentsBasedTax{
			get	{return (bool)fields[BPAYMENTSBASEDTAX];}
			set	{fields[BPAYMENTSBASEDTAX] = value;}
		}
		public string cBankName{
			get	{return (string)fields[CBANKNAME];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankName' in table 'Accounts' accepts a maximum character length of 40.");
				fields[CBANKNAME] = value;}
		}
		public string cBankAccountName{
			get	{return (string)fields[CBANKACCOUNTNAME];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankAccountName' in table 'Accounts' accepts a maximum character length of 50.");
				fields[CBANKACCOUNTNAME] = value;}
		}
		public string cBankCode{
			get	{return (string)fields[CBANKCODE];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankCode' in table 'Accounts' accepts a maximum character length of 15.");
				fields[CBANKCODE] = value;}
		}
		public string cBankAccountNumber{
			get	{return (string)fields[CBANKACCOUNTNUMBER];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankAccountNumber' in table 'Accounts' accepts a maximum character length of 40.");
				fields[CBANKACCOUNTNUMBER] = value;}
		}
		public string cBranchName{
			get	{return (string)fields[CBRANCHNAME];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBranchName' in table 'Accounts' accepts a maximum character length of 30.");
				fields[CBRANCHNAME] = value;}
		}
		public string cSEPABranchCode{
			get	{return (string)fields[CSEPABRANCHCODE];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSEPABranchCode' in table 'Accounts' accepts a maximum character length of 30.");
				fields[CSEPABRANCHCODE] = value;}
		}
		public string cBankRefNr{
			get	{return (string)fields[CBANKREFNR];}
			set	{if (value == null) value = string.Empty;else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankRefNr' in table 'Accounts' accepts a maximum character length of 30.");
				fields[CBANKREFNR] = value;}
		}
		public int iAttributeGroupID{
			get	{return (int)fields[IATTRIBUTEGROUPID];}
			set	{fields[IATTRIBUTEGROUPID] = value;}
		}
		/// <summary>
		/// The value is returned and stored as an object with no conversion, so callers must know
		/// the column's real type.
		/// </summary>
		public object xAttribute{
			get	{return fields[XATTRIBUTE];}
			set	{fields[XATTRIBUTE] = value;}
		}
		public bool bForeignBankAcc{
			get	{return (bool)fields[BFOREIGNBANKACC];}
			set	{fields[BFOREIGNBANKACC] = value;}
		}
		public int Accounts_iBranchID{
			get	{return (int)fields[ACCOUNTS_IBRANCHID];}
			set	{fields[ACCOUNTS_IBRANCHID] = value;}
		}
		/// <summary>
		/// The created and modified audit columns below have getters only; nothing in this class
		/// assigns them, so their values come from database reads and the declared defaults.
		/// </summary>
		public DateTime Accounts_dCreatedDate{
			get	{if (fields[ACCOUNTS_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;else return (DateTime)fields[ACCOUNTS_DCREATEDDATE];}
		}
		public DateTime Accounts_dModifiedDate{
			get	{if (fields[ACCOUNTS_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;else return (DateTime)fields[ACCOUNTS_DMODIFIEDDATE];}
		}
		/// <summary>
		/// These branch and agent IDs read as 0 until a record is loaded, because that is their
		/// declared default.
		/// </summary>
		public int Accounts_iCreatedBranchID{
			get	{return (int)fields[ACCOUNTS_ICREATEDBRANCHID];}
		}
		public int Accounts_iModifiedBranchID{
			get	{return (int)fields[ACCOUNTS_IMODIFIEDBRANCHID];}
		}
		public int Accounts_iCreatedAgentID{
			get	{return (int)fields[ACCOUNTS_ICREATEDAGENTID];}
		}
		public int Accounts_iModifiedAgentID{
			get	{return (int)fields[ACCOUNTS_IMODIFIEDAGENTID];}
		}
		public string cSBFBankAccountID{
			get	{return (string)fields[CSBFBANKACCOUNTID];}
			// This column allows the longest string in the class, 100 characters, and a
			// 101-character value throws.
			set	{if (value == null) value = string.Empty;else if (value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSBFBankAccountID' in table 'Accounts' accepts a maximum character length of 100.");
				fields[CSBFBANKACCOUNTID] = value;}
		}
	
		#endregion

		#region Methods
		// Ensures a copied object has its own nested copies of field managers
		public override object Clone()
		{
			// MemberwiseClone copies references, so without the next two lines the copy and the
			// original would share one field manager. Setting a property on either would then
			// change both.
			DBAccounts newObj = this.MemberwiseClone() as DBAccounts;
			// The copy gets a cloned manager of its own, so later changes to the copy's fields
			// leave the original alone.
			newObj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// This runs only after the copy has its own manager, so that the copy's field
			// collections are mapped to it rather than to the original's.
			newObj.mapFieldManager();
			return newObj;
		}
		#endregion
	}
}
