namespace SyreTra.Internal.Database
{
	using System;
	using System.Data.SqlClient;
	using System.Data;
	using SyreTra;
	
	/// <summary>
	///<para> Instances of the <see cref="DBPostAP"/> class are used to interact with PostAP records in 
	///the database. <c>PostAP</c> records can be queried and updated through 
	///instances of this class by setting field values and calling the methods of this class. 
	///This class holds all the fields related to <c>PostAP</c> records and provides convenient 
	///access to them. 
	///</para>
	/// </summary>
    internal class DBPostAP : RecordWrapperBase, ICacheable
	{	
		
	    #region Static Database Field Name Constants

		/// <summary>
		/// The name of the database table related to this class.
		/// </summary>
		public const string TABLENAME = "PostAP";
		/// <summary>
		/// The name of the AUTOIDX database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string AUTOIDX = "AutoIdx";
		/// <summary>
		/// The name of the TXDATE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string TXDATE = "TxDate";
		/// <summary>
		/// The name of the ID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ID = "Id";
		/// <summary>
		/// The name of the ACCOUNTLINK database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ACCOUNTLINK = "AccountLink";
		/// <summary>
		/// The name of the TRCODEID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string TRCODEID = "TrCodeID";
		/// <summary>
		/// The name of the DEBIT database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string DEBIT = "Debit";
		/// <summary>
		/// The name of the CREDIT database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CREDIT = "Credit";
		/// <summary>
		/// The name of the ICURRENCYID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ICURRENCYID = "iCurrencyID";
		/// <summary>
		/// The name of the FEXCHANGERATE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string FEXCHANGERATE = "fExchangeRate";
		/// <summary>
		/// The name of the FFOREIGNDEBIT database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string FFOREIGNDEBIT = "fForeignDebit";
		/// <summary>
		/// The name of the FFOREIGNCREDIT database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string FFOREIGNCREDIT = "fForeignCredit";
		/// <summary>
		/// The name of the DESCRIPTION database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string DESCRIPTION = "Description";
		/// <summary>
		/// The name of the TAXTYPEID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string TAXTYPEID = "TaxTypeID";
		/// <summary>
		/// The name of the REFERENCE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string REFERENCE = "Reference";
		/// <summary>
		/// The name of the ORDER_NO database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ORDER_NO = "Order_No";
		/// <summary>
		/// The name of the EXTORDERNUM database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string EXTORDERNUM = "ExtOrderNum";
		/// <summary>
		/// The name of the CAUDITNUMBER database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CAUDITNUMBER = "cAuditNumber";
		/// <summary>
		/// The name of the TAX_AMOUNT database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string TAX_AMOUNT = "Tax_Amount";
		/// <summary>
		/// The name of the FFOREIGNTAX database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string FFOREIGNTAX = "fForeignTax";
		/// <summary>
		/// The name of the PROJECT database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string PROJECT = "Project";
		/// <summary>
		/// The name of the OUTSTANDING database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string OUTSTANDING = "Outstanding";
		/// <summary>
		/// The name of the FFOREIGNOUTSTANDING database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string FFOREIGNOUTSTANDING = "fForeignOutstanding";
		/// <summary>
		/// The name of the CALLOCS database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CALLOCS = "cAllocs";
		/// <summary>
		/// The name of the INVNUMKEY database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string INVNUMKEY = "InvNumKey";
		/// <summary>
		/// The name of the CRCCHECK database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CRCCHECK = "CRCCheck";
		/// <summary>
		/// The name of the DTSTAMP database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string DTSTAMP = "DTStamp";
		/// <summary>
		/// The name of the USERNAME database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string USERNAME = "UserName";
		/// <summary>
		/// The name of the ITAXPERIODID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ITAXPERIODID = "iTaxPeriodID";
		/// <summary>
		/// The name of the CREFERENCE2 database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CREFERENCE2 = "cReference2";
		/// <summary>
		/// The name of the IAGE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string IAGE = "iAge";
		/// <summary>
		/// The name of the DDATEAGED database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string DDATEAGED = "dDateAged";
		/// <summary>
		/// The name of the IPOSTSETTLEMENTTERMSID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string IPOSTSETTLEMENTTERMSID = "iPostSettlementTermsID";
		/// <summary>
		/// The name of the ITXBRANCHID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ITXBRANCHID = "iTxBranchID";
		/// <summary>
		/// The name of the BPBTPAID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string BPBTPAID = "bPBTPaid";
		/// <summary>
		/// The name of the IGLTAXACCOUNTID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string IGLTAXACCOUNTID = "iGLTaxAccountID";
		/// <summary>
		/// The name of the BTXONHOLD database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string BTXONHOLD = "bTxOnHold";
		/// <summary>
		/// The name of the POSTAP_IBRANCHID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_IBRANCHID = "PostAP_iBranchID";
		/// <summary>
		/// The name of the POSTAP_DCREATEDDATE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_DCREATEDDATE = "PostAP_dCreatedDate";
		/// <summary>
		/// The name of the POSTAP_DMODIFIEDDATE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_DMODIFIEDDATE = "PostAP_dModifiedDate";
		/// <summary>
		/// The name of the POSTAP_ICREATEDBRANCHID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_ICREATEDBRANCHID = "PostAP_iCreatedBranchID";
		/// <summary>
		/// The name of the POSTAP_IMODIFIEDBRANCHID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_IMODIFIEDBRANCHID = "PostAP_iModifiedBranchID";
		/// <summary>
		/// The name of the POSTAP_ICREATEDAGENTID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_ICREATEDAGENTID = "PostAP_iCreatedAgentID";
		/// <summary>
		/// The name of the POSTAP_IMODIFIEDAGENTID database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string POSTAP_IMODIFIEDAGENTID = "PostAP_iModifiedAgentID";
		/// <summary>
		/// The name of the SAGEPAYEXTRA1 database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string SAGEPAYEXTRA1 = "SagePayExtra1";
		/// <summary>
		/// The name of the SAGEPAYEXTRA2 database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string SAGEPAYEXTRA2 = "SagePayExtra2";
		/// <summary>
		/// The name of the SAGEPAYEXTRA3 database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string SAGEPAYEXTRA3 = "SagePayExtra3";
		/// <summary>
		/// The name of the ITAXBADDEBTSTATE database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string ITAXBADDEBTSTATE = "iTaxBadDebtState";
		/// <summary>
		/// The name of the BREVERSECHARGEAPPLIED database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string BREVERSECHARGEAPPLIED = "bReverseChargeApplied";
		/// <summary>
		/// The name of the BREVERSECHARGECUSTOMS database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string BREVERSECHARGECUSTOMS = "bReverseChargeCustoms";
		/// <summary>
		/// The name of the CREVERSECHARGEAUDITNR database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CREVERSECHARGEAUDITNR = "cReverseChargeAuditNr";
		/// <summary>
		/// The name of the CHASH database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string CHASH = "cHash";
		/// <summary>
		/// The name of the IKEYVERSION database field. Provides convenient access for clients in case they 
		/// need to manually create database queries.
		/// </summary>
		public const string IKEYVERSION = "iKeyVersion";

		#endregion
		#region Database Fields collection

		
		/// <summary>
		/// Constructs the collection of fields and their types related to the current RecordWrapper
		/// </summary>
		public DBPostAP() : base()
		{	
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostAP");

			fieldManager.Declare(AUTOIDX, 0L);
			fieldManager.Declare(TXDATE, Defaults.NullDate);
			fieldManager.Declare(ID, string.Empty);
			fieldManager.Declare(ACCOUNTLINK, 0);
			fieldManager.Declare(TRCODEID, 0);
			fieldManager.Declare(DEBIT, 0.0);
			fieldManager.Declare(CREDIT, 0.0);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(FEXCHANGERATE, 0.0);
			fieldManager.Declare(FFOREIGNDEBIT, 0.0);
			fieldManager.Declare(FFOREIGNCREDIT, 0.0);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(TAXTYPEID, 0);
			fieldManager.Declare(REFERENCE, string.Empty);
			fieldManager.Declare(ORDER_NO, string.Empty);
			fieldManager.Declare(EXTORDERNUM, string.Empty);
			fieldManager.Declare(CAUDITNUMBER, string.Empty);
			fieldManager.Declare(TAX_AMOUNT, 0.0);
			fieldManager.Declare(FFOREIGNTAX, 0.0);
			fieldManager.Declare(PROJECT, 0);
			fieldManager.Declare(OUTSTANDING, 0.0);
			fieldManager.Declare(FFOREIGNOUTSTANDING, 0.0);
			fieldManager.Declare(CALLOCS, string.Empty);
			fieldManager.Declare(INVNUMKEY, 0L);
			fieldManager.Declare(CRCCHECK, 0.0);
			fieldManager.Declare(DTSTAMP, Defaults.NullDate);
			fieldManager.Declare(USERNAME, string.Empty);
			fieldManager.Declare(ITAXPERIODID, 0);
			fieldManager.Declare(CREFERENCE2, string.Empty);
			fieldManager.Declare(IAGE, 0);
			fieldManager.Declare(DDATEAGED, Defaults.NullDate);
			fieldManager.Declare(IPOSTSETTLEMENTTERMSID, 0);
			fieldManager.Declare(ITXBRANCHID, 0);
			fieldManager.Declare(BPBTPAID, false);
			fieldManager.Declare(IGLTAXACCOUNTID, 0);
			fieldManager.Declare(BTXONHOLD, false);
			fieldManager.Declare(POSTAP_IBRANCHID, 0);
			fieldManager.Declare(POSTAP_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(POSTAP_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(POSTAP_ICREATEDBRANCHID, 0);
			fieldManager.Declare(POSTAP_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(POSTAP_ICREATEDAGENTID, 0);
			fieldManager.Declare(POSTAP_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(SAGEPAYEXTRA1, string.Empty);
			fieldManager.Declare(SAGEPAYEXTRA2, string.Empty);
			fieldManager.Declare(SAGEPAYEXTRA3, string.Empty);
			fieldManager.Declare(ITAXBADDEBTSTATE, 0);
			fieldManager.Declare(BREVERSECHARGEAPPLIED, false);
			fieldManager.Declare(BREVERSECHARGECUSTOMS, false);
			fieldManager.Declare(CREVERSECHARGEAUDITNR, string.Empty);
			fieldManager.Declare(CHASH, string.Empty);
			fieldManager.Declare(IKEYVERSION, 0);


			fieldManager.Declare(AUTOIDX, 0L, true);


			this.tableName = DBPostAP.TABLENAME;
			
			this.branchIDFieldName = POSTAP_IBRANCHID;
			
		}
		
		
		#endregion
		#region Static Methods
		
		/// <summary>
		/// Returns a <see cref="DBPostAP"/> instance that is referring to the PostAP row 
		/// identified by the primary key given as an argument.
		/// </summary>
		/// <param name="autoIdx">The AUTOIDX key identifying the PostAP row that should be retrieved.</param>
		/// <returns>A <see cref="DBPostAP"/> instance that is referring to the PostAP row identified by the specified primary key.</returns>
		public static DBPostAP GetRecord(long autoIdx) {

            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostAP from PK");

            if (autoIdx == 0)  throw new EvolutionDatabaseException("Cannot instantiate PostAP with autoIdx == 0");
			
			DBPostAP newDBPostAP = new DBPostAP();
			newDBPostAP.Get(autoIdx);
			return newDBPostAP;
        }
		
		
		#endregion
		#region Class Properties/Methods

		/// <summary>
		/// calling this method sets this class' properties according to the PostAP row identified by 
		/// the primary key specified as an argument. If more than one PostAP rows are identified by the primary supplied key, only one of them will be retrieved.
		/// </summary>
		/// <param name="autoIdx">The AUTOIDX key identifying the PostAP row that should be retrieved.</param>
		public override void Get(long autoIdx)
		{
			string criteria = null;
            criteria = String.Format(@"
					AutoIdx = {0} 
			", autoIdx);
			this.Get(criteria);
				
			
		}
		
		
		/// <summary>
		/// calling this method sets this class' properties according to the first PostAP 
		/// row identified by the criteria given as an argument.
		/// </summary>
		/// <param name="criteria">The where clause to filter PostAP records.</param>
		public override void Get(String criteria) {

            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting PostAP");

			
			SqlConnection myConnection = RecordWrapperBase.dbConn;
			SqlCommand myCommand = new SqlCommand("select top 1 * from [PostAP] where ", myConnection);
			myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve PostAP record without criteria");
			myCommand.CommandText+= criteria;
			
			if (myConnection == null) 
				throw new EvolutionDatabaseException("Record (PostAP) cannot be retrieved: " 
					+ "database connection has not been initialised.");
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			
			if(SyreTra.DatabaseContext.DBTransaction != null)
				myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;
				
			SqlDataReader myReader = myCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			if (!myReader.HasRows)
			{
				myReader.Close();
				throw new EvolutionDatabaseException("PostAP record with '{0}' was not found.", criteria.Trim());
			}
			try
			{	
				myReader.Read();
				readFields(myReader);
			}
			finally
			{
				myReader.Close();
				
			}
			
		}

		/// <summary>
		/// Retrieves the id of a PostAP, optionally filtered on the criteria supplid in whereClause
		/// </summary>
		/// <param name="criteria">A sql where clause used to filter records</param>
		/// <returns>The ID of a PostAP row based on the criteria specified</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Retrieves the id of a PostAP, optionally filtered on the criteria supplid in whereClause
		/// </summary>
		/// <param name="joins">A sql join statement used to include other tables in the sql.</param>
		/// <param name="filters">A sql where clause used to filter records</param>
		/// <param name="order">A sql order by clause used to sort records</param>
		/// <returns>The ID of a PostAP row based on the criteria specified, or -1 if none was found</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order) {
		    System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from PostAP");
		    SqlConnection myConnection = RecordWrapperBase.dbConn;
			string criteria = "select top 1 AutoIdx from [PostAP] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand myCommand = new SqlCommand(criteria, myConnection);
			myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			if (myConnection == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: " 
					+ "database connection has not been initialised.");
			object returnVal = null;
			
			if(myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			
			if(SyreTra.DatabaseContext.DBTransaction != null)
				myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;
				
			returnVal = myCommand.ExecuteScalar();
			if (returnVal == null)
				return -1;
			
			return System.Convert.ToInt64(returnVal);

		}

        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters) {
            return List(joins, filters, String.Empty);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order) {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing PostAP");
            SqlConnection myConnection = RecordWrapperBase.dbConn;
            string criteria = "select * from [PostAP] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);
            SqlCommand myCommand = new SqlCommand(criteria, myConnection);
            myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            DataTable result = new DataTable();
            myAdapter.SelectCommand = myCommand;
            if (SyreTra.DatabaseContext.DBTransaction != null)
                myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;
            myAdapter.Fill(result);
            return result;
        }

		/// <summary>
		/// Updates the current instance of PostAP in the database. Note that 
		/// this method will only update fields that were changed since the 
		/// record was loaded from the database!
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()  {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating PostAP");

			if (this.modifiedFields.Count == 0) return;
			
			SqlConnection myConnection = SyreTra.DatabaseContext.DBConnection;
			SqlCommand myCommand = new SqlCommand("", myConnection);
			System.Text.StringBuilder fieldsClause = new System.Text.StringBuilder();
			fieldsClause.Append("update [PostAP] set\n");
			
			
			bool firstFld = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(firstFld)
					fieldsClause.Append("\t ");
				else
					fieldsClause.Append("\t,");
				fieldsClause.Append(fieldName + " = @" + fieldName +"\n");
				firstFld = false;
			}
				
			fieldsClause.Append("where ");
			fieldsClause.Append("AutoIdx = @AutoIdx\n");
			myCommand.CommandText = fieldsClause.ToString();
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					myCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					myCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

			myCommand.Parameters.AddWithValue("@AutoIdx", fields[AUTOIDX]);
			
			if(SyreTra.DatabaseContext.DBTransaction != null)
				myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;
			
			myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			if (myConnection == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: " 
					+ "database connection has not been initialised.");
			if ((myConnection.State == ConnectionState.Closed))
				myConnection.Open();
			
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(myCommand);
			else 
				if (myCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		
		
		#endregion
		#region Class Public Properties

	    /// <summary>
	    /// A System.Int64 property representing the database column that is mapped by the AUTOIDX property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: AutoIdx</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public long AutoIdx { 
			get{
				return System.Convert.ToInt64(readOnlyFields[AUTOIDX]);
				
			}
			
			set{
				readOnlyFields[AUTOIDX] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.DateTime property representing the database column that is mapped by the TXDATE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: TxDate</br>
	    /// <br>Type: DateTime</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 23</br>
	    /// <br>Scale: 3</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public DateTime TxDate { 
			get{
				if(fields[TXDATE] == System.DBNull.Value)
					return Defaults.NullDate;
			   				return (DateTime)fields[TXDATE];
				
			}
			
			set{
				fields[TXDATE] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the ID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Id</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 5 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string Id {
			get { 
                return (string)fields[ID];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 5)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'Id' in table 'PostAP' accepts a maximum character length of 5.");
                }
				
				fields[ID] = value;
			}
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the ACCOUNTLINK property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: AccountLink</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int AccountLink { 
			get{
				return (int)fields[ACCOUNTLINK];
				
			}
			
			set{
				fields[ACCOUNTLINK] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the TRCODEID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: TrCodeID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int TrCodeID { 
			get{
				return (int)fields[TRCODEID];
				
			}
			
			set{
				fields[TRCODEID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the DEBIT property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Debit</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double Debit { 
			get{
				return (double)fields[DEBIT];
				
			}
			
			set{
				fields[DEBIT] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the CREDIT property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Credit</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double Credit { 
			get{
				return (double)fields[CREDIT];
				
			}
			
			set{
				fields[CREDIT] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the ICURRENCYID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iCurrencyID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iCurrencyID { 
			get{
				return (int)fields[ICURRENCYID];
				
			}
			
			set{
				fields[ICURRENCYID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the FEXCHANGERATE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: fExchangeRate</br>
	    /// <br>Type: Double</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double fExchangeRate { 
			get{
				return (double)fields[FEXCHANGERATE];
				
			}
			
			set{
				fields[FEXCHANGERATE] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the FFOREIGNDEBIT property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: fForeignDebit</br>
	    /// <br>Type: Double</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double fForeignDebit { 
			get{
				return (double)fields[FFOREIGNDEBIT];
				
			}
			
			set{
				fields[FFOREIGNDEBIT] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the FFOREIGNCREDIT property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: fForeignCredit</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double fForeignCredit { 
			get{
				return (double)fields[FFOREIGNCREDIT];
				
			}
			
			set{
				fields[FFOREIGNCREDIT] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the DESCRIPTION property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Description</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 100 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string Description {
			get { 
                return (string)fields[DESCRIPTION];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 100)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'PostAP' accepts a maximum character length of 100.");
                }
				
				fields[DESCRIPTION] = value;
			}
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the TAXTYPEID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: TaxTypeID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int TaxTypeID { 
			get{
				return (int)fields[TAXTYPEID];
				
			}
			
			set{
				fields[TAXTYPEID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the REFERENCE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Reference</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string Reference {
			get { 
                return (string)fields[REFERENCE];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'Reference' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[REFERENCE] = value;
			}
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the ORDER_NO property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Order_No</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string Order_No {
			get { 
                return (string)fields[ORDER_NO];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'Order_No' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[ORDER_NO] = value;
			}
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the EXTORDERNUM property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: ExtOrderNum</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string ExtOrderNum {
			get { 
                return (string)fields[EXTORDERNUM];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'ExtOrderNum' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[EXTORDERNUM] = value;
			}
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the CAUDITNUMBER property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: cAuditNumber</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string cAuditNumber {
			get { 
                return (string)fields[CAUDITNUMBER];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumber' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[CAUDITNUMBER] = value;
			}
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the TAX_AMOUNT property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Tax_Amount</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double Tax_Amount { 
			get{
				return (double)fields[TAX_AMOUNT];
				
			}
			
			set{
				fields[TAX_AMOUNT] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the FFOREIGNTAX property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: fForeignTax</br>
	    /// <br>Type: Double</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double fForeignTax { 
			get{
				return (double)fields[FFOREIGNTAX];
				
			}
			
			set{
				fields[FFOREIGNTAX] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the PROJECT property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Project</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int Project { 
			get{
				return (int)fields[PROJECT];
				
			}
			
			set{
				fields[PROJECT] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the OUTSTANDING property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: Outstanding</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double Outstanding { 
			get{
				return (double)fields[OUTSTANDING];
				
			}
			
			set{
				fields[OUTSTANDING] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the FFOREIGNOUTSTANDING property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: fForeignOutstanding</br>
	    /// <br>Type: Double</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 19</br>
	    /// <br>Scale: 4</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double fForeignOutstanding { 
			get{
				return (double)fields[FFOREIGNOUTSTANDING];
				
			}
			
			set{
				fields[FFOREIGNOUTSTANDING] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the CALLOCS property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: cAllocs</br>
	    /// <br>Type: Memo</br>
	    /// <br>Size: 2147483647 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: True</br>
	    /// </remarks>


        public string cAllocs {
			get { 
                return (string)fields[CALLOCS];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > Int32.MaxValue)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAllocs' in table 'PostAP' accepts a maximum character length of 2147483647.");
                }
				
				fields[CALLOCS] = value;
			}
		}


	    /// <summary>
	    /// A System.Int64 property representing the database column that is mapped by the INVNUMKEY property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: InvNumKey</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public long InvNumKey { 
			get{
				return System.Convert.ToInt64(fields[INVNUMKEY]);
				
			}
			
			set{
				fields[INVNUMKEY] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Double property representing the database column that is mapped by the CRCCHECK property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: CRCCheck</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public double CRCCheck { 
			get{
				return (double)fields[CRCCHECK];
				
			}
			
			set{
				fields[CRCCHECK] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.DateTime property representing the database column that is mapped by the DTSTAMP property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: DTStamp</br>
	    /// <br>Type: DateTime</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 23</br>
	    /// <br>Scale: 3</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public DateTime DTStamp { 
			get{
				if(fields[DTSTAMP] == System.DBNull.Value)
					return Defaults.NullDate;
			   				return (DateTime)fields[DTSTAMP];
				
			}
			
			set{
				fields[DTSTAMP] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the USERNAME property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: UserName</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string UserName {
			get { 
                return (string)fields[USERNAME];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'UserName' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[USERNAME] = value;
			}
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the ITAXPERIODID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iTaxPeriodID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iTaxPeriodID { 
			get{
				return (int)fields[ITAXPERIODID];
				
			}
			
			set{
				fields[ITAXPERIODID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the CREFERENCE2 property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: cReference2</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string cReference2 {
			get { 
                return (string)fields[CREFERENCE2];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference2' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[CREFERENCE2] = value;
			}
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the IAGE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iAge</br>
	    /// <br>Type: Int32</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iAge { 
			get{
				return (int)fields[IAGE];
				
			}
			
			set{
				fields[IAGE] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.DateTime property representing the database column that is mapped by the DDATEAGED property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: dDateAged</br>
	    /// <br>Type: DateTime</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 23</br>
	    /// <br>Scale: 3</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public DateTime dDateAged { 
			get{
				if(fields[DDATEAGED] == System.DBNull.Value)
					return Defaults.NullDate;
			   				return (DateTime)fields[DDATEAGED];
				
			}
			
			set{
				fields[DDATEAGED] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the IPOSTSETTLEMENTTERMSID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iPostSettlementTermsID</br>
	    /// <br>Type: Int32</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iPostSettlementTermsID { 
			get{
				return (int)fields[IPOSTSETTLEMENTTERMSID];
				
			}
			
			set{
				fields[IPOSTSETTLEMENTTERMSID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the ITXBRANCHID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iTxBranchID</br>
	    /// <br>Type: Int32</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iTxBranchID { 
			get{
				return (int)fields[ITXBRANCHID];
				
			}
			
			set{
				fields[ITXBRANCHID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Boolean property representing the database column that is mapped by the BPBTPAID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: bPBTPaid</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 2 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public bool bPBTPaid { 
			get{
				return (bool)fields[BPBTPAID];
				
			}
			
			set{
				fields[BPBTPAID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the IGLTAXACCOUNTID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iGLTaxAccountID</br>
	    /// <br>Type: Int32</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iGLTaxAccountID { 
			get{
				return (int)fields[IGLTAXACCOUNTID];
				
			}
			
			set{
				fields[IGLTAXACCOUNTID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Boolean property representing the database column that is mapped by the BTXONHOLD property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: bTxOnHold</br>
	    /// <br>Type: Boolean</br>
	    /// <br>Size: 2 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public bool bTxOnHold { 
			get{
				return (bool)fields[BTXONHOLD];
				
			}
			
			set{
				fields[BTXONHOLD] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the POSTAP_IBRANCHID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_iBranchID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int PostAP_iBranchID { 
			get{
				return (int)fields[POSTAP_IBRANCHID];
				
			}
			
			set{
				fields[POSTAP_IBRANCHID] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.DateTime property representing the database column that is mapped by the POSTAP_DCREATEDDATE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_dCreatedDate</br>
	    /// <br>Type: DateTime</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 23</br>
	    /// <br>Scale: 3</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public DateTime PostAP_dCreatedDate { 
			get{
				if(fields[POSTAP_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
			   				return (DateTime)fields[POSTAP_DCREATEDDATE];
				
			}
			
		}


	    /// <summary>
	    /// A System.DateTime property representing the database column that is mapped by the POSTAP_DMODIFIEDDATE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_dModifiedDate</br>
	    /// <br>Type: DateTime</br>
	    /// <br>Size: 8 bytes</br>
	    /// <br>Precision: 23</br>
	    /// <br>Scale: 3</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public DateTime PostAP_dModifiedDate { 
			get{
				if(fields[POSTAP_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
			   				return (DateTime)fields[POSTAP_DMODIFIEDDATE];
				
			}
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the POSTAP_ICREATEDBRANCHID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_iCreatedBranchID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int PostAP_iCreatedBranchID { 
			get{
				return (int)fields[POSTAP_ICREATEDBRANCHID];
				
			}
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the POSTAP_IMODIFIEDBRANCHID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_iModifiedBranchID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int PostAP_iModifiedBranchID { 
			get{
				return (int)fields[POSTAP_IMODIFIEDBRANCHID];
				
			}
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the POSTAP_ICREATEDAGENTID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_iCreatedAgentID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int PostAP_iCreatedAgentID { 
			get{
				return (int)fields[POSTAP_ICREATEDAGENTID];
				
			}
			
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the POSTAP_IMODIFIEDAGENTID property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: PostAP_iModifiedAgentID</br>
	    /// <br>Type: unknown</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int PostAP_iModifiedAgentID { 
			get{
				return (int)fields[POSTAP_IMODIFIEDAGENTID];
				
			}
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the SAGEPAYEXTRA1 property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: SagePayExtra1</br>
	    /// <br>Type: Memo</br>
	    /// <br>Size: 2147483647 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: True</br>
	    /// </remarks>


        public string SagePayExtra1 {
			get { 
                return (string)fields[SAGEPAYEXTRA1];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > Int32.MaxValue)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra1' in table 'PostAP' accepts a maximum character length of 2147483647.");
                }
				
				fields[SAGEPAYEXTRA1] = value;
			}
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the SAGEPAYEXTRA2 property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: SagePayExtra2</br>
	    /// <br>Type: Memo</br>
	    /// <br>Size: 2147483647 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: True</br>
	    /// </remarks>


        public string SagePayExtra2 {
			get { 
                return (string)fields[SAGEPAYEXTRA2];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > Int32.MaxValue)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra2' in table 'PostAP' accepts a maximum character length of 2147483647.");
                }
				
				fields[SAGEPAYEXTRA2] = value;
			}
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the SAGEPAYEXTRA3 property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: SagePayExtra3</br>
	    /// <br>Type: Memo</br>
	    /// <br>Size: 2147483647 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: True</br>
	    /// </remarks>


        public string SagePayExtra3 {
			get { 
                return (string)fields[SAGEPAYEXTRA3];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > Int32.MaxValue)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra3' in table 'PostAP' accepts a maximum character length of 2147483647.");
                }
				
				fields[SAGEPAYEXTRA3] = value;
			}
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the ITAXBADDEBTSTATE property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iTaxBadDebtState</br>
	    /// <br>Type: Int32</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iTaxBadDebtState { 
			get{
				return (int)fields[ITAXBADDEBTSTATE];
				
			}
			
			set{
				fields[ITAXBADDEBTSTATE] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Boolean property representing the database column that is mapped by the BREVERSECHARGEAPPLIED property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: bReverseChargeApplied</br>
	    /// <br>Type: Boolean</br>
	    /// <br>Size: 2 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public bool bReverseChargeApplied { 
			get{
				return (bool)fields[BREVERSECHARGEAPPLIED];
				
			}
			
			set{
				fields[BREVERSECHARGEAPPLIED] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.Boolean property representing the database column that is mapped by the BREVERSECHARGECUSTOMS property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: bReverseChargeCustoms</br>
	    /// <br>Type: Boolean</br>
	    /// <br>Size: 2 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public bool bReverseChargeCustoms { 
			get{
				return (bool)fields[BREVERSECHARGECUSTOMS];
				
			}
			
			set{
				fields[BREVERSECHARGECUSTOMS] = value;
			}
			
			
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the CREVERSECHARGEAUDITNR property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: cReverseChargeAuditNr</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 50 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string cReverseChargeAuditNr {
			get { 
                return (string)fields[CREVERSECHARGEAUDITNR];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReverseChargeAuditNr' in table 'PostAP' accepts a maximum character length of 50.");
                }
				
				fields[CREVERSECHARGEAUDITNR] = value;
			}
		}


	    /// <summary>
	    /// A System.String property representing the database column that is mapped by the CHASH property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: cHash</br>
	    /// <br>Type: Char</br>
	    /// <br>Size: 200 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>

        public string cHash {
			get { 
                return (string)fields[CHASH];
			}
			set {
                if (value == null)
                    value = string.Empty;
                else
                {
                    if (value.Length > 200)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cHash' in table 'PostAP' accepts a maximum character length of 200.");
                }
				
				fields[CHASH] = value;
			}
		}


	    /// <summary>
	    /// A System.Int32 property representing the database column that is mapped by the IKEYVERSION property.
	    /// </summary>
	    /// <remarks>
	    /// The associated database field has the following characteristics:
	    /// <br>Database column name: iKeyVersion</br>
	    /// <br>Type: Int32</br>
	    /// <br>Size: 4 bytes</br>
	    /// <br>Precision: 0</br>
	    /// <br>Scale: 0</br>
	    /// <br>Nullable: False</br>
	    /// </remarks>


		public int iKeyVersion { 
			get{
				return (int)fields[IKEYVERSION];
				
			}
			
			set{
				fields[IKEYVERSION] = value;
			}
			
			
		}


		#endregion
		
		
		#region Clone Support
		public override object Clone() 
		{ 
			DBPostAP objClone = MemberwiseClone() as DBPostAP;	
			objClone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			objClone.mapFieldManager();
			
			return objClone;
		}
		#endregion
		}
	}
