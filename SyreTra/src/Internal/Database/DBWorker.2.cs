using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Object representation of the database table <c>_etblWorkers</c>.
	/// </summary>
	internal class DBWorker : RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary sourcefile='Database/DBWorker.cs' startline='104' endline='109' type='field'>
		/// The name of the database table
		/// </summary>
		public const string TABLENAME = @"_etblWorkers";

		/// <summary sourcefile='Database/DBWorker.cs' startline='111' endline='116' type='field'>
		/// The name of the database field 'idWorkers'
		/// </summary>
		public const string IDWORKERS = @"idWorkers";

		/// <summary sourcefile='Database/DBWorker.cs' startline='118' endline='123' type='field'>
		/// The name of the database field 'cWorkerCode'
		/// </summary>
		public const string CWORKERCODE = @"cWorkerCode";

		/// <summary sourcefile='Database/DBWorker.cs' startline='125' endline='130' type='field'>
		/// The name of the database field 'cWorkerName'
		/// </summary>
		public const string CWORKERNAME = @"cWorkerName";

		/// <summary sourcefile='Database/DBWorker.cs' startline='132' endline='137' type='field'>
		/// The name of the database field 'bActive'
		/// </summary>
		public const string BACTIVE = @"bActive";

		/// <summary sourcefile='Database/DBWorker.cs' startline='139' endline='144' type='field'>
		/// The name of the database field 'fWorkerCost'
		/// </summary>
		public const string FWORKERCOST = @"fWorkerCost";

		/// <summary sourcefile='Database/DBWorker.cs' startline='146' endline='151' type='field'>
		/// The name of the database field 'fBillableRate'
		/// </summary>
		public const string FBILLABLERATE = @"fBillableRate";

		/// <summary sourcefile='Database/DBWorker.cs' startline='153' endline='158' type='field'>
		/// The name of the database field '_etblWorkers_iBranchID'
		/// </summary>
		public const string _ETBLWORKERS_IBRANCHID = @"_etblWorkers_iBranchID";

		/// <summary sourcefile='Database/DBWorker.cs' startline='160' endline='165' type='field'>
		/// The name of the database field '_etblWorkers_dCreatedDate'
		/// </summary>
		public const string _ETBLWORKERS_DCREATEDDATE = @"_etblWorkers_dCreatedDate";

		/// <summary sourcefile='Database/DBWorker.cs' startline='167' endline='172' type='field'>
		/// The name of the database field '_etblWorkers_dModifiedDate'
		/// </summary>
		public const string _ETBLWORKERS_DMODIFIEDDATE = @"_etblWorkers_dModifiedDate";

		/// <summary sourcefile='Database/DBWorker.cs' startline='174' endline='179' type='field'>
		/// The name of the database field '_etblWorkers_iCreatedBranchID'
		/// </summary>
		public const string _ETBLWORKERS_ICREATEDBRANCHID = @"_etblWorkers_iCreatedBranchID";

		/// <summary sourcefile='Database/DBWorker.cs' startline='181' endline='186' type='field'>
		/// The name of the database field '_etblWorkers_iModifiedBranchID'
		/// </summary>
		public const string _ETBLWORKERS_IMODIFIEDBRANCHID = @"_etblWorkers_iModifiedBranchID";

		/// <summary sourcefile='Database/DBWorker.cs' startline='188' endline='193' type='field'>
		/// The name of the database field '_etblWorkers_iCreatedAgentID'
		/// </summary>
		public const string _ETBLWORKERS_ICREATEDAGENTID = @"_etblWorkers_iCreatedAgentID";

		/// <summary sourcefile='Database/DBWorker.cs' startline='195' endline='200' type='field'>
		/// The name of the database field '_etblWorkers_iModifiedAgentID'
		/// </summary>
		public const string _ETBLWORKERS_IMODIFIEDAGENTID = @"_etblWorkers_iModifiedAgentID";

		#endregion

		#region Constructors

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="204" endline="236" type="constructor">
		/// Create a new Worker wrapper object.
		/// </summary>
		public DBWorker()
		{
		 	Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating Worker" );
		 	fieldManager.Declare( IDWORKERS, 0 );
		 	fieldManager.Declare( CWORKERCODE, string.Empty );
		 	fieldManager.Declare( CWORKERNAME, string.Empty );
		 	fieldManager.Declare( BACTIVE, false );
		 	fieldManager.Declare( FWORKERCOST, 0.0d );
		 	fieldManager.Declare( FBILLABLERATE, 0.0d );
		 	fieldManager.Declare( _ETBLWORKERS_IBRANCHID, 0 );
		 	fieldManager.Declare( _ETBLWORKERS_DCREATEDDATE, Defaults.NullDate );
		 	fieldManager.Declare( _ETBLWORKERS_DMODIFIEDDATE, Defaults.NullDate );
		 	fieldManager.Declare( _ETBLWORKERS_ICREATEDBRANCHID, 0 );
		 	fieldManager.Declare( _ETBLWORKERS_IMODIFIEDBRANCHID, 0 );
		 	fieldManager.Declare( _ETBLWORKERS_ICREATEDAGENTID, 0 );
		 	fieldManager.Declare( _ETBLWORKERS_IMODIFIEDAGENTID, 0 );
		 	fieldManager.Declare( IDWORKERS, 0, true );

		 	this.tableName = TABLENAME;
		 	this.branchIDFieldName = _ETBLWORKERS_IBRANCHID;
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="252" endline="265" type="method">
		/// Factory method that creates a Worker wrapper object from any 
		/// unique indexes that might exist on the database table.
		/// </summary>
		public static DBWorker GetRecord( int idWorkers )
		{
		 	Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating Worker from PK" );
			if ( idWorkers == 0 )
			{
				throw new EvolutionDatabaseException( "Cannot instantiate Worker with idWorkers == 0" );
			}
			
		 	DBWorker wrapper = new DBWorker();
		 	wrapper.Get( idWorkers );
		 	return wrapper;
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="288" endline="296" type="method">
		/// Create a where clause based on the PK columns and values populate this object base on that where clause.
		/// </summary>
		public override void Get( int idWorkers )
		{
		 	string critieria = null;
		 	critieria = string.Format(
@"
				idWorkers = {0} 
			", idWorkers );
		 	Get( critieria );
		}

		#endregion

		#region Get method implementations

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="320" endline="364" type="method">
		/// Populate this object by getting the first record where the given criteria holds true.
		/// </summary>
		public override void Get( string criteria )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _etblWorkers" );
		 	SqlConnection conn = dbConn;
		 	SqlCommand command = 
		 		new SqlCommand( 
		 			"select top 1 * from [_etblWorkers] where " , conn );
		 	// Get command will only retrieve one record
		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		 	if ( string.IsNullOrEmpty( criteria ) )
		 		throw new EvolutionException( "Cannot retrieve _etblWorkers record without criteria" );
		 	command.CommandText += criteria;
		 	
		 	// Make the calll
			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record (_etblWorkers) cannot be retrieved: database connection has not been initialised." );
			}
			if ( conn.State == System.Data.ConnectionState.Closed )
				conn.Open();
			if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

		 	// DataReader will be read-only/forward-only
		 	SqlDataReader reader = command.ExecuteReader( CommandBehavior.SingleRow );
		 	if ( !reader.HasRows )
		 	{
		 		reader.Close();
				throw new EvolutionDatabaseException( "Worker record with '{0}' was not found.", criteria.Trim() );
		 	}

		 	try
		 	{
		 		reader.Read();
		 		readFields( reader );
		 	}
		 	finally
		 	{
		 		reader.Close();
		 	}
		}

		#endregion

		#region GetID method implementation

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="380" endline="383" type="method">
		/// Get the ID from the database table based on  the given filter criteria
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
		 	return GetID( string.Empty, criteria, string.Empty );
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="400" endline="430" type="method">
		/// Get the ID from the database table based on any amount of joins, filters, and order specified.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWorkers" );
		 	SqlConnection conn = dbConn;
		 	SqlCommand command = 
		 		new SqlCommand( 
		 			"select top 1 idWorkers from [_etblWorkers] core " + joins +
		 			(filters.Length>0 ? " where " + filters : string.Empty) +
		 			(order.Length>0 ? " order by " + order : string.Empty), conn );
		 	
		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		 	// Make the call
			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );
			}
			
			object result = null;
			if ( conn.State == System.Data.ConnectionState.Closed )
				conn.Open();
			if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;
			
			result = command.ExecuteScalar();
			// sql function returns -1 to indicate that there is no code
			if ( result == null )
				return -1;
			else return (int)result;
		}

		#endregion

		#region List method implementation

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="445" endline="448" type="method">
		/// Use the given filter to get all records in the table specified in a DataTable object.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters )
		{
		 	return List( joins, filters, string.Empty );
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="465" endline="496" type="method">
		/// Use the given filter to get all records in the table specified in a DataTable object.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _etblWorkers" );
			SqlConnection conn = dbConn;
			SqlCommand command =
				new SqlCommand( 
					"select * from [_etblWorkers] core " + joins +
					(filters.Length>0 ? " where " + filters : string.Empty) +
					(order.Length>0 ? " order by " + order : string.Empty), conn );
		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		 	// return a table
		 	SqlDataAdapter adp = new SqlDataAdapter();
		 	DataTable dt = new DataTable();
		 	adp.SelectCommand = command;
		 	if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;
			
		 	adp.Fill( dt );
		 	return dt;
		}

		#endregion

		#region Insert method implementation

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="509" endline="524" type="method">
		/// Insert this wrapper to the database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblWorkers" );
		 	SqlConnection conn = dbConn;
		 	SqlCommand command = new SqlCommand( "", conn );
		 	StringBuilder sql = new StringBuilder();
		 	sql.Append("insert into [_etblWorkers] (\n");
		 	
		 	bool first = true;
		 	foreach ( string fieldName in writableFields.FieldNames )
		 	{
		 		if ( first )
		 			sql.Append(@"	 ");
		 		else sql.Append(	"	,");
		 		sql.Append(fieldName + "\n" );
		 		first = false;
		 	}
		 	sql.Append(")\nvalues (\n");

		 	first = true;
		 	foreach ( string fieldName in writableFields.FieldNames )
		 	{
		 		if ( first )
		 			sql.Append(@"	 @");
		 		else sql.Append(	"	,@");
		 		sql.Append(fieldName + "\n" );
		 		first = false;
		 	}

		 	sql.Append(")\nselect scope_identity() " );
		 	
		 	command.CommandText = sql.ToString();
		 	
		 	foreach ( string fieldName in writableFields.FieldNames )
		 	{
		 	if ( fields[ fieldName ] is DateTime
		 		&& (DateTime)fields[ fieldName ] == Defaults.NullDate )
		 		command.Parameters.AddWithValue( "@" + fieldName, DBNull.Value );
		 	else command.Parameters.AddWithValue( "@" + fieldName, fields[ fieldName ] );
		 	}
		 	
			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record (_etblWorkers) cannot be inserted: database connection has not been initialised." );
			}
			if ( conn.State == System.Data.ConnectionState.Closed )
				conn.Open();
			if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		 	rawFields[ IDWORKERS ] = Convert.ToInt32( command.ExecuteScalar() );
		}

		#endregion

		#region Update method implementation

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="537" endline="570" type="method">
		/// Update this wrapper to the database
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Updating _etblWorkers" );
			if ( modifiedFields.Count == 0 )
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand( "", conn );
		 	StringBuilder sql = new StringBuilder();
		 	
			sql.Append("update [_etblWorkers] set\n");
		 	bool first = true;
		 	foreach ( string fieldName in modifiedFields.FieldNames )
		 	{
		 		if ( first )
		 			sql.Append(@"	 ");
		 		else sql.Append(	"	,");
		 		sql.Append(fieldName + " = @" + fieldName + "\n" );
		 		first = false;
		 	}

		 	sql.Append(@"where ");
	 		sql.Append("idWorkers = @idWorkers\n");
	 	
		 	command.CommandText = sql.ToString();
		 	
		 	foreach ( string fieldName in modifiedFields.FieldNames )
		 	{
		 	if ( fields[ fieldName ] is DateTime
		 		&& (DateTime)fields[ fieldName ] == Defaults.NullDate )
		 		command.Parameters.AddWithValue( "@" + fieldName, DBNull.Value );
		 	else command.Parameters.AddWithValue( "@" + fieldName, fields[ fieldName ] );
		 	}
			command.Parameters.AddWithValue( "@idWorkers", fields[ IDWORKERS ] );
		 	
			if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;
		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		 	if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised." );
			}
			
			if ( conn.State == System.Data.ConnectionState.Closed )
				conn.Open();
		 	
		 	if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream( command );
		 	}
		 	else if (command.ExecuteNonQuery() == 0)
		 	{
		 		throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
		 	}
		}

		#endregion

		#region Delete method implementation

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="584" endline="615" type="method">
		/// Delete this wrapper from the database
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWorkers" );
		 	SqlConnection conn = dbConn;
		 	SqlCommand command = new SqlCommand( "", conn );
		 	StringBuilder sql = new StringBuilder();
		 	sql.Append("delete from [_etblWorkers] where ");

		 	bool first = true;
		 	foreach ( string fieldName in readOnlyFields.FieldNames )
		 	{
		 		if ( !first )
		 			sql.Append("\n\t and ");
		 		sql.Append(fieldName + " = @" + fieldName + "\n" );
		 		first = false;
		 	}

		 	command.CommandText = sql.ToString();
		 	
		 	foreach ( string fieldName in readOnlyFields.FieldNames )
		 	{
		 		command.Parameters.AddWithValue( "@" + fieldName, fields[ fieldName ] );
		 	}
		 	
			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			}
			if ( conn.State == System.Data.ConnectionState.Closed )
				conn.Open();

			if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;
		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		 	
		 	if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream( command );
		 	}
		 	else if ( command.ExecuteNonQuery() == 0 )
		 	{
		 		throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
		 	}
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="630" endline="644" type="method">
		/// Delete the record with the given PK from the database
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete( int idWorkers )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWorkers" );
		 	SqlConnection conn = dbConn;
		 	SqlCommand command = new SqlCommand( "", conn );
		 	command.CommandText = @"delete from [_etblWorkers] 
				where idWorkers = @idWorkers ";
			command.Parameters.AddWithValue( "@idWorkers", idWorkers );
			if ( conn == null )
			{
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised.");
			}
			if ( conn.State == System.Data.ConnectionState.Closed )
				conn.Open();

			if ( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;
		 	command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		 	if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream( command );
		 	}
		 	else if ( command.ExecuteNonQuery() == 0 )
		 	{
		 		throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
		 	}
		}

		#endregion

		#region Properties

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type="property">
		/// <para>Database mapping for column <c>idWorkers</c></para>
		/// <para>Data type <c>int</c>.</para>
		/// <para>Sample Values <c>1</c>, <c>0</c>, <c>999</c>, <c>122</c>, <c>-99</c>.</para>
		/// </summary>
		/// <value doxeditstamp='DOC_EDIT_STAMP' doxsaved='False'>The value of column idWorkers</value>
		public System.Int32 idWorkers
		{
			get { return (int)readOnlyFields[ IDWORKERS ]; }
			set { readOnlyFields[ IDWORKERS ] = value; }
		}

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type="property">
		/// <para>Database mapping for column <c>cWorkerCode</c></para>
		/// <para>Data type <c>nvarchar</c>.</para>
		/// </summary>
		/// <value doxeditstamp='DOC_EDIT_STAMP' doxsaved='False'>The value of column cWorkerCode</value>
		public System.String cWorkerCode
		{
			get { return (string)fields[ CWORKERCODE ]; }
			set
			{
				// Allow NULLs, but make sure it is an empty string instead of a null
				if ( value == null )
				{
					fields[ CWORKERCODE ] = string.Empty;
					return;
				
				}
				else if ( value.Length > 20 )
					throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cWorkerCode' in table '_etblWorkers' accepts a maximum character length of 20." );
				fields[ CWORKERCODE ] = value;
			}
		}

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type="property">
		/// <para>Database mapping for column <c>cWorkerName</c></para>
		/// <para>Data type <c>nvarchar</c>.</para>
		/// </summary>
		/// <value doxeditstamp='DOC_EDIT_STAMP' doxsaved='False'>The value of column cWorkerName</value>
		public System.String cWorkerName
		{
			get { return (string)fields[ CWORKERNAME ]; }
			set
			{
				// Allow NULLs, but make sure it is an empty string instead of a null
				if ( value == null )
				{
					fields[ CWORKERNAME ] = string.Empty;
					return;
				
				}
				else if ( value.Length > 50 )
					throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cWorkerName' in table '_etblWorkers' accepts a maximum character length of 50." );
				fields[ CWORKERNAME ] = value;
			}
		}

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type="property">
		/// <para>Database mapping for column <c>bActive</c></para>
		/// <para>Data type <c>bit</c>.</para>
		/// </summary>
		/// <value doxeditstamp='DOC_EDIT_STAMP' doxsaved='False'>The value of column bActive</value>
		public System.Boolean bActive
		{
			get { return (bool)fields[ BACTIVE ]; }
			set { fields[ BACTIVE ] = value; }
		}

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type="property">
		/// <para>Database mapping for column <c>fWorkerCost</c></para>
		/// <para>Data type <c>float</c>.</para>
		/// </summary>
		/// <value doxeditstamp='DOC_EDIT_STAMP' doxsaved='False'>The value of column fWorkerCost</value>
		public System.Double fWorkerCost
		{
			get { return (double)fields[ FWORKERCOST ]; }
			set { fields[ FWORKERCOST ] = value; }
		}

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type="property">
		/// <para>Database mapping for column <c>fBillableRate</c></para>
		/// <para>Data type <c>float</c>.</para>
		/// </summary>
		/// <value doxeditstamp='DOC_EDIT_STAMP' doxsaved='False'>The value of column fBillableRate</value>
		public System.Double fBillableRate
		{
			get { return (double)fields[ FBILLABLERATE ]; }
			set { fields[ FBILLABLERATE ] = value; }
		}

		/// <summary sourcefile='Database/DBWorker.cs' startline='930' endline='935' type="property">
		/// Getter property for <see cref="_ETBLWORKERS_IBRANCHID"/>
		/// </summary>
		public int _etblWorkers_iBranchID
		{

			get { return (int)fields[ _ETBLWORKERS_IBRANCHID ]; }
			set { fields[ _ETBLWORKERS_IBRANCHID ] = value; }
		}

		/// <summary sourcefile='Database/DBWorker.cs' startline='947' endline='956' type="property">
		/// Getter property for <see cref="_ETBLWORKERS_DCREATEDDATE"/>
		/// </summary>
		public DateTime _etblWorkers_dCreatedDate
		{

			get
			{
				if (fields[ _ETBLWORKERS_DCREATEDDATE ] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[ _ETBLWORKERS_DCREATEDDATE ];
			}

		}

		/// <summary sourcefile='Database/DBWorker.cs' startline='968' endline='977' type="property">
		/// Getter property for <see cref="_ETBLWORKERS_DMODIFIEDDATE"/>
		/// </summary>
		public DateTime _etblWorkers_dModifiedDate
		{

			get
			{
				if (fields[ _ETBLWORKERS_DMODIFIEDDATE ] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[ _ETBLWORKERS_DMODIFIEDDATE ];
			}

		}

		/// <summary sourcefile='Database/DBWorker.cs' startline='1002' endline='1007' type="property">
		/// Getter property for <see cref="_ETBLWORKERS_ICREATEDBRANCHID"/>
		/// </summary>
		public int _etblWorkers_iCreatedBranchID
		{

			get { return (int)fields[ _ETBLWORKERS_ICREATEDBRANCHID ]; }
		}

		/// <summary sourcefile='Database/DBWorker.cs' startline='1013' endline='1018' type="property">
		/// Getter property for <see cref="_ETBLWORKERS_IMODIFIEDBRANCHID"/>
		/// </summary>
		public int _etblWorkers_iModifiedBranchID
		{

			get { return (int)fields[ _ETBLWORKERS_IMODIFIEDBRANCHID ]; }
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="1024" endline="1029" type="property">
		/// Getter property for <see cref="_ETBLWORKERS_ICREATEDAGENTID"/>
		/// </summary>
		public int _etblWorkers_iCreatedAgentID
		{

			get { return (int)fields[ _ETBLWORKERS_ICREATEDAGENTID ]; }
		}

		/// <summary doxeditstamp="DOC_EDIT_STAMP" sourcefile="Database/DBWorker.cs" startline="1035" endline="1040" type="property">
		/// Getter property for <see cref="_ETBLWORKERS_IMODIFIEDAGENTID"/>
		/// </summary>
		public int _etblWorkers_iModifiedAgentID
		{

			get { return (int)fields[ _ETBLWORKERS_IMODIFIEDAGENTID ]; }
		}

		#endregion

		#region common methods

		/// <summary doxeditstamp='DOC_EDIT_STAMP' doxgenerated='True' type='method'>
		/// Create a copy of the object.
		/// </summary>
		public override object Clone()
		{
			DBWorker NewWorker = this.MemberwiseClone() as DBWorker;
			NewWorker.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			NewWorker.mapFieldManager();
			return NewWorker;
		}
		#endregion

	}
}
