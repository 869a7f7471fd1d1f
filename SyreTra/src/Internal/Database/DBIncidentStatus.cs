using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database { 
	/// <summary>
	/// This class represents a record in the table [_rtblIncidentStatus].
	/// </summary>
	/// <remarks>
	/// Do not change this class directly as it has been system-generated. If you must change this code, make sure you regenerate it.
	/// Warning: any source code written directly into this class will be overwritten during future refactors.
	/// </remarks>
	internal class DBIncidentStatus : RecordWrapperBase, ICacheable { 

		#region FIELD NAMES
		public const string TABLENAME = "_rtblIncidentStatus";
		public const string IDINCIDENTSTATUS = "idIncidentStatus";
		public const string CDESCRIPTION = "cDescription";
		public const string _RTBLINCIDENTSTATUS_IBRANCHID = "_rtblIncidentStatus_iBranchID";
		public const string _RTBLINCIDENTSTATUS_DCREATEDDATE = "_rtblIncidentStatus_dCreatedDate";
		public const string _RTBLINCIDENTSTATUS_DMODIFIEDDATE = "_rtblIncidentStatus_dModifiedDate";
		public const string _RTBLINCIDENTSTATUS_ICREATEDBRANCHID = "_rtblIncidentStatus_iCreatedBranchID";
		public const string _RTBLINCIDENTSTATUS_IMODIFIEDBRANCHID = "_rtblIncidentStatus_iModifiedBranchID";
		public const string _RTBLINCIDENTSTATUS_ICREATEDAGENTID = "_rtblIncidentStatus_iCreatedAgentID";
		public const string _RTBLINCIDENTSTATUS_IMODIFIEDAGENTID = "_rtblIncidentStatus_iModifiedAgentID";
		#endregion

		#region CONSTRUCTOR
		// -------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		// -------------------------------------------------------------------------
		public DBIncidentStatus() { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentStatus");
			fieldManager.Declare(IDINCIDENTSTATUS, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTSTATUS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDINCIDENTSTATUS, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _RTBLINCIDENTSTATUS_IBRANCHID;
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Create an instance of the IncidentStatus class using the primary key.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">The primary key idIncidentStatus is 0.</exception>
		/// <param name="idIncidentStatus"></param>
		// -------------------------------------------------------------------------
		public static DBIncidentStatus GetRecord(int idIncidentStatus) { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentStatus from PK");
			if (idIncidentStatus == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate IncidentStatus with idIncidentStatus == 0");
			}
			var record = new DBIncidentStatus();
			record.Get(idIncidentStatus);
			return record;
		}
		#endregion

		#region GET
		// -------------------------------------------------------------------------
		/// <summary>
		/// Retrieves the auto-increment record from the database based on the primary key field 'idIncidentStatus'.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">No record was found using idIncidentStatus.</exception>
		/// <param name="idIncidentStatus"></param>
		// -------------------------------------------------------------------------
		public override void Get(int idIncidentStatus) { 
			string filter = null;
			filter = string.Format(@"
				idIncidentStatus = {0} 
			", idIncidentStatus);
			Get(filter);
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Retrieves the first IncidentStatus record using criteria.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">No record was found using criteria.</exception>
		/// <exception cref="EvolutionDatabaseException">No records were found using criteria.</exception>
		/// <exception cref="EvolutionDatabaseException">Record cannot be retrieved! SqlConnection is null.</exception>
		/// <exception cref="EvolutionException">Cannot retrieve IncidentStatus record without criteria.</exception>
		/// <param name="criteria">The WHERE clause of the SQL query.</param>
		// -------------------------------------------------------------------------
		public override void Get(string criteria) { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentStatus");
			var cn = RecordWrapperBase.dbConn;
			var cmd = new SqlCommand(@"select top 1 * from [_rtblIncidentStatus] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _rtblIncidentStatus record without criteria");
			}
			cmd.CommandText += criteria;
			if (cn == null) {
				throw new EvolutionDatabaseException("Record (_rtblIncidentStatus) cannot be retrieved: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) { 
				cn.Open();
			}
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			var rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (rdr.HasRows == false){ 
				rdr.Close();
				throw new EvolutionDatabaseException("IncidentStatus record with '{0}' was not found.", criteria.Trim());
			}
			else{ 
				try{ 
					rdr.Read();
					readFields(rdr);
				}
				finally{ 
					rdr.Close();
				}
			}
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Retrieves the primary key ID of an IncidentStatus record.
		/// </summary>
		/// <param name="criteria">The WHERE clause in a SQL query.</param>
		/// <returns>If no record was found using criteria, returns -1.</returns>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public static int GetID(string criteria) { 
			return GetID(string.Empty, criteria, string.Empty);
		} 

		// -------------------------------------------------------------------------
		/// <summary>
		/// Retrieves the primary key ID of a IncidentStatus record.
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="joins"/> is <see langword="null" />. </exception>
		/// <exception cref="ArgumentNullException"><paramref name="filters"/> is <see langword="null" />. </exception>
		/// <exception cref="ArgumentNullException"><paramref name="order"/> is <see langword="null" />. </exception>
		/// <exception cref="EvolutionDatabaseException">Record cannot be retrieved! SqlConnection is null.</exception>
		/// <param name="joins">JOIN sections of an SQL query (optional).</param>
		/// <param name="filters">WHERE clause of an SQL query.</param>
		/// <param name="order">ORDER clause of an SQL query (optional).</param>
		/// <returns>If no record was found using critiera, returns -1.</returns>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentStatus");
			var cn = RecordWrapperBase.dbConn;
			var cmd = new SqlCommand(@"select top 1 idIncidentStatus from [_rtblIncidentStatus] core " + joins + (filters.Length > 0? " where " + filters : string.Empty) + (order.Length > 0? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (cn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object id = null;
			if (cn.State == ConnectionState.Closed) { 
				cn.Open();
			}
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			id = cmd.ExecuteScalar();
			// no record found
			if (id == null) {
				return -1;
			}
			else {
				return (int)id;
			}
		}

		// -------------------------------------------------------------------------
		///<summary>
		/// Returns a collection of IncidentStatus records - as a DataTable - using the SQL criteria.
		///</summary>
		///<param name="joins">JOIN sections of an SQL query (optional).</param>
		///<param name="filters">The WHERE clause of an SQL query.</param>
		///<returns>
		///<para>Returns a DataTable of IncidentStatus records based on the 'filters' SQL WHERE clause.</para>
		///</returns>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}

		// -------------------------------------------------------------------------
		///<summary>
		/// Returns a collection of IncidentStatus records - as a DataTable - using the SQL criteria.
		///</summary>
		///<param name="joins">JOIN sections of an SQL query (optional).</param>
		///<param name="filters">The WHERE clause of an SQL query.</param>
		///<param name="order">The ORDER clause of an SQL query (optional).</param>
		///<returns>
		///<para>Returns a DataTable of IncidentStatus records based on the 'filters' SQL WHERE clause.</para>
		///</returns>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentStatus");
			var cn = RecordWrapperBase.dbConn;
			var cmd = new SqlCommand(@"select * from [_rtblIncidentStatus] core " + joins + (filters.Length > 0? " where " + filters : string.Empty) + (order.Length > 0? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			var da = new SqlDataAdapter();
			var dt = new DataTable();
			da.SelectCommand = cmd;
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			da.Fill(dt);
			return dt;
		}

		#endregion

		#region INSERT/UPDATE/DELETE
		// -------------------------------------------------------------------------
		/// <summary>
		/// Inserts a new IncidentStatus record into the database.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Record (_rtblIncidentStatus) cannot be inserted! SqlConnection is null.</exception>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public void Insert() { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentStatus");
			var cn = RecordWrapperBase.dbConn;
			var cmd = new SqlCommand(string.Empty, cn);
			var sb = new StringBuilder();
			sb.Append("insert into " + "[_rtblIncidentStatus]" + " (\n");
			bool first = true;
			foreach (var fieldName in writableFields.FieldNames) {
				if (first) {
					sb.Append("\t ");
				}
				else { 
					sb.Append("\t,");
				}
				sb.Append(fieldName + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach (var fieldName in writableFields.FieldNames) {
				if (first) {
					sb.Append("\t @");
				}
				else { 
					sb.Append("\t,@");
				}
				sb.Append(fieldName + "\n");
				first = false;
			}
			sb.Append(")\nselect scope_identity() ");
			cmd.CommandText = sb.ToString();
			foreach (var fieldName in writableFields.FieldNames) {
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			if (cn == null) {
				throw new EvolutionDatabaseException("Record (_rtblIncidentStatus) cannot be inserted: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) { 
				cn.Open();
			}
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Set primary key of newly inserted record
			rawFields[IDINCIDENTSTATUS] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Updates the current database record.
		/// </summary>
		// The criteria used for the WHERE clause is the primary keys. If there are no affected records, an exception is thrown.
		/// <exception cref="EvolutionDatabaseException">Record cannot be updated! SqlConnection is null.</exception>
		/// <exception cref="EvolutionDatabaseException">No records affected.</exception>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public void Update() { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentStatus");
			if (modifiedFields.Count == 0) {
				return;
			}
			var cn = DatabaseContext.DBConnection;
			var cmd = new SqlCommand(string.Empty, cn);
			var sb = new StringBuilder();
			sb.Append("update " + "[_rtblIncidentStatus]" + " set\n");
			bool first = true;
			foreach (var fieldName in modifiedFields.FieldNames) {
				if (first) {
					sb.Append("\t ");
				}
				else { 
					sb.Append("\t,");
				}
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append(@"idIncidentStatus = @idIncidentStatus" + "\n");
			cmd.CommandText = sb.ToString();
			foreach (var fieldName in modifiedFields.FieldNames) {
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			cmd.Parameters.AddWithValue("@idIncidentStatus", fields[IDINCIDENTSTATUS]);
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (cn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) { 
				cn.Open();
			}
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if (cmd.ExecuteNonQuery() == 0) {
					// No records affected
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
	
		// -------------------------------------------------------------------------
		/// <summary>
		/// Deletes the current database record.
		/// </summary>
		/// <remarks>
		/// The criteria used for the WHERE clause is all read-only fields. If there are no affected records, an exception is thrown.
		/// </remarks>
		/// <exception cref="EvolutionDatabaseException">Record cannot be deleted! SqlConnection is null.</exception>
		/// <exception cref="EvolutionDatabaseException">No records affected.</exception>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public void Delete() { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentStatus");
			var cn = RecordWrapperBase.dbConn;
			var cmd = new SqlCommand(string.Empty, cn);
			var sb = new StringBuilder();
			sb.Append("delete from " + "[_rtblIncidentStatus]" + " where ");
			bool first = true;
			foreach (var fieldName in readOnlyFields.FieldNames) {
				if (!first) {
					sb.Append("\n\t and ");
				}
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sb.ToString();
			foreach (var fieldName in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (cn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) { 
				cn.Open();
			}
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if (cmd.ExecuteNonQuery() == 0) {
					// No records affected
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Deletes a IncidentStatus record from the database using the primary key fields specified in the parameters.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Record cannot be deleted! SqlConnection is null.</exception>
		/// <exception cref="EvolutionDatabaseException">No records affected.</exception>
		/// <param name="idIncidentStatus"></param>
		// -------------------------------------------------------------------------
		[DebuggerStepThrough]
		public static void Delete(int idIncidentStatus) { 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentStatus");
			var cn = RecordWrapperBase.dbConn;
			var cmd = new SqlCommand(string.Empty, cn);
			cmd.CommandText = 
@"delete from [_rtblIncidentStatus] 
				where idIncidentStatus = @idIncidentStatus ";
			cmd.Parameters.AddWithValue("@idIncidentStatus", idIncidentStatus);
			if (cn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) { 
				cn.Open();
			}
			// Assign transaction object for current transaction (if any)
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			}
			else {
				if (cmd.ExecuteNonQuery() == 0) {
					// No records affected
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		#endregion

		#region PROPERTIES
 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get/set the value in the database field '[_rtblIncidentStatus].[idIncidentStatus]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public int idIncidentStatus { 
			get { return (int)readOnlyFields[IDINCIDENTSTATUS]; }
			set { readOnlyFields[IDINCIDENTSTATUS] = value; }
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get/set the value in the database field '[_rtblIncidentStatus].[cDescription]'.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Property value could not be set. Database field 'cDescription' in table '_rtblIncidentStatus' accepts a maximum character length of 32.</exception>
		// -------------------------------------------------------------------------
		public string cDescription { 
			get { return (string)fields[CDESCRIPTION]; }
			set { 
				if (value == null){ 
					fields[CDESCRIPTION] = string.Empty;
				}
				else { 
					if (value.Length > 32) {
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentStatus' accepts a maximum character length of 32.");
					}
				}
				fields[CDESCRIPTION] = value ?? string.Empty;
			}
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get/set the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_iBranchID]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public int _rtblIncidentStatus_iBranchID { 
			get { return (int)fields[_RTBLINCIDENTSTATUS_IBRANCHID]; }
			set { fields[_RTBLINCIDENTSTATUS_IBRANCHID] = value; }
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_dCreatedDate]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public DateTime _rtblIncidentStatus_dCreatedDate { 
			get { 
				if (fields[_RTBLINCIDENTSTATUS_DCREATEDDATE] == System.DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)fields[_RTBLINCIDENTSTATUS_DCREATEDDATE];
			}
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_dModifiedDate]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public DateTime _rtblIncidentStatus_dModifiedDate { 
			get { 
				if (fields[_RTBLINCIDENTSTATUS_DMODIFIEDDATE] == System.DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)fields[_RTBLINCIDENTSTATUS_DMODIFIEDDATE];
			}
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_iCreatedBranchID]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public int _rtblIncidentStatus_iCreatedBranchID { 
			get { return (int)fields[_RTBLINCIDENTSTATUS_ICREATEDBRANCHID]; }
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_iModifiedBranchID]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public int _rtblIncidentStatus_iModifiedBranchID { 
			get { return (int)fields[_RTBLINCIDENTSTATUS_IMODIFIEDBRANCHID]; }
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_iCreatedAgentID]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public int _rtblIncidentStatus_iCreatedAgentID { 
			get { return (int)fields[_RTBLINCIDENTSTATUS_ICREATEDAGENTID]; }
		}

 		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the value in the database field '[_rtblIncidentStatus].[_rtblIncidentStatus_iModifiedAgentID]'.
		/// </summary>
		// -------------------------------------------------------------------------
		public int _rtblIncidentStatus_iModifiedAgentID { 
			get { return (int)fields[_RTBLINCIDENTSTATUS_IMODIFIEDAGENTID]; }
		}

		#endregion

		#region OVERRIDES
		public override object Clone() { 
			var cloned = MemberwiseClone() as DBIncidentStatus;
			cloned.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			cloned.mapFieldManager();
			return cloned;
		}
		#endregion

	}
}
