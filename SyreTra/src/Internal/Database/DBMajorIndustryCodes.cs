/*
 * Wraps one row of the _etblMajorIndustryCodes table: the column values live in the field
 * collections kept by the base class, and the typed properties read and write those collections. A
 * row is loaded by key or by a free-text WHERE clause, written back with Insert or Update, and
 * removed with either Delete. The static GetID and List methods query the table without building a
 * record. Every command uses the shared dbConn connection, opens it if it is closed, applies the
 * default command timeout, and joins DatabaseContext.DBTransaction whenever one is set, so calls
 * made inside a transaction commit or roll back together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database {
	internal class DBMajorIndustryCodes: RecordWrapperBase, ICacheable {
		/// <summary>Name of the table in the database</summary>
		public const string TABLENAME = "_etblMajorIndustryCodes";
		/// <summary>System.Int32 (Int32), primary key, auto-increment</summary>
		public const string IDMAJORINDUSTRYCODE = 				"idMajorIndustryCode";
		/// <summary>System.String (NCHAR(20)), not null</summary>
		public const string CMAJORINDUSTRYCODE = 				"cMajorIndustryCode";
		/// <summary>System.String (NCHAR(100)), not null</summary>
		public const string CMAJORINDUSTRYDESCRIPTION = 				"cMajorIndustryDescription";
		/// <summary>
		/// Branch and audit columns plus the category column; the constructor declares each with 0,
		/// or with Defaults.NullDate for the two dates.
		/// </summary>
		public const string _ETBLMAJORINDUSTRYCODES_IBRANCHID = 				"_etblMajorIndustryCodes_iBranchID";
		public const string _ETBLMAJORINDUSTRYCODES_DCREATEDDATE = 				"_etblMajorIndustryCodes_dCreatedDate";
		public const string _ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE = 				"_etblMajorIndustryCodes_dModifiedDate";
		public const string _ETBLMAJORINDUSTRYCODES_ICREATEDBRANCHID = 				"_etblMajorIndustryCodes_iCreatedBranchID";
		public const string _ETBLMAJORINDUSTRYCODES_IMODIFIEDBRANCHID = 				"_etblMajorIndustryCodes_iModifiedBranchID";
		public const string _ETBLMAJORINDUSTRYCODES_ICREATEDAGENTID = 				"_etblMajorIndustryCodes_iCreatedAgentID";
		public const string _ETBLMAJORINDUSTRYCODES_IMODIFIEDAGENTID = 				"_etblMajorIndustryCodes_iModifiedAgentID";
		public const string IMAJORINDUSTRYCATEGORY = 				"iMajorIndustryCategory";

		/// <summary>
		/// Declares every column with its default so that a new, unloaded instance already returns
		/// typed values from its properties. It also sets the table name and the branch column name
		/// for the base class.
		/// </summary>
		public DBMajorIndustryCodes() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating MajorIndustryCodes");
			fieldManager.Declare(IDMAJORINDUSTRYCODE, 0);
			fieldManager.Declare(CMAJORINDUSTRYCODE, string.Empty);
			fieldManager.Declare(CMAJORINDUSTRYDESCRIPTION, string.Empty);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLMAJORINDUSTRYCODES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IMAJORINDUSTRYCATEGORY, 0);

			// Redeclares the key with the extra flag set; the idMajorIndustryCode property and
			// Delete() reach this field through readOnlyFields rather than fields.
			fieldManager.Declare(IDMAJORINDUSTRYCODE, 0, true);

			tableName = TABLENAME;
			branchIDFieldName = _ETBLMAJORINDUSTRYCODES_IBRANCHID;
		}

		/// <summary>
		/// Rejects a zero key before any database work, then loads the row through Get(int); a key
		/// that matches no row surfaces as the not-found exception thrown by Get(string).
		/// </summary>
		public static DBMajorIndustryCodes GetRecord(int idMajorIndustryCode) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating MajorIndustryCodes from PK");
			if (idMajorIndustryCode == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate MajorIndustryCodes with idMajorIndustryCode == 0");
			}
			DBMajorIndustryCodes obj = new DBMajorIndustryCodes();
			obj.Get(idMajorIndustryCode);
			return obj;
		}

		#region Read Methods

		/// <summary>
		/// Turns the key into a criteria string and delegates, so a key of 7 runs "select top 1 *
		/// from [_etblMajorIndustryCodes] where idMajorIndustryCode = 7" with surrounding
		/// whitespace.
		/// </summary>
		public override void Get(int idMajorIndustryCode) {
			string criteria = null;
			criteria = string.Format(@"
				idMajorIndustryCode = {0} 
			", idMajorIndustryCode);
			Get(criteria);
		}

		/// <summary>
		/// Appends the caller's criteria text directly after "where", so it must be a complete SQL
		/// condition. Only the first matching row is read, and its columns are copied into the
		/// field collections by readFields.
		/// </summary>
		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblMajorIndustryCodes");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblMajorIndustryCodes] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// A null or empty criteria throws here, before the connection is checked or opened,
			// because "where" with nothing after it is not valid SQL.
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _etblMajorIndustryCodes record without criteria");
			}
			cmd.CommandText += criteria;
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_etblMajorIndustryCodes) cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// With no matching row the reader is closed before throwing so the shared connection
			// is not left with an open reader; the message quotes the trimmed criteria.
			if (!dr.HasRows) {
				dr.Close();
				throw new EvolutionDatabaseException("MajorIndustryCodes record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even when readFields throws, for the same
			// reason.
			try {
				dr.Read();
				readFields(dr);
			} finally {
				dr.Close();
			}
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Shortcut for a plain WHERE condition with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the key of the first matching row, or -1 when nothing matches, because
		/// ExecuteScalar returns null for an empty result. The table is aliased "core", so joins
		/// and filters can qualify its columns; filters and order must not be null since their
		/// Length is read. For example filters "core.iMajorIndustryCategory = 2" with order
		/// "cMajorIndustryCode" yields "select top 1 idMajorIndustryCode from
		/// [_etblMajorIndustryCodes] core  where core.iMajorIndustryCategory = 2 order by
		/// cMajorIndustryCode".
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblMajorIndustryCodes");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(@"select top 1 idMajorIndustryCode from [_etblMajorIndustryCodes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by "  + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;

			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();
			if (result == null) {
				return -1;
			}
			return (int)result;
		}
		#endregion 

		#region List Methods

		/// <summary>
		/// Same as the three-argument overload with no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);;
		}

		/// <summary>
		/// Returns every matching row as a DataTable with all columns, using the same "core" alias
		/// and the same rules for empty filters and order as GetID. SqlDataAdapter.Fill opens a
		/// closed connection itself and closes it again afterwards.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblMajorIndustryCodes");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(@"select * from [_etblMajorIndustryCodes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) +  (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			da.Fill(dt);
			return dt;
		}

		#endregion

		#region Save Methods

		[DebuggerStepThrough()]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblMajorIndustryCodes");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder parameters = new StringBuilder();
			parameters.Append("insert into [_etblMajorIndustryCodes] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames) {
				if(first) parameters.Append("\t ");
				else parameters.Append("\t,");
				parameters.Append(fieldName+"\n");
				first = false;
			}
			parameters.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames) {
				if(first) parameters.Append("\t @");
				else parameters.Append("\t,@");
				parameters.Append(fieldName+"\n");
				first = false;
			}
			parameters.Append(")\nselect scope_identity() "); 
			cmd.CommandText = parameters.ToString();
			foreach(string fieldName in writableFields.FieldNames) {
				// Dates still equal to Defaults.NullDate are sent as SQL NULL instead of that
				// placeholder value; every other value is passed as a parameter unchanged.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) 
					cmd.Parameters.AddWithValue("@"+fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_etblMajorIndustryCodes) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric value rather than an int, hence the
			// Convert.ToInt32 rather than a cast.
			rawFields[IDMAJORINDUSTRYCODE] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough()]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblMajorIndustryCodes");
			if(modifiedFields.Count == 0) return;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder parameters = new StringBuilder();
			parameters.Append("update [_etblMajorIndustryCodes] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames) {
				if(first) parameters.Append("\t ");
				else parameters.Append("\t,");
				parameters.Append(fieldName+" = @"+fieldName+"\n");
				first = false;
			}
			parameters.Append("where ");
			parameters.Append("idMajorIndustryCode = @idMajorIndustryCode\n");
			cmd.CommandText = parameters.ToString();
			foreach(string fieldName in modifiedFields.FieldNames) {
				// NullDate values become SQL NULL here in the same way as in Insert.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) 
					cmd.Parameters.AddWithValue("@"+fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			cmd.Parameters.AddWithValue("@idMajorIndustryCode", fields[IDMAJORINDUSTRYCODE]);
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();

			// When Defaults.OutputSqlToStream is set, the command is handed to the stream instead
			// of being run, and the affected-rows check is skipped. Otherwise zero rows affected
			// means no row has this key, which is reported as an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough()]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblMajorIndustryCodes");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder parameters = new StringBuilder();
			parameters.Append("delete from [_etblMajorIndustryCodes] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames) {
				if(!first) parameters.Append("\n\t and ");
				parameters.Append(fieldName);
				parameters.Append(" = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = parameters.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading a record first; the stream switch and the zero-rows
		/// exception work as in the instance Delete.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idMajorIndustryCode) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblMajorIndustryCodes");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			cmd.CommandText = @"delete from [_etblMajorIndustryCodes] 
				where idMajorIndustryCode = @idMajorIndustryCode ";
			cmd.Parameters.AddWithValue("@idMajorIndustryCode", idMajorIndustryCode); 
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = (SqlTransaction)DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[idMajorIndustryCode]
		/// </summary>
		public int idMajorIndustryCode {
			// Reads the key from readOnlyFields, which Delete() also uses for its WHERE clause.
			get {
				return (int)readOnlyFields[IDMAJORINDUSTRYCODE];
			}
			set {
				readOnlyFields[IDMAJORINDUSTRYCODE] = value;
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[cMajorIndustryCode]
		/// </summary>
		public string cMajorIndustryCode {
			get {
				return (string) fields[CMAJORINDUSTRYCODE];
			}
			// A null value is stored as an empty string. Up to 20 characters is accepted and 21 or
			// more throws, matching the column width given in the constant's summary.
			set {
				if (value == null) {
					fields[CMAJORINDUSTRYCODE] = string.Empty;
				} else if(value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMajorIndustryCode' in table '_etblMajorIndustryCodes' accepts a maximum character length of 20.");
				else fields[CMAJORINDUSTRYCODE] = value;
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[cMajorIndustryDescription]
		/// </summary>
		public string cMajorIndustryDescription {
			get {
				return (string) fields[CMAJORINDUSTRYDESCRIPTION];
			}
			// Same rule with a 100-character limit: null becomes empty, and anything longer throws
			// before the field changes.
			set {
				if (value == null) {
					fields[CMAJORINDUSTRYDESCRIPTION] = string.Empty;
				} else if(value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMajorIndustryDescription' in table '_etblMajorIndustryCodes' accepts a maximum character length of 100.");
				else fields[CMAJORINDUSTRYDESCRIPTION] = value;
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_iBranchID]
		/// </summary>
		public int _etblMajorIndustryCodes_iBranchID {
			get {
				return (int) fields[_ETBLMAJORINDUSTRYCODES_IBRANCHID];
			}
			set {
				fields[_ETBLMAJORINDUSTRYCODES_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_dCreatedDate]
		/// </summary>
		public DateTime _etblMajorIndustryCodes_dCreatedDate {
			// Returns Defaults.NullDate when the stored value is DBNull, so callers test against
			// NullDate rather than DBNull. The property has no setter.
			get {
				if(fields[_ETBLMAJORINDUSTRYCODES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLMAJORINDUSTRYCODES_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_dModifiedDate]
		/// </summary>
		public DateTime _etblMajorIndustryCodes_dModifiedDate {
			// Same DBNull-to-NullDate mapping as the created date, and likewise read-only.
			get {
				if(fields[_ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLMAJORINDUSTRYCODES_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_iCreatedBranchID]
		/// </summary>
		public int _etblMajorIndustryCodes_iCreatedBranchID {
			// The branch and agent audit columns expose getters only, so they can be read but not
			// assigned through these properties.
			get {
				return (int) fields[_ETBLMAJORINDUSTRYCODES_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_iModifiedBranchID]
		/// </summary>
		public int _etblMajorIndustryCodes_iModifiedBranchID {
			get {
				return (int) fields[_ETBLMAJORINDUSTRYCODES_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_iCreatedAgentID]
		/// </summary>
		public int _etblMajorIndustryCodes_iCreatedAgentID {
			get {
				return (int) fields[_ETBLMAJORINDUSTRYCODES_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[_etblMajorIndustryCodes_iModifiedAgentID]
		/// </summary>
		public int _etblMajorIndustryCodes_iModifiedAgentID {
			get {
				return (int) fields[_ETBLMAJORINDUSTRYCODES_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// Autogenerated from the database column: [_etblMajorIndustryCodes].[iMajorIndustryCategory]
		/// </summary>
		public int iMajorIndustryCategory {
			// Plain integer column with no range check; it is declared with a default of 0.
			get {
				return (int) fields[IMAJORINDUSTRYCATEGORY];
			}
			set {
				fields[IMAJORINDUSTRYCATEGORY] = value;
			}
		}

		#endregion

		#region Clone override
		///<summary> 
		///Creates a new object that is a copy of the current object instance.
		///As an added precaution, ensure that there are no cached instances of a recordwrapper by calling Uncache(). 
		///</summary>
		///<returns> 
		///A new object that is a copy of this instance.
		///</returns> 
		public override object Clone() {
			// MemberwiseClone copies references, so the clone would otherwise share fieldManager
			// with this instance. A separate copy of the manager is assigned and mapFieldManager()
			// is called on the clone after that assignment.
			DBMajorIndustryCodes clone = MemberwiseClone() as DBMajorIndustryCodes;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion


	}
}
