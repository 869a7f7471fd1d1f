/*
 * Calls the _espBatchPermissionsNew stored procedure once with a batch ID, a one-character batch
 * type, an AgentPermCreated value, an agent ID and a permission type. Values are set through
 * flagged properties or passed to the static Exec, which runs Execute immediately. Execute builds
 * a new command on the shared DatabaseContext connection and transaction. It sends every assigned
 * value as it stands and a default for each untouched one, then stores the return code and row
 * count. In stream-output mode the command is written out instead of executed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class provides access to the _espBatchPermissionsNew stored procedure.
	/// </summary>
	internal  class BatchPermissionsNew : SprocWrapperBase, System.ICloneable 
	{
		#region Member Variables

		/// <summary>Variable to store the _recordsAffected value in. Accessed through the RecordsAffected property.</summary>
		protected int _recordsAffected = -1;

		/// <summary>Variable to store the _returnValue value in. Accessed through the ReturnValue property.</summary>
		protected int _returnValue = 0;

		/// <summary>Variable to store the _batchID value in. Accessed through the BatchID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _batchID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the BatchID property.</summary>
		protected bool _batchIDSet = false;
		/// <summary>Variable to store the _batchType value in. Accessed through the BatchType property.</summary>
		protected System.Data.SqlTypes.SqlString _batchType = System.Data.SqlTypes.SqlString.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the BatchType property.</summary>
		protected bool _batchTypeSet = false;
		/// <summary>Variable to store the _agentPermCreated value in. Accessed through the AgentPermCreated property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _agentPermCreated = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the AgentPermCreated property.</summary>
		protected bool _agentPermCreatedSet = false;
		/// <summary>Variable to store the _agentID value in. Accessed through the AgentID property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _agentID = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the AgentID property.</summary>
		protected bool _agentIDSet = false;
		/// <summary>Variable to store the _permissionType value in. Accessed through the PermissionType property.</summary>
		protected System.Data.SqlTypes.SqlInt32 _permissionType = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>Indicator flag to indicate if a value has been set on the PermissionType property.</summary>
		protected bool _permissionTypeSet = false;
		#endregion
		#region Constructors
		/// <summary>Empty Constructor.</summary>
		public BatchPermissionsNew()
		{
		}
		#endregion
		#region Properties
		/// <summary>Gets the ReturnValue property value which is the return code from the sproc wrapper call.</summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
			// Replaced at the start of every Execute and again from the procedure's return code.
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>Gets the number of rows affected by this sproc wrapper call.</summary>
		public int RecordsAffected
		{
			get
			{
				// -1 on a new instance and unchanged when commands are only streamed.
				return _recordsAffected;
			}
		}

		/// <summary>Gets or sets the value to be supplied to the BatchID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  BatchID
		{
			get
			{
				return _batchID;
			}
			set
			{
				_batchID = value;
				// Raising the flag for any assignment, null included, makes Execute pass the
				// assigned value instead of the 0 default.
				_batchIDSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the BatchType parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlString  BatchType
		{
			get
			{
				return _batchType;
			}
			set
			{
				_batchType = value;
				_batchTypeSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the AgentPermCreated parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  AgentPermCreated
		{
			get
			{
				return _agentPermCreated;
			}
			set
			{
				_agentPermCreated = value;
				_agentPermCreatedSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the AgentID parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  AgentID
		{
			get
			{
				return _agentID;
			}
			set
			{
				_agentID = value;
				_agentIDSet = true;
			}
		}

		///<summary>Gets or sets the value to be supplied to the PermissionType parameter when executing the sproc wrapper.</summary>
		public System.Data.SqlTypes.SqlInt32  PermissionType
		{
			get
			{
				return _permissionType;
			}
			set
			{
				_permissionType = value;
				_permissionTypeSet = true;
			}
		}

		#endregion
		#region Public Methods
		/// <summary>Executes the sproc wrapper against a database using the properties on this object instance as parameters.</summary>
		public virtual void Execute()
		{

			SqlCommand cmd = new SqlCommand();
			// Reset so that a run with no return value reports 0 rather than a stale code.
			_returnValue = 0;
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// The connection is borrowed from DatabaseContext and left open after the command is
			// disposed.
			SqlConnection conn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = conn;

				cmd.CommandText = "[dbo].[_espBatchPermissionsNew]";

				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterBatchID = cmd.Parameters.Add("@BatchID", System.Data.SqlDbType.Int);
				parameterBatchID.Direction = System.Data.ParameterDirection.Input;
				// Example: a new instance with BatchID = 7 and AgentID = 3 set sends @BatchID 7,
				// an empty @BatchType, @AgentPermCreated 0, @AgentID 3 and @PermissionType 0.
				if(_batchIDSet || !this.BatchID.IsNull)
				{
					parameterBatchID.Value = this.BatchID;
				}
				else
				{
					parameterBatchID.Value = 0;
				}

				SqlParameter parameterBatchType = cmd.Parameters.Add("@BatchType", System.Data.SqlDbType.VarChar);
				parameterBatchType.Direction = System.Data.ParameterDirection.Input;
				// The declared varchar length is 1, so SqlClient sends only the first character of
				// a longer BatchType value; "AB" would arrive as "A".
				parameterBatchType.Size = 1;
				if(_batchTypeSet || !this.BatchType.IsNull)
				{
					parameterBatchType.Value = this.BatchType;
				}
				else
				{
					// An untouched batch type goes as an empty string, not NULL.
					parameterBatchType.Value = string.Empty;
				}

				SqlParameter parameterAgentPermCreated = cmd.Parameters.Add("@AgentPermCreated", System.Data.SqlDbType.Int);
				parameterAgentPermCreated.Direction = System.Data.ParameterDirection.Input;
				if(_agentPermCreatedSet || !this.AgentPermCreated.IsNull)
				{
					parameterAgentPermCreated.Value = this.AgentPermCreated;
				}
				else
				{
					// An untouched AgentPermCreated sends 0, the same default as the other integer
					// parameters.
					parameterAgentPermCreated.Value = 0;
				}

				SqlParameter parameterAgentID = cmd.Parameters.Add("@AgentID", System.Data.SqlDbType.Int);
				parameterAgentID.Direction = System.Data.ParameterDirection.Input;
				if(_agentIDSet || !this.AgentID.IsNull)
				{
					parameterAgentID.Value = this.AgentID;
				}
				else
				{
					parameterAgentID.Value = 0;
				}

				SqlParameter parameterPermissionType = cmd.Parameters.Add("@PermissionType", System.Data.SqlDbType.Int);
				parameterPermissionType.Direction = System.Data.ParameterDirection.Input;
				if(_permissionTypeSet || !this.PermissionType.IsNull)
				{
					parameterPermissionType.Value = this.PermissionType;
				}
				else
				{
					// An untouched PermissionType sends 0; an explicitly assigned SqlInt32.Null
					// sends NULL.
					parameterPermissionType.Value = 0;
				}

				System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _espBatchPermissionsNew");
				if(conn.State == System.Data.ConnectionState.Closed) conn.Open();
				// The transaction is read again after the connection is opened, so the one current
				// at execution time is attached.
				if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				OnBeforeExecute(cmd);
				// When commands are streamed, nothing runs, so RecordsAffected and ReturnValue are
				// not updated.
				if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
				else _recordsAffected = cmd.ExecuteNonQuery();
				// The cast is guarded against both null and DBNull, so an empty return parameter
				// leaves ReturnValue at 0.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != System.DBNull.Value)
				{
					_returnValue = ((int)(parameterRETURN_VALUE.Value));
				}

			}
			finally
			{
				// Releases the command whether or not execution threw; exceptions still propagate
				// to the caller.
				cmd.Dispose();
			}
		}
		#endregion
		#region Static Methods
		/// <summary>Executes the _espBatchPermissionsNew sproc wrapper against a database without the need to construct an instance of this class.</summary>
		public static void Exec(System.Data.SqlTypes.SqlInt32 batchID, System.Data.SqlTypes.SqlString batchType, System.Data.SqlTypes.SqlInt32 agentPermCreated, System.Data.SqlTypes.SqlInt32 agentID, System.Data.SqlTypes.SqlInt32 permissionType)
		{
			// Assigning all five properties raises every flag, so null arguments reach the
			// procedure as NULL and none of Execute's defaults apply; the instance and its
			// ReturnValue are then discarded.
			BatchPermissionsNew sprocObject = new BatchPermissionsNew();

			sprocObject.BatchID = batchID;
			sprocObject.BatchType = batchType;
			sprocObject.AgentPermCreated = agentPermCreated;
			sprocObject.AgentID = agentID;
			sprocObject.PermissionType = permissionType;
			sprocObject.Execute();
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// The clone copies every parameter value and Set flag, so executing it repeats the same
		/// call.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}
}
