/*
 * Maps one row of the _etblTaxDefaults table onto an object. The constructor declares each column
 * with a default in the inherited field manager. Get and GetRecord load one row into those fields.
 * Insert, Update and Delete write the fields back with parameterised SQL built from the field
 * collections. The static GetID, List and Delete helpers work on the table without a loaded
 * instance. Each database call attaches DatabaseContext.DBTransaction when one is set. String
 * setters turn null into an empty string and reject values longer than the column length, so an
 * overlong value fails when it is assigned.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;
	using SyreTra;

	/// <summary>
	/// The column values live in the inherited fields, readOnlyFields, writableFields and
	/// modifiedFields collections. The methods below index those collections by the string
	/// constants and read FieldNames from them when building SQL.
	/// </summary>
	internal class DBTaxDefaults : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Passed to the base class through tableName in the constructor. The SQL strings below
		/// spell the table name out literally, so changing this constant alone does not change any
		/// query.
		/// </summary>
		public const string TABLENAME = "_etblTaxDefaults";
		#region Field constants
		/// <summary>
		/// Each constant is used as a key into the field collections and, in Insert, Update and
		/// Delete, as both the SQL column name and the parameter name (prefixed with @). Each value
		/// must therefore match the database column name exactly.
		/// </summary>
		public const string IDTAXDEFAULTS = "idTaxDefaults";
		public const string CTAXNUMBER = "cTaxNumber";
		public const string CREGISTRATION = "cRegistration";
		public const string CCUSTOMSCODE = "cCustomsCode";
		public const string ITAXDUELEDGERACCOUNT = "iTaxDueLedgerAccount";
		public const string IPBTSTARTPERIODID = "iPBTStartPeriodID";
		public const string BPRINCIPALVENDOR = "bPrincipalVendor";
		public const string BVALIDATETAXGROUPS = "bValidateTaxGroups";
		public const string CTAXCONTACTNAME = "cTaxContactName";
		public const string CTAXCONTACTSURNAME = "cTaxContactSurname";
		public const string CTAXCONTACTTELEPHONE1 = "cTaxContactTelephone1";
		public const string CTAXCONTACTTELEPHONE2 = "cTaxContactTelephone2";
		public const string CTAXCONTACTCELLULAR = "cTaxContactCellular";
		public const string CTAXCONTACTFAX = "cTaxContactFax";
		public const string CTAXCONTACTEMAIL = "cTaxContactEmail";
		public const string BFORCECLIENTTAXIDENTIFICATION = "bForceClientTaxIdentification";
		public const string BFORCESUPPLIERTAXIDENTIFICATION = "bForceSupplierTaxIdentification";
		public const string BVALIDATECLIENTTAXIDENTIFICATION = "bValidateClientTaxIdentification";
		public const string BVALIDATESUPPLIERTAXIDENTIFICATION = "bValidateSupplierTaxIdentification";
		public const string BSHOWINACTIVETAXTYPES = "bShowInactiveTaxTypes";
		public const string BFORCETAXDETAILS = "bForceTaxDetails";
		/// <summary>
		/// Handed to the base class as branchIDFieldName at the end of the constructor. Unlike the
		/// five audit columns after it, it has a setter below.
		/// </summary>
		public const string _ETBLTAXDEFAULTS_IBRANCHID = "_etblTaxDefaults_iBranchID";
		/// <summary>
		/// The created and modified date, branch and agent columns below get only getters, so
		/// callers cannot set them through the properties.
		/// </summary>
		public const string _ETBLTAXDEFAULTS_DCREATEDDATE = "_etblTaxDefaults_dCreatedDate";
		public const string _ETBLTAXDEFAULTS_DMODIFIEDDATE = "_etblTaxDefaults_dModifiedDate";
		public const string _ETBLTAXDEFAULTS_ICREATEDBRANCHID = "_etblTaxDefaults_iCreatedBranchID";
		public const string _ETBLTAXDEFAULTS_IMODIFIEDBRANCHID = "_etblTaxDefaults_iModifiedBranchID";
		public const string _ETBLTAXDEFAULTS_ICREATEDAGENTID = "_etblTaxDefaults_iCreatedAgentID";
		public const string _ETBLTAXDEFAULTS_IMODIFIEDAGENTID = "_etblTaxDefaults_iModifiedAgentID";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		public const string IBADDEBTRECOVERED = "iBadDebtRecovered";
		public const string IBADDEBTRELIEF = "iBadDebtRelief";
		public const string IBADDEBTREFUND = "iBadDebtRefund";
		public const string IBADDEBTRECLAIM = "iBadDebtReclaim";
		public const string IIDFTAXCODEID = "iIDFTaxCodeID";
		public const string IIDFTRANSTYPEID = "iIDFTransTypeID";
		public const string IIDFFORAGENTTAXCODEID = "iIDFForAgentTaxCodeID";
		public const string BIDFUSEAGENT = "bIDFUseAgent";
		public const string IIMPORTSERVICESRPTAXCODEID = "iImportServiceSRPTaxCodeID";
		public const string IIMPORTSERVICESRSTAXCODEID = "iImportServiceSRSTaxCodeID";
		public const string IPREPAYMENTTAXLEDGERID = "iPrepaymentTaxLedgerID";
		public const string IINPUTTAXCODE = "iInputTaxCode";
		public const string IOUTPUTTAXCODE = "iOutputTaxCode";
		public const string ITAXCOUNTRY = "iTaxCountry";
		public const string ITAXCLOSEPERIODFREQUENCY = "iTaxClosePeriodFrequency";
		public const string ITAXCLOSEPERIODSTARTID = "iTaxClosePeriodStartID";
		#endregion
		#region Constructors
		public DBTaxDefaults() : base()
		{
			// Each column is declared with a typed default: 0 for ints, string.Empty for strings,
			// false for bools and Defaults.NullDate for dates. The property getters cast straight
			// to int, string, bool or DateTime, so a freshly constructed record reads back these
			// defaults without a load.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxDefaults");
			fieldManager.Declare(IDTAXDEFAULTS, 0);
			fieldManager.Declare(CTAXNUMBER, string.Empty);
			fieldManager.Declare(CREGISTRATION, string.Empty);
			fieldManager.Declare(CCUSTOMSCODE, string.Empty);
			fieldManager.Declare(ITAXDUELEDGERACCOUNT, 0);
			fieldManager.Declare(IPBTSTARTPERIODID, 0);
			fieldManager.Declare(BPRINCIPALVENDOR, false);
			fieldManager.Declare(BVALIDATETAXGROUPS, false);
			fieldManager.Declare(CTAXCONTACTNAME, string.Empty);
			fieldManager.Declare(CTAXCONTACTSURNAME, string.Empty);
			fieldManager.Declare(CTAXCONTACTTELEPHONE1, string.Empty);
			fieldManager.Declare(CTAXCONTACTTELEPHONE2, string.Empty);
			fieldManager.Declare(CTAXCONTACTCELLULAR, string.Empty);
			fieldManager.Declare(CTAXCONTACTFAX, string.Empty);
			fieldManager.Declare(CTAXCONTACTEMAIL, string.Empty);
			fieldManager.Declare(BFORCECLIENTTAXIDENTIFICATION, false);
			fieldManager.Declare(BFORCESUPPLIERTAXIDENTIFICATION, false);
			fieldManager.Declare(BVALIDATECLIENTTAXIDENTIFICATION, false);
			fieldManager.Declare(BVALIDATESUPPLIERTAXIDENTIFICATION, false);
			fieldManager.Declare(BSHOWINACTIVETAXTYPES, false);
			fieldManager.Declare(BFORCETAXDETAILS, false);
			fieldManager.Declare(_ETBLTAXDEFAULTS_IBRANCHID, 0);
			// NullDate stands for SQL NULL inside the object. Insert and Update send DBNull.Value
			// whenever a date equals Defaults.NullDate. The date getters return NullDate when the
			// stored value is DBNull.
			fieldManager.Declare(_ETBLTAXDEFAULTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLTAXDEFAULTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLTAXDEFAULTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLTAXDEFAULTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLTAXDEFAULTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLTAXDEFAULTS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);
			fieldManager.Declare(IBADDEBTRECOVERED, 0);
			fieldManager.Declare(IBADDEBTRELIEF, 0);
			fieldManager.Declare(IBADDEBTREFUND, 0);
			fieldManager.Declare(IBADDEBTRECLAIM, 0);
			fieldManager.Declare(IIDFTAXCODEID, 0);
			fieldManager.Declare(IIDFTRANSTYPEID, 0);
			fieldManager.Declare(IIDFFORAGENTTAXCODEID, 0);
			fieldManager.Declare(BIDFUSEAGENT, false);
			fieldManager.Declare(IIMPORTSERVICESRPTAXCODEID, 0);
			fieldManager.Declare(IIMPORTSERVICESRSTAXCODEID, 0);
			fieldManager.Declare(IPREPAYMENTTAXLEDGERID, 0);
			fieldManager.Declare(IINPUTTAXCODE, 0);
			fieldManager.Declare(IOUTPUTTAXCODE, 0);
			fieldManager.Declare(ITAXCOUNTRY, 0);
			fieldManager.Declare(ITAXCLOSEPERIODFREQUENCY, 0);
			fieldManager.Declare(ITAXCLOSEPERIODSTARTID, 0);
			// The key was already declared at the top. This second Declare passes true to flag it
			// as the primary key. The idTaxDefaults property reads it through readOnlyFields, and
			// Delete() builds its where clause from readOnlyFields.
			fieldManager.Declare(IDTAXDEFAULTS, 0, true /* primary key */);
			// The table name and branch column are stored in base-class fields rather than used
			// directly here.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLTAXDEFAULTS_IBRANCHID;
		}
		#endregion
		#region Public static methods
		/// <summary>
		/// Retrieves an instance of DBTaxDefaults
		/// </summary>
		public static DBTaxDefaults GetRecord(int idTaxDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxDefaults from PK");
			// Only 0 is rejected. A negative or unknown id goes on to Get, which throws when no
			// row matches.
			if (idTaxDefaults == 0)
				throw new EvolutionDatabaseException("Cannot instantiate TaxDefaults with idTaxDefaults == 0");

			DBTaxDefaults instance = new DBTaxDefaults();
			// Get throws when nothing matches, so GetRecord either returns a loaded instance or
			// throws.
			instance.Get(idTaxDefaults);
			return instance;
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Retrieves a particular TaxDefaults record using the primary key
		/// </summary>
		public override void Get(int idTaxDefaults)
		{
			string criteria = null;
			// For id 42 the criteria becomes "idTaxDefaults = 42" surrounded by whitespace and
			// newlines, and Get(string) appends it after "where ". The value is formatted from an
			// int, so the text holds only digits and possibly a minus sign.
			criteria = string.Format(@"
				idTaxDefaults = {0} 
			", idTaxDefaults);
			Get(criteria);
		}

		/// <summary>
		/// Retrieves a record
		/// </summary>
		public override void Get(string criteria)
		{
			// The criteria is raw SQL where-clause text, appended as is. Callers passing their own
			// criteria must supply valid SQL, such as a column comparison written against the
			// unaliased table.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblTaxDefaults");

			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("select top 1 * from [_etblTaxDefaults] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throws before the connection is checked or opened.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblTaxDefaults record without criteria");

			command.CommandText += criteria;

			// A null connection throws here. A closed connection is opened and left open after the
			// read.
			if (connection == null)
				throw new EvolutionDatabaseException("Record (_etblTaxDefaults) cannot be retrieved: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// "top 1" together with CommandBehavior.SingleRow reads at most one row. There is no
			// order by, so when several rows match, the database decides which one is loaded.
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			// When no row matches, the reader is closed before throwing, so the shared connection
			// is not left holding an open reader. The message carries the trimmed criteria, for
			// example "idTaxDefaults = 42".
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("TaxDefaults record with '{0}' was not found.", criteria.Trim());
			}
			else
			{
				// The finally block closes the reader even when readFields throws part way through
				// copying the columns.
				try
				{
					reader.Read();
					readFields(reader);
				}
				finally
				{
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Retrieves the ID field of the first record matching the criteria
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Equivalent to GetID with no joins and no order: "select top 1 idTaxDefaults from
			// [_etblTaxDefaults] core  where " followed by the criteria. If criteria is empty, no
			// where clause is added.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves the ID field
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			// joins, filters and order are raw SQL fragments, and Length is read on filters and
			// order, so callers pass string.Empty rather than null. joins is concatenated with no
			// separator and should start with a space.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblTaxDefaults");

			SqlConnection connection = RecordWrapperBase.dbConn;
			// For filters "core.cTaxNumber = 'A'" and order "core.idTaxDefaults desc", the text is
			// "select top 1 idTaxDefaults from [_etblTaxDefaults] core  where core.cTaxNumber =
			// 'A' order by core.idTaxDefaults desc". The alias core lets joins and filters qualify
			// this table's columns.
			SqlCommand command = new SqlCommand("select top 1 idTaxDefaults from [_etblTaxDefaults] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;

			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when the query yields no row, and that case becomes -1.
			// Callers therefore test for -1 rather than 0 to detect "not found".
			result = command.ExecuteScalar();
			if (result == null)
				return -1;
			else
				return (int)result;
		}

		/// <summary>
		/// Returns a DataTable containing a list of records
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// With an empty order no order by clause is added, so rows come back in whatever order
			// the database produces.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable containing a list of records
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblTaxDefaults");

			SqlConnection connection = RecordWrapperBase.dbConn;
			// The same fragment rules as GetID apply here: joins and filters may use the core
			// alias. Because this is "select *", columns from any joined tables also appear in the
			// returned DataTable.
			SqlCommand command = new SqlCommand("select * from [_etblTaxDefaults] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();

			adapter.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
			// afterward, which is why no explicit Open appears here. A connection that is already
			// open stays open.
			adapter.Fill(result);

			return result;
		}

		/// <summary>
		/// Insert into _etblTaxDefaults
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// The generated id is read back from scope_identity() after the insert rather than
			// supplied by the caller.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblTaxDefaults");

			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			StringBuilder insert = new StringBuilder();

			// With writable fields a and b, the text built is "insert into [_etblTaxDefaults]
			// (\n\t a\n\t,b\n)\nvalues (\n\t @a\n\t,@b\n)\nselect scope_identity() ". The first
			// flag puts a space instead of a comma before the first name in each list.
			insert.Append("insert into [_etblTaxDefaults] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					insert.Append("\t ");
				else
					insert.Append("\t,");
				insert.Append(field + "\n");
				first = false;
			}
			insert.Append(")\n");
			insert.Append("values (\n");
			first = true;
			// The values list walks writableFields.FieldNames a second time, so each column and
			// its @parameter appear in the same position.
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					insert.Append("\t @");
				else
					insert.Append("\t,@");
				insert.Append(field + "\n");
				first = false;
			}
			insert.Append(")\n");
			insert.Append("select scope_identity() ");
			
			command.CommandText = insert.ToString();

			foreach (string field in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull.Value, so it is stored
				// as SQL NULL rather than as that date. Every other value is passed through as is.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The SQL text and parameters are built before this check, but nothing reaches the
			// server until ExecuteScalar.
			if (connection == null)
				throw new EvolutionDatabaseException("Record (_etblTaxDefaults) cannot be inserted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric value, not an int, so Convert.ToInt32 is used
			// instead of a cast. The new key is written into rawFields under the key column name.
			rawFields[IDTAXDEFAULTS] = Convert.ToInt32(command.ExecuteScalar());
		}

		/// <summary>
		/// Update _etblTaxDefaults
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblTaxDefaults");

			// When no field has been modified, Update returns without touching the connection or
			// sending any SQL.
			if (modifiedFields.Count == 0)
				return;

			// The connection here comes from DatabaseContext.DBConnection, while the other methods
			// take RecordWrapperBase.dbConn.
			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			StringBuilder update = new StringBuilder();

			// With cTaxNumber and iTaxCountry modified, the text is "update [_etblTaxDefaults]
			// set\n\t cTaxNumber = @cTaxNumber\n\t,iTaxCountry = @iTaxCountry\nwhere idTaxDefaults
			// = @idTaxDefaults\n". Only changed columns are sent.
			update.Append("update [_etblTaxDefaults] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
					update.Append("\t ");
				else
					update.Append("\t,");
				update.Append(field + " = @" + field + "\n");
				first = false;
			}
			update.Append("where ");
			update.Append("idTaxDefaults = @idTaxDefaults\n");
			
			command.CommandText = update.ToString();

			foreach (string field in modifiedFields.FieldNames)
			{
				// The same NullDate-to-NULL translation as in Insert is applied to each modified
				// field.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The where parameter takes the key from fields, so the row updated is the one whose
			// id the instance currently holds.
			command.Parameters.AddWithValue("@idTaxDefaults", fields[IDTAXDEFAULTS]);
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, and the affected-row check is
			// skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else if (command.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}

		/// <summary>
		/// Deletes from _etblTaxDefaults
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTaxDefaults");

			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			StringBuilder delete = new StringBuilder();

			// The where clause matches on every name in readOnlyFields, joined with "and". With
			// only the key there, the text is "delete from [_etblTaxDefaults] where idTaxDefaults
			// = @idTaxDefaults\n".
			delete.Append("delete from [_etblTaxDefaults] where ");
			bool first = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
					delete.Append("\n\t and ");
				delete.Append(field + " = @" + field + "\n");
				first = false;
			}
			
			command.CommandText = delete.ToString();

			foreach (string field in readOnlyFields.FieldNames)
			{
				// Delete() passes values without the NullDate translation used by Insert and
				// Update.
				command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode records the command without executing it. Otherwise
			// zero affected rows throws.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else if (command.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes from _etblTaxDefaults
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idTaxDefaults)
		{
			// Deletes by id without loading an instance. It follows the same streaming rule and
			// throws when no row is affected.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTaxDefaults");

			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			
			command.CommandText = 
				@"delete from [_etblTaxDefaults] 
				where idTaxDefaults = @idTaxDefaults ";
			// The id is passed as a parameter here, unlike Get(int), which formats it into the SQL
			// text.
			command.Parameters.AddWithValue("@idTaxDefaults", idTaxDefaults);
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else if (command.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion
		#region Public properties
		/// <summary>
		/// The key is stored in readOnlyFields, not in fields like the other properties, and it is
		/// the collection Delete() builds its where clause from.
		/// </summary>
		public int idTaxDefaults
		{
			get { return (int)readOnlyFields[IDTAXDEFAULTS]; }
			set { readOnlyFields[IDTAXDEFAULTS] = value; }
		}
		public string cTaxNumber
		{
			get { return (string)fields[CTAXNUMBER]; }
			set
			{
				// null is stored as an empty string. A length equal to the limit is accepted (15
				// characters for cTaxNumber), while 16 throws and leaves the old value in place.
				if (value == null)
					fields[CTAXNUMBER] = string.Empty;
				else if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxNumber' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				else
					fields[CTAXNUMBER] = value;
			}
		}
		public string cRegistration
		{
			get { return (string)fields[CREGISTRATION]; }
			set
			{
				// Same rule with a limit of 20: a 20-character value is stored, and a 21-character
				// value throws.
				if (value == null)
					fields[CREGISTRATION] = string.Empty;
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cRegistration' in table '_etblTaxDefaults' accepts a maximum character length of 20.");
				else
					fields[CREGISTRATION] = value;
			}
		}
		public string cCustomsCode
		{
			get { return (string)fields[CCUSTOMSCODE]; }
			set
			{
				// The shortest limit in this class is 8 characters. A 9-character customs code
				// throws before anything is stored.
				if (value == null)
					fields[CCUSTOMSCODE] = string.Empty;
				else if (value.Length > 8)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCustomsCode' in table '_etblTaxDefaults' accepts a maximum character length of 8.");
				else
					fields[CCUSTOMSCODE] = value;
			}
		}
		/// <summary>
		/// Integer columns have no range check. 0 is the value a new instance holds until it is set
		/// or loaded.
		/// </summary>
		public int iTaxDueLedgerAccount
		{
			get { return (int)fields[ITAXDUELEDGERACCOUNT]; }
			set { fields[ITAXDUELEDGERACCOUNT] = value; }
		}
		public int iPBTStartPeriodID
		{
			get { return (int)fields[IPBTSTARTPERIODID]; }
			set { fields[IPBTSTARTPERIODID] = value; }
		}
		public bool bPrincipalVendor
		{
			get { return (bool)fields[BPRINCIPALVENDOR]; }
			set { fields[BPRINCIPALVENDOR] = value; }
		}
		public bool bValidateTaxGroups
		{
			get { return (bool)fields[BVALIDATETAXGROUPS]; }
			set { fields[BVALIDATETAXGROUPS] = value; }
		}
		public string cTaxContactName
		{
			get { return (string)fields[CTAXCONTACTNAME]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTNAME] = string.Empty;
				else if (value.Length > 90)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactName' in table '_etblTaxDefaults' accepts a maximum character length of 90.");
				else
					fields[CTAXCONTACTNAME] = value;
			}
		}
		public string cTaxContactSurname
		{
			get { return (string)fields[CTAXCONTACTSURNAME]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTSURNAME] = string.Empty;
				else if (value.Length > 53)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactSurname' in table '_etblTaxDefaults' accepts a maximum character length of 53.");
				else
					fields[CTAXCONTACTSURNAME] = value;
			}
		}
		public string cTaxContactTelephone1
		{
			get { return (string)fields[CTAXCONTACTTELEPHONE1]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTTELEPHONE1] = string.Empty;
				else if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactTelephone1' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				else
					fields[CTAXCONTACTTELEPHONE1] = value;
			}
		}
		public string cTaxContactTelephone2
		{
			get { return (string)fields[CTAXCONTACTTELEPHONE2]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTTELEPHONE2] = string.Empty;
				else if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactTelephone2' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				else
					fields[CTAXCONTACTTELEPHONE2] = value;
			}
		}
		public string cTaxContactCellular
		{
			get { return (string)fields[CTAXCONTACTCELLULAR]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTCELLULAR] = string.Empty;
				else if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactCellular' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				else
					fields[CTAXCONTACTCELLULAR] = value;
			}
		}
		public string cTaxContactFax
		{
			get { return (string)fields[CTAXCONTACTFAX]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTFAX] = string.Empty;
				else if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactFax' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				else
					fields[CTAXCONTACTFAX] = value;
			}
		}
		public string cTaxContactEmail
		{
			get { return (string)fields[CTAXCONTACTEMAIL]; }
			set
			{
				if (value == null)
					fields[CTAXCONTACTEMAIL] = string.Empty;
				else if (value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactEmail' in table '_etblTaxDefaults' accepts a maximum character length of 60.");
				else
					fields[CTAXCONTACTEMAIL] = value;
			}
		}
		public bool bForceClientTaxIdentification
		{
			get { return (bool)fields[BFORCECLIENTTAXIDENTIFICATION]; }
			set { fields[BFORCECLIENTTAXIDENTIFICATION] = value; }
		}
		public bool bForceSupplierTaxIdentification
		{
			get { return (bool)fields[BFORCESUPPLIERTAXIDENTIFICATION]; }
			set { fields[BFORCESUPPLIERTAXIDENTIFICATION] = value; }
		}
		public bool bValidateClientTaxIdentification
		{
			get { return (bool)fields[BVALIDATECLIENTTAXIDENTIFICATION]; }
			set { fields[BVALIDATECLIENTTAXIDENTIFICATION] = value; }
		}
		public bool bValidateSupplierTaxIdentification
		{
			get { return (bool)fields[BVALIDATESUPPLIERTAXIDENTIFICATION]; }
			set { fields[BVALIDATESUPPLIERTAXIDENTIFICATION] = value; }
		}
		public bool bShowInactiveTaxTypes
		{
			get { return (bool)fields[BSHOWINACTIVETAXTYPES]; }
			set { fields[BSHOWINACTIVETAXTYPES] = value; }
		}
		public bool bForceTaxDetails
		{
			get { return (bool)fields[BFORCETAXDETAILS]; }
			set { fields[BFORCETAXDETAILS] = value; }
		}
		public int _etblTaxDefaults_iBranchID
		{
			get {
			// The branch column named by branchIDFieldName can be set directly, unlike the created
			// and modified audit columns that follow.
			return (int)fields[_ETBLTAXDEFAULTS_IBRANCHID]; }
			set { fields[_ETBLTAXDEFAULTS_IBRANCHID] = value; }
		}
		public DateTime _etblTaxDefaults_dCreatedDate
		{
			get
			{
				// A loaded row whose created date is NULL holds DBNull.Value. It is reported as
				// Defaults.NullDate so callers get a DateTime either way.
				if (fields[_ETBLTAXDEFAULTS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLTAXDEFAULTS_DCREATEDDATE];
			}
		}
		public DateTime _etblTaxDefaults_dModifiedDate
		{
			get
			{
				// Same rule for the modified date: DBNull.Value is returned as Defaults.NullDate.
				if (fields[_ETBLTAXDEFAULTS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLTAXDEFAULTS_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// The created and modified branch and agent ids have no setters, so they change only
		/// through a load.
		/// </summary>
		public int _etblTaxDefaults_iCreatedBranchID
		{
			get { return (int)fields[_ETBLTAXDEFAULTS_ICREATEDBRANCHID]; }
		}
		public int _etblTaxDefaults_iModifiedBranchID
		{
			get { return (int)fields[_ETBLTAXDEFAULTS_IMODIFIEDBRANCHID]; }
		}
		public int _etblTaxDefaults_iCreatedAgentID
		{
			get { return (int)fields[_ETBLTAXDEFAULTS_ICREATEDAGENTID]; }
		}
		public int _etblTaxDefaults_iModifiedAgentID
		{
			get { return (int)fields[_ETBLTAXDEFAULTS_IMODIFIEDAGENTID]; }
		}
		public int iMajorIndustryCodeID
		{
			get { return (int)fields[IMAJORINDUSTRYCODEID]; }
			set { fields[IMAJORINDUSTRYCODEID] = value; }
		}
		public int iBadDebtRecovered
		{
			get { return (int)fields[IBADDEBTRECOVERED]; }
			set { fields[IBADDEBTRECOVERED] = value; }
		}
		public int iBadDebtRelief
		{
			get { return (int)fields[IBADDEBTRELIEF]; }
			set { fields[IBADDEBTRELIEF] = value; }
		}
		public int iBadDebtRefund
		{
			get { return (int)fields[IBADDEBTREFUND]; }
			set { fields[IBADDEBTREFUND] = value; }
		}
		public int iBadDebtReclaim
		{
			get { return (int)fields[IBADDEBTRECLAIM]; }
			set { fields[IBADDEBTRECLAIM] = value; }
		}
		public int iIDFTaxCodeID
		{
			get { return (int)fields[IIDFTAXCODEID]; }
			set { fields[IIDFTAXCODEID] = value; }
		}
		public int iIDFTransTypeID
		{
			get { return (int)fields[IIDFTRANSTYPEID]; }
			set { fields[IIDFTRANSTYPEID] = value; }
		}
		public int iIDFForAgentTaxCodeID
		{
			get { return (int)fields[IIDFFORAGENTTAXCODEID]; }
			set { fields[IIDFFORAGENTTAXCODEID] = value; }
		}
		public bool bIDFUseAgent
		{
			get { return (bool)fields[BIDFUSEAGENT]; }
			set { fields[BIDFUSEAGENT] = value; }
		}
		public int iImportServiceSRPTaxCodeID
		{
			get { return (int)fields[IIMPORTSERVICESRPTAXCODEID]; }
			set { fields[IIMPORTSERVICESRPTAXCODEID] = value; }
		}
		public int iImportServiceSRSTaxCodeID
		{
			get { return (int)fields[IIMPORTSERVICESRSTAXCODEID]; }
			set { fields[IIMPORTSERVICESRSTAXCODEID] = value; }
		}
		public int iPrepaymentTaxLedgerID
		{
			get { return (int)fields[IPREPAYMENTTAXLEDGERID]; }
			set { fields[IPREPAYMENTTAXLEDGERID] = value; }
		}
		public int iInputTaxCode
		{
			get { return (int)fields[IINPUTTAXCODE]; }
			set { fields[IINPUTTAXCODE] = value; }
		}
		public int iOutputTaxCode
		{
			get { return (int)fields[IOUTPUTTAXCODE]; }
			set { fields[IOUTPUTTAXCODE] = value; }
		}
		public int iTaxCountry
		{
			get { return (int)fields[ITAXCOUNTRY]; }
			set { fields[ITAXCOUNTRY] = value; }
		}
		public int iTaxClosePeriodFrequency
		{
			get { return (int)fields[ITAXCLOSEPERIODFREQUENCY]; }
			set { fields[ITAXCLOSEPERIODFREQUENCY] = value; }
		}
		public int iTaxClosePeriodStartID
		{
			get { return (int)fields[ITAXCLOSEPERIODSTARTID]; }
			set { fields[ITAXCLOSEPERIODSTARTID] = value; }
		}
		/// <summary>
		/// MemberwiseClone copies the reference to fieldManager, so the copy is then given the
		/// manager returned by fieldManager.Clone(). mapFieldManager runs after that replacement,
		/// so it works on the copy's own manager.
		/// </summary>
		public override object Clone()
		{
			DBTaxDefaults clone = MemberwiseClone() as DBTaxDefaults;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
