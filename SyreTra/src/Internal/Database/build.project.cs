/*
 * Maps one row of the _etblInvSegGroup table onto an in-memory record and writes it back through
 * SqlClient commands. The constructor declares each column with a default value in the field
 * manager inherited from RecordWrapperBase. Get then loads a single row, either by key or by a raw
 * criteria string, and the typed properties read and write the field collections. Insert writes
 * the writable fields and stores the new identity, Update writes only the modified fields keyed by
 * idInvSegGroup, and the two Delete methods remove by read-only fields or by key. Every command
 * joins DatabaseContext.DBTransaction when one is set, and all except List open the shared
 * connection if it is closed.
 */
namespace SyreTra.Internal.Database {
	
	/// <summary>
	/// The column-name constants serve as field keys, SQL column names and parameter names at once,
	/// so changing one changes the generated SQL.
	/// </summary>
	internal class DBInvSegGroup : RecordWrapperBase, ICacheable {
		public const string TABLENAME = "_etblInvSegGroup";
		public const string IDINVSEGGROUP = "idInvSegGroup";
		public const string IINVSEGTYPEID = "iInvSegTypeID";
		public const string CDESCRIPTION = "cDescription";
		public const string _ETBLINVSEGGROUP_IBRANCHID = "_etblInvSegGroup_iBranchID";
		public const string _ETBLINVSEGGROUP_DCREATEDDATE = "_etblInvSegGroup_dCreatedDate";
		public const string _ETBLINVSEGGROUP_DMODIFIEDDATE = "_etblInvSegGroup_dModifiedDate";
		public const string _ETBLINVSEGGROUP_ICREATEDBRANCHID = "_etblInvSegGroup_iCreatedBranchID";
		public const string _ETBLINVSEGGROUP_IMODIFIEDBRANCHID = "_etblInvSegGroup_iModifiedBranchID";
		public const string _ETBLINVSEGGROUP_ICREATEDAGENTID = "_etblInvSegGroup_iCreatedAgentID";
		public const string _ETBLINVSEGGROUP_IMODIFIEDAGENTID = "_etblInvSegGroup_iModifiedAgentID";
		
		/// <summary>
		/// Each declaration sets the starting value of a field, so a new record holds 0, an empty
		/// string or Defaults.NullDate until it is loaded or assigned.
		/// </summary>
		public DBInvSegGroup() {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegGroup");
			
			fieldManager.Declare(IDINVSEGGROUP, 0);
			
			fieldManager.Declare(IINVSEGTYPEID, 0);
			
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_IBRANCHID, 0);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_DCREATEDDATE, Defaults.NullDate);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_DMODIFIEDDATE, Defaults.NullDate);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_ICREATEDBRANCHID, 0);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_IMODIFIEDBRANCHID, 0);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_ICREATEDAGENTID, 0);
			
			fieldManager.Declare(_ETBLINVSEGGROUP_IMODIFIEDAGENTID, 0);
			
			// The key is declared a second time, with a third argument of true, after all the
			// plain declarations.
			fieldManager.Declare(IDINVSEGGROUP, 0, true);
			
			tableName = TABLENAME;
			
			// Tells the base class which column holds the branch id for this table.
			branchIDFieldName = _ETBLINVSEGGROUP_IBRANCHID;
		}
		
		
		/// <summary>
		/// Zero is rejected before any query runs. Any other id goes through Get, which throws when
		/// no row matches, so this method never returns an unloaded record.
		/// </summary>
		public static DBInvSegGroup GetRecord(int idInvSegGroup) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegGroup from PK");
			
			if (idInvSegGroup == 0)	{
				throw new EvolutionDatabaseException("Cannot instantiate InvSegGroup with idInvSegGroup == 0");
			}
			
			DBInvSegGroup dbInvSegGroup = new DBInvSegGroup();
			dbInvSegGroup.Get(idInvSegGroup);
			return dbInvSegGroup;
		}
		
		/// <summary>
		/// Turns the id into a predicate and delegates to Get(string). For example, 5 runs select
		/// top 1 * from [_etblInvSegGroup] where idInvSegGroup = 5.
		/// </summary>
		public override void Get(int idInvSegGroup) {
			
			string criteria = null;
			
			criteria = string.Format(@"
				idInvSegGroup = {0} 
			", idInvSegGroup);
			
			Get(criteria);
		}
		
		/// <summary>
		/// The criteria text is appended verbatim after "where", so it must be a complete SQL
		/// predicate over this table's columns. A null or empty criteria throws before the
		/// connection is checked.
		/// </summary>
		public override void Get(string criteria) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblInvSegGroup");
			
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("select top 1 * from [_etblInvSegGroup] where ", conn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (string.IsNullOrEmpty(criteria))	{
				throw new EvolutionException("Cannot retrieve _etblInvSegGroup record without criteria");
			}
			
			dbCmd.CommandText += criteria;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_etblInvSegGroup) cannot be retrieved: database connection has not been initialised.");
			}
			
			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			// SingleRow asks for at most one row. When none matches, the reader is closed before
			// throwing so the shared connection is not left with an open reader.
			System.Data.SqlClient.SqlDataReader reader = dbCmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("InvSegGroup record with '{0}' was not found.", criteria.Trim());
			}
			// readFields fills the field collections from the current row. The finally block
			// closes the reader even if readFields throws.
			try {
				reader.Read();
				readFields(reader);
			}
			finally {
				reader.Close();
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Builds the query from three fragments, each appended only when non-empty. For example,
		/// joins "", filters "iInvSegTypeID = 2" and order "" give select top 1 idInvSegGroup from
		/// [_etblInvSegGroup] core where iInvSegTypeID = 2. The alias core lets joins and filters
		/// qualify columns. None of the three fragments may be null, because filters.Length and
		/// order.Length are read.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblInvSegGroup");
			
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("select top 1 idInvSegGroup from [_etblInvSegGroup] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			
			object result = null;
			
			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			// ExecuteScalar returns null when no row matches, so a missing record yields -1 rather
			// than an exception.
			result = dbCmd.ExecuteScalar();
			if (result == null) {
				return -1;
			}
			
			return (int)result;
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblInvSegGroup");
			
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("select * from [_etblInvSegGroup] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable results = new System.Data.DataTable();
			adapter.SelectCommand = dbCmd;
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			adapter.Fill(results);
			
			return results;
		}
	
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert() {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblInvSegGroup");
			
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("", conn);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("insert into [_etblInvSegGroup] (\n");
			
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			
			first = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")");
			
			// scope_identity returns the identity generated by this insert's scope. It comes back
			// as a decimal, hence the Convert.ToInt32 below.
			sql.Append("\nselect scope_identity() ");
			
			dbCmd.CommandText = sql.ToString();
			
			//parameters
			foreach (string fieldName in writableFields.FieldNames) {	
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date is
				// stored as NULL. The date getters turn DBNull back into NullDate.
				if ((fields[fieldName] is System.DateTime) && ((System.DateTime)fields[fieldName] == Defaults.NullDate))	{
					dbCmd.Parameters.AddWithValue(string.Concat("@" , fieldName), System.DBNull.Value);
				}
				else {
					dbCmd.Parameters.AddWithValue(string.Concat("@" , fieldName), fields[fieldName]);
				}
			}
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_etblInvSegGroup) cannot be inserted: database connection has not been initialised.");
			}
			
			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Storing the new key lets a later Update or Delete on this instance address the
			// inserted row.
			rawFields[IDINVSEGGROUP] = System.Convert.ToInt32(dbCmd.ExecuteScalar());
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Update() {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblInvSegGroup");
			
			// With no modified fields, no command is built and the connection is never touched.
			if (modifiedFields.Count == 0)	{
				return;
			}
			
			System.Data.SqlClient.SqlConnection conn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("", conn);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("update [_etblInvSegGroup] set\n");
			
			bool first = true;
			// Only modified fields appear in the SET list. For one modified field cDescription,
			// the result is update [_etblInvSegGroup] set cDescription = @cDescription where
			// idInvSegGroup = @idInvSegGroup.
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (first) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName  + "\n");
				first = false;
			}
			
			sql.Append("where ");
			sql.Append("idInvSegGroup = @idInvSegGroup\n");
			
			dbCmd.CommandText = sql.ToString();
			
			//parameters
			foreach (string fieldName in modifiedFields.FieldNames) {	
				if ((fields[fieldName] is System.DateTime) && ((System.DateTime)fields[fieldName] == Defaults.NullDate))	{
					dbCmd.Parameters.AddWithValue(string.Concat("@" , fieldName), System.DBNull.Value);
				}
				else {
					dbCmd.Parameters.AddWithValue(string.Concat("@" , fieldName), fields[fieldName]);
				}
			}
			// The key parameter is added separately because the WHERE clause always needs it, even
			// when the key itself was not modified.
			dbCmd.Parameters.AddWithValue("@idInvSegGroup", fields[IDINVSEGGROUP]);
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			
			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}
			
			// When SQL output to a stream is on, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, and the row-count check below
			// is skipped.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCmd);
				return;
			}
			
			// Zero affected rows means no row had this key, which is reported as an error rather
			// than ignored.
			if (dbCmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete() {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegGroup");
			
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("", conn);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("delete from [_etblInvSegGroup] where ");
			
			bool first = true;
			// The WHERE clause ANDs one equality per read-only field. With only the key in that
			// collection, it reads delete from [_etblInvSegGroup] where idInvSegGroup =
			// @idInvSegGroup.
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!first) sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName  + "\n");
				first = false;
			}
			
			dbCmd.CommandText = sql.ToString();
			
			//parameters
			foreach (string fieldName in readOnlyFields.FieldNames) {	
				// These values are sent unchanged, without the NullDate-to-DBNull mapping used by
				// Insert and Update.
				dbCmd.Parameters.AddWithValue(string.Concat("@" , fieldName), fields[fieldName]);
			}
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCmd);
				return;
			}
			
			if (dbCmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Deletes by key without loading a record first. It follows the same stream-output and
		/// zero-rows rules as the instance Delete.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idInvSegGroup) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegGroup");
			
			System.Data.SqlClient.SqlConnection conn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("", conn);
			
			dbCmd.CommandText = "delete from [_etblInvSegGroup] \r\n\t\t\t\twhere idInvSegGroup = @idInvSegGroup ";
			dbCmd.Parameters.AddWithValue("@idInvSegGroup", idInvSegGroup);
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCmd);
				return;
			}
			
			if (dbCmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		public int idInvSegGroup {
			// The key lives in readOnlyFields, which is the collection the instance Delete builds
			// its WHERE clause from.
			get { return (int)readOnlyFields[IDINVSEGGROUP]; }
			set { readOnlyFields[IDINVSEGGROUP] = value; }
		}
		
		public int iInvSegTypeID {
			get { return (int)fields[IINVSEGTYPEID]; }
			set { fields[IINVSEGTYPEID] = value; }
		}
		
		/// <summary>
		/// A null value is stored as an empty string. A value longer than 50 characters throws and
		/// leaves the field unchanged, while exactly 50 is accepted.
		/// </summary>
		public string cDescription {
			get { return (string)fields[CDESCRIPTION]; }
			set { 
				if (value == null) {
					fields[CDESCRIPTION] = string.Empty;
				}
				else {
					if (value.Length > 50) {
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblInvSegGroup' accepts a maximum character length of 50.");
					}
					fields[CDESCRIPTION] = value;
				}
			}
		}
		
		public int _etblInvSegGroup_iBranchID {
			get { return (int)fields[_ETBLINVSEGGROUP_IBRANCHID]; }
			set { fields[_ETBLINVSEGGROUP_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// Getter only. A DBNull read from the database is reported as Defaults.NullDate, so
		/// callers compare against that value instead of checking for null.
		/// </summary>
		public System.DateTime _etblInvSegGroup_dCreatedDate {
			get { 
				if (fields[_ETBLINVSEGGROUP_DCREATEDDATE] == System.DBNull.Value)	{
					return Defaults.NullDate;
				}
				else {
					return (System.DateTime)fields[_ETBLINVSEGGROUP_DCREATEDDATE];
				}
			}
		}
		
		public System.DateTime _etblInvSegGroup_dModifiedDate {
			get { 
				if (fields[_ETBLINVSEGGROUP_DMODIFIEDDATE] == System.DBNull.Value)	{
					return Defaults.NullDate;
				}
				else {
					return (System.DateTime)fields[_ETBLINVSEGGROUP_DMODIFIEDDATE];
				}
			}
		}
		
		/// <summary>
		/// The created and modified branch and agent ids have getters only, so this class never
		/// assigns them.
		/// </summary>
		public int _etblInvSegGroup_iCreatedBranchID {
			get { return (int)fields[_ETBLINVSEGGROUP_ICREATEDBRANCHID]; }
		}
		
		public int _etblInvSegGroup_iModifiedBranchID {
			get { return (int)fields[_ETBLINVSEGGROUP_IMODIFIEDBRANCHID]; }
		}
		
		public int _etblInvSegGroup_iCreatedAgentID {
			get { return (int)fields[_ETBLINVSEGGROUP_ICREATEDAGENTID]; }
		}
		
		public int _etblInvSegGroup_iModifiedAgentID {
			get { return (int)fields[_ETBLINVSEGGROUP_IMODIFIEDAGENTID]; }
		}
		

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so the clone is given its own copy of
		/// the manager and then calls mapFieldManager. Without these two steps, edits made through
		/// the clone's field manager would also reach the original.
		/// </summary>
		public override object Clone() {
			DBInvSegGroup o = this.MemberwiseClone() as DBInvSegGroup;
			o.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			o.mapFieldManager();
			return o;
		}
	}
}
