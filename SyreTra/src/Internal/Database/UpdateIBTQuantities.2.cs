namespace SyreTra.Internal.Database
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

/// <summary>
/// Wrapper class for the [_bspUpdateIBTQuantities] stored procedure.
/// </summary>
internal class UpdateIBTQuantities: SprocWrapperBase, ICloneable
{
	/// <summary>
	/// Stored procedure return value holder.
	/// </summary>
	protected int _returnValue;

	/// <summary>
	/// Indicates whether StockID has been set by the caller or not.
	/// </summary>
	protected bool _stockIDSet;

	/// <summary>
	/// Indicates whether FromWhseID has been set by the caller or not.
	/// </summary>
	protected bool _fromWhseIDSet;

	/// <summary>
	/// Indicates whether ToWhseID has been set by the caller or not.
	/// </summary>
	protected bool _toWhseIDSet;

	/// <summary>
	/// Indicates whether LotID has been set by the caller or not.
	/// </summary>
	protected bool _lotIDSet;

	/// <summary>
	/// Indicates whether BinLocationID has been set by the caller or not.
	/// </summary>
	protected bool _binLocationIDSet;

	/// <summary>
	/// Indicates whether Quantity has been set by the caller or not.
	/// </summary>
	protected bool _quantitySet;

	/// <summary>
	/// Indicates whether IBTEnum has been set by the caller or not.
	/// </summary>
	protected bool _iBTEnumSet;

	/// <summary>
	/// Indicates whether IsExistingIBT has been set by the caller or not.
	/// </summary>
	protected bool _isExistingIBTSet;

	/// <summary>
	/// Indicates whether xAttributeChild has been set by the caller or not.
	/// </summary>
	protected bool _xAttributeChildSet;

	/// <summary>
	/// Indicates whether the stored procedure has been executed.
	/// </summary>
	protected int _recordsAffected = -1;

	/// <summary>
	/// Holder field for StockID.
	/// </summary>
	protected SqlInt32 _stockID = SqlInt32.Null;

	/// <summary>
	/// Holder field for FromWhseID.
	/// </summary>
	protected SqlInt32 _fromWhseID = SqlInt32.Null;

	/// <summary>
	/// Holder field for ToWhseID.
	/// </summary>
	protected SqlInt32 _toWhseID = SqlInt32.Null;

	/// <summary>
	/// Holder field for LotID.
	/// </summary>
	protected SqlInt32 _lotID = SqlInt32.Null;

	/// <summary>
	/// Holder field for BinLocationID.
	/// </summary>
	protected SqlInt32 _binLocationID = SqlInt32.Null;

	/// <summary>
	/// Holder field for Quantity.
	/// </summary>
	protected SqlDouble _quantity = SqlDouble.Null;

	/// <summary>
	/// Holder field for IBTEnum.
	/// </summary>
	protected SqlInt32 _iBTEnum = SqlInt32.Null;

	/// <summary>
	/// Holder field for IsExistingIBT.
	/// </summary>
	protected SqlBoolean _isExistingIBT = SqlBoolean.Null;

	/// <summary>
	/// Holder field for xAttributeChild.
	/// </summary>
	protected SqlXml _xAttributeChild = SqlXml.Null;


	/// <summary>
	/// Create a new UpdateIBTQuantities object.
	/// </summary>
	public UpdateIBTQuantities()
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
	public SqlInt32 StockID
	{
		get
		{
			return _stockID;
		}
		set
		{
			_stockID = value;
			_stockIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 FromWhseID
	{
		get
		{
			return _fromWhseID;
		}
		set
		{
			_fromWhseID = value;
			_fromWhseIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 ToWhseID
	{
		get
		{
			return _toWhseID;
		}
		set
		{
			_toWhseID = value;
			_toWhseIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 LotID
	{
		get
		{
			return _lotID;
		}
		set
		{
			_lotID = value;
			_lotIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 BinLocationID
	{
		get
		{
			return _binLocationID;
		}
		set
		{
			_binLocationID = value;
			_binLocationIDSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlDouble Quantity
	{
		get
		{
			return _quantity;
		}
		set
		{
			_quantity = value;
			_quantitySet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlInt32 IBTEnum
	{
		get
		{
			return _iBTEnum;
		}
		set
		{
			_iBTEnum = value;
			_iBTEnumSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlBoolean IsExistingIBT
	{
		get
		{
			return _isExistingIBT;
		}
		set
		{
			_isExistingIBT = value;
			_isExistingIBTSet = true;
		}
	}

	/// <summary>
	/// [Not documented]
	/// </summary>
	/// <value>[Not documented]</value>
	public SqlXml xAttributeChild
	{
		get
		{
			return _xAttributeChild;
		}
		set
		{
			_xAttributeChild = value;
			_xAttributeChildSet = true;
		}
	}


	/// <summary>
	/// Execute the stored procedure.
	/// </summary>
	public virtual void Execute()
	{
		// Each call builds a new command and resets the return value to 0, so a reused instance
		// never reports the previous call's result.
		SqlCommand cmd = new SqlCommand();
		_returnValue = 0;

		
		// The transaction is attached before the connection is read and again after it is opened,
		// so a transaction present at either point is used.
		if (DatabaseContext.DBTransaction != null) 
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}

		SqlConnection conn = DatabaseContext.DBConnection;

		try
		{	
			cmd.Connection     = conn;
			cmd.CommandText    = "[dbo].[_bspUpdateIBTQuantities]";
			cmd.CommandType    = CommandType.StoredProcedure;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlParameter param;

			// The return-value parameter is added first. It is read only after execution and stays
			// 0 when the procedure returns nothing.
			SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			returnParam.Direction = ParameterDirection.ReturnValue;

			param           = cmd.Parameters.Add("@StockID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			// Setting a property, even to SqlInt32.Null, sends that value, so an explicit Null
			// reaches the procedure as DB NULL. A property never set sends 0 instead.
			if (_stockIDSet || !StockID.IsNull) param.Value = StockID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@FromWhseID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_fromWhseIDSet || !FromWhseID.IsNull) param.Value = FromWhseID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@ToWhseID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_toWhseIDSet || !ToWhseID.IsNull) param.Value = ToWhseID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@LotID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_lotIDSet || !LotID.IsNull) param.Value = LotID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@BinLocationID", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_binLocationIDSet || !BinLocationID.IsNull) param.Value = BinLocationID;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@Quantity", SqlDbType.Float);
			param.Direction = ParameterDirection.Input;
			// Precision and scale are set on a Float parameter, and Quantity is sent as the double
			// it holds.
			param.Precision = 15;
			param.Scale     = 0;
			// An unset Quantity is sent as 0.0, not NULL.
			if (_quantitySet || !Quantity.IsNull) param.Value = Quantity;
			else param.Value = 0.0;

			param           = cmd.Parameters.Add("@IBTEnum", SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			if (_iBTEnumSet || !IBTEnum.IsNull) param.Value = IBTEnum;
			else param.Value = 0;

			param           = cmd.Parameters.Add("@IsExistingIBT", SqlDbType.Bit);
			param.Direction = ParameterDirection.Input;
			// An unset IsExistingIBT is sent as false.
			if (_isExistingIBTSet || !IsExistingIBT.IsNull) param.Value = IsExistingIBT;
			else param.Value = false; 

			param           = cmd.Parameters.Add("@xAttributeChild", SqlDbType.Xml);
			param.Direction = ParameterDirection.Input;
			// An unset xAttributeChild is passed as a null reference, not the 0 or false the other
			// unset parameters get.
			if (_xAttributeChildSet || !xAttributeChild.IsNull) param.Value = xAttributeChild;
			else param.Value = null; 

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspUpdateIBTQuantities");

			// The connection is opened only when it is closed, and it is never closed here.
			// Whoever owns DatabaseContext.DBConnection keeps it open or closes it.
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null) 
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// OnBeforeExecute sees the fully built command and can still change it before it runs
			// or is written out.
			OnBeforeExecute(cmd);

			// In stream mode the command is recorded, not run. RecordsAffected then stays -1 and
			// ReturnValue stays 0.
			if (Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(cmd);
			} 
			else 
			{
				_recordsAffected = cmd.ExecuteNonQuery();
			}

			// The cast to int assumes the procedure returns an integer status. DBNull and null
			// leave ReturnValue at 0.
			if (returnParam.Value != null && returnParam.Value != DBNull.Value) _returnValue = (int)returnParam.Value;
			


		}
		finally
		{
			// Only the command is disposed. The shared connection and the transaction stay with
			// DatabaseContext.
			cmd.Dispose();
		}
	}


	/// <summary>
	/// Run the [_bspUpdateIBTQuantities] stored procedure with the supplied parameters.
	/// </summary>
	/// <param name="stockID">[Not documented]</param>
	/// <param name="fromWhseID">[Not documented]</param>
	/// <param name="toWhseID">[Not documented]</param>
	/// <param name="lotID">[Not documented]</param>
	/// <param name="binLocationID">[Not documented]</param>
	/// <param name="quantity">[Not documented]</param>
	/// <param name="iBTEnum">[Not documented]</param>
	/// <param name="isExistingIBT">[Not documented]</param>
	/// <param name="xAttributeChild">[Not documented]</param>
	public static void Exec
	( SqlInt32 stockID
	,SqlInt32 fromWhseID
	,SqlInt32 toWhseID
	,SqlInt32 lotID
	,SqlInt32 binLocationID
	,SqlDouble quantity
	,SqlInt32 iBTEnum
	,SqlBoolean isExistingIBT
	,SqlXml xAttributeChild
	)
	{
		// Every argument goes through its setter and is marked as set, so a Null argument is sent
		// as DB NULL, not as the unset default.
		UpdateIBTQuantities cmd = new UpdateIBTQuantities();

		cmd.StockID = stockID;
		cmd.FromWhseID = fromWhseID;
		cmd.ToWhseID = toWhseID;
		cmd.LotID = lotID;
		cmd.BinLocationID = binLocationID;
		cmd.Quantity = quantity;
		cmd.IBTEnum = iBTEnum;
		cmd.IsExistingIBT = isExistingIBT;
		cmd.xAttributeChild = xAttributeChild;
		cmd.Execute();
	}

	/// <summary>
	/// Shallow copy the object using System.Object's MemberwiseClone.
	/// </summary>
	/// <returns>A shallow copy of this object.</returns>
	public object Clone()
	{
		// The clone shares the SqlXml instance and keeps the set flags, so it sends the same
		// values, including explicit nulls.
		return MemberwiseClone();
	}
}

}
