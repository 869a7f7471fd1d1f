/*
 * Maps rows of the _rtblIncidentType table to a record object and runs its SQL. The constructor
 * declares every column with a default. Get or GetRecord loads one row through readFields. The
 * typed properties read and write the values held in the inherited field collections, and Insert,
 * Update and Delete build parameterised statements from those collections. The static GetID and
 * List methods run ad hoc queries whose joins, filters and order are spliced into the SQL text.
 * Each command is enlisted in DatabaseContext.DBTransaction when one is set and uses
 * DatabaseContext.DefaultCommandTimeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Column values live in inherited collections (fields, readOnlyFields, writableFields,
	/// modifiedFields, rawFields). This class names the columns, builds the SQL and exposes typed
	/// properties over those collections; Clone gives each copy its own field manager.
	/// </summary>
	internal class DBIncidentType : RecordWrapperBase , ICacheable
	{
		/* ----------------------------------------------------------- *\
		**                        Field name constants
		\* ----------------------------------------------------------- */

		public const string TABLENAME = "_rtblIncidentType";
		public const string IDINCIDENTTYPE = "idIncidentType";
		public const string CDESCRIPTION = "cDescription";
		public const string IESCGROUPID = "iEscGroupID";
		public const string BALLOWOVERRIDE = "bAllowOverride";
		public const string BREQUIRECONTRACT = "bRequireContract";
		public const string IINCIDENTTYPEGROUPID = "iIncidentTypeGroupID";
		public const string IWORKFLOWID = "iWorkflowID";
		public const string BALLOWOVERRIDEINCIDENTTYPE = "bAllowOverrideIncidentType";
		public const string BPOINCIDENTTYPE = "bPOIncidentType";
		public const string CDEFAULTOUTLINE = "cDefaultOutline";
		public const string BACTIVE = "bActive";
		/// <summary>
		/// This branch column is also handed to branchIDFieldName in the constructor.
		/// </summary>
		public const string _RTBLINCIDENTTYPE_IBRANCHID = "_rtblIncidentType_iBranchID";
		/// <summary>
		/// The creation and modification columns from here down have getter-only properties, so
		/// they can be loaded and written back but not set through this class.
		/// </summary>
		public const string _RTBLINCIDENTTYPE_DCREATEDDATE = "_rtblIncidentType_dCreatedDate";
		public const string _RTBLINCIDENTTYPE_DMODIFIEDDATE = "_rtblIncidentType_dModifiedDate";
		public const string _RTBLINCIDENTTYPE_ICREATEDBRANCHID = "_rtblIncidentType_iCreatedBranchID";
		public const string _RTBLINCIDENTTYPE_IMODIFIEDBRANCHID = "_rtblIncidentType_iModifiedBranchID";
		public const string _RTBLINCIDENTTYPE_ICREATEDAGENTID = "_rtblIncidentType_iCreatedAgentID";
		public const string _RTBLINCIDENTTYPE_IMODIFIEDAGENTID = "_rtblIncidentType_iModifiedAgentID";

		/* ----------------------------------------------------------- *\
		**                       Public methods
		\* ----------------------------------------------------------- */

		/// <summary>
		/// Create a new instance
		/// </summary>
		public DBIncidentType()
		{
			// Tracing only happens when the verbose level of Defaults.TraceSwitch is on.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentType");

			// A new record starts with 0 for ints, an empty string for text, false for flags and
			// Defaults.NullDate for dates. Insert and Update send NullDate as DBNull, so an unset
			// date reaches the table as NULL.
			fieldManager.Declare(IDINCIDENTTYPE, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(IESCGROUPID, 0);
			fieldManager.Declare(BALLOWOVERRIDE, false);
			fieldManager.Declare(BREQUIRECONTRACT, false);
			fieldManager.Declare(IINCIDENTTYPEGROUPID, 0);
			fieldManager.Declare(IWORKFLOWID, 0);
			fieldManager.Declare(BALLOWOVERRIDEINCIDENTTYPE, false);
			fieldManager.Declare(BPOINCIDENTTYPE, false);
			fieldManager.Declare(CDEFAULTOUTLINE, string.Empty);
			fieldManager.Declare(BACTIVE, false);
			fieldManager.Declare(_RTBLINCIDENTTYPE_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTTYPE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTTYPE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTTYPE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTTYPE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTTYPE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTTYPE_IMODIFIEDAGENTID, 0);

			// The key is declared a second time with an extra true argument after all other
			// columns. The idIncidentType property and the instance Delete read this key through
			// readOnlyFields rather than fields.
			fieldManager.Declare(IDINCIDENTTYPE, 0, true);

			// These give the inherited members the table name and the name of the branch column.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLINCIDENTTYPE_IBRANCHID;
		}

		/// <summary>
		/// Create a new instance by calling a retrieval method
		/// </summary>
		public static DBIncidentType GetRecord( int idIncidentType )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentType from PK");

			// Zero is rejected before any query runs. Negative ids pass through and fail in Get
			// with a not-found error when no row matches.
			if( idIncidentType == 0)
				throw new EvolutionDatabaseException("Cannot instantiate IncidentType with idIncidentType == 0");

			DBIncidentType rw = new DBIncidentType();
			// Get throws if no row matches, so a returned record always holds loaded values.
			rw.Get( idIncidentType );
			return rw;
		}

		/// <summary>
		/// Retrieve a single record
		/// </summary>
		public override void Get( int idIncidentType )
		{
			string criteria = null;
			// For id 7 this yields the text "idIncidentType = 7" surrounded by whitespace, and
			// Get(string) appends it after "where ".
			criteria = string.Format(@"
				idIncidentType = {0} 
			", idIncidentType );

			Get( criteria );
		}

		/// <summary>
		/// Loads the first row matching a raw SQL condition. The criteria text is appended verbatim
		/// after "where", so it must be a complete boolean expression without the word where.
		/// </summary>
		public override void Get( string criteria )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentType");
			SqlConnection thisConnection = dbConn;
			
			SqlCommand thisCommand = new SqlCommand(
				"select top 1 * from [_rtblIncidentType] where "
				, thisConnection);
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null condition would leave a dangling "where", so it is refused with an
			// EvolutionException before the connection is touched.
			if( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException("Cannot retrieve _rtblIncidentType record without criteria");
			
			thisCommand.CommandText += criteria;

			if(thisConnection == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentType) cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only when closed and is not closed afterwards, so later
			// calls on the same connection reuse it.
			if(thisConnection.State == ConnectionState.Closed)
				thisConnection.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction.
			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader thisReader = thisCommand.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is not left holding an open
			// reader, which would block its next command.
			if( !thisReader.HasRows)
			{
				thisReader.Close();
				throw new EvolutionDatabaseException("IncidentType record with '{0}' was not found." , criteria.Trim() ) ;
			}

			// The finally block closes the reader even when readFields throws while copying column
			// values.
			try
			{
				thisReader.Read();
				readFields( thisReader );
			}
			finally
			{
				thisReader.Close();
			}
		}

		/// <summary>
		/// Return the id from rtblIncidentType using the given criteria string.
		/// </summary>
		/// <param name="criteria">Contains filters. Do not include the word where.</param>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
			// Passes empty joins and order, so the query is just the filter over the core alias.
			return GetID( string.Empty , criteria , string.Empty );
		}

		/// <summary>
		/// Return the id from rtblIncidentType using the given criteria string.
		/// </summary>
		/// <param name="joins">Contains joins to other tables</param>
		/// <param name="filters">contains filters. Do not include the word where.</param>
		/// <param name="order">Contains the order clause. Do not include 'order by'.</param>
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters , string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentType");
			SqlConnection thisConnection = dbConn;
			
			// With joins empty, filters "bActive = 1" and order "cDescription", the text becomes
			// "select top 1 idIncidentType from [_rtblIncidentType] core where bActive = 1 order
			// by cDescription". The table is aliased core, so joined tables and filters can
			// qualify its columns as core.column. Filters and order must not be null because
			// Length is read on both, and an empty string drops its clause.
			SqlCommand thisCommand = new SqlCommand(
				"select top 1 idIncidentType from [_rtblIncidentType] core " + joins + (filters.Length>0?" where " + filters : string.Empty) + (order.Length>0? " order by " + order : string.Empty)
				, thisConnection);
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(thisConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object retVal = null;

			if(thisConnection.State == ConnectionState.Closed)
				thisConnection.Open();

			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no rows, which becomes -1.
			// Otherwise the boxed value is unboxed directly as int.
			retVal = thisCommand.ExecuteScalar();

			if( retVal == null )
			{
				return -1;
			}
			else
			{
				return (int)retVal;
			}

		}

		/// <summary>
		/// Returns a list of the given records
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins , string filters )
		{
			// Passes an empty order, so rows come back in whatever order the server returns them.
			return List( joins , filters , string.Empty );
		}

		/// <summary>
		/// Returns a list of the given records
		/// </summary>
		/// <param name="joins">Contains joins to other tables</param>
		/// <param name="filters">contains filters. Do not include the word where.</param>
		/// <param name="order">Contains the order clause. Do not include 'order by'.</param>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentType");
			SqlConnection thisConnection = dbConn;

			// Builds the same join, where and order text as GetID, but selects every column of
			// core and all matching rows. Filters and order must not be null because Length is
			// read on both.
			SqlCommand thisCommand = new SqlCommand(
				"select * from [_rtblIncidentType] core " + joins + (filters.Length>0?" where " + filters : string.Empty) + (order.Length>0?" order by " + order : string.Empty) 
				, thisConnection);
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter thisAdapter = new SqlDataAdapter();
			DataTable retVal = new DataTable();

			thisAdapter.SelectCommand = thisCommand;

			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so no explicit Open is needed here.
			thisAdapter.Fill( retVal );

			return retVal;
		}

		/// <summary>
		/// Insert a new record
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentType");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand(  "" ,thisConnection );
 
			// Each column in writableFields is listed twice, in the same order, once as a column
			// name and once as a parameter. With cDescription and iEscGroupID this gives "insert
			// into [_rtblIncidentType] (\n\t cDescription\n\t,iEscGroupID\n)\nvalues (\n\t
			// @cDescription\n\t,@iEscGroupID\n)". The isFirst flag keeps the comma off the first
			// entry.
			StringBuilder strSql = new StringBuilder();

			strSql.Append( "insert into [_rtblIncidentType] (\n" );
			bool isFirst = true;
			foreach( string field in writableFields.FieldNames )
			{
				if( isFirst)
					strSql.Append( "\t "  );
				else
					strSql.Append( "\t,"  );
				strSql.Append( field +"\n");
				isFirst = false;
			}
			strSql.Append( ")\nvalues (\n" );
			isFirst = true;
			foreach( string field in writableFields.FieldNames )
			{
				if(isFirst)
					strSql.Append( "\t @" );
				else
					strSql.Append( "\t,@" );
				strSql.Append( field+"\n" );
				isFirst = false;
			}
			strSql.Append( ")\n" );

			// The insert and this select run as one batch, so scope_identity returns the identity
			// value generated by this insert.
			strSql.Append( "select scope_identity() " );	

			thisCommand.CommandText = strSql.ToString();
				
			// Parameter values are taken from fields, using the names from writableFields. Dates
			// equal to Defaults.NullDate are sent as DBNull so they are stored as NULL.
			foreach( string field in writableFields.FieldNames )
				if( fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate )
					thisCommand.Parameters.AddWithValue ("@" + field, DBNull.Value);
				else
					thisCommand.Parameters.AddWithValue ("@" + field, fields[field]);

			if(thisConnection == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentType) cannot be inserted: database connection has not been initialised.");

			if(thisConnection.State == ConnectionState.Closed)
				thisConnection.Open();

			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity returns a numeric value rather than an int, so Convert.ToInt32 is
			// used. The new key is written into rawFields so the record now refers to the inserted
			// row.
			rawFields[IDINCIDENTTYPE] = Convert.ToInt32(thisCommand.ExecuteScalar());
 

		} //insert

		/// <summary>
		/// Update a record
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentType");

			// With nothing modified, no command is built and the database is not touched.
			if( modifiedFields.Count == 0 )
				return;

			SqlConnection thisConnection = DatabaseContext.DBConnection;
			SqlCommand thisCommand = new SqlCommand(  "" ,thisConnection );

			StringBuilder strSql = new StringBuilder();
			// Only modified columns appear in the SET list. Changing cDescription alone gives
			// "update [_rtblIncidentType] set\n\t cDescription = @cDescription\nwhere
			// idIncidentType = @idIncidentType".
			strSql.Append ("update [_rtblIncidentType] set\n");
			bool isFirst = true;
			foreach( string field in modifiedFields.FieldNames)
			{
				if( isFirst )
					strSql.Append( "\t "  );
				else
					strSql.Append( "\t,"  );	
				strSql.Append( field +" = @" + field + "\n");
				isFirst = false;
			}

			strSql.Append( "where " );
			strSql.Append( "idIncidentType = @idIncidentType\n");
 
			thisCommand.CommandText = strSql.ToString();
			foreach( string field in modifiedFields.FieldNames)
				if( fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate )
					thisCommand.Parameters.AddWithValue("@"+ field, DBNull.Value);
				else
					thisCommand.Parameters.AddWithValue("@"+ field, fields[field]);
			
			// The key value for the WHERE clause is read from fields, not readOnlyFields.
			thisCommand.Parameters.AddWithValue("@idIncidentType", fields[IDINCIDENTTYPE]);

			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(thisConnection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(thisConnection.State == ConnectionState.Closed)
				thisConnection.Open();

			// In stream mode the command is handed to Defaults.AddCommandToStream and not
			// executed, so the zero-rows check is skipped.
			if( Defaults.OutputSqlToStream )
				Defaults.AddCommandToStream( thisCommand );
			else
				if( thisCommand.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		} //update

		/// <summary>
		/// Delete a record
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentType");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand(  "" ,thisConnection );

			StringBuilder strSql = new StringBuilder();
			// The WHERE clause ANDs one equality per readOnlyFields entry. With only the key
			// declared there, it reads "delete from [_rtblIncidentType] where idIncidentType =
			// @idIncidentType".
			strSql.Append("delete from [_rtblIncidentType] where ");
			bool isFirst = true;
			foreach( string field in readOnlyFields.FieldNames)
			{
				if( ! isFirst )
					strSql.Append( "\n\t and " );
				strSql.Append( field +" = @" + field + "\n");
				isFirst = false;
			}
 
			thisCommand.CommandText = strSql.ToString();
			// Key values come from fields, matched by the names in readOnlyFields.
			foreach( string field in readOnlyFields.FieldNames)
				thisCommand.Parameters.AddWithValue("@"+ field, fields[field]);
			
			if(thisConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(thisConnection.State == ConnectionState.Closed)
				thisConnection.Open();

			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The same stream-or-execute choice as Update; executing a delete that affects no row
			// throws.
			if( Defaults.OutputSqlToStream )
				Defaults.AddCommandToStream( thisCommand );
			else
				if( thisCommand.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		} //delete

		/// <summary>
		/// Deletes by key without loading a record; the id is passed as a parameter rather than
		/// spliced into the SQL.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idIncidentType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentType");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand(  "" ,thisConnection );
			thisCommand.CommandText = @"delete from [_rtblIncidentType] 
				where idIncidentType = @idIncidentType ";
			thisCommand.Parameters.AddWithValue("@idIncidentType", idIncidentType);
			if(thisConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(thisConnection.State == ConnectionState.Closed)
				thisConnection.Open();

			if(DatabaseContext.DBTransaction != null )
				thisCommand.Transaction = DatabaseContext.DBTransaction;

			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( Defaults.OutputSqlToStream )
				Defaults.AddCommandToStream( thisCommand );
			else
				if( thisCommand.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		} //delete


		/* ----------------------------------------------------------- *\
		**                          Public properties
		\* ----------------------------------------------------------- */

		public int idIncidentType
		{
			// The key is read from readOnlyFields, unlike the other properties, which read fields.
			get{ return (int) readOnlyFields[IDINCIDENTTYPE]; }
			set{ readOnlyFields[IDINCIDENTTYPE] = value; }
		}

		public string cDescription
		{
			get{ return (string) fields[CDESCRIPTION]; }
			set
			{ 
				// Null is stored as an empty string, so the getter never returns null for this
				// column.
				if( value == null )
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}

				// The 50-character limit is enforced here, before any SQL runs, so an oversized
				// value fails at assignment instead of at Insert or Update.
				if( value.Length > 50 )
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentType' accepts a maximum character length of 50.");
				fields[CDESCRIPTION] = value;
			}
		}

		public int iEscGroupID
		{
			get{ return (int) fields[IESCGROUPID]; }
			set
			{ 
				fields[IESCGROUPID] = value;
			}
		}

		public bool bAllowOverride
		{
			get{ return (bool) fields[BALLOWOVERRIDE]; }
			set
			{ 
				fields[BALLOWOVERRIDE] = value;
			}
		}

		public bool bRequireContract
		{
			get{ return (bool) fields[BREQUIRECONTRACT]; }
			set
			{ 
				fields[BREQUIRECONTRACT] = value;
			}
		}

		public int iIncidentTypeGroupID
		{
			get{ return (int) fields[IINCIDENTTYPEGROUPID]; }
			set
			{ 
				fields[IINCIDENTTYPEGROUPID] = value;
			}
		}

		public int iWorkflowID
		{
			get{ return (int) fields[IWORKFLOWID]; }
			set
			{ 
				fields[IWORKFLOWID] = value;
			}
		}

		public bool bAllowOverrideIncidentType
		{
			get{ return (bool) fields[BALLOWOVERRIDEINCIDENTTYPE]; }
			set
			{ 
				fields[BALLOWOVERRIDEINCIDENTTYPE] = value;
			}
		}

		public bool bPOIncidentType
		{
			get{ return (bool) fields[BPOINCIDENTTYPE]; }
			set
			{ 
				fields[BPOINCIDENTTYPE] = value;
			}
		}

		public string cDefaultOutline
		{
			get{ return (string) fields[CDEFAULTOUTLINE]; }
			set
			{ 
				// Null becomes an empty string, as with cDescription.
				if( value == null )
				{
					fields[CDEFAULTOUTLINE] = string.Empty;
					return;
				}

				// Values longer than 1024 characters are rejected at assignment.
				if( value.Length > 1024 )
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefaultOutline' in table '_rtblIncidentType' accepts a maximum character length of 1024.");
				fields[CDEFAULTOUTLINE] = value;
			}
		}

		public bool bActive
		{
			get{ return (bool) fields[BACTIVE]; }
			set
			{ 
				fields[BACTIVE] = value;
			}
		}

		public int _rtblIncidentType_iBranchID
		{
			get{ return (int) fields[_RTBLINCIDENTTYPE_IBRANCHID]; }
			set
			{ 
				fields[_RTBLINCIDENTTYPE_IBRANCHID] = value;
			}
		}

		public DateTime _rtblIncidentType_dCreatedDate
		{
			get
			{ 
				// DBNull loaded from the table is mapped to Defaults.NullDate, mirroring Insert
				// and Update, which write NullDate back as DBNull.
				if( fields[_RTBLINCIDENTTYPE_DCREATEDDATE] == System.DBNull.Value )
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLINCIDENTTYPE_DCREATEDDATE]; 
			}
		}

		public DateTime _rtblIncidentType_dModifiedDate
		{
			get
			{ 
				// Same DBNull-to-NullDate mapping as the created date.
				if( fields[_RTBLINCIDENTTYPE_DMODIFIEDDATE] == System.DBNull.Value )
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLINCIDENTTYPE_DMODIFIEDDATE]; 
			}
		}

		public int _rtblIncidentType_iCreatedBranchID
		{
			// Getter only; the value is available solely through loading or the field collections.
			get{ return (int) fields[_RTBLINCIDENTTYPE_ICREATEDBRANCHID]; }
		}

		public int _rtblIncidentType_iModifiedBranchID
		{
			get{ return (int) fields[_RTBLINCIDENTTYPE_IMODIFIEDBRANCHID]; }
		}

		public int _rtblIncidentType_iCreatedAgentID
		{
			get{ return (int) fields[_RTBLINCIDENTTYPE_ICREATEDAGENTID]; }
		}

		public int _rtblIncidentType_iModifiedAgentID
		{
			get{ return (int) fields[_RTBLINCIDENTTYPE_IMODIFIEDAGENTID]; }
		}


		/// <summary>
		/// MemberwiseClone is a shallow copy, so the copy would share this record's field manager
		/// and edits to one would show in the other. The manager is cloned and mapFieldManager is
		/// called on the copy so that it works from its own manager.
		/// </summary>
		public override object Clone()
		{
			DBIncidentType rw = MemberwiseClone() as DBIncidentType;
			rw.fieldManager = ( FieldCollectionManager ) fieldManager.Clone();
			rw.mapFieldManager();
			return rw;
		}

	} //class
} //namespace
