/*
 * Runs the stored procedure _rspRefGetNext with a reference type and a branch id, on the shared
 * DatabaseContext connection and transaction. Apart from the return value and the records-affected
 * count, nothing comes back: the procedure has no output parameters. The static Exec builds a
 * throwaway instance, sets both inputs and runs it, dropping those results.
 */
using System;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class RefGetNext : SprocWrapperBase, ICloneable 
	{
		#region Constructor

		public RefGetNext() : base()
		{
		}

		#endregion

		#region Class Property Declarations

		/// <summary>
		/// Stays at -1 until ExecuteNonQuery has run on this instance.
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
		/// <summary>
		/// Set by the property setter, so an explicit Null can be told apart from a value that was
		/// never assigned.
		/// </summary>
		protected Boolean _refTypeSet = false;
		// Data Type - [VarChar]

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
			// Reset first so a return value from an earlier Execute on this instance is not
			// mistaken for this run's.
			this._returnValue = 0;

			if  (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[_rspRefGetNext]";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter param;
				SqlParameter returnValueParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				param = cmd.Parameters.Add("@RefType", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 20;
				// Declared as VarChar of size 20. An untouched Null type is sent as an empty
				// string. Example: an instance with only iBranchID = 3 sends RefType '' and branch
				// 3.
				if (this._refTypeSet || !this.RefType.IsNull)
				{
					param.Value = this.RefType;
				}
				else
				{
					param.Value = string.Empty;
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

				Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Executing _rspRefGetNext");
				// Opened only when closed. The connection belongs to DatabaseContext and is left
				// open afterwards.
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;

				this.OnBeforeExecute(cmd);
				
				// When Defaults.OutputSqlToStream is on, the command is only recorded. ReturnValue
				// stays 0 and RecordsAffected stays as it was.
				if (Defaults.OutputSqlToStream)		
					Defaults.AddCommandToStream(cmd);
				else
					this._recordsAffected = cmd.ExecuteNonQuery();

				// Populate the output parameters
				if (returnValueParam.Value != null && !returnValueParam.Value.Equals(System.DBNull.Value))
				{
					// Filled only after a real execution. The ReturnValue parameter has no value
					// before one.
					this._returnValue = (Int32)returnValueParam.Value;
				}
			}
			finally
			{
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Nothing is reported back here. A caller that needs ReturnValue must create an instance
		/// and call Execute itself.
		/// </summary>
		public static void Exec(SqlString refType, SqlInt32 iBranchID) 
		{
			RefGetNext sprocWrapper = new RefGetNext();

			sprocWrapper.RefType = refType;
			sprocWrapper.iBranchID = iBranchID;


			sprocWrapper.Execute();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Shallow copy that carries over the set flags, so a clone sends the same parameters
			// when executed.
			return this.MemberwiseClone();
		}

		#endregion
	}
}
