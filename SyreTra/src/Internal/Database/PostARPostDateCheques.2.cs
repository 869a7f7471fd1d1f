/*
 * Wraps one call of the stored procedure [dbo].[_espPostARPostDateCheques], keeping each of its 35
 * input values in a property backed by a field and a flag that records whether the setter has run.
 * Execute builds a new SqlCommand on the connection and transaction held by DatabaseContext. It
 * adds a return-value parameter and one input parameter per input property, filling each from the
 * property or from a fixed default. It then opens the connection if it is closed, passes the
 * command to OnBeforeExecute, and either runs it or only hands it to
 * Evolution.Defaults.AddCommandToStream, after which ReturnValue and RecordsAffected hold the
 * outcome. The static Exec sets every input from its arguments and runs Execute on a fresh
 * instance, and Clone returns a shallow copy that carries values, flags and results.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Diagnostics;
    
    /// <summary>
    /// Wrapper for SQL statement _espPostARPostDateCheques
    /// </summary>
    /// <remarks>
    /// <para>Description: Posts AR Invoices from the PreDated to the Invoices tables.</para>
    /// </remarks>
    internal class PostARPostDateCheques : SprocWrapperBase, ICloneable
    {
        #region Construction
        /// <summary>
        /// Leaves every input at its SqlXxx.Null value with its flag false, so an Execute call made
        /// before any property is set sends the default for each parameter.
        /// </summary>
        public PostARPostDateCheques()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        ///<para>This property holds the value of the return value from the sql statement.</para>
        /// </summary>
        public int ReturnValue
        {
            // Holds the procedure's integer return value from the last Execute, or 0 if that run
            // returned none, streamed the command instead of running it, or failed before the
            // value was read.
            get { return this._returnValue; }
            // The internal setter lets code in this assembly overwrite the result, and the next
            // Execute resets it to 0.
            internal set { this._returnValue = value; }
        }
        
        /// <summary>
        ///<para>This property holds the count of the records affected by the sql statement.</para>
        /// </summary>
        public int RecordsAffected
        {
            // Starts at -1 and changes only when ExecuteNonQuery actually runs; Execute does not
            // reset it, so a streamed run leaves the count from any earlier run in place.
            get { return this._recordsAffected; }
        }
        
        /// <summary>
        /// Each input setter stores the value and sets its flag, even when the value is
        /// SqlInt32.Null. Execute uses the flag to tell "never set" (the default is sent) from
        /// "explicitly set to Null" (the SqlInt32.Null value is passed through, and SqlClient sends
        /// it as a database NULL).
        /// </summary>
        public SqlInt32 PDCID
        {
            get { return this._pDCID; }
            set
            {
                this._pDCID = value;
                this._pDCIDSet = true;
            }
        }
        
        /// <summary>
        /// If TxDate is never set, Execute sends DateTime.Now as read when the parameters are
        /// built, not when the object was created.
        /// </summary>
        public SqlDateTime TxDate
        {
            get { return this._txDate; }
            set
            {
                this._txDate = value;
                this._txDateSet = true;
            }
        }
        
        /// <summary>
        /// If AccountID is never set, it is sent as 0.
        /// </summary>
        public SqlInt32 AccountID
        {
            get { return this._accountID; }
            set
            {
                this._accountID = value;
                this._accountIDSet = true;
            }
        }
        
        /// <summary>
        /// If TrCodeID is never set, it is sent as 0, and the same applies to TaxTypeID, ProjectID
        /// and RepID below.
        /// </summary>
        public SqlInt32 TrCodeID
        {
            get { return this._trCodeID; }
            set
            {
                this._trCodeID = value;
                this._trCodeIDSet = true;
            }
        }
        
        public SqlInt32 TaxTypeID
        {
            get { return this._taxTypeID; }
            set
            {
                this._taxTypeID = value;
                this._taxTypeIDSet = true;
            }
        }
        
        public SqlInt32 ProjectID
        {
            get { return this._projectID; }
            set
            {
                this._projectID = value;
                this._projectIDSet = true;
            }
        }
        
        public SqlInt32 RepID
        {
            get { return this._repID; }
            set
            {
                this._repID = value;
                this._repIDSet = true;
            }
        }
        
        /// <summary>
        /// Sent as a VarChar parameter of size 50, and as an empty string when never set;
        /// Reference2 and OrderNo follow the same rule.
        /// </summary>
        public SqlString Reference
        {
            get { return this._reference; }
            set
            {
                this._reference = value;
                this._referenceSet = true;
            }
        }
        
        public SqlString Reference2
        {
            get { return this._reference2; }
            set
            {
                this._reference2 = value;
                this._reference2Set = true;
            }
        }
        
        /// <summary>
        /// Sent as a VarChar parameter of size 100, the largest string size this wrapper uses, and
        /// as an empty string when never set.
        /// </summary>
        public SqlString Description
        {
            get { return this._description; }
            set
            {
                this._description = value;
                this._descriptionSet = true;
            }
        }
        
        public SqlString OrderNo
        {
            get { return this._orderNo; }
            set
            {
                this._orderNo = value;
                this._orderNoSet = true;
            }
        }
        
        /// <summary>
        /// Sent as a Float parameter. If it is never set, 0 is sent. Exclusive and Tax, the Disc
        /// and FC amount properties, and ExchangeRate are handled the same way.
        /// </summary>
        public SqlDouble Inclusive
        {
            get { return this._inclusive; }
            set
            {
                this._inclusive = value;
                this._inclusiveSet = true;
            }
        }
        
        public SqlDouble Exclusive
        {
            get { return this._exclusive; }
            set
            {
                this._exclusive = value;
                this._exclusiveSet = true;
            }
        }
        
        public SqlDouble Tax
        {
            get { return this._tax; }
            set
            {
                this._tax = value;
                this._taxSet = true;
            }
        }
        
        /// <summary>
        /// DiscTrCodeID, DiscTaxTypeID and DiscTaxLedgerAccID are integer inputs that default to 0
        /// when never set.
        /// </summary>
        public SqlInt32 DiscTrCodeID
        {
            get { return this._discTrCodeID; }
            set
            {
                this._discTrCodeID = value;
                this._discTrCodeIDSet = true;
            }
        }
        
        public SqlInt32 DiscTaxTypeID
        {
            get { return this._discTaxTypeID; }
            set
            {
                this._discTaxTypeID = value;
                this._discTaxTypeIDSet = true;
            }
        }
        
        public SqlInt32 DiscTaxLedgerAccID
        {
            get { return this._discTaxLedgerAccID; }
            set
            {
                this._discTaxLedgerAccID = value;
                this._discTaxLedgerAccIDSet = true;
            }
        }
        
        /// <summary>
        /// Sent as a VarChar parameter of size 35, and as an empty string when never set.
        /// </summary>
        public SqlString DiscDescription
        {
            get { return this._discDescription; }
            set
            {
                this._discDescription = value;
                this._discDescriptionSet = true;
            }
        }
        
        public SqlDouble DiscInclusive
        {
            get { return this._discInclusive; }
            set
            {
                this._discInclusive = value;
                this._discInclusiveSet = true;
            }
        }
        
        public SqlDouble DiscExclusive
        {
            get { return this._discExclusive; }
            set
            {
                this._discExclusive = value;
                this._discExclusiveSet = true;
            }
        }
        
        public SqlDouble DiscTax
        {
            get { return this._discTax; }
            set
            {
                this._discTax = value;
                this._discTaxSet = true;
            }
        }
        
        /// <summary>
        /// The six FC amount properties are independent Float inputs, and Execute neither derives
        /// them from nor checks them against the other amounts or ExchangeRate.
        /// </summary>
        public SqlDouble FCInclusive
        {
            get { return this._fCInclusive; }
            set
            {
                this._fCInclusive = value;
                this._fCInclusiveSet = true;
            }
        }
        
        public SqlDouble FCExclusive
        {
            get { return this._fCExclusive; }
            set
            {
                this._fCExclusive = value;
                this._fCExclusiveSet = true;
            }
        }
        
        public SqlDouble FCTax
        {
            get { return this._fCTax; }
            set
            {
                this._fCTax = value;
                this._fCTaxSet = true;
            }
        }
        
        public SqlDouble FCDiscInclusive
        {
            get { return this._fCDiscInclusive; }
            set
            {
                this._fCDiscInclusive = value;
                this._fCDiscInclusiveSet = true;
            }
        }
        
        public SqlDouble FCDiscExclusive
        {
            get { return this._fCDiscExclusive; }
            set
            {
                this._fCDiscExclusive = value;
                this._fCDiscExclusiveSet = true;
            }
        }
        
        public SqlDouble FCDiscTax
        {
            get { return this._fCDiscTax; }
            set
            {
                this._fCDiscTax = value;
                this._fCDiscTaxSet = true;
            }
        }
        
        /// <summary>
        /// When never set, ExchangeRate is sent as 0 like the amount fields; Execute applies no
        /// other default.
        /// </summary>
        public SqlDouble ExchangeRate
        {
            get { return this._exchangeRate; }
            set
            {
                this._exchangeRate = value;
                this._exchangeRateSet = true;
            }
        }
        
        /// <summary>
        /// ContraLedgerAccID, DiscContraLedgerAccID and GLControlID are integer inputs that default
        /// to 0 when never set.
        /// </summary>
        public SqlInt32 ContraLedgerAccID
        {
            get { return this._contraLedgerAccID; }
            set
            {
                this._contraLedgerAccID = value;
                this._contraLedgerAccIDSet = true;
            }
        }
        
        public SqlInt32 DiscContraLedgerAccID
        {
            get { return this._discContraLedgerAccID; }
            set
            {
                this._discContraLedgerAccID = value;
                this._discContraLedgerAccIDSet = true;
            }
        }
        
        public SqlInt32 GLControlID
        {
            get { return this._gLControlID; }
            set
            {
                this._gLControlID = value;
                this._gLControlIDSet = true;
            }
        }
        
        /// <summary>
        /// Sent as a Bit parameter, and as false when never set.
        /// </summary>
        public SqlBoolean Cancelled
        {
            get { return this._cancelled; }
            set
            {
                this._cancelled = value;
                this._cancelledSet = true;
            }
        }
        
        /// <summary>
        /// Sent as a VarChar parameter of size 40, and as an empty string when never set.
        /// </summary>
        public SqlString CancellationReason
        {
            get { return this._cancellationReason; }
            set
            {
                this._cancellationReason = value;
                this._cancellationReasonSet = true;
            }
        }
        
        /// <summary>
        /// iVMVoucherID and iARAPModule are integer inputs that default to 0 when never set,
        /// following the same flag rule as the other inputs.
        /// </summary>
        public SqlInt32 iVMVoucherID
        {
            get { return this._iVMVoucherID; }
            set
            {
                this._iVMVoucherID = value;
                this._iVMVoucherIDSet = true;
            }
        }
        
        public SqlInt32 iARAPModule
        {
            get { return this._iARAPModule; }
            set
            {
                this._iARAPModule = value;
                this._iARAPModuleSet = true;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the command from the current property values, then runs it or streams it. It
        /// leaves the shared connection open, and any exception from opening or executing reaches
        /// the caller after the command is disposed.
        /// </summary>
        public virtual void Execute()
        {
            // A new command is created on each call and disposed in the finally block, so repeated
            // calls do not share parameter collections.
            SqlCommand cmd = new SqlCommand();
            // Reset at the start so a streamed or failed run does not report the return value of
            // an earlier run.
            this._returnValue = 0;
            // The command joins the transaction held by DatabaseContext when one exists, and
            // otherwise runs outside any transaction.
            if ((DatabaseContext.DBTransaction != null))
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            // The connection belongs to DatabaseContext and is shared. This method may open it but
            // never closes or disposes it.
            SqlConnection cn = DatabaseContext.DBConnection;
            try
            {
                cmd.Connection = cn;
                // The command text is the bracketed, schema-qualified procedure name, and
                // CommandType.StoredProcedure makes SqlClient call it by name with the parameters
                // below.
                cmd.CommandText = "[dbo].[_espPostARPostDateCheques]";
                cmd.CommandType = CommandType.StoredProcedure;
                // The timeout comes from DatabaseContext, so every call through this wrapper uses
                // the same limit.
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
                // The return-value parameter is added before the inputs and read after execution
                // to fill ReturnValue.
                SqlParameter returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValueParam.Direction = ParameterDirection.ReturnValue;
                SqlParameter pDCIDParam = cmd.Parameters.Add("@PDCID", SqlDbType.Int);
                pDCIDParam.Direction = ParameterDirection.Input;
                // The flag-or-non-null test decides each input. Never set: flag false and value
                // Null, so 0 is sent. Set to 5: flag true, so 5 is sent. Set to SqlInt32.Null:
                // flag true, so NULL is sent. The non-null half also covers a value written to the
                // protected field without the setter.
                if ((this._pDCIDSet || !this.PDCID.IsNull))
                {
                    pDCIDParam.Value = this.PDCID;
                }
                else
                {
                    // Default for an unset integer input.
                    pDCIDParam.Value = 0;
                }
                SqlParameter txDateParam = cmd.Parameters.Add("@TxDate", SqlDbType.DateTime);
                txDateParam.Direction = ParameterDirection.Input;
                if ((this._txDateSet || !this.TxDate.IsNull))
                {
                    txDateParam.Value = this.TxDate;
                }
                else
                {
                    // An unset transaction date becomes the local clock time of the machine
                    // running Execute.
                    txDateParam.Value = DateTime.Now;
                }
                SqlParameter accountIDParam = cmd.Parameters.Add("@AccountID", SqlDbType.Int);
                accountIDParam.Direction = ParameterDirection.Input;
                if ((this._accountIDSet || !this.AccountID.IsNull))
                {
                    accountIDParam.Value = this.AccountID;
                }
                else
                {
                    accountIDParam.Value = 0;
                }
                SqlParameter trCodeIDParam = cmd.Parameters.Add("@TrCodeID", SqlDbType.Int);
                trCodeIDParam.Direction = ParameterDirection.Input;
                if ((this._trCodeIDSet || !this.TrCodeID.IsNull))
                {
                    trCodeIDParam.Value = this.TrCodeID;
                }
                else
                {
                    trCodeIDParam.Value = 0;
                }
                SqlParameter taxTypeIDParam = cmd.Parameters.Add("@TaxTypeID", SqlDbType.Int);
                taxTypeIDParam.Direction = ParameterDirection.Input;
                if ((this._taxTypeIDSet || !this.TaxTypeID.IsNull))
                {
                    taxTypeIDParam.Value = this.TaxTypeID;
                }
                else
                {
                    taxTypeIDParam.Value = 0;
                }
                SqlParameter projectIDParam = cmd.Parameters.Add("@ProjectID", SqlDbType.Int);
                projectIDParam.Direction = ParameterDirection.Input;
                if ((this._projectIDSet || !this.ProjectID.IsNull))
                {
                    projectIDParam.Value = this.ProjectID;
                }
                else
                {
                    projectIDParam.Value = 0;
                }
                SqlParameter repIDParam = cmd.Parameters.Add("@RepID", SqlDbType.Int);
                repIDParam.Direction = ParameterDirection.Input;
                if ((this._repIDSet || !this.RepID.IsNull))
                {
                    repIDParam.Value = this.RepID;
                }
                else
                {
                    repIDParam.Value = 0;
                }
                SqlParameter referenceParam = cmd.Parameters.Add("@Reference", SqlDbType.VarChar);
                referenceParam.Direction = ParameterDirection.Input;
                // For this variable-length parameter, SqlClient sends at most 50 characters of the
                // value.
                referenceParam.Size = 50;
                if ((this._referenceSet || !this.Reference.IsNull))
                {
                    referenceParam.Value = this.Reference;
                }
                else
                {
                    // An unset string input is sent as an empty string, not as NULL.
                    referenceParam.Value = string.Empty;
                }
                SqlParameter reference2Param = cmd.Parameters.Add("@Reference2", SqlDbType.VarChar);
                reference2Param.Direction = ParameterDirection.Input;
                reference2Param.Size = 50;
                if ((this._reference2Set || !this.Reference2.IsNull))
                {
                    reference2Param.Value = this.Reference2;
                }
                else
                {
                    reference2Param.Value = string.Empty;
                }
                SqlParameter descriptionParam = cmd.Parameters.Add("@Description", SqlDbType.VarChar);
                descriptionParam.Direction = ParameterDirection.Input;
                // Description allows up to 100 characters, twice the limit of the reference
                // fields.
                descriptionParam.Size = 100;
                if ((this._descriptionSet || !this.Description.IsNull))
                {
                    descriptionParam.Value = this.Description;
                }
                else
                {
                    descriptionParam.Value = string.Empty;
                }
                SqlParameter orderNoParam = cmd.Parameters.Add("@OrderNo", SqlDbType.VarChar);
                orderNoParam.Direction = ParameterDirection.Input;
                orderNoParam.Size = 50;
                if ((this._orderNoSet || !this.OrderNo.IsNull))
                {
                    orderNoParam.Value = this.OrderNo;
                }
                else
                {
                    orderNoParam.Value = string.Empty;
                }
                SqlParameter inclusiveParam = cmd.Parameters.Add("@Inclusive", SqlDbType.Float);
                inclusiveParam.Direction = ParameterDirection.Input;
                inclusiveParam.Precision = 15;
                inclusiveParam.Scale = 0;
                if ((this._inclusiveSet || !this.Inclusive.IsNull))
                {
                    inclusiveParam.Value = this.Inclusive;
                }
                else
                {
                    // An unset Float input is sent as 0.
                    inclusiveParam.Value = 0D;
                }
                SqlParameter exclusiveParam = cmd.Parameters.Add("@Exclusive", SqlDbType.Float);
                exclusiveParam.Direction = ParameterDirection.Input;
                exclusiveParam.Precision = 15;
                exclusiveParam.Scale = 0;
                if ((this._exclusiveSet || !this.Exclusive.IsNull))
                {
                    exclusiveParam.Value = this.Exclusive;
                }
                else
                {
                    exclusiveParam.Value = 0D;
                }
                SqlParameter taxParam = cmd.Parameters.Add("@Tax", SqlDbType.Float);
                taxParam.Direction = ParameterDirection.Input;
                taxParam.Precision = 15;
                taxParam.Scale = 0;
                if ((this._taxSet || !this.Tax.IsNull))
                {
                    taxParam.Value = this.Tax;
                }
                else
                {
                    taxParam.Value = 0D;
                }
                SqlParameter discTrCodeIDParam = cmd.Parameters.Add("@DiscTrCodeID", SqlDbType.Int);
                discTrCodeIDParam.Direction = ParameterDirection.Input;
                if ((this._discTrCodeIDSet || !this.DiscTrCodeID.IsNull))
                {
                    discTrCodeIDParam.Value = this.DiscTrCodeID;
                }
                else
                {
                    discTrCodeIDParam.Value = 0;
                }
                SqlParameter discTaxTypeIDParam = cmd.Parameters.Add("@DiscTaxTypeID", SqlDbType.Int);
                discTaxTypeIDParam.Direction = ParameterDirection.Input;
                if ((this._discTaxTypeIDSet || !this.DiscTaxTypeID.IsNull))
                {
                    discTaxTypeIDParam.Value = this.DiscTaxTypeID;
                }
                else
                {
                    discTaxTypeIDParam.Value = 0;
                }
                SqlParameter discTaxLedgerAccIDParam = cmd.Parameters.Add("@DiscTaxLedgerAccID", SqlDbType.Int);
                discTaxLedgerAccIDParam.Direction = ParameterDirection.Input;
                if ((this._discTaxLedgerAccIDSet || !this.DiscTaxLedgerAccID.IsNull))
                {
                    discTaxLedgerAccIDParam.Value = this.DiscTaxLedgerAccID;
                }
                else
                {
                    discTaxLedgerAccIDParam.Value = 0;
                }
                SqlParameter discDescriptionParam = cmd.Parameters.Add("@DiscDescription", SqlDbType.VarChar);
                discDescriptionParam.Direction = ParameterDirection.Input;
                // The discount description has the smallest string limit here, 35 characters.
                discDescriptionParam.Size = 35;
                if ((this._discDescriptionSet || !this.DiscDescription.IsNull))
                {
                    discDescriptionParam.Value = this.DiscDescription;
                }
                else
                {
                    discDescriptionParam.Value = string.Empty;
                }
                SqlParameter discInclusiveParam = cmd.Parameters.Add("@DiscInclusive", SqlDbType.Float);
                discInclusiveParam.Direction = ParameterDirection.Input;
                discInclusiveParam.Precision = 15;
                discInclusiveParam.Scale = 0;
                if ((this._discInclusiveSet || !this.DiscInclusive.IsNull))
                {
                    discInclusiveParam.Value = this.DiscInclusive;
                }
                else
                {
                    discInclusiveParam.Value = 0D;
                }
                SqlParameter discExclusiveParam = cmd.Parameters.Add("@DiscExclusive", SqlDbType.Float);
                discExclusiveParam.Direction = ParameterDirection.Input;
                discExclusiveParam.Precision = 15;
                discExclusiveParam.Scale = 0;
                if ((this._discExclusiveSet || !this.DiscExclusive.IsNull))
                {
                    discExclusiveParam.Value = this.DiscExclusive;
                }
                else
                {
                    discExclusiveParam.Value = 0D;
                }
                SqlParameter discTaxParam = cmd.Parameters.Add("@DiscTax", SqlDbType.Float);
                discTaxParam.Direction = ParameterDirection.Input;
                discTaxParam.Precision = 15;
                discTaxParam.Scale = 0;
                if ((this._discTaxSet || !this.DiscTax.IsNull))
                {
                    discTaxParam.Value = this.DiscTax;
                }
                else
                {
                    discTaxParam.Value = 0D;
                }
                SqlParameter fCInclusiveParam = cmd.Parameters.Add("@FCInclusive", SqlDbType.Float);
                fCInclusiveParam.Direction = ParameterDirection.Input;
                fCInclusiveParam.Precision = 15;
                fCInclusiveParam.Scale = 0;
                if ((this._fCInclusiveSet || !this.FCInclusive.IsNull))
                {
                    fCInclusiveParam.Value = this.FCInclusive;
                }
                else
                {
                    fCInclusiveParam.Value = 0D;
                }
                SqlParameter fCExclusiveParam = cmd.Parameters.Add("@FCExclusive", SqlDbType.Float);
                fCExclusiveParam.Direction = ParameterDirection.Input;
                fCExclusiveParam.Precision = 15;
                fCExclusiveParam.Scale = 0;
                if ((this._fCExclusiveSet || !this.FCExclusive.IsNull))
                {
                    fCExclusiveParam.Value = this.FCExclusive;
                }
                else
                {
                    fCExclusiveParam.Value = 0D;
                }
                SqlParameter fCTaxParam = cmd.Parameters.Add("@FCTax", SqlDbType.Float);
                fCTaxParam.Direction = ParameterDirection.Input;
                fCTaxParam.Precision = 15;
                fCTaxParam.Scale = 0;
                if ((this._fCTaxSet || !this.FCTax.IsNull))
                {
                    fCTaxParam.Value = this.FCTax;
                }
                else
                {
                    fCTaxParam.Value = 0D;
                }
                SqlParameter fCDiscInclusiveParam = cmd.Parameters.Add("@FCDiscInclusive", SqlDbType.Float);
                fCDiscInclusiveParam.Direction = ParameterDirection.Input;
                fCDiscInclusiveParam.Precision = 15;
                fCDiscInclusiveParam.Scale = 0;
                if ((this._fCDiscInclusiveSet || !this.FCDiscInclusive.IsNull))
                {
                    fCDiscInclusiveParam.Value = this.FCDiscInclusive;
                }
                else
                {
                    fCDiscInclusiveParam.Value = 0D;
                }
                SqlParameter fCDiscExclusiveParam = cmd.Parameters.Add("@FCDiscExclusive", SqlDbType.Float);
                fCDiscExclusiveParam.Direction = ParameterDirection.Input;
                fCDiscExclusiveParam.Precision = 15;
                fCDiscExclusiveParam.Scale = 0;
                if ((this._fCDiscExclusiveSet || !this.FCDiscExclusive.IsNull))
                {
                    fCDiscExclusiveParam.Value = this.FCDiscExclusive;
                }
                else
                {
                    fCDiscExclusiveParam.Value = 0D;
                }
                SqlParameter fCDiscTaxParam = cmd.Parameters.Add("@FCDiscTax", SqlDbType.Float);
                fCDiscTaxParam.Direction = ParameterDirection.Input;
                fCDiscTaxParam.Precision = 15;
                fCDiscTaxParam.Scale = 0;
                if ((this._fCDiscTaxSet || !this.FCDiscTax.IsNull))
                {
                    fCDiscTaxParam.Value = this.FCDiscTax;
                }
                else
                {
                    fCDiscTaxParam.Value = 0D;
                }
                SqlParameter exchangeRateParam = cmd.Parameters.Add("@ExchangeRate", SqlDbType.Float);
                exchangeRateParam.Direction = ParameterDirection.Input;
                exchangeRateParam.Precision = 15;
                exchangeRateParam.Scale = 0;
                if ((this._exchangeRateSet || !this.ExchangeRate.IsNull))
                {
                    exchangeRateParam.Value = this.ExchangeRate;
                }
                else
                {
                    // An exchange rate that is never set is sent as 0, the same default as the
                    // amounts.
                    exchangeRateParam.Value = 0D;
                }
                SqlParameter contraLedgerAccIDParam = cmd.Parameters.Add("@ContraLedgerAccID", SqlDbType.Int);
                contraLedgerAccIDParam.Direction = ParameterDirection.Input;
                if ((this._contraLedgerAccIDSet || !this.ContraLedgerAccID.IsNull))
                {
                    contraLedgerAccIDParam.Value = this.ContraLedgerAccID;
                }
                else
                {
                    contraLedgerAccIDParam.Value = 0;
                }
                SqlParameter discContraLedgerAccIDParam = cmd.Parameters.Add("@DiscContraLedgerAccID", SqlDbType.Int);
                discContraLedgerAccIDParam.Direction = ParameterDirection.Input;
                if ((this._discContraLedgerAccIDSet || !this.DiscContraLedgerAccID.IsNull))
                {
                    discContraLedgerAccIDParam.Value = this.DiscContraLedgerAccID;
                }
                else
                {
                    discContraLedgerAccIDParam.Value = 0;
                }
                SqlParameter gLControlIDParam = cmd.Parameters.Add("@GLControlID", SqlDbType.Int);
                gLControlIDParam.Direction = ParameterDirection.Input;
                if ((this._gLControlIDSet || !this.GLControlID.IsNull))
                {
                    gLControlIDParam.Value = this.GLControlID;
                }
                else
                {
                    gLControlIDParam.Value = 0;
                }
                SqlParameter cancelledParam = cmd.Parameters.Add("@Cancelled", SqlDbType.Bit);
                cancelledParam.Direction = ParameterDirection.Input;
                if ((this._cancelledSet || !this.Cancelled.IsNull))
                {
                    cancelledParam.Value = this.Cancelled;
                }
                else
                {
                    // An unset Cancelled flag is sent as false.
                    cancelledParam.Value = false;
                }
                SqlParameter cancellationReasonParam = cmd.Parameters.Add("@CancellationReason", SqlDbType.VarChar);
                cancellationReasonParam.Direction = ParameterDirection.Input;
                // The cancellation reason is limited to 40 characters.
                cancellationReasonParam.Size = 40;
                if ((this._cancellationReasonSet || !this.CancellationReason.IsNull))
                {
                    cancellationReasonParam.Value = this.CancellationReason;
                }
                else
                {
                    cancellationReasonParam.Value = string.Empty;
                }
                SqlParameter iVMVoucherIDParam = cmd.Parameters.Add("@iVMVoucherID", SqlDbType.Int);
                iVMVoucherIDParam.Direction = ParameterDirection.Input;
                if ((this._iVMVoucherIDSet || !this.iVMVoucherID.IsNull))
                {
                    iVMVoucherIDParam.Value = this.iVMVoucherID;
                }
                else
                {
                    iVMVoucherIDParam.Value = 0;
                }
                SqlParameter iARAPModuleParam = cmd.Parameters.Add("@iARAPModule", SqlDbType.Int);
                iARAPModuleParam.Direction = ParameterDirection.Input;
                if ((this._iARAPModuleSet || !this.iARAPModule.IsNull))
                {
                    iARAPModuleParam.Value = this.iARAPModule;
                }
                else
                {
                    iARAPModuleParam.Value = 0;
                }
                // Writes this trace line only when the verbose level of the trace switch is on.
                Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Executing _espPostARPostDateCheques");
                // The connection is opened only when its state is Closed, and it is left open
                // afterwards for later commands on the same context.
                if ((cn.State == ConnectionState.Closed))
                {
                    cn.Open();
                }
                // The transaction is read from DatabaseContext again after the connection is
                // opened and set on the command when one exists.
                if ((DatabaseContext.DBTransaction != null))
                {
                    cmd.Transaction = DatabaseContext.DBTransaction;
                }
                // OnBeforeExecute receives the complete command, with all parameters set and the
                // connection open, before it is run or streamed.
                this.OnBeforeExecute(cmd);
                // In stream mode the command is only passed on and never executed. RecordsAffected
                // keeps its previous value, and the return parameter stays unset, so ReturnValue
                // remains 0.
                if (Evolution.Defaults.OutputSqlToStream)
                {
                    Evolution.Defaults.AddCommandToStream(cmd);
                }
                else
                {
                    // ExecuteNonQuery runs the procedure and returns the affected-row count that
                    // the server reports.
                    this._recordsAffected = cmd.ExecuteNonQuery();
                }
                // The return value is copied only when the parameter holds a real value, so a null
                // or DBNull result leaves ReturnValue at 0.
                if (((returnValueParam.Value != null) && (returnValueParam.Value != DBNull.Value)))
                {
                    // The parameter is declared as Int, so its Value is unboxed directly to int.
                    this._returnValue = ((int)(returnValueParam.Value));
                }
            }
            finally
            {
                // Disposing in finally releases the command whether execution succeeded or threw;
                // the exception itself is not caught and still propagates.
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Each argument is assigned through its setter, so every flag is true and no defaults
        /// apply: a SqlInt32.Null argument is sent as NULL, not 0, and a SqlDateTime.Null date is
        /// sent as NULL, not the current time. Because the instance stays local, its ReturnValue
        /// and RecordsAffected are lost when the method returns.
        /// </summary>
        public static void Exec(SqlInt32 pDCID, SqlDateTime txDate, SqlInt32 accountID, SqlInt32 trCodeID, SqlInt32 taxTypeID, SqlInt32 projectID, SqlInt32 repID, SqlString reference, SqlString reference2, SqlString description, SqlString orderNo, SqlDouble inclusive, SqlDouble exclusive, SqlDouble tax, SqlInt32 discTrCodeID, SqlInt32 discTaxTypeID, SqlInt32 discTaxLedgerAccID, SqlString discDescription, SqlDouble discInclusive, SqlDouble discExclusive, SqlDouble discTax, SqlDouble fCInclusive, SqlDouble fCExclusive, SqlDouble fCTax, SqlDouble fCDiscInclusive, SqlDouble fCDiscExclusive, SqlDouble fCDiscTax, SqlDouble exchangeRate, SqlInt32 contraLedgerAccID, SqlInt32 discContraLedgerAccID, SqlInt32 gLControlID, SqlBoolean cancelled, SqlString cancellationReason, SqlInt32 iVMVoucherID, SqlInt32 iARAPModule)
        {
            PostARPostDateCheques sproc = new PostARPostDateCheques();
            sproc.PDCID = pDCID;
            sproc.TxDate = txDate;
            sproc.AccountID = accountID;
            sproc.TrCodeID = trCodeID;
            sproc.TaxTypeID = taxTypeID;
            sproc.ProjectID = projectID;
            sproc.RepID = repID;
            sproc.Reference = reference;
            sproc.Reference2 = reference2;
            sproc.Description = description;
            sproc.OrderNo = orderNo;
            sproc.Inclusive = inclusive;
            sproc.Exclusive = exclusive;
            sproc.Tax = tax;
            sproc.DiscTrCodeID = discTrCodeID;
            sproc.DiscTaxTypeID = discTaxTypeID;
            sproc.DiscTaxLedgerAccID = discTaxLedgerAccID;
            sproc.DiscDescription = discDescription;
            sproc.DiscInclusive = discInclusive;
            sproc.DiscExclusive = discExclusive;
            sproc.DiscTax = discTax;
            sproc.FCInclusive = fCInclusive;
            sproc.FCExclusive = fCExclusive;
            sproc.FCTax = fCTax;
            sproc.FCDiscInclusive = fCDiscInclusive;
            sproc.FCDiscExclusive = fCDiscExclusive;
            sproc.FCDiscTax = fCDiscTax;
            sproc.ExchangeRate = exchangeRate;
            sproc.ContraLedgerAccID = contraLedgerAccID;
            sproc.DiscContraLedgerAccID = discContraLedgerAccID;
            sproc.GLControlID = gLControlID;
            sproc.Cancelled = cancelled;
            sproc.CancellationReason = cancellationReason;
            sproc.iVMVoucherID = iVMVoucherID;
            sproc.iARAPModule = iARAPModule;
            // Execute runs with every input flag set, using the shared connection and transaction
            // from DatabaseContext.
            sproc.Execute();
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Holds the value behind ReturnValue; Execute sets it to 0 first and changes it only when
        /// the return parameter holds a value.
        /// </summary>
        protected int _returnValue = 0;
        /// <summary>
        /// -1 marks that ExecuteNonQuery has not run on this instance.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Each input field is paired with a flag that only its setter turns on; Execute reads both
        /// to choose between the stored value and the default.
        /// </summary>
        protected bool _pDCIDSet = false;
        protected SqlInt32 _pDCID = SqlInt32.Null;
        protected bool _txDateSet = false;
        protected SqlDateTime _txDate = SqlDateTime.Null;
        protected bool _accountIDSet = false;
        protected SqlInt32 _accountID = SqlInt32.Null;
        protected bool _trCodeIDSet = false;
        protected SqlInt32 _trCodeID = SqlInt32.Null;
        protected bool _taxTypeIDSet = false;
        protected SqlInt32 _taxTypeID = SqlInt32.Null;
        protected bool _projectIDSet = false;
        protected SqlInt32 _projectID = SqlInt32.Null;
        protected bool _repIDSet = false;
        protected SqlInt32 _repID = SqlInt32.Null;
        protected bool _referenceSet = false;
        protected SqlString _reference = SqlString.Null;
        protected bool _reference2Set = false;
        protected SqlString _reference2 = SqlString.Null;
        protected bool _descriptionSet = false;
        protected SqlString _description = SqlString.Null;
        protected bool _orderNoSet = false;
        protected SqlString _orderNo = SqlString.Null;
        protected bool _inclusiveSet = false;
        protected SqlDouble _inclusive = SqlDouble.Null;
        protected bool _exclusiveSet = false;
        protected SqlDouble _exclusive = SqlDouble.Null;
        protected bool _taxSet = false;
        protected SqlDouble _tax = SqlDouble.Null;
        protected bool _discTrCodeIDSet = false;
        protected SqlInt32 _discTrCodeID = SqlInt32.Null;
        protected bool _discTaxTypeIDSet = false;
        protected SqlInt32 _discTaxTypeID = SqlInt32.Null;
        protected bool _discTaxLedgerAccIDSet = false;
        protected SqlInt32 _discTaxLedgerAccID = SqlInt32.Null;
        protected bool _discDescriptionSet = false;
        protected SqlString _discDescription = SqlString.Null;
        protected bool _discInclusiveSet = false;
        protected SqlDouble _discInclusive = SqlDouble.Null;
        protected bool _discExclusiveSet = false;
        protected SqlDouble _discExclusive = SqlDouble.Null;
        protected bool _discTaxSet = false;
        protected SqlDouble _discTax = SqlDouble.Null;
        protected bool _fCInclusiveSet = false;
        protected SqlDouble _fCInclusive = SqlDouble.Null;
        protected bool _fCExclusiveSet = false;
        protected SqlDouble _fCExclusive = SqlDouble.Null;
        protected bool _fCTaxSet = false;
        protected SqlDouble _fCTax = SqlDouble.Null;
        protected bool _fCDiscInclusiveSet = false;
        protected SqlDouble _fCDiscInclusive = SqlDouble.Null;
        protected bool _fCDiscExclusiveSet = false;
        protected SqlDouble _fCDiscExclusive = SqlDouble.Null;
        protected bool _fCDiscTaxSet = false;
        protected SqlDouble _fCDiscTax = SqlDouble.Null;
        protected bool _exchangeRateSet = false;
        protected SqlDouble _exchangeRate = SqlDouble.Null;
        protected bool _contraLedgerAccIDSet = false;
        protected SqlInt32 _contraLedgerAccID = SqlInt32.Null;
        protected bool _discContraLedgerAccIDSet = false;
        protected SqlInt32 _discContraLedgerAccID = SqlInt32.Null;
        protected bool _gLControlIDSet = false;
        protected SqlInt32 _gLControlID = SqlInt32.Null;
        protected bool _cancelledSet = false;
        protected SqlBoolean _cancelled = SqlBoolean.Null;
        protected bool _cancellationReasonSet = false;
        protected SqlString _cancellationReason = SqlString.Null;
        protected bool _iVMVoucherIDSet = false;
        protected SqlInt32 _iVMVoucherID = SqlInt32.Null;
        protected bool _iARAPModuleSet = false;
        protected SqlInt32 _iARAPModule = SqlInt32.Null;
        #endregion

        #region ICloneable Members
        /// <summary>
        /// MemberwiseClone copies every field. The SqlTypes values are structs, so the copy's
        /// inputs, flags and last results can be changed or re-executed without affecting the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
