namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Collections.Generic;

	/// <summary>
	/// <para>Wraps a database record in the <c>_rtblIncidentPriority</c> table.</para>
	/// </summary>
	internal partial class DBIncidentPriority : RecordWrapperBase, ICacheable
	{
		public const string	TABLENAME							= "_rtblIncidentPriority";				///<summary>idIncidentPriority</summary>
		public const string	IDINCIDENTPRIORITY					= "idIncidentPriority";				///<summary>cDescription</summary>
		public const string	CDESCRIPTION						= "cDescription";				///<summary>iColor</summary>
		public const string	ICOLOR								= "iColor";				///<summary>bDefault</summary>
		public const string	BDEFAULT							= "bDefault";				///<summary>_rtblIncidentPriority_iBranchID</summary>
		public const string	_RTBLINCIDENTPRIORITY_IBRANCHID		= "_rtblIncidentPriority_iBranchID";				///<summary>_rtblIncidentPriority_dCreatedDate</summary>
		public const string	_RTBLINCIDENTPRIORITY_DCREATEDDATE	= "_rtblIncidentPriority_dCreatedDate";				///<summary>_rtblIncidentPriority_dModifiedDate</summary>
		public const string	_RTBLINCIDENTPRIORITY_DMODIFIEDDATE	= "_rtblIncidentPriority_dModifiedDate";				///<summary>_rtblIncidentPriority_iCreatedBranchID</summary>
		public const string	_RTBLINCIDENTPRIORITY_ICREATEDBRANCHID	= "_rtblIncidentPriority_iCreatedBranchID";				///<summary>_rtblIncidentPriority_iModifiedBranchID</summary>
		public const string	_RTBLINCIDENTPRIORITY_IMODIFIEDBRANCHID	= "_rtblIncidentPriority_iModifiedBranchID";				///<summary>_rtblIncidentPriority_iCreatedAgentID</summary>
		public const string	_RTBLINCIDENTPRIORITY_ICREATEDAGENTID	= "_rtblIncidentPriority_iCreatedAgentID";				///<summary>_rtblIncidentPriority_iModifiedAgentID</summary>
		public const string	_RTBLINCIDENTPRIORITY_IMODIFIEDAGENTID	= "_rtblIncidentPriority_iModifiedAgentID";    
	}


	/// <summary>
	/// Wraps a record in the <c>_rtblIncidentPriority</c> table
	/// </summary>
	internal partial class DBIncidentPriority : RecordWrapperBase, ICacheable
	{
		public DBIncidentPriority()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating " + "IncidentPriority");
			
			//Read-only fields
			fieldManager.Declare(IDINCIDENTPRIORITY, 0);
			
			//Writable fields
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(ICOLOR, 0);
			fieldManager.Declare(BDEFAULT, false);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_IBRANCHID, 0);
			// Dates start at Defaults.NullDate, so a new record stores NULL for them on insert.
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_IMODIFIEDAGENTID, 0);
			
			//Key fields
			fieldManager.Declare(IDINCIDENTPRIORITY, 0, true);
			
			tableName = TABLENAME;
			
			// The branch column name is given to the base class, which uses it for branch
			// handling.
			branchIDFieldName = _RTBLINCIDENTPRIORITY_IBRANCHID;
			
		}

		/// <summary>
		/// <para>Creates an instance of <see cref="DBIncidentPriority" /> using a <c>int</c> (<c>idIncidentPriority</c>) value.</para>
		/// </summary>
		/// <param name="idIncidentPriority">The <c>idIncidentPriority</c> value.</param>
		/// <returns><see cref="DBIncidentPriority" /></returns>
		public static DBIncidentPriority GetRecord(int idIncidentPriority)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating " + "IncidentPriority" + " from PK");
			// Zero is the default key of a new, unsaved record, so it is refused here rather than
			// searched for.
			if (idIncidentPriority == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate " + "IncidentPriority" + " with " + "idIncidentPriority" + " == 0");
			}
			DBIncidentPriority retVal = new DBIncidentPriority();
			retVal.Get(idIncidentPriority);
			return retVal;
		}

		/// <summary>
		/// <para>Retrieves a record from the database based on its primary key. If the record cannot be found, an exception is thrown.</para>
		/// </summary>
		/// <param name="idIncidentPriority">The <c>idIncidentPriority</c> value.</param>
		public override void Get(int idIncidentPriority)
		{
			string criteria = null;
			// The key is an int, so formatting it straight into the criteria yields plain SQL such
			// as "idIncidentPriority = 42".
			criteria = string.Format(@"
				idIncidentPriority = {0} 
			", idIncidentPriority);
			
			Get(criteria);
		}

		/// <summary>
		/// <para>Retrieves a record from the database based on a unique criteria string. If the record cannot be found, an exception is thrown.</para>
		/// </summary>
		/// <param name="criteria">A valid SQL <c>WHERE</c> clause, without the <c>WHERE</c>, which uniquely identifies the record (eg. <c>Field1 = Value1 AND Field2 = 15</c>).</param>
		/// <exception cref="SyreTra.EvolutionDatabaseException">Throws an exception if the record cannot be retrieved, most likely because it does not exist in the database or there is a problem with the primary key fields.</exception>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting " + "_rtblIncidentPriority" + "");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The criteria text is appended directly after "where ", so it must be a complete
			// boolean expression without the WHERE keyword.
			SqlCommand cmdGet = new SqlCommand("select top 1 * from [" + tableName + "] where ", dbConn);
			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Empty or null criteria are rejected, because the command would otherwise end in a
			// bare "where" and fail on the server.
			if (String.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve " + "_rtblIncidentPriority" + " record without criteria");
			}
			cmdGet.CommandText += criteria;
			
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record (" + "_rtblIncidentPriority" + ") cannot be retrieved: database connection has not been initialised.");
			}
			
			// The shared connection is opened only when closed. It is left open afterwards for
			// reuse by later commands.
			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}
			
			// Commands join the shared transaction when one exists, so that reads see uncommitted
			// changes made earlier in the same unit of work.
			if (DatabaseContext.DBTransaction != null)
				cmdGet.Transaction = DatabaseContext.DBTransaction;
			
			// SingleRow together with "top 1" means at most one row is read, even if the criteria
			// match several rows. Which row is returned then depends on the server.
			SqlDataReader dr = cmdGet.ExecuteReader(CommandBehavior.SingleRow);
			
			// An empty result throws instead of leaving the object at its default values. The
			// message includes the trimmed criteria to help find the missing row.
			if (!dr.HasRows) {
				dr.Close();
				throw new EvolutionDatabaseException("IncidentPriority" + " record with '{0}' was not found.", criteria.Trim());
			}
			
			// The reader is closed in finally so the shared connection is free for the next
			// command even if readFields throws.
			try {
				dr.Read();
				readFields(dr);
			}
			finally {
				dr.Close();
			}
		}

		/// <summary>
		/// <para>Returns the unique identifier (PK) of the first record matching the criteria, or -1 if none is found.</para>
		/// </summary>
		/// <param name="criteria">The WHERE clause.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// <para>Returns the unique identifier (PK) of the first record matching the criteria, or -1 if none is found.</para>
		/// </summary>
		/// <param name="joins">Any required JOIN clauses.</param>
		/// <param name="filters">The WHERE clause.</param>
		/// <param name="order">The ORDER clause.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from " + "_rtblIncidentPriority" + "");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased "core" so joined tables can be referenced without ambiguity.
			// Filters and order are added only when not empty, and a null for either throws on
			// .Length.
			SqlCommand cmdGet = new SqlCommand("select top 1 idIncidentPriority from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			
			object val = null;
			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null)
				cmdGet.Transaction = DatabaseContext.DBTransaction;
			
			val = cmdGet.ExecuteScalar();
			// ExecuteScalar yields null when no row matches, and this is reported as -1. The id
			// column is an int, so the cast below holds when a row is found.
			if (val == null) {
				return -1;
			}
			
			return (int) val;
		}

		/// <summary>
		/// <para>Returns a <see cref="System.Data.DataTable" /> listing all <see cref="DBIncidentPriority" /> records matching the filter and joined to the other tables specified.</para>
		/// </summary>
		/// <param name="filters">The <see cref="string">filter</see> that records must match to be included into the list.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// <para>Returns a <see cref="System.Data.DataTable" /> listing all <see cref="DBIncidentPriority" /> records matching the filter and joined to the other tables specified.</para>
		/// </summary>
		/// <param name="filters">The <see cref="string">filter</see> that records must match to be included into the list.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing " + "_rtblIncidentPriority" + "");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Same query shape as GetID, but returning every column of all matching rows. The
			// adapter opens and closes the connection itself if it is closed.
			SqlCommand cmdGet = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adp = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adp.SelectCommand = cmdGet;
			
			if (DatabaseContext.DBTransaction != null)
				cmdGet.Transaction = DatabaseContext.DBTransaction;
			
			adp.Fill(dt);
			
			return dt;
		}

		/// <summary>
		/// <para>Inserts a new record into the database. If the record could not be inserted, an exception is thrown.</para>
		/// </summary>
		/// <exception cref="SyreTra.EvolutionDatabaseException">Thrown if the insert fails for any reason.</exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into " + "_rtblIncidentPriority" + "");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdInsert = new SqlCommand("", dbConn);
			
			StringBuilder SQL = new StringBuilder();
			
			SQL.Append("insert into [" + tableName + "] (\n");
			bool blnFirst = true;
			
			// Columns and parameters are emitted in the same order from writableFields, so each
			// "@name" lines up with its column. The key is read-only and so is left out, letting
			// the database assign it.
			foreach (string fieldName in writableFields.FieldNames) {
				if (blnFirst) {
					SQL.Append("	 ");
					blnFirst = false;
				}
				else {
					SQL.Append("	,");
				}
				SQL.Append(fieldName + "\n");
			}
			
			SQL.Append(")\nvalues (\n");
			blnFirst = true;
			
			foreach (string fieldName in writableFields.FieldNames) {
				if (blnFirst) {
					SQL.Append("	 @");
					blnFirst = false;
				}
				else {
					SQL.Append("	,@");
				}
				SQL.Append(fieldName + "\n");
			}
			
			SQL.Append(")\nselect scope_identity() ");
			
			cmdInsert.CommandText = SQL.ToString();
			
			foreach (string fieldName in writableFields.FieldNames) {
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset created or
				// modified date is stored as NULL rather than as that sentinel value. Every other
				// value is passed through unchanged.
				if ((fields[fieldName] is DateTime) && (DateTime) fields[fieldName] == Defaults.NullDate)
					cmdInsert.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmdInsert.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record (" + "_rtblIncidentPriority" + ") cannot be inserted: database connection has not been initialised.");
			}
			
			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null)
				cmdInsert.Transaction = DatabaseContext.DBTransaction;
			
			cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// The new key comes back from the scope_identity() select appended to the insert, and
			// is stored in the raw fields so later Update and Delete calls on this same object
			// target the row just created. Convert.ToInt32 is used because scope_identity()
			// returns a decimal, so a direct (int) cast would fail.
			this.rawFields[IDINCIDENTPRIORITY] = System.Convert.ToInt32(cmdInsert.ExecuteScalar());
			
		}

		/// <summary>
		/// <para>Performs an UPDATE on the database. If the operation fails, an exception is thrown.</para>
		/// </summary>
		/// <exception cref="SyreTra.EvolutionDatabaseException">Thrown if the operation fails for any reason.</exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating " + "_rtblIncidentPriority" + "");
			
			// With nothing changed, no SQL is built or run. This also avoids producing an "update
			// ... set where" statement with an empty set list.
			if (this.modifiedFields.Count == 0)
				return;
			
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand cmdUpdate = new SqlCommand("", dbConn);
			
			StringBuilder SQL = new StringBuilder();
			
			SQL.Append("update [" + tableName + "] set\n");
			bool blnFirst = true;
			
			// Only changed fields go into the SET list. With two changes, e.g. cDescription and
			// iColor, the text becomes "cDescription = @cDescription, iColor = @iColor" and the
			// row is matched on idIncidentPriority.
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (blnFirst) {
					SQL.Append("	 ");
					blnFirst = false;
				}
				else {
					SQL.Append("	,");
				}
				SQL.Append(fieldName + " = @" + fieldName + "\n");
			}
			
			SQL.Append("where ");
			SQL.Append("idIncidentPriority" + " = @" + "idIncidentPriority" + "\n");
			
			cmdUpdate.CommandText = SQL.ToString();
			
			foreach (string fieldName in modifiedFields.FieldNames) {
				// Same NullDate-to-DBNull rule as Insert, so clearing a date stores NULL rather
				// than the sentinel.
				if ((fields[fieldName] is DateTime) && (DateTime) fields[fieldName] == Defaults.NullDate)
					cmdUpdate.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmdUpdate.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			
			// The key parameter is added after the loop so the WHERE clause always has its value,
			// whether or not the key is among the modified fields.
			cmdUpdate.Parameters.AddWithValue("@" + "idIncidentPriority", fields[IDINCIDENTPRIORITY]);
			
			if (DatabaseContext.DBTransaction != null)
				cmdUpdate.Transaction = DatabaseContext.DBTransaction;
			
			cmdUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			
			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}
			
			// When SQL output to a stream is on, the command is queued rather than run. In that
			// case no affected-row check is made, so a missing row is not reported.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmdUpdate);
			}
			else {
				// Zero affected rows is treated as a failure. It means no row with this key exists
				// any more.
				if (cmdUpdate.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// <para>Performs a DELETE on the database. If the operation fails, an exception is thrown.</para>
		/// </summary>
		/// <exception cref="SyreTra.EvolutionDatabaseException">Thrown if the operation fails for any reason.</exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + "_rtblIncidentPriority" + "");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", dbConn);
			
			StringBuilder SQL = new StringBuilder();
			
			SQL.Append("delete from [" + tableName + "] where ");
			bool blnFirst = true;
			
			// The WHERE clause is built from the read-only fields, which here hold only
			// idIncidentPriority. Each further read-only field would be joined with "and".
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!blnFirst) {
					SQL.Append("\n	 and ");
				}
				SQL.Append(fieldName + " = @" + fieldName + "\n");
				blnFirst = false;
			}
			
			cmdDelete.CommandText = SQL.ToString();
			
			foreach (string fieldName in readOnlyFields.FieldNames) {
				cmdDelete.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null)
				cmdDelete.Transaction = DatabaseContext.DBTransaction;
			
			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmdDelete);
			}
			else {
				if (cmdDelete.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// <para>Deletes a record from the database. If the record could not be deleted, an exception is thrown.</para>
		/// </summary>
		/// <param name="idIncidentPriority">The <c>idIncidentPriority</c> value.</param>
		/// <exception cref="SyreTra.EvolutionDatabaseException">Thrown if the delete fails for any reason.</exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int idIncidentPriority)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + "_rtblIncidentPriority" + "");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", dbConn);
			
			cmdDelete.CommandText = @"delete from [" + TABLENAME + @"] 
				where idIncidentPriority = @idIncidentPriority ";
			
			// Deletes by key alone, without loading the record first. A missing key throws because
			// no rows are affected.
			cmdDelete.Parameters.AddWithValue("@idIncidentPriority", idIncidentPriority);
			
			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (dbConn.State == ConnectionState.Closed) {
				dbConn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null)
				cmdDelete.Transaction = DatabaseContext.DBTransaction;
			
			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmdDelete);
			}
			else {
				if (cmdDelete.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// <para>Represents the field <c>idIncidentPriority</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int idIncidentPriority
		{
			get { return ((int) readOnlyFields[IDINCIDENTPRIORITY]); }
			set
			{ 
				readOnlyFields[IDINCIDENTPRIORITY] = value;
			}

		}
		
		/// <summary>
		/// <para>Represents the field <c>cDescription</c> in the database table, which is of type <c>nvarchar</c>.</para> 
		/// </summary>
		/// <remarks>
		/// <para>Validation rules:</para>
		/// <list type="bullet">
		/// <item><description>The maximum length for this field is 32 characters.</description></item>
		/// </list>
		/// </remarks>
		public string cDescription
		{
			get { return ((string) fields[CDESCRIPTION]); }
			set
			{ 
				if (value == null) value = string.Empty;
				// A null value becomes an empty string, and text longer than 32 characters is
				// rejected before the database sees it. Exactly 32 characters is accepted.
				if (value.Length > 32) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentPriority' accepts a maximum character length of 32.");
				}
				fields[CDESCRIPTION] = value;
			}

		}
		
		/// <summary>
		/// <para>Represents the field <c>iColor</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int iColor
		{
			get { return ((int) fields[ICOLOR]); }
			set
			{ 
				fields[ICOLOR] = value;
			}

		}
		
		/// <summary>
		/// <para>Represents the field <c>bDefault</c> in the database table, which is of type <c>bit</c>.</para> 
		/// </summary>
		public bool bDefault
		{
			get { return ((bool) fields[BDEFAULT]); }
			set
			{ 
				fields[BDEFAULT] = value;
			}

		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_iBranchID</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int _rtblIncidentPriority_iBranchID
		{
			get { return ((int) fields[_RTBLINCIDENTPRIORITY_IBRANCHID]); }
			set
			{ 
				fields[_RTBLINCIDENTPRIORITY_IBRANCHID] = value;
			}

		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_dCreatedDate</c> in the database table, which is of type <c>datetime2</c>.</para> 
		/// </summary>
		public DateTime _rtblIncidentPriority_dCreatedDate
		{
			// A NULL date read from the table comes back as Defaults.NullDate, mirroring how
			// Insert and Update write NullDate as NULL. This keeps the round trip stable.
			get { return (fields[_RTBLINCIDENTPRIORITY_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_RTBLINCIDENTPRIORITY_DCREATEDDATE]); }
		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_dModifiedDate</c> in the database table, which is of type <c>datetime2</c>.</para> 
		/// </summary>
		public DateTime _rtblIncidentPriority_dModifiedDate
		{
			get { return (fields[_RTBLINCIDENTPRIORITY_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_RTBLINCIDENTPRIORITY_DMODIFIEDDATE]); }
		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_iCreatedBranchID</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int _rtblIncidentPriority_iCreatedBranchID
		{
			get { return ((int) fields[_RTBLINCIDENTPRIORITY_ICREATEDBRANCHID]); }
		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_iModifiedBranchID</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int _rtblIncidentPriority_iModifiedBranchID
		{
			get { return ((int) fields[_RTBLINCIDENTPRIORITY_IMODIFIEDBRANCHID]); }
		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_iCreatedAgentID</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int _rtblIncidentPriority_iCreatedAgentID
		{
			get { return ((int) fields[_RTBLINCIDENTPRIORITY_ICREATEDAGENTID]); }
		}
		
		/// <summary>
		/// <para>Represents the field <c>_rtblIncidentPriority_iModifiedAgentID</c> in the database table, which is of type <c>int</c>.</para> 
		/// </summary>
		public int _rtblIncidentPriority_iModifiedAgentID
		{
			get { return ((int) fields[_RTBLINCIDENTPRIORITY_IMODIFIEDAGENTID]); }
		}
		

		/// <summary>
		/// Makes a shallow copy of the current record.
		/// </summary>
		/// <returns>Returns a <see cref="DBIncidentPriority" />.</returns>
		public override object Clone()
		{
			// MemberwiseClone would share the field manager between copies. Cloning it and
			// remapping gives the copy its own field values, so changes to one do not affect the
			// other.
			DBIncidentPriority newObj = (this.MemberwiseClone() as DBIncidentPriority);
			newObj.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			newObj.mapFieldManager();
			return newObj;
		}

	}
}
