#pragma warning disable CS1591

namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;

    /// <summary>
    /// Wrapper class for the 'Project' table.
    /// </summary>
	/// <remarks>
	///		<para>Encapsulates all access to and manipulation of the 'Project' table.</para> 
	/// </remarks>
	internal class DBProject	: RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary>
        /// Name of the database table.
        /// </summary>
		public const string TABLENAME						= "Project";

		/// <summary>
        /// Field wrapper for database field 'ProjectLink'
        /// </summary>
		public const string PROJECTLINK						= "ProjectLink";

		/// <summary>
        /// Field wrapper for database field 'ProjectCode'
        /// </summary>
		public const string PROJECTCODE						= "ProjectCode";

		/// <summary>
        /// Field wrapper for database field 'ProjectName'
        /// </summary>
		public const string PROJECTNAME						= "ProjectName";

		/// <summary>
        /// Field wrapper for database field 'ActiveProject'
        /// </summary>
		public const string ACTIVEPROJECT					= "ActiveProject";

		/// <summary>
        /// Field wrapper for database field 'ProjectDescription'
        /// </summary>
		public const string PROJECTDESCRIPTION				= "ProjectDescription";

		/// <summary>
        /// Field wrapper for database field 'MasterSubProject'
        /// </summary>
		public const string MASTERSUBPROJECT				= "MasterSubProject";

		/// <summary>
        /// Field wrapper for database field 'ProjectLevel'
        /// </summary>
		public const string PROJECTLEVEL					= "ProjectLevel";

		/// <summary>
        /// Field wrapper for database field 'SubProjectOfLink'
        /// </summary>
		public const string SUBPROJECTOFLINK				= "SubProjectOfLink";

		/// <summary>
        /// Field wrapper for database field 'Project_iBranchID'
        /// </summary>
		public const string PROJECT_IBRANCHID				= "Project_iBranchID";

		/// <summary>
        /// Field wrapper for database field 'Project_dCreatedDate'
        /// </summary>
		public const string PROJECT_DCREATEDDATE			= "Project_dCreatedDate";

		/// <summary>
        /// Field wrapper for database field 'Project_dModifiedDate'
        /// </summary>
		public const string PROJECT_DMODIFIEDDATE			= "Project_dModifiedDate";

		/// <summary>
        /// Field wrapper for database field 'Project_iCreatedBranchID'
        /// </summary>
		public const string PROJECT_ICREATEDBRANCHID		= "Project_iCreatedBranchID";

		/// <summary>
        /// Field wrapper for database field 'Project_iModifiedBranchID'
        /// </summary>
		public const string PROJECT_IMODIFIEDBRANCHID		= "Project_iModifiedBranchID";

		/// <summary>
        /// Field wrapper for database field 'Project_iCreatedAgentID'
        /// </summary>
		public const string PROJECT_ICREATEDAGENTID			= "Project_iCreatedAgentID";

		/// <summary>
        /// Field wrapper for database field 'Project_iModifiedAgentID'
        /// </summary>
		public const string PROJECT_IMODIFIEDAGENTID		= "Project_iModifiedAgentID";
		#endregion

		/// <summary>
		/// Constructs a new DBProject object.
		/// </summary>
		public DBProject() 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,  "Creating Project");

            fieldManager.Declare(PROJECTLINK,					(int) 0);		
			fieldManager.Declare(PROJECTCODE,					(string) string.Empty);		
			fieldManager.Declare(PROJECTNAME,					(string) string.Empty);		
			fieldManager.Declare(ACTIVEPROJECT,					(bool) false);		
			fieldManager.Declare(PROJECTDESCRIPTION,			(string) string.Empty);		
			fieldManager.Declare(MASTERSUBPROJECT,				(string) string.Empty);		
			fieldManager.Declare(PROJECTLEVEL,					(int) 0);		
            fieldManager.Declare(SUBPROJECTOFLINK,				(int) 0);		
            fieldManager.Declare(PROJECT_IBRANCHID,				(int) 0);		
			fieldManager.Declare(PROJECT_DCREATEDDATE,			Defaults.NullDate);
			fieldManager.Declare(PROJECT_DMODIFIEDDATE,			Defaults.NullDate);
			fieldManager.Declare(PROJECT_ICREATEDBRANCHID,		(int) 0);		
            fieldManager.Declare(PROJECT_IMODIFIEDBRANCHID,		(int) 0);		
            fieldManager.Declare(PROJECT_ICREATEDAGENTID,		(int) 0);		
            fieldManager.Declare(PROJECT_IMODIFIEDAGENTID,		(int) 0);		

			//	Mark the primary key fields (as read-only).
			fieldManager.Declare(PROJECTLINK, (int) 0, true);	//	read-only
        
            tableName = TABLENAME;

            branchIDFieldName = PROJECT_IBRANCHID;
        }

        /// <summary>
        /// Get a new instance of record from its Primary Key.
        /// </summary>
        /// <param name="projectLink">projectLink</param>
        /// <returns>The specified DBProject record.</returns>
        public static DBProject GetRecord(int projectLink)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Project from PK");

            if (projectLink == 0)
                throw new EvolutionDatabaseException("Cannot instantiate Project with projectLink == 0");

            DBProject record = new DBProject();
            record.Get(projectLink);
            return record;
        }

        /// <summary>
        /// Retrieve a record based on the primary key.
        /// </summary>
		/// <param name="projectLink">projectLink</param>
        public override void Get(int projectLink)
        {
            string criteria = null;
            criteria = String.Format(@"
				ProjectLink = {0} 
			", projectLink);

            Get(criteria);
        }

        /// <summary>
        /// Retrieve record from database given specific filter criteria.
        /// </summary>
        /// <param name="criteria">Filter criteria for a unique record (e.g. "ID = 1").</param>
        public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Project");

			SqlConnection cn	= RecordWrapperBase.dbConn;
			SqlCommand cmd		= new SqlCommand	("select top 1 * from [Project] where ", cn);
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			if (criteria == null || criteria.Length == 0)
				throw new EvolutionException("Cannot retrieve Project record without criteria");

			cmd.CommandText		+= criteria;			

			if (cn == null)
				throw new EvolutionDatabaseException("Record (Project) cannot be retrieved: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed)
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr		= cmd.ExecuteReader(CommandBehavior.SingleRow);

			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("Project record with '{0}' was not found.", criteria.Trim()); 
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
		/// Looks up the primary key of the first record matching the criteria.
		/// </summary>
		/// <param name="criteria">Filter criteria for the look-up (e.g. "ID = 1").</param>
		/// <returns>The ProjectLink of the record, or -1 if not found.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Looks up the primary key of the first record matching the criteria.
		/// </summary>
		/// <param name="filters">Filter criteria for the look-up (e.g. "ID = 1").</param>
		/// <returns>The ProjectLink of the record, or -1 if not found.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Project");

			SqlConnection cn	= RecordWrapperBase.dbConn;
			SqlCommand cmd		= new SqlCommand	("select top 1 ProjectLink from [Project] core " + joins 
												+ (filters.Length > 0 ? " where "+filters : string.Empty)
												+ (order.Length > 0 ? " order by "+order : string.Empty),cn);
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result		= null;

			if (cn.State == ConnectionState.Closed)
			    cn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            result = cmd.ExecuteScalar();
			
			if (result == null)
				return -1;

			return (int) result;
		}

		/// <summary>
		/// List records from the table/view.
		/// </summary>
		/// <param name="filter">Filter criteria for specifying a record subset.</param>
		/// <returns>Records from the database, or an empty DataTable on no match</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List records from the table/view.
		/// </summary>
		/// <param name="filter">Filter criteria for specifying a record subset.</param>
		/// <returns>Records from the database, or an empty DataTable on no match</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Project");

			SqlConnection cn	= RecordWrapperBase.dbConn;
			SqlCommand cmd		= new SqlCommand	("select * from [Project] core " + joins 
												+ (filters.Length > 0 ? " where "+filters : string.Empty)
												+ (order.Length > 0 ? " order by "+order : string.Empty), cn);
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sda	= new SqlDataAdapter();
			DataTable dt		= new DataTable();
			sda.SelectCommand	= cmd;

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            sda.Fill			(dt);

			return dt;
		}

		/// <summary>
		/// Insert the new record into the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Project");

			SqlConnection cn	= RecordWrapperBase.dbConn;
			SqlCommand cmd		= new SqlCommand("", cn);
			
			StringBuilder insertStatement = new StringBuilder();
			
			insertStatement.Append("insert into [Project] (\n");

			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					insertStatement.Append("\t ");
				else
					insertStatement.Append("\t,");
				insertStatement.Append(fieldName + "\n");

				first = false;
			}

			insertStatement.Append(")\nvalues (\n");

			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					insertStatement.Append("\t @");
				else
					insertStatement.Append("\t,@");
				insertStatement.Append(fieldName + "\n");

				first = false;
			}
					
			insertStatement.Append(")\nselect scope_identity() ");

		    cmd.CommandText = insertStatement.ToString();
			
			foreach (string fieldName in writableFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) &&((DateTime)fields[fieldName] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record (Project) cannot be inserted: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed)
				cn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

            rawFields[PROJECTLINK] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Update the record in the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Project");

            if (modifiedFields.Count == 0)
                return;
			
			SqlConnection cn	= DatabaseContext.DBConnection;
			SqlCommand cmd		= new SqlCommand("", cn);
			
			StringBuilder updateStatement = new StringBuilder();
			
			updateStatement.Append("update [Project] set\n");
			
			bool first = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					updateStatement.Append("\t ");
				else
					updateStatement.Append("\t,");
				updateStatement.Append(fieldName + " = @" + fieldName + "\n");

				first = false;
			}

			//	WHERE clause.
			updateStatement.Append("where ");
			updateStatement.Append("ProjectLink = @ProjectLink\n");
				
			cmd.CommandText = updateStatement.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) &&((DateTime)fields[fieldName] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			cmd.Parameters.AddWithValue("@ProjectLink", fields[PROJECTLINK]);

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed)
				cn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); 
			}
		}

		/// <summary>
		/// Delete the corresponding record from the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Project");

			SqlConnection cn	= RecordWrapperBase.dbConn;
			SqlCommand cmd		= new SqlCommand("", cn);
			
			StringBuilder deleteStatement = new StringBuilder();
			deleteStatement.Append("delete from [Project] where ");
			
			bool first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					deleteStatement.Append("\n\t and ");
				deleteStatement.Append(fieldName + " = @" + fieldName + "\n");

				first = false;
			}

			cmd.CommandText = deleteStatement.ToString();
			
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed)
				cn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); 
			}
		}	

		/// <summary>
		/// Delete the corresponding record from the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int projectLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Project");

			SqlConnection cn	= RecordWrapperBase.dbConn;
			SqlCommand cmd		= new SqlCommand("", cn);
			
			cmd.CommandText		= @"delete from [Project] 
				where ProjectLink = @ProjectLink ";
			cmd.Parameters.AddWithValue("@ProjectLink", projectLink);

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed)
				cn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); 
			}
		}	

		/// <summary>
		/// ID
		/// </summary>
		public int ProjectLink
		{
			get { return (int) readOnlyFields[PROJECTLINK]; }
			set { readOnlyFields[PROJECTLINK] = value; }
		}

		/// <summary>
		/// Unique code identifying a project.
		/// </summary>
		public string ProjectCode
		{
			get { return (string) fields[PROJECTCODE]; }
			set 
			{ 
				if (value == null)
				    fields[PROJECTCODE] = string.Empty;
				else
				{
					if (value.Length > 21) throw new EvolutionDatabaseException("Property value could not be set. Database field 'ProjectCode' in table 'Project' accepts a maximum character length of 21.");
	                fields[PROJECTCODE] = value; 
				}
			}
		}

		/// <summary>
		/// Name of the project.
		/// </summary>
		public string Name
		{
			get { return (string) fields[PROJECTNAME]; }
			set 
			{ 
				if (value == null)
				    fields[PROJECTNAME] = string.Empty;
				else
				{
					if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'ProjectName' in table 'Project' accepts a maximum character length of 50.");
	                fields[PROJECTNAME] = value; 
				}
			}
		}

		/// <summary>
		/// Whether or not the project is active.
		/// </summary>
		public bool ActiveProject
		{
			get { return (bool) fields[ACTIVEPROJECT]; }
			set { fields[ACTIVEPROJECT] = value; }
		}

		/// <summary>
		/// Description of the project.
		/// </summary>
		public string Description
		{
			get { return (string) fields[PROJECTDESCRIPTION]; }
			set 
			{ 
				if (value == null)
				    fields[PROJECTDESCRIPTION] = string.Empty;
				else
				{
					if (value.Length > 60) throw new EvolutionDatabaseException("Property value could not be set. Database field 'ProjectDescription' in table 'Project' accepts a maximum character length of 60.");
	                fields[PROJECTDESCRIPTION] = value; 
				}
			}
		}

		/// <summary>
		/// Whether or not project is Master or SubProject.
		/// </summary>
		public string MasterSubProject
		{
			get { return (string) fields[MASTERSUBPROJECT]; }
			set 
			{ 
				if (value == null)
				    fields[MASTERSUBPROJECT] = string.Empty;
				else
				{
					if (value.Length > 41) throw new EvolutionDatabaseException("Property value could not be set. Database field 'MasterSubProject' in table 'Project' accepts a maximum character length of 41.");
	                fields[MASTERSUBPROJECT] = value; 
				}
			}
		}

		/// <summary>
		/// Whether or not a project has parent projects.
		/// </summary>
		public int ProjectLevel
		{
			get { return (int) fields[PROJECTLEVEL]; }
			set { fields[PROJECTLEVEL] = value; }
		}

		/// <summary>
		/// Project link for parent project.
		/// </summary>
		public int SubProjectOfLink
		{
			get { return (int) fields[SUBPROJECTOFLINK]; }
			set { fields[SUBPROJECTOFLINK] = value; }
		}

		/// <summary>
		/// Holds the Branch for the record.
		/// </summary>
		public int Project_iBranchID
		{
			get { return (int) fields[PROJECT_IBRANCHID]; }
			set { fields[PROJECT_IBRANCHID] = value; }
		}

		/// <summary>
		/// The date time that this Project record was created.
		/// </summary>
		public DateTime Project_dCreatedDate
		{
			get	{
					if (fields[PROJECT_DCREATEDDATE] == System.DBNull.Value)
						return Defaults.NullDate;
					else
						return (DateTime) fields[PROJECT_DCREATEDDATE];
				}
		}

		/// <summary>
		/// The date time that this Project record was last modified.
		/// </summary>
		public DateTime Project_dModifiedDate
		{
			get	{
					if (fields[PROJECT_DMODIFIEDDATE] == System.DBNull.Value)
						return Defaults.NullDate;
					else
						return (DateTime) fields[PROJECT_DMODIFIEDDATE];
				}
		}

		/// <summary>
		/// Holds the BranchId for the branch where the record is created.
		/// </summary>
		public int Project_iCreatedBranchID
		{
			get { return (int) fields[PROJECT_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// Holds the Branch Id for the branch where the record is modified.
		/// </summary>
		public int Project_iModifiedBranchID
		{
			get { return (int) fields[PROJECT_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// Holds the agent who created the record.
		/// </summary>
		public int Project_iCreatedAgentID
		{
			get { return (int) fields[PROJECT_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// Holds the agent who modified the record.
		/// </summary>
		public int Project_iModifiedAgentID
		{
			get { return (int) fields[PROJECT_IMODIFIEDAGENTID]; }
		}

        /// <summary>
        /// Creates a copy of this record with its own field collections.
        /// </summary>
		public override object Clone()
        {
            DBProject record    = this.MemberwiseClone() as DBProject;

            //  This is a shallow copy. We need to clone the fieldManager ourselves.
            record.fieldManager             = (FieldCollectionManager) fieldManager.Clone();
            record.mapFieldManager          ();

            return record;
        }
    }
}
