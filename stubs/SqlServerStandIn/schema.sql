-- SQL Server stand-in: the schema every database it creates starts from (company and common alike).
-- It holds just the tables and columns the project's code reads and writes; no rows (load those with --load).
-- Written in T-SQL; the stand-in turns it into SQLite tables and keeps each column's declared type,
-- which is the type it reports over TDS (int, bigint, smallint, tinyint, bit, float, money, decimal(p,s),
-- varchar(n), nvarchar(n), datetime, date, uniqueidentifier, varbinary(n)).
-- IDENTITY columns number rows from 1; SCOPE_IDENTITY() returns the last one inserted.
-- A table named twice (e.g. once per section) is one table: the later CREATE TABLE adds the columns it
-- lacks. Statements end with ';'.

-- == bridge and wizard tables ==
-- Read by 004 SageDiscovery.cs and 005 Sql/EvolutionSqlReader.cs, Currency/SqlCurrencyProbe.cs,
-- Hosting/StartupPreflight.cs.

CREATE TABLE Client (
    DCLink        int IDENTITY(1,1) PRIMARY KEY,
    Account       varchar(20) NOT NULL,
    Name          varchar(80),
    Tax_Number    varchar(30),
    Registration  varchar(30),
    Telephone     varchar(30),
    Telephone2    varchar(30),
    EMail         varchar(100),
    BFOpenType    int DEFAULT 0,
    iCurrencyID   int DEFAULT 0
);

CREATE TABLE PostAR (
    AutoIdx        bigint IDENTITY(1,1) PRIMARY KEY,
    AccountLink    int,
    TxDate         datetime,
    Description    varchar(100),
    Reference      varchar(50),
    Debit          float DEFAULT 0,
    Credit         float DEFAULT 0,
    fForeignDebit  float DEFAULT 0,
    fForeignCredit float DEFAULT 0,
    Tax_Amount     float DEFAULT 0,
    TrCodeID       int,
    iCurrencyID    int DEFAULT 0,
    Outstanding    float DEFAULT 0,
    fExchangeRate  float DEFAULT 0
);

CREATE TABLE Currency (
    CurrencyLink    int IDENTITY(1,1) PRIMARY KEY,
    CurrencyCode    varchar(5),
    cCurrencySymbol varchar(5)
);

CREATE TABLE TrCodes (
    idTrCodes    int IDENTITY(1,1) PRIMARY KEY,
    Code         varchar(5),
    Description  varchar(50),
    iModule      int,
    DebitTrans   bit DEFAULT 0,
    GLPrompt     bit DEFAULT 0,
    Account1Link int,
    Account2Link int
);

CREATE TABLE Accounts (
    AccountLink        int IDENTITY(1,1) PRIMARY KEY,
    Master_Sub_Account varchar(50),
    Description        varchar(50),
    iAccountType       int,
    bForeignBankAcc    bit DEFAULT 0
);

CREATE TABLE InvNum (
    AutoIndex  int IDENTITY(1,1) PRIMARY KEY,
    InvNumber  varchar(50),
    AccountID  int
);

CREATE TABLE _btblInvoiceLines (
    idInvoiceLines         int IDENTITY(1,1) PRIMARY KEY,
    iInvoiceID             int,
    cDescription           varchar(100),
    fQuantity              float DEFAULT 0,
    fUnitPriceIncl         float DEFAULT 0,
    fQuantityLineTotIncl   float DEFAULT 0,
    fQuantityLineTaxAmount float DEFAULT 0,
    fTaxRate               float DEFAULT 0,
    iLedgerAccountID       int,
    iStockCodeID           int
);

CREATE TABLE StkItem (
    StockLink int IDENTITY(1,1) PRIMARY KEY,
    Code      varchar(20)
);

CREATE TABLE _etblSystem (
    idSystem  int IDENTITY(1,1) PRIMARY KEY,
    cIdentity varchar(50),
    cValue    varchar(255)
);

CREATE TABLE _etblPeriod (
    idPeriod    int IDENTITY(1,1) PRIMARY KEY,
    dPeriodDate datetime
);

CREATE TABLE Entities (
    Name          varchar(50),
    cHomeCurrency varchar(5)
);

-- == SDK posting path tables ==
-- What the SDK (007) reads and writes on the bridge's posting paths: the session open,
-- Customer/TransactionCode/GLAccount/Currency lookups, CustomerTransaction and GLTransaction posts,
-- allocations. Columns and types follow the SDK's record classes (Internal/Database/DB*.cs: each
-- column's getter cast, e.g. (int)fields["iModule"] -> int, (double) -> float, (bool) -> bit,
-- (short) -> smallint, SqlXml -> xml) and the SQL it runs. Tables also in the section above are
-- merged with it; their types agree.

-- The session open (DatabaseContext.CreateConnection and its StateChange handler, Defaults):
-- _etblSystem rows Ver_App (major version 12), CompanyID, CompanyBranchID, SyncOffLineProcessing;
-- "select top 1 Name from entities"; Entities.iExchangeRateDecimal is read as a smallint.
CREATE TABLE _etblSystem (
    idSystem  int IDENTITY(1,1) PRIMARY KEY,
    cIdentity varchar(50),
    cValue    varchar(255)
);

CREATE TABLE Entities (
    idEntities           int,
    Name                 varchar(50),
    dCommencementDate    datetime,
    iExchangeRateDecimal smallint DEFAULT 4,
    Entities_iBranchID   int DEFAULT 0
);

-- Defaults.IsStatsDisabled: "Select top 1 bAppStatsDisabled ... where _etblSystemDefaults_iBranchID = @branchID"
CREATE TABLE _etblSystemDefaults (
    idSystemDefaults              int IDENTITY(1,1) PRIMARY KEY,
    bAppStatsDisabled             bit DEFAULT 0,
    _etblSystemDefaults_iBranchID int DEFAULT 0
);

-- Defaults.GetGLPeriod: the period on or after the date (idPeriod as PerID, bBlocked as Blocked),
-- its year not purged or archived, the agent's and agent group's PeriodPermissions.
CREATE TABLE _etblPeriod (
    idPeriod    int IDENTITY(1,1) PRIMARY KEY,
    dPeriodDate datetime,
    bBlocked    bit DEFAULT 0,
    iYearID     int
);

CREATE TABLE _etblPeriodYear (
    idYear    int IDENTITY(1,1) PRIMARY KEY,
    bPurged   bit DEFAULT 0,
    bArchived bit DEFAULT 0
);

CREATE TABLE PeriodPermissions (
    Period    int,
    AgentType int,
    AgentID   int,
    Allow     bit DEFAULT 1
);

-- Common database. CreateCommonDBConnection: "select isnull(max(iVersion), 0) from _etblCommonVer".
CREATE TABLE _etblCommonVer (
    iVersion int
);

-- Common database: the registration the licence check reads (RegistrationUtil.LoadRegistration:
-- idRegCode17 int, cCompanyName, cRegCode, dLastLogin int, cValidate). The stand-in creates it
-- empty and no load script here fills it: with no row, SetLicense refuses.
CREATE TABLE _btblRegCode17 (
    idRegCode17  int IDENTITY(1,1) PRIMARY KEY,
    cCompanyName varchar(100),
    cRegCode     varchar(100),
    dLastLogin   int,
    cValidate    varchar(100)
);

-- Common database: _pStatistics (PostStatistics) keeps one row per idStats.
CREATE TABLE _etblStatistics (
    idStats        bigint PRIMARY KEY,
    dDateTimeStamp datetime,
    xContainer     xml
);

-- The stand-in's own counters behind _bspNextAuditNo (cName 'AuditNo') and _rspRefGetNext /
-- _rspRefCommit / _rspRefRollBack (cName = @RefType, per branch). Not read by the project's code.
CREATE TABLE StandInCounters (
    cName     varchar(50),
    iBranchID int DEFAULT 0,
    iLast     int DEFAULT 0,
    iCommitted int DEFAULT 0
);

-- Customer.GetByCode / new Customer(id) (record class DBClient.cs)
CREATE TABLE Client (
    DCLink                             int IDENTITY(1,1) PRIMARY KEY,
    Account                            varchar(255),
    Name                               varchar(255),
    Title                              varchar(255),
    Init                               varchar(255),
    Contact_Person                     varchar(255),
    Physical1                          varchar(255),
    Physical2                          varchar(255),
    Physical3                          varchar(255),
    Physical4                          varchar(255),
    Physical5                          varchar(255),
    PhysicalPC                         varchar(255),
    Addressee                          varchar(255),
    Post1                              varchar(255),
    Post2                              varchar(255),
    Post3                              varchar(255),
    Post4                              varchar(255),
    Post5                              varchar(255),
    PostPC                             varchar(255),
    Delivered_To                       varchar(255),
    Telephone                          varchar(255),
    Telephone2                         varchar(255),
    Fax1                               varchar(255),
    Fax2                               varchar(255),
    AccountTerms                       int,
    CT                                 bit,
    Tax_Number                         varchar(255),
    Registration                       varchar(255),
    Credit_Limit                       float,
    RepID                              int,
    Interest_Rate                      float,
    Discount                           float,
    On_Hold                            bit,
    BFOpenType                         int,
    EMail                              varchar(255),
    BankLink                           int,
    BranchCode                         varchar(255),
    BankAccNum                         varchar(255),
    BankAccType                        varchar(255),
    AutoDisc                           float,
    DiscMtrxRow                        int,
    MainAccLink                        int,
    CashDebtor                         bit,
    DCBalance                          float,
    CheckTerms                         bit,
    UseEmail                           bit,
    iIncidentTypeID                    int,
    iBusTypeID                         int,
    iBusClassID                        int,
    iCountryID                         int,
    iAgentID                           int,
    dTimeStamp                         datetime,
    cAccDescription                    varchar(255),
    cWebPage                           varchar(255),
    iClassID                           int,
    iAreasID                           int,
    cBankRefNr                         varchar(255),
    iCurrencyID                        int,
    bStatPrint                         bit,
    bStatEmail                         bit,
    cStatEmailPass                     varchar(255),
    bForCurAcc                         bit,
    fForeignBalance                    float,
    bTaxPrompt                         bit,
    iARPriceListNameID                 int,
    iSettlementTermsID                 int,
    bSourceDocPrint                    bit,
    bSourceDocEmail                    bit,
    iEUCountryID                       int,
    iDefTaxTypeID                      int,
    bCODAccount                        bit,
    iAgeingTermID                      int,
    bElecDocAcceptance                 bit,
    iBankDetailType                    int,
    cBankAccHolder                     varchar(255),
    cIDNumber                          varchar(255),
    cPassportNumber                    varchar(255),
    bInsuranceCustomer                 bit,
    cBankCode                          varchar(255),
    cSwiftCode                         varchar(255),
    iSPQueueID                         int,
    Client_iBranchID                   int,
    Client_dCreatedDate                datetime,
    Client_dModifiedDate               datetime,
    Client_iCreatedBranchID            int,
    Client_iModifiedBranchID           int,
    Client_iCreatedAgentID             int,
    Client_iModifiedAgentID            int,
    bCustomerZoneEnabled               bit,
    bOnlineToolsEnabled                bit,
    bTaxVerified                       bit,
    dDateTaxVerified                   datetime,
    bBadDebtRelief                     bit,
    iTaxState                          int,
    bObjectToProcess                   bit,
    bStatEmailPeople                   bit,
    bSourceDocEmailPeople              bit,
    iTaxCountryID                      int
);

-- Customer.Group (its control account takes the AR side of a receipt's GL posting) (record class dbCliClass.2.cs)
CREATE TABLE CliClass (
    IdCliClass                         int IDENTITY(1,1) PRIMARY KEY,
    Code                               varchar(255),
    Description                        varchar(255),
    DiscMtrxRow                        int,
    dGroupTimeStamp                    datetime,
    iAccountsIDControlAcc              int,
    iAccountsIDProfitAcc               int,
    iAccountsIDLossAcc                 int,
    iTaxControlAccID                   int,
    iRevProfitAcc                      int,
    iRevLossAcc                        int,
    iProvForRevAcc                     int,
    iInvoiceDocProfileID               int,
    iSOInvoiceDocProfileID             int,
    iCreditNoteDocProfileID            int,
    iJCInvoiceDocProfileID             int,
    CliClass_iBranchID                 int,
    CliClass_dCreatedDate              datetime,
    CliClass_dModifiedDate             datetime,
    CliClass_iCreatedBranchID          int,
    CliClass_iModifiedBranchID         int,
    CliClass_iCreatedAgentID           int,
    CliClass_iModifiedAgentID          int
);

-- TransactionCode.GetByCode / new TransactionCode(id) (record class DBTrCodes.2.cs)
CREATE TABLE TrCodes (
    idTrCodes                          int IDENTITY(1,1) PRIMARY KEY,
    iModule                            int,
    Code                               varchar(255),
    LinkID                             int,
    Description                        varchar(255),
    DebitTrans                         bit,
    Tax                                bit,
    Rep                                bit,
    Account1Link                       int,
    Account2Link                       int,
    TaxAccountLink                     int,
    GLPrompt                           bit,
    TaxTypeID                          int,
    SplitTr                            bit,
    bSalesFilter                       bit,
    bAllowSubAccTrans                  bit,
    bSettlementDisc                    bit,
    iDtTaxGroupID                      int,
    iCtTaxGroupID                      int,
    iTaxGroupID                        int,
    iMBServiceID                       int,
    TrCodes_iBranchID                  int,
    TrCodes_dCreatedDate               datetime,
    TrCodes_dModifiedDate              datetime,
    TrCodes_iCreatedBranchID           int,
    TrCodes_iModifiedBranchID          int,
    TrCodes_iCreatedAgentID            int,
    TrCodes_iModifiedAgentID           int,
    bPrepayment                        bit,
    bPurchasesFilter                   bit
);

-- GLAccount.FindByCode / new GLAccount(id|code) (record class DBAccounts.cs)
CREATE TABLE Accounts (
    AccountLink                        int IDENTITY(1,1) PRIMARY KEY,
    Master_Sub_Account                 varchar(255),
    AccountLevel                       int,
    Account                            varchar(255),
    iAccountType                       int,
    SubAccOfLink                       int,
    Dept                               varchar(255),
    Brch                               varchar(255),
    Jr                                 bit,
    Description                        varchar(255),
    CaseAcc                            varchar(255),
    ActiveAccount                      bit,
    dAccountsTimeStamp                 datetime,
    cNextChequeNum                     varchar(255),
    iGLSegment0ID                      int,
    iGLSegment1ID                      int,
    iGLSegment2ID                      int,
    iGLSegment3ID                      int,
    iGLSegment4ID                      int,
    iGLSegment5ID                      int,
    iGLSegment6ID                      int,
    iGLSegment7ID                      int,
    iGLSegment8ID                      int,
    iGLSegment9ID                      int,
    iReportCategoryID                  int,
    fBankStatementBalance              float,
    cExtDescription                    varchar(255),
    iTaxTypeINVID                      int,
    iTaxTypeCRNID                      int,
    iTaxTypeGRVID                      int,
    iTaxTypeRTSID                      int,
    iAllowICSales                      bit,
    iAllowICPurchases                  bit,
    iMBReportingCategoryID             int,
    iMBCashFlowCategoryID              int,
    bMBIsAsset                         bit,
    bMBIsGrant                         bit,
    iMBAssetClassificationID           int,
    iMBAssetCategoryID                 int,
    iMBAssetTypeID                     int,
    iMBGrantLevel1TypeID               int,
    iMBGrantLevel2TypeID               int,
    iMBGrantLevel3TypeID               int,
    bIsBranchLoanAccount               bit,
    iForeignBankCurrencyID             int,
    iForeignBankPEXAccID               int,
    iForeignBankLEXAccID               int,
    bRevalueWithSellingRate            bit,
    bPaymentsBasedTax                  bit,
    cBankName                          varchar(255),
    cBankAccountName                   varchar(255),
    cBankCode                          varchar(255),
    cBankAccountNumber                 varchar(255),
    cBranchName                        varchar(255),
    cSEPABranchCode                    varchar(255),
    cBankRefNr                         varchar(255),
    iAttributeGroupID                  int,
    xAttribute                         xml,
    bForeignBankAcc                    bit,
    Accounts_iBranchID                 int,
    Accounts_dCreatedDate              datetime,
    Accounts_dModifiedDate             datetime,
    Accounts_iCreatedBranchID          int,
    Accounts_iModifiedBranchID         int,
    Accounts_iCreatedAgentID           int,
    Accounts_iModifiedAgentID          int,
    cSBFBankAccountID                  varchar(255)
);

-- new Currency(code|id) (record class DBCurrency.cs)
CREATE TABLE Currency (
    CurrencyLink                       int IDENTITY(1,1) PRIMARY KEY,
    CurrencyCode                       varchar(255),
    Description                        varchar(255),
    cCurrencySymbol                    varchar(255),
    iOptions                           int,
    iPromptAgentID                     int,
    Currency_iBranchID                 int,
    Currency_dCreatedDate              datetime,
    Currency_dModifiedDate             datetime,
    Currency_iCreatedBranchID          int,
    Currency_iModifiedBranchID         int,
    Currency_iCreatedAgentID           int,
    Currency_iModifiedAgentID          int,
    bAllowedOnRPOS                     bit,
    fDefaultFloatAmount                float,
    fDefaultCashPickupAmount           float
);

-- Currency.Rates (ExchangeRate) (record class DBCurrencyHist.cs)
CREATE TABLE CurrencyHist (
    idCurrencyHist                     int IDENTITY(1,1) PRIMARY KEY,
    iCurrencyID                        int,
    dRateDate                          datetime,
    fBuyRate                           float,
    fSellRate                          float,
    CurrencyHist_iBranchID             int,
    CurrencyHist_dCreatedDate          datetime,
    CurrencyHist_dModifiedDate         datetime,
    CurrencyHist_iCreatedBranchID      int,
    CurrencyHist_iModifiedBranchID     int,
    CurrencyHist_iCreatedAgentID       int,
    CurrencyHist_iModifiedAgentID      int
);

-- _bspPostGLTrans rows; GLTransaction.List / new GLTransaction(id) (record class InternalDatabase.PostGL.cs)
CREATE TABLE PostGL (
    AutoIdx                            bigint IDENTITY(1,1) PRIMARY KEY,
    TxDate                             datetime,
    Id                                 varchar(255),
    AccountLink                        int,
    TrCodeID                           int,
    Debit                              float,
    Credit                             float,
    iCurrencyID                        int,
    fExchangeRate                      float,
    fForeignDebit                      float,
    fForeignCredit                     float,
    Description                        varchar(255),
    TaxTypeID                          int,
    Reference                          varchar(255),
    Order_No                           varchar(255),
    ExtOrderNum                        varchar(255),
    cAuditNumber                       varchar(255),
    Tax_Amount                         float,
    fForeignTax                        float,
    Project                            int,
    Period                             int,
    DrCrAccount                        int,
    JobCodeLink                        int,
    CRCCheck                           float,
    DTStamp                            datetime,
    UserName                           varchar(255),
    iTaxPeriodID                       int,
    cPayeeName                         varchar(255),
    bPrintCheque                       bit,
    cReference2                        varchar(255),
    RepID                              int,
    fJCRepCost                         float,
    iMFPID                             int,
    bIsJCDocLine                       bit,
    bIsSTGLDocLine                     bit,
    iInvLineID                         bigint,
    iTxBranchID                        int,
    cBankRef                           varchar(255),
    bPBTPaid                           bit,
    iGLTaxAccountID                    int,
    bReconciled                        bit,
    xAttribute                         xml,
    PostGL_iBranchID                   int,
    PostGL_dCreatedDate                datetime,
    PostGL_dModifiedDate               datetime,
    PostGL_iCreatedBranchID            int,
    PostGL_iModifiedBranchID           int,
    PostGL_iCreatedAgentID             int,
    PostGL_iModifiedAgentID            int,
    iMajorIndustryCodeID               int,
    iImportDeclarationID               int,
    cHash                              varchar(255),
    iKeyVersion                        int
);

-- _bspPostARTrans rows; new CustomerTransaction(id), allocations (cAllocs, Outstanding). Columns from the proc's parameters and CustomerTransaction(long), named as in PostAP
CREATE TABLE PostAR (
    AutoIdx                            bigint IDENTITY(1,1) PRIMARY KEY,
    TxDate                             datetime,
    Id                                 varchar(255),
    AccountLink                        int,
    TrCodeID                           int,
    Debit                              float,
    Credit                             float,
    iCurrencyID                        int,
    fExchangeRate                      float,
    fForeignDebit                      float,
    fForeignCredit                     float,
    Description                        varchar(255),
    TaxTypeID                          int,
    Reference                          varchar(255),
    Order_No                           varchar(255),
    ExtOrderNum                        varchar(255),
    cAuditNumber                       varchar(255),
    Tax_Amount                         float,
    fForeignTax                        float,
    Project                            int,
    RepID                              int,
    LinkAccCode                        int,
    TillID                             int,
    Outstanding                        float,
    fForeignOutstanding                float,
    cAllocs                            varchar(8000),
    InvNumKey                          bigint,
    CRCCheck                           float,
    DTStamp                            datetime,
    UserName                           varchar(255),
    iTaxPeriodID                       int,
    cReference2                        varchar(255),
    iAge                               int,
    dDateAged                          datetime,
    iPostSettlementTermsID             int,
    iTxBranchID                        int,
    bPBTPaid                           bit,
    iGLTaxAccountID                    int,
    PostAR_iBranchID                   int,
    PostAR_dCreatedDate                datetime,
    PostAR_dModifiedDate               datetime,
    PostAR_iCreatedBranchID            int,
    PostAR_iModifiedBranchID           int,
    PostAR_iCreatedAgentID             int,
    PostAR_iModifiedAgentID            int,
    SagePayExtra1                      varchar(255),
    SagePayExtra2                      varchar(255),
    SagePayExtra3                      varchar(255),
    cHash                              varchar(255),
    iKeyVersion                        int,
    iTransactionType                   int,
    iMBPropertyID                      int,
    iMBPortionID                       int,
    iMBServiceID                       int,
    iMBMeterID                         int,
    iMBPropertyPortionServiceID        int,
    fJCRepCost                         float,
    iMajorIndustryCodeID               int,
    cLineUserFields                    varchar(8000)
);

-- DatabaseContext company branch (CompanyBranchID > 0) (record class DBBranch.2.cs)
CREATE TABLE _etblBranch (
    idBranch                           int IDENTITY(1,1) PRIMARY KEY,
    cBranchCode                        varchar(255),
    cBranchDescription                 varchar(255),
    bBranchActive                      bit,
    bSyncEnabled                       bit,
    dLastExport                        datetime,
    dLastImport                        datetime,
    iLastImportSeq                     int,
    iLastExportSeq                     int,
    iLastExportChangeSetID             int,
    bIsDCBranch                        bit,
    iDCWarehouseID                     int,
    _etblBranch_iBranchID              int,
    _etblBranch_dCreatedDate           datetime,
    _etblBranch_dModifiedDate          datetime,
    _etblBranch_iCreatedBranchID       int,
    _etblBranch_iModifiedBranchID      int,
    _etblBranch_iCreatedAgentID        int,
    _etblBranch_iModifiedAgentID       int
);

-- DatabaseContext.CurrentAgent (record class DBAgents.2.cs)
CREATE TABLE _rtblAgents (
    idAgents                           int IDENTITY(1,1) PRIMARY KEY,
    bSysAccount                        bit,
    cAgentName                         varchar(255),
    cPassword                          varchar(255),
    cFirstName                         varchar(255),
    cInitials                          varchar(255),
    cLastName                          varchar(255),
    cTitle                             varchar(255),
    cDisplayName                       varchar(255),
    cDescription                       varchar(255),
    cTelWork                           varchar(255),
    cTelFax                            varchar(255),
    cTelMobile                         varchar(255),
    cTelHome                           varchar(255),
    cEmail                             varchar(255),
    cWebPage                           varchar(255),
    cComments                          varchar(255),
    cAddressStreet                     varchar(255),
    cAddressPOBox                      varchar(255),
    cAddressCity                       varchar(255),
    cAddressState                      varchar(255),
    cAddressZip                        varchar(255),
    cAddressCountry                    varchar(255),
    bCanAssign                         bit,
    bPwdCanChange                      bit,
    bPwdMustChange                     bit,
    bPwdChangeEvery                    bit,
    iPwdChangeDays                     int,
    dPwdLastChange                     datetime,
    cPwdRemind                         varchar(255),
    bAgentOutOffice                    bit,
    bExitWarning                       bit,
    bCanSetOutOfOffice                 bit,
    bKnowledgeBaseWarning              bit,
    bNewIncidentNotification           bit,
    bUseDefaultTree                    bit,
    bAutoSpellCheck                    bit,
    iDefIncidentTypeGroupID            int,
    iDefTillId                         int,
    iDefCashAccount                    int,
    iDefWhseId                         int,
    iNotifyEscalateMinutes             int,
    iNotifyDueMinutes                  int,
    bForceThisWarehouse                bit,
    bAgentActive                       bit,
    bCBAgNoneVisible                   bit,
    bCBAgAllVisible                    bit,
    bJRAgNoneVisible                   bit,
    bJRAgAllVisible                    bit,
    bCBUseGrpDefaults                  bit,
    bJRUseGrpDefaults                  bit,
    bCBAgOwnVisible                    bit,
    bJRAgOwnVisible                    bit,
    iPOAuthType                        int,
    iPOIncidentTypeID                  int,
    bPOExclusive                       bit,
    fPOLimit                           float,
    bPOUseGrpDefaults                  bit,
    cAccessPurchaseWhIDLst             varchar(255),
    cAccessSalesWhIDLst                varchar(255),
    cAccessOtherTxWhIDList             varchar(255),
    cAccessPurchaseWhChkLstInd         varchar(255),
    cAccessSalesWhChkLstInd            varchar(255),
    cAccessOtherTxWhChkLstInd          varchar(255),
    iDefProjectID                      int,
    cAccessProjectIDLst                varchar(255),
    cAccessProjectChkLstInd            varchar(255),
    iDefRepID                          int,
    cAccessRepIDLst                    varchar(255),
    cAccessRepChkLstInd                varchar(255),
    Max_LDisc                          float,
    Max_Disc                           float,
    cOperatorCode                      varchar(255),
    cOperatorPassword                  varchar(255),
    cOperatorNewPassword               varchar(255),
    cAccessBranchIDLst                 varchar(255),
    cAccessBranchChkLstInd             varchar(255),
    iDocketInputMode                   int,
    cOperatorCodePOS                   varchar(255),
    cOperatorPasswordPOS               varchar(255),
    cOperatorNewPasswordPOS            varchar(255),
    bCanChangeSessionDate              bit,
    cEFTOperatorCode                   varchar(255),
    bSupervisorAgent                   bit,
    bLockedOut                         bit,
    cAccessARGroupIDLst                varchar(255),
    cAccessARGroupChkLstInd            varchar(255),
    bIncludeARNoGroups                 bit,
    bApplyARGroupsToEnqRep             bit,
    cAccessAPGroupIDLst                varchar(255),
    cAccessAPGroupChkLstInd            varchar(255),
    bIncludeAPNoGroups                 bit,
    bApplyAPGroupsToEnqRep             bit,
    vbBiometric                        varchar(255),
    fDefMax_LDisc                      float,
    fDefMax_Disc                       float,
    bApplyAccessRepsToReports          bit,
    bApplyAccessProjectsToReports      bit,
    idPOSMenuSetup                     int,
    bAgentIsBuyer                      bit,
    bUseBiometric                      bit,
    FiscalPrinterId                    int,
    FiscalDeviceId                     int,
    cSagePayUserName                   varchar(255),
    cSagePayPassword                   varchar(255),
    cSagePayPIN                        varchar(255),
    cVisibleBranchesLst                varchar(255),
    cVisibleBranchesLstInd             varchar(255),
    cVisibleWarehousesLst              varchar(255),
    cVisibleWarehousesLstInd           varchar(255),
    _rtblAgents_iBranchID              int,
    _rtblAgents_dCreatedDate           datetime,
    _rtblAgents_dModifiedDate          datetime,
    _rtblAgents_iCreatedBranchID       int,
    _rtblAgents_iModifiedBranchID      int,
    _rtblAgents_iCreatedAgentID        int,
    _rtblAgents_iModifiedAgentID       int,
    cAccessDocCatGroupIDLst            varchar(255),
    cAccessDocCatGroupChkLstInd        varchar(255),
    iDefDocCatID                       int,
    cAccessDocCatIDLst                 varchar(255),
    cAccessDocCatChkLstInd             varchar(255),
    cAccessIncidentTypeGroupIDLst      varchar(255),
    cAccessIncidentTypeGroupChkLstInd  varchar(255),
    cAccessIncidentTypeIDLst           varchar(255),
    cAccessIncidentTypeChkLstInd       varchar(255),
    iAgentLoginScreen                  int,
    cAccessProcessFlowIDLst            varchar(255),
    cAccessProcessFlowChkLstInd        varchar(255),
    cEmailSignature                    varchar(255)
);

-- GetGLPeriod group permissions (record class DBAgentGroupMembers.2.cs)
CREATE TABLE _rtblAgentGroupMembers (
    iGroupID                           int,
    iAgentID                           int,
    bSysGroupMember                    bit,
    _rtblAgentGroupMembers_iBranchID   int,
    _rtblAgentGroupMembers_dCreatedDate datetime,
    _rtblAgentGroupMembers_dModifiedDate datetime,
    _rtblAgentGroupMembers_iCreatedBranchID int,
    _rtblAgentGroupMembers_iModifiedBranchID int,
    _rtblAgentGroupMembers_iCreatedAgentID int,
    _rtblAgentGroupMembers_iModifiedAgentID int
);

-- tax on AR transactions (TaxRate / TaxType) (record class DBTaxType.2.cs)
CREATE TABLE TaxRate (
    idTaxRate                          int IDENTITY(1,1) PRIMARY KEY,
    Code                               varchar(255),
    Description                        varchar(255),
    TaxRate                            float,
    bActiveTaxType                     bit,
    iTransSource                       int,
    TaxRate_iBranchID                  int,
    TaxRate_dCreatedDate               datetime,
    TaxRate_dModifiedDate              datetime,
    TaxRate_iCreatedBranchID           int,
    TaxRate_iModifiedBranchID          int,
    TaxRate_iCreatedAgentID            int,
    TaxRate_iModifiedAgentID           int,
    bAllowImportDeclaration            bit,
    cFiscalTaxLabel                    varchar(255),
    bRequireRRP                        bit,
    cTaxCat                            varchar(255)
);

-- Defaults.Tax (record class DBTaxDefaults.cs)
CREATE TABLE _etblTaxDefaults (
    idTaxDefaults                      int IDENTITY(1,1) PRIMARY KEY,
    cTaxNumber                         varchar(255),
    cRegistration                      varchar(255),
    cCustomsCode                       varchar(255),
    iTaxDueLedgerAccount               int,
    iPBTStartPeriodID                  int,
    bPrincipalVendor                   bit,
    bValidateTaxGroups                 bit,
    cTaxContactName                    varchar(255),
    cTaxContactSurname                 varchar(255),
    cTaxContactTelephone1              varchar(255),
    cTaxContactTelephone2              varchar(255),
    cTaxContactCellular                varchar(255),
    cTaxContactFax                     varchar(255),
    cTaxContactEmail                   varchar(255),
    bForceClientTaxIdentification      bit,
    bForceSupplierTaxIdentification    bit,
    bValidateClientTaxIdentification   bit,
    bValidateSupplierTaxIdentification bit,
    bShowInactiveTaxTypes              bit,
    bForceTaxDetails                   bit,
    _etblTaxDefaults_iBranchID         int,
    _etblTaxDefaults_dCreatedDate      datetime,
    _etblTaxDefaults_dModifiedDate     datetime,
    _etblTaxDefaults_iCreatedBranchID  int,
    _etblTaxDefaults_iModifiedBranchID int,
    _etblTaxDefaults_iCreatedAgentID   int,
    _etblTaxDefaults_iModifiedAgentID  int,
    iMajorIndustryCodeID               int,
    iBadDebtRecovered                  int,
    iBadDebtRelief                     int,
    iBadDebtRefund                     int,
    iBadDebtReclaim                    int,
    iIDFTaxCodeID                      int,
    iIDFTransTypeID                    int,
    iIDFForAgentTaxCodeID              int,
    bIDFUseAgent                       bit,
    iImportServiceSRPTaxCodeID         int,
    iImportServiceSRSTaxCodeID         int,
    iPrepaymentTaxLedgerID             int,
    iInputTaxCode                      int,
    iOutputTaxCode                     int,
    iTaxCountry                        int,
    iTaxClosePeriodFrequency           int,
    iTaxClosePeriodStartID             int
);

-- Defaults.AccountsReceivable (exchange profit/loss codes for allocations) (record class DBCliDef.cs)
CREATE TABLE CliDef (
    idCliDef                           int IDENTITY(1,1) PRIMARY KEY,
    AutoYN                             varchar(255),
    AutoLength                         int,
    AutoAlphaLength                    int,
    UpperAccNo                         varchar(255),
    ForceProject                       bit,
    DefaultTxDesc                      bit,
    LatestVDPrice                      bit,
    FilterStartLength                  int,
    iPDAgentID                         int,
    iPDPromptOpt                       int,
    dPDLastPrompt                      datetime,
    iTaxRateIdNoCharge                 int,
    iPEXTrCodeID                       int,
    iLEXTrCodeID                       int,
    fTaxPromptAmount                   float,
    iDelAddressCodeID1                 int,
    iDelAddressCodeID2                 int,
    bUseAllocStoredProc                bit,
    bInvTxCheckAccAfterChange          bit,
    bUseRounding                       bit,
    bRoundPOSOnly                      bit,
    fMinRoundDenom                     float,
    iRoundToOpt                        int,
    iRoundingGLAccountID               int,
    bForceRep                          bit,
    iEFTSLayoutID                      int,
    cEFTSPathOutFile                   varchar(255),
    iDefaultTermID                     int,
    bUseInsurance                      bit,
    bForceAuthorisedBy                 bit,
    bForceClaimNumber                  bit,
    bForcePolicyNumber                 bit,
    bForceIncidentDate                 bit,
    bForceExcessAccName                bit,
    bForceExcessAccCont1               bit,
    bForceExcessAccCont2               bit,
    iExcessCustomerId                  int,
    iExcessInvoiceTaxTypeId            int,
    iRevProfitAcc                      int,
    iRevLossAcc                        int,
    iProvForRevAcc                     int,
    bApplyDiscountToACs                bit,
    bStatementRun                      bit,
    bStatementsAutoNumbers             bit,
    iStatementPadLength                int,
    bStatementUniqueNumber             bit,
    bForceStatementReference           bit,
    cStatementPrefix                   varchar(255),
    bMBIgnoreServiceonAllocs           bit,
    CliDef_iBranchID                   int,
    CliDef_dCreatedDate                datetime,
    CliDef_dModifiedDate               datetime,
    CliDef_iCreatedBranchID            int,
    CliDef_iModifiedBranchID           int,
    CliDef_iCreatedAgentID             int,
    CliDef_iModifiedAgentID            int,
    bUseQuickEntry                     bit
);

-- CustomerTransaction.PostDated (record class PostDatedCheques.generated.cs)
CREATE TABLE _etblPostDatedCheques (
    idPostDatedCheques                 int IDENTITY(1,1) PRIMARY KEY,
    dpdcDate                           datetime,
    ipdcAccountID                      int,
    ipdcTrCodeID                       int,
    ipdcTaxTypeID                      int,
    ipdcProjectID                      int,
    ipdcRepID                          int,
    ipdcContraLedgerID                 int,
    cpdcReference                      varchar(255),
    cpdcReference2                     varchar(255),
    cpdcDescription                    varchar(255),
    cpdcOrderNo                        varchar(255),
    fpdcInclusive                      float,
    fpdcExclusive                      float,
    fpdcTax                            float,
    fpdcFCInclusive                    float,
    fpdcFCExclusive                    float,
    fpdcFCTax                          float,
    ipdcDiscTrCodeID                   int,
    ipdcDiscTaxTypeID                  int,
    ipdcDiscTaxLedgerID                int,
    ipdcDiscContraLedgerID             int,
    cpdcDiscDescription                varchar(255),
    fpdcDiscInclusive                  float,
    fpdcDiscExclusive                  float,
    fpdcDiscTax                        float,
    fpdcDiscFCInclusive                float,
    fpdcDiscFCExclusive                float,
    fpdcDiscFCTax                      float,
    fpdcExchangeRate                   float,
    ipdcGLControlID                    int,
    bpdcCancelled                      bit,
    cpdcCancellationReason             varchar(255),
    iVMVoucherID                       int,
    ipdcDCModule                       int,
    _etblPostDatedCheques_iBranchID    int,
    _etblPostDatedCheques_dCreatedDate datetime,
    _etblPostDatedCheques_dModifiedDate datetime,
    _etblPostDatedCheques_iCreatedBranchID int,
    _etblPostDatedCheques_iModifiedBranchID int,
    _etblPostDatedCheques_iCreatedAgentID int,
    _etblPostDatedCheques_iModifiedAgentID int
);

-- GL balances per account/period/project/branch/currency, kept by _bspPostGLTrans; read by GLAccount (record class DBAccBlnc.cs)
CREATE TABLE _etblAccBlnc (
    idAccBlnc                          int IDENTITY(1,1) PRIMARY KEY,
    iAccBlncAccountID                  int,
    iAccBlncProjectID                  int,
    iAccBlncPeriodID                   int,
    iAccBlncTxBranchID                 int,
    iAccBlncAccountType                int,
    fActualDebit                       float,
    fActualCredit                      float,
    fActualForeignDebit                float,
    fActualForeignCredit               float,
    iAccBlncCurrencyID                 int,
    xAttribute                         xml,
    _etblAccBlnc_iBranchID             int,
    _etblAccBlnc_dCreatedDate          datetime,
    _etblAccBlnc_dModifiedDate         datetime,
    _etblAccBlnc_iCreatedBranchID      int,
    _etblAccBlnc_iModifiedBranchID     int,
    _etblAccBlnc_iCreatedAgentID       int,
    _etblAccBlnc_iModifiedAgentID      int
);


