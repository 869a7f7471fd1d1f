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
	///               table - _rtblBusDesig.
	/// </summary>
	internal class DBBusDesig : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name of _rtblBusDesig
		/// </summary>
		public const string TABLENAME = "_rtblBusDesig";

		/// <summary>
		///  Class contructor for the wrapper object for the underlying database 
		///  table - "_rtblBusDesig".
		/// </summary>
		public DBBusDesig()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating BusDesig");

			fieldManager.Declare(DBBusDesig.IDBUSDESIG, 0);
            fieldManager.Declare(DBBusDesig.CBUSDESIG, string.Empty);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_IBRANCHID, 0);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_ICREATEDBRANCHID, 0);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_ICREATEDAGENTID, 0);
            fieldManager.Declare(DBBusDesig._RTBLBUSDESIG_IMODIFIEDAGENTID, 0);

            fieldManager.Declare(DBBusDesig.IDBUSDESIG, 0, true);

			tableName           = DBBusDesig.TABLENAME;
			branchIDFieldName   = DBBusDesig._RTBLBUSDESIG_IBRANCHID;
		}

		/// <summary>
		///  Creates an initialised instance of DBBusDesig class.
		/// </summary>
		/// <param name="idBusDesig">
		///	The match criteria to get an initialised BusDesig.
        /// columns - "idBusDesig."
		/// </param>
		public static DBBusDesig GetRecord(int idBusDesig)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating BusDesig from PK");

			if (idBusDesig==0)
				throw new EvolutionDatabaseException("Cannot instantiate BusDesig with idBusDesig == 0");

			DBBusDesig result = new DBBusDesig();
			result.Get(idBusDesig);
            
			return result;
		}

		/// <summary>
		/// Gets an instance of BusDesig from the database.
		/// </summary>
		public override void Get(int idBusDesig)
		{
			string getCriteria = null;

			getCriteria = string.Format(@"
				idBusDesig = {0} 
			", idBusDesig);

			Get(getCriteria);
		}

		/// <summary>
		/// Retrieves one BusDesig from the database.
		/// </summary>
		/// <param name="criteria">
		/// The criteria to make a select 
		/// on the _rtblBusDesig table 
		/// </param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _rtblBusDesig");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// build select statement with column list
			SqlCommand _select = new SqlCommand("select top 1 * from [_rtblBusDesig] where ",_connection);
            _select.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// create a selectCriteria based on select
			// where columns must marry exactly
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblBusDesig record without criteria");
                
			_select.CommandText += criteria;
                
			if (_connection==null)
				throw new EvolutionDatabaseException("Record (_rtblBusDesig) cannot be retrieved: database connection has not been initialised.");

			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_select.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader _rdr = _select.ExecuteReader(CommandBehavior.SingleRow);
			
			if (!_rdr.HasRows)
			{
				_rdr.Close();
				throw new EvolutionDatabaseException("BusDesig record with '{0}' was not found.",criteria.Trim());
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _rtblBusDesig");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;
			
			// create _select command
			SqlCommand _select = new SqlCommand("select top 1 idBusDesig from [_rtblBusDesig] core " + 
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
		/// List all the BusDesig records 
		/// </summary>
		/// <param name="joins">A comma delimited list of table names</param>
		/// <param name="filters">The criteria for the query</param>
		/// <returns>DataTable with data</returns>
        [DebuggerStepThrough]
		static public DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _rtblBusDesig");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// build select statement with column list
			SqlCommand _listCommand = new SqlCommand("select * from [_rtblBusDesig] core " + 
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
		/// Create a new _rtblBusDesig record
		/// </summary>
        [DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _rtblBusDesig");

			// get connection
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// create _insert command
			SqlCommand _insert = new SqlCommand(string.Empty,_connection);

			// build insert statement
			StringBuilder sqlInsert = new StringBuilder();
            
			sqlInsert.Append ("insert into [_rtblBusDesig] (\n");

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
				throw new EvolutionDatabaseException("Record (_rtblBusDesig) cannot be inserted: database connection has not been initialised.");
			
			if (_connection.State==ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction!=null)
				_insert.Transaction = DatabaseContext.DBTransaction;

            _insert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            this.rawFields[DBBusDesig.IDBUSDESIG] = Convert.ToInt32(_insert.ExecuteScalar());
		}

		/// <summary>
		/// Persist changes to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _rtblBusDesig");

			// return now if changeset has no changes at all
			if (modifiedFields.Count==0)
				return;
			
			// get connection manager
			SqlConnection _connection = DatabaseContext.DBConnection;

			// create _update command
			SqlCommand _update = new SqlCommand(string.Empty,_connection);

			// build update
			StringBuilder sqlUpdate = new StringBuilder();

			sqlUpdate.Append ("update [_rtblBusDesig] set\n");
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
			sqlUpdate.Append("idBusDesig = @idBusDesig\n");
			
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

			_update.Parameters.AddWithValue("@idBusDesig", fields[DBBusDesig.IDBUSDESIG]);
			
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
		/// Deletes an instance off BusDesig
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblBusDesig");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// create delete
			SqlCommand _delete = new SqlCommand(string.Empty,_connection);

			// build delete statement
			StringBuilder sqlDelete = new StringBuilder();

			sqlDelete.Append (@"delete from [_rtblBusDesig] where ");
			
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
		/// Delete a _rtblBusDesig record. Might be more efficient.
		/// </summary>
        /// <param name="idBusDesig">The identifier contains the " columns - "idBusDesig. These will be used as a criteria to delete the record with. " /></param>
        [DebuggerStepThrough]
		static public void Delete(int idBusDesig)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblBusDesig");

			// get connection manager
			SqlConnection _connection = RecordWrapperBase.dbConn;

			// create delete
			SqlCommand _delete = new SqlCommand(string.Empty,_connection);

			// build delete statement
			_delete.CommandText ="delete from [_rtblBusDesig] \r\n\t\t\t\twhere idBusDesig = @idBusDesig ";
            _delete.Parameters.AddWithValue("@idBusDesig", idBusDesig);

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
		/// Autogenerated member for the DBBusDesig.idBusDesig.
		/// Corresponds to database field dbo.[_rtblBusDesig].idBusDesig.
		///
		///		Field Name	: "idBusDesig"
		///		Field Size	: 10
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: "idBusDesig" int,
		///		ClassType	: System.Int32
		/// </summary>
		public int idBusDesig
		{
			get 
			{ 
				return (int) readOnlyFields[IDBUSDESIG]; 
			}
			set
			{
				readOnlyFields[IDBUSDESIG] = value;
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig.cBusDesig.
		/// Corresponds to database field dbo.[_rtblBusDesig].cBusDesig.
		///
		///		Field Name	: "cBusDesig"
		///		Field Size	: 50
		///		Can be Null	: true
		///		Database	: "cBusDesig" nvarchar (50),
		///		ClassType	: string
		/// </summary>
		public string cBusDesig
		{
			get 
			{ 
				return (string) fields[CBUSDESIG];
			}
			set 
			{ 
				if (value == null)
					fields[CBUSDESIG] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusDesig' in table '_rtblBusDesig' accepts a maximum character length of 50.");
				else
					fields[CBUSDESIG] = value;
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_iBranchID.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_iBranchID.
		///
		///		Field Name	: "_rtblBusDesig_iBranchID"
		///		Field Size	: 10
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDesig_iBranchID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDesig_iBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDESIG_IBRANCHID];
			}
			set
			{
				fields[_RTBLBUSDESIG_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_dCreatedDate.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_dCreatedDate.
		///
		///		Field Name	: "_rtblBusDesig_dCreatedDate"
		///    	property is read only
		///		Database	: [_rtblBusDesig_dCreatedDate] datetime,
		///		ClassType	: System.DateTime
		/// </summary>
		public System.DateTime _rtblBusDesig_dCreatedDate
		{
			get 
			{ 
				if(fields[_RTBLBUSDESIG_DCREATEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLBUSDESIG_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_dModifiedDate.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_dModifiedDate.
		///
		///		Field Name	: "_rtblBusDesig_dModifiedDate"
		///    	property is read only
		///		Database	: [_rtblBusDesig_dModifiedDate] datetime,
		///		ClassType	: System.DateTime
		/// </summary>
		public System.DateTime _rtblBusDesig_dModifiedDate
		{
			get 
			{ 
				if(fields[_RTBLBUSDESIG_DMODIFIEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLBUSDESIG_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_iCreatedBranchID.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_iCreatedBranchID.
		///
		///		Field Name	: "_rtblBusDesig_iCreatedBranchID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDesig_iCreatedBranchID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDesig_iCreatedBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDESIG_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_iModifiedBranchID.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_iModifiedBranchID.
		///
		///		Field Name	: "_rtblBusDesig_iModifiedBranchID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDesig_iModifiedBranchID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDesig_iModifiedBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDESIG_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_iCreatedAgentID.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_iCreatedAgentID.
		///
		///		Field Name	: "_rtblBusDesig_iCreatedAgentID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDesig_iCreatedAgentID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDesig_iCreatedAgentID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDESIG_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Autogenerated member for the DBBusDesig._rtblBusDesig_iModifiedAgentID.
		/// Corresponds to database field dbo.[_rtblBusDesig]._rtblBusDesig_iModifiedAgentID.
		///
		///		Field Name	: "_rtblBusDesig_iModifiedAgentID"
		///    	property is read only
		///		Required	: true
		///		Can be Null	: No
		///		Database	: [_rtblBusDesig_iModifiedAgentID] int,
		///		ClassType	: System.Int32
		/// </summary>
		public int _rtblBusDesig_iModifiedAgentID
		{
			get 
			{ 
				return (int)fields[_RTBLBUSDESIG_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// Field and property name constants
		/// </summary>
		public const string IDBUSDESIG = "idBusDesig";
		public const string CBUSDESIG = "cBusDesig";
		public const string _RTBLBUSDESIG_IBRANCHID = "_rtblBusDesig_iBranchID";
		public const string _RTBLBUSDESIG_DCREATEDDATE = "_rtblBusDesig_dCreatedDate";
		public const string _RTBLBUSDESIG_DMODIFIEDDATE = "_rtblBusDesig_dModifiedDate";
		public const string _RTBLBUSDESIG_ICREATEDBRANCHID = "_rtblBusDesig_iCreatedBranchID";
		public const string _RTBLBUSDESIG_IMODIFIEDBRANCHID = "_rtblBusDesig_iModifiedBranchID";
		public const string _RTBLBUSDESIG_ICREATEDAGENTID = "_rtblBusDesig_iCreatedAgentID";
		public const string _RTBLBUSDESIG_IMODIFIEDAGENTID = "_rtblBusDesig_iModifiedAgentID";


		/// <summary>
		/// IClonable.Clone
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			DBBusDesig newobj = this.MemberwiseClone() as DBBusDesig;
			newobj.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();

			// remap fields
			newobj.mapFieldManager();
			
			return newobj;
		}
	}

} // namespace
