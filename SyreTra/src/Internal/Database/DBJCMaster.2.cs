/*
 * Maps one row of the _btblJCMaster table to an object whose column values live in a field manager
 * inherited from RecordWrapperBase, and runs the SQL that reads, lists, inserts, updates and
 * deletes those rows. A caller either builds an empty record with the constructor and fills it
 * through the properties before Insert, or loads one with GetRecord or Get and later calls Update
 * or Delete; Insert writes the new identity back into the key. Every command enlists in
 * DatabaseContext.DBTransaction when one is set and uses DatabaseContext.DefaultCommandTimeout.
 * Dates equal to Defaults.NullDate are written as SQL NULL, and the date getters turn DBNull back
 * into Defaults.NullDate. Update and both Delete methods hand the command to
 * Defaults.AddCommandToStream instead of running it when Defaults.OutputSqlToStream is set.
 */
using System;

namespace SyreTra.Internal.Database
{
	
	/// <summary>
	/// One instance holds one record; the properties below read and write the base class
	/// collections fields and readOnlyFields by the column-name constants, and Clone gives each
	/// copy its own field manager.
	/// </summary>
	internal class DBJCMaster : RecordWrapperBase, ICacheable
	{
		#region Constants
		
		// table
		public const string TABLENAME 						= "_btblJCMaster";
		
		// fields
		public const string IDJCMASTER 						= "IdJCMaster";
		/// <summary>
		/// Each constant is used verbatim as a dictionary key in the field manager and, in Insert,
		/// Update and Delete, as both the SQL column name and the parameter name after "@", so a
		/// constant must match the real column name exactly.
		/// </summary>
		public const string CJOBCODE 						= "cJobCode";
		public const string CDESCRIPTION 					= "cDescription";
		public const string ISTATUS 						= "iStatus";
		public const string IPOSTINGMETHOD 					= "iPostingMethod";
		public const string IACCOUNTSIDWIP 					= "iAccountsIdWIP";
		public const string IACCOUNTSIDSALES 				= "iAccountsIdSales";
		public const string IACCOUNTSIDCOS 					= "iAccountsIdCOS";
		public const string IACCOUNTSIDRECOVERY 			= "iAccountsIdRecovery";
		public const string ICLIENTID 						= "iClientId";
		public const string CORDERNO 						= "cOrderNo";
		public const string CFINALINVOICENO 				= "cFinalInvoiceNo";
		public const string CDELIVERYNOTENO 				= "cDeliveryNoteNo";
		public const string CFINALCHECK 					= "cFinalCheck";
		public const string CAUTHORISED 					= "cAuthorised";
		public const string DSTARTDATE 						= "dStartDate";
		public const string DCOMPLETIONDATE 				= "dCompletionDate";
		public const string DDELIVERYDATE 					= "dDeliveryDate";
		public const string DCLOSINGDATE 					= "dClosingDate";
		public const string FQUOTEAMOUNT 					= "fQuoteAmount";
		public const string BISTEMPLATE 					= "bIsTemplate";
		public const string BFINAL 							= "bFinal";
		public const string IDELIVERYMETHODID 				= "iDeliveryMethodID";
		public const string IPROJECTID 						= "iProjectID";
		public const string BINCLUSIVEENTRY 				= "bInclusiveEntry";
		public const string BTAXPERLINEENTRY 				= "bTaxPerLineEntry";
		public const string FDISCOUNTPERCENT 				= "fDiscountPercent";
		public const string ISALESREPID 					= "iSalesRepId";
		public const string DINVDATE 						= "dInvDate";
		public const string CADDRESS1 						= "cAddress1";
		public const string CADDRESS2 						= "cAddress2";
		public const string CADDRESS3 						= "cAddress3";
		public const string CADDRESS4 						= "cAddress4";
		public const string CADDRESS5 						= "cAddress5";
		public const string CADDRESS6 						= "cAddress6";
		public const string CPADDRESS1 						= "cPAddress1";
		public const string CPADDRESS2 						= "cPAddress2";
		public const string CPADDRESS3 						= "cPAddress3";
		public const string CPADDRESS4 						= "cPAddress4";
		public const string CPADDRESS5 						= "cPAddress5";
		public const string CPADDRESS6 						= "cPAddress6";
		public const string CMESSAGE1 						= "cMessage1";
		public const string CMESSAGE2 						= "cMessage2";
		public const string CMESSAGE3 						= "cMessage3";
		public const string TNARRATION 						= "tNarration";
		public const string CEXTORDERNO 					= "cExtOrderNo";
		public const string ICURRENCYID 					= "iCurrencyID";
		public const string IJOBSETTLEMENTTERMSID 			= "iJobSettlementTermsID";
		public const string ITXADDEUNOTCID 					= "iTxAddEUNoTCID";
		public const string ITXREMEUNOTCID 					= "iTxRemEUNoTCID";
		public const string ISORTDOCID 						= "iSortDocID";
		public const string BINVENTORYMADE 					= "bInventoryMade";
		public const string CJMAUDITNUMBER 					= "cJMAuditNumber";
		/// <summary>
		/// The branch column name is handed to the base class as branchIDFieldName in the
		/// constructor; the created and modified columns that follow get only getters below, so
		/// their values come from readFields when a row is loaded.
		/// </summary>
		public const string _BTBLJCMASTER_IBRANCHID 		= "_btblJCMaster_iBranchID";
		public const string _BTBLJCMASTER_DCREATEDDATE 		= "_btblJCMaster_dCreatedDate";
		public const string _BTBLJCMASTER_DMODIFIEDDATE 	= "_btblJCMaster_dModifiedDate";
		public const string _BTBLJCMASTER_ICREATEDBRANCHID 	= "_btblJCMaster_iCreatedBranchID";
		public const string _BTBLJCMASTER_IMODIFIEDBRANCHID = "_btblJCMaster_iModifiedBranchID";
		public const string _BTBLJCMASTER_ICREATEDAGENTID 	= "_btblJCMaster_iCreatedAgentID";
		public const string _BTBLJCMASTER_IMODIFIEDAGENTID 	= "_btblJCMaster_iModifiedAgentID";
		public const string IWIPVARIANCEACCOUNTLINK 		= "iWIPVarianceAccountLink";
		public const string FWIPVARIANCEVALUE 				= "fWIPVarianceValue";
		#endregion
		#region Constructors
				
		public DBJCMaster()
		{
			// Written only when the shared trace switch is at verbose level, so this costs a flag
			// check in normal runs.
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating JCMaster");
			//	initialise the field values
			this.fieldManager.Declare(IDJCMASTER, System.Convert.ToInt32(0));
			// Every column gets a typed default here; the getters unbox with a direct cast, so the
			// default must already be the exact CLR type the getter expects, for example Int32 for
			// the i columns and Double for the f columns.
			this.fieldManager.Declare(CJOBCODE, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CDESCRIPTION, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(ISTATUS, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IPOSTINGMETHOD, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IACCOUNTSIDWIP, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IACCOUNTSIDSALES, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IACCOUNTSIDCOS, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IACCOUNTSIDRECOVERY, System.Convert.ToInt32(0));
			this.fieldManager.Declare(ICLIENTID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(CORDERNO, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CFINALINVOICENO, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CDELIVERYNOTENO, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CFINALCHECK, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CAUTHORISED, System.Convert.ToString(String.Empty));
			// Dates start as Defaults.NullDate rather than DBNull, so a new record's dates go to
			// the database as NULL through the NullDate check in Insert.
			this.fieldManager.Declare(DSTARTDATE, Defaults.NullDate);
			this.fieldManager.Declare(DCOMPLETIONDATE, Defaults.NullDate);
			this.fieldManager.Declare(DDELIVERYDATE, Defaults.NullDate);
			this.fieldManager.Declare(DCLOSINGDATE, Defaults.NullDate);
			this.fieldManager.Declare(FQUOTEAMOUNT, System.Convert.ToDouble(0));
			this.fieldManager.Declare(BISTEMPLATE, System.Convert.ToBoolean(false));
			this.fieldManager.Declare(BFINAL, System.Convert.ToBoolean(false));
			this.fieldManager.Declare(IDELIVERYMETHODID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IPROJECTID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(BINCLUSIVEENTRY, System.Convert.ToBoolean(false));
			this.fieldManager.Declare(BTAXPERLINEENTRY, System.Convert.ToBoolean(false));
			this.fieldManager.Declare(FDISCOUNTPERCENT, System.Convert.ToDouble(0));
			this.fieldManager.Declare(ISALESREPID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(DINVDATE, Defaults.NullDate);
			this.fieldManager.Declare(CADDRESS1, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CADDRESS2, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CADDRESS3, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CADDRESS4, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CADDRESS5, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CADDRESS6, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CPADDRESS1, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CPADDRESS2, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CPADDRESS3, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CPADDRESS4, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CPADDRESS5, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CPADDRESS6, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CMESSAGE1, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CMESSAGE2, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CMESSAGE3, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(TNARRATION, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(CEXTORDERNO, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(ICURRENCYID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IJOBSETTLEMENTTERMSID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(ITXADDEUNOTCID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(ITXREMEUNOTCID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(ISORTDOCID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(BINVENTORYMADE, System.Convert.ToBoolean(false));
			this.fieldManager.Declare(CJMAUDITNUMBER, System.Convert.ToString(String.Empty));
			this.fieldManager.Declare(_BTBLJCMASTER_IBRANCHID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(_BTBLJCMASTER_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLJCMASTER_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLJCMASTER_ICREATEDBRANCHID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(_BTBLJCMASTER_IMODIFIEDBRANCHID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(_BTBLJCMASTER_ICREATEDAGENTID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(_BTBLJCMASTER_IMODIFIEDAGENTID, System.Convert.ToInt32(0));
			this.fieldManager.Declare(IWIPVARIANCEACCOUNTLINK, System.Convert.ToInt32(0));
			this.fieldManager.Declare(FWIPVARIANCEVALUE, System.Convert.ToDouble(0));
			// IDJCMASTER is declared a second time with an extra true argument; the IdJCMaster
			// property and the instance Delete both go through readOnlyFields, so the key's
			// handling depends on this call coming after the ordinary declarations.
			this.fieldManager.Declare(IDJCMASTER, System.Convert.ToInt32(0), true);
			// The base class receives the table name and the branch column name here; both must be
			// set before any base logic that relies on them runs.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _BTBLJCMASTER_IBRANCHID;
		}

		public static DBJCMaster GetRecord(int idJCMaster)
		{
			// Static factory: builds an empty record and loads it by key in one call, throwing
			// when no row matches.
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating JCMaster from PK");
			// Zero is the default the constructor gives the key before Insert assigns one, so it
			// is refused up front rather than sent as a query for IdJCMaster = 0.
			if (idJCMaster == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate JCMaster with idJCMaster == 0");
			}
			// The new instance is fully initialised by the constructor before Get overwrites its
			// fields from the row.
			DBJCMaster r = new DBJCMaster();
			r.Get(idJCMaster);
			return r;
		}		
		
		/// <summary>
		/// Turns a key into the text criteria expected by Get(string); for idJCMaster 5 the
		/// criteria is "IdJCMaster = 5" wrapped in newlines and tabs.
		/// </summary>
		public override void Get(int idJCMaster)
		{			
			// An int interpolates as digits only, so this criteria carries just the number; the
			// surrounding whitespace is harmless inside the where clause and is trimmed for the
			// not-found message.
			string _idJCMaster = $@"
				IdJCMaster = {idJCMaster} 
			";
			// All keyed loads go through the string overload, so connection, transaction and
			// not-found handling live in one place.
			Get(_idJCMaster);
		}
		
		/// <summary>
		/// Loads the first row matching a raw SQL condition into this instance's fields; the
		/// caller's criteria is appended after "where" as text, so it must be a complete valid
		/// condition on the table's columns.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, 
				"Getting _btblJCMaster");
			// Captures the shared connection once; the null check further down works on this local
			// copy.
			System.Data.SqlClient.SqlConnection conn = dbConn;
			// The base text ends in "where ", so with criteria "IdJCMaster = 5" the final command
			// is "select top 1 * from [_btblJCMaster] where IdJCMaster = 5".
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand("select top 1 * from " + 
				"[_btblJCMaster] where ", conn);
			// The timeout comes from the shared database context so every generated command waits
			// the same amount of time.
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// An empty criteria would leave the statement ending in "where " and fail in SQL, so
			// it is stopped here with a clearer message.
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _btblJCMaster record without criteria");
			}
			comm.CommandText += criteria;
			//	open the connection if needed
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_btblJCMaster) cannot be retrieved: database connection has not been initialised.");
			}
			// Only a Closed connection is opened; an already open connection is reused and is not
			// closed afterwards, so it stays open for later commands.
			if (conn.State == System.Data.ConnectionState.Closed) {conn.Open();}
				// When a transaction is pending on the connection, SqlClient rejects commands that
				// do not carry it, so the shared transaction is attached before executing.
				if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			//	execute the command
			System.Data.SqlClient.SqlDataReader dataReader = comm.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// SingleRow with "top 1" means at most one row is read; if several rows match, which
			// one comes back is decided by the server because no order is given.
			if (!dataReader.HasRows)
			{
				// The reader is closed before throwing so the connection is free for the next
				// command; an open reader would block further commands on the same connection.
				dataReader.Close();
				// Trim removes the newlines and tabs added by Get(int), so the message reads
				// "IdJCMaster = 5".
				throw new EvolutionDatabaseException("JCMaster record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				//	return the data and write it into the fields
				dataReader.Read();
				// readFields copies the current reader row into the field collections, replacing
				// the constructor defaults.
				this.readFields(dataReader);
			} finally {
				// Runs even when readFields throws, so the reader never outlives this call.
				dataReader.Close();
			}
		}
		
		/// <summary>
		/// Returns the first matching key, or -1 when nothing matches, without loading a whole
		/// record.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Delegates with no joins and no ordering, so criteria becomes the where clause of the
			// three-argument overload.
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// joins, filters and order are spliced into the SQL as text; each must be non-null, and an
		/// empty string omits that part.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJCMaster");
			//	start SQL
			System.Data.SqlClient.SqlConnection conn = dbConn;
			// The main table is aliased "core", so joins and filters can qualify its columns; with
			// joins "", filters "cJobCode = 'J1'" and order "", the text is "select top 1
			// IdJCMaster from [_btblJCMaster] core  where cJobCode = 'J1'".
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand( 
				"select top 1 IdJCMaster from [_btblJCMaster] core " 
					+ joins + (filters.Length > 0 ? " where " + filters : String.Empty)
					+ (order.Length > 0 ? " order by " + order : String.Empty), 
				conn );
			// Same shared timeout as the other commands in this class.
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			//	open the connection if needed
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			// ExecuteScalar yields null when the query returns no rows, which the return statement
			// maps to -1.
			object result = null;
			// As in Get, a closed connection is opened and then left open.
			if (conn.State == System.Data.ConnectionState.Closed) {conn.Open();}
				// The shared transaction is attached so the lookup sees uncommitted changes made
				// earlier in the same transaction.
				if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			//	execute the command
			result = comm.ExecuteScalar();
			//	return the result of the query, or -1 if there was nothing found
			return (result != null ? Convert.ToInt32(result) : -1);
		}

		/// <summary>
		/// Lists all columns of every matching row, with no ordering added.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// Passing an empty order leaves out the "order by" clause.
			return List(joins, filters, String.Empty);
		}
		
		/// <summary>
		/// Returns every matching row as a DataTable rather than loading DBJCMaster instances;
		/// filters and order must not be null.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _btblJCMaster");
			//	start SQL
			System.Data.SqlClient.SqlConnection conn = dbConn;
			// With joins "", filters "iStatus = 1" and order "cJobCode", the text is "select *
			// from [_btblJCMaster] core  where iStatus = 1 order by cJobCode"; columns from joined
			// tables are included because of "select *".
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand( "select *" + " from " + "[_btblJCMaster] core " + joins 
				+ (filters.Length > 0 ? " where " + filters : String.Empty)
				+ (order.Length > 0 ? " order by " + order : String.Empty) , conn );
			// Large listings are bounded by the same shared command timeout as single-row reads.
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// but leaves an already open connection open.
			System.Data.SqlClient.SqlDataAdapter comm_adpt = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable comm_data = new System.Data.DataTable();
			// The adapter runs this command object, so the transaction set on comm below still
			// applies when Fill executes it.
			comm_adpt.SelectCommand = comm;
			//	check transaction
			if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			//	execute SQL
			comm_adpt.Fill(comm_data);
			//	return data
			return comm_data;
		}
		
		/// <summary>
		/// Inserts the writable fields as a new row and stores the identity the server generated in
		/// the key field.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			// Logged before any SQL is built, so the trace line appears even if the insert later
			// fails.
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJCMaster");
			//	start ADO.NET
			System.Data.SqlClient.SqlConnection conn = dbConn;
			// The command text is filled in once the column and value lists are built from
			// writableFields.
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand("", conn);
			System.Text.StringBuilder query = new System.Text.StringBuilder();
	
			// The statement takes the shape "insert into [_btblJCMaster] (A, B) values (@A, @B)
			// select scope_identity()", one name per line.
			query.Append("insert into [_btblJCMaster] (\n");
			// addComma is true only for the first name, which gets a leading blank instead of a
			// comma; after that each name is prefixed with a comma.
			bool addComma = true;
			// The column list comes from writableFields, so the key and any other field not in
			// that collection are left for the database to fill.
			foreach (string fieldname in this.writableFields.FieldNames) {
				if (addComma) {
					query.Append("	 ");
				} else {
					query.Append("	,");
				}
				query.Append(fieldname + "\n");
				addComma = false;
			}
			// Closes the column list and opens the values list; both loops walk the same
			// writableFields, so columns and parameters line up by position.
			query.Append(")\nvalues (\n");

			addComma = true;
			// Same first-item logic as the column loop, but each entry is a parameter name: for
			// fields cJobCode and iStatus the list reads "@cJobCode, @iStatus".
			foreach (string fieldname in this.writableFields.FieldNames) {
				if (addComma) {
					query.Append("	 @");
				} else {
					query.Append("	,@");
				}
				query.Append(fieldname + "\n");
				addComma = false;
			}
			// scope_identity returns the identity created by this insert in the current scope, so
			// values produced by triggers on other tables do not replace it.
			query.Append(")\nselect scope_identity() ");			
			comm.CommandText = query.ToString();

			// One parameter per writable field, named "@" plus the column name to match the values
			// list.
			foreach (string fieldname in this.writableFields.FieldNames) {
				// A DateTime equal to Defaults.NullDate is sent as DBNull so the column gets SQL
				// NULL instead of that placeholder date.
				if ((this.fields[fieldname] is DateTime) && (DateTime)this.fields[fieldname] == SyreTra.Defaults.NullDate) {
					comm.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				} else {
					comm.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
				}
			}
			//	open the connection if needed
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_btblJCMaster) cannot be inserted: database connection has not been initialised.");
			}
			// The connection is opened only now, after the whole command has been prepared.
			if (conn.State == System.Data.ConnectionState.Closed) {conn.Open();}
				// The insert joins the shared transaction when one exists, so a later rollback
				// removes the new row.
				if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// The generated key goes into rawFields rather than through the IdJCMaster property;
			// ExecuteScalar returns the scope_identity value and Convert.ToInt32 turns it into the
			// int key, for example 42 for the forty-second row.
			this.rawFields[IDJCMASTER] = Convert.ToInt32(comm.ExecuteScalar());
		}
		
		/// <summary>
		/// Writes back only the fields changed since load, matching the row by key, and throws when
		/// the key matches no row.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating _btblJCMaster");
			// With nothing changed no SQL is built and the database is never contacted.
			if (this.modifiedFields.Count == 0) {
				// nothing to update.
				return;
			}

			//	start ADO.NET
			System.Data.SqlClient.SqlConnection conn = DatabaseContext.DBConnection;
			// This method takes its connection from DatabaseContext.DBConnection, unlike the other
			// methods here, which use dbConn.
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand("", conn);
			System.Text.StringBuilder query = new System.Text.StringBuilder();
			query.Append("update [_btblJCMaster] set\n");
			bool addComma = true;
			// Builds one "name = @name" line per modified field; with cJobCode and iStatus changed
			// the set list reads "cJobCode = @cJobCode, iStatus = @iStatus".
			foreach (string fieldname in this.modifiedFields.FieldNames) {
				if (addComma) {
					query.Append("	 ");
				} else {
					query.Append("	,");
				}
				query.Append(fieldname + " = @" + fieldname + "\n");
				addComma = false;
			}

			// The row is matched only by its key, so the key value loaded or set on this instance
			// must still identify the row.
			query.Append("where ");
			query.Append("IdJCMaster = @IdJCMaster\n");
			comm.CommandText = query.ToString();
			// Parameters follow the same modifiedFields list as the set clause, with the same
			// NullDate-to-DBNull rule as Insert.
			foreach (string fieldname in this.modifiedFields.FieldNames) {
				if ((this.fields[fieldname] is DateTime) && (DateTime)this.fields[fieldname] == SyreTra.Defaults.NullDate) {
					comm.Parameters.AddWithValue("@" + fieldname, System.DBNull.Value);
				} else {
					comm.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
				}
			}
			// The key parameter is read from fields, so this instance must hold a valid key from
			// Get or Insert before Update is called.
			comm.Parameters.AddWithValue("@IdJCMaster", this.fields[IDJCMASTER]);
			if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			//	open the connection if needed
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == System.Data.ConnectionState.Closed) {conn.Open();}
			// In stream mode the prepared command is handed to Defaults.AddCommandToStream and
			// never executed, so the zero-rows check below is skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
				return;
			}
			// Zero affected rows means no row with this key exists any more, which is reported as
			// an error rather than ignored.
			if (comm.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}		
		
		/// <summary>
		/// Deletes this instance's row, matching on every field in readOnlyFields joined with
		/// "and".
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCMaster");
			//	start ADO.NET
			System.Data.SqlClient.SqlConnection conn = dbConn;
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand("", conn);
			System.Text.StringBuilder query = new System.Text.StringBuilder();
			// The where clause is built entirely from readOnlyFields; with only the key in that
			// collection it reads "IdJCMaster = @IdJCMaster".
			query.Append("delete from [_btblJCMaster] where ");
			bool addComma = true;
			// Here addComma marks the first condition: every later condition is prefixed with
			// "and" instead of a comma.
			foreach (string fieldname in this.readOnlyFields.FieldNames) {
				if (!addComma) {query.Append("\n	 and ");}
				query.Append(fieldname + " = @" + fieldname + "\n");
				addComma = false;
			}
			comm.CommandText = query.ToString();
			// Values are sent unchanged, with no NullDate mapping, so each read-only field must
			// hold a value that compares equal in SQL.
			foreach (string fieldname in this.readOnlyFields.FieldNames) {
				comm.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
			}
			//	open the connection if needed
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == System.Data.ConnectionState.Closed) {conn.Open();}
			if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// In stream mode the delete is recorded, not run, and this instance is left as it was.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
				return;
			}
			// A zero count means the matching row was already gone; the caller gets an exception
			// instead of a silent no-op.
			if (comm.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading a record first, so no instance fields are involved.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idJCMaster)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCMaster");
			//	start ADO.NET
			System.Data.SqlClient.SqlConnection conn = dbConn;
			System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand("", conn);
			
			// The key is passed as a parameter rather than concatenated into the SQL text.
			comm.CommandText = @"delete from [_btblJCMaster] 
				where IdJCMaster = @IdJCMaster ";
			// The key value is not checked here; zero or an unknown key reaches the database and
			// ends in the zero-rows exception.
			comm.Parameters.AddWithValue("@IdJCMaster", idJCMaster);
			//	open the connection if needed
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == System.Data.ConnectionState.Closed) {conn.Open();}
			if (SyreTra.DatabaseContext.DBTransaction != null) { comm.Transaction = SyreTra.DatabaseContext.DBTransaction; }
			comm.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// Same stream-mode switch as the instance Delete: the command is collected and not
			// executed.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
				return;
			}
			// Zero rows affected raises the same error as the instance Delete, so callers can
			// handle both in one way.
			if (comm.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion
		
		#region Public Properties

		/// <summary>
		/// Reads and writes readOnlyFields rather than fields, the same collection Delete uses for
		/// its where clause.
		/// </summary>
		public int IdJCMaster {
			get { return (System.Int32)this.readOnlyFields[IDJCMASTER]; }
			set { this.readOnlyFields[IDJCMASTER] = value; }
		}

		/// <remarks>Field accepts a maximum character length of 50.</remarks>
		public string cJobCode {
			// Returns the stored string, which the setter guarantees is never null.
			get { return (System.String)this.fields[CJOBCODE]; }
			set { 
				// Null is stored as an empty string; a value over 50 characters throws and leaves
				// the old value in place, so 51 characters fail while exactly 50 succeed.
				if (value == null) { this.fields[CJOBCODE] = String.Empty; return;
				} else if (value.Length > 50) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJobCode' in table '_btblJCMaster' accepts a maximum character length of 50.");
				}
				this.fields[CJOBCODE] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cDescription {
			get { return (System.String)this.fields[CDESCRIPTION]; }
			set { 
				// Same rule with a 40-character limit; null becomes an empty string.
				if (value == null) { this.fields[CDESCRIPTION] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CDESCRIPTION] = value;
			}
		}

		public int iStatus {
			// The direct cast unboxes, so the stored object must be a boxed Int32; unlike the date
			// properties there is no DBNull mapping.
			get { return (System.Int32)this.fields[ISTATUS]; }
			set { this.fields[ISTATUS] = value; }
		}

		public int iPostingMethod {
			get { return (System.Int32)this.fields[IPOSTINGMETHOD]; }
			set { this.fields[IPOSTINGMETHOD] = value; }
		}

		public int iAccountsIdWIP {
			get { return (System.Int32)this.fields[IACCOUNTSIDWIP]; }
			set { this.fields[IACCOUNTSIDWIP] = value; }
		}

		public int iAccountsIdSales {
			get { return (System.Int32)this.fields[IACCOUNTSIDSALES]; }
			set { this.fields[IACCOUNTSIDSALES] = value; }
		}

		public int iAccountsIdCOS {
			get { return (System.Int32)this.fields[IACCOUNTSIDCOS]; }
			set { this.fields[IACCOUNTSIDCOS] = value; }
		}

		public int iAccountsIdRecovery {
			get { return (System.Int32)this.fields[IACCOUNTSIDRECOVERY]; }
			set { this.fields[IACCOUNTSIDRECOVERY] = value; }
		}

		public int iClientId {
			get { return (System.Int32)this.fields[ICLIENTID]; }
			set { this.fields[ICLIENTID] = value; }
		}

		/// <remarks>Field accepts a maximum character length of 50.</remarks>
		public string cOrderNo {
			get { return (System.String)this.fields[CORDERNO]; }
			set { 
				if (value == null) { this.fields[CORDERNO] = String.Empty; return;
				} else if (value.Length > 50) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOrderNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
				}
				this.fields[CORDERNO] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 50.</remarks>
		public string cFinalInvoiceNo {
			get { return (System.String)this.fields[CFINALINVOICENO]; }
			set { 
				if (value == null) { this.fields[CFINALINVOICENO] = String.Empty; return;
				} else if (value.Length > 50) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFinalInvoiceNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
				}
				this.fields[CFINALINVOICENO] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 50.</remarks>
		public string cDeliveryNoteNo {
			get { return (System.String)this.fields[CDELIVERYNOTENO]; }
			set { 
				if (value == null) { this.fields[CDELIVERYNOTENO] = String.Empty; return;
				} else if (value.Length > 50) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDeliveryNoteNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
				}
				this.fields[CDELIVERYNOTENO] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 20.</remarks>
		public string cFinalCheck {
			get { return (System.String)this.fields[CFINALCHECK]; }
			set { 
				// Limit is 20 here, smaller than the other code and number columns.
				if (value == null) { this.fields[CFINALCHECK] = String.Empty; return;
				} else if (value.Length > 20) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFinalCheck' in table '_btblJCMaster' accepts a maximum character length of 20.");
				}
				this.fields[CFINALCHECK] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 20.</remarks>
		public string cAuthorised {
			get { return (System.String)this.fields[CAUTHORISED]; }
			set { 
				if (value == null) { this.fields[CAUTHORISED] = String.Empty; return;
				} else if (value.Length > 20) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuthorised' in table '_btblJCMaster' accepts a maximum character length of 20.");
				}
				this.fields[CAUTHORISED] = value;
			}
		}

		public System.DateTime dStartDate {
			// DBNull reads as Defaults.NullDate, and Insert and Update turn Defaults.NullDate back
			// into NULL, so a NULL date survives a load and save unchanged.
			get { return (this.fields[DSTARTDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[DSTARTDATE]); }
			// The setter stores any DateTime without checks; assigning Defaults.NullDate is how to
			// clear the column.
			set { this.fields[DSTARTDATE] = value; }
		}

		public System.DateTime dCompletionDate {
			get { return (this.fields[DCOMPLETIONDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[DCOMPLETIONDATE]); }
			set { this.fields[DCOMPLETIONDATE] = value; }
		}

		public System.DateTime dDeliveryDate {
			get { return (this.fields[DDELIVERYDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[DDELIVERYDATE]); }
			set { this.fields[DDELIVERYDATE] = value; }
		}

		public System.DateTime dClosingDate {
			get { return (this.fields[DCLOSINGDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[DCLOSINGDATE]); }
			set { this.fields[DCLOSINGDATE] = value; }
		}

		public double fQuoteAmount {
			// The double cast succeeds because the constructor declared this field with a boxed
			// double.
			get { return (System.Double)this.fields[FQUOTEAMOUNT]; }
			set { this.fields[FQUOTEAMOUNT] = value; }
		}

		public bool bIsTemplate {
			// Unboxes a stored Boolean; the constructor's default is false.
			get { return (System.Boolean)this.fields[BISTEMPLATE]; }
			set { this.fields[BISTEMPLATE] = value; }
		}

		public bool bFinal {
			get { return (System.Boolean)this.fields[BFINAL]; }
			set { this.fields[BFINAL] = value; }
		}

		public int iDeliveryMethodID {
			get { return (System.Int32)this.fields[IDELIVERYMETHODID]; }
			set { this.fields[IDELIVERYMETHODID] = value; }
		}

		public int iProjectID {
			get { return (System.Int32)this.fields[IPROJECTID]; }
			set { this.fields[IPROJECTID] = value; }
		}

		public bool bInclusiveEntry {
			get { return (System.Boolean)this.fields[BINCLUSIVEENTRY]; }
			set { this.fields[BINCLUSIVEENTRY] = value; }
		}

		public bool bTaxPerLineEntry {
			get { return (System.Boolean)this.fields[BTAXPERLINEENTRY]; }
			set { this.fields[BTAXPERLINEENTRY] = value; }
		}

		public double fDiscountPercent {
			get { return (System.Double)this.fields[FDISCOUNTPERCENT]; }
			set { this.fields[FDISCOUNTPERCENT] = value; }
		}

		public int iSalesRepId {
			get { return (System.Int32)this.fields[ISALESREPID]; }
			set { this.fields[ISALESREPID] = value; }
		}

		public System.DateTime dInvDate {
			get { return (this.fields[DINVDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[DINVDATE]); }
			set { this.fields[DINVDATE] = value; }
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cAddress1 {
			// All six address lines share the 40-character limit and the null-to-empty rule.
			get { return (System.String)this.fields[CADDRESS1]; }
			set { 
				if (value == null) { this.fields[CADDRESS1] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress1' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CADDRESS1] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cAddress2 {
			get { return (System.String)this.fields[CADDRESS2]; }
			set { 
				if (value == null) { this.fields[CADDRESS2] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress2' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CADDRESS2] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cAddress3 {
			get { return (System.String)this.fields[CADDRESS3]; }
			set { 
				if (value == null) { this.fields[CADDRESS3] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress3' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CADDRESS3] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cAddress4 {
			get { return (System.String)this.fields[CADDRESS4]; }
			set { 
				if (value == null) { this.fields[CADDRESS4] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress4' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CADDRESS4] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cAddress5 {
			get { return (System.String)this.fields[CADDRESS5]; }
			set { 
				if (value == null) { this.fields[CADDRESS5] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress5' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CADDRESS5] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cAddress6 {
			get { return (System.String)this.fields[CADDRESS6]; }
			set { 
				if (value == null) { this.fields[CADDRESS6] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress6' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CADDRESS6] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cPAddress1 {
			// The cPAddress lines follow the same 40-character rule as the cAddress lines.
			get { return (System.String)this.fields[CPADDRESS1]; }
			set { 
				if (value == null) { this.fields[CPADDRESS1] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPAddress1' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CPADDRESS1] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cPAddress2 {
			get { return (System.String)this.fields[CPADDRESS2]; }
			set { 
				if (value == null) { this.fields[CPADDRESS2] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPAddress2' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CPADDRESS2] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cPAddress3 {
			get { return (System.String)this.fields[CPADDRESS3]; }
			set { 
				if (value == null) { this.fields[CPADDRESS3] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPAddress3' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CPADDRESS3] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cPAddress4 {
			get { return (System.String)this.fields[CPADDRESS4]; }
			set { 
				if (value == null) { this.fields[CPADDRESS4] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPAddress4' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CPADDRESS4] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cPAddress5 {
			get { return (System.String)this.fields[CPADDRESS5]; }
			set { 
				if (value == null) { this.fields[CPADDRESS5] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPAddress5' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CPADDRESS5] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 40.</remarks>
		public string cPAddress6 {
			get { return (System.String)this.fields[CPADDRESS6]; }
			set { 
				if (value == null) { this.fields[CPADDRESS6] = String.Empty; return;
				} else if (value.Length > 40) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPAddress6' in table '_btblJCMaster' accepts a maximum character length of 40.");
				}
				this.fields[CPADDRESS6] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 255.</remarks>
		public string cMessage1 {
			// Message fields allow up to 255 characters before the setter throws.
			get { return (System.String)this.fields[CMESSAGE1]; }
			set { 
				if (value == null) { this.fields[CMESSAGE1] = String.Empty; return;
				} else if (value.Length > 255) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMessage1' in table '_btblJCMaster' accepts a maximum character length of 255.");
				}
				this.fields[CMESSAGE1] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 255.</remarks>
		public string cMessage2 {
			get { return (System.String)this.fields[CMESSAGE2]; }
			set { 
				if (value == null) { this.fields[CMESSAGE2] = String.Empty; return;
				} else if (value.Length > 255) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMessage2' in table '_btblJCMaster' accepts a maximum character length of 255.");
				}
				this.fields[CMESSAGE2] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 255.</remarks>
		public string cMessage3 {
			get { return (System.String)this.fields[CMESSAGE3]; }
			set { 
				if (value == null) { this.fields[CMESSAGE3] = String.Empty; return;
				} else if (value.Length > 255) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMessage3' in table '_btblJCMaster' accepts a maximum character length of 255.");
				}
				this.fields[CMESSAGE3] = value;
			}
		}

		public string tNarration {
			get { return (System.String)this.fields[TNARRATION]; }
			set { 
				// As with the other strings, null is stored as an empty string.
				if (value == null) { this.fields[TNARRATION] = String.Empty; return;
				} else if (value.Length > int.MaxValue) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'tNarration' in table '_btblJCMaster' accepts a maximum character length of 2147483647.");
				}
				this.fields[TNARRATION] = value;
			}
		}

		/// <remarks>Field accepts a maximum character length of 50.</remarks>
		public string cExtOrderNo {
			// Same 50-character rule as cJobCode and cOrderNo.
			get { return (System.String)this.fields[CEXTORDERNO]; }
			set { 
				if (value == null) { this.fields[CEXTORDERNO] = String.Empty; return;
				} else if (value.Length > 50) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExtOrderNo' in table '_btblJCMaster' accepts a maximum character length of 50.");
				}
				this.fields[CEXTORDERNO] = value;
			}
		}

		public int iCurrencyID {
			get { return (System.Int32)this.fields[ICURRENCYID]; }
			set { this.fields[ICURRENCYID] = value; }
		}

		public int iJobSettlementTermsID {
			get { return (System.Int32)this.fields[IJOBSETTLEMENTTERMSID]; }
			set { this.fields[IJOBSETTLEMENTTERMSID] = value; }
		}

		public int iTxAddEUNoTCID {
			get { return (System.Int32)this.fields[ITXADDEUNOTCID]; }
			set { this.fields[ITXADDEUNOTCID] = value; }
		}

		public int iTxRemEUNoTCID {
			get { return (System.Int32)this.fields[ITXREMEUNOTCID]; }
			set { this.fields[ITXREMEUNOTCID] = value; }
		}

		public int iSortDocID {
			get { return (System.Int32)this.fields[ISORTDOCID]; }
			set { this.fields[ISORTDOCID] = value; }
		}

		public bool bInventoryMade {
			get { return (System.Boolean)this.fields[BINVENTORYMADE]; }
			set { this.fields[BINVENTORYMADE] = value; }
		}

		/// <remarks>Field accepts a maximum character length of 50.</remarks>
		public string cJMAuditNumber {
			get { return (System.String)this.fields[CJMAUDITNUMBER]; }
			set { 
				if (value == null) { this.fields[CJMAUDITNUMBER] = String.Empty; return;
				} else if (value.Length > 50) { 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJMAuditNumber' in table '_btblJCMaster' accepts a maximum character length of 50.");
				}
				this.fields[CJMAUDITNUMBER] = value;
			}
		}

		public int _btblJCMaster_iBranchID {
			// This is the column named as branchIDFieldName in the constructor; it is the only
			// branch or audit column with a setter.
			get { return (System.Int32)this.fields[_BTBLJCMASTER_IBRANCHID]; }
			set { this.fields[_BTBLJCMASTER_IBRANCHID] = value; }
		}

		public System.DateTime _btblJCMaster_dCreatedDate {
			// Getter only: the value comes from the loaded row, and on a new record it stays
			// Defaults.NullDate.
			get { return (this.fields[_BTBLJCMASTER_DCREATEDDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[_BTBLJCMASTER_DCREATEDDATE]); }
		}

		public System.DateTime _btblJCMaster_dModifiedDate {
			get { return (this.fields[_BTBLJCMASTER_DMODIFIEDDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)this.fields[_BTBLJCMASTER_DMODIFIEDDATE]); }
		}

		public int _btblJCMaster_iCreatedBranchID {
			// No setter, so a new record keeps the constructor's 0 until a row is loaded.
			get { return (System.Int32)this.fields[_BTBLJCMASTER_ICREATEDBRANCHID]; }
		}

		public int _btblJCMaster_iModifiedBranchID {
			get { return (System.Int32)this.fields[_BTBLJCMASTER_IMODIFIEDBRANCHID]; }
		}

		public int _btblJCMaster_iCreatedAgentID {
			get { return (System.Int32)this.fields[_BTBLJCMASTER_ICREATEDAGENTID]; }
		}

		public int _btblJCMaster_iModifiedAgentID {
			get { return (System.Int32)this.fields[_BTBLJCMASTER_IMODIFIEDAGENTID]; }
		}

		public int iWIPVarianceAccountLink {
			get { return (System.Int32)this.fields[IWIPVARIANCEACCOUNTLINK]; }
			set { this.fields[IWIPVARIANCEACCOUNTLINK] = value; }
		}

		public double fWIPVarianceValue {
			// Unboxes a double, the type the constructor declared for this field.
			get { return (System.Double)this.fields[FWIPVARIANCEVALUE]; }
			set { this.fields[FWIPVARIANCEVALUE] = value; }
		}

		#endregion

		/// <summary>
		/// Returns a "deep" copy of this DBJCMaster instance.
		/// </summary>
		public override Object Clone()
		{
			// Get a shallow clone
			DBJCMaster clone = (this.MemberwiseClone() as DBJCMaster);
			
			// Make a "deep" clone of the FieldManager
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			// MemberwiseClone copied the reference to the original field manager, so the clone
			// gets its own copy of the manager first; mapFieldManager then runs against that new
			// manager, and edits on the clone leave the original's values unchanged.
			clone.mapFieldManager();
			
			// The copy keeps every other member of the original as MemberwiseClone left it,
			// including tableName and branchIDFieldName.
			return clone;
		}
	}
}
