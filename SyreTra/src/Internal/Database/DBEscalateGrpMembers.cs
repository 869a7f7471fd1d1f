/*
 * Maps rows of the _rtblEscalateGrpMembers table to one record object whose column values live in
 * field collections inherited from RecordWrapperBase. The constructor declares every column with a
 * default value and names the table and branch column; GetRecord or Get then loads one row through
 * readFields, the properties expose the loaded values, and Insert, Update or Delete write them
 * back as parameterised SQL. Static GetID, List and Delete(int) query or delete rows without
 * needing a loaded instance. Commands run on the shared connection, opening it when it is closed
 * and joining DatabaseContext.DBTransaction when one is set. When Defaults.OutputSqlToStream is
 * set, Update and both Delete methods pass their command to Defaults.AddCommandToStream instead of
 * executing it.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;

    /// <summary>
    /// Typed wrapper for one escalation group member row; the field name constants double as SQL
    /// column and parameter names, so each must match the table column exactly.
    /// </summary>
    internal class DBEscalateGrpMembers : RecordWrapperBase, ICacheable
    {
        /// <summary>
        /// Used both as tableName for the base class and, in bracketed form, in the literal SQL of
        /// every query below.
        /// </summary>
        public const string TABLENAME = "_rtblEscalateGrpMembers";
        /// <summary>
        /// Column names are also the keys of the field collections and, with an @ prefix, the SQL
        /// parameter names built in Insert, Update and Delete.
        /// </summary>
        public const string IDESCALATEGRPMEMBERS = "idEscalateGrpMembers";
        public const string IESCALATEGRPID = "iEscalateGrpID";
        public const string IAGENTGROUPID = "iAgentGroupID";
        public const string ISEQUENCE = "iSequence";
        public const string IESCALATEMINS = "iEscalateMins";
        public const string _RTBLESCALATEGRPMEMBERS_IBRANCHID = "_rtblEscalateGrpMembers_iBranchID";
        public const string _RTBLESCALATEGRPMEMBERS_DCREATEDDATE = "_rtblEscalateGrpMembers_dCreatedDate";
        public const string _RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE = "_rtblEscalateGrpMembers_dModifiedDate";
        public const string _RTBLESCALATEGRPMEMBERS_ICREATEDBRANCHID = "_rtblEscalateGrpMembers_iCreatedBranchID";
        public const string _RTBLESCALATEGRPMEMBERS_IMODIFIEDBRANCHID = "_rtblEscalateGrpMembers_iModifiedBranchID";
        public const string _RTBLESCALATEGRPMEMBERS_ICREATEDAGENTID = "_rtblEscalateGrpMembers_iCreatedAgentID";
        public const string _RTBLESCALATEGRPMEMBERS_IMODIFIEDAGENTID = "_rtblEscalateGrpMembers_iModifiedAgentID";

        /// <summary>
        /// Every column is declared before use, because the property getters cast the stored value
        /// straight to int or DateTime and need a value of the right type to be present.
        /// </summary>
        public DBEscalateGrpMembers()
            : base()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EscalateGrpMembers");
            fieldManager.Declare(IDESCALATEGRPMEMBERS, 0);
            fieldManager.Declare(IESCALATEGRPID, 0);
            fieldManager.Declare(IAGENTGROUPID, 0);
            fieldManager.Declare(ISEQUENCE, 0);
            fieldManager.Declare(IESCALATEMINS, 0);
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_IBRANCHID, 0);
            // Dates start at Defaults.NullDate rather than DateTime.MinValue or null; Insert and
            // Update convert exactly this value to DBNull when writing.
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_IMODIFIEDAGENTID, 0);
            // The key is declared again with a third argument of true; the idEscalateGrpMembers
            // property reads and writes it through readOnlyFields, and the instance Delete builds
            // its where clause from readOnlyFields.
            fieldManager.Declare(IDESCALATEGRPMEMBERS, 0, true);
            tableName = TABLENAME;
            // Tells the base class which column holds the branch for this table.
            branchIDFieldName = _RTBLESCALATEGRPMEMBERS_IBRANCHID;
        }

        /// <summary>
        /// Factory that loads one row by primary key; it throws rather than returning null when the
        /// row is missing, because Get does.
        /// </summary>
        public static DBEscalateGrpMembers GetRecord(int idEscalateGrpMembers)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EscalateGrpMembers from PK");
            // Zero is the key's declared default in the constructor, so it is rejected here before
            // any query is sent.
            if (idEscalateGrpMembers == 0)
                throw new EvolutionDatabaseException("Cannot instantiate EscalateGrpMembers with idEscalateGrpMembers == 0");
            DBEscalateGrpMembers rec = new DBEscalateGrpMembers();
            rec.Get(idEscalateGrpMembers);
            return rec;
        }

        /// <summary>
        /// Turns the key into a where-clause fragment and delegates to Get(string); for id 42 the
        /// final SQL is the select prefix followed by whitespace, "idEscalateGrpMembers = 42" and
        /// more whitespace.
        /// </summary>
        public override void Get(int idEscalateGrpMembers)
        {
            string criteria = null;
            // The surrounding line breaks and tabs are harmless in SQL; the not-found message in
            // Get(string) trims them away.
            criteria = string
            	.Format("\r\n				idEscalateGrpMembers = {0} \r\n			"
            		, idEscalateGrpMembers);
            Get(criteria);
        }

        /// <summary>
        /// Loads the first row matching a raw where-clause fragment into this instance; the
        /// fragment is appended as text, so it must be valid T-SQL on its own.
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblEscalateGrpMembers");
            SqlConnection db = dbConn;
            SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblEscalateGrpMembers] where ", db);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // A null or empty fragment would leave the command ending in "where ", so it is
            // rejected before anything is sent.
            if (String.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _rtblEscalateGrpMembers record without criteria");
            cmd.CommandText += criteria;
            if (db == null)
                throw new EvolutionDatabaseException("Record (_rtblEscalateGrpMembers) cannot be retrieved: database connection has not been initialised.");
            // The connection is opened here when closed and is left open afterwards; only the
            // reader is closed.
            if (db.State == ConnectionState.Closed) db.Open();
            // Commands on a connection with an open transaction must carry it, so each method
            // attaches DatabaseContext.DBTransaction when present.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            // SingleRow lets the provider stop after the first row, matching the "top 1" in the
            // SQL.
            SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

            //No rows returned
            if (!dr.HasRows)
            {
                // The reader is closed before throwing so the connection is free for later
                // commands.
                dr.Close();
                throw new EvolutionDatabaseException("EscalateGrpMembers record with '{0}' was not found."
                	, criteria.Trim());
            }
            // The finally block closes the reader even if readFields throws while converting a
            // column.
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
        /// Shortcut for GetID with a filter only, no joins and no ordering.
        /// </summary>
        [DebuggerStepThrough()]
        public static int GetID(string criteria)
        {
            return GetID(String.Empty, criteria, String.Empty);
        }

        [DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblEscalateGrpMembers");
            SqlConnection db = dbConn;
            SqlCommand cmd = new SqlCommand(
                "select top 1 idEscalateGrpMembers from [_rtblEscalateGrpMembers] core "
                + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty)
                , db);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (db == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            Object o = null;
            if (db.State == ConnectionState.Closed) db.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            o = cmd.ExecuteScalar();
            // ExecuteScalar returns null when the query yields no rows, which is mapped to -1
            // here.
            if (o == null)
            {
                return -1;
            }
            else
            {
                return (int)o;
            }
        }

        #region List methods

        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, String.Empty);
        }

        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblEscalateGrpMembers");
            SqlConnection db = dbConn;
            SqlCommand cmd = new SqlCommand(
                "select * from [_rtblEscalateGrpMembers] core "
                + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty)
                , db);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // No explicit Open or null check here: SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again when it is done.
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            da.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            da.Fill(dt);

            return dt;
        }

        #endregion

        #region Database methods

        [DebuggerStepThrough()]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblEscalateGrpMembers");
            SqlConnection db = dbConn;
            SqlCommand cmd = new SqlCommand("", db);

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("insert into [_rtblEscalateGrpMembers] (\n");
            bool first = true;
            // The column list and the values list are built by two loops over the same FieldNames,
            // so column and parameter order match; with fields A and B the SQL is "insert into
            // [...] (A, B) values (@A, @B)".
            foreach (string field in writableFields.FieldNames)
            {
                if (first)
                    sbSql.Append("\t ");
                else
                    sbSql.Append("\t,");
                sbSql.Append(field + "\n");
                first = false;
            }
            sbSql.Append(")\nvalues (\n");

            first = true;
            foreach (string field in writableFields.FieldNames)
            {
                if (first)
                    sbSql.Append("\t @");
                else
                    sbSql.Append("\t,@");
                sbSql.Append(field + "\n");
                first = false;
            }
            // scope_identity() returns the identity created in this scope, which ExecuteScalar
            // picks up as the single result.
            sbSql.Append(")\nselect scope_identity() ");
            cmd.CommandText = sbSql.ToString();
            foreach (string field in writableFields.FieldNames)
            {
                // The NullDate marker is sent as DBNull so the column is stored as SQL NULL
                // instead of a sentinel date.
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            if (db == null)
                throw new EvolutionDatabaseException("Record (_rtblEscalateGrpMembers) cannot be inserted: database connection has not been initialised.");

            if (db.State == ConnectionState.Closed) db.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
            // direct cast; the value is written to rawFields for the key.
            rawFields[IDESCALATEGRPMEMBERS] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        [DebuggerStepThrough()]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblEscalateGrpMembers");
            // With nothing modified no SQL is sent and no exception is raised.
            if (modifiedFields.Count == 0) return;

            SqlConnection db = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", db);

            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("update [_rtblEscalateGrpMembers] set\n");

            #region Modified fields

            {
                bool first = true;
                foreach (string field in modifiedFields.FieldNames)
                {
                    if (first)
                        sbSql.Append("\t ");
                    else
                        sbSql.Append("\t,");
                    sbSql.Append(field + " = @" + field + "\n");
                    first = false;
                }
            }

            sbSql.Append("where ");
            sbSql.Append("idEscalateGrpMembers = @idEscalateGrpMembers\n");

            cmd.CommandText = sbSql.ToString();
            foreach (string field in modifiedFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            // The key parameter is added separately because the key is not expected among the
            // modified fields.
            cmd.Parameters.AddWithValue("@idEscalateGrpMembers", fields[IDESCALATEGRPMEMBERS]);

            #endregion

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (db == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (db.State == ConnectionState.Closed) db.Open();
            // In output-to-stream mode the command is handed over instead of executed, so the
            // zero-row check below does not run.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough()]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblEscalateGrpMembers");
            SqlConnection db = dbConn;
            SqlCommand cmd = new SqlCommand("", db);

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("delete from [_rtblEscalateGrpMembers] where ");
            bool first = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
                if (!first)
                    sbSql.Append("\n\t and ");
                sbSql.Append(field + " = @" + field + "\n");
                first = false;
            }
            cmd.CommandText = sbSql.ToString();
            foreach (string field in readOnlyFields.FieldNames)
            {
                // Parameter values are read through fields, using the same names that built the
                // where clause.
                cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            if (db == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (db.State == ConnectionState.Closed) db.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough()]
        public static void Delete(int idEscalateGrpMembers)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblEscalateGrpMembers");
            SqlConnection db = dbConn;
            SqlCommand cmd = new SqlCommand("", db);

            cmd.CommandText = @"delete from [_rtblEscalateGrpMembers] 
				where idEscalateGrpMembers = @idEscalateGrpMembers ";
            cmd.Parameters.AddWithValue("@idEscalateGrpMembers", idEscalateGrpMembers);
            if (db == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (db.State == ConnectionState.Closed) db.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The primary key, held in readOnlyFields; Insert fills it from scope_identity().
        /// </summary>
        public int idEscalateGrpMembers
        {
            get
            {
                return (int)readOnlyFields[IDESCALATEGRPMEMBERS];
            }
            set
            {
                readOnlyFields[IDESCALATEGRPMEMBERS] = value;
            }
        }

        public int iEscalateGrpID
        {
            get
            {
                return (int)fields[IESCALATEGRPID];
            }
            set
            {
                fields[IESCALATEGRPID] = value;
            }
        }

        public int iAgentGroupID
        {
            get
            {
                return (int)fields[IAGENTGROUPID];
            }
            set
            {
                fields[IAGENTGROUPID] = value;
            }
        }

        public int iSequence
        {
            get
            {
                return (int)fields[ISEQUENCE];
            }
            set
            {
                fields[ISEQUENCE] = value;
            }
        }

        public int iEscalateMins
        {
            get
            {
                return (int)fields[IESCALATEMINS];
            }
            set
            {
                fields[IESCALATEMINS] = value;
            }
        }

        public int _rtblEscalateGrpMembers_iBranchID
        {
            get
            {
                return (int)fields[_RTBLESCALATEGRPMEMBERS_IBRANCHID];
            }
            set
            {
                fields[_RTBLESCALATEGRPMEMBERS_IBRANCHID] = value;
            }
        }

        /// <summary>
        /// Audit values have getters only, so they are never set through this class's properties.
        /// </summary>
        public DateTime _rtblEscalateGrpMembers_dCreatedDate
        {
            get
            {
                // A database NULL read into the field is returned as Defaults.NullDate, so callers
                // compare against that rather than checking for DBNull.
                if (fields[_RTBLESCALATEGRPMEMBERS_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (DateTime)fields[_RTBLESCALATEGRPMEMBERS_DCREATEDDATE];
            }
        }

        public DateTime _rtblEscalateGrpMembers_dModifiedDate
        {
            get
            {
                if (fields[_RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (DateTime)fields[_RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE];
            }
        }

        public int _rtblEscalateGrpMembers_iCreatedBranchID
        {
            get
            {
                return (int)fields[_RTBLESCALATEGRPMEMBERS_ICREATEDBRANCHID];
            }
        }

        public int _rtblEscalateGrpMembers_iModifiedBranchID
        {
            get
            {
                return (int)fields[_RTBLESCALATEGRPMEMBERS_IMODIFIEDBRANCHID];
            }
        }

        public int _rtblEscalateGrpMembers_iCreatedAgentID
        {
            get
            {
                return (int)fields[_RTBLESCALATEGRPMEMBERS_ICREATEDAGENTID];
            }
        }

        public int _rtblEscalateGrpMembers_iModifiedAgentID
        {
            get
            {
                return (int)fields[_RTBLESCALATEGRPMEMBERS_IMODIFIEDAGENTID];
            }
        }

        #endregion

        public override object Clone()
        {
            DBEscalateGrpMembers o = this.MemberwiseClone() as DBEscalateGrpMembers;
            o.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // mapFieldManager runs only after the cloned manager is assigned, so it works on the
            // copy's own manager.
            o.mapFieldManager();
            return o;
        }
    }
}
