using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	///<summary>
	///CliDef
	///</summary>
	internal class DBCliDef : RecordWrapperBase, ICacheable
	{
		/// <summary>
		///	The name of this table in the database
		///</summary>
		public const string TABLENAME = "CliDef";
		///<summary>
		///idCliDef - Database field name associated with this property
		///</summary>
		public const string IDCLIDEF = "idCliDef";
		///<summary>
		///AutoYN - Database field name associated with this property
		///</summary>
		public const string AUTOYN = "AutoYN";
		///<summary>
		///AutoLength - Database field name associated with this property
		///</summary>
		public const string AUTOLENGTH = "AutoLength";
		///<summary>
		///AutoAlphaLength - Database field name associated with this property
		///</summary>
		public const string AUTOALPHALENGTH = "AutoAlphaLength";
		///<summary>
		///UpperAccNo - Database field name associated with this property
		///</summary>
		public const string UPPERACCNO = "UpperAccNo";
		///<summary>
		///ForceProject - Database field name associated with this property
		///</summary>
		public const string FORCEPROJECT = "ForceProject";
		///<summary>
		///DefaultTxDesc - Database field name associated with this property
		///</summary>
		public const string DEFAULTTXDESC = "DefaultTxDesc";
		///<summary>
		///LatestVDPrice - Database field name associated with this property
		///</summary>
		public const string LATESTVDPRICE = "LatestVDPrice";
		///<summary>
		///FilterStartLength - Database field name associated with this property
		///</summary>
		public const string FILTERSTARTLENGTH = "FilterStartLength";
		///<summary>
		///iPDAgentID - Database field name associated with this property
		///</summary>
		public const string IPDAGENTID = "iPDAgentID";
		///<summary>
		///iPDPromptOpt - Database field name associated with this property
		///</summary>
		public const string IPDPROMPTOPT = "iPDPromptOpt";
		///<summary>
		///dPDLastPrompt - Database field name associated with this property
		///</summary>
		public const string DPDLASTPROMPT = "dPDLastPrompt";
		///<summary>
		///iTaxRateIdNoCharge - Database field name associated with this property
		///</summary>
		public const string ITAXRATEIDNOCHARGE = "iTaxRateIdNoCharge";
		///<summary>
		///iPEXTrCodeID - Database field name associated with this property
		///</summary>
		public const string IPEXTRCODEID = "iPEXTrCodeID";
		///<summary>
		///iLEXTrCodeID - Database field name associated with this property
		///</summary>
		public const string ILEXTRCODEID = "iLEXTrCodeID";
		///<summary>
		///fTaxPromptAmount - Database field name associated with this property
		///</summary>
		public const string FTAXPROMPTAMOUNT = "fTaxPromptAmount";
		///<summary>
		///iDelAddressCodeID1 - Database field name associated with this property
		///</summary>
		public const string IDELADDRESSCODEID1 = "iDelAddressCodeID1";
		///<summary>
		///iDelAddressCodeID2 - Database field name associated with this property
		///</summary>
		public const string IDELADDRESSCODEID2 = "iDelAddressCodeID2";
		///<summary>
		///bUseAllocStoredProc - Database field name associated with this property
		///</summary>
		public const string BUSEALLOCSTOREDPROC = "bUseAllocStoredProc";
		///<summary>
		///bInvTxCheckAccAfterChange - Database field name associated with this property
		///</summary>
		public const string BINVTXCHECKACCAFTERCHANGE = "bInvTxCheckAccAfterChange";
		///<summary>
		///bUseRounding - Database field name associated with this property
		///</summary>
		public const string BUSEROUNDING = "bUseRounding";
		///<summary>
		///bRoundPOSOnly - Database field name associated with this property
		///</summary>
		public const string BROUNDPOSONLY = "bRoundPOSOnly";
		///<summary>
		///fMinRoundDenom - Database field name associated with this property
		///</summary>
		public const string FMINROUNDDENOM = "fMinRoundDenom";
		///<summary>
		///iRoundToOpt - Database field name associated with this property
		///</summary>
		public const string IROUNDTOOPT = "iRoundToOpt";
		///<summary>
		///iRoundingGLAccountID - Database field name associated with this property
		///</summary>
		public const string IROUNDINGGLACCOUNTID = "iRoundingGLAccountID";
		///<summary>
		///bForceRep - Database field name associated with this property
		///</summary>
		public const string BFORCEREP = "bForceRep";
		///<summary>
		///iEFTSLayoutID - Database field name associated with this property
		///</summary>
		public const string IEFTSLAYOUTID = "iEFTSLayoutID";
		///<summary>
		///cEFTSPathOutFile - Database field name associated with this property
		///</summary>
		public const string CEFTSPATHOUTFILE = "cEFTSPathOutFile";
		///<summary>
		///iDefaultTermID - Database field name associated with this property
		///</summary>
		public const string IDEFAULTTERMID = "iDefaultTermID";
		///<summary>
		///bUseInsurance - Database field name associated with this property
		///</summary>
		public const string BUSEINSURANCE = "bUseInsurance";
		///<summary>
		///bForceAuthorisedBy - Database field name associated with this property
		///</summary>
		public const string BFORCEAUTHORISEDBY = "bForceAuthorisedBy";
		///<summary>
		///bForceClaimNumber - Database field name associated with this property
		///</summary>
		public const string BFORCECLAIMNUMBER = "bForceClaimNumber";
		///<summary>
		///bForcePolicyNumber - Database field name associated with this property
		///</summary>
		public const string BFORCEPOLICYNUMBER = "bForcePolicyNumber";
		///<summary>
		///bForceIncidentDate - Database field name associated with this property
		///</summary>
		public const string BFORCEINCIDENTDATE = "bForceIncidentDate";
		///<summary>
		///bForceExcessAccName - Database field name associated with this property
		///</summary>
		public const string BFORCEEXCESSACCNAME = "bForceExcessAccName";
		///<summary>
		///bForceExcessAccCont1 - Database field name associated with this property
		///</summary>
		public const string BFORCEEXCESSACCCONT1 = "bForceExcessAccCont1";
		///<summary>
		///bForceExcessAccCont2 - Database field name associated with this property
		///</summary>
		public const string BFORCEEXCESSACCCONT2 = "bForceExcessAccCont2";
		///<summary>
		///iExcessCustomerId - Database field name associated with this property
		///</summary>
		public const string IEXCESSCUSTOMERID = "iExcessCustomerId";
		///<summary>
		///iExcessInvoiceTaxTypeId - Database field name associated with this property
		///</summary>
		public const string IEXCESSINVOICETAXTYPEID = "iExcessInvoiceTaxTypeId";
		///<summary>
		///iRevProfitAcc - Database field name associated with this property
		///</summary>
		public const string IREVPROFITACC = "iRevProfitAcc";
		///<summary>
		///iRevLossAcc - Database field name associated with this property
		///</summary>
		public const string IREVLOSSACC = "iRevLossAcc";
		///<summary>
		///iProvForRevAcc - Database field name associated with this property
		///</summary>
		public const string IPROVFORREVACC = "iProvForRevAcc";
		///<summary>
		///bApplyDiscountToACs - Database field name associated with this property
		///</summary>
		public const string BAPPLYDISCOUNTTOACS = "bApplyDiscountToACs";
		///<summary>
		///bStatementRun - Database field name associated with this property
		///</summary>
		public const string BSTATEMENTRUN = "bStatementRun";
		///<summary>
		///bStatementsAutoNumbers - Database field name associated with this property
		///</summary>
		public const string BSTATEMENTSAUTONUMBERS = "bStatementsAutoNumbers";
		///<summary>
		///iStatementPadLength - Database field name associated with this property
		///</summary>
		public const string ISTATEMENTPADLENGTH = "iStatementPadLength";
		///<summary>
		///bStatementUniqueNumber - Database field name associated with this property
		///</summary>
		public const string BSTATEMENTUNIQUENUMBER = "bStatementUniqueNumber";
		///<summary>
		///bForceStatementReference - Database field name associated with this property
		///</summary>
		public const string BFORCESTATEMENTREFERENCE = "bForceStatementReference";
		///<summary>
		///cStatementPrefix - Database field name associated with this property
		///</summary>
		public const string CSTATEMENTPREFIX = "cStatementPrefix";
		/// <summary>
		/// bMBIgnoreServiceonAllocs
		/// </summary>
		public const string BMBIGNORESERVICEONALLOCS = "bMBIgnoreServiceonAllocs";
		///<summary>
		///CliDef_iBranchID - Database field name associated with this property
		///</summary>
		public const string CLIDEF_IBRANCHID = "CliDef_iBranchID";
		///<summary>
		///CliDef_dCreatedDate - Database field name associated with this property
		///</summary>
		public const string CLIDEF_DCREATEDDATE = "CliDef_dCreatedDate";
		///<summary>
		///CliDef_dModifiedDate - Database field name associated with this property
		///</summary>
		public const string CLIDEF_DMODIFIEDDATE = "CliDef_dModifiedDate";
		///<summary>
		///CliDef_iCreatedBranchID - Database field name associated with this property
		///</summary>
		public const string CLIDEF_ICREATEDBRANCHID = "CliDef_iCreatedBranchID";
		///<summary>
		///CliDef_iModifiedBranchID - Database field name associated with this property
		///</summary>
		public const string CLIDEF_IMODIFIEDBRANCHID = "CliDef_iModifiedBranchID";
		///<summary>
		///CliDef_iCreatedAgentID - Database field name associated with this property
		///</summary>
		public const string CLIDEF_ICREATEDAGENTID = "CliDef_iCreatedAgentID";
		///<summary>
		///CliDef_iModifiedAgentID - Database field name associated with this property
		///</summary>
		public const string CLIDEF_IMODIFIEDAGENTID = "CliDef_iModifiedAgentID";
		///<summary>
		///bUseQuickEntry - Database field name associated with this property
		///</summary>
		public const string BUSEQUICKENTRY = "bUseQuickEntry";

		///<summary>
		///Initialise the record, setting the defaults for each database field
		///</summary>
		public DBCliDef()
		{
			// Initialise all the fields available  

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CliDef");

			fieldManager.Declare(IDCLIDEF, 0);
			fieldManager.Declare(AUTOYN, string.Empty);
			fieldManager.Declare(AUTOLENGTH, 0);
			fieldManager.Declare(AUTOALPHALENGTH, 0);
			fieldManager.Declare(UPPERACCNO, string.Empty);
			fieldManager.Declare(FORCEPROJECT, false);
			fieldManager.Declare(DEFAULTTXDESC, false);
			fieldManager.Declare(LATESTVDPRICE, false);
			fieldManager.Declare(FILTERSTARTLENGTH, 0);
			fieldManager.Declare(IPDAGENTID, 0);
			fieldManager.Declare(IPDPROMPTOPT, 0);
			fieldManager.Declare(DPDLASTPROMPT, Defaults.NullDate);
			fieldManager.Declare(ITAXRATEIDNOCHARGE, 0);
			fieldManager.Declare(IPEXTRCODEID, 0);
			fieldManager.Declare(ILEXTRCODEID, 0);
			fieldManager.Declare(FTAXPROMPTAMOUNT, 0.0);
			fieldManager.Declare(IDELADDRESSCODEID1, 0);
			fieldManager.Declare(IDELADDRESSCODEID2, 0);
			fieldManager.Declare(BUSEALLOCSTOREDPROC, false);
			fieldManager.Declare(BINVTXCHECKACCAFTERCHANGE, false);
			fieldManager.Declare(BUSEROUNDING, false);
			fieldManager.Declare(BROUNDPOSONLY, false);
			fieldManager.Declare(FMINROUNDDENOM, 0.0);
			fieldManager.Declare(IROUNDTOOPT, 0);
			fieldManager.Declare(IROUNDINGGLACCOUNTID, 0);
			fieldManager.Declare(BFORCEREP, false);
			fieldManager.Declare(IEFTSLAYOUTID, 0);
			fieldManager.Declare(CEFTSPATHOUTFILE, string.Empty);
			fieldManager.Declare(IDEFAULTTERMID, 0);
			fieldManager.Declare(BUSEINSURANCE, false);
			fieldManager.Declare(BFORCEAUTHORISEDBY, false);
			fieldManager.Declare(BFORCECLAIMNUMBER, false);
			fieldManager.Declare(BFORCEPOLICYNUMBER, false);
			fieldManager.Declare(BFORCEINCIDENTDATE, false);
			fieldManager.Declare(BFORCEEXCESSACCNAME, false);
			fieldManager.Declare(BFORCEEXCESSACCCONT1, false);
			fieldManager.Declare(BFORCEEXCESSACCCONT2, false);
			fieldManager.Declare(IEXCESSCUSTOMERID, 0);
			fieldManager.Declare(IEXCESSINVOICETAXTYPEID, 0);
			fieldManager.Declare(IREVPROFITACC, 0);
			fieldManager.Declare(IREVLOSSACC, 0);
			fieldManager.Declare(IPROVFORREVACC, 0);
			fieldManager.Declare(BAPPLYDISCOUNTTOACS, false);
			fieldManager.Declare(BSTATEMENTRUN, false);
			fieldManager.Declare(BSTATEMENTSAUTONUMBERS, false);
			fieldManager.Declare(ISTATEMENTPADLENGTH, 0);
			fieldManager.Declare(BSTATEMENTUNIQUENUMBER, false);
			fieldManager.Declare(BFORCESTATEMENTREFERENCE, false);
			fieldManager.Declare(CSTATEMENTPREFIX, string.Empty);
			fieldManager.Declare(BMBIGNORESERVICEONALLOCS, false);
			fieldManager.Declare(CLIDEF_IBRANCHID, 0);
			fieldManager.Declare(CLIDEF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(CLIDEF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(CLIDEF_ICREATEDBRANCHID, 0);
			fieldManager.Declare(CLIDEF_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(CLIDEF_ICREATEDAGENTID, 0);
			fieldManager.Declare(CLIDEF_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BUSEQUICKENTRY, false);

			// Assign the readonly keys
			fieldManager.Declare(IDCLIDEF, 0, true);

			// remember the table name that this class reads/writes from/to
			tableName = TABLENAME;
			branchIDFieldName = CLIDEF_IBRANCHID;
		}

		/// <summary>
		///	Factory method to retrieve a record object from the database and populate itself with data from the
		/// database.
		/// </summary>
		public static DBCliDef GetRecord(Int32 idCliDef)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CliDef from PK");

			if (idCliDef == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CliDef with idCliDef == 0");

			DBCliDef returnObject = new DBCliDef();
			returnObject.Get(idCliDef);
			return returnObject;
		}

		/// <summary>
		/// Read a record from the database based on it's primary key
		/// </summary>
		public override void Get(int idCliDef) 
		{
			string criteria = null;
			criteria = string.Format(@"
				idCliDef = {0} 
			", idCliDef);
			Get(criteria);
		}

		/// <summary>
		///	Read a record from the database based on a criteria
		/// </summary>
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CliDef");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [CliDef] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ((criteria == null) || (criteria.Length == 0))
				throw new EvolutionException("Cannot retrieve CliDef record without criteria");

			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (CliDef) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows) {
			reader.Close();
				throw new EvolutionDatabaseException("CliDef record with '{0}' was not found.", criteria.Trim());
			}
			try {
				reader.Read();
				readFields(reader);
			}
			finally {
				reader.Close();
			}
		}

		/// <summary>
		///	Retrieve the record id of a single record from the database that match the given criteria
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		///	Retrieve the record id of a single record from the database that match the given criteria using joins
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CliDef");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idCliDef from [CliDef] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object queryResult = null;

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			queryResult = cmd.ExecuteScalar();
			if (queryResult == null) {
				return -1;
			}
			return (Int32)queryResult;
		}

		/// <summary>
		///	Retrieve a set of records from the database using joins based on the supplied criteria
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		///	Retrieve a set of records from the database using joins based on the supplied criteria and ordering
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CliDef");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [CliDef] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Save the object variables to the database by performing an Insert
		/// on the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CliDef");
	
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [CliDef] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames) {
				if (first)
					sql.Append("	 ");
				else
					sql.Append("	,");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames) {
				if (first)
					sql.Append("	 @");
				else
					sql.Append("	,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();

			// Add params to the SqlCommand for filling the sql statement above
			foreach(string fieldName in writableFields.FieldNames) {
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// Execute the SqlCommand
			if (conn == null)
				throw new EvolutionDatabaseException("Record (CliDef) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDCLIDEF] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Save the modified object variables to the database by performing an Update
		/// on the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CliDef");
			if (modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [CliDef] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames) {
				if (first)
					sql.Append("	 ");
				else
					sql.Append("	,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idCliDef = @idCliDef" + "\n");
			cmd.CommandText = sql.ToString();

			// Add params to the SqlCommand for filling the sql statement printed above
			foreach(string fieldName in modifiedFields.FieldNames) {
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			cmd.Parameters.AddWithValue("@idCliDef", fields[IDCLIDEF]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
				if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
				else if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete the CliDef from the database
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CliDef");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [CliDef] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames) {
				if (!first)
					sql.Append("\n	 and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sql.ToString();

			// Add params to the SqlCommand for filling the sql statement printed above
			foreach(string fieldName in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete the CliDef from the database
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idCliDef)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CliDef");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			cmd.CommandText = @"delete from [CliDef] 
				where idCliDef = @idCliDef ";

			cmd.Parameters.AddWithValue("@idCliDef", idCliDef);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 idCliDef {
			get {
				return (Int32)readOnlyFields[IDCLIDEF];
			}
			set {
				readOnlyFields[IDCLIDEF] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public string AutoYN {
			get {
				return (string)fields[AUTOYN];
			}
			set {
				if (value == null) {
					value = string.Empty;
				} 
				else if (value.Length > 1) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'AutoYN' in table 'CliDef' accepts a maximum character length of 1.");
				
				fields[AUTOYN] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 AutoLength {
			get {
				return (Int32)fields[AUTOLENGTH];
			}
			set {
				fields[AUTOLENGTH] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 AutoAlphaLength {
			get {
				return (Int32)fields[AUTOALPHALENGTH];
			}
			set {
				fields[AUTOALPHALENGTH] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public string UpperAccNo {
			get {
				return (string)fields[UPPERACCNO];
			}
			set {
				if (value == null) {
					value = string.Empty;
				} 
				else if (value.Length > 1) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'UpperAccNo' in table 'CliDef' accepts a maximum character length of 1.");
				
				fields[UPPERACCNO] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean ForceProject {
			get {
				return (Boolean)fields[FORCEPROJECT];
			}
			set {
				fields[FORCEPROJECT] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean DefaultTxDesc {
			get {
				return (Boolean)fields[DEFAULTTXDESC];
			}
			set {
				fields[DEFAULTTXDESC] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean LatestVDPrice {
			get {
				return (Boolean)fields[LATESTVDPRICE];
			}
			set {
				fields[LATESTVDPRICE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 FilterStartLength {
			get {
				return (Int32)fields[FILTERSTARTLENGTH];
			}
			set {
				fields[FILTERSTARTLENGTH] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iPDAgentID {
			get {
				return (Int32)fields[IPDAGENTID];
			}
			set {
				fields[IPDAGENTID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iPDPromptOpt {
			get {
				return (Int32)fields[IPDPROMPTOPT];
			}
			set {
				fields[IPDPROMPTOPT] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public DateTime dPDLastPrompt {
			get {
				if (fields[DPDLASTPROMPT] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime)fields[DPDLASTPROMPT];
			}
			set {
				fields[DPDLASTPROMPT] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iTaxRateIdNoCharge {
			get {
				return (Int32)fields[ITAXRATEIDNOCHARGE];
			}
			set {
				fields[ITAXRATEIDNOCHARGE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iPEXTrCodeID {
			get {
				return (Int32)fields[IPEXTRCODEID];
			}
			set {
				fields[IPEXTRCODEID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iLEXTrCodeID {
			get {
				return (Int32)fields[ILEXTRCODEID];
			}
			set {
				fields[ILEXTRCODEID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Double fTaxPromptAmount {
			get {
				return (Double)fields[FTAXPROMPTAMOUNT];
			}
			set {
				fields[FTAXPROMPTAMOUNT] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iDelAddressCodeID1 {
			get {
				return (Int32)fields[IDELADDRESSCODEID1];
			}
			set {
				fields[IDELADDRESSCODEID1] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iDelAddressCodeID2 {
			get {
				return (Int32)fields[IDELADDRESSCODEID2];
			}
			set {
				fields[IDELADDRESSCODEID2] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bUseAllocStoredProc {
			get {
				return (Boolean)fields[BUSEALLOCSTOREDPROC];
			}
			set {
				fields[BUSEALLOCSTOREDPROC] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bInvTxCheckAccAfterChange {
			get {
				return (Boolean)fields[BINVTXCHECKACCAFTERCHANGE];
			}
			set {
				fields[BINVTXCHECKACCAFTERCHANGE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bUseRounding {
			get {
				return (Boolean)fields[BUSEROUNDING];
			}
			set {
				fields[BUSEROUNDING] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bRoundPOSOnly {
			get {
				return (Boolean)fields[BROUNDPOSONLY];
			}
			set {
				fields[BROUNDPOSONLY] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Double fMinRoundDenom {
			get {
				return (Double)fields[FMINROUNDDENOM];
			}
			set {
				fields[FMINROUNDDENOM] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iRoundToOpt {
			get {
				return (Int32)fields[IROUNDTOOPT];
			}
			set {
				fields[IROUNDTOOPT] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iRoundingGLAccountID {
			get {
				return (Int32)fields[IROUNDINGGLACCOUNTID];
			}
			set {
				fields[IROUNDINGGLACCOUNTID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceRep {
			get {
				return (Boolean)fields[BFORCEREP];
			}
			set {
				fields[BFORCEREP] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iEFTSLayoutID {
			get {
				return (Int32)fields[IEFTSLAYOUTID];
			}
			set {
				fields[IEFTSLAYOUTID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public string cEFTSPathOutFile {
			get {
				return (string)fields[CEFTSPATHOUTFILE];
			}
			set {
				if (value == null) {
					value = string.Empty;
				} 
				else if (value.Length > 100) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEFTSPathOutFile' in table 'CliDef' accepts a maximum character length of 100.");
				
				fields[CEFTSPATHOUTFILE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iDefaultTermID {
			get {
				return (Int32)fields[IDEFAULTTERMID];
			}
			set {
				fields[IDEFAULTTERMID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bUseInsurance {
			get {
				return (Boolean)fields[BUSEINSURANCE];
			}
			set {
				fields[BUSEINSURANCE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceAuthorisedBy {
			get {
				return (Boolean)fields[BFORCEAUTHORISEDBY];
			}
			set {
				fields[BFORCEAUTHORISEDBY] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceClaimNumber {
			get {
				return (Boolean)fields[BFORCECLAIMNUMBER];
			}
			set {
				fields[BFORCECLAIMNUMBER] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForcePolicyNumber {
			get {
				return (Boolean)fields[BFORCEPOLICYNUMBER];
			}
			set {
				fields[BFORCEPOLICYNUMBER] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceIncidentDate {
			get {
				return (Boolean)fields[BFORCEINCIDENTDATE];
			}
			set {
				fields[BFORCEINCIDENTDATE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceExcessAccName {
			get {
				return (Boolean)fields[BFORCEEXCESSACCNAME];
			}
			set {
				fields[BFORCEEXCESSACCNAME] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceExcessAccCont1 {
			get {
				return (Boolean)fields[BFORCEEXCESSACCCONT1];
			}
			set {
				fields[BFORCEEXCESSACCCONT1] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceExcessAccCont2 {
			get {
				return (Boolean)fields[BFORCEEXCESSACCCONT2];
			}
			set {
				fields[BFORCEEXCESSACCCONT2] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iExcessCustomerId {
			get {
				return (Int32)fields[IEXCESSCUSTOMERID];
			}
			set {
				fields[IEXCESSCUSTOMERID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iExcessInvoiceTaxTypeId {
			get {
				return (Int32)fields[IEXCESSINVOICETAXTYPEID];
			}
			set {
				fields[IEXCESSINVOICETAXTYPEID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iRevProfitAcc {
			get {
				return (Int32)fields[IREVPROFITACC];
			}
			set {
				fields[IREVPROFITACC] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iRevLossAcc {
			get {
				return (Int32)fields[IREVLOSSACC];
			}
			set {
				fields[IREVLOSSACC] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iProvForRevAcc {
			get {
				return (Int32)fields[IPROVFORREVACC];
			}
			set {
				fields[IPROVFORREVACC] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bApplyDiscountToACs {
			get {
				return (Boolean)fields[BAPPLYDISCOUNTTOACS];
			}
			set {
				fields[BAPPLYDISCOUNTTOACS] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bStatementRun {
			get {
				return (Boolean)fields[BSTATEMENTRUN];
			}
			set {
				fields[BSTATEMENTRUN] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bStatementsAutoNumbers {
			get {
				return (Boolean)fields[BSTATEMENTSAUTONUMBERS];
			}
			set {
				fields[BSTATEMENTSAUTONUMBERS] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 iStatementPadLength {
			get {
				return (Int32)fields[ISTATEMENTPADLENGTH];
			}
			set {
				fields[ISTATEMENTPADLENGTH] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bStatementUniqueNumber {
			get {
				return (Boolean)fields[BSTATEMENTUNIQUENUMBER];
			}
			set {
				fields[BSTATEMENTUNIQUENUMBER] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bForceStatementReference {
			get {
				return (Boolean)fields[BFORCESTATEMENTREFERENCE];
			}
			set {
				fields[BFORCESTATEMENTREFERENCE] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public string cStatementPrefix {
			get {
				return (string)fields[CSTATEMENTPREFIX];
			}
			set {
				if (value == null) {
					value = string.Empty;
				} 
				else if (value.Length > 20) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cStatementPrefix' in table 'CliDef' accepts a maximum character length of 20.");
				
				fields[CSTATEMENTPREFIX] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bMBIgnoreServiceonAllocs {
			get {
				return (Boolean)fields[BMBIGNORESERVICEONALLOCS];
			}
			set {
				fields[BMBIGNORESERVICEONALLOCS] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 CliDef_iBranchID {
			get {
				return (Int32)fields[CLIDEF_IBRANCHID];
			}
			set {
				fields[CLIDEF_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public DateTime CliDef_dCreatedDate {
			get {
				if (fields[CLIDEF_DCREATEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime)fields[CLIDEF_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public DateTime CliDef_dModifiedDate {
			get {
				if (fields[CLIDEF_DMODIFIEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime)fields[CLIDEF_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 CliDef_iCreatedBranchID {
			get {
				return (Int32)fields[CLIDEF_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 CliDef_iModifiedBranchID {
			get {
				return (Int32)fields[CLIDEF_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 CliDef_iCreatedAgentID {
			get {
				return (Int32)fields[CLIDEF_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Int32 CliDef_iModifiedAgentID {
			get {
				return (Int32)fields[CLIDEF_IMODIFIEDAGENTID];
			}
		}
		/// <summary>
		/// Primary access to the underlying database field is an associated property of the same name as the database field
		/// </summary>
		public Boolean bUseQuickEntry {
			get {
				return (Boolean)fields[BUSEQUICKENTRY];
			}
			set {
				fields[BUSEQUICKENTRY] = value;
			}
		}


		public override object Clone() {
			DBCliDef clone = MemberwiseClone() as DBCliDef;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}


	}
}
