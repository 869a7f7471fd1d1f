/*
 * Maps one row of the _etblWorkers table onto an object: the constructor declares every column
 * with a default value, and the properties read and write those values through the base class's
 * field collections. Get loads a row into an instance, and Insert, Update and Delete build SQL
 * from the field-name lists, with the values passed as parameters. The SQL runs on the shared
 * connection and joins the DatabaseContext transaction when one is set. GetRecord, GetID, List and
 * Delete(int) are static and need no instance. Dates equal to Defaults.NullDate are sent as
 * DBNull, and Update and both deletes can write their command to a stream instead of running it.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using SyreTra;
using SyreTra.Internal.Database;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SyreTra.Internal.Database
{
	internal class DBWorker : RecordWrapperBase, ICacheable
	{
		#region Constructor
		public DBWorker()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Worker");
			// Each column gets a typed default, so the casting getters below work on a new,
			// unloaded record: strings start empty, numbers at zero, and dates at
			// Defaults.NullDate, which Insert and Update later turn into DBNull.
			fieldManager.Declare( DBWorker.IDWORKERS,0);
			fieldManager.Declare( DBWorker.CWORKERCODE,string.Empty);
			fieldManager.Declare( DBWorker.CWORKERNAME,string.Empty);
			fieldManager.Declare( DBWorker.BACTIVE,false);
			fieldManager.Declare( DBWorker.FWORKERCOST,0.0);
			fieldManager.Declare( DBWorker.FBILLABLERATE,0.0);
			fieldManager.Declare( DBWorker._ETBLWORKERS_IBRANCHID,0);
			fieldManager.Declare( DBWorker._ETBLWORKERS_DCREATEDDATE,Defaults.NullDate);
			fieldManager.Declare( DBWorker._ETBLWORKERS_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare( DBWorker._ETBLWORKERS_ICREATEDBRANCHID,0);
			fieldManager.Declare( DBWorker._ETBLWORKERS_IMODIFIEDBRANCHID,0);
			fieldManager.Declare( DBWorker._ETBLWORKERS_ICREATEDAGENTID,0);
			fieldManager.Declare( DBWorker._ETBLWORKERS_IMODIFIEDAGENTID,0);

			// Set DB key field(s)
			fieldManager.Declare(DBWorker.IDWORKERS, 0 , true);

			// The base class is given the table name and the branch column name here.
			tableName = DBWorker.TABLENAME;
			branchIDFieldName = DBWorker._ETBLWORKERS_IBRANCHID;
		}
		#endregion
		#region Constructor (PK)
		/// <summary>
		/// Rejects 0 before any database work. It then loads the row through Get(int), so a missing
		/// id surfaces as the not-found exception thrown by Get(string).
		/// </summary>
		public static DBWorker GetRecord(int idWorkers)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Worker from PK");
			if (idWorkers == 0) throw new EvolutionDatabaseException("Cannot instantiate Worker with idWorkers == 0");

			DBWorker result = new DBWorker();
			result.Get(idWorkers);

			return result;
		}
		#endregion
		#region Retrieval
		public override void Get(int idWorkers)
		{
			string criteria = null;

			// The criteria keeps the newlines and indentation of the verbatim literal. For Get(7)
			// it is "idWorkers = 7" wrapped in whitespace. That whitespace is harmless in the
			// WHERE clause, and Get(string) trims it away in its not-found message.
			criteria = string.Format(@"
				idWorkers = {0} 
			", idWorkers);

			Get( criteria );
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWorkers");
				
			SqlConnection conn = dbConn;
			// The criteria text is appended directly after "where " and is not parameterised, so
			// callers pass a complete SQL condition.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblWorkers] where ", conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if ( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException("Cannot retrieve _etblWorkers record without criteria");

			cmd.CommandText += criteria;

			if ( conn == null )	throw new EvolutionDatabaseException("Record (_etblWorkers) cannot be retrieved: database connection has not been initialised.");
			// An open connection is reused as is; only a closed one is opened. The connection is
			// left open afterwards.
			if ( conn.State == ConnectionState.Closed ) conn.Open();
			// When DatabaseContext holds a transaction, the command must carry it; SqlClient
			// refuses to run a command without it on a connection that has a pending local
			// transaction.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the "top 1" in the query, so at most the first matching row is
			// read, even if the criteria matches several.
			SqlDataReader r = cmd.ExecuteReader( CommandBehavior.SingleRow );

			// The reader is closed before the throw, because the finally block below only covers
			// the read path.
			if (!r.HasRows) 
			{
				r.Close();
				throw new EvolutionDatabaseException("Worker record with '{0}' was not found.", criteria.Trim());
			}

			try 
			{
				r.Read();
				// readFields copies the row's columns into this instance's field collections,
				// replacing whatever values were there before.
				readFields( r );
			}
			finally
			{
				r.Close();
			}
		}
		#endregion
		#region Static Methods
		#region GetID
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID( string.Empty , criteria , string.Empty );
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWorkers");
			
			SqlConnection conn = dbConn;
			// The table is aliased "core", so joins and filters can refer to its columns as
			// core.column. Empty filters or order strings leave out their whole clause. The order
			// decides which row "top 1" returns.
			SqlCommand cmd = new SqlCommand("select top 1 idWorkers from [_etblWorkers] core " 
																					+ joins
																					+ (filters.Length > 0 ? " where " + filters : string.Empty) 
																					+ (order.Length > 0 ? " order by " + order : string.Empty) , conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( conn == null ) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object scalar = null;
			if ( conn.State == ConnectionState.Closed ) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			scalar = cmd.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no rows. That case becomes -1, so
			// callers test for -1 rather than catching an exception.
			if (scalar == null)
			{
				return -1;
			}
			else
			{
				// This unboxing only works when the returned value is an int.
				return (int)scalar;
			}
		}
		#endregion
		#region List
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List( joins, filters, string.Empty );
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblWorkers");
			
			SqlConnection conn = dbConn;
			// Builds the SELECT the same way as GetID, but returns every matching row and all
			// columns.
			SqlCommand cmd = new SqlCommand("select * from [_etblWorkers] core " 
																					+ joins
																					+ (filters.Length > 0 ? " where " + filters : string.Empty) 
																					+ (order.Length > 0 ? " order by " + order : string.Empty) , conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();

			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection for the duration of the fill and then closes it
			// again, which is why no explicit Open appears here.
			adapter.Fill(result);
			
			return result;
		}
		#endregion
		#endregion
		#region Insert
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblWorkers");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sqlCommand = new StringBuilder();

			// Both loops below walk writableFields.FieldNames in the same order, so columns and
			// parameters line up. With cWorkerCode and cWorkerName the text becomes "insert into
			// [_etblWorkers] (cWorkerCode, cWorkerName) values (@cWorkerCode, @cWorkerName)", laid
			// out with tabs and newlines.
			sqlCommand.Append("insert into [_etblWorkers] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames )
			{
				if (first) sqlCommand.Append("\t ");
				else sqlCommand.Append("\t,");

				sqlCommand.Append(fieldName + "\n");
				first = false;
			}
			sqlCommand.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames )
			{
				if (first) sqlCommand.Append("\t @");
				else	sqlCommand.Append("\t,@");

				sqlCommand.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity() returns the identity value created by this insert within the
			// current scope, so this command receives the new key.
			sqlCommand.Append(")\nselect scope_identity() ");

			cmd.CommandText = sqlCommand.ToString();

			foreach(string fieldName in writableFields.FieldNames )
			{
				// The Defaults.NullDate marker is stored as SQL NULL rather than as a real date.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if ( conn == null )	throw new EvolutionDatabaseException("Record (_etblWorkers) cannot be inserted: database connection has not been initialised.");
			if ( conn.State == ConnectionState.Closed ) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric value, not an int, hence Convert.ToInt32. The new
			// key is written into rawFields, so the instance knows its id after the insert.
			rawFields[DBWorker.IDWORKERS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion
		#region Update
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblWorkers");
			// With nothing modified, no SQL is sent at all.
			if (modifiedFields.Count == 0) return; // no fields were modified
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sqlCommand = new StringBuilder();

			sqlCommand.Append("update [_etblWorkers] set\n");
			bool first = true;
			// Only the modified columns appear in the SET list; any column that has not changed
			// keeps its stored value.
			foreach(string fieldName in modifiedFields.FieldNames )
			{
				if (first) sqlCommand.Append("\t ");
				else sqlCommand.Append("\t,");

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			sqlCommand.Append("where ");
			sqlCommand.Append("idWorkers = @idWorkers\n");
			cmd.CommandText = sqlCommand.ToString();

			foreach(string fieldName in modifiedFields.FieldNames )
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@"+fieldName, DBNull.Value);
				else 
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The WHERE value is read from fields, and Update depends on the key field being
			// there.
			cmd.Parameters.AddWithValue("@idWorkers", fields[DBWorker.IDWORKERS]);

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)	throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// In stream mode the command is handed to Defaults.AddCommandToStream and not
			// executed, so the zero-rows check does not run.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		#region Delete
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWorkers");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sqlCommand = new StringBuilder();

			// The WHERE clause joins every field in readOnlyFields with "and". With idWorkers as
			// the only entry it reads "delete from [_etblWorkers] where idWorkers = @idWorkers".
			sqlCommand.Append("delete from [_etblWorkers] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames )
			{
				if (!first) sqlCommand.Append("\n\t and ");

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sqlCommand.ToString();

			foreach(string fieldName in readOnlyFields.FieldNames )
			{
				// Unlike Insert and Update, these values are passed through as they are, with no
				// NullDate-to-DBNull conversion.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if ( conn == null )	throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if ( conn.State == ConnectionState.Closed ) conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		#endregion
		#region Delete (PK)
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idWorkers)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWorkers");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// Deletes by key without loading the record first. A missing id leads to the zero-rows
			// exception below unless stream mode is on.
			cmd.CommandText = "delete from [_etblWorkers] " +
				"\r\n\t\t\t\twhere idWorkers = @idWorkers ";
			cmd.Parameters.AddWithValue("@idWorkers", idWorkers);

			if ( conn == null )	throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if ( conn.State == ConnectionState.Closed ) conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		#endregion
		// Property for Auto-Number field: idWorkers
		public int idWorkers
		{
			get
			{
				// The key is read from and written to readOnlyFields.
				return (int) readOnlyFields[DBWorker.IDWORKERS];
			}
			set 
			{
				readOnlyFields[DBWorker.IDWORKERS] = value;
			}
		}
		// Property for field: cWorkerCode: Type: System.String
		public string cWorkerCode
		{
			get
			{
				return (string) fields[DBWorker.CWORKERCODE];
			}
			set 
			{
				// null is stored as an empty string, so the getter never returns null after a set.
				if (value == null)
				{
					fields[DBWorker.CWORKERCODE] = string.Empty;
					return;
				}

				// A value longer than 20 characters throws before anything is stored, so the field
				// keeps its previous value. A value of exactly 20 characters is accepted.
				if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWorkerCode' in table '_etblWorkers' accepts a maximum character length of 20.");

				fields[DBWorker.CWORKERCODE] = value;
			}
		}
		// Property for field: cWorkerName: Type: System.String
		public string cWorkerName
		{
			get
			{
				return (string) fields[DBWorker.CWORKERNAME];
			}
			set 
			{
				if (value == null)
				{
					fields[DBWorker.CWORKERNAME] = string.Empty;
					return;
				}

				// The same rule as cWorkerCode, with a limit of 50 characters.
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWorkerName' in table '_etblWorkers' accepts a maximum character length of 50.");

				fields[DBWorker.CWORKERNAME] = value;
			}
		}
		// Property for field: bActive: Type: System.Boolean
		public bool bActive
		{
			get
			{
				return (bool) fields[DBWorker.BACTIVE];
			}
			set 
			{
				fields[DBWorker.BACTIVE] = value;
			}
		}
		// Property for field: fWorkerCost: Type: System.Double
		public double fWorkerCost
		{
			get
			{
				return (double) fields[DBWorker.FWORKERCOST];
			}
			set 
			{
				fields[DBWorker.FWORKERCOST] = value;
			}
		}
		// Property for field: fBillableRate: Type: System.Double
		public double fBillableRate
		{
			get
			{
				return (double) fields[DBWorker.FBILLABLERATE];
			}
			set 
			{
				fields[DBWorker.FBILLABLERATE] = value;
			}
		}

		// Property for record info field: iBranchID
		public int _etblWorkers_iBranchID
		{
			get
			{
				return (int) fields[DBWorker._ETBLWORKERS_IBRANCHID];
			}
			set 
			{
				fields[DBWorker._ETBLWORKERS_IBRANCHID] = value;
			}
		}
		// Property for record info field: dCreatedDate
		public DateTime _etblWorkers_dCreatedDate
		{
			get
			{
				// A DBNull read from the database comes back as Defaults.NullDate. Insert and
				// Update turn that marker back into NULL, so the round trip preserves a missing
				// date.
				if (fields[DBWorker._ETBLWORKERS_DCREATEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime) fields[DBWorker._ETBLWORKERS_DCREATEDDATE];
			}
		}
		// Property for record info field: dModifiedDate
		public DateTime _etblWorkers_dModifiedDate
		{
			get
			{
				if (fields[DBWorker._ETBLWORKERS_DMODIFIEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime) fields[DBWorker._ETBLWORKERS_DMODIFIEDDATE];
			}
		}
		// Property for record info field: iCreatedBranchID
		public int _etblWorkers_iCreatedBranchID
		{
			// The created and modified audit fields have getters only, so outside code can read
			// them but not set them through this class.
			get
			{
				return (int) fields[DBWorker._ETBLWORKERS_ICREATEDBRANCHID];
			}
		}
		// Property for record info field: iModifiedBranchID
		public int _etblWorkers_iModifiedBranchID
		{
			get
			{
				return (int) fields[DBWorker._ETBLWORKERS_IMODIFIEDBRANCHID];
			}
		}
		// Property for record info field: iCreatedAgentID
		public int _etblWorkers_iCreatedAgentID
		{
			get
			{
				return (int) fields[DBWorker._ETBLWORKERS_ICREATEDAGENTID];
			}
		}
		// Property for record info field: iModifiedAgentID
		public int _etblWorkers_iModifiedAgentID
		{
			get
			{
				return (int) fields[DBWorker._ETBLWORKERS_IMODIFIEDAGENTID];
			}
		}

		public override object Clone()
		{
			// MemberwiseClone alone would leave the clone sharing this record's fieldManager. It
			// gets its own copy, and mapFieldManager is then called on the clone so that edits to
			// one record do not change the other.
			DBWorker clone = this.MemberwiseClone() as DBWorker;
			clone.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#region Table/Field Constants
		/// <summary>
		/// These strings are used directly as column names and as parameter names in the SQL above,
		/// so each must match the database column exactly.
		/// </summary>
		public const string TABLENAME = "_etblWorkers";
		public const string IDWORKERS = "idWorkers";
		public const string CWORKERCODE = "cWorkerCode";
		public const string CWORKERNAME = "cWorkerName";
		public const string BACTIVE = "bActive";
		public const string FWORKERCOST = "fWorkerCost";
		public const string FBILLABLERATE = "fBillableRate";
		public const string _ETBLWORKERS_IBRANCHID = "_etblWorkers_iBranchID";
		public const string _ETBLWORKERS_DCREATEDDATE = "_etblWorkers_dCreatedDate";
		public const string _ETBLWORKERS_DMODIFIEDDATE = "_etblWorkers_dModifiedDate";
		public const string _ETBLWORKERS_ICREATEDBRANCHID = "_etblWorkers_iCreatedBranchID";
		public const string _ETBLWORKERS_IMODIFIEDBRANCHID = "_etblWorkers_iModifiedBranchID";
		public const string _ETBLWORKERS_ICREATEDAGENTID = "_etblWorkers_iCreatedAgentID";
		public const string _ETBLWORKERS_IMODIFIEDAGENTID = "_etblWorkers_iModifiedAgentID";
		#endregion
	}
}
