namespace SyreTra.Internal.Database
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

/// <summary>
/// Wrapper class for the [_pStatistics] stored procedure.
/// </summary>
internal class PostStatistics: SprocWrapperBase, ICloneable
{
	/// <summary>
	/// Stored procedure return value holder.
	/// </summary>
	protected int _returnValue;

	/// <summary>
	/// Indicates whether idStats has been set by the caller or not.
	/// </summary>
	protected bool _idStatsSet;

	/// <summary>
	/// Indicates whether dDTStamp has been set by the caller or not.
	/// </summary>
	protected bool _dDTStampSet;

	/// <summary>
	/// Indicates whether xContainer has been set by the caller or not.
	/// </summary>
	protected bool _xContainerSet;

	/// <summary>
	/// Indicates whether the stored procedure has been executed.
	/// </summary>
	protected int _recordsAffected = -1;

	/// <summary>
	/// Holder field for idStats.
	/// </summary>
	protected SqlInt64 _idStats = SqlInt64.Null;

	/// <summary>
	/// Holder field for dDTStamp.
	/// </summary>
	protected SqlDateTime _dDTStamp = SqlDateTime.Null;

	/// <summary>
	/// Holder field for xContainer.
	/// </summary>
	protected SqlXml _xContainer = SqlXml.Null;


	/// <summary>
	/// Create a new PostStatistics object.
	/// </summary>
	public PostStatistics()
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
	public SqlInt64 idStats
	{
		get
		{
			return _idStats;
		}
		set
		{
			_idStats = value;
			_idStatsSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlDateTime dDTStamp
	{
		get
		{
			return _dDTStamp;
		}
		set
		{
			_dDTStamp = value;
			_dDTStampSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlXml xContainer
	{
		get
		{
			return _xContainer;
		}
		set
		{
			_xContainer = value;
			_xContainerSet = true;
		}
	}


	/// <summary>
	/// Execute the stored procedure.
	/// </summary>
	public virtual void Execute()
	{
		SqlCommand cmd = new SqlCommand();
		_returnValue = 0;

		
		// This procedure runs on the common database connection and transaction, not the company
		// database ones the other wrappers use.
		if (DatabaseContext.CommonDBTransaction != null) 
		{
			cmd.Transaction = DatabaseContext.CommonDBTransaction;
		}

		SqlConnection conn = DatabaseContext.CommonDBConnection;

		try
		{	
			cmd.Connection     = conn;
			cmd.CommandText    = "[dbo].[_pStatistics]";
			cmd.CommandType    = CommandType.StoredProcedure;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlParameter param;

			SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			returnParam.Direction = ParameterDirection.ReturnValue;

			// idStats is a 64-bit value, and an unset one is sent as 0.
			param           = cmd.Parameters.Add("@idStats", SqlDbType.BigInt);
			param.Direction = ParameterDirection.Input;
			if (_idStatsSet || !idStats.IsNull) param.Value = idStats;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@dDTStamp", SqlDbType.DateTime);
			param.Direction = ParameterDirection.Input;
			// An unset time stamp becomes the local DateTime.Now at the moment the parameters are
			// built, not UTC.
			if (_dDTStampSet || !dDTStamp.IsNull) param.Value = dDTStamp;
			else param.Value = DateTime.Now; 

			param           = cmd.Parameters.Add("@xContainer", SqlDbType.Xml);
			param.Direction = ParameterDirection.Input;
			// An unset xContainer is passed as a null reference.
			if (_xContainerSet || !xContainer.IsNull) param.Value = xContainer;
			else param.Value = null; 

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _pStatistics");

			// The common connection is opened only if it is closed and is left open after the
			// call.
			if (conn.State == ConnectionState.Closed) conn.Open();

			// The common transaction is reattached after opening, so a transaction present at that
			// point is used.
			if (DatabaseContext.CommonDBTransaction != null) 
			{
				cmd.Transaction = DatabaseContext.CommonDBTransaction;
			}

			OnBeforeExecute(cmd);

			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(cmd);
			} 
			else 
			{
				_recordsAffected = cmd.ExecuteNonQuery();
			}

			// ReturnValue stays 0 when output goes to the stream or the procedure returns no
			// status.
			if (returnParam.Value != null && returnParam.Value != DBNull.Value) _returnValue = (int)returnParam.Value;
			


		}
		finally
		{
			cmd.Dispose();
		}
	}


	/// <summary>
	/// Run the [_pStatistics] stored procedure with the supplied parameters.
	/// </summary>
	/// <param name="idStats">[Not documented]</param>
	/// <param name="dDTStamp">[Not documented]</param>
	/// <param name="xContainer">[Not documented]</param>
	public static void Exec
	( SqlInt64 idStats
	,SqlDateTime dDTStamp
	,SqlXml xContainer
	)
	{
		// Through Exec a Null dDTStamp is sent as DB NULL, because the current-time default
		// applies only when the property was never set.
		PostStatistics cmd = new PostStatistics();

		cmd.idStats = idStats;
		cmd.dDTStamp = dDTStamp;
		cmd.xContainer = xContainer;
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
