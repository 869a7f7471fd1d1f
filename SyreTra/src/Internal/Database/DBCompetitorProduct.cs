/*
 * Wraps one row of the _rtblCompetitorProduct table as an object whose column values live in named
 * field collections set up by the constructor. A record is loaded through GetRecord or Get, which
 * run a select and pass the reader to readFields. Insert, Update and Delete build parameterised
 * SQL from the writable, modified or read-only field sets. Static GetID, List and Delete(int) work
 * on the table without an instance. Every command enlists in DatabaseContext.DBTransaction when
 * one is set and uses DatabaseContext.DefaultCommandTimeout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database                 
{                                        
	/// <summary>
	/// The column name constants serve both as keys into the field collections and as column names
	/// in the generated SQL, so changing one changes both.
	/// </summary>
	internal class DBCompetitorProduct: RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_rtblCompetitorProduct";
		public const string IDCOMPETITORPRODUCT = "IDCompetitorProduct";
		public const string CPRODUCTNAME = "cProductName";
		public const string CDESCRIPTION = "cDescription";
		public const string CDETAILEDDESCRIPTION = "cDetailedDescription";
		public const string _RTBLCOMPETITORPRODUCT_IBRANCHID = "_rtblCompetitorProduct_iBranchID";
		public const string _RTBLCOMPETITORPRODUCT_DCREATEDDATE = "_rtblCompetitorProduct_dCreatedDate";
		public const string _RTBLCOMPETITORPRODUCT_DMODIFIEDDATE = "_rtblCompetitorProduct_dModifiedDate";
		public const string _RTBLCOMPETITORPRODUCT_ICREATEDBRANCHID = "_rtblCompetitorProduct_iCreatedBranchID";
		public const string _RTBLCOMPETITORPRODUCT_IMODIFIEDBRANCHID = "_rtblCompetitorProduct_iModifiedBranchID";
		public const string _RTBLCOMPETITORPRODUCT_ICREATEDAGENTID = "_rtblCompetitorProduct_iCreatedAgentID";
		public const string _RTBLCOMPETITORPRODUCT_IMODIFIEDAGENTID = "_rtblCompetitorProduct_iModifiedAgentID";

		/// <summary>
		/// Declares each column with its empty default: 0 for integers, empty strings for text and
		/// Defaults.NullDate for dates, which Insert and Update later send as database NULL.
		/// </summary>
		public DBCompetitorProduct()
		{
            Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating CompetitorProduct");

			#region constructor
			fieldManager.Declare(IDCOMPETITORPRODUCT, 0);
			fieldManager.Declare(CPRODUCTNAME, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(CDETAILEDDESCRIPTION, string.Empty);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_IMODIFIEDAGENTID, 0);
            // The key is declared a second time with an extra true argument; elsewhere in this
            // class the key is read through readOnlyFields rather than fields.
            fieldManager.Declare(IDCOMPETITORPRODUCT, 0, true);

			#endregion

			// Sets the base class's table name and branch column; the branch column is the same
			// one exposed as _rtblCompetitorProduct_iBranchID.
			tableName = TABLENAME;

			branchIDFieldName = _RTBLCOMPETITORPRODUCT_IBRANCHID;
		}

		/// <param name="iDCompetitorProduct">Value of the IDCompetitorProduct column for the record to return</param>
		public static DBCompetitorProduct GetRecord(int iDCompetitorProduct)
		{
            Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating CompetitorProduct from PK");

			// 0 is the key's constructor default, so it cannot name a stored row and is rejected
			// before any query runs.
			if (iDCompetitorProduct == 0)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Cannot instantiate CompetitorProduct with iDCompetitorProduct == 0");

			DBCompetitorProduct c = new DBCompetitorProduct();

			c.Get(iDCompetitorProduct);
			return c;
		}

		/// <summary>
		/// Formats the key straight into a where clause and delegates to Get(string); for 42 the
		/// criteria is "IDCompetitorProduct = 42" padded with newlines and tabs, which the
		/// not-found message trims away.
		/// </summary>
		public override void Get(int iDCompetitorProduct)
		{
			string _where=null;

			// create where clause component
			_where = String.Format(@"
				IDCompetitorProduct = {0} 
			", iDCompetitorProduct);

			// call database retrieval method with the where criteria
			Get(_where);
		}

        public override void Get(string criteria)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCompetitorProduct");

			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			// The text ends in a dangling where so the caller's criteria can be appended verbatim;
			// top 1 together with SingleRow means only the first matching row is read even when
			// several match.
			SqlCommand _command = new SqlCommand(String.Format(@"select top 1 * from [_rtblCompetitorProduct] where "), _dbConn);
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				throw new Evolution.Internal.Database.EvolutionException("Cannot retrieve _rtblCompetitorProduct record without criteria");

			_command.CommandText += criteria;

            if (_dbConn == null)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Record (_rtblCompetitorProduct) cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only if closed, and this method does not close it
			// afterwards.
			if (_dbConn.State == ConnectionState.Closed)
				_dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
            
			// When nothing matches, the reader is closed before throwing, since an open reader on
			// the connection would block the next command issued on it.
			SqlDataReader _dataReader = _command.ExecuteReader(CommandBehavior.SingleRow);

			// if no match was found, throw an exception
			if (!_dataReader.HasRows)
			{
				_dataReader.Close();
				throw new Evolution.Internal.Database.EvolutionDatabaseException("CompetitorProduct record with '{0}' was not found.", criteria.Trim());
			}

			// read the fields
			try 
			{
				// Read moves onto the single row and readFields copies its columns into the field
				// collections; the finally block closes the reader even if that copying throws.
				_dataReader.Read();
				readFields(_dataReader);
			}
			finally 
			{
				_dataReader.Close();
			}
		}
		/// <summary>
		/// Shorthand with no joins and no ordering, where criteria becomes the where clause.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCompetitorProduct");

			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			// The table is aliased core so joined tables can refer to it; where and order by are
			// added only for non-empty strings, so filters and order must not be null because
			// their Length is read. With filters "cProductName = 'X'" and the others empty, the
			// text is "select top 1 IDCompetitorProduct from [_rtblCompetitorProduct] core  where
			// cProductName = 'X'".
			SqlCommand _command = new SqlCommand(@"select top 1 IDCompetitorProduct from [_rtblCompetitorProduct] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), _dbConn);
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_dbConn == null)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            
			object retVal;
			if (_dbConn.State == ConnectionState.Closed)
				_dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			retVal = _command.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which becomes -1; a found value is
			// unboxed directly, so the column must come back as int.
			if (retVal == null)
			{
				return -1;
			}
			else
			{
				return (int)retVal;
			}
		}
        /// <summary>
        /// Same as the three-argument overload with no ordering.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCompetitorProduct");

			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			// Same query shape as GetID, but it returns all columns of every matching row.
			SqlCommand _command = new SqlCommand(@"select * from [_rtblCompetitorProduct] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), _dbConn);
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
 
			SqlDataAdapter _adapter = new SqlDataAdapter();
			DataTable _dataTable = new DataTable();

			_adapter.SelectCommand = _command;
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			// The connection is not opened here because SqlDataAdapter.Fill opens a closed
			// connection itself and closes it again afterwards.
			_adapter.Fill(_dataTable);

			return _dataTable;
		}

        [DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCompetitorProduct");

			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);
			StringBuilder _builder = new StringBuilder();

			_builder.Append("insert into [_rtblCompetitorProduct] (\n");

			bool flag = true;

			// flag is true only for the first name, so every later one gets a leading comma; the
			// values loop repeats this in the same order so columns and parameters line up.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (flag)
					_builder.Append("\t ");
				else
					_builder.Append("\t,");

				_builder.Append(fieldName);
				_builder.Append("\n");

				flag = false;
			}
			_builder.Append(")\nvalues (\n");

			flag = true;

			foreach (string fieldName in writableFields.FieldNames)
			{
				if (flag)
					_builder.Append("\t @");
				else
					_builder.Append("\t,@");

				_builder.Append(fieldName);
				_builder.Append("\n");

				flag = false;
			}

			// scope_identity returns the identity created by this insert, and ExecuteScalar reads
			// it as the single result.
			_builder.Append(")\nselect scope_identity() ");
			
			_command.CommandText = _builder.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so an unset date
				// becomes NULL rather than that sentinel value.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)                 
                    _command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else                 
					_command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (_dbConn == null)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Record (_rtblCompetitorProduct) cannot be inserted: database connection has not been initialised.");

			if (_dbConn.State == ConnectionState.Closed)
				_dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Convert.ToInt32 is used because scope_identity yields a decimal; the new key is
			// written into rawFields under the key name.
			rawFields[IDCOMPETITORPRODUCT] = Convert.ToInt32(_command.ExecuteScalar());
		}
        
        [DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCompetitorProduct");
			// With no modified fields there is nothing to set, so no SQL is built or run.
			if (this.modifiedFields.Count == 0)
				return;

			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods here use RecordWrapperBase.dbConn.
			SqlConnection _dbConn = DatabaseContext.DBConnection;
			SqlCommand _command = new SqlCommand("", _dbConn);
			StringBuilder _builder = new StringBuilder();

			_builder.Append("update [_rtblCompetitorProduct] set\n");

			bool flag = true;

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (flag)
					_builder.Append("\t ");
				else
					_builder.Append("\t,");

				// Each modified column becomes "name = @name"; with cDescription and cProductName
				// modified, the clause reads "set\n\t cDescription =
				// @cDescription\n\t,cProductName = @cProductName\nwhere IDCompetitorProduct =
				// @IDCompetitorProduct\n".
				_builder.Append(fieldName + " = @" + fieldName + "\n");

				flag = false;
			}
			
			_builder.Append("where ");

			_builder.Append("IDCompetitorProduct = @IDCompetitorProduct\n");
						
			_command.CommandText = _builder.ToString();
            
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)                 
                   _command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else                 
					_command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
            
			// The key parameter is added separately and taken from fields, so the row is matched
			// by the record's current key value.
			_command.Parameters.AddWithValue("@IDCompetitorProduct", fields[IDCOMPETITORPRODUCT]);
			
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_dbConn == null)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (_dbConn.State == ConnectionState.Closed)
				_dbConn.Open();

			// With streaming on, the command is only recorded, so the zero-row check is skipped;
			// when executed, zero affected rows means no row had this key and an exception is
			// thrown.
			if (Evolution.Internal.Database.Defaults.OutputSqlToStream)
				Evolution.Internal.Database.Defaults.AddCommandToStream(_command);
			else if (_command.ExecuteNonQuery() == 0)				
				throw new Evolution.Internal.Database.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
        [DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitorProduct");

			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);
			StringBuilder _builder = new StringBuilder();

			_builder.Append("delete from [_rtblCompetitorProduct] where ");

			bool flag = true;

			// The where clause joins every read-only field with and; for a read-only set holding
			// only the key, the text is "delete from [_rtblCompetitorProduct] where
			// IDCompetitorProduct = @IDCompetitorProduct\n".
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!flag)
					_builder.Append("\n\t and ");
				_builder.Append(fieldName + " = @" + fieldName + "\n");
				flag = false;
			}
						
			_command.CommandText = _builder.ToString();
			
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
                // Unlike Insert and Update, these values are bound as they are, without turning
                // Defaults.NullDate into DBNull.
                _command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
		
			if (_dbConn == null)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (_dbConn.State == ConnectionState.Closed)
				_dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Evolution.Internal.Database.Defaults.OutputSqlToStream)
				Evolution.Internal.Database.Defaults.AddCommandToStream(_command);
			else if (_command.ExecuteNonQuery() == 0)				
				throw new Evolution.Internal.Database.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

        /// <summary>
        /// Deletes by key without loading the record, following the same streaming and zero-row
        /// rules as the instance Delete.
        /// </summary>
        [DebuggerStepThrough()]
		public static void Delete(int iDCompetitorProduct)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitorProduct");

			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);

			_command.CommandText = "delete from [_rtblCompetitorProduct] \r\n\t\t\t\twhere IDCompetitorProduct = @IDCompetitorProduct ";
			
            _command.Parameters.AddWithValue("@IDCompetitorProduct", iDCompetitorProduct);
			if (_dbConn == null)
				throw new Evolution.Internal.Database.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (_dbConn.State == ConnectionState.Closed)
				_dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Evolution.Internal.Database.Defaults.OutputSqlToStream)
				Evolution.Internal.Database.Defaults.AddCommandToStream(_command);
			else if (_command.ExecuteNonQuery() == 0)				
				throw new Evolution.Internal.Database.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#region Public Properties
		
		/// <summary>
		/// The key is kept in readOnlyFields, the same set that Delete() turns into its where
		/// clause.
		/// </summary>
		public int IDCompetitorProduct
		{
			get
			{
				return (int)readOnlyFields[IDCOMPETITORPRODUCT];
			}
			set
			{
				
				readOnlyFields[IDCOMPETITORPRODUCT] = value;
			}
		}
		
		public string cProductName
		{
			get
			{
				return (string)fields[CPRODUCTNAME];
			}
			set
			{
		        // Null is stored as an empty string; longer values throw and leave the stored
		        // value unchanged, so 50 characters are accepted and 51 rejected.
		        if (value == null) {
		            fields[CPRODUCTNAME] = string.Empty;
		            return;
		        }
				// check field constraints
				if (value.Length > 50)
					throw new Evolution.Internal.Database.EvolutionDatabaseException("Property value could not be set. Database field 'cProductName' in table '_rtblCompetitorProduct' accepts a maximum character length of 50.");
				// if we got here, it must be okay
				fields[CPRODUCTNAME] = value;
				
			}
		}
		
		public string cDescription
		{
			get
			{
				return (string)fields[CDESCRIPTION];
			}
			set
			{
		        // Same null and length handling as cProductName, with a limit of 100 characters.
		        if (value == null) {
		            fields[CDESCRIPTION] = string.Empty;
		            return;
		        }
				// check field constraints
				if (value.Length > 100)
					throw new Evolution.Internal.Database.EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblCompetitorProduct' accepts a maximum character length of 100.");
				// if we got here, it must be okay
				fields[CDESCRIPTION] = value;
				
			}
		}
		
		public string cDetailedDescription
		{
			get
			{
				return (string)fields[CDETAILEDDESCRIPTION];
			}
			set
			{
		        // Same null and length handling, with a limit of 1024 characters.
		        if (value == null) {
		            fields[CDETAILEDDESCRIPTION] = string.Empty;
		            return;
		        }
				// check field constraints
				if (value.Length > 1024)
					throw new Evolution.Internal.Database.EvolutionDatabaseException("Property value could not be set. Database field 'cDetailedDescription' in table '_rtblCompetitorProduct' accepts a maximum character length of 1024.");
				// if we got here, it must be okay
				fields[CDETAILEDDESCRIPTION] = value;
				
			}
		}	
		
		/// <summary>
		/// The branch column has a plain setter with no range check.
		/// </summary>
		public int _rtblCompetitorProduct_iBranchID
		{
			get
			{
				return (int)fields[_RTBLCOMPETITORPRODUCT_IBRANCHID];
			}
			set
			{                
				fields[_RTBLCOMPETITORPRODUCT_IBRANCHID] = value;				
			}
		}
		
		/// <summary>
		/// Read-only; a database NULL is returned as Defaults.NullDate, matching how Insert and
		/// Update send that value back as NULL.
		/// </summary>
		public DateTime _rtblCompetitorProduct_dCreatedDate
		{
			get
			{
				if (fields[_RTBLCOMPETITORPRODUCT_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLCOMPETITORPRODUCT_DCREATEDDATE];
			}
		}
		
		public DateTime _rtblCompetitorProduct_dModifiedDate
		{
			get
			{
				if (fields[_RTBLCOMPETITORPRODUCT_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLCOMPETITORPRODUCT_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// The created and modified branch and agent ids have getters only, so they change only
		/// when a row is read into the record.
		/// </summary>
		public int _rtblCompetitorProduct_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RTBLCOMPETITORPRODUCT_ICREATEDBRANCHID];
			}
		}
		
		public int _rtblCompetitorProduct_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLCOMPETITORPRODUCT_IMODIFIEDBRANCHID];
			}
		}
		
		public int _rtblCompetitorProduct_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLCOMPETITORPRODUCT_ICREATEDAGENTID];
			}
		}
		
		public int _rtblCompetitorProduct_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLCOMPETITORPRODUCT_IMODIFIEDAGENTID];
			}
		}
		#endregion

        /// <summary>
        /// MemberwiseClone copies only references, so the clone would share this record's
        /// fieldManager; it is given its own cloned manager and mapFieldManager is called on the
        /// copy.
        /// </summary>
        public override object Clone()
		{
			DBCompetitorProduct clone = this.MemberwiseClone() as DBCompetitorProduct;

			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();

			return clone;
		}

	}
}
