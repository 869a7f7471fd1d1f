/*
 * Wraps one call to the stored procedure that updates attribute quantities for a stock item,
 * warehouse, lot and bin location. Each input lives in a nullable SQL-typed property with a flag
 * recording whether it was ever assigned. Execute uses that flag to choose between sending the
 * stored value, NULL included, and a fixed default. It runs on the shared DatabaseContext
 * connection and transaction and captures only the return code, since this procedure has no output
 * parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Permissions;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
    internal class UpdateAttributesQuantities : SprocWrapperBase, ICloneable
    {
        /// <summary>
        /// Reset to 0 at the start of every Execute, so it stays 0 if the procedure yields no
        /// return value.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Each flag is set only by its property's setter, which separates an explicit NULL from an
        /// input the caller never touched.
        /// </summary>
        protected bool 		_stockIDSet = false;
        protected bool 		_whseIDSet = false;
        protected bool 		_lotIDSet = false;
        protected bool 		_binLocationIDSet = false;
        protected bool 		_xAttributeChildSet = false;
        protected bool 		_nOldFieldSet = false;
        protected bool 		_nNewFieldSet = false;
        protected bool 		_bQuantifySet = false;

	    /// <summary>
	    /// Stays -1 until ExecuteNonQuery runs, including whenever the command is streamed instead
	    /// of executed.
	    /// </summary>
	    protected int _recordsAffected = -1;

        protected SqlInt32    _stockID = SqlInt32.Null;
        protected SqlInt32    _whseID = SqlInt32.Null;
        protected SqlInt32    _lotID = SqlInt32.Null;
        protected SqlInt32    _binLocationID = SqlInt32.Null;
        protected SqlXml    _xAttributeChild = SqlXml.Null;
        protected SqlString    _nOldField = SqlString.Null;
        protected SqlString    _nNewField = SqlString.Null;
        protected SqlBoolean    _bQuantify = SqlBoolean.Null;

	

        public UpdateAttributesQuantities()
        {
        }

        public int ReturnValue
        {
            get { return _returnValue; }
            internal set { _returnValue = value; }
        }

	


        public int RecordsAffected { get { return _recordsAffected; } } 
        public SqlInt32 StockID
        {
            get { return _stockID; }
            set
            {
                _stockID = value;
                _stockIDSet = true;
            }
        }
        public SqlInt32 WhseID
        {
            get { return _whseID; }
            set
            {
                _whseID = value;
                _whseIDSet = true;
            }
        }
        public SqlInt32 LotID
        {
            get { return _lotID; }
            set
            {
                _lotID = value;
                _lotIDSet = true;
            }
        }
        public SqlInt32 BinLocationID
        {
            get { return _binLocationID; }
            set
            {
                _binLocationID = value;
                _binLocationIDSet = true;
            }
        }
        public SqlXml xAttributeChild
        {
            get { return _xAttributeChild; }
            set
            {
                _xAttributeChild = value;
                _xAttributeChildSet = true;
            }
        }
        public SqlString nOldField
        {
            get { return _nOldField; }
            set
            {
                _nOldField = value;
                _nOldFieldSet = true;
            }
        }
        public SqlString nNewField
        {
            get { return _nNewField; }
            set
            {
                _nNewField = value;
                _nNewFieldSet = true;
            }
        }
        public SqlBoolean bQuantify
        {
            get { return _bQuantify; }
            set
            {
                _bQuantify = value;
                _bQuantifySet = true;
            }
        }

        /// <summary>
        /// Builds a fresh SqlCommand on the shared connection each time. It joins the
        /// DatabaseContext transaction when one exists and disposes the command before returning.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
		    _returnValue = 0;

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            SqlConnection cnn = DatabaseContext.DBConnection;
            try
            {
                cmd.Connection = cnn;
                cmd.CommandText = "[dbo].[_bspUpdateAttributesQuantities]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                // RETURN_VALUE
                SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				// StockID
				SqlParameter paramStockID = cmd.Parameters.Add("@StockID", SqlDbType.Int);
				paramStockID.Direction = ParameterDirection.Input;
				// Never-set and Null sends 0. Explicitly assigned SqlInt32.Null sends NULL. The
				// same rule holds for the warehouse, lot and bin ids below.
				if (_stockIDSet || !StockID.IsNull) paramStockID.Value = StockID; else paramStockID.Value = 0;

				// WhseID
				SqlParameter paramWhseID = cmd.Parameters.Add("@WhseID", SqlDbType.Int);
				paramWhseID.Direction = ParameterDirection.Input;
				if (_whseIDSet || !WhseID.IsNull) paramWhseID.Value = WhseID; else paramWhseID.Value = 0;

				// LotID
				SqlParameter paramLotID = cmd.Parameters.Add("@LotID", SqlDbType.Int);
				paramLotID.Direction = ParameterDirection.Input;
				if (_lotIDSet || !LotID.IsNull) paramLotID.Value = LotID; else paramLotID.Value = 0;

				// BinLocationID
				SqlParameter paramBinLocationID = cmd.Parameters.Add("@BinLocationID", SqlDbType.Int);
				paramBinLocationID.Direction = ParameterDirection.Input;
				if (_binLocationIDSet || !BinLocationID.IsNull) paramBinLocationID.Value = BinLocationID; else paramBinLocationID.Value = 0;

				// xAttributeChild
				SqlParameter paramxAttributeChild = cmd.Parameters.Add("@xAttributeChild", SqlDbType.Xml);
				paramxAttributeChild.Direction = ParameterDirection.Input;
				// When the XML was never set and is Null, the parameter value is a plain C# null,
				// not an empty document.
				if (_xAttributeChildSet || !xAttributeChild.IsNull) paramxAttributeChild.Value = xAttributeChild; else paramxAttributeChild.Value = null;

				// nOldField
				SqlParameter paramnOldField = cmd.Parameters.Add("@nOldField", SqlDbType.NVarChar);
				paramnOldField.Direction = ParameterDirection.Input;
				paramnOldField.Size = 50;
				// Never-set names go as an empty string. Both name parameters are sized to 50
				// characters.
				if (_nOldFieldSet || !nOldField.IsNull) paramnOldField.Value = nOldField; else paramnOldField.Value = string.Empty;

				// nNewField
				SqlParameter paramnNewField = cmd.Parameters.Add("@nNewField", SqlDbType.NVarChar);
				paramnNewField.Direction = ParameterDirection.Input;
				paramnNewField.Size = 50;
				if (_nNewFieldSet || !nNewField.IsNull) paramnNewField.Value = nNewField; else paramnNewField.Value = string.Empty;

				// bQuantify
				SqlParameter parambQuantify = cmd.Parameters.Add("@bQuantify", SqlDbType.Bit);
				parambQuantify.Direction = ParameterDirection.Input;
				// An untouched flag defaults to false, while an explicit SqlBoolean.Null is sent
				// as NULL.
				if (_bQuantifySet || !bQuantify.IsNull) parambQuantify.Value = bQuantify; else parambQuantify.Value = false;


                System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspUpdateAttributesQuantities");

	            // Opens the connection only from the Closed state and leaves it open afterwards
	            // for other wrappers sharing it.
	            if (cnn.State == System.Data.ConnectionState.Closed) cnn.Open();

                if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
                // Receives the fully built command before it is run or streamed.
                OnBeforeExecute(cmd);

                // When SQL output streaming is on, the command is only recorded, so no quantities
                // change and _recordsAffected stays as it was.
                if (Defaults.OutputSqlToStream) 
		            Defaults.AddCommandToStream(cmd);
                else
                    _recordsAffected = cmd.ExecuteNonQuery();

                if (paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != DBNull.Value)
                    _returnValue = (int)paramRETURN_VALUE.Value;

			}
            finally
            {
				cmd.Dispose();
            }
        }

	    /// <summary>
	    /// Assigns all eight properties, so every flag is on and Null arguments reach the procedure
	    /// as NULL instead of the per-parameter defaults. The return code is not passed back to the
	    /// caller.
	    /// </summary>
	    public static void Exec(
		    SqlInt32 stockID
		    , SqlInt32 whseID
		    , SqlInt32 lotID
		    , SqlInt32 binLocationID
		    , SqlXml xAttributeChild
		    , SqlString nOldField
		    , SqlString nNewField
		    , SqlBoolean bQuantify
		    )
	    {
		    UpdateAttributesQuantities spw = new UpdateAttributesQuantities();
			spw.StockID = stockID;
			spw.WhseID = whseID;
			spw.LotID = lotID;
			spw.BinLocationID = binLocationID;
			spw.xAttributeChild = xAttributeChild;
			spw.nOldField = nOldField;
			spw.nNewField = nNewField;
			spw.bQuantify = bQuantify;
		    spw.Execute();
	    }

        /// <summary>
        /// Shallow copy: the flags and values carry over. SqlXml is a class, so the original and
        /// the clone share the same XML instance.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        
    }
}
