/*
 * Posts one stock lot movement by running the _espLTPostLots stored procedure on the shared
 * database connection. Callers either set the typed properties on an instance and call Execute, or
 * pass every value to the static Exec, which does both steps. Each property setter records that
 * its value was supplied. Execute turns every property into an input parameter, and sends zero, an
 * empty string or the current time for any value that was never set and is still null. After the
 * call, the procedure's return value and the affected row count are kept on the instance.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{

	/// <summary>
	/// An instance holds one set of parameter values and may be executed more than once, because
	/// each run builds the command again from the current property values.
	/// </summary>
	internal class LTPostLots : SprocWrapperBase, ICloneable
	{
		#region Variables

		#region Instance

		/// <summary>
		/// Starts at -1 and changes only when ExecuteNonQuery runs. Execute never resets it, so
		/// after a streamed or failed run it still holds the previous count.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Reset to 0 at the start of each Execute and overwritten only when the procedure reports
		/// a non-null return value.
		/// </summary>
		protected int _returnValue = 0;
		/// <summary>
		/// Each value field is paired with a Set flag that only the property setter turns on.
		/// Execute uses the pair to tell a value left untouched from one supplied on purpose, even
		/// a null one.
		/// </summary>
		protected SqlInt32 _iWhseID = SqlInt32.Null;
		protected bool _iWhseIDSet = false;
		protected SqlString _cLotNumber = SqlString.Null;
		protected bool _cLotNumberSet = false;
		protected SqlInt32 _iStockID = SqlInt32.Null;
		protected bool _iStockIDSet = false;
		protected SqlDateTime _dExpiryDate = SqlDateTime.Null;
		protected bool _dExpiryDateSet = false;
		protected SqlDouble _fTransQty = SqlDouble.Null;
		protected bool _fTransQtySet = false;
		protected SqlInt32 _iTransAction = SqlInt32.Null;
		protected bool _iTransActionSet = false;
		protected SqlDateTime _dTxDate = SqlDateTime.Null;
		protected bool _dTxDateSet = false;
		protected SqlInt32 _iTxAccountID = SqlInt32.Null;
		protected bool _iTxAccountIDSet = false;
		protected SqlString _cReference = SqlString.Null;
		protected bool _cReferenceSet = false;
		protected SqlString _cReference2 = SqlString.Null;
		protected bool _cReference2Set = false;
		protected SqlInt32 _iTrCodeID = SqlInt32.Null;
		protected bool _iTrCodeIDSet = false;
		protected SqlString _cAuditNumber = SqlString.Null;
		protected bool _cAuditNumberSet = false;
		protected SqlInt32 _iStatusID = SqlInt32.Null;
		protected bool _iStatusIDSet = false;
		protected SqlInt32 _iLotID = SqlInt32.Null;
		protected bool _iLotIDSet = false;
		protected SqlDouble _fReservedQty = SqlDouble.Null;
		protected bool _fReservedQtySet = false;
		protected SqlInt32 _iTxBranchID = SqlInt32.Null;
		protected bool _iTxBranchIDSet = false;
		protected SqlInt32 _iBinLocationID = SqlInt32.Null;
		protected bool _iBinLocationIDSet = false;

		#endregion

		#region Static

		#endregion

		#endregion

		#region Construction

		public LTPostLots() {}

		#endregion

		#region Properties

		/// <summary>
		/// The internal setter lets code in this assembly overwrite the result that Execute read
		/// back from the procedure.
		/// </summary>
		public int ReturnValue
		{
			get{return this._returnValue;}
			internal set{this._returnValue = value;}
		}
		public int RecordsAffected {get {return this._recordsAffected;}}

		/// <summary>
		/// Assigning any value, including SqlInt32.Null, marks the parameter as supplied, and
		/// nothing in this class clears the flag again.
		/// </summary>
		public SqlInt32 iWhseID
		{
			get{return this._iWhseID;}
			set { this._iWhseID = value; this._iWhseIDSet = true;}
		}

		public SqlString cLotNumber
		{
			get{return this._cLotNumber;}
			set { this._cLotNumber = value; this._cLotNumberSet = true;}
		}

		public SqlInt32 iStockID
		{
			get{return this._iStockID;}
			set { this._iStockID = value; this._iStockIDSet = true;}
		}

		public SqlDateTime dExpiryDate
		{
			get{return this._dExpiryDate;}
			set { this._dExpiryDate = value; this._dExpiryDateSet = true;}
		}

		public SqlDouble fTransQty
		{
			get{return this._fTransQty;}
			set { this._fTransQty = value; this._fTransQtySet = true;}
		}

		public SqlInt32 iTransAction
		{
			get{return this._iTransAction;}
			set { this._iTransAction = value; this._iTransActionSet = true;}
		}

		public SqlDateTime dTxDate
		{
			get{return this._dTxDate;}
			set { this._dTxDate = value; this._dTxDateSet = true;}
		}

		public SqlInt32 iTxAccountID
		{
			get{return this._iTxAccountID;}
			set { this._iTxAccountID = value; this._iTxAccountIDSet = true;}
		}

		public SqlString cReference
		{
			get{return this._cReference;}
			set { this._cReference = value; this._cReferenceSet = true;}
		}

		public SqlString cReference2
		{
			get{return this._cReference2;}
			set { this._cReference2 = value; this._cReference2Set = true;}
		}

		public SqlInt32 iTrCodeID
		{
			get{return this._iTrCodeID;}
			set { this._iTrCodeID = value; this._iTrCodeIDSet = true;}
		}

		public SqlString cAuditNumber
		{
			get{return this._cAuditNumber;}
			set { this._cAuditNumber = value; this._cAuditNumberSet = true;}
		}

		public SqlInt32 iStatusID
		{
			get{return this._iStatusID;}
			set { this._iStatusID = value; this._iStatusIDSet = true;}
		}

		public SqlInt32 iLotID
		{
			get{return this._iLotID;}
			set { this._iLotID = value; this._iLotIDSet = true;}
		}

		public SqlDouble fReservedQty
		{
			get{return this._fReservedQty;}
			set { this._fReservedQty = value; this._fReservedQtySet = true;}
		}

		public SqlInt32 iTxBranchID
		{
			get{return this._iTxBranchID;}
			set { this._iTxBranchID = value; this._iTxBranchIDSet = true;}
		}

		public SqlInt32 iBinLocationID
		{
			get{return this._iBinLocationID;}
			set { this._iBinLocationID = value; this._iBinLocationIDSet = true;}
		}

		#endregion

		#region Methods

		public virtual void Execute()
		{
			// A new command is built on each call, so parameters never carry over between runs.
			SqlCommand	cmd	= new SqlCommand();
			this._returnValue = 0;

			// The transaction comes from the shared context. It is assigned again just before
			// execution, after the connection may have been opened.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlConnection conn = DatabaseContext.DBConnection;
			try	
			{
				cmd.Connection		= conn;
				// The procedure is called by name with input parameters only, and nothing is read
				// back except the return value.
				cmd.CommandText		= "[dbo].[_espLTPostLots]";
				cmd.CommandType		= CommandType.StoredProcedure;
				cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction	= ParameterDirection.ReturnValue;
				SqlParameter parameteriWhseID = cmd.Parameters.Add("@iWhseID", SqlDbType.Int);
				parameteriWhseID.Direction = ParameterDirection.Input;
				// The default is used only when the property was never assigned and still holds
				// null, while an explicit SqlInt32.Null is passed as is and reaches the procedure
				// as NULL. For example, a fresh instance sends 0 here, but one whose iWhseID was
				// set to SqlInt32.Null sends NULL.
				if ((this._iWhseIDSet) || (!this.iWhseID.IsNull))
				{
					parameteriWhseID.Value = this.iWhseID;
				}
				else
				{
					parameteriWhseID.Value = (int)0;
				}
		
				SqlParameter parametercLotNumber = cmd.Parameters.Add("@cLotNumber", SqlDbType.VarChar);
				parametercLotNumber.Direction = ParameterDirection.Input;
				// String values longer than 50 characters are cut to this size when sent.
				parametercLotNumber.Size = 50;
				if ((this._cLotNumberSet) || (!this.cLotNumber.IsNull))
				{
					parametercLotNumber.Value = this.cLotNumber;
				}
				else
				{
					// An unset string sends an empty string rather than NULL.
					parametercLotNumber.Value = "";
				}
		
				SqlParameter parameteriStockID = cmd.Parameters.Add("@iStockID", SqlDbType.Int);
				parameteriStockID.Direction = ParameterDirection.Input;
				if ((this._iStockIDSet) || (!this.iStockID.IsNull))
				{
					parameteriStockID.Value = this.iStockID;
				}
				else
				{
					parameteriStockID.Value = (int)0;
				}
		
				SqlParameter parameterdExpiryDate = cmd.Parameters.Add("@dExpiryDate", SqlDbType.DateTime);
				parameterdExpiryDate.Direction = ParameterDirection.Input;
				if ((this._dExpiryDateSet) || (!this.dExpiryDate.IsNull))
				{
					parameterdExpiryDate.Value = this.dExpiryDate;
				}
				else
				{
					// An unset expiry date falls back to the local clock at the moment of the
					// call, not to NULL or a fixed date.
					parameterdExpiryDate.Value = DateTime.Now;
				}
		
				SqlParameter parameterfTransQty = cmd.Parameters.Add("@fTransQty", SqlDbType.Float);
				parameterfTransQty.Direction = ParameterDirection.Input;
				parameterfTransQty.Precision = 15;
				parameterfTransQty.Scale = 0;
				if ((this._fTransQtySet) || (!this.fTransQty.IsNull))
				{
					parameterfTransQty.Value = this.fTransQty;
				}
				else
				{
					// An unset quantity sends 0.0, and the same holds for the reserved quantity
					// below.
					parameterfTransQty.Value = 0.0;
				}
		
				SqlParameter parameteriTransAction = cmd.Parameters.Add("@iTransAction", SqlDbType.Int);
				parameteriTransAction.Direction = ParameterDirection.Input;
				if ((this._iTransActionSet) || (!this.iTransAction.IsNull))
				{
					parameteriTransAction.Value = this.iTransAction;
				}
				else
				{
					parameteriTransAction.Value = (int)0;
				}
		
				SqlParameter parameterdTxDate = cmd.Parameters.Add("@dTxDate", SqlDbType.DateTime);
				parameterdTxDate.Direction = ParameterDirection.Input;
				if ((this._dTxDateSet) || (!this.dTxDate.IsNull))
				{
					parameterdTxDate.Value = this.dTxDate;
				}
				else
				{
					// An unset transaction date is likewise the local time at the moment Execute
					// runs.
					parameterdTxDate.Value = DateTime.Now;
				}
		
				SqlParameter parameteriTxAccountID = cmd.Parameters.Add("@iTxAccountID", SqlDbType.Int);
				parameteriTxAccountID.Direction = ParameterDirection.Input;
				if ((this._iTxAccountIDSet) || (!this.iTxAccountID.IsNull))
				{
					parameteriTxAccountID.Value = this.iTxAccountID;
				}
				else
				{
					parameteriTxAccountID.Value = (int)0;
				}
		
				SqlParameter parametercReference = cmd.Parameters.Add("@cReference", SqlDbType.VarChar);
				parametercReference.Direction = ParameterDirection.Input;
				parametercReference.Size = 50;
				if ((this._cReferenceSet) || (!this.cReference.IsNull))
				{
					parametercReference.Value = this.cReference;
				}
				else
				{
					parametercReference.Value = "";
				}
		
				SqlParameter parametercReference2 = cmd.Parameters.Add("@cReference2", SqlDbType.VarChar);
				parametercReference2.Direction = ParameterDirection.Input;
				parametercReference2.Size = 50;
				if ((this._cReference2Set) || (!this.cReference2.IsNull))
				{
					parametercReference2.Value = this.cReference2;
				}
				else
				{
					parametercReference2.Value = "";
				}
		
				SqlParameter parameteriTrCodeID = cmd.Parameters.Add("@iTrCodeID", SqlDbType.Int);
				parameteriTrCodeID.Direction = ParameterDirection.Input;
				if ((this._iTrCodeIDSet) || (!this.iTrCodeID.IsNull))
				{
					parameteriTrCodeID.Value = this.iTrCodeID;
				}
				else
				{
					parameteriTrCodeID.Value = (int)0;
				}
		
				SqlParameter parametercAuditNumber = cmd.Parameters.Add("@cAuditNumber", SqlDbType.VarChar);
				parametercAuditNumber.Direction = ParameterDirection.Input;
				parametercAuditNumber.Size = 50;
				if ((this._cAuditNumberSet) || (!this.cAuditNumber.IsNull))
				{
					parametercAuditNumber.Value = this.cAuditNumber;
				}
				else
				{
					parametercAuditNumber.Value = "";
				}
		
				SqlParameter parameteriStatusID = cmd.Parameters.Add("@iStatusID", SqlDbType.Int);
				parameteriStatusID.Direction = ParameterDirection.Input;
				if ((this._iStatusIDSet) || (!this.iStatusID.IsNull))
				{
					parameteriStatusID.Value = this.iStatusID;
				}
				else
				{
					parameteriStatusID.Value = (int)0;
				}
		
				SqlParameter parameteriLotID = cmd.Parameters.Add("@iLotID", SqlDbType.Int);
				parameteriLotID.Direction = ParameterDirection.Input;
				if ((this._iLotIDSet) || (!this.iLotID.IsNull))
				{
					parameteriLotID.Value = this.iLotID;
				}
				else
				{
					parameteriLotID.Value = (int)0;
				}
		
				SqlParameter parameterfReservedQty = cmd.Parameters.Add("@fReservedQty", SqlDbType.Float);
				parameterfReservedQty.Direction = ParameterDirection.Input;
				parameterfReservedQty.Precision = 15;
				parameterfReservedQty.Scale = 0;
				if ((this._fReservedQtySet) || (!this.fReservedQty.IsNull))
				{
					parameterfReservedQty.Value = this.fReservedQty;
				}
				else
				{
					parameterfReservedQty.Value = 0.0;
				}
		
				SqlParameter parameteriTxBranchID = cmd.Parameters.Add("@iTxBranchID", SqlDbType.Int);
				parameteriTxBranchID.Direction = ParameterDirection.Input;
				if ((this._iTxBranchIDSet) || (!this.iTxBranchID.IsNull))
				{
					parameteriTxBranchID.Value = this.iTxBranchID;
				}
				else
				{
					parameteriTxBranchID.Value = (int)0;
				}
		
				SqlParameter parameteriBinLocationID = cmd.Parameters.Add("@iBinLocationID", SqlDbType.Int);
				parameteriBinLocationID.Direction = ParameterDirection.Input;
				if ((this._iBinLocationIDSet) || (!this.iBinLocationID.IsNull))
				{
					parameteriBinLocationID.Value = this.iBinLocationID;
				}
				else
				{
					parameteriBinLocationID.Value = (int)0;
				}


				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espLTPostLots");
				// The shared connection is opened here if it is closed, and Execute never closes
				// it, so it stays open for later commands on the same context.
				if(conn.State == ConnectionState.Closed)
					conn.Open();
				if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
				// Called with the fully built command, after all parameters are set and the
				// connection is open, just before the command runs or is written out.
				OnBeforeExecute(cmd);
				// When SQL output is redirected, the command is only handed to the stream and
				// never executed, so RecordsAffected keeps its previous value and ReturnValue
				// stays 0.
				if(Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(cmd);
				}
				else
				{
					this._recordsAffected = cmd.ExecuteNonQuery();
				}

				// The return parameter is filled only by real execution. These checks avoid a
				// failed cast when the command was streamed or no return value came back.
				if((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
				{
					this._returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				// Only the command is disposed, because the connection and transaction belong to
				// the shared context.
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Every property is assigned, so all Set flags become true and the defaults in Execute
		/// never apply here, which means a null argument reaches the procedure as NULL. The
		/// instance is then dropped, so the caller cannot see ReturnValue or RecordsAffected.
		/// </summary>
		public static void Exec(SqlInt32 iWhseID, SqlString cLotNumber, SqlInt32 iStockID, SqlDateTime dExpiryDate, SqlDouble fTransQty, SqlInt32 iTransAction, SqlDateTime dTxDate, SqlInt32 iTxAccountID, SqlString cReference, SqlString cReference2, SqlInt32 iTrCodeID, SqlString cAuditNumber, SqlInt32 iStatusID, SqlInt32 iLotID, SqlDouble fReservedQty, SqlInt32 iTxBranchID, SqlInt32 iBinLocationID)
		{
			LTPostLots	proc = new LTPostLots();

			proc.iWhseID = iWhseID;
			proc.cLotNumber = cLotNumber;
			proc.iStockID = iStockID;
			proc.dExpiryDate = dExpiryDate;
			proc.fTransQty = fTransQty;
			proc.iTransAction = iTransAction;
			proc.dTxDate = dTxDate;
			proc.iTxAccountID = iTxAccountID;
			proc.cReference = cReference;
			proc.cReference2 = cReference2;
			proc.iTrCodeID = iTrCodeID;
			proc.cAuditNumber = cAuditNumber;
			proc.iStatusID = iStatusID;
			proc.iLotID = iLotID;
			proc.fReservedQty = fReservedQty;
			proc.iTxBranchID = iTxBranchID;
			proc.iBinLocationID = iBinLocationID;
			proc.Execute();
		}

		/// <summary>
		/// This is a shallow copy, but every field is a value type. The clone therefore carries the
		/// same values, Set flags and last results, and can be executed on its own.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}
}
