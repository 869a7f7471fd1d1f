using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{

	/// <summary>
	/// This class codifies the <see cref="SyreTra.Internal.Database.DBClient">Client</see> class. 
	/// </summary>
	/// <remarks>
	/// <para>
	/// Instances of this class map onto a row in the Client database table.
	/// Each instance field maps a column by the same name.
	/// </para>
	/// </remarks>
	internal class DBClient : SyreTra.Internal.RecordWrapperBase, SyreTra.Internal.ICacheable
	{
		#region type
	

		#region database naming constants
	
        /// <summary>
        /// Table name constant.
        /// Equivalent to 'Client' prefix of field names with dot access operator ('.').
        /// </summary>
		public const string TABLENAME = "Client";
	
        /// <summary>
        /// Identifier constant.
        /// Corresponds to the 'Client.DCLink' database column.
		/// </summary>
		public const string DCLINK = "DCLink";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Account' database column.
		/// </summary>
		public const string ACCOUNT = "Account";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Name' database column.
		/// </summary>
		public const string NAME = "Name";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Title' database column.
		/// </summary>
		public const string TITLE = "Title";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Init' database column.
		/// </summary>
		public const string INIT = "Init";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Contact_Person' database column.
		/// </summary>
		public const string CONTACT_PERSON = "Contact_Person";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Physical1' database column.
		/// </summary>
		public const string PHYSICAL1 = "Physical1";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Physical2' database column.
		/// </summary>
		public const string PHYSICAL2 = "Physical2";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Physical3' database column.
		/// </summary>
		public const string PHYSICAL3 = "Physical3";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Physical4' database column.
		/// </summary>
		public const string PHYSICAL4 = "Physical4";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Physical5' database column.
		/// </summary>
		public const string PHYSICAL5 = "Physical5";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.PhysicalPC' database column.
		/// </summary>
		public const string PHYSICALPC = "PhysicalPC";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Addressee' database column.
		/// </summary>
		public const string ADDRESSEE = "Addressee";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Post1' database column.
		/// </summary>
		public const string POST1 = "Post1";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Post2' database column.
		/// </summary>
		public const string POST2 = "Post2";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Post3' database column.
		/// </summary>
		public const string POST3 = "Post3";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Post4' database column.
		/// </summary>
		public const string POST4 = "Post4";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Post5' database column.
		/// </summary>
		public const string POST5 = "Post5";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.PostPC' database column.
		/// </summary>
		public const string POSTPC = "PostPC";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Delivered_To' database column.
		/// </summary>
		public const string DELIVERED_TO = "Delivered_To";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Telephone' database column.
		/// </summary>
		public const string TELEPHONE = "Telephone";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Telephone2' database column.
		/// </summary>
		public const string TELEPHONE2 = "Telephone2";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Fax1' database column.
		/// </summary>
		public const string FAX1 = "Fax1";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Fax2' database column.
		/// </summary>
		public const string FAX2 = "Fax2";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.AccountTerms' database column.
		/// </summary>
		public const string ACCOUNTTERMS = "AccountTerms";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.CT' database column.
		/// </summary>
		public const string CT_ = "CT";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Tax_Number' database column.
		/// </summary>
		public const string TAX_NUMBER = "Tax_Number";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Registration' database column.
		/// </summary>
		public const string REGISTRATION = "Registration";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Credit_Limit' database column.
		/// </summary>
		public const string CREDIT_LIMIT = "Credit_Limit";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.RepID' database column.
		/// </summary>
		public const string REPID = "RepID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Interest_Rate' database column.
		/// </summary>
		public const string INTEREST_RATE = "Interest_Rate";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Discount' database column.
		/// </summary>
		public const string DISCOUNT = "Discount";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.On_Hold' database column.
		/// </summary>
		public const string ON_HOLD = "On_Hold";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.BFOpenType' database column.
		/// </summary>
		public const string BFOPENTYPE = "BFOpenType";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.EMail' database column.
		/// </summary>
		public const string EMAIL = "EMail";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.BankLink' database column.
		/// </summary>
		public const string BANKLINK = "BankLink";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.BranchCode' database column.
		/// </summary>
		public const string BRANCHCODE = "BranchCode";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.BankAccNum' database column.
		/// </summary>
		public const string BANKACCNUM = "BankAccNum";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.BankAccType' database column.
		/// </summary>
		public const string BANKACCTYPE = "BankAccType";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.AutoDisc' database column.
		/// </summary>
		public const string AUTODISC = "AutoDisc";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.DiscMtrxRow' database column.
		/// </summary>
		public const string DISCMTRXROW = "DiscMtrxRow";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.MainAccLink' database column.
		/// </summary>
		public const string MAINACCLINK = "MainAccLink";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.CashDebtor' database column.
		/// </summary>
		public const string CASHDEBTOR = "CashDebtor";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.DCBalance' database column.
		/// </summary>
		public const string DCBALANCE = "DCBalance";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.CheckTerms' database column.
		/// </summary>
		public const string CHECKTERMS = "CheckTerms";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.UseEmail' database column.
		/// </summary>
		public const string USEEMAIL = "UseEmail";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iIncidentTypeID' database column.
		/// </summary>
		public const string IINCIDENTTYPEID = "iIncidentTypeID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iBusTypeID' database column.
		/// </summary>
		public const string IBUSTYPEID = "iBusTypeID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iBusClassID' database column.
		/// </summary>
		public const string IBUSCLASSID = "iBusClassID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iCountryID' database column.
		/// </summary>
		public const string ICOUNTRYID = "iCountryID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iAgentID' database column.
		/// </summary>
		public const string IAGENTID = "iAgentID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.dTimeStamp' database column.
		/// </summary>
		public const string DTIMESTAMP = "dTimeStamp";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cAccDescription' database column.
		/// </summary>
		public const string CACCDESCRIPTION = "cAccDescription";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cWebPage' database column.
		/// </summary>
		public const string CWEBPAGE = "cWebPage";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iClassID' database column.
		/// </summary>
		public const string ICLASSID = "iClassID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iAreasID' database column.
		/// </summary>
		public const string IAREASID = "iAreasID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cBankRefNr' database column.
		/// </summary>
		public const string CBANKREFNR = "cBankRefNr";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iCurrencyID' database column.
		/// </summary>
		public const string ICURRENCYID = "iCurrencyID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bStatPrint' database column.
		/// </summary>
		public const string BSTATPRINT = "bStatPrint";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bStatEmail' database column.
		/// </summary>
		public const string BSTATEMAIL = "bStatEmail";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cStatEmailPass' database column.
		/// </summary>
		public const string CSTATEMAILPASS = "cStatEmailPass";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bForCurAcc' database column.
		/// </summary>
		public const string BFORCURACC = "bForCurAcc";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.fForeignBalance' database column.
		/// </summary>
		public const string FFOREIGNBALANCE = "fForeignBalance";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bTaxPrompt' database column.
		/// </summary>
		public const string BTAXPROMPT = "bTaxPrompt";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iARPriceListNameID' database column.
		/// </summary>
		public const string IARPRICELISTNAMEID = "iARPriceListNameID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iSettlementTermsID' database column.
		/// </summary>
		public const string ISETTLEMENTTERMSID = "iSettlementTermsID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bSourceDocPrint' database column.
		/// </summary>
		public const string BSOURCEDOCPRINT = "bSourceDocPrint";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bSourceDocEmail' database column.
		/// </summary>
		public const string BSOURCEDOCEMAIL = "bSourceDocEmail";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iEUCountryID' database column.
		/// </summary>
		public const string IEUCOUNTRYID = "iEUCountryID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iDefTaxTypeID' database column.
		/// </summary>
		public const string IDEFTAXTYPEID = "iDefTaxTypeID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bCODAccount' database column.
		/// </summary>
		public const string BCODACCOUNT = "bCODAccount";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iAgeingTermID' database column.
		/// </summary>
		public const string IAGEINGTERMID = "iAgeingTermID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bElecDocAcceptance' database column.
		/// </summary>
		public const string BELECDOCACCEPTANCE = "bElecDocAcceptance";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iBankDetailType' database column.
		/// </summary>
		public const string IBANKDETAILTYPE = "iBankDetailType";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cBankAccHolder' database column.
		/// </summary>
		public const string CBANKACCHOLDER = "cBankAccHolder";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cIDNumber' database column.
		/// </summary>
		public const string CIDNUMBER = "cIDNumber";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cPassportNumber' database column.
		/// </summary>
		public const string CPASSPORTNUMBER = "cPassportNumber";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bInsuranceCustomer' database column.
		/// </summary>
		public const string BINSURANCECUSTOMER = "bInsuranceCustomer";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cBankCode' database column.
		/// </summary>
		public const string CBANKCODE = "cBankCode";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.cSwiftCode' database column.
		/// </summary>
		public const string CSWIFTCODE = "cSwiftCode";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iSPQueueID' database column.
		/// </summary>
		public const string ISPQUEUEID = "iSPQueueID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_iBranchID' database column.
		/// </summary>
		public const string CLIENT_IBRANCHID = "Client_iBranchID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_dCreatedDate' database column.
		/// </summary>
		public const string CLIENT_DCREATEDDATE = "Client_dCreatedDate";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_dModifiedDate' database column.
		/// </summary>
		public const string CLIENT_DMODIFIEDDATE = "Client_dModifiedDate";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_iCreatedBranchID' database column.
		/// </summary>
		public const string CLIENT_ICREATEDBRANCHID = "Client_iCreatedBranchID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_iModifiedBranchID' database column.
		/// </summary>
		public const string CLIENT_IMODIFIEDBRANCHID = "Client_iModifiedBranchID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_iCreatedAgentID' database column.
		/// </summary>
		public const string CLIENT_ICREATEDAGENTID = "Client_iCreatedAgentID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.Client_iModifiedAgentID' database column.
		/// </summary>
		public const string CLIENT_IMODIFIEDAGENTID = "Client_iModifiedAgentID";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bCustomerZoneEnabled' database column.
		/// </summary>
		public const string BCUSTOMERZONEENABLED = "bCustomerZoneEnabled";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bOnlineToolsEnabled' database column.
		/// </summary>
		public const string BONLINETOOLSENABLED = "bOnlineToolsEnabled";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bTaxVerified' database column.
		/// </summary>
		public const string BTAXVERIFIED = "bTaxVerified";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.dDateTaxVerified' database column.
		/// </summary>
		public const string DDATETAXVERIFIED = "dDateTaxVerified";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bBadDebtRelief' database column.
		/// </summary>
		public const string BBADDEBTRELIEF = "bBadDebtRelief";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iTaxState' database column.
		/// </summary>
		public const string ITAXSTATE = "iTaxState";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bObjectToProcess' database column.
		/// </summary>
		public const string BOBJECTTOPROCESS = "bObjectToProcess";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bStatEmailPeople' database column.
		/// </summary>
		public const string BSTATEMAILPEOPLE = "bStatEmailPeople";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.bSourceDocEmailPeople' database column.
		/// </summary>
		public const string BSOURCEDOCEMAILPEOPLE = "bSourceDocEmailPeople";
		
		/// <summary>
		/// Identifier constant.
        /// Corresponds to the 'Client.iTaxCountryID' database column.
		/// </summary>
		public const string ITAXCOUNTRYID = "iTaxCountryID";
	
		#endregion
	
	
		#region standard constructors
	
		/// <summary>
		/// Constructor for <see cref="SyreTra.Internal.Database.DBClient">Client</see> 
		/// defaults field values.
		/// </summary>
		public DBClient() : base()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Client");

			#region initialise fields
			fieldManager.Declare(DCLINK,0);
			fieldManager.Declare(ACCOUNT,string.Empty);
			fieldManager.Declare(NAME,string.Empty);
			fieldManager.Declare(TITLE,string.Empty);
			fieldManager.Declare(INIT,string.Empty);
			fieldManager.Declare(CONTACT_PERSON,string.Empty);
			fieldManager.Declare(PHYSICAL1,string.Empty);
			fieldManager.Declare(PHYSICAL2,string.Empty);
			fieldManager.Declare(PHYSICAL3,string.Empty);
			fieldManager.Declare(PHYSICAL4,string.Empty);
			fieldManager.Declare(PHYSICAL5,string.Empty);
			fieldManager.Declare(PHYSICALPC,string.Empty);
			fieldManager.Declare(ADDRESSEE,string.Empty);
			fieldManager.Declare(POST1,string.Empty);
			fieldManager.Declare(POST2,string.Empty);
			fieldManager.Declare(POST3,string.Empty);
			fieldManager.Declare(POST4,string.Empty);
			fieldManager.Declare(POST5,string.Empty);
			fieldManager.Declare(POSTPC,string.Empty);
			fieldManager.Declare(DELIVERED_TO,string.Empty);
			fieldManager.Declare(TELEPHONE,string.Empty);
			fieldManager.Declare(TELEPHONE2,string.Empty);
			fieldManager.Declare(FAX1,string.Empty);
			fieldManager.Declare(FAX2,string.Empty);
			fieldManager.Declare(ACCOUNTTERMS,0);
			fieldManager.Declare(CT_,false);
			fieldManager.Declare(TAX_NUMBER,string.Empty);
			fieldManager.Declare(REGISTRATION,string.Empty);
			fieldManager.Declare(CREDIT_LIMIT,(double)0.0);
			fieldManager.Declare(REPID,0);
			fieldManager.Declare(INTEREST_RATE,(double)0.0);
			fieldManager.Declare(DISCOUNT,(double)0.0);
			fieldManager.Declare(ON_HOLD,false);
			fieldManager.Declare(BFOPENTYPE,0);
			fieldManager.Declare(EMAIL,string.Empty);
			fieldManager.Declare(BANKLINK,0);
			fieldManager.Declare(BRANCHCODE,string.Empty);
			fieldManager.Declare(BANKACCNUM,string.Empty);
			fieldManager.Declare(BANKACCTYPE,string.Empty);
			fieldManager.Declare(AUTODISC,(double)0.0);
			fieldManager.Declare(DISCMTRXROW,0);
			fieldManager.Declare(MAINACCLINK,0);
			fieldManager.Declare(CASHDEBTOR,false);
			fieldManager.Declare(DCBALANCE,(double)0.0);
			fieldManager.Declare(CHECKTERMS,false);
			fieldManager.Declare(USEEMAIL,false);
			fieldManager.Declare(IINCIDENTTYPEID,0);
			fieldManager.Declare(IBUSTYPEID,0);
			fieldManager.Declare(IBUSCLASSID,0);
			fieldManager.Declare(ICOUNTRYID,0);
			fieldManager.Declare(IAGENTID,0);
			fieldManager.Declare(DTIMESTAMP,Defaults.NullDate);
			fieldManager.Declare(CACCDESCRIPTION,string.Empty);
			fieldManager.Declare(CWEBPAGE,string.Empty);
			fieldManager.Declare(ICLASSID,0);
			fieldManager.Declare(IAREASID,0);
			fieldManager.Declare(CBANKREFNR,string.Empty);
			fieldManager.Declare(ICURRENCYID,0);
			fieldManager.Declare(BSTATPRINT,false);
			fieldManager.Declare(BSTATEMAIL,false);
			fieldManager.Declare(CSTATEMAILPASS,string.Empty);
			fieldManager.Declare(BFORCURACC,false);
			fieldManager.Declare(FFOREIGNBALANCE,(double)0.0);
			fieldManager.Declare(BTAXPROMPT,false);
			fieldManager.Declare(IARPRICELISTNAMEID,0);
			fieldManager.Declare(ISETTLEMENTTERMSID,0);
			fieldManager.Declare(BSOURCEDOCPRINT,false);
			fieldManager.Declare(BSOURCEDOCEMAIL,false);
			fieldManager.Declare(IEUCOUNTRYID,0);
			fieldManager.Declare(IDEFTAXTYPEID,0);
			fieldManager.Declare(BCODACCOUNT,false);
			fieldManager.Declare(IAGEINGTERMID,0);
			fieldManager.Declare(BELECDOCACCEPTANCE,false);
			fieldManager.Declare(IBANKDETAILTYPE,(byte)0);
			fieldManager.Declare(CBANKACCHOLDER,string.Empty);
			fieldManager.Declare(CIDNUMBER,string.Empty);
			fieldManager.Declare(CPASSPORTNUMBER,string.Empty);
			fieldManager.Declare(BINSURANCECUSTOMER,false);
			fieldManager.Declare(CBANKCODE,string.Empty);
			fieldManager.Declare(CSWIFTCODE,string.Empty);
			fieldManager.Declare(ISPQUEUEID,0);
			fieldManager.Declare(CLIENT_IBRANCHID,0);
			fieldManager.Declare(CLIENT_DCREATEDDATE,Defaults.NullDate);
			fieldManager.Declare(CLIENT_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare(CLIENT_ICREATEDBRANCHID,0);
			fieldManager.Declare(CLIENT_IMODIFIEDBRANCHID,0);
			fieldManager.Declare(CLIENT_ICREATEDAGENTID,0);
			fieldManager.Declare(CLIENT_IMODIFIEDAGENTID,0);
			fieldManager.Declare(BCUSTOMERZONEENABLED,false);
			fieldManager.Declare(BONLINETOOLSENABLED,false);
			fieldManager.Declare(BTAXVERIFIED,false);
			fieldManager.Declare(DDATETAXVERIFIED,Defaults.NullDate);
			fieldManager.Declare(BBADDEBTRELIEF,false);
			fieldManager.Declare(ITAXSTATE,0);
			fieldManager.Declare(BOBJECTTOPROCESS,false);
			fieldManager.Declare(BSTATEMAILPEOPLE,false);
			fieldManager.Declare(BSOURCEDOCEMAILPEOPLE,false);
			fieldManager.Declare(ITAXCOUNTRYID,0);
			fieldManager.Declare(DCLINK,0,true);
			#endregion
			
			this.tableName = SyreTra.Internal.Database.DBClient.TABLENAME;
			this.branchIDFieldName = SyreTra.Internal.Database.DBClient.CLIENT_IBRANCHID;
		}
	
		#endregion
	
		#region Database Reading methods
		#region factory method(s)
		/// <summary>
		/// Populate an instance from a unique index.		
		/// </summary>
		/// <param name="dCLink">Column: DCLink</param>
		/// <returns>A fully populated instance.</returns>
		public static SyreTra.Internal.Database.DBClient GetRecord(int dCLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Client from PK");
			if (dCLink==0) throw new EvolutionDatabaseException("Cannot instantiate Client with dCLink == 0");
			SyreTra.Internal.Database.DBClient newInstance = new SyreTra.Internal.Database.DBClient();
			newInstance.Get(dCLink);
			return newInstance;
		}
		#endregion
	
		#region typed getter methods 
		/// <summary>
		/// Populate an instance from a unique index.		
		/// </summary>
		public override void Get(int dCLink)
		{
			string criteria = null;
			criteria = string.Format(@"
				DCLink = {0} 
			",dCLink);
			this.Get(criteria);
		}
		#endregion
	
		#region untyped getter methods 
		/// <summary>
		/// Populate an instance with the first row
		/// retrieved by the specified criteria.
		/// </summary>
		/// <param name="criteria">A SQL criteria string (without the 'where' keyword).</param>
		public override void Get(string criteria) 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Client");
			SqlConnection dBConn = RecordWrapperBase.dbConn;
			SqlCommand selectCmd = new SqlCommand("select top 1 * from [Client] where ",dBConn);
			selectCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve Client record without criteria");
			selectCmd.CommandText+=criteria;
			
			if (dBConn==null) throw new SyreTra.EvolutionDatabaseException("Record (Client) cannot be retrieved: database connection has not been initialised.");
			if (dBConn.State==ConnectionState.Closed) dBConn.Open();
			if (DatabaseContext.DBTransaction != null) selectCmd.Transaction = DatabaseContext.DBTransaction;
			
			SqlDataReader dR = selectCmd.ExecuteReader(CommandBehavior.SingleRow);
			if (dR.HasRows==false) 
			{
				dR.Close();
				throw new EvolutionDatabaseException("Client record with '{0}' was not found.",criteria.Trim());
			}
			try
			{
				dR.Read();
				readFields(dR);
			}
			finally
			{
				dR.Close();
			}
		}
		#endregion
		#endregion

		#region General Query methods

		/// <summary>
		/// Returns the identifier of the record or returns -1 if the record does not exist.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria) 
		{
			return GetID(string.Empty, criteria, string.Empty); 
		}

		/// <summary>
		/// Returns the identifier of the record or returns -1 if the record does not exist.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Client");
			SqlConnection dBConn = RecordWrapperBase.dbConn;
			SqlCommand selectCmd = new SqlCommand(@"select top 1 DCLink from [Client] core " + joins + ((filters.Length > 0) ?  @" where " + filters : string.Empty)
							 + ((order.Length > 0) ?  @" order by " + order : string.Empty),dBConn);
			selectCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dBConn==null) throw new SyreTra.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object returnValue = null;
			if (dBConn.State==ConnectionState.Closed) dBConn.Open();
			if (DatabaseContext.DBTransaction != null) selectCmd.Transaction = DatabaseContext.DBTransaction;			

			returnValue = selectCmd.ExecuteScalar();
			return (returnValue!= null)? (int) returnValue : -1;
		}


		/// <summary>
		/// Returns multiple records in a heterogenous DataTable: useful for updatable grids etc.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters) 
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns multiple records in a heterogenous DataTable: useful for updatable grids etc.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order) 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Client");
			SqlConnection dBConn = RecordWrapperBase.dbConn;
			SqlCommand selectCmd = new SqlCommand(@"select * from [Client] core " + joins + ((filters.Length > 0) ?  @" where " + filters : string.Empty)
							 + ((order.Length > 0) ?  @" order by " + order : string.Empty),dBConn);
			selectCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dA = new SqlDataAdapter();
			System.Data.DataTable results = new System.Data.DataTable();
			dA.SelectCommand = selectCmd;
			if (DatabaseContext.DBTransaction != null) selectCmd.Transaction = DatabaseContext.DBTransaction;
			dA.Fill(results);
			return results;
		}

		#endregion
		#region Database Insertion methods
		
		/// <summary>
		/// Inserts the current record into the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Client");
			SqlConnection dBConn = RecordWrapperBase.dbConn;
			SqlCommand insertCmd = new SqlCommand("",dBConn); 
			System.Text.StringBuilder sB = new System.Text.StringBuilder();
			sB.Append("insert into [Client] (\n");
			bool first;

			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first) sB.Append("\t ");
				else sB.Append("\t,");
				sB.Append(fieldName + "\n");
				first=false;
			}
			
			sB.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first) sB.Append("\t @");
				else sB.Append("\t,@");
				sB.Append(fieldName + "\n");
				first=false;
			}

			sB.Append(")\nselect scope_identity() ");
			insertCmd.CommandText = sB.ToString();

			// set sql parameter info
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					insertCmd.Parameters.AddWithValue(@"@" + fieldName,DBNull.Value);
				else
					insertCmd.Parameters.AddWithValue(@"@" + fieldName,fields[fieldName]);
			}
			
			if (dBConn==null) throw new SyreTra.EvolutionDatabaseException("Record (Client) cannot be inserted: database connection has not been initialised.");
			if (dBConn.State==ConnectionState.Closed) dBConn.Open();
			if (DatabaseContext.DBTransaction != null) insertCmd.Transaction = DatabaseContext.DBTransaction;			
			insertCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[DCLINK] = Convert.ToInt32(insertCmd.ExecuteScalar());
		}
		#endregion

		#region Database Updating
		/// <summary>
		/// Update the corresponding row in the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{	
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Client");
			if (this.modifiedFields.Count==0) return;
			SqlConnection dBConn = DatabaseContext.DBConnection;
			SqlCommand updateCmd = new SqlCommand("",dBConn);
			System.Text.StringBuilder sB = new System.Text.StringBuilder();
			sB.Append("update [Client] set\n");
			bool first = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first) sB.Append("\t ");
				else sB.Append("\t,");
				sB.Append(fieldName + " = "+ "@" + fieldName + "\n");
				first=false;
			}
			sB.Append("where ");
			sB.Append("DCLink = @DCLink\n");
			updateCmd.CommandText = sB.ToString();
			
			// set sql parameter info
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					updateCmd.Parameters.AddWithValue(@"@" + fieldName,DBNull.Value);
				else
					updateCmd.Parameters.AddWithValue(@"@" + fieldName,fields[fieldName]);
			}
			// set where parameters
			updateCmd.Parameters.AddWithValue("@DCLink",fields[SyreTra.Internal.Database.DBClient.DCLINK]);
			if (DatabaseContext.DBTransaction != null) updateCmd.Transaction = DatabaseContext.DBTransaction;
			updateCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dBConn==null) throw new SyreTra.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dBConn.State==ConnectionState.Closed) dBConn.Open();
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(updateCmd);
			else if(updateCmd.ExecuteNonQuery()==0) {throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");}
		}
		#endregion
		
		#region Database Deletion methods
		/// <summary>
		/// Delete the corresponding record from the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public  void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Client");
			SqlConnection dBConn = RecordWrapperBase.dbConn;
			SqlCommand deleteCmd = new SqlCommand("",dBConn);
			System.Text.StringBuilder sB = new System.Text.StringBuilder();
			sB.Append("delete from [Client] where ");
			bool first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (first==false)  sB.Append("\n\t and ");
				sB.Append(fieldName + " = "+ "@" + fieldName + "\n");
				first=false;
			}
			deleteCmd.CommandText = sB.ToString();
		
			// set sql parameter info
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				deleteCmd.Parameters.AddWithValue(@"@" + fieldName,fields[fieldName]);
			}
			if (dBConn==null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dBConn.State==ConnectionState.Closed) dBConn.Open();
			if (DatabaseContext.DBTransaction != null) deleteCmd.Transaction = DatabaseContext.DBTransaction;
			deleteCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(deleteCmd);
			else if(deleteCmd.ExecuteNonQuery()==0) {throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");}
		}


		/// <summary>
		/// Delete the corresponding row in the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int dCLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Client");
			SqlConnection dBConn = RecordWrapperBase.dbConn;
			SqlCommand deleteCmd = new SqlCommand("",dBConn);
			deleteCmd.CommandText = @"delete from [Client] 
				where DCLink = @DCLink ";
			deleteCmd.Parameters.AddWithValue("@DCLink",dCLink);
			
			if (dBConn==null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dBConn.State==ConnectionState.Closed) dBConn.Open();
			if (DatabaseContext.DBTransaction != null) deleteCmd.Transaction = DatabaseContext.DBTransaction;
			deleteCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(deleteCmd);
			else if(deleteCmd.ExecuteNonQuery()==0) {throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");}
		}
		
		#endregion
		#endregion

		#region public properties

#region standard accessors 
		/// <summary>
		/// Accessor for the DCLink property.
		///	<br/>
		/// Column name: DCLink
		/// </summary>
		/// <value>System.Int32</value>
		public int DCLink 
		{
			get { return (System.Int32)readOnlyFields[DCLINK]; }
			set { readOnlyFields[DCLINK]=value; }
		}

		/// <summary>
		/// Accessor for the Account property.
		///	<br/>
		/// Column name: Account
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Account' is 20 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Account
		{
			get { return (System.String)fields[ACCOUNT]; }
			set 
			{ 
				if (value==null) { fields[ACCOUNT]=string.Empty; return;} 
				if (value.Length>20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Account' in table 'Client' accepts a maximum character length of 20.");
				fields[ACCOUNT]=value;
			}
		}

		/// <summary>
		/// Accessor for the Name property.
		///	<br/>
		/// Column name: Name
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Name' is 150 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Name
		{
			get { return (System.String)fields[NAME]; }
			set 
			{ 
				if (value==null) { fields[NAME]=string.Empty; return;} 
				if (value.Length>150) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Name' in table 'Client' accepts a maximum character length of 150.");
				fields[NAME]=value;
			}
		}

		/// <summary>
		/// Accessor for the Title property.
		///	<br/>
		/// Column name: Title
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Title' is 5 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Title
		{
			get { return (System.String)fields[TITLE]; }
			set 
			{ 
				if (value==null) { fields[TITLE]=string.Empty; return;} 
				if (value.Length>5) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Title' in table 'Client' accepts a maximum character length of 5.");
				fields[TITLE]=value;
			}
		}

		/// <summary>
		/// Accessor for the Init property.
		///	<br/>
		/// Column name: Init
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Init' is 6 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Init
		{
			get { return (System.String)fields[INIT]; }
			set 
			{ 
				if (value==null) { fields[INIT]=string.Empty; return;} 
				if (value.Length>6) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Init' in table 'Client' accepts a maximum character length of 6.");
				fields[INIT]=value;
			}
		}

		/// <summary>
		/// Accessor for the Contact_Person property.
		///	<br/>
		/// Column name: Contact_Person
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Contact_Person' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Contact_Person
		{
			get { return (System.String)fields[CONTACT_PERSON]; }
			set 
			{ 
				if (value==null) { fields[CONTACT_PERSON]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Contact_Person' in table 'Client' accepts a maximum character length of 30.");
				fields[CONTACT_PERSON]=value;
			}
		}

		/// <summary>
		/// Accessor for the Physical1 property.
		///	<br/>
		/// Column name: Physical1
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Physical1' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Physical1
		{
			get { return (System.String)fields[PHYSICAL1]; }
			set 
			{ 
				if (value==null) { fields[PHYSICAL1]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical1' in table 'Client' accepts a maximum character length of 40.");
				fields[PHYSICAL1]=value;
			}
		}

		/// <summary>
		/// Accessor for the Physical2 property.
		///	<br/>
		/// Column name: Physical2
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Physical2' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Physical2
		{
			get { return (System.String)fields[PHYSICAL2]; }
			set 
			{ 
				if (value==null) { fields[PHYSICAL2]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical2' in table 'Client' accepts a maximum character length of 40.");
				fields[PHYSICAL2]=value;
			}
		}

		/// <summary>
		/// Accessor for the Physical3 property.
		///	<br/>
		/// Column name: Physical3
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Physical3' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Physical3
		{
			get { return (System.String)fields[PHYSICAL3]; }
			set 
			{ 
				if (value==null) { fields[PHYSICAL3]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical3' in table 'Client' accepts a maximum character length of 40.");
				fields[PHYSICAL3]=value;
			}
		}

		/// <summary>
		/// Accessor for the Physical4 property.
		///	<br/>
		/// Column name: Physical4
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Physical4' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Physical4
		{
			get { return (System.String)fields[PHYSICAL4]; }
			set 
			{ 
				if (value==null) { fields[PHYSICAL4]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical4' in table 'Client' accepts a maximum character length of 40.");
				fields[PHYSICAL4]=value;
			}
		}

		/// <summary>
		/// Accessor for the Physical5 property.
		///	<br/>
		/// Column name: Physical5
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Physical5' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Physical5
		{
			get { return (System.String)fields[PHYSICAL5]; }
			set 
			{ 
				if (value==null) { fields[PHYSICAL5]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical5' in table 'Client' accepts a maximum character length of 40.");
				fields[PHYSICAL5]=value;
			}
		}

		/// <summary>
		/// Accessor for the PhysicalPC property.
		///	<br/>
		/// Column name: PhysicalPC
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'PhysicalPC' is 15 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string PhysicalPC
		{
			get { return (System.String)fields[PHYSICALPC]; }
			set 
			{ 
				if (value==null) { fields[PHYSICALPC]=string.Empty; return;} 
				if (value.Length>15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'PhysicalPC' in table 'Client' accepts a maximum character length of 15.");
				fields[PHYSICALPC]=value;
			}
		}

		/// <summary>
		/// Accessor for the Addressee property.
		///	<br/>
		/// Column name: Addressee
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Addressee' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Addressee
		{
			get { return (System.String)fields[ADDRESSEE]; }
			set 
			{ 
				if (value==null) { fields[ADDRESSEE]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Addressee' in table 'Client' accepts a maximum character length of 30.");
				fields[ADDRESSEE]=value;
			}
		}

		/// <summary>
		/// Accessor for the Post1 property.
		///	<br/>
		/// Column name: Post1
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Post1' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Post1
		{
			get { return (System.String)fields[POST1]; }
			set 
			{ 
				if (value==null) { fields[POST1]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post1' in table 'Client' accepts a maximum character length of 40.");
				fields[POST1]=value;
			}
		}

		/// <summary>
		/// Accessor for the Post2 property.
		///	<br/>
		/// Column name: Post2
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Post2' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Post2
		{
			get { return (System.String)fields[POST2]; }
			set 
			{ 
				if (value==null) { fields[POST2]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post2' in table 'Client' accepts a maximum character length of 40.");
				fields[POST2]=value;
			}
		}

		/// <summary>
		/// Accessor for the Post3 property.
		///	<br/>
		/// Column name: Post3
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Post3' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Post3
		{
			get { return (System.String)fields[POST3]; }
			set 
			{ 
				if (value==null) { fields[POST3]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post3' in table 'Client' accepts a maximum character length of 40.");
				fields[POST3]=value;
			}
		}

		/// <summary>
		/// Accessor for the Post4 property.
		///	<br/>
		/// Column name: Post4
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Post4' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Post4
		{
			get { return (System.String)fields[POST4]; }
			set 
			{ 
				if (value==null) { fields[POST4]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post4' in table 'Client' accepts a maximum character length of 40.");
				fields[POST4]=value;
			}
		}

		/// <summary>
		/// Accessor for the Post5 property.
		///	<br/>
		/// Column name: Post5
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Post5' is 40 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Post5
		{
			get { return (System.String)fields[POST5]; }
			set 
			{ 
				if (value==null) { fields[POST5]=string.Empty; return;} 
				if (value.Length>40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post5' in table 'Client' accepts a maximum character length of 40.");
				fields[POST5]=value;
			}
		}

		/// <summary>
		/// Accessor for the PostPC property.
		///	<br/>
		/// Column name: PostPC
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'PostPC' is 15 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string PostPC
		{
			get { return (System.String)fields[POSTPC]; }
			set 
			{ 
				if (value==null) { fields[POSTPC]=string.Empty; return;} 
				if (value.Length>15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'PostPC' in table 'Client' accepts a maximum character length of 15.");
				fields[POSTPC]=value;
			}
		}

		/// <summary>
		/// Accessor for the Delivered_To property.
		///	<br/>
		/// Column name: Delivered_To
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Delivered_To' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Delivered_To
		{
			get { return (System.String)fields[DELIVERED_TO]; }
			set 
			{ 
				if (value==null) { fields[DELIVERED_TO]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Delivered_To' in table 'Client' accepts a maximum character length of 30.");
				fields[DELIVERED_TO]=value;
			}
		}

		/// <summary>
		/// Accessor for the Telephone property.
		///	<br/>
		/// Column name: Telephone
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Telephone' is 25 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Telephone
		{
			get { return (System.String)fields[TELEPHONE]; }
			set 
			{ 
				if (value==null) { fields[TELEPHONE]=string.Empty; return;} 
				if (value.Length>25) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Telephone' in table 'Client' accepts a maximum character length of 25.");
				fields[TELEPHONE]=value;
			}
		}

		/// <summary>
		/// Accessor for the Telephone2 property.
		///	<br/>
		/// Column name: Telephone2
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Telephone2' is 25 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Telephone2
		{
			get { return (System.String)fields[TELEPHONE2]; }
			set 
			{ 
				if (value==null) { fields[TELEPHONE2]=string.Empty; return;} 
				if (value.Length>25) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Telephone2' in table 'Client' accepts a maximum character length of 25.");
				fields[TELEPHONE2]=value;
			}
		}

		/// <summary>
		/// Accessor for the Fax1 property.
		///	<br/>
		/// Column name: Fax1
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Fax1' is 25 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Fax1
		{
			get { return (System.String)fields[FAX1]; }
			set 
			{ 
				if (value==null) { fields[FAX1]=string.Empty; return;} 
				if (value.Length>25) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Fax1' in table 'Client' accepts a maximum character length of 25.");
				fields[FAX1]=value;
			}
		}

		/// <summary>
		/// Accessor for the Fax2 property.
		///	<br/>
		/// Column name: Fax2
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Fax2' is 25 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Fax2
		{
			get { return (System.String)fields[FAX2]; }
			set 
			{ 
				if (value==null) { fields[FAX2]=string.Empty; return;} 
				if (value.Length>25) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Fax2' in table 'Client' accepts a maximum character length of 25.");
				fields[FAX2]=value;
			}
		}

		/// <summary>
		/// Accessor for the AccountTerms property.
		///	<br/>
		/// Column name: AccountTerms
		/// </summary>
		/// <value>System.Int32</value>
		public int AccountTerms 
		{
			get { return (System.Int32)fields[ACCOUNTTERMS]; }
			set { fields[ACCOUNTTERMS]=value; }
		}

		/// <summary>
		/// Accessor for the CT property.
		///	<br/>
		/// Column name: CT
		/// </summary>
		/// <value>System.Boolean</value>
		public bool CT 
		{
			get { return (System.Boolean)fields[CT_]; }
			set { fields[CT_]=value; }
		}

		/// <summary>
		/// Accessor for the Tax_Number property.
		///	<br/>
		/// Column name: Tax_Number
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Tax_Number' is 50 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Tax_Number
		{
			get { return (System.String)fields[TAX_NUMBER]; }
			set 
			{ 
				if (value==null) { fields[TAX_NUMBER]=string.Empty; return;} 
				if (value.Length>50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Tax_Number' in table 'Client' accepts a maximum character length of 50.");
				fields[TAX_NUMBER]=value;
			}
		}

		/// <summary>
		/// Accessor for the Registration property.
		///	<br/>
		/// Column name: Registration
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'Registration' is 20 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string Registration
		{
			get { return (System.String)fields[REGISTRATION]; }
			set 
			{ 
				if (value==null) { fields[REGISTRATION]=string.Empty; return;} 
				if (value.Length>20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Registration' in table 'Client' accepts a maximum character length of 20.");
				fields[REGISTRATION]=value;
			}
		}

		/// <summary>
		/// Accessor for the Credit_Limit property.
		///	<br/>
		/// Column name: Credit_Limit
		/// </summary>
		/// <value>System.Double</value>
		public double Credit_Limit 
		{
			get { return (System.Double)fields[CREDIT_LIMIT]; }
			set { fields[CREDIT_LIMIT]=value; }
		}

		/// <summary>
		/// Accessor for the RepID property.
		///	<br/>
		/// Column name: RepID
		/// </summary>
		/// <value>System.Int32</value>
		public int RepID 
		{
			get { return (System.Int32)fields[REPID]; }
			set { fields[REPID]=value; }
		}

		/// <summary>
		/// Accessor for the Interest_Rate property.
		///	<br/>
		/// Column name: Interest_Rate
		/// </summary>
		/// <value>System.Double</value>
		public double Interest_Rate 
		{
			get { return (System.Double)fields[INTEREST_RATE]; }
			set { fields[INTEREST_RATE]=value; }
		}

		/// <summary>
		/// Accessor for the Discount property.
		///	<br/>
		/// Column name: Discount
		/// </summary>
		/// <value>System.Double</value>
		public double Discount 
		{
			get { return (System.Double)fields[DISCOUNT]; }
			set { fields[DISCOUNT]=value; }
		}

		/// <summary>
		/// Accessor for the On_Hold property.
		///	<br/>
		/// Column name: On_Hold
		/// </summary>
		/// <value>System.Boolean</value>
		public bool On_Hold 
		{
			get { return (System.Boolean)fields[ON_HOLD]; }
			set { fields[ON_HOLD]=value; }
		}

		/// <summary>
		/// Accessor for the BFOpenType property.
		///	<br/>
		/// Column name: BFOpenType
		/// </summary>
		/// <value>System.Int32</value>
		public int BFOpenType 
		{
			get { return (System.Int32)fields[BFOPENTYPE]; }
			set { fields[BFOPENTYPE]=value; }
		}

		/// <summary>
		/// Accessor for the EMail property.
		///	<br/>
		/// Column name: EMail
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'EMail' is 200 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string EMail
		{
			get { return (System.String)fields[EMAIL]; }
			set 
			{ 
				if (value==null) { fields[EMAIL]=string.Empty; return;} 
				if (value.Length>200) throw new EvolutionDatabaseException("Property value could not be set. Database field 'EMail' in table 'Client' accepts a maximum character length of 200.");
				fields[EMAIL]=value;
			}
		}

		/// <summary>
		/// Accessor for the BankLink property.
		///	<br/>
		/// Column name: BankLink
		/// </summary>
		/// <value>System.Int32</value>
		public int BankLink 
		{
			get { return (System.Int32)fields[BANKLINK]; }
			set { fields[BANKLINK]=value; }
		}

		/// <summary>
		/// Accessor for the BranchCode property.
		///	<br/>
		/// Column name: BranchCode
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'BranchCode' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string BranchCode
		{
			get { return (System.String)fields[BRANCHCODE]; }
			set 
			{ 
				if (value==null) { fields[BRANCHCODE]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'BranchCode' in table 'Client' accepts a maximum character length of 30.");
				fields[BRANCHCODE]=value;
			}
		}

		/// <summary>
		/// Accessor for the BankAccNum property.
		///	<br/>
		/// Column name: BankAccNum
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'BankAccNum' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string BankAccNum
		{
			get { return (System.String)fields[BANKACCNUM]; }
			set 
			{ 
				if (value==null) { fields[BANKACCNUM]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccNum' in table 'Client' accepts a maximum character length of 30.");
				fields[BANKACCNUM]=value;
			}
		}

		/// <summary>
		/// Accessor for the BankAccType property.
		///	<br/>
		/// Column name: BankAccType
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'BankAccType' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string BankAccType
		{
			get { return (System.String)fields[BANKACCTYPE]; }
			set 
			{ 
				if (value==null) { fields[BANKACCTYPE]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccType' in table 'Client' accepts a maximum character length of 30.");
				fields[BANKACCTYPE]=value;
			}
		}

		/// <summary>
		/// Accessor for the AutoDisc property.
		///	<br/>
		/// Column name: AutoDisc
		/// </summary>
		/// <value>System.Double</value>
		public double AutoDisc 
		{
			get { return (System.Double)fields[AUTODISC]; }
			set { fields[AUTODISC]=value; }
		}

		/// <summary>
		/// Accessor for the DiscMtrxRow property.
		///	<br/>
		/// Column name: DiscMtrxRow
		/// </summary>
		/// <value>System.Int32</value>
		public int DiscMtrxRow 
		{
			get { return (System.Int32)fields[DISCMTRXROW]; }
			set { fields[DISCMTRXROW]=value; }
		}

		/// <summary>
		/// Accessor for the MainAccLink property.
		///	<br/>
		/// Column name: MainAccLink
		/// </summary>
		/// <value>System.Int32</value>
		public int MainAccLink 
		{
			get { return (System.Int32)fields[MAINACCLINK]; }
			set { fields[MAINACCLINK]=value; }
		}

		/// <summary>
		/// Accessor for the CashDebtor property.
		///	<br/>
		/// Column name: CashDebtor
		/// </summary>
		/// <value>System.Boolean</value>
		public bool CashDebtor 
		{
			get { return (System.Boolean)fields[CASHDEBTOR]; }
			set { fields[CASHDEBTOR]=value; }
		}

		/// <summary>
		/// Accessor for the DCBalance property.
		///	<br/>
		/// Column name: DCBalance
		/// </summary>
		/// <value>System.Double</value>
		public double DCBalance 
		{
			get { return (System.Double)fields[DCBALANCE]; }
			set { fields[DCBALANCE]=value; }
		}

		/// <summary>
		/// Accessor for the CheckTerms property.
		///	<br/>
		/// Column name: CheckTerms
		/// </summary>
		/// <value>System.Boolean</value>
		public bool CheckTerms 
		{
			get { return (System.Boolean)fields[CHECKTERMS]; }
			set { fields[CHECKTERMS]=value; }
		}

		/// <summary>
		/// Accessor for the UseEmail property.
		///	<br/>
		/// Column name: UseEmail
		/// </summary>
		/// <value>System.Boolean</value>
		public bool UseEmail 
		{
			get { return (System.Boolean)fields[USEEMAIL]; }
			set { fields[USEEMAIL]=value; }
		}

		/// <summary>
		/// Accessor for the iIncidentTypeID property.
		///	<br/>
		/// Column name: iIncidentTypeID
		/// </summary>
		/// <value>System.Int32</value>
		public int iIncidentTypeID 
		{
			get { return (System.Int32)fields[IINCIDENTTYPEID]; }
			set { fields[IINCIDENTTYPEID]=value; }
		}

		/// <summary>
		/// Accessor for the iBusTypeID property.
		///	<br/>
		/// Column name: iBusTypeID
		/// </summary>
		/// <value>System.Int32</value>
		public int iBusTypeID 
		{
			get { return (System.Int32)fields[IBUSTYPEID]; }
			set { fields[IBUSTYPEID]=value; }
		}

		/// <summary>
		/// Accessor for the iBusClassID property.
		///	<br/>
		/// Column name: iBusClassID
		/// </summary>
		/// <value>System.Int32</value>
		public int iBusClassID 
		{
			get { return (System.Int32)fields[IBUSCLASSID]; }
			set { fields[IBUSCLASSID]=value; }
		}

		/// <summary>
		/// Accessor for the iCountryID property.
		///	<br/>
		/// Column name: iCountryID
		/// </summary>
		/// <value>System.Int32</value>
		public int iCountryID 
		{
			get { return (System.Int32)fields[ICOUNTRYID]; }
			set { fields[ICOUNTRYID]=value; }
		}

		/// <summary>
		/// Accessor for the iAgentID property.
		///	<br/>
		/// Column name: iAgentID
		/// </summary>
		/// <value>System.Int32</value>
		public int iAgentID 
		{
			get { return (System.Int32)fields[IAGENTID]; }
			set { fields[IAGENTID]=value; }
		}

		/// <summary>
		/// Accessor for the dTimeStamp property.
		///	<br/>
		/// Column name: dTimeStamp
		/// </summary>
		/// <value>System.DateTime</value>
		public System.DateTime dTimeStamp 
		{
			get { 
			return Convert.IsDBNull(fields[DTIMESTAMP])? Defaults.NullDate : (System.DateTime)fields[DTIMESTAMP];
			}
			set { fields[DTIMESTAMP]=value; }
		}

		/// <summary>
		/// Accessor for the cAccDescription property.
		///	<br/>
		/// Column name: cAccDescription
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cAccDescription' is 80 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cAccDescription
		{
			get { return (System.String)fields[CACCDESCRIPTION]; }
			set 
			{ 
				if (value==null) { fields[CACCDESCRIPTION]=string.Empty; return;} 
				if (value.Length>80) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccDescription' in table 'Client' accepts a maximum character length of 80.");
				fields[CACCDESCRIPTION]=value;
			}
		}

		/// <summary>
		/// Accessor for the cWebPage property.
		///	<br/>
		/// Column name: cWebPage
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cWebPage' is 50 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cWebPage
		{
			get { return (System.String)fields[CWEBPAGE]; }
			set 
			{ 
				if (value==null) { fields[CWEBPAGE]=string.Empty; return;} 
				if (value.Length>50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWebPage' in table 'Client' accepts a maximum character length of 50.");
				fields[CWEBPAGE]=value;
			}
		}

		/// <summary>
		/// Accessor for the iClassID property.
		///	<br/>
		/// Column name: iClassID
		/// </summary>
		/// <value>System.Int32</value>
		public int iClassID 
		{
			get { return (System.Int32)fields[ICLASSID]; }
			set { fields[ICLASSID]=value; }
		}

		/// <summary>
		/// Accessor for the iAreasID property.
		///	<br/>
		/// Column name: iAreasID
		/// </summary>
		/// <value>System.Int32</value>
		public int iAreasID 
		{
			get { return (System.Int32)fields[IAREASID]; }
			set { fields[IAREASID]=value; }
		}

		/// <summary>
		/// Accessor for the cBankRefNr property.
		///	<br/>
		/// Column name: cBankRefNr
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cBankRefNr' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cBankRefNr
		{
			get { return (System.String)fields[CBANKREFNR]; }
			set 
			{ 
				if (value==null) { fields[CBANKREFNR]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankRefNr' in table 'Client' accepts a maximum character length of 30.");
				fields[CBANKREFNR]=value;
			}
		}

		/// <summary>
		/// Accessor for the iCurrencyID property.
		///	<br/>
		/// Column name: iCurrencyID
		/// </summary>
		/// <value>System.Int32</value>
		public int iCurrencyID 
		{
			get { return (System.Int32)fields[ICURRENCYID]; }
			set { fields[ICURRENCYID]=value; }
		}

		/// <summary>
		/// Accessor for the bStatPrint property.
		///	<br/>
		/// Column name: bStatPrint
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bStatPrint 
		{
			get { return (System.Boolean)fields[BSTATPRINT]; }
			set { fields[BSTATPRINT]=value; }
		}

		/// <summary>
		/// Accessor for the bStatEmail property.
		///	<br/>
		/// Column name: bStatEmail
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bStatEmail 
		{
			get { return (System.Boolean)fields[BSTATEMAIL]; }
			set { fields[BSTATEMAIL]=value; }
		}

		/// <summary>
		/// Accessor for the cStatEmailPass property.
		///	<br/>
		/// Column name: cStatEmailPass
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cStatEmailPass' is 160 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cStatEmailPass
		{
			get { return (System.String)fields[CSTATEMAILPASS]; }
			set 
			{ 
				if (value==null) { fields[CSTATEMAILPASS]=string.Empty; return;} 
				if (value.Length>160) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cStatEmailPass' in table 'Client' accepts a maximum character length of 160.");
				fields[CSTATEMAILPASS]=value;
			}
		}

		/// <summary>
		/// Accessor for the bForCurAcc property.
		///	<br/>
		/// Column name: bForCurAcc
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bForCurAcc 
		{
			get { return (System.Boolean)fields[BFORCURACC]; }
			set { fields[BFORCURACC]=value; }
		}

		/// <summary>
		/// Accessor for the fForeignBalance property.
		///	<br/>
		/// Column name: fForeignBalance
		/// </summary>
		/// <value>System.Double</value>
		public double fForeignBalance 
		{
			get { return (System.Double)fields[FFOREIGNBALANCE]; }
			set { fields[FFOREIGNBALANCE]=value; }
		}

		/// <summary>
		/// Accessor for the bTaxPrompt property.
		///	<br/>
		/// Column name: bTaxPrompt
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bTaxPrompt 
		{
			get { return (System.Boolean)fields[BTAXPROMPT]; }
			set { fields[BTAXPROMPT]=value; }
		}

		/// <summary>
		/// Accessor for the iARPriceListNameID property.
		///	<br/>
		/// Column name: iARPriceListNameID
		/// </summary>
		/// <value>System.Int32</value>
		public int iARPriceListNameID 
		{
			get { return (System.Int32)fields[IARPRICELISTNAMEID]; }
			set { fields[IARPRICELISTNAMEID]=value; }
		}

		/// <summary>
		/// Accessor for the iSettlementTermsID property.
		///	<br/>
		/// Column name: iSettlementTermsID
		/// </summary>
		/// <value>System.Int32</value>
		public int iSettlementTermsID 
		{
			get { return (System.Int32)fields[ISETTLEMENTTERMSID]; }
			set { fields[ISETTLEMENTTERMSID]=value; }
		}

		/// <summary>
		/// Accessor for the bSourceDocPrint property.
		///	<br/>
		/// Column name: bSourceDocPrint
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bSourceDocPrint 
		{
			get { return (System.Boolean)fields[BSOURCEDOCPRINT]; }
			set { fields[BSOURCEDOCPRINT]=value; }
		}

		/// <summary>
		/// Accessor for the bSourceDocEmail property.
		///	<br/>
		/// Column name: bSourceDocEmail
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bSourceDocEmail 
		{
			get { return (System.Boolean)fields[BSOURCEDOCEMAIL]; }
			set { fields[BSOURCEDOCEMAIL]=value; }
		}

		/// <summary>
		/// Accessor for the iEUCountryID property.
		///	<br/>
		/// Column name: iEUCountryID
		/// </summary>
		/// <value>System.Int32</value>
		public int iEUCountryID 
		{
			get { return (System.Int32)fields[IEUCOUNTRYID]; }
			set { fields[IEUCOUNTRYID]=value; }
		}

		/// <summary>
		/// Accessor for the iDefTaxTypeID property.
		///	<br/>
		/// Column name: iDefTaxTypeID
		/// </summary>
		/// <value>System.Int32</value>
		public int iDefTaxTypeID 
		{
			get { return (System.Int32)fields[IDEFTAXTYPEID]; }
			set { fields[IDEFTAXTYPEID]=value; }
		}

		/// <summary>
		/// Accessor for the bCODAccount property.
		///	<br/>
		/// Column name: bCODAccount
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bCODAccount 
		{
			get { return (System.Boolean)fields[BCODACCOUNT]; }
			set { fields[BCODACCOUNT]=value; }
		}

		/// <summary>
		/// Accessor for the iAgeingTermID property.
		///	<br/>
		/// Column name: iAgeingTermID
		/// </summary>
		/// <value>System.Int32</value>
		public int iAgeingTermID 
		{
			get { return (System.Int32)fields[IAGEINGTERMID]; }
			set { fields[IAGEINGTERMID]=value; }
		}

		/// <summary>
		/// Accessor for the bElecDocAcceptance property.
		///	<br/>
		/// Column name: bElecDocAcceptance
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bElecDocAcceptance 
		{
			get { return (System.Boolean)fields[BELECDOCACCEPTANCE]; }
			set { fields[BELECDOCACCEPTANCE]=value; }
		}

		/// <summary>
		/// Accessor for the iBankDetailType property.
		///	<br/>
		/// Column name: iBankDetailType
		/// </summary>
		/// <value>System.Byte</value>
		public byte iBankDetailType 
		{
			get { return (System.Byte)fields[IBANKDETAILTYPE]; }
			set { fields[IBANKDETAILTYPE]=value; }
		}

		/// <summary>
		/// Accessor for the cBankAccHolder property.
		///	<br/>
		/// Column name: cBankAccHolder
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cBankAccHolder' is 30 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cBankAccHolder
		{
			get { return (System.String)fields[CBANKACCHOLDER]; }
			set 
			{ 
				if (value==null) { fields[CBANKACCHOLDER]=string.Empty; return;} 
				if (value.Length>30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankAccHolder' in table 'Client' accepts a maximum character length of 30.");
				fields[CBANKACCHOLDER]=value;
			}
		}

		/// <summary>
		/// Accessor for the cIDNumber property.
		///	<br/>
		/// Column name: cIDNumber
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cIDNumber' is 20 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cIDNumber
		{
			get { return (System.String)fields[CIDNUMBER]; }
			set 
			{ 
				if (value==null) { fields[CIDNUMBER]=string.Empty; return;} 
				if (value.Length>20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIDNumber' in table 'Client' accepts a maximum character length of 20.");
				fields[CIDNUMBER]=value;
			}
		}

		/// <summary>
		/// Accessor for the cPassportNumber property.
		///	<br/>
		/// Column name: cPassportNumber
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cPassportNumber' is 20 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cPassportNumber
		{
			get { return (System.String)fields[CPASSPORTNUMBER]; }
			set 
			{ 
				if (value==null) { fields[CPASSPORTNUMBER]=string.Empty; return;} 
				if (value.Length>20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPassportNumber' in table 'Client' accepts a maximum character length of 20.");
				fields[CPASSPORTNUMBER]=value;
			}
		}

		/// <summary>
		/// Accessor for the bInsuranceCustomer property.
		///	<br/>
		/// Column name: bInsuranceCustomer
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bInsuranceCustomer 
		{
			get { return (System.Boolean)fields[BINSURANCECUSTOMER]; }
			set { fields[BINSURANCECUSTOMER]=value; }
		}

		/// <summary>
		/// Accessor for the cBankCode property.
		///	<br/>
		/// Column name: cBankCode
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cBankCode' is 15 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cBankCode
		{
			get { return (System.String)fields[CBANKCODE]; }
			set 
			{ 
				if (value==null) { fields[CBANKCODE]=string.Empty; return;} 
				if (value.Length>15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankCode' in table 'Client' accepts a maximum character length of 15.");
				fields[CBANKCODE]=value;
			}
		}

		/// <summary>
		/// Accessor for the cSwiftCode property.
		///	<br/>
		/// Column name: cSwiftCode
		/// </summary>
		/// <value>System.String</value>
		/// <remarks>
		/// Maximum accepted length of 'cSwiftCode' is 11 chars.
		/// Database Null or Empty string values are read as String.Empty; 
		/// String.Empty or null is set as empty string.
		/// </remarks>
		public string cSwiftCode
		{
			get { return (System.String)fields[CSWIFTCODE]; }
			set 
			{ 
				if (value==null) { fields[CSWIFTCODE]=string.Empty; return;} 
				if (value.Length>11) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSwiftCode' in table 'Client' accepts a maximum character length of 11.");
				fields[CSWIFTCODE]=value;
			}
		}

		/// <summary>
		/// Accessor for the iSPQueueID property.
		///	<br/>
		/// Column name: iSPQueueID
		/// </summary>
		/// <value>System.Int32</value>
		public int iSPQueueID 
		{
			get { return (System.Int32)fields[ISPQUEUEID]; }
			set { fields[ISPQUEUEID]=value; }
		}

		/// <summary>
		/// Accessor for the Client_iBranchID property.
		///	<br/>
		/// Column name: Client_iBranchID
		/// </summary>
		/// <value>System.Int32</value>
		public int Client_iBranchID 
		{
			get { return (System.Int32)fields[CLIENT_IBRANCHID]; }
			set { fields[CLIENT_IBRANCHID]=value; }
		}

		/// <summary>
		/// Accessor for the Client_dCreatedDate property.
		///	<br/>
		/// Column name: Client_dCreatedDate
		/// </summary>
		/// <value>System.DateTime</value>
		public System.DateTime Client_dCreatedDate 
		{
			get { 
			return Convert.IsDBNull(fields[CLIENT_DCREATEDDATE])? Defaults.NullDate : (System.DateTime)fields[CLIENT_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Accessor for the Client_dModifiedDate property.
		///	<br/>
		/// Column name: Client_dModifiedDate
		/// </summary>
		/// <value>System.DateTime</value>
		public System.DateTime Client_dModifiedDate 
		{
			get { 
			return Convert.IsDBNull(fields[CLIENT_DMODIFIEDDATE])? Defaults.NullDate : (System.DateTime)fields[CLIENT_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Accessor for the Client_iCreatedBranchID property.
		///	<br/>
		/// Column name: Client_iCreatedBranchID
		/// </summary>
		/// <value>System.Int32</value>
		public int Client_iCreatedBranchID 
		{
			get { return (System.Int32)fields[CLIENT_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// Accessor for the Client_iModifiedBranchID property.
		///	<br/>
		/// Column name: Client_iModifiedBranchID
		/// </summary>
		/// <value>System.Int32</value>
		public int Client_iModifiedBranchID 
		{
			get { return (System.Int32)fields[CLIENT_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// Accessor for the Client_iCreatedAgentID property.
		///	<br/>
		/// Column name: Client_iCreatedAgentID
		/// </summary>
		/// <value>System.Int32</value>
		public int Client_iCreatedAgentID 
		{
			get { return (System.Int32)fields[CLIENT_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// Accessor for the Client_iModifiedAgentID property.
		///	<br/>
		/// Column name: Client_iModifiedAgentID
		/// </summary>
		/// <value>System.Int32</value>
		public int Client_iModifiedAgentID 
		{
			get { return (System.Int32)fields[CLIENT_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// Accessor for the bCustomerZoneEnabled property.
		///	<br/>
		/// Column name: bCustomerZoneEnabled
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bCustomerZoneEnabled 
		{
			get { return (System.Boolean)fields[BCUSTOMERZONEENABLED]; }
			set { fields[BCUSTOMERZONEENABLED]=value; }
		}

		/// <summary>
		/// Accessor for the bOnlineToolsEnabled property.
		///	<br/>
		/// Column name: bOnlineToolsEnabled
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bOnlineToolsEnabled 
		{
			get { return (System.Boolean)fields[BONLINETOOLSENABLED]; }
			set { fields[BONLINETOOLSENABLED]=value; }
		}

		/// <summary>
		/// Accessor for the bTaxVerified property.
		///	<br/>
		/// Column name: bTaxVerified
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bTaxVerified 
		{
			get { return (System.Boolean)fields[BTAXVERIFIED]; }
			set { fields[BTAXVERIFIED]=value; }
		}

		/// <summary>
		/// Accessor for the dDateTaxVerified property.
		///	<br/>
		/// Column name: dDateTaxVerified
		/// </summary>
		/// <value>System.DateTime</value>
		public System.DateTime dDateTaxVerified 
		{
			get { 
			return Convert.IsDBNull(fields[DDATETAXVERIFIED])? Defaults.NullDate : (System.DateTime)fields[DDATETAXVERIFIED];
			}
			set { fields[DDATETAXVERIFIED]=value; }
		}

		/// <summary>
		/// Accessor for the bBadDebtRelief property.
		///	<br/>
		/// Column name: bBadDebtRelief
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bBadDebtRelief 
		{
			get { return (System.Boolean)fields[BBADDEBTRELIEF]; }
			set { fields[BBADDEBTRELIEF]=value; }
		}

		/// <summary>
		/// Accessor for the iTaxState property.
		///	<br/>
		/// Column name: iTaxState
		/// </summary>
		/// <value>System.Int32</value>
		public int iTaxState 
		{
			get { return (System.Int32)fields[ITAXSTATE]; }
			set { fields[ITAXSTATE]=value; }
		}

		/// <summary>
		/// Accessor for the bObjectToProcess property.
		///	<br/>
		/// Column name: bObjectToProcess
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bObjectToProcess 
		{
			get { return (System.Boolean)fields[BOBJECTTOPROCESS]; }
			set { fields[BOBJECTTOPROCESS]=value; }
		}

		/// <summary>
		/// Accessor for the bStatEmailPeople property.
		///	<br/>
		/// Column name: bStatEmailPeople
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bStatEmailPeople 
		{
			get { return (System.Boolean)fields[BSTATEMAILPEOPLE]; }
			set { fields[BSTATEMAILPEOPLE]=value; }
		}

		/// <summary>
		/// Accessor for the bSourceDocEmailPeople property.
		///	<br/>
		/// Column name: bSourceDocEmailPeople
		/// </summary>
		/// <value>System.Boolean</value>
		public bool bSourceDocEmailPeople 
		{
			get { return (System.Boolean)fields[BSOURCEDOCEMAILPEOPLE]; }
			set { fields[BSOURCEDOCEMAILPEOPLE]=value; }
		}

		/// <summary>
		/// Accessor for the iTaxCountryID property.
		///	<br/>
		/// Column name: iTaxCountryID
		/// </summary>
		/// <value>System.Int32</value>
		public int iTaxCountryID 
		{
			get { return (System.Int32)fields[ITAXCOUNTRYID]; }
			set { fields[ITAXCOUNTRYID]=value; }
		}
#endregion
		#endregion
	
		#region ICacheable Members
		
		public override object Clone()
		{
			SyreTra.Internal.Database.DBClient clone = this.MemberwiseClone() as SyreTra.Internal.Database.DBClient;
			clone.fieldManager = (SyreTra.FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion	
	}
}
