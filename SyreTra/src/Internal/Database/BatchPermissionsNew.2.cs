namespace SyreTra.Internal.Database
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

/// <summary>
/// Wrapper class for the [_espBatchPermissionsNew] stored procedure.
/// </summary>
internal class BatchPermissionsNew: SprocWrapperBase, ICloneable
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
	/// Indicates whether BatchType has been set by the caller or not.
	/// </summary>
	protected bool _batchTypeSet;

	/// <summary>
	/// Indicates whether AgentPermCreated has been set by the caller or not.
	/// </summary>
	protected bool _agentPermCreatedSet;

	/// <summary>
	/// Indicates whether AgentID has been set by the caller or not.
	/// </summary>
	protected bool _agentIDSet;

	/// <summary>
	/// Indicates whether PermissionType has been set by the caller or not.
	/// </summary>
	protected bool _permissionTypeSet;

	/// <summary>
	/// Indicates whether the stored procedure has been executed.
	/// </summary>
	protected int _recordsAffected = -1;

	/// <summary>
	/// Holder field for BatchID.
	/// </summary>
	protected SqlInt32 _batchID = SqlInt32.Null;

	/// <summary>
	/// Holder field for BatchType.
	/// </summary>
	protected SqlString _batchType = SqlString.Null;

	/// <summary>
	/// Holder field for AgentPermCreated.
	/// </summary>
	protected SqlInt32 _agentPermCreated = SqlInt32.Null;

	/// <summary>
	/// Holder field for AgentID.
	/// </summary>
	protected SqlInt32 _agentID = SqlInt32.Null;

	/// <summary>
	/// Holder field for PermissionType.
	/// </summary>
	protected SqlInt32 _permissionType = SqlInt32.Null;


	/// <summary>
	/// Create a new BatchPermissionsNew object.
	/// </summary>
	public BatchPermissionsNew()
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
	public SqlString BatchType
	{
		get
		{
			return _batchType;
		}
		set
		{
			_batchType = value;
			_batchTypeSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 AgentPermCreated
	{
		get
		{
			return _agentPermCreated;
		}
		set
		{
			_agentPermCreated = value;
			_agentPermCreatedSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 AgentID
	{
		get
		{
			return _agentID;
		}
		set
		{
			_agentID = value;
			_agentIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 PermissionType
	{
		get
		{
			return _permissionType;
		}
		set
		{
			_permissionType = value;
			_permissionTypeSet = true;
		}
	}


	/// <summary>
	/// Execute the stored procedure.
	/// </summary>
	public virtual void Execute()
	{
		SqlCommand cmd = new SqlCommand();
		_returnValue = 0;

		
		if (DatabaseContext.DBTransaction != null) 
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		SqlConnection conn = DatabaseContext.DBConnection;

		try
		{	
			cmd.Connection     = conn;
			cmd.CommandText    = "[dbo].[_espBatchPermissionsNew]";
			cmd.CommandType    = CommandType.StoredProcedure;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlParameter param;

			SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			returnParam.Direction = ParameterDirection.ReturnValue;

			param           = cmd.Parameters.Add("@BatchID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			// Set properties, Null included, are sent as given. Unset ones fall back to 0 or an
			// empty string.
			if (_batchIDSet || !BatchID.IsNull) param.Value = BatchID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@BatchType", SqlDbType.VarChar);
			param.Direction = ParameterDirection.Input;
			// BatchType is sent as VarChar(1), so only the first character of a longer input
			// string is sent.
			param.Size      = 1;
			// An unset BatchType goes as an empty string, and an explicit Null goes as DB NULL.
			if (_batchTypeSet || !BatchType.IsNull) param.Value = BatchType;
			else param.Value = string.Empty; 

			param           = cmd.Parameters.Add("@AgentPermCreated", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			// AgentPermCreated, AgentID and PermissionType each default to 0 when not set.
			if (_agentPermCreatedSet || !AgentPermCreated.IsNull) param.Value = AgentPermCreated;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@AgentID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_agentIDSet || !AgentID.IsNull) param.Value = AgentID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@PermissionType", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			// The shared BatchPermissionType enum uses 0 for AllAgentsAndGroups, so an unset
			// PermissionType sends that same number.
			if (_permissionTypeSet || !PermissionType.IsNull) param.Value = PermissionType;
			else param.Value = 0;

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espBatchPermissionsNew");

			// The connection is opened on demand and left open for later calls on the same
			// context.
			if (conn.State == ConnectionState.Closed) conn.Open();

			// The transaction is reattached after the open, matching the check before it.
			if (DatabaseContext.DBTransaction != null) 
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			OnBeforeExecute(cmd);

			// In stream mode the procedure is not run. RecordsAffected stays -1 and ReturnValue
			// stays 0.
			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(cmd);
			} 
			else 
			{
				_recordsAffected = cmd.ExecuteNonQuery();
			}

			// A missing or DBNull status leaves ReturnValue at 0.
			if (returnParam.Value != null && returnParam.Value != DBNull.Value) _returnValue = (int)returnParam.Value;
			


		}
		finally
		{
			cmd.Dispose();
		}
	}


	/// <summary>
	/// Run the [_espBatchPermissionsNew] stored procedure with the supplied parameters.
	/// </summary>
	/// <param name="batchID">[Not documented]</param>
	/// <param name="batchType">[Not documented]</param>
	/// <param name="agentPermCreated">[Not documented]</param>
	/// <param name="agentID">[Not documented]</param>
	/// <param name="permissionType">[Not documented]</param>
	public static void Exec
	( SqlInt32 batchID
	,SqlString batchType
	,SqlInt32 agentPermCreated
	,SqlInt32 agentID
	,SqlInt32 permissionType
	)
	{
		// Exec marks every parameter as set, so Null arguments bypass the defaults and go as DB
		// NULL.
		BatchPermissionsNew cmd = new BatchPermissionsNew();

		cmd.BatchID = batchID;
		cmd.BatchType = batchType;
		cmd.AgentPermCreated = agentPermCreated;
		cmd.AgentID = agentID;
		cmd.PermissionType = permissionType;
		cmd.Execute();
	}

	/// <summary>
	/// Shallow copy the object using System.Object's MemberwiseClone.
	/// </summary>
	/// <returns>A shallow copy of this object.</returns>
	public object Clone()
	{
		// The clone copies the set flags, so it sends exactly the values this instance would.
		return MemberwiseClone();
	}
}

}
