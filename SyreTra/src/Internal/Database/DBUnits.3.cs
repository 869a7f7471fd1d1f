using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Units database wrapper class
	/// </summary> 
	internal class DBUnits : RecordWrapperBase, ICacheable {
		#region constants
		/// <summary>
		/// Table name for Units (value = "_etblUnits")
		/// </summary>
		public const string TABLENAME = "_etblUnits";
		/// <summary>
		/// Primary key field name for Units (value = "idUnits")
		/// </summary>
		public const string IDUNITS = "idUnits";
		/// <summary>
		/// Name field name for Units (value = "cUnitCode")
		/// </summary>
		public const string CUNITCODE = "cUnitCode";
		/// <summary>
		/// Description field name for Units (value = "cUnitDescription")
		/// </summary>
		public const string CUNITDESCRIPTION = "cUnitDescription";
		/// <summary>
		/// Holds unit type eg units(1) kgs(3)
		/// </summary>
		public const string IUNITCATEGORYID = "iUnitCategoryID";
		/// <summary>
		/// If true Round up (down moving to an integer (eg 0.5 tags -&gt; 2 tags)
		/// </summary>
		public const string BUNITROUNDUP = "bUnitRoundUp";
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary>
		public const string _ETBLUNITS_IBRANCHID = "_etblUnits_iBranchID";
		/// <summary>
		/// Timestamp of record creation
		/// </summary>
		public const string _ETBLUNITS_DCREATEDDATE = "_etblUnits_dCreatedDate";
		/// <summary>
		/// Timestamp of last modification
		/// </summary>
		public const string _ETBLUNITS_DMODIFIEDDATE = "_etblUnits_dModifiedDate";
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary>
		public const string _ETBLUNITS_ICREATEDBRANCHID = "_etblUnits_iCreatedBranchID";
		/// <summary>
		/// Modified at branch FK reference (branch.idBranch)
		/// </summary>
		public const string _ETBLUNITS_IMODIFIEDBRANCHID = "_etblUnits_iModifiedBranchID";
		/// <summary>
		/// Created at branch FK reference (Agents.idAgents)
		/// </summary>
		public const string _ETBLUNITS_ICREATEDAGENTID = "_etblUnits_iCreatedAgentID";
		/// <summary>
		/// Modified at branch FK reference (Agents.idAgents)
		/// </summary>
		public const string _ETBLUNITS_IMODIFIEDAGENTID = "_etblUnits_iModifiedAgentID";
		#endregion
		#region Constructor
		/// <summary>
		/// An empty Units record.<br></br>   
		/// </summary> 
		public DBUnits() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Units");

			fieldManager.Declare(IDUNITS, 0);
			fieldManager.Declare(CUNITCODE, string.Empty);
			fieldManager.Declare(CUNITDESCRIPTION, string.Empty);
			fieldManager.Declare(IUNITCATEGORYID, 0);
			fieldManager.Declare(BUNITROUNDUP, false);
			fieldManager.Declare(_ETBLUNITS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLUNITS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDUNITS, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _ETBLUNITS_IBRANCHID;
		}
		#endregion
		#region Static methods
		/// <summary>
		/// Static method to return a new instance of Units by primary key value (idUnits)
		/// </summary> 
		/// <param name = "idUnits">Primary key for Units record to return</param> 
		public static DBUnits GetRecord(int idUnits) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Units from PK");

			//primary key of zero is illegal!
			if (idUnits == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate Units with idUnits == 0");
			}

			DBUnits rec = new DBUnits();
			rec.Get(idUnits);

			return rec;
		}
		#endregion
		#region Instance methods
		/// <summary>
		/// Fetch Units record from Database using Primary key (idUnits)
		/// </summary> 
		/// <param name = "idUnits">Primary key for Units record to return</param> 
		public override void Get(int idUnits) {
			string criteria = null;
			criteria = String.Format(@"
				idUnits = {0} 
			",
				idUnits);
			Get(criteria);
		}
		/// <summary>
		/// Fetch Units record from Database using user-defined criteria statement.  
		/// Method will throw an Exception if record can't be found.
		/// </summary> 
		/// <param name = "criteria">A valid SQL "where clause" used to fetch the data</param> 
		public override void Get(string criteria) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblUnits");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
					"select top 1 * from [_etblUnits] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _etblUnits record without criteria");
			}
			cmd.CommandText += criteria;

			if (conn != null) {
				if (conn.State == System.Data.ConnectionState.Closed) conn.Open();

				if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
				if (!rdr.HasRows) {
					rdr.Close();
					throw new EvolutionDatabaseException("Units record with '{0}' was not found.", criteria.Trim());
				}
				try {
					rdr.Read();
					//populate the fields and the foreign key relations
					readFields(rdr);
				}
				finally {
					rdr.Close();
				}
			} else {
				throw new EvolutionDatabaseException("Record (_etblUnits) cannot be retrieved: database connection has not been initialised.");
			}
		}


		/// <summary>
		/// Return the first Units ID matched by user-defined filter criteria
		/// </summary> 
		/// <param name = "criteria">Criteria to select first matching Uniuts ID</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		/// Return the first Units ID matched by user-defined filter and 'order by' criteria
		/// </summary> 
		/// <param name = "joins">User defined SQL JOIN clauses used to fetch the data</param> 
		/// <param name = "filters">User defined filter criteria used to fetch the data</param> 
		/// <param name = "order">Specific order of records to allow Top X queries</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblUnits");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
					"select top 1 idUnits from [_etblUnits] core "
					+ joins
					+ (filters.Length > 0 ? " where " + filters : string.Empty)
					+ (order.Length > 0 ? " order by " + order : string.Empty),
					conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;


			if (conn.State == System.Data.ConnectionState.Closed) {
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			result = cmd.ExecuteScalar();

			if (result == null) {
				return -1;
			} else {
				return (int)result;
			}
		}

		/// <summary>
		/// Return a table of Units ID matched by user-defined filter and 'order by' criteria
		/// </summary> 
		/// <param name = "joins">User defined SQL JOIN clauses used to fetch the data</param> 
		/// <param name = "filters">User defined filter criteria used to fetch the data</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// Return a table of Units ID matched by user-defined filter and 'order by' criteria
		/// </summary> 
		/// <param name = "joins">User defined SQL JOIN clauses used to fetch the data</param> 
		/// <param name = "filters">User defined filter criteria used to fetch the data</param> 
		/// <param name = "order">Specific order of records to allow Top X queries</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblUnits");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
					"select * from [_etblUnits] core "
					+ joins
					+ (filters.Length > 0 ? " where " + filters : string.Empty)
					+ (order.Length > 0 ? " order by " + order : string.Empty),
					conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable tbl = new DataTable();
			da.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			//fill the data table
			da.Fill(tbl);
			return tbl;
		}
		/// <summary>
		/// Insert a new record into Database
		/// </summary> 
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblUnits");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("insert into [_etblUnits] (\n");
			bool isFirst = true;
			foreach (string fld in writableFields.FieldNames) {
				if (isFirst) {
					strSQL.Append("\t ");
				} else {
					strSQL.Append("\t,");
				}
				strSQL.Append(fld + "\n");
				isFirst = false;
			}

			strSQL.Append(")\nvalues (\n");

			isFirst = true;
			foreach (string fld in writableFields.FieldNames) {
				if (isFirst) {
					strSQL.Append("\t @");
				} else {
					strSQL.Append("\t,@");
				}
				strSQL.Append(fld + "\n");
				isFirst = false;
			}

			strSQL.Append(")\nselect scope_identity() ");

			cmd.CommandText = strSQL.ToString();

			foreach (string fld in writableFields.FieldNames) {
				if (fields[fld] is DateTime && (DateTime)fields[fld] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fld, DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + fld, fields[fld]);
				}
			}

			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_etblUnits) cannot be inserted: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDUNITS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		/// <summary>
		/// Update existing record with Primary Key 'idUnits' in Database
		/// </summary> 
		[System.Diagnostics.DebuggerStepThrough]
		public void Update() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblUnits");
			if (modifiedFields.Count == 0) {
				return;
			}
			;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("update [_etblUnits] set\n");

			bool isFirst = true;
			foreach (string fld in modifiedFields.FieldNames) {
				if (isFirst) {
					strSQL.Append("\t ");
				} else {
					strSQL.Append("\t,");
				}
				strSQL.Append(fld + " = @" + fld + "\n");
				isFirst = false;
			}

			strSQL.Append("where ");
			strSQL.Append("idUnits = @idUnits\n");

			cmd.CommandText = strSQL.ToString();

			foreach (string fld in modifiedFields.FieldNames) {
				if (fields[fld] is DateTime && (DateTime)fields[fld] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fld, DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + fld, fields[fld]);
				}
			}

			cmd.Parameters.AddWithValue("@idUnits", fields[IDUNITS]);

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion
		#region Simple Properties
		/// <summary>
		/// Unique system identifier
		/// </summary> 
		public int idUnits {
			get { return (int)readOnlyFields[IDUNITS]; }
			set {
				//ok to insert custom (existing) primary keys
				readOnlyFields[IDUNITS] = value;
			}
		}
		/// <summary>
		/// Human readable unit type (eg tags)
		/// </summary> 
		public string cUnitCode {
			get {
				return (string)fields[CUNITCODE];
			}
			set {
				if (value == null) {
					fields[CUNITCODE] = string.Empty;
				} else {
					if (value.Length > 10) {
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUnitCode' in table '_etblUnits' accepts a maximum character length of 10.");
					} else {
						fields[CUNITCODE] = value;
					}
				}
			}
		}
		/// <summary>
		/// Human readable unit type description
		/// </summary> 
		public string cUnitDescription {
			get {
				return (string)fields[CUNITDESCRIPTION];
			}
			set {
				if (value == null) {
					fields[CUNITDESCRIPTION] = string.Empty;
				} else {
					if (value.Length > 50) {
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUnitDescription' in table '_etblUnits' accepts a maximum character length of 50.");
					} else {
						fields[CUNITDESCRIPTION] = value;
					}
				}
			}
		}
		/// <summary>
		/// Holds unit type eg units(1) kgs(3)
		/// </summary> 
		public int iUnitCategoryID {
			get {
				return (int)fields[IUNITCATEGORYID];
			}
			set {
				fields[IUNITCATEGORYID] = value;
			}
		}
		/// <summary>
		/// If true Round up (down moving to an integer (eg 0.5 tags -&gt; 2 tags)
		/// </summary> 
		public bool bUnitRoundUp {
			get {
				return (bool)fields[BUNITROUNDUP];
			}
			set {
				fields[BUNITROUNDUP] = value;
			}
		}
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary> 
		public int _etblUnits_iBranchID {
			get {
				return (int)fields[_ETBLUNITS_IBRANCHID];
			}
			set {
				fields[_ETBLUNITS_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Timestamp of record creation
		/// </summary> 
		public DateTime _etblUnits_dCreatedDate {
			get {
				if (fields[_ETBLUNITS_DCREATEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_ETBLUNITS_DCREATEDDATE];
				}
			}
		}
		/// <summary>
		/// Timestamp of last modification
		/// </summary> 
		public DateTime _etblUnits_dModifiedDate {
			get {
				if (fields[_ETBLUNITS_DMODIFIEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_ETBLUNITS_DMODIFIEDDATE];
				}
			}
		}
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary> 
		public int _etblUnits_iCreatedBranchID {
			get {
				return (int)fields[_ETBLUNITS_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Modified at branch FK reference (branch.idBranch)
		/// </summary> 
		public int _etblUnits_iModifiedBranchID {
			get {
				return (int)fields[_ETBLUNITS_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Created at branch FK reference (Agents.idAgents)
		/// </summary> 
		public int _etblUnits_iCreatedAgentID {
			get {
				return (int)fields[_ETBLUNITS_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Modified at branch FK reference (Agents.idAgents)
		/// </summary> 
		public int _etblUnits_iModifiedAgentID {
			get {
				return (int)fields[_ETBLUNITS_IMODIFIEDAGENTID];
			}
		}
		#endregion

		#region ICloneable Members

		public override object Clone() {
			DBUnits rec = MemberwiseClone() as DBUnits;
			rec.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			rec.mapFieldManager();
			return rec;
		}

		#endregion


	}
}
