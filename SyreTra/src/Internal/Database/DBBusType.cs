/*
 * Wraps one row of [_rtblBusType] as an object whose column values live in field collections
 * inherited from RecordWrapperBase, and runs its reads and writes against the shared connection
 * RecordWrapperBase.dbConn, joining DatabaseContext.DBTransaction whenever one is open. The
 * constructor declares every column with a default. Get then fills those fields from a row,
 * setters change them, and Insert, Update or Delete turn them back into parameterised SQL. GetID,
 * List and the static Delete work without an instance. A connection is opened only when it is
 * found closed and is never closed here, so its lifetime belongs to the caller.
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
	/// Provides functions to manipulate the [_rtblBusType] table (BusType).
	/// </summary>
	internal class DBBusType : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The table name. Used to construct queries e.g. for use with EvolutionCommand.
		/// </summary>
		public const string TABLENAME = "_rtblBusType";

		#region Public Constants
		
		/// <summary>The name of the field that maps to the database field 'idBusType'. 
		/// Primary Key.</summary>
		public const string IDBUSTYPE				= "idBusType";
		
		/// <summary>The name of the field that maps to the database field 'cBusType'. (Required). 
		/// Maximum characters: 50.</summary>
		public const string CBUSTYPE				= "cBusType";
		
		/// <summary>The name of the field that maps to the database field '_rtblBusType_iBranchID' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_IBRANCHID	= "_rtblBusType_iBranchID";

		/// <summary>The name of the field that maps to the database field '_rtblBusType_dCreatedDate' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_DCREATEDDATE	= "_rtblBusType_dCreatedDate";

		/// <summary>The name of the field that maps to the database field '_rtblBusType_dModifiedDate' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_DMODIFIEDDATE	= "_rtblBusType_dModifiedDate";

		/// <summary>The name of the field that maps to the database field '_rtblBusType_iCreatedBranchID' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_ICREATEDBRANCHID	= "_rtblBusType_iCreatedBranchID";

		/// <summary>The name of the field that maps to the database field '_rtblBusType_iModifiedBranchID' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_IMODIFIEDBRANCHID	= "_rtblBusType_iModifiedBranchID";

		/// <summary>The name of the field that maps to the database field '_rtblBusType_iCreatedAgentID' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_ICREATEDAGENTID	= "_rtblBusType_iCreatedAgentID";

		/// <summary>The name of the field that maps to the database field '_rtblBusType_iModifiedAgentID' in the Evolution database.</summary>
		public const string _RTBLBUSTYPE_IMODIFIEDAGENTID	= "_rtblBusType_iModifiedAgentID";

		#endregion


		#region Constructors

		/// <summary>
		/// Construct a new (empty) BusType.
		/// </summary>
		/// 
		public DBBusType() 
			: base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusType");

			// populate collection of database fields:
			// Only read-only fields are used by mapper to construct Where clauses

			fieldManager.Declare(IDBUSTYPE, 0);
			fieldManager.Declare(CBUSTYPE, string.Empty);
			fieldManager.Declare(_RTBLBUSTYPE_IBRANCHID, 0);
			// Dates start as the Defaults.NullDate sentinel rather than null. Insert and Update
			// send that sentinel as DBNull, so a date that was never set ends up as SQL NULL.
			fieldManager.Declare(_RTBLBUSTYPE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSTYPE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSTYPE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_IMODIFIEDAGENTID, 0);
			// The key is declared again with the extra true argument. The idBusType property and
			// Delete() both work through readOnlyFields, so the key has to be registered in that
			// role for them to see it.
			fieldManager.Declare(IDBUSTYPE, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _RTBLBUSTYPE_IBRANCHID;
		}


		/// <summary>
		/// Construct a new BusType, given a BusType with the specified primary key.
		/// </summary>
		///  
		/// <param name="idBusType">The value to which the idBusType property will be set.</param>
		public static DBBusType GetRecord(int idBusType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusType from PK");

			// A key of 0 is refused before any query, because 0 is the default of an unsaved
			// record. Other values, negatives included, reach the database, and a key with no row
			// makes Get throw instead of returning an empty object.
			if (idBusType == 0)
				throw new EvolutionDatabaseException("Cannot instantiate BusType with idBusType == 0");

			DBBusType _instance = new DBBusType();

			_instance.Get(idBusType);
        
			return _instance;
		}

		#endregion
	
        #region Public Gets + Lists + Inserts + Updates + Deletes

        /// <summary>
        /// Get BusType.
        /// </summary>
		///  
		/// <param name="idBusType">The value to which the idBusType property will be set.</param>
		public override void Get(int idBusType)
		{
			// The key is formatted directly into the criteria. Get(3) runs "select top 1 * from
			// [_rtblBusType] where" followed by "idBusType = 3" surrounded by newlines and tabs,
			// which the not-found message trims.
			string _criteria = null;

			// Construct standard PK where clause
			_criteria = string.Format(@"
				idBusType = {0} 
			", idBusType);

			// Read record
			Get(_criteria);
		}

		/// <summary>
		/// Get BusType according to the specified 'where' criteria.
		/// </summary>
		/// <param name="criteria">An SQL 'where' operator for use when fetching the record. e.g. "foreignkey = 123"</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblBusType");

			// Construct new instance of command object
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The criteria is raw SQL placed after "where", so it must be a full condition on this
			// table's columns, such as "cBusType = 'Wholesale'". Null or empty criteria throws
			// before the connection is used, and only the first match is read.
			SqlCommand dbCommand = new SqlCommand(@"select top 1 * from [_rtblBusType] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Append where clause to SQL statement
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblBusType record without criteria");
			dbCommand.CommandText += criteria;

			// Open a connection ad execute the command
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_rtblBusType) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only if it is closed and stays open afterwards, so
			// later commands reuse it.
			if (dbConn.State == ConnectionState.Closed)	dbConn.Open();

			// Enlist in transaction
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;

			// Setting the command's Transaction just above is needed, because SqlClient will not
			// execute a command on a connection with a pending local transaction unless the
			// command carries it. SingleRow matches the top 1 in the query.
			SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// If a row was found, load the values
			if (reader.HasRows)
			{
				// readFields copies the current row into this instance's fields. The finally
				// closes the reader even if the copy throws, since without multiple active result
				// sets no other command can run on the connection while a reader is open.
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
				// The reader is closed before throwing so the shared connection can be used again.
				// For Get(3) the message shows "idBusType = 3".
				reader.Close();
				throw new EvolutionDatabaseException("BusType record with '{0}' was not found.", criteria.Trim());
			}
		}


		
		/// <summary>
		/// Get a primary key for a BusType.
		/// </summary>
		///  
		/// <param name="criteria">The criteria to search for in the WHERE clause of the SELECT statement</param>
		///  
		/// <returns>An integer that is the primary key of the record retrieved.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Uses the criteria as the filter with no joins and no ordering. An empty string
			// removes the where clause entirely, so the result is the key of the first row the
			// server returns, or -1 when the table is empty.
			return GetID("", criteria, "");
		}

		/// <summary>
		/// Get a primary key for a BusType.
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblBusType");

			// Construct new instance of command object
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The alias core lets joins and filters qualify this table's columns. GetID("",
			// "cBusType = 'Wholesale'", "idBusType") builds "select top 1 idBusType from
			// [_rtblBusType] core  where cBusType = 'Wholesale' order by idBusType". filters and
			// order are read through .Length, so they must be "" rather than null to be skipped,
			// and joins is only concatenated, so it needs its own leading space.
			SqlCommand dbCommand = new SqlCommand(@"select top 1 idBusType from [_rtblBusType] core " + 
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
				// ExecuteScalar gives null when no row comes back, so -1 means nothing matched.
				return -1;
			}
			else 
			{
				// The boxed value is unboxed directly to int, so the key column must come back as
				// an int.
				return (int)_result;
			}
		}

		/// <summary>
		/// List BusTypes.
		/// </summary>
		/// 
		/// <param name="joins">The SQL joins to be added to the query ("JOIN [table]..." etc ).</param>
		/// <param name="filters">The filters to be applied when querying the table.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Without an order clause, rows arrive in whatever order the server returns.
			return List(joins, filters, "");
		}

		
		/// <summary>
		/// <para>List BusTypes based on the specified search criteria and sort order.</para>
		/// <para>
		/// Useful when all BusTypes records are needed for populating a GUI element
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblBusType");

			// Construct new instance of command object
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Joins, filters and order are assembled the same way as in GetID, but every column is
			// selected, so joined tables add their columns to the DataTable. List("", "",
			// "cBusType") returns the whole table sorted by name.
			SqlCommand dbCommand = new SqlCommand(@"select * from [_rtblBusType] core " + 
				joins +
				((filters.Length > 0) ? " where " + filters : "") +
				((order.Length > 0) ? " order by " + order : ""), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter _dataAdapter = new SqlDataAdapter();
			DataTable _dataTable = new DataTable();
			_dataAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection and closes it again when done, and it leaves an open
			// one open, so no explicit Open is needed here. No matches give a DataTable with
			// columns and no rows.
			_dataAdapter.Fill(_dataTable);
			return _dataTable;
		}

		/// <summary>
		/// Insert the current instance of BusType to the database.
		/// </summary>
		///  
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when the database cannot execute the Command.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblBusType");

			// Construct new instance of connection
			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);

			// Construct SQL statement
			StringBuilder _sb = new StringBuilder();
			// The column list and the value list come from two passes over the same writableFields
			// sequence, so each column pairs with the parameter at the same position, named @ plus
			// the column. With cBusType and _rtblBusType_iBranchID writable, the text reads insert
			// into [_rtblBusType] (cBusType, _rtblBusType_iBranchID) values (@cBusType,
			// @_rtblBusType_iBranchID), one item per line.
			_sb.Append("insert into [_rtblBusType] (\n");
			bool first = true;

			 foreach(string p in writableFields.FieldNames)
			{
				// first controls whether a comma is written before the item, so commas appear only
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
		
			// select scope_identity() returns the identity produced by this insert in the current
			// scope, so ExecuteScalar yields the new key even if a trigger inserts into other
			// tables.
			_sb.Append(")\nselect scope_identity() ");

			_command.CommandText = _sb.ToString();

			// Add fields to database parameters
			foreach(string f in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate becomes DBNull so the column is stored as
				// NULL. Other values pass through unchanged, with AddWithValue choosing the SQL
				// type from the CLR type.
				if (fields[f] is System.DateTime && (DateTime)fields[f] == Defaults.NullDate)
					_command.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					_command.Parameters.AddWithValue("@" + f, fields[f]);
			}

			// Open a connection ad execute the command
			if (_dbConn == null) throw new EvolutionDatabaseException("Record (_rtblBusType) cannot be inserted: database connection has not been initialised.");
			if(_dbConn.State == ConnectionState.Closed) _dbConn.Open();
			// Enlist in transaction
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			// scope_identity() returns a decimal, so Convert.ToInt32 is used instead of a cast,
			// and the result is stored so the instance holds the key of the row just added.
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Add new key
			rawFields[IDBUSTYPE] = Convert.ToInt32(_command.ExecuteScalar());
		}

		/// <summary>
		/// Update the originally fetched BusType with the values of the current BusType.
		/// </summary>
		///  
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when no records were updated.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblBusType");

			// Don't execute SQL UPDATE statement if no properties have been changed.
			if(modifiedFields.Count == 0) return;
			
			// Construct new instance of connection
			SqlConnection _dbConn = DatabaseContext.DBConnection;
			SqlCommand _command = new SqlCommand("", _dbConn);
			
			// Construct SQL statement
			// Note: dModifiedDate field is not present in modifiedFields fieldmanager.
			// It will be automatically be updated by database trigger.
			StringBuilder sb = new StringBuilder();
			// Only the columns in modifiedFields are written, and the row is located by its key.
			// If only cBusType changed, the text is "update [_rtblBusType] set cBusType =
			// @cBusType where idBusType = @idBusType", one item per line.
			sb.Append("update [_rtblBusType] set\n");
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
			// The key value comes from fields[IDBUSTYPE]. An instance that was never loaded or
			// inserted keeps 0, matches nothing and throws below.
			sb.Append("idBusType = @idBusType\n");

			_command.CommandText = sb.ToString();

			// Append the values of modified fields
			foreach(string p in modifiedFields.FieldNames)
			{
				// Dates follow the same NullDate-to-DBNull rule as Insert, so resetting a date to
				// Defaults.NullDate writes NULL.
				if (fields[p] is System.DateTime && (DateTime)fields[p] == Defaults.NullDate)
					_command.Parameters.AddWithValue("@" + p, DBNull.Value);
				else
					_command.Parameters.AddWithValue("@" + p, fields[p]);
			}

			// Read only fields are used by where clause
			_command.Parameters.AddWithValue("@idBusType", fields[IDBUSTYPE]);

			// Open a connection ad execute the command

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (_dbConn.State == ConnectionState.Closed) _dbConn.Open();

			// With Defaults.OutputSqlToStream set, the command goes to Defaults.AddCommandToStream
			// and is not run, so no row count is checked.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			// Check for error state
			else if(_command.ExecuteNonQuery() == 0)
			{
				// No affected rows means the key no longer exists, for instance because the row
				// was removed after Get.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Delete the original version of the BusType.
		/// </summary>
		///  
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when no records were deleted.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusType");

			// Construct new instance of connection
			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);
			
			// Construct SQL statement
			StringBuilder sb = new StringBuilder();
			
			// All read-only fields are combined with "and", each bound to its current value. With
			// just the key registered, the text reads "delete from [_rtblBusType] where idBusType
			// = @idBusType".
			sb.Append("delete from [_rtblBusType] where ");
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
				// An instance whose key matches no row, including the default 0, ends up here.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		
		/// <summary>
		/// Delete a BusType.
		/// </summary>
		///  
		/// <param name="idBusType"></param>
		/// 
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Thrown when no records were deleted.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idBusType)
		{
			// Removes a row by key without loading it first, and the key is passed as a parameter
			// instead of being formatted into the text.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusType");

			// Construct new instance of connection
			SqlConnection _dbConn = RecordWrapperBase.dbConn;
			SqlCommand _command = new SqlCommand("", _dbConn);
			
			// Construct SQL statement
			_command.CommandText = @"delete from [_rtblBusType] 
				where idBusType = @idBusType ";

			_command.Parameters.AddWithValue("@idBusType", idBusType);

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
				// A key with no row is reported as an error rather than ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Public Properties
		
		/// <summary>Maps directly to the database field 'idBusType'.</summary>
		/// <remarks>
		/// <para>
		/// Primary key of BusType (Primary Key).
		/// </para>
		/// <para><b>Default value:</b> (auto-increment)</para>
		/// </remarks>
		public int idBusType
		{
			get
			{
				// The key is stored in readOnlyFields, the collection Delete() uses to build its
				// where clause.
				return (int)readOnlyFields[IDBUSTYPE];
			}
			set
			{
				this.readOnlyFields[IDBUSTYPE] = value;
			}
		}
		
		
		/// <summary>Maps directly to the database field 'cBusType'.</summary>
		/// <remarks>
		/// <para>
		/// Contains the value for cBusType.
		/// This value is set when the BusType
		/// is instantiated. (Required). (Maximum length: 50).
		/// </para>
		/// <para><b>Default value:</b> string.Empty</para>
		/// </remarks>
		/// <exception cref="EvolutionDatabaseException">
		/// Thrown when attempting to set a string longer than 50 into cBusType.
		/// </exception>
		public string cBusType
		{
			get
			{
				return (string)fields[CBUSTYPE];
			}
			set
			{
				// null becomes an empty string, so the getter never returns null. 50 characters
				// are accepted, while 51 throw and keep the previous value.
				if (value == null)
				{
					value = string.Empty;
				} else if (value.Length > 50)
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusType' in table '_rtblBusType' accepts a maximum character length of 50.");
				fields[CBUSTYPE] = value;
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusType_iBranchID'.</summary>
		public int _rtblBusType_iBranchID
		{
			get
			{
				// The branch ID is the only audit column that can be set, and its name is also
				// given to the base as branchIDFieldName in the constructor.
				return (int)fields[_RTBLBUSTYPE_IBRANCHID];
			}
			set
			{
				this.fields[_RTBLBUSTYPE_IBRANCHID] = value;
			}
		}
	
		/// <summary>Maps directly to the database field '_rtblBusType_dCreatedDate'.</summary>
		public DateTime _rtblBusType_dCreatedDate
		{
			get
			{
				// A NULL date from the database is returned as Defaults.NullDate, the sentinel
				// Insert and Update convert to NULL, so callers compare against one value.
				if (fields[_RTBLBUSTYPE_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;

				return (DateTime)fields[_RTBLBUSTYPE_DCREATEDDATE];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusType_dModifiedDate'.</summary>
		public DateTime _rtblBusType_dModifiedDate
		{
			get
			{
				// After Update this still holds the value from the last Get, since Update does not
				// re-read the row.
				if (fields[_RTBLBUSTYPE_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;

				return (DateTime)fields[_RTBLBUSTYPE_DMODIFIEDDATE];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusType_iCreatedBranchID'.</summary>
		public int _rtblBusType_iCreatedBranchID
		{
			get
			{
				// The created and modified branch and agent IDs have no setters. They are filled
				// only when readFields loads a row and remain 0 on a new instance.
				return (int)fields[_RTBLBUSTYPE_ICREATEDBRANCHID];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusType_iModifiedBranchID'.</summary>
		public int _rtblBusType_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLBUSTYPE_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusType_iCreatedAgentID'.</summary>
		public int _rtblBusType_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLBUSTYPE_ICREATEDAGENTID];
			}
		}

		/// <summary>Maps directly to the database field '_rtblBusType_iModifiedAgentID'.</summary>
		public int _rtblBusType_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLBUSTYPE_IMODIFIEDAGENTID];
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
			DBBusType clone = MemberwiseClone() as DBBusType;
			
			// Clone fieldmanager
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();

			// Map fieldManger to properties
			clone.mapFieldManager();
			// MemberwiseClone shares the fieldManager reference, so the manager is copied to keep
			// the clone's values separate from the original's. mapFieldManager then makes the
			// clone's field collections point at that new manager.
			return clone;
		}		

		#endregion
	}
}
