/*
 * Posts one serial-number stock transaction by running _bspSNPostSerialNumber on the connection
 * and transaction held by DatabaseContext. When Defaults.OutputSqlToStream is on, it writes the
 * command to the SQL output stream instead. Callers fill the typed properties and call Execute, or
 * hand all values to the static Exec. Each setter records that it was assigned, and Execute uses
 * those flags to send either the caller's value or a default of 0, an empty string or the current
 * time. @SerialNumberID is the one parameter that also comes back: Execute copies its output into
 * SerialNumberID, and Exec returns it through its ref argument.
 */
using SyreTra;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Besides the return code and row count, SerialNumberID itself changes during Execute. Reading
	/// it afterwards gives the id reported by the procedure, or read back from the parameter,
	/// rather than the one assigned beforehand.
	/// </summary>
	internal class SNPostSerialNumber: SprocWrapperBase, ICloneable
	{
		#region Variable Declaration
		/// <summary>Stores the internal Records Affected value</summary>
		protected int _recordsAffected = -1;
		/// <summary>Stores the internal Return Value</summary>
		protected int _returnValue = 0;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt64 _serialNumberID = SqlInt64.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _serialNumberIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlString _serialNumber = SqlString.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _serialNumberSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _stockID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _stockIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _txType = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _txTypeSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlDateTime _txDate = SqlDateTime.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _txDateSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlString _txReference = SqlString.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _txReferenceSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _txCodeID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _txCodeIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _projectID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _projectIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _drCrAccountID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _drCrAccountIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _warehouseID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _warehouseIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt64 _jobCodeID = SqlInt64.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _jobCodeIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt64 _mFPID = SqlInt64.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _mFPIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt64 _lotID = SqlInt64.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _lotIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlString _auditNumber = SqlString.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _auditNumberSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlString _txReference2 = SqlString.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _txReference2Set = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt64 _mFPLineID = SqlInt64.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _mFPLineIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _iTxBranchID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _iTxBranchIDSet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlDouble _quantity = SqlDouble.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _quantitySet = false;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected SqlInt32 _binLocationID = SqlInt32.Null;
		/// <summary>Parameter for _bspSNPostSerialNumber</summary>
		protected bool _binLocationIDSet = false;
		#endregion

		public SNPostSerialNumber()
		{
		}
		#region Public Parameter Properties
		/// <summary>Gets or sets the Return Value for _bspSNPostSerialNumber</summary>
		public int ReturnValue
		{
				get
			{
				return _returnValue;
			}
			// Only code inside the assembly can overwrite the return code. Execute resets it to 0
			// first, so a reused instance never shows an earlier run's code when the procedure
			// returns none.
			internal set
			{
				_returnValue = value;
			}
		}
		
		/// <summary>Gets the Records Affected for _bspSNPostSerialNumber</summary>
		public int RecordsAffected
		{
				// Stays -1 until ExecuteNonQuery runs; stream mode leaves it untouched.
				get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @SerialNumberID parameter</summary>
		public SqlInt64 SerialNumberID
		{
				get
			{
				return _serialNumberID;
			}
			set
			{
				_serialNumberID = value;
				// Execute assigns this property itself after the call, which also sets the flag. A
				// second Execute on the same instance therefore sends the previously returned id
				// as InputOutput.
				_serialNumberIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @SerialNumber parameter</summary>
		public SqlString SerialNumber
		{
				get
			{
				return _serialNumber;
			}
			set
			{
				_serialNumber = value;
				_serialNumberSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @StockID parameter</summary>
		public SqlInt32 StockID
		{
				get
			{
				return _stockID;
			}
			set
			{
				_stockID = value;
				_stockIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @TxType parameter</summary>
		public SqlInt32 TxType
		{
				get
			{
				return _txType;
			}
			set
			{
				_txType = value;
				_txTypeSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @TxDate parameter</summary>
		public SqlDateTime TxDate
		{
				get
			{
				return _txDate;
			}
			set
			{
				_txDate = value;
				_txDateSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @TxReference parameter</summary>
		public SqlString TxReference
		{
				get
			{
				return _txReference;
			}
			set
			{
				_txReference = value;
				_txReferenceSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @TxCodeID parameter</summary>
		public SqlInt32 TxCodeID
		{
				get
			{
				return _txCodeID;
			}
			set
			{
				_txCodeID = value;
				_txCodeIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @ProjectID parameter</summary>
		public SqlInt32 ProjectID
		{
				get
			{
				return _projectID;
			}
			set
			{
				_projectID = value;
				_projectIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @DrCrAccountID parameter</summary>
		public SqlInt32 DrCrAccountID
		{
				get
			{
				return _drCrAccountID;
			}
			set
			{
				_drCrAccountID = value;
				_drCrAccountIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @WarehouseID parameter</summary>
		public SqlInt32 WarehouseID
		{
				get
			{
				return _warehouseID;
			}
			set
			{
				_warehouseID = value;
				_warehouseIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @JobCodeID parameter</summary>
		public SqlInt64 JobCodeID
		{
				get
			{
				return _jobCodeID;
			}
			set
			{
				_jobCodeID = value;
				_jobCodeIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @MFPID parameter</summary>
		public SqlInt64 MFPID
		{
				get
			{
				return _mFPID;
			}
			set
			{
				_mFPID = value;
				_mFPIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @LotID parameter</summary>
		public SqlInt64 LotID
		{
				get
			{
				return _lotID;
			}
			set
			{
				_lotID = value;
				_lotIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @AuditNumber parameter</summary>
		public SqlString AuditNumber
		{
				get
			{
				return _auditNumber;
			}
			set
			{
				_auditNumber = value;
				_auditNumberSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @TxReference2 parameter</summary>
		public SqlString TxReference2
		{
				get
			{
				return _txReference2;
			}
			set
			{
				_txReference2 = value;
				_txReference2Set = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @MFPLineID parameter</summary>
		public SqlInt64 MFPLineID
		{
				get
			{
				return _mFPLineID;
			}
			set
			{
				_mFPLineID = value;
				_mFPLineIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @iTxBranchID parameter</summary>
		public SqlInt32 iTxBranchID
		{
				get
			{
				return _iTxBranchID;
			}
			set
			{
				_iTxBranchID = value;
				_iTxBranchIDSet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @Quantity parameter</summary>
		public SqlDouble Quantity
		{
				get
			{
				return _quantity;
			}
			set
			{
				_quantity = value;
				_quantitySet = true;
			}
		}
		
		/// <summary>Gets or sets the Value for _bspSNPostSerialNumber's @BinLocationID parameter</summary>
		public SqlInt32 BinLocationID
		{
				get
			{
				return _binLocationID;
			}
			set
			{
				_binLocationID = value;
				_binLocationIDSet = true;
			}
		}
		#endregion

		#region Helper Methods
		/// <summary>Executes _bspSNPostSerialNumber</summary>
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
			// The try only guarantees disposal of the command; the shared connection is left open
			// and owned by DatabaseContext.
			try
			{
				// Attach a connection object to the Command object
				cmdSprocWrapper.Connection = cnSprocWrapper;
				// Set up the command object to run the stored procedure
				cmdSprocWrapper.CommandText = "[dbo].[_bspSNPostSerialNumber]";
				cmdSprocWrapper.CommandType = CommandType.StoredProcedure;
				// Uses the timeout that DatabaseContext supplies rather than the SqlCommand
				// default.
				cmdSprocWrapper.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
				SqlParameter prmReturnValue;
				SqlParameter prm_SerialNumberID;
				SqlParameter prm_SerialNumber;
				SqlParameter prm_StockID;
				SqlParameter prm_TxType;
				SqlParameter prm_TxDate;
				SqlParameter prm_TxReference;
				SqlParameter prm_TxCodeID;
				SqlParameter prm_ProjectID;
				SqlParameter prm_DrCrAccountID;
				SqlParameter prm_WarehouseID;
				SqlParameter prm_JobCodeID;
				SqlParameter prm_MFPID;
				SqlParameter prm_LotID;
				SqlParameter prm_AuditNumber;
				SqlParameter prm_TxReference2;
				SqlParameter prm_MFPLineID;
				SqlParameter prm_iTxBranchID;
				SqlParameter prm_Quantity;
				SqlParameter prm_BinLocationID;

				// Create the Return Value parameter
				prmReturnValue = cmdSprocWrapper.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// Carries the procedure's integer return code, which is read back after execution.
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				// Create the SerialNumberID parameter
				prm_SerialNumberID = cmdSprocWrapper.Parameters.Add("@SerialNumberID", SqlDbType.BigInt);
				// The direction depends only on the set flag, not on the value. Assigning
				// SqlInt64.Null still makes the parameter InputOutput; only a property that was
				// never assigned makes it Output.
				if (_serialNumberIDSet)
				{
					// If a value has been provided for the parameter it should be an inputoutput
					prm_SerialNumberID.Direction = ParameterDirection.InputOutput;
				}
				else
				{
					// No value is currently set for this parameter so it should be a output only
					prm_SerialNumberID.Direction = ParameterDirection.Output;
				}
				// As with the inputs, the value is used when the property was assigned, even to
				// Null, or when the field is non-null; otherwise 0 is placed in the parameter.
				if (_serialNumberIDSet || !this.SerialNumberID.IsNull)
				{
					prm_SerialNumberID.Value = this.SerialNumberID;
				}
				else
				{
					prm_SerialNumberID.Value = 0;
				}

				// Create the SerialNumber parameter
				prm_SerialNumber = cmdSprocWrapper.Parameters.Add("@SerialNumber", SqlDbType.VarChar);
				prm_SerialNumber.Direction = ParameterDirection.Input;
				// Size 50 caps what is sent for @SerialNumber, and ADO.NET cuts a longer input
				// string down to its first 50 characters instead of rejecting it.
				prm_SerialNumber.Size = 50;
				if (_serialNumberSet || !this.SerialNumber.IsNull)
				{
					prm_SerialNumber.Value = this.SerialNumber;
				}
				else
				{
					// An unassigned serial number is sent as an empty string, not as NULL; the
					// other string parameters below follow the same rule.
					prm_SerialNumber.Value = string.Empty;
				}

				// Create the StockID parameter
				prm_StockID = cmdSprocWrapper.Parameters.Add("@StockID", SqlDbType.Int);
				prm_StockID.Direction = ParameterDirection.Input;
				if (_stockIDSet || !this.StockID.IsNull)
				{
					prm_StockID.Value = this.StockID;
				}
				else
				{
					prm_StockID.Value = 0;
				}

				// Create the TxType parameter
				prm_TxType = cmdSprocWrapper.Parameters.Add("@TxType", SqlDbType.Int);
				prm_TxType.Direction = ParameterDirection.Input;
				if (_txTypeSet || !this.TxType.IsNull)
				{
					prm_TxType.Value = this.TxType;
				}
				else
				{
					prm_TxType.Value = 0;
				}

				// Create the TxDate parameter
				prm_TxDate = cmdSprocWrapper.Parameters.Add("@TxDate", SqlDbType.SmallDateTime);
				// SmallDateTime keeps whole minutes only, so SQL Server rounds the supplied time
				// to the nearest minute; a time 29.999 seconds or more past the minute goes to the
				// next minute.
				prm_TxDate.Direction = ParameterDirection.Input;
				if (_txDateSet || !this.TxDate.IsNull)
				{
					prm_TxDate.Value = this.TxDate;
				}
				else
				{
					// An unassigned date becomes the local clock time at the moment Execute builds
					// the command, not when the instance was created. Two runs of the same
					// instance can therefore post different times.
					prm_TxDate.Value = DateTime.Now;
				}

				// Create the TxReference parameter
				prm_TxReference = cmdSprocWrapper.Parameters.Add("@TxReference", SqlDbType.VarChar);
				prm_TxReference.Direction = ParameterDirection.Input;
				// @TxReference and @AuditNumber are capped at 50 characters, like @SerialNumber.
				prm_TxReference.Size = 50;
				if (_txReferenceSet || !this.TxReference.IsNull)
				{
					prm_TxReference.Value = this.TxReference;
				}
				else
				{
					prm_TxReference.Value = string.Empty;
				}

				// Create the TxCodeID parameter
				prm_TxCodeID = cmdSprocWrapper.Parameters.Add("@TxCodeID", SqlDbType.Int);
				prm_TxCodeID.Direction = ParameterDirection.Input;
				if (_txCodeIDSet || !this.TxCodeID.IsNull)
				{
					prm_TxCodeID.Value = this.TxCodeID;
				}
				else
				{
					prm_TxCodeID.Value = 0;
				}

				// Create the ProjectID parameter
				prm_ProjectID = cmdSprocWrapper.Parameters.Add("@ProjectID", SqlDbType.Int);
				prm_ProjectID.Direction = ParameterDirection.Input;
				if (_projectIDSet || !this.ProjectID.IsNull)
				{
					prm_ProjectID.Value = this.ProjectID;
				}
				else
				{
					prm_ProjectID.Value = 0;
				}

				// Create the DrCrAccountID parameter
				prm_DrCrAccountID = cmdSprocWrapper.Parameters.Add("@DrCrAccountID", SqlDbType.Int);
				prm_DrCrAccountID.Direction = ParameterDirection.Input;
				if (_drCrAccountIDSet || !this.DrCrAccountID.IsNull)
				{
					prm_DrCrAccountID.Value = this.DrCrAccountID;
				}
				else
				{
					prm_DrCrAccountID.Value = 0;
				}

				// Create the WarehouseID parameter
				prm_WarehouseID = cmdSprocWrapper.Parameters.Add("@WarehouseID", SqlDbType.Int);
				prm_WarehouseID.Direction = ParameterDirection.Input;
				if (_warehouseIDSet || !this.WarehouseID.IsNull)
				{
					prm_WarehouseID.Value = this.WarehouseID;
				}
				else
				{
					prm_WarehouseID.Value = 0;
				}

				// Create the JobCodeID parameter
				prm_JobCodeID = cmdSprocWrapper.Parameters.Add("@JobCodeID", SqlDbType.BigInt);
				// @JobCodeID, @MFPID, @LotID and @MFPLineID are BigInt and take SqlInt64 values;
				// the other ids are Int and take SqlInt32.
				prm_JobCodeID.Direction = ParameterDirection.Input;
				if (_jobCodeIDSet || !this.JobCodeID.IsNull)
				{
					prm_JobCodeID.Value = this.JobCodeID;
				}
				else
				{
					prm_JobCodeID.Value = 0;
				}

				// Create the MFPID parameter
				prm_MFPID = cmdSprocWrapper.Parameters.Add("@MFPID", SqlDbType.BigInt);
				prm_MFPID.Direction = ParameterDirection.Input;
				if (_mFPIDSet || !this.MFPID.IsNull)
				{
					prm_MFPID.Value = this.MFPID;
				}
				else
				{
					prm_MFPID.Value = 0;
				}

				// Create the LotID parameter
				prm_LotID = cmdSprocWrapper.Parameters.Add("@LotID", SqlDbType.BigInt);
				prm_LotID.Direction = ParameterDirection.Input;
				if (_lotIDSet || !this.LotID.IsNull)
				{
					prm_LotID.Value = this.LotID;
				}
				else
				{
					prm_LotID.Value = 0;
				}

				// Create the AuditNumber parameter
				prm_AuditNumber = cmdSprocWrapper.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
				prm_AuditNumber.Direction = ParameterDirection.Input;
				prm_AuditNumber.Size = 50;
				if (_auditNumberSet || !this.AuditNumber.IsNull)
				{
					prm_AuditNumber.Value = this.AuditNumber;
				}
				else
				{
					prm_AuditNumber.Value = string.Empty;
				}

				// Create the TxReference2 parameter
				prm_TxReference2 = cmdSprocWrapper.Parameters.Add("@TxReference2", SqlDbType.VarChar);
				prm_TxReference2.Direction = ParameterDirection.Input;
				// This cap is only 20 characters, unlike the other strings' 50, so a 25-character
				// reference reaches the procedure as its first 20 characters.
				prm_TxReference2.Size = 20;
				if (_txReference2Set || !this.TxReference2.IsNull)
				{
					prm_TxReference2.Value = this.TxReference2;
				}
				else
				{
					prm_TxReference2.Value = string.Empty;
				}

				// Create the MFPLineID parameter
				prm_MFPLineID = cmdSprocWrapper.Parameters.Add("@MFPLineID", SqlDbType.BigInt);
				prm_MFPLineID.Direction = ParameterDirection.Input;
				if (_mFPLineIDSet || !this.MFPLineID.IsNull)
				{
					prm_MFPLineID.Value = this.MFPLineID;
				}
				else
				{
					prm_MFPLineID.Value = 0;
				}

				// Create the iTxBranchID parameter
				prm_iTxBranchID = cmdSprocWrapper.Parameters.Add("@iTxBranchID", SqlDbType.Int);
				prm_iTxBranchID.Direction = ParameterDirection.Input;
				if (_iTxBranchIDSet || !this.iTxBranchID.IsNull)
				{
					prm_iTxBranchID.Value = this.iTxBranchID;
				}
				else
				{
					prm_iTxBranchID.Value = 0;
				}

				// Create the Quantity parameter
				prm_Quantity = cmdSprocWrapper.Parameters.Add("@Quantity", SqlDbType.Float);
				prm_Quantity.Direction = ParameterDirection.Input;
				prm_Quantity.Precision = 15;
				prm_Quantity.Scale = 0;
				if (_quantitySet || !this.Quantity.IsNull)
				{
					prm_Quantity.Value = this.Quantity;
				}
				else
				{
					// An unassigned quantity is sent as 0.0, not NULL.
					prm_Quantity.Value = 0.0d;
				}

				// Create the BinLocationID parameter
				prm_BinLocationID = cmdSprocWrapper.Parameters.Add("@BinLocationID", SqlDbType.Int);
				prm_BinLocationID.Direction = ParameterDirection.Input;
				if (_binLocationIDSet || !this.BinLocationID.IsNull)
				{
					prm_BinLocationID.Value = this.BinLocationID;
				}
				else
				{
					prm_BinLocationID.Value = 0;
				}

				// Execute the command
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspSNPostSerialNumber");
				// Opens the shared connection only if it is closed; an open connection, possibly
				// with an active transaction, is reused as it is.
				if (cnSprocWrapper.State == System.Data.ConnectionState.Closed) cnSprocWrapper.Open();
				// Attach Transaction Object
				if (DatabaseContext.DBTransaction != null)
					cmdSprocWrapper.Transaction = DatabaseContext.DBTransaction;

				// Runs after every parameter, the connection and the transaction are in place, so
				// the hook sees the final command whether it is executed or streamed.
				OnBeforeExecute(cmdSprocWrapper);

				// Execute Command to stream or against database
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmdSprocWrapper);
				else
					_recordsAffected = cmdSprocWrapper.ExecuteNonQuery();

				// Retrieve the return value off the parameter object
				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
				{
					// In stream mode nothing runs, so ReturnValue keeps the 0 set at the start of
					// Execute.
					_returnValue = (int)(prmReturnValue.Value);
				}

				// Retrieve the value of the prmSerialNumberID parameter
				// If the data is null we set the value to SqlInt64.Null
				if (prm_SerialNumberID != null && prm_SerialNumberID.Value != null)
				{
					// After ExecuteNonQuery, a NULL output from the procedure appears here as
					// DBNull and becomes SqlInt64.Null. In stream mode nothing ran, so the value
					// read back is whatever was placed in the parameter before the call.
					if (prm_SerialNumberID.Value != DBNull.Value)
					{
						// SqlValue gives the parameter's value as a SqlInt64, so the id stays in
						// the property's SqlTypes form.
						SerialNumberID = (SqlInt64)prm_SerialNumberID.SqlValue;
					}
					else
					{
						// Assigning through the property also sets the set flag, so even a Null
						// outcome makes the next Execute on this instance send @SerialNumberID as
						// InputOutput.
						SerialNumberID = SqlInt64.Null;
					}
				}
				else
				{
					// Same outcome as a DBNull output, and it sets the flag in the same way.
					SerialNumberID = SqlInt64.Null;
				}

			}
			finally
			{
				// Disposes only the command; the connection and transaction stay with
				// DatabaseContext.
				cmdSprocWrapper.Dispose();
			}
		}
		
		public static void Exec(System.Data.SqlTypes.SqlString serialNumber, System.Data.SqlTypes.SqlInt32 stockID, System.Data.SqlTypes.SqlInt32 txType, System.Data.SqlTypes.SqlDateTime txDate, System.Data.SqlTypes.SqlString txReference, System.Data.SqlTypes.SqlInt32 txCodeID, System.Data.SqlTypes.SqlInt32 projectID, System.Data.SqlTypes.SqlInt32 drCrAccountID, System.Data.SqlTypes.SqlInt32 warehouseID, System.Data.SqlTypes.SqlInt64 jobCodeID, System.Data.SqlTypes.SqlInt64 mFPID, System.Data.SqlTypes.SqlInt64 lotID, System.Data.SqlTypes.SqlString auditNumber, System.Data.SqlTypes.SqlString txReference2, System.Data.SqlTypes.SqlInt64 mFPLineID, System.Data.SqlTypes.SqlInt32 iTxBranchID, System.Data.SqlTypes.SqlDouble quantity, System.Data.SqlTypes.SqlInt32 binLocationID, ref System.Data.SqlTypes.SqlInt64 serialNumberID)
		{
			SNPostSerialNumber proc = new SNPostSerialNumber();
			proc.SerialNumberID = serialNumberID;
			proc.SerialNumber = serialNumber;
			proc.StockID = stockID;
			proc.TxType = txType;
			proc.TxDate = txDate;
			proc.TxReference = txReference;
			proc.TxCodeID = txCodeID;
			proc.ProjectID = projectID;
			proc.DrCrAccountID = drCrAccountID;
			proc.WarehouseID = warehouseID;
			proc.JobCodeID = jobCodeID;
			proc.MFPID = mFPID;
			proc.LotID = lotID;
			proc.AuditNumber = auditNumber;
			proc.TxReference2 = txReference2;
			proc.MFPLineID = mFPLineID;
			proc.iTxBranchID = iTxBranchID;
			proc.Quantity = quantity;
			proc.BinLocationID = binLocationID;
			// If Execute throws, the ref argument is never updated, so the caller keeps the id it
			// passed in.
			proc.Execute();
// Only the id is handed back; the return code and row count are discarded with the instance.
serialNumberID=proc.SerialNumberID;		}
		
		public object Clone()
		{
								// Shallow copy of every field, set flags included. SqlString,
								// SqlDateTime and the other SqlTypes used here are structures, so
								// the clone's values are independent. A clone made after Execute
								// carries the returned SerialNumberID with its flag set.
								return this.MemberwiseClone();
		}
		#endregion
	}
}
