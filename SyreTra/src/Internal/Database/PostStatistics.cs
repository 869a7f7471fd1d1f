/*
 * Sends one statistics record to the _pStatistics stored procedure, made of an idStats BigInt, a
 * time stamp and an XML container. Unlike the other wrappers it runs on DatabaseContext's common
 * connection and common transaction. Callers either set the flagged properties and call Execute,
 * or pass all three values to the static Exec. After a real execution, the return code and row
 * count are left in ReturnValue and RecordsAffected.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class provides access to the _pStatistics stored procedure.
	/// </summary>
	internal  class PostStatistics : SprocWrapperBase, System.ICloneable 
	{
		#region Member Variables

		/// <summary>Variable to store the _recordsAffected value in. Accessed through the RecordsAffected property.</summary>
		protected int _recordsAffected = -1;

		/// <summary>Variable to store the _returnValue value in. Accessed through the ReturnValue property.</summary>
		protected int _returnValue = 0;

		/// <summary>Variable to store the _idStats value in. Accessed through the idStats property.</summary>
		protected System.Data.SqlTypes.SqlInt64 _idStats = System.Data.SqlTypes.SqlInt64.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the idStats property.</summary>
		protected bool _idStatsSet = false;
		/// <summary>Variable to store the _dDTStamp value in. Accessed through the dDTStamp property.</summary>
		protected System.Data.SqlTypes.SqlDateTime _dDTStamp = System.Data.SqlTypes.SqlDateTime.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the dDTStamp property.</summary>
		protected bool _dDTStampSet = false;
		/// <summary>Variable to store the _xContainer value in. Accessed through the xContainer property.</summary>
		protected System.Data.SqlTypes.SqlXml _xContainer = System.Data.SqlTypes.SqlXml.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the xContainer property.</summary>
		protected bool _xContainerSet = false;
		#endregion
		#region Constructors
		/// <summary>Empty Constructor.</summary>
		public PostStatistics()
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
			// Execute overwrites this at its start and again from the return parameter.
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>Gets the number of rows affected by this sproc wrapper call.</summary>
		public int RecordsAffected
		{
			get
			{
				// -1 until the command is actually executed against the common connection.
				return _recordsAffected;
			}
		}

		/// <summary>Gets or sets the value to be supplied to the idStats parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt64  idStats
		{
			get
			{
				return _idStats;
			}
			set
			{
				_idStats = value;
				// The flag lets an explicitly assigned SqlInt64.Null go to the procedure as NULL
				// rather than 0.
				_idStatsSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the dDTStamp parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlDateTime  dDTStamp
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

		///<summary>Gets or sets the value to be supplied to the xContainer parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlXml  xContainer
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

		#endregion
		#region Public Methods
		/// <summary>Executes the sproc wrapper against a database using the properties on this object instance as parameters.</summary>
		public virtual void Execute()
		{

			SqlCommand cmd = new SqlCommand();
			_returnValue = 0;
			// The common transaction and common connection are used here, not the DBTransaction
			// and DBConnection used by the other wrappers.
			if(DatabaseContext.CommonDBTransaction != null) cmd.Transaction = DatabaseContext.CommonDBTransaction;
			SqlConnection conn = DatabaseContext.CommonDBConnection;

			try
			{
				cmd.Connection = conn;

				cmd.CommandText = "[dbo].[_pStatistics]";

				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameteridStats = cmd.Parameters.Add("@idStats", System.Data.SqlDbType.BigInt);
				parameteridStats.Direction = System.Data.ParameterDirection.Input;
				if(_idStatsSet || !this.idStats.IsNull)
				{
					parameteridStats.Value = this.idStats;
				}
				else
				{
					// The 0 is boxed as an int, and SqlClient converts it to the BigInt parameter
					// type.
					parameteridStats.Value = 0;
				}

				SqlParameter parameterdDTStamp = cmd.Parameters.Add("@dDTStamp", System.Data.SqlDbType.DateTime);
				parameterdDTStamp.Direction = System.Data.ParameterDirection.Input;
				if(_dDTStampSet || !this.dDTStamp.IsNull)
				{
					parameterdDTStamp.Value = this.dDTStamp;
				}
				else
				{
					// An untouched stamp takes the client's local clock at the moment of the call,
					// not UTC and not the server's time. Exec always raises the flag, so a
					// SqlDateTime.Null passed through Exec arrives as NULL instead.
					parameterdDTStamp.Value = DateTime.Now;
				}

				SqlParameter parameterxContainer = cmd.Parameters.Add("@xContainer", System.Data.SqlDbType.Xml);
				parameterxContainer.Direction = System.Data.ParameterDirection.Input;
				if(_xContainerSet || !this.xContainer.IsNull)
				{
					parameterxContainer.Value = this.xContainer;
				}
				else
				{
					// A CLR null rather than DBNull.Value leaves @xContainer without a value, so
					// the procedure's default for it applies.
					parameterxContainer.Value = null;
				}

				System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _pStatistics");
				if(conn.State == System.Data.ConnectionState.Closed) conn.Open();
				// The common transaction is read again after the connection is opened, so the
				// transaction current at execution time is used.
				if(DatabaseContext.CommonDBTransaction != null) cmd.Transaction = DatabaseContext.CommonDBTransaction;
				OnBeforeExecute(cmd);
				// In stream-output mode the command is only written out; RecordsAffected and
				// ReturnValue are not updated.
				if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
				else _recordsAffected = cmd.ExecuteNonQuery();
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != System.DBNull.Value)
				{
					_returnValue = ((int)(parameterRETURN_VALUE.Value));
				}

			}
			finally
			{
				// Only the command is disposed; the common connection stays open for later
				// callers.
				cmd.Dispose();
			}
		}
		#endregion
		#region Static Methods
		/// <summary>Executes the _pStatistics sproc wrapper against a database without the need to construct an instance of this class.</summary>
		public static void Exec(System.Data.SqlTypes.SqlInt64 idStats, System.Data.SqlTypes.SqlDateTime dDTStamp, System.Data.SqlTypes.SqlXml xContainer)
		{
			// All three flags end up true, so a null argument is sent as NULL and the DateTime.Now
			// fallback never applies through Exec.
			PostStatistics sprocObject = new PostStatistics();

			sprocObject.idStats = idStats;
			sprocObject.dDTStamp = dDTStamp;
			sprocObject.xContainer = xContainer;
			sprocObject.Execute();
		}
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}
}
