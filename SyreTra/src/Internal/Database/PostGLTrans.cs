/*
 * Wraps one call of the stored procedure [dbo].[_bspPostGLTrans], which posts a single general
 * ledger line. Callers assign only the properties they need and then call Execute. Execute builds
 * one SqlParameter per property on the connection and transaction that DatabaseContext holds, runs
 * the command, and reads back the return code, the row count and @AutoIdx. Each property pairs a
 * value with a flag recording whether it was ever assigned, and Execute uses that flag to choose
 * between the caller's value, which may be an explicit NULL, and a fixed default. The object keeps
 * state between calls: Execute rewrites ReturnValue and AutoIdx, so results are read after
 * Execute, and reusing or cloning the object carries those values forward.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Holds the inputs and results of one _bspPostGLTrans call. It is not bound to a connection,
	/// because Execute fetches the connection and transaction from DatabaseContext every time it
	/// runs.
	/// </summary>
	internal class PostGLTrans : SprocWrapperBase, ICloneable
	{			

		/// <summary>
		/// Stays -1 until ExecuteNonQuery runs. Execute does not touch it when commands are only
		/// written to the output stream, so -1 after Execute can mean the procedure was never run
		/// here.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Reset to 0 at the start of every Execute and overwritten only when the procedure's
		/// return parameter comes back with a non-null value.
		/// </summary>
		protected int _returnValue = 0;
		
		protected SqlInt64 _autoIdx = SqlInt64.Null;
		protected bool _autoIdxSet = false;
		
		/// <summary>
		/// Every value field from here on starts as its SqlTypes Null and has a companion flag that
		/// only the property setter turns on. Execute sends the value when the flag is set or the
		/// value is non-null. An explicitly assigned Null therefore reaches the procedure as NULL,
		/// while a field that was never touched receives its default.
		/// </summary>
		protected SqlDateTime _txDate = SqlDateTime.Null;
		protected bool _txDateSet = false;
		
		protected SqlString _id = SqlString.Null;
		protected bool _idSet = false;
		
		protected SqlInt32 _accountLink = SqlInt32.Null;
		protected bool _accountLinkSet = false;
		
		protected SqlInt32 _trCodeID = SqlInt32.Null;
		protected bool _trCodeIDSet = false;
		
		protected SqlDouble _debit = SqlDouble.Null;
		protected bool _debitSet = false;
		
		protected SqlDouble _credit = SqlDouble.Null;
		protected bool _creditSet = false;
		
		protected SqlInt32 _currencyID = SqlInt32.Null;
		protected bool _currencyIDSet = false;
		
		protected SqlDouble _exchangeRate = SqlDouble.Null;
		protected bool _exchangeRateSet = false;
		
		protected SqlDouble _foreignDebit = SqlDouble.Null;
		protected bool _foreignDebitSet = false;
		
		protected SqlDouble _foreignCredit = SqlDouble.Null;
		protected bool _foreignCreditSet = false;
		
		protected SqlString _description = SqlString.Null;
		protected bool _descriptionSet = false;
		
		protected SqlInt32 _taxTypeID = SqlInt32.Null;
		protected bool _taxTypeIDSet = false;
		
		protected SqlString _reference = SqlString.Null;
		protected bool _referenceSet = false;
		
		protected SqlString _order_No = SqlString.Null;
		protected bool _order_NoSet = false;
		
		protected SqlString _extOrderNum = SqlString.Null;
		protected bool _extOrderNumSet = false;
		
		protected SqlString _auditNumber = SqlString.Null;
		protected bool _auditNumberSet = false;
		
		protected SqlDouble _tax_Amount = SqlDouble.Null;
		protected bool _tax_AmountSet = false;
		
		protected SqlDouble _foreignTaxAmount = SqlDouble.Null;
		protected bool _foreignTaxAmountSet = false;
		
		protected SqlInt32 _project = SqlInt32.Null;
		protected bool _projectSet = false;
		
		protected SqlInt32 _period = SqlInt32.Null;
		protected bool _periodSet = false;
		
		protected SqlBoolean _reconciled = SqlBoolean.Null;
		protected bool _reconciledSet = false;
		
		protected SqlInt32 _drCrAccount = SqlInt32.Null;
		protected bool _drCrAccountSet = false;
		
		protected SqlInt64 _jobCodeLink = SqlInt64.Null;
		protected bool _jobCodeLinkSet = false;
		
		protected SqlInt64 _mFPID = SqlInt64.Null;
		protected bool _mFPIDSet = false;
		
		protected SqlString _userName = SqlString.Null;
		protected bool _userNameSet = false;
		
		protected SqlString _cPayeeName = SqlString.Null;
		protected bool _cPayeeNameSet = false;
		
		protected SqlBoolean _bPrintCheque = SqlBoolean.Null;
		protected bool _bPrintChequeSet = false;
		
		protected SqlString _reference2 = SqlString.Null;
		protected bool _reference2Set = false;
		
		protected SqlInt32 _txBranchID = SqlInt32.Null;
		protected bool _txBranchIDSet = false;
		
		protected SqlInt32 _repID = SqlInt32.Null;
		protected bool _repIDSet = false;
		
		protected SqlDouble _jCRepCost = SqlDouble.Null;
		protected bool _jCRepCostSet = false;
		
		protected SqlBoolean _isJCDocLine = SqlBoolean.Null;
		protected bool _isJCDocLineSet = false;
		
		protected SqlBoolean _isSTGLDocLine = SqlBoolean.Null;
		protected bool _isSTGLDocLineSet = false;
		
		protected SqlInt64 _iInvLineID = SqlInt64.Null;
		protected bool _iInvLineIDSet = false;
		
		protected SqlString _cBankRef = SqlString.Null;
		protected bool _cBankRefSet = false;
		
		protected SqlBoolean _bMaintainBranchID = SqlBoolean.Null;
		protected bool _bMaintainBranchIDSet = false;
		
		protected SqlInt32 _gLTaxAccountID = SqlInt32.Null;
		protected bool _gLTaxAccountIDSet = false;
		
		protected SqlString _cLineUserFields = SqlString.Null;
		protected bool _cLineUserFieldsSet = false;
		
		/// <summary>
		/// SqlXml is a class, unlike the struct SqlTypes used by the other fields, so Clone leaves
		/// the copy and the original pointing at the same instance.
		/// </summary>
		protected SqlXml _xAttribute = SqlXml.Null;
		protected bool _xAttributeSet = false;
		
		protected SqlInt32 _majorIndustryCode = SqlInt32.Null;
		protected bool _majorIndustryCodeSet = false;
		
		protected SqlString _taxInfoCompanyName = SqlString.Null;
		protected bool _taxInfoCompanyNameSet = false;
		
		protected SqlString _taxInfoCompanyRegistration = SqlString.Null;
		protected bool _taxInfoCompanyRegistrationSet = false;
		
		protected SqlString _taxInfoTaxRegistration = SqlString.Null;
		protected bool _taxInfoTaxRegistrationSet = false;
		
		protected SqlInt32 _importDeclarationID = SqlInt32.Null;
		protected bool _importDeclarationIDSet = false;
		
		protected SqlString _cHash = SqlString.Null;
		protected bool _cHashSet = false;
		
		protected SqlInt32 _iKeyVersion = SqlInt32.Null;
		protected bool _iKeyVersionSet = false;
		
		#region Constructors

		/// <summary>
		/// Leaves every input unassigned, so calling Execute straight away posts the defaults:
		/// zeros, empty strings, false, the current time and no XML.
		/// </summary>
		public PostGLTrans()
		{
		}

		#endregion
		
		#region Properties
		/// <summary>
		/// Return code of the procedure from the last Execute. The internal setter lets code in
		/// this assembly overwrite it.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
			internal set { _returnValue = value; }
		}
		
		/// <summary>
		/// Read-only from outside; only Execute changes it.
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		public SqlInt64 AutoIdx
		{
			get { return _autoIdx; }
			set { _autoIdx = value; _autoIdxSet = true; }
		}
		
		/// <summary>
		/// If left unassigned and null, this becomes the client's local DateTime.Now at the moment
		/// Execute builds the parameter.
		/// </summary>
		public SqlDateTime TxDate
		{
			get { return _txDate; }
			set { _txDate = value; _txDateSet = true; }
		}
		
		/// <summary>
		/// Sent as varchar with Size 5, so SqlClient cuts a longer value to five characters; for
		/// example, "ABCDEFG" goes out as "ABCDE".
		/// </summary>
		public SqlString Id
		{
			get { return _id; }
			set { _id = value; _idSet = true; }
		}
		
		/// <summary>
		/// Integer IDs such as this one default to 0 when unassigned, whereas assigning
		/// SqlInt32.Null sends NULL instead.
		/// </summary>
		public SqlInt32 AccountLink
		{
			get { return _accountLink; }
			set { _accountLink = value; _accountLinkSet = true; }
		}
		
		public SqlInt32 TrCodeID
		{
			get { return _trCodeID; }
			set { _trCodeID = value; _trCodeIDSet = true; }
		}
		
		/// <summary>
		/// Debit, Credit and the other SqlDouble amounts default to 0d when unassigned; assigning
		/// SqlDouble.Null sends NULL rather than 0.
		/// </summary>
		public SqlDouble Debit
		{
			get { return _debit; }
			set { _debit = value; _debitSet = true; }
		}
		
		public SqlDouble Credit
		{
			get { return _credit; }
			set { _credit = value; _creditSet = true; }
		}
		
		public SqlInt32 CurrencyID
		{
			get { return _currencyID; }
			set { _currencyID = value; _currencyIDSet = true; }
		}
		
		public SqlDouble ExchangeRate
		{
			get { return _exchangeRate; }
			set { _exchangeRate = value; _exchangeRateSet = true; }
		}
		
		public SqlDouble ForeignDebit
		{
			get { return _foreignDebit; }
			set { _foreignDebit = value; _foreignDebitSet = true; }
		}
		
		public SqlDouble ForeignCredit
		{
			get { return _foreignCredit; }
			set { _foreignCredit = value; _foreignCreditSet = true; }
		}
		
		public SqlString Description
		{
			get { return _description; }
			set { _description = value; _descriptionSet = true; }
		}
		
		public SqlInt32 TaxTypeID
		{
			get { return _taxTypeID; }
			set { _taxTypeID = value; _taxTypeIDSet = true; }
		}
		
		public SqlString Reference
		{
			get { return _reference; }
			set { _reference = value; _referenceSet = true; }
		}
		
		public SqlString Order_No
		{
			get { return _order_No; }
			set { _order_No = value; _order_NoSet = true; }
		}
		
		public SqlString ExtOrderNum
		{
			get { return _extOrderNum; }
			set { _extOrderNum = value; _extOrderNumSet = true; }
		}
		
		public SqlString AuditNumber
		{
			get { return _auditNumber; }
			set { _auditNumber = value; _auditNumberSet = true; }
		}
		
		public SqlDouble Tax_Amount
		{
			get { return _tax_Amount; }
			set { _tax_Amount = value; _tax_AmountSet = true; }
		}
		
		public SqlDouble ForeignTaxAmount
		{
			get { return _foreignTaxAmount; }
			set { _foreignTaxAmount = value; _foreignTaxAmountSet = true; }
		}
		
		public SqlInt32 Project
		{
			get { return _project; }
			set { _project = value; _projectSet = true; }
		}
		
		public SqlInt32 Period
		{
			get { return _period; }
			set { _period = value; _periodSet = true; }
		}
		
		/// <summary>
		/// The SqlBoolean inputs (Reconciled, bPrintCheque, IsJCDocLine, IsSTGLDocLine,
		/// bMaintainBranchID) default to false when unassigned.
		/// </summary>
		public SqlBoolean Reconciled
		{
			get { return _reconciled; }
			set { _reconciled = value; _reconciledSet = true; }
		}
		
		public SqlInt32 DrCrAccount
		{
			get { return _drCrAccount; }
			set { _drCrAccount = value; _drCrAccountSet = true; }
		}
		
		public SqlInt64 JobCodeLink
		{
			get { return _jobCodeLink; }
			set { _jobCodeLink = value; _jobCodeLinkSet = true; }
		}
		
		public SqlInt64 MFPID
		{
			get { return _mFPID; }
			set { _mFPID = value; _mFPIDSet = true; }
		}
		
		public SqlString UserName
		{
			get { return _userName; }
			set { _userName = value; _userNameSet = true; }
		}
		
		public SqlString cPayeeName
		{
			get { return _cPayeeName; }
			set { _cPayeeName = value; _cPayeeNameSet = true; }
		}
		
		public SqlBoolean bPrintCheque
		{
			get { return _bPrintCheque; }
			set { _bPrintCheque = value; _bPrintChequeSet = true; }
		}
		
		public SqlString Reference2
		{
			get { return _reference2; }
			set { _reference2 = value; _reference2Set = true; }
		}
		
		public SqlInt32 TxBranchID
		{
			get { return _txBranchID; }
			set { _txBranchID = value; _txBranchIDSet = true; }
		}
		
		public SqlInt32 RepID
		{
			get { return _repID; }
			set { _repID = value; _repIDSet = true; }
		}
		
		public SqlDouble JCRepCost
		{
			get { return _jCRepCost; }
			set { _jCRepCost = value; _jCRepCostSet = true; }
		}
		
		public SqlBoolean IsJCDocLine
		{
			get { return _isJCDocLine; }
			set { _isJCDocLine = value; _isJCDocLineSet = true; }
		}
		
		public SqlBoolean IsSTGLDocLine
		{
			get { return _isSTGLDocLine; }
			set { _isSTGLDocLine = value; _isSTGLDocLineSet = true; }
		}
		
		public SqlInt64 iInvLineID
		{
			get { return _iInvLineID; }
			set { _iInvLineID = value; _iInvLineIDSet = true; }
		}
		
		public SqlString cBankRef
		{
			get { return _cBankRef; }
			set { _cBankRef = value; _cBankRefSet = true; }
		}
		
		public SqlBoolean bMaintainBranchID
		{
			get { return _bMaintainBranchID; }
			set { _bMaintainBranchID = value; _bMaintainBranchIDSet = true; }
		}
		
		public SqlInt32 GLTaxAccountID
		{
			get { return _gLTaxAccountID; }
			set { _gLTaxAccountID = value; _gLTaxAccountIDSet = true; }
		}
		
		/// <summary>
		/// The only text input that Execute does not size to a fixed limit.
		/// </summary>
		public SqlString cLineUserFields
		{
			get { return _cLineUserFields; }
			set { _cLineUserFields = value; _cLineUserFieldsSet = true; }
		}
		
		/// <summary>
		/// If left unassigned, no XML is supplied at all: Execute sets the parameter Value to null,
		/// not to an empty document.
		/// </summary>
		public SqlXml xAttribute
		{
			get { return _xAttribute; }
			set { _xAttribute = value; _xAttributeSet = true; }
		}
		
		public SqlInt32 MajorIndustryCode
		{
			get { return _majorIndustryCode; }
			set { _majorIndustryCode = value; _majorIndustryCodeSet = true; }
		}
		
		public SqlString TaxInfoCompanyName
		{
			get { return _taxInfoCompanyName; }
			set { _taxInfoCompanyName = value; _taxInfoCompanyNameSet = true; }
		}
		
		public SqlString TaxInfoCompanyRegistration
		{
			get { return _taxInfoCompanyRegistration; }
			set { _taxInfoCompanyRegistration = value; _taxInfoCompanyRegistrationSet = true; }
		}
		
		public SqlString TaxInfoTaxRegistration
		{
			get { return _taxInfoTaxRegistration; }
			set { _taxInfoTaxRegistration = value; _taxInfoTaxRegistrationSet = true; }
		}
		
		public SqlInt32 ImportDeclarationID
		{
			get { return _importDeclarationID; }
			set { _importDeclarationID = value; _importDeclarationIDSet = true; }
		}
		
		public SqlString cHash
		{
			get { return _cHash; }
			set { _cHash = value; _cHashSet = true; }
		}
		
		public SqlInt32 iKeyVersion
		{
			get { return _iKeyVersion; }
			set { _iKeyVersion = value; _iKeyVersionSet = true; }
		}
		#endregion

		#region Public Methods

		public virtual void Execute()
		{
			// A new command is created for each call and disposed in the finally block; the shared
			// connection is not closed here.
			SqlCommand cmd = new SqlCommand();
			// Cleared first so that a code from an earlier run cannot survive a run whose return
			// parameter comes back empty.
			_returnValue = 0;
			// Attaches the ambient transaction if one exists, so this post commits or rolls back
			// together with the caller's other work.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// DatabaseContext owns this connection; Execute may open it but never closes it.
			SqlConnection cn = DatabaseContext.DBConnection;
			try 
			{

				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[_bspPostGLTrans]";
				
								
				// With StoredProcedure, SqlClient calls the procedure by name and binds each
				// parameter below by its @name. Each name must therefore match the procedure's
				// declared parameter.
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// Captures the integer from the procedure's RETURN statement, which is copied into
				// _returnValue after execution.
				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;			
				
				// Apart from the return value, @AutoIdx is the only parameter Execute reads back
				// after the call.
				SqlParameter parameterAutoIdx = cmd.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
				// Output when the caller never assigned AutoIdx; InputOutput once it was assigned,
				// including by an earlier Execute.
				if (_autoIdxSet)
				{
					parameterAutoIdx.Direction = ParameterDirection.InputOutput;	
				}
				else
				{
				   parameterAutoIdx.Direction = ParameterDirection.Output;
				}
				// Worked example: on a fresh object the flag is off and AutoIdx is Null, so 0 goes
				// into an Output parameter. If the procedure sets @AutoIdx to 1234, the read-back
				// stores 1234 with the flag on. A second Execute on the same object then sends
				// 1234 as InputOutput.
				if (_autoIdxSet || !this.AutoIdx.IsNull)
				{
					parameterAutoIdx.Value = this.AutoIdx;
				}
				else
				{
					parameterAutoIdx.Value = 0L;
				}
				
				SqlParameter parameterTxDate = cmd.Parameters.Add("@TxDate", SqlDbType.DateTime);
								parameterTxDate.Direction = ParameterDirection.Input;
				// Every input below uses the same test: if the flag is set or the value is
				// non-null, the property is sent; otherwise a type default is sent.
				if (_txDateSet || !this.TxDate.IsNull)
				{
					parameterTxDate.Value = this.TxDate;
				}
				else
				{
					// Includes the time of day, not just the date.
					parameterTxDate.Value = DateTime.Now;
				}
				
				SqlParameter parameterId = cmd.Parameters.Add("@Id", SqlDbType.VarChar);
								parameterId.Direction = ParameterDirection.Input;
				// The other text sizes follow the same truncation rule: 100 for Description and
				// cPayeeName, 50 for the references, order numbers and registrations, 20 for
				// UserName and cBankRef, 150 for TaxInfoCompanyName and 200 for cHash.
				parameterId.Size = 5;
				if (_idSet || !this.Id.IsNull)
				{
					parameterId.Value = this.Id;
				}
				else
				{
					parameterId.Value = String.Empty;
				}
				
				SqlParameter parameterAccountLink = cmd.Parameters.Add("@AccountLink", SqlDbType.Int);
								parameterAccountLink.Direction = ParameterDirection.Input;
				if (_accountLinkSet || !this.AccountLink.IsNull)
				{
					parameterAccountLink.Value = this.AccountLink;
				}
				else
				{
					parameterAccountLink.Value = 0;
				}
				
				SqlParameter parameterTrCodeID = cmd.Parameters.Add("@TrCodeID", SqlDbType.Int);
								parameterTrCodeID.Direction = ParameterDirection.Input;
				if (_trCodeIDSet || !this.TrCodeID.IsNull)
				{
					parameterTrCodeID.Value = this.TrCodeID;
				}
				else
				{
					parameterTrCodeID.Value = 0;
				}
				
				SqlParameter parameterDebit = cmd.Parameters.Add("@Debit", SqlDbType.Float);
								parameterDebit.Direction = ParameterDirection.Input;
				// Every Float parameter below gets this same Precision and Scale pair.
				parameterDebit.Precision = ((System.Byte)(15));
				parameterDebit.Scale = ((System.Byte)(0));
				if (_debitSet || !this.Debit.IsNull)
				{
					parameterDebit.Value = this.Debit;
				}
				else
				{
					parameterDebit.Value = 0d;
				}
				
				SqlParameter parameterCredit = cmd.Parameters.Add("@Credit", SqlDbType.Float);
								parameterCredit.Direction = ParameterDirection.Input;
				parameterCredit.Precision = ((System.Byte)(15));
				parameterCredit.Scale = ((System.Byte)(0));
				if (_creditSet || !this.Credit.IsNull)
				{
					parameterCredit.Value = this.Credit;
				}
				else
				{
					parameterCredit.Value = 0d;
				}
				
				SqlParameter parameterCurrencyID = cmd.Parameters.Add("@CurrencyID", SqlDbType.Int);
								parameterCurrencyID.Direction = ParameterDirection.Input;
				if (_currencyIDSet || !this.CurrencyID.IsNull)
				{
					parameterCurrencyID.Value = this.CurrencyID;
				}
				else
				{
					parameterCurrencyID.Value = 0;
				}
				
				SqlParameter parameterExchangeRate = cmd.Parameters.Add("@ExchangeRate", SqlDbType.Float);
								parameterExchangeRate.Direction = ParameterDirection.Input;
				parameterExchangeRate.Precision = ((System.Byte)(15));
				parameterExchangeRate.Scale = ((System.Byte)(0));
				// An unassigned exchange rate goes out as 0d, in the same way as the amounts.
				if (_exchangeRateSet || !ExchangeRate.IsNull)
				{
					parameterExchangeRate.Value = this.ExchangeRate;
				}
				else
				{
					parameterExchangeRate.Value = 0d;
				}
				
				SqlParameter parameterForeignDebit = cmd.Parameters.Add("@ForeignDebit", SqlDbType.Float);
								parameterForeignDebit.Direction = ParameterDirection.Input;
				parameterForeignDebit.Precision = ((System.Byte)(15));
				parameterForeignDebit.Scale = ((System.Byte)(0));
				if (_foreignDebitSet || !this.ForeignDebit.IsNull)
				{
					parameterForeignDebit.Value = this.ForeignDebit;
				}
				else
				{
					parameterForeignDebit.Value = 0d;
				}
				
				SqlParameter parameterForeignCredit = cmd.Parameters.Add("@ForeignCredit", SqlDbType.Float);
								parameterForeignCredit.Direction = ParameterDirection.Input;
				parameterForeignCredit.Precision = ((System.Byte)(15));
				parameterForeignCredit.Scale = ((System.Byte)(0));
				if (_foreignCreditSet || !this.ForeignCredit.IsNull)
				{
					parameterForeignCredit.Value = this.ForeignCredit;
				}
				else
				{
					parameterForeignCredit.Value = 0d;
				}
				
				SqlParameter parameterDescription = cmd.Parameters.Add("@Description", SqlDbType.VarChar);
								parameterDescription.Direction = ParameterDirection.Input;
				parameterDescription.Size = 100;
				if (_descriptionSet || !this.Description.IsNull)
				{
					parameterDescription.Value = this.Description;
				}
				else
				{
					parameterDescription.Value = String.Empty;
				}
				
				SqlParameter parameterTaxTypeID = cmd.Parameters.Add("@TaxTypeID", SqlDbType.Int);
								parameterTaxTypeID.Direction = ParameterDirection.Input;
				if (_taxTypeIDSet || !this.TaxTypeID.IsNull)
				{
					parameterTaxTypeID.Value = this.TaxTypeID;
				}
				else
				{
					parameterTaxTypeID.Value = 0;
				}
				
				SqlParameter parameterReference = cmd.Parameters.Add("@Reference", SqlDbType.VarChar);
								parameterReference.Direction = ParameterDirection.Input;
				parameterReference.Size = 50;
				if (_referenceSet || !this.Reference.IsNull)
				{
					parameterReference.Value = this.Reference;
				}
				else
				{
					parameterReference.Value = String.Empty;
				}
				
				SqlParameter parameterOrder_No = cmd.Parameters.Add("@Order_No", SqlDbType.VarChar);
								parameterOrder_No.Direction = ParameterDirection.Input;
				parameterOrder_No.Size = 50;
				if (_order_NoSet || !this.Order_No.IsNull)
				{
					parameterOrder_No.Value = this.Order_No;
				}
				else
				{
					parameterOrder_No.Value = String.Empty;
				}
				
				SqlParameter parameterExtOrderNum = cmd.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
								parameterExtOrderNum.Direction = ParameterDirection.Input;
				parameterExtOrderNum.Size = 50;
				if (_extOrderNumSet || !ExtOrderNum.IsNull)
				{
					parameterExtOrderNum.Value = this.ExtOrderNum;
				}
				else
				{
					parameterExtOrderNum.Value = String.Empty;
				}
				
				SqlParameter parameterAuditNumber = cmd.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
								parameterAuditNumber.Direction = ParameterDirection.Input;
				parameterAuditNumber.Size = 50;
				if (_auditNumberSet || !this.AuditNumber.IsNull)
				{
					parameterAuditNumber.Value = this.AuditNumber;
				}
				else
				{
					parameterAuditNumber.Value = String.Empty;
				}
				
				SqlParameter parameterTax_Amount = cmd.Parameters.Add("@Tax_Amount", SqlDbType.Float);
								parameterTax_Amount.Direction = ParameterDirection.Input;
				parameterTax_Amount.Precision = ((System.Byte)(15));
				parameterTax_Amount.Scale = ((System.Byte)(0));
				if (_tax_AmountSet || !this.Tax_Amount.IsNull)
				{
					parameterTax_Amount.Value = this.Tax_Amount;
				}
				else
				{
					parameterTax_Amount.Value = 0d;
				}
				
				SqlParameter parameterForeignTaxAmount = cmd.Parameters.Add("@ForeignTaxAmount", SqlDbType.Float);
								parameterForeignTaxAmount.Direction = ParameterDirection.Input;
				parameterForeignTaxAmount.Precision = ((System.Byte)(15));
				parameterForeignTaxAmount.Scale = ((System.Byte)(0));
				if (_foreignTaxAmountSet || !this.ForeignTaxAmount.IsNull)
				{
					parameterForeignTaxAmount.Value = this.ForeignTaxAmount;
				}
				else
				{
					parameterForeignTaxAmount.Value = 0d;
				}
				
				SqlParameter parameterProject = cmd.Parameters.Add("@Project", SqlDbType.Int);
								parameterProject.Direction = ParameterDirection.Input;
				if (_projectSet || !this.Project.IsNull)
				{
					parameterProject.Value = this.Project;
				}
				else
				{
					parameterProject.Value = 0;
				}
				
				SqlParameter parameterPeriod = cmd.Parameters.Add("@Period", SqlDbType.Int);
								parameterPeriod.Direction = ParameterDirection.Input;
				if (_periodSet || !this.Period.IsNull)
				{
					parameterPeriod.Value = this.Period;
				}
				else
				{
					parameterPeriod.Value = 0;
				}
				
				SqlParameter parameterReconciled = cmd.Parameters.Add("@Reconciled", SqlDbType.Bit);
								parameterReconciled.Direction = ParameterDirection.Input;
				if (_reconciledSet || !this.Reconciled.IsNull)
				{
					parameterReconciled.Value = this.Reconciled;
				}
				else
				{
					parameterReconciled.Value = false;
				}
				
				SqlParameter parameterDrCrAccount = cmd.Parameters.Add("@DrCrAccount", SqlDbType.Int);
								parameterDrCrAccount.Direction = ParameterDirection.Input;
				if (_drCrAccountSet || !this.DrCrAccount.IsNull)
				{
					parameterDrCrAccount.Value = this.DrCrAccount;
				}
				else
				{
					parameterDrCrAccount.Value = 0;
				}
				
				// BigInt inputs (JobCodeLink, MFPID, iInvLineID) default to a boxed int 0, which
				// SqlClient converts to the parameter's BigInt type.
				SqlParameter parameterJobCodeLink = cmd.Parameters.Add("@JobCodeLink", SqlDbType.BigInt);
								parameterJobCodeLink.Direction = ParameterDirection.Input;
				if (_jobCodeLinkSet || !this.JobCodeLink.IsNull)
				{
					parameterJobCodeLink.Value = this.JobCodeLink;
				}
				else
				{
					parameterJobCodeLink.Value = 0;
				}
				
				SqlParameter parameterMFPID = cmd.Parameters.Add("@MFPID", SqlDbType.BigInt);
								parameterMFPID.Direction = ParameterDirection.Input;
				if (_mFPIDSet || !this.MFPID.IsNull)
				{
					parameterMFPID.Value = this.MFPID;
				}
				else
				{
					parameterMFPID.Value = 0;
				}
				
				SqlParameter parameterUserName = cmd.Parameters.Add("@UserName", SqlDbType.VarChar);
								parameterUserName.Direction = ParameterDirection.Input;
				parameterUserName.Size = 20;
				if (_userNameSet || !this.UserName.IsNull)
				{
					parameterUserName.Value = this.UserName;
				}
				else
				{
					parameterUserName.Value = String.Empty;
				}
				
				SqlParameter parametercPayeeName = cmd.Parameters.Add("@cPayeeName", SqlDbType.VarChar);
								parametercPayeeName.Direction = ParameterDirection.Input;
				parametercPayeeName.Size = 100;
				if (_cPayeeNameSet || !this.cPayeeName.IsNull)
				{
					parametercPayeeName.Value = this.cPayeeName;
				}
				else
				{
					parametercPayeeName.Value = String.Empty;
				}
				
				SqlParameter parameterbPrintCheque = cmd.Parameters.Add("@bPrintCheque", SqlDbType.Bit);
								parameterbPrintCheque.Direction = ParameterDirection.Input;
				if (_bPrintChequeSet || !this.bPrintCheque.IsNull)
				{
					parameterbPrintCheque.Value = this.bPrintCheque;
				}
				else
				{
					parameterbPrintCheque.Value = false;
				}
				
				SqlParameter parameterReference2 = cmd.Parameters.Add("@Reference2", SqlDbType.VarChar);
								parameterReference2.Direction = ParameterDirection.Input;
				parameterReference2.Size = 50;
				if (_reference2Set || !this.Reference2.IsNull)
				{
					parameterReference2.Value = this.Reference2;
				}
				else
				{
					parameterReference2.Value = String.Empty;
				}
				
				SqlParameter parameterTxBranchID = cmd.Parameters.Add("@TxBranchID", SqlDbType.Int);
								parameterTxBranchID.Direction = ParameterDirection.Input;
				if (_txBranchIDSet || !this.TxBranchID.IsNull)
				{
					parameterTxBranchID.Value = this.TxBranchID;
				}
				else
				{
					parameterTxBranchID.Value = 0;
				}
				
				SqlParameter parameterRepID = cmd.Parameters.Add("@RepID", SqlDbType.Int);
								parameterRepID.Direction = ParameterDirection.Input;
				if (_repIDSet || !this.RepID.IsNull)
				{
					parameterRepID.Value = this.RepID;
				}
				else
				{
					parameterRepID.Value = 0;
				}
				
				SqlParameter parameterJCRepCost = cmd.Parameters.Add("@JCRepCost", SqlDbType.Float);
								parameterJCRepCost.Direction = ParameterDirection.Input;
				parameterJCRepCost.Precision = ((System.Byte)(15));
				parameterJCRepCost.Scale = ((System.Byte)(0));
				if (_jCRepCostSet || !this.JCRepCost.IsNull)
				{
					parameterJCRepCost.Value = this.JCRepCost;
				}
				else
				{
					parameterJCRepCost.Value = 0d;
				}
				
				SqlParameter parameterIsJCDocLine = cmd.Parameters.Add("@IsJCDocLine", SqlDbType.Bit);
								parameterIsJCDocLine.Direction = ParameterDirection.Input;
				if (_isJCDocLineSet || !this.IsJCDocLine.IsNull)
				{
					parameterIsJCDocLine.Value = this.IsJCDocLine;
				}
				else
				{
					parameterIsJCDocLine.Value = false;
				}
				
				SqlParameter parameterIsSTGLDocLine = cmd.Parameters.Add("@IsSTGLDocLine", SqlDbType.Bit);
								parameterIsSTGLDocLine.Direction = ParameterDirection.Input;
				if (_isSTGLDocLineSet || !this.IsSTGLDocLine.IsNull)
				{
					parameterIsSTGLDocLine.Value = this.IsSTGLDocLine;
				}
				else
				{
					parameterIsSTGLDocLine.Value = false;
				}
				
				SqlParameter parameteriInvLineID = cmd.Parameters.Add("@iInvLineID", SqlDbType.BigInt);
								parameteriInvLineID.Direction = ParameterDirection.Input;
				if (_iInvLineIDSet || !this.iInvLineID.IsNull)
				{
					parameteriInvLineID.Value = this.iInvLineID;
				}
				else
				{
					parameteriInvLineID.Value = 0;
				}
				
				SqlParameter parametercBankRef = cmd.Parameters.Add("@cBankRef", SqlDbType.VarChar);
								parametercBankRef.Direction = ParameterDirection.Input;
				parametercBankRef.Size = 20;
				if (_cBankRefSet || !this.cBankRef.IsNull)
				{
					parametercBankRef.Value = this.cBankRef;
				}
				else
				{
					parametercBankRef.Value = String.Empty;
				}
				
				SqlParameter parameterbMaintainBranchID = cmd.Parameters.Add("@bMaintainBranchID", SqlDbType.Bit);
								parameterbMaintainBranchID.Direction = ParameterDirection.Input;
				if (_bMaintainBranchIDSet || !this.bMaintainBranchID.IsNull)
				{
					parameterbMaintainBranchID.Value = this.bMaintainBranchID;
				}
				else
				{
					parameterbMaintainBranchID.Value = false;
				}
				
				SqlParameter parameterGLTaxAccountID = cmd.Parameters.Add("@GLTaxAccountID", SqlDbType.Int);
								parameterGLTaxAccountID.Direction = ParameterDirection.Input;
				if (_gLTaxAccountIDSet || !this.GLTaxAccountID.IsNull)
				{
					parameterGLTaxAccountID.Value = this.GLTaxAccountID;
				}
				else
				{
					parameterGLTaxAccountID.Value = 0;
				}
				
				SqlParameter parametercLineUserFields = cmd.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
								parametercLineUserFields.Direction = ParameterDirection.Input;
				// Int32.MaxValue as Size lets the text pass at any length, so this is the one text
				// input that is not cut short.
				parametercLineUserFields.Size = Int32.MaxValue;
				if (_cLineUserFieldsSet || !this.cLineUserFields.IsNull)
				{
					parametercLineUserFields.Value = this.cLineUserFields;
				}
				else
				{
					parametercLineUserFields.Value = String.Empty;
				}
				
				SqlParameter parameterxAttribute = cmd.Parameters.Add("@xAttribute", SqlDbType.Xml);
								parameterxAttribute.Direction = ParameterDirection.Input;
				if (_xAttributeSet || !this.xAttribute.IsNull)
				{
					parameterxAttribute.Value = this.xAttribute;
				}
				else
				{
					// A null Value, unlike DBNull, makes SqlClient leave @xAttribute out of the
					// call, so the procedure's own handling of an omitted @xAttribute applies.
					parameterxAttribute.Value = null;
				}
				
				SqlParameter parameterMajorIndustryCode = cmd.Parameters.Add("@MajorIndustryCode", SqlDbType.Int);
								parameterMajorIndustryCode.Direction = ParameterDirection.Input;
				if (_majorIndustryCodeSet || !this.MajorIndustryCode.IsNull)
				{
					parameterMajorIndustryCode.Value = this.MajorIndustryCode;
				}
				else
				{
					parameterMajorIndustryCode.Value = 0;
				}
				
				SqlParameter parameterTaxInfoCompanyName = cmd.Parameters.Add("@TaxInfoCompanyName", SqlDbType.VarChar);
								parameterTaxInfoCompanyName.Direction = ParameterDirection.Input;
				parameterTaxInfoCompanyName.Size = 150;
				if (_taxInfoCompanyNameSet || !this.TaxInfoCompanyName.IsNull)
				{
					parameterTaxInfoCompanyName.Value = this.TaxInfoCompanyName;
				}
				else
				{
					parameterTaxInfoCompanyName.Value = String.Empty;
				}
				
				SqlParameter parameterTaxInfoCompanyRegistration = cmd.Parameters.Add("@TaxInfoCompanyRegistration", SqlDbType.VarChar);
								parameterTaxInfoCompanyRegistration.Direction = ParameterDirection.Input;
				parameterTaxInfoCompanyRegistration.Size = 50;
				if (_taxInfoCompanyRegistrationSet || !this.TaxInfoCompanyRegistration.IsNull)
				{
					parameterTaxInfoCompanyRegistration.Value = this.TaxInfoCompanyRegistration;
				}
				else
				{
					parameterTaxInfoCompanyRegistration.Value = String.Empty;
				}
				
				SqlParameter parameterTaxInfoTaxRegistration = cmd.Parameters.Add("@TaxInfoTaxRegistration", SqlDbType.VarChar);
								parameterTaxInfoTaxRegistration.Direction = ParameterDirection.Input;
				parameterTaxInfoTaxRegistration.Size = 50;
				if (_taxInfoTaxRegistrationSet || !this.TaxInfoTaxRegistration.IsNull)
				{
					parameterTaxInfoTaxRegistration.Value = this.TaxInfoTaxRegistration;
				}
				else
				{
					parameterTaxInfoTaxRegistration.Value = String.Empty;
				}
				
				SqlParameter parameterImportDeclarationID = cmd.Parameters.Add("@ImportDeclarationID", SqlDbType.Int);
								parameterImportDeclarationID.Direction = ParameterDirection.Input;
				if (_importDeclarationIDSet || !this.ImportDeclarationID.IsNull)
				{
					parameterImportDeclarationID.Value = this.ImportDeclarationID;
				}
				else
				{
					parameterImportDeclarationID.Value = 0;
				}
				
				SqlParameter parametercHash = cmd.Parameters.Add("@cHash", SqlDbType.VarChar);
								parametercHash.Direction = ParameterDirection.Input;
				parametercHash.Size = 200;
				if (_cHashSet || !this.cHash.IsNull)
				{
					parametercHash.Value = this.cHash;
				}
				else
				{
					parametercHash.Value = String.Empty;
				}
				
				// The last input; like the other Int inputs, it defaults to 0 when unassigned.
				SqlParameter parameteriKeyVersion = cmd.Parameters.Add("@iKeyVersion", SqlDbType.Int);
								parameteriKeyVersion.Direction = ParameterDirection.Input;
				if (_iKeyVersionSet || !this.iKeyVersion.IsNull)
				{
					parameteriKeyVersion.Value = this.iKeyVersion;
				}
				else
				{
					parameteriKeyVersion.Value = 0;
				}
				
				// Written only when the shared trace switch is at Verbose level.
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspPostGLTrans");
				// Opens the shared connection only when it is Closed; in any other state it is
				// used as it is.
				if(cn.State == ConnectionState.Closed) cn.Open();
				// Read again after opening, so the command uses whatever transaction
				// DatabaseContext holds at this moment.
				if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				// Hands the finished command, with its connection and transaction attached, to
				// OnBeforeExecute before anything runs.
				OnBeforeExecute(cmd);
				// When OutputSqlToStream is on, the command is only passed to
				// Defaults.AddCommandToStream and is not executed here. In that case
				// RecordsAffected keeps its previous value and no return code is produced.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else
					_recordsAffected = cmd.ExecuteNonQuery();
							
				// A return value that is missing or DBNull leaves _returnValue at the 0 set at the
				// top of Execute.
				if (parameterReturnValue.Value != null && !(parameterReturnValue.Value is DBNull))
				{
					_returnValue = (int) parameterReturnValue.Value;
				}
				// A missing or DBNull output leaves AutoIdx as Null; otherwise the typed SqlValue
				// is copied.
				if (parameterAutoIdx != null && parameterAutoIdx.Value != null)
				{
					if (!(parameterAutoIdx.Value is DBNull))
					{
						// Assigned through the setter, which also turns _autoIdxSet on and so
						// switches @AutoIdx to InputOutput on the next Execute.
						this.AutoIdx = (System.Data.SqlTypes.SqlInt64)parameterAutoIdx.SqlValue;
					}
					else
					{
						this.AutoIdx = System.Data.SqlTypes.SqlInt64.Null;
					}
				}
				else
				{
					this.AutoIdx = System.Data.SqlTypes.SqlInt64.Null;
				}
		
			}
			finally
			{	
				// Runs whether execution succeeded or threw; only the command is disposed, never
				// the connection or the transaction.
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Shallow copy: every value and Set flag, ReturnValue, RecordsAffected and the shared
		/// SqlXml instance are copied as they stand. A clone of an executed object therefore starts
		/// with AutoIdx assigned and will send it as InputOutput.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		
		#endregion
	}
}
