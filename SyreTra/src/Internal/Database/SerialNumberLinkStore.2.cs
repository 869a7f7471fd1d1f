/*
 * Runs the stored procedure [dbo].[_bspSerialNumberLinkStore] with a group id and an MF id,
 * passing a link id that the procedure can write back. Callers set the properties and call
 * Execute, then read SerialNumberLinkID, or use the static Exec, which returns the link id through
 * its ref argument. The link id parameter is InputOutput once the property has been assigned and
 * Output otherwise, and after execution the returned value is stored back into the property.
 * Connection, transaction and timeout come from DatabaseContext, and Defaults decides whether the
 * command runs or only goes to a stream.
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
	internal class SerialNumberLinkStore 
		: SprocWrapperBase, ICloneable
	{
		//Declarations
		protected int _returnValue;
		/// <summary>
		/// Assigned flags let Execute send an explicit null as given; for the link id the flag also
		/// picks the parameter direction.
		/// </summary>
		protected bool _serialNumberLinkIDSet;
		protected bool _serialNumberGroupIDSet;
		protected bool _serialMFIDSet;
		protected int _recordsAffected = -1;
		/// <summary>
		/// The link and MF ids are SqlInt64 to match their bigint parameters; the group id is
		/// SqlInt32 for an int parameter.
		/// </summary>
		protected SqlInt64 _serialNumberLinkID = SqlInt64.Null;
		protected SqlInt32 _serialNumberGroupID = SqlInt32.Null;
		protected SqlInt64 _serialMFID = SqlInt64.Null;

		public SerialNumberLinkStore()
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

		public SqlInt64 SerialNumberLinkID
		{
			get { return _serialNumberLinkID; }
			set 
			{
				_serialNumberLinkID = value; 
				_serialNumberLinkIDSet = true;
			}
		}

		public SqlInt32 SerialNumberGroupID
		{
			get { return _serialNumberGroupID; }
			set 
			{
				_serialNumberGroupID = value; 
				_serialNumberGroupIDSet = true;
			}
		}

		public SqlInt64 SerialMFID
		{
			get { return _serialMFID; }
			set 
			{
				_serialMFID = value; 
				_serialMFIDSet = true;
			}
		}

		/// <summary>
		/// This method executes the sproc
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand Cmd = new SqlCommand();
			// Reset so a rerun cannot report a stale return value.
			_returnValue = 0;
			if (DatabaseContext.DBTransaction != null)
			{
				Cmd.Transaction = DatabaseContext.DBTransaction;
			}
			SqlConnection Conn = DatabaseContext.DBConnection;
			try 
			{
				
				Cmd.Connection = Conn;
				Cmd.CommandText = @"[dbo].[_bspSerialNumberLinkStore]";
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter returnParam = Cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;
				SqlParameter SerialNumberLinkIDParam = Cmd.Parameters.Add("@SerialNumberLinkID", System.Data.SqlDbType.BigInt);
				// An assigned link id is sent and read back; an unassigned one makes the parameter
				// output only.
				if (_serialNumberLinkIDSet)
				{
					SerialNumberLinkIDParam.Direction = ParameterDirection.InputOutput;
				}
				else
				{
					SerialNumberLinkIDParam.Direction = ParameterDirection.Output;
				}
				// An untouched null link id is given 0 as its parameter value; an assigned one,
				// even null, is passed unchanged.
				if (_serialNumberLinkIDSet || !this.SerialNumberLinkID.IsNull)
				{
					SerialNumberLinkIDParam.Value = SerialNumberLinkID;
				}
				else
				{
					SerialNumberLinkIDParam.Value = 0;
				}
				SqlParameter SerialNumberGroupIDParam = Cmd.Parameters.Add("@SerialNumberGroupID", System.Data.SqlDbType.Int);
				SerialNumberGroupIDParam.Direction = ParameterDirection.Input;
				// The group and MF ids fall back to 0 when never assigned and still null.
				if (_serialNumberGroupIDSet || !this.SerialNumberGroupID.IsNull)
				{
					SerialNumberGroupIDParam.Value = SerialNumberGroupID;
				}
				else
				{
					SerialNumberGroupIDParam.Value = 0;
				}
				SqlParameter SerialMFIDParam = Cmd.Parameters.Add("@SerialMFID", System.Data.SqlDbType.BigInt);
				SerialMFIDParam.Direction = ParameterDirection.Input;
				if (_serialMFIDSet || !this.SerialMFID.IsNull)
				{
					SerialMFIDParam.Value = SerialMFID;
				}
				else
				{
					SerialMFIDParam.Value = 0;
				}
				Trace.WriteLineIf(global::SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Executing _bspSerialNumberLinkStore");
				
				if (Conn.State == ConnectionState.Closed)
				{
					Conn.Open();
				}
				if (DatabaseContext.DBTransaction != null)
				{
					Cmd.Transaction = DatabaseContext.DBTransaction;
				}
				
				// The context transaction, set again after opening the connection, is the one
				// current when the command is prepared and run.
				OnBeforeExecute(Cmd);
				if (global::SyreTra.Internal.Database.Defaults.OutputSqlToStream)
				{
					global::SyreTra.Internal.Database.Defaults.AddCommandToStream(Cmd);
				}
				else
				{
					_recordsAffected = Cmd.ExecuteNonQuery();
				}
				// Only a real execution fills the return parameter, so ReturnValue stays 0 in
				// stream mode.
				if (returnParam.Value != null && returnParam.Value != System.DBNull.Value)
				{
					_returnValue = (int)returnParam.Value;
				}
				// The link id is copied back through the property, which also sets its flag; a
				// later Execute on this instance therefore sends it as InputOutput.
				if (SerialNumberLinkIDParam != null && SerialNumberLinkIDParam.Value != null)
				{
					// A database null comes back as SqlInt64.Null; any other value is read through
					// SqlValue as SqlInt64.
					SerialNumberLinkID = SerialNumberLinkIDParam.Value == System.DBNull.Value ? SqlInt64.Null : (SqlInt64)SerialNumberLinkIDParam.SqlValue;
				}
				else
				{
					SerialNumberLinkID = SqlInt64.Null;
				}
			}
			finally 
			{
				Cmd.Dispose();
			}
		}

		/// <summary>
		/// Example: passing SqlInt64.Null still sets the flag, so the parameter goes as InputOutput
		/// carrying a null; if the procedure writes 42, serialNumberLinkID is 42 after the call.
		/// </summary>
		public static void Exec(SqlInt32 serialNumberGroupID, SqlInt64 serialMFID, ref SqlInt64 serialNumberLinkID)
		{
			SerialNumberLinkStore Sproc = new SerialNumberLinkStore();
			Sproc.SerialNumberLinkID = serialNumberLinkID;
			Sproc.SerialNumberGroupID = serialNumberGroupID;
			Sproc.SerialMFID = serialMFID;
			Sproc.Execute();
			serialNumberLinkID = Sproc.SerialNumberLinkID;
		}

    #region ICloneable Members

		/// <summary>
		/// Shallow copy of the ids, flags and last results; a clone taken after Execute will send
		/// its link id as InputOutput.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

    #endregion
	}
}
