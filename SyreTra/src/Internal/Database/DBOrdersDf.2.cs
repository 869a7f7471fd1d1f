using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class DBOrdersDf: RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "OrdersDf";
		public const string DEFAULTCOUNTER = "DefaultCounter";
		public const string IMODULE = "iModule";
		public const string ORDERPREFIX = "OrderPrefix";
		public const string DN_POPREFIX = "DN_POPrefix";
		public const string AUTODNNO = "AutoDNNo";
		public const string NEXTDNNO = "NextDNNo";
		public const string DNOPADLGTH = "DNoPadLgth";
		public const string AUTOCUSTNO = "AutoCustNo";
		public const string NEXTCUSTNO = "NextCustNo";
		public const string CNOPADLGTH = "CNoPadLgth";
		public const string RESERVESTOCK = "ReserveStock";
		public const string TRCODEID = "TrCodeID";
		public const string PRINTALLLINES = "PrintAllLines";
		public const string TEMPLATEPREFIX = "TemplatePrefix";
		public const string NEXTTEMPLATENO = "NextTemplateNo";
		public const string PADTEMPLATELNGTH = "PadTemplateLngth";
		public const string AUTOTEMPLATE = "AutoTemplate";
		public const string AUTOQUOTE = "AutoQuote";
		public const string QUOTEPREFIX = "QuotePrefix";
		public const string NEXTQUOTENO = "NextQuoteNo";
		public const string PADQUOTELNGTH = "PadQuoteLngth";
		public const string BINVGRVSPLIT = "bInvGrvSplit";
		public const string IGRVTRCODEID = "iGrvTrCodeID";
		public const string ISINVGLVARACCID = "iSInvGLVarAccID";
		public const string BUSENEWCURRENCYRATE = "bUseNewCurrencyRate";
		public const string IPOAUTHTYPE = "iPOAuthType";
		public const string IPOINCIDENTTYPEID = "iPOIncidentTypeID";
		public const string BPOEXCLUSIVE = "bPOExclusive";
		public const string FPOLIMIT = "fPOLimit";
		public const string BFORCEPROJECT = "bForceProject";
		public const string BFORCEREP = "bForceRep";
		public const string BARCHIVEQUOTES = "bArchiveQuotes";
		public const string BFORCEEXTORDERNUM = "bForceExtOrderNum";
		public const string BFORCESUPPLIERINVNUMBER = "bForceSupplierInvNumber";
		public const string BUNIQUEORDERNUM = "bUniqueOrderNum";
		public const string BUNIQUEQUOTENUM = "bUniqueQuoteNum";
		public const string BUNIQUETEMPLATENUM = "bUniqueTemplateNum";
		public const string BUNIQUEDELIVERYNOTENUM = "bUniqueDeliveryNoteNum";
		public const string BALLOWPOSTENDER = "bAllowPOSTender";
		public const string BUSEDEPOSITS = "bUseDeposits";
		public const string BFORCEDEPOSITS = "bForceDeposits";
		public const string IDEPTRCODEID = "iDepTrCodeID";
		public const string FMINDEPOSITPERC = "fMinDepositPerc";
		public const string BPRINTUNPROCESSEDSOPS = "bPrintUnprocessedSOPS";
		public const string BPRINTPROCESSEDSOPS = "bPrintProcessedSOPS";
		public const string BFORCEDELIVERY = "bForceDelivery";
		public const string BRESERVESOLINKEDPO = "bReserveSOLinkedPO";
		public const string BSOINVISSUESPLIT = "bSOInvIssueSplit";
		public const string ISOINVISSUESPLITACCRUALACCID = "iSOInvIssueSplitAccrualAccID";
		public const string BUSEDELIVERYMANAGEMENT = "bUseDeliveryManagement";
		public const string ORDERSDF_IBRANCHID = "OrdersDf_iBranchID";
		public const string ORDERSDF_DCREATEDDATE = "OrdersDf_dCreatedDate";
		public const string ORDERSDF_DMODIFIEDDATE = "OrdersDf_dModifiedDate";
		public const string ORDERSDF_ICREATEDBRANCHID = "OrdersDf_iCreatedBranchID";
		public const string ORDERSDF_IMODIFIEDBRANCHID = "OrdersDf_iModifiedBranchID";
		public const string ORDERSDF_ICREATEDAGENTID = "OrdersDf_iCreatedAgentID";
		public const string ORDERSDF_IMODIFIEDAGENTID = "OrdersDf_iModifiedAgentID";
		
		public DBOrdersDf()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OrdersDf");
			
			fieldManager.Declare(DEFAULTCOUNTER, 0); // PK
			fieldManager.Declare(IMODULE, 0);
			fieldManager.Declare(ORDERPREFIX, "");
			fieldManager.Declare(DN_POPREFIX, "");
			fieldManager.Declare(AUTODNNO, false);
			fieldManager.Declare(NEXTDNNO, 0);
			fieldManager.Declare(DNOPADLGTH, 0);
			fieldManager.Declare(AUTOCUSTNO, false);
			fieldManager.Declare(NEXTCUSTNO, 0);
			fieldManager.Declare(CNOPADLGTH, 0);
			fieldManager.Declare(RESERVESTOCK, false);
			fieldManager.Declare(TRCODEID, 0);
			fieldManager.Declare(PRINTALLLINES, false);
			fieldManager.Declare(TEMPLATEPREFIX, "");
			fieldManager.Declare(NEXTTEMPLATENO, 0);
			fieldManager.Declare(PADTEMPLATELNGTH, 0);
			fieldManager.Declare(AUTOTEMPLATE, false);
			fieldManager.Declare(AUTOQUOTE, false);
			fieldManager.Declare(QUOTEPREFIX, "");
			fieldManager.Declare(NEXTQUOTENO, 0);
			fieldManager.Declare(PADQUOTELNGTH, 0);
			fieldManager.Declare(BINVGRVSPLIT, false);
			fieldManager.Declare(IGRVTRCODEID, 0);
			fieldManager.Declare(ISINVGLVARACCID, 0);
			fieldManager.Declare(BUSENEWCURRENCYRATE, false);
			fieldManager.Declare(IPOAUTHTYPE, 0);
			fieldManager.Declare(IPOINCIDENTTYPEID, 0);
			fieldManager.Declare(BPOEXCLUSIVE, false);
			fieldManager.Declare(FPOLIMIT, 0D);
			fieldManager.Declare(BFORCEPROJECT, false);
			fieldManager.Declare(BFORCEREP, false);
			fieldManager.Declare(BARCHIVEQUOTES, false);
			fieldManager.Declare(BFORCEEXTORDERNUM, false);
			fieldManager.Declare(BFORCESUPPLIERINVNUMBER, false);
			fieldManager.Declare(BUNIQUEORDERNUM, false);
			fieldManager.Declare(BUNIQUEQUOTENUM, false);
			fieldManager.Declare(BUNIQUETEMPLATENUM, false);
			fieldManager.Declare(BUNIQUEDELIVERYNOTENUM, false);
			fieldManager.Declare(BALLOWPOSTENDER, false);
			fieldManager.Declare(BUSEDEPOSITS, false);
			fieldManager.Declare(BFORCEDEPOSITS, false);
			fieldManager.Declare(IDEPTRCODEID, 0);
			fieldManager.Declare(FMINDEPOSITPERC, 0D);
			fieldManager.Declare(BPRINTUNPROCESSEDSOPS, false);
			fieldManager.Declare(BPRINTPROCESSEDSOPS, false);
			fieldManager.Declare(BFORCEDELIVERY, false);
			fieldManager.Declare(BRESERVESOLINKEDPO, false);
			fieldManager.Declare(BSOINVISSUESPLIT, false);
			fieldManager.Declare(ISOINVISSUESPLITACCRUALACCID, 0);
			fieldManager.Declare(BUSEDELIVERYMANAGEMENT, false);
			fieldManager.Declare(ORDERSDF_IBRANCHID, 0); // ReadOnly
			fieldManager.Declare(ORDERSDF_DCREATEDDATE, Defaults.NullDate); // ReadOnly
			fieldManager.Declare(ORDERSDF_DMODIFIEDDATE, Defaults.NullDate); // ReadOnly
			fieldManager.Declare(ORDERSDF_ICREATEDBRANCHID, 0); // ReadOnly
			fieldManager.Declare(ORDERSDF_IMODIFIEDBRANCHID, 0); // ReadOnly
			fieldManager.Declare(ORDERSDF_ICREATEDAGENTID, 0); // ReadOnly
			fieldManager.Declare(ORDERSDF_IMODIFIEDAGENTID, 0); // ReadOnly
			fieldManager.Declare(DEFAULTCOUNTER, 0, true); // PK Counter

			tableName = TABLENAME;
			branchIDFieldName = ORDERSDF_IBRANCHID;
		}

		public static DBOrdersDf GetRecord(int defaultCounter)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OrdersDf from PK");

			if (defaultCounter == 0)
				throw new EvolutionDatabaseException("Cannot instantiate OrdersDf with defaultCounter == 0");

			DBOrdersDf record = new DBOrdersDf();

			// get the record from the DB
			record.Get(defaultCounter);
			return record;
		}

		public override void Get(int defaultCounter)
		{
			string criteria = null;
			criteria = String.Format(@"
				DefaultCounter = {0} 
			", defaultCounter);
			Get(criteria);
		}

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting OrdersDf");

			SqlConnection	conn	= dbConn; // Initialised DB connection
			SqlCommand		cmd		= new SqlCommand( "select top 1 * from [OrdersDf] where ", conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
        
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve OrdersDf record without criteria");
			cmd.CommandText += criteria;
        
			// DBConnection can be null when a transaction is in progress
			if (conn == null)
				throw new EvolutionDatabaseException("Record (OrdersDf) cannot be retrieved: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;
            
			SqlDataReader	rdr	= cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("OrdersDf record with '{0}' was not found.", criteria.Trim());
			}
            
			try
			{
				rdr.Read();
				// set field values
				readFields(rdr);
			}
			finally
			{
				rdr.Close();
			}
		}
        
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from OrdersDf");

			SqlConnection	conn = dbConn; // Initialised DB connection
			SqlCommand		cmd;
			int pkValue;
			object retVal;

			cmd = new SqlCommand( "select top 1 DefaultCounter from [OrdersDf] core " + joins + (filters.Length > 0? " where " + filters : String.Empty) + (order.Length > 0? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
        
			// DBConnection can be null when a transaction is in progress
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			retVal = null;

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;

			retVal = cmd.ExecuteScalar();

			if (retVal == null)
				return -1;
			else 
				pkValue = (int)retVal;
            
			return pkValue;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing OrdersDf");

			SqlConnection	conn		= dbConn; // Initialised DB connection
			SqlCommand		cmd			= new SqlCommand( "select * from [OrdersDf] core " + joins + (filters.Length > 0? " where " + filters : String.Empty) + (order.Length > 0? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
			SqlDataAdapter	adpt		= new SqlDataAdapter();
			DataTable		tblResult;

			tblResult			= new DataTable();
			adpt.SelectCommand	= cmd;
            
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;

			adpt.Fill(tblResult);
            
			return tblResult;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into OrdersDf");

			SqlConnection	conn = dbConn; // Initialised DB connection
			SqlCommand		cmd  = new SqlCommand("", conn);
			StringBuilder	insSql = new StringBuilder();

			insSql.Append("insert into [OrdersDf] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
				{
					insSql.Append("\t ");
					first = false;
				}
				else
					insSql.Append("\t,");

				insSql.Append( field + "\n");
			}
			insSql.Append( ")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
				{
					insSql.Append("\t @");
					first = false;
				}
				else
					insSql.Append("\t,@");

				insSql.Append( field + "\n");
			}
			insSql.Append(")\nselect scope_identity() ");

			cmd.CommandText = insSql.ToString();

			foreach (string field in writableFields.FieldNames)
			{
				// Date values must be set to NULL and not a date value of 1899/12/30
				if (((fields[field] is DateTime) && ((DateTime)fields[field]) == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// DBConnection can be null when a transaction is in progress
			if (conn == null)
				throw new EvolutionDatabaseException("Record (OrdersDf) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();
            
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;
            							
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// set the new identity as PK value
			rawFields[DEFAULTCOUNTER] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating OrdersDf");
			if( modifiedFields.Count == 0 ) return; // Nothing to Update!

			SqlConnection	conn   = DatabaseContext.DBConnection;
			SqlCommand		cmd    = new SqlCommand("", conn);
			StringBuilder	updSql = new StringBuilder();

			updSql.Append("update [OrdersDf] set\n");

			bool first = true;
			foreach(string field in modifiedFields.FieldNames)
			{
				if (first)
				{
					updSql.Append("\t ");
					first = false;
				}
				else
					updSql.Append("\t,");
				updSql.Append(field + " = @" + field +"\n");
			}
			updSql.Append("where ");
			updSql.Append("DefaultCounter = @DefaultCounter\n");
				
			cmd.CommandText = updSql.ToString();

			foreach(string field in modifiedFields.FieldNames)
			{
				// Date values must be set to NULL and not a date value of 1899/12/30
				if (((fields[field] is DateTime) && ((DateTime)fields[field]) == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// Where Clause Parameters
			cmd.Parameters.AddWithValue("@DefaultCounter", fields[DEFAULTCOUNTER]);

			// set the transaction.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;
							
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// DBConnection can be null when a transaction is in progress
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from OrdersDf");

			SqlConnection	conn = dbConn; // Initialised DB connection
			SqlCommand		cmd  = new SqlCommand("", conn);
			StringBuilder	delSql = new StringBuilder();
            
			delSql.Append("delete from [OrdersDf] where ");
			bool first = true;
			foreach(string field in readOnlyFields.FieldNames)
			{
				if (!first)
					delSql.Append("\n\t and ");

				delSql.Append(field + " = @"+field+"\n");
				first = false;
			}
			cmd.CommandText = delSql.ToString();

			foreach(string field in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
            
			// DBConnection can be null when a transaction is in progress
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;
							
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int defaultCounter)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from OrdersDf");

			SqlConnection	conn = dbConn; // Initialised DB connection
			SqlCommand		cmd  = new SqlCommand("", conn);
            
			cmd.CommandText = @"delete from [OrdersDf] 
				where DefaultCounter = @DefaultCounter ";
			cmd.Parameters.AddWithValue("@DefaultCounter", defaultCounter);
            
			// DBConnection can be null when a transaction is in progress
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction	= DatabaseContext.DBTransaction;
							
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#region Properties

		#region General Properties
		public System.Int32 DefaultCounter
		{
			get
			{
				return (int)readOnlyFields[DEFAULTCOUNTER];
			}
			set
			{
				readOnlyFields[DEFAULTCOUNTER] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iModule' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iModule
		{
			get
			{
				return (int)fields[IMODULE];
			}
			set
			{
				fields[IMODULE] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'OrderPrefix' column.
		/// ReadWrite | Never '' | DBNVARCHAR25 | DEFAULT ('')
		/// </summary>
		public System.String OrderPrefix
		{
			get
			{
				return (string)fields[ORDERPREFIX];
			}
			set
			{
				if (value == null)
					fields[ORDERPREFIX] = string.Empty;
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'OrderPrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				else
					fields[ORDERPREFIX] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'DN_POPrefix' column.
		/// ReadWrite | Never '' | DBNVARCHAR25 | DEFAULT ('')
		/// </summary>
		public System.String DN_POPrefix
		{
			get
			{
				return (string)fields[DN_POPREFIX];
			}
			set
			{
				if (value == null)
					fields[DN_POPREFIX] = string.Empty;
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'DN_POPrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				else
					fields[DN_POPREFIX] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'AutoDNNo' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean AutoDNNo
		{
			get
			{
				return (bool)fields[AUTODNNO];
			}
			set
			{
				fields[AUTODNNO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'NextDNNo' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 NextDNNo
		{
			get
			{
				return (int)fields[NEXTDNNO];
			}
			set
			{
				fields[NEXTDNNO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'DNoPadLgth' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 DNoPadLgth
		{
			get
			{
				return (int)fields[DNOPADLGTH];
			}
			set
			{
				fields[DNOPADLGTH] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'AutoCustNo' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean AutoCustNo
		{
			get
			{
				return (bool)fields[AUTOCUSTNO];
			}
			set
			{
				fields[AUTOCUSTNO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'NextCustNo' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 NextCustNo
		{
			get
			{
				return (int)fields[NEXTCUSTNO];
			}
			set
			{
				fields[NEXTCUSTNO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'CNoPadLgth' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 CNoPadLgth
		{
			get
			{
				return (int)fields[CNOPADLGTH];
			}
			set
			{
				fields[CNOPADLGTH] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'ReserveStock' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (1)
		/// </summary>
		public System.Boolean ReserveStock
		{
			get
			{
				return (bool)fields[RESERVESTOCK];
			}
			set
			{
				fields[RESERVESTOCK] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'TrCodeID' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 TrCodeID
		{
			get
			{
				return (int)fields[TRCODEID];
			}
			set
			{
				fields[TRCODEID] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'PrintAllLines' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean PrintAllLines
		{
			get
			{
				return (bool)fields[PRINTALLLINES];
			}
			set
			{
				fields[PRINTALLLINES] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'TemplatePrefix' column.
		/// ReadWrite | Never '' | DBNVARCHAR25 | DEFAULT ('')
		/// </summary>
		public System.String TemplatePrefix
		{
			get
			{
				return (string)fields[TEMPLATEPREFIX];
			}
			set
			{
				if (value == null)
					fields[TEMPLATEPREFIX] = string.Empty;
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'TemplatePrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				else
					fields[TEMPLATEPREFIX] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'NextTemplateNo' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 NextTemplateNo
		{
			get
			{
				return (int)fields[NEXTTEMPLATENO];
			}
			set
			{
				fields[NEXTTEMPLATENO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'PadTemplateLngth' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 PadTemplateLngth
		{
			get
			{
				return (int)fields[PADTEMPLATELNGTH];
			}
			set
			{
				fields[PADTEMPLATELNGTH] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'AutoTemplate' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean AutoTemplate
		{
			get
			{
				return (bool)fields[AUTOTEMPLATE];
			}
			set
			{
				fields[AUTOTEMPLATE] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'AutoQuote' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean AutoQuote
		{
			get
			{
				return (bool)fields[AUTOQUOTE];
			}
			set
			{
				fields[AUTOQUOTE] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'QuotePrefix' column.
		/// ReadWrite | Never '' | DBNVARCHAR25 | DEFAULT ('')
		/// </summary>
		public System.String QuotePrefix
		{
			get
			{
				return (string)fields[QUOTEPREFIX];
			}
			set
			{
				if (value == null)
					fields[QUOTEPREFIX] = string.Empty;
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'QuotePrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				else
					fields[QUOTEPREFIX] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'NextQuoteNo' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 NextQuoteNo
		{
			get
			{
				return (int)fields[NEXTQUOTENO];
			}
			set
			{
				fields[NEXTQUOTENO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'PadQuoteLngth' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 PadQuoteLngth
		{
			get
			{
				return (int)fields[PADQUOTELNGTH];
			}
			set
			{
				fields[PADQUOTELNGTH] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bInvGrvSplit' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bInvGrvSplit
		{
			get
			{
				return (bool)fields[BINVGRVSPLIT];
			}
			set
			{
				fields[BINVGRVSPLIT] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iGrvTrCodeID' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iGrvTrCodeID
		{
			get
			{
				return (int)fields[IGRVTRCODEID];
			}
			set
			{
				fields[IGRVTRCODEID] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iSInvGLVarAccID' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iSInvGLVarAccID
		{
			get
			{
				return (int)fields[ISINVGLVARACCID];
			}
			set
			{
				fields[ISINVGLVARACCID] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUseNewCurrencyRate' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUseNewCurrencyRate
		{
			get
			{
				return (bool)fields[BUSENEWCURRENCYRATE];
			}
			set
			{
				fields[BUSENEWCURRENCYRATE] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iPOAuthType' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iPOAuthType
		{
			get
			{
				return (int)fields[IPOAUTHTYPE];
			}
			set
			{
				fields[IPOAUTHTYPE] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iPOIncidentTypeID' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iPOIncidentTypeID
		{
			get
			{
				return (int)fields[IPOINCIDENTTYPEID];
			}
			set
			{
				fields[IPOINCIDENTTYPEID] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bPOExclusive' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bPOExclusive
		{
			get
			{
				return (bool)fields[BPOEXCLUSIVE];
			}
			set
			{
				fields[BPOEXCLUSIVE] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'fPOLimit' column.
		/// ReadWrite | Never '' | DBDOUBLE | DEFAULT (0.0000000000000000e+000)
		/// </summary>
		public System.Double fPOLimit
		{
			get
			{
				return (double)fields[FPOLIMIT];
			}
			set
			{
				fields[FPOLIMIT] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bForceProject' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bForceProject
		{
			get
			{
				return (bool)fields[BFORCEPROJECT];
			}
			set
			{
				fields[BFORCEPROJECT] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bForceRep' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bForceRep
		{
			get
			{
				return (bool)fields[BFORCEREP];
			}
			set
			{
				fields[BFORCEREP] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bArchiveQuotes' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bArchiveQuotes
		{
			get
			{
				return (bool)fields[BARCHIVEQUOTES];
			}
			set
			{
				fields[BARCHIVEQUOTES] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bForceExtOrderNum' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bForceExtOrderNum
		{
			get
			{
				return (bool)fields[BFORCEEXTORDERNUM];
			}
			set
			{
				fields[BFORCEEXTORDERNUM] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bForceSupplierInvNumber' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bForceSupplierInvNumber
		{
			get
			{
				return (bool)fields[BFORCESUPPLIERINVNUMBER];
			}
			set
			{
				fields[BFORCESUPPLIERINVNUMBER] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUniqueOrderNum' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUniqueOrderNum
		{
			get
			{
				return (bool)fields[BUNIQUEORDERNUM];
			}
			set
			{
				fields[BUNIQUEORDERNUM] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUniqueQuoteNum' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUniqueQuoteNum
		{
			get
			{
				return (bool)fields[BUNIQUEQUOTENUM];
			}
			set
			{
				fields[BUNIQUEQUOTENUM] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUniqueTemplateNum' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUniqueTemplateNum
		{
			get
			{
				return (bool)fields[BUNIQUETEMPLATENUM];
			}
			set
			{
				fields[BUNIQUETEMPLATENUM] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUniqueDeliveryNoteNum' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUniqueDeliveryNoteNum
		{
			get
			{
				return (bool)fields[BUNIQUEDELIVERYNOTENUM];
			}
			set
			{
				fields[BUNIQUEDELIVERYNOTENUM] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bAllowPOSTender' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bAllowPOSTender
		{
			get
			{
				return (bool)fields[BALLOWPOSTENDER];
			}
			set
			{
				fields[BALLOWPOSTENDER] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUseDeposits' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUseDeposits
		{
			get
			{
				return (bool)fields[BUSEDEPOSITS];
			}
			set
			{
				fields[BUSEDEPOSITS] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bForceDeposits' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bForceDeposits
		{
			get
			{
				return (bool)fields[BFORCEDEPOSITS];
			}
			set
			{
				fields[BFORCEDEPOSITS] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iDepTrCodeID' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iDepTrCodeID
		{
			get
			{
				return (int)fields[IDEPTRCODEID];
			}
			set
			{
				fields[IDEPTRCODEID] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'fMinDepositPerc' column.
		/// ReadWrite | Never '' | DBDOUBLE | DEFAULT (0.0000000000000000e+000)
		/// </summary>
		public System.Double fMinDepositPerc
		{
			get
			{
				return (double)fields[FMINDEPOSITPERC];
			}
			set
			{
				fields[FMINDEPOSITPERC] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bPrintUnprocessedSOPS' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bPrintUnprocessedSOPS
		{
			get
			{
				return (bool)fields[BPRINTUNPROCESSEDSOPS];
			}
			set
			{
				fields[BPRINTUNPROCESSEDSOPS] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bPrintProcessedSOPS' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bPrintProcessedSOPS
		{
			get
			{
				return (bool)fields[BPRINTPROCESSEDSOPS];
			}
			set
			{
				fields[BPRINTPROCESSEDSOPS] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bForceDelivery' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bForceDelivery
		{
			get
			{
				return (bool)fields[BFORCEDELIVERY];
			}
			set
			{
				fields[BFORCEDELIVERY] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bReserveSOLinkedPO' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bReserveSOLinkedPO
		{
			get
			{
				return (bool)fields[BRESERVESOLINKEDPO];
			}
			set
			{
				fields[BRESERVESOLINKEDPO] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bSOInvIssueSplit' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bSOInvIssueSplit
		{
			get
			{
				return (bool)fields[BSOINVISSUESPLIT];
			}
			set
			{
				fields[BSOINVISSUESPLIT] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'iSOInvIssueSplitAccrualAccID' column.
		/// ReadWrite | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 iSOInvIssueSplitAccrualAccID
		{
			get
			{
				return (int)fields[ISOINVISSUESPLITACCRUALACCID];
			}
			set
			{
				fields[ISOINVISSUESPLITACCRUALACCID] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the 'bUseDeliveryManagement' column.
		/// ReadWrite | Never '' | DBBIT | DEFAULT (0)
		/// </summary>
		public System.Boolean bUseDeliveryManagement
		{
			get
			{
				return (bool)fields[BUSEDELIVERYMANAGEMENT];
			}
			set
			{
				fields[BUSEDELIVERYMANAGEMENT] = value;
			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_iBranchID' column.
		/// ReadOnly | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 OrdersDf_iBranchID
		{
			get
			{
				return (int)fields[ORDERSDF_IBRANCHID];
			}
			set
			{
				fields[ORDERSDF_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_dCreatedDate' column.
		/// ReadOnly | Never '' | DBDATETIME | DEFAULT ((NULL))
		/// </summary>
		public System.DateTime OrdersDf_dCreatedDate
		{
			get
			{
				if (fields[ORDERSDF_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[ORDERSDF_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_dModifiedDate' column.
		/// ReadOnly | Never '' | DBDATETIME | DEFAULT ((NULL))
		/// </summary>
		public System.DateTime OrdersDf_dModifiedDate
		{
			get
			{
				if (fields[ORDERSDF_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[ORDERSDF_DMODIFIEDDATE];

			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_iCreatedBranchID' column.
		/// ReadOnly | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 OrdersDf_iCreatedBranchID
		{
			get
			{
				return (int)fields[ORDERSDF_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_iModifiedBranchID' column.
		/// ReadOnly | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 OrdersDf_iModifiedBranchID
		{
			get
			{
				return (int)fields[ORDERSDF_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_iCreatedAgentID' column.
		/// ReadOnly | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 OrdersDf_iCreatedAgentID
		{
			get
			{
				return (int)fields[ORDERSDF_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Gets the value of the 'OrdersDf_iModifiedAgentID' column.
		/// ReadOnly | Never '' | DBINT | DEFAULT (0)
		/// </summary>
		public System.Int32 OrdersDf_iModifiedAgentID
		{
			get
			{
				return (int)fields[ORDERSDF_IMODIFIEDAGENTID];
			}
		}

		#endregion

		#endregion
		#region RowCopy

		public override object Clone()
		{
			DBOrdersDf clone = (DBOrdersDf)MemberwiseClone();
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
