/*
 * Builds and runs one call to the stored procedure that posts a supplier transaction, and carries
 * the new record number back to the caller. Each input is kept as a nullable SQL value paired with
 * a flag that only its property setter raises. Execute turns every pair into a command parameter,
 * and uses zero, an empty string or the current time for inputs that were never set and are still
 * null. It borrows the connection and any open transaction from DatabaseContext, then runs the
 * command, or only hands it to an output stream when that mode is on. It then stores the
 * procedure's return value and the output record number on the instance. The static Exec fills
 * every input from its arguments, runs Execute and returns the record number through a ref
 * argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Fill an instance through its properties, then call Execute. The same instance can be run
	/// again. Execute writes the output record number back through the AutoIdx setter, which raises
	/// its flag, so a second run sends that number to the procedure as input.
	/// </summary>
	internal class PostAPTrans : SyreTra.Internal.Database.SprocWrapperBase, ICloneable
	{
		/// <summary>
		/// Stays -1 until ExecuteNonQuery actually runs. When commands only go to the output
		/// stream, it keeps -1 or whatever count the last real run left.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Execute resets this to 0 at its start. It is overwritten only when the procedure reports
		/// a non-null return value.
		/// </summary>
		protected int _returnValue = 0;
		/// <summary>
		/// Each input has a value field that starts as SQL null and a flag that only the matching
		/// property setter raises. Execute sends the value when the flag is up or the value is
		/// non-null, and a fixed default otherwise. The flag is what lets a caller send an explicit
		/// null: setting a property to its Null value raises the flag, so the null reaches the
		/// procedure instead of the default.
		/// </summary>
		protected SqlInt64 _autoIdx = SqlInt64.Null;
		/// <summary>
		/// For AutoIdx the flag also decides the parameter direction: InputOutput when raised,
		/// Output when not.
		/// </summary>
		protected bool _autoIdxSet = false;
		/// <summary>
		/// When left unset, this is replaced by the local clock time at the moment Execute builds
		/// the command.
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
		protected SqlDouble _outstanding = SqlDouble.Null;
		protected bool _outstandingSet = false;
		protected SqlDouble _foreignOutstanding = SqlDouble.Null;
		protected bool _foreignOutstandingSet = false;
		protected SqlInt64 _invNumKey = SqlInt64.Null;
		protected bool _invNumKeySet = false;
		protected SqlString _userName = SqlString.Null;
		protected bool _userNameSet = false;
		protected SqlString _reference2 = SqlString.Null;
		protected bool _reference2Set = false;
		protected SqlInt32 _settlementTermsID = SqlInt32.Null;
		protected bool _settlementTermsIDSet = false;
		protected SqlInt32 _txBranchID = SqlInt32.Null;
		protected bool _txBranchIDSet = false;
		protected SqlInt32 _gLTaxAccountID = SqlInt32.Null;
		protected bool _gLTaxAccountIDSet = false;
		protected SqlString _cLineUserFields = SqlString.Null;
		protected bool _cLineUserFieldsSet = false;
		protected SqlString _sagePayExtra1 = SqlString.Null;
		protected bool _sagePayExtra1Set = false;
		protected SqlString _sagePayExtra2 = SqlString.Null;
		protected bool _sagePayExtra2Set = false;
		protected SqlString _sagePayExtra3 = SqlString.Null;
		protected bool _sagePayExtra3Set = false;
		protected SqlString _cHash = SqlString.Null;
		protected bool _cHashSet = false;
		protected SqlInt32 _iKeyVersion = SqlInt32.Null;
		protected bool _iKeyVersionSet = false;
		/// <summary>
		/// Initialise a new instance of the PostAPTrans class.
		/// </summary>
		public PostAPTrans()
		{
		}

		#region  Properties

		#region Output Properties

		/// <summary>
		/// The integer return code of the procedure from the last Execute. It is 0 when the
		/// procedure returned nothing or the command was only streamed. The setter is internal, so
		/// only code in the same assembly can overwrite it.
		/// </summary>
		public int ReturnValue
		{
			get { return this._returnValue; }
			internal set { this._returnValue = value; }
		}
		/// <summary>
		/// Read-only. Only Execute changes the underlying field, from the count that
		/// ExecuteNonQuery reports.
		/// </summary>
		public int RecordsAffected
		{
			get { return this._recordsAffected; }
		}

		#endregion

		#region Input Parameters

		/// <summary>
		/// Serves as both input and output. After Execute it holds the record number the procedure
		/// wrote out, or SqlInt64.Null when the procedure wrote none.
		/// </summary>
		public SqlInt64 AutoIdx
		{
			get { return this._autoIdx; }
			// Raising the flag here makes the next Execute send this value in both directions
			// instead of treating the parameter as output only.
			set { this._autoIdx = value; this._autoIdxSet = true; }
		}
		public SqlDateTime TxDate
		{
			get { return this._txDate; }
			set { this._txDate = value; this._txDateSet = true; }
		}
		/// <summary>
		/// Sent as a varchar of size 5. SqlParameter truncates longer input to that size, so a
		/// seven-character value reaches the procedure as its first five characters.
		/// </summary>
		public SqlString Id
		{
			get { return this._id; }
			set { this._id = value; this._idSet = true; }
		}
		public SqlInt32 AccountLink
		{
			get { return this._accountLink; }
			set { this._accountLink = value; this._accountLinkSet = true; }
		}
		public SqlInt32 TrCodeID
		{
			get { return this._trCodeID; }
			set { this._trCodeID = value; this._trCodeIDSet = true; }
		}
		/// <summary>
		/// Like every amount field, Debit goes out as 0 when never set.
		/// </summary>
		public SqlDouble Debit
		{
			get { return this._debit; }
			set { this._debit = value; this._debitSet = true; }
		}
		public SqlDouble Credit
		{
			get { return this._credit; }
			set { this._credit = value; this._creditSet = true; }
		}
		public SqlInt32 CurrencyID
		{
			get { return this._currencyID; }
			set { this._currencyID = value; this._currencyIDSet = true; }
		}
		/// <summary>
		/// When left unset, this goes out as 0, the same default the other floating-point inputs
		/// get.
		/// </summary>
		public SqlDouble ExchangeRate
		{
			get { return this._exchangeRate; }
			set { this._exchangeRate = value; this._exchangeRateSet = true; }
		}
		public SqlDouble ForeignDebit
		{
			get { return this._foreignDebit; }
			set { this._foreignDebit = value; this._foreignDebitSet = true; }
		}
		public SqlDouble ForeignCredit
		{
			get { return this._foreignCredit; }
			set { this._foreignCredit = value; this._foreignCreditSet = true; }
		}
		/// <summary>
		/// Sent with size 100, so longer text is cut to 100 characters before it reaches the
		/// procedure.
		/// </summary>
		public SqlString Description
		{
			get { return this._description; }
			set { this._description = value; this._descriptionSet = true; }
		}
		public SqlInt32 TaxTypeID
		{
			get { return this._taxTypeID; }
			set { this._taxTypeID = value; this._taxTypeIDSet = true; }
		}
		public SqlString Reference
		{
			get { return this._reference; }
			set { this._reference = value; this._referenceSet = true; }
		}
		public SqlString Order_No
		{
			get { return this._order_No; }
			set { this._order_No = value; this._order_NoSet = true; }
		}
		public SqlString ExtOrderNum
		{
			get { return this._extOrderNum; }
			set { this._extOrderNum = value; this._extOrderNumSet = true; }
		}
		public SqlString AuditNumber
		{
			get { return this._auditNumber; }
			set { this._auditNumber = value; this._auditNumberSet = true; }
		}
		/// <summary>
		/// Defaults to 0 when unset. ForeignTaxAmount follows the same rule independently, so
		/// setting one never fills the other.
		/// </summary>
		public SqlDouble Tax_Amount
		{
			get { return this._tax_Amount; }
			set { this._tax_Amount = value; this._tax_AmountSet = true; }
		}
		public SqlDouble ForeignTaxAmount
		{
			get { return this._foreignTaxAmount; }
			set { this._foreignTaxAmount = value; this._foreignTaxAmountSet = true; }
		}
		public SqlInt32 Project
		{
			get { return this._project; }
			set { this._project = value; this._projectSet = true; }
		}
		public SqlDouble Outstanding
		{
			get { return this._outstanding; }
			set { this._outstanding = value; this._outstandingSet = true; }
		}
		public SqlDouble ForeignOutstanding
		{
			get { return this._foreignOutstanding; }
			set { this._foreignOutstanding = value; this._foreignOutstandingSet = true; }
		}
		/// <summary>
		/// When unset, the int 0 is assigned to a BigInt parameter, which SqlClient converts when
		/// sending.
		/// </summary>
		public SqlInt64 InvNumKey
		{
			get { return this._invNumKey; }
			set { this._invNumKey = value; this._invNumKeySet = true; }
		}
		/// <summary>
		/// Sent with size 20, the smallest limit apart from Id, so longer names are truncated to 20
		/// characters.
		/// </summary>
		public SqlString UserName
		{
			get { return this._userName; }
			set { this._userName = value; this._userNameSet = true; }
		}
		public SqlString Reference2
		{
			get { return this._reference2; }
			set { this._reference2 = value; this._reference2Set = true; }
		}
		public SqlInt32 SettlementTermsID
		{
			get { return this._settlementTermsID; }
			set { this._settlementTermsID = value; this._settlementTermsIDSet = true; }
		}
		public SqlInt32 TxBranchID
		{
			get { return this._txBranchID; }
			set { this._txBranchID = value; this._txBranchIDSet = true; }
		}
		public SqlInt32 GLTaxAccountID
		{
			get { return this._gLTaxAccountID; }
			set { this._gLTaxAccountID = value; this._gLTaxAccountIDSet = true; }
		}
		/// <summary>
		/// Sent with size int.MaxValue, so in practice no length cut applies to this or to the
		/// three SagePayExtra fields below.
		/// </summary>
		public SqlString cLineUserFields
		{
			get { return this._cLineUserFields; }
			set { this._cLineUserFields = value; this._cLineUserFieldsSet = true; }
		}
		public SqlString SagePayExtra1
		{
			get { return this._sagePayExtra1; }
			set { this._sagePayExtra1 = value; this._sagePayExtra1Set = true; }
		}
		public SqlString SagePayExtra2
		{
			get { return this._sagePayExtra2; }
			set { this._sagePayExtra2 = value; this._sagePayExtra2Set = true; }
		}
		public SqlString SagePayExtra3
		{
			get { return this._sagePayExtra3; }
			set { this._sagePayExtra3 = value; this._sagePayExtra3Set = true; }
		}
		/// <summary>
		/// Sent with size 200. When unset, it goes out as an empty string.
		/// </summary>
		public SqlString cHash
		{
			get { return this._cHash; }
			set { this._cHash = value; this._cHashSet = true; }
		}
		/// <summary>
		/// Defaults to 0 when unset, like every other integer input.
		/// </summary>
		public SqlInt32 iKeyVersion
		{
			get { return this._iKeyVersion; }
			set { this._iKeyVersion = value; this._iKeyVersionSet = true; }
		}

		#endregion

		#endregion

		#region Execute

		/// <summary>
		/// Builds the full parameter list in the procedure's order, opens the shared connection if
		/// needed, runs the command or streams it, and then copies the return code and record
		/// number back onto this instance. Overriding classes can replace the whole run. The base
		/// hook OnBeforeExecute is the point where the built command is handed over just before it
		/// runs.
		/// </summary>
		public virtual void Execute()
		{
			// The command is disposed in the finally block. The connection it uses is not, because
			// it belongs to DatabaseContext.
			SqlCommand myCommand = new SqlCommand();
			// Clearing this first stops a return code from an earlier run surviving a run that
			// reports none.
			this._returnValue = 0;
			// A transaction already held by the context is attached here. It is assigned again
			// just before execution, so the command uses whatever transaction the context holds at
			// that moment.
			if (DatabaseContext.DBTransaction != null) { myCommand.Transaction = DatabaseContext.DBTransaction ;}

			// Borrowed from the shared context. Execute opens it when closed but never closes it,
			// so it stays open after the call.
			SqlConnection myConnection = DatabaseContext.DBConnection;
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[_bspPostAPTrans]";
				myCommand.CommandType = CommandType.StoredProcedure;
				// Every call uses the context-wide default timeout, not a per-call value.
				myCommand.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
				// Added first so that after execution it carries the integer the procedure
				// returns.
				SqlParameter myParameterRETURN_VALUE = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				myParameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter myParameterAutoIdx = myCommand.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
				if (this._autoIdxSet)
				{
					myParameterAutoIdx.Direction = ParameterDirection.InputOutput;
				}
				else
				{ 
					myParameterAutoIdx.Direction = ParameterDirection.Output;
				}
				// When AutoIdx was never set, the parameter goes out as Output with value 0. When
				// it was set, even to null, that value is sent.
				if (this._autoIdxSet || !this.AutoIdx.IsNull)
				{
					myParameterAutoIdx.Value = this.AutoIdx;
				}
				else
				{
					myParameterAutoIdx.Value = 0L;
				}

				SqlParameter myParameterTxDate = myCommand.Parameters.Add("@TxDate", SqlDbType.DateTime);
				myParameterTxDate.Direction = ParameterDirection.Input;
				// The same rule applies to every input below. Example: on a fresh instance whose
				// TxDate was never touched, the flag is false and the value null, so DateTime.Now
				// is sent. After TxDate = SqlDateTime.Null the flag is true, so a null date is
				// sent instead.
				if (this._txDateSet || !this.TxDate.IsNull)
				{
					myParameterTxDate.Value = this.TxDate;
				}
				else
				{
					myParameterTxDate.Value = System.DateTime.Now;
				}

				SqlParameter myParameterId = myCommand.Parameters.Add("@Id", SqlDbType.VarChar);
				myParameterId.Direction = ParameterDirection.Input;
				// Input longer than this size is truncated by SqlParameter rather than rejected,
				// so no error reports the cut.
				myParameterId.Size = ((int)(5));
				if (this._idSet || !this.Id.IsNull)
				{
					myParameterId.Value = this.Id;
				}
				else
				{
					myParameterId.Value = String.Empty;
				}

				SqlParameter myParameterAccountLink = myCommand.Parameters.Add("@AccountLink", SqlDbType.Int);
				myParameterAccountLink.Direction = ParameterDirection.Input;
				if (this._accountLinkSet || !this.AccountLink.IsNull)
				{
					myParameterAccountLink.Value = this.AccountLink;
				}
				else
				{
					myParameterAccountLink.Value = 0;
				}

				SqlParameter myParameterTrCodeID = myCommand.Parameters.Add("@TrCodeID", SqlDbType.Int);
				myParameterTrCodeID.Direction = ParameterDirection.Input;
				if (this._trCodeIDSet || !this.TrCodeID.IsNull)
				{
					myParameterTrCodeID.Value = this.TrCodeID;
				}
				else
				{
					myParameterTrCodeID.Value = 0;
				}

				SqlParameter myParameterDebit = myCommand.Parameters.Add("@Debit", SqlDbType.Float);
				myParameterDebit.Direction = ParameterDirection.Input;
				// Every float parameter below gets the same precision 15 and scale 0 settings.
				myParameterDebit.Precision = ((byte)(15));
				myParameterDebit.Scale = ((byte)(0));
				if (this._debitSet || !this.Debit.IsNull)
				{
					myParameterDebit.Value = this.Debit;
				}
				else
				{
					myParameterDebit.Value = 0d;
				}

				SqlParameter myParameterCredit = myCommand.Parameters.Add("@Credit", SqlDbType.Float);
				myParameterCredit.Direction = ParameterDirection.Input;
				myParameterCredit.Precision = ((byte)(15));
				myParameterCredit.Scale = ((byte)(0));
				if (this._creditSet || !this.Credit.IsNull)
				{
					myParameterCredit.Value = this.Credit;
				}
				else
				{
					myParameterCredit.Value = 0d;
				}

				SqlParameter myParameterCurrencyID = myCommand.Parameters.Add("@CurrencyID", SqlDbType.Int);
				myParameterCurrencyID.Direction = ParameterDirection.Input;
				if (this._currencyIDSet || !this.CurrencyID.IsNull)
				{
					myParameterCurrencyID.Value = this.CurrencyID;
				}
				else
				{
					myParameterCurrencyID.Value = 0;
				}

				SqlParameter myParameterExchangeRate = myCommand.Parameters.Add("@ExchangeRate", SqlDbType.Float);
				myParameterExchangeRate.Direction = ParameterDirection.Input;
				myParameterExchangeRate.Precision = ((byte)(15));
				myParameterExchangeRate.Scale = ((byte)(0));
				if (this._exchangeRateSet || !this.ExchangeRate.IsNull)
				{
					myParameterExchangeRate.Value = this.ExchangeRate;
				}
				else
				{
					myParameterExchangeRate.Value = 0d;
				}

				SqlParameter myParameterForeignDebit = myCommand.Parameters.Add("@ForeignDebit", SqlDbType.Float);
				myParameterForeignDebit.Direction = ParameterDirection.Input;
				myParameterForeignDebit.Precision = ((byte)(15));
				myParameterForeignDebit.Scale = ((byte)(0));
				if (this._foreignDebitSet || !this.ForeignDebit.IsNull)
				{
					myParameterForeignDebit.Value = this.ForeignDebit;
				}
				else
				{
					myParameterForeignDebit.Value = 0d;
				}

				SqlParameter myParameterForeignCredit = myCommand.Parameters.Add("@ForeignCredit", SqlDbType.Float);
				myParameterForeignCredit.Direction = ParameterDirection.Input;
				myParameterForeignCredit.Precision = ((byte)(15));
				myParameterForeignCredit.Scale = ((byte)(0));
				if (this._foreignCreditSet || !this.ForeignCredit.IsNull)
				{
					myParameterForeignCredit.Value = this.ForeignCredit;
				}
				else
				{
					myParameterForeignCredit.Value = 0d;
				}

				SqlParameter myParameterDescription = myCommand.Parameters.Add("@Description", SqlDbType.VarChar);
				myParameterDescription.Direction = ParameterDirection.Input;
				// The string limits differ per field: 5 for Id, 100 here, 50 for the references
				// and order numbers, 20 for the user name and 200 for cHash.
				myParameterDescription.Size = ((int)(100));
				if (this._descriptionSet || !this.Description.IsNull)
				{
					myParameterDescription.Value = this.Description;
				}
				else
				{
					myParameterDescription.Value = String.Empty;
				}

				SqlParameter myParameterTaxTypeID = myCommand.Parameters.Add("@TaxTypeID", SqlDbType.Int);
				myParameterTaxTypeID.Direction = ParameterDirection.Input;
				if (this._taxTypeIDSet || !this.TaxTypeID.IsNull)
				{
					myParameterTaxTypeID.Value = this.TaxTypeID;
				}
				else
				{
					myParameterTaxTypeID.Value = 0;
				}

				SqlParameter myParameterReference = myCommand.Parameters.Add("@Reference", SqlDbType.VarChar);
				myParameterReference.Direction = ParameterDirection.Input;
				myParameterReference.Size = ((int)(50));
				if (this._referenceSet || !this.Reference.IsNull)
				{
					myParameterReference.Value = this.Reference;
				}
				else
				{
					myParameterReference.Value = String.Empty;
				}

				SqlParameter myParameterOrder_No = myCommand.Parameters.Add("@Order_No", SqlDbType.VarChar);
				myParameterOrder_No.Direction = ParameterDirection.Input;
				myParameterOrder_No.Size = ((int)(50));
				if (this._order_NoSet || !this.Order_No.IsNull)
				{
					myParameterOrder_No.Value = this.Order_No;
				}
				else
				{
					myParameterOrder_No.Value = String.Empty;
				}

				SqlParameter myParameterExtOrderNum = myCommand.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
				myParameterExtOrderNum.Direction = ParameterDirection.Input;
				myParameterExtOrderNum.Size = ((int)(50));
				if (this._extOrderNumSet || !this.ExtOrderNum.IsNull)
				{
					myParameterExtOrderNum.Value = this.ExtOrderNum;
				}
				else
				{
					myParameterExtOrderNum.Value = String.Empty;
				}

				SqlParameter myParameterAuditNumber = myCommand.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
				myParameterAuditNumber.Direction = ParameterDirection.Input;
				myParameterAuditNumber.Size = ((int)(50));
				if (this._auditNumberSet || !this.AuditNumber.IsNull)
				{
					myParameterAuditNumber.Value = this.AuditNumber;
				}
				else
				{
					myParameterAuditNumber.Value = String.Empty;
				}

				SqlParameter myParameterTax_Amount = myCommand.Parameters.Add("@Tax_Amount", SqlDbType.Float);
				myParameterTax_Amount.Direction = ParameterDirection.Input;
				myParameterTax_Amount.Precision = ((byte)(15));
				myParameterTax_Amount.Scale = ((byte)(0));
				if (this._tax_AmountSet || !this.Tax_Amount.IsNull)
				{
					myParameterTax_Amount.Value = this.Tax_Amount;
				}
				else
				{
					myParameterTax_Amount.Value = 0d;
				}

				SqlParameter myParameterForeignTaxAmount = myCommand.Parameters.Add("@ForeignTaxAmount", SqlDbType.Float);
				myParameterForeignTaxAmount.Direction = ParameterDirection.Input;
				myParameterForeignTaxAmount.Precision = ((byte)(15));
				myParameterForeignTaxAmount.Scale = ((byte)(0));
				if (this._foreignTaxAmountSet || !this.ForeignTaxAmount.IsNull)
				{
					myParameterForeignTaxAmount.Value = this.ForeignTaxAmount;
				}
				else
				{
					myParameterForeignTaxAmount.Value = 0d;
				}

				SqlParameter myParameterProject = myCommand.Parameters.Add("@Project", SqlDbType.Int);
				myParameterProject.Direction = ParameterDirection.Input;
				if (this._projectSet || !this.Project.IsNull)
				{
					myParameterProject.Value = this.Project;
				}
				else
				{
					myParameterProject.Value = 0;
				}

				SqlParameter myParameterOutstanding = myCommand.Parameters.Add("@Outstanding", SqlDbType.Float);
				myParameterOutstanding.Direction = ParameterDirection.Input;
				myParameterOutstanding.Precision = ((byte)(15));
				myParameterOutstanding.Scale = ((byte)(0));
				if (this._outstandingSet || !this.Outstanding.IsNull)
				{
					myParameterOutstanding.Value = this.Outstanding;
				}
				else
				{
					myParameterOutstanding.Value = 0d;
				}

				SqlParameter myParameterForeignOutstanding = myCommand.Parameters.Add("@ForeignOutstanding", SqlDbType.Float);
				myParameterForeignOutstanding.Direction = ParameterDirection.Input;
				myParameterForeignOutstanding.Precision = ((byte)(15));
				myParameterForeignOutstanding.Scale = ((byte)(0));
				if (this._foreignOutstandingSet || !this.ForeignOutstanding.IsNull)
				{
					myParameterForeignOutstanding.Value = this.ForeignOutstanding;
				}
				else
				{
					myParameterForeignOutstanding.Value = 0d;
				}

				SqlParameter myParameterInvNumKey = myCommand.Parameters.Add("@InvNumKey", SqlDbType.BigInt);
				myParameterInvNumKey.Direction = ParameterDirection.Input;
				if (this._invNumKeySet || !this.InvNumKey.IsNull)
				{
					myParameterInvNumKey.Value = this.InvNumKey;
				}
				else
				{
					// The default here is an int 0 on a BigInt parameter, the same as AutoIdx
					// uses.
					myParameterInvNumKey.Value = 0;
				}

				SqlParameter myParameterUserName = myCommand.Parameters.Add("@UserName", SqlDbType.VarChar);
				myParameterUserName.Direction = ParameterDirection.Input;
				myParameterUserName.Size = ((int)(20));
				if (this._userNameSet || !this.UserName.IsNull)
				{
					myParameterUserName.Value = this.UserName;
				}
				else
				{
					myParameterUserName.Value = String.Empty;
				}

				SqlParameter myParameterReference2 = myCommand.Parameters.Add("@Reference2", SqlDbType.VarChar);
				myParameterReference2.Direction = ParameterDirection.Input;
				myParameterReference2.Size = ((int)(50));
				if (this._reference2Set || !this.Reference2.IsNull)
				{
					myParameterReference2.Value = this.Reference2;
				}
				else
				{
					myParameterReference2.Value = String.Empty;
				}

				SqlParameter myParameterSettlementTermsID = myCommand.Parameters.Add("@SettlementTermsID", SqlDbType.Int);
				myParameterSettlementTermsID.Direction = ParameterDirection.Input;
				if (this._settlementTermsIDSet || !this.SettlementTermsID.IsNull)
				{
					myParameterSettlementTermsID.Value = this.SettlementTermsID;
				}
				else
				{
					myParameterSettlementTermsID.Value = 0;
				}

				SqlParameter myParameterTxBranchID = myCommand.Parameters.Add("@TxBranchID", SqlDbType.Int);
				myParameterTxBranchID.Direction = ParameterDirection.Input;
				if (this._txBranchIDSet || !this.TxBranchID.IsNull)
				{
					myParameterTxBranchID.Value = this.TxBranchID;
				}
				else
				{
					myParameterTxBranchID.Value = 0;
				}

				SqlParameter myParameterGLTaxAccountID = myCommand.Parameters.Add("@GLTaxAccountID", SqlDbType.Int);
				myParameterGLTaxAccountID.Direction = ParameterDirection.Input;
				if (this._gLTaxAccountIDSet || !this.GLTaxAccountID.IsNull)
				{
					myParameterGLTaxAccountID.Value = this.GLTaxAccountID;
				}
				else
				{
					myParameterGLTaxAccountID.Value = 0;
				}

				SqlParameter myParametercLineUserFields = myCommand.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
				myParametercLineUserFields.Direction = ParameterDirection.Input;
				myParametercLineUserFields.Size = ((int)(2147483647));
				if (this._cLineUserFieldsSet || !this.cLineUserFields.IsNull)
				{
					myParametercLineUserFields.Value = this.cLineUserFields;
				}
				else
				{
					// An empty string, not null, is what unset text fields send, so the procedure
					// never sees null for them unless a caller set one explicitly.
					myParametercLineUserFields.Value = string.Empty;
				}

				SqlParameter myParameterSagePayExtra1 = myCommand.Parameters.Add("@SagePayExtra1", SqlDbType.VarChar);
				myParameterSagePayExtra1.Direction = ParameterDirection.Input;
				myParameterSagePayExtra1.Size = ((int)(2147483647));
				if (this._sagePayExtra1Set || !this.SagePayExtra1.IsNull)
				{
					myParameterSagePayExtra1.Value = this.SagePayExtra1;
				}
				else
				{
					myParameterSagePayExtra1.Value = String.Empty;
				}

				SqlParameter myParameterSagePayExtra2 = myCommand.Parameters.Add("@SagePayExtra2", SqlDbType.VarChar);
				myParameterSagePayExtra2.Direction = ParameterDirection.Input;
				myParameterSagePayExtra2.Size = ((int)(2147483647));
				if (this._sagePayExtra2Set || !this.SagePayExtra2.IsNull)
				{
					myParameterSagePayExtra2.Value = this.SagePayExtra2;
				}
				else
				{
					myParameterSagePayExtra2.Value = String.Empty;
				}

				SqlParameter myParameterSagePayExtra3 = myCommand.Parameters.Add("@SagePayExtra3", SqlDbType.VarChar);
				myParameterSagePayExtra3.Direction = ParameterDirection.Input;
				myParameterSagePayExtra3.Size = ((int)(2147483647));
				if (this._sagePayExtra3Set || !this.SagePayExtra3.IsNull)
				{
					myParameterSagePayExtra3.Value = this.SagePayExtra3;
				}
				else
				{
					myParameterSagePayExtra3.Value = String.Empty;
				}

				SqlParameter myParametercHash = myCommand.Parameters.Add("@cHash", SqlDbType.VarChar);
				myParametercHash.Direction = ParameterDirection.Input;
				myParametercHash.Size = ((int)(200));
				if (this._cHashSet || !this.cHash.IsNull)
				{
					myParametercHash.Value = this.cHash;
				}
				else
				{
					myParametercHash.Value = String.Empty;
				}

				SqlParameter myParameteriKeyVersion = myCommand.Parameters.Add("@iKeyVersion", SqlDbType.Int);
				myParameteriKeyVersion.Direction = ParameterDirection.Input;
				if (this._iKeyVersionSet || !this.iKeyVersion.IsNull)
				{
					myParameteriKeyVersion.Value = this.iKeyVersion;
				}
				else
				{
					myParameteriKeyVersion.Value = 0;
				}

				// Writes a trace line only when the shared trace switch is at verbose level.
				System.Diagnostics.Trace.WriteLineIf((SyreTra.Internal.Database.Defaults.TraceSwitch  .TraceVerbose), "Executing _bspPostAPTrans");
				// Opened only if closed. A connection already open, possibly inside a transaction,
				// is reused as is.
				if (myConnection.State == ConnectionState .Closed)  myConnection.Open();
				if (DatabaseContext.DBTransaction != null) {myCommand.Transaction = DatabaseContext .DBTransaction;}
				// The hook receives the complete command, with its parameters built, the
				// connection open and any transaction attached, before it runs or is streamed.
				OnBeforeExecute(myCommand);
				// In stream mode the command is recorded, not executed. RecordsAffected then keeps
				// its previous value and the return parameter is never filled, so ReturnValue
				// stays 0.
				if (SyreTra.Internal.Database.Defaults.OutputSqlToStream)
					SyreTra.Internal.Database.Defaults.AddCommandToStream(myCommand);
				else
					this._recordsAffected = myCommand.ExecuteNonQuery();

				// A null or DBNull return leaves the 0 set at the start, so 0 cannot tell a real
				// zero from no value.
				if (!(myParameterRETURN_VALUE.Value == null || myParameterRETURN_VALUE.Value == DBNull.Value)) { this._returnValue = (int)myParameterRETURN_VALUE.Value; } 

				// Assigning through the AutoIdx setter raises its flag. A later Execute on this
				// instance therefore sends this number as InputOutput.
				if (!(myParameterAutoIdx == null || myParameterAutoIdx.Value == null)) {
					if (!(myParameterAutoIdx.Value == DBNull.Value) ) {
						this.AutoIdx = (SqlInt64)myParameterAutoIdx.SqlValue;
					}
					else
					{
						// When the procedure wrote DBNull, the property becomes SqlInt64.Null
						// rather than 0.
						this.AutoIdx = SqlInt64.Null;
					}
				}
				else {this.AutoIdx = SqlInt64.Null;} 

			}
			finally
			{
				// Runs even when execution throws. Only the command is released, and the shared
				// connection stays open.
				myCommand.Dispose();
			}
		}

		#endregion

		#region Public Class Methods

		/// <summary>
		/// One-call form that builds an instance, sets every input, runs it and returns the record
		/// number through autoIdx. The return code and the affected row count are not passed back
		/// to the caller.
		/// </summary>
		public static void Exec(
			SqlDateTime txDate,
			SqlString id,
			SqlInt32 accountLink,
			SqlInt32 trCodeID,
			SqlDouble debit,
			SqlDouble credit,
			SqlInt32 currencyID,
			SqlDouble exchangeRate,
			SqlDouble foreignDebit,
			SqlDouble foreignCredit,
			SqlString description,
			SqlInt32 taxTypeID,
			SqlString reference,
			SqlString order_No,
			SqlString extOrderNum,
			SqlString auditNumber,
			SqlDouble tax_Amount,
			SqlDouble foreignTaxAmount,
			SqlInt32 project,
			SqlDouble outstanding,
			SqlDouble foreignOutstanding,
			SqlInt64 invNumKey,
			SqlString userName,
			SqlString reference2,
			SqlInt32 settlementTermsID,
			SqlInt32 txBranchID,
			SqlInt32 gLTaxAccountID,
			SqlString cLineUserFields,
			SqlString sagePayExtra1,
			SqlString sagePayExtra2,
			SqlString sagePayExtra3,
			SqlString cHash,
			SqlInt32 iKeyVersion,
			ref SqlInt64 autoIdx )
		{
			PostAPTrans myPostAPTrans = new PostAPTrans();
			// Every property is assigned, so every flag is raised and none of Execute's defaults
			// apply on this path. Example: passing SqlString.Null for description sends a null,
			// not an empty string, and passing SqlDateTime.Null for txDate sends a null date, not
			// the current time.
			myPostAPTrans.AutoIdx = autoIdx;
			myPostAPTrans.TxDate = txDate;
			myPostAPTrans.Id = id;
			myPostAPTrans.AccountLink = accountLink;
			myPostAPTrans.TrCodeID = trCodeID;
			myPostAPTrans.Debit = debit;
			myPostAPTrans.Credit = credit;
			myPostAPTrans.CurrencyID = currencyID;
			myPostAPTrans.ExchangeRate = exchangeRate;
			myPostAPTrans.ForeignDebit = foreignDebit;
			myPostAPTrans.ForeignCredit = foreignCredit;
			myPostAPTrans.Description = description;
			myPostAPTrans.TaxTypeID = taxTypeID;
			myPostAPTrans.Reference = reference;
			myPostAPTrans.Order_No = order_No;
			myPostAPTrans.ExtOrderNum = extOrderNum;
			myPostAPTrans.AuditNumber = auditNumber;
			myPostAPTrans.Tax_Amount = tax_Amount;
			myPostAPTrans.ForeignTaxAmount = foreignTaxAmount;
			myPostAPTrans.Project = project;
			myPostAPTrans.Outstanding = outstanding;
			myPostAPTrans.ForeignOutstanding = foreignOutstanding;
			myPostAPTrans.InvNumKey = invNumKey;
			myPostAPTrans.UserName = userName;
			myPostAPTrans.Reference2 = reference2;
			myPostAPTrans.SettlementTermsID = settlementTermsID;
			myPostAPTrans.TxBranchID = txBranchID;
			myPostAPTrans.GLTaxAccountID = gLTaxAccountID;
			myPostAPTrans.cLineUserFields = cLineUserFields;
			myPostAPTrans.SagePayExtra1 = sagePayExtra1;
			myPostAPTrans.SagePayExtra2 = sagePayExtra2;
			myPostAPTrans.SagePayExtra3 = sagePayExtra3;
			myPostAPTrans.cHash = cHash;
			myPostAPTrans.iKeyVersion = iKeyVersion;
			// Runs on the shared connection and transaction from DatabaseContext. Any exception
			// from Execute propagates, and autoIdx is then left as passed in.
			myPostAPTrans.Execute();
			// Copies out the number Execute read back, or SqlInt64.Null when the procedure
			// returned none.
			autoIdx = myPostAPTrans.AutoIdx;
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies every field. All of them are value types, so the clone's inputs,
		/// set flags, return code and affected count are independent of this instance.
		/// </summary>
		public object Clone() 
		{
			return MemberwiseClone();
		}

		#endregion
	}
}
