/*
 * Wraps one row of [_rtblBusClass] as an object whose column values live in field collections
 * inherited from RecordWrapperBase, and runs its reads and writes against the shared connection
 * RecordWrapperBase.dbConn, joining DatabaseContext.DBTransaction whenever one is open. The
 * constructor declares every column with a default. Get then loads a row into those fields, the
 * property setters change them, and Insert, Update or Delete turn them back into parameterised
 * SQL. GetID, List and the static Delete need no instance. A connection is opened when it is found
 * closed and is never closed here, so the caller owns its lifetime.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Data;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Provides functions to manipulate the [_rtblBusClass] table (BusClass).
	/// </summary>
	internal class DBBusClass : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The table name. Used to construct queries e.g. for use with EvolutionCommand.
		/// </summary>
		public const string TABLENAME = "_rtblBusClass";

		#region Public Constants
		
		/// <summary>The name of the field that maps to the database field 'idBusClass'. 
		/// Primary Key.</summary>
		public const string IDBUSCLASS				= "idBusClass";
		
		/// <summary>The name of the field that maps to the database field 'cBusClass'. (Required). 
		/// Maximum characters: 50.</summary>
		public const string CBUSCLASS				= "cBusClass";
		
		/// <summary>The name of the field that maps to the database field '_rtblBusClass_iBranchID' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_IBRANCHID	= "_rtblBusClass_iBranchID";

		/// <summary>The name of the field that maps to the database field '_rtblBusClass_dCreatedDate' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_DCREATEDDATE	= "_rtblBusClass_dCreatedDate";

		/// <summary>The name of the field that maps to the database field '_rtblBusClass_dModifiedDate' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_DMODIFIEDDATE	= "_rtblBusClass_dModifiedDate";

		/// <summary>The name of the field that maps to the database field '_rtblBusClass_iCreatedBranchID' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_ICREATEDBRANCHID	= "_rtblBusClass_iCreatedBranchID";

		/// <summary>The name of the field that maps to the database field '_rtblBusClass_iModifiedBranchID' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_IMODIFIEDBRANCHID	= "_rtblBusClass_iModifiedBranchID";

		/// <summary>The name of the field that maps to the database field '_rtblBusClass_iCreatedAgentID' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_ICREATEDAGENTID	= "_rtblBusClass_iCreatedAgentID";

		/// <summary>The name of the field that maps to the database field '_rtblBusClass_iModifiedAgentID' in the Evolution database.</summary>
		public const string _RTBLBUSCLASS_IMODIFIEDAGENTID	= "_rtblBusClass_iModifiedAgentID";

		#endregion


		#region Constructors

		/// <summary>
		/// Construct a new (empty) BusClass.
		/// </summary>
		/// 
		public DBBusClass() 
			: base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusClass");

			// populate collection of database fields:
			// Only read-only fields are used by mapper to construct Where clauses

			fieldManager.Declare(IDBUSCLASS, 0);
			fieldManager.Declare(CBUSCLASS, string.Empty);
			fieldManager.Declare(_RTBLBUSCLASS_IBRANCHID, 0);
			// Dates start as the Defaults.NullDate sentinel rather than null. Insert and Update
			// send that sentinel as DBNull, so a date that was never set is stored as SQL NULL.
			fieldManager.Declare(_RTBLBUSCLASS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSCLASS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSCLASS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_IMODIFIEDAGENTID, 0);
			// The key is declared once more with the extra true argument. Both the idBusClass
			// property and Delete() work through readOnlyFields, so the key must be registered in
			// that role for them to find it.
			fieldManager.Declare(IDBUSCLASS, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _RTBLBUSCLASS_IBRANCHID;
		}


		/// <summary>
		/// Construct a new BusClass, given a BusClass with the specified primary key.
		/// </summary>
		///  
		/// <param name="idBusClass">The value to which the idBusClass property will be set.</param>
		public static DBBusClass GetRecord(int idBusClass)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusClass from PK");

			// A key of 0 is rejected before any query runs, because 0 is the default an unsaved
			// record carries. Any other value, negatives included, goes to the database, and a key
			// with no row makes Get throw rather than return an empty instance.
			if (idBusClass == 0)
				throw new EvolutionDatabaseException("Cannot instantiate BusClass with idBusClass == 0");

			DBBusClass _instance = new DBBusClass();

			_instance.Get(idBusClass);
        
			return _instance;
		}

		#endregion
	
        #region Public Gets + Lists + Inserts + Updates + Deletes

        /// <summary>
        /// Get BusClass.
        /// </summary>
		///  
		/// <param name="idBusClass">The value to which the idBusClass property will be set.</param>
		public override void Get(int idBusClass)
		{
			// The key is formatted straight into the criteria text. Get(7) runs "select top 1 *
			// from [_rtblBusClass] where" followed by "idBusClass = 7" padded with newlines and
			// tabs, and the not-found message trims that padding away.
			string _criteria = null;

			// Construct standard PK where clause
			_criteria = string.Format(@"
				idBusClass = {0} 
			", idBusClass);

			// Read record
			Get(_criteria);
		}

		/// <summary>
		/// Get BusClass according to the specified 'where' criteria.
		/// </summary>
		/// <param name="criteria">An SQL 'where' operator for use when fetching the record. e.g. "foreignkey = 123"</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblBusClass");

			// Construct new instance of command object
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The caller's criteria is raw SQL appended after "where", so it must be a complete
			// condition on this table's columns, such as "cBusClass = 'Retail'". Null or empty
			// criteria throws before the connection is touched, and only the first matching row is
			// read.
			SqlCommand dbCommand = new SqlCommand(@"select top 1 * from [_rtblBusClass] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Append where clause to SQL statement
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblBusClass record without criteria");
			dbCommand.CommandText += criteria;

			// Open a connection ad execute the command
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_rtblBusClass) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only when it is closed and is left open afterwards,
			// so later commands in the same context reuse it.
			if (dbConn.State == ConnectionState.Closed)	dbConn.Open();

			// Enlist in transaction
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;

			// Copying DBTransaction onto the command just above is required, because SqlClient
			// refuses to execute a command on a connection with a pending local transaction unless
			// the command carries that transaction. SingleRow matches the top 1 in the query.
			SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// If a row was found, load the values
			if (reader.HasRows)
			{
				// readFields copies the current row's columns into this instance's fields. The
				// finally closes the reader even if that copy throws, because without multiple
				// active result sets the connection cannot run another command while a reader is
				// open on it.
				try
				{
					reader.Read();

					// Load the values
					readFields(reader);
				}
				finally
				{
					// Close the reader.
					reader.Close();
				}
			}

			// Throw exception if nothing was found
			else 
			{
				// The reader is closed before the throw so the shared connection stays usable. For
				// Get(7) the message shows "idBusClass = 7".
				reader.Close();
				throw new EvolutionDatabaseException("BusClass record with '{0}' was not found.", criteria.Trim());
			}
		}


		
		/// <summary>
		/// Get a primary key for a BusClass.
		/// </summary>
		///  
		/// <param name="criteria">The criteria to search for in the WHERE clause of the SELECT statement</param>
		///  
		/// <returns>An integer that is the primary key of the record retrieved.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes the criteria as the filter with no joins and no ordering. An empty string
			// gives no where clause at all, so the call returns the key of whichever row the
			// server yields first, or -1 when the table is empty.
			return GetID("", criteria, "");
		}

		/// <summary>
		/// Get a primary key for a BusClass.
		/// </summary>
		///  
		/// <param name="joins">The SQL joins to be added to the query ("JOIN [table]..." etc ).</param>
		/// <param name="filters">The filters to be applied when querying the table.</param>
		/// <param name="order">The specified ordering of the results.</param>
		///  
		/// <returns>An integer that is the primary key of the record retrieved.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblBusClass");

			// Construct new instance of command object
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased core so joins and filters can qualify its columns. GetID("",
			// "cBusClass = 'Retail'", "idBusClass desc") builds "select top 1 idBusClass from
			// [_rtblBusClass] core  where cBusClass = 'Retail' order by idBusClass desc". filters
			// and order are read through .Length, so they must be "" rather than null to be left
			// out, and joins is only concatenated, so it needs its own leading space.
			SqlCommand dbCommand = new SqlCommand(@"select top 1 idBusClass from [_rtblBusClass] core " + 
				joins +
				((filters.Length > 0) ? " where " + filters : "") +
				((order.Length > 0) ? " order by " + order : ""), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			// Execute the command
			object _result = null;
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			// Enlist in transaction
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			_result = dbCommand.ExecuteScalar();

			// Return primary key
			if(_result == null) 
			{
				// ExecuteScalar returns null when the query yields no row, so -1 means nothing
				// matched.
				return -1;
			}
			else 
			{
				// The boxed result is unboxed straight to int, which requires the key column to
				// come back as an int.
				return (int)_result;
			}
		}

		/// <summary>
		/// List BusClasss.
		/// </summary>
		/// 
		/// <param name="joins">The SQL joins to be added to the query ("JOIN [table]..." etc ).</param>
		/// <param name="filters">The filters to be applied when querying the table.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// No ordering is applied, so rows arrive in whatever order the server returns them.
			return List(joins, filters, "");
		}

		
		/// <summary>
		/// <para>List BusClasss based on the specified search criteria and sort order.</para>
		/// <para>
		/// Useful when all BusClasss records are needed for populating a GUI element
		/// such as a Grid or a Listbox.
		/// </para> 
		/// </summary>
		/// <remarks>Returns a DataTable.</remarks>
		/// 
		/// <param name="joins">The SQL joins to be added to the query ("JOIN [table]..." etc ).</param>
		/// <param name="filters">The filters to be applied when querying the table.</param>
		/// <param name="order">The specified ordering of the results.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblBusClass");

			// Construct new instance of command object
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The joins, filters and order text is built the same way as in GetID, but every
			// column is selected, so with joins the DataTable also carries the joined tables'
			// columns. List("", "", "cBusClass") reads the whole table sorted by name.
			SqlCommand dbCommand = new SqlCommand(@"select * from [_rtblBusClass] core " + 
				joins +
				((filters.Length > 0) ? " where " + filters : "") +
				((order.Length > 0) ? " order by " + order : ""), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter _dataAdapter = new SqlDataAdapter();
			DataTable _dataTable = new DataTable();
			_dataAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, and it leaves
			// an already open connection open, which is why no explicit Open is made here. A query
			// with no matches yields a table with columns but no rows.
			_dataAdapter.Fill(_dataTable);
			return _dataTable;
		}

		/// <summary>
		/// Insert the current instance of BusClass to the database.
		/// </summary>
		///  
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when the database cannot execute the Command.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblBusClass");

			// Construct new instance of connection
			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);

			// Construct SQL statement
			StringBuilder _sb = new StringBuilder();
			// The column list and the value list are built in two passes over the same
			// writableFields sequence, so the nth column lines up with the nth parameter, named @
			// plus the column. With cBusClass and _rtblBusClass_iBranchID writable, the text reads
			// insert into [_rtblBusClass] (cBusClass, _rtblBusClass_iBranchID) values (@cBusClass,
			// @_rtblBusClass_iBranchID), one item per line.
			_sb.Append("insert into [_rtblBusClass] (\n");
			bool first = true;

			 foreach(string p in writableFields.FieldNames)
			{
				// first decides whether a comma goes in front of the item, so commas appear only
				// between items.
				if(first)
					_sb.Append("\t ");
				else
					_sb.Append("\t,");
				
				_sb.Append(p + "\n");
				first = false;
			}

			_sb.Append(")\nvalues (\n");

			first = true;

			foreach(string p in writableFields.FieldNames)
			{
				if(first)
					_sb.Append("\t @");
				else
					_sb.Append("\t,@");
				
				_sb.Append(p + "\n");
				first = false;
			}
		
			// The trailing select scope_identity() returns the identity created by this insert in
			// the same scope, so ExecuteScalar yields the new key even when a trigger inserts rows
			// elsewhere.
			_sb.Append(")\nselect scope_identity() ");

			_command.CommandText = _sb.ToString();

			// Add fields to database parameters
			foreach(string f in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull so the column stores
				// NULL. Every other value, an empty cBusClass included, is passed as it is, and
				// AddWithValue infers the SQL type from the CLR type.
				if (fields[f] is System.DateTime && (DateTime)fields[f] == Defaults.NullDate)
					_command.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					_command.Parameters.AddWithValue("@" + f, fields[f]);
			}

			// Open a connection ad execute the command
			if (_dbConn == null) throw new EvolutionDatabaseException("Record (_rtblBusClass) cannot be inserted: database connection has not been initialised.");
			if(_dbConn.State == ConnectionState.Closed) _dbConn.Open();
			// Enlist in transaction
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			// scope_identity() comes back as a decimal, so the new key is converted with
			// Convert.ToInt32 rather than cast, then stored so the instance carries the key of the
			// row just written.
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Add new key
			rawFields[IDBUSCLASS] = Convert.ToInt32(_command.ExecuteScalar());
		}

		/// <summary>
		/// Update the originally fetched BusClass with the values of the current BusClass.
		/// </summary>
		///  
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when no records were updated.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblBusClass");

			// Don't execute SQL UPDATE statement if no properties have been changed.
			if(modifiedFields.Count == 0) return;
			
			// Construct new instance of connection
			SqlConnection _dbConn = DatabaseContext.DBConnection;
			SqlCommand _command = new SqlCommand("", _dbConn);
			
			// Construct SQL statement
			// Note: dModifiedDate field is not present in modifiedFields fieldmanager.
			// It will be automatically be updated by database trigger.
			StringBuilder sb = new StringBuilder();
			// Only the columns in modifiedFields appear in the SET list, and the row is matched on
			// its key alone. If only cBusClass changed, the text is "update [_rtblBusClass] set
			// cBusClass = @cBusClass where idBusClass = @idBusClass", one item per line.
			sb.Append("update [_rtblBusClass] set\n");
			bool first = true;

			foreach(string p in modifiedFields.FieldNames)
			{
				if(first)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				
				sb.Append(p + " = @" + p + "\n");
				
				first = false;
			}
			
			// Append where criteria
			sb.Append("where ");
			// The key value is taken from fields[IDBUSCLASS]. A record that was never loaded or
			// inserted still holds 0, matches no row and ends in the exception below.
			sb.Append("idBusClass = @idBusClass\n");

			_command.CommandText = sb.ToString();

			// Append the values of modified fields
			foreach(string p in modifiedFields.FieldNames)
			{
				// The NullDate-to-DBNull rule from Insert applies here too, so setting a date back
				// to Defaults.NullDate writes NULL.
				if (fields[p] is System.DateTime && (DateTime)fields[p] == Defaults.NullDate)
					_command.Parameters.AddWithValue("@" + p, DBNull.Value);
				else
					_command.Parameters.AddWithValue("@" + p, fields[p]);
			}

			// Read only fields are used by where clause
			_command.Parameters.AddWithValue("@idBusClass", fields[IDBUSCLASS]);

			// Open a connection ad execute the command

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (_dbConn.State == ConnectionState.Closed) _dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, and no row count is checked
			// on that path.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			// Check for error state
			else if(_command.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row has this key, for example because it was deleted
				// after Get.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Delete the original version of the BusClass.
		/// </summary>
		///  
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when no records were deleted.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusClass");

			// Construct new instance of connection
			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);
			
			// Construct SQL statement
			StringBuilder sb = new StringBuilder();
			
			// Every read-only field is joined with "and" and bound to its current value. With only
			// the key registered, the text reads "delete from [_rtblBusClass] where idBusClass =
			// @idBusClass".
			sb.Append("delete from [_rtblBusClass] where ");
			bool first = true;
			foreach(string p in readOnlyFields.FieldNames)
			{
				if (!first)
					sb.Append("\n\t and ");				
				sb.Append(p + " = @" + p + "\n");
				first = false;
			}

			_command.CommandText = sb.ToString();

			// Add values for parameters
			foreach(string p in readOnlyFields.FieldNames)
			{
				_command.Parameters.AddWithValue("@" + p, fields[p]);
			}

			// Open a connection ad execute the command
			if (_dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (_dbConn.State == ConnectionState.Closed) _dbConn.Open();

			// Add in transaction
			if(DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			// Check for error state
			else if(_command.ExecuteNonQuery() == 0) 
			{
				// A record whose key matches no row, including the default 0, ends here.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		
		/// <summary>
		/// Delete a BusClass.
		/// </summary>
		///  
		/// <param name="idBusClass"></param>
		/// 
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when no records were deleted.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idBusClass)
		{
			// Deletes by key without loading the row first, and the key is bound as a parameter
			// rather than formatted into the text.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusClass");

			// Construct new instance of connection
			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);
			
			// Construct SQL statement
			_command.CommandText = @"delete from [_rtblBusClass] 
				where idBusClass = @idBusClass ";

			_command.Parameters.AddWithValue("@idBusClass", idBusClass);

			// Open a connection ad execute the command
			if (_dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (_dbConn.State == ConnectionState.Closed) _dbConn.Open();

			// Add in transaction
			if(DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			// Check for error state
			else if(_command.ExecuteNonQuery() == 0) 
			{
				// Deleting a key that has no row is treated as an error, not as a silent no-op.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Public Properties
		
		/// <summary>Maps directly to the database field 'idBusClass'.</summary>
		/// <remarks>
		/// <para>
		/// Primary key of BusClass (Primary Key).
		/// </para>
		/// <para><b>Default value:</b> (auto-increment)</para>
		/// </remarks>
		public int idBusClass
		{
			get
			{
				// The key is read and written through readOnlyFields, the collection Delete()
				// builds its where clause from.
				return (int)readOnlyFields[IDBUSCLASS];
			}
			set
			{
				this.readOnlyFields[IDBUSCLASS] = value;
			}
		}
		
		
		/// <summary>Maps directly to the database field 'cBusClass'.</summary>
		/// <remarks>
		/// <para>
		/// Contains the value for cBusClass.
		/// This value is set when the BusClass
		/// is instantiated. (Required). (Maximum length: 50).
		/// </para>
		/// <para><b>Default value:</b> string.Empty</para>
		/// </remarks>
		/// <exception cref="EvolutionDatabaseException">
		/// Thrown when attempting to set a string longer than 50 into cBusClass.
		/// </exception>
		public string cBusClass
		{
			get
			{
				return (string)fields[CBUSCLASS];
			}
			set
			{
				// null is stored as an empty string, so the getter's cast never returns null. A
				// 50-character value is accepted, while a 51-character value throws and leaves the
				// old value in place.
				if (value == null)
				{
					value = string.Empty;
				} else if (value.Length > 50)
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusClass' in table '_rtblBusClass' accepts a maximum character length of 50.");
				fields[CBUSCLASS] = value;
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusClass_iBranchID'.</summary>
		public int _rtblBusClass_iBranchID
		{
			get
			{
				// The branch ID is the only audit column with a setter, and the constructor also
				// passes its name to the base as branchIDFieldName.
				return (int)fields[_RTBLBUSCLASS_IBRANCHID];
			}
			set
			{
				this.fields[_RTBLBUSCLASS_IBRANCHID] = value;
			}
		}
	
		/// <summary>Maps directly to the database field '_rtblBusClass_dCreatedDate'.</summary>
		public DateTime _rtblBusClass_dCreatedDate
		{
			get
			{
				// A NULL date read from the database is returned as Defaults.NullDate, the same
				// sentinel Insert and Update turn into NULL, so callers test against a single
				// value.
				if (fields[_RTBLBUSCLASS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;

				return (DateTime)fields[_RTBLBUSCLASS_DCREATEDDATE];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusClass_dModifiedDate'.</summary>
		public DateTime _rtblBusClass_dModifiedDate
		{
			get
			{
				// After Update this still shows the value from the last Get, because Update does
				// not read the row back.
				if (fields[_RTBLBUSCLASS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;

				return (DateTime)fields[_RTBLBUSCLASS_DMODIFIEDDATE];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusClass_iCreatedBranchID'.</summary>
		public int _rtblBusClass_iCreatedBranchID
		{
			get
			{
				// The created and modified branch and agent IDs have getters only. Their values
				// arrive only when readFields loads a row, and they stay 0 on a new instance.
				return (int)fields[_RTBLBUSCLASS_ICREATEDBRANCHID];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusClass_iModifiedBranchID'.</summary>
		public int _rtblBusClass_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLBUSCLASS_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusClass_iCreatedAgentID'.</summary>
		public int _rtblBusClass_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLBUSCLASS_ICREATEDAGENTID];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusClass_iModifiedAgentID'.</summary>
		public int _rtblBusClass_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLBUSCLASS_IMODIFIEDAGENTID];
			}
		}
	
		#endregion
	
		#region ICacheable Members

        /// <summary>
        /// Clone this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
		public override object Clone()
		{
			// Clone table wrapper
			DBBusClass clone = MemberwiseClone() as DBBusClass;
			
			// Clone fieldmanager
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();

			// Map fieldManger to properties
			clone.mapFieldManager();
			// MemberwiseClone copies only the reference to fieldManager, so without the copied
			// manager the clone and the original would share field values. mapFieldManager is then
			// called so the clone's field collections come from its own manager.
			return clone;
		}		

		#endregion
	}
}
