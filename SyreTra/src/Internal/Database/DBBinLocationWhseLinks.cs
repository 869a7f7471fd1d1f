/*
 * Maps rows of the _btblBINLocationWhseLinks table onto a record object. The constructor declares
 * every column with a default value, the properties read and write those values by column name,
 * and Get, Insert, Update and Delete move them between the object and the database. Static helpers
 * find the first matching ID, load a record by key, list matching rows into a DataTable, or delete
 * by key without loading the row. Commands run on the inherited dbConn
 * (DatabaseContext.DBConnection in Update) and join DatabaseContext.DBTransaction when one is
 * active, so a caller's transaction covers them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Database wrapper for _btblBINLocationWhseLinks
	///&#10;
	///&#10;            BIN Location Whse. Links. 
	///&#10;            
	/// </summary>
	internal class DBBinLocationWhseLinks : RecordWrapperBase, ICacheable
	{
		#region Constructor

		/// <summary>
		/// Table name used in every SQL statement here; the constructor also hands it to the base
		/// class through tableName.
		/// </summary>
		public const string TABLENAME = "_btblBINLocationWhseLinks";
		
		/// <summary>
		/// Column names, which double as the keys into the inherited field collections, so a
		/// property, a Declare call and a SQL parameter all refer to a column by the same string.
		/// </summary>
		public const string IDBINLOCATIONWHSELINKS = "idBinLocationWhseLinks";
		public const string IBINLOCATIONID = "iBinLocationID";
		public const string IBINLEVELWAREHOUSEID = "iBinLevelWarehouseID";
		public const string IBINLEVEL0VALUEID = "iBinLevel0ValueID";
		public const string IBINLEVEL1VALUEID = "iBinLevel1ValueID";
		public const string IBINLEVEL2VALUEID = "iBinLevel2ValueID";
		public const string IBINLEVEL3VALUEID = "iBinLevel3ValueID";
		public const string IBINLEVEL4VALUEID = "iBinLevel4ValueID";
		public const string IBINLEVEL5VALUEID = "iBinLevel5ValueID";
		public const string IBINLEVEL6VALUEID = "iBinLevel6ValueID";
		public const string IBINLEVEL7VALUEID = "iBinLevel7ValueID";
		public const string IBINLEVEL8VALUEID = "iBinLevel8ValueID";
		public const string IBINLEVEL9VALUEID = "iBinLevel9ValueID";
		public const string BALLOWSALES = "bAllowSales";
		public const string BALLOWPURCHASES = "bAllowPurchases";
		public const string BALWAYSADD = "bAlwaysAdd";
		public const string BACTIVEBIN = "bActiveBin";
		public const string BALWAYSADDTOEXISTINGITEMS = "bAlwaysAddToExistingItems";
		/// <summary>
		/// Branch column whose name the constructor passes to the base class as branchIDFieldName;
		/// the audit columns after it are exposed below through getters only.
		/// </summary>
		public const string _BTBLBINLOCATIONWHSELINKS_IBRANCHID = "_btblBINLocationWhseLinks_iBranchID";
		public const string _BTBLBINLOCATIONWHSELINKS_DCREATEDDATE = "_btblBINLocationWhseLinks_dCreatedDate";
		public const string _BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE = "_btblBINLocationWhseLinks_dModifiedDate";
		public const string _BTBLBINLOCATIONWHSELINKS_ICREATEDBRANCHID = "_btblBINLocationWhseLinks_iCreatedBranchID";
		public const string _BTBLBINLOCATIONWHSELINKS_IMODIFIEDBRANCHID = "_btblBINLocationWhseLinks_iModifiedBranchID";
		public const string _BTBLBINLOCATIONWHSELINKS_ICREATEDAGENTID = "_btblBINLocationWhseLinks_iCreatedAgentID";
		public const string _BTBLBINLOCATIONWHSELINKS_IMODIFIEDAGENTID = "_btblBINLocationWhseLinks_iModifiedAgentID";
	
		/// <summary>
		/// Builds an empty record: every column gets a typed default before any load, so the
		/// property getters' casts to int, bool or DateTime find a value of the right type on a new
		/// object.
		/// </summary>
		public DBBinLocationWhseLinks() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BinLocationWhseLinks");
			
			// Declare table fields
			fieldManager.Declare(DBBinLocationWhseLinks.IDBINLOCATIONWHSELINKS, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLOCATIONID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVELWAREHOUSEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL0VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL1VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL2VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL3VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL4VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL5VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL6VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL7VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL8VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.IBINLEVEL9VALUEID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks.BALLOWSALES, false );
			fieldManager.Declare(DBBinLocationWhseLinks.BALLOWPURCHASES, false );
			fieldManager.Declare(DBBinLocationWhseLinks.BALWAYSADD, false );
			fieldManager.Declare(DBBinLocationWhseLinks.BACTIVEBIN, false );
			fieldManager.Declare(DBBinLocationWhseLinks.BALWAYSADDTOEXISTINGITEMS, false );
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IBRANCHID, 0 );
			// Dates default to Defaults.NullDate rather than DBNull; Insert and Update turn that
			// sentinel back into a database NULL, and the date getters map DBNull read back from a
			// row to the same sentinel.
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_ICREATEDBRANCHID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_ICREATEDAGENTID, 0 );
			fieldManager.Declare(DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IMODIFIEDAGENTID, 0 );
		
			// Declare readonly fields
			fieldManager.Declare(DBBinLocationWhseLinks.IDBINLOCATIONWHSELINKS, 0, true );
		
			// Initialise table name and branch ID field
			tableName = TABLENAME;
			// The key column is declared a second time just above with the flag true, which puts
			// it with the read-only fields that the idBinLocationWhseLinks property and the
			// instance Delete read.
			branchIDFieldName = DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IBRANCHID;
		}

		#endregion
		
		#region Static methods
		
		/// <summary>
		/// Instantiate with idBinLocationWhseLinks
		/// </summary>
		public static DBBinLocationWhseLinks GetRecord(int idBinLocationWhseLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BinLocationWhseLinks from PK");
			
			// Zero is rejected before any query runs, so GetRecord(0) throws without touching the
			// database.
			if (idBinLocationWhseLinks == 0)
				throw new EvolutionDatabaseException("Cannot instantiate BinLocationWhseLinks with idBinLocationWhseLinks == 0");
				
			// Loads through the instance Get, which throws when no row matches, so a returned
			// record always holds a row that was found.
			DBBinLocationWhseLinks record = new DBBinLocationWhseLinks();
			record.Get(idBinLocationWhseLinks);
			
			return record;
		}
	
		/// <summary>
		/// Get _btblBINLocationWhseLinks by idBinLocationWhseLinks
		/// </summary>
		public override void Get(int idBinLocationWhseLinks)
		{
			string criteria = null;
			// The integer is formatted straight into the criteria, so Get(42) produces
			// "idBinLocationWhseLinks = 42" and hands it to the string overload.
			criteria = string.Format(@"
				idBinLocationWhseLinks = {0} 
			", idBinLocationWhseLinks);
			Get(criteria);
		}

		/// <summary>
		/// Get a _btblBINLocationWhseLinks record by criteria. Throws an exception if the record is not found
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblBINLocationWhseLinks");
			SqlConnection myConnection = dbConn;
			// Criteria text is appended after "where", so it must be a complete boolean expression
			// over the table's own columns; no alias is defined here, unlike GetID and List.
			SqlCommand myCommand = new SqlCommand("select top 1 * from [_btblBINLocationWhseLinks] where ", myConnection );
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria would leave a bare "where" and invalid SQL, so both are
			// refused with an exception before the connection is used.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblBINLocationWhseLinks record without criteria");
			myCommand.CommandText += criteria;
		
			if (myConnection == null)
				throw new EvolutionDatabaseException("Record (_btblBINLocationWhseLinks) cannot be retrieved: database connection has not been initialised.");
			
			// The connection is opened only when fully closed; an already open connection is
			// reused and left open when the method returns.
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			// With an active local transaction on the connection, ADO.NET refuses to run a command
			// that has no Transaction set, so each method here attaches
			// DatabaseContext.DBTransaction before executing.
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			// SingleRow asks the provider for at most one row, matching the "top 1" in the query.
			SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.SingleRow);
			
			// A missing row closes the reader before throwing, so the connection is not left
			// holding an open reader.
			if (!myReader.HasRows)
			{
				myReader.Close();
				throw new EvolutionDatabaseException("BinLocationWhseLinks record with '{0}' was not found.", criteria.Trim());
			}
			
			try 
			{
				// Read advances to the single row, and readFields copies its columns into the
				// record's fields.
				myReader.Read();
				readFields(myReader);
			}
			finally
			{
				// Closing in finally frees the connection for the next command even when
				// readFields throws, since a connection without multiple active result sets allows
				// only one open reader.
				myReader.Close();
			}
		}
		/// <summary>
		/// Get the ID of the first matching record from the database
		/// </summary>
		/// <remarks>
		/// Returns -1 if the record is not found.
		/// </remarks>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
			// Passes empty joins and order, so only the where clause is added; for example
			// GetID("iBinLocationID = 5") runs "select top 1 idBinLocationWhseLinks from
			// [_btblBINLocationWhseLinks] core  where iBinLocationID = 5".
			return DBBinLocationWhseLinks.GetID( string.Empty, criteria, string.Empty );
		}
		/// <summary>
		/// Get the ID of the first matching record from the database
		/// </summary>
		/// <remarks>
		/// Returns -1 if the record is not found.
		/// </remarks>
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblBINLocationWhseLinks");
			SqlConnection myConnection = dbConn;
			// The table is aliased "core" so joined tables can be added through joins and filters
			// can qualify columns as core.column; empty filters or order add no clause, but null
			// for any of the three strings throws on Length or concatenation.
			SqlCommand myCommand = new SqlCommand("select top 1 idBinLocationWhseLinks" +
			
				" from [_btblBINLocationWhseLinks] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty) ,
				myConnection );
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			if (myConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object result = null;
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches.
			result = myCommand.ExecuteScalar();
			
			// No match maps to -1 as documented; a match is unboxed directly as int, so the key
			// column must come back as a SQL int.
			if (result == null) {
				return -1;
			} else {
				return (int)result;
			}
		}
		
		/// <summary>
		/// List _btblBINLocationWhseLinks by joins and filters
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters )
		{
			// Passes an empty order, so rows come back in whatever order the server chooses.
			return DBBinLocationWhseLinks.List( joins, filters, string.Empty );
		}
		
		/// <summary>
		/// List _btblBINLocationWhseLinks by joins and filters
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblBINLocationWhseLinks");
			SqlConnection myConnection = dbConn;
			// Same text shape as GetID with the "core" alias, but selects every column of every
			// matching row; joins and filters must be non-null strings.
			SqlCommand myCommand = new SqlCommand( "select * from [_btblBINLocationWhseLinks] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty) , myConnection);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// No explicit Open here: SqlDataAdapter.Fill opens a closed connection itself and
			// closes it again afterwards, and leaves an already open connection open.
			SqlDataAdapter myAdapter = new SqlDataAdapter();
			DataTable myDataTable = new DataTable();
			myAdapter.SelectCommand = myCommand;
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			
			// Fill creates the DataTable columns from the result set, so an empty result still
			// yields a table with columns and zero rows.
			myAdapter.Fill(myDataTable);
			return myDataTable;
		}

		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Insert a record into _btblBINLocationWhseLinks
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblBINLocationWhseLinks");

			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("",myConnection);

			// Build the SQL query
			StringBuilder insert = new StringBuilder();
			// Column list and values list come from the same writableFields.FieldNames sequence,
			// so the nth column pairs with the nth @parameter; with fields a and b the text is
			// "insert into [...] (\n\t a\n\t,b\n)\nvalues (\n\t @a\n\t,@b\n)".
			insert.Append("insert into [_btblBINLocationWhseLinks] (\n");
			bool first = true;
			foreach(string s in writableFields.FieldNames)
			{
				if (first) insert.Append("\t "); else insert.Append("\t,");
				insert.Append(s + "\n");
				first = false;
			}
			insert.Append(")\nvalues (\n");
			first = true;
			foreach(string s in writableFields.FieldNames)
			{
				if (first) insert.Append("\t @"); else insert.Append("\t,@");
				insert.Append(s + "\n");
				first = false;
			}
			insert.Append(")");
			insert.Append("\n");
			// The insert and "select scope_identity()" run as one batch, so the scalar result is
			// the identity created by this insert in the same scope.
			insert.Append("select scope_identity() ");
			myCommand.CommandText = insert.ToString();

			// Add the parameters
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date
				// becomes NULL in the table rather than the sentinel value.
				if (fields[fieldName] is DateTime && ((DateTime) fields[fieldName]) == Defaults.NullDate) 
					myCommand.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value); 
				else 
					myCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName] );
			}		

			// Execute the insert
			if (myConnection == null)
				throw new EvolutionDatabaseException("Record (_btblBINLocationWhseLinks) cannot be inserted: database connection has not been initialised.");
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The new identity is stored through rawFields under the key name, so the
			// idBinLocationWhseLinks property returns it and a later Update or Delete on this
			// object targets the new row.
			rawFields[DBBinLocationWhseLinks.IDBINLOCATIONWHSELINKS] = Convert.ToInt32(myCommand.ExecuteScalar());
		}

		/// <summary>
		/// Update a record into _btblBINLocationWhseLinks
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblBINLocationWhseLinks");
			// Nothing modified means nothing is sent to the database and no rows-affected check
			// runs.
			if(modifiedFields.Count == 0)
				return;
			SqlConnection myConnection = DatabaseContext.DBConnection;
			SqlCommand myCommand = new SqlCommand("",myConnection);

			// Build the update SQL query
			StringBuilder update = new StringBuilder();

			// Write the initial text
			update.Append("update [_btblBINLocationWhseLinks] set\n");

			// Add each parameter in
			bool first = true;
			// Only fields listed in modifiedFields appear in the set clause; for example a changed
			// bAllowSales alone gives "update [...] set\n\t bAllowSales = @bAllowSales\nwhere
			// idBinLocationWhseLinks = @idBinLocationWhseLinks".
			foreach(string s in modifiedFields.FieldNames)
			{
				if (first) update.Append("\t "); else update.Append("\t,");
				update.Append(s + " = @" + s + "\n");
				first = false;
			}
			
			// Write the WHERE clause
			update.Append("where ");
			// The key value comes from fields rather than readOnlyFields, so it must already hold
			// the loaded or inserted ID for the where clause to find the row.
			update.Append("idBinLocationWhseLinks = @idBinLocationWhseLinks\n");
			myCommand.CommandText = update.ToString();

			// Add the explicitly modified parameters
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// Same NullDate-to-DBNull mapping as Insert, applied only to the modified fields.
				if (fields[fieldName] is DateTime && ( (DateTime) fields[fieldName]) == Defaults.NullDate ) 
					myCommand.Parameters.AddWithValue("@"+fieldName, System.DBNull.Value );
				else
					myCommand.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}
			
			// Add the parameters in the WHERE clause
			myCommand.Parameters.AddWithValue("@idBinLocationWhseLinks",fields[DBBinLocationWhseLinks.IDBINLOCATIONWHSELINKS]);
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			
			// Start, execute and end the command
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (myConnection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			// With Defaults.OutputSqlToStream set, the command is handed to
			// Defaults.AddCommandToStream and not executed, so the zero-rows check is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(myCommand);
			else if (myCommand.ExecuteNonQuery() == 0) {
				// Zero affected rows means no row had this key, and it is reported as an error
				// rather than ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete a record from _btblBINLocationWhseLinks
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocationWhseLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("",myConnection);

			StringBuilder delete = new StringBuilder();
			delete.Append("delete from [_btblBINLocationWhseLinks] where ");
			bool first = true;
			// The where clause is built from every read-only field joined with "and", one
			// parameter per field; with only the key declared read-only it becomes
			// "idBinLocationWhseLinks = @idBinLocationWhseLinks".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first) delete.Append("\n\t and ");
				delete.Append(field + " = @" + field + "\n");
				first = false;
			}
			myCommand.CommandText = delete.ToString();
			foreach (string field in readOnlyFields.FieldNames)
			{
				// Parameter values are read from fields under the same names used to build the
				// clause, so each @name in the text has a matching parameter.
				myCommand.Parameters.AddWithValue("@" + field, this.fields[field]);
			}

			if (myConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, stream output replaces execution, and zero affected rows raises an
			// exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(myCommand);
			else if (myCommand.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Delete a record from _btblBINLocationWhseLinks by idBinLocationWhseLinks
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete( int idBinLocationWhseLinks )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocationWhseLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("",myConnection);
			// Deletes by key alone, without loading the record first; the ID is passed as a
			// parameter rather than formatted into the text.
			myCommand.CommandText = @"delete from [_btblBINLocationWhseLinks] 
				where idBinLocationWhseLinks = @idBinLocationWhseLinks ";
			myCommand.Parameters.AddWithValue("@idBinLocationWhseLinks", idBinLocationWhseLinks);

			if (myConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			if (DatabaseContext.DBTransaction != null) myCommand.Transaction = DatabaseContext.DBTransaction;
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Stream output replaces execution here too; otherwise a key that matches no row
			// throws instead of returning quietly.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(myCommand);
			else if (myCommand.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// idBinLocationWhseLinks autoinc Field
		/// </summary>
		public int idBinLocationWhseLinks { 
			// Reads the key from readOnlyFields; after Insert it holds the value written through
			// rawFields from scope_identity.
			get { return (int)readOnlyFields[DBBinLocationWhseLinks.IDBINLOCATIONWHSELINKS]; } 
			set { readOnlyFields[DBBinLocationWhseLinks.IDBINLOCATIONWHSELINKS] = value; }
		}
		
		/// <summary>
		/// iBinLocationID int Field
		/// </summary>
		public int iBinLocationID { 
			// Getters cast the stored object straight to int, so the stored value must be a boxed
			// int; the constructor's defaults of 0 meet that on a new record.
			get { return (int)fields[DBBinLocationWhseLinks.IBINLOCATIONID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLOCATIONID] = value; }
		}
		
		/// <summary>
		/// iBinLevelWarehouseID int Field
		/// </summary>
		public int iBinLevelWarehouseID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVELWAREHOUSEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVELWAREHOUSEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel0ValueID int Field
		/// </summary>
		public int iBinLevel0ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL0VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL0VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel1ValueID int Field
		/// </summary>
		public int iBinLevel1ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL1VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL1VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel2ValueID int Field
		/// </summary>
		public int iBinLevel2ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL2VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL2VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel3ValueID int Field
		/// </summary>
		public int iBinLevel3ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL3VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL3VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel4ValueID int Field
		/// </summary>
		public int iBinLevel4ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL4VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL4VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel5ValueID int Field
		/// </summary>
		public int iBinLevel5ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL5VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL5VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel6ValueID int Field
		/// </summary>
		public int iBinLevel6ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL6VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL6VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel7ValueID int Field
		/// </summary>
		public int iBinLevel7ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL7VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL7VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel8ValueID int Field
		/// </summary>
		public int iBinLevel8ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL8VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL8VALUEID] = value; }
		}
		
		/// <summary>
		/// iBinLevel9ValueID int Field
		/// </summary>
		public int iBinLevel9ValueID { 
			get { return (int)fields[DBBinLocationWhseLinks.IBINLEVEL9VALUEID]; } 
			set { fields[DBBinLocationWhseLinks.IBINLEVEL9VALUEID] = value; }
		}
		
		/// <summary>
		/// bAllowSales bit Field
		/// </summary>
		public bool bAllowSales { 
			// Flag getters cast straight to bool, relying on the false defaults declared in the
			// constructor when no row has been read.
			get { return (bool)fields[DBBinLocationWhseLinks.BALLOWSALES]; } 
			set { fields[DBBinLocationWhseLinks.BALLOWSALES] = value; }
		}
		
		/// <summary>
		/// bAllowPurchases bit Field
		/// </summary>
		public bool bAllowPurchases { 
			get { return (bool)fields[DBBinLocationWhseLinks.BALLOWPURCHASES]; } 
			set { fields[DBBinLocationWhseLinks.BALLOWPURCHASES] = value; }
		}
		
		/// <summary>
		/// bAlwaysAdd bit Field
		/// </summary>
		public bool bAlwaysAdd { 
			get { return (bool)fields[DBBinLocationWhseLinks.BALWAYSADD]; } 
			set { fields[DBBinLocationWhseLinks.BALWAYSADD] = value; }
		}
		
		/// <summary>
		/// bActiveBin bit Field
		/// </summary>
		public bool bActiveBin { 
			get { return (bool)fields[DBBinLocationWhseLinks.BACTIVEBIN]; } 
			set { fields[DBBinLocationWhseLinks.BACTIVEBIN] = value; }
		}
		
		/// <summary>
		/// bAlwaysAddToExistingItems bit Field
		/// </summary>
		public bool bAlwaysAddToExistingItems { 
			get { return (bool)fields[DBBinLocationWhseLinks.BALWAYSADDTOEXISTINGITEMS]; } 
			set { fields[DBBinLocationWhseLinks.BALWAYSADDTOEXISTINGITEMS] = value; }
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_iBranchID int Field
		/// </summary>
		public int _btblBINLocationWhseLinks_iBranchID { 
			get { return (int)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IBRANCHID]; } 
			set { fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_dCreatedDate datetime Field
		/// </summary>
		public DateTime _btblBINLocationWhseLinks_dCreatedDate { 
			// A DBNull read from the row is reported as Defaults.NullDate, so callers test one
			// sentinel value and never see DBNull.
			get { if (fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_DCREATEDDATE]; }
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_dModifiedDate datetime Field
		/// </summary>
		public DateTime _btblBINLocationWhseLinks_dModifiedDate { 
			get { if (fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE]; }
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_iCreatedBranchID int Field
		/// </summary>
		public int _btblBINLocationWhseLinks_iCreatedBranchID { 
			// Audit columns have getters only, so code using this class reads them but cannot
			// assign them through properties.
			get { return (int)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_ICREATEDBRANCHID]; } 
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_iModifiedBranchID int Field
		/// </summary>
		public int _btblBINLocationWhseLinks_iModifiedBranchID { 
			get { return (int)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IMODIFIEDBRANCHID]; } 
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_iCreatedAgentID int Field
		/// </summary>
		public int _btblBINLocationWhseLinks_iCreatedAgentID { 
			get { return (int)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_ICREATEDAGENTID]; } 
		}
		
		/// <summary>
		/// _btblBINLocationWhseLinks_iModifiedAgentID int Field
		/// </summary>
		public int _btblBINLocationWhseLinks_iModifiedAgentID { 
			get { return (int)fields[DBBinLocationWhseLinks._BTBLBINLOCATIONWHSELINKS_IMODIFIEDAGENTID]; } 
		}
		
		#endregion

		#region Cloneable
		
		public override object Clone()
		{
			// MemberwiseClone is shallow, so the clone would otherwise share this object's
			// fieldManager and an edit to one record would show in the other.
			DBBinLocationWhseLinks clone = (this.MemberwiseClone() as DBBinLocationWhseLinks);
			// The cloned fieldManager gives the copy its own field values, and the remap below
			// must follow so rawFields and the other collections point into that manager rather
			// than the original's.
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			
			// Remap the pointers from rawFields et al to the new clone's fieldManager
			clone.mapFieldManager();
			
			// The clone keeps its own field values, so later changes to either record do not
			// appear in the other.
			return clone;

		}
		#endregion
	}
}
