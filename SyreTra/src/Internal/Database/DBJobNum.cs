/*
 * Maps one row of the [JobNum] table onto a record object whose column values live in field
 * collections inherited from RecordWrapperBase, with one typed property per column. The
 * constructor declares every column with its default value. GetRecord or Get then fill the record
 * from the first row that matches a key or a raw SQL predicate, while the static GetID and List
 * run ad hoc selects with the table aliased as core. Insert writes all writable fields and stores
 * the new identity, Update writes only modified fields keyed on AutoIndex, and Delete removes a
 * row by the read-only key fields or by a given AutoIndex. Every command uses a shared connection,
 * opens it if it is closed, and joins DatabaseContext.DBTransaction when one is set, while
 * Defaults.NullDate stands for a database NULL date in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SyreTra;


namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Representation of 'JobNum' table. 
	/// Inherits from RecordWrapperBase.
	/// </summary>
	internal class DBJobNum : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Name of the table in the database.
		/// </summary>
		public new const string TABLENAME = "JobNum";

		/// <summary>
		/// Name of the 'AutoIndex' field in the database table.
		/// </summary>
        public const string AUTOINDEX = "AutoIndex";
		/// <summary>
		/// Name of the 'InvNumber' field in the database table.
		/// </summary>
        public const string INVNUMBER = "InvNumber";
		/// <summary>
		/// Name of the 'Description' field in the database table.
		/// </summary>
        public const string DESCRIPTION = "Description";
		/// <summary>
		/// Name of the 'InvDate' field in the database table.
		/// </summary>
        public const string INVDATE = "InvDate";
		/// <summary>
		/// Name of the 'Email_Sent' field in the database table.
		/// </summary>
        public const string EMAIL_SENT = "Email_Sent";
		/// <summary>
		/// Name of the 'AccountID' field in the database table.
		/// </summary>
        public const string ACCOUNTID = "AccountID";
		/// <summary>
		/// Name of the 'iJCMasterID' field in the database table.
		/// </summary>
        public const string IJCMASTERID = "iJCMasterID";
		/// <summary>
		/// Name of the 'TaxInclusive' field in the database table.
		/// </summary>
        public const string TAXINCLUSIVE = "TaxInclusive";
		/// <summary>
		/// Name of the 'Address1' field in the database table.
		/// </summary>
        public const string ADDRESS1 = "Address1";
		/// <summary>
		/// Name of the 'Address2' field in the database table.
		/// </summary>
        public const string ADDRESS2 = "Address2";
		/// <summary>
		/// Name of the 'Address3' field in the database table.
		/// </summary>
        public const string ADDRESS3 = "Address3";
		/// <summary>
		/// Name of the 'Address4' field in the database table.
		/// </summary>
        public const string ADDRESS4 = "Address4";
		/// <summary>
		/// Name of the 'Address5' field in the database table.
		/// </summary>
        public const string ADDRESS5 = "Address5";
		/// <summary>
		/// Name of the 'Address6' field in the database table.
		/// </summary>
        public const string ADDRESS6 = "Address6";
		/// <summary>
		/// Name of the 'PAddress1' field in the database table.
		/// </summary>
        public const string PADDRESS1 = "PAddress1";
		/// <summary>
		/// Name of the 'PAddress2' field in the database table.
		/// </summary>
        public const string PADDRESS2 = "PAddress2";
		/// <summary>
		/// Name of the 'PAddress3' field in the database table.
		/// </summary>
        public const string PADDRESS3 = "PAddress3";
		/// <summary>
		/// Name of the 'PAddress4' field in the database table.
		/// </summary>
        public const string PADDRESS4 = "PAddress4";
		/// <summary>
		/// Name of the 'PAddress5' field in the database table.
		/// </summary>
        public const string PADDRESS5 = "PAddress5";
		/// <summary>
		/// Name of the 'PAddress6' field in the database table.
		/// </summary>
        public const string PADDRESS6 = "PAddress6";
		/// <summary>
		/// Name of the 'iDelMethodID' field in the database table.
		/// </summary>
        public const string IDELMETHODID = "iDelMethodID";
		/// <summary>
		/// Name of the 'iRepID' field in the database table.
		/// </summary>
        public const string IREPID = "iRepID";
		/// <summary>
		/// Name of the 'OrderNumber' field in the database table.
		/// </summary>
        public const string ORDERNUMBER = "OrderNumber";
		/// <summary>
		/// Name of the 'DeliveryNote' field in the database table.
		/// </summary>
        public const string DELIVERYNOTE = "DeliveryNote";
		/// <summary>
		/// Name of the 'InvDisc' field in the database table.
		/// </summary>
        public const string INVDISC = "InvDisc";
		/// <summary>
		/// Name of the 'Message1' field in the database table.
		/// </summary>
        public const string MESSAGE1 = "Message1";
		/// <summary>
		/// Name of the 'Message2' field in the database table.
		/// </summary>
        public const string MESSAGE2 = "Message2";
		/// <summary>
		/// Name of the 'Message3' field in the database table.
		/// </summary>
        public const string MESSAGE3 = "Message3";
		/// <summary>
		/// Name of the 'Narration' field in the database table.
		/// </summary>
        public const string NARRATION = "Narration";
		/// <summary>
		/// Name of the 'iProjectID' field in the database table.
		/// </summary>
        public const string IPROJECTID = "iProjectID";
		/// <summary>
		/// Name of the 'InvDiscAmnt' field in the database table.
		/// </summary>
        public const string INVDISCAMNT = "InvDiscAmnt";
		/// <summary>
		/// Name of the 'InvTotExclDEx' field in the database table.
		/// </summary>
        public const string INVTOTEXCLDEX = "InvTotExclDEx";
		/// <summary>
		/// Name of the 'InvTotTaxDEx' field in the database table.
		/// </summary>
        public const string INVTOTTAXDEX = "InvTotTaxDEx";
		/// <summary>
		/// Name of the 'InvTotInclDEx' field in the database table.
		/// </summary>
        public const string INVTOTINCLDEX = "InvTotInclDEx";
		/// <summary>
		/// Name of the 'InvTotExcl' field in the database table.
		/// </summary>
        public const string INVTOTEXCL = "InvTotExcl";
		/// <summary>
		/// Name of the 'InvTotTax' field in the database table.
		/// </summary>
        public const string INVTOTTAX = "InvTotTax";
		/// <summary>
		/// Name of the 'InvTotIncl' field in the database table.
		/// </summary>
        public const string INVTOTINCL = "InvTotIncl";
		/// <summary>
		/// Name of the 'DocType' field in the database table.
		/// </summary>
        public const string DOCTYPE = "DocType";
		/// <summary>
		/// Name of the 'bSummaryInv' field in the database table.
		/// </summary>
        public const string BSUMMARYINV = "bSummaryInv";
		/// <summary>
		/// Name of the 'cExtOrderNumber' field in the database table.
		/// </summary>
        public const string CEXTORDERNUMBER = "cExtOrderNumber";
		/// <summary>
		/// Name of the 'iDocPrinted' field in the database table.
		/// </summary>
        public const string IDOCPRINTED = "iDocPrinted";
		/// <summary>
		/// Name of the 'InvDiscAmntForeign' field in the database table.
		/// </summary>
        public const string INVDISCAMNTFOREIGN = "InvDiscAmntForeign";
		/// <summary>
		/// Name of the 'InvTotExclDExForeign' field in the database table.
		/// </summary>
        public const string INVTOTEXCLDEXFOREIGN = "InvTotExclDExForeign";
		/// <summary>
		/// Name of the 'InvTotTaxDExForeign' field in the database table.
		/// </summary>
        public const string INVTOTTAXDEXFOREIGN = "InvTotTaxDExForeign";
		/// <summary>
		/// Name of the 'InvTotInclDExForeign' field in the database table.
		/// </summary>
        public const string INVTOTINCLDEXFOREIGN = "InvTotInclDExForeign";
		/// <summary>
		/// Name of the 'InvTotExclForeign' field in the database table.
		/// </summary>
        public const string INVTOTEXCLFOREIGN = "InvTotExclForeign";
		/// <summary>
		/// Name of the 'InvTotTaxForeign' field in the database table.
		/// </summary>
        public const string INVTOTTAXFOREIGN = "InvTotTaxForeign";
		/// <summary>
		/// Name of the 'InvTotInclForeign' field in the database table.
		/// </summary>
        public const string INVTOTINCLFOREIGN = "InvTotInclForeign";
		/// <summary>
		/// Name of the 'cTaxNumber' field in the database table.
		/// </summary>
        public const string CTAXNUMBER = "cTaxNumber";
		/// <summary>
		/// Name of the 'cAccountName' field in the database table.
		/// </summary>
        public const string CACCOUNTNAME = "cAccountName";
		/// <summary>
		/// Name of the 'iInvSettlementTermsID' field in the database table.
		/// </summary>
        public const string IINVSETTLEMENTTERMSID = "iInvSettlementTermsID";
		/// <summary>
		/// Name of the 'bTaxPerLine' field in the database table.
		/// </summary>
        public const string BTAXPERLINE = "bTaxPerLine";
		/// <summary>
		/// Name of the 'JobNum_iBranchID' field in the database table.
		/// </summary>
        public const string JOBNUM_IBRANCHID = "JobNum_iBranchID";
		/// <summary>
		/// Name of the 'JobNum_dCreatedDate' field in the database table.
		/// </summary>
        public const string JOBNUM_DCREATEDDATE = "JobNum_dCreatedDate";
		/// <summary>
		/// Name of the 'JobNum_dModifiedDate' field in the database table.
		/// </summary>
        public const string JOBNUM_DMODIFIEDDATE = "JobNum_dModifiedDate";
		/// <summary>
		/// Name of the 'JobNum_iCreatedBranchID' field in the database table.
		/// </summary>
        public const string JOBNUM_ICREATEDBRANCHID = "JobNum_iCreatedBranchID";
		/// <summary>
		/// Name of the 'JobNum_iModifiedBranchID' field in the database table.
		/// </summary>
        public const string JOBNUM_IMODIFIEDBRANCHID = "JobNum_iModifiedBranchID";
		/// <summary>
		/// Name of the 'JobNum_iCreatedAgentID' field in the database table.
		/// </summary>
        public const string JOBNUM_ICREATEDAGENTID = "JobNum_iCreatedAgentID";
		/// <summary>
		/// Name of the 'JobNum_iModifiedAgentID' field in the database table.
		/// </summary>
        public const string JOBNUM_IMODIFIEDAGENTID = "JobNum_iModifiedAgentID";
		/// <summary>
		/// Name of the 'cHash' field in the database table.
		/// </summary>
        public const string CHASH = "cHash";

		// ==========================================================
		/// <summary>
        /// Constructs a blank 'DBJobNum' record.
		/// </summary>
        public DBJobNum()
        {
            // Tracing is gated by Defaults.TraceSwitch, so this message is written only when the
            // switch is at verbose level; the same pattern opens every method below.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Creating JobNum");


            // Each Declare registers a column name with the default a blank record holds. The type
            // of each default matches the cast in that column's property getter, for example 0d
            // for double amounts and 0 for int IDs. Because unboxing needs the exact type, a
            // declared int 0 read back through a (double) cast would throw, so keep the two in
            // step when adding a column.
            fieldManager.Declare(AUTOINDEX, 0);
			fieldManager.Declare(INVNUMBER, string.Empty);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			// Date columns start at Defaults.NullDate rather than a real date. Insert and Update
			// send that value as DBNull, so a record whose InvDate is never set is stored with a
			// NULL date.
			fieldManager.Declare(INVDATE, Defaults.NullDate);
			fieldManager.Declare(EMAIL_SENT, 0);
			fieldManager.Declare(ACCOUNTID, 0);
			fieldManager.Declare(IJCMASTERID, 0);
			fieldManager.Declare(TAXINCLUSIVE, false);
			fieldManager.Declare(ADDRESS1, string.Empty);
			fieldManager.Declare(ADDRESS2, string.Empty);
			fieldManager.Declare(ADDRESS3, string.Empty);
			fieldManager.Declare(ADDRESS4, string.Empty);
			fieldManager.Declare(ADDRESS5, string.Empty);
			fieldManager.Declare(ADDRESS6, string.Empty);
			fieldManager.Declare(PADDRESS1, string.Empty);
			fieldManager.Declare(PADDRESS2, string.Empty);
			fieldManager.Declare(PADDRESS3, string.Empty);
			fieldManager.Declare(PADDRESS4, string.Empty);
			fieldManager.Declare(PADDRESS5, string.Empty);
			fieldManager.Declare(PADDRESS6, string.Empty);
			fieldManager.Declare(IDELMETHODID, 0);
			fieldManager.Declare(IREPID, 0);
			fieldManager.Declare(ORDERNUMBER, string.Empty);
			fieldManager.Declare(DELIVERYNOTE, string.Empty);
			fieldManager.Declare(INVDISC, 0d);
			fieldManager.Declare(MESSAGE1, string.Empty);
			fieldManager.Declare(MESSAGE2, string.Empty);
			fieldManager.Declare(MESSAGE3, string.Empty);
			fieldManager.Declare(NARRATION, string.Empty);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(INVDISCAMNT, 0d);
			fieldManager.Declare(INVTOTEXCLDEX, 0d);
			fieldManager.Declare(INVTOTTAXDEX, 0d);
			fieldManager.Declare(INVTOTINCLDEX, 0d);
			fieldManager.Declare(INVTOTEXCL, 0d);
			fieldManager.Declare(INVTOTTAX, 0d);
			fieldManager.Declare(INVTOTINCL, 0d);
			fieldManager.Declare(DOCTYPE, 0);
			fieldManager.Declare(BSUMMARYINV, false);
			fieldManager.Declare(CEXTORDERNUMBER, string.Empty);
			fieldManager.Declare(IDOCPRINTED, 0);
			fieldManager.Declare(INVDISCAMNTFOREIGN, 0d);
			fieldManager.Declare(INVTOTEXCLDEXFOREIGN, 0d);
			fieldManager.Declare(INVTOTTAXDEXFOREIGN, 0d);
			fieldManager.Declare(INVTOTINCLDEXFOREIGN, 0d);
			fieldManager.Declare(INVTOTEXCLFOREIGN, 0d);
			fieldManager.Declare(INVTOTTAXFOREIGN, 0d);
			fieldManager.Declare(INVTOTINCLFOREIGN, 0d);
			fieldManager.Declare(CTAXNUMBER, string.Empty);
			fieldManager.Declare(CACCOUNTNAME, string.Empty);
			fieldManager.Declare(IINVSETTLEMENTTERMSID, 0);
			fieldManager.Declare(BTAXPERLINE, false);
			fieldManager.Declare(JOBNUM_IBRANCHID, 0);
			fieldManager.Declare(JOBNUM_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(JOBNUM_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(JOBNUM_ICREATEDBRANCHID, 0);
			fieldManager.Declare(JOBNUM_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(JOBNUM_ICREATEDAGENTID, 0);
			fieldManager.Declare(JOBNUM_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(CHASH, string.Empty);
            // AutoIndex is declared a second time, now with an extra true argument, after all
            // other columns are in place. The AutoIndex property and the instance Delete both work
            // through readOnlyFields, and Update keys its where clause on AutoIndex.
            fieldManager.Declare(AUTOINDEX, 0, true);


            // tableName and branchIDFieldName are base-class fields; setting them here ties the
            // inherited behaviour to the [JobNum] table and to its JobNum_iBranchID column.
            tableName = TABLENAME;
            branchIDFieldName = JOBNUM_IBRANCHID;
        }

		// ==========================================================
        /// <summary>
        /// Builds a 'DBJobNum' record from a Primary Key.
		/// </summary>
        public static DBJobNum GetRecord(int autoIndex)
        {
            // Static factory that builds a blank record and then loads it. Any failure in Get,
            // such as a missing connection or no matching row, surfaces as an exception, so no
            // partly loaded record is ever returned.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                                                 "Creating JobNum from PK");

            // An AutoIndex of 0 is refused before the database is touched, and 0 is also the value
            // a blank record declares for AutoIndex. Negative values are not checked; they reach
            // Get, which throws when no row matches.
            if (autoIndex == 0)
                throw new EvolutionDatabaseException("Cannot instantiate JobNum with autoIndex == 0");

            DBJobNum record = new DBJobNum();

            record.Get(autoIndex);

            return record;
        }

		// ==========================================================
        /// <summary>
        /// Retrieves an existing 'DBJobNum' record from a Primary Key.
		/// </summary>
        public override void Get(int autoIndex)
        {
			string criteria = null;

// The integer is formatted straight into the predicate, so autoIndex 42 gives 'AutoIndex = 42'
// wrapped in the whitespace and line breaks of the verbatim string. Get(string) appends that text
// after 'where'. Because the value is an int, only digits and a minus sign can reach the SQL text.
criteria = string.Format(@"
					AutoIndex = {0} 
			", autoIndex);

            // Delegates to the criteria overload so both lookups share one read path, including
            // its not-found exception.
            Get(criteria);
        }

		// ==========================================================
        /// <summary>
        /// Retrieves an existing 'DBJobNum' record from supplied criteria.
		/// </summary>
        public override void Get(string criteria)
        {
            // Reads the first row matching a raw SQL predicate into this record's fields. The
            // predicate is appended verbatim after 'where', so it must be a complete condition on
            // [JobNum] columns written without the 'where' keyword itself.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Getting JobNum");

			// Uses the shared connection held by RecordWrapperBase. This method opens it when it
			// is closed but never closes it, so the connection's lifetime is managed outside this
			// method.
			SqlConnection conn = RecordWrapperBase.dbConn;

			// create command
			SqlCommand cmd = new SqlCommand("select top 1 * from [JobNum] where ", conn);
			// Every command in this class takes its timeout from
			// DatabaseContext.DefaultCommandTimeout, so changing that one value changes all of
			// them.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Null or empty criteria is rejected here, before execution, because the command text
			// already ends in 'where ' and would otherwise be sent as an incomplete statement.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve JobNum record without criteria");

			// Because the append follows the empty check, the final text is always 'select top 1 *
			// from [JobNum] where ' followed by the caller's predicate.
			cmd.CommandText += criteria;
			
			// Creating a SqlCommand with a null connection is allowed in ADO.NET, so a missing
			// connection first shows up here, where it is reported with a clear message.
			if (conn == null)
                throw new EvolutionDatabaseException("Record (JobNum) cannot be retrieved: database connection has not been initialised.");

			// Only a Closed state triggers Open. The connection is left open afterwards, so later
			// calls reuse it.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
            // Setting Transaction is required because SqlClient refuses to run a command on a
            // connection that has a pending local transaction unless the command is enlisted in
            // it. Every method in this class repeats this step.
            if(DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the 'top 1' in the text. There is no order by, so when the
			// predicate matches several rows, which one gets loaded depends on the server.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// HasRows is tested before Read, so when nothing matches, the reader is closed and an
			// exception is thrown while the fields keep their previous values. For example,
			// Get(42) with no such row passes the trimmed criteria 'AutoIndex = 42' to the
			// exception.
			if (!reader.HasRows)
			{
				reader.Close();

				throw new EvolutionDatabaseException("JobNum record with '{0}' was not found.", 
                                                     criteria.Trim());
			}

			// readFields is the base-class step that copies the current reader row into the field
			// collections. The finally block closes the reader even if that copy throws, which
			// matters because a SqlConnection without MARS allows only one open reader at a time.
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
        
	    // ==========================================================
        /// <summary>
        /// Retrieves the PK (AutoIndex) of an existing 'JobNum' record with supplied criteria.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Passes an empty joins and an empty order, so this is a plain filtered lookup. An
			// empty criteria string leaves out the where clause entirely, and the ID of whichever
			// row comes first is returned.
			return GetID(string.Empty, criteria, string.Empty);
		}

	    // ==========================================================
        /// <summary>
        /// Retrieves the PK (AutoIndex) of an existing JobNum record with supplied joins, filters and order.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
            // Returns the AutoIndex of the first row matching the optional joins, filters and
            // order, or -1 when nothing matches. The table carries the alias core, so joins and
            // filters should qualify JobNum columns with it. For example, filters 'core.DocType =
            // 1' and order 'core.AutoIndex desc' build 'select top 1 AutoIndex from [JobNum] core
            // where core.DocType = 1 order by core.AutoIndex desc'.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Getting ID from JobNum");
			
			// All three pieces are concatenated as raw SQL text, and joins sits directly after
			// 'core ', so it should begin with a join keyword. filters and order are read through
			// .Length, so passing null for either throws NullReferenceException before any SQL
			// runs; pass string.Empty instead. A null joins simply concatenates as nothing.
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			// create command
            SqlCommand cmd = new SqlCommand("select top 1 AutoIndex from [JobNum] core " + joins +
                                            (filters.Length > 0? " where " + filters : string.Empty) +
                                            (order.Length > 0? " order by " + order : string.Empty),
                                            conn);
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object result = null;

			// Same open-if-closed rule as Get; the connection stays open after the scalar query.
			if (conn.State == ConnectionState.Closed)
				conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no row, and that becomes the -1
			// result below. Callers should therefore test for -1, not 0, to detect that nothing
			// matched.
			result = cmd.ExecuteScalar();
				
			if (result == null)
			{
				return -1;
			}
            else
			{
				// The unboxing cast needs the column to come back as an int. A NULL AutoIndex
				// would arrive as DBNull.Value rather than null and would fail this cast.
				return (int)result;
			}
				
		}

	    // ==========================================================
        /// <summary>
        /// Retrieves a list of 'JobNum' records with supplied criteria (uses joins and returns a list of records).
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// Convenience overload with no ordering, so the row order of the returned table is
			// whatever the server produces.
			return List(joins, filters, string.Empty);
		}

	    // ==========================================================
        /// <summary>
        /// Retrieves a list of 'JobNum' records with supplied criteria (uses joins and returns a list of records).
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
            // Returns every matching row as a DataTable rather than loading records. 'select *'
            // over [JobNum] core plus any joins also returns the joined tables' columns, so the
            // table's shape depends on the joins passed. As in GetID, filters and order must be
            // non-null.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Listing JobNum");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			// create command
                SqlCommand cmd = new SqlCommand(@"select * from [JobNum] core " + joins +
                                        (filters.Length > 0? " where " + filters : string.Empty) +
                                                (order.Length > 0? " order by " + order : string.Empty),
                                                conn);
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			
			adapter.SelectCommand = cmd;
            // Setting Transaction after the command has been handed to the adapter still takes
            // effect, because the adapter holds this same command object.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection itself, closes it again afterwards,
			// and leaves an already open connection open, so no explicit Open is needed here.
			adapter.Fill(dt);
			
			return dt;
		}

		// ==========================================================
        /// <summary>
        /// Inserts a new 'DBJobNum' record.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
        {
            // Writes one new row from writableFields and stores the identity SQL Server assigns.
            // The column list, the values list and the parameters come from three passes over the
            // same writableFields.FieldNames, so all three stay in the same order and each column
            // lines up with its @-parameter.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Inserting into JobNum");

			// Insert, like Get and Delete, uses the shared RecordWrapperBase.dbConn.
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			// create command
			SqlCommand cmd = new SqlCommand("", conn);

			// construct command text
			StringBuilder cmdText = new StringBuilder();

// With writable fields InvNumber and Description, for example, the text becomes 'insert into
// [JobNum] (' followed by the tab-indented lines ' InvNumber' and ',Description', then ') values
// (' with ' @InvNumber' and ',@Description', and finally ')' and 'select scope_identity() '.
cmdText.Append(@"insert into [JobNum] (
");
bool first = true;
foreach(string field in writableFields.FieldNames)
{
	// first suppresses the comma only for the first name, so the list neither starts nor ends with
	// a comma.
	if (first) cmdText.Append("	 "); else cmdText.Append("	,");
	cmdText.Append(field + @"
"); 
	first = false;
}
cmdText.Append(@")
values (
");
first = true;
// The second pass writes the same names prefixed with @, giving the parameter placeholders in the
// same order as the column list.
foreach(string field in writableFields.FieldNames)
{
	if (first) cmdText.Append("	 @"); else cmdText.Append("	,@");
	cmdText.Append(field + @"
"); 
	first = false;
}
// scope_identity() in the same batch returns the identity generated by this insert within the
// current scope, so a trigger that inserts into another table does not change the returned value.
cmdText.Append(@")
select scope_identity() ");
			
			cmd.CommandText = cmdText.ToString();
			
			// add parameters with values
foreach(string field in writableFields.FieldNames)
{
	// A DateTime equal to Defaults.NullDate is sent as DBNull.Value so the column is stored as
	// NULL. Every other value, including the string.Empty the string setters store for null, is
	// sent as it is, and AddWithValue infers the SQL type from the .NET type of each value.
	if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
		cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
    else
		cmd.Parameters.AddWithValue("@" + field, fields[field]);
}
			
			// The connection check runs after the text and parameters are built, so a missing
			// connection costs only the string work before the exception.
			if (conn == null)
                throw new EvolutionDatabaseException("Record (JobNum) cannot be inserted: database connection has not been initialised.");
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // SQL Server types the scope_identity result as numeric and SqlClient hands it back as
            // decimal, so Convert.ToInt32 turns it into an int before it is stored in rawFields
            // under AutoIndex. Unlike Update and Delete, Insert always executes and never hands
            // its command to Defaults.AddCommandToStream.
            rawFields[AUTOINDEX] = Convert.ToInt32(cmd.ExecuteScalar());
        }

		// ==========================================================
        /// <summary>
        /// Updates an existing 'DBJobNum' record.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		public void Update()
        {
            // Writes only the columns in modifiedFields, keyed on the current AutoIndex. With
            // InvNumber and Description modified, for example, the text is 'update [JobNum] set'
            // followed by ' InvNumber = @InvNumber' and ',Description = @Description', then 'where
            // AutoIndex = @AutoIndex'.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                                                 "Updating JobNum");

            // With no modified fields the method returns without building or running any SQL, so
            // Update on an unchanged record does nothing and never raises the no-rows exception.
            if (modifiedFields.Count == 0)
                return;

			// This method takes its connection from DatabaseContext.DBConnection, while Get,
			// Insert and both Delete methods use RecordWrapperBase.dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			
			// create command
			SqlCommand cmd = new SqlCommand("", conn);

			// construct command text
			StringBuilder cmdText = new StringBuilder();

cmdText.Append(@"update [JobNum] set
");
bool first = true;
// Only modified fields appear in the set list, so columns left untouched keep whatever value the
// database currently holds.
foreach(string field in modifiedFields.FieldNames)
{
	if (first) cmdText.Append("	 "); else cmdText.Append("	,");
	cmdText.Append(field + " = @" + field + @"
");
	first = false;
}

// Each set line already ends with a line break, so 'where' starts on its own line after the last
// assignment.
cmdText.Append(@"where ");
cmdText.Append(@"AutoIndex = @AutoIndex
");
			cmd.CommandText = cmdText.ToString();
			
			// add parameters with values
foreach(string field in modifiedFields.FieldNames)
{
	// Modified dates equal to Defaults.NullDate are written as NULL, as in Insert, so assigning
	// Defaults.NullDate to a date property is how a date is cleared.
	if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
		cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
    else
		cmd.Parameters.AddWithValue("@" + field, fields[field]);
}
			
			// parameters for readonly fields
			cmd.Parameters.AddWithValue("@AutoIndex", fields[AUTOINDEX]);

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
             
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			
			if (conn.State == ConnectionState.Closed)
				conn.Open();

            // When Defaults.OutputSqlToStream is on, the command is passed to
            // Defaults.AddCommandToStream and not run here, so the zero-rows check below is
            // skipped in that mode.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {                
			        // Zero affected rows means no row has the AutoIndex this record holds, for
			        // example because the row was deleted after loading. The method throws rather
			        // than returning silently.
			        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
        }

        // ==========================================================
        [System.Diagnostics.DebuggerStepThrough()]
        public void Delete()
        {
            // Deletes this record's row, matching on every name in readOnlyFields joined with
            // 'and', with one parameter per name. If readOnlyFields held only AutoIndex, the text
            // would be 'delete from [JobNum] where AutoIndex = @AutoIndex'. An empty
            // readOnlyFields would leave 'where ' with no condition, which SQL Server rejects.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Deleting from JobNum");

			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("", conn);
			// construct command text
			StringBuilder cmdText = new StringBuilder();
			
			cmdText.Append("delete from [JobNum] where ");

			bool first = true;

			// first prevents an 'and' before the first condition, and each later condition is
			// preceded by a line break and 'and'.
			foreach(string readOnlyFieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					cmdText.Append(@" 
						and ");

				cmdText.Append(readOnlyFieldName + @" = @" + readOnlyFieldName + @"
				");

				first = false;
			}

			cmd.CommandText = cmdText.ToString();

			// Parameters are added in a second pass over the same names, so each @name in the text
			// gets its value from fields.
			foreach(string readOnlyFieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + readOnlyFieldName, fields[readOnlyFieldName]);
			}

			if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

            if(DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
            // As in Update, stream mode only records the command, and the zero-rows exception
            // applies only when the delete actually runs.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if(cmd.ExecuteNonQuery() == 0)
                {                
			        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
        }

        // ==========================================================
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Delete(int autoIndex)
        {
            // Deletes by a given AutoIndex without loading a record first. An AutoIndex with no
            // row raises the no-rows exception, unless the SQL is only being sent to the stream.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
                                                 "Deleting from JobNum");

			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("", conn);

			// construct command text
			cmd.CommandText = @"delete from [JobNum] 
				where AutoIndex = @AutoIndex ";

			// The key goes in as an int parameter rather than being formatted into the text as
			// Get(int) does, so its value is never parsed as SQL.
			cmd.Parameters.AddWithValue("@AutoIndex", autoIndex);

			if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

            if(DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if(cmd.ExecuteNonQuery() == 0)
                {                
			        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'AutoIndex'.
		/// </summary>
        public int AutoIndex
        {
            // AutoIndex is read from and written to readOnlyFields, not fields, and the unboxing
            // cast needs an int to be stored there.
            get { return (int)readOnlyFields[AUTOINDEX]; }
            set { readOnlyFields[AUTOINDEX] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvNumber'.
		/// </summary>
        public string InvNumber
        {
            // String getters use a plain cast, so they return exactly what was stored, including
            // string.Empty for a column that was never set.
            get { return (string)fields[INVNUMBER]; }
            set {
					
				// Every string setter follows the same rule: null is stored as string.Empty, and a
				// value longer than the column limit throws EvolutionDatabaseException without
				// changing the stored value. Here the limit is 50, so a 50-character value is
				// stored and a 51-character one throws.
				if (value == null)
				{
					fields[INVNUMBER] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvNumber' in table 'JobNum' accepts a maximum character length of 50.");
			fields[INVNUMBER] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Description'.
		/// </summary>
        public string Description
        {
            // Description allows 40 characters, fewer than the 50 used for InvNumber, OrderNumber
            // and DeliveryNote. Length counts UTF-16 code units, so a character outside the Basic
            // Multilingual Plane counts as two.
            get { return (string)fields[DESCRIPTION]; }
            set {
					
				if (value == null)
				{
					fields[DESCRIPTION] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'JobNum' accepts a maximum character length of 40.");
			fields[DESCRIPTION] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvDate'.
		/// </summary>
        public DateTime InvDate
        {
            // The getter maps a stored DBNull.Value back to Defaults.NullDate, so callers see one
            // sentinel for no date whether it came from a NULL column or a blank record. The
            // setter stores any DateTime, and Defaults.NullDate is turned back into NULL on write.
            get { return (fields[INVDATE] == DBNull.Value? Defaults.NullDate : (DateTime)fields[INVDATE]); }
            set { fields[INVDATE] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Email_Sent'.
		/// </summary>
        public int Email_Sent
        {
            // The integer getters unbox with (int) and, unlike the date getters, have no DBNull
            // check, so they need the stored value to be an int.
            get { return (int)fields[EMAIL_SENT]; }
            set { fields[EMAIL_SENT] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'AccountID'.
		/// </summary>
        public int AccountID
        {
            get { return (int)fields[ACCOUNTID]; }
            set { fields[ACCOUNTID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'iJCMasterID'.
		/// </summary>
        public int iJCMasterID
        {
            get { return (int)fields[IJCMASTERID]; }
            set { fields[IJCMASTERID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'TaxInclusive'.
		/// </summary>
        public bool TaxInclusive
        {
            // bool properties unbox the same way, and the constructor's false default keeps a
            // blank record readable.
            get { return (bool)fields[TAXINCLUSIVE]; }
            set { fields[TAXINCLUSIVE] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Address1'.
		/// </summary>
        public string Address1
        {
            // Address1 to Address6 and PAddress1 to PAddress6 all share the 40-character limit and
            // the null-to-empty rule. The limit is written into each setter and its message
            // separately, so changing one column's limit means editing both in that setter.
            get { return (string)fields[ADDRESS1]; }
            set {
					
				if (value == null)
				{
					fields[ADDRESS1] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address1' in table 'JobNum' accepts a maximum character length of 40.");
			fields[ADDRESS1] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Address2'.
		/// </summary>
        public string Address2
        {
            get { return (string)fields[ADDRESS2]; }
            set {
					
				if (value == null)
				{
					fields[ADDRESS2] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address2' in table 'JobNum' accepts a maximum character length of 40.");
			fields[ADDRESS2] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Address3'.
		/// </summary>
        public string Address3
        {
            get { return (string)fields[ADDRESS3]; }
            set {
					
				if (value == null)
				{
					fields[ADDRESS3] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address3' in table 'JobNum' accepts a maximum character length of 40.");
			fields[ADDRESS3] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Address4'.
		/// </summary>
        public string Address4
        {
            get { return (string)fields[ADDRESS4]; }
            set {
					
				if (value == null)
				{
					fields[ADDRESS4] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address4' in table 'JobNum' accepts a maximum character length of 40.");
			fields[ADDRESS4] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Address5'.
		/// </summary>
        public string Address5
        {
            get { return (string)fields[ADDRESS5]; }
            set {
					
				if (value == null)
				{
					fields[ADDRESS5] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address5' in table 'JobNum' accepts a maximum character length of 40.");
			fields[ADDRESS5] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Address6'.
		/// </summary>
        public string Address6
        {
            get { return (string)fields[ADDRESS6]; }
            set {
					
				if (value == null)
				{
					fields[ADDRESS6] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address6' in table 'JobNum' accepts a maximum character length of 40.");
			fields[ADDRESS6] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'PAddress1'.
		/// </summary>
        public string PAddress1
        {
            get { return (string)fields[PADDRESS1]; }
            set {
					
				if (value == null)
				{
					fields[PADDRESS1] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress1' in table 'JobNum' accepts a maximum character length of 40.");
			fields[PADDRESS1] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'PAddress2'.
		/// </summary>
        public string PAddress2
        {
            get { return (string)fields[PADDRESS2]; }
            set {
					
				if (value == null)
				{
					fields[PADDRESS2] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress2' in table 'JobNum' accepts a maximum character length of 40.");
			fields[PADDRESS2] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'PAddress3'.
		/// </summary>
        public string PAddress3
        {
            get { return (string)fields[PADDRESS3]; }
            set {
					
				if (value == null)
				{
					fields[PADDRESS3] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress3' in table 'JobNum' accepts a maximum character length of 40.");
			fields[PADDRESS3] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'PAddress4'.
		/// </summary>
        public string PAddress4
        {
            get { return (string)fields[PADDRESS4]; }
            set {
					
				if (value == null)
				{
					fields[PADDRESS4] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress4' in table 'JobNum' accepts a maximum character length of 40.");
			fields[PADDRESS4] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'PAddress5'.
		/// </summary>
        public string PAddress5
        {
            get { return (string)fields[PADDRESS5]; }
            set {
					
				if (value == null)
				{
					fields[PADDRESS5] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress5' in table 'JobNum' accepts a maximum character length of 40.");
			fields[PADDRESS5] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'PAddress6'.
		/// </summary>
        public string PAddress6
        {
            get { return (string)fields[PADDRESS6]; }
            set {
					
				if (value == null)
				{
					fields[PADDRESS6] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress6' in table 'JobNum' accepts a maximum character length of 40.");
			fields[PADDRESS6] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'iDelMethodID'.
		/// </summary>
        public int iDelMethodID
        {
            get { return (int)fields[IDELMETHODID]; }
            set { fields[IDELMETHODID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'iRepID'.
		/// </summary>
        public int iRepID
        {
            get { return (int)fields[IREPID]; }
            set { fields[IREPID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'OrderNumber'.
		/// </summary>
        public string OrderNumber
        {
            // OrderNumber allows 50 characters, the same as InvNumber and DeliveryNote.
            get { return (string)fields[ORDERNUMBER]; }
            set {
					
				if (value == null)
				{
					fields[ORDERNUMBER] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'OrderNumber' in table 'JobNum' accepts a maximum character length of 50.");
			fields[ORDERNUMBER] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'DeliveryNote'.
		/// </summary>
        public string DeliveryNote
        {
            get { return (string)fields[DELIVERYNOTE]; }
            set {
					
				if (value == null)
				{
					fields[DELIVERYNOTE] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'DeliveryNote' in table 'JobNum' accepts a maximum character length of 50.");
			fields[DELIVERYNOTE] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvDisc'.
		/// </summary>
        public double InvDisc
        {
            // double properties unbox with (double), which is why the constructor declares these
            // columns with 0d. No rounding or range check is applied on set.
            get { return (double)fields[INVDISC]; }
            set { fields[INVDISC] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Message1'.
		/// </summary>
        public string Message1
        {
            get { return (string)fields[MESSAGE1]; }
            set {
					
				// Message1 to Message3 accept up to 255 characters, so a 256-character value
				// throws.
				if (value == null)
				{
					fields[MESSAGE1] = string.Empty;
					return;
				}
				else
					if (value.Length > 255)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message1' in table 'JobNum' accepts a maximum character length of 255.");
			fields[MESSAGE1] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Message2'.
		/// </summary>
        public string Message2
        {
            get { return (string)fields[MESSAGE2]; }
            set {
					
				if (value == null)
				{
					fields[MESSAGE2] = string.Empty;
					return;
				}
				else
					if (value.Length > 255)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message2' in table 'JobNum' accepts a maximum character length of 255.");
			fields[MESSAGE2] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Message3'.
		/// </summary>
        public string Message3
        {
            get { return (string)fields[MESSAGE3]; }
            set {
					
				if (value == null)
				{
					fields[MESSAGE3] = string.Empty;
					return;
				}
				else
					if (value.Length > 255)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message3' in table 'JobNum' accepts a maximum character length of 255.");
			fields[MESSAGE3] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'Narration'.
		/// </summary>
        public string Narration
        {
            get { return (string)fields[NARRATION]; }
            set {
					
				// Narration's limit of 2147483647 equals int.MaxValue. Since a string's Length is
				// an int, no value can exceed it, so this setter never throws on length.
				if (value == null)
				{
					fields[NARRATION] = string.Empty;
					return;
				}
				else
					if (value.Length > 2147483647)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Narration' in table 'JobNum' accepts a maximum character length of 2147483647.");
			fields[NARRATION] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'iProjectID'.
		/// </summary>
        public int iProjectID
        {
            get { return (int)fields[IPROJECTID]; }
            set { fields[IPROJECTID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvDiscAmnt'.
		/// </summary>
        public double InvDiscAmnt
        {
            get { return (double)fields[INVDISCAMNT]; }
            set { fields[INVDISCAMNT] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotExclDEx'.
		/// </summary>
        public double InvTotExclDEx
        {
            get { return (double)fields[INVTOTEXCLDEX]; }
            set { fields[INVTOTEXCLDEX] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotTaxDEx'.
		/// </summary>
        public double InvTotTaxDEx
        {
            get { return (double)fields[INVTOTTAXDEX]; }
            set { fields[INVTOTTAXDEX] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotInclDEx'.
		/// </summary>
        public double InvTotInclDEx
        {
            get { return (double)fields[INVTOTINCLDEX]; }
            set { fields[INVTOTINCLDEX] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotExcl'.
		/// </summary>
        public double InvTotExcl
        {
            get { return (double)fields[INVTOTEXCL]; }
            set { fields[INVTOTEXCL] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotTax'.
		/// </summary>
        public double InvTotTax
        {
            get { return (double)fields[INVTOTTAX]; }
            set { fields[INVTOTTAX] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotIncl'.
		/// </summary>
        public double InvTotIncl
        {
            get { return (double)fields[INVTOTINCL]; }
            set { fields[INVTOTINCL] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'DocType'.
		/// </summary>
        public int DocType
        {
            get { return (int)fields[DOCTYPE]; }
            set { fields[DOCTYPE] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'bSummaryInv'.
		/// </summary>
        public bool bSummaryInv
        {
            get { return (bool)fields[BSUMMARYINV]; }
            set { fields[BSUMMARYINV] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'cExtOrderNumber'.
		/// </summary>
        public string cExtOrderNumber
        {
            get { return (string)fields[CEXTORDERNUMBER]; }
            set {
					
				if (value == null)
				{
					fields[CEXTORDERNUMBER] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExtOrderNumber' in table 'JobNum' accepts a maximum character length of 50.");
			fields[CEXTORDERNUMBER] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'iDocPrinted'.
		/// </summary>
        public int iDocPrinted
        {
            get { return (int)fields[IDOCPRINTED]; }
            set { fields[IDOCPRINTED] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvDiscAmntForeign'.
		/// </summary>
        public double InvDiscAmntForeign
        {
            // The Foreign amount columns have the same double type and 0d default as the totals
            // above; nothing in this class keeps the two sets consistent with each other.
            get { return (double)fields[INVDISCAMNTFOREIGN]; }
            set { fields[INVDISCAMNTFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotExclDExForeign'.
		/// </summary>
        public double InvTotExclDExForeign
        {
            get { return (double)fields[INVTOTEXCLDEXFOREIGN]; }
            set { fields[INVTOTEXCLDEXFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotTaxDExForeign'.
		/// </summary>
        public double InvTotTaxDExForeign
        {
            get { return (double)fields[INVTOTTAXDEXFOREIGN]; }
            set { fields[INVTOTTAXDEXFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotInclDExForeign'.
		/// </summary>
        public double InvTotInclDExForeign
        {
            get { return (double)fields[INVTOTINCLDEXFOREIGN]; }
            set { fields[INVTOTINCLDEXFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotExclForeign'.
		/// </summary>
        public double InvTotExclForeign
        {
            get { return (double)fields[INVTOTEXCLFOREIGN]; }
            set { fields[INVTOTEXCLFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotTaxForeign'.
		/// </summary>
        public double InvTotTaxForeign
        {
            get { return (double)fields[INVTOTTAXFOREIGN]; }
            set { fields[INVTOTTAXFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'InvTotInclForeign'.
		/// </summary>
        public double InvTotInclForeign
        {
            get { return (double)fields[INVTOTINCLFOREIGN]; }
            set { fields[INVTOTINCLFOREIGN] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'cTaxNumber'.
		/// </summary>
        public string cTaxNumber
        {
            // cTaxNumber has the smallest limit in the table, 15 characters, so a 16-character
            // value throws.
            get { return (string)fields[CTAXNUMBER]; }
            set {
					
				if (value == null)
				{
					fields[CTAXNUMBER] = string.Empty;
					return;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxNumber' in table 'JobNum' accepts a maximum character length of 15.");
			fields[CTAXNUMBER] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'cAccountName'.
		/// </summary>
        public string cAccountName
        {
            // cAccountName accepts up to 150 characters.
            get { return (string)fields[CACCOUNTNAME]; }
            set {
					
				if (value == null)
				{
					fields[CACCOUNTNAME] = string.Empty;
					return;
				}
				else
					if (value.Length > 150)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccountName' in table 'JobNum' accepts a maximum character length of 150.");
			fields[CACCOUNTNAME] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'iInvSettlementTermsID'.
		/// </summary>
        public int iInvSettlementTermsID
        {
            get { return (int)fields[IINVSETTLEMENTTERMSID]; }
            set { fields[IINVSETTLEMENTTERMSID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'bTaxPerLine'.
		/// </summary>
        public bool bTaxPerLine
        {
            get { return (bool)fields[BTAXPERLINE]; }
            set { fields[BTAXPERLINE] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'JobNum_iBranchID'.
		/// </summary>
        public int JobNum_iBranchID
        {
            // This is the column the constructor names in branchIDFieldName. It has a public
            // setter, unlike the created and modified branch and agent columns below.
            get { return (int)fields[JOBNUM_IBRANCHID]; }
            set { fields[JOBNUM_IBRANCHID] = value; }
        }

		// ==========================================================
        /// <summary>
        /// Gets the value of 'JobNum_dCreatedDate'.
		/// </summary>
        public DateTime JobNum_dCreatedDate
        {
            // The created and modified columns have getters only, so callers cannot set them
            // through this class. A DBNull value maps to Defaults.NullDate here, just as it does
            // for InvDate.
            get { return (fields[JOBNUM_DCREATEDDATE] == DBNull.Value? Defaults.NullDate : (DateTime)fields[JOBNUM_DCREATEDDATE]); }
        }

		// ==========================================================
        /// <summary>
        /// Gets the value of 'JobNum_dModifiedDate'.
		/// </summary>
        public DateTime JobNum_dModifiedDate
        {
            get { return (fields[JOBNUM_DMODIFIEDDATE] == DBNull.Value? Defaults.NullDate : (DateTime)fields[JOBNUM_DMODIFIEDDATE]); }
        }

		// ==========================================================
        /// <summary>
        /// Gets the value of 'JobNum_iCreatedBranchID'.
		/// </summary>
        public int JobNum_iCreatedBranchID
        {
            // There is no setter, and the int cast has no DBNull check, so a stored DBNull here
            // would throw InvalidCastException.
            get { return (int)fields[JOBNUM_ICREATEDBRANCHID]; }
        }

		// ==========================================================
        /// <summary>
        /// Gets the value of 'JobNum_iModifiedBranchID'.
		/// </summary>
        public int JobNum_iModifiedBranchID
        {
            get { return (int)fields[JOBNUM_IMODIFIEDBRANCHID]; }
        }

		// ==========================================================
        /// <summary>
        /// Gets the value of 'JobNum_iCreatedAgentID'.
		/// </summary>
        public int JobNum_iCreatedAgentID
        {
            get { return (int)fields[JOBNUM_ICREATEDAGENTID]; }
        }

		// ==========================================================
        /// <summary>
        /// Gets the value of 'JobNum_iModifiedAgentID'.
		/// </summary>
        public int JobNum_iModifiedAgentID
        {
            get { return (int)fields[JOBNUM_IMODIFIEDAGENTID]; }
        }

		// ==========================================================
        /// <summary>
        /// Gets / sets the value of 'cHash'.
		/// </summary>
        public string cHash
        {
            // cHash accepts up to 200 characters, and null becomes string.Empty as with the other
            // strings.
            get { return (string)fields[CHASH]; }
            set {
					
				if (value == null)
				{
					fields[CHASH] = string.Empty;
					return;
				}
				else
					if (value.Length > 200)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cHash' in table 'JobNum' accepts a maximum character length of 200.");
			fields[CHASH] = value;
			}
        }

		// ==========================================================
        /// <summary>
        /// Returns a copy of this record.
		/// </summary>
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy, so at this point the copy still shares the
            // source record's fieldManager object, and edits to one would show in the other.
            DBJobNum returnValue = this.MemberwiseClone() as DBJobNum;

			// Replacing fieldManager with its own clone gives the copy separate field storage; the
			// cast assumes Clone returns a FieldCollectionManager.
			returnValue.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			// mapFieldManager runs on the copy after the swap, so whatever it sets up refers to
			// the new manager rather than the source record's.
			returnValue.mapFieldManager();

			// The override returns object, so callers cast the result back to DBJobNum.
			return returnValue;
        }
    }
}
