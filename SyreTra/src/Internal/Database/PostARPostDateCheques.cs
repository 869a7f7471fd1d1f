/*
 * Wraps a single call to the _espPostARPostDateCheques stored procedure. A caller either sets
 * properties on an instance and then calls Execute, or passes every value at once to the static
 * Exec. Each property setter stores its value and raises a matching flag. Execute reads those
 * flags one parameter at a time to decide whether to send the stored value or a fixed default:
 * zero, an empty string, false, or the current time. It runs on the connection and transaction
 * shared through DatabaseContext and leaves the results on the instance for the caller to read
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Execute calls the OnBeforeExecute hook inherited from SprocWrapperBase. Because the class is
	/// ICloneable, a configured instance can be copied and the copy changed and executed without
	/// touching the original.
	/// </summary>
	internal class PostARPostDateCheques : SprocWrapperBase, ICloneable {

	/// <summary>
	/// Starts at -1 and changes only when ExecuteNonQuery actually runs. It therefore still reads
	/// -1 after an Execute whose command was only written to the output stream.
	/// </summary>
	protected int _recordsAffected = -1;
	/// <summary>
	/// Execute sets this back to 0 before it builds anything. It is replaced only when the
	/// procedure returns a non-null value, so 0 is also what a caller sees after a failed call.
	/// </summary>
	protected int _returnValue = 0;

	// parameter member variables
	protected SqlInt32 _pDCID = SqlInt32.Null;
	/// <summary>
	/// Each parameter is kept as a pair: a nullable Sql value that starts as Null, and a flag that
	/// records whether its setter ever ran. The flag is what marks an explicit choice, so assigning
	/// Null on purpose stays distinct from never assigning anything.
	/// </summary>
	protected bool _pDCIDSet = false;
	/// <summary>
	/// When this is never set, Execute sends DateTime.Now at the moment of the call rather than a
	/// null date.
	/// </summary>
	protected SqlDateTime _txDate = SqlDateTime.Null;
	protected bool _txDateSet = false;
	protected SqlInt32 _accountID = SqlInt32.Null;
	protected bool _accountIDSet = false;
	protected SqlInt32 _trCodeID = SqlInt32.Null;
	protected bool _trCodeIDSet = false;
	protected SqlInt32 _taxTypeID = SqlInt32.Null;
	protected bool _taxTypeIDSet = false;
	protected SqlInt32 _projectID = SqlInt32.Null;
	protected bool _projectIDSet = false;
	protected SqlInt32 _repID = SqlInt32.Null;
	protected bool _repIDSet = false;
	/// <summary>
	/// The text fields default to an empty string when unset. Execute declares each one with its
	/// own VarChar size.
	/// </summary>
	protected SqlString _reference = SqlString.Null;
	protected bool _referenceSet = false;
	protected SqlString _reference2 = SqlString.Null;
	protected bool _reference2Set = false;
	protected SqlString _description = SqlString.Null;
	protected bool _descriptionSet = false;
	protected SqlString _orderNo = SqlString.Null;
	protected bool _orderNoSet = false;
	/// <summary>
	/// The amount fields are doubles sent as Float. An amount that is never set is posted as 0
	/// rather than null.
	/// </summary>
	protected SqlDouble _inclusive = SqlDouble.Null;
	protected bool _inclusiveSet = false;
	protected SqlDouble _exclusive = SqlDouble.Null;
	protected bool _exclusiveSet = false;
	protected SqlDouble _tax = SqlDouble.Null;
	protected bool _taxSet = false;
	/// <summary>
	/// The Disc fields follow the same pattern. Unset identifiers go out as 0 and an unset
	/// DiscDescription as an empty string.
	/// </summary>
	protected SqlInt32 _discTrCodeID = SqlInt32.Null;
	protected bool _discTrCodeIDSet = false;
	protected SqlInt32 _discTaxTypeID = SqlInt32.Null;
	protected bool _discTaxTypeIDSet = false;
	protected SqlInt32 _discTaxLedgerAccID = SqlInt32.Null;
	protected bool _discTaxLedgerAccIDSet = false;
	protected SqlString _discDescription = SqlString.Null;
	protected bool _discDescriptionSet = false;
	protected SqlDouble _discInclusive = SqlDouble.Null;
	protected bool _discInclusiveSet = false;
	protected SqlDouble _discExclusive = SqlDouble.Null;
	protected bool _discExclusiveSet = false;
	protected SqlDouble _discTax = SqlDouble.Null;
	protected bool _discTaxSet = false;
	/// <summary>
	/// The FC amounts default to 0 exactly like the local amounts, so a caller that sets only the
	/// local values sends zeros for all six of these.
	/// </summary>
	protected SqlDouble _fCInclusive = SqlDouble.Null;
	protected bool _fCInclusiveSet = false;
	protected SqlDouble _fCExclusive = SqlDouble.Null;
	protected bool _fCExclusiveSet = false;
	protected SqlDouble _fCTax = SqlDouble.Null;
	protected bool _fCTaxSet = false;
	protected SqlDouble _fCDiscInclusive = SqlDouble.Null;
	protected bool _fCDiscInclusiveSet = false;
	protected SqlDouble _fCDiscExclusive = SqlDouble.Null;
	protected bool _fCDiscExclusiveSet = false;
	protected SqlDouble _fCDiscTax = SqlDouble.Null;
	protected bool _fCDiscTaxSet = false;
	/// <summary>
	/// An unset exchange rate is sent as 0, the same default as every other Float parameter.
	/// </summary>
	protected SqlDouble _exchangeRate = SqlDouble.Null;
	protected bool _exchangeRateSet = false;
	protected SqlInt32 _contraLedgerAccID = SqlInt32.Null;
	protected bool _contraLedgerAccIDSet = false;
	protected SqlInt32 _discContraLedgerAccID = SqlInt32.Null;
	protected bool _discContraLedgerAccIDSet = false;
	protected SqlInt32 _gLControlID = SqlInt32.Null;
	protected bool _gLControlIDSet = false;
	/// <summary>
	/// An unset Cancelled is sent as false, and an unset CancellationReason as an empty string.
	/// </summary>
	protected SqlBoolean _cancelled = SqlBoolean.Null;
	protected bool _cancelledSet = false;
	protected SqlString _cancellationReason = SqlString.Null;
	protected bool _cancellationReasonSet = false;
	protected SqlInt32 _iVMVoucherID = SqlInt32.Null;
	protected bool _iVMVoucherIDSet = false;
	protected SqlInt32 _iARAPModule = SqlInt32.Null;
	protected bool _iARAPModuleSet = false;

	/// construction
	public PostARPostDateCheques() {
	}


	
	/// <summary>
	/// Holds the integer the procedure returned on the most recent Execute. The internal setter
	/// lets other code in this assembly overwrite it.
	/// </summary>
	public int ReturnValue {
		get { return _returnValue; }
		internal set { _returnValue = value; }
	}

	/// <summary>
	/// Read-only for callers. Only Execute writes the backing field, and only on the branch that
	/// runs ExecuteNonQuery.
	/// </summary>
	public int RecordsAffected {
		get { return _recordsAffected; }
	}

	public SqlInt32 PDCID { 
		get { return _pDCID; }
		set { _pDCID = value; 
			_pDCIDSet = true; }
	}

	/// <summary>
	/// Assigning SqlDateTime.Null here turns off the DateTime.Now fallback and sends a null date
	/// instead.
	/// </summary>
	public SqlDateTime TxDate { 
		get { return _txDate; }
		set { _txDate = value; 
			_txDateSet = true; }
	}

	public SqlInt32 AccountID { 
		get { return _accountID; }
		set { _accountID = value; 
			_accountIDSet = true; }
	}

	public SqlInt32 TrCodeID { 
		get { return _trCodeID; }
		set { _trCodeID = value; 
			_trCodeIDSet = true; }
	}

	public SqlInt32 TaxTypeID { 
		get { return _taxTypeID; }
		set { _taxTypeID = value; 
			_taxTypeIDSet = true; }
	}

	public SqlInt32 ProjectID { 
		get { return _projectID; }
		set { _projectID = value; 
			_projectIDSet = true; }
	}

	public SqlInt32 RepID { 
		get { return _repID; }
		set { _repID = value; 
			_repIDSet = true; }
	}

	public SqlString Reference { 
		get { return _reference; }
		set { _reference = value; 
			_referenceSet = true; }
	}

	public SqlString Reference2 { 
		get { return _reference2; }
		set { _reference2 = value; 
			_reference2Set = true; }
	}

	public SqlString Description { 
		get { return _description; }
		set { _description = value; 
			_descriptionSet = true; }
	}

	public SqlString OrderNo { 
		get { return _orderNo; }
		set { _orderNo = value; 
			_orderNoSet = true; }
	}

	public SqlDouble Inclusive { 
		get { return _inclusive; }
		set { _inclusive = value; 
			_inclusiveSet = true; }
	}

	public SqlDouble Exclusive { 
		get { return _exclusive; }
		set { _exclusive = value; 
			_exclusiveSet = true; }
	}

	public SqlDouble Tax { 
		get { return _tax; }
		set { _tax = value; 
			_taxSet = true; }
	}

	public SqlInt32 DiscTrCodeID { 
		get { return _discTrCodeID; }
		set { _discTrCodeID = value; 
			_discTrCodeIDSet = true; }
	}

	public SqlInt32 DiscTaxTypeID { 
		get { return _discTaxTypeID; }
		set { _discTaxTypeID = value; 
			_discTaxTypeIDSet = true; }
	}

	public SqlInt32 DiscTaxLedgerAccID { 
		get { return _discTaxLedgerAccID; }
		set { _discTaxLedgerAccID = value; 
			_discTaxLedgerAccIDSet = true; }
	}

	public SqlString DiscDescription { 
		get { return _discDescription; }
		set { _discDescription = value; 
			_discDescriptionSet = true; }
	}

	public SqlDouble DiscInclusive { 
		get { return _discInclusive; }
		set { _discInclusive = value; 
			_discInclusiveSet = true; }
	}

	public SqlDouble DiscExclusive { 
		get { return _discExclusive; }
		set { _discExclusive = value; 
			_discExclusiveSet = true; }
	}

	public SqlDouble DiscTax { 
		get { return _discTax; }
		set { _discTax = value; 
			_discTaxSet = true; }
	}

	public SqlDouble FCInclusive { 
		get { return _fCInclusive; }
		set { _fCInclusive = value; 
			_fCInclusiveSet = true; }
	}

	public SqlDouble FCExclusive { 
		get { return _fCExclusive; }
		set { _fCExclusive = value; 
			_fCExclusiveSet = true; }
	}

	public SqlDouble FCTax { 
		get { return _fCTax; }
		set { _fCTax = value; 
			_fCTaxSet = true; }
	}

	public SqlDouble FCDiscInclusive { 
		get { return _fCDiscInclusive; }
		set { _fCDiscInclusive = value; 
			_fCDiscInclusiveSet = true; }
	}

	public SqlDouble FCDiscExclusive { 
		get { return _fCDiscExclusive; }
		set { _fCDiscExclusive = value; 
			_fCDiscExclusiveSet = true; }
	}

	public SqlDouble FCDiscTax { 
		get { return _fCDiscTax; }
		set { _fCDiscTax = value; 
			_fCDiscTaxSet = true; }
	}

	public SqlDouble ExchangeRate { 
		get { return _exchangeRate; }
		set { _exchangeRate = value; 
			_exchangeRateSet = true; }
	}

	public SqlInt32 ContraLedgerAccID { 
		get { return _contraLedgerAccID; }
		set { _contraLedgerAccID = value; 
			_contraLedgerAccIDSet = true; }
	}

	public SqlInt32 DiscContraLedgerAccID { 
		get { return _discContraLedgerAccID; }
		set { _discContraLedgerAccID = value; 
			_discContraLedgerAccIDSet = true; }
	}

	public SqlInt32 GLControlID { 
		get { return _gLControlID; }
		set { _gLControlID = value; 
			_gLControlIDSet = true; }
	}

	public SqlBoolean Cancelled { 
		get { return _cancelled; }
		set { _cancelled = value; 
			_cancelledSet = true; }
	}

	public SqlString CancellationReason { 
		get { return _cancellationReason; }
		set { _cancellationReason = value; 
			_cancellationReasonSet = true; }
	}

	public SqlInt32 iVMVoucherID { 
		get { return _iVMVoucherID; }
		set { _iVMVoucherID = value; 
			_iVMVoucherIDSet = true; }
	}

	public SqlInt32 iARAPModule { 
		get { return _iARAPModule; }
		set { _iARAPModule = value; 
			_iARAPModuleSet = true; }
	}


	/// <summary>
	/// Builds a new command with the return parameter first, then one input parameter per property
	/// in a fixed order. It opens the shared connection if needed, runs the procedure and records
	/// the results. The command is disposed on every path, but the connection from DatabaseContext
	/// is left open. Exceptions from opening or executing reach the caller after disposal, with the
	/// return value already reset to 0.
	/// </summary>
	public virtual void Execute() {
		SqlCommand cmd = new SqlCommand();
		// Resetting here keeps a return value from an earlier call on the same instance from
		// surviving a call that fails or is only streamed.
		_returnValue = 0;
		// The transaction is attached again just before execution. The command therefore carries
		// whatever transaction the context holds at that later point.
		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;
		
		// This connection comes from DatabaseContext and is shared with other callers, so this
		// method never closes it.
		SqlConnection conn = DatabaseContext.DBConnection;

			
		try {
			cmd.Connection = conn;
			cmd.CommandText = "[dbo].[_espPostARPostDateCheques]";
			cmd.CommandType = CommandType.StoredProcedure;
			// The timeout comes from DatabaseContext rather than the SqlCommand default, so every
			// wrapper using that context waits the same length of time.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// ReturnValue direction makes SqlClient fill this parameter from the procedure's
			// RETURN statement once execution finishes. It is read back near the end of the
			// method.
			SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			returnParameter.Direction = ParameterDirection.ReturnValue;


			SqlParameter pDCIDParam = cmd.Parameters.Add("@PDCID", SqlDbType.Int);
			pDCIDParam.Direction = ParameterDirection.Input;
			// The stored value is sent when the setter ran, or when a subclass wrote a non-null
			// value straight into the protected field. Otherwise the default 0 is sent. Every
			// parameter below uses the same test with its own default.
			if(_pDCIDSet || !this.PDCID.IsNull) {
				pDCIDParam.Value = this.PDCID;
			} else {
				pDCIDParam.Value = 0;

			}
			SqlParameter txDateParam = cmd.Parameters.Add("@TxDate", SqlDbType.DateTime);
			txDateParam.Direction = ParameterDirection.Input;
			if(_txDateSet || !this.TxDate.IsNull) {
				txDateParam.Value = this.TxDate;
			} else {
				// DateTime.Now is read when Execute runs. Two unset calls made a second apart
				// therefore post different transaction dates.
				txDateParam.Value = DateTime.Now;

			}
			SqlParameter accountIDParam = cmd.Parameters.Add("@AccountID", SqlDbType.Int);
			accountIDParam.Direction = ParameterDirection.Input;
			if(_accountIDSet || !this.AccountID.IsNull) {
				accountIDParam.Value = this.AccountID;
			} else {
				accountIDParam.Value = 0;

			}
			SqlParameter trCodeIDParam = cmd.Parameters.Add("@TrCodeID", SqlDbType.Int);
			trCodeIDParam.Direction = ParameterDirection.Input;
			if(_trCodeIDSet || !this.TrCodeID.IsNull) {
				trCodeIDParam.Value = this.TrCodeID;
			} else {
				trCodeIDParam.Value = 0;

			}
			SqlParameter taxTypeIDParam = cmd.Parameters.Add("@TaxTypeID", SqlDbType.Int);
			taxTypeIDParam.Direction = ParameterDirection.Input;
			if(_taxTypeIDSet || !this.TaxTypeID.IsNull) {
				taxTypeIDParam.Value = this.TaxTypeID;
			} else {
				taxTypeIDParam.Value = 0;

			}
			SqlParameter projectIDParam = cmd.Parameters.Add("@ProjectID", SqlDbType.Int);
			projectIDParam.Direction = ParameterDirection.Input;
			if(_projectIDSet || !this.ProjectID.IsNull) {
				projectIDParam.Value = this.ProjectID;
			} else {
				projectIDParam.Value = 0;

			}
			SqlParameter repIDParam = cmd.Parameters.Add("@RepID", SqlDbType.Int);
			repIDParam.Direction = ParameterDirection.Input;
			if(_repIDSet || !this.RepID.IsNull) {
				repIDParam.Value = this.RepID;
			} else {
				repIDParam.Value = 0;

			}
			SqlParameter referenceParam = cmd.Parameters.Add("@Reference", SqlDbType.VarChar);
			referenceParam.Direction = ParameterDirection.Input;
			// Size fixes the VarChar length at 50, and SqlClient cuts a longer input string to
			// that length. The other text parameters use 50, 100, 35 and 40.
			referenceParam.Size = 50;
			if(_referenceSet || !this.Reference.IsNull) {
				referenceParam.Value = this.Reference;
			} else {
				// An empty string, not a null, reaches the procedure when Reference was never set.
				// The other text parameters behave the same way.
				referenceParam.Value = string.Empty;

			}
			SqlParameter reference2Param = cmd.Parameters.Add("@Reference2", SqlDbType.VarChar);
			reference2Param.Direction = ParameterDirection.Input;
			reference2Param.Size = 50;
			if(_reference2Set || !this.Reference2.IsNull) {
				reference2Param.Value = this.Reference2;
			} else {
				reference2Param.Value = string.Empty;

			}
			SqlParameter descriptionParam = cmd.Parameters.Add("@Description", SqlDbType.VarChar);
			descriptionParam.Direction = ParameterDirection.Input;
			descriptionParam.Size = 100;
			if(_descriptionSet || !this.Description.IsNull) {
				descriptionParam.Value = this.Description;
			} else {
				descriptionParam.Value = string.Empty;

			}
			SqlParameter orderNoParam = cmd.Parameters.Add("@OrderNo", SqlDbType.VarChar);
			orderNoParam.Direction = ParameterDirection.Input;
			orderNoParam.Size = 50;
			if(_orderNoSet || !this.OrderNo.IsNull) {
				orderNoParam.Value = this.OrderNo;
			} else {
				orderNoParam.Value = string.Empty;

			}
			SqlParameter inclusiveParam = cmd.Parameters.Add("@Inclusive", SqlDbType.Float);
			inclusiveParam.Direction = ParameterDirection.Input;
			inclusiveParam.Precision = 15;
			inclusiveParam.Scale = 0;
			if(_inclusiveSet || !this.Inclusive.IsNull) {
				inclusiveParam.Value = this.Inclusive;
			} else {
				// The literal 0d keeps the default a double, matching the Float parameter type the
				// way a set SqlDouble value would.
				inclusiveParam.Value = 0d;

			}
			SqlParameter exclusiveParam = cmd.Parameters.Add("@Exclusive", SqlDbType.Float);
			exclusiveParam.Direction = ParameterDirection.Input;
			exclusiveParam.Precision = 15;
			exclusiveParam.Scale = 0;
			if(_exclusiveSet || !this.Exclusive.IsNull) {
				exclusiveParam.Value = this.Exclusive;
			} else {
				exclusiveParam.Value = 0d;

			}
			SqlParameter taxParam = cmd.Parameters.Add("@Tax", SqlDbType.Float);
			taxParam.Direction = ParameterDirection.Input;
			taxParam.Precision = 15;
			taxParam.Scale = 0;
			if(_taxSet || !this.Tax.IsNull) {
				taxParam.Value = this.Tax;
			} else {
				taxParam.Value = 0d;

			}
			SqlParameter discTrCodeIDParam = cmd.Parameters.Add("@DiscTrCodeID", SqlDbType.Int);
			discTrCodeIDParam.Direction = ParameterDirection.Input;
			if(_discTrCodeIDSet || !this.DiscTrCodeID.IsNull) {
				discTrCodeIDParam.Value = this.DiscTrCodeID;
			} else {
				discTrCodeIDParam.Value = 0;

			}
			SqlParameter discTaxTypeIDParam = cmd.Parameters.Add("@DiscTaxTypeID", SqlDbType.Int);
			discTaxTypeIDParam.Direction = ParameterDirection.Input;
			if(_discTaxTypeIDSet || !this.DiscTaxTypeID.IsNull) {
				discTaxTypeIDParam.Value = this.DiscTaxTypeID;
			} else {
				discTaxTypeIDParam.Value = 0;

			}
			SqlParameter discTaxLedgerAccIDParam = cmd.Parameters.Add("@DiscTaxLedgerAccID", SqlDbType.Int);
			discTaxLedgerAccIDParam.Direction = ParameterDirection.Input;
			if(_discTaxLedgerAccIDSet || !this.DiscTaxLedgerAccID.IsNull) {
				discTaxLedgerAccIDParam.Value = this.DiscTaxLedgerAccID;
			} else {
				discTaxLedgerAccIDParam.Value = 0;

			}
			SqlParameter discDescriptionParam = cmd.Parameters.Add("@DiscDescription", SqlDbType.VarChar);
			discDescriptionParam.Direction = ParameterDirection.Input;
			// DiscDescription is limited to 35 characters, much shorter than the 100 allowed for
			// Description. A long text copied from one into the other is cut to 35.
			discDescriptionParam.Size = 35;
			if(_discDescriptionSet || !this.DiscDescription.IsNull) {
				discDescriptionParam.Value = this.DiscDescription;
			} else {
				discDescriptionParam.Value = string.Empty;

			}
			SqlParameter discInclusiveParam = cmd.Parameters.Add("@DiscInclusive", SqlDbType.Float);
			discInclusiveParam.Direction = ParameterDirection.Input;
			discInclusiveParam.Precision = 15;
			discInclusiveParam.Scale = 0;
			if(_discInclusiveSet || !this.DiscInclusive.IsNull) {
				discInclusiveParam.Value = this.DiscInclusive;
			} else {
				discInclusiveParam.Value = 0d;

			}
			SqlParameter discExclusiveParam = cmd.Parameters.Add("@DiscExclusive", SqlDbType.Float);
			discExclusiveParam.Direction = ParameterDirection.Input;
			discExclusiveParam.Precision = 15;
			discExclusiveParam.Scale = 0;
			if(_discExclusiveSet || !this.DiscExclusive.IsNull) {
				discExclusiveParam.Value = this.DiscExclusive;
			} else {
				discExclusiveParam.Value = 0d;

			}
			SqlParameter discTaxParam = cmd.Parameters.Add("@DiscTax", SqlDbType.Float);
			discTaxParam.Direction = ParameterDirection.Input;
			discTaxParam.Precision = 15;
			discTaxParam.Scale = 0;
			if(_discTaxSet || !this.DiscTax.IsNull) {
				discTaxParam.Value = this.DiscTax;
			} else {
				discTaxParam.Value = 0d;

			}
			SqlParameter fCInclusiveParam = cmd.Parameters.Add("@FCInclusive", SqlDbType.Float);
			fCInclusiveParam.Direction = ParameterDirection.Input;
			fCInclusiveParam.Precision = 15;
			fCInclusiveParam.Scale = 0;
			if(_fCInclusiveSet || !this.FCInclusive.IsNull) {
				fCInclusiveParam.Value = this.FCInclusive;
			} else {
				fCInclusiveParam.Value = 0d;

			}
			SqlParameter fCExclusiveParam = cmd.Parameters.Add("@FCExclusive", SqlDbType.Float);
			fCExclusiveParam.Direction = ParameterDirection.Input;
			fCExclusiveParam.Precision = 15;
			fCExclusiveParam.Scale = 0;
			if(_fCExclusiveSet || !this.FCExclusive.IsNull) {
				fCExclusiveParam.Value = this.FCExclusive;
			} else {
				fCExclusiveParam.Value = 0d;

			}
			SqlParameter fCTaxParam = cmd.Parameters.Add("@FCTax", SqlDbType.Float);
			fCTaxParam.Direction = ParameterDirection.Input;
			fCTaxParam.Precision = 15;
			fCTaxParam.Scale = 0;
			if(_fCTaxSet || !this.FCTax.IsNull) {
				fCTaxParam.Value = this.FCTax;
			} else {
				fCTaxParam.Value = 0d;

			}
			SqlParameter fCDiscInclusiveParam = cmd.Parameters.Add("@FCDiscInclusive", SqlDbType.Float);
			fCDiscInclusiveParam.Direction = ParameterDirection.Input;
			fCDiscInclusiveParam.Precision = 15;
			fCDiscInclusiveParam.Scale = 0;
			if(_fCDiscInclusiveSet || !this.FCDiscInclusive.IsNull) {
				fCDiscInclusiveParam.Value = this.FCDiscInclusive;
			} else {
				fCDiscInclusiveParam.Value = 0d;

			}
			SqlParameter fCDiscExclusiveParam = cmd.Parameters.Add("@FCDiscExclusive", SqlDbType.Float);
			fCDiscExclusiveParam.Direction = ParameterDirection.Input;
			fCDiscExclusiveParam.Precision = 15;
			fCDiscExclusiveParam.Scale = 0;
			if(_fCDiscExclusiveSet || !this.FCDiscExclusive.IsNull) {
				fCDiscExclusiveParam.Value = this.FCDiscExclusive;
			} else {
				fCDiscExclusiveParam.Value = 0d;

			}
			SqlParameter fCDiscTaxParam = cmd.Parameters.Add("@FCDiscTax", SqlDbType.Float);
			fCDiscTaxParam.Direction = ParameterDirection.Input;
			fCDiscTaxParam.Precision = 15;
			fCDiscTaxParam.Scale = 0;
			if(_fCDiscTaxSet || !this.FCDiscTax.IsNull) {
				fCDiscTaxParam.Value = this.FCDiscTax;
			} else {
				fCDiscTaxParam.Value = 0d;

			}
			SqlParameter exchangeRateParam = cmd.Parameters.Add("@ExchangeRate", SqlDbType.Float);
			exchangeRateParam.Direction = ParameterDirection.Input;
			exchangeRateParam.Precision = 15;
			exchangeRateParam.Scale = 0;
			if(_exchangeRateSet || !this.ExchangeRate.IsNull) {
				exchangeRateParam.Value = this.ExchangeRate;
			} else {
				// With no rate set, 0 is sent. A caller posting FC amounts has to set ExchangeRate
				// explicitly to pass anything else.
				exchangeRateParam.Value = 0d;

			}
			SqlParameter contraLedgerAccIDParam = cmd.Parameters.Add("@ContraLedgerAccID", SqlDbType.Int);
			contraLedgerAccIDParam.Direction = ParameterDirection.Input;
			if(_contraLedgerAccIDSet || !this.ContraLedgerAccID.IsNull) {
				contraLedgerAccIDParam.Value = this.ContraLedgerAccID;
			} else {
				contraLedgerAccIDParam.Value = 0;

			}
			SqlParameter discContraLedgerAccIDParam = cmd.Parameters.Add("@DiscContraLedgerAccID", SqlDbType.Int);
			discContraLedgerAccIDParam.Direction = ParameterDirection.Input;
			if(_discContraLedgerAccIDSet || !this.DiscContraLedgerAccID.IsNull) {
				discContraLedgerAccIDParam.Value = this.DiscContraLedgerAccID;
			} else {
				discContraLedgerAccIDParam.Value = 0;

			}
			SqlParameter gLControlIDParam = cmd.Parameters.Add("@GLControlID", SqlDbType.Int);
			gLControlIDParam.Direction = ParameterDirection.Input;
			if(_gLControlIDSet || !this.GLControlID.IsNull) {
				gLControlIDParam.Value = this.GLControlID;
			} else {
				gLControlIDParam.Value = 0;

			}
			SqlParameter cancelledParam = cmd.Parameters.Add("@Cancelled", SqlDbType.Bit);
			cancelledParam.Direction = ParameterDirection.Input;
			if(_cancelledSet || !this.Cancelled.IsNull) {
				cancelledParam.Value = this.Cancelled;
			} else {
				// The default is the plain boolean false, which goes out as bit 0.
				cancelledParam.Value = false;

			}
			SqlParameter cancellationReasonParam = cmd.Parameters.Add("@CancellationReason", SqlDbType.VarChar);
			cancellationReasonParam.Direction = ParameterDirection.Input;
			cancellationReasonParam.Size = 40;
			if(_cancellationReasonSet || !this.CancellationReason.IsNull) {
				cancellationReasonParam.Value = this.CancellationReason;
			} else {
				cancellationReasonParam.Value = string.Empty;

			}
			SqlParameter iVMVoucherIDParam = cmd.Parameters.Add("@iVMVoucherID", SqlDbType.Int);
			iVMVoucherIDParam.Direction = ParameterDirection.Input;
			if(_iVMVoucherIDSet || !this.iVMVoucherID.IsNull) {
				iVMVoucherIDParam.Value = this.iVMVoucherID;
			} else {
				iVMVoucherIDParam.Value = 0;

			}
			SqlParameter iARAPModuleParam = cmd.Parameters.Add("@iARAPModule", SqlDbType.Int);
			iARAPModuleParam.Direction = ParameterDirection.Input;
			// This is the last input parameter. Its place in the sequence follows the property
			// order, and ADO.NET binds stored-procedure parameters by name, so the names above
			// must match the procedure exactly.
			if(_iARAPModuleSet || !this.iARAPModule.IsNull) {
				iARAPModuleParam.Value = this.iARAPModule;
			} else {
				iARAPModuleParam.Value = 0;

			}

			// The trace line is written only when the shared TraceSwitch is at Verbose level. It
			// names the procedure but none of the parameter values.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espPostARPostDateCheques");
							
			// Only a Closed connection is opened, so a connection that is already open, for
			// example one carrying a transaction, is reused as it is.
			if(conn.State == ConnectionState.Closed) conn.Open();

			// This is the second attachment, after the connection is open. It picks up a
			// transaction the context may have started in the meantime.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SprocWrapperBase's hook receives the complete command, with every parameter and the
			// transaction already in place, just before it would run.
			OnBeforeExecute(cmd);

			// When OutputSqlToStream is on, the command is only handed to
			// Defaults.AddCommandToStream and never executed. RecordsAffected then stays -1, and
			// because the return parameter is never filled, ReturnValue stays 0.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				_recordsAffected = cmd.ExecuteNonQuery();

			// The cast is skipped when no value came back, which leaves the 0 set at the start.
			// Otherwise the boxed value is unboxed as an int, matching the Int type declared for
			// the parameter.
			if( returnParameter.Value != null && ! returnParameter.Value.Equals( System.DBNull.Value ) ){
				_returnValue = (int) returnParameter.Value;
			} 

		} finally {
			// Disposing the command releases its parameters. The shared connection and any
			// transaction stay untouched for the next wrapper that uses the context.
			cmd.Dispose();
		}
	}

	public static void Exec(SqlInt32 pDCID, SqlDateTime txDate, SqlInt32 accountID, SqlInt32 trCodeID, SqlInt32 taxTypeID, SqlInt32 projectID, SqlInt32 repID, SqlString reference, SqlString reference2, SqlString description, SqlString orderNo, SqlDouble inclusive, SqlDouble exclusive, SqlDouble tax, SqlInt32 discTrCodeID, SqlInt32 discTaxTypeID, SqlInt32 discTaxLedgerAccID, SqlString discDescription, SqlDouble discInclusive, SqlDouble discExclusive, SqlDouble discTax, SqlDouble fCInclusive, SqlDouble fCExclusive, SqlDouble fCTax, SqlDouble fCDiscInclusive, SqlDouble fCDiscExclusive, SqlDouble fCDiscTax, SqlDouble exchangeRate, SqlInt32 contraLedgerAccID, SqlInt32 discContraLedgerAccID, SqlInt32 gLControlID, SqlBoolean cancelled, SqlString cancellationReason, SqlInt32 iVMVoucherID, SqlInt32 iARAPModule) {
			PostARPostDateCheques myPostARPostDateCheques = new PostARPostDateCheques();
			myPostARPostDateCheques.PDCID = pDCID;
			myPostARPostDateCheques.TxDate = txDate;
			myPostARPostDateCheques.AccountID = accountID;
			myPostARPostDateCheques.TrCodeID = trCodeID;
			myPostARPostDateCheques.TaxTypeID = taxTypeID;
			myPostARPostDateCheques.ProjectID = projectID;
			myPostARPostDateCheques.RepID = repID;
			myPostARPostDateCheques.Reference = reference;
			myPostARPostDateCheques.Reference2 = reference2;
			myPostARPostDateCheques.Description = description;
			myPostARPostDateCheques.OrderNo = orderNo;
			myPostARPostDateCheques.Inclusive = inclusive;
			myPostARPostDateCheques.Exclusive = exclusive;
			myPostARPostDateCheques.Tax = tax;
			myPostARPostDateCheques.DiscTrCodeID = discTrCodeID;
			myPostARPostDateCheques.DiscTaxTypeID = discTaxTypeID;
			myPostARPostDateCheques.DiscTaxLedgerAccID = discTaxLedgerAccID;
			myPostARPostDateCheques.DiscDescription = discDescription;
			myPostARPostDateCheques.DiscInclusive = discInclusive;
			myPostARPostDateCheques.DiscExclusive = discExclusive;
			myPostARPostDateCheques.DiscTax = discTax;
			myPostARPostDateCheques.FCInclusive = fCInclusive;
			myPostARPostDateCheques.FCExclusive = fCExclusive;
			myPostARPostDateCheques.FCTax = fCTax;
			myPostARPostDateCheques.FCDiscInclusive = fCDiscInclusive;
			myPostARPostDateCheques.FCDiscExclusive = fCDiscExclusive;
			myPostARPostDateCheques.FCDiscTax = fCDiscTax;
			myPostARPostDateCheques.ExchangeRate = exchangeRate;
			myPostARPostDateCheques.ContraLedgerAccID = contraLedgerAccID;
			myPostARPostDateCheques.DiscContraLedgerAccID = discContraLedgerAccID;
			myPostARPostDateCheques.GLControlID = gLControlID;
			myPostARPostDateCheques.Cancelled = cancelled;
			myPostARPostDateCheques.CancellationReason = cancellationReason;
			myPostARPostDateCheques.iVMVoucherID = iVMVoucherID;
			myPostARPostDateCheques.iARAPModule = iARAPModule;
			myPostARPostDateCheques.Execute();
		}
	
		/// <summary>
		/// Makes a shallow copy of every field, including the set flags and the last results. The
		/// Sql types are structs, so setting a property on the copy leaves the original's values
		/// and flags as they were.
		/// </summary>
		public object Clone() {
			return this.MemberwiseClone();
		}	
	}

}
