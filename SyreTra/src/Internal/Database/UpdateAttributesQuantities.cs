/*
 * Updates stock attribute quantities for one item, warehouse, lot and bin location by calling the
 * _bspUpdateAttributesQuantities stored procedure. It follows the same shape as the other wrapper.
 * The property setters raise flags, Execute turns each property into a parameter using either its
 * value or a default, and the static Exec fills every property and runs the procedure once. The
 * command uses the connection and transaction held by DatabaseContext. Only the integer return
 * code is read back, since the procedure has no output parameters here.
 */
using System;
using SyreTra;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class UpdateAttributesQuantities: SprocWrapperBase, ICloneable
	{
		#region Variables

		protected int _recordsAffected = -1;
		protected int _returnValue = 0;
		protected SqlInt32 _stockID = SqlInt32.Null;
		protected bool _stockIDSet = false;
		protected SqlInt32 _whseID = SqlInt32.Null;
		protected bool _whseIDSet = false;
		protected SqlInt32 _lotID = SqlInt32.Null;
		protected bool _lotIDSet = false;
		protected SqlInt32 _binLocationID = SqlInt32.Null;
		protected bool _binLocationIDSet = false;
		/// <summary>
		/// SqlXml is a reference type, so a copy made by Clone shares this same instance with the
		/// original.
		/// </summary>
		protected SqlXml _xAttributeChild = SqlXml.Null;
		protected bool _xAttributeChildSet = false;
		protected SqlString _nOldField = SqlString.Null;
		protected bool _nOldFieldSet = false;
		protected SqlString _nNewField = SqlString.Null;
		protected bool _nNewFieldSet = false;
		protected SqlBoolean _bQuantify = SqlBoolean.Null;
		protected bool _bQuantifySet = false;

		#endregion

		#region Constructors

        public UpdateAttributesQuantities()
        {
        }

        #endregion

		#region Object Properties

		public int ReturnValue 
		{
			get { return _returnValue; } 
			internal set { _returnValue = value; }
		}

		public int RecordsAffected { get { return _recordsAffected; } }

		public SqlInt32 StockID
		{
			get{ return _stockID;}
			set
			{
				_stockID = value;
				_stockIDSet = true;
			}
		}

		public SqlInt32 WhseID
		{
			get{ return _whseID;}
			set
			{
				_whseID = value;
				_whseIDSet = true;
			}
		}

		public SqlInt32 LotID
		{
			get{ return _lotID;}
			set
			{
				_lotID = value;
				_lotIDSet = true;
			}
		}

		public SqlInt32 BinLocationID
		{
			get{ return _binLocationID;}
			set
			{
				_binLocationID = value;
				_binLocationIDSet = true;
			}
		}

		public SqlXml xAttributeChild
		{
			get{ return _xAttributeChild;}
			set
			{
				_xAttributeChild = value;
				_xAttributeChildSet = true;
			}
		}

		public SqlString nOldField
		{
			get{ return _nOldField;}
			set
			{
				_nOldField = value;
				_nOldFieldSet = true;
			}
		}

		public SqlString nNewField
		{
			get{ return _nNewField;}
			set
			{
				_nNewField = value;
				_nNewFieldSet = true;
			}
		}

		public SqlBoolean bQuantify
		{
			get{ return _bQuantify;}
			set
			{
				_bQuantify = value;
				_bQuantifySet = true;
			}
		}

        

        #endregion

		#region Methods

        /// <summary>
        /// Builds the parameters, opens the shared connection if it is closed, attaches the current
        /// transaction, then either runs or streams the command and reads the return code.
        /// RecordsAffected stays -1 when the command is streamed. Only the command is disposed; the
        /// connection is not closed here.
        /// </summary>
        public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			_returnValue = 0;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			SqlConnection cn = DatabaseContext.DBConnection;

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[_bspUpdateAttributesQuantities]";
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				#region command parameters
				SqlParameter prmreturn = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmreturn.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter prmStockID = cmd.Parameters.Add("@StockID", SqlDbType.Int);
				prmStockID.Direction = ParameterDirection.Input;
				// Unset, Null ids go to the procedure as 0. An id explicitly set to Null goes as
				// NULL, because the flag is checked before IsNull.
				if (_stockIDSet || (! StockID.IsNull))
					prmStockID.Value = StockID;
				else
					prmStockID.Value = 0;

				SqlParameter prmWhseID = cmd.Parameters.Add("@WhseID", SqlDbType.Int);
				prmWhseID.Direction = ParameterDirection.Input;
				if (_whseIDSet || (! WhseID.IsNull))
					prmWhseID.Value = WhseID;
				else
					prmWhseID.Value = 0;

				SqlParameter prmLotID = cmd.Parameters.Add("@LotID", SqlDbType.Int);
				prmLotID.Direction = ParameterDirection.Input;
				if (_lotIDSet || (! LotID.IsNull))
					prmLotID.Value = LotID;
				else
					prmLotID.Value = 0;

				SqlParameter prmBinLocationID = cmd.Parameters.Add("@BinLocationID", SqlDbType.Int);
				prmBinLocationID.Direction = ParameterDirection.Input;
				if (_binLocationIDSet || (! BinLocationID.IsNull))
					prmBinLocationID.Value = BinLocationID;
				else
					prmBinLocationID.Value = 0;

				SqlParameter prmxAttributeChild = cmd.Parameters.Add("@xAttributeChild", SqlDbType.Xml);
				prmxAttributeChild.Direction = ParameterDirection.Input;
				// Unlike the other parameters, this one has no non-null fallback. If the setter
				// was never called and there is no value, the parameter's Value is left as null.
				if (_xAttributeChildSet || (! xAttributeChild.IsNull))
					prmxAttributeChild.Value = xAttributeChild;
				else
					prmxAttributeChild.Value = null;

				SqlParameter prmnOldField = cmd.Parameters.Add("@nOldField", SqlDbType.NVarChar);
				prmnOldField.Direction = ParameterDirection.Input;
                // Both field names are limited to 50 characters; longer strings are truncated by
                // the parameter.
                prmnOldField.Size = 50;
				if (_nOldFieldSet || (! nOldField.IsNull))
					prmnOldField.Value = nOldField;
				else
					prmnOldField.Value = string.Empty;

				SqlParameter prmnNewField = cmd.Parameters.Add("@nNewField", SqlDbType.NVarChar);
				prmnNewField.Direction = ParameterDirection.Input;
                prmnNewField.Size = 50;
				if (_nNewFieldSet || (! nNewField.IsNull))
					prmnNewField.Value = nNewField;
				else
					prmnNewField.Value = string.Empty;

				SqlParameter prmbQuantify = cmd.Parameters.Add("@bQuantify", SqlDbType.Bit);
				prmbQuantify.Direction = ParameterDirection.Input;
				// An unset quantify flag is sent as false.
				if (_bQuantifySet || (! bQuantify.IsNull))
					prmbQuantify.Value = bQuantify;
				else
					prmbQuantify.Value = false;

				#endregion
				
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspUpdateAttributesQuantities");
				if (cn.State == ConnectionState.Closed)
					cn.Open();
				// The transaction is assigned again after the connection is opened, so the command
				// runs inside the transaction the context holds at the moment it executes.
				if (DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;

                OnBeforeExecute(cmd);
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else
					_recordsAffected = cmd.ExecuteNonQuery();
				
				// A missing or NULL return code leaves ReturnValue at the 0 set at the top of the
				// method.
				if (prmreturn.Value != null && prmreturn.Value != System.DBNull.Value)
                {
					_returnValue = (int)prmreturn.Value;
                }
			}
			finally
			{
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Every argument goes through its setter, so all flags are true. A Null argument is
		/// therefore passed on as NULL, never replaced by 0, an empty string or false.
		/// </summary>
		public static void Exec(SqlInt32 stockID, SqlInt32 whseID, SqlInt32 lotID, SqlInt32 binLocationID, SqlXml xAttributeChild, SqlString nOldField, SqlString nNewField, SqlBoolean bQuantify)
		{
			UpdateAttributesQuantities proc = new UpdateAttributesQuantities();
			proc.StockID = stockID;
			proc.WhseID = whseID;
			proc.LotID = lotID;
			proc.BinLocationID = binLocationID;
			proc.xAttributeChild = xAttributeChild;
			proc.nOldField = nOldField;
			proc.nNewField = nNewField;
			proc.bQuantify = bQuantify;
			proc.Execute();
		}

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies every field, the Set flags included. The SqlXml field is copied as a reference,
        /// while the other SqlTypes fields are independent struct copies.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
