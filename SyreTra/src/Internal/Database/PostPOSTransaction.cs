/*
 * Records one till transaction by calling the _retspPostPOSTransaction stored procedure and hands
 * back the id it produces. Callers can fill the properties of an instance and call Execute. They
 * can also call the static Exec, which does both and copies the id back through its ref argument.
 * Each property setter also raises a matching flag, and Execute uses the value and the flag
 * together to choose between the given value and a fixed default for every parameter. The command
 * runs on the connection and transaction held by DatabaseContext, and afterwards the return code
 * and the id are read back into the object.
 */
using System;
using SyreTra;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class PostPOSTransaction: SprocWrapperBase, ICloneable
	{
		#region Variables

		/// <summary>
		/// Stays -1 when the command is handed to the SQL stream instead of being run, because only
		/// ExecuteNonQuery assigns it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Reset to 0 at the start of every Execute and overwritten only when the procedure returns
		/// a non-null code.
		/// </summary>
		protected int _returnValue = 0;
		protected SqlInt64 _idPOSTransaction = SqlInt64.Null;
		/// <summary>
		/// Each ...Set flag records that the setter ran, even with a Null value. Execute then sends
		/// that value as it is, so an explicit Null reaches the procedure as NULL rather than being
		/// replaced by the default.
		/// </summary>
		protected bool _idPOSTransactionSet = false;
		protected SqlInt32 _iTillID = SqlInt32.Null;
		protected bool _iTillIDSet = false;
		protected SqlDateTime _dTransactionDate = SqlDateTime.Null;
		protected bool _dTransactionDateSet = false;
		protected SqlInt32 _iAgentID = SqlInt32.Null;
		protected bool _iAgentIDSet = false;
		protected SqlInt32 _iAgentSessionID = SqlInt32.Null;
		protected bool _iAgentSessionIDSet = false;
		protected SqlInt32 _iTrCodesID = SqlInt32.Null;
		protected bool _iTrCodesIDSet = false;
		protected SqlInt32 _iAccountID = SqlInt32.Null;
		protected bool _iAccountIDSet = false;
		protected SqlInt32 _iTillTxType = SqlInt32.Null;
		protected bool _iTillTxTypeSet = false;
		protected SqlString _cAuditNumber = SqlString.Null;
		protected bool _cAuditNumberSet = false;
		protected SqlDouble _fAmount = SqlDouble.Null;
		protected bool _fAmountSet = false;
		protected SqlDouble _fAmountTendered = SqlDouble.Null;
		protected bool _fAmountTenderedSet = false;
		protected SqlDouble _fAmountChange = SqlDouble.Null;
		protected bool _fAmountChangeSet = false;
		protected SqlInt32 _branchID = SqlInt32.Null;
		protected bool _branchIDSet = false;
		protected SqlInt64 _iInvNumID = SqlInt64.Null;
		protected bool _iInvNumIDSet = false;
		protected SqlString _cTenderCurrencyList = SqlString.Null;
		protected bool _cTenderCurrencyListSet = false;

		#endregion

		#region Constructors

        public PostPOSTransaction()
        {
        }

        #endregion

		#region Object Properties

		public int ReturnValue 
		{
			get { return _returnValue; } 
			internal set { _returnValue = value; }
		}

		public int RecordsAffected { get { return _recordsAffected; } }

		/// <summary>
		/// Execute also writes this property from the output parameter. Because that goes through
		/// the setter, the flag becomes true, and a second Execute on the same object sends the id
		/// back as an input as well.
		/// </summary>
		public SqlInt64 idPOSTransaction
		{
			get{ return _idPOSTransaction;}
			set
			{
				_idPOSTransaction = value;
				_idPOSTransactionSet = true;
			}
		}

		public SqlInt32 iTillID
		{
			get{ return _iTillID;}
			set
			{
				_iTillID = value;
				_iTillIDSet = true;
			}
		}

		public SqlDateTime dTransactionDate
		{
			get{ return _dTransactionDate;}
			set
			{
				_dTransactionDate = value;
				_dTransactionDateSet = true;
			}
		}

		public SqlInt32 iAgentID
		{
			get{ return _iAgentID;}
			set
			{
				_iAgentID = value;
				_iAgentIDSet = true;
			}
		}

		public SqlInt32 iAgentSessionID
		{
			get{ return _iAgentSessionID;}
			set
			{
				_iAgentSessionID = value;
				_iAgentSessionIDSet = true;
			}
		}

		public SqlInt32 iTrCodesID
		{
			get{ return _iTrCodesID;}
			set
			{
				_iTrCodesID = value;
				_iTrCodesIDSet = true;
			}
		}

		public SqlInt32 iAccountID
		{
			get{ return _iAccountID;}
			set
			{
				_iAccountID = value;
				_iAccountIDSet = true;
			}
		}

		public SqlInt32 iTillTxType
		{
			get{ return _iTillTxType;}
			set
			{
				_iTillTxType = value;
				_iTillTxTypeSet = true;
			}
		}

		public SqlString cAuditNumber
		{
			get{ return _cAuditNumber;}
			set
			{
				_cAuditNumber = value;
				_cAuditNumberSet = true;
			}
		}

		public SqlDouble fAmount
		{
			get{ return _fAmount;}
			set
			{
				_fAmount = value;
				_fAmountSet = true;
			}
		}

		public SqlDouble fAmountTendered
		{
			get{ return _fAmountTendered;}
			set
			{
				_fAmountTendered = value;
				_fAmountTenderedSet = true;
			}
		}

		public SqlDouble fAmountChange
		{
			get{ return _fAmountChange;}
			set
			{
				_fAmountChange = value;
				_fAmountChangeSet = true;
			}
		}

		public SqlInt32 BranchID
		{
			get{ return _branchID;}
			set
			{
				_branchID = value;
				_branchIDSet = true;
			}
		}

		public SqlInt64 iInvNumID
		{
			get{ return _iInvNumID;}
			set
			{
				_iInvNumID = value;
				_iInvNumIDSet = true;
			}
		}

		public SqlString cTenderCurrencyList
		{
			get{ return _cTenderCurrencyList;}
			set
			{
				_cTenderCurrencyList = value;
				_cTenderCurrencyListSet = true;
			}
		}

        

        #endregion

		#region Methods

        /// <summary>
        /// Builds one parameter per property, opens the shared connection if it is closed, runs the
        /// procedure and copies the return code and the new id back. Only the command is disposed
        /// in the finally block; the connection is not closed here.
        /// </summary>
        public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			_returnValue = 0;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			SqlConnection cn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[_retspPostPOSTransaction]";
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				#region command parameters
				SqlParameter prmreturn = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmreturn.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter prmidPOSTransaction = cmd.Parameters.Add("@idPOSTransaction", SqlDbType.BigInt);
				// The id is sent in both directions only after its setter has run; otherwise the
				// parameter is output only.
				if (_idPOSTransactionSet)
					prmidPOSTransaction.Direction = ParameterDirection.InputOutput;
				else
					prmidPOSTransaction.Direction = ParameterDirection.Output;
				// Example: with neither the setter called nor a value present, 0 is sent. A value
				// of 42 is sent as 42 whether or not the flag is set. After idPOSTransaction =
				// SqlInt64.Null, NULL is sent because the flag wins over the IsNull test. Every
				// parameter below follows the same rule.
				if (_idPOSTransactionSet || (! idPOSTransaction.IsNull))
					prmidPOSTransaction.Value = idPOSTransaction;
				else
					prmidPOSTransaction.Value = 0L;

				SqlParameter prmiTillID = cmd.Parameters.Add("@iTillID", SqlDbType.Int);
				prmiTillID.Direction = ParameterDirection.Input;
				if (_iTillIDSet || (! iTillID.IsNull))
					prmiTillID.Value = iTillID;
				else
					prmiTillID.Value = 0;

				SqlParameter prmdTransactionDate = cmd.Parameters.Add("@dTransactionDate", SqlDbType.DateTime);
				prmdTransactionDate.Direction = ParameterDirection.Input;
				// An unset date falls back to the client machine's local clock at the moment the
				// parameter is built, not to the server's time.
				if (_dTransactionDateSet || (! dTransactionDate.IsNull))
					prmdTransactionDate.Value = dTransactionDate;
				else
					prmdTransactionDate.Value = DateTime.Now;

				SqlParameter prmiAgentID = cmd.Parameters.Add("@iAgentID", SqlDbType.Int);
				prmiAgentID.Direction = ParameterDirection.Input;
				if (_iAgentIDSet || (! iAgentID.IsNull))
					prmiAgentID.Value = iAgentID;
				else
					prmiAgentID.Value = 0;

				SqlParameter prmiAgentSessionID = cmd.Parameters.Add("@iAgentSessionID", SqlDbType.Int);
				prmiAgentSessionID.Direction = ParameterDirection.Input;
				if (_iAgentSessionIDSet || (! iAgentSessionID.IsNull))
					prmiAgentSessionID.Value = iAgentSessionID;
				else
					prmiAgentSessionID.Value = 0;

				SqlParameter prmiTrCodesID = cmd.Parameters.Add("@iTrCodesID", SqlDbType.Int);
				prmiTrCodesID.Direction = ParameterDirection.Input;
				if (_iTrCodesIDSet || (! iTrCodesID.IsNull))
					prmiTrCodesID.Value = iTrCodesID;
				else
					prmiTrCodesID.Value = 0;

				SqlParameter prmiAccountID = cmd.Parameters.Add("@iAccountID", SqlDbType.Int);
				prmiAccountID.Direction = ParameterDirection.Input;
				if (_iAccountIDSet || (! iAccountID.IsNull))
					prmiAccountID.Value = iAccountID;
				else
					prmiAccountID.Value = 0;

				SqlParameter prmiTillTxType = cmd.Parameters.Add("@iTillTxType", SqlDbType.Int);
				prmiTillTxType.Direction = ParameterDirection.Input;
				if (_iTillTxTypeSet || (! iTillTxType.IsNull))
					prmiTillTxType.Value = iTillTxType;
				else
					prmiTillTxType.Value = 0;

				SqlParameter prmcAuditNumber = cmd.Parameters.Add("@cAuditNumber", SqlDbType.VarChar);
				prmcAuditNumber.Direction = ParameterDirection.Input;
                // Audit numbers longer than 50 characters are truncated to this size by the
                // parameter.
                prmcAuditNumber.Size = 50;
				if (_cAuditNumberSet || (! cAuditNumber.IsNull))
					prmcAuditNumber.Value = cAuditNumber;
				else
					prmcAuditNumber.Value = string.Empty;

				SqlParameter prmfAmount = cmd.Parameters.Add("@fAmount", SqlDbType.Float);
				prmfAmount.Direction = ParameterDirection.Input;
                prmfAmount.Precision = (byte)15;
                prmfAmount.Scale = (byte)0;
				if (_fAmountSet || (! fAmount.IsNull))
					prmfAmount.Value = fAmount;
				else
					prmfAmount.Value = 0.0;

				SqlParameter prmfAmountTendered = cmd.Parameters.Add("@fAmountTendered", SqlDbType.Float);
				prmfAmountTendered.Direction = ParameterDirection.Input;
                prmfAmountTendered.Precision = (byte)15;
                prmfAmountTendered.Scale = (byte)0;
				if (_fAmountTenderedSet || (! fAmountTendered.IsNull))
					prmfAmountTendered.Value = fAmountTendered;
				else
					prmfAmountTendered.Value = 0.0;

				SqlParameter prmfAmountChange = cmd.Parameters.Add("@fAmountChange", SqlDbType.Float);
				prmfAmountChange.Direction = ParameterDirection.Input;
                prmfAmountChange.Precision = (byte)15;
                prmfAmountChange.Scale = (byte)0;
				if (_fAmountChangeSet || (! fAmountChange.IsNull))
					prmfAmountChange.Value = fAmountChange;
				else
					prmfAmountChange.Value = 0.0;

				SqlParameter prmBranchID = cmd.Parameters.Add("@BranchID", SqlDbType.Int);
				prmBranchID.Direction = ParameterDirection.Input;
				if (_branchIDSet || (! BranchID.IsNull))
					prmBranchID.Value = BranchID;
				else
					prmBranchID.Value = 0;

				SqlParameter prmiInvNumID = cmd.Parameters.Add("@iInvNumID", SqlDbType.BigInt);
				prmiInvNumID.Direction = ParameterDirection.Input;
				if (_iInvNumIDSet || (! iInvNumID.IsNull))
					prmiInvNumID.Value = iInvNumID;
				else
					prmiInvNumID.Value = 0;

				SqlParameter prmcTenderCurrencyList = cmd.Parameters.Add("@cTenderCurrencyList", SqlDbType.NVarChar);
				prmcTenderCurrencyList.Direction = ParameterDirection.Input;
                // Sized to int.MaxValue so that a long tender currency list is not cut short on
                // the client side.
                prmcTenderCurrencyList.Size = int.MaxValue;
				if (_cTenderCurrencyListSet || (! cTenderCurrencyList.IsNull))
					prmcTenderCurrencyList.Value = cTenderCurrencyList;
				else
					prmcTenderCurrencyList.Value = string.Empty;

				#endregion
				
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _retspPostPOSTransaction");
				if (cn.State == ConnectionState.Closed)
					cn.Open();
				// The transaction is assigned again after the connection is opened, so the command
				// runs inside whatever transaction the context holds at the moment it executes.
				if (DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;

                OnBeforeExecute(cmd);
				// When SQL output to a stream is switched on, the command is passed to
				// Defaults.AddCommandToStream and not executed here, so RecordsAffected keeps its
				// -1.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else
					_recordsAffected = cmd.ExecuteNonQuery();
				
				// A missing or NULL return code leaves ReturnValue at the 0 set at the top of the
				// method.
				if (prmreturn.Value != null && prmreturn.Value != System.DBNull.Value)
                {
					_returnValue = (int)prmreturn.Value;
                }
				// A NULL id from the procedure becomes SqlInt64.Null. Otherwise the id is taken
				// from SqlValue so that it stays typed as SqlInt64.
				if (prmidPOSTransaction != null && prmidPOSTransaction.Value != null)
				{
					if(prmidPOSTransaction.Value != System.DBNull.Value)
						idPOSTransaction = (SqlInt64)prmidPOSTransaction.SqlValue;
					else
						idPOSTransaction = SqlInt64.Null;
				}
				else
					idPOSTransaction = SqlInt64.Null;
			}
			finally
			{
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Runs the procedure once with all the given arguments. Every setter is called, so every
		/// flag is true: a Null argument reaches the procedure as NULL rather than as its default,
		/// and idPOSTransaction is always sent as InputOutput. The id the procedure produces is
		/// written back through the ref argument.
		/// </summary>
		public static void Exec(SqlInt32 iTillID, SqlDateTime dTransactionDate, SqlInt32 iAgentID, SqlInt32 iAgentSessionID, SqlInt32 iTrCodesID, SqlInt32 iAccountID, SqlInt32 iTillTxType, SqlString cAuditNumber, SqlDouble fAmount, SqlDouble fAmountTendered, SqlDouble fAmountChange, SqlInt32 branchID, SqlInt64 iInvNumID, SqlString cTenderCurrencyList, 
			 ref SqlInt64 idPOSTransaction)
		{
			PostPOSTransaction proc = new PostPOSTransaction();
			proc.idPOSTransaction = idPOSTransaction;
			proc.iTillID = iTillID;
			proc.dTransactionDate = dTransactionDate;
			proc.iAgentID = iAgentID;
			proc.iAgentSessionID = iAgentSessionID;
			proc.iTrCodesID = iTrCodesID;
			proc.iAccountID = iAccountID;
			proc.iTillTxType = iTillTxType;
			proc.cAuditNumber = cAuditNumber;
			proc.fAmount = fAmount;
			proc.fAmountTendered = fAmountTendered;
			proc.fAmountChange = fAmountChange;
			proc.BranchID = branchID;
			proc.iInvNumID = iInvNumID;
			proc.cTenderCurrencyList = cTenderCurrencyList;
			proc.Execute();
			idPOSTransaction = proc.idPOSTransaction;
		}

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies every field, the Set flags included. All the SqlTypes fields in this class are
        /// structs, so the clone's values change independently of the original's.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
