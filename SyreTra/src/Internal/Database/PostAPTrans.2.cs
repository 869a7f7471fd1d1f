/*
 * Runs the SQL Server stored procedure [dbo].[_bspPostAPTrans] once per Execute call. Callers fill
 * SqlTypes properties, and each setter also raises a matching flag. Execute builds one
 * SqlParameter per property: it sends the property value when the flag is raised or the value is
 * non-null, and otherwise a type default (0, 0L, 0.0, an empty string or the current local time).
 * The command runs on the connection and transaction held by DatabaseContext, or is handed to
 * Defaults.AddCommandToStream instead of being executed. Afterwards the procedure's return code is
 * in ReturnValue and the @AutoIdx output is in AutoIdx. The static Exec creates an instance,
 * assigns every input, executes it and copies AutoIdx back through its ref argument.
 */
namespace SyreTra.Internal.Database
{
    // --------------------------------------------------------------------------------------------------
    /// <summary>
    /// Executes the stored procedure '_bspPostAPTrans'.
    /// </summary>
    internal class PostAPTrans : SyreTra.Internal.SprocWrapperBase, System.ICloneable
    {
        // Instance Parameter Variables
        protected int _returnValue;
        /// <summary>
        /// This flag and the ones after it record that a property setter ran, even when the value
        /// assigned was Null. Execute tests "flag OR value not null", so the two cases differ. A
        /// property assigned SqlXxx.Null is sent as a database null. A property never touched is
        /// replaced by a type default. Nothing in this class sets a flag back to false.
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
        protected bool _outstandingSet;
        protected bool _foreignOutstandingSet;
        protected bool _invNumKeySet;
        protected bool _userNameSet;
        protected bool _reference2Set;
        protected bool _settlementTermsIDSet;
        protected bool _txBranchIDSet;
        protected bool _gLTaxAccountIDSet;
        protected bool _cLineUserFieldsSet;
        protected bool _sagePayExtra1Set;
        protected bool _sagePayExtra2Set;
        protected bool _sagePayExtra3Set;
        protected bool _cHashSet;
        protected bool _iKeyVersionSet;

        /// <summary>
        /// Starts at -1 and is overwritten only by ExecuteNonQuery, so it keeps its previous value
        /// (at first -1) whenever the command is streamed instead of executed.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Every value field starts as its SqlTypes Null. Together with a false flag, Execute then
        /// substitutes a default: an untouched AutoIdx goes out as 0L, an untouched Debit as 0.0
        /// and an untouched Id as an empty string.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt64 _autoIdx = System.Data.SqlTypes.SqlInt64.Null;
        protected System.Data.SqlTypes.SqlDateTime _txDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlString _id = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlInt32 _accountLink = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _trCodeID = System.Data.SqlTypes.SqlInt32.Null;
        /// <summary>
        /// The SqlDouble amount fields (_debit, _credit, _exchangeRate, the foreign amounts, the
        /// tax amounts and the outstanding amounts) all become Float parameters in Execute, and
        /// each defaults to 0.0 when untouched.
        /// </summary>
        protected System.Data.SqlTypes.SqlDouble _debit = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _credit = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlInt32 _currencyID = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlDouble _exchangeRate = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _foreignDebit = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _foreignCredit = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlString _description = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlInt32 _taxTypeID = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlString _reference = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _order_No = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _extOrderNum = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _auditNumber = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlDouble _tax_Amount = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _foreignTaxAmount = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlInt32 _project = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlDouble _outstanding = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _foreignOutstanding = System.Data.SqlTypes.SqlDouble.Null;
        /// <summary>
        /// BigInt like _autoIdx. When untouched, Execute supplies an int 0 rather than the 0L used
        /// for AutoIdx; both reach the server as zero.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt64 _invNumKey = System.Data.SqlTypes.SqlInt64.Null;
        protected System.Data.SqlTypes.SqlString _userName = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _reference2 = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlInt32 _settlementTermsID = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _txBranchID = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _gLTaxAccountID = System.Data.SqlTypes.SqlInt32.Null;
        /// <summary>
        /// _cLineUserFields and the three _sagePayExtra fields after it are sent as VarChar with
        /// Size int.MaxValue. The other string fields have fixed sizes between 5 and 200.
        /// </summary>
        protected System.Data.SqlTypes.SqlString _cLineUserFields = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _sagePayExtra1 = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _sagePayExtra2 = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _sagePayExtra3 = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _cHash = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlInt32 _iKeyVersion = System.Data.SqlTypes.SqlInt32.Null;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PostAPTrans()
        {

        }

        #region Methods

        /// <summary>
        /// Gets the value of the ReturnValue property.
        /// </summary>
        public int ReturnValue
        {
            // Execute resets this to 0 before anything else and writes it only when the return
            // parameter comes back non-null. It therefore reads 0 after a streamed run or when no
            // value was returned.
            get { return _returnValue; }
            internal set { _returnValue = value; }
        }

        /// <summary>
        /// Gets how many records were affected by the stored procedure.
        /// </summary>
        public int RecordsAffected
        {
            // Reports what ExecuteNonQuery returned on the last run that actually executed the
            // command on this instance, or -1 if none has.
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Get or Set the value of property @AutoIdx.
        /// </summary>
        public System.Data.SqlTypes.SqlInt64 AutoIdx
        {
            get { return _autoIdx; }
            set
            {
                // Execute writes the @AutoIdx output back through this setter, which also raises
                // _autoIdxSet. After one Execute, a second run on the same instance sends the
                // previous result as an InputOutput value instead of using Output only.
                _autoIdx = value;
                _autoIdxSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @TxDate.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime TxDate
        {
            get { return _txDate; }
            set
            {
                // An untouched TxDate is replaced inside Execute by DateTime.Now, taken when the
                // parameter is built, not when this object was created.
                _txDate = value;
                // Once this flag is true, even a Null TxDate is sent as a database null instead of
                // being replaced by the current local time.
                _txDateSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Id.
        /// </summary>
        public System.Data.SqlTypes.SqlString Id
        {
            get { return _id; }
            set
            {
                // Execute binds Id to a VarChar parameter of Size 5, which caps how much of the
                // string SqlClient transmits.
                _id = value;
                _idSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @AccountLink.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 AccountLink
        {
            get { return _accountLink; }
            set
            {
                // An untouched AccountLink is sent as 0, which the procedure receives exactly like
                // an explicit 0. Only assigning SqlInt32.Null sends a database null.
                _accountLink = value;
                _accountLinkSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @TrCodeID.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 TrCodeID
        {
            get { return _trCodeID; }
            set
            {
                // Same rule as AccountLink: untouched means 0 is sent, assigned Null means a
                // database null is sent.
                _trCodeID = value;
                _trCodeIDSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Debit.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble Debit
        {
            get { return _debit; }
            set
            {
                // Debit and Credit are both always sent. If only Debit = 250.0 is assigned, the
                // call goes out with @Debit 250.0 and @Credit 0.0.
                _debit = value;
                _debitSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Credit.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble Credit
        {
            get { return _credit; }
            set
            {
                _credit = value;
                _creditSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @CurrencyID.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 CurrencyID
        {
            get { return _currencyID; }
            set
            {
                // An untouched CurrencyID is sent as 0; the foreign amount properties are sent
                // independently of it.
                _currencyID = value;
                _currencyIDSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @ExchangeRate.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                // An untouched ExchangeRate is sent as 0.0, the same default the amount properties
                // get. It is not derived from any other property.
                _exchangeRate = value;
                _exchangeRateSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @ForeignDebit.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble ForeignDebit
        {
            get { return _foreignDebit; }
            set
            {
                _foreignDebit = value;
                _foreignDebitSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @ForeignCredit.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble ForeignCredit
        {
            get { return _foreignCredit; }
            set
            {
                _foreignCredit = value;
                _foreignCreditSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Description.
        /// </summary>
        public System.Data.SqlTypes.SqlString Description
        {
            get { return _description; }
            set
            {
                // Execute binds Description to a VarChar parameter of Size 100.
                _description = value;
                _descriptionSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @TaxTypeID.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 TaxTypeID
        {
            get { return _taxTypeID; }
            set
            {
                _taxTypeID = value;
                _taxTypeIDSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Reference.
        /// </summary>
        public System.Data.SqlTypes.SqlString Reference
        {
            get { return _reference; }
            set
            {
                // Execute binds Reference to a VarChar parameter of Size 50, the same size used
                // for Order_No, ExtOrderNum, AuditNumber and Reference2.
                _reference = value;
                _referenceSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Order_No.
        /// </summary>
        public System.Data.SqlTypes.SqlString Order_No
        {
            get { return _order_No; }
            set
            {
                _order_No = value;
                _order_NoSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @ExtOrderNum.
        /// </summary>
        public System.Data.SqlTypes.SqlString ExtOrderNum
        {
            get { return _extOrderNum; }
            set
            {
                _extOrderNum = value;
                _extOrderNumSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @AuditNumber.
        /// </summary>
        public System.Data.SqlTypes.SqlString AuditNumber
        {
            get { return _auditNumber; }
            set
            {
                _auditNumber = value;
                _auditNumberSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Tax_Amount.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble Tax_Amount
        {
            get { return _tax_Amount; }
            set
            {
                // Tax_Amount and ForeignTaxAmount are sent as given. No value here is computed
                // from Debit, Credit or TaxTypeID.
                _tax_Amount = value;
                _tax_AmountSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @ForeignTaxAmount.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble ForeignTaxAmount
        {
            get { return _foreignTaxAmount; }
            set
            {
                _foreignTaxAmount = value;
                _foreignTaxAmountSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Project.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Project
        {
            get { return _project; }
            set
            {
                _project = value;
                _projectSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Outstanding.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble Outstanding
        {
            get { return _outstanding; }
            set
            {
                // Outstanding and ForeignOutstanding are passed through like the other amounts,
                // defaulting to 0.0 when untouched.
                _outstanding = value;
                _outstandingSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @ForeignOutstanding.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble ForeignOutstanding
        {
            get { return _foreignOutstanding; }
            set
            {
                _foreignOutstanding = value;
                _foreignOutstandingSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @InvNumKey.
        /// </summary>
        public System.Data.SqlTypes.SqlInt64 InvNumKey
        {
            get { return _invNumKey; }
            set
            {
                // Setting InvNumKey raises its flag, so a Null assigned here reaches the procedure
                // as a database null instead of the 0 default.
                _invNumKey = value;
                _invNumKeySet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @UserName.
        /// </summary>
        public System.Data.SqlTypes.SqlString UserName
        {
            get { return _userName; }
            set
            {
                // Execute binds UserName to a VarChar parameter of Size 20, the shortest limit
                // after Id's 5.
                _userName = value;
                _userNameSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @Reference2.
        /// </summary>
        public System.Data.SqlTypes.SqlString Reference2
        {
            get { return _reference2; }
            set
            {
                _reference2 = value;
                _reference2Set = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @SettlementTermsID.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 SettlementTermsID
        {
            get { return _settlementTermsID; }
            set
            {
                _settlementTermsID = value;
                _settlementTermsIDSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @TxBranchID.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 TxBranchID
        {
            get { return _txBranchID; }
            set
            {
                _txBranchID = value;
                _txBranchIDSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @GLTaxAccountID.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 GLTaxAccountID
        {
            get { return _gLTaxAccountID; }
            set
            {
                _gLTaxAccountID = value;
                _gLTaxAccountIDSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @cLineUserFields.
        /// </summary>
        public System.Data.SqlTypes.SqlString cLineUserFields
        {
            get { return _cLineUserFields; }
            set
            {
                // Execute sends this as a VarChar parameter with Size int.MaxValue, so it has no
                // short fixed limit like the other strings.
                _cLineUserFields = value;
                _cLineUserFieldsSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @SagePayExtra1.
        /// </summary>
        public System.Data.SqlTypes.SqlString SagePayExtra1
        {
            get { return _sagePayExtra1; }
            set
            {
                _sagePayExtra1 = value;
                _sagePayExtra1Set = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @SagePayExtra2.
        /// </summary>
        public System.Data.SqlTypes.SqlString SagePayExtra2
        {
            get { return _sagePayExtra2; }
            set
            {
                _sagePayExtra2 = value;
                _sagePayExtra2Set = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @SagePayExtra3.
        /// </summary>
        public System.Data.SqlTypes.SqlString SagePayExtra3
        {
            get { return _sagePayExtra3; }
            set
            {
                _sagePayExtra3 = value;
                _sagePayExtra3Set = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @cHash.
        /// </summary>
        public System.Data.SqlTypes.SqlString cHash
        {
            get { return _cHash; }
            set
            {
                // Execute binds cHash to a VarChar parameter of Size 200, the largest fixed string
                // size in this class.
                _cHash = value;
                _cHashSet = true;
            }
        }

        /// <summary>
        /// Get or Set the value of property @iKeyVersion.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 iKeyVersion
        {
            get { return _iKeyVersion; }
            set
            {
                // An untouched iKeyVersion is sent as 0.
                _iKeyVersion = value;
                _iKeyVersionSet = true;
            }
        }

        /// <summary>
        /// Executes the _bspPostAPTrans stored procedure
        /// </summary>
        public virtual void Execute()
        {
            // A new command is created per call and disposed in the finally block. The connection
            // belongs to DatabaseContext, and this method never closes it.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

            // Reset first, so a value from an earlier run cannot survive a run that returns
            // nothing or is only streamed.
            _returnValue = 0;

            // Use the existing transaction if it's available
            if (DatabaseContext.DBTransaction != null)
            {
                // Joining the context's transaction, when there is one, makes the procedure's work
                // commit or roll back together with the caller's other commands on that
                // transaction.
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // Use the existing connection to the database
            System.Data.SqlClient.SqlConnection conn = DatabaseContext.DBConnection;

            // Parameter building, opening and execution all sit inside this try, so the command is
            // disposed even when one of them throws. The exception still reaches the caller.
            try
            {
                // Setup the command to execute the sproc
                cmd.Connection = conn;
                // The bracketed, schema-qualified name combined with CommandType.StoredProcedure
                // makes SqlClient call the procedure directly with the named parameters added
                // below.
                cmd.CommandText = "[dbo].[_bspPostAPTrans]";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The timeout comes from the shared context, not from a per-call setting.
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                // This will be populated with the value that is returned by the sproc
                System.Data.SqlClient.SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                // Captures the integer from the procedure's RETURN statement. It is read back into
                // _returnValue after execution.
                returnParam.Direction = System.Data.ParameterDirection.ReturnValue;

                // @AutoIdx is an output parameter which will be populated with the value that is returned by the sproc.
                System.Data.SqlClient.SqlParameter autoIdxParam = cmd.Parameters.Add("@AutoIdx", System.Data.SqlDbType.BigInt);
                // A caller-supplied AutoIdx is passed in and read back (InputOutput). Otherwise
                // the parameter only receives the procedure's output.
                if (_autoIdxSet)
                {
                    autoIdxParam.Direction = System.Data.ParameterDirection.InputOutput;
                }
                else
                {
                    autoIdxParam.Direction = System.Data.ParameterDirection.Output;
                }
                // Example: AutoIdx assigned SqlInt64.Null gives a raised flag, so the Null itself
                // is placed on the parameter. AutoIdx never assigned gives a false flag and a Null
                // value, so 0L is placed instead.
                if (_autoIdxSet || !AutoIdx.IsNull)
                {
                    autoIdxParam.Value = AutoIdx;
                }
                else
                {
                    autoIdxParam.Value = 0L;
                }

                // @TxDate is an input only parameter
                System.Data.SqlClient.SqlParameter txDateParam = cmd.Parameters.Add("@TxDate", System.Data.SqlDbType.DateTime);
                txDateParam.Direction = System.Data.ParameterDirection.Input;
                // Exec assigns every property and so raises every flag, which means the
                // DateTime.Now branch below is reached only through direct use of Execute.
                if (_txDateSet || !TxDate.IsNull)
                {
                    txDateParam.Value = TxDate;
                }
                else
                {
                    // Local time of the calling machine at this moment, not a server time.
                    txDateParam.Value = System.DateTime.Now;
                }

                // @Id is an input only parameter
                System.Data.SqlClient.SqlParameter idParam = cmd.Parameters.Add("@Id", System.Data.SqlDbType.VarChar);
                idParam.Direction = System.Data.ParameterDirection.Input;
                idParam.Size = 5;
                // Untouched string properties fall back to an empty string, so the procedure
                // receives an empty value rather than a database null.
                if (_idSet || !Id.IsNull)
                {
                    idParam.Value = Id;
                }
                else
                {
                    idParam.Value = string.Empty;
                }

                // @AccountLink is an input only parameter
                System.Data.SqlClient.SqlParameter accountLinkParam = cmd.Parameters.Add("@AccountLink", System.Data.SqlDbType.Int);
                accountLinkParam.Direction = System.Data.ParameterDirection.Input;
                // Integer properties use 0 as their fallback, and the same pattern repeats for
                // TrCodeID, CurrencyID, TaxTypeID, Project, SettlementTermsID, TxBranchID,
                // GLTaxAccountID and iKeyVersion.
                if (_accountLinkSet || !AccountLink.IsNull)
                {
                    accountLinkParam.Value = AccountLink;
                }
                else
                {
                    accountLinkParam.Value = 0;
                }

                // @TrCodeID is an input only parameter
                System.Data.SqlClient.SqlParameter trCodeIDParam = cmd.Parameters.Add("@TrCodeID", System.Data.SqlDbType.Int);
                trCodeIDParam.Direction = System.Data.ParameterDirection.Input;
                if (_trCodeIDSet || !TrCodeID.IsNull)
                {
                    trCodeIDParam.Value = TrCodeID;
                }
                else
                {
                    trCodeIDParam.Value = 0;
                }

                // @Debit is an input only parameter
                System.Data.SqlClient.SqlParameter debitParam = cmd.Parameters.Add("@Debit", System.Data.SqlDbType.Float);
                debitParam.Direction = System.Data.ParameterDirection.Input;
                debitParam.Precision = 15;
                debitParam.Scale = 0;
                // Each Float amount falls back to 0.0 independently, so Debit and Credit never
                // depend on each other here.
                if (_debitSet || !Debit.IsNull)
                {
                    debitParam.Value = Debit;
                }
                else
                {
                    debitParam.Value = 0.0;
                }

                // @Credit is an input only parameter
                System.Data.SqlClient.SqlParameter creditParam = cmd.Parameters.Add("@Credit", System.Data.SqlDbType.Float);
                creditParam.Direction = System.Data.ParameterDirection.Input;
                creditParam.Precision = 15;
                creditParam.Scale = 0;
                if (_creditSet || !Credit.IsNull)
                {
                    creditParam.Value = Credit;
                }
                else
                {
                    creditParam.Value = 0.0;
                }

                // @CurrencyID is an input only parameter
                System.Data.SqlClient.SqlParameter currencyIDParam = cmd.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int);
                currencyIDParam.Direction = System.Data.ParameterDirection.Input;
                if (_currencyIDSet || !CurrencyID.IsNull)
                {
                    currencyIDParam.Value = CurrencyID;
                }
                else
                {
                    currencyIDParam.Value = 0;
                }

                // @ExchangeRate is an input only parameter
                System.Data.SqlClient.SqlParameter exchangeRateParam = cmd.Parameters.Add("@ExchangeRate", System.Data.SqlDbType.Float);
                exchangeRateParam.Direction = System.Data.ParameterDirection.Input;
                exchangeRateParam.Precision = 15;
                exchangeRateParam.Scale = 0;
                // With ExchangeRate untouched the procedure receives 0.0 even when foreign amounts
                // are set. Nothing here cross-checks the two.
                if (_exchangeRateSet || !ExchangeRate.IsNull)
                {
                    exchangeRateParam.Value = ExchangeRate;
                }
                else
                {
                    exchangeRateParam.Value = 0.0;
                }

                // @ForeignDebit is an input only parameter
                System.Data.SqlClient.SqlParameter foreignDebitParam = cmd.Parameters.Add("@ForeignDebit", System.Data.SqlDbType.Float);
                foreignDebitParam.Direction = System.Data.ParameterDirection.Input;
                foreignDebitParam.Precision = 15;
                foreignDebitParam.Scale = 0;
                // ForeignDebit and ForeignCredit are sent exactly as assigned and are not
                // converted using ExchangeRate on this side.
                if (_foreignDebitSet || !ForeignDebit.IsNull)
                {
                    foreignDebitParam.Value = ForeignDebit;
                }
                else
                {
                    foreignDebitParam.Value = 0.0;
                }

                // @ForeignCredit is an input only parameter
                System.Data.SqlClient.SqlParameter foreignCreditParam = cmd.Parameters.Add("@ForeignCredit", System.Data.SqlDbType.Float);
                foreignCreditParam.Direction = System.Data.ParameterDirection.Input;
                foreignCreditParam.Precision = 15;
                foreignCreditParam.Scale = 0;
                if (_foreignCreditSet || !ForeignCredit.IsNull)
                {
                    foreignCreditParam.Value = ForeignCredit;
                }
                else
                {
                    foreignCreditParam.Value = 0.0;
                }

                // @Description is an input only parameter
                System.Data.SqlClient.SqlParameter descriptionParam = cmd.Parameters.Add("@Description", System.Data.SqlDbType.VarChar);
                descriptionParam.Direction = System.Data.ParameterDirection.Input;
                descriptionParam.Size = 100;
                // A Null Description assigned through the setter reaches the procedure as a
                // database null, while an untouched one arrives as an empty string.
                if (_descriptionSet || !Description.IsNull)
                {
                    descriptionParam.Value = Description;
                }
                else
                {
                    descriptionParam.Value = string.Empty;
                }

                // @TaxTypeID is an input only parameter
                System.Data.SqlClient.SqlParameter taxTypeIDParam = cmd.Parameters.Add("@TaxTypeID", System.Data.SqlDbType.Int);
                taxTypeIDParam.Direction = System.Data.ParameterDirection.Input;
                if (_taxTypeIDSet || !TaxTypeID.IsNull)
                {
                    taxTypeIDParam.Value = TaxTypeID;
                }
                else
                {
                    taxTypeIDParam.Value = 0;
                }

                // @Reference is an input only parameter
                System.Data.SqlClient.SqlParameter referenceParam = cmd.Parameters.Add("@Reference", System.Data.SqlDbType.VarChar);
                referenceParam.Direction = System.Data.ParameterDirection.Input;
                referenceParam.Size = 50;
                // Reference, Order_No, ExtOrderNum, AuditNumber and Reference2 share this pattern
                // with Size 50.
                if (_referenceSet || !Reference.IsNull)
                {
                    referenceParam.Value = Reference;
                }
                else
                {
                    referenceParam.Value = string.Empty;
                }

                // @Order_No is an input only parameter
                System.Data.SqlClient.SqlParameter order_NoParam = cmd.Parameters.Add("@Order_No", System.Data.SqlDbType.VarChar);
                order_NoParam.Direction = System.Data.ParameterDirection.Input;
                order_NoParam.Size = 50;
                if (_order_NoSet || !Order_No.IsNull)
                {
                    order_NoParam.Value = Order_No;
                }
                else
                {
                    order_NoParam.Value = string.Empty;
                }

                // @ExtOrderNum is an input only parameter
                System.Data.SqlClient.SqlParameter extOrderNumParam = cmd.Parameters.Add("@ExtOrderNum", System.Data.SqlDbType.VarChar);
                extOrderNumParam.Direction = System.Data.ParameterDirection.Input;
                extOrderNumParam.Size = 50;
                if (_extOrderNumSet || !ExtOrderNum.IsNull)
                {
                    extOrderNumParam.Value = ExtOrderNum;
                }
                else
                {
                    extOrderNumParam.Value = string.Empty;
                }

                // @AuditNumber is an input only parameter
                System.Data.SqlClient.SqlParameter auditNumberParam = cmd.Parameters.Add("@AuditNumber", System.Data.SqlDbType.VarChar);
                auditNumberParam.Direction = System.Data.ParameterDirection.Input;
                auditNumberParam.Size = 50;
                if (_auditNumberSet || !AuditNumber.IsNull)
                {
                    auditNumberParam.Value = AuditNumber;
                }
                else
                {
                    auditNumberParam.Value = string.Empty;
                }

                // @Tax_Amount is an input only parameter
                System.Data.SqlClient.SqlParameter tax_AmountParam = cmd.Parameters.Add("@Tax_Amount", System.Data.SqlDbType.Float);
                tax_AmountParam.Direction = System.Data.ParameterDirection.Input;
                tax_AmountParam.Precision = 15;
                tax_AmountParam.Scale = 0;
                // Tax amounts fall back to 0.0 like the other Float parameters.
                if (_tax_AmountSet || !Tax_Amount.IsNull)
                {
                    tax_AmountParam.Value = Tax_Amount;
                }
                else
                {
                    tax_AmountParam.Value = 0.0;
                }

                // @ForeignTaxAmount is an input only parameter
                System.Data.SqlClient.SqlParameter foreignTaxAmountParam = cmd.Parameters.Add("@ForeignTaxAmount", System.Data.SqlDbType.Float);
                foreignTaxAmountParam.Direction = System.Data.ParameterDirection.Input;
                foreignTaxAmountParam.Precision = 15;
                foreignTaxAmountParam.Scale = 0;
                if (_foreignTaxAmountSet || !ForeignTaxAmount.IsNull)
                {
                    foreignTaxAmountParam.Value = ForeignTaxAmount;
                }
                else
                {
                    foreignTaxAmountParam.Value = 0.0;
                }

                // @Project is an input only parameter
                System.Data.SqlClient.SqlParameter projectParam = cmd.Parameters.Add("@Project", System.Data.SqlDbType.Int);
                projectParam.Direction = System.Data.ParameterDirection.Input;
                if (_projectSet || !Project.IsNull)
                {
                    projectParam.Value = Project;
                }
                else
                {
                    projectParam.Value = 0;
                }

                // @Outstanding is an input only parameter
                System.Data.SqlClient.SqlParameter outstandingParam = cmd.Parameters.Add("@Outstanding", System.Data.SqlDbType.Float);
                outstandingParam.Direction = System.Data.ParameterDirection.Input;
                outstandingParam.Precision = 15;
                outstandingParam.Scale = 0;
                // Outstanding falls back to 0.0 and is not computed from Debit or Credit here.
                if (_outstandingSet || !Outstanding.IsNull)
                {
                    outstandingParam.Value = Outstanding;
                }
                else
                {
                    outstandingParam.Value = 0.0;
                }

                // @ForeignOutstanding is an input only parameter
                System.Data.SqlClient.SqlParameter foreignOutstandingParam = cmd.Parameters.Add("@ForeignOutstanding", System.Data.SqlDbType.Float);
                foreignOutstandingParam.Direction = System.Data.ParameterDirection.Input;
                foreignOutstandingParam.Precision = 15;
                foreignOutstandingParam.Scale = 0;
                if (_foreignOutstandingSet || !ForeignOutstanding.IsNull)
                {
                    foreignOutstandingParam.Value = ForeignOutstanding;
                }
                else
                {
                    foreignOutstandingParam.Value = 0.0;
                }

                // @InvNumKey is an input only parameter
                System.Data.SqlClient.SqlParameter invNumKeyParam = cmd.Parameters.Add("@InvNumKey", System.Data.SqlDbType.BigInt);
                invNumKeyParam.Direction = System.Data.ParameterDirection.Input;
                // The BigInt fallback is a boxed int 0; SqlClient converts it to the BigInt type
                // of the parameter.
                if (_invNumKeySet || !InvNumKey.IsNull)
                {
                    invNumKeyParam.Value = InvNumKey;
                }
                else
                {
                    invNumKeyParam.Value = 0;
                }

                // @UserName is an input only parameter
                System.Data.SqlClient.SqlParameter userNameParam = cmd.Parameters.Add("@UserName", System.Data.SqlDbType.VarChar);
                userNameParam.Direction = System.Data.ParameterDirection.Input;
                userNameParam.Size = 20;
                // Size 20 limits what is transmitted for @UserName.
                if (_userNameSet || !UserName.IsNull)
                {
                    userNameParam.Value = UserName;
                }
                else
                {
                    userNameParam.Value = string.Empty;
                }

                // @Reference2 is an input only parameter
                System.Data.SqlClient.SqlParameter reference2Param = cmd.Parameters.Add("@Reference2", System.Data.SqlDbType.VarChar);
                reference2Param.Direction = System.Data.ParameterDirection.Input;
                reference2Param.Size = 50;
                if (_reference2Set || !Reference2.IsNull)
                {
                    reference2Param.Value = Reference2;
                }
                else
                {
                    reference2Param.Value = string.Empty;
                }

                // @SettlementTermsID is an input only parameter
                System.Data.SqlClient.SqlParameter settlementTermsIDParam = cmd.Parameters.Add("@SettlementTermsID", System.Data.SqlDbType.Int);
                settlementTermsIDParam.Direction = System.Data.ParameterDirection.Input;
                // SettlementTermsID, TxBranchID and GLTaxAccountID each fall back to 0
                // independently.
                if (_settlementTermsIDSet || !SettlementTermsID.IsNull)
                {
                    settlementTermsIDParam.Value = SettlementTermsID;
                }
                else
                {
                    settlementTermsIDParam.Value = 0;
                }

                // @TxBranchID is an input only parameter
                System.Data.SqlClient.SqlParameter txBranchIDParam = cmd.Parameters.Add("@TxBranchID", System.Data.SqlDbType.Int);
                txBranchIDParam.Direction = System.Data.ParameterDirection.Input;
                if (_txBranchIDSet || !TxBranchID.IsNull)
                {
                    txBranchIDParam.Value = TxBranchID;
                }
                else
                {
                    txBranchIDParam.Value = 0;
                }

                // @GLTaxAccountID is an input only parameter
                System.Data.SqlClient.SqlParameter gLTaxAccountIDParam = cmd.Parameters.Add("@GLTaxAccountID", System.Data.SqlDbType.Int);
                gLTaxAccountIDParam.Direction = System.Data.ParameterDirection.Input;
                if (_gLTaxAccountIDSet || !GLTaxAccountID.IsNull)
                {
                    gLTaxAccountIDParam.Value = GLTaxAccountID;
                }
                else
                {
                    gLTaxAccountIDParam.Value = 0;
                }

                // @cLineUserFields is an input only parameter
                System.Data.SqlClient.SqlParameter cLineUserFieldsParam = cmd.Parameters.Add("@cLineUserFields", System.Data.SqlDbType.VarChar);
                cLineUserFieldsParam.Direction = System.Data.ParameterDirection.Input;
                // The four large string parameters (@cLineUserFields and @SagePayExtra1 to 3) use
                // Size int.MaxValue instead of a fixed width.
                cLineUserFieldsParam.Size = int.MaxValue;
                if (_cLineUserFieldsSet || !cLineUserFields.IsNull)
                {
                    cLineUserFieldsParam.Value = cLineUserFields;
                }
                else
                {
                    cLineUserFieldsParam.Value = string.Empty;
                }

                // @SagePayExtra1 is an input only parameter
                System.Data.SqlClient.SqlParameter sagePayExtra1Param = cmd.Parameters.Add("@SagePayExtra1", System.Data.SqlDbType.VarChar);
                sagePayExtra1Param.Direction = System.Data.ParameterDirection.Input;
                sagePayExtra1Param.Size = int.MaxValue;
                if (_sagePayExtra1Set || !SagePayExtra1.IsNull)
                {
                    sagePayExtra1Param.Value = SagePayExtra1;
                }
                else
                {
                    sagePayExtra1Param.Value = string.Empty;
                }

                // @SagePayExtra2 is an input only parameter
                System.Data.SqlClient.SqlParameter sagePayExtra2Param = cmd.Parameters.Add("@SagePayExtra2", System.Data.SqlDbType.VarChar);
                sagePayExtra2Param.Direction = System.Data.ParameterDirection.Input;
                sagePayExtra2Param.Size = int.MaxValue;
                if (_sagePayExtra2Set || !SagePayExtra2.IsNull)
                {
                    sagePayExtra2Param.Value = SagePayExtra2;
                }
                else
                {
                    sagePayExtra2Param.Value = string.Empty;
                }

                // @SagePayExtra3 is an input only parameter
                System.Data.SqlClient.SqlParameter sagePayExtra3Param = cmd.Parameters.Add("@SagePayExtra3", System.Data.SqlDbType.VarChar);
                sagePayExtra3Param.Direction = System.Data.ParameterDirection.Input;
                sagePayExtra3Param.Size = int.MaxValue;
                if (_sagePayExtra3Set || !SagePayExtra3.IsNull)
                {
                    sagePayExtra3Param.Value = SagePayExtra3;
                }
                else
                {
                    sagePayExtra3Param.Value = string.Empty;
                }

                // @cHash is an input only parameter
                System.Data.SqlClient.SqlParameter cHashParam = cmd.Parameters.Add("@cHash", System.Data.SqlDbType.VarChar);
                cHashParam.Direction = System.Data.ParameterDirection.Input;
                cHashParam.Size = 200;
                // @cHash is sent with Size 200 and, like the other strings, falls back to an empty
                // string when untouched.
                if (_cHashSet || !cHash.IsNull)
                {
                    cHashParam.Value = cHash;
                }
                else
                {
                    cHashParam.Value = string.Empty;
                }

                // @iKeyVersion is an input only parameter
                System.Data.SqlClient.SqlParameter iKeyVersionParam = cmd.Parameters.Add("@iKeyVersion", System.Data.SqlDbType.Int);
                iKeyVersionParam.Direction = System.Data.ParameterDirection.Input;
                // The last parameter added. The procedure matches parameters by name, so the order
                // in which they are added does not matter.
                if (_iKeyVersionSet || !iKeyVersion.IsNull)
                {
                    iKeyVersionParam.Value = iKeyVersion;
                }
                else
                {
                    iKeyVersionParam.Value = 0;
                }

                // Execute the procedure
                System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspPostAPTrans");

                // Opens only a Closed connection; any other state is used as it is.
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }

                // Use the existing transaction if it's available				
                if (DatabaseContext.DBTransaction != null)
                {
                    // Read again after opening, so the command carries whichever transaction the
                    // context holds at this point.
                    cmd.Transaction = DatabaseContext.DBTransaction;
                }

                // Receives the fully built command, with every parameter in place, just before it
                // is executed or streamed.
                OnBeforeExecute(cmd);

                // When OutputSqlToStream is true the command goes to AddCommandToStream and
                // ExecuteNonQuery is not called here, so _recordsAffected is left as it was.
                if (Defaults.OutputSqlToStream)
                {
                    Defaults.AddCommandToStream(cmd);
                }
                else
                {
                    _recordsAffected = cmd.ExecuteNonQuery();
                }

                // A return parameter's Value stays null until a real execution fills it. In
                // streamed mode, _returnValue therefore stays at the 0 set above.
                if (returnParam.Value != null && returnParam.Value != System.DBNull.Value)
                {
                    _returnValue = (int)returnParam.Value;
                }
                // In streamed mode the parameter still holds the value placed on it above. For an
                // untouched AutoIdx that is 0L, which comes back through SqlValue as SqlInt64 0,
                // so AutoIdx becomes 0.
                if ((autoIdxParam != null) && (autoIdxParam.Value != null))
                {
                    if (autoIdxParam.Value != System.DBNull.Value)
                    {
                        // SqlValue keeps the SqlInt64 type. For example, an output of 1042 leaves
                        // AutoIdx = 1042, with its flag raised for any later run.
                        AutoIdx = (System.Data.SqlTypes.SqlInt64)autoIdxParam.SqlValue;
                    }
                    else
                    {
                        // A database null output becomes SqlInt64.Null, and Exec then hands that
                        // back to its caller's ref variable.
                        AutoIdx = System.Data.SqlTypes.SqlInt64.Null;
                    }
                }
                else
                {
                    AutoIdx = System.Data.SqlTypes.SqlInt64.Null;
                }
            }
            finally
            {
                // Disposes only the command; the shared connection and transaction stay with
                // DatabaseContext.
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Create a PostAPTrans object and execute the _bspPostAPTrans stored procedure
        /// </summary>
        public static void Exec(
#pragma warning disable 1591	// Disable missing XML comment warning
#pragma warning disable CS1574
#pragma warning disable CS0419
            System.Data.SqlTypes.SqlDateTime txDate, 
            System.Data.SqlTypes.SqlString id, 
            System.Data.SqlTypes.SqlInt32 accountLink, 
            System.Data.SqlTypes.SqlInt32 trCodeID, 
            System.Data.SqlTypes.SqlDouble debit, 
            System.Data.SqlTypes.SqlDouble credit, 
            System.Data.SqlTypes.SqlInt32 currencyID, 
            System.Data.SqlTypes.SqlDouble exchangeRate, 
            System.Data.SqlTypes.SqlDouble foreignDebit, 
            System.Data.SqlTypes.SqlDouble foreignCredit, 
            System.Data.SqlTypes.SqlString description, 
            System.Data.SqlTypes.SqlInt32 taxTypeID, 
            System.Data.SqlTypes.SqlString reference, 
            System.Data.SqlTypes.SqlString order_No, 
            System.Data.SqlTypes.SqlString extOrderNum, 
            System.Data.SqlTypes.SqlString auditNumber, 
            System.Data.SqlTypes.SqlDouble tax_Amount, 
            System.Data.SqlTypes.SqlDouble foreignTaxAmount, 
            System.Data.SqlTypes.SqlInt32 project, 
            System.Data.SqlTypes.SqlDouble outstanding, 
            System.Data.SqlTypes.SqlDouble foreignOutstanding, 
            System.Data.SqlTypes.SqlInt64 invNumKey, 
            System.Data.SqlTypes.SqlString userName, 
            System.Data.SqlTypes.SqlString reference2, 
            System.Data.SqlTypes.SqlInt32 settlementTermsID, 
            System.Data.SqlTypes.SqlInt32 txBranchID, 
            System.Data.SqlTypes.SqlInt32 gLTaxAccountID, 
            System.Data.SqlTypes.SqlString cLineUserFields, 
            System.Data.SqlTypes.SqlString sagePayExtra1, 
            System.Data.SqlTypes.SqlString sagePayExtra2, 
            System.Data.SqlTypes.SqlString sagePayExtra3, 
            System.Data.SqlTypes.SqlString cHash, 
            System.Data.SqlTypes.SqlInt32 iKeyVersion, 
            ref System.Data.SqlTypes.SqlInt64 autoIdx
#pragma warning restore 1591	// Restore missing XML comment warning
#pragma warning restore CS1574
#pragma warning restore CS0419
        )
        {
            // A fresh instance per call, so no flags or values carry over from earlier calls.
            PostAPTrans proc = new PostAPTrans();

            // Every property is assigned, Null arguments included, which raises every set flag.
            // Execute therefore sends each argument as given, with nulls as database nulls, and
            // none of its defaults apply. Because autoIdx is assigned too, @AutoIdx always goes
            // out as InputOutput.
            proc.AutoIdx = autoIdx;
            proc.TxDate = txDate;
            proc.Id = id;
            proc.AccountLink = accountLink;
            proc.TrCodeID = trCodeID;
            proc.Debit = debit;
            proc.Credit = credit;
            proc.CurrencyID = currencyID;
            proc.ExchangeRate = exchangeRate;
            proc.ForeignDebit = foreignDebit;
            proc.ForeignCredit = foreignCredit;
            proc.Description = description;
            proc.TaxTypeID = taxTypeID;
            proc.Reference = reference;
            proc.Order_No = order_No;
            proc.ExtOrderNum = extOrderNum;
            proc.AuditNumber = auditNumber;
            proc.Tax_Amount = tax_Amount;
            proc.ForeignTaxAmount = foreignTaxAmount;
            proc.Project = project;
            proc.Outstanding = outstanding;
            proc.ForeignOutstanding = foreignOutstanding;
            proc.InvNumKey = invNumKey;
            proc.UserName = userName;
            proc.Reference2 = reference2;
            proc.SettlementTermsID = settlementTermsID;
            proc.TxBranchID = txBranchID;
            proc.GLTaxAccountID = gLTaxAccountID;
            proc.cLineUserFields = cLineUserFields;
            proc.SagePayExtra1 = sagePayExtra1;
            proc.SagePayExtra2 = sagePayExtra2;
            proc.SagePayExtra3 = sagePayExtra3;
            proc.cHash = cHash;
            proc.iKeyVersion = iKeyVersion;
            // If Execute throws, the exception propagates before the copy below, so the caller's
            // autoIdx variable is left unchanged.
            proc.Execute();

            // Copies the @AutoIdx output, or Null, back into the caller's variable. ReturnValue
            // and RecordsAffected are not passed back by this method.
            autoIdx = proc.AutoIdx;
        }

        /// <summary>
        /// Clone this object.
        /// </summary>
        public object Clone()
        {
            // Every field is a value type (int, bool or a SqlTypes struct), so the copy gets its
            // own values and set flags. Changing or executing the clone leaves this instance
            // untouched.
            return this.MemberwiseClone();
        }
        #endregion
    }
    // --------------------------------------------------------------------------------------------------
}
