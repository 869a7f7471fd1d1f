using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Table that stores Projects.
	/// </summary>
	internal class DBProject : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Database table name attached to this record.
		/// </summary>
		public const string TABLENAME = "Project";
		#region Public Constants
		/// <summary>
		/// Project
		/// </summary>
		public const string PROJECTLINK = "ProjectLink";
		/// <summary>
		/// Project code
		/// </summary>
		public const string PROJECTCODE = "ProjectCode";
		/// <summary>
		/// Name
		/// </summary>
		public const string PROJECTNAME = "ProjectName";
		/// <summary>
		/// Active
		/// </summary>
		public const string ACTIVEPROJECT = "ActiveProject";
		/// <summary>
		/// Description
		/// </summary>
		public const string PROJECTDESCRIPTION = "ProjectDescription";
		/// <summary>
		/// Is master or a sub project?
		/// </summary>
		public const string MASTERSUBPROJECT = "MasterSubProject";
		/// <summary>
		/// Level that the sub project is located in the structure.
		/// </summary>
		public const string PROJECTLEVEL = "ProjectLevel";
		///<summary>
		///Project level that this project is a subproject of.
		///</summary>
		///<remarks>Only set for real sub-projects. It is set to zero for a main project.</remarks>
		public const string SUBPROJECTOFLINK = "SubProjectOfLink";
		/// <summary>
		/// Branch where project was last seen/updated.
		/// </summary>
		public const string PROJECT_IBRANCHID = "Project_iBranchID";
		public const string PROJECT_DCREATEDDATE = "Project_dCreatedDate";
		public const string PROJECT_DMODIFIEDDATE = "Project_dModifiedDate";
		public const string PROJECT_ICREATEDBRANCHID = "Project_iCreatedBranchID";
		public const string PROJECT_IMODIFIEDBRANCHID = "Project_iModifiedBranchID";
		public const string PROJECT_ICREATEDAGENTID = "Project_iCreatedAgentID";
		public const string PROJECT_IMODIFIEDAGENTID = "Project_iModifiedAgentID";
		#endregion Public Constants
		#region Constructors and Destructors

		/// <summary>
		/// Instantiates a new object.
		/// </summary>
		public DBProject()
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Creating Project");
			fieldManager.Declare(PROJECTLINK, 0);
			fieldManager.Declare(PROJECTCODE, "");
			fieldManager.Declare(PROJECTNAME, "");
			fieldManager.Declare(ACTIVEPROJECT, false);
			fieldManager.Declare(PROJECTDESCRIPTION, "");
			fieldManager.Declare(MASTERSUBPROJECT, "");
			fieldManager.Declare(PROJECTLEVEL, 0);
			fieldManager.Declare(SUBPROJECTOFLINK, 0);
			fieldManager.Declare(PROJECT_IBRANCHID, 0);
			fieldManager.Declare(PROJECT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(PROJECT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(PROJECT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(PROJECT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(PROJECT_ICREATEDAGENTID, 0);
			fieldManager.Declare(PROJECT_IMODIFIEDAGENTID, 0);

			fieldManager.Declare(PROJECTLINK, 0, true);

			tableName       = TABLENAME;
			branchIDFieldName = PROJECT_IBRANCHID;
		}
		/// <summary>
		/// Instantiates an existing object by supplying the key.
		/// </summary>
		public static DBProject GetRecord(int projectLink)
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Creating Project from PK");
			if( projectLink == 0) throw new EvolutionDatabaseException("Cannot instantiate Project with projectLink == 0");
			DBProject	ret = new DBProject();
			ret.Get(projectLink);
			return ret;
		}

		#endregion Constructors and Destructors

		#region Public Methods

		/// <summary>
		/// Populate collection with class property values by reading the database.
		/// </summary>
		/// <param name="projectLink">Key</param>
		public override void Get(int projectLink)
		{
			string sCriteria = null;
			sCriteria = string.Format(@"
				ProjectLink = {0} 
			", projectLink);

			Get(sCriteria);
		}

		/// <summary>
		/// Populate collection with class property values by reading the database.
		/// </summary>
		/// <param name="criteria">Criteria with which to query on.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Getting Project");

			SqlConnection dbConnection = RecordWrapperBase.dbConn;
			SqlCommand    cmd = new SqlCommand("select top 1 * from [Project] where ", dbConnection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (criteria == null || criteria.Length == 0 )
			{
				throw new EvolutionException("Cannot retrieve Project record without criteria");
			}
			cmd.CommandText += criteria;
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record (Project) cannot be retrieved: database connection has not been initialised.");
			}
			if (dbConnection.State == System.Data.ConnectionState.Closed)
			{
				dbConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("Project record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				reader.Read();
				this.readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Return the value of the primary key in the record that matches the unique values.
		/// If not found, -1 is returned.
		/// </summary>
		/// <param name="criteria">Criteria to filter on.</param>
		/// <returns>Key value.</returns>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		/// Return the value of the primary key in the record that matches the unique values.
		/// If not found, -1 is returned.
		/// </summary>
		/// <param name="joins">Joins</param>
		/// <param name="filters">Filters to apply.</param>
		/// <param name="order">Sort order.</param>
		/// <returns>Key value.</returns>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Getting ID from Project");
			SqlConnection dbConnection = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 ProjectLink from [Project] core " + joins + ((filters.Length > 0) ? (" where " + filters) : string.Empty) + ((order.Length > 0) ? (" order by " + order): string.Empty), dbConnection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object functionReturnValue = null;
			if (dbConnection.State == System.Data.ConnectionState.Closed)
			{
				dbConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			functionReturnValue = cmd.ExecuteScalar();
			if (functionReturnValue == null) return -1;
			return (int) functionReturnValue;
		}

		/// <summary>
		/// Return the records represented by this provider.
		/// </summary>
		/// <returns>Data.</returns>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// Return the records represented by this provider.
		/// </summary>
		/// <returns>Data.</returns>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Listing Project");

			SqlConnection dbConnection = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(
				@"select * from [Project] core " + 
					joins + 
					((filters.Length > 0)?(" where " + filters):(string.Empty)) + 
					((order.Length > 0)?(" order by " + order):(string.Empty)), dbConnection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sda = new SqlDataAdapter();
			DataTable dt = new DataTable();
			sda.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			sda.Fill( dt );

			return dt;
		}

		/// <summary>
		/// Insert the record into the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Inserting into Project");

			SqlConnection dbConnection = RecordWrapperBase.dbConn;
			SqlCommand    cmd = new SqlCommand("", dbConnection);

			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [Project] (\n");
			bool	first = true;
			foreach( string field in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(field + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach( string field in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}
				sb.Append(field + "\n");
				first = false;
			}
			sb.Append(")\nselect scope_identity() ");
			cmd.CommandText = sb.ToString();

			foreach( string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime) fields[field] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record (Project) cannot be inserted: database connection has not been initialised.");
			}
			if (dbConnection.State == System.Data.ConnectionState.Closed)
			{
				dbConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[PROJECTLINK] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Update changed records in the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Updating Project");

			if (modifiedFields.Count == 0)
			{
				return;
			}

			SqlConnection dbConnection = DatabaseContext.DBConnection;
			SqlCommand    cmd = new SqlCommand("", dbConnection);

			StringBuilder sb = new StringBuilder();
			sb.Append("update [Project] set\n");
			bool	first = true;
			foreach( string field in modifiedFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			sb.Append("where " );
			sb.Append("ProjectLink = @ProjectLink\n");
			cmd.CommandText = sb.ToString();

			foreach( string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime) fields[field] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			cmd.Parameters.AddWithValue("@ProjectLink", fields[PROJECTLINK]);

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (dbConnection.State == System.Data.ConnectionState.Closed)
			{
				dbConnection.Open();
			}
			if (SyreTra.Database.Defaults.OutputSqlToStream)
			{
				SyreTra.Database.Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Remove the record from the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Deleting from Project");

			SqlConnection dbConnection = RecordWrapperBase.dbConn;
			SqlCommand    cmd = new SqlCommand("", dbConnection);

			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [Project] where ");
			bool first = true;
			foreach( string field in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sb.Append("\n\t and ");
				}
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			cmd.CommandText = sb.ToString();

			foreach( string field in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConnection.State == System.Data.ConnectionState.Closed)
			{
				dbConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (SyreTra.Database.Defaults.OutputSqlToStream)
			{
				SyreTra.Database.Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		/// <summary>
		/// Remove the record with the given key from the database.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int projectLink)
		{
			Trace.WriteLineIf(SyreTra.Database.Defaults.TraceSwitch.TraceVerbose, "Deleting from Project");
			
			SqlConnection dbConnection = RecordWrapperBase.dbConn;
			SqlCommand    cmd = new SqlCommand("", dbConnection);
			cmd.CommandText = @"delete from [Project] 
				where ProjectLink = @ProjectLink ";
			cmd.Parameters.AddWithValue("@ProjectLink", projectLink);

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConnection.State == System.Data.ConnectionState.Closed)
			{
				dbConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (SyreTra.Database.Defaults.OutputSqlToStream)
			{
				SyreTra.Database.Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion Public Methods
		#region Public Properties
		/// <summary>
		/// Project
		/// </summary>
		public int ProjectLink
		{
			get { return (int) readOnlyFields[PROJECTLINK]; }
			set { readOnlyFields[PROJECTLINK] = value; }
		}
		/// <summary>
		/// Project code
		/// </summary>
		public string ProjectCode
		{
			get	
			{
				return (string) fields[PROJECTCODE];
			}
			set 
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 21)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ProjectCode' in table 'Project' accepts a maximum character length of 21.");
				}
					fields[PROJECTCODE] = value;
			}
		}
		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get	
			{
				return (string) fields[PROJECTNAME];
			}
			set 
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ProjectName' in table 'Project' accepts a maximum character length of 50.");
				}
					fields[PROJECTNAME] = value;
			}
		}
		/// <summary>
		/// Active
		/// </summary>
		public bool ActiveProject
		{
			get { return (bool) fields[ACTIVEPROJECT]; }
			set { fields[ACTIVEPROJECT] = value; }
		}
		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get	
			{
				return (string) fields[PROJECTDESCRIPTION];
			}
			set 
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 60)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ProjectDescription' in table 'Project' accepts a maximum character length of 60.");
				}
					fields[PROJECTDESCRIPTION] = value;
			}
		}
		/// <summary>
		/// Is master or a sub project?
		/// </summary>
		public string MasterSubProject
		{
			get	
			{
				return (string) fields[MASTERSUBPROJECT];
			}
			set 
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 41)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'MasterSubProject' in table 'Project' accepts a maximum character length of 41.");
				}
					fields[MASTERSUBPROJECT] = value;
			}
		}
		/// <summary>
		/// Level that the sub project is located in the structure.
		/// </summary>
		public int ProjectLevel
		{
			get { return (int) fields[PROJECTLEVEL]; }
			set { fields[PROJECTLEVEL] = value; }
		}
		///<summary>
		///Project level that this project is a subproject of.
		///</summary>
		///<remarks>Only set for real sub-projects. It is set to zero for a main project.</remarks>
		public int SubProjectOfLink
		{
			get { return (int) fields[SUBPROJECTOFLINK]; }
			set { fields[SUBPROJECTOFLINK] = value; }
		}
		/// <summary>
		/// Branch where project was last seen/updated.
		/// </summary>
		public int Project_iBranchID
		{
			get { return (int) fields[PROJECT_IBRANCHID]; }
			set { fields[PROJECT_IBRANCHID] = value; }
		}
		public DateTime Project_dCreatedDate
		{
			get 
			{ 
				if ((object) fields[PROJECT_DCREATEDDATE] == DBNull.Value)
				{
					return SyreTra.Database.Defaults.NullDate;
				}
				return (DateTime) fields[PROJECT_DCREATEDDATE]; 
			}
		}
		public DateTime Project_dModifiedDate
		{
			get 
			{ 
				if ((object) fields[PROJECT_DMODIFIEDDATE] == DBNull.Value)
				{
					return SyreTra.Database.Defaults.NullDate;
				}
				return (DateTime) fields[PROJECT_DMODIFIEDDATE]; 
			}
		}
		public int Project_iCreatedBranchID
		{
			get { return (int) fields[PROJECT_ICREATEDBRANCHID]; }
		}
		public int Project_iModifiedBranchID
		{
			get { return (int) fields[PROJECT_IMODIFIEDBRANCHID]; }
		}
		public int Project_iCreatedAgentID
		{
			get { return (int) fields[PROJECT_ICREATEDAGENTID]; }
		}
		public int Project_iModifiedAgentID
		{
			get { return (int) fields[PROJECT_IMODIFIEDAGENTID]; }
		}
		#endregion Public Properties
		#region Cacheable Implementation
		/// <summary>
		/// Creates and returns a copy of the object. This is used by CacheManager and shouldn't
		/// be called by external objects.
		/// </summary>
		/// <returns>Cloned object.</returns>
		/// <remarks>
		/// From MSDN:
		/// This method creates a new instance of the class and then initializes all the fields 
		/// of the new instance with the exact content of the this instance. The constructor is 
		/// not called. The content of the fields is a copy of the content of the original instance.
		/// If the field type is a value type, the field is copied bit-by-bit. If the field is 
		/// a reference type, the reference is copied but the referred object is not; therefore, 
		/// the original object and its clone refer to the same object. 
		/// </remarks>
		public override object Clone()
		{
			//Shallow Copy:
			DBProject clonedObject = this.MemberwiseClone() as DBProject;

			//Deep Copy:
			clonedObject.fieldManager = (SyreTra.Internal.Database.FieldCollectionManager) this.fieldManager.Clone();
			clonedObject.mapFieldManager();
			
			return clonedObject;
		}
		#endregion Cacheable Implementation
	}
}
