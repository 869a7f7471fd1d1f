/*
 * Maps one row of the Vendor table onto an object whose column values live in field collections
 * inherited from RecordWrapperBase. The constructor registers every column with a typed default
 * through fieldManager, marks DCLink as the read-only key, and names the table and branch column.
 * Typed properties then read and write those collections, and the string setters check column
 * lengths before storing. Get loads one row by key or by raw criteria, Insert writes the writable
 * fields and captures the new identity, Update writes only modified fields keyed by DCLink, and
 * the Delete overloads remove a row by its read-only fields or by key. Each command runs on a
 * shared connection, opens it when it is closed, joins DatabaseContext.DBTransaction when one is
 * set, and uses DatabaseContext.DefaultCommandTimeout.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;
    using SyreTra;
    using System.ComponentModel;

    /// <summary>
    /// An instance starts with defaults from the constructor and is filled either by Get or by
    /// property setters before Insert; the static members work without an instance. The class
    /// relies on the base for dbConn, readFields and the fields, readOnlyFields, writableFields,
    /// modifiedFields and rawFields collections, and registers its columns with them through the
    /// Declare calls in the constructor.
    /// </summary>
    internal class DBVendor : RecordWrapperBase, ICacheable
    {
        // Constants
	    public const string TABLENAME = "Vendor";

	    public  const string DCLINK = "DCLink" ;
	    public  const string ACCOUNT = "Account" ;
	    public  const string NAME = "Name" ;
	    public  const string TITLE = "Title" ;
	    public  const string INIT = "Init" ;
	    public  const string CONTACT_PERSON = "Contact_Person" ;
	    public  const string PHYSICAL1 = "Physical1" ;
	    public  const string PHYSICAL2 = "Physical2" ;
	    public  const string PHYSICAL3 = "Physical3" ;
	    public  const string PHYSICAL4 = "Physical4" ;
	    public  const string PHYSICAL5 = "Physical5" ;
	    public  const string PHYSICALPC = "PhysicalPC" ;
	    public  const string ADDRESSEE = "Addressee" ;
	    public  const string POST1 = "Post1" ;
	    public  const string POST2 = "Post2" ;
	    public  const string POST3 = "Post3" ;
	    public  const string POST4 = "Post4" ;
	    public  const string POST5 = "Post5" ;
	    public  const string POSTPC = "PostPC" ;
	    public  const string DELIVERED_TO = "Delivered_To" ;
	    public  const string TELEPHONE = "Telephone" ;
	    public  const string TELEPHONE2 = "Telephone2" ;
	    public  const string FAX1 = "Fax1" ;
	    public  const string FAX2 = "Fax2" ;
	    public  const string ACCOUNTTERMS = "AccountTerms" ;
	    /// <summary>
	    /// The constant carries a trailing underscore, while both the column string and the CT
	    /// property have none.
	    /// </summary>
	    public  const string CT_ = "CT" ;
	    public  const string TAX_NUMBER = "Tax_Number" ;
	    public  const string REGISTRATION = "Registration" ;
	    public  const string CREDIT_LIMIT = "Credit_Limit" ;
	    public  const string INTEREST_RATE = "Interest_Rate" ;
	    public  const string DISCOUNT = "Discount" ;
	    public  const string ON_HOLD = "On_Hold" ;
	    public  const string BFOPENTYPE = "BFOpenType" ;
	    public  const string EMAIL = "EMail" ;
	    public  const string BANKLINK = "BankLink" ;
	    public  const string BRANCHCODE = "BranchCode" ;
	    public  const string BANKACCNUM = "BankAccNum" ;
	    public  const string BANKACCTYPE = "BankAccType" ;
	    public  const string AUTODISC = "AutoDisc" ;
	    public  const string DISCMTRXROW = "DiscMtrxRow" ;
	    public  const string DCBALANCE = "DCBalance" ;
	    public  const string CHECKTERMS = "CheckTerms" ;
	    public  const string USEEMAIL = "UseEmail" ;
	    public  const string IBUSTYPEID = "iBusTypeID" ;
	    public  const string IBUSCLASSID = "iBusClassID" ;
	    public  const string ICOUNTRYID = "iCountryID" ;
	    public  const string CACCDESCRIPTION = "cAccDescription" ;
	    public  const string CWEBPAGE = "cWebPage" ;
	    public  const string DTIMESTAMP = "dTimeStamp" ;
	    public  const string ICLASSID = "iClassID" ;
	    public  const string IAREASID = "iAreasID" ;
	    public  const string CBANKREFNR = "cBankRefNr" ;
	    public  const string ICURRENCYID = "iCurrencyID" ;
	    public  const string BSTATPRINT = "bStatPrint" ;
	    public  const string BSTATEMAIL = "bStatEmail" ;
	    public  const string CSTATEMAILPASS = "cStatEmailPass" ;
	    public  const string BFORCURACC = "bForCurAcc" ;
	    public  const string BREMITTANCECHEQUEEFTS = "bRemittanceChequeEFTS" ;
	    public  const string FFOREIGNBALANCE = "fForeignBalance" ;
	    public  const string ISETTLEMENTTERMSID = "iSettlementTermsID" ;
	    public  const string BSOURCEDOCPRINT = "bSourceDocPrint" ;
	    public  const string BSOURCEDOCEMAIL = "bSourceDocEmail" ;
	    public  const string IEUCOUNTRYID = "iEUCountryID" ;
	    public  const string IDEFTAXTYPEID = "iDefTaxTypeID" ;
	    public  const string IAGEINGTERMID = "iAgeingTermID" ;
	    public  const string IBANKDETAILTYPE = "iBankDetailType" ;
	    public  const string CBANKACCHOLDER = "cBankAccHolder" ;
	    public  const string CIDNUMBER = "cIDNumber" ;
	    public  const string CPASSPORTNUMBER = "cPassportNumber" ;
	    public  const string CBANKCODE = "cBankCode" ;
	    public  const string CSWIFTCODE = "cSwiftCode" ;
	    public  const string ISPQUEUEID = "iSPQueueID" ;
	    public  const string IBANKDETAILID = "iBankDetailID" ;
	    /// <summary>
	    /// Handed to the base as branchIDFieldName in the constructor; unlike the next six Vendor_
	    /// columns, its property has a setter.
	    /// </summary>
	    public  const string VENDOR_IBRANCHID = "Vendor_iBranchID" ;
	    /// <summary>
	    /// This column and the next five have get-only properties further down, so no property in
	    /// this class assigns them; their values are the constructor defaults or whatever the base
	    /// loads.
	    /// </summary>
	    public  const string VENDOR_DCREATEDDATE = "Vendor_dCreatedDate" ;
	    public  const string VENDOR_DMODIFIEDDATE = "Vendor_dModifiedDate" ;
	    public  const string VENDOR_ICREATEDBRANCHID = "Vendor_iCreatedBranchID" ;
	    public  const string VENDOR_IMODIFIEDBRANCHID = "Vendor_iModifiedBranchID" ;
	    public  const string VENDOR_ICREATEDAGENTID = "Vendor_iCreatedAgentID" ;
	    public  const string VENDOR_IMODIFIEDAGENTID = "Vendor_iModifiedAgentID" ;
	    public  const string BTAXVERIFIED = "bTaxVerified" ;
	    public  const string DDATETAXVERIFIED = "dDateTaxVerified" ;
	    public  const string CRMCDAPPROVALNUMBER = "cRMCDApprovalNumber" ;
	    public  const string DRMCDAPPROVALDATE = "dRMCDApprovalDate" ;
	    public  const string ITAXSTATE = "iTaxState" ;
	    public  const string BOBJECTTOPROCESS = "bObjectToProcess" ;
	    public  const string BSTATEMAILPEOPLE = "bStatEmailPeople" ;
	    public  const string BSOURCEDOCEMAILPEOPLE = "bSourceDocEmailPeople" ;
	    public  const string ITAXCOUNTRYID = "iTaxCountryID" ;


	    /// <summary>
	    /// Declares every column with a default whose boxed type matches the cast in its getter.
	    /// The getters unbox with casts such as (int), (double) and (byte), and unboxing a value as
	    /// any other type throws InvalidCastException. A new instance therefore reads as zeros,
	    /// false, empty strings and Defaults.NullDate until Get or the setters change it.
	    /// </summary>
	    public DBVendor()
            :base()
        {
        #region Auto Gen
            // Writes to trace output only when the shared switch is at verbose level; every method
            // here traces the same way.
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Creating Vendor");
            // Initialise properties with default values

            fieldManager.Declare (DCLINK, (int)0);
            // Strings start as string.Empty rather than null, which matches the setters, since
            // they also turn null into an empty string.
            fieldManager.Declare (ACCOUNT, string.Empty);
            fieldManager.Declare (NAME, string.Empty);
            fieldManager.Declare (TITLE, string.Empty);
            fieldManager.Declare (INIT, string.Empty);
            fieldManager.Declare (CONTACT_PERSON, string.Empty);
            fieldManager.Declare (PHYSICAL1, string.Empty);
            fieldManager.Declare (PHYSICAL2, string.Empty);
            fieldManager.Declare (PHYSICAL3, string.Empty);
            fieldManager.Declare (PHYSICAL4, string.Empty);
            fieldManager.Declare (PHYSICAL5, string.Empty);
            fieldManager.Declare (PHYSICALPC, string.Empty);
            fieldManager.Declare (ADDRESSEE, string.Empty);
            fieldManager.Declare (POST1, string.Empty);
            fieldManager.Declare (POST2, string.Empty);
            fieldManager.Declare (POST3, string.Empty);
            fieldManager.Declare (POST4, string.Empty);
            fieldManager.Declare (POST5, string.Empty);
            fieldManager.Declare (POSTPC, string.Empty);
            fieldManager.Declare (DELIVERED_TO, string.Empty);
            fieldManager.Declare (TELEPHONE, string.Empty);
            fieldManager.Declare (TELEPHONE2, string.Empty);
            fieldManager.Declare (FAX1, string.Empty);
            fieldManager.Declare (FAX2, string.Empty);
            // Integer columns start at zero, and Insert sends that zero for any integer column no
            // setter has changed.
            fieldManager.Declare (ACCOUNTTERMS, (int)0);
            fieldManager.Declare (CT_, (bool)false);
            fieldManager.Declare (TAX_NUMBER, string.Empty);
            fieldManager.Declare (REGISTRATION, string.Empty);
            // (double)0 is needed rather than a bare 0: a bare 0 would box an int, and the double
            // getter's unboxing cast would then throw. The same holds for every double column
            // below.
            fieldManager.Declare (CREDIT_LIMIT, (double)0);
            fieldManager.Declare (INTEREST_RATE, (double)0);
            fieldManager.Declare (DISCOUNT, (double)0);
            fieldManager.Declare (ON_HOLD, (bool)false);
            fieldManager.Declare (BFOPENTYPE, (int)0);
            fieldManager.Declare (EMAIL, string.Empty);
            fieldManager.Declare (BANKLINK, (int)0);
            fieldManager.Declare (BRANCHCODE, string.Empty);
            fieldManager.Declare (BANKACCNUM, string.Empty);
            fieldManager.Declare (BANKACCTYPE, string.Empty);
            fieldManager.Declare (AUTODISC, (double)0);
            fieldManager.Declare (DISCMTRXROW, (int)0);
            fieldManager.Declare (DCBALANCE, (double)0);
            fieldManager.Declare (CHECKTERMS, (bool)false);
            fieldManager.Declare (USEEMAIL, (bool)false);
            fieldManager.Declare (IBUSTYPEID, (int)0);
            fieldManager.Declare (IBUSCLASSID, (int)0);
            fieldManager.Declare (ICOUNTRYID, (int)0);
            fieldManager.Declare (CACCDESCRIPTION, string.Empty);
            fieldManager.Declare (CWEBPAGE, string.Empty);
            // Date columns start at Defaults.NullDate, which Insert and Update bind as SQL NULL
            // instead of sending the date itself.
            fieldManager.Declare (DTIMESTAMP, Defaults.NullDate);
            fieldManager.Declare (ICLASSID, (int)0);
            fieldManager.Declare (IAREASID, (int)0);
            fieldManager.Declare (CBANKREFNR, string.Empty);
            fieldManager.Declare (ICURRENCYID, (int)0);
            fieldManager.Declare (BSTATPRINT, (bool)false);
            fieldManager.Declare (BSTATEMAIL, (bool)false);
            fieldManager.Declare (CSTATEMAILPASS, string.Empty);
            fieldManager.Declare (BFORCURACC, (bool)false);
            fieldManager.Declare (BREMITTANCECHEQUEEFTS, (bool)false);
            fieldManager.Declare (FFOREIGNBALANCE, (double)0);
            fieldManager.Declare (ISETTLEMENTTERMSID, (int)0);
            fieldManager.Declare (BSOURCEDOCPRINT, (bool)false);
            fieldManager.Declare (BSOURCEDOCEMAIL, (bool)false);
            fieldManager.Declare (IEUCOUNTRYID, (int)0);
            fieldManager.Declare (IDEFTAXTYPEID, (int)0);
            fieldManager.Declare (IAGEINGTERMID, (int)0);
            // Declared as a byte because the iBankDetailType getter unboxes with (byte); a default
            // of any other numeric type would make that getter throw.
            fieldManager.Declare (IBANKDETAILTYPE, (byte)0);
            fieldManager.Declare (CBANKACCHOLDER, string.Empty);
            fieldManager.Declare (CIDNUMBER, string.Empty);
            fieldManager.Declare (CPASSPORTNUMBER, string.Empty);
            fieldManager.Declare (CBANKCODE, string.Empty);
            fieldManager.Declare (CSWIFTCODE, string.Empty);
            fieldManager.Declare (ISPQUEUEID, (int)0);
            fieldManager.Declare (IBANKDETAILID, (int)0);
            fieldManager.Declare (VENDOR_IBRANCHID, (int)0);
            fieldManager.Declare (VENDOR_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare (VENDOR_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare (VENDOR_ICREATEDBRANCHID, (int)0);
            fieldManager.Declare (VENDOR_IMODIFIEDBRANCHID, (int)0);
            fieldManager.Declare (VENDOR_ICREATEDAGENTID, (int)0);
            fieldManager.Declare (VENDOR_IMODIFIEDAGENTID, (int)0);
            fieldManager.Declare (BTAXVERIFIED, (bool)false);
            fieldManager.Declare (DDATETAXVERIFIED, Defaults.NullDate);
            fieldManager.Declare (CRMCDAPPROVALNUMBER, string.Empty);
            fieldManager.Declare (DRMCDAPPROVALDATE, Defaults.NullDate);
            fieldManager.Declare (ITAXSTATE, (int)0);
            fieldManager.Declare (BOBJECTTOPROCESS, (bool)false);
            fieldManager.Declare (BSTATEMAILPEOPLE, (bool)false);
            fieldManager.Declare (BSOURCEDOCEMAILPEOPLE, (bool)false);
            fieldManager.Declare (ITAXCOUNTRYID, (int)0);

            // identify the PrimaryKeyField and set it to readonly
            fieldManager.Declare(DCLINK, 0, true);

            // tableName and branchIDFieldName are base-class fields; this class only assigns them,
            // and its own SQL text does not read them.
            tableName                       = TABLENAME;
            branchIDFieldName               = VENDOR_IBRANCHID;

#endregion
        }

        /// <summary>
        /// Creates a new instance and loads it through Get(int), so the call either returns a
        /// filled record or throws. Zero is refused up front with EvolutionDatabaseException. Any
        /// other value, including the -1 that GetID returns when nothing matches, goes on to the
        /// query and fails there with a not-found exception when no row has that key.
        /// </summary>
        public static DBVendor GetRecord(int dCLink)
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Creating Vendor from PK");
            // instantiation based on a Primary Key
            // returns an instance of DBVendor

            if (dCLink == 0)
                throw new EvolutionDatabaseException (
                    "Cannot instantiate Vendor with dCLink == 0");

            // The instance has to exist before Get because Get is an instance method that writes
            // into this object's field collections through readFields.
            DBVendor _VENDOR = new DBVendor();
            _VENDOR.Get(dCLink);
            return _VENDOR;

#endregion
        }

        /// <summary>
        /// Turns the key into a criteria string and delegates to Get(string). For dCLink 42 the
        /// resulting query is select top 1 * from [Vendor] where DCLink = 42, with extra whitespace
        /// around the condition. The value is an int formatted into the text, not a bound
        /// parameter.
        /// </summary>
        public override void Get (int dCLink)
        {
        #region Auto Gen
            string criteriaStr = null;

            // The newline and tabs of the verbatim literal go into the SQL. SQL Server ignores
            // them, and the not-found message trims them away.
            criteriaStr = string.Format(@"
				DCLink = {0} 
			", 
             dCLink
            );

			// Because of this delegation, connection handling, transaction enlistment and
			// not-found behaviour all come from Get(string).
			Get(criteriaStr);
#endregion
        }

        /// <summary>
        /// Appends criteria verbatim after where in a select top 1 * query, so the caller supplies
        /// a complete SQL condition on Vendor columns and no parameters are bound. On a match,
        /// readFields copies the single row into this object's fields. With no match the method
        /// closes the reader and throws. Null or empty criteria throw before anything is sent.
        /// </summary>
        public override void Get(string criteria)
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Getting Vendor");
            // dbConn is a static on RecordWrapperBase, so every record wrapper shares this one
            // connection. This method opens it if needed but never closes it.
            SqlConnection _dbConn = RecordWrapperBase.dbConn;
            // The command is created before the checks below. Constructing a SqlCommand with a
            // null connection does not fail, so the null test further down still runs.
            SqlCommand getCmd = new SqlCommand(
                "select top 1 * from [Vendor] where ", _dbConn);

			getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Without this check the statement would end at where and the server would reject it.
            // This throws EvolutionException, not the database-specific exception used elsewhere
            // in the class.
            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve Vendor record without criteria");

            // Plain concatenation, so whatever criteria contains becomes part of the statement.
            getCmd.CommandText = getCmd.CommandText + criteria;

            // The null test sits after the command text is complete and before the connection is
            // first used.
            if (_dbConn == null)
                throw new EvolutionDatabaseException("Record (Vendor) cannot be retrieved: database connection has not been initialised.");

            // Only the Closed state triggers Open. An already open connection is reused as it is
            // and stays open afterwards for later commands.
            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();


			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction is set to it, so the command must join whenever
			// DatabaseContext has started one.
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;

            // SingleRow is only a hint to the provider; top 1 in the text already limits the
            // result to at most one row.
            SqlDataReader reader = getCmd.ExecuteReader(CommandBehavior.SingleRow);

            // HasRows is tested before Read so that the no-match case can be reported with the
            // criteria text.
            if (!reader.HasRows)
            {
                // Close reader immediately
                reader.Close();

                // The reader is closed before throwing because a SqlConnection without multiple
                // active result sets allows only one open reader, and a reader left open would
                // block the next command on the shared connection. The criteria is trimmed to drop
                // the whitespace that Get(int) puts around it.
                throw new EvolutionDatabaseException("Vendor record with '{0}' was not found.", criteria.Trim());
            }

            // Always call Read before accessing data.
            try
            {
                // Read moves onto the one row known to exist. readFields then copies its columns
                // into the field collections, and the finally block closes the reader even if that
                // copy throws.
                reader.Read();
				readFields(reader);
            }
            finally
            {
                // Close reader
                reader.Close();
            }
#endregion
        }


         /// <summary>
         /// Shorthand for the three-argument GetID with no joins and no ordering, so criteria
         /// becomes the whole where condition.
         /// </summary>
         [DebuggerStepThrough()]
         public static int GetID(string criteria)
         {
             return GetID(string.Empty,criteria,string.Empty);
         }

        /// <summary>
        /// Returns the DCLink of the first Vendor row matching the optional joins, filters and
        /// order, or -1 when no row matches. Joins are appended right after the alias core, so they
        /// must begin with a join keyword and can refer to Vendor as core. With empty joins and
        /// order and filters Account = 'A1', the query is select top 1 DCLink from [Vendor] core
        /// where Account = 'A1'. Null arguments throw NullReferenceException at the Length checks,
        /// so pass string.Empty instead.
        /// </summary>
        [DebuggerStepThrough()]
        public static int GetID (string joins, string filters, string order)
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Getting ID from Vendor");
            // Uses the same shared static connection as Get, so an earlier call may already have
            // opened it.
            SqlConnection _dbConn = RecordWrapperBase.dbConn;
            // The where and order by clauses are added only when their strings are non-empty. When
            // several rows match, order decides which one top 1 returns.
            SqlCommand getCmd = new SqlCommand(
                "select top 1 DCLink from [Vendor] core "
                + joins + (filters.Length > 0 ? " where " + filters : string.Empty)
                + (order.Length > 0 ? " order by " + order : string.Empty)
                , _dbConn);

			getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The command is fully built before this test, but nothing is executed until after it.
            if (_dbConn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object id = null;

            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns the first column of the first row, or null when the query
			// yields no rows.
			id = getCmd.ExecuteScalar(); 

			// A null result means no row matched, and -1 is returned instead of an exception. A
			// non-null result is unboxed with (int), which requires the column to come back as an
			// int.
			if ( id == null ) 
			{ 
				// record does not exist
				return -1; 
			} 

			else 
			{ 
				// if it's not null, we can cast it successfully 
				return (int)id; 
			} 
 
#endregion
        }

        /// <summary>
        /// Same as the three-argument List, without an order by clause.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Returns every column of every matching row in a new DataTable, following the same rules
        /// as GetID for joins, filters and order. With joins, select * also returns the columns of
        /// the joined tables. An empty match gives an empty table, not an exception. There is no
        /// explicit Open here because SqlDataAdapter.Fill opens a closed connection itself and
        /// closes it again when it finishes.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order)
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Listing Vendor");
            // The shared connection may or may not be open at this point; Fill handles both
            // states.
            SqlConnection _dbConn = RecordWrapperBase.dbConn;
            SqlCommand listCmd = new SqlCommand(
                "select * from [Vendor] core "
                + joins + (filters.Length > 0 ? " where " + filters : string.Empty)
                + (order.Length > 0 ? " order by " + order : string.Empty)
                , _dbConn);

			listCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The adapter is only used to run the select; no insert, update or delete commands are
			// set on it.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = listCmd;

			if (DatabaseContext.DBTransaction != null)
				listCmd.Transaction = DatabaseContext.DBTransaction;

			// Fill loads the rows and builds the table's columns from the schema of the result
			// set.
			da.Fill(dt);

            return dt;
#endregion
        }

        [DebuggerStepThrough()]
        public void Insert()
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Inserting into Vendor");
            // Uses the same shared connection as Get; Insert opens it if it is closed and leaves
            // it open.
            SqlConnection _dbConn = RecordWrapperBase.dbConn;
            SqlCommand insertCmd = new SqlCommand("", _dbConn);

            StringBuilder insertSql = new StringBuilder();

            insertSql.Append("insert into [Vendor] (\n");

            // first switches the separator: the first name gets a tab and a space, each later name
            // a tab and a comma, so the list never starts with a comma.
            bool first = true;

            // For inserts do not generate code for ReadOnly fields
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first)
                    insertSql.Append("\t ");
                else
                    insertSql.Append("\t,");

                // Field names are spliced in without brackets, so they must be valid column
                // identifiers exactly as written.
                insertSql.Append(fieldName + "\n");
                first = false;
            }

            insertSql.Append(")\nvalues (\n");

            // Reset so the values list gets the same treatment and does not start with a comma.
            first = true;

            // For inserts do not generate code for ReadOnly fields
            foreach (string fieldName in writableFields.FieldNames)
            {
                // Parameter names are the field names prefixed with @. Both loops enumerate the
                // same collection, so each value lines up with its column.
                if (first)
                    insertSql.Append("\t @");
                else
                    insertSql.Append("\t,@");

                insertSql.Append(fieldName + "\n");
                first = false;
            }

            // scope_identity returns the identity created by this insert in the current scope,
            // which excludes identities created by triggers. The value arrives as a decimal, so
            // the result is converted with Convert.ToInt32 instead of being unboxed.
            insertSql.Append(")\nselect scope_identity() ");

            insertCmd.CommandText = insertSql.ToString();

            // Binds one parameter for each writable field. A DateTime equal to Defaults.NullDate
            // is bound as DBNull.Value, so an unset date is stored as NULL rather than as that
            // sentinel date.
            foreach (string fieldName in writableFields.FieldNames)
            {
                // Addition for Smart Date support 2004-01-26
                if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate)
                    insertCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    insertCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // Reached only after the command and its parameters are fully built; building them
            // with a null connection does not fail.
            if (_dbConn == null)
                throw new EvolutionDatabaseException("Record (Vendor) cannot be inserted: database connection has not been initialised.");

            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				insertCmd.Transaction = DatabaseContext.DBTransaction;

			// The timeout covers the whole batch, the insert and the identity select together.
			insertCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // get DCLink
            rawFields[DCLINK] = Convert.ToInt32(insertCmd.ExecuteScalar());
#endregion
        }

        [DebuggerStepThrough()]
        public void Update()
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Updating Vendor");

            // Returning before any connection work means an unchanged record never reaches the
            // database and never hits the zero-rows exception.
            if (modifiedFields.Count == 0)
                return;

            // Takes its connection from DatabaseContext.DBConnection, while the other methods here
            // read RecordWrapperBase.dbConn.
            SqlConnection _dbConn = DatabaseContext.DBConnection;
            SqlCommand updateCmd = new SqlCommand("", _dbConn);

            StringBuilder updateSql = new StringBuilder();

            updateSql.Append("update [Vendor] set\n");

            bool first = true;

            // For updates do not generate code for ReadOnly fields
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (first)
                    updateSql.Append("\t ");
                else
                    updateSql.Append("\t,");

                // Each modified field becomes name = @name, so the parameters bound below must use
                // exactly these names.
                updateSql.Append(fieldName + " = @" + fieldName + "\n");

                first = false;
            }

            // The where clause targets one row by key. The key's value is bound after the modified
            // fields and is read from fields[DCLINK], not from the readOnlyFields collection that
            // the DCLink property reads.
            updateSql.Append("where ");
            updateSql.Append("DCLink = @DCLink\n");

            updateCmd.CommandText = updateSql.ToString();

            // Applies the same NullDate-to-DBNull rule as Insert, so setting a date back to
            // Defaults.NullDate sets the column to NULL.
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                // Addition for Smart Date support 2004-01-26
                if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate)
                    updateCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    updateCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // primary key field
            updateCmd.Parameters.AddWithValue("@DCLink", fields[DCLINK]);

			// The command joins the pending transaction for the same reason as in Get: SqlClient
			// requires it whenever the connection has one.
			if (DatabaseContext.DBTransaction != null)
				updateCmd.Transaction = DatabaseContext.DBTransaction;

			updateCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // A null connection is caught here, after the statement and parameters are built but
            // before anything runs.
            if (_dbConn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream instead of running, so the table is not changed here and
			// the affected-row check is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(updateCmd);
			else if	(updateCmd.ExecuteNonQuery() == 0)
            {
                // ExecuteNonQuery returning zero means no row had this DCLink, for example because
                // the row was deleted elsewhere. That case is raised as an exception rather than
                // passed over.
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
#endregion
        }


        [DebuggerStepThrough()]
        public void Delete()
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Deleting from Vendor");
            // Uses the shared static connection, as Get and Insert do.
            SqlConnection _dbConn = RecordWrapperBase.dbConn;
            SqlCommand deleteCmd = new SqlCommand("", _dbConn);

            StringBuilder deleteSql = new StringBuilder();

            deleteSql.Append("delete from [Vendor] where ");

            // first suppresses the and before the first condition, so n read-only fields produce n
            // conditions and n minus 1 ands.
            bool first = true;

            // qualify record by ALL readonly fields
            // delete method - this ensures stale records are not deleted
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                if (!first)
                    deleteSql.Append("\n\t and ");
                // Each condition compares a column with a parameter named after it; the loop below
                // binds those parameters.
                deleteSql.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }

            deleteCmd.CommandText = deleteSql.ToString();

            // Values come from fields, under the same names the conditions were built from.
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                deleteCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // As in the other writers, the connection is checked only after the command is
            // assembled.
            if (_dbConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            // Opened only when Closed, and left open afterwards for later commands.
            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				deleteCmd.Transaction = DatabaseContext.DBTransaction;

			// The timeout is set last; it takes effect when the command executes or when the
			// stream handler receives it.
			deleteCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
						
			// With output to the stream on, the command is recorded but not executed, so the row
			// is still in the table when this method returns.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(deleteCmd);
			else if	(deleteCmd.ExecuteNonQuery() == 0)
            {	
                // Zero rows means no row matched every read-only value, and the delete is reported
                // as a failure.
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
#endregion
        }


        /// <summary>
        /// Deletes by key without a loaded instance, binding dCLink as a parameter. The value is
        /// not checked first, so 0 or -1 goes to the database and raises the zero-rows exception if
        /// no row has that key. With output to the stream on, the command is recorded instead of
        /// run.
        /// </summary>
        [DebuggerStepThrough()]
        public static void Delete(int dCLink)
        {
        #region Auto Gen
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose, 
                "Deleting from Vendor");
            // Uses the same shared static connection as the instance methods.
            SqlConnection _dbConn = RecordWrapperBase.dbConn;
            SqlCommand deleteCmd = new SqlCommand("", _dbConn);

            // The newline and tabs inside the verbatim literal become part of the SQL text; the
            // server ignores them.
            deleteCmd.CommandText = @"delete from [Vendor] 
				where DCLink = @DCLink ";
            // AddWithValue infers the parameter's SQL type from the int argument.
            deleteCmd.Parameters.AddWithValue("@DCLink", dCLink);

            // Checked after the parameter is bound and before the connection is touched.
            if (_dbConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

			// Joining the transaction lets this delete commit or roll back with the rest of the
			// work on the shared connection.
			if (DatabaseContext.DBTransaction != null)
				deleteCmd.Transaction = DatabaseContext.DBTransaction;

			deleteCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Uses the same stream switch as Update and the instance Delete: when it is on,
			// nothing is executed.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(deleteCmd);
			else if	(deleteCmd.ExecuteNonQuery() == 0)
            {
                // Zero affected rows means no Vendor row had this key.
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
#endregion
        }


 #region Properties

	    ///<summary>
        ///Unique identifier (primary key) 
	    ///</summary>
		public int DCLink { 
			// Reads the key from readOnlyFields, where the constructor declared it as read-only,
			// and unboxes it as an int; on a new instance it is 0.
			get
			{
				return (int) readOnlyFields[DCLINK];
			}
			// The setter writes to the same collection, so the key can be assigned directly even
			// though it is declared read-only.
			set
			{
				readOnlyFields[DCLINK] = value;
			}

	    }

		/// <summary>
		/// Null is stored as an empty string. A value longer than 20 characters throws
		/// EvolutionDatabaseException and leaves the stored value unchanged; exactly 20 is
		/// accepted. Every string property below follows this pattern with its own limit.
		/// </summary>
		public string Account { 
			get
			{
				return (string) fields[ACCOUNT];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[ACCOUNT] = string.Empty;
                    return;
                }
				else if ((value.Length > 20 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Account' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"20." );
				fields[ACCOUNT] = value ;
			}

	    }

		/// <summary>
		/// Name accepts up to 150 characters; a 151-character value throws.
		/// </summary>
		public string Name { 
			get
			{
				return (string) fields[NAME];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[NAME] = string.Empty;
                    return;
                }
				else if ((value.Length > 150 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Name' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"150." );
				fields[NAME] = value ;
			}

	    }

		/// <summary>
		/// Title has one of the smallest limits here: 5 characters pass, 6 throw.
		/// </summary>
		public string Title { 
			get
			{
				return (string) fields[TITLE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[TITLE] = string.Empty;
                    return;
                }
				else if ((value.Length > 5 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Title' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"5." );
				fields[TITLE] = value ;
			}

	    }

		/// <summary>
		/// Init accepts at most 6 characters.
		/// </summary>
		public string Init { 
			get
			{
				return (string) fields[INIT];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[INIT] = string.Empty;
                    return;
                }
				else if ((value.Length > 6 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Init' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"6." );
				fields[INIT] = value ;
			}

	    }

		/// <summary>
		/// Contact_Person is limited to 30 characters.
		/// </summary>
		public string Contact_Person { 
			get
			{
				return (string) fields[CONTACT_PERSON];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CONTACT_PERSON] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Contact_Person' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[CONTACT_PERSON] = value ;
			}

	    }

		/// <summary>
		/// Physical1 through Physical5 share a limit of 40 characters each.
		/// </summary>
		public string Physical1 { 
			get
			{
				return (string) fields[PHYSICAL1];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[PHYSICAL1] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Physical1' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[PHYSICAL1] = value ;
			}

	    }

		public string Physical2 { 
			get
			{
				return (string) fields[PHYSICAL2];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[PHYSICAL2] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Physical2' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[PHYSICAL2] = value ;
			}

	    }

		public string Physical3 { 
			get
			{
				return (string) fields[PHYSICAL3];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[PHYSICAL3] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Physical3' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[PHYSICAL3] = value ;
			}

	    }

		public string Physical4 { 
			get
			{
				return (string) fields[PHYSICAL4];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[PHYSICAL4] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Physical4' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[PHYSICAL4] = value ;
			}

	    }

		public string Physical5 { 
			get
			{
				return (string) fields[PHYSICAL5];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[PHYSICAL5] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Physical5' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[PHYSICAL5] = value ;
			}

	    }

		/// <summary>
		/// PhysicalPC, like PostPC, is limited to 15 characters.
		/// </summary>
		public string PhysicalPC { 
			get
			{
				return (string) fields[PHYSICALPC];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[PHYSICALPC] = string.Empty;
                    return;
                }
				else if ((value.Length > 15 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'PhysicalPC' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"15." );
				fields[PHYSICALPC] = value ;
			}

	    }

		/// <summary>
		/// Addressee is limited to 30 characters.
		/// </summary>
		public string Addressee { 
			get
			{
				return (string) fields[ADDRESSEE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[ADDRESSEE] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Addressee' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[ADDRESSEE] = value ;
			}

	    }

		/// <summary>
		/// Post1 through Post5 share a limit of 40 characters each.
		/// </summary>
		public string Post1 { 
			get
			{
				return (string) fields[POST1];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[POST1] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Post1' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[POST1] = value ;
			}

	    }

		public string Post2 { 
			get
			{
				return (string) fields[POST2];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[POST2] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Post2' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[POST2] = value ;
			}

	    }

		public string Post3 { 
			get
			{
				return (string) fields[POST3];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[POST3] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Post3' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[POST3] = value ;
			}

	    }

		public string Post4 { 
			get
			{
				return (string) fields[POST4];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[POST4] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Post4' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[POST4] = value ;
			}

	    }

		public string Post5 { 
			get
			{
				return (string) fields[POST5];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[POST5] = string.Empty;
                    return;
                }
				else if ((value.Length > 40 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Post5' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"40." );
				fields[POST5] = value ;
			}

	    }

		public string PostPC { 
			get
			{
				return (string) fields[POSTPC];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[POSTPC] = string.Empty;
                    return;
                }
				else if ((value.Length > 15 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'PostPC' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"15." );
				fields[POSTPC] = value ;
			}

	    }

		/// <summary>
		/// Delivered_To is limited to 30 characters.
		/// </summary>
		public string Delivered_To { 
			get
			{
				return (string) fields[DELIVERED_TO];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[DELIVERED_TO] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Delivered_To' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[DELIVERED_TO] = value ;
			}

	    }

		/// <summary>
		/// Telephone, Telephone2, Fax1 and Fax2 each allow up to 25 characters.
		/// </summary>
		public string Telephone { 
			get
			{
				return (string) fields[TELEPHONE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[TELEPHONE] = string.Empty;
                    return;
                }
				else if ((value.Length > 25 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Telephone' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"25." );
				fields[TELEPHONE] = value ;
			}

	    }

		public string Telephone2 { 
			get
			{
				return (string) fields[TELEPHONE2];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[TELEPHONE2] = string.Empty;
                    return;
                }
				else if ((value.Length > 25 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Telephone2' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"25." );
				fields[TELEPHONE2] = value ;
			}

	    }

		public string Fax1 { 
			get
			{
				return (string) fields[FAX1];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[FAX1] = string.Empty;
                    return;
                }
				else if ((value.Length > 25 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Fax1' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"25." );
				fields[FAX1] = value ;
			}

	    }

		public string Fax2 { 
			get
			{
				return (string) fields[FAX2];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[FAX2] = string.Empty;
                    return;
                }
				else if ((value.Length > 25 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Fax2' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"25." );
				fields[FAX2] = value ;
			}

	    }

		/// <summary>
		/// Numeric and boolean setters store the value without any range check, so zero and
		/// negative numbers are accepted as they are. The getter unboxes an int, matching the int
		/// default.
		/// </summary>
		public int AccountTerms { 
			get
			{
				return (int) fields[ACCOUNTTERMS];
			}
			set
			{
				fields[ACCOUNTTERMS] = value ;
			}

	    }

		/// <summary>
		/// The property is named CT but its value is stored under the CT_ constant.
		/// </summary>
		public bool CT { 
			get
			{
				return (bool) fields[CT_];
			}
			set
			{
				fields[CT_] = value ;
			}

	    }

		/// <summary>
		/// Tax_Number is limited to 50 characters.
		/// </summary>
		public string Tax_Number { 
			get
			{
				return (string) fields[TAX_NUMBER];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[TAX_NUMBER] = string.Empty;
                    return;
                }
				else if ((value.Length > 50 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Tax_Number' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"50." );
				fields[TAX_NUMBER] = value ;
			}

	    }

		/// <summary>
		/// Registration is limited to 20 characters.
		/// </summary>
		public string Registration { 
			get
			{
				return (string) fields[REGISTRATION];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[REGISTRATION] = string.Empty;
                    return;
                }
				else if ((value.Length > 20 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'Registration' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"20." );
				fields[REGISTRATION] = value ;
			}

	    }

		/// <summary>
		/// Stored and unboxed as a double. Nothing here rejects negative limits or fractional
		/// amounts.
		/// </summary>
		public double Credit_Limit { 
			get
			{
				return (double) fields[CREDIT_LIMIT];
			}
			set
			{
				fields[CREDIT_LIMIT] = value ;
			}

	    }

		public double Interest_Rate { 
			get
			{
				return (double) fields[INTEREST_RATE];
			}
			set
			{
				fields[INTEREST_RATE] = value ;
			}

	    }

		public double Discount { 
			get
			{
				return (double) fields[DISCOUNT];
			}
			set
			{
				fields[DISCOUNT] = value ;
			}

	    }

		public bool On_Hold { 
			get
			{
				return (bool) fields[ON_HOLD];
			}
			set
			{
				fields[ON_HOLD] = value ;
			}

	    }

		public int BFOpenType { 
			get
			{
				return (int) fields[BFOPENTYPE];
			}
			set
			{
				fields[BFOPENTYPE] = value ;
			}

	    }

		/// <summary>
		/// EMail has the largest limit here, 200 characters.
		/// </summary>
		public string EMail { 
			get
			{
				return (string) fields[EMAIL];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[EMAIL] = string.Empty;
                    return;
                }
				else if ((value.Length > 200 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'EMail' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"200." );
				fields[EMAIL] = value ;
			}

	    }

		public int BankLink { 
			get
			{
				return (int) fields[BANKLINK];
			}
			set
			{
				fields[BANKLINK] = value ;
			}

	    }

		/// <summary>
		/// BranchCode, BankAccNum and BankAccType each allow up to 30 characters.
		/// </summary>
		public string BranchCode { 
			get
			{
				return (string) fields[BRANCHCODE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[BRANCHCODE] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'BranchCode' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[BRANCHCODE] = value ;
			}

	    }

		public string BankAccNum { 
			get
			{
				return (string) fields[BANKACCNUM];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[BANKACCNUM] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'BankAccNum' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[BANKACCNUM] = value ;
			}

	    }

		public string BankAccType { 
			get
			{
				return (string) fields[BANKACCTYPE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[BANKACCTYPE] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'BankAccType' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[BANKACCTYPE] = value ;
			}

	    }

		public double AutoDisc { 
			get
			{
				return (double) fields[AUTODISC];
			}
			set
			{
				fields[AUTODISC] = value ;
			}

	    }

		public int DiscMtrxRow { 
			get
			{
				return (int) fields[DISCMTRXROW];
			}
			set
			{
				fields[DISCMTRXROW] = value ;
			}

	    }

		/// <summary>
		/// DCBalance can be set directly; nothing in this class recalculates it from other fields.
		/// </summary>
		public double DCBalance { 
			get
			{
				return (double) fields[DCBALANCE];
			}
			set
			{
				fields[DCBALANCE] = value ;
			}

	    }

		public bool CheckTerms { 
			get
			{
				return (bool) fields[CHECKTERMS];
			}
			set
			{
				fields[CHECKTERMS] = value ;
			}

	    }

		public bool UseEmail { 
			get
			{
				return (bool) fields[USEEMAIL];
			}
			set
			{
				fields[USEEMAIL] = value ;
			}

	    }

		public int iBusTypeID { 
			get
			{
				return (int) fields[IBUSTYPEID];
			}
			set
			{
				fields[IBUSTYPEID] = value ;
			}

	    }

		public int iBusClassID { 
			get
			{
				return (int) fields[IBUSCLASSID];
			}
			set
			{
				fields[IBUSCLASSID] = value ;
			}

	    }

		public int iCountryID { 
			get
			{
				return (int) fields[ICOUNTRYID];
			}
			set
			{
				fields[ICOUNTRYID] = value ;
			}

	    }

		/// <summary>
		/// cAccDescription is limited to 80 characters.
		/// </summary>
		public string cAccDescription { 
			get
			{
				return (string) fields[CACCDESCRIPTION];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CACCDESCRIPTION] = string.Empty;
                    return;
                }
				else if ((value.Length > 80 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cAccDescription' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"80." );
				fields[CACCDESCRIPTION] = value ;
			}

	    }

		/// <summary>
		/// cWebPage is limited to 50 characters.
		/// </summary>
		public string cWebPage { 
			get
			{
				return (string) fields[CWEBPAGE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CWEBPAGE] = string.Empty;
                    return;
                }
				else if ((value.Length > 50 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cWebPage' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"50." );
				fields[CWEBPAGE] = value ;
			}

	    }

		/// <summary>
		/// If the stored value is DBNull.Value, the getter returns Defaults.NullDate instead, so
		/// callers always get a DateTime. The setter stores the value as given, and Insert and
		/// Update write NullDate back as NULL, so a NULL column stays NULL through a load and save.
		/// </summary>
		public DateTime dTimeStamp { 
			get
			{
                if (fields[DTIMESTAMP] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[DTIMESTAMP];
			}
			set
			{
				fields[DTIMESTAMP] = value ;
			}

	    }

		public int iClassID { 
			get
			{
				return (int) fields[ICLASSID];
			}
			set
			{
				fields[ICLASSID] = value ;
			}

	    }

		public int iAreasID { 
			get
			{
				return (int) fields[IAREASID];
			}
			set
			{
				fields[IAREASID] = value ;
			}

	    }

		/// <summary>
		/// cBankRefNr is limited to 30 characters.
		/// </summary>
		public string cBankRefNr { 
			get
			{
				return (string) fields[CBANKREFNR];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CBANKREFNR] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cBankRefNr' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[CBANKREFNR] = value ;
			}

	    }

		public int iCurrencyID { 
			get
			{
				return (int) fields[ICURRENCYID];
			}
			set
			{
				fields[ICURRENCYID] = value ;
			}

	    }

		public bool bStatPrint { 
			get
			{
				return (bool) fields[BSTATPRINT];
			}
			set
			{
				fields[BSTATPRINT] = value ;
			}

	    }

		public bool bStatEmail { 
			get
			{
				return (bool) fields[BSTATEMAIL];
			}
			set
			{
				fields[BSTATEMAIL] = value ;
			}

	    }

		/// <summary>
		/// cStatEmailPass allows up to 160 characters.
		/// </summary>
		public string cStatEmailPass { 
			get
			{
				return (string) fields[CSTATEMAILPASS];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CSTATEMAILPASS] = string.Empty;
                    return;
                }
				else if ((value.Length > 160 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cStatEmailPass' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"160." );
				fields[CSTATEMAILPASS] = value ;
			}

	    }

		public bool bForCurAcc { 
			get
			{
				return (bool) fields[BFORCURACC];
			}
			set
			{
				fields[BFORCURACC] = value ;
			}

	    }

		public bool bRemittanceChequeEFTS { 
			get
			{
				return (bool) fields[BREMITTANCECHEQUEEFTS];
			}
			set
			{
				fields[BREMITTANCECHEQUEEFTS] = value ;
			}

	    }

		/// <summary>
		/// Stored and unboxed as a double, like the other balance and amount columns.
		/// </summary>
		public double fForeignBalance { 
			get
			{
				return (double) fields[FFOREIGNBALANCE];
			}
			set
			{
				fields[FFOREIGNBALANCE] = value ;
			}

	    }

		public int iSettlementTermsID { 
			get
			{
				return (int) fields[ISETTLEMENTTERMSID];
			}
			set
			{
				fields[ISETTLEMENTTERMSID] = value ;
			}

	    }

		public bool bSourceDocPrint { 
			get
			{
				return (bool) fields[BSOURCEDOCPRINT];
			}
			set
			{
				fields[BSOURCEDOCPRINT] = value ;
			}

	    }

		public bool bSourceDocEmail { 
			get
			{
				return (bool) fields[BSOURCEDOCEMAIL];
			}
			set
			{
				fields[BSOURCEDOCEMAIL] = value ;
			}

	    }

		public int iEUCountryID { 
			get
			{
				return (int) fields[IEUCOUNTRYID];
			}
			set
			{
				fields[IEUCOUNTRYID] = value ;
			}

	    }

		public int iDefTaxTypeID { 
			get
			{
				return (int) fields[IDEFTAXTYPEID];
			}
			set
			{
				fields[IDEFTAXTYPEID] = value ;
			}

	    }

		public int iAgeingTermID { 
			get
			{
				return (int) fields[IAGEINGTERMID];
			}
			set
			{
				fields[IAGEINGTERMID] = value ;
			}

	    }

		/// <summary>
		/// Typed as a byte, so only 0 to 255 can be assigned, and the getter unboxes exactly the
		/// byte the constructor declared.
		/// </summary>
		public byte iBankDetailType { 
			get
			{
				return (byte) fields[IBANKDETAILTYPE];
			}
			set
			{
				fields[IBANKDETAILTYPE] = value ;
			}

	    }

		/// <summary>
		/// cBankAccHolder is limited to 30 characters.
		/// </summary>
		public string cBankAccHolder { 
			get
			{
				return (string) fields[CBANKACCHOLDER];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CBANKACCHOLDER] = string.Empty;
                    return;
                }
				else if ((value.Length > 30 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cBankAccHolder' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"30." );
				fields[CBANKACCHOLDER] = value ;
			}

	    }

		/// <summary>
		/// cIDNumber, like cPassportNumber, is limited to 20 characters.
		/// </summary>
		public string cIDNumber { 
			get
			{
				return (string) fields[CIDNUMBER];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CIDNUMBER] = string.Empty;
                    return;
                }
				else if ((value.Length > 20 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cIDNumber' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"20." );
				fields[CIDNUMBER] = value ;
			}

	    }

		public string cPassportNumber { 
			get
			{
				return (string) fields[CPASSPORTNUMBER];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CPASSPORTNUMBER] = string.Empty;
                    return;
                }
				else if ((value.Length > 20 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cPassportNumber' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"20." );
				fields[CPASSPORTNUMBER] = value ;
			}

	    }

		/// <summary>
		/// cBankCode is limited to 15 characters.
		/// </summary>
		public string cBankCode { 
			get
			{
				return (string) fields[CBANKCODE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CBANKCODE] = string.Empty;
                    return;
                }
				else if ((value.Length > 15 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cBankCode' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"15." );
				fields[CBANKCODE] = value ;
			}

	    }

		/// <summary>
		/// cSwiftCode allows 11 characters, the smallest limit after Title and Init.
		/// </summary>
		public string cSwiftCode { 
			get
			{
				return (string) fields[CSWIFTCODE];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CSWIFTCODE] = string.Empty;
                    return;
                }
				else if ((value.Length > 11 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cSwiftCode' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"11." );
				fields[CSWIFTCODE] = value ;
			}

	    }

		public int iSPQueueID { 
			get
			{
				return (int) fields[ISPQUEUEID];
			}
			set
			{
				fields[ISPQUEUEID] = value ;
			}

	    }

		public int iBankDetailID { 
			get
			{
				return (int) fields[IBANKDETAILID];
			}
			set
			{
				fields[IBANKDETAILID] = value ;
			}

	    }

		/// <summary>
		/// This column is also the branchIDFieldName given to the base. Unlike the audit columns
		/// that follow, it has a setter.
		/// </summary>
		public int Vendor_iBranchID { 
			get
			{
				return (int) fields[VENDOR_IBRANCHID];
			}
			set
			{
				fields[VENDOR_IBRANCHID] = value ;
			}

	    }

		/// <summary>
		/// Get-only, and it maps DBNull.Value to Defaults.NullDate in the same way as dTimeStamp.
		/// </summary>
		public DateTime Vendor_dCreatedDate { 
			get
			{
                if (fields[VENDOR_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[VENDOR_DCREATEDDATE];
			}
	    }

		public DateTime Vendor_dModifiedDate { 
			get
			{
                if (fields[VENDOR_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[VENDOR_DMODIFIEDDATE];
			}
	    }

		/// <summary>
		/// Get-only and unboxed as an int. It returns the default 0 until a loaded row supplies a
		/// value.
		/// </summary>
		public int Vendor_iCreatedBranchID { 
			get
			{
				return (int) fields[VENDOR_ICREATEDBRANCHID];
			}
	    }

		public int Vendor_iModifiedBranchID { 
			get
			{
				return (int) fields[VENDOR_IMODIFIEDBRANCHID];
			}
	    }

		public int Vendor_iCreatedAgentID { 
			get
			{
				return (int) fields[VENDOR_ICREATEDAGENTID];
			}
	    }

		public int Vendor_iModifiedAgentID { 
			get
			{
				return (int) fields[VENDOR_IMODIFIEDAGENTID];
			}
	    }

		/// <summary>
		/// Set independently of dDateTaxVerified; nothing here keeps the flag and the date
		/// consistent.
		/// </summary>
		public bool bTaxVerified { 
			get
			{
				return (bool) fields[BTAXVERIFIED];
			}
			set
			{
				fields[BTAXVERIFIED] = value ;
			}

	    }

		/// <summary>
		/// The getter returns NullDate for DBNull. Setting NullDate makes Insert and Update store
		/// NULL.
		/// </summary>
		public DateTime dDateTaxVerified { 
			get
			{
                if (fields[DDATETAXVERIFIED] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[DDATETAXVERIFIED];
			}
			set
			{
				fields[DDATETAXVERIFIED] = value ;
			}

	    }

		/// <summary>
		/// cRMCDApprovalNumber is limited to 50 characters.
		/// </summary>
		public string cRMCDApprovalNumber { 
			get
			{
				return (string) fields[CRMCDAPPROVALNUMBER];
			}
			set
			{
                // enforce maximum field size limit
                if (value == null)
                {
                    fields[CRMCDAPPROVALNUMBER] = string.Empty;
                    return;
                }
				else if ((value.Length > 50 ) )
					throw new EvolutionDatabaseException("Property value could not be set. " +
					"Database field 'cRMCDApprovalNumber' in table 'Vendor' " + 
					"accepts a maximum character length of " + 
					"50." );
				fields[CRMCDAPPROVALNUMBER] = value ;
			}

	    }

		/// <summary>
		/// Follows the same DBNull-to-NullDate and NullDate-to-NULL rules as the other settable
		/// dates.
		/// </summary>
		public DateTime dRMCDApprovalDate { 
			get
			{
                if (fields[DRMCDAPPROVALDATE] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[DRMCDAPPROVALDATE];
			}
			set
			{
				fields[DRMCDAPPROVALDATE] = value ;
			}

	    }

		public int iTaxState { 
			get
			{
				return (int) fields[ITAXSTATE];
			}
			set
			{
				fields[ITAXSTATE] = value ;
			}

	    }

		public bool bObjectToProcess { 
			get
			{
				return (bool) fields[BOBJECTTOPROCESS];
			}
			set
			{
				fields[BOBJECTTOPROCESS] = value ;
			}

	    }

		public bool bStatEmailPeople { 
			get
			{
				return (bool) fields[BSTATEMAILPEOPLE];
			}
			set
			{
				fields[BSTATEMAILPEOPLE] = value ;
			}

	    }

		public bool bSourceDocEmailPeople { 
			get
			{
				return (bool) fields[BSOURCEDOCEMAILPEOPLE];
			}
			set
			{
				fields[BSOURCEDOCEMAILPEOPLE] = value ;
			}

	    }

		/// <summary>
		/// Like the other integer columns, it is stored without validation and unboxed as an int.
		/// </summary>
		public int iTaxCountryID { 
			get
			{
				return (int) fields[ITAXCOUNTRYID];
			}
			set
			{
				fields[ITAXCOUNTRYID] = value ;
			}

	    }
#endregion

        /// <summary>
        /// Returns a copy that shares no field storage with this record, so changing the copy's
        /// values leaves the original unchanged.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies every field of this object, so reference-type fields still
            // point at the original's objects until they are replaced.
            DBVendor dbVendor = MemberwiseClone() as DBVendor;
            // The field manager is replaced with its own clone so the copy holds its values
            // separately from the original.
            dbVendor.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // Called after the swap so that whatever it derives from fieldManager comes from the
            // copied manager. Calling it earlier would derive from the original's manager.
            dbVendor.mapFieldManager();
            return dbVendor;
        }
    }
}
