/*
 * Wraps one row of the _rtblIncidentLog table as an object whose column values live in inherited
 * field collections built by the constructor. Get loads a row through the shared static
 * connection, and Insert, Update and Delete build parameterised SQL from the writable, modified
 * and read-only field sets. The static GetID, List and Delete(int) helpers run ad hoc queries
 * without an instance. Every command joins DatabaseContext.DBTransaction when one is set, and it
 * opens the connection when that connection is closed. Clone copies the field manager so that a
 * copy can be edited without changing the original.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Linq;

namespace SyreTra.Internal.Database
{
	/// <summary>Represents an IncidentLog
	///</summary>
	internal class DBIncidentLog : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// These column-name constants serve as keys into the field collections, and Insert, Update
		/// and Delete also use them as the literal SQL column and parameter names, so each must
		/// match a column of _rtblIncidentLog exactly.
		/// </summary>
		public const string TABLENAME = "_rtblIncidentLog";
		public const string IDINCIDENTLOG = "idIncidentLog";
		public const string IINCIDENTID = "iIncidentID";
		public const string DACTIONDATE = "dActionDate";
		public const string IINCIDENTACTIONID = "iIncidentActionID";
		public const string CRESOLUTION = "cResolution";
		public const string IAGENTID = "iAgentID";
		public const string BPROXY = "bProxy";
		public const string INEWAGENTID = "iNewAgentID";
		public const string CSOURCECONTENT = "cSourceContent";
		public const string CSOURCEID = "cSourceID";
		public const string IREJECTREASONID = "iRejectReasonID";
		/// <summary>
		/// The branch column named here becomes branchIDFieldName in the constructor; the created
		/// and modified columns after it only get read-only properties below.
		/// </summary>
		public const string _RTBLINCIDENTLOG_IBRANCHID = "_rtblIncidentLog_iBranchID";
		public const string _RTBLINCIDENTLOG_DCREATEDDATE = "_rtblIncidentLog_dCreatedDate";
		public const string _RTBLINCIDENTLOG_DMODIFIEDDATE = "_rtblIncidentLog_dModifiedDate";
		public const string _RTBLINCIDENTLOG_ICREATEDBRANCHID = "_rtblIncidentLog_iCreatedBranchID";
		public const string _RTBLINCIDENTLOG_IMODIFIEDBRANCHID = "_rtblIncidentLog_iModifiedBranchID";
		public const string _RTBLINCIDENTLOG_ICREATEDAGENTID = "_rtblIncidentLog_iCreatedAgentID";
		public const string _RTBLINCIDENTLOG_IMODIFIEDAGENTID = "_rtblIncidentLog_iModifiedAgentID";

		/// <summary>
		/// Each column is declared with its default: 0 for ints, Defaults.NullDate for dates, an
		/// empty string for text and false for bProxy. The primary key is then declared a second
		/// time with the flag that marks it as the key.
		/// </summary>
		public DBIncidentLog()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentLog");

			// field declarations

			fieldManager.Declare(IDINCIDENTLOG, 0);
			fieldManager.Declare(IINCIDENTID, 0);
			// Because Insert and Update send DBNull in place of Defaults.NullDate, a date left at
			// this default is stored as NULL.
			fieldManager.Declare(DACTIONDATE, Defaults.NullDate);
			fieldManager.Declare(IINCIDENTACTIONID, 0);
			fieldManager.Declare(CRESOLUTION, String.Empty);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(BPROXY, false);
			fieldManager.Declare(INEWAGENTID, 0);
			fieldManager.Declare(CSOURCECONTENT, String.Empty);
			fieldManager.Declare(CSOURCEID, String.Empty);
			fieldManager.Declare(IREJECTREASONID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTLOG_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTLOG_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTLOG_IMODIFIEDAGENTID, 0);

			// primary key definition

			fieldManager.Declare(IDINCIDENTLOG, 0, true); //mark as the PK

			// These two inherited fields are set last, after every column has been declared.
			this.tableName = DBIncidentLog.TABLENAME;
			this.branchIDFieldName = DBIncidentLog._RTBLINCIDENTLOG_IBRANCHID;
		}

		/// <summary>
		/// An id of 0 is the default key of an unsaved record, so it is rejected before any query
		/// runs. Otherwise Get(int) fills the new instance, and that call throws when no row
		/// matches, so a record returned from here always holds a loaded row.
		/// </summary>
		public static DBIncidentLog GetRecord(int idIncidentLog)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentLog from PK");

			if (idIncidentLog == 0)
				throw new EvolutionDatabaseException("Cannot instantiate IncidentLog with idIncidentLog == 0");

			DBIncidentLog record = new DBIncidentLog();

			record.Get(idIncidentLog);
			return record;
		}

		/// <summary>Get a one record using the primary key.</summary>
		/// <param name="idIncidentLog">A <see cref="int"/> value to be used for the idIncidentLog primary key.</param>
		public override void Get(int idIncidentLog)
		{
			string criteria = null;

			// For example, 42 gives the criteria text "idIncidentLog = 42" padded with whitespace;
			// Get(string) trims it only for its not-found message.
			criteria = string.Format(@"
				idIncidentLog = {0} 
			", idIncidentLog);

			Get(criteria);
		}

		/// <summary>Get a single _rtblIncidentLog record using the supplied criteria.</summary>
		/// <param name="criteria">Complete filter criteria expression to retrieve a Incident Log record.</param>
		/// <exception cref="EvolutionDatabaseException">Throws an exception if the Incident Log cannot be found.</exception>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentLog");

			SqlConnection tDBConn = RecordWrapperBase.dbConn;

			// The text ends in "where ", so criteria must be a complete boolean expression without
			// the keyword. With top 1 and no order by, when several rows match, the row read is
			// whichever one the server returns first.
			SqlCommand tDBCommand = new SqlCommand("select top 1 * from [_rtblIncidentLog] where ", tDBConn);
			tDBCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// This check runs after the command is created, and it throws EvolutionException
			// rather than the database exception used elsewhere.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblIncidentLog record without criteria");

			tDBCommand.CommandText += criteria;

			if (tDBConn == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentLog) cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only when it is Closed, and it stays open after the read,
			// for later calls to reuse.
			if (tDBConn.State == ConnectionState.Closed)
				tDBConn.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction is set, so this step is needed whenever a
			// transaction is active.
			if (DatabaseContext.DBTransaction != null)
				tDBCommand.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader tDataReader;

			tDataReader = tDBCommand.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing, because SqlConnection allows only one open
			// reader at a time unless MARS is enabled, and later commands on the shared connection
			// would otherwise fail.
			if (!tDataReader.HasRows)
			{
				tDataReader.Close();
				throw new EvolutionDatabaseException("IncidentLog record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves onto the single row, then readFields copies its columns into the
				// record; the finally block closes the reader even if that copy throws.
				tDataReader.Read();
				readFields(tDataReader);
			}
			finally
			{
				tDataReader.Close();
			}
		}

		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// The criteria string acts as the filter, with no joins or ordering.
			return DBIncidentLog.GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentLog");

			SqlConnection tDBConn = RecordWrapperBase.dbConn;

			// The table is aliased core so that joins and filters can qualify columns. For
			// example, filters "core.iIncidentID = 7" and order "dActionDate desc" produce "select
			// top 1 idIncidentLog from [_rtblIncidentLog] core  where core.iIncidentID = 7 order
			// by dActionDate desc". filters and order must not be null, because their Length is
			// read.
			SqlCommand cmd = new SqlCommand
				(
				"select top 1 idIncidentLog from [_rtblIncidentLog] core " + joins +
				(filters.Length > 0 ? " where " + filters : String.Empty) +
				(order.Length > 0 ? " order by " + order : String.Empty),
				tDBConn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (tDBConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object tRetVal = null;

			if (tDBConn.State == ConnectionState.Closed)
				tDBConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			tRetVal = cmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, so -1 signals that nothing was
			// found.
			if (tRetVal == null)
			{
				return -1;
			}
			else
			{
				return (int)tRetVal;
			}
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// An empty order string leaves out the order by clause.
			return DBIncidentLog.List(joins, filters, String.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentLog");

			SqlConnection tDBConn = RecordWrapperBase.dbConn;

			// The query has the same shape as in GetID, but with select *, so any joined tables
			// add their columns to the returned DataTable as well.
			SqlCommand cmd = new SqlCommand
				(
				"select * from [_rtblIncidentLog] core " + joins +
				(filters.Length > 0 ? " where " + filters : String.Empty) +
				(order.Length > 0 ? " order by " + order : String.Empty),
				tDBConn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// Fill opens a closed connection itself and closes it again afterwards, which is why
			// this method does not open the connection first.
			da.Fill(dt);

			return dt;
		}

		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentLog");

			SqlConnection tDBConn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("", tDBConn);

			// The column list and the parameter list both come from writableFields.FieldNames in
			// the same order, so column i pairs with parameter i. With two fields the text reads
			// "insert into [_rtblIncidentLog] ( iIncidentID ,dActionDate ) values ( @iIncidentID
			// ,@dActionDate ) select scope_identity()", with newlines and tabs between the items.
			StringBuilder sbInsert = new StringBuilder();

			// SQL insert fields

			sbInsert.Append("insert into [_rtblIncidentLog] (\n");

			bool first = true;
			foreach (string key in writableFields.FieldNames)
			{
				if (first)
					sbInsert.Append("\t ");
				else
					sbInsert.Append("\t,");
				sbInsert.Append(key + "\n");

				first = false;
			}

			sbInsert.Append(")\nvalues (\n");

			// SQL values fields

			first = true;
			foreach (string key in writableFields.FieldNames)
			{
				if (first)
					sbInsert.Append("\t @");
				else
					sbInsert.Append("\t,@");
				sbInsert.Append(key + "\n");
				first = false;
			}

			// scope_identity returns the identity value generated by this insert in this scope, so
			// the new key comes back in the same round trip as the insert.
			sbInsert.Append(")\nselect scope_identity() ");

			cmd.CommandText = sbInsert.ToString();

			foreach (string key in writableFields.FieldNames)
			{
				// The values are read from fields, and Defaults.NullDate becomes DBNull so that
				// unset dates are stored as NULL.
				if (fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + key, fields[key]);
			}

			if (tDBConn == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentLog) cannot be inserted: database connection has not been initialised.");

			if (tDBConn.State == ConnectionState.Closed)
				tDBConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// SQL Server's scope_identity returns a numeric value, which arrives as a decimal, so
			// Convert.ToInt32 is needed where a direct int cast would fail; the new key is written
			// into rawFields.
			rawFields[DBIncidentLog.IDINCIDENTLOG] = System.Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentLog");

			// With no modified fields, the database is never touched and no row-count check takes
			// place.
			if (modifiedFields.Count == 0)
				return;

			SqlConnection tDBConn = DatabaseContext.DBConnection;

			SqlCommand tDBCommand = new SqlCommand("", tDBConn);

			StringBuilder sbUpdate = new StringBuilder();

			sbUpdate.Append("update [_rtblIncidentLog] set\n");

			bool first = true;
			// Only the modified columns appear in SET, each as "col = @col", and the row is
			// matched by its primary key read from fields.
			foreach (string key in modifiedFields.FieldNames)
			{
				if (first)
					sbUpdate.Append("\t ");
				else
					sbUpdate.Append("\t,");
				sbUpdate.Append(key + " = @" + key + "\n");
				first = false;
			}

			sbUpdate.Append("where ");
			sbUpdate.Append("idIncidentLog = @idIncidentLog\n");

			tDBCommand.CommandText = sbUpdate.ToString();

			foreach (string key in modifiedFields.FieldNames)
			{
				if (fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					tDBCommand.Parameters.AddWithValue("@" + key, DBNull.Value);
				else
					tDBCommand.Parameters.AddWithValue("@" + key, fields[key]);
			}

			// The key parameter is added after the loop so that the WHERE clause always has a
			// value to bind.
			tDBCommand.Parameters.AddWithValue("@idIncidentLog", fields[DBIncidentLog.IDINCIDENTLOG]);

			if (DatabaseContext.DBTransaction != null)
				tDBCommand.Transaction = DatabaseContext.DBTransaction;

			tDBCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (tDBConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (tDBConn.State == ConnectionState.Closed)
				tDBConn.Open();

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// and not executed, so the stored row is left unchanged and no row-count check takes
			// place.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(tDBCommand);
			}
			else
			{
				int noRecordsAffected = tDBCommand.ExecuteNonQuery();

				// A count of zero means that no row with this key exists, which is reported as an
				// exception rather than ignored.
				if (noRecordsAffected == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentLog");

			SqlConnection tDBConn = RecordWrapperBase.dbConn;

			SqlCommand tDBCommand = new SqlCommand("", tDBConn);

			StringBuilder sbDelete = new StringBuilder();

			// The WHERE clause ANDs an equality test for every read-only field; when the key is
			// the only one, it becomes "idIncidentLog = @idIncidentLog".
			sbDelete.Append("delete from [_rtblIncidentLog] where ");

			bool first = true;
			foreach (string key in readOnlyFields.FieldNames)
			{
				if (!first)
					sbDelete.Append("\n\t and ");
				sbDelete.Append(key + " = @" + key + "\n");

				first = false;
			}

			tDBCommand.CommandText = sbDelete.ToString();

			foreach (string key in readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, these values go straight from fields with no mapping
				// of Defaults.NullDate to DBNull.
				tDBCommand.Parameters.AddWithValue("@" + key, fields[key]);
			}

			if (tDBConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (tDBConn.State == ConnectionState.Closed)
				tDBConn.Open();

			if (DatabaseContext.DBTransaction != null)
				tDBCommand.Transaction = DatabaseContext.DBTransaction;

			tDBCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// In stream mode the delete is only recorded, as in Update, and the row-count check is
			// skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(tDBCommand);
			}
			else
			{
				int noRecordsAffected = tDBCommand.ExecuteNonQuery();

				if (noRecordsAffected == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		/// <summary>
		/// Deletes by key without loading a record. Unlike GetRecord, an id of 0 is not rejected
		/// beforehand; it reaches the database and throws when no row is affected.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idIncidentLog)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentLog");

			SqlConnection tDBConn = RecordWrapperBase.dbConn;

			SqlCommand tDBCommand = new SqlCommand("", tDBConn);

			tDBCommand.CommandText =
				@"delete from [_rtblIncidentLog] 
				where idIncidentLog = @idIncidentLog ";

			tDBCommand.Parameters.AddWithValue("@idIncidentLog", idIncidentLog);

			if (tDBConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (tDBConn.State == ConnectionState.Closed)
				tDBConn.Open();

			if (DatabaseContext.DBTransaction != null)
				tDBCommand.Transaction = DatabaseContext.DBTransaction;

			tDBCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(tDBCommand);
			}
			else
			{
				int noRecordsAffected = tDBCommand.ExecuteNonQuery();

				if (noRecordsAffected == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		public int idIncidentLog
		{
			// The key is read from readOnlyFields, the same collection Delete matches on, while
			// the other properties use fields; the cast unboxes, so the stored value must be an
			// int.
			get { return (int)readOnlyFields[IDINCIDENTLOG]; }
			set { readOnlyFields[IDINCIDENTLOG] = value; }
		}

		public int iIncidentID
		{
			get { return (int)fields[IINCIDENTID]; }
			set { fields[IINCIDENTID] = value; }
		}

		public System.DateTime dActionDate
		{
			get
			{
				// A DBNull read from the database is reported as Defaults.NullDate; the setter
				// stores the value as given, and Insert and Update turn Defaults.NullDate back
				// into NULL.
				if (fields[DACTIONDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DACTIONDATE];
			}
			set { fields[DACTIONDATE] = value; }
		}

		public int iIncidentActionID
		{
			get { return (int)fields[IINCIDENTACTIONID]; }
			set { fields[IINCIDENTACTIONID] = value; }
		}

		/// <summary>Sets or returns a string value to the field mapped to the database table field <em>_rtblIncidentLog.cResolution</em>.
		/// <br/>
		/// <br/>This database field can accept a maximum of 2147483647 characters.
		/// </summary>
		public string cResolution
		{
			get { return (string)fields[CRESOLUTION]; }
			set
			{
				// A null value is stored as an empty string, so the getter's cast never sees null
				// after a set.
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > Int32.MaxValue)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cResolution' in table '_rtblIncidentLog' accepts a maximum character length of 2147483647.");

				fields[CRESOLUTION] = value;
			}
		}

		public int iAgentID
		{
			get { return (int)fields[IAGENTID]; }
			set { fields[IAGENTID] = value; }
		}

		public bool bProxy
		{
			get { return (bool)fields[BPROXY]; }
			set { fields[BPROXY] = value; }
		}

		public int iNewAgentID
		{
			get { return (int)fields[INEWAGENTID]; }
			set { fields[INEWAGENTID] = value; }
		}

		/// <summary>Sets or returns a string value to the field mapped to the database table field <em>_rtblIncidentLog.cSourceContent</em>.
		/// <br/>
		/// <br/>This database field can accept a maximum of 2147483647 characters.
		/// </summary>
		public string cSourceContent
		{
			get { return (string)fields[CSOURCECONTENT]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > Int32.MaxValue)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSourceContent' in table '_rtblIncidentLog' accepts a maximum character length of 2147483647.");

				fields[CSOURCECONTENT] = value;
			}
		}

		/// <summary>Sets or returns a string value to the field mapped to the database table field <em>_rtblIncidentLog.cSourceID</em>.
		/// <br/>
		/// <br/>This database field can accept a maximum of 128 characters.
		/// </summary>
		public string cSourceID
		{
			get { return (string)fields[CSOURCEID]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 128)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSourceID' in table '_rtblIncidentLog' accepts a maximum character length of 128.");

				fields[CSOURCEID] = value;
			}
		}

		public int iRejectReasonID
		{
			get { return (int)fields[IREJECTREASONID]; }
			set { fields[IREJECTREASONID] = value; }
		}

		public int _rtblIncidentLog_iBranchID
		{
			// This column is the one named as branchIDFieldName in the constructor, and unlike the
			// other prefixed columns it can be set.
			get { return (int)fields[_RTBLINCIDENTLOG_IBRANCHID]; }
			set { fields[_RTBLINCIDENTLOG_IBRANCHID] = value; }
		}

		public System.DateTime _rtblIncidentLog_dCreatedDate
		{
			// The created and modified properties from here to the end have no setters, so this
			// class only reads them; dates map DBNull to Defaults.NullDate like dActionDate.
			get
			{
				if (fields[_RTBLINCIDENTLOG_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_RTBLINCIDENTLOG_DCREATEDDATE];
			}
		}

		public System.DateTime _rtblIncidentLog_dModifiedDate
		{
			get
			{
				if (fields[_RTBLINCIDENTLOG_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_RTBLINCIDENTLOG_DMODIFIEDDATE];
			}
		}

		public int _rtblIncidentLog_iCreatedBranchID
		{
			get { return (int)fields[_RTBLINCIDENTLOG_ICREATEDBRANCHID]; }
		}

		public int _rtblIncidentLog_iModifiedBranchID
		{
			get { return (int)fields[_RTBLINCIDENTLOG_IMODIFIEDBRANCHID]; }
		}

		public int _rtblIncidentLog_iCreatedAgentID
		{
			get { return (int)fields[_RTBLINCIDENTLOG_ICREATEDAGENTID]; }
		}

		public int _rtblIncidentLog_iModifiedAgentID
		{
			get { return (int)fields[_RTBLINCIDENTLOG_IMODIFIEDAGENTID]; }
		}
		public override object Clone()
		{
			// MemberwiseClone copies only references, so the field manager is replaced by its own
			// clone, which gives the copy separate values. mapFieldManager runs after that swap,
			// so whatever it derives from fieldManager comes from the clone's manager.
			DBIncidentLog clone = this.MemberwiseClone() as DBIncidentLog;

			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();

			return clone;
		}
	}
}
