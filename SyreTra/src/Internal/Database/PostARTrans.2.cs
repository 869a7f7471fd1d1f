/*
 * Wraps a single call to the stored procedure [dbo].[_bspPostARTrans]. Each public property stores
 * a SqlTypes value together with a flag that records that its setter ran. Execute builds one
 * parameter per property, using the stored value when the flag is set or the value is non-null,
 * and a fixed default otherwise. It runs the procedure on the shared connection and transaction
 * from DatabaseContext, then copies the return code, the row count and the AutoIdx output back
 * onto the same instance. Callers assign properties, call Execute, then read ReturnValue,
 * RecordsAffected and AutoIdx; Clone makes a member-wise copy.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// One instance holds the inputs and outputs of one procedure call, and Execute changes its
	/// state. Reusing an instance for a second Execute carries over every assigned value and flag,
	/// including the AutoIdx read back by the first run.
	/// </summary>
	internal class PostARTrans : SprocWrapperBase , ICloneable
	{
		/// <summary>
		/// Holds the integer return code of the procedure. Execute resets it to 0 before each run
		/// and overwrites it only when the server hands back a non-null return value, so a run that
		/// yields none reports 0.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Starts at -1 and changes only when ExecuteNonQuery actually runs. In stream-output mode
		/// it keeps its previous value, which is -1 on a fresh instance.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each *Set flag becomes true the first time its property setter runs, and nothing in this
		/// class clears it. Execute needs these flags to tell a value deliberately set to Null
		/// apart from one never touched, because both leave the field Null.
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
		protected bool _repIDSet;
		protected bool _linkAccCodeSet;
		protected bool _tillIDSet;
		protected bool _userNameSet;
		protected bool _reference2Set;
		protected bool _settlementTermsIDSet;
		protected bool _txBranchIDSet;
		protected bool _iMBPropertyIDSet;
		protected bool _iMBPortionIDSet;
		protected bool _iMBServiceIDSet;
		protected bool _iMBMeterIDSet;
		protected bool _iMBPropertyPortionServiceIDSet;
		protected bool _gLTaxAccountIDSet;
		protected bool _jCRepCostSet;
		protected bool _cLineUserFieldsSet;
		protected bool _iTransactionTypeSet;
		protected bool _sagePayExtra1Set;
		protected bool _sagePayExtra2Set;
		protected bool _sagePayExtra3Set;
		protected bool _majorIndustryCodeSet;
		protected bool _cHashSet;
		protected bool _iKeyVersionSet;
		
		/// <summary>
		/// Every value field starts as its SqlTypes Null. While a field is still Null and its flag
		/// is false, Execute sends a default in its place: 0, 0d, an empty string, or the current
		/// time for TxDate.
		/// </summary>
		protected SqlInt64 _autoIdx = System.Data.SqlTypes.SqlInt64.Null;
		protected SqlDateTime _txDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected SqlString _id = System.Data.SqlTypes.SqlString.Null;
		protected SqlInt32 _accountLink = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _trCodeID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlDouble _debit = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlDouble _credit = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlInt32 _currencyID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlDouble _exchangeRate = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlDouble _foreignDebit = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlDouble _foreignCredit = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlString _description = System.Data.SqlTypes.SqlString.Null;
		protected SqlInt32 _taxTypeID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlString _reference = System.Data.SqlTypes.SqlString.Null;
		protected SqlString _order_No = System.Data.SqlTypes.SqlString.Null;
		protected SqlString _extOrderNum = System.Data.SqlTypes.SqlString.Null;
		protected SqlString _auditNumber = System.Data.SqlTypes.SqlString.Null;
		protected SqlDouble _tax_Amount = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlDouble _foreignTaxAmount = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlInt32 _project = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlDouble _outstanding = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlDouble _foreignOutstanding = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlInt64 _invNumKey = System.Data.SqlTypes.SqlInt64.Null;
		protected SqlInt32 _repID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _linkAccCode = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _tillID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlString _userName = System.Data.SqlTypes.SqlString.Null;
		protected SqlString _reference2 = System.Data.SqlTypes.SqlString.Null;
		protected SqlInt32 _settlementTermsID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _txBranchID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _iMBPropertyID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _iMBPortionID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _iMBServiceID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _iMBMeterID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _iMBPropertyPortionServiceID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlInt32 _gLTaxAccountID = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlDouble _jCRepCost = System.Data.SqlTypes.SqlDouble.Null;
		protected SqlString _cLineUserFields = System.Data.SqlTypes.SqlString.Null;
		protected SqlInt32 _iTransactionType = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlString _sagePayExtra1 = System.Data.SqlTypes.SqlString.Null;
		protected SqlString _sagePayExtra2 = System.Data.SqlTypes.SqlString.Null;
		protected SqlString _sagePayExtra3 = System.Data.SqlTypes.SqlString.Null;
		protected SqlInt32 _majorIndustryCode = System.Data.SqlTypes.SqlInt32.Null;
		protected SqlString _cHash = System.Data.SqlTypes.SqlString.Null;
		protected SqlInt32 _iKeyVersion = System.Data.SqlTypes.SqlInt32.Null;
		
		/// <summary>
		/// Adds no setup; all fields keep the initial values declared above.
		/// </summary>
		public PostARTrans()
		{
		}
		
		/// <summary>
		/// Execute writes the backing field directly. The internal setter lets code in the same
		/// assembly change the value after the call.
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
			
			// Writing here does not affect a later Execute, because Execute resets the field to 0
			// first.
			internal set
			{
				_returnValue = value;
			}
		}
		
		/// <summary>
		/// Read-only to callers; see the -1 starting value on the backing field.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>
		/// The only property that is both sent to and received from the procedure. Its setter flags
		/// it, and Execute assigns through this setter after the call, so the flag ends up true. A
		/// second Execute on the same instance therefore sends the returned key as InputOutput.
		/// </summary>
		public SqlInt64 AutoIdx
		{
			get
			{
				return _autoIdx;
			}
			set
			{
				_autoIdx = value;
				_autoIdxSet = true;
			}
		}
		
		/// <summary>
		/// When this is never set and still Null, Execute sends DateTime.Now, read from the client
		/// clock at the moment the parameters are built, not the server time.
		/// </summary>
		public SqlDateTime TxDate
		{
			get
			{
				return _txDate;
			}
			set
			{
				_txDate = value;
				_txDateSet = true;
			}
		}
		
		/// <summary>
		/// Execute declares this parameter as VarChar with Size 5, so at most five characters of
		/// the value are transmitted.
		/// </summary>
		public SqlString Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
				_idSet = true;
			}
		}
		
		/// <summary>
		/// Like every property below, the setter stores the value unchanged and raises its flag. No
		/// range, sign or length checks happen here; those limits are applied only by parameter
		/// sizes in Execute or by the procedure.
		/// </summary>
		public SqlInt32 AccountLink
		{
			get
			{
				return _accountLink;
			}
			set
			{
				_accountLink = value;
				_accountLinkSet = true;
			}
		}
		
		public SqlInt32 TrCodeID
		{
			get
			{
				return _trCodeID;
			}
			set
			{
				_trCodeID = value;
				_trCodeIDSet = true;
			}
		}
		
		/// <summary>
		/// Example of the flag rule: Debit never assigned means Execute sends 0d; Debit = 12.5
		/// sends 12.5; Debit = SqlDouble.Null raises the flag, so Null is passed through as the
		/// parameter value and no 0 default is substituted.
		/// </summary>
		public SqlDouble Debit
		{
			get
			{
				return _debit;
			}
			set
			{
				_debit = value;
				_debitSet = true;
			}
		}
		
		public SqlDouble Credit
		{
			get
			{
				return _credit;
			}
			set
			{
				_credit = value;
				_creditSet = true;
			}
		}
		
		public SqlInt32 CurrencyID
		{
			get
			{
				return _currencyID;
			}
			set
			{
				_currencyID = value;
				_currencyIDSet = true;
			}
		}
		
		public SqlDouble ExchangeRate
		{
			get
			{
				return _exchangeRate;
			}
			set
			{
				_exchangeRate = value;
				_exchangeRateSet = true;
			}
		}
		
		public SqlDouble ForeignDebit
		{
			get
			{
				return _foreignDebit;
			}
			set
			{
				_foreignDebit = value;
				_foreignDebitSet = true;
			}
		}
		
		public SqlDouble ForeignCredit
		{
			get
			{
				return _foreignCredit;
			}
			set
			{
				_foreignCredit = value;
				_foreignCreditSet = true;
			}
		}
		
		/// <summary>
		/// Sent as VarChar with Size 100, the longest fixed size among the plain text parameters.
		/// </summary>
		public SqlString Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
				_descriptionSet = true;
			}
		}
		
		public SqlInt32 TaxTypeID
		{
			get
			{
				return _taxTypeID;
			}
			set
			{
				_taxTypeID = value;
				_taxTypeIDSet = true;
			}
		}
		
		public SqlString Reference
		{
			get
			{
				return _reference;
			}
			set
			{
				_reference = value;
				_referenceSet = true;
			}
		}
		
		public SqlString Order_No
		{
			get
			{
				return _order_No;
			}
			set
			{
				_order_No = value;
				_order_NoSet = true;
			}
		}
		
		public SqlString ExtOrderNum
		{
			get
			{
				return _extOrderNum;
			}
			set
			{
				_extOrderNum = value;
				_extOrderNumSet = true;
			}
		}
		
		public SqlString AuditNumber
		{
			get
			{
				return _auditNumber;
			}
			set
			{
				_auditNumber = value;
				_auditNumberSet = true;
			}
		}
		
		public SqlDouble Tax_Amount
		{
			get
			{
				return _tax_Amount;
			}
			set
			{
				_tax_Amount = value;
				_tax_AmountSet = true;
			}
		}
		
		public SqlDouble ForeignTaxAmount
		{
			get
			{
				return _foreignTaxAmount;
			}
			set
			{
				_foreignTaxAmount = value;
				_foreignTaxAmountSet = true;
			}
		}
		
		public SqlInt32 Project
		{
			get
			{
				return _project;
			}
			set
			{
				_project = value;
				_projectSet = true;
			}
		}
		
		public SqlDouble Outstanding
		{
			get
			{
				return _outstanding;
			}
			set
			{
				_outstanding = value;
				_outstandingSet = true;
			}
		}
		
		public SqlDouble ForeignOutstanding
		{
			get
			{
				return _foreignOutstanding;
			}
			set
			{
				_foreignOutstanding = value;
				_foreignOutstandingSet = true;
			}
		}
		
		/// <summary>
		/// The only input besides AutoIdx that is typed as a 64-bit key. Its default when unset is
		/// the integer 0.
		/// </summary>
		public SqlInt64 InvNumKey
		{
			get
			{
				return _invNumKey;
			}
			set
			{
				_invNumKey = value;
				_invNumKeySet = true;
			}
		}
		
		public SqlInt32 RepID
		{
			get
			{
				return _repID;
			}
			set
			{
				_repID = value;
				_repIDSet = true;
			}
		}
		
		public SqlInt32 LinkAccCode
		{
			get
			{
				return _linkAccCode;
			}
			set
			{
				_linkAccCode = value;
				_linkAccCodeSet = true;
			}
		}
		
		public SqlInt32 TillID
		{
			get
			{
				return _tillID;
			}
			set
			{
				_tillID = value;
				_tillIDSet = true;
			}
		}
		
		/// <summary>
		/// Sent as VarChar with Size 20, the shortest text limit after Id.
		/// </summary>
		public SqlString UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				_userName = value;
				_userNameSet = true;
			}
		}
		
		public SqlString Reference2
		{
			get
			{
				return _reference2;
			}
			set
			{
				_reference2 = value;
				_reference2Set = true;
			}
		}
		
		public SqlInt32 SettlementTermsID
		{
			get
			{
				return _settlementTermsID;
			}
			set
			{
				_settlementTermsID = value;
				_settlementTermsIDSet = true;
			}
		}
		
		public SqlInt32 TxBranchID
		{
			get
			{
				return _txBranchID;
			}
			set
			{
				_txBranchID = value;
				_txBranchIDSet = true;
			}
		}
		
		public SqlInt32 iMBPropertyID
		{
			get
			{
				return _iMBPropertyID;
			}
			set
			{
				_iMBPropertyID = value;
				_iMBPropertyIDSet = true;
			}
		}
		
		public SqlInt32 iMBPortionID
		{
			get
			{
				return _iMBPortionID;
			}
			set
			{
				_iMBPortionID = value;
				_iMBPortionIDSet = true;
			}
		}
		
		public SqlInt32 iMBServiceID
		{
			get
			{
				return _iMBServiceID;
			}
			set
			{
				_iMBServiceID = value;
				_iMBServiceIDSet = true;
			}
		}
		
		public SqlInt32 iMBMeterID
		{
			get
			{
				return _iMBMeterID;
			}
			set
			{
				_iMBMeterID = value;
				_iMBMeterIDSet = true;
			}
		}
		
		public SqlInt32 iMBPropertyPortionServiceID
		{
			get
			{
				return _iMBPropertyPortionServiceID;
			}
			set
			{
				_iMBPropertyPortionServiceID = value;
				_iMBPropertyPortionServiceIDSet = true;
			}
		}
		
		public SqlInt32 GLTaxAccountID
		{
			get
			{
				return _gLTaxAccountID;
			}
			set
			{
				_gLTaxAccountID = value;
				_gLTaxAccountIDSet = true;
			}
		}
		
		public SqlDouble JCRepCost
		{
			get
			{
				return _jCRepCost;
			}
			set
			{
				_jCRepCost = value;
				_jCRepCostSet = true;
			}
		}
		
		/// <summary>
		/// Sent as VarChar with Size int.MaxValue, as are the three SagePayExtra values, unlike the
		/// other text parameters, which have fixed sizes.
		/// </summary>
		public SqlString cLineUserFields
		{
			get
			{
				return _cLineUserFields;
			}
			set
			{
				_cLineUserFields = value;
				_cLineUserFieldsSet = true;
			}
		}
		
		public SqlInt32 iTransactionType
		{
			get
			{
				return _iTransactionType;
			}
			set
			{
				_iTransactionType = value;
				_iTransactionTypeSet = true;
			}
		}
		
		public SqlString SagePayExtra1
		{
			get
			{
				return _sagePayExtra1;
			}
			set
			{
				_sagePayExtra1 = value;
				_sagePayExtra1Set = true;
			}
		}
		
		public SqlString SagePayExtra2
		{
			get
			{
				return _sagePayExtra2;
			}
			set
			{
				_sagePayExtra2 = value;
				_sagePayExtra2Set = true;
			}
		}
		
		public SqlString SagePayExtra3
		{
			get
			{
				return _sagePayExtra3;
			}
			set
			{
				_sagePayExtra3 = value;
				_sagePayExtra3Set = true;
			}
		}
		
		public SqlInt32 MajorIndustryCode
		{
			get
			{
				return _majorIndustryCode;
			}
			set
			{
				_majorIndustryCode = value;
				_majorIndustryCodeSet = true;
			}
		}
		
		/// <summary>
		/// Sent as VarChar with Size 200; an empty string is used when it is never set.
		/// </summary>
		public SqlString cHash
		{
			get
			{
				return _cHash;
			}
			set
			{
				_cHash = value;
				_cHashSet = true;
			}
		}
		
		public SqlInt32 iKeyVersion
		{
			get
			{
				return _iKeyVersion;
			}
			set
			{
				_iKeyVersion = value;
				_iKeyVersionSet = true;
			}
		}
		
		/// <summary>
		/// Builds every parameter in the order they are declared, opens the shared connection if
		/// needed, calls OnBeforeExecute with the finished command, then either sends the command
		/// to the output stream or executes it. Afterwards it copies the return value and AutoIdx
		/// back. Any exception from Open or ExecuteNonQuery propagates after the command is
		/// disposed, and ReturnValue and AutoIdx are then not updated.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand myCommand = new SqlCommand();
			// Resetting the code here means a failed or stream-only run cannot leave the code from
			// an earlier call in place.
			_returnValue = 0;
			// set transaction if present
			if ( SyreTra.Internal.Database.DatabaseContext.DBTransaction != null )
			{
				// The command picks up the ambient transaction from DatabaseContext, if there is
				// one, before a connection is even attached.
				myCommand.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
			}
			// The connection belongs to the shared DatabaseContext. This method may open it but
			// never closes or disposes it, so it stays open for later calls.
			SqlConnection myConnection = DatabaseContext.DBConnection;
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[_bspPostARTrans]";
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
				// Added first so that the procedure's integer return code can be read from retval
				// after execution.
				SqlParameter retval = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
				
				// AutoIdx is the procedure's output key. It is InputOutput only when the caller
				// assigned it, so a caller-supplied value reaches the procedure; otherwise it is
				// Output only.
				SqlParameter paramAutoIdx = myCommand.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
				if(_autoIdxSet)
				{
					paramAutoIdx.Direction = ParameterDirection.InputOutput;
				}
				else
				{
					paramAutoIdx.Direction = ParameterDirection.Output;
				}
				
				// A value is sent even in the Output-only case. When AutoIdx is unset and Null, 0L
				// is placed there.
				if(_autoIdxSet || !AutoIdx.IsNull)
				{
					paramAutoIdx.Value = AutoIdx;
				}
				else
				{
					// In Output-only direction the procedure is not meant to read this value; in
					// stream mode it is what gets read back afterwards.
					paramAutoIdx.Value = 0L;
				}
				
				// TxDate is the only parameter whose default depends on runtime state rather than
				// being a constant.
				SqlParameter paramTxDate = myCommand.Parameters.Add("@TxDate", SqlDbType.DateTime);
				paramTxDate.Direction = ParameterDirection.Input;
				if(_txDateSet || !TxDate.IsNull)
				{
					paramTxDate.Value = TxDate;
				}
				else
				{
					// Two instances executed a moment apart will get different dates when neither
					// sets TxDate.
					paramTxDate.Value = DateTime.Now;
				}
				
				SqlParameter paramId = myCommand.Parameters.Add("@Id", SqlDbType.VarChar);
				paramId.Direction = ParameterDirection.Input;
				// VarChar parameters with a Size transmit at most that many characters, so
				// "ABCDEFG" would go out as "ABCDE".
				paramId.Size = 5;
				if(_idSet || !Id.IsNull)
				{
					paramId.Value = Id;
				}
				else
				{
					// An unset Id goes out as an empty string rather than as NULL.
					paramId.Value = string.Empty;
				}
				
				SqlParameter paramAccountLink = myCommand.Parameters.Add("@AccountLink", SqlDbType.Int);
				paramAccountLink.Direction = ParameterDirection.Input;
				if(_accountLinkSet || !AccountLink.IsNull)
				{
					paramAccountLink.Value = AccountLink;
				}
				else
				{
					// Every unset Int parameter defaults to 0, so the procedure cannot tell an
					// unset key from a real 0 unless it is explicitly set to Null.
					paramAccountLink.Value = 0;
				}
				
				SqlParameter paramTrCodeID = myCommand.Parameters.Add("@TrCodeID", SqlDbType.Int);
				paramTrCodeID.Direction = ParameterDirection.Input;
				if(_trCodeIDSet || !TrCodeID.IsNull)
				{
					paramTrCodeID.Value = TrCodeID;
				}
				else
				{
					paramTrCodeID.Value = 0;
				}
				
				// Every Float parameter is given Precision 15 and Scale 0 before its value is
				// assigned.
				SqlParameter paramDebit = myCommand.Parameters.Add("@Debit", SqlDbType.Float);
				paramDebit.Direction = ParameterDirection.Input;
				paramDebit.Precision = 15;
				paramDebit.Scale = 0;
				if(_debitSet || !Debit.IsNull)
				{
					paramDebit.Value = Debit;
				}
				else
				{
					// Every unset Float amount defaults to 0d, so unset debit and credit amounts
					// both arrive as zero.
					paramDebit.Value = 0d;
				}
				
				SqlParameter paramCredit = myCommand.Parameters.Add("@Credit", SqlDbType.Float);
				paramCredit.Direction = ParameterDirection.Input;
				paramCredit.Precision = 15;
				paramCredit.Scale = 0;
				if(_creditSet || !Credit.IsNull)
				{
					paramCredit.Value = Credit;
				}
				else
				{
					paramCredit.Value = 0d;
				}
				
				SqlParameter paramCurrencyID = myCommand.Parameters.Add("@CurrencyID", SqlDbType.Int);
				paramCurrencyID.Direction = ParameterDirection.Input;
				if(_currencyIDSet || !CurrencyID.IsNull)
				{
					paramCurrencyID.Value = CurrencyID;
				}
				else
				{
					paramCurrencyID.Value = 0;
				}
				
				SqlParameter paramExchangeRate = myCommand.Parameters.Add("@ExchangeRate", SqlDbType.Float);
				paramExchangeRate.Direction = ParameterDirection.Input;
				paramExchangeRate.Precision = 15;
				paramExchangeRate.Scale = 0;
				if(_exchangeRateSet || !ExchangeRate.IsNull)
				{
					paramExchangeRate.Value = ExchangeRate;
				}
				else
				{
					paramExchangeRate.Value = 0d;
				}
				
				SqlParameter paramForeignDebit = myCommand.Parameters.Add("@ForeignDebit", SqlDbType.Float);
				paramForeignDebit.Direction = ParameterDirection.Input;
				paramForeignDebit.Precision = 15;
				paramForeignDebit.Scale = 0;
				if(_foreignDebitSet || !ForeignDebit.IsNull)
				{
					paramForeignDebit.Value = ForeignDebit;
				}
				else
				{
					paramForeignDebit.Value = 0d;
				}
				
				SqlParameter paramForeignCredit = myCommand.Parameters.Add("@ForeignCredit", SqlDbType.Float);
				paramForeignCredit.Direction = ParameterDirection.Input;
				paramForeignCredit.Precision = 15;
				paramForeignCredit.Scale = 0;
				if(_foreignCreditSet || !ForeignCredit.IsNull)
				{
					paramForeignCredit.Value = ForeignCredit;
				}
				else
				{
					paramForeignCredit.Value = 0d;
				}
				
				SqlParameter paramDescription = myCommand.Parameters.Add("@Description", SqlDbType.VarChar);
				paramDescription.Direction = ParameterDirection.Input;
				paramDescription.Size = 100;
				if(_descriptionSet || !Description.IsNull)
				{
					paramDescription.Value = Description;
				}
				else
				{
					paramDescription.Value = string.Empty;
				}
				
				SqlParameter paramTaxTypeID = myCommand.Parameters.Add("@TaxTypeID", SqlDbType.Int);
				paramTaxTypeID.Direction = ParameterDirection.Input;
				if(_taxTypeIDSet || !TaxTypeID.IsNull)
				{
					paramTaxTypeID.Value = TaxTypeID;
				}
				else
				{
					paramTaxTypeID.Value = 0;
				}
				
				SqlParameter paramReference = myCommand.Parameters.Add("@Reference", SqlDbType.VarChar);
				paramReference.Direction = ParameterDirection.Input;
				paramReference.Size = 50;
				if(_referenceSet || !Reference.IsNull)
				{
					paramReference.Value = Reference;
				}
				else
				{
					paramReference.Value = string.Empty;
				}
				
				SqlParameter paramOrder_No = myCommand.Parameters.Add("@Order_No", SqlDbType.VarChar);
				paramOrder_No.Direction = ParameterDirection.Input;
				paramOrder_No.Size = 50;
				if(_order_NoSet || !Order_No.IsNull)
				{
					paramOrder_No.Value = Order_No;
				}
				else
				{
					paramOrder_No.Value = string.Empty;
				}
				
				SqlParameter paramExtOrderNum = myCommand.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
				paramExtOrderNum.Direction = ParameterDirection.Input;
				paramExtOrderNum.Size = 50;
				if(_extOrderNumSet || !ExtOrderNum.IsNull)
				{
					paramExtOrderNum.Value = ExtOrderNum;
				}
				else
				{
					paramExtOrderNum.Value = string.Empty;
				}
				
				SqlParameter paramAuditNumber = myCommand.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
				paramAuditNumber.Direction = ParameterDirection.Input;
				paramAuditNumber.Size = 50;
				if(_auditNumberSet || !AuditNumber.IsNull)
				{
					paramAuditNumber.Value = AuditNumber;
				}
				else
				{
					paramAuditNumber.Value = string.Empty;
				}
				
				SqlParameter paramTax_Amount = myCommand.Parameters.Add("@Tax_Amount", SqlDbType.Float);
				paramTax_Amount.Direction = ParameterDirection.Input;
				paramTax_Amount.Precision = 15;
				paramTax_Amount.Scale = 0;
				if(_tax_AmountSet || !Tax_Amount.IsNull)
				{
					paramTax_Amount.Value = Tax_Amount;
				}
				else
				{
					paramTax_Amount.Value = 0d;
				}
				
				SqlParameter paramForeignTaxAmount = myCommand.Parameters.Add("@ForeignTaxAmount", SqlDbType.Float);
				paramForeignTaxAmount.Direction = ParameterDirection.Input;
				paramForeignTaxAmount.Precision = 15;
				paramForeignTaxAmount.Scale = 0;
				if(_foreignTaxAmountSet || !ForeignTaxAmount.IsNull)
				{
					paramForeignTaxAmount.Value = ForeignTaxAmount;
				}
				else
				{
					paramForeignTaxAmount.Value = 0d;
				}
				
				SqlParameter paramProject = myCommand.Parameters.Add("@Project", SqlDbType.Int);
				paramProject.Direction = ParameterDirection.Input;
				if(_projectSet || !Project.IsNull)
				{
					paramProject.Value = Project;
				}
				else
				{
					paramProject.Value = 0;
				}
				
				SqlParameter paramOutstanding = myCommand.Parameters.Add("@Outstanding", SqlDbType.Float);
				paramOutstanding.Direction = ParameterDirection.Input;
				paramOutstanding.Precision = 15;
				paramOutstanding.Scale = 0;
				if(_outstandingSet || !Outstanding.IsNull)
				{
					paramOutstanding.Value = Outstanding;
				}
				else
				{
					paramOutstanding.Value = 0d;
				}
				
				SqlParameter paramForeignOutstanding = myCommand.Parameters.Add("@ForeignOutstanding", SqlDbType.Float);
				paramForeignOutstanding.Direction = ParameterDirection.Input;
				paramForeignOutstanding.Precision = 15;
				paramForeignOutstanding.Scale = 0;
				if(_foreignOutstandingSet || !ForeignOutstanding.IsNull)
				{
					paramForeignOutstanding.Value = ForeignOutstanding;
				}
				else
				{
					paramForeignOutstanding.Value = 0d;
				}
				
				SqlParameter paramInvNumKey = myCommand.Parameters.Add("@InvNumKey", SqlDbType.BigInt);
				paramInvNumKey.Direction = ParameterDirection.Input;
				if(_invNumKeySet || !InvNumKey.IsNull)
				{
					paramInvNumKey.Value = InvNumKey;
				}
				else
				{
					// The default here is an int 0, not 0L, while the parameter type is BigInt.
					paramInvNumKey.Value = 0;
				}
				
				SqlParameter paramRepID = myCommand.Parameters.Add("@RepID", SqlDbType.Int);
				paramRepID.Direction = ParameterDirection.Input;
				if(_repIDSet || !RepID.IsNull)
				{
					paramRepID.Value = RepID;
				}
				else
				{
					paramRepID.Value = 0;
				}
				
				SqlParameter paramLinkAccCode = myCommand.Parameters.Add("@LinkAccCode", SqlDbType.Int);
				paramLinkAccCode.Direction = ParameterDirection.Input;
				if(_linkAccCodeSet || !LinkAccCode.IsNull)
				{
					paramLinkAccCode.Value = LinkAccCode;
				}
				else
				{
					paramLinkAccCode.Value = 0;
				}
				
				SqlParameter paramTillID = myCommand.Parameters.Add("@TillID", SqlDbType.Int);
				paramTillID.Direction = ParameterDirection.Input;
				if(_tillIDSet || !TillID.IsNull)
				{
					paramTillID.Value = TillID;
				}
				else
				{
					paramTillID.Value = 0;
				}
				
				SqlParameter paramUserName = myCommand.Parameters.Add("@UserName", SqlDbType.VarChar);
				paramUserName.Direction = ParameterDirection.Input;
				paramUserName.Size = 20;
				if(_userNameSet || !UserName.IsNull)
				{
					paramUserName.Value = UserName;
				}
				else
				{
					paramUserName.Value = string.Empty;
				}
				
				SqlParameter paramReference2 = myCommand.Parameters.Add("@Reference2", SqlDbType.VarChar);
				paramReference2.Direction = ParameterDirection.Input;
				paramReference2.Size = 50;
				if(_reference2Set || !Reference2.IsNull)
				{
					paramReference2.Value = Reference2;
				}
				else
				{
					paramReference2.Value = string.Empty;
				}
				
				SqlParameter paramSettlementTermsID = myCommand.Parameters.Add("@SettlementTermsID", SqlDbType.Int);
				paramSettlementTermsID.Direction = ParameterDirection.Input;
				if(_settlementTermsIDSet || !SettlementTermsID.IsNull)
				{
					paramSettlementTermsID.Value = SettlementTermsID;
				}
				else
				{
					paramSettlementTermsID.Value = 0;
				}
				
				SqlParameter paramTxBranchID = myCommand.Parameters.Add("@TxBranchID", SqlDbType.Int);
				paramTxBranchID.Direction = ParameterDirection.Input;
				if(_txBranchIDSet || !TxBranchID.IsNull)
				{
					paramTxBranchID.Value = TxBranchID;
				}
				else
				{
					paramTxBranchID.Value = 0;
				}
				
				SqlParameter paramiMBPropertyID = myCommand.Parameters.Add("@iMBPropertyID", SqlDbType.Int);
				paramiMBPropertyID.Direction = ParameterDirection.Input;
				if(_iMBPropertyIDSet || !iMBPropertyID.IsNull)
				{
					paramiMBPropertyID.Value = iMBPropertyID;
				}
				else
				{
					paramiMBPropertyID.Value = 0;
				}
				
				SqlParameter paramiMBPortionID = myCommand.Parameters.Add("@iMBPortionID", SqlDbType.Int);
				paramiMBPortionID.Direction = ParameterDirection.Input;
				if(_iMBPortionIDSet || !iMBPortionID.IsNull)
				{
					paramiMBPortionID.Value = iMBPortionID;
				}
				else
				{
					paramiMBPortionID.Value = 0;
				}
				
				SqlParameter paramiMBServiceID = myCommand.Parameters.Add("@iMBServiceID", SqlDbType.Int);
				paramiMBServiceID.Direction = ParameterDirection.Input;
				if(_iMBServiceIDSet || !iMBServiceID.IsNull)
				{
					paramiMBServiceID.Value = iMBServiceID;
				}
				else
				{
					paramiMBServiceID.Value = 0;
				}
				
				SqlParameter paramiMBMeterID = myCommand.Parameters.Add("@iMBMeterID", SqlDbType.Int);
				paramiMBMeterID.Direction = ParameterDirection.Input;
				if(_iMBMeterIDSet || !iMBMeterID.IsNull)
				{
					paramiMBMeterID.Value = iMBMeterID;
				}
				else
				{
					paramiMBMeterID.Value = 0;
				}
				
				SqlParameter paramiMBPropertyPortionServiceID = myCommand.Parameters.Add("@iMBPropertyPortionServiceID", SqlDbType.Int);
				paramiMBPropertyPortionServiceID.Direction = ParameterDirection.Input;
				if(_iMBPropertyPortionServiceIDSet || !iMBPropertyPortionServiceID.IsNull)
				{
					paramiMBPropertyPortionServiceID.Value = iMBPropertyPortionServiceID;
				}
				else
				{
					paramiMBPropertyPortionServiceID.Value = 0;
				}
				
				SqlParameter paramGLTaxAccountID = myCommand.Parameters.Add("@GLTaxAccountID", SqlDbType.Int);
				paramGLTaxAccountID.Direction = ParameterDirection.Input;
				if(_gLTaxAccountIDSet || !GLTaxAccountID.IsNull)
				{
					paramGLTaxAccountID.Value = GLTaxAccountID;
				}
				else
				{
					paramGLTaxAccountID.Value = 0;
				}
				
				SqlParameter paramJCRepCost = myCommand.Parameters.Add("@JCRepCost", SqlDbType.Float);
				paramJCRepCost.Direction = ParameterDirection.Input;
				paramJCRepCost.Precision = 15;
				paramJCRepCost.Scale = 0;
				if(_jCRepCostSet || !JCRepCost.IsNull)
				{
					paramJCRepCost.Value = JCRepCost;
				}
				else
				{
					paramJCRepCost.Value = 0d;
				}
				
				SqlParameter paramcLineUserFields = myCommand.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
				paramcLineUserFields.Direction = ParameterDirection.Input;
				// Size int.MaxValue is used for this parameter and the three SagePayExtra
				// parameters, where the other VarChar parameters have fixed sizes.
				paramcLineUserFields.Size = int.MaxValue;
				if(_cLineUserFieldsSet || !cLineUserFields.IsNull)
				{
					paramcLineUserFields.Value = cLineUserFields;
				}
				else
				{
					paramcLineUserFields.Value = string.Empty;
				}
				
				SqlParameter paramiTransactionType = myCommand.Parameters.Add("@iTransactionType", SqlDbType.Int);
				paramiTransactionType.Direction = ParameterDirection.Input;
				if(_iTransactionTypeSet || !iTransactionType.IsNull)
				{
					paramiTransactionType.Value = iTransactionType;
				}
				else
				{
					paramiTransactionType.Value = 0;
				}
				
				SqlParameter paramSagePayExtra1 = myCommand.Parameters.Add("@SagePayExtra1", SqlDbType.VarChar);
				paramSagePayExtra1.Direction = ParameterDirection.Input;
				paramSagePayExtra1.Size = int.MaxValue;
				if(_sagePayExtra1Set || !SagePayExtra1.IsNull)
				{
					paramSagePayExtra1.Value = SagePayExtra1;
				}
				else
				{
					paramSagePayExtra1.Value = string.Empty;
				}
				
				SqlParameter paramSagePayExtra2 = myCommand.Parameters.Add("@SagePayExtra2", SqlDbType.VarChar);
				paramSagePayExtra2.Direction = ParameterDirection.Input;
				paramSagePayExtra2.Size = int.MaxValue;
				if(_sagePayExtra2Set || !SagePayExtra2.IsNull)
				{
					paramSagePayExtra2.Value = SagePayExtra2;
				}
				else
				{
					paramSagePayExtra2.Value = string.Empty;
				}
				
				SqlParameter paramSagePayExtra3 = myCommand.Parameters.Add("@SagePayExtra3", SqlDbType.VarChar);
				paramSagePayExtra3.Direction = ParameterDirection.Input;
				paramSagePayExtra3.Size = int.MaxValue;
				if(_sagePayExtra3Set || !SagePayExtra3.IsNull)
				{
					paramSagePayExtra3.Value = SagePayExtra3;
				}
				else
				{
					paramSagePayExtra3.Value = string.Empty;
				}
				
				SqlParameter paramMajorIndustryCode = myCommand.Parameters.Add("@MajorIndustryCode", SqlDbType.Int);
				paramMajorIndustryCode.Direction = ParameterDirection.Input;
				if(_majorIndustryCodeSet || !MajorIndustryCode.IsNull)
				{
					paramMajorIndustryCode.Value = MajorIndustryCode;
				}
				else
				{
					paramMajorIndustryCode.Value = 0;
				}
				
				SqlParameter paramcHash = myCommand.Parameters.Add("@cHash", SqlDbType.VarChar);
				paramcHash.Direction = ParameterDirection.Input;
				paramcHash.Size = 200;
				if(_cHashSet || !cHash.IsNull)
				{
					paramcHash.Value = cHash;
				}
				else
				{
					paramcHash.Value = string.Empty;
				}
				
				SqlParameter paramiKeyVersion = myCommand.Parameters.Add("@iKeyVersion", SqlDbType.Int);
				paramiKeyVersion.Direction = ParameterDirection.Input;
				if(_iKeyVersionSet || !iKeyVersion.IsNull)
				{
					paramiKeyVersion.Value = iKeyVersion;
				}
				else
				{
					paramiKeyVersion.Value = 0;
				}
				
				// Writes a trace line only when the trace switch is at verbose level; it has no
				// effect on execution.
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Executing _bspPostARTrans");
				// Open is called only from the Closed state; in any other state the connection is
				// used as it is.
				if(myConnection.State == ConnectionState.Closed)
				{
					myConnection.Open();
				}
				// set transaction if present
				if ( SyreTra.Internal.Database.DatabaseContext.DBTransaction != null )
				{
					// Assigned again after the connection is open, so the command carries whatever
					// transaction DatabaseContext holds just before OnBeforeExecute sees it.
					myCommand.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
				}
				
				// call virtual method
				OnBeforeExecute(myCommand);
				
				// In stream-output mode the command is handed to Defaults and is not executed
				// here. As a result, RecordsAffected is not updated and no server output comes
				// back.
				if(Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(myCommand);
				}
				else
				{
					// Stores the row count reported by ExecuteNonQuery.
					_recordsAffected = myCommand.ExecuteNonQuery();
				}
				
				// Checks for both null and DBNull before the cast. When the command was only
				// streamed, no return value is present and ReturnValue stays 0.
				if(retval.Value != null && retval.Value != DBNull.Value)
				{
					// The return-value parameter was declared as Int, so the unboxing cast to
					// Int32 matches what a successful run returns.
					_returnValue = (Int32)retval.Value;
				}
				
				// Runs in both modes. After a real execution it holds the key produced by the
				// procedure; after stream output it holds the value assigned before the call.
				if(paramAutoIdx != null && paramAutoIdx.Value != null)
				{
					if(paramAutoIdx.Value != DBNull.Value)
					{
						// Assigning through the property, not the field, raises _autoIdxSet, so
						// this instance will send the key as InputOutput if executed again.
						AutoIdx = (SqlInt64)paramAutoIdx.SqlValue;
					}
					else
					{
						// A database NULL output becomes SqlInt64.Null, and this branch also
						// raises the flag, because the property setter is used.
						AutoIdx = SqlInt64.Null;
					}
				}
				else
				{
					AutoIdx = SqlInt64.Null;
				}
				
			}
			finally
			{
				// Only the command is disposed. The connection and transaction belong to
				// DatabaseContext and stay as they are for the next caller.
				myCommand.Dispose();
			}
		}
		
		/// <summary>
		/// Produces a shallow member-wise copy. All fields declared in this class are value types,
		/// so the copy's values and flags change independently of the original's.
		/// </summary>
		public object Clone()
		{
			// Useful for posting several similar transactions: clone one configured instance,
			// change a few properties, and execute each copy separately.
			return MemberwiseClone();
		}
	}
}
