/*
 * Maps one row of the Vendor table onto an object. The constructor registers every column with a
 * typed default in the base class's field manager, the typed properties read and write those
 * values, and the data methods move them to and from SQL Server. Get loads a row by key or by a
 * WHERE clause the caller supplies. Insert writes the writable fields and stores the new identity
 * as DCLink, Update sends only the modified fields keyed on DCLink, and the two Delete overloads
 * remove a row. GetID and List query the table without filling an instance. Every data method
 * enlists its command in DatabaseContext's transaction when one exists.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.Data.SqlClient;
using com.syretra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each column value lives in the base class's field collections, keyed by the column-name
	/// constants below. The properties only cast, check and forward to those collections, so the
	/// collections hold the object's state.
	/// </summary>
	internal class DBVendor : RecordWrapperBase, ICacheable
	{
		#region Schema
	/// <summary>
	/// The values of these constants are the real column names. They are used as keys in the field
	/// collections, as column names in generated SQL, and, prefixed with @, as parameter names.
	/// Changing a value changes all three at once.
	/// </summary>
	public const string TABLENAME = "Vendor";
	public const string DCLINK = "DCLink";
	public const string ACCOUNT = "Account";
	public const string NAME = "Name";
	public const string TITLE = "Title";
	public const string INIT = "Init";
	public const string CONTACT_PERSON = "Contact_Person";
	public const string PHYSICAL1 = "Physical1";
	public const string PHYSICAL2 = "Physical2";
	public const string PHYSICAL3 = "Physical3";
	public const string PHYSICAL4 = "Physical4";
	public const string PHYSICAL5 = "Physical5";
	public const string PHYSICALPC = "PhysicalPC";
	public const string ADDRESSEE = "Addressee";
	public const string POST1 = "Post1";
	public const string POST2 = "Post2";
	public const string POST3 = "Post3";
	public const string POST4 = "Post4";
	public const string POST5 = "Post5";
	public const string POSTPC = "PostPC";
	public const string DELIVERED_TO = "Delivered_To";
	public const string TELEPHONE = "Telephone";
	public const string TELEPHONE2 = "Telephone2";
	public const string FAX1 = "Fax1";
	public const string FAX2 = "Fax2";
	public const string ACCOUNTTERMS = "AccountTerms";
	/// <summary>
	/// This constant is CT_ rather than CT because the class also has a property named CT, and C#
	/// does not let two members of one class share a name.
	/// </summary>
	public const string CT_ = "CT";
	public const string TAX_NUMBER = "Tax_Number";
	public const string REGISTRATION = "Registration";
	public const string CREDIT_LIMIT = "Credit_Limit";
	public const string INTEREST_RATE = "Interest_Rate";
	public const string DISCOUNT = "Discount";
	public const string ON_HOLD = "On_Hold";
	public const string BFOPENTYPE = "BFOpenType";
	public const string EMAIL = "EMail";
	public const string BANKLINK = "BankLink";
	public const string BRANCHCODE = "BranchCode";
	public const string BANKACCNUM = "BankAccNum";
	public const string BANKACCTYPE = "BankAccType";
	public const string AUTODISC = "AutoDisc";
	public const string DISCMTRXROW = "DiscMtrxRow";
	public const string DCBALANCE = "DCBalance";
	public const string CHECKTERMS = "CheckTerms";
	public const string USEEMAIL = "UseEmail";
	public const string IBUSTYPEID = "iBusTypeID";
	public const string IBUSCLASSID = "iBusClassID";
	public const string ICOUNTRYID = "iCountryID";
	public const string CACCDESCRIPTION = "cAccDescription";
	public const string CWEBPAGE = "cWebPage";
	public const string DTIMESTAMP = "dTimeStamp";
	public const string ICLASSID = "iClassID";
	public const string IAREASID = "iAreasID";
	public const string CBANKREFNR = "cBankRefNr";
	public const string ICURRENCYID = "iCurrencyID";
	public const string BSTATPRINT = "bStatPrint";
	public const string BSTATEMAIL = "bStatEmail";
	public const string CSTATEMAILPASS = "cStatEmailPass";
	public const string BFORCURACC = "bForCurAcc";
	public const string BREMITTANCECHEQUEEFTS = "bRemittanceChequeEFTS";
	public const string FFOREIGNBALANCE = "fForeignBalance";
	public const string ISETTLEMENTTERMSID = "iSettlementTermsID";
	public const string BSOURCEDOCPRINT = "bSourceDocPrint";
	public const string BSOURCEDOCEMAIL = "bSourceDocEmail";
	public const string IEUCOUNTRYID = "iEUCountryID";
	public const string IDEFTAXTYPEID = "iDefTaxTypeID";
	public const string IAGEINGTERMID = "iAgeingTermID";
	public const string IBANKDETAILTYPE = "iBankDetailType";
	public const string CBANKACCHOLDER = "cBankAccHolder";
	public const string CIDNUMBER = "cIDNumber";
	public const string CPASSPORTNUMBER = "cPassportNumber";
	public const string CBANKCODE = "cBankCode";
	public const string CSWIFTCODE = "cSwiftCode";
	public const string ISPQUEUEID = "iSPQueueID";
	public const string IBANKDETAILID = "iBankDetailID";
	public const string VENDOR_IBRANCHID = "Vendor_iBranchID";
	public const string VENDOR_DCREATEDDATE = "Vendor_dCreatedDate";
	public const string VENDOR_DMODIFIEDDATE = "Vendor_dModifiedDate";
	public const string VENDOR_ICREATEDBRANCHID = "Vendor_iCreatedBranchID";
	public const string VENDOR_IMODIFIEDBRANCHID = "Vendor_iModifiedBranchID";
	public const string VENDOR_ICREATEDAGENTID = "Vendor_iCreatedAgentID";
	public const string VENDOR_IMODIFIEDAGENTID = "Vendor_iModifiedAgentID";
	public const string BTAXVERIFIED = "bTaxVerified";
	public const string DDATETAXVERIFIED = "dDateTaxVerified";
	public const string CRMCDAPPROVALNUMBER = "cRMCDApprovalNumber";
	public const string DRMCDAPPROVALDATE = "dRMCDApprovalDate";
	public const string ITAXSTATE = "iTaxState";
	public const string BOBJECTTOPROCESS = "bObjectToProcess";
	public const string BSTATEMAILPEOPLE = "bStatEmailPeople";
	public const string BSOURCEDOCEMAILPEOPLE = "bSourceDocEmailPeople";
	public const string ITAXCOUNTRYID = "iTaxCountryID";
		#endregion

		#region Construction
		/// <summary>
		/// A new instance describes an empty, unsaved Vendor. Every field holds its declared
		/// default until Get reads a row over it or the properties are set before Insert.
		/// </summary>
		public DBVendor()
			: base()
		{
			// Writes only when Defaults.TraceSwitch is at Verbose level, so it costs a single
			// check otherwise.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Creating Vendor" );

	// The boxed type of each default must match the cast in the matching property getter. Unboxing
	// only succeeds to the exact boxed type, so declaring an int field with a double default would
	// make the getter throw InvalidCastException on a fresh object.
	fieldManager.Declare( DCLINK, (int)0 );
	fieldManager.Declare( ACCOUNT, (string)string.Empty );
	fieldManager.Declare( NAME, (string)string.Empty );
	fieldManager.Declare( TITLE, (string)string.Empty );
	fieldManager.Declare( INIT, (string)string.Empty );
	fieldManager.Declare( CONTACT_PERSON, (string)string.Empty );
	fieldManager.Declare( PHYSICAL1, (string)string.Empty );
	fieldManager.Declare( PHYSICAL2, (string)string.Empty );
	fieldManager.Declare( PHYSICAL3, (string)string.Empty );
	fieldManager.Declare( PHYSICAL4, (string)string.Empty );
	fieldManager.Declare( PHYSICAL5, (string)string.Empty );
	fieldManager.Declare( PHYSICALPC, (string)string.Empty );
	fieldManager.Declare( ADDRESSEE, (string)string.Empty );
	fieldManager.Declare( POST1, (string)string.Empty );
	fieldManager.Declare( POST2, (string)string.Empty );
	fieldManager.Declare( POST3, (string)string.Empty );
	fieldManager.Declare( POST4, (string)string.Empty );
	fieldManager.Declare( POST5, (string)string.Empty );
	fieldManager.Declare( POSTPC, (string)string.Empty );
	fieldManager.Declare( DELIVERED_TO, (string)string.Empty );
	fieldManager.Declare( TELEPHONE, (string)string.Empty );
	fieldManager.Declare( TELEPHONE2, (string)string.Empty );
	fieldManager.Declare( FAX1, (string)string.Empty );
	fieldManager.Declare( FAX2, (string)string.Empty );
	fieldManager.Declare( ACCOUNTTERMS, (int)0 );
	fieldManager.Declare( CT_, (bool)false );
	fieldManager.Declare( TAX_NUMBER, (string)string.Empty );
	fieldManager.Declare( REGISTRATION, (string)string.Empty );
	fieldManager.Declare( CREDIT_LIMIT, (double)0 );
	fieldManager.Declare( INTEREST_RATE, (double)0 );
	fieldManager.Declare( DISCOUNT, (double)0 );
	fieldManager.Declare( ON_HOLD, (bool)false );
	fieldManager.Declare( BFOPENTYPE, (int)0 );
	fieldManager.Declare( EMAIL, (string)string.Empty );
	fieldManager.Declare( BANKLINK, (int)0 );
	fieldManager.Declare( BRANCHCODE, (string)string.Empty );
	fieldManager.Declare( BANKACCNUM, (string)string.Empty );
	fieldManager.Declare( BANKACCTYPE, (string)string.Empty );
	fieldManager.Declare( AUTODISC, (double)0 );
	fieldManager.Declare( DISCMTRXROW, (int)0 );
	fieldManager.Declare( DCBALANCE, (double)0 );
	fieldManager.Declare( CHECKTERMS, (bool)false );
	fieldManager.Declare( USEEMAIL, (bool)false );
	fieldManager.Declare( IBUSTYPEID, (int)0 );
	fieldManager.Declare( IBUSCLASSID, (int)0 );
	fieldManager.Declare( ICOUNTRYID, (int)0 );
	fieldManager.Declare( CACCDESCRIPTION, (string)string.Empty );
	fieldManager.Declare( CWEBPAGE, (string)string.Empty );
	// Date fields start as Defaults.NullDate rather than DBNull. Insert and Update turn that value
	// into a database NULL, and the date getters also return it when the stored value is DBNull.
	fieldManager.Declare( DTIMESTAMP, Defaults.NullDate );
	fieldManager.Declare( ICLASSID, (int)0 );
	fieldManager.Declare( IAREASID, (int)0 );
	fieldManager.Declare( CBANKREFNR, (string)string.Empty );
	fieldManager.Declare( ICURRENCYID, (int)0 );
	fieldManager.Declare( BSTATPRINT, (bool)false );
	fieldManager.Declare( BSTATEMAIL, (bool)false );
	fieldManager.Declare( CSTATEMAILPASS, (string)string.Empty );
	fieldManager.Declare( BFORCURACC, (bool)false );
	fieldManager.Declare( BREMITTANCECHEQUEEFTS, (bool)false );
	fieldManager.Declare( FFOREIGNBALANCE, (double)0 );
	fieldManager.Declare( ISETTLEMENTTERMSID, (int)0 );
	fieldManager.Declare( BSOURCEDOCPRINT, (bool)false );
	fieldManager.Declare( BSOURCEDOCEMAIL, (bool)false );
	fieldManager.Declare( IEUCOUNTRYID, (int)0 );
	fieldManager.Declare( IDEFTAXTYPEID, (int)0 );
	fieldManager.Declare( IAGEINGTERMID, (int)0 );
	// Declared as a byte because the iBankDetailType getter unboxes to byte. An int zero here
	// would make that getter throw.
	fieldManager.Declare( IBANKDETAILTYPE, (byte)0 );
	fieldManager.Declare( CBANKACCHOLDER, (string)string.Empty );
	fieldManager.Declare( CIDNUMBER, (string)string.Empty );
	fieldManager.Declare( CPASSPORTNUMBER, (string)string.Empty );
	fieldManager.Declare( CBANKCODE, (string)string.Empty );
	fieldManager.Declare( CSWIFTCODE, (string)string.Empty );
	fieldManager.Declare( ISPQUEUEID, (int)0 );
	fieldManager.Declare( IBANKDETAILID, (int)0 );
	fieldManager.Declare( VENDOR_IBRANCHID, (int)0 );
	fieldManager.Declare( VENDOR_DCREATEDDATE, Defaults.NullDate );
	fieldManager.Declare( VENDOR_DMODIFIEDDATE, Defaults.NullDate );
	fieldManager.Declare( VENDOR_ICREATEDBRANCHID, (int)0 );
	fieldManager.Declare( VENDOR_IMODIFIEDBRANCHID, (int)0 );
	fieldManager.Declare( VENDOR_ICREATEDAGENTID, (int) 0 );
	fieldManager.Declare( VENDOR_IMODIFIEDAGENTID, (int) 0 );
	fieldManager.Declare( BTAXVERIFIED, (bool)false );
	fieldManager.Declare( DDATETAXVERIFIED, Defaults.NullDate );
	fieldManager.Declare( CRMCDAPPROVALNUMBER, (string)string.Empty );
	fieldManager.Declare( DRMCDAPPROVALDATE, Defaults.NullDate );
	fieldManager.Declare( ITAXSTATE, (int)0 );
	fieldManager.Declare( BOBJECTTOPROCESS, (bool)false );
	fieldManager.Declare( BSTATEMAILPEOPLE, (bool)false );
	fieldManager.Declare( BSOURCEDOCEMAILPEOPLE, (bool)false );
	fieldManager.Declare( ITAXCOUNTRYID, (int)0 );

			//Set Primary Key
			fieldManager.Declare(DCLINK, (int)0, true);

			// The base class receives the table name and the name of the branch column here. This
			// happens after all fields are declared, at the end of construction.
			tableName = TABLENAME;
			branchIDFieldName = VENDOR_IBRANCHID;
		}

		/// <summary>
		/// Gets a Vendor by its Primary Key
		/// </summary>
		public static DBVendor GetRecord(int dCLink)
		{
			// Runs before the zero check, so the trace line appears even when the call then
			// throws.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Creating Vendor from PK" );
			// Zero is the declared default of DCLink, so it is rejected before any database access
			// instead of being looked up.
			if (dCLink==0)
				throw new EvolutionDatabaseException("Cannot instantiate Vendor with dCLink == 0");

			// Builds a blank instance and fills it through Get(int). Get throws if no row matches,
			// so this method never returns an unfilled Vendor.
			DBVendor vendor = new DBVendor();
			vendor.Get(dCLink);

			return vendor;
		}
		/// <summary>
		/// Get a Vendor based on its Primary Key
		/// </summary>
		public override void Get(int dCLink)
		{
			// The key is formatted into SQL text rather than passed as a parameter. Because dCLink
			// is an int, the text contains only an optional minus sign and digits.
			string criteria = null;
			// For dCLink 42 the criteria becomes "DCLink = 42" surrounded by whitespace and
			// newlines. Get(string) trims it only for the not-found message.
			criteria = string.Format(@"
				DCLink = {0} 
			", dCLink);
			// All lookup logic lives in Get(string), so a key lookup follows the same connection,
			// transaction and not-found handling as any other criteria.
			Get(criteria);
		}

		/// <summary>
		/// Get a Vendor based on the values of other fields
		/// </summary>
		/// <param name="criteria">WHERE clause that makes the record unique</param>
		public override void Get(string criteria)
		{
			// Reads at most one row matching a raw WHERE-clause fragment and loads it into this
			// instance through readFields.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Getting Vendor" );

			// dbConn is used as a static member here because GetID and List are static methods
			// that read it too.
			SqlConnection conn = dbConn;
			// The criteria is appended verbatim after "where ". It must therefore be a complete
			// boolean SQL expression using column names as they stand in the Vendor table.
			SqlCommand cmd = new SqlCommand("select top 1 * from [Vendor] where ", conn);
			// The timeout is set before the criteria check, so that check only throws once the
			// command object already exists.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// An empty or null criteria is rejected here. Without this check the command text
			// would end in a bare "where " and fail on the server instead.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException ("Cannot retrieve Vendor record without criteria");
			
			cmd.CommandText += criteria;
			// Guards against an uninitialised static connection before any call on it, since
			// conn.State below would throw NullReferenceException on null.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (Vendor) cannot be retrieved: database connection has not been initialised.");
			}
			else
			{
				// Only a closed connection is opened. The method never closes it, so the
				// connection stays open for later calls.
				if (conn.State == ConnectionState.Closed) 
				{
					conn.Open();
				}

				// ADO.NET requires a command on a connection with a pending local transaction to
				// carry that transaction, otherwise executing it throws InvalidOperationException.
				// This line appears in every data method in this class.
				if (DatabaseContext.DBTransaction != null)
				{
					cmd.Transaction = DatabaseContext.DBTransaction;
				}
				
				// SingleRow tells the provider that only one row is wanted. The SQL itself already
				// limits the result with "top 1", so when several rows match, an arbitrary one is
				// read unless the criteria orders or narrows the result.
				SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

				// HasRows is checked before Read so the not-found case closes the reader and
				// throws a specific error without touching the fields.
				if (!reader.HasRows)
				{
					reader.Close();
					// The reader is closed first, because an open reader would block further
					// commands on the same connection. The trimmed criteria text is passed along
					// for the message.
					throw new EvolutionDatabaseException("Vendor record with '{0}' was not found.", criteria.Trim ());
				}
				// readFields belongs to the base class and copies the current row into the field
				// collections. The try/finally closes the reader even if that copy throws.
				try
				{
					reader.Read();
					readFields(reader);
				}
				finally
				{
					// Closing the reader frees the connection for the next command. Leaving it
					// open would make later commands on this connection fail while the reader is
					// active.
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Retrieve ID instead of a data object
		/// </summary>
		/// <returns>The ID of the record matching filter criteria supplied  </returns>
		[DebuggerStepThrough()]
		public static int GetID (string criteria)
		{
			// Passes empty joins and order, so the query is "select top 1 DCLink from [Vendor]
			// core where " followed by the criteria when the criteria is not empty. An empty
			// criteria gives no where clause and returns the first row's key.
			return GetID (string.Empty, criteria, string.Empty);
		}
	
		/// <summary>
		/// Retrieve ID with multi-table inner joins, including a filter and/or order by clause
		/// </summary>
		/// <returns>The ID of the first record matching the criteria provided</returns>
		[DebuggerStepThrough()]
		public static int GetID (string joins, string filters, string order)
		{
			// Returns the DCLink of the first row matching the optional joins, filters and order,
			// or -1 when none match. No instance is created.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Getting ID from Vendor" );

			SqlConnection conn = dbConn;
			// The table is aliased "core", so joins and filters can qualify Vendor columns as
			// core.Column. All three strings are read through .Length, so none may be null. An
			// empty filters or order omits its clause. Example: joins "", filters "Account = 'X'",
			// order "" produces "select top 1 DCLink from [Vendor] core  where Account = 'X'".
			SqlCommand cmd = new SqlCommand ("select top 1 DCLink from [Vendor] core " + joins
				+ (filters.Length > 0 ? " where " + filters: string.Empty)
				+ (order.Length > 0 ? " order by " + order: string.Empty), conn);
			// Unlike Get, this checks for a null connection only after the command is built.
			// Constructing a SqlCommand with a null connection does not throw, so the check still
			// comes before the connection is used.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object tmp = null;
			// The connection is opened on demand and left open afterwards, as in Get.
			if (conn.State == ConnectionState.Closed) 
			{
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			// ExecuteScalar returns the first column of the first row, or null when the result set
			// is empty.
			tmp = cmd.ExecuteScalar();
			// A missing row maps to -1 rather than 0. Callers can tell "not found" apart from
			// DCLink's default value of 0.
			if (tmp == null) return -1;
			// Direct unboxing works because DCLink is read as a boxed int. It would throw if the
			// column came back as another numeric type.
			return (int) tmp;
		}

		/// <summary>
		/// Retrieve list with multi-table inner joins and a filter, without hydrating a Vendor
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List (string joins, string filters)
		{
			// Returns every Vendor column of all matching rows with no order clause. Neither joins
			// nor filters may be null.
			return List (joins, filters, string.Empty);
		}

		/// <summary>
		/// Retrieve list with multi-table inner joins, filters and order by clause, without hydrating a Vendor
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List (string joins, string filters, string order)
		{
			// Returns a DataTable of raw rows, so none of the property checks or NullDate handling
			// apply to the values it holds.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Listing Vendor" );

			SqlConnection conn = dbConn;
			// Uses the same "core" alias and optional where and order by clauses as GetID, but
			// selects all columns and all matching rows. Columns from joined tables are included
			// too, because of "select *".
			SqlCommand cmd = new SqlCommand ("select * from [Vendor] core "+joins
				+ (filters.Length > 0 ? " where " + filters: string.Empty)
				+ (order.Length > 0 ? " order by " + order: string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards, while a connection that is already open stays
			// open.
			SqlDataAdapter da = new SqlDataAdapter ();
			DataTable dt = new DataTable ();
			da.SelectCommand = cmd;
			
			// Set before Fill, because the adapter executes this SelectCommand and the same
			// transaction rule as the other methods applies to it.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// Fill adds the result columns and rows to the empty table. A query with no matches
			// yields a table with columns and zero rows.
			da.Fill (dt);
			return dt;
		}

		/// <summary>
		/// Insert a Vendor
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			// Inserts this instance as a new row and then stores the generated key in DCLink. The
			// order of steps is: build the SQL text, add one parameter per writable field, open
			// the connection, enlist in the transaction, then execute.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Inserting into Vendor" );

			SqlConnection conn = dbConn;
			// The command starts with empty text. The text is filled in from the StringBuilder
			// once both column lists are complete.
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [Vendor] (\n");
			bool first = true;

			// writableFields.FieldNames is enumerated three times: for the column list, for the
			// value placeholders, and for the parameters. Each pass must see the names in the same
			// order so that every column lines up with its own @ placeholder.
			foreach(string key in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				// Every name after the first is prefixed with a comma. With writable fields
				// Account and Name the column list reads "(\n\t Account\n\t,Name\n)".
				sb.Append(key + "\n");

				first = false;
			}
			// Closes the column list and opens the value list. The @ placeholders below use
			// exactly the same names as the columns above.
			sb.Append(")\n");
			sb.Append("values (\n");

			// first is reset so the value list starts without a leading comma, matching the column
			// list.
			first = true;
			foreach(string key in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}
				sb.Append(key + "\n");

				first = false;
			}
			sb.Append(")\n");
			// Appended to the same batch, so the new identity is returned by the same
			// ExecuteScalar call that runs the insert.
			sb.Append("select scope_identity() ");
			cmd.CommandText = sb.ToString();

			// One parameter is added per writable field, named after its column, and takes its
			// value from the fields collection.
			foreach(string key in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull.Value, so unset dates
				// are stored as NULL rather than as that date value. Other values, including other
				// dates, are sent unchanged.
				if (fields[key] is DateTime &&  (DateTime)fields[key] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + key, fields[key]);
				}
			}

			// The null check comes after the SQL and parameters are built, but before the
			// connection is touched.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (Vendor) cannot be inserted: database connection has not been initialised.");
			}
			else
			{
				if (conn.State == ConnectionState.Closed) 
				{
					conn.Open();
				}

				// Enlists the insert in the ambient transaction. A later rollback then also
				// removes the new row, while DCLink keeps the value already assigned below.
				if (DatabaseContext.DBTransaction != null)
				{
					cmd.Transaction = DatabaseContext.DBTransaction;
				}
				// Set just before execution. Get, GetID and List set the timeout when they create
				// the command.
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// SCOPE_IDENTITY() returns a numeric value, which arrives as a decimal, so
				// Convert.ToInt32 is used where a direct int cast would throw. The key is written
				// into rawFields instead of through the DCLink property setter.
				rawFields[DCLINK] = Convert.ToInt32(cmd.ExecuteScalar());
			}
		}

		/// <summary>
		/// Update a Vendor
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			// Writes only the fields changed since they were last loaded or saved, identifying the
			// row by DCLink.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Updating Vendor" );

			// Nothing is sent when no field changed. The connection is then neither checked nor
			// opened.
			if (modifiedFields.Count == 0)		// Data has not been changed for this save
				return;

			// Takes its connection from DatabaseContext.DBConnection directly rather than from
			// dbConn, which the other data methods use.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder sb = new StringBuilder();
			// With modified fields Name and Telephone the statement becomes "update [Vendor]
			// set\n\t Name = @Name\n\t,Telephone = @Telephone\nwhere DCLink = @DCLink\n".
			sb.Append("update [Vendor] set\n");
			bool first = true;

			foreach(string key in modifiedFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				// Each modified column is assigned from a parameter of the same name, so no value
				// ever appears in the SQL text itself.
				sb.Append(key + " = @" + key + "\n");

				first = false;
			}

			// The row is matched on DCLink only, not on the read-only fields that Delete() uses.
			sb.Append("where ");
			sb.Append("DCLink = @DCLink\n");

			cmd.CommandText = sb.ToString();

			// Parameters are added in the same pass order as the SET list. The same
			// NullDate-to-NULL rule as in Insert applies.
			foreach(string key in modifiedFields.FieldNames)
			{
				if (fields[key] is DateTime &&  (DateTime)fields[key] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + key, fields[key]);
				}
			}
			
			// The key parameter is added after the SET parameters and is read from fields[DCLINK],
			// which DCLink's own property does not use.
			cmd.Parameters.AddWithValue("@DCLink", fields[DCLINK]);

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// This check runs after the transaction has been attached. The command has no
			// connection yet that could be used at that point.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			else
			{
				if (conn.State == ConnectionState.Closed) 
				{
					conn.Open();
				}
				// When Defaults.OutputSqlToStream is set, the command goes to
				// Defaults.AddCommandToStream instead of being executed, and the zero-row check is
				// skipped. Otherwise, a row count of zero means no row with this DCLink exists and
				// raises an error.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete a Vendor
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			// Deletes the row matching this instance by comparing every field in readOnlyFields.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Deleting from Vendor" );

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder sb = new StringBuilder();

			// The where clause is made from every read-only field name, each tested for equality.
			// With DCLink as the only read-only field the text is "delete from [Vendor] where
			// DCLink = @DCLink\n".
			sb.Append("delete from [Vendor] where ");

			bool first = true;
			// There is no separator before the first condition, and each later one is joined with
			// "and". With no read-only field names at all, the statement would end after "where "
			// and fail on the server.
			foreach(string key in readOnlyFields.FieldNames)
			{
				if (!first) sb.Append("\n\t and ");
				sb.Append(key + " = @" + key + "\n");
				first = false;
			}

			cmd.CommandText = sb.ToString();
			foreach(string key in readOnlyFields.FieldNames)
			{
				// Values come from fields[key] as they stand, without the NullDate-to-NULL
				// substitution used by Insert and Update.
				cmd.Parameters.AddWithValue("@" + key, fields[key]);
			}

			// The null check again follows command construction, as in the other write methods.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			else
			{
				if (conn.State == ConnectionState.Closed) 
				{
					conn.Open();
				}
				
				if (DatabaseContext.DBTransaction != null)
				{
					cmd.Transaction = DatabaseContext.DBTransaction;
				}
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// The same stream-or-execute choice as in Update applies. A zero row count, for
				// example when another session already deleted the row, throws.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete a Vendor
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int dCLink)
		{
			// Deletes by key alone without loading an instance. Unlike GetRecord, a zero key is
			// not rejected here; it simply matches no row and raises the zero-rows error.
			Trace.WriteLineIf ( Defaults.TraceSwitch.TraceVerbose, "Deleting from Vendor" );

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// The key is passed as @DCLink rather than formatted into the text, unlike Get(int).
			cmd.CommandText = 
		@"delete from [Vendor] 
				where DCLink = @DCLink ";

			// AddWithValue infers an int parameter from the boxed dCLink.
			cmd.Parameters.AddWithValue("@DCLink", dCLink);

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			else
			{
				if (conn.State == ConnectionState.Closed) 
				{
					conn.Open();
				}
				
				if (DatabaseContext.DBTransaction != null)
				{
					cmd.Transaction = DatabaseContext.DBTransaction;
				}
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// Follows the same OutputSqlToStream and zero-row rules as the other Delete and
				// Update.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(cmd);
				else if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The key property is stored in readOnlyFields, separately from the fields collection used
		/// by every other property, Update's key parameter and Insert's parameters.
		/// </summary>
		public int DCLink
		{
			get
			{
				// The unboxing cast matches the int default declared in the constructor.
				return (int)readOnlyFields[DCLINK];
			}
			set
			{
				// Setting DCLink changes which row Delete() targets, through readOnlyFields, but
				// not the key Update reads from fields[DCLINK].
				readOnlyFields[DCLINK] = (int)value;
			}
		}
		/// <summary>
		/// All string properties follow the same pattern. Null is stored as an empty string, and a
		/// value longer than the column's limit throws before anything is stored, so the previous
		/// value is kept.
		/// </summary>
		public string Account
		{
			get
			{
				return (string)fields[ACCOUNT];
			}
			set
			{
                // Null becomes string.Empty, so the getter's cast never returns null for a value
                // set through this property.
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
				{
					// A length of exactly 20 is accepted. With 21 characters the exception is
					// thrown and fields[ACCOUNT] is not changed.
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Account' in table 'Vendor' accepts a maximum character length of 20.");
				}
				// The assignment goes through the fields collection, and that is where Update
				// takes its values from.
				fields[ACCOUNT] = value;
			}
		}
		public string Name
		{
			get
			{
				return (string)fields[NAME];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 150)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Name' in table 'Vendor' accepts a maximum character length of 150.");
				}
				fields[NAME] = value;
			}
		}
		public string Title
		{
			get
			{
				return (string)fields[TITLE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 5)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Title' in table 'Vendor' accepts a maximum character length of 5.");
				}
				fields[TITLE] = value;
			}
		}
		public string Init
		{
			get
			{
				return (string)fields[INIT];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 6)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Init' in table 'Vendor' accepts a maximum character length of 6.");
				}
				fields[INIT] = value;
			}
		}
		public string Contact_Person
		{
			get
			{
				return (string)fields[CONTACT_PERSON];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Contact_Person' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[CONTACT_PERSON] = value;
			}
		}
		public string Physical1
		{
			get
			{
				return (string)fields[PHYSICAL1];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical1' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[PHYSICAL1] = value;
			}
		}
		public string Physical2
		{
			get
			{
				return (string)fields[PHYSICAL2];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical2' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[PHYSICAL2] = value;
			}
		}
		public string Physical3
		{
			get
			{
				return (string)fields[PHYSICAL3];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical3' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[PHYSICAL3] = value;
			}
		}
		public string Physical4
		{
			get
			{
				return (string)fields[PHYSICAL4];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical4' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[PHYSICAL4] = value;
			}
		}
		public string Physical5
		{
			get
			{
				return (string)fields[PHYSICAL5];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Physical5' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[PHYSICAL5] = value;
			}
		}
		public string PhysicalPC
		{
			get
			{
				return (string)fields[PHYSICALPC];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PhysicalPC' in table 'Vendor' accepts a maximum character length of 15.");
				}
				fields[PHYSICALPC] = value;
			}
		}
		public string Addressee
		{
			get
			{
				return (string)fields[ADDRESSEE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Addressee' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[ADDRESSEE] = value;
			}
		}
		public string Post1
		{
			get
			{
				return (string)fields[POST1];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post1' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[POST1] = value;
			}
		}
		public string Post2
		{
			get
			{
				return (string)fields[POST2];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post2' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[POST2] = value;
			}
		}
		public string Post3
		{
			get
			{
				return (string)fields[POST3];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post3' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[POST3] = value;
			}
		}
		public string Post4
		{
			get
			{
				return (string)fields[POST4];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post4' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[POST4] = value;
			}
		}
		public string Post5
		{
			get
			{
				return (string)fields[POST5];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Post5' in table 'Vendor' accepts a maximum character length of 40.");
				}
				fields[POST5] = value;
			}
		}
		public string PostPC
		{
			get
			{
				return (string)fields[POSTPC];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PostPC' in table 'Vendor' accepts a maximum character length of 15.");
				}
				fields[POSTPC] = value;
			}
		}
		public string Delivered_To
		{
			get
			{
				return (string)fields[DELIVERED_TO];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Delivered_To' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[DELIVERED_TO] = value;
			}
		}
		public string Telephone
		{
			get
			{
				return (string)fields[TELEPHONE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Telephone' in table 'Vendor' accepts a maximum character length of 25.");
				}
				fields[TELEPHONE] = value;
			}
		}
		public string Telephone2
		{
			get
			{
				return (string)fields[TELEPHONE2];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Telephone2' in table 'Vendor' accepts a maximum character length of 25.");
				}
				fields[TELEPHONE2] = value;
			}
		}
		public string Fax1
		{
			get
			{
				return (string)fields[FAX1];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Fax1' in table 'Vendor' accepts a maximum character length of 25.");
				}
				fields[FAX1] = value;
			}
		}
		public string Fax2
		{
			get
			{
				return (string)fields[FAX2];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Fax2' in table 'Vendor' accepts a maximum character length of 25.");
				}
				fields[FAX2] = value;
			}
		}
		public int AccountTerms
		{
			get
			{
				return (int)fields[ACCOUNTTERMS];
			}
			set
			{
				fields[ACCOUNTTERMS] = (int)value;
			}
		}
		/// <summary>
		/// The property is named CT while its column constant is CT_, because a constant and a
		/// property in the same class cannot share a name.
		/// </summary>
		public bool CT
		{
			get
			{
				return (bool)fields[CT_];
			}
			set
			{
				fields[CT_] = (bool)value;
			}
		}
		public string Tax_Number
		{
			get
			{
				return (string)fields[TAX_NUMBER];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Tax_Number' in table 'Vendor' accepts a maximum character length of 50.");
				}
				fields[TAX_NUMBER] = value;
			}
		}
		public string Registration
		{
			get
			{
				return (string)fields[REGISTRATION];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Registration' in table 'Vendor' accepts a maximum character length of 20.");
				}
				fields[REGISTRATION] = value;
			}
		}
		public double Credit_Limit
		{
			get
			{
				return (double)fields[CREDIT_LIMIT];
			}
			set
			{
				fields[CREDIT_LIMIT] = (double)value;
			}
		}
		public double Interest_Rate
		{
			get
			{
				return (double)fields[INTEREST_RATE];
			}
			set
			{
				fields[INTEREST_RATE] = (double)value;
			}
		}
		public double Discount
		{
			get
			{
				return (double)fields[DISCOUNT];
			}
			set
			{
				fields[DISCOUNT] = (double)value;
			}
		}
		public bool On_Hold
		{
			get
			{
				return (bool)fields[ON_HOLD];
			}
			set
			{
				fields[ON_HOLD] = (bool)value;
			}
		}
		public int BFOpenType
		{
			get
			{
				return (int)fields[BFOPENTYPE];
			}
			set
			{
				fields[BFOPENTYPE] = (int)value;
			}
		}
		public string EMail
		{
			get
			{
				return (string)fields[EMAIL];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 200)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'EMail' in table 'Vendor' accepts a maximum character length of 200.");
				}
				fields[EMAIL] = value;
			}
		}
		public int BankLink
		{
			get
			{
				return (int)fields[BANKLINK];
			}
			set
			{
				fields[BANKLINK] = (int)value;
			}
		}
		public string BranchCode
		{
			get
			{
				return (string)fields[BRANCHCODE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BranchCode' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[BRANCHCODE] = value;
			}
		}
		public string BankAccNum
		{
			get
			{
				return (string)fields[BANKACCNUM];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccNum' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[BANKACCNUM] = value;
			}
		}
		public string BankAccType
		{
			get
			{
				return (string)fields[BANKACCTYPE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccType' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[BANKACCTYPE] = value;
			}
		}
		public double AutoDisc
		{
			get
			{
				return (double)fields[AUTODISC];
			}
			set
			{
				fields[AUTODISC] = (double)value;
			}
		}
		public int DiscMtrxRow
		{
			get
			{
				return (int)fields[DISCMTRXROW];
			}
			set
			{
				fields[DISCMTRXROW] = (int)value;
			}
		}
		public double DCBalance
		{
			get
			{
				return (double)fields[DCBALANCE];
			}
			set
			{
				fields[DCBALANCE] = (double)value;
			}
		}
		public bool CheckTerms
		{
			get
			{
				return (bool)fields[CHECKTERMS];
			}
			set
			{
				fields[CHECKTERMS] = (bool)value;
			}
		}
		public bool UseEmail
		{
			get
			{
				return (bool)fields[USEEMAIL];
			}
			set
			{
				fields[USEEMAIL] = (bool)value;
			}
		}
		public int iBusTypeID
		{
			get
			{
				return (int)fields[IBUSTYPEID];
			}
			set
			{
				fields[IBUSTYPEID] = (int)value;
			}
		}
		public int iBusClassID
		{
			get
			{
				return (int)fields[IBUSCLASSID];
			}
			set
			{
				fields[IBUSCLASSID] = (int)value;
			}
		}
		public int iCountryID
		{
			get
			{
				return (int)fields[ICOUNTRYID];
			}
			set
			{
				fields[ICOUNTRYID] = (int)value;
			}
		}
		public string cAccDescription
		{
			get
			{
				return (string)fields[CACCDESCRIPTION];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 80)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccDescription' in table 'Vendor' accepts a maximum character length of 80.");
				}
				fields[CACCDESCRIPTION] = value;
			}
		}
		public string cWebPage
		{
			get
			{
				return (string)fields[CWEBPAGE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWebPage' in table 'Vendor' accepts a maximum character length of 50.");
				}
				fields[CWEBPAGE] = value;
			}
		}
		/// <summary>
		/// Date properties that have setters accept any DateTime, including Defaults.NullDate,
		/// which Insert and Update then send as NULL.
		/// </summary>
		public DateTime dTimeStamp
		{
			get
			{
				// A DBNull stored by readFields is turned into Defaults.NullDate, so callers
				// always get a DateTime and test against NullDate instead of null.
				if (fields[DTIMESTAMP] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DTIMESTAMP];
			}
			set
			{
				// The value is stored as given. No range check is done against what the database
				// column can hold.
				fields[DTIMESTAMP] = (DateTime)value;
			}
		}
		public int iClassID
		{
			get
			{
				return (int)fields[ICLASSID];
			}
			set
			{
				fields[ICLASSID] = (int)value;
			}
		}
		public int iAreasID
		{
			get
			{
				return (int)fields[IAREASID];
			}
			set
			{
				fields[IAREASID] = (int)value;
			}
		}
		public string cBankRefNr
		{
			get
			{
				return (string)fields[CBANKREFNR];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankRefNr' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[CBANKREFNR] = value;
			}
		}
		public int iCurrencyID
		{
			get
			{
				return (int)fields[ICURRENCYID];
			}
			set
			{
				fields[ICURRENCYID] = (int)value;
			}
		}
		public bool bStatPrint
		{
			get
			{
				return (bool)fields[BSTATPRINT];
			}
			set
			{
				fields[BSTATPRINT] = (bool)value;
			}
		}
		public bool bStatEmail
		{
			get
			{
				return (bool)fields[BSTATEMAIL];
			}
			set
			{
				fields[BSTATEMAIL] = (bool)value;
			}
		}
		public string cStatEmailPass
		{
			get
			{
				return (string)fields[CSTATEMAILPASS];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 160)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cStatEmailPass' in table 'Vendor' accepts a maximum character length of 160.");
				}
				fields[CSTATEMAILPASS] = value;
			}
		}
		public bool bForCurAcc
		{
			get
			{
				return (bool)fields[BFORCURACC];
			}
			set
			{
				fields[BFORCURACC] = (bool)value;
			}
		}
		public bool bRemittanceChequeEFTS
		{
			get
			{
				return (bool)fields[BREMITTANCECHEQUEEFTS];
			}
			set
			{
				fields[BREMITTANCECHEQUEEFTS] = (bool)value;
			}
		}
		public double fForeignBalance
		{
			get
			{
				return (double)fields[FFOREIGNBALANCE];
			}
			set
			{
				fields[FFOREIGNBALANCE] = (double)value;
			}
		}
		public int iSettlementTermsID
		{
			get
			{
				return (int)fields[ISETTLEMENTTERMSID];
			}
			set
			{
				fields[ISETTLEMENTTERMSID] = (int)value;
			}
		}
		public bool bSourceDocPrint
		{
			get
			{
				return (bool)fields[BSOURCEDOCPRINT];
			}
			set
			{
				fields[BSOURCEDOCPRINT] = (bool)value;
			}
		}
		public bool bSourceDocEmail
		{
			get
			{
				return (bool)fields[BSOURCEDOCEMAIL];
			}
			set
			{
				fields[BSOURCEDOCEMAIL] = (bool)value;
			}
		}
		public int iEUCountryID
		{
			get
			{
				return (int)fields[IEUCOUNTRYID];
			}
			set
			{
				fields[IEUCOUNTRYID] = (int)value;
			}
		}
		public int iDefTaxTypeID
		{
			get
			{
				return (int)fields[IDEFTAXTYPEID];
			}
			set
			{
				fields[IDEFTAXTYPEID] = (int)value;
			}
		}
		public int iAgeingTermID
		{
			get
			{
				return (int)fields[IAGEINGTERMID];
			}
			set
			{
				fields[IAGEINGTERMID] = (int)value;
			}
		}
		/// <summary>
		/// This is the only byte-typed property. Its getter and setter both use byte so they match
		/// the (byte)0 default declared in the constructor.
		/// </summary>
		public byte iBankDetailType
		{
			get
			{
				return (byte)fields[IBANKDETAILTYPE];
			}
			set
			{
				fields[IBANKDETAILTYPE] = (byte)value;
			}
		}
		public string cBankAccHolder
		{
			get
			{
				return (string)fields[CBANKACCHOLDER];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankAccHolder' in table 'Vendor' accepts a maximum character length of 30.");
				}
				fields[CBANKACCHOLDER] = value;
			}
		}
		public string cIDNumber
		{
			get
			{
				return (string)fields[CIDNUMBER];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIDNumber' in table 'Vendor' accepts a maximum character length of 20.");
				}
				fields[CIDNUMBER] = value;
			}
		}
		public string cPassportNumber
		{
			get
			{
				return (string)fields[CPASSPORTNUMBER];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPassportNumber' in table 'Vendor' accepts a maximum character length of 20.");
				}
				fields[CPASSPORTNUMBER] = value;
			}
		}
		public string cBankCode
		{
			get
			{
				return (string)fields[CBANKCODE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankCode' in table 'Vendor' accepts a maximum character length of 15.");
				}
				fields[CBANKCODE] = value;
			}
		}
		public string cSwiftCode
		{
			get
			{
				return (string)fields[CSWIFTCODE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 11)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSwiftCode' in table 'Vendor' accepts a maximum character length of 11.");
				}
				fields[CSWIFTCODE] = value;
			}
		}
		public int iSPQueueID
		{
			get
			{
				return (int)fields[ISPQUEUEID];
			}
			set
			{
				fields[ISPQUEUEID] = (int)value;
			}
		}
		public int iBankDetailID
		{
			get
			{
				return (int)fields[IBANKDETAILID];
			}
			set
			{
				fields[IBANKDETAILID] = (int)value;
			}
		}
		public int Vendor_iBranchID
		{
			get
			{
				return (int)fields[VENDOR_IBRANCHID];
			}
			set
			{
				fields[VENDOR_IBRANCHID] = (int)value;
			}
		}
		/// <summary>
		/// This property and the created, modified, branch and agent properties below only have
		/// getters. Their values can be read once loaded, but they cannot be changed through this
		/// class's properties.
		/// </summary>
		public DateTime Vendor_dCreatedDate
		{
			get
			{
				// The same DBNull-to-NullDate translation as in dTimeStamp applies, for rows whose
				// created date is NULL.
				if (fields[VENDOR_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[VENDOR_DCREATEDDATE];
			}
		}
		public DateTime Vendor_dModifiedDate
		{
			get
			{
				if (fields[VENDOR_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[VENDOR_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// A plain int unbox with no DBNull check. A DBNull in this field would make the cast
		/// throw.
		/// </summary>
		public int Vendor_iCreatedBranchID
		{
			get
			{
				return (int)fields[VENDOR_ICREATEDBRANCHID];
			}
		}
		public int Vendor_iModifiedBranchID
		{
			get
			{
				return (int)fields[VENDOR_IMODIFIEDBRANCHID];
			}
		}
		public int Vendor_iCreatedAgentID
		{
			get
			{
				return (int)fields[VENDOR_ICREATEDAGENTID];
			}
		}
		public int Vendor_iModifiedAgentID
		{
			get
			{
				return (int)fields[VENDOR_IMODIFIEDAGENTID];
			}
		}
		public bool bTaxVerified
		{
			get
			{
				return (bool)fields[BTAXVERIFIED];
			}
			set
			{
				fields[BTAXVERIFIED] = (bool)value;
			}
		}
		/// <summary>
		/// Readable and settable, and it follows the same NullDate convention as dTimeStamp in both
		/// directions.
		/// </summary>
		public DateTime dDateTaxVerified
		{
			get
			{
				if (fields[DDATETAXVERIFIED] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DDATETAXVERIFIED];
			}
			set
			{
				fields[DDATETAXVERIFIED] = (DateTime)value;
			}
		}
		public string cRMCDApprovalNumber
		{
			get
			{
				return (string)fields[CRMCDAPPROVALNUMBER];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cRMCDApprovalNumber' in table 'Vendor' accepts a maximum character length of 50.");
				}
				fields[CRMCDAPPROVALNUMBER] = value;
			}
		}
		/// <summary>
		/// Converts a NULL from the database to NullDate on read and accepts NullDate on write,
		/// which Insert and Update turn back into NULL.
		/// </summary>
		public DateTime dRMCDApprovalDate
		{
			get
			{
				if (fields[DRMCDAPPROVALDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DRMCDAPPROVALDATE];
			}
			set
			{
				fields[DRMCDAPPROVALDATE] = (DateTime)value;
			}
		}
		public int iTaxState
		{
			get
			{
				return (int)fields[ITAXSTATE];
			}
			set
			{
				fields[ITAXSTATE] = (int)value;
			}
		}
		public bool bObjectToProcess
		{
			get
			{
				return (bool)fields[BOBJECTTOPROCESS];
			}
			set
			{
				fields[BOBJECTTOPROCESS] = (bool)value;
			}
		}
		public bool bStatEmailPeople
		{
			get
			{
				return (bool)fields[BSTATEMAILPEOPLE];
			}
			set
			{
				fields[BSTATEMAILPEOPLE] = (bool)value;
			}
		}
		public bool bSourceDocEmailPeople
		{
			get
			{
				return (bool)fields[BSOURCEDOCEMAILPEOPLE];
			}
			set
			{
				fields[BSOURCEDOCEMAILPEOPLE] = (bool)value;
			}
		}
		public int iTaxCountryID
		{
			get
			{
				return (int)fields[ITAXCOUNTRYID];
			}
			set
			{
				fields[ITAXCOUNTRYID] = (int)value;
			}
		}
		#endregion
		
		#region Cloning
		/// <summary>
		/// Produces a separate Vendor whose field values can change without affecting this
		/// instance. Both copies keep the same static connection and DatabaseContext.
		/// </summary>
		public override object Clone ()
		{
			// MemberwiseClone copies fields by reference. Without the next line, the copy and the
			// original would share one fieldManager, and a change through one would show in the
			// other.
			DBVendor tmp = MemberwiseClone () as DBVendor;
			// The copy gets its own manager, created by fieldManager.Clone. This must happen
			// before mapFieldManager runs on the copy.
			tmp.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			
			// Runs on the copy only after its new fieldManager is in place, so the copy is set up
			// from its own manager and not from the original's.
			tmp.mapFieldManager();
			return tmp;
		}
		#endregion
	}
}
