/*
 * Maps one row of the _etblBudgets table to an object and moves it to and from SQL Server through
 * ADO.NET commands. Column values live in the base class's field collections: the constructor
 * declares each column with a default, Get fills them from a reader, the typed properties read and
 * write them, and Insert, Update and Delete build parameterised statements from them. The static
 * GetID, List and Delete(int) work on the table without loading an instance. Every command runs on
 * the current connection and, when DatabaseContext.DBTransaction is set, inside that transaction,
 * so the connection must be set up before any call.
 */
#pragma warning disable 1591
#region namespaces
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;
#endregion
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// <para>DBBudgets wraps a record of the _etblBudgets table.</para>
	/// </summary>
	internal class DBBudgets :
		RecordWrapperBase,
		ICacheable
	{
		#region constructor(s)
		// --------------------------------------------------------------------
		public DBBudgets():
			base()
		// --------------------------------------------------------------------
		{
			// Each Declare below names a column and its starting value: ints 0, doubles 0 and
			// dates Defaults.NullDate, which Insert and Update later send as SQL NULL.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Budgets" );
			#region declarations
			fieldManager.Declare( IDBUDGETS 			, (int)0 );
			fieldManager.Declare( IBUDGETACCOUNTID              , (int)0 );
			fieldManager.Declare( IBUDGETPROJECTID              , (int)0 );
			fieldManager.Declare( IBUDGETPERIODID               , (int)0 );
			fieldManager.Declare( IBUDGETTXBRANCHID             , (int)0 );
			fieldManager.Declare( IBUDGETACCOUNTTYPE            , (int)0 );
			fieldManager.Declare( FBUDGET                       , (double)0 );
			fieldManager.Declare( FUNPROCESSEDPOVALUE           , (double)0 );
			fieldManager.Declare( DBUDGETDTSTAMP                , Defaults.NullDate );
			fieldManager.Declare( FFORECAST                     , (double)0 );
			fieldManager.Declare( FBUDGETFOREIGN                , (double)0 );
			fieldManager.Declare( FUNPROCESSEDPOVALUEFOREIGN    , (double)0 );
			fieldManager.Declare( FFORECASTFOREIGN              , (double)0 );
			// This column is also handed to the base class below as branchIDFieldName, so it must
			// stay declared under the same name.
			fieldManager.Declare( _ETBLBUDGETS_IBRANCHID        , (int)0 );
			fieldManager.Declare( _ETBLBUDGETS_DCREATEDDATE     , Defaults.NullDate );
			fieldManager.Declare( _ETBLBUDGETS_DMODIFIEDDATE    , Defaults.NullDate );
			fieldManager.Declare( _ETBLBUDGETS_ICREATEDBRANCHID , (int)0 );
			fieldManager.Declare( _ETBLBUDGETS_IMODIFIEDBRANCHID, (int)0 );
			fieldManager.Declare( _ETBLBUDGETS_ICREATEDAGENTID  , (int)0 );
			fieldManager.Declare( _ETBLBUDGETS_IMODIFIEDAGENTID , (int)0 );
			// initialise primary key(s) - this will create those fields
			fieldManager.Declare( IDBUDGETS                    ,(int)0 , true );
			// table name
			this.tableName = TABLENAME;
			// branch id field name
			this.branchIDFieldName = _ETBLBUDGETS_IBRANCHID;
			#endregion
		}
		// --------------------------------------------------------------------
		#endregion
		#region public static DBBudgets GetRecord( idBudgets )
		/// <summary>
		/// Creates and returns a Budgets record from the specified PK(s)
		/// </summary>
		/// <returns>Budgets record</returns>
		public static DBBudgets GetRecord( 	int idBudgets )
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Budgets from PK" );
			// Zero is the default the constructor gives idBudgets, so it is rejected here before
			// any query is sent.
			if( idBudgets == 0 )
				throw new EvolutionDatabaseException("Cannot instantiate Budgets with idBudgets == 0");
			DBBudgets newBudgets = new DBBudgets();
			// Get throws EvolutionDatabaseException when no row has this key, so GetRecord either
			// returns a filled record or throws.
			newBudgets.Get(idBudgets );
			return newBudgets;
		}
		#endregion
		#region public override void Get( int idBudgets )
		public override void Get( int idBudgets )
		{
			string get = null;
			// Builds a bare where-clause body for Get(string); for idBudgets 5 the text is
			// "idBudgets = 5" with surrounding whitespace, appended after "where ".
			get = string.Format(@"
				idBudgets = {0} 
			",
			idBudgets 			);
			Get( get );
		}
		#endregion
		#region public override void Get( string criteria )
		/// <summary>
		/// Gets a Budgets record or throws EvolutionDatabaseException with the specified criteria
		/// </summary>
		public override void Get( string criteria )
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblBudgets" );
			SqlConnection conn = dbConn;
			// The criteria text is appended straight after "where ", so it must be a complete
			// boolean SQL condition such as "iBudgetPeriodID = 3 and iBudgetAccountID = 12"; "top
			// 1" means only the first matching row is loaded when several match.
			SqlCommand sql = new SqlCommand("select top 1 * from [_etblBudgets] where ",conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria would leave the statement ending in "where ", so the call is
			// refused before touching the database.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblBudgets record without criteria");
			sql.CommandText += criteria;
			if( conn == null )
				throw new EvolutionDatabaseException("Record (_etblBudgets) cannot be retrieved: database connection has not been initialised.");
			// A closed connection is opened here and not closed afterwards, so later commands on
			// the same dbConn find it already open.
			if( conn.State == ConnectionState.Closed ) conn.Open();
			// SqlClient rejects a command on a connection with a pending local transaction unless
			// the command is enlisted in it, so every method here copies
			// DatabaseContext.DBTransaction onto its command.
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dr = sql.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing because a connection can hold only one open
			// reader; leaving it open would break the next command on this connection.
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("Budgets record with '{0}' was not found.", criteria.Trim());
			}
			try 
			{ 
				// readFields copies the row's columns into this record's fields, replacing the
				// constructor defaults.
				dr.Read();
				readFields(dr);
			}
			finally { dr.Close(); }
		}
		#endregion
		#region public static int GetID( string criteria )
		/// <summary>
		/// Gets ID from a Budgets record with the specified criteria
		/// </summary>
		/// <returns>The ID, or -1 when no record was found</returns>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
		
			return GetID( string.Empty,criteria, string.Empty);
		}
		#endregion
		#region public static int GetID( string joins,string filters, string order )
		/// <summary>
		/// Gets ID from a Budgets record with the specified criteria
		/// </summary>
		/// <returns>The ID, or -1 when no record was found</returns>
		[DebuggerStepThrough]
		public static int GetID( 			string joins,
			string filters,
			string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblBudgets" );
			SqlConnection conn = dbConn;
			// The table is aliased "core" so joins, filters and order can name its columns as
			// core.column. Empty filters or order drop their clause; null ones throw, since Length
			// is read. For filters "fBudget > 0" and order "idBudgets desc" the text is "select
			// top 1 idBudgets from [_etblBudgets] core  where fBudget > 0 order by idBudgets
			// desc".
			SqlCommand sql = new SqlCommand("select top 1 idBudgets from [_etblBudgets] core "+ joins +(filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( conn == null )
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			result = sql.ExecuteScalar();
			// ExecuteScalar returns null when the query yields no row, which is reported as -1
			// instead of an exception, unlike Get.
			if (result == null) return -1;
			return (int)result;
		}
		#endregion
		#region public static DataTable List( string joins, string filters )
		/// <summary>
		/// Retrieves a number of Budgets records based on the supplied joins and filters
		/// </summary>
		/// <returns>A data table</returns>
		[DebuggerStepThrough]
		public static DataTable List(  			string joins,
			string filters )
		{
		
			return List(joins, filters, string.Empty);
		}
		#endregion
		#region public static DataTable List( string joins, string filters, string order )
		/// <summary>
		/// Retrieves a number of Budgets records based on the supplied joins, filters and order clauses
		/// </summary>
		/// <returns>A data table</returns>
		[DebuggerStepThrough]
		public static DataTable List(  			string joins,
			string filters,
			string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblBudgets" );
			SqlConnection conn = dbConn;
			// The clause building matches GetID, including the "core" alias and the need for
			// non-null filters and order, but all columns of every matching row are returned.
			SqlCommand sql = new SqlCommand("select * from [_etblBudgets] core "+ joins +(filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable result = new DataTable();
			da.SelectCommand = sql;
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why this method has no explicit Open call.
			da.Fill(result);
			return result;
		}
		#endregion
		#region public void Insert()
		/// <summary>
		/// Saves the record to the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblBudgets" );
			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand( "", conn );
			StringBuilder sb = new StringBuilder();
			// The column list and the value list walk writableFields in the same order, so column
			// n is paired with parameter @n. For two fields A and B the text is "insert into
			// [_etblBudgets] (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect
			// scope_identity()".
			sb.Append("insert into [_etblBudgets] (\n");
			bool first = true;
			foreach( string field in writableFields.FieldNames )
			{
				if(first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(field + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach( string field in writableFields.FieldNames )
			{
				if(first) sb.Append("\t @");
				else sb.Append("\t,@");
				sb.Append(field + "\n");
				first = false;
			}
			// scope_identity returns the identity value created by this insert in the current
			// scope, and the statement returns it as its scalar result.
			sb.Append(")\nselect scope_identity() ");
			sql.CommandText = sb.ToString();
			foreach( string field in writableFields.FieldNames)
			{
				// Dates still equal to Defaults.NullDate are stored as NULL, not as that date; the
				// date getters map NULL back to Defaults.NullDate, so the value survives a save
				// and reload.
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
					sql.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					sql.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if( conn == null )
				throw new EvolutionDatabaseException("Record (_etblBudgets) cannot be inserted: database connection has not been initialised.");
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SQL Server returns scope_identity as a numeric value, not an int, so Convert.ToInt32
			// is used where a direct cast would fail. Writing the new key back lets Update and
			// Delete target the inserted row afterwards.
			rawFields[IDBUDGETS] = Convert.ToInt32(sql.ExecuteScalar());
		}
		#endregion
		#region public void Update()
		/// <summary>
		/// Updates the record in the database
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblBudgets" );
			// With nothing modified no statement is built or sent, so a caller that saves an
			// unchanged record makes no database call and no row-count check happens.
			if (modifiedFields.Count == 0) return;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand sql = new SqlCommand( "", conn );
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_etblBudgets] set\n");
			bool first = true;
			foreach( string field in modifiedFields.FieldNames )
			{
				if(first) sb.Append("\t ");
				else sb.Append("\t,");
				// Only modified columns appear in the set list; for modified fBudget and fForecast
				// the text is "update [_etblBudgets] set\n\t fBudget = @fBudget\n\t,fForecast =
				// @fForecast\nwhere idBudgets = @idBudgets".
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append("idBudgets = @idBudgets\n");
			sql.CommandText = sb.ToString();
			foreach( string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
					sql.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					sql.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter is added after the loop so the where clause always targets this
			// record's idBudgets.
			sql.Parameters.AddWithValue("@idBudgets", fields[IDBUDGETS]);
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( conn == null )
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if( conn.State == ConnectionState.Closed ) conn.Open();
			// When Defaults.OutputSqlToStream is set the command is handed to
			// Defaults.AddCommandToStream and not executed, so the affected-row check below does
			// not run.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(sql);
			else if (sql.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row has this idBudgets, so the update is reported as
				// a failure instead of passing silently.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		#region public void Delete()
		/// <summary>
		/// Deletes a record from the database
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBudgets" );
			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand( "", conn );
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [_etblBudgets] where ");
			bool first = true;
			// The where clause is built from readOnlyFields, the collection the idBudgets property
			// reads and writes, so with the single key declared here the text is "delete from
			// [_etblBudgets] where idBudgets = @idBudgets". Further key fields would be joined
			// with "and".
			foreach( string field in readOnlyFields.FieldNames)
			{
				if (!first)
					sb.Append("\n\t and ");
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.CommandText = sb.ToString();
			foreach( string field in readOnlyFields.FieldNames)
			{
				// Key values are sent as given, without the NullDate-to-NULL mapping Insert and
				// Update apply.
				sql.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if( conn == null )
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode records the command without running it; otherwise a
			// delete that removes no row throws.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(sql);
			else if (sql.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		#region public static void Delete( int idBudgets )
		/// <summary>
		/// Deletes a record or records from this table
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete( 			int idBudgets)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBudgets" );
			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand( "", conn );
			// Deletes by key without loading the record first, so no field values are needed. An
			// id with no row still reaches the zero-row check below and throws.
			sql.CommandText = @"delete from [_etblBudgets] 
				where idBudgets = @idBudgets ";
			sql.Parameters.AddWithValue("@idBudgets",idBudgets);
			if( conn == null )
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if ( DatabaseContext.DBTransaction != null ) sql.Transaction = DatabaseContext.DBTransaction;
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Outside streaming mode a zero row count throws, so calling this twice with the same
			// id fails on the second call.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(sql);
			else if (sql.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		#region public properties
		/// <summary>
		/// Used by the constructor as the record's table name; the SQL text in this class writes
		/// the name out itself.
		/// </summary>
		public const string TABLENAME="_etblBudgets";
		/// <summary>
		/// DBBudgets: idBudgets 
		/// </summary>
		public int idBudgets
		{ 
			// The key is kept in readOnlyFields, not fields, which keeps it out of the set list
			// Update builds and makes it the column set Delete matches on.
			get { return (int)readOnlyFields[IDBUDGETS]; }
			set { readOnlyFields[IDBUDGETS] = value; }
		}
		/// <summary>
		/// Each constant is a column name, used as the key into the field collections and as the
		/// SQL column and parameter name, so it must match the database column exactly.
		/// </summary>
		public const string IDBUDGETS="idBudgets";
		/// <summary>
		/// DBBudgets: iBudgetAccountID 
		/// </summary>
		public int iBudgetAccountID
		{ 
			// The getter casts the stored object directly, so it relies on the value being an int,
			// as the constructor default and the column type provide.
			get { return (int)fields[IBUDGETACCOUNTID]; }
			set { fields[IBUDGETACCOUNTID] = value; }
		}
		public const string IBUDGETACCOUNTID="iBudgetAccountID";
		/// <summary>
		/// DBBudgets: iBudgetProjectID 
		/// </summary>
		public int iBudgetProjectID
		{ 
			get { return (int)fields[IBUDGETPROJECTID]; }
			set { fields[IBUDGETPROJECTID] = value; }
		}
		public const string IBUDGETPROJECTID="iBudgetProjectID";
		/// <summary>
		/// DBBudgets: iBudgetPeriodID 
		/// </summary>
		public int iBudgetPeriodID
		{ 
			get { return (int)fields[IBUDGETPERIODID]; }
			set { fields[IBUDGETPERIODID] = value; }
		}
		public const string IBUDGETPERIODID="iBudgetPeriodID";
		/// <summary>
		/// DBBudgets: iBudgetTxBranchID 
		/// </summary>
		public int iBudgetTxBranchID
		{ 
			get { return (int)fields[IBUDGETTXBRANCHID]; }
			set { fields[IBUDGETTXBRANCHID] = value; }
		}
		public const string IBUDGETTXBRANCHID="iBudgetTxBranchID";
		/// <summary>
		/// DBBudgets: iBudgetAccountType 
		/// </summary>
		public int iBudgetAccountType
		{ 
			get { return (int)fields[IBUDGETACCOUNTTYPE]; }
			set { fields[IBUDGETACCOUNTTYPE] = value; }
		}
		public const string IBUDGETACCOUNTTYPE="iBudgetAccountType";
		/// <summary>
		/// DBBudgets: fBudget 
		/// </summary>
		public double fBudget
		{ 
			// Amount columns are held as double; the constructor starts each at 0.
			get { return (double)fields[FBUDGET]; }
			set { fields[FBUDGET] = value; }
		}
		public const string FBUDGET="fBudget";
		/// <summary>
		/// DBBudgets: fUnprocessedPOValue 
		/// </summary>
		public double fUnprocessedPOValue
		{ 
			get { return (double)fields[FUNPROCESSEDPOVALUE]; }
			set { fields[FUNPROCESSEDPOVALUE] = value; }
		}
		public const string FUNPROCESSEDPOVALUE="fUnprocessedPOValue";
		/// <summary>
		/// DBBudgets: dBudgetDTStamp 
		/// </summary>
		public DateTime dBudgetDTStamp
		{ 
			get 
			{
				// A NULL read from the database is returned as Defaults.NullDate, the same value
				// Insert and Update turn back into NULL.
				if (fields[DBUDGETDTSTAMP] == DBNull.Value) return Defaults.NullDate;
				else return (DateTime)fields[DBUDGETDTSTAMP]; 
			}
			set { fields[DBUDGETDTSTAMP] = value; }
		}
		public const string DBUDGETDTSTAMP="dBudgetDTStamp";
		/// <summary>
		/// DBBudgets: fForecast 
		/// </summary>
		public double fForecast
		{ 
			get { return (double)fields[FFORECAST]; }
			set { fields[FFORECAST] = value; }
		}
		public const string FFORECAST="fForecast";
		/// <summary>
		/// DBBudgets: fBudgetForeign 
		/// </summary>
		public double fBudgetForeign
		{ 
			// The foreign-currency amounts are separate columns with their own setters, so
			// changing fBudget does not change fBudgetForeign.
			get { return (double)fields[FBUDGETFOREIGN]; }
			set { fields[FBUDGETFOREIGN] = value; }
		}
		public const string FBUDGETFOREIGN="fBudgetForeign";
		/// <summary>
		/// DBBudgets: fUnprocessedPOValueForeign 
		/// </summary>
		public double fUnprocessedPOValueForeign
		{ 
			get { return (double)fields[FUNPROCESSEDPOVALUEFOREIGN]; }
			set { fields[FUNPROCESSEDPOVALUEFOREIGN] = value; }
		}
		public const string FUNPROCESSEDPOVALUEFOREIGN="fUnprocessedPOValueForeign";
		/// <summary>
		/// DBBudgets: fForecastForeign 
		/// </summary>
		public double fForecastForeign
		{ 
			get { return (double)fields[FFORECASTFOREIGN]; }
			set { fields[FFORECASTFOREIGN] = value; }
		}
		public const string FFORECASTFOREIGN="fForecastForeign";
		/// <summary>
		/// DBBudgets: _etblBudgets_iBranchID 
		/// </summary>
		public int _etblBudgets_iBranchID
		{ 
			// This setter changes the column the constructor also gives the base class as
			// branchIDFieldName.
			get { return (int)fields[_ETBLBUDGETS_IBRANCHID]; }
			set { fields[_ETBLBUDGETS_IBRANCHID] = value; }
		}
		public const string _ETBLBUDGETS_IBRANCHID="_etblBudgets_iBranchID";
		/// <summary>
		/// DBBudgets: _etblBudgets_dCreatedDate 
		/// </summary>
		public DateTime _etblBudgets_dCreatedDate
		{ 
			get 
			{
				// This date has no setter, so the class only reads it back from the row; NULL maps
				// to Defaults.NullDate as in dBudgetDTStamp.
				if (fields[_ETBLBUDGETS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				else return (DateTime)fields[_ETBLBUDGETS_DCREATEDDATE]; 
			}
			/* read-only */
		}
		public const string _ETBLBUDGETS_DCREATEDDATE="_etblBudgets_dCreatedDate";
		/// <summary>
		/// DBBudgets: _etblBudgets_dModifiedDate 
		/// </summary>
		public DateTime _etblBudgets_dModifiedDate
		{ 
			get 
			{
				if (fields[_ETBLBUDGETS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				else return (DateTime)fields[_ETBLBUDGETS_DMODIFIEDDATE]; 
			}
			/* read-only */
		}
		public const string _ETBLBUDGETS_DMODIFIEDDATE="_etblBudgets_dModifiedDate";
		/// <summary>
		/// DBBudgets: _etblBudgets_iCreatedBranchID 
		/// </summary>
		public int _etblBudgets_iCreatedBranchID
		{ 
			// The created and modified branch and agent IDs have getters only; the class reads
			// them from the row and never assigns them.
			get { return (int)fields[_ETBLBUDGETS_ICREATEDBRANCHID]; }
			/* read-only */
		}
		public const string _ETBLBUDGETS_ICREATEDBRANCHID="_etblBudgets_iCreatedBranchID";
		/// <summary>
		/// DBBudgets: _etblBudgets_iModifiedBranchID 
		/// </summary>
		public int _etblBudgets_iModifiedBranchID
		{ 
			get { return (int)fields[_ETBLBUDGETS_IMODIFIEDBRANCHID]; }
			/* read-only */
		}
		public const string _ETBLBUDGETS_IMODIFIEDBRANCHID="_etblBudgets_iModifiedBranchID";
		/// <summary>
		/// DBBudgets: _etblBudgets_iCreatedAgentID 
		/// </summary>
		public int _etblBudgets_iCreatedAgentID
		{ 
			get { return (int)fields[_ETBLBUDGETS_ICREATEDAGENTID]; }
			/* read-only */
		}
		public const string _ETBLBUDGETS_ICREATEDAGENTID="_etblBudgets_iCreatedAgentID";
		/// <summary>
		/// DBBudgets: _etblBudgets_iModifiedAgentID 
		/// </summary>
		public int _etblBudgets_iModifiedAgentID
		{ 
			get { return (int)fields[_ETBLBUDGETS_IMODIFIEDAGENTID]; }
			/* read-only */
		}
		public const string _ETBLBUDGETS_IMODIFIEDAGENTID="_etblBudgets_iModifiedAgentID";
		#endregion
		#region Cloning
		public override object Clone()
		{
			// MemberwiseClone alone would leave the clone holding the same fieldManager object as
			// this record, so the manager is cloned separately and mapFieldManager is called on
			// the copy before it is returned.
			DBBudgets clone = this.MemberwiseClone() as DBBudgets;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
#pragma warning restore
