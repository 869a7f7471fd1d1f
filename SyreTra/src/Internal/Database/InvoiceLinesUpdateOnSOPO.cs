/*
 * Runs the _bspInvoiceLinesUpdateOnSOPO stored procedure on the connection and transaction held by
 * DatabaseContext. When Defaults.OutputSqlToStream is on, it writes the command to the SQL output
 * stream instead. Callers either fill the typed properties on an instance and call Execute, or
 * pass every value at once to the static Exec, which does the same on a throwaway instance. Each
 * property setter records that it was assigned, and Execute uses those flags to choose between the
 * caller's value and a default of 0. Execute then leaves the procedure's integer return code in
 * ReturnValue and the row count in RecordsAffected.
 */
using SyreTra;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Xml;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Holds the values for one call. An instance can be executed more than once: each Execute
	/// reads the current property values again and resets ReturnValue before running.
	/// </summary>
	internal class InvoiceLinesUpdateOnSOPO: SprocWrapperBase, ICloneable
	{
		#region Variable Declaration
		/// <summary>Stores the internal Records Affected value</summary>
		protected int _recordsAffected = -1;
		/// <summary>Stores the internal Return Value</summary>
		protected int _returnValue = 0;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt64 _iInvoiceID = SqlInt64.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iInvoiceIDSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _docType = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _docTypeSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _invDocState = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _invDocStateSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _iStockCodeID = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iStockCodeIDSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _iWarehouseId = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iWarehouseIdSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlDouble _fQtyChange = SqlDouble.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _fQtyChangeSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlDouble _fQtyReservedChange = SqlDouble.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _fQtyReservedChangeSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt64 _iLotID = SqlInt64.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iLotIDSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _iUnitsOfMeasureStockingID = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iUnitsOfMeasureStockingIDSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _iUnitsOfMeasureID = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iUnitsOfMeasureIDSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlInt32 _iBinLocationID = SqlInt32.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _iBinLocationIDSet = false;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected SqlXml _xAttribute = SqlXml.Null;
		/// <summary>Parameter for _bspInvoiceLinesUpdateOnSOPO</summary>
		protected bool _xAttributeSet = false;
		#endregion

		public InvoiceLinesUpdateOnSOPO()
		{
		}
		#region Public Parameter Properties
		/// <summary>Gets or sets the Return Value for _bspInvoiceLinesUpdateOnSOPO</summary>
		public int ReturnValue
		{
				get
			{
				return _returnValue;
			}
			// Only code inside the assembly can overwrite the return code, and Execute resets it
			// to 0 at the start of every run.
			internal set
			{
				_returnValue = value;
			}
		}
		
		/// <summary>Gets the Records Affected for _bspInvoiceLinesUpdateOnSOPO</summary>
		public int RecordsAffected
		{
				// Starts at -1 and is replaced only by the result of ExecuteNonQuery. It stays -1,
				// or keeps the previous run's count, when the command is written to the SQL stream
				// instead of being executed.
				get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iInvoiceID parameter</summary>
		public SqlInt64 iInvoiceID
		{
				get
			{
				return _iInvoiceID;
			}
			set
			{
				_iInvoiceID = value;
				// Marks the parameter as assigned even when value is SqlInt64.Null, so Execute
				// then passes the Null through instead of substituting 0; every setter below
				// follows the same rule.
				_iInvoiceIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @DocType parameter</summary>
		public SqlInt32 DocType
		{
				get
			{
				return _docType;
			}
			set
			{
				_docType = value;
				_docTypeSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @InvDocState parameter</summary>
		public SqlInt32 InvDocState
		{
				get
			{
				return _invDocState;
			}
			set
			{
				_invDocState = value;
				_invDocStateSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iStockCodeID parameter</summary>
		public SqlInt32 iStockCodeID
		{
				get
			{
				return _iStockCodeID;
			}
			set
			{
				_iStockCodeID = value;
				_iStockCodeIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iWarehouseId parameter</summary>
		public SqlInt32 iWarehouseId
		{
				get
			{
				return _iWarehouseId;
			}
			set
			{
				_iWarehouseId = value;
				_iWarehouseIdSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @fQtyChange parameter</summary>
		public SqlDouble fQtyChange
		{
				get
			{
				return _fQtyChange;
			}
			set
			{
				_fQtyChange = value;
				_fQtyChangeSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @fQtyReservedChange parameter</summary>
		public SqlDouble fQtyReservedChange
		{
				get
			{
				return _fQtyReservedChange;
			}
			set
			{
				_fQtyReservedChange = value;
				_fQtyReservedChangeSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iLotID parameter</summary>
		public SqlInt64 iLotID
		{
				get
			{
				return _iLotID;
			}
			set
			{
				_iLotID = value;
				_iLotIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iUnitsOfMeasureStockingID parameter</summary>
		public SqlInt32 iUnitsOfMeasureStockingID
		{
				get
			{
				return _iUnitsOfMeasureStockingID;
			}
			set
			{
				_iUnitsOfMeasureStockingID = value;
				_iUnitsOfMeasureStockingIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iUnitsOfMeasureID parameter</summary>
		public SqlInt32 iUnitsOfMeasureID
		{
				get
			{
				return _iUnitsOfMeasureID;
			}
			set
			{
				_iUnitsOfMeasureID = value;
				_iUnitsOfMeasureIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @iBinLocationID parameter</summary>
		public SqlInt32 iBinLocationID
		{
				get
			{
				return _iBinLocationID;
			}
			set
			{
				_iBinLocationID = value;
				_iBinLocationIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspInvoiceLinesUpdateOnSOPO's @xAttribute parameter</summary>
		public SqlXml xAttribute
		{
				get
			{
				return _xAttribute;
			}
			set
			{
				_xAttribute = value;
				_xAttributeSet = true;
			}
		}
		#endregion

		#region Helper Methods
		/// <summary>Executes _bspInvoiceLinesUpdateOnSOPO</summary>
		public virtual void Execute()
		{
			// Create an instance of the Command object
			SqlCommand cmdSprocWrapper = new SqlCommand();
			
			// Initialize return value
			_returnValue = 0;
			
			// Attach Transaction Object
			if (DatabaseContext.DBTransaction != null)
				cmdSprocWrapper.Transaction = DatabaseContext.DBTransaction;

			// Retrieve the Connection object
			SqlConnection cnSprocWrapper = DatabaseContext.DBConnection;
			// The try only guarantees disposal of the command. The connection belongs to
			// DatabaseContext and is not closed here, so it stays open for later calls that use
			// the same transaction.
			try
			{
				// Attach a connection object to the Command object
				cmdSprocWrapper.Connection = cnSprocWrapper;
				// Set up the command object to run the stored procedure
				cmdSprocWrapper.CommandText = "[dbo].[_bspInvoiceLinesUpdateOnSOPO]";
				// With StoredProcedure, CommandText is taken as a procedure name and the @
				// parameters added below are bound to it by name.
				cmdSprocWrapper.CommandType = CommandType.StoredProcedure;
				// Uses the timeout that DatabaseContext supplies rather than the SqlCommand
				// default.
				cmdSprocWrapper.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
				SqlParameter prmReturnValue;
				SqlParameter prm_iInvoiceID;
				SqlParameter prm_DocType;
				SqlParameter prm_InvDocState;
				SqlParameter prm_iStockCodeID;
				SqlParameter prm_iWarehouseId;
				SqlParameter prm_fQtyChange;
				SqlParameter prm_fQtyReservedChange;
				SqlParameter prm_iLotID;
				SqlParameter prm_iUnitsOfMeasureStockingID;
				SqlParameter prm_iUnitsOfMeasureID;
				SqlParameter prm_iBinLocationID;
				SqlParameter prm_xAttribute;

				// Create the Return Value parameter
				prmReturnValue = cmdSprocWrapper.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// No input value is given here; the procedure's integer return code is placed in
				// this parameter after ExecuteNonQuery.
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				// Create the iInvoiceID parameter
				prm_iInvoiceID = cmdSprocWrapper.Parameters.Add("@iInvoiceID", SqlDbType.BigInt);
				prm_iInvoiceID.Direction = ParameterDirection.Input;
				// The caller's value is used when the property was assigned, even to Null, or when
				// the field holds a non-null value; only an untouched Null field falls back to 0.
				// For example, never setting iInvoiceID sends 0, while setting it to SqlInt64.Null
				// sends a database NULL.
				if (_iInvoiceIDSet || !this.iInvoiceID.IsNull)
				{
					prm_iInvoiceID.Value = this.iInvoiceID;
				}
				else
				{
					prm_iInvoiceID.Value = 0;
				}

				// Create the DocType parameter
				prm_DocType = cmdSprocWrapper.Parameters.Add("@DocType", SqlDbType.Int);
				prm_DocType.Direction = ParameterDirection.Input;
				// Same rule as @iInvoiceID: every input below except @xAttribute defaults to 0, or
				// 0.0 for the two float quantities, only when it was never assigned.
				if (_docTypeSet || !this.DocType.IsNull)
				{
					prm_DocType.Value = this.DocType;
				}
				else
				{
					prm_DocType.Value = 0;
				}

				// Create the InvDocState parameter
				prm_InvDocState = cmdSprocWrapper.Parameters.Add("@InvDocState", SqlDbType.Int);
				prm_InvDocState.Direction = ParameterDirection.Input;
				if (_invDocStateSet || !this.InvDocState.IsNull)
				{
					prm_InvDocState.Value = this.InvDocState;
				}
				else
				{
					prm_InvDocState.Value = 0;
				}

				// Create the iStockCodeID parameter
				prm_iStockCodeID = cmdSprocWrapper.Parameters.Add("@iStockCodeID", SqlDbType.Int);
				prm_iStockCodeID.Direction = ParameterDirection.Input;
				if (_iStockCodeIDSet || !this.iStockCodeID.IsNull)
				{
					prm_iStockCodeID.Value = this.iStockCodeID;
				}
				else
				{
					prm_iStockCodeID.Value = 0;
				}

				// Create the iWarehouseId parameter
				prm_iWarehouseId = cmdSprocWrapper.Parameters.Add("@iWarehouseId", SqlDbType.Int);
				prm_iWarehouseId.Direction = ParameterDirection.Input;
				if (_iWarehouseIdSet || !this.iWarehouseId.IsNull)
				{
					prm_iWarehouseId.Value = this.iWarehouseId;
				}
				else
				{
					prm_iWarehouseId.Value = 0;
				}

				// Create the fQtyChange parameter
				prm_fQtyChange = cmdSprocWrapper.Parameters.Add("@fQtyChange", SqlDbType.Float);
				prm_fQtyChange.Direction = ParameterDirection.Input;
				prm_fQtyChange.Precision = 15;
				prm_fQtyChange.Scale = 0;
				if (_fQtyChangeSet || !this.fQtyChange.IsNull)
				{
					prm_fQtyChange.Value = this.fQtyChange;
				}
				else
				{
					// An unassigned quantity change is sent as 0.0 rather than NULL, and the same
					// holds for @fQtyReservedChange.
					prm_fQtyChange.Value = 0.0d;
				}

				// Create the fQtyReservedChange parameter
				prm_fQtyReservedChange = cmdSprocWrapper.Parameters.Add("@fQtyReservedChange", SqlDbType.Float);
				prm_fQtyReservedChange.Direction = ParameterDirection.Input;
				prm_fQtyReservedChange.Precision = 15;
				prm_fQtyReservedChange.Scale = 0;
				if (_fQtyReservedChangeSet || !this.fQtyReservedChange.IsNull)
				{
					prm_fQtyReservedChange.Value = this.fQtyReservedChange;
				}
				else
				{
					prm_fQtyReservedChange.Value = 0.0d;
				}

				// Create the iLotID parameter
				prm_iLotID = cmdSprocWrapper.Parameters.Add("@iLotID", SqlDbType.BigInt);
				// @iLotID and @iInvoiceID are BigInt and take SqlInt64 values, while the other ids
				// are Int and take SqlInt32.
				prm_iLotID.Direction = ParameterDirection.Input;
				if (_iLotIDSet || !this.iLotID.IsNull)
				{
					prm_iLotID.Value = this.iLotID;
				}
				else
				{
					prm_iLotID.Value = 0;
				}

				// Create the iUnitsOfMeasureStockingID parameter
				prm_iUnitsOfMeasureStockingID = cmdSprocWrapper.Parameters.Add("@iUnitsOfMeasureStockingID", SqlDbType.Int);
				prm_iUnitsOfMeasureStockingID.Direction = ParameterDirection.Input;
				if (_iUnitsOfMeasureStockingIDSet || !this.iUnitsOfMeasureStockingID.IsNull)
				{
					prm_iUnitsOfMeasureStockingID.Value = this.iUnitsOfMeasureStockingID;
				}
				else
				{
					prm_iUnitsOfMeasureStockingID.Value = 0;
				}

				// Create the iUnitsOfMeasureID parameter
				prm_iUnitsOfMeasureID = cmdSprocWrapper.Parameters.Add("@iUnitsOfMeasureID", SqlDbType.Int);
				prm_iUnitsOfMeasureID.Direction = ParameterDirection.Input;
				if (_iUnitsOfMeasureIDSet || !this.iUnitsOfMeasureID.IsNull)
				{
					prm_iUnitsOfMeasureID.Value = this.iUnitsOfMeasureID;
				}
				else
				{
					prm_iUnitsOfMeasureID.Value = 0;
				}

				// Create the iBinLocationID parameter
				prm_iBinLocationID = cmdSprocWrapper.Parameters.Add("@iBinLocationID", SqlDbType.Int);
				prm_iBinLocationID.Direction = ParameterDirection.Input;
				if (_iBinLocationIDSet || !this.iBinLocationID.IsNull)
				{
					prm_iBinLocationID.Value = this.iBinLocationID;
				}
				else
				{
					prm_iBinLocationID.Value = 0;
				}

				// Create the xAttribute parameter
				prm_xAttribute = cmdSprocWrapper.Parameters.Add("@xAttribute", SqlDbType.Xml);
				prm_xAttribute.Direction = ParameterDirection.Input;
				if (_xAttributeSet || !this.xAttribute.IsNull)
				{
					prm_xAttribute.Value = this.xAttribute;
				}
				else
				{
					// Unlike the other parameters, an unassigned @xAttribute gets a null Value
					// rather than a zero. ADO.NET treats a null Value as a parameter that was not
					// supplied, so the procedure's own default for @xAttribute applies.
					prm_xAttribute.Value = null;
				}

				// Execute the command
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspInvoiceLinesUpdateOnSOPO");
				// Opens the shared connection only if it is closed; a connection that is already
				// open, possibly with an active transaction, is reused as it is.
				if (cnSprocWrapper.State == System.Data.ConnectionState.Closed) cnSprocWrapper.Open();
				// Attach Transaction Object
				if (DatabaseContext.DBTransaction != null)
					cmdSprocWrapper.Transaction = DatabaseContext.DBTransaction;

				// Runs after every parameter, the connection and the transaction are in place, so
				// the hook sees the final command whether it is about to be executed or written to
				// the stream.
				OnBeforeExecute(cmdSprocWrapper);

				// Execute Command to stream or against database
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmdSprocWrapper);
				else
					_recordsAffected = cmdSprocWrapper.ExecuteNonQuery();

				// Retrieve the return value off the parameter object
				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
				{
					// In stream mode the command never runs, so this parameter holds no value and
					// ReturnValue keeps the 0 set at the start of Execute.
					_returnValue = (int)(prmReturnValue.Value);
				}

			}
			finally
			{
				// Disposes only the command; the connection and transaction are left to
				// DatabaseContext.
				cmdSprocWrapper.Dispose();
			}
		}
		
		/// <summary>
		/// Assigns every property, so every set flag is true and each argument is sent exactly as
		/// given, Null included, with none of the 0 defaults. The return code and row count are
		/// discarded along with the instance.
		/// </summary>
		public static void Exec(System.Data.SqlTypes.SqlInt64 iInvoiceID, System.Data.SqlTypes.SqlInt32 docType, System.Data.SqlTypes.SqlInt32 invDocState, System.Data.SqlTypes.SqlInt32 iStockCodeID, System.Data.SqlTypes.SqlInt32 iWarehouseId, System.Data.SqlTypes.SqlDouble fQtyChange, System.Data.SqlTypes.SqlDouble fQtyReservedChange, System.Data.SqlTypes.SqlInt64 iLotID, System.Data.SqlTypes.SqlInt32 iUnitsOfMeasureStockingID, System.Data.SqlTypes.SqlInt32 iUnitsOfMeasureID, System.Data.SqlTypes.SqlInt32 iBinLocationID, System.Data.SqlTypes.SqlXml xAttribute)
		{
			InvoiceLinesUpdateOnSOPO proc = new InvoiceLinesUpdateOnSOPO();
			proc.iInvoiceID = iInvoiceID;
			proc.DocType = docType;
			proc.InvDocState = invDocState;
			proc.iStockCodeID = iStockCodeID;
			proc.iWarehouseId = iWarehouseId;
			proc.fQtyChange = fQtyChange;
			proc.fQtyReservedChange = fQtyReservedChange;
			proc.iLotID = iLotID;
			proc.iUnitsOfMeasureStockingID = iUnitsOfMeasureStockingID;
			proc.iUnitsOfMeasureID = iUnitsOfMeasureID;
			proc.iBinLocationID = iBinLocationID;
			proc.xAttribute = xAttribute;
			proc.Execute();
		}
		
		public object Clone()
		{
								// Shallow copy. The SqlInt32, SqlInt64 and SqlDouble values and
								// the set flags are copied, but the clone shares the original's
								// SqlXml object for @xAttribute, and ReturnValue and
								// RecordsAffected carry over from the last run.
								return this.MemberwiseClone();
		}
		#endregion
	}
}
