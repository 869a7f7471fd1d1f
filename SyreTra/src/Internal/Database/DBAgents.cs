/*
 * Maps one row of the _rtblAgents table onto a record object whose column values live in the
 * inherited field collections, which the constructor seeds with one typed default per column.
 * Static GetRecord and instance Get load a row by id or by a raw WHERE fragment through a data
 * reader, while static GetID and List return one id or a whole DataTable built from
 * caller-supplied joins, filters and order text. Insert sends every writable field and reads the
 * new identity back into the key; Update sends only modified fields, keyed by idAgents; Delete
 * matches on the read-only fields or on a given id. Every command uses the shared connection,
 * opens it only when it is closed, applies the default timeout, and joins
 * DatabaseContext.DBTransaction whenever one exists. DateTime values equal to Defaults.NullDate
 * are sent to SQL Server as NULL, and a NULL date comes back as Defaults.NullDate; string setters
 * store null as an empty string and reject text longer than the column allows.
 */
namespace SyreTra.Internal.Database
{
	#region Using...
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;
	#endregion



	internal class DBAgents  : RecordWrapperBase, ICacheable
	{
		
		
		/// <summary>
		/// Contains the value of the database table name
		/// </summary>
		public const string TABLENAME = "_rtblAgents";

		/// <summary>
		/// Contains the value 'idAgents' of the table
		/// </summary>
		public const string IDAGENTS = "idAgents";
		/// <summary>
		/// Contains the value 'bSysAccount' of the table
		/// </summary>
		public const string BSYSACCOUNT = "bSysAccount";
		/// <summary>
		/// Contains the value 'cAgentName' of the table
		/// </summary>
		public const string CAGENTNAME = "cAgentName";
		/// <summary>
		/// Contains the value 'cPassword' of the table
		/// </summary>
		public const string CPASSWORD = "cPassword";
		/// <summary>
		/// Contains the value 'cFirstName' of the table
		/// </summary>
		public const string CFIRSTNAME = "cFirstName";
		/// <summary>
		/// Contains the value 'cInitials' of the table
		/// </summary>
		public const string CINITIALS = "cInitials";
		/// <summary>
		/// Contains the value 'cLastName' of the table
		/// </summary>
		public const string CLASTNAME = "cLastName";
		/// <summary>
		/// Contains the value 'cTitle' of the table
		/// </summary>
		public const string CTITLE = "cTitle";
		/// <summary>
		/// Contains the value 'cDisplayName' of the table
		/// </summary>
		public const string CDISPLAYNAME = "cDisplayName";
		/// <summary>
		/// Contains the value 'cDescription' of the table
		/// </summary>
		public const string CDESCRIPTION = "cDescription";
		/// <summary>
		/// Contains the value 'cTelWork' of the table
		/// </summary>
		public const string CTELWORK = "cTelWork";
		/// <summary>
		/// Contains the value 'cTelFax' of the table
		/// </summary>
		public const string CTELFAX = "cTelFax";
		/// <summary>
		/// Contains the value 'cTelMobile' of the table
		/// </summary>
		public const string CTELMOBILE = "cTelMobile";
		/// <summary>
		/// Contains the value 'cTelHome' of the table
		/// </summary>
		public const string CTELHOME = "cTelHome";
		/// <summary>
		/// Contains the value 'cEmail' of the table
		/// </summary>
		public const string CEMAIL = "cEmail";
		/// <summary>
		/// Contains the value 'cWebPage' of the table
		/// </summary>
		public const string CWEBPAGE = "cWebPage";
		/// <summary>
		/// Contains the value 'cComments' of the table
		/// </summary>
		public const string CCOMMENTS = "cComments";
		/// <summary>
		/// Contains the value 'cAddressStreet' of the table
		/// </summary>
		public const string CADDRESSSTREET = "cAddressStreet";
		/// <summary>
		/// Contains the value 'cAddressPOBox' of the table
		/// </summary>
		public const string CADDRESSPOBOX = "cAddressPOBox";
		/// <summary>
		/// Contains the value 'cAddressCity' of the table
		/// </summary>
		public const string CADDRESSCITY = "cAddressCity";
		/// <summary>
		/// Contains the value 'cAddressState' of the table
		/// </summary>
		public const string CADDRESSSTATE = "cAddressState";
		/// <summary>
		/// Contains the value 'cAddressZip' of the table
		/// </summary>
		public const string CADDRESSZIP = "cAddressZip";
		/// <summary>
		/// Contains the value 'cAddressCountry' of the table
		/// </summary>
		public const string CADDRESSCOUNTRY = "cAddressCountry";
		/// <summary>
		/// Contains the value 'bCanAssign' of the table
		/// </summary>
		public const string BCANASSIGN = "bCanAssign";
		/// <summary>
		/// Contains the value 'bPwdCanChange' of the table
		/// </summary>
		public const string BPWDCANCHANGE = "bPwdCanChange";
		/// <summary>
		/// Contains the value 'bPwdMustChange' of the table
		/// </summary>
		public const string BPWDMUSTCHANGE = "bPwdMustChange";
		/// <summary>
		/// Contains the value 'bPwdChangeEvery' of the table
		/// </summary>
		public const string BPWDCHANGEEVERY = "bPwdChangeEvery";
		/// <summary>
		/// Contains the value 'iPwdChangeDays' of the table
		/// </summary>
		public const string IPWDCHANGEDAYS = "iPwdChangeDays";
		/// <summary>
		/// Contains the value 'dPwdLastChange' of the table
		/// </summary>
		public const string DPWDLASTCHANGE = "dPwdLastChange";
		/// <summary>
		/// Contains the value 'cPwdRemind' of the table
		/// </summary>
		public const string CPWDREMIND = "cPwdRemind";
		/// <summary>
		/// Contains the value 'bAgentOutOffice' of the table
		/// </summary>
		public const string BAGENTOUTOFFICE = "bAgentOutOffice";
		/// <summary>
		/// Contains the value 'bExitWarning' of the table
		/// </summary>
		public const string BEXITWARNING = "bExitWarning";
		/// <summary>
		/// Contains the value 'bCanSetOutOfOffice' of the table
		/// </summary>
		public const string BCANSETOUTOFOFFICE = "bCanSetOutOfOffice";
		/// <summary>
		/// Contains the value 'bKnowledgeBaseWarning' of the table
		/// </summary>
		public const string BKNOWLEDGEBASEWARNING = "bKnowledgeBaseWarning";
		/// <summary>
		/// Contains the value 'bNewIncidentNotification' of the table
		/// </summary>
		public const string BNEWINCIDENTNOTIFICATION = "bNewIncidentNotification";
		/// <summary>
		/// Contains the value 'bUseDefaultTree' of the table
		/// </summary>
		public const string BUSEDEFAULTTREE = "bUseDefaultTree";
		/// <summary>
		/// Contains the value 'bAutoSpellCheck' of the table
		/// </summary>
		public const string BAUTOSPELLCHECK = "bAutoSpellCheck";
		/// <summary>
		/// Contains the value 'iDefIncidentTypeGroupID' of the table
		/// </summary>
		public const string IDEFINCIDENTTYPEGROUPID = "iDefIncidentTypeGroupID";
		/// <summary>
		/// Contains the value 'iDefTillId' of the table
		/// </summary>
		public const string IDEFTILLID = "iDefTillId";
		/// <summary>
		/// Contains the value 'iDefCashAccount' of the table
		/// </summary>
		public const string IDEFCASHACCOUNT = "iDefCashAccount";
		/// <summary>
		/// Contains the value 'iDefWhseId' of the table
		/// </summary>
		public const string IDEFWHSEID = "iDefWhseId";
		/// <summary>
		/// Contains the value 'iNotifyEscalateMinutes' of the table
		/// </summary>
		public const string INOTIFYESCALATEMINUTES = "iNotifyEscalateMinutes";
		/// <summary>
		/// Contains the value 'iNotifyDueMinutes' of the table
		/// </summary>
		public const string INOTIFYDUEMINUTES = "iNotifyDueMinutes";
		/// <summary>
		/// Contains the value 'bForceThisWarehouse' of the table
		/// </summary>
		public const string BFORCETHISWAREHOUSE = "bForceThisWarehouse";
		/// <summary>
		/// Contains the value 'bAgentActive' of the table
		/// </summary>
		public const string BAGENTACTIVE = "bAgentActive";
		/// <summary>
		/// Contains the value 'bCBAgNoneVisible' of the table
		/// </summary>
		public const string BCBAGNONEVISIBLE = "bCBAgNoneVisible";
		/// <summary>
		/// Contains the value 'bCBAgAllVisible' of the table
		/// </summary>
		public const string BCBAGALLVISIBLE = "bCBAgAllVisible";
		/// <summary>
		/// Contains the value 'bJRAgNoneVisible' of the table
		/// </summary>
		public const string BJRAGNONEVISIBLE = "bJRAgNoneVisible";
		/// <summary>
		/// Contains the value 'bJRAgAllVisible' of the table
		/// </summary>
		public const string BJRAGALLVISIBLE = "bJRAgAllVisible";
		/// <summary>
		/// Contains the value 'bCBUseGrpDefaults' of the table
		/// </summary>
		public const string BCBUSEGRPDEFAULTS = "bCBUseGrpDefaults";
		/// <summary>
		/// Contains the value 'bJRUseGrpDefaults' of the table
		/// </summary>
		public const string BJRUSEGRPDEFAULTS = "bJRUseGrpDefaults";
		/// <summary>
		/// Contains the value 'bCBAgOwnVisible' of the table
		/// </summary>
		public const string BCBAGOWNVISIBLE = "bCBAgOwnVisible";
		/// <summary>
		/// Contains the value 'bJRAgOwnVisible' of the table
		/// </summary>
		public const string BJRAGOWNVISIBLE = "bJRAgOwnVisible";
		/// <summary>
		/// Contains the value 'iPOAuthType' of the table
		/// </summary>
		public const string IPOAUTHTYPE = "iPOAuthType";
		/// <summary>
		/// Contains the value 'iPOIncidentTypeID' of the table
		/// </summary>
		public const string IPOINCIDENTTYPEID = "iPOIncidentTypeID";
		/// <summary>
		/// Contains the value 'bPOExclusive' of the table
		/// </summary>
		public const string BPOEXCLUSIVE = "bPOExclusive";
		/// <summary>
		/// Contains the value 'fPOLimit' of the table
		/// </summary>
		public const string FPOLIMIT = "fPOLimit";
		/// <summary>
		/// Contains the value 'bPOUseGrpDefaults' of the table
		/// </summary>
		public const string BPOUSEGRPDEFAULTS = "bPOUseGrpDefaults";
		/// <summary>
		/// Contains the value 'cAccessPurchaseWhIDLst' of the table
		/// </summary>
		public const string CACCESSPURCHASEWHIDLST = "cAccessPurchaseWhIDLst";
		/// <summary>
		/// Contains the value 'cAccessSalesWhIDLst' of the table
		/// </summary>
		public const string CACCESSSALESWHIDLST = "cAccessSalesWhIDLst";
		/// <summary>
		/// Contains the value 'cAccessOtherTxWhIDList' of the table
		/// </summary>
		public const string CACCESSOTHERTXWHIDLIST = "cAccessOtherTxWhIDList";
		/// <summary>
		/// Contains the value 'cAccessPurchaseWhChkLstInd' of the table
		/// </summary>
		public const string CACCESSPURCHASEWHCHKLSTIND = "cAccessPurchaseWhChkLstInd";
		/// <summary>
		/// Contains the value 'cAccessSalesWhChkLstInd' of the table
		/// </summary>
		public const string CACCESSSALESWHCHKLSTIND = "cAccessSalesWhChkLstInd";
		/// <summary>
		/// Contains the value 'cAccessOtherTxWhChkLstInd' of the table
		/// </summary>
		public const string CACCESSOTHERTXWHCHKLSTIND = "cAccessOtherTxWhChkLstInd";
		/// <summary>
		/// Contains the value 'iDefProjectID' of the table
		/// </summary>
		public const string IDEFPROJECTID = "iDefProjectID";
		/// <summary>
		/// Contains the value 'cAccessProjectIDLst' of the table
		/// </summary>
		public const string CACCESSPROJECTIDLST = "cAccessProjectIDLst";
		/// <summary>
		/// Contains the value 'cAccessProjectChkLstInd' of the table
		/// </summary>
		public const string CACCESSPROJECTCHKLSTIND = "cAccessProjectChkLstInd";
		/// <summary>
		/// Contains the value 'iDefRepID' of the table
		/// </summary>
		public const string IDEFREPID = "iDefRepID";
		/// <summary>
		/// Contains the value 'cAccessRepIDLst' of the table
		/// </summary>
		public const string CACCESSREPIDLST = "cAccessRepIDLst";
		/// <summary>
		/// Contains the value 'cAccessRepChkLstInd' of the table
		/// </summary>
		public const string CACCESSREPCHKLSTIND = "cAccessRepChkLstInd";
		/// <summary>
		/// Contains the value 'Max_LDisc' of the table
		/// </summary>
		public const string MAX_LDISC = "Max_LDisc";
		/// <summary>
		/// Contains the value 'Max_Disc' of the table
		/// </summary>
		public const string MAX_DISC = "Max_Disc";
		/// <summary>
		/// Contains the value 'cOperatorCode' of the table
		/// </summary>
		public const string COPERATORCODE = "cOperatorCode";
		/// <summary>
		/// Contains the value 'cOperatorPassword' of the table
		/// </summary>
		public const string COPERATORPASSWORD = "cOperatorPassword";
		/// <summary>
		/// Contains the value 'cOperatorNewPassword' of the table
		/// </summary>
		public const string COPERATORNEWPASSWORD = "cOperatorNewPassword";
		/// <summary>
		/// Contains the value 'cAccessBranchIDLst' of the table
		/// </summary>
		public const string CACCESSBRANCHIDLST = "cAccessBranchIDLst";
		/// <summary>
		/// Contains the value 'cAccessBranchChkLstInd' of the table
		/// </summary>
		public const string CACCESSBRANCHCHKLSTIND = "cAccessBranchChkLstInd";
		/// <summary>
		/// Contains the value 'iDocketInputMode' of the table
		/// </summary>
		public const string IDOCKETINPUTMODE = "iDocketInputMode";
		/// <summary>
		/// Contains the value 'cOperatorCodePOS' of the table
		/// </summary>
		public const string COPERATORCODEPOS = "cOperatorCodePOS";
		/// <summary>
		/// Contains the value 'cOperatorPasswordPOS' of the table
		/// </summary>
		public const string COPERATORPASSWORDPOS = "cOperatorPasswordPOS";
		/// <summary>
		/// Contains the value 'cOperatorNewPasswordPOS' of the table
		/// </summary>
		public const string COPERATORNEWPASSWORDPOS = "cOperatorNewPasswordPOS";
		/// <summary>
		/// Contains the value 'bCanChangeSessionDate' of the table
		/// </summary>
		public const string BCANCHANGESESSIONDATE = "bCanChangeSessionDate";
		/// <summary>
		/// Contains the value 'cEFTOperatorCode' of the table
		/// </summary>
		public const string CEFTOPERATORCODE = "cEFTOperatorCode";
		/// <summary>
		/// Contains the value 'bSupervisorAgent' of the table
		/// </summary>
		public const string BSUPERVISORAGENT = "bSupervisorAgent";
		/// <summary>
		/// Contains the value 'bLockedOut' of the table
		/// </summary>
		public const string BLOCKEDOUT = "bLockedOut";
		/// <summary>
		/// Contains the value 'cAccessARGroupIDLst' of the table
		/// </summary>
		public const string CACCESSARGROUPIDLST = "cAccessARGroupIDLst";
		/// <summary>
		/// Contains the value 'cAccessARGroupChkLstInd' of the table
		/// </summary>
		public const string CACCESSARGROUPCHKLSTIND = "cAccessARGroupChkLstInd";
		/// <summary>
		/// Contains the value 'bIncludeARNoGroups' of the table
		/// </summary>
		public const string BINCLUDEARNOGROUPS = "bIncludeARNoGroups";
		/// <summary>
		/// Contains the value 'bApplyARGroupsToEnqRep' of the table
		/// </summary>
		public const string BAPPLYARGROUPSTOENQREP = "bApplyARGroupsToEnqRep";
		/// <summary>
		/// Contains the value 'cAccessAPGroupIDLst' of the table
		/// </summary>
		public const string CACCESSAPGROUPIDLST = "cAccessAPGroupIDLst";
		/// <summary>
		/// Contains the value 'cAccessAPGroupChkLstInd' of the table
		/// </summary>
		public const string CACCESSAPGROUPCHKLSTIND = "cAccessAPGroupChkLstInd";
		/// <summary>
		/// Contains the value 'bIncludeAPNoGroups' of the table
		/// </summary>
		public const string BINCLUDEAPNOGROUPS = "bIncludeAPNoGroups";
		/// <summary>
		/// Contains the value 'bApplyAPGroupsToEnqRep' of the table
		/// </summary>
		public const string BAPPLYAPGROUPSTOENQREP = "bApplyAPGroupsToEnqRep";
		/// <summary>
		/// Contains the value 'vbBiometric' of the table
		/// </summary>
		public const string VBBIOMETRIC = "vbBiometric";
		/// <summary>
		/// Contains the value 'fDefMax_LDisc' of the table
		/// </summary>
		public const string FDEFMAX_LDISC = "fDefMax_LDisc";
		/// <summary>
		/// Contains the value 'fDefMax_Disc' of the table
		/// </summary>
		public const string FDEFMAX_DISC = "fDefMax_Disc";
		/// <summary>
		/// Contains the value 'bApplyAccessRepsToReports' of the table
		/// </summary>
		public const string BAPPLYACCESSREPSTOREPORTS = "bApplyAccessRepsToReports";
		/// <summary>
		/// Contains the value 'bApplyAccessProjectsToReports' of the table
		/// </summary>
		public const string BAPPLYACCESSPROJECTSTOREPORTS = "bApplyAccessProjectsToReports";
		/// <summary>
		/// Contains the value 'idPOSMenuSetup' of the table
		/// </summary>
		public const string IDPOSMENUSETUP = "idPOSMenuSetup";
		/// <summary>
		/// Contains the value 'bAgentIsBuyer' of the table
		/// </summary>
		public const string BAGENTISBUYER = "bAgentIsBuyer";
		/// <summary>
		/// Contains the value 'bUseBiometric' of the table
		/// </summary>
		public const string BUSEBIOMETRIC = "bUseBiometric";
		/// <summary>
		/// Contains the value 'FiscalPrinterId' of the table
		/// </summary>
		public const string FISCALPRINTERID = "FiscalPrinterId";
		/// <summary>
		/// Contains the value 'FiscalDeviceId' of the table
		/// </summary>
		public const string FISCALDEVICEID = "FiscalDeviceId";
		/// <summary>
		/// Contains the value 'cSagePayUserName' of the table
		/// </summary>
		public const string CSAGEPAYUSERNAME = "cSagePayUserName";
		/// <summary>
		/// Contains the value 'cSagePayPassword' of the table
		/// </summary>
		public const string CSAGEPAYPASSWORD = "cSagePayPassword";
		/// <summary>
		/// Contains the value 'cSagePayPIN' of the table
		/// </summary>
		public const string CSAGEPAYPIN = "cSagePayPIN";
		/// <summary>
		/// Contains the value 'cVisibleBranchesLst' of the table
		/// </summary>
		public const string CVISIBLEBRANCHESLST = "cVisibleBranchesLst";
		/// <summary>
		/// Contains the value 'cVisibleBranchesLstInd' of the table
		/// </summary>
		public const string CVISIBLEBRANCHESLSTIND = "cVisibleBranchesLstInd";
		/// <summary>
		/// Contains the value 'cVisibleWarehousesLst' of the table
		/// </summary>
		public const string CVISIBLEWAREHOUSESLST = "cVisibleWarehousesLst";
		/// <summary>
		/// Contains the value 'cVisibleWarehousesLstInd' of the table
		/// </summary>
		public const string CVISIBLEWAREHOUSESLSTIND = "cVisibleWarehousesLstInd";
		/// <summary>
		/// Contains the value '_rtblAgents_iBranchID' of the table
		/// </summary>
		public const string _RTBLAGENTS_IBRANCHID = "_rtblAgents_iBranchID";
		/// <summary>
		/// Contains the value '_rtblAgents_dCreatedDate' of the table
		/// </summary>
		public const string _RTBLAGENTS_DCREATEDDATE = "_rtblAgents_dCreatedDate";
		/// <summary>
		/// Contains the value '_rtblAgents_dModifiedDate' of the table
		/// </summary>
		public const string _RTBLAGENTS_DMODIFIEDDATE = "_rtblAgents_dModifiedDate";
		/// <summary>
		/// Contains the value '_rtblAgents_iCreatedBranchID' of the table
		/// </summary>
		public const string _RTBLAGENTS_ICREATEDBRANCHID = "_rtblAgents_iCreatedBranchID";
		/// <summary>
		/// Contains the value '_rtblAgents_iModifiedBranchID' of the table
		/// </summary>
		public const string _RTBLAGENTS_IMODIFIEDBRANCHID = "_rtblAgents_iModifiedBranchID";
		/// <summary>
		/// Contains the value '_rtblAgents_iCreatedAgentID' of the table
		/// </summary>
		public const string _RTBLAGENTS_ICREATEDAGENTID = "_rtblAgents_iCreatedAgentID";
		/// <summary>
		/// Contains the value '_rtblAgents_iModifiedAgentID' of the table
		/// </summary>
		public const string _RTBLAGENTS_IMODIFIEDAGENTID = "_rtblAgents_iModifiedAgentID";
		/// <summary>
		/// Contains the value 'cAccessDocCatGroupIDLst' of the table
		/// </summary>
		public const string CACCESSDOCCATGROUPIDLST = "cAccessDocCatGroupIDLst";
		/// <summary>
		/// Contains the value 'cAccessDocCatGroupChkLstInd' of the table
		/// </summary>
		public const string CACCESSDOCCATGROUPCHKLSTIND = "cAccessDocCatGroupChkLstInd";
		/// <summary>
		/// Contains the value 'iDefDocCatID' of the table
		/// </summary>
		public const string IDEFDOCCATID = "iDefDocCatID";
		/// <summary>
		/// Contains the value 'cAccessDocCatIDLst' of the table
		/// </summary>
		public const string CACCESSDOCCATIDLST = "cAccessDocCatIDLst";
		/// <summary>
		/// Contains the value 'cAccessDocCatChkLstInd' of the table
		/// </summary>
		public const string CACCESSDOCCATCHKLSTIND = "cAccessDocCatChkLstInd";
		/// <summary>
		/// Contains the value 'cAccessIncidentTypeGroupIDLst' of the table
		/// </summary>
		public const string CACCESSINCIDENTTYPEGROUPIDLST = "cAccessIncidentTypeGroupIDLst";
		/// <summary>
		/// Contains the value 'cAccessIncidentTypeGroupChkLstInd' of the table
		/// </summary>
		public const string CACCESSINCIDENTTYPEGROUPCHKLSTIND = "cAccessIncidentTypeGroupChkLstInd";
		/// <summary>
		/// Contains the value 'cAccessIncidentTypeIDLst' of the table
		/// </summary>
		public const string CACCESSINCIDENTTYPEIDLST = "cAccessIncidentTypeIDLst";
		/// <summary>
		/// Contains the value 'cAccessIncidentTypeChkLstInd' of the table
		/// </summary>
		public const string CACCESSINCIDENTTYPECHKLSTIND = "cAccessIncidentTypeChkLstInd";
		/// <summary>
		/// Contains the value 'iAgentLoginScreen' of the table
		/// </summary>
		public const string IAGENTLOGINSCREEN = "iAgentLoginScreen";
		/// <summary>
		/// Contains the value 'cAccessProcessFlowIDLst' of the table
		/// </summary>
		public const string CACCESSPROCESSFLOWIDLST = "cAccessProcessFlowIDLst";
		/// <summary>
		/// Contains the value 'cAccessProcessFlowChkLstInd' of the table
		/// </summary>
		public const string CACCESSPROCESSFLOWCHKLSTIND = "cAccessProcessFlowChkLstInd";
		/// <summary>
		/// Contains the value 'cEmailSignature' of the table
		/// </summary>
		public const string CEMAILSIGNATURE = "cEmailSignature";

		
		/// <summary>
		/// Declares every column once, with the value a new, unsaved record starts with. It makes
		/// no database call, so a fresh instance can take property sets and then Insert. The boxed
		/// type of each default matters until a row is read, because the getters unbox with a
		/// direct cast: a column read through (double) must be declared with 0.0, not 0, or its
		/// getter throws InvalidCastException.
		/// </summary>
		public DBAgents()
		{
			// This trace line is written only when Defaults.TraceSwitch is at verbose level, and
			// every other method here uses the same guard, so tracing costs little when it is
			// switched off.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Agents");
			// The key starts at 0, which is the value GetRecord refuses as an id. A new instance
			// therefore carries key 0 until Insert stores the identity returned by the server, or
			// until Get loads a real row.
			fieldManager.Declare( IDAGENTS, 0);
			// Booleans start as false even where the documented database default differs, as it
			// does for bSysAccount. If this field is among the writable fields, Insert sends false
			// explicitly, so the database default never applies to a record created through this
			// class.
			fieldManager.Declare( BSYSACCOUNT, false);
			// Text columns start as string.Empty, the same value the string setters store when
			// given null, so a getter's (string) cast always yields a non-null string on a record
			// that has not been loaded.
			fieldManager.Declare( CAGENTNAME, string.Empty);
			fieldManager.Declare( CPASSWORD, string.Empty);
			fieldManager.Declare( CFIRSTNAME, string.Empty);
			fieldManager.Declare( CINITIALS, string.Empty);
			fieldManager.Declare( CLASTNAME, string.Empty);
			fieldManager.Declare( CTITLE, string.Empty);
			fieldManager.Declare( CDISPLAYNAME, string.Empty);
			fieldManager.Declare( CDESCRIPTION, string.Empty);
			fieldManager.Declare( CTELWORK, string.Empty);
			fieldManager.Declare( CTELFAX, string.Empty);
			fieldManager.Declare( CTELMOBILE, string.Empty);
			fieldManager.Declare( CTELHOME, string.Empty);
			fieldManager.Declare( CEMAIL, string.Empty);
			fieldManager.Declare( CWEBPAGE, string.Empty);
			fieldManager.Declare( CCOMMENTS, string.Empty);
			fieldManager.Declare( CADDRESSSTREET, string.Empty);
			fieldManager.Declare( CADDRESSPOBOX, string.Empty);
			fieldManager.Declare( CADDRESSCITY, string.Empty);
			fieldManager.Declare( CADDRESSSTATE, string.Empty);
			fieldManager.Declare( CADDRESSZIP, string.Empty);
			fieldManager.Declare( CADDRESSCOUNTRY, string.Empty);
			fieldManager.Declare( BCANASSIGN, false);
			// The password-policy flags all start false and iPwdChangeDays starts at 0. Nothing in
			// this class ties the flags to the day count, so any rule that links them has to be
			// enforced by the code that sets them.
			fieldManager.Declare( BPWDCANCHANGE, false);
			fieldManager.Declare( BPWDMUSTCHANGE, false);
			fieldManager.Declare( BPWDCHANGEEVERY, false);
			fieldManager.Declare( IPWDCHANGEDAYS, 0);
			// Defaults.NullDate marks an unset date. Insert and Update send it as DBNull.Value,
			// and the dPwdLastChange getter maps a DBNull value back to it, so a new record whose
			// date is never set stores NULL in this column rather than a real date.
			fieldManager.Declare( DPWDLASTCHANGE, Defaults.NullDate);
			// cPwdRemind is declared like the VARCHAR text columns even though it is
			// NVARCHAR(160). Its setter checks Length, which counts UTF-16 characters, so the 160
			// limit is measured in characters, not bytes.
			fieldManager.Declare( CPWDREMIND, string.Empty);
			fieldManager.Declare( BAGENTOUTOFFICE, false);
			fieldManager.Declare( BEXITWARNING, false);
			fieldManager.Declare( BCANSETOUTOFOFFICE, false);
			fieldManager.Declare( BKNOWLEDGEBASEWARNING, false);
			fieldManager.Declare( BNEWINCIDENTNOTIFICATION, false);
			fieldManager.Declare( BUSEDEFAULTTREE, false);
			fieldManager.Declare( BAUTOSPELLCHECK, false);
			fieldManager.Declare( IDEFINCIDENTTYPEGROUPID, 0);
			fieldManager.Declare( IDEFTILLID, 0);
			fieldManager.Declare( IDEFCASHACCOUNT, 0);
			fieldManager.Declare( IDEFWHSEID, 0);
			// The two notification-minute settings start at 0. They are stored as plain ints with
			// no range check, so negative or very large values pass through to the database
			// unchanged.
			fieldManager.Declare( INOTIFYESCALATEMINUTES, 0);
			fieldManager.Declare( INOTIFYDUEMINUTES, 0);
			fieldManager.Declare( BFORCETHISWAREHOUSE, false);
			// bAgentActive starts false, so an agent inserted without setting this property is
			// written as inactive.
			fieldManager.Declare( BAGENTACTIVE, false);
			// The CB and JR visibility flags come in None, All, Own and UseGrpDefaults groups, and
			// all start false. This class applies no rule among them, so a combination such as
			// None and All both true is stored exactly as it was set.
			fieldManager.Declare( BCBAGNONEVISIBLE, false);
			fieldManager.Declare( BCBAGALLVISIBLE, false);
			fieldManager.Declare( BJRAGNONEVISIBLE, false);
			fieldManager.Declare( BJRAGALLVISIBLE, false);
			fieldManager.Declare( BCBUSEGRPDEFAULTS, false);
			fieldManager.Declare( BJRUSEGRPDEFAULTS, false);
			fieldManager.Declare( BCBAGOWNVISIBLE, false);
			fieldManager.Declare( BJRAGOWNVISIBLE, false);
			// The PO settings start at 0 and false. iPOAuthType is a bare int here; the code
			// defines no range or named values for it.
			fieldManager.Declare( IPOAUTHTYPE, 0);
			fieldManager.Declare( IPOINCIDENTTYPEID, 0);
			fieldManager.Declare( BPOEXCLUSIVE, false);
			// fPOLimit is declared with the double 0.0; its getter converts with Convert.ToDouble,
			// so a DEC column that a row loads as decimal also reads back as a double.
			fieldManager.Declare( FPOLIMIT, 0.0);
			fieldManager.Declare( BPOUSEGRPDEFAULTS, false);
			// Each access list pairs an ID-list text column (limited to 1024 characters by its
			// setter) with a ChkLstInd column limited to one character. Setting an indicator to a
			// string of two or more characters throws at once, before any database call.
			fieldManager.Declare( CACCESSPURCHASEWHIDLST, string.Empty);
			fieldManager.Declare( CACCESSSALESWHIDLST, string.Empty);
			fieldManager.Declare( CACCESSOTHERTXWHIDLIST, string.Empty);
			fieldManager.Declare( CACCESSPURCHASEWHCHKLSTIND, string.Empty);
			fieldManager.Declare( CACCESSSALESWHCHKLSTIND, string.Empty);
			fieldManager.Declare( CACCESSOTHERTXWHCHKLSTIND, string.Empty);
			// iDefProjectID, iDefRepID and the other iDef... columns start at 0. Each is an int
			// with no lookup here, so a value that refers to no existing row is written as given.
			fieldManager.Declare( IDEFPROJECTID, 0);
			fieldManager.Declare( CACCESSPROJECTIDLST, string.Empty);
			fieldManager.Declare( CACCESSPROJECTCHKLSTIND, string.Empty);
			fieldManager.Declare( IDEFREPID, 0);
			fieldManager.Declare( CACCESSREPIDLST, string.Empty);
			fieldManager.Declare( CACCESSREPCHKLSTIND, string.Empty);
			// Max_LDisc and Max_Disc are FLOAT columns read through (double), so their defaults
			// must be 0.0 because their getters unbox with (double).
			fieldManager.Declare( MAX_LDISC, 0.0);
			fieldManager.Declare( MAX_DISC, 0.0);
			// The operator code and the two operator password columns each accept up to 50
			// characters. Their setters accept any text within that limit, including an empty
			// string.
			fieldManager.Declare( COPERATORCODE, string.Empty);
			fieldManager.Declare( COPERATORPASSWORD, string.Empty);
			fieldManager.Declare( COPERATORNEWPASSWORD, string.Empty);
			fieldManager.Declare( CACCESSBRANCHIDLST, string.Empty);
			fieldManager.Declare( CACCESSBRANCHCHKLSTIND, string.Empty);
			// iDocketInputMode is stored as a bare int. The code assigns no meaning to particular
			// values.
			fieldManager.Declare( IDOCKETINPUTMODE, 0);
			// The POS variants of the operator code and passwords have the same 50-character limit
			// as the non-POS set above, but they are separate columns, so changing one set leaves
			// the other as it was.
			fieldManager.Declare( COPERATORCODEPOS, string.Empty);
			fieldManager.Declare( COPERATORPASSWORDPOS, string.Empty);
			fieldManager.Declare( COPERATORNEWPASSWORDPOS, string.Empty);
			fieldManager.Declare( BCANCHANGESESSIONDATE, false);
			// cEFTOperatorCode allows only 6 characters, so a seventh character makes its setter
			// throw.
			fieldManager.Declare( CEFTOPERATORCODE, string.Empty);
			fieldManager.Declare( BSUPERVISORAGENT, false);
			// bLockedOut starts false, so a newly inserted agent is written as not locked out
			// unless the property is set first.
			fieldManager.Declare( BLOCKEDOUT, false);
			// The AR and AP group access settings mirror each other: an ID list of up to 1024
			// characters, a one-character indicator, and two flags. Each side is declared
			// separately so that one can be changed without touching the other.
			fieldManager.Declare( CACCESSARGROUPIDLST, string.Empty);
			fieldManager.Declare( CACCESSARGROUPCHKLSTIND, string.Empty);
			fieldManager.Declare( BINCLUDEARNOGROUPS, false);
			fieldManager.Declare( BAPPLYARGROUPSTOENQREP, false);
			fieldManager.Declare( CACCESSAPGROUPIDLST, string.Empty);
			fieldManager.Declare( CACCESSAPGROUPCHKLSTIND, string.Empty);
			fieldManager.Declare( BINCLUDEAPNOGROUPS, false);
			fieldManager.Declare( BAPPLYAPGROUPSTOENQREP, false);
			// vbBiometric is an image column, and its property casts to byte[], so the default
			// must be an empty byte array, not a string. A non-binary default would make the
			// getter's cast throw.
			fieldManager.Declare( VBBIOMETRIC, new byte[0]);
			// fDefMax_LDisc and fDefMax_Disc are read through (double), so they are declared as
			// 0.0, like Max_LDisc and Max_Disc.
			fieldManager.Declare( FDEFMAX_LDISC, 0.0);
			fieldManager.Declare( FDEFMAX_DISC, 0.0);
			fieldManager.Declare( BAPPLYACCESSREPSTOREPORTS, false);
			fieldManager.Declare( BAPPLYACCESSPROJECTSTOREPORTS, false);
			// idPOSMenuSetup starts at 0 and is an ordinary read/write int, even though its name
			// begins with id like the key column.
			fieldManager.Declare( IDPOSMENUSETUP, 0);
			fieldManager.Declare( BAGENTISBUYER, false);
			fieldManager.Declare( BUSEBIOMETRIC, false);
			// FiscalPrinterId and FiscalDeviceId start at 0 and are read through (int), so their
			// defaults must stay integer literals.
			fieldManager.Declare( FISCALPRINTERID, 0);
			fieldManager.Declare( FISCALDEVICEID, 0);
			fieldManager.Declare( CSAGEPAYUSERNAME, string.Empty);
			fieldManager.Declare( CSAGEPAYPASSWORD, string.Empty);
			fieldManager.Declare( CSAGEPAYPIN, string.Empty);
			// The visible-branch and visible-warehouse columns, including their Ind columns, all
			// allow 1024 characters, unlike the one-character ChkLstInd indicators above.
			fieldManager.Declare( CVISIBLEBRANCHESLST, string.Empty);
			fieldManager.Declare( CVISIBLEBRANCHESLSTIND, string.Empty);
			fieldManager.Declare( CVISIBLEWAREHOUSESLST, string.Empty);
			fieldManager.Declare( CVISIBLEWAREHOUSESLSTIND, string.Empty);
			// _rtblAgents_iBranchID is declared like the other ints, and its name is also handed
			// to the base as branchIDFieldName at the end of the constructor.
			fieldManager.Declare( _RTBLAGENTS_IBRANCHID, 0);
			// The created and modified date columns start at NullDate, and the branch and agent
			// audit ids start at 0. Their properties have no setters, so they change only when a
			// loaded row overwrites them.
			fieldManager.Declare( _RTBLAGENTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare( _RTBLAGENTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare( _RTBLAGENTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare( _RTBLAGENTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare( _RTBLAGENTS_ICREATEDAGENTID, 0);
			fieldManager.Declare( _RTBLAGENTS_IMODIFIEDAGENTID, 0);
			// The document-category, incident-type and process-flow access columns follow the same
			// pattern as the other access lists: a 1024-character ID list and a one-character
			// indicator, with iDefDocCatID as a plain int.
			fieldManager.Declare( CACCESSDOCCATGROUPIDLST, string.Empty);
			fieldManager.Declare( CACCESSDOCCATGROUPCHKLSTIND, string.Empty);
			fieldManager.Declare( IDEFDOCCATID, 0);
			fieldManager.Declare( CACCESSDOCCATIDLST, string.Empty);
			fieldManager.Declare( CACCESSDOCCATCHKLSTIND, string.Empty);
			fieldManager.Declare( CACCESSINCIDENTTYPEGROUPIDLST, string.Empty);
			fieldManager.Declare( CACCESSINCIDENTTYPEGROUPCHKLSTIND, string.Empty);
			fieldManager.Declare( CACCESSINCIDENTTYPEIDLST, string.Empty);
			fieldManager.Declare( CACCESSINCIDENTTYPECHKLSTIND, string.Empty);
			// iAgentLoginScreen is a bare int starting at 0, with no range check in this class.
			fieldManager.Declare( IAGENTLOGINSCREEN, 0);
			fieldManager.Declare( CACCESSPROCESSFLOWIDLST, string.Empty);
			fieldManager.Declare( CACCESSPROCESSFLOWCHKLSTIND, string.Empty);
			// cEmailSignature is the last column declared with a normal default; the key is
			// declared once more on the next line.
			fieldManager.Declare( CEMAILSIGNATURE, string.Empty);
			// idAgents is declared a second time, with an extra true argument. The idAgents
			// property and the instance Delete read this column through readOnlyFields rather than
			// fields, and Delete builds its WHERE clause from that collection.
			fieldManager.Declare( IDAGENTS, 0, true);
			
			// tableName and branchIDFieldName are inherited members, set only after every column
			// is declared. The SQL text in this class names [_rtblAgents] literally rather than
			// reading tableName, so TABLENAME and those literals must name the same table.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLAGENTS_IBRANCHID;
		}
		

        
		
	/// <summary>
	/// Permits retrieval of records using Candidate Keys
	/// </summary>
	/// <param name="idAgents">idAgents for the Agents to be retrieved</param>
	/// <returns>
	/// Record Object
	/// </returns>
		public static DBAgents GetRecord(int idAgents)
		{
			// Builds a new record and loads it in one call. It returns a filled instance or
			// throws; it never returns a partly filled one.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Agents from PK");
      // An id of 0 is rejected before any query. Since 0 is the constructor's default key,
      // GetRecord(0) throws at once instead of searching. Negative ids are not checked here; they
      // reach Get, which throws if no row matches.
      if (idAgents==0) throw new EvolutionDatabaseException("Cannot instantiate Agents with idAgents == 0");
      // The new instance first holds every declared default, and Get then overwrites the fields
      // with values from the row it reads.
      DBAgents table = new DBAgents();
      // Get(int) turns the id into the criteria idAgents = value. If no row matches, the exception
      // propagates out of GetRecord, and the half-built instance is simply dropped.
      table.Get(idAgents);
			// The returned record reflects the row at the moment it was read. Later property
			// changes stay in memory until Update is called.
			return table;
		}
		
		
		
	/// <summary>
	/// Permits retrieval of records using Candidate Keys
	/// </summary>
  /// <param name="idAgents">idAgents for the Agents to be retrieved</param>
		public override void Get(int idAgents)
		{
			// The int is formatted straight into the text, so only digits and an optional minus
			// sign can appear in it. For idAgents 42 the fragment is idAgents = 42, surrounded by
			// the newlines and tabs of the verbatim literal.
			string criteria = null;
      criteria = string.Format(@"
				idAgents = {0} 
			",idAgents);

			// Delegates to the string overload, which trims the fragment only for its not-found
			// message. A missing id 42 therefore reports Agents record with 'idAgents = 42' was
			// not found.
			Get(criteria);
		}
		
		
		#region Get
		/// <summary>
		/// Retrieves the first record identified by the WHERE clause
		/// </summary>
		/// <param name="criteria">WHERE clause</param>
		public override void Get(string criteria)
		{
			// Loads the first row matching a raw WHERE fragment into this instance, replacing its
			// field values. It throws when the criteria is empty, when there is no connection, or
			// when no row matches.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblAgents");
			// dbConn is the connection shared by the static and instance methods. Reading it into
			// a local means the null check, the Open call and the command all act on the same
			// reference.
			SqlConnection cn = dbConn;
			// The command starts as a prefix ending in where, and the caller's criteria is
			// appended verbatim. The criteria must therefore be a complete boolean SQL expression
			// over unaliased [_rtblAgents] columns, for example idAgents = 7 or cAgentName = 'x'.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblAgents] where ", cn);
			// Every command in this class uses DatabaseContext.DefaultCommandTimeout, so a slow
			// query fails after the same limit whichever method issued it.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throws before any connection work, so this method never falls
			// back to selecting an arbitrary first row of the table.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblAgents record without criteria");
			cmd.CommandText += criteria;

			// SqlCommand accepts a null connection in its constructor, so this explicit check is
			// what turns a missing connection into an exception that names the table, before any
			// attempt to execute.
			if(cn == null)
				throw new EvolutionDatabaseException("Record (_rtblAgents) cannot be retrieved: database connection has not been initialised.");

			// Only a connection in the Closed state is opened. This method never closes it, so
			// once opened it stays open for the calls that follow.
			if (cn.State == ConnectionState.Closed)
				cn.Open();
			// When a shared transaction exists the command must be enlisted in it, because
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction property is set.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that at most one row is wanted, which matches the top 1
			// in the text. HasRows is tested before Read so that a miss can be reported without
			// entering the try block.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				// The reader is closed before the throw because the try/finally below has not
				// started yet. A reader left open would block other commands on the same
				// connection until it was collected.
				reader.Close();
				// criteria.Trim() only tidies the message. The query has already run with the
				// untrimmed text.
				throw new EvolutionDatabaseException("Agents record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				// With top 1 and HasRows true, a single Read lands on the only row. readFields
				// then fills this record from that current row.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				// finally closes the reader even when readFields throws, so the connection can run
				// other commands after a failed load.
				reader.Close();
			}
		}
		#endregion
		

        #region Get ID
        /// <summary>
        /// Retrieves the first ID record identified by the WHERE clause
        /// </summary>
        /// <param name="criteria">WHERE clause</param>
        /// <returns>ID Value or -1</returns>
		[DebuggerStepThrough()]
        public static int GetID (string criteria)
        {
      // Passes empty joins and order, so criteria becomes the filter as written. criteria must not
      // be null, because the extended overload reads its Length. An empty criteria gives no WHERE
      // clause and returns the id of whichever row the server yields first.
      return GetID(string.Empty, criteria, string.Empty);
    }
		#endregion

        #region GetID (Extended)
		/// <summary>
		/// Returns the first idAgents matching the filters, or -1 when no row matches. The joins
		/// text follows the alias core directly, so joined tables can refer to core.idAgents.
		/// filters and order get where and order by prefixes only when they are non-empty, and all
		/// three arguments must be non-null strings because each is read through Length.
		/// </summary>
		[DebuggerStepThrough()]
        public static int GetID (string joins, string filters, string order)
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblAgents");
            SqlConnection cn = dbConn;
            // Worked example: with empty joins, filters core.bAgentActive = 1 and order
            // core.cAgentName, the text becomes select top 1 idAgents from [_rtblAgents] core
            // where core.bAgentActive = 1 order by core.cAgentName. Without an order, top 1 picks
            // whichever matching row the server returns first.
            SqlCommand cmd = new SqlCommand(@"select top 1 idAgents from [_rtblAgents] core " + joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), cn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The null check comes after the command is built, but before anything is opened or
            // executed, so a missing connection fails with the explicit message rather than inside
            // SqlClient.
            if(cn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            // result starts as null, and a null result is what signals that no row matched.
            object result = null;

			// As in Get, only a Closed connection is opened, and the method leaves it open
			// afterwards.
			if (cn.State == ConnectionState.Closed)
          		cn.Open();
			// Enlisting in the shared transaction lets the lookup see rows that the same
			// transaction has inserted or changed but not yet committed.
			if(DatabaseContext.DBTransaction != null)
	        	cmd.Transaction = DatabaseContext.DBTransaction;
            
            // ExecuteScalar returns null when the query yields no rows, and that is mapped to -1
            // below. Callers therefore test for -1, not 0, to detect a miss.
            result = cmd.ExecuteScalar(); 
            // (int) unboxes the scalar directly, which works because idAgents comes back as a
            // boxed int. A scalar of any other type would make this cast throw
            // InvalidCastException.
            if (result==null)
              return -1;
            else 
              return (int) result;
        }
		#endregion
		
		
		#region List
		
		/// <summary>
		/// Same as the three-argument List with an empty order, so the rows come back in whatever
		/// order the server chooses.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// Passes string.Empty rather than null for order, because the three-argument overload
			// reads order.Length.
			return List(joins, filters, string.Empty);
		}
		
		
		/// <summary>
		/// Returns every matching row as a new DataTable holding all [_rtblAgents] columns plus any
		/// columns the joins add through select *. It never returns null; a query that matches
		/// nothing gives a table with no rows.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblAgents");
            SqlConnection cn = dbConn;
			// joins, filters and order are concatenated as raw SQL exactly as in GetID, with core
			// as the alias. A null filters or order throws when its Length is read, before any SQL
			// is sent.
			SqlCommand cmd = new SqlCommand(@"select * from [_rtblAgents] core " + joins 
											+ (filters.Length > 0 ? " where " + filters : string.Empty)
											+ (order.Length > 0 ? " order by " + order : string.Empty), cn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The adapter runs the command and builds the table's columns from the result. Each
			// call gets a fresh adapter and table, so nothing is shared between calls.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			// This method has no null check and no explicit Open. SqlDataAdapter.Fill opens a
			// closed connection itself and closes it again afterwards, while a connection that is
			// already open is left open.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// Fill runs the SELECT and loads every returned row before the table is handed back.
			da.Fill(dt);

			return dt;
		}	
		#endregion
		
		
        #region Insert
		/// <summary>
		/// Builds one INSERT that lists every writable field by name, with a parameter of the same
		/// name for each, followed by select scope_identity() in the same batch, and stores the
		/// returned identity as this record's key. modifiedFields is not consulted, so unchanged
		/// fields are written with their current values, which on a new record are the constructor
		/// defaults.
		/// </summary>
		[DebuggerStepThrough()]
        public void Insert ()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblAgents");
            // Insert uses dbConn like Get and Delete; the null check further down covers a
            // connection that was never set.
            SqlConnection cn = dbConn;

			// The command text is left empty here and filled once the column and value lists are
			// built.
			SqlCommand cmd = new SqlCommand("", cn);

			StringBuilder sql = new StringBuilder();
			// The newlines and tabs only lay the text out for tracing or stream output; SQL Server
			// ignores them.
			sql.Append("insert into [_rtblAgents] (\n");

			// first suppresses the leading comma, so the list reads a, b, c rather than , a, b, c.
			// It is set back to true before the values list.
			bool first=true;
			// The column list and the value list both walk writableFields.FieldNames, so they line
			// up by position as long as the collection does not change between the two loops.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if(first) sql.Append("\t ");
				else
					sql.Append("\t,");
				// Column names are written bare, without brackets, so each constant's text must be
				// a valid SQL identifier as written.
				sql.Append(fieldName + "\n");
				first=false;
			}
			// Closes the column list and opens the values list in one append, keeping the two
			// lists in the same statement.
			sql.Append(")\nvalues (\n");

			first=true;
			// Worked example: if the writable fields were bSysAccount and cAgentName, the text
			// would read insert into [_rtblAgents] ( bSysAccount ,cAgentName ) values (
			// @bSysAccount ,@cAgentName ) select scope_identity().
			foreach (string  fieldName in writableFields.FieldNames)
			{
				// The @ prefix turns each field name into a parameter placeholder, such as
				// @cAgentName, matching the names that the parameter loop adds below.
				if(first) sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first=false;
			}
			
			// scope_identity() returns the identity value created in the current scope, so
			// identities that triggers create in other tables do not change the value read back.
			// It is returned as numeric, which SqlClient hands back as a boxed decimal.
			sql.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = sql.ToString();
			
			// Worked example: dPwdLastChange still set to Defaults.NullDate is sent as
			// DBNull.Value and stored as NULL. Any other DateTime, int, bool, double or string is
			// passed as it is, and AddWithValue infers the SQL type from the CLR type.
			foreach (string fieldName in writableFields.FieldNames)
			{
				// The is DateTime test runs first, so only date fields reach the unboxing cast,
				// and the cast cannot throw for other field types.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
	 				cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

            // The connection check comes after the text and parameters are built, but nothing has
            // been sent yet, so throwing here leaves no partial row in the table.
            if(cn == null)
                throw new EvolutionDatabaseException("Record (_rtblAgents) cannot be inserted: database connection has not been initialised.");

      
			// A connection that was already open, for instance one holding the shared transaction,
			// is reused as it is.
			if (cn.State == ConnectionState.Closed)
				cn.Open();
			// Enlisting means a rollback of the shared transaction also removes this row and frees
			// its identity value.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// The timeout is set only after everything else is built; it just has to be in place
			// before the call to ExecuteScalar.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                                
			// Convert.ToInt32 is used instead of a cast because the scalar is a boxed decimal, and
			// (int) would throw InvalidCastException. The identity goes into rawFields. Unlike
			// Update and Delete, Insert has no Defaults.OutputSqlToStream branch, so it always
			// executes.
			rawFields[IDAGENTS] = Convert.ToInt32(cmd.ExecuteScalar());                                                               
        }
		#endregion
        
        #region Update
		/// <summary>
		/// Writes only the fields listed in modifiedFields and finds the row by idAgents. With
		/// nothing modified it returns before any connection work; otherwise it throws when no row
		/// was affected, for example if the row was deleted after it was loaded.
		/// </summary>
		[DebuggerStepThrough()]
        public void Update ()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblAgents");
			// This early return means that calling Update on an unchanged record costs no round
			// trip and raises no not-found error, even if the row no longer exists.
			if(modifiedFields.Count == 0)
				return;

            // This method takes DatabaseContext.DBConnection directly, where the other methods
            // read dbConn.
            SqlConnection cn = DatabaseContext.DBConnection;

			
			// As in Insert, the command is created with empty text and filled once the SET list is
			// built.
			SqlCommand cmd = new SqlCommand("", cn);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [_rtblAgents] set\n");

			// first keeps the comma off the first assignment, as in Insert.
			bool first=true;
			foreach (string  fieldName in modifiedFields.FieldNames)
			{
				if(first) sql.Append("\t ");
				else
					sql.Append("\t,");
				// Worked example: with cEmail and bLockedOut modified, the text reads update
				// [_rtblAgents] set cEmail = @cEmail ,bLockedOut = @bLockedOut where idAgents =
				// @idAgents.
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first=false;
			}
			
			sql.Append("where ");
      // The row is found by idAgents alone, so the in-memory key must still match the stored row;
      // if it does not, no row is changed and the zero-row check below throws.
      sql.Append("idAgents = @idAgents\n");
			
			cmd.CommandText = sql.ToString();
			// The same rule as in Insert applies: a DateTime equal to Defaults.NullDate is sent as
			// DBNull, and every other value is passed as it is.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
	 				cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			
			// The key value is read from fields[IDAGENTS] and sent as @idAgents for the WHERE
			// clause.
			cmd.Parameters.AddWithValue("@idAgents", fields[IDAGENTS]);
			
			// Enlisting keeps this update inside the shared transaction, so a later rollback
			// undoes it together with the other work in that transaction.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The null check comes after the command is fully built but before Open, so a missing
            // connection throws without touching the database.
            if(cn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            // Only a Closed connection is opened, and it is left open afterwards, as in the other
            // methods.
            if (cn.State == ConnectionState.Closed)
                cn.Open();

            // When Defaults.OutputSqlToStream is set, the finished command is passed to
            // Defaults.AddCommandToStream and is not executed here. The zero-row check is then
            // skipped, and the table is not changed by this call.
            if (Defaults.OutputSqlToStream)
            Defaults.AddCommandToStream(cmd);
          else
            if (cmd.ExecuteNonQuery()==0) throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
        }
		#endregion
        
        #region Delete
		/// <summary>
		/// Deletes the row whose read-only fields all equal this record's values, with one equality
		/// per field joined by and. It shares Update's stream-output branch and zero-row exception.
		/// </summary>
		[DebuggerStepThrough()]
        public void Delete ()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgents");
            SqlConnection cn = dbConn;

			SqlCommand cmd = new SqlCommand("", cn);

			StringBuilder sql = new StringBuilder();
			// The WHERE keyword is written before any condition, so the conditions appended by the
			// loop complete the statement.
			sql.Append("delete from [_rtblAgents] where ");

			// Here first only decides whether to write and before a condition. Worked example: if
			// idAgents were the only read-only field, the text would be delete from [_rtblAgents]
			// where idAgents = @idAgents.
			bool first=true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (first==false) sql.Append("\n\t and ");
				// Each condition pairs a bare column name with a parameter of the same name, in
				// the same way as Update's SET list.
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first=false;
			}
			
			cmd.CommandText = sql.ToString();
			// Values are passed straight from fields. Unlike Insert and Update, a DateTime equal
			// to Defaults.NullDate is not turned into DBNull here.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
                cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

            // SqlCommand accepted the null connection earlier, so this is where a missing
            // connection is reported, before any Open or execute.
            if(cn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            // Only a Closed connection is opened, and it stays open after the delete.
            if (cn.State == ConnectionState.Closed)
                cn.Open();

		  	// Enlisting means a rollback of the shared transaction restores the deleted row.
		  	if(DatabaseContext.DBTransaction != null)
 		  		cmd.Transaction = DatabaseContext.DBTransaction;

            // Uses the same shared timeout as every other command in this class.
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // In stream-output mode the DELETE is handed to Defaults.AddCommandToStream without
            // being run, so the row stays in place and no zero-row check happens.
            if (Defaults.OutputSqlToStream)
          		Defaults.AddCommandToStream(cmd);
          else
            if (cmd.ExecuteNonQuery()==0) throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
		}
		#endregion
        
		
        #region Delete
		/// <summary>
		/// Deletes by id alone, without loading a record first, so it can be used when only the key
		/// is known. It follows the same stream-output and zero-row rules as the instance Delete.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idAgents)
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgents");
            // Reads the shared dbConn, like the instance Delete.
            SqlConnection cn = dbConn;

			// The connection is assigned after construction instead of through the constructor;
			// either way the command ends up bound to dbConn.
			SqlCommand cmd = new SqlCommand("");
			cmd.Connection = cn;
			
			// The WHERE clause names only idAgents, so exactly the row with that key is targeted,
			// whatever values its other columns hold.
			cmd.CommandText = @"delete from [_rtblAgents] 
				where idAgents = @idAgents ";
			// The id is passed as a parameter, not formatted into the text. An id of 0 is not
			// rejected here as it is in GetRecord; if no row has that id, the zero-row check below
			// throws.
			cmd.Parameters.AddWithValue("@idAgents", idAgents);


      // The check comes after the text and parameter are set but before Open, so a missing
      // connection throws without any SQL being sent.
      if(cn == null)
        throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

      // Only a Closed connection is opened, and it is left open afterwards.
      if (cn.State == ConnectionState.Closed)
          cn.Open();

			// Inside a shared transaction, the delete is undone if that transaction rolls back.
			if(DatabaseContext.DBTransaction != null)
	  		cmd.Transaction = DatabaseContext.DBTransaction;

      // Uses the same shared timeout as the other commands.
      cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      // With Defaults.OutputSqlToStream set, the command is handed to the stream and not run, so
      // the call succeeds even for an id that does not exist.
      if (Defaults.OutputSqlToStream)
       Defaults.AddCommandToStream(cmd);
      else
        if (cmd.ExecuteNonQuery()==0) throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
        }
		#endregion
        
        
		
        #region Designer Generated Properties

        
        /// <summary>
        /// The key's getter and setter use readOnlyFields, not fields, and the getter unboxes with
        /// (int), so the stored value must be a boxed int. Insert writes the new identity into
        /// rawFields, while Update reads the key from fields.
        /// </summary>
        public int idAgents { get { return (int)readOnlyFields[IDAGENTS]; } set {readOnlyFields[IDAGENTS] = value; }} 
		
        /// <summary>
		/// Database field: bSysAccount
		/// Data Type: BIT
		/// Database default: ((1))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bSysAccount { get { return (bool)fields[BSYSACCOUNT]; } set { fields[BSYSACCOUNT] = value; }}
		
        /// <summary>
		/// Database field: cAgentName
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAgentName { get { return (string)fields[CAGENTNAME]; } set { if (value == null) { fields[CAGENTNAME] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAgentName' in table '_rtblAgents' accepts a maximum character length of 50."); fields[CAGENTNAME] = value; }}
		
        /// <summary>
		/// Database field: cPassword
		/// Data Type: VARCHAR(160)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cPassword { get { return (string)fields[CPASSWORD]; } set { if (value == null) { fields[CPASSWORD] = string.Empty; return; } if (value.Length > 160) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cPassword' in table '_rtblAgents' accepts a maximum character length of 160."); fields[CPASSWORD] = value; }}
		
        /// <summary>
		/// Database field: cFirstName
		/// Data Type: VARCHAR(20)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cFirstName { get { return (string)fields[CFIRSTNAME]; } set { if (value == null) { fields[CFIRSTNAME] = string.Empty; return; } if (value.Length > 20) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cFirstName' in table '_rtblAgents' accepts a maximum character length of 20."); fields[CFIRSTNAME] = value; }}
		
        /// <summary>
		/// Database field: cInitials
		/// Data Type: VARCHAR(5)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cInitials { get { return (string)fields[CINITIALS]; } set { if (value == null) { fields[CINITIALS] = string.Empty; return; } if (value.Length > 5) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cInitials' in table '_rtblAgents' accepts a maximum character length of 5."); fields[CINITIALS] = value; }}
		
        /// <summary>
		/// Database field: cLastName
		/// Data Type: VARCHAR(30)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cLastName { get { return (string)fields[CLASTNAME]; } set { if (value == null) { fields[CLASTNAME] = string.Empty; return; } if (value.Length > 30) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cLastName' in table '_rtblAgents' accepts a maximum character length of 30."); fields[CLASTNAME] = value; }}
		
        /// <summary>
		/// Database field: cTitle
		/// Data Type: VARCHAR(6)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cTitle { get { return (string)fields[CTITLE]; } set { if (value == null) { fields[CTITLE] = string.Empty; return; } if (value.Length > 6) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTitle' in table '_rtblAgents' accepts a maximum character length of 6."); fields[CTITLE] = value; }}
		
        /// <summary>
		/// Database field: cDisplayName
		/// Data Type: VARCHAR(60)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cDisplayName { get { return (string)fields[CDISPLAYNAME]; } set { if (value == null) { fields[CDISPLAYNAME] = string.Empty; return; } if (value.Length > 60) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDisplayName' in table '_rtblAgents' accepts a maximum character length of 60."); fields[CDISPLAYNAME] = value; }}
		
        /// <summary>
		/// Database field: cDescription
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cDescription { get { return (string)fields[CDESCRIPTION]; } set { if (value == null) { fields[CDESCRIPTION] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDescription' in table '_rtblAgents' accepts a maximum character length of 50."); fields[CDESCRIPTION] = value; }}
		
        /// <summary>
		/// Database field: cTelWork
		/// Data Type: VARCHAR(20)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cTelWork { get { return (string)fields[CTELWORK]; } set { if (value == null) { fields[CTELWORK] = string.Empty; return; } if (value.Length > 20) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTelWork' in table '_rtblAgents' accepts a maximum character length of 20."); fields[CTELWORK] = value; }}
		
        /// <summary>
		/// Database field: cTelFax
		/// Data Type: VARCHAR(20)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cTelFax { get { return (string)fields[CTELFAX]; } set { if (value == null) { fields[CTELFAX] = string.Empty; return; } if (value.Length > 20) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTelFax' in table '_rtblAgents' accepts a maximum character length of 20."); fields[CTELFAX] = value; }}
		
        /// <summary>
		/// Database field: cTelMobile
		/// Data Type: VARCHAR(20)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cTelMobile { get { return (string)fields[CTELMOBILE]; } set { if (value == null) { fields[CTELMOBILE] = string.Empty; return; } if (value.Length > 20) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTelMobile' in table '_rtblAgents' accepts a maximum character length of 20."); fields[CTELMOBILE] = value; }}
		
        /// <summary>
		/// Database field: cTelHome
		/// Data Type: VARCHAR(20)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cTelHome { get { return (string)fields[CTELHOME]; } set { if (value == null) { fields[CTELHOME] = string.Empty; return; } if (value.Length > 20) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTelHome' in table '_rtblAgents' accepts a maximum character length of 20."); fields[CTELHOME] = value; }}
		
        /// <summary>
		/// Database field: cEmail
		/// Data Type: VARCHAR(60)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cEmail { get { return (string)fields[CEMAIL]; } set { if (value == null) { fields[CEMAIL] = string.Empty; return; } if (value.Length > 60) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cEmail' in table '_rtblAgents' accepts a maximum character length of 60."); fields[CEMAIL] = value; }}
		
        /// <summary>
		/// Database field: cWebPage
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cWebPage { get { return (string)fields[CWEBPAGE]; } set { if (value == null) { fields[CWEBPAGE] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cWebPage' in table '_rtblAgents' accepts a maximum character length of 50."); fields[CWEBPAGE] = value; }}
		
        /// <summary>
		/// Database field: cComments
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cComments { get { return (string)fields[CCOMMENTS]; } set { if (value == null) { fields[CCOMMENTS] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cComments' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CCOMMENTS] = value; }}
		
        /// <summary>
		/// Database field: cAddressStreet
		/// Data Type: VARCHAR(512)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAddressStreet { get { return (string)fields[CADDRESSSTREET]; } set { if (value == null) { fields[CADDRESSSTREET] = string.Empty; return; } if (value.Length > 512) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAddressStreet' in table '_rtblAgents' accepts a maximum character length of 512."); fields[CADDRESSSTREET] = value; }}
		
        /// <summary>
		/// Database field: cAddressPOBox
		/// Data Type: VARCHAR(30)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAddressPOBox { get { return (string)fields[CADDRESSPOBOX]; } set { if (value == null) { fields[CADDRESSPOBOX] = string.Empty; return; } if (value.Length > 30) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAddressPOBox' in table '_rtblAgents' accepts a maximum character length of 30."); fields[CADDRESSPOBOX] = value; }}
		
        /// <summary>
		/// Database field: cAddressCity
		/// Data Type: VARCHAR(30)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAddressCity { get { return (string)fields[CADDRESSCITY]; } set { if (value == null) { fields[CADDRESSCITY] = string.Empty; return; } if (value.Length > 30) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAddressCity' in table '_rtblAgents' accepts a maximum character length of 30."); fields[CADDRESSCITY] = value; }}
		
        /// <summary>
		/// Database field: cAddressState
		/// Data Type: VARCHAR(30)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAddressState { get { return (string)fields[CADDRESSSTATE]; } set { if (value == null) { fields[CADDRESSSTATE] = string.Empty; return; } if (value.Length > 30) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAddressState' in table '_rtblAgents' accepts a maximum character length of 30."); fields[CADDRESSSTATE] = value; }}
		
        /// <summary>
		/// Database field: cAddressZip
		/// Data Type: VARCHAR(15)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAddressZip { get { return (string)fields[CADDRESSZIP]; } set { if (value == null) { fields[CADDRESSZIP] = string.Empty; return; } if (value.Length > 15) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAddressZip' in table '_rtblAgents' accepts a maximum character length of 15."); fields[CADDRESSZIP] = value; }}
		
        /// <summary>
		/// Database field: cAddressCountry
		/// Data Type: VARCHAR(30)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAddressCountry { get { return (string)fields[CADDRESSCOUNTRY]; } set { if (value == null) { fields[CADDRESSCOUNTRY] = string.Empty; return; } if (value.Length > 30) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAddressCountry' in table '_rtblAgents' accepts a maximum character length of 30."); fields[CADDRESSCOUNTRY] = value; }}
		
        /// <summary>
		/// Database field: bCanAssign
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCanAssign { get { return (bool)fields[BCANASSIGN]; } set { fields[BCANASSIGN] = value; }}
		
        /// <summary>
		/// Database field: bPwdCanChange
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bPwdCanChange { get { return (bool)fields[BPWDCANCHANGE]; } set { fields[BPWDCANCHANGE] = value; }}
		
        /// <summary>
		/// Database field: bPwdMustChange
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bPwdMustChange { get { return (bool)fields[BPWDMUSTCHANGE]; } set { fields[BPWDMUSTCHANGE] = value; }}
		
        /// <summary>
		/// Database field: bPwdChangeEvery
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bPwdChangeEvery { get { return (bool)fields[BPWDCHANGEEVERY]; } set { fields[BPWDCHANGEEVERY] = value; }}
		
        /// <summary>
		/// Database field: iPwdChangeDays
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iPwdChangeDays { get { return (int)fields[IPWDCHANGEDAYS]; } set { fields[IPWDCHANGEDAYS] = value; }}
		
        /// <summary>
		/// Database field: dPwdLastChange
		/// Data Type: DATETIME
		/// Database default: ('19900101')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public System.DateTime dPwdLastChange { get { if (fields[DPWDLASTCHANGE]==DBNull.Value) return Defaults.NullDate; else return (System.DateTime) fields[DPWDLASTCHANGE]; } set { fields[DPWDLASTCHANGE] = value; }}
		
        /// <summary>
		/// Database field: cPwdRemind
		/// Data Type: NVARCHAR(160)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cPwdRemind { get { return (string)fields[CPWDREMIND]; } set { if (value == null) { fields[CPWDREMIND] = string.Empty; return; } if (value.Length > 160) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cPwdRemind' in table '_rtblAgents' accepts a maximum character length of 160."); fields[CPWDREMIND] = value; }}
		
        /// <summary>
		/// Database field: bAgentOutOffice
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bAgentOutOffice { get { return (bool)fields[BAGENTOUTOFFICE]; } set { fields[BAGENTOUTOFFICE] = value; }}
		
        /// <summary>
		/// Database field: bExitWarning
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bExitWarning { get { return (bool)fields[BEXITWARNING]; } set { fields[BEXITWARNING] = value; }}
		
        /// <summary>
		/// Database field: bCanSetOutOfOffice
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCanSetOutOfOffice { get { return (bool)fields[BCANSETOUTOFOFFICE]; } set { fields[BCANSETOUTOFOFFICE] = value; }}
		
        /// <summary>
		/// Database field: bKnowledgeBaseWarning
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bKnowledgeBaseWarning { get { return (bool)fields[BKNOWLEDGEBASEWARNING]; } set { fields[BKNOWLEDGEBASEWARNING] = value; }}
		
        /// <summary>
		/// Database field: bNewIncidentNotification
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bNewIncidentNotification { get { return (bool)fields[BNEWINCIDENTNOTIFICATION]; } set { fields[BNEWINCIDENTNOTIFICATION] = value; }}
		
        /// <summary>
		/// Database field: bUseDefaultTree
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bUseDefaultTree { get { return (bool)fields[BUSEDEFAULTTREE]; } set { fields[BUSEDEFAULTTREE] = value; }}
		
        /// <summary>
		/// Database field: bAutoSpellCheck
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bAutoSpellCheck { get { return (bool)fields[BAUTOSPELLCHECK]; } set { fields[BAUTOSPELLCHECK] = value; }}
		
        /// <summary>
		/// Database field: iDefIncidentTypeGroupID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefIncidentTypeGroupID { get { return (int)fields[IDEFINCIDENTTYPEGROUPID]; } set { fields[IDEFINCIDENTTYPEGROUPID] = value; }}
		
        /// <summary>
		/// Database field: iDefTillId
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefTillId { get { return (int)fields[IDEFTILLID]; } set { fields[IDEFTILLID] = value; }}
		
        /// <summary>
		/// Database field: iDefCashAccount
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefCashAccount { get { return (int)fields[IDEFCASHACCOUNT]; } set { fields[IDEFCASHACCOUNT] = value; }}
		
        /// <summary>
		/// Database field: iDefWhseId
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefWhseId { get { return (int)fields[IDEFWHSEID]; } set { fields[IDEFWHSEID] = value; }}
		
        /// <summary>
		/// Database field: iNotifyEscalateMinutes
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iNotifyEscalateMinutes { get { return (int)fields[INOTIFYESCALATEMINUTES]; } set { fields[INOTIFYESCALATEMINUTES] = value; }}
		
        /// <summary>
		/// Database field: iNotifyDueMinutes
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iNotifyDueMinutes { get { return (int)fields[INOTIFYDUEMINUTES]; } set { fields[INOTIFYDUEMINUTES] = value; }}
		
        /// <summary>
		/// Database field: bForceThisWarehouse
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bForceThisWarehouse { get { return (bool)fields[BFORCETHISWAREHOUSE]; } set { fields[BFORCETHISWAREHOUSE] = value; }}
		
        /// <summary>
		/// Database field: bAgentActive
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bAgentActive { get { return (bool)fields[BAGENTACTIVE]; } set { fields[BAGENTACTIVE] = value; }}
		
        /// <summary>
		/// Database field: bCBAgNoneVisible
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCBAgNoneVisible { get { return (bool)fields[BCBAGNONEVISIBLE]; } set { fields[BCBAGNONEVISIBLE] = value; }}
		
        /// <summary>
		/// Database field: bCBAgAllVisible
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCBAgAllVisible { get { return (bool)fields[BCBAGALLVISIBLE]; } set { fields[BCBAGALLVISIBLE] = value; }}
		
        /// <summary>
		/// Database field: bJRAgNoneVisible
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bJRAgNoneVisible { get { return (bool)fields[BJRAGNONEVISIBLE]; } set { fields[BJRAGNONEVISIBLE] = value; }}
		
        /// <summary>
		/// Database field: bJRAgAllVisible
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bJRAgAllVisible { get { return (bool)fields[BJRAGALLVISIBLE]; } set { fields[BJRAGALLVISIBLE] = value; }}
		
        /// <summary>
		/// Database field: bCBUseGrpDefaults
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCBUseGrpDefaults { get { return (bool)fields[BCBUSEGRPDEFAULTS]; } set { fields[BCBUSEGRPDEFAULTS] = value; }}
		
        /// <summary>
		/// Database field: bJRUseGrpDefaults
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bJRUseGrpDefaults { get { return (bool)fields[BJRUSEGRPDEFAULTS]; } set { fields[BJRUSEGRPDEFAULTS] = value; }}
		
        /// <summary>
		/// Database field: bCBAgOwnVisible
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCBAgOwnVisible { get { return (bool)fields[BCBAGOWNVISIBLE]; } set { fields[BCBAGOWNVISIBLE] = value; }}
		
        /// <summary>
		/// Database field: bJRAgOwnVisible
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bJRAgOwnVisible { get { return (bool)fields[BJRAGOWNVISIBLE]; } set { fields[BJRAGOWNVISIBLE] = value; }}
		
        /// <summary>
		/// Database field: iPOAuthType
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iPOAuthType { get { return (int)fields[IPOAUTHTYPE]; } set { fields[IPOAUTHTYPE] = value; }}
		
        /// <summary>
		/// Database field: iPOIncidentTypeID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iPOIncidentTypeID { get { return (int)fields[IPOINCIDENTTYPEID]; } set { fields[IPOINCIDENTTYPEID] = value; }}
		
        /// <summary>
		/// Database field: bPOExclusive
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bPOExclusive { get { return (bool)fields[BPOEXCLUSIVE]; } set { fields[BPOEXCLUSIVE] = value; }}
		
        /// <summary>
		/// Database field: fPOLimit
		/// Data Type: DEC
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public double fPOLimit { get { return Convert.ToDouble(fields[FPOLIMIT]); } set { fields[FPOLIMIT] = value; }}
		
        /// <summary>
		/// Database field: bPOUseGrpDefaults
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bPOUseGrpDefaults { get { return (bool)fields[BPOUSEGRPDEFAULTS]; } set { fields[BPOUSEGRPDEFAULTS] = value; }}
		
        /// <summary>
		/// Database field: cAccessPurchaseWhIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessPurchaseWhIDLst { get { return (string)fields[CACCESSPURCHASEWHIDLST]; } set { if (value == null) { fields[CACCESSPURCHASEWHIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessPurchaseWhIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSPURCHASEWHIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessSalesWhIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessSalesWhIDLst { get { return (string)fields[CACCESSSALESWHIDLST]; } set { if (value == null) { fields[CACCESSSALESWHIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessSalesWhIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSSALESWHIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessOtherTxWhIDList
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessOtherTxWhIDList { get { return (string)fields[CACCESSOTHERTXWHIDLIST]; } set { if (value == null) { fields[CACCESSOTHERTXWHIDLIST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessOtherTxWhIDList' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSOTHERTXWHIDLIST] = value; }}
		
        /// <summary>
		/// Database field: cAccessPurchaseWhChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessPurchaseWhChkLstInd { get { return (string)fields[CACCESSPURCHASEWHCHKLSTIND]; } set { if (value == null) { fields[CACCESSPURCHASEWHCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessPurchaseWhChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSPURCHASEWHCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: cAccessSalesWhChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessSalesWhChkLstInd { get { return (string)fields[CACCESSSALESWHCHKLSTIND]; } set { if (value == null) { fields[CACCESSSALESWHCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessSalesWhChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSSALESWHCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: cAccessOtherTxWhChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessOtherTxWhChkLstInd { get { return (string)fields[CACCESSOTHERTXWHCHKLSTIND]; } set { if (value == null) { fields[CACCESSOTHERTXWHCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessOtherTxWhChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSOTHERTXWHCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: iDefProjectID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefProjectID { get { return (int)fields[IDEFPROJECTID]; } set { fields[IDEFPROJECTID] = value; }}
		
        /// <summary>
		/// Database field: cAccessProjectIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessProjectIDLst { get { return (string)fields[CACCESSPROJECTIDLST]; } set { if (value == null) { fields[CACCESSPROJECTIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessProjectIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSPROJECTIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessProjectChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessProjectChkLstInd { get { return (string)fields[CACCESSPROJECTCHKLSTIND]; } set { if (value == null) { fields[CACCESSPROJECTCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessProjectChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSPROJECTCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: iDefRepID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefRepID { get { return (int)fields[IDEFREPID]; } set { fields[IDEFREPID] = value; }}
		
        /// <summary>
		/// Database field: cAccessRepIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessRepIDLst { get { return (string)fields[CACCESSREPIDLST]; } set { if (value == null) { fields[CACCESSREPIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessRepIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSREPIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessRepChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessRepChkLstInd { get { return (string)fields[CACCESSREPCHKLSTIND]; } set { if (value == null) { fields[CACCESSREPCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessRepChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSREPCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: Max_LDisc
		/// Data Type: FLOAT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public double Max_LDisc { get { return (double)fields[MAX_LDISC]; } set { fields[MAX_LDISC] = value; }}
		
        /// <summary>
		/// Database field: Max_Disc
		/// Data Type: FLOAT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public double Max_Disc { get { return (double)fields[MAX_DISC]; } set { fields[MAX_DISC] = value; }}
		
        /// <summary>
		/// Database field: cOperatorCode
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cOperatorCode { get { return (string)fields[COPERATORCODE]; } set { if (value == null) { fields[COPERATORCODE] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cOperatorCode' in table '_rtblAgents' accepts a maximum character length of 50."); fields[COPERATORCODE] = value; }}
		
        /// <summary>
		/// Database field: cOperatorPassword
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cOperatorPassword { get { return (string)fields[COPERATORPASSWORD]; } set { if (value == null) { fields[COPERATORPASSWORD] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cOperatorPassword' in table '_rtblAgents' accepts a maximum character length of 50."); fields[COPERATORPASSWORD] = value; }}
		
        /// <summary>
		/// Database field: cOperatorNewPassword
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cOperatorNewPassword { get { return (string)fields[COPERATORNEWPASSWORD]; } set { if (value == null) { fields[COPERATORNEWPASSWORD] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cOperatorNewPassword' in table '_rtblAgents' accepts a maximum character length of 50."); fields[COPERATORNEWPASSWORD] = value; }}
		
        /// <summary>
		/// Database field: cAccessBranchIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessBranchIDLst { get { return (string)fields[CACCESSBRANCHIDLST]; } set { if (value == null) { fields[CACCESSBRANCHIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessBranchIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSBRANCHIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessBranchChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessBranchChkLstInd { get { return (string)fields[CACCESSBRANCHCHKLSTIND]; } set { if (value == null) { fields[CACCESSBRANCHCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessBranchChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSBRANCHCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: iDocketInputMode
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDocketInputMode { get { return (int)fields[IDOCKETINPUTMODE]; } set { fields[IDOCKETINPUTMODE] = value; }}
		
        /// <summary>
		/// Database field: cOperatorCodePOS
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cOperatorCodePOS { get { return (string)fields[COPERATORCODEPOS]; } set { if (value == null) { fields[COPERATORCODEPOS] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cOperatorCodePOS' in table '_rtblAgents' accepts a maximum character length of 50."); fields[COPERATORCODEPOS] = value; }}
		
        /// <summary>
		/// Database field: cOperatorPasswordPOS
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cOperatorPasswordPOS { get { return (string)fields[COPERATORPASSWORDPOS]; } set { if (value == null) { fields[COPERATORPASSWORDPOS] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cOperatorPasswordPOS' in table '_rtblAgents' accepts a maximum character length of 50."); fields[COPERATORPASSWORDPOS] = value; }}
		
        /// <summary>
		/// Database field: cOperatorNewPasswordPOS
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cOperatorNewPasswordPOS { get { return (string)fields[COPERATORNEWPASSWORDPOS]; } set { if (value == null) { fields[COPERATORNEWPASSWORDPOS] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cOperatorNewPasswordPOS' in table '_rtblAgents' accepts a maximum character length of 50."); fields[COPERATORNEWPASSWORDPOS] = value; }}
		
        /// <summary>
		/// Database field: bCanChangeSessionDate
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bCanChangeSessionDate { get { return (bool)fields[BCANCHANGESESSIONDATE]; } set { fields[BCANCHANGESESSIONDATE] = value; }}
		
        /// <summary>
		/// Database field: cEFTOperatorCode
		/// Data Type: VARCHAR(6)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cEFTOperatorCode { get { return (string)fields[CEFTOPERATORCODE]; } set { if (value == null) { fields[CEFTOPERATORCODE] = string.Empty; return; } if (value.Length > 6) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cEFTOperatorCode' in table '_rtblAgents' accepts a maximum character length of 6."); fields[CEFTOPERATORCODE] = value; }}
		
        /// <summary>
		/// Database field: bSupervisorAgent
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bSupervisorAgent { get { return (bool)fields[BSUPERVISORAGENT]; } set { fields[BSUPERVISORAGENT] = value; }}
		
        /// <summary>
		/// Database field: bLockedOut
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bLockedOut { get { return (bool)fields[BLOCKEDOUT]; } set { fields[BLOCKEDOUT] = value; }}
		
        /// <summary>
		/// Database field: cAccessARGroupIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessARGroupIDLst { get { return (string)fields[CACCESSARGROUPIDLST]; } set { if (value == null) { fields[CACCESSARGROUPIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessARGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSARGROUPIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessARGroupChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessARGroupChkLstInd { get { return (string)fields[CACCESSARGROUPCHKLSTIND]; } set { if (value == null) { fields[CACCESSARGROUPCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessARGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSARGROUPCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: bIncludeARNoGroups
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bIncludeARNoGroups { get { return (bool)fields[BINCLUDEARNOGROUPS]; } set { fields[BINCLUDEARNOGROUPS] = value; }}
		
        /// <summary>
		/// Database field: bApplyARGroupsToEnqRep
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bApplyARGroupsToEnqRep { get { return (bool)fields[BAPPLYARGROUPSTOENQREP]; } set { fields[BAPPLYARGROUPSTOENQREP] = value; }}
		
        /// <summary>
		/// Database field: cAccessAPGroupIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessAPGroupIDLst { get { return (string)fields[CACCESSAPGROUPIDLST]; } set { if (value == null) { fields[CACCESSAPGROUPIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessAPGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSAPGROUPIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessAPGroupChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessAPGroupChkLstInd { get { return (string)fields[CACCESSAPGROUPCHKLSTIND]; } set { if (value == null) { fields[CACCESSAPGROUPCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessAPGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSAPGROUPCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: bIncludeAPNoGroups
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bIncludeAPNoGroups { get { return (bool)fields[BINCLUDEAPNOGROUPS]; } set { fields[BINCLUDEAPNOGROUPS] = value; }}
		
        /// <summary>
		/// Database field: bApplyAPGroupsToEnqRep
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bApplyAPGroupsToEnqRep { get { return (bool)fields[BAPPLYAPGROUPSTOENQREP]; } set { fields[BAPPLYAPGROUPSTOENQREP] = value; }}
		
        /// <summary>
		/// Database field: vbBiometric
		/// Data Type: IMAGE
		/// Database default: ((0x0424030247075247152428456674090964714540337245))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public byte[] vbBiometric { get { return (byte[])fields[VBBIOMETRIC]; } set { if (value == null) { fields[VBBIOMETRIC] = new byte[0]; return; } if (value.Length > 2147483647) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'vbBiometric' in table '_rtblAgents' accepts a maximum character length of 2147483647."); fields[VBBIOMETRIC] = value; }}
		
        /// <summary>
		/// Database field: fDefMax_LDisc
		/// Data Type: FLOAT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public double fDefMax_LDisc { get { return (double)fields[FDEFMAX_LDISC]; } set { fields[FDEFMAX_LDISC] = value; }}
		
        /// <summary>
		/// Database field: fDefMax_Disc
		/// Data Type: FLOAT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public double fDefMax_Disc { get { return (double)fields[FDEFMAX_DISC]; } set { fields[FDEFMAX_DISC] = value; }}
		
        /// <summary>
		/// Database field: bApplyAccessRepsToReports
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bApplyAccessRepsToReports { get { return (bool)fields[BAPPLYACCESSREPSTOREPORTS]; } set { fields[BAPPLYACCESSREPSTOREPORTS] = value; }}
		
        /// <summary>
		/// Database field: bApplyAccessProjectsToReports
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bApplyAccessProjectsToReports { get { return (bool)fields[BAPPLYACCESSPROJECTSTOREPORTS]; } set { fields[BAPPLYACCESSPROJECTSTOREPORTS] = value; }}
		
        /// <summary>
		/// Database field: idPOSMenuSetup
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int idPOSMenuSetup { get { return (int)fields[IDPOSMENUSETUP]; } set { fields[IDPOSMENUSETUP] = value; }}
		
        /// <summary>
		/// Database field: bAgentIsBuyer
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bAgentIsBuyer { get { return (bool)fields[BAGENTISBUYER]; } set { fields[BAGENTISBUYER] = value; }}
		
        /// <summary>
		/// Database field: bUseBiometric
		/// Data Type: BIT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public bool bUseBiometric { get { return (bool)fields[BUSEBIOMETRIC]; } set { fields[BUSEBIOMETRIC] = value; }}
		
        /// <summary>
		/// Database field: FiscalPrinterId
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int FiscalPrinterId { get { return (int)fields[FISCALPRINTERID]; } set { fields[FISCALPRINTERID] = value; }}
		
        /// <summary>
		/// Database field: FiscalDeviceId
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int FiscalDeviceId { get { return (int)fields[FISCALDEVICEID]; } set { fields[FISCALDEVICEID] = value; }}
		
        /// <summary>
		/// Database field: cSagePayUserName
		/// Data Type: VARCHAR(50)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cSagePayUserName { get { return (string)fields[CSAGEPAYUSERNAME]; } set { if (value == null) { fields[CSAGEPAYUSERNAME] = string.Empty; return; } if (value.Length > 50) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cSagePayUserName' in table '_rtblAgents' accepts a maximum character length of 50."); fields[CSAGEPAYUSERNAME] = value; }}
		
        /// <summary>
		/// Database field: cSagePayPassword
		/// Data Type: VARCHAR(160)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cSagePayPassword { get { return (string)fields[CSAGEPAYPASSWORD]; } set { if (value == null) { fields[CSAGEPAYPASSWORD] = string.Empty; return; } if (value.Length > 160) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cSagePayPassword' in table '_rtblAgents' accepts a maximum character length of 160."); fields[CSAGEPAYPASSWORD] = value; }}
		
        /// <summary>
		/// Database field: cSagePayPIN
		/// Data Type: VARCHAR(30)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cSagePayPIN { get { return (string)fields[CSAGEPAYPIN]; } set { if (value == null) { fields[CSAGEPAYPIN] = string.Empty; return; } if (value.Length > 30) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cSagePayPIN' in table '_rtblAgents' accepts a maximum character length of 30."); fields[CSAGEPAYPIN] = value; }}
		
        /// <summary>
		/// Database field: cVisibleBranchesLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cVisibleBranchesLst { get { return (string)fields[CVISIBLEBRANCHESLST]; } set { if (value == null) { fields[CVISIBLEBRANCHESLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cVisibleBranchesLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CVISIBLEBRANCHESLST] = value; }}
		
        /// <summary>
		/// Database field: cVisibleBranchesLstInd
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cVisibleBranchesLstInd { get { return (string)fields[CVISIBLEBRANCHESLSTIND]; } set { if (value == null) { fields[CVISIBLEBRANCHESLSTIND] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cVisibleBranchesLstInd' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CVISIBLEBRANCHESLSTIND] = value; }}
		
        /// <summary>
		/// Database field: cVisibleWarehousesLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cVisibleWarehousesLst { get { return (string)fields[CVISIBLEWAREHOUSESLST]; } set { if (value == null) { fields[CVISIBLEWAREHOUSESLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cVisibleWarehousesLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CVISIBLEWAREHOUSESLST] = value; }}
		
        /// <summary>
		/// Database field: cVisibleWarehousesLstInd
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cVisibleWarehousesLstInd { get { return (string)fields[CVISIBLEWAREHOUSESLSTIND]; } set { if (value == null) { fields[CVISIBLEWAREHOUSESLSTIND] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cVisibleWarehousesLstInd' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CVISIBLEWAREHOUSESLSTIND] = value; }}
		
        /// <summary>
		/// Database field: _rtblAgents_iBranchID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int _rtblAgents_iBranchID { get { return (int)fields[_RTBLAGENTS_IBRANCHID]; } set { fields[_RTBLAGENTS_IBRANCHID] = value; }}
		
        /// <summary>
		/// Database field: _rtblAgents_dCreatedDate
		/// Data Type: DATETIME
		/// Database default: ('19900101')
		/// Access: Read-only
		/// Validation rules:
		/// </summary>
        public System.DateTime _rtblAgents_dCreatedDate { get { if (fields[_RTBLAGENTS_DCREATEDDATE]==DBNull.Value) return Defaults.NullDate; else return (System.DateTime) fields[_RTBLAGENTS_DCREATEDDATE]; } }
		
        /// <summary>
		/// Database field: _rtblAgents_dModifiedDate
		/// Data Type: DATETIME
		/// Database default: ('19900101')
		/// Access: Read-only
		/// Validation rules:
		/// </summary>
        public System.DateTime _rtblAgents_dModifiedDate { get { if (fields[_RTBLAGENTS_DMODIFIEDDATE]==DBNull.Value) return Defaults.NullDate; else return (System.DateTime) fields[_RTBLAGENTS_DMODIFIEDDATE]; } }
		
        /// <summary>
		/// Database field: _rtblAgents_iCreatedBranchID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read-only
		/// Validation rules:
		/// </summary>
        public int _rtblAgents_iCreatedBranchID { get { return (int)fields[_RTBLAGENTS_ICREATEDBRANCHID]; } }
		
        /// <summary>
		/// Database field: _rtblAgents_iModifiedBranchID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read-only
		/// Validation rules:
		/// </summary>
        public int _rtblAgents_iModifiedBranchID { get { return (int)fields[_RTBLAGENTS_IMODIFIEDBRANCHID]; } }
		
        /// <summary>
		/// Database field: _rtblAgents_iCreatedAgentID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read-only
		/// Validation rules:
		/// </summary>
        public int _rtblAgents_iCreatedAgentID { get { return (int)fields[_RTBLAGENTS_ICREATEDAGENTID]; } }
		
        /// <summary>
		/// Database field: _rtblAgents_iModifiedAgentID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read-only
		/// Validation rules:
		/// </summary>
        public int _rtblAgents_iModifiedAgentID { get { return (int)fields[_RTBLAGENTS_IMODIFIEDAGENTID]; } }
		
        /// <summary>
		/// Database field: cAccessDocCatGroupIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessDocCatGroupIDLst { get { return (string)fields[CACCESSDOCCATGROUPIDLST]; } set { if (value == null) { fields[CACCESSDOCCATGROUPIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessDocCatGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSDOCCATGROUPIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessDocCatGroupChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessDocCatGroupChkLstInd { get { return (string)fields[CACCESSDOCCATGROUPCHKLSTIND]; } set { if (value == null) { fields[CACCESSDOCCATGROUPCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessDocCatGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSDOCCATGROUPCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: iDefDocCatID
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iDefDocCatID { get { return (int)fields[IDEFDOCCATID]; } set { fields[IDEFDOCCATID] = value; }}
		
        /// <summary>
		/// Database field: cAccessDocCatIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessDocCatIDLst { get { return (string)fields[CACCESSDOCCATIDLST]; } set { if (value == null) { fields[CACCESSDOCCATIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessDocCatIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSDOCCATIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessDocCatChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessDocCatChkLstInd { get { return (string)fields[CACCESSDOCCATCHKLSTIND]; } set { if (value == null) { fields[CACCESSDOCCATCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessDocCatChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSDOCCATCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: cAccessIncidentTypeGroupIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessIncidentTypeGroupIDLst { get { return (string)fields[CACCESSINCIDENTTYPEGROUPIDLST]; } set { if (value == null) { fields[CACCESSINCIDENTTYPEGROUPIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessIncidentTypeGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSINCIDENTTYPEGROUPIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessIncidentTypeGroupChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessIncidentTypeGroupChkLstInd { get { return (string)fields[CACCESSINCIDENTTYPEGROUPCHKLSTIND]; } set { if (value == null) { fields[CACCESSINCIDENTTYPEGROUPCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessIncidentTypeGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSINCIDENTTYPEGROUPCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: cAccessIncidentTypeIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessIncidentTypeIDLst { get { return (string)fields[CACCESSINCIDENTTYPEIDLST]; } set { if (value == null) { fields[CACCESSINCIDENTTYPEIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessIncidentTypeIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSINCIDENTTYPEIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessIncidentTypeChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessIncidentTypeChkLstInd { get { return (string)fields[CACCESSINCIDENTTYPECHKLSTIND]; } set { if (value == null) { fields[CACCESSINCIDENTTYPECHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessIncidentTypeChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSINCIDENTTYPECHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: iAgentLoginScreen
		/// Data Type: INT
		/// Database default: ((0))
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public int iAgentLoginScreen { get { return (int)fields[IAGENTLOGINSCREEN]; } set { fields[IAGENTLOGINSCREEN] = value; }}
		
        /// <summary>
		/// Database field: cAccessProcessFlowIDLst
		/// Data Type: VARCHAR(1024)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessProcessFlowIDLst { get { return (string)fields[CACCESSPROCESSFLOWIDLST]; } set { if (value == null) { fields[CACCESSPROCESSFLOWIDLST] = string.Empty; return; } if (value.Length > 1024) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessProcessFlowIDLst' in table '_rtblAgents' accepts a maximum character length of 1024."); fields[CACCESSPROCESSFLOWIDLST] = value; }}
		
        /// <summary>
		/// Database field: cAccessProcessFlowChkLstInd
		/// Data Type: VARCHAR(1)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cAccessProcessFlowChkLstInd { get { return (string)fields[CACCESSPROCESSFLOWCHKLSTIND]; } set { if (value == null) { fields[CACCESSPROCESSFLOWCHKLSTIND] = string.Empty; return; } if (value.Length > 1) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccessProcessFlowChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1."); fields[CACCESSPROCESSFLOWCHKLSTIND] = value; }}
		
        /// <summary>
		/// Database field: cEmailSignature
		/// Data Type: NVARCHAR(MAX)
		/// Database default: ('')
		/// Access: Read/write
		/// Validation rules:
		/// </summary>
        public string cEmailSignature { get { return (string)fields[CEMAILSIGNATURE]; } set { if (value == null) { fields[CEMAILSIGNATURE] = string.Empty; return; } if (value.Length > 2147483647) throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cEmailSignature' in table '_rtblAgents' accepts a maximum character length of 2147483647."); fields[CEMAILSIGNATURE] = value; }}
		#endregion
        #region Clone

		/// <summary>
		/// MemberwiseClone copies every field of the instance by reference, so without the next
		/// steps the copy would share one fieldManager with the original, and a change made through
		/// either would show in both.
		/// </summary>
		public override object Clone()
		{
			// The as cast cannot yield null here, because MemberwiseClone returns an object of the
			// same runtime type as this.
			DBAgents copy = this.MemberwiseClone() as DBAgents;
			// Cloning the manager gives the copy its own field storage. The cast requires
			// fieldManager.Clone() to return a FieldCollectionManager, and it throws otherwise.
			copy.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs only after the new manager has been assigned, so it works
			// against the copy's manager and not the original's.
			copy.mapFieldManager();
			return copy;
		}
		#endregion

	
	}
}
