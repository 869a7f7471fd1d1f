/*
 * Maps rows of the _etblMajorIndustryCodes table to an object whose column values are held in
 * field collections kept by the base record wrapper, and issues the SQL to read, list, insert,
 * update and delete those rows. The constructor declares each column with a starting value. Get or
 * GetRecord then fills the object from the first matching row, and the property setters change
 * values in the fields collection. Insert builds its column list from writableFields, Update from
 * modifiedFields and the instance Delete from readOnlyFields, so the collection a column sits in
 * decides which statements include it. Each command uses a statically held connection,
 * DatabaseContext's default timeout and, when one is set, DatabaseContext's current transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// Each instance holds one row's values, while the static members query the table without
    /// needing an instance.
    /// </summary>
    internal class DBMajorIndustryCodes : RecordWrapperBase, ICacheable
    {
        // Declare database view: _etblMajorIndustryCodes
        public const string TABLENAME = "_etblMajorIndustryCodes";
        /// <summary>
        /// Each column name is used both as a key into the field collections and as the SQL column
        /// and parameter name, so it must match the table's column exactly.
        /// </summary>
        public const string IDMAJORINDUSTRYCODE = "idMajorIndustryCode";
        public const string CMAJORINDUSTRYCODE = "cMajorIndustryCode";
        public const string CMAJORINDUSTRYDESCRIPTION = "cMajorIndustryDescription";
        public const string _ETBLMAJORINDUSTRYCODES_IBRANCHID = "_etblMajorIndustryCodes_iBranchID";
        public const string _ETBLMAJORINDUSTRYCODES_DCREATEDDATE = "_etblMajorIndustryCodes_dCreatedDate";
        public const string _ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE = "_etblMajorIndustryCodes_dModifiedDate";
        public const string _ETBLMAJORINDUSTRYCODES_ICREATEDBRANCHID = "_etblMajorIndustryCodes_iCreatedBranchID";
        public const string _ETBLMAJORINDUSTRYCODES_IMODIFIEDBRANCHID = "_etblMajorIndustryCodes_iModifiedBranchID";
        public const string _ETBLMAJORINDUSTRYCODES_ICREATEDAGENTID = "_etblMajorIndustryCodes_iCreatedAgentID";
        public const string _ETBLMAJORINDUSTRYCODES_IMODIFIEDAGENTID = "_etblMajorIndustryCodes_iModifiedAgentID";
        public const string IMAJORINDUSTRYCATEGORY = "iMajorIndustryCategory";

        // Construct record wrapper
        public DBMajorIndustryCodes()
        {
            // Trace.WriteLineIf writes only when the shared trace switch is at verbose level and
            // adds no output otherwise.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating MajorIndustryCodes");

            // Declare all fields in table
            fieldManager.Declare(IDMAJORINDUSTRYCODE, 0);
            // Each Declare gives a column its starting value. Strings start empty and integers
            // start at zero, so a new object reads back these values until Get or a setter changes
            // them.
            fieldManager.Declare(CMAJORINDUSTRYCODE, String.Empty);
            fieldManager.Declare(CMAJORINDUSTRYDESCRIPTION, String.Empty);
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_IBRANCHID, 0);
            // Dates start at Defaults.NullDate rather than null. Insert and Update send that value
            // as DBNull, and the date getters turn a DBNull back into Defaults.NullDate.
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(IMAJORINDUSTRYCATEGORY, 0);
            // The key is declared a second time with a third argument of true. The
            // idMajorIndustryCode property reads and writes it through readOnlyFields, and the
            // instance Delete builds its where clause from that collection.
            fieldManager.Declare(IDMAJORINDUSTRYCODE, 0, true);

            // These pass the table name and the branch column name to the base wrapper's fields.
            tableName = TABLENAME;
            branchIDFieldName = _ETBLMAJORINDUSTRYCODES_IBRANCHID;
        }

        /// <summary>
        /// Implementation of "GetRecord"
        /// </summary>
        public static DBMajorIndustryCodes GetRecord(int idMajorIndustryCode)
        {
            // GetRecord looks up a row by key and returns a filled object. It rejects zero before
            // any database work, then delegates to Get(int), so a missing row surfaces as the
            // not-found exception thrown by Get(string).
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating MajorIndustryCodes from PK");

            // Check for blank PK
            if (idMajorIndustryCode == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate MajorIndustryCodes with idMajorIndustryCode == 0");
            }

            // Construct new object
            DBMajorIndustryCodes r = new DBMajorIndustryCodes();
            // If no row matches, Get throws and the new object is never returned.
            r.Get(idMajorIndustryCode);
            return r;
        }

        /// <summary>
        /// Implementation of "Get"
        /// </summary>
        public override void Get(int idMajorIndustryCode)
        {
            // Builds a where fragment from the key alone and passes it to Get(string). For key 5
            // the text is idMajorIndustryCode = 5 wrapped in line breaks and tabs, which the
            // not-found message later trims away.
            string criteria = null;
            // Construct criteria
            criteria = String.Format("\r\n\t\t\t\t{0} = {1} \r\n\t\t\t", IDMAJORINDUSTRYCODE, idMajorIndustryCode);
            Get(criteria);
        }

        /// <summary>
        /// Implementation of "Get"
        /// </summary>
        public override void Get(string criteria)
        {
            // criteria is appended verbatim after where, so it must be a complete SQL condition on
            // this table's columns. Only the first matching row is taken.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblMajorIndustryCodes");

            // Create and configure command object
            SqlConnection conn = RecordWrapperBase.dbConn;
            // The select text ends with where followed by a space, so the criteria appended below
            // completes the statement.
            SqlCommand cmd = new SqlCommand("select top 1 * from [_etblMajorIndustryCodes] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Add the criteria
            if (String.IsNullOrEmpty(criteria))
            {
                // Null or empty criteria is rejected before the connection is touched, since the
                // select would otherwise end in a bare where.
                throw new EvolutionException("Cannot retrieve _etblMajorIndustryCodes record without criteria");
            }
            cmd.CommandText += criteria;

            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblMajorIndustryCodes) cannot be retrieved: database connection has not been initialised.");
            }

            // A closed shared connection is opened here and is not closed by this method, so later
            // calls find it open.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            // A command on a connection with a pending local transaction must carry that
            // transaction or ADO.NET refuses to run it. Attaching it also lets this read see the
            // transaction's uncommitted changes.
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // Optimisation: Use CommandBehavior.Single Row to tell the database that we only need one row
            SqlDataReader recordset = cmd.ExecuteReader(CommandBehavior.SingleRow);

            // If there's no matching data, throw
            if (!recordset.HasRows)
            {
                // The reader is closed before throwing because, without MARS, a connection allows
                // only one open reader, and a leftover one would block the next command on this
                // shared connection.
                recordset.Close();
                throw new EvolutionDatabaseException("MajorIndustryCodes record with '{0}' was not found.", criteria.Trim());
            }

            // try/finally closes the reader even when Read or readFields throws, for the same
            // reason.
            try
            {
                // Load first record into this object
                recordset.Read();
                // readFields receives the reader already positioned on the matching row by the
                // Read call above.
                readFields(recordset);
            }
            finally
            {
                // As this isn't a cursor operation we don't need to move to the next row
                recordset.Close();
            }
        }

        /// <summary>
        /// Treats the whole argument as the filter, with no joins and no ordering.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(String.Empty, criteria, String.Empty);
        }

        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            // Returns the key of the first matching row, or -1 when no row matches, because
            // ExecuteScalar returns null for an empty result.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblMajorIndustryCodes");

            // Create and configure command object
            SqlConnection conn = RecordWrapperBase.dbConn;
            // The table is aliased core so joins and filters can qualify its columns as
            // core.column. joins is inserted as given, and where or order by is added only for a
            // non-empty filter or order. For example, filters cMajorIndustryCode = 'A' with empty
            // joins and order gives select top 1 idMajorIndustryCode from
            // [_etblMajorIndustryCodes] core  where cMajorIndustryCode = 'A'. A null filters or
            // order throws NullReferenceException at Length.
            SqlCommand cmd = new SqlCommand("select top 1 idMajorIndustryCode from [_etblMajorIndustryCodes] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object returnValue = null;

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            returnValue = cmd.ExecuteScalar();
            if (returnValue == null)
            {
                return -1;
            }
            // The unboxing cast requires the returned column value to be a boxed int.
            return (int)returnValue;
        }

        /// <summary>
        /// Lists every matching row with no order by clause.
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, String.Empty);
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblMajorIndustryCodes");

            // Create and configure command object
            SqlConnection conn = RecordWrapperBase.dbConn;
            // Builds the statement the same way as GetID but selects every column of every
            // matching row. With empty joins, filters and order, the whole table is returned.
            SqlCommand cmd = new SqlCommand("select * from [_etblMajorIndustryCodes] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Configure data adapter
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable res = new DataTable();
            da.SelectCommand = cmd;

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // This method never opens the connection itself. SqlDataAdapter.Fill opens a closed
            // connection and closes it again afterwards, and leaves an already open one open.
            da.Fill(res);
            return res;
        }

        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblMajorIndustryCodes");

            // Create and configure command object
            SqlConnection conn = RecordWrapperBase.dbConn;
            // The command starts with empty text because the statement depends on which columns
            // are in writableFields.
            SqlCommand cmd = new SqlCommand("", conn);

            // Create INSERT query, including all writable fields
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into [_etblMajorIndustryCodes] (\n");
            // first decides whether a comma leads the entry, so the list has no leading or
            // trailing comma. With writable columns A and B, the finished text is insert into
            // [_etblMajorIndustryCodes] ( A ,B ) values ( @A ,@B ) select scope_identity(), laid
            // out with line breaks and tabs.
            bool first = true;
            foreach (string col in writableFields.FieldNames)
            {
                if (first)
                {
                    sql.Append("\t ");
                }
                else
                {
                    sql.Append("\t,");
                }
                sql.Append(col + "\n");
                first = false;
            }

            sql.Append(")\nvalues (\n");
            // The values list reads writableFields.FieldNames again, in the same order as the
            // column list, so each parameter lines up with its column.
            first = true;
            foreach (string col in writableFields.FieldNames)
            {
                if (first)
                {
                    sql.Append("\t @");
                }
                else
                {
                    sql.Append("\t,@");
                }

                sql.Append(col + "\n");
                first = false;
            }

            // scope_identity returns the identity value generated by this insert in the current
            // scope, and ExecuteScalar reads it back as the new key.
            sql.Append(")\nselect scope_identity() ");

            // Give constructed command text to the command object
            cmd.CommandText = sql.ToString();

            // Add parameters for each field; copies current values of fields to parameters
            foreach (string col in writableFields.FieldNames)
            {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so the column is stored
                // as NULL. Every other value is sent unchanged.
                if (fields[col] is DateTime && (DateTime)fields[col] == Defaults.NullDate)
                {
                    cmd.Parameters.AddWithValue("@" + col, DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + col, fields[col]);
                }
            }

            // Exceute SQL query
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblMajorIndustryCodes) cannot be inserted: database connection has not been initialised.");
            }

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // scope_identity comes back as a decimal, so Convert.ToInt32 is used instead of a
            // cast. The new key is written through rawFields rather than through the
            // idMajorIndustryCode setter.
            rawFields[IDMAJORINDUSTRYCODE] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblMajorIndustryCodes");

            // With nothing modified, no statement is built and the database is not contacted.
            if (modifiedFields.Count == 0)
            {
                return;
            }

            // Create and configure command object
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", conn);

            // Create UPDATE query, including all modified fields
            StringBuilder sql = new StringBuilder();
            sql.Append("update [_etblMajorIndustryCodes] set\n");
            // Only modified columns are set. With cMajorIndustryCode and iMajorIndustryCategory
            // modified, the text becomes update [_etblMajorIndustryCodes] set cMajorIndustryCode =
            // @cMajorIndustryCode ,iMajorIndustryCategory = @iMajorIndustryCategory where
            // idMajorIndustryCode = @idMajorIndustryCode.
            bool first = true;
            foreach (string col in modifiedFields.FieldNames)
            {
                if (first)
                {
                    sql.Append("\t ");
                }
                else
                {
                    sql.Append("\t,");
                }
                sql.Append(col + " = @" + col + "\n");
                first = false;
            }

            sql.Append("where ");
            // The row is located by its key alone, so the key loaded by Get or Insert must still
            // be held by the object.
            sql.Append("idMajorIndustryCode = @idMajorIndustryCode" + "\n");

            // Give constructed command text to the command object
            cmd.CommandText = sql.ToString();

            // Add parameters for each field; copies current values of fields to parameters
            foreach (string col in modifiedFields.FieldNames)
            {
                // Applies the same Defaults.NullDate to DBNull mapping as Insert.
                if (fields[col] is DateTime && (DateTime)fields[col] == Defaults.NullDate)
                {
                    cmd.Parameters.AddWithValue("@" + col, DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + col, fields[col]);
                }
            }

            // The key parameter is added separately because the where clause needs it even when
            // the key is not among the modified fields.
            cmd.Parameters.AddWithValue("@idMajorIndustryCode", fields[IDMAJORINDUSTRYCODE]);

            // Exceute SQL query
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            // When OutputSqlToStream is on, the prepared command goes to
            // Defaults.AddCommandToStream and the method returns without executing it, so the
            // row-count check below does not run.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmd);
                return;
            }

            int rows = cmd.ExecuteNonQuery();
            // Zero affected rows means no row with this key exists any more. That case is raised
            // as an exception rather than ignored.
            if (rows == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblMajorIndustryCodes");

            // Create and configure command object
            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            // Create DELETE query, referencing read-only fields
            StringBuilder sql = new StringBuilder();
            // Conditions on each read-only column are joined with and. If readOnlyFields holds
            // only idMajorIndustryCode, the text is delete from [_etblMajorIndustryCodes] where
            // idMajorIndustryCode = @idMajorIndustryCode.
            sql.Append("delete from [_etblMajorIndustryCodes] where ");
            bool first = true;
            foreach (string col in readOnlyFields.FieldNames)
            {
                if (!first)
                {
                    sql.Append("\n\t and ");
                }

                sql.Append(col + " = @" + col + "\n");
                first = false;
            }

            // Give constructed command text to the command object
            cmd.CommandText = sql.ToString();

            // Add parameters for each field; copies current values of fields to parameters
            foreach (string col in readOnlyFields.FieldNames)
            {
                // Unlike Insert and Update, values are passed unchanged here, with no
                // Defaults.NullDate to DBNull mapping.
                cmd.Parameters.AddWithValue("@" + col, fields[col]);
            }

            // Exceute SQL query
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // As in Update, streaming mode records the command instead of running it and skips the
            // row-count check.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmd);
                return;
            }

            int rows = cmd.ExecuteNonQuery();
            if (rows == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough]
        public static void Delete(int idMajorIndustryCode)
        {
            // Deletes by key without loading the row first. Unlike GetRecord, it does not reject
            // zero, so a zero key only leads to the zero-rows exception when no such row exists.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblMajorIndustryCodes");

            // Create and configure command object
            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            // Create DELETE query on the primary key
            cmd.CommandText = "delete from [_etblMajorIndustryCodes] \r\n\t\t\t\twhere idMajorIndustryCode = @idMajorIndustryCode ";
            // The key is passed as a parameter rather than formatted into the command text.
            cmd.Parameters.AddWithValue("@idMajorIndustryCode", idMajorIndustryCode);

            // Exceute SQL query
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmd);
                return;
            }

            int rows = cmd.ExecuteNonQuery();
            if (rows == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Implementation of "idMajorIndustryCode"
        /// </summary>
        public int idMajorIndustryCode
        {
            // The key is kept in readOnlyFields, while the other properties use fields.
            get { return (int)readOnlyFields[IDMAJORINDUSTRYCODE]; }
            set { readOnlyFields[IDMAJORINDUSTRYCODE] = value; }
        }

        /// <summary>
        /// Implementation of "cMajorIndustryCode"
        /// </summary>
        public string cMajorIndustryCode
        {
            get { return (string)fields[CMAJORINDUSTRYCODE]; }
            set
            {
                // Null is stored as an empty string. A value of 21 or more characters throws
                // before anything is stored, while exactly 20 characters is accepted.
                if (value == null)
                {
                    value = String.Empty;
                }
                else if (value.Length > 20)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMajorIndustryCode' in table '_etblMajorIndustryCodes' accepts a maximum character length of 20.");
                }
                fields[CMAJORINDUSTRYCODE] = value;
            }
        }

        /// <summary>
        /// Implementation of "cMajorIndustryDescription"
        /// </summary>
        public string cMajorIndustryDescription
        {
            get { return (string)fields[CMAJORINDUSTRYDESCRIPTION]; }
            set
            {
                // Same rule as cMajorIndustryCode with a limit of 100: null becomes empty, 101
                // characters throws and 100 is accepted.
                if (value == null)
                {
                    value = String.Empty;
                }
                else if (value.Length > 100)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMajorIndustryDescription' in table '_etblMajorIndustryCodes' accepts a maximum character length of 100.");
                }
                fields[CMAJORINDUSTRYDESCRIPTION] = value;
            }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_iBranchID"
        /// </summary>
        public int _etblMajorIndustryCodes_iBranchID
        {
            get { return (int)fields[_ETBLMAJORINDUSTRYCODES_IBRANCHID]; }
            // This writes the same column whose name the constructor gave the base wrapper as
            // branchIDFieldName.
            set { fields[_ETBLMAJORINDUSTRYCODES_IBRANCHID] = value; }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_dCreatedDate"
        /// </summary>
        public DateTime _etblMajorIndustryCodes_dCreatedDate
        {
            get
            {
                // A DBNull in the field is returned as Defaults.NullDate, mirroring how Insert and
                // Update send Defaults.NullDate as DBNull. The property has no setter.
                if (fields[_ETBLMAJORINDUSTRYCODES_DCREATEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
                return (DateTime)fields[_ETBLMAJORINDUSTRYCODES_DCREATEDDATE];
            }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_dModifiedDate"
        /// </summary>
        public DateTime _etblMajorIndustryCodes_dModifiedDate
        {
            get
            {
                if (fields[_ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
                return (DateTime)fields[_ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_iCreatedBranchID"
        /// </summary>
        public int _etblMajorIndustryCodes_iCreatedBranchID
        {
            // The created and modified branch and agent columns have getters only, so they can be
            // read but not set through this class.
            get { return (int)fields[_ETBLMAJORINDUSTRYCODES_ICREATEDBRANCHID]; }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_iModifiedBranchID"
        /// </summary>
        public int _etblMajorIndustryCodes_iModifiedBranchID
        {
            get { return (int)fields[_ETBLMAJORINDUSTRYCODES_IMODIFIEDBRANCHID]; }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_iCreatedAgentID"
        /// </summary>
        public int _etblMajorIndustryCodes_iCreatedAgentID
        {
            get { return (int)fields[_ETBLMAJORINDUSTRYCODES_ICREATEDAGENTID]; }
        }

        /// <summary>
        /// Implementation of "_etblMajorIndustryCodes_iModifiedAgentID"
        /// </summary>
        public int _etblMajorIndustryCodes_iModifiedAgentID
        {
            get { return (int)fields[_ETBLMAJORINDUSTRYCODES_IMODIFIEDAGENTID]; }
        }

        /// <summary>
        /// Implementation of "iMajorIndustryCategory"
        /// </summary>
        public int iMajorIndustryCategory
        {
            get { return (int)fields[IMAJORINDUSTRYCATEGORY]; }
            set { fields[IMAJORINDUSTRYCATEGORY] = value; }
        }

        // Clone override to map fieldManager
        public override object Clone()
        {
            // MemberwiseClone copies the fieldManager reference, so without the separate copy the
            // clone and the original would share one field manager.
            DBMajorIndustryCodes obj = MemberwiseClone() as DBMajorIndustryCodes;
            obj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // mapFieldManager runs on the clone only after the clone's own manager is in place.
            obj.mapFieldManager();
            return obj;
        }
    }
}
