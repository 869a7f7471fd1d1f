/*
 * Maps rows of the _etblAccBlnc table to a record object whose column values live in the base
 * class's field collections. The constructor declares every column with its default; GetRecord or
 * Get then fill those values from a single row through readFields. Insert writes the writable
 * fields and stores the new identity in the key, Update writes only modified fields matched on the
 * key, and the two Delete forms remove a row. The static GetID and List run ad hoc queries. Every
 * command joins DatabaseContext.DBTransaction when one is set, and Update and both Delete methods
 * queue their command via Defaults.AddCommandToStream instead of running it when
 * Defaults.OutputSqlToStream is on.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra;
using System.Data;
namespace SyreTra.Internal.Database
{
	#region DBAccBlnc Class
	/// <summary>
	/// DBAccBlnc
	/// Provides access functions for core record-level operations
	/// </summary>
	internal class DBAccBlnc : RecordWrapperBase, ICacheable
	{
		#region Constructor
		/// <summary>
		/// Builds an empty record. Each column is declared with the value it holds until Get or a
		/// setter replaces it, so a new record can be inserted with only the columns the caller
		/// sets.
		/// </summary>
		public DBAccBlnc()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccBlnc");

			// Integer columns default to 0, matching the ((0)) column defaults listed on the
			// accessors below.
			fieldManager.Declare(IDACCBLNC, 0);
			fieldManager.Declare(IACCBLNCACCOUNTID, 0);
			fieldManager.Declare(IACCBLNCPROJECTID, 0);
			fieldManager.Declare(IACCBLNCPERIODID, 0);
			fieldManager.Declare(IACCBLNCTXBRANCHID, 0);
			fieldManager.Declare(IACCBLNCACCOUNTTYPE, 0);
			// The four amount columns are SQL float and are declared with double zeros, because
			// the accessors unbox them with a (double) cast, which would fail on a boxed int.
			fieldManager.Declare(FACTUALDEBIT, 0.0);
			fieldManager.Declare(FACTUALCREDIT, 0.0);
			fieldManager.Declare(FACTUALFOREIGNDEBIT, 0.0);
			fieldManager.Declare(FACTUALFOREIGNCREDIT, 0.0);
			fieldManager.Declare(IACCBLNCCURRENCYID, 0);
			// xAttribute is the only column that starts as null.
			fieldManager.Declare(XATTRIBUTE, null);

			fieldManager.Declare(_ETBLACCBLNC_IBRANCHID, 0);
			// Date columns start at Defaults.NullDate; Insert and Update send that value to the
			// database as DBNull.
			fieldManager.Declare(_ETBLACCBLNC_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLACCBLNC_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLACCBLNC_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLACCBLNC_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLACCBLNC_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLACCBLNC_IMODIFIEDAGENTID, 0);

			// idAccBlnc is declared a second time with a third argument of true. The key's
			// accessor and the instance Delete reach it through readOnlyFields rather than fields.
			fieldManager.Declare(IDACCBLNC, 0, true);

			// Hands the base class the table name and the column that carries the branch id.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLACCBLNC_IBRANCHID;
		}
		#endregion
		#region Public Fields

		/// <summary>
		/// Table and column names are public so callers can build the joins, filters and order
		/// strings taken by GetID and List.
		/// </summary>
		public const string	TABLENAME = "_etblAccBlnc";

		public const string IDACCBLNC = "idAccBlnc";
		public const string IACCBLNCACCOUNTID = "iAccBlncAccountID";
		public const string IACCBLNCPROJECTID = "iAccBlncProjectID";
		public const string IACCBLNCPERIODID = "iAccBlncPeriodID";
		public const string IACCBLNCTXBRANCHID = "iAccBlncTxBranchID";
		public const string IACCBLNCACCOUNTTYPE = "iAccBlncAccountType";
		public const string FACTUALDEBIT = "fActualDebit";
		public const string FACTUALCREDIT = "fActualCredit";
		public const string FACTUALFOREIGNDEBIT = "fActualForeignDebit";
		public const string FACTUALFOREIGNCREDIT = "fActualForeignCredit";
		public const string IACCBLNCCURRENCYID = "iAccBlncCurrencyID";
		public const string XATTRIBUTE = "xAttribute";

		/// <summary>
		/// Columns prefixed with the table name are the branch and audit columns; the audit ones
		/// have only getters below.
		/// </summary>
		public const string _ETBLACCBLNC_IBRANCHID = "_etblAccBlnc_iBranchID";
		public const string _ETBLACCBLNC_DCREATEDDATE = "_etblAccBlnc_dCreatedDate";
		public const string _ETBLACCBLNC_DMODIFIEDDATE = "_etblAccBlnc_dModifiedDate";
		public const string _ETBLACCBLNC_ICREATEDBRANCHID = "_etblAccBlnc_iCreatedBranchID";
		public const string _ETBLACCBLNC_IMODIFIEDBRANCHID = "_etblAccBlnc_iModifiedBranchID";
		public const string _ETBLACCBLNC_ICREATEDAGENTID = "_etblAccBlnc_iCreatedAgentID";
		public const string _ETBLACCBLNC_IMODIFIEDAGENTID = "_etblAccBlnc_iModifiedAgentID";
		#endregion
		#region Methods
		/// <summary>
		/// Gets an instance of the record matching the given primary key
		/// </summary>
		public static DBAccBlnc GetRecord(int idAccBlnc)
		{
			// Static factory: creates a record and loads it with Get(int), so the caller gets a
			// populated record or an exception.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccBlnc from PK");

			// Zero is the key's declared default, so a zero id is rejected before any query runs.
			if (idAccBlnc == 0)
				throw new EvolutionDatabaseException("Cannot instantiate AccBlnc with idAccBlnc == 0");

			DBAccBlnc record = new DBAccBlnc();
			record.Get(idAccBlnc);

			return record;
		}
		
		
		/// <summary>
		/// Populate a record from the given primary key
		/// </summary>
		public override void Get(int idAccBlnc)
		{
			string criteria = null;

			// For id 5 this gives the criteria text "idAccBlnc = 5" wrapped in whitespace; the
			// error message in Get(string) trims it.
			criteria = string.Format(@"
				idAccBlnc = {0} 
			", idAccBlnc);

			Get(criteria);
		}

		/// <summary>
		/// Populate a record from the given criteria
		/// </summary>
		public override void Get(string criteria)
		{
			// Appends the caller's criteria verbatim after "where". For example, "iAccBlncPeriodID
			// = 3" runs "select top 1 * from [_etblAccBlnc] where iAccBlncPeriodID = 3". Only the
			// first row found is loaded.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAccBlnc");
			SqlConnection conn = dbConn;
			SqlCommand command =
				new SqlCommand(
				"select top 1 * from [_etblAccBlnc] where ",
				conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;		
		
			// The command already exists, but this check stops a query that would end in a bare
			// "where".
			if (criteria == null || criteria == string.Empty)
				throw new EvolutionException("Cannot retrieve _etblAccBlnc record without criteria");
		
			command.CommandText += criteria;

			// The command was created with this connection, but nothing is sent until this check
			// passes.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblAccBlnc) cannot be retrieved: database connection has not been initialised.");

			// Open the connection
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// Enlisting in the context transaction lets the read see rows written earlier in the
			// same transaction.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
				
			// Fetch one record only
			SqlDataReader dataReader = command.ExecuteReader(CommandBehavior.SingleRow);

			// Check that data was returned
			if (!dataReader.HasRows)
			{
				// The reader is closed before throwing, because the try/finally below only covers
				// the read.
				dataReader.Close();
				throw new EvolutionDatabaseException("AccBlnc record with '{0}' was not found.", criteria.Trim());
			}

			// ok read the record data
			try
			{
				// readFields copies the current row's columns into the record; the finally block
				// closes the reader even if that copy throws.
				dataReader.Read();
				readFields(dataReader);
			}
			finally
			{
				// Close the data reader.
				dataReader.Close();
			}
		}

		/// <summary>
		/// Get record ID matching given criteria
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Filter-only overload: no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Get record ID matching given set of criteria
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAccBlnc");
			SqlConnection conn = dbConn;
			// The table is aliased "core" so that joined tables can be told apart in filters and
			// order. For example, joins "", filters "iAccBlncPeriodID = 3" and order "" give
			// "select top 1 idAccBlnc from [_etblAccBlnc] core  where iAccBlncPeriodID = 3".
			SqlCommand command =
				new SqlCommand(
				"select top 1 idAccBlnc from [_etblAccBlnc] core " + 
				joins + 
				(filters.Length	> 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;		
		
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;

			// Open the connection
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches.
			result = command.ExecuteScalar();
			
			// -1 signals no match; zero cannot be used for this, because GetRecord treats it as an
			// invalid key.
			if (result == null)
				return -1;
			// Unboxing with (int) needs the value to be a boxed int, as the idAccBlnc column
			// returns.
			return (int)result;
		}
				
		/// <summary>
		/// Get list of records matching given criteria
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Unsorted overload of List.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Get list of records matching given criteria and sorted by given sort order
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			// Returns every column of every matching row in a DataTable, built the same way as
			// GetID, with the "core" alias.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAccBlnc");
			SqlConnection conn = dbConn;
			SqlCommand command =
				new SqlCommand(
				"select * from [_etblAccBlnc] core " + 
				joins + 
				(filters.Length	> 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;		
		
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable resultSet = new DataTable();
			dataAdapter.SelectCommand = command; 
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, which is why
			// this method has no open step.
			dataAdapter.Fill(resultSet);

			return resultSet;
		}

		/// <summary>
		/// Insert the record into the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Builds an insert over writableFields. With fields A and B the text is "insert into
			// [_etblAccBlnc] ( A ,B ) values ( @A ,@B ) select scope_identity()", with line breaks
			// and tabs between the items.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAccBlnc");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();
			
			cmdText.Append(@"insert into [_etblAccBlnc] (
");

			bool isFirst = true;
			// The leading space or comma before each name keeps the column list aligned; only the
			// first item has no comma.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
					cmdText.Append("	 ");
				else
					cmdText.Append("	,");
				cmdText.Append(fieldName + @"
");
				isFirst = false;
			}

			cmdText.Append(@")
values (
");

			// The values list walks writableFields again in the same order, so each column lines
			// up with its @ parameter.
			isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
					cmdText.Append("	 @");
				else
					cmdText.Append("	,@");
				cmdText.Append(fieldName + @"
");
				isFirst = false;
			}

			// scope_identity() returns the identity this statement created, so triggers that
			// insert into other tables do not change the result.
			cmdText.Append(@")
select scope_identity() ");
			
			command.CommandText = cmdText.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date is
				// stored as NULL. The date getters below map DBNull back to Defaults.NullDate.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblAccBlnc) cannot be inserted: database connection has not been initialised.");

			// Open the connection
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// scope_identity() comes back as a decimal, which is why the result goes through
			// Convert.ToInt32 rather than a cast before it is stored as the key.
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			// ok insert the record
			rawFields[IDACCBLNC] = Convert.ToInt32(command.ExecuteScalar());
		}

		/// <summary>
		/// Update the database values to those in the record
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			// Writes only the columns in modifiedFields, matched on the key. With just
			// fActualDebit changed, the text is "update [_etblAccBlnc] set fActualDebit =
			// @fActualDebit where idAccBlnc = @idAccBlnc".
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAccBlnc");

			// With nothing modified, the method returns before touching the database, so no error
			// is raised even if the row no longer exists.
			if (modifiedFields.Count == 0)
				return;
				
			SqlConnection conn = DatabaseContext.DBConnection;	// We update on the context's connection
																// This ensures that updates inside a transaction
																// aren't handled on a separate connection (and therefore
																// separate transaction)
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();
			
			cmdText.Append(@"update [_etblAccBlnc] set
");

			bool isFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (isFirst)
					cmdText.Append("	 ");
				else
					cmdText.Append("	,");
				cmdText.Append(fieldName + " = @" + fieldName + @"
");
				isFirst = false;
			}

			// The where clause always matches on the key alone.
			cmdText.Append("where ");
			cmdText.Append("idAccBlnc = @idAccBlnc" + @"
");

			command.CommandText = cmdText.ToString();

			// The same NullDate-to-DBNull rule as Insert applies to the set values.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is added after the set parameters, taking its value from fields.
			command.Parameters.AddWithValue("@idAccBlnc", fields[IDACCBLNC]);
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			// Open the connection
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// In stream mode the command is only handed to Defaults.AddCommandToStream, so no
			// rows-affected check is made.
			if (Defaults.OutputSqlToStream)
				// Add the Update query to the output stream
				Defaults.AddCommandToStream(command);
			else
				// do the update
				if (command.ExecuteNonQuery() == 0)
				{
					// Zero affected rows means no row had this key.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Delete the record
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			// Builds the where clause from every name in readOnlyFields, joined with "and". When
			// only idAccBlnc is there, the text is "delete from [_etblAccBlnc] where idAccBlnc =
			// @idAccBlnc".
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccBlnc");
			
			SqlConnection conn = dbConn;	
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();
			
			cmdText.Append("delete from [_etblAccBlnc] where ");

			bool isFirst = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!isFirst)
					cmdText.Append(@"
	 and ");
				cmdText.Append(fieldName + " = @" + fieldName + @"
");
				isFirst = false;
			}
			
			command.CommandText = cmdText.ToString();

			// Parameter values are read from fields, using the names listed in readOnlyFields.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			// Open the connection
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream mode skips both the execution and the zero-row check.
			if (Defaults.OutputSqlToStream)
				// Add the Delete query to the output stream
				Defaults.AddCommandToStream(command);
			else
				if(command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Delete the record with the given primary key
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAccBlnc)
		{
			// Deletes by key alone, without loading a record first, using a parameter for the id.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccBlnc");
			
			SqlConnection conn = dbConn;	
			SqlCommand command = new SqlCommand("", conn);
			
			command.CommandText = @"delete from [_etblAccBlnc] 
				where idAccBlnc = @idAccBlnc ";

			command.Parameters.AddWithValue("@idAccBlnc", idAccBlnc);
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			// Open the connection
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Throws when no row had the given id, unless the command is only being streamed.
			if (Defaults.OutputSqlToStream)
				// Add the Delete query to the output stream
				Defaults.AddCommandToStream(command);
			else
				if(command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#endregion
		#region Accessors
		#region idAccBlnc
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	idAccBlnc
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public 
				int idAccBlnc
		{
			get
			{
				// The key is read and written through readOnlyFields, unlike the other columns,
				// which use fields.
				return (int)readOnlyFields[IDACCBLNC];
			}
			set
			{
				readOnlyFields[IDACCBLNC] = value;
			}
		}
		#endregion
		#region iAccBlncAccountID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	iAccBlncAccountID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int iAccBlncAccountID
		{
			get
			{
				// Each int getter unboxes directly, so the stored value must be a boxed int, as
				// the constructor's 0 defaults are.
				return (int)fields[IACCBLNCACCOUNTID];
			}
			set
			{
				fields[IACCBLNCACCOUNTID] = value;
			}
		}
		#endregion
		#region iAccBlncProjectID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	iAccBlncProjectID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int iAccBlncProjectID
		{
			get
			{
				return (int)fields[IACCBLNCPROJECTID];
			}
			set
			{
				fields[IACCBLNCPROJECTID] = value;
			}
		}
		#endregion
		#region iAccBlncPeriodID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	iAccBlncPeriodID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int iAccBlncPeriodID
		{
			get
			{
				return (int)fields[IACCBLNCPERIODID];
			}
			set
			{
				fields[IACCBLNCPERIODID] = value;
			}
		}
		#endregion
		#region iAccBlncTxBranchID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	iAccBlncTxBranchID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int iAccBlncTxBranchID
		{
			get
			{
				return (int)fields[IACCBLNCTXBRANCHID];
			}
			set
			{
				fields[IACCBLNCTXBRANCHID] = value;
			}
		}
		#endregion
		#region iAccBlncAccountType
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	iAccBlncAccountType
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int iAccBlncAccountType
		{
			get
			{
				return (int)fields[IACCBLNCACCOUNTTYPE];
			}
			set
			{
				fields[IACCBLNCACCOUNTTYPE] = value;
			}
		}
		#endregion
		#region fActualDebit
		/// <summary>
		///	DATA_TYPE:	float
		///	COLUMN_NAME:	fActualDebit
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public double fActualDebit
		{
			get
			{
				// float columns are exposed as double, the CLR type SQL Server float maps to.
				return (double)fields[FACTUALDEBIT];
			}
			set
			{
				fields[FACTUALDEBIT] = value;
			}
		}
		#endregion
		#region fActualCredit
		/// <summary>
		///	DATA_TYPE:	float
		///	COLUMN_NAME:	fActualCredit
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public double fActualCredit
		{
			get
			{
				return (double)fields[FACTUALCREDIT];
			}
			set
			{
				fields[FACTUALCREDIT] = value;
			}
		}
		#endregion
		#region fActualForeignDebit
		/// <summary>
		///	DATA_TYPE:	float
		///	COLUMN_NAME:	fActualForeignDebit
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public double fActualForeignDebit
		{
			get
			{
				return (double)fields[FACTUALFOREIGNDEBIT];
			}
			set
			{
				fields[FACTUALFOREIGNDEBIT] = value;
			}
		}
		#endregion
		#region fActualForeignCredit
		/// <summary>
		///	DATA_TYPE:	float
		///	COLUMN_NAME:	fActualForeignCredit
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public double fActualForeignCredit
		{
			get
			{
				return (double)fields[FACTUALFOREIGNCREDIT];
			}
			set
			{
				fields[FACTUALFOREIGNCREDIT] = value;
			}
		}
		#endregion
		#region iAccBlncCurrencyID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	iAccBlncCurrencyID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int iAccBlncCurrencyID
		{
			get
			{
				return (int)fields[IACCBLNCCURRENCYID];
			}
			set
			{
				fields[IACCBLNCCURRENCYID] = value;
			}
		}
		#endregion
		#region xAttribute
		/// <summary>
		///	DATA_TYPE:	varbinary
		///	COLUMN_NAME:	xAttribute
		///	COLUMN_DEFAULT:	(null)
		/// </summary>
		public object xAttribute
		{
			get
			{
				// varbinary is exposed as object and is returned without conversion, which may be
				// null or whatever value readFields stored.
				return fields[XATTRIBUTE];
			}
			set
			{
				fields[XATTRIBUTE] = value;
			}
		}
		#endregion
		#region _etblAccBlnc_iBranchID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	_etblAccBlnc_iBranchID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int _etblAccBlnc_iBranchID
		{
			get
			{
				return (int)fields[_ETBLACCBLNC_IBRANCHID];
			}
			set
			{
				fields[_ETBLACCBLNC_IBRANCHID] = value;
			}
		}
		#endregion
		#region _etblAccBlnc_dCreatedDate
		/// <summary>
		///	DATA_TYPE:	datetime
		///	COLUMN_NAME:	_etblAccBlnc_dCreatedDate
		///	COLUMN_DEFAULT:	('1899-12-30 00:00:00')
		/// </summary>
		public DateTime _etblAccBlnc_dCreatedDate
		{
			get
			{
				// A NULL column read as DBNull comes back as Defaults.NullDate, so callers get a
				// DateTime in either case.
				if (fields[_ETBLACCBLNC_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLACCBLNC_DCREATEDDATE];
			}
		}
		#endregion
		#region _etblAccBlnc_dModifiedDate
		/// <summary>
		///	DATA_TYPE:	datetime
		///	COLUMN_NAME:	_etblAccBlnc_dModifiedDate
		///	COLUMN_DEFAULT:	('1899-12-30 00:00:00')
		/// </summary>
		public DateTime _etblAccBlnc_dModifiedDate
		{
			get
			{
				if (fields[_ETBLACCBLNC_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLACCBLNC_DMODIFIEDDATE];
			}
		}
		#endregion
		#region _etblAccBlnc_iCreatedBranchID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	_etblAccBlnc_iCreatedBranchID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int _etblAccBlnc_iCreatedBranchID
		{
			get
			{
				// The audit columns have getters only, so callers cannot set them through this
				// class.
				return (int)fields[_ETBLACCBLNC_ICREATEDBRANCHID];
			}
		}
		#endregion
		#region _etblAccBlnc_iModifiedBranchID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	_etblAccBlnc_iModifiedBranchID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int _etblAccBlnc_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLACCBLNC_IMODIFIEDBRANCHID];
			}
		}
		#endregion
		#region _etblAccBlnc_iCreatedAgentID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	_etblAccBlnc_iCreatedAgentID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int _etblAccBlnc_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLACCBLNC_ICREATEDAGENTID];
			}
		}
		#endregion
		#region _etblAccBlnc_iModifiedAgentID
		/// <summary>
		///	DATA_TYPE:	int
		///	COLUMN_NAME:	_etblAccBlnc_iModifiedAgentID
		///	COLUMN_DEFAULT:	((0))
		/// </summary>
		public int _etblAccBlnc_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLACCBLNC_IMODIFIEDAGENTID];
			}
		}
		#endregion
		#endregion
		#region ICloneable Members

		/// <summary>
		/// Returns a copy whose field values are separate from this record's.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies the reference to fieldManager, so at this point both records
			// would still share one set of values.
			DBAccBlnc clone = MemberwiseClone() as DBAccBlnc;
			// The clone gets its own copy of fieldManager.
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called on the clone once its own manager is in place.
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
	#endregion
}
