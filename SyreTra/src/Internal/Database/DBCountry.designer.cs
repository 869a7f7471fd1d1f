namespace SyreTra.Internal.Database
{
	//	Type defined for table '_rtblCountry'.

	internal class DBCountry : SyreTra.Internal.Database.RecordWrapperBase, ICacheable
	{
		#region Table Member Variables

		public const string TABLENAME					= "_rtblCountry";				//	Name of database table
		public const string IDCOUNTRY					= "idCountry";
		public const string CCOUNTRYNAME					= "cCountryName";
		public const string _RTBLCOUNTRY_IBRANCHID					= "_rtblCountry_iBranchID";
		public const string _RTBLCOUNTRY_DCREATEDDATE					= "_rtblCountry_dCreatedDate";
		public const string _RTBLCOUNTRY_DMODIFIEDDATE					= "_rtblCountry_dModifiedDate";
		public const string _RTBLCOUNTRY_ICREATEDBRANCHID					= "_rtblCountry_iCreatedBranchID";
		public const string _RTBLCOUNTRY_IMODIFIEDBRANCHID					= "_rtblCountry_iModifiedBranchID";
		public const string _RTBLCOUNTRY_ICREATEDAGENTID					= "_rtblCountry_iCreatedAgentID";
		public const string _RTBLCOUNTRY_IMODIFIEDAGENTID					= "_rtblCountry_iModifiedAgentID";
		#endregion
		#region Static Constructors

		#region DBCountry()	-- Initialisation of Object
		/// <summary>
		/// Default Constructor for DBCountry
		/// </summary>
		/// 
		public DBCountry() 
		{           
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Country");
			//	Declare fields use to manage _rtblCountry
			
			fieldManager.Declare(IDCOUNTRY, 0);
			fieldManager.Declare(CCOUNTRYNAME, string.Empty);
			fieldManager.Declare(_RTBLCOUNTRY_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOUNTRY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOUNTRY_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_IMODIFIEDAGENTID, 0);

			fieldManager.Declare(IDCOUNTRY, 0, true);

			tableName = TABLENAME;
			branchIDFieldName = _RTBLCOUNTRY_IBRANCHID;
		}
		#endregion

		#region DBCountry(int idCountry)	-- Initialisation of Object from primary key
		/// <summary>
		/// Create a new DBCountry from its Primary Key fields
		/// </summary>
		/// <param name="idCountry">Field 'idCountry' (Primary Key)</param>
		public static DBCountry GetRecord(int idCountry)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Country from PK");
			
			if ( idCountry == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Country with idCountry == 0");

			DBCountry theObject = new DBCountry();

			theObject.Get(idCountry);

			return theObject;
		}
		#endregion
		#endregion

		#region Database Unique Field Lookups - DBCountry.Get(idCountry)

		public override void Get(int idCountry)
		{
			string criteria = null;
						
			criteria = string.Format(@"
				idCountry = {0} 
			", idCountry);

			Get(criteria);
		}
		#endregion

		#region Database Lookups - DBCountry.Get(string criteria)

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCountry");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("select top 1 * from [_rtblCountry] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(criteria == null || criteria == string.Empty)
				throw new EvolutionException("Cannot retrieve _rtblCountry record without criteria");

			command.CommandText += criteria;
            
			if (connection == null) throw new EvolutionDatabaseException("Record (_rtblCountry) cannot be retrieved: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;

			System.Data.SqlClient.SqlDataReader rdr = command.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			if(!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("Country record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				rdr.Read();
				readFields(rdr);
			}
			finally
			{
				rdr.Close();
			}
		}
		#endregion

		#region Database Lookups - DBCountry.GetID(string criteria)
		
		/// <summary>
		/// Gets the 'idCountry' of the first record matching the specified query
		/// </summary>
		/// <param name="criteria">SQL query filter criteria</param>
		/// <returns>Record ID, or -1 if none was found</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCountry");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(@"select top 1 idCountry from [_rtblCountry] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0)? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object rval = null;
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;

			rval = command.ExecuteScalar();

			if(rval == null) return -1;

			return (int)rval;
		}
		#endregion

		#region Database Lookups - DBCountry.List(string criteria)
		
		/// <summary>
		/// Gets list of '_rtblCountry's for the specified query
		/// </summary>
		/// <param name="joins">SQL joins</param>
		/// <param name="filters">SQL query filter criteria</param>
		/// <returns>Matching records</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCountry");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(@"select * from [_rtblCountry] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0)? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable dt = new System.Data.DataTable();
			da.SelectCommand = command;
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);

			return dt;
		}
		#endregion

		#region Database Management - DBCountry.Insert()

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCountry");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("insert into [_rtblCountry] (\n");

			bool first = true;
			
			foreach(string writableField in writableFields.FieldNames)
			{
				if(first)
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(writableField + "\n");
				first = false;
			}

			sql.Append(")\nvalues (\n");

			first = true;
			
			foreach(string writableField in writableFields.FieldNames)
			{
				if(first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");

				sql.Append(writableField + "\n");
				first = false;
			}
			
			sql.Append(")\n");
			sql.Append("select scope_identity() ");

			command.CommandText = sql.ToString() ;
			
			foreach(string writableField in writableFields.FieldNames)
			{
				if(fields[writableField] is System.DateTime && (System.DateTime)fields[writableField] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + writableField, System.DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + writableField, fields[writableField]);
			}

			if (connection == null) throw new EvolutionDatabaseException("Record (_rtblCountry) cannot be inserted: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[IDCOUNTRY] =  System.Convert.ToInt32(command.ExecuteScalar());
		}
		#endregion

		#region Database Management - DBCountry.Update()

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCountry");
			
			if(modifiedFields.Count == 0) return;
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("update [_rtblCountry] set\n");

			bool first = true;

			foreach(string paramField in modifiedFields.FieldNames)
			{
				if(first)
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(paramField + " = @" + paramField + "\n");
				first = false;
			}
			
			sql.Append("where ");
			
			sql.Append("idCountry = @idCountry\n");

			command.CommandText = sql.ToString() ;
			
			foreach(string modifiedField in modifiedFields.FieldNames)
			{
				if(fields[modifiedField] is System.DateTime && (System.DateTime)fields[modifiedField] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + modifiedField, System.DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + modifiedField, fields[modifiedField]);
			}
			command.Parameters.AddWithValue("@idCountry", fields[IDCOUNTRY]);

            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			{
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Database Management - DBCountry.Delete()

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCountry");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("delete from [_rtblCountry] where ");

			bool	first = true;

			foreach(string readOnlyField in readOnlyFields.FieldNames)
			{
				if(!first)
					sql.Append("\n\t and ");

                sql.Append(readOnlyField + " = @" + readOnlyField + "\n");
				first = false;
			}

			command.CommandText = sql.ToString() ;
			
			foreach(string readOnlyField in readOnlyFields.FieldNames)
			{
                command.Parameters.AddWithValue("@" + readOnlyField, fields[readOnlyField]);
            }

			if (connection == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			{
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Database Management - DBCountry.Delete(int idCountry)

		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idCountry)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCountry");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			command.CommandText = @"delete from [_rtblCountry] 
				where idCountry = @idCountry ";

			command.Parameters.AddWithValue("@idCountry", idCountry);

			if (connection == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			{
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Accessors

		public int idCountry
		{
			get{return (int)readOnlyFields[IDCOUNTRY];}
			set{readOnlyFields[IDCOUNTRY] = value;}
		}

		public string cCountryName
		{
			get{return (string)fields[CCOUNTRYNAME];}
			set
			{
				if(value == null)
					fields[CCOUNTRYNAME] = string.Empty;
				else
				{
					if(value.Length > 30)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCountryName' in table '_rtblCountry' accepts a maximum character length of 30.");
					fields[CCOUNTRYNAME] = value;
				}
			}
		}

		public int _rtblCountry_iBranchID
		{
			get{return (int)fields[_RTBLCOUNTRY_IBRANCHID];}
			set{fields[_RTBLCOUNTRY_IBRANCHID] = value;}
		}

		public System.DateTime _rtblCountry_dCreatedDate
		{
			get
			{
				if(fields[_RTBLCOUNTRY_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_RTBLCOUNTRY_DCREATEDDATE];
			}
		}

		public System.DateTime _rtblCountry_dModifiedDate
		{
			get
			{
				if(fields[_RTBLCOUNTRY_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_RTBLCOUNTRY_DMODIFIEDDATE];
			}
		}

		public int _rtblCountry_iCreatedBranchID
		{
			get{return (int)fields[_RTBLCOUNTRY_ICREATEDBRANCHID];}
		}

		public int _rtblCountry_iModifiedBranchID
		{
			get{return (int)fields[_RTBLCOUNTRY_IMODIFIEDBRANCHID];}
		}

		public int _rtblCountry_iCreatedAgentID
		{
			get{return (int)fields[_RTBLCOUNTRY_ICREATEDAGENTID];}
		}

		public int _rtblCountry_iModifiedAgentID
		{
			get{return (int)fields[_RTBLCOUNTRY_IMODIFIEDAGENTID];}
		}
		#endregion // Accessors

		#region Data Cloning

		public override object Clone() 
		{			
			DBCountry	theClone = this.MemberwiseClone() as DBCountry;
			theClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			theClone.mapFieldManager();
			return theClone;
		}
		#endregion Data Cloning
	}
}
