using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// This class represents a record in the StDfTbl table.
    /// </summary>
    ///
    internal class DBStDfTbl : RecordWrapperBase, Common.ICacheable
    {
        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        ///
        public DBStDfTbl()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StDfTbl");

            fieldManager.Declare(IDSTDFTBL, 0);
            fieldManager.Declare(AUTOINVNUM, false);
            fieldManager.Declare(INVPREF, string.Empty);
            fieldManager.Declare(INVNUM, string.Empty);
            fieldManager.Declare(INVTRCODEID, 0);
            fieldManager.Declare(AUTORTSNUM, false);
            fieldManager.Declare(RTSPREF, string.Empty);
            fieldManager.Declare(RTSNUM, string.Empty);
            fieldManager.Declare(RTSTRCODEID, 0);
            fieldManager.Declare(AUTOCRNNUM, false);
            fieldManager.Declare(CRNPREF, string.Empty);
            fieldManager.Declare(CRNNUM, string.Empty);
            fieldManager.Declare(CRNTRCODEID, 0);
            fieldManager.Declare(AUTOGRVNUM, false);
            fieldManager.Declare(GRVPREF, string.Empty);
            fieldManager.Declare(GRVNUM, string.Empty);
            fieldManager.Declare(BINVGRVSPLIT, false);
            fieldManager.Declare(SINVTRCODEID, 0);
            fieldManager.Declare(GRVTRCODEID, 0);
            fieldManager.Declare(SINVGLVARACCID, 0);
            fieldManager.Declare(ADJTRCODEID, 0);
            fieldManager.Declare(NEG_QTY, string.Empty);
            fieldManager.Declare(DECIMALS, (short)0);
            fieldManager.Declare(QUANTDEC, (short)0);
            fieldManager.Declare(GRVNUMOPT, string.Empty);
            fieldManager.Declare(SHOWINACTIVE, string.Empty);
            fieldManager.Declare(INVAUTODISC, string.Empty);
            fieldManager.Declare(CRNAUTODISC, string.Empty);
            fieldManager.Declare(GRVAUTODISC, string.Empty);
            fieldManager.Declare(RTSAUTODISC, string.Empty);
            fieldManager.Declare(SERIALPERLINE, (short)0);
            fieldManager.Declare(GRVSPLITTAXTYPEID, 0);
            fieldManager.Declare(RTSNUMOPT, string.Empty);
            fieldManager.Declare(AUTOCODE, false);
            fieldManager.Declare(AUTOCODELENGTH, 0);
            fieldManager.Declare(AUTOCODEALPHALENGTH, 0);
            fieldManager.Declare(FILTERSTARTLENGTH, 0);
            fieldManager.Declare(DEFAULTADJDESC, false);
            fieldManager.Declare(INVCOUNTAUTO, false);
            fieldManager.Declare(INVCOUNTPREFIX, string.Empty);
            fieldManager.Declare(INVCOUNTNUM, string.Empty);
            fieldManager.Declare(INVPAD, 0);
            fieldManager.Declare(RTSPAD, 0);
            fieldManager.Declare(CRNPAD, 0);
            fieldManager.Declare(GRVPAD, 0);
            fieldManager.Declare(AUTOCODENUM, 0);
            fieldManager.Declare(AUTOCODEPREF, string.Empty);
            fieldManager.Declare(INVCOUNTPAD, 0);
            fieldManager.Declare(AUTOQUOTENUM, false);
            fieldManager.Declare(QUOTEPREF, string.Empty);
            fieldManager.Declare(QUOTENUM, 0);
            fieldManager.Declare(QUOTEPAD, 0);
            fieldManager.Declare(AUTOTEMPLATENUM, false);
            fieldManager.Declare(TEMPLATEPREF, string.Empty);
            fieldManager.Declare(TEMPLATENUM, 0);
            fieldManager.Declare(TEMPLATEPAD, 0);
            fieldManager.Declare(IINVTAXTYPEID, 0);
            fieldManager.Declare(ICRNTAXTYPEID, 0);
            fieldManager.Declare(IGRVTAXTYPEID, 0);
            fieldManager.Declare(IRTSTAXTYPEID, 0);
            fieldManager.Declare(IPAYMENTTRCODESID, 0);
            fieldManager.Declare(ISERIALFILTERSTLENGTH, 0);
            fieldManager.Declare(BSERIALFILTERSTART, false);
            fieldManager.Declare(BSERIALFILTERPROCESSING, false);
            fieldManager.Declare(BGRVSPLITUSEEXEMPTTAX, false);
            fieldManager.Declare(IINVSEG1TYPEID, 0);
            fieldManager.Declare(IINVSEG2TYPEID, 0);
            fieldManager.Declare(IINVSEG3TYPEID, 0);
            fieldManager.Declare(IINVSEG4TYPEID, 0);
            fieldManager.Declare(IINVSEG5TYPEID, 0);
            fieldManager.Declare(IINVSEG6TYPEID, 0);
            fieldManager.Declare(IINVSEG7TYPEID, 0);
            fieldManager.Declare(BUSEINVSEG, false);
            fieldManager.Declare(BPOSTREPPERLINE, false);
            fieldManager.Declare(ICOSTDECIMALS, (short)0);
            fieldManager.Declare(BPOSTPROJECTPERLINE, false);
            fieldManager.Declare(IDEFAULTLOTSTATUS, 0);
            fieldManager.Declare(BUSEUPPERITEMCODE, false);
            fieldManager.Declare(IPRICELISTNAMEID1, 0);
            fieldManager.Declare(IPRICELISTNAMEID2, 0);
            fieldManager.Declare(IPRICELISTNAMEID3, 0);
            fieldManager.Declare(BNEGQTYWARN, false);
            fieldManager.Declare(BISPERPETUAL, false);
            fieldManager.Declare(BISINCLUSIVE, false);
            fieldManager.Declare(ICOSTINGMETHOD, 0);
            fieldManager.Declare(IDEFSTOCKCOSTVARIANCEACCID, 0);
            fieldManager.Declare(BCOSTPERWAREHOUSE, false);
            fieldManager.Declare(BINVJRBATCHAUTONUM, false);
            fieldManager.Declare(CINVJRBATCHPREFIX, string.Empty);
            fieldManager.Declare(IINVJRBATCHPADLENGTH, 0);
            fieldManager.Declare(BINVJRREFAUTONUM, false);
            fieldManager.Declare(CINVJRREFPREFIX, string.Empty);
            fieldManager.Declare(IINVJRREFPADLENGTH, 0);
            fieldManager.Declare(IINVJRTRCODEID, 0);
            fieldManager.Declare(BFORCEPROJECT, false);
            fieldManager.Declare(BFORCEREP, false);
            fieldManager.Declare(BARCHIVEQUOTES, false);
            fieldManager.Declare(BSERIALPROCESSACTLOOKUP, false);
            fieldManager.Declare(BINVLINEPOSTDOCDESC, false);
            fieldManager.Declare(BFINLINEPOSTDOCDESC, false);
            fieldManager.Declare(BFORCEEXTORDERNUM, false);
            fieldManager.Declare(BFORCESUPPLIERINVNUMBER, false);
            fieldManager.Declare(BUNIQUEINVNUM, false);
            fieldManager.Declare(BUNIQUERTSNUM, false);
            fieldManager.Declare(BUNIQUECRNNUM, false);
            fieldManager.Declare(BUNIQUEGRVNUM, false);
            fieldManager.Declare(BUNIQUEQUOTENUM, false);
            fieldManager.Declare(BUNIQUETEMPLATENUM, false);
            fieldManager.Declare(BUNIQUEINVCOUNTNUM, false);
            fieldManager.Declare(BUNIQUEEXTORDERNUM, false);
            fieldManager.Declare(BUNIQUESUPPLIERINVNUM, false);
            fieldManager.Declare(CCOSTPRICEENCODINGKEY, string.Empty);
            fieldManager.Declare(FDEFAULTGPPERCENT, 0.0d);
            fieldManager.Declare(BALLOWPOSTENDER, false);
            fieldManager.Declare(BALLOWNEGSTOCKDEF, false);
            fieldManager.Declare(BCALCULATETAXPERLINE, false);
            fieldManager.Declare(IINVCOUNTAGENTID, 0);
            fieldManager.Declare(IINVCOUNTPROMPTOPT, 0);
            fieldManager.Declare(DINVCOUNTLASTPROMPT, Defaults.NullDate);
            fieldManager.Declare(BINVPRCUPDBATCHAUTONUM, false);
            fieldManager.Declare(CINVPRCUPDBATCHPREFIX, string.Empty);
            fieldManager.Declare(IINVPRCUPDBATCHPADLENGTH, 0);
            fieldManager.Declare(BAUTOLOTALLOC, false);
            fieldManager.Declare(IAUTOLOTALLOCTYPE, 0);
            fieldManager.Declare(BINVPRCUPDREFAUTONUM, false);
            fieldManager.Declare(CINVPRCUPDREFPREFIX, string.Empty);
            fieldManager.Declare(IINVPRCUPDREFPADLENGTH, 0);
            fieldManager.Declare(BPOSTDELIVERYPERLINE, false);
            fieldManager.Declare(BADDTODELIVERYDATE, false);
            fieldManager.Declare(IADDTODELIVERYTYPE, 0);
            fieldManager.Declare(IADDDELIVERYDAYS, 0);
            fieldManager.Declare(BFORCEDELIVERYINV, false);
            fieldManager.Declare(BFORCEDELIVERYCRN, false);
            fieldManager.Declare(BFORCEDELIVERYGRV, false);
            fieldManager.Declare(BFORCEDELIVERYRTS, false);
            fieldManager.Declare(BPOSTCOSTVARIANCEGLLINE, false);
            fieldManager.Declare(BUSEDIMENSIONS, false);
            fieldManager.Declare(BSELLUSINGDIMENSIONS, false);
            fieldManager.Declare(BBUYUSINGDIMENSIONS, false);
            fieldManager.Declare(CDEFMEASUREMENT, string.Empty);
            fieldManager.Declare(CMEASUREMENTROUNDING, string.Empty);
            fieldManager.Declare(CROUNDINGOPTION, string.Empty);
            fieldManager.Declare(BUSESALESORDERS, false);
            fieldManager.Declare(BUSEUOM, false);
            fieldManager.Declare(BINVISSUESPLIT, false);
            fieldManager.Declare(IINVISSUESPLITACCRUALACCID, 0);
            fieldManager.Declare(BAUTOGIVNUMBER, false);
            fieldManager.Declare(BUNIQUEGIVNUM, false);
            fieldManager.Declare(CGIVPREFIX, string.Empty);
            fieldManager.Declare(CGIVNUMBER, string.Empty);
            fieldManager.Declare(IGIVPAD, 0);
            fieldManager.Declare(BAUTOCGRNUMBER, false);
            fieldManager.Declare(BUNIQUECGRNUM, false);
            fieldManager.Declare(CCGRPREFIX, string.Empty);
            fieldManager.Declare(CCGRNUMBER, string.Empty);
            fieldManager.Declare(ICGRPAD, 0);
            fieldManager.Declare(BRTSAVERAGECOSTVARIANCE, false);
            fieldManager.Declare(BCOSTPERLOT, false);
            fieldManager.Declare(STDFTBL_IBRANCHID, 0);
            fieldManager.Declare(STDFTBL_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(STDFTBL_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(STDFTBL_ICREATEDBRANCHID, 0);
            fieldManager.Declare(STDFTBL_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(STDFTBL_ICREATEDAGENTID, 0);
            fieldManager.Declare(STDFTBL_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(BUSEDEFSERVICEGROUP, false);
            fieldManager.Declare(IDEFSERVICEGROUPID, 0);
            fieldManager.Declare(BFORCECANCELLATIONREASON, false);
            fieldManager.Declare(BPOSTCANCELLATIONREASONPERLINE, false);
            fieldManager.Declare(BAUTOSBSINUMBER, false);
            fieldManager.Declare(BUNIQUESBSINUMBER, false);
            fieldManager.Declare(CSBSIPREFIX, string.Empty);
            fieldManager.Declare(CSBSINUMBER, string.Empty);
            fieldManager.Declare(ISBSIPAD, 0);
            // idStDfTbl is declared a second time with the extra flag set to true. The idStDfTbl
            // property and Delete read it through readOnlyFields.
            fieldManager.Declare(IDSTDFTBL, 0, true);

            // The base class uses tableName and branchIDFieldName. The branch column is named here
            // so the base class can find it.
            tableName = TABLENAME;
            branchIDFieldName = STDFTBL_IBRANCHID;
        }

        #endregion Constructors

        #region Instantiation methods
        /// <summary>
        /// Instantiate a new StDfTbl record and retrieve its values from the database.
        /// </summary>
        ///
        /// <returns>
        /// The resultant StDfTbl record or an empty record if it was not found.
        /// </returns>
        ///
        public static DBStDfTbl GetRecord(int idStDfTbl)
        {
            // Zero is rejected up front and never reaches the database.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StDfTbl from PK");

            if (idStDfTbl == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate StDfTbl with idStDfTbl == 0");
            }

            // The record starts with the constructor's declared defaults; Get then overwrites them
            // from the row. If the row is missing, Get throws, so the caller never receives a
            // half-filled record.
            DBStDfTbl record = new DBStDfTbl();

            record.Get(idStDfTbl);
            return record;
        }
        #endregion Instantiation methods

        #region Retrieval methods
        /// <summary>
        /// Retrieve this record from the database based on the primary key.
        /// </summary>
        ///
        public override void Get(int idStDfTbl)
        {
            string criteriaSql = null;

            // The key is formatted straight into a predicate for Get(string), which appends it
            // after "where ". The padding whitespace is removed again by Trim() in the not-found
            // message.
            criteriaSql = string.Format("\r\n\t\t\t\tidStDfTbl = {0} \r\n\t\t\t", idStDfTbl);

            Get(criteriaSql);
        }

        /// <summary>
        /// Retrieve this record from the database based on specified criteria.
        /// </summary>
        ///
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting StDfTbl");

            SqlConnection conn = RecordWrapperBase.dbConn;
            // The command text ends in "where ", so the criteria must be a complete SQL predicate.
            // They are appended verbatim with no parameters.
            SqlCommand cmd = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // An empty criteria string would leave a bare "where " and produce invalid SQL, so it
            // is rejected before anything is sent.
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve StDfTbl record without criteria");
            }
            else
            {
                cmd.CommandText += criteria;
            }

            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");
            }

            // The shared connection is opened only when closed and is never closed here. It stays
            // open for the next record operation.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            // The command joins the ambient transaction when there is one. A command on a
            // connection with a pending transaction must carry that transaction or SqlClient
            // refuses to run it.
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // SingleRow is only a hint to the provider; "top 1" in the SQL is what limits the
            // result to one row.
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

            // HasRows is checked before Read so that a missing row raises a database exception
            // instead of loading defaults.
            if (!reader.HasRows)
            {
                // The reader is closed before throwing. An open reader would block the next
                // command on the same connection.
                reader.Close();
                throw new EvolutionDatabaseException(TABLENAME + " record with '{0}' was not found.", criteria.Trim());
            }

            // The finally block closes the reader even when readFields throws, for the same
            // reason.
            try
            {
                reader.Read();
                readFields(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Retrieve the surrogate key for this table based on the specified criteria.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Retrieve the surrogate key for all records in this table linked to the specified criteria.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from " + TABLENAME);

            SqlConnection conn = RecordWrapperBase.dbConn;
            // The table is aliased "core" so that joins, filters and order can qualify columns as
            // core.<name>. Each part is added only when non-empty; for example, filters "x = 1"
            // with empty joins and order gives "... core  where x = 1".
            SqlCommand cmd = new SqlCommand("select top 1 " + IDSTDFTBL + " from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object val = null;

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // ExecuteScalar returns null when the query yields no row. That case is reported as
            // -1, never as 0.
            val = cmd.ExecuteScalar();

            if (val == null)
            {
                return -1;
            }

            return (int)val;
        }

        /// <summary>
        /// Retrieve a DataTable of all records for this table linked to the specified filtering.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Retrieve a DataTable of all records for this table linked to the specified filtering.
        /// Sort the records according to the specified order.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing " + TABLENAME);

            SqlConnection conn = RecordWrapperBase.dbConn;
            // This builds the same shape of query as GetID, but without "top 1", so every matching
            // row is returned.
            SqlCommand cmd = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter sda = new SqlDataAdapter();
            DataTable dt = new DataTable();

            // The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards.
            sda.SelectCommand = cmd;

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            sda.Fill(dt);

            return dt;
        }
        #endregion Retrieval methods

        #region Persistence methods
        /// <summary>
        /// Insert a new record that has been created using the constructor
        /// into the database.  If any problems are encountered,
        /// an exception will be thrown.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into " + TABLENAME);

            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            StringBuilder sbSql = new StringBuilder();
            // The column list and the value list below are built from the same writableFields in
            // the same order. The Nth column must line up with the Nth parameter, so both loops
            // must keep iterating the same collection.
            sbSql.Append("insert into [" + TABLENAME + "] (\n");

            //insert all field names
            bool first = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first)
                {
                    // The first entry gets a space instead of a comma, so no leading comma appears
                    // in the list.
                    sbSql.Append("\t ");
                }
                else
                {
                    sbSql.Append("\t,");
                }

                sbSql.Append(fieldName + "\n");

                first = false;
            }


            //insert all field values
            sbSql.Append(")\nvalues (\n");
            first = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first)
                {
                    sbSql.Append("\t @");
                }
                else
                {
                    sbSql.Append("\t,@");
                }

                sbSql.Append(fieldName + "\n");

                first = false;
            }

            // scope_identity() returns the identity created by this insert in this scope. An
            // identity produced by a trigger would not be picked up.
            sbSql.Append(")\nselect scope_identity() ");

            cmd.CommandText = sbSql.ToString();

            foreach (string fieldName in writableFields.FieldNames)
            {
                // Defaults.NullDate is the in-memory marker for "no date". It is sent as SQL NULL
                // so the marker value never reaches the column.
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                {
                    //do not write MinValue from .NET to SQL date fields
                    //write null because this field has probably just been removed

                    cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            // The connection check comes after the SQL is built. Building needs no connection, but
            // executing does.
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be inserted: database connection has not been initialised.");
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
            // scope_identity() comes back as a SQL numeric, hence Convert rather than a cast. The
            // key is written to rawFields directly rather than through the idStDfTbl setter.
            rawFields[IDSTDFTBL] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Update the original record in the database with the
        /// current values of this record.  If any problems are encountered,
        /// an exception will be thrown.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating " + TABLENAME);

            // With nothing modified there is no round trip. An update with an empty SET list would
            // be invalid SQL anyway.
            if (modifiedFields.Count == 0)
            {
                return;
            }

            // Update takes its connection from DatabaseContext.DBConnection, whereas the other
            // operations use RecordWrapperBase.dbConn.
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", conn);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [" + TABLENAME + "] set\n");

            //update all modified fields
            bool first = true;
            // Only fields in modifiedFields are written. Columns left untouched keep whatever
            // value the database holds.
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (first)
                {
                    strSql.Append("\t ");
                }
                else
                {
                    strSql.Append("\t,");
                }

                strSql.Append(fieldName + " = @" + fieldName + "\n");

                first = false;
            }

            //update record based on primary key
            strSql.Append("where ");
            // The row is matched by its key alone, so another writer's changes to unmodified
            // columns are kept.
            strSql.Append("idStDfTbl = @idStDfTbl\n");

            cmd.CommandText = strSql.ToString();

            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                {
                    //do not write MinValue from .NET to SQL date fields
                    //write null because this field has probably just been removed

                    cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            // The key parameter is added after the field parameters and matches the "@idStDfTbl"
            // placeholder in the WHERE clause.
            cmd.Parameters.AddWithValue("@idStDfTbl", fields[IDSTDFTBL]);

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

            // When SQL output to a stream is on, the command is recorded and not executed. The
            // zero-rows check below is then skipped.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmd);
            }
            else
            {
                // Zero affected rows means no row with this key exists. That is raised as an error
                // rather than ignored.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }

        /// <summary>
        /// Delete the original record in the database with the
        /// current values of this record.  If any problems are encountered,
        /// an exception will be thrown.
        /// </summary>
        ///
        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [" + TABLENAME + "] where ");

            //delete based on all read only fields (normally will be primary key)
            bool first = true;
            // The WHERE clause joins every read-only field with "and". For example, with only
            // idStDfTbl it reads "idStDfTbl = @idStDfTbl".
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                if (!first)
                {
                    strSql.Append("\n\t and ");
                }

                strSql.Append(fieldName + " = @" + fieldName + "\n");

                first = false;
            }

            cmd.CommandText = strSql.ToString();

            // Parameters are named to match the placeholders produced by the loop above.
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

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
            }
            else
            {
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }

        /// <summary>
        /// Delete all the records matching the specified criteria.  
        /// Record events will not be fired.
        /// If any problems are encountered, an exception will be thrown.
        /// </summary>
        /// 
        [DebuggerStepThrough]
        public static void Delete(int idStDfTbl)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            // The key is passed as a parameter here, not formatted into the text. No record
            // instance is involved, so no record events run.
            cmd.CommandText = "delete from [" + TABLENAME + "] \r\n\t\t\t\twhere idStDfTbl = @idStDfTbl ";

            cmd.Parameters.AddWithValue("@idStDfTbl", idStDfTbl);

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
            }
            else
            {
                // A key that matches no row raises an exception, just as instance Delete does.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        #endregion Persistence methods		

        #region Properties
        /// <summary>
        /// Return/Set the value for the 'StDfTbl.idStDfTbl' field in the internal array.
        /// </summary>
        ///
        public int idStDfTbl
        {
            // The key is read from readOnlyFields, not from fields, unlike every other property.
            get { return (int)readOnlyFields[IDSTDFTBL]; }
            set { readOnlyFields[IDSTDFTBL] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoInvNum' field in the internal array.
        /// </summary>
        ///
        public bool AutoInvNum
        {
            get { return (bool)fields[AUTOINVNUM]; }
            set { fields[AUTOINVNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvPref' field in the internal array.
        /// </summary>
        ///
        public string InvPref
        {
            get { return (string)fields[INVPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    // The limit matches the column width of 25. A longer value throws here instead
                    // of failing later at the database.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvPref' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[INVPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvNum' field in the internal array.
        /// </summary>
        ///
        public string InvNum
        {
            get { return (string)fields[INVNUM]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    // Number fields such as this one are limited to 15 characters, the column
                    // width.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvNum' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[INVNUM] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int InvTrCodeID
        {
            get { return (int)fields[INVTRCODEID]; }
            set { fields[INVTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoRtsNum' field in the internal array.
        /// </summary>
        ///
        public bool AutoRtsNum
        {
            get { return (bool)fields[AUTORTSNUM]; }
            set { fields[AUTORTSNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.RtsPref' field in the internal array.
        /// </summary>
        ///
        public string RtsPref
        {
            get { return (string)fields[RTSPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'RtsPref' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[RTSPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.RtsNum' field in the internal array.
        /// </summary>
        ///
        public string RtsNum
        {
            get { return (string)fields[RTSNUM]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'RtsNum' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[RTSNUM] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.RtsTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int RtsTrCodeID
        {
            get { return (int)fields[RTSTRCODEID]; }
            set { fields[RTSTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoCrnNum' field in the internal array.
        /// </summary>
        ///
        public bool AutoCrnNum
        {
            get { return (bool)fields[AUTOCRNNUM]; }
            set { fields[AUTOCRNNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.CrnPref' field in the internal array.
        /// </summary>
        ///
        public string CrnPref
        {
            get { return (string)fields[CRNPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'CrnPref' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CRNPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.CrnNum' field in the internal array.
        /// </summary>
        ///
        public string CrnNum
        {
            get { return (string)fields[CRNNUM]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'CrnNum' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[CRNNUM] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.CrnTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int CrnTrCodeID
        {
            get { return (int)fields[CRNTRCODEID]; }
            set { fields[CRNTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoGrvNum' field in the internal array.
        /// </summary>
        ///
        public bool AutoGrvNum
        {
            get { return (bool)fields[AUTOGRVNUM]; }
            set { fields[AUTOGRVNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GrvPref' field in the internal array.
        /// </summary>
        ///
        public string GrvPref
        {
            get { return (string)fields[GRVPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvPref' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[GRVPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GrvNum' field in the internal array.
        /// </summary>
        ///
        public string GrvNum
        {
            get { return (string)fields[GRVNUM]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvNum' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[GRVNUM] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvGrvSplit' field in the internal array.
        /// </summary>
        ///
        public bool bInvGrvSplit
        {
            get { return (bool)fields[BINVGRVSPLIT]; }
            set { fields[BINVGRVSPLIT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.SInvTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int SInvTrCodeID
        {
            get { return (int)fields[SINVTRCODEID]; }
            set { fields[SINVTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GrvTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int GrvTrCodeID
        {
            get { return (int)fields[GRVTRCODEID]; }
            set { fields[GRVTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.SInvGLVarAccID' field in the internal array.
        /// </summary>
        ///
        public int SInvGLVarAccID
        {
            get { return (int)fields[SINVGLVARACCID]; }
            set { fields[SINVGLVARACCID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AdjTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int AdjTrCodeID
        {
            get { return (int)fields[ADJTRCODEID]; }
            set { fields[ADJTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.Neg_Qty' field in the internal array.
        /// </summary>
        ///
        public string Neg_Qty
        {
            get { return (string)fields[NEG_QTY]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    // Single-character option columns accept at most one character.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Neg_Qty' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[NEG_QTY] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.Decimals' field in the internal array.
        /// </summary>
        ///
        public Int16 Decimals
        {
            get { return (Int16)fields[DECIMALS]; }
            set { fields[DECIMALS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.QuantDec' field in the internal array.
        /// </summary>
        ///
        public Int16 QuantDec
        {
            get { return (Int16)fields[QUANTDEC]; }
            set { fields[QUANTDEC] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GRVNumOpt' field in the internal array.
        /// </summary>
        ///
        public string GRVNumOpt
        {
            get { return (string)fields[GRVNUMOPT]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'GRVNumOpt' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[GRVNUMOPT] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.ShowInactive' field in the internal array.
        /// </summary>
        ///
        public string ShowInactive
        {
            get { return (string)fields[SHOWINACTIVE]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'ShowInactive' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[SHOWINACTIVE] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvAutoDisc' field in the internal array.
        /// </summary>
        ///
        public string InvAutoDisc
        {
            get { return (string)fields[INVAUTODISC]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[INVAUTODISC] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.CrnAutoDisc' field in the internal array.
        /// </summary>
        ///
        public string CrnAutoDisc
        {
            get { return (string)fields[CRNAUTODISC]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'CrnAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[CRNAUTODISC] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GrvAutoDisc' field in the internal array.
        /// </summary>
        ///
        public string GrvAutoDisc
        {
            get { return (string)fields[GRVAUTODISC]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[GRVAUTODISC] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.RtsAutoDisc' field in the internal array.
        /// </summary>
        ///
        public string RtsAutoDisc
        {
            get { return (string)fields[RTSAUTODISC]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'RtsAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[RTSAUTODISC] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.SerialPerLine' field in the internal array.
        /// </summary>
        ///
        public Int16 SerialPerLine
        {
            get { return (Int16)fields[SERIALPERLINE]; }
            set { fields[SERIALPERLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GrvSplitTaxTypeID' field in the internal array.
        /// </summary>
        ///
        public int GrvSplitTaxTypeID
        {
            get { return (int)fields[GRVSPLITTAXTYPEID]; }
            set { fields[GRVSPLITTAXTYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.RTSNumOpt' field in the internal array.
        /// </summary>
        ///
        public string RTSNumOpt
        {
            get { return (string)fields[RTSNUMOPT]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'RTSNumOpt' in table 'StDfTbl' accepts a maximum character length of 1.");
                }

                fields[RTSNUMOPT] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoCode' field in the internal array.
        /// </summary>
        ///
        public bool AutoCode
        {
            get { return (bool)fields[AUTOCODE]; }
            set { fields[AUTOCODE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoCodeLength' field in the internal array.
        /// </summary>
        ///
        public int AutoCodeLength
        {
            get { return (int)fields[AUTOCODELENGTH]; }
            set { fields[AUTOCODELENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoCodeAlphaLength' field in the internal array.
        /// </summary>
        ///
        public int AutoCodeAlphaLength
        {
            get { return (int)fields[AUTOCODEALPHALENGTH]; }
            set { fields[AUTOCODEALPHALENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.FilterStartLength' field in the internal array.
        /// </summary>
        ///
        public int FilterStartLength
        {
            get { return (int)fields[FILTERSTARTLENGTH]; }
            set { fields[FILTERSTARTLENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.DefaultAdjDesc' field in the internal array.
        /// </summary>
        ///
        public bool DefaultAdjDesc
        {
            get { return (bool)fields[DEFAULTADJDESC]; }
            set { fields[DEFAULTADJDESC] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvCountAuto' field in the internal array.
        /// </summary>
        ///
        public bool InvCountAuto
        {
            get { return (bool)fields[INVCOUNTAUTO]; }
            set { fields[INVCOUNTAUTO] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvCountPrefix' field in the internal array.
        /// </summary>
        ///
        public string InvCountPrefix
        {
            get { return (string)fields[INVCOUNTPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvCountPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[INVCOUNTPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvCountNum' field in the internal array.
        /// </summary>
        ///
        public string InvCountNum
        {
            get { return (string)fields[INVCOUNTNUM]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvCountNum' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[INVCOUNTNUM] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvPad' field in the internal array.
        /// </summary>
        ///
        public int InvPad
        {
            get { return (int)fields[INVPAD]; }
            set { fields[INVPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.RTSPad' field in the internal array.
        /// </summary>
        ///
        public int RTSPad
        {
            get { return (int)fields[RTSPAD]; }
            set { fields[RTSPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.CRNPad' field in the internal array.
        /// </summary>
        ///
        public int CRNPad
        {
            get { return (int)fields[CRNPAD]; }
            set { fields[CRNPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.GRVPad' field in the internal array.
        /// </summary>
        ///
        public int GRVPad
        {
            get { return (int)fields[GRVPAD]; }
            set { fields[GRVPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoCodeNum' field in the internal array.
        /// </summary>
        ///
        public int AutoCodeNum
        {
            get { return (int)fields[AUTOCODENUM]; }
            set { fields[AUTOCODENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoCodePref' field in the internal array.
        /// </summary>
        ///
        public string AutoCodePref
        {
            get { return (string)fields[AUTOCODEPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 3)
                {
                    // This prefix column accepts only 3 characters, fewer than the 25 allowed for
                    // the document prefixes.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'AutoCodePref' in table 'StDfTbl' accepts a maximum character length of 3.");
                }

                fields[AUTOCODEPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.InvCountPad' field in the internal array.
        /// </summary>
        ///
        public int InvCountPad
        {
            get { return (int)fields[INVCOUNTPAD]; }
            set { fields[INVCOUNTPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoQuoteNum' field in the internal array.
        /// </summary>
        ///
        public bool AutoQuoteNum
        {
            get { return (bool)fields[AUTOQUOTENUM]; }
            set { fields[AUTOQUOTENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.QuotePref' field in the internal array.
        /// </summary>
        ///
        public string QuotePref
        {
            get { return (string)fields[QUOTEPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'QuotePref' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[QUOTEPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.QuoteNum' field in the internal array.
        /// </summary>
        ///
        public int QuoteNum
        {
            get { return (int)fields[QUOTENUM]; }
            set { fields[QUOTENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.QuotePad' field in the internal array.
        /// </summary>
        ///
        public int QuotePad
        {
            get { return (int)fields[QUOTEPAD]; }
            set { fields[QUOTEPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.AutoTemplateNum' field in the internal array.
        /// </summary>
        ///
        public bool AutoTemplateNum
        {
            get { return (bool)fields[AUTOTEMPLATENUM]; }
            set { fields[AUTOTEMPLATENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.TemplatePref' field in the internal array.
        /// </summary>
        ///
        public string TemplatePref
        {
            get { return (string)fields[TEMPLATEPREF]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'TemplatePref' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[TEMPLATEPREF] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.TemplateNum' field in the internal array.
        /// </summary>
        ///
        public int TemplateNum
        {
            get { return (int)fields[TEMPLATENUM]; }
            set { fields[TEMPLATENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.TemplatePad' field in the internal array.
        /// </summary>
        ///
        public int TemplatePad
        {
            get { return (int)fields[TEMPLATEPAD]; }
            set { fields[TEMPLATEPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iINVTaxTypeID' field in the internal array.
        /// </summary>
        ///
        public int iINVTaxTypeID
        {
            get { return (int)fields[IINVTAXTYPEID]; }
            set { fields[IINVTAXTYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iCRNTaxTypeID' field in the internal array.
        /// </summary>
        ///
        public int iCRNTaxTypeID
        {
            get { return (int)fields[ICRNTAXTYPEID]; }
            set { fields[ICRNTAXTYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iGRVTaxTypeID' field in the internal array.
        /// </summary>
        ///
        public int iGRVTaxTypeID
        {
            get { return (int)fields[IGRVTAXTYPEID]; }
            set { fields[IGRVTAXTYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iRTSTaxTypeID' field in the internal array.
        /// </summary>
        ///
        public int iRTSTaxTypeID
        {
            get { return (int)fields[IRTSTAXTYPEID]; }
            set { fields[IRTSTAXTYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iPaymentTrCodesID' field in the internal array.
        /// </summary>
        ///
        public int iPaymentTrCodesID
        {
            get { return (int)fields[IPAYMENTTRCODESID]; }
            set { fields[IPAYMENTTRCODESID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iSerialFilterStLength' field in the internal array.
        /// </summary>
        ///
        public int iSerialFilterStLength
        {
            get { return (int)fields[ISERIALFILTERSTLENGTH]; }
            set { fields[ISERIALFILTERSTLENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bSerialFilterStart' field in the internal array.
        /// </summary>
        ///
        public bool bSerialFilterStart
        {
            get { return (bool)fields[BSERIALFILTERSTART]; }
            set { fields[BSERIALFILTERSTART] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bSerialFilterProcessing' field in the internal array.
        /// </summary>
        ///
        public bool bSerialFilterProcessing
        {
            get { return (bool)fields[BSERIALFILTERPROCESSING]; }
            set { fields[BSERIALFILTERPROCESSING] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bGrvSplitUseExemptTax' field in the internal array.
        /// </summary>
        ///
        public bool bGrvSplitUseExemptTax
        {
            get { return (bool)fields[BGRVSPLITUSEEXEMPTTAX]; }
            set { fields[BGRVSPLITUSEEXEMPTTAX] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg1TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg1TypeID
        {
            get { return (int)fields[IINVSEG1TYPEID]; }
            set { fields[IINVSEG1TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg2TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg2TypeID
        {
            get { return (int)fields[IINVSEG2TYPEID]; }
            set { fields[IINVSEG2TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg3TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg3TypeID
        {
            get { return (int)fields[IINVSEG3TYPEID]; }
            set { fields[IINVSEG3TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg4TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg4TypeID
        {
            get { return (int)fields[IINVSEG4TYPEID]; }
            set { fields[IINVSEG4TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg5TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg5TypeID
        {
            get { return (int)fields[IINVSEG5TYPEID]; }
            set { fields[IINVSEG5TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg6TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg6TypeID
        {
            get { return (int)fields[IINVSEG6TYPEID]; }
            set { fields[IINVSEG6TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvSeg7TypeID' field in the internal array.
        /// </summary>
        ///
        public int iInvSeg7TypeID
        {
            get { return (int)fields[IINVSEG7TYPEID]; }
            set { fields[IINVSEG7TYPEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUseInvSeg' field in the internal array.
        /// </summary>
        ///
        public bool bUseInvSeg
        {
            get { return (bool)fields[BUSEINVSEG]; }
            set { fields[BUSEINVSEG] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bPostRepPerLine' field in the internal array.
        /// </summary>
        ///
        public bool bPostRepPerLine
        {
            get { return (bool)fields[BPOSTREPPERLINE]; }
            set { fields[BPOSTREPPERLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iCostDecimals' field in the internal array.
        /// </summary>
        ///
        public Int16 iCostDecimals
        {
            get { return (Int16)fields[ICOSTDECIMALS]; }
            set { fields[ICOSTDECIMALS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bPostProjectPerLine' field in the internal array.
        /// </summary>
        ///
        public bool bPostProjectPerLine
        {
            get { return (bool)fields[BPOSTPROJECTPERLINE]; }
            set { fields[BPOSTPROJECTPERLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iDefaultLotStatus' field in the internal array.
        /// </summary>
        ///
        public int iDefaultLotStatus
        {
            get { return (int)fields[IDEFAULTLOTSTATUS]; }
            set { fields[IDEFAULTLOTSTATUS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUseUpperItemCode' field in the internal array.
        /// </summary>
        ///
        public bool bUseUpperItemCode
        {
            get { return (bool)fields[BUSEUPPERITEMCODE]; }
            set { fields[BUSEUPPERITEMCODE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iPriceListNameID1' field in the internal array.
        /// </summary>
        ///
        public int iPriceListNameID1
        {
            get { return (int)fields[IPRICELISTNAMEID1]; }
            set { fields[IPRICELISTNAMEID1] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iPriceListNameID2' field in the internal array.
        /// </summary>
        ///
        public int iPriceListNameID2
        {
            get { return (int)fields[IPRICELISTNAMEID2]; }
            set { fields[IPRICELISTNAMEID2] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iPriceListNameID3' field in the internal array.
        /// </summary>
        ///
        public int iPriceListNameID3
        {
            get { return (int)fields[IPRICELISTNAMEID3]; }
            set { fields[IPRICELISTNAMEID3] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bNegQtyWarn' field in the internal array.
        /// </summary>
        ///
        public bool bNegQtyWarn
        {
            get { return (bool)fields[BNEGQTYWARN]; }
            set { fields[BNEGQTYWARN] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bIsPerpetual' field in the internal array.
        /// </summary>
        ///
        public bool bIsPerpetual
        {
            get { return (bool)fields[BISPERPETUAL]; }
            set { fields[BISPERPETUAL] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bIsInclusive' field in the internal array.
        /// </summary>
        ///
        public bool bIsInclusive
        {
            get { return (bool)fields[BISINCLUSIVE]; }
            set { fields[BISINCLUSIVE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iCostingMethod' field in the internal array.
        /// </summary>
        ///
        public int iCostingMethod
        {
            get { return (int)fields[ICOSTINGMETHOD]; }
            set { fields[ICOSTINGMETHOD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iDefStockCostVarianceAccID' field in the internal array.
        /// </summary>
        ///
        public int iDefStockCostVarianceAccID
        {
            get { return (int)fields[IDEFSTOCKCOSTVARIANCEACCID]; }
            set { fields[IDEFSTOCKCOSTVARIANCEACCID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bCostPerWarehouse' field in the internal array.
        /// </summary>
        ///
        public bool bCostPerWarehouse
        {
            get { return (bool)fields[BCOSTPERWAREHOUSE]; }
            set { fields[BCOSTPERWAREHOUSE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvJrBatchAutoNum' field in the internal array.
        /// </summary>
        ///
        public bool bInvJrBatchAutoNum
        {
            get { return (bool)fields[BINVJRBATCHAUTONUM]; }
            set { fields[BINVJRBATCHAUTONUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cInvJrBatchPrefix' field in the internal array.
        /// </summary>
        ///
        public string cInvJrBatchPrefix
        {
            get { return (string)fields[CINVJRBATCHPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvJrBatchPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CINVJRBATCHPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvJrBatchPadLength' field in the internal array.
        /// </summary>
        ///
        public int iInvJrBatchPadLength
        {
            get { return (int)fields[IINVJRBATCHPADLENGTH]; }
            set { fields[IINVJRBATCHPADLENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvJrRefAutoNum' field in the internal array.
        /// </summary>
        ///
        public bool bInvJrRefAutoNum
        {
            get { return (bool)fields[BINVJRREFAUTONUM]; }
            set { fields[BINVJRREFAUTONUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cInvJrRefPrefix' field in the internal array.
        /// </summary>
        ///
        public string cInvJrRefPrefix
        {
            get { return (string)fields[CINVJRREFPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvJrRefPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CINVJRREFPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvJrRefPadLength' field in the internal array.
        /// </summary>
        ///
        public int iInvJrRefPadLength
        {
            get { return (int)fields[IINVJRREFPADLENGTH]; }
            set { fields[IINVJRREFPADLENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvJrTrCodeID' field in the internal array.
        /// </summary>
        ///
        public int iInvJrTrCodeID
        {
            get { return (int)fields[IINVJRTRCODEID]; }
            set { fields[IINVJRTRCODEID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceProject' field in the internal array.
        /// </summary>
        ///
        public bool bForceProject
        {
            get { return (bool)fields[BFORCEPROJECT]; }
            set { fields[BFORCEPROJECT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceRep' field in the internal array.
        /// </summary>
        ///
        public bool bForceRep
        {
            get { return (bool)fields[BFORCEREP]; }
            set { fields[BFORCEREP] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bArchiveQuotes' field in the internal array.
        /// </summary>
        ///
        public bool bArchiveQuotes
        {
            get { return (bool)fields[BARCHIVEQUOTES]; }
            set { fields[BARCHIVEQUOTES] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bSerialProcessActLookup' field in the internal array.
        /// </summary>
        ///
        public bool bSerialProcessActLookup
        {
            get { return (bool)fields[BSERIALPROCESSACTLOOKUP]; }
            set { fields[BSERIALPROCESSACTLOOKUP] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvLinePostDocDesc' field in the internal array.
        /// </summary>
        ///
        public bool bInvLinePostDocDesc
        {
            get { return (bool)fields[BINVLINEPOSTDOCDESC]; }
            set { fields[BINVLINEPOSTDOCDESC] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bFinLinePostDocDesc' field in the internal array.
        /// </summary>
        ///
        public bool bFinLinePostDocDesc
        {
            get { return (bool)fields[BFINLINEPOSTDOCDESC]; }
            set { fields[BFINLINEPOSTDOCDESC] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceExtOrderNum' field in the internal array.
        /// </summary>
        ///
        public bool bForceExtOrderNum
        {
            get { return (bool)fields[BFORCEEXTORDERNUM]; }
            set { fields[BFORCEEXTORDERNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceSupplierInvNumber' field in the internal array.
        /// </summary>
        ///
        public bool bForceSupplierInvNumber
        {
            get { return (bool)fields[BFORCESUPPLIERINVNUMBER]; }
            set { fields[BFORCESUPPLIERINVNUMBER] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueInvNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueInvNum
        {
            get { return (bool)fields[BUNIQUEINVNUM]; }
            set { fields[BUNIQUEINVNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueRtsNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueRtsNum
        {
            get { return (bool)fields[BUNIQUERTSNUM]; }
            set { fields[BUNIQUERTSNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueCrnNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueCrnNum
        {
            get { return (bool)fields[BUNIQUECRNNUM]; }
            set { fields[BUNIQUECRNNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueGrvNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueGrvNum
        {
            get { return (bool)fields[BUNIQUEGRVNUM]; }
            set { fields[BUNIQUEGRVNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueQuoteNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueQuoteNum
        {
            get { return (bool)fields[BUNIQUEQUOTENUM]; }
            set { fields[BUNIQUEQUOTENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueTemplateNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueTemplateNum
        {
            get { return (bool)fields[BUNIQUETEMPLATENUM]; }
            set { fields[BUNIQUETEMPLATENUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueInvCountNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueInvCountNum
        {
            get { return (bool)fields[BUNIQUEINVCOUNTNUM]; }
            set { fields[BUNIQUEINVCOUNTNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueExtOrderNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueExtOrderNum
        {
            get { return (bool)fields[BUNIQUEEXTORDERNUM]; }
            set { fields[BUNIQUEEXTORDERNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueSupplierInvNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueSupplierInvNum
        {
            get { return (bool)fields[BUNIQUESUPPLIERINVNUM]; }
            set { fields[BUNIQUESUPPLIERINVNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cCostPriceEncodingKey' field in the internal array.
        /// </summary>
        ///
        public string cCostPriceEncodingKey
        {
            get { return (string)fields[CCOSTPRICEENCODINGKEY]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 11)
                {
                    // The column accepts at most 11 characters.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCostPriceEncodingKey' in table 'StDfTbl' accepts a maximum character length of 11.");
                }

                fields[CCOSTPRICEENCODINGKEY] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.fDefaultGPPercent' field in the internal array.
        /// </summary>
        ///
        public double fDefaultGPPercent
        {
            get { return (double)fields[FDEFAULTGPPERCENT]; }
            set { fields[FDEFAULTGPPERCENT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAllowPOSTender' field in the internal array.
        /// </summary>
        ///
        public bool bAllowPOSTender
        {
            get { return (bool)fields[BALLOWPOSTENDER]; }
            set { fields[BALLOWPOSTENDER] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAllowNegStockDef' field in the internal array.
        /// </summary>
        ///
        public bool bAllowNegStockDef
        {
            get { return (bool)fields[BALLOWNEGSTOCKDEF]; }
            set { fields[BALLOWNEGSTOCKDEF] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bCalculateTaxPerLine' field in the internal array.
        /// </summary>
        ///
        public bool bCalculateTaxPerLine
        {
            get { return (bool)fields[BCALCULATETAXPERLINE]; }
            set { fields[BCALCULATETAXPERLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvCountAgentID' field in the internal array.
        /// </summary>
        ///
        public int iInvCountAgentID
        {
            get { return (int)fields[IINVCOUNTAGENTID]; }
            set { fields[IINVCOUNTAGENTID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvCountPromptOpt' field in the internal array.
        /// </summary>
        ///
        public int iInvCountPromptOpt
        {
            get { return (int)fields[IINVCOUNTPROMPTOPT]; }
            set { fields[IINVCOUNTPROMPTOPT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.dInvCountLastPrompt' field in the internal array.
        /// </summary>
        ///
        public DateTime dInvCountLastPrompt
        {
            get
            {
                // A NULL read from the database comes back as Defaults.NullDate. Insert and Update
                // turn that value back into NULL, so the round trip is preserved.
                if (fields[DINVCOUNTLASTPROMPT] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                else
                {
                    return (DateTime)fields[DINVCOUNTLASTPROMPT];
                }
            }
            set { fields[DINVCOUNTLASTPROMPT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvPrcUpdBatchAutoNum' field in the internal array.
        /// </summary>
        ///
        public bool bInvPrcUpdBatchAutoNum
        {
            get { return (bool)fields[BINVPRCUPDBATCHAUTONUM]; }
            set { fields[BINVPRCUPDBATCHAUTONUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cInvPrcUpdBatchPrefix' field in the internal array.
        /// </summary>
        ///
        public string cInvPrcUpdBatchPrefix
        {
            get { return (string)fields[CINVPRCUPDBATCHPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvPrcUpdBatchPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CINVPRCUPDBATCHPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvPrcUpdBatchPadLength' field in the internal array.
        /// </summary>
        ///
        public int iInvPrcUpdBatchPadLength
        {
            get { return (int)fields[IINVPRCUPDBATCHPADLENGTH]; }
            set { fields[IINVPRCUPDBATCHPADLENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAutoLotAlloc' field in the internal array.
        /// </summary>
        ///
        public bool bAutoLotAlloc
        {
            get { return (bool)fields[BAUTOLOTALLOC]; }
            set { fields[BAUTOLOTALLOC] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iAutoLotAllocType' field in the internal array.
        /// </summary>
        ///
        public int iAutoLotAllocType
        {
            get { return (int)fields[IAUTOLOTALLOCTYPE]; }
            set { fields[IAUTOLOTALLOCTYPE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvPrcUpdRefAutoNum' field in the internal array.
        /// </summary>
        ///
        public bool bInvPrcUpdRefAutoNum
        {
            get { return (bool)fields[BINVPRCUPDREFAUTONUM]; }
            set { fields[BINVPRCUPDREFAUTONUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cInvPrcUpdRefPrefix' field in the internal array.
        /// </summary>
        ///
        public string cInvPrcUpdRefPrefix
        {
            get { return (string)fields[CINVPRCUPDREFPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvPrcUpdRefPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CINVPRCUPDREFPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvPrcUpdRefPadLength' field in the internal array.
        /// </summary>
        ///
        public int iInvPrcUpdRefPadLength
        {
            get { return (int)fields[IINVPRCUPDREFPADLENGTH]; }
            set { fields[IINVPRCUPDREFPADLENGTH] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bPostDeliveryPerLine' field in the internal array.
        /// </summary>
        ///
        public bool bPostDeliveryPerLine
        {
            get { return (bool)fields[BPOSTDELIVERYPERLINE]; }
            set { fields[BPOSTDELIVERYPERLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAddToDeliveryDate' field in the internal array.
        /// </summary>
        ///
        public bool bAddToDeliveryDate
        {
            get { return (bool)fields[BADDTODELIVERYDATE]; }
            set { fields[BADDTODELIVERYDATE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iAddToDeliveryType' field in the internal array.
        /// </summary>
        ///
        public int iAddToDeliveryType
        {
            get { return (int)fields[IADDTODELIVERYTYPE]; }
            set { fields[IADDTODELIVERYTYPE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iAddDeliveryDays' field in the internal array.
        /// </summary>
        ///
        public int iAddDeliveryDays
        {
            get { return (int)fields[IADDDELIVERYDAYS]; }
            set { fields[IADDDELIVERYDAYS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceDeliveryINV' field in the internal array.
        /// </summary>
        ///
        public bool bForceDeliveryINV
        {
            get { return (bool)fields[BFORCEDELIVERYINV]; }
            set { fields[BFORCEDELIVERYINV] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceDeliveryCRN' field in the internal array.
        /// </summary>
        ///
        public bool bForceDeliveryCRN
        {
            get { return (bool)fields[BFORCEDELIVERYCRN]; }
            set { fields[BFORCEDELIVERYCRN] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceDeliveryGRV' field in the internal array.
        /// </summary>
        ///
        public bool bForceDeliveryGRV
        {
            get { return (bool)fields[BFORCEDELIVERYGRV]; }
            set { fields[BFORCEDELIVERYGRV] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceDeliveryRTS' field in the internal array.
        /// </summary>
        ///
        public bool bForceDeliveryRTS
        {
            get { return (bool)fields[BFORCEDELIVERYRTS]; }
            set { fields[BFORCEDELIVERYRTS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bPostCostVarianceGLLine' field in the internal array.
        /// </summary>
        ///
        public bool bPostCostVarianceGLLine
        {
            get { return (bool)fields[BPOSTCOSTVARIANCEGLLINE]; }
            set { fields[BPOSTCOSTVARIANCEGLLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUseDimensions' field in the internal array.
        /// </summary>
        ///
        public bool bUseDimensions
        {
            get { return (bool)fields[BUSEDIMENSIONS]; }
            set { fields[BUSEDIMENSIONS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bSellUsingDimensions' field in the internal array.
        /// </summary>
        ///
        public bool bSellUsingDimensions
        {
            get { return (bool)fields[BSELLUSINGDIMENSIONS]; }
            set { fields[BSELLUSINGDIMENSIONS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bBuyUsingDimensions' field in the internal array.
        /// </summary>
        ///
        public bool bBuyUsingDimensions
        {
            get { return (bool)fields[BBUYUSINGDIMENSIONS]; }
            set { fields[BBUYUSINGDIMENSIONS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cDefMeasurement' field in the internal array.
        /// </summary>
        ///
        public string cDefMeasurement
        {
            get { return (string)fields[CDEFMEASUREMENT]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 5)
                {
                    // Measurement columns accept at most 5 characters.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefMeasurement' in table 'StDfTbl' accepts a maximum character length of 5.");
                }

                fields[CDEFMEASUREMENT] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cMeasurementRounding' field in the internal array.
        /// </summary>
        ///
        public string cMeasurementRounding
        {
            get { return (string)fields[CMEASUREMENTROUNDING]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 5)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMeasurementRounding' in table 'StDfTbl' accepts a maximum character length of 5.");
                }

                fields[CMEASUREMENTROUNDING] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cRoundingOption' field in the internal array.
        /// </summary>
        ///
        public string cRoundingOption
        {
            get { return (string)fields[CROUNDINGOPTION]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
                {
                    // The rounding option accepts up to 20 characters.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cRoundingOption' in table 'StDfTbl' accepts a maximum character length of 20.");
                }

                fields[CROUNDINGOPTION] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUseSalesOrders' field in the internal array.
        /// </summary>
        ///
        public bool bUseSalesOrders
        {
            get { return (bool)fields[BUSESALESORDERS]; }
            set { fields[BUSESALESORDERS] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUseUOM' field in the internal array.
        /// </summary>
        ///
        public bool bUseUOM
        {
            get { return (bool)fields[BUSEUOM]; }
            set { fields[BUSEUOM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bInvIssueSplit' field in the internal array.
        /// </summary>
        ///
        public bool bInvIssueSplit
        {
            get { return (bool)fields[BINVISSUESPLIT]; }
            set { fields[BINVISSUESPLIT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iInvIssueSplitAccrualAccID' field in the internal array.
        /// </summary>
        ///
        public int iInvIssueSplitAccrualAccID
        {
            get { return (int)fields[IINVISSUESPLITACCRUALACCID]; }
            set { fields[IINVISSUESPLITACCRUALACCID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAutoGIVNumber' field in the internal array.
        /// </summary>
        ///
        public bool bAutoGIVNumber
        {
            get { return (bool)fields[BAUTOGIVNUMBER]; }
            set { fields[BAUTOGIVNUMBER] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueGIVNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueGIVNum
        {
            get { return (bool)fields[BUNIQUEGIVNUM]; }
            set { fields[BUNIQUEGIVNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cGIVPrefix' field in the internal array.
        /// </summary>
        ///
        public string cGIVPrefix
        {
            get { return (string)fields[CGIVPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGIVPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CGIVPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cGIVNumber' field in the internal array.
        /// </summary>
        ///
        public string cGIVNumber
        {
            get { return (string)fields[CGIVNUMBER]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGIVNumber' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[CGIVNUMBER] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iGIVPad' field in the internal array.
        /// </summary>
        ///
        public int iGIVPad
        {
            get { return (int)fields[IGIVPAD]; }
            set { fields[IGIVPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAutoCGRNumber' field in the internal array.
        /// </summary>
        ///
        public bool bAutoCGRNumber
        {
            get { return (bool)fields[BAUTOCGRNUMBER]; }
            set { fields[BAUTOCGRNUMBER] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueCGRNum' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueCGRNum
        {
            get { return (bool)fields[BUNIQUECGRNUM]; }
            set { fields[BUNIQUECGRNUM] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cCGRPrefix' field in the internal array.
        /// </summary>
        ///
        public string cCGRPrefix
        {
            get { return (string)fields[CCGRPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCGRPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");
                }

                fields[CCGRPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cCGRNumber' field in the internal array.
        /// </summary>
        ///
        public string cCGRNumber
        {
            get { return (string)fields[CCGRNUMBER]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCGRNumber' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[CCGRNUMBER] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iCGRPad' field in the internal array.
        /// </summary>
        ///
        public int iCGRPad
        {
            get { return (int)fields[ICGRPAD]; }
            set { fields[ICGRPAD] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bRTSAverageCostVariance' field in the internal array.
        /// </summary>
        ///
        public bool bRTSAverageCostVariance
        {
            get { return (bool)fields[BRTSAVERAGECOSTVARIANCE]; }
            set { fields[BRTSAVERAGECOSTVARIANCE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bCostPerLot' field in the internal array.
        /// </summary>
        ///
        public bool bCostPerLot
        {
            get { return (bool)fields[BCOSTPERLOT]; }
            set { fields[BCOSTPERLOT] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_iBranchID' field in the internal array.
        /// Do not set this field to set the branch record will be saved to.
        /// </summary>
        ///
        public int StDfTbl_iBranchID
        {
            // The base class uses this column as the branch field. The doc comment warns against
            // setting it to choose the branch a record is saved to.
            get { return (int)fields[STDFTBL_IBRANCHID]; }
            set { fields[STDFTBL_IBRANCHID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_dCreatedDate' field in the internal array.
        /// This is a read-only property.
        /// </summary>
        ///
        public DateTime StDfTbl_dCreatedDate
        {
            // The audit dates and IDs have getters only. They are filled from the database and not
            // set through this class.
            get
            {
                if (fields[STDFTBL_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                else
                {
                    return (DateTime)fields[STDFTBL_DCREATEDDATE];
                }
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_dModifiedDate' field in the internal array.
        /// This is a read-only property.
        /// </summary>
        ///
        public DateTime StDfTbl_dModifiedDate
        {
            get
            {
                if (fields[STDFTBL_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                else
                {
                    return (DateTime)fields[STDFTBL_DMODIFIEDDATE];
                }
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_iCreatedBranchID' field in the internal array.
        /// This is a read-only property.
        /// </summary>
        ///
        public int StDfTbl_iCreatedBranchID
        {
            get { return (int)fields[STDFTBL_ICREATEDBRANCHID]; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_iModifiedBranchID' field in the internal array.
        /// This is a read-only property.
        /// </summary>
        ///
        public int StDfTbl_iModifiedBranchID
        {
            get { return (int)fields[STDFTBL_IMODIFIEDBRANCHID]; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_iCreatedAgentID' field in the internal array.
        /// This is a read-only property.
        /// </summary>
        ///
        public int StDfTbl_iCreatedAgentID
        {
            get { return (int)fields[STDFTBL_ICREATEDAGENTID]; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.StDfTbl_iModifiedAgentID' field in the internal array.
        /// This is a read-only property.
        /// </summary>
        ///
        public int StDfTbl_iModifiedAgentID
        {
            get { return (int)fields[STDFTBL_IMODIFIEDAGENTID]; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUseDefServiceGroup' field in the internal array.
        /// </summary>
        ///
        public bool bUseDefServiceGroup
        {
            get { return (bool)fields[BUSEDEFSERVICEGROUP]; }
            set { fields[BUSEDEFSERVICEGROUP] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iDefServiceGroupID' field in the internal array.
        /// </summary>
        ///
        public int iDefServiceGroupID
        {
            get { return (int)fields[IDEFSERVICEGROUPID]; }
            set { fields[IDEFSERVICEGROUPID] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bForceCancellationReason' field in the internal array.
        /// </summary>
        ///
        public bool bForceCancellationReason
        {
            get { return (bool)fields[BFORCECANCELLATIONREASON]; }
            set { fields[BFORCECANCELLATIONREASON] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bPostCancellationReasonPerLine' field in the internal array.
        /// </summary>
        ///
        public bool bPostCancellationReasonPerLine
        {
            get { return (bool)fields[BPOSTCANCELLATIONREASONPERLINE]; }
            set { fields[BPOSTCANCELLATIONREASONPERLINE] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bAutoSBSINumber' field in the internal array.
        /// </summary>
        ///
        public bool bAutoSBSINumber
        {
            get { return (bool)fields[BAUTOSBSINUMBER]; }
            set { fields[BAUTOSBSINUMBER] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.bUniqueSBSINumber' field in the internal array.
        /// </summary>
        ///
        public bool bUniqueSBSINumber
        {
            get { return (bool)fields[BUNIQUESBSINUMBER]; }
            set { fields[BUNIQUESBSINUMBER] = value; }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cSBSIPrefix' field in the internal array.
        /// </summary>
        ///
        public string cSBSIPrefix
        {
            get { return (string)fields[CSBSIPREFIX]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
                {
                    // The SBSI prefix accepts 20 characters, not the 25 allowed for the other
                    // prefixes.
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSBSIPrefix' in table 'StDfTbl' accepts a maximum character length of 20.");
                }

                fields[CSBSIPREFIX] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.cSBSINumber' field in the internal array.
        /// </summary>
        ///
        public string cSBSINumber
        {
            get { return (string)fields[CSBSINUMBER]; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSBSINumber' in table 'StDfTbl' accepts a maximum character length of 15.");
                }

                fields[CSBSINUMBER] = value;
            }
        }

        /// <summary>
        /// Return/Set the value for the 'StDfTbl.iSBSIPad' field in the internal array.
        /// </summary>
        ///
        public int iSBSIPad
        {
            get { return (int)fields[ISBSIPAD]; }
            set { fields[ISBSIPAD] = value; }
        }
        #endregion Properties

        public override object Clone()
        {
            // MemberwiseClone copies only the fieldManager reference. Without the deep copy and
            // remap below, the clone and the original would share field values.
            DBStDfTbl ret = MemberwiseClone() as DBStDfTbl;

            ret.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // The field collections are remapped onto the cloned manager so that fields and the
            // related sets refer to the copy.
            ret.mapFieldManager();

            return ret;
        }

        #region Constant declarations
        /// <summary>
        /// Name of this table: StDfTbl
        /// </summary>
        ///
        public const string TABLENAME = "StDfTbl";


        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.idStDfTbl
        /// </summary>
        ///
        public const string IDSTDFTBL = "idStDfTbl";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoInvNum
        /// </summary>
        ///
        public const string AUTOINVNUM = "AutoInvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvPref
        /// </summary>
        ///
        public const string INVPREF = "InvPref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvNum
        /// </summary>
        ///
        public const string INVNUM = "InvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvTrCodeID
        /// </summary>
        ///
        public const string INVTRCODEID = "InvTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoRtsNum
        /// </summary>
        ///
        public const string AUTORTSNUM = "AutoRtsNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.RtsPref
        /// </summary>
        ///
        public const string RTSPREF = "RtsPref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.RtsNum
        /// </summary>
        ///
        public const string RTSNUM = "RtsNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.RtsTrCodeID
        /// </summary>
        ///
        public const string RTSTRCODEID = "RtsTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoCrnNum
        /// </summary>
        ///
        public const string AUTOCRNNUM = "AutoCrnNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.CrnPref
        /// </summary>
        ///
        public const string CRNPREF = "CrnPref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.CrnNum
        /// </summary>
        ///
        public const string CRNNUM = "CrnNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.CrnTrCodeID
        /// </summary>
        ///
        public const string CRNTRCODEID = "CrnTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoGrvNum
        /// </summary>
        ///
        public const string AUTOGRVNUM = "AutoGrvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GrvPref
        /// </summary>
        ///
        public const string GRVPREF = "GrvPref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GrvNum
        /// </summary>
        ///
        public const string GRVNUM = "GrvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvGrvSplit
        /// </summary>
        ///
        public const string BINVGRVSPLIT = "bInvGrvSplit";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.SInvTrCodeID
        /// </summary>
        ///
        public const string SINVTRCODEID = "SInvTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GrvTrCodeID
        /// </summary>
        ///
        public const string GRVTRCODEID = "GrvTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.SInvGLVarAccID
        /// </summary>
        ///
        public const string SINVGLVARACCID = "SInvGLVarAccID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AdjTrCodeID
        /// </summary>
        ///
        public const string ADJTRCODEID = "AdjTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.Neg_Qty
        /// </summary>
        ///
        public const string NEG_QTY = "Neg_Qty";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.Decimals
        /// </summary>
        ///
        public const string DECIMALS = "Decimals";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.QuantDec
        /// </summary>
        ///
        public const string QUANTDEC = "QuantDec";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GRVNumOpt
        /// </summary>
        ///
        public const string GRVNUMOPT = "GRVNumOpt";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.ShowInactive
        /// </summary>
        ///
        public const string SHOWINACTIVE = "ShowInactive";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvAutoDisc
        /// </summary>
        ///
        public const string INVAUTODISC = "InvAutoDisc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.CrnAutoDisc
        /// </summary>
        ///
        public const string CRNAUTODISC = "CrnAutoDisc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GrvAutoDisc
        /// </summary>
        ///
        public const string GRVAUTODISC = "GrvAutoDisc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.RtsAutoDisc
        /// </summary>
        ///
        public const string RTSAUTODISC = "RtsAutoDisc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.SerialPerLine
        /// </summary>
        ///
        public const string SERIALPERLINE = "SerialPerLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GrvSplitTaxTypeID
        /// </summary>
        ///
        public const string GRVSPLITTAXTYPEID = "GrvSplitTaxTypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.RTSNumOpt
        /// </summary>
        ///
        public const string RTSNUMOPT = "RTSNumOpt";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoCode
        /// </summary>
        ///
        public const string AUTOCODE = "AutoCode";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoCodeLength
        /// </summary>
        ///
        public const string AUTOCODELENGTH = "AutoCodeLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoCodeAlphaLength
        /// </summary>
        ///
        public const string AUTOCODEALPHALENGTH = "AutoCodeAlphaLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.FilterStartLength
        /// </summary>
        ///
        public const string FILTERSTARTLENGTH = "FilterStartLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.DefaultAdjDesc
        /// </summary>
        ///
        public const string DEFAULTADJDESC = "DefaultAdjDesc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvCountAuto
        /// </summary>
        ///
        public const string INVCOUNTAUTO = "InvCountAuto";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvCountPrefix
        /// </summary>
        ///
        public const string INVCOUNTPREFIX = "InvCountPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvCountNum
        /// </summary>
        ///
        public const string INVCOUNTNUM = "InvCountNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvPad
        /// </summary>
        ///
        public const string INVPAD = "InvPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.RTSPad
        /// </summary>
        ///
        public const string RTSPAD = "RTSPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.CRNPad
        /// </summary>
        ///
        public const string CRNPAD = "CRNPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.GRVPad
        /// </summary>
        ///
        public const string GRVPAD = "GRVPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoCodeNum
        /// </summary>
        ///
        public const string AUTOCODENUM = "AutoCodeNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoCodePref
        /// </summary>
        ///
        public const string AUTOCODEPREF = "AutoCodePref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.InvCountPad
        /// </summary>
        ///
        public const string INVCOUNTPAD = "InvCountPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoQuoteNum
        /// </summary>
        ///
        public const string AUTOQUOTENUM = "AutoQuoteNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.QuotePref
        /// </summary>
        ///
        public const string QUOTEPREF = "QuotePref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.QuoteNum
        /// </summary>
        ///
        public const string QUOTENUM = "QuoteNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.QuotePad
        /// </summary>
        ///
        public const string QUOTEPAD = "QuotePad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.AutoTemplateNum
        /// </summary>
        ///
        public const string AUTOTEMPLATENUM = "AutoTemplateNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.TemplatePref
        /// </summary>
        ///
        public const string TEMPLATEPREF = "TemplatePref";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.TemplateNum
        /// </summary>
        ///
        public const string TEMPLATENUM = "TemplateNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.TemplatePad
        /// </summary>
        ///
        public const string TEMPLATEPAD = "TemplatePad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iINVTaxTypeID
        /// </summary>
        ///
        public const string IINVTAXTYPEID = "iINVTaxTypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iCRNTaxTypeID
        /// </summary>
        ///
        public const string ICRNTAXTYPEID = "iCRNTaxTypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iGRVTaxTypeID
        /// </summary>
        ///
        public const string IGRVTAXTYPEID = "iGRVTaxTypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iRTSTaxTypeID
        /// </summary>
        ///
        public const string IRTSTAXTYPEID = "iRTSTaxTypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iPaymentTrCodesID
        /// </summary>
        ///
        public const string IPAYMENTTRCODESID = "iPaymentTrCodesID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iSerialFilterStLength
        /// </summary>
        ///
        public const string ISERIALFILTERSTLENGTH = "iSerialFilterStLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bSerialFilterStart
        /// </summary>
        ///
        public const string BSERIALFILTERSTART = "bSerialFilterStart";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bSerialFilterProcessing
        /// </summary>
        ///
        public const string BSERIALFILTERPROCESSING = "bSerialFilterProcessing";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bGrvSplitUseExemptTax
        /// </summary>
        ///
        public const string BGRVSPLITUSEEXEMPTTAX = "bGrvSplitUseExemptTax";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg1TypeID
        /// </summary>
        ///
        public const string IINVSEG1TYPEID = "iInvSeg1TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg2TypeID
        /// </summary>
        ///
        public const string IINVSEG2TYPEID = "iInvSeg2TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg3TypeID
        /// </summary>
        ///
        public const string IINVSEG3TYPEID = "iInvSeg3TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg4TypeID
        /// </summary>
        ///
        public const string IINVSEG4TYPEID = "iInvSeg4TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg5TypeID
        /// </summary>
        ///
        public const string IINVSEG5TYPEID = "iInvSeg5TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg6TypeID
        /// </summary>
        ///
        public const string IINVSEG6TYPEID = "iInvSeg6TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvSeg7TypeID
        /// </summary>
        ///
        public const string IINVSEG7TYPEID = "iInvSeg7TypeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUseInvSeg
        /// </summary>
        ///
        public const string BUSEINVSEG = "bUseInvSeg";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bPostRepPerLine
        /// </summary>
        ///
        public const string BPOSTREPPERLINE = "bPostRepPerLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iCostDecimals
        /// </summary>
        ///
        public const string ICOSTDECIMALS = "iCostDecimals";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bPostProjectPerLine
        /// </summary>
        ///
        public const string BPOSTPROJECTPERLINE = "bPostProjectPerLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iDefaultLotStatus
        /// </summary>
        ///
        public const string IDEFAULTLOTSTATUS = "iDefaultLotStatus";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUseUpperItemCode
        /// </summary>
        ///
        public const string BUSEUPPERITEMCODE = "bUseUpperItemCode";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iPriceListNameID1
        /// </summary>
        ///
        public const string IPRICELISTNAMEID1 = "iPriceListNameID1";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iPriceListNameID2
        /// </summary>
        ///
        public const string IPRICELISTNAMEID2 = "iPriceListNameID2";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iPriceListNameID3
        /// </summary>
        ///
        public const string IPRICELISTNAMEID3 = "iPriceListNameID3";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bNegQtyWarn
        /// </summary>
        ///
        public const string BNEGQTYWARN = "bNegQtyWarn";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bIsPerpetual
        /// </summary>
        ///
        public const string BISPERPETUAL = "bIsPerpetual";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bIsInclusive
        /// </summary>
        ///
        public const string BISINCLUSIVE = "bIsInclusive";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iCostingMethod
        /// </summary>
        ///
        public const string ICOSTINGMETHOD = "iCostingMethod";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iDefStockCostVarianceAccID
        /// </summary>
        ///
        public const string IDEFSTOCKCOSTVARIANCEACCID = "iDefStockCostVarianceAccID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bCostPerWarehouse
        /// </summary>
        ///
        public const string BCOSTPERWAREHOUSE = "bCostPerWarehouse";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvJrBatchAutoNum
        /// </summary>
        ///
        public const string BINVJRBATCHAUTONUM = "bInvJrBatchAutoNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cInvJrBatchPrefix
        /// </summary>
        ///
        public const string CINVJRBATCHPREFIX = "cInvJrBatchPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvJrBatchPadLength
        /// </summary>
        ///
        public const string IINVJRBATCHPADLENGTH = "iInvJrBatchPadLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvJrRefAutoNum
        /// </summary>
        ///
        public const string BINVJRREFAUTONUM = "bInvJrRefAutoNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cInvJrRefPrefix
        /// </summary>
        ///
        public const string CINVJRREFPREFIX = "cInvJrRefPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvJrRefPadLength
        /// </summary>
        ///
        public const string IINVJRREFPADLENGTH = "iInvJrRefPadLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvJrTrCodeID
        /// </summary>
        ///
        public const string IINVJRTRCODEID = "iInvJrTrCodeID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceProject
        /// </summary>
        ///
        public const string BFORCEPROJECT = "bForceProject";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceRep
        /// </summary>
        ///
        public const string BFORCEREP = "bForceRep";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bArchiveQuotes
        /// </summary>
        ///
        public const string BARCHIVEQUOTES = "bArchiveQuotes";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bSerialProcessActLookup
        /// </summary>
        ///
        public const string BSERIALPROCESSACTLOOKUP = "bSerialProcessActLookup";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvLinePostDocDesc
        /// </summary>
        ///
        public const string BINVLINEPOSTDOCDESC = "bInvLinePostDocDesc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bFinLinePostDocDesc
        /// </summary>
        ///
        public const string BFINLINEPOSTDOCDESC = "bFinLinePostDocDesc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceExtOrderNum
        /// </summary>
        ///
        public const string BFORCEEXTORDERNUM = "bForceExtOrderNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceSupplierInvNumber
        /// </summary>
        ///
        public const string BFORCESUPPLIERINVNUMBER = "bForceSupplierInvNumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueInvNum
        /// </summary>
        ///
        public const string BUNIQUEINVNUM = "bUniqueInvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueRtsNum
        /// </summary>
        ///
        public const string BUNIQUERTSNUM = "bUniqueRtsNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueCrnNum
        /// </summary>
        ///
        public const string BUNIQUECRNNUM = "bUniqueCrnNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueGrvNum
        /// </summary>
        ///
        public const string BUNIQUEGRVNUM = "bUniqueGrvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueQuoteNum
        /// </summary>
        ///
        public const string BUNIQUEQUOTENUM = "bUniqueQuoteNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueTemplateNum
        /// </summary>
        ///
        public const string BUNIQUETEMPLATENUM = "bUniqueTemplateNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueInvCountNum
        /// </summary>
        ///
        public const string BUNIQUEINVCOUNTNUM = "bUniqueInvCountNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueExtOrderNum
        /// </summary>
        ///
        public const string BUNIQUEEXTORDERNUM = "bUniqueExtOrderNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueSupplierInvNum
        /// </summary>
        ///
        public const string BUNIQUESUPPLIERINVNUM = "bUniqueSupplierInvNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cCostPriceEncodingKey
        /// </summary>
        ///
        public const string CCOSTPRICEENCODINGKEY = "cCostPriceEncodingKey";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.fDefaultGPPercent
        /// </summary>
        ///
        public const string FDEFAULTGPPERCENT = "fDefaultGPPercent";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAllowPOSTender
        /// </summary>
        ///
        public const string BALLOWPOSTENDER = "bAllowPOSTender";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAllowNegStockDef
        /// </summary>
        ///
        public const string BALLOWNEGSTOCKDEF = "bAllowNegStockDef";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bCalculateTaxPerLine
        /// </summary>
        ///
        public const string BCALCULATETAXPERLINE = "bCalculateTaxPerLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvCountAgentID
        /// </summary>
        ///
        public const string IINVCOUNTAGENTID = "iInvCountAgentID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvCountPromptOpt
        /// </summary>
        ///
        public const string IINVCOUNTPROMPTOPT = "iInvCountPromptOpt";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.dInvCountLastPrompt
        /// </summary>
        ///
        public const string DINVCOUNTLASTPROMPT = "dInvCountLastPrompt";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvPrcUpdBatchAutoNum
        /// </summary>
        ///
        public const string BINVPRCUPDBATCHAUTONUM = "bInvPrcUpdBatchAutoNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cInvPrcUpdBatchPrefix
        /// </summary>
        ///
        public const string CINVPRCUPDBATCHPREFIX = "cInvPrcUpdBatchPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvPrcUpdBatchPadLength
        /// </summary>
        ///
        public const string IINVPRCUPDBATCHPADLENGTH = "iInvPrcUpdBatchPadLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAutoLotAlloc
        /// </summary>
        ///
        public const string BAUTOLOTALLOC = "bAutoLotAlloc";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iAutoLotAllocType
        /// </summary>
        ///
        public const string IAUTOLOTALLOCTYPE = "iAutoLotAllocType";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvPrcUpdRefAutoNum
        /// </summary>
        ///
        public const string BINVPRCUPDREFAUTONUM = "bInvPrcUpdRefAutoNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cInvPrcUpdRefPrefix
        /// </summary>
        ///
        public const string CINVPRCUPDREFPREFIX = "cInvPrcUpdRefPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvPrcUpdRefPadLength
        /// </summary>
        ///
        public const string IINVPRCUPDREFPADLENGTH = "iInvPrcUpdRefPadLength";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bPostDeliveryPerLine
        /// </summary>
        ///
        public const string BPOSTDELIVERYPERLINE = "bPostDeliveryPerLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAddToDeliveryDate
        /// </summary>
        ///
        public const string BADDTODELIVERYDATE = "bAddToDeliveryDate";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iAddToDeliveryType
        /// </summary>
        ///
        public const string IADDTODELIVERYTYPE = "iAddToDeliveryType";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iAddDeliveryDays
        /// </summary>
        ///
        public const string IADDDELIVERYDAYS = "iAddDeliveryDays";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceDeliveryINV
        /// </summary>
        ///
        public const string BFORCEDELIVERYINV = "bForceDeliveryINV";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceDeliveryCRN
        /// </summary>
        ///
        public const string BFORCEDELIVERYCRN = "bForceDeliveryCRN";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceDeliveryGRV
        /// </summary>
        ///
        public const string BFORCEDELIVERYGRV = "bForceDeliveryGRV";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceDeliveryRTS
        /// </summary>
        ///
        public const string BFORCEDELIVERYRTS = "bForceDeliveryRTS";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bPostCostVarianceGLLine
        /// </summary>
        ///
        public const string BPOSTCOSTVARIANCEGLLINE = "bPostCostVarianceGLLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUseDimensions
        /// </summary>
        ///
        public const string BUSEDIMENSIONS = "bUseDimensions";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bSellUsingDimensions
        /// </summary>
        ///
        public const string BSELLUSINGDIMENSIONS = "bSellUsingDimensions";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bBuyUsingDimensions
        /// </summary>
        ///
        public const string BBUYUSINGDIMENSIONS = "bBuyUsingDimensions";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cDefMeasurement
        /// </summary>
        ///
        public const string CDEFMEASUREMENT = "cDefMeasurement";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cMeasurementRounding
        /// </summary>
        ///
        public const string CMEASUREMENTROUNDING = "cMeasurementRounding";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cRoundingOption
        /// </summary>
        ///
        public const string CROUNDINGOPTION = "cRoundingOption";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUseSalesOrders
        /// </summary>
        ///
        public const string BUSESALESORDERS = "bUseSalesOrders";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUseUOM
        /// </summary>
        ///
        public const string BUSEUOM = "bUseUOM";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bInvIssueSplit
        /// </summary>
        ///
        public const string BINVISSUESPLIT = "bInvIssueSplit";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iInvIssueSplitAccrualAccID
        /// </summary>
        ///
        public const string IINVISSUESPLITACCRUALACCID = "iInvIssueSplitAccrualAccID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAutoGIVNumber
        /// </summary>
        ///
        public const string BAUTOGIVNUMBER = "bAutoGIVNumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueGIVNum
        /// </summary>
        ///
        public const string BUNIQUEGIVNUM = "bUniqueGIVNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cGIVPrefix
        /// </summary>
        ///
        public const string CGIVPREFIX = "cGIVPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cGIVNumber
        /// </summary>
        ///
        public const string CGIVNUMBER = "cGIVNumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iGIVPad
        /// </summary>
        ///
        public const string IGIVPAD = "iGIVPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAutoCGRNumber
        /// </summary>
        ///
        public const string BAUTOCGRNUMBER = "bAutoCGRNumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueCGRNum
        /// </summary>
        ///
        public const string BUNIQUECGRNUM = "bUniqueCGRNum";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cCGRPrefix
        /// </summary>
        ///
        public const string CCGRPREFIX = "cCGRPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cCGRNumber
        /// </summary>
        ///
        public const string CCGRNUMBER = "cCGRNumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iCGRPad
        /// </summary>
        ///
        public const string ICGRPAD = "iCGRPad";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bRTSAverageCostVariance
        /// </summary>
        ///
        public const string BRTSAVERAGECOSTVARIANCE = "bRTSAverageCostVariance";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bCostPerLot
        /// </summary>
        ///
        public const string BCOSTPERLOT = "bCostPerLot";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_iBranchID
        /// </summary>
        ///
        public const string STDFTBL_IBRANCHID = "StDfTbl_iBranchID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_dCreatedDate
        /// </summary>
        ///
        public const string STDFTBL_DCREATEDDATE = "StDfTbl_dCreatedDate";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_dModifiedDate
        /// </summary>
        ///
        public const string STDFTBL_DMODIFIEDDATE = "StDfTbl_dModifiedDate";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_iCreatedBranchID
        /// </summary>
        ///
        public const string STDFTBL_ICREATEDBRANCHID = "StDfTbl_iCreatedBranchID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_iModifiedBranchID
        /// </summary>
        ///
        public const string STDFTBL_IMODIFIEDBRANCHID = "StDfTbl_iModifiedBranchID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_iCreatedAgentID
        /// </summary>
        ///
        public const string STDFTBL_ICREATEDAGENTID = "StDfTbl_iCreatedAgentID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.StDfTbl_iModifiedAgentID
        /// </summary>
        ///
        public const string STDFTBL_IMODIFIEDAGENTID = "StDfTbl_iModifiedAgentID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUseDefServiceGroup
        /// </summary>
        ///
        public const string BUSEDEFSERVICEGROUP = "bUseDefServiceGroup";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iDefServiceGroupID
        /// </summary>
        ///
        public const string IDEFSERVICEGROUPID = "iDefServiceGroupID";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bForceCancellationReason
        /// </summary>
        ///
        public const string BFORCECANCELLATIONREASON = "bForceCancellationReason";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bPostCancellationReasonPerLine
        /// </summary>
        ///
        public const string BPOSTCANCELLATIONREASONPERLINE = "bPostCancellationReasonPerLine";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bAutoSBSINumber
        /// </summary>
        ///
        public const string BAUTOSBSINUMBER = "bAutoSBSINumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.bUniqueSBSINumber
        /// </summary>
        ///
        public const string BUNIQUESBSINUMBER = "bUniqueSBSINumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cSBSIPrefix
        /// </summary>
        ///
        public const string CSBSIPREFIX = "cSBSIPrefix";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.cSBSINumber
        /// </summary>
        ///
        public const string CSBSINUMBER = "cSBSINumber";

        /// <summary>
        /// Name of the field mapped to the database column: StDfTbl.iSBSIPad
        /// </summary>
        ///
        public const string ISBSIPAD = "iSBSIPad";
        #endregion Constant declarations
    }
}
