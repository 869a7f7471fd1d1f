/*
 * Runs the _espARAPBatchCreateHistory stored procedure once with a batch ID, an action type, an
 * agent ID and a batch reference of up to 50 characters. Values come in through flagged properties
 * or through the static Exec. Execute then builds a fresh command on the shared DatabaseContext
 * connection and transaction. The procedure's return code ends up in ReturnValue and the row count
 * in RecordsAffected, unless commands are being written to the output stream instead of executed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class provides access to the _espARAPBatchCreateHistory stored procedure.
	/// </summary>
	internal  class ARAPBatchCreateHistory : SprocWrapperBase, System.ICloneable 
	{
		#region Member Variables

		/// <summary>Variable to store the _recordsAffected value in. Accessed through the RecordsAffected property.</summary>
		protected int _recordsAffected = -1;

		/// <summary>Variable to store the _returnValue value in. Accessed through the ReturnValue property.</summary>
		protected int _returnValue = 0;

		/// <summary>Variable to store the _batchID value in. Accessed through the BatchID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _batchID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the BatchID property.</summary>
		protected bool _batchIDSet = false;
		/// <summary>Variable to store the _iActionType value in. Accessed through the iActionType property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _iActionType = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the iActionType property.</summary>
		protected bool _iActionTypeSet = false;
		/// <summary>Variable to store the _iAgentID value in. Accessed through the iAgentID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _iAgentID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the iAgentID property.</summary>
		protected bool _iAgentIDSet = false;
		/// <summary>Variable to store the _cBatchReference value in. Accessed through the cBatchReference property.</summary>
		protected System.Data.SqlTypes.SqlString _cBatchReference = System.Data.SqlTypes.SqlString.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the cBatchReference property.</summary>
		protected bool _cBatchReferenceSet = false;
		#endregion
		#region Constructors
		/// <summary>Empty Constructor.</summary>
		public ARAPBatchCreateHistory()
		{
		}
		#endregion
		#region Properties
		/// <summary>Gets the ReturnValue property value which is the return code from the sproc wrapper call.</summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
			// Only Execute's own reset and read-back normally change this; a value assigned here
			// is replaced on the next Execute.
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>Gets the number of rows affected by this sproc wrapper call.</summary>
		public int RecordsAffected
		{
			// Stays -1 until a real execution happens; stream-output mode never updates it.
			get
			{
				return _recordsAffected;
			}
		}

		/// <summary>Gets or sets the value to be supplied to the BatchID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  BatchID
		{
			get
			{
				return _batchID;
			}
			set
			{
				// Setting the flag, even for SqlInt32.Null, makes Execute send the assigned value,
				// so an explicit null reaches the procedure as NULL instead of 0.
				_batchID = value;
				_batchIDSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the iActionType parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  iActionType
		{
			get
			{
				return _iActionType;
			}
			set
			{
				_iActionType = value;
				_iActionTypeSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the iAgentID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  iAgentID
		{
			get
			{
				return _iAgentID;
			}
			set
			{
				_iAgentID = value;
				_iAgentIDSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the cBatchReference parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlString  cBatchReference
		{
			get
			{
				return _cBatchReference;
			}
			set
			{
				_cBatchReference = value;
				_cBatchReferenceSet = true;
			}
		}

		#endregion
		#region Public Methods
		/// <summary>Executes the sproc wrapper against a database using the properties on this object instance as parameters.</summary>
		public virtual void Execute()
		{

			SqlCommand cmd = new SqlCommand();
			// Cleared first so that an empty return parameter leaves 0 rather than the result of a
			// previous run.
			_returnValue = 0;
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// The shared connection is only borrowed; the finally block disposes the command and
			// leaves the connection open.
			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;

				cmd.CommandText = "[dbo].[_espARAPBatchCreateHistory]";

				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterBatchID = cmd.Parameters.Add("@BatchID", System.Data.SqlDbType.Int);
				parameterBatchID.Direction = System.Data.ParameterDirection.Input;
				// Untouched, null properties fall back to defaults. Example: a new instance with
				// only BatchID = 12 set sends @BatchID 12, @iActionType 0, @iAgentID 0 and an
				// empty @cBatchReference.
				if(_batchIDSet || !this.BatchID.IsNull)
				{
					parameterBatchID.Value = this.BatchID;
				}
				else
				{
					parameterBatchID.Value = 0;
				}

				SqlParameter parameterActionType = cmd.Parameters.Add("@iActionType", System.Data.SqlDbType.Int);
				parameterActionType.Direction = System.Data.ParameterDirection.Input;
				if(_iActionTypeSet || !this.iActionType.IsNull)
				{
					parameterActionType.Value = this.iActionType;
				}
				else
				{
					parameterActionType.Value = 0;
				}

				SqlParameter parameterAgentID = cmd.Parameters.Add("@iAgentID", System.Data.SqlDbType.Int);
				parameterAgentID.Direction = System.Data.ParameterDirection.Input;
				if(_iAgentIDSet || !this.iAgentID.IsNull)
				{
					parameterAgentID.Value = this.iAgentID;
				}
				else
				{
					parameterAgentID.Value = 0;
				}

				SqlParameter parameterBatchReference = cmd.Parameters.Add("@cBatchReference", System.Data.SqlDbType.VarChar);
				parameterBatchReference.Direction = System.Data.ParameterDirection.Input;
				// The declared varchar length is 50, and SqlClient truncates a longer input value
				// to that size instead of failing, so a 60-character reference arrives as its
				// first 50 characters.
				parameterBatchReference.Size = 50;
				if(_cBatchReferenceSet || !this.cBatchReference.IsNull)
				{
					parameterBatchReference.Value = this.cBatchReference;
				}
				else
				{
					// An untouched reference is sent as an empty string, not NULL, so the
					// procedure cannot tell an unset reference from an empty one.
					parameterBatchReference.Value = string.Empty;
				}

				System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espARAPBatchCreateHistory");
				if(conn.State == System.Data.ConnectionState.Closed) conn.Open();
				// The transaction is taken from DatabaseContext again after the connection is
				// opened, so the command runs under whatever transaction the context holds now.
				if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				OnBeforeExecute(cmd);
				// When commands go to the output stream, nothing is executed and RecordsAffected
				// and ReturnValue keep their earlier values.
				if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
				else _recordsAffected = cmd.ExecuteNonQuery();
				// The null and DBNull checks guard the int cast when the procedure returned no
				// value.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != System.DBNull.Value)
				{
					_returnValue = ((int)(parameterRETURN_VALUE.Value));
				}

			}
			finally
			{
				// Disposes only the command, even when execution throws; the exception still
				// propagates.
				cmd.Dispose();
			}
		}
		#endregion
		#region Static Methods
		/// <summary>Executes the _espARAPBatchCreateHistory sproc wrapper against a database without the need to construct an instance of this class.</summary>
		public static void Exec(System.Data.SqlTypes.SqlInt32 batchID, System.Data.SqlTypes.SqlInt32 iActionType, System.Data.SqlTypes.SqlInt32 iAgentID, System.Data.SqlTypes.SqlString cBatchReference)
		{
			// Exec assigns all four properties, so null arguments are sent as NULL rather than the
			// 0 or empty-string defaults, and the return code is not passed back to the caller.
			ARAPBatchCreateHistory sprocObject = new ARAPBatchCreateHistory();

			sprocObject.BatchID = batchID;
			sprocObject.iActionType = iActionType;
			sprocObject.iAgentID = iAgentID;
			sprocObject.cBatchReference = cBatchReference;
			sprocObject.Execute();
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// The clone copies the values and Set flags, so executing it sends the same parameters as
		/// the original.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}
}
