namespace SyreTra.Internal.Database
{
	//	Type defined for table 'Areas'.

	internal class DBAreas : SyreTra.Internal.Database.RecordWrapperBase, ICacheable
	{
		#region Table Member Variables

		public const string TABLENAME					= "Areas";				//	Name of database table
		public const string IDAREAS					= "idAreas";
		public const string CODE					= "Code";
		public const string DESCRIPTION					= "Description";
		public const string AREAS_IBRANCHID					= "Areas_iBranchID";
		public const string AREAS_DCREATEDDATE					= "Areas_dCreatedDate";
		public const string AREAS_DMODIFIEDDATE					= "Areas_dModifiedDate";
		public const string AREAS_ICREATEDBRANCHID					= "Areas_iCreatedBranchID";
		public const string AREAS_IMODIFIEDBRANCHID					= "Areas_iModifiedBranchID";
		public const string AREAS_ICREATEDAGENTID					= "Areas_iCreatedAgentID";
		public const string AREAS_IMODIFIEDAGENTID					= "Areas_iModifiedAgentID";
		#endregion
		#region Static Constructors

		#region DBAreas()	-- Initialisation of Object
		/// <summary>
		/// Default Constructor for DBAreas
		/// </summary>
		/// 
		public DBAreas() 
		{           
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Areas");
			//	Declare fields use to manage Areas
			
			fieldManager.Declare(IDAREAS, 0);
			fieldManager.Declare(CODE, string.Empty);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(AREAS_IBRANCHID, 0);
			fieldManager.Declare(AREAS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(AREAS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(AREAS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(AREAS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(AREAS_ICREATEDAGENTID, 0);
			fieldManager.Declare(AREAS_IMODIFIEDAGENTID, 0);

			fieldManager.Declare(IDAREAS, 0, true);

			tableName = TABLENAME;
			branchIDFieldName = AREAS_IBRANCHID;
		}
		#endregion

		#region DBAreas(int idAreas)	-- Initialisation of Object from primary key
		/// <summary>
		/// Create a new DBAreas from its Primary Key fields
		/// </summary>
		/// <param name="idAreas">Field 'idAreas' (Primary Key)</param>
		public static DBAreas GetRecord(int idAreas)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Areas from PK");
			
			if ( idAreas == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Areas with idAreas == 0");

			DBAreas theObject = new DBAreas();

			theObject.Get(idAreas);

			return theObject;
		}
		#endregion
		#endregion

		#region Database Unique Field Lookups - DBAreas.Get(idAreas)

		public override void Get(int idAreas)
		{
			string criteria = null;
						
			criteria = string.Format(@"
				idAreas = {0} 
			", idAreas);

			Get(criteria);
		}
		#endregion

		#region Database Lookups - DBAreas.Get(string criteria)

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Areas");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("select top 1 * from [Areas] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(criteria == null || criteria == string.Empty)
				throw new EvolutionException("Cannot retrieve Areas record without criteria");

			command.CommandText += criteria;
            
			if (connection == null) throw new EvolutionDatabaseException("Record (Areas) cannot be retrieved: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;

			System.Data.SqlClient.SqlDataReader rdr = command.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			if(!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("Areas record with '{0}' was not found.", criteria.Trim());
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

		#region Database Lookups - DBAreas.GetID(string criteria)
		
		/// <summary>
		/// Gets the 'idAreas' of the first record matching the specified query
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Areas");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(@"select top 1 idAreas from [Areas] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0)? " order by " + order : string.Empty), connection);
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

		#region Database Lookups - DBAreas.List(string criteria)
		
		/// <summary>
		/// Gets list of 'Areas's for the specified query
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Areas");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(@"select * from [Areas] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0)? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable dt = new System.Data.DataTable();
			da.SelectCommand = command;
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);

			return dt;
		}
		#endregion

		#region Database Management - DBAreas.Insert()

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Areas");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("insert into [Areas] (\n");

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

			if (connection == null) throw new EvolutionDatabaseException("Record (Areas) cannot be inserted: database connection has not been initialised.");
			if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[IDAREAS] =  System.Convert.ToInt32(command.ExecuteScalar());
		}
		#endregion

		#region Database Management - DBAreas.Update()

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Areas");
			
			if(modifiedFields.Count == 0) return;
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("update [Areas] set\n");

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
			
			sql.Append("idAreas = @idAreas\n");

			command.CommandText = sql.ToString() ;
			
			foreach(string modifiedField in modifiedFields.FieldNames)
			{
				if(fields[modifiedField] is System.DateTime && (System.DateTime)fields[modifiedField] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + modifiedField, System.DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + modifiedField, fields[modifiedField]);
			}
			command.Parameters.AddWithValue("@idAreas", fields[IDAREAS]);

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

		#region Database Management - DBAreas.Delete()

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Areas");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("delete from [Areas] where ");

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

		#region Database Management - DBAreas.Delete(int idAreas)

		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idAreas)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Areas");
			
			// Open connection
			System.Data.SqlClient.SqlConnection connection = dbConn;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", connection);
			
			command.CommandText = @"delete from [Areas] 
				where idAreas = @idAreas ";

			command.Parameters.AddWithValue("@idAreas", idAreas);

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

		public int idAreas
		{
			get{return (int)readOnlyFields[IDAREAS];}
			set{readOnlyFields[IDAREAS] = value;}
		}

		public string Code
		{
			get{return (string)fields[CODE];}
			set
			{
				if(value == null)
					fields[CODE] = string.Empty;
				else
				{
					if(value.Length > 10)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'Areas' accepts a maximum character length of 10.");
					fields[CODE] = value;
				}
			}
		}

		public string Description
		{
			get{return (string)fields[DESCRIPTION];}
			set
			{
				if(value == null)
					fields[DESCRIPTION] = string.Empty;
				else
				{
					if(value.Length > 30)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'Areas' accepts a maximum character length of 30.");
					fields[DESCRIPTION] = value;
				}
			}
		}

		public int Areas_iBranchID
		{
			get{return (int)fields[AREAS_IBRANCHID];}
			set{fields[AREAS_IBRANCHID] = value;}
		}

		public System.DateTime Areas_dCreatedDate
		{
			get
			{
				if(fields[AREAS_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[AREAS_DCREATEDDATE];
			}
		}

		public System.DateTime Areas_dModifiedDate
		{
			get
			{
				if(fields[AREAS_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[AREAS_DMODIFIEDDATE];
			}
		}

		public int Areas_iCreatedBranchID
		{
			get{return (int)fields[AREAS_ICREATEDBRANCHID];}
		}

		public int Areas_iModifiedBranchID
		{
			get{return (int)fields[AREAS_IMODIFIEDBRANCHID];}
		}

		public int Areas_iCreatedAgentID
		{
			get{return (int)fields[AREAS_ICREATEDAGENTID];}
		}

		public int Areas_iModifiedAgentID
		{
			get{return (int)fields[AREAS_IMODIFIEDAGENTID];}
		}
		#endregion // Accessors

		#region Data Cloning

		public override object Clone() 
		{			
			DBAreas	theClone = this.MemberwiseClone() as DBAreas;
			theClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			theClone.mapFieldManager();
			return theClone;
		}
		#endregion Data Cloning
	}
}
