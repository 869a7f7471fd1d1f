/*
 * Calls the stored procedure _rspRefRollBack with a reference type, a reference number and a
 * branch id, using the DatabaseContext connection and its transaction when present. The parameters
 * and the execution steps match RefCommit; only the procedure name differs. Only the return value
 * and the records-affected count are kept. Exec sets all three inputs on a new instance and runs
 * it, returning none of those results.
 */
using System;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class RefRollback : SprocWrapperBase, ICloneable 
	{
		#region Constructor

		public RefRollback() : base()
		{
		}

		#endregion

		#region Class Property Declarations

		/// <summary>
		/// Remains -1 until ExecuteNonQuery has actually run on this instance.
		/// </summary>
		protected Int32 _recordsAffected = -1;
		public Int32 ReturnValue
		{
			get { return this._returnValue; }
			internal set { this._returnValue = value; }
		}
		public new Int32 RecordsAffected
		{
			get { return this._recordsAffected; }
		}

		protected Int32 _returnValue = 0;
		protected SqlString _refType = SqlString.Null;
		protected Boolean _refTypeSet = false;
		// Data Type - [VarChar]

		protected SqlInt32 _refNo = SqlInt32.Null;
		/// <summary>
		/// Becomes true on any assignment, so Execute can send an assigned Null as it is rather
		/// than the default 0.
		/// </summary>
		protected Boolean _refNoSet = false;
		// Data Type - [Int]

		protected SqlInt32 _iBranchID = SqlInt32.Null;
		protected Boolean _iBranchIDSet = false;
		// Data Type - [Int]

		#region Public Properties

		public SqlString RefType
		{
			get { return this._refType; }
			set
			{
				this._refType = value;
				this._refTypeSet = true;
			}
		}

		public SqlInt32 RefNo
		{
			get { return this._refNo; }
			set
			{
				this._refNo = value;
				this._refNoSet = true;
			}
		}

		public SqlInt32 iBranchID
		{
			get { return this._iBranchID; }
			set
			{
				this._iBranchID = value;
				this._iBranchIDSet = true;
			}
		}

		#endregion

		#endregion

		#region Class Method Declarations

		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			// Cleared first so a run that yields no return value does not report a stale one.
			this._returnValue = 0;

			if  (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[_rspRefRollBack]";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter param;
				SqlParameter returnValueParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				param = cmd.Parameters.Add("@RefType", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 20;
				// RefType is sent as VarChar of size 20. If it was never set and is Null, an empty
				// string goes instead.
				if (this._refTypeSet || !this.RefType.IsNull)
				{
					param.Value = this.RefType;
				}
				else
				{
					param.Value = string.Empty;
				}

				param = cmd.Parameters.Add("@RefNo", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				// Example: with RefNo never set, 0 is sent. After RefNo = 12, 12 is sent.
				if (this._refNoSet || !this.RefNo.IsNull)
				{
					param.Value = this.RefNo;
				}
				else
				{
					param.Value = 0;
				}

				param = cmd.Parameters.Add("@iBranchID", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (this._iBranchIDSet || !this.iBranchID.IsNull)
				{
					param.Value = this.iBranchID;
				}
				else
				{
					param.Value = 0;
				}

				Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Executing _rspRefRollBack");
				// The connection comes from DatabaseContext. It is opened here only if closed and
				// stays open afterwards.
				if (conn.State == ConnectionState.Closed) conn.Open();
				// Reassigned after opening so the command picks up the transaction the context
				// holds right now.
				if (DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;

				// OnBeforeExecute receives the finished command with all parameters set, just
				// before it is run or streamed.
				this.OnBeforeExecute(cmd);
				
				// When output goes to the stream, nothing is executed. ReturnValue stays 0 and
				// RecordsAffected is unchanged.
				if (Defaults.OutputSqlToStream)		
					Defaults.AddCommandToStream(cmd);
				else
					this._recordsAffected = cmd.ExecuteNonQuery();

				// Populate the output parameters
				if (returnValueParam.Value != null && !returnValueParam.Value.Equals(System.DBNull.Value))
				{
					this._returnValue = (Int32)returnValueParam.Value;
				}
			}
			finally
			{
				// Disposes only the command. The shared connection and transaction remain for
				// later calls.
				cmd.Dispose();
			}
		}

		/// <summary>
		/// All setters are called, so each flag is true and every argument is passed unchanged,
		/// even if it is Null.
		/// </summary>
		public static void Exec(SqlString refType, SqlInt32 refNo, SqlInt32 iBranchID) 
		{
			RefRollback sprocWrapper = new RefRollback();

			sprocWrapper.RefType = refType;
			sprocWrapper.RefNo = refNo;
			sprocWrapper.iBranchID = iBranchID;


			sprocWrapper.Execute();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// A shallow copy, which includes the set flags and the latest ReturnValue and
			// RecordsAffected.
			return this.MemberwiseClone();
		}

		#endregion
	}
}
