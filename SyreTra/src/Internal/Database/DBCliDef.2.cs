/*
 * Wraps one row of the CliDef table: the constructor declares every column with a typed default,
 * static methods read rows by key or by caller-supplied SQL fragments, and instance methods write
 * the current values back. Get fills the field collections from a data reader, while writes build
 * parameterised statements from the name lists writableFields (Insert), modifiedFields (Update)
 * and readOnlyFields (Delete). Every command is enlisted in DatabaseContext.DBTransaction when one
 * is set. Typed properties unbox stored values, enforce string column lengths, and translate the
 * Defaults.NullDate sentinel to and from database nulls.
 */
namespace SyreTra.Internal.Database
{
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;
/// <summary>
/// Represents a records in the table 'CliDef'.
/// 
/// </summary>
internal class DBCliDef : RecordWrapperBase, ICacheable
	{
	#region Constants
	/// <summary>
	/// Column names of the table, used both as keys into the field collections and as literal
	/// column and parameter names in the generated SQL, so each must match the database column
	/// exactly.
	/// </summary>
	public const string TABLENAME = "CliDef";
	public const string IDCLIDEF = "idCliDef";
	public const string AUTOYN = "AutoYN";
	public const string AUTOLENGTH = "AutoLength";
	public const string AUTOALPHALENGTH = "AutoAlphaLength";
	public const string UPPERACCNO = "UpperAccNo";
	public const string FORCEPROJECT = "ForceProject";
	public const string DEFAULTTXDESC = "DefaultTxDesc";
	public const string LATESTVDPRICE = "LatestVDPrice";
	public const string FILTERSTARTLENGTH = "FilterStartLength";
	public const string IPDAGENTID = "iPDAgentID";
	public const string IPDPROMPTOPT = "iPDPromptOpt";
	public const string DPDLASTPROMPT = "dPDLastPrompt";
	public const string ITAXRATEIDNOCHARGE = "iTaxRateIdNoCharge";
	public const string IPEXTRCODEID = "iPEXTrCodeID";
	public const string ILEXTRCODEID = "iLEXTrCodeID";
	public const string FTAXPROMPTAMOUNT = "fTaxPromptAmount";
	public const string IDELADDRESSCODEID1 = "iDelAddressCodeID1";
	public const string IDELADDRESSCODEID2 = "iDelAddressCodeID2";
	public const string BUSEALLOCSTOREDPROC = "bUseAllocStoredProc";
	public const string BINVTXCHECKACCAFTERCHANGE = "bInvTxCheckAccAfterChange";
	public const string BUSEROUNDING = "bUseRounding";
	public const string BROUNDPOSONLY = "bRoundPOSOnly";
	public const string FMINROUNDDENOM = "fMinRoundDenom";
	public const string IROUNDTOOPT = "iRoundToOpt";
	public const string IROUNDINGGLACCOUNTID = "iRoundingGLAccountID";
	public const string BFORCEREP = "bForceRep";
	public const string IEFTSLAYOUTID = "iEFTSLayoutID";
	public const string CEFTSPATHOUTFILE = "cEFTSPathOutFile";
	public const string IDEFAULTTERMID = "iDefaultTermID";
	public const string BUSEINSURANCE = "bUseInsurance";
	public const string BFORCEAUTHORISEDBY = "bForceAuthorisedBy";
	public const string BFORCECLAIMNUMBER = "bForceClaimNumber";
	public const string BFORCEPOLICYNUMBER = "bForcePolicyNumber";
	public const string BFORCEINCIDENTDATE = "bForceIncidentDate";
	public const string BFORCEEXCESSACCNAME = "bForceExcessAccName";
	public const string BFORCEEXCESSACCCONT1 = "bForceExcessAccCont1";
	public const string BFORCEEXCESSACCCONT2 = "bForceExcessAccCont2";
	public const string IEXCESSCUSTOMERID = "iExcessCustomerId";
	public const string IEXCESSINVOICETAXTYPEID = "iExcessInvoiceTaxTypeId";
	public const string IREVPROFITACC = "iRevProfitAcc";
	public const string IREVLOSSACC = "iRevLossAcc";
	public const string IPROVFORREVACC = "iProvForRevAcc";
	public const string BAPPLYDISCOUNTTOACS = "bApplyDiscountToACs";
	public const string BSTATEMENTRUN = "bStatementRun";
	public const string BSTATEMENTSAUTONUMBERS = "bStatementsAutoNumbers";
	public const string ISTATEMENTPADLENGTH = "iStatementPadLength";
	public const string BSTATEMENTUNIQUENUMBER = "bStatementUniqueNumber";
	public const string BFORCESTATEMENTREFERENCE = "bForceStatementReference";
	public const string CSTATEMENTPREFIX = "cStatementPrefix";
	public const string BMBIGNORESERVICEONALLOCS = "bMBIgnoreServiceonAllocs";
	public const string CLIDEF_IBRANCHID = "CliDef_iBranchID";
	public const string CLIDEF_DCREATEDDATE = "CliDef_dCreatedDate";
	public const string CLIDEF_DMODIFIEDDATE = "CliDef_dModifiedDate";
	public const string CLIDEF_ICREATEDBRANCHID = "CliDef_iCreatedBranchID";
	public const string CLIDEF_IMODIFIEDBRANCHID = "CliDef_iModifiedBranchID";
	public const string CLIDEF_ICREATEDAGENTID = "CliDef_iCreatedAgentID";
	public const string CLIDEF_IMODIFIEDAGENTID = "CliDef_iModifiedAgentID";
	public const string BUSEQUICKENTRY = "bUseQuickEntry";
	#endregion


	#region Constructors

	public DBCliDef()
		{
		Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Creating CliDef");
								
		// The boxed type of each default fixes the type the matching property later unboxes: a
		// field declared with 0 must be read as int and one declared with 0.0 as double, otherwise
		// the cast in the getter throws InvalidCastException.
		fieldManager.Declare( IDCLIDEF, 0 );
		fieldManager.Declare( AUTOYN, String.Empty );
		fieldManager.Declare( AUTOLENGTH, 0 );
		fieldManager.Declare( AUTOALPHALENGTH, 0 );
		fieldManager.Declare( UPPERACCNO, String.Empty );
		fieldManager.Declare( FORCEPROJECT, false );
		fieldManager.Declare( DEFAULTTXDESC, false );
		fieldManager.Declare( LATESTVDPRICE, false );
		fieldManager.Declare( FILTERSTARTLENGTH, 0 );
		fieldManager.Declare( IPDAGENTID, 0 );
		fieldManager.Declare( IPDPROMPTOPT, 0 );
		// Date columns start at Defaults.NullDate; Insert and Update send that value as DBNull, so
		// an unset date is stored as a database null.
		fieldManager.Declare( DPDLASTPROMPT, Defaults.NullDate );
		fieldManager.Declare( ITAXRATEIDNOCHARGE, 0 );
		fieldManager.Declare( IPEXTRCODEID, 0 );
		fieldManager.Declare( ILEXTRCODEID, 0 );
		fieldManager.Declare( FTAXPROMPTAMOUNT, 0.0 );
		fieldManager.Declare( IDELADDRESSCODEID1, 0 );
		fieldManager.Declare( IDELADDRESSCODEID2, 0 );
		fieldManager.Declare( BUSEALLOCSTOREDPROC, false );
		fieldManager.Declare( BINVTXCHECKACCAFTERCHANGE, false );
		fieldManager.Declare( BUSEROUNDING, false );
		fieldManager.Declare( BROUNDPOSONLY, false );
		fieldManager.Declare( FMINROUNDDENOM, 0.0 );
		fieldManager.Declare( IROUNDTOOPT, 0 );
		fieldManager.Declare( IROUNDINGGLACCOUNTID, 0 );
		fieldManager.Declare( BFORCEREP, false );
		fieldManager.Declare( IEFTSLAYOUTID, 0 );
		fieldManager.Declare( CEFTSPATHOUTFILE, String.Empty );
		fieldManager.Declare( IDEFAULTTERMID, 0 );
		fieldManager.Declare( BUSEINSURANCE, false );
		fieldManager.Declare( BFORCEAUTHORISEDBY, false );
		fieldManager.Declare( BFORCECLAIMNUMBER, false );
		fieldManager.Declare( BFORCEPOLICYNUMBER, false );
		fieldManager.Declare( BFORCEINCIDENTDATE, false );
		fieldManager.Declare( BFORCEEXCESSACCNAME, false );
		fieldManager.Declare( BFORCEEXCESSACCCONT1, false );
		fieldManager.Declare( BFORCEEXCESSACCCONT2, false );
		fieldManager.Declare( IEXCESSCUSTOMERID, 0 );
		fieldManager.Declare( IEXCESSINVOICETAXTYPEID, 0 );
		fieldManager.Declare( IREVPROFITACC, 0 );
		fieldManager.Declare( IREVLOSSACC, 0 );
		fieldManager.Declare( IPROVFORREVACC, 0 );
		fieldManager.Declare( BAPPLYDISCOUNTTOACS, false );
		fieldManager.Declare( BSTATEMENTRUN, false );
		fieldManager.Declare( BSTATEMENTSAUTONUMBERS, false );
		fieldManager.Declare( ISTATEMENTPADLENGTH, 0 );
		fieldManager.Declare( BSTATEMENTUNIQUENUMBER, false );
		fieldManager.Declare( BFORCESTATEMENTREFERENCE, false );
		fieldManager.Declare( CSTATEMENTPREFIX, String.Empty );
		fieldManager.Declare( BMBIGNORESERVICEONALLOCS, false );
		fieldManager.Declare( CLIDEF_IBRANCHID, 0 );
		fieldManager.Declare( CLIDEF_DCREATEDDATE, Defaults.NullDate );
		fieldManager.Declare( CLIDEF_DMODIFIEDDATE, Defaults.NullDate );
		fieldManager.Declare( CLIDEF_ICREATEDBRANCHID, 0 );
		fieldManager.Declare( CLIDEF_IMODIFIEDBRANCHID, 0 );
		fieldManager.Declare( CLIDEF_ICREATEDAGENTID, 0 );
		fieldManager.Declare( CLIDEF_IMODIFIEDAGENTID, 0 );
		fieldManager.Declare( BUSEQUICKENTRY, false );
		// The key is declared a second time with the extra true argument; the idCliDef property
		// and Delete reach this key through readOnlyFields rather than fields.
		fieldManager.Declare( IDCLIDEF, 0, true );
								
		// Both names are set only after all columns are declared; the branch field name points at
		// the CliDef_iBranchID column declared above.
		tableName = TABLENAME;
		branchIDFieldName = CLIDEF_IBRANCHID;
									
		}

	#endregion


	#region Static methods

	/// <summary>
	/// Builds a fresh instance and loads it by primary key; throws if the id is 0 or if no row
	/// matches, so a returned object always holds a loaded row.
	/// </summary>
	public static DBCliDef GetRecord( int idCliDef )
		{
		Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Creating CliDef from PK"); 
		
		// Zero is the default key of an unsaved record, so it is rejected before any query is
		// sent; negative ids are not checked here and fail later as not found.
		if( idCliDef == 0 )
			{
			throw new EvolutionDatabaseException( "Cannot instantiate CliDef with idCliDef == 0" );
			}

		DBCliDef obj = new DBCliDef();
		obj.Get( idCliDef );
		return obj;
		}

	/// <summary>
	/// Turns a key into a where-clause fragment for Get(string). For id 5 the fragment is "idCliDef
	/// = 5" surrounded by line breaks and tabs, which SQL ignores as whitespace.
	/// </summary>
	public override void Get( int idCliDef )
		{
		string filters = null;
		
		filters = string.Format( "\r\n\t\t\t\tidCliDef = {0} \r\n\t\t\t", idCliDef);

		Get( filters );
		}

	/// <summary>
	/// Loads the first row matching a raw where-clause fragment into this instance. The criteria is
	/// appended as SQL text, so column references and quoting are the caller's job.
	/// </summary>
	public override void Get( string criteria )
		{
		Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Getting CliDef");

		SqlConnection			conn	= dbConn;
		// The statement ends at "where " and is only complete once the criteria is appended below.
		SqlCommand				comm	= new SqlCommand("select top 1 * from [CliDef] where ", conn );
		SqlDataReader			dreader	= null;

		comm.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			
		// An empty criteria would leave the statement ending in "where", so it is refused before
		// the connection is touched.
		if( criteria == null || criteria.Length == 0 )
			{
			throw new EvolutionException( "Cannot retrieve CliDef record without criteria" );
			}

		comm.CommandText += criteria;

		if( conn == null )
			{
			throw new EvolutionDatabaseException( "Record (CliDef) cannot be retrieved: database connection has not been initialised." );
			}
		
		// Only a closed connection is opened; an open one is reused as is.
		if( conn.State == ConnectionState.Closed )
			{
			conn.Open();
			}

		// SqlClient refuses to run a command on a connection with a pending local transaction
		// unless the command carries that transaction, so every method here copies it across.
		if (DatabaseContext.DBTransaction != null)
			{
			comm.Transaction = DatabaseContext.DBTransaction;
			}

		// SingleRow together with top 1 limits the read to one row; with no order by, which row
		// wins when several match is up to the server.
		dreader = comm.ExecuteReader( CommandBehavior.SingleRow );

		// The reader is closed before throwing so the shared connection is not left with an open
		// reader. The trimmed criteria is passed for the message, so Get(5) reports "idCliDef = 5"
		// without the surrounding whitespace.
		if( !dreader.HasRows )
			{
			dreader.Close();
			throw new EvolutionDatabaseException( "CliDef record with '{0}' was not found.", criteria.Trim() );
			}

		// The finally block closes the reader even if readFields throws while copying columns.
		try
			{
			dreader.Read();
			readFields( dreader );
			}
		finally
			{
			dreader.Close();				
			}
		}

		#region static List methods

		/// <summary>
		/// Shortcut for a filter-only lookup with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID( string criteria)
			{
			return GetID( string.Empty, criteria, string.Empty );
			}

		/// <summary>
		/// Returns the key of the first matching row, or -1 when none matches. None of the three
		/// arguments may be null, because .Length is read on filters and order; an empty string
		/// simply drops that clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
			{
			Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Getting ID from CliDef");

			SqlConnection			dbconn		= dbConn;
			// The table is aliased "core" so joins and filters can name its columns unambiguously.
			// For joins "", filters "AutoYN = 'Y'" and order "idCliDef desc" the text becomes
			// "select top 1 idCliDef from [CliDef] core  where AutoYN = 'Y' order by idCliDef
			// desc".
			SqlCommand				dbcmd		= new SqlCommand("select top 1 idCliDef from [CliDef] core " + joins
																	+ (filters.Length > 0 ? " where " + filters : string.Empty) 
																	+ (order.Length > 0 ? " order by " + order : string.Empty),
																	dbconn );
			dbcmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;
			
			if( dbconn == null )
				{
				throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );
				}
			
			Object scalar		= null;

			if( dbconn.State == ConnectionState.Closed )
				{
				dbconn.Open();
				}

			if (DatabaseContext.DBTransaction != null)
				{
				dbcmd.Transaction = DatabaseContext.DBTransaction;
				}

			// ExecuteScalar returns null when the query yields no row, which is mapped to -1
			// below.
			scalar = dbcmd.ExecuteScalar();

			if( scalar == null )
				{
				return -1;
				}

			// The unboxing cast expects the key column to come back as an int.
			return (int) scalar;
			
			}

		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters)
			{
			return List( joins, filters, string.Empty );
			}

		/// <summary>
		/// Returns all columns of every matching row as a DataTable, built with the same "core"
		/// alias and the same clause rules as GetID, so filters and order must not be null.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
			{
			Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Listing CliDef");

			SqlConnection		dbconn	= dbConn;

			// There is no connection null check or explicit Open here; SqlDataAdapter.Fill opens a
			// closed connection itself and closes it again afterwards.
			SqlCommand			dbcmd	= new SqlCommand("select * from [CliDef] core " + joins
																+ (filters.Length > 0 ? " where " + filters : string.Empty) 
																+ (order.Length > 0 ? " order by " + order : string.Empty),
																dbconn );

			dbcmd.CommandTimeout	= DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter		adap	= new SqlDataAdapter();
			DataTable			dt		= new DataTable();
			
			adap.SelectCommand	= dbcmd;

			if (DatabaseContext.DBTransaction != null)
				{
				dbcmd.Transaction = DatabaseContext.DBTransaction;
				}

			adap.Fill( dt );

			return dt;
			}


		#endregion


	#endregion


	#region Public methods
	
	/// <summary>
	/// Inserts the current values as a new row and stores the key the database generates into
	/// rawFields. Only names in writableFields are sent, so the identity key is left for the
	/// database to assign.
	/// </summary>
	[DebuggerStepThrough]
	public void Insert()
		{
		Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Inserting into CliDef");
		
		SqlConnection	dbconn	= dbConn;
		SqlCommand		dbcmd	= new SqlCommand( "",  dbconn);
		StringBuilder	updstr	= new StringBuilder();
					
		// Column list and value list are built in two passes over the same writableFields order,
		// so the nth column always pairs with the nth parameter. For writable fields AutoYN and
		// AutoLength the lists read "AutoYN, AutoLength" and "@AutoYN, @AutoLength".
		updstr.Append( "insert into [CliDef] (\n"  );

		bool				first	= true;
		foreach( string field in writableFields.FieldNames )
			{
			if( first )
				{
				updstr.Append( "\t " );
				first = false;
				}
			else
				{
				updstr.Append( "\t," );
				}

			updstr.Append( field + "\n" );
			}

		updstr.Append( ")\nvalues (\n"  );
		first	= true;
		foreach( string field in writableFields.FieldNames )
			{
			if( first )
				{
				updstr.Append( "\t @"  );
				first = false;
				}
			else
				{
				updstr.Append( "\t,@"  );
				}

			updstr.Append( field + "\n" );
			}

		// scope_identity() returns the identity value produced by this insert within the current
		// scope, so the new key comes back in the same round trip.
		updstr.Append( ")\nselect scope_identity() "  );

		dbcmd.CommandText = updstr.ToString();

		// Parameters are named "@" plus the column name to match the placeholders built above.
		foreach( string field in writableFields.FieldNames )
			{
			// The is-check guards the DateTime unboxing, so non-date fields go straight to
			// AddWithValue.
			if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate )
				{
				dbcmd.Parameters.AddWithValue( "@" + field, System.DBNull.Value );
				}
			else
				{
				dbcmd.Parameters.AddWithValue( "@" + field,fields[field] );
				}
			}

		if( dbconn == null )
			{
			throw new EvolutionDatabaseException( "Record (CliDef) cannot be inserted: database connection has not been initialised." );
			}
						
		if( dbconn.State == ConnectionState.Closed )
			{
			dbconn.Open();
			}

		if (DatabaseContext.DBTransaction != null)
			{
			dbcmd.Transaction = DatabaseContext.DBTransaction;
			}

		dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// scope_identity() arrives as a decimal, so Convert.ToInt32 is used instead of an unboxing
		// cast, which would throw.
		rawFields[IDCLIDEF] = Convert.ToInt32( dbcmd.ExecuteScalar() );
	}

	/// <summary>
	/// Writes only the fields recorded in modifiedFields back to the row identified by the current
	/// key; with nothing modified it returns without touching the database.
	/// </summary>
	[DebuggerStepThrough]
	public void Update()
		{
		Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Updating CliDef");
		
		if( modifiedFields.Count == 0 )
			{
			return;
			}

		SqlConnection	dbconn	= DatabaseContext.DBConnection;
		SqlCommand		dbcmd	= new SqlCommand( "",  dbconn);
		StringBuilder	updstr	= new StringBuilder();
					
		// For modified fields AutoYN and bUseRounding the statement becomes "update [CliDef] set
		// AutoYN = @AutoYN, bUseRounding = @bUseRounding where idCliDef = @idCliDef".
		updstr.Append( "update [CliDef] set\n"  );

		bool				first	= true;
		foreach( string field in modifiedFields.FieldNames )
			{
			if( first )
				{
				updstr.Append( "\t "   );
				first = false;
				}
			else
				{
				updstr.Append( "\t," );
				}

			updstr.Append( field + " = @" + field + "\n" );
			}

		updstr.Append( "where " );

		updstr.Append( "idCliDef = @idCliDef\n" );

		dbcmd.CommandText = updstr.ToString();
		foreach( string field in modifiedFields.FieldNames )
			{
			if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate )
				{
				dbcmd.Parameters.AddWithValue( "@" + field, System.DBNull.Value );
				}
			else
				{
				dbcmd.Parameters.AddWithValue( "@" + field,fields[field] );
				}
			}

		// The key is read from fields, not readOnlyFields, and bound separately from the modified
		// values to fill the where clause.
		dbcmd.Parameters.AddWithValue( "@idCliDef", fields[IDCLIDEF]);

		if (DatabaseContext.DBTransaction != null)
			{
			dbcmd.Transaction = DatabaseContext.DBTransaction;
			}

		dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


		if( dbconn == null )
			{
			throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised." );
			}
						
		if( dbconn.State == ConnectionState.Closed )
			{
			dbconn.Open();
			}

		// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream and
		// never executed, so the zero-row check below does not apply.
		if (Defaults.OutputSqlToStream)
			{
			Defaults.AddCommandToStream(dbcmd);
			}
		else
			{
			int		rows	= dbcmd.ExecuteNonQuery();

			// Zero affected rows means no row had this key, typically because another user deleted
			// it; this is raised as an error rather than ignored.
			if( rows == 0 )
				{
				throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}
	}


		
	[DebuggerStepThrough]
					public void Delete()
						{
						Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Deleting from CliDef");
		
		SqlConnection	dbconn	= dbConn;
		SqlCommand		dbcmd	= new SqlCommand( "",  dbconn);
		StringBuilder	delstr	= new StringBuilder();

		delstr.Append( "delete from [CliDef] where " );

		bool				first	= true;
		foreach( string field in readOnlyFields.FieldNames )
			{
			if( !first )
				{
				delstr.Append( "\n\t and " );
				}
			
			delstr.Append( field + " = @" + field + "\n" );
			first = false;
			}
		
		dbcmd.CommandText = delstr.ToString();
		
		// Values come from fields while the names come from readOnlyFields, so each read-only name
		// must also be a key in fields.
		foreach( string field in readOnlyFields.FieldNames )
			{
			dbcmd.Parameters.AddWithValue( "@" + field, fields[field]);
			}

		if( dbconn == null )
			{
			throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			}
						
		if( dbconn.State == ConnectionState.Closed )
			{
			dbconn.Open();
			}

		if (DatabaseContext.DBTransaction != null)
			{
			dbcmd.Transaction = DatabaseContext.DBTransaction;
			}

		dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// As in Update, diverting to the stream skips execution and with it the missing-row check.
		if (Defaults.OutputSqlToStream)
			{
			Defaults.AddCommandToStream(dbcmd);
			}
		else
			{
			int		rows	= dbcmd.ExecuteNonQuery();

			if( rows == 0 )
				{
				throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}
		}
		
	/// <summary>
	/// Deletes by key alone without loading the row first; the same stream diversion and zero-row
	/// error apply as in the instance Delete.
	/// </summary>
	[DebuggerStepThrough]
	public static void Delete(int idCliDef)
		{

		Trace.WriteLineIf( Evolution.Defaults.TraceSwitch.TraceVerbose, "Deleting from CliDef");
		
		SqlConnection	dbconn	= dbConn;
		SqlCommand		dbcmd	= new SqlCommand( "",  dbconn);
		// The key is bound as a parameter, so no value text is spliced into this statement.
		dbcmd.CommandText = "delete from [CliDef] " +
				"\r\n\t\t\t\twhere idCliDef = @idCliDef ";
		
		dbcmd.Parameters.AddWithValue( "@idCliDef", idCliDef);
					
		if( dbconn == null )
			{
			throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			}
						
		if( dbconn.State == ConnectionState.Closed )
			{
			dbconn.Open();
			}

		if (DatabaseContext.DBTransaction != null)
			{
			dbcmd.Transaction = DatabaseContext.DBTransaction;
			}

		dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream)
			{
			Defaults.AddCommandToStream(dbcmd);
			}
		else
			{
			int		rows	= dbcmd.ExecuteNonQuery();

			if( rows == 0 )
				{
				throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}
		}


	#endregion


	#region Public properties

	/// <summary>
	/// The key is stored through readOnlyFields and is excluded from Update's set list; after
	/// Insert it holds the value returned by scope_identity().
	/// </summary>
	public int idCliDef
		{
		get
			{
			return (int) readOnlyFields[ IDCLIDEF ];
			}
		set 
			{
			readOnlyFields[ IDCLIDEF ] = value;
			}
		}

	/// <summary>
	/// One-character column: null is stored as an empty string and anything longer than one
	/// character is rejected with an exception, before the field changes.
	/// </summary>
	public string AutoYN
		{
		get
			{
			return (string) fields[ AUTOYN ];
			}
		set 
			{
			// Null is normalised to String.Empty so the getter's string cast and later length
			// checks never see null.
			if (value == null)
				{
				value = String.Empty;
				}
			else if (value.Length > 1)
				{
				throw new EvolutionDatabaseException( "Property value could not be set. Database field 'AutoYN' in table 'CliDef' accepts a maximum character length of 1." );					
				}
			fields[ AUTOYN ] = value;
			}
		}
	
	public int AutoLength
		{
		get
			{
			return (int) fields[ AUTOLENGTH ];
			}
		set 
			{
			fields[ AUTOLENGTH ] = value;
			}
		}
	
	public int AutoAlphaLength
		{
		get
			{
			return (int) fields[ AUTOALPHALENGTH ];
			}
		set 
			{
			fields[ AUTOALPHALENGTH ] = value;
			}
		}
	
	public string UpperAccNo
		{
		get
			{
			return (string) fields[ UPPERACCNO ];
			}
		set 
			{
			if (value == null)
				{
				value = String.Empty;
				}
			else if (value.Length > 1)
				{
				throw new EvolutionDatabaseException( "Property value could not be set. Database field 'UpperAccNo' in table 'CliDef' accepts a maximum character length of 1." );					
				}
			fields[ UPPERACCNO ] = value;
			}
		}
	
	public bool ForceProject
		{
		get
			{
			return (bool) fields[ FORCEPROJECT ];
			}
		set 
			{
			fields[ FORCEPROJECT ] = value;
			}
		}
	
	public bool DefaultTxDesc
		{
		get
			{
			return (bool) fields[ DEFAULTTXDESC ];
			}
		set 
			{
			fields[ DEFAULTTXDESC ] = value;
			}
		}
	
	public bool LatestVDPrice
		{
		get
			{
			return (bool) fields[ LATESTVDPRICE ];
			}
		set 
			{
			fields[ LATESTVDPRICE ] = value;
			}
		}
	
	public int FilterStartLength
		{
		get
			{
			return (int) fields[ FILTERSTARTLENGTH ];
			}
		set 
			{
			fields[ FILTERSTARTLENGTH ] = value;
			}
		}
	
	public int iPDAgentID
		{
		get
			{
			return (int) fields[ IPDAGENTID ];
			}
		set 
			{
			fields[ IPDAGENTID ] = value;
			}
		}
	
	public int iPDPromptOpt
		{
		get
			{
			return (int) fields[ IPDPROMPTOPT ];
			}
		set 
			{
			fields[ IPDPROMPTOPT ] = value;
			}
		}
	
	/// <summary>
	/// A DBNull read from the database is reported as Defaults.NullDate, and writing NullDate back
	/// sends DBNull, so a null date survives a load and save unchanged.
	/// </summary>
	public DateTime dPDLastPrompt
		{
		get
			{
			if( fields[DPDLASTPROMPT] == System.DBNull.Value )
				{
				return Defaults.NullDate;
				}
			else
				{
				return (DateTime) fields[ DPDLASTPROMPT ];
				}
			}
		// The value is stored without checks; passing Defaults.NullDate is how a caller clears the
		// date.
		set 
			{
			fields[ DPDLASTPROMPT ] = value;
			}
		}
	
	public int iTaxRateIdNoCharge
		{
		get
			{
			return (int) fields[ ITAXRATEIDNOCHARGE ];
			}
		set 
			{
			fields[ ITAXRATEIDNOCHARGE ] = value;
			}
		}
	
	public int iPEXTrCodeID
		{
		get
			{
			return (int) fields[ IPEXTRCODEID ];
			}
		set 
			{
			fields[ IPEXTRCODEID ] = value;
			}
		}
	
	public int iLEXTrCodeID
		{
		get
			{
			return (int) fields[ ILEXTRCODEID ];
			}
		set 
			{
			fields[ ILEXTRCODEID ] = value;
			}
		}
	
	public double fTaxPromptAmount
		{
		get
			{
			return (double) fields[ FTAXPROMPTAMOUNT ];
			}
		set 
			{
			fields[ FTAXPROMPTAMOUNT ] = value;
			}
		}
	
	public int iDelAddressCodeID1
		{
		get
			{
			return (int) fields[ IDELADDRESSCODEID1 ];
			}
		set 
			{
			fields[ IDELADDRESSCODEID1 ] = value;
			}
		}
	
	public int iDelAddressCodeID2
		{
		get
			{
			return (int) fields[ IDELADDRESSCODEID2 ];
			}
		set 
			{
			fields[ IDELADDRESSCODEID2 ] = value;
			}
		}
	
	public bool bUseAllocStoredProc
		{
		get
			{
			return (bool) fields[ BUSEALLOCSTOREDPROC ];
			}
		set 
			{
			fields[ BUSEALLOCSTOREDPROC ] = value;
			}
		}
	
	public bool bInvTxCheckAccAfterChange
		{
		get
			{
			return (bool) fields[ BINVTXCHECKACCAFTERCHANGE ];
			}
		set 
			{
			fields[ BINVTXCHECKACCAFTERCHANGE ] = value;
			}
		}
	
	public bool bUseRounding
		{
		get
			{
			return (bool) fields[ BUSEROUNDING ];
			}
		set 
			{
			fields[ BUSEROUNDING ] = value;
			}
		}
	
	public bool bRoundPOSOnly
		{
		get
			{
			return (bool) fields[ BROUNDPOSONLY ];
			}
		set 
			{
			fields[ BROUNDPOSONLY ] = value;
			}
		}
	
	public double fMinRoundDenom
		{
		get
			{
			return (double) fields[ FMINROUNDDENOM ];
			}
		set 
			{
			fields[ FMINROUNDDENOM ] = value;
			}
		}
	
	public int iRoundToOpt
		{
		get
			{
			return (int) fields[ IROUNDTOOPT ];
			}
		set 
			{
			fields[ IROUNDTOOPT ] = value;
			}
		}
	
	public int iRoundingGLAccountID
		{
		get
			{
			return (int) fields[ IROUNDINGGLACCOUNTID ];
			}
		set 
			{
			fields[ IROUNDINGGLACCOUNTID ] = value;
			}
		}
	
	public bool bForceRep
		{
		get
			{
			return (bool) fields[ BFORCEREP ];
			}
		set 
			{
			fields[ BFORCEREP ] = value;
			}
		}
	
	public int iEFTSLayoutID
		{
		get
			{
			return (int) fields[ IEFTSLAYOUTID ];
			}
		set 
			{
			fields[ IEFTSLAYOUTID ] = value;
			}
		}
	
	/// <summary>
	/// Same null and length handling as AutoYN with a 100-character limit; 100 is accepted and 101
	/// throws.
	/// </summary>
	public string cEFTSPathOutFile
		{
		get
			{
			return (string) fields[ CEFTSPATHOUTFILE ];
			}
		set 
			{
			if (value == null)
				{
				value = String.Empty;
				}
			else if (value.Length > 100)
				{
				throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cEFTSPathOutFile' in table 'CliDef' accepts a maximum character length of 100." );					
				}
			fields[ CEFTSPATHOUTFILE ] = value;
			}
		}
	
	public int iDefaultTermID
		{
		get
			{
			return (int) fields[ IDEFAULTTERMID ];
			}
		set 
			{
			fields[ IDEFAULTTERMID ] = value;
			}
		}
	
	public bool bUseInsurance
		{
		get
			{
			return (bool) fields[ BUSEINSURANCE ];
			}
		set 
			{
			fields[ BUSEINSURANCE ] = value;
			}
		}
	
	public bool bForceAuthorisedBy
		{
		get
			{
			return (bool) fields[ BFORCEAUTHORISEDBY ];
			}
		set 
			{
			fields[ BFORCEAUTHORISEDBY ] = value;
			}
		}
	
	public bool bForceClaimNumber
		{
		get
			{
			return (bool) fields[ BFORCECLAIMNUMBER ];
			}
		set 
			{
			fields[ BFORCECLAIMNUMBER ] = value;
			}
		}
	
	public bool bForcePolicyNumber
		{
		get
			{
			return (bool) fields[ BFORCEPOLICYNUMBER ];
			}
		set 
			{
			fields[ BFORCEPOLICYNUMBER ] = value;
			}
		}
	
	public bool bForceIncidentDate
		{
		get
			{
			return (bool) fields[ BFORCEINCIDENTDATE ];
			}
		set 
			{
			fields[ BFORCEINCIDENTDATE ] = value;
			}
		}
	
	public bool bForceExcessAccName
		{
		get
			{
			return (bool) fields[ BFORCEEXCESSACCNAME ];
			}
		set 
			{
			fields[ BFORCEEXCESSACCNAME ] = value;
			}
		}
	
	public bool bForceExcessAccCont1
		{
		get
			{
			return (bool) fields[ BFORCEEXCESSACCCONT1 ];
			}
		set 
			{
			fields[ BFORCEEXCESSACCCONT1 ] = value;
			}
		}
	
	public bool bForceExcessAccCont2
		{
		get
			{
			return (bool) fields[ BFORCEEXCESSACCCONT2 ];
			}
		set 
			{
			fields[ BFORCEEXCESSACCCONT2 ] = value;
			}
		}
	
	public int iExcessCustomerId
		{
		get
			{
			return (int) fields[ IEXCESSCUSTOMERID ];
			}
		set 
			{
			fields[ IEXCESSCUSTOMERID ] = value;
			}
		}
	
	public int iExcessInvoiceTaxTypeId
		{
		get
			{
			return (int) fields[ IEXCESSINVOICETAXTYPEID ];
			}
		set 
			{
			fields[ IEXCESSINVOICETAXTYPEID ] = value;
			}
		}
	
	public int iRevProfitAcc
		{
		get
			{
			return (int) fields[ IREVPROFITACC ];
			}
		set 
			{
			fields[ IREVPROFITACC ] = value;
			}
		}
	
	public int iRevLossAcc
		{
		get
			{
			return (int) fields[ IREVLOSSACC ];
			}
		set 
			{
			fields[ IREVLOSSACC ] = value;
			}
		}
	
	public int iProvForRevAcc
		{
		get
			{
			return (int) fields[ IPROVFORREVACC ];
			}
		set 
			{
			fields[ IPROVFORREVACC ] = value;
			}
		}
	
	public bool bApplyDiscountToACs
		{
		get
			{
			return (bool) fields[ BAPPLYDISCOUNTTOACS ];
			}
		set 
			{
			fields[ BAPPLYDISCOUNTTOACS ] = value;
			}
		}
	
	public bool bStatementRun
		{
		get
			{
			return (bool) fields[ BSTATEMENTRUN ];
			}
		set 
			{
			fields[ BSTATEMENTRUN ] = value;
			}
		}
	
	public bool bStatementsAutoNumbers
		{
		get
			{
			return (bool) fields[ BSTATEMENTSAUTONUMBERS ];
			}
		set 
			{
			fields[ BSTATEMENTSAUTONUMBERS ] = value;
			}
		}
	
	public int iStatementPadLength
		{
		get
			{
			return (int) fields[ ISTATEMENTPADLENGTH ];
			}
		set 
			{
			fields[ ISTATEMENTPADLENGTH ] = value;
			}
		}
	
	public bool bStatementUniqueNumber
		{
		get
			{
			return (bool) fields[ BSTATEMENTUNIQUENUMBER ];
			}
		set 
			{
			fields[ BSTATEMENTUNIQUENUMBER ] = value;
			}
		}
	
	public bool bForceStatementReference
		{
		get
			{
			return (bool) fields[ BFORCESTATEMENTREFERENCE ];
			}
		set 
			{
			fields[ BFORCESTATEMENTREFERENCE ] = value;
			}
		}
	
	/// <summary>
	/// Same null and length handling with a 20-character limit; a 21-character prefix throws and
	/// leaves the field unchanged.
	/// </summary>
	public string cStatementPrefix
		{
		get
			{
			return (string) fields[ CSTATEMENTPREFIX ];
			}
		set 
			{
			if (value == null)
				{
				value = String.Empty;
				}
			else if (value.Length > 20)
				{
				throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cStatementPrefix' in table 'CliDef' accepts a maximum character length of 20." );					
				}
			fields[ CSTATEMENTPREFIX ] = value;
			}
		}
	
	public bool bMBIgnoreServiceonAllocs
		{
		get
			{
			return (bool) fields[ BMBIGNORESERVICEONALLOCS ];
			}
		set 
			{
			fields[ BMBIGNORESERVICEONALLOCS ] = value;
			}
		}
	
	/// <summary>
	/// Branch column named in the constructor as branchIDFieldName; unlike the created and modified
	/// audit columns below it has a setter.
	/// </summary>
	public int CliDef_iBranchID
		{
		get
			{
			return (int) fields[ CLIDEF_IBRANCHID ];
			}
		set 
			{
			fields[ CLIDEF_IBRANCHID ] = value;
			}
		}
	
	/// <summary>
	/// Audit columns have getters only, so callers cannot change them through this class; Insert
	/// and Update still include them when they appear in writableFields or modifiedFields.
	/// </summary>
	public DateTime CliDef_dCreatedDate
		{
		get
			{
			if( fields[CLIDEF_DCREATEDDATE] == System.DBNull.Value )
				{
				return Defaults.NullDate;
				}
			else
				{
				return (DateTime) fields[ CLIDEF_DCREATEDDATE ];
				}
			}
		}
	
	public DateTime CliDef_dModifiedDate
		{
		get
			{
			if( fields[CLIDEF_DMODIFIEDDATE] == System.DBNull.Value )
				{
				return Defaults.NullDate;
				}
			else
				{
				return (DateTime) fields[ CLIDEF_DMODIFIEDDATE ];
				}
			}
		}
	
	public int CliDef_iCreatedBranchID
		{
		get
			{
			return (int) fields[ CLIDEF_ICREATEDBRANCHID ];
			}
		}
	
	public int CliDef_iModifiedBranchID
		{
		get
			{
			return (int) fields[ CLIDEF_IMODIFIEDBRANCHID ];
			}
		}
	
	public int CliDef_iCreatedAgentID
		{
		get
			{
			return (int) fields[ CLIDEF_ICREATEDAGENTID ];
			}
		}
	
	public int CliDef_iModifiedAgentID
		{
		get
			{
			return (int) fields[ CLIDEF_IMODIFIEDAGENTID ];
			}
		}
	
	public bool bUseQuickEntry
		{
		get
			{
			return (bool) fields[ BUSEQUICKENTRY ];
			}
		set 
			{
			fields[ BUSEQUICKENTRY ] = value;
			}
		}
	#endregion
	
	#region ICacheable methods
	
	/// <summary>
	/// Returns an independent copy for caching: the shallow copy gets its own field manager so
	/// edits to one object do not show up in the other.
	/// </summary>
	public override object Clone()
		{
		// MemberwiseClone copies references, so at this point the copy still shares the original's
		// fieldManager.
		DBCliDef	rv	= MemberwiseClone() as DBCliDef;
		// Replacing the shared manager with a clone is what separates the two objects' field
		// values.
		rv.fieldManager = (FieldCollectionManager) fieldManager.Clone();
		// Runs on the copy after its manager is replaced, so the copy works from its own cloned
		// manager.
		rv.mapFieldManager();

		return rv;
		}
	
	
	#endregion
	}
}
