/*
 * Maps rows of the _etblEUNoTC table onto a record object whose column values live in field
 * collections from the base class. Loading by id builds a criteria string and passes it to the
 * criteria loader, which fills the fields from one row. Insert, Update and Delete build
 * parameterised SQL from the writable, modified or read-only field sets. Every command uses the
 * shared connection, the current DatabaseContext transaction if one is set, and the default
 * timeout. Update and Delete can write the command to an output stream instead of running it;
 * Insert always runs its command.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
namespace SyreTra.Internal.Database
{
	class DBEUNoTC : RecordWrapperBase, ICacheable
	{		
	
		#region Field Name constants
		
		/// <summary>
		/// These column names are used both in the generated SQL and as keys into the field
		/// collections, so they must match the database columns exactly.
		/// </summary>
		public const string TABLENAME = "_etblEUNoTC";
		public const string IDEUNOTC = "IDEUNoTC";
		public const string CEUNOTCCODE = "cEUNoTCCode";
		public const string CEUNOTCDESCRIPTION = "cEUNoTCDescription";
		public const string _ETBLEUNOTC_IBRANCHID = "_etblEUNoTC_iBranchID";
		public const string _ETBLEUNOTC_DCREATEDDATE = "_etblEUNoTC_dCreatedDate";
		public const string _ETBLEUNOTC_DMODIFIEDDATE = "_etblEUNoTC_dModifiedDate";
		public const string _ETBLEUNOTC_ICREATEDBRANCHID = "_etblEUNoTC_iCreatedBranchID";
		public const string _ETBLEUNOTC_IMODIFIEDBRANCHID = "_etblEUNoTC_iModifiedBranchID";
		public const string _ETBLEUNOTC_ICREATEDAGENTID = "_etblEUNoTC_iCreatedAgentID";
		public const string _ETBLEUNOTC_IMODIFIEDAGENTID = "_etblEUNoTC_iModifiedAgentID";
		#endregion
		
        /// <summary>
        /// Default constructor
        /// </summary>
		public DBEUNoTC() 
		{			 
			// Each column is declared with its default: 0 for ids and numbers, an empty string for
			// text, and Defaults.NullDate for dates.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EUNoTC");
			
			// crreate fields
			fieldManager.Declare(IDEUNOTC, 0);
			fieldManager.Declare(CEUNOTCCODE, string.Empty);
			fieldManager.Declare(CEUNOTCDESCRIPTION, string.Empty);
			fieldManager.Declare(_ETBLEUNOTC_IBRANCHID, 0);
			fieldManager.Declare(_ETBLEUNOTC_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLEUNOTC_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLEUNOTC_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLEUNOTC_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLEUNOTC_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLEUNOTC_IMODIFIEDAGENTID, 0);
			
			// The key is declared a second time with a third argument of true; the IDEUNoTC
			// property and the instance Delete reach the key through readOnlyFields.
			fieldManager.Declare(IDEUNOTC, 0, true);
			// The base class gets the table name and the branch column name here; nothing else in
			// this class sets them.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLEUNOTC_IBRANCHID;
  } // end constructor

		/// <summary>Retrieve a new EUNoTC by key.</summary>
		public static DBEUNoTC GetRecord(int iDEUNoTC)
  {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EUNoTC from PK");		
			// An id of 0 is refused before any query is run; 0 is also the default the constructor
			// gives the key.
			if (iDEUNoTC == 0) throw new EvolutionDatabaseException("Cannot instantiate EUNoTC with iDEUNoTC == 0");
			DBEUNoTC instance = new DBEUNoTC();
      // Get the record based on the relevant fields
      instance.Get(iDEUNoTC);      
			return instance;
		}

		/// <summary>Retrieves a record from the database with the specified PK.</summary>
		/// <exception cref="EvolutionDatabaseException">
		/// If there was a database error retrieving the record.
		/// </exception>
		public override void Get(int iDEUNoTC) {
			// Create the criteria that'll retrieve the record
			string criteria = null;
			// For an id of 5 the criteria is "IDEUNoTC = 5", padded with whitespace, which
			// Get(string) appends after "where".
			criteria = $@"
				IDEUNoTC = {iDEUNoTC} 
			";
			Get(criteria);
		}

		/// <summary>Retrieves a record from the database with the specified criteria.</summary>
		/// <exception cref="EvolutionDatabaseException">
		/// If there was a database error retrieving the record.
		/// </exception>
		public override void Get(string criteria){
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblEUNoTC");
			SqlConnection conn = dbConn;
			// The criteria is appended to this text as raw SQL, so the caller must supply a
			// complete, valid where clause.
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_etblEUNoTC] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Read the record if we're instantiating from the database			
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblEUNoTC record without criteria");			
			cmd.CommandText += criteria;
			if (conn == null) throw new EvolutionDatabaseException("Record (_etblEUNoTC) cannot be retrieved: database connection has not been initialised.");
			// An open connection is reused as it is, and this method never closes it.
			if (conn.State == ConnectionState.Closed) conn.Open();
			// ADO.NET requires a command to carry the pending transaction of its connection,
			// otherwise execution throws.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// When no row matches, the reader is closed before the throw because the try/finally
			// below has not been entered yet. The message quotes the trimmed criteria.
			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("EUNoTC record with '{0}' was not found.", criteria.Trim());
			}
			try {
				reader.Read();
				// Only the single row is read; CommandBehavior.SingleRow and "top 1" both limit
				// the result to that row.
				readFields(reader);
    } finally {
				reader.Close();
		}
	}

		/// <summary>
		/// Gets the ID of a record with a given criteria
		/// </summary>
		/// <returns>Returns -1 if no record exists otherwise the value of the first row and column for the criteria provided.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria) {
			// Passes empty joins and order, so only a where clause is added. For example,
			// "cEUNoTCCode = 'XX'" gives "select top 1 IDEUNoTC from [_etblEUNoTC] core  where
			// cEUNoTCCode = 'XX'".
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins,
			string filters,	string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Getting ID from _etblEUNoTC");
			SqlConnection conn = dbConn;
			// The table is aliased "core" so that joins and filters can qualify its columns as
			// core.column. Empty filters or order strings drop the "where" or "order by" keyword.
			SqlCommand cmd = new SqlCommand(
				"select top 1 IDEUNoTC from [_etblEUNoTC] core " + joins + 
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException(
				"Record cannot be retrieved: database connection has not been initialised.");
			object res = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			res = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which becomes -1.
			if (res == null)
				return -1;
			return (int) res;
		}

		/// <summary>
		/// List records from (optional) tables and with the provided (optional) filters
		/// </summary>
		/// <returns>A table containing all fields of the matching records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins,
			string filters) {
			// Passes an empty order, so rows come back in the order the server chooses.
			return List(joins, filters, string.Empty);
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins,
			string filters,	string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Listing _etblEUNoTC");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from [_etblEUNoTC] core "
				+ joins + ((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so this method does not open the connection.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable result = new DataTable();
			da.SelectCommand = cmd;
      if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			da.Fill(result);
			return result;
		}

		/// <summary>Inserts a new _etblEUNoTC record.</summary>
		/// <exception cref="EvolutionDatabaseException">
		/// If there was an error inserting the record.
		/// </exception>
		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Inserting into _etblEUNoTC");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			// The column list and the values list are built from the same writableFields sequence,
			// so column n always lines up with parameter @n.
			sql.Append("insert into [_etblEUNoTC] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(field + "\n");
				first = false;
      }
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(field + "\n");
				first = false;
      }
			// "select scope_identity()" runs in the same batch, so the scalar result is the
			// identity created by this insert.
			sql.Append(")\n" + 
				"select scope_identity() ");
      cmd.CommandText = sql.ToString();
      foreach (string field in writableFields.FieldNames) {
        // Dates equal to Defaults.NullDate are sent as SQL NULL; every other value is passed as it
        // is.
        if ((fields[field] is DateTime) && ((DateTime) fields[field] == Defaults.NullDate))
          cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
        else
          cmd.Parameters.AddWithValue("@" + field, fields[field]);
      }

      if (conn == null) throw new EvolutionDatabaseException("Record (_etblEUNoTC) cannot be inserted: database connection has not been initialised.");
      if (conn.State == ConnectionState.Closed) conn.Open();
      if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
      cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
      // scope_identity returns a numeric value, hence Convert.ToInt32 rather than a cast. The new
      // id is written into rawFields, so the record can be updated or deleted afterwards without
      // reloading it.
      rawFields[IDEUNOTC] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>Updates an existing _etblEUNoTC record.</summary>
		/// <exception cref="EvolutionDatabaseException">
		/// If there was an error updating the record.
		/// </exception>
		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Updating _etblEUNoTC");
			// With no modified fields the method returns before any SQL is built, so no exception
			// is raised either.
			if (modifiedFields.Count == 0) return; // nothing changed
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblEUNoTC] set\n");
			bool first = true;
			// Only modified columns are set. If only the code changed, the SQL is "update
			// [_etblEUNoTC] set cEUNoTCCode = @cEUNoTCCode where IDEUNoTC = @IDEUNoTC".
			foreach (string field in modifiedFields.FieldNames) {
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("IDEUNoTC = @IDEUNoTC\n");
			cmd.CommandText = sql.ToString();
			foreach (string field in modifiedFields.FieldNames) {
				if ((fields[field] is DateTime) && ((DateTime) fields[field] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter is added separately from the set list, taking its value from the
			// record's current key.
			cmd.Parameters.AddWithValue("@IDEUNoTC", fields[IDEUNOTC]);
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException(
				"Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// Write changes to the output
			if (Defaults.OutputSqlToStream) 
				Defaults.AddCommandToStream(cmd);
			else {
				// Zero affected rows means no row with this key exists, and that is reported as an
				// error. In stream mode this check is skipped because nothing is executed.
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes the current _etblEUNoTC record (that was instantiated from the
		/// database).
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// If there was an error deleting the record.
		/// </exception>
		[DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _etblEUNoTC");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			// The where clause ANDs together every read-only field, each compared through a
			// parameter. With only the key declared read-only, the SQL is "delete from
			// [_etblEUNoTC] where IDEUNoTC = @IDEUNoTC".
			sql.Append("delete from [_etblEUNoTC] where ");
			bool first = true;
			// add available keys (read-only)
			foreach (string field in readOnlyFields.FieldNames) {
				if (!first) sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
      }
			cmd.CommandText = sql.ToString();
			foreach (string field in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null) throw new EvolutionDatabaseException(
				"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Write deletion
			if (Defaults.OutputSqlToStream) 
				Defaults.AddCommandToStream(cmd);
			else {
				// As in Update, zero affected rows raises an exception, and stream mode skips the
				// check.
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
  
		/// <summary>
		/// Deletes a EUNoTC record without relationship and user access checking.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// If there was a data access error deleting the record.
		/// </exception>
		[DebuggerStepThrough]
		public static void Delete(int iDEUNoTC) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblEUNoTC");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			// Deletes by id alone, so no record has to be loaded first.
			cmd.CommandText = @"delete from [_etblEUNoTC] 
				where IDEUNoTC = @IDEUNoTC "; 
			cmd.Parameters.AddWithValue("@IDEUNoTC", iDEUNoTC);
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Write deletion
			if (Defaults.OutputSqlToStream) 
				Defaults.AddCommandToStream(cmd);
			else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
			
		#region Exposed Properties
		
		public int IDEUNoTC{
			get{
				// The key is stored in the read-only set, which is also where Delete builds its
				// where clause from.
				return (int) readOnlyFields[IDEUNOTC];
			}
			set{
				readOnlyFields[IDEUNOTC] = value;
			}
		}
		public string cEUNoTCCode{
			get{
				return (string) fields[CEUNOTCCODE];
			}
			set{
				// A null value stores an empty string. A value longer than 2 characters, for
				// example "ABC", throws before the field is touched.
				if (value == null) {
					fields[CEUNOTCCODE] = string.Empty;
				} else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field " +	"'cEUNoTCCode' in table '_etblEUNoTC' accepts a maximum character length of 2.");
				fields[CEUNOTCCODE] = value ?? string.Empty;
			}
		}
		public string cEUNoTCDescription{
			get{
				return (string) fields[CEUNOTCDESCRIPTION];
			}
			set{
				// The same length rule applies here with a limit of 200 characters.
				if (value == null) {
					fields[CEUNOTCDESCRIPTION] = string.Empty;
				} else if (value.Length > 200)
					throw new EvolutionDatabaseException("Property value could not be set. Database field " +	"'cEUNoTCDescription' in table '_etblEUNoTC' accepts a maximum character length of 200.");
				fields[CEUNOTCDESCRIPTION] = value ?? string.Empty;
			}
		}
		public int _etblEUNoTC_iBranchID{
			get{
				return (int) fields[_ETBLEUNOTC_IBRANCHID];
			}
			set{
				fields[_ETBLEUNOTC_IBRANCHID] = value;
			}
		}
		public DateTime _etblEUNoTC_dCreatedDate{
			get{
				// A database NULL is read back as Defaults.NullDate, the reverse of the mapping
				// that Insert and Update apply when they write dates.
				if (fields[_ETBLEUNOTC_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[_ETBLEUNOTC_DCREATEDDATE];
			}
		}
		public DateTime _etblEUNoTC_dModifiedDate{
			get{
				if (fields[_ETBLEUNOTC_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[_ETBLEUNOTC_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// The audit ids and dates have getters only, so this class exposes them for reading but
		/// never assigns them through properties.
		/// </summary>
		public int _etblEUNoTC_iCreatedBranchID{
			get{
				return (int) fields[_ETBLEUNOTC_ICREATEDBRANCHID];
			}
		}
		public int _etblEUNoTC_iModifiedBranchID{
			get{
				return (int) fields[_ETBLEUNOTC_IMODIFIEDBRANCHID];
			}
		}
		public int _etblEUNoTC_iCreatedAgentID{
			get{
				return (int) fields[_ETBLEUNOTC_ICREATEDAGENTID];
			}
		}
		public int _etblEUNoTC_iModifiedAgentID{
			get{
				return (int) fields[_ETBLEUNOTC_IMODIFIEDAGENTID];
			}
		}

		#endregion
		
		
	#region Clone

		public override object Clone() {
			// MemberwiseClone is shallow, so without the next line the original and the clone
			// would share one fieldManager.
			DBEUNoTC clone = this.MemberwiseClone() as DBEUNoTC;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs on the clone only after the clone holds its own copy of the
			// field manager.
			clone.mapFieldManager();
			return clone;
		}
#endregion

} // end class
} // end namespace
