using System;

using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Database wrapper class to represent the _rtblOpportunity table
	/// </summary>
	internal class DBOpportunity: RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name constant
		/// </summary>
		public const string TABLENAME = "_rtblOpportunity";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.IDOpportunity'
		/// </summary>
		public const string IDOPPORTUNITY = "IDOpportunity";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.cOpportunityNumber'
		/// </summary>
		public const string COPPORTUNITYNUMBER = "cOpportunityNumber";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iClientID'
		/// </summary>
		public const string ICLIENTID = "iClientID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iProspectID'
		/// </summary>
		public const string IPROSPECTID = "iProspectID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iPeopleID'
		/// </summary>
		public const string IPEOPLEID = "iPeopleID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iAgentID'
		/// </summary>
		public const string IAGENTID = "iAgentID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iOpportunityStageID'
		/// </summary>
		public const string IOPPORTUNITYSTAGEID = "iOpportunityStageID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iOpportunityStatusID'
		/// </summary>
		public const string IOPPORTUNITYSTATUSID = "iOpportunityStatusID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iOpportunitySourceID'
		/// </summary>
		public const string IOPPORTUNITYSOURCEID = "iOpportunitySourceID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iOppSourceClientID'
		/// </summary>
		public const string IOPPSOURCECLIENTID = "iOppSourceClientID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iOppSourceSupplierID'
		/// </summary>
		public const string IOPPSOURCESUPPLIERID = "iOppSourceSupplierID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iOppSourceAgentID'
		/// </summary>
		public const string IOPPSOURCEAGENTID = "iOppSourceAgentID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.dDateStart'
		/// </summary>
		public const string DDATESTART = "dDateStart";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.dDateClose'
		/// </summary>
		public const string DDATECLOSE = "dDateClose";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.dDateActualClose'
		/// </summary>
		public const string DDATEACTUALCLOSE = "dDateActualClose";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.fClosedAmount'
		/// </summary>
		public const string FCLOSEDAMOUNT = "fClosedAmount";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.fProbabilityPerc'
		/// </summary>
		public const string FPROBABILITYPERC = "fProbabilityPerc";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.bPublic'
		/// </summary>
		public const string BPUBLIC = "bPublic";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iActiveInvNumID'
		/// </summary>
		public const string IACTIVEINVNUMID = "iActiveInvNumID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.fForecastAmount'
		/// </summary>
		public const string FFORECASTAMOUNT = "fForecastAmount";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.fBudgetedAmount'
		/// </summary>
		public const string FBUDGETEDAMOUNT = "fBudgetedAmount";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.cOpportunityDescription'
		/// </summary>
		public const string COPPORTUNITYDESCRIPTION = "cOpportunityDescription";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity.iProjectID'
		/// </summary>
		public const string IPROJECTID = "iProjectID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_iBranchID'
		/// </summary>
		public const string _RTBLOPPORTUNITY_IBRANCHID = "_rtblOpportunity_iBranchID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_dCreatedDate'
		/// </summary>
		public const string _RTBLOPPORTUNITY_DCREATEDDATE = "_rtblOpportunity_dCreatedDate";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_dModifiedDate'
		/// </summary>
		public const string _RTBLOPPORTUNITY_DMODIFIEDDATE = "_rtblOpportunity_dModifiedDate";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_iCreatedBranchID'
		/// </summary>
		public const string _RTBLOPPORTUNITY_ICREATEDBRANCHID = "_rtblOpportunity_iCreatedBranchID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_iModifiedBranchID'
		/// </summary>
		public const string _RTBLOPPORTUNITY_IMODIFIEDBRANCHID = "_rtblOpportunity_iModifiedBranchID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_iCreatedAgentID'
		/// </summary>
		public const string _RTBLOPPORTUNITY_ICREATEDAGENTID = "_rtblOpportunity_iCreatedAgentID";

		/// <summary>
		/// Constant reference to database field '_rtblOpportunity._rtblOpportunity_iModifiedAgentID'
		/// </summary>
		public const string _RTBLOPPORTUNITY_IMODIFIEDAGENTID = "_rtblOpportunity_iModifiedAgentID";

		/// <summary>
		/// Default constructor
		/// </summary>
		public DBOpportunity()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Opportunity");

			fieldManager.Declare (IDOPPORTUNITY, 0);
			fieldManager.Declare (COPPORTUNITYNUMBER, string.Empty);
			fieldManager.Declare (ICLIENTID, 0);
			fieldManager.Declare (IPROSPECTID, 0);
			fieldManager.Declare (IPEOPLEID, 0);
			fieldManager.Declare (IAGENTID, 0);
			fieldManager.Declare (IOPPORTUNITYSTAGEID, 0);
			fieldManager.Declare (IOPPORTUNITYSTATUSID, 0);
			fieldManager.Declare (IOPPORTUNITYSOURCEID, 0);
			fieldManager.Declare (IOPPSOURCECLIENTID, 0);
			fieldManager.Declare (IOPPSOURCESUPPLIERID, 0);
			fieldManager.Declare (IOPPSOURCEAGENTID, 0);
			fieldManager.Declare (DDATESTART, Defaults.NullDate);
			fieldManager.Declare (DDATECLOSE, Defaults.NullDate);
			fieldManager.Declare (DDATEACTUALCLOSE, Defaults.NullDate);
			fieldManager.Declare (FCLOSEDAMOUNT, 0.0);
			fieldManager.Declare (FPROBABILITYPERC, 0.0);
			fieldManager.Declare (BPUBLIC, false);
			fieldManager.Declare (IACTIVEINVNUMID, 0L);
			fieldManager.Declare (FFORECASTAMOUNT, 0.0);
			fieldManager.Declare (FBUDGETEDAMOUNT, 0.0);
			fieldManager.Declare (COPPORTUNITYDESCRIPTION, string.Empty);
			fieldManager.Declare (IPROJECTID, 0);
			fieldManager.Declare (_RTBLOPPORTUNITY_IBRANCHID, 0);
			fieldManager.Declare (_RTBLOPPORTUNITY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare (_RTBLOPPORTUNITY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare (_RTBLOPPORTUNITY_ICREATEDBRANCHID, 0);
			fieldManager.Declare (_RTBLOPPORTUNITY_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare (_RTBLOPPORTUNITY_ICREATEDAGENTID, 0);
			fieldManager.Declare (_RTBLOPPORTUNITY_IMODIFIEDAGENTID, 0);

			fieldManager.Declare(IDOPPORTUNITY, 0, true);

			tableName = TABLENAME;
			branchIDFieldName = _RTBLOPPORTUNITY_IBRANCHID;
        }

		/// <summary>
		/// Construct & populate a new instance
		/// </summary>
		/// <param name="iDOpportunity"></param>
		/// <returns></returns>
		public static DBOpportunity GetRecord(int iDOpportunity)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Opportunity from PK");

			if(iDOpportunity == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Opportunity with iDOpportunity == 0");

			DBOpportunity record = new DBOpportunity();
			record.Get(iDOpportunity);
			return record;
		}


		/// <summary>
		/// Retrieve a record by primary key values
		/// </summary>
		/// <param name="iDOpportunity"></param>
		public override void Get(int iDOpportunity)
		{
			string criteria = null;

			criteria = string.Format(@"
				IDOpportunity = {0} 
			", iDOpportunity);

			Get(criteria);
		}


		/// <summary>
		/// Retrieve a record by criteria
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunity");


			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("select top 1 * from " + "[_rtblOpportunity]" + " where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblOpportunity record without criteria");
			dbCommand.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_rtblOpportunity) cannot be retrieved: database connection has not been initialised.");
	
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
			if(!dataReader.HasRows)
			{
				dataReader.Close();
				throw new EvolutionDatabaseException("Opportunity record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				dataReader.Read();
				readFields(dataReader);
			}
			finally
			{
				dataReader.Close();
			}
								
		}


		/// <summary>
		/// Retrieve an ID by criteria
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// Retrieve an ID by joins and criteria
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <param name="order"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunity");


			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("select top 1 IDOpportunity from " + "[_rtblOpportunity]" + " core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object retVal = null;
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			retVal = dbCommand.ExecuteScalar();
			if (retVal == null)
				return -1;
			return (int)retVal;
		}


		/// <summary>
		/// Return a DataTable of all records
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}


		/// <summary>
		/// Return a DataTable of all records
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <param name="order"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunity");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("select * from " + "[_rtblOpportunity]" + " core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter ();
			DataTable dTable = new DataTable();
			da.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dTable);

			return dTable;
		}


		/// <summary>
		/// Insert a new record
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunity");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build sql insert command
			StringBuilder strSql = new StringBuilder();

			strSql.Append("insert into " + "[_rtblOpportunity]" +" (\n");

			bool firstKey = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstKey)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");

				strSql.Append(fieldName + "\n");
				firstKey = false;
			}

			strSql.Append(")\nvalues (\n");

			firstKey = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstKey)
					strSql.Append("\t @");
				else
					strSql.Append("\t,@");

				strSql.Append(fieldName + "\n");
				firstKey = false;
			}
			strSql.Append(")\nselect scope_identity() ");

			dbCommand.CommandText = strSql.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is DateTime	&& ((DateTime)fields[fieldName]) == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_rtblOpportunity) cannot be inserted: database connection has not been initialised.");
	
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[IDOPPORTUNITY] = Convert.ToInt32 (dbCommand.ExecuteScalar());
		}


        /// <summary>
		/// Update an existing record
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunity");

			if (modifiedFields.Count == 0)
				return;

			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build sql update command
			StringBuilder strSql = new StringBuilder();

			strSql.Append("update " + "[_rtblOpportunity]" + " set\n");
			
			bool firstKey = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (firstKey)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");

				strSql.Append (fieldName + " = @" + fieldName + "\n");
				firstKey = false;
			}

			strSql.Append ("where ");

			strSql.Append("IDOpportunity = @IDOpportunity\n");
					
			dbCommand.CommandText = strSql.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime	&& ((DateTime)fields[fieldName]) == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			dbCommand.Parameters.AddWithValue ("@IDOpportunity", fields[IDOPPORTUNITY]);



			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
	
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();



			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
			{
				int rowsAffected = dbCommand.ExecuteNonQuery();
				if (rowsAffected == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

	
		/// <summary>
		/// Delete an existing record
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunity");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			// build sql delete command
			StringBuilder strSql = new StringBuilder();

			strSql.Append("delete from " + "[_rtblOpportunity]" + @" where ");

			bool firstKey = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if(!firstKey)
					strSql.Append("\n\t and ");

				strSql.Append(fieldName + " = @" + fieldName + "\n");
				firstKey = false;
			}

			dbCommand.CommandText = strSql.ToString();

			foreach (string fieldName in readOnlyFields.FieldNames)
				dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
	
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;



			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
			{
				int rowsAffected = dbCommand.ExecuteNonQuery();
				if(rowsAffected ==0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Delete a record based on primary key
		/// </summary>
		/// <param name="iDOpportunity"></param>
		[DebuggerStepThrough]
		public static void Delete(int iDOpportunity)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunity");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);

			dbCommand.CommandText = @"delete from " + "[_rtblOpportunity]" + @" 
				where IDOpportunity = @IDOpportunity ";
			dbCommand.Parameters.AddWithValue("@IDOpportunity", iDOpportunity);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
	
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;



			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
			{
				int rowsAffected = dbCommand.ExecuteNonQuery();
				if(rowsAffected ==0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Primary key field (read-only)
		/// </summary>
		public int IDOpportunity {get{return (int)readOnlyFields[IDOPPORTUNITY];} set{readOnlyFields[IDOPPORTUNITY] = value;}}

		/// <summary>
		/// Table '_rtblOpportunity' database field 'cOpportunityNumber' 
		/// </summary>
		public string cOpportunityNumber
		{
			get
			{
				return (string)fields[COPPORTUNITYNUMBER];
			}
			set
			{
				if(value == null)
					fields[COPPORTUNITYNUMBER] = string.Empty;
				else
				{

					if(value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOpportunityNumber' in table '_rtblOpportunity' accepts a maximum character length of 50.");
		
				
					fields[COPPORTUNITYNUMBER] = value;
				}
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iClientID' 
		/// </summary>
		public int iClientID
		{
			get
			{
				return (int)fields[ICLIENTID];
			}
			set
			{
				

				fields[ICLIENTID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iProspectID' 
		/// </summary>
		public int iProspectID
		{
			get
			{
				return (int)fields[IPROSPECTID];
			}
			set
			{
				

				fields[IPROSPECTID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iPeopleID' 
		/// </summary>
		public int iPeopleID
		{
			get
			{
				return (int)fields[IPEOPLEID];
			}
			set
			{
				

				fields[IPEOPLEID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iAgentID' 
		/// </summary>
		public int iAgentID
		{
			get
			{
				return (int)fields[IAGENTID];
			}
			set
			{
				

				fields[IAGENTID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iOpportunityStageID' 
		/// </summary>
		public int iOpportunityStageID
		{
			get
			{
				return (int)fields[IOPPORTUNITYSTAGEID];
			}
			set
			{
				

				fields[IOPPORTUNITYSTAGEID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iOpportunityStatusID' 
		/// </summary>
		public int iOpportunityStatusID
		{
			get
			{
				return (int)fields[IOPPORTUNITYSTATUSID];
			}
			set
			{
				

				fields[IOPPORTUNITYSTATUSID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iOpportunitySourceID' 
		/// </summary>
		public int iOpportunitySourceID
		{
			get
			{
				return (int)fields[IOPPORTUNITYSOURCEID];
			}
			set
			{
				

				fields[IOPPORTUNITYSOURCEID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iOppSourceClientID' 
		/// </summary>
		public int iOppSourceClientID
		{
			get
			{
				return (int)fields[IOPPSOURCECLIENTID];
			}
			set
			{
				

				fields[IOPPSOURCECLIENTID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iOppSourceSupplierID' 
		/// </summary>
		public int iOppSourceSupplierID
		{
			get
			{
				return (int)fields[IOPPSOURCESUPPLIERID];
			}
			set
			{
				

				fields[IOPPSOURCESUPPLIERID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iOppSourceAgentID' 
		/// </summary>
		public int iOppSourceAgentID
		{
			get
			{
				return (int)fields[IOPPSOURCEAGENTID];
			}
			set
			{
				

				fields[IOPPSOURCEAGENTID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'dDateStart' 
		/// </summary>
		public DateTime dDateStart
		{
			get
			{
				if (fields[DDATESTART] is System.DBNull)
					return Defaults.NullDate;

				return (DateTime)fields[DDATESTART];
			}
			set
			{
				

				fields[DDATESTART] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'dDateClose' 
		/// </summary>
		public DateTime dDateClose
		{
			get
			{
				if (fields[DDATECLOSE] is System.DBNull)
					return Defaults.NullDate;

				return (DateTime)fields[DDATECLOSE];
			}
			set
			{
				

				fields[DDATECLOSE] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'dDateActualClose' 
		/// </summary>
		public DateTime dDateActualClose
		{
			get
			{
				if (fields[DDATEACTUALCLOSE] is System.DBNull)
					return Defaults.NullDate;

				return (DateTime)fields[DDATEACTUALCLOSE];
			}
			set
			{
				

				fields[DDATEACTUALCLOSE] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'fClosedAmount' 
		/// </summary>
		public double fClosedAmount
		{
			get
			{
				return (double)fields[FCLOSEDAMOUNT];
			}
			set
			{
				

				fields[FCLOSEDAMOUNT] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'fProbabilityPerc' 
		/// </summary>
		public double fProbabilityPerc
		{
			get
			{
				return (double)fields[FPROBABILITYPERC];
			}
			set
			{
				

				fields[FPROBABILITYPERC] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'bPublic' 
		/// </summary>
		public bool bPublic
		{
			get
			{
				return (bool)fields[BPUBLIC];
			}
			set
			{
				

				fields[BPUBLIC] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iActiveInvNumID' 
		/// </summary>
		public long iActiveInvNumID
		{
			get
			{
				return Convert.ToInt64 (fields[IACTIVEINVNUMID]);
			}
			set
			{
				

				fields[IACTIVEINVNUMID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'fForecastAmount' 
		/// </summary>
		public double fForecastAmount
		{
			get
			{
				return (double)fields[FFORECASTAMOUNT];
			}
			set
			{
				

				fields[FFORECASTAMOUNT] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'fBudgetedAmount' 
		/// </summary>
		public double fBudgetedAmount
		{
			get
			{
				return (double)fields[FBUDGETEDAMOUNT];
			}
			set
			{
				

				fields[FBUDGETEDAMOUNT] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'cOpportunityDescription' 
		/// </summary>
		public string cOpportunityDescription
		{
			get
			{
				return (string)fields[COPPORTUNITYDESCRIPTION];
			}
			set
			{
				if(value == null)
					fields[COPPORTUNITYDESCRIPTION] = string.Empty;
				else
				{

					if(value.Length > 100)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOpportunityDescription' in table '_rtblOpportunity' accepts a maximum character length of 100.");
		
				
					fields[COPPORTUNITYDESCRIPTION] = value;
				}
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field 'iProjectID' 
		/// </summary>
		public int iProjectID
		{
			get
			{
				return (int)fields[IPROJECTID];
			}
			set
			{
				

				fields[IPROJECTID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_iBranchID' 
		/// </summary>
		public int _rtblOpportunity_iBranchID
		{
			get
			{
				return (int)fields[_RTBLOPPORTUNITY_IBRANCHID];
			}
			set
			{
				

				fields[_RTBLOPPORTUNITY_IBRANCHID] = value;
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_dCreatedDate' (read-only)
		/// </summary>
		public DateTime _rtblOpportunity_dCreatedDate
		{
			get
			{
				if (fields[_RTBLOPPORTUNITY_DCREATEDDATE] is System.DBNull)
					return Defaults.NullDate;

				return (DateTime)fields[_RTBLOPPORTUNITY_DCREATEDDATE];
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_dModifiedDate' (read-only)
		/// </summary>
		public DateTime _rtblOpportunity_dModifiedDate
		{
			get
			{
				if (fields[_RTBLOPPORTUNITY_DMODIFIEDDATE] is System.DBNull)
					return Defaults.NullDate;

				return (DateTime)fields[_RTBLOPPORTUNITY_DMODIFIEDDATE];
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_iCreatedBranchID' (read-only)
		/// </summary>
		public int _rtblOpportunity_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RTBLOPPORTUNITY_ICREATEDBRANCHID];
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_iModifiedBranchID' (read-only)
		/// </summary>
		public int _rtblOpportunity_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLOPPORTUNITY_IMODIFIEDBRANCHID];
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_iCreatedAgentID' (read-only)
		/// </summary>
		public int _rtblOpportunity_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLOPPORTUNITY_ICREATEDAGENTID];
			}
		}


		/// <summary>
		/// Table '_rtblOpportunity' database field '_rtblOpportunity_iModifiedAgentID' (read-only)
		/// </summary>
		public int _rtblOpportunity_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLOPPORTUNITY_IMODIFIEDAGENTID];
			}
		}



		/// <summary>
		/// Override the standard Object.Clone operation (performs a shallow-copy) 
		/// and creates a deep-copy.
		/// </summary>
		/// <returns>Clone of the object</returns>
		public override object Clone()
		{
			DBOpportunity clone = MemberwiseClone() as DBOpportunity;

			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();

			return clone;
		}
	}
}
