/*
 * Wraps one call to the stored procedure that posts a point-of-sale tender row and hands back the
 * new row's identity through an output parameter. Each procedure parameter is held as a SqlTypes
 * value paired with a bool flag that its property setter raises. Execute reads both for each
 * parameter to decide whether to send the caller's value, a SQL NULL, or a fixed default such as
 * 0, an empty string, false or the current time. Execute takes the shared connection, transaction
 * and timeout from DatabaseContext, opens the connection when it is closed, and runs the command
 * or only writes it to the SQL stream. It then copies the return code and the identity back into
 * the object. The static Exec builds an object, sets every property, executes it and passes the
 * identity out through its ref argument, while Clone yields a copy with the same values and flags.
 */
#pragma warning disable 1591

namespace SyreTra.Internal.Database
{
    
    
    internal class PostPOSTender : SprocWrapperBase, System.ICloneable
    {
        
        #region Properties

        /// <summary>
        /// Starts at -1 and changes only when Execute actually runs the command. It is not reset at
        /// the start of Execute, so a streamed-only call leaves the earlier count in place, which
        /// is -1 for a fresh object.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Reset to 0 at the start of every Execute and overwritten only when the procedure hands
        /// back a non-null return status, so a null status or a streamed-only command leaves it at
        /// 0.
        /// </summary>
        protected int _returnValue = 0;
        protected System.Data.SqlTypes.SqlInt64 _idPOSTender = System.Data.SqlTypes.SqlInt64.Null;
        /// <summary>
        /// Each Set flag here pairs with the field just above it; it turns true on the first
        /// property assignment and is never cleared. Execute treats a set field as the caller's
        /// choice, so an assigned Null goes to the procedure as SQL NULL, while an unassigned Null
        /// field is replaced by a type default.
        /// </summary>
        protected bool _idPOSTenderSet = false;
        protected System.Data.SqlTypes.SqlInt64 _iPOSTransactionID = System.Data.SqlTypes.SqlInt64.Null;
        protected bool _iPOSTransactionIDSet = false;
        protected System.Data.SqlTypes.SqlInt32 _iTenderTypeID = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _iTenderTypeIDSet = false;
        /// <summary>
        /// Tender amount, sent as a SQL float. When never assigned, Execute sends 0.0 rather than
        /// NULL.
        /// </summary>
        protected System.Data.SqlTypes.SqlDouble _fAmount = System.Data.SqlTypes.SqlDouble.Null;
        protected bool _fAmountSet = false;
        protected System.Data.SqlTypes.SqlString _cNarrative = System.Data.SqlTypes.SqlString.Null;
        protected bool _cNarrativeSet = false;
        protected System.Data.SqlTypes.SqlString _cCardNumber = System.Data.SqlTypes.SqlString.Null;
        protected bool _cCardNumberSet = false;
        protected System.Data.SqlTypes.SqlString _cCardHolder = System.Data.SqlTypes.SqlString.Null;
        protected bool _cCardHolderSet = false;
        /// <summary>
        /// Unlike the numeric and string fields, an unassigned expiry date is not sent as a zero
        /// value; Execute substitutes DateTime.Now at the moment it builds the parameter.
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _dExpiryDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected bool _dExpiryDateSet = false;
        protected System.Data.SqlTypes.SqlString _cEMVApplicationID = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEMVApplicationIDSet = false;
        protected System.Data.SqlTypes.SqlString _cEMVVerification = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEMVVerificationSet = false;
        protected System.Data.SqlTypes.SqlString _cEMVTrCertificate = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEMVTrCertificateSet = false;
        protected System.Data.SqlTypes.SqlString _cEMVApplLabel = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEMVApplLabelSet = false;
        protected System.Data.SqlTypes.SqlString _cCardType = System.Data.SqlTypes.SqlString.Null;
        protected bool _cCardTypeSet = false;
        protected System.Data.SqlTypes.SqlString _cAuthCode = System.Data.SqlTypes.SqlString.Null;
        protected bool _cAuthCodeSet = false;
        /// <summary>
        /// Same rule as the expiry date: left unassigned, Execute sends the local time of the call.
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _dEFTDateTime = System.Data.SqlTypes.SqlDateTime.Null;
        protected bool _dEFTDateTimeSet = false;
        protected System.Data.SqlTypes.SqlString _cEMVTSI = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEMVTSISet = false;
        protected System.Data.SqlTypes.SqlString _cEFTBudgetPeriod = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEFTBudgetPeriodSet = false;
        protected System.Data.SqlTypes.SqlString _cAuthorisationID = System.Data.SqlTypes.SqlString.Null;
        protected bool _cAuthorisationIDSet = false;
        protected System.Data.SqlTypes.SqlString _cInstitutionID = System.Data.SqlTypes.SqlString.Null;
        protected bool _cInstitutionIDSet = false;
        protected System.Data.SqlTypes.SqlString _cTransactionType = System.Data.SqlTypes.SqlString.Null;
        protected bool _cTransactionTypeSet = false;
        protected System.Data.SqlTypes.SqlString _cAccountType = System.Data.SqlTypes.SqlString.Null;
        protected bool _cAccountTypeSet = false;
        protected System.Data.SqlTypes.SqlString _cE0210RespCode = System.Data.SqlTypes.SqlString.Null;
        protected bool _cE0210RespCodeSet = false;
        protected System.Data.SqlTypes.SqlString _cE0202RespCode = System.Data.SqlTypes.SqlString.Null;
        protected bool _cE0202RespCodeSet = false;
        /// <summary>
        /// Bit parameter; Execute sends false when this was never assigned.
        /// </summary>
        protected System.Data.SqlTypes.SqlBoolean _bChipCard = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _bChipCardSet = false;
        protected System.Data.SqlTypes.SqlString _cEFTReferenceNumber = System.Data.SqlTypes.SqlString.Null;
        protected bool _cEFTReferenceNumberSet = false;
        protected System.Data.SqlTypes.SqlBoolean _bManualEFT = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _bManualEFTSet = false;
        /// <summary>
        /// Foreign-currency amount sent alongside fAmount; an unassigned value goes as 0.0, just as
        /// an unassigned iCurrencyID goes as 0.
        /// </summary>
        protected System.Data.SqlTypes.SqlDouble _fAmountForeign = System.Data.SqlTypes.SqlDouble.Null;
        protected bool _fAmountForeignSet = false;
        protected System.Data.SqlTypes.SqlInt32 _iCurrencyID = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _iCurrencyIDSet = false;
        protected System.Data.SqlTypes.SqlInt32 _branchID = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _branchIDSet = false;
        
        /// <summary>
        /// Holds the procedure's RETURN status from the last Execute. The internal setter lets code
        /// in this assembly overwrite it, and Exec does not pass it on to its caller.
        /// </summary>
        public int ReturnValue 
        { 
            get { return _returnValue; }
            internal set { _returnValue = value; }
        }

        /// <summary>
        /// Comes straight from ExecuteNonQuery, so it reflects whatever row counts the procedure
        /// reports. It has no setter.
        /// </summary>
        public int RecordsAffected
        { 
            get { return _recordsAffected; }
        }    

        /// <summary>OUTPUT Parameter</summary>
        public System.Data.SqlTypes.SqlInt64 idPOSTender
        {
            get
            {
                return _idPOSTender;
            }
            set
            {
                // Assigning here, even SqlInt64.Null, switches @idPOSTender from Output to
                // InputOutput on the next Execute.
                _idPOSTender = value;
                // Execute itself assigns through this property after the call, so this flag is
                // true after any Execute that returns normally.
                _idPOSTenderSet = true;
            }
        }







        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlInt64 iPOSTransactionID
        {
            get
            {
                return _iPOSTransactionID;
            }
            set
            {
                _iPOSTransactionID = value;
                // Links the tender to its POS transaction; left unassigned, Execute sends 0 as a
                // BigInt instead of NULL.
                _iPOSTransactionIDSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlInt32 iTenderTypeID
        {
            get
            {
                return _iTenderTypeID;
            }
            set
            {
                _iTenderTypeID = value;
                // Left unassigned, Execute sends tender type 0.
                _iTenderTypeIDSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlDouble fAmount
        {
            get
            {
                return _fAmount;
            }
            set
            {
                _fAmount = value;
                // Left unassigned, Execute sends an amount of 0.0.
                _fAmountSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cNarrative
        {
            get
            {
                return _cNarrative;
            }
            set
            {
                _cNarrative = value;
                // Sent as varchar with Size 1024; a 1500-character narrative reaches the procedure
                // as its first 1024 characters, and an unassigned one arrives as an empty string.
                _cNarrativeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cCardNumber
        {
            get
            {
                return _cCardNumber;
            }
            set
            {
                _cCardNumber = value;
                // Capped at 20 characters by the parameter Size; unassigned, it is sent as an
                // empty string.
                _cCardNumberSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cCardHolder
        {
            get
            {
                return _cCardHolder;
            }
            set
            {
                _cCardHolder = value;
                // Capped at 100 characters; unassigned, it is sent as an empty string.
                _cCardHolderSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlDateTime dExpiryDate
        {
            get
            {
                return _dExpiryDate;
            }
            set
            {
                _dExpiryDate = value;
                // Assigning SqlDateTime.Null here sends NULL, whereas never assigning it sends
                // DateTime.Now from the moment Execute runs.
                _dExpiryDateSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEMVApplicationID
        {
            get
            {
                return _cEMVApplicationID;
            }
            set
            {
                _cEMVApplicationID = value;
                // Capped at 40 characters; unassigned, it is sent as an empty string.
                _cEMVApplicationIDSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEMVVerification
        {
            get
            {
                return _cEMVVerification;
            }
            set
            {
                _cEMVVerification = value;
                // Capped at 10 characters; unassigned, it is sent as an empty string.
                _cEMVVerificationSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEMVTrCertificate
        {
            get
            {
                return _cEMVTrCertificate;
            }
            set
            {
                _cEMVTrCertificate = value;
                // Capped at 20 characters; unassigned, it is sent as an empty string.
                _cEMVTrCertificateSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEMVApplLabel
        {
            get
            {
                return _cEMVApplLabel;
            }
            set
            {
                _cEMVApplLabel = value;
                // Capped at 20 characters; unassigned, it is sent as an empty string.
                _cEMVApplLabelSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cCardType
        {
            get
            {
                return _cCardType;
            }
            set
            {
                _cCardType = value;
                // Capped at 200 characters; unassigned, it is sent as an empty string.
                _cCardTypeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cAuthCode
        {
            get
            {
                return _cAuthCode;
            }
            set
            {
                _cAuthCode = value;
                // Capped at 6 characters, so a 7-character value arrives as its first 6;
                // unassigned, it is sent as an empty string.
                _cAuthCodeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlDateTime dEFTDateTime
        {
            get
            {
                return _dEFTDateTime;
            }
            set
            {
                _dEFTDateTime = value;
                // Assigning SqlDateTime.Null sends NULL; never assigning it sends the local time
                // of the Execute call.
                _dEFTDateTimeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEMVTSI
        {
            get
            {
                return _cEMVTSI;
            }
            set
            {
                _cEMVTSI = value;
                // Capped at 4 characters; unassigned, it is sent as an empty string.
                _cEMVTSISet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEFTBudgetPeriod
        {
            get
            {
                return _cEFTBudgetPeriod;
            }
            set
            {
                _cEFTBudgetPeriod = value;
                // Capped at 2 characters; unassigned, it is sent as an empty string.
                _cEFTBudgetPeriodSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cAuthorisationID
        {
            get
            {
                return _cAuthorisationID;
            }
            set
            {
                _cAuthorisationID = value;
                // Capped at 6 characters; unassigned, it is sent as an empty string.
                _cAuthorisationIDSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cInstitutionID
        {
            get
            {
                return _cInstitutionID;
            }
            set
            {
                _cInstitutionID = value;
                // Capped at 11 characters; unassigned, it is sent as an empty string.
                _cInstitutionIDSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cTransactionType
        {
            get
            {
                return _cTransactionType;
            }
            set
            {
                _cTransactionType = value;
                // Capped at 2 characters; unassigned, it is sent as an empty string.
                _cTransactionTypeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cAccountType
        {
            get
            {
                return _cAccountType;
            }
            set
            {
                _cAccountType = value;
                // Capped at 2 characters; unassigned, it is sent as an empty string.
                _cAccountTypeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cE0210RespCode
        {
            get
            {
                return _cE0210RespCode;
            }
            set
            {
                _cE0210RespCode = value;
                // Capped at 2 characters; unassigned, it is sent as an empty string.
                _cE0210RespCodeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cE0202RespCode
        {
            get
            {
                return _cE0202RespCode;
            }
            set
            {
                _cE0202RespCode = value;
                // Capped at 2 characters; unassigned, it is sent as an empty string.
                _cE0202RespCodeSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlBoolean bChipCard
        {
            get
            {
                return _bChipCard;
            }
            set
            {
                _bChipCard = value;
                // Unassigned, it is sent as false; an assigned SqlBoolean.Null goes as NULL.
                _bChipCardSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlString cEFTReferenceNumber
        {
            get
            {
                return _cEFTReferenceNumber;
            }
            set
            {
                _cEFTReferenceNumber = value;
                // Capped at 20 characters; unassigned, it is sent as an empty string.
                _cEFTReferenceNumberSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlBoolean bManualEFT
        {
            get
            {
                return _bManualEFT;
            }
            set
            {
                _bManualEFT = value;
                // Unassigned, it is sent as false; an assigned SqlBoolean.Null goes as NULL.
                _bManualEFTSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlDouble fAmountForeign
        {
            get
            {
                return _fAmountForeign;
            }
            set
            {
                _fAmountForeign = value;
                // Unassigned, it is sent as 0.0.
                _fAmountForeignSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlInt32 iCurrencyID
        {
            get
            {
                return _iCurrencyID;
            }
            set
            {
                _iCurrencyID = value;
                // Unassigned, it is sent as 0.
                _iCurrencyIDSet = true;
            }
        }




        /// <summary>Parameter</summary>
        public System.Data.SqlTypes.SqlInt32 BranchID
        {
            get
            {
                return _branchID;
            }
            set
            {
                _branchID = value;
                // Unassigned, it is sent as 0.
                _branchIDSet = true;
            }
        }

        #endregion
        
        public PostPOSTender()
        {
        }

        #region Methods
        
        /// <summary>
        /// Executes the PostPOSTender stored procedure.
        /// The connection object must be valid and open. Any properties that were not explicitly set will result in the default value for the data type being passed to the stored procedure.
        /// </summary>
        virtual public void Execute()
        {
            // A new command is built on every call and disposed in the finally block. The
            // connection belongs to DatabaseContext and this method never closes it.
            System.Data.SqlClient.SqlCommand cmdExecute = new System.Data.SqlClient.SqlCommand();
            // Cleared first so a status from an earlier run cannot survive a call whose return
            // parameter comes back empty.
            _returnValue = 0;
            
            // Enlists the command in the context's current transaction, if any. SqlClient refuses
            // to run a command on a connection with a pending local transaction unless the command
            // carries that transaction.
            if (DatabaseContext.DBTransaction != null)
                cmdExecute.Transaction = DatabaseContext.DBTransaction;
            
            // Shared connection from DatabaseContext; it is opened further down only if it is
            // Closed.
            System.Data.SqlClient.SqlConnection cnExecute = DatabaseContext.DBConnection;
            
            try
            {
                cmdExecute.Connection = cnExecute;
                // Create the command and set its properties
                cmdExecute.CommandText = "[dbo].[_retspPostPOSTender]";
                // In StoredProcedure mode SqlClient calls the procedure by name and binds the
                // parameters below by name, so their order need not match the procedure's
                // declaration.
                cmdExecute.CommandType = System.Data.CommandType.StoredProcedure;
                // Timeout comes from the shared context rather than the SqlCommand default, so
                // every wrapper using DatabaseContext waits the same length of time.
                cmdExecute.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
                // Add the parameters for the stored procedure
                System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = cmdExecute.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                // The status is only filled in after execution if a parameter with ReturnValue
                // direction exists on the command.
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                // @idPOSTender is always added: as InputOutput when the caller assigned
                // idPOSTender, otherwise as Output.
                System.Data.SqlClient.SqlParameter parameteridPOSTender = cmdExecute.Parameters.Add("@idPOSTender", System.Data.SqlDbType.BigInt);
                if (_idPOSTenderSet) {
                    parameteridPOSTender.Direction = System.Data.ParameterDirection.InputOutput;}
                else {
                    parameteridPOSTender.Direction = System.Data.ParameterDirection.Output;}
                // The second half of the test also counts a non-null field that was written
                // without the property, such as a derived class writing the protected field. After
                // execution this parameter holds what the procedure wrote, not this input.
                if (_idPOSTenderSet || !idPOSTender.IsNull) {
                    parameteridPOSTender.Value = idPOSTender;}
                else {
                    // Default used when idPOSTender was never assigned and is Null.
                    parameteridPOSTender.Value = (long)(0);}
                System.Data.SqlClient.SqlParameter parameteriPOSTransactionID = cmdExecute.Parameters.Add("@iPOSTransactionID", System.Data.SqlDbType.BigInt);
                parameteriPOSTransactionID.Direction = System.Data.ParameterDirection.Input;
                // Every input below follows this rule: a set or non-null value is passed as is,
                // with a set Null becoming SQL NULL, and otherwise a fixed default is sent. The
                // procedure therefore never sees NULL for a parameter the caller left alone.
                if (_iPOSTransactionIDSet || !iPOSTransactionID.IsNull) {
                    parameteriPOSTransactionID.Value = iPOSTransactionID;}
                else {
                    parameteriPOSTransactionID.Value = (long)(0);}
                System.Data.SqlClient.SqlParameter parameteriTenderTypeID = cmdExecute.Parameters.Add("@iTenderTypeID", System.Data.SqlDbType.Int);
                parameteriTenderTypeID.Direction = System.Data.ParameterDirection.Input;
                if (_iTenderTypeIDSet || !iTenderTypeID.IsNull) {
                    parameteriTenderTypeID.Value = iTenderTypeID;}
                else {
                    parameteriTenderTypeID.Value = (int)(0);}
                System.Data.SqlClient.SqlParameter parameterfAmount = cmdExecute.Parameters.Add("@fAmount", System.Data.SqlDbType.Float);
                parameterfAmount.Direction = System.Data.ParameterDirection.Input;
                // Precision and Scale matter to SqlClient only for decimal values, so the float
                // amount travels as a plain double.
                parameterfAmount.Precision = ((byte)(15));
                parameterfAmount.Scale = ((byte)(0));
                if (_fAmountSet || !fAmount.IsNull) {
                    parameterfAmount.Value = fAmount;}
                else {
                    parameterfAmount.Value = (double)(0);}
                System.Data.SqlClient.SqlParameter parametercNarrative = cmdExecute.Parameters.Add("@cNarrative", System.Data.SqlDbType.VarChar);
                parametercNarrative.Direction = System.Data.ParameterDirection.Input;
                // Size caps what SqlClient sends for each varchar parameter; longer strings are
                // cut to this many characters rather than rejected.
                parametercNarrative.Size = 1024;
                if (_cNarrativeSet || !cNarrative.IsNull) {
                    parametercNarrative.Value = cNarrative;}
                else {
                    // Empty-string default, used for every unassigned varchar parameter.
                    parametercNarrative.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercCardNumber = cmdExecute.Parameters.Add("@cCardNumber", System.Data.SqlDbType.VarChar);
                parametercCardNumber.Direction = System.Data.ParameterDirection.Input;
                parametercCardNumber.Size = 20;
                if (_cCardNumberSet || !cCardNumber.IsNull) {
                    parametercCardNumber.Value = cCardNumber;}
                else {
                    parametercCardNumber.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercCardHolder = cmdExecute.Parameters.Add("@cCardHolder", System.Data.SqlDbType.VarChar);
                parametercCardHolder.Direction = System.Data.ParameterDirection.Input;
                parametercCardHolder.Size = 100;
                if (_cCardHolderSet || !cCardHolder.IsNull) {
                    parametercCardHolder.Value = cCardHolder;}
                else {
                    parametercCardHolder.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parameterdExpiryDate = cmdExecute.Parameters.Add("@dExpiryDate", System.Data.SqlDbType.DateTime);
                parameterdExpiryDate.Direction = System.Data.ParameterDirection.Input;
                if (_dExpiryDateSet || !dExpiryDate.IsNull) {
                    parameterdExpiryDate.Value = dExpiryDate;}
                else {
                    // DateTime.Now is read while the parameter is being built, so an unassigned
                    // expiry date takes the local time of this call.
                    parameterdExpiryDate.Value = System.DateTime.Now;}
                System.Data.SqlClient.SqlParameter parametercEMVApplicationID = cmdExecute.Parameters.Add("@cEMVApplicationID", System.Data.SqlDbType.VarChar);
                parametercEMVApplicationID.Direction = System.Data.ParameterDirection.Input;
                parametercEMVApplicationID.Size = 40;
                if (_cEMVApplicationIDSet || !cEMVApplicationID.IsNull) {
                    parametercEMVApplicationID.Value = cEMVApplicationID;}
                else {
                    parametercEMVApplicationID.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercEMVVerification = cmdExecute.Parameters.Add("@cEMVVerification", System.Data.SqlDbType.VarChar);
                parametercEMVVerification.Direction = System.Data.ParameterDirection.Input;
                parametercEMVVerification.Size = 10;
                if (_cEMVVerificationSet || !cEMVVerification.IsNull) {
                    parametercEMVVerification.Value = cEMVVerification;}
                else {
                    parametercEMVVerification.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercEMVTrCertificate = cmdExecute.Parameters.Add("@cEMVTrCertificate", System.Data.SqlDbType.VarChar);
                parametercEMVTrCertificate.Direction = System.Data.ParameterDirection.Input;
                parametercEMVTrCertificate.Size = 20;
                if (_cEMVTrCertificateSet || !cEMVTrCertificate.IsNull) {
                    parametercEMVTrCertificate.Value = cEMVTrCertificate;}
                else {
                    parametercEMVTrCertificate.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercEMVApplLabel = cmdExecute.Parameters.Add("@cEMVApplLabel", System.Data.SqlDbType.VarChar);
                parametercEMVApplLabel.Direction = System.Data.ParameterDirection.Input;
                parametercEMVApplLabel.Size = 20;
                if (_cEMVApplLabelSet || !cEMVApplLabel.IsNull) {
                    parametercEMVApplLabel.Value = cEMVApplLabel;}
                else {
                    parametercEMVApplLabel.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercCardType = cmdExecute.Parameters.Add("@cCardType", System.Data.SqlDbType.VarChar);
                parametercCardType.Direction = System.Data.ParameterDirection.Input;
                parametercCardType.Size = 200;
                if (_cCardTypeSet || !cCardType.IsNull) {
                    parametercCardType.Value = cCardType;}
                else {
                    parametercCardType.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercAuthCode = cmdExecute.Parameters.Add("@cAuthCode", System.Data.SqlDbType.VarChar);
                parametercAuthCode.Direction = System.Data.ParameterDirection.Input;
                // With Size 6, an authorisation code of "1234567" reaches the procedure as
                // "123456".
                parametercAuthCode.Size = 6;
                if (_cAuthCodeSet || !cAuthCode.IsNull) {
                    parametercAuthCode.Value = cAuthCode;}
                else {
                    parametercAuthCode.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parameterdEFTDateTime = cmdExecute.Parameters.Add("@dEFTDateTime", System.Data.SqlDbType.DateTime);
                parameterdEFTDateTime.Direction = System.Data.ParameterDirection.Input;
                if (_dEFTDateTimeSet || !dEFTDateTime.IsNull) {
                    parameterdEFTDateTime.Value = dEFTDateTime;}
                else {
                    // Same DateTime.Now substitution as the expiry date, read a moment later in
                    // the same call.
                    parameterdEFTDateTime.Value = System.DateTime.Now;}
                System.Data.SqlClient.SqlParameter parametercEMVTSI = cmdExecute.Parameters.Add("@cEMVTSI", System.Data.SqlDbType.VarChar);
                parametercEMVTSI.Direction = System.Data.ParameterDirection.Input;
                parametercEMVTSI.Size = 4;
                if (_cEMVTSISet || !cEMVTSI.IsNull) {
                    parametercEMVTSI.Value = cEMVTSI;}
                else {
                    parametercEMVTSI.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercEFTBudgetPeriod = cmdExecute.Parameters.Add("@cEFTBudgetPeriod", System.Data.SqlDbType.VarChar);
                parametercEFTBudgetPeriod.Direction = System.Data.ParameterDirection.Input;
                parametercEFTBudgetPeriod.Size = 2;
                if (_cEFTBudgetPeriodSet || !cEFTBudgetPeriod.IsNull) {
                    parametercEFTBudgetPeriod.Value = cEFTBudgetPeriod;}
                else {
                    parametercEFTBudgetPeriod.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercAuthorisationID = cmdExecute.Parameters.Add("@cAuthorisationID", System.Data.SqlDbType.VarChar);
                parametercAuthorisationID.Direction = System.Data.ParameterDirection.Input;
                parametercAuthorisationID.Size = 6;
                if (_cAuthorisationIDSet || !cAuthorisationID.IsNull) {
                    parametercAuthorisationID.Value = cAuthorisationID;}
                else {
                    parametercAuthorisationID.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercInstitutionID = cmdExecute.Parameters.Add("@cInstitutionID", System.Data.SqlDbType.VarChar);
                parametercInstitutionID.Direction = System.Data.ParameterDirection.Input;
                parametercInstitutionID.Size = 11;
                if (_cInstitutionIDSet || !cInstitutionID.IsNull) {
                    parametercInstitutionID.Value = cInstitutionID;}
                else {
                    parametercInstitutionID.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercTransactionType = cmdExecute.Parameters.Add("@cTransactionType", System.Data.SqlDbType.VarChar);
                parametercTransactionType.Direction = System.Data.ParameterDirection.Input;
                parametercTransactionType.Size = 2;
                if (_cTransactionTypeSet || !cTransactionType.IsNull) {
                    parametercTransactionType.Value = cTransactionType;}
                else {
                    parametercTransactionType.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercAccountType = cmdExecute.Parameters.Add("@cAccountType", System.Data.SqlDbType.VarChar);
                parametercAccountType.Direction = System.Data.ParameterDirection.Input;
                parametercAccountType.Size = 2;
                if (_cAccountTypeSet || !cAccountType.IsNull) {
                    parametercAccountType.Value = cAccountType;}
                else {
                    parametercAccountType.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercE0210RespCode = cmdExecute.Parameters.Add("@cE0210RespCode", System.Data.SqlDbType.VarChar);
                parametercE0210RespCode.Direction = System.Data.ParameterDirection.Input;
                parametercE0210RespCode.Size = 2;
                if (_cE0210RespCodeSet || !cE0210RespCode.IsNull) {
                    parametercE0210RespCode.Value = cE0210RespCode;}
                else {
                    parametercE0210RespCode.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parametercE0202RespCode = cmdExecute.Parameters.Add("@cE0202RespCode", System.Data.SqlDbType.VarChar);
                parametercE0202RespCode.Direction = System.Data.ParameterDirection.Input;
                parametercE0202RespCode.Size = 2;
                if (_cE0202RespCodeSet || !cE0202RespCode.IsNull) {
                    parametercE0202RespCode.Value = cE0202RespCode;}
                else {
                    parametercE0202RespCode.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parameterbChipCard = cmdExecute.Parameters.Add("@bChipCard", System.Data.SqlDbType.Bit);
                parameterbChipCard.Direction = System.Data.ParameterDirection.Input;
                if (_bChipCardSet || !bChipCard.IsNull) {
                    parameterbChipCard.Value = bChipCard;}
                else {
                    // An unassigned chip-card flag goes as false, not NULL.
                    parameterbChipCard.Value = false;}
                System.Data.SqlClient.SqlParameter parametercEFTReferenceNumber = cmdExecute.Parameters.Add("@cEFTReferenceNumber", System.Data.SqlDbType.VarChar);
                parametercEFTReferenceNumber.Direction = System.Data.ParameterDirection.Input;
                parametercEFTReferenceNumber.Size = 20;
                if (_cEFTReferenceNumberSet || !cEFTReferenceNumber.IsNull) {
                    parametercEFTReferenceNumber.Value = cEFTReferenceNumber;}
                else {
                    parametercEFTReferenceNumber.Value = string.Empty;}
                System.Data.SqlClient.SqlParameter parameterbManualEFT = cmdExecute.Parameters.Add("@bManualEFT", System.Data.SqlDbType.Bit);
                parameterbManualEFT.Direction = System.Data.ParameterDirection.Input;
                if (_bManualEFTSet || !bManualEFT.IsNull) {
                    parameterbManualEFT.Value = bManualEFT;}
                else {
                    parameterbManualEFT.Value = false;}
                System.Data.SqlClient.SqlParameter parameterfAmountForeign = cmdExecute.Parameters.Add("@fAmountForeign", System.Data.SqlDbType.Float);
                parameterfAmountForeign.Direction = System.Data.ParameterDirection.Input;
                parameterfAmountForeign.Precision = ((byte)(15));
                parameterfAmountForeign.Scale = ((byte)(0));
                if (_fAmountForeignSet || !fAmountForeign.IsNull) {
                    parameterfAmountForeign.Value = fAmountForeign;}
                else {
                    // An unassigned foreign amount goes as 0.0, matching the fAmount default.
                    parameterfAmountForeign.Value = (double)(0);}
                System.Data.SqlClient.SqlParameter parameteriCurrencyID = cmdExecute.Parameters.Add("@iCurrencyID", System.Data.SqlDbType.Int);
                parameteriCurrencyID.Direction = System.Data.ParameterDirection.Input;
                if (_iCurrencyIDSet || !iCurrencyID.IsNull) {
                    parameteriCurrencyID.Value = iCurrencyID;}
                else {
                    parameteriCurrencyID.Value = (int)(0);}
                System.Data.SqlClient.SqlParameter parameterBranchID = cmdExecute.Parameters.Add("@BranchID", System.Data.SqlDbType.Int);
                parameterBranchID.Direction = System.Data.ParameterDirection.Input;
                if (_branchIDSet || !BranchID.IsNull) {
                    parameterBranchID.Value = BranchID;}
                else {
                    // An unassigned branch goes as 0.
                    parameterBranchID.Value = (int)(0);}
                // Execute the command
                System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _retspPostPOSTender");
                // Opens the shared connection only when its state is Closed; any other state is
                // used as it is.
                if ((cnExecute.State == System.Data.ConnectionState.Closed)) {
                    cnExecute.Open();}
                // Set again after the open so the command carries the context's transaction as it
                // stands just before running.
                if (DatabaseContext.DBTransaction != null)
                    cmdExecute.Transaction = DatabaseContext.DBTransaction;
                // Passes the fully built, parameter-filled command to OnBeforeExecute before it is
                // run or streamed.
                OnBeforeExecute(cmdExecute);
                // When Defaults.OutputSqlToStream is on, the command goes to
                // Defaults.AddCommandToStream instead of being executed, and _recordsAffected
                // keeps its earlier value. The read-back steps below still run on whatever the
                // parameters then hold.
                if (Defaults.OutputSqlToStream)
                    Defaults.AddCommandToStream(cmdExecute);
                else
                    _recordsAffected = cmdExecute.ExecuteNonQuery();
                // Retrieve the return value from the stored procedure
                if ((parameterRETURN_VALUE.Value != null) && (!(parameterRETURN_VALUE.Value == System.DBNull.Value))) {
                    // A direct cast works because the parameter is declared Int; a null or DBNull
                    // status leaves the 0 set at the start.
                    _returnValue = ((int)(parameterRETURN_VALUE.Value));}
                // Retrieve the values of the output parameters
                if (((parameteridPOSTender != null) && (parameteridPOSTender.Value != null)))
                    if ((!(parameteridPOSTender.Value == System.DBNull.Value))) {
                        // Assigning through the property also raises _idPOSTenderSet, so reusing
                        // this object sends the new identity back in as InputOutput.
                        this.idPOSTender = ((System.Data.SqlTypes.SqlInt64)(parameteridPOSTender.SqlValue)); }
                    else {
                        // An empty output becomes SqlInt64.Null, and the flag is still raised by
                        // the setter.
                        this.idPOSTender = System.Data.SqlTypes.SqlInt64.Null; }
                else                     this.idPOSTender = System.Data.SqlTypes.SqlInt64.Null;
            }
            finally
            {
                // Runs on success and on exceptions alike. When an exception escapes, the
                // read-back above is skipped and idPOSTender keeps its pre-call value.
                cmdExecute.Dispose();
            }
        }
        
        /// <summary>
        /// Executes the PostPOSTender stored procedure.
        /// The connection object must be valid and open.
        /// </summary>
        static public void Exec(System.Data.SqlTypes.SqlInt64 iPOSTransactionID, System.Data.SqlTypes.SqlInt32 iTenderTypeID, System.Data.SqlTypes.SqlDouble fAmount, System.Data.SqlTypes.SqlString cNarrative, System.Data.SqlTypes.SqlString cCardNumber, System.Data.SqlTypes.SqlString cCardHolder, System.Data.SqlTypes.SqlDateTime dExpiryDate, System.Data.SqlTypes.SqlString cEMVApplicationID, System.Data.SqlTypes.SqlString cEMVVerification, System.Data.SqlTypes.SqlString cEMVTrCertificate, System.Data.SqlTypes.SqlString cEMVApplLabel, System.Data.SqlTypes.SqlString cCardType, System.Data.SqlTypes.SqlString cAuthCode, System.Data.SqlTypes.SqlDateTime dEFTDateTime, System.Data.SqlTypes.SqlString cEMVTSI, System.Data.SqlTypes.SqlString cEFTBudgetPeriod, System.Data.SqlTypes.SqlString cAuthorisationID, System.Data.SqlTypes.SqlString cInstitutionID, System.Data.SqlTypes.SqlString cTransactionType, System.Data.SqlTypes.SqlString cAccountType, System.Data.SqlTypes.SqlString cE0210RespCode, System.Data.SqlTypes.SqlString cE0202RespCode, System.Data.SqlTypes.SqlBoolean bChipCard, System.Data.SqlTypes.SqlString cEFTReferenceNumber, System.Data.SqlTypes.SqlBoolean bManualEFT, System.Data.SqlTypes.SqlDouble fAmountForeign, System.Data.SqlTypes.SqlInt32 iCurrencyID, System.Data.SqlTypes.SqlInt32 branchID, ref System.Data.SqlTypes.SqlInt64 idPOSTender)
        {
            // Convenience form for a single call. Each argument is assigned through its property,
            // so every flag is true and a Null argument reaches the procedure as SQL NULL instead
            // of a default; for example, SqlDateTime.Null for dExpiryDate sends NULL, not the
            // current time.
            PostPOSTender theObject = new PostPOSTender();
            // Assigned like the rest, so from this method @idPOSTender always goes as InputOutput
            // carrying the caller's ref value.
            theObject.idPOSTender = idPOSTender;
            theObject.iPOSTransactionID = iPOSTransactionID;
            theObject.iTenderTypeID = iTenderTypeID;
            theObject.fAmount = fAmount;
            theObject.cNarrative = cNarrative;
            theObject.cCardNumber = cCardNumber;
            theObject.cCardHolder = cCardHolder;
            theObject.dExpiryDate = dExpiryDate;
            theObject.cEMVApplicationID = cEMVApplicationID;
            theObject.cEMVVerification = cEMVVerification;
            theObject.cEMVTrCertificate = cEMVTrCertificate;
            theObject.cEMVApplLabel = cEMVApplLabel;
            theObject.cCardType = cCardType;
            theObject.cAuthCode = cAuthCode;
            theObject.dEFTDateTime = dEFTDateTime;
            theObject.cEMVTSI = cEMVTSI;
            theObject.cEFTBudgetPeriod = cEFTBudgetPeriod;
            theObject.cAuthorisationID = cAuthorisationID;
            theObject.cInstitutionID = cInstitutionID;
            theObject.cTransactionType = cTransactionType;
            theObject.cAccountType = cAccountType;
            theObject.cE0210RespCode = cE0210RespCode;
            theObject.cE0202RespCode = cE0202RespCode;
            theObject.bChipCard = bChipCard;
            theObject.cEFTReferenceNumber = cEFTReferenceNumber;
            theObject.bManualEFT = bManualEFT;
            theObject.fAmountForeign = fAmountForeign;
            theObject.iCurrencyID = iCurrencyID;
            theObject.BranchID = branchID;
            // An exception from Execute propagates out of Exec before the next line, leaving the
            // ref argument as the caller passed it.
            theObject.Execute();
            // Only the identity is handed back; the return status and row count stay on the
            // object, which is discarded.
            idPOSTender = theObject.idPOSTender;
        }

        /// <summary>
        /// Gives a shallow copy that carries over every field of this class, including the Set
        /// flags, so the copy executes with the same parameter choices.
        /// </summary>
        public object Clone()
        {
           // The SqlTypes fields are structs and are copied by value, so assigning a property on
           // the clone does not change the original.
           return base.MemberwiseClone();
        }
        
        #endregion


    }
}
#pragma warning restore 1591
