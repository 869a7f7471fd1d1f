using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This represents a persistent object (table) TrCodes
	/// </summary>
	internal class DBTrCodes : RecordWrapperBase, ICacheable
	{
		// Records table and field names
		public const string TABLENAME = "TrCodes";
		public const string IDTRCODES = "idTrCodes";
		public const string IMODULE = "iModule";
		public const string CODE = "Code";
		public const string LINKID = "LinkID";
		public const string DESCRIPTION = "Description";
		public const string DEBITTRANS = "DebitTrans";
		public const string TAX = "Tax";
		public const string REP = "Rep";
		public const string ACCOUNT1LINK = "Account1Link";
		public const string ACCOUNT2LINK = "Account2Link";
		public const string TAXACCOUNTLINK = "TaxAccountLink";
		public const string GLPROMPT = "GLPrompt";
		public const string TAXTYPEID = "TaxTypeID";
		public const string SPLITTR = "SplitTr";
		public const string BSALESFILTER = "bSalesFilter";
		public const string BALLOWSUBACCTRANS = "bAllowSubAccTrans";
		public const string BSETTLEMENTDISC = "bSettlementDisc";
		public const string IDTTAXGROUPID = "iDtTaxGroupID";
		public const string ICTTAXGROUPID = "iCtTaxGroupID";
		public const string ITAXGROUPID = "iTaxGroupID";
		public const string IMBSERVICEID = "iMBServiceID";
		public const string TRCODES_IBRANCHID = "TrCodes_iBranchID";
		public const string TRCODES_DCREATEDDATE = "TrCodes_dCreatedDate";
		public const string TRCODES_DMODIFIEDDATE = "TrCodes_dModifiedDate";
		public const string TRCODES_ICREATEDBRANCHID = "TrCodes_iCreatedBranchID";
		public const string TRCODES_IMODIFIEDBRANCHID = "TrCodes_iModifiedBranchID";
		public const string TRCODES_ICREATEDAGENTID = "TrCodes_iCreatedAgentID";
		public const string TRCODES_IMODIFIEDAGENTID = "TrCodes_iModifiedAgentID";
		public const string BPREPAYMENT = "bPrepayment";
		public const string BPURCHASESFILTER = "bPurchasesFilter";
		
	
		/// <summary>
		/// Constructor instantiating new empty instance
		/// </summary>
		public DBTrCodes() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TrCodes");
			
			// Initialise fields, giving them all default values
			// Primary key
			fieldManager.Declare(IDTRCODES, 0);
			fieldManager.Declare(IMODULE, 0);
			fieldManager.Declare(CODE, string.Empty);
			fieldManager.Declare(LINKID, 0);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(DEBITTRANS, false);
			fieldManager.Declare(TAX, false);
			fieldManager.Declare(REP, false);
			fieldManager.Declare(ACCOUNT1LINK, 0);
			fieldManager.Declare(ACCOUNT2LINK, 0);
			fieldManager.Declare(TAXACCOUNTLINK, 0);
			fieldManager.Declare(GLPROMPT, false);
			fieldManager.Declare(TAXTYPEID, 0);
			fieldManager.Declare(SPLITTR, false);
			fieldManager.Declare(BSALESFILTER, false);
			fieldManager.Declare(BALLOWSUBACCTRANS, false);
			fieldManager.Declare(BSETTLEMENTDISC, false);
			fieldManager.Declare(IDTTAXGROUPID, 0);
			fieldManager.Declare(ICTTAXGROUPID, 0);
			fieldManager.Declare(ITAXGROUPID, 0);
			fieldManager.Declare(IMBSERVICEID, 0);
			fieldManager.Declare(TRCODES_IBRANCHID, 0);
			fieldManager.Declare(TRCODES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(TRCODES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(TRCODES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(TRCODES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(TRCODES_ICREATEDAGENTID, 0);
			fieldManager.Declare(TRCODES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BPREPAYMENT, false);
			fieldManager.Declare(BPURCHASESFILTER, false);
			
			// Define primary key field
			fieldManager.Declare(IDTRCODES, 0, true);
			
			// Initialise the RecordWrapperBase
			base.tableName = TABLENAME;
			// Names the branch column for RecordWrapperBase, which uses it as this table's branch
			// field.
			base.branchIDFieldName = TRCODES_IBRANCHID;
		}
		
		
		
		/// <summary>
		/// Static Get method for instantiation using a primary key ID
		/// </summary>
		public static DBTrCodes GetRecord(int idTrCodes)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TrCodes from PK");
			// Id 0 is the default an unsaved record gets from the constructor, so it can never
			// point at a stored row.
			if (idTrCodes == 0)
			    throw new EvolutionDatabaseException("Cannot instantiate TrCodes with idTrCodes == 0");
			DBTrCodes retval = new DBTrCodes();
			// Load the record based on the key
			retval.Get(idTrCodes);
			return retval;
		}
		
		/// <summary>
		/// Load record from the database based on the primary key
		/// </summary>
		public override void Get(int idTrCodes)
		{
			string criteria = null;
			// The key is an int, so formatting it straight into the criteria cannot carry text
			// into the SQL. The surrounding whitespace is trimmed off again in the not-found
			// message.
			criteria = string.Format("\r\n\t\t\t\tidTrCodes = {0} \r\n\t\t\t", idTrCodes);
			Get(criteria);
		}
		
		/// <summary>
		/// Load the record from the database based on the supplied criteria
		/// </summary>
		/// <param name="criteria">Condition (WHERE clause) defining the search</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting TrCodes");
			
			SqlConnection conn = dbConn;
			// The where keyword is already here, so criteria must be a bare condition with no
			// leading "where"; it is appended as raw SQL text.
			SqlCommand cmd = new SqlCommand("select top 1 * from [TrCodes] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// An empty criteria would leave the statement ending in "where" and fail at the
			// server, so it is rejected here first.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve TrCodes record without criteria");
			cmd.CommandText += criteria;
			

			if (conn == null) {
				throw new EvolutionDatabaseException("Record (TrCodes) cannot be retrieved: database connection has not been initialised.");
			}
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is checked before the try block, so on this path the reader has to be closed
			// by hand before throwing, or the connection would stay busy with an open reader.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("TrCodes record with '{0}' was not found.", criteria.Trim());
			}
			
			try
			{
				reader.Read();
				
				// Initialise internal field variables to values from the record
				readFields(reader);
			}
			finally
			{
				// ensure that reader is closed no matter what happens here
				reader.Close();
			}
		}
		
		#region Peforming SQL stuff
		
		/// <summary>
		/// Returns the ID of a record
		/// </summary>
		/// <param name="criteria">Condition (WHERE clause) defining the search</param>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Gets the ID of a record based on a specific query
		/// </summary>
		/// <param name="joins">Tables to Join (INNER JOIN blah blah)</param>
		/// <param name="filters">Where filter to use (Where a = 1 AND b = 2)</param>
		/// <param name="order">Sorting order</param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from TrCodes");
			
			SqlConnection conn = dbConn;
			// joins, filters and order go into the SQL as raw text, and none of them may be null
			// because .Length is read on filters and order. An empty filters or order leaves out
			// its clause. The main table is aliased "core" so joined filters can name its columns.
			SqlCommand cmd = new SqlCommand("select top 1 idTrCodes from [TrCodes] core "
				 + joins
				 + (filters.Length > 0 ? " where " + filters : string.Empty)
				 + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			
			object retval = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			retval = cmd.ExecuteScalar();
			
			// When no row matches, ExecuteScalar returns null and the method gives -1, which
			// callers can tell apart from any identity key.
			if (retval == null)
				return -1;
			
			// A DBNull from the query would fail this cast; the column is read as an int key.
			return (int)retval;
		}
		
		/// <summary>
		/// Gets a list of idTrCodes
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Gets a list of idTrCodes
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing TrCodes");
			
			SqlConnection conn = dbConn;
			// Unlike the other methods, this one does not check or open the connection.
			// SqlDataAdapter.Fill opens a closed connection itself and restores its state
			// afterwards.
			SqlCommand cmd = new SqlCommand("select * from [TrCodes] core "
				 + joins
				 + (filters.Length > 0 ? " where " + filters : string.Empty)
				 + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			// An empty result still returns a DataTable holding the TrCodes columns and no rows.
			da.Fill(dt);
			return dt;
		}
		
		
		/// <summary>
		/// Instructs the class to push its data to the database
		/// Will assign the database created primary key back to the object
		/// Postconditions: the primary key field is updated and matches the one in the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into TrCodes");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("insert into [TrCodes] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Create parameters
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fieldName + "\n");
				first = false;
			}
			
			sql.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Create parameters
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();

			foreach(string fieldName in writableFields.FieldNames)
			{
				// Dates still holding Defaults.NullDate are written as DBNull, so an unset date
				// becomes NULL in the table rather than a sentinel value.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (TrCodes) cannot be inserted: database connection has not been initialised.");
			}
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a numeric value, not an int, so Convert.ToInt32 is
			// needed here; a direct (int) cast would fail at run time.
			rawFields[IDTRCODES] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Instructs the class to update its data to the database
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating TrCodes");
			
			// Determine if any values were modified
			if (modifiedFields.Count == 0) {
				return;
			}
			
			// This reads DatabaseContext.DBConnection directly, where the other methods use
			// dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("update [TrCodes] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// Create parameters
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			
			sql.Append("where ");
			sql.Append("idTrCodes = @idTrCodes\n");
			cmd.CommandText = sql.ToString();

			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// Same NullDate-to-DBNull rule as Insert, so clearing a date back to NullDate
				// stores NULL.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			cmd.Parameters.AddWithValue("@idTrCodes", fields[IDTRCODES]);
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			// When SQL output to a stream is on, the command is only recorded and never run, so
			// the no-rows-affected check is skipped and nothing in the database changes.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				// Execute the SQL and pass an exception out if no records were affected
				// This means that the original record is no longer there
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Instructs the class to delete the specified data from the database
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from TrCodes");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("delete from [TrCodes] where ");
			bool first = true;
			// The where clause ANDs together every read-only field, which by the constructor is
			// the primary key, so only the loaded record matches. If no read-only field existed,
			// the statement would end at "where" and fail.
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Create parameters
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			
			cmd.CommandText = sql.ToString();

			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				// Execute the SQL and pass an exception out if no records were affected
				// This means that the original record has already been removed
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Static method to delete a selected object from the database
		/// <param name="idTrCodes">Primary key field of the record to be deleted.</param>
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idTrCodes)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from TrCodes");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// Deleting by key alone means a missing id raises the no-records-affected exception
			// instead of passing silently.
			cmd.CommandText = "delete from [TrCodes] \r\n\t\t\t\twhere idTrCodes = @idTrCodes ";
			cmd.Parameters.AddWithValue("@idTrCodes", idTrCodes);
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				// Execute the SQL and pass an exception out if no records were affected
				// This means that the original record has already been removed
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		#endregion
		
		#region Assigning and retrieving property values
		
		/// <summary>
		/// cntTrCodeID 
		/// </summary>
		public int idTrCodes
		{
			get {
				return (int)readOnlyFields[IDTRCODES];
			}
			set {
				readOnlyFields[IDTRCODES] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeModule 
		/// </summary>
		public int iModule
		{
			get {
				return (int)fields[IMODULE];
			}
			set {
				fields[IMODULE] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeTrCode 
		/// </summary>
		public string Code
		{
			get {
				return (string)fields[CODE];
			}
			set {
				// Null is stored as an empty string so the getter's string cast never returns
				// null. Longer values are rejected here rather than cut short by the database; for
				// example, 21 characters throws.
				if (value == null)
					value = string.Empty;
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'TrCodes' accepts a maximum character length of 20.");
				fields[CODE] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeLinkID 
		/// </summary>
		public int LinkID
		{
			get {
				return (int)fields[LINKID];
			}
			set {
				fields[LINKID] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeDescription 
		/// </summary>
		public string Description
		{
			get {
				return (string)fields[DESCRIPTION];
			}
			set {
				// Same rule as Code, with a limit of 100 characters.
				if (value == null)
					value = string.Empty;
				else if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'TrCodes' accepts a maximum character length of 100.");
				fields[DESCRIPTION] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeDebitTrans 
		/// </summary>
		public bool DebitTrans
		{
			get {
				return (bool)fields[DEBITTRANS];
			}
			set {
				fields[DEBITTRANS] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeTax 
		/// </summary>
		public bool Tax
		{
			get {
				return (bool)fields[TAX];
			}
			set {
				fields[TAX] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeRep 
		/// </summary>
		public bool Rep
		{
			get {
				return (bool)fields[REP];
			}
			set {
				fields[REP] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeAccount1Link 
		/// </summary>
		public int Account1Link
		{
			get {
				return (int)fields[ACCOUNT1LINK];
			}
			set {
				fields[ACCOUNT1LINK] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeAccount2Link 
		/// </summary>
		public int Account2Link
		{
			get {
				return (int)fields[ACCOUNT2LINK];
			}
			set {
				fields[ACCOUNT2LINK] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeTaxAccountLink 
		/// </summary>
		public int TaxAccountLink
		{
			get {
				return (int)fields[TAXACCOUNTLINK];
			}
			set {
				fields[TAXACCOUNTLINK] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeGLPrompt 
		/// </summary>
		public bool GLPrompt
		{
			get {
				return (bool)fields[GLPROMPT];
			}
			set {
				fields[GLPROMPT] = value;
			}
		}
		
		/// <summary>
		/// cntTrCodeTaxTypeID 
		/// </summary>
		public int TaxTypeID
		{
			get {
				return (int)fields[TAXTYPEID];
			}
			set {
				fields[TAXTYPEID] = value;
			}
		}
		
		public bool SplitTr
		{
			get {
				return (bool)fields[SPLITTR];
			}
			set {
				fields[SPLITTR] = value;
			}
		}
		
		/// <summary>
		/// Category is filtered in the sales
		/// </summary>
		public bool bSalesFilter
		{
			get {
				return (bool)fields[BSALESFILTER];
			}
			set {
				fields[BSALESFILTER] = value;
			}
		}
		
		/// <summary>
		/// This flag determines if SubAccount allows this Transaction type or not
		/// </summary>
		public bool bAllowSubAccTrans
		{
			get {
				return (bool)fields[BALLOWSUBACCTRANS];
			}
			set {
				fields[BALLOWSUBACCTRANS] = value;
			}
		}
		
		/// <summary>
		/// Sets a flag for distinctive transaction type for settlement discount
		/// </summary>
		public bool bSettlementDisc
		{
			get {
				return (bool)fields[BSETTLEMENTDISC];
			}
			set {
				fields[BSETTLEMENTDISC] = value;
			}
		}
		
		/// <summary>
		/// Corresponds to iTaxGroupID on other tables
		/// </summary>
		public int iDtTaxGroupID
		{
			get {
				return (int)fields[IDTTAXGROUPID];
			}
			set {
				fields[IDTTAXGROUPID] = value;
			}
		}
		
		/// <summary>
		/// Corresponds to iTaxGroupID on other tables
		/// </summary>
		public int iCtTaxGroupID
		{
			get {
				return (int)fields[ICTTAXGROUPID];
			}
			set {
				fields[ICTTAXGROUPID] = value;
			}
		}
		
		/// <summary>
		/// Corresponds to iTaxGroupID on other tables
		/// </summary>
		public int iTaxGroupID
		{
			get {
				return (int)fields[ITAXGROUPID];
			}
			set {
				fields[ITAXGROUPID] = value;
			}
		}
		
		public int iMBServiceID
		{
			get {
				return (int)fields[IMBSERVICEID];
			}
			set {
				fields[IMBSERVICEID] = value;
			}
		}
		
		public int TrCodes_iBranchID
		{
			get {
				return (int)fields[TRCODES_IBRANCHID];
			}
			set {
				fields[TRCODES_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// The audit dates and branch or agent ids below have getters only, so callers cannot
		/// change them through this class.
		/// </summary>
		public DateTime TrCodes_dCreatedDate
		{
			get {
				// A DBNull read from the table is reported as Defaults.NullDate, which is the same
				// sentinel the constructor uses and Insert turns back into NULL.
				if (fields[TRCODES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[TRCODES_DCREATEDDATE];
			}
		}
		
		public DateTime TrCodes_dModifiedDate
		{
			get {
				if (fields[TRCODES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[TRCODES_DMODIFIEDDATE];
			}
		}
		
		public int TrCodes_iCreatedBranchID
		{
			get {
				return (int)fields[TRCODES_ICREATEDBRANCHID];
			}
		}
		
		public int TrCodes_iModifiedBranchID
		{
			get {
				return (int)fields[TRCODES_IMODIFIEDBRANCHID];
			}
		}
		
		public int TrCodes_iCreatedAgentID
		{
			get {
				return (int)fields[TRCODES_ICREATEDAGENTID];
			}
		}
		
		public int TrCodes_iModifiedAgentID
		{
			get {
				return (int)fields[TRCODES_IMODIFIEDAGENTID];
			}
		}
		
		public bool bPrepayment
		{
			get {
				return (bool)fields[BPREPAYMENT];
			}
			set {
				fields[BPREPAYMENT] = value;
			}
		}
		
		public bool bPurchasesFilter
		{
			get {
				return (bool)fields[BPURCHASESFILTER];
			}
			set {
				fields[BPURCHASESFILTER] = value;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Overriden. See <see cref="SyreTra.Internal.RecordWrapperBase.Clone()"/>
		/// </summary>
		/// <returns>Newly created copy of this object</returns>
		public override object Clone()
		{
			// MemberwiseClone shares the field manager with the original, so it is replaced with a
			// cloned one. mapFieldManager then points the copy's field views at that new manager;
			// without this step, edits made to the copy would change the original.
			DBTrCodes copy = MemberwiseClone() as DBTrCodes;
			copy.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			copy.mapFieldManager();
			return copy;
		}
		
		
		
	}
}
