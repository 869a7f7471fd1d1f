namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System.Text;

	/// <summary>
	/// Business Object Layer: Data container and behavioural encapsulation for records from the '_rtblIncidentLog' table.
	/// </summary>
	internal class DBIncidentLog : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Name of the table that these business objects represent and manipulate.
		/// </summary>
		public const string TABLENAME = "_rtblIncidentLog";
		#region Field Names
		/// <summary>
		/// Database table field name 'idIncidentLog'.
		/// </summary>
		public const string IDINCIDENTLOG = "idIncidentLog";
		/// <summary>
		/// Database table field name 'iIncidentID'.
		/// </summary>
		public const string IINCIDENTID = "iIncidentID";
		/// <summary>
		/// Database table field name 'dActionDate'.
		/// </summary>
		public const string DACTIONDATE = "dActionDate";
		/// <summary>
		/// Database table field name 'iIncidentActionID'.
		/// </summary>
		public const string IINCIDENTACTIONID = "iIncidentActionID";
		/// <summary>
		/// Database table field name 'cResolution'.
		/// </summary>
		public const string CRESOLUTION = "cResolution";
		/// <summary>
		/// Database table field name 'iAgentID'.
		/// </summary>
		public const string IAGENTID = "iAgentID";
		/// <summary>
		/// Database table field name 'bProxy'.
		/// </summary>
		public const string BPROXY = "bProxy";
		/// <summary>
		/// Database table field name 'iNewAgentID'.
		/// </summary>
		public const string INEWAGENTID = "iNewAgentID";
		/// <summary>
		/// Database table field name 'cSourceContent'.
		/// </summary>
		public const string CSOURCECONTENT = "cSourceContent";
		/// <summary>
		/// Database table field name 'cSourceID'.
		/// </summary>
		public const string CSOURCEID = "cSourceID";
		/// <summary>
		/// Database table field name 'iRejectReasonID'.
		/// </summary>
		public const string IREJECTREASONID = "iRejectReasonID";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_iBranchID'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_IBRANCHID = "_rtblIncidentLog_iBranchID";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_dCreatedDate'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_DCREATEDDATE = "_rtblIncidentLog_dCreatedDate";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_dModifiedDate'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_DMODIFIEDDATE = "_rtblIncidentLog_dModifiedDate";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_iCreatedBranchID'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_ICREATEDBRANCHID = "_rtblIncidentLog_iCreatedBranchID";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_iModifiedBranchID'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_IMODIFIEDBRANCHID = "_rtblIncidentLog_iModifiedBranchID";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_iCreatedAgentID'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_ICREATEDAGENTID = "_rtblIncidentLog_iCreatedAgentID";
		/// <summary>
		/// Database table field name '_rtblIncidentLog_iModifiedAgentID'.
		/// </summary>
		public const string _RTBLINCIDENTLOG_IMODIFIEDAGENTID = "_rtblIncidentLog_iModifiedAgentID";
		#endregion

		/// <summary>
		/// Constructs a new '_rtblIncidentLog' record. Does not Get() automatically: you must explicitly specify whether you want to Get() 
		/// or Insert() the new empty record.
		/// </summary>
		public DBIncidentLog() : base()
		{
			// Each Declare sets a field's starting value: 0 for numbers, false for flags, empty
			// string for text and Defaults.NullDate for dates, the last being written as NULL.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentLog");
			//	We must not instantiate the field manager here, as this prevents the filledWithDefauts field from being set correctly.
			fieldManager.Declare(IDINCIDENTLOG, 0);
			fieldManager.Declare(IINCIDENTID, 0);
			fieldManager.Declare(DACTIONDATE, Defaults.NullDate);
			fieldManager.Declare(IINCIDENTACTIONID, 0);
			fieldManager.Declare(CRESOLUTION, string.Empty);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(BPROXY, false);
			fieldManager.Declare(INEWAGENTID, 0);
			fieldManager.Declare(CSOURCECONTENT, string.Empty);
			fieldManager.Declare(CSOURCEID, string.Empty);
			fieldManager.Declare(IREJECTREASONID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTLOG_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTLOG_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_IMODIFIEDAGENTID, 0);
			// The key is declared a second time, after the plain declaration, with the extra flag
			// set; the idIncidentLog property and the instance Delete both reach it through
			// readOnlyFields, so keep this line after the first one.
			fieldManager.Declare(IDINCIDENTLOG, 0, true);
			tableName = TABLENAME;
			// The base class is given the branch field name here, so it must match the branch
			// column declared above.
			branchIDFieldName = _RTBLINCIDENTLOG_IBRANCHID;
		}

		/// <summary>
		/// Instantiates a _rtblIncidentLog record identified by the supplied PK.
		/// </summary>
		/// <param name="idIncidentLog">PK field 'idIncidentLog'</param>
		public static DBIncidentLog GetRecord(int idIncidentLog)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentLog from PK");
			// 0 is the key a new, unsaved record holds, so it is refused rather than looked up.
			if(idIncidentLog == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate IncidentLog with idIncidentLog == 0");
			}
			DBIncidentLog record = new DBIncidentLog();
			// Get throws if no row has this key, so a returned record has always been filled from
			// the database.
			record.Get(idIncidentLog);
			return record;
		}

		/// <summary>
		/// Method to populate the current _rtblIncidentLog record with the row specified by the supplied PK.
		/// </summary>
		/// <param name="idIncidentLog">PK field 'idIncidentLog'</param>
		public override void Get(int idIncidentLog)
		{
			string pkCriteria = null;
			// The key is formatted into the criteria text and read through Get(string), so both
			// paths share one query.
			pkCriteria = string.Format("\r\n" + "				idIncidentLog = {0} \r\n" + "			", idIncidentLog);
			Get(pkCriteria);
		}

		/// <summary>
		/// <para>Method to populate the current _rtblIncidentLog record with the row(s) located by the supplied SQL criteria string.</para>
		/// <para>Throws an EvolutionDatabaseException if the criteria do not locate any records.</para>
		/// </summary>
		/// <param name="criteria">SQL WHERE criteria, e.g. "where name = 'Fred'", "where idExample > 10"</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentLog");
			SqlConnection cn = RecordWrapperBase.dbConn;
			// The criteria string is appended directly after "where ", so callers pass the bare
			// condition; the connection still has to exist before any of this runs.
			SqlCommand cm = new SqlCommand("select top 1 * from [_rtblIncidentLog] where ", cn);
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria are refused before the connection is checked, since the
			// command would otherwise end in a bare "where".
			if(criteria == null || criteria == string.Empty)
			{
				throw new EvolutionException("Cannot retrieve _rtblIncidentLog record without criteria");
			}
			else
			{
				cm.CommandText += criteria;
			}
			if(cn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblIncidentLog) cannot be retrieved: database connection has not been initialised.");
			}
			if(cn.State == System.Data.ConnectionState.Closed)
			{
				cn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow together with "top 1" means only the first matching row is read even if
			// the criteria match several.
			SqlDataReader dr = cm.ExecuteReader(CommandBehavior.SingleRow);
			if(!dr.HasRows)
			{
				// The reader is closed before throwing so the shared connection is not left with
				// an open reader, which would block the next command on it.
				dr.Close();
				throw new EvolutionDatabaseException("IncidentLog record with '{0}' was not found.", criteria.Trim());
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
		/// Performs a SELECT on the IncidentLog table using the supplied string for the WHERE clause, returning the value of the
		/// idIncidentLog field as an integer.
		///	<param name="criteria">The criteria for the get().</param>
		///	<returns>The ID of the first record in the IncidentLog table that meets the supplied criteria, or -1 if there are none.</returns>
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Performs a SELECT on the IncidentLog table using the supplied string for the WHERE clause, returning the value of the
		/// idIncidentLog field as an integer.
		///	<param name="joins">Declare any table joins to the IncidentLog table e.g. 'Core join Table2 on Core.Field1 = Table2.Field2'.</param>
		///	<param name="filters">The criteria for the get e.g. 'Field1 = 10 and Table2.Field3 &gt; 0'.</param>
		///	<param name="order">The order for the get e.g. 'Field1 desc, Table2.Field3 asc'.</param>
		///	<returns>The ID of the first record in the IncidentLog table that meets the supplied criteria, or -1 if there are none.</returns>
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentLog");
			SqlConnection cn = RecordWrapperBase.dbConn;
			// Joins follow the alias "core", so joined tables refer to this table as core. An
			// empty filter or order leaves its clause out; both must be non-null because their
			// Length is read.
			SqlCommand cm = new SqlCommand("select top 1 idIncidentLog from [_rtblIncidentLog] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), cn);
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object id = null;
			if(cn.State == System.Data.ConnectionState.Closed)
			{
				cn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			// ExecuteScalar returns null when no row matches, which is turned into -1.
			id = cm.ExecuteScalar();
			if(id == null)
			{
				return -1;
			}
			// The unbox to int expects the idIncidentLog column to be an int.
			return (int)id;
		}

		/// <summary>
		/// Performs a SELECT on the IncidentLog table using the supplied string for the WHERE clause.
		///	<param name="joins">Declare any table joins to the IncidentLog table e.g. 'Core join Table2 on Core.Field1 = Table2.Field2'.</param>
		///	<param name="filters">The criteria for the get e.g. 'Field1 = 10 and Table2.Field3 &gt; 0'.</param>
		///	<returns>Dataset containing all records returned.</returns>
		/// </summary>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Performs a SELECT on the IncidentLog table using the supplied string for the WHERE clause.
		///	<param name="joins">Declare any table joins to the IncidentLog table e.g. 'Core join Table2 on Core.Field1 = Table2.Field2'.</param>
		///	<param name="filters">The criteria for the get e.g. 'Field1 = 10 and Table2.Field3 &gt; 0'.</param>
		///	<param name="order">The order for the get e.g. 'Field1 desc, Table2.Field3 asc'.</param>
		///	<returns>Dataset containing all records returned.</returns>
		/// </summary>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentLog");
			SqlConnection cn = RecordWrapperBase.dbConn;
			// Same building rules as GetID: joins follow the alias "core", and empty filters or
			// order drop their clause.
			SqlCommand cm = new SqlCommand("select * from [_rtblIncidentLog] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), cn);
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			System.Data.DataTable dt = new System.Data.DataTable();
			da.SelectCommand = cm;

			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			// Fill opens a closed connection itself and closes it again afterwards, so no Open is
			// needed here.
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// <para>Method to insert the current table record into the database</para>
		/// <para>Throws an EvolutionDatabaseException if a problem arises with the database connection.</para>
		/// <para>This will also populate the following fields from post-execution results:</para>
		/// <para>	- idIncidentLog</para>
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentLog");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand(string.Empty, cn);

			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_rtblIncidentLog] (\n");
			bool isFirst = true;
			// The column list and the values list below walk the same writableFields collection in
			// the same order, so each column lines up with its parameter; build both from one
			// source if this changes.
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(isFirst)
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				//	The string below has explicit links into the FieldNames list.
				sql.Append((fieldName + "\n"));
				isFirst = false;
			}
			sql.Append(")\nvalues (\n");
			isFirst = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(isFirst)
				{
					sql.Append("\t @");
				}
				else
				{
					sql.Append("\t,@");
				}
				//	The string below has explicit links into the FieldNames list.
				sql.Append((fieldName + "\n"));
				isFirst = false;
			}
			// scope_identity() gives the identity made by this insert in this scope, so an
			// identity made by a trigger on another table does not replace it.
			sql.Append(")\n" + "select scope_identity() ");
			cm.CommandText = sql.ToString();
			// Every writable field gets a parameter, including ones still holding their defaults,
			// so an insert writes 0, false or empty string rather than letting column defaults
			// apply.
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Defaults.NullDate stands for "no date" in memory and is written as NULL; the
				// date getters turn DBNull back into NullDate, so an unset date survives a round
				// trip.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
					cm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			if(cn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblIncidentLog) cannot be inserted: database connection has not been initialised.");
			}
			if(cn.State == System.Data.ConnectionState.Closed)
			{
				cn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a SQL numeric, which arrives as a decimal, so a
			// direct (int) unbox would throw; Convert.ToInt32 handles the decimal. The new key
			// goes into rawFields, so setting it here does not count as a change.
			rawFields[IDINCIDENTLOG] = Convert.ToInt32(cm.ExecuteScalar());
		}

		/// <summary>
		/// <para>Method to update the current table record within the database</para>
		/// <para>Throws an EvolutionDatabaseException if the expected record is not found or a problem arises with the database connection.</para>
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentLog");
			// With no modified fields there is nothing to send, so this returns without touching
			// the connection and without the zero-rows check below.
			if(modifiedFields.Count == 0)
			{
				return;
			}
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cm = new SqlCommand(string.Empty, cn);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [_rtblIncidentLog] set\n");
			bool isFirst = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(isFirst)
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				//	The string below has explicit links into the FieldNames list.
				sql.Append((fieldName + " = @" + fieldName + "\n"));
				isFirst = false;
			}
			sql.Append("where ");
			//	The string below has explicit links into the FieldNames list.
			sql.Append("idIncidentLog = @idIncidentLog\n");
			cm.CommandText = sql.ToString();
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
					cm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key is bound on its own because it sits in the WHERE clause and not among the
			// modified fields.
			cm.Parameters.AddWithValue("@idIncidentLog", fields[IDINCIDENTLOG]);
			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if(cn.State == System.Data.ConnectionState.Closed)
			{
				cn.Open();
			}
			// When SQL output to the stream is on, the command is only recorded and never run, so
			// the zero-rows check does not apply.
			if(Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(cm);
			}
			else
			{
				// Zero affected rows means no row with this key exists any more, which is reported
				// as an error rather than ignored.
				if(cm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// <para>Method to delete the current table record within the database</para>
		/// <para>Throws an EvolutionDatabaseException if the expected record is not found or a problem arises with the database connection.</para>
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentLog");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand(string.Empty, cn);

			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_rtblIncidentLog] where ");
			bool preFirst = true;
			// The WHERE clause matches on every read-only field, joined with "and"; with only the
			// key in that set it deletes by key.
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if(preFirst == false)
				{
					sql.Append("\n\t and ");
				}
				sql.Append((fieldName + " = @" + fieldName + "\n"));
				preFirst = false;
			}
			cm.CommandText = sql.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				cm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if(cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(cn.State == System.Data.ConnectionState.Closed)
			{
				cn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(cm);
			}
			else
			{
				if(cm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		/// <summary>
		/// Method to delete a _rtblIncidentLog record from the database based on it's Primary Key.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idIncidentLog)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentLog");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand(string.Empty, cn);
			// Deletes by key alone without loading the record first; a missing row still raises
			// the zero-rows error below.
			cm.CommandText = "delete from [_rtblIncidentLog] " + "\r\n"
				+ "				where idIncidentLog = @idIncidentLog ";
			cm.Parameters.AddWithValue("@idIncidentLog", idIncidentLog);
			if(cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(cn.State == System.Data.ConnectionState.Closed)
			{
				cn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cm.Transaction = DatabaseContext.DBTransaction;
			}
			cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(cm);
			}
			else
			{
				if(cm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		#region Data Access Properties
		/// <summary>
		/// '_rtblIncidentLog.idIncidentLog' field container of type 'int'.
		/// </summary>
		public int idIncidentLog
		{
			get
			{
				return (int)readOnlyFields[IDINCIDENTLOG];
			}
			set
			{
				readOnlyFields[IDINCIDENTLOG] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.iIncidentID' field container of type 'int'.
		/// </summary>
		public int iIncidentID
		{
			get
			{
				return (int)fields[IINCIDENTID];
			}
			set
			{
				fields[IINCIDENTID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.dActionDate' field container of type 'DateTime'.
		/// </summary>
		public DateTime dActionDate
		{
			get
			{
				// A NULL read from the database is handed back as Defaults.NullDate, so callers
				// never see DBNull.
				if(fields[DACTIONDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[DACTIONDATE];
				}
			}
			set
			{
				fields[DACTIONDATE] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.iIncidentActionID' field container of type 'int'.
		/// </summary>
		public int iIncidentActionID
		{
			get
			{
				return (int)fields[IINCIDENTACTIONID];
			}
			set
			{
				fields[IINCIDENTACTIONID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.cResolution' field container of type 'string'.
		/// </summary>
		public string cResolution
		{
			get
			{
				return (string)fields[CRESOLUTION];
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 2147483647)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cResolution' in table '_rtblIncidentLog' accepts a maximum character length of 2147483647.");
				}
				fields[CRESOLUTION] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.iAgentID' field container of type 'int'.
		/// </summary>
		public int iAgentID
		{
			get
			{
				return (int)fields[IAGENTID];
			}
			set
			{
				fields[IAGENTID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.bProxy' field container of type 'bool'.
		/// </summary>
		public bool bProxy
		{
			get
			{
				return (bool)fields[BPROXY];
			}
			set
			{
				fields[BPROXY] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.iNewAgentID' field container of type 'int'.
		/// </summary>
		public int iNewAgentID
		{
			get
			{
				return (int)fields[INEWAGENTID];
			}
			set
			{
				fields[INEWAGENTID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.cSourceContent' field container of type 'string'.
		/// </summary>
		public string cSourceContent
		{
			get
			{
				return (string)fields[CSOURCECONTENT];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 2147483647)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSourceContent' in table '_rtblIncidentLog' accepts a maximum character length of 2147483647.");
				}
				fields[CSOURCECONTENT] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.cSourceID' field container of type 'string'.
		/// </summary>
		public string cSourceID
		{
			get
			{
				return (string)fields[CSOURCEID];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 128)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSourceID' in table '_rtblIncidentLog' accepts a maximum character length of 128.");
				}
				fields[CSOURCEID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog.iRejectReasonID' field container of type 'int'.
		/// </summary>
		public int iRejectReasonID
		{
			get
			{
				return (int)fields[IREJECTREASONID];
			}
			set
			{
				fields[IREJECTREASONID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_iBranchID' field container of type 'int'.
		/// </summary>
		public int _rtblIncidentLog_iBranchID
		{
			get
			{
				return (int)fields[_RTBLINCIDENTLOG_IBRANCHID];
			}
			set
			{
				fields[_RTBLINCIDENTLOG_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_dCreatedDate' field container of type 'DateTime'.
		/// </summary>
		public DateTime _rtblIncidentLog_dCreatedDate
		{
			// The created and modified fields have getters only; they are filled when the record
			// is read and are not set through this class.
			get
			{
				if(fields[_RTBLINCIDENTLOG_DCREATEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[_RTBLINCIDENTLOG_DCREATEDDATE];
				}
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_dModifiedDate' field container of type 'DateTime'.
		/// </summary>
		public DateTime _rtblIncidentLog_dModifiedDate
		{
			get
			{
				if(fields[_RTBLINCIDENTLOG_DMODIFIEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[_RTBLINCIDENTLOG_DMODIFIEDDATE];
				}
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_iCreatedBranchID' field container of type 'int'.
		/// </summary>
		public int _rtblIncidentLog_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RTBLINCIDENTLOG_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_iModifiedBranchID' field container of type 'int'.
		/// </summary>
		public int _rtblIncidentLog_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLINCIDENTLOG_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_iCreatedAgentID' field container of type 'int'.
		/// </summary>
		public int _rtblIncidentLog_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLINCIDENTLOG_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// '_rtblIncidentLog._rtblIncidentLog_iModifiedAgentID' field container of type 'int'.
		/// </summary>
		public int _rtblIncidentLog_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLINCIDENTLOG_IMODIFIEDAGENTID];
			}
		}
		#endregion

		#region Clone
		/// <summary>
		/// Copy constructor: provides a deep copy mechanism for the code generator.
		///	<returns>A deep copy of this instance.</returns>
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone shares the field manager with the original, so the copy is given its
			// own clone of it and then mapped to it; without this an edit to the copy would change
			// the original.
			DBIncidentLog c = this.MemberwiseClone() as DBIncidentLog;
			c.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			c.mapFieldManager();
			return c;
		}
		#endregion
	}
}
//end of namespace
