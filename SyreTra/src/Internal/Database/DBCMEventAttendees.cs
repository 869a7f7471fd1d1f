/*
 * Maps one row of the _btblCMEventAttendees table onto a record object whose column values live in
 * the base class's field collections. The constructor declares every column with a typed default.
 * A caller then either loads a row through GetRecord or Get, or fills the properties and calls
 * Insert. Update later writes back only the columns the base class lists as modified. The static
 * GetID and List methods query the same table without building a record. Every query uses the
 * shared connection and, when one is set, the ambient DatabaseContext transaction, and dates equal
 * to Defaults.NullDate go to SQL as NULL.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

using SyreTra;

namespace SyreTra.Internal.Database
{
	internal class DBCMEventAttendees : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_btblCMEventAttendees";
		public const string IEVENTID = "iEventID";
		public const string IATTENDEEID = "iAttendeeID";
		public const string CATTENDEETYPE = "cAttendeeType";
		public const string CATTENDEENAME = "cAttendeeName";
		public const string IRESPONSE = "iResponse";
		public const string CCOMMENT = "cComment";
		public const string DSNOOZETIME = "dSnoozeTime";
		public const string BALARMSET = "bAlarmSet";
		public const string IALARMADVANCE = "iAlarmAdvance";
		public const string IALARMADVANCETYPE = "iAlarmAdvanceType";
		public const string CALARMWAVPATH = "cAlarmWavPath";
		public const string CATTENDEEEMAIL = "cAttendeeEmail";
		public const string IDCMEVENTATTENDEES = "idCMEventAttendees";
		/// <summary>
		/// The audit column names carry the table name as a prefix; of these, only the branch ID
		/// gets a setter below, so the created and modified values can only be read.
		/// </summary>
		public const string _BTBLCMEVENTATTENDEES_IBRANCHID = "_btblCMEventAttendees_iBranchID";
		public const string _BTBLCMEVENTATTENDEES_DCREATEDDATE = "_btblCMEventAttendees_dCreatedDate";
		public const string _BTBLCMEVENTATTENDEES_DMODIFIEDDATE = "_btblCMEventAttendees_dModifiedDate";
		public const string _BTBLCMEVENTATTENDEES_ICREATEDBRANCHID = "_btblCMEventAttendees_iCreatedBranchID";
		public const string _BTBLCMEVENTATTENDEES_IMODIFIEDBRANCHID = "_btblCMEventAttendees_iModifiedBranchID";
		public const string _BTBLCMEVENTATTENDEES_ICREATEDAGENTID = "_btblCMEventAttendees_iCreatedAgentID";
		public const string _BTBLCMEVENTATTENDEES_IMODIFIEDAGENTID = "_btblCMEventAttendees_iModifiedAgentID";

		// constructor
		public DBCMEventAttendees() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMEventAttendees");
			// field declaration
			fieldManager.Declare(IEVENTID, 0);
			fieldManager.Declare(IATTENDEEID, 0);
			fieldManager.Declare(CATTENDEETYPE, string.Empty);
			fieldManager.Declare(CATTENDEENAME, string.Empty);
			fieldManager.Declare(IRESPONSE, 0);
			fieldManager.Declare(CCOMMENT, string.Empty);
			// Dates start at Defaults.NullDate, which Insert and Update send as NULL and the date
			// getters return in place of DBNull.
			fieldManager.Declare(DSNOOZETIME, Defaults.NullDate);
			fieldManager.Declare(BALARMSET, false);
			fieldManager.Declare(IALARMADVANCE, 0);
			fieldManager.Declare(IALARMADVANCETYPE, 0);
			fieldManager.Declare(CALARMWAVPATH, string.Empty);
			fieldManager.Declare(CATTENDEEEMAIL, string.Empty);
			fieldManager.Declare(IDCMEVENTATTENDEES, 0);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_IBRANCHID, 0);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLCMEVENTATTENDEES_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with a third argument of true; its property reads
			// and writes through readOnlyFields rather than fields.
			fieldManager.Declare(IDCMEVENTATTENDEES, 0, true);
			// table name
			tableName = TABLENAME;
			// branch ID field name
			branchIDFieldName = _BTBLCMEVENTATTENDEES_IBRANCHID;
		}

		#region Static Instance Generator for a dataset from a PK
		/// <summary>
		/// Returns an instance of the DBCMEventAttendees class for the specified primary key.
		/// </summary>
		public static DBCMEventAttendees GetRecord(int idCMEventAttendees)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMEventAttendees from PK");
			// A zero key is rejected before any query runs; zero is also the key's default in a
			// new instance.
			if (idCMEventAttendees == 0) throw new EvolutionDatabaseException("Cannot instantiate CMEventAttendees with idCMEventAttendees == 0");
			DBCMEventAttendees instance = new DBCMEventAttendees();
			instance.Get(idCMEventAttendees);
			return instance;
		}
		#endregion

		#region Data Retrieval
		/// <summary>
		/// Retrieves the data row for the specified primary key.
		/// </summary>
		/// <param name="idCMEventAttendees">
		/// The unique identifier for the record to retrieve. If no record has this primary key, 
		/// an EvolutionDatabaseException will be thrown.
		/// </param>
		public override void Get(int idCMEventAttendees)
		{
			string sqlCriteria = null;
			// The key is formatted into a condition with surrounding whitespace. For 42 the text
			// becomes "idCMEventAttendees = 42" with line breaks around it; Get(string) trims it
			// only for its error message.
			sqlCriteria = 
				string.Format(@"
				idCMEventAttendees = {0} 
			", idCMEventAttendees);
			Get(sqlCriteria);
		}

		/// <summary>
		/// Retrieves the CMEventAttendees record that matches the supplied criteria.
		/// </summary>
		/// <param name="criteria">
		/// First record that meets the criteria will be retrieved. If no record meets the criteria, this method will throw an EvolutionDatabaseException.
		/// </param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblCMEventAttendees");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			// The criteria is appended raw after "where ", so callers must pass a complete SQL
			// condition, not a value.
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_btblCMEventAttendees] where ", dbCon);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria is rejected here; otherwise the statement would end with a
			// bare "where".
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _btblCMEventAttendees record without criteria");
			dbCommand.CommandText += criteria;
			if (dbCon == null) throw new EvolutionDatabaseException("Record (_btblCMEventAttendees) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened when it is closed, and this method leaves it open
			// afterwards.
			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			// Joining the ambient transaction lets the read see rows written earlier in that
			// transaction.
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			// "top 1" together with SingleRow means only the first match is read. No order by is
			// given, so when several rows match, the server decides which row is returned.
			System.Data.SqlClient.SqlDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!dataReader.HasRows) 
			{ 
				// This branch lies outside the try block, so the reader has to be closed by hand
				// before the exception is thrown.
				dataReader.Close();
				throw new EvolutionDatabaseException("CMEventAttendees record with '{0}' was not found.", criteria.Trim()); 
			}
			try 
			{
				dataReader.Read();
				// readFields copies the single row into this record's field collections.
				readFields(dataReader);
			}
			finally 
			{
				dataReader.Close(); 
			}
			return;
		}
		#endregion

		#region Static Method GetID(criteria), GetID(joins, filter, order)
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// The criteria becomes the filter, with no joins and no ordering. Both strings must be
			// non-null, because the three-argument overload reads their Length.
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCMEventAttendees");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			// The table is aliased "core", so joins and filters can refer to core.column.
			// GetID("", "core.iEventID = 7", "idCMEventAttendees desc") runs "select top 1
			// idCMEventAttendees from [_btblCMEventAttendees] core  where core.iEventID = 7 order
			// by idCMEventAttendees desc".
			SqlCommand dbCommand = new SqlCommand(
				"select top 1 idCMEventAttendees from [_btblCMEventAttendees] core " 
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbCon);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbCon == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object primaryKeyValue = null;

			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;

			primaryKeyValue = dbCommand.ExecuteScalar();

			// ExecuteScalar gives null when no row matches, which this method reports as -1, not
			// as an exception.
			if (primaryKeyValue == null) return -1;

			return (int)primaryKeyValue;
		}
		#endregion

		#region Static Method List
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
	
		[DebuggerStepThrough]
		public static DataTable List (string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblCMEventAttendees");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			// The SQL is built the same way as in GetID, but every column of every matching row is
			// selected; the filters and order arguments must not be null.
			SqlCommand dbCommand = new SqlCommand(
				"select * from [_btblCMEventAttendees] core " 
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbCon);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			dataAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens the connection if it is closed and closes it again after filling. An
			// empty result gives a table with columns but no rows.
			dataAdapter.Fill(dataTable);
			return dataTable;
		}
		#endregion

		#region Data Persistence
		[DebuggerStepThrough]
		public void Insert ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCMEventAttendees");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbCon);
			StringBuilder builder = new StringBuilder();
			// The column list and the value list both walk writableFields in the same order, so
			// each column lines up with its parameter. For iEventID and iAttendeeID the text is
			// "insert into [...] ( iEventID ,iAttendeeID ) values ( @iEventID ,@iAttendeeID )",
			// spread over separate lines.
			builder.Append("insert into [_btblCMEventAttendees] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames) 
			{
				if (first) builder.Append("\t ");
				else builder.Append("\t,");
				builder.Append(field + "\n");
				first = false;
			}
			builder.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) 
			{
				if (first) builder.Append("\t @");
				else builder.Append("\t,@");
				builder.Append(field + "\n");
				first = false;
			}
			// The trailing "select scope_identity()" makes ExecuteScalar return the identity value
			// generated by this insert.
			builder.Append(")\nselect scope_identity() ");
			dbCommand.CommandText = builder.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so unset dates are
				// stored as NULL, not as that sentinel value.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) dbCommand.Parameters.AddWithValue ("@" + field, DBNull.Value);
				else dbCommand.Parameters.AddWithValue ("@" + field, fields[field]);
			}
			if (dbCon == null)
				throw new EvolutionDatabaseException("Record (_btblCMEventAttendees) cannot be inserted: database connection has not been initialised.");
			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a decimal, so Convert.ToInt32 is used instead of a cast. The
			// new key is written into rawFields, not set through the idCMEventAttendees property.
			rawFields[IDCMEVENTATTENDEES] = Convert.ToInt32(dbCommand.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblCMEventAttendees");
			// With no modified fields the method returns before touching the database, even when
			// the connection is null.
			if (modifiedFields.Count == 0) return;
			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection, not from RecordWrapperBase.dbConn.
			SqlConnection dbCon = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbCon);
			StringBuilder builder = new StringBuilder();
			builder.Append("update [_btblCMEventAttendees] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) 
			{
				if (first) builder.Append("\t ");
				else builder.Append("\t,");
				// Only modified columns appear in the set list. If iResponse and cComment changed,
				// the statement is "update [...] set iResponse = @iResponse ,cComment = @cComment
				// where idCMEventAttendees = @idCMEventAttendees".
				builder.Append(field + " = @" + field + "\n");
				first = false;
			}
			builder.Append("where ");
			builder.Append("idCMEventAttendees = @idCMEventAttendees\n");
			dbCommand.CommandText = builder.ToString();
			foreach (string field in modifiedFields.FieldNames) 
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) dbCommand.Parameters.AddWithValue ("@" + field, DBNull.Value);
				else dbCommand.Parameters.AddWithValue ("@" + field, fields[field]);
			}
			// The where parameter is read from fields[IDCMEVENTATTENDEES]; a record that was never
			// loaded or inserted would target key 0.
			dbCommand.Parameters.AddWithValue ("@idCMEventAttendees", fields[IDCMEVENTATTENDEES]);
			if (DatabaseContext.DBTransaction != null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbCon == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			// When OutputSqlToStream is set, the command is only passed to
			// Defaults.AddCommandToStream and is not run here. Otherwise, zero affected rows
			// raises an exception.
			if (dbCon.State == System.Data.ConnectionState.Closed) dbCon.Open();
			// Output Update statement to stream if logging has been initialised
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(dbCommand);
			else if (dbCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion


		/// <summary>
		/// Gets or sets the value for iEventID in the database.
		/// </summary>
		public int iEventID 
		{
			get 
			{
				return (int)fields[IEVENTID];
			}
			set 
			{
				fields[IEVENTID] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for iAttendeeID in the database.
		/// </summary>
		public int iAttendeeID 
		{
			get 
			{
				return (int)fields[IATTENDEEID];
			}
			set 
			{
				fields[IATTENDEEID] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cAttendeeType in the database.
		/// </summary>
		public string cAttendeeType 
		{
			get 
			{
				return (string)fields[CATTENDEETYPE];
			}
			set 
			{
				// Null is stored as an empty string, so the getter never returns null for a value
				// set through this setter.
				if (value == null) 
				{
					fields[CATTENDEETYPE] = string.Empty;
					return;
				}
				// cAttendeeType holds at most one character. The check throws before anything is
				// stored, so the previous value stays in place.
				if (value.Length > 1) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttendeeType' in table '_btblCMEventAttendees' accepts a maximum character length of 1.");
				fields[CATTENDEETYPE] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cAttendeeName in the database.
		/// </summary>
		public string cAttendeeName 
		{
			get 
			{
				return (string)fields[CATTENDEENAME];
			}
			set 
			{
				if (value == null) 
				{
					fields[CATTENDEENAME] = string.Empty;
					return;
				}
				// The 255-character limit works the same way as for cAttendeeType: too long a
				// value throws and leaves the old one in place.
				if (value.Length > 255) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttendeeName' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
				fields[CATTENDEENAME] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for iResponse in the database.
		/// </summary>
		public int iResponse 
		{
			get 
			{
				return (int)fields[IRESPONSE];
			}
			set 
			{
				fields[IRESPONSE] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cComment in the database.
		/// </summary>
		public string cComment 
		{
			get 
			{
				return (string)fields[CCOMMENT];
			}
			set 
			{
				if (value == null) 
				{
					fields[CCOMMENT] = string.Empty;
					return;
				}
				if (value.Length > 255) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cComment' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
				fields[CCOMMENT] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for dSnoozeTime in the database.
		/// </summary>
		public DateTime dSnoozeTime 
		{
			get 
			{
				// A DBNull read from the database is returned as Defaults.NullDate, so callers
				// compare against that value, not against null.
				if (fields[DSNOOZETIME] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DSNOOZETIME];
			}
			set 
			{
				fields[DSNOOZETIME] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for bAlarmSet in the database.
		/// </summary>
		public bool bAlarmSet 
		{
			get 
			{
				return (bool)fields[BALARMSET];
			}
			set 
			{
				fields[BALARMSET] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for iAlarmAdvance in the database.
		/// </summary>
		public int iAlarmAdvance 
		{
			get 
			{
				return (int)fields[IALARMADVANCE];
			}
			set 
			{
				fields[IALARMADVANCE] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for iAlarmAdvanceType in the database.
		/// </summary>
		public int iAlarmAdvanceType 
		{
			get 
			{
				return (int)fields[IALARMADVANCETYPE];
			}
			set 
			{
				fields[IALARMADVANCETYPE] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cAlarmWavPath in the database.
		/// </summary>
		public string cAlarmWavPath 
		{
			get 
			{
				return (string)fields[CALARMWAVPATH];
			}
			set 
			{
				if (value == null) 
				{
					fields[CALARMWAVPATH] = string.Empty;
					return;
				}
				if (value.Length > 255) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAlarmWavPath' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
				fields[CALARMWAVPATH] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for cAttendeeEmail in the database.
		/// </summary>
		public string cAttendeeEmail 
		{
			get 
			{
				return (string)fields[CATTENDEEEMAIL];
			}
			set 
			{
				if (value == null) 
				{
					fields[CATTENDEEEMAIL] = string.Empty;
					return;
				}
				if (value.Length > 255) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttendeeEmail' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
				fields[CATTENDEEEMAIL] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for idCMEventAttendees in the database.
		/// </summary>
		public int idCMEventAttendees 
		{
			get 
			{
				// The key is held in readOnlyFields and filled in by Get or Insert; setting it by
				// hand changes which row Update targets.
				return (int)readOnlyFields[IDCMEVENTATTENDEES];
			}
			set 
			{
				readOnlyFields[IDCMEVENTATTENDEES] = value;
			}
		}
		/// <summary>
		/// Gets or sets the value for _btblCMEventAttendees_iBranchID in the database.
		/// </summary>
		public int _btblCMEventAttendees_iBranchID 
		{
			get 
			{
				return (int)fields[_BTBLCMEVENTATTENDEES_IBRANCHID];
			}
			set 
			{
				fields[_BTBLCMEVENTATTENDEES_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Gets the value for _btblCMEventAttendees_dCreatedDate in the database.
		/// </summary>
		public DateTime _btblCMEventAttendees_dCreatedDate 
		{
			// The created and modified dates have getters only and map DBNull to
			// Defaults.NullDate, like dSnoozeTime.
			get 
			{
				if (fields[_BTBLCMEVENTATTENDEES_DCREATEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_BTBLCMEVENTATTENDEES_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Gets the value for _btblCMEventAttendees_dModifiedDate in the database.
		/// </summary>
		public DateTime _btblCMEventAttendees_dModifiedDate 
		{
			get 
			{
				if (fields[_BTBLCMEVENTATTENDEES_DMODIFIEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_BTBLCMEVENTATTENDEES_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Gets the value for _btblCMEventAttendees_iCreatedBranchID in the database.
		/// </summary>
		public int _btblCMEventAttendees_iCreatedBranchID 
		{
			get 
			{
				return (int)fields[_BTBLCMEVENTATTENDEES_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the value for _btblCMEventAttendees_iModifiedBranchID in the database.
		/// </summary>
		public int _btblCMEventAttendees_iModifiedBranchID 
		{
			get 
			{
				return (int)fields[_BTBLCMEVENTATTENDEES_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the value for _btblCMEventAttendees_iCreatedAgentID in the database.
		/// </summary>
		public int _btblCMEventAttendees_iCreatedAgentID 
		{
			get 
			{
				return (int)fields[_BTBLCMEVENTATTENDEES_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Gets the value for _btblCMEventAttendees_iModifiedAgentID in the database.
		/// </summary>
		public int _btblCMEventAttendees_iModifiedAgentID 
		{
			get 
			{
				return (int)fields[_BTBLCMEVENTATTENDEES_IMODIFIEDAGENTID];
			}
		}

		public override object Clone ()
		{
			// MemberwiseClone copies the reference to fieldManager, so the copy gets its own clone
			// of the manager. mapFieldManager is then called on the copy so it works from that
			// clone, not from the original's manager.
			DBCMEventAttendees clonedInstance = MemberwiseClone() as DBCMEventAttendees;
			clonedInstance.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clonedInstance.mapFieldManager();
			return clonedInstance;
		}
	}
}
