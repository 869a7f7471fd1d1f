/*
 * Wraps the stored procedure [dbo].[_espLTPostLots] as an object. Callers set any of seventeen
 * typed properties and then call Execute. Execute builds one SqlCommand with an input parameter
 * per property plus a return-value parameter, runs it on the shared DatabaseContext connection and
 * transaction, and stores the procedure's return code and affected-row count. Each property pairs
 * a SqlTypes field, initially Null, with a flag that records an explicit assignment, and Execute
 * uses both to choose between the given value and a fallback. The static Exec does the same in one
 * call, and Clone copies every field including the flags.
 */
using SyreTra.Internal.Database;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class LTPostLots : SprocWrapperBase, System.ICloneable
	{
		#region private variables
		/// <summary>
		/// Holds the procedure's RETURN code after Execute. It is reset to 0 at the start of each
		/// Execute and stays 0 when no return value comes back.
		/// </summary>
		protected	int	_returnValue;
		/// <summary>
		/// Starts at -1 and is only replaced by the ExecuteNonQuery result. It stays at its
		/// previous value when Defaults.OutputSqlToStream sends the command to the stream instead.
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// Each SqlTypes field starts Null, and its paired Set flag starts false. The setter raises
		/// the flag even when the assigned value is Null, which is how Execute tells "never set"
		/// apart from "set to Null".
		/// </summary>
		protected SqlInt32	_iWhseID = SqlInt32.Null;
		protected bool _iWhseIDSet;

		protected SqlString	_cLotNumber = SqlString.Null;
		protected bool _cLotNumberSet;

		protected SqlInt32	_iStockID = SqlInt32.Null;
		protected bool _iStockIDSet;

		protected SqlDateTime	_dExpiryDate = SqlDateTime.Null;
		protected bool _dExpiryDateSet;

		protected SqlDouble	_fTransQty = SqlDouble.Null;
		protected bool _fTransQtySet;

		protected SqlInt32	_iTransAction = SqlInt32.Null;
		protected bool _iTransActionSet;

		protected SqlDateTime	_dTxDate = SqlDateTime.Null;
		protected bool _dTxDateSet;

		protected SqlInt32	_iTxAccountID = SqlInt32.Null;
		protected bool _iTxAccountIDSet;

		protected SqlString	_cReference = SqlString.Null;
		protected bool _cReferenceSet;

		protected SqlString	_cReference2 = SqlString.Null;
		protected bool _cReference2Set;

		protected SqlInt32	_iTrCodeID = SqlInt32.Null;
		protected bool _iTrCodeIDSet;

		protected SqlString	_cAuditNumber = SqlString.Null;
		protected bool _cAuditNumberSet;

		protected SqlInt32	_iStatusID = SqlInt32.Null;
		protected bool _iStatusIDSet;

		protected SqlInt32	_iLotID = SqlInt32.Null;
		protected bool _iLotIDSet;

		protected SqlDouble	_fReservedQty = SqlDouble.Null;
		protected bool _fReservedQtySet;

		protected SqlInt32	_iTxBranchID = SqlInt32.Null;
		protected bool _iTxBranchIDSet;

		protected SqlInt32	_iBinLocationID = SqlInt32.Null;
		protected bool _iBinLocationIDSet;

		#endregion

		#region con/destructors

		public LTPostLots()
		{
			// Nothing to do, everything initialized in declarations above
		}

		#endregion
		#region properties
		public int ReturnValue
		{
			get { return _returnValue; }
			// Only code in the same assembly can set this, and Execute overwrites it on each run.
			internal set { _returnValue = value; }
		}

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}


		public SqlInt32 iWhseID
		{
			get { return _iWhseID; }
			set
			{
				_iWhseID = value;
				_iWhseIDSet = true;
			}
		}

		public SqlString cLotNumber
		{
			get { return _cLotNumber; }
			set
			{
				_cLotNumber = value;
				_cLotNumberSet = true;
			}
		}

		public SqlInt32 iStockID
		{
			get { return _iStockID; }
			set
			{
				_iStockID = value;
				_iStockIDSet = true;
			}
		}

		public SqlDateTime dExpiryDate
		{
			get { return _dExpiryDate; }
			set
			{
				_dExpiryDate = value;
				_dExpiryDateSet = true;
			}
		}

		public SqlDouble fTransQty
		{
			get { return _fTransQty; }
			set
			{
				_fTransQty = value;
				_fTransQtySet = true;
			}
		}

		public SqlInt32 iTransAction
		{
			get { return _iTransAction; }
			set
			{
				_iTransAction = value;
				_iTransActionSet = true;
			}
		}

		public SqlDateTime dTxDate
		{
			get { return _dTxDate; }
			set
			{
				_dTxDate = value;
				_dTxDateSet = true;
			}
		}

		public SqlInt32 iTxAccountID
		{
			get { return _iTxAccountID; }
			set
			{
				_iTxAccountID = value;
				_iTxAccountIDSet = true;
			}
		}

		public SqlString cReference
		{
			get { return _cReference; }
			set
			{
				_cReference = value;
				_cReferenceSet = true;
			}
		}

		public SqlString cReference2
		{
			get { return _cReference2; }
			set
			{
				_cReference2 = value;
				_cReference2Set = true;
			}
		}

		public SqlInt32 iTrCodeID
		{
			get { return _iTrCodeID; }
			set
			{
				_iTrCodeID = value;
				_iTrCodeIDSet = true;
			}
		}

		public SqlString cAuditNumber
		{
			get { return _cAuditNumber; }
			set
			{
				_cAuditNumber = value;
				_cAuditNumberSet = true;
			}
		}

		public SqlInt32 iStatusID
		{
			get { return _iStatusID; }
			set
			{
				_iStatusID = value;
				_iStatusIDSet = true;
			}
		}

		public SqlInt32 iLotID
		{
			get { return _iLotID; }
			set
			{
				_iLotID = value;
				_iLotIDSet = true;
			}
		}

		public SqlDouble fReservedQty
		{
			get { return _fReservedQty; }
			set
			{
				_fReservedQty = value;
				_fReservedQtySet = true;
			}
		}

		public SqlInt32 iTxBranchID
		{
			get { return _iTxBranchID; }
			set
			{
				_iTxBranchID = value;
				_iTxBranchIDSet = true;
			}
		}

		public SqlInt32 iBinLocationID
		{
			get { return _iBinLocationID; }
			set
			{
				_iBinLocationID = value;
				_iBinLocationIDSet = true;
			}
		}

		#endregion
		#region public methods
		/// <summary>
		/// Works in a fixed order: bind any ambient transaction, add the return-value parameter,
		/// add the seventeen inputs, open the connection if it is closed, rebind the transaction,
		/// and pass the command to OnBeforeExecute. It then either writes the command to the output
		/// stream or executes it. The connection is opened here when closed but is not closed
		/// again. Only the command is disposed, in the finally block, even when execution throws.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand myCommand = new SqlCommand();
			// Cleared first so a reused instance does not report the previous run's code when this
			// run yields no return value.
			_returnValue = 0;
			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			SqlConnection myConnection = DatabaseContext.DBConnection;
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[_espLTPostLots]";
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter parameterReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameteriWhseID = myCommand.Parameters.Add("@iWhseID", SqlDbType.Int);
				parameteriWhseID.Direction = ParameterDirection.Input;
				// The value is sent as given when the property was assigned or is non-null, so
				// only a never-assigned Null falls back to a default. For example, a fresh object
				// sends @iWhseID = 0, but after iWhseID = SqlInt32.Null it sends a null SqlInt32,
				// which the server receives as NULL.
				if (_iWhseIDSet || !iWhseID.IsNull)
				{
					parameteriWhseID.Value = iWhseID;
				}
				else
				{
					parameteriWhseID.Value = 0;
				}
				SqlParameter parametercLotNumber = myCommand.Parameters.Add("@cLotNumber", SqlDbType.VarChar);
				parametercLotNumber.Direction = ParameterDirection.Input;
				// Fixes this VarChar parameter at 50 characters. An unassigned lot number is sent
				// as an empty string rather than NULL.
				parametercLotNumber.Size = 50;
				if (_cLotNumberSet || !cLotNumber.IsNull)
				{
					parametercLotNumber.Value = cLotNumber;
				}
				else
				{
					parametercLotNumber.Value = string.Empty;
				}
				SqlParameter parameteriStockID = myCommand.Parameters.Add("@iStockID", SqlDbType.Int);
				parameteriStockID.Direction = ParameterDirection.Input;
				if (_iStockIDSet || !iStockID.IsNull)
				{
					parameteriStockID.Value = iStockID;
				}
				else
				{
					parameteriStockID.Value = 0;
				}
				SqlParameter parameterdExpiryDate = myCommand.Parameters.Add("@dExpiryDate", SqlDbType.DateTime);
				parameterdExpiryDate.Direction = ParameterDirection.Input;
				if (_dExpiryDateSet || !dExpiryDate.IsNull)
				{
					parameterdExpiryDate.Value = dExpiryDate;
				}
				else
				{
					// An unassigned expiry date falls back to the client's local current time,
					// read when this parameter is built, rather than to a NULL date.
					parameterdExpiryDate.Value = DateTime.Now;
				}
				SqlParameter parameterfTransQty = myCommand.Parameters.Add("@fTransQty", SqlDbType.Float);
				parameterfTransQty.Direction = ParameterDirection.Input;
				parameterfTransQty.Precision = 15;
				parameterfTransQty.Scale = 0;
				if (_fTransQtySet || !fTransQty.IsNull)
				{
					parameterfTransQty.Value = fTransQty;
				}
				else
				{
					// Unassigned quantities are sent as 0.0, so the procedure cannot tell "no
					// quantity given" from a zero quantity.
					parameterfTransQty.Value = 0.0;
				}
				SqlParameter parameteriTransAction = myCommand.Parameters.Add("@iTransAction", SqlDbType.Int);
				parameteriTransAction.Direction = ParameterDirection.Input;
				if (_iTransActionSet || !iTransAction.IsNull)
				{
					parameteriTransAction.Value = iTransAction;
				}
				else
				{
					parameteriTransAction.Value = 0;
				}
				SqlParameter parameterdTxDate = myCommand.Parameters.Add("@dTxDate", SqlDbType.DateTime);
				parameterdTxDate.Direction = ParameterDirection.Input;
				if (_dTxDateSet || !dTxDate.IsNull)
				{
					parameterdTxDate.Value = dTxDate;
				}
				else
				{
					// Uses the same fallback as the expiry date. An unassigned transaction date
					// becomes the local current time.
					parameterdTxDate.Value = DateTime.Now;
				}
				SqlParameter parameteriTxAccountID = myCommand.Parameters.Add("@iTxAccountID", SqlDbType.Int);
				parameteriTxAccountID.Direction = ParameterDirection.Input;
				if (_iTxAccountIDSet || !iTxAccountID.IsNull)
				{
					parameteriTxAccountID.Value = iTxAccountID;
				}
				else
				{
					parameteriTxAccountID.Value = 0;
				}
				SqlParameter parametercReference = myCommand.Parameters.Add("@cReference", SqlDbType.VarChar);
				parametercReference.Direction = ParameterDirection.Input;
				parametercReference.Size = 50;
				if (_cReferenceSet || !cReference.IsNull)
				{
					parametercReference.Value = cReference;
				}
				else
				{
					parametercReference.Value = string.Empty;
				}
				SqlParameter parametercReference2 = myCommand.Parameters.Add("@cReference2", SqlDbType.VarChar);
				parametercReference2.Direction = ParameterDirection.Input;
				parametercReference2.Size = 50;
				if (_cReference2Set || !cReference2.IsNull)
				{
					parametercReference2.Value = cReference2;
				}
				else
				{
					parametercReference2.Value = string.Empty;
				}
				SqlParameter parameteriTrCodeID = myCommand.Parameters.Add("@iTrCodeID", SqlDbType.Int);
				parameteriTrCodeID.Direction = ParameterDirection.Input;
				if (_iTrCodeIDSet || !iTrCodeID.IsNull)
				{
					parameteriTrCodeID.Value = iTrCodeID;
				}
				else
				{
					parameteriTrCodeID.Value = 0;
				}
				SqlParameter parametercAuditNumber = myCommand.Parameters.Add("@cAuditNumber", SqlDbType.VarChar);
				parametercAuditNumber.Direction = ParameterDirection.Input;
				parametercAuditNumber.Size = 50;
				if (_cAuditNumberSet || !cAuditNumber.IsNull)
				{
					parametercAuditNumber.Value = cAuditNumber;
				}
				else
				{
					parametercAuditNumber.Value = string.Empty;
				}
				SqlParameter parameteriStatusID = myCommand.Parameters.Add("@iStatusID", SqlDbType.Int);
				parameteriStatusID.Direction = ParameterDirection.Input;
				if (_iStatusIDSet || !iStatusID.IsNull)
				{
					parameteriStatusID.Value = iStatusID;
				}
				else
				{
					parameteriStatusID.Value = 0;
				}
				SqlParameter parameteriLotID = myCommand.Parameters.Add("@iLotID", SqlDbType.Int);
				parameteriLotID.Direction = ParameterDirection.Input;
				if (_iLotIDSet || !iLotID.IsNull)
				{
					parameteriLotID.Value = iLotID;
				}
				else
				{
					parameteriLotID.Value = 0;
				}
				SqlParameter parameterfReservedQty = myCommand.Parameters.Add("@fReservedQty", SqlDbType.Float);
				parameterfReservedQty.Direction = ParameterDirection.Input;
				parameterfReservedQty.Precision = 15;
				parameterfReservedQty.Scale = 0;
				if (_fReservedQtySet || !fReservedQty.IsNull)
				{
					parameterfReservedQty.Value = fReservedQty;
				}
				else
				{
					parameterfReservedQty.Value = 0.0;
				}
				SqlParameter parameteriTxBranchID = myCommand.Parameters.Add("@iTxBranchID", SqlDbType.Int);
				parameteriTxBranchID.Direction = ParameterDirection.Input;
				if (_iTxBranchIDSet || !iTxBranchID.IsNull)
				{
					parameteriTxBranchID.Value = iTxBranchID;
				}
				else
				{
					parameteriTxBranchID.Value = 0;
				}
				SqlParameter parameteriBinLocationID = myCommand.Parameters.Add("@iBinLocationID", SqlDbType.Int);
				parameteriBinLocationID.Direction = ParameterDirection.Input;
				if (_iBinLocationIDSet || !iBinLocationID.IsNull)
				{
					parameteriBinLocationID.Value = iBinLocationID;
				}
				else
				{
					parameteriBinLocationID.Value = 0;
				}
				// Writes the trace line only when the trace switch is at Verbose level.
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espLTPostLots");
				// Only a Closed connection is opened, and a connection in any other state is used
				// as it is.
				if (myConnection.State == ConnectionState.Closed)
				{
					myConnection.Open();
				}
				// Add the transaction again now that the connection is open.
				if (DatabaseContext.DBTransaction != null)
				{
					myCommand.Transaction = DatabaseContext.DBTransaction;
				}
				// The fully built command, with every parameter and the transaction set, goes to
				// the OnBeforeExecute hook just before it is streamed or run.
				OnBeforeExecute(myCommand);
				// When SQL output to a stream is on, the command goes to
				// Defaults.AddCommandToStream instead of ExecuteNonQuery, so RecordsAffected is
				// not updated on this run.
				if (Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(myCommand);
				}
				else
				{
					_recordsAffected = myCommand.ExecuteNonQuery();
				}
				// A null or DBNull return parameter leaves ReturnValue at the 0 set at the start
				// of the method.
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != System.DBNull.Value)
				{
					_returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				myCommand.Dispose();
			}
		}
		#endregion

		#region public statics
		///<summary>
		///Static version of the class to allow simple calling of the stored proc in a single call
		///</summary>
		///<param name="iWhseID"></param>
		///<param name="cLotNumber"></param>
		///<param name="iStockID"></param>
		///<param name="dExpiryDate"></param>
		///<param name="fTransQty"></param>
		///<param name="iTransAction"></param>
		///<param name="dTxDate"></param>
		///<param name="iTxAccountID"></param>
		///<param name="cReference"></param>
		///<param name="cReference2"></param>
		///<param name="iTrCodeID"></param>
		///<param name="cAuditNumber"></param>
		///<param name="iStatusID"></param>
		///<param name="iLotID"></param>
		///<param name="fReservedQty"></param>
		///<param name="iTxBranchID"></param>
		///<param name="iBinLocationID"></param>
		public static void Exec(SqlInt32 iWhseID, SqlString cLotNumber, SqlInt32 iStockID, SqlDateTime dExpiryDate, SqlDouble fTransQty, SqlInt32 iTransAction, SqlDateTime dTxDate, SqlInt32 iTxAccountID, SqlString cReference, SqlString cReference2, SqlInt32 iTrCodeID, SqlString cAuditNumber, SqlInt32 iStatusID, SqlInt32 iLotID, SqlDouble fReservedQty, SqlInt32 iTxBranchID, SqlInt32 iBinLocationID)
		{
			// Every property is assigned here, so every Set flag becomes true and Execute sends
			// each argument as given. A Null argument therefore reaches the procedure as NULL
			// instead of the 0, empty-string or current-time default that an unset property would
			// get. The instance is then dropped, so the caller gets neither the return code nor
			// the row count.
			LTPostLots sp = new LTPostLots();
			sp.iWhseID = iWhseID;
			sp.cLotNumber = cLotNumber;
			sp.iStockID = iStockID;
			sp.dExpiryDate = dExpiryDate;
			sp.fTransQty = fTransQty;
			sp.iTransAction = iTransAction;
			sp.dTxDate = dTxDate;
			sp.iTxAccountID = iTxAccountID;
			sp.cReference = cReference;
			sp.cReference2 = cReference2;
			sp.iTrCodeID = iTrCodeID;
			sp.cAuditNumber = cAuditNumber;
			sp.iStatusID = iStatusID;
			sp.iLotID = iLotID;
			sp.fReservedQty = fReservedQty;
			sp.iTxBranchID = iTxBranchID;
			sp.iBinLocationID = iBinLocationID;
			sp.Execute();
		}
		#endregion
		/// <summary>
		/// MemberwiseClone copies all fields, the Set flags included. Every field is a value type,
		/// so the copy and the original can then be changed independently.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
