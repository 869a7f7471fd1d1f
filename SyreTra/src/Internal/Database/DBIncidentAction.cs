/*
 * Wraps one row of the _rtblIncidentAction table, moving it between SQL Server and the field
 * collections held by the base class. The constructor declares every column with a default value.
 * Get, by key or by a raw where-clause, loads one row through readFields. Insert, Update and
 * Delete build parameterised statements from the writable, modified or read-only field sets, while
 * the static GetID and List run selects assembled from caller-supplied join, filter and order
 * text. Each command joins DatabaseContext.DBTransaction when one is set and uses the default
 * timeout, so callers group work into a transaction through that context.
 */
using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a physical _rtblIncidentAction record
	/// </summary>
	internal class DBIncidentAction : RecordWrapperBase, ICacheable
	{

		#region Constructor

		/// <summary>
		/// Declares each column with a typed default so the property getters can cast without null
		/// checks: strings start empty, ints at zero and dates at Defaults.NullDate. Insert and
		/// Update later send that date sentinel to the database as a null.
		/// </summary>
		public DBIncidentAction()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentAction");

			// Fields initialised
			fieldManager.Declare(IDINCIDENTACTION, 0);
			fieldManager.Declare(CDESCRIPTION, String.Empty); 
			fieldManager.Declare(CPDESCRIPTION, String.Empty);
			fieldManager.Declare(_RTBLINCIDENTACTION_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTACTION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTACTION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_IMODIFIEDAGENTID, 0);
			
			// PK fields initialised
			fieldManager.Declare(IDINCIDENTACTION, 0, true);

			// Set table information used for database interaction
			tableName = TABLENAME;
			// Of the three branch columns, the plain iBranchID one is registered as the record's
			// branch field, not the created or modified branch columns.
			branchIDFieldName = _RTBLINCIDENTACTION_IBRANCHID;
		}

		/// <summary>
		/// Rejects key 0, the default an unsaved record carries, before any query runs, then loads
		/// through Get(int). A missing row surfaces as the exception thrown by Get(string), so
		/// callers never receive an unloaded instance. Negative ids are not rejected here.
		/// </summary>
		public static DBIncidentAction GetRecord(int
													idIncidentAction)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentAction from PK");

			// Validate parameter(s)
			if (
				idIncidentAction == 0
				)
				throw new EvolutionDatabaseException(
					"Cannot instantiate IncidentAction with idIncidentAction == 0");

			DBIncidentAction record = new DBIncidentAction();
			record.Get(
				idIncidentAction);

			return record;
		}
		#endregion

		#region public override void Get
		/// <summary>
		/// Initialise database record using PK
		/// </summary>
		public override void Get(int
									idIncidentAction)
		{
			string _filter = null;

			// The key is formatted into the criteria text, so id 42 becomes "idIncidentAction =
			// 42" surrounded by whitespace, which Get(string) appends after "where ".
			_filter = String.Format(@"
				idIncidentAction = {0} 
			",
				idIncidentAction);

			// Delegates to the criteria overload, so both lookups share its connection handling
			// and not-found error.
			Get(_filter);
		}
		#endregion

		#region public override void Get
		/// <summary>
		/// Initialise database record using criteria
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentAction");

			SqlConnection _connection = dbConn;
			// The statement ends in "where " and the criteria are appended verbatim, so they must
			// form a complete SQL predicate. Because of top 1 with no order by, only one row is
			// loaded when several match.
			SqlCommand _command = new SqlCommand(

			#region Sql Statement

				@"select top 1 * from [_rtblIncidentAction] " +
					"where ",
			#endregion

				_connection);

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The empty check runs before anything touches the connection, so missing criteria
			// fail without opening it.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblIncidentAction record without criteria");

			_command.CommandText += criteria;

			if (_connection == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentAction) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when Closed, so an already open connection is reused
			// and is left open afterwards.
			if (_connection.State == ConnectionState.Closed)
				_connection.Open();
			
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it, so the context transaction is attached
			// whenever one exists.
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader _reader = _command.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing so the connection is free for the next command.
			// On the found path the finally block closes it even if readFields throws.
			if (!_reader.HasRows)
			{
				_reader.Close();
				throw new EvolutionDatabaseException(
					"IncidentAction record with '{0}' was not found.",
					criteria.Trim());
			}
			try
			{
				_reader.Read();
				readFields(_reader);
			}
			finally
			{
				_reader.Close();
			}
		}
		#endregion

		#region public static int GetID
		/// <summary>
		/// Obtain the ID of the first _rtblIncidentAction record matching the criteria
		/// </summary>
		/// <param name="criteria">String containing filter statements</param>
		/// <returns>ID of the (_rtblIncidentAction) record, or -1 if none was found</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Equivalent to calling the three-argument overload with no joins and no ordering; the
			// criteria become the where-clause.
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Obtain the ID of the first matching _rtblIncidentAction record
		/// </summary>
		/// <param name="joins">Optional string containing join statements</param>
		/// <param name="filters">Optional string containing filter statements</param>
		/// <param name="order">Optional string containing order statements</param>
		/// <returns>ID of the (_rtblIncidentAction) record, or -1 if none was found</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentAction");

			SqlConnection _connection = dbConn;
			// The table is aliased "core" so joins and filters can qualify its columns. joins is
			// inserted as-is and must carry its own leading space and join keyword, while " where
			// " and " order by " are added only for non-empty filters and order. For example,
			// filters "cDescription = 'X'" with empty joins and order gives "select top 1
			// idIncidentAction from [_rtblIncidentAction] core where cDescription = 'X'".
			SqlCommand _command = new SqlCommand(

			#region Sql Statement

				@"select top 1 idIncidentAction " +
					@"from [_rtblIncidentAction] core " +
					joins +
					(filters.Length > 0 ? " where " + filters : String.Empty) +
					(order.Length > 0 ? " order by " + order : String.Empty),

			#endregion

				_connection);

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			if (_connection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object _value = null;


			if (_connection.State == ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no rows, and that is mapped to -1.
			// A found value is unboxed directly, so it must come back as an int.
			_value = _command.ExecuteScalar();

			if (_value == null)
			{
				return -1;
			}
			else
			{
				return (int)_value;
			}
		}
		#endregion

		#region public static DataTable List
		/// <summary>
		/// Obtain a DataTable list of listIncidentAction records
		/// </summary>
		/// <param name="joins">Optional string containing join statements</param>
		/// <param name="filters">Optional string containing filter statements</param>
		/// <returns>DataTable of (_rtblIncidentAction) records</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument overload with no ordering.
			return List(joins, filters, String.Empty);
		}

		/// <summary>
		/// Obtain a DataTable list of listIncidentAction records
		/// </summary>
		/// <param name="joins">Optional string containing join statements</param>
		/// <param name="filters">Optional string containing filter statements</param>
		/// <returns>DataTable of (_rtblIncidentAction) records</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentAction");

			SqlConnection _connection = dbConn;
			// Builds the same select shape as GetID, but select * returns every column of every
			// matching row, including columns brought in by the joins.
			SqlCommand _command = new SqlCommand(

			#region Sql Statement

				@"select * " +
					@"from [_rtblIncidentAction] core " +
					joins +
					(filters.Length > 0 ? " where " + filters : String.Empty) +
					(order.Length > 0 ? " order by " + order : String.Empty),

			#endregion

				_connection);

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			// There is no open or null check here because SqlDataAdapter.Fill opens a closed
			// connection itself and closes it again afterwards, while an already open connection
			// is left open.
			SqlDataAdapter _adapter = new SqlDataAdapter();
			DataTable _IncidentActionTable = new DataTable();
			_adapter.SelectCommand = _command;

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;
			
			// Fill creates the table's columns from the result schema, so their names follow
			// whatever the select returned.
			_adapter.Fill(_IncidentActionTable);

			return _IncidentActionTable;
		}
		#endregion

		#region public void Insert
		/// <summary>
		/// Save the current database record instance to database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Builds one batch: an insert naming every writable field, a values list with a
			// same-named parameter for each, then select scope_identity(), so ExecuteScalar yields
			// the identity this insert generated. If cDescription and cPDescription were the
			// writable fields, the lists would read cDescription, cPDescription and @cDescription,
			// @cPDescription.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentAction");

			SqlConnection _connection = dbConn;
			SqlCommand _command = new SqlCommand("", _connection);
			StringBuilder _sqlText = new StringBuilder();
		
			#region Build Sql statement
			_sqlText.Append("insert into [_rtblIncidentAction] (\n");
			// The _first flag puts a comma before every name except the first, keeping both lists
			// valid SQL.
			bool _first = true;
			foreach (string _name in writableFields.FieldNames)
			{
				if (_first)
					_sqlText.Append("\t ");
				else
					_sqlText.Append("\t,");

				_sqlText.Append(_name + "\n");
				_first = false;
			}

			_sqlText.Append(")\nvalues (\n");

			_first = true;
			foreach (string _name in writableFields.FieldNames)
			{
				if (_first)
					_sqlText.Append("\t @");
				else
					_sqlText.Append("\t,@");

				_sqlText.Append(_name + "\n");
				_first = false;
			}
			_sqlText.Append(")\n" +
				"select scope_identity() ");

			_command.CommandText = _sqlText.ToString();

			// The NullDate sentinel is replaced by DBNull so the column stores a database null.
			// Every other value goes through AddWithValue, which infers the SQL type from the .NET
			// type of the value.
			foreach (string _name in writableFields.FieldNames)
			{
				if (fields[_name] is DateTime && (DateTime)fields[_name] == Defaults.NullDate)
					_command.Parameters.AddWithValue("@" + _name, System.DBNull.Value);
				else
					_command.Parameters.AddWithValue("@" + _name, fields[_name]);
			}
			#endregion

			// The null check comes after the SQL text is built, so building never needs the
			// connection.
			if (_connection == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentAction) cannot be inserted: database connection has not been initialised.");
			if (_connection.State == ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			// scope_identity() returns a numeric value that arrives as a decimal, which is why the
			// key is stored back through Convert.ToInt32 rather than a direct cast.
			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A wrapped record should always carry its primary key value
			//
			rawFields[IDINCIDENTACTION] = Convert.ToInt32(_command.ExecuteScalar());

		}

		#endregion

		#region public void Update
		/// <summary>
		/// Save the current database record instance to database
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			// Only modified fields are written. With none, the method returns before any SQL is
			// built, so nothing is executed or sent to the output stream.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentAction");

			// no changed fields? Don't do anything then
			if (modifiedFields.Count == 0)
				return;

			SqlConnection _connection = DatabaseContext.DBConnection;
			SqlCommand _command = new SqlCommand("", _connection);
			StringBuilder _sqlText = new StringBuilder();

			#region Build Sql statement
			_sqlText.Append(
				"update [_rtblIncidentAction] set\n");

			bool _first = true;
			foreach (string _name in modifiedFields.FieldNames)
			{
				if (_first)
					_sqlText.Append("\t ");
				else
					_sqlText.Append("\t,");

				// Each set clause reuses the field name as its parameter name, for example
				// "cDescription = @cDescription".
				_sqlText.Append(_name + " = @" + _name + "\n");

				_first = false;
			}

			_sqlText.Append(@"where ");

			#region PK statement
			// The row is located by its key alone; the key parameter is added after all the set
			// parameters.
			_sqlText.Append("idIncidentAction = @idIncidentAction\n");
			#endregion

			_command.CommandText = _sqlText.ToString();

			foreach (string _name in modifiedFields.FieldNames)
			{
				if (fields[_name] is DateTime && (DateTime)fields[_name] == Defaults.NullDate)
					_command.Parameters.AddWithValue("@" + _name, System.DBNull.Value);
				else
					_command.Parameters.AddWithValue("@" + _name, fields[_name]);
			}

			#region PK values
			_command.Parameters.AddWithValue("@idIncidentAction", fields[IDINCIDENTACTION]);
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			#endregion

			#endregion

			if (_connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (_connection.State == ConnectionState.Closed)
				_connection.Open();

			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream instead of running, and no row-count check happens.
			// Otherwise zero affected rows means no row has that key, which raises
			// EvolutionDatabaseException.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			else if (_command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region public void Delete
		/// <summary>
		/// Delete the current database record from database
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			// The where clause joins every read-only field with "and", each compared to a
			// same-named parameter. If the key were the only read-only field, the clause would be
			// "idIncidentAction = @idIncidentAction".
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentAction");


			SqlConnection _connection = dbConn;
			SqlCommand _command = new SqlCommand("", _connection);
			StringBuilder _sqlText = new StringBuilder();

			#region Build Sql statement
			_sqlText.Append(
				"delete from [_rtblIncidentAction] where ");


			bool _first = true;
			foreach (string _name in readOnlyFields.FieldNames)
			{
				if (!_first)
					_sqlText.Append("\n\t and ");
				_sqlText.Append(_name + " = @" + _name + "\n");
				_first = false;
			}

			_command.CommandText = _sqlText.ToString();

			foreach (string _name in readOnlyFields.FieldNames)
			{
				// These parameters are added without the NullDate-to-DBNull translation that
				// Insert and Update apply.
				_command.Parameters.AddWithValue("@" + _name, fields[_name]);
			}
			#endregion
			if (_connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (_connection.State == ConnectionState.Closed)
				_connection.Open();

			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Follows the same stream-or-execute rule as Update, including the exception on zero
			// affected rows.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			else if (_command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading the record first; here the key is passed as a parameter.
		/// Zero affected rows, including an id that was never saved, raises the same exception as
		/// the instance Delete.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idIncidentAction)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentAction");

			SqlConnection _connection = dbConn;
			SqlCommand _command = new SqlCommand("", _connection);

			#region Build Sql statement
			_command.CommandText =
				@"delete from [_rtblIncidentAction] 
				where idIncidentAction = @idIncidentAction ";

			_command.Parameters.AddWithValue("@idIncidentAction", idIncidentAction);

			if (_connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (_connection.State == ConnectionState.Closed)
				_connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				_command.Transaction = DatabaseContext.DBTransaction;

			_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			#endregion
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(_command);
			else if (_command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		
		
		#region DataStructure table names
		public const string TABLENAME	=			"_rtblIncidentAction"								;
		#endregion

		#region DataStructure field constants

		/// <summary>
		/// These names serve as keys into the field collections and, prefixed with @, as SQL
		/// parameter names, so each must match its database column exactly.
		/// </summary>
		public const string IDINCIDENTACTION	=			"idIncidentAction"							;
		public const string CDESCRIPTION	=			"cDescription"									;
		public const string CPDESCRIPTION	=			"cPDescription"								;
		public const string _RTBLINCIDENTACTION_IBRANCHID	=			"_rtblIncidentAction_iBranchID"				;
		/// <summary>
		/// The audit columns carry the table-name prefix and are exposed through getters only.
		/// </summary>
		public const string _RTBLINCIDENTACTION_DCREATEDDATE =			"_rtblIncidentAction_dCreatedDate"			;
		public const string _RTBLINCIDENTACTION_DMODIFIEDDATE =			"_rtblIncidentAction_dModifiedDate"			;
		public const string _RTBLINCIDENTACTION_ICREATEDBRANCHID =			"_rtblIncidentAction_iCreatedBranchID"		;
		public const string _RTBLINCIDENTACTION_IMODIFIEDBRANCHID =			"_rtblIncidentAction_iModifiedBranchID"		;
		public const string _RTBLINCIDENTACTION_ICREATEDAGENTID =			"_rtblIncidentAction_iCreatedAgentID"		;
		public const string _RTBLINCIDENTACTION_IMODIFIEDAGENTID =			"_rtblIncidentAction_iModifiedAgentID"		;
		#endregion DataStructure field constants

		#region Property definitions

		public int idIncidentAction
		{
			// The key is read from readOnlyFields, the same set whose names form the instance
			// Delete's where clause.
			get { return (int)readOnlyFields[IDINCIDENTACTION]; }
			set { readOnlyFields[IDINCIDENTACTION] = value; }
		}
		public string cDescription
		{
			get { return (string)fields[CDESCRIPTION]; }
			// A null value is stored as an empty string and skips the length check. A value over
			// 32 characters, for example one of 33, throws before assignment, so the previous
			// value stays in place.
			set { if (value == null) { fields[CDESCRIPTION] = String.Empty; return; } 
                else if (value.Length > 32) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentAction' accepts a maximum character length of 32.");fields[CDESCRIPTION] = value; }
		}
		public string cPDescription
		{
			get { return (string)fields[CPDESCRIPTION]; }
			// Follows the same null and 32-character rules as cDescription.
			set { if (value == null) { fields[CPDESCRIPTION] = String.Empty; return; } 
                else if (value.Length > 32) 
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPDescription' in table '_rtblIncidentAction' accepts a maximum character length of 32.");fields[CPDESCRIPTION] = value; }
		}
		public int _rtblIncidentAction_iBranchID
		{
			get { return (int)fields[_RTBLINCIDENTACTION_IBRANCHID]; }
			set { fields[_RTBLINCIDENTACTION_IBRANCHID] = value; }
		}
		public DateTime _rtblIncidentAction_dCreatedDate
		{
			// DBNull is mapped back to Defaults.NullDate, the sentinel the constructor and the
			// write methods use, so callers compare against NullDate instead of handling DBNull.
			get { if (fields[_RTBLINCIDENTACTION_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate; return (DateTime)fields[_RTBLINCIDENTACTION_DCREATEDDATE]; }
		}
		public DateTime _rtblIncidentAction_dModifiedDate
		{
			get { if (fields[_RTBLINCIDENTACTION_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate; return (DateTime)fields[_RTBLINCIDENTACTION_DMODIFIEDDATE]; }
		}
		public int _rtblIncidentAction_iCreatedBranchID
		{
			get { return (int)fields[_RTBLINCIDENTACTION_ICREATEDBRANCHID]; }
		}
		public int _rtblIncidentAction_iModifiedBranchID
		{
			get { return (int)fields[_RTBLINCIDENTACTION_IMODIFIEDBRANCHID]; }
		}
		public int _rtblIncidentAction_iCreatedAgentID
		{
			get { return (int)fields[_RTBLINCIDENTACTION_ICREATEDAGENTID]; }
		}
		public int _rtblIncidentAction_iModifiedAgentID
		{
			get { return (int)fields[_RTBLINCIDENTACTION_IMODIFIEDAGENTID]; }
		}
		#endregion Property definitions

		#region ICloneable Members
		/// <summary>
		/// Clone an active DBIncidentAction record
		/// </summary>
		/// <returns>DBIncidentAction</returns>
		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so the manager is cloned
			// separately for the copy, and only then is mapFieldManager run on the copy.
			DBIncidentAction _clone = this.MemberwiseClone() as DBIncidentAction;
			_clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			_clone.mapFieldManager();
			return _clone;
		}
		#endregion
	}
}
