/*
 * Wraps one row of the _btblCMEvent table as an object whose column values live in the field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a typed
 * default. Get and GetRecord load one row into those fields, GetID and List run ad hoc selects,
 * Insert writes the writable fields and captures the new identity, and Update writes only the
 * modified fields, keyed on idEvent. Every command joins DatabaseContext.DBTransaction when one is
 * set and opens the shared connection only if it is closed. Defaults.NullDate stands for a
 * database NULL in both directions.
 */
namespace SyreTra.Internal.Database
{

	/// <summary>
	/// This class supplies only column names, defaults and table-specific SQL; the values
	/// themselves are held in fieldManager, fields, readOnlyFields, writableFields and
	/// modifiedFields.
	/// </summary>
	internal class DBCMEvent : RecordWrapperBase, ICacheable
	{

				/// <summary>
				/// The SQL strings below spell the table name out literally rather than using this
				/// constant, so renaming the table means changing both.
				/// </summary>
				public const string TABLENAME = "_btblCMEvent";


		/// <summary>
		/// Each column constant is used three ways: as the key into the field collections, as the
		/// SQL column name, and, with an "@" prefix, as the parameter name. It must therefore match
		/// the database column exactly.
		/// </summary>
		public const string IDEVENT = "idEvent";

		public const string DSTARTTIME = "dStartTime";

		public const string DENDTIME = "dEndTime";

		public const string IAGENTID = "iAgentID";

		public const string CDESCRIPTION = "cDescription";

		public const string BALLDAYEVENT = "bAllDayEvent";

		public const string IREPEATCODE = "iRepeatCode";

		public const string DREPEATRANGEEND = "dRepeatRangeEnd";

		public const string ICUSTOMINTERVAL = "iCustomInterval";

		public const string IINCIDENTID = "iIncidentID";

		public const string CEVENTOUTLINE = "cEventOutline";

		public const string _BTBLCMEVENT_IBRANCHID = "_btblCMEvent_iBranchID";

		public const string _BTBLCMEVENT_DCREATEDDATE = "_btblCMEvent_dCreatedDate";

		public const string _BTBLCMEVENT_DMODIFIEDDATE = "_btblCMEvent_dModifiedDate";

		public const string _BTBLCMEVENT_ICREATEDBRANCHID = "_btblCMEvent_iCreatedBranchID";

		public const string _BTBLCMEVENT_IMODIFIEDBRANCHID = "_btblCMEvent_iModifiedBranchID";

		public const string _BTBLCMEVENT_ICREATEDAGENTID = "_btblCMEvent_iCreatedAgentID";

		public const string _BTBLCMEVENT_IMODIFIEDAGENTID = "_btblCMEvent_iModifiedAgentID";

		/// <summary>
		/// The default passed to each Declare fixes the CLR type that the matching getter casts to:
		/// int 0, DateTime NullDate, empty string, or false. Changing a default's type would make
		/// that cast throw.
		/// </summary>
		public DBCMEvent()
		{	
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMEvent");

			fieldManager.Declare(IDEVENT, 0);
			fieldManager.Declare(DSTARTTIME, Defaults.NullDate);
			fieldManager.Declare(DENDTIME, Defaults.NullDate);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(BALLDAYEVENT, false);
			fieldManager.Declare(IREPEATCODE, 0);
			fieldManager.Declare(DREPEATRANGEEND, Defaults.NullDate);
			fieldManager.Declare(ICUSTOMINTERVAL, 0);
			fieldManager.Declare(IINCIDENTID, 0);
			fieldManager.Declare(CEVENTOUTLINE, string.Empty);
			fieldManager.Declare(_BTBLCMEVENT_IBRANCHID, 0);
			fieldManager.Declare(_BTBLCMEVENT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCMEVENT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCMEVENT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCMEVENT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCMEVENT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLCMEVENT_IMODIFIEDAGENTID, 0);
			// The key column is declared a second time with the third argument set, which the
			// trailing comment marks as the primary key; the idEvent property then reads it
			// through readOnlyFields.
			fieldManager.Declare(IDEVENT, 0, true); /* PK */
			tableName = TABLENAME;
			// Gives the base class the name of this table's branch column.
			branchIDFieldName = _BTBLCMEVENT_IBRANCHID;
		}
		
		#region "Get"

		/// <summary>
		/// Zero is rejected before any query, because zero is the default idEvent of an unsaved
		/// record. GetRecord(42) runs "select top 1 * from [_btblCMEvent] where idEvent = 42".
		/// </summary>
		public static DBCMEvent GetRecord(int idEvent)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMEvent from PK");

			if (idEvent == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate CMEvent with idEvent == 0");
			}

			DBCMEvent retVal = new DBCMEvent();

			retVal.Get(idEvent);

			return retVal;
		}

		#endregion

		/// <summary>
		/// Formats the key into a filter text and delegates to Get(string); the extra whitespace
		/// and newlines in the text are harmless in SQL.
		/// </summary>
		public override void Get(int idEvent)
		{
			string filters = null;

			filters = string.Format(@"
				idEvent = {0} 
			", idEvent);
			Get(filters);

		}

				/// <summary>
				/// The criteria text is appended verbatim after "where ", so callers must pass a
				/// complete SQL condition such as "idEvent = 7".
				/// </summary>
				public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblCMEvent");
						System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("select top 1 * from [_btblCMEvent] where ", dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty criteria would leave the command ending at "where ", so it is rejected
			// before anything is sent to the server.
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _btblCMEvent record without criteria");
			}
			dbCmd.CommandText += criteria;

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record (_btblCMEvent) cannot be retrieved: database connection has not been initialised.");
			}

			// The connection is opened only when it is closed and is left open afterwards for
			// later calls.
			if (dbConn.State == System.Data.ConnectionState.Closed) {
				dbConn.Open();
			}

			// Enlisting in the ambient transaction lets this read see rows written earlier in the
			// same transaction.
			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			// With top 1 and SingleRow, when several rows match only the first one the server
			// returns is loaded.
			System.Data.SqlClient.SqlDataReader result = dbCmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			// The reader is closed before throwing, because an open reader on this shared
			// connection would block the next command that uses it.
			if (!result.HasRows)
			{
				result.Close();
				throw new EvolutionDatabaseException("CMEvent record with '{0}' was not found.", criteria.Trim());
			}

			try {
			
				result.Read();

				// Copies the row's columns into the field collections.
				readFields(result);
			}
			finally {
				result.Close();
			}

		}
		
		#region "Match"

		/// <summary>
		/// Shorthand that passes no joins and no ordering.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Joins are placed after the alias "core", so filters and order may refer to core.column.
		/// Both filters and order must be non-null; pass string.Empty to omit either. For example,
		/// ("", "core.iAgentID = 5", "dStartTime desc") yields "select top 1 idEvent from
		/// [_btblCMEvent] core where core.iAgentID = 5 order by dStartTime desc".
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCMEvent");

						System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("select top 1 idEvent from [_btblCMEvent] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object returnValue = null;

			if (dbConn.State == System.Data.ConnectionState.Closed) {
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			returnValue = dbCmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, and this method reports that case as
			// -1.
			if (returnValue == null) {
				return -1;
			}

			return (int)returnValue;
		}

		/// <summary>
		/// Shorthand for List with no ordering.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// The SQL is built the same way as in GetID, but every matching row and column is
		/// returned. SqlDataAdapter.Fill opens a closed connection itself and closes it again
		/// afterwards, so no explicit open is needed here.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblCMEvent");

						System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand("select * from [_btblCMEvent] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			System.Data.SqlClient.SqlDataAdapter adptr = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable returnValue = new System.Data.DataTable();

			adptr.SelectCommand = dbCmd;

			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			adptr.Fill(returnValue);
			return returnValue;
		}
		#endregion

		#region "Insert"

				[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCMEvent");

			System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand(string.Empty, dbConn);

			System.Text.StringBuilder sql = new System.Text.StringBuilder();

			sql.Append("insert into [_btblCMEvent] (\n");
			bool startSQL = true;
			foreach (string column in writableFields.FieldNames)
			{
				if (startSQL) {
					sql.Append("\t ");
				} else {
					sql.Append("\t,");
				}
				sql.Append(column + "\n");
				startSQL = false;
			}
			sql.Append(")\nvalues (\n");
			startSQL = true;
			foreach (string column in writableFields.FieldNames)
			{
				if (startSQL) {
					sql.Append("\t @");
				} else {
					sql.Append("\t,@");
				}
				sql.Append(column + "\n");
				startSQL = false;
			}
			sql.Append(")\nselect scope_identity() ");
			dbCmd.CommandText = sql.ToString();

			foreach (string column in writableFields.FieldNames)
			{
				// The NullDate sentinel is sent as DBNull so the column stores NULL; the date
				// getters map DBNull back to NullDate.
				if (fields[column] is System.DateTime && (System.DateTime)fields[column] == Defaults.NullDate)
				{
					dbCmd.Parameters.AddWithValue("@" + column, System.DBNull.Value);
				}
				else
				{
					dbCmd.Parameters.AddWithValue("@" + column, fields[column]);
				}
			}

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record (_btblCMEvent) cannot be inserted: database connection has not been initialised.");
			}
			
			if (dbConn.State == System.Data.ConnectionState.Closed) {
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

						// scope_identity returns the identity created by this insert as a decimal,
						// hence the Convert.ToInt32. The result is stored straight into rawFields.
						rawFields[IDEVENT] = System.Convert.ToInt32(dbCmd.ExecuteScalar());
		}
		
		#endregion

		#region "Update"

		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblCMEvent");
			
			// When no field has changed, no command is built or sent.
			if (modifiedFields.Count == 0) {
				//nothing to do:
				return;
			}

			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection.
			System.Data.SqlClient.SqlConnection dbConn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand dbCmd = new System.Data.SqlClient.SqlCommand(string.Empty, dbConn);

			System.Text.StringBuilder sql = new System.Text.StringBuilder();

			sql.Append("update [_btblCMEvent] set\n");

			bool startSQL = true;
			// Only changed columns appear in the SET list; for modified columns A and B it becomes
			// "\t A = @A\n\t,B = @B\n".
			foreach (string column in modifiedFields.FieldNames)
			{
				if (startSQL)
				{
					sql.Append("\t ");
				}
				else 
				{
					sql.Append("\t,");
				}
				sql.Append(column + " = @" + column + "\n");
				startSQL = false;
			}
			sql.Append("where ");

			sql.Append("idEvent = @idEvent\n");
			dbCmd.CommandText = sql.ToString();

			foreach (string column in modifiedFields.FieldNames)
			{
				if (fields[column] is System.DateTime && (System.DateTime)fields[column] == Defaults.NullDate)
				{
					dbCmd.Parameters.AddWithValue("@" + column, System.DBNull.Value);
				}
				else
				{
					dbCmd.Parameters.AddWithValue("@" + column, fields[column]);
				}
			}

			// The key parameter comes from the current field value and matches the "idEvent =
			// @idEvent" condition above.
			dbCmd.Parameters.AddWithValue("@idEvent", fields[IDEVENT]);


			if (DatabaseContext.DBTransaction != null) {
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			
			if (dbConn.State == System.Data.ConnectionState.Closed) {
				dbConn.Open();
			}

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being executed, so the affected-row check below is skipped.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(dbCmd);
			} else {
			
				// Zero affected rows means no row with this idEvent exists any more.
				if (dbCmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}
		
		#endregion

				/// <summary>
				/// Unlike the other columns, the key is read and written through readOnlyFields.
				/// </summary>
				public int idEvent
		{
			get {
				return (int)readOnlyFields[IDEVENT];
			}
						set {
				readOnlyFields[IDEVENT] = value;
			}
					}


		/// <summary>
		/// A DBNull value reads back as NullDate. The setter stores values as given, so setting
		/// NullDate makes Insert or Update write NULL.
		/// </summary>
		public System.DateTime dStartTime
		{
			get {
				if (fields[DSTARTTIME] == System.DBNull.Value) return Defaults.NullDate;

				return (System.DateTime)fields[DSTARTTIME];
			}
			set {
								fields[DSTARTTIME] = value;
			}
		}


		public System.DateTime dEndTime
		{
			get {
				if (fields[DENDTIME] == System.DBNull.Value) return Defaults.NullDate;

				return (System.DateTime)fields[DENDTIME];
			}
			set {
								fields[DENDTIME] = value;
			}
		}


		public int iAgentID
		{
			get {
				return (int)fields[IAGENTID];
			}
			set {
								fields[IAGENTID] = value;
			}
		}


		/// <summary>
		/// Null is stored as an empty string. Text longer than 1024 characters throws before
		/// anything is stored, so the previous value is kept; for example, 1025 characters throws.
		/// </summary>
		public string cDescription
		{
			get {
				return (string)fields[CDESCRIPTION];
			}
			set {
				if (value == null) {
					fields[CDESCRIPTION] = string.Empty;
					return;
				} else if (value.Length > 1024) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblCMEvent' accepts a maximum character length of 1024.");
				}
				fields[CDESCRIPTION] = value;
			}
		}


		public bool bAllDayEvent
		{
			get {
				return (bool)fields[BALLDAYEVENT];
			}
			set {
								fields[BALLDAYEVENT] = value;
			}
		}


		public int iRepeatCode
		{
			get {
				return (int)fields[IREPEATCODE];
			}
			set {
								fields[IREPEATCODE] = value;
			}
		}


		public System.DateTime dRepeatRangeEnd
		{
			get {
				if (fields[DREPEATRANGEEND] == System.DBNull.Value) return Defaults.NullDate;

				return (System.DateTime)fields[DREPEATRANGEEND];
			}
			set {
								fields[DREPEATRANGEEND] = value;
			}
		}


		public int iCustomInterval
		{
			get {
				return (int)fields[ICUSTOMINTERVAL];
			}
			set {
								fields[ICUSTOMINTERVAL] = value;
			}
		}


		public int iIncidentID
		{
			get {
				return (int)fields[IINCIDENTID];
			}
			set {
								fields[IINCIDENTID] = value;
			}
		}


		/// <summary>
		/// Follows the same rules as cDescription, but with a 255-character limit.
		/// </summary>
		public string cEventOutline
		{
			get {
				return (string)fields[CEVENTOUTLINE];
			}
			set {
				if (value == null) {
					fields[CEVENTOUTLINE] = string.Empty;
					return;
				} else if (value.Length > 255) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEventOutline' in table '_btblCMEvent' accepts a maximum character length of 255.");
				}
				fields[CEVENTOUTLINE] = value;
			}
		}


		/// <summary>
		/// The branch column is the only prefixed column that has a setter; the audit columns below
		/// only have getters and take their values from the row that was read.
		/// </summary>
		public int _btblCMEvent_iBranchID
		{
			get {
				return (int)fields[_BTBLCMEVENT_IBRANCHID];
			}
			set {
								fields[_BTBLCMEVENT_IBRANCHID] = value;
			}
		}


		public System.DateTime _btblCMEvent_dCreatedDate
		{
			get {
				if (fields[_BTBLCMEVENT_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;

				return (System.DateTime)fields[_BTBLCMEVENT_DCREATEDDATE];
			}
		}


		public System.DateTime _btblCMEvent_dModifiedDate
		{
			get {
				if (fields[_BTBLCMEVENT_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;

				return (System.DateTime)fields[_BTBLCMEVENT_DMODIFIEDDATE];
			}
		}


		public int _btblCMEvent_iCreatedBranchID
		{
			get {
				return (int)fields[_BTBLCMEVENT_ICREATEDBRANCHID];
			}
		}


		public int _btblCMEvent_iModifiedBranchID
		{
			get {
				return (int)fields[_BTBLCMEVENT_IMODIFIEDBRANCHID];
			}
		}


		public int _btblCMEvent_iCreatedAgentID
		{
			get {
				return (int)fields[_BTBLCMEVENT_ICREATEDAGENTID];
			}
		}


		public int _btblCMEvent_iModifiedAgentID
		{
			get {
				return (int)fields[_BTBLCMEVENT_IMODIFIEDAGENTID];
			}
		}

		#region ICacheable Members

		/// <summary>
		/// MemberwiseClone is shallow, so on its own the copy would share the original's
		/// fieldManager. The copy is given a cloned manager, and mapFieldManager runs only after
		/// that assignment.
		/// </summary>
		public override object Clone()
		{
			DBCMEvent result = MemberwiseClone() as DBCMEvent;

			result.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}

		#endregion
	}
}
