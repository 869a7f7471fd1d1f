/*
 * Records a point-of-sale deposit by calling the _retspPostPOSDeposit stored procedure once per
 * Execute call. A caller fills the six typed parameter properties, or passes them all to the
 * static Exec. Execute then builds a SqlCommand on the shared DatabaseContext connection and
 * transaction, sends each value, and puts 0 in place of any parameter that was never assigned. The
 * command is either run or written to the Defaults SQL stream. The procedure's return value and
 * the affected row count stay on the instance for the caller to read afterwards.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    using SyreTra.Internal;

    /// <summary>
    /// Wrapper for _retspPostPOSDeposit
    /// </summary>
    internal class PostPOSDeposit : SprocWrapperBase, ICloneable
    {
        #region Parameters and output values
        /// <summary>
        /// Starts at -1 and changes only when ExecuteNonQuery runs. In SQL-output mode it keeps
        /// whatever value it held before.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Execute resets this to 0 before every call, so a run that returns no value reads as 0
        /// rather than the previous result.
        /// </summary>
        protected int _returnValue = 0;
        /// <summary>
        /// Each SqlType field starts as Null and has a companion Set flag. Execute uses the flag to
        /// tell a Null that was never assigned, which is sent as 0, from a Null the caller chose to
        /// send.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32 _idInvoiceDeposits = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _idInvoiceDepositsSet = false;
        protected System.Data.SqlTypes.SqlInt64 _iInvoiceID = System.Data.SqlTypes.SqlInt64.Null;
        protected bool _iInvoiceIDSet = false;
        protected System.Data.SqlTypes.SqlDouble _fDepositAmount = System.Data.SqlTypes.SqlDouble.Null;
        protected bool _fDepositAmountSet = false;
        protected System.Data.SqlTypes.SqlDouble _fUnallocatedAmount = System.Data.SqlTypes.SqlDouble.Null;
        protected bool _fUnallocatedAmountSet = false;
        protected System.Data.SqlTypes.SqlInt64 _iPostARID = System.Data.SqlTypes.SqlInt64.Null;
        protected bool _iPostARIDSet = false;
        protected System.Data.SqlTypes.SqlInt32 _branchID = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _branchIDSet = false;
        #endregion

        /// <summary>
        /// Nothing is initialised here, so every parameter starts unset and would be sent as 0.
        /// </summary>
        public PostPOSDeposit()
        {
        }
        #region Output Values
        /// <summary>
        /// Holds the integer from the procedure's RETURN statement after the last Execute. The
        /// setter is internal, so only code in this assembly can overwrite it.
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
        /// The number of rows ExecuteNonQuery reported, or -1 if the command has not run on this
        /// instance.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// See database for details
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 idInvoiceDeposits
        {
            get
            {
                return _idInvoiceDeposits;
            }
            set
            {
                _idInvoiceDeposits = value;
                // The flag is raised even when value is SqlInt32.Null. That explicit Null then
                // reaches the procedure as a database NULL instead of the default 0.
                _idInvoiceDepositsSet = true;
            }
        }
                
        
        /// <summary>
        /// See database for details
        /// </summary>
        public System.Data.SqlTypes.SqlInt64 iInvoiceID
        {
            get
            {
                return _iInvoiceID;
            }
            set
            {
                _iInvoiceID = value;
                _iInvoiceIDSet = true;
            }
        }
                
        
        /// <summary>
        /// See database for details
        /// </summary>
        public System.Data.SqlTypes.SqlDouble fDepositAmount
        {
            get
            {
                return _fDepositAmount;
            }
            set
            {
                _fDepositAmount = value;
                _fDepositAmountSet = true;
            }
        }
                
        
        /// <summary>
        /// See database for details
        /// </summary>
        public System.Data.SqlTypes.SqlDouble fUnallocatedAmount
        {
            get
            {
                return _fUnallocatedAmount;
            }
            set
            {
                _fUnallocatedAmount = value;
                _fUnallocatedAmountSet = true;
            }
        }
                
        
        /// <summary>
        /// See database for details
        /// </summary>
        public System.Data.SqlTypes.SqlInt64 iPostARID
        {
            get
            {
                return _iPostARID;
            }
            set
            {
                _iPostARID = value;
                _iPostARIDSet = true;
            }
        }
                
        
        /// <summary>
        /// See database for details
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 BranchID
        {
            get
            {
                return _branchID;
            }
            set
            {
                _branchID = value;
                _branchIDSet = true;
            }
        }
        #endregion

        public virtual void Execute()
        {
            SqlCommand myCommand = new SqlCommand();
            _returnValue = 0;
            // The ambient transaction is attached here, and again just before execution. A command
            // run on a connection that has an open transaction must be enlisted in it, or
            // SqlClient refuses to execute it.
            if(DatabaseContext.DBTransaction != null)
            {
                myCommand.Transaction = DatabaseContext.DBTransaction;
            }
            // The connection belongs to DatabaseContext and is shared with other wrappers. This
            // method opens it if needed but never closes it.
            SqlConnection con = DatabaseContext.DBConnection;
            try
            {
                myCommand.Connection = con;
                myCommand.CommandText = "[dbo].[_retspPostPOSDeposit]";
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
                SqlParameter extraParam;
                // The return-value parameter is added first. Its Value is read back after
                // execution to fill ReturnValue.
                extraParam = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                extraParam.Direction = ParameterDirection.ReturnValue;

                {// @idInvoiceDeposits
                    SqlParameter param = myCommand.Parameters.Add("@idInvoiceDeposits", SqlDbType.Int);
                    param.Direction = ParameterDirection.Input;
                    // The Set flag is the deciding test, because the field starts as Null and only
                    // the setter changes it here. A Null that was assigned therefore goes through
                    // as NULL, not 0.
                    if(_idInvoiceDepositsSet || !idInvoiceDeposits.IsNull)
                    {
                        param.Value = idInvoiceDeposits;
                    }
                    else
                    {
                        param.Value = 0;
                    }
                }

                {// @iInvoiceID
                    SqlParameter param = myCommand.Parameters.Add("@iInvoiceID", SqlDbType.BigInt);
                    param.Direction = ParameterDirection.Input;
                    if(_iInvoiceIDSet || !iInvoiceID.IsNull)
                    {
                        param.Value = iInvoiceID;
                    }
                    else
                    {
                        param.Value = 0;
                    }
                }

                {// @fDepositAmount
                    SqlParameter param = myCommand.Parameters.Add("@fDepositAmount", SqlDbType.Float);
                    param.Direction = ParameterDirection.Input;
                    param.Precision = 15;
                    // Precision and Scale are set on the float parameter together with its
                    // SqlDbType.
                    param.Scale = 0;
                    if(_fDepositAmountSet || !fDepositAmount.IsNull)
                    {
                        param.Value = fDepositAmount;
                    }
                    else
                    {
                        // The fallback is a double literal, so the default value has the same CLR
                        // type as the Float parameter it fills.
                        param.Value = 0d;
                    }
                }

                {// @fUnallocatedAmount
                    SqlParameter param = myCommand.Parameters.Add("@fUnallocatedAmount", SqlDbType.Float);
                    param.Direction = ParameterDirection.Input;
                    param.Precision = 15;
                    param.Scale = 0;
                    if(_fUnallocatedAmountSet || !fUnallocatedAmount.IsNull)
                    {
                        param.Value = fUnallocatedAmount;
                    }
                    else
                    {
                        // A never-assigned unallocated amount is sent as 0.0, the same way as the
                        // deposit amount.
                        param.Value = 0d;
                    }
                }

                {// @iPostARID
                    SqlParameter param = myCommand.Parameters.Add("@iPostARID", SqlDbType.BigInt);
                    param.Direction = ParameterDirection.Input;
                    if(_iPostARIDSet || !iPostARID.IsNull)
                    {
                        param.Value = iPostARID;
                    }
                    else
                    {
                        // When no receivables posting id was assigned, @iPostARID is sent as 0.
                        param.Value = 0;
                    }
                }

                {// @BranchID
                    SqlParameter param = myCommand.Parameters.Add("@BranchID", SqlDbType.Int);
                    param.Direction = ParameterDirection.Input;
                    if(_branchIDSet || !BranchID.IsNull)
                    {
                        param.Value = BranchID;
                    }
                    else
                    {
                        param.Value = 0;
                    }
                }
                System.Diagnostics.Trace.WriteLineIf((Defaults.TraceSwitch.TraceVerbose), "Executing _retspPostPOSDeposit");
                // The connection is opened only if it is closed. It is left open after the call so
                // later commands on the same context can reuse it.
                if(con.State == System.Data.ConnectionState.Closed)
                    con.Open();
                // The transaction is read again after the connection is opened, in case
                // DatabaseContext now holds one.
                if (DatabaseContext.DBTransaction != null)
                {
                    myCommand.Transaction = DatabaseContext.DBTransaction;
                }
                // This hook in the base class receives the fully built command before it is either
                // run or written out.
                OnBeforeExecute(myCommand);
                // In SQL-output mode the command is recorded instead of run. The return parameter
                // then gets no value, so ReturnValue stays 0 and RecordsAffected is unchanged.
                if (Defaults.OutputSqlToStream)
                {
                    Defaults.AddCommandToStream(myCommand);
                }
                else
                {
                    _recordsAffected = myCommand.ExecuteNonQuery();
                }

                // The cast runs only when the server actually supplied a return value.
                if (extraParam.Value != null && extraParam.Value != DBNull.Value)
                {
                    _returnValue = (int)extraParam.Value;
                }
            }
            finally
            {
                // Only the command is disposed. The shared connection and transaction remain owned
                // by DatabaseContext.
                myCommand.Dispose();
                }
        }

        /// <summary>
        /// Every argument goes through its setter, which marks all six parameters as set. A
        /// SqlXxx.Null argument is therefore sent as NULL, never 0. ReturnValue and RecordsAffected
        /// are not available to the caller, because the instance is discarded.
        /// </summary>
        public static void Exec(
            System.Data.SqlTypes.SqlInt32 idInvoiceDeposits, 
            System.Data.SqlTypes.SqlInt64 iInvoiceID, 
            System.Data.SqlTypes.SqlDouble fDepositAmount, 
            System.Data.SqlTypes.SqlDouble fUnallocatedAmount, 
            System.Data.SqlTypes.SqlInt64 iPostARID, 
            System.Data.SqlTypes.SqlInt32 branchID
            )
        {
            PostPOSDeposit myPostPOSDeposit = new PostPOSDeposit();
            myPostPOSDeposit.idInvoiceDeposits = idInvoiceDeposits;
            myPostPOSDeposit.iInvoiceID = iInvoiceID;
            myPostPOSDeposit.fDepositAmount = fDepositAmount;
            myPostPOSDeposit.fUnallocatedAmount = fUnallocatedAmount;
            myPostPOSDeposit.iPostARID = iPostARID;
            myPostPOSDeposit.BranchID = branchID;

            myPostPOSDeposit.Execute();
        }

        #region ICloneable Members

        public object Clone()
        {
            // This is a shallow copy. All the fields are value types, so the clone gets its own
            // values, Set flags and results, and can be changed and executed on its own.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
