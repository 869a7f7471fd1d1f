/*
 * Wraps one row of the _etblTaxDefaults table as an object. Its column values live in named field
 * collections inherited from RecordWrapperBase, and typed properties read and write those
 * collections. A record is loaded with GetRecord or Get, which run a select and hand the reader to
 * readFields. New rows go in through Insert, which reads back the generated key, and changes go
 * out through Update, which sends only the modified fields. The static GetID, List and Delete
 * members run standalone queries with no instance. Every command uses the shared connection,
 * enlists in DatabaseContext.DBTransaction when one exists and uses the default timeout, and no
 * method here closes the connection itself.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// An instance holds one row and is mutable; the static members need no instance and go
	/// straight to dbConn.
	/// </summary>
	internal class DBTaxDefaults : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Declares every column with its default, so a new instance already holds typed values
		/// before any read: zero for IDs, false for flags, empty text, and Defaults.NullDate for
		/// the two dates, which Insert and Update later send as database nulls.
		/// </summary>
		public DBTaxDefaults() : base()
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxDefaults");
			#endregion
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
			// The key is declared again here, last and with a true flag; the idTaxDefaults
			// property and Delete reach it through readOnlyFields rather than fields.
			fieldManager.Declare(IDTAXDEFAULTS, 0, true);
			// Both names are stored in base-class fields; nothing in this class reads them back.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLTAXDEFAULTS_IBRANCHID;
		}

		#region Table and Field Name Constants
		/// <summary>
		/// These strings serve as SQL column names, as keys into the field collections and, with an
		/// @ prefix, as parameter names, so changing one changes all three uses.
		/// </summary>
		public const string TABLENAME = "_etblTaxDefaults";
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
		public const string _ETBLTAXDEFAULTS_IBRANCHID = "_etblTaxDefaults_iBranchID";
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
		/// <summary>
		/// A zero key is rejected before any database work, because zero is the constructor default
		/// of an unsaved record. A nonzero key that matches no row still throws, from Get.
		/// </summary>
		public static DBTaxDefaults GetRecord(int idTaxDefaults)
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxDefaults from PK");
			#endregion
			if (idTaxDefaults == 0) throw new EvolutionDatabaseException("Cannot instantiate TaxDefaults with idTaxDefaults == 0");
			DBTaxDefaults obj = new DBTaxDefaults();
			obj.Get(idTaxDefaults);
			return obj;
		}

		public override void Get(int idTaxDefaults)
		{
			string criteria = null;
			// The key is formatted into the text as an integer, so a key of 42 reaches Get(string)
			// as "idTaxDefaults = 42" with surrounding whitespace, which the not-found message
			// trims.
			criteria = string.Format(@"
				idTaxDefaults = {0} 
			", idTaxDefaults);
			Get(criteria);
		}

		/// <summary>
		/// The criteria are appended verbatim after "where ", so callers must pass a complete SQL
		/// condition. The empty check runs before the connection is touched.
		/// </summary>
		public override void Get(string criteria)
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblTaxDefaults");
			#endregion
			SqlConnection con = dbConn;
			SqlCommand selectCommand = new SqlCommand("select top 1 * from [_etblTaxDefaults] where ", con);
			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblTaxDefaults record without criteria");
			selectCommand.CommandText += criteria;

			// Checked only after the command is built, but before anything is sent to the server.
			if (con == null) throw new EvolutionDatabaseException("Record (_etblTaxDefaults) cannot be retrieved: database connection has not been initialised.");
			if (con.State == System.Data.ConnectionState.Closed) con.Open();
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction, which is why every method here copies
			// DBTransaction onto its command.
			if (DatabaseContext.DBTransaction != null) selectCommand.Transaction = DatabaseContext.DBTransaction;
			// SingleRow together with top 1 means that when the criteria match several rows, only
			// the first row the server returns is loaded.
			SqlDataReader rs = selectCommand.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed by hand because the finally block below has not been entered
			// yet; an open reader would block later commands on the same connection.
			if (!rs.HasRows) { rs.Close(); throw new EvolutionDatabaseException("TaxDefaults record with '{0}' was not found.", criteria.Trim()); }
			try
			{
				rs.Read();
				// The reader is positioned on the single row before readFields, from the base
				// class, takes the column values from it.
				readFields(rs);
			}
			finally
			{
				rs.Close();
			}
		}

		/// <summary>
		/// Runs the same lookup with criteria as the whole where clause and no join or ordering, so
		/// when several rows match, the server decides which key comes back.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// joins, filters and order are raw SQL fragments and must not be null, because their
		/// Length is read; pass string.Empty to leave one out. Joins follow the alias core, so the
		/// other parts can name columns as core.column. Example: ("", "core.iTaxCountry = 1",
		/// "idTaxDefaults") builds "select top 1 idTaxDefaults from [_etblTaxDefaults] core where
		/// core.iTaxCountry = 1 order by idTaxDefaults".
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblTaxDefaults");
			#endregion
			SqlConnection con = dbConn;
			SqlCommand selectCommand = new SqlCommand("select top 1 idTaxDefaults from [_etblTaxDefaults] core " + joins +
					(filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty), con);
			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if (con.State == System.Data.ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) selectCommand.Transaction = DatabaseContext.DBTransaction;
			id = selectCommand.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, which is reported as -1. A found key
			// is unboxed directly as int.
			if (id == null) return -1;
			return (int)id;
		}

		/// <summary>
		/// Unordered form of the list below.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every column of the matching rows, plus any columns the joins add, as a
		/// DataTable. The null rules and the core alias are the same as in GetID. When nothing
		/// matches, the table still gets its columns but has no rows.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblTaxDefaults");
			#endregion
			SqlConnection con = dbConn;
			SqlCommand selectCommand = new SqlCommand("select * from [_etblTaxDefaults] core " + joins +
					(filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty), con);
			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sqlda = new SqlDataAdapter();
			DataTable dt = new DataTable();
			sqlda.SelectCommand = selectCommand;
			if (DatabaseContext.DBTransaction != null) selectCommand.Transaction = DatabaseContext.DBTransaction;
			// No explicit open is needed: Fill opens a closed connection for the read and closes
			// it afterwards, and leaves an already open connection open.
			sqlda.Fill(dt);
			return dt;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblTaxDefaults");
			#endregion
			SqlConnection con = dbConn;
			SqlCommand insertCommand = new SqlCommand("", con);
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [_etblTaxDefaults] (\n");
			bool first = true;
			// The three loops walk writableFields.FieldNames in the same order, so the column
			// list, the value list and the parameters stay aligned. With only cTaxNumber and
			// cRegistration writable, the text would read: insert into [_etblTaxDefaults] (
			// cTaxNumber ,cRegistration ) values ( @cTaxNumber ,@cRegistration ) select
			// scope_identity().
			foreach (string field in writableFields.FieldNames)
			{
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(field + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first) sb.Append("\t @");
				else sb.Append("\t,@");
				sb.Append(field + "\n");
				first = false;
			}
			// scope_identity returns the identity created in this scope, so rows that triggers
			// insert into other tables don't change the key read back.
			sb.Append(")\nselect scope_identity() ");
			insertCommand.CommandText = sb.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// Defaults.NullDate marks an empty date in memory. It is sent as DBNull so the
				// column holds null, matching the date getters that turn DBNull back into
				// NullDate.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					insertCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				else insertCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (con == null) throw new EvolutionDatabaseException("Record (_etblTaxDefaults) cannot be inserted: database connection has not been initialised.");
			if (con.State == System.Data.ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) insertCommand.Transaction = DatabaseContext.DBTransaction;
			insertCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, hence Convert.ToInt32 rather than a cast.
			// Insert always executes; unlike Update and Delete, it does not check
			// Defaults.OutputSqlToStream.
			this.rawFields[IDTAXDEFAULTS] = Convert.ToInt32(insertCommand.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblTaxDefaults");
			#endregion
			if (modifiedFields.Count == 0) return;
			SqlConnection con = DatabaseContext.DBConnection;
			SqlCommand updateCommand = new SqlCommand("", con);
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_etblTaxDefaults] set\n");
			bool first = true;
			// With only cTaxNumber modified, the loop and the where clause below produce: update
			// [_etblTaxDefaults] set cTaxNumber = @cTaxNumber where idTaxDefaults =
			// @idTaxDefaults.
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append("idTaxDefaults = @idTaxDefaults\n");
			updateCommand.CommandText = sb.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				// Empty dates become DBNull here as they do in Insert.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					updateCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				else updateCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key value is taken from fields, while the idTaxDefaults property writes to
			// readOnlyFields.
			updateCommand.Parameters.AddWithValue("@idTaxDefaults", fields[IDTAXDEFAULTS]);
			if (DatabaseContext.DBTransaction != null) updateCommand.Transaction = DatabaseContext.DBTransaction;
			updateCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (con.State == System.Data.ConnectionState.Closed) con.Open();
			// When OutputSqlToStream is set, the command goes to AddCommandToStream instead of
			// being run, so no row count is checked. Otherwise, zero rows affected means no row
			// with that key exists, and Update throws.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(updateCommand);
			else if (updateCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTaxDefaults");
			#endregion
			SqlConnection con = dbConn;
			SqlCommand deleteCommand = new SqlCommand("", con);
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [_etblTaxDefaults] where ");
			bool first = true;
			foreach (string field in this.readOnlyFields.FieldNames)
			{
				if (!first) sb.Append("\n\t and ");
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			deleteCommand.CommandText = sb.ToString();
			foreach (string field in this.readOnlyFields.FieldNames)
			{
				// Values go in exactly as held; unlike Insert and Update, no NullDate-to-DBNull
				// mapping is applied here.
				deleteCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (con == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == System.Data.ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) deleteCommand.Transaction = DatabaseContext.DBTransaction;
			deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Streaming replaces execution here as it does in Update, and zero rows deleted
			// throws.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(deleteCommand);
			else if (deleteCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idTaxDefaults)
		{
			#region TraceSwitch
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTaxDefaults");
			#endregion
			SqlConnection con = dbConn;
			SqlCommand deleteCommand = new SqlCommand("", con);
			deleteCommand.CommandText = @"delete from [_etblTaxDefaults] 
				where idTaxDefaults = @idTaxDefaults ";
			deleteCommand.Parameters.AddWithValue("@idTaxDefaults", idTaxDefaults);
			if (con == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == System.Data.ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) deleteCommand.Transaction = DatabaseContext.DBTransaction;
			deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(deleteCommand);
			else if (deleteCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#region Properties

		/// <summary>
		/// Reads and writes through readOnlyFields, the collection Delete builds its where clause
		/// from; Insert stores a new key through rawFields.
		/// </summary>
		public int idTaxDefaults
		{
			get { return (int)readOnlyFields[IDTAXDEFAULTS]; }
			set { readOnlyFields[IDTAXDEFAULTS] = value; }
		}

		/// <summary>
		/// Null is stored as an empty string. Text longer than 15 characters throws before anything
		/// is stored, so the previous value stays. The other text properties follow the same
		/// pattern with their own limits; for example, a 9-character cCustomsCode throws because
		/// its limit is 8.
		/// </summary>
		public string cTaxNumber
		{
			get { return (string)fields[CTAXNUMBER]; }
			set
			{
				if (value == null)
				{
					fields[CTAXNUMBER] = string.Empty;
					return;
				}
				if (value.Length > 15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxNumber' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				fields[CTAXNUMBER] = value;
			}
		}

		public string cRegistration
		{
			get { return (string)fields[CREGISTRATION]; }
			set
			{
				if (value == null)
				{
					fields[CREGISTRATION] = string.Empty;
					return;
				}
				if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cRegistration' in table '_etblTaxDefaults' accepts a maximum character length of 20.");
				fields[CREGISTRATION] = value;
			}
		}

		public string cCustomsCode
		{
			get { return (string)fields[CCUSTOMSCODE]; }
			set
			{
				if (value == null)
				{
					fields[CCUSTOMSCODE] = string.Empty;
					return;
				}
				if (value.Length > 8) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCustomsCode' in table '_etblTaxDefaults' accepts a maximum character length of 8.");
				fields[CCUSTOMSCODE] = value;
			}
		}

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
				{
					fields[CTAXCONTACTNAME] = string.Empty;
					return;
				}
				if (value.Length > 90) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactName' in table '_etblTaxDefaults' accepts a maximum character length of 90.");
				fields[CTAXCONTACTNAME] = value;
			}
		}

		public string cTaxContactSurname
		{
			get { return (string)fields[CTAXCONTACTSURNAME]; }
			set
			{
				if (value == null)
				{
					fields[CTAXCONTACTSURNAME] = string.Empty;
					return;
				}
				if (value.Length > 53) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactSurname' in table '_etblTaxDefaults' accepts a maximum character length of 53.");
				fields[CTAXCONTACTSURNAME] = value;
			}
		}

		public string cTaxContactTelephone1
		{
			get { return (string)fields[CTAXCONTACTTELEPHONE1]; }
			set
			{
				if (value == null)
				{
					fields[CTAXCONTACTTELEPHONE1] = string.Empty;
					return;
				}
				if (value.Length > 15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactTelephone1' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				fields[CTAXCONTACTTELEPHONE1] = value;
			}
		}

		public string cTaxContactTelephone2
		{
			get { return (string)fields[CTAXCONTACTTELEPHONE2]; }
			set
			{
				if (value == null)
				{
					fields[CTAXCONTACTTELEPHONE2] = string.Empty;
					return;
				}
				if (value.Length > 15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactTelephone2' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				fields[CTAXCONTACTTELEPHONE2] = value;
			}
		}

		public string cTaxContactCellular
		{
			get { return (string)fields[CTAXCONTACTCELLULAR]; }
			set
			{
				if (value == null)
				{
					fields[CTAXCONTACTCELLULAR] = string.Empty;
					return;
				}
				if (value.Length > 15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactCellular' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				fields[CTAXCONTACTCELLULAR] = value;
			}
		}

		public string cTaxContactFax
		{
			get { return (string)fields[CTAXCONTACTFAX]; }
			set
			{
				if (value == null)
				{
					fields[CTAXCONTACTFAX] = string.Empty;
					return;
				}
				if (value.Length > 15) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactFax' in table '_etblTaxDefaults' accepts a maximum character length of 15.");
				fields[CTAXCONTACTFAX] = value;
			}
		}

		public string cTaxContactEmail
		{
			get { return (string)fields[CTAXCONTACTEMAIL]; }
			set
			{
				if (value == null)
				{
					fields[CTAXCONTACTEMAIL] = string.Empty;
					return;
				}
				if (value.Length > 60) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxContactEmail' in table '_etblTaxDefaults' accepts a maximum character length of 60.");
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

		/// <summary>
		/// This is a plain writable column that is also registered as the branch column with the
		/// base class in the constructor.
		/// </summary>
		public int _etblTaxDefaults_iBranchID
		{
			get { return (int)fields[_ETBLTAXDEFAULTS_IBRANCHID]; }
			set { fields[_ETBLTAXDEFAULTS_IBRANCHID] = value; }
		}

		/// <summary>
		/// A DBNull held in the field is returned as Defaults.NullDate, mirroring Insert and
		/// Update. There is no setter, so the value comes from a loaded row or the constructor
		/// default.
		/// </summary>
		public DateTime _etblTaxDefaults_dCreatedDate
		{
			get { if (fields[_ETBLTAXDEFAULTS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLTAXDEFAULTS_DCREATEDDATE]; }
		}

		public DateTime _etblTaxDefaults_dModifiedDate
		{
			get { if (fields[_ETBLTAXDEFAULTS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLTAXDEFAULTS_DMODIFIEDDATE]; }
		}

		/// <summary>
		/// Getter only: this class gives no way to set the created and modified branch and agent
		/// IDs, so they hold either the loaded value or the constructor default of 0.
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

		#endregion
		/// <summary>
		/// MemberwiseClone copies references only, so the field manager is cloned separately to
		/// keep the copy from sharing the original's field storage. mapFieldManager then runs on
		/// the copy against the new manager.
		/// </summary>
		public override object Clone()
		{
			DBTaxDefaults c = MemberwiseClone() as DBTaxDefaults;
			c.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			c.mapFieldManager();
			return c;
		}
	}
}
