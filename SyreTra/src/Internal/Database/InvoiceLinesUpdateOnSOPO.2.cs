/*
 * Runs the stored procedure [dbo].[_bspInvoiceLinesUpdateOnSOPO] on the connection and transaction
 * held by DatabaseContext, from twelve typed inputs. Each input is a SqlTypes field paired with a
 * flag that its property setter raises. Execute builds one input parameter per field in a fixed
 * order, and substitutes 0, 0.0 or null for an input that was never assigned and is still null. It
 * then opens the connection if needed and lets OnBeforeExecute see the command. Finally it either
 * runs the command or passes it to Defaults.AddCommandToStream, and records the rows affected and
 * the return code. Exec assigns every input and calls Execute in one step.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
  /// <summary>
  /// Clone copies the fields, so a configured instance can be duplicated before its inputs are
  /// changed for another call.
  /// </summary>
  internal class InvoiceLinesUpdateOnSOPO : SprocWrapperBase, System.ICloneable
  {
#region Members
    /// <summary>
    /// Reset to 0 at the start of every Execute and replaced only when the procedure actually
    /// returns a code, so a run that returns nothing reads as 0.
    /// </summary>
    protected int _returnValue;
    /// <summary>
    /// Stays -1 until ExecuteNonQuery has run; a value of -1 after Execute means the command was
    /// streamed instead of executed.
    /// </summary>
    protected int _recordsAffected = -1;
    /// <summary>
    /// Each flag is raised by its setter and never lowered, so it marks "assigned at least once",
    /// including assignments of a null value.
    /// </summary>
    protected bool _iInvoiceIDSet;
    protected SqlInt64 _iInvoiceID = SqlInt64.Null;
    protected bool _docTypeSet;
    protected SqlInt32 _docType = SqlInt32.Null;
    protected bool _invDocStateSet;
    protected SqlInt32 _invDocState = SqlInt32.Null;
    protected bool _iStockCodeIDSet;
    protected SqlInt32 _iStockCodeID = SqlInt32.Null;
    protected bool _iWarehouseIdSet;
    protected SqlInt32 _iWarehouseId = SqlInt32.Null;
    protected bool _fQtyChangeSet;
    protected SqlDouble _fQtyChange = SqlDouble.Null;
    protected bool _fQtyReservedChangeSet;
    protected SqlDouble _fQtyReservedChange = SqlDouble.Null;
    protected bool _iLotIDSet;
    protected SqlInt64 _iLotID = SqlInt64.Null;
    protected bool _iUnitsOfMeasureStockingIDSet;
    protected SqlInt32 _iUnitsOfMeasureStockingID = SqlInt32.Null;
    protected bool _iUnitsOfMeasureIDSet;
    protected SqlInt32 _iUnitsOfMeasureID = SqlInt32.Null;
    protected bool _iBinLocationIDSet;
    protected SqlInt32 _iBinLocationID = SqlInt32.Null;
    protected bool _xAttributeSet;
    /// <summary>
    /// SqlXml is a class, so a Clone shares this same XML instance with the original.
    /// </summary>
    protected SqlXml _xAttribute = SqlXml.Null;
#endregion

    public InvoiceLinesUpdateOnSOPO()
    {
    }

#region Properties

    /// <summary>
    /// The setter is internal, so only code in this assembly can overwrite the code read back from
    /// the procedure.
    /// </summary>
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
    /// Every input property follows this pattern: the getter returns the field and the setter
    /// stores the value and raises the matching flag that Execute checks.
    /// </summary>
    public SqlInt64 iInvoiceID
    {
      get
      {
        return this._iInvoiceID;
      }
      set
      {
        this._iInvoiceID = value;
        this._iInvoiceIDSet = true;
      }
    }

    public SqlInt32 DocType
    {
      get
      {
        return this._docType;
      }
      set
      {
        this._docType = value;
        this._docTypeSet = true;
      }
    }

    public SqlInt32 InvDocState
    {
      get
      {
        return this._invDocState;
      }
      set
      {
        this._invDocState = value;
        this._invDocStateSet = true;
      }
    }

    public SqlInt32 iStockCodeID
    {
      get
      {
        return this._iStockCodeID;
      }
      set
      {
        this._iStockCodeID = value;
        this._iStockCodeIDSet = true;
      }
    }

    public SqlInt32 iWarehouseId
    {
      get
      {
        return this._iWarehouseId;
      }
      set
      {
        this._iWarehouseId = value;
        this._iWarehouseIdSet = true;
      }
    }

    public SqlDouble fQtyChange
    {
      get
      {
        return this._fQtyChange;
      }
      set
      {
        this._fQtyChange = value;
        this._fQtyChangeSet = true;
      }
    }

    public SqlDouble fQtyReservedChange
    {
      get
      {
        return this._fQtyReservedChange;
      }
      set
      {
        this._fQtyReservedChange = value;
        this._fQtyReservedChangeSet = true;
      }
    }

    public SqlInt64 iLotID
    {
      get
      {
        return this._iLotID;
      }
      set
      {
        this._iLotID = value;
        this._iLotIDSet = true;
      }
    }

    public SqlInt32 iUnitsOfMeasureStockingID
    {
      get
      {
        return this._iUnitsOfMeasureStockingID;
      }
      set
      {
        this._iUnitsOfMeasureStockingID = value;
        this._iUnitsOfMeasureStockingIDSet = true;
      }
    }

    public SqlInt32 iUnitsOfMeasureID
    {
      get
      {
        return this._iUnitsOfMeasureID;
      }
      set
      {
        this._iUnitsOfMeasureID = value;
        this._iUnitsOfMeasureIDSet = true;
      }
    }

    public SqlInt32 iBinLocationID
    {
      get
      {
        return this._iBinLocationID;
      }
      set
      {
        this._iBinLocationID = value;
        this._iBinLocationIDSet = true;
      }
    }

    public SqlXml xAttribute
    {
      get
      {
        return this._xAttribute;
      }
      set
      {
        this._xAttribute = value;
        this._xAttributeSet = true;
      }
    }

#endregion

    /// <summary>
    /// Builds a new command on each call and always disposes it. Parameters are added in the
    /// procedure's declared order, beginning with the return-value slot. The shared connection is
    /// not closed here.
    /// </summary>
    public virtual void Execute()
    {
      SqlCommand myCommand = new SqlCommand();
      this._returnValue = 0;
      // The command joins the context's transaction whenever one exists, so the update commits or
      // rolls back together with the rest of that unit of work.
      if (DatabaseContext.DBTransaction != null)
      {
        myCommand.Transaction = DatabaseContext.DBTransaction;
      }

      var myConnection = DatabaseContext.DBConnection;
      try
      {
        myCommand.Connection = myConnection;
        myCommand.CommandText = "[dbo].[_bspInvoiceLinesUpdateOnSOPO]";
        myCommand.CommandType = CommandType.StoredProcedure;
        myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
        SqlParameter RETURN_VALUE = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
        SqlParameter param = myCommand.Parameters.Add("@iInvoiceID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Input;
        // An explicitly assigned null passes the flag test and reaches the procedure as NULL; only
        // an input that was never assigned falls back to the default. Example: an iInvoiceID never
        // set is sent as 0, while one set to SqlInt64.Null is sent as NULL.
        if (this._iInvoiceIDSet || !this.iInvoiceID.IsNull)
        {
          param.Value = this.iInvoiceID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@DocType", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._docTypeSet || !this.DocType.IsNull)
        {
          param.Value = this.DocType;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@InvDocState", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._invDocStateSet || !this.InvDocState.IsNull)
        {
          param.Value = this.InvDocState;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@iStockCodeID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._iStockCodeIDSet || !this.iStockCodeID.IsNull)
        {
          param.Value = this.iStockCodeID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@iWarehouseId", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._iWarehouseIdSet || !this.iWarehouseId.IsNull)
        {
          param.Value = this.iWarehouseId;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@fQtyChange", SqlDbType.Float);
        param.Direction = ParameterDirection.Input;
        param.Precision = 15;
        param.Scale = 0;
        if (this._fQtyChangeSet || !this.fQtyChange.IsNull)
        {
          param.Value = this.fQtyChange;
        }
        else
        {
          // The float defaults are written as 0.0 so the placeholder is a double, matching the
          // Float parameter type.
          param.Value = 0.0;
        }
        param = myCommand.Parameters.Add("@fQtyReservedChange", SqlDbType.Float);
        param.Direction = ParameterDirection.Input;
        param.Precision = 15;
        param.Scale = 0;
        if (this._fQtyReservedChangeSet || !this.fQtyReservedChange.IsNull)
        {
          param.Value = this.fQtyReservedChange;
        }
        else
        {
          param.Value = 0.0;
        }
        param = myCommand.Parameters.Add("@iLotID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Input;
        if (this._iLotIDSet || !this.iLotID.IsNull)
        {
          param.Value = this.iLotID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@iUnitsOfMeasureStockingID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._iUnitsOfMeasureStockingIDSet || !this.iUnitsOfMeasureStockingID.IsNull)
        {
          param.Value = this.iUnitsOfMeasureStockingID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@iUnitsOfMeasureID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._iUnitsOfMeasureIDSet || !this.iUnitsOfMeasureID.IsNull)
        {
          param.Value = this.iUnitsOfMeasureID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@iBinLocationID", SqlDbType.Int);
        param.Direction = ParameterDirection.Input;
        if (this._iBinLocationIDSet || !this.iBinLocationID.IsNull)
        {
          param.Value = this.iBinLocationID;
        }
        else
        {
          param.Value = 0;
        }
        param = myCommand.Parameters.Add("@xAttribute", SqlDbType.Xml);
        param.Direction = ParameterDirection.Input;
        if (this._xAttributeSet || !this.xAttribute.IsNull)
        {
          param.Value = this.xAttribute;
        }
        else
        {
          // With no XML assigned the parameter value is null rather than an empty document.
          param.Value = null;
        }
        Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspInvoiceLinesUpdateOnSOPO");
        // The connection is opened only when it is fully closed, and it is left open for later
        // wrappers that share it.
        if (myConnection.State == ConnectionState.Closed)
        {
          myConnection.Open();
        }
        if (DatabaseContext.DBTransaction != null)
        {
          myCommand.Transaction = DatabaseContext.DBTransaction;
        }
        // The hook runs after every parameter and the transaction are in place, so an override
        // sees the final command.
        this.OnBeforeExecute(myCommand);
        // In stream mode the procedure is not executed, so RecordsAffected keeps its earlier value
        // and no return code is read from the server.
        if (Defaults.OutputSqlToStream)
        {
          Defaults.AddCommandToStream(myCommand);
        }
        else
        {
          this._recordsAffected = myCommand.ExecuteNonQuery();
        }
        // Reads the code only when a value is present, so ReturnValue keeps the 0 set at the start
        // otherwise.
        if (RETURN_VALUE.Value != null && RETURN_VALUE.Value != System.DBNull.Value)
        {
          this._returnValue = (int)RETURN_VALUE.Value;
        }
      }
      finally
      {
        myCommand.Dispose();
      }
    }

    /// <summary>
    /// Because every property is assigned here, every flag is raised and no default from Execute
    /// applies: a null argument is sent as NULL. The return code and row count are discarded with
    /// the temporary instance.
    /// </summary>
    public static void Exec(SqlInt64 iInvoiceID, SqlInt32 docType, SqlInt32 invDocState, SqlInt32 iStockCodeID, SqlInt32 iWarehouseId, SqlDouble fQtyChange, SqlDouble fQtyReservedChange, SqlInt64 iLotID, SqlInt32 iUnitsOfMeasureStockingID, SqlInt32 iUnitsOfMeasureID, SqlInt32 iBinLocationID, SqlXml xAttribute)
    {
      InvoiceLinesUpdateOnSOPO myProc = new InvoiceLinesUpdateOnSOPO();
      myProc.iInvoiceID = iInvoiceID;
      myProc.DocType = docType;
      myProc.InvDocState = invDocState;
      myProc.iStockCodeID = iStockCodeID;
      myProc.iWarehouseId = iWarehouseId;
      myProc.fQtyChange = fQtyChange;
      myProc.fQtyReservedChange = fQtyReservedChange;
      myProc.iLotID = iLotID;
      myProc.iUnitsOfMeasureStockingID = iUnitsOfMeasureStockingID;
      myProc.iUnitsOfMeasureID = iUnitsOfMeasureID;
      myProc.iBinLocationID = iBinLocationID;
      myProc.xAttribute = xAttribute;
      myProc.Execute();
    }

    /// <summary>
    /// Shallow copy: values and set-flags are duplicated, but the SqlXml input is shared between
    /// the copies.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }
}
