/*
 * Maps single rows of the _rtblContracts table to an object whose column values are kept in field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a
 * default value. Get, Insert, Update and Delete each build SQL text from those declarations or
 * from caller text and run it on the shared connection, inside DatabaseContext.DBTransaction
 * whenever one is set. The static GetID and List overloads query the table without an instance.
 * The typed properties read and write the collections, which is how values move between callers
 * and the SQL statements.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// DBContracts.
	/// </summary>
	internal class DBContracts : RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary>
		/// Table name used by every statement here and handed to the base class in the constructor.
		/// </summary>
		public const string TABLENAME = "_rtblContracts";

		/// <summary>
		/// Column names serve both as keys into the field collections and, unchanged, as SQL column
		/// and parameter names, so each must match the database column exactly.
		/// </summary>
		public const string IDCONTRACTS = "idContracts";
		public const string CCONTRACTNUMBER = "cContractNumber";
		public const string IDEBTORID = "iDebtorID";
		public const string CCONTRACTNAME = "cContractName";
		public const string CCONTRACTREFERENCE = "cContractReference";
		public const string DCREATED = "dCreated";
		public const string DSTARTDATE = "dStartDate";
		public const string DENDDATE = "dEndDate";
		public const string IBILLTYPE = "iBillType";
		public const string ITIMEUNIT = "iTimeUnit";
		public const string FAMOUNT = "fAmount";
		public const string BBLOCK = "bBlock";
		public const string IINCIDENTTYPEID = "iIncidentTypeID";
		public const string BALLOWOVERRIDE = "bAllowOverride";
		public const string CINVOICE = "cInvoice";
		public const string IUNITSUSED = "iUnitsUsed";
		public const string IRECURRTRANSID = "iRecurrTransID";
		public const string BEXTENDENDDATE = "bExtendEndDate";
		/// <summary>
		/// These columns carry the table name as a prefix; from _RTBLCONTRACTS_DCREATEDDATE down,
		/// the properties below expose them through getters only.
		/// </summary>
		public const string _RTBLCONTRACTS_IBRANCHID = "_rtblContracts_iBranchID";
		public const string _RTBLCONTRACTS_DCREATEDDATE = "_rtblContracts_dCreatedDate";
		public const string _RTBLCONTRACTS_DMODIFIEDDATE = "_rtblContracts_dModifiedDate";
		public const string _RTBLCONTRACTS_ICREATEDBRANCHID = "_rtblContracts_iCreatedBranchID";
		public const string _RTBLCONTRACTS_IMODIFIEDBRANCHID = "_rtblContracts_iModifiedBranchID";
		public const string _RTBLCONTRACTS_ICREATEDAGENTID = "_rtblContracts_iCreatedAgentID";
		public const string _RTBLCONTRACTS_IMODIFIEDAGENTID = "_rtblContracts_iModifiedAgentID";

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the DBContracts class.
		/// </summary>
		public DBContracts()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Contracts");
			
			// The default given here sets the boxed type of each field, and the property getters
			// cast to that type, so a default of the wrong type (0 for a double column, for
			// example) would make the getter throw.
			fieldManager.Declare(IDCONTRACTS, 0);
			fieldManager.Declare(CCONTRACTNUMBER, string.Empty);
			fieldManager.Declare(IDEBTORID, 0);
			fieldManager.Declare(CCONTRACTNAME, string.Empty);
			fieldManager.Declare(CCONTRACTREFERENCE, string.Empty);
			// Dates start as Defaults.NullDate, which Insert and Update send to the database as
			// DBNull.
			fieldManager.Declare(DCREATED, Defaults.NullDate);
			fieldManager.Declare(DSTARTDATE, Defaults.NullDate);
			fieldManager.Declare(DENDDATE, Defaults.NullDate);
			fieldManager.Declare(IBILLTYPE, 0);
			fieldManager.Declare(ITIMEUNIT, 0);
			fieldManager.Declare(FAMOUNT, 0.0);
			fieldManager.Declare(BBLOCK, false);
			fieldManager.Declare(IINCIDENTTYPEID, 0);
			fieldManager.Declare(BALLOWOVERRIDE, false);
			fieldManager.Declare(CINVOICE, string.Empty);
			fieldManager.Declare(IUNITSUSED, 0);
			fieldManager.Declare(IRECURRTRANSID, 0);
			fieldManager.Declare(BEXTENDENDDATE, false);
			fieldManager.Declare(_RTBLCONTRACTS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCONTRACTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCONTRACTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with an extra true argument; the idContracts
			// property and the where clause of the instance Delete both read from readOnlyFields
			// rather than fields.
			fieldManager.Declare(IDCONTRACTS, 0, true);

			// Stored on the base class, together with the name of the branch column.
			tableName = DBContracts.TABLENAME;
			branchIDFieldName = DBContracts._RTBLCONTRACTS_IBRANCHID;			
		}

		#endregion

		#region Methods

		/// <summary>
		/// Static method to create and retrieve a single DBContracts object.
		/// </summary>
		/// <param name="idContracts"> idContracts PK.</param>
		/// <returns> DBContracts record.</returns>
		public static DBContracts GetRecord(int idContracts)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Contracts from PK");
			
			// A key of 0 is rejected before any database work.
			if (idContracts == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Contracts with idContracts == 0");

			// Get throws when no row matches, so a record returned from here has always been
			// filled from the database.
			DBContracts record = new DBContracts();
			record.Get(idContracts);	
			return record;
		}

		/// <summary>
		/// Gets a single record from (_rtblContracts).
		/// </summary>
		/// <param name="idContracts"> idContracts primary key db field.</param>
		public override void Get(int idContracts)
		{		
			string criteria = null;
	
			// The key is formatted into a where fragment and passed to the string overload; for 42
			// the final text is "select top 1 * from [_rtblContracts] where idContracts = 42" plus
			// whitespace.
			criteria = string.Format(@"
				idContracts = {0} 
			", idContracts);

			this.Get(criteria);
		}

		/// <summary>
		/// Gets a single record from (_rtblContracts).
		/// </summary>
		/// <param name="criteria"> criteria SQL where clause.</param>
		public override void Get(string criteria)
		{		
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblContracts");

			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand(
				@"select top 1 * from [_rtblContracts] where ", sqlConnection);

			// Datamanager-generated statement.
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty or null criteria would leave the statement ending in a bare "where", so they
			// are rejected before the connection is touched.
			if (criteria == null || criteria.Length == 0)
				throw new EvolutionException("Cannot retrieve _rtblContracts record without criteria");

			// The caller's text is appended unchanged and must be a complete boolean condition.
			sqlCommand.CommandText += criteria;

			if(sqlConnection == null)
				throw new EvolutionDatabaseException("Record (_rtblContracts) cannot be retrieved: database connection has not been initialised.");

			// Only a closed connection is opened here, and it stays open after the method returns.
			if(sqlConnection.State == ConnectionState.Closed)
				sqlConnection.Open();

			// Commands on a connection that has an open transaction must join it, which is why
			// every method here copies DatabaseContext.DBTransaction onto its command.
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow lets the provider stop after the first row, which matches the top 1 in the
			// statement.
			SqlDataReader dr = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);
			// A missing row closes the reader first, so the shared connection is left free for the
			// next command before the exception is thrown.
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("Contracts record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				dr.Read();	
				// readFields copies the current reader row into this record's fields.
				readFields(dr);
			}
			finally // Ensures a closed dr when exceptions occur in the readFields().
			{
				dr.Close();
			}	
		}

		/// <summary>
		/// Gets a single record's PK.
		/// </summary>
		/// <param name="criteria"> criteria SQL where clause.</param>
		/// <returns> Found ID or -1.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes no joins and no order, so only the filter shapes the query.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets a single record.
		/// </summary>
		/// <param name="joins">Any joins.</param>
		/// <param name="filters">The filters.  If left empty, this will return all records in table.</param>
		/// <param name="order">The order.</param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{		
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblContracts");		
			
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			// The table is given the alias core, so joins, filters and order can refer to its
			// columns as core.column; an empty filter gives no where clause and the first row of
			// the whole table.
			SqlCommand sqlCommand = new SqlCommand(
				@"select top 1 idContracts from [_rtblContracts] core "
				+ joins
				+ (filters.Length > 0 ? (" where " + filters) : string.Empty)
				+ (order.Length > 0 ? (" order by " + order) : string.Empty)
				, sqlConnection);

			// Datamanager-generated properties.
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(sqlConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null; 
			// A closed connection is opened and left open, as in Get.
			if(sqlConnection.State == ConnectionState.Closed)
				sqlConnection.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, and that case becomes -1.
			result = sqlCommand.ExecuteScalar();

			if (result == null)
				return -1;
			else
				return (int)result;
		}

		/// <summary>
		/// Gets a list of DBContracts objects.
		/// </summary>
		/// <param name="joins">Any joins.</param>
		/// <param name="filters">The filters.  If left empty, this will return all records in table.</param>
		/// <returns>A DataTable list.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Uses an empty order, so rows come back in whatever order the server returns them.
			return List(joins, filters, string.Empty);

		}
		/// <summary>
		/// Gets a list of DBContracts objects.
		/// </summary>
		/// <param name="joins">Any joins.</param>
		/// <param name="filters">The filters.  If left empty, this will return all records in table.</param>
		/// <param name="order">The order.</param>
		/// <returns>A DataTable list.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblContracts");
			
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			// Built the same way as in GetID, with the core alias, but selecting every column and
			// every matching row.
			SqlCommand sqlCommand = new SqlCommand(
				@"select * from [_rtblContracts] core "
				+ joins
				+ (filters.Length > 0 ? (" where " + filters) : string.Empty)
				+ (order.Length > 0 ? (" order by " + order) : string.Empty)
				, sqlConnection);

			// Datamanager-generated statement.
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The connection is not opened here; SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards.
			SqlDataAdapter sqlAdapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			sqlAdapter.SelectCommand = sqlCommand;
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			sqlAdapter.Fill(dt);

			return dt;
		}

		/// <summary>
		/// Inserts a record into (_rtblContracts).
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblContracts");
			
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);

			StringBuilder sql = new StringBuilder();
			// The column list and the values list both iterate writableFields.FieldNames, so
			// column n always lines up with parameter n; for columns a and b the statement reads
			// "insert into [_rtblContracts] ( a ,b ) values ( @a ,@b )".
			sql.Append("insert into [_rtblContracts] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{					
				if(first) sql.Append("\t ");	else	sql.Append("\t,");
				sql.Append(fieldName + "\n");	
				first = false;
			}

			sql.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{					
				if(first) sql.Append("\t @");	else	sql.Append("\t,@");
				sql.Append(fieldName + "\n");			
				first = false;
			}

			// The batch then selects scope_identity(), so the identity value created by this
			// insert comes back as the single scalar result.
			sql.Append(")\nselect scope_identity() ");
			sqlCommand.CommandText = sql.ToString();

			foreach(string fieldName in writableFields.FieldNames)
			{					
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so the database stores
				// a real NULL instead of that placeholder date.
				if (this.fields[fieldName] is DateTime && ((DateTime)this.fields[fieldName]) == Defaults.NullDate)
					sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					sqlCommand.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			// Datamanager-generated execution code.	
			if(sqlConnection == null)
				throw new EvolutionDatabaseException("Record (_rtblContracts) cannot be inserted: database connection has not been initialised.");

			if(sqlConnection.State == ConnectionState.Closed)
				sqlConnection.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, which Convert.ToInt32 turns into the new
			// key; the key is stored in rawFields.
			rawFields[IDCONTRACTS] = System.Convert.ToInt32(sqlCommand.ExecuteScalar());
		}

		/// <summary>
		/// Updates a record in (_rtblContracts).
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblContracts");

			// There's nothing to update!
			if(this.modifiedFields.Count == 0)
				return;

			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection sqlConnection = DatabaseContext.DBConnection;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			StringBuilder sql = new StringBuilder();
			// Only columns in modifiedFields go into the set clause, so unchanged columns keep
			// their database values; for a changed cContractName the statement reads "update
			// [_rtblContracts] set cContractName = @cContractName where idContracts =
			// @idContracts".
			sql.Append("update [_rtblContracts] set\n");
			bool first = true;

			foreach(string fieldName in this.modifiedFields.FieldNames)
			{					
				if(first) sql.Append("\t ");	else	sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			sql.Append("where ");
			sql.Append("idContracts = @idContracts\n");

			sqlCommand.CommandText = sql.ToString();

			foreach(string fieldName in this.modifiedFields.FieldNames)
			{	
				// The same NullDate-to-DBNull rule as Insert applies to each changed date.
				if (this.fields[fieldName] is DateTime && ((DateTime)this.fields[fieldName]) == Defaults.NullDate)
					sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					sqlCommand.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			// The key parameter is added separately from the modified fields, so the where clause
			// is satisfied even when the key itself was not changed.
			sqlCommand.Parameters.AddWithValue("@idContracts", this.fields[IDCONTRACTS]);

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			if(sqlConnection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(sqlConnection.State == ConnectionState.Closed)
				sqlConnection.Open();	
						
			// When OutputSqlToStream is set the command is handed to Defaults.AddCommandToStream
			// rather than run here, and the zero-rows check is skipped.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
				if(sqlCommand.ExecuteNonQuery() == 0)
				{
					// Zero affected rows means no row had this key, and that case is raised as an
					// error rather than ignored.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Deletes a record in (_rtblContracts).
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()	
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblContracts");

			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			StringBuilder sql = new StringBuilder();
			// Every read-only field adds one condition, joined with "and", so the row is matched
			// on all of them, which includes the key.
			sql.Append("delete from [_rtblContracts] where ");

			bool first = true;
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{	
				if(!first) sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			sqlCommand.CommandText = sql.ToString(); 

			// These parameters are added in the same loop order as the conditions, giving one
			// parameter per condition.
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{	
				sqlCommand.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			if(sqlConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(sqlConnection.State == ConnectionState.Closed)
				sqlConnection.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
					
			// As in Update, streaming mode records the command without running it and skips the
			// affected-row check.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
				if(sqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Deletes an (_rtblContracts) record.
		/// </summary>
		/// <param name="idContracts"> idContracts primary key db field.</param>
		[DebuggerStepThrough]
		public static void Delete(int idContracts)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblContracts");

			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			// The static delete needs only the key and no loaded record; the key is passed as a
			// parameter.
			sqlCommand.CommandText = @"delete from [_rtblContracts] 
				where idContracts = @idContracts " ;

			sqlCommand.Parameters.AddWithValue("@idContracts", idContracts);

			if(sqlConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(sqlConnection.State == ConnectionState.Closed)
				sqlConnection.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// A key that matches no row makes ExecuteNonQuery return 0, which throws instead of
			// finishing silently.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
				if(sqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Reads and writes readOnlyFields rather than fields, so this value feeds the where clause
		/// of the instance Delete.
		/// </summary>
		public int idContracts
		{
			get 
			{ 
				return (int)readOnlyFields[IDCONTRACTS];
			}
			set 
			{ 
				readOnlyFields[IDCONTRACTS] = value; 
			}
		}

		public string cContractNumber
		{
			get 
			{ 
				return (string)fields[CCONTRACTNUMBER];
			}
			set 
			{
				// A null string is stored as an empty string, so the getter never returns null for
				// this column.
				if (value == null)
				{
					fields[CCONTRACTNUMBER] = string.Empty; 
					return;
				}
				
				// Values longer than the 50-character column throw before the field is changed, so
				// the old value stays in place.
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContractNumber' in table '_rtblContracts' accepts a maximum character length of 50.");

				fields[CCONTRACTNUMBER] = value; 
			}
		}

		public int iDebtorID
		{
			get 
			{ 
				return (int)fields[IDEBTORID];
			}
			set 
			{ 
				fields[IDEBTORID] = value; 
			}
		}

		public string cContractName
		{
			get 
			{ 
				return (string)fields[CCONTRACTNAME];
			}
			set 
			{
				if (value == null)
				{
					fields[CCONTRACTNAME] = string.Empty; 
					return;
				}
				
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContractName' in table '_rtblContracts' accepts a maximum character length of 50.");

				fields[CCONTRACTNAME] = value; 
			}
		}

		public string cContractReference
		{
			get 
			{ 
				return (string)fields[CCONTRACTREFERENCE];
			}
			set 
			{
				if (value == null)
				{
					fields[CCONTRACTREFERENCE] = string.Empty; 
					return;
				}
				
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContractReference' in table '_rtblContracts' accepts a maximum character length of 50.");

				fields[CCONTRACTREFERENCE] = value; 
			}
		}

		public DateTime dCreated
		{
			get 
			{ 
				// A DBNull from the database is reported as Defaults.NullDate, which is the value
				// Insert and Update turn back into DBNull.
				if (fields[DCREATED] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DCREATED]; 
			}
			set 
			{ 
				fields[DCREATED] = value; 
			}
		}

		public DateTime dStartDate
		{
			get 
			{ 
				if (fields[DSTARTDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DSTARTDATE]; 
			}
			set 
			{ 
				fields[DSTARTDATE] = value; 
			}
		}

		public DateTime dEndDate
		{
			get 
			{ 
				if (fields[DENDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DENDDATE]; 
			}
			set 
			{ 
				fields[DENDDATE] = value; 
			}
		}

		public int iBillType
		{
			get 
			{ 
				return (int)fields[IBILLTYPE];
			}
			set 
			{ 
				fields[IBILLTYPE] = value; 
			}
		}

		public int iTimeUnit
		{
			get 
			{ 
				return (int)fields[ITIMEUNIT];
			}
			set 
			{ 
				fields[ITIMEUNIT] = value; 
			}
		}

		/// <summary>
		/// The field was declared with 0.0, so the value is a boxed double and the cast succeeds.
		/// </summary>
		public double fAmount
		{
			get 
			{ 
				return (double)fields[FAMOUNT];
			}
			set 
			{ 
				fields[FAMOUNT] = value; 
			}
		}

		public bool bBlock
		{
			get 
			{ 
				return (bool)fields[BBLOCK];
			}
			set 
			{ 
				fields[BBLOCK] = value; 
			}
		}

		public int iIncidentTypeID
		{
			get 
			{ 
				return (int)fields[IINCIDENTTYPEID];
			}
			set 
			{ 
				fields[IINCIDENTTYPEID] = value; 
			}
		}

		public bool bAllowOverride
		{
			get 
			{ 
				return (bool)fields[BALLOWOVERRIDE];
			}
			set 
			{ 
				fields[BALLOWOVERRIDE] = value; 
			}
		}

		public string cInvoice
		{
			get 
			{ 
				return (string)fields[CINVOICE];
			}
			set 
			{
				if (value == null)
				{
					fields[CINVOICE] = string.Empty; 
					return;
				}
				
				// This column is limited to 30 characters, unlike the 50 of the other text
				// columns.
				if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvoice' in table '_rtblContracts' accepts a maximum character length of 30.");

				fields[CINVOICE] = value; 
			}
		}

		public int iUnitsUsed
		{
			get 
			{ 
				return (int)fields[IUNITSUSED];
			}
			set 
			{ 
				fields[IUNITSUSED] = value; 
			}
		}

		public int iRecurrTransID
		{
			get 
			{ 
				return (int)fields[IRECURRTRANSID];
			}
			set 
			{ 
				fields[IRECURRTRANSID] = value; 
			}
		}

		public bool bExtendEndDate
		{
			get 
			{ 
				return (bool)fields[BEXTENDENDDATE];
			}
			set 
			{ 
				fields[BEXTENDENDDATE] = value; 
			}
		}

		/// <summary>
		/// The branch column has a setter and is also the one named in branchIDFieldName in the
		/// constructor.
		/// </summary>
		public int _rtblContracts_iBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLCONTRACTS_IBRANCHID];
			}
			set 
			{ 
				fields[_RTBLCONTRACTS_IBRANCHID] = value; 
			}
		}

		/// <summary>
		/// The created and modified dates, branches and agents below have getters only, so callers
		/// cannot assign them through this class.
		/// </summary>
		public DateTime _rtblContracts_dCreatedDate
		{
			get 
			{ 
				if (fields[_RTBLCONTRACTS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLCONTRACTS_DCREATEDDATE]; 
			}
		}

		public DateTime _rtblContracts_dModifiedDate
		{
			get 
			{ 
				if (fields[_RTBLCONTRACTS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLCONTRACTS_DMODIFIEDDATE]; 
			}
		}

		public int _rtblContracts_iCreatedBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLCONTRACTS_ICREATEDBRANCHID];
			}
		}

		public int _rtblContracts_iModifiedBranchID
		{
			get 
			{ 
				return (int)fields[_RTBLCONTRACTS_IMODIFIEDBRANCHID];
			}
		}

		public int _rtblContracts_iCreatedAgentID
		{
			get 
			{ 
				return (int)fields[_RTBLCONTRACTS_ICREATEDAGENTID];
			}
		}

		public int _rtblContracts_iModifiedAgentID
		{
			get 
			{ 
				return (int)fields[_RTBLCONTRACTS_IMODIFIEDAGENTID];
			}
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Gives the copy its own field storage so that changes to the copy do not show up in the
		/// original.
		/// </summary>
		public override object Clone()
		{
			
			// MemberwiseClone copies only references, so without the next steps the two records
			// would share one field manager.
			DBContracts record = this.MemberwiseClone() as DBContracts;
			
			// must clone the field manager.
			record.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();

			// have to re-map the manager.
			record.mapFieldManager();
	
			// The copy keeps the original's key, so Update or Delete on it acts on the same
			// database row.
			return record;
		}
		
		#endregion

	}
}
