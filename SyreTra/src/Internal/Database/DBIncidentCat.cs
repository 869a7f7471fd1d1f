/*
 * Maps one row of the incident-category table onto a record object whose values live in field
 * collections declared by the constructor, and moves them to and from SQL Server. A record is
 * loaded either by key or by a raw SQL criteria string, and both routes end in the string-based
 * Get, which reads the first matching row into the fields. Static helpers look up a single ID, or
 * list matching rows as a DataTable, without building a record. Insert, Update and Delete build
 * parameterised statements from the field collections. Every query enlists in
 * DatabaseContext.DBTransaction when one is set and takes its timeout from
 * DatabaseContext.DefaultCommandTimeout.
 */
namespace SyreTra.Internal.Database
{
    #region using directives

    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;

    using SyreTra;
    #endregion

    /// <summary>
    /// Data class for representing the database table <strong>_rtblIncidentCat</strong>.
    /// </summary>
    internal class DBIncidentCat : RecordWrapperBase, ICacheable
    {
        /// <summary>Database table name constant</summary>
        public const string TABLENAME = "_rtblIncidentCat";

        /// <summary>Constant for the idIncidentCat table field</summary>
        public const string IDINCIDENTCAT = "idIncidentCat";
        /// <summary>Constant for the cDescription table field</summary>
        public const string CDESCRIPTION = "cDescription";
        /// <summary>Constant for the _rtblIncidentCat_iBranchID table field</summary>
        public const string _RTBLINCIDENTCAT_IBRANCHID = "_rtblIncidentCat_iBranchID";
        /// <summary>Constant for the _rtblIncidentCat_dCreatedDate table field</summary>
        public const string _RTBLINCIDENTCAT_DCREATEDDATE = "_rtblIncidentCat_dCreatedDate";
        /// <summary>Constant for the _rtblIncidentCat_dModifiedDate table field</summary>
        public const string _RTBLINCIDENTCAT_DMODIFIEDDATE = "_rtblIncidentCat_dModifiedDate";
        /// <summary>Constant for the _rtblIncidentCat_iCreatedBranchID table field</summary>
        public const string _RTBLINCIDENTCAT_ICREATEDBRANCHID = "_rtblIncidentCat_iCreatedBranchID";
        /// <summary>Constant for the _rtblIncidentCat_iModifiedBranchID table field</summary>
        public const string _RTBLINCIDENTCAT_IMODIFIEDBRANCHID = "_rtblIncidentCat_iModifiedBranchID";
        /// <summary>Constant for the _rtblIncidentCat_iCreatedAgentID table field</summary>
        public const string _RTBLINCIDENTCAT_ICREATEDAGENTID = "_rtblIncidentCat_iCreatedAgentID";
        /// <summary>Constant for the _rtblIncidentCat_iModifiedAgentID table field</summary>
        public const string _RTBLINCIDENTCAT_IMODIFIEDAGENTID = "_rtblIncidentCat_iModifiedAgentID";


        /// <summary>
        /// Creates an in memory version of the _rtblIncidentCat table.
        /// </summary>
        /// <remarks>
        /// Used to create records client side before inserting them into to the database.
        /// </remarks>
        public DBIncidentCat()
        {
            // The constructor runs no query and only declares fields with defaults, so a new
            // instance is an empty record until Get fills it or Insert assigns its key.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentCat");

            // declare the fields that will be used in this table
            fieldManager.Declare(IDINCIDENTCAT, 0);
            // Every field starts with a non-null default: 0 for integers, string.Empty for the
            // description and Defaults.NullDate for dates, so the getters can cast without meeting
            // null on a fresh record.
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(_RTBLINCIDENTCAT_IBRANCHID, 0);
            // Defaults.NullDate is the in-memory marker for a missing date: Insert and Update send
            // it as DBNull, and the date getters turn a DBNull read from the table back into it.
            fieldManager.Declare(_RTBLINCIDENTCAT_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLINCIDENTCAT_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLINCIDENTCAT_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_IMODIFIEDAGENTID, 0);

            // ReadOnlyFields
            fieldManager.Declare(IDINCIDENTCAT, 0, true);

            tableName = TABLENAME;
            branchIDFieldName = _RTBLINCIDENTCAT_IBRANCHID;
        }


        #region Static Methods

        /// <summary>
        /// Create a new instance of the DBIncidentCat class from a primary key
        /// </summary>
        /// <param name="idIncidentCat">idIncidentCat of the record to reteive.</param>
        /// <returns>An instance of the DBIncidentCat class that represents the remote record.</returns>
        public static DBIncidentCat GetRecord(int idIncidentCat)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentCat from PK");
            // A key of 0 is the constructor's default, so it is refused before any query runs. Any
            // other value, negatives included, reaches Get and throws a not-found exception if no
            // row matches.
            if (idIncidentCat == 0)
                throw new EvolutionDatabaseException(
                    "Cannot instantiate IncidentCat with idIncidentCat == 0");

            // Get fills this new instance in place, so the caller receives either a loaded record
            // or an exception, never an empty record.
            DBIncidentCat f = new DBIncidentCat();
            f.Get(idIncidentCat);
            return f;
        }
        #endregion

        // METHODS

        #region Record methods
        /// <summary>
        /// Gets a record from the _rtblIncidentCat table.
        /// </summary>
        /// <param name="idIncidentCat"></param>
        public override void Get(int idIncidentCat)
        {
            string keyCriteria = null;

            // The key is formatted straight into the criteria text, so Get(5) ends up running
            // "select top 1 * from [_rtblIncidentCat] where idIncidentCat = 5", with the
            // whitespace of the verbatim string around the condition.
            keyCriteria = string.Format(@"
				idIncidentCat = {0} 
			", idIncidentCat);

            Get(keyCriteria);
        }

        /// <summary>
        /// Gets a record from the _rtblIncidentCat table.
        /// </summary>
        /// <param name="criteria">criteria to select the record by</param>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentCat");

            SqlConnection conn = dbConn;
            // The command text ends in "where " and the caller's criteria are appended as given.
            // Criteria must therefore be a complete SQL condition without the word where, for
            // example "cDescription = 'Hardware'".
            SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblIncidentCat] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // A null or empty criteria string throws before any connection work, since the
            // statement would otherwise end at a bare where.
            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _rtblIncidentCat record without criteria");

            cmd.CommandText += criteria;

            if (conn == null)
                throw new EvolutionDatabaseException("Record (_rtblIncidentCat) cannot be retrieved: database connection has not been initialised.");

            // A closed connection is opened here and this method does not close it again, so the
            // shared connection stays open for later calls.
            if (conn.State == ConnectionState.Closed) { conn.Open(); }

            // SqlClient refuses to run a command on a connection that has a pending local
            // transaction unless the command is given that transaction. For that reason every
            // method here copies DatabaseContext.DBTransaction onto its command when one is set.
            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            // SingleRow matches the top 1 in the query. There is no order by, so when several rows
            // fit the criteria, the server decides which one is read.
            SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

            // With no match the reader is closed before throwing, which frees the connection for
            // the next command. The message carries the trimmed criteria, such as "idIncidentCat =
            // 5".
            if (!dr.HasRows)
            {
                dr.Close();
                throw new EvolutionDatabaseException("IncidentCat record with '{0}' was not found.", criteria.Trim());
            }
            // The finally closes the reader even if readFields throws. SqlClient allows only one
            // open reader per connection unless multiple active result sets are enabled.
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

        #endregion

        #region GetID methods
        /// <summary>
        /// Get the DBIncidentCat with the supplied criteria.
        /// </summary>
        /// <param name="criteria">Criteria by which to retrieve the DBIncidentCat ID.</param>
        /// <returns>ID of the DBIncidentCat with the supplied criteria.</returns>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // With empty joins and order the query is "select top 1 idIncidentCat from
            // [_rtblIncidentCat] core where " followed by the criteria, or has no where clause at
            // all when criteria is empty.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Get the DBIncidentCat with the supplied criteria, optionally returning results in a specific order.
        /// </summary>
        /// <param name="joins">Joins to apply to query.</param>
        /// <param name="filters">Criteria by which to filter results.</param>
        /// <param name="order">Field list by which to order results.</param>
        /// <returns>ID of the DBIncidentCat with the supplied criteria.</returns>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentCat");

            SqlConnection conn = dbConn;
            // The table is aliased core so that joins and filters can name its columns
            // unambiguously. For example, joins "", filters "cDescription = 'Web'" and order
            // "idIncidentCat desc" give "select top 1 idIncidentCat from [_rtblIncidentCat] core
            // where cDescription = 'Web' order by idIncidentCat desc". Filters and order must be
            // empty strings rather than null, because their Length is read.
            SqlCommand cmd = new SqlCommand("select top 1 idIncidentCat" + " from [_rtblIncidentCat] core " + joins + (filters.Length > 0 ? " where " : string.Empty) + filters + (order.Length > 0 ? " order by " : string.Empty) + order, conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object testNull = null;
            if (conn.State == ConnectionState.Closed) { conn.Open(); }

            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            // ExecuteScalar returns null when the query yields no row, and that case is reported
            // as -1 rather than as an exception, so callers must test for -1.
            testNull = cmd.ExecuteScalar();
            if (testNull == null)
            {
                return -1;
            }

            // The single selected column is unboxed as an int, matching the integer key column.
            return ((int)testNull);
        }
        #endregion

        #region List methods
        /// <summary>
        /// Lists _rtblIncidentCat records.
        /// </summary>
        /// <param name="joins">joins to return specific records</param>
        /// <param name="filters">criteria to apply to the join</param>
        /// <returns>A DataTable containing the record list</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // Passing string.Empty as order leaves the order by clause out of the query.
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// lists _rtblIncidentCat records.
        /// </summary>
        /// <param name="joins">joins to return specific records</param>
        /// <param name="filters">criteria to apply to the join</param>
        /// <param name="order">column/s used to sort the records</param>
        /// <returns>A DataTable containing the record list</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentCat");

            SqlConnection conn = dbConn;
            // The query has the same shape as in GetID. Because the select list is *, any joined
            // tables also contribute their columns to the resulting DataTable.
            SqlCommand cmd = new SqlCommand("select * from [_rtblIncidentCat] core " + joins + (filters.Length > 0 ? " where " : string.Empty) + filters + (order.Length > 0 ? " order by " : string.Empty) + order, conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // There is no null check or Open here: SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards, while an already open connection is left
            // open.
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            da.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            da.Fill(dt);
            // A query that matches nothing still returns a DataTable, with its columns and zero
            // rows.
            return dt;
        }

        #endregion

        #region Insert methods
        /// <summary>
        /// Inserts the database record for the _rtblIncidentCat table.
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentCat");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);

            // Build SQL command
            StringBuilder sqlCommand = new StringBuilder();
            // The statement is built in three passes over writableFields.FieldNames, all in the
            // same order: the column list, the value placeholders and the parameters. Column n
            // therefore always pairs with placeholder n. With writable fields a and b the text
            // reads "insert into [_rtblIncidentCat] ( a ,b ) values ( @a ,@b ) select
            // scope_identity()".
            sqlCommand.Append("insert into [_rtblIncidentCat] (\n");

            bool firstParam = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                // firstParam puts a space before the first name and a comma before each later one,
                // so no trailing comma is left to strip.
                if (firstParam) { sqlCommand.Append("\t "); }
                else { sqlCommand.Append("\t,"); }

                sqlCommand.Append(fieldName + "\n");
                firstParam = false;
            }

            sqlCommand.Append(")\nvalues (\n");

            firstParam = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                // Each placeholder is the field name with an @ prefix, which is exactly the name
                // the parameter loop below adds.
                if (firstParam) { sqlCommand.Append("\t @"); }
                else { sqlCommand.Append("\t,@"); }

                sqlCommand.Append(fieldName + "\n");
                firstParam = false;
            }

            // scope_identity returns the identity generated by this insert in the current scope,
            // so triggers that insert into other tables do not change the returned ID.
            sqlCommand.Append(")\nselect scope_identity() ");

            cmd.CommandText = sqlCommand.ToString();

            foreach (string fieldName in writableFields.FieldNames)
            {
                // A date still equal to Defaults.NullDate is sent as DBNull, so an unset date is
                // stored as NULL rather than as the marker value. Every other value is passed
                // through, and AddWithValue infers its SQL type.
                if (fields[fieldName] is System.DateTime && ((System.DateTime)fields[fieldName]) == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // The connection is first used only after this check; building the command text and
            // parameters sends nothing to the server.
            if (conn == null)
                throw new EvolutionDatabaseException("Record (_rtblIncidentCat) cannot be inserted: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed) { conn.Open(); }

            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity comes back as a decimal, and Convert.ToInt32 turns it into the new
            // key. The key is written to rawFields under IDINCIDENTCAT, so after the call the
            // record holds the key the database assigned.
            rawFields[IDINCIDENTCAT] = System.Convert.ToInt32(cmd.ExecuteScalar());
        }
        #endregion

        #region Update methods
        /// <summary>
        /// Updates the database record for the _rtblIncidentCat table.
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentCat");

            // With nothing modified the method returns without touching the connection, so calling
            // Update on an unchanged record does nothing.
            if (modifiedFields.Count == 0)
                return;

            SqlConnection conn =DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);

            // Build SQL command
            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append("update [_rtblIncidentCat] set\n");

            bool firstParam = true;
            // Only modified columns go into the set list. With only cDescription changed the text
            // is "update [_rtblIncidentCat] set cDescription = @cDescription where idIncidentCat =
            // @idIncidentCat".
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (firstParam) { sqlCommand.Append("\t "); }
                else { sqlCommand.Append("\t,"); }

                sqlCommand.Append(fieldName + " = @" + fieldName + "\n");

                firstParam = false;
            }

            sqlCommand.Append("where ");

            sqlCommand.Append("idIncidentCat = @idIncidentCat\n");

            cmd.CommandText = sqlCommand.ToString();

            foreach (string fieldName in modifiedFields.FieldNames)
            {
                // This is the same NullDate-to-DBNull rule that Insert applies, here limited to
                // the modified fields.
                if (fields[fieldName] is System.DateTime && ((System.DateTime)fields[fieldName]) == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }
            // The record's own key value supplies the where parameter; it is added after all the
            // set parameters.
            cmd.Parameters.AddWithValue("@idIncidentCat", fields[IDINCIDENTCAT]);

            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed) { conn.Open(); }

            // When Defaults.OutputSqlToStream is on, the command goes to
            // Defaults.AddCommandToStream instead of being run, and the zero-rows check is
            // skipped.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                // A row count of 0 means no row with this key exists, and that is turned into an
                // exception instead of a silent success.
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }
        #endregion

        #region Delete methods
        /// <summary>
        /// Deletes the database record for the _rtblIncidentCat table.
        /// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentCat");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);

            // Build SQL command
            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append("delete from [_rtblIncidentCat] where ");

            bool firstParam = true;
            // The where clause is built from every name in readOnlyFields, joined with and. With
            // the key as the only such field it reads "delete from [_rtblIncidentCat] where
            // idIncidentCat = @idIncidentCat".
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // The and separator is written only before the second and later conditions, so a
                // single field leaves no dangling and.
                if (!firstParam) { sqlCommand.Append("\n\t and "); }

                sqlCommand.Append(fieldName + " = @" + fieldName + "\n");

                firstParam = false;
            }

            cmd.CommandText = sqlCommand.ToString();

            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // Unlike Insert and Update, no NullDate conversion is done here, so each value is
                // sent exactly as it is held in fields.
                cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed) { conn.Open(); }

            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The same stream-or-execute rule as in Update applies: under OutputSqlToStream
            // nothing is deleted and the zero-rows check is skipped.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes a record from the _rtblIncidentCat table.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delete(int idIncidentCat)
        {
            // The static form deletes by key alone, without loading a record first. An unknown key
            // affects zero rows and throws the same exception as the instance form.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentCat");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            cmd.CommandText = @"delete from [_rtblIncidentCat] 
				where idIncidentCat = @idIncidentCat ";
            cmd.Parameters.AddWithValue("@idIncidentCat", idIncidentCat);

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed) { conn.Open(); }

            if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // When the command is only streamed, an unknown key raises no exception, because the
            // row count is never checked.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        #endregion

        #region Field properties
        /// <summary>
        /// Gets or sets the idIncidentCat field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat.idIncidentCat</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public int idIncidentCat
        {
            // The key is read from readOnlyFields rather than fields, the same collection Delete
            // builds its where clause from.
            get { return (int)readOnlyFields[IDINCIDENTCAT]; }
            set { readOnlyFields[IDINCIDENTCAT] = value; }
        }

        /// <summary>
        /// Gets or sets the cDescription field.
        /// </summary>
        /// <remarks>Property maps to the database field: <strong>_rtblIncidentCat.cDescription</strong></remarks>
        public string cDescription
        {
            // The getter casts straight to string. The setter keeps the value non-null by storing
            // string.Empty in place of null.
            get { return (string)fields[CDESCRIPTION]; }
            set
            {
                if (value == null)
                {
                    fields[CDESCRIPTION] = string.Empty;
                    return;
                }

                // The limit is 32 characters inclusive: a 32-character value is stored, while a
                // 33-character one throws and leaves the previous value in place.
                if (value.Length > 32)
                    throw new EvolutionDatabaseException(
                        "Property value could not be set. Database field 'cDescription' in table '_rtblIncidentCat' accepts a maximum character length of 32.");
                fields[CDESCRIPTION] = value;
            }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_iBranchID field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_iBranchID</strong>.</para>
        /// <para>A writable field</para>
        /// </remarks>
        public int _rtblIncidentCat_iBranchID
        {
            // The branch field has both a getter and a setter, so it is one of the values a caller
            // may change before Insert or Update. The constructor also names this column as
            // branchIDFieldName.
            get { return (int)fields[_RTBLINCIDENTCAT_IBRANCHID]; }
            set { fields[_RTBLINCIDENTCAT_IBRANCHID] = value; }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_dCreatedDate field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_dCreatedDate</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public System.DateTime _rtblIncidentCat_dCreatedDate
        {
            get 
            {
                // A DBNull date is returned as Defaults.NullDate, so callers compare against that
                // value instead of checking for DBNull. There is no setter, so the date changes
                // only when a row is loaded.
                if (fields[_RTBLINCIDENTCAT_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate; 
                return (System.DateTime)fields[_RTBLINCIDENTCAT_DCREATEDDATE]; 
            }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_dModifiedDate field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_dModifiedDate</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public System.DateTime _rtblIncidentCat_dModifiedDate
        {
            get 
            {
                // The modified date uses the same DBNull-to-NullDate mapping as the created date.
                if (fields[_RTBLINCIDENTCAT_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate; 
                return (System.DateTime)fields[_RTBLINCIDENTCAT_DMODIFIEDDATE]; 
            }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_iCreatedBranchID field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_iCreatedBranchID</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public int _rtblIncidentCat_iCreatedBranchID
        {
            // The branch and agent audit IDs have getters only. They stay at the constructor's 0
            // until a row is loaded.
            get { return (int)fields[_RTBLINCIDENTCAT_ICREATEDBRANCHID]; }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_iModifiedBranchID field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_iModifiedBranchID</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public int _rtblIncidentCat_iModifiedBranchID
        {
            get { return (int)fields[_RTBLINCIDENTCAT_IMODIFIEDBRANCHID]; }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_iCreatedAgentID field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_iCreatedAgentID</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public int _rtblIncidentCat_iCreatedAgentID
        {
            // Like the other audit IDs, this value comes only from a loaded row; nothing in this
            // class assigns it.
            get { return (int)fields[_RTBLINCIDENTCAT_ICREATEDAGENTID]; }
        }

        /// <summary>
        /// Gets the _rtblIncidentCat_iModifiedAgentID field.
        /// </summary>
        /// <remarks>
        /// <para>Property maps to the database field: <strong>_rtblIncidentCat._rtblIncidentCat_iModifiedAgentID</strong>.</para>
        /// <para>A readonly field</para>
        /// </remarks>
        public int _rtblIncidentCat_iModifiedAgentID
        {
            get { return (int)fields[_RTBLINCIDENTCAT_IMODIFIEDAGENTID]; }
        }

        #endregion
        /// <summary>
        /// Clone this weakly typed instance 
        /// </summary>
        /// <returns>Return a clone of this instance</returns>
        public override object Clone() 
        {
            // MemberwiseClone copies references, so on its own the copy would share fieldManager,
            // and with it the field values, with the original.
            DBIncidentCat dBIncidentCat = MemberwiseClone() as DBIncidentCat;
            // Giving the copy its own cloned manager stops edits to one instance from showing up
            // in the other.
            dBIncidentCat.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // mapFieldManager is called on the copy only after its new manager is in place.
            dBIncidentCat.mapFieldManager();
            return dBIncidentCat;
        }
    }
}
