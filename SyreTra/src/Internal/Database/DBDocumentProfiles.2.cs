/*
 * Maps one row of the _etblDocProfiles table onto an object with typed properties and runs the
 * select, insert, update and delete SQL for it through a shared connection. The constructor
 * declares each column with a default value in fieldManager and marks idDocProfiles read-only. The
 * properties then read and write those values through the fields and readOnlyFields collections.
 * Get loads a row by key or by where-clause text, Insert writes the writable fields and keeps the
 * new identity, Update writes only modified fields keyed on idDocProfiles, and Delete matches on
 * the read-only fields. Static GetID and List run ad hoc queries with the table aliased as core.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// Provides access to the _etblDocProfiles database table.
    /// </summary>
    internal class DBDocumentProfiles : RecordWrapperBase, ICacheable
    {
        // public constants
        public const string TABLENAME							= "_etblDocProfiles";
        /// <summary>
        /// Each constant is used both as the key into the field collections and as the column name
        /// written into generated SQL, so it must match the table column exactly.
        /// </summary>
        public const string IDDOCPROFILES						= "idDocProfiles";
        public const string CCODE								= "cCode";
        public const string CDESCRIPTION						= "cDescription";
        public const string BACTIVE								= "bActive";
        public const string IDOCTYPE							= "iDocType";
        public const string IDOCSUBTYPE							= "iDocSubType";
        public const string BUSEDEFAULTS						= "bUseDefaults";
        public const string BAUTONUM							= "bAutoNum";
        public const string INEXTAUTONUM						= "iNextAutoNum";
        public const string IAUTONUMPADLENGTH					= "iAutoNumPadLength";
        public const string CAUTONUMPREFIX						= "cAutoNumPrefix";
        public const string BUNIQUENUM							= "bUniqueNum";
        public const string IDOCTRCODEID						= "iDocTrCodeID";
        public const string IDOCHOMELAYOUTID					= "iDocHomeLayoutID";
        public const string BDOCHOMELAYOUTPROMPT				= "bDocHomeLayoutPrompt";
        public const string IDOCFOREIGNLAYOUTID					= "iDocForeignLayoutID";
        public const string BDOCFOREIGNLAYOUTPROMPT				= "bDocForeignLayoutPrompt";
        public const string IEXCLUSIVEDOC						= "iExclusiveDoc";
        public const string ITAXPERDOC							= "iTaxPerDoc";
        public const string BHASBEENUSED						= "bHasBeenUsed";
        public const string BISUSERLAYOUT						= "bIsUserLayout";
        public const string BISUSERFOREIGNLAYOUT				= "bIsUserForeignLayout";
        public const string IDOCHOMEEMAILLAYOUTID				= "iDocHomeEmailLayoutID";
        public const string BDOCHOMEEMAILLAYOUTPROMPT			= "bDocHomeEmailLayoutPrompt";
        public const string BISUSEREMAILLAYOUT					= "bIsUserEmailLayout";
        public const string IDOCFOREIGNEMAILLAYOUTID			= "iDocForeignEmailLayoutID";
        public const string BDOCFOREIGNEMAILLAYOUTPROMPT		= "bDocForeignEmailLayoutPrompt";
        public const string BISUSERFOREIGNEMAILLAYOUT			= "bIsUserForeignEmailLayout";
        /// <summary>
        /// The branch and audit columns carry the table name as a prefix, and the same prefixed
        /// text is the field key.
        /// </summary>
        public const string _ETBLDOCPROFILES_IBRANCHID			= "_etblDocProfiles_iBranchID";
        public const string _ETBLDOCPROFILES_DCREATEDDATE		= "_etblDocProfiles_dCreatedDate";
        public const string _ETBLDOCPROFILES_DMODIFIEDDATE		= "_etblDocProfiles_dModifiedDate";
        public const string _ETBLDOCPROFILES_ICREATEDBRANCHID	= "_etblDocProfiles_iCreatedBranchID";
        public const string _ETBLDOCPROFILES_IMODIFIEDBRANCHID	= "_etblDocProfiles_iModifiedBranchID";
        public const string _ETBLDOCPROFILES_ICREATEDAGENTID	= "_etblDocProfiles_iCreatedAgentID";
        public const string _ETBLDOCPROFILES_IMODIFIEDAGENTID	= "_etblDocProfiles_iModifiedAgentID";

        /// <summary>
        /// Constructor.
        /// </summary>
        public DBDocumentProfiles()
        {
            // Output only appears when the shared trace switch is at verbose level.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocumentProfiles");
            // initialise simple fields
            fieldManager.Declare(IDDOCPROFILES, 0);
            fieldManager.Declare(CCODE, string.Empty);
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(BACTIVE, false);
            fieldManager.Declare(IDOCTYPE, 0);
            fieldManager.Declare(IDOCSUBTYPE, 0);
            fieldManager.Declare(BUSEDEFAULTS, false);
            fieldManager.Declare(BAUTONUM, false);
            fieldManager.Declare(INEXTAUTONUM, 0);
            fieldManager.Declare(IAUTONUMPADLENGTH, 0);
            fieldManager.Declare(CAUTONUMPREFIX, string.Empty);
            fieldManager.Declare(BUNIQUENUM, false);
            fieldManager.Declare(IDOCTRCODEID, 0);
            fieldManager.Declare(IDOCHOMELAYOUTID, 0);
            fieldManager.Declare(BDOCHOMELAYOUTPROMPT, false);
            fieldManager.Declare(IDOCFOREIGNLAYOUTID, 0);
            fieldManager.Declare(BDOCFOREIGNLAYOUTPROMPT, false);
            fieldManager.Declare(IEXCLUSIVEDOC, 0);
            fieldManager.Declare(ITAXPERDOC, 0);
            fieldManager.Declare(BHASBEENUSED, false);
            fieldManager.Declare(BISUSERLAYOUT, false);
            fieldManager.Declare(BISUSERFOREIGNLAYOUT, false);
            fieldManager.Declare(IDOCHOMEEMAILLAYOUTID, 0);
            fieldManager.Declare(BDOCHOMEEMAILLAYOUTPROMPT, false);
            fieldManager.Declare(BISUSEREMAILLAYOUT, false);
            fieldManager.Declare(IDOCFOREIGNEMAILLAYOUTID, 0);
            fieldManager.Declare(BDOCFOREIGNEMAILLAYOUTPROMPT, false);
            fieldManager.Declare(BISUSERFOREIGNEMAILLAYOUT, false);
            fieldManager.Declare(_ETBLDOCPROFILES_IBRANCHID, 0);
            // Defaults.NullDate is the in-memory marker for a missing date; Insert and Update send
            // it as DBNull, and the date getters turn DBNull back into it.
            fieldManager.Declare(_ETBLDOCPROFILES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLDOCPROFILES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLDOCPROFILES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLDOCPROFILES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLDOCPROFILES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLDOCPROFILES_IMODIFIEDAGENTID, 0);

            // setting readonly does not change the data.
            fieldManager.Declare(IDDOCPROFILES, 0, true);

            // initialise record identification details
            tableName = TABLENAME;
            // Stores which column holds the branch ID, next to the table name set just above.
            branchIDFieldName = _ETBLDOCPROFILES_IBRANCHID;
		}

        /// <summary>
        /// Returns the DBDocumentProfiles instance for the specified database record's primary key.
        /// </summary>
        public static DBDocumentProfiles GetRecord(int idDocProfiles)
        {
            // Emitted before the key is checked, so a rejected zero key is still traced.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocumentProfiles from PK");
            // Zero is refused before any SQL runs, so the caller gets a clear message instead of a
            // not-found error from the query.
            if (idDocProfiles == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate DocumentProfiles with idDocProfiles == 0");
            }

            // A new instance starts with the constructor defaults, and Get then overwrites them
            // from the row.
            DBDocumentProfiles instance = new DBDocumentProfiles();
            // Throws instead of returning a half-filled object if no row matches, because
            // Get(string) raises an exception when the reader has no rows.
            instance.Get(idDocProfiles);
            return instance;
        }

        /// <summary>
        /// Retrieves the record from _etblDocProfiles, matching on the table's primary key field(s).
        /// </summary>
        /// <param name="idDocProfiles">Matches on this table field: idDocProfiles (int)</param>
        public override void Get(int idDocProfiles)
        {
            // For idDocProfiles 42 the text becomes "idDocProfiles = 42" surrounded by newlines
            // and tabs. Get(string) appends it after "where", and its not-found message trims it
            // back to "idDocProfiles = 42".
            string criteria = string.Empty;
            criteria = string.Format(@"
				idDocProfiles = {0} 
			", idDocProfiles);
            this.Get(criteria);
        }

        /// <summary>
        /// Retrieves the DocumentProfiles record, using the supplied SQL where-clause.
        /// </summary>
        public override void Get(string criteria)
        {
            // Shared by both Get overloads, since Get(int) only builds the where-clause and comes
            // here.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblDocProfiles");

            // Uses the static connection held by RecordWrapperBase, so every wrapper shares one
            // connection and its open or closed state.
            SqlConnection dbConn		= RecordWrapperBase.dbConn;
            // The command text ends in "where " on purpose: the caller's criteria are appended
            // below, and "top 1" means only the first matching row is loaded even if several
            // match.
            SqlCommand	  dbCommand		= new SqlCommand("select top 1 * from [_etblDocProfiles] where ", dbConn);
            dbCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

            // Null or empty criteria are refused, because the command text would otherwise end
            // with a bare "where".
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve _etblDocProfiles record without criteria");
            }

            dbCommand.CommandText += criteria;

            // The null check comes before any use of the connection, so a missing connection gives
            // this message rather than a null-reference error on State.
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblDocProfiles) cannot be retrieved: database connection has not been initialised.");
            }

            // Only a closed connection is opened, and it is left open afterwards for later
            // commands to reuse.
            if (dbConn.State == ConnectionState.Closed)
            {
                dbConn.Open();
            }

            // Joining the ambient transaction is needed when one is active: SqlClient rejects a
            // command on a connection with a pending local transaction unless the command carries
            // that transaction.
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            // SingleRow lets the provider stop after the first row, which matches the "top 1" in
            // the SQL.
            SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

            // The reader is closed before throwing so the shared connection is not left with an
            // open reader that would block the next command on it.
            if (!reader.HasRows)
            {
                reader.Close();
                throw new EvolutionDatabaseException("DocumentProfiles record with '{0}' was not found.", criteria.Trim());
            }

            // The finally block closes the reader even if readFields throws, for example on a cast
            // from an unexpected column type.
            try
            {
                // Read moves onto the first row, which must happen before readFields can take
                // values from the reader.
                reader.Read();
                readFields(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Get ID using criteria only.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // Runs the query with no joins and no ordering; the criteria become the where-clause
            // as given.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Get ID using a join.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            // Returns the key of the first matching row, or -1 when no row matches.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblDocProfiles");

            SqlConnection dbConn	= RecordWrapperBase.dbConn;
            // With joins "", filters "core.cCode = 'X'" and order "" the text is "select top 1
            // idDocProfiles from [_etblDocProfiles] core  where core.cCode = 'X'". The core alias
            // lets joins and filters qualify columns, and passing null for filters or order throws
            // on Length.
            SqlCommand    dbCommand	= new SqlCommand("select top 1 idDocProfiles from [_etblDocProfiles] core " +
            joins +
            (filters.Length > 0 ? " where " + filters : string.Empty) +
            (order.Length > 0 ? " order by " + order : string.Empty)
            , dbConn);
            dbCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

            // Checked after the command is built, because a SqlCommand accepts a null connection
            // and only fails when it is run.
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object result = null;

            if (dbConn.State == ConnectionState.Closed)
            {
                dbConn.Open();
            }

            // Same rule as in Get: while a transaction is pending, the command must be attached to
            // it.
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            // ExecuteScalar returns the first column of the first row, or null when the query
            // yields no rows.
            result = dbCommand.ExecuteScalar();

            if (result == null)
            {
                // -1 marks "no row"; callers must test for it, since no exception is thrown here.
                return -1;
            }

            // A direct unboxing cast, which works because idDocProfiles is read as an int column.
            return (int) result;
        }

        /// <summary>
        /// List records using criteria.
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // Same as the three-argument List with no ordering, so row order is whatever the
            // server returns.
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// List records using criteria and order.
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            // Returns every matching row as a DataTable rather than as wrapper objects.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblDocProfiles");

            SqlConnection dbConn		= RecordWrapperBase.dbConn;
            // Same text pattern as GetID but selecting all columns with no row limit. For example
            // filters "core.bActive = 1" and order "core.cCode" give "select * from
            // [_etblDocProfiles] core  where core.bActive = 1 order by core.cCode".
            SqlCommand    dbCommand		= new SqlCommand("select * from [_etblDocProfiles] core " +
            joins +
            (filters.Length > 0 ? " where " + filters : string.Empty) +
            (order.Length > 0 ? " order by " + order : string.Empty)
            , dbConn);
            dbCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

            // The adapter runs the select and loads the rows into the new table; it opens a closed
            // connection for the fill and closes it again.
            SqlDataAdapter adapter	= new SqlDataAdapter();
            DataTable	   tbl		= new DataTable();

            adapter.SelectCommand = dbCommand;

            // Attached only when a transaction is active, as in the other queries.
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            adapter.Fill(tbl);

            return tbl;
        }

        /// <summary>
        /// Insert this record into the database.
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            // Builds one batch that inserts the writable fields and then selects the new identity
            // value.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblDocProfiles");

            SqlConnection dbConn	= RecordWrapperBase.dbConn;
            SqlCommand    dbCommand		= new SqlCommand(string.Empty, dbConn);

            StringBuilder SQL	= new StringBuilder();
            // Column names and parameter names come from the same writableFields.FieldNames
            // sequence, so the two lists stay in step.
            SQL.Append("insert into [_etblDocProfiles] (\n");

            bool first = true;

            foreach (string fldName in writableFields.FieldNames)
            {
                // The first name gets a leading space and later ones a leading comma, so the list
                // has no trailing comma. Two fields give "\t cCode\n\t,bActive\n".
                if (first)
                {
                    SQL.Append("\t ");
                }
                else
                {
                    SQL.Append("\t,");
                }
                SQL.Append(fldName + "\n");

                first = false;
            }
            
            // Closes the column list and opens the values list, which repeats the same names as
            // parameters.
            SQL.Append(")\nvalues (\n");

            first = true;

            foreach (string fldName in writableFields.FieldNames)
            {
                if (first)
                {
                    // Each value is the parameter "@" plus the field name, matching the parameters
                    // added below.
                    SQL.Append("\t @");
                }
                else
                {
                    SQL.Append("\t,@");
                }
                SQL.Append(fldName + "\n");

                first = false;
            }
            
            // scope_identity returns the identity created by this insert in the current scope, so
            // triggers that insert into other tables do not change the value returned.
            SQL.Append(")\nselect scope_identity() ");
            dbCommand.CommandText = SQL.ToString();

            foreach (string fldName in writableFields.FieldNames)
            {
                // A date equal to Defaults.NullDate is sent as DBNull so the column stores NULL
                // instead of that marker value.
                if (fields[fldName] is DateTime && (DateTime) fields[fldName] == Defaults.NullDate)
                {
                    dbCommand.Parameters.AddWithValue("@" + fldName, DBNull.Value);
                }
                
                else
                {
                    // Other values go in as stored; AddWithValue infers the SQL type from the
                    // value's runtime type.
                    dbCommand.Parameters.AddWithValue("@" + fldName, fields[fldName]);
                }
            }

            // All parameters are bound before the connection is checked, but nothing touches the
            // database until the check passes.
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblDocProfiles) cannot be inserted: database connection has not been initialised.");
            }

            if (dbConn.State == ConnectionState.Closed)
            {
                dbConn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            // The timeout is set just before the command runs; without it SqlClient would use its
            // own default.
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity yields a decimal, so Convert.ToInt32 is needed where a plain unboxing
			// cast to int would throw. The new key is written to rawFields.
			rawFields[IDDOCPROFILES] = Convert.ToInt32(dbCommand.ExecuteScalar());
        }

        /// <summary>
        /// Update this record in the database.
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            // Writes only the columns recorded in modifiedFields, keyed on the current
            // idDocProfiles.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblDocProfiles");

            // With nothing modified it returns before building a command, so no SQL runs and the
            // not-found check below is skipped.
            if (modifiedFields.Count == 0)
            {
                return;
            }
            
            // Takes its connection from DatabaseContext.DBConnection, while the other methods use
            // RecordWrapperBase.dbConn.
            SqlConnection dbConn	= DatabaseContext.DBConnection;
            SqlCommand    dbCommand		= new SqlCommand(string.Empty, dbConn);

            StringBuilder SQL	= new StringBuilder();

            SQL.Append("update [_etblDocProfiles] set\n");

            bool first = true;

            // For modified cCode and bActive the text becomes "update [_etblDocProfiles] set\n\t
            // cCode = @cCode\n\t,bActive = @bActive\nwhere idDocProfiles = @idDocProfiles\n", with
            // names in the order FieldNames returns them.
            foreach (string fldName in modifiedFields.FieldNames)
            {
                if (first)
                {
                    SQL.Append("\t ");
                }
                
                else
                {
                    SQL.Append("\t,");
                }

                SQL.Append(fldName + " = @" + fldName + "\n");

                first = false;
            }

            SQL.Append("where ");
            // The key parameter is bound separately below, from the fields value of IDDOCPROFILES.
            SQL.Append("idDocProfiles = @idDocProfiles\n");

            dbCommand.CommandText = SQL.ToString();

            foreach (string fldName in modifiedFields.FieldNames)
            {
                // NullDate values become DBNull here, the same rule Insert applies.
                if (fields[fldName] is DateTime && (DateTime) fields[fldName] == Defaults.NullDate)
                {
                    dbCommand.Parameters.AddWithValue("@" + fldName, DBNull.Value);
                }
                
                else
                {
                    dbCommand.Parameters.AddWithValue("@" + fldName, fields[fldName]);
                }
            }

            // Supplies the key for the where-clause.
            dbCommand.Parameters.AddWithValue("@idDocProfiles", fields[IDDOCPROFILES]);
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            if (dbConn.State == ConnectionState.Closed)
            {
                dbConn.Open();
            }

            // When OutputSqlToStream is set, the fully built command goes to the stream and is not
            // executed, so the database is not changed and no row-count check happens.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(dbCommand);
                return;
            }

            // Zero affected rows means no row had this key, and that is reported as an exception
            // rather than ignored.
            if (dbCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Delete this record from the database.
        /// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
            // Deletes the row matched by all read-only fields joined with "and".
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblDocProfiles");

            SqlConnection dbConn	= RecordWrapperBase.dbConn;
            SqlCommand    dbCommand		= new SqlCommand(string.Empty, dbConn);

            StringBuilder SQL	= new StringBuilder();

            SQL.Append("delete from [_etblDocProfiles] where ");

            bool first = true;

            // No "and" goes before the first condition. If idDocProfiles is the only read-only
            // field, the text is "delete from [_etblDocProfiles] where idDocProfiles =
            // @idDocProfiles\n".
            foreach (string fldName in readOnlyFields.FieldNames)
            {
                if (!first)
                {
                    SQL.Append("\n\t and ");
                }
            
                SQL.Append(fldName + " = @" + fldName + "\n");

                first = false;
            }

            dbCommand.CommandText = SQL.ToString();

            // Parameters use the same names as the conditions and take their values from fields.
            foreach (string fldName in readOnlyFields.FieldNames)
            {
                dbCommand.Parameters.AddWithValue("@" + fldName, fields[fldName]);
            }
            
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            if (dbConn.State == ConnectionState.Closed)
            {
                dbConn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // As in Update, the command is only sent to the stream and is not executed while
            // stream output is on.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(dbCommand);
                return;
            }

            // A zero count means the matched row no longer exists, and that is raised as an
            // exception.
            if (dbCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Delete this record from the database.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delete(int idDocProfiles)
        {
            // Deletes by key alone, without loading a record first.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblDocProfiles");

            SqlConnection dbConn	= RecordWrapperBase.dbConn;
            SqlCommand    dbCommand		= new SqlCommand(string.Empty, dbConn);

            // The key is bound as a parameter, not formatted into the text.
            dbCommand.CommandText = @"delete from [_etblDocProfiles] 
				where idDocProfiles = @idDocProfiles ";
            dbCommand.Parameters.AddWithValue("@idDocProfiles", idDocProfiles);

            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            if (dbConn.State == ConnectionState.Closed)
            {
                dbConn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Stream mode gives the same early return as in the instance Delete, so nothing is
            // deleted.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(dbCommand);
                return;
            }

            // Zero affected rows raises the same exception as the other write methods.
            if (dbCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        #region Field properties
        
        /// <summary>
        /// Item ID - identity - PK
        /// <para>Type - integer</para>
        /// </summary>
        public int idDocProfiles
        {
            // The key is read from and written to readOnlyFields, not fields, because the
            // constructor declared it read-only.
            get { return (int) readOnlyFields[IDDOCPROFILES]; }
			set { readOnlyFields[IDDOCPROFILES] = value; }
        }
        /// <summary>
        /// Profile Code
        /// <para>Type - varchar(20)</para>
        /// </summary>
        public string cCode
        {
            // The getter's cast assumes the stored value is a string, which the string.Empty
            // default and the setter guarantee.
            get { return (string) fields[CCODE]; }
			set
			{
				// Null is stored as an empty string, so the getter never returns null and the
				// column never receives NULL from this property.
				if (value == null)
				{
					fields[CCODE] = string.Empty; return;
				}
				// Values over 20 characters throw before anything is stored, so the previous value
				// stays. 20 characters is accepted and 21 is refused.
				if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCode' in table '_etblDocProfiles' accepts a maximum character length of 20.");
				}
				fields[CCODE] = value;
			}
        }
        /// <summary>
        /// Profile Description
        /// <para>Type - varchar(120)</para>
        /// </summary>
        public string cDescription
        {
            get { return (string) fields[CDESCRIPTION]; }
			set
			{
				// Null is stored as empty text, as in cCode.
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty; return;
				}
				// The limit here is 120 characters, matching the column width given in the
				// summary.
				if (value.Length > 120)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblDocProfiles' accepts a maximum character length of 120.");
				}
				fields[CDESCRIPTION] = value;
			}
        }
        /// <summary>
        /// Is the record active?
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bActive
        {
            // A direct cast, so the value stored under this key must be a bool.
            get { return (bool) fields[BACTIVE]; }
			set { fields[BACTIVE] = value; }
        }
        /// <summary>
        /// Doc Type
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocType
        {
            get { return (int) fields[IDOCTYPE]; }
			set { fields[IDOCTYPE] = value; }
        }
        /// <summary>
        /// Doc Sub Type
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocSubType
        {
            get { return (int) fields[IDOCSUBTYPE]; }
			set { fields[IDOCSUBTYPE] = value; }
        }
        /// <summary>
        /// Use Defaults
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bUseDefaults
        {
            get { return (bool) fields[BUSEDEFAULTS]; }
			set { fields[BUSEDEFAULTS] = value; }
        }
        /// <summary>
        /// Auto Number
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bAutoNum
        {
            get { return (bool) fields[BAUTONUM]; }
			set { fields[BAUTONUM] = value; }
        }
        /// <summary>
        /// Next Auto Number
        /// <para>Type - integer</para>
        /// </summary>
        public int iNextAutoNum
        {
            // Stored as given with no range check; any int, negative included, is accepted.
            get { return (int) fields[INEXTAUTONUM]; }
			set { fields[INEXTAUTONUM] = value; }
        }
        /// <summary>
        /// Auto Number Pad Length
        /// <para>Type - integer</para>
        /// </summary>
        public int iAutoNumPadLength
        {
            // No range check is applied to the pad length.
            get { return (int) fields[IAUTONUMPADLENGTH]; }
			set { fields[IAUTONUMPADLENGTH] = value; }
        }
        /// <summary>
        /// Auto Number Prefix
        /// <para>Type - varchar(20)</para>
        /// </summary>
        public string cAutoNumPrefix
        {
            get { return (string) fields[CAUTONUMPREFIX]; }
			set
			{
				// Null becomes empty text, the same handling as cCode.
				if (value == null)
				{
					fields[CAUTONUMPREFIX] = string.Empty; return;
				}
				// A 20-character limit, the same as cCode.
				if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumPrefix' in table '_etblDocProfiles' accepts a maximum character length of 20.");
				}
				fields[CAUTONUMPREFIX] = value;
			}
        }
        /// <summary>
        /// Unique Number
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bUniqueNum
        {
            get { return (bool) fields[BUNIQUENUM]; }
			set { fields[BUNIQUENUM] = value; }
        }
        /// <summary>
        /// Doc Transaction Code ID
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocTrCodeID
        {
            get { return (int) fields[IDOCTRCODEID]; }
			set { fields[IDOCTRCODEID] = value; }
        }
        /// <summary>
        /// Doc Home Layout ID
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocHomeLayoutID
        {
            get { return (int) fields[IDOCHOMELAYOUTID]; }
			set { fields[IDOCHOMELAYOUTID] = value; }
        }
        /// <summary>
        /// Doc Home Layout Prompt
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bDocHomeLayoutPrompt
        {
            get { return (bool) fields[BDOCHOMELAYOUTPROMPT]; }
			set { fields[BDOCHOMELAYOUTPROMPT] = value; }
        }
        /// <summary>
        /// Doc Foreign Layout ID
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocForeignLayoutID
        {
            get { return (int) fields[IDOCFOREIGNLAYOUTID]; }
			set { fields[IDOCFOREIGNLAYOUTID] = value; }
        }
        /// <summary>
        /// Doc Foreign Layout Prompt
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bDocForeignLayoutPrompt
        {
            get { return (bool) fields[BDOCFOREIGNLAYOUTPROMPT]; }
			set { fields[BDOCFOREIGNLAYOUTPROMPT] = value; }
        }
        /// <summary>
        /// Exclusive Doc
        /// <para>Type - integer</para>
        /// </summary>
        public int iExclusiveDoc
        {
            get { return (int) fields[IEXCLUSIVEDOC]; }
			set { fields[IEXCLUSIVEDOC] = value; }
        }
        /// <summary>
        /// Tax Per Doc
        /// <para>Type - integer</para>
        /// </summary>
        public int iTaxPerDoc
        {
            get { return (int) fields[ITAXPERDOC]; }
			set { fields[ITAXPERDOC] = value; }
        }
        /// <summary>
        /// Has Been Used
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bHasBeenUsed
        {
            get { return (bool) fields[BHASBEENUSED]; }
			set { fields[BHASBEENUSED] = value; }
        }
        /// <summary>
        /// Is User Layout
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bIsUserLayout
        {
            get { return (bool) fields[BISUSERLAYOUT]; }
			set { fields[BISUSERLAYOUT] = value; }
        }
        /// <summary>
        /// Is User Foreign Layout
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bIsUserForeignLayout
        {
            get { return (bool) fields[BISUSERFOREIGNLAYOUT]; }
			set { fields[BISUSERFOREIGNLAYOUT] = value; }
        }
        /// <summary>
        /// Doc Home Email Layout ID
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocHomeEmailLayoutID
        {
            get { return (int) fields[IDOCHOMEEMAILLAYOUTID]; }
			set { fields[IDOCHOMEEMAILLAYOUTID] = value; }
        }
        /// <summary>
        /// Doc Home Email Layout Prompt
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bDocHomeEmailLayoutPrompt
        {
            get { return (bool) fields[BDOCHOMEEMAILLAYOUTPROMPT]; }
			set { fields[BDOCHOMEEMAILLAYOUTPROMPT] = value; }
        }
        /// <summary>
        /// Is User Email Layout
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bIsUserEmailLayout
        {
            get { return (bool) fields[BISUSEREMAILLAYOUT]; }
			set { fields[BISUSEREMAILLAYOUT] = value; }
        }
        /// <summary>
        /// Doc Foreign Email Layout ID
        /// <para>Type - integer</para>
        /// </summary>
        public int iDocForeignEmailLayoutID
        {
            get { return (int) fields[IDOCFOREIGNEMAILLAYOUTID]; }
			set { fields[IDOCFOREIGNEMAILLAYOUTID] = value; }
        }
        /// <summary>
        /// Doc Foreign Email Layout Prompt
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bDocForeignEmailLayoutPrompt
        {
            get { return (bool) fields[BDOCFOREIGNEMAILLAYOUTPROMPT]; }
			set { fields[BDOCFOREIGNEMAILLAYOUTPROMPT] = value; }
        }
        /// <summary>
        /// Is User Foreign Email Layout
        /// <para>Type - Flag</para>
        /// </summary>
        public bool bIsUserForeignEmailLayout
        {
            get { return (bool) fields[BISUSERFOREIGNEMAILLAYOUT]; }
			set { fields[BISUSERFOREIGNEMAILLAYOUT] = value; }
        }
        /// <summary>
        /// Branch ID
        /// <para>Type - integer</para>
        /// </summary>
        public int _etblDocProfiles_iBranchID
        {
            // The column named by branchIDFieldName in the constructor; this is the only
            // audit-style field with a setter.
            get { return (int) fields[_ETBLDOCPROFILES_IBRANCHID]; }
			set { fields[_ETBLDOCPROFILES_IBRANCHID] = value; }
        }
        /// <summary>
        /// Date Created
        /// <para>Type - datetime</para>
        /// </summary>
        public DateTime _etblDocProfiles_dCreatedDate
        {
            // Returns Defaults.NullDate when the stored value is DBNull, so callers test against
            // that marker instead of handling DBNull.
            get { if (fields[_ETBLDOCPROFILES_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_ETBLDOCPROFILES_DCREATEDDATE]; }
        }
        /// <summary>
        /// Date Modified
        /// <para>Type - datetime</para>
        /// </summary>
        public DateTime _etblDocProfiles_dModifiedDate
        {
            // Same DBNull-to-NullDate mapping as the created date.
            get { if (fields[_ETBLDOCPROFILES_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_ETBLDOCPROFILES_DMODIFIEDDATE]; }
        }
        /// <summary>
        /// Created Branch ID
        /// <para>Type - integer</para>
        /// </summary>
        public int _etblDocProfiles_iCreatedBranchID
        {
            // Get-only, so code can read the value but cannot change it through this class.
            get { return (int) fields[_ETBLDOCPROFILES_ICREATEDBRANCHID]; }
        }
        /// <summary>
        /// Modified Branch ID
        /// <para>Type - integer</para>
        /// </summary>
        public int _etblDocProfiles_iModifiedBranchID
        {
            // Get-only like the other audit values.
            get { return (int) fields[_ETBLDOCPROFILES_IMODIFIEDBRANCHID]; }
        }
        /// <summary>
        /// Created Agent ID
        /// <para>Type - integer</para>
        /// </summary>
        public int _etblDocProfiles_iCreatedAgentID
        {
            // Get-only; the cast needs an int under this key, which the 0 default provides.
            get { return (int) fields[_ETBLDOCPROFILES_ICREATEDAGENTID]; }
        }
        /// <summary>
        /// Modified Agent ID
        /// <para>Type - integer</para>
        /// </summary>
        public int _etblDocProfiles_iModifiedAgentID
        {
            // Get-only, the same as the created agent ID.
            get { return (int) fields[_ETBLDOCPROFILES_IMODIFIEDAGENTID]; }
        }
        #endregion

        #region Cacheable implementation
        /// <summary>
        /// Produces a copy that holds its own field manager instead of sharing the original's.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies fields shallowly, so right after this line the clone still
            // refers to the original's fieldManager.
            DBDocumentProfiles clone = MemberwiseClone() as DBDocumentProfiles;
            // Replaces the shared reference with a cloned manager so changes to the clone's fields
            // go to a separate manager.
            clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
            // Runs after the new manager is assigned, so the mapping is done against the clone's
            // own manager.
            clone.mapFieldManager();
            return clone;
        }
        #endregion
    }
}
