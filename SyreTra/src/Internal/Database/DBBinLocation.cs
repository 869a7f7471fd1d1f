/*
 * Maps one row of the _btblBINLocation table onto an object whose column values live in field
 * collections declared by the constructor, and builds SQL text for reading, listing, inserting,
 * updating and deleting such rows. Get(int) turns a key into criteria for Get(string), which loads
 * a single row through readFields; GetID and List return a key or a DataTable without creating an
 * instance. Insert sends the writable fields and keeps the new identity, Update sends only
 * modified fields matched on idBinLocation, and both map Defaults.NullDate to DBNull while the
 * date getters map it back. Every command enlists in DatabaseContext.DBTransaction when one is set
 * and uses DatabaseContext.DefaultCommandTimeout; Update runs on DatabaseContext.DBConnection, the
 * rest on RecordWrapperBase.dbConn.
 */
namespace SyreTra.Internal.Database {
	using System;
	using System.Data;
	using System.Text;
	using System.Diagnostics;
	using System.Data.SqlClient;

	/// <summary>
	/// BinLocation
	/// </summary>
	/// <remarks>
	/// This class is an interface to a record in the '_btblBINLocation' table. Properties represent fields in the recordset.
	/// This file has been automatically generated.
	/// </remarks>
	internal class DBBinLocation : RecordWrapperBase, ICacheable {
	
		// Field name constants
		public const string TABLENAME = "_btblBINLocation";
		/// <summary>
		/// Column names used as keys into the field collections and, with an "@" prefix, as SQL
		/// parameter names, so each must match the table column exactly.
		/// </summary>
		public const string IDBINLOCATION = "idBinLocation";
		public const string CBINLOCATIONNAME = "cBinLocationName";
		public const string CBINLOCATIONDESCRIPTION = "cBinLocationDescription";
		public const string _BTBLBINLOCATION_IBRANCHID = "_btblBINLocation_iBranchID";
		public const string _BTBLBINLOCATION_DCREATEDDATE = "_btblBINLocation_dCreatedDate";
		public const string _BTBLBINLOCATION_DMODIFIEDDATE = "_btblBINLocation_dModifiedDate";
		public const string _BTBLBINLOCATION_ICREATEDBRANCHID = "_btblBINLocation_iCreatedBranchID";
		public const string _BTBLBINLOCATION_IMODIFIEDBRANCHID = "_btblBINLocation_iModifiedBranchID";
		public const string _BTBLBINLOCATION_ICREATEDAGENTID = "_btblBINLocation_iCreatedAgentID";
		public const string _BTBLBINLOCATION_IMODIFIEDAGENTID = "_btblBINLocation_iModifiedAgentID";
	
		#region Constructor

		/// <summary>
		/// Create instance from scratch
		/// </summary>
		public DBBinLocation() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BinLocation");
			// Create database fields
			fieldManager.Declare( IDBINLOCATION,0 );
			// The declared defaults give a new instance typed values before any row is read: 0 for
			// integers, empty text, and Defaults.NullDate for dates, which Insert and Update send
			// as DBNull.
			fieldManager.Declare( CBINLOCATIONNAME,string.Empty );
			fieldManager.Declare( CBINLOCATIONDESCRIPTION,string.Empty );
			fieldManager.Declare( _BTBLBINLOCATION_IBRANCHID,0 );
			fieldManager.Declare( _BTBLBINLOCATION_DCREATEDDATE,Defaults.NullDate );
			fieldManager.Declare( _BTBLBINLOCATION_DMODIFIEDDATE,Defaults.NullDate );
			fieldManager.Declare( _BTBLBINLOCATION_ICREATEDBRANCHID,0 );
			fieldManager.Declare( _BTBLBINLOCATION_IMODIFIEDBRANCHID,0 );
			fieldManager.Declare( _BTBLBINLOCATION_ICREATEDAGENTID,0 );
			fieldManager.Declare( _BTBLBINLOCATION_IMODIFIEDAGENTID,0 );
			//primary keys should be readonly
			fieldManager.Declare(IDBINLOCATION,0,true);

			// Both are set after every field is declared; branchIDFieldName points at the branch
			// column constant declared above.
			this.tableName=TABLENAME;
			branchIDFieldName = _BTBLBINLOCATION_IBRANCHID;
		}

        #endregion Constructor
	
		#region Retrieval
		
		/// <summary>
		/// Get a BinLocation record by its primary key
		/// </summary>
		public static DBBinLocation GetRecord(int idBinLocation) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BinLocation from PK");
			// A key of 0 is rejected here, before any query runs.
			if (idBinLocation == 0) throw new EvolutionDatabaseException("Cannot instantiate BinLocation with idBinLocation == 0");
			DBBinLocation br = new DBBinLocation();
			br.Get(idBinLocation);
			return br;
		}
		
		/// <summary>
		/// Populate instance of BinLocation using primary key
		/// </summary>
		public override void Get(int idBinLocation) {
			string pk = null;
			// The key is formatted straight into the criteria text, so with idBinLocation 42
			// Get(string) runs "select top 1 * from [_btblBINLocation] where" followed by
			// "idBinLocation = 42" padded with whitespace.
			pk = $"\r\n\t\t\t\tidBinLocation = {idBinLocation} \r\n\t\t\t";
			Get(pk);
		}


		/// <summary>
		/// Populate instance of BinLocation using criteria
		/// </summary>
		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblBINLocation");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The criteria is appended after "where ", so it must be a complete boolean condition
			// with no leading "where".
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblBINLocation] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Get top 1 record matching criteria
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _btblBINLocation record without criteria");
			cmd.CommandText += criteria;
	
			// The command can be built with a null connection, so the null check only has to come
			// before opening; an open connection is left open after the read.
			if (conn == null) throw new EvolutionDatabaseException("Record (_btblBINLocation) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// When nothing matches, the reader is closed before throwing, and the message carries
			// the trimmed criteria so the failing filter can be seen.
			if(!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("BinLocation record with '{0}' was not found.", criteria.Trim());
			}
			try {
				// CommandBehavior.SingleRow and "top 1" mean only the first matching row is read,
				// and readFields copies its columns into this instance.
				reader.Read();
				readFields(reader);
            }
			finally {
				reader.Close();
			}
		}
		#endregion Retrieval
	
		#region ID retrieval
		/// <summary>
		/// Get the primary key of BinLocation record
		/// </summary>
		/// <param name="criteria">Search criteria.</param>
		[DebuggerStepThrough]
		public static Int32 GetID(string criteria) {
			// Empty joins and order leave out those clauses, so this runs "select top 1
			// idBinLocation from [_btblBINLocation] core where " followed by the criteria.
			return GetID(string.Empty, criteria, string.Empty);
		}
	
		/// <summary>
		//// Get the primary key of BinLocation record
		/// </summary>
		/// <param name="joins">joins</param>
		/// <param name="filters">Search criteria.</param>
		/// <param name="order">Order by clause.</param>
		/// <returns>-1 if none found</returns>
		[DebuggerStepThrough]
		public static Int32 GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblBINLocation");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased "core", so joins follow it directly and filters or order can
			// name core.column; filters and order must not be null, because their Length is read,
			// and an empty string leaves out that clause.
			SqlCommand cmd = new SqlCommand("select top 1 idBinLocation from [_btblBINLocation] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			id = cmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, which becomes -1; otherwise the boxed
			// key is unboxed to int.
			if (id == null) {
				return -1;
			}
			return (int)id;
		}
		#endregion ID retrieval
	
		#region List retrieval
	
		/// <summary>
		/// Gets a List of BinLocation records usings search filters
		/// </summary>
		/// <param name="filters">Filters.</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters) {
			// Passes an empty order, so rows come back in whatever order the server returns them.
			return List(joins, filters , string.Empty);
		}
		
		/// <summary>
		/// Gets a List of BinLocation records usings search filters
        /// </summary>
        /// <param name="filters">Filters.</param>
        /// <param name="order">Order by clause.</param>
		[DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblBINLocation");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The statement is built the same way as in GetID but selects every column, so the
			// DataTable gets one column per table column plus any the joins add.
			SqlCommand cmd = new SqlCommand("select * from [_btblBINLocation] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, which is why
			// no explicit null check or Open appears here.
			da.Fill(dt);
			return dt;
		}
	
		#endregion List retrieval
		
		#region Inserting	
		
		/// <summary>
		/// Insert BinLocation instance into _btblBINLocation database table
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblBINLocation");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();	
			// The column list and the values list both walk writableFields.FieldNames, so each
			// column lines up with its same-named parameter; with fields A and B the text reads
			// "insert into [_btblBINLocation] (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)"
			// followed by "select scope_identity()".
			sb.Append("insert into [_btblBINLocation] (\n");
			bool first = true;
			foreach(string fldName in writableFields.FieldNames) {
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append( $"{fldName}\n" );
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach(string fldName in writableFields.FieldNames) {
				if (first) sb.Append("\t @"); 
				else sb.Append("\t,@");
				sb.Append( $"{fldName}\n" );
				first = false;
			}
			// scope_identity() returns the identity generated by this insert in the current scope,
			// so the statement yields the new key as its scalar result.
			sb.Append(")\nselect scope_identity() ");
			cmd.CommandText = sb.ToString();
			foreach(string fldName in writableFields.FieldNames) {
				// A date equal to Defaults.NullDate is written as SQL NULL rather than as that
				// date; every other value is passed as it stands.
				if ((fields[fldName] is System.DateTime && (System.DateTime)fields[fldName] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + fldName , DBNull.Value );
				else cmd.Parameters.AddWithValue("@" + fldName , fields[fldName] );
			}
	
			if (conn == null) throw new EvolutionDatabaseException("Record (_btblBINLocation) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// cast; the key is stored through rawFields, a different collection from the
			// readOnlyFields used by the idBinLocation setter.
			rawFields[IDBINLOCATION] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion Inserting
	
		#region Writing
		/// <summary>
		/// Update BinLocation record in _btblBINLocation database table
		/// </summary>
		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblBINLocation");
			// With no modified fields nothing is sent at all, so the row-count check below never
			// fires for an unchanged instance.
			if (modifiedFields.Count == 0) return;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();	
			sb.Append("update [_btblBINLocation] set\n");
			bool firstModified = true;
			// Only modified columns appear in the SET list, so unchanged columns keep their
			// database values even if another writer has changed them.
			foreach(string fldName in modifiedFields.FieldNames) {
				if (firstModified) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append( $"{fldName} = @{fldName}\n" );
				firstModified = false;
			}
			sb.Append("where ");
			sb.Append("idBinLocation = @idBinLocation\n");
			cmd.CommandText = sb.ToString();
			foreach(string fldName in modifiedFields.FieldNames) {
				if ((fields[fldName] is System.DateTime && (System.DateTime)fields[fldName] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + fldName , DBNull.Value );
				else cmd.Parameters.AddWithValue("@" + fldName , fields[fldName] );
			}
			// The key parameter is added after the loop and matches the "@idBinLocation" in the
			// WHERE clause; it is read from fields, not readOnlyFields.
			cmd.Parameters.AddWithValue("@idBinLocation" , fields[IDBINLOCATION] );
	
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When Defaults.OutputSqlToStream is set, the command is handed to the stream instead
			// of run, so no row count is checked; otherwise a count of 0 means no row had this key
			// and an exception is thrown.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}	
		#endregion Writing
	
		#region Deleting
			
		/// <summary>
		/// Delete BinLocation instance
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocation");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();	
			sb.Append("delete from [_btblBINLocation] where ");
			bool first = true;
			// Every read-only field becomes an ANDed condition; with only idBinLocation read-only
			// the text is "delete from [_btblBINLocation] where idBinLocation = @idBinLocation\n".
			foreach(string fldName in readOnlyFields.FieldNames) {
				if (!first) sb.Append("\n\t and ");
				sb.Append( $"{fldName} = @{fldName}\n" );
				first = false;
			}
			cmd.CommandText = sb.ToString();
			foreach(string fldName in readOnlyFields.FieldNames) {
				// Unlike Insert and Update, no NullDate-to-DBNull mapping is applied here, so
				// read-only values are compared as they stand.
				cmd.Parameters.AddWithValue("@" + fldName , fields[fldName] );
			}
	
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, stream output replaces running the statement, and a count of 0 raises
			// an exception.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		/// <summary>
		/// Delete BinLocation record
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idBinLocation) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocation");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// Deletes by key alone without needing an instance, using a parameter rather than
			// formatting the value into the text.
			cmd.CommandText = "delete from [_btblBINLocation] \r\n\t\t\t\twhere idBinLocation = @idBinLocation ";
			cmd.Parameters.AddWithValue("@idBinLocation",idBinLocation);
	
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion Deleting
	
		#region Properties
	
		/// <summary>
		/// Reads and writes go through readOnlyFields, the same collection instance Delete builds
		/// its WHERE clause from.
		/// </summary>
		public int idBinLocation {
			get {
				return (int)readOnlyFields[IDBINLOCATION];
			}
			set {
				readOnlyFields[IDBINLOCATION] = value;
			}
		}
	
		public string cBinLocationName {
			get {
				return (string) fields[CBINLOCATIONNAME];
			}
			set {
				// Null is stored as an empty string, so the getter never returns null once a value
				// has been set this way.
				if (value == null) {
					fields[CBINLOCATIONNAME] = string.Empty;
					return;
				}
				// 125 characters are accepted and 126 or more throw, so an over-long name is
				// caught before any SQL runs.
				if (value.Length > 125)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinLocationName' in table '_btblBINLocation' accepts a maximum character length of 125.");
				fields[CBINLOCATIONNAME]= value;
			}
		}
	
		public string cBinLocationDescription {
			get {
				return (string) fields[CBINLOCATIONDESCRIPTION];
			}
			set {
				// Same rule as the name: null becomes empty text and the limit is 125 characters.
				if (value == null) {
					fields[CBINLOCATIONDESCRIPTION] = string.Empty;
					return;
				}
				if (value.Length > 125)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinLocationDescription' in table '_btblBINLocation' accepts a maximum character length of 125.");
				fields[CBINLOCATIONDESCRIPTION]= value;
			}
		}
	
		public int _btblBINLocation_iBranchID {
			get {
				return (int) fields[_BTBLBINLOCATION_IBRANCHID];
			}
			set {
				fields[_BTBLBINLOCATION_IBRANCHID]= value;
			}
		}
	
		/// <summary>
		/// These audit values have getters only, so code outside this class cannot set them through
		/// properties.
		/// </summary>
		public DateTime _btblBINLocation_dCreatedDate {
			get {
				// A database NULL is returned as Defaults.NullDate, the reverse of the mapping
				// Insert and Update apply, so callers compare against that value rather than
				// checking for DBNull.
				if (fields[_BTBLBINLOCATION_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[_BTBLBINLOCATION_DCREATEDDATE];
			}
		}
	
		public DateTime _btblBINLocation_dModifiedDate {
			get {
				if (fields[_BTBLBINLOCATION_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[_BTBLBINLOCATION_DMODIFIEDDATE];
			}
		}
	
		public int _btblBINLocation_iCreatedBranchID {
			get {
				return (int) fields[_BTBLBINLOCATION_ICREATEDBRANCHID];
			}
		}
	
		public int _btblBINLocation_iModifiedBranchID {
			get {
				return (int) fields[_BTBLBINLOCATION_IMODIFIEDBRANCHID];
			}
		}
	
		public int _btblBINLocation_iCreatedAgentID {
			get {
				return (int) fields[_BTBLBINLOCATION_ICREATEDAGENTID];
			}
		}
	
		public int _btblBINLocation_iModifiedAgentID {
			get {
				return (int) fields[_BTBLBINLOCATION_IMODIFIEDAGENTID];
			}
		}
	
		#endregion

		/// <summary>
		/// Clone this instance using memberwise cloning
		/// </summary>
		/// <returns>
		/// A copy of this instance.
		/// </returns>
		public override object Clone() {
			// MemberwiseClone copies the fieldManager reference, so without the next line the copy
			// and the original would share field storage and an edit to one would show in the
			// other.
			DBBinLocation retVal = MemberwiseClone() as DBBinLocation;	// cast is required as Clone returns 'new' object
			retVal.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			retVal.mapFieldManager();
			return retVal;
		}
	}
}
