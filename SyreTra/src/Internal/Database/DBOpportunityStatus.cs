namespace SyreTra.Internal.Database {
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;
    
    internal class DBOpportunityStatus : RecordWrapperBase, ICacheable {
        public const string TABLENAME = "_rtblOpportunityStatus";
        public const string IDOPPORTUNITYSTATUS = "IDOpportunityStatus";
        public const string CSTATUSNAME = "cStatusName";
        public const string BFINAL = "bFinal";
        public const string _RTBLOPPORTUNITYSTATUS_IBRANCHID = "_rtblOpportunityStatus_iBranchID";
        public const string _RTBLOPPORTUNITYSTATUS_DCREATEDDATE = "_rtblOpportunityStatus_dCreatedDate";
        public const string _RTBLOPPORTUNITYSTATUS_DMODIFIEDDATE = "_rtblOpportunityStatus_dModifiedDate";
        public const string _RTBLOPPORTUNITYSTATUS_ICREATEDBRANCHID = "_rtblOpportunityStatus_iCreatedBranchID";
        public const string _RTBLOPPORTUNITYSTATUS_IMODIFIEDBRANCHID = "_rtblOpportunityStatus_iModifiedBranchID";
        public const string _RTBLOPPORTUNITYSTATUS_ICREATEDAGENTID = "_rtblOpportunityStatus_iCreatedAgentID";
        public const string _RTBLOPPORTUNITYSTATUS_IMODIFIEDAGENTID = "_rtblOpportunityStatus_iModifiedAgentID";

        public DBOpportunityStatus() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityStatus");
            fieldManager.Declare(IDOPPORTUNITYSTATUS, 0);
            fieldManager.Declare(CSTATUSNAME, "");
            fieldManager.Declare(BFINAL, false);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_IBRANCHID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYSTATUS_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(IDOPPORTUNITYSTATUS, 0, true);
            tableName = DBOpportunityStatus.TABLENAME;
            branchIDFieldName = DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_IBRANCHID;
        }

        public static DBOpportunityStatus GetRecord(int iDOpportunityStatus) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityStatus from PK");
            if (iDOpportunityStatus==0)
                throw new EvolutionDatabaseException("Cannot instantiate OpportunityStatus with iDOpportunityStatus == 0");
            DBOpportunityStatus record =  new DBOpportunityStatus();
            record.Get(iDOpportunityStatus);
            return record;
        }

        public override void Get(int iDOpportunityStatus) {
            string criteria = null;
            criteria = String.Format(@"
				IDOpportunityStatus = {0} 
			", iDOpportunityStatus);
            this.Get(criteria);
        }

        public override void Get(string criteria) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunityStatus");

            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand(@"select top 1 * from [_rtblOpportunityStatus] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (String.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _rtblOpportunityStatus record without criteria");
            cmd.CommandText += criteria;
            if (conn == null)
                throw new EvolutionDatabaseException("Record (_rtblOpportunityStatus) cannot be retrieved: database connection has not been initialised.");
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            if (SyreTra.DatabaseContext.DBTransaction != null)
               cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

            SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.SingleRow);

            if (!dataReader.HasRows) {
                dataReader.Close();
                throw new EvolutionDatabaseException(@"OpportunityStatus record with '{0}' was not found.", criteria.Trim());
            }

            try {
                dataReader.Read();
                readFields(dataReader);
            }
            finally {
                dataReader.Close();
            }

        }

        [DebuggerStepThrough]
        public static int GetID(string criteria) {
            return GetID(string.Empty, criteria, string.Empty);
        }

        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order) {

#if(TRACE)
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunityStatus");
#endif

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(@"select top 1 IDOpportunityStatus from [_rtblOpportunityStatus] core " + joins + (filters.Length>0 ? " where " + filters : String.Empty)  + (order.Length>0 ? " order by " + order : String.Empty) , conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object id = null;

            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			id = cmd.ExecuteScalar();

			if(id == null) {
				return -1;
			}
			else {
				return(int)id;
			}
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters) {
            return List(joins, filters, string.Empty);
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunityStatus");
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(@"select * from [_rtblOpportunityStatus] core " + joins + (filters.Length>0 ? " where " + filters : String.Empty)  + (order.Length>0 ? " order by " + order : String.Empty) , conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            
            adapter.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			adapter.Fill(dataTable);

            return dataTable;
        }

        [DebuggerStepThrough]
        public void Insert() {
			#if(TRACE)
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunityStatus");
			#endif
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("insert into [_rtblOpportunityStatus] (\n");
            bool first = true;
            foreach (string fieldName in this.writableFields.FieldNames) {
                if(first)
                    cmdText.Append("\t ");
                else
                    cmdText.Append("\t,");
                cmdText.Append(fieldName + "\n");
                first = false;
            }
            cmdText.Append(")\nvalues (\n");
            first = true;
            foreach (string fieldName in this.writableFields.FieldNames) {
                if (first)
                    cmdText.Append("\t @");
                else
                    cmdText.Append("\t,@");
                cmdText.Append(fieldName + "\n");
                first = false;
            }
            cmdText.Append(")\nselect scope_identity() ");
            cmd.CommandText = cmdText.ToString();

            foreach (string fieldName in this.writableFields.FieldNames) {
                if (fields[fieldName] is System.DateTime && ((DateTime)fields[fieldName] == Defaults.NullDate))
                    cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }
            if (conn == null)
            	throw new EvolutionDatabaseException("Record (_rtblOpportunityStatus) cannot be inserted: database connection has not been initialised.");
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            int newID = Convert.ToInt32(cmd.ExecuteScalar());
			rawFields[DBOpportunityStatus.IDOPPORTUNITYSTATUS] = newID;
        }

        [DebuggerStepThrough]
        public void Update() {
			#if(TRACE)
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunityStatus");
			#endif
            if(this.modifiedFields.Count == 0)
                return;
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("update [_rtblOpportunityStatus] set\n");
            bool first = true;
            foreach (string fieldName in this.modifiedFields.FieldNames) {
                if (first)
                    cmdText.Append("\t ");
                else
                    cmdText.Append("\t,");
                cmdText.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }
            cmdText.Append("where ");
            cmdText.Append("IDOpportunityStatus = @IDOpportunityStatus\n");
            cmd.CommandText = cmdText.ToString();
            foreach (string fieldName in this.modifiedFields.FieldNames) {
                if (fields[fieldName] is System.DateTime && ((DateTime)fields[fieldName] == Defaults.NullDate))
                    cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                
            }
            cmd.Parameters.AddWithValue("@IDOpportunityStatus", fields[DBOpportunityStatus.IDOPPORTUNITYSTATUS]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (conn == null)
            	throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else {
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
        }

        [DebuggerStepThrough]
        public void Delete() {
			#if(TRACE)
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunityStatus");
			#endif
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("delete from [_rtblOpportunityStatus] where ");
            bool first = true;

            foreach (string fieldName in this.readOnlyFields.FieldNames) {
                if (!first)
                    cmdText.Append("\n\t and ");
                cmdText.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }
            cmd.CommandText = cmdText.ToString();

			foreach (string fieldName in this.readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

			if (conn == null)
            	throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else {
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
        }

		[DebuggerStepThrough]
        public static void Delete(int iDOpportunityStatus) {
				#if(TRACE)
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunityStatus");
				#endif
            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);
            cmd.CommandText = @"delete from [_rtblOpportunityStatus] 
				where IDOpportunityStatus = @IDOpportunityStatus ";
            cmd.Parameters.AddWithValue("@IDOpportunityStatus", iDOpportunityStatus);
			if (conn == null)
            	throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else {
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
        }


        public int IDOpportunityStatus {
            get {
                return (int)this.readOnlyFields[DBOpportunityStatus.IDOPPORTUNITYSTATUS]; 
            }
            set {
                this.readOnlyFields[DBOpportunityStatus.IDOPPORTUNITYSTATUS] = value;
            }
		}

        public string cStatusName {
            get {
                return (string)this.fields[DBOpportunityStatus.CSTATUSNAME]; 
            }
            set {
                if (value == null)
                    this.fields[DBOpportunityStatus.CSTATUSNAME] = string.Empty;
                else {
                    if (value.Length > 50) 
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cStatusName' in table '_rtblOpportunityStatus' accepts a maximum character length of 50.");
                    this.fields[DBOpportunityStatus.CSTATUSNAME] = value;
                }
            }
		}

        public bool bFinal {
            get {
                return (bool)this.fields[DBOpportunityStatus.BFINAL]; 
            }
            set {
                this.fields[DBOpportunityStatus.BFINAL] = value;
            }
		}

        public int _rtblOpportunityStatus_iBranchID {
            get {
                return (int)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_IBRANCHID]; 
            }
            set {
                this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_IBRANCHID] = value;
            }
		}

        public DateTime _rtblOpportunityStatus_dCreatedDate {
            get {
                if(this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_DCREATEDDATE]; 
            }
        }

        public DateTime _rtblOpportunityStatus_dModifiedDate {
            get {
                if(this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_DMODIFIEDDATE]; 
            }
        }

        public int _rtblOpportunityStatus_iCreatedBranchID {
            get {
                return (int)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_ICREATEDBRANCHID]; 
            }
        }

        public int _rtblOpportunityStatus_iModifiedBranchID {
            get {
                return (int)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_IMODIFIEDBRANCHID]; 
            }
        }

        public int _rtblOpportunityStatus_iCreatedAgentID {
            get {
                return (int)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_ICREATEDAGENTID]; 
            }
        }

        public int _rtblOpportunityStatus_iModifiedAgentID {
            get {
                return (int)this.fields[DBOpportunityStatus._RTBLOPPORTUNITYSTATUS_IMODIFIEDAGENTID]; 
            }
        }

		public override object Clone() {
			DBOpportunityStatus clone = this.MemberwiseClone() as DBOpportunityStatus;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
