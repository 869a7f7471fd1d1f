/*
 * Maps one row of the _etblStockDetails table onto an object and reads and writes it with SQL
 * built at run time through SqlClient. The constructor declares every column with a typed default
 * in the inherited field manager, and the typed properties read and write those values by the
 * column-name constants. Get loads one row into the fields, Insert writes the writable fields and
 * keeps the new identity, Update writes only modified fields by key, and the Delete methods remove
 * rows. GetID and List are static queries that need no instance. Each call but List opens the
 * connection when it is closed, and each joins DatabaseContext.DBTransaction when one is set.
 */
using SyreTra.Internal.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyreTra.Internal.Database
{
	internal class DBStockDetails : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Each constant is a column name, used both as the key into the field collections and,
		/// prefixed with @, as the SQL parameter name in Insert, Update and Delete, so renaming one
		/// changes the SQL that is sent.
		/// </summary>
		public const string TABLENAME = "_etblStockDetails";
		public const string IDSTOCKDETAILS = "idStockDetails";
		public const string STOCKID = "StockID";
		public const string WHSEID = "WhseID";
		public const string GROUPID = "GroupID";
		public const string BUYINGAGENTID = "BuyingAgentID";
		public const string ITEMCATEGORYID = "ItemCategoryID";
		public const string BARCODEID = "BarcodeID";
		public const string TTINVID = "TTInvID";
		public const string TTCRNID = "TTCrnID";
		public const string TTGRVID = "TTGrvID";
		public const string TTRTSID = "TTRtsID";
		public const string PACKCODEID = "PackCodeID";
		public const string ALLOWNEGSTOCK = "AllowNegStock";
		public const string REORDERLEVEL = "ReorderLevel";
		public const string REORDERQTY = "ReorderQty";
		public const string MINLEVEL = "MinLevel";
		public const string MAXLEVEL = "MaxLevel";
		public const string LEADDAYS = "LeadDays";
		public const string _ETBLSTOCKDETAILS_IBRANCHID = "_etblStockDetails_iBranchID";
		public const string _ETBLSTOCKDETAILS_DCREATEDDATE = "_etblStockDetails_dCreatedDate";
		public const string _ETBLSTOCKDETAILS_DMODIFIEDDATE = "_etblStockDetails_dModifiedDate";
		public const string _ETBLSTOCKDETAILS_ICREATEDBRANCHID = "_etblStockDetails_iCreatedBranchID";
		public const string _ETBLSTOCKDETAILS_IMODIFIEDBRANCHID = "_etblStockDetails_iModifiedBranchID";
		public const string _ETBLSTOCKDETAILS_ICREATEDAGENTID = "_etblStockDetails_iCreatedAgentID";
		public const string _ETBLSTOCKDETAILS_IMODIFIEDAGENTID = "_etblStockDetails_iModifiedAgentID";
		public const string IDEFAULTSALESBINID = "iDefaultSalesBinID";
		public const string IDEFAULTPURCHASESBINID = "iDefaultPurchasesBinID";

		/// <summary>
		/// Database access class for the "_etblStockDetails" table.
		/// </summary>
		public DBStockDetails()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockDetails");

			//	Fields from table: _etblStockDetails
			fieldManager.Declare( IDSTOCKDETAILS, (long)0 );
			// Each default also fixes the boxed type that the property getters cast to: StockID is
			// declared as int, so its (int) unbox works, while declaring it as long would make
			// that getter throw InvalidCastException.
			fieldManager.Declare( STOCKID, (int)0 );
			fieldManager.Declare( WHSEID, (int)0 );
			fieldManager.Declare( GROUPID, (int)0 );
			fieldManager.Declare( BUYINGAGENTID, (int)0 );
			fieldManager.Declare( ITEMCATEGORYID, (int)0 );
			fieldManager.Declare( BARCODEID, (int)0 );
			fieldManager.Declare( TTINVID, (int)0 );
			fieldManager.Declare( TTCRNID, (int)0 );
			fieldManager.Declare( TTGRVID, (int)0 );
			fieldManager.Declare( TTRTSID, (int)0 );
			fieldManager.Declare( PACKCODEID, (int)0 );
			fieldManager.Declare( ALLOWNEGSTOCK, (bool)false );
			fieldManager.Declare( REORDERLEVEL, (double)0 );
			fieldManager.Declare( REORDERQTY, (double)0 );
			fieldManager.Declare( MINLEVEL, (double)0 );
			fieldManager.Declare( MAXLEVEL, (double)0 );
			fieldManager.Declare( LEADDAYS, (double)0 );
			fieldManager.Declare( _ETBLSTOCKDETAILS_IBRANCHID, (int)0 );
			// Dates start at Defaults.NullDate instead of null; Insert and Update turn that value
			// into DBNull before sending it.
			fieldManager.Declare( _ETBLSTOCKDETAILS_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _ETBLSTOCKDETAILS_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _ETBLSTOCKDETAILS_ICREATEDBRANCHID, (int)0 );
			fieldManager.Declare( _ETBLSTOCKDETAILS_IMODIFIEDBRANCHID, (int)0 );
			fieldManager.Declare( _ETBLSTOCKDETAILS_ICREATEDAGENTID, (int)0 );
			fieldManager.Declare( _ETBLSTOCKDETAILS_IMODIFIEDAGENTID, (int)0 );
			fieldManager.Declare( IDEFAULTSALESBINID, (int)0 );
			fieldManager.Declare( IDEFAULTPURCHASESBINID, (int)0 );

			// The key column is declared a second time with the extra true argument; the
			// idStockDetails property and Delete() read the key through readOnlyFields, while
			// Update reads it from fields.
			fieldManager.Declare( IDSTOCKDETAILS, (long)0, true );
			// tableName and branchIDFieldName are inherited members, set here to this table and
			// its branch column.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLSTOCKDETAILS_IBRANCHID;
		}


		#region Methods


		// core db manipulation routines

		/// <summary>
		/// Get the record where the primary key column(s) has the given value(s). For more flexibility in search criteria, call the overridden method or class constructor instead.
		/// </summary>
		/// <returns></returns>
		public static DBStockDetails GetRecord( long idStockDetails )
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating StockDetails from PK" );

			// 0 is the key's declared default, so it is refused before any query runs.
			if ( idStockDetails == 0 )
			{
				throw new EvolutionDatabaseException( "Cannot instantiate StockDetails with idStockDetails == 0" );
			}

			DBStockDetails record = new DBStockDetails();
			// Get throws when no row matches, so a record returned from here always holds loaded
			// values.
			record.Get( idStockDetails );
			return record;
		}

		/// <summary>
		/// Get the record where the primary key column(s) has the given value(s). For more flexibility in search criteria, call the overridden method or class constructor instead.
		/// </summary>
		/// <returns></returns>
		public override void Get( long idStockDetails )
		{
			string criteria = null;
			// The key is formatted into the text as a number, e.g. 42 gives the criteria
			// "idStockDetails = 42", which the string overload appends after "where".
			criteria = string.Format(@"
				idStockDetails = {0} 
			", idStockDetails );
			this.Get( criteria );
		}

		/// <summary>
		/// Populates the fields of the class. If there is no StockDetails record, then an exception is raised. Extra criteria
		/// may optionally be supplied and are appended to the query (e.g. StockID = 10, WhseID = 2, etc ).
		/// </summary>
		public override void Get( string criteria )
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _etblStockDetails" );

			SqlConnection conn = dbConn;
			// The criteria go straight after "where", so they must be a complete SQL condition;
			// "top 1" with no order by means that when several rows match, any one of them may be
			// loaded.
			SqlCommand cmd = new SqlCommand( "select top 1 * from [_etblStockDetails] where ", conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty criteria string would leave the statement ending in "where", so it is
			// refused before the connection is touched.
			if ( string.IsNullOrEmpty( criteria ) )
			{
				throw new EvolutionException( "Cannot retrieve _etblStockDetails record without criteria" );
			}

			cmd.CommandText += criteria;

			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record (_etblStockDetails) cannot be retrieved: database connection has not been initialised." );
			}

			// The connection is opened only when closed and is not closed again here, so later
			// calls reuse it.
			if ( conn.State == System.Data.ConnectionState.Closed )
			{
				conn.Open();
			}
			// While a local transaction is pending on the connection, SqlClient refuses a command
			// that is not enlisted in it, so the command is attached first.
			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader reader = cmd.ExecuteReader( CommandBehavior.SingleRow );

			// The reader is closed before throwing so the still-open connection is not left
			// holding a live reader.
			if ( !reader.HasRows )
			{
				reader.Close();
				throw new EvolutionDatabaseException( "StockDetails record with '{0}' was not found.", criteria.Trim() );
			}

			try
			{
				reader.Read();
				// readFields copies the current row's columns into the field collections; the
				// finally closes the reader even if that copy throws.
				readFields( reader );
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Gets the primary key value in this table matching the given criteria. Returns -1 if there is no record.
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static long GetID( string criteria )
		{
			// Empty joins and order leave only the where clause, e.g. GetID("StockID = 10") runs
			// "select top 1 idStockDetails from [_etblStockDetails] core  where StockID = 10".
			return GetID( string.Empty, criteria, string.Empty );
		}

		/// <summary>
		/// Gets the primary key value in this table matching the given criteria. Returns -1 if there is no record.
		/// Allows for SQL joins to be included.
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static long GetID( string joins, string filters, string order )
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStockDetails" );

			SqlConnection conn = dbConn;
			// The table is aliased core so joins and filters can qualify its columns as
			// core.column; filters and order must not be null because .Length is read on them, and
			// an empty string drops that clause.
			SqlCommand cmd = new SqlCommand( "select top 1 idStockDetails from [_etblStockDetails] core " + joins +
				( filters.Length > 0 ? " where " + filters : string.Empty ) + ( order.Length > 0 ? " order by " + order : string.Empty ), conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );
			}

			object result = null;
			if ( conn.State == System.Data.ConnectionState.Closed )
			{
				conn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar returns null when the query yields no row, which becomes -1; any other
			// value, whatever its numeric type, is widened to long by Convert.ToInt64.
			result = cmd.ExecuteScalar();

			if ( result == null )
			{
				return -1;
			}
			else
			{
				return Convert.ToInt64( result );
			}
		}

		/// <summary>
		/// Generic list of the records in a datatable.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters )
		{
			return List( joins, filters, string.Empty );
		}

		/// <summary>
		/// Generic list of the records in a datatable.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _etblStockDetails" );

			SqlConnection conn = dbConn;
			// select * returns every column of this table plus those of any joined tables, and
			// with empty filters every row is listed.
			SqlCommand cmd = new SqlCommand( "select * from [_etblStockDetails] core " + joins +
				( filters.Length > 0 ? " where " + filters : string.Empty ) + ( order.Length > 0 ? " order by " + order : string.Empty ), conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// List neither checks nor opens the connection: SqlDataAdapter.Fill opens a closed
			// connection itself and closes it afterwards, and leaves an open one open.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();

			adapter.SelectCommand = cmd;
			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			adapter.Fill( dt );
			return dt;
		}

		/// <summary>
		/// Insert the _etblStockDetails record.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStockDetails" );

			// put this here in case table has no writeable fields.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand( "", conn );

			StringBuilder sql = new StringBuilder();
			sql.Append( "insert into [_etblStockDetails] (\n" );
			// The column list and the values list both walk writableFields in the same order, so
			// each column lines up with its @ parameter; the first item gets a space and each
			// later one a leading comma.
			bool first = true;
			foreach ( string fieldName in writableFields.FieldNames )
			{
				if ( first )
				{
					sql.Append( "\t " );
				}
				else
				{
					sql.Append( "\t," );
				}
				sql.Append( fieldName + "\n" );
				first = false;
			}

			sql.Append( ")\nvalues (\n" );
			first = true;
			foreach ( string fieldName in writableFields.FieldNames )
			{
				if ( first )
				{
					sql.Append( "\t @" );
				}
				else
				{
					sql.Append( "\t,@" );
				}
				sql.Append( fieldName + "\n" );
				first = false;
			}

			// scope_identity() returns the identity generated by this insert in the current scope,
			// which ExecuteScalar hands back as the new key.
			sql.Append( ")\nselect scope_identity() " );

			cmd.CommandText = sql.ToString();

			foreach ( string fieldName in writableFields.FieldNames )
			{
				// Defaults.NullDate marks a missing date in memory and is sent as DBNull, so the
				// column is stored as NULL.
				if ( fields[ fieldName ] is DateTime && (DateTime)fields[ fieldName ] == Defaults.NullDate )
				{
					cmd.Parameters.AddWithValue( "@" + fieldName, DBNull.Value );
				}
				else
				{
					cmd.Parameters.AddWithValue( "@" + fieldName, fields[ fieldName ] );
				}
			}

			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record (_etblStockDetails) cannot be inserted: database connection has not been initialised." );
			}

			if ( conn.State == System.Data.ConnectionState.Closed )
			{
				conn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//Currently the only way to surface this object out of the class is to do a command execute here, instead of setting from the property, and then use it afterwards
			rawFields[ IDSTOCKDETAILS ] = Convert.ToInt64( cmd.ExecuteScalar() );
		}

		/// <summary>
		/// Update the _etblStockDetails record. If the modifiedFields collection for "_etblStockDetails" maps
		/// contains no fields then nothing will happen.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Updating _etblStockDetails" );

			// With nothing modified no SQL is built or sent, and the "no records affected" check
			// below is skipped as well.
			if ( this.modifiedFields.Count == 0 )
			{
				return;
			}
			// This method takes its connection from DatabaseContext.DBConnection, where the other
			// methods use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand( "", conn );

			StringBuilder sql = new StringBuilder();
			sql.Append( "update [_etblStockDetails] set\n" );
			bool first = true;
			foreach ( string fieldName in modifiedFields.FieldNames )
			{
				if ( first )
				{
					sql.Append( "\t " );
				}
				else
				{
					sql.Append( "\t," );
				}
				// Only modified columns appear in the SET list, e.g. changing ReorderLevel and
				// MinLevel gives "ReorderLevel = @ReorderLevel, MinLevel = @MinLevel", with the
				// row picked by @idStockDetails.
				sql.Append( fieldName + " = @" + fieldName + "\n" );
				first = false;
			}
			sql.Append( "where " );
			sql.Append( "idStockDetails = @idStockDetails\n" );

			cmd.CommandText = sql.ToString();

			foreach ( string fieldName in modifiedFields.FieldNames )
			{
				if ( fields[ fieldName ] is DateTime && (DateTime)fields[ fieldName ] == Defaults.NullDate )
				{
					cmd.Parameters.AddWithValue( "@" + fieldName, DBNull.Value );
				}
				else
				{
					cmd.Parameters.AddWithValue( "@" + fieldName, fields[ fieldName ] );
				}
			}
			// The key parameter is added after the loop, so the WHERE matches on the key value
			// currently held in fields.
			cmd.Parameters.AddWithValue( "@idStockDetails", fields[ IDSTOCKDETAILS ] );

			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised." );
			}

			if ( conn.State == System.Data.ConnectionState.Closed )
			{
				conn.Open();
			}
			// When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
			// and not executed here, so no row count is checked.
			if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream( cmd );
			}
			else
			{
				// Zero affected rows means no row has this key any more, which is raised as an
				// error instead of passing silently.
				if ( cmd.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}
		}

		/// <summary>
		/// Delete the _etblStockDetails record. THIS CANNOT BE UNDONE!
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockDetails" );

			// put this here in case we have no readonly fields.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand( "", conn );

			StringBuilder sql = new StringBuilder();
			sql.Append( "delete from [_etblStockDetails] where " );
			bool first = true;
			// Every readOnlyFields entry becomes an equality test joined with "and"; with only the
			// key in it the clause is "idStockDetails = @idStockDetails".
			foreach ( string fieldName in readOnlyFields.FieldNames )
			{
				if ( !first )
				{
					sql.Append( "\n\t and " );
				}
				sql.Append( fieldName + " = @" + fieldName + "\n" );
				first = false;
			}

			cmd.CommandText = sql.ToString();

			foreach ( string fieldName in readOnlyFields.FieldNames )
			{
				cmd.Parameters.AddWithValue( "@" + fieldName, fields[ fieldName ] );
			}

			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			}

			if ( conn.State == System.Data.ConnectionState.Closed )
			{
				conn.Open();
			}
			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream( cmd );
			}
			else
			{
				if ( cmd.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}
		}

		/// <summary>
		/// Delete the _etblStockDetails record by primary key. THIS CANNOT BE UNDONE!
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete( long idStockDetails )
		{
			System.Diagnostics.Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockDetails" );

			// put this here in case we have no readonly fields.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand( "", conn );

			// The static overload deletes by key alone and needs no loaded instance; it shares the
			// stream and zero-row handling of the instance Delete().
			cmd.CommandText = @"delete from [_etblStockDetails] 
				where idStockDetails = @idStockDetails ";
			cmd.Parameters.AddWithValue( "@idStockDetails", idStockDetails );

			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			}

			if ( conn.State == System.Data.ConnectionState.Closed )
			{
				conn.Open();
			}
			if ( DatabaseContext.DBTransaction != null )
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream( cmd );
			}
			else
			{
				if ( cmd.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}
		}

		#endregion


		#region Public Properties

		public long idStockDetails
		{
			// The key is read with Convert.ToInt64 instead of an unboxing cast, so any boxed
			// numeric value is accepted; the setter writes through readOnlyFields, not fields.
			get { return Convert.ToInt64( readOnlyFields[ IDSTOCKDETAILS ] ); }
			set { readOnlyFields[ IDSTOCKDETAILS ] = value; }
		}

		public int StockID
		{
			// These getters unbox directly, so the stored value must already be a boxed int; a
			// value of another type makes the cast throw InvalidCastException.
			get { return (int)fields[ STOCKID ]; }
			set { fields[ STOCKID ] = value; }
		}

		public int WhseID
		{
			get { return (int)fields[ WHSEID ]; }
			set { fields[ WHSEID ] = value; }
		}

		public int GroupID
		{
			get { return (int)fields[ GROUPID ]; }
			set { fields[ GROUPID ] = value; }
		}

		public int BuyingAgentID
		{
			get { return (int)fields[ BUYINGAGENTID ]; }
			set { fields[ BUYINGAGENTID ] = value; }
		}

		public int ItemCategoryID
		{
			get { return (int)fields[ ITEMCATEGORYID ]; }
			set { fields[ ITEMCATEGORYID ] = value; }
		}

		public int BarcodeID
		{
			get { return (int)fields[ BARCODEID ]; }
			set { fields[ BARCODEID ] = value; }
		}

		public int TTInvID
		{
			get { return (int)fields[ TTINVID ]; }
			set { fields[ TTINVID ] = value; }
		}

		public int TTCrnID
		{
			get { return (int)fields[ TTCRNID ]; }
			set { fields[ TTCRNID ] = value; }
		}

		public int TTGrvID
		{
			get { return (int)fields[ TTGRVID ]; }
			set { fields[ TTGRVID ] = value; }
		}

		public int TTRtsID
		{
			get { return (int)fields[ TTRTSID ]; }
			set { fields[ TTRTSID ] = value; }
		}

		public int PackCodeID
		{
			get { return (int)fields[ PACKCODEID ]; }
			set { fields[ PACKCODEID ] = value; }
		}

		public bool AllowNegStock
		{
			get { return (bool)fields[ ALLOWNEGSTOCK ]; }
			set { fields[ ALLOWNEGSTOCK ] = value; }
		}

		public double ReorderLevel
		{
			get { return (double)fields[ REORDERLEVEL ]; }
			set { fields[ REORDERLEVEL ] = value; }
		}

		public double ReorderQty
		{
			get { return (double)fields[ REORDERQTY ]; }
			set { fields[ REORDERQTY ] = value; }
		}

		public double MinLevel
		{
			get { return (double)fields[ MINLEVEL ]; }
			set { fields[ MINLEVEL ] = value; }
		}

		public double MaxLevel
		{
			get { return (double)fields[ MAXLEVEL ]; }
			set { fields[ MAXLEVEL ] = value; }
		}

		public double LeadDays
		{
			get { return (double)fields[ LEADDAYS ]; }
			set { fields[ LEADDAYS ] = value; }
		}

		public int _etblStockDetails_iBranchID
		{
			get { return (int)fields[ _ETBLSTOCKDETAILS_IBRANCHID ]; }
			set { fields[ _ETBLSTOCKDETAILS_IBRANCHID ] = value; }
		}

		public DateTime _etblStockDetails_dCreatedDate
		{
			// A DBNull from the database is reported as Defaults.NullDate, the same marker Insert
			// and Update send back as NULL; neither date has a setter.
			get
			{
				if ( fields[ _ETBLSTOCKDETAILS_DCREATEDDATE ] == DBNull.Value )
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[ _ETBLSTOCKDETAILS_DCREATEDDATE ];
				}
			}
		}

		public DateTime _etblStockDetails_dModifiedDate
		{
			get
			{
				if ( fields[ _ETBLSTOCKDETAILS_DMODIFIEDDATE ] == DBNull.Value )
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[ _ETBLSTOCKDETAILS_DMODIFIEDDATE ];
				}
			}
		}

		public int _etblStockDetails_iCreatedBranchID
		{
			// The created and modified branch and agent IDs are get-only, so callers cannot set
			// them through this class.
			get { return (int)fields[ _ETBLSTOCKDETAILS_ICREATEDBRANCHID ]; }
		}

		public int _etblStockDetails_iModifiedBranchID
		{
			get { return (int)fields[ _ETBLSTOCKDETAILS_IMODIFIEDBRANCHID ]; }
		}

		public int _etblStockDetails_iCreatedAgentID
		{
			get { return (int)fields[ _ETBLSTOCKDETAILS_ICREATEDAGENTID ]; }
		}

		public int _etblStockDetails_iModifiedAgentID
		{
			get { return (int)fields[ _ETBLSTOCKDETAILS_IMODIFIEDAGENTID ]; }
		}

		public int iDefaultSalesBinID
		{
			get { return (int)fields[ IDEFAULTSALESBINID ]; }
			set { fields[ IDEFAULTSALESBINID ] = value; }
		}

		public int iDefaultPurchasesBinID
		{
			get { return (int)fields[ IDEFAULTPURCHASESBINID ]; }
			set { fields[ IDEFAULTPURCHASESBINID ] = value; }
		}

		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			// MemberwiseClone copies references, so without its own cloned fieldManager the copy
			// and the original would share one field manager and edits to one would show in the
			// other; mapFieldManager is then run on the clone against its new manager.
			DBStockDetails clone = MemberwiseClone() as DBStockDetails;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
