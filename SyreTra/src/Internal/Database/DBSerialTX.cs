using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// 'SerialTX' table object.
	/// </summary>
	internal class DBSerialTX : RecordWrapperBase, ICacheable
	{
		#region Constructor

		/// <summary>
		/// Creates a new 'SerialTX' object.
		/// </summary>
		public DBSerialTX()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SerialTX");
			// Declare the fields
			fieldManager.Declare(SNTXCOUNTER, (long) 0);
			fieldManager.Declare(SNLINK, (int) 0);
			fieldManager.Declare(SNTXDATE, Defaults.NullDate);
			fieldManager.Declare(SNTXACCLINK, (int) 0);
			fieldManager.Declare(SNTXREFERENCE, string.Empty);
			fieldManager.Declare(SNTRCODEID, (int) 0);
			fieldManager.Declare(SNACCMODULE, string.Empty);
			fieldManager.Declare(SNTRANSTYPE, (int) 0);
			fieldManager.Declare(SNPROJECTLINK, (int) 0);
			fieldManager.Declare(SNWAREHOUSEID, (int) 0);
			fieldManager.Declare(SNAUDITNUMBER, string.Empty);
			fieldManager.Declare(CSNTXREFERENCE2, string.Empty);
			fieldManager.Declare(ITXBRANCHID, (int) 0);
			fieldManager.Declare(SERIALTX_IBRANCHID, (int) 0);
			fieldManager.Declare(SERIALTX_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(SERIALTX_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(SERIALTX_ICREATEDBRANCHID, (int) 0);
			fieldManager.Declare(SERIALTX_IMODIFIEDBRANCHID, (int) 0);
			fieldManager.Declare(SERIALTX_ICREATEDAGENTID, (int) 0);
			fieldManager.Declare(SERIALTX_IMODIFIEDAGENTID, (int) 0);
			fieldManager.Declare(SNBINLOCATIONID, (int) 0);


			fieldManager.Declare(SNTXCOUNTER, (long) 0, true);

            tableName = TABLENAME;
            branchIDFieldName = SERIALTX_IBRANCHID;
		}
        #endregion

        #region Static helper methods

		/// <summary>
		/// Returns a new object based on the record specified by the primary key.
		/// </summary>
        public static DBSerialTX GetRecord(long sNTxCounter)
        {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SerialTX from PK");
			if (sNTxCounter == 0) throw new EvolutionDatabaseException("Cannot instantiate SerialTX with sNTxCounter == 0");

			DBSerialTX t = new DBSerialTX();
			t.Get(sNTxCounter);
			return t;
        }

		public override void Get(long sNTxCounter)
		{
			string where = null;

			where = String.Format(@"
				SNTxCounter = {0} 
			",  sNTxCounter);
			
			Get(where);
		}
    
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting SerialTX");

			// Prepare the cmd object
			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [SerialTX] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Apply any criteria
			if (String.IsNullOrEmpty(criteria))	throw new EvolutionException("Cannot retrieve SerialTX record without criteria");
			cmd.CommandText += criteria;
			
			// Execute the command.
			if(cn == null) throw new EvolutionDatabaseException("Record (SerialTX) cannot be retrieved: database connection has not been initialised.");			
			if(cn.State == ConnectionState.Closed) cn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("SerialTX record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		
		}

        [System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from SerialTX");

			// Prepare the cmd object
			SqlConnection cn = dbConn;
            string strSQL = "select top 1 SNTxCounter from [SerialTX] core " +
                joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand cmd = new SqlCommand(strSQL, cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute the command.			
			if(cn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object val = null;

			if(cn.State == ConnectionState.Closed)		cn.Open();
			if(DatabaseContext.DBTransaction != null)	cmd.Transaction = DatabaseContext.DBTransaction;

			val = cmd.ExecuteScalar();

			if (val == null)
            {
				return -1;
			}
			return Convert.ToInt64(val);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing SerialTX");

			// Prepare the cmd object
			SqlConnection cn = dbConn;
			string strSQL = "select * from [SerialTX] core " + 
                joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand cmd = new SqlCommand(strSQL, cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			
			adapter.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;		
			adapter.Fill(dt);

			return dt;
		}

		#endregion

        #region Persistance methods - called by business methods

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into SerialTX");

			// Prepare the cmd object
			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, cn);

			// Prepare the SQL statement
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("insert into [SerialTX] (\n");

			bool isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst) strSQL.Append("\t " );
				else strSQL.Append("\t,");
				
				strSQL.Append(fieldName + "\n");
				isFirst = false;
			}
			strSQL.Append(")\nvalues (\n");

			isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst) strSQL.Append("\t @");
				else strSQL.Append("\t,@");
				
				strSQL.Append(fieldName + "\n");
				isFirst = false;
			}
			strSQL.Append(")\nselect scope_identity() ");

            cmd.CommandText = strSQL.ToString();

            #region Add Parameters

			// Append parameters		
			foreach (string fieldName in writableFields.FieldNames)
			{
                if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate){
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			#endregion
		
			// Execute the command.				
			if(cn == null) throw new EvolutionDatabaseException("Record (SerialTX) cannot be inserted: database connection has not been initialised.");		
			if(cn.State == ConnectionState.Closed) cn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[SNTXCOUNTER] = Convert.ToInt64(cmd.ExecuteScalar());
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating SerialTX");
			if(modifiedFields.Count == 0) return;
			
			// Prepare the cmd object
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, cn);

			// Prepare the SQL statement
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("update [SerialTX] set\n");

			bool isFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (isFirst) strSQL.Append("\t " );
				else strSQL.Append("\t,");
				
				strSQL.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			
			// Qualify the update
			strSQL.Append("where ");
			strSQL.Append("SNTxCounter = @SNTxCounter\n");

			cmd.CommandText = strSQL.ToString();

            // Append parameters
            #region  Add Parameters

            foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate){
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			cmd.Parameters.AddWithValue("@SNTxCounter", fields[SNTXCOUNTER]);
			#endregion
		
			// Execute the command.						
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	
			if(cn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");		
			if(cn.State == ConnectionState.Closed) cn.Open();
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SerialTX");

			// Prepare the cmd object
			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, cn);

			// Prepare the SQL statement
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("delete from [SerialTX] where ");
				
			// Qualify the update
			bool isFirst = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!isFirst) strSQL.Append("\n\t and ");
				
				strSQL.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}

			cmd.CommandText = strSQL.ToString();

            // Append parameters
            #region Add Parameters

            // Append parameters		
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			#endregion

			// Execute the command.				
			if(cn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");		
			if(cn.State == ConnectionState.Closed) cn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Deletes a 'SerialTX' record for the specified unique index.
		/// </summary>		
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(long sNTxCounter)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SerialTX");

			// Prepare the cmd object
			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, cn);

			// Prepare the SQL statement
			cmd.CommandText = @"delete from [SerialTX] 
				where SNTxCounter = @SNTxCounter ";


            #region Add Parameters
			cmd.Parameters.AddWithValue("@SNTxCounter", sNTxCounter);
			#endregion
			// Execute the command.			
			if(cn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");		
			if(cn.State == ConnectionState.Closed) cn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		
        #endregion

		#region Data Access properties
		#region  Field Properties

		
		/// <summary>
        /// Provides access to the 'SNTxCounter' database column.
		/// </summary>
		public long SNTxCounter
		{
            get { return Convert.ToInt64(readOnlyFields[SNTXCOUNTER]); }
			set { readOnlyFields[SNTXCOUNTER] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNLink' database column.
		/// </summary>
		public int SNLink
		{
			get { return (int) fields[SNLINK]; }
			set { fields[SNLINK] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNTxDate' database column.
		/// </summary>
		public DateTime SNTxDate
		{
			get { if (fields[SNTXDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[SNTXDATE]; }
			set { fields[SNTXDATE] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNTxAccLink' database column.
		/// </summary>
		public int SNTxAccLink
		{
			get { return (int) fields[SNTXACCLINK]; }
			set { fields[SNTXACCLINK] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNTxReference' database column.
		/// </summary>
		public string SNTxReference
		{
			get { return (string) fields[SNTXREFERENCE]; }
			set { 
				if (value == null)
				{
					fields[SNTXREFERENCE] = string.Empty;
				}
				else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SNTxReference' in table 'SerialTX' accepts a maximum character length of 50.");
				else fields[SNTXREFERENCE] = value;
			}
		}
		
		
		/// <summary>
        /// Provides access to the 'SNTrCodeID' database column.
		/// </summary>
		public int SNTrCodeID
		{
			get { return (int) fields[SNTRCODEID]; }
			set { fields[SNTRCODEID] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNAccModule' database column.
		/// </summary>
		public string SNAccModule
		{
			get { return (string) fields[SNACCMODULE]; }
			set { 
				if (value == null)
				{
					fields[SNACCMODULE] = string.Empty;
				}
				else if (value.Length > 5) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SNAccModule' in table 'SerialTX' accepts a maximum character length of 5.");
				else fields[SNACCMODULE] = value;
			}
		}
		
		
		/// <summary>
        /// Provides access to the 'SNTransType' database column.
		/// </summary>
		public int SNTransType
		{
			get { return (int) fields[SNTRANSTYPE]; }
			set { fields[SNTRANSTYPE] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNProjectLink' database column.
		/// </summary>
		public int SNProjectLink
		{
			get { return (int) fields[SNPROJECTLINK]; }
			set { fields[SNPROJECTLINK] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNWarehouseID' database column.
		/// </summary>
		public int SNWarehouseID
		{
			get { return (int) fields[SNWAREHOUSEID]; }
			set { fields[SNWAREHOUSEID] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNAuditNumber' database column.
		/// </summary>
		public string SNAuditNumber
		{
			get { return (string) fields[SNAUDITNUMBER]; }
			set { 
				if (value == null)
				{
					fields[SNAUDITNUMBER] = string.Empty;
				}
				else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SNAuditNumber' in table 'SerialTX' accepts a maximum character length of 50.");
				else fields[SNAUDITNUMBER] = value;
			}
		}
		
		
		/// <summary>
        /// Provides access to the 'cSNTXReference2' database column.
		/// </summary>
		public string cSNTXReference2
		{
			get { return (string) fields[CSNTXREFERENCE2]; }
			set { 
				if (value == null)
				{
					fields[CSNTXREFERENCE2] = string.Empty;
				}
				else if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSNTXReference2' in table 'SerialTX' accepts a maximum character length of 20.");
				else fields[CSNTXREFERENCE2] = value;
			}
		}
		
		
		/// <summary>
        /// Provides access to the 'iTxBranchID' database column.
		/// </summary>
		public int iTxBranchID
		{
			get { return (int) fields[ITXBRANCHID]; }
			set { fields[ITXBRANCHID] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_iBranchID' database column.
		/// </summary>
		public int SerialTX_iBranchID
		{
			get { return (int) fields[SERIALTX_IBRANCHID]; }
			set { fields[SERIALTX_IBRANCHID] = value; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_dCreatedDate' database column.
		/// </summary>
		public DateTime SerialTX_dCreatedDate
		{
			get { if (fields[SERIALTX_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[SERIALTX_DCREATEDDATE]; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_dModifiedDate' database column.
		/// </summary>
		public DateTime SerialTX_dModifiedDate
		{
			get { if (fields[SERIALTX_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[SERIALTX_DMODIFIEDDATE]; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_iCreatedBranchID' database column.
		/// </summary>
		public int SerialTX_iCreatedBranchID
		{
			get { return (int) fields[SERIALTX_ICREATEDBRANCHID]; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_iModifiedBranchID' database column.
		/// </summary>
		public int SerialTX_iModifiedBranchID
		{
			get { return (int) fields[SERIALTX_IMODIFIEDBRANCHID]; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_iCreatedAgentID' database column.
		/// </summary>
		public int SerialTX_iCreatedAgentID
		{
			get { return (int) fields[SERIALTX_ICREATEDAGENTID]; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SerialTX_iModifiedAgentID' database column.
		/// </summary>
		public int SerialTX_iModifiedAgentID
		{
			get { return (int) fields[SERIALTX_IMODIFIEDAGENTID]; }
		}
		
		
		/// <summary>
        /// Provides access to the 'SNBinLocationID' database column.
		/// </summary>
		public int SNBinLocationID
		{
			get { return (int) fields[SNBINLOCATIONID]; }
			set { fields[SNBINLOCATIONID] = value; }
		}
		#endregion	// Field Properties

		#endregion	// Data Access properties

		#region Cloneable methods

		public override object Clone()
		{
			DBSerialTX c = MemberwiseClone() as DBSerialTX;
			c.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			c.mapFieldManager();
			return c;
		}
		#endregion


		#region Table definition

	    /// <summary>
	    /// This is a constant of type "String" that hard-codes the name of the database table 
		/// with which this object is associated. The value of this constant is "SerialTX".
		/// </summary>
		public const string TABLENAME = "SerialTX";
		/// <summary>
        /// Defines the name of the 'SNTxCounter' database column. The constant value is "SNTxCounter".
		/// </summary>
		public const string SNTXCOUNTER = "SNTxCounter";
		/// <summary>
        /// Defines the name of the 'SNLink' database column. The constant value is "SNLink".
		/// </summary>
		public const string SNLINK = "SNLink";
		/// <summary>
        /// Defines the name of the 'SNTxDate' database column. The constant value is "SNTxDate".
		/// </summary>
		public const string SNTXDATE = "SNTxDate";
		/// <summary>
        /// Defines the name of the 'SNTxAccLink' database column. The constant value is "SNTxAccLink".
		/// </summary>
		public const string SNTXACCLINK = "SNTxAccLink";
		/// <summary>
        /// Defines the name of the 'SNTxReference' database column. The constant value is "SNTxReference".
		/// </summary>
		public const string SNTXREFERENCE = "SNTxReference";
		/// <summary>
        /// Defines the name of the 'SNTrCodeID' database column. The constant value is "SNTrCodeID".
		/// </summary>
		public const string SNTRCODEID = "SNTrCodeID";
		/// <summary>
        /// Defines the name of the 'SNAccModule' database column. The constant value is "SNAccModule".
		/// </summary>
		public const string SNACCMODULE = "SNAccModule";
		/// <summary>
        /// Defines the name of the 'SNTransType' database column. The constant value is "SNTransType".
		/// </summary>
		public const string SNTRANSTYPE = "SNTransType";
		/// <summary>
        /// Defines the name of the 'SNProjectLink' database column. The constant value is "SNProjectLink".
		/// </summary>
		public const string SNPROJECTLINK = "SNProjectLink";
		/// <summary>
        /// Defines the name of the 'SNWarehouseID' database column. The constant value is "SNWarehouseID".
		/// </summary>
		public const string SNWAREHOUSEID = "SNWarehouseID";
		/// <summary>
        /// Defines the name of the 'SNAuditNumber' database column. The constant value is "SNAuditNumber".
		/// </summary>
		public const string SNAUDITNUMBER = "SNAuditNumber";
		/// <summary>
        /// Defines the name of the 'cSNTXReference2' database column. The constant value is "cSNTXReference2".
		/// </summary>
		public const string CSNTXREFERENCE2 = "cSNTXReference2";
		/// <summary>
        /// Defines the name of the 'iTxBranchID' database column. The constant value is "iTxBranchID".
		/// </summary>
		public const string ITXBRANCHID = "iTxBranchID";
		/// <summary>
        /// Defines the name of the 'SerialTX_iBranchID' database column. The constant value is "SerialTX_iBranchID".
		/// </summary>
		public const string SERIALTX_IBRANCHID = "SerialTX_iBranchID";
		/// <summary>
        /// Defines the name of the 'SerialTX_dCreatedDate' database column. The constant value is "SerialTX_dCreatedDate".
		/// </summary>
		public const string SERIALTX_DCREATEDDATE = "SerialTX_dCreatedDate";
		/// <summary>
        /// Defines the name of the 'SerialTX_dModifiedDate' database column. The constant value is "SerialTX_dModifiedDate".
		/// </summary>
		public const string SERIALTX_DMODIFIEDDATE = "SerialTX_dModifiedDate";
		/// <summary>
        /// Defines the name of the 'SerialTX_iCreatedBranchID' database column. The constant value is "SerialTX_iCreatedBranchID".
		/// </summary>
		public const string SERIALTX_ICREATEDBRANCHID = "SerialTX_iCreatedBranchID";
		/// <summary>
        /// Defines the name of the 'SerialTX_iModifiedBranchID' database column. The constant value is "SerialTX_iModifiedBranchID".
		/// </summary>
		public const string SERIALTX_IMODIFIEDBRANCHID = "SerialTX_iModifiedBranchID";
		/// <summary>
        /// Defines the name of the 'SerialTX_iCreatedAgentID' database column. The constant value is "SerialTX_iCreatedAgentID".
		/// </summary>
		public const string SERIALTX_ICREATEDAGENTID = "SerialTX_iCreatedAgentID";
		/// <summary>
        /// Defines the name of the 'SerialTX_iModifiedAgentID' database column. The constant value is "SerialTX_iModifiedAgentID".
		/// </summary>
		public const string SERIALTX_IMODIFIEDAGENTID = "SerialTX_iModifiedAgentID";
		/// <summary>
        /// Defines the name of the 'SNBinLocationID' database column. The constant value is "SNBinLocationID".
		/// </summary>
		public const string SNBINLOCATIONID = "SNBinLocationID";
		#endregion	// Table definition
	}	// End of class definition
}	// End of namespace definition
