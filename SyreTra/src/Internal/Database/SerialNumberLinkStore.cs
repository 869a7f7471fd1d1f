/*
 * Runs the stored procedure _bspSerialNumberLinkStore on the connection held by DatabaseContext,
 * inside its current transaction when one exists. It sends a group id and a SerialMFID as inputs
 * and reads the BigInt link id back from the procedure. Callers either set the properties and call
 * Execute, or use the static Exec, which does both and copies the link id into its ref argument.
 * Each property is paired with a Set flag, so Execute can tell an assigned value from one never
 * touched.
 */
using System;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class SerialNumberLinkStore : SprocWrapperBase, ICloneable 
	{
		#region Constructor

		public SerialNumberLinkStore() : base()
		{
		}

		#endregion

		#region Class Property Declarations

		/// <summary>
		/// Stays at -1 until ExecuteNonQuery runs. In stream mode it keeps whatever value it held
		/// before, because nothing is executed.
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
		protected SqlInt64 _serialNumberLinkID = SqlInt64.Null;
		/// <summary>
		/// Any assignment sets this flag, including the one Execute makes when it writes the result
		/// back. A second Execute on the same instance therefore always sends the link id as
		/// InputOutput.
		/// </summary>
		protected Boolean _serialNumberLinkIDSet = false;
		// Data Type - [BigInt]

		protected SqlInt32 _serialNumberGroupID = SqlInt32.Null;
		protected Boolean _serialNumberGroupIDSet = false;
		// Data Type - [Int]

		protected SqlInt64 _serialMFID = SqlInt64.Null;
		protected Boolean _serialMFIDSet = false;
		// Data Type - [BigInt]

		#region Public Properties

		public SqlInt64 SerialNumberLinkID
		{
			get { return this._serialNumberLinkID; }
			set
			{
				this._serialNumberLinkID = value;
				this._serialNumberLinkIDSet = true;
			}
		}

		public SqlInt32 SerialNumberGroupID
		{
			get { return this._serialNumberGroupID; }
			set
			{
				this._serialNumberGroupID = value;
				this._serialNumberGroupIDSet = true;
			}
		}

		public SqlInt64 SerialMFID
		{
			get { return this._serialMFID; }
			set
			{
				this._serialMFID = value;
				this._serialMFIDSet = true;
			}
		}

		#endregion

		#endregion

		#region Class Method Declarations

		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			// Cleared first so a return value from an earlier run cannot outlive a run that
			// produces none.
			this._returnValue = 0;

			if  (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[_bspSerialNumberLinkStore]";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlParameter param;
				SqlParameter returnValueParam;
				SqlParameter serialNumberLinkIDParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				serialNumberLinkIDParam = cmd.Parameters.Add("@SerialNumberLinkID", SqlDbType.BigInt);
				// An assigned id goes both ways; an untouched one is output only. Example: `new
				// SerialNumberLinkStore()` with only the group and MFID set sends the link id as
				// Output.
				if (this._serialNumberLinkIDSet)
				{
					serialNumberLinkIDParam.Direction = ParameterDirection.InputOutput;
				}
				else
				{
					serialNumberLinkIDParam.Direction = ParameterDirection.Output;
				}
				// An untouched Null id is sent as 0. An id that was explicitly assigned is passed
				// exactly as given, even when it is SqlInt64.Null.
				if (this._serialNumberLinkIDSet || !this.SerialNumberLinkID.IsNull)
				{
					serialNumberLinkIDParam.Value = this.SerialNumberLinkID;
				}
				else
				{
					serialNumberLinkIDParam.Value = 0;
				}

				param = cmd.Parameters.Add("@SerialNumberGroupID", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (this._serialNumberGroupIDSet || !this.SerialNumberGroupID.IsNull)
				{
					param.Value = this.SerialNumberGroupID;
				}
				else
				{
					param.Value = 0;
				}

				param = cmd.Parameters.Add("@SerialMFID", SqlDbType.BigInt);
				param.Direction = ParameterDirection.Input;
				if (this._serialMFIDSet || !this.SerialMFID.IsNull)
				{
					param.Value = this.SerialMFID;
				}
				else
				{
					param.Value = 0;
				}

				Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Executing _bspSerialNumberLinkStore");
				// The connection is shared through DatabaseContext. It is opened only when closed
				// and is never closed here, so later wrappers reuse it.
				if (conn.State == ConnectionState.Closed) conn.Open();
				// The transaction is read again after the open, so the command runs under whatever
				// transaction the context holds at this point.
				if (DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;

				this.OnBeforeExecute(cmd);
				
				// In stream mode the command is handed to Defaults.AddCommandToStream and not
				// executed. ReturnValue then stays at the 0 set above.
				if (Defaults.OutputSqlToStream)		
					Defaults.AddCommandToStream(cmd);
				else
					this._recordsAffected = cmd.ExecuteNonQuery();

				// Populate the output parameters
				if (returnValueParam.Value != null && !returnValueParam.Value.Equals(System.DBNull.Value))
				{
					this._returnValue = (Int32)returnValueParam.Value;
				}
				// Goes through the property setter, so the Set flag becomes true. A database NULL
				// becomes SqlInt64.Null and is not turned into 0.
				if(serialNumberLinkIDParam != null && serialNumberLinkIDParam.Value != null)
				{
					if(!serialNumberLinkIDParam.Value.Equals(System.DBNull.Value))
					{
						this.SerialNumberLinkID = (SqlInt64)serialNumberLinkIDParam.SqlValue;
					}
					else
					{
						this.SerialNumberLinkID = SqlInt64.Null;
					}
				}
				else
				{
					this.SerialNumberLinkID = SqlInt64.Null;
				}

			}
			finally
			{
				// Only the command is disposed. The shared connection and transaction stay open
				// for the caller.
				cmd.Dispose();
			}
		}

		public static void Exec(SqlInt32 serialNumberGroupID, SqlInt64 serialMFID, ref SqlInt64 serialNumberLinkID) 
		{
			SerialNumberLinkStore sprocWrapper = new SerialNumberLinkStore();

			// Exec always assigns the link id, so its flag is true and the parameter is
			// InputOutput. This holds even when the caller passes SqlInt64.Null.
			sprocWrapper.SerialNumberLinkID = serialNumberLinkID;
			sprocWrapper.SerialNumberGroupID = serialNumberGroupID;
			sprocWrapper.SerialMFID = serialMFID;


			sprocWrapper.Execute();

			// Assign output parameters to out values
			serialNumberLinkID = sprocWrapper.SerialNumberLinkID;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Shallow copy. The SqlTypes fields are structs, so they are copied by value, and the
			// Set flags and the last results are carried over too.
			return this.MemberwiseClone();
		}

		#endregion
	}
}
