/*
 * Maps rows of the _etblEUNoTC table to an object whose column values live in a field manager
 * inherited from RecordWrapperBase. A new instance declares every column with a default, then Get
 * loads one row into it through readFields, and Insert, Update and Delete write it back as
 * parameterised SQL built from the writable, modified or read-only field sets. Static helpers look
 * up an ID, list rows into a DataTable or delete by key without loading a record. Every command
 * uses the shared connection and joins DatabaseContext.DBTransaction when one is open.
 * Defaults.NullDate stands in for SQL NULL dates in both directions.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;

internal class DBEUNoTC : RecordWrapperBase, ICacheable
{
	/// <summary>
	/// Column names double as field-manager keys and as SQL column and parameter names, so each
	/// must match the database column exactly.
	/// </summary>
	public const string TABLENAME = "_etblEUNoTC";
	public const string IDEUNOTC = "IDEUNoTC";
	public const string CEUNOTCCODE = "cEUNoTCCode";
	public const string CEUNOTCDESCRIPTION = "cEUNoTCDescription";
	public const string _ETBLEUNOTC_IBRANCHID = "_etblEUNoTC_iBranchID";
	public const string _ETBLEUNOTC_DCREATEDDATE = "_etblEUNoTC_dCreatedDate";
	public const string _ETBLEUNOTC_DMODIFIEDDATE = "_etblEUNoTC_dModifiedDate";
	public const string _ETBLEUNOTC_ICREATEDBRANCHID = "_etblEUNoTC_iCreatedBranchID";
	public const string _ETBLEUNOTC_IMODIFIEDBRANCHID = "_etblEUNoTC_iModifiedBranchID";
	public const string _ETBLEUNOTC_ICREATEDAGENTID = "_etblEUNoTC_iCreatedAgentID";
	public const string _ETBLEUNOTC_IMODIFIEDAGENTID = "_etblEUNoTC_iModifiedAgentID";

	public DBEUNoTC()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EUNoTC");
		
		// Each column gets a typed default: 0 for ints, empty string for text and
		// Defaults.NullDate for dates, so getters can cast without null checks on a fresh record.
		fieldManager.Declare(IDEUNOTC, 0);
		fieldManager.Declare(CEUNOTCCODE, string.Empty);
		fieldManager.Declare(CEUNOTCDESCRIPTION, string.Empty);
		fieldManager.Declare(_ETBLEUNOTC_IBRANCHID, 0);
		fieldManager.Declare(_ETBLEUNOTC_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(_ETBLEUNOTC_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(_ETBLEUNOTC_ICREATEDBRANCHID, 0);
		fieldManager.Declare(_ETBLEUNOTC_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(_ETBLEUNOTC_ICREATEDAGENTID, 0);
		fieldManager.Declare(_ETBLEUNOTC_IMODIFIEDAGENTID, 0);

		// The key is declared a second time with a true flag; the IDEUNoTC property reads it from
		// readOnlyFields, and Delete builds its where clause from that same set.
		fieldManager.Declare(IDEUNOTC, 0, true);
		
		// Passes the table name and branch column to the base class.
		this.tableName = TABLENAME;
		this.branchIDFieldName = _ETBLEUNOTC_IBRANCHID;
	}

	public static DBEUNoTC GetRecord(int iDEUNoTC)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EUNoTC from PK");

		// A key of 0 is rejected before any query runs, so the zero default of a new record never
		// reaches the database.
		if (iDEUNoTC == 0)
		{
			throw new EvolutionDatabaseException("Cannot instantiate EUNoTC with iDEUNoTC == 0");
		}

		DBEUNoTC dBEUNoTC = new DBEUNoTC();
		dBEUNoTC.Get(iDEUNoTC);
		return dBEUNoTC;
	}

	public override void Get(int iDEUNoTC)
	{
		string criteria = null;
		// For a key of 5 this yields "IDEUNoTC = 5" wrapped in whitespace, which the string
		// overload appends after "where".
		criteria = string.Format("\r\n\t\t\t\tIDEUNoTC = {0} \r\n\t\t\t", iDEUNoTC);
		Get(criteria);
	}

	public override void Get(string criteria)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblEUNoTC");

		SqlConnection connection = dbConn;
		SqlCommand sqlCommand = new SqlCommand("select top 1 * from [_etblEUNoTC] where ", connection);
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// The criteria text is appended verbatim to "select top 1 * from [_etblEUNoTC] where ", so
		// an empty value would leave a dangling where.
		if (string.IsNullOrEmpty(criteria))
		{
			throw new EvolutionException("Cannot retrieve _etblEUNoTC record without criteria");
		}

		sqlCommand.CommandText += criteria;

		if (connection == null)
		{
			throw new EvolutionDatabaseException("Record (_etblEUNoTC) cannot be retrieved: database connection has not been initialised.");
		}

		// A connection that is already open is reused as is and is not closed afterwards.
		if (connection.State == System.Data.ConnectionState.Closed) connection.Open();

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		SqlDataReader sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);

		// The reader is closed before throwing so the connection is free for the next command; the
		// not-found message carries the trimmed criteria.
		if (!sqlDataReader.HasRows)
		{
			sqlDataReader.Close();
			throw new EvolutionDatabaseException("EUNoTC record with '{0}' was not found.", criteria.Trim());
		}

		try
		{
			// SingleRow plus HasRows means exactly one Read is needed before readFields copies the
			// columns into the field manager.
			sqlDataReader.Read();
			readFields(sqlDataReader);
		}
		finally
		{
			sqlDataReader.Close();
		}
	}

	[DebuggerStepThrough]
	public static int GetID(string criteria)
	{
		// Passes empty joins and order, so only a where clause is added when criteria is
		// non-empty.
		return GetID(string.Empty, criteria, string.Empty);
	}

	[DebuggerStepThrough]
	public static int GetID(string joins, string filters, string order)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblEUNoTC");

		SqlConnection connection = dbConn;
		// The table is aliased core so joins and filters can qualify columns; e.g. filters
		// "cEUNoTCCode = 'AB'" gives "select top 1 IDEUNoTC from [_etblEUNoTC] core  where
		// cEUNoTCCode = 'AB'".
		SqlCommand sqlCommand = new SqlCommand(
			"select top 1 IDEUNoTC from [_etblEUNoTC] core " + joins +
			(filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),
			connection);
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (connection == null)
		{
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
		}

		object queryResult = null;
		if (connection.State == System.Data.ConnectionState.Closed) connection.Open();

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		queryResult = sqlCommand.ExecuteScalar();

		// ExecuteScalar returns null when no row matches, which is reported as -1 rather than an
		// exception.
		if (queryResult == null)
		{
			return -1;
		}

		return (int)queryResult;
	}

	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters)
	{
		return List(joins, filters, string.Empty);
	}

	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters, string order)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblEUNoTC");

		SqlConnection connection = dbConn;
		// Same query shape as GetID but returns all columns and all matching rows.
		SqlCommand sqlCommand = new SqlCommand(
			"select * from [_etblEUNoTC] core " + joins +
			(filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),
			connection);
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
		DataTable resultsTable = new DataTable();

		sqlDataAdapter.SelectCommand = sqlCommand;

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
		// which is why no explicit Open is done here.
		sqlDataAdapter.Fill(resultsTable);

		return resultsTable;
	}

	[DebuggerStepThrough]
	public void Insert()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblEUNoTC");

		SqlConnection connection = dbConn;
		SqlCommand sqlCommand = new SqlCommand(string.Empty, connection);
		StringBuilder stringBuilder = new StringBuilder();

		// Column list and values list are built from the same writableFields order, so column N
		// always pairs with parameter @N.
		stringBuilder.Append("insert into [_etblEUNoTC] (\n");

		bool isFirst = true;
		foreach (string fieldName in writableFields.FieldNames)
		{
			if (isFirst)
			{
				stringBuilder.Append("\t ");
			}
			else
			{
				stringBuilder.Append("\t,");
			}

			stringBuilder.Append(fieldName + "\n");

			isFirst = false;
		}

		stringBuilder.Append(")\nvalues (\n");
		isFirst = true;

		foreach (string fieldName in writableFields.FieldNames)
		{
			if (isFirst)
			{
				stringBuilder.Append("\t @");
			}
			else
			{
				stringBuilder.Append("\t,@");
			}

			stringBuilder.Append(fieldName + "\n");

			isFirst = false;
		}

		// scope_identity returns the identity generated by this insert in this scope, read back by
		// ExecuteScalar.
		stringBuilder.Append(")\nselect scope_identity() ");

		sqlCommand.CommandText = stringBuilder.ToString();

		foreach (string fieldName3 in writableFields.FieldNames)
		{
			// A date equal to Defaults.NullDate is sent as DBNull so the column stores NULL
			// instead of the sentinel value.
			if (fields[fieldName3] is DateTime && (DateTime)fields[fieldName3] == Defaults.NullDate)
			{
				sqlCommand.Parameters.AddWithValue("@" + fieldName3, DBNull.Value);
			}
			else
			{
				sqlCommand.Parameters.AddWithValue("@" + fieldName3, fields[fieldName3]);
			}
		}

		// The connection check comes after the SQL is built; nothing has touched the database by
		// then.
		if (connection == null)
		{
			throw new EvolutionDatabaseException("Record (_etblEUNoTC) cannot be inserted: database connection has not been initialised.");
		}

		if (connection.State == System.Data.ConnectionState.Closed) connection.Open();

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
		// scope_identity yields a numeric value that arrives as a decimal, so Convert.ToInt32 is
		// needed where a direct int cast would fail; the new key is written straight to rawFields.
		rawFields[IDEUNOTC] = Convert.ToInt32(sqlCommand.ExecuteScalar());
	}

	[DebuggerStepThrough]
	public void Update()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblEUNoTC");

		// With no modified fields there is nothing to set, so no command is sent and no row count
		// is checked.
		if (modifiedFields.Count == 0)
		{
			return;
		}

		SqlConnection connection = DatabaseContext.DBConnection;
		SqlCommand sqlCommand = new SqlCommand(string.Empty, connection);
		StringBuilder stringBuilder = new StringBuilder();

		stringBuilder.Append("update [_etblEUNoTC] set\n");
		
		bool isFirst = true;
		foreach (string fieldName in modifiedFields.FieldNames)
		{
			if (isFirst)
			{
				stringBuilder.Append("\t ");
			}
			else
			{
				stringBuilder.Append("\t,");
			}

			// Only changed columns appear, e.g. "update [_etblEUNoTC] set\n\t cEUNoTCCode =
			// @cEUNoTCCode\nwhere IDEUNoTC = @IDEUNoTC\n".
			stringBuilder.Append(fieldName + " = @" + fieldName + "\n");

			isFirst = false;
		}
		stringBuilder.Append("where ");
		stringBuilder.Append("IDEUNoTC = @IDEUNoTC\n");

		sqlCommand.CommandText = stringBuilder.ToString();

		// set modified field parameters
		foreach (string fieldName in modifiedFields.FieldNames)
		{
			// Same NullDate-to-DBNull mapping as Insert, so a cleared date becomes NULL.
			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
			{
				sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
			}
			else
			{
				sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
		}
		
		// set key field parameters
		sqlCommand.Parameters.AddWithValue("@IDEUNoTC", fields[IDEUNOTC]);

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (connection == null)
		{
			throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
		}

		if (connection.State == System.Data.ConnectionState.Closed) connection.Open();

		// When OutputSqlToStream is set the command is handed to Defaults.AddCommandToStream
		// instead of being executed, so the zero-rows check does not run.
		if (Defaults.OutputSqlToStream)
		{
			Defaults.AddCommandToStream(sqlCommand);
		}
		else
		{
			// Zero affected rows means no row has this key, which is raised as an error rather
			// than ignored.
			if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}

	[DebuggerStepThrough]
	public void Delete()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblEUNoTC");

		SqlConnection connection = dbConn;
		SqlCommand sqlCommand = new SqlCommand(string.Empty, connection);
		StringBuilder stringBuilder = new StringBuilder();

		stringBuilder.Append("delete from [_etblEUNoTC] where ");
		
		bool isFirst = true;
		// Each read-only field is ANDed into the where clause; with only the key it becomes
		// "IDEUNoTC = @IDEUNoTC".
		foreach (string fieldName in readOnlyFields.FieldNames)
		{
			if (!isFirst)
			{
				stringBuilder.Append("\n\t and ");
			}

			stringBuilder.Append(fieldName + " = @" + fieldName + "\n");

			isFirst = false;
		}

		sqlCommand.CommandText = stringBuilder.ToString();

		foreach (string fieldName in readOnlyFields.FieldNames)
		{
			sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}

		if (connection == null)
		{
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		}

		if (connection.State == System.Data.ConnectionState.Closed) connection.Open();

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream)
		{
			Defaults.AddCommandToStream(sqlCommand);
		}
		else
		{
			if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}

	[DebuggerStepThrough]
	public static void Delete(int iDEUNoTC)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblEUNoTC");

		SqlConnection connection = dbConn;
		SqlCommand sqlCommand = new SqlCommand(string.Empty, connection);

		// Deletes by key without loading the record first; a missing key surfaces as the zero-rows
		// exception below.
		sqlCommand.CommandText = "delete from [_etblEUNoTC] \r\n\t\t\t\twhere IDEUNoTC = @IDEUNoTC ";
		sqlCommand.Parameters.AddWithValue("@IDEUNoTC", iDEUNoTC);

		if (connection == null)
		{
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		}

		if (connection.State == System.Data.ConnectionState.Closed) connection.Open();

		if (DatabaseContext.DBTransaction != null) sqlCommand.Transaction = DatabaseContext.DBTransaction;
		sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream)
		{
			Defaults.AddCommandToStream(sqlCommand);
		}
		else
		{
			if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}
	
	/// <summary>
	/// The key is read from and written to the read-only field set, which is also what Delete
	/// matches on.
	/// </summary>
	public int IDEUNoTC
	{
		get
		{
			return (int)readOnlyFields[IDEUNOTC];
		}
		set
		{
			readOnlyFields[IDEUNOTC] = value;
		}
	}
	
	public string cEUNoTCCode
	{
		get
		{
			return (string)fields[CEUNOTCCODE];
		}
		set
		{
			// Null is stored as an empty string; a value of 3 or more characters, e.g. "ABC",
			// throws before the field is touched.
			if (value == null) fields[CEUNOTCCODE] = string.Empty;
			else if (value.Length > 2)
			{
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEUNoTCCode' in table '_etblEUNoTC' accepts a maximum character length of 2.");
			}
			fields[CEUNOTCCODE] = value ?? string.Empty;
		}
	}

	public string cEUNoTCDescription
	{
		get
		{
			return (string)fields[CEUNOTCDESCRIPTION];
		}
		set
		{
			// Same rule as the code property with a 200-character limit.
			if (value == null) fields[CEUNOTCDESCRIPTION] = string.Empty;
			else if (value.Length > 200)
			{
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEUNoTCDescription' in table '_etblEUNoTC' accepts a maximum character length of 200.");
			}
			fields[CEUNOTCDESCRIPTION] = value ?? string.Empty;
		}
	}
	
	public int _etblEUNoTC_iBranchID
	{
		get
		{
			return (int)fields[_ETBLEUNOTC_IBRANCHID];
		}
		set
		{
			fields[_ETBLEUNOTC_IBRANCHID] = value;
		}
	}

	public DateTime _etblEUNoTC_dCreatedDate
	{
		get
		{
			// A database NULL is returned as Defaults.NullDate, mirroring how Insert and Update
			// turn NullDate back into NULL.
			if (fields[_ETBLEUNOTC_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
			return (DateTime)fields[_ETBLEUNOTC_DCREATEDDATE];
		}
	}

	public DateTime _etblEUNoTC_dModifiedDate
	{
		get
		{
			if (fields[_ETBLEUNOTC_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
			return (DateTime)fields[_ETBLEUNOTC_DMODIFIEDDATE];
		}
	}
	
	/// <summary>
	/// The created and modified branch and agent columns have getters only, so code here can read
	/// them but not set them.
	/// </summary>
	public int _etblEUNoTC_iCreatedBranchID
	{
		get
		{
			return (int)fields[_ETBLEUNOTC_ICREATEDBRANCHID];
		}
	}
	
	public int _etblEUNoTC_iModifiedBranchID
	{
		get
		{
			return (int)fields[_ETBLEUNOTC_IMODIFIEDBRANCHID];
		}
	}
	
	public int _etblEUNoTC_iCreatedAgentID
	{
		get
		{
			return (int)fields[_ETBLEUNOTC_ICREATEDAGENTID];
		}
	}
	
	public int _etblEUNoTC_iModifiedAgentID
	{
		get
		{
			return (int)fields[_ETBLEUNOTC_IMODIFIEDAGENTID];
		}
	}
	
	public override object Clone()
	{
		// MemberwiseClone is shallow, so without its own fieldManager the copy would share field
		// storage with the original and edits to one would show in both.
		DBEUNoTC dBEUNoTC = (MemberwiseClone() as DBEUNoTC);
		dBEUNoTC.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
		// mapFieldManager is called on the copy only after its own manager has been assigned.
		dBEUNoTC.mapFieldManager();
		return dBEUNoTC;
	}
}
}
