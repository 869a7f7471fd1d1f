/*
 * Maps one row of the OrdersDf table onto a typed object and runs the SQL for it. The constructor
 * declares every column with a typed default through the inherited fieldManager. GetRecord or Get
 * then fill those fields from a select top 1 query, the properties read and write them, and
 * Insert, Update or Delete write them back. Static GetID and List query the table without loading
 * an instance. Every method that reaches the database takes a shared connection and enlists its
 * command in DatabaseContext.DBTransaction when one is set, while Update and both Delete methods
 * only send their command to a stream, without running it, whenever Defaults.OutputSqlToStream is
 * true.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;

 	/// <summary>
	/// Wrapper class for the <c>OrdersDf</c> table.
	/// </summary>
	 class DBOrdersDf : RecordWrapperBase, ICacheable
	{
		#region Constants

#pragma warning disable 1591

		/// <summary>
		/// Used as tableName in the constructor; the SQL text in this class writes [OrdersDf] out
		/// literally instead of using this constant, so renaming the table means changing both.
		/// </summary>
		public const string TABLENAME = "OrdersDf";
		//
		// Field Name Constants
		//
		public const string DEFAULTCOUNTER = "DefaultCounter";
		/// <summary>
		/// Each constant is both a column name in OrdersDf and the key the field manager stores
		/// that column under; Insert and Update paste these names straight into SQL as column names
		/// and as @-parameter names, so they must match the table's columns exactly.
		/// </summary>
		public const string IMODULE = "iModule";
		public const string ORDERPREFIX = "OrderPrefix";
		public const string DN_POPREFIX = "DN_POPrefix";
		public const string AUTODNNO = "AutoDNNo";
		public const string NEXTDNNO = "NextDNNo";
		public const string DNOPADLGTH = "DNoPadLgth";
		public const string AUTOCUSTNO = "AutoCustNo";
		public const string NEXTCUSTNO = "NextCustNo";
		public const string CNOPADLGTH = "CNoPadLgth";
		public const string RESERVESTOCK = "ReserveStock";
		public const string TRCODEID = "TrCodeID";
		public const string PRINTALLLINES = "PrintAllLines";
		public const string TEMPLATEPREFIX = "TemplatePrefix";
		public const string NEXTTEMPLATENO = "NextTemplateNo";
		public const string PADTEMPLATELNGTH = "PadTemplateLngth";
		public const string AUTOTEMPLATE = "AutoTemplate";
		public const string AUTOQUOTE = "AutoQuote";
		public const string QUOTEPREFIX = "QuotePrefix";
		public const string NEXTQUOTENO = "NextQuoteNo";
		public const string PADQUOTELNGTH = "PadQuoteLngth";
		public const string BINVGRVSPLIT = "bInvGrvSplit";
		public const string IGRVTRCODEID = "iGrvTrCodeID";
		public const string ISINVGLVARACCID = "iSInvGLVarAccID";
		public const string BUSENEWCURRENCYRATE = "bUseNewCurrencyRate";
		public const string IPOAUTHTYPE = "iPOAuthType";
		public const string IPOINCIDENTTYPEID = "iPOIncidentTypeID";
		public const string BPOEXCLUSIVE = "bPOExclusive";
		public const string FPOLIMIT = "fPOLimit";
		public const string BFORCEPROJECT = "bForceProject";
		public const string BFORCEREP = "bForceRep";
		public const string BARCHIVEQUOTES = "bArchiveQuotes";
		public const string BFORCEEXTORDERNUM = "bForceExtOrderNum";
		public const string BFORCESUPPLIERINVNUMBER = "bForceSupplierInvNumber";
		public const string BUNIQUEORDERNUM = "bUniqueOrderNum";
		public const string BUNIQUEQUOTENUM = "bUniqueQuoteNum";
		public const string BUNIQUETEMPLATENUM = "bUniqueTemplateNum";
		public const string BUNIQUEDELIVERYNOTENUM = "bUniqueDeliveryNoteNum";
		public const string BALLOWPOSTENDER = "bAllowPOSTender";
		public const string BUSEDEPOSITS = "bUseDeposits";
		public const string BFORCEDEPOSITS = "bForceDeposits";
		public const string IDEPTRCODEID = "iDepTrCodeID";
		public const string FMINDEPOSITPERC = "fMinDepositPerc";
		public const string BPRINTUNPROCESSEDSOPS = "bPrintUnprocessedSOPS";
		public const string BPRINTPROCESSEDSOPS = "bPrintProcessedSOPS";
		public const string BFORCEDELIVERY = "bForceDelivery";
		public const string BRESERVESOLINKEDPO = "bReserveSOLinkedPO";
		public const string BSOINVISSUESPLIT = "bSOInvIssueSplit";
		public const string ISOINVISSUESPLITACCRUALACCID = "iSOInvIssueSplitAccrualAccID";
		public const string BUSEDELIVERYMANAGEMENT = "bUseDeliveryManagement";
		public const string ORDERSDF_IBRANCHID = "OrdersDf_iBranchID";
		public const string ORDERSDF_DCREATEDDATE = "OrdersDf_dCreatedDate";
		public const string ORDERSDF_DMODIFIEDDATE = "OrdersDf_dModifiedDate";
		public const string ORDERSDF_ICREATEDBRANCHID = "OrdersDf_iCreatedBranchID";
		public const string ORDERSDF_IMODIFIEDBRANCHID = "OrdersDf_iModifiedBranchID";
		public const string ORDERSDF_ICREATEDAGENTID = "OrdersDf_iCreatedAgentID";
		public const string ORDERSDF_IMODIFIEDAGENTID = "OrdersDf_iModifiedAgentID";
		
		#endregion
		
		#region Constructors/Destructor

		/// <summary>
		/// Constructor for a new <see cref="DBOrdersDf"/> record.
		/// <p>This constructor creates a new database record and 
		/// adds the empty record to the underlying <see cref="T:System.Data.DataTable"/>.</p>
		/// <p>To save the record to the database simply call the obtained object's 
		/// <see cref="Insert"/> method.</p>
		/// </summary>
		public DBOrdersDf()
		{	
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating OrdersDf");

			//add schema information for field manager
			fieldManager.Declare(DEFAULTCOUNTER, (int)0);
			// Every column is declared with a typed default (0 as int, false, string.Empty, 0 as
			// double, or Defaults.NullDate), and each property getter below unboxes to exactly
			// that type, so a declared type and its property's cast must change together.
			fieldManager.Declare(IMODULE, (int)0);
			fieldManager.Declare(ORDERPREFIX, string.Empty);
			fieldManager.Declare(DN_POPREFIX, string.Empty);
			fieldManager.Declare(AUTODNNO, (bool)false);
			fieldManager.Declare(NEXTDNNO, (int)0);
			fieldManager.Declare(DNOPADLGTH, (int)0);
			fieldManager.Declare(AUTOCUSTNO, (bool)false);
			fieldManager.Declare(NEXTCUSTNO, (int)0);
			fieldManager.Declare(CNOPADLGTH, (int)0);
			fieldManager.Declare(RESERVESTOCK, (bool)false);
			fieldManager.Declare(TRCODEID, (int)0);
			fieldManager.Declare(PRINTALLLINES, (bool)false);
			fieldManager.Declare(TEMPLATEPREFIX, string.Empty);
			fieldManager.Declare(NEXTTEMPLATENO, (int)0);
			fieldManager.Declare(PADTEMPLATELNGTH, (int)0);
			fieldManager.Declare(AUTOTEMPLATE, (bool)false);
			fieldManager.Declare(AUTOQUOTE, (bool)false);
			fieldManager.Declare(QUOTEPREFIX, string.Empty);
			fieldManager.Declare(NEXTQUOTENO, (int)0);
			fieldManager.Declare(PADQUOTELNGTH, (int)0);
			fieldManager.Declare(BINVGRVSPLIT, (bool)false);
			fieldManager.Declare(IGRVTRCODEID, (int)0);
			fieldManager.Declare(ISINVGLVARACCID, (int)0);
			fieldManager.Declare(BUSENEWCURRENCYRATE, (bool)false);
			fieldManager.Declare(IPOAUTHTYPE, (int)0);
			fieldManager.Declare(IPOINCIDENTTYPEID, (int)0);
			fieldManager.Declare(BPOEXCLUSIVE, (bool)false);
			// The (double) cast in fPOLimit unboxes this value, and unboxing needs the exact boxed
			// type, so this default must stay a double rather than an int.
			fieldManager.Declare(FPOLIMIT, (double)0);
			fieldManager.Declare(BFORCEPROJECT, (bool)false);
			fieldManager.Declare(BFORCEREP, (bool)false);
			fieldManager.Declare(BARCHIVEQUOTES, (bool)false);
			fieldManager.Declare(BFORCEEXTORDERNUM, (bool)false);
			fieldManager.Declare(BFORCESUPPLIERINVNUMBER, (bool)false);
			fieldManager.Declare(BUNIQUEORDERNUM, (bool)false);
			fieldManager.Declare(BUNIQUEQUOTENUM, (bool)false);
			fieldManager.Declare(BUNIQUETEMPLATENUM, (bool)false);
			fieldManager.Declare(BUNIQUEDELIVERYNOTENUM, (bool)false);
			fieldManager.Declare(BALLOWPOSTENDER, (bool)false);
			fieldManager.Declare(BUSEDEPOSITS, (bool)false);
			fieldManager.Declare(BFORCEDEPOSITS, (bool)false);
			fieldManager.Declare(IDEPTRCODEID, (int)0);
			fieldManager.Declare(FMINDEPOSITPERC, (double)0);
			fieldManager.Declare(BPRINTUNPROCESSEDSOPS, (bool)false);
			fieldManager.Declare(BPRINTPROCESSEDSOPS, (bool)false);
			fieldManager.Declare(BFORCEDELIVERY, (bool)false);
			fieldManager.Declare(BRESERVESOLINKEDPO, (bool)false);
			fieldManager.Declare(BSOINVISSUESPLIT, (bool)false);
			fieldManager.Declare(ISOINVISSUESPLITACCRUALACCID, (int)0);
			fieldManager.Declare(BUSEDELIVERYMANAGEMENT, (bool)false);
			fieldManager.Declare(ORDERSDF_IBRANCHID, (int)0);
			// Dates default to Defaults.NullDate rather than null; Insert and Update turn that
			// value into DBNull, and the date getters turn DBNull back into NullDate, so callers
			// receive a DateTime in both cases.
			fieldManager.Declare(ORDERSDF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(ORDERSDF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(ORDERSDF_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(ORDERSDF_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(ORDERSDF_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(ORDERSDF_IMODIFIEDAGENTID, (int)0);

			//add primary key
			fieldManager.Declare(DEFAULTCOUNTER, (int)0, true);

			// DefaultCounter was declared a second time just above with the extra true argument,
			// which marks it as the primary key; these two assignments hand the table name and the
			// branch column name to the base class.
			tableName = TABLENAME;
			branchIDFieldName = ORDERSDF_IBRANCHID;
 		}

		#endregion        

		#region Retrieval
		
		/// <summary>
		/// Returns a <see cref="DBOrdersDf"/> record with the specified <paramref name="defaultCounter"/>.
		/// <p>Pass the returned object to the relevant constructor of <see cref="Base.CachedObject"/>
		/// in order to obtain a cached object.</p>
		/// </summary>
		public static DBOrdersDf GetRecord(int defaultCounter)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating OrdersDf from PK");

			// Zero is refused before any query runs, so GetRecord(0) throws
			// EvolutionDatabaseException instead of looking up a row; every other value, negative
			// ones included, goes to the database.
			if (defaultCounter == 0)
				throw new EvolutionDatabaseException ("Cannot instantiate OrdersDf with defaultCounter == 0");

			// A fresh instance is built first so the field manager knows every column before Get
			// reads the row into it; if Get throws, no record is returned.
			DBOrdersDf record = new DBOrdersDf ();
			record.Get(defaultCounter);
			return record;
		}
		
		/// <summary>
		/// Loads the underlying <see cref="FieldCollectionManager"/> of data for 
		/// the current <see cref="Table"/>.
		/// </summary>
		public override void Get(int defaultCounter)
		{
			string criteria = null;
			
			// The number is formatted directly into the criteria text, e.g. 42 gives
			// DefaultCounter = 42 surrounded by newlines and tabs, which SQL ignores and the
			// not-found message trims away.
			criteria = $@"
				DefaultCounter = {defaultCounter} 
			";

			// Delegates to the string overload, which supplies the select and where keywords
			// around this condition.
			Get(criteria);
		}

        /// <summary>
        /// Returns fills the underlying <see cref="FieldCollectionManager"/>
        /// with the data of the first record specified by <paramref name="criteria"/>.
        /// <p>Pass the returned object to the relevant constructor of <see cref="Base.CachedObject"/>
        /// in order to obtain a cached object.</p>
        /// </summary>
        public override void Get(string criteria)
        {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting OrdersDf");

			// The static connection shared through RecordWrapperBase is used; it may be null here,
			// which is checked only after the command has been built.
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The criteria text is appended right after this where, so it must be a bare SQL
			// condition; top 1 means only one row is loaded when several match, and with no order
			// by SQL Server chooses which.
			SqlCommand selectCommand = new SqlCommand ("select top 1 * from [OrdersDf] where ", dbConn);

			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
			// Null or empty criteria raise EvolutionException, not EvolutionDatabaseException, so
			// callers catching only the latter will not see this case.
			if(criteria == null || criteria.Length == 0)
				throw new EvolutionException("Cannot retrieve OrdersDf record without criteria");
			else
				selectCommand.CommandText += criteria;

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record (OrdersDf) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened on demand and not closed afterwards, so it stays open for
			// later calls.
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();            
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction, so this assignment is needed whenever
			// one is active.
			if(DatabaseContext.DBTransaction != null)
				selectCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow asks the provider for at most one row, matching the top 1 in the query.
			SqlDataReader dataReader = selectCommand.ExecuteReader(CommandBehavior.SingleRow);
			
			// With no match the reader is closed before throwing, since the try/finally below
			// covers only the read path and an open reader blocks further commands on this
			// connection unless multiple active result sets are enabled.
			if(!dataReader.HasRows)
			{
				dataReader.Close();
				// The message carries the trimmed criteria, e.g. DefaultCounter = 42, which tells
				// which lookup failed.
				throw new EvolutionDatabaseException("OrdersDf record with '{0}' was not found.", criteria.Trim());
			}
            
			try
			{
				// Read moves to the single row; readFields then copies its columns into the field
				// collection, and the finally closes the reader even if that copy throws.
				dataReader.Read();

				readFields(dataReader);
			}
			finally
			{
				dataReader.Close();
			}
        }
		
		/// <summary>
		/// Retrieves the ID of the first record specified by the <paramref name="criteria"/>.
		/// If no record matches <paramref name="criteria"/> -1 is returned.
		/// </summary>
		/// <remarks>Nothing is loaded into the underlying field collection.</remarks>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Empty joins and order leave only the where clause, e.g. GetID("iModule = 1") runs
			// select top 1 DefaultCounter from [OrdersDf] core where iModule = 1.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves the ID of the first record specified by the <paramref name="filters"/>
		/// and requested in the specified <paramref name="order"/>.
		/// If no record matches <paramref name="filters"/> and <paramref name="order"/> -1 is returned.
		/// </summary>
		/// /// <remarks>Nothing is loaded into the underlying field collection.</remarks>
		[DebuggerStepThrough()]
		public static int GetID (string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from OrdersDf");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The table is aliased core so filters and order can say core.Column when joins bring
			// in other tables with the same column names; joins is pasted in as written and must
			// carry its own join keyword. filters and order are read through Length, so both must
			// be non-null; only an empty string drops the where or order by.
			SqlCommand selectCommand = new SqlCommand (
				"select top 1 DefaultCounter from [OrdersDf] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);

			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object returnValue = null;

			// Opened on demand and left open, as in Get.
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				selectCommand.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches, which becomes -1 below.
			returnValue = selectCommand.ExecuteScalar();
			
			if (returnValue == null)
			{
				return -1;
			}
			else
			{
				// The unboxing cast needs the column to come back as an int.
				return (int)returnValue;
			}
		}

		/// <summary>
		/// Lists all records matching the specified <paramref name="joins"/> and <paramref name="filters"/> 
		/// in a <see cref="DataTable"/>.
		/// </summary>
		/// <param name="filters">SQL <c>where</c> filter clause without the <c>where</c> keyword
		/// and semicolon.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// Forwards with an empty order, so rows come back in whatever order SQL Server returns
			// them.
			return List (joins, filters, string.Empty);
		}

		/// <summary>
		/// Lists all records matching the specified <paramref name="filters"/> in the specified
		/// <paramref name="order"/> in a <see cref="DataTable"/>.
		/// </summary>
		/// <param name="filters">SQL <c>where</c> filter clause without the <c>where</c> keyword
		/// and semicolon.</param>
		/// <param name="order">Selection order of the records in the clause without the keyword and
		/// semicolon.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing OrdersDf");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Built the same way as in GetID, with the core alias, but selecting every column;
			// filters and order must not be null, and select * also returns the columns of any
			// joined tables.
			SqlCommand selectCommand = new SqlCommand (
				"select * from [OrdersDf] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), 
				dbConn);

			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // No open or null check is done here: SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again when it is done.
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable table = new DataTable();            

            adapter.SelectCommand = selectCommand;

			// The transaction may be assigned after the command is attached to the adapter,
			// because Fill uses whatever Transaction the command holds when it runs.
			if(DatabaseContext.DBTransaction != null)
				selectCommand.Transaction = DatabaseContext.DBTransaction;

			// Fill creates the DataTable's columns from the result set, so the returned table has
			// one column per selected column and may be empty when nothing matches.
			adapter.Fill (table);

			return table;
		}
		
		#endregion

		#region Insert/Update/Delete
		
		/// <summary>
		/// Inserts a new record to the database and stores the new record's identity.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{			
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into OrdersDf");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand insertCommand = new SqlCommand("", dbConn);

			// Only the columns listed in writableFields are inserted; the generated key is read
			// back afterwards from the identity the insert creates.
			StringBuilder fieldClause = new StringBuilder();

			fieldClause.Append ("insert into [OrdersDf] (\n");

			bool firstPass = true;

			// Columns and parameters are written in two passes over the same FieldNames, so their
			// order must match: for fields A and B the text becomes insert into [OrdersDf] ( A ,B
			// ) values ( @A ,@B ) followed by select scope_identity().
			foreach(string key in writableFields.FieldNames)
			{		
				if(firstPass)
					fieldClause.Append ("\t ");
				else
					fieldClause.Append ("\t,");
				
				fieldClause.Append(key + "\n");
			
				firstPass = false;
			}

			fieldClause.Append (")\nvalues (\n");

			firstPass = true;
			foreach(string key in writableFields.FieldNames)
			{
				if(firstPass)
					fieldClause.Append ("\t @");
				else
					fieldClause.Append ("\t,@");
				
				fieldClause.Append(key + "\n");
			
				firstPass = false;
			}

			// scope_identity() returns the identity created by this insert in the current scope,
			// which ExecuteScalar reads back below.
			fieldClause.Append (")\nselect scope_identity() ");

			insertCommand.CommandText = fieldClause.ToString();

			// One parameter per writable field, named @ plus the field name so it lines up with
			// the values list built above.
			foreach(string key in writableFields.FieldNames)
			{
				// Note that sql does not like to set datetime to empty string, use <null> instead
				if((fields[key] is DateTime) && (DateTime)fields[key] == Defaults.NullDate)
					insertCommand.Parameters.AddWithValue("@" + key, DBNull.Value);
				else
					insertCommand.Parameters.AddWithValue("@" + key, fields[key]);
			}

			// The null connection check comes after the text and parameters are built; nothing has
			// touched the database yet at this point.
			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record (OrdersDf) cannot be inserted: database connection has not been initialised.");
			
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				insertCommand.Transaction = DatabaseContext.DBTransaction;

			insertCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, hence Convert.ToInt32, and the result is
			// stored through rawFields; Insert always executes, even while
			// Defaults.OutputSqlToStream is set.
			rawFields[DEFAULTCOUNTER] = Convert.ToInt32(insertCommand.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates the record with modified fields on the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating OrdersDf");
			
			// Nothing modified means no statement at all, so calling Update on an unchanged record
			// neither touches the database nor throws.
			if(modifiedFields.Count == 0)
				return;

			// This method takes DatabaseContext.DBConnection, while the other methods in this
			// class use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;

			SqlCommand updateCommand = new SqlCommand ("", dbConn);
            
			StringBuilder updateClause = new StringBuilder();
            
			updateClause.Append ("update [OrdersDf] set\n");

			bool firstPass = true;

			// Only modified fields go into the set list, e.g. changing OrderPrefix and NextQuoteNo
			// gives update [OrdersDf] set OrderPrefix = @OrderPrefix ,NextQuoteNo = @NextQuoteNo
			// where DefaultCounter = @DefaultCounter.
			foreach(string key in modifiedFields.FieldNames)
			{				
				if(firstPass)
					updateClause.Append ("\t ");
				else
					updateClause.Append ("\t,");

				updateClause.Append (key + " = @" + key + "\n");

				firstPass = false;
			}															

			updateClause.Append ("where ");

			updateClause.Append("DefaultCounter = @DefaultCounter\n");

			updateCommand.CommandText = updateClause.ToString();

			foreach(string key in modifiedFields.FieldNames)
			{
				// Note that sql does not like to set datetime to empty string, use <null> instead
				if((fields[key] is DateTime) && (DateTime)fields[key] == Defaults.NullDate)
					updateCommand.Parameters.AddWithValue("@" + key, DBNull.Value);
				else
					updateCommand.Parameters.AddWithValue("@" + key, fields[key]);
			}

			// The row is found by its key, so the record must have been loaded or inserted first
			// for this to hold a real DefaultCounter.
			updateCommand.Parameters.AddWithValue("@DefaultCounter", fields[DEFAULTCOUNTER]);

			if(DatabaseContext.DBTransaction != null)
				updateCommand.Transaction = DatabaseContext.DBTransaction;

			updateCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();                                  
			// While Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream and not run, so the zero-rows check below is skipped as
			// well.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (updateCommand);
			else
				if (updateCommand.ExecuteNonQuery() == 0)
				{
					// Zero affected rows means no row had this key, for example because it was
					// deleted after this record was loaded.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		
		/// <summary>
		/// Deletes the current record from the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{                                        
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from OrdersDf");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand deleteCommand = new SqlCommand ("", dbConn);
            
			StringBuilder deleteClause = new StringBuilder();
            
			deleteClause.Append ("delete from [OrdersDf] where ");

			bool firstPass = true;

			// Each field in readOnlyFields becomes an equality test joined with and, e.g. a single
			// DefaultCounter key gives delete from [OrdersDf] where DefaultCounter =
			// @DefaultCounter.
			foreach(string key in readOnlyFields.FieldNames)
			{
				if(!firstPass)
					deleteClause.Append("\n\t and ");

				deleteClause.Append(key + " = @" + key + "\n");                            

				firstPass = false;
			}

			deleteCommand.CommandText = deleteClause.ToString();

			// Values are bound from fields under the same names, without the NullDate to DBNull
			// mapping that Insert and Update apply.
			foreach(string key in readOnlyFields.FieldNames)
			{
				deleteCommand.Parameters.AddWithValue("@" + key, fields[key]);
			}

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();                                  
			if(DatabaseContext.DBTransaction != null)
				deleteCommand.Transaction = DatabaseContext.DBTransaction;
			deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Same stream-or-execute rule as Update: a streamed command is not run and cannot
			// raise the no-rows error.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (deleteCommand);
			else
				if (deleteCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}    

		/// <summary>
		/// Deletes the record with the specified <paramref name="defaultCounter"/> from the database.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int defaultCounter)
		{                                        
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from OrdersDf");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand deleteCommand = new SqlCommand ("", dbConn);
            
			// Unlike the instance Delete, this needs no loaded record; it removes the row by its
			// key alone, passed as a parameter.
			deleteCommand.CommandText = @"delete from [OrdersDf] 
				where DefaultCounter = @DefaultCounter ";

			deleteCommand.Parameters.AddWithValue("@DefaultCounter", defaultCounter);

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();                                  
			if(DatabaseContext.DBTransaction != null)
				deleteCommand.Transaction = DatabaseContext.DBTransaction;
			deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (deleteCommand);
			else
				if (deleteCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}    
		#endregion

		#region Properties
        
		public int DefaultCounter
		{
			get
			{
				// The key lives in readOnlyFields, which is also what the instance Delete uses to
				// build its where clause.
				return (int)readOnlyFields[DEFAULTCOUNTER];
			}
			set
			{ 
				readOnlyFields[DEFAULTCOUNTER] = value;
			}
		}
        
		public int iModule
		{
			get
			{
				return (int)fields[IMODULE];
			}
			set{ fields[IMODULE] = value;}
		}
        
		public string OrderPrefix
		{
			get
			{
				return (string)fields[ORDERPREFIX];
			}
			set
			{ 
				// The (object) cast compares by reference, bypassing string's == operator; setting
				// null stores string.Empty, so the getter then returns an empty string rather than
				// null.
				if((object)value == null)
				{
					fields[ORDERPREFIX] = string.Empty;
					return;

				}
				// 25 is the column's maximum length; e.g. a 26-character prefix throws and leaves
				// the stored value unchanged.
				if(value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'OrderPrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				
				fields[ORDERPREFIX] = value;
			}
		}
        
		public string DN_POPrefix
		{
			get
			{
				return (string)fields[DN_POPREFIX];
			}
			set
			{ 
				// Same null-to-empty and 25-character rules as OrderPrefix.
				if((object)value == null)
				{
					fields[DN_POPREFIX] = string.Empty;
					return;

				}
				if(value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'DN_POPrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				
				fields[DN_POPREFIX] = value;
			}
		}
        
		public bool AutoDNNo
		{
			get
			{
				return (bool)fields[AUTODNNO];
			}
			set{ fields[AUTODNNO] = value;}
		}
        
		public int NextDNNo
		{
			get
			{
				return (int)fields[NEXTDNNO];
			}
			set{ fields[NEXTDNNO] = value;}
		}
        
		public int DNoPadLgth
		{
			get
			{
				return (int)fields[DNOPADLGTH];
			}
			set{ fields[DNOPADLGTH] = value;}
		}
        
		public bool AutoCustNo
		{
			get
			{
				return (bool)fields[AUTOCUSTNO];
			}
			set{ fields[AUTOCUSTNO] = value;}
		}
        
		public int NextCustNo
		{
			get
			{
				return (int)fields[NEXTCUSTNO];
			}
			set{ fields[NEXTCUSTNO] = value;}
		}
        
		public int CNoPadLgth
		{
			get
			{
				return (int)fields[CNOPADLGTH];
			}
			set{ fields[CNOPADLGTH] = value;}
		}
        
		public bool ReserveStock
		{
			get
			{
				return (bool)fields[RESERVESTOCK];
			}
			set{ fields[RESERVESTOCK] = value;}
		}
        
		public int TrCodeID
		{
			get
			{
				return (int)fields[TRCODEID];
			}
			set{ fields[TRCODEID] = value;}
		}
        
		public bool PrintAllLines
		{
			get
			{
				return (bool)fields[PRINTALLLINES];
			}
			set{ fields[PRINTALLLINES] = value;}
		}
        
		public string TemplatePrefix
		{
			get
			{
				return (string)fields[TEMPLATEPREFIX];
			}
			set
			{ 
				// Same null-to-empty and 25-character rules as OrderPrefix.
				if((object)value == null)
				{
					fields[TEMPLATEPREFIX] = string.Empty;
					return;

				}
				if(value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'TemplatePrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				
				fields[TEMPLATEPREFIX] = value;
			}
		}
        
		public int NextTemplateNo
		{
			get
			{
				return (int)fields[NEXTTEMPLATENO];
			}
			set{ fields[NEXTTEMPLATENO] = value;}
		}
        
		public int PadTemplateLngth
		{
			get
			{
				return (int)fields[PADTEMPLATELNGTH];
			}
			set{ fields[PADTEMPLATELNGTH] = value;}
		}
        
		public bool AutoTemplate
		{
			get
			{
				return (bool)fields[AUTOTEMPLATE];
			}
			set{ fields[AUTOTEMPLATE] = value;}
		}
        
		public bool AutoQuote
		{
			get
			{
				return (bool)fields[AUTOQUOTE];
			}
			set{ fields[AUTOQUOTE] = value;}
		}
        
		public string QuotePrefix
		{
			get
			{
				return (string)fields[QUOTEPREFIX];
			}
			set
			{ 
				// Same null-to-empty and 25-character rules as OrderPrefix.
				if((object)value == null)
				{
					fields[QUOTEPREFIX] = string.Empty;
					return;

				}
				if(value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'QuotePrefix' in table 'OrdersDf' accepts a maximum character length of 25.");
				
				fields[QUOTEPREFIX] = value;
			}
		}
        
		public int NextQuoteNo
		{
			get
			{
				return (int)fields[NEXTQUOTENO];
			}
			set{ fields[NEXTQUOTENO] = value;}
		}
        
		public int PadQuoteLngth
		{
			get
			{
				return (int)fields[PADQUOTELNGTH];
			}
			set{ fields[PADQUOTELNGTH] = value;}
		}
        
		public bool bInvGrvSplit
		{
			get
			{
				return (bool)fields[BINVGRVSPLIT];
			}
			set{ fields[BINVGRVSPLIT] = value;}
		}
        
		public int iGrvTrCodeID
		{
			get
			{
				return (int)fields[IGRVTRCODEID];
			}
			set{ fields[IGRVTRCODEID] = value;}
		}
        
		public int iSInvGLVarAccID
		{
			get
			{
				return (int)fields[ISINVGLVARACCID];
			}
			set{ fields[ISINVGLVARACCID] = value;}
		}
        
		public bool bUseNewCurrencyRate
		{
			get
			{
				return (bool)fields[BUSENEWCURRENCYRATE];
			}
			set{ fields[BUSENEWCURRENCYRATE] = value;}
		}
        
		public int iPOAuthType
		{
			get
			{
				return (int)fields[IPOAUTHTYPE];
			}
			set{ fields[IPOAUTHTYPE] = value;}
		}
        
		public int iPOIncidentTypeID
		{
			get
			{
				return (int)fields[IPOINCIDENTTYPEID];
			}
			set{ fields[IPOINCIDENTTYPEID] = value;}
		}
        
		public bool bPOExclusive
		{
			get
			{
				return (bool)fields[BPOEXCLUSIVE];
			}
			set{ fields[BPOEXCLUSIVE] = value;}
		}
        
		public double fPOLimit
		{
			get
			{
				return (double)fields[FPOLIMIT];
			}
			set{ fields[FPOLIMIT] = value;}
		}
        
		public bool bForceProject
		{
			get
			{
				return (bool)fields[BFORCEPROJECT];
			}
			set{ fields[BFORCEPROJECT] = value;}
		}
        
		public bool bForceRep
		{
			get
			{
				return (bool)fields[BFORCEREP];
			}
			set{ fields[BFORCEREP] = value;}
		}
        
		public bool bArchiveQuotes
		{
			get
			{
				return (bool)fields[BARCHIVEQUOTES];
			}
			set{ fields[BARCHIVEQUOTES] = value;}
		}
        
		public bool bForceExtOrderNum
		{
			get
			{
				return (bool)fields[BFORCEEXTORDERNUM];
			}
			set{ fields[BFORCEEXTORDERNUM] = value;}
		}
        
		public bool bForceSupplierInvNumber
		{
			get
			{
				return (bool)fields[BFORCESUPPLIERINVNUMBER];
			}
			set{ fields[BFORCESUPPLIERINVNUMBER] = value;}
		}
        
		public bool bUniqueOrderNum
		{
			get
			{
				return (bool)fields[BUNIQUEORDERNUM];
			}
			set{ fields[BUNIQUEORDERNUM] = value;}
		}
        
		public bool bUniqueQuoteNum
		{
			get
			{
				return (bool)fields[BUNIQUEQUOTENUM];
			}
			set{ fields[BUNIQUEQUOTENUM] = value;}
		}
        
		public bool bUniqueTemplateNum
		{
			get
			{
				return (bool)fields[BUNIQUETEMPLATENUM];
			}
			set{ fields[BUNIQUETEMPLATENUM] = value;}
		}
        
		public bool bUniqueDeliveryNoteNum
		{
			get
			{
				return (bool)fields[BUNIQUEDELIVERYNOTENUM];
			}
			set{ fields[BUNIQUEDELIVERYNOTENUM] = value;}
		}
        
		public bool bAllowPOSTender
		{
			get
			{
				return (bool)fields[BALLOWPOSTENDER];
			}
			set{ fields[BALLOWPOSTENDER] = value;}
		}
        
		public bool bUseDeposits
		{
			get
			{
				return (bool)fields[BUSEDEPOSITS];
			}
			set{ fields[BUSEDEPOSITS] = value;}
		}
        
		public bool bForceDeposits
		{
			get
			{
				return (bool)fields[BFORCEDEPOSITS];
			}
			set{ fields[BFORCEDEPOSITS] = value;}
		}
        
		public int iDepTrCodeID
		{
			get
			{
				return (int)fields[IDEPTRCODEID];
			}
			set{ fields[IDEPTRCODEID] = value;}
		}
        
		/// <summary>
		/// Declared as double in the constructor, which this unboxing cast depends on.
		/// </summary>
		public double fMinDepositPerc
		{
			get
			{
				return (double)fields[FMINDEPOSITPERC];
			}
			set{ fields[FMINDEPOSITPERC] = value;}
		}
        
		public bool bPrintUnprocessedSOPS
		{
			get
			{
				return (bool)fields[BPRINTUNPROCESSEDSOPS];
			}
			set{ fields[BPRINTUNPROCESSEDSOPS] = value;}
		}
        
		public bool bPrintProcessedSOPS
		{
			get
			{
				return (bool)fields[BPRINTPROCESSEDSOPS];
			}
			set{ fields[BPRINTPROCESSEDSOPS] = value;}
		}
        
		public bool bForceDelivery
		{
			get
			{
				return (bool)fields[BFORCEDELIVERY];
			}
			set{ fields[BFORCEDELIVERY] = value;}
		}
        
		public bool bReserveSOLinkedPO
		{
			get
			{
				return (bool)fields[BRESERVESOLINKEDPO];
			}
			set{ fields[BRESERVESOLINKEDPO] = value;}
		}
        
		public bool bSOInvIssueSplit
		{
			get
			{
				return (bool)fields[BSOINVISSUESPLIT];
			}
			set{ fields[BSOINVISSUESPLIT] = value;}
		}
        
		public int iSOInvIssueSplitAccrualAccID
		{
			get
			{
				return (int)fields[ISOINVISSUESPLITACCRUALACCID];
			}
			set{ fields[ISOINVISSUESPLITACCRUALACCID] = value;}
		}
        
		public bool bUseDeliveryManagement
		{
			get
			{
				return (bool)fields[BUSEDELIVERYMANAGEMENT];
			}
			set{ fields[BUSEDELIVERYMANAGEMENT] = value;}
		}
        
		/// <summary>
		/// This is the column named as branchIDFieldName in the constructor, and unlike the other
		/// OrdersDf_ columns it has a setter.
		/// </summary>
		public int OrdersDf_iBranchID
		{
			get
			{
				return (int)fields[ORDERSDF_IBRANCHID];
			}
			set{ fields[ORDERSDF_IBRANCHID] = value;}
		}
        
		/// <summary>
		/// The audit dates have only a getter, so this class never changes them; DBNull is mapped
		/// to Defaults.NullDate, the same value Insert and Update turn back into DBNull.
		/// </summary>
		public DateTime OrdersDf_dCreatedDate
		{
			get
			{
				if(fields[ORDERSDF_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[ORDERSDF_DCREATEDDATE];
			}
			}
        
		public DateTime OrdersDf_dModifiedDate
		{
			get
			{
				if(fields[ORDERSDF_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[ORDERSDF_DMODIFIEDDATE];
			}
			}
        
		/// <summary>
		/// Read-only like the audit dates; the cast needs the stored value to be an int, not
		/// DBNull.
		/// </summary>
		public int OrdersDf_iCreatedBranchID
		{
			get
			{
				return (int)fields[ORDERSDF_ICREATEDBRANCHID];
			}
			}
        
		public int OrdersDf_iModifiedBranchID
		{
			get
			{
				return (int)fields[ORDERSDF_IMODIFIEDBRANCHID];
			}
			}
        
		public int OrdersDf_iCreatedAgentID
		{
			get
			{
				return (int)fields[ORDERSDF_ICREATEDAGENTID];
			}
			}
        
		public int OrdersDf_iModifiedAgentID
		{
			get
			{
				return (int)fields[ORDERSDF_IMODIFIEDAGENTID];
			}
			}
        #endregion

		#region ICloneable Members

		/// <summary>
		/// Performs a deep copy of the object's <see cref="RecordWrapperBase.fields"/> member.
		/// </summary>
		/// <returns>A new object of the same type with identical member values.</returns>
		public override object Clone()
		{	
			// MemberwiseClone copies only the reference to fieldManager, so both objects would
			// share one field collection; the next line gives the clone its own copy.
			DBOrdersDf clone = MemberwiseClone() as DBOrdersDf;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called after the swap so it runs against the clone's new manager
			// rather than the original's.
			clone.mapFieldManager();
			return clone;	
		}

		#endregion
	}
}
