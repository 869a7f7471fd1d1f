/*
 * Refreshes the selling prices of one stock item by running the _espUpdateSellPrices stored
 * procedure on the shared connection and transaction. StockID is the only input. If it was never
 * assigned and is still null, Execute sends 0, while an explicitly assigned null is sent as NULL.
 * The static Exec sets StockID and runs Execute in one step, and it drops the return value and row
 * count that Execute stores on the instance.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{

	internal class UpdateSellPrices : SprocWrapperBase, ICloneable
	{
		#region Variables

		#region Instance

		protected int _recordsAffected = -1;
		protected int _returnValue = 0;
		protected SqlInt32 _stockID = SqlInt32.Null;
		protected bool _stockIDSet = false;

		#endregion

		#region Static

		#endregion

		#endregion

		#region Construction

		public UpdateSellPrices() {}

		#endregion

		#region Properties

		public int ReturnValue
		{
			get{return this._returnValue;}
			internal set{this._returnValue = value;}
		}
		public int RecordsAffected {get {return this._recordsAffected;}}

		public SqlInt32 StockID
		{
			get{return this._stockID;}
			set { this._stockID = value; this._stockIDSet = true;}
		}

		#endregion

		#region Methods

		public virtual void Execute()
		{
			SqlCommand	cmd	= new SqlCommand();
			this._returnValue = 0;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlConnection conn = DatabaseContext.DBConnection;
			try	
			{
				cmd.Connection		= conn;
				cmd.CommandText		= "[dbo].[_espUpdateSellPrices]";
				cmd.CommandType		= CommandType.StoredProcedure;
				cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction	= ParameterDirection.ReturnValue;
				SqlParameter parameterStockID = cmd.Parameters.Add("@StockID", SqlDbType.Int);
				parameterStockID.Direction = ParameterDirection.Input;
				if ((this._stockIDSet) || (!this.StockID.IsNull))
				{
					parameterStockID.Value = this.StockID;
				}
				else
				{
					parameterStockID.Value = (int)0;
				}


				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espUpdateSellPrices");
				// The shared connection is opened here when closed and is left open afterwards.
				if(conn.State == ConnectionState.Closed)
					conn.Open();
				if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
				OnBeforeExecute(cmd);
				// Streaming the command skips execution, which leaves RecordsAffected unchanged
				// and ReturnValue at 0.
				if(Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(cmd);
				}
				else
				{
					this._recordsAffected = cmd.ExecuteNonQuery();
				}

				if((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
				{
					this._returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				cmd.Dispose();
			}
		}

		public static void Exec(SqlInt32 stockID)
		{
			UpdateSellPrices	proc = new UpdateSellPrices();

			proc.StockID = stockID;
			proc.Execute();
		}

		/// <summary>
		/// The copy keeps the StockID value, its Set flag and the last results.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}
}
