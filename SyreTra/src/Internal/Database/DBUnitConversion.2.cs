using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// List of supported unit conversions
	/// </summary> 
	internal class DBUnitConversion : RecordWrapperBase, ICacheable {
		#region constants
		/// <summary>
		/// Table name for UnitConversion (value = "_etblUnitConversion")
		/// </summary>
		public const string TABLENAME = "_etblUnitConversion";
		/// <summary>
		/// Primary key field name for UnitConversion (value = "idUnitConversion")
		/// </summary>
		public const string IDUNITCONVERSION = "idUnitConversion";
		/// <summary>
		/// Unit conversion list link (units._etblUnits.idUnits)
		/// </summary>
		public const string IUNITAID = "iUnitAID";
		/// <summary>
		/// Number of unit A which should equal B to convert
		/// </summary>
		public const string FUNITAQTY = "fUnitAQty";
		/// <summary>
		/// Unit conversion list link (units._etblUnits.idUnits)
		/// </summary>
		public const string IUNITBID = "iUnitBID";
		/// <summary>
		/// Number of unit B which should equal A to convert
		/// </summary>
		public const string FUNITBQTY = "fUnitBQty";
		/// <summary>
		/// Markup for the conversion eg tag qty -&gt; cattle units
		/// </summary>
		public const string FMARKUP = "fMarkup";
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary>
		public const string _ETBLUNITCONVERSION_IBRANCHID = "_etblUnitConversion_iBranchID";
		/// <summary>
		/// Timestamp of record creation
		/// </summary>
		public const string _ETBLUNITCONVERSION_DCREATEDDATE = "_etblUnitConversion_dCreatedDate";
		/// <summary>
		/// Timestamp of last modification
		/// </summary>
		public const string _ETBLUNITCONVERSION_DMODIFIEDDATE = "_etblUnitConversion_dModifiedDate";
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary>
		public const string _ETBLUNITCONVERSION_ICREATEDBRANCHID = "_etblUnitConversion_iCreatedBranchID";
		/// <summary>
		/// Modified at branch FK reference (branch.idBranch)
		/// </summary>
		public const string _ETBLUNITCONVERSION_IMODIFIEDBRANCHID = "_etblUnitConversion_iModifiedBranchID";
		/// <summary>
		/// Created at branch FK reference (Agents.idAgents)
		/// </summary>
		public const string _ETBLUNITCONVERSION_ICREATEDAGENTID = "_etblUnitConversion_iCreatedAgentID";
		/// <summary>
		/// Modified at branch FK reference (Agents.idAgents)
		/// </summary>
		public const string _ETBLUNITCONVERSION_IMODIFIEDAGENTID = "_etblUnitConversion_iModifiedAgentID";
		#endregion
		#region Constructor
		/// <summary>
		/// An empty UnitConversion record.<br></br>   
		/// </summary> 
		public DBUnitConversion() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UnitConversion");

			fieldManager.Declare(IDUNITCONVERSION, 0);
			fieldManager.Declare(IUNITAID, 0);
			fieldManager.Declare(FUNITAQTY, 0D);
			fieldManager.Declare(IUNITBID, 0);
			fieldManager.Declare(FUNITBQTY, 0D);
			fieldManager.Declare(FMARKUP, 0D);
			fieldManager.Declare(_ETBLUNITCONVERSION_IBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITCONVERSION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLUNITCONVERSION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLUNITCONVERSION_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDUNITCONVERSION, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _ETBLUNITCONVERSION_IBRANCHID;
		}
		#endregion
		#region Static methods
		/// <summary>
		/// Static method to return a new instance of UnitConversion by primary key value (idUnitConversion)
		/// </summary> 
		/// <param name = "idUnitConversion">Primary key for UnitConversion record to return</param> 
		public static DBUnitConversion GetRecord(int idUnitConversion) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UnitConversion from PK");

			//primary key of zero is illegal!
			if (idUnitConversion == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate UnitConversion with idUnitConversion == 0");
			}

			DBUnitConversion rec = new DBUnitConversion();
			rec.Get(idUnitConversion);

			return rec;
		}
		#endregion
		#region Instance methods
		/// <summary>
		/// Fetch UnitConversion record from Database using Primary key (idUnitConversion)
		/// </summary> 
		/// <param name = "idUnitConversion">Primary key for UnitConversion record to return</param> 
		public override void Get(int idUnitConversion) {
			string criteria = null;
			criteria = String.Format(@"
				idUnitConversion = {0} 
			",
				idUnitConversion);
			Get(criteria);
		}
		/// <summary>
		/// Fetch UnitConversion record from Database using user-defined criteria statement.  
		/// Method will throw an Exception if record can't be found.
		/// </summary> 
		/// <param name = "criteria">A valid SQL "where clause" used to fetch the data</param> 
		public override void Get(string criteria) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblUnitConversion");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
					"select top 1 * from [_etblUnitConversion] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _etblUnitConversion record without criteria");
			}
			cmd.CommandText += criteria;

			if (conn != null) {
				if (conn.State == System.Data.ConnectionState.Closed) conn.Open();

				if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
				SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
				if (!rdr.HasRows) {
					rdr.Close();
					throw new EvolutionDatabaseException("UnitConversion record with '{0}' was not found.", criteria.Trim());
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
				throw new EvolutionDatabaseException("Record (_etblUnitConversion) cannot be retrieved: database connection has not been initialised.");
			}
		}
		#endregion
		#region Static selection and listing method
		/// <summary>
		/// Return the first UnitConversion ID matched by user-defined filter criteria
		/// </summary> 
		/// <param name = "criteria">Criteria to select first matching UnitConversion ID</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		/// Return the first UnitConversion ID matched by user-defined filter and 'order by' criteria
		/// </summary> 
		/// <param name = "joins">User defined SQL JOIN clauses used to fetch the data</param> 
		/// <param name = "filters">User defined filter criteria used to fetch the data</param> 
		/// <param name = "order">Specific order of records to allow Top X queries</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblUnitConversion");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
					"select top 1 idUnitConversion from [_etblUnitConversion] core "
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
		/// Return a table of UnitConversion ID matched by user-defined filter and 'order by' criteria
		/// </summary> 
		/// <param name = "joins">User defined SQL JOIN clauses used to fetch the data</param> 
		/// <param name = "filters">User defined filter criteria used to fetch the data</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// Return a table of UnitConversion ID matched by user-defined filter and 'order by' criteria
		/// </summary> 
		/// <param name = "joins">User defined SQL JOIN clauses used to fetch the data</param> 
		/// <param name = "filters">User defined filter criteria used to fetch the data</param> 
		/// <param name = "order">Specific order of records to allow Top X queries</param> 
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblUnitConversion");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
					"select * from [_etblUnitConversion] core "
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
		#endregion
		#region Instance insert and update methods
		/// <summary>
		/// Insert a new record into Database
		/// </summary> 
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblUnitConversion");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("insert into [_etblUnitConversion] (\n");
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
				throw new EvolutionDatabaseException("Record (_etblUnitConversion) cannot be inserted: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDUNITCONVERSION] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		/// <summary>
		/// Update existing record with Primary Key 'idUnitConversion' in Database
		/// </summary> 
		[System.Diagnostics.DebuggerStepThrough]
		public void Update() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblUnitConversion");
			if (modifiedFields.Count == 0) {
				return;
			}
			;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("update [_etblUnitConversion] set\n");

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
			strSQL.Append("idUnitConversion = @idUnitConversion\n");

			cmd.CommandText = strSQL.ToString();

			foreach (string fld in modifiedFields.FieldNames) {
				if (fields[fld] is DateTime && (DateTime)fields[fld] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fld, DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + fld, fields[fld]);
				}
			}

			cmd.Parameters.AddWithValue("@idUnitConversion", fields[IDUNITCONVERSION]);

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
		public int idUnitConversion {
			get { return (int)readOnlyFields[IDUNITCONVERSION]; }
			set {
				//ok to insert custom (existing) primary keys
				readOnlyFields[IDUNITCONVERSION] = value;
			}
		}
		/// <summary>
		/// Unit conversion list link (units._etblUnits.idUnits)
		/// </summary> 
		public int iUnitAID {
			get {
				return (int)fields[IUNITAID];
			}
			set {
				fields[IUNITAID] = value;
			}
		}
		/// <summary>
		/// Number of unit A which should equal B to convert
		/// </summary> 
		public double fUnitAQty {
			get {
				return (double)fields[FUNITAQTY];
			}
			set {
				fields[FUNITAQTY] = value;
			}
		}
		/// <summary>
		/// Unit conversion list link (units._etblUnits.idUnits)
		/// </summary> 
		public int iUnitBID {
			get {
				return (int)fields[IUNITBID];
			}
			set {
				fields[IUNITBID] = value;
			}
		}
		/// <summary>
		/// Number of unit B which should equal A to convert
		/// </summary> 
		public double fUnitBQty {
			get {
				return (double)fields[FUNITBQTY];
			}
			set {
				fields[FUNITBQTY] = value;
			}
		}
		/// <summary>
		/// Markup for the conversion eg tag qty -&gt; cattle units
		/// </summary> 
		public double fMarkup {
			get {
				return (double)fields[FMARKUP];
			}
			set {
				fields[FMARKUP] = value;
			}
		}
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary> 
		public int _etblUnitConversion_iBranchID {
			get {
				return (int)fields[_ETBLUNITCONVERSION_IBRANCHID];
			}
			set {
				fields[_ETBLUNITCONVERSION_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Timestamp of record creation
		/// </summary> 
		public DateTime _etblUnitConversion_dCreatedDate {
			get {
				if (fields[_ETBLUNITCONVERSION_DCREATEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_ETBLUNITCONVERSION_DCREATEDDATE];
				}
			}
		}
		/// <summary>
		/// Timestamp of last modification
		/// </summary> 
		public DateTime _etblUnitConversion_dModifiedDate {
			get {
				if (fields[_ETBLUNITCONVERSION_DMODIFIEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_ETBLUNITCONVERSION_DMODIFIEDDATE];
				}
			}
		}
		/// <summary>
		/// Created at branch FK reference (branch.idBranch)
		/// </summary> 
		public int _etblUnitConversion_iCreatedBranchID {
			get {
				return (int)fields[_ETBLUNITCONVERSION_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Modified at branch FK reference (branch.idBranch)
		/// </summary> 
		public int _etblUnitConversion_iModifiedBranchID {
			get {
				return (int)fields[_ETBLUNITCONVERSION_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Created at branch FK reference (Agents.idAgents)
		/// </summary> 
		public int _etblUnitConversion_iCreatedAgentID {
			get {
				return (int)fields[_ETBLUNITCONVERSION_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Modified at branch FK reference (Agents.idAgents)
		/// </summary> 
		public int _etblUnitConversion_iModifiedAgentID {
			get {
				return (int)fields[_ETBLUNITCONVERSION_IMODIFIEDAGENTID];
			}
		}
		#endregion

		#region ICloneable Members

		public override object Clone() {
			DBUnitConversion rec = MemberwiseClone() as DBUnitConversion;
			rec.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			rec.mapFieldManager();
			return rec;
		}

		#endregion


	}
}
