#pragma warning disable 1591
#pragma warning disable 649

namespace SyreTra.Internal.Database {
	using System;
	using System.Xml;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Data.SqlClient;
	using System.Diagnostics;
	
	/// <summary>
	/// Wrapper for a single stored-procedure call; Execute calls the OnBeforeExecute hook inherited
	/// from SprocWrapperBase, and ICloneable lets a configured instance be copied through Clone.
	/// </summary>
	internal class PostStTrans : SprocWrapperBase, 
			System.ICloneable {
		
		/// <summary>
		/// Holds the procedure's RETURN value. Execute resets it to 0 at the start of every run and
		/// overwrites it only when the procedure actually returns a non-null value, so a run that
		/// returns nothing reads back as 0.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Starts at -1 and changes only when ExecuteNonQuery runs. In stream mode
		/// (Defaults.OutputSqlToStream) the command is never executed, so this keeps -1 or the
		/// count from an earlier run.
		/// </summary>
		protected int _recordsAffected = -1;
		
		/// <summary>
		/// Every parameter is stored as a value field plus a bool flag. The value starts as the Sql
		/// type's Null and the flag as false, and Execute uses both to tell "never set" apart from
		/// "explicitly set to Null".
		/// </summary>
		protected SqlInt64 _autoIdx = SqlInt64.Null;
		protected bool _autoIdxSet = false;
		
		/// <summary>
		/// If this stays unset and Null, Execute substitutes System.DateTime.Now at the moment of
		/// each call, not at construction.
		/// </summary>
		protected SqlDateTime _txDate = SqlDateTime.Null;
		protected bool _txDateSet = false;
		
		/// <summary>
		/// Bound as VarChar with Size 5, so at most five characters of the value are transmitted.
		/// </summary>
		protected SqlString _id = SqlString.Null;
		protected bool _idSet = false;
		
		protected SqlInt32 _accountLink = SqlInt32.Null;
		protected bool _accountLinkSet = false;
		
		protected SqlInt32 _trCodeID = SqlInt32.Null;
		protected bool _trCodeIDSet = false;
		
		/// <summary>
		/// The money and quantity doubles in this class are bound as SqlDbType.Float and default to
		/// 0.0 when left unset.
		/// </summary>
		protected SqlDouble _debit = SqlDouble.Null;
		protected bool _debitSet = false;
		
		protected SqlDouble _credit = SqlDouble.Null;
		protected bool _creditSet = false;
		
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
		
		protected SqlInt32 _project = SqlInt32.Null;
		protected bool _projectSet = false;
		
		protected SqlDouble _quantity = SqlDouble.Null;
		protected bool _quantitySet = false;
		
		protected SqlDouble _cost = SqlDouble.Null;
		protected bool _costSet = false;
		
		protected SqlInt32 _warehouseID = SqlInt32.Null;
		protected bool _warehouseIDSet = false;
		
		protected SqlInt64 _jobCodeLink = SqlInt64.Null;
		protected bool _jobCodeLinkSet = false;
		
		protected SqlInt32 _tillID = SqlInt32.Null;
		protected bool _tillIDSet = false;
		
		protected SqlInt32 _drCrAccount = SqlInt32.Null;
		protected bool _drCrAccountSet = false;
		
		protected SqlString _userName = SqlString.Null;
		protected bool _userNameSet = false;
		
		/// <summary>
		/// The SqlBoolean flags are bound as Bit and default to false when unset, so leaving one
		/// untouched sends an explicit false rather than a database null.
		/// </summary>
		protected SqlBoolean _updateStock = SqlBoolean.Null;
		protected bool _updateStockSet = false;
		
		protected SqlBoolean _updateStCost = SqlBoolean.Null;
		protected bool _updateStCostSet = false;
		
		protected SqlInt64 _invNumKey = SqlInt64.Null;
		protected bool _invNumKeySet = false;
		
		protected SqlString _reference2 = SqlString.Null;
		protected bool _reference2Set = false;
		
		protected SqlInt64 _mFPID = SqlInt64.Null;
		protected bool _mFPIDSet = false;
		
		protected SqlInt64 _lotID = SqlInt64.Null;
		protected bool _lotIDSet = false;
		
		protected SqlInt32 _currencyId = SqlInt32.Null;
		protected bool _currencyIdSet = false;
		
		protected SqlDouble _exchangeRate = SqlDouble.Null;
		protected bool _exchangeRateSet = false;
		
		protected SqlDouble _foreignDebit = SqlDouble.Null;
		protected bool _foreignDebitSet = false;
		
		protected SqlDouble _foreignCredit = SqlDouble.Null;
		protected bool _foreignCreditSet = false;
		
		protected SqlDouble _foreignTax = SqlDouble.Null;
		protected bool _foreignTaxSet = false;
		
		protected SqlInt64 _mFPLineID = SqlInt64.Null;
		protected bool _mFPLineIDSet = false;
		
		protected SqlInt32 _repID = SqlInt32.Null;
		protected bool _repIDSet = false;
		
		protected SqlBoolean _chargeComm = SqlBoolean.Null;
		protected bool _chargeCommSet = false;
		
		protected SqlBoolean _updateLatestCost = SqlBoolean.Null;
		protected bool _updateLatestCostSet = false;
		
		protected SqlDouble _additionalCost = SqlDouble.Null;
		protected bool _additionalCostSet = false;
		
		protected SqlInt32 _gLAccountID = SqlInt32.Null;
		protected bool _gLAccountIDSet = false;
		
		protected SqlBoolean _updateManualCost = SqlBoolean.Null;
		protected bool _updateManualCostSet = false;
		
		protected SqlString _lineNote = SqlString.Null;
		protected bool _lineNoteSet = false;
		
		protected SqlInt32 _txBranchID = SqlInt32.Null;
		protected bool _txBranchIDSet = false;
		
		protected SqlDouble _mFPWIPQuantity = SqlDouble.Null;
		protected bool _mFPWIPQuantitySet = false;
		
		protected SqlDouble _jCWIPQuantity = SqlDouble.Null;
		protected bool _jCWIPQuantitySet = false;
		
		protected SqlInt32 _postEUNoTCID = SqlInt32.Null;
		protected bool _postEUNoTCIDSet = false;
		
		/// <summary>
		/// Bound as VarChar with Size set to int.MaxValue, so the client imposes no practical
		/// length cap on this value, unlike the other strings.
		/// </summary>
		protected SqlString _cLineUserFields = SqlString.Null;
		protected bool _cLineUserFieldsSet = false;
		
		protected SqlInt64 _jobLineID = SqlInt64.Null;
		protected bool _jobLineIDSet = false;
		
		protected SqlDouble _quantityR = SqlDouble.Null;
		protected bool _quantityRSet = false;
		
		protected SqlDouble _quantityInvoiced = SqlDouble.Null;
		protected bool _quantityInvoicedSet = false;
		
		protected SqlInt32 _binLocationID = SqlInt32.Null;
		protected bool _binLocationIDSet = false;
		
		/// <summary>
		/// SqlXml is a reference type, unlike the other Sql* fields, so a Clone of this object
		/// shares the same SqlXml instance.
		/// </summary>
		protected SqlXml _xAttribute = SqlXml.Null;
		protected bool _xAttributeSet = false;
		
		protected SqlInt32 _majorIndustryCode = SqlInt32.Null;
		protected bool _majorIndustryCodeSet = false;


		/// <summary>
		/// Leaves every field at its initializer: all values Null, all flags false, ReturnValue 0
		/// and RecordsAffected -1.
		/// </summary>
		public PostStTrans() {
		}

        /// <summary>
        /// Reads the procedure's RETURN value after Execute. The internal setter lets code in the
        /// same assembly overwrite it, and the next Execute resets it to 0 anyway.
        /// </summary>
        public int ReturnValue {
            get { return _returnValue; }
            internal set { _returnValue = value; }
        }

        /// <summary>
        /// Read-only to callers; it reports what ExecuteNonQuery returned on the last executed run,
        /// or -1 if none ran.
        /// </summary>
        public int RecordsAffected {
            get { return _recordsAffected; }
        }

        public SqlInt64 AutoIdx {
			get { return _autoIdx; }
			// Assigning here, even assigning SqlInt64.Null, raises _autoIdxSet, which changes the
			// parameter direction on the next Execute.
			set {
				_autoIdx = value;
				_autoIdxSet = true;
			}
		}
		
		/// <summary>
		/// Unset and Null means Execute sends the client's current local time; assigning
		/// SqlDateTime.Null explicitly sends a database null instead.
		/// </summary>
		public SqlDateTime TxDate {
			get { return _txDate; }
			set {
				_txDate = value;
				_txDateSet = true;
			}
		}
		
		/// <summary>
		/// A value longer than five characters is cut to the parameter's Size when sent, so only
		/// the first five reach the procedure.
		/// </summary>
		public SqlString Id {
			get { return _id; }
			set {
				_id = value;
				_idSet = true;
			}
		}
		
		public SqlInt32 AccountLink {
			get { return _accountLink; }
			set {
				_accountLink = value;
				_accountLinkSet = true;
			}
		}
		
		public SqlInt32 TrCodeID {
			get { return _trCodeID; }
			set {
				_trCodeID = value;
				_trCodeIDSet = true;
			}
		}
		
		public SqlDouble Debit {
			get { return _debit; }
			set {
				_debit = value;
				_debitSet = true;
			}
		}
		
		public SqlDouble Credit {
			get { return _credit; }
			set {
				_credit = value;
				_creditSet = true;
			}
		}
		
		public SqlString Description {
			get { return _description; }
			set {
				_description = value;
				_descriptionSet = true;
			}
		}
		
		public SqlInt32 TaxTypeID {
			get { return _taxTypeID; }
			set {
				_taxTypeID = value;
				_taxTypeIDSet = true;
			}
		}
		
		public SqlString Reference {
			get { return _reference; }
			set {
				_reference = value;
				_referenceSet = true;
			}
		}
		
		public SqlString Order_No {
			get { return _order_No; }
			set {
				_order_No = value;
				_order_NoSet = true;
			}
		}
		
		public SqlString ExtOrderNum {
			get { return _extOrderNum; }
			set {
				_extOrderNum = value;
				_extOrderNumSet = true;
			}
		}
		
		public SqlString AuditNumber {
			get { return _auditNumber; }
			set {
				_auditNumber = value;
				_auditNumberSet = true;
			}
		}
		
		public SqlDouble Tax_Amount {
			get { return _tax_Amount; }
			set {
				_tax_Amount = value;
				_tax_AmountSet = true;
			}
		}
		
		public SqlInt32 Project {
			get { return _project; }
			set {
				_project = value;
				_projectSet = true;
			}
		}
		
		/// <summary>
		/// Unset and Null sends 0.0. Setting SqlDouble.Null explicitly raises the flag, so Execute
		/// passes the Null value through and the procedure receives a database null, not zero.
		/// </summary>
		public SqlDouble Quantity {
			get { return _quantity; }
			set {
				_quantity = value;
				_quantitySet = true;
			}
		}
		
		public SqlDouble Cost {
			get { return _cost; }
			set {
				_cost = value;
				_costSet = true;
			}
		}
		
		public SqlInt32 WarehouseID {
			get { return _warehouseID; }
			set {
				_warehouseID = value;
				_warehouseIDSet = true;
			}
		}
		
		public SqlInt64 JobCodeLink {
			get { return _jobCodeLink; }
			set {
				_jobCodeLink = value;
				_jobCodeLinkSet = true;
			}
		}
		
		public SqlInt32 TillID {
			get { return _tillID; }
			set {
				_tillID = value;
				_tillIDSet = true;
			}
		}
		
		public SqlInt32 DrCrAccount {
			get { return _drCrAccount; }
			set {
				_drCrAccount = value;
				_drCrAccountSet = true;
			}
		}
		
		public SqlString UserName {
			get { return _userName; }
			set {
				_userName = value;
				_userNameSet = true;
			}
		}
		
		/// <summary>
		/// Unset sends false, not a database null.
		/// </summary>
		public SqlBoolean UpdateStock {
			get { return _updateStock; }
			set {
				_updateStock = value;
				_updateStockSet = true;
			}
		}
		
		public SqlBoolean UpdateStCost {
			get { return _updateStCost; }
			set {
				_updateStCost = value;
				_updateStCostSet = true;
			}
		}
		
		public SqlInt64 InvNumKey {
			get { return _invNumKey; }
			set {
				_invNumKey = value;
				_invNumKeySet = true;
			}
		}
		
		public SqlString Reference2 {
			get { return _reference2; }
			set {
				_reference2 = value;
				_reference2Set = true;
			}
		}
		
		public SqlInt64 MFPID {
			get { return _mFPID; }
			set {
				_mFPID = value;
				_mFPIDSet = true;
			}
		}
		
		public SqlInt64 LotID {
			get { return _lotID; }
			set {
				_lotID = value;
				_lotIDSet = true;
			}
		}
		
		public SqlInt32 CurrencyId {
			get { return _currencyId; }
			set {
				_currencyId = value;
				_currencyIdSet = true;
			}
		}
		
		public SqlDouble ExchangeRate {
			get { return _exchangeRate; }
			set {
				_exchangeRate = value;
				_exchangeRateSet = true;
			}
		}
		
		public SqlDouble ForeignDebit {
			get { return _foreignDebit; }
			set {
				_foreignDebit = value;
				_foreignDebitSet = true;
			}
		}
		
		public SqlDouble ForeignCredit {
			get { return _foreignCredit; }
			set {
				_foreignCredit = value;
				_foreignCreditSet = true;
			}
		}
		
		public SqlDouble ForeignTax {
			get { return _foreignTax; }
			set {
				_foreignTax = value;
				_foreignTaxSet = true;
			}
		}
		
		public SqlInt64 MFPLineID {
			get { return _mFPLineID; }
			set {
				_mFPLineID = value;
				_mFPLineIDSet = true;
			}
		}
		
		public SqlInt32 RepID {
			get { return _repID; }
			set {
				_repID = value;
				_repIDSet = true;
			}
		}
		
		public SqlBoolean ChargeComm {
			get { return _chargeComm; }
			set {
				_chargeComm = value;
				_chargeCommSet = true;
			}
		}
		
		public SqlBoolean UpdateLatestCost {
			get { return _updateLatestCost; }
			set {
				_updateLatestCost = value;
				_updateLatestCostSet = true;
			}
		}
		
		public SqlDouble AdditionalCost {
			get { return _additionalCost; }
			set {
				_additionalCost = value;
				_additionalCostSet = true;
			}
		}
		
		public SqlInt32 GLAccountID {
			get { return _gLAccountID; }
			set {
				_gLAccountID = value;
				_gLAccountIDSet = true;
			}
		}
		
		public SqlBoolean UpdateManualCost {
			get { return _updateManualCost; }
			set {
				_updateManualCost = value;
				_updateManualCostSet = true;
			}
		}
		
		public SqlString LineNote {
			get { return _lineNote; }
			set {
				_lineNote = value;
				_lineNoteSet = true;
			}
		}
		
		public SqlInt32 TxBranchID {
			get { return _txBranchID; }
			set {
				_txBranchID = value;
				_txBranchIDSet = true;
			}
		}
		
		public SqlDouble MFPWIPQuantity {
			get { return _mFPWIPQuantity; }
			set {
				_mFPWIPQuantity = value;
				_mFPWIPQuantitySet = true;
			}
		}
		
		public SqlDouble JCWIPQuantity {
			get { return _jCWIPQuantity; }
			set {
				_jCWIPQuantity = value;
				_jCWIPQuantitySet = true;
			}
		}
		
		public SqlInt32 PostEUNoTCID {
			get { return _postEUNoTCID; }
			set {
				_postEUNoTCID = value;
				_postEUNoTCIDSet = true;
			}
		}
		
		public SqlString cLineUserFields {
			get { return _cLineUserFields; }
			set {
				_cLineUserFields = value;
				_cLineUserFieldsSet = true;
			}
		}
		
		public SqlInt64 JobLineID {
			get { return _jobLineID; }
			set {
				_jobLineID = value;
				_jobLineIDSet = true;
			}
		}
		
		public SqlDouble QuantityR {
			get { return _quantityR; }
			set {
				_quantityR = value;
				_quantityRSet = true;
			}
		}
		
		public SqlDouble QuantityInvoiced {
			get { return _quantityInvoiced; }
			set {
				_quantityInvoiced = value;
				_quantityInvoicedSet = true;
			}
		}
		
		public SqlInt32 BinLocationID {
			get { return _binLocationID; }
			set {
				_binLocationID = value;
				_binLocationIDSet = true;
			}
		}
		
		/// <summary>
		/// Unlike every other property, leaving this unset does not send a typed default. Execute
		/// assigns a plain null to the parameter value.
		/// </summary>
		public SqlXml xAttribute {
			get { return _xAttribute; }
			set {
				_xAttribute = value;
				_xAttributeSet = true;
			}
		}
		
		public SqlInt32 MajorIndustryCode {
			get { return _majorIndustryCode; }
			set {
				_majorIndustryCode = value;
				_majorIndustryCodeSet = true;
			}
		}
		
		public virtual void Execute() { 
			using (SqlCommand cmd = new SqlCommand()) {
				// Cleared first so a ReturnValue from a previous run cannot leak into this one if
				// the procedure returns nothing.
				this._returnValue = ((int)(0));
				// Attaches the context's current transaction, if any, so the call joins work
				// already in progress on the same connection.
				if ((DatabaseContext.DBTransaction != null)) {
					cmd.Transaction = DatabaseContext.DBTransaction;
				}
				// The connection is shared through DatabaseContext rather than created here, so
				// this method must not dispose it.
				SqlConnection conn = DatabaseContext.DBConnection;
				
				try {
					cmd.Connection = conn;
					// CommandType.StoredProcedure makes CommandText a procedure name, and
					// parameters are matched by their @ names.
					cmd.CommandText = "[dbo].[_bspPostStTrans]";
					cmd.CommandType = CommandType.StoredProcedure;
					// The timeout comes from DatabaseContext, so one setting governs every call
					// that goes through it.
					cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
					
					// The RETURN value is collected through a parameter with Direction
					// ReturnValue; its Value is only filled after execution.
					SqlParameter paramreturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					paramreturnValue.Direction = ParameterDirection.ReturnValue;
					
					SqlParameter paramautoIdx = cmd.Parameters.Add("@AutoIdx", SqlDbType.BigInt);
					// Direction depends on the set flag. For example, a fresh object sends Output
					// with value 0, and once AutoIdx has been set, including by the read-back of
					// an earlier run, it sends InputOutput with that value.
					if (_autoIdxSet) {
						paramautoIdx.Direction = ParameterDirection.InputOutput;
					} else {
						paramautoIdx.Direction = ParameterDirection.Output;
					}
					// The default is used only when both conditions hold: the flag is false and
					// the value is Null. A value that was set, even to Null, always goes through
					// as given.
					if ((!_autoIdxSet 
								&& AutoIdx.IsNull)) {
						paramautoIdx.Value = ((int)(0));
					} else {
						paramautoIdx.Value = AutoIdx;
					}
					
					SqlParameter paramtxDate = cmd.Parameters.Add("@TxDate", SqlDbType.DateTime);
					paramtxDate.Direction = ParameterDirection.Input;
					// DateTime.Now is read at this point in each Execute, so two calls on the same
					// unset object send two different times.
					if ((!_txDateSet 
								&& TxDate.IsNull)) {
						paramtxDate.Value = System.DateTime.Now;
					} else {
						paramtxDate.Value = TxDate;
					}
					
					SqlParameter paramid = cmd.Parameters.Add("@Id", SqlDbType.VarChar);
					paramid.Direction = ParameterDirection.Input;
					paramid.Size = 5;
					// Example: a new object sends @Id as ''. After Id = SqlString.Null it sends a
					// database null, and after Id = "ABCDEFG" it sends "ABCDE" because of Size 5.
					if ((!_idSet 
								&& Id.IsNull)) {
						paramid.Value = string.Empty;
					} else {
						paramid.Value = Id;
					}
					
					SqlParameter paramaccountLink = cmd.Parameters.Add("@AccountLink", SqlDbType.Int);
					paramaccountLink.Direction = ParameterDirection.Input;
					if ((!_accountLinkSet 
								&& AccountLink.IsNull)) {
						paramaccountLink.Value = ((int)(0));
					} else {
						paramaccountLink.Value = AccountLink;
					}
					
					SqlParameter paramtrCodeID = cmd.Parameters.Add("@TrCodeID", SqlDbType.Int);
					paramtrCodeID.Direction = ParameterDirection.Input;
					if ((!_trCodeIDSet 
								&& TrCodeID.IsNull)) {
						paramtrCodeID.Value = ((int)(0));
					} else {
						paramtrCodeID.Value = TrCodeID;
					}
					
					SqlParameter paramdebit = cmd.Parameters.Add("@Debit", SqlDbType.Float);
					paramdebit.Direction = ParameterDirection.Input;
					paramdebit.Precision = 15;
					paramdebit.Scale = 0;
					if ((!_debitSet 
								&& Debit.IsNull)) {
						paramdebit.Value = ((double)(0));
					} else {
						paramdebit.Value = Debit;
					}
					
					SqlParameter paramcredit = cmd.Parameters.Add("@Credit", SqlDbType.Float);
					paramcredit.Direction = ParameterDirection.Input;
					paramcredit.Precision = 15;
					paramcredit.Scale = 0;
					if ((!_creditSet 
								&& Credit.IsNull)) {
						paramcredit.Value = ((double)(0));
					} else {
						paramcredit.Value = Credit;
					}
					
					SqlParameter paramdescription = cmd.Parameters.Add("@Description", SqlDbType.VarChar);
					paramdescription.Direction = ParameterDirection.Input;
					// Description is capped at 100 characters, Reference, Order_No, ExtOrderNum,
					// AuditNumber and Reference2 at 50, UserName at 20 and LineNote at 1024.
					paramdescription.Size = 100;
					if ((!_descriptionSet 
								&& Description.IsNull)) {
						paramdescription.Value = string.Empty;
					} else {
						paramdescription.Value = Description;
					}
					
					SqlParameter paramtaxTypeID = cmd.Parameters.Add("@TaxTypeID", SqlDbType.Int);
					paramtaxTypeID.Direction = ParameterDirection.Input;
					if ((!_taxTypeIDSet 
								&& TaxTypeID.IsNull)) {
						paramtaxTypeID.Value = ((int)(0));
					} else {
						paramtaxTypeID.Value = TaxTypeID;
					}
					
					SqlParameter paramreference = cmd.Parameters.Add("@Reference", SqlDbType.VarChar);
					paramreference.Direction = ParameterDirection.Input;
					paramreference.Size = 50;
					if ((!_referenceSet 
								&& Reference.IsNull)) {
						paramreference.Value = string.Empty;
					} else {
						paramreference.Value = Reference;
					}
					
					SqlParameter paramorder_No = cmd.Parameters.Add("@Order_No", SqlDbType.VarChar);
					paramorder_No.Direction = ParameterDirection.Input;
					paramorder_No.Size = 50;
					if ((!_order_NoSet 
								&& Order_No.IsNull)) {
						paramorder_No.Value = string.Empty;
					} else {
						paramorder_No.Value = Order_No;
					}
					
					SqlParameter paramextOrderNum = cmd.Parameters.Add("@ExtOrderNum", SqlDbType.VarChar);
					paramextOrderNum.Direction = ParameterDirection.Input;
					paramextOrderNum.Size = 50;
					if ((!_extOrderNumSet 
								&& ExtOrderNum.IsNull)) {
						paramextOrderNum.Value = string.Empty;
					} else {
						paramextOrderNum.Value = ExtOrderNum;
					}
					
					SqlParameter paramauditNumber = cmd.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
					paramauditNumber.Direction = ParameterDirection.Input;
					paramauditNumber.Size = 50;
					if ((!_auditNumberSet 
								&& AuditNumber.IsNull)) {
						paramauditNumber.Value = string.Empty;
					} else {
						paramauditNumber.Value = AuditNumber;
					}
					
					SqlParameter paramtax_Amount = cmd.Parameters.Add("@Tax_Amount", SqlDbType.Float);
					paramtax_Amount.Direction = ParameterDirection.Input;
					paramtax_Amount.Precision = 15;
					paramtax_Amount.Scale = 0;
					if ((!_tax_AmountSet 
								&& Tax_Amount.IsNull)) {
						paramtax_Amount.Value = ((double)(0));
					} else {
						paramtax_Amount.Value = Tax_Amount;
					}
					
					SqlParameter paramproject = cmd.Parameters.Add("@Project", SqlDbType.Int);
					paramproject.Direction = ParameterDirection.Input;
					if ((!_projectSet 
								&& Project.IsNull)) {
						paramproject.Value = ((int)(0));
					} else {
						paramproject.Value = Project;
					}
					
					SqlParameter paramquantity = cmd.Parameters.Add("@Quantity", SqlDbType.Float);
					paramquantity.Direction = ParameterDirection.Input;
					paramquantity.Precision = 15;
					paramquantity.Scale = 0;
					if ((!_quantitySet 
								&& Quantity.IsNull)) {
						paramquantity.Value = ((double)(0));
					} else {
						paramquantity.Value = Quantity;
					}
					
					SqlParameter paramcost = cmd.Parameters.Add("@Cost", SqlDbType.Float);
					paramcost.Direction = ParameterDirection.Input;
					paramcost.Precision = 15;
					paramcost.Scale = 0;
					if ((!_costSet 
								&& Cost.IsNull)) {
						paramcost.Value = ((double)(0));
					} else {
						paramcost.Value = Cost;
					}
					
					SqlParameter paramwarehouseID = cmd.Parameters.Add("@WarehouseID", SqlDbType.Int);
					paramwarehouseID.Direction = ParameterDirection.Input;
					if ((!_warehouseIDSet 
								&& WarehouseID.IsNull)) {
						paramwarehouseID.Value = ((int)(0));
					} else {
						paramwarehouseID.Value = WarehouseID;
					}
					
					SqlParameter paramjobCodeLink = cmd.Parameters.Add("@JobCodeLink", SqlDbType.BigInt);
					paramjobCodeLink.Direction = ParameterDirection.Input;
					if ((!_jobCodeLinkSet 
								&& JobCodeLink.IsNull)) {
						// BigInt parameters also default to the integer zero when unset.
						paramjobCodeLink.Value = ((int)(0));
					} else {
						paramjobCodeLink.Value = JobCodeLink;
					}
					
					SqlParameter paramtillID = cmd.Parameters.Add("@TillID", SqlDbType.Int);
					paramtillID.Direction = ParameterDirection.Input;
					if ((!_tillIDSet 
								&& TillID.IsNull)) {
						paramtillID.Value = ((int)(0));
					} else {
						paramtillID.Value = TillID;
					}
					
					SqlParameter paramdrCrAccount = cmd.Parameters.Add("@DrCrAccount", SqlDbType.Int);
					paramdrCrAccount.Direction = ParameterDirection.Input;
					if ((!_drCrAccountSet 
								&& DrCrAccount.IsNull)) {
						paramdrCrAccount.Value = ((int)(0));
					} else {
						paramdrCrAccount.Value = DrCrAccount;
					}
					
					SqlParameter paramuserName = cmd.Parameters.Add("@UserName", SqlDbType.VarChar);
					paramuserName.Direction = ParameterDirection.Input;
					paramuserName.Size = 20;
					if ((!_userNameSet 
								&& UserName.IsNull)) {
						paramuserName.Value = string.Empty;
					} else {
						paramuserName.Value = UserName;
					}
					
					SqlParameter paramupdateStock = cmd.Parameters.Add("@UpdateStock", SqlDbType.Bit);
					paramupdateStock.Direction = ParameterDirection.Input;
					if ((!_updateStockSet 
								&& UpdateStock.IsNull)) {
						paramupdateStock.Value = false;
					} else {
						paramupdateStock.Value = UpdateStock;
					}
					
					SqlParameter paramupdateStCost = cmd.Parameters.Add("@UpdateStCost", SqlDbType.Bit);
					paramupdateStCost.Direction = ParameterDirection.Input;
					if ((!_updateStCostSet 
								&& UpdateStCost.IsNull)) {
						paramupdateStCost.Value = false;
					} else {
						paramupdateStCost.Value = UpdateStCost;
					}
					
					SqlParameter paraminvNumKey = cmd.Parameters.Add("@InvNumKey", SqlDbType.BigInt);
					paraminvNumKey.Direction = ParameterDirection.Input;
					if ((!_invNumKeySet 
								&& InvNumKey.IsNull)) {
						paraminvNumKey.Value = ((int)(0));
					} else {
						paraminvNumKey.Value = InvNumKey;
					}
					
					SqlParameter paramreference2 = cmd.Parameters.Add("@Reference2", SqlDbType.VarChar);
					paramreference2.Direction = ParameterDirection.Input;
					paramreference2.Size = 50;
					if ((!_reference2Set 
								&& Reference2.IsNull)) {
						paramreference2.Value = string.Empty;
					} else {
						paramreference2.Value = Reference2;
					}
					
					SqlParameter parammFPID = cmd.Parameters.Add("@MFPID", SqlDbType.BigInt);
					parammFPID.Direction = ParameterDirection.Input;
					if ((!_mFPIDSet 
								&& MFPID.IsNull)) {
						parammFPID.Value = ((int)(0));
					} else {
						parammFPID.Value = MFPID;
					}
					
					SqlParameter paramlotID = cmd.Parameters.Add("@LotID", SqlDbType.BigInt);
					paramlotID.Direction = ParameterDirection.Input;
					if ((!_lotIDSet 
								&& LotID.IsNull)) {
						paramlotID.Value = ((int)(0));
					} else {
						paramlotID.Value = LotID;
					}
					
					SqlParameter paramcurrencyId = cmd.Parameters.Add("@CurrencyId", SqlDbType.Int);
					paramcurrencyId.Direction = ParameterDirection.Input;
					if ((!_currencyIdSet 
								&& CurrencyId.IsNull)) {
						paramcurrencyId.Value = ((int)(0));
					} else {
						paramcurrencyId.Value = CurrencyId;
					}
					
					SqlParameter paramexchangeRate = cmd.Parameters.Add("@ExchangeRate", SqlDbType.Float);
					paramexchangeRate.Direction = ParameterDirection.Input;
					paramexchangeRate.Precision = 15;
					paramexchangeRate.Scale = 0;
					if ((!_exchangeRateSet 
								&& ExchangeRate.IsNull)) {
						paramexchangeRate.Value = ((double)(0));
					} else {
						paramexchangeRate.Value = ExchangeRate;
					}
					
					SqlParameter paramforeignDebit = cmd.Parameters.Add("@ForeignDebit", SqlDbType.Float);
					paramforeignDebit.Direction = ParameterDirection.Input;
					paramforeignDebit.Precision = 15;
					paramforeignDebit.Scale = 0;
					if ((!_foreignDebitSet 
								&& ForeignDebit.IsNull)) {
						paramforeignDebit.Value = ((double)(0));
					} else {
						paramforeignDebit.Value = ForeignDebit;
					}
					
					SqlParameter paramforeignCredit = cmd.Parameters.Add("@ForeignCredit", SqlDbType.Float);
					paramforeignCredit.Direction = ParameterDirection.Input;
					paramforeignCredit.Precision = 15;
					paramforeignCredit.Scale = 0;
					if ((!_foreignCreditSet 
								&& ForeignCredit.IsNull)) {
						paramforeignCredit.Value = ((double)(0));
					} else {
						paramforeignCredit.Value = ForeignCredit;
					}
					
					SqlParameter paramforeignTax = cmd.Parameters.Add("@ForeignTax", SqlDbType.Float);
					paramforeignTax.Direction = ParameterDirection.Input;
					paramforeignTax.Precision = 15;
					paramforeignTax.Scale = 0;
					if ((!_foreignTaxSet 
								&& ForeignTax.IsNull)) {
						paramforeignTax.Value = ((double)(0));
					} else {
						paramforeignTax.Value = ForeignTax;
					}
					
					SqlParameter parammFPLineID = cmd.Parameters.Add("@MFPLineID", SqlDbType.BigInt);
					parammFPLineID.Direction = ParameterDirection.Input;
					if ((!_mFPLineIDSet 
								&& MFPLineID.IsNull)) {
						parammFPLineID.Value = ((int)(0));
					} else {
						parammFPLineID.Value = MFPLineID;
					}
					
					SqlParameter paramrepID = cmd.Parameters.Add("@RepID", SqlDbType.Int);
					paramrepID.Direction = ParameterDirection.Input;
					if ((!_repIDSet 
								&& RepID.IsNull)) {
						paramrepID.Value = ((int)(0));
					} else {
						paramrepID.Value = RepID;
					}
					
					SqlParameter paramchargeComm = cmd.Parameters.Add("@ChargeComm", SqlDbType.Bit);
					paramchargeComm.Direction = ParameterDirection.Input;
					if ((!_chargeCommSet 
								&& ChargeComm.IsNull)) {
						paramchargeComm.Value = false;
					} else {
						paramchargeComm.Value = ChargeComm;
					}
					
					SqlParameter paramupdateLatestCost = cmd.Parameters.Add("@UpdateLatestCost", SqlDbType.Bit);
					paramupdateLatestCost.Direction = ParameterDirection.Input;
					if ((!_updateLatestCostSet 
								&& UpdateLatestCost.IsNull)) {
						paramupdateLatestCost.Value = false;
					} else {
						paramupdateLatestCost.Value = UpdateLatestCost;
					}
					
					SqlParameter paramadditionalCost = cmd.Parameters.Add("@AdditionalCost", SqlDbType.Float);
					paramadditionalCost.Direction = ParameterDirection.Input;
					paramadditionalCost.Precision = 15;
					paramadditionalCost.Scale = 0;
					if ((!_additionalCostSet 
								&& AdditionalCost.IsNull)) {
						paramadditionalCost.Value = ((double)(0));
					} else {
						paramadditionalCost.Value = AdditionalCost;
					}
					
					SqlParameter paramgLAccountID = cmd.Parameters.Add("@GLAccountID", SqlDbType.Int);
					paramgLAccountID.Direction = ParameterDirection.Input;
					if ((!_gLAccountIDSet 
								&& GLAccountID.IsNull)) {
						paramgLAccountID.Value = ((int)(0));
					} else {
						paramgLAccountID.Value = GLAccountID;
					}
					
					SqlParameter paramupdateManualCost = cmd.Parameters.Add("@UpdateManualCost", SqlDbType.Bit);
					paramupdateManualCost.Direction = ParameterDirection.Input;
					if ((!_updateManualCostSet 
								&& UpdateManualCost.IsNull)) {
						paramupdateManualCost.Value = false;
					} else {
						paramupdateManualCost.Value = UpdateManualCost;
					}
					
					SqlParameter paramlineNote = cmd.Parameters.Add("@LineNote", SqlDbType.VarChar);
					paramlineNote.Direction = ParameterDirection.Input;
					paramlineNote.Size = 1024;
					if ((!_lineNoteSet 
								&& LineNote.IsNull)) {
						paramlineNote.Value = string.Empty;
					} else {
						paramlineNote.Value = LineNote;
					}
					
					SqlParameter paramtxBranchID = cmd.Parameters.Add("@TxBranchID", SqlDbType.Int);
					paramtxBranchID.Direction = ParameterDirection.Input;
					if ((!_txBranchIDSet 
								&& TxBranchID.IsNull)) {
						paramtxBranchID.Value = ((int)(0));
					} else {
						paramtxBranchID.Value = TxBranchID;
					}
					
					SqlParameter parammFPWIPQuantity = cmd.Parameters.Add("@MFPWIPQuantity", SqlDbType.Float);
					parammFPWIPQuantity.Direction = ParameterDirection.Input;
					parammFPWIPQuantity.Precision = 15;
					parammFPWIPQuantity.Scale = 0;
					if ((!_mFPWIPQuantitySet 
								&& MFPWIPQuantity.IsNull)) {
						parammFPWIPQuantity.Value = ((double)(0));
					} else {
						parammFPWIPQuantity.Value = MFPWIPQuantity;
					}
					
					SqlParameter paramjCWIPQuantity = cmd.Parameters.Add("@JCWIPQuantity", SqlDbType.Float);
					paramjCWIPQuantity.Direction = ParameterDirection.Input;
					paramjCWIPQuantity.Precision = 15;
					paramjCWIPQuantity.Scale = 0;
					if ((!_jCWIPQuantitySet 
								&& JCWIPQuantity.IsNull)) {
						paramjCWIPQuantity.Value = ((double)(0));
					} else {
						paramjCWIPQuantity.Value = JCWIPQuantity;
					}
					
					SqlParameter parampostEUNoTCID = cmd.Parameters.Add("@PostEUNoTCID", SqlDbType.Int);
					parampostEUNoTCID.Direction = ParameterDirection.Input;
					if ((!_postEUNoTCIDSet 
								&& PostEUNoTCID.IsNull)) {
						parampostEUNoTCID.Value = ((int)(0));
					} else {
						parampostEUNoTCID.Value = PostEUNoTCID;
					}
					
					SqlParameter paramcLineUserFields = cmd.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
					paramcLineUserFields.Direction = ParameterDirection.Input;
					paramcLineUserFields.Size = 2147483647;
					if ((!_cLineUserFieldsSet 
								&& cLineUserFields.IsNull)) {
						paramcLineUserFields.Value = string.Empty;
					} else {
						paramcLineUserFields.Value = cLineUserFields;
					}
					
					SqlParameter paramjobLineID = cmd.Parameters.Add("@JobLineID", SqlDbType.BigInt);
					paramjobLineID.Direction = ParameterDirection.Input;
					if ((!_jobLineIDSet 
								&& JobLineID.IsNull)) {
						paramjobLineID.Value = ((int)(0));
					} else {
						paramjobLineID.Value = JobLineID;
					}
					
					SqlParameter paramquantityR = cmd.Parameters.Add("@QuantityR", SqlDbType.Float);
					paramquantityR.Direction = ParameterDirection.Input;
					paramquantityR.Precision = 15;
					paramquantityR.Scale = 0;
					if ((!_quantityRSet 
								&& QuantityR.IsNull)) {
						paramquantityR.Value = ((double)(0));
					} else {
						paramquantityR.Value = QuantityR;
					}
					
					SqlParameter paramquantityInvoiced = cmd.Parameters.Add("@QuantityInvoiced", SqlDbType.Float);
					paramquantityInvoiced.Direction = ParameterDirection.Input;
					paramquantityInvoiced.Precision = 15;
					paramquantityInvoiced.Scale = 0;
					if ((!_quantityInvoicedSet 
								&& QuantityInvoiced.IsNull)) {
						paramquantityInvoiced.Value = ((double)(0));
					} else {
						paramquantityInvoiced.Value = QuantityInvoiced;
					}
					
					SqlParameter parambinLocationID = cmd.Parameters.Add("@BinLocationID", SqlDbType.Int);
					parambinLocationID.Direction = ParameterDirection.Input;
					if ((!_binLocationIDSet 
								&& BinLocationID.IsNull)) {
						parambinLocationID.Value = ((int)(0));
					} else {
						parambinLocationID.Value = BinLocationID;
					}
					
					SqlParameter paramxAttribute = cmd.Parameters.Add("@xAttribute", SqlDbType.Xml);
					paramxAttribute.Direction = ParameterDirection.Input;
					if ((!_xAttributeSet 
								&& xAttribute.IsNull)) {
						// A plain null here is different from DBNull.Value. ADO.NET then does not
						// send a value for @xAttribute, so the procedure's own declared default
						// applies.
						paramxAttribute.Value = null;
					} else {
						paramxAttribute.Value = xAttribute;
					}
					
					SqlParameter parammajorIndustryCode = cmd.Parameters.Add("@MajorIndustryCode", SqlDbType.Int);
					parammajorIndustryCode.Direction = ParameterDirection.Input;
					if ((!_majorIndustryCodeSet 
								&& MajorIndustryCode.IsNull)) {
						parammajorIndustryCode.Value = ((int)(0));
					} else {
						parammajorIndustryCode.Value = MajorIndustryCode;
					}
                    
					// Logged only when the shared trace switch is at Verbose level.
					Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspPostStTrans");
					
					// The connection is opened only if it is fully Closed; an already open
					// connection is reused as is, and nothing here closes it again.
					if ((conn.State == ConnectionState.Closed)) {
						conn.Open();
					}
					// The transaction is read from DatabaseContext again just before execution, so
					// a transaction available at this point is attached even if there was none
					// when the command was created.
					if ((DatabaseContext.DBTransaction != null)) {
						cmd.Transaction = DatabaseContext.DBTransaction;
					}

					// The hook receives the fully built command, with connection, transaction and
					// all parameters in place, before it is executed or written out.
					this.OnBeforeExecute(cmd);

					// In stream mode the command is handed to Defaults.AddCommandToStream instead
					// of running, so no rows are affected and RecordsAffected is not updated.
					if (Defaults.OutputSqlToStream) {
						Defaults.AddCommandToStream(cmd);
					} else {
						this._recordsAffected = cmd.ExecuteNonQuery();
					}
					
					// Copied only when the procedure returned something; otherwise ReturnValue
					// keeps the 0 assigned at the start.
					if (((paramreturnValue.Value != null) 
								&& (paramreturnValue.Value != DBNull.Value))) {
						_returnValue = ((int)(paramreturnValue.Value));
					}
					
					// Reads @AutoIdx back into the AutoIdx property. A DBNull or missing value
					// becomes SqlInt64.Null, and because the property setter is used, either
					// outcome raises _autoIdxSet for the next call.
					if (((paramautoIdx != null) 
								&& (paramautoIdx.Value != null))) {
						if ((paramautoIdx.Value != DBNull.Value)) {
							// SqlValue gives the Sql-typed form of the output, which is cast to
							// SqlInt64 to match the property.
							AutoIdx = ((SqlInt64)(paramautoIdx.SqlValue));
						} else {
							AutoIdx = SqlInt64.Null;
						}
					} else {
						AutoIdx = SqlInt64.Null;
					}
				} finally {
					cmd.Dispose();
				}
			}
		}
		
		/// <summary>
		/// MemberwiseClone copies every field, set flags included, so a clone will send exactly
		/// what the original would. The Sql* structs are copied by value, but the SqlXml instance
		/// is shared.
		/// </summary>
		public object Clone() {
			return MemberwiseClone();
		}
	}
}
#pragma warning restore 1591
#pragma warning restore 649
