/*
 * Wraps one agent-group row in a field collection that the constructor fills with a typed default
 * per column, and moves that row to and from SQL Server. Get(int) turns a key into a filter for
 * Get(string), which reads the first matching row into the fields. GetID and List are static
 * lookups that build their select text from caller-supplied clauses. Insert writes every writable
 * field and takes back the new identity, while Update writes only the fields marked modified,
 * keyed on idAgentGroups. All queries share the static connection dbConn, the ambient transaction
 * and the default command timeout in DatabaseContext, and a closed connection is opened on demand
 * and left open.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for the _rtblAgentGroups table.
	/// </summary>
	internal class DBAgentGroups : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column names of the table. They serve as keys into the field collections and, in Insert
		/// and Update, as literal column and parameter names in the generated SQL, so each value
		/// must match its database column exactly.
		/// </summary>
		public const string TABLENAME = "_rtblAgentGroups";
		public const string IDAGENTGROUPS = "idAgentGroups";
		public const string BSYSGROUP = "bSysGroup";
		public const string CGROUPNAME = "cGroupName";
		public const string CDESCRIPTION = "cDescription";
		public const string CCOMMENTS = "cComments";
		public const string BCANASSIGN = "bCanAssign";
		public const string IASSIGNRULE = "iAssignRule";
		public const string IASSIGNAGENT = "iAssignAgent";
		public const string BUSEDEFAULTTREE = "bUseDefaultTree";
		public const string BCBGRPALLVISIBLE = "bCBGrpAllVisible";
		public const string BCBGRPNONEVISIBLE = "bCBGrpNoneVisible";
		public const string BJRGRPALLVISIBLE = "bJRGrpAllVisible";
		public const string BJRGRPNONEVISIBLE = "bJRGrpNoneVisible";
		public const string BCBGRPAGENTVISIBLE = "bCBGrpAgentVisible";
		public const string BJRGRPAGENTVISIBLE = "bJRGrpAgentVisible";
		public const string IPOAUTHTYPE = "iPOAuthType";
		public const string IPOINCIDENTTYPEID = "iPOIncidentTypeID";
		public const string BPOEXCLUSIVE = "bPOExclusive";
		public const string FPOLIMIT = "fPOLimit";
		public const string BPOUSEDEFAULTS = "bPOUseDefaults";
		public const string IDPOSMENUSETUP = "idPOSMenuSetup";
		public const string _RTBLAGENTGROUPS_IBRANCHID = "_rtblAgentGroups_iBranchID";
		public const string _RTBLAGENTGROUPS_DCREATEDDATE = "_rtblAgentGroups_dCreatedDate";
		public const string _RTBLAGENTGROUPS_DMODIFIEDDATE = "_rtblAgentGroups_dModifiedDate";
		public const string _RTBLAGENTGROUPS_ICREATEDBRANCHID = "_rtblAgentGroups_iCreatedBranchID";
		public const string _RTBLAGENTGROUPS_IMODIFIEDBRANCHID = "_rtblAgentGroups_iModifiedBranchID";
		public const string _RTBLAGENTGROUPS_ICREATEDAGENTID = "_rtblAgentGroups_iCreatedAgentID";
		public const string _RTBLAGENTGROUPS_IMODIFIEDAGENTID = "_rtblAgentGroups_iModifiedAgentID";
		public const string CACCESSPROCESSFLOWIDLST = "cAccessProcessFlowIDLst";
		public const string CACCESSPROCESSFLOWCHKLSTIND = "cAccessProcessFlowChkLstInd";
		
		/// <summary>
		/// Default class constructor. Initializes class fields.
		/// </summary>
		public DBAgentGroups()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroups");
			// Each default is cast to the exact type its accessor later unboxes (int, bool,
			// string, double or DateTime), because unboxing a value as a different type throws
			// InvalidCastException.
			fieldManager.Declare(IDAGENTGROUPS, (int) 0);
			fieldManager.Declare(BSYSGROUP, (bool) false);
			fieldManager.Declare(CGROUPNAME, (string) string.Empty);
			fieldManager.Declare(CDESCRIPTION, (string) string.Empty);
			fieldManager.Declare(CCOMMENTS, (string) string.Empty);
			fieldManager.Declare(BCANASSIGN, (bool) false);
			fieldManager.Declare(IASSIGNRULE, (int) 0);
			fieldManager.Declare(IASSIGNAGENT, (int) 0);
			fieldManager.Declare(BUSEDEFAULTTREE, (bool) false);
			fieldManager.Declare(BCBGRPALLVISIBLE, (bool) false);
			fieldManager.Declare(BCBGRPNONEVISIBLE, (bool) false);
			fieldManager.Declare(BJRGRPALLVISIBLE, (bool) false);
			fieldManager.Declare(BJRGRPNONEVISIBLE, (bool) false);
			fieldManager.Declare(BCBGRPAGENTVISIBLE, (bool) false);
			fieldManager.Declare(BJRGRPAGENTVISIBLE, (bool) false);
			fieldManager.Declare(IPOAUTHTYPE, (int) 0);
			fieldManager.Declare(IPOINCIDENTTYPEID, (int) 0);
			fieldManager.Declare(BPOEXCLUSIVE, (bool) false);
			fieldManager.Declare(FPOLIMIT, (double) 0);
			fieldManager.Declare(BPOUSEDEFAULTS, (bool) false);
			fieldManager.Declare(IDPOSMENUSETUP, (int) 0);
			fieldManager.Declare(_RTBLAGENTGROUPS_IBRANCHID, (int) 0);
			// Date columns start at Defaults.NullDate rather than a real date; Insert and Update
			// send any DateTime equal to NullDate as SQL NULL.
			fieldManager.Declare(_RTBLAGENTGROUPS_DCREATEDDATE, (DateTime) Defaults.NullDate);
			fieldManager.Declare(_RTBLAGENTGROUPS_DMODIFIEDDATE, (DateTime) Defaults.NullDate);
			fieldManager.Declare(_RTBLAGENTGROUPS_ICREATEDBRANCHID, (int) 0);
			fieldManager.Declare(_RTBLAGENTGROUPS_IMODIFIEDBRANCHID, (int) 0);
			fieldManager.Declare(_RTBLAGENTGROUPS_ICREATEDAGENTID, (int) 0);
			fieldManager.Declare(_RTBLAGENTGROUPS_IMODIFIEDAGENTID, (int) 0);
			fieldManager.Declare(CACCESSPROCESSFLOWIDLST, (string) string.Empty);
			fieldManager.Declare(CACCESSPROCESSFLOWCHKLSTIND, (string) string.Empty);
			// The key is declared a second time with an extra true argument; the idAgentGroups
			// accessor reads and writes it through readOnlyFields rather than fields.
			fieldManager.Declare(IDAGENTGROUPS, (int) 0, true);
			// Stores the table name and the branch column name in the inherited tableName and
			// branchIDFieldName fields.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLAGENTGROUPS_IBRANCHID;
		}
		
		#region AgentGroups DB record creators
		/// <summary>
		/// Instantiates a new DBAgentGroups class based on the passed primary key.
		/// </summary>
		/// <param name="idAgentGroups">idAgentGroups primary key value.</param>
		/// <returns>a DBAgentGroups object.</returns>
		public static DBAgentGroups GetRecord(int idAgentGroups)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroups from PK");
			// A zero key is refused before any query runs. Any other value, negatives included, is
			// passed on, and Get throws if no row matches.
			if (idAgentGroups == 0)
				throw new EvolutionDatabaseException("Cannot instantiate AgentGroups with idAgentGroups == 0");
			
			DBAgentGroups z = new DBAgentGroups();
			z.Get(idAgentGroups);
			return z;
		}
		
		/// <summary>
		/// Loads record from database with a idAgentGroups primary key filter.
		/// </summary>
		/// <param name="idAgentGroups">The ID of the AgentGroups to retrieve from the database.</param>
		public override void Get (int idAgentGroups)
		{
			string sCriteria = null;
			// The key is formatted straight into the filter text; for idAgentGroups 7 the command
			// run by Get(string) becomes "select top 1 * from [_rtblAgentGroups] where
			// idAgentGroups = 7", plus the surrounding whitespace.
			sCriteria = string.Format(
				@"
					idAgentGroups = {0} 
			", idAgentGroups);
			Get(sCriteria);
		}
		
		/// <summary>
		/// Loads record from the database with the given criteria.
		/// </summary>
		/// <param name="criteria">Criteria used when retrieving the AgentGroups data</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblAgentGroups");
			SqlConnection cnnSql = dbConn;
			// The command text ends in "where " so the criteria can be appended directly; callers
			// pass only the condition, never the keyword.
			SqlCommand cmdSql = new SqlCommand("select top 1 * from [_rtblAgentGroups] where ", cnnSql);
			cmdSql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throw here, before the connection is touched, since "where "
			// with nothing after it would not parse.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblAgentGroups record without criteria");
			cmdSql.CommandText += criteria;
			
			if (cnnSql == null)
				throw new EvolutionDatabaseException("Record (_rtblAgentGroups) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only when closed, and it stays open afterwards for
			// later calls.
			if (cnnSql.State == ConnectionState.Closed)
				cnnSql.Open();
			
			// SqlClient rejects a command on a connection with a pending local transaction unless
			// that transaction is assigned to it. Assigning it also lets the read see rows written
			// earlier in the same transaction.
			if (DatabaseContext.DBTransaction != null)
				cmdSql.Transaction = DatabaseContext.DBTransaction;
			
			// SingleRow together with "top 1" means at most one row is read; with no order by,
			// which row comes back when several match is not fixed.
			SqlDataReader dbrsTemp = cmdSql.ExecuteReader(CommandBehavior.SingleRow);
			// An empty result closes the reader before throwing, so the connection is not left
			// holding an open reader; the message quotes the trimmed criteria.
			if (!dbrsTemp.HasRows)
			{
				dbrsTemp.Close();
				throw new EvolutionDatabaseException("AgentGroups record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				// Read moves to the single row, and readFields copies its columns into the field
				// collection; the finally closes the reader even when readFields throws.
				dbrsTemp.Read();
				readFields(dbrsTemp);
			}
			finally
			{
				dbrsTemp.Close();
			}
		}
		#endregion
		
		#region AgentGroups DB record other functions
		/// <summary>
		/// Retrieves the idAgentGroups value corresponding to the filter.
		/// </summary>
		/// <param name="criteria">The WHERE clause filter.</param>
		/// <returns>The filtered idAgentGroups value.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shortcut with no joins and no ordering; like the full overload, it returns -1 when
			// nothing matches.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Retrieves the idAgentGroups value corresponding to the filter.
		/// </summary>
		/// <param name="joins">The JOIN clause.</param>
		/// <param name="filters">The WHERE clause filter.</param>
		/// <param name="order">The ORDER BY clause.</param>
		/// <returns>The filtered idAgentGroups value.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblAgentGroups");
			SqlConnection cnnSql = dbConn;
			// The table is aliased core so filters and order can say core.column when joins bring
			// in same-named columns. The joins text follows "core " with nothing added, and
			// filters and order must be non-null because their Length is read. GetID("",
			// "cGroupName = 'Admin'", "") runs "select top 1 idAgentGroups from [_rtblAgentGroups]
			// core  where cGroupName = 'Admin'".
			SqlCommand cmdSql = new SqlCommand(
				"select top 1 idAgentGroups from [_rtblAgentGroups] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cnnSql);
			cmdSql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (cnnSql == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object oInfo = null;
			if (cnnSql.State == ConnectionState.Closed)
				cnnSql.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmdSql.Transaction = DatabaseContext.DBTransaction;
			
			// ExecuteScalar yields null when no row comes back, and that becomes -1 below; a found
			// key is unboxed straight to int.
			oInfo = cmdSql.ExecuteScalar();
			if (oInfo == null)
			{
				return -1;
			}
			return (int) oInfo;
		}
		
		/// <summary>
		/// Retrieves the _rtblAgentGroups table listing as a DataTable.
		/// </summary>
		/// <param name="joins">The JOIN clause.</param>
		/// <param name="filters">The WHERE clause filter.</param>
		/// <returns>Returns a DataTable containing the columns from the AgentGroups table.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Retrieves the _rtblAgentGroups table listing as a DataTable.
		/// </summary>
		/// <param name="joins">The JOIN clause.</param>
		/// <param name="filters">The WHERE clause filter.</param>
		/// <param name="order">The ORDER BY clause.</param>
		/// <returns>Returns a DataTable containing the columns from the AgentGroups table.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblAgentGroups");
			SqlConnection cnnSql = dbConn;
			// Clauses are assembled as in GetID, but every column is selected and there is no top,
			// so the table holds all matching rows, including columns from any joined tables
			// because of select *.
			SqlCommand cmdSql = new SqlCommand(
				"select * from [_rtblAgentGroups] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cnnSql);
			cmdSql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens a closed connection itself and returns it to closed when
			// done, so no explicit Open is made here; a connection that is already open stays
			// open.
			SqlDataAdapter dadSql = new SqlDataAdapter();
			DataTable dtRet = new DataTable();
			
			dadSql.SelectCommand = cmdSql;
			// The ambient transaction is attached to the select command so Fill can run on a
			// connection that has a pending transaction.
			if (DatabaseContext.DBTransaction != null)
				cmdSql.Transaction = DatabaseContext.DBTransaction;
			
			dadSql.Fill(dtRet);
			return dtRet;
		}

		/// <summary>
		/// Inserts the current record into the _rtblAgentGroups table.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblAgentGroups");
			SqlConnection cnnSql = dbConn;
			SqlCommand cmdSql = new SqlCommand("", cnnSql);
			
			StringBuilder sbSQL = new StringBuilder();
			
			/* insert command text */
			sbSQL.Append("insert into [_rtblAgentGroups] (\n");
			
			// The first flag puts a space before the first name and a comma before each later one,
			// so the list never starts or ends with a comma.
			bool first = true;
			foreach (string sField in writableFields.FieldNames) {
				if (first)
					sbSQL.Append("\t ");
				else
					sbSQL.Append("\t,");

				sbSQL.Append(sField + "\n");
				first = false;
			}

			sbSQL.Append(")\nvalues (\n");
			first = true;
			// The values list walks writableFields in the same order as the column list, so each
			// @name lines up with its column. With only bSysGroup and cGroupName writable, the
			// text is "insert into [_rtblAgentGroups] (\n\t bSysGroup\n\t,cGroupName\n)\nvalues
			// (\n\t @bSysGroup\n\t,@cGroupName\n)\nselect scope_identity() ".
			foreach (string sField in writableFields.FieldNames) {
				if(first)
					sbSQL.Append("\t @");
				else
					sbSQL.Append("\t,@");

				sbSQL.Append(sField + "\n");
				first = false;
			}
			// scope_identity in the same batch returns the identity created by this insert in this
			// scope, so rows that triggers insert elsewhere do not change it.
			sbSQL.Append(")\nselect scope_identity() ");
			cmdSql.CommandText = sbSQL.ToString();

			foreach (string sField in writableFields.FieldNames) {
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so the column stores
				// NULL instead of that date. Every other value is passed as is, and AddWithValue
				// infers the SQL type from its CLR type.
				if (fields[sField] is DateTime && (DateTime)fields[sField] == Defaults.NullDate)
					cmdSql.Parameters.AddWithValue("@" + sField, DBNull.Value);
				else
					cmdSql.Parameters.AddWithValue("@" + sField, fields[sField]);
			}

			if (cnnSql == null)
				throw new EvolutionDatabaseException("Record (_rtblAgentGroups) cannot be inserted: database connection has not been initialised.");
			if (cnnSql.State == ConnectionState.Closed)
				cnnSql.Open();
			if (DatabaseContext.DBTransaction != null)
				cmdSql.Transaction = DatabaseContext.DBTransaction;
			cmdSql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, so Convert.ToInt32 is used instead of an
			// unboxing cast; the new key is then written into rawFields under idAgentGroups.
			rawFields[IDAGENTGROUPS] = Convert.ToInt32(cmdSql.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates the current record in the _rtblAgentGroups table.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblAgentGroups");
			// With no modified fields, no command is built and nothing is sent, so Update on an
			// untouched record does nothing.
			if (modifiedFields.Count == 0) return;
			
			// Uses DatabaseContext.DBConnection directly, where the other methods use dbConn.
			SqlConnection cnnSql = DatabaseContext.DBConnection;
			SqlCommand cmdSql = new SqlCommand("", cnnSql);
			
			StringBuilder sbSQL = new StringBuilder();
			
			/* Update Command Text */
			sbSQL.Append("update [_rtblAgentGroups] set\n");
			
			bool first = true;
			// Only modified fields appear in the set list, each as "name = @name". A change to
			// cGroupName alone gives "update [_rtblAgentGroups] set\n\t cGroupName =
			// @cGroupName\nwhere idAgentGroups = @idAgentGroups\n".
			foreach (string sField in modifiedFields.FieldNames) {
				if(first)
					sbSQL.Append("\t ");
				else
					sbSQL.Append("\t,");

				sbSQL.Append(sField + " = @" + sField + "\n");
				first = false;
			}
			
			sbSQL.Append("where ");
			sbSQL.Append("idAgentGroups = @idAgentGroups\n");
			cmdSql.CommandText = sbSQL.ToString();

			foreach (string sField in modifiedFields.FieldNames) {
				if(fields[sField] is DateTime && (DateTime)fields[sField] == Defaults.NullDate)
					cmdSql.Parameters.AddWithValue("@" + sField, DBNull.Value);
				else
					cmdSql.Parameters.AddWithValue("@" + sField, fields[sField]);
			}
			// The where parameter is added apart from the modified ones, taking its value from
			// fields under IDAGENTGROUPS.
			cmdSql.Parameters.AddWithValue("@idAgentGroups", fields[IDAGENTGROUPS]);
			if (DatabaseContext.DBTransaction != null)
				cmdSql.Transaction = DatabaseContext.DBTransaction;
			cmdSql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cnnSql == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (cnnSql.State == ConnectionState.Closed)
				cnnSql.Open();
			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream and not run, so no row count is checked. Otherwise zero
			// affected rows means no row had this key, and an exception reports it.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmdSql);
			else if (cmdSql.ExecuteNonQuery() == 0) {
				/* No records affected? */
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		
		#region AgentGroups DB record accessors
		/// <summary>
		/// Gets or sets the idAgentGroups field in the table.
		/// </summary>
		public int idAgentGroups
		{
			get
			{
				// The key lives in readOnlyFields rather than fields, while Insert stores a newly
				// generated key through rawFields.
				return (int) readOnlyFields[IDAGENTGROUPS];
			}
			set
			{
				readOnlyFields[IDAGENTGROUPS] = value;
			}
		}
		/// <summary>
		/// Gets or sets the bSysGroup field in the table.
		/// </summary>
		public bool bSysGroup
		{
			get
			{
				return (bool) fields[BSYSGROUP];
			}
			set
			{
				fields[BSYSGROUP] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the cGroupName field in the table.
		/// </summary>
		public string cGroupName
		{
			get
			{
				return (string) fields[CGROUPNAME];
			}
			set
			{
				// Null becomes an empty string. A value over 30 characters throws before anything
				// is stored, so the old value stays: 30 characters are accepted, 31 are not.
				if (value == null)
					fields[CGROUPNAME] = string.Empty;
				else if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGroupName' in table '_rtblAgentGroups' accepts a maximum character length of 30.");
				else
					fields[CGROUPNAME] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the cDescription field in the table.
		/// </summary>
		public string cDescription
		{
			get
			{
				return (string) fields[CDESCRIPTION];
			}
			set
			{
				// Same rule as cGroupName, with a 50-character limit.
				if (value == null)
					fields[CDESCRIPTION] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblAgentGroups' accepts a maximum character length of 50.");
				else
					fields[CDESCRIPTION] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the cComments field in the table.
		/// </summary>
		public string cComments
		{
			get
			{
				return (string) fields[CCOMMENTS];
			}
			set
			{
				// Same rule, with a 1024-character limit.
				if (value == null)
					fields[CCOMMENTS] = string.Empty;
				else if (value.Length > 1024)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cComments' in table '_rtblAgentGroups' accepts a maximum character length of 1024.");
				else
					fields[CCOMMENTS] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bCanAssign field in the table.
		/// </summary>
		public bool bCanAssign
		{
			get
			{
				return (bool) fields[BCANASSIGN];
			}
			set
			{
				fields[BCANASSIGN] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the iAssignRule field in the table.
		/// </summary>
		public int iAssignRule
		{
			get
			{
				return (int) fields[IASSIGNRULE];
			}
			set
			{
				fields[IASSIGNRULE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the iAssignAgent field in the table.
		/// </summary>
		public int iAssignAgent
		{
			get
			{
				return (int) fields[IASSIGNAGENT];
			}
			set
			{
				fields[IASSIGNAGENT] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bUseDefaultTree field in the table.
		/// </summary>
		public bool bUseDefaultTree
		{
			get
			{
				return (bool) fields[BUSEDEFAULTTREE];
			}
			set
			{
				fields[BUSEDEFAULTTREE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bCBGrpAllVisible field in the table.
		/// </summary>
		public bool bCBGrpAllVisible
		{
			get
			{
				return (bool) fields[BCBGRPALLVISIBLE];
			}
			set
			{
				fields[BCBGRPALLVISIBLE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bCBGrpNoneVisible field in the table.
		/// </summary>
		public bool bCBGrpNoneVisible
		{
			get
			{
				return (bool) fields[BCBGRPNONEVISIBLE];
			}
			set
			{
				fields[BCBGRPNONEVISIBLE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bJRGrpAllVisible field in the table.
		/// </summary>
		public bool bJRGrpAllVisible
		{
			get
			{
				return (bool) fields[BJRGRPALLVISIBLE];
			}
			set
			{
				fields[BJRGRPALLVISIBLE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bJRGrpNoneVisible field in the table.
		/// </summary>
		public bool bJRGrpNoneVisible
		{
			get
			{
				return (bool) fields[BJRGRPNONEVISIBLE];
			}
			set
			{
				fields[BJRGRPNONEVISIBLE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bCBGrpAgentVisible field in the table.
		/// </summary>
		public bool bCBGrpAgentVisible
		{
			get
			{
				return (bool) fields[BCBGRPAGENTVISIBLE];
			}
			set
			{
				fields[BCBGRPAGENTVISIBLE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bJRGrpAgentVisible field in the table.
		/// </summary>
		public bool bJRGrpAgentVisible
		{
			get
			{
				return (bool) fields[BJRGRPAGENTVISIBLE];
			}
			set
			{
				fields[BJRGRPAGENTVISIBLE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the iPOAuthType field in the table.
		/// </summary>
		public int iPOAuthType
		{
			get
			{
				return (int) fields[IPOAUTHTYPE];
			}
			set
			{
				fields[IPOAUTHTYPE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the iPOIncidentTypeID field in the table.
		/// </summary>
		public int iPOIncidentTypeID
		{
			get
			{
				return (int) fields[IPOINCIDENTTYPEID];
			}
			set
			{
				fields[IPOINCIDENTTYPEID] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bPOExclusive field in the table.
		/// </summary>
		public bool bPOExclusive
		{
			get
			{
				return (bool) fields[BPOEXCLUSIVE];
			}
			set
			{
				fields[BPOEXCLUSIVE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the fPOLimit field in the table.
		/// </summary>
		public double fPOLimit
		{
			get
			{
				// The only double field; its default was declared as (double) 0, so this unbox
				// matches.
				return (double) fields[FPOLIMIT];
			}
			set
			{
				fields[FPOLIMIT] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the bPOUseDefaults field in the table.
		/// </summary>
		public bool bPOUseDefaults
		{
			get
			{
				return (bool) fields[BPOUSEDEFAULTS];
			}
			set
			{
				fields[BPOUSEDEFAULTS] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the idPOSMenuSetup field in the table.
		/// </summary>
		public int idPOSMenuSetup
		{
			get
			{
				return (int) fields[IDPOSMENUSETUP];
			}
			set
			{
				fields[IDPOSMENUSETUP] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the _rtblAgentGroups_iBranchID field in the table.
		/// </summary>
		public int _rtblAgentGroups_iBranchID
		{
			get
			{
				return (int) fields[_RTBLAGENTGROUPS_IBRANCHID];
			}
			set
			{
				fields[_RTBLAGENTGROUPS_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// Gets the _rtblAgentGroups_dCreatedDate field in the table.
		/// </summary>
		public DateTime _rtblAgentGroups_dCreatedDate
		{
			get
			{
				// A DBNull in the field is mapped to Defaults.NullDate, so callers always get a
				// DateTime; these audit date properties offer no setter.
				if (fields[_RTBLAGENTGROUPS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLAGENTGROUPS_DCREATEDDATE];
			}
		}
		
		/// <summary>
		/// Gets the _rtblAgentGroups_dModifiedDate field in the table.
		/// </summary>
		public DateTime _rtblAgentGroups_dModifiedDate
		{
			get
			{
				if (fields[_RTBLAGENTGROUPS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLAGENTGROUPS_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// Gets the _rtblAgentGroups_iCreatedBranchID field in the table.
		/// </summary>
		public int _rtblAgentGroups_iCreatedBranchID
		{
			get
			{
				// Like the audit dates, the branch and agent audit values are exposed with getters
				// only.
				return (int) fields[_RTBLAGENTGROUPS_ICREATEDBRANCHID];
			}
		}
		
		/// <summary>
		/// Gets the _rtblAgentGroups_iModifiedBranchID field in the table.
		/// </summary>
		public int _rtblAgentGroups_iModifiedBranchID
		{
			get
			{
				return (int) fields[_RTBLAGENTGROUPS_IMODIFIEDBRANCHID];
			}
		}
		
		/// <summary>
		/// Gets the _rtblAgentGroups_iCreatedAgentID field in the table.
		/// </summary>
		public int _rtblAgentGroups_iCreatedAgentID
		{
			get
			{
				return (int) fields[_RTBLAGENTGROUPS_ICREATEDAGENTID];
			}
		}
		
		/// <summary>
		/// Gets the _rtblAgentGroups_iModifiedAgentID field in the table.
		/// </summary>
		public int _rtblAgentGroups_iModifiedAgentID
		{
			get
			{
				return (int) fields[_RTBLAGENTGROUPS_IMODIFIEDAGENTID];
			}
		}
		
		/// <summary>
		/// Gets or sets the cAccessProcessFlowIDLst field in the table.
		/// </summary>
		public string cAccessProcessFlowIDLst
		{
			get
			{
				return (string) fields[CACCESSPROCESSFLOWIDLST];
			}
			set
			{
				// Same null-to-empty rule, with a 1024-character limit.
				if (value == null)
					fields[CACCESSPROCESSFLOWIDLST] = string.Empty;
				else if (value.Length > 1024)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProcessFlowIDLst' in table '_rtblAgentGroups' accepts a maximum character length of 1024.");
				else
					fields[CACCESSPROCESSFLOWIDLST] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the cAccessProcessFlowChkLstInd field in the table.
		/// </summary>
		public string cAccessProcessFlowChkLstInd
		{
			get
			{
				return (string) fields[CACCESSPROCESSFLOWCHKLSTIND];
			}
			set
			{
				// The limit is one character, so only an empty string or a single character is
				// stored; null becomes empty.
				if (value == null)
					fields[CACCESSPROCESSFLOWCHKLSTIND] = string.Empty;
				else if (value.Length > 1)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProcessFlowChkLstInd' in table '_rtblAgentGroups' accepts a maximum character length of 1.");
				else
					fields[CACCESSPROCESSFLOWCHKLSTIND] = value;
			}
		}
		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			// MemberwiseClone copies references, so the copy would otherwise share fieldManager
			// with the original object.
			DBAgentGroups copy = this.MemberwiseClone() as DBAgentGroups;
			// Replacing the reference with the manager's own Clone gives the copy a separate
			// manager, so edits on one object do not show in the other.
			copy.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			// mapFieldManager is called only after the swap, so what it maps comes from the copy's
			// own manager rather than the original's.
			copy.mapFieldManager();
			return copy;
		}
		#endregion
	}
}
