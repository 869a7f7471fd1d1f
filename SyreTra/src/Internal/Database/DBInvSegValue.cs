/*
 * Maps rows of the _etblInvSegValue table to objects and back, using the shared connection and,
 * when one is set, the transaction from DatabaseContext. The constructor declares each column with
 * a default value. Get loads one row into those fields, and the static GetID and List methods
 * query without building an object. Insert, Update and Delete build parameterised SQL from the
 * field name sets the base class keeps: writable fields, modified fields and read-only fields.
 * Update and both Delete methods hand their command to Defaults.AddCommandToStream instead of
 * running it when Defaults.OutputSqlToStream is set, while Insert always runs its command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// a basic wrapper for the _etblInvSegValue table.
	internal class DBInvSegValue : RecordWrapperBase, ICacheable 
	{
		/// <summary>
		/// Column names, used both as keys into the field collections and as column and parameter
		/// names in the generated SQL, so they must match the table's columns exactly.
		/// </summary>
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
		
        /// Instantiates a new <see cref="DBInvSegValue"/> and populates its fields
        /// with default values.
        public DBInvSegValue() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegValue");
			fieldManager.Declare(IDINVSEGVALUE, (int)0);
			fieldManager.Declare(IINVSEGGROUPID, (int)0);
			fieldManager.Declare(CVALUE, (string)string.Empty);
			fieldManager.Declare(CDESCRIPTION, (string)string.Empty);
			fieldManager.Declare(_ETBLINVSEGVALUE_IBRANCHID, (int)0);
			// Dates start as Defaults.NullDate, and Insert and Update send that value as DBNull,
			// so an unset date is stored as SQL NULL.
			fieldManager.Declare(_ETBLINVSEGVALUE_DCREATEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_ETBLINVSEGVALUE_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_ETBLINVSEGVALUE_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLINVSEGVALUE_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLINVSEGVALUE_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_ETBLINVSEGVALUE_IMODIFIEDAGENTID, (int)0);

			// Declares the key column a second time with an extra true argument; the idInvSegValue
			// property and the instance Delete reach this column through readOnlyFields.
			fieldManager.Declare(IDINVSEGVALUE, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _ETBLINVSEGVALUE_IBRANCHID;
		}

        /// <summary>
        /// Retrieves an InvSegValue based on the idInvSegValue.
        /// </summary>
        /// <param name="idInvSegValue"></param>
        /// <returns></returns>
		public static DBInvSegValue GetRecord(int idInvSegValue)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Creating InvSegValue from PK");
			// An id of 0 is rejected here, before any connection is used.
			if( idInvSegValue == 0 )
				throw new EvolutionDatabaseException( 
					"Cannot instantiate InvSegValue with idInvSegValue == 0" );

			DBInvSegValue p = new DBInvSegValue();
			p.Get( idInvSegValue );
			return p;
		}

        /// <summary>
        /// Populates this readOnlyField manager with all the fields for a record in the database with the given primary key.
        /// </summary>
        /// <param name="idInvSegValue"></param>
        public override void Get(int idInvSegValue)
		{

			string criteria = null;
			// For idInvSegValue 42 this gives the criteria "idInvSegValue = 42" wrapped in line
			// breaks and tabs, which the string overload appends after "where ".
			criteria = String.Format(@"
				idInvSegValue = {0} 
			", idInvSegValue);

			Get( criteria );
		}

		///<summary>
		///Populates this readOnlyField manager with all the fields for a record in the database with the given condition. If there are multiple records satisfying the conditions, the first database record is used.
		///</summary>
		///<param name="criteria">The SQL 'where' statement used to retrieve data, e.g. "ID = 2". Do not include the 'where' keyword.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblInvSegValue");
			SqlConnection connection = RecordWrapperBase.dbConn;
			// The command text ends in "where " and becomes valid only once the criteria are
			// appended below, so an empty criteria string is rejected first.
			SqlCommand command = new SqlCommand("select top 1 * from [_etblInvSegValue] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( string.IsNullOrEmpty(criteria) )
				throw new EvolutionException( "Cannot retrieve _etblInvSegValue record without criteria" );
			command.CommandText += criteria;
			if(connection == null)
				throw new EvolutionDatabaseException("Record (_etblInvSegValue) cannot be retrieved: database connection has not been initialised.");
			if(connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			// SingleRow, together with "top 1", means only the first matching row is read when
			// several match.
			SqlDataReader dataReader = command.ExecuteReader(CommandBehavior.SingleRow);
			if( !dataReader.HasRows )
			{
				dataReader.Close();
				// A missing row is an exception, not an empty object, and the reader is closed
				// before throwing because the finally block below is not yet in force.
				throw new EvolutionDatabaseException("InvSegValue record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				dataReader.Read();
				// The reader is closed in the finally block even when readFields throws, so the
				// shared connection is not left with an open reader.
				this.readFields( dataReader);
			}
			finally
			{
				dataReader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
            // Passing empty joins and order makes the query "select top 1 idInvSegValue from
            // [_etblInvSegValue] core where criteria", with no join and no order by.
            return DBInvSegValue.GetID(string.Empty, criteria, string.Empty);
		}

        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblInvSegValue");
			SqlConnection connection = RecordWrapperBase.dbConn;
			// The table is aliased "core", so joined tables and filters can refer to its columns
			// as core.column; filters and order each add their keyword only when not empty.
			SqlCommand command = new SqlCommand("select top 1 idInvSegValue from [_etblInvSegValue] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            object result = null;
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			result = command.ExecuteScalar();
            // ExecuteScalar returns null when no row matches, so -1 means not found; ids of 0 or
            // more are real values.
            if (result == null)
            {
                return -1;
            }else{
                return (int)result;
            }
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return DBInvSegValue.List(joins, filters, string.Empty);
		}


		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblInvSegValue");
			SqlConnection connection = RecordWrapperBase.dbConn;
			// Without an order the row order is left to SQL Server.
			SqlCommand command = new SqlCommand("select * from [_etblInvSegValue] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
            // No open step or null check comes first here: SqlDataAdapter.Fill opens a closed
            // connection itself and closes it again once done.
            da.Fill(dt);
			return dt;
		}

    	[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblInvSegValue");
			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand 	command = new SqlCommand("", connection);
			StringBuilder sql = new StringBuilder();
			// Columns and their @ parameters are listed in the same writableFields order; with two
			// fields the text reads "insert into [_etblInvSegValue] (\n\t
			// iInvSegGroupID\n\t,cValue\n)\nvalues (\n\t @iInvSegGroupID\n\t,@cValue\n)".
			sql.Append("insert into [_etblInvSegValue] (\n");
			bool first = true;
			foreach( string field in writableFields.FieldNames ) 
			{
				if( first ) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach( string field in writableFields.FieldNames ) 
			{
				if( first ) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(field + "\n");
				first = false;
			}
            // scope_identity() returns the identity made by this insert in this scope, which the
            // same command returns as its scalar result.
            sql.Append(")\nselect scope_identity() ");
			command.CommandText = sql.ToString();
			foreach( string field in writableFields.FieldNames )
			{
				// A DateTime equal to Defaults.NullDate becomes DBNull; every other value is
				// passed as it stands.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if(connection == null)
				throw new EvolutionDatabaseException("Record (_etblInvSegValue) cannot be inserted: database connection has not been initialised.");
			if(connection.State == ConnectionState.Closed)
				connection.Open();
            if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used instead of a
			// cast; the new key is written into rawFields.
			rawFields[IDINVSEGVALUE] = Convert.ToInt32(command.ExecuteScalar());
		}

    	[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblInvSegValue");
			// With nothing modified no SQL is built and no connection is touched.
			if( modifiedFields.Count == 0 ) return;
			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand 	command = new SqlCommand("", connection);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblInvSegValue] set\n");
			bool first = true;
			foreach( string field in modifiedFields.FieldNames ) 
			{
				if( first ) sql.Append("\t ");
				else sql.Append("\t,");
				// Only modified columns appear in the SET list, so columns not changed keep their
				// stored values; for one field the text is "update [_etblInvSegValue] set\n\t
				// cValue = @cValue\nwhere idInvSegValue = @idInvSegValue".
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idInvSegValue = @idInvSegValue\n");
			command.CommandText = sql.ToString();
			foreach( string field in modifiedFields.FieldNames )
			{
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter is added after the loop, and its value comes from the fields
			// collection.
			command.Parameters.AddWithValue("@idInvSegValue", fields[IDINVSEGVALUE]);
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(connection.State == ConnectionState.Closed)
				connection.Open();
			// When SQL is sent to the stream the command is not run, so the zero-rows check below
			// does not apply.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this key was found, and this is reported as
				// an exception.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete()	
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegValue");
			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand 	command = new SqlCommand("", connection);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_etblInvSegValue] where ");
			bool first = true;
			// Every read-only field becomes an equality test joined with "and"; with only the key
			// this is "delete from [_etblInvSegValue] where idInvSegValue = @idInvSegValue".
			foreach( string field in readOnlyFields.FieldNames ) 
			{
				if( !first ) sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			command.CommandText = sql.ToString();
			foreach( string field in readOnlyFields.FieldNames )
			{
				// Unlike Insert and Update, no NullDate to DBNull conversion is done for these
				// parameters.
				command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if(connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idInvSegValue)	
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegValue");
			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand 	command = new SqlCommand("", connection);
			command.CommandText = @"delete from [_etblInvSegValue] 
				where idInvSegValue = @idInvSegValue ";
			command.Parameters.AddWithValue("@idInvSegValue", idInvSegValue);
			if(connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// The key is read and written through readOnlyFields, the same collection the instance
		/// Delete uses to build its where clause.
		/// </summary>
		public int idInvSegValue
		{
			get {
				return (int) readOnlyFields[IDINVSEGVALUE]; 
			}
			set {
				readOnlyFields[IDINVSEGVALUE] = value; 
			}
			
		}
		public int iInvSegGroupID
		{
			get {
				return (int) fields[IINVSEGGROUPID]; 
			}
			set {
				fields[IINVSEGGROUPID] = value; 
			}
			
		}
		public string cValue
		{
			get {
				return (string) fields[CVALUE]; 
			}
			set {
				// A null value is stored as an empty string, so the getter never returns null
				// after a set.
				if (value == null)
				{
					fields[CVALUE] = string.Empty;
				}
				else
				{
					// Lengths up to and including 50 are accepted; a 51-character value throws and
					// leaves the stored value unchanged.
					if(value.Length>50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cValue' in table '_etblInvSegValue' accepts a maximum character length of 50.");
					fields[CVALUE] = value; 
				}
			}
		}
		public string cDescription
		{
			get {
				return (string) fields[CDESCRIPTION]; 
			}
			set {
				// Same rule as cValue: null becomes an empty string, and more than 50 characters
				// throws.
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
				}
				else
				{
					if(value.Length>50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblInvSegValue' accepts a maximum character length of 50.");
					fields[CDESCRIPTION] = value; 
				}
			}
		}
	
		/// <summary>
		/// The constructor also stores this column name as branchIDFieldName.
		/// </summary>
		public int _etblInvSegValue_iBranchID
		{
			get {
				return (int) fields[_ETBLINVSEGVALUE_IBRANCHID]; 
			}
			set {
				fields[_ETBLINVSEGVALUE_IBRANCHID] = value; 
			}
			
		}
						
		
		public DateTime _etblInvSegValue_dCreatedDate
		{
			get {
				// A database NULL is returned as Defaults.NullDate, the same value Insert and
				// Update turn back into NULL; there is no setter.
				if(fields[_ETBLINVSEGVALUE_DCREATEDDATE]==DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLINVSEGVALUE_DCREATEDDATE] ; 
			}
		}
			
		
		public DateTime _etblInvSegValue_dModifiedDate
		{
			get {
				if(fields[_ETBLINVSEGVALUE_DMODIFIEDDATE]==DBNull.Value) 
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLINVSEGVALUE_DMODIFIEDDATE] ; 
			}
		}
			
		
		/// <summary>
		/// This and the remaining audit columns have only getters, so they are changed only by
		/// loading a row, not through these properties.
		/// </summary>
		public int _etblInvSegValue_iCreatedBranchID
		{
			get {
				return (int) fields[_ETBLINVSEGVALUE_ICREATEDBRANCHID]; 
			}
		}
		
						
		public int _etblInvSegValue_iModifiedBranchID
		{
			get {
				return (int) fields[_ETBLINVSEGVALUE_IMODIFIEDBRANCHID]; 
			}
		}
		
						
		public int _etblInvSegValue_iCreatedAgentID
		{
			get {
				return (int) fields[_ETBLINVSEGVALUE_ICREATEDAGENTID]; 
			}
		}
		
						
		public int _etblInvSegValue_iModifiedAgentID
		{
			get {
				return (int) fields[_ETBLINVSEGVALUE_IMODIFIEDAGENTID]; 
			}
		}
		
						
    	public override object Clone()
		{
			// MemberwiseClone alone would leave both objects sharing one field manager, so the
			// copy gets its own cloned manager.
			DBInvSegValue obj = MemberwiseClone() as DBInvSegValue;
			obj.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			// mapFieldManager is called only after the cloned manager has been assigned, so the
			// copy is set up from its own manager.
			obj.mapFieldManager();
			return obj;
		}
	
	}

}
