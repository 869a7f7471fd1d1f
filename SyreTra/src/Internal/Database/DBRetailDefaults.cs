/*
 * Maps one row of the [_retDefaults] table to an object and runs that row's SQL. Each column is
 * declared with a typed default, is held in inherited field collections, and is read or written
 * through typed properties. Loading goes from GetRecord to Get(int) to Get(string), which appends
 * a where fragment to a select and hands the reader to readFields. GetID and List run their own
 * concatenated selects and need no loaded object. Insert sends every writable field and stores the
 * new identity, Update sends only modified fields keyed by idRetailDefaults, and Delete matches on
 * read-only fields or on a given id. Every command enlists in DatabaseContext.DBTransaction when
 * one exists and uses the shared default timeout; Update and both Deletes hand their SQL to a
 * stream instead of running it when Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Column values live in collections that are not declared here, so they come from
	/// RecordWrapperBase: fields, writableFields, modifiedFields, readOnlyFields and rawFields. The
	/// properties and SQL methods below index those collections by column name.
	/// </summary>
	internal class DBRetailDefaults : RecordWrapperBase, ICacheable
	{
		#region Field Name Constants

		/// <summary>
		/// The name of the database table that this class encapsulates
		/// </summary>
		public new const string TABLENAME = "_retDefaults";

		/// <summary>
		/// Each constant serves as the key under which a value is stored in the field collections.
		/// It is also used verbatim as the column name, and with "@" in front as the parameter
		/// name, in the generated SQL. Its text must therefore match the database column exactly,
		/// or Insert, Update and Delete will produce invalid SQL.
		/// </summary>
		public const string IDRETAILDEFAULTS = "idRetailDefaults";
		public const string FDEFAULTFLOATAMOUNT = "fDefaultFloatAmount";
		public const string FDEFAULTCASHPICKUPAMOUNT = "fDefaultCashPickupAmount";
		public const string IDEFAULTCUSTOMERID = "iDefaultCustomerID";
		public const string IMODELCUSTOMERID = "iModelCustomerID";
		public const string CAUTONUMBRANCHPREFIX = "cAutoNumBranchPrefix";
		public const string IDOCKETTRCODEID = "iDocketTrCodeID";
		public const string IDOCKETADJTRCODEID = "iDocketAdjTrCodeID";
		public const string ICASHUPBANKTRCODEID = "iCashUpBankTrCodeID";
		public const string ICASHUPEXCESSTRCODEID = "iCashUpExcessTrCodeID";
		public const string ICASHUPSHORTAGETRCODEID = "iCashUpShortageTrCodeID";
		public const string IPETTYCASHADVANCEDTRCODEID = "iPettyCashAdvancedTrCodeID";
		public const string IPETTYCASHPROCESSEDTRCODEID = "iPettyCashProcessedTrCodeID";
		public const string CPOLEDISPLAYDEF1 = "cPoleDisplayDef1";
		public const string CPOLEDISPLAYDEF2 = "cPoleDisplayDef2";
		public const string IRECEIPTDISCOUNTTRCODEID = "iReceiptDiscountTrCodeID";
		public const string BALLOCATIONPROMPT = "bAllocationPrompt";
		public const string BVARIABLEBARCODESENABLED = "bVariableBarcodesEnabled";
		public const string IVARIABLEBARCODEPRICELISTID = "iVariableBarcodePriceListID";
		public const string IDELIVERYMETHODDEFAULTID = "iDeliveryMethodDefaultID";
		public const string BDOCKETFORCEREPS = "bDocketForceReps";
		public const string BDOCKETPROMPTFORCUSTOMERACCOUNT = "bDocketPromptForCustomerAccount";
		public const string BPETTYCASHADVANCEAUTHORISATION = "bPettyCashAdvanceAuthorisation";
		public const string FPETTYCASHADVANCELIMIT = "fPettyCashAdvanceLimit";
		public const string BRESTRICTPETTYCASHADVANCE = "bRestrictPettyCashAdvance";
		public const string BCASHPICKUPWARNING = "bCashPickupWarning";
		public const string CCASHPICKUPWARNINGMESSAGE = "cCashPickupWarningMessage";
		public const string FCASHPICKUPMAXCASHINTILLLIMIT = "fCashPickupMaxCashInTillLimit";
		public const string BDEPOSITUSE = "bDepositUse";
		public const string BDEPOSITFORCE = "bDepositForce";
		public const string IDEPOSITTRCODEID = "iDepositTrCodeID";
		public const string FDEPOSITMINPERC = "fDepositMinPerc";
		public const string FDEPOSITMINAMNT = "fDepositMinAmnt";
		public const string BDEPOSITALLOW = "bDepositAllow";
		public const string FDEPOSITGREATERTHAN = "fDepositGreaterThan";
		public const string IINACTIVITYTIMEOUT = "iInactivityTimeout";
		public const string IREVERSALINVJRBATCHID = "iReversalInvJrBatchID";
		public const string IREVERSALADJTRCODEID = "iReversalAdjTrCodeID";
		public const string ILAYBYMODELCUSTOMERID = "iLayByModelCustomerID";
		public const string IREVERSALAGENTID = "iReversalAgentID";
		public const string ILAYBYPAYMENTTERMCOUNT = "iLayByPaymentTermCount";
		public const string ILAYBYPAYMENTTERMONDAY = "iLayByPaymentTermOnDay";
		public const string ILAYBYPAYMENTTERMOFEVERY = "iLayByPaymentTermOfEvery";
		public const string FLAYBYDEPOSITMINPERC = "fLayByDepositMinPerc";
		public const string FLAYBYDEPOSITMINAMNT = "fLayByDepositMinAmnt";
		public const string FLAYBYCANCELLATIONPERC = "fLayByCancellationPerc";
		public const string FLAYBYCANCELLATIONAMNT = "fLayByCancellationAmnt";
		public const string ILAYBYCANCELLATIONTRCODEID = "iLayByCancellationTrCodeID";
		public const string BRESERVESTOCKORDERS = "bReserveStockOrders";
		public const string BRESERVESTOCKLAYBYS = "bReserveStockLayBys";
		public const string BPROMOAUTOYN = "bPromoAutoYN";
		public const string IPROMOAUTOLENGTH = "iPromoAutoLength";
		public const string IPROMOAUTOALPHALENGTH = "iPromoAutoAlphaLength";
		public const string BUPPERPROMONO = "bUpperPromoNo";
		public const string IKEEPASIDEDAYSTOEXPIRY = "iKeepAsideDaysToExpiry";
		public const string IDISPLAYDOCKETPROMPTFIELDS = "iDisplayDocketPromptFields";
		public const string IFORCEDOCKETPROMPTFIELDS = "iForceDocketPromptFields";
		public const string BLAYBYFIRSTPAYMENTINCURRENTPERIOD = "bLayByFirstPaymentInCurrentPeriod";
		public const string BAUTOADJUST = "bAutoAdjust";
		public const string CDOCKETMODEDOCKETPROMPTFIELDS = "cDocketModeDocketPromptFields";
		public const string CTILLCONFIGPASSWORD = "cTillConfigPassword";
		public const string BDISPLAYDOCKETPROMOTIONCODE = "bDisplayDocketPromotionCode";
		public const string BDISPLAYDOCKETPROMOTIONDESCRIPTION = "bDisplayDocketPromotionDescription";
		public const string FRETURNLIMIT = "fReturnLimit";
		public const string BRETURNAUTHORISATION = "bReturnAuthorisation";
		public const string BRESTRICTRETURN = "bRestrictReturn";
		public const string BPROMOITEMLISTAUTOYN = "bPromoItemListAutoYN";
		public const string BUPPERPROMOITEMLISTNO = "bUpperPromoItemListNo";
		public const string IPROMOITEMLISTAUTOLENGTH = "iPromoItemListAutoLength";
		public const string IPROMOITEMLISTAUTOALPHALENGTH = "iPromoItemListAutoAlphaLength";
		public const string BLAYBYEDIT = "bLayByEdit";
		public const string BLINEFORCEREPS = "bLineForceReps";
		public const string BFLOATPERAGENTORTILL = "bFloatPerAgentOrTill";
		public const string ITRADINGSESSIONDURATION = "iTradingSessionDuration";
		public const string BDISABLETRADEONEXPIRY = "bDisableTradeOnExpiry";
		public const string BFORCESERIALNUMBERS = "bForceSerialNumbers";
		public const string BUSEDOCKETROUNDINGONTENDER = "bUseDocketRoundingOnTender";
		public const string BROUNDINGONCASHTENDERONLY = "bRoundingOnCashTenderOnly";
		public const string IROUNDINGGLACCOUNT = "iRoundingGLAccount";
		public const string BALLOWCASHDRAWERHANDOVER = "bAllowCashDrawerHandover";
		public const string IINVSPLITPROCESSOPTION = "iInvSplitProcessOption";
		public const string BUSEVASAIRTIME = "bUseVASAirtime";
		public const string CVASAIRTIMEMERCHANTID = "cVASAirtimeMerchantID";
		public const string CVASAIRTIMEHOSTURI = "cVASAirtimeHostURI";
		public const string BAUTORESERVESTOCKLAYBYS = "bAutoReserveStockLayBys";
		public const string BFORCEORIGTENDERTYPEONRETURN = "bForceOrigTenderTypeonReturn";
		public const string BLAYBYSAUTOCALCULATEPAYMENTS = "bLayBysAutoCalculatePayments";
		public const string BSETLAYBYONPROMOTIONON = "bSetLaybyOnPromotionOn";
		/// <summary>
		/// The _retDefaults_ names are complete column names, not a prefix this class adds. The two
		/// date columns among them are read back through getters that map DBNull to
		/// Defaults.NullDate.
		/// </summary>
		public const string _RETDEFAULTS_IBRANCHID = "_retDefaults_iBranchID";
		public const string _RETDEFAULTS_DCREATEDDATE = "_retDefaults_dCreatedDate";
		public const string _RETDEFAULTS_DMODIFIEDDATE = "_retDefaults_dModifiedDate";
		public const string _RETDEFAULTS_ICREATEDBRANCHID = "_retDefaults_iCreatedBranchID";
		public const string _RETDEFAULTS_IMODIFIEDBRANCHID = "_retDefaults_iModifiedBranchID";
		public const string _RETDEFAULTS_ICREATEDAGENTID = "_retDefaults_iCreatedAgentID";
		public const string _RETDEFAULTS_IMODIFIEDAGENTID = "_retDefaults_iModifiedAgentID";
		public const string BAUTOADJUSTRESERVED = "bAutoAdjustReserved";
		public const string BUSECURRENCY = "bUseCurrency";
		public const string BUSESELLINGRATE = "bUseSellingRate";
		public const string FMULTICURRENCYVARIANCE = "fMultiCurrencyVariance";
		public const string BROUNDINGONMULTICURRENCYCASHTENDERONLY = "bRoundingOnMultiCurrencyCashTenderOnly";
		#endregion
		#region Constructors

		/// <summary>
		///  A default Blank Constructor for RetailDefaults.
		/// </summary>
		public DBRetailDefaults()
		{
			// The CLR type of each default has to match the cast in its property getter. A literal
			// 0 is boxed as int and 0.0 as double, and unboxing a boxed int as double throws
			// InvalidCastException. Changing a default's literal type therefore breaks the getter
			// on a new, unloaded object.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailDefaults");
			// declare writable fields
			fieldManager.Declare(IDRETAILDEFAULTS, 0);
			fieldManager.Declare(FDEFAULTFLOATAMOUNT, 0.0);
			fieldManager.Declare(FDEFAULTCASHPICKUPAMOUNT, 0.0);
			fieldManager.Declare(IDEFAULTCUSTOMERID, 0);
			fieldManager.Declare(IMODELCUSTOMERID, 0);
			// String columns start as string.Empty, the same value the string setters store when
			// given null, so a new object never hands a null string to its (string) casts.
			fieldManager.Declare(CAUTONUMBRANCHPREFIX, string.Empty);
			fieldManager.Declare(IDOCKETTRCODEID, 0);
			fieldManager.Declare(IDOCKETADJTRCODEID, 0);
			fieldManager.Declare(ICASHUPBANKTRCODEID, 0);
			fieldManager.Declare(ICASHUPEXCESSTRCODEID, 0);
			fieldManager.Declare(ICASHUPSHORTAGETRCODEID, 0);
			fieldManager.Declare(IPETTYCASHADVANCEDTRCODEID, 0);
			fieldManager.Declare(IPETTYCASHPROCESSEDTRCODEID, 0);
			fieldManager.Declare(CPOLEDISPLAYDEF1, string.Empty);
			fieldManager.Declare(CPOLEDISPLAYDEF2, string.Empty);
			fieldManager.Declare(IRECEIPTDISCOUNTTRCODEID, 0);
			fieldManager.Declare(BALLOCATIONPROMPT, false);
			fieldManager.Declare(BVARIABLEBARCODESENABLED, false);
			fieldManager.Declare(IVARIABLEBARCODEPRICELISTID, 0);
			fieldManager.Declare(IDELIVERYMETHODDEFAULTID, 0);
			fieldManager.Declare(BDOCKETFORCEREPS, false);
			fieldManager.Declare(BDOCKETPROMPTFORCUSTOMERACCOUNT, false);
			fieldManager.Declare(BPETTYCASHADVANCEAUTHORISATION, false);
			fieldManager.Declare(FPETTYCASHADVANCELIMIT, 0.0);
			fieldManager.Declare(BRESTRICTPETTYCASHADVANCE, false);
			fieldManager.Declare(BCASHPICKUPWARNING, false);
			fieldManager.Declare(CCASHPICKUPWARNINGMESSAGE, string.Empty);
			fieldManager.Declare(FCASHPICKUPMAXCASHINTILLLIMIT, 0.0);
			fieldManager.Declare(BDEPOSITUSE, false);
			fieldManager.Declare(BDEPOSITFORCE, false);
			fieldManager.Declare(IDEPOSITTRCODEID, 0);
			fieldManager.Declare(FDEPOSITMINPERC, 0.0);
			fieldManager.Declare(FDEPOSITMINAMNT, 0.0);
			fieldManager.Declare(BDEPOSITALLOW, false);
			fieldManager.Declare(FDEPOSITGREATERTHAN, 0.0);
			fieldManager.Declare(IINACTIVITYTIMEOUT, 0);
			fieldManager.Declare(IREVERSALINVJRBATCHID, 0);
			fieldManager.Declare(IREVERSALADJTRCODEID, 0);
			fieldManager.Declare(ILAYBYMODELCUSTOMERID, 0);
			fieldManager.Declare(IREVERSALAGENTID, 0);
			fieldManager.Declare(ILAYBYPAYMENTTERMCOUNT, 0);
			fieldManager.Declare(ILAYBYPAYMENTTERMONDAY, 0);
			fieldManager.Declare(ILAYBYPAYMENTTERMOFEVERY, 0);
			fieldManager.Declare(FLAYBYDEPOSITMINPERC, 0.0);
			fieldManager.Declare(FLAYBYDEPOSITMINAMNT, 0.0);
			fieldManager.Declare(FLAYBYCANCELLATIONPERC, 0.0);
			fieldManager.Declare(FLAYBYCANCELLATIONAMNT, 0.0);
			fieldManager.Declare(ILAYBYCANCELLATIONTRCODEID, 0);
			fieldManager.Declare(BRESERVESTOCKORDERS, false);
			fieldManager.Declare(BRESERVESTOCKLAYBYS, false);
			fieldManager.Declare(BPROMOAUTOYN, false);
			fieldManager.Declare(IPROMOAUTOLENGTH, 0);
			fieldManager.Declare(IPROMOAUTOALPHALENGTH, 0);
			fieldManager.Declare(BUPPERPROMONO, false);
			fieldManager.Declare(IKEEPASIDEDAYSTOEXPIRY, 0);
			fieldManager.Declare(IDISPLAYDOCKETPROMPTFIELDS, 0);
			fieldManager.Declare(IFORCEDOCKETPROMPTFIELDS, 0);
			fieldManager.Declare(BLAYBYFIRSTPAYMENTINCURRENTPERIOD, false);
			fieldManager.Declare(BAUTOADJUST, false);
			fieldManager.Declare(CDOCKETMODEDOCKETPROMPTFIELDS, string.Empty);
			fieldManager.Declare(CTILLCONFIGPASSWORD, string.Empty);
			fieldManager.Declare(BDISPLAYDOCKETPROMOTIONCODE, false);
			fieldManager.Declare(BDISPLAYDOCKETPROMOTIONDESCRIPTION, false);
			fieldManager.Declare(FRETURNLIMIT, 0.0);
			fieldManager.Declare(BRETURNAUTHORISATION, false);
			fieldManager.Declare(BRESTRICTRETURN, false);
			fieldManager.Declare(BPROMOITEMLISTAUTOYN, false);
			fieldManager.Declare(BUPPERPROMOITEMLISTNO, false);
			fieldManager.Declare(IPROMOITEMLISTAUTOLENGTH, 0);
			fieldManager.Declare(IPROMOITEMLISTAUTOALPHALENGTH, 0);
			fieldManager.Declare(BLAYBYEDIT, false);
			fieldManager.Declare(BLINEFORCEREPS, false);
			fieldManager.Declare(BFLOATPERAGENTORTILL, false);
			fieldManager.Declare(ITRADINGSESSIONDURATION, 0);
			fieldManager.Declare(BDISABLETRADEONEXPIRY, false);
			fieldManager.Declare(BFORCESERIALNUMBERS, false);
			fieldManager.Declare(BUSEDOCKETROUNDINGONTENDER, false);
			fieldManager.Declare(BROUNDINGONCASHTENDERONLY, false);
			fieldManager.Declare(IROUNDINGGLACCOUNT, 0);
			fieldManager.Declare(BALLOWCASHDRAWERHANDOVER, false);
			fieldManager.Declare(IINVSPLITPROCESSOPTION, 0);
			fieldManager.Declare(BUSEVASAIRTIME, false);
			fieldManager.Declare(CVASAIRTIMEMERCHANTID, string.Empty);
			fieldManager.Declare(CVASAIRTIMEHOSTURI, string.Empty);
			fieldManager.Declare(BAUTORESERVESTOCKLAYBYS, false);
			fieldManager.Declare(BFORCEORIGTENDERTYPEONRETURN, false);
			fieldManager.Declare(BLAYBYSAUTOCALCULATEPAYMENTS, false);
			fieldManager.Declare(BSETLAYBYONPROMOTIONON, false);
			fieldManager.Declare(_RETDEFAULTS_IBRANCHID, 0);
			// Date columns start at Defaults.NullDate. Insert and Update send that exact value as
			// DBNull.Value, so a date that was never set is stored as SQL NULL.
			fieldManager.Declare(_RETDEFAULTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETDEFAULTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETDEFAULTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETDEFAULTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETDEFAULTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETDEFAULTS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BAUTOADJUSTRESERVED, false);
			fieldManager.Declare(BUSECURRENCY, false);
			fieldManager.Declare(BUSESELLINGRATE, false);
			fieldManager.Declare(FMULTICURRENCYVARIANCE, 0.0);
			fieldManager.Declare(BROUNDINGONMULTICURRENCYCASHTENDERONLY, false);
			// declare read-only fields
			fieldManager.Declare(IDRETAILDEFAULTS, 0, true);

			// Both names are set after all declarations. branchIDFieldName holds the name of the
			// branch column, not a branch id value.
			tableName = TABLENAME;
			branchIDFieldName = _RETDEFAULTS_IBRANCHID;
		}
		#endregion
		#region FACTORY METHODS

		/// <summary>
		///  Get an instance of RetailDefaults using primary key fields.
		/// </summary>
		/// <returns>
		///  The instance of RetailDefaults.
		/// </returns>
		/// <exception cref="EvolutionDatabaseException">if the instance cannot be found.</exception>
		public static DBRetailDefaults GetRecord(int idRetailDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailDefaults from PK");

			// Zero is rejected before any object is built or any query is sent, so GetRecord(0)
			// always throws EvolutionDatabaseException. Negative ids are not checked here; they
			// fail later in Get only if no row matches.
			if (idRetailDefaults == 0)
				throw new EvolutionDatabaseException("Cannot instantiate RetailDefaults with idRetailDefaults == 0");

			// The new object starts with the declared defaults, and Get overwrites them from the
			// loaded row. If no row matches, Get throws and the partly built object is never
			// returned.
			DBRetailDefaults dbClass = new DBRetailDefaults();
			dbClass.Get(idRetailDefaults);
			return dbClass;
		}
		#endregion

		#region METHODS

		/// <summary>
		///  Get this instance from the underlying database.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">for database errors.</exception>
		public override void Get(int idRetailDefaults)
		{
			string idRetailDefaultsAttribute = null;
			// The id is formatted into a where fragment: for example, 42 gives "idRetailDefaults =
			// 42" with the surrounding source indentation and newlines. SQL ignores the extra
			// whitespace, and Get(string) trims it only for its not-found message.
			idRetailDefaultsAttribute = string.Format(@"
				idRetailDefaults = {0} 
			", idRetailDefaults);
			Get(@idRetailDefaultsAttribute);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retDefaults");

			SqlConnection databaseConnection = dbConn;
			// The command text ends in "where ", and the caller's criteria is appended to it
			// unchanged, so criteria must be a complete boolean expression over [_retDefaults]
			// columns. Because of top 1, when several rows match only one of them is loaded, with
			// no defined order among them.
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_retDefaults] where ", databaseConnection);
			// Each command in the class uses DatabaseContext.DefaultCommandTimeout instead of
			// SqlCommand's built-in default.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throws EvolutionException, a different type from the database
			// exceptions below. This check happens before the connection is examined.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retDefaults record without criteria");
			cmd.CommandText += criteria;

			if (databaseConnection == null)
				throw new EvolutionDatabaseException("Record (_retDefaults) cannot be retrieved: database connection has not been initialised.");
			// A closed connection is opened here and left open afterwards; this method never
			// closes the connection itself.
			if (databaseConnection.State == ConnectionState.Closed) databaseConnection.Open();
			// The command must carry the ambient transaction when there is one. SqlClient refuses
			// to execute a command on a connection that has a pending local transaction unless the
			// command is enlisted in it.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// load the resultset
			SqlDataReader reader =  cmd.ExecuteReader(CommandBehavior.SingleRow);
			
			// check if the resultset returned records
			if (!reader.HasRows)
			{
				// The reader is closed before the throw because an open reader occupies the
				// connection and would block later commands on it. The message carries the trimmed
				// criteria, for example "idRetailDefaults = 42" for a call through Get(int).
				reader.Close();
				throw new EvolutionDatabaseException("RetailDefaults record with '{0}' was not found.", criteria.Trim());
			}

			// retrieve the field values
			try
			{
				// HasRows has already guaranteed a row, so Read moves onto it and readFields
				// copies its columns into the field collections. The finally block closes the
				// reader even when readFields throws.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}


		/// <summary>
		/// Gets an ID for the instance using the optional criteria.
		/// </summary>
		/// <param name="criteria">The string to append to the where clause.</param>
		/// <returns>An ID of -1 if there are no matching records.</returns>
		/// <exception cref="EvolutionDatabaseException">for database errors.</exception>
	[DebuggerStepThrough]
	public static int GetID(string criteria)
		{
			// This is shorthand for the three-argument form with no joins and no ordering.
			// criteria must not be null, because that form reads filters.Length.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets an ID for the instance using the optional criteria.
		/// </summary>
		/// <param name="joins">Optional table joins.</param>
		/// <param name="filters">Optional filtering criteria.</param>
		/// <param name="order">Optional ordering.</param>
		/// <returns>An ID of -1 if there are no matching records.</returns>
		/// <exception cref="EvolutionDatabaseException">for database errors.</exception>
	[DebuggerStepThrough]
	public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retDefaults");

			SqlConnection databaseConnection = dbConn;
			// The SQL is built by plain concatenation. joins is appended as given, " where " is
			// added only when filters is non-empty, and " order by " only when order is non-empty.
			// For example, filters "core._retDefaults_iBranchID = 3" with empty joins and order
			// gives "select top 1 idRetailDefaults from [_retDefaults] core  where
			// core._retDefaults_iBranchID = 3". Because of the core alias, joins and filters can
			// qualify columns. filters and order must not be null, while a null joins simply
			// concatenates as nothing.
			SqlCommand cmd = new SqlCommand(("select top 1 idRetailDefaults from [_retDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty)), databaseConnection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Unlike Get(string), this message does not name the table. The check still runs
			// before the connection is opened or used.
			if (databaseConnection == null)
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object id = null;
			if (databaseConnection.State == ConnectionState.Closed) databaseConnection.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, and that case becomes -1. Otherwise
			// the result is unboxed with (int), which requires the column to arrive as a SQL int.
			id = cmd.ExecuteScalar();
			if (id == null)
			{
				return -1;
			}
			else
			{
				return (int)id;
			}
		}

		/// <summary>
		/// Returns a list of records for the instance in a DataTable.
		/// </summary>
		/// <param name="joins">Optional joins.</param>
		/// <param name="filters">Optional filter.</param>
		/// <returns>A DataTable containing the list of records.</returns>
		/// <exception cref="EvolutionDatabaseException">for database errors.</exception>
	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters)
		{
			// Passes an empty order, so rows come back in whatever order the server produces.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a list of records for the instance in a DataTable.
		/// </summary>
		/// <param name="joins">Optional joins.</param>
		/// <param name="filters">Optional filter.</param>
		/// <param name="order">Optional ordering.</param>
		/// <returns>A DataTable containing the list of records.</returns>
		/// <exception cref="EvolutionDatabaseException">for database errors.</exception>
	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retDefaults");

			SqlConnection databaseConnection = dbConn;
			// The same concatenation rules and core alias apply as in GetID, but every column of
			// every matching row is selected. An empty filters lists the whole table.
			SqlCommand cmd = new SqlCommand(("select * from [_retDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty)), databaseConnection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// There is no null check and no Open here. SqlDataAdapter.Fill opens a closed
			// connection itself and closes it again afterwards, while an already open connection
			// is left open.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();
			adapter.SelectCommand = cmd;
			// The transaction is attached before Fill for the same reason as in Get. The
			// DataTable's column types come from the query result, not from the defaults declared
			// in the constructor.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(table);
			return table;
		}



		/// <summary>
		///  Insert a new _retDefaults record using this object.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">If the record cannot be inserted.</exception>
	[DebuggerStepThrough]
	public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retDefaults");

			SqlConnection databaseConnection = dbConn;

			// Insert sends every writable field, not only the changed ones, so properties that
			// were never set are written with their constructor defaults.
			SqlCommand cmd = new SqlCommand("", databaseConnection);
			StringBuilder sql = new StringBuilder();
			// The column list and the values list are built by two separate passes over
			// writableFields.FieldNames, and a third pass adds the parameters, so all three must
			// see the same names in the same order. With fields A and B the text reads insert into
			// [_retDefaults] ( A, B ) values ( @A, @B ) select scope_identity(), with newlines and
			// tabs between the items.
			sql.Append("insert into [_retDefaults] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				// The first name gets a leading space where every later name gets a leading comma,
				// so no stray comma appears before the closing parenthesis.
				if (first) sql.Append("	 "); else sql.Append("	,");
				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first) sql.Append("	 @"); else sql.Append("	,@");
				sql.Append(field + "\n");
				first = false;
			}
			// scope_identity() in the same batch returns the identity created by this insert in
			// this scope, not one created by triggers or by other sessions.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull.Value so the column
				// becomes NULL. Every other value, including other dates, goes through
				// AddWithValue, which infers the SQL type from the CLR type of the stored object.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// The connection is checked only after the SQL and parameters have been built, but
			// still before anything is sent.
			if (databaseConnection == null)
				throw new EvolutionDatabaseException("Record (_retDefaults) cannot be inserted: database connection has not been initialised.");
			if (databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a decimal, so Convert.ToInt32 is used where an unboxing
			// (int) cast would throw. The new key is stored in rawFields under the id name. Insert
			// has no OutputSqlToStream branch, so it always executes against the database.
			rawFields[IDRETAILDEFAULTS] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		///  Update this object to the underlying _retDefaults record.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">If the record cannot be updated.</exception>
	[DebuggerStepThrough]
	public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retDefaults");

			// With no modified fields the method returns before any connection or SQL work.
			// Calling Update on an unchanged record therefore does nothing and never raises the
			// no-rows error.
			if (modifiedFields.Count == 0) return;

			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods in this class use dbConn.
			SqlConnection databaseConnection = DatabaseContext.DBConnection;

			SqlCommand cmd = new SqlCommand("", databaseConnection);
			StringBuilder sql = new StringBuilder();
			// Only modified fields appear in the set list, each written as name = @name. For
			// example, after changing fReturnLimit and bRestrictReturn the text reads update
			// [_retDefaults] set fReturnLimit = @fReturnLimit, bRestrictReturn = @bRestrictReturn
			// where idRetailDefaults = @idRetailDefaults, with newlines and tabs between the
			// items.
			sql.Append("update [_retDefaults] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first) sql.Append("	 "); else sql.Append("	,");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}

			sql.Append("where ");
			sql.Append("idRetailDefaults = @idRetailDefaults\n");
			cmd.CommandText = sql.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				// The same NullDate-to-DBNull rule applies as in Insert, so a date field holding
				// Defaults.NullDate is written as NULL.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key value is read from fields[IDRETAILDEFAULTS], not through the
			// idRetailDefaults property, which reads readOnlyFields.
			cmd.Parameters.AddWithValue("@idRetailDefaults", fields[IDRETAILDEFAULTS]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (databaseConnection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream instead of being executed. The row is then not changed
			// here, and the zero-rows check is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				// A zero row count means no row carried the key by the time the statement ran.
				// This is raised as an exception rather than ignored, so a lost update is never
				// silent.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		///  Delete the underlying _retDefaults record for this object.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">If the record cannot be deleted.</exception>
	[DebuggerStepThrough]
	public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retDefaults");

			SqlConnection databaseConnection = dbConn;

			SqlCommand cmd = new SqlCommand("", databaseConnection);
			// The where clause joins one name = @name test per read-only field with " and ", so
			// every read-only value must match. With idRetailDefaults as the only read-only field,
			// this becomes delete from [_retDefaults] where idRetailDefaults = @idRetailDefaults.
			// With no read-only fields at all, the text ends in "where " and the server rejects
			// it.
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_retDefaults] where ");

			bool first = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first) sql.Append("\n	 and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			cmd.CommandText = sql.ToString();
			foreach (string field in readOnlyFields.FieldNames)
			{
				// Read-only values are sent as stored, without the NullDate conversion that Insert
				// and Update apply.
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (databaseConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The same stream-or-execute branch and zero-rows rule apply as in Update.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		///  Delete a DBRetailDefaults record using Primary Key.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">If the record cannot be deleted.</exception>
	[DebuggerStepThrough]
	public static void Delete(int idRetailDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retDefaults");

			SqlConnection databaseConnection = dbConn;

			SqlCommand cmd = new SqlCommand("", databaseConnection);
			// The static form needs no loaded object, and the key is passed as a parameter rather
			// than formatted into the text. Unlike GetRecord, it does not reject 0; that id
			// matches no row and raises the no-records exception, unless SQL is being streamed.
			cmd.CommandText = @"delete from [_retDefaults] 
				where idRetailDefaults = @idRetailDefaults ";
			cmd.Parameters.AddWithValue("@idRetailDefaults", idRetailDefaults);

			if (databaseConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (databaseConnection.State == ConnectionState.Closed)
				databaseConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion
		#region PROPERTIES

		/// <summary>
		/// The key lives in readOnlyFields rather than fields. The getter unboxes it as int, so it
		/// reads the declared 0 until it is set or a row is loaded.
		/// </summary>
		public int idRetailDefaults
		{
			get { return (int) readOnlyFields[IDRETAILDEFAULTS]; }
			set { readOnlyFields[IDRETAILDEFAULTS] = value; }
		}

		/// <summary>
		/// The plain properties all follow one pattern: the getter unboxes the stored object to the
		/// property type, and the setter stores the boxed value. If the stored value has another
		/// type, such as DBNull, the getter throws InvalidCastException.
		/// </summary>
		public double fDefaultFloatAmount
		{
			get { return (double) fields[FDEFAULTFLOATAMOUNT]; }
			set { fields[FDEFAULTFLOATAMOUNT] = value; }
		}

		public double fDefaultCashPickupAmount
		{
			get { return (double) fields[FDEFAULTCASHPICKUPAMOUNT]; }
			set { fields[FDEFAULTCASHPICKUPAMOUNT] = value; }
		}

		public int iDefaultCustomerID
		{
			get { return (int) fields[IDEFAULTCUSTOMERID]; }
			set { fields[IDEFAULTCUSTOMERID] = value; }
		}

		public int iModelCustomerID
		{
			get { return (int) fields[IMODELCUSTOMERID]; }
			set { fields[IMODELCUSTOMERID] = value; }
		}

		/// <summary>
		/// The string setters share one rule. null is stored as string.Empty and the setter returns
		/// early, while a value longer than the column width throws before anything is stored. Here
		/// the width is 3, so "ABC" is accepted and "ABCD" throws. Length counts UTF-16 code units.
		/// </summary>
		public string cAutoNumBranchPrefix
		{
			get { return (string) fields[CAUTONUMBRANCHPREFIX]; }
			set
			{
				if (value == null)
				{
					fields[CAUTONUMBRANCHPREFIX] = string.Empty;
					return;
				} else if (value.Length > 3)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumBranchPrefix' in table '_retDefaults' accepts a maximum character length of 3.");
				fields[CAUTONUMBRANCHPREFIX] = value;
			}
		}

		public int iDocketTrCodeID
		{
			get { return (int) fields[IDOCKETTRCODEID]; }
			set { fields[IDOCKETTRCODEID] = value; }
		}

		public int iDocketAdjTrCodeID
		{
			get { return (int) fields[IDOCKETADJTRCODEID]; }
			set { fields[IDOCKETADJTRCODEID] = value; }
		}

		public int iCashUpBankTrCodeID
		{
			get { return (int) fields[ICASHUPBANKTRCODEID]; }
			set { fields[ICASHUPBANKTRCODEID] = value; }
		}

		public int iCashUpExcessTrCodeID
		{
			get { return (int) fields[ICASHUPEXCESSTRCODEID]; }
			set { fields[ICASHUPEXCESSTRCODEID] = value; }
		}

		public int iCashUpShortageTrCodeID
		{
			get { return (int) fields[ICASHUPSHORTAGETRCODEID]; }
			set { fields[ICASHUPSHORTAGETRCODEID] = value; }
		}

		public int iPettyCashAdvancedTrCodeID
		{
			get { return (int) fields[IPETTYCASHADVANCEDTRCODEID]; }
			set { fields[IPETTYCASHADVANCEDTRCODEID] = value; }
		}

		public int iPettyCashProcessedTrCodeID
		{
			get { return (int) fields[IPETTYCASHPROCESSEDTRCODEID]; }
			set { fields[IPETTYCASHPROCESSEDTRCODEID] = value; }
		}

		/// <summary>
		/// The limit is 20 characters, checked as in cAutoNumBranchPrefix; cPoleDisplayDef2 below
		/// has the same limit.
		/// </summary>
		public string cPoleDisplayDef1
		{
			get { return (string) fields[CPOLEDISPLAYDEF1]; }
			set
			{
				if (value == null)
				{
					fields[CPOLEDISPLAYDEF1] = string.Empty;
					return;
				} else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPoleDisplayDef1' in table '_retDefaults' accepts a maximum character length of 20.");
				fields[CPOLEDISPLAYDEF1] = value;
			}
		}

		public string cPoleDisplayDef2
		{
			get { return (string) fields[CPOLEDISPLAYDEF2]; }
			set
			{
				if (value == null)
				{
					fields[CPOLEDISPLAYDEF2] = string.Empty;
					return;
				} else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPoleDisplayDef2' in table '_retDefaults' accepts a maximum character length of 20.");
				fields[CPOLEDISPLAYDEF2] = value;
			}
		}

		public int iReceiptDiscountTrCodeID
		{
			get { return (int) fields[IRECEIPTDISCOUNTTRCODEID]; }
			set { fields[IRECEIPTDISCOUNTTRCODEID] = value; }
		}

		public bool bAllocationPrompt
		{
			get { return (bool) fields[BALLOCATIONPROMPT]; }
			set { fields[BALLOCATIONPROMPT] = value; }
		}

		public bool bVariableBarcodesEnabled
		{
			get { return (bool) fields[BVARIABLEBARCODESENABLED]; }
			set { fields[BVARIABLEBARCODESENABLED] = value; }
		}

		public int iVariableBarcodePriceListID
		{
			get { return (int) fields[IVARIABLEBARCODEPRICELISTID]; }
			set { fields[IVARIABLEBARCODEPRICELISTID] = value; }
		}

		public int iDeliveryMethodDefaultID
		{
			get { return (int) fields[IDELIVERYMETHODDEFAULTID]; }
			set { fields[IDELIVERYMETHODDEFAULTID] = value; }
		}

		public bool bDocketForceReps
		{
			get { return (bool) fields[BDOCKETFORCEREPS]; }
			set { fields[BDOCKETFORCEREPS] = value; }
		}

		public bool bDocketPromptForCustomerAccount
		{
			get { return (bool) fields[BDOCKETPROMPTFORCUSTOMERACCOUNT]; }
			set { fields[BDOCKETPROMPTFORCUSTOMERACCOUNT] = value; }
		}

		public bool bPettyCashAdvanceAuthorisation
		{
			get { return (bool) fields[BPETTYCASHADVANCEAUTHORISATION]; }
			set { fields[BPETTYCASHADVANCEAUTHORISATION] = value; }
		}

		/// <summary>
		/// None of the numeric properties checks its range. Negative or zero amounts, percentages
		/// and limits are stored as given, and no relation between paired values such as a minimum
		/// percentage and a minimum amount is enforced here.
		/// </summary>
		public double fPettyCashAdvanceLimit
		{
			get { return (double) fields[FPETTYCASHADVANCELIMIT]; }
			set { fields[FPETTYCASHADVANCELIMIT] = value; }
		}

		public bool bRestrictPettyCashAdvance
		{
			get { return (bool) fields[BRESTRICTPETTYCASHADVANCE]; }
			set { fields[BRESTRICTPETTYCASHADVANCE] = value; }
		}

		public bool bCashPickupWarning
		{
			get { return (bool) fields[BCASHPICKUPWARNING]; }
			set { fields[BCASHPICKUPWARNING] = value; }
		}

		/// <summary>
		/// The limit is 50 characters. A null message is stored as an empty string rather than as
		/// NULL.
		/// </summary>
		public string cCashPickupWarningMessage
		{
			get { return (string) fields[CCASHPICKUPWARNINGMESSAGE]; }
			set
			{
				if (value == null)
				{
					fields[CCASHPICKUPWARNINGMESSAGE] = string.Empty;
					return;
				} else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCashPickupWarningMessage' in table '_retDefaults' accepts a maximum character length of 50.");
				fields[CCASHPICKUPWARNINGMESSAGE] = value;
			}
		}

		public double fCashPickupMaxCashInTillLimit
		{
			get { return (double) fields[FCASHPICKUPMAXCASHINTILLLIMIT]; }
			set { fields[FCASHPICKUPMAXCASHINTILLLIMIT] = value; }
		}

		public bool bDepositUse
		{
			get { return (bool) fields[BDEPOSITUSE]; }
			set { fields[BDEPOSITUSE] = value; }
		}

		public bool bDepositForce
		{
			get { return (bool) fields[BDEPOSITFORCE]; }
			set { fields[BDEPOSITFORCE] = value; }
		}

		public int iDepositTrCodeID
		{
			get { return (int) fields[IDEPOSITTRCODEID]; }
			set { fields[IDEPOSITTRCODEID] = value; }
		}

		public double fDepositMinPerc
		{
			get { return (double) fields[FDEPOSITMINPERC]; }
			set { fields[FDEPOSITMINPERC] = value; }
		}

		public double fDepositMinAmnt
		{
			get { return (double) fields[FDEPOSITMINAMNT]; }
			set { fields[FDEPOSITMINAMNT] = value; }
		}

		public bool bDepositAllow
		{
			get { return (bool) fields[BDEPOSITALLOW]; }
			set { fields[BDEPOSITALLOW] = value; }
		}

		public double fDepositGreaterThan
		{
			get { return (double) fields[FDEPOSITGREATERTHAN]; }
			set { fields[FDEPOSITGREATERTHAN] = value; }
		}

		public int iInactivityTimeout
		{
			get { return (int) fields[IINACTIVITYTIMEOUT]; }
			set { fields[IINACTIVITYTIMEOUT] = value; }
		}

		public int iReversalInvJrBatchID
		{
			get { return (int) fields[IREVERSALINVJRBATCHID]; }
			set { fields[IREVERSALINVJRBATCHID] = value; }
		}

		public int iReversalAdjTrCodeID
		{
			get { return (int) fields[IREVERSALADJTRCODEID]; }
			set { fields[IREVERSALADJTRCODEID] = value; }
		}

		public int iLayByModelCustomerID
		{
			get { return (int) fields[ILAYBYMODELCUSTOMERID]; }
			set { fields[ILAYBYMODELCUSTOMERID] = value; }
		}

		public int iReversalAgentID
		{
			get { return (int) fields[IREVERSALAGENTID]; }
			set { fields[IREVERSALAGENTID] = value; }
		}

		public int iLayByPaymentTermCount
		{
			get { return (int) fields[ILAYBYPAYMENTTERMCOUNT]; }
			set { fields[ILAYBYPAYMENTTERMCOUNT] = value; }
		}

		public int iLayByPaymentTermOnDay
		{
			get { return (int) fields[ILAYBYPAYMENTTERMONDAY]; }
			set { fields[ILAYBYPAYMENTTERMONDAY] = value; }
		}

		public int iLayByPaymentTermOfEvery
		{
			get { return (int) fields[ILAYBYPAYMENTTERMOFEVERY]; }
			set { fields[ILAYBYPAYMENTTERMOFEVERY] = value; }
		}

		public double fLayByDepositMinPerc
		{
			get { return (double) fields[FLAYBYDEPOSITMINPERC]; }
			set { fields[FLAYBYDEPOSITMINPERC] = value; }
		}

		public double fLayByDepositMinAmnt
		{
			get { return (double) fields[FLAYBYDEPOSITMINAMNT]; }
			set { fields[FLAYBYDEPOSITMINAMNT] = value; }
		}

		public double fLayByCancellationPerc
		{
			get { return (double) fields[FLAYBYCANCELLATIONPERC]; }
			set { fields[FLAYBYCANCELLATIONPERC] = value; }
		}

		public double fLayByCancellationAmnt
		{
			get { return (double) fields[FLAYBYCANCELLATIONAMNT]; }
			set { fields[FLAYBYCANCELLATIONAMNT] = value; }
		}

		public int iLayByCancellationTrCodeID
		{
			get { return (int) fields[ILAYBYCANCELLATIONTRCODEID]; }
			set { fields[ILAYBYCANCELLATIONTRCODEID] = value; }
		}

		public bool bReserveStockOrders
		{
			get { return (bool) fields[BRESERVESTOCKORDERS]; }
			set { fields[BRESERVESTOCKORDERS] = value; }
		}

		public bool bReserveStockLayBys
		{
			get { return (bool) fields[BRESERVESTOCKLAYBYS]; }
			set { fields[BRESERVESTOCKLAYBYS] = value; }
		}

		public bool bPromoAutoYN
		{
			get { return (bool) fields[BPROMOAUTOYN]; }
			set { fields[BPROMOAUTOYN] = value; }
		}

		public int iPromoAutoLength
		{
			get { return (int) fields[IPROMOAUTOLENGTH]; }
			set { fields[IPROMOAUTOLENGTH] = value; }
		}

		public int iPromoAutoAlphaLength
		{
			get { return (int) fields[IPROMOAUTOALPHALENGTH]; }
			set { fields[IPROMOAUTOALPHALENGTH] = value; }
		}

		public bool bUpperPromoNo
		{
			get { return (bool) fields[BUPPERPROMONO]; }
			set { fields[BUPPERPROMONO] = value; }
		}

		public int iKeepAsideDaysToExpiry
		{
			get { return (int) fields[IKEEPASIDEDAYSTOEXPIRY]; }
			set { fields[IKEEPASIDEDAYSTOEXPIRY] = value; }
		}

		public int iDisplayDocketPromptFields
		{
			get { return (int) fields[IDISPLAYDOCKETPROMPTFIELDS]; }
			set { fields[IDISPLAYDOCKETPROMPTFIELDS] = value; }
		}

		public int iForceDocketPromptFields
		{
			get { return (int) fields[IFORCEDOCKETPROMPTFIELDS]; }
			set { fields[IFORCEDOCKETPROMPTFIELDS] = value; }
		}

		public bool bLayByFirstPaymentInCurrentPeriod
		{
			get { return (bool) fields[BLAYBYFIRSTPAYMENTINCURRENTPERIOD]; }
			set { fields[BLAYBYFIRSTPAYMENTINCURRENTPERIOD] = value; }
		}

		public bool bAutoAdjust
		{
			get { return (bool) fields[BAUTOADJUST]; }
			set { fields[BAUTOADJUST] = value; }
		}

		/// <summary>
		/// The limit is 400 characters, the widest string column in this class.
		/// </summary>
		public string cDocketModeDocketPromptFields
		{
			get { return (string) fields[CDOCKETMODEDOCKETPROMPTFIELDS]; }
			set
			{
				if (value == null)
				{
					fields[CDOCKETMODEDOCKETPROMPTFIELDS] = string.Empty;
					return;
				} else if (value.Length > 400)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDocketModeDocketPromptFields' in table '_retDefaults' accepts a maximum character length of 400.");
				fields[CDOCKETMODEDOCKETPROMPTFIELDS] = value;
			}
		}

		/// <summary>
		/// The limit is 160 characters. The value is stored and sent exactly as given; this class
		/// applies no transformation to it.
		/// </summary>
		public string cTillConfigPassword
		{
			get { return (string) fields[CTILLCONFIGPASSWORD]; }
			set
			{
				if (value == null)
				{
					fields[CTILLCONFIGPASSWORD] = string.Empty;
					return;
				} else if (value.Length > 160)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTillConfigPassword' in table '_retDefaults' accepts a maximum character length of 160.");
				fields[CTILLCONFIGPASSWORD] = value;
			}
		}

		public bool bDisplayDocketPromotionCode
		{
			get { return (bool) fields[BDISPLAYDOCKETPROMOTIONCODE]; }
			set { fields[BDISPLAYDOCKETPROMOTIONCODE] = value; }
		}

		public bool bDisplayDocketPromotionDescription
		{
			get { return (bool) fields[BDISPLAYDOCKETPROMOTIONDESCRIPTION]; }
			set { fields[BDISPLAYDOCKETPROMOTIONDESCRIPTION] = value; }
		}

		public double fReturnLimit
		{
			get { return (double) fields[FRETURNLIMIT]; }
			set { fields[FRETURNLIMIT] = value; }
		}

		public bool bReturnAuthorisation
		{
			get { return (bool) fields[BRETURNAUTHORISATION]; }
			set { fields[BRETURNAUTHORISATION] = value; }
		}

		public bool bRestrictReturn
		{
			get { return (bool) fields[BRESTRICTRETURN]; }
			set { fields[BRESTRICTRETURN] = value; }
		}

		public bool bPromoItemListAutoYN
		{
			get { return (bool) fields[BPROMOITEMLISTAUTOYN]; }
			set { fields[BPROMOITEMLISTAUTOYN] = value; }
		}

		public bool bUpperPromoItemListNo
		{
			get { return (bool) fields[BUPPERPROMOITEMLISTNO]; }
			set { fields[BUPPERPROMOITEMLISTNO] = value; }
		}

		public int iPromoItemListAutoLength
		{
			get { return (int) fields[IPROMOITEMLISTAUTOLENGTH]; }
			set { fields[IPROMOITEMLISTAUTOLENGTH] = value; }
		}

		public int iPromoItemListAutoAlphaLength
		{
			get { return (int) fields[IPROMOITEMLISTAUTOALPHALENGTH]; }
			set { fields[IPROMOITEMLISTAUTOALPHALENGTH] = value; }
		}

		public bool bLayByEdit
		{
			get { return (bool) fields[BLAYBYEDIT]; }
			set { fields[BLAYBYEDIT] = value; }
		}

		public bool bLineForceReps
		{
			get { return (bool) fields[BLINEFORCEREPS]; }
			set { fields[BLINEFORCEREPS] = value; }
		}

		public bool bFloatPerAgentOrTill
		{
			get { return (bool) fields[BFLOATPERAGENTORTILL]; }
			set { fields[BFLOATPERAGENTORTILL] = value; }
		}

		public int iTradingSessionDuration
		{
			get { return (int) fields[ITRADINGSESSIONDURATION]; }
			set { fields[ITRADINGSESSIONDURATION] = value; }
		}

		public bool bDisableTradeOnExpiry
		{
			get { return (bool) fields[BDISABLETRADEONEXPIRY]; }
			set { fields[BDISABLETRADEONEXPIRY] = value; }
		}

		public bool bForceSerialNumbers
		{
			get { return (bool) fields[BFORCESERIALNUMBERS]; }
			set { fields[BFORCESERIALNUMBERS] = value; }
		}

		public bool bUseDocketRoundingOnTender
		{
			get { return (bool) fields[BUSEDOCKETROUNDINGONTENDER]; }
			set { fields[BUSEDOCKETROUNDINGONTENDER] = value; }
		}

		public bool bRoundingOnCashTenderOnly
		{
			get { return (bool) fields[BROUNDINGONCASHTENDERONLY]; }
			set { fields[BROUNDINGONCASHTENDERONLY] = value; }
		}

		public int iRoundingGLAccount
		{
			get { return (int) fields[IROUNDINGGLACCOUNT]; }
			set { fields[IROUNDINGGLACCOUNT] = value; }
		}

		public bool bAllowCashDrawerHandover
		{
			get { return (bool) fields[BALLOWCASHDRAWERHANDOVER]; }
			set { fields[BALLOWCASHDRAWERHANDOVER] = value; }
		}

		public int iInvSplitProcessOption
		{
			get { return (int) fields[IINVSPLITPROCESSOPTION]; }
			set { fields[IINVSPLITPROCESSOPTION] = value; }
		}

		public bool bUseVASAirtime
		{
			get { return (bool) fields[BUSEVASAIRTIME]; }
			set { fields[BUSEVASAIRTIME] = value; }
		}

		/// <summary>
		/// The limit is 40 characters, with the same null-to-empty rule.
		/// </summary>
		public string cVASAirtimeMerchantID
		{
			get { return (string) fields[CVASAIRTIMEMERCHANTID]; }
			set
			{
				if (value == null)
				{
					fields[CVASAIRTIMEMERCHANTID] = string.Empty;
					return;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVASAirtimeMerchantID' in table '_retDefaults' accepts a maximum character length of 40.");
				fields[CVASAIRTIMEMERCHANTID] = value;
			}
		}

		/// <summary>
		/// The limit is 150 characters. Only the length is checked, not the form of the text.
		/// </summary>
		public string cVASAirtimeHostURI
		{
			get { return (string) fields[CVASAIRTIMEHOSTURI]; }
			set
			{
				if (value == null)
				{
					fields[CVASAIRTIMEHOSTURI] = string.Empty;
					return;
				} else if (value.Length > 150)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVASAirtimeHostURI' in table '_retDefaults' accepts a maximum character length of 150.");
				fields[CVASAIRTIMEHOSTURI] = value;
			}
		}

		public bool bAutoReserveStockLayBys
		{
			get { return (bool) fields[BAUTORESERVESTOCKLAYBYS]; }
			set { fields[BAUTORESERVESTOCKLAYBYS] = value; }
		}

		public bool bForceOrigTenderTypeonReturn
		{
			get { return (bool) fields[BFORCEORIGTENDERTYPEONRETURN]; }
			set { fields[BFORCEORIGTENDERTYPEONRETURN] = value; }
		}

		public bool bLayBysAutoCalculatePayments
		{
			get { return (bool) fields[BLAYBYSAUTOCALCULATEPAYMENTS]; }
			set { fields[BLAYBYSAUTOCALCULATEPAYMENTS] = value; }
		}

		public bool bSetLaybyOnPromotionOn
		{
			get { return (bool) fields[BSETLAYBYONPROMOTIONON]; }
			set { fields[BSETLAYBYONPROMOTIONON] = value; }
		}

		/// <summary>
		/// This is the column whose name the constructor assigns to branchIDFieldName. Unlike the
		/// other _retDefaults_ columns, it has a setter.
		/// </summary>
		public int _retDefaults_iBranchID
		{
			get { return (int) fields[_RETDEFAULTS_IBRANCHID]; }
			set { fields[_RETDEFAULTS_IBRANCHID] = value; }
		}

		/// <summary>
		/// There is no setter. A stored DBNull is returned as Defaults.NullDate, the same value
		/// Insert and Update turn back into NULL, so callers compare against Defaults.NullDate
		/// instead of checking for DBNull.
		/// </summary>
		public DateTime _retDefaults_dCreatedDate
		{
			get
			{
				if (fields[_RETDEFAULTS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RETDEFAULTS_DCREATEDDATE]; }
		}

		/// <summary>
		/// Uses the same DBNull-to-NullDate mapping as the created date, and likewise has no
		/// setter.
		/// </summary>
		public DateTime _retDefaults_dModifiedDate
		{
			get
			{
				if (fields[_RETDEFAULTS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RETDEFAULTS_DMODIFIEDDATE]; }
		}

		/// <summary>
		/// This property is get-only and reads the declared 0 unless a loaded row supplies a value.
		/// The modified-branch and the two agent properties below work the same way.
		/// </summary>
		public int _retDefaults_iCreatedBranchID
		{
			get { return (int) fields[_RETDEFAULTS_ICREATEDBRANCHID]; }
		}

		public int _retDefaults_iModifiedBranchID
		{
			get { return (int) fields[_RETDEFAULTS_IMODIFIEDBRANCHID]; }
		}

		public int _retDefaults_iCreatedAgentID
		{
			get { return (int) fields[_RETDEFAULTS_ICREATEDAGENTID]; }
		}

		public int _retDefaults_iModifiedAgentID
		{
			get { return (int) fields[_RETDEFAULTS_IMODIFIEDAGENTID]; }
		}

		public bool bAutoAdjustReserved
		{
			get { return (bool) fields[BAUTOADJUSTRESERVED]; }
			set { fields[BAUTOADJUSTRESERVED] = value; }
		}

		public bool bUseCurrency
		{
			get { return (bool) fields[BUSECURRENCY]; }
			set { fields[BUSECURRENCY] = value; }
		}

		public bool bUseSellingRate
		{
			get { return (bool) fields[BUSESELLINGRATE]; }
			set { fields[BUSESELLINGRATE] = value; }
		}

		public double fMultiCurrencyVariance
		{
			get { return (double) fields[FMULTICURRENCYVARIANCE]; }
			set { fields[FMULTICURRENCYVARIANCE] = value; }
		}

		public bool bRoundingOnMultiCurrencyCashTenderOnly
		{
			get { return (bool) fields[BROUNDINGONMULTICURRENCYCASHTENDERONLY]; }
			set { fields[BROUNDINGONMULTICURRENCYCASHTENDERONLY] = value; }
		}
		#endregion
		#region Clone
		/// <summary>
		/// Creates a copy of a persisted object.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public override object Clone()
		{
			// MemberwiseClone copies every field, including the fieldManager reference. Without
			// the next two lines, the clone and the original would share one fieldManager
			// instance.
			DBRetailDefaults clone = MemberwiseClone() as DBRetailDefaults;
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			// Runs on the clone after its fieldManager has been replaced above, so it works from
			// the clone's own copy rather than the original's.
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
