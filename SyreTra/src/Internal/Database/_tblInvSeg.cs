/*
 * Maps the _etblInvSegGroup and _etblInvSegType tables onto two record wrapper classes that follow
 * one pattern. Each constructor declares the table's columns with typed defaults in the base
 * class's field manager, then declares the key again with a true flag. The key property reads that
 * key through readOnlyFields, and the instance Delete builds its where clause from the same
 * collection. Get(int) formats a where clause and passes it to Get(string), which loads one row
 * into the instance, while the static GetID and List methods build their own select text. Every
 * command uses the shared connection, opens it only if it is closed, and enlists in
 * DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a record in the '_etblInvSegGroup' database table.
	/// </summary>
	internal class DBInvSegGroup : RecordWrapperBase, ICacheable
	{
		#region Public Constants

		/// <summary>
		/// The name of the database table that the instances of this class represent.
		/// </summary>
		public const string TABLENAME 								= "_etblInvSegGroup";

		/// <summary>
		/// The name of the record identifier column - idInvSegGroup.
		/// </summary>
		public const string IDINVSEGGROUP 						= "idInvSegGroup";

		/// <summary>
		/// The name of the Segment ID column - iInvSegTypeID.
		/// </summary>
		public const string IINVSEGTYPEID 							= "iInvSegTypeID";

		/// <summary>
		/// The name of the Segment Description column - cDescription.
		/// </summary>
		public const string CDESCRIPTION 							= "cDescription";

		/// <summary>
		/// The name of the Branch ID column - _etblInvSegGroup_iBranchID.
		/// </summary>
		public const string _ETBLINVSEGGROUP_IBRANCHID 		= "_etblInvSegGroup_iBranchID";

		/// <summary>
		/// The name of the Created Date column - _etblInvSegGroup_dCreatedDate.
		/// </summary>
		public const string _ETBLINVSEGGROUP_DCREATEDDATE 	= "_etblInvSegGroup_dCreatedDate";

		/// <summary>
		/// The name of the Modified Date column - _etblInvSegGroup_dModifiedDate.
		/// </summary>
		public const string _ETBLINVSEGGROUP_DMODIFIEDDATE 	= "_etblInvSegGroup_dModifiedDate";

		/// <summary>
		/// The name of the Created Branch ID column - _etblInvSegGroup_iCreatedBranchID.
		/// </summary>
		public const string _ETBLINVSEGGROUP_ICREATEDBRANCHID = "_etblInvSegGroup_iCreatedBranchID";

		/// <summary>
		/// The name of the Modified Branch ID column - _etblInvSegGroup_iModifiedBranchID.
		/// </summary>
		public const string _ETBLINVSEGGROUP_IMODIFIEDBRANCHID = "_etblInvSegGroup_iModifiedBranchID";

		/// <summary>
		/// The name of the Created Agent ID column - _etblInvSegGroup_iCreatedAgentID.
		/// </summary>
		public const string _ETBLINVSEGGROUP_ICREATEDAGENTID = "_etblInvSegGroup_iCreatedAgentID";

		/// <summary>
		/// The name of the Modified Agent ID column - _etblInvSegGroup_iModifiedAgentID.
		/// </summary>
		public const string _ETBLINVSEGGROUP_IMODIFIEDAGENTID = "_etblInvSegGroup_iModifiedAgentID";
		#endregion
		#region Constructors

		/// <summary>
		/// Initialize a new, empty instance.
		/// </summary>
		public DBInvSegGroup()
		{
			// Trace output appears only when the shared trace switch is at verbose level, and
			// every method in both classes uses the same guard.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegGroup");

			//Setup table schema
			fieldManager.Declare(IDINVSEGGROUP, 0 );
			// Each column gets a default of the type its property casts to: 0 for integer columns,
			// string.Empty for the description and Defaults.NullDate for dates. The casting
			// getters therefore work on a new instance before any row is read.
			fieldManager.Declare(IINVSEGTYPEID , 0 );
			fieldManager.Declare(CDESCRIPTION , string.Empty );
			fieldManager.Declare(_ETBLINVSEGGROUP_IBRANCHID , 0 );
			// Dates default to Defaults.NullDate rather than null, and Insert and Update send any
			// date still equal to it as DBNull.Value.
			fieldManager.Declare(_ETBLINVSEGGROUP_DCREATEDDATE , Defaults.NullDate );
			fieldManager.Declare(_ETBLINVSEGGROUP_DMODIFIEDDATE , Defaults.NullDate );
			fieldManager.Declare(_ETBLINVSEGGROUP_ICREATEDBRANCHID , 0 );
			fieldManager.Declare(_ETBLINVSEGGROUP_IMODIFIEDBRANCHID , 0 );
			fieldManager.Declare(_ETBLINVSEGGROUP_ICREATEDAGENTID , 0 );
			fieldManager.Declare(_ETBLINVSEGGROUP_IMODIFIEDAGENTID , 0 );

			// Mark the primary key field as read-only!
			fieldManager.Declare(IDINVSEGGROUP, 0, true );

			// Set the table name and branch ID column name
			tableName = DBInvSegGroup.TABLENAME;
			// The branch ID column name is handed to the base class, and nothing else in this
			// class reads branchIDFieldName.
			branchIDFieldName = _ETBLINVSEGGROUP_IBRANCHID;
		}



		/// <summary>
		/// Builds an empty wrapper and fills it through Get(int). An ID of 0, which is also the
		/// key's declared default, is rejected before any query runs. A non-zero ID with no
		/// matching row still fails, inside Get(string), with a not-found exception.
		/// </summary>
		public static DBInvSegGroup GetRecord(int idInvSegGroup)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegGroup from PK");
			
			//Parameter checking
			if(idInvSegGroup == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InvSegGroup with idInvSegGroup == 0");

			// load the data into an instance
			DBInvSegGroup data = new DBInvSegGroup();
			data.Get(idInvSegGroup);
			return data;
		}



		#endregion
		
		#region Public Methods
		#region Get Methods

		/// <summary>
		///	Reads in the values for all fields of a table from the database.<br/>
		///	at the end of this method, you can access any particular field value by using the appropriate property of this class.
		/// </summary>
		/// <param name="idInvSegGroup">
		/// 	The value of the <i>idInvSegGroup</i> attribute that identifies the 
		/// 	required table row.
		/// </param>
		public override void Get(int idInvSegGroup)
		{
			// The ID is formatted straight into the clause text, so 42 gives "idInvSegGroup = 42"
			// wrapped in line breaks and tabs. That surrounding whitespace is trimmed away only in
			// the not-found message.
			string criteria = null;
			criteria = string.Format(@"
				idInvSegGroup = {0} 
			", idInvSegGroup);

			Get(criteria);
		}

		/// <summary>
		///	Reads in the values for all fields of a record from the database based on <i>criteria</i>.   
		///	At the end of this method, you can access any particular field value by using the appropriate property of this class.
		/// </summary>   
		/// <param name="criteria">	
		/// 	An SQL 'where' clause to identify the row required.
		/// </param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblInvSegGroup");
			
			// dbConn is read once into a local, so the null check and Open below act on the same
			// connection the command was built with.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblInvSegGroup] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null clause is rejected because the command text already ends in "where
			// " and would be invalid SQL with nothing after it. This check comes before the
			// connection is touched.
			if( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException( "Cannot retrieve _etblInvSegGroup record without criteria" );

			// Add the where clause that we built above
			cmd.CommandText += criteria;

			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblInvSegGroup) cannot be retrieved: database connection has not been initialised.");
			// Only a Closed connection is opened. A connection that is already open is used as is,
			// and this method never closes the connection afterwards.
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the reader
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SqlClient requires a command on a connection with a pending transaction to carry
			// that transaction, so it is attached before execution. SingleRow matches the "top 1"
			// in the query.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// Make sure the row exists
			if (!reader.HasRows)
			{
				// The reader is closed before throwing so the shared connection can run its next
				// command.
				reader.Close();
				throw new EvolutionDatabaseException("InvSegGroup record with '{0}' was not found.", criteria.Trim());
			}
	
			// Grab the row and store it against the instance
			try
			{
				// Read's result is not checked because HasRows has already guaranteed a row.
				// readFields receives the reader positioned on that row, and the finally closes
				// the reader even if reading the fields throws.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		#endregion
		#region ID Methods

		/// <summary>
		///	Returns a the ID of a database record in this table, using an SQL
		/// 'where' clause to determine the row to return.<br/>
		///	If more than one row it found, then the id is only return from the first row.
		/// </summary>
		/// <param name="criteria">	
		/// 	An SQL 'where' clause string to identify the row required - e.g. <code>"idx=23 and idy=37"</code>
		/// </param>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shorthand with no joins and no ordering. criteria must not be null, because the
			// three-argument overload reads filters.Length.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		///	Returns a the ID of a database record in this table, using SQL
		/// 'where' and 'order by' clauses to determine the row to return.<br/>
		///	If more than one row it found, then the id is only return from the first row.
		/// </summary>
		/// <param name="joins">
		///		Custom sql joins to be included.
		/// </param>
		/// <param name="filters">	
		/// 	An SQL 'where' clause string to identify the row required.
		/// </param>
		/// <param name="order">	
		/// 	An SQL 'order by' clause string to order the found rows before the row is selected - E.g. <code>"cFileName, dCreatedDate desc, idAttachment desc"</code>
		/// </param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblInvSegGroup");
			
			SqlConnection conn = dbConn;
			// The table is aliased "core" so caller-supplied joins and filters can qualify its
			// columns. Filters "iInvSegTypeID = 3" with empty joins and order give "select top 1
			// idInvSegGroup from [_etblInvSegGroup] core  where iInvSegTypeID = 3". Null joins
			// simply concatenate as nothing, but filters and order must be non-null because their
			// Length is read.
			SqlCommand cmd = new SqlCommand("select top 1 idInvSegGroup from [_etblInvSegGroup] core "
				+ joins
				+ ( filters.Length > 0 ? " where " + filters : string.Empty )
				+ ( order.Length > 0 ? " order by " + order : string.Empty )
				, conn);

			// ADO Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object value = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the reader
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			//Build result
			value = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1. A found key
			// is unboxed directly to int, and with several matches only the first row's ID comes
			// back, in the given order if one is supplied.
			if(value == null)
				return -1;
			else
				return (int)value;
		}

		#endregion
		#region List Methods
		
		/// <summary>
		///	Obtains a DataTable of all rows in this table.
		/// </summary>
		/// <param name="joins">
		///		Custom sql joins to be included.
		/// </param>
		/// <param name="filters">
		///		Custom sql filters to use to limit the records returned.
		/// </param>
		/// <returns>A DataTable listing the rows in this table.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Passes an empty order, so no "order by" is added and the row order is whatever the
			// server returns.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		///	Obtains a DataTable of all rows in this table.
		/// </summary>
		/// <param name="joins">
		///		Custom sql joins to be included.
		/// </param>
		/// <param name="filters">
		///		Custom sql filters to use to limit the records returned.
		/// </param>
		/// <param name="order">
		///			Custom sql order by clause to use to sort the records returned.
		/// </param>
		/// <returns>A DataTable listing the rows in this table.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblInvSegGroup");
			
			SqlConnection conn = dbConn;
			// Builds the same "core"-aliased text as GetID but selects every column of every
			// matching row. Empty joins, filters and order return the whole table.
			SqlCommand cmd = new SqlCommand("select * from [_etblInvSegGroup] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);

			// ADO Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//Build result
			SqlDataAdapter adapter = new SqlDataAdapter();
			// Unlike the other methods, List neither checks nor opens the connection.
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// and leaves an open one open.
			DataTable dataTable = new DataTable();
			adapter.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// The transaction is attached before Fill because the adapter runs this same command
			// object. The returned DataTable is detached from the connection and holds all rows at
			// once.
			adapter.Fill(dataTable);
			return dataTable;
		}

		#endregion
		#region Data Manipulation Methods

		/// <summary>
		///	Inserts this class' _etblInvSegGroup table data into the database.   
		/// </summary> 
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblInvSegGroup");

			SqlConnection conn = dbConn;

			// Build the sql
			SqlCommand cmd = new SqlCommand("", conn);
			// The statement is assembled as text; only the values travel as parameters. With
			// writable names iInvSegTypeID and cDescription, the text reads "insert into
			// [_etblInvSegGroup] ( iInvSegTypeID, cDescription ) values ( @iInvSegTypeID,
			// @cDescription ) select scope_identity()".
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool firstField = true;
			sb.Append(@"insert into [_etblInvSegGroup] (
");
			// The column list and the @parameter list come from two passes over the same
			// writableFields.FieldNames, so names and parameters line up by position. The
			// first-field flag keeps commas only between entries.
			foreach (string field in writableFields.FieldNames)
			{
				if (firstField)
					sb.Append("	 ");
				else
					sb.Append("	,");
				sb.Append(field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}
			sb.Append(@")
values (
");

			// Now add the parameters
			firstField = true;
			foreach (string field in writableFields.FieldNames)
			{
				if(firstField)
					sb.Append("	 @");
				else
					sb.Append("	,@");
				sb.Append(field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}

			/////////////////////////////////////////////////
			// NOTE: for Auto-Inc keyfields you should not //
			// insert the next id but rather select it.    //
			/////////////////////////////////////////////////
			sb.Append(@")
select scope_identity() ");
			
			// Ending the batch with "select scope_identity()" makes the one command both insert
			// the row and return the identity value generated in this scope.
			cmd.CommandText = sb.ToString();

			// Insert the parameters
			foreach (string field in writableFields.FieldNames)
			{
				// A DateTime still equal to Defaults.NullDate is sent as DBNull.Value so the
				// column is stored as NULL. Every other value, including zeros and empty strings,
				// is sent as is, and AddWithValue infers its SQL type.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			
			// The connection is checked only after the command and parameters are built, so a null
			// connection fails here and no earlier.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblInvSegGroup) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the reader
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// Unlike Update and Delete, Insert always executes even when
			// Defaults.OutputSqlToStream is set. scope_identity() comes back as a decimal, so
			// Convert.ToInt32 turns it into the new key, which is written to rawFields rather than
			// through the key property.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Set the key field
			rawFields[IDINVSEGGROUP] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		///	Updates this class to the database.   
		/// </summary> 
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblInvSegGroup");

			// If there are no changes to update then exit
			if (modifiedFields.Count == 0)
				return;

			// Update takes DatabaseContext.DBConnection directly, whereas the other methods read
			// dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;

			// Build the sql
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool firstField = true;
			sb.Append(@"update [_etblInvSegGroup] set
");
			// Each modified column becomes "name = @name". Changing only cDescription gives
			// "update [_etblInvSegGroup] set cDescription = @cDescription where idInvSegGroup =
			// @idInvSegGroup".
			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstField)
					sb.Append("	 ");
				else
					sb.Append("	,");
				sb.Append(field + " = @" + field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}
			
			sb.Append("where ");
			// Make the WHERE clause isolate the one record
			sb.Append(IDINVSEGGROUP + " = @" + IDINVSEGGROUP + "\n");
			
			cmd.CommandText = sb.ToString();

			// Insert the parameters
			foreach (string field in modifiedFields.FieldNames)
			{
				// The same NullDate-to-DBNull rule as Insert applies, but only to the modified
				// columns.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter is added after the loop because the where clause needs it whether
			// or not the key is among the modified columns. Its value is read from fields.
			cmd.Parameters.AddWithValue("@" + IDINVSEGGROUP, fields[IDINVSEGGROUP]);
			
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute the query, make sure some rows were affected, else throw an exception
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// With Defaults.OutputSqlToStream set, the command goes to
			// Defaults.AddCommandToStream, is not executed, and the row-count check is skipped.
			// Otherwise zero affected rows, meaning the key matched nothing, raise an exception.
			// The connection has been opened in both cases.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		///	Deletes the current instance's record from the database.
		/// </summary> 
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegGroup");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// The where clause is built from the read-only fields, not from a fixed key column.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Build sql string to isolate the required record - will bomb 
			// if any of the key fields have been assigned new values
			sb.Append("delete from [_etblInvSegGroup] where ");
			bool firstField = true;
			// One "name = @name" is added per read-only field, joined with "and". Since only the
			// key is declared read-only, this gives "delete from [_etblInvSegGroup] where
			// idInvSegGroup = @idInvSegGroup", so the key must hold the ID of a row that exists.
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!firstField)
					sb.Append("\n	 and ");
				sb.Append(field + " = @" + field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}
			// Parameter values are read from fields under the same names used in the text, so each
			// placeholder has a matching parameter.
			cmd.CommandText = sb.ToString();

			// Set up the parameters for the sql
			foreach (string field in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			
			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the query, make sure some rows where affected, else throw an exception
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, streaming skips execution, while a real run that deletes nothing
			// throws.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		///	Deletes the specified record from the database.
		/// </summary>
		/// <param name="idInvSegGroup">
		/// 	The value of the <i>idInvSegGroup</i> attribute that identifies the 
		/// 	required table row.
		/// </param>  
		[DebuggerStepThrough]
		public static void Delete( int idInvSegGroup )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegGroup");

			// Deletes by ID without loading an instance, using a parameterised key rather than
			// formatted text.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Build sql string to isolate the required record
			cmd.CommandText = @"delete from [_etblInvSegGroup] 
				where idInvSegGroup = @idInvSegGroup ";
			// Unlike GetRecord, an ID of 0 is not rejected here. It simply matches no row and
			// raises the not-affected exception when the command executes.
			cmd.Parameters.AddWithValue( "@idInvSegGroup", idInvSegGroup );
			
			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the query, make sure some rows where affected, else throw an exception
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion
		#endregion
		#region Public Properties
	
		/// <summary>
		///	The identifier of the record in the '_etblInvSegGroup' table - idInvSegGroup.
		/// </summary>
		public int idInvSegGroup
		{
			// The key is read and written through readOnlyFields, the collection whose names form
			// the instance Delete's where clause.
			get { return (int)readOnlyFields[IDINVSEGGROUP]; }
			set { readOnlyFields[IDINVSEGGROUP] = value; }
		}

		/// <summary>
		///	The value assigned to the database column - iInvSegTypeID.
		/// </summary>
		public int iInvSegTypeID 
		{ 
			// The getter unboxes directly, so the stored value must be a boxed int. The declared
			// default 0 satisfies this on a new instance.
			get { return (int) fields[IINVSEGTYPEID]; }
			set { fields[IINVSEGTYPEID] = value; }
		}

		/// <summary>
		///	The value assigned to the database column - cDescription.
		/// </summary>
		public string cDescription 
		{ 
			get { return (string) fields[CDESCRIPTION]; }
			set {
				// Null is stored as string.Empty, so the getter returns an empty string instead of
				// null after such a set.
				if( value == null ) {
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				// A value longer than 50 characters throws before anything is stored: 50
				// characters pass and 51 fail.
				if (value.Length > 50) throw new EvolutionDatabaseException(
					"Property value could not be set. Database " +
					"field 'cDescription' in table '_etblInvSegGroup' " +
					"accepts a maximum character length of 50.");
				fields[CDESCRIPTION] = value; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_iBranchID.
		/// </summary>
		public int _etblInvSegGroup_iBranchID 
		{ 
			// Branch ID has a setter, unlike the created and modified branch and agent columns
			// below.
			get { return (int) fields[_ETBLINVSEGGROUP_IBRANCHID]; }
			set { fields[_ETBLINVSEGGROUP_IBRANCHID] = value; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_dCreatedDate.
		/// </summary>
		public DateTime _etblInvSegGroup_dCreatedDate 
		{ 
			get 
			{
				// The date columns have only getters. A stored DBNull is returned as
				// Defaults.NullDate, the same value declared as the default and turned back into
				// NULL on write.
				if (fields[_ETBLINVSEGGROUP_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLINVSEGGROUP_DCREATEDDATE];
			}
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_dModifiedDate.
		/// </summary>
		public DateTime _etblInvSegGroup_dModifiedDate 
		{ 
			get 
			{
				if (fields[_ETBLINVSEGGROUP_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLINVSEGGROUP_DMODIFIEDDATE];
			}
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_iCreatedBranchID.
		/// </summary>
		public int _etblInvSegGroup_iCreatedBranchID 
		{ 
			// The created and modified branch and agent IDs are only read here; this class never
			// assigns them.
			get { return (int) fields[_ETBLINVSEGGROUP_ICREATEDBRANCHID]; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_iModifiedBranchID.
		/// </summary>
		public int _etblInvSegGroup_iModifiedBranchID 
		{ 
			get { return (int) fields[_ETBLINVSEGGROUP_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_iCreatedAgentID.
		/// </summary>
		public int _etblInvSegGroup_iCreatedAgentID 
		{ 
			get { return (int) fields[_ETBLINVSEGGROUP_ICREATEDAGENTID]; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegGroup_iModifiedAgentID.
		/// </summary>
		public int _etblInvSegGroup_iModifiedAgentID 
		{ 
			get { return (int) fields[_ETBLINVSEGGROUP_IMODIFIEDAGENTID]; }
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Create a clone of this instance
		/// </summary>
		/// <returns>A new but equal instance of the class</returns>
		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so without the separate Clone the
			// copy would share it with this instance. mapFieldManager is then called on the copy
			// only after its fieldManager has been replaced.
			DBInvSegGroup newData = this.MemberwiseClone() as DBInvSegGroup;
			newData.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			newData.mapFieldManager();
			return newData;
		}

		#endregion
	}

	/// <summary>
	/// Represents a record in the '_etblInvSegType' database table.
	/// </summary>
	internal class DBInvSegType : RecordWrapperBase, ICacheable
	{
		#region Public Constants

		/// <summary>
		/// The name of the database table that the instances of this class represent.
		/// </summary>
		public const string TABLENAME 								= "_etblInvSegType";

		/// <summary>
		/// The name of the record identifier column - idInvSegType.
		/// </summary>
		public const string IDINVSEGTYPE 							= "idInvSegType";

		/// <summary>
		/// The name of the Segment Description column - cDescription.
		/// </summary>
		public const string CDESCRIPTION 							= "cDescription";

		/// <summary>
		/// The name of the Branch ID column - _etblInvSegType_iBranchID.
		/// </summary>
		public const string _ETBLINVSEGTYPE_IBRANCHID 		= "_etblInvSegType_iBranchID";

		/// <summary>
		/// The name of the Created Date column - _etblInvSegType_dCreatedDate.
		/// </summary>
		public const string _ETBLINVSEGTYPE_DCREATEDDATE 	= "_etblInvSegType_dCreatedDate";

		/// <summary>
		/// The name of the Modified Date column - _etblInvSegType_dModifiedDate.
		/// </summary>
		public const string _ETBLINVSEGTYPE_DMODIFIEDDATE 	= "_etblInvSegType_dModifiedDate";

		/// <summary>
		/// The name of the Created Branch ID column - _etblInvSegType_iCreatedBranchID.
		/// </summary>
		public const string _ETBLINVSEGTYPE_ICREATEDBRANCHID = "_etblInvSegType_iCreatedBranchID";

		/// <summary>
		/// The name of the Modified Branch ID column - _etblInvSegType_iModifiedBranchID.
		/// </summary>
		public const string _ETBLINVSEGTYPE_IMODIFIEDBRANCHID = "_etblInvSegType_iModifiedBranchID";

		/// <summary>
		/// The name of the Created Agent ID column - _etblInvSegType_iCreatedAgentID.
		/// </summary>
		public const string _ETBLINVSEGTYPE_ICREATEDAGENTID = "_etblInvSegType_iCreatedAgentID";

		/// <summary>
		/// The name of the Modified Agent ID column - _etblInvSegType_iModifiedAgentID.
		/// </summary>
		public const string _ETBLINVSEGTYPE_IMODIFIEDAGENTID = "_etblInvSegType_iModifiedAgentID";
		#endregion
		#region Constructors

		/// <summary>
		/// Initialize a new, empty instance.
		/// </summary>
		public DBInvSegType()
		{
			// Same schema setup as DBInvSegGroup, without a segment type ID column.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegType");

            //Setup table schema
            fieldManager.Declare(IDINVSEGTYPE, 0);
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(_ETBLINVSEGTYPE_IBRANCHID, 0);
            fieldManager.Declare(_ETBLINVSEGTYPE_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLINVSEGTYPE_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLINVSEGTYPE_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLINVSEGTYPE_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLINVSEGTYPE_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLINVSEGTYPE_IMODIFIEDAGENTID, 0);

            // Mark the primary key field as read-only!
            fieldManager.Declare(IDINVSEGTYPE, 0, true);

			// Set the table name and branch ID column name
			tableName = DBInvSegType.TABLENAME;
			// Only the base class uses branchIDFieldName.
			branchIDFieldName = _ETBLINVSEGTYPE_IBRANCHID;
		}



		/// <summary>
		/// Same factory as DBInvSegGroup.GetRecord: ID 0 is refused up front, and a missing
		/// non-zero ID fails inside Get(string).
		/// </summary>
		public static DBInvSegType GetRecord(int idInvSegType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvSegType from PK");
			
			//Parameter checking
			if(idInvSegType == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InvSegType with idInvSegType == 0");

			// load the data into an instance
			DBInvSegType data = new DBInvSegType();
			data.Get(idInvSegType);
			return data;
		}



		#endregion
		
		#region Public Methods
		#region Get Methods

		/// <summary>
		///	Reads in the values for all fields of a table from the database.<br/>
		///	at the end of this method, you can access any particular field value by using the appropriate property of this class.
		/// </summary>
		/// <param name="idInvSegType">
		/// 	The value of the <i>idInvSegType</i> attribute that identifies the 
		/// 	required table row.
		/// </param>
		public override void Get(int idInvSegType)
		{
			// An ID of 7 becomes "idInvSegType = 7" with whitespace around it, then is passed to
			// Get(string).
			string criteria = null;
			criteria = string.Format(@"
				idInvSegType = {0} 
			", idInvSegType);

			Get(criteria);
		}

		/// <summary>
		///	Reads in the values for all fields of a record from the database based on <i>criteria</i>.   
		///	At the end of this method, you can access any particular field value by using the appropriate property of this class.
		/// </summary>   
		/// <param name="criteria">	
		/// 	An SQL 'where' clause to identify the row required.
		/// </param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblInvSegType");
			
			// Uses dbConn, as every method here does except Update.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblInvSegType] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Rejects an empty clause because "where " has already been written into the command
			// text.
			if( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException( "Cannot retrieve _etblInvSegType record without criteria" );

			// Add the where clause that we built above
			cmd.CommandText += criteria;

			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblInvSegType) cannot be retrieved: database connection has not been initialised.");
			// Opens only a Closed connection and leaves it open afterwards.
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the reader
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// The shared transaction is attached first because SqlClient refuses a command on a
			// connection with a pending transaction that does not carry it. SingleRow pairs with
			// "top 1".
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// Make sure the row exists
			if (!reader.HasRows)
			{
				// The reader is closed before the not-found exception so the connection can run
				// its next command.
				reader.Close();
				throw new EvolutionDatabaseException("InvSegType record with '{0}' was not found.", criteria.Trim());
			}
	
			// Grab the row and store it against the instance
			try
			{
				// HasRows has already confirmed a row, so Read's result is not checked. The
				// finally closes the reader even if readFields throws.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		#endregion
		#region ID Methods

		/// <summary>
		///	Returns a the ID of a database record in this table, using an SQL
		/// 'where' clause to determine the row to return.<br/>
		///	If more than one row it found, then the id is only return from the first row.
		/// </summary>
		/// <param name="criteria">	
		/// 	An SQL 'where' clause string to identify the row required - e.g. <code>"idx=23 and idy=37"</code>
		/// </param>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// A null criteria would fail in the overload when filters.Length is read.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		///	Returns a the ID of a database record in this table, using SQL
		/// 'where' and 'order by' clauses to determine the row to return.<br/>
		///	If more than one row it found, then the id is only return from the first row.
		/// </summary>
		/// <param name="joins">
		///		Custom sql joins to be included.
		/// </param>
		/// <param name="filters">	
		/// 	An SQL 'where' clause string to identify the row required.
		/// </param>
		/// <param name="order">	
		/// 	An SQL 'order by' clause string to order the found rows before the row is selected - E.g. <code>"cFileName, dCreatedDate desc, idAttachment desc"</code>
		/// </param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblInvSegType");
			
			SqlConnection conn = dbConn;
			// The "core" alias lets callers qualify columns in joins and filters. Empty filters
			// and order add no where or order by, so the first row of the whole table, in server
			// order, decides the result.
			SqlCommand cmd = new SqlCommand("select top 1 idInvSegType from [_etblInvSegType] core "
				+ joins
				+ ( filters.Length > 0 ? " where " + filters : string.Empty )
				+ ( order.Length > 0 ? " order by " + order : string.Empty )
				, conn);

			// ADO Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object value = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the reader
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			//Build result
			value = cmd.ExecuteScalar();
			// No match gives -1. A match is unboxed to int.
			if(value == null)
				return -1;
			else
				return (int)value;
		}

		#endregion
		#region List Methods
		
		/// <summary>
		///	Obtains a DataTable of all rows in this table.
		/// </summary>
		/// <param name="joins">
		///		Custom sql joins to be included.
		/// </param>
		/// <param name="filters">
		///		Custom sql filters to use to limit the records returned.
		/// </param>
		/// <returns>A DataTable listing the rows in this table.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// No order by is added.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		///	Obtains a DataTable of all rows in this table.
		/// </summary>
		/// <param name="joins">
		///		Custom sql joins to be included.
		/// </param>
		/// <param name="filters">
		///		Custom sql filters to use to limit the records returned.
		/// </param>
		/// <param name="order">
		///			Custom sql order by clause to use to sort the records returned.
		/// </param>
		/// <returns>A DataTable listing the rows in this table.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblInvSegType");
			
			SqlConnection conn = dbConn;
			// Same text shape as GetID, but selects every column and every row.
			SqlCommand cmd = new SqlCommand("select * from [_etblInvSegType] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), conn);

			// ADO Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//Build result
			SqlDataAdapter adapter = new SqlDataAdapter();
			// Fill opens and closes the connection itself when it is closed, which is why no null
			// check or Open appears here.
			DataTable dataTable = new DataTable();
			adapter.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// The DataTable is filled under the shared transaction when one is active.
			adapter.Fill(dataTable);
			return dataTable;
		}

		#endregion
		#region Data Manipulation Methods

		/// <summary>
		///	Inserts this class' _etblInvSegType table data into the database.   
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblInvSegType");

			SqlConnection conn = dbConn;

			// Build the sql
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool firstField = true;
			sb.Append(@"insert into [_etblInvSegType] (
");
			// Columns come from writableFields.FieldNames. The key declared read-only is not
			// expected among them, since its value comes back from scope_identity.
			foreach (string field in writableFields.FieldNames)
			{
				if (firstField)
					sb.Append("	 ");
				else
					sb.Append("	,");
				sb.Append(field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}
			sb.Append(@")
values (
");

			// Now add the parameters
			firstField = true;
			// The second pass walks the same names in the same order, so each @parameter lands
			// opposite its column.
			foreach (string field in writableFields.FieldNames)
			{
				if(firstField)
					sb.Append("	 @");
				else
					sb.Append("	,@");
				sb.Append(field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}

			/////////////////////////////////////////////////
			// NOTE: for Auto-Inc keyfields you should not //
			// insert the next id but rather select it.    //
			/////////////////////////////////////////////////
			sb.Append(@")
select scope_identity() ");
			
			// The batch inserts and then selects scope_identity(), so ExecuteScalar returns the
			// new identity.
			cmd.CommandText = sb.ToString();

			// Insert the parameters
			foreach (string field in writableFields.FieldNames)
			{
				// Unset dates equal to Defaults.NullDate are written as NULL, and everything else
				// is sent as stored.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			
			// Building the command does not need an open connection, so the null check comes only
			// before opening.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblInvSegType) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the reader
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// Runs even when SQL is being streamed, and converts the decimal identity into the int
			// key held in rawFields.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Set the key field
			rawFields[IDINVSEGTYPE] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		///	Updates this class to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblInvSegType");

			// If there are no changes to update then exit
			if (modifiedFields.Count == 0)
				return;

			// The connection comes from DatabaseContext.DBConnection, not dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;

			// Build the sql
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool firstField = true;
			sb.Append(@"update [_etblInvSegType] set
");
			// Only changed columns are set. Two modified columns give "set a = @a ,b = @b"
			// followed by the key filter.
			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstField)
					sb.Append("	 ");
				else
					sb.Append("	,");
				sb.Append(field + " = @" + field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}
			
			sb.Append("where ");
			// Make the WHERE clause isolate the one record
			sb.Append(IDINVSEGTYPE + " = @" + IDINVSEGTYPE + "\n");
			
			cmd.CommandText = sb.ToString();

			// Insert the parameters
			foreach (string field in modifiedFields.FieldNames)
			{
				// Unset dates become NULL here as in Insert.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter feeds the where clause and is added whether or not any key change
			// is among the modified fields.
			cmd.Parameters.AddWithValue("@" + IDINVSEGTYPE, fields[IDINVSEGTYPE]);
			
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute the query, make sure some rows were affected, else throw an exception
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Streaming mode records the command without executing it. A real run that affects no
			// row throws.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		///	Deletes the current instance's record from the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegType");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Build sql string to isolate the required record - will bomb 
			// if any of the key fields have been assigned new values
			sb.Append("delete from [_etblInvSegType] where ");
			bool firstField = true;
			// Each read-only field adds an "and"-joined equality, and only the key is declared
			// read-only, giving "where idInvSegType = @idInvSegType".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!firstField)
					sb.Append("\n	 and ");
				sb.Append(field + " = @" + field + "\n");
				// Subsquent passes are never the first
				firstField = false;
			}
			// Values come from fields under the same names as the placeholders.
			cmd.CommandText = sb.ToString();

			// Set up the parameters for the sql
			foreach (string field in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			
			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the query, make sure some rows where affected, else throw an exception
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Streaming skips execution and the row-count check, while a real delete of no row
			// throws.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		///	Deletes the specified record from the database.
		/// </summary>
		/// <param name="idInvSegType">
		/// 	The value of the <i>idInvSegType</i> attribute that identifies the 
		/// 	required table row.
		/// </param>  
		[DebuggerStepThrough]
		public static void Delete( int idInvSegType )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblInvSegType");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Build sql string to isolate the required record
			cmd.CommandText = @"delete from [_etblInvSegType] 
				where idInvSegType = @idInvSegType ";
			// The ID goes in as a parameter. ID 0 is not refused and fails only when no row is
			// affected.
			cmd.Parameters.AddWithValue( "@idInvSegType", idInvSegType );
			
			// Make sure the connection isnt closed
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// Execute the query, make sure some rows where affected, else throw an exception
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same streaming-versus-execute choice as the instance Delete.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion
		#endregion
		#region Public Properties

		/// <summary>
		///	The identifier of the record in the '_etblInvSegType' table - idInvSegType.
		/// </summary>
		public int idInvSegType
        {
			// The key lives in readOnlyFields, the collection the instance Delete reads its where
			// clause names from.
			get { return (int)readOnlyFields[IDINVSEGTYPE]; }
			set { readOnlyFields[IDINVSEGTYPE] = value; }

        }

        /// <summary>
		///	The value assigned to the database column - cDescription.
		/// </summary>
				public string cDescription 
		{ 
			get { return (string) fields[CDESCRIPTION]; }
			set {
				// Null becomes string.Empty.
				if( value == null ) {
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				// More than 50 characters throws and leaves the stored value unchanged.
				if (value.Length > 50) throw new EvolutionDatabaseException(
					"Property value could not be set. Database " +
					"field 'cDescription' in table '_etblInvSegType' " +
					"accepts a maximum character length of 50.");
				fields[CDESCRIPTION] = value; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_iBranchID.
		/// </summary>
		public int _etblInvSegType_iBranchID 
		{ 
			// The branch ID is the only branch or agent column with a setter.
			get { return (int) fields[_ETBLINVSEGTYPE_IBRANCHID]; }
			set { fields[_ETBLINVSEGTYPE_IBRANCHID] = value; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_dCreatedDate.
		/// </summary>
		public DateTime _etblInvSegType_dCreatedDate 
		{ 
			get 
			{
				// DBNull is reported as Defaults.NullDate, so callers compare against that value
				// rather than null.
				if (fields[_ETBLINVSEGTYPE_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLINVSEGTYPE_DCREATEDDATE];
			}
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_dModifiedDate.
		/// </summary>
		public DateTime _etblInvSegType_dModifiedDate 
		{ 
			get 
			{
				if (fields[_ETBLINVSEGTYPE_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLINVSEGTYPE_DMODIFIEDDATE];
			}
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_iCreatedBranchID.
		/// </summary>
		public int _etblInvSegType_iCreatedBranchID 
		{ 
			// The created and modified branch and agent IDs have getters only, and the declared
			// default 0 is returned until a row is read.
			get { return (int) fields[_ETBLINVSEGTYPE_ICREATEDBRANCHID]; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_iModifiedBranchID.
		/// </summary>
		public int _etblInvSegType_iModifiedBranchID 
		{ 
			get { return (int) fields[_ETBLINVSEGTYPE_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_iCreatedAgentID.
		/// </summary>
		public int _etblInvSegType_iCreatedAgentID 
		{ 
			get { return (int) fields[_ETBLINVSEGTYPE_ICREATEDAGENTID]; }
		}

		/// <summary>
		///	The value assigned to the database column - _etblInvSegType_iModifiedAgentID.
		/// </summary>
		public int _etblInvSegType_iModifiedAgentID 
		{ 
			get { return (int) fields[_ETBLINVSEGTYPE_IMODIFIEDAGENTID]; }
		}
		#endregion
		#region ICloneable Members

		/// <summary>
		/// Create a clone of this instance
		/// </summary>
		/// <returns>A new but equal instance of the class</returns>
		public override object Clone()
		{
			// The field manager is cloned and remapped so that changes to the copy's fields do not
			// reach this instance through a shared manager.
			DBInvSegType newData = this.MemberwiseClone() as DBInvSegType;
			newData.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			newData.mapFieldManager();
			return newData;
		}

		#endregion
	}
}
