/*
 * Maps rows of the _etblAttributeTypes table to a record object and runs the SQL that reads and
 * writes them. The constructor declares every column with a default value in fieldManager;
 * GetRecord and Get load one row into those fields through readFields, while the static GetID and
 * List query the table without needing an instance. Insert, Update and Delete build parameterised
 * statements from the writableFields, modifiedFields and readOnlyFields groups respectively. Each
 * command opens its connection if it is closed and joins DatabaseContext.DBTransaction when one is
 * set. Dates equal to Defaults.NullDate are written as DBNull, and DBNull dates read back as
 * NullDate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
namespace SyreTra.Internal.Database
{
	internal class DBAttributeTypes : RecordWrapperBase, ICacheable
	{
		#region Initialise
		public const string TABLENAME = "_etblAttributeTypes";
		public const string IDATTRIBUTETYPE = "idAttributeType";
		public const string CATTRIBUTENAME = "cAttributeName";
		public const string CATTRIBUTEDESCRIPTION = "cAttributeDescription";
		public const string IATTRIBUTELINKEDID = "iAttributeLinkedID";
		public const string BACTIVEATTRIBUTE = "bActiveAttribute";
		public const string _ETBLATTRIBUTETYPES_IBRANCHID = "_etblAttributeTypes_iBranchID";
		public const string _ETBLATTRIBUTETYPES_DCREATEDDATE = "_etblAttributeTypes_dCreatedDate";
		public const string _ETBLATTRIBUTETYPES_DMODIFIEDDATE = "_etblAttributeTypes_dModifiedDate";
		public const string _ETBLATTRIBUTETYPES_ICREATEDBRANCHID = "_etblAttributeTypes_iCreatedBranchID";
		public const string _ETBLATTRIBUTETYPES_IMODIFIEDBRANCHID = "_etblAttributeTypes_iModifiedBranchID";
		public const string _ETBLATTRIBUTETYPES_ICREATEDAGENTID = "_etblAttributeTypes_iCreatedAgentID";
		public const string _ETBLATTRIBUTETYPES_IMODIFIEDAGENTID = "_etblAttributeTypes_iModifiedAgentID";

		/// <summary>
		/// Declares each column with its default: zero for ints, empty string for text, false for
		/// the bit column and Defaults.NullDate for dates. The declared names are the ones the
		/// write statements later iterate, so a column left out here is never inserted or updated.
		/// </summary>
		public DBAttributeTypes() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeTypes");
			fieldManager.Declare(IDATTRIBUTETYPE, 0);
			fieldManager.Declare(CATTRIBUTENAME, string.Empty);
			fieldManager.Declare(CATTRIBUTEDESCRIPTION, string.Empty);
			fieldManager.Declare(IATTRIBUTELINKEDID, 0);
			fieldManager.Declare(BACTIVEATTRIBUTE, false);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with a third argument of true; the idAttributeType
			// property and the instance Delete both reach it through readOnlyFields rather than
			// fields.
			fieldManager.Declare(IDATTRIBUTETYPE, (object)0, true);
			// The table name and branch column are stored in base-class fields so shared base
			// logic can address this table.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLATTRIBUTETYPES_IBRANCHID;
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Returns a new DBAttributeTypes instance that has been populated with the specified key.
		/// </summary>
		/// <param name="idAttributeType"></param>
		/// <returns></returns>
		public static DBAttributeTypes GetRecord(int idAttributeType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeTypes from PK");
			// A zero key is rejected before any query runs, so a freshly constructed record whose
			// key is still the default 0 cannot be loaded this way.
			if(idAttributeType == 0) throw new EvolutionDatabaseException("Cannot instantiate AttributeTypes with idAttributeType == 0");
			var record = new DBAttributeTypes();
			record.Get(idAttributeType);
			return record;
		}
		#endregion

		#region Get	Methods
		/// <summary>
		/// Replaces this instance data with an instance of the specified DBAttributeTypes.
		/// </summary>
		/// <param name="idAttributeType"></param>
		public override void Get(int idAttributeType)
		{
			string criteria = null;
			// The integer key is formatted straight into the filter text, e.g. 12 becomes
			// "idAttributeType = 12", and then goes through the same path as any other criteria.
			criteria = string.Format(@"
				idAttributeType = {0} 
			", idAttributeType);
			Get(criteria);
		}

		/// <summary>
		/// Replaces this instance data with an instance of the DBAttributeTypes record matching the specified criteria.
		/// </summary>
		/// <param name="criteria">The filter to find AttributeTypes records - do not include the 'where' clause</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeTypes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The criteria text is appended after "where ", so callers pass only the condition; an
			// empty or null condition throws before the connection is checked or opened.
			SqlCommand command = new SqlCommand("select top 1 * from [_etblAttributeTypes] where ", conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblAttributeTypes record without criteria");
			command.CommandText += criteria;

			if(conn == null) throw new EvolutionDatabaseException("Record (_etblAttributeTypes) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened on demand and never closed here, so it stays open
			// for later commands.
			if(conn.State == ConnectionState.Closed) conn.Open();
			// A SqlCommand on a connection that has a pending local transaction must be given that
			// transaction or it will not execute, so every method in this class attaches it when
			// present.
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			// When no row matches, the reader is closed before throwing so the shared connection
			// is not left with an open reader.
			if(!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("AttributeTypes record with '{0}' was not found.", criteria.Trim());
			}
			try	{
				// SingleRow with "top 1" means only the first matching row is read; if the
				// criteria match several rows, the others are ignored.
				reader.Read();
				readFields(reader);
			}
			finally	{
				reader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeTypes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// Joins are placed after the alias "core", so join and filter text can refer to
			// core.column; the where and order by keywords are added only for non-empty strings.
			// For example, filters "bActiveAttribute = 1" and order "cAttributeName" give "select
			// top 1 idAttributeType from [_etblAttributeTypes] core where bActiveAttribute = 1
			// order by cAttributeName".
			SqlCommand command = new SqlCommand("select top 1 idAttributeType from [_etblAttributeTypes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			result = command.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1 instead of
			// throwing.
			if(result == null) return 	-1;
			return (int)result;
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeTypes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// Builds the same select shape as GetID but returns every column of every matching
			// row.
			SqlCommand command = new SqlCommand("select * from [_etblAttributeTypes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable sourceTable = new DataTable();
			adapter.SelectCommand = command;
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why no explicit Open appears here.
			adapter.Fill(sourceTable);
			return sourceTable;
		}
		#endregion

		#region Persistence Methods
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeTypes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder stmt = new StringBuilder();
			// The column list and the values list are built from the same writableFields sequence,
			// so each column lines up with its parameter: fields A and B produce "(A, B) values
			// (@A, @B)".
			stmt.Append("insert into [_etblAttributeTypes] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames){
				if(first) stmt.Append("\t ");
				else stmt.Append("\t,");
				stmt.Append(fieldName + "\n");
				first = false;
			}
			stmt.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames){
				if(first) stmt.Append("\t @");
				else stmt.Append("\t,@");
				stmt.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity returns the identity generated by this insert in this scope, which
			// ExecuteScalar then reads back.
			stmt.Append(")\nselect scope_identity() ");
			command.CommandText = stmt.ToString();
			foreach(string fieldName in writableFields.FieldNames){
				// A date still equal to Defaults.NullDate is sent as DBNull so the column is
				// stored as NULL rather than as that sentinel date.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if(conn == null) throw new EvolutionDatabaseException("Record (_etblAttributeTypes) cannot be inserted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal value, so Convert.ToInt32 is used instead of
			// a cast; the new key is written into rawFields so the instance now identifies the
			// inserted row.
			rawFields[IDATTRIBUTETYPE] = Convert.ToInt32(command.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeTypes");
			// With no changed fields no statement is built or sent, and no row-count check
			// happens.
			if(modifiedFields.Count == 0) return;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder stmt = new StringBuilder();
			stmt.Append("update [_etblAttributeTypes] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames){
				if(first) stmt.Append("\t ");
				else stmt.Append("\t,");
				// Only changed columns appear in the set list, e.g. a changed cAttributeName alone
				// gives "set cAttributeName = @cAttributeName where idAttributeType =
				// @idAttributeType".
				stmt.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			stmt.Append("where ");
			stmt.Append("idAttributeType = @idAttributeType\n"); 
			command.CommandText = stmt.ToString();
			foreach(string fieldName in modifiedFields.FieldNames){
				if(fields[fieldName] is DateTime	&& (DateTime)fields[fieldName] == Defaults.NullDate) command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is added separately from the loop, because the where clause needs
			// it whether or not the key is among the modified fields.
			command.Parameters.AddWithValue("@idAttributeType", fields[IDATTRIBUTETYPE]);
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			// When OutputSqlToStream is set, the command is handed to the stream instead of
			// executed, so no rows change and the zero-row check is skipped.
			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if(command.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this key exists any more, and that is
				// raised as an error rather than ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeTypes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder stmt = new StringBuilder();
			stmt.Append("delete from [_etblAttributeTypes] where ");
			bool first = true;
			// Every readOnlyFields entry becomes an equality joined with "and", matching the row
			// by its stored key values.
			foreach(string fieldName in readOnlyFields.FieldNames){
				if(!first) stmt.Append("\n\t and ");
				stmt.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			command.CommandText = stmt.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames){
				// Key values are passed as they are, with no NullDate-to-DBNull mapping as done on
				// insert and update.
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if(conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if(command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idAttributeType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeTypes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("", conn);
			// Deletes by key without loading the record first; the same stream and zero-row rules
			// apply as in the instance Delete.
			command.CommandText = "delete from [_etblAttributeTypes] \r\n\t\t\t\twhere idAttributeType = @idAttributeType ";
			command.Parameters.AddWithValue("@idAttributeType", idAttributeType);
			if(conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if(command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		/// <summary>
		/// Get/Set field: idAttributeType
		/// IDENTITY FIELD: Primary key field: Identifies each AttributeTypes record uniquely.
		/// </summary>
		public int idAttributeType {
			get {return (int)readOnlyFields[IDATTRIBUTETYPE];}
			set {readOnlyFields[IDATTRIBUTETYPE] = value;}
		}
		/// <summary>
		/// Get/Set field: cAttributeName
		/// Data type is (nvarchar) 100 chars max: Restrict length to 100 characters when setting.
		/// </summary>
		public string cAttributeName {
			get {return (string)fields[CATTRIBUTENAME];}
			set {
				// Null is stored as an empty string, so the getter never returns null; 100
				// characters are accepted and 101 throw before the field changes.
				if(value == null) { fields[CATTRIBUTENAME] = string.Empty; return; }
				else if(value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttributeName' in table '_etblAttributeTypes' accepts a maximum character length of 100.");
				fields[CATTRIBUTENAME] = value;
			}
		}
		/// <summary>
		/// Get/Set field: cAttributeDescription
		/// Data type is (nvarchar) 500 chars max: Restrict length to 500 characters when setting.
		/// </summary>
		public string cAttributeDescription {
			get {return (string)fields[CATTRIBUTEDESCRIPTION];}
			set {
				// Same rule as cAttributeName with a 500-character limit.
				if(value == null) { fields[CATTRIBUTEDESCRIPTION] = string.Empty; return; }
				else if(value.Length > 500) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttributeDescription' in table '_etblAttributeTypes' accepts a maximum character length of 500.");
				fields[CATTRIBUTEDESCRIPTION] = value;
			}
		}
		/// <summary>
		/// Get/Set field: iAttributeLinkedID
		/// Data type is (int) 4 bytes.
		/// </summary>
		public int iAttributeLinkedID {
			get {return (int)fields[IATTRIBUTELINKEDID];}
			set {fields[IATTRIBUTELINKEDID] = value;}
		}
		/// <summary>
		/// Get/Set field: bActiveAttribute
		/// Data type is (bit) 1 byte.
		/// </summary>
		public bool bActiveAttribute {
			get {return (bool)fields[BACTIVEATTRIBUTE];}
			set {fields[BACTIVEATTRIBUTE] = value;}
		}
		/// <summary>
		/// Get/Set field: _etblAttributeTypes_iBranchID
		/// CORE FIELD: Identifies the current branch | Data type is (int) 4 bytes.
		/// </summary>
		public int _etblAttributeTypes_iBranchID {
			get {return (int)fields[_ETBLATTRIBUTETYPES_IBRANCHID];}
			set {fields[_ETBLATTRIBUTETYPES_IBRANCHID] = value;}
		}
		/// <summary>
		/// Get field: _etblAttributeTypes_dCreatedDate
		/// CORE FIELD: Date the record was created | Data type is (datetime) 8 bytes.
		/// </summary>
		public DateTime _etblAttributeTypes_dCreatedDate {
			// A DBNull value read from the database is returned as Defaults.NullDate, matching the
			// sentinel that writes turn back into NULL.
			get {if(fields[_ETBLATTRIBUTETYPES_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else
			return (DateTime)fields[_ETBLATTRIBUTETYPES_DCREATEDDATE];}
		}
		/// <summary>
		/// Get field: _etblAttributeTypes_dModifiedDate
		/// CORE FIELD: Date the record was last modified | Data type is (datetime) 8 bytes.
		/// </summary>
		public DateTime _etblAttributeTypes_dModifiedDate {
			get {if(fields[_ETBLATTRIBUTETYPES_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else
			return (DateTime)fields[_ETBLATTRIBUTETYPES_DMODIFIEDDATE];}
		}
		/// <summary>
		/// Get field: _etblAttributeTypes_iCreatedBranchID
		/// CORE FIELD: Identifies the branch where record was created | Data type is (int) 4 bytes.
		/// </summary>
		public int _etblAttributeTypes_iCreatedBranchID {
			// This and the following audit columns have getters only, so callers cannot change
			// them through these properties.
			get {return (int)fields[_ETBLATTRIBUTETYPES_ICREATEDBRANCHID];}
		}
		/// <summary>
		/// Get field: _etblAttributeTypes_iModifiedBranchID
		/// CORE FIELD: Identifies the branch where the record was last changed | Data type is (int) 4 bytes.
		/// </summary>
		public int _etblAttributeTypes_iModifiedBranchID {
			get {return (int)fields[_ETBLATTRIBUTETYPES_IMODIFIEDBRANCHID];}
		}
		/// <summary>
		/// Get field: _etblAttributeTypes_iCreatedAgentID
		/// CORE FIELD: Identifies the database user who has created this record | Data type is (int) 4 bytes.
		/// </summary>
		public int _etblAttributeTypes_iCreatedAgentID {
			get {return (int)fields[_ETBLATTRIBUTETYPES_ICREATEDAGENTID];}
		}
		/// <summary>
		/// Get field: _etblAttributeTypes_iModifiedAgentID
		/// CORE FIELD: Identifies the database user who has modified the record | Data type is (int) 4 bytes.
		/// </summary>
		public int _etblAttributeTypes_iModifiedAgentID {
			get {return (int)fields[_ETBLATTRIBUTETYPES_IMODIFIEDAGENTID];}
		}

		public override object Clone() {
			// MemberwiseClone copies the fieldManager reference, so the copy would share field
			// storage with this instance; it is given its own cloned manager and mapFieldManager
			// is called on the copy after that.
			DBAttributeTypes clone = this.MemberwiseClone() as DBAttributeTypes;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
