/*
 * Maps one row of the batch checkout table to a typed object and carries out the reads and writes
 * for it. The constructor declares every column with a default value. After that, Get fills an
 * instance, and GetRecord wraps construction plus Get. GetID and List query without an instance,
 * while Insert, Update and Delete write the instance's field collections back to the table. Every
 * command uses a static connection rather than per-instance state, opens it only if it is closed,
 * and joins DatabaseContext.DBTransaction whenever one is set. An instance needs its key, from Get
 * or Insert, before Update or Delete can target its row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{

	/// <summary>
	/// Encapsulation of a Database Records
	/// </summary>
	internal class DBBatchCheckout : SyreTra.Internal.Database.RecordWrapperBase, SyreTra.ICacheable
	{
    
	/// <summary>
	/// The constructor hands this name to the base class through tableName; the SQL text in this
	/// class writes the table name out literally.
	/// </summary>
	public const string TABLENAME = "_btblBatchCheckout";

	#region Fields

	public const string IDBATCHCHECKOUT = "idBatchCheckout";
	public const string CBATCHCLASS = "cBatchClass";
	public const string IBATCHID = "iBatchID";
	public const string CNETWORKUSER = "cNetworkUser";
	public const string CAGENTNAME = "cAgentName";
	public const string CCHECKOUTGUID = "cCheckoutGUID";
	public const string BINCLUDEOPENBATCHES = "bIncludeOpenBatches";
	public const string _BTBLBATCHCHECKOUT_IBRANCHID = "_btblBatchCheckout_iBranchID";
	public const string _BTBLBATCHCHECKOUT_DCREATEDDATE = "_btblBatchCheckout_dCreatedDate";
	public const string _BTBLBATCHCHECKOUT_DMODIFIEDDATE = "_btblBatchCheckout_dModifiedDate";
	public const string _BTBLBATCHCHECKOUT_ICREATEDBRANCHID = "_btblBatchCheckout_iCreatedBranchID";
	public const string _BTBLBATCHCHECKOUT_IMODIFIEDBRANCHID = "_btblBatchCheckout_iModifiedBranchID";
	public const string _BTBLBATCHCHECKOUT_ICREATEDAGENTID = "_btblBatchCheckout_iCreatedAgentID";
	public const string _BTBLBATCHCHECKOUT_IMODIFIEDAGENTID = "_btblBatchCheckout_iModifiedAgentID";

		#endregion


		#region Properties

		/// <summary>
		/// Unlike the other properties, the key is kept in readOnlyFields. The int cast relies on
		/// the stored value being a boxed int, as the declared default 0 is.
		/// </summary>
		public int idBatchCheckout {
			get {
				return (int)readOnlyFields[IDBATCHCHECKOUT];
			}
			set {
				readOnlyFields[IDBATCHCHECKOUT] = value;
			}
		}

			
		public string cBatchClass {
			get {
				return (string)fields[CBATCHCLASS];
			}
			set { 
				// A null value is stored as an empty string, so the getter does not hand back null
				// for values set here. The limit matches the column width: a 33-character value
				// throws and leaves the previous value in place.
				if (value==null) {
					fields[CBATCHCLASS] = string.Empty; 
					return;
				}
				if (value.Length > 32) throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field 'cBatchClass' in table '_btblBatchCheckout' accepts a maximum character length of 32.");
				fields[CBATCHCLASS] = value;
			}
		}

			
		/// <summary>
		/// The getter uses Convert.ToInt64 rather than a cast, so any boxed numeric type is
		/// accepted; the int properties cast directly and would throw InvalidCastException on a
		/// boxed long.
		/// </summary>
		public long iBatchID {
			get {
				return Convert.ToInt64(fields[IBATCHID]);
			}
			set { 
				fields[IBATCHID] = value;
			}
		}

			
		public string cNetworkUser {
			get {
				return (string)fields[CNETWORKUSER];
			}
			set { 
				if (value==null) {
					fields[CNETWORKUSER] = string.Empty; 
					return;
				}
				if (value.Length > 32) throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field 'cNetworkUser' in table '_btblBatchCheckout' accepts a maximum character length of 32.");
				fields[CNETWORKUSER] = value;
			}
		}

			
		public string cAgentName {
			get {
				return (string)fields[CAGENTNAME];
			}
			set { 
				if (value==null) {
					fields[CAGENTNAME] = string.Empty; 
					return;
				}
				// cAgentName and cCheckoutGUID allow 50 characters, against 32 for cBatchClass and
				// cNetworkUser.
				if (value.Length > 50) throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field 'cAgentName' in table '_btblBatchCheckout' accepts a maximum character length of 50.");
				fields[CAGENTNAME] = value;
			}
		}

			
		public string cCheckoutGUID {
			get {
				return (string)fields[CCHECKOUTGUID];
			}
			set { 
				if (value==null) {
					fields[CCHECKOUTGUID] = string.Empty; 
					return;
				}
				if (value.Length > 50) throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field 'cCheckoutGUID' in table '_btblBatchCheckout' accepts a maximum character length of 50.");
				fields[CCHECKOUTGUID] = value;
			}
		}

			
		public bool bIncludeOpenBatches {
			get {
				return (bool)fields[BINCLUDEOPENBATCHES];
			}
			set { 
				fields[BINCLUDEOPENBATCHES] = value;
			}
		}

			
		public int _btblBatchCheckout_iBranchID {
			get {
				return (int)fields[_BTBLBATCHCHECKOUT_IBRANCHID];
			}
			set { 
				fields[_BTBLBATCHCHECKOUT_IBRANCHID] = value;
			}
		}

			
		public DateTime _btblBatchCheckout_dCreatedDate {
			get {
 				// DBNull becomes Defaults.NullDate here, and Insert and Update turn NullDate back
 				// into DBNull, so a missing date survives a read-then-write round trip.
 				if (fields[_BTBLBATCHCHECKOUT_DCREATEDDATE] == System.DBNull.Value) return SyreTra.Defaults.NullDate;
				return (DateTime)fields[_BTBLBATCHCHECKOUT_DCREATEDDATE];
			}
		}

			
		public DateTime _btblBatchCheckout_dModifiedDate {
			get {
 				if (fields[_BTBLBATCHCHECKOUT_DMODIFIEDDATE] == System.DBNull.Value) return SyreTra.Defaults.NullDate;
				return (DateTime)fields[_BTBLBATCHCHECKOUT_DMODIFIEDDATE];
			}
		}

			
		/// <summary>
		/// The created and modified branch and agent IDs have getters only and cannot be set
		/// through this class.
		/// </summary>
		public int _btblBatchCheckout_iCreatedBranchID {
			get {
				return (int)fields[_BTBLBATCHCHECKOUT_ICREATEDBRANCHID];
			}
		}

			
		public int _btblBatchCheckout_iModifiedBranchID {
			get {
				return (int)fields[_BTBLBATCHCHECKOUT_IMODIFIEDBRANCHID];
			}
		}

			
		public int _btblBatchCheckout_iCreatedAgentID {
			get {
				return (int)fields[_BTBLBATCHCHECKOUT_ICREATEDAGENTID];
			}
		}

			
		public int _btblBatchCheckout_iModifiedAgentID {
			get {
				return (int)fields[_BTBLBATCHCHECKOUT_IMODIFIEDAGENTID];
			}
		}

		
		#endregion	

		#region Constructor
		
		/// <summary>
		/// Initialize a new DBBatchCheckout object.
		/// </summary>
		public DBBatchCheckout() 
		{
			#region Trace
			// Trace the constructor
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BatchCheckout");
			#endregion
			// Declare the fields
			fieldManager.Declare(IDBATCHCHECKOUT, 0);
			// Each default fixes the boxed type that the getters cast to: 0L for iBatchID, an int
			// 0 for the IDs, false for the flag and NullDate for the dates.
			fieldManager.Declare(CBATCHCLASS, string.Empty);
			fieldManager.Declare(IBATCHID, 0L);
			fieldManager.Declare(CNETWORKUSER, string.Empty);
			fieldManager.Declare(CAGENTNAME, string.Empty);
			fieldManager.Declare(CCHECKOUTGUID, string.Empty);
			fieldManager.Declare(BINCLUDEOPENBATCHES, false);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_IBRANCHID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_IMODIFIEDAGENTID, 0);
			// Set the ReadOnly fields

			fieldManager.Declare(IDBATCHCHECKOUT, 0, true);
			// The table name and branch column are handed to the base class. Just above, the key
			// is declared a second time with a true argument.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _BTBLBATCHCHECKOUT_IBRANCHID;
		}
		#endregion

		#region Factory Methods
		
		/// <summary>
		/// Retrieve a new DBBatchCheckout object
		/// </summary>
		public static DBBatchCheckout GetRecord(int idBatchCheckout) {
			#region Trace
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BatchCheckout from PK");
			#endregion
			// An id of 0 is rejected before any database work. A non-zero id that matches no row
			// fails later inside Get with a not-found exception, so the caller receives either a
			// populated instance or an exception.
			if (idBatchCheckout == 0) throw new SyreTra.EvolutionDatabaseException("Cannot instantiate BatchCheckout with idBatchCheckout == 0");
			DBBatchCheckout newInstance = new DBBatchCheckout();
			newInstance.Get(idBatchCheckout);
			return newInstance;
		}
		#endregion

		#region GetMethods

		/// <summary>
		/// Refresh the Database Object data into the structure
		/// </summary>
		/// <param name="idBatchCheckout">ID of record to retrieve</param>
		public override void Get(int idBatchCheckout)
		{
			String where = null;

			where = string.Format(@"
				idBatchCheckout = {0} 
			", idBatchCheckout);

			// Example: id 42 produces the criteria "idBatchCheckout = 42" wrapped in whitespace,
			// and Get(string) appends that after "where".
			Get(where);
		}

		/// <summary>
		/// Refresh the Database Object data into the structure
		/// </summary>
		public override void Get(string criteria)
		{
			#region Trace
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblBatchCheckout");
			#endregion
			// Get the connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Create the command
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblBatchCheckout] where ", dbConn);
			// Every command in this class takes its timeout from
			// DatabaseContext.DefaultCommandTimeout.
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throw before execution, because the command text ends in
			// "where " and would not be valid SQL without them.
			if (string.IsNullOrEmpty(criteria)) throw new SyreTra.EvolutionException("Cannot retrieve _btblBatchCheckout record without criteria");
			cmd.CommandText = cmd.CommandText + criteria;

			// Open the connection
			if (dbConn == null) throw new SyreTra.EvolutionDatabaseException("Record (_btblBatchCheckout) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when closed and is not closed afterwards, so later
			// calls reuse it. Joining the transaction below lets this read see uncommitted writes
			// made in the same transaction.
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();

			// Enlist this command in the transaction
			if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;

			// Retrieve the data
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// Check existence of data
				if (!dr.HasRows) { 
				// The reader is closed before throwing. Otherwise it would block further commands
				// on the same connection, unless Multiple Active Result Sets is enabled.
				dr.Close();
				// The criteria are trimmed so that the whitespace from Get(int)'s formatted string
				// doesn't appear in the message.
				throw new SyreTra.EvolutionDatabaseException("BatchCheckout record with '{0}' was not found.", criteria.Trim());
			}
		
			try {
				// Read moves onto the single row and readFields copies its columns into the field
				// collections. The finally block closes the reader even when readFields throws.
				dr.Read();
				readFields(dr);
			}
			finally {
				dr.Close();
			}
		}
		#endregion	

		#region FindMethods

        /// <summary>
        /// Select a single ID using the criteria specified.
        /// </summary>
        /// <param name="criteria">String containing a Where clause to use to limit the select</param>
        /// <returns>ID of found BatchCheckout</returns>
        [DebuggerStepThrough]
        public static int GetID(string criteria) {
			// The criteria become the filter, with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Select a single ID using the criteria specified.
		/// </summary>
		/// <param name="joins">Joins to other tables</param>
		/// <param name="filters">Filter on the records to retrieve</param>
		/// <param name="order">Order in which to retrieve the joinned records</param>
        /// <returns>ID of found BatchCheckout</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			#region Trace
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblBatchCheckout");
			#endregion
			// Get the connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Create the command
			SqlCommand cmd = new SqlCommand(
				"select top 1 idBatchCheckout" +
				" from [_btblBatchCheckout] core " + joins + 
				(filters.Length>0?" where "+filters:string.Empty) +
				(order.Length>0?" order by "+order:string.Empty),
				dbConn);
			// The table is aliased as core, so joins, filters and order can qualify its columns as
			// core.column. joins is appended as given and must carry its own join keyword.
			// Example: empty joins, filters "iBatchID = 7" and order "idBatchCheckout desc" give
			// "select top 1 idBatchCheckout from [_btblBatchCheckout] core  where iBatchID = 7
			// order by idBatchCheckout desc". filters and order must not be null because their
			// Length is read, whereas a null joins simply concatenates as empty.
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
			// Open the connection
			if (dbConn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object itemCount = null;
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, which becomes -1. A match is unboxed
			// as int, so the id column must come back as an int.
			itemCount = cmd.ExecuteScalar();
			if (itemCount == null) 
				return -1;
			else
				return (int)itemCount;
		}


        #endregion

		#region ListMethods

		/// <summary>
		/// Select a list of records using the criteria specified.
		/// </summary>
		/// <param name="joins">Joins to other tables</param>
		/// <param name="filters">Filter on the records to retrieve</param>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters) {
			// No ordering is applied, so row order is whatever the server returns.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Select a list of records using the criteria specified.
		/// </summary>
		/// <param name="joins">Joins to other tables</param>
		/// <param name="filters">Filter on the records to retrieve</param>
		/// <param name="order">Order in which to retrieve the joinned records</param>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order) {
			#region Trace
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblBatchCheckout");
			#endregion
			// Get the connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Create the command
			SqlCommand cmd = new SqlCommand(
				"select *" +
				" from [_btblBatchCheckout] core " + joins + 
				(filters.Length>0?" where "+filters:string.Empty) +
				(order.Length>0?" order by "+order:string.Empty),
				dbConn);
			// The query has the same shape as GetID's but selects every column and every matching
			// row.
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
			System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable tbl = new System.Data.DataTable();
			adp.SelectCommand = cmd;
            if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;

            // Fill opens the connection itself when it is closed and closes it again afterwards.
            // When no rows match, the table is empty but still has the query's columns.
            adp.Fill(tbl);
			return tbl;
		}

        #endregion

		#region InsertMethods

		/// <summary>
		/// Insert the contents of DBBatchCheckout into the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() {
			#region Trace
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblBatchCheckout");
			#endregion
			// Get the connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Create the command
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder strSql = new StringBuilder();

			// The statement names every writable field, both as a column and as a same-named
			// parameter, and ends by selecting the new identity.
			strSql.Append("insert into [_btblBatchCheckout] (\n");

			bool first = true;

			// The column loop and the values loop enumerate writableFields.FieldNames in the same
			// way, so column i pairs with @parameter i. The first flag puts a space instead of a
			// comma before the first entry. With fields A and B this yields "(\n\t A\n\t,B\n)" and
			// then "values (\n\t @A\n\t,@B\n)".
			foreach (string f in this.writableFields.FieldNames) {
				if (first) 	
					strSql.Append("\t "); 
				else 
					strSql.Append("\t,");
				
				strSql.Append(f + "\n");
				first = false;
			}

			strSql.Append(")\nvalues (\n");
			first = true;

			foreach (string f in this.writableFields.FieldNames) {
				if (first) 
					strSql.Append("\t @"); 
				else 
					strSql.Append("\t,@");
				
				strSql.Append(f + "\n");
				first = false;
			}

			// scope_identity returns the identity generated by this insert in the same scope, as a
			// decimal value, which Convert.ToInt32 below converts.
			strSql.Append(")\nselect scope_identity() ");

			cmd.CommandText = strSql.ToString();

			foreach (string f in this.writableFields.FieldNames) {
                // NullDate is written as DBNull, so an unset date is stored as NULL rather than as
                // that sentinel date.
                if (fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + f, System.DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + f, fields[f]);
            }

			// Open the connection
			if (dbConn == null) throw new SyreTra.EvolutionDatabaseException("Record (_btblBatchCheckout) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;
			// The new key is stored through rawFields, leaving the instance ready for Update or
			// Delete against the row it just created.
			rawFields[IDBATCHCHECKOUT] = Convert.ToInt32(cmd.ExecuteScalar());

		}
		#endregion
			
		#region UpdateMethods

		/// <summary>
		/// Update the contents of DBBatchCheckout in the database
		/// </summary>
		[DebuggerStepThrough]
		public void Update() {
			#region Trace
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblBatchCheckout");
			#endregion

            // When nothing was modified, the method returns without touching the database and
            // without raising an error.
            if (modifiedFields.Count == 0)
                return;

			// Get the connection
			SqlConnection dbConn = Database.DatabaseContext.DBConnection;
			// Create the command
			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder strSql = new StringBuilder();

			strSql.Append("update [_btblBatchCheckout] set\n");

			bool first = true;
            // Only modified fields go into the SET list. For fields A and B the text becomes
            // "update [...] set\n\t A = @A\n\t,B = @B\nwhere idBatchCheckout = @idBatchCheckout".
            foreach (string f in this.modifiedFields.FieldNames) {
				if (first) 	
					strSql.Append("\t "); 
				else 
					strSql.Append("\t,");
				
				strSql.Append(f + " = @" + f + "\n");
				first = false;
			}

			strSql.Append("where ");

			// Indicate the PrimaryKey for the where clause
			strSql.Append("idBatchCheckout = @idBatchCheckout\n");

			cmd.CommandText = strSql.ToString();

            foreach (string f in this.modifiedFields.FieldNames) {
                if (fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + f, System.DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + f, fields[f]);
            }

			// The key parameter is added separately from the loop, using the instance's current
			// key value, and the where clause matches the row on it.
			cmd.Parameters.AddWithValue("@idBatchCheckout", fields[IDBATCHCHECKOUT]);

			// Enlist this command in the transaction
			if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;

			// Open the connection
			if (dbConn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();

			// With OutputSqlToStream set, the command goes to AddCommandToStream instead of being
			// executed, so the rows-affected check does not run.
			if (SyreTra.Defaults.OutputSqlToStream)
				SyreTra.Defaults.AddCommandToStream(cmd);
			else {
				// When no row matches the key, the method throws rather than silently doing
				// nothing.
				if (cmd.ExecuteNonQuery() == 0) {
					throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion	
			
		#region DeleteMethods

		/// <summary>
		/// Delete the contents of DBBatchCheckout from the database
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() {
			#region Trace
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBatchCheckout");
			#endregion
			// Get the connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Create the command
			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder strSql = new StringBuilder();

			strSql.Append("delete from [_btblBatchCheckout] where ");

			bool first = true;

			// The where clause ANDs an equality test for each read-only field. With only the key
			// declared read-only it becomes "idBatchCheckout = @idBatchCheckout".
			foreach (string f in readOnlyFields.FieldNames) {
				if (!first) 
					strSql.Append("\n\t and ");
				
				strSql.Append(f + " = @" + f + "\n");
				first = false;
			}

			cmd.CommandText = strSql.ToString();

			foreach (string f in readOnlyFields.FieldNames) {
				// Parameter values come from fields using the same names as the clause above.
				cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}

			// Open the connection
			if (dbConn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;

			// Write to stream if needed
			if (Defaults.OutputSqlToStream) {
				// As in Update, streaming replaces execution and skips the rows-affected check.
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Delete the contents of DBBatchCheckout from the database
		/// </summary>
		/// <param name="idBatchCheckout">Parameter of type int</param>
		[DebuggerStepThrough]
		public static void Delete(int idBatchCheckout) {
			#region Trace
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBatchCheckout");
			#endregion
			// Get the connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Create the command
			SqlCommand cmd = new SqlCommand("", dbConn);
			// This static form deletes by id without loading a record first; it is otherwise the
			// same as the instance Delete, including the streaming and zero-row behaviour.
			cmd.CommandText = @"delete from [_btblBatchCheckout] 
				where idBatchCheckout = @idBatchCheckout ";
			cmd.Parameters.AddWithValue("@idBatchCheckout", idBatchCheckout);

			// Open the connection
			if (dbConn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (SyreTra.Internal.Database.DatabaseContext.DBTransaction != null) 
                cmd.Transaction = SyreTra.Internal.Database.DatabaseContext.DBTransaction;
			cmd.CommandTimeout = SyreTra.Internal.Database.DatabaseContext.DefaultCommandTimeout;

			// Write to stream if needed
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Cloning

		/// <summary>
		/// Clone this DBBatchCheckout object
		/// </summary>
		public override object Clone() {
			// MemberwiseClone is shallow, so the clone would share fieldManager. It is given a
			// cloned manager, and then mapFieldManager runs on the clone once the clone holds its
			// own manager.
			DBBatchCheckout clone = this.MemberwiseClone() as DBBatchCheckout;
            clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
