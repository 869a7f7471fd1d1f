/*
 * Wraps one row of the _retDefaults table. The constructor registers every column with a typed
 * default, and the typed properties read and write those values through the inherited field
 * collections. Get loads a row by appending caller criteria to a top-1 select and passing the row
 * to readFields. Insert and Update build parameterised statements from the writable and modified
 * field sets, and the two Delete methods remove a row either by the key fields or by an explicit
 * id. Database methods open a closed connection and enlist in DatabaseContext.DBTransaction when
 * it is set; Update and Delete can hand their command to Defaults.AddCommandToStream instead of
 * running it.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for _retDefaults. The constants below serve both as keys into the field
	/// collections and as the column names written into the SQL that Insert, Update and Delete
	/// generate, so each constant's text must match its column exactly.
	/// </summary>
	internal class DBRetailDefaults : RecordWrapperBase, ICacheable
	{
		/*	Constants	*/
		public const string TABLENAME = "_retDefaults";
		/// <summary>
		/// Primary key column; Get(int), Update and the static Delete all filter on this name.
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
		/// Branch and audit columns carry a table prefix. The created and modified ones are exposed
		/// below through getters only, so this class reads them but never assigns them through a
		/// property.
		/// </summary>
		public const string _RETDEFAULTS_IBRANCHID = "_retDefaults_iBranchID";
		public const string _RETDEFAULTS_DCREATEDDATE = "_retDefaults_dCreatedDate";
		public const string _RETDEFAULTS_DMODIFIEDDATE = "_retDefaults_dModifiedDate";
		public const string _RETDEFAULTS_ICREATEDBRANCHID = "_retDefaults_iCreatedBranchID";
		public const string _RETDEFAULTS_IMODIFIEDBRANCHID = "_retDefaults_iModifiedBranchID";
		public const string _RETDEFAULTS_ICREATEDAGENTID = "_retDefaults_iCreatedAgentID";
		public const string _RETDEFAULTS_IMODIFIEDAGENTID = "_retDefaults_iModifiedAgentID";
		/// <summary>
		/// Columns declared after the audit block are handled exactly like the earlier ones; their
		/// place in the list has no effect on the generated SQL beyond the order of the field sets.
		/// </summary>
		public const string BAUTOADJUSTRESERVED = "bAutoAdjustReserved";
		public const string BUSECURRENCY = "bUseCurrency";
		public const string BUSESELLINGRATE = "bUseSellingRate";
		public const string FMULTICURRENCYVARIANCE = "fMultiCurrencyVariance";
		public const string BROUNDINGONMULTICURRENCYCASHTENDERONLY = "bRoundingOnMultiCurrencyCashTenderOnly";
		//	Constructor
		public DBRetailDefaults()
		{
			// Trace output is written only when Defaults.TraceSwitch is at verbose level; the same
			// pattern opens every database method below.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailDefaults");
			// Each Declare gives a field its starting value, and that value's type is what the
			// matching property later unboxes. A new wrapper therefore reads as all zeros, false,
			// empty strings and Defaults.NullDate until Get fills it.
			fieldManager.Declare(IDRETAILDEFAULTS, 0);
			// The (double)0 casts keep these defaults boxed as double; unboxing a boxed int with a
			// (double) cast throws InvalidCastException, so a plain 0 here would break the double
			// getters.
			fieldManager.Declare(FDEFAULTFLOATAMOUNT, (double)0);
			fieldManager.Declare(FDEFAULTCASHPICKUPAMOUNT, (double)0);
			fieldManager.Declare(IDEFAULTCUSTOMERID, 0);
			fieldManager.Declare(IMODELCUSTOMERID, 0);
			// String defaults are string.Empty, matching the setters below, which also store
			// string.Empty when handed null.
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
			fieldManager.Declare(FPETTYCASHADVANCELIMIT, (double)0);
			fieldManager.Declare(BRESTRICTPETTYCASHADVANCE, false);
			fieldManager.Declare(BCASHPICKUPWARNING, false);
			fieldManager.Declare(CCASHPICKUPWARNINGMESSAGE, string.Empty);
			fieldManager.Declare(FCASHPICKUPMAXCASHINTILLLIMIT, (double)0);
			fieldManager.Declare(BDEPOSITUSE, false);
			fieldManager.Declare(BDEPOSITFORCE, false);
			fieldManager.Declare(IDEPOSITTRCODEID, 0);
			fieldManager.Declare(FDEPOSITMINPERC, (double)0);
			fieldManager.Declare(FDEPOSITMINAMNT, (double)0);
			fieldManager.Declare(BDEPOSITALLOW, false);
			fieldManager.Declare(FDEPOSITGREATERTHAN, (double)0);
			fieldManager.Declare(IINACTIVITYTIMEOUT, 0);
			fieldManager.Declare(IREVERSALINVJRBATCHID, 0);
			fieldManager.Declare(IREVERSALADJTRCODEID, 0);
			fieldManager.Declare(ILAYBYMODELCUSTOMERID, 0);
			fieldManager.Declare(IREVERSALAGENTID, 0);
			fieldManager.Declare(ILAYBYPAYMENTTERMCOUNT, 0);
			fieldManager.Declare(ILAYBYPAYMENTTERMONDAY, 0);
			fieldManager.Declare(ILAYBYPAYMENTTERMOFEVERY, 0);
			fieldManager.Declare(FLAYBYDEPOSITMINPERC, (double)0);
			fieldManager.Declare(FLAYBYDEPOSITMINAMNT, (double)0);
			fieldManager.Declare(FLAYBYCANCELLATIONPERC, (double)0);
			fieldManager.Declare(FLAYBYCANCELLATIONAMNT, (double)0);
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
			fieldManager.Declare(FRETURNLIMIT, (double)0);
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
			// Dates start as Defaults.NullDate. Insert and Update send that value as DBNull, and
			// the date getters turn DBNull back into Defaults.NullDate, so an unset date survives
			// a round trip.
			fieldManager.Declare(_RETDEFAULTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETDEFAULTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETDEFAULTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETDEFAULTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETDEFAULTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETDEFAULTS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BAUTOADJUSTRESERVED, false);
			fieldManager.Declare(BUSECURRENCY, false);
			fieldManager.Declare(BUSESELLINGRATE, false);
			fieldManager.Declare(FMULTICURRENCYVARIANCE, (double)0);
			fieldManager.Declare(BROUNDINGONMULTICURRENCYCASHTENDERONLY, false);
			// Identity fields
			fieldManager.Declare(IDRETAILDEFAULTS, 0, true); // Primary key - Identity 
			// Table Properties
			tableName = TABLENAME;
			// Records in inherited members which table this wrapper targets and which of its
			// columns holds the branch id (the same field exposed as _retDefaults_iBranchID).
			branchIDFieldName = _RETDEFAULTS_IBRANCHID;
		} // New

		//  Record retrieval : Own PK
		public static DBRetailDefaults GetRecord(int idRetailDefaults)
		{
			// Builds a fresh wrapper and loads it by key. An id of 0 is refused before any query,
			// since 0 is also the unloaded default the constructor gives the key.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailDefaults from PK");
			if (idRetailDefaults == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate RetailDefaults with idRetailDefaults == 0");
			}
			DBRetailDefaults record = new DBRetailDefaults();
			// Throws from Get when no row matches, so a returned record has always been filled
			// from the database.
			record.Get(idRetailDefaults);
			return record;
		}

		public override void Get(int idRetailDefaults)
		{
			// Formats the key straight into the criteria text. For example, 42 becomes
			// "idRetailDefaults = 42" with surrounding whitespace, which Get(string) then appends
			// after its where.
			string criteria = null;
			criteria = string.Format(@"
				idRetailDefaults = {0} 
			", idRetailDefaults);
			Get(criteria);
		}// Get

		/// <summary>
		/// Loads the first row matching a raw SQL condition. The criteria is appended after "where"
		/// as typed, so it must be a complete condition over _retDefaults columns.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retDefaults");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The command text already ends in "where ", so it is only valid once the criteria has
			// been appended below.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_retDefaults] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria is rejected before the connection is touched, because
			// appending nothing would leave a statement ending in "where ".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _retDefaults record without criteria");
			}
			cmd.CommandText += criteria;
			// A SqlCommand can be built with a null connection, so the null check only needs to
			// come before execution.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_retDefaults) cannot be retrieved: database connection has not been initialised.");
			}
			// An already open connection is reused as is, and this method does not close it
			// afterwards.
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// ADO.NET requires a command on a connection with a pending local transaction to carry
			// that transaction, otherwise execution throws InvalidOperationException; this keeps
			// reads inside the caller's transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow asks the provider for at most one row, in line with the top 1 in the text.
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// With no match the reader is closed here, because the try/finally below has not been
			// entered yet. The message carries the trimmed criteria, e.g. "idRetailDefaults = 42".
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("RetailDefaults record with '{0}' was not found.", criteria.Trim());
			}
			// Only the first row is read and copied into the field collections by readFields. The
			// finally block closes the reader even if readFields throws; a reader left open would
			// block other commands on the same connection.
			try
			{
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}// Get( string criteria )

		//  GetID method
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Treats the criteria as the filter, with no joins or ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}// GetID

		/// <summary>
		/// Returns the key of the first row matched, or -1 when nothing matches. filters and order
		/// must not be null because their Length is read, but either may be empty to leave out its
		/// clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retDefaults");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased as core so joins and filters can qualify its columns. For
			// example, joins "", filters "iInactivityTimeout > 0" and order "idRetailDefaults"
			// give "select top 1 idRetailDefaults from [_retDefaults] core  where
			// iInactivityTimeout > 0 order by idRetailDefaults".
			SqlCommand cmd = new SqlCommand(@"select top 1 idRetailDefaults from [_retDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) + @"", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object outID = null;
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// ExecuteScalar returns null when the query yields no row, which is mapped to -1;
			// otherwise the boxed key is unboxed as int.
			outID = cmd.ExecuteScalar();
			if (outID == null)
			{
				return -1;
			}
			return (int)outID;
		} // GetID


		//  List method
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Lists matching rows in the table's natural order by passing an empty order.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every column of each matching row as a DataTable, built from joins, filters and
		/// order in the same way as GetID; the table is empty when nothing matches.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retDefaults");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"select * from [_retDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) + @"", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why no explicit Open appears here.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			adapter.Fill(result);
			return result;

		} // List

		//  Insert method
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retDefaults");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_retDefaults] (\n");
			// The first flag puts a space before the first name and a comma before every later
			// one. With fields A and B the text becomes "insert into [_retDefaults] (\n\t
			// A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect scope_identity() ".
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sql.Append("	 ");
				}
				else
				{
					sql.Append("	,");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			// The values list must be built from the same field set in the same order as the
			// column list, so that each @name lines up with its column.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sql.Append("	 @");
				}
				else
				{
					sql.Append("	,@");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity returns the identity value generated by this insert in the current
			// scope, as a numeric; ExecuteScalar below reads it.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();
			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as DBNull, so unset dates are stored
				// as NULL rather than as that placeholder value.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The connection check comes after the command is fully built; nothing has been sent
			// to the server before this point.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_retDefaults) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Convert.ToInt32 handles the numeric that scope_identity returns, which a plain (int)
			// unbox would reject. The key is written to rawFields.
			rawFields[IDRETAILDEFAULTS] = Convert.ToInt32(cmd.ExecuteScalar());
		}//	New

		//  Update method
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retDefaults");
			// Skip this query if there are no fields to update
			if (modifiedFields.Count == 0)
			{
				return;
			}
			// Takes its connection from DatabaseContext.DBConnection, whereas the other methods
			// here read RecordWrapperBase.dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(@"", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_retDefaults] set\n");
			bool first = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
				{
					sql.Append("	 ");
				}
				else
				{
					sql.Append("	,");
				}
				// Each modified field becomes "name = @name". For example, a changed fReturnLimit
				// adds "fReturnLimit = @fReturnLimit" to the set list.
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idRetailDefaults = @idRetailDefaults" + "\n");
			cmd.CommandText = sql.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key value for the where clause is read from fields, not from readOnlyFields.
			cmd.Parameters.AddWithValue("@idRetailDefaults", fields[IDRETAILDEFAULTS]);
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream instead of running, so the zero-rows check below does
			// not apply.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero rows affected means no row has this key any more, and that is reported as
				// an exception rather than ignored.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}// Update

		//	Delete Method
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retDefaults");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_retDefaults] where ");
			bool first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Every name after the first is prefixed with "and", so each listed field must
				// match for the row to be removed.
				if (!first)
				{
					sql.Append("\n	 and ");
				}
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sql.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Parameter values come from fields, one per name in readOnlyFields.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Streaming mode skips execution here too, so nothing is deleted and no row count is
			// checked.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		//	Delete method
		[DebuggerStepThrough]
		public static void Delete(int idRetailDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retDefaults");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"", conn);
			cmd.CommandText = @"delete from [_retDefaults] 
				where idRetailDefaults = @idRetailDefaults ";
			cmd.Parameters.AddWithValue("@idRetailDefaults", idRetailDefaults);
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Throws when no row had this id, so deleting the same id twice fails on the
				// second call.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		//  Primary Key Accessor
		public int idRetailDefaults
		{
			get
			{
				return (int)readOnlyFields[IDRETAILDEFAULTS];
			}
			set
			{
				readOnlyFields[IDRETAILDEFAULTS] = value;
			}
		}

		//	Properties

		public double fDefaultFloatAmount
		{
			get
			{
				return (double)fields[FDEFAULTFLOATAMOUNT];
			}
			set
			{
				fields[FDEFAULTFLOATAMOUNT] = value;
			}
		}

		public double fDefaultCashPickupAmount
		{
			get
			{
				return (double)fields[FDEFAULTCASHPICKUPAMOUNT];
			}
			set
			{
				fields[FDEFAULTCASHPICKUPAMOUNT] = value;
			}
		}

		public int iDefaultCustomerID
		{
			get
			{
				return (int)fields[IDEFAULTCUSTOMERID];
			}
			set
			{
				fields[IDEFAULTCUSTOMERID] = value;
			}
		}

		public int iModelCustomerID
		{
			get
			{
				return (int)fields[IMODELCUSTOMERID];
			}
			set
			{
				fields[IMODELCUSTOMERID] = value;
			}
		}

		/// <summary>
		/// Prefix limited to 3 characters by the setter below.
		/// </summary>
		public string cAutoNumBranchPrefix
		{
			get
			{
				return (string)fields[CAUTONUMBRANCHPREFIX];
			}
			// Setting null stores string.Empty. Longer values are refused before anything is
			// stored, so the field keeps its old value: "ABC" is accepted, "ABCD" (length 4)
			// throws.
			set
			{
				if (value == null)
				{
					fields[CAUTONUMBRANCHPREFIX] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 3)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumBranchPrefix' in table '_retDefaults' accepts a maximum character length of 3.");
					}
				}
				fields[CAUTONUMBRANCHPREFIX] = value;
			}
		}

		public int iDocketTrCodeID
		{
			get
			{
				return (int)fields[IDOCKETTRCODEID];
			}
			set
			{
				fields[IDOCKETTRCODEID] = value;
			}
		}

		public int iDocketAdjTrCodeID
		{
			get
			{
				return (int)fields[IDOCKETADJTRCODEID];
			}
			set
			{
				fields[IDOCKETADJTRCODEID] = value;
			}
		}

		public int iCashUpBankTrCodeID
		{
			get
			{
				return (int)fields[ICASHUPBANKTRCODEID];
			}
			set
			{
				fields[ICASHUPBANKTRCODEID] = value;
			}
		}

		public int iCashUpExcessTrCodeID
		{
			get
			{
				return (int)fields[ICASHUPEXCESSTRCODEID];
			}
			set
			{
				fields[ICASHUPEXCESSTRCODEID] = value;
			}
		}

		public int iCashUpShortageTrCodeID
		{
			get
			{
				return (int)fields[ICASHUPSHORTAGETRCODEID];
			}
			set
			{
				fields[ICASHUPSHORTAGETRCODEID] = value;
			}
		}

		public int iPettyCashAdvancedTrCodeID
		{
			get
			{
				return (int)fields[IPETTYCASHADVANCEDTRCODEID];
			}
			set
			{
				fields[IPETTYCASHADVANCEDTRCODEID] = value;
			}
		}

		public int iPettyCashProcessedTrCodeID
		{
			get
			{
				return (int)fields[IPETTYCASHPROCESSEDTRCODEID];
			}
			set
			{
				fields[IPETTYCASHPROCESSEDTRCODEID] = value;
			}
		}

		/// <summary>
		/// Limited to 20 characters. A 21-character string throws and leaves the stored value
		/// unchanged; null becomes string.Empty.
		/// </summary>
		public string cPoleDisplayDef1
		{
			get
			{
				return (string)fields[CPOLEDISPLAYDEF1];
			}
			set
			{
				if (value == null)
				{
					fields[CPOLEDISPLAYDEF1] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 20)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPoleDisplayDef1' in table '_retDefaults' accepts a maximum character length of 20.");
					}
				}
				fields[CPOLEDISPLAYDEF1] = value;
			}
		}

		/// <summary>
		/// Same 20-character limit and null handling as cPoleDisplayDef1.
		/// </summary>
		public string cPoleDisplayDef2
		{
			get
			{
				return (string)fields[CPOLEDISPLAYDEF2];
			}
			set
			{
				if (value == null)
				{
					fields[CPOLEDISPLAYDEF2] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 20)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPoleDisplayDef2' in table '_retDefaults' accepts a maximum character length of 20.");
					}
				}
				fields[CPOLEDISPLAYDEF2] = value;
			}
		}

		public int iReceiptDiscountTrCodeID
		{
			get
			{
				return (int)fields[IRECEIPTDISCOUNTTRCODEID];
			}
			set
			{
				fields[IRECEIPTDISCOUNTTRCODEID] = value;
			}
		}

		public bool bAllocationPrompt
		{
			get
			{
				return (bool)fields[BALLOCATIONPROMPT];
			}
			set
			{
				fields[BALLOCATIONPROMPT] = value;
			}
		}

		public bool bVariableBarcodesEnabled
		{
			get
			{
				return (bool)fields[BVARIABLEBARCODESENABLED];
			}
			set
			{
				fields[BVARIABLEBARCODESENABLED] = value;
			}
		}

		public int iVariableBarcodePriceListID
		{
			get
			{
				return (int)fields[IVARIABLEBARCODEPRICELISTID];
			}
			set
			{
				fields[IVARIABLEBARCODEPRICELISTID] = value;
			}
		}

		public int iDeliveryMethodDefaultID
		{
			get
			{
				return (int)fields[IDELIVERYMETHODDEFAULTID];
			}
			set
			{
				fields[IDELIVERYMETHODDEFAULTID] = value;
			}
		}

		public bool bDocketForceReps
		{
			get
			{
				return (bool)fields[BDOCKETFORCEREPS];
			}
			set
			{
				fields[BDOCKETFORCEREPS] = value;
			}
		}

		public bool bDocketPromptForCustomerAccount
		{
			get
			{
				return (bool)fields[BDOCKETPROMPTFORCUSTOMERACCOUNT];
			}
			set
			{
				fields[BDOCKETPROMPTFORCUSTOMERACCOUNT] = value;
			}
		}

		public bool bPettyCashAdvanceAuthorisation
		{
			get
			{
				return (bool)fields[BPETTYCASHADVANCEAUTHORISATION];
			}
			set
			{
				fields[BPETTYCASHADVANCEAUTHORISATION] = value;
			}
		}

		public double fPettyCashAdvanceLimit
		{
			get
			{
				return (double)fields[FPETTYCASHADVANCELIMIT];
			}
			set
			{
				fields[FPETTYCASHADVANCELIMIT] = value;
			}
		}

		public bool bRestrictPettyCashAdvance
		{
			get
			{
				return (bool)fields[BRESTRICTPETTYCASHADVANCE];
			}
			set
			{
				fields[BRESTRICTPETTYCASHADVANCE] = value;
			}
		}

		public bool bCashPickupWarning
		{
			get
			{
				return (bool)fields[BCASHPICKUPWARNING];
			}
			set
			{
				fields[BCASHPICKUPWARNING] = value;
			}
		}

		/// <summary>
		/// Limited to 50 characters. Null becomes string.Empty, and a longer value throws without
		/// changing the field.
		/// </summary>
		public string cCashPickupWarningMessage
		{
			get
			{
				return (string)fields[CCASHPICKUPWARNINGMESSAGE];
			}
			set
			{
				if (value == null)
				{
					fields[CCASHPICKUPWARNINGMESSAGE] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 50)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCashPickupWarningMessage' in table '_retDefaults' accepts a maximum character length of 50.");
					}
				}
				fields[CCASHPICKUPWARNINGMESSAGE] = value;
			}
		}

		public double fCashPickupMaxCashInTillLimit
		{
			get
			{
				return (double)fields[FCASHPICKUPMAXCASHINTILLLIMIT];
			}
			set
			{
				fields[FCASHPICKUPMAXCASHINTILLLIMIT] = value;
			}
		}

		public bool bDepositUse
		{
			get
			{
				return (bool)fields[BDEPOSITUSE];
			}
			set
			{
				fields[BDEPOSITUSE] = value;
			}
		}

		public bool bDepositForce
		{
			get
			{
				return (bool)fields[BDEPOSITFORCE];
			}
			set
			{
				fields[BDEPOSITFORCE] = value;
			}
		}

		public int iDepositTrCodeID
		{
			get
			{
				return (int)fields[IDEPOSITTRCODEID];
			}
			set
			{
				fields[IDEPOSITTRCODEID] = value;
			}
		}

		/// <summary>
		/// Minimum percentage and amount are stored independently; nothing here relates one to the
		/// other or checks bounds.
		/// </summary>
		public double fDepositMinPerc
		{
			get
			{
				return (double)fields[FDEPOSITMINPERC];
			}
			set
			{
				fields[FDEPOSITMINPERC] = value;
			}
		}

		public double fDepositMinAmnt
		{
			get
			{
				return (double)fields[FDEPOSITMINAMNT];
			}
			set
			{
				fields[FDEPOSITMINAMNT] = value;
			}
		}

		public bool bDepositAllow
		{
			get
			{
				return (bool)fields[BDEPOSITALLOW];
			}
			set
			{
				fields[BDEPOSITALLOW] = value;
			}
		}

		public double fDepositGreaterThan
		{
			get
			{
				return (double)fields[FDEPOSITGREATERTHAN];
			}
			set
			{
				fields[FDEPOSITGREATERTHAN] = value;
			}
		}

		public int iInactivityTimeout
		{
			get
			{
				return (int)fields[IINACTIVITYTIMEOUT];
			}
			set
			{
				fields[IINACTIVITYTIMEOUT] = value;
			}
		}

		public int iReversalInvJrBatchID
		{
			get
			{
				return (int)fields[IREVERSALINVJRBATCHID];
			}
			set
			{
				fields[IREVERSALINVJRBATCHID] = value;
			}
		}

		public int iReversalAdjTrCodeID
		{
			get
			{
				return (int)fields[IREVERSALADJTRCODEID];
			}
			set
			{
				fields[IREVERSALADJTRCODEID] = value;
			}
		}

		public int iLayByModelCustomerID
		{
			get
			{
				return (int)fields[ILAYBYMODELCUSTOMERID];
			}
			set
			{
				fields[ILAYBYMODELCUSTOMERID] = value;
			}
		}

		public int iReversalAgentID
		{
			get
			{
				return (int)fields[IREVERSALAGENTID];
			}
			set
			{
				fields[IREVERSALAGENTID] = value;
			}
		}

		/// <summary>
		/// The three lay-by payment term values are plain ints with no validation; any
		/// interpretation of them happens outside this wrapper.
		/// </summary>
		public int iLayByPaymentTermCount
		{
			get
			{
				return (int)fields[ILAYBYPAYMENTTERMCOUNT];
			}
			set
			{
				fields[ILAYBYPAYMENTTERMCOUNT] = value;
			}
		}

		public int iLayByPaymentTermOnDay
		{
			get
			{
				return (int)fields[ILAYBYPAYMENTTERMONDAY];
			}
			set
			{
				fields[ILAYBYPAYMENTTERMONDAY] = value;
			}
		}

		public int iLayByPaymentTermOfEvery
		{
			get
			{
				return (int)fields[ILAYBYPAYMENTTERMOFEVERY];
			}
			set
			{
				fields[ILAYBYPAYMENTTERMOFEVERY] = value;
			}
		}

		/// <summary>
		/// Lay-by deposit and cancellation values, like the other doubles, accept any value,
		/// including negatives.
		/// </summary>
		public double fLayByDepositMinPerc
		{
			get
			{
				return (double)fields[FLAYBYDEPOSITMINPERC];
			}
			set
			{
				fields[FLAYBYDEPOSITMINPERC] = value;
			}
		}

		public double fLayByDepositMinAmnt
		{
			get
			{
				return (double)fields[FLAYBYDEPOSITMINAMNT];
			}
			set
			{
				fields[FLAYBYDEPOSITMINAMNT] = value;
			}
		}

		public double fLayByCancellationPerc
		{
			get
			{
				return (double)fields[FLAYBYCANCELLATIONPERC];
			}
			set
			{
				fields[FLAYBYCANCELLATIONPERC] = value;
			}
		}

		public double fLayByCancellationAmnt
		{
			get
			{
				return (double)fields[FLAYBYCANCELLATIONAMNT];
			}
			set
			{
				fields[FLAYBYCANCELLATIONAMNT] = value;
			}
		}

		public int iLayByCancellationTrCodeID
		{
			get
			{
				return (int)fields[ILAYBYCANCELLATIONTRCODEID];
			}
			set
			{
				fields[ILAYBYCANCELLATIONTRCODEID] = value;
			}
		}

		public bool bReserveStockOrders
		{
			get
			{
				return (bool)fields[BRESERVESTOCKORDERS];
			}
			set
			{
				fields[BRESERVESTOCKORDERS] = value;
			}
		}

		public bool bReserveStockLayBys
		{
			get
			{
				return (bool)fields[BRESERVESTOCKLAYBYS];
			}
			set
			{
				fields[BRESERVESTOCKLAYBYS] = value;
			}
		}

		public bool bPromoAutoYN
		{
			get
			{
				return (bool)fields[BPROMOAUTOYN];
			}
			set
			{
				fields[BPROMOAUTOYN] = value;
			}
		}

		/// <summary>
		/// Auto-length settings take any int; no check ties iPromoAutoAlphaLength to
		/// iPromoAutoLength.
		/// </summary>
		public int iPromoAutoLength
		{
			get
			{
				return (int)fields[IPROMOAUTOLENGTH];
			}
			set
			{
				fields[IPROMOAUTOLENGTH] = value;
			}
		}

		public int iPromoAutoAlphaLength
		{
			get
			{
				return (int)fields[IPROMOAUTOALPHALENGTH];
			}
			set
			{
				fields[IPROMOAUTOALPHALENGTH] = value;
			}
		}

		public bool bUpperPromoNo
		{
			get
			{
				return (bool)fields[BUPPERPROMONO];
			}
			set
			{
				fields[BUPPERPROMONO] = value;
			}
		}

		public int iKeepAsideDaysToExpiry
		{
			get
			{
				return (int)fields[IKEEPASIDEDAYSTOEXPIRY];
			}
			set
			{
				fields[IKEEPASIDEDAYSTOEXPIRY] = value;
			}
		}

		public int iDisplayDocketPromptFields
		{
			get
			{
				return (int)fields[IDISPLAYDOCKETPROMPTFIELDS];
			}
			set
			{
				fields[IDISPLAYDOCKETPROMPTFIELDS] = value;
			}
		}

		public int iForceDocketPromptFields
		{
			get
			{
				return (int)fields[IFORCEDOCKETPROMPTFIELDS];
			}
			set
			{
				fields[IFORCEDOCKETPROMPTFIELDS] = value;
			}
		}

		public bool bLayByFirstPaymentInCurrentPeriod
		{
			get
			{
				return (bool)fields[BLAYBYFIRSTPAYMENTINCURRENTPERIOD];
			}
			set
			{
				fields[BLAYBYFIRSTPAYMENTINCURRENTPERIOD] = value;
			}
		}

		public bool bAutoAdjust
		{
			get
			{
				return (bool)fields[BAUTOADJUST];
			}
			set
			{
				fields[BAUTOADJUST] = value;
			}
		}

		/// <summary>
		/// Limited to 400 characters. Null becomes string.Empty, and a longer value throws before
		/// the field changes.
		/// </summary>
		public string cDocketModeDocketPromptFields
		{
			get
			{
				return (string)fields[CDOCKETMODEDOCKETPROMPTFIELDS];
			}
			set
			{
				if (value == null)
				{
					fields[CDOCKETMODEDOCKETPROMPTFIELDS] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 400)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDocketModeDocketPromptFields' in table '_retDefaults' accepts a maximum character length of 400.");
					}
				}
				fields[CDOCKETMODEDOCKETPROMPTFIELDS] = value;
			}
		}

		/// <summary>
		/// Limited to 160 characters. Null becomes string.Empty, and a longer value throws before
		/// the field changes.
		/// </summary>
		public string cTillConfigPassword
		{
			get
			{
				return (string)fields[CTILLCONFIGPASSWORD];
			}
			set
			{
				if (value == null)
				{
					fields[CTILLCONFIGPASSWORD] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 160)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTillConfigPassword' in table '_retDefaults' accepts a maximum character length of 160.");
					}
				}
				fields[CTILLCONFIGPASSWORD] = value;
			}
		}

		public bool bDisplayDocketPromotionCode
		{
			get
			{
				return (bool)fields[BDISPLAYDOCKETPROMOTIONCODE];
			}
			set
			{
				fields[BDISPLAYDOCKETPROMOTIONCODE] = value;
			}
		}

		public bool bDisplayDocketPromotionDescription
		{
			get
			{
				return (bool)fields[BDISPLAYDOCKETPROMOTIONDESCRIPTION];
			}
			set
			{
				fields[BDISPLAYDOCKETPROMOTIONDESCRIPTION] = value;
			}
		}

		public double fReturnLimit
		{
			get
			{
				return (double)fields[FRETURNLIMIT];
			}
			set
			{
				fields[FRETURNLIMIT] = value;
			}
		}

		public bool bReturnAuthorisation
		{
			get
			{
				return (bool)fields[BRETURNAUTHORISATION];
			}
			set
			{
				fields[BRETURNAUTHORISATION] = value;
			}
		}

		public bool bRestrictReturn
		{
			get
			{
				return (bool)fields[BRESTRICTRETURN];
			}
			set
			{
				fields[BRESTRICTRETURN] = value;
			}
		}

		public bool bPromoItemListAutoYN
		{
			get
			{
				return (bool)fields[BPROMOITEMLISTAUTOYN];
			}
			set
			{
				fields[BPROMOITEMLISTAUTOYN] = value;
			}
		}

		public bool bUpperPromoItemListNo
		{
			get
			{
				return (bool)fields[BUPPERPROMOITEMLISTNO];
			}
			set
			{
				fields[BUPPERPROMOITEMLISTNO] = value;
			}
		}

		/// <summary>
		/// Item-list auto-length settings, like the promo ones above, are unvalidated ints.
		/// </summary>
		public int iPromoItemListAutoLength
		{
			get
			{
				return (int)fields[IPROMOITEMLISTAUTOLENGTH];
			}
			set
			{
				fields[IPROMOITEMLISTAUTOLENGTH] = value;
			}
		}

		public int iPromoItemListAutoAlphaLength
		{
			get
			{
				return (int)fields[IPROMOITEMLISTAUTOALPHALENGTH];
			}
			set
			{
				fields[IPROMOITEMLISTAUTOALPHALENGTH] = value;
			}
		}

		public bool bLayByEdit
		{
			get
			{
				return (bool)fields[BLAYBYEDIT];
			}
			set
			{
				fields[BLAYBYEDIT] = value;
			}
		}

		public bool bLineForceReps
		{
			get
			{
				return (bool)fields[BLINEFORCEREPS];
			}
			set
			{
				fields[BLINEFORCEREPS] = value;
			}
		}

		public bool bFloatPerAgentOrTill
		{
			get
			{
				return (bool)fields[BFLOATPERAGENTORTILL];
			}
			set
			{
				fields[BFLOATPERAGENTORTILL] = value;
			}
		}

		public int iTradingSessionDuration
		{
			get
			{
				return (int)fields[ITRADINGSESSIONDURATION];
			}
			set
			{
				fields[ITRADINGSESSIONDURATION] = value;
			}
		}

		public bool bDisableTradeOnExpiry
		{
			get
			{
				return (bool)fields[BDISABLETRADEONEXPIRY];
			}
			set
			{
				fields[BDISABLETRADEONEXPIRY] = value;
			}
		}

		public bool bForceSerialNumbers
		{
			get
			{
				return (bool)fields[BFORCESERIALNUMBERS];
			}
			set
			{
				fields[BFORCESERIALNUMBERS] = value;
			}
		}

		public bool bUseDocketRoundingOnTender
		{
			get
			{
				return (bool)fields[BUSEDOCKETROUNDINGONTENDER];
			}
			set
			{
				fields[BUSEDOCKETROUNDINGONTENDER] = value;
			}
		}

		public bool bRoundingOnCashTenderOnly
		{
			get
			{
				return (bool)fields[BROUNDINGONCASHTENDERONLY];
			}
			set
			{
				fields[BROUNDINGONCASHTENDERONLY] = value;
			}
		}

		public int iRoundingGLAccount
		{
			get
			{
				return (int)fields[IROUNDINGGLACCOUNT];
			}
			set
			{
				fields[IROUNDINGGLACCOUNT] = value;
			}
		}

		public bool bAllowCashDrawerHandover
		{
			get
			{
				return (bool)fields[BALLOWCASHDRAWERHANDOVER];
			}
			set
			{
				fields[BALLOWCASHDRAWERHANDOVER] = value;
			}
		}

		public int iInvSplitProcessOption
		{
			get
			{
				return (int)fields[IINVSPLITPROCESSOPTION];
			}
			set
			{
				fields[IINVSPLITPROCESSOPTION] = value;
			}
		}

		public bool bUseVASAirtime
		{
			get
			{
				return (bool)fields[BUSEVASAIRTIME];
			}
			set
			{
				fields[BUSEVASAIRTIME] = value;
			}
		}

		/// <summary>
		/// Limited to 40 characters. Null becomes string.Empty, and a longer value throws before
		/// the field changes.
		/// </summary>
		public string cVASAirtimeMerchantID
		{
			get
			{
				return (string)fields[CVASAIRTIMEMERCHANTID];
			}
			set
			{
				if (value == null)
				{
					fields[CVASAIRTIMEMERCHANTID] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 40)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVASAirtimeMerchantID' in table '_retDefaults' accepts a maximum character length of 40.");
					}
				}
				fields[CVASAIRTIMEMERCHANTID] = value;
			}
		}

		/// <summary>
		/// Limited to 150 characters. Only the length is checked, not the form of the text. Null
		/// becomes string.Empty.
		/// </summary>
		public string cVASAirtimeHostURI
		{
			get
			{
				return (string)fields[CVASAIRTIMEHOSTURI];
			}
			set
			{
				if (value == null)
				{
					fields[CVASAIRTIMEHOSTURI] = string.Empty;
					return;
				}
				else
				{
					if (value.Length > 150)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVASAirtimeHostURI' in table '_retDefaults' accepts a maximum character length of 150.");
					}
				}
				fields[CVASAIRTIMEHOSTURI] = value;
			}
		}

		public bool bAutoReserveStockLayBys
		{
			get
			{
				return (bool)fields[BAUTORESERVESTOCKLAYBYS];
			}
			set
			{
				fields[BAUTORESERVESTOCKLAYBYS] = value;
			}
		}

		public bool bForceOrigTenderTypeonReturn
		{
			get
			{
				return (bool)fields[BFORCEORIGTENDERTYPEONRETURN];
			}
			set
			{
				fields[BFORCEORIGTENDERTYPEONRETURN] = value;
			}
		}

		public bool bLayBysAutoCalculatePayments
		{
			get
			{
				return (bool)fields[BLAYBYSAUTOCALCULATEPAYMENTS];
			}
			set
			{
				fields[BLAYBYSAUTOCALCULATEPAYMENTS] = value;
			}
		}

		public bool bSetLaybyOnPromotionOn
		{
			get
			{
				return (bool)fields[BSETLAYBYONPROMOTIONON];
			}
			set
			{
				fields[BSETLAYBYONPROMOTIONON] = value;
			}
		}

		/// <summary>
		/// Unlike the other prefixed columns, the branch id has a setter, so callers can assign it
		/// before Insert or Update.
		/// </summary>
		public int _retDefaults_iBranchID
		{
			get
			{
				return (int)fields[_RETDEFAULTS_IBRANCHID];
			}
			set
			{
				fields[_RETDEFAULTS_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// DBNull from the database reads back as Defaults.NullDate, so callers compare against
		/// that value instead of testing for DBNull. There is no setter.
		/// </summary>
		public DateTime _retDefaults_dCreatedDate
		{
			get
			{
				if (fields[_RETDEFAULTS_DCREATEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[_RETDEFAULTS_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Same DBNull-to-Defaults.NullDate mapping as the created date, and likewise read-only
		/// here.
		/// </summary>
		public DateTime _retDefaults_dModifiedDate
		{
			get
			{
				if (fields[_RETDEFAULTS_DMODIFIEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[_RETDEFAULTS_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The audit branch and agent ids have getters only; their values come from what Get reads,
		/// or from the constructor default 0 on a new wrapper.
		/// </summary>
		public int _retDefaults_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RETDEFAULTS_ICREATEDBRANCHID];
			}
		}

		public int _retDefaults_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RETDEFAULTS_IMODIFIEDBRANCHID];
			}
		}

		public int _retDefaults_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RETDEFAULTS_ICREATEDAGENTID];
			}
		}

		public int _retDefaults_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RETDEFAULTS_IMODIFIEDAGENTID];
			}
		}

		public bool bAutoAdjustReserved
		{
			get
			{
				return (bool)fields[BAUTOADJUSTRESERVED];
			}
			set
			{
				fields[BAUTOADJUSTRESERVED] = value;
			}
		}

		public bool bUseCurrency
		{
			get
			{
				return (bool)fields[BUSECURRENCY];
			}
			set
			{
				fields[BUSECURRENCY] = value;
			}
		}

		public bool bUseSellingRate
		{
			get
			{
				return (bool)fields[BUSESELLINGRATE];
			}
			set
			{
				fields[BUSESELLINGRATE] = value;
			}
		}

		/// <summary>
		/// Stored as double like the other amounts; any value, including zero or negative, is
		/// accepted.
		/// </summary>
		public double fMultiCurrencyVariance
		{
			get
			{
				return (double)fields[FMULTICURRENCYVARIANCE];
			}
			set
			{
				fields[FMULTICURRENCYVARIANCE] = value;
			}
		}

		public bool bRoundingOnMultiCurrencyCashTenderOnly
		{
			get
			{
				return (bool)fields[BROUNDINGONMULTICURRENCYCASHTENDERONLY];
			}
			set
			{
				fields[BROUNDINGONMULTICURRENCYCASHTENDERONLY] = value;
			}
		}   

    
		/// <summary>
		/// Returns a copy with its own field manager. MemberwiseClone copies only references, so
		/// without this swap the clone and the original would share one manager and a change
		/// through either would show in both. mapFieldManager is then called on the clone, after
		/// the new manager is in place.
		/// </summary>
		public override object Clone()
		{
			DBRetailDefaults myClone = MemberwiseClone() as DBRetailDefaults;
			myClone.fieldManager = (FieldCollectionManager)(fieldManager.Clone());
			myClone.mapFieldManager();
			return myClone;
		}
	}//	End of RetailDefaults Class Definition
}
