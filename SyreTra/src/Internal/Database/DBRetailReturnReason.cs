/*
 * Maps rows of the _retReturnReason table to a record object and runs all of its SQL. The
 * constructor declares every column with a default in fieldManager. GetRecord and the two Get
 * overloads build a where clause, read a single row and pass it to readFields, while GetID and
 * List run selects built from raw joins, filters and order text. Insert, Update and both Delete
 * methods build parameterised statements from the field collections, join
 * DatabaseContext.DBTransaction when one is set and use DatabaseContext.DefaultCommandTimeout.
 * Property setters check column lengths before a value is stored.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	///	Database table wrapper for the @[_retReturnReason] table
	/// </summary>
	/// <revisionHistory>
#pragma warning disable CS1591
#pragma warning restore CS1591
	/// </revisionHistory>
	internal class DBRetailReturnReason : RecordWrapperBase, ICacheable
	{
#pragma warning disable CS1591
		/// <summary>
		/// Column name constants serve as the keys into the field collections and as the column
		/// names written into the SQL text, so renaming one changes both the stored key and the
		/// generated statements.
		/// </summary>
		public const string TABLENAME = "_retReturnReason";
		public const string IDRETURNREASON = "idReturnReason";
		public const string CRETURNREASONCODE = "cReturnReasonCode";
		public const string CRETURNREASONDESC = "cReturnReasonDesc";
		public const string BACTIVE = "bActive";
		/// <summary>
		/// The audit columns carry the table name as a prefix, and the same prefixed names are used
		/// as field keys and SQL column names.
		/// </summary>
		public const string _RETRETURNREASON_IBRANCHID = "_retReturnReason_iBranchID";
		public const string _RETRETURNREASON_DCREATEDDATE = "_retReturnReason_dCreatedDate";
		public const string _RETRETURNREASON_DMODIFIEDDATE = "_retReturnReason_dModifiedDate";
		public const string _RETRETURNREASON_ICREATEDBRANCHID = "_retReturnReason_iCreatedBranchID";
		public const string _RETRETURNREASON_IMODIFIEDBRANCHID = "_retReturnReason_iModifiedBranchID";
		public const string _RETRETURNREASON_ICREATEDAGENTID = "_retReturnReason_iCreatedAgentID";
		public const string _RETRETURNREASON_IMODIFIEDAGENTID = "_retReturnReason_iModifiedAgentID";
#pragma warning restore CS1591

		#region Constructors

		/// <summary>
		///	Maps the field names to their appropriate fields in their FieldCollectionManager instances
		/// </summary>
		public DBRetailReturnReason() {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating RetailReturnReason" );

			// Each column gets a typed default here; the properties later cast these values
			// directly, so the default type must match the cast (int for IDs, string for text,
			// bool for bActive, DateTime for dates).
			fieldManager.Declare( IDRETURNREASON, 0 );
			fieldManager.Declare( CRETURNREASONCODE, string.Empty );
			fieldManager.Declare( CRETURNREASONDESC, string.Empty );
			fieldManager.Declare( BACTIVE, false );
			fieldManager.Declare( _RETRETURNREASON_IBRANCHID, 0 );
			// Dates start at Defaults.NullDate rather than null; Insert and Update turn that value
			// into a database NULL when they build their parameters.
			fieldManager.Declare( _RETRETURNREASON_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RETRETURNREASON_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RETRETURNREASON_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _RETRETURNREASON_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _RETRETURNREASON_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _RETRETURNREASON_IMODIFIEDAGENTID, 0 );

			// The key is declared a second time with an extra true argument; the idReturnReason
			// property reads it from readOnlyFields, and the instance Delete builds its where
			// clause from readOnlyFields.
			fieldManager.Declare( IDRETURNREASON, 0, true );

			// tableName and branchIDFieldName are inherited members set here so that they name
			// this table and its branch column.
			tableName = TABLENAME;
			branchIDFieldName = _RETRETURNREASON_IBRANCHID;
		}
		#endregion

		#region Static Public Methods

		/// <summary>
        /// Static method to quickly construct and fill a RetailReturnReason
		/// </summary>
		/// <param name="idReturnReason">The primary key value of the record to retrieve</param>
		/// <returns>A DBRetailReturnReason instance representing the record with the specified key</returns>
		public static DBRetailReturnReason GetRecord( int idReturnReason ) {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose,
				"Creating RetailReturnReason from PK" );
			// Zero is rejected before any database work; every other value, negatives included, is
			// passed on to Get and fails there only if no row matches.
			if( idReturnReason == 0 )
				throw new EvolutionDatabaseException(
					"Cannot instantiate RetailReturnReason with idReturnReason == 0" );

			DBRetailReturnReason record = new DBRetailReturnReason();
			// Get throws when no row matches, so a returned record has always been filled from the
			// database.
			record.Get( idReturnReason );
			return record;
		}
		#endregion Static Public Methods

		#region Polymorphic Interface

		/// <summary>
		///	Overload of DBRecordWrapper's Get() method. This is overload is specific to retrieving
        /// a RetailReturnReason using its primary key.
		/// </summary>
		/// <param name="idReturnReason">The idReturnReason field value</param>
		public override void Get( int idReturnReason ) {
			string criteria = null;
			// For idReturnReason 5 the criteria is the text idReturnReason = 5 padded with
			// newlines and tabs, which Get appends after its where keyword; the padding is trimmed
			// off in the not-found message.
			criteria = $@"
				idReturnReason = {idReturnReason} 
			";

			Get( criteria );
		}

		/// <summary>
		///	Retrieve the record with the specified criteria
		/// </summary>
		/// <param name="criteria"></param>
		/// <remarks>Use at your own risk! No cheking is done to make sure that the given criteria isn't
		///				completely wrong</remarks>
		public override void Get( string criteria ) {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _retReturnReason" );
			SqlConnection conn = dbConn;
			// The command text ends in a bare where, so the criteria must be a complete condition;
			// it is appended as raw SQL text, not as a parameter.
			SqlCommand command = new SqlCommand( @"select top 1 * from [_retReturnReason] where ", conn );
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria throws here, before the connection is checked or opened, so
			// no query is sent.
			if( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException(
					"Cannot retrieve _retReturnReason record without criteria" );
			command.CommandText += criteria;

			if( conn == null )
				throw new EvolutionDatabaseException(
					"Record (_retReturnReason) cannot be retrieved: database connection has not been initialised." );
			// Only a Closed connection is opened; an open connection is reused and left open after
			// the read.
			if( conn.State == ConnectionState.Closed ) conn.Open();

			// SqlClient refuses to run a command on a connection that has a pending local
			// transaction unless the command is enlisted in it, so the ambient transaction must be
			// attached before executing.
			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

			// SingleRow together with top 1 means at most one row is read even when the criteria
			// matches several; which one is returned is left to the server because there is no
			// order by.
			SqlDataReader reader = command.ExecuteReader( CommandBehavior.SingleRow );
			// The reader is closed before throwing so the connection is not left with an open
			// reader for the next command.
			if( !reader.HasRows ) {
				reader.Close();
				throw new EvolutionDatabaseException(
					"RetailReturnReason record with '{0}' was not found.", criteria.Trim() );
			}
			// The finally block closes the reader even when readFields throws partway through.
			try {
				reader.Read();
				readFields( reader );
			} finally {
				reader.Close();
			}
		}

		/// <summary>
		///	Get the record ID identified by the given criteria
		/// </summary>
		/// <param name="criteria">Search criteria</param>
		/// <returns>A RetailReturnReason ID</returns>
		/// <remarks>Use at your own risk! No cheking is done to make sure that the given criteria isn't
		///				completely wrong</remarks>
		[DebuggerStepThrough]
		public static int GetID( string criteria ) {
			// Passes empty joins and order, so for criteria cReturnReasonCode = 'X' the query
			// becomes select top 1 idReturnReason from [_retReturnReason] core where
			// cReturnReasonCode = 'X'.
			return GetID( string.Empty, criteria, string.Empty );
		}

		/// <summary>
		///	Get the record ID identified by the given criteria
		/// </summary>
		/// <param name="joins">The joins to extend the core data</param>
		/// <param name="filters">Filtering criteria</param>
		/// <param name="order">Ordering criteria</param>
		/// <returns>A DBRetailReturnReason ID</returns>
		/// <remarks>Use at your own risk! No cheking is done to make sure that the given criteria isn't
		///				completely wrong</remarks>
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order ) {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retReturnReason" );
			SqlConnection conn = dbConn;
			// The table is aliased core so joined tables and filters can qualify columns as
			// core.name; filters and order must not be null because their Length is read, while an
			// empty string leaves out the where or order by clause.
			SqlCommand command = new SqlCommand( @"select top 1 idReturnReason from [_retReturnReason] core " + joins
					+ ( filters.Length > 0 ? " where " + filters : string.Empty )
					+ ( order.Length > 0 ? " order by " + order : string.Empty ), conn );
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( conn == null )
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection has not been initialised." );
			object result = null;
            if ( conn.State == ConnectionState.Closed )
                conn.Open();

			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when the query yields no row, which is reported as -1
			// rather than thrown.
			result = command.ExecuteScalar();
			if( result == null ) {
				return -1;
			}
			return (int)result;
		}

		/// <summary>
		/// Return a list of records
		/// </summary>
		/// <param name="joins">SQL Joins to other tables</param>
		/// <param name="filters">SQL Filters (all combined using the AND joining operator)</param>
		/// <returns>A DataTable</returns>
        [DebuggerStepThrough]
		public static DataTable List( string joins, string filters ) {
			return List( joins, filters, string.Empty );
		}

		/// <summary>
		/// Return a list of records
		/// </summary>
		/// <param name="joins">SQL Joins to other tables</param>
		/// <param name="filters">SQL Filters (all combined using the AND joining operator)</param>
		/// <param name="order">The list order</param>
		/// <returns>A DataTable</returns>
        [DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order ) {
			// Builds the same select shape as GetID but returns every column of every matching
			// row.
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _retReturnReason" );
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand( @"select * from [_retReturnReason] core " + joins
					+ ( filters.Length > 0 ? " where " + filters : string.Empty )
					+ ( order.Length > 0 ? " order by " + order : string.Empty ), conn );
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The adapter's Fill opens a closed connection itself and closes it again afterwards,
			// so no explicit open happens here.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable results = new DataTable();

			adapter.SelectCommand = command;
			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

			// An empty match gives a DataTable with the table's columns and no rows rather than
			// null.
			adapter.Fill( results );
			return results;
		}

		/// <summary>
		/// Insert a new RetailReturnReason record in the database
		/// </summary>
		/// <returns>The ID of the new record</returns>
		/// <exception cref="EvolutionDuplicateRecordException">Thrown when an error was encountered by the database with some
		/// insert operation. This is usually caused by an constraint violation as Evolution does *NOT* check for
		/// duplicate/existing records before performing an insert operation</exception>
		/// <exception cref="EvolutionException">A generic error. This happens if a more specific exception (<see cref="EvolutionDuplicateRecordException"/>) 
		/// could not be determined</exception> 
        [DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose,
				"Inserting into _retReturnReason" );
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand( "", conn );
			StringBuilder sql = new StringBuilder();
			// Column list and values list are built from writableFields.FieldNames in the same
			// order, so column n lines up with parameter n; with two fields a and b the text is
			// insert into [_retReturnReason] (\n\t a\n\t,b\n)\nvalues (\n\t @a\n\t,@b\n)\nselect
			// scope_identity().
			sql.Append( "insert into [_retReturnReason] (\n" );
			bool firstRun = true;
			// firstRun puts a leading comma on every entry except the first, so the list has no
			// leading or trailing comma.
			foreach( string fieldName in writableFields.FieldNames ) {
				if( firstRun )
					sql.Append( "\t " );
				else
					sql.Append( "\t," );
				sql.Append( fieldName + "\n" );
				firstRun = false;
			}
			sql.Append( ")\nvalues (\n" );
			firstRun = true;
			foreach( string fieldName in writableFields.FieldNames ) {
				if( firstRun ) sql.Append( "\t @" );
				else sql.Append( "\t,@" );
				sql.Append( fieldName + "\n" );
				firstRun = false;
			}
			// scope_identity() returns the identity created by this insert in the current scope,
			// and the batch hands it back as the scalar result.
			sql.Append( ")\nselect scope_identity() " );
			command.CommandText = sql.ToString();

			foreach( string fieldName in writableFields.FieldNames ) {
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset created or
				// modified date is stored as NULL instead of the sentinel value.
				if( fields[fieldName] is System.DateTime && (System.DateTime)fields[fieldName] == Defaults.NullDate )
					command.Parameters.AddWithValue( "@" + fieldName, System.DBNull.Value );
				else
					command.Parameters.AddWithValue( "@" + fieldName, fields[fieldName] );
			}

			if( conn == null )
				throw new EvolutionDatabaseException(
					"Record (_retReturnReason) cannot be inserted: database connection has not been initialised." );
            if ( conn.State == ConnectionState.Closed )
                conn.Open();

			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SQL Server returns scope_identity() as a decimal, which Convert.ToInt32 accepts
			// where a direct int cast would throw; the new key is written to rawFields so the
			// object refers to the inserted row.
			rawFields[IDRETURNREASON] = System.Convert.ToInt32( command.ExecuteScalar() );
		}

		/// <summary>
		/// Updates an existing RetailReturnReason record in the database
		/// </summary>
		/// <exception cref="EvolutionDuplicateRecordException">Thrown when an error was encountered by the database with some
		/// insert operation. This is usually caused by an constraint violation as Evolution does *NOT* check for
		/// duplicate/existing records before performing an insert operation</exception>
		/// <exception cref="EvolutionException">A generic error. This happens if a more specific exception (<see cref="EvolutionDuplicateRecordException"/>) 
		/// could not be determined</exception> 
        [DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose,
				"Updating _retReturnReason" );
			// With no modified fields the method returns without opening the connection or sending
			// SQL.
			if( modifiedFields.Count == 0 ) return;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand( "", conn );
			StringBuilder sql = new StringBuilder();
			sql.Append( "update [_retReturnReason] set\n" );
			bool firstRun = true;
			// Only modified fields are written, each as name = @name; for one changed field
			// cReturnReasonCode the statement is update [_retReturnReason] set\n\t
			// cReturnReasonCode = @cReturnReasonCode\nwhere idReturnReason = @idReturnReason.
			foreach( string fieldName in modifiedFields.FieldNames ) {
				if( firstRun ) sql.Append( "\t " );
				else sql.Append( "\t," );
				sql.Append( fieldName + " = "+"@"+fieldName+"\n" );
				firstRun = false;
			}
			sql.Append( "where " );
			sql.Append( IDRETURNREASON + " = @" + IDRETURNREASON + "\n" );
			command.CommandText = sql.ToString();

			foreach( string fieldName in modifiedFields.FieldNames ) {
				if( fields[fieldName] is System.DateTime && (System.DateTime)fields[fieldName] == Defaults.NullDate )
					command.Parameters.AddWithValue( "@" + fieldName, System.DBNull.Value );
				else
					command.Parameters.AddWithValue( "@" + fieldName, fields[fieldName] );
			}

			// The key parameter is added after the set parameters, so the row matched is the one
			// whose idReturnReason this object currently holds.
			command.Parameters.AddWithValue( "@" + IDRETURNREASON, fields[IDRETURNREASON] );

			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( conn == null )
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised." );
            if ( conn.State == ConnectionState.Closed )
                conn.Open();
			// When OutputSqlToStream is set the command is handed to Defaults.AddCommandToStream
			// instead of being executed, so the zero-rows check is skipped.
			if( Defaults.OutputSqlToStream ) Defaults.AddCommandToStream( command );
            else if ( command.ExecuteNonQuery() == 0 )
            {
				// Zero affected rows means no row had this key, and that is raised as an exception
				// rather than ignored.
				throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
            }
        }

		/// <summary>
		/// Permanently remove an existing RetailReturnReason record from the database
		/// </summary>
		/// <exception cref="EvolutionException">A generic error. This happens if a more specific
        /// exception could not be determined</exception> 
        [DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _retReturnReason" );

			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand( "", conn );
			StringBuilder sql = new StringBuilder();
			sql.Append( "delete from [_retReturnReason] where " );
			bool firstRun = true;
			// One equality is written per name in readOnlyFields, joined by and; with names a and
			// b the text is delete from [_retReturnReason] where a = @a\n\n\t and b = @b.
			foreach( string fieldName in readOnlyFields.FieldNames ) {
				if( !firstRun ) sql.Append( "\n\t and " );
				sql.Append( fieldName + " = @" + fieldName + "\n" );
				firstRun = false;
			}
			command.CommandText = sql.ToString();

			// Values come from fields for each read-only name, in the same order as the where
			// clause.
			foreach( string fieldName in readOnlyFields.FieldNames ) {
				command.Parameters.AddWithValue( "@" + fieldName, fields[fieldName] );
			}

			if( conn == null )
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised." );
            if ( conn.State == ConnectionState.Closed )
                conn.Open();

			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Like Update, a streamed command is not executed, and an executed delete that removes
			// no row throws.
			if( Defaults.OutputSqlToStream ) Defaults.AddCommandToStream( command );
            else if ( command.ExecuteNonQuery() == 0 )
            {
				throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
            }
        }

		/// <summary>
		/// A shorthand static method to delete a DBRetailReturnReason
		/// </summary>
		/// <param name="idReturnReason">The primary key value. A new DBRetailReturnReason instance will
		/// be created and this method will then be called on that instance.</param>
        [DebuggerStepThrough]
		public static void Delete( int idReturnReason ) {
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _retReturnReason" );
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand( "", conn );
			// Deletes by key without loading the record first; the key is passed as a parameter,
			// not spliced into the text.
			command.CommandText =
			@"delete from [_retReturnReason] 
				where idReturnReason = @idReturnReason ";
			command.Parameters.AddWithValue( "@idReturnReason", idReturnReason );

			if( conn == null )
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised." );
            if ( conn.State == ConnectionState.Closed )
                conn.Open();

			if( DatabaseContext.DBTransaction != null )
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Zero rows deleted, for example for a key that was never inserted, throws.
			if( Defaults.OutputSqlToStream ) Defaults.AddCommandToStream( command );
            else if ( command.ExecuteNonQuery() == 0 )
            {
				throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
            }
        }
		#endregion

		#region Properties

		/// <summary>
		/// AutoInc Primary Key
		/// </summary>
		public int idReturnReason {
			// Reads the key from readOnlyFields; it holds 0 until the record is loaded or
			// inserted.
			get { return (int)readOnlyFields[IDRETURNREASON]; }
			set {
				readOnlyFields[IDRETURNREASON] = value;
			}
		}

		/// <summary>
		/// Return reason code
		/// </summary>
		public string cReturnReasonCode {
			get { return (string)fields[CRETURNREASONCODE]; }
			set {
				// Null is stored as an empty string, so the getter never returns null after a set;
				// ten characters are accepted and eleven throw without changing the stored value.
				if( value == null ) 
					{ value = string.Empty; }
				else if( value.Length > 10 )
					throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cReturnReasonCode' in table '_retReturnReason' accepts a maximum character length of 10." );
				fields[CRETURNREASONCODE] = value;
			}
		}

		/// <summary>
		/// Return reason description
		/// </summary>
		public string cReturnReasonDesc {
			get { return (string)fields[CRETURNREASONDESC]; }
			set {
				// Same rule as the code, with a limit of 30 characters.
				if( value == null ) 
					{ value = string.Empty; }
				else if( value.Length > 30 )
					throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cReturnReasonDesc' in table '_retReturnReason' accepts a maximum character length of 30." );
				fields[CRETURNREASONDESC] = value;
			}
		}

		/// <summary>
		/// Active flag
		/// </summary>
		public bool bActive {
			get { return (bool)fields[BACTIVE]; }
			set {
				fields[BACTIVE] = value;
			}
		}

		public int _retReturnReason_iBranchID {
			// The constructor registers this column as the record's branch ID field.
			get { return (int)fields[_RETRETURNREASON_IBRANCHID]; }
			set {
				fields[_RETRETURNREASON_IBRANCHID] = value;
			}
		}

        /// <summary>
        /// Date the record was created
        /// </summary>
        public System.DateTime _retReturnReason_dCreatedDate {
            get {
				// A database NULL is returned as Defaults.NullDate, so callers compare against
				// that value rather than checking for null.
				if( fields[_RETRETURNREASON_DCREATEDDATE] == System.DBNull.Value ) return Defaults.NullDate;
				else return (System.DateTime)fields[_RETRETURNREASON_DCREATEDDATE]; }
        }

        /// <summary>
        /// Date the record was last modified
        /// </summary>
        public System.DateTime _retReturnReason_dModifiedDate {
            get {
				// Same NULL-to-NullDate mapping as the created date.
				if( fields[_RETRETURNREASON_DMODIFIEDDATE] == System.DBNull.Value ) return Defaults.NullDate;
				else return (System.DateTime)fields[_RETRETURNREASON_DMODIFIEDDATE]; }
        }

        /// <summary>
        /// BranchID of the linked _sbsoBranch the record was created at
        /// </summary>
        public int _retReturnReason_iCreatedBranchID {
            // The created and modified branch and agent IDs have getters only, so this class
            // offers no way to set them.
            get { return (int)fields[_RETRETURNREASON_ICREATEDBRANCHID]; }
        }

        /// <summary>
        /// BranchID of the linked _sbsoBranch the record was last modified at
        /// </summary>
        public int _retReturnReason_iModifiedBranchID {
            get { return (int)fields[_RETRETURNREASON_IMODIFIEDBRANCHID]; }
        }

		/// <summary>
		/// ID of the agent the record was created by
		/// </summary>
		public int _retReturnReason_iCreatedAgentID {
			get { return (int)fields[_RETRETURNREASON_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// ID of the agent the record was last modified by
		/// </summary>
		public int _retReturnReason_iModifiedAgentID {
			get { return (int)fields[_RETRETURNREASON_IMODIFIEDAGENTID]; }
		}

		#endregion Properties

		#region AutoGenerated Methods
		/// <summary>
		/// Returns a new DBRetailReturnReason with the same data as this DBRetailReturnReason
		/// </summary>
		/// <returns>A clone of this DBRetailReturnReason</returns>
		public override object Clone( ) {
			// MemberwiseClone copies references, so without the steps below the clone and the
			// original would share one fieldManager and a change through either would show in
			// both.
			DBRetailReturnReason clone = MemberwiseClone() as DBRetailReturnReason;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called after the cloned manager is assigned, so the clone is
			// rebuilt against its own manager.
			clone.mapFieldManager();
			return clone;
		}
		#endregion AutoGenerated Methods

		#region Obsolete

		#endregion Obsolete
	}
}
