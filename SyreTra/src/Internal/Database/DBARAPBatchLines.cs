/*
 * Maps one row of the _etblARAPBatchLines table to typed properties and runs the SQL that loads,
 * lists, inserts, updates and deletes such rows. The constructor declares every column with a
 * default in the inherited field manager. Properties read and write those values: string setters
 * enforce column lengths, and date getters turn DBNull into Defaults.NullDate. Get, GetID and List
 * build queries from SQL fragments passed in by the caller. Insert, Update and Delete build
 * parameterised statements from the writable, modified or read-only field sets. Each command joins
 * DatabaseContext.DBTransaction when one is set and uses DatabaseContext.DefaultCommandTimeout.
 */
namespace SyreTra.Internal.Database {
	using System;
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;

	internal partial class DBARAPBatchLines : RecordWrapperBase, ICacheable {
		#region Constants
		/// <summary>
		/// The constructor assigns this to tableName, but the SQL text in the methods below writes
		/// the table name out literally, so both must change together.
		/// </summary>
		public const string TABLENAME = "_etblARAPBatchLines";
		/// <summary>
		/// The remaining constants are column names. They key the field collections and, prefixed
		/// with @, become the parameter names in Insert, Update and Delete, so each must match its
		/// database column exactly.
		/// </summary>
		public const string IDARAPBATCHLINES = "idARAPBatchLines";
		public const string IBATCHID = "iBatchID";
		public const string IDLINEPERMANENT = "idLinePermanent";
		public const string DTXDATE = "dTxDate";
		public const string IACCOUNTID = "iAccountID";
		public const string IACCOUNTCURRENCYID = "iAccountCurrencyID";
		public const string ITRCODEID = "iTrCodeID";
		public const string IGLCONTRAID = "iGLContraID";
		public const string BPOSTDATED = "bPostDated";
		public const string CREFERENCE = "cReference";
		public const string CDESCRIPTION = "cDescription";
		public const string CORDERNUMBER = "cOrderNumber";
		public const string FAMOUNTEXCL = "fAmountExcl";
		public const string ITAXTYPEID = "iTaxTypeID";
		public const string FAMOUNTINCL = "fAmountIncl";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FAMOUNTEXCLFOREIGN = "fAmountExclForeign";
		public const string FAMOUNTINCLFOREIGN = "fAmountInclForeign";
		public const string FACCOUNTEXCHANGERATE = "fAccountExchangeRate";
		public const string FACCOUNTFOREIGNAMOUNTEXCL = "fAccountForeignAmountExcl";
		public const string FACCOUNTFOREIGNAMOUNTINCL = "fAccountForeignAmountIncl";
		public const string IDISCGLCONTRAID = "iDiscGLContraID";
		public const string FDISCPERCENT = "fDiscPercent";
		public const string FDISCAMOUNTEXCL = "fDiscAmountExcl";
		public const string IDISCTAXTYPEID = "iDiscTaxTypeID";
		public const string FDISCAMOUNTINCL = "fDiscAmountIncl";
		public const string FDISCAMOUNTEXCLFOREIGN = "fDiscAmountExclForeign";
		public const string FDISCAMOUNTINCLFOREIGN = "fDiscAmountInclForeign";
		public const string FACCOUNTFOREIGNDISCAMOUNTEXCL = "fAccountForeignDiscAmountExcl";
		public const string FACCOUNTFOREIGNDISCAMOUNTINCL = "fAccountForeignDiscAmountIncl";
		public const string IPROJECTID = "iProjectID";
		public const string ISALESREPID = "iSalesRepID";
		public const string IBATCHSETTLEMENTTERMSID = "iBatchSettlementTermsID";
		public const string IMODULE = "iModule";
		public const string ITAXACCOUNTID = "iTaxAccountID";
		public const string BISDEBIT = "bIsDebit";
		public const string IMBPROPERTYID = "iMBPropertyID";
		public const string IMBPORTIONID = "iMBPortionID";
		public const string IMBSERVICEID = "iMBServiceID";
		public const string IMBPROPERTYPORTIONSERVICEID = "iMBPropertyPortionServiceID";
		/// <summary>
		/// The columns with the _etblARAPBatchLines_ prefix hold branch and audit data. The branch
		/// column is handed to the base class as branchIDFieldName, and the created and modified
		/// columns are exposed only through getters.
		/// </summary>
		public const string _ETBLARAPBATCHLINES_IBRANCHID = "_etblARAPBatchLines_iBranchID";
		public const string _ETBLARAPBATCHLINES_DCREATEDDATE = "_etblARAPBatchLines_dCreatedDate";
		public const string _ETBLARAPBATCHLINES_DMODIFIEDDATE = "_etblARAPBatchLines_dModifiedDate";
		public const string _ETBLARAPBATCHLINES_ICREATEDBRANCHID = "_etblARAPBatchLines_iCreatedBranchID";
		public const string _ETBLARAPBATCHLINES_IMODIFIEDBRANCHID = "_etblARAPBatchLines_iModifiedBranchID";
		public const string _ETBLARAPBATCHLINES_ICREATEDAGENTID = "_etblARAPBatchLines_iCreatedAgentID";
		public const string _ETBLARAPBATCHLINES_IMODIFIEDAGENTID = "_etblARAPBatchLines_iModifiedAgentID";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		public const string CTAXCOMPANYNAME = "cTaxCompanyName";
		public const string CTAXCOMPANYREGISTRATION = "cTaxCompanyRegistration";
		public const string CTAXREGISTRATION = "cTaxRegistration";
		#endregion

		#region Constructor
		public DBARAPBatchLines() {
			// Only written when the trace switch is at verbose level.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchLines");

			// Each default's runtime type must match the cast in its property. fAmountExcl is
			// declared with 0d, so (double)fields[FAMOUNTEXCL] unboxes; declaring it with the int
			// 0 would make that getter throw InvalidCastException.
			fieldManager.Declare(IDARAPBATCHLINES, 0);
			fieldManager.Declare(IBATCHID, 0);
			fieldManager.Declare(IDLINEPERMANENT, 0);
			// Dates start as Defaults.NullDate, which Insert and Update send as DBNull.Value, so a
			// date that is never set is written as SQL NULL.
			fieldManager.Declare(DTXDATE, Defaults.NullDate);
			fieldManager.Declare(IACCOUNTID, 0);
			fieldManager.Declare(IACCOUNTCURRENCYID, 0);
			fieldManager.Declare(ITRCODEID, 0);
			fieldManager.Declare(IGLCONTRAID, 0);
			fieldManager.Declare(BPOSTDATED, false);
			fieldManager.Declare(CREFERENCE, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(CORDERNUMBER, string.Empty);
			fieldManager.Declare(FAMOUNTEXCL, 0d);
			fieldManager.Declare(ITAXTYPEID, 0);
			fieldManager.Declare(FAMOUNTINCL, 0d);
			fieldManager.Declare(FEXCHANGERATE, 0d);
			fieldManager.Declare(FAMOUNTEXCLFOREIGN, 0d);
			fieldManager.Declare(FAMOUNTINCLFOREIGN, 0d);
			fieldManager.Declare(FACCOUNTEXCHANGERATE, 0d);
			fieldManager.Declare(FACCOUNTFOREIGNAMOUNTEXCL, 0d);
			fieldManager.Declare(FACCOUNTFOREIGNAMOUNTINCL, 0d);
			fieldManager.Declare(IDISCGLCONTRAID, 0);
			fieldManager.Declare(FDISCPERCENT, 0d);
			fieldManager.Declare(FDISCAMOUNTEXCL, 0d);
			fieldManager.Declare(IDISCTAXTYPEID, 0);
			fieldManager.Declare(FDISCAMOUNTINCL, 0d);
			fieldManager.Declare(FDISCAMOUNTEXCLFOREIGN, 0d);
			fieldManager.Declare(FDISCAMOUNTINCLFOREIGN, 0d);
			fieldManager.Declare(FACCOUNTFOREIGNDISCAMOUNTEXCL, 0d);
			fieldManager.Declare(FACCOUNTFOREIGNDISCAMOUNTINCL, 0d);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(ISALESREPID, 0);
			fieldManager.Declare(IBATCHSETTLEMENTTERMSID, 0);
			fieldManager.Declare(IMODULE, 0);
			fieldManager.Declare(ITAXACCOUNTID, 0);
			fieldManager.Declare(BISDEBIT, false);
			fieldManager.Declare(IMBPROPERTYID, 0);
			fieldManager.Declare(IMBPORTIONID, 0);
			fieldManager.Declare(IMBSERVICEID, 0);
			fieldManager.Declare(IMBPROPERTYPORTIONSERVICEID, 0);
			fieldManager.Declare(_ETBLARAPBATCHLINES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHLINES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLARAPBATCHLINES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLARAPBATCHLINES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHLINES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHLINES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLARAPBATCHLINES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);
			fieldManager.Declare(CTAXCOMPANYNAME, string.Empty);
			fieldManager.Declare(CTAXCOMPANYREGISTRATION, string.Empty);
			fieldManager.Declare(CTAXREGISTRATION, string.Empty);
			// The key is declared a second time, now with a third argument of true. The key
			// property reads it through readOnlyFields, and Delete builds its where clause from
			// the names in readOnlyFields.
			fieldManager.Declare(IDARAPBATCHLINES, 0, true);

			// tableName and branchIDFieldName are inherited fields, set once all columns are
			// declared.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLARAPBATCHLINES_IBRANCHID;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Unlike the other columns, the key is read and written through readOnlyFields. Insert
		/// stores the new identity through rawFields rather than through this setter.
		/// </summary>
		public int idARAPBatchLines {
			get { return (int)readOnlyFields[IDARAPBATCHLINES]; }
			set { readOnlyFields[IDARAPBATCHLINES] = value; }
		}

		public int iBatchID {
			get { return (int)fields[IBATCHID]; }
			set { fields[IBATCHID] = value; }
		}

		public int idLinePermanent {
			get { return (int)fields[IDLINEPERMANENT]; }
			set { fields[IDLINEPERMANENT] = value; }
		}

		public System.DateTime dTxDate {
			// A DBNull read from the database comes back as Defaults.NullDate. Setting NullDate
			// makes Insert and Update write NULL, so NullDate round-trips as a missing date.
			get { if ((fields[DTXDATE] == DBNull.Value)) return Defaults.NullDate; else return (System.DateTime)fields[DTXDATE]; }
			set { fields[DTXDATE] = value; }
		}

		public int iAccountID {
			get { return (int)fields[IACCOUNTID]; }
			set { fields[IACCOUNTID] = value; }
		}

		public int iAccountCurrencyID {
			get { return (int)fields[IACCOUNTCURRENCYID]; }
			set { fields[IACCOUNTCURRENCYID] = value; }
		}

		public int iTrCodeID {
			get { return (int)fields[ITRCODEID]; }
			set { fields[ITRCODEID] = value; }
		}

		public int iGLContraID {
			get { return (int)fields[IGLCONTRAID]; }
			set { fields[IGLCONTRAID] = value; }
		}

		public bool bPostDated {
			get { return (bool)fields[BPOSTDATED]; }
			set { fields[BPOSTDATED] = value; }
		}

		public string cReference {
			get { return (string)fields[CREFERENCE]; }
			set {
				// A null value is stored as an empty string. A value longer than 50 characters
				// throws before anything is stored, so a 50-character reference is kept, while a
				// 51-character one throws and leaves the previous value in place.
				if ((value == null)) {
					fields[CREFERENCE] = string.Empty;
				} else if ((value.Length > 50)) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_etblARAPBatchLines' accepts a maximum character length of 50.");
				// Reached for null and for values within the limit alike; the ?? keeps null out of
				// the field either way.
				fields[CREFERENCE] = value ?? string.Empty;
			}
		}

		/// <summary>
		/// Same rules as cReference, with a limit of 100 characters.
		/// </summary>
		public string cDescription {
			get { return (string)fields[CDESCRIPTION]; }
			set {
				if ((value == null)) {
					fields[CDESCRIPTION] = string.Empty;
				} else if ((value.Length > 100)) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblARAPBatchLines' accepts a maximum character length of 100.");
				fields[CDESCRIPTION] = value ?? string.Empty;
			}
		}

		/// <summary>
		/// Same rules as cReference, with a limit of 20 characters.
		/// </summary>
		public string cOrderNumber {
			get { return (string)fields[CORDERNUMBER]; }
			set {
				if ((value == null)) {
					fields[CORDERNUMBER] = string.Empty;
				} else if ((value.Length > 20)) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOrderNumber' in table '_etblARAPBatchLines' accepts a maximum character length of 20.");
				fields[CORDERNUMBER] = value ?? string.Empty;
			}
		}

		/// <summary>
		/// The amount setters derive nothing. Exclusive, inclusive, foreign and discount amounts
		/// and the rates are each stored as given, so callers must keep them consistent with one
		/// another.
		/// </summary>
		public double fAmountExcl {
			get { return (double)fields[FAMOUNTEXCL]; }
			set { fields[FAMOUNTEXCL] = value; }
		}

		public int iTaxTypeID {
			get { return (int)fields[ITAXTYPEID]; }
			set { fields[ITAXTYPEID] = value; }
		}

		public double fAmountIncl {
			get { return (double)fields[FAMOUNTINCL]; }
			set { fields[FAMOUNTINCL] = value; }
		}

		public double fExchangeRate {
			get { return (double)fields[FEXCHANGERATE]; }
			set { fields[FEXCHANGERATE] = value; }
		}

		public double fAmountExclForeign {
			get { return (double)fields[FAMOUNTEXCLFOREIGN]; }
			set { fields[FAMOUNTEXCLFOREIGN] = value; }
		}

		public double fAmountInclForeign {
			get { return (double)fields[FAMOUNTINCLFOREIGN]; }
			set { fields[FAMOUNTINCLFOREIGN] = value; }
		}

		public double fAccountExchangeRate {
			get { return (double)fields[FACCOUNTEXCHANGERATE]; }
			set { fields[FACCOUNTEXCHANGERATE] = value; }
		}

		public double fAccountForeignAmountExcl {
			get { return (double)fields[FACCOUNTFOREIGNAMOUNTEXCL]; }
			set { fields[FACCOUNTFOREIGNAMOUNTEXCL] = value; }
		}

		public double fAccountForeignAmountIncl {
			get { return (double)fields[FACCOUNTFOREIGNAMOUNTINCL]; }
			set { fields[FACCOUNTFOREIGNAMOUNTINCL] = value; }
		}

		public int iDiscGLContraID {
			get { return (int)fields[IDISCGLCONTRAID]; }
			set { fields[IDISCGLCONTRAID] = value; }
		}

		public double fDiscPercent {
			get { return (double)fields[FDISCPERCENT]; }
			set { fields[FDISCPERCENT] = value; }
		}

		public double fDiscAmountExcl {
			get { return (double)fields[FDISCAMOUNTEXCL]; }
			set { fields[FDISCAMOUNTEXCL] = value; }
		}

		public int iDiscTaxTypeID {
			get { return (int)fields[IDISCTAXTYPEID]; }
			set { fields[IDISCTAXTYPEID] = value; }
		}

		public double fDiscAmountIncl {
			get { return (double)fields[FDISCAMOUNTINCL]; }
			set { fields[FDISCAMOUNTINCL] = value; }
		}

		public double fDiscAmountExclForeign {
			get { return (double)fields[FDISCAMOUNTEXCLFOREIGN]; }
			set { fields[FDISCAMOUNTEXCLFOREIGN] = value; }
		}

		public double fDiscAmountInclForeign {
			get { return (double)fields[FDISCAMOUNTINCLFOREIGN]; }
			set { fields[FDISCAMOUNTINCLFOREIGN] = value; }
		}

		public double fAccountForeignDiscAmountExcl {
			get { return (double)fields[FACCOUNTFOREIGNDISCAMOUNTEXCL]; }
			set { fields[FACCOUNTFOREIGNDISCAMOUNTEXCL] = value; }
		}

		public double fAccountForeignDiscAmountIncl {
			get { return (double)fields[FACCOUNTFOREIGNDISCAMOUNTINCL]; }
			set { fields[FACCOUNTFOREIGNDISCAMOUNTINCL] = value; }
		}

		public int iProjectID {
			get { return (int)fields[IPROJECTID]; }
			set { fields[IPROJECTID] = value; }
		}

		public int iSalesRepID {
			get { return (int)fields[ISALESREPID]; }
			set { fields[ISALESREPID] = value; }
		}

		public int iBatchSettlementTermsID {
			get { return (int)fields[IBATCHSETTLEMENTTERMSID]; }
			set { fields[IBATCHSETTLEMENTTERMSID] = value; }
		}

		public int iModule {
			get { return (int)fields[IMODULE]; }
			set { fields[IMODULE] = value; }
		}

		public int iTaxAccountID {
			get { return (int)fields[ITAXACCOUNTID]; }
			set { fields[ITAXACCOUNTID] = value; }
		}

		public bool bIsDebit {
			get { return (bool)fields[BISDEBIT]; }
			set { fields[BISDEBIT] = value; }
		}

		public int iMBPropertyID {
			get { return (int)fields[IMBPROPERTYID]; }
			set { fields[IMBPROPERTYID] = value; }
		}

		public int iMBPortionID {
			get { return (int)fields[IMBPORTIONID]; }
			set { fields[IMBPORTIONID] = value; }
		}

		public int iMBServiceID {
			get { return (int)fields[IMBSERVICEID]; }
			set { fields[IMBSERVICEID] = value; }
		}

		public int iMBPropertyPortionServiceID {
			get { return (int)fields[IMBPROPERTYPORTIONSERVICEID]; }
			set { fields[IMBPROPERTYPORTIONSERVICEID] = value; }
		}

		/// <summary>
		/// The branch column keeps a setter, unlike the audit columns that follow.
		/// </summary>
		public int _etblARAPBatchLines_iBranchID {
			get { return (int)fields[_ETBLARAPBATCHLINES_IBRANCHID]; }
			set { fields[_ETBLARAPBATCHLINES_IBRANCHID] = value; }
		}

		/// <summary>
		/// The created and modified audit values have no setter, so callers can read but not assign
		/// them through this class.
		/// </summary>
		public System.DateTime _etblARAPBatchLines_dCreatedDate {
			get { if ((fields[_ETBLARAPBATCHLINES_DCREATEDDATE] == DBNull.Value)) return Defaults.NullDate; else return (System.DateTime)fields[_ETBLARAPBATCHLINES_DCREATEDDATE]; }
		}

		public System.DateTime _etblARAPBatchLines_dModifiedDate {
			get { if ((fields[_ETBLARAPBATCHLINES_DMODIFIEDDATE] == DBNull.Value)) return Defaults.NullDate; else return (System.DateTime)fields[_ETBLARAPBATCHLINES_DMODIFIEDDATE]; }
		}

		public int _etblARAPBatchLines_iCreatedBranchID {
			get { return (int)fields[_ETBLARAPBATCHLINES_ICREATEDBRANCHID]; }
		}

		public int _etblARAPBatchLines_iModifiedBranchID {
			get { return (int)fields[_ETBLARAPBATCHLINES_IMODIFIEDBRANCHID]; }
		}

		public int _etblARAPBatchLines_iCreatedAgentID {
			get { return (int)fields[_ETBLARAPBATCHLINES_ICREATEDAGENTID]; }
		}

		public int _etblARAPBatchLines_iModifiedAgentID {
			get { return (int)fields[_ETBLARAPBATCHLINES_IMODIFIEDAGENTID]; }
		}

		public int iMajorIndustryCodeID {
			get { return (int)fields[IMAJORINDUSTRYCODEID]; }
			set { fields[IMAJORINDUSTRYCODEID] = value; }
		}

		/// <summary>
		/// Same rules as cReference, with a limit of 150 characters.
		/// </summary>
		public string cTaxCompanyName {
			get { return (string)fields[CTAXCOMPANYNAME]; }
			set {
				if ((value == null)) {
					fields[CTAXCOMPANYNAME] = string.Empty;
				} else if ((value.Length > 150)) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyName' in table '_etblARAPBatchLines' accepts a maximum character length of 150.");
				fields[CTAXCOMPANYNAME] = value ?? string.Empty;
			}
		}

		/// <summary>
		/// Same rules as cReference, with a limit of 50 characters.
		/// </summary>
		public string cTaxCompanyRegistration {
			get { return (string)fields[CTAXCOMPANYREGISTRATION]; }
			set {
				if ((value == null)) {
					fields[CTAXCOMPANYREGISTRATION] = string.Empty;
				} else if ((value.Length > 50)) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyRegistration' in table '_etblARAPBatchLines' accepts a maximum character length of 50.");
				fields[CTAXCOMPANYREGISTRATION] = value ?? string.Empty;
			}
		}

		/// <summary>
		/// Same rules as cReference, with a limit of 50 characters.
		/// </summary>
		public string cTaxRegistration {
			get { return (string)fields[CTAXREGISTRATION]; }
			set {
				if ((value == null)) {
					fields[CTAXREGISTRATION] = string.Empty;
				} else if ((value.Length > 50)) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxRegistration' in table '_etblARAPBatchLines' accepts a maximum character length of 50.");
				fields[CTAXREGISTRATION] = value ?? string.Empty;
			}
		}
		#endregion

		#region Find Methods
		/// <summary>
		/// Creates a fresh instance and loads it by key. Get throws if no row matches, so a
		/// returned instance always holds a loaded row.
		/// </summary>
		public static DBARAPBatchLines GetRecord(int idARAPBatchLines) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchLines from PK");
			// A key of zero is rejected before any query runs, because zero is also the declared
			// default for the key.
			if ((idARAPBatchLines == 0))
				throw new EvolutionDatabaseException("Cannot instantiate ARAPBatchLines with idARAPBatchLines == 0");

			DBARAPBatchLines instance = new DBARAPBatchLines();
			instance.Get(idARAPBatchLines);
			return instance;
		}

		public override void Get(int idARAPBatchLines) {
			string criteria = null;

			// For an id of 42, this yields "idARAPBatchLines = 42" padded with whitespace, which
			// Get(string) appends after "where ".
			criteria = string.Format(@"
				idARAPBatchLines = {0} 
			", idARAPBatchLines);

			Get(criteria);
		}

		/// <summary>
		/// The criteria is raw SQL appended after "where ", and only the first matching row is
		/// loaded into the fields.
		/// </summary>
		public override void Get(string criteria) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblARAPBatchLines");
			SqlConnection conn = dbConn;
			SqlCommand comm = new SqlCommand("select top 1 * from [_etblARAPBatchLines] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Checked before the connection is touched, so an empty criteria never reaches the
			// database.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblARAPBatchLines record without criteria");

			comm.CommandText += criteria;

			if ((conn == null))
				throw new EvolutionDatabaseException("Record (_etblARAPBatchLines) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only if it is closed, so an open connection, possibly
			// inside a transaction, is reused as it is.
			if ((conn.State == ConnectionState.Closed))
					conn.Open();
			// Attaching the shared transaction lets the read see uncommitted changes made in that
			// transaction.
			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
			// When no row matches, the reader is closed before throwing, and the message includes
			// the trimmed criteria.
			if ((!(reader.HasRows) == true)) {
				reader.Close();
				throw new EvolutionDatabaseException("ARAPBatchLines record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even if readFields throws, so the connection is
			// not left holding an open reader.
			try {
				reader.Read();
				readFields(reader);
			} finally {
				reader.Close();
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria) {
			// Passes empty joins and order. For example, GetID("iBatchID = 7") runs "select top 1
			// idARAPBatchLines from [_etblARAPBatchLines] core  where iBatchID = 7".
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblARAPBatchLines");
			SqlConnection conn = dbConn;
			// The table is aliased as core so that joins, filters and order can qualify its
			// columns. An empty filters or order omits its clause; a null one throws at .Length.
			// Without an order, which row "top 1" returns is left to SQL Server.
			SqlCommand comm = new SqlCommand("select top 1 idARAPBatchLines from [_etblARAPBatchLines] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ((conn == null))
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object val = null;

			if ((conn.State == ConnectionState.Closed))
					conn.Open();
			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;

			val = comm.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1 rather than
			// thrown.
			if ((val == null)) {
				return -1;
			} else {
				return (int)val;
			}
		}
		#endregion

		#region List Methods
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) {
			// Lists without an order by clause; filters must be non-null, and an empty string
			// means no where clause.
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblARAPBatchLines");
			SqlConnection conn = dbConn;
			// Built the same way as in GetID, but returns every column of every matching row.
			SqlCommand comm = new SqlCommand("select * from [_etblARAPBatchLines] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = comm;
			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so no Open call is needed here.
			da.Fill(dt);
			return dt;
		}
		#endregion

		#region DML Methods
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblARAPBatchLines");

			SqlConnection conn = dbConn;
			SqlCommand comm = new SqlCommand(string.Empty, conn);

			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("insert into [_etblARAPBatchLines] (\n");
			bool first = true;
			// The column list and the values list both iterate writableFields.FieldNames, so the
			// nth column pairs with the nth parameter. With two fields this gives "( iBatchID,
			// dTxDate ) values ( @iBatchID, @dTxDate )".
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) sqlBuilder.Append("\t ");
				else sqlBuilder.Append("\t,");
				sqlBuilder.Append(fieldName + "\n");
				first = false;
			}

			sqlBuilder.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) sqlBuilder.Append("\t @");
				else sqlBuilder.Append("\t,@");
				sqlBuilder.Append(fieldName + "\n");
				first = false;
			}
			// Running SCOPE_IDENTITY in the same batch returns the identity generated by this
			// insert rather than one from another scope.
			sqlBuilder.Append(")\nselect scope_identity() ");

			comm.CommandText = sqlBuilder.ToString();
			foreach (string fieldName in writableFields.FieldNames) {
				// NullDate values are sent as DBNull.Value, so they are stored as NULL instead of
				// as the sentinel date.
				if ((fields[fieldName] is DateTime) && (((DateTime)fields[fieldName]) == Defaults.NullDate))
				comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The null check comes after the SQL is built, but still before anything is sent to
			// the database.
			if ((conn == null))
				throw new EvolutionDatabaseException("Record (_etblARAPBatchLines) cannot be inserted: database connection has not been initialised.");
			if ((conn.State == ConnectionState.Closed))
				conn.Open();
			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;
			
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY returns a SQL numeric, which ExecuteScalar gives back as a decimal,
			// so Convert.ToInt32 is used instead of a direct cast. The new key is stored under the
			// key name in rawFields.
			rawFields[IDARAPBATCHLINES] = Convert.ToInt32(comm.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Update() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblARAPBatchLines");
			// With no modified fields, the method returns without building a statement or touching
			// the connection.
			if (modifiedFields.Count == 0) return;

			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection directly.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand(string.Empty, conn);

			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("update [_etblARAPBatchLines] set\n");
			bool first = true;
			// Only modified columns appear in the SET list. After changing cReference and
			// fAmountExcl, the text reads "set cReference = @cReference, fAmountExcl =
			// @fAmountExcl where idARAPBatchLines = @idARAPBatchLines".
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (first) sqlBuilder.Append("\t ");
				else sqlBuilder.Append("\t,");
				sqlBuilder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sqlBuilder.Append("where ");
			sqlBuilder.Append("idARAPBatchLines = @idARAPBatchLines\n");

			comm.CommandText = sqlBuilder.ToString();
				foreach (string fieldName in modifiedFields.FieldNames) {
					if ((fields[fieldName] is DateTime) && (((DateTime)fields[fieldName]) == Defaults.NullDate))
					comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
					else comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			// The key parameter is added separately from the modified fields, since the where
			// clause always needs it.
			comm.Parameters.AddWithValue("@idARAPBatchLines", fields[IDARAPBATCHLINES]);

			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ((conn == null))
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if ((conn.State == ConnectionState.Closed))
				conn.Open();
			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// and not executed, so the rows-affected check is skipped.
			if ((Defaults.OutputSqlToStream)) Defaults.AddCommandToStream(comm);
			else if ((comm.ExecuteNonQuery() == 0)) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchLines");
			SqlConnection conn = dbConn;
			SqlCommand comm = new SqlCommand(string.Empty, conn);

			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("delete from [_etblARAPBatchLines] where ");
			bool first = true;
			// Every name in readOnlyFields is ANDed into the where clause. With only the key
			// there, this gives "where idARAPBatchLines = @idARAPBatchLines". At least one name is
			// needed, or the text ends at "where ".
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!(first)) sqlBuilder.Append("\n\t and ");
				sqlBuilder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			comm.CommandText = sqlBuilder.ToString();
			// Parameter values are read from fields, using the names taken from readOnlyFields.
			foreach (string fieldName in readOnlyFields.FieldNames)
				comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

			if ((conn == null))
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if ((conn.State == ConnectionState.Closed))
				conn.Open();
			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode records the command instead of executing it, and skips
			// the rows-affected check.
			if ((Defaults.OutputSqlToStream)) Defaults.AddCommandToStream(comm);
			else if ((comm.ExecuteNonQuery() == 0)) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int idARAPBatchLines) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchLines");
			SqlConnection conn = dbConn;
			SqlCommand comm = new SqlCommand(string.Empty, conn);

			comm.CommandText = @"delete from [_etblARAPBatchLines] 
				where idARAPBatchLines = @idARAPBatchLines ";
			comm.Parameters.AddWithValue("@idARAPBatchLines", idARAPBatchLines);

			if ((conn == null))
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if ((conn.State == ConnectionState.Closed))
				conn.Open();
			if ((DatabaseContext.DBTransaction != null)) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if ((Defaults.OutputSqlToStream)) Defaults.AddCommandToStream(comm);
			else if ((comm.ExecuteNonQuery() == 0)) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
	}
}
