/*
 * Maps one row of the _retTenderType table onto an in-memory record and runs the SQL that reads,
 * lists, inserts, updates and deletes those rows. The constructor declares every column with its
 * default value in the inherited field manager, and the typed properties read and write those
 * values. Get and GetID build SELECT text from caller-supplied criteria, while Insert, Update and
 * Delete build parameterised statements from the writable, modified or read-only field
 * collections. Every command uses the shared connection, joins the shared DatabaseContext
 * transaction when one is set, and uses the context's default timeout. Load or insert a record
 * before calling Update or the instance Delete, because both identify the row by idTenderType.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Dynamic;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// DB wrapper for table "_retTenderType"
	/// </summary>
	/// 
	internal class DBRetailTenderType : RecordWrapperBase, ICacheable {
		/// <summary>
		/// Table name constant
		/// </summary>
		public const string TABLENAME = "_retTenderType";							/// <summary>Field name constant</summary>
		/// <summary>
		/// Each constant holds the exact column name. The constructor declares it, the SQL builders
		/// use it as a column or parameter name, and the matching property reads and writes it.
		/// </summary>
		public const string IDTENDERTYPE = "idTenderType";						/// <summary>Field name constant</summary>
		public const string CTENDERTYPECODE = "cTenderTypeCode";				/// <summary>Field name constant</summary>
		public const string CTENDERTYPEDESC = "cTenderTypeDesc";				/// <summary>Field name constant</summary>
		public const string BACTIVE = "bActive";								/// <summary>Field name constant</summary>
		public const string IDISPLAYORDER = "iDisplayOrder";					/// <summary>Field name constant</summary>
		public const string BALLOWOVERTENDER = "bAllowOverTender";				/// <summary>Field name constant</summary>
		public const string BOPENDRAWER = "bOpenDrawer";						/// <summary>Field name constant</summary>
		public const string FHOUSELIMIT = "fHouseLimit";						/// <summary>Field name constant</summary>
		public const string BREQUIRENARRATION = "bRequireNarration";			/// <summary>Field name constant</summary>
		public const string IRECEIPTTRCODEID = "iReceiptTrCodeID";				/// <summary>Field name constant</summary>
		public const string IREFUNDTRCODEID = "iRefundTrCodeID";				/// <summary>Field name constant</summary>
		public const string IDEPOSITTRCODEID = "iDepositTrCodeID";				/// <summary>Field name constant</summary>
		public const string ITYPEOFTENDER = "iTypeOfTender";					/// <summary>Field name constant</summary>
		public const string ICARDDISPLAYFIRST = "iCardDisplayFirst";			/// <summary>Field name constant</summary>
		public const string ICARDDISPLAYLAST = "iCardDisplayLast";				/// <summary>Field name constant</summary>
		public const string BFORCECARDNUMBER = "bForceCardNumber";				/// <summary>Field name constant</summary>
		public const string BFORCECARDHOLDER = "bForceCardHolder";				/// <summary>Field name constant</summary>
		public const string CEXPIRYFORMAT = "cExpiryFormat";					/// <summary>Field name constant</summary>
		public const string BFORCEEXPIRY = "bForceExpiry";						/// <summary>Field name constant</summary>
		public const string BUSEPINPAD = "bUsePinPad";							/// <summary>Field name constant</summary>
		public const string BAPPLYDOCKETROUNDING = "bApplyDocketRounding";		/// <summary>Field name constant</summary>

		// audittrail fields		/// <summary>Field name constant</summary>
		public const string _RETTENDERTYPE_IBRANCHID = "_retTenderType_iBranchID";								/// <summary>Field name constant</summary>
		/// <summary>
		/// The audit columns below hold creation and modification dates, branches and agents. Their
		/// properties have getters only, so their values come only from rows read back from the
		/// table.
		/// </summary>
		public const string _RETTENDERTYPE_DCREATEDDATE = "_retTenderType_dCreatedDate";						/// <summary>Field name constant</summary>
		public const string _RETTENDERTYPE_DMODIFIEDDATE = "_retTenderType_dModifiedDate";						/// <summary>Field name constant</summary>
		public const string _RETTENDERTYPE_ICREATEDBRANCHID = "_retTenderType_iCreatedBranchID";				/// <summary>Field name constant</summary>
		public const string _RETTENDERTYPE_IMODIFIEDBRANCHID = "_retTenderType_iModifiedBranchID";				/// <summary>Field name constant</summary>
		public const string _RETTENDERTYPE_ICREATEDAGENTID = "_retTenderType_iCreatedAgentID";					/// <summary>Field name constant</summary>
		public const string _RETTENDERTYPE_IMODIFIEDAGENTID = "_retTenderType_iModifiedAgentID";				/// <summary>Field name constant</summary>

		#region Constructors
		/// <summary>
		/// Materialise a new DBRetailTenderType
		/// </summary>
		/// 
		public DBRetailTenderType()
		{
			// Verbose trace output, written only when the shared trace switch allows it.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTenderType");

			// Every column must be declared here with a default value before the properties can
			// cast it. Each default's type has to match its property's cast, for example 0.0d for
			// the double-typed properties.
			fieldManager.Declare(IDTENDERTYPE, 0);
			fieldManager.Declare(CTENDERTYPECODE, String.Empty);
			fieldManager.Declare(CTENDERTYPEDESC, String.Empty);
			fieldManager.Declare(BACTIVE, false);
			fieldManager.Declare(IDISPLAYORDER, 0);
			fieldManager.Declare(BALLOWOVERTENDER, false);
			fieldManager.Declare(BOPENDRAWER, false);
			fieldManager.Declare(FHOUSELIMIT, 0.0d);
			fieldManager.Declare(BREQUIRENARRATION, false);
			fieldManager.Declare(IRECEIPTTRCODEID, 0);
			fieldManager.Declare(IREFUNDTRCODEID, 0);
			fieldManager.Declare(IDEPOSITTRCODEID, 0);
			fieldManager.Declare(ITYPEOFTENDER, 0);
			fieldManager.Declare(ICARDDISPLAYFIRST, 0);
			fieldManager.Declare(ICARDDISPLAYLAST, 0);
			fieldManager.Declare(BFORCECARDNUMBER, false);
			fieldManager.Declare(BFORCECARDHOLDER, false);
			fieldManager.Declare(CEXPIRYFORMAT, String.Empty);
			fieldManager.Declare(BFORCEEXPIRY, false);
			fieldManager.Declare(BUSEPINPAD, false);
			fieldManager.Declare(BAPPLYDOCKETROUNDING, false);
			fieldManager.Declare(_RETTENDERTYPE_IBRANCHID, 0);
			// Dates default to Defaults.NullDate, which Insert and Update write as SQL NULL rather
			// than as a date.
			fieldManager.Declare(_RETTENDERTYPE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTENDERTYPE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTENDERTYPE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETTENDERTYPE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETTENDERTYPE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETTENDERTYPE_IMODIFIEDAGENTID, 0);

			// The key is declared a second time, this time as read-only. That puts idTenderType in
			// readOnlyFields, which the instance Delete uses to build its WHERE clause.
			fieldManager.Declare(IDTENDERTYPE, 0, true);		// declare as readonly - PK
			tableName = TABLENAME;

			// Names the branch column to the base class under its table-prefixed audit name.
			branchIDFieldName = _RETTENDERTYPE_IBRANCHID;
	
		}

		/// <summary>
		/// Materialise a new DBRetailTenderType with a unique ID
		/// </summary>
		/// <param name="idTenderType"></param>
		/// <returns></returns>
		public static DBRetailTenderType GetRecord(int idTenderType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTenderType from PK");
			// A zero id is rejected before any query runs, because the fresh record already
			// carries 0 as its default key.
			if (idTenderType == 0) throw new EvolutionDatabaseException("Cannot instantiate RetailTenderType with idTenderType == 0");

			DBRetailTenderType record = new DBRetailTenderType();
			// Get throws if no row matches, so a record that is returned always holds the data of
			// an existing row.
			record.Get(idTenderType);
			return record;
		}

		/// <summary>
		/// Load a specific DBRecord record, given a unique Primary Key id
		/// </summary>
		/// <param name="idTenderType"></param>
		/// 
		public override void Get(int idTenderType)
		{
			string criteria = null;

			// With id 7 this becomes the criteria "idTenderType = 7", which the string overload
			// appends after "where".
			criteria = 
			$@"
				idTenderType = {idTenderType} 
			";

			Get(criteria);
		}

		/// <summary>
		/// Load a specific DBRetailTenderType record, given a WHERE SQL expression
		/// </summary>
		/// <param name="criteria"></param>
		/// 
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Getting {TABLENAME}");				

			SqlConnection conn = dbConn;
			// The statement ends in "where " and is finished by appending the caller's criteria as
			// raw SQL text. The criteria must therefore be a complete, valid condition.
			SqlCommand sql = new SqlCommand($"select top 1 * from [{TABLENAME}] where ", conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty or null criteria is refused, because the statement would otherwise end in a
			// bare WHERE.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException($"Cannot retrieve {TABLENAME} record without criteria");
      
			sql.CommandText += criteria;

			if (conn == null)	throw new EvolutionDatabaseException($"Record ({TABLENAME}) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when it is closed and is left open afterwards for the
			// next caller.
			if (conn.State == ConnectionState.Closed) conn.Open();
			// A command on a connection with an active local transaction must be enlisted in it,
			// or SqlClient refuses to execute it.
			if (DatabaseContext.DBTransaction != null) sql.Transaction = DatabaseContext.DBTransaction;

			// SingleRow together with "top 1" means only the first match is loaded when the
			// criteria fits several rows.
			SqlDataReader reader = sql.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows) 
			{ 
				// The reader is closed before throwing, because an open reader blocks any further
				// command on the shared connection.
				reader.Close(); 
				throw new EvolutionDatabaseException("RetailTenderType record with '{0}' was not found.", criteria.Trim());
			}

			try {											// read the data
				// readFields copies the current row into the field values, so it has to follow
				// Read.
				reader.Read();
				readFields(reader);
			} finally {
				reader.Close();								// close the reader always - even on exception				
			}
		}
			

		/// <summary>
		/// Retrieve an ID for a unique record
		/// </summary>
		/// <param name="criteria"></param>
		/// 
		[DebuggerStepThrough]
		public static int GetID(string criteria) 
		{
			// Empty joins and order leave only a WHERE clause built from the criteria.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieve an ID for a unique record
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <param name="order"></param>
		/// 
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Getting ID from {TABLENAME}");				

			// note: nolock hints not used here due to unique scenarios around this call

			SqlConnection conn = dbConn;
			// The alias core lets joins and filters refer to this table. For example, joins "",
			// filters "bActive = 1" and order "iDisplayOrder" produce "select top 1 idTenderType
			// from [_retTenderType] core  where bActive = 1 order by iDisplayOrder". Filters and
			// order must not be null, since their Length is read.
			SqlCommand sql = new SqlCommand($"select top 1 {IDTENDERTYPE} from [{TABLENAME}] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) sql.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// rather than as an exception.
			id = sql.ExecuteScalar();
			if (id == null) {
				return -1;
			} else {
				return (int)id;
			}
	
		}


		/// <summary>
		/// Return a DataTable containing a list of projected records
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>		
		/// 
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Passes an empty order, so no ORDER BY is added.
			return List(joins, filters, string.Empty);
		}


		/// <summary>
		/// Return a DataTable containing a list of projected records
		/// </summary>
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <param name="order"></param>
		/// 
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Listing {TABLENAME}");				

			SqlConnection conn = dbConn;
			// The SQL is composed the same way as in GetID, but returns every column of every
			// matching row.
			SqlCommand sql = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();

			adapter.SelectCommand = sql;
			if (DatabaseContext.DBTransaction != null)	sql.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection for the query and closes it again afterwards. An
			// already open shared connection stays open.
			adapter.Fill(table);
		
			return table;
		}


		/// <summary>
		/// Save the database record (as a new record)
		/// </summary>
		/// 
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Inserting into {TABLENAME}");				

			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand("", conn);

			//
			// build the INSERT statement, appending each field

			StringBuilder statement = new StringBuilder();
			statement.Append("insert into [" + TABLENAME + "] (\n");

			bool first = true;						
			// The column list and the values list below come from the same writableFields
			// enumeration. Their order must match so that each @name lines up with its column.
			foreach (string field in writableFields.FieldNames) {
				if (first) statement.Append("\t "); else statement.Append("\t,");
				statement.Append(field + "\n");
				first = false;
			}
			statement.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first) statement.Append("\t @"); else statement.Append("\t,@");
				statement.Append(field + "\n");
				first = false;
			}
			// The batch returns the new identity value in the same round trip. scope_identity
			// yields a decimal, which is why the result is converted to int when stored as the
			// key.
			statement.Append(")\nselect scope_identity() ");
			sql.CommandText = statement.ToString();

			// add the parameters: note that we are unable to use sql.Parameters.AddRange() due to it not supporting DBNull at this time			
			foreach (string field in writableFields.FieldNames) {
				// Defaults.NullDate is stored as SQL NULL, so an unset date does not reach the
				// database as a real date value.
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)	// if we are trying to save a DateTime NullDate ...
					sql.Parameters.AddWithValue($"@{field}", DBNull.Value);							// ... then save this as a SQL DBNull
				else
					sql.Parameters.AddWithValue($"@{field}", fields[field]);						// ... otherwise just save the value
			}

			if (conn == null)	throw new EvolutionDatabaseException($"Record ({TABLENAME}) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) sql.Transaction = DatabaseContext.DBTransaction;
			// The key read back from the insert is written into rawFields, so the record can then
			// be used with Update and Delete.
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// store the ID
			rawFields[IDTENDERTYPE] = Convert.ToInt32(sql.ExecuteScalar());

		}


		/// <summary>
		/// Save the database record (update existing record)
		/// </summary>
		/// 
		[DebuggerStepThrough]
		public void	Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Updating {TABLENAME}");				
			// No modified fields means no UPDATE is built at all, and the method returns without
			// touching the connection.
			if (modifiedFields.Count == 0) return;			// nothing to save.

			//
			// get connection

			SqlConnection conn = DatabaseContext.DBConnection;
			// This command uses DatabaseContext.DBConnection directly, while the other methods use
			// dbConn.
			SqlCommand sql = new SqlCommand("", conn);

			//
			// build the UPDATE statement, appending each field

			StringBuilder statement = new StringBuilder();
			statement.Append($"update [{TABLENAME}] set\n");

			bool first = true;						
			foreach (string field in modifiedFields.FieldNames) 
			{
				if (first) statement.Append("\t "); else statement.Append("\t,");
				// Each changed column is set from a parameter of the same name. For example,
				// changes to bActive and iDisplayOrder produce "set bActive = @bActive,
				// iDisplayOrder = @iDisplayOrder".
				statement.Append(field + " = @" + field + "\n");

				first = false;
			}
			statement.Append("where ");
			// The row is matched only on its key, so the other columns do not need to match their
			// stored values.
			statement.Append($"{IDTENDERTYPE} = @{IDTENDERTYPE}\n");
		

			sql.CommandText = statement.ToString();

			//
			// add the parameters -- for comments on parameter additions see Insert() above
			
			foreach (string field in modifiedFields.FieldNames) {
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
					sql.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					sql.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key is bound on its own because the WHERE clause needs it whatever fields were
			// modified.
			sql.Parameters.AddWithValue($"@{IDTENDERTYPE}", fields[IDTENDERTYPE]);

			if (DatabaseContext.DBTransaction != null) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)	throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When SQL output streaming is on, the command is handed to the stream and not
			// executed, so the affected-row check below is skipped.
			if (Defaults.OutputSqlToStream)	Defaults.AddCommandToStream(sql); 
			else {
				// Zero affected rows means no row with this key exists any more. This is raised as
				// an error so that a lost update does not pass silently.
				if (sql.ExecuteNonQuery() == 0) { 					
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

			return;
		}


		/// <summary>
		/// Delete the record from database
		/// </summary>
		/// 
		[DebuggerStepThrough]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Deleting from {TABLENAME}");				

			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand("", conn);

			StringBuilder statement = new StringBuilder();				
			statement.Append($"delete from [{TABLENAME}] where ");

			bool first = true;
			// The WHERE clause joins every read-only field with "and". Here that is only
			// idTenderType, giving "idTenderType = @idTenderType".
			foreach (string field in readOnlyFields.FieldNames) {
				if (!first) statement.Append("\n\t and ");
				statement.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.CommandText = statement.ToString();

			foreach (string field in readOnlyFields.FieldNames) {
				// Each read-only field is bound under the same @name used in the clause above.
				sql.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null)	throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same streaming and zero-row rules as in Update: a streamed delete is not executed,
			// and an executed delete that removes nothing throws.
			if (Defaults.OutputSqlToStream)	Defaults.AddCommandToStream(sql); 
			else {
				if (sql.ExecuteNonQuery() == 0) { 					
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}


		/// <summary>
		/// Delete the record from database
		/// </summary>
		/// 
		[DebuggerStepThrough]
		public static void Delete(int idTenderType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, $"Deleting from {TABLENAME}");				

			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand("", conn);

			// The static form needs no loaded record and deletes directly by the given key.
			sql.CommandText = $"delete from [{TABLENAME}] \r\n\t\t\t\twhere {IDTENDERTYPE} = @idTenderType " ;
			// The key is passed as a parameter, not spliced into the text as Get(int) does.
			sql.Parameters.AddWithValue("@idTenderType", idTenderType); 

			if (conn == null)	throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)	Defaults.AddCommandToStream(sql); 
			else {
				// A key with no matching row throws, as in the instance Delete.
				if (sql.ExecuteNonQuery() == 0) { 					
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}
		#endregion Constructors

		#region Properties				/// <summary>Property idTenderType wraps field {IDTENDERTYPE}</summary>
		/// <summary>
		/// The key lives in readOnlyFields rather than fields. It is filled by Insert and by
		/// loading a row, and it is excluded from the SET list that Update builds.
		/// </summary>
		public int idTenderType
		{
			get { return (int)readOnlyFields[IDTENDERTYPE]; }
			set { readOnlyFields[IDTENDERTYPE] = value; }
		}			/// <summary>Property cTenderTypeCode wraps field {CTENDERTYPECODE}</summary>
		public string cTenderTypeCode
		{
			get { return (string)fields[CTENDERTYPECODE]; }
			set {
					// The maximum of 10 characters is checked before storing. A 10-character code
					// is accepted, while an 11-character code throws and leaves the previous value
					// unchanged.
					if (value == null) value = string.Empty; else if (value.Length > 10) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTenderTypeCode' in table '_retTenderType' accepts a maximum character length of 10.");				
				fields[CTENDERTYPECODE] = value; 
			}
		}		/// <summary>Property cTenderTypeDesc wraps field {CTENDERTYPEDESC}</summary>
		public string cTenderTypeDesc
		{
			get { return (string)fields[CTENDERTYPEDESC]; }
			set {
					// Same rule as cTenderTypeCode, with a limit of 30 characters.
					if (value == null) value = string.Empty; else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTenderTypeDesc' in table '_retTenderType' accepts a maximum character length of 30.");				
				fields[CTENDERTYPEDESC] = value; 
			}
		}		/// <summary>Property bActive wraps field {BACTIVE}</summary>
		public bool bActive
		{
			get { return (bool)fields[BACTIVE]; }
			set {
				fields[BACTIVE] = value;
			}
		}		/// <summary>Property iDisplayOrder wraps field {IDISPLAYORDER}</summary>
		public int iDisplayOrder
		{
			get { return (int)fields[IDISPLAYORDER]; }
			set {
				fields[IDISPLAYORDER] = value;
			}
		}		/// <summary>Property bAllowOverTender wraps field {BALLOWOVERTENDER}</summary>
		public bool bAllowOverTender
		{
			get { return (bool)fields[BALLOWOVERTENDER]; }
			set {
				fields[BALLOWOVERTENDER] = value;
			}
		}		/// <summary>Property bOpenDrawer wraps field {BOPENDRAWER}</summary>
		public bool bOpenDrawer
		{
			get { return (bool)fields[BOPENDRAWER]; }
			set {
				fields[BOPENDRAWER] = value;
			}
		}		/// <summary>Property fHouseLimit wraps field {FHOUSELIMIT}</summary>
		/// <summary>
		/// The double type here has to match the 0.0d default declared in the constructor, or the
		/// cast in the getter fails.
		/// </summary>
		public double fHouseLimit
		{
			get { return (double)fields[FHOUSELIMIT]; }
			set {
				fields[FHOUSELIMIT] = value;
			}
		}		/// <summary>Property bRequireNarration wraps field {BREQUIRENARRATION}</summary>
		public bool bRequireNarration
		{
			get { return (bool)fields[BREQUIRENARRATION]; }
			set {
				fields[BREQUIRENARRATION] = value;
			}
		}		/// <summary>Property iReceiptTrCodeID wraps field {IRECEIPTTRCODEID}</summary>
		public int iReceiptTrCodeID
		{
			get { return (int)fields[IRECEIPTTRCODEID]; }
			set {
				fields[IRECEIPTTRCODEID] = value;
			}
		}		/// <summary>Property iRefundTrCodeID wraps field {IREFUNDTRCODEID}</summary>
		public int iRefundTrCodeID
		{
			get { return (int)fields[IREFUNDTRCODEID]; }
			set {
				fields[IREFUNDTRCODEID] = value;
			}
		}		/// <summary>Property iDepositTrCodeID wraps field {IDEPOSITTRCODEID}</summary>
		/// <summary>
		/// The getter converts to double, because the column and the default declared in the
		/// constructor are integers.
		/// </summary>
		public double iDepositTrCodeID
		{
			get { return Convert.ToDouble(fields[IDEPOSITTRCODEID]); }
			set {
				fields[IDEPOSITTRCODEID] = value;
			}
		}		/// <summary>Property iTypeOfTender wraps field {ITYPEOFTENDER}</summary>
		public int iTypeOfTender
		{
			get { return (int)fields[ITYPEOFTENDER]; }
			set {
				fields[ITYPEOFTENDER] = value;
			}
		}		/// <summary>Property iCardDisplayFirst wraps field {ICARDDISPLAYFIRST}</summary>
		public int iCardDisplayFirst
		{
			get { return (int)fields[ICARDDISPLAYFIRST]; }
			set {
				fields[ICARDDISPLAYFIRST] = value;
			}
		}		/// <summary>Property iCardDisplayLast wraps field {ICARDDISPLAYLAST}</summary>
		public int iCardDisplayLast
		{
			get { return (int)fields[ICARDDISPLAYLAST]; }
			set {
				fields[ICARDDISPLAYLAST] = value;
			}
		}		/// <summary>Property bForceCardNumber wraps field {BFORCECARDNUMBER}</summary>
		public bool bForceCardNumber
		{
			get { return (bool)fields[BFORCECARDNUMBER]; }
			set {
				fields[BFORCECARDNUMBER] = value;
			}
		}		/// <summary>Property bForceCardHolder wraps field {BFORCECARDHOLDER}</summary>
		public bool bForceCardHolder
		{
			get { return (bool)fields[BFORCECARDHOLDER]; }
			set {
				fields[BFORCECARDHOLDER] = value;
			}
		}		/// <summary>Property cExpiryFormat wraps field {CEXPIRYFORMAT}</summary>
		public string cExpiryFormat
		{
			get { return (string)fields[CEXPIRYFORMAT]; }
			set {
					// Same rule as cTenderTypeCode, with a limit of 20 characters.
					if (value == null) value = string.Empty; else if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExpiryFormat' in table '_retTenderType' accepts a maximum character length of 20.");				
				fields[CEXPIRYFORMAT] = value; 
			}
		}		/// <summary>Property bForceExpiry wraps field {BFORCEEXPIRY}</summary>
		public bool bForceExpiry
		{
			get { return (bool)fields[BFORCEEXPIRY]; }
			set {
				fields[BFORCEEXPIRY] = value;
			}
		}		/// <summary>Property bUsePinPad wraps field {BUSEPINPAD}</summary>
		public bool bUsePinPad
		{
			get { return (bool)fields[BUSEPINPAD]; }
			set {
				fields[BUSEPINPAD] = value;
			}
		}		/// <summary>Property bApplyDocketRounding wraps field {BAPPLYDOCKETROUNDING}</summary>
		public bool bApplyDocketRounding
		{
			get { return (bool)fields[BAPPLYDOCKETROUNDING]; }
			set {
				fields[BAPPLYDOCKETROUNDING] = value;
			}
		}		/// <summary>Property _retTenderType_iBranchID wraps field {_RETTENDERTYPE_IBRANCHID}</summary>
		/// <summary>
		/// The only audit property with a setter. The constructor registers its column as
		/// branchIDFieldName.
		/// </summary>
		public int _retTenderType_iBranchID
		{
			get { return (int)fields[_RETTENDERTYPE_IBRANCHID]; }
			set { fields[_RETTENDERTYPE_IBRANCHID] = value; }
		}		/// <summary>Property _retTenderType_dCreatedDate wraps field {_RETTENDERTYPE_DCREATEDDATE}</summary>
		public DateTime _retTenderType_dCreatedDate
		{
			// A NULL read from the database comes back as Defaults.NullDate, the same value Insert
			// and Update turn back into NULL.
			get { if (fields[_RETTENDERTYPE_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_RETTENDERTYPE_DCREATEDDATE]; }
		}		/// <summary>Property _retTenderType_dModifiedDate wraps field {_RETTENDERTYPE_DMODIFIEDDATE}</summary>
		public DateTime _retTenderType_dModifiedDate
		{
			// Same NULL-to-NullDate mapping as the created date.
			get { if (fields[_RETTENDERTYPE_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_RETTENDERTYPE_DMODIFIEDDATE]; }
		}		/// <summary>Property _retTenderType_iCreatedBranchID wraps field {_RETTENDERTYPE_ICREATEDBRANCHID}</summary>
		/// <summary>
		/// The created and modified branch and agent IDs have getters only, so their values come
		/// from the rows that are read.
		/// </summary>
		public int _retTenderType_iCreatedBranchID
		{
			get { return (int)fields[_RETTENDERTYPE_ICREATEDBRANCHID]; }
		}		/// <summary>Property _retTenderType_iModifiedBranchID wraps field {_RETTENDERTYPE_IMODIFIEDBRANCHID}</summary>
		public int _retTenderType_iModifiedBranchID
		{
			get { return (int)fields[_RETTENDERTYPE_IMODIFIEDBRANCHID]; }
		}		/// <summary>Property _retTenderType_iCreatedAgentID wraps field {_RETTENDERTYPE_ICREATEDAGENTID}</summary>
		public int _retTenderType_iCreatedAgentID
		{
			get { return (int)fields[_RETTENDERTYPE_ICREATEDAGENTID]; }
		}		/// <summary>Property _retTenderType_iModifiedAgentID wraps field {_RETTENDERTYPE_IMODIFIEDAGENTID}</summary>
		public int _retTenderType_iModifiedAgentID
		{
			get { return (int)fields[_RETTENDERTYPE_IMODIFIEDAGENTID]; }
		}

#endregion Properties

/// <summary>
/// MemberwiseClone copies field references, so the clone would otherwise share the same field
/// manager with the original. The manager is cloned separately, and then mapFieldManager is called
/// on the clone after the new manager is in place.
/// </summary>
public override object Clone() {
			DBRetailTenderType clone = this.MemberwiseClone() as DBRetailTenderType;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
