using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// Wrapper for one row of _rtblIncidentStatus. Field values live in the field manager
    /// collections of the base class, and every command runs on the shared connection and joins the
    /// shared transaction when one is set.
    /// </summary>
    internal class DBIncidentStatus : RecordWrapperBase, ICacheable
    {
		#region Table and Field Constant definitions
		public const string TABLENAME = "_rtblIncidentStatus"; ///< The table name constant.
		public const string IDINCIDENTSTATUS = "idIncidentStatus"; ///< The constant for the 'idIncidentStatus' field.
		public const string CDESCRIPTION = "cDescription"; ///< The constant for the 'cDescription' field.
		public const string _RTBLINCIDENTSTATUS_IBRANCHID = "_rtblIncidentStatus_iBranchID"; ///< The constant for the '_rtblIncidentStatus_iBranchID' field.
		public const string _RTBLINCIDENTSTATUS_DCREATEDDATE = "_rtblIncidentStatus_dCreatedDate"; ///< The constant for the '_rtblIncidentStatus_dCreatedDate' field.
		public const string _RTBLINCIDENTSTATUS_DMODIFIEDDATE = "_rtblIncidentStatus_dModifiedDate"; ///< The constant for the '_rtblIncidentStatus_dModifiedDate' field.
		public const string _RTBLINCIDENTSTATUS_ICREATEDBRANCHID = "_rtblIncidentStatus_iCreatedBranchID"; ///< The constant for the '_rtblIncidentStatus_iCreatedBranchID' field.
		public const string _RTBLINCIDENTSTATUS_IMODIFIEDBRANCHID = "_rtblIncidentStatus_iModifiedBranchID"; ///< The constant for the '_rtblIncidentStatus_iModifiedBranchID' field.
		public const string _RTBLINCIDENTSTATUS_ICREATEDAGENTID = "_rtblIncidentStatus_iCreatedAgentID"; ///< The constant for the '_rtblIncidentStatus_iCreatedAgentID' field.
		public const string _RTBLINCIDENTSTATUS_IMODIFIEDAGENTID = "_rtblIncidentStatus_iModifiedAgentID"; ///< The constant for the '_rtblIncidentStatus_iModifiedAgentID' field.
		#endregion Table and Field Constant definitions	
		
		/// <summary>
		/// <para> This constructor is for creating a new database record.</para>
		/// <para> Use this constructor in preference to <see cref="DBIncidentStatus.GetRecord">GetRecord (int)</see>
		/// if creating a new record as no attempt is made
        /// to read data from the database file. This results in faster instantiation.</para>
		/// </summary>
		public DBIncidentStatus() : base()
		{
			// A new record starts with defaults only: 0 for ints, an empty description and
			// Defaults.NullDate for dates. Nothing is read from the database here.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentStatus");
			
			// setup the fields
			fieldManager.Declare(IDINCIDENTSTATUS, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_IMODIFIEDAGENTID, 0);

            // The key is declared a second time with the extra flag set. This call comes after the
            // full list of declarations.
            fieldManager.Declare(IDINCIDENTSTATUS, 0, true);

			// The base class works from these two names, the table to query and the field holding
			// the branch id.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLINCIDENTSTATUS_IBRANCHID;
		}
	
		/// <example>
		/// <code>
		///		DBIncidentStatus rec = DBIncidentStatus.GetRecord(2);
		/// </code>
		/// </example>
		/// <summary>
        /// This overloaded static function returns a new database record based on a primary key. The record is fully loaded on creation and is connected to the database.
        /// Therfore any changes to the object are written directly to the database when you
        /// call the <code>Update</code> method.
		/// </summary>
		/// <param name="idIncidentStatus">The sql datatype is <c>Int</c> and cannot be <c>NULL</c>.
		/// <para>The field cannot hold <c>NULL</c> values. The range of valid values is <c>1 - 2147483647</c>.</para>
		/// <para>This field is the <b>primary key</b> of the table.</para></param>
		/// <returns>The <c>DBIncidentStatus</c> record based on the criteria passed in.</returns>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the record cannot be read.</exception>
		public static DBIncidentStatus GetRecord(int idIncidentStatus)
		{					
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentStatus from PK");

			// Zero is the default key of a new, unsaved record, so it is rejected early with a
			// clear message. Other values go straight to the query and fail there if no row
			// exists.
			if(idIncidentStatus == 0)
			{		
				throw new EvolutionDatabaseException("Cannot instantiate IncidentStatus with idIncidentStatus == 0");
			}

			DBIncidentStatus tmp = new DBIncidentStatus();
			tmp.Get(idIncidentStatus);

			return tmp;
		}
		
		/// <example>
		/// <code>
		///		DBIncidentStatus rec = new DBIncidentStatus();
		///		rec.Get(2);
		/// </code>
		/// </example>
		/// <summary>
        /// This overloaded method loads the database record based on a primary key. It will overwrite the fields and class members originally loaded.
		/// </summary>
		/// <param name="idIncidentStatus">The sql datatype is <c>Int</c> and cannot be <c>NULL</c>.
		/// <para>The field cannot hold <c>NULL</c> values. The range of valid values is <c>1 - 2147483647</c>.</para>
		/// <para>This field is the <b>primary key</b> of the table.</para></param>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the record cannot be read.</exception>
		public override void Get(int idIncidentStatus)
		{
			string criteria = null;

			// Fetch by Primary Key
			criteria = string.Format(@"
				idIncidentStatus = {0} 
			", idIncidentStatus);

			Get(criteria);
		}
		
		/// <example>
		/// <code>
		///		DBIncidentStatus rec = new DBIncidentStatus();
		///		rec.Get(WhereClause.Equals(DBIncidentStatus.IDINCIDENTSTATUS, 2));
		/// </code>
		/// </example>
		/// <summary>
        /// This overloaded method loads the database record based on a <code>WhereClause</code> or a sql WHERE statement.
		/// </summary>
		/// <param name="criteria">A WhereClause or a sql WHERE statement to uniquely select a single record fetch.</param>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the record cannot be read.</exception>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentStatus");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblIncidentStatus] where ", conn);
		    cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The check comes before the command runs, because the base text ends in "where " and
			// would be invalid SQL without criteria.
			if(string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblIncidentStatus record without criteria");
			}
			
			cmd.CommandText += criteria;
			
			// Check Database status
            // Open a new/closed database connection if we can.
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_rtblIncidentStatus) cannot be retrieved: database connection has not been initialised.");
            }
            else if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            
			// SingleRow tells the provider only one row is wanted, which matches the "top 1" in
			// the query.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing, so the shared connection is not left with an
			// open reader that would block later commands.
			if(reader.HasRows == false)
			{
				reader.Close();
				throw new EvolutionDatabaseException("IncidentStatus record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read must come before readFields, which takes its values from the current row.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		
		/// <example>
		/// <code>
		///		int id = DBIncidentStatus.GetID("cDescription like 'good%'");
		/// </code>
		/// </example>
		/// <summary>
		/// Returns the 'idIncidentStatus' key of the first record matching the criteria, or -1 if none is found.
		/// </summary>
		/// <param name="criteria">A WhereClause or a sql WHERE statement to uniquely select a single record 'IncidentStatus' id.</param>
		/// <returns>The 'IncidentStatus' key of the matching record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty,criteria,string.Empty);
		}
		
		/// <example>
		/// <code>
		///		int id = DBIncidentStatus.GetID("join _rtblIncidents on core.idIncidentStatus = _rtblIncidents.iIncidentStatusID","core.cDescription like 'good%'", string.Empty);
		/// </code>
		/// </example>
		/// <summary>
		/// Returns the 'idIncidentStatus' key of the first record matching the filters, or -1 if none is found.
		/// </summary>
		/// <param name="joins">A valid sql string containing a sequence of joined tables.</param>
		/// <param name="filters">A valid sql WHERE statement determining which 'IncidentStatus' id's to select.</param>
		/// <param name="order">A valid sql ORDER BY statement.</param>
		/// <returns>The idIncidentStatus key of the matching record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentStatus");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The alias "core" is what the joins, filters and order text must use to refer to this
			// table. An empty filters or order string leaves out the WHERE or ORDER BY clause. A
			// null one throws on .Length, so callers pass string.Empty instead.
			SqlCommand cmd = new SqlCommand("select top 1 idIncidentStatus from [_rtblIncidentStatus] core " + joins 
				+ ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
		    cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
			// Check Database status
            // Open a new/closed database connection if we can.
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            
			object tmpPk = null;
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            
			tmpPk = cmd.ExecuteScalar();

            if (tmpPk == null)
            {
                return -1;
            }
            // ExecuteScalar returns null only when no row matches, which is reported as -1. The
            // unboxing cast requires the selected column to come back as an int.
            return (int)tmpPk;
		}
		
		/// <summary>
		/// Returns a table of the '_rtblIncidentStatus' records matching the joins and filters.
		/// </summary>
		/// <param name="joins">A valid sql string containing a sequence of joined tables.</param>
		/// <param name="filters">A valid sql WHERE statement determining which records to select.</param>
		/// <returns>A <c>DataTable</c> holding the selected records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Returns a table of the '_rtblIncidentStatus' records matching the joins and filters, in the given order.
		/// </summary>
		/// <param name="joins">A valid sql string containing a sequence of joined tables.</param>
		/// <param name="filters">A valid sql WHERE statement determining which records to select.</param>
		/// <param name="order">A valid sql ORDER BY statement.</param>
		/// <returns>A <c>DataTable</c> holding the selected records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentStatus");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The query is built the same way as in GetID, with the "core" alias, and filters and
			// order must be non-null. Without a filter every row is returned.
			SqlCommand cmd = new SqlCommand("select * from [_rtblIncidentStatus] core " + joins 
				+ ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
		    cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter daTemp = new SqlDataAdapter();
			DataTable dtTemp = new DataTable();

			daTemp.SelectCommand = cmd;

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so no explicit open is needed here.
			daTemp.Fill(dtTemp);
			
			return dtTemp;
		}
		
		/// <example>
		/// <code>
		///		DBIncidentStatus rec = new DBIncidentStatus();
		///		rec.cDescription = "Open";
		///		rec.Insert();
		/// </code>
		/// </example>
		/// <summary>
        /// This insert method provides an Evolution friendly Insert statement and is a worthy
        /// replacement for Adapters and 'DataCommands'. Just create a new blank record, populate
        /// the fields with data and call Insert.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the insert cannot take place.</exception>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentStatus");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder sql = new StringBuilder();

			sql.Append("insert into [_rtblIncidentStatus] (\n");
			bool first = true;

			// The column list and the @parameter list (line 325) are built from the same
			// writableFields sequence. Both loops must keep the same order and the same
			// leading-space/comma pattern, or columns and values would be paired wrongly.
			foreach(string field in writableFields.FieldNames)
			{
				if(first)
				{
				    sql.Append("	 ");
                }
                else
                {
                    sql.Append("	,");
                }

				sql.Append(field + "\n");
				first = false;
			}

			sql.Append(")\nvalues (\n");

			first = true;

			foreach(string field in writableFields.FieldNames)
			{
				if(first)
				{
				    sql.Append("	 ");
                }
                else
                {
                    sql.Append("	,");
                }
				sql.Append("@"+field+"\n");
				first = false;
			}

            // The identity select runs in the same batch as the insert, so ExecuteScalar returns
            // the new key. SCOPE_IDENTITY is limited to the current scope, so an identity
            // generated by a trigger on the table is not returned here.
            sql.Append(")\nselect scope_identity() ");
			
            cmd.CommandText = sql.ToString();

			// Parameters are added in the same writableFields order used for the column list and
			// the values list. Every column gets a matching @name parameter.
			foreach(string field in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so the column is
				// stored as NULL rather than as that sentinel date. The getters below turn DBNull
				// back into NullDate.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) {
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                }
                else {
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
                }
			}

			// Check Database status
            // Open a new/closed database connection if we can.
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_rtblIncidentStatus) cannot be inserted: database connection has not been initialised.");
            }
            else if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // SCOPE_IDENTITY() comes back as a SQL numeric value, which arrives as a decimal, so
            // Convert.ToInt32 is used rather than an (int) cast. A direct unboxing cast of a boxed
            // decimal would throw. The new key is written to rawFields so this object refers to
            // the row just inserted.
            rawFields[IDINCIDENTSTATUS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <example>
		/// <code>
		///		DBIncidentStatus rec = DBIncidentStatus.GetRecord(2);
		///		rec.cDescription = "some changes";
		///		rec.Update();
		/// </code>
		/// </example>
		/// <summary> 
        /// This update method provides an Evolution friendly Update statement and is a worthy
        /// replacement for Adapters and 'DataCommands'. Just call Get or create a new blank record, populate
        /// the fields with data and call Update.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the update cannot take place.</exception>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentStatus");
			
			// no point doing anything if there are no changes made
			if(modifiedFields.Count == 0) {
				return;
			}

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder sql = new StringBuilder();
			
			sql.Append("update [_rtblIncidentStatus] set\n");
			bool first = true;

			foreach(string field in modifiedFields.FieldNames)
			{
				if(first)
				{
				    sql.Append("	 ");
                }
                else
                {
                    sql.Append("	,");
                }

				sql.Append(field + " = @" + field + "\n");
				first = false;
			}

			// The row is found by its primary key only, so only the modified columns change in
			// that row.
			sql.Append("where "); 
				sql.Append("idIncidentStatus = @idIncidentStatus\n"); 

			cmd.CommandText = sql.ToString();

			foreach(string field in modifiedFields.FieldNames)
			{
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) {
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                }
                else {
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
                }
			}

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            // The key parameter is added after the modified-field parameters. Its value comes from
            // the current field value of the key.
            cmd.Parameters.AddWithValue("@idIncidentStatus", fields[IDINCIDENTSTATUS]);

			// Check Database status
            // Open a new/closed database connection if we can.
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            else if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }

            // When SQL output to a stream is on, the command is handed to the stream and not
            // executed, so the zero-rows check is skipped. When it runs and affects no rows, the
            // row is treated as gone and an exception is thrown.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		/// <example>
		/// <code>
		///		DBIncidentStatus rec = DBIncidentStatus.GetRecord(2);
		///		rec.Delete();
		/// </code>
		/// </example>
		/// <summary>
        /// This delete method provides an Evolution friendly Delete statement and is a worthy
        /// replacement for Adapters and 'DataCommands'. Just call Get or create a new blank record and
        /// call Delete.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the delete cannot take place.</exception>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentStatus");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_rtblIncidentStatus] where ");

			bool first = true;
			// The WHERE clause requires every read-only field to equal its current value, joined
			// by "and". Each field gets a matching parameter added in the loop below.
			foreach(string field in readOnlyFields.FieldNames) {
				if(!first) {
					sql.Append("\n	 and ");
				}
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}

			cmd.CommandText = sql.ToString();

			foreach(string field in readOnlyFields.FieldNames) {
                cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// Check Database status
            // Open a new/closed database connection if we can.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
            else if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The same stream-or-execute rule applies as in Update: zero affected rows throws only
            // when the command is actually run.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
	
		/// <example>
		/// <code>
		///		DBIncidentStatus.Delete(2);
		/// </code>
		/// </example>
		/// <summary>
        /// This delete method provides an Evolution friendly Delete statement and is a worthy
        /// replacement for Adapters and 'DataCommands'. Just call Delete and pass in the unique
        /// key for the record.
		/// </summary>
		/// <param name="idIncidentStatus">The sql datatype is <c>Int</c> and cannot be <c>NULL</c>.
		/// <para>The field cannot hold <c>NULL</c> values. The range of valid values is <c>1 - 2147483647</c>.</para>
		/// <para>This field is the <b>primary key</b> of the table.</para></param>
		/// <exception cref="EvolutionDatabaseException">An Evolution exception is thrown if the delete cannot take place.</exception>
		[DebuggerStepThrough]
		public static void Delete(int idIncidentStatus)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentStatus");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			cmd.CommandText = @"delete from [_rtblIncidentStatus] 
				where idIncidentStatus = @idIncidentStatus ";

			// The key is passed as a parameter, and a key with no row ends in the "No records
			// affected" exception below.
			cmd.Parameters.AddWithValue("@idIncidentStatus", idIncidentStatus); // arguments

			// Check Database status
            // Open a new/closed database connection if we can.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			else if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }

            // enlist transaction if not null
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
		
        public int idIncidentStatus
        {
            get
            {
                return (System.Int32)(readOnlyFields[IDINCIDENTSTATUS]);
            }
            set
            {
                readOnlyFields[IDINCIDENTSTATUS] = value;
            }
        }
        public string cDescription
        {
            get
            {
                return (System.String)(fields[CDESCRIPTION]);
            }
            set
            {
                // Null is stored as an empty string, so the getter never returns null for this
                // field.
                if (value == null) {
                    fields[CDESCRIPTION] = string.Empty;
                    return;
                }
                else
                if (value.Length > 32)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentStatus' accepts a maximum character length of 32.");
                }
                fields[CDESCRIPTION] = value;
            }
        }
        public int _rtblIncidentStatus_iBranchID
        {
            get
            {
                return (System.Int32)(fields[_RTBLINCIDENTSTATUS_IBRANCHID]);
            }
            set
            {
                fields[_RTBLINCIDENTSTATUS_IBRANCHID] = value;
            }
        }
        /// <summary>
        /// The audit dates and the created/modified branch and agent ids have getters only. Their
        /// values come from reads, not from this class.
        /// </summary>
        public System.DateTime _rtblIncidentStatus_dCreatedDate
        {
            get
            {
                // A NULL date read from the database is returned as Defaults.NullDate, the same
                // sentinel the constructor uses. Callers can compare against one value whatever
                // the source.
                if (fields[_RTBLINCIDENTSTATUS_DCREATEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
                }
                return (System.DateTime)(fields[_RTBLINCIDENTSTATUS_DCREATEDDATE]);
            }
        }
        public System.DateTime _rtblIncidentStatus_dModifiedDate
        {
            get
            {
                if (fields[_RTBLINCIDENTSTATUS_DMODIFIEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
                }
                return (System.DateTime)(fields[_RTBLINCIDENTSTATUS_DMODIFIEDDATE]);
            }
        }
        public int _rtblIncidentStatus_iCreatedBranchID
        {
            get
            {
                return (System.Int32)(fields[_RTBLINCIDENTSTATUS_ICREATEDBRANCHID]);
            }
        }
        public int _rtblIncidentStatus_iModifiedBranchID
        {
            get
            {
                return (System.Int32)(fields[_RTBLINCIDENTSTATUS_IMODIFIEDBRANCHID]);
            }
        }
        public int _rtblIncidentStatus_iCreatedAgentID
        {
            get
            {
                return (System.Int32)(fields[_RTBLINCIDENTSTATUS_ICREATEDAGENTID]);
            }
        }
        public int _rtblIncidentStatus_iModifiedAgentID
        {
            get
            {
                return (System.Int32)(fields[_RTBLINCIDENTSTATUS_IMODIFIEDAGENTID]);
            }
        }
				
		/// <summary>
        /// This method can be used to create a copy of the <c>DBIncidentStatus</c> object
        /// without a connection to the database. Insert and Update operations will not be possible.
        /// This method does create shallow copies of datetime, byte[] and embdedded files fields.
		/// </summary> 
		/// <returns>An independent copy of the <c>DBIncidentStatus</c> record cast as an object.</returns>
        /// <remarks>If you alter the fieldManager after the clone has been called you will break the
        /// object. Be sure to alter the fieldManager BEFORE you call clone.</remarks>
		public override object Clone()
		{
            // MemberwiseClone alone would share the field manager with the original. It is cloned
            // and then remapped, so the copy's field collections point at its own manager and not
            // at the source's.
            DBIncidentStatus rec = this.MemberwiseClone() as DBIncidentStatus;
            rec.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            rec.mapFieldManager();
            return rec;
		}
    }
}
