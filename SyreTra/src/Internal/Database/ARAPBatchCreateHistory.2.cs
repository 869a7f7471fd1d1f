namespace SyreTra.Internal.Database
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

/// <summary>
/// Wrapper class for the [_espARAPBatchCreateHistory] stored procedure.
/// </summary>
internal class ARAPBatchCreateHistory: SprocWrapperBase, ICloneable
{
	/// <summary>
	/// Stored procedure return value holder.
	/// </summary>
	protected int _returnValue;

	/// <summary>
	/// Indicates whether BatchID has been set by the caller or not.
	/// </summary>
	protected bool _batchIDSet;

	/// <summary>
	/// Indicates whether iActionType has been set by the caller or not.
	/// </summary>
	protected bool _iActionTypeSet;

	/// <summary>
	/// Indicates whether iAgentID has been set by the caller or not.
	/// </summary>
	protected bool _iAgentIDSet;

	/// <summary>
	/// Indicates whether cBatchReference has been set by the caller or not.
	/// </summary>
	protected bool _cBatchReferenceSet;

	/// <summary>
	/// Indicates whether the stored procedure has been executed.
	/// </summary>
	protected int _recordsAffected = -1;

	/// <summary>
	/// Holder field for BatchID.
	/// </summary>
	protected SqlInt32 _batchID = SqlInt32.Null;

	/// <summary>
	/// Holder field for iActionType.
	/// </summary>
	protected SqlInt32 _iActionType = SqlInt32.Null;

	/// <summary>
	/// Holder field for iAgentID.
	/// </summary>
	protected SqlInt32 _iAgentID = SqlInt32.Null;

	/// <summary>
	/// Holder field for cBatchReference.
	/// </summary>
	protected SqlString _cBatchReference = SqlString.Null;


	/// <summary>
	/// Create a new ARAPBatchCreateHistory object.
	/// </summary>
	public ARAPBatchCreateHistory()
	{
	}


	/// <summary>
	/// Return value property for holding the stored procedures return value.
	/// </summary>
	/// <value>The return value.</value>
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
	/// Number of records affected property.
	/// </summary>
	/// <value>Number of records affected.</value>
	public int RecordsAffected
	{
		get
		{
			return _recordsAffected;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 BatchID
	{
		get
		{
			return _batchID;
		}
		set
		{
			_batchID = value;
			_batchIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 iActionType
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

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 iAgentID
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

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlString cBatchReference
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


	/// <summary>
	/// Execute the stored procedure.
	/// </summary>
	public virtual void Execute()
	{
		SqlCommand cmd = new SqlCommand();
		// ReturnValue is reset per call, so a failed or stream-only run reports 0, not a stale
		// value.
		_returnValue = 0;

		
		// The ambient transaction is attached here and again after the connection opens, so a
		// transaction present at either point applies.
		if (DatabaseContext.DBTransaction != null) 
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		SqlConnection conn = DatabaseContext.DBConnection;

		try
		{	
			cmd.Connection     = conn;
			cmd.CommandText    = "[dbo].[_espARAPBatchCreateHistory]";
			cmd.CommandType    = CommandType.StoredProcedure;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlParameter param;

			SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			returnParam.Direction = ParameterDirection.ReturnValue;

			param           = cmd.Parameters.Add("@BatchID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			// Setting BatchID, even to Null, sends it as given. If it was never set, 0 is sent.
			if (_batchIDSet || !BatchID.IsNull) param.Value = BatchID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@iActionType", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_iActionTypeSet || !iActionType.IsNull) param.Value = iActionType;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@iAgentID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_iAgentIDSet || !iAgentID.IsNull) param.Value = iAgentID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@cBatchReference", SqlDbType.VarChar);
			param.Direction = ParameterDirection.Input;
			// The reference is sent as VarChar(50), and longer input values are cut to 50
			// characters when the parameter is sent.
			param.Size      = 50;
			// An unset reference goes as an empty string, while an explicit SqlString.Null goes as
			// DB NULL.
			if (_cBatchReferenceSet || !cBatchReference.IsNull) param.Value = cBatchReference;
			else param.Value = string.Empty; 

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espARAPBatchCreateHistory");

			// The connection is opened on demand and left open afterwards for other wrappers on
			// the same context.
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null) 
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			OnBeforeExecute(cmd);

			// When commands go to the output stream, nothing runs and RecordsAffected keeps its
			// initial -1.
			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(cmd);
			} 
			else 
			{
				_recordsAffected = cmd.ExecuteNonQuery();
			}

			// The return status is only meaningful after ExecuteNonQuery has run. Otherwise it
			// stays 0.
			if (returnParam.Value != null && returnParam.Value != DBNull.Value) _returnValue = (int)returnParam.Value;
			


		}
		finally
		{
			cmd.Dispose();
		}
	}


	/// <summary>
	/// Run the [_espARAPBatchCreateHistory] stored procedure with the supplied parameters.
	/// </summary>
	/// <param name="batchID">[Not documented]</param>
	/// <param name="iActionType">[Not documented]</param>
	/// <param name="iAgentID">[Not documented]</param>
	/// <param name="cBatchReference">[Not documented]</param>
	public static void Exec
	( SqlInt32 batchID
	,SqlInt32 iActionType
	,SqlInt32 iAgentID
	,SqlString cBatchReference
	)
	{
		// Exec marks every parameter as set, so Null arguments are sent as DB NULL, not as the
		// defaults of 0 or empty string.
		ARAPBatchCreateHistory cmd = new ARAPBatchCreateHistory();

		cmd.BatchID = batchID;
		cmd.iActionType = iActionType;
		cmd.iAgentID = iAgentID;
		cmd.cBatchReference = cBatchReference;
		cmd.Execute();
	}

	/// <summary>
	/// Shallow copy the object using System.Object's MemberwiseClone.
	/// </summary>
	/// <returns>A shallow copy of this object.</returns>
	public object Clone()
	{
		return MemberwiseClone();
	}
}

}
