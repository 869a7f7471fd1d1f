namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Diagnostics;
	using System.Text;
	using SyreTra;

	/// <summary>
	/// Description : Auto Generated 
	///               This is an auto generated class that will support all inserts, updates ,deletes and selects for all the fields in the 
	///               table - _rtblBusDept.
	/// </summary>
	internal class DBBusDept : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name of _rtblBusDept
		/// </summary>
		public const string TABLENAME = "_rtblBusDept";

		/// <summary>
		///  Class contructor for the wrapper object for the underlying database 
		///  table - "_rtblBusDept".
		/// </summary>
		public DBBusDept()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating BusDept");

			fieldManager.Declare(DBBusDept.IDBUSDEPT, 0);
            fieldManager.Declare(DBBusDept.CBUSDEPT, string.Empty);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_IBRANCHID, 0);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_ICREATEDBRANCHID, 0);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_ICREATEDAGENTID, 0);
            fieldManager.Declare(DBBusDept._RTBLBUSDEPT_IMODIFIEDAGENTID, 0);

            fieldManager.Declare(DBBusDept.IDBUSDEPT, 0, true);

			tableName           = DBBusDept.TABLENAME;
			branchIDFieldName   = DBBusDept._RTBLBUSDEPT_IBRANCHID;
		}

		/// <summary>
		///  Creates an initialised instance of DBBusDept class.
		/// </summary>
		/// <param name="idBusDept">
		///	The match criteria to get an initialised BusDept.
        /// columns - "idBusDept."
		/// </param>
		public static DBBusDept GetRecord(int idBusDept)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating BusDept from PK");

			if (idBusDept==0)
				throw new EvolutionDatabaseException("Cannot instantiate BusDept with idBusDept == 0");

			DBBusDept result = new DBBusDept();
			result.Get(idBusDept);
            
			return result;
		}

		/// <summary>
		/// Gets an instance of BusDept from the database.
		/// </summary>
		public override void Get(int idBusDept)
		{
			string getCriteria = null;

			getCriteria = string.Format(@"
				idBusDept = {0} 
			", idBusDept);

			Get(getCriteria);
		}

		/// <summary>
		/// Retrieves one BusDept from the database.
		/// </summary>
		/// <param name="criteria">
		/// The criteria to make a select 
		/// on the _rtblBusDept table 
		/// </param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _rtblBusDept");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// build select statement with column list
			SqlCommand _select = new SqlCommand("select top 1 * from [_rtblBusDept] where ",_connection);
            _select.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// create a selectCriteria based on select
			// where columns must marry exactly
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblBusDept record without criteria");
                
			_select.CommandText += criteria;
                
			if (_connection==null)
				throw new EvolutionDatabaseException("Record (_rtblBusDept) cannot be retrieved: database connection has not been initialised.");

			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_select.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader _rdr = _select.ExecuteReader(CommandBehavior.SingleRow);
			
			if (!_rdr.HasRows)
			{
				_rdr.Close();
				throw new EvolutionDatabaseException("BusDept record with '{0}' was not found.",criteria.Trim());
			}

			try
			{
				_rdr.Read();
				readFields(_rdr);
			}
			finally
			{
				_rdr.Close();
			}
		}

		/// <summary>
		/// Retrieves the primary key using the provided criteria
		/// </summary>
		/// <param name="criteria">The criteria for retrieval</param>
        [DebuggerStepThrough]
		static public int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty); 
		}
        
        [DebuggerStepThrough]
		static public int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _rtblBusDept");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;
			
			// create _select command
			SqlCommand _select = new SqlCommand("select top 1 idBusDept from [_rtblBusDept] core " + 
                joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				_connection);
            _select.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_connection==null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object _idField = null;

			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_select.Transaction = DatabaseContext.DBTransaction;

			_idField = _select.ExecuteScalar();

			if(_idField==null)
			{
				return -1;
			}
			else
			{
				return (int) _idField;
			}
		}

        [DebuggerStepThrough]
		static public DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}        

		/// <summary>
		/// List all the BusDept records 
		/// </summary>
		/// <param name="joins">A comma delimited list of table names</param>
		/// <param name="filters">The criteria for the query</param>
		/// <returns>DataTable with data</returns>
        [DebuggerStepThrough]
		static public DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _rtblBusDept");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// build select statement with column list
			SqlCommand _listCommand = new SqlCommand("select * from [_rtblBusDept] core " + 
                joins + 
				(filters.Length>0 ? " where " + filters : string.Empty) +
				(order.Length>0 ? " order by " + order : string.Empty),_connection);
            _listCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter _adp = new SqlDataAdapter();
			DataTable _dt		= new DataTable();

			_adp.SelectCommand = _listCommand;			

			if (DatabaseContext.DBTransaction!=null)
				_listCommand.Transaction = DatabaseContext.DBTransaction;
				
			_adp.Fill(_dt);
		
			return _dt;
		}

		/// <summary>
		/// Create a new _rtblBusDept record
		/// </summary>
        [DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _rtblBusDept");

			// get connection
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// create _insert command
			SqlCommand _insert = new SqlCommand(string.Empty,_connection);

			// build insert statement
			StringBuilder sqlInsert = new StringBuilder();
            
			sqlInsert.Append ("insert into [_rtblBusDept] (\n");

			// output the table columns
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first)
					sqlInsert.Append ("\t ");
				else
					sqlInsert.Append ("\t,");

				sqlInsert.Append (fieldName+"\n");
				first = false;
			}

			sqlInsert.Append (")\nvalues (\n");
			// output the values parameters for the table columns
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first)
					sqlInsert.Append ("\t ");
				else
					sqlInsert.Append ("\t,");

				sqlInsert.Append ("@"+fieldName+"\n");
				first = false;
			}

			sqlInsert.Append (")\nselect scope_identity() ");

			_insert.CommandText = sqlInsert.ToString();

			// create parameters
			foreach(string fieldName in writableFields.FieldNames)
			{
				//Due to a problem with the Microsoft.NET Framework, we cannot store empty dates to the database. This results in storing the minimum date of SQL-server (1753/01/01 00:00:00) instead of the minimum date (1900/01/01 00:00:00) of .Net.
				//We have to check if the date is empty in c# and if it is then we will use DBNull.value, this will result in storing a NULL value in the database instead of a 1753 date.
				if (((fields[fieldName] is System.DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)))
					_insert.Parameters.AddWithValue("@"+fieldName, DBNull.Value);
				else
                    _insert.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}

			if (_connection==null)
				throw new EvolutionDatabaseException("Record (_rtblBusDept) cannot be inserted: database connection has not been initialised.");
			
			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_insert.Transaction = DatabaseContext.DBTransaction;

            _insert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            this.rawFields[DBBusDept.IDBUSDEPT] = Convert.ToInt32(_insert.ExecuteScalar());
		}

		/// <summary>
		/// Persist changes to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _rtblBusDept");

			// return now if changeset has no changes at all
			if (modifiedFields.Count==0)
				return;
			
			// get connection manager
			SqlConnection _connection = DatabaseContext.DBConnection;

			// create _update command
			SqlCommand _update = new SqlCommand(string.Empty,_connection);

			// build update
			StringBuilder sqlUpdate = new StringBuilder();

			sqlUpdate.Append ("update [_rtblBusDept] set\n");
			// build update set clause
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					sqlUpdate.Append ("\t ");
				else
					sqlUpdate.Append ("\t,");

				sqlUpdate.Append(fieldName + " = @" + fieldName +"\n");
				first = false;
			}

			sqlUpdate.Append(@"where ");
			
			// build update where clause off primary key
			sqlUpdate.Append("idBusDept = @idBusDept\n");
			
			_update.CommandText = sqlUpdate.ToString();

			// create parameters	
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				//Due to a problem with the Microsoft.NET Framework, we cannot store empty dates to the database. This results in storing the minimum date of SQL-server (1753/01/01 00:00:00) instead of the minimum date (1900/01/01 00:00:00) of .Net.
				//We have to check if the date is empty in c# and if it is then we will use DBNull.value, this will result in storing a NULL value in the database instead of a 1753 date.
				if (((fields[fieldName] is System.DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)))
					_update.Parameters.AddWithValue("@"+fieldName, DBNull.Value);
				else
                    _update.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			_update.Parameters.AddWithValue("@idBusDept", fields[DBBusDept.IDBUSDEPT]);
			
			if (DatabaseContext.DBTransaction!=null)
				_update.Transaction = DatabaseContext.DBTransaction;

            _update.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_connection==null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
						
			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(_update);
			}
			else
			{
				if (_update.ExecuteNonQuery ()==0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes an instance off BusDept
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblBusDept");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// create delete
			SqlCommand _delete = new SqlCommand(string.Empty,_connection);

			// build delete statement
			StringBuilder sqlDelete = new StringBuilder();

			sqlDelete.Append (@"delete from [_rtblBusDept] where ");
			
			// build update where clause off readonly fields
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					sqlDelete.Append ("\n\t and ");

				sqlDelete.Append(fieldName+" = @"+fieldName+"\n");
				first = false;
			}
			
			_delete.CommandText = sqlDelete.ToString();
			
			// create readonly parameters
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				_delete.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}

			if (_connection==null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
						
			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_delete.Transaction = DatabaseContext.DBTransaction;

            _delete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(_delete);
			}
			else
			{
				if (_delete.ExecuteNonQuery ()==0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

        /// <summary>
		/// Delete a _rtblBusDept record. Might be more efficient.
		/// </summary>
        /// <param name="idBusDept">The identifier contains the " columns - "idBusDept. These will be used as a criteria to delete the record with. " /></param>
        [DebuggerStepThrough]
		static public void Delete(int idBusDept)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblBusDept");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// create delete
			SqlCommand _delete = new SqlCommand(string.Empty,_connection);

			// build delete statement
			_delete.CommandText ="delete from [_rtblBusDept] \r\n\t\t\t\twhere idBusDept = @idBusDept ";
            _delete.Parameters.AddWithValue("@idBusDept", idBusDept);

			if (_connection==null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
						
			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_delete.Transaction = DatabaseContext.DBTransaction;

            _delete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(_delete);
			}
			else
			{
				if (_delete.ExecuteNonQuery ()==0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Autogenerated member for the DBBusDept.idBusDept.
		/// Corresponds to database field dbo.[_rtblBusDept].idBusDept.
		///
		///		Field Name	: "idBusDept"
		///		Field Size	: 10
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: "idBusDept" int,
		///		ClassType	: System.Int32
		/// </summary>
		public int idBusDept
		{
			get 
			{ 
				return (int) readOnlyFields[IDBUSDEPT]; 
			}
			set
			{
				readOnlyFields[IDBUSDEPT] = value;
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept.cBusDept.
		/// Corresponds to database field dbo.[_rtblBusDept].cBusDept.
		///
		///		Field Name	: "cBusDept"
		///		Field Size	: 50
		///		Can be Null	: true
		///		Database	: "cBusDept" nvarchar (50),
		///		ClassType	: string
		/// </summary>
		public string cBusDept
		{
			get 
			{ 
				return (string) fields[CBUSDEPT];
			}
			set 
			{ 
				if (value == null)
					fields[CBUSDEPT] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusDept' in table '_rtblBusDept' accepts a maximum character length of 50.");
				else
					fields[CBUSDEPT] = value;
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_iBranchID.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_iBranchID.
		///
		///		Field Name	: "_rtblBusDept_iBranchID"
		///		Field Size	: 10
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDept_iBranchID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDept_iBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDEPT_IBRANCHID];
			}
			set
			{
				fields[_RTBLBUSDEPT_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_dCreatedDate.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_dCreatedDate.
		///
		///		Field Name	: "_rtblBusDept_dCreatedDate"
		///    	property is read only
		///		Database	: [_rtblBusDept_dCreatedDate] datetime,
		///		ClassType	: System.DateTime
		/// </summary>
		public System.DateTime _rtblBusDept_dCreatedDate
		{
			get 
			{ 
				if(fields[_RTBLBUSDEPT_DCREATEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLBUSDEPT_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_dModifiedDate.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_dModifiedDate.
		///
		///		Field Name	: "_rtblBusDept_dModifiedDate"
		///    	property is read only
		///		Database	: [_rtblBusDept_dModifiedDate] datetime,
		///		ClassType	: System.DateTime
		/// </summary>
		public System.DateTime _rtblBusDept_dModifiedDate
		{
			get 
			{ 
				if(fields[_RTBLBUSDEPT_DMODIFIEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLBUSDEPT_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_iCreatedBranchID.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_iCreatedBranchID.
		///
		///		Field Name	: "_rtblBusDept_iCreatedBranchID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDept_iCreatedBranchID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDept_iCreatedBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDEPT_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_iModifiedBranchID.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_iModifiedBranchID.
		///
		///		Field Name	: "_rtblBusDept_iModifiedBranchID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDept_iModifiedBranchID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDept_iModifiedBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDEPT_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_iCreatedAgentID.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_iCreatedAgentID.
		///
		///		Field Name	: "_rtblBusDept_iCreatedAgentID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDept_iCreatedAgentID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDept_iCreatedAgentID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDEPT_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDept._rtblBusDept_iModifiedAgentID.
		/// Corresponds to database field dbo.[_rtblBusDept]._rtblBusDept_iModifiedAgentID.
		///
		///		Field Name	: "_rtblBusDept_iModifiedAgentID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDept_iModifiedAgentID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDept_iModifiedAgentID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDEPT_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// Field and property name constants
		/// </summary>
		public const string IDBUSDEPT = "idBusDept";
		public const string CBUSDEPT = "cBusDept";
		public const string _RTBLBUSDEPT_IBRANCHID = "_rtblBusDept_iBranchID";
		public const string _RTBLBUSDEPT_DCREATEDDATE = "_rtblBusDept_dCreatedDate";
		public const string _RTBLBUSDEPT_DMODIFIEDDATE = "_rtblBusDept_dModifiedDate";
		public const string _RTBLBUSDEPT_ICREATEDBRANCHID = "_rtblBusDept_iCreatedBranchID";
		public const string _RTBLBUSDEPT_IMODIFIEDBRANCHID = "_rtblBusDept_iModifiedBranchID";
		public const string _RTBLBUSDEPT_ICREATEDAGENTID = "_rtblBusDept_iCreatedAgentID";
		public const string _RTBLBUSDEPT_IMODIFIEDAGENTID = "_rtblBusDept_iModifiedAgentID";


		/// <summary>
		/// IClonable.Clone
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			DBBusDept newobj = this.MemberwiseClone() as DBBusDept;
			newobj.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();

			// remap fields
			newobj.mapFieldManager();
			
			return newobj;
		}
	}

} // namespace
