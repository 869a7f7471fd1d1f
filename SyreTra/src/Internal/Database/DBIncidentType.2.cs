/*
 * Maps rows of the _rtblIncidentType table onto a record object and back, building SQL text by
 * hand for reading, listing, inserting, updating and deleting. The constructor declares every
 * column with a default in the shared field manager, and the property accessors then read and
 * write the field collections that the SQL builders walk. The class reads through Get(criteria)
 * and GetID, and writes through Insert, Update and Delete. All of these share a connection held in
 * dbConn or DatabaseContext and enlist in DatabaseContext.DBTransaction when one is open. Update
 * and both Delete methods can divert the command to Defaults.AddCommandToStream instead of running
 * it.
 */
namespace SyreTra.Internal.Database {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Text;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    /// <summary>Class generated from database table _rtblIncidentType</summary>
    internal class DBIncidentType : RecordWrapperBase, ICacheable {
        /// <summary>
        /// TABLENAME and the column-name constants below are used both as keys into the field
        /// collections and as column and parameter names in generated SQL, so each must match the
        /// database column name exactly.
        /// </summary>
        public const string TABLENAME = "_rtblIncidentType";
        public const string IDINCIDENTTYPE = "idIncidentType";
        public const string CDESCRIPTION = "cDescription";
        public const string IESCGROUPID = "iEscGroupID";
        public const string BALLOWOVERRIDE = "bAllowOverride";
        public const string BREQUIRECONTRACT = "bRequireContract";
        public const string IINCIDENTTYPEGROUPID = "iIncidentTypeGroupID";
        public const string IWORKFLOWID = "iWorkflowID";
        public const string BALLOWOVERRIDEINCIDENTTYPE = "bAllowOverrideIncidentType";
        public const string BPOINCIDENTTYPE = "bPOIncidentType";
        public const string CDEFAULTOUTLINE = "cDefaultOutline";
        public const string BACTIVE = "bActive";
        /// <summary>
        /// Assigned to branchIDFieldName in the constructor, marking this column as the table's
        /// branch ID column.
        /// </summary>
        public const string _RTBLINCIDENTTYPE_IBRANCHID = "_rtblIncidentType_iBranchID";
        public const string _RTBLINCIDENTTYPE_DCREATEDDATE = "_rtblIncidentType_dCreatedDate";
        public const string _RTBLINCIDENTTYPE_DMODIFIEDDATE = "_rtblIncidentType_dModifiedDate";
        public const string _RTBLINCIDENTTYPE_ICREATEDBRANCHID = "_rtblIncidentType_iCreatedBranchID";
        public const string _RTBLINCIDENTTYPE_IMODIFIEDBRANCHID = "_rtblIncidentType_iModifiedBranchID";
        public const string _RTBLINCIDENTTYPE_ICREATEDAGENTID = "_rtblIncidentType_iCreatedAgentID";
        public const string _RTBLINCIDENTTYPE_IMODIFIEDAGENTID = "_rtblIncidentType_iModifiedAgentID";
        
        /// <summary>
        /// Creates a new instance of the record wrapper class ready for initialisation.
        /// This constructor is used when creating a new IncidentType. Call <c>Insert()</c> to add to the database.
        /// </summary>
        public DBIncidentType() {
            // Each column is declared with a type-matching default, so a new instance holds zeros,
            // empty strings, false flags and null dates until it is set or loaded by Get.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentType");
            fieldManager.Declare(IDINCIDENTTYPE, 0);
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(IESCGROUPID, 0);
            fieldManager.Declare(BALLOWOVERRIDE, false);
            fieldManager.Declare(BREQUIRECONTRACT, false);
            fieldManager.Declare(IINCIDENTTYPEGROUPID, 0);
            fieldManager.Declare(IWORKFLOWID, 0);
            fieldManager.Declare(BALLOWOVERRIDEINCIDENTTYPE, false);
            fieldManager.Declare(BPOINCIDENTTYPE, false);
            fieldManager.Declare(CDEFAULTOUTLINE, string.Empty);
            fieldManager.Declare(BACTIVE, false);
            fieldManager.Declare(_RTBLINCIDENTTYPE_IBRANCHID, 0);
            // Dates default to Defaults.NullDate rather than a real date; Insert and Update turn
            // that value into SQL NULL, and the date getters turn a DBNull value back into
            // NullDate.
            fieldManager.Declare(_RTBLINCIDENTTYPE_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLINCIDENTTYPE_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLINCIDENTTYPE_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTTYPE_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTTYPE_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLINCIDENTTYPE_IMODIFIEDAGENTID, 0);
            // Set all primary key fields
            fieldManager.Declare(IDINCIDENTTYPE, 0, true);
            // Records which table this wrapper targets and which column holds its branch ID.
            tableName = TABLENAME;
            branchIDFieldName = _RTBLINCIDENTTYPE_IBRANCHID;
        }
        
        /// <summary>Creates a new instance of the class with all values initialised to the data values passed.</summary>
        public static DBIncidentType GetRecord(int idIncidentType) {
            // An ID of 0 is rejected because it is the default the constructor gives the key, so
            // it cannot name a stored record; any other value goes straight to Get(int), which
            // throws if no row matches.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentType from PK");
            // If passed "empty" parameters then create an empty instance
            if (idIncidentType == 0) {
                throw new EvolutionDatabaseException("Cannot instantiate IncidentType with idIncidentType == 0");
            }
            DBIncidentType clsIncidentType = new DBIncidentType();
            clsIncidentType.Get(idIncidentType);
            return clsIncidentType;
        }
        
        /// <summary>Get values from database using the primary key.</summary>
        /// <exception cref="EvolutionDatabaseException">Thrown when the record cannot be retrieved.</exception>
        /// <exception cref="EvolutionException">General exceptions.</exception>
        public override void Get(int idIncidentType) {
            // Builds a where clause such as "idIncidentType = 7" padded with whitespace, then
            // hands it to Get(string); the padding is stripped by Trim in that method's not-found
            // message.
            string criteria = null;
            criteria = string.Format("\r\n\t\t\t\tidIncidentType = {0} \r\n\t\t\t", idIncidentType);
            Get(criteria);
        }
        
        /// <summary>
        /// Get values from database using a string of where clauses eg: "row_id = 1 and description = 'VAT Value'".
        /// Prepend database qualifiers to the field names to distinguish them from the wrapper class properties. E.g name becomes core.name if you use INNER
        /// JOINs in your where clause. Good practice is to qualify all fields, especially the ones you are filtering on.
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Thrown when the record cannot be retrieved.</exception>
        /// <exception cref="EvolutionException">General exceptions.</exception>
        public override void Get(string criteria) {
            // The criteria string is appended verbatim after "where", so it must be a complete SQL
            // condition; an empty or null criteria throws before anything runs.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentType");
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblIncidentType] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if ((criteria == null) || (criteria.Length == 0)) {
                throw new EvolutionException("Cannot retrieve _rtblIncidentType record without criteria");
            }
            // The text is appended only after the empty check, so the command never holds a bare
            // trailing "where".
            cmd.CommandText += criteria;
            // Ensure integrity
            if (conn == null) {
                throw new EvolutionDatabaseException("Record (_rtblIncidentType) cannot be retrieved: database connection has not been initialised.");
            }
            // Opens the connection only if it is closed, and leaves it open afterwards for later
            // commands that share it.
            if (conn.State == ConnectionState.Closed) {
                conn.Open();
            }
            // SqlClient refuses to run a command on a connection with a pending transaction unless
            // the command is enlisted in it, so every method here attaches
            // DatabaseContext.DBTransaction when it is set.
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            // SingleRow together with "top 1" means that when several rows match, only the first
            // row the server returns is loaded, with no ordering applied.
            SqlDataReader rst = cmd.ExecuteReader(CommandBehavior.SingleRow);
            // If no rows exist then throw exception
            if (!rst.HasRows) {
                rst.Close();
                throw new EvolutionDatabaseException("IncidentType record with '{0}' was not found.", criteria.Trim());
            }
            try {
                rst.Read();
                // readFields copies the current row's columns into this instance's fields.
                readFields(rst);
            }
            finally {
                rst.Close();
            }
        }
        
        /// <summary>
        /// Uses the whole criteria as the filter, with no joins and no ordering.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string criteria) {
            return DBIncidentType.GetID(string.Empty, criteria, string.Empty);
        }
        
        /// <summary>Get the primary key for this recordset using the where clause criteria only.</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order) {
            // Wraps the table under the alias "core", so filters and order can qualify columns as
            // core.x when joins bring in other tables.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentType");
            SqlConnection conn = dbConn;
            // Joins go in directly after the alias, so they must begin with their own join
            // keyword. With joins "", filters "bActive = 1" and order "cDescription" the text
            // becomes "select top 1 idIncidentType from [_rtblIncidentType] core  where bActive =
            // 1 order by cDescription". Passing null for filters or order throws
            // NullReferenceException when Length is read.
            SqlCommand cmd = new SqlCommand(("select top 1 idIncidentType from [_rtblIncidentType] core " 
                            + joins + ((filters.Length > 0) ? (" where " + filters) : (string.Empty)) 
                            + ((order.Length > 0) ? (" order by " + order) : (string.Empty))), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            // Ensure integrity
            if (conn == null) {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            object result = null;
            if (conn.State == ConnectionState.Closed) {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            // ExecuteScalar returns null when the query produces no rows, which this method
            // reports as -1 rather than throwing.
            result = cmd.ExecuteScalar();
            if (result == null) {
                return -1;
            }
            // Unboxing needs the returned value to be an Int32, which matches the int key column.
            return ((int)(result));
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public static DataTable List(string joins, string filters) {
            // Lists without ordering by passing an empty order clause.
            return DBIncidentType.List(joins, filters, string.Empty);
        }
        
        // Return a DataTable list of IncidentType depending on the criteria specified
        [System.Diagnostics.DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentType");
            SqlConnection conn = dbConn;
            // Builds the same core-aliased select as GetID but returns every column of every
            // matching row.
            SqlCommand cmd = new SqlCommand(("select * from [_rtblIncidentType] core " 
                            + joins + ((filters.Length > 0) ? (" where " + filters) : (string.Empty)) + ((order.Length > 0) ? (" order by " + order) : (string.Empty))), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adap = new SqlDataAdapter();
            DataTable dt = new DataTable();
            adap.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so no explicit open appears here.
            adap.Fill(dt);
            return dt;
        }
        
        /// <summary>Save this record to the database</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public void Insert() {
            // Builds an insert listing every name in writableFields, then reads back the new
            // identity value in the same batch.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentType");
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("insert into [_rtblIncidentType] (\n");
            bool firstField = true;
            // The first column gets a leading space and later ones a leading comma. For writable
            // fields a and b the text is "insert into [_rtblIncidentType] (\n\t a\n\t,b\n)\nvalues
            // (\n\t @a\n\t,@b\n)\nselect scope_identity()".
            foreach (string field in writableFields.FieldNames) {
                if (firstField) {
                    sbQuery.Append("\t ");
                }
                else {
                    sbQuery.Append("\t,");
                }
                sbQuery.Append((field + "\n"));
                firstField = false;
            }
            sbQuery.Append(")\nvalues (\n");
            firstField = true;
            // The values list walks the same writableFields collection in the same order, so each
            // parameter lines up with its column.
            foreach (string field in writableFields.FieldNames) {
                if (firstField) {
                    sbQuery.Append("\t @");
                }
                else {
                    sbQuery.Append("\t,@");
                }
                sbQuery.Append((field + "\n"));
                firstField = false;
            }
            // scope_identity() returns the identity produced by this insert in the current scope,
            // so identities created by triggers on other tables do not leak in.
            sbQuery.Append(")\nselect scope_identity() ");
            cmd.CommandText = sbQuery.ToString();
            foreach (string field in writableFields.FieldNames) {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so unset dates are
                // stored as SQL NULL rather than as that sentinel value.
                if ((fields[field] is DateTime) && (((DateTime)(fields[field])) == Defaults.NullDate)) {
                    cmd.Parameters.AddWithValue(("@" + field), System.DBNull.Value);
                }
                else {
                    cmd.Parameters.AddWithValue(("@" + field), fields[field]);
                }
            }
            
            // Ensure integrity
            if (conn == null) {
                throw new EvolutionDatabaseException("Record (_rtblIncidentType) cannot be inserted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed) {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Update identity
            rawFields[IDINCIDENTTYPE] = Convert.ToInt32(cmd.ExecuteScalar());
        }
        
        /// <summary>Update record using fields collection modified fields</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public void Update() {
            // Only columns in modifiedFields are written, and the row is located by its key.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentType");
            // Don't update if no modified fields
            if (modifiedFields.Count == 0) {
                // With nothing modified, no command is built or sent, so no row is touched and no
                // "no records affected" error can occur.
                return;
            }
            // Takes the connection from DatabaseContext.DBConnection; the other methods use
            // dbConn.
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("update [_rtblIncidentType] set\n");
            bool firstField = true;
            // For modified fields cDescription and bActive the text becomes "update
            // [_rtblIncidentType] set\n\t cDescription = @cDescription\n\t,bActive =
            // @bActive\nwhere idIncidentType = @idIncidentType\n".
            foreach (string field in modifiedFields.FieldNames) {
                if (firstField) {
                    sbQuery.Append("\t ");
                }
                else {
                    sbQuery.Append("\t,");
                }
                sbQuery.Append((field + (" = @" + (field + "\n"))));
                firstField = false;
            }
            sbQuery.Append("where ");
            sbQuery.Append("idIncidentType = @idIncidentType\n");
            cmd.CommandText = sbQuery.ToString();
            foreach (string field in modifiedFields.FieldNames) {
                // Null dates are mapped to DBNull here just as in Insert.
                if ((fields[field] is DateTime) && (((DateTime)(fields[field])) == Defaults.NullDate)) {
                    cmd.Parameters.AddWithValue(("@" + field), System.DBNull.Value);
                }
                else {
                    cmd.Parameters.AddWithValue(("@" + field), fields[field]);
                }
            }
            // The key value comes from fields[IDINCIDENTTYPE], which after Insert or Get holds the
            // row's identity.
            cmd.Parameters.AddWithValue("@idIncidentType", fields[IDINCIDENTTYPE]);
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Ensure integrity
            if (conn == null) {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed) {
                conn.Open();
            }
            // Write to stream or update
            if (Defaults.OutputSqlToStream) {
                Defaults.AddCommandToStream(cmd);
            }
            else {
                // A zero row count means no row carries this key any more, and it is reported as
                // an exception rather than ignored.
                if (cmd.ExecuteNonQuery() == 0) {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        /// <summary>Delete this record</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public void Delete() {
            // The where clause is built from every name in readOnlyFields, joined with "and", so
            // the row must match all of their current values.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentType");
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append(@"delete from [_rtblIncidentType] where ");
            bool firstField = true;
            // For a single read-only field idIncidentType the text is "delete from
            // [_rtblIncidentType] where idIncidentType = @idIncidentType\n".
            foreach (string field in readOnlyFields.FieldNames) {
                if (!firstField) {
                    sbQuery.Append("\n\t and ");
                }
                sbQuery.Append((field + (" = @" + (field + "\n"))));
                firstField = false;
            }
            cmd.CommandText = sbQuery.ToString();
            foreach (string field in readOnlyFields.FieldNames) {
                // Unlike Insert and Update, values are passed as they are, with no null-date
                // mapping.
                cmd.Parameters.AddWithValue(("@" + field), fields[field]);
            }
            
            // Ensure integrity
            if (conn == null) {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed) {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Write to stream or update
            if (Defaults.OutputSqlToStream) {
                Defaults.AddCommandToStream(cmd);
            }
            else {
                if (cmd.ExecuteNonQuery() == 0) {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        /// <summary>Delete a specific IncidentType record from the database</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Delete(int idIncidentType) {
            // Deletes by key alone without loading the record first; the key is passed as a
            // parameter, not spliced into the SQL text.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentType");
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            cmd.CommandText = "delete from [_rtblIncidentType] \r\n\t\t\t\twhere idIncidentType = @idIncidentType ";
            cmd.Parameters.AddWithValue("@idIncidentType", idIncidentType);
            
            // Ensure integrity
            if (conn == null) {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed) {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Write to stream or update
            if (Defaults.OutputSqlToStream) {
                Defaults.AddCommandToStream(cmd);
            }
            else {
                // Zero rows affected means no row has this ID, and that is reported as an
                // exception.
                if (cmd.ExecuteNonQuery() == 0) {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        // Properties follow
        public int idIncidentType {
            get {
                return (int)(readOnlyFields[IDINCIDENTTYPE]);
            }
            set {
                readOnlyFields[IDINCIDENTTYPE] = value;}
        }
        
        public string cDescription {
            get {
                return ((string)(fields[CDESCRIPTION]));
            }
            set {
                // Null is stored as an empty string, so the getter never returns null after a set.
                if (value == null) {
                    fields[CDESCRIPTION] = string.Empty;
                    return;
                }
                else if (value.Length > 50) {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field \'cDescription\' in table \'_rtblIncidentType\' accepts a maximum ch" +
                        "aracter length of 50.");
                }
                fields[CDESCRIPTION] = value;
            }
        }
        
        public int iEscGroupID {
            get {
                return ((int)(fields[IESCGROUPID]));
            }
            set {
                fields[IESCGROUPID] = value;}
        }
        
        public bool bAllowOverride {
            get {
                return ((bool)(fields[BALLOWOVERRIDE]));
            }
            set {
                fields[BALLOWOVERRIDE] = value;}
        }
        
        public bool bRequireContract {
            get {
                return ((bool)(fields[BREQUIRECONTRACT]));
            }
            set {
                fields[BREQUIRECONTRACT] = value;}
        }
        
        public int iIncidentTypeGroupID {
            get {
                return ((int)(fields[IINCIDENTTYPEGROUPID]));
            }
            set {
                fields[IINCIDENTTYPEGROUPID] = value;}
        }
        
        public int iWorkflowID {
            get {
                return ((int)(fields[IWORKFLOWID]));
            }
            set {
                fields[IWORKFLOWID] = value;}
        }
        
        public bool bAllowOverrideIncidentType {
            get {
                return ((bool)(fields[BALLOWOVERRIDEINCIDENTTYPE]));
            }
            set {
                fields[BALLOWOVERRIDEINCIDENTTYPE] = value;}
        }
        
        public bool bPOIncidentType {
            get {
                return ((bool)(fields[BPOINCIDENTTYPE]));
            }
            set {
                fields[BPOINCIDENTTYPE] = value;}
        }
        
        public string cDefaultOutline {
            get {
                return ((string)(fields[CDEFAULTOUTLINE]));
            }
            set {
                // Null becomes an empty string here too, and values longer than 1024 characters
                // throw without changing the field.
                if (value == null) {
                    fields[CDEFAULTOUTLINE] = string.Empty;
                    return;
                }
                else if (value.Length > 1024) {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field \'cDefaultOutline\' in table \'_rtblIncidentType\' accepts a" +
                        " maximum character length of 1024.");
                }
                fields[CDEFAULTOUTLINE] = value;
            }
        }
        
        public bool bActive {
            get {
                return ((bool)(fields[BACTIVE]));
            }
            set {
                fields[BACTIVE] = value;}
        }
        
        // System fields follow
        public int _rtblIncidentType_iBranchID {
            get {
                return ((int)(fields[_RTBLINCIDENTTYPE_IBRANCHID]));
            }
            set {
                fields[_RTBLINCIDENTTYPE_IBRANCHID] = value;
            }
        }
        
        public DateTime _rtblIncidentType_dCreatedDate {
            get {
                // DBNull is mapped back to Defaults.NullDate, so callers compare against that
                // sentinel rather than testing for null.
                if (fields[_RTBLINCIDENTTYPE_DCREATEDDATE] == System.DBNull.Value) {
                    return Defaults.NullDate;
                }
                return ((DateTime)(fields[_RTBLINCIDENTTYPE_DCREATEDDATE]));
            }
        }
        
        public DateTime _rtblIncidentType_dModifiedDate {
            get {
                if (fields[_RTBLINCIDENTTYPE_DMODIFIEDDATE] == System.DBNull.Value) {
                    return Defaults.NullDate;
                }
                return ((DateTime)(fields[_RTBLINCIDENTTYPE_DMODIFIEDDATE]));
            }
        }
        
        /// <summary>
        /// Created and modified branch and agent IDs have getters only, so the class offers no way
        /// to set them directly.
        /// </summary>
        public int _rtblIncidentType_iCreatedBranchID {
            get {
                return ((int)(fields[_RTBLINCIDENTTYPE_ICREATEDBRANCHID]));
            }
        }
        
        public int _rtblIncidentType_iModifiedBranchID {
            get {
                return ((int)(fields[_RTBLINCIDENTTYPE_IMODIFIEDBRANCHID]));
            }
        }
        
        public int _rtblIncidentType_iCreatedAgentID {
            get {
                return ((int)(fields[_RTBLINCIDENTTYPE_ICREATEDAGENTID]));
            }
        }
        
        public int _rtblIncidentType_iModifiedAgentID {
            get {
                return ((int)(fields[_RTBLINCIDENTTYPE_IMODIFIEDAGENTID]));
            }
        }
        
#region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies references, so the clone is first given its own copy of
        /// fieldManager, and only then is mapFieldManager called on it. Without that step, the
        /// clone and the original would share one field store and a change to one would show in the
        /// other.
        /// </summary>
        public override object Clone() {
            DBIncidentType clone = (this.MemberwiseClone() as DBIncidentType);
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            clone.mapFieldManager();
            return clone;
        }
#endregion

    }
}
