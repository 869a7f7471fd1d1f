using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection.Emit;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// DBInterBranchTransfer handles CRUD functionality for the _etblWhseIBT table.
	/// </summary>
	internal class DBInterBranchTransfer: RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// This hides the base TABLENAME constant, so this class's table name is used wherever the
		/// type is DBInterBranchTransfer.
		/// </summary>
		public new const string TABLENAME = "_etblWhseIBT";
		
		public const string IDWHSEIBT = "IDWhseIBT";
		public const string CIBTNUMBER = "cIBTNumber";
		public const string CIBTDESCRIPTION = "cIBTDescription";
		public const string IWHSEIDFROM = "iWhseIDFrom";
		public const string IWHSEIDTO = "iWhseIDTo";
		public const string IWHSEIDINTRANSIT = "iWhseIDIntransit";
		public const string IWHSEIDVARIANCE = "iWhseIDVariance";
		public const string IWHSEIDDAMAGED = "iWhseIDDamaged";
		public const string IIBTSTATUS = "iIBTStatus";
		public const string CDELNOTENUMBER = "cDelNoteNumber";
		public const string IPROJECTID = "iProjectID";
		public const string DDATEISSUED = "dDateIssued";
		public const string DDATERECEIVED = "dDateReceived";
		public const string CAUDITNUMBERISSUED = "cAuditNumberIssued";
		public const string CAUDITNUMBERRECEIVED = "cAuditNumberReceived";
		public const string BUSEADDCOSTPERLINE = "bUseAddCostPerLine";
		public const string FFIXEDADDCOST = "fFixedAddCost";
		public const string IAGENTIDISSUE = "iAgentIDIssue";
		public const string IAGENTIDRECEIVE = "iAgentIDReceive";
		public const string IBRANCHIDFROM = "iBranchIDFrom";
		public const string DDATEREQUIRED = "dDateRequired";
		public const string DDATEREQUESTED = "dDateRequested";
		public const string DDATEAPPROVED = "dDateApproved";
		public const string ILINKEDREQID = "iLinkedReqID";
		public const string IIBTACTION = "iIBTAction";
		public const string CIBTREFERENCE1 = "cIBTReference1";
		public const string CIBTREFERENCE2 = "cIBTReference2";
		public const string DACTIONISSUESTOCK = "dActionIssueStock";
		public const string DACTIONSHIPSTOCK = "dActionShipStock";
		public const string DACTIONACKSTOCK = "dActionAckStock";
		public const string DACTIONRECIEVESTOCK = "dActionRecieveStock";
		public const string BVARIANCECLEARED = "bVarianceCleared";
		public const string _ETBLWHSEIBT_IBRANCHID = "_etblWhseIBT_iBranchID";
		public const string _ETBLWHSEIBT_DCREATEDDATE = "_etblWhseIBT_dCreatedDate";
		public const string _ETBLWHSEIBT_DMODIFIEDDATE = "_etblWhseIBT_dModifiedDate";
		public const string _ETBLWHSEIBT_ICREATEDBRANCHID = "_etblWhseIBT_iCreatedBranchID";
		public const string _ETBLWHSEIBT_IMODIFIEDBRANCHID = "_etblWhseIBT_iModifiedBranchID";
		public const string _ETBLWHSEIBT_ICREATEDAGENTID = "_etblWhseIBT_iCreatedAgentID";
		public const string _ETBLWHSEIBT_IMODIFIEDAGENTID = "_etblWhseIBT_iModifiedAgentID";
		
		/// <summary>
		/// DBInterBranchTransfer() initialises a new instance of the DBInterBranchTransfer class.
		/// </summary>
		public DBInterBranchTransfer()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransfer");
						
			// Every column is declared with a typed default, so the property getters can cast
			// safely before any row is loaded. Text defaults to empty, numbers to zero, flags to
			// false and dates to Defaults.NullDate.
			fieldManager.Declare(IDWHSEIBT, (int)0);
			fieldManager.Declare(CIBTNUMBER, (string)String.Empty);
			fieldManager.Declare(CIBTDESCRIPTION, (string)String.Empty);
			fieldManager.Declare(IWHSEIDFROM, (int)0);
			fieldManager.Declare(IWHSEIDTO, (int)0);
			fieldManager.Declare(IWHSEIDINTRANSIT, (int)0);
			fieldManager.Declare(IWHSEIDVARIANCE, (int)0);
			fieldManager.Declare(IWHSEIDDAMAGED, (int)0);
			fieldManager.Declare(IIBTSTATUS, (int)0);
			fieldManager.Declare(CDELNOTENUMBER, (string)String.Empty);
			fieldManager.Declare(IPROJECTID, (int)0);
			fieldManager.Declare(DDATEISSUED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DDATERECEIVED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(CAUDITNUMBERISSUED, (string)String.Empty);
			fieldManager.Declare(CAUDITNUMBERRECEIVED, (string)String.Empty);
			fieldManager.Declare(BUSEADDCOSTPERLINE, (bool)false);
			fieldManager.Declare(FFIXEDADDCOST, (double)0.0);
			fieldManager.Declare(IAGENTIDISSUE, (int)0);
			fieldManager.Declare(IAGENTIDRECEIVE, (int)0);
			fieldManager.Declare(IBRANCHIDFROM, (int)0);
			fieldManager.Declare(DDATEREQUIRED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DDATEREQUESTED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DDATEAPPROVED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(ILINKEDREQID, (int)0);
			fieldManager.Declare(IIBTACTION, (int)0);
			fieldManager.Declare(CIBTREFERENCE1, (string)String.Empty);
			fieldManager.Declare(CIBTREFERENCE2, (string)String.Empty);
			fieldManager.Declare(DACTIONISSUESTOCK, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DACTIONSHIPSTOCK, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DACTIONACKSTOCK, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DACTIONRECIEVESTOCK, (DateTime)Defaults.NullDate);
			fieldManager.Declare(BVARIANCECLEARED, (bool)false);
			fieldManager.Declare(_ETBLWHSEIBT_IBRANCHID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBT_DCREATEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBT_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBT_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBT_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBT_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBT_IMODIFIEDAGENTID, (int)0);
			// The key is declared again with the extra flag set after every other field. The
			// IDWhseIBT property and the instance Delete() both read it from readOnlyFields, not
			// from the writable set.
			fieldManager.Declare(IDWHSEIBT, (int)0, true);
		
			tableName = TABLENAME;
			// This names the column that holds the row's branch ID, for use by the base class.
			this.branchIDFieldName = _ETBLWHSEIBT_IBRANCHID;
		}
		
		#region [Get]
		
		/// <summary>
		/// GetRecord() returns a new instance of the DBInterBranchTransfer class.
		/// </summary>
		public static DBInterBranchTransfer
			GetRecord(int iDWhseIBT)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransfer from PK");
			
			// Zero is rejected as a key before any query is made. Get() still throws if a non-zero
			// key has no row.
			if(iDWhseIBT == 0) 
				throw new EvolutionDatabaseException("Cannot instantiate InterBranchTransfer with iDWhseIBT == 0");
							
			DBInterBranchTransfer rec = new DBInterBranchTransfer();
			rec.Get(iDWhseIBT);
			return rec;
		}
		
		public override void Get(int iDWhseIBT)
		{
			string criteria = null;
			
			// The key is an int, so the criteria text holds only its digits, for example
			// "IDWhseIBT = 42".
			criteria = String.Format(@"
				IDWhseIBT = {0} 
			",iDWhseIBT);
			
			this.Get(criteria);
		}
		
		/// <summary>
		/// Get() retrieves the _etblWhseIBT record matching the specified criteria.
		/// </summary>
		/// <param name="criteria">A string containing SQL select-criteria to locate the record, e.g. "IDWhseIBT = @IDWhseIBT".</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhseIBT");

			SqlConnection conn = dbConn;
			// The base text ends in "where ", so the criteria are appended with nothing in
			// between. An empty criteria string would leave a dangling "where", which is why it is
			// rejected just below.
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_etblWhseIBT] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			/* ensure that we have a condition */
			if(String.IsNullOrEmpty(criteria))throw new EvolutionException("Cannot retrieve _etblWhseIBT record without criteria");
			// The criteria are joined to the statement as raw SQL text.
			cmd.CommandText += criteria;
			
			/* open connection if it's not yet open */
			if(conn == null) {
				throw new EvolutionDatabaseException("Record (_etblWhseIBT) cannot be retrieved: database connection has not been initialised.");
			}
			// An already open connection is reused as it is. This method opens a closed one but
			// does not close it afterwards.
			if (conn.State == ConnectionState.Closed) conn.Open();
			/* exectute reader */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow together with "top 1" means only the first matching row is loaded, even
			// when the criteria match several rows.
			SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, so the shared connection is not left with an
			// open reader.
			if (!dataReader.HasRows)
			{
				dataReader.Close();
				throw new EvolutionDatabaseException("InterBranchTransfer record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				dataReader.Read();
				readFields(dataReader);
			}
			finally
			{
				dataReader.Close();
			}
		}
		
		/// <summary>
		/// GetID() returns the InterBranchTransfer ID for the first matching record which fits the specified criteria.
		/// </summary>
		/// <param name="criteria">The filter expression, e.g. "cDescription like 'A%' and fPrice > 1000"</param>
		/// <returns>Returns the first matching ID for the InterBranchTransfer or -1 if the criteria did not yield any matches.</returns>
		[DebuggerStepThrough()]
		public static int GetID(string criteria) {
			return GetID(String.Empty, criteria, String.Empty);
		}
		
		/// <summary>
		/// GetID() returns the InterBranchTransfer ID for the first matching record which fits the specified criteria.
		/// </summary>
		/// <param name="joins">Join statements to be added to the SQL Select.</param>
		/// <param name="filters">Criteria by which the query will be filtered.</param>
		/// <param name="order">Order by which the results will be sorted.</param>
		/// <returns>Returns the first matching ID for the InterBranchTransfer or -1 if the criteria did not yield any matches.</returns>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWhseIBT");

			SqlConnection conn = dbConn;
			// filters and order must not be null, because their Length is read. Pass String.Empty
			// to omit either clause. The "core" alias lets joins and filters qualify this table's
			// columns.
			SqlCommand cmd = new SqlCommand(@"select top 1 IDWhseIBT from [_etblWhseIBT] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			/* open connection if it's not yet open */
			if(conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object output = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			/* exectute reader */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			output = cmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which is reported as -1.
			if(output == null)return -1;
			return (int)output;
		}
		#endregion
		#region [List]
		
		/// <summary>
		/// List() returns a DataTable containing all matched records.
		/// </summary>
		/// <param name="joins">Join statements to be added to the SQL Select.</param>
		/// <param name="filters">Criteria by which the query will be filtered.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, String.Empty);
		}
		
		/// <summary>
		/// List() returns a DataTable containing all matched records.
		/// </summary>
		/// <param name="joins">Join statements to be added to the SQL Select.</param>
		/// <param name="filters">Criteria by which the query will be filtered.</param>
		/// <param name="order">Order by which the results will be sorted.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblWhseIBT");

			SqlConnection conn = dbConn;
			// As in GetID(), filters and order must be non-null strings, and the table is aliased
			// "core" for joins.
			SqlCommand cmd = new SqlCommand(
				@"select * from [_etblWhseIBT] core " + joins + 
				(filters.Length > 0 ? " where " + filters : String.Empty) +
				(order.Length > 0 ? " order by " + order : String.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			
			adapter.SelectCommand = cmd;
			/* exectute reader */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards.
			adapter.Fill(dataTable);
			return dataTable;
		}
		#endregion
		#region [Insert]
		
		/// <summary>
		/// Insert() inserts a new _etblWhseIBT record with the values of the current instance.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblWhseIBT");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sqlText = new StringBuilder();
			
			sqlText.Append("insert into [_etblWhseIBT] (\n");
			bool first = true;
			//Loop through writable fields
			foreach(string fieldName in writableFields.FieldNames) {
			if (first) sqlText.Append("\t ");
			else sqlText.Append("\t,");
				sqlText.Append(fieldName + "\n");
				first = false;
			}
			sqlText.Append(")\n" + "values (\n");
			first = true;
			//Loop through writable fields
			foreach(string fieldName in writableFields.FieldNames) {
				if (first) sqlText.Append("\t @");
				else sqlText.Append("\t,@");
				sqlText.Append(fieldName + "\n");
				first = false;
			}
			sqlText.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = sqlText.ToString();

			//Loop through writable fields
			foreach (string fieldName in writableFields.FieldNames) {
				// A date holding Defaults.NullDate is written as SQL NULL, not as that date. The
				// date getters turn NULL back into Defaults.NullDate, so the value survives a
				// round trip.
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			/* open connection if it's not yet open */
			if(conn == null) {
				throw new EvolutionDatabaseException("Record (_etblWhseIBT) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			/* set transaction if transaction id defined */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			/* execute scalar */
			rawFields[IDWHSEIBT] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion
		#region [Update]
		
		/// <summary>
		/// Update() updates the _etblWhseIBT record with the current instance values.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblWhseIBT");
			
			// With no modified fields the statement would be "update ... set where", which is not
			// valid SQL, so nothing is sent. No check is made that the row still exists.
			if(modifiedFields.Count == 0) return;
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sqlText = new StringBuilder();

			sqlText.Append("update [_etblWhseIBT] set\n");
			
			bool first = true;
			//Loop through updateable fields
			foreach(string fieldName in modifiedFields.FieldNames) {
				if (first) {
				sqlText.Append("\t ");
				first = false;
				}
				else
				sqlText.Append("\t,");
				sqlText.Append(fieldName + " = @" + fieldName + "\n");
			}
			sqlText.Append("where ");
			sqlText.Append("IDWhseIBT = @IDWhseIBT\n");
			
			cmd.CommandText = sqlText.ToString();

			//Loop through updateable fields
			foreach(string fieldName in modifiedFields.FieldNames) {
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// The key goes in separately from the modified fields, because the where clause needs
			// it even when the key itself is not among them.
			cmd.Parameters.AddWithValue("@IDWhseIBT", fields[IDWHSEIBT]);
			
			/* set transaction if transaction id defined */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			/* open connection if it's not yet open */
			if(conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			
			// In this mode the command is only recorded and never run, so the affected-row check
			// below is skipped and no exception is raised.
			if(Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			/* exectute nonquery */
			if(cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion
		#region [Delete]
		
		/// <summary>
		/// Delete() deletes the _etblWhseIBT record corresponding to the active instance.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBT");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sqlText = new StringBuilder();
			
			sqlText.Append("delete from [_etblWhseIBT] where ");
			
			bool first = true;
			//Loop through read only fields
			foreach(string fieldName in readOnlyFields.FieldNames) {
				if (!first) sqlText.Append("\n\t and ");
				sqlText.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sqlText.ToString();
		
			foreach(string fieldName in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
		
			
			/* open connection if it's not yet open */
			if(conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			/* set transaction. if transaction id defined */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// As in Update(), the command is only recorded here, and the row count is not checked.
			if(Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			/* exectute nonquery */
			if(cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		/// <summary>
		/// Delete() deletes the _etblWhseIBT with the specified primary key.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int iDWhseIBT) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBT");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			cmd.CommandText = 
				@"delete from [_etblWhseIBT] 
				where IDWhseIBT = @IDWhseIBT ";
			cmd.Parameters.AddWithValue("@IDWhseIBT", iDWhseIBT);

			/* open connection if it's not yet open */
			if(conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			/* set transaction. if transaction id defined */
			if(DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// As in the instance Delete(), the command is recorded rather than executed.
			if(Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			/* exectute nonquery */
			if(cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion
		// Field wrapper properties##############################
		/// <summary>IDWhseIBT caches the value for the 'IDWhseIBT' field in the InterBranchTransfer table.</summary>
		public int IDWhseIBT
		{
			get {
				// The key lives among the read-only fields, which the instance Delete() uses to
				// build its where clause.
				return (int)readOnlyFields[IDWHSEIBT];
			}
			set {
				readOnlyFields[IDWHSEIBT] = value;
			}
		}
		
		/// <summary>cIBTNumber caches the value for the 'cIBTNumber' field in the InterBranchTransfer table.</summary>
		public string cIBTNumber
		{
			get {
				return (string)fields[CIBTNUMBER];
			}
			set {
				// A null value is stored as an empty string, so the getter never returns null.
				// Text longer than 50 characters throws before anything is stored. For example, a
				// 51-character number is rejected and the old value is kept.
				if(value == null)
				{
					fields[CIBTNUMBER] = String.Empty;
				}
				else if(value.Length > 50)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cIBTNumber' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 50."
					);
				}
				fields[CIBTNUMBER] = value ?? String.Empty;
			}
		}
		
		/// <summary>cIBTDescription caches the value for the 'cIBTDescription' field in the InterBranchTransfer table.</summary>
		public string cIBTDescription
		{
			get {
				return (string)fields[CIBTDESCRIPTION];
			}
			set {
				// Null becomes an empty string. The limit here is 40 characters, lower than the
				// other text fields.
				if(value == null)
				{
					fields[CIBTDESCRIPTION] = String.Empty;
				}
				else if(value.Length > 40)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cIBTDescription' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 40."
					);
				}
				fields[CIBTDESCRIPTION] = value ?? String.Empty;
			}
		}
		
		/// <summary>iWhseIDFrom caches the value for the 'iWhseIDFrom' field in the InterBranchTransfer table.</summary>
		public int iWhseIDFrom
		{
			get {
				return (int)fields[IWHSEIDFROM];
			}
			set {
				fields[IWHSEIDFROM] = value;
			}
		}
		
		/// <summary>iWhseIDTo caches the value for the 'iWhseIDTo' field in the InterBranchTransfer table.</summary>
		public int iWhseIDTo
		{
			get {
				return (int)fields[IWHSEIDTO];
			}
			set {
				fields[IWHSEIDTO] = value;
			}
		}
		
		/// <summary>iWhseIDIntransit caches the value for the 'iWhseIDIntransit' field in the InterBranchTransfer table.</summary>
		public int iWhseIDIntransit
		{
			get {
				return (int)fields[IWHSEIDINTRANSIT];
			}
			set {
				fields[IWHSEIDINTRANSIT] = value;
			}
		}
		
		/// <summary>iWhseIDVariance caches the value for the 'iWhseIDVariance' field in the InterBranchTransfer table.</summary>
		public int iWhseIDVariance
		{
			get {
				return (int)fields[IWHSEIDVARIANCE];
			}
			set {
				fields[IWHSEIDVARIANCE] = value;
			}
		}
		
		/// <summary>iWhseIDDamaged caches the value for the 'iWhseIDDamaged' field in the InterBranchTransfer table.</summary>
		public int iWhseIDDamaged
		{
			get {
				return (int)fields[IWHSEIDDAMAGED];
			}
			set {
				fields[IWHSEIDDAMAGED] = value;
			}
		}
		
		/// <summary>iIBTStatus caches the value for the 'iIBTStatus' field in the InterBranchTransfer table.</summary>
		public int iIBTStatus
		{
			get {
				return (int)fields[IIBTSTATUS];
			}
			set {
				fields[IIBTSTATUS] = value;
			}
		}
		
		/// <summary>cDelNoteNumber caches the value for the 'cDelNoteNumber' field in the InterBranchTransfer table.</summary>
		public string cDelNoteNumber
		{
			get {
				return (string)fields[CDELNOTENUMBER];
			}
			set {
				// Null becomes an empty string. Anything over 50 characters throws and leaves the
				// field unchanged.
				if(value == null)
				{
					fields[CDELNOTENUMBER] = String.Empty;
				}
				else if(value.Length > 50)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cDelNoteNumber' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 50."
					);
				}
				fields[CDELNOTENUMBER] = value ?? String.Empty;
			}
		}
		
		/// <summary>iProjectID caches the value for the 'iProjectID' field in the InterBranchTransfer table.</summary>
		public int iProjectID
		{
			get {
				return (int)fields[IPROJECTID];
			}
			set {
				fields[IPROJECTID] = value;
			}
		}
		
		/// <summary>dDateIssued caches the value for the 'dDateIssued' field in the InterBranchTransfer table.</summary>
		public DateTime dDateIssued
		{
			get {
				// A NULL column comes back as Defaults.NullDate. Setting Defaults.NullDate is
				// saved as NULL by Insert and Update.
				if(fields[DDATEISSUED] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DDATEISSUED];
			}
			set {
				fields[DDATEISSUED] = value;
			}
		}
		
		/// <summary>dDateReceived caches the value for the 'dDateReceived' field in the InterBranchTransfer table.</summary>
		public DateTime dDateReceived
		{
			get {
				// NULL reads as Defaults.NullDate, and Defaults.NullDate is saved as NULL.
				if(fields[DDATERECEIVED] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DDATERECEIVED];
			}
			set {
				fields[DDATERECEIVED] = value;
			}
		}
		
		/// <summary>cAuditNumberIssued caches the value for the 'cAuditNumberIssued' field in the InterBranchTransfer table.</summary>
		public string cAuditNumberIssued
		{
			get {
				return (string)fields[CAUDITNUMBERISSUED];
			}
			set {
				// Null becomes an empty string. Anything over 50 characters throws and leaves the
				// field unchanged.
				if(value == null)
				{
					fields[CAUDITNUMBERISSUED] = String.Empty;
				}
				else if(value.Length > 50)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cAuditNumberIssued' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 50."
					);
				}
				fields[CAUDITNUMBERISSUED] = value ?? String.Empty;
			}
		}
		
		/// <summary>cAuditNumberReceived caches the value for the 'cAuditNumberReceived' field in the InterBranchTransfer table.</summary>
		public string cAuditNumberReceived
		{
			get {
				return (string)fields[CAUDITNUMBERRECEIVED];
			}
			set {
				// Null becomes an empty string. Anything over 50 characters throws and leaves the
				// field unchanged.
				if(value == null)
				{
					fields[CAUDITNUMBERRECEIVED] = String.Empty;
				}
				else if(value.Length > 50)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cAuditNumberReceived' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 50."
					);
				}
				fields[CAUDITNUMBERRECEIVED] = value ?? String.Empty;
			}
		}
		
		/// <summary>bUseAddCostPerLine caches the value for the 'bUseAddCostPerLine' field in the InterBranchTransfer table.</summary>
		public bool bUseAddCostPerLine
		{
			get {
				return (bool)fields[BUSEADDCOSTPERLINE];
			}
			set {
				fields[BUSEADDCOSTPERLINE] = value;
			}
		}
		
		/// <summary>fFixedAddCost caches the value for the 'fFixedAddCost' field in the InterBranchTransfer table.</summary>
		public double fFixedAddCost
		{
			get {
				return (double)fields[FFIXEDADDCOST];
			}
			set {
				fields[FFIXEDADDCOST] = value;
			}
		}
		
		/// <summary>iAgentIDIssue caches the value for the 'iAgentIDIssue' field in the InterBranchTransfer table.</summary>
		public int iAgentIDIssue
		{
			get {
				return (int)fields[IAGENTIDISSUE];
			}
			set {
				fields[IAGENTIDISSUE] = value;
			}
		}
		
		/// <summary>iAgentIDReceive caches the value for the 'iAgentIDReceive' field in the InterBranchTransfer table.</summary>
		public int iAgentIDReceive
		{
			get {
				return (int)fields[IAGENTIDRECEIVE];
			}
			set {
				fields[IAGENTIDRECEIVE] = value;
			}
		}
		
		/// <summary>iBranchIDFrom caches the value for the 'iBranchIDFrom' field in the InterBranchTransfer table.</summary>
		public int iBranchIDFrom
		{
			get {
				return (int)fields[IBRANCHIDFROM];
			}
			set {
				fields[IBRANCHIDFROM] = value;
			}
		}
		
		/// <summary>dDateRequired caches the value for the 'dDateRequired' field in the InterBranchTransfer table.</summary>
		public DateTime dDateRequired
		{
			get {
				// NULL reads as Defaults.NullDate, and Defaults.NullDate is saved as NULL.
				if(fields[DDATEREQUIRED] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DDATEREQUIRED];
			}
			set {
				fields[DDATEREQUIRED] = value;
			}
		}
		
		/// <summary>dDateRequested caches the value for the 'dDateRequested' field in the InterBranchTransfer table.</summary>
		public DateTime dDateRequested
		{
			get {
				// NULL reads as Defaults.NullDate, and Defaults.NullDate is saved as NULL.
				if(fields[DDATEREQUESTED] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DDATEREQUESTED];
			}
			set {
				fields[DDATEREQUESTED] = value;
			}
		}
		
		/// <summary>dDateApproved caches the value for the 'dDateApproved' field in the InterBranchTransfer table.</summary>
		public DateTime dDateApproved
		{
			get {
				// NULL reads as Defaults.NullDate, and Defaults.NullDate is saved as NULL.
				if(fields[DDATEAPPROVED] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DDATEAPPROVED];
			}
			set {
				fields[DDATEAPPROVED] = value;
			}
		}
		
		/// <summary>iLinkedReqID caches the value for the 'iLinkedReqID' field in the InterBranchTransfer table.</summary>
		public int iLinkedReqID
		{
			get {
				return (int)fields[ILINKEDREQID];
			}
			set {
				fields[ILINKEDREQID] = value;
			}
		}
		
		/// <summary>iIBTAction caches the value for the 'iIBTAction' field in the InterBranchTransfer table.</summary>
		public int iIBTAction
		{
			get {
				return (int)fields[IIBTACTION];
			}
			set {
				fields[IIBTACTION] = value;
			}
		}
		
		/// <summary>cIBTReference1 caches the value for the 'cIBTReference1' field in the InterBranchTransfer table.</summary>
		public string cIBTReference1
		{
			get {
				return (string)fields[CIBTREFERENCE1];
			}
			set {
				// Null becomes an empty string. The limit is 100 characters, so 101 characters
				// throws.
				if(value == null)
				{
					fields[CIBTREFERENCE1] = String.Empty;
				}
				else if(value.Length > 100)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cIBTReference1' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 100."
					);
				}
				fields[CIBTREFERENCE1] = value ?? String.Empty;
			}
		}
		
		/// <summary>cIBTReference2 caches the value for the 'cIBTReference2' field in the InterBranchTransfer table.</summary>
		public string cIBTReference2
		{
			get {
				return (string)fields[CIBTREFERENCE2];
			}
			set {
				// Same rule as cIBTReference1: null becomes empty, and more than 100 characters
				// throws.
				if(value == null)
				{
					fields[CIBTREFERENCE2] = String.Empty;
				}
				else if(value.Length > 100)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. " +
						"Database field 'cIBTReference2' in table '_etblWhseIBT' " +
						"accepts a maximum character length of 100."
					);
				}
				fields[CIBTREFERENCE2] = value ?? String.Empty;
			}
		}
		
		/// <summary>dActionIssueStock caches the value for the 'dActionIssueStock' field in the InterBranchTransfer table.</summary>
		public DateTime dActionIssueStock
		{
			get {
				// NULL reads as Defaults.NullDate, and Defaults.NullDate is saved as NULL.
				if(fields[DACTIONISSUESTOCK] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DACTIONISSUESTOCK];
			}
			set {
				fields[DACTIONISSUESTOCK] = value;
			}
		}
		
		/// <summary>dActionShipStock caches the value for the 'dActionShipStock' field in the InterBranchTransfer table.</summary>
		public DateTime dActionShipStock
		{
			get {
				if(fields[DACTIONSHIPSTOCK] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DACTIONSHIPSTOCK];
			}
			set {
				fields[DACTIONSHIPSTOCK] = value;
			}
		}
		
		/// <summary>dActionAckStock caches the value for the 'dActionAckStock' field in the InterBranchTransfer table.</summary>
		public DateTime dActionAckStock
		{
			get {
				if(fields[DACTIONACKSTOCK] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DACTIONACKSTOCK];
			}
			set {
				fields[DACTIONACKSTOCK] = value;
			}
		}
		
		/// <summary>dActionRecieveStock caches the value for the 'dActionRecieveStock' field in the InterBranchTransfer table.</summary>
		public DateTime dActionRecieveStock
		{
			get {
				if(fields[DACTIONRECIEVESTOCK] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[DACTIONRECIEVESTOCK];
			}
			set {
				fields[DACTIONRECIEVESTOCK] = value;
			}
		}
		
		/// <summary>bVarianceCleared caches the value for the 'bVarianceCleared' field in the InterBranchTransfer table.</summary>
		public bool bVarianceCleared
		{
			get {
				return (bool)fields[BVARIANCECLEARED];
			}
			set {
				fields[BVARIANCECLEARED] = value;
			}
		}
		
		/// <summary>_etblWhseIBT_iBranchID caches the value for the '_etblWhseIBT_iBranchID' field in the InterBranchTransfer table.</summary>
		public int _etblWhseIBT_iBranchID
		{
			get {
				return (int)fields[_ETBLWHSEIBT_IBRANCHID];
			}
			set {
				fields[_ETBLWHSEIBT_IBRANCHID] = value;
			}
		}
		
		/// <summary>_etblWhseIBT_dCreatedDate caches the value for the '_etblWhseIBT_dCreatedDate' field in the InterBranchTransfer table.</summary>
		public DateTime _etblWhseIBT_dCreatedDate
		{
			// This audit date has no setter and can only be read. NULL reads as Defaults.NullDate.
			get {
				if(fields[_ETBLWHSEIBT_DCREATEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLWHSEIBT_DCREATEDDATE];
			}
		}
		
		/// <summary>_etblWhseIBT_dModifiedDate caches the value for the '_etblWhseIBT_dModifiedDate' field in the InterBranchTransfer table.</summary>
		public DateTime _etblWhseIBT_dModifiedDate
		{
			get {
				if(fields[_ETBLWHSEIBT_DMODIFIEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLWHSEIBT_DMODIFIEDDATE];
			}
		}
		
		/// <summary>_etblWhseIBT_iCreatedBranchID caches the value for the '_etblWhseIBT_iCreatedBranchID' field in the InterBranchTransfer table.</summary>
		public int _etblWhseIBT_iCreatedBranchID
		{
			// This audit field has no setter, so callers can read it but not change it.
			get {
				return (int)fields[_ETBLWHSEIBT_ICREATEDBRANCHID];
			}
		}
		
		/// <summary>_etblWhseIBT_iModifiedBranchID caches the value for the '_etblWhseIBT_iModifiedBranchID' field in the InterBranchTransfer table.</summary>
		public int _etblWhseIBT_iModifiedBranchID
		{
			get {
				return (int)fields[_ETBLWHSEIBT_IMODIFIEDBRANCHID];
			}
		}
		
		/// <summary>_etblWhseIBT_iCreatedAgentID caches the value for the '_etblWhseIBT_iCreatedAgentID' field in the InterBranchTransfer table.</summary>
		public int _etblWhseIBT_iCreatedAgentID
		{
			get {
				return (int)fields[_ETBLWHSEIBT_ICREATEDAGENTID];
			}
		}
		
		/// <summary>_etblWhseIBT_iModifiedAgentID caches the value for the '_etblWhseIBT_iModifiedAgentID' field in the InterBranchTransfer table.</summary>
		public int _etblWhseIBT_iModifiedAgentID
		{
			get {
				return (int)fields[_ETBLWHSEIBT_IMODIFIEDAGENTID];
			}
		}
		
		
		/// <summary>
		/// The copy is independent of the original, so changing its fields does not affect this
		/// record.
		/// </summary>
		public override object Clone()
		{
			DBInterBranchTransfer clone = (this.MemberwiseClone() as DBInterBranchTransfer);
			// MemberwiseClone copies the fieldManager reference, so the clone gets its own copy of
			// it. Without this, setting a property on the clone would also change the original.
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// The clone must be remapped to its own field manager, so that its field collections
			// read from the copy and not from the original.
			clone.mapFieldManager();
			return clone;
		}
	}
}
