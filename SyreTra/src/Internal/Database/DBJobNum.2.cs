using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// Represents a record from the Evolution table [JobNum]
    /// </summary>
    internal class DBJobNum : RecordWrapperBase, ICacheable
    {
        #region Constants
        public const string TABLENAME = "JobNum";
        public const string AUTOINDEX = "AutoIndex"; 
        public const string INVNUMBER = "InvNumber"; 
        public const string DESCRIPTION = "Description"; 
        public const string INVDATE = "InvDate"; 
        public const string EMAIL_SENT = "Email_Sent"; 
        public const string ACCOUNTID = "AccountID"; 
        public const string IJCMASTERID = "iJCMasterID"; 
        public const string TAXINCLUSIVE = "TaxInclusive"; 
        public const string ADDRESS1 = "Address1"; 
        public const string ADDRESS2 = "Address2"; 
        public const string ADDRESS3 = "Address3"; 
        public const string ADDRESS4 = "Address4"; 
        public const string ADDRESS5 = "Address5"; 
        public const string ADDRESS6 = "Address6"; 
        public const string PADDRESS1 = "PAddress1"; 
        public const string PADDRESS2 = "PAddress2"; 
        public const string PADDRESS3 = "PAddress3"; 
        public const string PADDRESS4 = "PAddress4"; 
        public const string PADDRESS5 = "PAddress5"; 
        public const string PADDRESS6 = "PAddress6"; 
        public const string IDELMETHODID = "iDelMethodID"; 
        public const string IREPID = "iRepID"; 
        public const string ORDERNUMBER = "OrderNumber"; 
        public const string DELIVERYNOTE = "DeliveryNote"; 
        public const string INVDISC = "InvDisc";
        public const string MESSAGE1 = "Message1";
        public const string MESSAGE2 = "Message2";
        public const string MESSAGE3 = "Message3";
        public const string NARRATION = "Narration";
        public const string IPROJECTID = "iProjectID";
        public const string INVDISCAMNT = "InvDiscAmnt";
        public const string INVTOTEXCLDEX = "InvTotExclDEx";
        public const string INVTOTTAXDEX = "InvTotTaxDEx"; 
        public const string INVTOTINCLDEX = "InvTotInclDEx"; 
        public const string INVTOTEXCL = "InvTotExcl"; 
        public const string INVTOTTAX = "InvTotTax"; 
        public const string INVTOTINCL = "InvTotIncl";
        public const string DOCTYPE = "DocType"; 
        public const string BSUMMARYINV = "bSummaryInv"; 
        public const string CEXTORDERNUMBER = "cExtOrderNumber"; 
        public const string IDOCPRINTED = "iDocPrinted";
        public const string INVDISCAMNTFOREIGN = "InvDiscAmntForeign"; 
        public const string INVTOTEXCLDEXFOREIGN = "InvTotExclDExForeign"; 
        public const string INVTOTTAXDEXFOREIGN = "InvTotTaxDExForeign"; 
        public const string INVTOTINCLDEXFOREIGN = "InvTotInclDExForeign"; 
        public const string INVTOTEXCLFOREIGN = "InvTotExclForeign"; 
        public const string INVTOTTAXFOREIGN = "InvTotTaxForeign"; 
        public const string INVTOTINCLFOREIGN = "InvTotInclForeign"; 
        public const string CTAXNUMBER = "cTaxNumber";         
        public const string CACCOUNTNAME = "cAccountName";         
        public const string IINVSETTLEMENTTERMSID = "iInvSettlementTermsID"; 
        public const string BTAXPERLINE = "bTaxPerLine"; 
        public const string JOBNUM_IBRANCHID = "JobNum_iBranchID"; 
        public const string JOBNUM_DCREATEDDATE = "JobNum_dCreatedDate"; 
        public const string JOBNUM_DMODIFIEDDATE = "JobNum_dModifiedDate"; 
        public const string JOBNUM_ICREATEDBRANCHID = "JobNum_iCreatedBranchID"; 
        public const string JOBNUM_IMODIFIEDBRANCHID = "JobNum_iModifiedBranchID"; 
        public const string JOBNUM_ICREATEDAGENTID = "JobNum_iCreatedAgentID"; 
        public const string JOBNUM_IMODIFIEDAGENTID = "JobNum_iModifiedAgentID"; 
        public const string CHASH = "cHash"; 
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <remarks>
        /// <para>Foreign key from <see cref="DBDebitor"/> <see cref="ACCOUNTID"/></para>
        /// <para>Foreign key from JBMASTER <see cref="IJCMASTERID"/></para>
        /// <para>Foreign key from <see cref="DBDelMethod"/> <see cref="IDELMETHODID"/></para>
        /// <para>Foreign key from <see cref="DBRepType"/> <see cref="IREPID"/></para>
        /// <para>Foreign key from PRMASTER <see cref="IPROJECTID"/></para>
        /// <para>Foreign key from BRANCH <see cref="JOBNUM_IBRANCHID"/></para>
        /// <para>Foreign key from AGENT <see cref="JOBNUM_ICREATEDAGENTID"/></para>
        /// <para>Foreign key from AGENT <see cref="JOBNUM_IMODIFIEDAGENTID"/></para>
        /// </remarks>
        public DBJobNum()
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobNum");
        
            // Declare constants for 'readOnly' fields
            fieldManager.Declare(AUTOINDEX, 0);
            
            // declare constants for 'read/write' fields
            fieldManager.Declare(INVNUMBER, string.Empty);
            fieldManager.Declare(DESCRIPTION, string.Empty);
            // NullDate is the marker for "no date". Insert and Update send it to the database as
            // NULL, and the date getters map a DBNull back to NullDate, so an unset date
            // round-trips as NULL.
            fieldManager.Declare(INVDATE, Defaults.NullDate);
            fieldManager.Declare(EMAIL_SENT, 0); 
            fieldManager.Declare(ACCOUNTID, 0); 
            fieldManager.Declare(IJCMASTERID, 0); 
            fieldManager.Declare(TAXINCLUSIVE, false); 
            fieldManager.Declare(ADDRESS1, string.Empty); 
            fieldManager.Declare(ADDRESS2, string.Empty); 
            fieldManager.Declare(ADDRESS3, string.Empty); 
            fieldManager.Declare(ADDRESS4, string.Empty); 
            fieldManager.Declare(ADDRESS5, string.Empty); 
            fieldManager.Declare(ADDRESS6, string.Empty); 
            fieldManager.Declare(PADDRESS1, string.Empty); 
            fieldManager.Declare(PADDRESS2, string.Empty); 
            fieldManager.Declare(PADDRESS3, string.Empty); 
            fieldManager.Declare(PADDRESS4, string.Empty); 
            fieldManager.Declare(PADDRESS5, string.Empty); 
            fieldManager.Declare(PADDRESS6, string.Empty); 
            fieldManager.Declare(IDELMETHODID, 0); 
            fieldManager.Declare(IREPID, 0); 
            fieldManager.Declare(ORDERNUMBER, string.Empty); 
            fieldManager.Declare(DELIVERYNOTE, string.Empty); 
            fieldManager.Declare(INVDISC, 0.0); 
            fieldManager.Declare(MESSAGE1, string.Empty); 
            fieldManager.Declare(MESSAGE2, string.Empty); 
            fieldManager.Declare(MESSAGE3, string.Empty); 
            fieldManager.Declare(NARRATION, string.Empty); 
            fieldManager.Declare(IPROJECTID, 0); 
            fieldManager.Declare(INVDISCAMNT, 0.0); 
            fieldManager.Declare(INVTOTEXCLDEX, 0.0); 
            fieldManager.Declare(INVTOTTAXDEX, 0.0); 
            fieldManager.Declare(INVTOTINCLDEX, 0.0); 
            fieldManager.Declare(INVTOTEXCL, 0.0); 
            fieldManager.Declare(INVTOTTAX, 0.0); 
            fieldManager.Declare(INVTOTINCL, 0.0); 
            fieldManager.Declare(DOCTYPE, 0); 
            fieldManager.Declare(BSUMMARYINV, false); 
            fieldManager.Declare(CEXTORDERNUMBER, string.Empty); 
            fieldManager.Declare(IDOCPRINTED, 0); 
            fieldManager.Declare(INVDISCAMNTFOREIGN, 0.0); 
            fieldManager.Declare(INVTOTEXCLDEXFOREIGN, 0.0); 
            fieldManager.Declare(INVTOTTAXDEXFOREIGN, 0.0); 
            fieldManager.Declare(INVTOTINCLDEXFOREIGN, 0.0); 
            fieldManager.Declare(INVTOTEXCLFOREIGN, 0.0); 
            fieldManager.Declare(INVTOTTAXFOREIGN, 0.0); 
            fieldManager.Declare(INVTOTINCLFOREIGN, 0.0); 
            fieldManager.Declare(CTAXNUMBER, string.Empty); 
            fieldManager.Declare(CACCOUNTNAME, string.Empty); 
            fieldManager.Declare(IINVSETTLEMENTTERMSID, 0); 
            fieldManager.Declare(BTAXPERLINE, false); 
            fieldManager.Declare(JOBNUM_IBRANCHID, 0); 
            // The audit dates start as NullDate too, so a new record sends NULL for them unless
            // something else fills them in.
            fieldManager.Declare(JOBNUM_DCREATEDDATE, Defaults.NullDate); 
            fieldManager.Declare(JOBNUM_DMODIFIEDDATE, Defaults.NullDate); 
            fieldManager.Declare(JOBNUM_ICREATEDBRANCHID, 0); 
            fieldManager.Declare(JOBNUM_IMODIFIEDBRANCHID, 0); 
            fieldManager.Declare(JOBNUM_ICREATEDAGENTID, 0); 
            fieldManager.Declare(JOBNUM_IMODIFIEDAGENTID, 0); 
            fieldManager.Declare(CHASH, string.Empty); 

            // Setup fieldManager - declare 'PK' field(s)
            fieldManager.Declare(AUTOINDEX,0,true);

            // Set tablename
            tableName = TABLENAME;

            // Setup branchfield name
            branchIDFieldName = JOBNUM_IBRANCHID;
        }
        #endregion

        #region Methods

        #region Static Member Variables

        #region Retrieve Static Method - Constructor for Primary Key Values
        /// <summary>
        /// Retrieves and returns record for specified key values.
        /// </summary>
        /// <param name="autoIndex">This field is a Primary Key field.<para /> Unique identifier for the job number</param>
        /// <returns>A record class instance that holds information for the specified key values.</returns>
        /// <exception cref="EvolutionDatabaseException"> Raised when parameters are null, or when lookup returns no records or when lookup returns more than 1 record</exception>
        public static DBJobNum GetRecord(int autoIndex)
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobNum from PK");
        
            // Zero is rejected here, before a record is built or the database is touched, so
            // GetRecord(0) throws instead of running a lookup.
            if (autoIndex == 0)
                {
                        throw new EvolutionDatabaseException("Cannot instantiate JobNum with autoIndex == 0");
                }

            // The record is filled in place by Get, which throws if no row matches, so a returned
            // instance always holds a loaded row.
            DBJobNum jobNum = new DBJobNum();  // construct an JobNum to get the records
            jobNum.Get(autoIndex); // Retrieves a single record for supplied index parameter.
            return jobNum; // single record
        }
        #endregion
        
        #region Property - 'PK' properties

        /// <summary>
        /// Gets and sets the read only field <see cref="AUTOINDEX"/> for the record in table.<para/>
        /// This is a primary key field.
        /// </summary>
        public int AutoIndex { get { return (int)readOnlyFields[AUTOINDEX]; } set { readOnlyFields[AUTOINDEX] = value; } }

        #endregion

        #endregion

        #region Retrieve 'Get'

        /// <summary>
        /// Standard Get method starts here
        /// </summary>
        /// <param name="autoIndex">The primary key to retrieve</param>
        public override void Get(int autoIndex)
        {
            // An int formats as digits with an optional minus sign, so the clause comes out as
            // "AutoIndex = 42" with no quotes needed.
            string criteria = null;
            // standard get
            criteria = string.Format(@"
				AutoIndex = {0} 
			", autoIndex);

            // This goes through the string overload, so a missing key raises the same "was not
            // found" error as any other filter.
            Get(criteria);
        }

        /// <summary>
        /// Retrieves a single database record using the specified filter criteria
        /// </summary>
        /// <para>
        /// <code>
        /// record.AutoIndex = 10
        /// </code>        
        /// </para>
        /// <param name="criteria">SQL filters specified to include in the retrieval of records based on boolean logic. e.g. "AutoIndex = '10'"</param>
        public override void Get(string criteria)
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting JobNum");


            // Get the connection if not supplied
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The command text ends in "where ", and the caller's criteria is appended as it
            // stands. That is why empty criteria are refused below: they would leave a bare WHERE.
            SqlCommand dbCommand = new SqlCommand("select top 1 * from [JobNum] where ", dbConn);
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Build the query
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve JobNum record without criteria");
            }
            else
            {
                // The criteria text becomes part of the SQL itself and is not passed as a
                // parameter. Callers must supply a complete, well-formed boolean expression.
                dbCommand.CommandText += criteria;
            }

            // Ensure connection has been defined
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record (JobNum) cannot be retrieved: database connection has not been initialised.");
            }

            // Open connection?
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;

            // Perform query
            SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
            // The reader is closed before throwing. An open reader on the shared connection would
            // block the next command on it.
            if (!reader.HasRows)
            {
                reader.Close();
                // The trimmed criteria go into the message, so the error shows which filter failed
                // to match.
                throw new EvolutionDatabaseException("JobNum record with '{0}' was not found.", criteria.Trim());
            }

            // Read first record
            try
            {
                // "top 1" together with CommandBehavior.SingleRow means only the first matching
                // row is read. Any further matches are ignored silently, in no set order.
                reader.Read();
                // readFields runs inside the try, so the reader is closed even if copying a column
                // into the field manager throws.
                readFields(reader);
            }
            finally
            {
                // Close reader
                reader.Close();
            }
        }
        #endregion

        #region Find and List

        /// <summary>
        /// Retrives the primary key index (<see cref="AUTOINDEX"/>) from the database for the first record found matching the filters specified
        /// </summary>
        /// <param name="criteria">SQL filters specified to include in the retrieval of records based on boolean logic [as a WHERE clause]. e.g. "MyColumn = 'Data to find'"</param>
        /// <returns>If a match is found, the property DBJobNum.AUTOINDEX is returned</returns>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // Empty joins and order give "select top 1 AutoIndex from [JobNum] core where
            // <criteria>".
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Retrieves the primary key index (<see cref="AUTOINDEX"/>) from the database for the first record found matching the filters specified
        /// </summary>
        /// <param name="filters">SQL filters specified to include in the retrieval of records based on boolean logic [as a WHERE clause]. e.g. "MyColumn = 'Data to find'"</param>
        /// <param name="joins">SQL joins to link tables which form parts of the core tables table or filter criteria. If not specified, then table join this table</param>
        /// <param name="order">SQL order by. If not specified, then sorted by this tables Primary key, <see cref="AUTOINDEX"/></param>
        /// <returns>If a match is found, the property DBJobNum.AUTOINDEX is returned</returns>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from JobNum");


            // Get the connection if not supplied
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The table is aliased "core", so filters and order can qualify columns as
            // core.Column. The joins text is glued straight onto the alias, so it must begin with
            // a space, e.g. " inner join X on ...". None of joins, filters or order may be null,
            // because their Length is read; pass string.Empty instead.
            SqlCommand dbCommand = new SqlCommand("select top 1 AutoIndex from [JobNum] core "+joins +
                (filters.Length > 0 ? " where "+filters:string.Empty) + 
                (order.Length > 0 ? " order by "+order:string.Empty), dbConn);
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The connection is checked only after the command is built. Building a SqlCommand
            // with a null connection does not fail, so the check still runs before any execution.
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            Object result = null;
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            // ExecuteScalar returns the first column of the first row, or null when no row
            // matches.
            result = dbCommand.ExecuteScalar();
            if (result == null)
            {
                // -1 is the "not found" result, so callers must test for it rather than for 0.
                return -1; // Not found!
            }
            else
            {
                // This is an unboxing cast, so the selected value must come back as a boxed int.
                // The AutoIndex column is assumed to be int here.
                return (int)result;
            }
        }

        /// <summary>
        /// Retrieves a list of records with specified filters. Records are returned in the order of the primary key <see cref="AUTOINDEX"/>
        /// </summary>
        /// <param name="joins">SQL joins to link tables which form parts of the filter criteria</param>
        /// <param name="filters">SQL filters specified to exclude records by the Where clause. e.g. "MyColumn = 3"</param>
        /// <returns>DataTable containing records</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // An empty order adds no ORDER BY clause.
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Retrieves a list of records with specified filters.
        /// </summary>
        /// <param name="joins">SQL joins to link tables which form parts of the filter criteria</param>
        /// <param name="filters">SQL filters specified to exclude records by the Where clause. e.g. "MyColumn = 3"</param>
        /// <param name="order">Sort order of returned records. If not specified, then sorted by this tables Primary key, <see cref="AUTOINDEX"/></param>
        /// <returns>DataTable containing records</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing JobNum");


            // Get the connection if not supplied
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The same "core" alias and the same leading-space rule for joins apply here as in
            // GetID. All columns of [JobNum] are selected, plus any columns the joins bring in.
            SqlCommand dbCommand = new SqlCommand("select * from [JobNum] core "+joins +
                (filters.Length > 0 ? " where "+filters:string.Empty) + 
                 (order.Length > 0 ? " order by "+order:string.Empty), dbConn);
            // There is no null or open check on the connection here. SqlDataAdapter.Fill opens a
            // closed connection itself and closes it again afterwards.
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Fill data
            SqlDataAdapter adp = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            adp.SelectCommand = dbCommand;

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            // No matching rows gives an empty DataTable, not an exception.
            adp.Fill(dataTable);
            return dataTable;
        }
        #endregion

        #region Insert 'Insert'

        /// <summary>
        /// Performs an 'insert' to the database of all fields in the JobNum table
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into JobNum");


            // Get the connection if not supplied
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The command text is filled in later. Every writable field is inserted, not just the
            // ones that were modified.
            SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);

            // Build the query
            StringBuilder sb = new StringBuilder();
            sb.Append(@"insert into [JobNum] (
");

            // Construct Column names
            bool isFirst = true;
            // The column list and the value list below both loop over the same FieldNames, so
            // position n in one always matches position n in the other. Their order must not
            // diverge.
            foreach (string columnName in writableFields.FieldNames)
            {
                // Comma seperate
                if (isFirst)
                {
                    // The first entry gets a space and later ones a leading comma, so there is
                    // never a trailing comma before the ")".
                    sb.Append("	 ");
                }
                else
                {
                    sb.Append("	,");
                }
                sb.Append(columnName + "\n");
                isFirst = false;
            }
            sb.Append(@")
values (
");

            // Construct Column values (Use Param substituion)
            isFirst = true;
            foreach (string columnName in writableFields.FieldNames)
            {
                // Comma seperate
                if (isFirst)
                {
                    // Each value is a parameter named "@" plus the column name. The parameter loop
                    // below must use exactly the same names.
                    sb.Append("	 @");
                }
                else
                {
                    sb.Append("	,@");
                }
                sb.Append(columnName + "\n");
                isFirst = false;
            }

            // Setup select for Indentity if specified
            sb.Append(@")
select scope_identity() ");

            // Construct final command
            dbCommand.CommandText = sb.ToString();

            // construct parameters
            foreach (string columnName in writableFields.FieldNames)
            {
                // Substitute DateTime.MinValue to Null
                if (fields[columnName] is DateTime &&
                    (DateTime)fields[columnName] == Defaults.NullDate)
                {
                    // A date equal to NullDate is stored as NULL, not as that date value.
                    dbCommand.Parameters.AddWithValue("@" + columnName, DBNull.Value);
                }
                else
                {
                    // General case
                    dbCommand.Parameters.AddWithValue("@" + columnName, fields[columnName]);
                }
            }

            // Execute command
            if (dbConn == null) 
            {
                // This check comes after the command and parameters are built, but before anything
                // touches the connection.
                throw new EvolutionDatabaseException("Record (JobNum) cannot be inserted: database connection has not been initialised.");
            }
            // Open connection?
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            // The timeout only has to be set before execution, so setting it this late still
            // applies to the insert.
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;           
            // Get the identity value
            rawFields[AUTOINDEX] = Convert.ToInt32(dbCommand.ExecuteScalar());
        }
        #endregion

        #region Update 'Update'

        /// <summary>
        /// Performs an 'update' to the database of all modified fields in the JobNum table using the primary key AutoIndex
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating JobNum");


            // With no modified fields, nothing is sent at all. Without this return, the built SQL
            // would read "set where", which is invalid.
            if (modifiedFields.Count == 0) 
                return; // Nothing to update. Save a database hit

            // Get the connection if not supplied
            // DBC: No join tables, extend if required
            SqlConnection dbConn = DatabaseContext.DBConnection;
            SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);

            // Build the query
            StringBuilder sb = new StringBuilder();
            sb.Append("update [JobNum] set\n");

            // Construct modified column names
            // only include modified fields
            bool isFirst = true;
            // Only modified columns are written, so values changed elsewhere in other columns are
            // not overwritten.
            foreach (string columnName in modifiedFields.FieldNames)
            {
                // Comma seperate
                if (isFirst)
                {
                    sb.Append("	 ");
                }
                else
                {
                    sb.Append("	,");
                }
                sb.Append(columnName + " = @" + columnName + "\n");
                isFirst = false;
            }
            sb.Append("where ");

            // The row is chosen by the AutoIndex held in this record. That key has to be loaded or
            // inserted first, or the update matches nothing.
            sb.Append(@"AutoIndex = @AutoIndex
");
    
            dbCommand.CommandText = sb.ToString();

            // construct parameters
            foreach (string columnName in modifiedFields.FieldNames)
            {
                // Substitute DateTime.MinValue to Null
                if (fields[columnName] is DateTime &&
                    (DateTime)fields[columnName] == Defaults.NullDate)
                {
                    // The NullDate-to-NULL rule is the same as in Insert.
                    dbCommand.Parameters.AddWithValue("@" + columnName, DBNull.Value);
                }
                else
                {
                    // General case
                    dbCommand.Parameters.AddWithValue("@" + columnName, fields[columnName]);
                }
            }

            // The key parameter is added after the SET parameters. Its name has to match the
            // "@AutoIndex" in the WHERE text.
            dbCommand.Parameters.AddWithValue("@AutoIndex", fields[AUTOINDEX]);

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


            // Execute command
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
            // Open connection?
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();
            // When SQL output to a stream is enabled, the command is only recorded and never run,
            // so the zero-rows check does not happen in that mode.
            if (Defaults.OutputSqlToStream == false)
            {
                // Zero affected rows means no row has this AutoIndex any more, and that is
                // reported as an error.
                if (dbCommand.ExecuteNonQuery() == 0)
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
            else
            {
                Defaults.AddCommandToStream(dbCommand);
            }
        }
        #endregion

        #region Delete 'Delete'

        /// <summary>
        /// Performs a 'delete' in the database of the current JobNum record
        /// using the primary key fields as the selection criteria.
        /// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from JobNum");


            // Get the connection if not supplied
            // (No join tables)
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);

            // Build the query
            StringBuilder sb = new StringBuilder();
            // The WHERE clause is built from every read-only field. In this class AutoIndex is the
            // only one declared, so the result is "where AutoIndex = @AutoIndex".
            sb.Append("delete from [JobNum] " +
                "where ");

            // Construct where clause. Use 'wildcard' values
            bool isFirst = true;
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // "and" goes in before every field except the first, so the clause never starts or
                // ends with a dangling "and".
                if (!isFirst) { sb.Append("\n\t and "); }
                sb.Append(fieldName + " = @" + fieldName + "\n");
                isFirst = false;
            }

            dbCommand.CommandText = sb.ToString();

            // construct parameters
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // Parameter values come from the current field values, so the record must hold the
                // key of an existing row.
                dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // Execute command
            if (dbConn == null) 
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            // Open connection?
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            // Stream mode records the delete without running it, and skips the zero-rows check.
            if (Defaults.OutputSqlToStream == false)
            {
                // Zero affected rows means the row was already gone.
                if (dbCommand.ExecuteNonQuery() == 0)
                        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
            else
            {
                Defaults.AddCommandToStream(dbCommand);
            }
        }

        /// <summary>
        /// Deletes by key without loading the record first. A key with no row throws the same "No
        /// records affected" error.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delete(int autoIndex)
        {
        
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from JobNum");


            // Get the connection if not supplied
            // (No join tables)
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);

            // Build the query
            dbCommand.CommandText = "delete from [JobNum] " +
                "where AutoIndex = @AutoIndex ";
            // Here the key goes in as a parameter, not as formatted text.
            dbCommand.Parameters.AddWithValue("@AutoIndex", autoIndex);

            // Execute command
            if (dbConn == null) 
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            // Open connection?
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();

            // Assign the transaction if defined
            if (DatabaseContext.DBTransaction != null)
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            if (Defaults.OutputSqlToStream == false)
            {
                // The result is checked only when the command really runs, not in stream mode.
                if (dbCommand.ExecuteNonQuery() == 0)
                        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
            else
            {
                Defaults.AddCommandToStream(dbCommand);
            }
        }
        #endregion

        #region Property - Read\Write

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVNUMBER"/>
        /// referred to as Invoice number
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>50</b></exception>
        public string InvNumber {
            get { return (string)fields[INVNUMBER]; }
            set 
            { 
                 // A null value is stored as string.Empty, so the getter never returns null for
                 // this field. The other text properties follow the same rule.
                 if(value == null)
                {
                        fields[INVNUMBER] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 50) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvNumber' in table 'JobNum' accepts a maximum character length of 50.");
                // The limit counts UTF-16 characters: 50 is accepted and 51 throws. When it
                // throws, the old value is left unchanged.
                fields[INVNUMBER] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="DESCRIPTION"/>
        /// referred to as Doc Description
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Description {
            get { return (string)fields[DESCRIPTION]; }
            set 
            { 
                 if(value == null)
                {
                        fields[DESCRIPTION] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'JobNum' accepts a maximum character length of 40.");
                // Exactly 40 characters is accepted. A 41-character description throws and the
                // field keeps its previous value.
                fields[DESCRIPTION] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVDATE"/>
        /// referred to as Date
        /// </summary>
        public DateTime InvDate {
            // A DBNull read from the database comes back as NullDate, so callers compare against
            // NullDate rather than testing for null.
            get { return fields[INVDATE]== DBNull.Value ? Defaults.NullDate : (DateTime)fields[INVDATE]; }
            // Assigning NullDate means "no date"; it is saved as NULL.
            set { fields[INVDATE] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="EMAIL_SENT"/>
        /// referred to as Email sent
        /// </summary>
        public int Email_Sent {
            get { return (int)fields[EMAIL_SENT]; }
            set { fields[EMAIL_SENT] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ACCOUNTID"/>
        /// referred to as Debtor ID
        /// </summary>
        /// <remarks>
        /// Foreign key from <see cref="DBDebitor"/> <see cref="ACCOUNTID"/>
        /// </remarks>
        public int AccountID {
            get { return (int)fields[ACCOUNTID]; }
            set { fields[ACCOUNTID] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="IJCMASTERID"/>
        /// referred to as Job (JBMASTER ID)
        /// </summary>
        /// <remarks>
        /// Foreign key from JBMASTER <see cref="IJCMASTERID"/>
        /// </remarks>
        public int iJCMasterID {
            get { return (int)fields[IJCMASTERID]; }
            set { fields[IJCMASTERID] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="TAXINCLUSIVE"/>
        /// referred to as Tax inclusive
        /// </summary>
        public bool TaxInclusive {
            get { return (bool)fields[TAXINCLUSIVE]; }
            set { fields[TAXINCLUSIVE] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ADDRESS1"/>
        /// referred to as Address 1
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Address1 {
            get { return (string)fields[ADDRESS1]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ADDRESS1] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address1' in table 'JobNum' accepts a maximum character length of 40.");
                fields[ADDRESS1] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ADDRESS2"/>
        /// referred to as Address 2
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Address2 {
            get { return (string)fields[ADDRESS2]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ADDRESS2] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address2' in table 'JobNum' accepts a maximum character length of 40.");
                fields[ADDRESS2] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ADDRESS3"/>
        /// referred to as Address 3
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Address3 {
            get { return (string)fields[ADDRESS3]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ADDRESS3] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address3' in table 'JobNum' accepts a maximum character length of 40.");
                fields[ADDRESS3] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ADDRESS4"/>
        /// referred to as Address 4
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Address4 {
            get { return (string)fields[ADDRESS4]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ADDRESS4] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address4' in table 'JobNum' accepts a maximum character length of 40.");
                fields[ADDRESS4] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ADDRESS5"/>
        /// referred to as Address 5
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Address5 {
            get { return (string)fields[ADDRESS5]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ADDRESS5] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address5' in table 'JobNum' accepts a maximum character length of 40.");
                fields[ADDRESS5] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ADDRESS6"/>
        /// referred to as Code
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string Address6 {
            get { return (string)fields[ADDRESS6]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ADDRESS6] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address6' in table 'JobNum' accepts a maximum character length of 40.");
                fields[ADDRESS6] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="PADDRESS1"/>
        /// referred to as Delivery Address 1
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string PAddress1 {
            get { return (string)fields[PADDRESS1]; }
            set 
            { 
                 if(value == null)
                {
                        fields[PADDRESS1] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress1' in table 'JobNum' accepts a maximum character length of 40.");
                fields[PADDRESS1] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="PADDRESS2"/>
        /// referred to as Delivery Address 2
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string PAddress2 {
            get { return (string)fields[PADDRESS2]; }
            set 
            { 
                 if(value == null)
                {
                        fields[PADDRESS2] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress2' in table 'JobNum' accepts a maximum character length of 40.");
                fields[PADDRESS2] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="PADDRESS3"/>
        /// referred to as Delivery Address 3
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string PAddress3 {
            get { return (string)fields[PADDRESS3]; }
            set 
            { 
                 if(value == null)
                {
                        fields[PADDRESS3] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress3' in table 'JobNum' accepts a maximum character length of 40.");
                fields[PADDRESS3] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="PADDRESS4"/>
        /// referred to as Delivery Address 4
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string PAddress4 {
            get { return (string)fields[PADDRESS4]; }
            set 
            { 
                 if(value == null)
                {
                        fields[PADDRESS4] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress4' in table 'JobNum' accepts a maximum character length of 40.");
                fields[PADDRESS4] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="PADDRESS5"/>
        /// referred to as Delivery Address 5
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string PAddress5 {
            get { return (string)fields[PADDRESS5]; }
            set 
            { 
                 if(value == null)
                {
                        fields[PADDRESS5] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress5' in table 'JobNum' accepts a maximum character length of 40.");
                fields[PADDRESS5] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="PADDRESS6"/>
        /// referred to as Delivery Code
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>40</b></exception>
        public string PAddress6 {
            get { return (string)fields[PADDRESS6]; }
            set 
            { 
                 if(value == null)
                {
                        fields[PADDRESS6] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 40) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress6' in table 'JobNum' accepts a maximum character length of 40.");
                fields[PADDRESS6] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="IDELMETHODID"/>
        /// referred to as Delivery Method
        /// </summary>
        /// <remarks>
        /// Foreign key from <see cref="DBDelMethod"/> <see cref="IDELMETHODID"/>
        /// </remarks>
        public int iDelMethodID {
            get { return (int)fields[IDELMETHODID]; }
            set { fields[IDELMETHODID] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="IREPID"/>
        /// referred to as Rep
        /// </summary>
        /// <remarks>
        /// Foreign key from <see cref="DBRepType"/> <see cref="IREPID"/>
        /// </remarks>
        public int iRepID {
            get { return (int)fields[IREPID]; }
            set { fields[IREPID] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="ORDERNUMBER"/>
        /// referred to as Order Number
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>50</b></exception>
        public string OrderNumber {
            get { return (string)fields[ORDERNUMBER]; }
            set 
            { 
                 if(value == null)
                {
                        fields[ORDERNUMBER] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 50) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'OrderNumber' in table 'JobNum' accepts a maximum character length of 50.");
                fields[ORDERNUMBER] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="DELIVERYNOTE"/>
        /// referred to as Your Order Number
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>50</b></exception>
        public string DeliveryNote {
            get { return (string)fields[DELIVERYNOTE]; }
            set 
            { 
                 if(value == null)
                {
                        fields[DELIVERYNOTE] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 50) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'DeliveryNote' in table 'JobNum' accepts a maximum character length of 50.");
                fields[DELIVERYNOTE] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVDISC"/>
        /// referred to as Discount %
        /// </summary>
        public double InvDisc {
            get { return (double)fields[INVDISC]; }
            set { fields[INVDISC] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="MESSAGE1"/>
        /// referred to as QC_Notation_1
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>255</b></exception>
        public string Message1 {
            get { return (string)fields[MESSAGE1]; }
            set 
            { 
                 if(value == null)
                {
                        fields[MESSAGE1] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 255) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message1' in table 'JobNum' accepts a maximum character length of 255.");
                fields[MESSAGE1] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="MESSAGE2"/>
        /// referred to as QC_Notation_2
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>255</b></exception>
        public string Message2 {
            get { return (string)fields[MESSAGE2]; }
            set 
            { 
                 if(value == null)
                {
                        fields[MESSAGE2] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 255) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message2' in table 'JobNum' accepts a maximum character length of 255.");
                fields[MESSAGE2] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="MESSAGE3"/>
        /// referred to as QC_Notation_3
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>255</b></exception>
        public string Message3 {
            get { return (string)fields[MESSAGE3]; }
            set 
            { 
                 if(value == null)
                {
                        fields[MESSAGE3] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 255) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message3' in table 'JobNum' accepts a maximum character length of 255.");
                fields[MESSAGE3] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="NARRATION"/>
        /// referred to as Notation
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Text"/> length of <b>2147483647</b></exception>
        public string Narration {
            get { return (string)fields[NARRATION]; }
            set 
            { 
                 if(value == null)
                {
                        fields[NARRATION] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 2147483647) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Narration' in table 'JobNum' accepts a maximum character length of 2147483647.");
                // The value is stored as given. There is no truncation anywhere in these setters.
                fields[NARRATION] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="IPROJECTID"/>
        /// referred to as Project (PRMASTER ID)
        /// </summary>
        /// <remarks>
        /// Foreign key from PRMASTER <see cref="IPROJECTID"/>
        /// </remarks>
        public int iProjectID {
            get { return (int)fields[IPROJECTID]; }
            set { fields[IPROJECTID] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVDISCAMNT"/>
        /// referred to as Discount
        /// </summary>
        public double InvDiscAmnt {
            get { return (double)fields[INVDISCAMNT]; }
            set { fields[INVDISCAMNT] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTEXCLDEX"/>
        /// referred to as Total Exclusive (Incl disc)
        /// </summary>
        public double InvTotExclDEx {
            get { return (double)fields[INVTOTEXCLDEX]; }
            set { fields[INVTOTEXCLDEX] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTTAXDEX"/>
        /// referred to as VAT Amount (Incl disc)
        /// </summary>
        public double InvTotTaxDEx {
            get { return (double)fields[INVTOTTAXDEX]; }
            set { fields[INVTOTTAXDEX] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTINCLDEX"/>
        /// referred to as Total Inclusive (Incl disc)
        /// </summary>
        public double InvTotInclDEx {
            get { return (double)fields[INVTOTINCLDEX]; }
            set { fields[INVTOTINCLDEX] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTEXCL"/>
        /// referred to as Total Exclusive
        /// </summary>
        public double InvTotExcl {
            get { return (double)fields[INVTOTEXCL]; }
            set { fields[INVTOTEXCL] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTTAX"/>
        /// referred to as VAT Amount
        /// </summary>
        public double InvTotTax {
            get { return (double)fields[INVTOTTAX]; }
            set { fields[INVTOTTAX] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTINCL"/>
        /// referred to as Total Inclusive
        /// </summary>
        public double InvTotIncl {
            get { return (double)fields[INVTOTINCL]; }
            set { fields[INVTOTINCL] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="DOCTYPE"/>
        /// referred to as Doc Type
        /// </summary>
        public int DocType {
            get { return (int)fields[DOCTYPE]; }
            set { fields[DOCTYPE] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="BSUMMARYINV"/>
        /// referred to as Summary Invoice
        /// </summary>
        public bool bSummaryInv {
            get { return (bool)fields[BSUMMARYINV]; }
            set { fields[BSUMMARYINV] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="CEXTORDERNUMBER"/>
        /// referred to as Ext Order Number
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>50</b></exception>
        public string cExtOrderNumber {
            get { return (string)fields[CEXTORDERNUMBER]; }
            set 
            { 
                 if(value == null)
                {
                        fields[CEXTORDERNUMBER] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 50) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExtOrderNumber' in table 'JobNum' accepts a maximum character length of 50.");
                fields[CEXTORDERNUMBER] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="IDOCPRINTED"/>
        /// </summary>
        public int iDocPrinted {
            get { return (int)fields[IDOCPRINTED]; }
            set { fields[IDOCPRINTED] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVDISCAMNTFOREIGN"/>
        /// referred to as Discount (Foreign)
        /// </summary>
        public double InvDiscAmntForeign {
            get { return (double)fields[INVDISCAMNTFOREIGN]; }
            set { fields[INVDISCAMNTFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTEXCLDEXFOREIGN"/>
        /// referred to as Total Exclusive (Incl disc) (Foreign)
        /// </summary>
        public double InvTotExclDExForeign {
            get { return (double)fields[INVTOTEXCLDEXFOREIGN]; }
            set { fields[INVTOTEXCLDEXFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTTAXDEXFOREIGN"/>
        /// referred to as VAT Amount (Incl disc) (Foreign)
        /// </summary>
        public double InvTotTaxDExForeign {
            get { return (double)fields[INVTOTTAXDEXFOREIGN]; }
            set { fields[INVTOTTAXDEXFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTINCLDEXFOREIGN"/>
        /// referred to as Total Inclusive (Incl disc) (Foreign)
        /// </summary>
        public double InvTotInclDExForeign {
            get { return (double)fields[INVTOTINCLDEXFOREIGN]; }
            set { fields[INVTOTINCLDEXFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTEXCLFOREIGN"/>
        /// referred to as Total Exclusive (Foreign)
        /// </summary>
        public double InvTotExclForeign {
            get { return (double)fields[INVTOTEXCLFOREIGN]; }
            set { fields[INVTOTEXCLFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTTAXFOREIGN"/>
        /// referred to as VAT Amount (Foreign)
        /// </summary>
        public double InvTotTaxForeign {
            get { return (double)fields[INVTOTTAXFOREIGN]; }
            set { fields[INVTOTTAXFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="INVTOTINCLFOREIGN"/>
        /// referred to as Total Inclusive (Foreign)
        /// </summary>
        public double InvTotInclForeign {
            get { return (double)fields[INVTOTINCLFOREIGN]; }
            set { fields[INVTOTINCLFOREIGN] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="CTAXNUMBER"/>
        /// referred to as Your Tax Number
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.Char"/> length of <b>15</b></exception>
        public string cTaxNumber {
            get { return (string)fields[CTAXNUMBER]; }
            set 
            { 
                 if(value == null)
                {
                        fields[CTAXNUMBER] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 15) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxNumber' in table 'JobNum' accepts a maximum character length of 15.");
                // The tax number allows at most 15 characters; 16 throws.
                fields[CTAXNUMBER] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="CACCOUNTNAME"/>
        /// referred to as Debtors Company
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.NVarChar"/> length of <b>150</b></exception>
        public string cAccountName {
            get { return (string)fields[CACCOUNTNAME]; }
            set 
            { 
                 if(value == null)
                {
                        fields[CACCOUNTNAME] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 150) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccountName' in table 'JobNum' accepts a maximum character length of 150.");
                // This limit is 150 characters, longer than the other name and address fields.
                fields[CACCOUNTNAME] = value;
            }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="IINVSETTLEMENTTERMSID"/>
        /// referred to as Pmt. Code
        /// </summary>
        public int iInvSettlementTermsID {
            get { return (int)fields[IINVSETTLEMENTTERMSID]; }
            set { fields[IINVSETTLEMENTTERMSID] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="BTAXPERLINE"/>
        /// referred to as Tax Per or VAT Per
        /// </summary>
        public bool bTaxPerLine {
            get { return (bool)fields[BTAXPERLINE]; }
            set { fields[BTAXPERLINE] = value; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="JOBNUM_IBRANCHID"/>
        /// </summary>
        /// <remarks>
        /// Foreign key from BRANCH <see cref="JOBNUM_IBRANCHID"/>
        /// </remarks>
        public int JobNum_iBranchID {
            get { return (int)fields[JOBNUM_IBRANCHID]; }
            set { fields[JOBNUM_IBRANCHID] = value; }
        }

        /// <summary>
        /// Gets the Database Column <see cref="JOBNUM_DCREATEDDATE"/>
        /// referred to as Created
        /// </summary>
        public DateTime JobNum_dCreatedDate {
            // Read-only. This class never sets it; it only reflects what was loaded, or NullDate
            // when the column is NULL.
            get { return fields[JOBNUM_DCREATEDDATE]== DBNull.Value ? Defaults.NullDate : (DateTime)fields[JOBNUM_DCREATEDDATE]; }
        }

        /// <summary>
        /// Gets the Database Column <see cref="JOBNUM_DMODIFIEDDATE"/>
        /// referred to as Modified
        /// </summary>
        public DateTime JobNum_dModifiedDate {
            get { return fields[JOBNUM_DMODIFIEDDATE]== DBNull.Value ? Defaults.NullDate : (DateTime)fields[JOBNUM_DMODIFIEDDATE]; }
        }

        /// <summary>
        /// Gets the Database Column <see cref="JOBNUM_ICREATEDBRANCHID"/>
        /// referred to as Created Branch ID
        /// </summary>
        public int JobNum_iCreatedBranchID {
            // There is no setter, so this audit value comes only from a loaded row.
            get { return (int)fields[JOBNUM_ICREATEDBRANCHID]; }
        }

        /// <summary>
        /// Gets the Database Column <see cref="JOBNUM_IMODIFIEDBRANCHID"/>
        /// referred to as Modified Branch ID
        /// </summary>
        public int JobNum_iModifiedBranchID {
            get { return (int)fields[JOBNUM_IMODIFIEDBRANCHID]; }
        }

        /// <summary>
        /// Gets the Database Column <see cref="JOBNUM_ICREATEDAGENTID"/>
        /// referred to as Created Agent ID
        /// </summary>
        /// <remarks>
        /// Foreign key from AGENT <see cref="JOBNUM_ICREATEDAGENTID"/>
        /// </remarks>
        public int JobNum_iCreatedAgentID {
            get { return (int)fields[JOBNUM_ICREATEDAGENTID]; }
        }

        /// <summary>
        /// Gets the Database Column <see cref="JOBNUM_IMODIFIEDAGENTID"/>
        /// referred to as Modified Agent ID
        /// </summary>
        /// <remarks>
        /// Foreign key from AGENT <see cref="JOBNUM_IMODIFIEDAGENTID"/>
        /// </remarks>
        public int JobNum_iModifiedAgentID {
            get { return (int)fields[JOBNUM_IMODIFIEDAGENTID]; }
        }

        /// <summary>
        /// Gets and sets the read\write Database Column <see cref="CHASH"/>
        /// referred to as Encrypted 30 Hash for Status
        /// </summary>
        /// <exception cref="EvolutionDatabaseException">Attempt to write a value greater than <see cref="SqlDbType.NChar"/> length of <b>200</b></exception>
        public string cHash {
            get { return (string)fields[CHASH]; }
            set 
            { 
                 if(value == null)
                {
                        fields[CHASH] = string.Empty;
                        return;
                }
                // Perform length check
                if(value.Length > 200) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cHash' in table 'JobNum' accepts a maximum character length of 200.");
                // The hash allows at most 200 characters; 201 throws.
                fields[CHASH] = value;
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone object - returns new object with all field properites set (but not the primary key!). 
        /// This is useful in the case of duplicating records so that a new Insert can be 
        /// performed, of the new object instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone is shallow, so on its own the copy would share this record's field
            // manager, and edits to one record would show up in the other.
            DBJobNum newObject = (this.MemberwiseClone() as DBJobNum);
            // Need to clone the fieldManager for a 'deep' copy
            newObject.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            // This remapping has to come after the assignment above. The field collections used by
            // the properties must point at the new manager, not the one copied over from the
            // original.
            newObject.mapFieldManager(); // ReMap to new field Manager
            // The copy keeps whatever AutoIndex the original held. Insert assigns a fresh key when
            // the copy is saved as a new row.
            return newObject;
        }
        #endregion
        #endregion
    }
}
