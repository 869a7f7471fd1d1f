/*
 * Maps rows of the _rtblAgentGroupMembers table onto a record object keyed by the pair iGroupID
 * and iAgentID, with its values held in field collections inherited from RecordWrapperBase. The
 * constructor declares every column with a default and then marks the two key columns. Reads,
 * updates and deletes then rely on knowing which names are keys and which are writable. Instance
 * Get methods build a where clause and fill the fields from one row, while static methods find a
 * key, list rows as a DataTable, or delete by key. Every command uses the shared connection and
 * opens it when closed. Each command joins DatabaseContext.DBTransaction when one is set, so a
 * caller can group several writes into one unit.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using SyreTra;



namespace SyreTra.Internal.Database
{
	/// <summary>
	/// One membership row: the key properties read readOnlyFields, other columns read fields, and
	/// the created and modified audit columns expose getters only.
	/// </summary>
	internal class DBAgentGroupMembers : RecordWrapperBase
	{
		#region Field Name Constants
		/// <summary>
		/// These constants serve as keys into the field collections and also as SQL column and
		/// parameter names, so each must match its table column exactly.
		/// </summary>
		public const string TABLENAME = "_rtblAgentGroupMembers";
		public const string IGROUPID = "iGroupID";
		public const string IAGENTID = "iAgentID";
		public const string BSYSGROUPMEMBER = "bSysGroupMember";
		public const string _RTBLAGENTGROUPMEMBERS_IBRANCHID = "_rtblAgentGroupMembers_iBranchID";
		public const string _RTBLAGENTGROUPMEMBERS_DCREATEDDATE = "_rtblAgentGroupMembers_dCreatedDate";
		public const string _RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE = "_rtblAgentGroupMembers_dModifiedDate";
		public const string _RTBLAGENTGROUPMEMBERS_ICREATEDBRANCHID = "_rtblAgentGroupMembers_iCreatedBranchID";
		public const string _RTBLAGENTGROUPMEMBERS_IMODIFIEDBRANCHID = "_rtblAgentGroupMembers_iModifiedBranchID";
		public const string _RTBLAGENTGROUPMEMBERS_ICREATEDAGENTID = "_rtblAgentGroupMembers_iCreatedAgentID";
		public const string _RTBLAGENTGROUPMEMBERS_IMODIFIEDAGENTID = "_rtblAgentGroupMembers_iModifiedAgentID";
		#endregion

		#region Constructors
		/// <summary>
		/// Declares each column with its default: zero for the ints, false for the flag and
		/// Defaults.NullDate for the dates, which Insert and Update send as DBNull.
		/// </summary>
		public DBAgentGroupMembers() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroupMembers");

			// setup fields
			fieldManager.Declare(IGROUPID, 0);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(BSYSGROUPMEMBER, false);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_IMODIFIEDAGENTID, 0);
  
			// important that this happens after the fields have been declared
			fieldManager.Declare(IGROUPID, 0, true);
			// The third argument marks iAgentID as a key, as the line before does for iGroupID;
			// Delete builds its where clause from these key fields.
			fieldManager.Declare(IAGENTID, 0, true);

			// setup RecordWrapperBase properties
			tableName = TABLENAME;
			branchIDFieldName = _RTBLAGENTGROUPMEMBERS_IBRANCHID;
        }

		/// <summary>
		/// Rejects a zero in either key before touching the database; a pair that matches no row
		/// surfaces instead as the not-found exception from Get(string).
		/// </summary>
		public static DBAgentGroupMembers GetRecord(int iGroupID, int iAgentID) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroupMembers from PK");
			if (iGroupID == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate AgentGroupMembers with iGroupID == 0");
			}
			if (iAgentID == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate AgentGroupMembers with iAgentID == 0");
			}
			DBAgentGroupMembers rec = new DBAgentGroupMembers();
			rec.Get(iGroupID, iAgentID);
			return rec;
        }

 		/// <summary>
 		/// Writes the two integers straight into the condition text; for group 3 and agent 7 it
 		/// becomes iGroupID = 3 and iAgentID = 7, spread over several lines, which Get(string)
 		/// appends after where.
 		/// </summary>
 		public void Get(int iGroupID, int iAgentID)
		{
			string criteria = null; 
			criteria = $@"
				iGroupID = {iGroupID}  and 
			
				iAgentID = {iAgentID} 
			";

			Get(criteria);
		}

        // this is an overloaded version that takes a string param... useful for loading based on other criteria.
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblAgentGroupMembers");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The criteria are appended after the trailing where, so they must form a complete SQL
			// condition; top 1 with SingleRow means only the first matching row is read.
			SqlCommand comm = new SqlCommand(@"select top 1 * from [_rtblAgentGroupMembers] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Null or empty criteria would leave a bare where, so they are rejected before any
			// connection work.
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _rtblAgentGroupMembers record without criteria");
			}
			else {
				comm.CommandText += criteria;
			}
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_rtblAgentGroupMembers) cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			// HasRows is checked before Read so a missing row throws with the trimmed criteria in
			// the message; on that path the reader is closed by hand because the try block has not
			// begun.
			SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("AgentGroupMembers record with '{0}' was not found.", criteria.Trim());
			}
			// The finally closes the reader even when reading the fields throws, because the
			// shared connection cannot run another command while a reader is open on it.
			try {
				reader.Read();
				readFields(reader);
			} finally {
                reader.Close();
            }
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria) 
		{
			// Passes the criteria as the filter, with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblAgentGroupMembers");
				  
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased core so joins and filters can refer to it; where and order by
			// are added only for non-empty strings, and all three arguments must be non-null
			// because Length is read. For filters "iAgentID = 5" the text ends core where iAgentID
			// = 5, and only iGroupID is returned.
			SqlCommand comm = new SqlCommand(@"select top 1 iGroupID from [_rtblAgentGroupMembers] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object o = null;
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			// ExecuteScalar gives null when no row matches, which becomes -1; otherwise the first
			// row's iGroupID is unboxed to int.
			o = comm.ExecuteScalar();
			if  (o == null) {           
               return -1;
			} else {
               return (int) o;
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters) 
		{
			// Same as the three-argument List with no ordering.
			return List(joins, filters, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblAgentGroupMembers");
				  
			SqlConnection conn = RecordWrapperBase.dbConn;
			// Builds the same aliased query as GetID, but returns every matching row with all
			// columns.
			SqlCommand comm = new SqlCommand(@"select * from [_rtblAgentGroupMembers] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = comm;
			if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			// Fill opens a closed connection itself and closes it again afterwards, so no open
			// step is needed here.
			da.Fill(dt);
			return dt;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblAgentGroupMembers");
				  
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand(@"", conn);
			StringBuilder statementBuilder = new StringBuilder();
			// Column names and parameter names come from two passes over
			// writableFields.FieldNames, so they line up one to one; the first entry gets a
			// leading tab and space, the rest a leading comma.
			statementBuilder.Append(@"insert into [_rtblAgentGroupMembers] (
");
			
			// add the fields...
			bool firstField = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstField) statementBuilder.Append("	 ");
				else statementBuilder.Append("	,");
				statementBuilder.Append(fieldName + @"
");
				firstField = false;
				}

			statementBuilder.Append(@")
values (
");
			// loop over the fields again, but now add the parameters...
			firstField = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstField) statementBuilder.Append("	 @" );
				else statementBuilder.Append("	,@");
				statementBuilder.Append(fieldName + @"
");
				firstField = false;
				}
			// The key pair is supplied with the record, so no identity value is read back after
			// the insert.
			statementBuilder.Append(@")
");
			comm.CommandText = statementBuilder.ToString();
			// loop over the fields again, but now add the param values...
			foreach (string fieldName in writableFields.FieldNames) {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date is
                // stored as SQL NULL rather than as that date.
                if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) {
                    comm.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                } else {
				    comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
			}

			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_rtblAgentGroupMembers) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The record's iGroupID is kept as set, since the table has no identity column.
			comm.ExecuteNonQuery();
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblAgentGroupMembers");
			// With no modified fields there is nothing to set, so it returns before building SQL
			// or opening a connection.
			if (modifiedFields.Count == 0) return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand(@"", conn);
			StringBuilder statementBuilder = new StringBuilder();
			statementBuilder.Append(@"update [_rtblAgentGroupMembers] set
");

			// add the fields...
			bool firstField = true;
			// Each modified column becomes col = @col; the where clause then matches both key
			// columns, so at most the row with this key pair changes.
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (firstField) statementBuilder.Append("	 ");
				else statementBuilder.Append("	,");
				statementBuilder.Append(fieldName + " = @" + fieldName + @"
");
				firstField = false;
				}
			// write the WHERE...
			statementBuilder.Append(@"where " );

			statementBuilder.Append(@"iGroupID = @iGroupID
");

			statementBuilder.Append(@"
	 and " );
			statementBuilder.Append(@"iAgentID = @iAgentID
");

			comm.CommandText = statementBuilder.ToString();
			// loop over the fields again, but now add the parameter values...
			foreach (string fieldName in modifiedFields.FieldNames) {
                // Dates equal to Defaults.NullDate become NULL here too, matching Insert.
                if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) {
                    comm.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                } else {
				    comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
			}
			
			// add the pk params
			comm.Parameters.AddWithValue("@iGroupID" , fields[IGROUPID]);
			comm.Parameters.AddWithValue("@iAgentID" , fields[IAGENTID]);

            if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
			  	conn.Open();
			}
                                    // When Defaults.OutputSqlToStream is set, the command goes to
                                    // Defaults.AddCommandToStream and is not run, so the zero-rows
                                    // check only applies when it executes; zero rows means no row
                                    // had this key pair.
                                    if (Defaults.OutputSqlToStream) {
                        Defaults.AddCommandToStream(comm);
                    } else {
                        if (comm.ExecuteNonQuery() == 0) {
                            throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                        }
                    }}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgentGroupMembers");
				  
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand(@"", conn);
			StringBuilder statementBuilder = new StringBuilder();
			statementBuilder.Append(@"delete from [_rtblAgentGroupMembers] where ");

			bool firstField = true;
			// Joins each key field as key = @key with and, so the row deleted is the one matching
			// every key value of this record.
			foreach (string pkListField in readOnlyFields.FieldNames) 
			{   
				if (!firstField) statementBuilder.Append(@"
	 and ");
				statementBuilder.Append(pkListField + " = @" + pkListField);
				statementBuilder.Append(@"
");

				firstField = false;
			}
			comm.CommandText = statementBuilder.ToString();
			// Parameter values are read from fields under the same key names used in the where
			// clause.
			foreach (string pkListField in readOnlyFields.FieldNames) 
			{   
				comm.Parameters.AddWithValue("@" + pkListField, fields[pkListField]);
			}
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
                                    if (Defaults.OutputSqlToStream) {
                        Defaults.AddCommandToStream(comm);
                    } else {
                        if (comm.ExecuteNonQuery() == 0) {
                            throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                        }
                    }}

		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int iGroupID, int iAgentID) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgentGroupMembers");
				  
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand(@"", conn);
			comm.CommandText = @"delete from [_rtblAgentGroupMembers] 
				where iGroupID = @iGroupID and  iAgentID = @iAgentID ";
			comm.Parameters.AddWithValue("@iGroupID", iGroupID);
			comm.Parameters.AddWithValue("@iAgentID", iAgentID);
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				comm.Transaction = DatabaseContext.DBTransaction;
			}
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
                                    if (Defaults.OutputSqlToStream) {
                        Defaults.AddCommandToStream(comm);
                    } else {
                        if (comm.ExecuteNonQuery() == 0) {
                            throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                        }
                    }}

		#endregion 
		#region Public Properties
		/// <summary>
		/// Key properties go through readOnlyFields; Update binds its where parameters from fields
		/// under the same names.
		/// </summary>
		public int iGroupID 
		{
			get	{ return (int) readOnlyFields[IGROUPID]; }
			set	{ readOnlyFields[IGROUPID] = value; }
		}
		public int iAgentID 
		{
			get	{ return (int) readOnlyFields[IAGENTID]; }
			set	{ readOnlyFields[IAGENTID] = value; }
		}
        /// <summary>
        /// An ordinary writable column held in fields, unlike the two keys above.
        /// </summary>
        public bool bSysGroupMember
		{
			get	{ return (bool)fields[BSYSGROUPMEMBER]; }
			set { fields[BSYSGROUPMEMBER] = value;	}
		}
		public int _rtblAgentGroupMembers_iBranchID 
		{
			get	{ return (int) fields[_RTBLAGENTGROUPMEMBERS_IBRANCHID]; }
			set	{ fields[_RTBLAGENTGROUPMEMBERS_IBRANCHID] = value; }
		}
		/// <summary>
		/// A NULL date from the database reads as Defaults.NullDate, mirroring how Insert and
		/// Update write that value as NULL.
		/// </summary>
		public DateTime _rtblAgentGroupMembers_dCreatedDate 
		{
			get	{ if (fields[_RTBLAGENTGROUPMEMBERS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_RTBLAGENTGROUPMEMBERS_DCREATEDDATE]; }
		}
		public DateTime _rtblAgentGroupMembers_dModifiedDate 
		{
			get	{ if (fields[_RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE]; }
		}
		/// <summary>
		/// The created and modified branch and agent columns have getters only, so nothing in this
		/// class sets them.
		/// </summary>
		public int _rtblAgentGroupMembers_iCreatedBranchID 
		{
			get	{ return (int) fields[_RTBLAGENTGROUPMEMBERS_ICREATEDBRANCHID]; }
		}
		public int _rtblAgentGroupMembers_iModifiedBranchID 
		{
			get	{ return (int) fields[_RTBLAGENTGROUPMEMBERS_IMODIFIEDBRANCHID]; }
		}
		public int _rtblAgentGroupMembers_iCreatedAgentID 
		{
			get	{ return (int) fields[_RTBLAGENTGROUPMEMBERS_ICREATEDAGENTID]; }
		}
		public int _rtblAgentGroupMembers_iModifiedAgentID 
		{
			get	{ return (int) fields[_RTBLAGENTGROUPMEMBERS_IMODIFIEDAGENTID]; }
		}

		#endregion

		#region Public Methods
		public override object Clone() 
		{
			// MemberwiseClone alone would leave the copy sharing this record's fieldManager
			// object, so that manager is cloned and assigned to the copy before mapFieldManager is
			// called on it.
			DBAgentGroupMembers recordWrapperBase = this.MemberwiseClone() as DBAgentGroupMembers;
			recordWrapperBase.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			recordWrapperBase.mapFieldManager();
			return recordWrapperBase;
        }
		#endregion
}		
}
