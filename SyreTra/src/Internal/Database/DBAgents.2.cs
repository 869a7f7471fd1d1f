/*
 * Maps one row of the _rtblAgents table onto an in-memory field collection and moves it to and
 * from SQL Server through ADO.NET commands. The constructor declares every column with a typed
 * default. GetRecord and Get load a single row through readFields, while GetID and List query the
 * table without loading an instance. Insert, Update and the instance Delete build their SQL from
 * writableFields, modifiedFields and readOnlyFields respectively. Every command joins
 * DatabaseContext.DBTransaction when one is set and uses DatabaseContext.DefaultCommandTimeout.
 * The typed properties read and write the same collection, enforce column lengths when a string is
 * assigned, and show NULL dates as Defaults.NullDate, which Insert and Update turn back into
 * DBNull.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using SyreTra.Internal;

    // @cmember Person information Table
    internal class DBAgents : RecordWrapperBase, ICacheable         // @db_table _rtblAgents
    {
        #region Field Names

        /// <summary>
        /// Each constant is both the key into the field collections and the column name that
        /// Insert, Update and Delete paste into SQL text and prefix with @ to form parameter names,
        /// so its value must match the table column exactly. TABLENAME itself is only handed to
        /// tableName in the constructor; the SQL strings in the methods below spell out
        /// [_rtblAgents] literally.
        /// </summary>
        public const string TABLENAME = "_rtblAgents";
        public const string IDAGENTS = "idAgents";
        public const string BSYSACCOUNT = "bSysAccount";
        public const string CAGENTNAME = "cAgentName";
        public const string CPASSWORD = "cPassword";
        public const string CFIRSTNAME = "cFirstName";
        public const string CINITIALS = "cInitials";
        public const string CLASTNAME = "cLastName";
        public const string CTITLE = "cTitle";
        public const string CDISPLAYNAME = "cDisplayName";
        public const string CDESCRIPTION = "cDescription";
        public const string CTELWORK = "cTelWork";
        public const string CTELFAX = "cTelFax";
        public const string CTELMOBILE = "cTelMobile";
        public const string CTELHOME = "cTelHome";
        public const string CEMAIL = "cEmail";
        public const string CWEBPAGE = "cWebPage";
        public const string CCOMMENTS = "cComments";
        public const string CADDRESSSTREET = "cAddressStreet";
        public const string CADDRESSPOBOX = "cAddressPOBox";
        public const string CADDRESSCITY = "cAddressCity";
        public const string CADDRESSSTATE = "cAddressState";
        public const string CADDRESSZIP = "cAddressZip";
        public const string CADDRESSCOUNTRY = "cAddressCountry";
        public const string BCANASSIGN = "bCanAssign";
        public const string BPWDCANCHANGE = "bPwdCanChange";
        public const string BPWDMUSTCHANGE = "bPwdMustChange";
        public const string BPWDCHANGEEVERY = "bPwdChangeEvery";
        public const string IPWDCHANGEDAYS = "iPwdChangeDays";
        /// <summary>
        /// One of the three date columns. It starts at Defaults.NullDate, and that exact value is
        /// what Insert and Update replace with DBNull when they build their parameters.
        /// </summary>
        public const string DPWDLASTCHANGE = "dPwdLastChange";
        public const string CPWDREMIND = "cPwdRemind";
        public const string BAGENTOUTOFFICE = "bAgentOutOffice";
        public const string BEXITWARNING = "bExitWarning";
        public const string BCANSETOUTOFOFFICE = "bCanSetOutOfOffice";
        public const string BKNOWLEDGEBASEWARNING = "bKnowledgeBaseWarning";
        public const string BNEWINCIDENTNOTIFICATION = "bNewIncidentNotification";
        public const string BUSEDEFAULTTREE = "bUseDefaultTree";
        public const string BAUTOSPELLCHECK = "bAutoSpellCheck";
        public const string IDEFINCIDENTTYPEGROUPID = "iDefIncidentTypeGroupID";
        public const string IDEFTILLID = "iDefTillId";
        public const string IDEFCASHACCOUNT = "iDefCashAccount";
        public const string IDEFWHSEID = "iDefWhseId";
        public const string INOTIFYESCALATEMINUTES = "iNotifyEscalateMinutes";
        public const string INOTIFYDUEMINUTES = "iNotifyDueMinutes";
        public const string BFORCETHISWAREHOUSE = "bForceThisWarehouse";
        public const string BAGENTACTIVE = "bAgentActive";
        public const string BCBAGNONEVISIBLE = "bCBAgNoneVisible";
        public const string BCBAGALLVISIBLE = "bCBAgAllVisible";
        public const string BJRAGNONEVISIBLE = "bJRAgNoneVisible";
        public const string BJRAGALLVISIBLE = "bJRAgAllVisible";
        public const string BCBUSEGRPDEFAULTS = "bCBUseGrpDefaults";
        public const string BJRUSEGRPDEFAULTS = "bJRUseGrpDefaults";
        public const string BCBAGOWNVISIBLE = "bCBAgOwnVisible";
        public const string BJRAGOWNVISIBLE = "bJRAgOwnVisible";
        public const string IPOAUTHTYPE = "iPOAuthType";
        public const string IPOINCIDENTTYPEID = "iPOIncidentTypeID";
        public const string BPOEXCLUSIVE = "bPOExclusive";
        public const string FPOLIMIT = "fPOLimit";
        public const string BPOUSEGRPDEFAULTS = "bPOUseGrpDefaults";
        public const string CACCESSPURCHASEWHIDLST = "cAccessPurchaseWhIDLst";
        public const string CACCESSSALESWHIDLST = "cAccessSalesWhIDLst";
        public const string CACCESSOTHERTXWHIDLIST = "cAccessOtherTxWhIDList";
        public const string CACCESSPURCHASEWHCHKLSTIND = "cAccessPurchaseWhChkLstInd";
        public const string CACCESSSALESWHCHKLSTIND = "cAccessSalesWhChkLstInd";
        public const string CACCESSOTHERTXWHCHKLSTIND = "cAccessOtherTxWhChkLstInd";
        public const string IDEFPROJECTID = "iDefProjectID";
        public const string CACCESSPROJECTIDLST = "cAccessProjectIDLst";
        public const string CACCESSPROJECTCHKLSTIND = "cAccessProjectChkLstInd";
        public const string IDEFREPID = "iDefRepID";
        public const string CACCESSREPIDLST = "cAccessRepIDLst";
        public const string CACCESSREPCHKLSTIND = "cAccessRepChkLstInd";
        public const string MAX_LDISC = "Max_LDisc";
        public const string MAX_DISC = "Max_Disc";
        public const string COPERATORCODE = "cOperatorCode";
        public const string COPERATORPASSWORD = "cOperatorPassword";
        public const string COPERATORNEWPASSWORD = "cOperatorNewPassword";
        public const string CACCESSBRANCHIDLST = "cAccessBranchIDLst";
        public const string CACCESSBRANCHCHKLSTIND = "cAccessBranchChkLstInd";
        public const string IDOCKETINPUTMODE = "iDocketInputMode";
        public const string COPERATORCODEPOS = "cOperatorCodePOS";
        public const string COPERATORPASSWORDPOS = "cOperatorPasswordPOS";
        public const string COPERATORNEWPASSWORDPOS = "cOperatorNewPasswordPOS";
        public const string BCANCHANGESESSIONDATE = "bCanChangeSessionDate";
        public const string CEFTOPERATORCODE = "cEFTOperatorCode";
        public const string BSUPERVISORAGENT = "bSupervisorAgent";
        public const string BLOCKEDOUT = "bLockedOut";
        public const string CACCESSARGROUPIDLST = "cAccessARGroupIDLst";
        public const string CACCESSARGROUPCHKLSTIND = "cAccessARGroupChkLstInd";
        public const string BINCLUDEARNOGROUPS = "bIncludeARNoGroups";
        public const string BAPPLYARGROUPSTOENQREP = "bApplyARGroupsToEnqRep";
        public const string CACCESSAPGROUPIDLST = "cAccessAPGroupIDLst";
        public const string CACCESSAPGROUPCHKLSTIND = "cAccessAPGroupChkLstInd";
        public const string BINCLUDEAPNOGROUPS = "bIncludeAPNoGroups";
        public const string BAPPLYAPGROUPSTOENQREP = "bApplyAPGroupsToEnqRep";
        /// <summary>
        /// The only binary column. Its property holds a byte[] and maps null to an empty array,
        /// which matches the new byte[0] default declared for it in the constructor.
        /// </summary>
        public const string VBBIOMETRIC = "vbBiometric";
        public const string FDEFMAX_LDISC = "fDefMax_LDisc";
        public const string FDEFMAX_DISC = "fDefMax_Disc";
        public const string BAPPLYACCESSREPSTOREPORTS = "bApplyAccessRepsToReports";
        public const string BAPPLYACCESSPROJECTSTOREPORTS = "bApplyAccessProjectsToReports";
        public const string IDPOSMENUSETUP = "idPOSMenuSetup";
        public const string BAGENTISBUYER = "bAgentIsBuyer";
        public const string BUSEBIOMETRIC = "bUseBiometric";
        public const string FISCALPRINTERID = "FiscalPrinterId";
        public const string FISCALDEVICEID = "FiscalDeviceId";
        public const string CSAGEPAYUSERNAME = "cSagePayUserName";
        public const string CSAGEPAYPASSWORD = "cSagePayPassword";
        public const string CSAGEPAYPIN = "cSagePayPIN";
        public const string CVISIBLEBRANCHESLST = "cVisibleBranchesLst";
        public const string CVISIBLEBRANCHESLSTIND = "cVisibleBranchesLstInd";
        public const string CVISIBLEWAREHOUSESLST = "cVisibleWarehousesLst";
        public const string CVISIBLEWAREHOUSESLSTIND = "cVisibleWarehousesLstInd";
        /// <summary>
        /// Passed to branchIDFieldName in the constructor. Unlike the other _rtblAgents_ audit
        /// columns that follow, it has a public setter.
        /// </summary>
        public const string _RTBLAGENTS_IBRANCHID = "_rtblAgents_iBranchID";
        /// <summary>
        /// The created and modified date, branch and agent columns have get-only properties, so
        /// this class gives no way to assign them. Their values come from the constructor defaults
        /// or from the row that Get loads.
        /// </summary>
        public const string _RTBLAGENTS_DCREATEDDATE = "_rtblAgents_dCreatedDate";
        public const string _RTBLAGENTS_DMODIFIEDDATE = "_rtblAgents_dModifiedDate";
        public const string _RTBLAGENTS_ICREATEDBRANCHID = "_rtblAgents_iCreatedBranchID";
        public const string _RTBLAGENTS_IMODIFIEDBRANCHID = "_rtblAgents_iModifiedBranchID";
        public const string _RTBLAGENTS_ICREATEDAGENTID = "_rtblAgents_iCreatedAgentID";
        public const string _RTBLAGENTS_IMODIFIEDAGENTID = "_rtblAgents_iModifiedAgentID";
        public const string CACCESSDOCCATGROUPIDLST = "cAccessDocCatGroupIDLst";
        public const string CACCESSDOCCATGROUPCHKLSTIND = "cAccessDocCatGroupChkLstInd";
        public const string IDEFDOCCATID = "iDefDocCatID";
        public const string CACCESSDOCCATIDLST = "cAccessDocCatIDLst";
        public const string CACCESSDOCCATCHKLSTIND = "cAccessDocCatChkLstInd";
        public const string CACCESSINCIDENTTYPEGROUPIDLST = "cAccessIncidentTypeGroupIDLst";
        public const string CACCESSINCIDENTTYPEGROUPCHKLSTIND = "cAccessIncidentTypeGroupChkLstInd";
        public const string CACCESSINCIDENTTYPEIDLST = "cAccessIncidentTypeIDLst";
        public const string CACCESSINCIDENTTYPECHKLSTIND = "cAccessIncidentTypeChkLstInd";
        public const string IAGENTLOGINSCREEN = "iAgentLoginScreen";
        public const string CACCESSPROCESSFLOWIDLST = "cAccessProcessFlowIDLst";
        public const string CACCESSPROCESSFLOWCHKLSTIND = "cAccessProcessFlowChkLstInd";
        public const string CEMAILSIGNATURE = "cEmailSignature";

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an empty record without touching the database. Each column is declared with a
        /// default whose boxed type matches the cast in its property getter, so every getter works
        /// on a fresh instance before Get or Insert is called.
        /// </summary>
        public DBAgents()
        {
            // Trace output is written only when Defaults.TraceSwitch is at verbose level. The same
            // guarded trace opens each method below.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Agents");
            //Setup the FieldCollection
            //init default values
            fieldManager.Declare(IDAGENTS, 0);
            // Bool columns default to false. Their getters unbox with (bool), so the default must
            // stay a bool; 0 or null here would make the getter throw.
            fieldManager.Declare(BSYSACCOUNT, false);
            // String columns start at string.Empty, the same value the setters substitute for
            // null. A fresh record's string getters therefore return empty text rather than null.
            fieldManager.Declare(CAGENTNAME, string.Empty);
            fieldManager.Declare(CPASSWORD, string.Empty);
            fieldManager.Declare(CFIRSTNAME, string.Empty);
            fieldManager.Declare(CINITIALS, string.Empty);
            fieldManager.Declare(CLASTNAME, string.Empty);
            fieldManager.Declare(CTITLE, string.Empty);
            fieldManager.Declare(CDISPLAYNAME, string.Empty);
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(CTELWORK, string.Empty);
            fieldManager.Declare(CTELFAX, string.Empty);
            fieldManager.Declare(CTELMOBILE, string.Empty);
            fieldManager.Declare(CTELHOME, string.Empty);
            fieldManager.Declare(CEMAIL, string.Empty);
            fieldManager.Declare(CWEBPAGE, string.Empty);
            fieldManager.Declare(CCOMMENTS, string.Empty);
            fieldManager.Declare(CADDRESSSTREET, string.Empty);
            fieldManager.Declare(CADDRESSPOBOX, string.Empty);
            fieldManager.Declare(CADDRESSCITY, string.Empty);
            fieldManager.Declare(CADDRESSSTATE, string.Empty);
            fieldManager.Declare(CADDRESSZIP, string.Empty);
            fieldManager.Declare(CADDRESSCOUNTRY, string.Empty);
            fieldManager.Declare(BCANASSIGN, false);
            fieldManager.Declare(BPWDCANCHANGE, false);
            fieldManager.Declare(BPWDMUSTCHANGE, false);
            fieldManager.Declare(BPWDCHANGEEVERY, false);
            // Int columns use the int literal 0. A long or other numeric default would make the
            // (int) unboxing in the getter throw InvalidCastException, because unboxing must name
            // the exact boxed type.
            fieldManager.Declare(IPWDCHANGEDAYS, 0);
            // Date columns start at Defaults.NullDate rather than DBNull, so their getters still
            // return a DateTime. Because of the NullDate check in Insert, a new record that never
            // sets this column sends NULL for it.
            fieldManager.Declare(DPWDLASTCHANGE, Defaults.NullDate);
            fieldManager.Declare(CPWDREMIND, string.Empty);
            fieldManager.Declare(BAGENTOUTOFFICE, false);
            fieldManager.Declare(BEXITWARNING, false);
            fieldManager.Declare(BCANSETOUTOFOFFICE, false);
            fieldManager.Declare(BKNOWLEDGEBASEWARNING, false);
            fieldManager.Declare(BNEWINCIDENTNOTIFICATION, false);
            fieldManager.Declare(BUSEDEFAULTTREE, false);
            fieldManager.Declare(BAUTOSPELLCHECK, false);
            fieldManager.Declare(IDEFINCIDENTTYPEGROUPID, 0);
            fieldManager.Declare(IDEFTILLID, 0);
            fieldManager.Declare(IDEFCASHACCOUNT, 0);
            fieldManager.Declare(IDEFWHSEID, 0);
            fieldManager.Declare(INOTIFYESCALATEMINUTES, 0);
            fieldManager.Declare(INOTIFYDUEMINUTES, 0);
            fieldManager.Declare(BFORCETHISWAREHOUSE, false);
            fieldManager.Declare(BAGENTACTIVE, false);
            fieldManager.Declare(BCBAGNONEVISIBLE, false);
            fieldManager.Declare(BCBAGALLVISIBLE, false);
            fieldManager.Declare(BJRAGNONEVISIBLE, false);
            fieldManager.Declare(BJRAGALLVISIBLE, false);
            fieldManager.Declare(BCBUSEGRPDEFAULTS, false);
            fieldManager.Declare(BJRUSEGRPDEFAULTS, false);
            fieldManager.Declare(BCBAGOWNVISIBLE, false);
            fieldManager.Declare(BJRAGOWNVISIBLE, false);
            fieldManager.Declare(IPOAUTHTYPE, 0);
            fieldManager.Declare(IPOINCIDENTTYPEID, 0);
            fieldManager.Declare(BPOEXCLUSIVE, false);
            // Declared as 0d, not 0, because the fPOLimit getter unboxes with (double) and
            // unboxing a boxed int as double throws InvalidCastException. The same holds for
            // MAX_LDISC, MAX_DISC, FDEFMAX_LDISC and FDEFMAX_DISC below.
            fieldManager.Declare(FPOLIMIT, 0d);
            fieldManager.Declare(BPOUSEGRPDEFAULTS, false);
            fieldManager.Declare(CACCESSPURCHASEWHIDLST, string.Empty);
            fieldManager.Declare(CACCESSSALESWHIDLST, string.Empty);
            fieldManager.Declare(CACCESSOTHERTXWHIDLIST, string.Empty);
            fieldManager.Declare(CACCESSPURCHASEWHCHKLSTIND, string.Empty);
            fieldManager.Declare(CACCESSSALESWHCHKLSTIND, string.Empty);
            fieldManager.Declare(CACCESSOTHERTXWHCHKLSTIND, string.Empty);
            fieldManager.Declare(IDEFPROJECTID, 0);
            fieldManager.Declare(CACCESSPROJECTIDLST, string.Empty);
            fieldManager.Declare(CACCESSPROJECTCHKLSTIND, string.Empty);
            fieldManager.Declare(IDEFREPID, 0);
            fieldManager.Declare(CACCESSREPIDLST, string.Empty);
            fieldManager.Declare(CACCESSREPCHKLSTIND, string.Empty);
            fieldManager.Declare(MAX_LDISC, 0d);
            fieldManager.Declare(MAX_DISC, 0d);
            fieldManager.Declare(COPERATORCODE, string.Empty);
            fieldManager.Declare(COPERATORPASSWORD, string.Empty);
            fieldManager.Declare(COPERATORNEWPASSWORD, string.Empty);
            fieldManager.Declare(CACCESSBRANCHIDLST, string.Empty);
            fieldManager.Declare(CACCESSBRANCHCHKLSTIND, string.Empty);
            fieldManager.Declare(IDOCKETINPUTMODE, 0);
            fieldManager.Declare(COPERATORCODEPOS, string.Empty);
            fieldManager.Declare(COPERATORPASSWORDPOS, string.Empty);
            fieldManager.Declare(COPERATORNEWPASSWORDPOS, string.Empty);
            fieldManager.Declare(BCANCHANGESESSIONDATE, false);
            fieldManager.Declare(CEFTOPERATORCODE, string.Empty);
            fieldManager.Declare(BSUPERVISORAGENT, false);
            fieldManager.Declare(BLOCKEDOUT, false);
            fieldManager.Declare(CACCESSARGROUPIDLST, string.Empty);
            fieldManager.Declare(CACCESSARGROUPCHKLSTIND, string.Empty);
            fieldManager.Declare(BINCLUDEARNOGROUPS, false);
            fieldManager.Declare(BAPPLYARGROUPSTOENQREP, false);
            fieldManager.Declare(CACCESSAPGROUPIDLST, string.Empty);
            fieldManager.Declare(CACCESSAPGROUPCHKLSTIND, string.Empty);
            fieldManager.Declare(BINCLUDEAPNOGROUPS, false);
            fieldManager.Declare(BAPPLYAPGROUPSTOENQREP, false);
            // A zero-length array rather than null, which is the same value the vbBiometric setter
            // stores when it is given null.
            fieldManager.Declare(VBBIOMETRIC, new byte[0]);
            fieldManager.Declare(FDEFMAX_LDISC, 0d);
            fieldManager.Declare(FDEFMAX_DISC, 0d);
            fieldManager.Declare(BAPPLYACCESSREPSTOREPORTS, false);
            fieldManager.Declare(BAPPLYACCESSPROJECTSTOREPORTS, false);
            fieldManager.Declare(IDPOSMENUSETUP, 0);
            fieldManager.Declare(BAGENTISBUYER, false);
            fieldManager.Declare(BUSEBIOMETRIC, false);
            fieldManager.Declare(FISCALPRINTERID, 0);
            fieldManager.Declare(FISCALDEVICEID, 0);
            fieldManager.Declare(CSAGEPAYUSERNAME, string.Empty);
            fieldManager.Declare(CSAGEPAYPASSWORD, string.Empty);
            fieldManager.Declare(CSAGEPAYPIN, string.Empty);
            fieldManager.Declare(CVISIBLEBRANCHESLST, string.Empty);
            fieldManager.Declare(CVISIBLEBRANCHESLSTIND, string.Empty);
            fieldManager.Declare(CVISIBLEWAREHOUSESLST, string.Empty);
            fieldManager.Declare(CVISIBLEWAREHOUSESLSTIND, string.Empty);
            // The branch and audit columns start at 0 or Defaults.NullDate. Among them, only
            // _rtblAgents_iBranchID has a property setter.
            fieldManager.Declare(_RTBLAGENTS_IBRANCHID, 0);
            fieldManager.Declare(_RTBLAGENTS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLAGENTS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLAGENTS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLAGENTS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLAGENTS_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLAGENTS_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(CACCESSDOCCATGROUPIDLST, string.Empty);
            fieldManager.Declare(CACCESSDOCCATGROUPCHKLSTIND, string.Empty);
            fieldManager.Declare(IDEFDOCCATID, 0);
            fieldManager.Declare(CACCESSDOCCATIDLST, string.Empty);
            fieldManager.Declare(CACCESSDOCCATCHKLSTIND, string.Empty);
            fieldManager.Declare(CACCESSINCIDENTTYPEGROUPIDLST, string.Empty);
            fieldManager.Declare(CACCESSINCIDENTTYPEGROUPCHKLSTIND, string.Empty);
            fieldManager.Declare(CACCESSINCIDENTTYPEIDLST, string.Empty);
            fieldManager.Declare(CACCESSINCIDENTTYPECHKLSTIND, string.Empty);
            fieldManager.Declare(IAGENTLOGINSCREEN, 0);
            fieldManager.Declare(CACCESSPROCESSFLOWIDLST, string.Empty);
            fieldManager.Declare(CACCESSPROCESSFLOWCHKLSTIND, string.Empty);
            fieldManager.Declare(CEMAILSIGNATURE, string.Empty);

            // IDAGENTS is declared a second time, now with a third argument of true that no other
            // Declare call here passes. The idAgents property reads and writes this field through
            // readOnlyFields, and the instance Delete builds its WHERE clause from the names in
            // readOnlyFields.
            fieldManager.Declare(IDAGENTS, 0, true);
            // tableName receives TABLENAME. None of the SQL built in this class reads tableName;
            // each statement names the table directly.
            tableName = TABLENAME;
            // Records _rtblAgents_iBranchID as the branch column through the branchIDFieldName
            // field. Nothing in this class reads the field back.
            branchIDFieldName = _RTBLAGENTS_IBRANCHID;
        }

        /// <summary>
        /// Loads one existing agent row by key. A key of 0 is refused before any database work;
        /// otherwise a new empty record is built and filled by Get(int). For example, GetRecord(7)
        /// runs the select with idAgents = 7 and returns the filled instance, while a key with no
        /// matching row ends in the not-found exception from Get(string). Negative keys are not
        /// checked here and go to the query unchanged.
        /// </summary>
        public static DBAgents GetRecord(int idAgents)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Agents from PK");
            // 0 is also the default the constructor gives idAgents, and it is refused here as a
            // lookup key with an EvolutionDatabaseException.
            if (idAgents == 0)
                throw new EvolutionDatabaseException("Cannot instantiate Agents with idAgents == 0");

            // The new instance carries the constructor defaults until Get overwrites them with the
            // row's values.
            DBAgents instance = new DBAgents();
            instance.Get(idAgents);
            return instance;
        }
        #endregion

        #region Methods
        // @cmethod
        /// <summary>
        /// Gets the exact DBAgents record specified by the value of the primary key
        /// and assigns it its field collection.
        /// </summary>
        public override void Get(int idAgents)
        {
            // Builds the criteria text for Get(string) from the key. The tabs and newlines around
            // it are only layout, and Trim() removes them from the not-found message. For idAgents
            // 42 the final command reads select top 1 * from [_rtblAgents] where idAgents = 42.
            // The key is formatted into the text rather than sent as a parameter, so the text
            // holds only the digits and sign of the int.
            string c = null;
            c = string.Format("\r\n\t\t\t\tidAgents = {0} \r\n\t\t\t", idAgents);

            // Hands the built criteria to the string overload, which does the reading and throws
            // when no row matches.
            Get(c);
        }

        // @cmethod
        /// <summary>
        /// Gets a DBAgents record - best retrieved from the primary key
        /// and assigns it its field collection
        /// </summary>
        public override void Get(string criteria)
        {
            // Loads the first row matching criteria into this instance's fields. criteria is
            // appended to a fixed select prefix, the row is read with a SqlDataReader, and
            // readFields copies its columns into the field collection. This query defines no table
            // alias, so criteria must use bare column names. The joins and filters passed to GetID
            // and List, by contrast, can refer to the table as core.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblAgents");

            // If any of the ADO objects are null, exit, else retrieve a suitable database connection/command
            SqlConnection dbconn = dbConn;
            // The command text ends in "where " with a trailing space, so the criteria can be
            // concatenated directly. select top 1 has no order by, so when several rows match, SQL
            // Server chooses which one is returned.
            SqlCommand dbcmd = new SqlCommand("select top 1 * from [_rtblAgents] where ", dbconn);
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Null or empty criteria would leave the statement ending in where, so it is rejected
            // here. This check throws EvolutionException, a different type from the
            // EvolutionDatabaseException thrown by the other checks in this method.
            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _rtblAgents record without criteria");

            // criteria is added as raw SQL text, not as a parameter, so it must be a complete
            // boolean expression over _rtblAgents columns, for example cAgentName = 'x'.
            dbcmd.CommandText += criteria;

            // This check runs after the command was created with a possibly null connection.
            // SqlCommand accepts a null connection at construction, so nothing fails before this
            // point.
            if (dbconn == null)
                throw new EvolutionDatabaseException("Record (_rtblAgents) cannot be retrieved: database connection has not been initialised.");
            // Open the database connection  
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();
            // A SqlCommand on a connection that has a pending local transaction must carry that
            // transaction, or execution throws InvalidOperationException. The same step appears in
            // each method below, so all of this class's work can run inside one ambient
            // transaction.
            if (DatabaseContext.DBTransaction !=null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            // Read database record and populate field collection
            SqlDataReader dr = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
            // HasRows is checked before Read, so a missing row becomes an
            // EvolutionDatabaseException that names the trimmed criteria. For example, Get(42)
            // with no such row reports: Agents record with 'idAgents = 42' was not found.
            if (!dr.HasRows)
            {
                // The reader is closed by hand here because the throw comes before the try/finally
                // that closes it on the normal path. An open reader would otherwise keep the
                // connection busy for the commands that follow.
                dr.Close();
                throw new EvolutionDatabaseException("Agents record with '{0}' was not found.", criteria.Trim());
            }
            try
            {
                // Read moves onto the row that HasRows has already shown to exist, so its return
                // value is not needed.
                dr.Read();
                // readFields receives the reader positioned on that row and fills this record's
                // field collection from its columns.
                readFields(dr);
            }
            finally
            {
                // The finally closes the reader even when readFields throws. The connection is
                // left open either way.
                dr.Close();
            }
        }

        // @cmethod
        /// <summary>
        /// Returns the ID of the first record that matches the specified criteria.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // Shorthand for GetID with no joins and no order. criteria becomes the WHERE text and
            // may refer to the table as core. An empty criteria string drops the where clause, so
            // the first row of the whole table is returned.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Returns the ID of the first record that matches the specified joins, criteria and order.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            // Returns the idAgents value of the first row that the composed query yields, or -1
            // when it yields none. joins is appended right after the core alias, and filters and
            // order are added with where and order by only when they are non-empty. All three
            // arguments must be non-null, because the Length checks run on them before any
            // database work.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblAgents");

            // If any of the ADO objects are null, exit, else retrieve a suitable database connection/command
            SqlConnection dbconn = dbConn;
            // For empty joins, filters bAgentActive = 1 and order cAgentName, the text becomes
            // select top 1 idAgents from [_rtblAgents] core  where bAgentActive = 1 order by
            // cAgentName. joins must carry its own keyword, such as inner join, and the space
            // added before where and order by keeps the clauses apart.
            SqlCommand dbcmd = new SqlCommand("select top 1 idAgents from [_rtblAgents] core " + joins
                        + (filters.Length > 0 ? " where " + filters : string.Empty)
                        + (order.Length > 0 ? " order by " + order : string.Empty)
                                    , dbconn);
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Unlike Get(string), there is no check for empty filters here. An empty string
            // returns the first row in whatever order the server, or the order clause, produces.
            if (dbconn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            // Read database record and populate field collection
            object result = null;
            // A closed connection is opened here and left open after the call.
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();
            if (DatabaseContext.DBTransaction != null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            // ExecuteScalar returns the first column of the first row, which here is idAgents, or
            // null when no row matches.
            result = dbcmd.ExecuteScalar();
            // A result of -1 rather than 0 marks no match, so callers must test for -1.
            if (result == null)
                return -1;
            // The value is unboxed with (int), which works only while idAgents arrives as a SQL
            // int. A NULL in that column would come back as DBNull and fail the cast.
            return (int)result;
        }

        // @cmethod
        /// <summary>
        /// Gets a result set (DataTable) of DBAgents table records that match the specified criteria
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // Same as the three-argument List but with no order by clause, so SQL Server decides
            // the row order.
            return List(joins, filters, string.Empty);
        }

        // @cmethod
        /// <summary>
        /// Gets a result set (DataTable) of DBAgents table records that match the specified criteria and order
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            // Returns every matching row as a DataTable. The query is composed exactly as in GetID
            // but without top 1, and select * brings in the columns of any joined tables as well
            // as those of _rtblAgents. The rows are not wrapped in DBAgents instances, so callers
            // read the columns by name, for example through the constants above.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblAgents");

            // If any of the ADO objects are null, exit, else retrieve a suitable database connection/command
            SqlConnection dbconn = dbConn;
            // For filters bLockedOut = 0 and order idAgents, the text becomes select * from
            // [_rtblAgents] core  where bLockedOut = 0 order by idAgents.
            SqlCommand dbcmd = new SqlCommand("select * from [_rtblAgents] core " + joins
                        + (filters.Length > 0 ? " where " + filters : string.Empty)
                        + (order.Length > 0 ? " order by " + order : string.Empty)
                                    , dbconn);
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
            // For that reason this method, unlike the others, does not open the connection, and it
            // leaves the connection in the state it found it.
            SqlDataAdapter dadapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            dadapter.SelectCommand = dbcmd;

            // The transaction is attached to the command before Fill runs it, for the same reason
            // as in Get.
            if (DatabaseContext.DBTransaction !=null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            // Fill adds one DataRow per result row to dt. An empty result still gives a table with
            // its columns but no rows.
            dadapter.Fill(dt);
            return dt;
        }

        // @cmethod
        /// <summary>
        /// Inserts a new DBAgents table record with the record's field collection values.  
        /// Upon successful insertion the record's primary key {idAgents} is retrieved 
        /// and popupated in the fieldcollection.
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            // Inserts the record as a new row and stores the generated key. The column list and
            // the matching @-parameter list are built from writableFields, and the values come
            // from fields. select scope_identity() runs in the same batch and returns the identity
            // the insert created; ExecuteScalar yields that value, which is converted and written
            // to rawFields under IDAGENTS.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblAgents");

            // If any of the ADO objects are null, exit, else retrieve a suitable database connection/command
            SqlConnection dbconn = dbConn;
            // The command starts with empty text, which is set once the whole statement has been
            // built.
            SqlCommand dbcmd = new SqlCommand("", dbconn);

            StringBuilder sSQL = new StringBuilder();
            sSQL.Append("insert into [_rtblAgents] (\n");
            // first picks the separator. The first name gets a tab and a space before it and every
            // later name a tab and a comma, so no trailing comma is left before the closing
            // bracket.
            bool first = true;
            // Both loops walk writableFields.FieldNames in the same order, which keeps the nth
            // column paired with the nth @ parameter.
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first) sSQL.Append("\t ");
                else sSQL.Append("\t,");
                sSQL.Append(fieldName + "\n");
                first = false;
            }
            // With writable fields cAgentName and bSysAccount, the statement becomes insert into
            // [_rtblAgents] ( cAgentName, bSysAccount ) values ( @cAgentName, @bSysAccount )
            // select scope_identity(), spread over lines with tabs.
            sSQL.Append(")\nvalues (\n");

            first = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first) sSQL.Append("\t @");
                else sSQL.Append("\t,@");
                sSQL.Append(fieldName + "\n");
                first = false;
            }
            // scope_identity() returns the last identity value generated in the current scope,
            // which is the row just inserted rather than one created by a trigger. SQL Server
            // returns it as a decimal, which is why Convert.ToInt32 is applied to the result
            // instead of a cast.
            sSQL.Append(")\nselect scope_identity() ");

            dbcmd.CommandText = sSQL.ToString();

            //Add and initailise parameters
            foreach (string fieldName in writableFields.FieldNames)
            {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so the column is stored
                // as NULL. Every other value, other dates included, goes through AddWithValue,
                // which infers the SQL type from the .NET type of the value.
                if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
                    dbcmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    dbcmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // This check runs only after the statement and parameters exist. A null connection
            // throws here, before anything is sent to the server.
            if (dbconn == null)
                throw new EvolutionDatabaseException("Record (_rtblAgents) cannot be inserted: database connection has not been initialised.");

            //Open the database connection
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();
            // When the ambient transaction is later rolled back, the inserted row is rolled back
            // with it.
            if (DatabaseContext.DBTransaction != null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            // The timeout is set just before execution. ExecuteScalar then runs the insert and the
            // select together, and the identity it returns is stored as the record's key.
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            //Insert record and whilst we are at it, retrieve the record's primary key
            rawFields[IDAGENTS] = Convert.ToInt32(dbcmd.ExecuteScalar());
        }

        // @cmethod
        /// <summary>
        /// Updates DBAgents record with the record's modified field collection values.
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            // Writes only the columns recorded in modifiedFields back to the row whose idAgents
            // equals this record's key. When nothing is modified, the method returns before any
            // SQL is built. It takes its connection from DatabaseContext.DBConnection, not from
            // dbConn as the other methods do.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblAgents");

            // Zero modified fields means no statement at all. Calling Update on an untouched
            // record therefore makes no round trip and cannot raise the no-rows exception.
            if (modifiedFields.Count == 0)
                return;

            //update
            SqlConnection dbconn = DatabaseContext.DBConnection; //retrieve a suitable database connection/command
            SqlCommand dbcmd = new SqlCommand("", dbconn);

            StringBuilder sSQL = new StringBuilder();
            sSQL.Append("update [_rtblAgents] set\n");

            bool first = true;
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (first) sSQL.Append("\t ");
                else sSQL.Append("\t,");
                // Each modified column is written as name = @name. With cEmail and bLockedOut
                // modified, the text reads update [_rtblAgents] set cEmail = @cEmail, bLockedOut =
                // @bLockedOut where idAgents = @idAgents.
                sSQL.Append(fieldName + " = " + "@" + fieldName + "\n");
                first = false;
            }
            // The row is found by its key alone. The other columns are not compared with their
            // loaded values, so the update applies to whatever the row holds at that moment.
            sSQL.Append("where "
                      + "idAgents = @idAgents\n"
                       );
            dbcmd.CommandText = sSQL.ToString();

            //Add and initailise parameters
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                // As in Insert, Defaults.NullDate is sent as DBNull, so setting a date property to
                // Defaults.NullDate clears that column when the record is saved.
                if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
                    dbcmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    dbcmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // The key parameter is taken from fields, not from modifiedFields, so it is present
            // even when idAgents itself was not changed.
            dbcmd.Parameters.AddWithValue("@idAgents", fields[IDAGENTS]);
            if (DatabaseContext.DBTransaction !=null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // When Defaults.OutputSqlToStream is set, the command goes to
            // Defaults.AddCommandToStream and the table is left unchanged. Otherwise the command
            // runs, and zero affected rows, meaning no row has this key, is raised as an
            // EvolutionDatabaseException.
            if (dbconn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            // Open the database connection
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();

            //for debugging purposes only
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dbcmd);
            else
            {
                //Update record
                if (dbcmd.ExecuteNonQuery() == 0)
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }

        }

        // @cmethod
        /// <summary>
        /// Deletes DBAgents record with the record's field collection values.
        /// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
            // Deletes the row matched by the values of every name in readOnlyFields, joined with
            // and. Unlike Insert and Update, the values are passed as they are, without replacing
            // Defaults.NullDate with DBNull.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgents");

            // If any of the ADO objects are null, exit, else retrieve a suitable database connection/command
            SqlConnection dbconn = dbConn;
            SqlCommand dbcmd = new SqlCommand("", dbconn);
            // The statement is built in a StringBuilder because the number of conditions follows
            // the number of names in readOnlyFields.
            StringBuilder sSQL = new StringBuilder();

            //Delete record
            sSQL.Append("delete from [_rtblAgents] where ");
            bool first = true;
            // When readOnlyFields holds only idAgents, the text is delete from [_rtblAgents] where
            // idAgents = @idAgents. A second name would add and name = @name on the next line.
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // The and is written before every name except the first, so the statement never
                // ends with a dangling and.
                if (!first) sSQL.Append("\n\t and ");
                sSQL.Append(fieldName + " = " + "@" + fieldName + "\n");
                first = false;
            }
            dbcmd.CommandText = sSQL.ToString();
            //Add and initailise parameters
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                // Parameter values come from fields under the same names that readOnlyFields
                // lists.
                dbcmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }
            // A null connection is reported here, after the statement and its parameters have been
            // built.
            if (dbconn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            // Open the database connection
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();
            // Joining the ambient transaction lets a rollback restore the deleted row.
            if (DatabaseContext.DBTransaction != null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            // The timeout is applied just before the command either runs or is handed to the
            // stream.
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            //for debugging purposes only
            if (Defaults.OutputSqlToStream)
            {
                // With Defaults.OutputSqlToStream set, the command is handed to
                // Defaults.AddCommandToStream instead of being run, so no row is removed.
                Defaults.AddCommandToStream(dbcmd);
            }
            else
            {
                // Zero affected rows means no row matched the key values. This is raised as an
                // exception rather than ignored, so a second Delete on the same record throws.
                if (dbcmd.ExecuteNonQuery() == 0)
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }                       //End else

        }
        
        /// <summary>
        /// Deletes the DBAgents record with the specified primary key.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delete(int idAgents)
        {
            // Deletes a row by its key without loading it first. The key always travels as the
            // @idAgents parameter. Unlike GetRecord, this method does not refuse 0; a key with no
            // matching row, 0 included, ends in the no-rows exception.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgents");

            // If any of the ADO objects are null, exit, else retrieve a suitable database connection/command
            SqlConnection dbconn = dbConn;
            // The command starts empty, and its fixed text is assigned next.
            SqlCommand dbcmd = new SqlCommand("", dbconn);

            //Delete record
            dbcmd.CommandText = "delete from [_rtblAgents] "
						+ "where idAgents = @idAgents ";

            // Binding the key as a parameter keeps the SQL text identical for every key.
            dbcmd.Parameters.AddWithValue("@idAgents", idAgents);
            if (dbconn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            // Open the database connection
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();
            // As in the other methods, the command must carry the pending transaction to run on
            // this connection.
            if (DatabaseContext.DBTransaction != null)
                dbcmd.Transaction = DatabaseContext.DBTransaction;
            // The shared default timeout applies here as everywhere else in this class.
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            //for debugging purposes only
            if (Defaults.OutputSqlToStream)
            {
                // Debug mode: the command goes to the stream and the row stays in the table.
                Defaults.AddCommandToStream(dbcmd);
            }
            else
            {
                // Zero affected rows means no row had this key, and it is reported as an
                // EvolutionDatabaseException.
                if (dbcmd.ExecuteNonQuery() == 0)
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }                       //End else
        }

        #endregion

        #region Properties

        #region DB FIELD PROPS
        /// <summary>
        /// Reads and writes the key through readOnlyFields, while Update reads it through fields
        /// and Insert writes it through rawFields. The getter unboxes with (int), which matches the
        /// int 0 declared for this column.
        /// </summary>
        public int idAgents
        {
            get
            {
                return (int)this.readOnlyFields[IDAGENTS];
            }
            set
            {
                this.readOnlyFields[IDAGENTS] = value;
            }
        }

        /// <summary>
        /// Bool getters unbox the stored value with (bool). Bool setters store the value as given,
        /// with no check.
        /// </summary>
        public bool bSysAccount
        {
            get
            {
                return (bool)this.fields[BSYSACCOUNT];
            }
            set
            {
                this.fields[BSYSACCOUNT] = value;
            }
        }

        /// <summary>
        /// The string setters share one rule. Null is stored as string.Empty. A value longer than
        /// the limit named in the message throws EvolutionDatabaseException and leaves the old
        /// value in place. Anything else is stored unchanged. Here the limit is 50 characters, so a
        /// 50-character name is stored and a 51-character one throws. Length counts UTF-16 code
        /// units, not bytes.
        /// </summary>
        public string cAgentName
        {
            get
            {
                return (string)this.fields[CAGENTNAME];
            }
            set
            {
                if (value == null)
                    this.fields[CAGENTNAME] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAgentName' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[CAGENTNAME] = value;
            }
        }

        /// <summary>
        /// The limit is 160 characters. The text is stored exactly as given; this setter does not
        /// transform it.
        /// </summary>
        public string cPassword
        {
            get
            {
                return (string)this.fields[CPASSWORD];
            }
            set
            {
                if (value == null)
                    this.fields[CPASSWORD] = string.Empty;
                else
                    if (value.Length > 160)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPassword' in table '_rtblAgents' accepts a maximum character length of 160.");
                    else
                        this.fields[CPASSWORD] = value;
            }
        }

        /// <summary>
        /// The limit is 20 characters, so a 21-character first name throws before anything is
        /// stored.
        /// </summary>
        public string cFirstName
        {
            get
            {
                return (string)this.fields[CFIRSTNAME];
            }
            set
            {
                if (value == null)
                    this.fields[CFIRSTNAME] = string.Empty;
                else
                    if (value.Length > 20)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFirstName' in table '_rtblAgents' accepts a maximum character length of 20.");
                    else
                        this.fields[CFIRSTNAME] = value;
            }
        }

        /// <summary>
        /// The limit is 5 characters: "ABCDE" is stored and "ABCDEF" throws.
        /// </summary>
        public string cInitials
        {
            get
            {
                return (string)this.fields[CINITIALS];
            }
            set
            {
                if (value == null)
                    this.fields[CINITIALS] = string.Empty;
                else
                    if (value.Length > 5)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInitials' in table '_rtblAgents' accepts a maximum character length of 5.");
                    else
                        this.fields[CINITIALS] = value;
            }
        }

        /// <summary>
        /// The limit is 30 characters. The check runs before the store, so a failed assignment
        /// keeps the previous last name.
        /// </summary>
        public string cLastName
        {
            get
            {
                return (string)this.fields[CLASTNAME];
            }
            set
            {
                if (value == null)
                    this.fields[CLASTNAME] = string.Empty;
                else
                    if (value.Length > 30)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLastName' in table '_rtblAgents' accepts a maximum character length of 30.");
                    else
                        this.fields[CLASTNAME] = value;
            }
        }

        /// <summary>
        /// The limit is 6 characters. An empty string passes the check and is stored as it is.
        /// </summary>
        public string cTitle
        {
            get
            {
                return (string)this.fields[CTITLE];
            }
            set
            {
                if (value == null)
                    this.fields[CTITLE] = string.Empty;
                else
                    if (value.Length > 6)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTitle' in table '_rtblAgents' accepts a maximum character length of 6.");
                    else
                        this.fields[CTITLE] = value;
            }
        }

        /// <summary>
        /// The limit is 60 characters. This value is not derived from cFirstName or cLastName; it
        /// is stored separately.
        /// </summary>
        public string cDisplayName
        {
            get
            {
                return (string)this.fields[CDISPLAYNAME];
            }
            set
            {
                if (value == null)
                    this.fields[CDISPLAYNAME] = string.Empty;
                else
                    if (value.Length > 60)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDisplayName' in table '_rtblAgents' accepts a maximum character length of 60.");
                    else
                        this.fields[CDISPLAYNAME] = value;
            }
        }

        /// <summary>
        /// The limit is 50 characters, the same as cAgentName.
        /// </summary>
        public string cDescription
        {
            get
            {
                return (string)this.fields[CDESCRIPTION];
            }
            set
            {
                if (value == null)
                    this.fields[CDESCRIPTION] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[CDESCRIPTION] = value;
            }
        }

        /// <summary>
        /// cTelWork, cTelFax, cTelMobile and cTelHome each allow 20 characters. The text is stored
        /// as given, and its format is not checked.
        /// </summary>
        public string cTelWork
        {
            get
            {
                return (string)this.fields[CTELWORK];
            }
            set
            {
                if (value == null)
                    this.fields[CTELWORK] = string.Empty;
                else
                    if (value.Length > 20)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelWork' in table '_rtblAgents' accepts a maximum character length of 20.");
                    else
                        this.fields[CTELWORK] = value;
            }
        }

        public string cTelFax
        {
            get
            {
                return (string)this.fields[CTELFAX];
            }
            set
            {
                if (value == null)
                    this.fields[CTELFAX] = string.Empty;
                else
                    if (value.Length > 20)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelFax' in table '_rtblAgents' accepts a maximum character length of 20.");
                    else
                        this.fields[CTELFAX] = value;
            }
        }

        public string cTelMobile
        {
            get
            {
                return (string)this.fields[CTELMOBILE];
            }
            set
            {
                if (value == null)
                    this.fields[CTELMOBILE] = string.Empty;
                else
                    if (value.Length > 20)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelMobile' in table '_rtblAgents' accepts a maximum character length of 20.");
                    else
                        this.fields[CTELMOBILE] = value;
            }
        }

        public string cTelHome
        {
            get
            {
                return (string)this.fields[CTELHOME];
            }
            set
            {
                if (value == null)
                    this.fields[CTELHOME] = string.Empty;
                else
                    if (value.Length > 20)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelHome' in table '_rtblAgents' accepts a maximum character length of 20.");
                    else
                        this.fields[CTELHOME] = value;
            }
        }

        /// <summary>
        /// The limit is 60 characters. Only the length is checked, not the address format.
        /// </summary>
        public string cEmail
        {
            get
            {
                return (string)this.fields[CEMAIL];
            }
            set
            {
                if (value == null)
                    this.fields[CEMAIL] = string.Empty;
                else
                    if (value.Length > 60)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEmail' in table '_rtblAgents' accepts a maximum character length of 60.");
                    else
                        this.fields[CEMAIL] = value;
            }
        }

        /// <summary>
        /// The limit is 50 characters. The text is not validated as an address.
        /// </summary>
        public string cWebPage
        {
            get
            {
                return (string)this.fields[CWEBPAGE];
            }
            set
            {
                if (value == null)
                    this.fields[CWEBPAGE] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWebPage' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[CWEBPAGE] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters, the largest of the descriptive text columns here.
        /// </summary>
        public string cComments
        {
            get
            {
                return (string)this.fields[CCOMMENTS];
            }
            set
            {
                if (value == null)
                    this.fields[CCOMMENTS] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cComments' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CCOMMENTS] = value;
            }
        }

        /// <summary>
        /// The limit is 512 characters, far above the 30 characters allowed by the other address
        /// parts.
        /// </summary>
        public string cAddressStreet
        {
            get
            {
                return (string)this.fields[CADDRESSSTREET];
            }
            set
            {
                if (value == null)
                    this.fields[CADDRESSSTREET] = string.Empty;
                else
                    if (value.Length > 512)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddressStreet' in table '_rtblAgents' accepts a maximum character length of 512.");
                    else
                        this.fields[CADDRESSSTREET] = value;
            }
        }

        /// <summary>
        /// cAddressPOBox, cAddressCity, cAddressState and cAddressCountry each allow 30 characters.
        /// </summary>
        public string cAddressPOBox
        {
            get
            {
                return (string)this.fields[CADDRESSPOBOX];
            }
            set
            {
                if (value == null)
                    this.fields[CADDRESSPOBOX] = string.Empty;
                else
                    if (value.Length > 30)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddressPOBox' in table '_rtblAgents' accepts a maximum character length of 30.");
                    else
                        this.fields[CADDRESSPOBOX] = value;
            }
        }

        public string cAddressCity
        {
            get
            {
                return (string)this.fields[CADDRESSCITY];
            }
            set
            {
                if (value == null)
                    this.fields[CADDRESSCITY] = string.Empty;
                else
                    if (value.Length > 30)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddressCity' in table '_rtblAgents' accepts a maximum character length of 30.");
                    else
                        this.fields[CADDRESSCITY] = value;
            }
        }

        public string cAddressState
        {
            get
            {
                return (string)this.fields[CADDRESSSTATE];
            }
            set
            {
                if (value == null)
                    this.fields[CADDRESSSTATE] = string.Empty;
                else
                    if (value.Length > 30)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddressState' in table '_rtblAgents' accepts a maximum character length of 30.");
                    else
                        this.fields[CADDRESSSTATE] = value;
            }
        }

        /// <summary>
        /// The limit is 15 characters, the shortest of the address columns.
        /// </summary>
        public string cAddressZip
        {
            get
            {
                return (string)this.fields[CADDRESSZIP];
            }
            set
            {
                if (value == null)
                    this.fields[CADDRESSZIP] = string.Empty;
                else
                    if (value.Length > 15)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddressZip' in table '_rtblAgents' accepts a maximum character length of 15.");
                    else
                        this.fields[CADDRESSZIP] = value;
            }
        }

        public string cAddressCountry
        {
            get
            {
                return (string)this.fields[CADDRESSCOUNTRY];
            }
            set
            {
                if (value == null)
                    this.fields[CADDRESSCOUNTRY] = string.Empty;
                else
                    if (value.Length > 30)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddressCountry' in table '_rtblAgents' accepts a maximum character length of 30.");
                    else
                        this.fields[CADDRESSCOUNTRY] = value;
            }
        }

        public bool bCanAssign
        {
            get
            {
                return (bool)this.fields[BCANASSIGN];
            }
            set
            {
                this.fields[BCANASSIGN] = value;
            }
        }

        public bool bPwdCanChange
        {
            get
            {
                return (bool)this.fields[BPWDCANCHANGE];
            }
            set
            {
                this.fields[BPWDCANCHANGE] = value;
            }
        }

        public bool bPwdMustChange
        {
            get
            {
                return (bool)this.fields[BPWDMUSTCHANGE];
            }
            set
            {
                this.fields[BPWDMUSTCHANGE] = value;
            }
        }

        public bool bPwdChangeEvery
        {
            get
            {
                return (bool)this.fields[BPWDCHANGEEVERY];
            }
            set
            {
                this.fields[BPWDCHANGEEVERY] = value;
            }
        }

        /// <summary>
        /// Int setters store any int, zero and negatives included. Nothing here ties this value to
        /// bPwdChangeEvery.
        /// </summary>
        public int iPwdChangeDays
        {
            get
            {
                return (int)this.fields[IPWDCHANGEDAYS];
            }
            set
            {
                this.fields[IPWDCHANGEDAYS] = value;
            }
        }

        /// <summary>
        /// The getter maps DBNull to Defaults.NullDate, so callers see a single marker for "no
        /// date". The setter stores any DateTime, and storing Defaults.NullDate makes Insert and
        /// Update send NULL for the column.
        /// </summary>
        public DateTime dPwdLastChange
        {
            get
            {
                if (fields[DPWDLASTCHANGE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)this.fields[DPWDLASTCHANGE];
            }
            set
            {
                this.fields[DPWDLASTCHANGE] = value;
            }
        }

        /// <summary>
        /// The limit is 160 characters, the same as cPassword.
        /// </summary>
        public string cPwdRemind
        {
            get
            {
                return (string)this.fields[CPWDREMIND];
            }
            set
            {
                if (value == null)
                    this.fields[CPWDREMIND] = string.Empty;
                else
                    if (value.Length > 160)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPwdRemind' in table '_rtblAgents' accepts a maximum character length of 160.");
                    else
                        this.fields[CPWDREMIND] = value;
            }
        }

        public bool bAgentOutOffice
        {
            get
            {
                return (bool)this.fields[BAGENTOUTOFFICE];
            }
            set
            {
                this.fields[BAGENTOUTOFFICE] = value;
            }
        }

        public bool bExitWarning
        {
            get
            {
                return (bool)this.fields[BEXITWARNING];
            }
            set
            {
                this.fields[BEXITWARNING] = value;
            }
        }

        public bool bCanSetOutOfOffice
        {
            get
            {
                return (bool)this.fields[BCANSETOUTOFOFFICE];
            }
            set
            {
                this.fields[BCANSETOUTOFOFFICE] = value;
            }
        }

        public bool bKnowledgeBaseWarning
        {
            get
            {
                return (bool)this.fields[BKNOWLEDGEBASEWARNING];
            }
            set
            {
                this.fields[BKNOWLEDGEBASEWARNING] = value;
            }
        }

        public bool bNewIncidentNotification
        {
            get
            {
                return (bool)this.fields[BNEWINCIDENTNOTIFICATION];
            }
            set
            {
                this.fields[BNEWINCIDENTNOTIFICATION] = value;
            }
        }

        public bool bUseDefaultTree
        {
            get
            {
                return (bool)this.fields[BUSEDEFAULTTREE];
            }
            set
            {
                this.fields[BUSEDEFAULTTREE] = value;
            }
        }

        public bool bAutoSpellCheck
        {
            get
            {
                return (bool)this.fields[BAUTOSPELLCHECK];
            }
            set
            {
                this.fields[BAUTOSPELLCHECK] = value;
            }
        }

        /// <summary>
        /// Stored as a plain int; the setter does not check that the ID exists anywhere.
        /// </summary>
        public int iDefIncidentTypeGroupID
        {
            get
            {
                return (int)this.fields[IDEFINCIDENTTYPEGROUPID];
            }
            set
            {
                this.fields[IDEFINCIDENTTYPEGROUPID] = value;
            }
        }

        public int iDefTillId
        {
            get
            {
                return (int)this.fields[IDEFTILLID];
            }
            set
            {
                this.fields[IDEFTILLID] = value;
            }
        }

        public int iDefCashAccount
        {
            get
            {
                return (int)this.fields[IDEFCASHACCOUNT];
            }
            set
            {
                this.fields[IDEFCASHACCOUNT] = value;
            }
        }

        public int iDefWhseId
        {
            get
            {
                return (int)this.fields[IDEFWHSEID];
            }
            set
            {
                this.fields[IDEFWHSEID] = value;
            }
        }

        /// <summary>
        /// Stored as a plain int with no range check. The unit in the name is not enforced anywhere
        /// in this class.
        /// </summary>
        public int iNotifyEscalateMinutes
        {
            get
            {
                return (int)this.fields[INOTIFYESCALATEMINUTES];
            }
            set
            {
                this.fields[INOTIFYESCALATEMINUTES] = value;
            }
        }

        public int iNotifyDueMinutes
        {
            get
            {
                return (int)this.fields[INOTIFYDUEMINUTES];
            }
            set
            {
                this.fields[INOTIFYDUEMINUTES] = value;
            }
        }

        public bool bForceThisWarehouse
        {
            get
            {
                return (bool)this.fields[BFORCETHISWAREHOUSE];
            }
            set
            {
                this.fields[BFORCETHISWAREHOUSE] = value;
            }
        }

        public bool bAgentActive
        {
            get
            {
                return (bool)this.fields[BAGENTACTIVE];
            }
            set
            {
                this.fields[BAGENTACTIVE] = value;
            }
        }

        /// <summary>
        /// The None, All and Own visibility flags for CB and JR are independent bools. The setters
        /// do not stop several of them from being true at once.
        /// </summary>
        public bool bCBAgNoneVisible
        {
            get
            {
                return (bool)this.fields[BCBAGNONEVISIBLE];
            }
            set
            {
                this.fields[BCBAGNONEVISIBLE] = value;
            }
        }

        public bool bCBAgAllVisible
        {
            get
            {
                return (bool)this.fields[BCBAGALLVISIBLE];
            }
            set
            {
                this.fields[BCBAGALLVISIBLE] = value;
            }
        }

        public bool bJRAgNoneVisible
        {
            get
            {
                return (bool)this.fields[BJRAGNONEVISIBLE];
            }
            set
            {
                this.fields[BJRAGNONEVISIBLE] = value;
            }
        }

        public bool bJRAgAllVisible
        {
            get
            {
                return (bool)this.fields[BJRAGALLVISIBLE];
            }
            set
            {
                this.fields[BJRAGALLVISIBLE] = value;
            }
        }

        /// <summary>
        /// Stored independently of the visibility flags above; this class does not apply any group
        /// defaults.
        /// </summary>
        public bool bCBUseGrpDefaults
        {
            get
            {
                return (bool)this.fields[BCBUSEGRPDEFAULTS];
            }
            set
            {
                this.fields[BCBUSEGRPDEFAULTS] = value;
            }
        }

        public bool bJRUseGrpDefaults
        {
            get
            {
                return (bool)this.fields[BJRUSEGRPDEFAULTS];
            }
            set
            {
                this.fields[BJRUSEGRPDEFAULTS] = value;
            }
        }

        public bool bCBAgOwnVisible
        {
            get
            {
                return (bool)this.fields[BCBAGOWNVISIBLE];
            }
            set
            {
                this.fields[BCBAGOWNVISIBLE] = value;
            }
        }

        public bool bJRAgOwnVisible
        {
            get
            {
                return (bool)this.fields[BJRAGOWNVISIBLE];
            }
            set
            {
                this.fields[BJRAGOWNVISIBLE] = value;
            }
        }

        /// <summary>
        /// Any int is accepted; the value is not checked against a fixed set.
        /// </summary>
        public int iPOAuthType
        {
            get
            {
                return (int)this.fields[IPOAUTHTYPE];
            }
            set
            {
                this.fields[IPOAUTHTYPE] = value;
            }
        }

        public int iPOIncidentTypeID
        {
            get
            {
                return (int)this.fields[IPOINCIDENTTYPEID];
            }
            set
            {
                this.fields[IPOINCIDENTTYPEID] = value;
            }
        }

        public bool bPOExclusive
        {
            get
            {
                return (bool)this.fields[BPOEXCLUSIVE];
            }
            set
            {
                this.fields[BPOEXCLUSIVE] = value;
            }
        }

        /// <summary>
        /// The getter depends on the 0d default or on a double read from the row. The setter
        /// accepts any double, including negatives and NaN.
        /// </summary>
        public double fPOLimit
        {
            get
            {
                return (double)this.fields[FPOLIMIT];
            }
            set
            {
                this.fields[FPOLIMIT] = value;
            }
        }

        public bool bPOUseGrpDefaults
        {
            get
            {
                return (bool)this.fields[BPOUSEGRPDEFAULTS];
            }
            set
            {
                this.fields[BPOUSEGRPDEFAULTS] = value;
            }
        }

        /// <summary>
        /// The IDLst and IDList setters allow 1024 characters and store the text as given. Nothing
        /// in this class parses the list or checks its content.
        /// </summary>
        public string cAccessPurchaseWhIDLst
        {
            get
            {
                return (string)this.fields[CACCESSPURCHASEWHIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSPURCHASEWHIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessPurchaseWhIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSPURCHASEWHIDLST] = value;
            }
        }

        public string cAccessSalesWhIDLst
        {
            get
            {
                return (string)this.fields[CACCESSSALESWHIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSSALESWHIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessSalesWhIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSSALESWHIDLST] = value;
            }
        }

        public string cAccessOtherTxWhIDList
        {
            get
            {
                return (string)this.fields[CACCESSOTHERTXWHIDLIST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSOTHERTXWHIDLIST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessOtherTxWhIDList' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSOTHERTXWHIDLIST] = value;
            }
        }

        /// <summary>
        /// The ChkLstInd setters allow at most one character. An empty string or a single character
        /// is stored, while "AB" throws.
        /// </summary>
        public string cAccessPurchaseWhChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSPURCHASEWHCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSPURCHASEWHCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessPurchaseWhChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSPURCHASEWHCHKLSTIND] = value;
            }
        }

        public string cAccessSalesWhChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSSALESWHCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSSALESWHCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessSalesWhChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSSALESWHCHKLSTIND] = value;
            }
        }

        public string cAccessOtherTxWhChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSOTHERTXWHCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSOTHERTXWHCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessOtherTxWhChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSOTHERTXWHCHKLSTIND] = value;
            }
        }

        /// <summary>
        /// A plain int default ID with no check against cAccessProjectIDLst.
        /// </summary>
        public int iDefProjectID
        {
            get
            {
                return (int)this.fields[IDEFPROJECTID];
            }
            set
            {
                this.fields[IDEFPROJECTID] = value;
            }
        }

        public string cAccessProjectIDLst
        {
            get
            {
                return (string)this.fields[CACCESSPROJECTIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSPROJECTIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProjectIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSPROJECTIDLST] = value;
            }
        }

        public string cAccessProjectChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSPROJECTCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSPROJECTCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProjectChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSPROJECTCHKLSTIND] = value;
            }
        }

        public int iDefRepID
        {
            get
            {
                return (int)this.fields[IDEFREPID];
            }
            set
            {
                this.fields[IDEFREPID] = value;
            }
        }

        public string cAccessRepIDLst
        {
            get
            {
                return (string)this.fields[CACCESSREPIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSREPIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessRepIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSREPIDLST] = value;
            }
        }

        public string cAccessRepChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSREPCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSREPCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessRepChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSREPCHKLSTIND] = value;
            }
        }

        /// <summary>
        /// A double column with no range check; 0d is its default on a new record.
        /// </summary>
        public double Max_LDisc
        {
            get
            {
                return (double)this.fields[MAX_LDISC];
            }
            set
            {
                this.fields[MAX_LDISC] = value;
            }
        }

        public double Max_Disc
        {
            get
            {
                return (double)this.fields[MAX_DISC];
            }
            set
            {
                this.fields[MAX_DISC] = value;
            }
        }

        /// <summary>
        /// The limit is 50 characters, shared by cOperatorPassword and cOperatorNewPassword below.
        /// </summary>
        public string cOperatorCode
        {
            get
            {
                return (string)this.fields[COPERATORCODE];
            }
            set
            {
                if (value == null)
                    this.fields[COPERATORCODE] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOperatorCode' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[COPERATORCODE] = value;
            }
        }

        public string cOperatorPassword
        {
            get
            {
                return (string)this.fields[COPERATORPASSWORD];
            }
            set
            {
                if (value == null)
                    this.fields[COPERATORPASSWORD] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOperatorPassword' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[COPERATORPASSWORD] = value;
            }
        }

        public string cOperatorNewPassword
        {
            get
            {
                return (string)this.fields[COPERATORNEWPASSWORD];
            }
            set
            {
                if (value == null)
                    this.fields[COPERATORNEWPASSWORD] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOperatorNewPassword' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[COPERATORNEWPASSWORD] = value;
            }
        }

        public string cAccessBranchIDLst
        {
            get
            {
                return (string)this.fields[CACCESSBRANCHIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSBRANCHIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessBranchIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSBRANCHIDLST] = value;
            }
        }

        public string cAccessBranchChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSBRANCHCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSBRANCHCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessBranchChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSBRANCHCHKLSTIND] = value;
            }
        }

        /// <summary>
        /// Any int is stored; there is no check against known modes.
        /// </summary>
        public int iDocketInputMode
        {
            get
            {
                return (int)this.fields[IDOCKETINPUTMODE];
            }
            set
            {
                this.fields[IDOCKETINPUTMODE] = value;
            }
        }

        /// <summary>
        /// The limit is 50 characters, shared by cOperatorPasswordPOS and cOperatorNewPasswordPOS
        /// below.
        /// </summary>
        public string cOperatorCodePOS
        {
            get
            {
                return (string)this.fields[COPERATORCODEPOS];
            }
            set
            {
                if (value == null)
                    this.fields[COPERATORCODEPOS] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOperatorCodePOS' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[COPERATORCODEPOS] = value;
            }
        }

        public string cOperatorPasswordPOS
        {
            get
            {
                return (string)this.fields[COPERATORPASSWORDPOS];
            }
            set
            {
                if (value == null)
                    this.fields[COPERATORPASSWORDPOS] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOperatorPasswordPOS' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[COPERATORPASSWORDPOS] = value;
            }
        }

        public string cOperatorNewPasswordPOS
        {
            get
            {
                return (string)this.fields[COPERATORNEWPASSWORDPOS];
            }
            set
            {
                if (value == null)
                    this.fields[COPERATORNEWPASSWORDPOS] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOperatorNewPasswordPOS' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[COPERATORNEWPASSWORDPOS] = value;
            }
        }

        public bool bCanChangeSessionDate
        {
            get
            {
                return (bool)this.fields[BCANCHANGESESSIONDATE];
            }
            set
            {
                this.fields[BCANCHANGESESSIONDATE] = value;
            }
        }

        /// <summary>
        /// The limit is 6 characters, so "1234567" throws and "123456" is stored.
        /// </summary>
        public string cEFTOperatorCode
        {
            get
            {
                return (string)this.fields[CEFTOPERATORCODE];
            }
            set
            {
                if (value == null)
                    this.fields[CEFTOPERATORCODE] = string.Empty;
                else
                    if (value.Length > 6)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEFTOperatorCode' in table '_rtblAgents' accepts a maximum character length of 6.");
                    else
                        this.fields[CEFTOPERATORCODE] = value;
            }
        }

        public bool bSupervisorAgent
        {
            get
            {
                return (bool)this.fields[BSUPERVISORAGENT];
            }
            set
            {
                this.fields[BSUPERVISORAGENT] = value;
            }
        }

        public bool bLockedOut
        {
            get
            {
                return (bool)this.fields[BLOCKEDOUT];
            }
            set
            {
                this.fields[BLOCKEDOUT] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters, with the single-character indicator in
        /// cAccessARGroupChkLstInd next to it.
        /// </summary>
        public string cAccessARGroupIDLst
        {
            get
            {
                return (string)this.fields[CACCESSARGROUPIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSARGROUPIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessARGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSARGROUPIDLST] = value;
            }
        }

        public string cAccessARGroupChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSARGROUPCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSARGROUPCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessARGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSARGROUPCHKLSTIND] = value;
            }
        }

        public bool bIncludeARNoGroups
        {
            get
            {
                return (bool)this.fields[BINCLUDEARNOGROUPS];
            }
            set
            {
                this.fields[BINCLUDEARNOGROUPS] = value;
            }
        }

        public bool bApplyARGroupsToEnqRep
        {
            get
            {
                return (bool)this.fields[BAPPLYARGROUPSTOENQREP];
            }
            set
            {
                this.fields[BAPPLYARGROUPSTOENQREP] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters, matching cAccessARGroupIDLst.
        /// </summary>
        public string cAccessAPGroupIDLst
        {
            get
            {
                return (string)this.fields[CACCESSAPGROUPIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSAPGROUPIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessAPGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSAPGROUPIDLST] = value;
            }
        }

        public string cAccessAPGroupChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSAPGROUPCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSAPGROUPCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessAPGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSAPGROUPCHKLSTIND] = value;
            }
        }

        public bool bIncludeAPNoGroups
        {
            get
            {
                return (bool)this.fields[BINCLUDEAPNOGROUPS];
            }
            set
            {
                this.fields[BINCLUDEAPNOGROUPS] = value;
            }
        }

        public bool bApplyAPGroupsToEnqRep
        {
            get
            {
                return (bool)this.fields[BAPPLYAPGROUPSTOENQREP];
            }
            set
            {
                this.fields[BAPPLYAPGROUPSTOENQREP] = value;
            }
        }

        /// <summary>
        /// null becomes an empty array, so a value set through this property is never null. Any
        /// other array is stored as given.
        /// </summary>
        public byte[] vbBiometric
        {
            get
            {
                return (byte[])this.fields[VBBIOMETRIC];
            }
            set
            {
                if (value == null)
                    this.fields[VBBIOMETRIC] = new byte[0];
                else
                    if (value.Length > int.MaxValue)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'vbBiometric' in table '_rtblAgents' accepts a maximum character length of 2147483647.");
                    else
                        this.fields[VBBIOMETRIC] = value;
            }
        }

        /// <summary>
        /// A double column; its default of 0d keeps the (double) unboxing valid on a new record.
        /// </summary>
        public double fDefMax_LDisc
        {
            get
            {
                return (double)this.fields[FDEFMAX_LDISC];
            }
            set
            {
                this.fields[FDEFMAX_LDISC] = value;
            }
        }

        public double fDefMax_Disc
        {
            get
            {
                return (double)this.fields[FDEFMAX_DISC];
            }
            set
            {
                this.fields[FDEFMAX_DISC] = value;
            }
        }

        public bool bApplyAccessRepsToReports
        {
            get
            {
                return (bool)this.fields[BAPPLYACCESSREPSTOREPORTS];
            }
            set
            {
                this.fields[BAPPLYACCESSREPSTOREPORTS] = value;
            }
        }

        public bool bApplyAccessProjectsToReports
        {
            get
            {
                return (bool)this.fields[BAPPLYACCESSPROJECTSTOREPORTS];
            }
            set
            {
                this.fields[BAPPLYACCESSPROJECTSTOREPORTS] = value;
            }
        }

        /// <summary>
        /// An int with a default of 0; this class does not check any related table.
        /// </summary>
        public int idPOSMenuSetup
        {
            get
            {
                return (int)this.fields[IDPOSMENUSETUP];
            }
            set
            {
                this.fields[IDPOSMENUSETUP] = value;
            }
        }

        public bool bAgentIsBuyer
        {
            get
            {
                return (bool)this.fields[BAGENTISBUYER];
            }
            set
            {
                this.fields[BAGENTISBUYER] = value;
            }
        }

        public bool bUseBiometric
        {
            get
            {
                return (bool)this.fields[BUSEBIOMETRIC];
            }
            set
            {
                this.fields[BUSEBIOMETRIC] = value;
            }
        }

        /// <summary>
        /// FiscalPrinterId and FiscalDeviceId are plain ints with no range check.
        /// </summary>
        public int FiscalPrinterId
        {
            get
            {
                return (int)this.fields[FISCALPRINTERID];
            }
            set
            {
                this.fields[FISCALPRINTERID] = value;
            }
        }

        public int FiscalDeviceId
        {
            get
            {
                return (int)this.fields[FISCALDEVICEID];
            }
            set
            {
                this.fields[FISCALDEVICEID] = value;
            }
        }

        /// <summary>
        /// The limit is 50 characters.
        /// </summary>
        public string cSagePayUserName
        {
            get
            {
                return (string)this.fields[CSAGEPAYUSERNAME];
            }
            set
            {
                if (value == null)
                    this.fields[CSAGEPAYUSERNAME] = string.Empty;
                else
                    if (value.Length > 50)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSagePayUserName' in table '_rtblAgents' accepts a maximum character length of 50.");
                    else
                        this.fields[CSAGEPAYUSERNAME] = value;
            }
        }

        /// <summary>
        /// The limit is 160 characters, the same as cPassword.
        /// </summary>
        public string cSagePayPassword
        {
            get
            {
                return (string)this.fields[CSAGEPAYPASSWORD];
            }
            set
            {
                if (value == null)
                    this.fields[CSAGEPAYPASSWORD] = string.Empty;
                else
                    if (value.Length > 160)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSagePayPassword' in table '_rtblAgents' accepts a maximum character length of 160.");
                    else
                        this.fields[CSAGEPAYPASSWORD] = value;
            }
        }

        /// <summary>
        /// The limit is 30 characters.
        /// </summary>
        public string cSagePayPIN
        {
            get
            {
                return (string)this.fields[CSAGEPAYPIN];
            }
            set
            {
                if (value == null)
                    this.fields[CSAGEPAYPIN] = string.Empty;
                else
                    if (value.Length > 30)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSagePayPIN' in table '_rtblAgents' accepts a maximum character length of 30.");
                    else
                        this.fields[CSAGEPAYPIN] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters, like the other list columns.
        /// </summary>
        public string cVisibleBranchesLst
        {
            get
            {
                return (string)this.fields[CVISIBLEBRANCHESLST];
            }
            set
            {
                if (value == null)
                    this.fields[CVISIBLEBRANCHESLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVisibleBranchesLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CVISIBLEBRANCHESLST] = value;
            }
        }

        /// <summary>
        /// This indicator accepts up to 1024 characters, not the single character that the
        /// ChkLstInd setters allow; cVisibleWarehousesLstInd below behaves the same.
        /// </summary>
        public string cVisibleBranchesLstInd
        {
            get
            {
                return (string)this.fields[CVISIBLEBRANCHESLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CVISIBLEBRANCHESLSTIND] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVisibleBranchesLstInd' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CVISIBLEBRANCHESLSTIND] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters.
        /// </summary>
        public string cVisibleWarehousesLst
        {
            get
            {
                return (string)this.fields[CVISIBLEWAREHOUSESLST];
            }
            set
            {
                if (value == null)
                    this.fields[CVISIBLEWAREHOUSESLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVisibleWarehousesLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CVISIBLEWAREHOUSESLST] = value;
            }
        }

        public string cVisibleWarehousesLstInd
        {
            get
            {
                return (string)this.fields[CVISIBLEWAREHOUSESLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CVISIBLEWAREHOUSESLSTIND] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cVisibleWarehousesLstInd' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CVISIBLEWAREHOUSESLSTIND] = value;
            }
        }

        /// <summary>
        /// This is the column named as branchIDFieldName, and the only _rtblAgents_ prefixed
        /// property with a setter.
        /// </summary>
        public int _rtblAgents_iBranchID
        {
            get
            {
                return (int)this.fields[_RTBLAGENTS_IBRANCHID];
            }
            set
            {
                this.fields[_RTBLAGENTS_IBRANCHID] = value;
            }
        }

        /// <summary>
        /// Get-only, with the same mapping of DBNull to Defaults.NullDate as dPwdLastChange. On a
        /// record that was never loaded, it returns the declared NullDate default.
        /// </summary>
        public DateTime _rtblAgents_dCreatedDate
        {
            get
            {
                if (fields[_RTBLAGENTS_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)this.fields[_RTBLAGENTS_DCREATEDDATE];
            }
        }

        /// <summary>
        /// Get-only, and it maps DBNull to Defaults.NullDate in the same way as the created date.
        /// </summary>
        public DateTime _rtblAgents_dModifiedDate
        {
            get
            {
                if (fields[_RTBLAGENTS_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)this.fields[_RTBLAGENTS_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// A get-only int with no DBNull check. If the field ever holds DBNull, the (int) cast
        /// throws InvalidCastException.
        /// </summary>
        public int _rtblAgents_iCreatedBranchID
        {
            get
            {
                return (int)this.fields[_RTBLAGENTS_ICREATEDBRANCHID];
            }
        }

        /// <summary>
        /// A get-only int; on a fresh record it returns the declared 0.
        /// </summary>
        public int _rtblAgents_iModifiedBranchID
        {
            get
            {
                return (int)this.fields[_RTBLAGENTS_IMODIFIEDBRANCHID];
            }
        }

        /// <summary>
        /// A get-only int, unboxed in the same way as the branch audit columns.
        /// </summary>
        public int _rtblAgents_iCreatedAgentID
        {
            get
            {
                return (int)this.fields[_RTBLAGENTS_ICREATEDAGENTID];
            }
        }

        public int _rtblAgents_iModifiedAgentID
        {
            get
            {
                return (int)this.fields[_RTBLAGENTS_IMODIFIEDAGENTID];
            }
        }

        /// <summary>
        /// The limit is 1024 characters; the single-character indicator for this list follows it.
        /// </summary>
        public string cAccessDocCatGroupIDLst
        {
            get
            {
                return (string)this.fields[CACCESSDOCCATGROUPIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSDOCCATGROUPIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessDocCatGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSDOCCATGROUPIDLST] = value;
            }
        }

        public string cAccessDocCatGroupChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSDOCCATGROUPCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSDOCCATGROUPCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessDocCatGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSDOCCATGROUPCHKLSTIND] = value;
            }
        }

        public int iDefDocCatID
        {
            get
            {
                return (int)this.fields[IDEFDOCCATID];
            }
            set
            {
                this.fields[IDEFDOCCATID] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters. Its value is not checked against iDefDocCatID.
        /// </summary>
        public string cAccessDocCatIDLst
        {
            get
            {
                return (string)this.fields[CACCESSDOCCATIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSDOCCATIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessDocCatIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSDOCCATIDLST] = value;
            }
        }

        public string cAccessDocCatChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSDOCCATCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSDOCCATCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessDocCatChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSDOCCATCHKLSTIND] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters, with its single-character indicator below.
        /// </summary>
        public string cAccessIncidentTypeGroupIDLst
        {
            get
            {
                return (string)this.fields[CACCESSINCIDENTTYPEGROUPIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSINCIDENTTYPEGROUPIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessIncidentTypeGroupIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSINCIDENTTYPEGROUPIDLST] = value;
            }
        }

        public string cAccessIncidentTypeGroupChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSINCIDENTTYPEGROUPCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSINCIDENTTYPEGROUPCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessIncidentTypeGroupChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSINCIDENTTYPEGROUPCHKLSTIND] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters.
        /// </summary>
        public string cAccessIncidentTypeIDLst
        {
            get
            {
                return (string)this.fields[CACCESSINCIDENTTYPEIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSINCIDENTTYPEIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessIncidentTypeIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSINCIDENTTYPEIDLST] = value;
            }
        }

        public string cAccessIncidentTypeChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSINCIDENTTYPECHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSINCIDENTTYPECHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessIncidentTypeChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSINCIDENTTYPECHKLSTIND] = value;
            }
        }

        /// <summary>
        /// Any int is stored; there is no check against a fixed set of screens.
        /// </summary>
        public int iAgentLoginScreen
        {
            get
            {
                return (int)this.fields[IAGENTLOGINSCREEN];
            }
            set
            {
                this.fields[IAGENTLOGINSCREEN] = value;
            }
        }

        /// <summary>
        /// The limit is 1024 characters, paired with the single-character
        /// cAccessProcessFlowChkLstInd.
        /// </summary>
        public string cAccessProcessFlowIDLst
        {
            get
            {
                return (string)this.fields[CACCESSPROCESSFLOWIDLST];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSPROCESSFLOWIDLST] = string.Empty;
                else
                    if (value.Length > 1024)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProcessFlowIDLst' in table '_rtblAgents' accepts a maximum character length of 1024.");
                    else
                        this.fields[CACCESSPROCESSFLOWIDLST] = value;
            }
        }

        public string cAccessProcessFlowChkLstInd
        {
            get
            {
                return (string)this.fields[CACCESSPROCESSFLOWCHKLSTIND];
            }
            set
            {
                if (value == null)
                    this.fields[CACCESSPROCESSFLOWCHKLSTIND] = string.Empty;
                else
                    if (value.Length > 1)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProcessFlowChkLstInd' in table '_rtblAgents' accepts a maximum character length of 1.");
                    else
                        this.fields[CACCESSPROCESSFLOWCHKLSTIND] = value;
            }
        }

        /// <summary>
        /// null becomes string.Empty, and non-null text is kept as given.
        /// </summary>
        public string cEmailSignature
        {
            get
            {
                return (string)this.fields[CEMAILSIGNATURE];
            }
            set
            {
                if (value == null)
                    this.fields[CEMAILSIGNATURE] = string.Empty;
                else
                    if (value.Length > int.MaxValue)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEmailSignature' in table '_rtblAgents' accepts a maximum character length of 2147483647.");
                    else
                        this.fields[CEMAILSIGNATURE] = value;
            }
        }

        #endregion

        #endregion

        #region IDataContainer Members

        /// <summary>
        /// Returns an independent copy of the record. The shallow copy shares the field manager at
        /// first, so the manager is cloned and the field views are mapped again on the copy before
        /// it is returned.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies reference fields as references, so at this point the copy and
            // the original still share one fieldManager.
            DBAgents clone = this.MemberwiseClone() as DBAgents;
            // Replacing it with fieldManager.Clone() gives the copy its own manager object.
            // Without this step, setting a property on the copy would go through the same manager
            // as the original.
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // mapFieldManager runs after the swap, so it works on the copy's own manager rather
            // than on the one it shared.
            clone.mapFieldManager();
            return clone;
        }
        #endregion
    }
}
