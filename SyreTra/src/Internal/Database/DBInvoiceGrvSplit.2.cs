/*
 * Maps one row of the _btblInvoiceGrvSplit table to an object and runs the SQL that reads, lists,
 * inserts, updates and deletes such rows. The constructor declares each column with a default
 * value. Get fills those fields from a single-row reader, and the typed properties read and write
 * them. Commands use the connection from dbConn or DatabaseContext.DBConnection, and each one
 * joins DatabaseContext.DBTransaction when it is set. When Defaults.OutputSqlToStream is set,
 * Update and both Delete methods pass their command to Defaults.AddCommandToStream instead of
 * running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

using SyreTra;


namespace SyreTra.Internal.Database
{

    internal class DBInvoiceGrvSplit : RecordWrapperBase, ICacheable
    {
        /// <summary>
        /// The names of the table and its columns, used when building SQL text and as keys into the
        /// field collections, so each must match its database column exactly.
        /// </summary>
        public const string TABLENAME = "_btblInvoiceGrvSplit";
        public const string IDINVOICEGRVSPLIT = "idInvoiceGrvSplit";
        public const string IGRVSPLITINVOICEID = "iGrvSplitInvoiceID";
        public const string IGRVSPLITVENDORID = "iGrvSplitVendorID";
        public const string CGRVSPLITREFERENCE = "cGRVSplitReference";
        public const string CGRVSPLITDESCRIPTION = "cGrvSplitDescription";
        public const string FGRVSPLITAMOUNT = "fGrvSplitAmount";
        public const string IGRVSPLITTAXTYPEID = "iGrvSplitTaxTypeID";
        public const string FGRVSPLITTAXAMNT = "fGrvSplitTaxAmnt";
        public const string ICURRENCYID = "iCurrencyID";
        public const string FFOREXRATE = "fForexRate";
        public const string FFOREXAMOUNT = "fForexAmount";
        public const string _BTBLINVOICEGRVSPLIT_IBRANCHID = "_btblInvoiceGrvSplit_iBranchID";
        public const string _BTBLINVOICEGRVSPLIT_DCREATEDDATE = "_btblInvoiceGrvSplit_dCreatedDate";
        public const string _BTBLINVOICEGRVSPLIT_DMODIFIEDDATE = "_btblInvoiceGrvSplit_dModifiedDate";
        public const string _BTBLINVOICEGRVSPLIT_ICREATEDBRANCHID = "_btblInvoiceGrvSplit_iCreatedBranchID";
        public const string _BTBLINVOICEGRVSPLIT_IMODIFIEDBRANCHID = "_btblInvoiceGrvSplit_iModifiedBranchID";
        public const string _BTBLINVOICEGRVSPLIT_ICREATEDAGENTID = "_btblInvoiceGrvSplit_iCreatedAgentID";
        public const string _BTBLINVOICEGRVSPLIT_IMODIFIEDAGENTID = "_btblInvoiceGrvSplit_iModifiedAgentID";
        public const string FFOREXTAXAMOUNT = "fForexTaxAmount";

        public DBInvoiceGrvSplit() : base()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceGrvSplit");

            // Declare fields. Primary Key fields are declared by setting the last parameter to true in the fieldManager.Declare calls.
            fieldManager.Declare(IDINVOICEGRVSPLIT, 0);
            // The invoice id is declared with a long default, and its getter reads it with
            // Convert.ToInt64 rather than a cast. Convert also accepts a boxed int, which a direct
            // (long) unboxing cast would reject with InvalidCastException.
            fieldManager.Declare(IGRVSPLITINVOICEID, 0L);
            fieldManager.Declare(IGRVSPLITVENDORID, 0);
            fieldManager.Declare(CGRVSPLITREFERENCE, string.Empty);
            fieldManager.Declare(CGRVSPLITDESCRIPTION, string.Empty);
            fieldManager.Declare(FGRVSPLITAMOUNT, 0.0);
            fieldManager.Declare(IGRVSPLITTAXTYPEID, 0);
            fieldManager.Declare(FGRVSPLITTAXAMNT, 0.0);
            fieldManager.Declare(ICURRENCYID, 0);
            fieldManager.Declare(FFOREXRATE, 0.0);
            fieldManager.Declare(FFOREXAMOUNT, 0.0);
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_IBRANCHID, 0);
            // Defaults.NullDate stands for "no date" in memory. Insert and Update send it as
            // DBNull, and the date getters turn DBNull back into NullDate.
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_ICREATEDAGENTID, 0);
            fieldManager.Declare(_BTBLINVOICEGRVSPLIT_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(FFOREXTAXAMOUNT, 0.0);
            // This second declaration of the id column passes true as the last argument, which
            // marks it as the primary key.
            fieldManager.Declare(IDINVOICEGRVSPLIT, 0, true);

            // Gives the base class the table name and the column that holds the record's branch
            // id.
            tableName = TABLENAME;
            branchIDFieldName = _BTBLINVOICEGRVSPLIT_IBRANCHID;
        }

        /// <summary>
        /// Loads one record by key. A key of 0 is rejected before any query runs, and a key with no
        /// matching row makes Get throw, so a returned entry is always filled from the database.
        /// </summary>
        public static DBInvoiceGrvSplit GetRecord(int idInvoiceGrvSplit)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceGrvSplit from PK");
            if (idInvoiceGrvSplit == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate InvoiceGrvSplit with idInvoiceGrvSplit == 0");
            }

            DBInvoiceGrvSplit entry = new DBInvoiceGrvSplit();
            entry.Get(idInvoiceGrvSplit);
            return entry;
        }

		/// <summary>
		/// Turns the key into a where-clause fragment for Get(string). For example, 42 gives the
		/// criteria "idInvoiceGrvSplit = 42" with surrounding whitespace, and the full query
		/// becomes "select top 1 * from [_btblInvoiceGrvSplit] where idInvoiceGrvSplit = 42".
		/// </summary>
		public override void Get(int idInvoiceGrvSplit)
        {
            string criteria = null;
            criteria = String.Format(@"
				idInvoiceGrvSplit = {0} 
			", idInvoiceGrvSplit
            );

            Get(criteria);
        }

        /// <summary>
        /// Fills this object from the first row that matches the criteria. The criteria text is
        /// appended after "where" exactly as given, so it must be a complete SQL condition.
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceGrvSplit");

            SqlConnection sqlConn = dbConn;
            SqlCommand sqlComm = new SqlCommand(("select top 1 * from [" + TABLENAME + "] where "), sqlConn);
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // A null or empty criteria is rejected before any connection is used, because the
            // query would otherwise end in a bare "where".
            if ((String.IsNullOrEmpty(criteria)))
            {
                throw new EvolutionException("Cannot retrieve " + TABLENAME + " record without criteria");
            }

            sqlComm.CommandText = (sqlComm.CommandText + criteria);

            if ((sqlConn == null))
            {
                throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");
            }

            // The connection is opened when closed and is not closed again here, so it stays open
            // for later commands.
            if ((sqlConn.State == ConnectionState.Closed))
            {
                sqlConn.Open();
            }

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }

            // CommandBehavior.SingleRow lets the provider return at most one row, which matches
            // the "top 1" in the query.
            SqlDataReader reader = sqlComm.ExecuteReader(CommandBehavior.SingleRow);
            // With no matching row, the reader is closed before throwing, so the connection is not
            // left with an open reader. The message shows the trimmed criteria.
            if ((reader.HasRows == false))
            {
                reader.Close();
                throw new EvolutionDatabaseException("InvoiceGrvSplit record with '{0}' was not found.", criteria.Trim());
            }
            // The finally block closes the reader even if readFields throws while copying column
            // values.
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
        /// DebuggerStepThrough makes the debugger step over this method instead of into it.
        /// </summary>
        [DebuggerStepThrough()]
        /// <summary>
        /// Returns -1 if no data is found i.e. no ID was found with the specified criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static Int32 GetID(String criteria)
        {

            // Passes empty joins and order, so the query becomes "select top 1 idInvoiceGrvSplit
            // from [_btblInvoiceGrvSplit] core  where" followed by the criteria. An empty criteria
            // drops the where clause and returns the first id found.
            return GetID(string.Empty, criteria, string.Empty);

        }



        /// <summary>
        /// Returns the key of the first matching row, or -1 when none matches. joins, filters and
        /// order must not be null, because their Length is read; pass string.Empty to leave a part
        /// out.
        /// </summary>
        [DebuggerStepThrough()]
        public static Int32 GetID(String joins, String filters, String order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceGrvSplit");

            SqlConnection sqlConn = dbConn;

            // The table is aliased as core so that joined tables and filters can qualify its
            // columns. For example, filters "core.iGrvSplitInvoiceID = 7" with order
            // "core.idInvoiceGrvSplit" gives "... core  where core.iGrvSplitInvoiceID = 7 order by
            // core.idInvoiceGrvSplit".
            SqlCommand sqlComm = new SqlCommand(("select top 1 idInvoiceGrvSplit from [" + DBInvoiceGrvSplit.TABLENAME + "] core " + joins
                        + (filters.Length > 0 ? " where " + filters : string.Empty)
                        + (order.Length > 0 ? " order by " + order : string.Empty)), sqlConn);
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if ((sqlConn == null))
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            object ID = null;

            if ((sqlConn.State == ConnectionState.Closed))
            {
                sqlConn.Open();
            }

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }
            ID = sqlComm.ExecuteScalar();

            // ExecuteScalar returns null when the query yields no row. That case becomes the -1
            // result instead of a failed cast.
            if ((ID == null))
            {
                return -1;
            }
            return ((Int32)(ID));
        }

        /// <summary>
        /// Lists all columns of the matching rows with no ordering, by passing an empty order to
        /// the overload below.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(String joins, String filters)
        {

            return List(joins, filters, string.Empty);

        }

        /// <summary>
        /// Returns every matching row as a DataTable. It uses the same core alias and the same null
        /// rules for joins, filters and order as GetID.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(String joins, String filters, String order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, ("Listing " + TABLENAME));

            SqlConnection sqlConn = dbConn;

            SqlCommand sqlComm = new SqlCommand(("select * from [" + TABLENAME + "] core " + joins
                        + (filters.Length > 0 ? " where " + filters : string.Empty)
                        + (order.Length > 0 ? " order by " + order : string.Empty)), sqlConn);
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The connection is not opened here, because SqlDataAdapter.Fill opens a closed
            // connection itself and closes it again afterwards.
            SqlDataAdapter sqlDA = new SqlDataAdapter();
            DataTable dtb = new DataTable();
            sqlDA.SelectCommand = sqlComm;

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }

            sqlDA.Fill(dtb);
            return dtb;
        }

        /// <summary>
        /// Inserts a new row from the writable fields and stores the identity value SQL Server
        /// assigns into the key field.
        /// </summary>
        [DebuggerStepThrough()]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, ("Inserting into " + TABLENAME));

            SqlConnection sqlConn = dbConn;
            SqlCommand sqlComm = new SqlCommand(string.Empty, sqlConn);

            System.Text.StringBuilder sqlComText = new System.Text.StringBuilder();

            sqlComText.Append(("insert into [" + (TABLENAME + "] (\n")));

            bool first = true;
            // The column list and the value list below loop over writableFields.FieldNames in the
            // same order, so each column lines up with its parameter. Two fields a and b give
            // "insert into [...] (\n\t a\n\t,b\n)\nvalues (\n\t @a\n\t,@b\n)".
            foreach(string sqlFieldName in writableFields.FieldNames)
            {
                if (first)
                {
                    sqlComText.Append("\t ");
                }
                else
                {
                    sqlComText.Append("\t,");
                }

                sqlComText.Append((sqlFieldName + "\n"));

                first = false;
            }
            sqlComText.Append(")\nvalues (\n");

            first = true;
            foreach(string sqlFieldName in writableFields.FieldNames)
            {
                if (first)
                {
                    sqlComText.Append("\t @");
                }
                else
                {
                    sqlComText.Append("\t,@");
                }

                sqlComText.Append((sqlFieldName + "\n"));

                first = false;
            }

            // scope_identity() returns the identity created by this insert in the current scope.
            // ExecuteScalar reads that value back in the same round trip.
            sqlComText.Append(")\nselect scope_identity() ");
            sqlComm.CommandText = sqlComText.ToString();

            foreach(string sqlFieldName in writableFields.FieldNames)
            {
                // A date still equal to Defaults.NullDate is sent as DBNull, so the column stores
                // NULL rather than the placeholder date.
                if ((((fields[sqlFieldName] is DateTime)
                            && ((DateTime)fields[sqlFieldName] == Defaults.NullDate))))
                {
                    sqlComm.Parameters.AddWithValue(("@" + sqlFieldName), DBNull.Value);
                }
                else
                {
                    sqlComm.Parameters.AddWithValue(("@" + sqlFieldName), fields[sqlFieldName]);
                }
            }

            if ((sqlConn == null))
            {
                throw new EvolutionDatabaseException(("Record (" + (TABLENAME + ") cannot be inserted: database connection has not been initialised.")));
            }

            if ((sqlConn.State == ConnectionState.Closed))
            {
                sqlConn.Open();
            }

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back as a decimal, so Convert.ToInt32 is used instead of a
            // cast. The result is written through rawFields into the id field.
            rawFields[IDINVOICEGRVSPLIT] = Convert.ToInt32(sqlComm.ExecuteScalar());
        }

        /// <summary>
        /// Writes only the fields in modifiedFields and targets the row whose key equals the id
        /// field.
        /// </summary>
        [DebuggerStepThrough()]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, ("Updating " + TABLENAME));

            // With nothing modified, the method returns before building SQL. Otherwise the set
            // list would be empty and the statement invalid.
            if ((modifiedFields.Count == 0))
            {
                return;
            }

            SqlConnection sqlConn = DatabaseContext.DBConnection;

            SqlCommand sqlComm = new SqlCommand(string.Empty, sqlConn);

            System.Text.StringBuilder sqlComText = new System.Text.StringBuilder();

            sqlComText.Append(("update [" + (TABLENAME + "] set\n")));

            bool first = true;
            // Each modified field becomes a "name = @name" pair separated by commas. Fields x and
            // y give "update [_btblInvoiceGrvSplit] set\n\t x = @x\n\t,y = @y\nwhere
            // idInvoiceGrvSplit = @idInvoiceGrvSplit".
            foreach(string fieldName in modifiedFields.FieldNames)
            {
                if (first)
                {
                    sqlComText.Append("\t ");
                }
                else
                {
                    sqlComText.Append("\t,");
                }

                sqlComText.Append((fieldName + (" = @" + (fieldName + "\n"))));

                first = false;
            }

            sqlComText.Append("where ");

            sqlComText.Append((IDINVOICEGRVSPLIT + " = @idInvoiceGrvSplit\n"));
            sqlComm.CommandText = sqlComText.ToString();

            foreach(string fieldName in modifiedFields.FieldNames)
            {
                if ((((fields[fieldName] is DateTime)
                            && ((DateTime)fields[fieldName] == Defaults.NullDate))))
                {
                    sqlComm.Parameters.AddWithValue(("@" + fieldName), DBNull.Value);
                }
                else
                {
                    sqlComm.Parameters.AddWithValue(("@" + fieldName), fields[fieldName]);
                }
            }
            // The key parameter is added after the modified fields and is always present, because
            // the where clause needs it.
            sqlComm.Parameters.AddWithValue("@idInvoiceGrvSplit", fields[IDINVOICEGRVSPLIT]);

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if ((sqlConn == null))
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            if ((sqlConn.State == ConnectionState.Closed))
            {
                sqlConn.Open();
            }

            // In stream mode the prepared command is handed over without running, so the zero-rows
            // check below does not apply.
            if ((Defaults.OutputSqlToStream))
            {
                Defaults.AddCommandToStream(sqlComm);
                return;
            }

            // No affected rows means no row had this key, so the method throws instead of silently
            // succeeding.
            if ((sqlComm.ExecuteNonQuery() == 0))
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough()]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, ("Deleting from " + TABLENAME));

            SqlConnection sqlConn = dbConn;

            SqlCommand sqlComm = new SqlCommand(string.Empty, sqlConn);

            System.Text.StringBuilder sqlComText = new System.Text.StringBuilder();

            sqlComText.Append(("delete from [" + (TABLENAME + "] where ")));

            bool first = true;
            foreach(string roFieldName in readOnlyFields.FieldNames)
            {
                // The "and" separator is written before every condition except the first, so the
                // clause never starts or ends with it.
                if ((first == false))
                {
                    sqlComText.Append("\n\t and ");
                }
                sqlComText.Append((roFieldName + (" = @" + (roFieldName + "\n"))));
                first = false;
            }
            sqlComm.CommandText = sqlComText.ToString();

            foreach(string sqlFieldName in readOnlyFields.FieldNames)
            {
                sqlComm.Parameters.AddWithValue(("@" + sqlFieldName), fields[sqlFieldName]);
            }

            if ((sqlConn == null))
            {
                throw new EvolutionDatabaseException(("Record cannot be deleted: database connection has not been initialised.")); 
            }

            if ((sqlConn.State == ConnectionState.Closed))
            {
                sqlConn.Open();
            }

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if ((Defaults.OutputSqlToStream))
            {
                Defaults.AddCommandToStream(sqlComm);
                return;
            }

            if ((sqlComm.ExecuteNonQuery() == 0))
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes a row by key without loading it first. Like the instance Delete, it throws when
        /// no row is removed, unless stream mode is set.
        /// </summary>
        [DebuggerStepThrough()]
        public static void Delete(int idInvoiceGrvSplit)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, ("Deleting from " + TABLENAME));

            SqlConnection sqlConn = dbConn;

            SqlCommand sqlComm = new SqlCommand(string.Empty, sqlConn);

            sqlComm.CommandText = (("delete from [" + (TABLENAME + "] \r\n\t\t\t\twhere idInvoiceGrvSplit = @idInvoiceGrvSplit ")));
            sqlComm.Parameters.AddWithValue(("@" + IDINVOICEGRVSPLIT), idInvoiceGrvSplit);
            if ((sqlConn == null))
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            if ((sqlConn.State == ConnectionState.Closed))
            {
                sqlConn.Open();
            }

            if ((DatabaseContext.DBTransaction != null))
            {
                sqlComm.Transaction = DatabaseContext.DBTransaction;
            }
            sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if ((Defaults.OutputSqlToStream))
            {
                Defaults.AddCommandToStream(sqlComm);
                return;
            }

            if ((sqlComm.ExecuteNonQuery() == 0))
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }


        #region Source Code Additions

        /// <summary>
        /// The key is read from readOnlyFields, and the cast assumes the stored value is a boxed
        /// int.
        /// </summary>
        public int idInvoiceGrvSplit
        {
            get { return ((int)(readOnlyFields[IDINVOICEGRVSPLIT])); }
            set { readOnlyFields[IDINVOICEGRVSPLIT] = value; }
        }
        public long iGrvSplitInvoiceID
        {
            get { return Convert.ToInt64(fields[IGRVSPLITINVOICEID]); }
            set { fields[IGRVSPLITINVOICEID] = value; }
        }
        public int iGrvSplitVendorID
        {
            get { return ((int)(fields[IGRVSPLITVENDORID])); }
            set { fields[IGRVSPLITVENDORID] = value; }
        }
        /// <summary>
        /// A null value is stored as an empty string. A value longer than 20 characters throws
        /// before assignment, so the field keeps its old value.
        /// </summary>
        public string cGRVSplitReference
        {
            get { return ((string)(fields[CGRVSPLITREFERENCE])); }
            set
            {
                if (value == null)
                    fields[CGRVSPLITREFERENCE] = string.Empty;
                else
                {
                    if (value.Length > 20) 
                    	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGRVSplitReference' in table '_btblInvoiceGrvSplit' accepts a maximum character length of 20.");
					fields[CGRVSPLITREFERENCE] = value;
                }
            }
        }
        /// <summary>
        /// This uses the same null and length rules as cGRVSplitReference, with a limit of 30
        /// characters.
        /// </summary>
        public string cGrvSplitDescription
        {
            get { return ((string)(fields[CGRVSPLITDESCRIPTION])); }
            set
            {
                if (value == null)
                    fields[CGRVSPLITDESCRIPTION] = string.Empty;
                else
                {
                    if (value.Length > 30) 
                    	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGrvSplitDescription' in table '_btblInvoiceGrvSplit' accepts a maximum character length of 30.");
					fields[CGRVSPLITDESCRIPTION] = value;
                }
            }
        }
        public double fGrvSplitAmount
        {
            get { return ((double)(fields[FGRVSPLITAMOUNT])); }
            set { fields[FGRVSPLITAMOUNT] = value; }
        }
        public int iGrvSplitTaxTypeID
        {
            get { return ((int)(fields[IGRVSPLITTAXTYPEID])); }
            set { fields[IGRVSPLITTAXTYPEID] = value; }
        }
        public double fGrvSplitTaxAmnt
        {
            get { return ((double)(fields[FGRVSPLITTAXAMNT])); }
            set { fields[FGRVSPLITTAXAMNT] = value; }
        }
        public int iCurrencyID
        {
            get { return ((int)(fields[ICURRENCYID])); }
            set { fields[ICURRENCYID] = value; }
        }
        public double fForexRate
        {
            get { return ((double)(fields[FFOREXRATE])); }
            set { fields[FFOREXRATE] = value; }
        }
        public double fForexAmount
        {
            get { return ((double)(fields[FFOREXAMOUNT])); }
            set { fields[FFOREXAMOUNT] = value; }
        }
        public int _btblInvoiceGrvSplit_iBranchID
        {
            get { return ((int)(fields[_BTBLINVOICEGRVSPLIT_IBRANCHID])); }
            set { fields[_BTBLINVOICEGRVSPLIT_IBRANCHID] = value; }
        }
        /// <summary>
        /// A DBNull read from the database is returned as Defaults.NullDate, so callers always
        /// receive a DateTime.
        /// </summary>
        public DateTime _btblInvoiceGrvSplit_dCreatedDate
        {
            get
            {
                if(fields[_BTBLINVOICEGRVSPLIT_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;

                return ((DateTime)(fields[_BTBLINVOICEGRVSPLIT_DCREATEDDATE]));
            }
        }
        public DateTime _btblInvoiceGrvSplit_dModifiedDate
        {
            get
            {
                if(fields[_BTBLINVOICEGRVSPLIT_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;

                return ((DateTime)(fields[_BTBLINVOICEGRVSPLIT_DMODIFIEDDATE]));
            }
        }
        /// <summary>
        /// The created and modified branch and agent ids have getters only, so their values come
        /// from the database and not from this class's callers.
        /// </summary>
        public int _btblInvoiceGrvSplit_iCreatedBranchID
        {
            get { return ((int)(fields[_BTBLINVOICEGRVSPLIT_ICREATEDBRANCHID])); }
        }
        public int _btblInvoiceGrvSplit_iModifiedBranchID
        {
            get { return ((int)(fields[_BTBLINVOICEGRVSPLIT_IMODIFIEDBRANCHID])); }
        }
        public int _btblInvoiceGrvSplit_iCreatedAgentID
        {
            get { return ((int)(fields[_BTBLINVOICEGRVSPLIT_ICREATEDAGENTID])); }
        }
        public int _btblInvoiceGrvSplit_iModifiedAgentID
        {
            get { return ((int)(fields[_BTBLINVOICEGRVSPLIT_IMODIFIEDAGENTID])); }
        }
        public double fForexTaxAmount
        {
            get { return ((double)(fields[FFOREXTAXAMOUNT])); }
            set { fields[FFOREXTAXAMOUNT] = value; }
        }

        /// <summary>
        /// Creates an exact copy of the current DBInvoiceGrvSplit object.
        /// </summary>
        /// <returns>The DBInvoiceGrvSplit object that is created as an exact copy of the current DBInvoiceGrvSplit object.</returns> 
        public override object Clone()
        {
            // MemberwiseClone copies references only. Without the two steps below, the clone would
            // share the original's field manager, and edits to one would show in the other.
            DBInvoiceGrvSplit clone = MemberwiseClone() as DBInvoiceGrvSplit;

            // DeepCopy the FieldManager by cloning it
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();

            // Re-establish links between new FieldCollections
            clone.mapFieldManager();

            return clone;
        }

        #endregion
    }
}
