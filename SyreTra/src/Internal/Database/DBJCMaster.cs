namespace SyreTra.Internal.Database
{
    using System;
    using System.Data.SqlClient;
    using System.Data.OleDb;
    using System.Data;
    using System.Data.Sql;
    using System.Diagnostics;
    using SyreTra;
    
    /// <summary> 
    /// Database CRUD wrapper to _btblJCMaster
    /// </summary>
	/// <remarks>
	/// All business logic for this entity is generically held in the abstract base class <see cref="RecordWrapperBase"/>.
    /// If any modifications to behaviour are needed, simply override the relevant virtual methods in <see cref="RecordWrapperBase"/>
    /// with code specific to this table.</remarks>
    internal class DBJCMaster : SyreTra.Internal.Database.RecordWrapperBase, ICacheable
    {
		/// <summary>
		/// Declares readonly fields located in the database as table '_btblJCMaster'
		/// </summary>
		public const string TABLENAME = "_btblJCMaster";
		/// <summary>
		/// Declares readonly fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IDJCMASTER = "IdJCMaster";  // Primary Key
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CJOBCODE = "cJobCode";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CDESCRIPTION = "cDescription";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ISTATUS = "iStatus";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IPOSTINGMETHOD = "iPostingMethod";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IACCOUNTSIDWIP = "iAccountsIdWIP";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IACCOUNTSIDSALES = "iAccountsIdSales";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IACCOUNTSIDCOS = "iAccountsIdCOS";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IACCOUNTSIDRECOVERY = "iAccountsIdRecovery";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ICLIENTID = "iClientId";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CORDERNO = "cOrderNo";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CFINALINVOICENO = "cFinalInvoiceNo";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CDELIVERYNOTENO = "cDeliveryNoteNo";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CFINALCHECK = "cFinalCheck";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CAUTHORISED = "cAuthorised";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string DSTARTDATE = "dStartDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string DCOMPLETIONDATE = "dCompletionDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string DDELIVERYDATE = "dDeliveryDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string DCLOSINGDATE = "dClosingDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string FQUOTEAMOUNT = "fQuoteAmount";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string BISTEMPLATE = "bIsTemplate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string BFINAL = "bFinal";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IDELIVERYMETHODID = "iDeliveryMethodID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IPROJECTID = "iProjectID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string BINCLUSIVEENTRY = "bInclusiveEntry";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string BTAXPERLINEENTRY = "bTaxPerLineEntry";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string FDISCOUNTPERCENT = "fDiscountPercent";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ISALESREPID = "iSalesRepId";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string DINVDATE = "dInvDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CADDRESS1 = "cAddress1";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CADDRESS2 = "cAddress2";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CADDRESS3 = "cAddress3";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CADDRESS4 = "cAddress4";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CADDRESS5 = "cAddress5";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CADDRESS6 = "cAddress6";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CPADDRESS1 = "cPAddress1";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CPADDRESS2 = "cPAddress2";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CPADDRESS3 = "cPAddress3";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CPADDRESS4 = "cPAddress4";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CPADDRESS5 = "cPAddress5";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CPADDRESS6 = "cPAddress6";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CMESSAGE1 = "cMessage1";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CMESSAGE2 = "cMessage2";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CMESSAGE3 = "cMessage3";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string TNARRATION = "tNarration";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CEXTORDERNO = "cExtOrderNo";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ICURRENCYID = "iCurrencyID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IJOBSETTLEMENTTERMSID = "iJobSettlementTermsID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ITXADDEUNOTCID = "iTxAddEUNoTCID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ITXREMEUNOTCID = "iTxRemEUNoTCID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string ISORTDOCID = "iSortDocID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string BINVENTORYMADE = "bInventoryMade";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string CJMAUDITNUMBER = "cJMAuditNumber";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_IBRANCHID = "_btblJCMaster_iBranchID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_DCREATEDDATE = "_btblJCMaster_dCreatedDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_DMODIFIEDDATE = "_btblJCMaster_dModifiedDate";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_ICREATEDBRANCHID = "_btblJCMaster_iCreatedBranchID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_IMODIFIEDBRANCHID = "_btblJCMaster_iModifiedBranchID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_ICREATEDAGENTID = "_btblJCMaster_iCreatedAgentID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string _BTBLJCMASTER_IMODIFIEDAGENTID = "_btblJCMaster_iModifiedAgentID";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string IWIPVARIANCEACCOUNTLINK = "iWIPVarianceAccountLink";
		/// <summary>
		/// Declares fields located in the database on table '_btblJCMaster'
		/// </summary>
		public const string FWIPVARIANCEVALUE = "fWIPVarianceValue";

		/// <summary>
		/// Construct a new entity for prepopulation from the database with 
		/// <see cref="DBJCMaster.Get(string criteria)"/> by idJCMaster.
		/// </summary>
        public DBJCMaster()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCMaster");
        
			fieldManager.Declare(IDJCMASTER, 0 ); //Primary Key 
			fieldManager.Declare(CJOBCODE, string.Empty ); 
			fieldManager.Declare(CDESCRIPTION, string.Empty ); 
			fieldManager.Declare(ISTATUS, 0 ); 
			fieldManager.Declare(IPOSTINGMETHOD, 0 ); 
			fieldManager.Declare(IACCOUNTSIDWIP, 0 ); 
			fieldManager.Declare(IACCOUNTSIDSALES, 0 ); 
			fieldManager.Declare(IACCOUNTSIDCOS, 0 ); 
			fieldManager.Declare(IACCOUNTSIDRECOVERY, 0 ); 
			fieldManager.Declare(ICLIENTID, 0 ); 
			fieldManager.Declare(CORDERNO, string.Empty ); 
			fieldManager.Declare(CFINALINVOICENO, string.Empty ); 
			fieldManager.Declare(CDELIVERYNOTENO, string.Empty ); 
			fieldManager.Declare(CFINALCHECK, string.Empty ); 
			fieldManager.Declare(CAUTHORISED, string.Empty ); 
			fieldManager.Declare(DSTARTDATE, Defaults.NullDate ); 
			fieldManager.Declare(DCOMPLETIONDATE, Defaults.NullDate ); 
			fieldManager.Declare(DDELIVERYDATE, Defaults.NullDate ); 
			fieldManager.Declare(DCLOSINGDATE, Defaults.NullDate ); 
			fieldManager.Declare(FQUOTEAMOUNT, 0d ); 
			fieldManager.Declare(BISTEMPLATE, false ); 
			fieldManager.Declare(BFINAL, false ); 
			fieldManager.Declare(IDELIVERYMETHODID, 0 ); 
			fieldManager.Declare(IPROJECTID, 0 ); 
			fieldManager.Declare(BINCLUSIVEENTRY, false ); 
			fieldManager.Declare(BTAXPERLINEENTRY, false ); 
			fieldManager.Declare(FDISCOUNTPERCENT, 0d ); 
			fieldManager.Declare(ISALESREPID, 0 ); 
			fieldManager.Declare(DINVDATE, Defaults.NullDate ); 
			fieldManager.Declare(CADDRESS1, string.Empty ); 
			fieldManager.Declare(CADDRESS2, string.Empty ); 
			fieldManager.Declare(CADDRESS3, string.Empty ); 
			fieldManager.Declare(CADDRESS4, string.Empty ); 
			fieldManager.Declare(CADDRESS5, string.Empty ); 
			fieldManager.Declare(CADDRESS6, string.Empty ); 
			fieldManager.Declare(CPADDRESS1, string.Empty ); 
			fieldManager.Declare(CPADDRESS2, string.Empty ); 
			fieldManager.Declare(CPADDRESS3, string.Empty ); 
			fieldManager.Declare(CPADDRESS4, string.Empty ); 
			fieldManager.Declare(CPADDRESS5, string.Empty ); 
			fieldManager.Declare(CPADDRESS6, string.Empty ); 
			fieldManager.Declare(CMESSAGE1, string.Empty ); 
			fieldManager.Declare(CMESSAGE2, string.Empty ); 
			fieldManager.Declare(CMESSAGE3, string.Empty ); 
			fieldManager.Declare(TNARRATION, string.Empty ); 
			fieldManager.Declare(CEXTORDERNO, string.Empty ); 
			fieldManager.Declare(ICURRENCYID, 0 ); 
			fieldManager.Declare(IJOBSETTLEMENTTERMSID, 0 ); 
			fieldManager.Declare(ITXADDEUNOTCID, 0 ); 
			fieldManager.Declare(ITXREMEUNOTCID, 0 ); 
			fieldManager.Declare(ISORTDOCID, 0 ); 
			fieldManager.Declare(BINVENTORYMADE, false ); 
			fieldManager.Declare(CJMAUDITNUMBER, string.Empty ); 
			fieldManager.Declare(_BTBLJCMASTER_IBRANCHID, 0 ); 
			fieldManager.Declare(_BTBLJCMASTER_DCREATEDDATE, Defaults.NullDate ); 
			fieldManager.Declare(_BTBLJCMASTER_DMODIFIEDDATE, Defaults.NullDate ); 
			fieldManager.Declare(_BTBLJCMASTER_ICREATEDBRANCHID, 0 ); 
			fieldManager.Declare(_BTBLJCMASTER_IMODIFIEDBRANCHID, 0 ); 
			fieldManager.Declare(_BTBLJCMASTER_ICREATEDAGENTID, 0 ); 
			fieldManager.Declare(_BTBLJCMASTER_IMODIFIEDAGENTID, 0 ); 
			fieldManager.Declare(IWIPVARIANCEACCOUNTLINK, 0 ); 
			fieldManager.Declare(FWIPVARIANCEVALUE, 0d ); 
			// set to read-only to prevent subsequent updating
			fieldManager.Declare(IDJCMASTER, 0, true); //Primary Key 

            tableName = TABLENAME;
            branchIDFieldName = _BTBLJCMASTER_IBRANCHID;
		}

		/// <summary>
		/// Declares a strongly typed instance of the entity DBJCMaster and prepopulates 
		/// the declared entity with a fresh DataRowReader given the primary key of the entity. 
		/// </summary>
        public static DBJCMaster GetRecord(int idJCMaster )
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCMaster from PK");

            if ( idJCMaster == 0 )
                throw new EvolutionDatabaseException("Cannot instantiate JCMaster with idJCMaster == 0");

            DBJCMaster newCorpDBInstance = new DBJCMaster();
			newCorpDBInstance.Get( idJCMaster );
            return newCorpDBInstance;
        }

		/// <summary>
		/// Populates entity from the database with 
		/// <see cref="DBJCMaster.Get(string criteria)"/> by idJCMaster.
		/// </summary>
		public override void Get( int idJCMaster )
		{
			string whereClause = null;
			whereClause = string.Format("\r\n\t\t\t\tIdJCMaster = {0} \r\n\t\t\t", idJCMaster);

			Get(whereClause);
		}

		/// <summary>
		/// Prepopulate a DBJCMaster entity with the given
		/// database criteria.  Criteria should be built 
		/// with a WHERE clause pertaining to the database
		/// query that returns the appropriate record.
		/// </summary>
		/// <param name="criteria"></param>
		/// <example>
		/// c.Get("CompanyName = 'Widgets Inc.'");
		/// </example>
        public override void Get( string criteria )
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJCMaster");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblJCMaster] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if ( string.IsNullOrEmpty(criteria) )
				throw new EvolutionException("Cannot retrieve _btblJCMaster record without criteria");

			cmd.CommandText += criteria;     

			if( conn == null ) 
				throw new EvolutionDatabaseException("Record (_btblJCMaster) cannot be retrieved: database connection has not been initialised.");

			if( conn.State == ConnectionState.Closed ) 
				conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader( CommandBehavior.SingleRow );

			if ( !reader.HasRows )
			{
				reader.Close();
				throw new EvolutionDatabaseException("JCMaster record with '{0}' was not found.", criteria.Trim() );
			}
                
			try
			{				
				reader.Read();
				readFields( reader );
			}
			finally
			{
				reader.Close();
			}
        }

		/// <summary>
		/// Gets the Primary key value for a table '_btblJCMaster'
		/// that matches the WHERE criteria passed.
		/// </summary>
		/// <param name="criteria">This is any valid T-SQL where Clause, excluding the 'WHERE' 
		///		keyword itself.</param>
		/// <returns>An Int32 that represents the primary Key column 'IdJCMaster' 
		///		for the record that matches the WHERE criteria given.</returns>
		/// <example>
		/// int primaryID = DBJCMaster.GetID("CompanyName = 'Widgets Inc.'");
		/// </example>
        [DebuggerStepThrough]
		public static int GetID( string criteria )
		{
            return GetID( string.Empty, criteria, string.Empty );
		}

		/// <summary>
		/// Gets the Primary key value for a table '_btblJCMaster'
		/// that matches the WHERE criteria passed.
		/// </summary>
		/// <param name="joins">Allows a custom FROM and JOINs</param>
		/// <param name="filters">This is any valid T-SQL where Clause, excluding the 'WHERE' 
		///		keyword itself.</param>
		/// <param name="order">Any ORDER BY</param>
		/// <returns>An Int32 that represents the primary Key column 'IdJCMaster' 
		///		for the record that matches the WHERE criteria given.</returns>
		/// <example>
		/// int primaryID = DBJCMaster.GetID(string.Empty, "CompanyName = 'Widgets Inc.'", string.Empty);
		/// </example>
        [DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJCMaster");
        
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 IdJCMaster from [_btblJCMaster] core " +joins+ (filters.Length > 0 ? " where " + filters : string.Empty ) + (order.Length > 0 ? " order by " + order : string.Empty ), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( conn == null ) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object idJCMaster = null;

			if( conn.State == ConnectionState.Closed ) 
				conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmd.Transaction = DatabaseContext.DBTransaction;

			idJCMaster = cmd.ExecuteScalar();

			if ( idJCMaster == null )
				return -1;
			else
				return (int)idJCMaster;
		}

		/// <summary>
		/// Lists all fieldnames and their values that match the given filter.
		/// </summary>
		/// <param name="joins">Allows a custom FROM and JOINs</param>
		/// <param name="filters">This is any valid T-SQL where Clause, excluding the 'WHERE' 
		///		keyword itself.</param>
		/// <returns>A DataTable that represents a result set from the given filter.</returns>
		/// <example>
		/// DataTable resultSet = DBJCMaster.List( string.Empty, "CompanyName = 'Widgets Inc.'" );
		/// </example>
        [DebuggerStepThrough]
        public static DataTable List( string joins, string filters ) 
		{
            return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Lists all fieldnames and their values that match the given filter.
		/// </summary>
		/// <param name="joins">Allows a custom FROM and JOINs</param>
		/// <param name="filters">This is any valid T-SQL where Clause, excluding the 'WHERE' 
		///		keyword itself.</param>
		/// <param name="order">Any ORDER BY</param>
		/// <returns>A DataTable that represents a result set from the given filter.</returns>
		/// <example>
		/// DataTable resultSet = DBJCMaster.List( string.Empty, "CompanyName = 'Widgets Inc.'", string.Empty );
		/// </example>
        [DebuggerStepThrough]
        public static DataTable List( string joins, string filters, string order ) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJCMaster");
        
			SqlConnection conn = dbConn;
			SqlCommand sqlCommand = new SqlCommand( "select * from [_btblJCMaster] core " +joins+  ( filters.Length > 0 ? " where " + filters : string.Empty ) + (order.Length > 0 ? " order by " + order : string.Empty ), conn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter sqlDA = new SqlDataAdapter();
            DataTable resultSet = new DataTable();
			sqlDA.SelectCommand = sqlCommand;
			
            if( DatabaseContext.DBTransaction != null )
                sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlDA.Fill( resultSet ); 

            return resultSet;
		}

	    /// <summary>
		/// Inserts an instance of <see cref="DBJCMaster"/> and applies changes 
		/// to the corporate database pertaining to table "_btblJCMaster"
		/// </summary>
        [DebuggerStepThrough]
        public void Insert( )
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJCMaster");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			System.Text.StringBuilder sql = new System.Text.StringBuilder();

			sql.Append("insert into [_btblJCMaster] (\n");

			bool appendComma = true;

			foreach ( string fieldName in writableFields.FieldNames )
			{
				if ( appendComma )
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(fieldName + "\n");
				appendComma = false;
			}

			sql.Append(")\nvalues (\n");
			appendComma = true;

			foreach ( string fieldName in writableFields.FieldNames )
			{
				if ( appendComma )
					sql.Append("\t @");
				else
					sql.Append("\t,@");

				sql.Append(fieldName + "\n");
				appendComma = false;
			}
	
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();
			
			foreach ( string fieldName in writableFields.FieldNames )
			{							
				if ( fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if( conn == null ) 
				throw new EvolutionDatabaseException("Record (_btblJCMaster) cannot be inserted: database connection has not been initialised.");

            if( conn.State == ConnectionState.Closed ) 
                conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[IDJCMASTER] = Convert.ToInt32(cmd.ExecuteScalar());
		}

	    /// <summary>
		/// Updates an instance of <see cref="DBJCMaster"/> and applies changes 
		/// to the corporate database pertaining to table "_btblJCMaster"
		/// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJCMaster");

			if ( modifiedFields.Count == 0 )
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			System.Text.StringBuilder sql = new System.Text.StringBuilder();

			sql.Append("update [_btblJCMaster] set\n");

			bool appendComma = true;

			foreach ( string fieldName in modifiedFields.FieldNames )
			{
				if ( appendComma )
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(fieldName + " = @" + fieldName + "\n");
				appendComma = false;
			}	
			
			sql.Append("where ");
			sql.Append("IdJCMaster = @IdJCMaster\n" );
	
			cmd.CommandText = sql.ToString();
			
			foreach ( string fieldName in modifiedFields.FieldNames )
			{							
				if ( fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			cmd.Parameters.AddWithValue("@IdJCMaster", fields[IDJCMASTER]);

			if( DatabaseContext.DBTransaction != null )
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( conn == null ) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if( conn.State == ConnectionState.Closed ) 
				conn.Open();

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes a specific instance of <see cref="DBJCMaster"/> and removes it from the database.
		/// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCMaster");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			System.Text.StringBuilder sql = new System.Text.StringBuilder();

			sql.Append("delete from [_btblJCMaster] where ");

			bool appendAND = true;

			foreach ( string fieldName in readOnlyFields.FieldNames )
			{
				if ( !appendAND )
					sql.Append("\n\t and ");

				sql.Append(fieldName + " = @" + fieldName +  "\n");
				appendAND = false;			
			}

			cmd.CommandText = sql.ToString();

			foreach ( string fieldName in readOnlyFields.FieldNames )
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName] );
			}

			if( conn == null ) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if( conn.State == ConnectionState.Closed ) 
				conn.Open();

			if( DatabaseContext.DBTransaction != null )
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
        }

		/// <summary>
		/// Deletes a specific instance of <see cref="DBJCMaster"/> and removes it from the database.
		/// by idJCMaster.
		/// </summary>
        [DebuggerStepThrough]
        public static void Delete( int idJCMaster )
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCMaster");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			cmd.CommandText =
				"delete from [_btblJCMaster] " + 
				"\r\n\t\t\t\twhere IdJCMaster = @IdJCMaster ";

			cmd.Parameters.AddWithValue("@IdJCMaster", idJCMaster );

			if( conn == null ) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if( conn.State == ConnectionState.Closed ) 
				conn.Open();

			if( DatabaseContext.DBTransaction != null )
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
        }

	
		// Properties ========================================================\	
		// Primary Key
		/// <summary>
		/// Primary key property 'IdJCMaster' on table '_btblJCMaster'
		/// </summary>
		public int IdJCMaster
		{
			get
			{
				return (int)readOnlyFields[IDJCMASTER]; 
			}
			set
			{
				readOnlyFields[IDJCMASTER] = value; 
			}
		}	
		
		// Other properties
		////////////////////////////////////////////
		/// <summary>
		/// Property 'cJobCode' on table '_btblJCMaster'
		/// </summary>
		public string cJobCode
		{
			get
			{
				return (string) fields[CJOBCODE]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CJOBCODE] = string.Empty;
				}
				else
				{
					if ( value.Length > 50 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cJobCode' in table '_btblJCMaster' accepts a maximum character length of 50.");
					else
						fields[CJOBCODE] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cDescription' on table '_btblJCMaster'
		/// </summary>
		public string cDescription
		{
			get
			{
				return (string) fields[CDESCRIPTION]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CDESCRIPTION] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cDescription' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CDESCRIPTION] = value;
				}
			}
		}

		/// <summary>
		/// Property 'iStatus' on table '_btblJCMaster'
		/// </summary>
		public int iStatus
		{
			get
			{
				return (int) fields[ISTATUS]; 
			}
			set
			{
				fields[ISTATUS] = value; 
			}
		}

		/// <summary>
		/// Property 'iPostingMethod' on table '_btblJCMaster'
		/// </summary>
		public int iPostingMethod
		{
			get
			{
				return (int) fields[IPOSTINGMETHOD]; 
			}
			set
			{
				fields[IPOSTINGMETHOD] = value; 
			}
		}

		/// <summary>
		/// Property 'iAccountsIdWIP' on table '_btblJCMaster'
		/// </summary>
		public int iAccountsIdWIP
		{
			get
			{
				return (int) fields[IACCOUNTSIDWIP]; 
			}
			set
			{
				fields[IACCOUNTSIDWIP] = value; 
			}
		}

		/// <summary>
		/// Property 'iAccountsIdSales' on table '_btblJCMaster'
		/// </summary>
		public int iAccountsIdSales
		{
			get
			{
				return (int) fields[IACCOUNTSIDSALES]; 
			}
			set
			{
				fields[IACCOUNTSIDSALES] = value; 
			}
		}

		/// <summary>
		/// Property 'iAccountsIdCOS' on table '_btblJCMaster'
		/// </summary>
		public int iAccountsIdCOS
		{
			get
			{
				return (int) fields[IACCOUNTSIDCOS]; 
			}
			set
			{
				fields[IACCOUNTSIDCOS] = value; 
			}
		}

		/// <summary>
		/// Property 'iAccountsIdRecovery' on table '_btblJCMaster'
		/// </summary>
		public int iAccountsIdRecovery
		{
			get
			{
				return (int) fields[IACCOUNTSIDRECOVERY]; 
			}
			set
			{
				fields[IACCOUNTSIDRECOVERY] = value; 
			}
		}

		/// <summary>
		/// Property 'iClientId' on table '_btblJCMaster'
		/// </summary>
		public int iClientId
		{
			get
			{
				return (int) fields[ICLIENTID]; 
			}
			set
			{
				fields[ICLIENTID] = value; 
			}
		}

		/// <summary>
		/// Property 'cOrderNo' on table '_btblJCMaster'
		/// </summary>
		public string cOrderNo
		{
			get
			{
				return (string) fields[CORDERNO]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CORDERNO] = string.Empty;
				}
				else
				{
					if ( value.Length > 50 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cOrderNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
					else
						fields[CORDERNO] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cFinalInvoiceNo' on table '_btblJCMaster'
		/// </summary>
		public string cFinalInvoiceNo
		{
			get
			{
				return (string) fields[CFINALINVOICENO]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CFINALINVOICENO] = string.Empty;
				}
				else
				{
					if ( value.Length > 50 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cFinalInvoiceNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
					else
						fields[CFINALINVOICENO] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cDeliveryNoteNo' on table '_btblJCMaster'
		/// </summary>
		public string cDeliveryNoteNo
		{
			get
			{
				return (string) fields[CDELIVERYNOTENO]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CDELIVERYNOTENO] = string.Empty;
				}
				else
				{
					if ( value.Length > 50 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cDeliveryNoteNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
					else
						fields[CDELIVERYNOTENO] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cFinalCheck' on table '_btblJCMaster'
		/// </summary>
		public string cFinalCheck
		{
			get
			{
				return (string) fields[CFINALCHECK]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CFINALCHECK] = string.Empty;
				}
				else
				{
					if ( value.Length > 20 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cFinalCheck' in table '_btblJCMaster' accepts a maximum character length of 20.");
					else
						fields[CFINALCHECK] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cAuthorised' on table '_btblJCMaster'
		/// </summary>
		public string cAuthorised
		{
			get
			{
				return (string) fields[CAUTHORISED]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CAUTHORISED] = string.Empty;
				}
				else
				{
					if ( value.Length > 20 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAuthorised' in table '_btblJCMaster' accepts a maximum character length of 20.");
					else
						fields[CAUTHORISED] = value;
				}
			}
		}

		/// <summary>
		/// Property 'dStartDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime dStartDate
		{
			get
			{
				if (fields[DSTARTDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DSTARTDATE]; 
			}
			set
			{
				fields[DSTARTDATE] = value; 
			}
		}

		/// <summary>
		/// Property 'dCompletionDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime dCompletionDate
		{
			get
			{
				if (fields[DCOMPLETIONDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DCOMPLETIONDATE]; 
			}
			set
			{
				fields[DCOMPLETIONDATE] = value; 
			}
		}

		/// <summary>
		/// Property 'dDeliveryDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime dDeliveryDate
		{
			get
			{
				if (fields[DDELIVERYDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DDELIVERYDATE]; 
			}
			set
			{
				fields[DDELIVERYDATE] = value; 
			}
		}

		/// <summary>
		/// Property 'dClosingDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime dClosingDate
		{
			get
			{
				if (fields[DCLOSINGDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DCLOSINGDATE]; 
			}
			set
			{
				fields[DCLOSINGDATE] = value; 
			}
		}

		/// <summary>
		/// Property 'fQuoteAmount' on table '_btblJCMaster'
		/// </summary>
		public double fQuoteAmount
		{
			get
			{
				return (double) fields[FQUOTEAMOUNT]; 
			}
			set
			{
				fields[FQUOTEAMOUNT] = value; 
			}
		}

		/// <summary>
		/// Property 'bIsTemplate' on table '_btblJCMaster'
		/// </summary>
		public bool bIsTemplate
		{
			get
			{
				return (bool) fields[BISTEMPLATE]; 
			}
			set
			{
				fields[BISTEMPLATE] = value; 
			}
		}

		/// <summary>
		/// Property 'bFinal' on table '_btblJCMaster'
		/// </summary>
		public bool bFinal
		{
			get
			{
				return (bool) fields[BFINAL]; 
			}
			set
			{
				fields[BFINAL] = value; 
			}
		}

		/// <summary>
		/// Property 'iDeliveryMethodID' on table '_btblJCMaster'
		/// </summary>
		public int iDeliveryMethodID
		{
			get
			{
				return (int) fields[IDELIVERYMETHODID]; 
			}
			set
			{
				fields[IDELIVERYMETHODID] = value; 
			}
		}

		/// <summary>
		/// Property 'iProjectID' on table '_btblJCMaster'
		/// </summary>
		public int iProjectID
		{
			get
			{
				return (int) fields[IPROJECTID]; 
			}
			set
			{
				fields[IPROJECTID] = value; 
			}
		}

		/// <summary>
		/// Property 'bInclusiveEntry' on table '_btblJCMaster'
		/// </summary>
		public bool bInclusiveEntry
		{
			get
			{
				return (bool) fields[BINCLUSIVEENTRY]; 
			}
			set
			{
				fields[BINCLUSIVEENTRY] = value; 
			}
		}

		/// <summary>
		/// Property 'bTaxPerLineEntry' on table '_btblJCMaster'
		/// </summary>
		public bool bTaxPerLineEntry
		{
			get
			{
				return (bool) fields[BTAXPERLINEENTRY]; 
			}
			set
			{
				fields[BTAXPERLINEENTRY] = value; 
			}
		}

		/// <summary>
		/// Property 'fDiscountPercent' on table '_btblJCMaster'
		/// </summary>
		public double fDiscountPercent
		{
			get
			{
				return (double) fields[FDISCOUNTPERCENT]; 
			}
			set
			{
				fields[FDISCOUNTPERCENT] = value; 
			}
		}

		/// <summary>
		/// Property 'iSalesRepId' on table '_btblJCMaster'
		/// </summary>
		public int iSalesRepId
		{
			get
			{
				return (int) fields[ISALESREPID]; 
			}
			set
			{
				fields[ISALESREPID] = value; 
			}
		}

		/// <summary>
		/// Property 'dInvDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime dInvDate
		{
			get
			{
				if (fields[DINVDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DINVDATE]; 
			}
			set
			{
				fields[DINVDATE] = value; 
			}
		}

		/// <summary>
		/// Property 'cAddress1' on table '_btblJCMaster'
		/// </summary>
		public string cAddress1
		{
			get
			{
				return (string) fields[CADDRESS1]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CADDRESS1] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAddress1' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CADDRESS1] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cAddress2' on table '_btblJCMaster'
		/// </summary>
		public string cAddress2
		{
			get
			{
				return (string) fields[CADDRESS2]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CADDRESS2] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAddress2' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CADDRESS2] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cAddress3' on table '_btblJCMaster'
		/// </summary>
		public string cAddress3
		{
			get
			{
				return (string) fields[CADDRESS3]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CADDRESS3] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAddress3' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CADDRESS3] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cAddress4' on table '_btblJCMaster'
		/// </summary>
		public string cAddress4
		{
			get
			{
				return (string) fields[CADDRESS4]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CADDRESS4] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAddress4' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CADDRESS4] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cAddress5' on table '_btblJCMaster'
		/// </summary>
		public string cAddress5
		{
			get
			{
				return (string) fields[CADDRESS5]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CADDRESS5] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAddress5' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CADDRESS5] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cAddress6' on table '_btblJCMaster'
		/// </summary>
		public string cAddress6
		{
			get
			{
				return (string) fields[CADDRESS6]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CADDRESS6] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cAddress6' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CADDRESS6] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cPAddress1' on table '_btblJCMaster'
		/// </summary>
		public string cPAddress1
		{
			get
			{
				return (string) fields[CPADDRESS1]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CPADDRESS1] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cPAddress1' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CPADDRESS1] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cPAddress2' on table '_btblJCMaster'
		/// </summary>
		public string cPAddress2
		{
			get
			{
				return (string) fields[CPADDRESS2]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CPADDRESS2] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cPAddress2' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CPADDRESS2] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cPAddress3' on table '_btblJCMaster'
		/// </summary>
		public string cPAddress3
		{
			get
			{
				return (string) fields[CPADDRESS3]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CPADDRESS3] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cPAddress3' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CPADDRESS3] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cPAddress4' on table '_btblJCMaster'
		/// </summary>
		public string cPAddress4
		{
			get
			{
				return (string) fields[CPADDRESS4]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CPADDRESS4] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cPAddress4' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CPADDRESS4] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cPAddress5' on table '_btblJCMaster'
		/// </summary>
		public string cPAddress5
		{
			get
			{
				return (string) fields[CPADDRESS5]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CPADDRESS5] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cPAddress5' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CPADDRESS5] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cPAddress6' on table '_btblJCMaster'
		/// </summary>
		public string cPAddress6
		{
			get
			{
				return (string) fields[CPADDRESS6]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CPADDRESS6] = string.Empty;
				}
				else
				{
					if ( value.Length > 40 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cPAddress6' in table '_btblJCMaster' accepts a maximum character length of 40.");
					else
						fields[CPADDRESS6] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cMessage1' on table '_btblJCMaster'
		/// </summary>
		public string cMessage1
		{
			get
			{
				return (string) fields[CMESSAGE1]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CMESSAGE1] = string.Empty;
				}
				else
				{
					if ( value.Length > 255 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cMessage1' in table '_btblJCMaster' accepts a maximum character length of 255.");
					else
						fields[CMESSAGE1] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cMessage2' on table '_btblJCMaster'
		/// </summary>
		public string cMessage2
		{
			get
			{
				return (string) fields[CMESSAGE2]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CMESSAGE2] = string.Empty;
				}
				else
				{
					if ( value.Length > 255 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cMessage2' in table '_btblJCMaster' accepts a maximum character length of 255.");
					else
						fields[CMESSAGE2] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cMessage3' on table '_btblJCMaster'
		/// </summary>
		public string cMessage3
		{
			get
			{
				return (string) fields[CMESSAGE3]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CMESSAGE3] = string.Empty;
				}
				else
				{
					if ( value.Length > 255 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cMessage3' in table '_btblJCMaster' accepts a maximum character length of 255.");
					else
						fields[CMESSAGE3] = value;
				}
			}
		}

		/// <summary>
		/// Property 'tNarration' on table '_btblJCMaster'
		/// </summary>
		public string tNarration
		{
			get
			{
				return (string) fields[TNARRATION]; 
			}
			set
			{
				if ( value == null )
				{
					fields[TNARRATION] = string.Empty;
				}
				else
				{
					if ( value.Length > int.MaxValue )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'tNarration' in table '_btblJCMaster' accepts a maximum character length of 2147483647.");
					else
						fields[TNARRATION] = value;
				}
			}
		}

		/// <summary>
		/// Property 'cExtOrderNo' on table '_btblJCMaster'
		/// </summary>
		public string cExtOrderNo
		{
			get
			{
				return (string) fields[CEXTORDERNO]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CEXTORDERNO] = string.Empty;
				}
				else
				{
					if ( value.Length > 50 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cExtOrderNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
					else
						fields[CEXTORDERNO] = value;
				}
			}
		}

		/// <summary>
		/// Property 'iCurrencyID' on table '_btblJCMaster'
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
		/// Property 'iJobSettlementTermsID' on table '_btblJCMaster'
		/// </summary>
		public int iJobSettlementTermsID
		{
			get
			{
				return (int) fields[IJOBSETTLEMENTTERMSID]; 
			}
			set
			{
				fields[IJOBSETTLEMENTTERMSID] = value; 
			}
		}

		/// <summary>
		/// Property 'iTxAddEUNoTCID' on table '_btblJCMaster'
		/// </summary>
		public int iTxAddEUNoTCID
		{
			get
			{
				return (int) fields[ITXADDEUNOTCID]; 
			}
			set
			{
				fields[ITXADDEUNOTCID] = value; 
			}
		}

		/// <summary>
		/// Property 'iTxRemEUNoTCID' on table '_btblJCMaster'
		/// </summary>
		public int iTxRemEUNoTCID
		{
			get
			{
				return (int) fields[ITXREMEUNOTCID]; 
			}
			set
			{
				fields[ITXREMEUNOTCID] = value; 
			}
		}

		/// <summary>
		/// Property 'iSortDocID' on table '_btblJCMaster'
		/// </summary>
		public int iSortDocID
		{
			get
			{
				return (int) fields[ISORTDOCID]; 
			}
			set
			{
				fields[ISORTDOCID] = value; 
			}
		}

		/// <summary>
		/// Property 'bInventoryMade' on table '_btblJCMaster'
		/// </summary>
		public bool bInventoryMade
		{
			get
			{
				return (bool) fields[BINVENTORYMADE]; 
			}
			set
			{
				fields[BINVENTORYMADE] = value; 
			}
		}

		/// <summary>
		/// Property 'cJMAuditNumber' on table '_btblJCMaster'
		/// </summary>
		public string cJMAuditNumber
		{
			get
			{
				return (string) fields[CJMAUDITNUMBER]; 
			}
			set
			{
				if ( value == null )
				{
					fields[CJMAUDITNUMBER] = string.Empty;
				}
				else
				{
					if ( value.Length > 50 )
						throw new EvolutionDatabaseException("Property value could not be set. "
							+ "Database field 'cJMAuditNumber' in table '_btblJCMaster' accepts a maximum character length of 50.");
					else
						fields[CJMAUDITNUMBER] = value;
				}
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_iBranchID' on table '_btblJCMaster'
		/// </summary>
		public int _btblJCMaster_iBranchID
		{
			get
			{
				return (int) fields[_BTBLJCMASTER_IBRANCHID]; 
			}
			set
			{
				fields[_BTBLJCMASTER_IBRANCHID] = value; 
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_dCreatedDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime _btblJCMaster_dCreatedDate
		{
			get
			{
				if (fields[_BTBLJCMASTER_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_BTBLJCMASTER_DCREATEDDATE]; 
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_dModifiedDate' on table '_btblJCMaster'
		/// </summary>
		public DateTime _btblJCMaster_dModifiedDate
		{
			get
			{
				if (fields[_BTBLJCMASTER_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_BTBLJCMASTER_DMODIFIEDDATE]; 
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_iCreatedBranchID' on table '_btblJCMaster'
		/// </summary>
		public int _btblJCMaster_iCreatedBranchID
		{
			get
			{
				return (int) fields[_BTBLJCMASTER_ICREATEDBRANCHID]; 
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_iModifiedBranchID' on table '_btblJCMaster'
		/// </summary>
		public int _btblJCMaster_iModifiedBranchID
		{
			get
			{
				return (int) fields[_BTBLJCMASTER_IMODIFIEDBRANCHID]; 
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_iCreatedAgentID' on table '_btblJCMaster'
		/// </summary>
		public int _btblJCMaster_iCreatedAgentID
		{
			get
			{
				return (int) fields[_BTBLJCMASTER_ICREATEDAGENTID]; 
			}
		}

		/// <summary>
		/// Property '_btblJCMaster_iModifiedAgentID' on table '_btblJCMaster'
		/// </summary>
		public int _btblJCMaster_iModifiedAgentID
		{
			get
			{
				return (int) fields[_BTBLJCMASTER_IMODIFIEDAGENTID]; 
			}
		}

		/// <summary>
		/// Property 'iWIPVarianceAccountLink' on table '_btblJCMaster'
		/// </summary>
		public int iWIPVarianceAccountLink
		{
			get
			{
				return (int) fields[IWIPVARIANCEACCOUNTLINK]; 
			}
			set
			{
				fields[IWIPVARIANCEACCOUNTLINK] = value; 
			}
		}

		/// <summary>
		/// Property 'fWIPVarianceValue' on table '_btblJCMaster'
		/// </summary>
		public double fWIPVarianceValue
		{
			get
			{
				return (double) fields[FWIPVARIANCEVALUE]; 
			}
			set
			{
				fields[FWIPVARIANCEVALUE] = value; 
			}
		}

		public override object Clone()
		{
			DBJCMaster theClone = this.MemberwiseClone() as DBJCMaster;
			theClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			theClone.mapFieldManager();
			return theClone;
		}
	}

}//namespace
