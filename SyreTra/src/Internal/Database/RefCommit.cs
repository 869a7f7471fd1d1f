/*
 * Calls the stored procedure _rspRefCommit with three inputs: a reference type, a reference number
 * and a branch id. It uses the DatabaseContext connection and joins its transaction when there is
 * one. Unlike SerialNumberLinkStore, nothing is read back from the parameters; the only results
 * are ReturnValue and RecordsAffected on the instance. Exec sets all three inputs on a new
 * instance, runs it and returns nothing.
 */
using System;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class RefCommit : SprocWrapperBase, ICloneable 
	{
		#region Constructor

		public RefCommit() : base()
		{
		}

		#endregion

		#region Class Property Declarations

		/// <summary>
		/// -1 means no ExecuteNonQuery has run yet, for example when commands go to the stream.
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
		/// True once RefNo is assigned, even to SqlInt32.Null. Execute then passes the value as
		/// given instead of 0.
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
			// Reset at the start of each run, so an earlier result cannot remain.
			this._returnValue = 0;

			if  (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[_rspRefCommit]";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter param;
				SqlParameter returnValueParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				param = cmd.Parameters.Add("@RefType", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 20;
				// RefType goes as VarChar of size 20. If it was never assigned and is Null, an
				// empty string is sent.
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
				// Example: RefNo never assigned sends 0. Assigning RefNo = 57 sets the flag and
				// sends 57.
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

				Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Executing _rspRefCommit");
				// Opens the shared connection only when it is closed and leaves it open for the
				// next call.
				if (conn.State == ConnectionState.Closed) conn.Open();
				// Assigned again after the open, so the command follows the transaction
				// DatabaseContext holds at this moment.
				if (DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;

				// The command is passed to OnBeforeExecute fully built, after all parameters and
				// the transaction are in place.
				this.OnBeforeExecute(cmd);
				
				// In stream mode the command is recorded and not run. The return value then stays
				// 0 and the records-affected count is not updated.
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
				// Disposes only the command. The connection is owned by DatabaseContext and is not
				// touched.
				cmd.Dispose();
			}
		}

		/// <summary>
		/// All three setters run, so every flag is true and each argument is sent exactly as given,
		/// Null included.
		/// </summary>
		public static void Exec(SqlString refType, SqlInt32 refNo, SqlInt32 iBranchID) 
		{
			RefCommit sprocWrapper = new RefCommit();

			sprocWrapper.RefType = refType;
			sprocWrapper.RefNo = refNo;
			sprocWrapper.iBranchID = iBranchID;


			sprocWrapper.Execute();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Member-by-member copy, so the clone keeps the same inputs, flags and last results.
			return this.MemberwiseClone();
		}

		#endregion
	}
}
