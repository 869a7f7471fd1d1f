/*
 * Runs the _bspNextAuditNo stored procedure on the shared connection from DatabaseContext,
 * enlisting in the current transaction when one is set. It stores the procedure's integer return
 * value and the affected row count on the instance. When Defaults.OutputSqlToStream is on, the
 * command is passed to the stream instead of being executed.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class NextAuditNo: SprocWrapperBase, ICloneable
	{
		#region Instance Constructors
		public NextAuditNo()
		{
		}
		#endregion

		#region Properties
		protected int _returnValue = 0;
		/// <summary>
		/// Starts at -1 and is set only by ExecuteNonQuery, so the stream path leaves it unchanged.
		/// </summary>
		protected int _recordsAffected = -1;

		public int ReturnValue
		{
			get { return _returnValue; }
			internal set { _returnValue = value; }
		}

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		#endregion

		#region Public Methods

		public virtual void Execute()
		{
			SqlCommand command = new SqlCommand();
			// Reset so a value from an earlier call on this instance does not survive a run whose
			// return parameter comes back null.
			_returnValue = 0;
			
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
			
			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{

				command.Connection=conn;
				command.CommandText = "[dbo].[_bspNextAuditNo]";
				command.CommandType = CommandType.StoredProcedure;
				command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter param;
				// @RETURN_VALUE - int
				param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				param.Direction = ParameterDirection.ReturnValue;

				Trace.WriteLineIf((Defaults.TraceSwitch.TraceVerbose == true), "Executing _bspNextAuditNo");

				// The connection is opened here if closed but never closed by this method.
				if (conn.State == ConnectionState.Closed)
				{
					conn.Open();
				}

				if (DatabaseContext.DBTransaction != null)
				{
					command.Transaction = DatabaseContext.DBTransaction;
				}

				OnBeforeExecute(command);
				
				if(Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(command);
				}
				else
				{
					_recordsAffected = command.ExecuteNonQuery();
				}

				// A null or DBNull return leaves ReturnValue at the 0 set above.
				if (param.Value != null && param.Value != System.DBNull.Value)
				{
					_returnValue = (int)param.Value; 
				}

			}
			finally
			{
				command.Dispose();
			}
		}


		/// <summary>
		/// The instance is dropped after running, so callers cannot read its return value or row
		/// count.
		/// </summary>
		public static void Exec()
		{
			SyreTra.Internal.Database.NextAuditNo command = new NextAuditNo();
			command.Execute();
		}

		public object Clone()
		{
			// A shallow copy that carries the current return value and row count.
			return MemberwiseClone();
		}
		#endregion

	}

}
