/*
 * Wraps the stored procedure [dbo].[_espUpdateSellPrices], which takes one stock identifier.
 * Callers set StockID, or call the static Exec, and then Execute builds a SqlCommand with that
 * input and a return-value parameter, runs it on DatabaseContext's shared connection and
 * transaction, and keeps the return code and affected-row count. A Null-initialised field plus a
 * flag recording assignment decide whether the given value or 0 is sent.
 */
using SyreTra.Internal.Database;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class UpdateSellPrices : SprocWrapperBase, System.ICloneable
	{
		#region private variables
		protected	int	_returnValue;
		/// <summary>
		/// Stays -1, or at its earlier value, when the command is only written to the output
		/// stream.
		/// </summary>
		protected int _recordsAffected = -1;

		protected SqlInt32	_stockID = SqlInt32.Null;
		protected bool _stockIDSet;

		#endregion

		#region con/destructors

		public UpdateSellPrices()
		{
			// Nothing to do, everything initialized in declarations above
		}

		#endregion
		#region properties
		public int ReturnValue
		{
			get { return _returnValue; }
			internal set { _returnValue = value; }
		}

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}


		public SqlInt32 StockID
		{
			get { return _stockID; }
			set
			{
				_stockID = value;
				_stockIDSet = true;
			}
		}

		#endregion
		#region public methods
		public virtual void Execute()
		{
			SqlCommand myCommand = new SqlCommand();
			_returnValue = 0;
			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			SqlConnection myConnection = DatabaseContext.DBConnection;
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[_espUpdateSellPrices]";
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter parameterReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterStockID = myCommand.Parameters.Add("@StockID", SqlDbType.Int);
				parameterStockID.Direction = ParameterDirection.Input;
				// An unassigned Null sends 0, while an explicitly assigned SqlInt32.Null sends
				// NULL.
				if (_stockIDSet || !StockID.IsNull)
				{
					parameterStockID.Value = StockID;
				}
				else
				{
					parameterStockID.Value = 0;
				}
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espUpdateSellPrices");
				if (myConnection.State == ConnectionState.Closed)
				{
					myConnection.Open();
				}
				// Add the transaction again now that the connection is open.
				if (DatabaseContext.DBTransaction != null)
				{
					myCommand.Transaction = DatabaseContext.DBTransaction;
				}
				// The hook sees the complete command just before it is streamed or executed.
				OnBeforeExecute(myCommand);
				if (Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(myCommand);
				}
				else
				{
					_recordsAffected = myCommand.ExecuteNonQuery();
				}
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != System.DBNull.Value)
				{
					_returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				myCommand.Dispose();
			}
		}
		#endregion

		#region public statics
		///<summary>
		///Static version of the class to allow simple calling of the stored proc in a single call
		///</summary>
		///<param name="stockID"></param>
		public static void Exec(SqlInt32 stockID)
		{
			// Because Exec always assigns StockID, Exec(SqlInt32.Null) passes NULL rather than 0.
			// The return code is discarded with the instance.
			UpdateSellPrices sp = new UpdateSellPrices();
			sp.StockID = stockID;
			sp.Execute();
		}
		#endregion
		/// <summary>
		/// Copies the stock value together with its Set flag, so the clone sends the same
		/// parameter.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
