/*
 * Holds one set of inputs for the _bspPostARTrans stored procedure and runs it once per Execute
 * call. Each property setter stores a SqlTypes value and raises a matching flag. Execute turns
 * every property into a typed SqlParameter, sending the stored value when the flag is up or the
 * value is non-null, and a zero, empty-string or current-time default otherwise. The command runs
 * on the connection and transaction held by DatabaseContext, or is handed to the Defaults stream
 * instead of being run. Afterwards the procedure's return code and the @AutoIdx output are copied
 * back, so a caller sets properties, calls Execute, then reads ReturnValue and AutoIdx.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wraps the [_bspPostARTrans] sproc.
	/// </summary>
	internal class PostARTrans : SprocWrapperBase, ICloneable
	{
		#region Internal Properties


		/// <summary>
		/// Starts at -1 and changes only when ExecuteNonQuery actually runs. In stream-output mode
		/// it keeps whatever the previous Execute left, which is -1 on a fresh instance.
		/// </summary>
		protected int					_recordsAffected = -1;
		/// <summary>
		/// Reset to 0 at the start of every Execute and overwritten only when the procedure reports
		/// a non-null return code. A run that yields no code therefore reads as 0.
		/// </summary>
		protected int					_returnValue = 0;

		/// <summary>
		/// Every parameter field pairs a SqlTypes value, initially Null, with a Set flag that only
		/// its property setter raises. Execute sends the value when the flag is true or the value
		/// is non-null. So assigning a Null value explicitly sends SQL NULL, while never assigning
		/// it sends the type's default.
		/// </summary>
		protected SqlInt64				_autoIdx = SqlInt64.Null;
		protected bool					_autoIdxSet = false;
		protected SqlDateTime			_txDate = SqlDateTime.Null;
		protected bool					_txDateSet = false;
		protected SqlString				_id = SqlString.Null;
		protected bool					_idSet = false;
		protected SqlInt32				_accountLink = SqlInt32.Null;
		protected bool					_accountLinkSet = false;
		protected SqlInt32				_trCodeID = SqlInt32.Null;
		protected bool					_trCodeIDSet = false;
		protected SqlDouble				_debit = SqlDouble.Null;
		protected bool					_debitSet = false;
		protected SqlDouble				_credit = SqlDouble.Null;
		protected bool					_creditSet = false;
		protected SqlInt32				_currencyID = SqlInt32.Null;
		protected bool					_currencyIDSet = false;
		protected SqlDouble				_exchangeRate = SqlDouble.Null;
		protected bool					_exchangeRateSet = false;
		protected SqlDouble				_foreignDebit = SqlDouble.Null;
		protected bool					_foreignDebitSet = false;
		protected SqlDouble				_foreignCredit = SqlDouble.Null;
		protected bool					_foreignCreditSet = false;
		protected SqlString				_description = SqlString.Null;
		protected bool					_descriptionSet = false;
		protected SqlInt32				_taxTypeID = SqlInt32.Null;
		protected bool					_taxTypeIDSet = false;
		protected SqlString				_reference = SqlString.Null;
		protected bool					_referenceSet = false;
		protected SqlString				_order_No = SqlString.Null;
		protected bool					_order_NoSet = false;
		protected SqlString				_extOrderNum = SqlString.Null;
		protected bool					_extOrderNumSet = false;
		protected SqlString				_auditNumber = SqlString.Null;
		protected bool					_auditNumberSet = false;
		protected SqlDouble				_tax_Amount = SqlDouble.Null;
		protected bool					_tax_AmountSet = false;
		protected SqlDouble				_foreignTaxAmount = SqlDouble.Null;
		protected bool					_foreignTaxAmountSet = false;
		protected SqlInt32				_project = SqlInt32.Null;
		protected bool					_projectSet = false;
		protected SqlDouble				_outstanding = SqlDouble.Null;
		protected bool					_outstandingSet = false;
		protected SqlDouble				_foreignOutstanding = SqlDouble.Null;
		protected bool					_foreignOutstandingSet = false;
		protected SqlInt64				_invNumKey = SqlInt64.Null;
		protected bool					_invNumKeySet = false;
		protected SqlInt32				_repID = SqlInt32.Null;
		protected bool					_repIDSet = false;
		protected SqlInt32				_linkAccCode = SqlInt32.Null;
		protected bool					_linkAccCodeSet = false;
		protected SqlInt32				_tillID = SqlInt32.Null;
		protected bool					_tillIDSet = false;
		protected SqlString				_userName = SqlString.Null;
		protected bool					_userNameSet = false;
		protected SqlString				_reference2 = SqlString.Null;
		protected bool					_reference2Set = false;
		protected SqlInt32				_settlementTermsID = SqlInt32.Null;
		protected bool					_settlementTermsIDSet = false;
		protected SqlInt32				_txBranchID = SqlInt32.Null;
		protected bool					_txBranchIDSet = false;
		protected SqlInt32				_iMBPropertyID = SqlInt32.Null;
		protected bool					_iMBPropertyIDSet = false;
		protected SqlInt32				_iMBPortionID = SqlInt32.Null;
		protected bool					_iMBPortionIDSet = false;
		protected SqlInt32				_iMBServiceID = SqlInt32.Null;
		protected bool					_iMBServiceIDSet = false;
		protected SqlInt32				_iMBMeterID = SqlInt32.Null;
		protected bool					_iMBMeterIDSet = false;
		protected SqlInt32				_iMBPropertyPortionServiceID = SqlInt32.Null;
		protected bool					_iMBPropertyPortionServiceIDSet = false;
		protected SqlInt32				_gLTaxAccountID = SqlInt32.Null;
		protected bool					_gLTaxAccountIDSet = false;
		protected SqlDouble				_jCRepCost = SqlDouble.Null;
		protected bool					_jCRepCostSet = false;
		protected SqlString				_cLineUserFields = SqlString.Null;
		protected bool					_cLineUserFieldsSet = false;
		protected SqlInt32				_iTransactionType = SqlInt32.Null;
		protected bool					_iTransactionTypeSet = false;
		protected SqlString				_sagePayExtra1 = SqlString.Null;
		protected bool					_sagePayExtra1Set = false;
		protected SqlString				_sagePayExtra2 = SqlString.Null;
		protected bool					_sagePayExtra2Set = false;
		protected SqlString				_sagePayExtra3 = SqlString.Null;
		protected bool					_sagePayExtra3Set = false;
		protected SqlInt32				_majorIndustryCode = SqlInt32.Null;
		protected bool					_majorIndustryCodeSet = false;
		protected SqlString				_cHash = SqlString.Null;
		protected bool					_cHashSet = false;
		protected SqlInt32				_iKeyVersion = SqlInt32.Null;
		protected bool					_iKeyVersionSet = false;
		#endregion
	    #region Constructors

		/// <summary>
		/// Leaves every field Null and every flag false. Calling Execute straight away sends zeros,
		/// empty strings and the current time for all inputs.
		/// </summary>
		public PostARTrans()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The setter is internal, so only this assembly can change the code outside Execute.
		/// Execute resets it to 0 before each run.
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>
		/// Read-only. Only Execute writes the backing field, and only when the command really
		/// executes.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		public SqlInt64 AutoIdx
		{
			  // Raising the flag here switches @AutoIdx from Output to InputOutput on the next
			  // Execute, so a value set before the call is sent to the procedure.
			  set
			  {
			    _autoIdx = value;
			    _autoIdxSet = true;
			  }
			  get
			  {
			    return _autoIdx;
			  }
		}
		/// <summary>
		/// When never assigned, Execute substitutes the client's local DateTime.Now taken at the
		/// moment the parameter is built, not the server's clock.
		/// </summary>
		public SqlDateTime TxDate
		{
			  set
			  {
			    _txDate = value;
			    _txDateSet = true;
			  }
			  get
			  {
			    return _txDate;
			  }
		}
		/// <summary>
		/// Sent as varchar with Size 5, so a longer value is cut to its first five characters by
		/// SqlClient before it reaches the procedure. For example, "ABCDEF" arrives as "ABCDE".
		/// </summary>
		public SqlString Id
		{
			  set
			  {
			    _id = value;
			    _idSet = true;
			  }
			  get
			  {
			    return _id;
			  }
		}
		public SqlInt32 AccountLink
		{
			  set
			  {
			    _accountLink = value;
			    _accountLinkSet = true;
			  }
			  get
			  {
			    return _accountLink;
			  }
		}
		public SqlInt32 TrCodeID
		{
			  set
			  {
			    _trCodeID = value;
			    _trCodeIDSet = true;
			  }
			  get
			  {
			    return _trCodeID;
			  }
		}
		/// <summary>
		/// Like every SqlDouble amount here, an unassigned value is sent as 0d. Assigning
		/// SqlDouble.Null sends NULL instead, because the Set flag wins over the null check.
		/// </summary>
		public SqlDouble Debit
		{
			  set
			  {
			    _debit = value;
			    _debitSet = true;
			  }
			  get
			  {
			    return _debit;
			  }
		}
		public SqlDouble Credit
		{
			  set
			  {
			    _credit = value;
			    _creditSet = true;
			  }
			  get
			  {
			    return _credit;
			  }
		}
		public SqlInt32 CurrencyID
		{
			  set
			  {
			    _currencyID = value;
			    _currencyIDSet = true;
			  }
			  get
			  {
			    return _currencyID;
			  }
		}
		/// <summary>
		/// Defaults to 0d when unassigned, the same as the other amounts. No rate is derived from
		/// CurrencyID on this side.
		/// </summary>
		public SqlDouble ExchangeRate
		{
			  set
			  {
			    _exchangeRate = value;
			    _exchangeRateSet = true;
			  }
			  get
			  {
			    return _exchangeRate;
			  }
		}
		public SqlDouble ForeignDebit
		{
			  set
			  {
			    _foreignDebit = value;
			    _foreignDebitSet = true;
			  }
			  get
			  {
			    return _foreignDebit;
			  }
		}
		public SqlDouble ForeignCredit
		{
			  set
			  {
			    _foreignCredit = value;
			    _foreignCreditSet = true;
			  }
			  get
			  {
			    return _foreignCredit;
			  }
		}
		/// <summary>
		/// Sent as varchar(100). Longer text is truncated to 100 characters by the parameter Size,
		/// and an unassigned value goes as an empty string rather than NULL.
		/// </summary>
		public SqlString Description
		{
			  set
			  {
			    _description = value;
			    _descriptionSet = true;
			  }
			  get
			  {
			    return _description;
			  }
		}
		public SqlInt32 TaxTypeID
		{
			  set
			  {
			    _taxTypeID = value;
			    _taxTypeIDSet = true;
			  }
			  get
			  {
			    return _taxTypeID;
			  }
		}
		/// <summary>
		/// Reference, Order_No, ExtOrderNum, AuditNumber and Reference2 are all sent as varchar
		/// with Size 50. An unassigned value goes as an empty string.
		/// </summary>
		public SqlString Reference
		{
			  set
			  {
			    _reference = value;
			    _referenceSet = true;
			  }
			  get
			  {
			    return _reference;
			  }
		}
		public SqlString Order_No
		{
			  set
			  {
			    _order_No = value;
			    _order_NoSet = true;
			  }
			  get
			  {
			    return _order_No;
			  }
		}
		public SqlString ExtOrderNum
		{
			  set
			  {
			    _extOrderNum = value;
			    _extOrderNumSet = true;
			  }
			  get
			  {
			    return _extOrderNum;
			  }
		}
		public SqlString AuditNumber
		{
			  set
			  {
			    _auditNumber = value;
			    _auditNumberSet = true;
			  }
			  get
			  {
			    return _auditNumber;
			  }
		}
		public SqlDouble Tax_Amount
		{
			  set
			  {
			    _tax_Amount = value;
			    _tax_AmountSet = true;
			  }
			  get
			  {
			    return _tax_Amount;
			  }
		}
		public SqlDouble ForeignTaxAmount
		{
			  set
			  {
			    _foreignTaxAmount = value;
			    _foreignTaxAmountSet = true;
			  }
			  get
			  {
			    return _foreignTaxAmount;
			  }
		}
		public SqlInt32 Project
		{
			  set
			  {
			    _project = value;
			    _projectSet = true;
			  }
			  get
			  {
			    return _project;
			  }
		}
		public SqlDouble Outstanding
		{
			  set
			  {
			    _outstanding = value;
			    _outstandingSet = true;
			  }
			  get
			  {
			    return _outstanding;
			  }
		}
		public SqlDouble ForeignOutstanding
		{
			  set
			  {
			    _foreignOutstanding = value;
			    _foreignOutstandingSet = true;
			  }
			  get
			  {
			    return _foreignOutstanding;
			  }
		}
		/// <summary>
		/// Sent as bigint. An unassigned value goes as the int literal 0, which SqlClient converts
		/// to the bigint parameter type.
		/// </summary>
		public SqlInt64 InvNumKey
		{
			  set
			  {
			    _invNumKey = value;
			    _invNumKeySet = true;
			  }
			  get
			  {
			    return _invNumKey;
			  }
		}
		public SqlInt32 RepID
		{
			  set
			  {
			    _repID = value;
			    _repIDSet = true;
			  }
			  get
			  {
			    return _repID;
			  }
		}
		public SqlInt32 LinkAccCode
		{
			  set
			  {
			    _linkAccCode = value;
			    _linkAccCodeSet = true;
			  }
			  get
			  {
			    return _linkAccCode;
			  }
		}
		public SqlInt32 TillID
		{
			  set
			  {
			    _tillID = value;
			    _tillIDSet = true;
			  }
			  get
			  {
			    return _tillID;
			  }
		}
		/// <summary>
		/// Sent with Size 20, so only the first 20 characters reach the procedure.
		/// </summary>
		public SqlString UserName
		{
			  set
			  {
			    _userName = value;
			    _userNameSet = true;
			  }
			  get
			  {
			    return _userName;
			  }
		}
		public SqlString Reference2
		{
			  set
			  {
			    _reference2 = value;
			    _reference2Set = true;
			  }
			  get
			  {
			    return _reference2;
			  }
		}
		public SqlInt32 SettlementTermsID
		{
			  set
			  {
			    _settlementTermsID = value;
			    _settlementTermsIDSet = true;
			  }
			  get
			  {
			    return _settlementTermsID;
			  }
		}
		public SqlInt32 TxBranchID
		{
			  set
			  {
			    _txBranchID = value;
			    _txBranchIDSet = true;
			  }
			  get
			  {
			    return _txBranchID;
			  }
		}
		public SqlInt32 iMBPropertyID
		{
			  set
			  {
			    _iMBPropertyID = value;
			    _iMBPropertyIDSet = true;
			  }
			  get
			  {
			    return _iMBPropertyID;
			  }
		}
		public SqlInt32 iMBPortionID
		{
			  set
			  {
			    _iMBPortionID = value;
			    _iMBPortionIDSet = true;
			  }
			  get
			  {
			    return _iMBPortionID;
			  }
		}
		public SqlInt32 iMBServiceID
		{
			  set
			  {
			    _iMBServiceID = value;
			    _iMBServiceIDSet = true;
			  }
			  get
			  {
			    return _iMBServiceID;
			  }
		}
		public SqlInt32 iMBMeterID
		{
			  set
			  {
			    _iMBMeterID = value;
			    _iMBMeterIDSet = true;
			  }
			  get
			  {
			    return _iMBMeterID;
			  }
		}
		public SqlInt32 iMBPropertyPortionServiceID
		{
			set
			{
			  _iMBPropertyPortionServiceID = value;
			  _iMBPropertyPortionServiceIDSet = true;
			}
			get
			{
			  return _iMBPropertyPortionServiceID;
			}
		}
		public SqlInt32 GLTaxAccountID
		{
			  set
			  {
			    _gLTaxAccountID = value;
			    _gLTaxAccountIDSet = true;
			  }
			  get
			  {
			    return _gLTaxAccountID;
			  }
		}
		public SqlDouble JCRepCost
		{
			  set
			  {
			    _jCRepCost = value;
			    _jCRepCostSet = true;
			  }
			  get
			  {
			    return _jCRepCost;
			  }
		}
		/// <summary>
		/// This and the three extra string fields further down are sent with Size int.MaxValue, so
		/// no client-side truncation applies to them.
		/// </summary>
		public SqlString cLineUserFields
		{
			  set
			  {
			    _cLineUserFields = value;
			    _cLineUserFieldsSet = true;
			  }
			  get
			  {
			    return _cLineUserFields;
			  }
		}
		public SqlInt32 iTransactionType
		{
			  set
			  {
			    _iTransactionType = value;
			    _iTransactionTypeSet = true;
			  }
			  get
			  {
			    return _iTransactionType;
			  }
		}
		public SqlString SagePayExtra1
		{
			  set
			  {
			    _sagePayExtra1 = value;
			    _sagePayExtra1Set = true;
			  }
			  get
			  {
			    return _sagePayExtra1;
			  }
		}
		public SqlString SagePayExtra2
		{
			  set
			  {
			    _sagePayExtra2 = value;
			    _sagePayExtra2Set = true;
			  }
			  get
			  {
			    return _sagePayExtra2;
			  }
		}
		public SqlString SagePayExtra3
		{
			  set
			  {
			    _sagePayExtra3 = value;
			    _sagePayExtra3Set = true;
			  }
			  get
			  {
			    return _sagePayExtra3;
			  }
		}
		public SqlInt32 MajorIndustryCode
		{
			  set
			  {
			    _majorIndustryCode = value;
			    _majorIndustryCodeSet = true;
			  }
			  get
			  {
			    return _majorIndustryCode;
			  }
		}
		/// <summary>
		/// Sent as varchar with Size 200. An unassigned value goes as an empty string.
		/// </summary>
		public SqlString cHash
		{
			  set
			  {
			    _cHash = value;
			    _cHashSet = true;
			  }
			  get
			  {
			    return _cHash;
			  }
		}
		public SqlInt32 iKeyVersion
		{
			  set
			  {
			    _iKeyVersion = value;
			    _iKeyVersionSet = true;
			  }
			  get
			  {
			    return _iKeyVersion;
			  }
		}
		#endregion
		#region Methods

		public virtual void Execute()
		{
			// The command is local to this call and disposed in the finally block. The connection
			// and transaction belong to DatabaseContext and are not closed here.
			SqlCommand myCmd = new SqlCommand();
			_returnValue = 0;
			// The transaction is taken from the context now and taken again after the connection
			// is opened. The command therefore runs under whichever transaction the context holds
			// at execution time.
			if(DatabaseContext.DBTransaction != null)
				myCmd.Transaction = DatabaseContext.DBTransaction;
			SqlConnection myCn = DatabaseContext.DBConnection;
			try
			{
				myCmd.Connection = myCn;
				myCmd.CommandText = "[dbo].[_bspPostARTrans]";
				myCmd.CommandType = System.Data.CommandType.StoredProcedure;
				myCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter myParam;
				// The return-value parameter is added first and later looked up by name. Its
				// position is not used when reading results.
				myParam = myCmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				myParam.Direction = ParameterDirection.ReturnValue;
				// @AutoIdx is the one parameter whose direction depends on state: Output when
				// never assigned, InputOutput once assigned. That lets the procedure both receive
				// a preset key and report the key it used.
				myParam = myCmd.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
				  if (_autoIdxSet)
				  {
				    myParam.Direction = ParameterDirection.InputOutput;
				  }
				  else
				  {
				    myParam.Direction = ParameterDirection.Output;
				  }
				// For a never-assigned key this sends 0 alongside the Output direction. Once a key
				// has been assigned or written back, that value is sent instead, including Null.
				if (_autoIdxSet || !this.AutoIdx.IsNull)
				{
					myParam.Value = this.AutoIdx;
				}
				else
				{
					myParam.Value = 0L;
				}
				myParam = myCmd.Parameters.Add("@TxDate", SqlDbType.DateTime);
				  myParam.Direction = ParameterDirection.Input;
				// All remaining inputs repeat one rule: the assigned or non-null value wins,
				// otherwise a type default (0, 0d, empty string, or the current time for the
				// date).
				if (_txDateSet || !this.TxDate.IsNull)
				{
					myParam.Value = this.TxDate;
				}
				else
				{
					// Unassigned dates are stamped at parameter-build time. Two Execute calls on
					// the same unassigned instance send different times.
					myParam.Value = System.DateTime.Now;
				}
				myParam = myCmd.Parameters.Add("@Id", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  // Size caps what SqlClient transmits for variable-length types. That is why each
				  // varchar parameter below carries an explicit Size matching the lengths the
				  // procedure takes.
				  myParam.Size = 5;
				if (_idSet || !this.Id.IsNull)
				{
					myParam.Value = this.Id;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@AccountLink", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_accountLinkSet || !this.AccountLink.IsNull)
				{
					myParam.Value = this.AccountLink;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@TrCodeID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_trCodeIDSet || !this.TrCodeID.IsNull)
				{
					myParam.Value = this.TrCodeID;
				}
				else
				{
					myParam.Value = 0;
				}
				// Every float amount carries Precision 15 and Scale 0. The value is sent as a
				// double whatever those settings say.
				myParam = myCmd.Parameters.Add("@Debit", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_debitSet || !this.Debit.IsNull)
				{
					myParam.Value = this.Debit;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@Credit", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_creditSet || !this.Credit.IsNull)
				{
					myParam.Value = this.Credit;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@CurrencyID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_currencyIDSet || !this.CurrencyID.IsNull)
				{
					myParam.Value = this.CurrencyID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@ExchangeRate", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_exchangeRateSet || !this.ExchangeRate.IsNull)
				{
					myParam.Value = this.ExchangeRate;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@ForeignDebit", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_foreignDebitSet || !this.ForeignDebit.IsNull)
				{
					myParam.Value = this.ForeignDebit;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@ForeignCredit", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_foreignCreditSet || !this.ForeignCredit.IsNull)
				{
					myParam.Value = this.ForeignCredit;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@Description", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 100;
				if (_descriptionSet || !this.Description.IsNull)
				{
					myParam.Value = this.Description;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@TaxTypeID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_taxTypeIDSet || !this.TaxTypeID.IsNull)
				{
					myParam.Value = this.TaxTypeID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@Reference", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 50;
				if (_referenceSet || !this.Reference.IsNull)
				{
					myParam.Value = this.Reference;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@Order_No", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 50;
				if (_order_NoSet || !this.Order_No.IsNull)
				{
					myParam.Value = this.Order_No;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 50;
				if (_extOrderNumSet || !this.ExtOrderNum.IsNull)
				{
					myParam.Value = this.ExtOrderNum;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 50;
				if (_auditNumberSet || !this.AuditNumber.IsNull)
				{
					myParam.Value = this.AuditNumber;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@Tax_Amount", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_tax_AmountSet || !this.Tax_Amount.IsNull)
				{
					myParam.Value = this.Tax_Amount;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@ForeignTaxAmount", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_foreignTaxAmountSet || !this.ForeignTaxAmount.IsNull)
				{
					myParam.Value = this.ForeignTaxAmount;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@Project", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_projectSet || !this.Project.IsNull)
				{
					myParam.Value = this.Project;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@Outstanding", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_outstandingSet || !this.Outstanding.IsNull)
				{
					myParam.Value = this.Outstanding;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@ForeignOutstanding", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_foreignOutstandingSet || !this.ForeignOutstanding.IsNull)
				{
					myParam.Value = this.ForeignOutstanding;
				}
				else
				{
					myParam.Value = 0d;
				}
				// The key is typed BigInt, matching the SqlInt64 property. Values above the int
				// range pass through unchanged.
				myParam = myCmd.Parameters.Add("@InvNumKey", SqlDbType.BigInt);
				  myParam.Direction = ParameterDirection.Input;
				if (_invNumKeySet || !this.InvNumKey.IsNull)
				{
					myParam.Value = this.InvNumKey;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@RepID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_repIDSet || !this.RepID.IsNull)
				{
					myParam.Value = this.RepID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@LinkAccCode", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_linkAccCodeSet || !this.LinkAccCode.IsNull)
				{
					myParam.Value = this.LinkAccCode;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@TillID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_tillIDSet || !this.TillID.IsNull)
				{
					myParam.Value = this.TillID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@UserName", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 20;
				if (_userNameSet || !this.UserName.IsNull)
				{
					myParam.Value = this.UserName;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@Reference2", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 50;
				if (_reference2Set || !this.Reference2.IsNull)
				{
					myParam.Value = this.Reference2;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@SettlementTermsID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_settlementTermsIDSet || !this.SettlementTermsID.IsNull)
				{
					myParam.Value = this.SettlementTermsID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@TxBranchID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_txBranchIDSet || !this.TxBranchID.IsNull)
				{
					myParam.Value = this.TxBranchID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@iMBPropertyID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iMBPropertyIDSet || !this.iMBPropertyID.IsNull)
				{
					myParam.Value = this.iMBPropertyID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@iMBPortionID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iMBPortionIDSet || !this.iMBPortionID.IsNull)
				{
					myParam.Value = this.iMBPortionID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@iMBServiceID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iMBServiceIDSet || !this.iMBServiceID.IsNull)
				{
					myParam.Value = this.iMBServiceID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@iMBMeterID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iMBMeterIDSet || !this.iMBMeterID.IsNull)
				{
					myParam.Value = this.iMBMeterID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@iMBPropertyPortionServiceID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iMBPropertyPortionServiceIDSet || !this.iMBPropertyPortionServiceID.IsNull)
				{
					myParam.Value = this.iMBPropertyPortionServiceID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@GLTaxAccountID", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_gLTaxAccountIDSet || !this.GLTaxAccountID.IsNull)
				{
					myParam.Value = this.GLTaxAccountID;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@JCRepCost", SqlDbType.Float);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Precision = ((System.Byte)(15));
				  myParam.Scale = ((System.Byte)(0));
				if (_jCRepCostSet || !this.JCRepCost.IsNull)
				{
					myParam.Value = this.JCRepCost;
				}
				else
				{
					myParam.Value = 0d;
				}
				myParam = myCmd.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  // int.MaxValue is used as the size for the unbounded varchar inputs, here and
				  // for the three extra string fields below.
				  myParam.Size = int.MaxValue;
				if (_cLineUserFieldsSet || !this.cLineUserFields.IsNull)
				{
					myParam.Value = this.cLineUserFields;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@iTransactionType", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iTransactionTypeSet || !this.iTransactionType.IsNull)
				{
					myParam.Value = this.iTransactionType;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@SagePayExtra1", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = int.MaxValue;
				if (_sagePayExtra1Set || !this.SagePayExtra1.IsNull)
				{
					myParam.Value = this.SagePayExtra1;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@SagePayExtra2", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = int.MaxValue;
				if (_sagePayExtra2Set || !this.SagePayExtra2.IsNull)
				{
					myParam.Value = this.SagePayExtra2;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@SagePayExtra3", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = int.MaxValue;
				if (_sagePayExtra3Set || !this.SagePayExtra3.IsNull)
				{
					myParam.Value = this.SagePayExtra3;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@MajorIndustryCode", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_majorIndustryCodeSet || !this.MajorIndustryCode.IsNull)
				{
					myParam.Value = this.MajorIndustryCode;
				}
				else
				{
					myParam.Value = 0;
				}
				myParam = myCmd.Parameters.Add("@cHash", SqlDbType.VarChar);
				  myParam.Direction = ParameterDirection.Input;
				  myParam.Size = 200;
				if (_cHashSet || !this.cHash.IsNull)
				{
					myParam.Value = this.cHash;
				}
				else
				{
					myParam.Value = string.Empty;
				}
				myParam = myCmd.Parameters.Add("@iKeyVersion", SqlDbType.Int);
				  myParam.Direction = ParameterDirection.Input;
				if (_iKeyVersionSet || !this.iKeyVersion.IsNull)
				{
					myParam.Value = this.iKeyVersion;
				}
				else
				{
					myParam.Value = 0;
				}
				// Writes only when the shared TraceSwitch is at verbose level. Parameter values
				// are not included in the trace.
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspPostARTrans");
				// Only a Closed connection is opened. An already open connection is reused, and
				// this method never closes it, so the caller or context keeps ownership.
				if(myCn.State == ConnectionState.Closed)
					myCn.Open();
				if(DatabaseContext.DBTransaction != null)
					myCmd.Transaction = DatabaseContext.DBTransaction;
				// Runs after all parameters, the connection and the transaction are in place, so
				// the hook sees the command exactly as it will be executed or streamed.
				OnBeforeExecute(myCmd);
				// In stream mode the command is recorded rather than run. _recordsAffected is left
				// untouched, and the values read back below are whatever the parameters already
				// hold.
				if(Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(myCmd);
				else
					_recordsAffected = myCmd.ExecuteNonQuery();
				// The return code is cast straight to int. A null or DBNull value leaves
				// ReturnValue at the 0 set on entry.
				myParam = myCmd.Parameters["@RETURN_VALUE"];
				if(myParam.Value != null && myParam.Value != DBNull.Value)
				{
					_returnValue = (int)myParam.Value;
				}
				// Writing back through the property raises _autoIdxSet. After one run, later runs
				// send this key as input. If the procedure returned DBNull, the flag is still
				// raised and later runs send NULL instead of 0.
				myParam = myCmd.Parameters["@AutoIdx"];
				if(myParam != null && myParam.Value != null)
				{
					// SqlValue is used instead of Value so the result stays a SqlInt64 and needs
					// no conversion from a boxed long.
					if(myParam.Value != DBNull.Value)
						this.AutoIdx = (SqlInt64)myParam.SqlValue;
					else
						this.AutoIdx = SqlInt64.Null;
				}
				else
					this.AutoIdx = SqlInt64.Null;
			}
			finally
			{
				// Disposes only the command. Connection and transaction state remain as
				// DatabaseContext holds them, whether Execute succeeded or threw.
				myCmd.Dispose();
			}
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Every field is a SqlTypes struct, an int or a bool, so the memberwise copy already
		/// yields independent values and Set flags. A clone can be changed and executed without
		/// affecting the original.
		/// </summary>
		public object Clone()
		{
			// Clone is a shallow clone, no deep cloning is performed
			return this.MemberwiseClone();
		}
		#endregion
	}
}
