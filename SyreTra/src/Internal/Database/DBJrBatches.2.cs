/*
 * Maps one row of the _btblJrBatches table to an object whose column values live in the inherited
 * field collections. The constructor declares every column with a default, Get loads a row into
 * those fields, and the typed properties read and write them. Static members fetch by key, look up
 * a single id, or list rows from caller-supplied SQL fragments. Insert, Update and Delete build
 * parameterised SQL from the writable, modified or read-only field sets respectively. Every
 * command uses the default timeout and joins DatabaseContext.DBTransaction when one is set, and
 * Defaults.NullDate stands in for SQL NULL dates in both directions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
    
    /// <summary>
    /// One instance holds one journal batch row; Clone gives an independent copy whose field values
    /// can change without touching the source.
    /// </summary>
    internal class DBJrBatches : RecordWrapperBase, ICacheable
    {
        /// <summary>
        /// Each constant is used twice: as a column identifier pasted into SQL text, and as the key
        /// under which the value is stored in fields, readOnlyFields or rawFields, so a constant
        /// must match the database column name exactly.
        /// </summary>
        public const string TABLENAME = "_btblJrBatches";
        public const string IDBATCHES = "idBatches";
        public const string CBATCHNO = "cBatchNo";
        public const string CBATCHDESC = "cBatchDesc";
        public const string IINPUTTAXID = "iInputTaxID";
        public const string IINPUTTAXACCID = "iInputTaxAccID";
        public const string IOUTPUTTAXID = "iOutputTaxID";
        public const string IOUTPUTTAXACCID = "iOutputTaxAccID";
        public const string BCALCTAX = "bCalcTax";
        public const string ITRCODEID = "iTrCodeID";
        public const string BCLEARBATCH = "bClearBatch";
        public const string IDATELINEOPT = "iDateLineOpt";
        public const string DDEFDATE = "dDefDate";
        public const string IREFLINEOPT = "iRefLineOpt";
        public const string CDEFREF = "cDefRef";
        public const string IDESCLINEOPT = "iDescLineOpt";
        public const string CDEFDESC = "cDefDesc";
        public const string BCHECKEDOUT = "bCheckedOut";
        public const string IMAXRECUR = "iMaxRecur";
        public const string IBATCHPOSTED = "iBatchPosted";
        public const string CBATCHREF = "cBatchRef";
        public const string BPROMPTGLOBALCHANGES = "bPromptGlobalChanges";
        public const string DDATEBATCHCREATED = "dDateBatchCreated";
        public const string IAGENTBATCHCREATED = "iAgentBatchCreated";
        public const string IAGENTCHECKEDOUT = "iAgentCheckedOut";
        public const string BACCRUALBATCH = "bAccrualBatch";
        public const string IACCRUALDATEOPT = "iAccrualDateOpt";
        public const string DDEFACCRUALDAY = "dDefAccrualDay";
        public const string IACCRUALREFOPT = "iAccrualRefOpt";
        public const string CDEFACCRUALREFPREFIXORSUFFIX = "cDefAccrualRefPrefixOrSuffix";
        public const string DPROCESSEDDATE = "dProcessedDate";
        public const string BINTERBRANCHBATCH = "bInterBranchBatch";
        public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
        public const string BREVALUATIONBATCH = "bRevaluationBatch";
        public const string XINPUTTAXACCATTRIBUTE = "xInputTaxAccAttribute";
        public const string XOUTPUTTAXACCATTRIBUTE = "xOutputTaxAccAttribute";
        /// <summary>
        /// These table-prefixed columns carry branch and audit data; the branch one is handed to
        /// the base class through branchIDFieldName, and the created/modified ones are exposed
        /// below with getters only.
        /// </summary>
        public const string _BTBLJRBATCHES_IBRANCHID = "_btblJrBatches_iBranchID";
        public const string _BTBLJRBATCHES_DCREATEDDATE = "_btblJrBatches_dCreatedDate";
        public const string _BTBLJRBATCHES_DMODIFIEDDATE = "_btblJrBatches_dModifiedDate";
        public const string _BTBLJRBATCHES_ICREATEDBRANCHID = "_btblJrBatches_iCreatedBranchID";
        public const string _BTBLJRBATCHES_IMODIFIEDBRANCHID = "_btblJrBatches_iModifiedBranchID";
        public const string _BTBLJRBATCHES_ICREATEDAGENTID = "_btblJrBatches_iCreatedAgentID";
        public const string _BTBLJRBATCHES_IMODIFIEDAGENTID = "_btblJrBatches_iModifiedAgentID";
        public const string IMSCOAVERID = "imSCOAVerID";
        
        public DBJrBatches() 
        {
            // Tracing only happens when the shared switch is at verbose level, so this has no
            // effect in normal runs.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatches");
            
            // The default given here fixes the boxed type each property getter later casts to:
            // ints start at 0, strings at empty, bools at false, dates at Defaults.NullDate, and
            // the two x columns at null.
            fieldManager.Declare(IDBATCHES, 0);
            fieldManager.Declare(CBATCHNO, string.Empty);
            fieldManager.Declare(CBATCHDESC, string.Empty);
            fieldManager.Declare(IINPUTTAXID, 0);
            fieldManager.Declare(IINPUTTAXACCID, 0);
            fieldManager.Declare(IOUTPUTTAXID, 0);
            fieldManager.Declare(IOUTPUTTAXACCID, 0);
            fieldManager.Declare(BCALCTAX, false);
            fieldManager.Declare(ITRCODEID, 0);
            fieldManager.Declare(BCLEARBATCH, false);
            fieldManager.Declare(IDATELINEOPT, 0);
            fieldManager.Declare(DDEFDATE, Defaults.NullDate);
            fieldManager.Declare(IREFLINEOPT, 0);
            fieldManager.Declare(CDEFREF, string.Empty);
            fieldManager.Declare(IDESCLINEOPT, 0);
            fieldManager.Declare(CDEFDESC, string.Empty);
            fieldManager.Declare(BCHECKEDOUT, false);
            fieldManager.Declare(IMAXRECUR, 0);
            fieldManager.Declare(IBATCHPOSTED, 0);
            fieldManager.Declare(CBATCHREF, string.Empty);
            fieldManager.Declare(BPROMPTGLOBALCHANGES, false);
            fieldManager.Declare(DDATEBATCHCREATED, Defaults.NullDate);
            fieldManager.Declare(IAGENTBATCHCREATED, 0);
            fieldManager.Declare(IAGENTCHECKEDOUT, 0);
            fieldManager.Declare(BACCRUALBATCH, false);
            fieldManager.Declare(IACCRUALDATEOPT, 0);
            // This column is declared with an int default and is read and written as an int by its
            // property below.
            fieldManager.Declare(DDEFACCRUALDAY, 0);
            fieldManager.Declare(IACCRUALREFOPT, 0);
            fieldManager.Declare(CDEFACCRUALREFPREFIXORSUFFIX, string.Empty);
            fieldManager.Declare(DPROCESSEDDATE, Defaults.NullDate);
            fieldManager.Declare(BINTERBRANCHBATCH, false);
            fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
            fieldManager.Declare(BREVALUATIONBATCH, false);
            // These two columns start as null rather than a typed default, and their properties
            // pass values through as object with no conversion.
            fieldManager.Declare(XINPUTTAXACCATTRIBUTE, null);
            fieldManager.Declare(XOUTPUTTAXACCATTRIBUTE, null);
            fieldManager.Declare(_BTBLJRBATCHES_IBRANCHID, 0);
            fieldManager.Declare(_BTBLJRBATCHES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLJRBATCHES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLJRBATCHES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_BTBLJRBATCHES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_BTBLJRBATCHES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_BTBLJRBATCHES_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(IMSCOAVERID, 0);
            // idBatches is declared a second time with an extra true argument; the idBatches
            // property reads and writes it through readOnlyFields, the same set Delete uses to
            // build its where clause.
            fieldManager.Declare(IDBATCHES, 0, true);
            // Both names are handed to the base class so its shared code knows which table and
            // which branch column this record belongs to.
            tableName = TABLENAME;
            branchIDFieldName = _BTBLJRBATCHES_IBRANCHID;
        }

        /// <summary>
        /// Rejects id 0 before any database work, then loads the row through Get(int). A missing
        /// row surfaces as the not-found exception from Get(string) and no object is returned.
        /// </summary>
        public static DBJrBatches GetRecord(int idBatches)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatches from PK");
            
            // 0 is the default value of idBatches in a new, unsaved record, so it is refused here
            // rather than queried.
            if (idBatches == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate JrBatches with idBatches == 0");
            }
            
            DBJrBatches record = new DBJrBatches();
            record.Get(idBatches);
            return record;
        }

        /// <summary>
        /// Turns the key into a criteria string and delegates. For id 42 the criteria becomes
        /// "idBatches = 42" surrounded by the newlines and tabs of the verbatim literal;
        /// Get(string) trims that whitespace when it reports a missing row.
        /// </summary>
        public override void Get(int idBatches)
        {
            string crit = null;
            
            crit = string.Format(@"
				idBatches = {0} 
			", idBatches);
            Get(crit);
        }

        /// <summary>
        /// Loads the first row matching a raw SQL where fragment into this object's fields. The
        /// fragment is appended to the command text as is, so it must be valid T-SQL that refers to
        /// columns of _btblJrBatches.
        /// </summary>
        public override void Get(string criteria)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJrBatches");

            SqlConnection conn = RecordWrapperBase.dbConn;

            // The command text ends with "where ", so the criteria appended below completes the
            // statement; with no criteria the text would be invalid SQL.
            SqlCommand command = new SqlCommand("select top 1 * from [_btblJrBatches] where ", conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Empty or null criteria are rejected here, before the connection is checked or
            // opened.
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve _btblJrBatches record without criteria");
            }
            else
            {
                command.CommandText += criteria;
            }
            if (conn is null)
            {
                throw new EvolutionDatabaseException("Record (_btblJrBatches) cannot be retrieved: database connection has not been initialised.");
            }
            // The connection is opened on demand and left open afterwards, so later calls on the
            // same shared connection reuse it.
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            // Joining the ambient transaction lets this read see rows written earlier in the same
            // transaction.
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            // SingleRow matches the "top 1" in the query; only the first row is ever read.
            SqlDataReader rdr = command.ExecuteReader(CommandBehavior.SingleRow);
            // The reader is closed before throwing so the shared connection is not left with an
            // open reader.
            if (!rdr.HasRows)
            {
                rdr.Close();
                // Trim removes the whitespace that Get(int) puts around its criteria, so the
                // message shows, for example, 'idBatches = 42'.
                throw new EvolutionDatabaseException("JrBatches record with '{0}' was not found.", criteria.Trim());
            }
            try
            {
                rdr.Read();
                // readFields copies the current reader row into this object's field collections.
                readFields(rdr);
            }
            finally
            {
                // The finally block closes the reader even if readFields throws.
                rdr.Close();
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJrBatches");

            SqlConnection conn = RecordWrapperBase.dbConn;
            
            // Empty filters or order strings add no clause; joins are always appended verbatim.
            // For example GetID("cBatchNo = 'A'") builds "select top 1 idBatches from
            // [_btblJrBatches] core  where cBatchNo = 'A'".
            SqlCommand command = new SqlCommand("select top 1 idBatches from [_btblJrBatches] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (conn is null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            
            object result = null;
            
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            
            // ExecuteScalar returns the first column of the first row, or null when the result set
            // is empty.
            result = command.ExecuteScalar();
            
            // if no id, return -1
            
            if (result == null)
            {
                // -1 is the not-found marker; real keys are compared against it, and 0 is the
                // unsaved default.
                return -1;
            }
            
            else
            {
                // The value is unboxed directly, so it must arrive as an int from the idBatches
                // column.
                return (int) result;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters)
        {
            // Same as the three-argument List with no ordering.
            return List(joins, filters, string.Empty);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJrBatches");

            SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand command = new SqlCommand("select * from [_btblJrBatches] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            SqlDataAdapter sqlad = new SqlDataAdapter();
            DataTable datatab = new DataTable();
            
            // No explicit open is done here; SqlDataAdapter.Fill opens a closed connection itself
            // and closes it again when done, while an already open connection is left open.
            sqlad.SelectCommand = command;
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            sqlad.Fill(datatab);
            return datatab;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public void Insert()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJrBatches");

            SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand command = new SqlCommand("", conn);
            
            StringBuilder fieldsSql = new StringBuilder();
            // For writable fields cBatchNo and cBatchDesc the text becomes "insert into
            // [_btblJrBatches] (\n\t cBatchNo\n\t,cBatchDesc\n)\nvalues (\n\t
            // @cBatchNo\n\t,@cBatchDesc\n)\nselect scope_identity() ".
            fieldsSql.Append("insert into [_btblJrBatches] (\n");
            bool first = true;
            
            foreach (string fieldToInsert in writableFields.FieldNames)
            {
                // The first entry gets a space and later entries a leading comma, so no trailing
                // comma is ever produced.
                if (first) {
                    fieldsSql.Append("\t ");
                }
                else {
                    fieldsSql.Append("\t,");
                }
                fieldsSql.Append(fieldToInsert + "\n");
                first = false;
            }
            fieldsSql.Append(")\nvalues (\n");
            first = true;
            
            foreach (string fieldToInsert in writableFields.FieldNames)
            {
                if (first) {
                    fieldsSql.Append("\t @");
                }
                else {
                    fieldsSql.Append("\t,@");
                }
                fieldsSql.Append(fieldToInsert + "\n");
                first = false;
            }
            // scope_identity() returns the identity created by this insert in this scope, as the
            // single scalar result of the batch.
            fieldsSql.Append(")\nselect scope_identity() ");
            command.CommandText = fieldsSql.ToString();
            foreach (string fieldToInsert in writableFields.FieldNames)
            {
                // A date equal to Defaults.NullDate is sent as DBNull, which undoes the
                // NULL-to-NullDate mapping that the date getters apply on read.
                if (fields[fieldToInsert] is DateTime && ((DateTime) fields[fieldToInsert]) == Defaults.NullDate)
                {
                    // null the field, so insert it as null
                    command.Parameters.AddWithValue("@" + fieldToInsert, DBNull.Value);
                }
                else
                {
                    // Every other value is passed as a parameter, so column values are never
                    // pasted into the SQL text.
                    command.Parameters.AddWithValue("@" + fieldToInsert, fields[fieldToInsert]);
                }
            }
            
            if (conn is null)
            {
                throw new EvolutionDatabaseException("Record (_btblJrBatches) cannot be inserted: database connection has not been initialised.");
            }
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            // The timeout is set before execution, along with the transaction above, so the insert
            // and the identity select run under both.
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            // scope_identity() yields a SQL numeric value that comes back as a decimal, so
            // Convert.ToInt32 is needed where a direct (int) cast would fail; rawFields is written
            // so the new key is stored without going through the property setter.
            rawFields[IDBATCHES] = System.Convert.ToInt32(command.ExecuteScalar());
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public void Update()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJrBatches");
            if (modifiedFields.Count == 0)
            {
                return;
            }

            // This method takes its connection from DatabaseContext.DBConnection, while the other
            // members of this class read RecordWrapperBase.dbConn.
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand command = new SqlCommand("", conn);
            StringBuilder fieldsSql = new StringBuilder();
            fieldsSql.Append("update [_btblJrBatches] set\n");
            bool first = true;
            
            foreach (string fieldToUpdate in modifiedFields.FieldNames)
            {
                if (first) {
                    fieldsSql.Append("\t ");
                }
                else {
                    fieldsSql.Append("\t,");
                }
                // Each modified column becomes "name = @name"; for cBatchNo and iMaxRecur the set
                // list reads "\t cBatchNo = @cBatchNo\n\t,iMaxRecur = @iMaxRecur\n".
                fieldsSql.Append(fieldToUpdate + " = @" + fieldToUpdate + "\n");
                first = false;
            }
            fieldsSql.Append("where ");
            fieldsSql.Append("idBatches = @idBatches\n");
            command.CommandText = fieldsSql.ToString();
            foreach (string fieldToUpdate in modifiedFields.FieldNames)
            {
                // The same NullDate-to-DBNull rule as Insert, so a cleared date is written as
                // NULL.
                if (fields[fieldToUpdate] is DateTime && ((DateTime) fields[fieldToUpdate]) == Defaults.NullDate)
                {
                    // null the field, so write it as null
                    command.Parameters.AddWithValue("@" + fieldToUpdate, DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + fieldToUpdate, fields[fieldToUpdate]);
                }
            }
            // The key parameter is added after the set parameters and its value is taken from
            // fields.
            command.Parameters.AddWithValue("@idBatches", fields[IDBATCHES]);
            
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            
            if (conn is null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            // When SQL output to a stream is enabled the command is handed to
            // Defaults.AddCommandToStream and is not executed by this method, so no rows are
            // changed here and no row count is checked.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else
            {
                // Zero affected rows means no row with this idBatches exists any more, which is
                // reported as an error rather than ignored.
                if (command.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public void Delete()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatches");

            SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand command = new SqlCommand("", conn);
            
            StringBuilder fieldsSql = new StringBuilder();
            fieldsSql.Append("delete from [_btblJrBatches] where ");
            bool first = true;
            
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // The separator goes before every name except the first, so no dangling "and" is
                // produced.
                if (!(first)) {
                    fieldsSql.Append("\n\t and ");
                }
                fieldsSql.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }
            command.CommandText = fieldsSql.ToString();
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // Parameters are added in the same order as the names in the where clause, one per
                // read-only field.
                command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }
            if (conn is null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // As in Update, streaming mode records the command instead of running it.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else
            {
                // Zero affected rows raises the same exception as Update, so deleting a row that
                // is already gone is an error.
                if (command.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Delete(int idBatches)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatches");

            SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand command = new SqlCommand("", conn);
            
            command.CommandText = @"delete from [_btblJrBatches] 
				where idBatches = @idBatches ";
            command.Parameters.AddWithValue("@idBatches", idBatches);

            if (conn is null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Streaming mode only queues this delete for output; it is not executed here.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else
            {
                if (command.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
        
        /// <summary>
        /// The key lives in readOnlyFields, which is the set Delete matches on; Insert stores the
        /// generated value through rawFields instead of this setter.
        /// </summary>
        public int idBatches
        {
            get
            {
                return ((int) readOnlyFields[IDBATCHES]);
            }
            set
            {
                readOnlyFields[IDBATCHES] = value;
            }
        }
        
        /// <summary>
        /// Setters for string columns turn null into an empty string and reject values longer than
        /// the column width before storing anything, so the stored value is unchanged when they
        /// throw. Here 50 characters are accepted and 51 throw.
        /// </summary>
        public string cBatchNo
        {
            get
            {
                return ((string) fields[CBATCHNO]);
            }
            set
            {
                if (value is null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 50)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchNo' in table '_btblJrBatches' accepts a maximum character length of 50.");
                }
                fields[CBATCHNO] = value;
            }
        }
        
        /// <summary>
        /// Width limit 40: a 41-character description throws and the previous value stays in place.
        /// </summary>
        public string cBatchDesc
        {
            get
            {
                return ((string) fields[CBATCHDESC]);
            }
            set
            {
                if (value is null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchDesc' in table '_btblJrBatches' accepts a maximum character length of 40.");
                }
                fields[CBATCHDESC] = value;
            }
        }
        
        /// <summary>
        /// Plain int columns store the value as given, with no range check; 0 is the declared
        /// default.
        /// </summary>
        public int iInputTaxID
        {
            get
            {
                return ((int) fields[IINPUTTAXID]);
            }
            set
            {
                fields[IINPUTTAXID] = value;
            }
        }
        
        public int iInputTaxAccID
        {
            get
            {
                return ((int) fields[IINPUTTAXACCID]);
            }
            set
            {
                fields[IINPUTTAXACCID] = value;
            }
        }
        
        public int iOutputTaxID
        {
            get
            {
                return ((int) fields[IOUTPUTTAXID]);
            }
            set
            {
                fields[IOUTPUTTAXID] = value;
            }
        }
        
        public int iOutputTaxAccID
        {
            get
            {
                return ((int) fields[IOUTPUTTAXACCID]);
            }
            set
            {
                fields[IOUTPUTTAXACCID] = value;
            }
        }
        
        /// <summary>
        /// Bool columns are stored and read as boxed bools with false as the default.
        /// </summary>
        public bool bCalcTax
        {
            get
            {
                return ((bool) fields[BCALCTAX]);
            }
            set
            {
                fields[BCALCTAX] = value;
            }
        }
        
        public int iTrCodeID
        {
            get
            {
                return ((int) fields[ITRCODEID]);
            }
            set
            {
                fields[ITRCODEID] = value;
            }
        }
        
        public bool bClearBatch
        {
            get
            {
                return ((bool) fields[BCLEARBATCH]);
            }
            set
            {
                fields[BCLEARBATCH] = value;
            }
        }
        
        public int iDateLineOpt
        {
            get
            {
                return ((int) fields[IDATELINEOPT]);
            }
            set
            {
                fields[IDATELINEOPT] = value;
            }
        }
        
        /// <summary>
        /// A database NULL comes back as Defaults.NullDate, and Insert and Update turn NullDate
        /// back into NULL, so callers only ever deal with DateTime values.
        /// </summary>
        public DateTime dDefDate
        {
            get
            {
                if (fields[DDEFDATE] == DBNull.Value) {
                    return Defaults.NullDate;
                }
                else {
                    return ((DateTime) fields[DDEFDATE]);
                }
            }
            set
            {
                // The setter stores any DateTime as given; assigning Defaults.NullDate is how a
                // caller clears the date so that NULL is written.
                fields[DDEFDATE] = value;
            }
        }
        
        public int iRefLineOpt
        {
            get
            {
                return ((int) fields[IREFLINEOPT]);
            }
            set
            {
                fields[IREFLINEOPT] = value;
            }
        }
        
        /// <summary>
        /// Reference default limited to 20 characters; null becomes an empty string.
        /// </summary>
        public string cDefRef
        {
            get
            {
                return ((string) fields[CDEFREF]);
            }
            set
            {
                if (value is null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefRef' in table '_btblJrBatches' accepts a maximum character length of 20.");
                }
                fields[CDEFREF] = value;
            }
        }
        
        public int iDescLineOpt
        {
            get
            {
                return ((int) fields[IDESCLINEOPT]);
            }
            set
            {
                fields[IDESCLINEOPT] = value;
            }
        }
        
        /// <summary>
        /// Same null-to-empty handling and 40-character limit as cBatchDesc.
        /// </summary>
        public string cDefDesc
        {
            get
            {
                return ((string) fields[CDEFDESC]);
            }
            set
            {
                if (value is null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefDesc' in table '_btblJrBatches' accepts a maximum character length of 40.");
                }
                fields[CDEFDESC] = value;
            }
        }
        
        public bool bCheckedOut
        {
            get
            {
                return ((bool) fields[BCHECKEDOUT]);
            }
            set
            {
                fields[BCHECKEDOUT] = value;
            }
        }
        
        public int iMaxRecur
        {
            get
            {
                return ((int) fields[IMAXRECUR]);
            }
            set
            {
                fields[IMAXRECUR] = value;
            }
        }
        
        public int iBatchPosted
        {
            get
            {
                return ((int) fields[IBATCHPOSTED]);
            }
            set
            {
                fields[IBATCHPOSTED] = value;
            }
        }
        
        /// <summary>
        /// Batch reference limited to 50 characters, the same width as cBatchNo.
        /// </summary>
        public string cBatchRef
        {
            get
            {
                return ((string) fields[CBATCHREF]);
            }
            set
            {
                if (value is null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 50)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRef' in table '_btblJrBatches' accepts a maximum character length of 50.");
                }
                fields[CBATCHREF] = value;
            }
        }
        
        public bool bPromptGlobalChanges
        {
            get
            {
                return ((bool) fields[BPROMPTGLOBALCHANGES]);
            }
            set
            {
                fields[BPROMPTGLOBALCHANGES] = value;
            }
        }
        
        /// <summary>
        /// Uses the same NULL-to-NullDate read mapping as dDefDate.
        /// </summary>
        public DateTime dDateBatchCreated
        {
            get
            {
                if (fields[DDATEBATCHCREATED] == DBNull.Value) {
                    return Defaults.NullDate;
                }
                else {
                    return ((DateTime) fields[DDATEBATCHCREATED]);
                }
            }
            set
            {
                fields[DDATEBATCHCREATED] = value;
            }
        }
        
        public int iAgentBatchCreated
        {
            get
            {
                return ((int) fields[IAGENTBATCHCREATED]);
            }
            set
            {
                fields[IAGENTBATCHCREATED] = value;
            }
        }
        
        public int iAgentCheckedOut
        {
            get
            {
                return ((int) fields[IAGENTCHECKEDOUT]);
            }
            set
            {
                fields[IAGENTCHECKEDOUT] = value;
            }
        }
        
        public bool bAccrualBatch
        {
            get
            {
                return ((bool) fields[BACCRUALBATCH]);
            }
            set
            {
                fields[BACCRUALBATCH] = value;
            }
        }
        
        public int iAccrualDateOpt
        {
            get
            {
                return ((int) fields[IACCRUALDATEOPT]);
            }
            set
            {
                fields[IACCRUALDATEOPT] = value;
            }
        }
        
        /// <summary>
        /// Read and written as an int, matching its declared default of 0.
        /// </summary>
        public int dDefAccrualDay
        {
            get
            {
                return ((int) fields[DDEFACCRUALDAY]);
            }
            set
            {
                fields[DDEFACCRUALDAY] = value;
            }
        }
        
        public int iAccrualRefOpt
        {
            get
            {
                return ((int) fields[IACCRUALREFOPT]);
            }
            set
            {
                fields[IACCRUALREFOPT] = value;
            }
        }
        
        /// <summary>
        /// Limited to 20 characters; a longer value throws before anything is stored.
        /// </summary>
        public string cDefAccrualRefPrefixOrSuffix
        {
            get
            {
                return ((string) fields[CDEFACCRUALREFPREFIXORSUFFIX]);
            }
            set
            {
                if (value is null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefAccrualRefPrefixOrSuffix' in table '_btblJrBatches' accepts a maximum character length of 20.");
                }
                fields[CDEFACCRUALREFPREFIXORSUFFIX] = value;
            }
        }
        
        /// <summary>
        /// NULL in the database reads back as Defaults.NullDate, as with the other date properties.
        /// </summary>
        public DateTime dProcessedDate
        {
            get
            {
                if (fields[DPROCESSEDDATE] == DBNull.Value) {
                    return Defaults.NullDate;
                }
                else {
                    return ((DateTime) fields[DPROCESSEDDATE]);
                }
            }
            set
            {
                fields[DPROCESSEDDATE] = value;
            }
        }
        
        public bool bInterBranchBatch
        {
            get
            {
                return ((bool) fields[BINTERBRANCHBATCH]);
            }
            set
            {
                fields[BINTERBRANCHBATCH] = value;
            }
        }
        
        public int iBranchLoanAccountID
        {
            get
            {
                return ((int) fields[IBRANCHLOANACCOUNTID]);
            }
            set
            {
                fields[IBRANCHLOANACCOUNTID] = value;
            }
        }
        
        public bool bRevaluationBatch
        {
            get
            {
                return ((bool) fields[BREVALUATIONBATCH]);
            }
            set
            {
                fields[BREVALUATIONBATCH] = value;
            }
        }
        
        /// <summary>
        /// Returns whatever object is stored, including the initial null, with no cast.
        /// </summary>
        public object xInputTaxAccAttribute
        {
            get
            {
                return fields[XINPUTTAXACCATTRIBUTE];
            }
            set
            {
                fields[XINPUTTAXACCATTRIBUTE] = value;
            }
        }
        
        /// <summary>
        /// Same untyped pass-through as xInputTaxAccAttribute.
        /// </summary>
        public object xOutputTaxAccAttribute
        {
            get
            {
                return fields[XOUTPUTTAXACCATTRIBUTE];
            }
            set
            {
                fields[XOUTPUTTAXACCATTRIBUTE] = value;
            }
        }
        
        /// <summary>
        /// Named in the constructor as branchIDFieldName, so the base class reads the branch
        /// through this column.
        /// </summary>
        public int _btblJrBatches_iBranchID
        {
            get
            {
                return ((int) fields[_BTBLJRBATCHES_IBRANCHID]);
            }
            set
            {
                fields[_BTBLJRBATCHES_IBRANCHID] = value;
            }
        }
        
        /// <summary>
        /// Read-only here: there is no setter, so this value can only come from a loaded row; a
        /// NULL reads as Defaults.NullDate.
        /// </summary>
        public DateTime _btblJrBatches_dCreatedDate
        {
            get
            {
                if (fields[_BTBLJRBATCHES_DCREATEDDATE] == DBNull.Value) {
                    return Defaults.NullDate;
                }
                else {
                    return ((DateTime) fields[_BTBLJRBATCHES_DCREATEDDATE]);
                }
            }
        }
        
        /// <summary>
        /// Also getter-only, with the same NULL-to-NullDate mapping as the created date.
        /// </summary>
        public DateTime _btblJrBatches_dModifiedDate
        {
            get
            {
                if (fields[_BTBLJRBATCHES_DMODIFIEDDATE] == DBNull.Value) {
                    return Defaults.NullDate;
                }
                else {
                    return ((DateTime) fields[_BTBLJRBATCHES_DMODIFIEDDATE]);
                }
            }
        }
        
        /// <summary>
        /// The four audit id columns have getters only and can only be filled by loading a row.
        /// </summary>
        public int _btblJrBatches_iCreatedBranchID
        {
            get
            {
                return ((int) fields[_BTBLJRBATCHES_ICREATEDBRANCHID]);
            }
        }
        
        public int _btblJrBatches_iModifiedBranchID
        {
            get
            {
                return ((int) fields[_BTBLJRBATCHES_IMODIFIEDBRANCHID]);
            }
        }
        
        public int _btblJrBatches_iCreatedAgentID
        {
            get
            {
                return ((int) fields[_BTBLJRBATCHES_ICREATEDAGENTID]);
            }
        }
        
        public int _btblJrBatches_iModifiedAgentID
        {
            get
            {
                return ((int) fields[_BTBLJRBATCHES_IMODIFIEDAGENTID]);
            }
        }
        
        /// <summary>
        /// Plain int column with a default of 0 and no validation.
        /// </summary>
        public int imSCOAVerID
        {
            get
            {
                return ((int) fields[IMSCOAVERID]);
            }
            set
            {
                fields[IMSCOAVERID] = value;
            }
        }

        /// <summary>
        /// MemberwiseClone copies field references only, so the field manager is cloned separately;
        /// without that the copy and the source would share one FieldCollectionManager.
        /// mapFieldManager is then run on the clone after its manager has been replaced.
        /// </summary>
        public override object Clone()
        {
            DBJrBatches result = (DBJrBatches) MemberwiseClone();
            result.fieldManager = (FieldCollectionManager) fieldManager.Clone();
            result.mapFieldManager();
            return result;
        }
    }
}
