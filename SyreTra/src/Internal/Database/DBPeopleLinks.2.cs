/*
 * Wraps one row of the _rtblPeopleLinks table, which holds a people ID, a debtor ID, a module code
 * of up to two characters and audit columns, on top of the shared RecordWrapperBase field
 * collections. The constructor declares every column with a default. GetRecord and the Get
 * overloads load one row into those fields, while the static GetID and List query with
 * caller-supplied SQL fragments. Insert writes the writable fields and stores the new identity,
 * Update writes only the modified fields keyed on idPeopleLinks, and the Delete overloads remove
 * rows by key. Every command joins the DatabaseContext transaction when one is set, and all but
 * List check the connection and open it if it is closed.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;
    
    
    /// <summary>
    /// Each instance keeps one row's values in the base class field collections, and the properties
    /// below read and write them through the column-name constants, casting each value to its
    /// column type.
    /// </summary>
    internal class DBPeopleLinks : SyreTra.Internal.Database.RecordWrapperBase, SyreTra.Internal.Database.ICacheable
    {
        
        /// <summary>Defines the table name for the table ['_rtblPeopleLinks'].</summary> 
        public const string TABLENAME = "_rtblPeopleLinks";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . 'idPeopleLinks']</summary>
        public const string IDPEOPLELINKS = "idPeopleLinks";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . 'iPeopleID']</summary>
        public const string IPEOPLEID = "iPeopleID";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . 'iDebtorID']</summary>
        public const string IDEBTORID = "iDebtorID";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . 'cModule']</summary>
        public const string CMODULE = "cModule";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iBranchID']</summary>
        public const string _RTBLPEOPLELINKS_IBRANCHID = "_rtblPeopleLinks_iBranchID";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_dCreatedDate']</summary>
        public const string _RTBLPEOPLELINKS_DCREATEDDATE = "_rtblPeopleLinks_dCreatedDate";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_dModifiedDate']</summary>
        public const string _RTBLPEOPLELINKS_DMODIFIEDDATE = "_rtblPeopleLinks_dModifiedDate";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iCreatedBranchID']</summary>
        public const string _RTBLPEOPLELINKS_ICREATEDBRANCHID = "_rtblPeopleLinks_iCreatedBranchID";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iModifiedBranchID']</summary>
        public const string _RTBLPEOPLELINKS_IMODIFIEDBRANCHID = "_rtblPeopleLinks_iModifiedBranchID";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iCreatedAgentID']</summary>
        public const string _RTBLPEOPLELINKS_ICREATEDAGENTID = "_rtblPeopleLinks_iCreatedAgentID";
        /// <summary>Defines the column name for the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iModifiedAgentID']</summary>
        public const string _RTBLPEOPLELINKS_IMODIFIEDAGENTID = "_rtblPeopleLinks_iModifiedAgentID";
        
        /// <summary>
        /// Declares every column with a default value: 0 for the integer columns, an empty string
        /// for cModule, and Defaults.NullDate for the two dates. The audit columns are declared
        /// here even though their properties have only getters.
        /// </summary>
        public DBPeopleLinks()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Creating PeopleLinks");
            // declared fields
            fieldManager.Declare(IDPEOPLELINKS, 0);
            fieldManager.Declare(IPEOPLEID, 0);
            fieldManager.Declare(IDEBTORID, 0);
            fieldManager.Declare(CMODULE, string.Empty);
            // auditing fields
            fieldManager.Declare(_RTBLPEOPLELINKS_IBRANCHID, 0);
            fieldManager.Declare(_RTBLPEOPLELINKS_DCREATEDDATE, SyreTra.Internal.Database.Defaults.NullDate);
            fieldManager.Declare(_RTBLPEOPLELINKS_DMODIFIEDDATE, SyreTra.Internal.Database.Defaults.NullDate);
            fieldManager.Declare(_RTBLPEOPLELINKS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLPEOPLELINKS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLPEOPLELINKS_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLPEOPLELINKS_IMODIFIEDAGENTID, 0);
            // define readonly fields
            fieldManager.Declare(IDPEOPLELINKS, 0, true);
            // The base class receives the table name and the branch column name,
            // _rtblPeopleLinks_iBranchID.
            this.tableName = TABLENAME;
            this.branchIDFieldName = _RTBLPEOPLELINKS_IBRANCHID;
        }
        
        /// <summary>
        /// A key of 0, which is also the constructor's default for the key, is rejected before any
        /// database work. Any other value, negative ones included, goes to Get(int), which throws
        /// if no row matches.
        /// </summary>
        public static SyreTra.Internal.Database.DBPeopleLinks GetRecord(int idPeopleLinks)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Creating PeopleLinks from PK");
            if ((idPeopleLinks == 0))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Cannot instantiate PeopleLinks with idPeopleLinks == 0");
            }
            SyreTra.Internal.Database.DBPeopleLinks instance = new SyreTra.Internal.Database.DBPeopleLinks();
            instance.Get(idPeopleLinks);
            return instance;
        }
        
        public override void Get(int idPeopleLinks)
        {
            string criteria = null;
            // For key 42 the criteria text is "\r\n\t\t\t\tidPeopleLinks = 42 \r\n\t\t\t". The
            // surrounding whitespace does nothing in SQL and is trimmed off in Get(string)'s
            // not-found message. The key is an int, so it is formatted straight into the text.
            criteria = string.Format("\r\n\t\t\t\tidPeopleLinks = {0} \r\n\t\t\t", idPeopleLinks);
            this.Get(criteria);
        }
        
        /// <summary>
        /// Loads the first row matching a raw SQL condition into this instance. The criteria is
        /// appended as it is after "where ", so it must be a complete boolean expression over
        /// _rtblPeopleLinks columns, with no leading "where".
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Getting _rtblPeopleLinks");
            SqlConnection conn = SyreTra.Internal.Database.RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand("select top 1 * from [_rtblPeopleLinks] where ", conn);
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            // This check runs after the command is built but before anything is sent. Null or
            // empty criteria would otherwise leave the text ending in a bare "where".
            if (String.IsNullOrEmpty(criteria))
            {
                throw new SyreTra.Internal.Database.EvolutionException("Cannot retrieve _rtblPeopleLinks record without criteria");
            }
            command.CommandText = (command.CommandText + criteria);
            // handle a closed connection
            if ((conn == null))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Record (_rtblPeopleLinks) cannot be retrieved: database connection has not been initialised.");
            }
            // A connection that is closed is opened here and left open after the read. A
            // connection in any other state is used as it is.
            if ((conn.State == ConnectionState.Closed))
            {
                conn.Open();
            }
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                // When DatabaseContext holds a transaction, the command must be enlisted in it,
                // because SqlClient rejects a command that lacks the pending local transaction of
                // its connection.
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            // SingleRow asks the provider for at most one row, which matches the "top 1" in the
            // text.
            SqlDataReader rdr = command.ExecuteReader(CommandBehavior.SingleRow);
            // When no row comes back, the reader is closed before throwing, so the shared
            // connection can take the next command. The message shows the trimmed criteria, for
            // example "idPeopleLinks = 42".
            if ((rdr.HasRows == false))
            {
                rdr.Close();
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("PeopleLinks record with \'{0}\' was not found.", criteria.Trim());
            }
            // read values
            try
            {
                rdr.Read();
                // readFields from the base class copies the current row's columns into the field
                // collections. The finally block closes the reader even if that copy throws.
                this.readFields(rdr);
            }
            finally
            {
                rdr.Close();
            }
        }
        
        /// <summary>
        /// Uses the single fragment as the where condition, with no joins and no ordering.
        /// </summary>
        [DebuggerStepThrough()]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }
        
        /// <summary>
        /// Returns the idPeopleLinks of the first row from a query built out of three fragments.
        /// With joins "", filters "iPeopleID = 5" and order "idPeopleLinks desc", the text is
        /// "select top 1 idPeopleLinks from [_rtblPeopleLinks] core  where iPeopleID = 5 order by
        /// idPeopleLinks desc".
        /// </summary>
        [DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblPeopleLinks");
            SqlConnection conn = SyreTra.Internal.Database.RecordWrapperBase.dbConn;
            // The table is aliased core, and joins is appended right after that alias, so it must
            // carry its own join keyword and may refer to core. The " where " and " order by "
            // words are added only when filters or order is non-empty. A null fragment throws at
            // .Length.
            SqlCommand command = new SqlCommand((("select top 1 idPeopleLinks from [_rtblPeopleLinks] core " 
                            + (joins + 
                            ((filters.Length > 0) ? (" where " + filters) : string.Empty))) 
                            + ((order.Length > 0) ? (" order by " + order) : string.Empty)), conn);
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            // handle a closed connection
            if ((conn == null))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            object result = null;
            if ((conn.State == ConnectionState.Closed))
            {
                conn.Open();
            }
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            // ExecuteScalar returns null when the query yields no rows, and that case becomes -1.
            // Any other value is cast straight to int.
            result = command.ExecuteScalar();
            if ((result == null))
            {
                return -1;
            }
            return ((int)(result));
        }
        
        /// <summary>
        /// Same as the three-argument overload, with no ordering.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }
        
        /// <summary>
        /// Fills a new DataTable with every column of every row that the joins, filters and order
        /// fragments select, built the same way as in GetID. It neither checks nor opens the
        /// connection itself. SqlDataAdapter.Fill opens a closed connection and closes it again
        /// afterwards.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Listing _rtblPeopleLinks");
            SqlConnection conn = SyreTra.Internal.Database.RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand((("select * from [_rtblPeopleLinks] core " 
                            + (joins + 
                            ((filters.Length > 0) ? (" where " + filters) : string.Empty))) 
                            + ((order.Length > 0) ? (" order by " + order) : string.Empty)), conn);
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adap = new SqlDataAdapter();
            DataTable dt = new DataTable();
            adap.SelectCommand = command;
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            adap.Fill(dt);
            return dt;
        }
        
        [DebuggerStepThrough()]
        public void Insert()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblPeopleLinks");
            SqlConnection conn = SyreTra.Internal.Database.RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand(string.Empty, conn);
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into [_rtblPeopleLinks] (\n");
            // firstDone is true only until the first name is written, so every later name is
            // prefixed with a comma.
            bool firstDone = true;
            for (int i = 0; (i < this.writableFields.FieldNames.Length); i++)
            {
                if (firstDone)
                {
                    sb.Append("\t ");
                }
                else
                {
                    sb.Append("\t,");
                }
                sb.Append((this.writableFields.FieldNames[i] + "\n"));
                firstDone = false;
            }
            sb.Append(")\nvalues (\n");
            firstDone = true;
            for (int i = 0; (i < this.writableFields.FieldNames.Length); i++)
            {
                if (firstDone)
                {
                    sb.Append("\t @");
                }
                else
                {
                    sb.Append("\t,@");
                }
                sb.Append((this.writableFields.FieldNames[i] + "\n"));
                firstDone = false;
            }
            // scope_identity() returns the identity created by this insert in the current scope,
            // so ExecuteScalar yields this row's key and not one created by a trigger.
            sb.Append(")\nselect scope_identity() ");
            command.CommandText = sb.ToString();
            for (int i = 0; (i < this.writableFields.FieldNames.Length); i++)
            {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so the placeholder date
                // is stored as SQL NULL. The date getters turn DBNull back into NullDate.
                if (((this.fields[this.writableFields.FieldNames[i]] is DateTime) 
                            && ((DateTime)(this.fields[this.writableFields.FieldNames[i]])) == SyreTra.Internal.Database.Defaults.NullDate))
                {
                    command.Parameters.AddWithValue(("@" + this.writableFields.FieldNames[i]), DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue(("@" + this.writableFields.FieldNames[i]), this.fields[this.writableFields.FieldNames[i]]);
                }
            }
            // handle a closed connection
            if ((conn == null))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Record (_rtblPeopleLinks) cannot be inserted: database connection has not been initialised.");
            }
            if ((conn.State == ConnectionState.Closed))
            {
                conn.Open();
            }
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            // scope_identity() returns a decimal, which is why Convert.ToInt32 is used here and
            // not a cast. The key goes into the base class rawFields collection under the
            // idPeopleLinks column name. Unlike Update and Delete, Insert always executes,
            // whatever OutputSqlToStream is set to.
            rawFields[IDPEOPLELINKS] = Convert.ToInt32(command.ExecuteScalar());// get the last inserted key.
        }
        
        /// <summary>
        /// Writes only the fields the base class has recorded as modified, keyed on the current
        /// idPeopleLinks. It takes its connection from DatabaseContext.DBConnection, not the
        /// RecordWrapperBase.dbConn that the other methods use.
        /// </summary>
        [DebuggerStepThrough()]
        public void Update()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Updating _rtblPeopleLinks");
            // With nothing modified, no command is built and no connection is touched, so a
            // missing connection is not reported here.
            if ((this.modifiedFields.Count == 0))
            {
                // no changes have been made... just return for better performance
                return;
            }
            SqlConnection conn = SyreTra.Internal.Database.DatabaseContext.DBConnection;
            SqlCommand command = new SqlCommand(string.Empty, conn);
            StringBuilder sb = new StringBuilder();
            sb.Append("update [_rtblPeopleLinks] set\n");
            bool firstDone = true;
            for (int i = 0; (i < this.modifiedFields.FieldNames.Length); i++)
            {
                if (firstDone)
                {
                    sb.Append("\t ");
                }
                else
                {
                    sb.Append("\t,");
                }
                // For modified fields A and B the text becomes "update [_rtblPeopleLinks] set\n\t
                // A = @A\n\t,B = @B\nwhere idPeopleLinks = @idPeopleLinks\n".
                sb.Append(((this.modifiedFields.FieldNames[i] + " = @") 
                                + (this.modifiedFields.FieldNames[i] + "\n")));
                firstDone = false;
            }
            sb.Append("where ");
            sb.Append("idPeopleLinks = @idPeopleLinks\n");
            command.CommandText = sb.ToString();
            for (int i = 0; (i < this.modifiedFields.FieldNames.Length); i++)
            {
                if (((this.fields[this.modifiedFields.FieldNames[i]] is DateTime) 
                            && ((DateTime)(this.fields[this.modifiedFields.FieldNames[i]])) == SyreTra.Internal.Database.Defaults.NullDate))
                {
                    command.Parameters.AddWithValue(("@" + this.modifiedFields.FieldNames[i]), DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue(("@" + this.modifiedFields.FieldNames[i]), this.fields[this.modifiedFields.FieldNames[i]]);
                }
            }
            // The key parameter is read from fields after the modified values have been added, so
            // the where clause finds the row by the key this instance holds.
            command.Parameters.AddWithValue("@idPeopleLinks", this.fields[IDPEOPLELINKS]);
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            // handle a closed connection
            if ((conn == null))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            if ((conn.State == ConnectionState.Closed))
            {
                conn.Open();
            }
            // When OutputSqlToStream is set, the finished command goes to
            // Defaults.AddCommandToStream and is not executed, so the zero-row check below does
            // not apply. The connection is still opened first.
            if (SyreTra.Internal.Database.Defaults.OutputSqlToStream)
            {
                // output the command to memory rather than directly to the database
                SyreTra.Internal.Database.Defaults.AddCommandToStream(command);
            }
            else
            {
                // Zero affected rows means no row had this key, and that is raised as an exception
                // rather than passed over.
                if ((command.ExecuteNonQuery() == 0))
                {
                    throw new SyreTra.Internal.Database.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        [DebuggerStepThrough()]
        public void Delete()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblPeopleLinks");
            SqlConnection conn = SyreTra.Internal.Database.RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand(string.Empty, conn);
            StringBuilder sb = new StringBuilder();
            sb.Append("delete from [_rtblPeopleLinks] where ");
            bool firstDone = true;
            for (int i = 0; (i < this.readOnlyFields.FieldNames.Length); i++)
            {
                if (!firstDone)
                {
                    sb.Append("\n\t and ");
                }
                sb.Append(((this.readOnlyFields.FieldNames[i] + " = @") 
                                + (this.readOnlyFields.FieldNames[i] + "\n")));
                firstDone = false;
            }
            command.CommandText = sb.ToString();
            for (int i = 0; (i < this.readOnlyFields.FieldNames.Length); i++)
            {
                // Unlike Insert and Update, this step sends the values without turning NullDate
                // into DBNull.
                command.Parameters.AddWithValue(("@" + this.readOnlyFields.FieldNames[i]), this.fields[this.readOnlyFields.FieldNames[i]]);
            }
            // handle a closed connection
            if ((conn == null))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if ((conn.State == ConnectionState.Closed))
            {
                conn.Open();
            }
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            // This is the same streaming switch as in Update: the command is either queued, or
            // executed and required to affect at least one row.
            if (SyreTra.Internal.Database.Defaults.OutputSqlToStream)
            {
                // output the command to memory rather than directly to the database
                SyreTra.Internal.Database.Defaults.AddCommandToStream(command);
            }
            else
            {
                if ((command.ExecuteNonQuery() == 0))
                {
                    throw new SyreTra.Internal.Database.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        /// <summary>
        /// Deletes by key without loading the row first, with the key passed as a parameter. A key
        /// that has no row throws, unless OutputSqlToStream is set.
        /// </summary>
        [DebuggerStepThrough()]
        public static void Delete(int idPeopleLinks)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblPeopleLinks");
            SqlConnection conn = SyreTra.Internal.Database.RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand(string.Empty, conn);
            command.CommandText = "delete from [_rtblPeopleLinks] \r\n\t\t\t\twhere idPeopleLinks = @idPeopleLinks ";
            command.Parameters.AddWithValue("@idPeopleLinks", idPeopleLinks);
            // handle a closed connection
            if ((conn == null))
            {
                throw new SyreTra.Internal.Database.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if ((conn.State == ConnectionState.Closed))
            {
                conn.Open();
            }
            // execute
            if ((SyreTra.Internal.Database.DatabaseContext.DBTransaction != null))
            {
                command.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
            if (SyreTra.Internal.Database.Defaults.OutputSqlToStream)
            {
                // output the command to memory rather than directly to the database
                SyreTra.Internal.Database.Defaults.AddCommandToStream(command);
            }
            else
            {
                if ((command.ExecuteNonQuery() == 0))
                {
                    throw new SyreTra.Internal.Database.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        /// <summary>Gets or sets the value of the column ['_rtblPeopleLinks' . 'idPeopleLinks']</summary>
        /// <remarks>
        /// This column is the primary key column.
        /// </remarks>
        public int idPeopleLinks
        {
            get
            {
                // The key lives in readOnlyFields, the collection the instance Delete matches on,
                // so setting it changes which row that Delete removes.
                return ((int)(this.readOnlyFields[IDPEOPLELINKS]));
            }
            set
            {
                this.readOnlyFields[IDPEOPLELINKS] = value;
            }
        }
        
        /// <summary>Gets or sets the value of the column ['_rtblPeopleLinks' . 'iPeopleID']</summary>
        public int iPeopleID
        {
            get
            {
                return ((int)(this.fields[IPEOPLEID]));
            }
            set
            {
                this.fields[IPEOPLEID] = value;
            }
        }
        
        /// <summary>Gets or sets the value of the column ['_rtblPeopleLinks' . 'iDebtorID']</summary>
        public int iDebtorID
        {
            get
            {
                return ((int)(this.fields[IDEBTORID]));
            }
            set
            {
                this.fields[IDEBTORID] = value;
            }
        }
        
        /// <summary>Gets or sets the value of the column ['_rtblPeopleLinks' . 'cModule']</summary>
        /// <remarks>
        /// Assigning <i>null</i> stores an empty string.
        /// </remarks>
        public string cModule
        {
            get
            {
                return ((string)(this.fields[CMODULE]));
            }
            // A null value stores an empty string. A value longer than two characters throws
            // before the field changes. For example, "AB" is stored, while "ABC" raises
            // EvolutionDatabaseException.
            set
            {
                if ((value == null))
                {
                    this.fields[CMODULE] = string.Empty;
                    return;
                }
                else
                {
                    if ((value.Length > 2))
                    {
                        throw new SyreTra.Internal.Database.EvolutionDatabaseException("Property value could not be set. Database field \'cModule\' in table \'_rtblPeopleLinks\'" +
                                " accepts a maximum character length of 2.");
                    }
                }
                this.fields[CMODULE] = value;
            }
        }
        
        /// <summary>Gets or sets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iBranchID']</summary>
        /// <remarks>
        /// This column is the branch ID column.
        /// </remarks>
        public int _rtblPeopleLinks_iBranchID
        {
            get
            {
                return ((int)(this.fields[_RTBLPEOPLELINKS_IBRANCHID]));
            }
            set
            {
                this.fields[_RTBLPEOPLELINKS_IBRANCHID] = value;
            }
        }
        
        /// <summary>Gets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_dCreatedDate']</summary>
        /// <value>This property is READ-ONLY.</value>
        /// <remarks>
        /// This column contains the date that the record was first created.
        /// </remarks>
        public System.DateTime _rtblPeopleLinks_dCreatedDate
        {
            get
            {
                // A NULL date from a loaded row arrives as DBNull.Value and is returned as
                // Defaults.NullDate. That is the same value the constructor uses and the value
                // Insert and Update turn back into NULL.
                if ((this.fields[_RTBLPEOPLELINKS_DCREATEDDATE] == DBNull.Value))
                {
                    return SyreTra.Internal.Database.Defaults.NullDate;
                }
                return ((System.DateTime)(this.fields[_RTBLPEOPLELINKS_DCREATEDDATE]));
            }
        }
        
        /// <summary>Gets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_dModifiedDate']</summary>
        /// <value>This property is READ-ONLY.</value>
        /// <remarks>
        /// This column contains the last date this record was updated.
        /// </remarks>
        public System.DateTime _rtblPeopleLinks_dModifiedDate
        {
            get
            {
                if ((this.fields[_RTBLPEOPLELINKS_DMODIFIEDDATE] == DBNull.Value))
                {
                    return SyreTra.Internal.Database.Defaults.NullDate;
                }
                return ((System.DateTime)(this.fields[_RTBLPEOPLELINKS_DMODIFIEDDATE]));
            }
        }
        
        /// <summary>Gets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iCreatedBranchID']</summary>
        /// <value>This property is READ-ONLY.</value>
        /// <remarks>
        /// This column contains the branch ID against which the record was created.
        /// </remarks>
        public int _rtblPeopleLinks_iCreatedBranchID
        {
            // The audit integer columns have getters only. Their values come from the constructor
            // defaults or from a loaded row.
            get
            {
                return ((int)(this.fields[_RTBLPEOPLELINKS_ICREATEDBRANCHID]));
            }
        }
        
        /// <summary>Gets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iModifiedBranchID']</summary>
        /// <value>This property is READ-ONLY.</value>
        /// <remarks>
        /// This column contains the branch ID against which the record was last modified.
        /// </remarks>
        public int _rtblPeopleLinks_iModifiedBranchID
        {
            get
            {
                return ((int)(this.fields[_RTBLPEOPLELINKS_IMODIFIEDBRANCHID]));
            }
        }
        
        /// <summary>Gets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iCreatedAgentID']</summary>
        /// <value>This property is READ-ONLY.</value>
        /// <remarks>
        /// This column contains the agent ID of the agent who created this record.
        /// </remarks>
        public int _rtblPeopleLinks_iCreatedAgentID
        {
            get
            {
                return ((int)(this.fields[_RTBLPEOPLELINKS_ICREATEDAGENTID]));
            }
        }
        
        /// <summary>Gets the value of the column ['_rtblPeopleLinks' . '_rtblPeopleLinks_iModifiedAgentID']</summary>
        /// <value>This property is READ-ONLY.</value>
        /// <remarks>
        /// This column contains the agent ID of the agent who last modified this record.
        /// </remarks>
        public int _rtblPeopleLinks_iModifiedAgentID
        {
            get
            {
                return ((int)(this.fields[_RTBLPEOPLELINKS_IMODIFIEDAGENTID]));
            }
        }
        
        /// <summary>The clone is not related to the original instance... but the normal clone operation doesn't bother cloning the field manager so we have to do that by hand.</summary>
        public override object Clone()
        {
            // MemberwiseClone copies field references, so without the next line the copy and this
            // instance would hold the same field manager object.
            SyreTra.Internal.Database.DBPeopleLinks result = (this.MemberwiseClone() as SyreTra.Internal.Database.DBPeopleLinks);
            result.fieldManager = ((SyreTra.Internal.Database.FieldCollectionManager)(this.fieldManager.Clone()));
            // mapFieldManager runs on the copy only after the copy's own cloned manager is
            // assigned, so the mapping it sets up uses that clone.
            result.mapFieldManager();
            return result;
        }
    }
}
