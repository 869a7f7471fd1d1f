/*
 * Maps one row of the _rtblCMDefaults table onto an in-memory record whose values live in field
 * collections keyed by the column-name constants. The constructor declares every column with a
 * default, Get fills those fields from the first row matching a where clause, and the typed
 * properties read and write them, with string setters enforcing column widths. Insert and Update
 * build parameterised SQL from the writable or modified field names, and Delete matches on the
 * read-only key fields. Every command uses the shared connection and joins the ambient transaction
 * when one is active. Static helpers return a single key or a DataTable without creating a record.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for one customer-management defaults row. Values are not held in typed
	/// members but in the fields, readOnlyFields, writableFields and modifiedFields collections set
	/// up by the field manager.
	/// </summary>
	internal class DBCMDefaults : RecordWrapperBase, ICacheable
	{

		#region Constructors

		/// <summary>
		/// Declares every column before any row is read, so the property getters can cast their
		/// field even on a record that was never loaded.
		/// </summary>
		public DBCMDefaults() 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMDefaults");

			// Each default matches the property type that later casts it: ints start at 0, flags
			// at false and strings at string.Empty. For example, a fresh record returns 0 from
			// iOverDueColor rather than throwing on a null cast.
			fieldManager.Declare( IDCMDEFAULTS, 0 );
			fieldManager.Declare( IPEOPLEFILTERSTLENGTH, 0 );
			fieldManager.Declare( BAUTOCONTRACTS, false );
			fieldManager.Declare( VCONTRACTPREFIX, string.Empty );
			fieldManager.Declare( ICONTRACTPADLENGTH, 0 );
			fieldManager.Declare( ICONTRACTFILTERSTLENGTH, 0 );
			fieldManager.Declare( VKBPREFIX, string.Empty );
			fieldManager.Declare( IKBPADLENGTH, 0 );
			fieldManager.Declare( VINCIDENTPREFIX, string.Empty );
			fieldManager.Declare( IINCIDENTPADLENGTH, 0 );
			fieldManager.Declare( BINCDEFAGENTNAME, false );
			fieldManager.Declare( BINCDISPCUSTNOTES, false );
			fieldManager.Declare( VDOCSTOREPATH, string.Empty );
			fieldManager.Declare( BRESTRICTAGENTS, false );
			fieldManager.Declare( BRESTRICTINACTIVEAGENTS, false );
			fieldManager.Declare( BCOLORCODEOVERDUEDATE, false );
			fieldManager.Declare( IOVERDUECOLOR, 0 );
			fieldManager.Declare( BSPELLCHECK, false );
			fieldManager.Declare( BAUTOINCIDENTS, false );
			fieldManager.Declare( BAUTOKB, false );
			fieldManager.Declare( IDUEDATEINCREMENT, 0 );
			fieldManager.Declare( IDUETIMEINCREMENT, 0 );
			fieldManager.Declare( BUSEEXPCONTRACTS, false );
			fieldManager.Declare( BUSEBLOCKEDCONTRACTS, false );
			fieldManager.Declare( BPOSTINCIDENTONHOLDCUST, false );
			fieldManager.Declare( BSFAOPPORTUNITYAUTONUM, false );
			fieldManager.Declare( CSFAOPPORTUNITYNEXTNUM, string.Empty );
			fieldManager.Declare( ISFAOPPORTUNITYPADTO, 0 );
			fieldManager.Declare( CSFAOPPORTUNITYPREFIX, string.Empty );
			fieldManager.Declare( IDEFTOPPORTUNITYINCIDENTTYPEID, 0 );
			fieldManager.Declare( BSFAAPPLYAGENTFILTER, false );
			fieldManager.Declare( BSFAUSESALESORDERS, false );
			fieldManager.Declare( ISFAREOPENOPPSTATUSID, 0 );
			fieldManager.Declare( ISFAFILTERSTLENGTH, 0 );
			fieldManager.Declare( BAUTOEMAILASSIGNEDAGENT, false );
			fieldManager.Declare( IDOCUMENTFILTERSTLENGTH, 0 );
			fieldManager.Declare( BSOURCEDOCLINKED, false );
			fieldManager.Declare( ISOURCEDOCLINKDISPLAY, 0 );
			fieldManager.Declare( _RTBLCMDEFAULTS_IBRANCHID, 0 );
			// The dates start at Defaults.NullDate rather than DateTime.MinValue, because Insert
			// and Update send exactly that value to the database as DBNull.
			fieldManager.Declare( _RTBLCMDEFAULTS_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RTBLCMDEFAULTS_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RTBLCMDEFAULTS_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _RTBLCMDEFAULTS_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _RTBLCMDEFAULTS_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _RTBLCMDEFAULTS_IMODIFIEDAGENTID, 0 );
			// The key is declared a second time with an extra true argument. Both the idCMDefaults
			// property and Delete read the key through readOnlyFields, so the key has to end up in
			// that collection.
			fieldManager.Declare( IDCMDEFAULTS, 0, true );

			// Stores the table name and names the branch column declared above on the base record.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLCMDEFAULTS_IBRANCHID;
		}


		#endregion Constructors


		#region Constants

		/// <summary>
		/// These constants serve three roles: column names in the generated SQL, parameter names
		/// once prefixed with "@", and keys into the field collections. Renaming one changes all
		/// three at once.
		/// </summary>
		public const string TABLENAME = "_rtblCMDefaults";
		public const string IDCMDEFAULTS = "idCMDefaults";
		public const string IPEOPLEFILTERSTLENGTH = "iPeopleFilterStLength";
		public const string BAUTOCONTRACTS = "bAutoContracts";
		public const string VCONTRACTPREFIX = "vContractPrefix";
		public const string ICONTRACTPADLENGTH = "iContractPadLength";
		public const string ICONTRACTFILTERSTLENGTH = "iContractFilterStLength";
		public const string VKBPREFIX = "vKBPrefix";
		public const string IKBPADLENGTH = "iKBPadLength";
		public const string VINCIDENTPREFIX = "vIncidentPrefix";
		public const string IINCIDENTPADLENGTH = "iIncidentPadLength";
		public const string BINCDEFAGENTNAME = "bIncDefAgentName";
		public const string BINCDISPCUSTNOTES = "bIncDispCustNotes";
		public const string VDOCSTOREPATH = "vDocStorePath";
		public const string BRESTRICTAGENTS = "bRestrictAgents";
		public const string BRESTRICTINACTIVEAGENTS = "bRestrictInActiveAgents";
		public const string BCOLORCODEOVERDUEDATE = "bColorCodeOverDueDate";
		public const string IOVERDUECOLOR = "iOverDueColor";
		public const string BSPELLCHECK = "bSpellCheck";
		public const string BAUTOINCIDENTS = "bAutoIncidents";
		public const string BAUTOKB = "bAutoKB";
		public const string IDUEDATEINCREMENT = "iDueDateIncrement";
		public const string IDUETIMEINCREMENT = "iDueTimeIncrement";
		public const string BUSEEXPCONTRACTS = "bUseExpContracts";
		public const string BUSEBLOCKEDCONTRACTS = "bUseBlockedContracts";
		public const string BPOSTINCIDENTONHOLDCUST = "bPostIncidentOnHoldCust";
		public const string BSFAOPPORTUNITYAUTONUM = "bSFAOpportunityAutoNum";
		public const string CSFAOPPORTUNITYNEXTNUM = "cSFAOpportunityNextNum";
		public const string ISFAOPPORTUNITYPADTO = "iSFAOpportunityPadTo";
		public const string CSFAOPPORTUNITYPREFIX = "cSFAOpportunityPrefix";
		public const string IDEFTOPPORTUNITYINCIDENTTYPEID = "iDeftOpportunityIncidentTypeID";
		public const string BSFAAPPLYAGENTFILTER = "bSFAApplyAgentFilter";
		public const string BSFAUSESALESORDERS = "bSFAUseSalesOrders";
		public const string ISFAREOPENOPPSTATUSID = "iSFAReopenOppStatusID";
		public const string ISFAFILTERSTLENGTH = "iSFAFilterStLength";
		public const string BAUTOEMAILASSIGNEDAGENT = "bAutoEmailAssignedAgent";
		public const string IDOCUMENTFILTERSTLENGTH = "iDocumentFilterStLength";
		public const string BSOURCEDOCLINKED = "bSourceDocLinked";
		public const string ISOURCEDOCLINKDISPLAY = "iSourceDocLinkDisplay";
		public const string _RTBLCMDEFAULTS_IBRANCHID = "_rtblCMDefaults_iBranchID";
		public const string _RTBLCMDEFAULTS_DCREATEDDATE = "_rtblCMDefaults_dCreatedDate";
		public const string _RTBLCMDEFAULTS_DMODIFIEDDATE = "_rtblCMDefaults_dModifiedDate";
		public const string _RTBLCMDEFAULTS_ICREATEDBRANCHID = "_rtblCMDefaults_iCreatedBranchID";
		public const string _RTBLCMDEFAULTS_IMODIFIEDBRANCHID = "_rtblCMDefaults_iModifiedBranchID";
		public const string _RTBLCMDEFAULTS_ICREATEDAGENTID = "_rtblCMDefaults_iCreatedAgentID";
		public const string _RTBLCMDEFAULTS_IMODIFIEDAGENTID = "_rtblCMDefaults_iModifiedAgentID";

		#endregion Constants 


		#region Static Methods

		/// <summary>
		/// Rejects a key of 0 before any query is run. For any other key, the record is either
		/// filled or Get throws a not-found exception, so a returned record is always populated.
		/// </summary>
		public static DBCMDefaults GetRecord( int idCMDefaults )
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMDefaults from PK");
			if ( idCMDefaults == 0 )
				throw new EvolutionDatabaseException("Cannot instantiate CMDefaults with idCMDefaults == 0");

			DBCMDefaults dBCMDefaults =  new DBCMDefaults();

			dBCMDefaults.Get(idCMDefaults);
			return dBCMDefaults;
		}

		public override void Get(int idCMDefaults)
		{
			string criteria = null;
			// The integer is formatted straight into the clause. For example, 42 becomes
			// "idCMDefaults = 42", which the string overload then appends after "where".
			criteria = string.Format(@"
				idCMDefaults = {0} 
			", idCMDefaults);

			Get(criteria);
		}

		/// <summary>
		/// Appends the caller's criteria verbatim after "where ", so criteria must be a complete
		/// SQL condition on this table's columns. Because "top 1" has no order by, the row chosen
		/// when several rows match is whichever the server returns first.
		/// </summary>
		public override void Get(string criteria) 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCMDefaults");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblCMDefaults] where ", 
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty criteria would leave the statement ending in a bare "where", so it is
			// rejected here with a clearer message.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblCMDefaults record without criteria");

			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblCMDefaults) cannot be retrieved: database connection has not been initialised.");

			// Opens the shared connection only if it is closed and never closes it afterwards,
			// leaving it open for the next command.
			if (conn.State == ConnectionState.Closed)
			    conn.Open();

			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command is enlisted in it, so every method here attaches
			// DatabaseContext.DBTransaction when it is set.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing. Otherwise the open reader would block later
			// commands on the same shared connection.
			if (!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("CMDefaults record with '{0}' was not found.", criteria.Trim());
			}
			
			// The finally block closes the reader even when readFields throws partway through the
			// row.
			try
			{
				rdr.Read();
				readFields(rdr);			
			}
			finally
			{
				rdr.Close();
			}
		}


		// -------------------------------------------------------------
		/// <summary>
		/// Gets the ID of the first _rtblCMDefaults matching the filter criteria provided.
		/// </summary>
		/// <param name="criteria">Record filter criteria. (The sql "where" is already provided)</param>
		/// <returns>id or -1</returns>
		// -------------------------------------------------------------
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria) 
		{
			// Passing empty joins and order yields a plain filtered lookup. An empty criteria is
			// allowed here and returns the first row of the table.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Builds a query against the table under the alias "core", so filters and order can
		/// qualify columns as core.x when joins add other tables. For example, ("",
		/// "core.iSFAFilterStLength &gt; 3", "idCMDefaults desc") gives "select top 1 idCMDefaults
		/// from [_rtblCMDefaults] core where core.iSFAFilterStLength &gt; 3 order by idCMDefaults
		/// desc".
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCMDefaults");
			
			SqlConnection conn = dbConn;
			// Both filters and order have their Length read, so callers must pass string.Empty
			// rather than null for parts they do not need.
			SqlCommand cmd = new SqlCommand("select top 1 idCMDefaults " +
				"from [_rtblCMDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), conn);
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object id = null;
											
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no row, which is mapped to -1.
			// Otherwise the boxed int from the key column is unboxed directly.
			id = cmd.ExecuteScalar();
			if (id == null)
				return -1;
			else 
				return (int)id;
		}




		// -------------------------------------------------------------
		/// <summary>
		/// Gets all _rtblCMDefaults that meet the filter criteria.
		/// </summary>
		/// <param name="joins">Table names to left join onto the default _rtblCMDefaults table.</param>
		/// <param name="filters">Record filter criteria. (The sql "where" is already provided)</param>
		/// <returns>DataTable containing _rtblCMDefaults records.</returns>
		// -------------------------------------------------------------
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Uses no order by, so the row order in the returned table is whatever the server
			// produces.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Uses the same joins, filters and order composition as GetID, but selects every column.
		/// When joins are given, columns of the joined tables also appear in the result.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCMDefaults");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * " +
				"from [_rtblCMDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// There is no explicit open here, because SqlDataAdapter.Fill opens a closed
			// connection itself and closes it again afterwards. A connection that was already open
			// is left open.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dataTable = new DataTable();

			da.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// Fill builds the DataTable's columns from the result set. If no row matches, the
			// table comes back with columns but no rows.
			da.Fill(dataTable);
		
			return dataTable;
		}

		#endregion Static Methods


		#region Methods

		/// <summary>
		/// Inserts every writable field in one statement and then reads back the generated key. The
		/// key column is not in writableFields, so the database assigns it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Inserting into _rtblCMDefaults");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			// The column list and the values list are built in two passes over the same
			// writableFields enumeration. Their positions therefore line up, for example "(\n\t
			// bAutoKB\n\t,iKBPadLength\n)" against "(\n\t @bAutoKB\n\t,@iKBPadLength\n)".
			sql.Append("insert into [_rtblCMDefaults] (\n");

			bool isFirstField = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				// isFirstField suppresses the leading comma on the first name only. Every later
				// name is prefixed with a comma.
				if (isFirstField)
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(fieldName + "\n");
				isFirstField = false;
			}

			sql.Append(")\nvalues (\n");

			isFirstField = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (isFirstField)
					sql.Append("\t @");
				else
					sql.Append("\t,@");

				sql.Append(fieldName + "\n");
				isFirstField = false;
			}

			// scope_identity() runs in the same batch, so it returns the identity generated by
			// this insert and not one produced by a trigger or by another session.
			sql.Append(")\nselect scope_identity() ");


            cmd.CommandText = sql.ToString();
		    
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The NullDate sentinel is sent as DBNull, so an unset created or modified date is
				// stored as NULL. The date getters turn that NULL back into NullDate when the row
				// is read.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName]==Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblCMDefaults) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// scope_identity() returns a numeric value, not an int, so Convert.ToInt32 is used
			// instead of a cast. The new key is written back onto the record, and a later Update
			// or Delete targets the inserted row.
			rawFields[IDCMDEFAULTS] = Convert.ToInt32(cmd.ExecuteScalar());
		}


		/// <summary>
		/// Writes only the fields in modifiedFields and keys the update on idCMDefaults.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Updating _rtblCMDefaults");
			
			// Returns before touching the connection when nothing has changed, so an unmodified
			// record causes no round trip and no "no records affected" error.
			if (modifiedFields.Count == 0)
				return;
		
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_rtblCMDefaults] set\n");

			bool isFirstField = true;
			// Each changed field becomes one "name = @name" assignment. For example, changing
			// bSpellCheck and iOverDueColor gives "set\n\t bSpellCheck =
			// @bSpellCheck\n\t,iOverDueColor = @iOverDueColor\nwhere idCMDefaults =
			// @idCMDefaults".
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (isFirstField)
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(fieldName + " = @" + fieldName + "\n");
				isFirstField = false;
			}

			sql.Append("where ");
			sql.Append("idCMDefaults = @idCMDefaults\n");

			cmd.CommandText = sql.ToString();

			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// Applies the same NullDate-to-DBNull mapping as Insert, so a cleared date
				// round-trips as NULL.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName]==Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key value is bound separately from the changed fields, and the where clause
			// always refers to it.
			cmd.Parameters.AddWithValue("@idCMDefaults", fields[IDCMDEFAULTS]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			   
			if (conn.State == ConnectionState.Closed)
			    conn.Open();

			// When OutputSqlToStream is set, the command is handed to the stream instead of being
			// run. In that case the row-count check below is skipped as well.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			} ;
		}

		
		/// <summary>
		/// Deletes the loaded row by matching every read-only field, which includes the key.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _rtblCMDefaults");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_rtblCMDefaults] where ");

			bool isFirstField = true;
			// The read-only field names are joined with "and". With only the key, the result is
			// "delete from [_rtblCMDefaults] where idCMDefaults = @idCMDefaults".
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if (!isFirstField)
					sql.Append("\n\t and ");

				sql.Append( fieldName + " = @" + fieldName + "\n");
				isFirstField = false;
			}

			cmd.CommandText = sql.ToString();

			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Values are bound exactly as stored, with no NullDate conversion, because only
				// the read-only match fields are used here.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Follows the same rule as Update: commands are streamed instead of executed when
			// OutputSqlToStream is set. Otherwise, zero deleted rows raises an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			} ;
		}


		// -------------------------------------------------------------
		/// <summary>
		/// Deletes _rtblCMDefaults from the database.
		/// </summary>
		/// <param name="idCMDefaults">Primary key for _rtblCMDefaults.</param>
		// -------------------------------------------------------------
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idCMDefaults)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _rtblCMDefaults");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			cmd.CommandText = @"delete from [_rtblCMDefaults] 
				where idCMDefaults = @idCMDefaults ";

			cmd.Parameters.AddWithValue("@idCMDefaults", idCMDefaults);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// A key that matches no row causes an exception, the same as a zero-row Update.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			} ;
		}

		#endregion Methods


		#region Property methods

		/// <summary>
		/// Reads and writes through readOnlyFields rather than fields, the collection that Delete
		/// builds its where clause from.
		/// </summary>
		public int idCMDefaults
		{

			get
			{
				return (int) readOnlyFields[IDCMDEFAULTS];
			}

			set 
			{
				readOnlyFields[IDCMDEFAULTS] = value;
			}
		}

		public int iPeopleFilterStLength
		{

			get
			{
				// Each int getter unboxes the stored object with a direct cast, so the field must
				// hold a boxed int. Any other numeric type would throw an InvalidCastException.
				return (int) fields[IPEOPLEFILTERSTLENGTH];
			}

			set 
			{
				fields[IPEOPLEFILTERSTLENGTH] = value;
			}
		}

		public bool bAutoContracts
		{

			get
			{
				// Flag getters unbox a stored bool in the same way. The false default declared in
				// the constructor keeps the getter working before a row is loaded.
				return (bool) fields[BAUTOCONTRACTS];
			}

			set 
			{
				fields[BAUTOCONTRACTS] = value;
			}
		}

		public string vContractPrefix
		{

			get
			{
				return (string) fields[VCONTRACTPREFIX];
			}

			// A null value is stored as string.Empty and returns early. Values longer than 25
			// characters throw before the field is touched, while exactly 25 is accepted. For
			// example, a 26-character prefix leaves the old value in place.
			set 
			{
				if (value==null)
				{
					fields[VCONTRACTPREFIX] = string.Empty;
					return;
				}
				else if (value.Length>25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'vContractPrefix' in table '_rtblCMDefaults' accepts a maximum character length of 25.");
				fields[VCONTRACTPREFIX] = value;
			}
		}

		public int iContractPadLength
		{

			get
			{
				return (int) fields[ICONTRACTPADLENGTH];
			}

			set 
			{
				fields[ICONTRACTPADLENGTH] = value;
			}
		}

		public int iContractFilterStLength
		{

			get
			{
				return (int) fields[ICONTRACTFILTERSTLENGTH];
			}

			set 
			{
				fields[ICONTRACTFILTERSTLENGTH] = value;
			}
		}

		public string vKBPrefix
		{

			get
			{
				return (string) fields[VKBPREFIX];
			}

			// Applies the same null-to-empty rule and 25-character limit as vContractPrefix,
			// checked before the value reaches the database.
			set 
			{
				if (value==null)
				{
					fields[VKBPREFIX] = string.Empty;
					return;
				}
				else if (value.Length>25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'vKBPrefix' in table '_rtblCMDefaults' accepts a maximum character length of 25.");
				fields[VKBPREFIX] = value;
			}
		}

		public int iKBPadLength
		{

			get
			{
				return (int) fields[IKBPADLENGTH];
			}

			set 
			{
				fields[IKBPADLENGTH] = value;
			}
		}

		public string vIncidentPrefix
		{

			get
			{
				return (string) fields[VINCIDENTPREFIX];
			}

			// Applies the same 25-character check, and null is again stored as string.Empty. The
			// database therefore never receives a NULL for this column from this property.
			set 
			{
				if (value==null)
				{
					fields[VINCIDENTPREFIX] = string.Empty;
					return;
				}
				else if (value.Length>25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'vIncidentPrefix' in table '_rtblCMDefaults' accepts a maximum character length of 25.");
				fields[VINCIDENTPREFIX] = value;
			}
		}

		public int iIncidentPadLength
		{

			get
			{
				return (int) fields[IINCIDENTPADLENGTH];
			}

			set 
			{
				fields[IINCIDENTPADLENGTH] = value;
			}
		}

		public bool bIncDefAgentName
		{

			get
			{
				return (bool) fields[BINCDEFAGENTNAME];
			}

			set 
			{
				fields[BINCDEFAGENTNAME] = value;
			}
		}

		public bool bIncDispCustNotes
		{

			get
			{
				return (bool) fields[BINCDISPCUSTNOTES];
			}

			set 
			{
				fields[BINCDISPCUSTNOTES] = value;
			}
		}

		public string vDocStorePath
		{

			get
			{
				return (string) fields[VDOCSTOREPATH];
			}

			// This column allows up to 256 characters instead of 25. A null path is stored as
			// string.Empty.
			set 
			{
				if (value==null)
				{
					fields[VDOCSTOREPATH] = string.Empty;
					return;
				}
				else if (value.Length>256)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'vDocStorePath' in table '_rtblCMDefaults' accepts a maximum character length of 256.");
				fields[VDOCSTOREPATH] = value;
			}
		}

		public bool bRestrictAgents
		{

			get
			{
				return (bool) fields[BRESTRICTAGENTS];
			}

			set 
			{
				fields[BRESTRICTAGENTS] = value;
			}
		}

		public bool bRestrictInActiveAgents
		{

			get
			{
				return (bool) fields[BRESTRICTINACTIVEAGENTS];
			}

			set 
			{
				fields[BRESTRICTINACTIVEAGENTS] = value;
			}
		}

		public bool bColorCodeOverDueDate
		{

			get
			{
				return (bool) fields[BCOLORCODEOVERDUEDATE];
			}

			set 
			{
				fields[BCOLORCODEOVERDUEDATE] = value;
			}
		}

		public int iOverDueColor
		{

			get
			{
				return (int) fields[IOVERDUECOLOR];
			}

			set 
			{
				fields[IOVERDUECOLOR] = value;
			}
		}

		public bool bSpellCheck
		{

			get
			{
				return (bool) fields[BSPELLCHECK];
			}

			set 
			{
				fields[BSPELLCHECK] = value;
			}
		}

		public bool bAutoIncidents
		{

			get
			{
				return (bool) fields[BAUTOINCIDENTS];
			}

			set 
			{
				fields[BAUTOINCIDENTS] = value;
			}
		}

		public bool bAutoKB
		{

			get
			{
				return (bool) fields[BAUTOKB];
			}

			set 
			{
				fields[BAUTOKB] = value;
			}
		}

		public int iDueDateIncrement
		{

			get
			{
				return (int) fields[IDUEDATEINCREMENT];
			}

			set 
			{
				fields[IDUEDATEINCREMENT] = value;
			}
		}

		public int iDueTimeIncrement
		{

			get
			{
				return (int) fields[IDUETIMEINCREMENT];
			}

			set 
			{
				fields[IDUETIMEINCREMENT] = value;
			}
		}

		public bool bUseExpContracts
		{

			get
			{
				return (bool) fields[BUSEEXPCONTRACTS];
			}

			set 
			{
				fields[BUSEEXPCONTRACTS] = value;
			}
		}

		public bool bUseBlockedContracts
		{

			get
			{
				return (bool) fields[BUSEBLOCKEDCONTRACTS];
			}

			set 
			{
				fields[BUSEBLOCKEDCONTRACTS] = value;
			}
		}

		public bool bPostIncidentOnHoldCust
		{

			get
			{
				return (bool) fields[BPOSTINCIDENTONHOLDCUST];
			}

			set 
			{
				fields[BPOSTINCIDENTONHOLDCUST] = value;
			}
		}

		public bool bSFAOpportunityAutoNum
		{

			get
			{
				return (bool) fields[BSFAOPPORTUNITYAUTONUM];
			}

			set 
			{
				fields[BSFAOPPORTUNITYAUTONUM] = value;
			}
		}

		public string cSFAOpportunityNextNum
		{

			get
			{
				return (string) fields[CSFAOPPORTUNITYNEXTNUM];
			}

			// The next opportunity number is held as a string limited to 15 characters, not as an
			// int. Any arithmetic on it is left to the caller.
			set 
			{
				if (value==null)
				{
					fields[CSFAOPPORTUNITYNEXTNUM] = string.Empty;
					return;
				}
				else if (value.Length>15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSFAOpportunityNextNum' in table '_rtblCMDefaults' accepts a maximum character length of 15.");
				fields[CSFAOPPORTUNITYNEXTNUM] = value;
			}
		}

		public int iSFAOpportunityPadTo
		{

			get
			{
				return (int) fields[ISFAOPPORTUNITYPADTO];
			}

			set 
			{
				fields[ISFAOPPORTUNITYPADTO] = value;
			}
		}

		public string cSFAOpportunityPrefix
		{

			get
			{
				return (string) fields[CSFAOPPORTUNITYPREFIX];
			}

			// Same null handling and 25-character limit as the other prefix setters.
			set 
			{
				if (value==null)
				{
					fields[CSFAOPPORTUNITYPREFIX] = string.Empty;
					return;
				}
				else if (value.Length>25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSFAOpportunityPrefix' in table '_rtblCMDefaults' accepts a maximum character length of 25.");
				fields[CSFAOPPORTUNITYPREFIX] = value;
			}
		}

		public int iDeftOpportunityIncidentTypeID
		{

			get
			{
				return (int) fields[IDEFTOPPORTUNITYINCIDENTTYPEID];
			}

			set 
			{
				fields[IDEFTOPPORTUNITYINCIDENTTYPEID] = value;
			}
		}

		public bool bSFAApplyAgentFilter
		{

			get
			{
				return (bool) fields[BSFAAPPLYAGENTFILTER];
			}

			set 
			{
				fields[BSFAAPPLYAGENTFILTER] = value;
			}
		}

		public bool bSFAUseSalesOrders
		{

			get
			{
				return (bool) fields[BSFAUSESALESORDERS];
			}

			set 
			{
				fields[BSFAUSESALESORDERS] = value;
			}
		}

		public int iSFAReopenOppStatusID
		{

			get
			{
				return (int) fields[ISFAREOPENOPPSTATUSID];
			}

			set 
			{
				fields[ISFAREOPENOPPSTATUSID] = value;
			}
		}

		public int iSFAFilterStLength
		{

			get
			{
				return (int) fields[ISFAFILTERSTLENGTH];
			}

			set 
			{
				fields[ISFAFILTERSTLENGTH] = value;
			}
		}

		public bool bAutoEmailAssignedAgent
		{

			get
			{
				return (bool) fields[BAUTOEMAILASSIGNEDAGENT];
			}

			set 
			{
				fields[BAUTOEMAILASSIGNEDAGENT] = value;
			}
		}

		public int iDocumentFilterStLength
		{

			get
			{
				return (int) fields[IDOCUMENTFILTERSTLENGTH];
			}

			set 
			{
				fields[IDOCUMENTFILTERSTLENGTH] = value;
			}
		}

		public bool bSourceDocLinked
		{

			get
			{
				return (bool) fields[BSOURCEDOCLINKED];
			}

			set 
			{
				fields[BSOURCEDOCLINKED] = value;
			}
		}

		public int iSourceDocLinkDisplay
		{

			get
			{
				return (int) fields[ISOURCEDOCLINKDISPLAY];
			}

			set 
			{
				fields[ISOURCEDOCLINKDISPLAY] = value;
			}
		}

		public int _rtblCMDefaults_iBranchID
		{

			get
			{
				return (int) fields[_RTBLCMDEFAULTS_IBRANCHID];
			}

			// The branch id is writable like the other settings. This is the column named to the
			// base record as branchIDFieldName in the constructor.
			set 
			{
				fields[_RTBLCMDEFAULTS_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Has only a getter, so callers cannot set the created date through this class.
		/// </summary>
		public DateTime _rtblCMDefaults_dCreatedDate
		{

			// A NULL date read from the row comes back as Defaults.NullDate instead of DBNull.
			// Callers can therefore compare against one sentinel, which Insert and Update convert
			// back to NULL.
			get
			{
				if (fields[_RTBLCMDEFAULTS_DCREATEDDATE]==DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLCMDEFAULTS_DCREATEDDATE];
			}
		}

		public DateTime _rtblCMDefaults_dModifiedDate
		{

			get
			{
				if (fields[_RTBLCMDEFAULTS_DMODIFIEDDATE]==DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_RTBLCMDEFAULTS_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Audit ids expose only getters, and their values come from the row that Get reads.
		/// </summary>
		public int _rtblCMDefaults_iCreatedBranchID
		{
			get
			{
				return (int) fields[_RTBLCMDEFAULTS_ICREATEDBRANCHID];
			}
		}

		public int _rtblCMDefaults_iModifiedBranchID
		{
			get
			{
				return (int) fields[_RTBLCMDEFAULTS_IMODIFIEDBRANCHID];
			}
		}

		public int _rtblCMDefaults_iCreatedAgentID
		{
			get
			{
				return (int) fields[_RTBLCMDEFAULTS_ICREATEDAGENTID];
			}
		}

		public int _rtblCMDefaults_iModifiedAgentID
		{
			get
			{
				return (int) fields[_RTBLCMDEFAULTS_IMODIFIEDAGENTID];
			}
		}





		#endregion Property methods


		#region ICloneable Methods

		/// <summary>
		/// MemberwiseClone copies member references only, so the clone would otherwise share the
		/// original's field manager and, with it, the stored values. The manager is cloned and
		/// mapFieldManager is then called on the clone, so that editing one record does not change
		/// the other.
		/// </summary>
		public override Object Clone()
		{
			DBCMDefaults clone = (this.MemberwiseClone() as DBCMDefaults);
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion ICloneable Methods
	}
}
