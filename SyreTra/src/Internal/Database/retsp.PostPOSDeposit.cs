/*
 * Calls the stored procedure [dbo].[_retspPostPOSDeposit] with six input values. Each input is
 * held in a SqlTypes property, and its setter also raises a matching flag. Execute builds a
 * SqlCommand on the shared DatabaseContext connection and transaction, and adds a return-value
 * parameter plus the six inputs. It opens the connection only if it is closed, then either runs
 * the command or passes it to Defaults.AddCommandToStream. Results are read back through
 * ReturnValue and RecordsAffected, and Exec fills a new instance and runs it in one call.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using SyreTra;


	/// <summary>
	/// ADO.NET wrapper for SPROC dbo.[_retspPostPOSDeposit]
	/// </summary>
	internal class PostPOSDeposit: SprocWrapperBase, ICloneable
	{
		/// <summary>
		/// Reset to 0 at the start of every Execute and replaced only when the procedure yields a
		/// non-null return value.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each flag is raised by its property setter and never cleared, so a value assigned once
		/// is sent on every later Execute.
		/// </summary>
		protected bool  _idInvoiceDepositsSet;
		protected bool  _iInvoiceIDSet;
		protected bool  _fDepositAmountSet;
		protected bool  _fUnallocatedAmountSet;
		protected bool  _iPostARIDSet;
		protected bool  _branchIDSet;

		/// <summary>
		/// Execute does not reset this, so when the command is streamed instead of run it keeps -1
		/// or the count from an earlier run.
		/// </summary>
		protected int _recordsAffected = -1;

		
		/// <summary>
		/// All inputs start as Null; an input left unassigned is sent as zero instead.
		/// </summary>
		protected SqlInt32 _idInvoiceDeposits = SqlInt32.Null;
		protected SqlInt64 _iInvoiceID = SqlInt64.Null;
		protected SqlDouble _fDepositAmount = SqlDouble.Null;
		protected SqlDouble _fUnallocatedAmount = SqlDouble.Null;
		protected SqlInt64 _iPostARID = SqlInt64.Null;
		protected SqlInt32 _branchID = SqlInt32.Null;
		#region Construction
		public PostPOSDeposit()
		{
		}
		#endregion //End of Constructors


		#region Properties
		public int ReturnValue
		{
			get { return this._returnValue; }
			internal set { this._returnValue = value; }
		}
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		public SqlInt32 idInvoiceDeposits
		{
			get	{ return this._idInvoiceDeposits;}
			set
			{
				_idInvoiceDeposits = value;
				_idInvoiceDepositsSet = true;
			}
		}
		public SqlInt64 iInvoiceID
		{
			get	{ return this._iInvoiceID;}
			set
			{
				_iInvoiceID = value;
				_iInvoiceIDSet = true;
			}
		}
		public SqlDouble fDepositAmount
		{
			get	{ return this._fDepositAmount;}
			set
			{
				_fDepositAmount = value;
				_fDepositAmountSet = true;
			}
		}
		public SqlDouble fUnallocatedAmount
		{
			get	{ return this._fUnallocatedAmount;}
			set
			{
				_fUnallocatedAmount = value;
				_fUnallocatedAmountSet = true;
			}
		}
		public SqlInt64 iPostARID
		{
			get	{ return this._iPostARID;}
			set
			{
				_iPostARID = value;
				_iPostARIDSet = true;
			}
		}
		public SqlInt32 BranchID
		{
			get	{ return this._branchID;}
			set
			{
				_branchID = value;
				_branchIDSet = true;
			}
		}

		#endregion //End of Properties

		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			this._returnValue = 0;

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// The connection is shared through DatabaseContext rather than created here, so only
			// the command is disposed afterwards.
			var conn = DatabaseContext.DBConnection;
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[_retspPostPOSDeposit]";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
				SqlParameter prm;

				SqlParameter prmReturn = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturn.Direction = ParameterDirection.ReturnValue;
				
				#region code to add parameter @idInvoiceDeposits
				prm = cmd.Parameters.Add("@idInvoiceDeposits", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				// An input never assigned has a false flag and a Null value, so 0 is sent.
				// Assigning SqlInt32.Null raises the flag, so the Null value itself is passed. The
				// same rule holds for every input below.
				if (_idInvoiceDepositsSet || !this.idInvoiceDeposits.IsNull)
					prm.Value = this.idInvoiceDeposits;
				else
					prm.Value = (int)0;

				
				#endregion

				#region code to add parameter @iInvoiceID
				prm = cmd.Parameters.Add("@iInvoiceID", SqlDbType.BigInt);
				prm.Direction = ParameterDirection.Input;
				if (_iInvoiceIDSet || !this.iInvoiceID.IsNull)
					prm.Value = this.iInvoiceID;
				else
					prm.Value = (int)0;

				
				#endregion

				#region code to add parameter @fDepositAmount
				prm = cmd.Parameters.Add("@fDepositAmount", SqlDbType.Float);
				prm.Direction = ParameterDirection.Input;
				prm.Precision = 15;
				prm.Scale = 0;
				if (_fDepositAmountSet || !this.fDepositAmount.IsNull)
					prm.Value = this.fDepositAmount;
				else
					prm.Value = (double)0;

				
				#endregion

				#region code to add parameter @fUnallocatedAmount
				prm = cmd.Parameters.Add("@fUnallocatedAmount", SqlDbType.Float);
				prm.Direction = ParameterDirection.Input;
				prm.Precision = 15;
				prm.Scale = 0;
				if (_fUnallocatedAmountSet || !this.fUnallocatedAmount.IsNull)
					prm.Value = this.fUnallocatedAmount;
				else
					prm.Value = (double)0;

				
				#endregion

				#region code to add parameter @iPostARID
				prm = cmd.Parameters.Add("@iPostARID", SqlDbType.BigInt);
				prm.Direction = ParameterDirection.Input;
				if (_iPostARIDSet || !this.iPostARID.IsNull)
					prm.Value = this.iPostARID;
				else
					prm.Value = (int)0;

				
				#endregion

				#region code to add parameter @BranchID
				prm = cmd.Parameters.Add("@BranchID", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_branchIDSet || !this.BranchID.IsNull)
					prm.Value = this.BranchID;
				else
					prm.Value = (int)0;

				
				#endregion

				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _retspPostPOSDeposit");

				// Only a closed connection is opened, and it is left open after the call.
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				// The base-class hook receives the fully built command before it is either run or
				// streamed.
				OnBeforeExecute(cmd);
				// In streaming mode the procedure is not run, so ReturnValue stays 0 and
				// RecordsAffected is unchanged.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else
					this._recordsAffected = cmd.ExecuteNonQuery();

				// The return parameter is read only after execution; a null or DBNull value leaves
				// ReturnValue at 0.
				if (prmReturn.Value != null && !(prmReturn.Value is System.DBNull))
					this._returnValue = (int)prmReturn.Value;
			}
			finally
			{
				// Disposing the command here leaves the shared connection and transaction
				// untouched.
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Convenience method provided to match the template methods.
		/// </summary>
		public static void Exec(SqlInt32 idInvoiceDeposits, SqlInt64 iInvoiceID, SqlDouble fDepositAmount, SqlDouble fUnallocatedAmount, SqlInt64 iPostARID, SqlInt32 branchID)
		{
			// The instance is not kept, so ReturnValue and RecordsAffected are unreachable; create
			// an instance and call Execute to read them.
			new PostPOSDeposit 
			{ idInvoiceDeposits = idInvoiceDeposits, iInvoiceID = iInvoiceID, fDepositAmount = fDepositAmount, fUnallocatedAmount = fUnallocatedAmount, iPostARID = iPostARID, BranchID = branchID }.
			Execute();
		}

		public object Clone()
		{
			// The copy carries every value and every set flag, so executing a clone sends the same
			// parameters as the source.
			return this.MemberwiseClone();
		}


	} // End of class

} // End of namespace
