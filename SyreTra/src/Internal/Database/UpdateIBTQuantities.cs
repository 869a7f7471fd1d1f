/*
 * Wraps a single call of the _bspUpdateIBTQuantities stored procedure, which takes a stock item,
 * source and destination warehouses, lot, bin, quantity, an IBT enum value, an existing-IBT flag
 * and an XML attribute child. Callers either fill the typed properties and call Execute, or call
 * the static Exec, which sets every property and then runs Execute once. Each property setter also
 * raises a flag, so Execute can tell an explicitly assigned value, including an explicit SQL null,
 * from one that was never touched. Execute runs on the shared DatabaseContext connection and
 * transaction. It leaves the procedure's return code in ReturnValue and the row count in
 * RecordsAffected.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class provides access to the _bspUpdateIBTQuantities stored procedure.
	/// </summary>
	internal  class UpdateIBTQuantities : SprocWrapperBase, System.ICloneable 
	{
		#region Member Variables

		/// <summary>Variable to store the _recordsAffected value in. Accessed through the RecordsAffected property.</summary>
		protected int _recordsAffected = -1;

		/// <summary>Variable to store the _returnValue value in. Accessed through the ReturnValue property.</summary>
		protected int _returnValue = 0;

		/// <summary>Variable to store the _stockID value in. Accessed through the StockID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _stockID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the StockID property.</summary>
		protected bool _stockIDSet = false;
		/// <summary>Variable to store the _fromWhseID value in. Accessed through the FromWhseID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _fromWhseID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the FromWhseID property.</summary>
		protected bool _fromWhseIDSet = false;
		/// <summary>Variable to store the _toWhseID value in. Accessed through the ToWhseID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _toWhseID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the ToWhseID property.</summary>
		protected bool _toWhseIDSet = false;
		/// <summary>Variable to store the _lotID value in. Accessed through the LotID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _lotID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the LotID property.</summary>
		protected bool _lotIDSet = false;
		/// <summary>Variable to store the _binLocationID value in. Accessed through the BinLocationID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _binLocationID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the BinLocationID property.</summary>
		protected bool _binLocationIDSet = false;
		/// <summary>Variable to store the _quantity value in. Accessed through the Quantity property.</summary>
		protected System.Data.SqlTypes.SqlDouble _quantity = System.Data.SqlTypes.SqlDouble.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the Quantity property.</summary>
		protected bool _quantitySet = false;
		/// <summary>Variable to store the _iBTEnum value in. Accessed through the IBTEnum property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _iBTEnum = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the IBTEnum property.</summary>
		protected bool _iBTEnumSet = false;
		/// <summary>Variable to store the _isExistingIBT value in. Accessed through the IsExistingIBT property.</summary>
		protected System.Data.SqlTypes.SqlBoolean _isExistingIBT = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the IsExistingIBT property.</summary>
		protected bool _isExistingIBTSet = false;
		/// <summary>Variable to store the _xAttributeChild value in. Accessed through the xAttributeChild property.</summary>
		protected System.Data.SqlTypes.SqlXml _xAttributeChild = System.Data.SqlTypes.SqlXml.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the xAttributeChild property.</summary>
		protected bool _xAttributeChildSet = false;
		#endregion
		#region Constructors
		/// <summary>Empty Constructor.</summary>
		public UpdateIBTQuantities()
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
			// Execute resets _returnValue at its start and overwrites it from the return
			// parameter, so a value assigned here lasts only until the next Execute on this
			// instance.
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>Gets the number of rows affected by this sproc wrapper call.</summary>
		public int RecordsAffected
		{
			// Starts at -1 and is written only when the command is really executed; in
			// stream-output mode it keeps whatever it held before, which is -1 on a new instance.
			get
			{
				return _recordsAffected;
			}
		}

		/// <summary>Gets or sets the value to be supplied to the StockID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  StockID
		{
			get
			{
				return _stockID;
			}
			set
			{
				// The flag is raised even when the assigned value is SqlInt32.Null, and that is
				// what lets Execute send a database NULL instead of its 0 default; every parameter
				// property below follows the same pattern.
				_stockID = value;
				_stockIDSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the FromWhseID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  FromWhseID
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

		///<summary>Gets or sets the value to be supplied to the ToWhseID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  ToWhseID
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

		///<summary>Gets or sets the value to be supplied to the LotID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  LotID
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

		///<summary>Gets or sets the value to be supplied to the BinLocationID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  BinLocationID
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

		///<summary>Gets or sets the value to be supplied to the Quantity parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlDouble  Quantity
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

		///<summary>Gets or sets the value to be supplied to the IBTEnum parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  IBTEnum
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

		///<summary>Gets or sets the value to be supplied to the IsExistingIBT parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlBoolean  IsExistingIBT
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

		///<summary>Gets or sets the value to be supplied to the xAttributeChild parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlXml  xAttributeChild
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

		#endregion
		#region Public Methods
		/// <summary>Executes the sproc wrapper against a database using the properties on this object instance as parameters.</summary>
		public virtual void Execute()
		{

			// A new command is built on every call and only the connection and transaction come
			// from DatabaseContext, so no parameter state carries over between calls.
			SqlCommand cmd = new SqlCommand();
			// Reset first so that a run whose return parameter comes back empty reports 0 rather
			// than the code from an earlier run on this instance.
			_returnValue = 0;
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// The connection belongs to DatabaseContext: the finally block disposes only the
			// command, so the connection stays open after Execute, even when Execute itself opened
			// it.
			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;

				cmd.CommandText = "[dbo].[_bspUpdateIBTQuantities]";

				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				// Added first with ReturnValue direction so SqlClient fills it with the
				// procedure's integer return code once ExecuteNonQuery completes.
				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterStockID = cmd.Parameters.Add("@StockID", System.Data.SqlDbType.Int);
				parameterStockID.Direction = System.Data.ParameterDirection.Input;
				// The value is sent as it stands when the caller assigned it or when it is not
				// null, so an explicitly assigned SqlInt32.Null reaches SQL Server as NULL. Only a
				// never-assigned, still-null property falls back to 0. Example: on a new instance
				// with StockID untouched, @StockID is 0; after StockID = SqlInt32.Null it is NULL.
				if(_stockIDSet || !this.StockID.IsNull)
				{
					parameterStockID.Value = this.StockID;
				}
				else
				{
					parameterStockID.Value = 0;
				}

				SqlParameter parameterFromWhseID = cmd.Parameters.Add("@FromWhseID", System.Data.SqlDbType.Int);
				parameterFromWhseID.Direction = System.Data.ParameterDirection.Input;
				// Same rule as @StockID: an untouched FromWhseID sends 0, an assigned one, null or
				// not, is sent unchanged.
				if(_fromWhseIDSet || !this.FromWhseID.IsNull)
				{
					parameterFromWhseID.Value = this.FromWhseID;
				}
				else
				{
					parameterFromWhseID.Value = 0;
				}

				SqlParameter parameterToWhseID = cmd.Parameters.Add("@ToWhseID", System.Data.SqlDbType.Int);
				parameterToWhseID.Direction = System.Data.ParameterDirection.Input;
				if(_toWhseIDSet || !this.ToWhseID.IsNull)
				{
					parameterToWhseID.Value = this.ToWhseID;
				}
				else
				{
					parameterToWhseID.Value = 0;
				}

				SqlParameter parameterLotID = cmd.Parameters.Add("@LotID", System.Data.SqlDbType.Int);
				parameterLotID.Direction = System.Data.ParameterDirection.Input;
				if(_lotIDSet || !this.LotID.IsNull)
				{
					parameterLotID.Value = this.LotID;
				}
				else
				{
					parameterLotID.Value = 0;
				}

				SqlParameter parameterBinLocationID = cmd.Parameters.Add("@BinLocationID", System.Data.SqlDbType.Int);
				parameterBinLocationID.Direction = System.Data.ParameterDirection.Input;
				if(_binLocationIDSet || !this.BinLocationID.IsNull)
				{
					parameterBinLocationID.Value = this.BinLocationID;
				}
				else
				{
					parameterBinLocationID.Value = 0;
				}

				SqlParameter parameterQuantity = cmd.Parameters.Add("@Quantity", System.Data.SqlDbType.Float);
				parameterQuantity.Direction = System.Data.ParameterDirection.Input;
				parameterQuantity.Precision = 15;
				parameterQuantity.Scale = 0;
				if(_quantitySet || !this.Quantity.IsNull)
				{
					parameterQuantity.Value = this.Quantity;
				}
				else
				{
					// The fallback is a double literal so the boxed default matches the Float
					// parameter type; an untouched Quantity therefore sends 0.0.
					parameterQuantity.Value = 0d;
				}

				SqlParameter parameterIBTEnum = cmd.Parameters.Add("@IBTEnum", System.Data.SqlDbType.Int);
				parameterIBTEnum.Direction = System.Data.ParameterDirection.Input;
				// An untouched IBTEnum sends 0 like the other integer parameters.
				if(_iBTEnumSet || !this.IBTEnum.IsNull)
				{
					parameterIBTEnum.Value = this.IBTEnum;
				}
				else
				{
					parameterIBTEnum.Value = 0;
				}

				SqlParameter parameterIsExistingIBT = cmd.Parameters.Add("@IsExistingIBT", System.Data.SqlDbType.Bit);
				parameterIsExistingIBT.Direction = System.Data.ParameterDirection.Input;
				if(_isExistingIBTSet || !this.IsExistingIBT.IsNull)
				{
					parameterIsExistingIBT.Value = this.IsExistingIBT;
				}
				else
				{
					// An untouched IsExistingIBT is sent as bit 0 (false), not NULL.
					parameterIsExistingIBT.Value = false;
				}

				SqlParameter parameterxAttributeChild = cmd.Parameters.Add("@xAttributeChild", System.Data.SqlDbType.Xml);
				parameterxAttributeChild.Direction = System.Data.ParameterDirection.Input;
				if(_xAttributeChildSet || !this.xAttributeChild.IsNull)
				{
					parameterxAttributeChild.Value = this.xAttributeChild;
				}
				else
				{
					// Unlike the other fallbacks this leaves Value as a CLR null rather than
					// DBNull.Value, which SqlClient treats as a parameter with no value, so the
					// procedure's own default for @xAttributeChild decides the outcome.
					parameterxAttributeChild.Value = null;
				}

				System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspUpdateIBTQuantities");
				// The connection is opened only when it is Closed; an already open connection is
				// reused as it is.
				if(conn.State == System.Data.ConnectionState.Closed) conn.Open();
				// The transaction is read from DatabaseContext again just before execution, so the
				// command carries whichever transaction the context holds at that moment.
				if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				// The base-class hook receives the fully built command, with the connection open,
				// the transaction attached and every parameter set, before it is executed or
				// written out.
				OnBeforeExecute(cmd);
				// In stream-output mode the command is handed to Defaults and never executed, so
				// RecordsAffected is left unchanged and the return parameter stays empty, which
				// leaves ReturnValue at 0.
				if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
				else _recordsAffected = cmd.ExecuteNonQuery();
				// Both null and DBNull are checked before the cast, so an empty return value never
				// throws and ReturnValue simply stays at the 0 set earlier.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != System.DBNull.Value)
				{
					_returnValue = ((int)(parameterRETURN_VALUE.Value));
				}

			}
			finally
			{
				// Runs whether opening or executing succeeded or threw; the command is released
				// and any exception still reaches the caller.
				cmd.Dispose();
			}
		}
		#endregion
		#region Static Methods
		/// <summary>Executes the _bspUpdateIBTQuantities sproc wrapper against a database without the need to construct an instance of this class.</summary>
		public static void Exec(System.Data.SqlTypes.SqlInt32 stockID, System.Data.SqlTypes.SqlInt32 fromWhseID, System.Data.SqlTypes.SqlInt32 toWhseID, System.Data.SqlTypes.SqlInt32 lotID, System.Data.SqlTypes.SqlInt32 binLocationID, System.Data.SqlTypes.SqlDouble quantity, System.Data.SqlTypes.SqlInt32 iBTEnum, System.Data.SqlTypes.SqlBoolean isExistingIBT, System.Data.SqlTypes.SqlXml xAttributeChild)
		{
			// Every property is assigned here, so every flag is true: a null argument reaches the
			// procedure as NULL, never as the 0, false or empty defaults Execute uses for
			// untouched properties. The instance is discarded afterwards, so ReturnValue and
			// RecordsAffected are not available to callers of Exec.
			UpdateIBTQuantities sprocObject = new UpdateIBTQuantities();

			sprocObject.StockID = stockID;
			sprocObject.FromWhseID = fromWhseID;
			sprocObject.ToWhseID = toWhseID;
			sprocObject.LotID = lotID;
			sprocObject.BinLocationID = binLocationID;
			sprocObject.Quantity = quantity;
			sprocObject.IBTEnum = iBTEnum;
			sprocObject.IsExistingIBT = isExistingIBT;
			sprocObject.xAttributeChild = xAttributeChild;
			sprocObject.Execute();
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies every field, including the Set flags, so a clone sends the same
		/// parameters. The SqlInt32, SqlDouble and SqlBoolean values are structs and are copied,
		/// but SqlXml is a class, so the clone shares the same XML instance.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}
}
