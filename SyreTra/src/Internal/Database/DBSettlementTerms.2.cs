#pragma warning disable 618

namespace SyreTra.Internal.Database

{
    using System;
    using System.Data;
    using System.Text;
    using System.Data.SqlClient;
    using SyreTra;

    /// <summary>
    /// DBSettlementTerms provides access to the _etblSettlementTerms table as a single object (record).
    ///
    /// This code was generated.  Modify this code only within the provided
    /// #begin_hack_code and #end_hack_code markers.  Any changes made outside these
    /// areas may be lost in subsequent code regenerations.
    ///
    /// Inheriting from this class?
    /// NB: clone must be overloaded in inheriting classes that provide additional members (this class provides a default clone)
    /// </summary>
    internal class DBSettlementTerms : RecordWrapperBase, ICacheable
    {
        #region Calculated Properties

        /// <summary>Returns the table name for this record</summary>
        public const string TABLENAME = "_etblSettlementTerms";
        /// <summary>Returns field name: 'idSettlementTerms'</summary>
        public const string IDSETTLEMENTTERMS	= "idSettlementTerms";
        /// <summary>Returns field name: 'cSettlementCode'</summary>
        public const string CSETTLEMENTCODE	= "cSettlementCode";
        /// <summary>Returns field name: 'cSettlementDescription'</summary>
        public const string CSETTLEMENTDESCRIPTION	= "cSettlementDescription";
        /// <summary>Returns field name: 'iPaymentMethod'</summary>
        public const string IPAYMENTMETHOD	= "iPaymentMethod";
        /// <summary>Returns field name: 'iSettlementDays'</summary>
        public const string ISETTLEMENTDAYS	= "iSettlementDays";
        /// <summary>Returns field name: 'fSettlementDisc'</summary>
        public const string FSETTLEMENTDISC	= "fSettlementDisc";
        /// <summary>Returns field name: 'cInvMessage'</summary>
        public const string CINVMESSAGE	= "cInvMessage";
        /// <summary>Returns field name: '_etblSettlementTerms_iBranchID'</summary>
        public const string _ETBLSETTLEMENTTERMS_IBRANCHID	= "_etblSettlementTerms_iBranchID";
        /// <summary>Returns field name: '_etblSettlementTerms_dCreatedDate'</summary>
        public const string _ETBLSETTLEMENTTERMS_DCREATEDDATE	= "_etblSettlementTerms_dCreatedDate";
        /// <summary>Returns field name: '_etblSettlementTerms_dModifiedDate'</summary>
        public const string _ETBLSETTLEMENTTERMS_DMODIFIEDDATE	= "_etblSettlementTerms_dModifiedDate";
        /// <summary>Returns field name: '_etblSettlementTerms_iCreatedBranchID'</summary>
        public const string _ETBLSETTLEMENTTERMS_ICREATEDBRANCHID	= "_etblSettlementTerms_iCreatedBranchID";
        /// <summary>Returns field name: '_etblSettlementTerms_iModifiedBranchID'</summary>
        public const string _ETBLSETTLEMENTTERMS_IMODIFIEDBRANCHID	= "_etblSettlementTerms_iModifiedBranchID";
        /// <summary>Returns field name: '_etblSettlementTerms_iCreatedAgentID'</summary>
        public const string _ETBLSETTLEMENTTERMS_ICREATEDAGENTID	= "_etblSettlementTerms_iCreatedAgentID";
        /// <summary>Returns field name: '_etblSettlementTerms_iModifiedAgentID'</summary>
        public const string _ETBLSETTLEMENTTERMS_IMODIFIEDAGENTID	= "_etblSettlementTerms_iModifiedAgentID";

        #endregion

        #region Methods

        /// <summary>
        /// Instantiates a new DBSettlementTerms
        /// </summary>
        public DBSettlementTerms()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating SettlementTerms");

            //===BEGIN HACK CODE===    

            // Declare table fields for interface
            // Use these to set and get values from the underlying db.
            // Declare all db fields of interest to the interface
            fieldManager.Declare        (IDSETTLEMENTTERMS, 0);
            fieldManager.Declare        (CSETTLEMENTCODE, string.Empty);
            fieldManager.Declare        (CSETTLEMENTDESCRIPTION, string.Empty);
            fieldManager.Declare        (IPAYMENTMETHOD, 0);
            fieldManager.Declare        (ISETTLEMENTDAYS, 0);
            fieldManager.Declare        (FSETTLEMENTDISC, 0.0);
            fieldManager.Declare        (CINVMESSAGE, string.Empty);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_IBRANCHID, 0);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_ICREATEDBRANCHID, 0);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_ICREATEDAGENTID, 0);
            fieldManager.Declare        (_ETBLSETTLEMENTTERMS_IMODIFIEDAGENTID, 0);
            fieldManager.Declare        (IDSETTLEMENTTERMS, 0, true);
            tableName = TABLENAME;
            branchIDFieldName = _ETBLSETTLEMENTTERMS_IBRANCHID;
            //===END HACK CODE===

        }

        #endregion

        #region Parameterised Constructors

        /// <summary>
        /// Instantiates a DBSettlementTerms by primary key values
        /// </summary>
        ///
        /// <param name="idSettlementTerms">Primary key param.</param>
        public static DBSettlementTerms GetRecord(
            int idSettlementTerms
            )
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating SettlementTerms from PK");

            if (idSettlementTerms == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate SettlementTerms with idSettlementTerms == 0");
            }
            DBSettlementTerms obj = new DBSettlementTerms();
            obj.Get(
                idSettlementTerms
                );
            return obj;
        }

        #endregion

        #region Others

        /// <summary>
        /// Retrieves the record by its primary key.
        /// </summary>
        public override void Get(int idSettlementTerms)
        {
            string criteria = null;
            criteria = String.Format(@"
				idSettlementTerms = {0} 
			",idSettlementTerms);
            Get(criteria);
        }

        /// <summary>
        /// Retrieves the first record matching the given criteria.
        /// </summary>
        public override void Get(string criteria)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _etblSettlementTerms");

            /// database connection
            SqlConnection conn = dbConn;

            /// command
            SqlCommand command = new SqlCommand("select top 1 * from [_etblSettlementTerms] where ", conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (String.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve _etblSettlementTerms record without criteria");
            }
            command.CommandText += criteria;

            /// open database if necessary
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblSettlementTerms) cannot be retrieved: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed)
            {
            	conn.Open();
            }

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);

            if(!reader.HasRows)
            {
                reader.Close();

                throw new EvolutionDatabaseException("SettlementTerms record with '{0}' was not found.", criteria.Trim());
            }

            /// read row data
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
        /// Retrieves _etblSettlementTerms primary key value(s) using a string.
        /// Specify table filters as 'criteria' parameter, e.g.
        /// Foo.GetID("foo = 'bar'");
        /// </summary>
        ///
        /// <param name="criteria">Some SQL that defines the record 'where' clause.
        /// </param>
        ///
        /// <returns>Row ID</returns>
        ///
        [System.Diagnostics.DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(String.Empty, criteria, String.Empty);
        }

        /// <summary>
        /// Retrieves _etblSettlementTerms primary key value(s) using a string.
        /// Specify table filters as 'criteria' parameter, e.g.
        /// Foo.GetID("foo = 'bar'");
        /// </summary>
        ///
        /// <param name="joins">Some SQL join conditions.
        /// </param>
        ///
        /// <param name="filters">Some SQL that defines the row filters.
        /// </param>
        ///
        /// <param name="order">Some SQL that defines the row sorting.
        /// </param>
        ///
        /// <returns>Row ID</returns>
        ///
        [System.Diagnostics.DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _etblSettlementTerms");

            /// database connection
            SqlConnection conn = dbConn;

            /// command
            SqlCommand command = new SqlCommand(@"select top 1 idSettlementTerms from [_etblSettlementTerms] core " + joins + ((filters.Length > 0) ? " where " + filters : String.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            /// open database if necessary
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object id = null;

            if (conn.State == ConnectionState.Closed)
            {
            	conn.Open();
            }

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            id = command.ExecuteScalar();

            if (id == null)
            {
                return -1;
            }
            return (int)id;
        }

        /// <summary>
        /// Returns a DataTable of _etblSettlementTerms records given a filter
        /// </summary>
        ///
        /// <param name="joins">Some SQL join conditions sometimes needed for filtering/sorting.
        /// </param>
        ///
        /// <param name="filters">Some SQL that defines the table filters.
        /// </param>
        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, String.Empty);
        }

        /// <summary>
        /// Returns a DataTable of _etblSettlementTerms records given a filter and sort order
        /// </summary>
        ///
        /// <param name="joins">Some SQL join conditions sometimes needed for filtering/sorting.
        /// </param>
        ///
        /// <param name="filters">Some SQL that defines the table filters.
        /// </param>
        ///
        /// <param name="order">
        /// Some SQL that determines the way data is sorted.
        /// </param>
        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _etblSettlementTerms");

            /// database connection
            SqlConnection conn = dbConn;

            /// command
            SqlCommand command = new SqlCommand(@"select * from [_etblSettlementTerms] core " + joins + ((filters.Length > 0) ? " where " + filters : String.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();

            adapter.SelectCommand = command;

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            adapter.Fill(dataTable);

            return dataTable;
        }

        /// <summary>
        /// Creates new DBSettlementTerms record. Do NOT call this function directly;
        /// instead, call Save() to decide whether to insert or update the
        /// record.
        /// </summary>
        ///
        [System.Diagnostics.DebuggerStepThrough]
        public void Insert()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _etblSettlementTerms");

            /// database connection
            SqlConnection conn = dbConn;

            /// command
            SqlCommand command = new SqlCommand("", conn);

            // create parameterised sql
            StringBuilder sql = new StringBuilder();

            // insert into
            sql.Append(@"insert into [_etblSettlementTerms] (
");
            bool firstField = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                    if (firstField)
                    {
                        sql.Append(@"	 ");
                    }
                    else
                    {
                        sql.Append(@"	,");
                    }

                    sql.Append(fieldName + "\n");

                    firstField = false;
            }

            sql.Append(@")
values (
");

            firstField = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                    if (firstField)
                    {
                        sql.Append(@"	 @");
                    }
                    else
                    {
                        sql.Append(@"	,@");
                    }

                    sql.Append(fieldName + "\n");

                    firstField = false;
            }
            sql.Append(@")
select scope_identity() ");
            // set the command text
            command.CommandText = sql.ToString();

            // set the sql parameters
            foreach (string fieldName in writableFields.FieldNames)
            {
                // hack, this should perhaps be applied for any null values
                // of DateTime fields
                // default all dates to NULL
                if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
                {
                    command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            /// open database if necessary
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblSettlementTerms) cannot be inserted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed)
            {
            	conn.Open();
            }

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            rawFields[IDSETTLEMENTTERMS] = Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Updates changed fields in DBSettlementTerms record. Do NOT call this function directly;
        /// instead, call Save() to decide whether to insert or udpate the
        /// record.
        /// </summary>
        ///
        [System.Diagnostics.DebuggerStepThrough]
        public void Update()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _etblSettlementTerms");

            // nothing to update!
            if (modifiedFields.Count == 0)
            {
                return;
            }

            /// database connection
            // has to be the OTHER connection !!!
            SqlConnection conn = DatabaseContext.DBConnection;

            /// command
            SqlCommand command = new SqlCommand("", conn);

            // create parameterised sql
            StringBuilder sql = new StringBuilder();

            // update
            sql.Append(@"update [_etblSettlementTerms] set
");
            bool firstField = true;
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                    if (firstField)
                    {
                        sql.Append(@"	 ");
                    }
                    else
                    {
                        sql.Append(@"	,");
                    }

                    sql.Append(fieldName + " = @" + fieldName + "\n");

                    firstField = false;
            }

            // where primary key
            sql.Append(@"where ");
            sql.Append(@"idSettlementTerms = @idSettlementTerms
");
            // set the command text
            command.CommandText = sql.ToString();

            // set the sql parameters
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                // hack, this should perhaps be applied for any null values
                // of DateTime fields
                // default all dates to NULL
                if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
                {
                    command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }
            command.Parameters.AddWithValue("@idSettlementTerms", fields[IDSETTLEMENTTERMS]);

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            /// open database if necessary
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed)
            {
            	conn.Open();
            }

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
        /// Deletes a DBSettlementTerms object instance from the database.
        /// Note, this action cannot be undone.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void Delete()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblSettlementTerms");

            /// database connection
            SqlConnection conn = dbConn;

            /// command
            SqlCommand command = new SqlCommand("", conn);

            // create sql
            StringBuilder sql = new StringBuilder();

            // delete
            sql.Append(@"delete from [_etblSettlementTerms] where ");
            bool firstField = true;

            // do a delete using all readonly fields (those that are part
            // of the unique key).
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                if (!firstField)
                {
                    sql.Append(@"
	 and ");
                }

                sql.Append(fieldName + " = @" + fieldName + "\n");

                firstField = false;
            }

            // set the command text
            command.CommandText = sql.ToString();

            // set the sql parameters
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            /// open database if necessary
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed)
            {
            	conn.Open();
            }

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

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
        /// Overloaded. Deletes a DBSettlementTerms object instance from the database.
        /// Note, this action cannot be undone.
        /// </summary>
        ///
        /// <param name="idSettlementTerms">idSettlementTerms</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void Delete(
            int idSettlementTerms
            )
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblSettlementTerms");

            /// database connection
            SqlConnection conn = dbConn;

            /// command
            SqlCommand command = new SqlCommand("", conn);

            // delete
            command.CommandText = @"delete from [_etblSettlementTerms] 
				where idSettlementTerms = @idSettlementTerms ";
            command.Parameters.AddWithValue("@idSettlementTerms", idSettlementTerms);

            /// open database if necessary
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed)
            {
            	conn.Open();
            }

            /// enlist transaction if available
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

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

        #endregion

        #region Data Properties

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int idSettlementTerms
        {
            get
            {
                return (int)readOnlyFields[IDSETTLEMENTTERMS];
            }
            set
            {
                readOnlyFields[IDSETTLEMENTTERMS] = value;
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public string cSettlementCode
        {
            get
            {
                return (string)fields[CSETTLEMENTCODE];
            }
            set
            {
                // if null is passed, substitute string.Empty
                // nulls are bad mmkay.
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length  > 20)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSettlementCode' in table '_etblSettlementTerms' accepts a maximum character length of 20.");
                }
                fields[CSETTLEMENTCODE] = value;
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public string cSettlementDescription
        {
            get
            {
                return (string)fields[CSETTLEMENTDESCRIPTION];
            }
            set
            {
                // if null is passed, substitute string.Empty
                // nulls are bad mmkay.
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length  > 100)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSettlementDescription' in table '_etblSettlementTerms' accepts a maximum character length of 100.");
                }
                fields[CSETTLEMENTDESCRIPTION] = value;
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int iPaymentMethod
        {
            get
            {
                return (int)fields[IPAYMENTMETHOD];
            }
            set
            {

                fields[IPAYMENTMETHOD] = value;

            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int iSettlementDays
        {
            get
            {
                return (int)fields[ISETTLEMENTDAYS];
            }
            set
            {

                fields[ISETTLEMENTDAYS] = value;

            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public double fSettlementDisc
        {
            get
            {
                return (double)fields[FSETTLEMENTDISC];
            }
            set
            {

                fields[FSETTLEMENTDISC] = value;

            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public string cInvMessage
        {
            get
            {
                return (string)fields[CINVMESSAGE];
            }
            set
            {
                // if null is passed, substitute string.Empty
                // nulls are bad mmkay.
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length  > 255)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvMessage' in table '_etblSettlementTerms' accepts a maximum character length of 255.");
                }
                fields[CINVMESSAGE] = value;
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int _etblSettlementTerms_iBranchID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_IBRANCHID];
            }
            set
            {

                fields[_ETBLSETTLEMENTTERMS_IBRANCHID] = value;

            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public DateTime _etblSettlementTerms_dCreatedDate
        {
            get
            {
                if (fields[_ETBLSETTLEMENTTERMS_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_ETBLSETTLEMENTTERMS_DCREATEDDATE];
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public DateTime _etblSettlementTerms_dModifiedDate
        {
            get
            {
                if (fields[_ETBLSETTLEMENTTERMS_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_ETBLSETTLEMENTTERMS_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int _etblSettlementTerms_iCreatedBranchID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_ICREATEDBRANCHID];
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int _etblSettlementTerms_iModifiedBranchID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_IMODIFIEDBRANCHID];
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int _etblSettlementTerms_iCreatedAgentID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_ICREATEDAGENTID];
            }
        }

        /// <summary>
        /// Accesses underlying field(s) via indexer.
        /// If we get a null reference exception on this line,
        /// Instantiate() must have been called.
        /// </summary>
        public int _etblSettlementTerms_iModifiedAgentID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_IMODIFIEDAGENTID];
            }
        }

        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clone
        /// </summary>
        public override object Clone()
        {
            DBSettlementTerms recordWrapper = MemberwiseClone() as DBSettlementTerms;
            recordWrapper.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            recordWrapper.mapFieldManager();
            return recordWrapper;
        } // Clone

        #endregion
    }
}
