namespace SyreTra.Internal.Database {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	   using System.ComponentModel;
	using System.Diagnostics;
	using SyreTra;
	
	
	internal class DBPostGL : RecordWrapperBase, ICacheable 
	{
	
		public const string TABLENAME = "PostGL";
		public const string AUTOIDX = "AutoIdx";
		public const string TXDATE = "TxDate";
		public const string ID = "Id";
		public const string ACCOUNTLINK = "AccountLink";
		public const string TRCODEID = "TrCodeID";
		public const string DEBIT = "Debit";
		public const string CREDIT = "Credit";
		public const string ICURRENCYID = "iCurrencyID";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FFOREIGNDEBIT = "fForeignDebit";
		public const string FFOREIGNCREDIT = "fForeignCredit";
		public const string DESCRIPTION = "Description";
		public const string TAXTYPEID = "TaxTypeID";
		public const string REFERENCE = "Reference";
		public const string ORDER_NO = "Order_No";
		public const string EXTORDERNUM = "ExtOrderNum";
		public const string CAUDITNUMBER = "cAuditNumber";
		public const string TAX_AMOUNT = "Tax_Amount";
		public const string FFOREIGNTAX = "fForeignTax";
		public const string PROJECT = "Project";
		public const string PERIOD = "Period";
		public const string DRCRACCOUNT = "DrCrAccount";
		public const string JOBCODELINK = "JobCodeLink";
		public const string CRCCHECK = "CRCCheck";
		public const string DTSTAMP = "DTStamp";
		public const string USERNAME = "UserName";
		public const string ITAXPERIODID = "iTaxPeriodID";
		public const string CPAYEENAME = "cPayeeName";
		public const string BPRINTCHEQUE = "bPrintCheque";
		public const string CREFERENCE2 = "cReference2";
		public const string REPID = "RepID";
		public const string FJCREPCOST = "fJCRepCost";
		public const string IMFPID = "iMFPID";
		public const string BISJCDOCLINE = "bIsJCDocLine";
		public const string BISSTGLDOCLINE = "bIsSTGLDocLine";
		public const string IINVLINEID = "iInvLineID";
		public const string ITXBRANCHID = "iTxBranchID";
		public const string CBANKREF = "cBankRef";
		public const string BPBTPAID = "bPBTPaid";
		public const string IGLTAXACCOUNTID = "iGLTaxAccountID";
		public const string BRECONCILED = "bReconciled";
		public const string XATTRIBUTE = "xAttribute";
		public const string POSTGL_IBRANCHID = "PostGL_iBranchID";
		public const string POSTGL_DCREATEDDATE = "PostGL_dCreatedDate";
		public const string POSTGL_DMODIFIEDDATE = "PostGL_dModifiedDate";
		public const string POSTGL_ICREATEDBRANCHID = "PostGL_iCreatedBranchID";
		public const string POSTGL_IMODIFIEDBRANCHID = "PostGL_iModifiedBranchID";
		public const string POSTGL_ICREATEDAGENTID = "PostGL_iCreatedAgentID";
		public const string POSTGL_IMODIFIEDAGENTID = "PostGL_iModifiedAgentID";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		public const string IIMPORTDECLARATIONID = "iImportDeclarationID";
		public const string CHASH = "cHash";
		public const string IKEYVERSION = "iKeyVersion";
		
		// Construction
		public DBPostGL() 
		{
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Creating PostGL");
			
			// Instantiate fields reserving the appropriate database datatype
			
			// Fields
			fieldManager.Declare(AUTOIDX, (Int64) 0);
			fieldManager.Declare(TXDATE, Defaults.NullDate);
			fieldManager.Declare(ID, String.Empty);
			fieldManager.Declare(ACCOUNTLINK, (Int32) 0);
			fieldManager.Declare(TRCODEID, (Int32) 0);
			fieldManager.Declare(DEBIT, (Double) 0);
			fieldManager.Declare(CREDIT, (Double) 0);
			fieldManager.Declare(ICURRENCYID, (Int32) 0);
			fieldManager.Declare(FEXCHANGERATE, (Double) 0);
			fieldManager.Declare(FFOREIGNDEBIT, (Double) 0);
			fieldManager.Declare(FFOREIGNCREDIT, (Double) 0);
			fieldManager.Declare(DESCRIPTION, String.Empty);
			fieldManager.Declare(TAXTYPEID, (Int32) 0);
			fieldManager.Declare(REFERENCE, String.Empty);
			fieldManager.Declare(ORDER_NO, String.Empty);
			fieldManager.Declare(EXTORDERNUM, String.Empty);
			fieldManager.Declare(CAUDITNUMBER, String.Empty);
			fieldManager.Declare(TAX_AMOUNT, (Double) 0);
			fieldManager.Declare(FFOREIGNTAX, (Double) 0);
			fieldManager.Declare(PROJECT, (Int32) 0);
			fieldManager.Declare(PERIOD, (Int32) 0);
			fieldManager.Declare(DRCRACCOUNT, (Int32) 0);
			fieldManager.Declare(JOBCODELINK, (Int32) 0);
			fieldManager.Declare(CRCCHECK, (Double) 0);
			fieldManager.Declare(DTSTAMP, Defaults.NullDate);
			fieldManager.Declare(USERNAME, String.Empty);
			fieldManager.Declare(ITAXPERIODID, (Int32) 0);
			fieldManager.Declare(CPAYEENAME, String.Empty);
			fieldManager.Declare(BPRINTCHEQUE, (Boolean) false);
			fieldManager.Declare(CREFERENCE2, String.Empty);
			fieldManager.Declare(REPID, (Int32) 0);
			fieldManager.Declare(FJCREPCOST, (Double) 0);
			fieldManager.Declare(IMFPID, (Int32) 0);
			fieldManager.Declare(BISJCDOCLINE, (Boolean) false);
			fieldManager.Declare(BISSTGLDOCLINE, (Boolean) false);
			fieldManager.Declare(IINVLINEID, (Int64) 0);
			fieldManager.Declare(ITXBRANCHID, (Int32) 0);
			fieldManager.Declare(CBANKREF, String.Empty);
			fieldManager.Declare(BPBTPAID, (Boolean) false);
			fieldManager.Declare(IGLTAXACCOUNTID, (Int32) 0);
			fieldManager.Declare(BRECONCILED, (Boolean) false);
			fieldManager.Declare(XATTRIBUTE, (object) null);
			fieldManager.Declare(POSTGL_IBRANCHID, (Int32) 0);
			fieldManager.Declare(POSTGL_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(POSTGL_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(POSTGL_ICREATEDBRANCHID, (Int32) 0);
			fieldManager.Declare(POSTGL_IMODIFIEDBRANCHID, (Int32) 0);
			fieldManager.Declare(POSTGL_ICREATEDAGENTID, (Int32) 0);
			fieldManager.Declare(POSTGL_IMODIFIEDAGENTID, (Int32) 0);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, (Int32) 0);
			fieldManager.Declare(IIMPORTDECLARATIONID, (Int32) 0);
			fieldManager.Declare(CHASH, String.Empty);
			fieldManager.Declare(IKEYVERSION, (Int32) 0);

		
			// Explicitly specify primary key (this has to be done for each table)
			fieldManager.Declare(AUTOIDX, (Int64) 0, true);
	
			// Table name
			this.tableName = TABLENAME;
	
			// Branch ID
	        this.branchIDFieldName = POSTGL_IBRANCHID;
		}
        
		public static DBPostGL GetRecord(long autoIdx) {

			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Creating PostGL from PK");
			
			if (autoIdx == 0)
				throw new EvolutionDatabaseException("Cannot instantiate PostGL with autoIdx == 0");

			DBPostGL c = new DBPostGL();
			c.Get(autoIdx);
			return c;
		}

		public override void Get(long autoIdx) {
            string criteria = null;
            criteria = String.Format(
				@"
				AutoIdx = {0} 
			", 				autoIdx);
			this.Get(criteria);
		}

		public override void Get(string criteria) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Getting PostGL");
			
			SqlConnection conn = RecordWrapperBase.dbConn;

			// SQL command select top 1 * from [PostGL] where criteria
			SqlCommand cmd = new SqlCommand("select top 1 * from [PostGL] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// criteria
			if ((criteria == null) || (criteria.Length == 0))
				throw new EvolutionException("Cannot retrieve PostGL record without criteria");
			cmd.CommandText += criteria;
			
			// Retrieve record from database
			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record (PostGL) cannot be retrieved: database connection has not been initialised.");
			else if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
				
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
				
			SqlDataReader reader = 
				cmd.ExecuteReader(CommandBehavior.SingleRow);
				
			if (!reader.HasRows) {					
				reader.Close();
				throw new EvolutionDatabaseException(
					"PostGL record with '{0}' was not found.",
					criteria.Trim());
			}
			try {
				reader.Read();
				readFields(reader);
			} finally {
				reader.Close();
			}
			return;
		}

		/// <summary>
		/// Return the ID value for a record based on (optional) filters and ordering
		/// If more than one record satisfies the criteria only the first record
		/// is used.
		/// </summary>
		/// <param name="criteria">The criteria to filter records by</param>
		/// <returns>The value of the Autonumber field for the selected record or -1 if 
		///		there are no records that meet the criteria</returns>
		[DebuggerStepThrough]
		public static long GetID(string criteria) 
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Return the ID value for a record based on (optional) filters and ordering
		/// If more than one record satisfies the criteria only the first record
		/// is used.
		/// </summary>
		/// <param name="joins">The joins (as a comma seperated list) to include</param>
		/// <param name="filters">The criteria to filter records by</param>
		/// <param name="order">The sort order from which to select the first record</param>
		/// <returns>The value of the Autonumber field for the selected record or -1 if 
		///		there are no records that meet the criteria</returns>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order) {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Getting ID from PostGL");
			
			SqlConnection conn = RecordWrapperBase.dbConn;

			// SQL command select top 1 AutoIdx from [tablename] join... where criteria order by sortorder
			SqlCommand cmd = new SqlCommand("select top 1 " + DBPostGL.AUTOIDX + " from [" + DBPostGL.TABLENAME + "] core " +
				joins + 
				((filters.Length > 0) ? (" where " + filters) : string.Empty) +
				((order.Length > 0) ? (" order by " + order) : string.Empty)
				, conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Retrieve record from database
			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection has not been initialised.");			

			object val = null;
			
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
				
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
				
			val = cmd.ExecuteScalar();

			if (val == null)
				return -1;
			else 
				return Convert.ToInt64(val);
		}

		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters) 
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order) 
		{
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Listing PostGL");
			
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("select * from [" + DBPostGL.TABLENAME + "] core " +
				joins + 
				((filters.Length > 0) ? (" where " + filters) : string.Empty) +
				((order.Length > 0) ? (" order by " + order) : string.Empty)
				, conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter ad = new SqlDataAdapter();
			System.Data.DataTable dt = new System.Data.DataTable();
						
			ad.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
				
			ad.Fill(dt);			

			return dt;
		}
	    
		[DebuggerStepThrough]
		public void Update() {
			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Updating PostGL");
			
			// SQL command update [PostGL] set field = @Param [where AutoIdx = @AutoIdx]
			if (modifiedFields.Count == 0)
				return;
				
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);			
			
			StringBuilder sql = new StringBuilder();			
			
			sql.Append("update [PostGL] set\n");
			
			bool first = true;
			foreach(string name in modifiedFields.FieldNames) {				
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
					
				sql.Append(name + " = @" + name + "\n");     		
				
				first = false;
			}
			
			sql.Append("where ");
			sql.Append("AutoIdx = @AutoIdx\n");
			
			// Assign command text to command
			cmd.CommandText = sql.ToString();
			
			// Levae parameters to underlying ADO (this sorts out datatype issues especially with DateTime)
			foreach(string name in modifiedFields.FieldNames) {				
				if ((fields[name] is DateTime)&&(((DateTime)fields[name]) == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + name, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}
			cmd.Parameters.AddWithValue("@AutoIdx", fields[AUTOIDX]);
				
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
				
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
			// Update database
			if (conn == null)				
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			else if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if(cmd.ExecuteNonQuery() == 0) {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
		
		/// <summary>
		/// <para>Unique ID</para>
		/// <para>Code: AutoIdx</para>
		/// <para>Description: Unique ID</para>
		/// </summary>
		public Int64 AutoIdx {
			get {
                return Convert.ToInt64(readOnlyFields[AUTOIDX]);
			}
            set{
                readOnlyFields[AUTOIDX] = value;
            }
		}

		/// <summary>
		/// <para>Date of transaction</para>
		/// <para>Code: TxDate</para>
		/// <para>Description: Date of transaction</para>
		/// </summary>
		public System.DateTime TxDate {
			get {

                if (fields[TXDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
				    return (System.DateTime) fields[TXDATE];
			}
			set
			{				
				fields[TXDATE]=value;
			}
		}

		/// <summary>
		/// <para>Credit Control User ID</para>
		/// <para>Code: Id</para>
		/// <para>Description: Credit Control User ID</para>
		/// </summary>
		public string Id {
			get {
				return (string) fields[ID];
			}
			set
			{				
				if (value == null) {
					fields[ID]=String.Empty;
                    return;
				}
				else if (value.Length > 5)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Id' in table 'PostGL' accepts a maximum character length of 5.");
				
				fields[ID]=value;
			}
		}

		/// <summary>
		/// <para>Main account link</para>
		/// <para>Code: AccountLink</para>
		/// <para>Description: Main account link</para>
		/// </summary>
		public Int32 AccountLink {
			get {
				return (Int32) fields[ACCOUNTLINK];
			}
			set
			{				
				fields[ACCOUNTLINK]=value;
			}
		}

		/// <summary>
		/// <para>Transaction Code ID</para>
		/// <para>Code: TrCodeID</para>
		/// <para>Description: Transaction Code ID</para>
		/// </summary>
		public Int32 TrCodeID {
			get {
				return (Int32) fields[TRCODEID];
			}
			set
			{				
				fields[TRCODEID]=value;
			}
		}

		/// <summary>
		/// <para>Debit amount (local currency)</para>
		/// <para>Code: Debit</para>
		/// <para>Description: Debit amount (local currency)</para>
		/// </summary>
		public Double Debit {
			get {
				return (Double) fields[DEBIT];
			}
			set
			{				
				fields[DEBIT]=value;
			}
		}

		/// <summary>
		/// <para>Credit amount (local currency)</para>
		/// <para>Code: Credit</para>
		/// <para>Description: Credit amount (local currency)</para>
		/// </summary>
		public Double Credit {
			get {
				return (Double) fields[CREDIT];
			}
			set
			{				
				fields[CREDIT]=value;
			}
		}

		/// <summary>
		/// <para>Currency ID</para>
		/// <para>Code: iCurrencyID</para>
		/// <para>Description: Currency ID</para>
		/// </summary>
		public Int32 iCurrencyID {
			get {
				return (Int32) fields[ICURRENCYID];
			}
			set
			{				
				fields[ICURRENCYID]=value;
			}
		}

		/// <summary>
		/// <para>Exchange rate</para>
		/// <para>Code: fExchangeRate</para>
		/// <para>Description: Exchange rate</para>
		/// </summary>
		public Double fExchangeRate {
			get {
				return (Double) fields[FEXCHANGERATE];
			}
			set
			{				
				fields[FEXCHANGERATE]=value;
			}
		}

		/// <summary>
		/// <para>Debit amount (foreign currency)</para>
		/// <para>Code: fForeignDebit</para>
		/// <para>Description: Debit amount (foreign currency)</para>
		/// </summary>
		public Double fForeignDebit {
			get {
				return (Double) fields[FFOREIGNDEBIT];
			}
			set
			{				
				fields[FFOREIGNDEBIT]=value;
			}
		}

		/// <summary>
		/// <para>Credit amount (foreign currency)</para>
		/// <para>Code: fForeignCredit</para>
		/// <para>Description: Credit amount (foreign currency)</para>
		/// </summary>
		public Double fForeignCredit {
			get {
				return (Double) fields[FFOREIGNCREDIT];
			}
			set
			{				
				fields[FFOREIGNCREDIT]=value;
			}
		}

		/// <summary>
		/// <para>Description of transaction</para>
		/// <para>Code: Description</para>
		/// <para>Description: Description of transaction</para>
		/// </summary>
		public string Description {
			get {
				return (string) fields[DESCRIPTION];
			}
			set
			{				
				if (value == null) {
					fields[DESCRIPTION]=String.Empty;
                    return;
				}
				else if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'PostGL' accepts a maximum character length of 100.");
				
				fields[DESCRIPTION]=value;
			}
		}

		/// <summary>
		/// <para>VAT/Sales Tax Code</para>
		/// <para>Code: TaxTypeID</para>
		/// <para>Description: VAT/Sales Tax Code</para>
		/// </summary>
		public Int32 TaxTypeID {
			get {
				return (Int32) fields[TAXTYPEID];
			}
			set
			{				
				fields[TAXTYPEID]=value;
			}
		}

		/// <summary>
		/// <para>Information about the transaction</para>
		/// <para>Code: Reference</para>
		/// <para>Description: Information about the transaction</para>
		/// </summary>
		public string Reference {
			get {
				return (string) fields[REFERENCE];
			}
			set
			{				
				if (value == null) {
					fields[REFERENCE]=String.Empty;
                    return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Reference' in table 'PostGL' accepts a maximum character length of 50.");
				
				fields[REFERENCE]=value;
			}
		}

		/// <summary>
		/// <para>Order no</para>
		/// <para>Code: Order_No</para>
		/// <para>Description: Order no</para>
		/// </summary>
		public string Order_No {
			get {
				return (string) fields[ORDER_NO];
			}
			set
			{				
				if (value == null) {
					fields[ORDER_NO]=String.Empty;
                    return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Order_No' in table 'PostGL' accepts a maximum character length of 50.");
				
				fields[ORDER_NO]=value;
			}
		}

		/// <summary>
		/// <para>External Order number</para>
		/// <para>Code: ExtOrderNum</para>
		/// <para>Description: External Order number</para>
		/// </summary>
		public string ExtOrderNum {
			get {
				return (string) fields[EXTORDERNUM];
			}
			set
			{				
				if (value == null) {
					fields[EXTORDERNUM]=String.Empty;
                    return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ExtOrderNum' in table 'PostGL' accepts a maximum character length of 50.");
				
				fields[EXTORDERNUM]=value;
			}
		}

		/// <summary>
		/// <para>Audit Number</para>
		/// <para>Code: cAuditNumber</para>
		/// <para>Description: Audit Number</para>
		/// </summary>
		public string cAuditNumber {
			get {
				return (string) fields[CAUDITNUMBER];
			}
			set
			{				
				if (value == null) {
					fields[CAUDITNUMBER]=String.Empty;
                    return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumber' in table 'PostGL' accepts a maximum character length of 50.");
				
				fields[CAUDITNUMBER]=value;
			}
		}

		/// <summary>
		/// <para>Tax amount (left off if calculated)</para>
		/// <para>Code: Tax_Amount</para>
		/// <para>Description: Tax amount (left off if calculated)</para>
		/// </summary>
		public Double Tax_Amount {
			get {
				return (Double) fields[TAX_AMOUNT];
			}
			set
			{				
				fields[TAX_AMOUNT]=value;
			}
		}

		/// <summary>
		/// <para>Foreign tax amount</para>
		/// <para>Code: fForeignTax</para>
		/// <para>Description: Foreign tax amount</para>
		/// </summary>
		public Double fForeignTax {
			get {
				return (Double) fields[FFOREIGNTAX];
			}
			set
			{				
				fields[FFOREIGNTAX]=value;
			}
		}

		/// <summary>
		/// <para>Associated project</para>
		/// <para>Code: Project</para>
		/// <para>Description: Associated project</para>
		/// </summary>
		public Int32 Project {
			get {
				return (Int32) fields[PROJECT];
			}
			set
			{				
				fields[PROJECT]=value;
			}
		}

		/// <summary>
		/// <para>Period of transaction</para>
		/// <para>Code: Period</para>
		/// <para>Description: Period of transaction</para>
		/// </summary>
		public Int32 Period {
			get {
				return (Int32) fields[PERIOD];
			}
			set
			{				
				fields[PERIOD]=value;
			}
		}

		/// <summary>
		/// <para>Data indicating whether the account was a debit account or a credit account before it joined the trial balance</para>
		/// <para>Code: DrCrAccount</para>
		/// <para>Description: Data indicating whether the account was a debit account or a credit account before it joined the trial balance</para>
		/// </summary>
		public Int32 DrCrAccount {
			get {
				return (Int32) fields[DRCRACCOUNT];
			}
			set
			{				
				fields[DRCRACCOUNT]=value;
			}
		}

		/// <summary>
		/// <para>Associated job code</para>
		/// <para>Code: JobCodeLink</para>
		/// <para>Description: Associated job code</para>
		/// </summary>
		public Int32 JobCodeLink {
			get {
				return (Int32) fields[JOBCODELINK];
			}
			set
			{				
				fields[JOBCODELINK]=value;
			}
		}

		/// <summary>
		/// <para>Check field</para>
		/// <para>Code: CRCCheck</para>
		/// <para>Description: Check field</para>
		/// </summary>
		public Double CRCCheck {
			get {
				return (Double) fields[CRCCHECK];
			}
			set
			{				
				fields[CRCCHECK]=value;
			}
		}

		/// <summary>
		/// <para>Time stamp from server</para>
		/// <para>Code: DTStamp</para>
		/// <para>Description: Time stamp from server</para>
		/// </summary>
		public System.DateTime DTStamp {
			get {

                if (fields[DTSTAMP] == DBNull.Value)
                    return Defaults.NullDate;
                else
				    return (System.DateTime) fields[DTSTAMP];
			}
			set
			{				
				fields[DTSTAMP]=value;
			}
		}

		/// <summary>
		/// <para>Name of user</para>
		/// <para>Code: UserName</para>
		/// <para>Description: Name of user</para>
		/// </summary>
		public string UserName {
			get {
				return (string) fields[USERNAME];
			}
			set
			{				
				if (value == null) {
					fields[USERNAME]=String.Empty;
                    return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'UserName' in table 'PostGL' accepts a maximum character length of 50.");
				
				fields[USERNAME]=value;
			}
		}

		/// <summary>
		/// <para>Link to TaxPeriod table</para>
		/// <para>Code: iTaxPeriodID</para>
		/// <para>Description: Link to TaxPeriod table</para>
		/// </summary>
		public Int32 iTaxPeriodID {
			get {
				return (Int32) fields[ITAXPERIODID];
			}
			set
			{				
				fields[ITAXPERIODID]=value;
			}
		}

		/// <summary>
		/// <para>Name of payee</para>
		/// <para>Code: cPayeeName</para>
		/// <para>Description: Name of payee</para>
		/// </summary>
		public string cPayeeName {
			get {
				return (string) fields[CPAYEENAME];
			}
			set
			{				
				if (value == null) {
					fields[CPAYEENAME]=String.Empty;
                    return;
				}
				else if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPayeeName' in table 'PostGL' accepts a maximum character length of 100.");
				
				fields[CPAYEENAME]=value;
			}
		}

		/// <summary>
		/// <para>Indicates if a cheque should be printed</para>
		/// <para>Code: bPrintCheque</para>
		/// <para>Description: Indicates if a cheque should be printed</para>
		/// </summary>
		public Boolean bPrintCheque {
			get {
				return (bool) fields[BPRINTCHEQUE];
			}
			set
			{				
				fields[BPRINTCHEQUE]=value;
			}
		}

		/// <summary>
		/// <para>Alternate Reference for the transaction</para>
		/// <para>Code: cReference2</para>
		/// <para>Description: Alternate Reference for the transaction</para>
		/// </summary>
		public string cReference2 {
			get {
				return (string) fields[CREFERENCE2];
			}
			set
			{				
				if (value == null) {
					fields[CREFERENCE2]=String.Empty;
                    return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference2' in table 'PostGL' accepts a maximum character length of 50.");
				
				fields[CREFERENCE2]=value;
			}
		}

		/// <summary>
		/// <para>Sales Rep</para>
		/// <para>Code: RepID</para>
		/// <para>Description: Sales Rep</para>
		/// </summary>
		public Int32 RepID {
			get {
				return (Int32) fields[REPID];
			}
			set
			{				
				fields[REPID]=value;
			}
		}

		/// <summary>
		/// <para>Sales Rep</para>
		/// <para>Code: fJCRepCost</para>
		/// <para>Description: Sales Rep</para>
		/// </summary>
		public Double fJCRepCost {
			get {
				return (Double) fields[FJCREPCOST];
			}
			set
			{				
				fields[FJCREPCOST]=value;
			}
		}

		/// <summary>
		/// <para>Multi-Finc Project ID</para>
		/// <para>Code: iMFPID</para>
		/// <para>Description: Multi-Finc Project ID</para>
		/// </summary>
		public Int32 iMFPID {
			get {
				return (Int32) fields[IMFPID];
			}
			set
			{				
				fields[IMFPID]=value;
			}
		}

		/// <summary>
		/// <para>Allocation to a Job</para>
		/// <para>Code: bIsJCDocLine</para>
		/// <para>Description: Allocation to a Job</para>
		/// </summary>
		public Boolean bIsJCDocLine {
			get {
				return (bool) fields[BISJCDOCLINE];
			}
			set
			{				
				fields[BISJCDOCLINE]=value;
			}
		}

		/// <summary>
		/// <para>Allocation in Trail Balance</para>
		/// <para>Code: bIsSTGLDocLine</para>
		/// <para>Description: Allocation in Trail Balance</para>
		/// </summary>
		public Boolean bIsSTGLDocLine {
			get {
				return (bool) fields[BISSTGLDOCLINE];
			}
			set
			{				
				fields[BISSTGLDOCLINE]=value;
			}
		}

		/// <summary>
		/// <para>Inventory Link</para>
		/// <para>Code: iInvLineID</para>
		/// <para>Description: Inventory Link</para>
		/// </summary>
		public Int64 iInvLineID {
			get {
				return Convert.ToInt64(fields[IINVLINEID]);
			}
			set
			{				
				fields[IINVLINEID]=value;
			}
		}

		/// <summary>
		/// <para>Allocate to branch specified in PostGL and then sync with remote databases</para>
		/// <para>Code: iTxBranchID</para>
		/// <para>Description: Allocate to branch specified in PostGL and then sync with remote databases</para>
		/// </summary>
		public Int32 iTxBranchID {
			get {
				return (Int32) fields[ITXBRANCHID];
			}
			set
			{				
				fields[ITXBRANCHID]=value;
			}
		}

		/// <summary>
		/// <para>Bank reference</para>
		/// <para>Code: cBankRef</para>
		/// <para>Description: Bank reference</para>
		/// </summary>
		public string cBankRef {
			get {
				return (string) fields[CBANKREF];
			}
			set
			{				
				if (value == null) {
					fields[CBANKREF]=String.Empty;
                    return;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankRef' in table 'PostGL' accepts a maximum character length of 20.");
				
				fields[CBANKREF]=value;
			}
		}

		/// <summary>
		/// <para>Set to true if the transaction has been paid in an interim period</para>
		/// <para>Code: bPBTPaid</para>
		/// <para>Description: Set to true if the transaction has been paid in an interim period</para>
		/// </summary>
		public Boolean bPBTPaid {
			get {
				return (bool) fields[BPBTPAID];
			}
			set
			{				
				fields[BPBTPAID]=value;
			}
		}

		/// <summary>
		/// <para>G/L account for tax due if the tax type is linked to a G/L account</para>
		/// <para>Code: iGLTaxAccountID</para>
		/// <para>Description: G/L account for tax due if the tax type is linked to a G/L account</para>
		/// </summary>
		public Int32 iGLTaxAccountID {
			get {
				return (Int32) fields[IGLTAXACCOUNTID];
			}
			set
			{				
				fields[IGLTAXACCOUNTID]=value;
			}
		}

		/// <summary>
		/// <para>Set to true if the transaction has been reconciled</para>
		/// <para>Code: bReconciled</para>
		/// <para>Description: Set to true if the transaction has been reconciled</para>
		/// </summary>
		public Boolean bReconciled {
			get {
				return (bool) fields[BRECONCILED];
			}
			set
			{				
				fields[BRECONCILED]=value;
			}
		}

		/// <summary>
		/// <para>E-invoice Electronic Document Fields(XML)</para>
		/// <para>Code: xAttribute</para>
		/// <para>Description: E-invoice Electronic Document Fields(XML)</para>
		/// </summary>
		public object xAttribute {
			get {
				return fields[XATTRIBUTE];
			}
			set
			{				
				fields[XATTRIBUTE]=value;
			}
		}

		/// <summary>
		/// <para>Branch number</para>
		/// <para>Code: PostGL_iBranchID</para>
		/// <para>Description: Branch number</para>
		/// </summary>
		public Int32 PostGL_iBranchID {
			get {
				return (Int32) fields[POSTGL_IBRANCHID];
			}
			set
			{				
				fields[POSTGL_IBRANCHID]=value;
			}
		}

		/// <summary>
		/// <para>Date record was created</para>
		/// <para>Code: PostGL_dCreatedDate</para>
		/// <para>Description: Date record was created</para>
		/// </summary>
		public System.DateTime PostGL_dCreatedDate {
			get {

                if (fields[POSTGL_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
				    return (System.DateTime) fields[POSTGL_DCREATEDDATE];
			}
		}

		/// <summary>
		/// <para>Date record was last modified</para>
		/// <para>Code: PostGL_dModifiedDate</para>
		/// <para>Description: Date record was last modified</para>
		/// </summary>
		public System.DateTime PostGL_dModifiedDate {
			get {

                if (fields[POSTGL_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
				    return (System.DateTime) fields[POSTGL_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// <para>Branch where record was created</para>
		/// <para>Code: PostGL_iCreatedBranchID</para>
		/// <para>Description: Branch where record was created</para>
		/// </summary>
		public Int32 PostGL_iCreatedBranchID {
			get {
				return (Int32) fields[POSTGL_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// <para>Branch where record was last modified</para>
		/// <para>Code: PostGL_iModifiedBranchID</para>
		/// <para>Description: Branch where record was last modified</para>
		/// </summary>
		public Int32 PostGL_iModifiedBranchID {
			get {
				return (Int32) fields[POSTGL_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// <para>User ID of agent who created record</para>
		/// <para>Code: PostGL_iCreatedAgentID</para>
		/// <para>Description: User ID of agent who created record</para>
		/// </summary>
		public Int32 PostGL_iCreatedAgentID {
			get {
				return (Int32) fields[POSTGL_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// <para>User ID of agent who last modified record</para>
		/// <para>Code: PostGL_iModifiedAgentID</para>
		/// <para>Description: User ID of agent who last modified record</para>
		/// </summary>
		public Int32 PostGL_iModifiedAgentID {
			get {
				return (Int32) fields[POSTGL_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// <para>Major Industry Code</para>
		/// <para>Code: iMajorIndustryCodeID</para>
		/// <para>Description: Major Industry Code</para>
		/// </summary>
		public Int32 iMajorIndustryCodeID {
			get {
				return (Int32) fields[IMAJORINDUSTRYCODEID];
			}
			set
			{				
				fields[IMAJORINDUSTRYCODEID]=value;
			}
		}

		/// <summary>
		/// <para>Import declaration reference number</para>
		/// <para>Code: iImportDeclarationID</para>
		/// <para>Description: Import declaration reference number</para>
		/// </summary>
		public Int32 iImportDeclarationID {
			get {
				return (Int32) fields[IIMPORTDECLARATIONID];
			}
			set
			{				
				fields[IIMPORTDECLARATIONID]=value;
			}
		}

		/// <summary>
		/// <para>Security hash value</para>
		/// <para>Code: cHash</para>
		/// <para>Description: Security hash value</para>
		/// </summary>
		public string cHash {
			get {
				return (string) fields[CHASH];
			}
			set
			{				
				if (value == null) {
					fields[CHASH]=String.Empty;
                    return;
				}
				else if (value.Length > 200)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cHash' in table 'PostGL' accepts a maximum character length of 200.");
				
				fields[CHASH]=value;
			}
		}

		/// <summary>
		/// <para>Security key version number</para>
		/// <para>Code: iKeyVersion</para>
		/// <para>Description: Security key version number</para>
		/// </summary>
		public Int32 iKeyVersion {
			get {
				return (Int32) fields[IKEYVERSION];
			}
			set
			{				
				fields[IKEYVERSION]=value;
			}
		}

		
		public override object Clone()
		{
			DBPostGL c= this.MemberwiseClone() as DBPostGL;
			c.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			c.mapFieldManager();
			return c;		
		}
	}
}
