/*
 * Posts one stock transaction line by calling a stored procedure over the shared connection held
 * by DatabaseContext. Callers fill typed SqlTypes properties, and each setter also raises a paired
 * flag. Execute turns every property into one procedure parameter: it sends the caller's value
 * when the flag is up or the field is non-null, and a fixed default otherwise. Execute then joins
 * the context's transaction when one exists, opens the connection if it is closed, and either runs
 * the command or only writes it to the Defaults stream. Afterwards it copies the procedure's
 * return code into ReturnValue and the output id into AutoIdx, so callers read those only after
 * Execute.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using SyreTra;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Holds one set of parameter values for the procedure. Nothing is cleared after Execute, so
	/// running the same instance again resends every value set before, plus the id written back
	/// into AutoIdx by the previous run. Clone gives a separate copy to vary per line.
	/// </summary>
	internal class PostStTrans : SprocWrapperBase, System.ICloneable
	{
		/// <summary>
		/// Holds -1 until ExecuteNonQuery actually runs. When Defaults.OutputSqlToStream is true
		/// the command is never run, so this keeps -1 on a fresh instance, or the count from an
		/// earlier Execute on the same instance.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Reset to 0 at the start of every Execute and overwritten only when the procedure hands
		/// back a non-null return code. So 0 is also what callers see after the stream-only path,
		/// or after ExecuteNonQuery throws.
		/// </summary>
		protected int _returnValue = 0;
		
		public PostStTrans()
		{
		}
		
		/// <summary>
		/// The procedure's return code from the last Execute. The internal setter lets code in the
		/// same assembly overwrite it, but the next Execute resets it to 0 before running.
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
		/// Has no setter, so only Execute changes it, and only from ExecuteNonQuery's result.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>
		/// Starts as Null, which Execute sends as 0 through an Output-only parameter. After each
		/// Execute it holds the id the procedure returned, or Null when the parameter came back
		/// empty.
		/// </summary>
		protected SqlInt64 _autoIdx = SqlInt64.Null;
		protected bool _autoIdxSet = false;
		
		/// <summary>
		/// Setting AutoIdx raises _autoIdxSet, and that includes the write-back that Execute itself
		/// does at the end. The flag switches the parameter from Output to InputOutput. So the
		/// first Execute on a fresh instance sends 0 as Output only, while a second Execute on the
		/// same instance sends the first run's id as input.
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
		/// Every property from here on follows this pattern: a field that starts at its SqlTypes
		/// Null, plus a flag that the setter raises. The flag lets Execute tell "never set" from
		/// "explicitly set to Null". An explicit Null is passed to the parameter as it is, while a
		/// never-set Null is replaced by that parameter's default.
		/// </summary>
		protected SqlDateTime _txDate = SqlDateTime.Null;
		protected bool _txDateSet = false;
		
		/// <summary>
		/// When left unset, Execute stamps the local DateTime.Now read while the parameters are
		/// being built. That is the time of each Execute call, not the time the object was created.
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
		
		protected SqlString _id = SqlString.Null;
		protected bool _idSet = false;
		
		/// <summary>
		/// Execute sizes this VarChar parameter to 5 characters, and ADO.NET sends at most Size
		/// characters of an input string. So "ABCDEFG" would reach the procedure as "ABCDE". Left
		/// unset, it becomes an empty string.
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
		
		protected SqlInt32 _accountLink = SqlInt32.Null;
		protected bool _accountLinkSet = false;
		
		/// <summary>
		/// Integer ids like this one are sent as 0 when never set, not as Null. A caller who needs
		/// Null to reach the procedure must assign SqlInt32.Null explicitly, which raises the flag.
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
		
		protected SqlInt32 _trCodeID = SqlInt32.Null;
		protected bool _trCodeIDSet = false;
		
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
		
		protected SqlDouble _debit = SqlDouble.Null;
		protected bool _debitSet = false;
		
		/// <summary>
		/// Sent as a Float parameter. Left unset it becomes 0.0, as do Credit, Tax_Amount,
		/// Quantity, Cost, the foreign amounts and the quantity fields below.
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
		
		protected SqlDouble _credit = SqlDouble.Null;
		protected bool _creditSet = false;
		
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
		
		protected SqlString _description = SqlString.Null;
		protected bool _descriptionSet = false;
		
		/// <summary>
		/// Sized to 100 characters in Execute, so any longer text is cut to its first 100
		/// characters. Unset, it becomes an empty string.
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
		
		protected SqlInt32 _taxTypeID = SqlInt32.Null;
		protected bool _taxTypeIDSet = false;
		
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
		
		protected SqlString _reference = SqlString.Null;
		protected bool _referenceSet = false;
		
		/// <summary>
		/// Reference, Order_No, ExtOrderNum, AuditNumber and Reference2 are each sized to 50
		/// characters in Execute, so longer values are cut rather than rejected by this wrapper.
		/// </summary>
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
		
		protected SqlString _order_No = SqlString.Null;
		protected bool _order_NoSet = false;
		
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
		
		protected SqlString _extOrderNum = SqlString.Null;
		protected bool _extOrderNumSet = false;
		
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
		
		protected SqlString _auditNumber = SqlString.Null;
		protected bool _auditNumberSet = false;
		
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
		
		protected SqlDouble _tax_Amount = SqlDouble.Null;
		protected bool _tax_AmountSet = false;
		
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
		
		protected SqlInt32 _project = SqlInt32.Null;
		protected bool _projectSet = false;
		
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
		
		protected SqlDouble _quantity = SqlDouble.Null;
		protected bool _quantitySet = false;
		
		public SqlDouble Quantity
		{
			get
			{
				return _quantity;
			}
			
			set
			{
				_quantity = value;
				_quantitySet = true;
			}
		}
		
		protected SqlDouble _cost = SqlDouble.Null;
		protected bool _costSet = false;
		
		public SqlDouble Cost
		{
			get
			{
				return _cost;
			}
			
			set
			{
				_cost = value;
				_costSet = true;
			}
		}
		
		protected SqlInt32 _warehouseID = SqlInt32.Null;
		protected bool _warehouseIDSet = false;
		
		public SqlInt32 WarehouseID
		{
			get
			{
				return _warehouseID;
			}
			
			set
			{
				_warehouseID = value;
				_warehouseIDSet = true;
			}
		}
		
		protected SqlInt64 _jobCodeLink = SqlInt64.Null;
		protected bool _jobCodeLinkSet = false;
		
		/// <summary>
		/// 64-bit link sent as a BigInt parameter. Like the other SqlInt64 inputs, it becomes 0
		/// when never set.
		/// </summary>
		public SqlInt64 JobCodeLink
		{
			get
			{
				return _jobCodeLink;
			}
			
			set
			{
				_jobCodeLink = value;
				_jobCodeLinkSet = true;
			}
		}
		
		protected SqlInt32 _tillID = SqlInt32.Null;
		protected bool _tillIDSet = false;
		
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
		
		protected SqlInt32 _drCrAccount = SqlInt32.Null;
		protected bool _drCrAccountSet = false;
		
		public SqlInt32 DrCrAccount
		{
			get
			{
				return _drCrAccount;
			}
			
			set
			{
				_drCrAccount = value;
				_drCrAccountSet = true;
			}
		}
		
		protected SqlString _userName = SqlString.Null;
		protected bool _userNameSet = false;
		
		/// <summary>
		/// Sized to 20 characters in Execute. A 25-character name would arrive holding only its
		/// first 20 characters.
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
		
		protected SqlBoolean _updateStock = SqlBoolean.Null;
		protected bool _updateStockSet = false;
		
		/// <summary>
		/// Left unset, this sends false, not Null, as do UpdateStCost, ChargeComm, UpdateLatestCost
		/// and UpdateManualCost. Each of these switches is therefore off unless the caller turns it
		/// on.
		/// </summary>
		public SqlBoolean UpdateStock
		{
			get
			{
				return _updateStock;
			}
			
			set
			{
				_updateStock = value;
				_updateStockSet = true;
			}
		}
		
		protected SqlBoolean _updateStCost = SqlBoolean.Null;
		protected bool _updateStCostSet = false;
		
		public SqlBoolean UpdateStCost
		{
			get
			{
				return _updateStCost;
			}
			
			set
			{
				_updateStCost = value;
				_updateStCostSet = true;
			}
		}
		
		protected SqlInt64 _invNumKey = SqlInt64.Null;
		protected bool _invNumKeySet = false;
		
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
		
		protected SqlString _reference2 = SqlString.Null;
		protected bool _reference2Set = false;
		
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
		
		protected SqlInt64 _mFPID = SqlInt64.Null;
		protected bool _mFPIDSet = false;
		
		public SqlInt64 MFPID
		{
			get
			{
				return _mFPID;
			}
			
			set
			{
				_mFPID = value;
				_mFPIDSet = true;
			}
		}
		
		protected SqlInt64 _lotID = SqlInt64.Null;
		protected bool _lotIDSet = false;
		
		public SqlInt64 LotID
		{
			get
			{
				return _lotID;
			}
			
			set
			{
				_lotID = value;
				_lotIDSet = true;
			}
		}
		
		protected SqlInt32 _currencyId = SqlInt32.Null;
		protected bool _currencyIdSet = false;
		
		public SqlInt32 CurrencyId
		{
			get
			{
				return _currencyId;
			}
			
			set
			{
				_currencyId = value;
				_currencyIdSet = true;
			}
		}
		
		protected SqlDouble _exchangeRate = SqlDouble.Null;
		protected bool _exchangeRateSet = false;
		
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
		
		protected SqlDouble _foreignDebit = SqlDouble.Null;
		protected bool _foreignDebitSet = false;
		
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
		
		protected SqlDouble _foreignCredit = SqlDouble.Null;
		protected bool _foreignCreditSet = false;
		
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
		
		protected SqlDouble _foreignTax = SqlDouble.Null;
		protected bool _foreignTaxSet = false;
		
		public SqlDouble ForeignTax
		{
			get
			{
				return _foreignTax;
			}
			
			set
			{
				_foreignTax = value;
				_foreignTaxSet = true;
			}
		}
		
		protected SqlInt64 _mFPLineID = SqlInt64.Null;
		protected bool _mFPLineIDSet = false;
		
		public SqlInt64 MFPLineID
		{
			get
			{
				return _mFPLineID;
			}
			
			set
			{
				_mFPLineID = value;
				_mFPLineIDSet = true;
			}
		}
		
		protected SqlInt32 _repID = SqlInt32.Null;
		protected bool _repIDSet = false;
		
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
		
		protected SqlBoolean _chargeComm = SqlBoolean.Null;
		protected bool _chargeCommSet = false;
		
		public SqlBoolean ChargeComm
		{
			get
			{
				return _chargeComm;
			}
			
			set
			{
				_chargeComm = value;
				_chargeCommSet = true;
			}
		}
		
		protected SqlBoolean _updateLatestCost = SqlBoolean.Null;
		protected bool _updateLatestCostSet = false;
		
		public SqlBoolean UpdateLatestCost
		{
			get
			{
				return _updateLatestCost;
			}
			
			set
			{
				_updateLatestCost = value;
				_updateLatestCostSet = true;
			}
		}
		
		protected SqlDouble _additionalCost = SqlDouble.Null;
		protected bool _additionalCostSet = false;
		
		public SqlDouble AdditionalCost
		{
			get
			{
				return _additionalCost;
			}
			
			set
			{
				_additionalCost = value;
				_additionalCostSet = true;
			}
		}
		
		protected SqlInt32 _gLAccountID = SqlInt32.Null;
		protected bool _gLAccountIDSet = false;
		
		public SqlInt32 GLAccountID
		{
			get
			{
				return _gLAccountID;
			}
			
			set
			{
				_gLAccountID = value;
				_gLAccountIDSet = true;
			}
		}
		
		protected SqlBoolean _updateManualCost = SqlBoolean.Null;
		protected bool _updateManualCostSet = false;
		
		public SqlBoolean UpdateManualCost
		{
			get
			{
				return _updateManualCost;
			}
			
			set
			{
				_updateManualCost = value;
				_updateManualCostSet = true;
			}
		}
		
		protected SqlString _lineNote = SqlString.Null;
		protected bool _lineNoteSet = false;
		
		/// <summary>
		/// Sized to 1024 characters in Execute, so a longer note is cut to its first 1024
		/// characters.
		/// </summary>
		public SqlString LineNote
		{
			get
			{
				return _lineNote;
			}
			
			set
			{
				_lineNote = value;
				_lineNoteSet = true;
			}
		}
		
		protected SqlInt32 _txBranchID = SqlInt32.Null;
		protected bool _txBranchIDSet = false;
		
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
		
		protected SqlDouble _mFPWIPQuantity = SqlDouble.Null;
		protected bool _mFPWIPQuantitySet = false;
		
		public SqlDouble MFPWIPQuantity
		{
			get
			{
				return _mFPWIPQuantity;
			}
			
			set
			{
				_mFPWIPQuantity = value;
				_mFPWIPQuantitySet = true;
			}
		}
		
		protected SqlDouble _jCWIPQuantity = SqlDouble.Null;
		protected bool _jCWIPQuantitySet = false;
		
		public SqlDouble JCWIPQuantity
		{
			get
			{
				return _jCWIPQuantity;
			}
			
			set
			{
				_jCWIPQuantity = value;
				_jCWIPQuantitySet = true;
			}
		}
		
		protected SqlInt32 _postEUNoTCID = SqlInt32.Null;
		protected bool _postEUNoTCIDSet = false;
		
		public SqlInt32 PostEUNoTCID
		{
			get
			{
				return _postEUNoTCID;
			}
			
			set
			{
				_postEUNoTCID = value;
				_postEUNoTCIDSet = true;
			}
		}
		
		protected SqlString _cLineUserFields = SqlString.Null;
		protected bool _cLineUserFieldsSet = false;
		
		/// <summary>
		/// Sized to int.MaxValue in Execute, so no practical length cut applies, unlike the other
		/// string fields.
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
		
		protected SqlInt64 _jobLineID = SqlInt64.Null;
		protected bool _jobLineIDSet = false;
		
		public SqlInt64 JobLineID
		{
			get
			{
				return _jobLineID;
			}
			
			set
			{
				_jobLineID = value;
				_jobLineIDSet = true;
			}
		}
		
		protected SqlDouble _quantityR = SqlDouble.Null;
		protected bool _quantityRSet = false;
		
		public SqlDouble QuantityR
		{
			get
			{
				return _quantityR;
			}
			
			set
			{
				_quantityR = value;
				_quantityRSet = true;
			}
		}
		
		protected SqlDouble _quantityInvoiced = SqlDouble.Null;
		protected bool _quantityInvoicedSet = false;
		
		public SqlDouble QuantityInvoiced
		{
			get
			{
				return _quantityInvoiced;
			}
			
			set
			{
				_quantityInvoiced = value;
				_quantityInvoicedSet = true;
			}
		}
		
		protected SqlInt32 _binLocationID = SqlInt32.Null;
		protected bool _binLocationIDSet = false;
		
		public SqlInt32 BinLocationID
		{
			get
			{
				return _binLocationID;
			}
			
			set
			{
				_binLocationID = value;
				_binLocationIDSet = true;
			}
		}
		
		protected SqlXml _xAttribute = SqlXml.Null;
		protected bool _xAttributeSet = false;
		
		/// <summary>
		/// SqlXml is a reference type, so a Clone shares this same instance with the original. When
		/// never set, Execute gives the parameter a null Value, the one default that is not a typed
		/// zero, false or empty string.
		/// </summary>
		public SqlXml xAttribute
		{
			get
			{
				return _xAttribute;
			}
			
			set
			{
				_xAttribute = value;
				_xAttributeSet = true;
			}
		}
		
		protected SqlInt32 _majorIndustryCode = SqlInt32.Null;
		protected bool _majorIndustryCodeSet = false;
		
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
		/// Builds a fresh command on every call, in this order: transaction and connection, then
		/// the return-value parameter, then one parameter per property in declaration order. It
		/// then opens the connection, runs the base-class hook, executes or streams the command,
		/// and reads back results. Exceptions from opening or executing propagate to the caller
		/// with ReturnValue already reset to 0 and AutoIdx unchanged.
		/// </summary>
		public virtual void Execute()
		{
			// The using block disposes the command even when execution throws. The connection it
			// borrows is not disposed here.
			using (SqlCommand myCommand = new SqlCommand())
			{
				// Cleared first so a stale code from a previous run can never survive a run that
				// returns no code.
				_returnValue = 0;
				
				// The command enlists in the context's transaction when one is active. With none,
				// it runs on the connection without a transaction.
				if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
				// Shared connection owned by DatabaseContext. Execute opens it when it is closed,
				// but never closes it, so it stays open for later calls.
				SqlConnection myConnection = DatabaseContext.DBConnection;
				
			
				myCommand.Connection = myConnection;
				
				myCommand.CommandText = "[dbo].[_bspPostStTrans]";
				myCommand.CommandType = CommandType.StoredProcedure;
				// Every run uses the context-wide timeout, not a per-procedure value.
				myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


				// Registered first so ADO.NET fills it with the procedure's RETURN status once the
				// command has run. It is read back after execution.
				SqlParameter parameterRETURN_VALUE = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				
				
				SqlParameter parameterAutoIdx = myCommand.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
				
				// An unset AutoIdx is Output only, so the procedure supplies the id. A set one is
				// InputOutput, so its current value also goes in.
				if(_autoIdxSet)
				{
					parameterAutoIdx.Direction = ParameterDirection.InputOutput;
				}
				else
				{
					parameterAutoIdx.Direction = ParameterDirection.Output;
				}
				
				// Both tests are needed. The flag covers an explicit Null, which is sent as is.
				// The IsNull test covers a value written to the protected field by a derived class
				// without going through the setter, which leaves the flag down.
				if(_autoIdxSet || !AutoIdx.IsNull)
				{
					parameterAutoIdx.Value = AutoIdx;
				}
				else
				{
					// A fresh instance therefore sends 0 here even though the direction is Output.
					parameterAutoIdx.Value = 0L;
				}

				SqlParameter parameterTxDate = myCommand.Parameters.Add("@TxDate", SqlDbType.DateTime);
				
				parameterTxDate.Direction = ParameterDirection.Input;
				
				if(_txDateSet || !TxDate.IsNull)
				{
					parameterTxDate.Value = TxDate;
				}
				else
				{
					// The date default is the only one taken from a clock instead of a constant.
					parameterTxDate.Value = System.DateTime.Now;
				}

				SqlParameter parameterId = myCommand.Parameters.Add("@Id", SqlDbType.VarChar);
				
				parameterId.Direction = ParameterDirection.Input;
				// Size 5 limits what is sent. See the Id property for a worked example.
				parameterId.Size = 5;
				
				if(_idSet || !Id.IsNull)
				{
					parameterId.Value = Id;
				}
				else
				{
					parameterId.Value = string.Empty;
				}

				SqlParameter parameterAccountLink = myCommand.Parameters.Add("@AccountLink", SqlDbType.Int);
				
				parameterAccountLink.Direction = ParameterDirection.Input;
				
				if(_accountLinkSet || !AccountLink.IsNull)
				{
					parameterAccountLink.Value = AccountLink;
				}
				else
				{
					parameterAccountLink.Value = 0;
				}

				SqlParameter parameterTrCodeID = myCommand.Parameters.Add("@TrCodeID", SqlDbType.Int);
				
				parameterTrCodeID.Direction = ParameterDirection.Input;
				
				if(_trCodeIDSet || !TrCodeID.IsNull)
				{
					parameterTrCodeID.Value = TrCodeID;
				}
				else
				{
					parameterTrCodeID.Value = 0;
				}

				SqlParameter parameterDebit = myCommand.Parameters.Add("@Debit", SqlDbType.Float);
				
				parameterDebit.Direction = ParameterDirection.Input;
				parameterDebit.Precision = 15;
				parameterDebit.Scale = 0;
				
				if(_debitSet || !Debit.IsNull)
				{
					parameterDebit.Value = Debit;
				}
				else
				{
					// Every Float default is the double 0.0, matching the parameter's floating
					// type.
					parameterDebit.Value = 0.0;
				}

				SqlParameter parameterCredit = myCommand.Parameters.Add("@Credit", SqlDbType.Float);
				
				parameterCredit.Direction = ParameterDirection.Input;
				parameterCredit.Precision = 15;
				parameterCredit.Scale = 0;
				
				if(_creditSet || !Credit.IsNull)
				{
					parameterCredit.Value = Credit;
				}
				else
				{
					parameterCredit.Value = 0.0;
				}

				SqlParameter parameterDescription = myCommand.Parameters.Add("@Description", SqlDbType.VarChar);
				
				parameterDescription.Direction = ParameterDirection.Input;
				parameterDescription.Size = 100;
				
				if(_descriptionSet || !Description.IsNull)
				{
					parameterDescription.Value = Description;
				}
				else
				{
					parameterDescription.Value = string.Empty;
				}

				SqlParameter parameterTaxTypeID = myCommand.Parameters.Add("@TaxTypeID", SqlDbType.Int);
				
				parameterTaxTypeID.Direction = ParameterDirection.Input;
				
				if(_taxTypeIDSet || !TaxTypeID.IsNull)
				{
					parameterTaxTypeID.Value = TaxTypeID;
				}
				else
				{
					parameterTaxTypeID.Value = 0;
				}

				SqlParameter parameterReference = myCommand.Parameters.Add("@Reference", SqlDbType.VarChar);
				
				parameterReference.Direction = ParameterDirection.Input;
				parameterReference.Size = 50;
				
				if(_referenceSet || !Reference.IsNull)
				{
					parameterReference.Value = Reference;
				}
				else
				{
					parameterReference.Value = string.Empty;
				}

				SqlParameter parameterOrder_No = myCommand.Parameters.Add("@Order_No", SqlDbType.VarChar);
				
				parameterOrder_No.Direction = ParameterDirection.Input;
				parameterOrder_No.Size = 50;
				
				if(_order_NoSet || !Order_No.IsNull)
				{
					parameterOrder_No.Value = Order_No;
				}
				else
				{
					parameterOrder_No.Value = string.Empty;
				}

				SqlParameter parameterExtOrderNum = myCommand.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
				
				parameterExtOrderNum.Direction = ParameterDirection.Input;
				parameterExtOrderNum.Size = 50;
				
				if(_extOrderNumSet || !ExtOrderNum.IsNull)
				{
					parameterExtOrderNum.Value = ExtOrderNum;
				}
				else
				{
					parameterExtOrderNum.Value = string.Empty;
				}

				SqlParameter parameterAuditNumber = myCommand.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
				
				parameterAuditNumber.Direction = ParameterDirection.Input;
				parameterAuditNumber.Size = 50;
				
				if(_auditNumberSet || !AuditNumber.IsNull)
				{
					parameterAuditNumber.Value = AuditNumber;
				}
				else
				{
					parameterAuditNumber.Value = string.Empty;
				}

				SqlParameter parameterTax_Amount = myCommand.Parameters.Add("@Tax_Amount", SqlDbType.Float);
				
				parameterTax_Amount.Direction = ParameterDirection.Input;
				parameterTax_Amount.Precision = 15;
				parameterTax_Amount.Scale = 0;
				
				if(_tax_AmountSet || !Tax_Amount.IsNull)
				{
					parameterTax_Amount.Value = Tax_Amount;
				}
				else
				{
					parameterTax_Amount.Value = 0.0;
				}

				SqlParameter parameterProject = myCommand.Parameters.Add("@Project", SqlDbType.Int);
				
				parameterProject.Direction = ParameterDirection.Input;
				
				if(_projectSet || !Project.IsNull)
				{
					parameterProject.Value = Project;
				}
				else
				{
					parameterProject.Value = 0;
				}

				SqlParameter parameterQuantity = myCommand.Parameters.Add("@Quantity", SqlDbType.Float);
				
				parameterQuantity.Direction = ParameterDirection.Input;
				parameterQuantity.Precision = 15;
				parameterQuantity.Scale = 0;
				
				if(_quantitySet || !Quantity.IsNull)
				{
					parameterQuantity.Value = Quantity;
				}
				else
				{
					parameterQuantity.Value = 0.0;
				}

				SqlParameter parameterCost = myCommand.Parameters.Add("@Cost", SqlDbType.Float);
				
				parameterCost.Direction = ParameterDirection.Input;
				parameterCost.Precision = 15;
				parameterCost.Scale = 0;
				
				if(_costSet || !Cost.IsNull)
				{
					parameterCost.Value = Cost;
				}
				else
				{
					parameterCost.Value = 0.0;
				}

				SqlParameter parameterWarehouseID = myCommand.Parameters.Add("@WarehouseID", SqlDbType.Int);
				
				parameterWarehouseID.Direction = ParameterDirection.Input;
				
				if(_warehouseIDSet || !WarehouseID.IsNull)
				{
					parameterWarehouseID.Value = WarehouseID;
				}
				else
				{
					parameterWarehouseID.Value = 0;
				}

				SqlParameter parameterJobCodeLink = myCommand.Parameters.Add("@JobCodeLink", SqlDbType.BigInt);
				
				parameterJobCodeLink.Direction = ParameterDirection.Input;
				
				if(_jobCodeLinkSet || !JobCodeLink.IsNull)
				{
					parameterJobCodeLink.Value = JobCodeLink;
				}
				else
				{
					parameterJobCodeLink.Value = 0;
				}

				SqlParameter parameterTillID = myCommand.Parameters.Add("@TillID", SqlDbType.Int);
				
				parameterTillID.Direction = ParameterDirection.Input;
				
				if(_tillIDSet || !TillID.IsNull)
				{
					parameterTillID.Value = TillID;
				}
				else
				{
					parameterTillID.Value = 0;
				}

				SqlParameter parameterDrCrAccount = myCommand.Parameters.Add("@DrCrAccount", SqlDbType.Int);
				
				parameterDrCrAccount.Direction = ParameterDirection.Input;
				
				if(_drCrAccountSet || !DrCrAccount.IsNull)
				{
					parameterDrCrAccount.Value = DrCrAccount;
				}
				else
				{
					parameterDrCrAccount.Value = 0;
				}

				SqlParameter parameterUserName = myCommand.Parameters.Add("@UserName", SqlDbType.VarChar);
				
				parameterUserName.Direction = ParameterDirection.Input;
				parameterUserName.Size = 20;
				
				if(_userNameSet || !UserName.IsNull)
				{
					parameterUserName.Value = UserName;
				}
				else
				{
					parameterUserName.Value = string.Empty;
				}

				SqlParameter parameterUpdateStock = myCommand.Parameters.Add("@UpdateStock", SqlDbType.Bit);
				
				parameterUpdateStock.Direction = ParameterDirection.Input;
				
				if(_updateStockSet || !UpdateStock.IsNull)
				{
					parameterUpdateStock.Value = UpdateStock;
				}
				else
				{
					parameterUpdateStock.Value = false;
				}

				SqlParameter parameterUpdateStCost = myCommand.Parameters.Add("@UpdateStCost", SqlDbType.Bit);
				
				parameterUpdateStCost.Direction = ParameterDirection.Input;
				
				if(_updateStCostSet || !UpdateStCost.IsNull)
				{
					parameterUpdateStCost.Value = UpdateStCost;
				}
				else
				{
					parameterUpdateStCost.Value = false;
				}

				SqlParameter parameterInvNumKey = myCommand.Parameters.Add("@InvNumKey", SqlDbType.BigInt);
				
				parameterInvNumKey.Direction = ParameterDirection.Input;
				
				if(_invNumKeySet || !InvNumKey.IsNull)
				{
					parameterInvNumKey.Value = InvNumKey;
				}
				else
				{
					parameterInvNumKey.Value = 0;
				}

				SqlParameter parameterReference2 = myCommand.Parameters.Add("@Reference2", SqlDbType.VarChar);
				
				parameterReference2.Direction = ParameterDirection.Input;
				parameterReference2.Size = 50;
				
				if(_reference2Set || !Reference2.IsNull)
				{
					parameterReference2.Value = Reference2;
				}
				else
				{
					parameterReference2.Value = string.Empty;
				}

				SqlParameter parameterMFPID = myCommand.Parameters.Add("@MFPID", SqlDbType.BigInt);
				
				parameterMFPID.Direction = ParameterDirection.Input;
				
				if(_mFPIDSet || !MFPID.IsNull)
				{
					parameterMFPID.Value = MFPID;
				}
				else
				{
					parameterMFPID.Value = 0;
				}

				SqlParameter parameterLotID = myCommand.Parameters.Add("@LotID", SqlDbType.BigInt);
				
				parameterLotID.Direction = ParameterDirection.Input;
				
				if(_lotIDSet || !LotID.IsNull)
				{
					parameterLotID.Value = LotID;
				}
				else
				{
					parameterLotID.Value = 0;
				}

				SqlParameter parameterCurrencyId = myCommand.Parameters.Add("@CurrencyId", SqlDbType.Int);
				
				parameterCurrencyId.Direction = ParameterDirection.Input;
				
				if(_currencyIdSet || !CurrencyId.IsNull)
				{
					parameterCurrencyId.Value = CurrencyId;
				}
				else
				{
					parameterCurrencyId.Value = 0;
				}

				SqlParameter parameterExchangeRate = myCommand.Parameters.Add("@ExchangeRate", SqlDbType.Float);
				
				parameterExchangeRate.Direction = ParameterDirection.Input;
				parameterExchangeRate.Precision = 15;
				parameterExchangeRate.Scale = 0;
				
				if(_exchangeRateSet || !ExchangeRate.IsNull)
				{
					parameterExchangeRate.Value = ExchangeRate;
				}
				else
				{
					parameterExchangeRate.Value = 0.0;
				}

				SqlParameter parameterForeignDebit = myCommand.Parameters.Add("@ForeignDebit", SqlDbType.Float);
				
				parameterForeignDebit.Direction = ParameterDirection.Input;
				parameterForeignDebit.Precision = 15;
				parameterForeignDebit.Scale = 0;
				
				if(_foreignDebitSet || !ForeignDebit.IsNull)
				{
					parameterForeignDebit.Value = ForeignDebit;
				}
				else
				{
					parameterForeignDebit.Value = 0.0;
				}

				SqlParameter parameterForeignCredit = myCommand.Parameters.Add("@ForeignCredit", SqlDbType.Float);
				
				parameterForeignCredit.Direction = ParameterDirection.Input;
				parameterForeignCredit.Precision = 15;
				parameterForeignCredit.Scale = 0;
				
				if(_foreignCreditSet || !ForeignCredit.IsNull)
				{
					parameterForeignCredit.Value = ForeignCredit;
				}
				else
				{
					parameterForeignCredit.Value = 0.0;
				}

				SqlParameter parameterForeignTax = myCommand.Parameters.Add("@ForeignTax", SqlDbType.Float);
				
				parameterForeignTax.Direction = ParameterDirection.Input;
				parameterForeignTax.Precision = 15;
				parameterForeignTax.Scale = 0;
				
				if(_foreignTaxSet || !ForeignTax.IsNull)
				{
					parameterForeignTax.Value = ForeignTax;
				}
				else
				{
					parameterForeignTax.Value = 0.0;
				}

				SqlParameter parameterMFPLineID = myCommand.Parameters.Add("@MFPLineID", SqlDbType.BigInt);
				
				parameterMFPLineID.Direction = ParameterDirection.Input;
				
				if(_mFPLineIDSet || !MFPLineID.IsNull)
				{
					parameterMFPLineID.Value = MFPLineID;
				}
				else
				{
					parameterMFPLineID.Value = 0;
				}

				SqlParameter parameterRepID = myCommand.Parameters.Add("@RepID", SqlDbType.Int);
				
				parameterRepID.Direction = ParameterDirection.Input;
				
				if(_repIDSet || !RepID.IsNull)
				{
					parameterRepID.Value = RepID;
				}
				else
				{
					parameterRepID.Value = 0;
				}

				SqlParameter parameterChargeComm = myCommand.Parameters.Add("@ChargeComm", SqlDbType.Bit);
				
				parameterChargeComm.Direction = ParameterDirection.Input;
				
				if(_chargeCommSet || !ChargeComm.IsNull)
				{
					parameterChargeComm.Value = ChargeComm;
				}
				else
				{
					parameterChargeComm.Value = false;
				}

				SqlParameter parameterUpdateLatestCost = myCommand.Parameters.Add("@UpdateLatestCost", SqlDbType.Bit);
				
				parameterUpdateLatestCost.Direction = ParameterDirection.Input;
				
				if(_updateLatestCostSet || !UpdateLatestCost.IsNull)
				{
					parameterUpdateLatestCost.Value = UpdateLatestCost;
				}
				else
				{
					parameterUpdateLatestCost.Value = false;
				}

				SqlParameter parameterAdditionalCost = myCommand.Parameters.Add("@AdditionalCost", SqlDbType.Float);
				
				parameterAdditionalCost.Direction = ParameterDirection.Input;
				parameterAdditionalCost.Precision = 15;
				parameterAdditionalCost.Scale = 0;
				
				if(_additionalCostSet || !AdditionalCost.IsNull)
				{
					parameterAdditionalCost.Value = AdditionalCost;
				}
				else
				{
					parameterAdditionalCost.Value = 0.0;
				}

				SqlParameter parameterGLAccountID = myCommand.Parameters.Add("@GLAccountID", SqlDbType.Int);
				
				parameterGLAccountID.Direction = ParameterDirection.Input;
				
				if(_gLAccountIDSet || !GLAccountID.IsNull)
				{
					parameterGLAccountID.Value = GLAccountID;
				}
				else
				{
					parameterGLAccountID.Value = 0;
				}

				SqlParameter parameterUpdateManualCost = myCommand.Parameters.Add("@UpdateManualCost", SqlDbType.Bit);
				
				parameterUpdateManualCost.Direction = ParameterDirection.Input;
				
				if(_updateManualCostSet || !UpdateManualCost.IsNull)
				{
					parameterUpdateManualCost.Value = UpdateManualCost;
				}
				else
				{
					parameterUpdateManualCost.Value = false;
				}

				SqlParameter parameterLineNote = myCommand.Parameters.Add("@LineNote", SqlDbType.VarChar);
				
				parameterLineNote.Direction = ParameterDirection.Input;
				parameterLineNote.Size = 1024;
				
				if(_lineNoteSet || !LineNote.IsNull)
				{
					parameterLineNote.Value = LineNote;
				}
				else
				{
					parameterLineNote.Value = string.Empty;
				}

				SqlParameter parameterTxBranchID = myCommand.Parameters.Add("@TxBranchID", SqlDbType.Int);
				
				parameterTxBranchID.Direction = ParameterDirection.Input;
				
				if(_txBranchIDSet || !TxBranchID.IsNull)
				{
					parameterTxBranchID.Value = TxBranchID;
				}
				else
				{
					parameterTxBranchID.Value = 0;
				}

				SqlParameter parameterMFPWIPQuantity = myCommand.Parameters.Add("@MFPWIPQuantity", SqlDbType.Float);
				
				parameterMFPWIPQuantity.Direction = ParameterDirection.Input;
				parameterMFPWIPQuantity.Precision = 15;
				parameterMFPWIPQuantity.Scale = 0;
				
				if(_mFPWIPQuantitySet || !MFPWIPQuantity.IsNull)
				{
					parameterMFPWIPQuantity.Value = MFPWIPQuantity;
				}
				else
				{
					parameterMFPWIPQuantity.Value = 0.0;
				}

				SqlParameter parameterJCWIPQuantity = myCommand.Parameters.Add("@JCWIPQuantity", SqlDbType.Float);
				
				parameterJCWIPQuantity.Direction = ParameterDirection.Input;
				parameterJCWIPQuantity.Precision = 15;
				parameterJCWIPQuantity.Scale = 0;
				
				if(_jCWIPQuantitySet || !JCWIPQuantity.IsNull)
				{
					parameterJCWIPQuantity.Value = JCWIPQuantity;
				}
				else
				{
					parameterJCWIPQuantity.Value = 0.0;
				}

				SqlParameter parameterPostEUNoTCID = myCommand.Parameters.Add("@PostEUNoTCID", SqlDbType.Int);
				
				parameterPostEUNoTCID.Direction = ParameterDirection.Input;
				
				if(_postEUNoTCIDSet || !PostEUNoTCID.IsNull)
				{
					parameterPostEUNoTCID.Value = PostEUNoTCID;
				}
				else
				{
					parameterPostEUNoTCID.Value = 0;
				}

				SqlParameter parameterCLineUserFields = myCommand.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
				
				parameterCLineUserFields.Direction = ParameterDirection.Input;
				// int.MaxValue as Size lifts the length limit for this one string parameter.
				parameterCLineUserFields.Size = int.MaxValue;
				
				if(_cLineUserFieldsSet || !cLineUserFields.IsNull)
				{
					parameterCLineUserFields.Value = cLineUserFields;
				}
				else
				{
					parameterCLineUserFields.Value = string.Empty;
				}

				SqlParameter parameterJobLineID = myCommand.Parameters.Add("@JobLineID", SqlDbType.BigInt);
				
				parameterJobLineID.Direction = ParameterDirection.Input;
				
				if(_jobLineIDSet || !JobLineID.IsNull)
				{
					parameterJobLineID.Value = JobLineID;
				}
				else
				{
					parameterJobLineID.Value = 0;
				}

				SqlParameter parameterQuantityR = myCommand.Parameters.Add("@QuantityR", SqlDbType.Float);
				
				parameterQuantityR.Direction = ParameterDirection.Input;
				parameterQuantityR.Precision = 15;
				parameterQuantityR.Scale = 0;
				
				if(_quantityRSet || !QuantityR.IsNull)
				{
					parameterQuantityR.Value = QuantityR;
				}
				else
				{
					parameterQuantityR.Value = 0.0;
				}

				SqlParameter parameterQuantityInvoiced = myCommand.Parameters.Add("@QuantityInvoiced", SqlDbType.Float);
				
				parameterQuantityInvoiced.Direction = ParameterDirection.Input;
				parameterQuantityInvoiced.Precision = 15;
				parameterQuantityInvoiced.Scale = 0;
				
				if(_quantityInvoicedSet || !QuantityInvoiced.IsNull)
				{
					parameterQuantityInvoiced.Value = QuantityInvoiced;
				}
				else
				{
					parameterQuantityInvoiced.Value = 0.0;
				}

				SqlParameter parameterBinLocationID = myCommand.Parameters.Add("@BinLocationID", SqlDbType.Int);
				
				parameterBinLocationID.Direction = ParameterDirection.Input;
				
				if(_binLocationIDSet || !BinLocationID.IsNull)
				{
					parameterBinLocationID.Value = BinLocationID;
				}
				else
				{
					parameterBinLocationID.Value = 0;
				}

				SqlParameter parameterXAttribute = myCommand.Parameters.Add("@xAttribute", SqlDbType.Xml);
				
				parameterXAttribute.Direction = ParameterDirection.Input;
				
				if(_xAttributeSet || !xAttribute.IsNull)
				{
					parameterXAttribute.Value = xAttribute;
				}
				else
				{
					// Unlike the other parameters, no typed empty value is supplied here when the
					// XML is unset.
					parameterXAttribute.Value = null;
				}

				SqlParameter parameterMajorIndustryCode = myCommand.Parameters.Add("@MajorIndustryCode", SqlDbType.Int);
				
				parameterMajorIndustryCode.Direction = ParameterDirection.Input;
				
				if(_majorIndustryCodeSet || !MajorIndustryCode.IsNull)
				{
					parameterMajorIndustryCode.Value = MajorIndustryCode;
				}
				else
				{
					parameterMajorIndustryCode.Value = 0;
				}

				// Written only when the trace switch is at verbose level. It does not affect
				// execution.
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspPostStTrans");
				// Opened only when it is fully closed. A connection already open, for example
				// under an active transaction, is reused as it is.
				if (myConnection.State == ConnectionState.Closed) myConnection.Open();
				
				// Assigned again after the connection has been opened and just before running, so
				// the command carries whatever transaction the context holds at that moment.
				if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
				
				// The base-class hook receives the finished command, with every parameter, the
				// connection and the transaction in place, before it is either run or streamed.
				OnBeforeExecute(myCommand);
				
				// The two paths are exclusive. In stream mode the procedure does not run, so
				// RecordsAffected is untouched and ReturnValue stays 0.
				if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(myCommand);
				else _recordsAffected = myCommand.ExecuteNonQuery();
				
				// Cast to int because the parameter was declared Int. A null or DBNull return
				// leaves _returnValue at the 0 set at the start.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != System.DBNull.Value)
				{
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
				
				// The write-back goes through the AutoIdx setter, so it raises _autoIdxSet, and
				// the next Execute on this instance sends the id as InputOutput. A DBNull result
				// is stored as SqlInt64.Null rather than 0.
				if(parameterAutoIdx != null && parameterAutoIdx.Value != null)
				{
					if(parameterAutoIdx.Value != System.DBNull.Value)
					{
						AutoIdx = (SqlInt64)parameterAutoIdx.SqlValue;
					}
					else
					{
						AutoIdx = SqlInt64.Null;
					}
				}
				else
				{
					AutoIdx = SqlInt64.Null;
				}
			}
		}
		
		/// <summary>
		/// Shallow copy: every SqlTypes value and every Set flag is duplicated, including AutoIdx
		/// and its flag, while the SqlXml instance is shared.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
