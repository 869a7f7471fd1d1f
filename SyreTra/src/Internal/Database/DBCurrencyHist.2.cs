/*
 * Wraps one row of the CurrencyHist table in a record object whose column values live in field
 * collections inherited from the base class. The constructor declares every column with a default.
 * Get loads one matching row into those fields, while the static GetID and List methods query the
 * table without an instance. Insert writes the writable fields and stores the generated key, and
 * Update writes only the changed fields, matched on the key. Each database call opens a closed
 * connection, joins DatabaseContext.DBTransaction when one exists, and applies
 * DatabaseContext.DefaultCommandTimeout.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;

    /// <summary>
    /// Record wrapper for CurrencyHist: instance members load and save one row, and static members
    /// query the table directly.
    /// </summary>
    internal class DBCurrencyHist : RecordWrapperBase, ICacheable
    {

        /// <summary>
        /// The name of the table that this class represents
        /// </summary>
        public const string TABLENAME = "CurrencyHist";
        /// <summary>
        /// The name of the idCurrencyHist field
        /// </summary>
        public const string IDCURRENCYHIST = "idCurrencyHist";
        /// <summary>
        /// The name of the iCurrencyID field
        /// </summary>
        public const string ICURRENCYID = "iCurrencyID";
        /// <summary>
        /// The name of the dRateDate field
        /// </summary>
        public const string DRATEDATE = "dRateDate";
        /// <summary>
        /// The name of the fBuyRate field
        /// </summary>
        public const string FBUYRATE = "fBuyRate";
        /// <summary>
        /// The name of the fSellRate field
        /// </summary>
        public const string FSELLRATE = "fSellRate";
        /// <summary>
        /// The name of the CurrencyHist_iBranchID field
        /// </summary>
        public const string CURRENCYHIST_IBRANCHID = "CurrencyHist_iBranchID";
        /// <summary>
        /// The name of the CurrencyHist_dCreatedDate field
        /// </summary>
        public const string CURRENCYHIST_DCREATEDDATE = "CurrencyHist_dCreatedDate";
        /// <summary>
        /// The name of the CurrencyHist_dModifiedDate field
        /// </summary>
        public const string CURRENCYHIST_DMODIFIEDDATE = "CurrencyHist_dModifiedDate";
        /// <summary>
        /// The name of the CurrencyHist_iCreatedBranchID field
        /// </summary>
        public const string CURRENCYHIST_ICREATEDBRANCHID = "CurrencyHist_iCreatedBranchID";
        /// <summary>
        /// The name of the CurrencyHist_iModifiedBranchID field
        /// </summary>
        public const string CURRENCYHIST_IMODIFIEDBRANCHID = "CurrencyHist_iModifiedBranchID";
        /// <summary>
        /// The name of the CurrencyHist_iCreatedAgentID field
        /// </summary>
        public const string CURRENCYHIST_ICREATEDAGENTID = "CurrencyHist_iCreatedAgentID";
        /// <summary>
        /// The name of the CurrencyHist_iModifiedAgentID field
        /// </summary>
        public const string CURRENCYHIST_IMODIFIEDAGENTID = "CurrencyHist_iModifiedAgentID";

        #region Other members

        #region Constructor
        
        /// <summary>
        /// Public constructor that sets up the fields correctly.
        /// </summary>
        public DBCurrencyHist()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CurrencyHist");
            
            // Every column is declared with the default a new record carries: 0 for ints, 0.0 for
            // doubles, Defaults.NullDate for dates.
            fieldManager.Declare(IDCURRENCYHIST, 0);
            fieldManager.Declare(ICURRENCYID, 0);
            fieldManager.Declare(DRATEDATE, Defaults.NullDate);
            // The double columns must be declared with 0.0 rather than 0, because the fBuyRate and
            // fSellRate getters unbox with a (double) cast, which fails on a boxed int.
            fieldManager.Declare(FBUYRATE, 0.0);
            fieldManager.Declare(FSELLRATE, 0.0);
            fieldManager.Declare(CURRENCYHIST_IBRANCHID, 0);
            fieldManager.Declare(CURRENCYHIST_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(CURRENCYHIST_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(CURRENCYHIST_ICREATEDBRANCHID, 0);
            fieldManager.Declare(CURRENCYHIST_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(CURRENCYHIST_ICREATEDAGENTID, 0);
            fieldManager.Declare(CURRENCYHIST_IMODIFIEDAGENTID, 0);
            
            // The key is declared a second time with an extra true argument; the idCurrencyHist
            // property reaches it through readOnlyFields and Insert sets it through rawFields, not
            // through fields.
            fieldManager.Declare(IDCURRENCYHIST, 0, true);
            
            // The base class is given the table name and the name of the column that holds the
            // branch ID.
            tableName = TABLENAME;
			branchIDFieldName = CURRENCYHIST_IBRANCHID;

        }
		
				
        /// <summary>
        /// Factory method that gets the correct record based on what is passed in
        /// </summary>
        public static DBCurrencyHist GetRecord(int idCurrencyHist)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CurrencyHist from PK");
            
            // Zero is the key every new record is declared with, so it is refused before any
            // record or query is created.
            if (idCurrencyHist == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate CurrencyHist with idCurrencyHist == 0");
            }
            
            DBCurrencyHist record = new DBCurrencyHist();
            // Get throws when no row matches, so GetRecord either returns a loaded record or lets
            // that exception reach the caller.
            record.Get(idCurrencyHist);
            return record;
        }
        
        #endregion

        #region Get methods

        /// <summary>
        /// Public Get method that takes the Primary Key fields
        /// </summary>
        public override void Get(int idCurrencyHist)
        {
            string criteria = null;

            // For example, Get(42) builds the criteria "idCurrencyHist = 42" padded with
            // whitespace and passes it to Get(string).
            criteria = string.Format(@"
				idCurrencyHist = {0} 
			", idCurrencyHist);

            Get(criteria);
        }

        
        /// <summary>
        /// Public Get method that takes a where clause
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CurrencyHist");
            
            SqlConnection connection = dbConn;
            // The criteria are appended directly after "where ". With "top 1" and no order by, a
            // clause that matches several rows loads only one of them, and which one SQL Server
            // returns is not defined.
            SqlCommand command = new SqlCommand("select top 1 * from [CurrencyHist] where ", connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Empty criteria would leave the command ending in a bare "where", so the call is
            // refused before the connection is touched.
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve CurrencyHist record without criteria");
            }
            
            command.CommandText += criteria;
            
            if (connection == null)
            {
                throw new EvolutionDatabaseException("Record (CurrencyHist) cannot be retrieved: database connection has not been initialised.");
            }
            
            // Only a closed connection is opened. An open one is reused, and this method never
            // closes it afterwards.
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            
            // ADO.NET requires a command to carry the connection's pending local transaction, so
            // the command is enlisted whenever DatabaseContext has one.
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            
            SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
            // HasRows is checked before Read so a miss can be reported. The reader is closed
            // before the throw, because an open reader blocks further commands on the same
            // connection.
            if (!reader.HasRows)
            {
                reader.Close();
                // The message quotes the trimmed criteria, for example "idCurrencyHist = 42".
                throw new EvolutionDatabaseException("CurrencyHist record with '{0}' was not found.", criteria.Trim());
            }
            // readFields copies the current row into the record's fields; the finally block closes
            // the reader even if that copy throws.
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
        #endregion

        #region Get list methods
        
        /// <summary>
        /// Retrieves the primary key for a record in the database matching the search crteria.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // With empty joins and order, the query becomes "select top 1 idCurrencyHist from
            // [CurrencyHist] core where " plus the criteria. An empty criteria string adds no
            // where clause, so the key of an arbitrary row is returned.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Retrieve just the primary key based on the critera passed in.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CurrencyHist");

            SqlConnection connection = dbConn;
            // The table is aliased "core" so that joins and filters can name its columns. For
            // example, filters "core.iCurrencyID = 5" with order "dRateDate desc" returns the key
            // of that currency's latest rate row.
            SqlCommand command = new SqlCommand("select top 1 idCurrencyHist" +
                    " from [CurrencyHist] core " + joins +
                    ((filters.Length > 0) ? " where " + filters : string.Empty) +
                    ((order.Length > 0) ? " order by " + order : string.Empty), connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (connection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            
            object result = null;
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            
            // ExecuteScalar reads only the first column of the first row.
            result =  command.ExecuteScalar();
            
            // ExecuteScalar returns null when the query yields no rows, so -1 is the not-found
            // result, not an exception.
            if (result == null)
            {
                return -1;
            }

            // The key column's value comes back boxed as an int, so it is unboxed directly.
            return (int) result;
        }
        
        /// <summary>
        /// Returns the records based on the selection criteria
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // Passes an empty order, so rows come back in no defined order.
            return List(joins, filters, string.Empty);
        }
        
        /// <summary>
        /// Returns the records based on the selection criteria
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CurrencyHist");

            SqlConnection connection = dbConn;
            // Same composition as GetID, but "select *" across the joins returns the columns of
            // the joined tables as well as CurrencyHist's.
            SqlCommand command = new SqlCommand("select * from [CurrencyHist] core " + joins +
                    ((filters.Length > 0) ? " where " + filters : string.Empty) +
                    ((order.Length > 0) ? " order by " + order : string.Empty), connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again when done.
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            
            adapter.SelectCommand = command;
            
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            // A query with no matches yields a table that has its columns but no rows.
            adapter.Fill(dataTable);
            
            return dataTable;
        }
        #endregion

        #region Persistence methods

        /// <summary>
        /// Public Insert method that will insert the record into a database
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CurrencyHist");
            
            SqlConnection connection = dbConn;
            SqlCommand command = new SqlCommand("", connection);
            StringBuilder sql = new StringBuilder();

            // The column list and the values list are built in two passes. With writable fields A
            // and B the text becomes "insert into [CurrencyHist] (\n\t A\n\t,B\n)\nvalues (\n\t
            // @A\n\t,@B\n)\nselect scope_identity()".
            sql.Append("insert into [CurrencyHist] (\n");

            // The firstTime flag puts a comma before every name except the first.
            bool firstTime = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (firstTime)
                {
                    sql.Append("\t ");
                }
                else
                {
                    sql.Append("\t,");
                }
                sql.Append(fieldName + "\n");
                firstTime = false;
            }

            sql.Append(")\nvalues (\n");

            firstTime = true;
            // The second pass walks the same writableFields in the same order, so each @parameter
            // lines up with its column.
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (firstTime)
                {
                    sql.Append("\t @");
                }
                else
                {
                    sql.Append("\t,@");
                }
                sql.Append(fieldName + "\n");
                firstTime = false;
            }

            // scope_identity() returns the identity value produced by this insert, so the same
            // command both inserts and reports the new key.
            sql.Append(")\nselect scope_identity() ");

            command.CommandText = sql.ToString();

            // A date still equal to Defaults.NullDate is sent as DBNull, so unset dates are stored
            // as NULL rather than as that sentinel value.
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && ((DateTime) fields[fieldName]) == Defaults.NullDate)
                {
                    command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            // The command text and parameters are built before the connection is checked, so a
            // missing connection fails only at this point.
            if (connection == null)
            {
                throw new EvolutionDatabaseException("Record (CurrencyHist) cannot be inserted: database connection has not been initialised.");
            }
            
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            // scope_identity() comes back as a SQL numeric, which .NET reads as a decimal, so
            // Convert.ToInt32 is used instead of a cast. The new key is written through rawFields.
            rawFields[IDCURRENCYHIST] = Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Public Update method that updates only the fields that have changed
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CurrencyHist");
            
            // With nothing changed, no SQL is built or sent and the connection is never checked.
            if (modifiedFields.Count == 0)
            {
                return;
            }
            
            SqlConnection connection = DatabaseContext.DBConnection;
            SqlCommand command = new SqlCommand("", connection);
            StringBuilder sql = new StringBuilder();

            sql.Append("update [CurrencyHist] set\n");

            bool firstTime = true;
            // One "column = @column" pair is written per modified field. For example, changed
            // fBuyRate and fSellRate give "update [CurrencyHist] set\n\t fBuyRate =
            // @fBuyRate\n\t,fSellRate = @fSellRate\nwhere idCurrencyHist = @idCurrencyHist".
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (firstTime)
                {
                    sql.Append("\t ");
                }
                else
                {
                    sql.Append("\t,");
                }
                sql.Append(fieldName + " = @" + fieldName + "\n");
                firstTime = false;
            }

            sql.Append("where ");
			
            sql.Append("idCurrencyHist = @idCurrencyHist\n");
			
            command.CommandText = sql.ToString();

            // Same NullDate-to-DBNull mapping as Insert, applied only to the changed fields.
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && ((DateTime) fields[fieldName]) == Defaults.NullDate)
                {
                    command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            // The key parameter is added after the loop and is read from fields, matching the
            // where clause built above.
            command.Parameters.AddWithValue("@idCurrencyHist", fields[IDCURRENCYHIST]);
			
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (connection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            
            // When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
            // instead of being run, and no row-count check takes place.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        #endregion
        #endregion

        #region Instance Properties Region

        /// <summary>
        /// The idCurrencyHist field (Primary Key).
        /// </summary>
        public int idCurrencyHist
        {
            // The key is kept in readOnlyFields, apart from the other column values.
            get
            {
                return (int) readOnlyFields[IDCURRENCYHIST];
            }
            set
            {
                readOnlyFields[IDCURRENCYHIST] = value;
            }
        }
        /// <summary>
        /// The iCurrencyID field.
        /// </summary>
        public int iCurrencyID
        {
            get
            {
                return (int) fields[ICURRENCYID];
            }
            set
            {
                fields[ICURRENCYID] = value;
            }
        }
        /// <summary>
        /// The dRateDate field.
        /// </summary>
        public DateTime dRateDate
        {
            get
            {
                // A database NULL is reported as Defaults.NullDate, so callers compare against
                // that value. The setter stores the value as given, and NullDate turns back into
                // NULL on the next Insert or Update.
                if (fields[DRATEDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime) fields[DRATEDATE];
            }
            set
            {
                fields[DRATEDATE] = value;
            }
        }
        /// <summary>
        /// The fBuyRate field.
        /// </summary>
        public double fBuyRate
        {
            get
            {
                return (double) fields[FBUYRATE];
            }
            set
            {
                fields[FBUYRATE] = value;
            }
        }
        /// <summary>
        /// The fSellRate field.
        /// </summary>
        public double fSellRate
        {
            get
            {
                return (double) fields[FSELLRATE];
            }
            set
            {
                fields[FSELLRATE] = value;
            }
        }
        /// <summary>
        /// The CurrencyHist_iBranchID field.
        /// </summary>
         public int CurrencyHist_iBranchID
        {
            get
            {
                return (int) fields[CURRENCYHIST_IBRANCHID];
            }
            set
            {
                fields[CURRENCYHIST_IBRANCHID] = value;
            }
        }
        /// <summary>
        /// The CurrencyHist_dCreatedDate field.
        /// </summary>
         public DateTime CurrencyHist_dCreatedDate
        {
            // The created and modified dates, branch IDs and agent IDs have getters only, so this
            // class gives no way to set them; their values come from what readFields loaded.
            get
            {
                if (fields[CURRENCYHIST_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime) fields[CURRENCYHIST_DCREATEDDATE];
            }
        }
        /// <summary>
        /// The CurrencyHist_dModifiedDate field.
        /// </summary>
         public DateTime CurrencyHist_dModifiedDate
        {
            get
            {
                if (fields[CURRENCYHIST_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime) fields[CURRENCYHIST_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// The CurrencyHist_iCreatedBranchID field.
        /// </summary>
         public int CurrencyHist_iCreatedBranchID
        {
            get
            {
                return (int) fields[CURRENCYHIST_ICREATEDBRANCHID];
            }
        }
        /// <summary>
        /// The CurrencyHist_iModifiedBranchID field.
        /// </summary>
         public int CurrencyHist_iModifiedBranchID
        {
            get
            {
                return (int) fields[CURRENCYHIST_IMODIFIEDBRANCHID];
            }
        }
        /// <summary>
        /// The CurrencyHist_iCreatedAgentID field.
        /// </summary>
         public int CurrencyHist_iCreatedAgentID
        {
            get
            {
                return (int) fields[CURRENCYHIST_ICREATEDAGENTID];
            }
        }
        /// <summary>
        /// The CurrencyHist_iModifiedAgentID field.
        /// </summary>
         public int CurrencyHist_iModifiedAgentID
        {
            get
            {
                return (int) fields[CURRENCYHIST_IMODIFIEDAGENTID];
            }
        }
        #endregion
		
		#region ICloneable implementation

		/// <summary>
		/// IClonable::Clone() implementation
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies references only. Without the separate manager clone, both
			// objects would share one FieldCollectionManager, and edits to one would show in the
			// other.
			DBCurrencyHist clone = (this.MemberwiseClone() as DBCurrencyHist);
			clone.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			// mapFieldManager is called on the clone only after its manager has been replaced by
			// the copy.
			clone.mapFieldManager();
			return clone;
		}
		#endregion

    }

}
