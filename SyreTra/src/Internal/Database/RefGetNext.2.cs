/*
 * Runs the stored procedure [dbo].[_rspRefGetNext] with a reference type and a branch id, keeping
 * its integer return value and affected-row count. An instance is filled through its two
 * properties and run with Execute, or the static Exec does both at once. Setters mark their value
 * as assigned, and Execute sends either that value or a default (empty string, 0) for inputs left
 * untouched. Connection, transaction and timeout are taken from DatabaseContext, and Defaults
 * decides whether the command executes or is only written to a stream.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;


namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This type supports the SyreTra infrastructure and is not intended to be used directly from your code.
	/// </summary>
	internal class RefGetNext 
		: SprocWrapperBase, ICloneable
	{
		//Declarations
		protected int _returnValue;
		/// <summary>
		/// Set flags let Execute send an explicitly assigned null instead of replacing it with a
		/// default.
		/// </summary>
		protected bool _refTypeSet;
		protected bool _iBranchIDSet;
		/// <summary>
		/// Stays -1 until ExecuteNonQuery has run on this instance.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlString _refType = SqlString.Null;
		protected SqlInt32 _iBranchID = SqlInt32.Null;

		public RefGetNext()
		{}

		/// <summary>
		/// This property returns the value of a sproc return value
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
			internal set { _returnValue = value; }
		}

		/// <summary>
		/// This property returns the rows affected.
		/// </summary>
		/// <returns>The rows returned if the sproc returns a rowset.</returns>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		public SqlString RefType
		{
			get { return _refType; }
			set 
			{
				_refType = value; 
				_refTypeSet = true;
			}
		}

		public SqlInt32 iBranchID
		{
			get { return _iBranchID; }
			set 
			{
				_iBranchID = value; 
				_iBranchIDSet = true;
			}
		}

		/// <summary>
		/// This method executes the sproc
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand Cmd = new SqlCommand();
			// Cleared so a rerun of the same instance never shows the last call's result.
			_returnValue = 0;
			if (DatabaseContext.DBTransaction != null)
			{
				Cmd.Transaction = DatabaseContext.DBTransaction;
			}
			SqlConnection Conn = DatabaseContext.DBConnection;
			try 
			{
				
				Cmd.Connection = Conn;
				Cmd.CommandText = @"[dbo].[_rspRefGetNext]";
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter returnParam = Cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;
				SqlParameter RefTypeParam = Cmd.Parameters.Add("@RefType", System.Data.SqlDbType.VarChar);
				RefTypeParam.Direction = ParameterDirection.Input;
				// Limits the varchar value sent to 20 characters.
				RefTypeParam.Size = 20;
				// Unassigned and null means the empty string is sent; an assigned value, null
				// included, goes through unchanged.
				if (_refTypeSet || !this.RefType.IsNull)
				{
					RefTypeParam.Value = RefType;
				}
				else
				{
					RefTypeParam.Value = string.Empty;
				}
				SqlParameter iBranchIDParam = Cmd.Parameters.Add("@iBranchID", System.Data.SqlDbType.Int);
				iBranchIDParam.Direction = ParameterDirection.Input;
				if (_iBranchIDSet || !this.iBranchID.IsNull)
				{
					iBranchIDParam.Value = iBranchID;
				}
				else
				{
					iBranchIDParam.Value = 0;
				}
				Trace.WriteLineIf(global::SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Executing _rspRefGetNext");
				
				if (Conn.State == ConnectionState.Closed)
				{
					Conn.Open();
				}
				// Picked up again after opening the connection so the command uses the transaction
				// current at execution time.
				if (DatabaseContext.DBTransaction != null)
				{
					Cmd.Transaction = DatabaseContext.DBTransaction;
				}
				
				OnBeforeExecute(Cmd);
				// When output goes to the stream the procedure is not run, so RecordsAffected and
				// ReturnValue keep -1 and 0 on a fresh instance.
				if (global::SyreTra.Internal.Database.Defaults.OutputSqlToStream)
				{
					global::SyreTra.Internal.Database.Defaults.AddCommandToStream(Cmd);
				}
				else
				{
					_recordsAffected = Cmd.ExecuteNonQuery();
				}
				// The return parameter is filled only by a real execution; the checks keep the int
				// cast from failing and leave ReturnValue at 0 otherwise.
				if (returnParam.Value != null && returnParam.Value != System.DBNull.Value)
				{
					_returnValue = (int)returnParam.Value;
				}
			}
			finally 
			{
				Cmd.Dispose();
			}
		}

		/// <summary>
		/// Both setters run, so Execute sends the arguments as given and never the defaults.
		/// </summary>
		public static void Exec(SqlString refType, SqlInt32 iBranchID)
		{
			RefGetNext Sproc = new RefGetNext();
			Sproc.RefType = refType;
			Sproc.iBranchID = iBranchID;
			Sproc.Execute();
		}

    #region ICloneable Members

		/// <summary>
		/// Copies the inputs, set flags and last results field by field.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

    #endregion
	}
}
