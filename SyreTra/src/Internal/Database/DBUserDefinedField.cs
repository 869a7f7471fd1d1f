/*
 * Wraps one row of the _rtblUserDict table in an object with typed properties, and provides static
 * and instance methods that read, list, insert, update and delete rows through ADO.NET SqlClient.
 * The constructor declares every column with a blank default. Get fills those fields from a
 * one-row reader, and Insert, Update and Delete turn the field collections back into parameterised
 * SQL. Each database method gets its connection from RecordWrapperBase.dbConn or
 * DatabaseContext.DBConnection, joins DatabaseContext.DBTransaction when one exists, and applies
 * the default command timeout. When Defaults.OutputSqlToStream is set, Update and both Delete
 * methods pass their command to Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	#region Partial Class
	/// <summary>
	///   Table (<c>_rtblUserDict</c>) wrapper object.
	/// </summary>
	
	internal class DBUserDefinedField : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column name constants. The methods below build SQL text, parameter names and field keys
		/// from them, so each one must match its database column exactly.
		/// </summary>
		public const string
			TABLENAME                       =  "_rtblUserDict",
			IDUSERDICT                      =  "idUserDict",
			CFIELDNAME                      =  "cFieldName",
			CFIELDDESCRIPTION               =  "cFieldDescription",
			IFIELDTYPE                      =  "iFieldType",
			IFIELDSIZE                      =  "iFieldSize",
			IFIELDINDEX                     =  "iFieldIndex",
			CTABLENAME                      =  "cTableName",
			CLOOKUPOPTIONS                  =  "cLookupOptions",
			BFORCEVALUE                     =  "bForceValue",
			CDEFAULTVALUE                   =  "cDefaultValue",
			IPAGEINDEX                      =  "iPageIndex",
			CPAGENAME                       =  "cPageName",
			IFIELDDECIMALS                  =  "iFieldDecimals",
			IMODULEOPTIONS                  =  "iModuleOptions",
			BISUSERHIST                     =  "bIsUserHist",
			_RTBLUSERDICT_IBRANCHID         =  "_rtblUserDict_iBranchID",
			_RTBLUSERDICT_DCREATEDDATE      =  "_rtblUserDict_dCreatedDate",
			_RTBLUSERDICT_DMODIFIEDDATE     =  "_rtblUserDict_dModifiedDate",
			_RTBLUSERDICT_ICREATEDBRANCHID  =  "_rtblUserDict_iCreatedBranchID",
			_RTBLUSERDICT_IMODIFIEDBRANCHID =  "_rtblUserDict_iModifiedBranchID",
			_RTBLUSERDICT_ICREATEDAGENTID   =  "_rtblUserDict_iCreatedAgentID",
			_RTBLUSERDICT_IMODIFIEDAGENTID  =  "_rtblUserDict_iModifiedAgentID";
													
		/// <summary>
		///   Instatiates a <c>DBUserDefinedField</c> record wrapper with blank values.
		/// </summary>
		public DBUserDefinedField() :
			base()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UserDefinedField");
			// Initialise all fields with default values.
			fieldManager.Declare(IDUSERDICT,                       (int)0);
			fieldManager.Declare(CFIELDNAME,                       string.Empty);
			fieldManager.Declare(CFIELDDESCRIPTION,                string.Empty);
			fieldManager.Declare(IFIELDTYPE,                       (int)0);
			fieldManager.Declare(IFIELDSIZE,                       (int)0);
			fieldManager.Declare(IFIELDINDEX,                      (int)0);
			fieldManager.Declare(CTABLENAME,                       string.Empty);
			fieldManager.Declare(CLOOKUPOPTIONS,                   string.Empty);
			fieldManager.Declare(BFORCEVALUE,                      (bool)false);
			fieldManager.Declare(CDEFAULTVALUE,                    string.Empty);
			fieldManager.Declare(IPAGEINDEX,                       (int)0);
			fieldManager.Declare(CPAGENAME,                        string.Empty);
			fieldManager.Declare(IFIELDDECIMALS,                   (int)0);
			fieldManager.Declare(IMODULEOPTIONS,                   (int)0);
			fieldManager.Declare(BISUSERHIST,                      (bool)false);
			fieldManager.Declare(_RTBLUSERDICT_IBRANCHID,          (int)0);
			// Date columns start as Defaults.NullDate rather than DBNull. Insert and Update turn
			// that sentinel date into DBNull when they write it.
			fieldManager.Declare(_RTBLUSERDICT_DCREATEDDATE,       (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLUSERDICT_DMODIFIEDDATE,      (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLUSERDICT_ICREATEDBRANCHID,   (int)0);
			fieldManager.Declare(_RTBLUSERDICT_IMODIFIEDBRANCHID,  (int)0);
			fieldManager.Declare(_RTBLUSERDICT_ICREATEDAGENTID,    (int)0);
			fieldManager.Declare(_RTBLUSERDICT_IMODIFIEDAGENTID,   (int)0);

			// idUserDict is declared a second time, with a true flag. The idUserDict property
			// reads and writes it through readOnlyFields, and the instance Delete builds its where
			// clause from readOnlyFields, so the key has to be reachable there.
			fieldManager.Declare(IDUSERDICT, (int)0, true);
						
			// Initialise indicator fields.
			tableName  = TABLENAME;
			// The table name and branch ID column name are stored on the instance. No method in
			// this class reads them back.
			branchIDFieldName = _RTBLUSERDICT_IBRANCHID;

		}

	
		/// <summary>
		///   Gets a <c>DBUserDefinedField</c> record wrapper based on a given valid primary key.
		/// </summary>
		public static DBUserDefinedField GetRecord(int idUserDict)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UserDefinedField from PK");
			// Zero is the blank key every new wrapper starts with, so it is rejected before any
			// query runs. Negative keys pass through, and Get fails on them only if no row
			// matches.
			if (idUserDict == 0)
				throw new EvolutionDatabaseException("Cannot instantiate UserDefinedField with idUserDict == 0");
			DBUserDefinedField rec = new DBUserDefinedField();
			// Get throws when no row matches, so a record returned from here has been filled from
			// the database.
			rec.Get(idUserDict);
			return rec;
		}


		/// <summary>
		///   Populates the record with a given valid primary key.
		/// </summary>
		public override void Get(int idUserDict)
		{
			string criteria = null;

			// The integer key is formatted straight into the condition, so 42 gives "idUserDict =
			// 42" surrounded by whitespace. The string overload appends that text after "where".
			criteria = string.Format(@"
				idUserDict = {0} 
			", idUserDict);
			Get(criteria);
		}


		/// <summary>
		///  Populates the record with data based on a given criteria.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblUserDict");
			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			// The text ends in "where ", so the caller's criteria becomes the whole condition.
			// Because top 1 has no order by, the server decides which row is read when several
			// rows match.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblUserDict] where ", sqlConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// This is checked before the connection is touched, so empty or null criteria fails
			// with EvolutionException instead of sending a dangling "where ".
			if ((criteria == null) || (criteria.Length == 0))
				throw new EvolutionException("Cannot retrieve _rtblUserDict record without criteria");
			cmd.CommandText += criteria;
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record (_rtblUserDict) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when it is closed, and it is left open afterwards for
			// the other methods that share it.
			if (sqlConn.State == ConnectionState.Closed)
				sqlConn.Open();
			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command's Transaction is set to that transaction, so every method here attaches
			// it when it exists.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows tells us whether the single-row read found anything. The reader is closed
			// before throwing so the connection is not left busy with an open reader. Trimming
			// removes the whitespace Get(int) adds, so the message shows "idUserDict = 42".
			if (!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("UserDefinedField record with '{0}' was not found.", criteria.Trim());
			}
			try 
			{
				// HasRows has already proved that a row exists, so Read moves onto it and
				// readFields receives the reader positioned on that row.
				reader.Read();
				readFields(reader);
			} 
			finally 
			{
				// The finally block closes the reader even if readFields throws, which frees the
				// shared connection for later commands.
				reader.Close();
			}
		}


		/// <summary>
		///   Retrieves the primary key of the first record returned by a given SQL fragment.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so the SQL is "select top 1 idUserDict from
			// [_rtblUserDict] core where <criteria>". Empty criteria drops the where clause
			// entirely.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		
		/// <summary>	
		///   Retrieves the primary key of the first record returned by a given SQL statement.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblUserDict");
			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			// The table is aliased core so that joins and filters can qualify columns as
			// core.column. A null joins is concatenated as empty, but a null filters or order
			// throws NullReferenceException at .Length. For example, joins "" with filters
			// "core.iFieldType = 1" gives "select top 1 idUserDict from [_rtblUserDict] core
			// where core.iFieldType = 1".
			SqlCommand cmd = new SqlCommand(
				"select top 1 idUserDict from [_rtblUserDict] core " + joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				sqlConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (sqlConn.State == ConnectionState.Closed)
				sqlConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when the query yields no row.
			result = cmd.ExecuteScalar();
			
			// -1 is the not-found value, so callers can tell a missing row apart from any real
			// key.
			if (result == null)
				return -1;
			
			// The unboxing cast requires the key column to come back as a .NET int.
			return (int)result;
		}


		/// <summary>
		///   List with no ordering.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// Forwards with an empty order, so no order by clause is added.
			return List(joins, filters, string.Empty);
		}


		/// <summary>
		///   Lists contents with a given order SQL fragment.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblUserDict");
			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			// Builds the same query shape as GetID, with the same core alias and the same null
			// rules for filters and order, but returns every column of every matching row.
			SqlCommand cmd = new SqlCommand(
				"select * from [_rtblUserDict] core " + joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				sqlConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why this method has no Open call.
			SqlDataAdapter adapter = new SqlDataAdapter();
			System.Data.DataTable dt = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(dt);
			return dt;
		}


		/// <summary>
		///   Inserts the current contents of the record wrapper into the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblUserDict");
			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", sqlConn);
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			// Builds the column list and the matching parameter list from writableFields. If
			// cFieldName and iFieldType were the writable fields, the text would be "insert into
			// [_rtblUserDict] (\n\t cFieldName\n\t,iFieldType\n)\nvalues (\n\t
			// @cFieldName\n\t,@iFieldType\n)\nselect scope_identity() ".
			strSql.Append("insert into [_rtblUserDict] (\n");
			// The first flag puts a comma in front of every name except the first.
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");
				strSql.Append(fieldName + "\n");
				first = false;
			}
			strSql.Append(")\nvalues (\n");
			first = true;
			// The second loop walks the same collection in the same order, so each @parameter
			// lines up with its column.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					strSql.Append("\t @");
				else
					strSql.Append("\t,@");
				strSql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity value generated by this insert in the current
			// scope, so the new key comes back in the same round trip.
			strSql.Append(")\nselect scope_identity() ");
			cmd.CommandText = strSql.ToString();
			// Parameter names come from writableFields but their values are read from fields, so
			// every writable name must also exist in fields.
			foreach (string fieldName in writableFields.FieldNames)
			{
				// We treat DateTime as a special case so we can convert NullDate into DBNull.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// A null connection is detected here, after the command has been built; SqlCommand
			// accepts a null connection until it is executed.
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record (_rtblUserDict) cannot be inserted: database connection has not been initialised.");
				
			if (sqlConn.State == ConnectionState.Closed)
				sqlConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, hence Convert.ToInt32 rather than a cast.
			// Insert runs the command even when OutputSqlToStream is set.
			rawFields[IDUSERDICT] = Convert.ToInt32(cmd.ExecuteScalar());
		}


		/// <summary>
		///   Updates the current contents of the record wrapper onto its correspoding
		///   existing database record it was instantiated with.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblUserDict");
			// No changes to commit
			if (modifiedFields.Count == 0)
				return;
			// Update takes its connection from DatabaseContext.DBConnection, whereas the other
			// methods here use RecordWrapperBase.dbConn.
			SqlConnection sqlConn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", sqlConn);
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("update [_rtblUserDict] set\n");
			bool first = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");
				// Only modified columns go into the SET list. After changing cFieldName and
				// iFieldSize, the text is "update [_rtblUserDict] set\n\t cFieldName =
				// @cFieldName\n\t,iFieldSize = @iFieldSize\nwhere idUserDict = @idUserDict\n".
				strSql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			strSql.Append("where ");
			strSql.Append("idUserDict = @idUserDict\n");
			cmd.CommandText = strSql.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				// We treat DateTime as a special case so we can convert NullDate into DBNull.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key parameter is read from fields, so it carries whatever key the wrapper holds
			// now, from Get or Insert.
			cmd.Parameters.AddWithValue("@idUserDict", fields[IDUSERDICT]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (sqlConn.State == ConnectionState.Closed)
				sqlConn.Open();
			// When streaming is on, the command is handed off and not executed, so the row-count
			// check below is skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows means no row had this key any more, and that is treated as an
				// error rather than ignored.
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		///   Deletes the existing database record for the instantiated record wrapper.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblUserDict");
			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", sqlConn);
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("delete from [_rtblUserDict] where ");
			bool first = true;
			// The where clause is built from readOnlyFields joined with "and". With only the key,
			// it reads "delete from [_rtblUserDict] where idUserDict = @idUserDict\n".
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					strSql.Append("\n\t and ");
				strSql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = strSql.ToString();
			// Parameter values come from fields under the same names. Unlike Insert and Update,
			// there is no NullDate-to-DBNull step here.
			foreach (string fieldName in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (sqlConn.State == ConnectionState.Closed)
				sqlConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		///   Deletes a database record based on a given primary key.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int idUserDict)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblUserDict");
			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", sqlConn);
			// Deletes by key directly, with no need to load a wrapper first. The key is passed as
			// a parameter rather than formatted into the text.
			cmd.CommandText = @"delete from [_rtblUserDict] 
				where idUserDict = @idUserDict ";
			cmd.Parameters.AddWithValue("@idUserDict", idUserDict);
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (sqlConn.State == ConnectionState.Closed)
				sqlConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows, meaning no row with that key, throws here just as in the
				// instance Delete.
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		#region Properties
		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int idUserDict
		{
			get
			{
				// The key is read through readOnlyFields, unlike the other columns, which go
				// through fields.
				return (int)readOnlyFields[IDUSERDICT];
			}
			set
			{
				readOnlyFields[IDUSERDICT] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public string cFieldName
		{
			get
			{
				return (string)fields[CFIELDNAME];
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null. A value
				// longer than 50 characters throws and leaves the stored value unchanged; a
				// 51-character name fails, while 50 is accepted.
				if (value == null)
					fields[CFIELDNAME] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFieldName' in table '_rtblUserDict' accepts a maximum character length of 50.");
				else
					fields[CFIELDNAME] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public string cFieldDescription
		{
			get
			{
				return (string)fields[CFIELDDESCRIPTION];
			}
			set
			{
				// Uses the same null-to-empty rule and 50-character limit as cFieldName.
				if (value == null)
					fields[CFIELDDESCRIPTION] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFieldDescription' in table '_rtblUserDict' accepts a maximum character length of 50.");
				else
					fields[CFIELDDESCRIPTION] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int iFieldType
		{
			get
			{
				return (int)fields[IFIELDTYPE];
			}
			set
			{
				fields[IFIELDTYPE] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int iFieldSize
		{
			get
			{
				return (int)fields[IFIELDSIZE];
			}
			set
			{
				fields[IFIELDSIZE] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int iFieldIndex
		{
			get
			{
				return (int)fields[IFIELDINDEX];
			}
			set
			{
				fields[IFIELDINDEX] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public string cTableName
		{
			get
			{
				return (string)fields[CTABLENAME];
			}
			set
			{
				// Uses the same null-to-empty rule and 50-character limit as cFieldName.
				if (value == null)
					fields[CTABLENAME] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTableName' in table '_rtblUserDict' accepts a maximum character length of 50.");
				else
					fields[CTABLENAME] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public string cLookupOptions
		{
			get
			{
				return (string)fields[CLOOKUPOPTIONS];
			}
			set
			{
				// Null is stored as an empty string, the same as for the other text columns.
				if (value == null)
					fields[CLOOKUPOPTIONS] = string.Empty;
				else if (value.Length > 2147483647)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLookupOptions' in table '_rtblUserDict' accepts a maximum character length of 2147483647.");
				else
					fields[CLOOKUPOPTIONS] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public bool bForceValue
		{
			get
			{
				return (bool)fields[BFORCEVALUE];
			}
			set
			{
				fields[BFORCEVALUE] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public string cDefaultValue
		{
			get
			{
				return (string)fields[CDEFAULTVALUE];
			}
			set
			{
				// The limit here is 250 characters rather than 50, so a 251-character default
				// throws.
				if (value == null)
					fields[CDEFAULTVALUE] = string.Empty;
				else if (value.Length > 250)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefaultValue' in table '_rtblUserDict' accepts a maximum character length of 250.");
				else
					fields[CDEFAULTVALUE] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int iPageIndex
		{
			get
			{
				return (int)fields[IPAGEINDEX];
			}
			set
			{
				fields[IPAGEINDEX] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public string cPageName
		{
			get
			{
				return (string)fields[CPAGENAME];
			}
			set
			{
				// Uses the same null-to-empty rule and 50-character limit as cFieldName.
				if (value == null)
					fields[CPAGENAME] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPageName' in table '_rtblUserDict' accepts a maximum character length of 50.");
				else
					fields[CPAGENAME] = value;
			}
		}
		
		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int iFieldDecimals
		{
			get
			{
				return (int)fields[IFIELDDECIMALS];
			}
			set
			{
				fields[IFIELDDECIMALS] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int iModuleOptions
		{
			get
			{
				return (int)fields[IMODULEOPTIONS];
			}
			set
			{
				fields[IMODULEOPTIONS] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public bool bIsUserHist
		{
			get
			{
				return (bool)fields[BISUSERHIST];
			}
			set
			{
				fields[BISUSERHIST] = value;
			}
		}

		/// <summary>
		///   Gets or sets the database field value.
		/// </summary>
		public int _rtblUserDict_iBranchID
		{
			get
			{
				return (int)fields[_RTBLUSERDICT_IBRANCHID];
			}
			set
			{
				fields[_RTBLUSERDICT_IBRANCHID] = value;
			}
		}

		/// <summary>
		///   Gets the created date field value.
		/// </summary>
		public DateTime _rtblUserDict_dCreatedDate
		{
			get
			{
				// The value is compared to DBNull.Value so that a NULL column read from the
				// database comes back as Defaults.NullDate. A newly constructed wrapper already
				// holds NullDate. This column has only a getter here.
				if (fields[_RTBLUSERDICT_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLUSERDICT_DCREATEDDATE];
			}
		}

		/// <summary>
		///   Gets the modified date field value.
		/// </summary>
		public DateTime _rtblUserDict_dModifiedDate
		{
			get
			{
				// Uses the same DBNull-to-NullDate mapping as the created date, and is also
				// read-only here.
				if (fields[_RTBLUSERDICT_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLUSERDICT_DMODIFIEDDATE];
			}
		}

		/// <summary>
		///   Gets the created branch ID field value.
		/// </summary>
		public int _rtblUserDict_iCreatedBranchID
		{
			get
			{
				// Read-only here. The value comes from the loaded row, or stays at the 0 declared
				// by the constructor.
				return (int)fields[_RTBLUSERDICT_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		///   Gets the modified branch ID field value.
		/// </summary>
		public int _rtblUserDict_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLUSERDICT_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		///   Gets the created field agent ID field value.
		/// </summary>
		public int _rtblUserDict_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLUSERDICT_ICREATEDAGENTID];
			}
		}

		/// <summary>
		///   Gets the modified agent ID field value.
		/// </summary>
		public int _rtblUserDict_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLUSERDICT_IMODIFIEDAGENTID];
			}
		}
		#endregion


		/// <summary>
		///   Clones the record wrapper.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone is shallow, so replacing the clone's fieldManager with a cloned one
			// stops the two wrappers from sharing one manager object. mapFieldManager is then
			// called on the clone after that replacement, so it works with the copied manager.
			DBUserDefinedField newRec = (this.MemberwiseClone() as DBUserDefinedField);
			newRec.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			newRec.mapFieldManager();
			return newRec;
		}
	}
	#endregion
}
