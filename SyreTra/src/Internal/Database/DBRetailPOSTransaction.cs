/*
 * Maps one row of the _retPOSTransaction table to an object whose columns sit in field
 * collections, each declared with a typed default by the constructor. Get(string) reads the first
 * row matching a where expression into those fields, and Get(long) and GetRecord build that
 * expression from the key. GetID and List are static queries that build their SQL from
 * caller-supplied joins, filters and order text under the alias core. Insert writes every writable
 * field and stores the new identity back in the key. Update sends only modified fields, keyed on
 * idPOSTransaction, and Delete matches on the read-only fields. Every command joins
 * DatabaseContext.DBTransaction when one is set, and Update and Delete pass their command to
 * Defaults.AddCommandToStream instead of running it when Defaults.OutputSqlToStream is on.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
namespace SyreTra.Internal.Database
{
	internal class DBRetailPOSTransaction : RecordWrapperBase, ICacheable
	{
		#region Internal
		// Declare constants for the table and field names, to avoid hard-coding strings.
		public const string TABLENAME = "_retPOSTransaction";
		public const string IDPOSTRANSACTION = "idPOSTransaction";
		public const string ITILLID = "iTillID";
		public const string DTRANSACTIONDATE = "dTransactionDate";
		public const string IAGENTID = "iAgentID";
		public const string ITRCODESID = "iTrCodesID";
		public const string IACCOUNTID = "iAccountID";
		public const string ITILLTXTYPE = "iTillTxType";
		public const string CAUDITNUMBER = "cAuditNumber";
		public const string FAMOUNT = "fAmount";
		public const string FAMOUNTTENDERED = "fAmountTendered";
		public const string FAMOUNTCHANGE = "fAmountChange";
		public const string IAGENTSESSIONID = "iAgentSessionID";
		public const string IINVNUMID = "iInvNumID";
		/// <summary>
		/// Of the prefixed _retPOSTransaction_ columns, only the branch ID gets a setter below; the
		/// created and modified dates, branches and agents are exposed read-only.
		/// </summary>
		public const string _RETPOSTRANSACTION_IBRANCHID = "_retPOSTransaction_iBranchID";
		public const string _RETPOSTRANSACTION_DCREATEDDATE = "_retPOSTransaction_dCreatedDate";
		public const string _RETPOSTRANSACTION_DMODIFIEDDATE = "_retPOSTransaction_dModifiedDate";
		public const string _RETPOSTRANSACTION_ICREATEDBRANCHID = "_retPOSTransaction_iCreatedBranchID";
		public const string _RETPOSTRANSACTION_IMODIFIEDBRANCHID = "_retPOSTransaction_iModifiedBranchID";
		public const string _RETPOSTRANSACTION_ICREATEDAGENTID = "_retPOSTransaction_iCreatedAgentID";
		public const string _RETPOSTRANSACTION_IMODIFIEDAGENTID = "_retPOSTransaction_iModifiedAgentID";
		public const string CTENDERCURRENCYLIST = "cTenderCurrencyList";
		
		#endregion
		
		/// <summary>
		/// Initialise a new record as RetailPOSTransaction, with no data.
		/// </summary>
		public DBRetailPOSTransaction()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailPOSTransaction");
			
			// The default given to each column fixes the boxed CLR type that the getters later
			// cast back: iTillID starts as int 0 and is read with (int), while iInvNumID starts as
			// long 0L and is read through Convert.ToInt64.
			fieldManager.Declare(IDPOSTRANSACTION, 0L);
			fieldManager.Declare(ITILLID, 0);
			// Dates start as Defaults.NullDate; Insert and Update send a field holding that value
			// as DBNull.Value, so an unset date is stored as NULL.
			fieldManager.Declare(DTRANSACTIONDATE, Defaults.NullDate);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(ITRCODESID, 0);
			fieldManager.Declare(IACCOUNTID, 0);
			fieldManager.Declare(ITILLTXTYPE, 0);
			fieldManager.Declare(CAUDITNUMBER, string.Empty);
			fieldManager.Declare(FAMOUNT, 0.0);
			fieldManager.Declare(FAMOUNTTENDERED, 0.0);
			fieldManager.Declare(FAMOUNTCHANGE, 0.0);
			fieldManager.Declare(IAGENTSESSIONID, 0);
			fieldManager.Declare(IINVNUMID, 0L);
			fieldManager.Declare(_RETPOSTRANSACTION_IBRANCHID, 0);
			fieldManager.Declare(_RETPOSTRANSACTION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETPOSTRANSACTION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETPOSTRANSACTION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETPOSTRANSACTION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETPOSTRANSACTION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETPOSTRANSACTION_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(CTENDERCURRENCYLIST, string.Empty);
			
			// The key is declared a second time, with the extra true argument; the
			// idPOSTransaction property and Delete both read the key from readOnlyFields.
			fieldManager.Declare(IDPOSTRANSACTION, 0L, true);
			
			tableName = TABLENAME;
			branchIDFieldName = _RETPOSTRANSACTION_IBRANCHID;
		}
				
		/// <summary>
		/// Obtain an instance of RetailPOSTransaction from an existing record.
		/// </summary>
		/// <param name="idPOSTransaction">Primary Key</param>
		public static DBRetailPOSTransaction GetRecord(long idPOSTransaction)
		{
			// Zero is the key the constructor declares by default, so it is rejected before any
			// query runs.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailPOSTransaction from PK");
			
			// If the ID is 0, then we cannot retrieve a record.
			if (idPOSTransaction == 0L)
				throw new EvolutionDatabaseException("Cannot instantiate RetailPOSTransaction with idPOSTransaction == 0");
			
			DBRetailPOSTransaction o = new DBRetailPOSTransaction();
			// Get throws when no row matches, so GetRecord only returns a record that a row has
			// been read into.
			o.Get(idPOSTransaction);
			return o;
		}
		
		#region Get()
		/// <summary>
		/// Turns the key into a where expression for Get(string); for 42 the text is
		/// "idPOSTransaction = 42" wrapped in line breaks and tabs, and a long formats only as
		/// digits and an optional minus sign.
		/// </summary>
		public override void Get(long idPOSTransaction)
		{
			// In C#, null += string yields just the right-hand string, so criteria ends up holding
			// only the formatted key test.
			string criteria		= null;
			
			// Get primary key
			criteria += string.Format("\r\n\t\t\t\tidPOSTransaction = {0} \r\n\t\t\t", idPOSTransaction);
			
			// Get record
			Get(criteria);
		}

		/// <summary>
		/// The criteria text is appended verbatim after "where", so it must be a complete SQL
		/// boolean expression. There is no alias here, unlike GetID and List, so columns are named
		/// bare. With no order by, the query itself does not decide which row top 1 returns when
		/// several match.
		/// </summary>
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retPOSTransaction");
			
			// Check if connection is valid
			SqlConnection cn			= dbConn; // Get the connection to the database
			
			// Create the SQL statement to obtain the record
			SqlCommand myCommand		= new SqlCommand("select top 1 * from [_retPOSTransaction] where ", cn);
			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			// Apply the criteria
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retPOSTransaction record without criteria");

			// The empty check runs first, so null or empty criteria throws before any connection
			// work. A connection opened here is not closed again and stays open for later calls.
			myCommand.CommandText += criteria;
			
			// Check the connection
			if (cn == null)
				throw new EvolutionDatabaseException("Record (_retPOSTransaction) cannot be retrieved: database connection has not been initialised.");

			// Check if the connection is cloased
			if (cn.State == ConnectionState.Closed)
				cn.Open();

			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;

			// Obtain results
			SqlDataReader dr			= myCommand.ExecuteReader(CommandBehavior.SingleRow);
			
			// Check to see if the record exists
			if (!dr.HasRows)
			{
				// The reader is closed before throwing so it does not stay open on the shared
				// connection when the exception leaves.
				dr.Close();
				// The trimmed criteria goes into the message, e.g. "idPOSTransaction = 42" for a
				// key lookup.
				throw new EvolutionDatabaseException("RetailPOSTransaction record with '{0}' was not found.", criteria.Trim());
			}

			// Read the results
			try
			{
				// HasRows was true, so this Read lands on the single row and readFields copies its
				// columns into the fields. The finally block closes the reader even if readFields
				// throws.
				dr.Read();
				readFields(dr);
			}
			finally
			{
				// Close reader
				dr.Close();
			}
		}
		#endregion		

		#region GetID()
		/// <summary>
		/// Get the ID of the current record, based on the specified criteria.
		/// </summary>
		/// <param name="criteria">Criteria for search as a SQL boolean statement</param>
		/// <returns>An integer with the _retPOSTransaction ID, -1 is returned of no record was found.</returns>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			// Passes empty joins and order, so the query becomes "select top 1 idPOSTransaction
			// from [_retPOSTransaction] core where <criteria>". Empty criteria drops the where
			// clause and returns the first row's key.
			return GetID(string.Empty, criteria, string.Empty);
		}
		#endregion		
		
		#region GetID()
		/// <summary>
		/// Get the ID of the current record, based on the specified criteria.
		/// </summary>
		/// <param name="joins">Joins applied to the record search</param>
		/// <param name="filters">Criteria for search as a SQL boolean statement</param>
		/// <param name="order">Criteria for ordering the record search</param>
		/// <returns>An integer with the _retPOSTransaction ID, -1 is returned of no record was found.</returns>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retPOSTransaction");
			
			// Check if connection is valid
			SqlConnection cn			= dbConn; // Get the connection to the database
			
			// Create the SQL statement to obtain the record
			SqlCommand myCommand		= new SqlCommand(@"select top 1 idPOSTransaction from [_retPOSTransaction] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
			// The joins text sits right after the alias core, so join conditions, filters and
			// order can refer to core.<column>. " where " and " order by " are added only for
			// non-empty text; e.g. filters "core.iTillID = 3" and order "dTransactionDate desc"
			// yield "... core  where core.iTillID = 3 order by dTransactionDate desc". Null joins
			// concatenate as nothing, but null filters or order throw on .Length.
			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			// Check the connection
			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			// Obtain results
			object id = null;
			
			// Check if the connection is cloased
			if (cn.State == ConnectionState.Closed)
				cn.Open();

			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;
				
			// ExecuteScalar returns null when the query yields no row, which becomes -1 below, not
			// 0.
			id = myCommand.ExecuteScalar();
			
			// If no rows were found, return -1
			if (id == null)
				return -1;
			
			// Convert.ToInt64 accepts the key whether the provider boxes it as int or long.
			return Convert.ToInt64(id);
		}
		#endregion
		
		#region List()
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument List with no order by clause.
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retPOSTransaction");
			
			// Check if connection is valid
			SqlConnection cn			= dbConn; // Get the connection to the database
			
			// Create the SQL statement to obtain the record
			SqlCommand myCommand		= new SqlCommand(@"select * from [_retPOSTransaction] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
			// Built the same way as in GetID, but select * also brings in every column of any
			// joined table, so the DataTable can hold more than this table's columns.
			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			// Create the data adapter to obtain the results
			SqlDataAdapter dbDataAdapter = new SqlDataAdapter();
			DataTable dbTable = new DataTable();
			dbDataAdapter.SelectCommand = myCommand;
			
			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;
				
			// When the connection is closed, Fill opens it and closes it again itself, so List has
			// no open step of its own. With no matching rows it returns a table with columns but
			// no rows.
			dbDataAdapter.Fill(dbTable);
			
			return dbTable;
		}
		#endregion		

		
		#region Insert()
		/// <summary>
		/// Insert a new _retPOSTransaction record.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
			// Unlike Update and Delete, Insert always executes, even when
			// Defaults.OutputSqlToStream is set, and then reads back the new key.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retPOSTransaction");
			
			// Check if connection is valid
			SqlConnection cn			= dbConn; // Get the connection to the database
			
			// Create the SQL statement to insert the record
			SqlCommand myCommand		= new SqlCommand("", cn);
			
			// Construct the insert statement from the collection of writable fields
			StringBuilder cmdText = new StringBuilder();
			
			// Start insert
			cmdText.Append("insert into [_retPOSTransaction] (\n");
			
			// Append column names
			bool first = true;
			// The column list and the values list below both loop over writableFields, so the nth
			// column lines up with the nth @parameter as long as both loops see the same order.
			foreach (string name in writableFields.FieldNames)
			{
				// The first flag puts a comma before every name but the first; with iTillID and
				// fAmount the lists read "\t iTillID\n\t,fAmount" and "\t @iTillID\n\t,@fAmount".
				if (first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				
				cmdText.Append(name + "\n");
				first = false;
			}
			
			cmdText.Append(")\nvalues (\n");
			
			// Append values
			first = true;
			foreach (string name in writableFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t @");
				else
					cmdText.Append("\t,@");
				
				cmdText.Append(name + "\n");
				first = false;
			}
			
			// Finalise
			cmdText.Append(")\nselect scope_identity() ");
			
			// Create the SQL statement
			myCommand.CommandText		= cmdText.ToString();
			
			// Add the parameters
			foreach (string name in writableFields.FieldNames)
			{
				// Add null values
				if (fields[name] is DateTime && ((DateTime) fields[name]) == Defaults.NullDate)
				{
					// A date equal to Defaults.NullDate is sent as DBNull.Value; every other value
					// is sent as stored in fields.
					myCommand.Parameters.AddWithValue("@" + name, DBNull.Value);
					continue;
				}
									
				myCommand.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			// Check the connection
			if (cn == null)
				throw new EvolutionDatabaseException("Record (_retPOSTransaction) cannot be inserted: database connection has not been initialised.");
			
			// Check if the connection is cloased
			if (cn.State == ConnectionState.Closed)
				cn.Open();

			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;

			// "select scope_identity()" follows the insert in the same batch, so ExecuteScalar
			// returns the identity created by this insert in this scope, which SQL Server reports
			// as a numeric value.
			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			
			// Update the primary key
			rawFields[IDPOSTRANSACTION] = Convert.ToInt64(myCommand.ExecuteScalar());
		}
		#endregion
		
		#region Update()
		/// <summary>
		/// Update the current _retPOSTransaction record. 
		/// </summary>
		[DebuggerStepThrough]
		public void Update() 
		{
			// When nothing was modified it returns before building SQL or checking the connection.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retPOSTransaction");

			// If no fields were modified, just return, since no update is necessary
			if (modifiedFields.Count == 0)
				return;
			
			// Check if connection is valid
			SqlConnection cn			= DatabaseContext.DBConnection; // Get the connection to the database
			
			// Create the SQL statement to update the table
			SqlCommand myCommand		= new SqlCommand("", cn); 
			
			// Construct the update statement, of all the modified fields from the fields collection
			StringBuilder cmdText = new StringBuilder();
			
			// Start update
			cmdText.Append("update [_retPOSTransaction] set\n");

			// Write the SET params
			bool first = true;
			// Only modified fields are written; if just fAmount changed, the text is "update
			// [_retPOSTransaction] set\n\t fAmount = @fAmount\nwhere idPOSTransaction =
			// @idPOSTransaction\n".
			foreach (string name in modifiedFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				
				cmdText.Append(name + " = @" + name + "\n");
				first = false;
			}
			
			cmdText.Append("where ");
			
			// Add criteria for PK
			cmdText.Append("idPOSTransaction = @idPOSTransaction\n");
			
			// Create the SQL statement
			myCommand.CommandText		= cmdText.ToString();
			
			// Add the parameters
			foreach (string name in modifiedFields.FieldNames)
			{
				// Add null values
				if (fields[name] is DateTime && ((DateTime) fields[name]) == Defaults.NullDate)
				{
					// The same NullDate-to-DBNull rule as in Insert, so clearing a date to
					// Defaults.NullDate writes NULL.
					myCommand.Parameters.AddWithValue("@" + name, DBNull.Value);
					continue;
				}
				
				myCommand.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			// Add params for PK
			myCommand.Parameters.AddWithValue("@idPOSTransaction", fields[IDPOSTRANSACTION]);

			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;
				
			// The connection is checked and opened only after the command is fully built, and the
			// command is run only when it is not sent to the SQL stream.
			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			
			// Check the connection
			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			
			// Check if the connection is cloased
			if (cn.State == ConnectionState.Closed)
				cn.Open();
			
			// Do not commit if outputting to sql stream
			if (Defaults.OutputSqlToStream)
			{
				// In stream mode the command is handed to Defaults.AddCommandToStream and not
				// executed, so no row count is checked.
				Defaults.AddCommandToStream(myCommand);
			}
			else
			// Execute command
			if (myCommand.ExecuteNonQuery() == 0)
			{
				// A zero row count means no row holds this key any more; the update is reported as
				// an exception, not ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		
		#region Delete()
		/// <summary>
		/// Delete the current _retPOSTransaction record.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			// Deletes by the values of the read-only fields, so the record must hold its key, as
			// it does after Get or Insert.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retPOSTransaction");

			// Check if connection is valid
			SqlConnection cn			= dbConn; // Get the connection to the database
			
			// Create the SQL statement to delete the record
			SqlCommand myCommand		= new SqlCommand("", cn);
			
			// Construct the delete statement from the collection of readonly fields (allowing for primary key column names that are different from the table name)
			StringBuilder cmdText = new StringBuilder();
			
			// Start delete
			cmdText.Append("delete from [_retPOSTransaction] where ");

			// Tests are joined with "and"; with only the key field the clause is "idPOSTransaction
			// = @idPOSTransaction". If readOnlyFields were empty, the text would end at "where "
			// and fail when executed.
			bool first = true;
			foreach (string name in readOnlyFields.FieldNames)
			{
				if (!first)
					cmdText.Append("\n\t and ");
				
				cmdText.Append(name + " = @" + name + "\n");
				first = false;
			}
			
			
			// Create the SQL statement
			myCommand.CommandText		= cmdText.ToString();
			
			// Add the parameters
			foreach (string name in readOnlyFields.FieldNames)
			{
				// Parameter names repeat the column names used in the where clause above, each
				// prefixed with @.
				myCommand.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			// Check the connection
			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			// Check if the connection is cloased
			if (cn.State == ConnectionState.Closed)
				cn.Open();

			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;
				
			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			
			// Do not commit if outputting to sql stream
			if (Defaults.OutputSqlToStream)
			{
				// Stream mode and the zero-row check behave as in Update.
				Defaults.AddCommandToStream(myCommand);
			}
			else
			// Execute command
			if (myCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}		
		#endregion		
		
		/// <summary>
		///  Delete the current _retPOSTransaction record.
		/// </summary>
		/// <param name="idPOSTransaction">Primary Key for _retPOSTransaction</param>
		[DebuggerStepThrough]
		public static void Delete(long idPOSTransaction)
		{
			// Static form that needs no loaded record: the key is passed as a parameter, and
			// stream mode and the zero-row check work as in the instance Delete.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retPOSTransaction");

			// Check if connection is valid
			SqlConnection cn			= dbConn; // Get the connection to the database
			
			// Create the SQL statement to delete the record
			SqlCommand myCommand		= new SqlCommand("", cn);
			
			// Create delete statement
			myCommand.CommandText 		= "delete from [_retPOSTransaction] \r\n\t\t\t\twhere idPOSTransaction = @idPOSTransaction ";
			
			// Add params
			myCommand.Parameters.AddWithValue("@idPOSTransaction", idPOSTransaction);
	
			// Check the connection
			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			// Check if the connection is cloased
			if (cn.State == ConnectionState.Closed)
				cn.Open();

			// Pass the transaction down if it exists
			if (DatabaseContext.DBTransaction != null)
				myCommand.Transaction = DatabaseContext.DBTransaction;

			myCommand.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			
			// Do not commit if outputting to sql stream
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			// Execute command
			if (myCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
				
		#region Properties
		#region idPOSTransaction
		public long idPOSTransaction
		{
			// The key is read from readOnlyFields, the collection Delete builds its where clause
			// from; Convert.ToInt64 accepts either int or long storage.
			get	{ return Convert.ToInt64(readOnlyFields[IDPOSTRANSACTION]); }
			set {
				
				
				// Cache the change
				readOnlyFields[IDPOSTRANSACTION] = value;
			
			}
		}
		#endregion
		
		#region iTillID
		public int iTillID
		{
			// A direct (int) cast unboxes only a boxed int, which the constructor's default of 0
			// and this setter both provide.
			get	{ return (int) fields[ITILLID]; }
			set {
				
				
				fields[ITILLID] = value;
			}
		}
		#endregion
		
		#region dTransactionDate
		public DateTime dTransactionDate
		{
			// A DBNull in the field is returned as Defaults.NullDate, so a NULL date reads as that
			// value and is written back as NULL by Insert or Update.
			get	{ return fields[DTRANSACTIONDATE] == DBNull.Value ? Defaults.NullDate : (System.DateTime) fields[DTRANSACTIONDATE]; }
			set {
				
				
				fields[DTRANSACTIONDATE] = value;
			}
		}
		#endregion
		
		#region iAgentID
		public int iAgentID
		{
			get	{ return (int) fields[IAGENTID]; }
			set {
				
				
				fields[IAGENTID] = value;
			}
		}
		#endregion
		
		#region iTrCodesID
		public int iTrCodesID
		{
			get	{ return (int) fields[ITRCODESID]; }
			set {
				
				
				fields[ITRCODESID] = value;
			}
		}
		#endregion
		
		#region iAccountID
		public int iAccountID
		{
			get	{ return (int) fields[IACCOUNTID]; }
			set {
				
				
				fields[IACCOUNTID] = value;
			}
		}
		#endregion
		
		#region iTillTxType
		public int iTillTxType
		{
			get	{ return (int) fields[ITILLTXTYPE]; }
			set {
				
				
				fields[ITILLTXTYPE] = value;
			}
		}
		#endregion
		
		#region cAuditNumber
		public string cAuditNumber
		{
			// Returns the stored string; the setter never stores null, so it is empty rather than
			// null after any set.
			get	{ return (string) fields[CAUDITNUMBER]; }
			set {
				// A null value is stored as an empty string; otherwise up to 50 characters are
				// accepted, so 50 is stored and 51 throws before the field changes.
				if (value == null)
				{
					fields[CAUDITNUMBER] = string.Empty;
					return;
				}
				
				if (value.Length > (50))
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumber' in table '_retPOSTransaction' accepts a maximum character length of 50.");
				
				
				fields[CAUDITNUMBER] = value;
			}
		}
		#endregion
		
		#region fAmount
		public double fAmount
		{
			get	{ return (double) fields[FAMOUNT]; }
			set {
				
				
				fields[FAMOUNT] = value;
			}
		}
		#endregion
		
		#region fAmountTendered
		public double fAmountTendered
		{
			get	{ return (double) fields[FAMOUNTTENDERED]; }
			set {
				
				
				fields[FAMOUNTTENDERED] = value;
			}
		}
		#endregion
		
		#region fAmountChange
		public double fAmountChange
		{
			get	{ return (double) fields[FAMOUNTCHANGE]; }
			set {
				
				
				fields[FAMOUNTCHANGE] = value;
			}
		}
		#endregion
		
		#region iAgentSessionID
		public int iAgentSessionID
		{
			get	{ return (int) fields[IAGENTSESSIONID]; }
			set {
				
				
				fields[IAGENTSESSIONID] = value;
			}
		}
		#endregion
		
		#region iInvNumID
		public long iInvNumID
		{
			// Convert.ToInt64 reads the value whether it was stored as the declared long or as an
			// int.
			get	{ return Convert.ToInt64(fields[IINVNUMID]); }
			set {
				
				
				fields[IINVNUMID] = value;
			}
		}
		#endregion
		
		#region _retPOSTransaction_iBranchID
		public int _retPOSTransaction_iBranchID
		{
			get	{ return (int) fields[_RETPOSTRANSACTION_IBRANCHID]; }
			set {
				
				
				fields[_RETPOSTRANSACTION_IBRANCHID] = value;
			}
		}
		#endregion
		
		#region _retPOSTransaction_dCreatedDate
		public DateTime _retPOSTransaction_dCreatedDate
		{
			// Read-only: no setter exists, so these created and modified values change in the
			// object only when fields are filled from the database.
			get	{ return fields[_RETPOSTRANSACTION_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (System.DateTime) fields[_RETPOSTRANSACTION_DCREATEDDATE]; }
		}
		#endregion
		
		#region _retPOSTransaction_dModifiedDate
		public DateTime _retPOSTransaction_dModifiedDate
		{
			get	{ return fields[_RETPOSTRANSACTION_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (System.DateTime) fields[_RETPOSTRANSACTION_DMODIFIEDDATE]; }
		}
		#endregion
		
		#region _retPOSTransaction_iCreatedBranchID
		public int _retPOSTransaction_iCreatedBranchID
		{
			get	{ return (int) fields[_RETPOSTRANSACTION_ICREATEDBRANCHID]; }
		}
		#endregion
		
		#region _retPOSTransaction_iModifiedBranchID
		public int _retPOSTransaction_iModifiedBranchID
		{
			get	{ return (int) fields[_RETPOSTRANSACTION_IMODIFIEDBRANCHID]; }
		}
		#endregion
		
		#region _retPOSTransaction_iCreatedAgentID
		public int _retPOSTransaction_iCreatedAgentID
		{
			get	{ return (int) fields[_RETPOSTRANSACTION_ICREATEDAGENTID]; }
		}
		#endregion
		
		#region _retPOSTransaction_iModifiedAgentID
		public int _retPOSTransaction_iModifiedAgentID
		{
			get	{ return (int) fields[_RETPOSTRANSACTION_IMODIFIEDAGENTID]; }
		}
		#endregion
		
		#region cTenderCurrencyList
		public string cTenderCurrencyList
		{
			get	{ return (string) fields[CTENDERCURRENCYLIST]; }
			set {
				// A null value is stored as an empty string, so the getter's cast always yields a
				// non-null string after a set.
				if (value == null)
				{
					fields[CTENDERCURRENCYLIST] = string.Empty;
					return;
				}
				
				if (value.Length > (int.MaxValue))
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTenderCurrencyList' in table '_retPOSTransaction' accepts a maximum character length of 2147483647.");
				
				
				fields[CTENDERCURRENCYLIST] = value;
			}
		}
		#endregion
		
		
		#endregion
		
		/// <summary>
		/// Duplicate the current RetailPOSTransaction's data as a new RetailPOSTransaction.
		/// </summary>
		/// <returns>Duplicate version of RetailPOSTransaction</returns>
		public override object Clone()
		{
			// MemberwiseClone copies references only, so without a separate clone the copy would
			// share the original's fieldManager and changes through one record would show in the
			// other.
			DBRetailPOSTransaction result 	= MemberwiseClone() as DBRetailPOSTransaction;
			result.fieldManager			 	= (FieldCollectionManager) this.fieldManager.Clone();
			// mapFieldManager is called on the copy after its own cloned fieldManager is in place.
			result.mapFieldManager();
			
			return result;
		}
	}
}
