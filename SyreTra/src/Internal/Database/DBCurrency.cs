/*
 * Maps one row of the Currency table onto an object and runs the ADO.NET commands that read and
 * write it. The constructor declares every column with a typed default in the base class's field
 * manager. Get then loads one row into those fields, the typed properties read and check them, and
 * Insert, Update and Delete write them back through SQL parameters named after the columns. The
 * static members GetRecord, GetID, List and Delete(int) work without a loaded instance. Every
 * command runs on the shared connection and joins the DatabaseContext transaction whenever one is
 * active.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using SyreTra; 

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper class around the database table Currency.
	/// </summary>
	internal class DBCurrency: RecordWrapperBase, ICacheable
	{
		/// <summary>The name of the table in the database to which this class maps.</summary>
		public const string TABLENAME = "Currency";

		/// <summary>Constant representation of field CurrencyLink in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCYLINK							= "CurrencyLink";
		/// <summary>Constant representation of field CurrencyCode in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCYCODE							= "CurrencyCode";
		/// <summary>Constant representation of field Description in database. This const may be used in custom SQL expressions </summary>
		public const string DESCRIPTION								= "Description";
		/// <summary>Constant representation of field cCurrencySymbol in database. This const may be used in custom SQL expressions </summary>
		public const string CCURRENCYSYMBOL							= "cCurrencySymbol";
		/// <summary>Constant representation of field iOptions in database. This const may be used in custom SQL expressions </summary>
		public const string IOPTIONS								= "iOptions";
		/// <summary>Constant representation of field iPromptAgentID in database. This const may be used in custom SQL expressions </summary>
		public const string IPROMPTAGENTID							= "iPromptAgentID";
		/// <summary>Constant representation of field Currency_iBranchID in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_IBRANCHID						= "Currency_iBranchID";
		/// <summary>Constant representation of field Currency_dCreatedDate in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_DCREATEDDATE					= "Currency_dCreatedDate";
		/// <summary>Constant representation of field Currency_dModifiedDate in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_DMODIFIEDDATE					= "Currency_dModifiedDate";
		/// <summary>Constant representation of field Currency_iCreatedBranchID in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_ICREATEDBRANCHID				= "Currency_iCreatedBranchID";
		/// <summary>Constant representation of field Currency_iModifiedBranchID in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_IMODIFIEDBRANCHID				= "Currency_iModifiedBranchID";
		/// <summary>Constant representation of field Currency_iCreatedAgentID in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_ICREATEDAGENTID				= "Currency_iCreatedAgentID";
		/// <summary>Constant representation of field Currency_iModifiedAgentID in database. This const may be used in custom SQL expressions </summary>
		public const string CURRENCY_IMODIFIEDAGENTID				= "Currency_iModifiedAgentID";
		/// <summary>Constant representation of field bAllowedOnRPOS in database. This const may be used in custom SQL expressions </summary>
		public const string BALLOWEDONRPOS							= "bAllowedOnRPOS";
		/// <summary>Constant representation of field fDefaultFloatAmount in database. This const may be used in custom SQL expressions </summary>
		public const string FDEFAULTFLOATAMOUNT						= "fDefaultFloatAmount";
		/// <summary>Constant representation of field fDefaultCashPickupAmount in database. This const may be used in custom SQL expressions </summary>
		public const string FDEFAULTCASHPICKUPAMOUNT				= "fDefaultCashPickupAmount";
		
		/// <summary>Constructs a DBCurrency object</summary>
		public DBCurrency()
		{
			// Writes a trace line only when the trace switch is at verbose level, so normal runs
			// pay just for the level check.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Currency");

			// Each default also fixes the boxed type that the property getters later unbox: int 0,
			// string.Empty, double 0d and bool false. A getter cast such as (double) throws if the
			// stored box holds a different type, which is why the amounts use 0d and not 0.
			fieldManager.Declare(CURRENCYLINK							, 0							);																// primary key
			fieldManager.Declare(CURRENCYCODE							, string.Empty				);
			fieldManager.Declare(DESCRIPTION							, string.Empty				);
			fieldManager.Declare(CCURRENCYSYMBOL						, string.Empty				);
			fieldManager.Declare(IOPTIONS								, 0							);
			fieldManager.Declare(IPROMPTAGENTID							, 0							);
			fieldManager.Declare(CURRENCY_IBRANCHID						, 0							);
			fieldManager.Declare(CURRENCY_DCREATEDDATE					, Defaults.NullDate			);
			fieldManager.Declare(CURRENCY_DMODIFIEDDATE					, Defaults.NullDate			);
			fieldManager.Declare(CURRENCY_ICREATEDBRANCHID				, 0							);
			fieldManager.Declare(CURRENCY_IMODIFIEDBRANCHID				, 0							);
			fieldManager.Declare(CURRENCY_ICREATEDAGENTID				, 0							);
			fieldManager.Declare(CURRENCY_IMODIFIEDAGENTID				, 0							);
			fieldManager.Declare(BALLOWEDONRPOS							, false						);
			fieldManager.Declare(FDEFAULTFLOATAMOUNT					, 0d						);
			fieldManager.Declare(FDEFAULTCASHPICKUPAMOUNT				, 0d						);

			// CurrencyLink is declared a second time with the extra flag set; the CurrencyLink
			// property and the instance Delete both reach the key through readOnlyFields.
			fieldManager.Declare(CURRENCYLINK							, 0							, true);

			// These base-class settings name the table and the branch column for the base class;
			// this class's own SQL uses TABLENAME directly.
			tableName							= TABLENAME;
			branchIDFieldName					= CURRENCY_IBRANCHID;
		}

		/// <summary>Instantiates a DBCurrency and loads its internal state from the database using the specified primary key.</summary>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		public static DBCurrency GetRecord(int currencyLink)
		{
			// GetRecord is the only path that rejects a zero key up front. Calling Get(0) directly
			// still runs the query and throws only if no row has CurrencyLink 0.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Currency from PK");

			if (currencyLink == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Currency with currencyLink == 0");

			// The record starts from the constructor defaults, and Get overwrites them with the
			// row it finds, so a failed Get leaves the caller with no object at all.
			DBCurrency dt = new DBCurrency();	
			dt.Get(currencyLink);

			return dt;
		}
		
		/// <summary>Attempts to load the database record for this table with the specified primary key.</summary>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		public override void Get(int currencyLink)
		{
			string primaryKeyCriteria = null;

			// The key is formatted straight into the SQL text, so 12 becomes "CurrencyLink = 12"
			// surrounded by whitespace that SQL ignores. Because the parameter is an int, the text
			// can only ever be a number.
			primaryKeyCriteria = string.Format (@"
				CurrencyLink = {0} 
			", currencyLink);

			// The string overload does the actual query, the not-found check and the field
			// loading.
			Get(primaryKeyCriteria);
		}
    
		/// <summary>Attempts to load the database record for this table with the specified criteria.</summary>		
		/// <exception cref = "EvolutionException">Thrown if no criteria is specified.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the no record matching the specified criteria was found.</exception>
		public override void Get(string criteria)
		{
			// criteria is raw SQL appended after "where", so callers must pass a complete,
			// correctly quoted condition such as "CurrencyCode = 'USD'".
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Currency");

			//Create a command object
			SqlConnection conn					= dbConn;
			// "top 1" means that when several rows match, one of them is loaded and the rest are
			// ignored; there is no order by, so which row wins is not defined.
			SqlCommand cmd						= new SqlCommand ("select top 1 * from [" + TABLENAME + "] where ", conn);
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			// Null and empty criteria both stop here, so "where" is never sent with nothing after
			// it.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException ("Cannot retrieve " + TABLENAME + " record without criteria");
		
			cmd.CommandText						+= criteria;
		
			// The connection is opened when closed but never closed here, so it stays open for
			// later calls that share it.
			if(conn==null)
				throw new EvolutionDatabaseException ("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");

			// connect to the database and retrieve the result 
			//
			if (conn.State == ConnectionState.Closed)
				conn.Open ();

			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command is given that transaction, so every method here copies the ambient
			// transaction onto its command.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;

			// SingleRow tells the provider that only one row is wanted, which matches the top 1 in
			// the query.
			SqlDataReader sqldr					= cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before the throw, because an open reader would block the next
			// command on the same connection.
			if (!sqldr.HasRows)
			{
				sqldr.Close();
				// The trimmed criteria is placed in the message so the caller can see which filter
				// found nothing.
				throw new EvolutionDatabaseException("Currency record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves onto the single row, and readFields copies its columns into this
				// object's fields.
				sqldr.Read();
				readFields (sqldr);
			}
			finally
			{
				// The finally block closes the reader even when readFields throws part way
				// through.
				sqldr.Close();
			}
		}

		/// <summary>List the primary key values for Currency records that match the specified criteria</summary>
		/// <param name = "criteria">The criteria for which to filter records. It shouldn't start with a WHERE clause. </param>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passing empty joins and order makes the three-argument overload add neither a join
			// nor an order by clause.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>List the primary key values for Currency records that match the specified criteria</summary>
		/// <param name = "joins">Custom joins to be used in the SQL select</param>
		/// <param name = "filters">The criteria for which to filter records. It shouldn't start with a WHERE clause. </param>
		/// <param name = "order">The column and direction on which to sort the results, e.g. "columnName desc". You may list multiple columns in a comma-delimited list. You may not include words such as 'order by'</param>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			// filters and order must not be null, because their Length is read; empty strings
			// leave out the where and order by clauses.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Currency");

			SqlConnection conn					= dbConn;
			// The table is aliased core so that joins and filters can qualify its columns. For
			// example, filters "CurrencyCode = 'USD'" and order "CurrencyLink desc" give "select
			// top 1 CurrencyLink from [Currency] core where CurrencyCode = 'USD' order by
			// CurrencyLink desc".
			SqlCommand cmd						= new SqlCommand ("select top 1 CurrencyLink " +
													"from [" + TABLENAME + "] core " +
													joins +
													((filters.Length > 0 )? " where " + filters: string.Empty) + 
													((order.Length > 0 )? " order by " + order: string.Empty), conn);
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			if(conn==null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object tmp							= null;
			
			// connect to the database and retrieve the result 
			//
			if (conn.State == ConnectionState.Closed)
				conn.Open ();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;

			// ExecuteScalar returns the first column of the first row, or null when no row
			// matched.
			tmp									= cmd.ExecuteScalar ();

			if (tmp == null)
			{
				// -1 marks "not found", so callers must test for it before using the value as a
				// key.
				return -1;
			}

			return (int)tmp;
		}

		/// <summary>List DBCurrency records that match the specified criteria</summary>		
		/// <param name = "joins">Custom joins to be used in the SQL select</param>
		/// <param name = "filters">The criteria for which to filter records. It shouldn't start with a WHERE clause. </param>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// An empty order string means no order by clause, so rows come back in whatever order
			// the server chooses.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>List DBCurrency records that match the specified criteria</summary>		
		/// <param name = "joins">Custom joins to be used in the SQL select</param>
		/// <param name = "filters">The criteria for which to filter records. It shouldn't start with a WHERE clause. </param>
		/// <param name = "order">The column and direction on which to sort the results, e.g. "columnName desc". You may list multiple columns in a comma-delimited list. You may not include words such as 'order by'</param>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Currency");

			// we will require a database connection, so we create it here
			//
			SqlConnection conn					= dbConn;
			// The query is built the same way as in GetID but selects every column, so columns
			// from any joined tables also appear in the result.
			SqlCommand cmd						= new SqlCommand ("select * from [" + TABLENAME + "] core " +
														joins +
														((filters.Length > 0 )? " where " + filters: string.Empty) + 
														((order.Length > 0 )? " order by " + order: string.Empty), conn);
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter sda					= new SqlDataAdapter();
			DataTable dat						= new DataTable();

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why this method never calls Open.
			sda.SelectCommand					= cmd;

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;

			// Fill adds one DataTable row per matching record; when nothing matches, the table has
			// its columns but no rows.
			sda.Fill(dat);		// use data adapter to populate datatable
			return dat;

		}

		/// <summary>Attempts to save (insert) this <see cref = "DBCurrency"/> entity in the database. </summary>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the record cannot be inserted because of a conflict with the database.</exception>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Currency");
		
			//Create a command object

			SqlConnection conn					= dbConn;
			SqlCommand cmd						= new SqlCommand ("", conn);
			StringBuilder sql					= new StringBuilder();

			// The column list and the value list are built by two loops over the same
			// writableFields order, so each @name lines up with its column. For fields A and B
			// this gives "insert into [Currency] (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)".
			sql.Append("insert into [" + TABLENAME + "] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The first item gets a space and every later item a leading comma, so no trailing
				// comma is ever produced.
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append (")\n");
			// scope_identity returns the identity value created by this insert in the same scope,
			// and it is read back as the command's scalar result.
			sql.Append("select scope_identity() ");
			cmd.CommandText						= sql.ToString();

			// assign values to the parameters - in this case all the fields in the database which are not
			// primary key (because it's autonumber).
			//
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The is test runs before the cast, so only DateTime values are compared. A date
				// still equal to Defaults.NullDate is sent as SQL NULL; the date getters turn that
				// NULL back into NullDate when it is read.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
					// AddWithValue infers each SQL type from the boxed value, so the constructor
					// defaults decide the parameter types until real values are set.
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// The command and its parameters are built before this check, so a null connection
			// still fails before any SQL is sent.
			if(conn==null)
				throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			// run the command and store the new primary key
			//
			rawFields[CURRENCYLINK] = Convert.ToInt32(cmd.ExecuteScalar ());
		}

		/// <summary>Attempts to save (update) this <see cref = "DBCurrency"/> entity in the database. </summary>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the record cannot be updated because it's primary key has changed since it was loaded.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the record cannot be updated because of a conflict with the database.</exception>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Currency");

			// if no data to save then just return
			if (modifiedFields.Count == 0)
				return;

			//Create a command object
			SqlConnection conn					= DatabaseContext.DBConnection;
			SqlCommand cmd						= new SqlCommand ("", conn);
			StringBuilder sql					= new StringBuilder();

			// Only the modified columns are set. For example, after changing Description and
			// fDefaultFloatAmount the text is "update [Currency] set\n\t Description =
			// @Description\n\t,fDefaultFloatAmount = @fDefaultFloatAmount\nwhere CurrencyLink =
			// @CurrencyLink".
			sql.Append("update [" + TABLENAME + "] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("CurrencyLink = @CurrencyLink\n");

			cmd.CommandText						= sql.ToString();			

			// assign values to the parameters - in this case all the modified fields in the database
			//
			foreach(string fieldName in modifiedFields.FieldNames)
            {
				// The same NullDate-to-NULL mapping as in Insert keeps an unset date stored as
				// NULL.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

	        // The key parameter is added after the set parameters and fills the where clause, so
	        // the update touches only the row with this object's key.
	        cmd.Parameters.AddWithValue("@CurrencyLink", fields[CURRENCYLINK]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			// run the command , check that 1 record actually affected
			//
			if(conn==null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being run, and the zero-row check below is skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows means no row had this key, and that is raised as an error
				// rather than passed over silently.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>Attempts to delete this <see cref = "DBCurrency"/> entity from the database. </summary>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the record cannot be deleted because it's primary key has changed since it was loaded.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the record cannot be deleted because of a conflict with the database.</exception>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Currency");

			// we will require a database connection, so we create it here
			//
			SqlConnection conn					= dbConn;
			SqlCommand cmd						= new SqlCommand ("", conn);
			StringBuilder sql					= new StringBuilder();

			// The where clause joins every read-only field with "and"; with CurrencyLink as the
			// only one it reads "delete from [Currency] where CurrencyLink = @CurrencyLink".
			sql.Append("delete from [" + TABLENAME + "] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			cmd.CommandText						= sql.ToString();
			
			// assign values to the parameters
			//
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, there is no NullDate mapping here, so every value is
				// passed exactly as stored.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if(conn==null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			// connect to the database and execute command , check that 1 record actually affected
			//
			if (conn.State == ConnectionState.Closed)
				conn.Open ();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream mode records the command in place of running it, so no row
			// count is checked.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>Attempts to delete the <see cref = "DBCurrency"/> entity which matches the specified criteria from the database. </summary>
		/// <exception cref = "EvolutionDatabaseException">Thrown if something goes wrong while accessing the database. The exception message will help indicate what the underlying cause of the error is.</exception>
		/// <exception cref = "EvolutionDatabaseException">Thrown if the record cannot be deleted because of a conflict with the database.</exception>
		[DebuggerStepThrough]
		public static void Delete(int currencyLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Currency");

			// we will require a database connection, so we create it here
			//
			SqlConnection conn					= dbConn;
			SqlCommand cmd						= new SqlCommand ("", conn);
			// This overload deletes by key alone, so the record does not have to be loaded first.
			cmd.CommandText						= @"delete from [" + TABLENAME + @"] 
				where CurrencyLink = @CurrencyLink ";

			cmd.Parameters.AddWithValue("@CurrencyLink", currencyLink);
			if(conn==null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			// connect to the database and execute command , check that 1 record actually affected
			//
			if (conn.State == ConnectionState.Closed)
				conn.Open ();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction					= DatabaseContext.DBTransaction;
			cmd.CommandTimeout					= DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// A key that matches no row raises the same "no records affected" error as the
				// instance Delete.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		/// <summary>Property for accessing the column CurrencyLink in database</summary>		
		public int CurrencyLink
		{
			set 
			{
				// The setter writes to readOnlyFields, not fields, so the key is kept apart from
				// the columns that Update sets.
				readOnlyFields[CURRENCYLINK] = value;
			} 
			get
			{
				return (int)readOnlyFields[CURRENCYLINK];
			}
		}

		/// <summary>Property for accessing the column CurrencyCode in database</summary>		
		public string CurrencyCode
		{
			set 
			{
				// A null value is stored as an empty string, so the getter never returns null
				// after a set.
				if (value == null) { fields[CURRENCYCODE] = string.Empty; return; }
				// The length check runs before the store, so a rejected value leaves the old one
				// in place. "EURO" (4 characters) is accepted, while "EUROS" (5) throws.
				if(value.Length > 4) throw new EvolutionDatabaseException("Property value could not be set. Database field 'CurrencyCode' in table 'Currency' accepts a maximum character length of 4.");
				fields[CURRENCYCODE] = value;
			} 
			get
			{
				return (string)fields[CURRENCYCODE];
			}
		}

		/// <summary>Property for accessing the column Description in database</summary>		
		public string Description
		{
			set 
			{
				if (value == null) { fields[DESCRIPTION] = string.Empty; return; }
				// The same rule with a 30-character limit: a 31-character description throws and
				// the field is left unchanged.
				if(value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'Currency' accepts a maximum character length of 30.");
				fields[DESCRIPTION] = value;
			} 
			get
			{
				return (string)fields[DESCRIPTION];
			}
		}

		/// <summary>Property for accessing the column cCurrencySymbol in database</summary>		
		public string cCurrencySymbol
		{
			set 
			{
				if (value == null) { fields[CCURRENCYSYMBOL] = string.Empty; return; }
				// The symbol allows at most 4 characters, the same limit as CurrencyCode.
				if(value.Length > 4) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCurrencySymbol' in table 'Currency' accepts a maximum character length of 4.");
				fields[CCURRENCYSYMBOL] = value;
			} 
			get
			{
				return (string)fields[CCURRENCYSYMBOL];
			}
		}

		/// <summary>Property for accessing the column iOptions in database</summary>		
		public int iOptions
		{
			set 
			{
				// iOptions is stored exactly as given; this class neither reads nor checks any of
				// its bits.
				fields[IOPTIONS] = value;
			} 
			get
			{
				return (int)fields[IOPTIONS];
			}
		}

		/// <summary>Property for accessing the column iPromptAgentID in database</summary>		
		public int iPromptAgentID
		{
			set 
			{
				fields[IPROMPTAGENTID] = value;
			} 
			get
			{
				return (int)fields[IPROMPTAGENTID];
			}
		}

		/// <summary>Property for accessing the column Currency_iBranchID in database</summary>		
		public int Currency_iBranchID
		{
			set 
			{
				// This is the column that the constructor named as branchIDFieldName.
				fields[CURRENCY_IBRANCHID] = value;
			} 
			get
			{
				return (int)fields[CURRENCY_IBRANCHID];
			}
		}

		/// <summary>Property for accessing the column Currency_dCreatedDate in database</summary>		
		public System.DateTime Currency_dCreatedDate
		{
			// The created and modified dates have only getters, so their values come from a loaded
			// row or from the NullDate defaults.
			get
			{
				// A database NULL comes back as Defaults.NullDate. Insert and Update map NullDate
				// back to NULL, so an unset date keeps the same meaning in both directions.
				if (fields[CURRENCY_DCREATEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (System.DateTime)fields[CURRENCY_DCREATEDDATE];
				}
			}
		}

		/// <summary>Property for accessing the column Currency_dModifiedDate in database</summary>		
		public System.DateTime Currency_dModifiedDate
		{
			get
			{
				if (fields[CURRENCY_DMODIFIEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (System.DateTime)fields[CURRENCY_DMODIFIEDDATE];
				}
			}
		}

		/// <summary>Property for accessing the column Currency_iCreatedBranchID in database</summary>		
		public int Currency_iCreatedBranchID
		{
			// The created and modified branch and agent IDs are read-only here, so this class
			// never writes them through a property.
			get
			{
				return (int)fields[CURRENCY_ICREATEDBRANCHID];
			}
		}

		/// <summary>Property for accessing the column Currency_iModifiedBranchID in database</summary>		
		public int Currency_iModifiedBranchID
		{
			get
			{
				return (int)fields[CURRENCY_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>Property for accessing the column Currency_iCreatedAgentID in database</summary>		
		public int Currency_iCreatedAgentID
		{
			get
			{
				return (int)fields[CURRENCY_ICREATEDAGENTID];
			}
		}

		/// <summary>Property for accessing the column Currency_iModifiedAgentID in database</summary>		
		public int Currency_iModifiedAgentID
		{
			get
			{
				return (int)fields[CURRENCY_IMODIFIEDAGENTID];
			}
		}

		/// <summary>Property for accessing the column bAllowedOnRPOS in database</summary>		
		public bool bAllowedOnRPOS
		{
			set 
			{
				// As with the other value columns, the setter stores without any check, and the
				// getter's cast relies on the bool default declared in the constructor.
				fields[BALLOWEDONRPOS] = value;
			} 
			get
			{
				return (bool)fields[BALLOWEDONRPOS];
			}
		}

		/// <summary>Property for accessing the column fDefaultFloatAmount in database</summary>		
		public double fDefaultFloatAmount
		{
			set 
			{
				// Any double is accepted, including negatives and zero; no range is enforced at
				// this level.
				fields[FDEFAULTFLOATAMOUNT] = value;
			} 
			get
			{
				return (double)fields[FDEFAULTFLOATAMOUNT];
			}
		}

		/// <summary>Property for accessing the column fDefaultCashPickupAmount in database</summary>		
		public double fDefaultCashPickupAmount
		{
			set 
			{
				fields[FDEFAULTCASHPICKUPAMOUNT] = value;
			} 
			get
			{
				return (double)fields[FDEFAULTCASHPICKUPAMOUNT];
			}
		}

		/// <summary>Clones this object, without cloning its cachemanagers.</summary>
		public override object Clone()
		{
			// MemberwiseClone makes a shallow copy, so without the next line the copy would share
			// the original's fieldManager and edits to one would show in the other.
			DBCurrency newRecord = MemberwiseClone() as DBCurrency;

			newRecord.fieldManager				= (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called on the copy once its own fieldManager clone is in place.
			newRecord.mapFieldManager();

			return newRecord;
		}
	}
}
