/*
 * Maps rows of the _etblInvSegValue table to field values that RecordWrapperBase holds, and builds
 * the SQL to read, list, insert, update and delete them. The constructor declares every column
 * with a default value. Get, Insert, Update and Delete then read those fields or fill them from
 * the database. Each command uses the shared dbConn or DatabaseContext connection and enlists in
 * DatabaseContext.DBTransaction when one is set. Update and Delete can write their command to a
 * stream through Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{

	internal class DBInvSegValue : RecordWrapperBase, ICacheable
	{
		public DBInvSegValue()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating InvSegValue");

			 
 			// Declaration order is the column order the field collections later enumerate, and
 			// Insert and Update iterate those collections to build their column lists.
 			fieldManager.Declare( IDINVSEGVALUE, 0);
 			fieldManager.Declare( IINVSEGGROUPID, 0);
 			fieldManager.Declare( CVALUE, string.Empty);
 			fieldManager.Declare( CDESCRIPTION, string.Empty);
 			fieldManager.Declare( _ETBLINVSEGVALUE_IBRANCHID, 0);
 			// Dates default to Defaults.NullDate rather than null. Insert and Update turn that
 			// value into DBNull, and the date getters turn DBNull back into it.
 			fieldManager.Declare( _ETBLINVSEGVALUE_DCREATEDDATE, Defaults.NullDate);
 			fieldManager.Declare( _ETBLINVSEGVALUE_DMODIFIEDDATE, Defaults.NullDate);
 			fieldManager.Declare( _ETBLINVSEGVALUE_ICREATEDBRANCHID , 0);
 			fieldManager.Declare( _ETBLINVSEGVALUE_IMODIFIEDBRANCHID , 0);
 			fieldManager.Declare( _ETBLINVSEGVALUE_ICREATEDAGENTID , 0);
 			fieldManager.Declare( _ETBLINVSEGVALUE_IMODIFIEDAGENTID , 0);
 			// Redeclares the id with a true flag. The idInvSegValue property reads the id through
 			// readOnlyFields, and the instance Delete builds its where clause from readOnlyFields'
 			// names.
 			fieldManager.Declare( IDINVSEGVALUE, 0, true);
 
			tableName = TABLENAME;
			// Hands the table name and the branch column to fields of the base class.
			branchIDFieldName = _ETBLINVSEGVALUE_IBRANCHID;
		}
		
		#region Field Name Constants
// Field name constants
		public const string TABLENAME = "_etblInvSegValue";
		public const string IDINVSEGVALUE = "idInvSegValue";
		public const string IINVSEGGROUPID = "iInvSegGroupID";
		public const string CVALUE = "cValue";
		public const string CDESCRIPTION = "cDescription";
		public const string _ETBLINVSEGVALUE_IBRANCHID = "_etblInvSegValue_iBranchID";	
        public const string _ETBLINVSEGVALUE_DCREATEDDATE = "_etblInvSegValue_dCreatedDate";	
        public const string _ETBLINVSEGVALUE_DMODIFIEDDATE = "_etblInvSegValue_dModifiedDate";	
        public const string _ETBLINVSEGVALUE_ICREATEDBRANCHID = "_etblInvSegValue_iCreatedBranchID";	
		public const string _ETBLINVSEGVALUE_IMODIFIEDBRANCHID = "_etblInvSegValue_iModifiedBranchID";	
		public const string _ETBLINVSEGVALUE_ICREATEDAGENTID = "_etblInvSegValue_iCreatedAgentID";	
		public const string _ETBLINVSEGVALUE_IMODIFIEDAGENTID = "_etblInvSegValue_iModifiedAgentID";

		#endregion

		/// <summary>
		/// Rejects id 0 before any query and throws instead of returning an empty record. Otherwise
		/// it builds a fresh record and fills it through Get, which throws if no row matches.
		/// </summary>
		public static DBInvSegValue GetRecord(int idInvSegValue)
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating InvSegValue from PK");

			if (idInvSegValue  == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate InvSegValue with idInvSegValue == 0");
			}
			 
			DBInvSegValue toReturn = new DBInvSegValue();
			toReturn.Get(idInvSegValue);
			return toReturn;
		}
		/// <summary>
		/// For id 5 the criteria becomes "idInvSegValue = 5" padded with whitespace, which
		/// Get(string) appends after "where".
		/// </summary>
		public override void Get(int idInvSegValue)
		{
			string criteria = null;
			criteria = string.Format(@"
				idInvSegValue = {0} 
			", idInvSegValue);
			
			Get(criteria);
		}

		
		/// <summary>
		/// Reads only the first matching row into the fields via readFields. The criteria is plain
		/// SQL text appended to the select, so it must be a complete where-clause body.
		/// </summary>
		public override void Get(string criteria)
		{			
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _etblInvSegValue");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblInvSegValue] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty or null criteria would leave the statement ending in "where", so it is
			// rejected before the connection is touched.
			if (criteria == null || criteria.Length == 0)
			{
				throw new EvolutionException("Cannot retrieve _etblInvSegValue record without criteria");
			}
			
			cmd.CommandText += criteria;			
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblInvSegValue) cannot be retrieved: database connection has not been initialised.");
			}
			// Opens the connection only when it is closed, so an already open connection, and any
			// transaction on it, is reused.
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction, so each command here attaches it when
			// present.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// The reader is closed before throwing, so the connection is free for the next
			// command.
			if (!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("InvSegValue record with '{0}' was not found.", criteria.Trim());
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
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID( string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblInvSegValue");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idInvSegValue from [_etblInvSegValue] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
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
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			
			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// rather than an exception. For example, filters "core.cValue = 'X'" with no such row
			// gives -1.
			result = cmd.ExecuteScalar();
			if (result == null)
			{
				return -1;
			}
			return (int) result;
		}
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _etblInvSegValue");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_etblInvSegValue] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable data = new DataTable();
			
			adapter.SelectCommand = cmd;
			
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			adapter.Fill(data);
			return data;
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblInvSegValue");

			SqlConnection conn = dbConn;
			
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			sb.Append("insert into [_etblInvSegValue] (\n");

			bool isFirst = true;
			// For two writable fields a and b, the column list becomes "\t a\n\t,b\n" and the
			// values list "\t @a\n\t,@b\n". The leading comma is written only after the first
			// field.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(fieldName + "\n");
				isFirst = false;
			}

			sb.Append(")\nvalues (\n");

			isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}
				sb.Append(fieldName + "\n");
				isFirst = false;
			}

			sb.Append(")\nselect scope_identity() ");
			
			
			cmd.CommandText = sb.ToString();
			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so the column stores
				// NULL and not the placeholder date.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblInvSegValue) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// scope_identity() comes back from SQL Server as a decimal, so Convert.ToInt32 is used
			// instead of a direct cast. The value goes into rawFields under the id name.
			rawFields[IDINVSEGVALUE] = Convert.ToInt32(cmd.ExecuteScalar());
			
		}
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Updating _etblInvSegValue");
			
			// if no fields have been changed then just exit
			if (modifiedFields.Count == 0)
			{
				return;
			}
			
			// Update takes DatabaseContext.DBConnection directly, while the other methods here use
			// dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			
			sb.Append("update [_etblInvSegValue] set\n");

			bool isFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (isFirst)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				// With cValue and cDescription modified, this yields "\t cValue =
				// @cValue\n\t,cDescription = @cDescription\n" before the where clause.
				sb.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			sb.Append("where ");
			sb.Append("idInvSegValue = @idInvSegValue\n");
			cmd.CommandText = sb.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The id parameter is added after the loop, so the where clause uses the record's id
			// value.
			cmd.Parameters.AddWithValue("@idInvSegValue", fields[IDINVSEGVALUE]);
			
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Update the record
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			
			// check if we're outputing the SQL scripts - only update the db if we're not
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero rows affected means no row with this id exists any more, and that is raised
				// as an error rather than ignored. When the statement goes to the stream, this
				// check is skipped.
				int rowsAffectedCount = cmd.ExecuteNonQuery();
				if (rowsAffectedCount == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegValue");

			SqlConnection conn = dbConn;

			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [_etblInvSegValue] where ");

			bool isFirst = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!isFirst)
				{
					sb.Append("\n\t and ");
				}			
				sb.Append( fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			cmd.CommandText = sb.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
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
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// check if we're outputing the SQL scripts - only update the db if we're not
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				int rowsAffectedCount = cmd.ExecuteNonQuery();
				if (rowsAffectedCount == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idInvSegValue)
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegValue");

			SqlConnection conn = dbConn;

			SqlCommand cmd = new SqlCommand("", conn);
			
			cmd.CommandText = @"delete from [_etblInvSegValue] 
				where idInvSegValue = @idInvSegValue ";
			cmd.Parameters.AddWithValue("@idInvSegValue", idInvSegValue);
			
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
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// check if we're outputing the SQL scripts - only update the db if we're not
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				int rowsAffectedCount = cmd.ExecuteNonQuery();
				if (rowsAffectedCount == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		#region Public member methods
// Property declarations 
		  
		public int idInvSegValue
		{
			// Reads the id from readOnlyFields, which is where Insert's stored identity and Get's
			// loaded row are expected to surface.
			get
			{
				return (int) readOnlyFields[IDINVSEGVALUE];
			}
			set
			{
				readOnlyFields[IDINVSEGVALUE] = value;
			}
		}
		  
		public int iInvSegGroupID
		{
			get
			{
				return (int) fields[IINVSEGGROUPID];
			}
			set
			{
				fields[IINVSEGGROUPID] = value;
			}
		}
		  
		public string cValue
		{
			get
			{
				return (string) fields[CVALUE];
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null. A
				// 51-character value throws instead of being cut, which matches the 50-character
				// column limit.
				if (value == null)
				{
					fields[CVALUE] = string.Empty;
					return;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cValue' in table '_etblInvSegValue' accepts a maximum character length of 50.");
				}
				fields[CVALUE] = value;
			}
		}
		  
		public string cDescription
		{
			get
			{
				return (string) fields[CDESCRIPTION];
			}
			set
			{
				// Same rule as cValue: null becomes empty, and more than 50 characters throws.
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblInvSegValue' accepts a maximum character length of 50.");
				}
				fields[CDESCRIPTION] = value;
			}
		}
		  
		public int _etblInvSegValue_iBranchID
		{
			get
			{
				return (int) fields[_ETBLINVSEGVALUE_IBRANCHID];
			}
			set
			{
				fields[_ETBLINVSEGVALUE_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// The audit columns expose only getters, so callers can read but not set them through this
		/// class.
		/// </summary>
		public DateTime _etblInvSegValue_dCreatedDate
		{
			get
			{
				// A database NULL is mapped to Defaults.NullDate, mirroring how Insert and Update
				// send that date as DBNull.
				if (fields[_ETBLINVSEGVALUE_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_ETBLINVSEGVALUE_DCREATEDDATE];
			}
		}

		public DateTime _etblInvSegValue_dModifiedDate
		{
			get
			{
				if (fields[_ETBLINVSEGVALUE_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_ETBLINVSEGVALUE_DMODIFIEDDATE];
			}
		}
		  
		public int _etblInvSegValue_iCreatedBranchID
		{
			get
			{
				return (int) fields[_ETBLINVSEGVALUE_ICREATEDBRANCHID];
			}
		}
		  
		public int _etblInvSegValue_iModifiedBranchID
		{
			get
			{
				return (int) fields[_ETBLINVSEGVALUE_IMODIFIEDBRANCHID];
			}
		}
		  
		public int _etblInvSegValue_iCreatedAgentID
		{
			get
			{
				return (int) fields[_ETBLINVSEGVALUE_ICREATEDAGENTID];
			}
		}
		  
		public int _etblInvSegValue_iModifiedAgentID
		{
			get
			{
				return (int) fields[_ETBLINVSEGVALUE_IMODIFIEDAGENTID];
			}
		}
		
		public override object Clone()
		{
			// MemberwiseClone is shallow and would leave the copy sharing the same fieldManager,
			// so the manager is cloned and assigned to the copy first. mapFieldManager then runs
			// on the copy after that replacement.
			DBInvSegValue toReturn = this.MemberwiseClone() as DBInvSegValue;
			toReturn.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			toReturn.mapFieldManager();
			return toReturn;
		}

		#endregion
	}
}
