/*
 * Runs the _bspNextAuditNo stored procedure on the shared DatabaseContext connection, inside the
 * current transaction if one exists. Execute builds the command with a return-value parameter and
 * opens the connection only when it is closed. It passes the command to the base OnBeforeExecute
 * hook, then either writes the command to the Defaults stream or runs it. It then stores the
 * return value and the row count, which the properties expose.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// General Info:
	/// The object model wrapper for the _bspNextAuditNo stored procedure
	/// 
	/// Result Rows:
	/// 0
	/// 
	/// </summary>
	internal class NextAuditNo : SprocWrapperBase, ICloneable
	{
	#region Private Variables
		/// <summary>
		/// Stays -1 until ExecuteNonQuery runs, so it is still -1 after a run that only wrote the
		/// command to the stream.
		/// </summary>
		protected int _recordsAffected = -1;
		protected int _returnValue = 0;

	#endregion // Private Variables

	#region Constructor

	/// <summary>
	/// Initializes a new instance of the <see cref="NextAuditNo"/> class.
	/// </summary>
	public NextAuditNo() {}

	#endregion Constructor

	#region Properties
		/// <summary>
		/// Gets (or sets internally) the return value returned from the _bspNextAuditNo stored procedure
		/// The stored procedure should return 0 for success, and below that for an error.
		/// </summary>
		/// <returns>int</returns>
		public int ReturnValue
		{
			get {
				return _returnValue;
			}
			internal set {
				_returnValue = value;
			}
		}

		/// <summary>
		/// Gets the number of records affected after the _bspNextAuditNo stored procedure has executed.
		/// </summary>
		/// <returns>System.Int32</returns>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
	#endregion // end Properties block

	#region Virtual Functions

		/// <summary>
		/// Executes the _bspNextAuditNo stored procedure.
		/// The stored procedure should return 0 for success, and below that for an error.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand command = new SqlCommand();
			// Reset on every call so a previous run's result never carries over.
			_returnValue = 0;

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			// The connection belongs to DatabaseContext; it is opened here if closed but never
			// closed or disposed, so it stays usable for later calls.
			SqlConnection conn = DatabaseContext.DBConnection;
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[_bspNextAuditNo]";
				command.CommandType = CommandType.StoredProcedure;
				command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter p;
				p = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction = ParameterDirection.ReturnValue;

				System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
					"Executing _bspNextAuditNo");

				if (conn.State == ConnectionState.Closed)
					conn.Open();

				if (DatabaseContext.DBTransaction != null)
					command.Transaction = DatabaseContext.DBTransaction;

				// The hook sees the fully built command before it is sent or written out.
				base.OnBeforeExecute(command);
				if (Defaults.OutputSqlToStream)	// Write to stream instead?
					Defaults.AddCommandToStream(command);
				else
					_recordsAffected = command.ExecuteNonQuery();

				// When the command only went to the stream, the server never filled the parameter,
				// so the return value stays 0.
				if (p.Value != null && p.Value != DBNull.Value)
				{
					_returnValue = (int) p.Value;
				}
			}
			finally	// clean up
			{
				// Only the command is disposed.
				command.Dispose();
			}
		} // end Execute


	#endregion // Virtual Funcs

	#region Static Methods and Overloaded Execute()

		/// <summary>
		/// Executes the _bspNextAuditNo stored procedure.
		/// The stored procedure should return 0 for success, and below that for an error.
		/// </summary>
		public static void Exec()
		{
			// Create instance of class, and execute it
			NextAuditNo result = new NextAuditNo();
			result.Execute();
		} // end Exec
	#endregion // Static Methods and Overloaded Execute()

	#region ICloneable Members
		/// <summary>
		/// Returns a new copy of the NextAuditNo class, with the same values for
		/// all fields.
		/// </summary>
		/// <returns>A cloned NextAuditNo object</returns>
		public object Clone()
		{
			// Shallow copy: the clone keeps this instance's return value and row count.
			return MemberwiseClone();
		}

		#endregion // ICloneable Members
	} // end class
} // end namespace
