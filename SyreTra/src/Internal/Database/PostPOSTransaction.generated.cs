/*
 * Wraps one call to the stored procedure that posts a point-of-sale transaction, holding each of
 * its inputs as a nullable SQL-typed property. Each property records in a companion flag whether
 * it was ever assigned, and Execute uses that flag to choose between sending the stored value,
 * including NULL, and a fixed default. Execute builds the SqlCommand on the shared DatabaseContext
 * connection and transaction, then either runs it or hands it to the SQL output stream. It then
 * copies the procedure's return code and the generated transaction id back onto the instance. Exec
 * is a one-shot helper that fills every property, runs Execute and returns the id through a ref
 * argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Permissions;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
    internal class PostPOSTransaction : SprocWrapperBase, ICloneable
    {
        /// <summary>
        /// Reset to 0 at the start of every Execute, so it keeps 0 when the procedure yields no
        /// return value.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// One flag per parameter, turned on only by that property's setter. They tell a value that
        /// was deliberately set to NULL apart from one that was never touched; both look the same
        /// in the backing field.
        /// </summary>
        protected bool 		_idPOSTransactionSet = false;
        protected bool 		_iTillIDSet = false;
        protected bool 		_dTransactionDateSet = false;
        protected bool 		_iAgentIDSet = false;
        protected bool 		_iAgentSessionIDSet = false;
        protected bool 		_iTrCodesIDSet = false;
        protected bool 		_iAccountIDSet = false;
        protected bool 		_iTillTxTypeSet = false;
        protected bool 		_cAuditNumberSet = false;
        protected bool 		_fAmountSet = false;
        protected bool 		_fAmountTenderedSet = false;
        protected bool 		_fAmountChangeSet = false;
        protected bool 		_branchIDSet = false;
        protected bool 		_iInvNumIDSet = false;
        protected bool 		_cTenderCurrencyListSet = false;

	    /// <summary>
	    /// Stays -1 until ExecuteNonQuery runs. When commands go to the output stream it keeps -1,
	    /// or whatever an earlier call left in it.
	    /// </summary>
	    protected int _recordsAffected = -1;

        /// <summary>
        /// Every backing value starts as the SQL Null of its type, which Execute treats as never
        /// supplied unless the matching flag is set.
        /// </summary>
        protected SqlInt64    _idPOSTransaction = SqlInt64.Null;
        protected SqlInt32    _iTillID = SqlInt32.Null;
        protected SqlDateTime    _dTransactionDate = SqlDateTime.Null;
        protected SqlInt32    _iAgentID = SqlInt32.Null;
        protected SqlInt32    _iAgentSessionID = SqlInt32.Null;
        protected SqlInt32    _iTrCodesID = SqlInt32.Null;
        protected SqlInt32    _iAccountID = SqlInt32.Null;
        protected SqlInt32    _iTillTxType = SqlInt32.Null;
        protected SqlString    _cAuditNumber = SqlString.Null;
        protected SqlDouble    _fAmount = SqlDouble.Null;
        protected SqlDouble    _fAmountTendered = SqlDouble.Null;
        protected SqlDouble    _fAmountChange = SqlDouble.Null;
        protected SqlInt32    _branchID = SqlInt32.Null;
        protected SqlInt64    _iInvNumID = SqlInt64.Null;
        protected SqlString    _cTenderCurrencyList = SqlString.Null;

	

        public PostPOSTransaction()
        {
        }

        public int ReturnValue
        {
            get { return _returnValue; }
            internal set { _returnValue = value; }
        }

	


        public int RecordsAffected { get { return _recordsAffected; } } 
        /// <summary>
        /// Serves as input and output: Execute overwrites it with the id the procedure hands back.
        /// That assignment goes through this setter, so the flag is on for any later Execute on the
        /// same instance.
        /// </summary>
        public SqlInt64 idPOSTransaction
        {
            get { return _idPOSTransaction; }
            set
            {
                _idPOSTransaction = value;
                _idPOSTransactionSet = true;
            }
        }
        public SqlInt32 iTillID
        {
            get { return _iTillID; }
            set
            {
                _iTillID = value;
                _iTillIDSet = true;
            }
        }
        public SqlDateTime dTransactionDate
        {
            get { return _dTransactionDate; }
            set
            {
                _dTransactionDate = value;
                _dTransactionDateSet = true;
            }
        }
        public SqlInt32 iAgentID
        {
            get { return _iAgentID; }
            set
            {
                _iAgentID = value;
                _iAgentIDSet = true;
            }
        }
        public SqlInt32 iAgentSessionID
        {
            get { return _iAgentSessionID; }
            set
            {
                _iAgentSessionID = value;
                _iAgentSessionIDSet = true;
            }
        }
        public SqlInt32 iTrCodesID
        {
            get { return _iTrCodesID; }
            set
            {
                _iTrCodesID = value;
                _iTrCodesIDSet = true;
            }
        }
        public SqlInt32 iAccountID
        {
            get { return _iAccountID; }
            set
            {
                _iAccountID = value;
                _iAccountIDSet = true;
            }
        }
        public SqlInt32 iTillTxType
        {
            get { return _iTillTxType; }
            set
            {
                _iTillTxType = value;
                _iTillTxTypeSet = true;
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
        public SqlDouble fAmount
        {
            get { return _fAmount; }
            set
            {
                _fAmount = value;
                _fAmountSet = true;
            }
        }
        public SqlDouble fAmountTendered
        {
            get { return _fAmountTendered; }
            set
            {
                _fAmountTendered = value;
                _fAmountTenderedSet = true;
            }
        }
        public SqlDouble fAmountChange
        {
            get { return _fAmountChange; }
            set
            {
                _fAmountChange = value;
                _fAmountChangeSet = true;
            }
        }
        public SqlInt32 BranchID
        {
            get { return _branchID; }
            set
            {
                _branchID = value;
                _branchIDSet = true;
            }
        }
        public SqlInt64 iInvNumID
        {
            get { return _iInvNumID; }
            set
            {
                _iInvNumID = value;
                _iInvNumIDSet = true;
            }
        }
        public SqlString cTenderCurrencyList
        {
            get { return _cTenderCurrencyList; }
            set
            {
                _cTenderCurrencyList = value;
                _cTenderCurrencyListSet = true;
            }
        }

        /// <summary>
        /// Runs the procedure once per call with a new SqlCommand. It works on the shared
        /// connection and transaction from DatabaseContext, so it takes part in whatever
        /// transaction is active there.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
		    _returnValue = 0;

            // The transaction is also assigned again just before execution, so one set after the
            // parameters are built is still picked up.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            SqlConnection cnn = DatabaseContext.DBConnection;
            try
            {
                cmd.Connection = cnn;
                cmd.CommandText = "[dbo].[_retspPostPOSTransaction]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                // RETURN_VALUE
                SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				// idPOSTransaction
				SqlParameter paramidPOSTransaction = cmd.Parameters.Add("@idPOSTransaction", SqlDbType.BigInt);
				// An id the caller never assigned is sent as output only. An assigned id, even a
				// Null one, is also passed in, and the procedure receives it.
				if (_idPOSTransactionSet) paramidPOSTransaction.Direction = ParameterDirection.InputOutput;
				else paramidPOSTransaction.Direction = ParameterDirection.Output;
				// Never-set and Null gives 0L. Set to SqlInt64.Null gives a database NULL. Set to
				// 42 sends 42.
				if (_idPOSTransactionSet || !idPOSTransaction.IsNull) paramidPOSTransaction.Value = idPOSTransaction; else paramidPOSTransaction.Value = 0L;

				// iTillID
				SqlParameter paramiTillID = cmd.Parameters.Add("@iTillID", SqlDbType.Int);
				paramiTillID.Direction = ParameterDirection.Input;
				// Shows the rule every input below follows. Never assigned and Null sends 0.
				// Explicitly assigned SqlInt32.Null sends NULL. Any non-Null value is sent as is.
				if (_iTillIDSet || !iTillID.IsNull) paramiTillID.Value = iTillID; else paramiTillID.Value = 0;

				// dTransactionDate
				SqlParameter paramdTransactionDate = cmd.Parameters.Add("@dTransactionDate", SqlDbType.DateTime);
				paramdTransactionDate.Direction = ParameterDirection.Input;
				// Unlike the other inputs, a never-set date defaults to the client's local clock
				// at call time, not to a constant.
				if (_dTransactionDateSet || !dTransactionDate.IsNull) paramdTransactionDate.Value = dTransactionDate; else paramdTransactionDate.Value = DateTime.Now;

				// iAgentID
				SqlParameter paramiAgentID = cmd.Parameters.Add("@iAgentID", SqlDbType.Int);
				paramiAgentID.Direction = ParameterDirection.Input;
				if (_iAgentIDSet || !iAgentID.IsNull) paramiAgentID.Value = iAgentID; else paramiAgentID.Value = 0;

				// iAgentSessionID
				SqlParameter paramiAgentSessionID = cmd.Parameters.Add("@iAgentSessionID", SqlDbType.Int);
				paramiAgentSessionID.Direction = ParameterDirection.Input;
				if (_iAgentSessionIDSet || !iAgentSessionID.IsNull) paramiAgentSessionID.Value = iAgentSessionID; else paramiAgentSessionID.Value = 0;

				// iTrCodesID
				SqlParameter paramiTrCodesID = cmd.Parameters.Add("@iTrCodesID", SqlDbType.Int);
				paramiTrCodesID.Direction = ParameterDirection.Input;
				if (_iTrCodesIDSet || !iTrCodesID.IsNull) paramiTrCodesID.Value = iTrCodesID; else paramiTrCodesID.Value = 0;

				// iAccountID
				SqlParameter paramiAccountID = cmd.Parameters.Add("@iAccountID", SqlDbType.Int);
				paramiAccountID.Direction = ParameterDirection.Input;
				if (_iAccountIDSet || !iAccountID.IsNull) paramiAccountID.Value = iAccountID; else paramiAccountID.Value = 0;

				// iTillTxType
				SqlParameter paramiTillTxType = cmd.Parameters.Add("@iTillTxType", SqlDbType.Int);
				paramiTillTxType.Direction = ParameterDirection.Input;
				if (_iTillTxTypeSet || !iTillTxType.IsNull) paramiTillTxType.Value = iTillTxType; else paramiTillTxType.Value = 0;

				// cAuditNumber
				SqlParameter paramcAuditNumber = cmd.Parameters.Add("@cAuditNumber", SqlDbType.VarChar);
				paramcAuditNumber.Direction = ParameterDirection.Input;
				paramcAuditNumber.Size = 50;
				// An unset audit number goes as an empty string. Text longer than the 50-character
				// parameter size is not sent whole.
				if (_cAuditNumberSet || !cAuditNumber.IsNull) paramcAuditNumber.Value = cAuditNumber; else paramcAuditNumber.Value = string.Empty;

				// fAmount
				SqlParameter paramfAmount = cmd.Parameters.Add("@fAmount", SqlDbType.Float);
				paramfAmount.Direction = ParameterDirection.Input;
				paramfAmount.Precision = 15;
				paramfAmount.Scale = 0;
				if (_fAmountSet || !fAmount.IsNull) paramfAmount.Value = fAmount; else paramfAmount.Value = (double)0;
				
				// fAmountTendered
				SqlParameter paramfAmountTendered = cmd.Parameters.Add("@fAmountTendered", SqlDbType.Float);
				paramfAmountTendered.Direction = ParameterDirection.Input;
				paramfAmountTendered.Precision = 15;
				paramfAmountTendered.Scale = 0;
				if (_fAmountTenderedSet || !fAmountTendered.IsNull) paramfAmountTendered.Value = fAmountTendered; else paramfAmountTendered.Value = (double)0;
				
				// fAmountChange
				SqlParameter paramfAmountChange = cmd.Parameters.Add("@fAmountChange", SqlDbType.Float);
				paramfAmountChange.Direction = ParameterDirection.Input;
				paramfAmountChange.Precision = 15;
				paramfAmountChange.Scale = 0;
				if (_fAmountChangeSet || !fAmountChange.IsNull) paramfAmountChange.Value = fAmountChange; else paramfAmountChange.Value = (double)0;
				
				// BranchID
				SqlParameter parambranchID = cmd.Parameters.Add("@BranchID", SqlDbType.Int);
				parambranchID.Direction = ParameterDirection.Input;
				if (_branchIDSet || !BranchID.IsNull) parambranchID.Value = BranchID; else parambranchID.Value = 0;

				// iInvNumID
				SqlParameter paramiInvNumID = cmd.Parameters.Add("@iInvNumID", SqlDbType.BigInt);
				paramiInvNumID.Direction = ParameterDirection.Input;
				if (_iInvNumIDSet || !iInvNumID.IsNull) paramiInvNumID.Value = iInvNumID; else paramiInvNumID.Value = 0;

				// cTenderCurrencyList
				SqlParameter paramcTenderCurrencyList = cmd.Parameters.Add("@cTenderCurrencyList", SqlDbType.NVarChar);
				paramcTenderCurrencyList.Direction = ParameterDirection.Input;
				paramcTenderCurrencyList.Size = int.MaxValue;
				// Same default rule with an empty string. Size is set to int.MaxValue, so this
				// parameter has no practical length cap, unlike the 50-character audit number.
				if (_cTenderCurrencyListSet || !cTenderCurrencyList.IsNull) paramcTenderCurrencyList.Value = cTenderCurrencyList; else paramcTenderCurrencyList.Value = string.Empty;


                System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _retspPostPOSTransaction");

	            // The connection is opened only when it is fully closed, and the method never
	            // closes it. An already-open connection shared with other wrappers stays open
	            // afterwards.
	            if (cnn.State == System.Data.ConnectionState.Closed) cnn.Open();

                if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
                // The finished command, with all parameters, connection and transaction in place,
                // is handed to this hook before it runs or is streamed.
                OnBeforeExecute(cmd);

                // In stream mode the command is recorded instead of run, so the database is not
                // touched and _recordsAffected is left unchanged.
                if (Defaults.OutputSqlToStream) 
		            Defaults.AddCommandToStream(cmd);
                else
                    _recordsAffected = cmd.ExecuteNonQuery();

                // The cast assumes the return parameter holds a boxed int. A null or DBNull value
                // leaves the 0 set at the top of the method.
                if (paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != DBNull.Value)
                    _returnValue = (int)paramRETURN_VALUE.Value;

				// A DBNull output becomes SqlInt64.Null. Reading SqlValue keeps the SQL type, so
				// no CLR conversion is needed. Because this uses the property setter, the id flag
				// is marked as set.
				if (paramidPOSTransaction != null && paramidPOSTransaction.Value != null)
				{
					if (paramidPOSTransaction.Value != DBNull.Value)
						idPOSTransaction = (SqlInt64)paramidPOSTransaction.SqlValue;
					else
						idPOSTransaction = SqlInt64.Null;
				}
				else
					idPOSTransaction = SqlInt64.Null;
			}
            finally
            {
				// The command is disposed even when execution throws. The output id and return
				// code are copied back only when no exception occurred.
				cmd.Dispose();
            }
        }

	    /// <summary>
	    /// Assigns every property, so all set-flags are on. A Null argument therefore reaches the
	    /// procedure as NULL, including the date, which would otherwise default to the current
	    /// time. The id is always sent as input-output.
	    /// </summary>
	    public static void Exec(
		    SqlInt32 iTillID
		    , SqlDateTime dTransactionDate
		    , SqlInt32 iAgentID
		    , SqlInt32 iAgentSessionID
		    , SqlInt32 iTrCodesID
		    , SqlInt32 iAccountID
		    , SqlInt32 iTillTxType
		    , SqlString cAuditNumber
		    , SqlDouble fAmount
		    , SqlDouble fAmountTendered
		    , SqlDouble fAmountChange
		    , SqlInt32 branchID
		    , SqlInt64 iInvNumID
		    , SqlString cTenderCurrencyList
		    , ref SqlInt64 idPOSTransaction
		    )
	    {
		    PostPOSTransaction spw = new PostPOSTransaction();
	    	spw.idPOSTransaction = idPOSTransaction;
			spw.iTillID = iTillID;
			spw.dTransactionDate = dTransactionDate;
			spw.iAgentID = iAgentID;
			spw.iAgentSessionID = iAgentSessionID;
			spw.iTrCodesID = iTrCodesID;
			spw.iAccountID = iAccountID;
			spw.iTillTxType = iTillTxType;
			spw.cAuditNumber = cAuditNumber;
			spw.fAmount = fAmount;
			spw.fAmountTendered = fAmountTendered;
			spw.fAmountChange = fAmountChange;
			spw.BranchID = branchID;
			spw.iInvNumID = iInvNumID;
			spw.cTenderCurrencyList = cTenderCurrencyList;
		    spw.Execute();
		    // Copies the id the procedure returned into the caller's variable. The return code and
		    // row count of this temporary instance are discarded.
		    idPOSTransaction = spw.idPOSTransaction;
	    }

        /// <summary>
        /// Shallow copy: values, set-flags, return code and row count all carry over, so a clone
        /// executes with the same parameters as the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        
    }
}
