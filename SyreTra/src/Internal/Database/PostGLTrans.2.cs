/*
 * Runs the [dbo].[_bspPostGLTrans] stored procedure on the connection and transaction held by
 * DatabaseContext, sending 47 named parameters built from one PostGLTrans instance plus a
 * return-value parameter. Callers assign only the properties they need. Each setter raises a
 * matching flag, and Execute uses that flag, or a non-null field, to choose between the property's
 * own value and a fixed default such as 0, false, an empty string or the current time. After the
 * call, Execute copies the procedure's return code into ReturnValue, the row count into
 * RecordsAffected and the @AutoIdx output into AutoIdx. Because AutoIdx is written back through
 * its setter, an instance that is reused sends that returned value in again on its next Execute.
 * Clone makes a shallow copy that carries both the values and the flags.
 */
namespace SyreTra.Internal.Database {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Data.SqlTypes;
    using System.Xml;
    
    
    /// <summary>
    /// Represents the SyreTra.PostGLTrans stored procedure
    /// </summary>
    internal class PostGLTrans : SprocWrapperBase, ICloneable {
        
        /// <summary>
        /// Return code of the last Execute. It is reset to 0 at the start of each call and replaced
        /// only when the return-value parameter comes back non-null, so it stays 0 when the command
        /// is streamed instead of run, and after a call that throws.
        /// </summary>
        protected int _returnValue;
        
        /// <summary>
        /// Each *Set flag pairs with one value field and becomes true when that property's setter
        /// runs, even if the value assigned is Null. Execute reads the flags to separate an
        /// explicit assignment, which is sent as given, from an untouched property, which gets a
        /// default. Nothing in this class clears a flag, so once raised it stays raised for the
        /// life of the instance and of any clone taken afterwards.
        /// </summary>
        protected bool _autoIdxSet;
        
        protected bool _txDateSet;
        
        protected bool _idSet;
        
        protected bool _accountLinkSet;
        
        protected bool _trCodeIDSet;
        
        protected bool _debitSet;
        
        protected bool _creditSet;
        
        protected bool _currencyIDSet;
        
        protected bool _exchangeRateSet;
        
        protected bool _foreignDebitSet;
        
        protected bool _foreignCreditSet;
        
        protected bool _descriptionSet;
        
        protected bool _taxTypeIDSet;
        
        protected bool _referenceSet;
        
        protected bool _order_NoSet;
        
        protected bool _extOrderNumSet;
        
        protected bool _auditNumberSet;
        
        protected bool _tax_AmountSet;
        
        protected bool _foreignTaxAmountSet;
        
        protected bool _projectSet;
        
        protected bool _periodSet;
        
        protected bool _reconciledSet;
        
        protected bool _drCrAccountSet;
        
        protected bool _jobCodeLinkSet;
        
        protected bool _mFPIDSet;
        
        protected bool _userNameSet;
        
        protected bool _cPayeeNameSet;
        
        protected bool _bPrintChequeSet;
        
        protected bool _reference2Set;
        
        protected bool _txBranchIDSet;
        
        protected bool _repIDSet;
        
        protected bool _jCRepCostSet;
        
        protected bool _isJCDocLineSet;
        
        protected bool _isSTGLDocLineSet;
        
        protected bool _iInvLineIDSet;
        
        protected bool _cBankRefSet;
        
        protected bool _bMaintainBranchIDSet;
        
        protected bool _gLTaxAccountIDSet;
        
        protected bool _cLineUserFieldsSet;
        
        protected bool _xAttributeSet;
        
        protected bool _majorIndustryCodeSet;
        
        protected bool _taxInfoCompanyNameSet;
        
        protected bool _taxInfoCompanyRegistrationSet;
        
        protected bool _taxInfoTaxRegistrationSet;
        
        protected bool _importDeclarationIDSet;
        
        protected bool _cHashSet;
        
        protected bool _iKeyVersionSet;
        
        /// <summary>
        /// Starts at -1 and is replaced only by the count that ExecuteNonQuery returns. When
        /// Defaults.OutputSqlToStream is on, no query runs and this keeps its earlier value, which
        /// is -1 on a fresh instance.
        /// </summary>
        protected int _recordsAffected = -1;
        
        /// <summary>
        /// All value fields start as their type's Null. An untouched property is therefore both
        /// unflagged and null, and that is the only case Execute replaces with a default. _autoIdx
        /// is also written back after each execution.
        /// </summary>
        protected SqlInt64 _autoIdx = SqlInt64.Null;
        
        protected SqlDateTime _txDate = SqlDateTime.Null;
        
        protected SqlString _id = SqlString.Null;
        
        protected SqlInt32 _accountLink = SqlInt32.Null;
        
        protected SqlInt32 _trCodeID = SqlInt32.Null;
        
        protected SqlDouble _debit = SqlDouble.Null;
        
        protected SqlDouble _credit = SqlDouble.Null;
        
        protected SqlInt32 _currencyID = SqlInt32.Null;
        
        protected SqlDouble _exchangeRate = SqlDouble.Null;
        
        protected SqlDouble _foreignDebit = SqlDouble.Null;
        
        protected SqlDouble _foreignCredit = SqlDouble.Null;
        
        protected SqlString _description = SqlString.Null;
        
        protected SqlInt32 _taxTypeID = SqlInt32.Null;
        
        protected SqlString _reference = SqlString.Null;
        
        protected SqlString _order_No = SqlString.Null;
        
        protected SqlString _extOrderNum = SqlString.Null;
        
        protected SqlString _auditNumber = SqlString.Null;
        
        protected SqlDouble _tax_Amount = SqlDouble.Null;
        
        protected SqlDouble _foreignTaxAmount = SqlDouble.Null;
        
        protected SqlInt32 _project = SqlInt32.Null;
        
        protected SqlInt32 _period = SqlInt32.Null;
        
        protected SqlBoolean _reconciled = SqlBoolean.Null;
        
        protected SqlInt32 _drCrAccount = SqlInt32.Null;
        
        protected SqlInt64 _jobCodeLink = SqlInt64.Null;
        
        protected SqlInt64 _mFPID = SqlInt64.Null;
        
        protected SqlString _userName = SqlString.Null;
        
        protected SqlString _cPayeeName = SqlString.Null;
        
        protected SqlBoolean _bPrintCheque = SqlBoolean.Null;
        
        protected SqlString _reference2 = SqlString.Null;
        
        protected SqlInt32 _txBranchID = SqlInt32.Null;
        
        protected SqlInt32 _repID = SqlInt32.Null;
        
        protected SqlDouble _jCRepCost = SqlDouble.Null;
        
        protected SqlBoolean _isJCDocLine = SqlBoolean.Null;
        
        protected SqlBoolean _isSTGLDocLine = SqlBoolean.Null;
        
        protected SqlInt64 _iInvLineID = SqlInt64.Null;
        
        protected SqlString _cBankRef = SqlString.Null;
        
        protected SqlBoolean _bMaintainBranchID = SqlBoolean.Null;
        
        protected SqlInt32 _gLTaxAccountID = SqlInt32.Null;
        
        protected SqlString _cLineUserFields = SqlString.Null;
        
        /// <summary>
        /// SqlXml is a class, while the other Sql* field types here are structs, so this is the one
        /// field whose instance a Clone shares with the original rather than copies.
        /// </summary>
        protected SqlXml _xAttribute = SqlXml.Null;
        
        protected SqlInt32 _majorIndustryCode = SqlInt32.Null;
        
        protected SqlString _taxInfoCompanyName = SqlString.Null;
        
        protected SqlString _taxInfoCompanyRegistration = SqlString.Null;
        
        protected SqlString _taxInfoTaxRegistration = SqlString.Null;
        
        protected SqlInt32 _importDeclarationID = SqlInt32.Null;
        
        protected SqlString _cHash = SqlString.Null;
        
        protected SqlInt32 _iKeyVersion = SqlInt32.Null;
        
        public PostGLTrans() {
        }
        
        /// <summary>
        /// Holds the procedure's integer return code after Execute. The setter is internal, so only
        /// code in this assembly can overwrite it.
        /// </summary>
        public int ReturnValue {
            get {
                return this._returnValue;
            }
            internal set {
                this._returnValue = value;
            }
        }
        
        /// <summary>
        /// Rows reported by the last ExecuteNonQuery, or -1 if this instance has not run a query,
        /// which includes every call made while SQL is streamed rather than executed. SqlClient
        /// itself also returns -1 when the procedure reports no row counts.
        /// </summary>
        public int RecordsAffected {
            get {
                return this._recordsAffected;
            }
        }
        
        public SqlInt64 AutoIdx {
            get {
                return this._autoIdx;
            }
            set {
                this._autoIdx = value;
                this._autoIdxSet = true;
            }
        }
        
        public SqlDateTime TxDate {
            get {
                return this._txDate;
            }
            set {
                this._txDate = value;
                this._txDateSet = true;
            }
        }
        
        /// <summary>
        /// Sent as a varchar parameter with Size 5. An unassigned Id goes out as an empty string
        /// rather than as NULL.
        /// </summary>
        public SqlString Id {
            get {
                return this._id;
            }
            set {
                this._id = value;
                this._idSet = true;
            }
        }
        
        public SqlInt32 AccountLink {
            get {
                return this._accountLink;
            }
            set {
                this._accountLink = value;
                this._accountLinkSet = true;
            }
        }
        
        public SqlInt32 TrCodeID {
            get {
                return this._trCodeID;
            }
            set {
                this._trCodeID = value;
                this._trCodeIDSet = true;
            }
        }
        
        /// <summary>
        /// Like every SqlDouble property here, an unassigned Debit is sent as 0.0, while one set
        /// explicitly to SqlDouble.Null is sent as Null because its flag is true.
        /// </summary>
        public SqlDouble Debit {
            get {
                return this._debit;
            }
            set {
                this._debit = value;
                this._debitSet = true;
            }
        }
        
        public SqlDouble Credit {
            get {
                return this._credit;
            }
            set {
                this._credit = value;
                this._creditSet = true;
            }
        }
        
        /// <summary>
        /// An unassigned CurrencyID goes out as 0, in the same way as every other unassigned
        /// SqlInt32 property in this class.
        /// </summary>
        public SqlInt32 CurrencyID {
            get {
                return this._currencyID;
            }
            set {
                this._currencyID = value;
                this._currencyIDSet = true;
            }
        }
        
        public SqlDouble ExchangeRate {
            get {
                return this._exchangeRate;
            }
            set {
                this._exchangeRate = value;
                this._exchangeRateSet = true;
            }
        }
        
        public SqlDouble ForeignDebit {
            get {
                return this._foreignDebit;
            }
            set {
                this._foreignDebit = value;
                this._foreignDebitSet = true;
            }
        }
        
        public SqlDouble ForeignCredit {
            get {
                return this._foreignCredit;
            }
            set {
                this._foreignCredit = value;
                this._foreignCreditSet = true;
            }
        }
        
        public SqlString Description {
            get {
                return this._description;
            }
            set {
                this._description = value;
                this._descriptionSet = true;
            }
        }
        
        public SqlInt32 TaxTypeID {
            get {
                return this._taxTypeID;
            }
            set {
                this._taxTypeID = value;
                this._taxTypeIDSet = true;
            }
        }
        
        public SqlString Reference {
            get {
                return this._reference;
            }
            set {
                this._reference = value;
                this._referenceSet = true;
            }
        }
        
        public SqlString Order_No {
            get {
                return this._order_No;
            }
            set {
                this._order_No = value;
                this._order_NoSet = true;
            }
        }
        
        public SqlString ExtOrderNum {
            get {
                return this._extOrderNum;
            }
            set {
                this._extOrderNum = value;
                this._extOrderNumSet = true;
            }
        }
        
        public SqlString AuditNumber {
            get {
                return this._auditNumber;
            }
            set {
                this._auditNumber = value;
                this._auditNumberSet = true;
            }
        }
        
        public SqlDouble Tax_Amount {
            get {
                return this._tax_Amount;
            }
            set {
                this._tax_Amount = value;
                this._tax_AmountSet = true;
            }
        }
        
        public SqlDouble ForeignTaxAmount {
            get {
                return this._foreignTaxAmount;
            }
            set {
                this._foreignTaxAmount = value;
                this._foreignTaxAmountSet = true;
            }
        }
        
        public SqlInt32 Project {
            get {
                return this._project;
            }
            set {
                this._project = value;
                this._projectSet = true;
            }
        }
        
        public SqlInt32 Period {
            get {
                return this._period;
            }
            set {
                this._period = value;
                this._periodSet = true;
            }
        }
        
        /// <summary>
        /// An unassigned SqlBoolean property such as this one goes out as false, not NULL. The same
        /// holds for bPrintCheque, IsJCDocLine, IsSTGLDocLine and bMaintainBranchID.
        /// </summary>
        public SqlBoolean Reconciled {
            get {
                return this._reconciled;
            }
            set {
                this._reconciled = value;
                this._reconciledSet = true;
            }
        }
        
        public SqlInt32 DrCrAccount {
            get {
                return this._drCrAccount;
            }
            set {
                this._drCrAccount = value;
                this._drCrAccountSet = true;
            }
        }
        
        public SqlInt64 JobCodeLink {
            get {
                return this._jobCodeLink;
            }
            set {
                this._jobCodeLink = value;
                this._jobCodeLinkSet = true;
            }
        }
        
        public SqlInt64 MFPID {
            get {
                return this._mFPID;
            }
            set {
                this._mFPID = value;
                this._mFPIDSet = true;
            }
        }
        
        public SqlString UserName {
            get {
                return this._userName;
            }
            set {
                this._userName = value;
                this._userNameSet = true;
            }
        }
        
        public SqlString cPayeeName {
            get {
                return this._cPayeeName;
            }
            set {
                this._cPayeeName = value;
                this._cPayeeNameSet = true;
            }
        }
        
        public SqlBoolean bPrintCheque {
            get {
                return this._bPrintCheque;
            }
            set {
                this._bPrintCheque = value;
                this._bPrintChequeSet = true;
            }
        }
        
        public SqlString Reference2 {
            get {
                return this._reference2;
            }
            set {
                this._reference2 = value;
                this._reference2Set = true;
            }
        }
        
        public SqlInt32 TxBranchID {
            get {
                return this._txBranchID;
            }
            set {
                this._txBranchID = value;
                this._txBranchIDSet = true;
            }
        }
        
        public SqlInt32 RepID {
            get {
                return this._repID;
            }
            set {
                this._repID = value;
                this._repIDSet = true;
            }
        }
        
        public SqlDouble JCRepCost {
            get {
                return this._jCRepCost;
            }
            set {
                this._jCRepCost = value;
                this._jCRepCostSet = true;
            }
        }
        
        public SqlBoolean IsJCDocLine {
            get {
                return this._isJCDocLine;
            }
            set {
                this._isJCDocLine = value;
                this._isJCDocLineSet = true;
            }
        }
        
        public SqlBoolean IsSTGLDocLine {
            get {
                return this._isSTGLDocLine;
            }
            set {
                this._isSTGLDocLine = value;
                this._isSTGLDocLineSet = true;
            }
        }
        
        public SqlInt64 iInvLineID {
            get {
                return this._iInvLineID;
            }
            set {
                this._iInvLineID = value;
                this._iInvLineIDSet = true;
            }
        }
        
        public SqlString cBankRef {
            get {
                return this._cBankRef;
            }
            set {
                this._cBankRef = value;
                this._cBankRefSet = true;
            }
        }
        
        public SqlBoolean bMaintainBranchID {
            get {
                return this._bMaintainBranchID;
            }
            set {
                this._bMaintainBranchID = value;
                this._bMaintainBranchIDSet = true;
            }
        }
        
        public SqlInt32 GLTaxAccountID {
            get {
                return this._gLTaxAccountID;
            }
            set {
                this._gLTaxAccountID = value;
                this._gLTaxAccountIDSet = true;
            }
        }
        
        /// <summary>
        /// Its parameter is declared with Size int.MaxValue, unlike the other varchar parameters,
        /// whose sizes run from 5 to 200 characters.
        /// </summary>
        public SqlString cLineUserFields {
            get {
                return this._cLineUserFields;
            }
            set {
                this._cLineUserFields = value;
                this._cLineUserFieldsSet = true;
            }
        }
        
        public SqlXml xAttribute {
            get {
                return this._xAttribute;
            }
            set {
                this._xAttribute = value;
                this._xAttributeSet = true;
            }
        }
        
        public SqlInt32 MajorIndustryCode {
            get {
                return this._majorIndustryCode;
            }
            set {
                this._majorIndustryCode = value;
                this._majorIndustryCodeSet = true;
            }
        }
        
        public SqlString TaxInfoCompanyName {
            get {
                return this._taxInfoCompanyName;
            }
            set {
                this._taxInfoCompanyName = value;
                this._taxInfoCompanyNameSet = true;
            }
        }
        
        public SqlString TaxInfoCompanyRegistration {
            get {
                return this._taxInfoCompanyRegistration;
            }
            set {
                this._taxInfoCompanyRegistration = value;
                this._taxInfoCompanyRegistrationSet = true;
            }
        }
        
        public SqlString TaxInfoTaxRegistration {
            get {
                return this._taxInfoTaxRegistration;
            }
            set {
                this._taxInfoTaxRegistration = value;
                this._taxInfoTaxRegistrationSet = true;
            }
        }
        
        public SqlInt32 ImportDeclarationID {
            get {
                return this._importDeclarationID;
            }
            set {
                this._importDeclarationID = value;
                this._importDeclarationIDSet = true;
            }
        }
        
        /// <summary>
        /// Sent as varchar with Size 200, the largest fixed size among the string parameters.
        /// </summary>
        public SqlString cHash {
            get {
                return this._cHash;
            }
            set {
                this._cHash = value;
                this._cHashSet = true;
            }
        }
        
        public SqlInt32 iKeyVersion {
            get {
                return this._iKeyVersion;
            }
            set {
                this._iKeyVersion = value;
                this._iKeyVersionSet = true;
            }
        }
        
        public virtual void Execute() {
            SqlCommand cmd = new SqlCommand();
            // Reset first so that a failed or streamed call never leaves the previous call's
            // return code in place.
            _returnValue = 0;
            // Enlist in DatabaseContext's current transaction if it holds one. With none, the
            // command runs without a SqlTransaction on the shared connection.
            if (DatabaseContext.DBTransaction != null) {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            // The connection is shared and comes from DatabaseContext. This method may open it but
            // never closes or disposes it.
            SqlConnection cnn = DatabaseContext.DBConnection;
            try {
                cmd.Connection = cnn;
                cmd.CommandText = "[dbo].[_bspPostGLTrans]";
                cmd.CommandType = CommandType.StoredProcedure;
                // The timeout, in seconds, comes from DatabaseContext.DefaultCommandTimeout, so
                // every call through this class uses the same limit.
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
                // The return-value parameter is added first. SqlClient fills it with the
                // procedure's RETURN code after execution, and the code is copied into ReturnValue
                // below.
                SqlParameter p1 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                p1.Direction = ParameterDirection.ReturnValue;
                SqlParameter p2 = cmd.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
                // The direction depends only on the flag. An unassigned AutoIdx is Output, so its
                // sent value is not meant as input. An assigned one is InputOutput, so the
                // caller's value reaches the procedure and the procedure's value comes back in the
                // same parameter.
                if ((this._autoIdxSet == false)) {
                    p2.Direction = ParameterDirection.Output;
                }
                else {
                    p2.Direction = ParameterDirection.InputOutput;
                }
                // Send the caller's value if AutoIdx was assigned or the field is non-null,
                // otherwise send 0L. The same test guards every parameter below. A property set
                // explicitly to Null passes it because its flag is true, so it is sent as Null
                // instead of the default. The non-null half matters only when a derived class
                // writes a protected field directly, because the setters always raise the flag.
                if ((this._autoIdxSet == true) 
                            || !AutoIdx.IsNull) {
                    p2.Value = AutoIdx;
                }
                else {
                    p2.Value = 0L;
                }
                SqlParameter p3 = cmd.Parameters.Add("@TxDate", SqlDbType.DateTime);
                p3.Direction = ParameterDirection.Input;
                if ((this._txDateSet == true) 
                            || !TxDate.IsNull) {
                    p3.Value = TxDate;
                }
                else {
                    // DateTime.Now is evaluated per call, so two Executes on an instance with no
                    // TxDate send two different times.
                    p3.Value = System.DateTime.Now;
                }
                SqlParameter p4 = cmd.Parameters.Add("@Id", SqlDbType.VarChar);
                p4.Direction = ParameterDirection.Input;
                // Size 5 caps @Id; SqlClient cuts longer input strings to the declared Size.
                p4.Size = 5;
                if ((this._idSet == true) 
                            || !Id.IsNull) {
                    p4.Value = Id;
                }
                else {
                    // Unassigned strings go out as empty strings, never NULL, here and for every
                    // other varchar parameter below.
                    p4.Value = string.Empty;
                }
                SqlParameter p5 = cmd.Parameters.Add("@AccountLink", SqlDbType.Int);
                p5.Direction = ParameterDirection.Input;
                if ((this._accountLinkSet == true) 
                            || !AccountLink.IsNull) {
                    p5.Value = AccountLink;
                }
                else {
                    // Unassigned integer ids go out as 0, not NULL, here and for every other Int
                    // parameter below.
                    p5.Value = 0;
                }
                SqlParameter p6 = cmd.Parameters.Add("@TrCodeID", SqlDbType.Int);
                p6.Direction = ParameterDirection.Input;
                if ((this._trCodeIDSet == true) 
                            || !TrCodeID.IsNull) {
                    p6.Value = TrCodeID;
                }
                else {
                    p6.Value = 0;
                }
                SqlParameter p7 = cmd.Parameters.Add("@Debit", SqlDbType.Float);
                p7.Direction = ParameterDirection.Input;
                // Every Float parameter gets Precision 15 and Scale 0: Debit, Credit,
                // ExchangeRate, ForeignDebit, ForeignCredit, Tax_Amount, ForeignTaxAmount and
                // JCRepCost.
                p7.Precision = 15;
                p7.Scale = 0;
                // Example: a caller who sets Debit = 125.5 and leaves Credit alone sends @Debit
                // 125.5 and, through the next block, @Credit 0. A caller who instead sets Credit =
                // SqlDouble.Null sends @Credit as Null.
                if ((this._debitSet == true) 
                            || !Debit.IsNull) {
                    p7.Value = Debit;
                }
                else {
                    p7.Value = 0d;
                }
                SqlParameter p8 = cmd.Parameters.Add("@Credit", SqlDbType.Float);
                p8.Direction = ParameterDirection.Input;
                p8.Precision = 15;
                p8.Scale = 0;
                if ((this._creditSet == true) 
                            || !Credit.IsNull) {
                    p8.Value = Credit;
                }
                else {
                    p8.Value = 0d;
                }
                SqlParameter p9 = cmd.Parameters.Add("@CurrencyID", SqlDbType.Int);
                p9.Direction = ParameterDirection.Input;
                if ((this._currencyIDSet == true) 
                            || !CurrencyID.IsNull) {
                    p9.Value = CurrencyID;
                }
                else {
                    p9.Value = 0;
                }
                SqlParameter p10 = cmd.Parameters.Add("@ExchangeRate", SqlDbType.Float);
                p10.Direction = ParameterDirection.Input;
                p10.Precision = 15;
                p10.Scale = 0;
                if ((this._exchangeRateSet == true) 
                            || !ExchangeRate.IsNull) {
                    p10.Value = ExchangeRate;
                }
                else {
                    // An unassigned ExchangeRate is sent as 0, the same default as the other Float
                    // parameters.
                    p10.Value = 0d;
                }
                SqlParameter p11 = cmd.Parameters.Add("@ForeignDebit", SqlDbType.Float);
                p11.Direction = ParameterDirection.Input;
                p11.Precision = 15;
                p11.Scale = 0;
                if ((this._foreignDebitSet == true) 
                            || !ForeignDebit.IsNull) {
                    p11.Value = ForeignDebit;
                }
                else {
                    p11.Value = 0d;
                }
                SqlParameter p12 = cmd.Parameters.Add("@ForeignCredit", SqlDbType.Float);
                p12.Direction = ParameterDirection.Input;
                p12.Precision = 15;
                p12.Scale = 0;
                if ((this._foreignCreditSet == true) 
                            || !ForeignCredit.IsNull) {
                    p12.Value = ForeignCredit;
                }
                else {
                    p12.Value = 0d;
                }
                SqlParameter p13 = cmd.Parameters.Add("@Description", SqlDbType.VarChar);
                p13.Direction = ParameterDirection.Input;
                // @Description has Size 100, as does @cPayeeName further down.
                p13.Size = 100;
                if ((this._descriptionSet == true) 
                            || !Description.IsNull) {
                    p13.Value = Description;
                }
                else {
                    p13.Value = string.Empty;
                }
                SqlParameter p14 = cmd.Parameters.Add("@TaxTypeID", SqlDbType.Int);
                p14.Direction = ParameterDirection.Input;
                if ((this._taxTypeIDSet == true) 
                            || !TaxTypeID.IsNull) {
                    p14.Value = TaxTypeID;
                }
                else {
                    p14.Value = 0;
                }
                SqlParameter p15 = cmd.Parameters.Add("@Reference", SqlDbType.VarChar);
                p15.Direction = ParameterDirection.Input;
                // Reference, Order_No, ExtOrderNum, AuditNumber and Reference2 each use Size 50.
                p15.Size = 50;
                if ((this._referenceSet == true) 
                            || !Reference.IsNull) {
                    p15.Value = Reference;
                }
                else {
                    p15.Value = string.Empty;
                }
                SqlParameter p16 = cmd.Parameters.Add("@Order_No", SqlDbType.VarChar);
                p16.Direction = ParameterDirection.Input;
                p16.Size = 50;
                if ((this._order_NoSet == true) 
                            || !Order_No.IsNull) {
                    p16.Value = Order_No;
                }
                else {
                    p16.Value = string.Empty;
                }
                SqlParameter p17 = cmd.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
                p17.Direction = ParameterDirection.Input;
                p17.Size = 50;
                if ((this._extOrderNumSet == true) 
                            || !ExtOrderNum.IsNull) {
                    p17.Value = ExtOrderNum;
                }
                else {
                    p17.Value = string.Empty;
                }
                SqlParameter p18 = cmd.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
                p18.Direction = ParameterDirection.Input;
                p18.Size = 50;
                if ((this._auditNumberSet == true) 
                            || !AuditNumber.IsNull) {
                    p18.Value = AuditNumber;
                }
                else {
                    p18.Value = string.Empty;
                }
                SqlParameter p19 = cmd.Parameters.Add("@Tax_Amount", SqlDbType.Float);
                p19.Direction = ParameterDirection.Input;
                p19.Precision = 15;
                p19.Scale = 0;
                if ((this._tax_AmountSet == true) 
                            || !Tax_Amount.IsNull) {
                    p19.Value = Tax_Amount;
                }
                else {
                    p19.Value = 0d;
                }
                SqlParameter p20 = cmd.Parameters.Add("@ForeignTaxAmount", SqlDbType.Float);
                p20.Direction = ParameterDirection.Input;
                p20.Precision = 15;
                p20.Scale = 0;
                if ((this._foreignTaxAmountSet == true) 
                            || !ForeignTaxAmount.IsNull) {
                    p20.Value = ForeignTaxAmount;
                }
                else {
                    p20.Value = 0d;
                }
                SqlParameter p21 = cmd.Parameters.Add("@Project", SqlDbType.Int);
                p21.Direction = ParameterDirection.Input;
                if ((this._projectSet == true) 
                            || !Project.IsNull) {
                    p21.Value = Project;
                }
                else {
                    p21.Value = 0;
                }
                SqlParameter p22 = cmd.Parameters.Add("@Period", SqlDbType.Int);
                p22.Direction = ParameterDirection.Input;
                if ((this._periodSet == true) 
                            || !Period.IsNull) {
                    p22.Value = Period;
                }
                else {
                    p22.Value = 0;
                }
                SqlParameter p23 = cmd.Parameters.Add("@Reconciled", SqlDbType.Bit);
                p23.Direction = ParameterDirection.Input;
                if ((this._reconciledSet == true) 
                            || !Reconciled.IsNull) {
                    p23.Value = Reconciled;
                }
                else {
                    // An unassigned Bit parameter is sent as false, so the procedure receives the
                    // same value for an untouched Reconciled as for one set to false.
                    p23.Value = false;
                }
                SqlParameter p24 = cmd.Parameters.Add("@DrCrAccount", SqlDbType.Int);
                p24.Direction = ParameterDirection.Input;
                if ((this._drCrAccountSet == true) 
                            || !DrCrAccount.IsNull) {
                    p24.Value = DrCrAccount;
                }
                else {
                    p24.Value = 0;
                }
                SqlParameter p25 = cmd.Parameters.Add("@JobCodeLink", SqlDbType.BigInt);
                p25.Direction = ParameterDirection.Input;
                if ((this._jobCodeLinkSet == true) 
                            || !JobCodeLink.IsNull) {
                    p25.Value = JobCodeLink;
                }
                else {
                    // The int 0 is sent into this BigInt parameter when JobCodeLink is untouched.
                    p25.Value = 0;
                }
                SqlParameter p26 = cmd.Parameters.Add("@MFPID", SqlDbType.BigInt);
                p26.Direction = ParameterDirection.Input;
                if ((this._mFPIDSet == true) 
                            || !MFPID.IsNull) {
                    p26.Value = MFPID;
                }
                else {
                    p26.Value = 0;
                }
                SqlParameter p27 = cmd.Parameters.Add("@UserName", SqlDbType.VarChar);
                p27.Direction = ParameterDirection.Input;
                // @UserName has Size 20, as does @cBankRef.
                p27.Size = 20;
                if ((this._userNameSet == true) 
                            || !UserName.IsNull) {
                    p27.Value = UserName;
                }
                else {
                    p27.Value = string.Empty;
                }
                SqlParameter p28 = cmd.Parameters.Add("@cPayeeName", SqlDbType.VarChar);
                p28.Direction = ParameterDirection.Input;
                p28.Size = 100;
                if ((this._cPayeeNameSet == true) 
                            || !cPayeeName.IsNull) {
                    p28.Value = cPayeeName;
                }
                else {
                    p28.Value = string.Empty;
                }
                SqlParameter p29 = cmd.Parameters.Add("@bPrintCheque", SqlDbType.Bit);
                p29.Direction = ParameterDirection.Input;
                if ((this._bPrintChequeSet == true) 
                            || !bPrintCheque.IsNull) {
                    p29.Value = bPrintCheque;
                }
                else {
                    p29.Value = false;
                }
                SqlParameter p30 = cmd.Parameters.Add("@Reference2", SqlDbType.VarChar);
                p30.Direction = ParameterDirection.Input;
                p30.Size = 50;
                if ((this._reference2Set == true) 
                            || !Reference2.IsNull) {
                    p30.Value = Reference2;
                }
                else {
                    p30.Value = string.Empty;
                }
                SqlParameter p31 = cmd.Parameters.Add("@TxBranchID", SqlDbType.Int);
                p31.Direction = ParameterDirection.Input;
                if ((this._txBranchIDSet == true) 
                            || !TxBranchID.IsNull) {
                    p31.Value = TxBranchID;
                }
                else {
                    p31.Value = 0;
                }
                SqlParameter p32 = cmd.Parameters.Add("@RepID", SqlDbType.Int);
                p32.Direction = ParameterDirection.Input;
                if ((this._repIDSet == true) 
                            || !RepID.IsNull) {
                    p32.Value = RepID;
                }
                else {
                    p32.Value = 0;
                }
                SqlParameter p33 = cmd.Parameters.Add("@JCRepCost", SqlDbType.Float);
                p33.Direction = ParameterDirection.Input;
                p33.Precision = 15;
                p33.Scale = 0;
                if ((this._jCRepCostSet == true) 
                            || !JCRepCost.IsNull) {
                    p33.Value = JCRepCost;
                }
                else {
                    p33.Value = 0d;
                }
                SqlParameter p34 = cmd.Parameters.Add("@IsJCDocLine", SqlDbType.Bit);
                p34.Direction = ParameterDirection.Input;
                if ((this._isJCDocLineSet == true) 
                            || !IsJCDocLine.IsNull) {
                    p34.Value = IsJCDocLine;
                }
                else {
                    p34.Value = false;
                }
                SqlParameter p35 = cmd.Parameters.Add("@IsSTGLDocLine", SqlDbType.Bit);
                p35.Direction = ParameterDirection.Input;
                if ((this._isSTGLDocLineSet == true) 
                            || !IsSTGLDocLine.IsNull) {
                    p35.Value = IsSTGLDocLine;
                }
                else {
                    p35.Value = false;
                }
                SqlParameter p36 = cmd.Parameters.Add("@iInvLineID", SqlDbType.BigInt);
                p36.Direction = ParameterDirection.Input;
                if ((this._iInvLineIDSet == true) 
                            || !iInvLineID.IsNull) {
                    p36.Value = iInvLineID;
                }
                else {
                    p36.Value = 0;
                }
                SqlParameter p37 = cmd.Parameters.Add("@cBankRef", SqlDbType.VarChar);
                p37.Direction = ParameterDirection.Input;
                p37.Size = 20;
                if ((this._cBankRefSet == true) 
                            || !cBankRef.IsNull) {
                    p37.Value = cBankRef;
                }
                else {
                    p37.Value = string.Empty;
                }
                SqlParameter p38 = cmd.Parameters.Add("@bMaintainBranchID", SqlDbType.Bit);
                p38.Direction = ParameterDirection.Input;
                if ((this._bMaintainBranchIDSet == true) 
                            || !bMaintainBranchID.IsNull) {
                    p38.Value = bMaintainBranchID;
                }
                else {
                    p38.Value = false;
                }
                SqlParameter p39 = cmd.Parameters.Add("@GLTaxAccountID", SqlDbType.Int);
                p39.Direction = ParameterDirection.Input;
                if ((this._gLTaxAccountIDSet == true) 
                            || !GLTaxAccountID.IsNull) {
                    p39.Value = GLTaxAccountID;
                }
                else {
                    p39.Value = 0;
                }
                SqlParameter p40 = cmd.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
                p40.Direction = ParameterDirection.Input;
                // Size int.MaxValue is the only size here not taken from the small fixed set used
                // by the other varchar parameters.
                p40.Size = 2147483647;
                if ((this._cLineUserFieldsSet == true) 
                            || !cLineUserFields.IsNull) {
                    p40.Value = cLineUserFields;
                }
                else {
                    p40.Value = string.Empty;
                }
                SqlParameter p41 = cmd.Parameters.Add("@xAttribute", SqlDbType.Xml);
                p41.Direction = ParameterDirection.Input;
                if ((this._xAttributeSet == true) 
                            || !xAttribute.IsNull) {
                    p41.Value = xAttribute;
                }
                else {
                    // The one parameter whose fallback is null rather than a typed default value.
                    p41.Value = null;
                }
                SqlParameter p42 = cmd.Parameters.Add("@MajorIndustryCode", SqlDbType.Int);
                p42.Direction = ParameterDirection.Input;
                if ((this._majorIndustryCodeSet == true) 
                            || !MajorIndustryCode.IsNull) {
                    p42.Value = MajorIndustryCode;
                }
                else {
                    p42.Value = 0;
                }
                SqlParameter p43 = cmd.Parameters.Add("@TaxInfoCompanyName", SqlDbType.VarChar);
                p43.Direction = ParameterDirection.Input;
                // @TaxInfoCompanyName has Size 150. The two tax registration parameters that
                // follow use Size 50.
                p43.Size = 150;
                if ((this._taxInfoCompanyNameSet == true) 
                            || !TaxInfoCompanyName.IsNull) {
                    p43.Value = TaxInfoCompanyName;
                }
                else {
                    p43.Value = string.Empty;
                }
                SqlParameter p44 = cmd.Parameters.Add("@TaxInfoCompanyRegistration", SqlDbType.VarChar);
                p44.Direction = ParameterDirection.Input;
                p44.Size = 50;
                if ((this._taxInfoCompanyRegistrationSet == true) 
                            || !TaxInfoCompanyRegistration.IsNull) {
                    p44.Value = TaxInfoCompanyRegistration;
                }
                else {
                    p44.Value = string.Empty;
                }
                SqlParameter p45 = cmd.Parameters.Add("@TaxInfoTaxRegistration", SqlDbType.VarChar);
                p45.Direction = ParameterDirection.Input;
                p45.Size = 50;
                if ((this._taxInfoTaxRegistrationSet == true) 
                            || !TaxInfoTaxRegistration.IsNull) {
                    p45.Value = TaxInfoTaxRegistration;
                }
                else {
                    p45.Value = string.Empty;
                }
                SqlParameter p46 = cmd.Parameters.Add("@ImportDeclarationID", SqlDbType.Int);
                p46.Direction = ParameterDirection.Input;
                if ((this._importDeclarationIDSet == true) 
                            || !ImportDeclarationID.IsNull) {
                    p46.Value = ImportDeclarationID;
                }
                else {
                    p46.Value = 0;
                }
                SqlParameter p47 = cmd.Parameters.Add("@cHash", SqlDbType.VarChar);
                p47.Direction = ParameterDirection.Input;
                // @cHash has Size 200.
                p47.Size = 200;
                if ((this._cHashSet == true) 
                            || !cHash.IsNull) {
                    p47.Value = cHash;
                }
                else {
                    p47.Value = string.Empty;
                }
                SqlParameter p48 = cmd.Parameters.Add("@iKeyVersion", SqlDbType.Int);
                p48.Direction = ParameterDirection.Input;
                if ((this._iKeyVersionSet == true) 
                            || !iKeyVersion.IsNull) {
                    p48.Value = iKeyVersion;
                }
                else {
                    p48.Value = 0;
                }
                // Written only when Defaults.TraceSwitch is at Verbose level or above.
                Trace.WriteLineIf(
                    Defaults.TraceSwitch.TraceVerbose, 
                    "Executing _bspPostGLTrans");
                // Open the shared connection only when it is Closed. A connection that is already
                // open is reused as it is and stays open after this method returns.
                if ((cnn.State == ConnectionState.Closed)) {
                    cnn.Open();
                }
                // The transaction is read from DatabaseContext a second time, now that the
                // connection is open. The command uses whichever value is current at this point.
                if (DatabaseContext.DBTransaction != null) {
                    cmd.Transaction = DatabaseContext.DBTransaction;
                }
                // Called with the fully built command, after all parameters, the timeout and the
                // transaction are in place and just before it is executed or streamed.
                OnBeforeExecute(cmd);
                // When Defaults.OutputSqlToStream is on, the command goes to
                // Defaults.AddCommandToStream instead of running. No procedure executes,
                // RecordsAffected is not updated, and the return-value parameter keeps its null
                // value.
                if (Defaults.OutputSqlToStream) {
                    Defaults.AddCommandToStream(cmd);
                }
                else {
                    // ExecuteNonQuery returns the number of rows affected, or -1 when the
                    // procedure reports none.
                    this._recordsAffected = cmd.ExecuteNonQuery();
                }
                // Guarded because the return-value parameter is still null when the command was
                // only streamed. The cast to int matches its SqlDbType.Int.
                if (p1.Value != null && p1.Value != DBNull.Value) {
                    this._returnValue = ((int)(p1.Value));
                }
                // After a real run, p2.Value holds the procedure's @AutoIdx or DBNull, and a
                // DBNull becomes SqlInt64.Null. When the command was only streamed, p2 still holds
                // the value that was sent. Either way the result goes through the AutoIdx setter,
                // which marks it as assigned, so the next Execute on this instance sends it as
                // InputOutput.
                if (p2 != null && p2.Value != null) {
                    if (p2.Value != DBNull.Value) {
                        this.AutoIdx = ((SqlInt64)(p2.SqlValue));
                    }
                    else {
                        this.AutoIdx = SqlInt64.Null;
                    }
                }
                else {
                    this.AutoIdx = SqlInt64.Null;
                }
            }
            finally {
                // Only the command is disposed. The connection and the transaction belong to
                // DatabaseContext and outlive this call.
                cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Shallow copy through MemberwiseClone: every value, every set flag, ReturnValue and
        /// RecordsAffected are copied. The clone therefore executes with the same parameter
        /// choices, including a previously returned AutoIdx sent back as InputOutput. The
        /// _xAttribute SqlXml instance is shared between the two objects rather than duplicated.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }
    }
}
