/*
 * Runs the stored procedure [dbo].[_bspSNPostSerialNumber] on the connection and transaction held
 * by DatabaseContext, from eighteen typed inputs plus a serial-number ID that travels both ways.
 * As in the other wrappers, each input is a SqlTypes field paired with a flag that its property
 * setter raises. Execute builds the parameters in the procedure's order and uses 0, 0.0, an empty
 * string or the current time for inputs never assigned and still null. Then it opens the
 * connection if needed, calls OnBeforeExecute and runs or streams the command. After that it
 * records the return code and copies the @SerialNumberID output back into SerialNumberID. Exec
 * wraps the whole sequence and returns the ID through a ref argument.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
  /// <summary>
  /// SerialNumberID is the only field that Execute writes back; every other input is read-only from
  /// the procedure's point of view.
  /// </summary>
  internal class SNPostSerialNumber : SprocWrapperBase, System.ICloneable
  {
#region Members
    protected int _returnValue;
    /// <summary>
    /// Stays -1 until ExecuteNonQuery has run, so -1 after Execute means the command was streamed
    /// rather than executed.
    /// </summary>
    protected int _recordsAffected = -1;
    /// <summary>
    /// This flag also picks the parameter direction: once raised, the ID is sent in as well as read
    /// back.
    /// </summary>
    protected bool _serialNumberIDSet;
    protected SqlInt64 _serialNumberID = SqlInt64.Null;
    protected bool _serialNumberSet;
    protected SqlString _serialNumber = SqlString.Null;
    protected bool _stockIDSet;
    protected SqlInt32 _stockID = SqlInt32.Null;
    protected bool _txTypeSet;
    protected SqlInt32 _txType = SqlInt32.Null;
    protected bool _txDateSet;
    /// <summary>
    /// When this stays unassigned and null, Execute sends the time of the call instead.
    /// </summary>
    protected SqlDateTime _txDate = SqlDateTime.Null;
    protected bool _txReferenceSet;
    protected SqlString _txReference = SqlString.Null;
    protected bool _txCodeIDSet;
    protected SqlInt32 _txCodeID = SqlInt32.Null;
    protected bool _projectIDSet;
    protected SqlInt32 _projectID = SqlInt32.Null;
    protected bool _drCrAccountIDSet;
    protected SqlInt32 _drCrAccountID = SqlInt32.Null;
    protected bool _warehouseIDSet;
    protected SqlInt32 _warehouseID = SqlInt32.Null;
    protected bool _jobCodeIDSet;
    protected SqlInt64 _jobCodeID = SqlInt64.Null;
    protected bool _mFPIDSet;
    protected SqlInt64 _mFPID = SqlInt64.Null;
    protected bool _lotIDSet;
    protected SqlInt64 _lotID = SqlInt64.Null;
    protected bool _auditNumberSet;
    protected SqlString _auditNumber = SqlString.Null;
    protected bool _txReference2Set;
    protected SqlString _txReference2 = SqlString.Null;
    protected bool _mFPLineIDSet;
    protected SqlInt64 _mFPLineID = SqlInt64.Null;
    protected bool _iTxBranchIDSet;
    protected SqlInt32 _iTxBranchID = SqlInt32.Null;
    protected bool _quantitySet;
    protected SqlDouble _quantity = SqlDouble.Null;
    protected bool _binLocationIDSet;
    protected SqlInt32 _binLocationID = SqlInt32.Null;
#endregion

    public SNPostSerialNumber()
    {
    }

#region Properties

    public int ReturnValue
    {
      get { return this._returnValue; }
      internal set { this._returnValue = value; }
    }

    public int RecordsAffected
    {
      get { return this._recordsAffected; }
    }

    /// <summary>
    /// Execute assigns this property through the setter after the call, which raises the flag; a
    /// second Execute on the same instance therefore sends the returned ID in as InputOutput.
    /// </summary>
    public SqlInt64 SerialNumberID
    {
      get
      {
        return this._serialNumberID;
      }
      set
      {
        this._serialNumberID = value;
        this._serialNumberIDSet = true;
      }
    }

    public SqlString SerialNumber
    {
      get
      {
        return this._serialNumber;
      }
      set
      {
        this._serialNumber = value;
        this._serialNumberSet = true;
      }
    }

    public SqlInt32 StockID
    {
      get
      {
        return this._stockID;
      }
      set
      {
        this._stockID = value;
        this._stockIDSet = true;
      }
    }

    public SqlInt32 TxType
    {
      get
      {
        return this._txType;
      }
      set
      {
        this._txType = value;
        this._txTypeSet = true;
      }
    }

    public SqlDateTime TxDate
    {
      get
      {
        return this._txDate;
      }
      set
      {
        this._txDate = value;
        this._txDateSet = true;
      }
    }

    public SqlString TxReference
    {
      get
      {
        return this._txReference;
      }
      set
      {
        this._txReference = value;
        this._txReferenceSet = true;
      }
    }

    public SqlInt32 TxCodeID
    {
      get
      {
        return this._txCodeID;
      }
      set
      {
        this._txCodeID = value;
        this._txCodeIDSet = true;
      }
    }

    public SqlInt32 ProjectID
    {
      get
      {
        return this._projectID;
      }
      set
      {
        this._projectID = value;
        this._projectIDSet = true;
      }
    }

    public SqlInt32 DrCrAccountID
    {
      get
      {
        return this._drCrAccountID;
      }
      set
      {
        this._drCrAccountID = value;
        this._drCrAccountIDSet = true;
      }
    }

    public SqlInt32 WarehouseID
    {
      get
      {
        return this._warehouseID;
      }
      set
      {
        this._warehouseID = value;
        this._warehouseIDSet = true;
      }
    }

    public SqlInt64 JobCodeID
    {
      get
      {
        return this._jobCodeID;
      }
      set
      {
        this._jobCodeID = value;
        this._jobCodeIDSet = true;
      }
    }

    public SqlInt64 MFPID
    {
      get
      {
        return this._mFPID;
      }
      set
      {
        this._mFPID = value;
        this._mFPIDSet = true;
      }
    }

    public SqlInt64 LotID
    {
      get
      {
        return this._lotID;
      }
      set
      {
        this._lotID = value;
        this._lotIDSet = true;
      }
    }

    public SqlString AuditNumber
    {
      get
      {
        return this._auditNumber;
      }
      set
      {
        this._auditNumber = value;
        this._auditNumberSet = true;
      }
    }

    public SqlString TxReference2
    {
      get
      {
        return this._txReference2;
      }
      set
      {
        this._txReference2 = value;
        this._txReference2Set = true;
      }
    }

    public SqlInt64 MFPLineID
    {
      get
      {
        return this._mFPLineID;
      }
      set
      {
        this._mFPLineID = value;
        this._mFPLineIDSet = true;
      }
    }

    public SqlInt32 iTxBranchID
    {
      get
      {
        return this._iTxBranchID;
      }
      set
      {
        this._iTxBranchID = value;
        this._iTxBranchIDSet = true;
      }
    }

    public SqlDouble Quantity
    {
      get
      {
        return this._quantity;
      }
      set
      {
        this._quantity = value;
        this._quantitySet = true;
      }
    }

    public SqlInt32 BinLocationID
    {
      get
      {
        return this._binLocationID;
      }
      set
      {
        this._binLocationID = value;
        this._binLocationIDSet = true;
      }
    }

#endregion

    /// <summary>
    /// Creates and disposes one command per call. The return code and the serial-number ID are read
    /// from the parameters after execution, and the shared connection stays open afterwards.
    /// </summary>
    public virtual void Execute()
    {
      SqlCommand myCommand = new SqlCommand();
      this._returnValue = 0;
      // The command joins the context's transaction whenever one exists, so the posting shares
      // that unit of work's commit or rollback.
      if (DatabaseContext.DBTransaction != null)
      {
        myCommand.Transaction = DatabaseContext.DBTransaction;
      }

      var myConnection = DatabaseContext.DBConnection;
      try
      {
        myCommand.Connection = myConnection;
        myCommand.CommandText = "[dbo].[_bspSNPostSerialNumber]";
        myCommand.CommandType = CommandType.StoredProcedure;
        myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
        SqlParameter RETURN_VALUE = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
        SqlParameter serialNumberIDParam = myCommand.Parameters.Add("@SerialNumberID", SqlDbType.BigInt);
        // Direction depends on the flag alone. Example: a new instance that never set
        // SerialNumberID gets an Output parameter; after SerialNumberID = 42 it becomes
        // InputOutput carrying 42.
        if (this._serialNumberIDSet)
        {
          serialNumberIDParam.Direction = ParameterDirection.InputOutput;
        }
        else
        {
          serialNumberIDParam.Direction = ParameterDirection.Output;
        }
        // When the ID was never assigned and is null, 0 is placed in the parameter even though it
        // is Output-only.
        if (this._serialNumberIDSet || !this.SerialNumberID.IsNull)
        {
          serialNumberIDParam.Value = this.SerialNumberID;
        }
        else
        {
          serialNumberIDParam.Value = 0;
        }
        SqlParameter param = myCommand.Parameters.Add("@SerialNumber", SqlDbType.VarChar);
        param.Direction = ParameterDirection.Input;
        // SqlParameter cuts longer input strings to this Size, so a serial number over 50
        // characters reaches the procedure truncated.
        param.Size = 50;
        if (this._serialNumberSet || !this.SerialNumber.IsNull)
        {
          param.Value = this.SerialNumber;
        }
        else
        {
          // An unassigned string input is sent as an empty string, not NULL; an explicitly
          // assigned SqlString.Null is still sent as NULL.
          param.Value = string.Empty;
        }
        param = myCommand.Parameters.Add("@StockID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._stockIDSet || !this.StockID.IsNull)
        {
          param.Value = this.StockID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@TxType", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._txTypeSet || !this.TxType.IsNull)
        {
          param.Value = this.TxType;
        }
        else
        {
          param.Value = 0;
        }
        // SmallDateTime keeps whole minutes only, so the date sent is rounded by the server type.
        param = myCommand.Parameters.Add("@TxDate", SqlDbType.SmallDateTime);
        param.Direction = ParameterDirection.Input;
        if (this._txDateSet || !this.TxDate.IsNull)
        {
          param.Value = this.TxDate;
        }
        else
        {
          // The default is local time taken when Execute builds the parameter, not when the
          // instance was created.
          param.Value = System.DateTime.Now;
        }
        param = myCommand.Parameters.Add("@TxReference", SqlDbType.VarChar);
        param.Direction = ParameterDirection.Input;
        param.Size = 50;
        if (this._txReferenceSet || !this.TxReference.IsNull)
        {
          param.Value = this.TxReference;
        }
        else
        {
          param.Value = string.Empty;
        }
        param = myCommand.Parameters.Add("@TxCodeID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._txCodeIDSet || !this.TxCodeID.IsNull)
        {
          param.Value = this.TxCodeID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@ProjectID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._projectIDSet || !this.ProjectID.IsNull)
        {
          param.Value = this.ProjectID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@DrCrAccountID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._drCrAccountIDSet || !this.DrCrAccountID.IsNull)
        {
          param.Value = this.DrCrAccountID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@WarehouseID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._warehouseIDSet || !this.WarehouseID.IsNull)
        {
          param.Value = this.WarehouseID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@JobCodeID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Input;
        if (this._jobCodeIDSet || !this.JobCodeID.IsNull)
        {
          param.Value = this.JobCodeID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@MFPID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Input;
        if (this._mFPIDSet || !this.MFPID.IsNull)
        {
          param.Value = this.MFPID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@LotID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Input;
        if (this._lotIDSet || !this.LotID.IsNull)
        {
          param.Value = this.LotID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@AuditNumber", SqlDbType.VarChar);
        param.Direction = ParameterDirection.Input;
        param.Size = 50;
        if (this._auditNumberSet || !this.AuditNumber.IsNull)
        {
          param.Value = this.AuditNumber;
        }
        else
        {
          param.Value = string.Empty;
        }
        param = myCommand.Parameters.Add("@TxReference2", SqlDbType.VarChar);
        param.Direction = ParameterDirection.Input;
        // This reference is limited to 20 characters, unlike the 50 of the other string inputs, so
        // longer values are cut to 20.
        param.Size = 20;
        if (this._txReference2Set || !this.TxReference2.IsNull)
        {
          param.Value = this.TxReference2;
        }
        else
        {
          param.Value = string.Empty;
        }
        param = myCommand.Parameters.Add("@MFPLineID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Input;
        if (this._mFPLineIDSet || !this.MFPLineID.IsNull)
        {
          param.Value = this.MFPLineID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@iTxBranchID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._iTxBranchIDSet || !this.iTxBranchID.IsNull)
        {
          param.Value = this.iTxBranchID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@Quantity", SqlDbType.Float);
        param.Direction = ParameterDirection.Input;
        param.Precision = 15;
        param.Scale = 0;
        if (this._quantitySet || !this.Quantity.IsNull)
        {
          param.Value = this.Quantity;
        }
        else
        {
          // The unassigned quantity default is a double 0.0, matching the Float parameter.
          param.Value = 0.0;
        }
        param = myCommand.Parameters.Add("@BinLocationID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._binLocationIDSet || !this.BinLocationID.IsNull)
        {
          param.Value = this.BinLocationID;
        }
        else
        {
          param.Value = 0;
        }
        Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspSNPostSerialNumber");
        // The connection is opened only when it is fully closed, and it is not closed again here.
        if (myConnection.State == ConnectionState.Closed)
        {
          myConnection.Open();
        }
        if (DatabaseContext.DBTransaction != null)
        {
          myCommand.Transaction = DatabaseContext.DBTransaction;
        }
        // The hook sees the finished command, including both transaction assignment and all
        // parameters.
        this.OnBeforeExecute(myCommand);
        // In stream mode the procedure is not executed, so RecordsAffected keeps its earlier
        // value.
        if (Defaults.OutputSqlToStream)
        {
          Defaults.AddCommandToStream(myCommand);
        }
        else
        {
          this._recordsAffected = myCommand.ExecuteNonQuery();
        }
        // The return code is taken only when present; otherwise ReturnValue stays at the 0 set at
        // the start.
        if (RETURN_VALUE.Value != null && RETURN_VALUE.Value != System.DBNull.Value)
        {
          this._returnValue = (int)RETURN_VALUE.Value;
        }
        // Maps the parameter back into SqlTypes: a present value becomes a SqlInt64, while a
        // missing or DBNull value becomes SqlInt64.Null. Either way the property setter runs, so
        // the ID's flag ends up raised.
        if (serialNumberIDParam != null && serialNumberIDParam.Value != null)
        {
          if (serialNumberIDParam.Value != System.DBNull.Value)
          {
            // SqlValue is used instead of Value so the result arrives as a SqlInt64.
            this.SerialNumberID = (SqlInt64)serialNumberIDParam.SqlValue;
          }
          else
          {
            this.SerialNumberID = SqlInt64.Null;
          }
        }
        else
        {
          this.SerialNumberID = SqlInt64.Null;
        }
      }
      finally
      {
        // Only the command is disposed; the connection and transaction remain owned by
        // DatabaseContext.
        myCommand.Dispose();
      }
    }

    /// <summary>
    /// Every property is assigned, so all flags are raised, null arguments reach the procedure as
    /// NULL and the ID parameter is always InputOutput. Example: a caller passing SqlInt64.Null
    /// sends NULL in and gets the procedure's ID back, or SqlInt64.Null if none was returned.
    /// </summary>
    public static void Exec(SqlString serialNumber, SqlInt32 stockID, SqlInt32 txType, SqlDateTime txDate, SqlString txReference, SqlInt32 txCodeID, SqlInt32 projectID, SqlInt32 drCrAccountID, SqlInt32 warehouseID, SqlInt64 jobCodeID, SqlInt64 mFPID, SqlInt64 lotID, SqlString auditNumber, SqlString txReference2, SqlInt64 mFPLineID, SqlInt32 iTxBranchID, SqlDouble quantity, SqlInt32 binLocationID, ref SqlInt64 serialNumberID)
    {
      SNPostSerialNumber myProc = new SNPostSerialNumber();
      myProc.SerialNumberID = serialNumberID;
      myProc.SerialNumber = serialNumber;
      myProc.StockID = stockID;
      myProc.TxType = txType;
      myProc.TxDate = txDate;
      myProc.TxReference = txReference;
      myProc.TxCodeID = txCodeID;
      myProc.ProjectID = projectID;
      myProc.DrCrAccountID = drCrAccountID;
      myProc.WarehouseID = warehouseID;
      myProc.JobCodeID = jobCodeID;
      myProc.MFPID = mFPID;
      myProc.LotID = lotID;
      myProc.AuditNumber = auditNumber;
      myProc.TxReference2 = txReference2;
      myProc.MFPLineID = mFPLineID;
      myProc.iTxBranchID = iTxBranchID;
      myProc.Quantity = quantity;
      myProc.BinLocationID = binLocationID;
      myProc.Execute();
      // Copies the procedure's ID back into the caller's variable; the return code and row count
      // are not passed back.
      serialNumberID = myProc.SerialNumberID;
    }

    /// <summary>
    /// Shallow copy of all values and set-flags; the copy runs independently but keeps any flags
    /// already raised, including the ID's InputOutput choice.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }
}
