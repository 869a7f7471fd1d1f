using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;


namespace SyreTra.Internal.Database
{
	/// <summary>
	/// OrderSt Wrapper.
	/// </summary>
	
	internal class DBOrderSt : RecordWrapperBase, ICacheable
	{
        #region "constants"
        
        ///
        ///Database table name.
        ///
		public new const string TABLENAME = "OrdersSt";
        ///
        ///The StatusCounter field name.
        ///
		public const string STATUSCOUNTER = "StatusCounter";
        ///
        ///The StatusDescrip field name.
        ///
		public const string STATUSDESCRIP = "StatusDescrip";
        ///
        ///The OrdersSt_iBranchID field name.
        ///
		public const string ORDERSST_IBRANCHID = "OrdersSt_iBranchID";
        ///
        ///The OrdersSt_dCreatedDate field name.
        ///
		public const string ORDERSST_DCREATEDDATE = "OrdersSt_dCreatedDate";
        ///
        ///The OrdersSt_dModifiedDate field name.
        ///
		public const string ORDERSST_DMODIFIEDDATE = "OrdersSt_dModifiedDate";
        ///
        ///The OrdersSt_iCreatedBranchID field name.
        ///
		public const string ORDERSST_ICREATEDBRANCHID = "OrdersSt_iCreatedBranchID";
        ///
        ///The OrdersSt_iModifiedBranchID field name.
        ///
		public const string ORDERSST_IMODIFIEDBRANCHID = "OrdersSt_iModifiedBranchID";
        ///
        ///The OrdersSt_iCreatedAgentID field name.
        ///
		public const string ORDERSST_ICREATEDAGENTID = "OrdersSt_iCreatedAgentID";
        ///
        ///The OrdersSt_iModifiedAgentID field name.
        ///
		public const string ORDERSST_IMODIFIEDAGENTID = "OrdersSt_iModifiedAgentID";
		
		#endregion
		
		#region "constructors"

        /// <summary>
        /// Creates a OrderSt record with default values.
        /// </summary>
		
		public DBOrderSt()
		{
		
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OrderSt");
            
			fieldManager.Declare(STATUSCOUNTER, 0);
            fieldManager.Declare(STATUSDESCRIP, string.Empty);
            fieldManager.Declare(ORDERSST_IBRANCHID, 0);
            fieldManager.Declare(ORDERSST_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(ORDERSST_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(ORDERSST_ICREATEDBRANCHID, 0);
            fieldManager.Declare(ORDERSST_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(ORDERSST_ICREATEDAGENTID, 0);
            fieldManager.Declare(ORDERSST_IMODIFIEDAGENTID, 0);
			
			fieldManager.Declare(STATUSCOUNTER, 0, true);
          
            tableName = TABLENAME;
            branchIDFieldName = ORDERSST_IBRANCHID;

		}

		
		#endregion
		
		#region "record retreival methods"

        /// <summary>
        /// Gets a OrderSt record from the database, using the given primary key.
        /// </summary>
        /// <param name="statusCounter">. The StatusCounter primary key identifier.</param>
        /// <returns>The DBOrderSt record.</returns>
		
  		public static DBOrderSt GetRecord( int statusCounter)
		{
		
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OrderSt from PK");
			if (statusCounter == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate OrderSt with statusCounter == 0");
			}

			
			DBOrderSt retrievedRecord = new DBOrderSt();
			retrievedRecord.Get(statusCounter);
			
			return retrievedRecord;
		}

		
		///<summary>
		/// Method to retrieve the database record and initialise the class
		///</summary>
		///<param name="statusCounter">. The record id</param>
		
		public override void Get(int statusCounter)
		{
			string crit = null;
			crit = string.Format(
			@"
				StatusCounter = {0} 
			", statusCounter);
			Get(crit);
		}

		///<summary>
		/// Method to retrieve the database record and initialise the class
		///</summary>
		///<param name="criteria">An sql statement to pass to the sql query</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting OrdersSt");
			SqlConnection conn = RecordWrapperBase.dbConn;
        	SqlCommand command = new SqlCommand("select top 1 * from " 
            	+ "[OrdersSt] where ", conn);
            command.CommandTimeout = 120;
            if (criteria == null || criteria.Length == 0)
            {
            	throw new EvolutionException("Cannot retrieve OrdersSt record without criteria");
            }
            command.CommandText += criteria;
        	if (conn == null)
        	{
        		throw new EvolutionDatabaseException("Record (OrdersSt) cannot be retrieved: database connection has not been initialised.");
        	}


        	if (conn.State == ConnectionState.Closed)
        	{
        		conn.Open();
        	}
        
        	if (DatabaseContext.DBTransaction != null)
		    {
        		command.Transaction = DatabaseContext.DBTransaction;
		    }		

			SqlDataReader dr = command.ExecuteReader(CommandBehavior.SingleRow);
            if (!dr.HasRows)
            {
                dr.Close();
                throw new EvolutionDatabaseException("OrderSt record with '{0}' was not found.", criteria.Trim());
            }

            try
            {
                dr.Read();
                readFields(dr);
            }
            finally
            {
                dr.Close();
            }
        	 
		}


		/// <summary>
		/// Method to retrieve the primary key from the database
		/// </summary>
		/// <param name="criteria">Criteria to use to try to locate a unique record</param>
		/// <returns>The primary key of the record located. -1 if the record was not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria) 
	    {
	        return GetID(string.Empty, criteria, string.Empty);
	    }

		/// <summary>
		/// Method to retrieve the primary key from the database
		/// </summary>
		/// <param name="joins">Joins to apply to the criteria</param>
		/// <param name="filters">filters to provide to narrow the search down to one record</param>
		/// <param name="order">sorting criteria</param>
		/// <returns>The primary key of the record located. -1 if the record was not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
	    {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from OrdersSt");
			SqlConnection conn = RecordWrapperBase.dbConn;
	        SqlCommand command = new SqlCommand(@"select top 1 StatusCounter from [OrdersSt] core " 
	            + joins + (filters.Length > 0 
	            ? " where " + filters : string.Empty)
	            + (order.Length > 0 ? " order by " + order : string.Empty), conn);
	        command.CommandTimeout = 120;
	
	        if (conn == null)
	        {
	        	throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
	        }
	        
	        object result = null;
	        
	        if (conn.State == ConnectionState.Closed)
	        {
	        	conn.Open();
	        }

	        if (DatabaseContext.DBTransaction != null)
		    {
	        	command.Transaction = DatabaseContext.DBTransaction;
		    }		

	        
	        result = command.ExecuteScalar();
	        
	        if (result == null)
	        {
	        	return -1;
	        }
	        else
	        {
	        	return (int) result;
	        }
	    }

		/// <summary>
		/// Method to retrieve a list of records from the database
		/// </summary>
		/// <param name="joins">joins to apply to the table</param>
		/// <param name="filters">filters to apply to the table</param>
		/// <returns>DataTable containing the list.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }
		/// <summary>
		/// Method to retrieve a list of records from the database
		/// </summary>
		/// <param name="joins">joins to apply to the table</param>
		/// <param name="filters">filters to apply to the table</param>
		/// <param name="order">sorting to apply to the list</param>
		/// <returns>DataTable containing the list.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
	        Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing OrdersSt");

            SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(
				@"select * from [OrdersSt] core " + joins +
				(filters.Length > 0 ? 
				" where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " : string.Empty)
				+ order, conn);
            command.CommandTimeout = 120;
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            			
			dataAdapter.SelectCommand = command;

			if (DatabaseContext.DBTransaction != null)
		    {
        		command.Transaction = DatabaseContext.DBTransaction;
		    }		

			dataAdapter.Fill(dataTable);
			
			return dataTable;
        }
		#endregion
		#region "record update methods"
		
		///<summary>
		/// Method to insert the wrapper class properties into the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into OrdersSt");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
	        SqlCommand command = new SqlCommand(string.Empty, conn);


			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append(@"insert into [OrdersSt] (");
			sqlBuilder.Append("\n");
			bool firstTime = true;
			foreach (string key in writableFields.FieldNames)
			{
				
				if (firstTime)
				{
					sqlBuilder.Append("\t ");
				}
				else
				{
					sqlBuilder.Append("\t,");
				}
				sqlBuilder.Append(key+"\n");
				firstTime = false;
			}
			sqlBuilder.Append(")");
			sqlBuilder.Append("\nvalues (\n");
			firstTime = true;
			foreach (string key in writableFields.FieldNames)
			{
				if (firstTime)
				{
					sqlBuilder.Append("\t @");
				}
				else
				{
					sqlBuilder.Append("\t,@");
				}
				sqlBuilder.Append(key+"\n");
				firstTime = false;
			}
			
			sqlBuilder.Append(")");
			sqlBuilder.Append("\nselect scope_identity() ");
			command.CommandText = sqlBuilder.ToString();
			
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
                else
				{
				    command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
		
		
		    if (conn == null)
		    {
		        throw new EvolutionDatabaseException("Record (OrdersSt) cannot be inserted: database connection has not been initialised.");
		    }

		    if (conn.State == ConnectionState.Closed)
		    {
		        conn.Open();
		    }
		    
		    if (DatabaseContext.DBTransaction != null)
		    {
		        command.Transaction = DatabaseContext.DBTransaction;
		    }		
		    
		    rawFields[STATUSCOUNTER] = Convert.ToInt32(command.ExecuteScalar());

           
		}
		
		
        
		
		///<summary>
		/// Method to update the wrapper class properties to the database
		/// </summary>		
		/// 
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating OrdersSt");
            if (modifiedFields.Count == 0)
            {
            	return;
            }
		    
		    SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(string.Empty, conn);          
            StringBuilder sqlBuilder = new StringBuilder();

			sqlBuilder.Append("update [OrdersSt] set");
			sqlBuilder.Append("\n");

 			bool firstTime = true;
			foreach (string key in modifiedFields.FieldNames)
			{
				if (firstTime)
				{
					sqlBuilder.Append("\t ");
				}
				else
				{
					sqlBuilder.Append("\t,");
				}
				sqlBuilder.Append(key + " = @" + key + "\n");
				firstTime = false;
			}
			
			sqlBuilder.Append("where ");
			sqlBuilder.Append("StatusCounter = @StatusCounter\n");
			command.CommandText = sqlBuilder.ToString();
			
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
				    command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			command.Parameters.AddWithValue("@StatusCounter", fields[STATUSCOUNTER]);
    		if (DatabaseContext.DBTransaction != null)
		    {
        		command.Transaction = DatabaseContext.DBTransaction;
		    }		

		    if (conn == null)
		    {
		        throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
		    }
		
		    if (conn.State == ConnectionState.Closed)
		    {
		        conn.Open();
		    }

            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else
            {
                if (command.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }

		}
		
		///<summary>
		/// Method to delete a record from the database
		///</summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from OrdersSt");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
        	SqlCommand command = new SqlCommand(string.Empty, conn);
        	
			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("delete from [OrdersSt] where ");

			bool firstTime = true;
			foreach (string key in readOnlyFields.FieldNames)
			{
				if (!firstTime)
				{
					sqlBuilder.Append("\n\t and ");
				}
				sqlBuilder.Append(key + " = @" + key + "\n");
				firstTime = false;
			}
			command.CommandText = sqlBuilder.ToString();
			
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
		   

		    if (conn == null)
		    {
		        throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		    }
		
		    if (conn.State == ConnectionState.Closed)
		    {
		        conn.Open();
		    }
		    
		    if (DatabaseContext.DBTransaction != null)
		    {
		        command.Transaction = DatabaseContext.DBTransaction;
		    }		
		    
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else
            {
                if (command.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }

		}

        /// <summary>
        /// Method to delete a record from the database
        /// </summary>
        /// <param name="statusCounter">The primary key identifier for the DBOrderSt record</param>
        [DebuggerStepThrough]
        public static void Delete(
			int statusCounter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from OrdersSt");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
        	SqlCommand command = new SqlCommand(string.Empty, conn);
        	
			command.CommandText = @"delete from [OrdersSt] 
				where StatusCounter = @StatusCounter ";
			
			command.Parameters.AddWithValue("@StatusCounter", statusCounter);
		   
		
		    if (conn == null)
		    {
		        throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		    }
		
		    if (conn.State == ConnectionState.Closed)
		    {
		        conn.Open();
		    }
		    
		    if (DatabaseContext.DBTransaction != null)
		    {
		        command.Transaction = DatabaseContext.DBTransaction;
		    }		
		    
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
            }
            else
            {
                if (command.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }

		}

		#endregion

		#region "public properties"
        /// <summary>
        /// Identifies the record and can be used as a lookup in the database. (Primary Key)
        /// </summary>
        public int StatusCounter
        {
			get { return (int) readOnlyFields[STATUSCOUNTER]; }
			set { readOnlyFields[STATUSCOUNTER] = value; }

        }

        /// <summary>
        /// Minimum length: 0 Maximum length of 35.
        /// </summary>
        public string StatusDescrip
        {
			get { return (string) fields[STATUSDESCRIP]; }
			set 
			{
                if (value == null)
                {
			        fields[STATUSDESCRIP] = string.Empty;
                }
                else if (value.Length > 35)
	            {
	                throw new EvolutionDatabaseException("Property value could not be set. Database field 'StatusDescrip' in table 'OrdersSt' accepts a maximum character length of 35.");
	            }
			    fields[STATUSDESCRIP] = value ?? string.Empty; 
			}

        }

        /// <summary>
        /// The primary key of the branch in which the record is created or is associated with. This relates to the DBBranch_t.Branch_iId field.
        /// </summary>
        public int OrdersSt_iBranchID
        {
			get { return (int) fields[ORDERSST_IBRANCHID]; }
			set { fields[ORDERSST_IBRANCHID] = value; }

        }

        /// <summary>
        /// Default for DateTime objects: 1/1/1899
        /// </summary>
        public DateTime OrdersSt_dCreatedDate
        {
			get {return ((fields[ORDERSST_DCREATEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime) fields[ORDERSST_DCREATEDDATE]);}

        }

        /// <summary>
        /// Default for DateTime objects: 1/1/1899
        /// </summary>
        public DateTime OrdersSt_dModifiedDate
        {
			get {return ((fields[ORDERSST_DMODIFIEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime) fields[ORDERSST_DMODIFIEDDATE]);}

        }

        /// <summary>
        /// The Branch ID from the branch where the transaction was originated
        /// </summary>
        public int OrdersSt_iCreatedBranchID
        {
			get { return (int) fields[ORDERSST_ICREATEDBRANCHID]; }
        }

        /// <summary>
        /// The Branch ID from the branch where the transaction was last modified
        /// </summary>
        public int OrdersSt_iModifiedBranchID
        {
			get { return (int) fields[ORDERSST_IMODIFIEDBRANCHID]; }
        }

        /// <summary>
        /// The Agent ID of the user who created the transaction
        /// </summary>
        public int OrdersSt_iCreatedAgentID
        {
			get { return (int) fields[ORDERSST_ICREATEDAGENTID]; }
        }

        /// <summary>
        /// The Agent ID of the last user to modify a transaction
        /// </summary>
        public int OrdersSt_iModifiedAgentID
        {
			get { return (int) fields[ORDERSST_IMODIFIEDAGENTID]; }
        }
        #endregion

        #region ICloneable Members

        public override object  Clone()
        {
            DBOrderSt orderSt = (DBOrderSt)this.MemberwiseClone();
            orderSt.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            orderSt.mapFieldManager();
            return orderSt;
        }

        #endregion
    }
}
