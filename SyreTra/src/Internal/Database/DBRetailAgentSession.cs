/*
 * Maps one row of the _retAgentSession table onto the field collection inherited from
 * RecordWrapperBase and exposes each column as a typed property. The constructor declares every
 * column with its default value. The static Get, GetID and List methods build SELECT text from
 * fragments the caller supplies. Insert, Update and Delete build parameterised statements from the
 * writable, modified and read-only field sets. Every command uses the shared connection, opens it
 * when closed, and joins DatabaseContext.DBTransaction when one is set. Insert stores the new
 * identity under the key, and Update and Delete locate the row by that key. Clone gives the cache
 * its own copy of the field state.
 */
using System;
using System.Security;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace SyreTra.Internal.Database
{
    /// <summary>
    /// DBRetailAgentSession class definition
    /// </summary>
	internal class DBRetailAgentSession : RecordWrapperBase, ICacheable
	{
		#region "Table and Field Name Constants"

		/// <summary>
		/// The constructor hands this name to the base class, but the SQL strings below repeat the
		/// table name as literal text, so a rename has to change both.
		/// </summary>
		public const string TABLENAME = "_retAgentSession";

		public const string IDAGENTSESSION = "idAgentSession";
		public const string ITRADINGSESSIONID = "iTradingSessionID";
		public const string BISTILLSESSION = "bIsTillSession";
		public const string ITILLSESSIONID = "iTillSessionID";
		public const string IAGENTID = "iAgentID";
		public const string ITILLID = "iTillID";
		public const string FAGENTFLOAT = "fAgentFloat";
		public const string DCURRENTDATE = "dCurrentDate";
		public const string BCASHEDUP = "bCashedUp";
		public const string CCASHUPREFERENCE = "cCashUpReference";
		public const string DCASHUPDATE = "dCashUpDate";
		public const string ICASHUPTILLID = "iCashUpTillID";
		public const string BCASHUPFINALISED = "bCashUpFinalised";
		public const string IFINALISEAGENTID = "iFinaliseAgentID";
		public const string DFINALISEDDATE = "dFinalisedDate";
		public const string FAGENTFLOATCOUNTED = "fAgentFloatCounted";
		public const string FAGENTFLOATFINALISED = "fAgentFloatFinalised";
		public const string IFLOATINITIALISEAGENTID = "iFloatInitialiseAgentID";
		public const string ICASHUPAGENTID = "iCashUpAgentID";
		/// <summary>
		/// These branch, audit date and audit agent columns share the table-name prefix. Only the
		/// branch ID gets a setter further down; the other audit columns are read-only properties.
		/// </summary>
		public const string _RETAGENTSESSION_IBRANCHID = "_retAgentSession_iBranchID";
		public const string _RETAGENTSESSION_DCREATEDDATE = "_retAgentSession_dCreatedDate";
		public const string _RETAGENTSESSION_DMODIFIEDDATE = "_retAgentSession_dModifiedDate";
		public const string _RETAGENTSESSION_ICREATEDBRANCHID = "_retAgentSession_iCreatedBranchID";
		public const string _RETAGENTSESSION_IMODIFIEDBRANCHID = "_retAgentSession_iModifiedBranchID";
		public const string _RETAGENTSESSION_ICREATEDAGENTID = "_retAgentSession_iCreatedAgentID";
		public const string _RETAGENTSESSION_IMODIFIEDAGENTID = "_retAgentSession_iModifiedAgentID";

		#endregion

		#region "Constructors"

		/// <summary>
		/// Each column is declared with a type-matching default: 0, false, 0.0, an empty string, or
		/// Defaults.NullDate for dates. Insert and Update later send NullDate to the database as
		/// NULL.
		/// </summary>
		public DBRetailAgentSession()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSession" );
			fieldManager.Declare(IDAGENTSESSION, 0);
			fieldManager.Declare(ITRADINGSESSIONID, 0);
			fieldManager.Declare(BISTILLSESSION, false);
			fieldManager.Declare(ITILLSESSIONID, 0);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(ITILLID, 0);
			fieldManager.Declare(FAGENTFLOAT, 0.0);
			fieldManager.Declare(DCURRENTDATE, Defaults.NullDate);
			fieldManager.Declare(BCASHEDUP, false);
			fieldManager.Declare(CCASHUPREFERENCE, string.Empty);
			fieldManager.Declare(DCASHUPDATE, Defaults.NullDate);
			fieldManager.Declare(ICASHUPTILLID, 0);
			fieldManager.Declare(BCASHUPFINALISED, false);
			fieldManager.Declare(IFINALISEAGENTID, 0);
			fieldManager.Declare(DFINALISEDDATE, Defaults.NullDate);
			fieldManager.Declare(FAGENTFLOATCOUNTED, 0.0);
			fieldManager.Declare(FAGENTFLOATFINALISED, 0.0);
			fieldManager.Declare(IFLOATINITIALISEAGENTID, 0);
			fieldManager.Declare(ICASHUPAGENTID, 0);
			fieldManager.Declare(_RETAGENTSESSION_IBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETAGENTSESSION_IMODIFIEDAGENTID, 0);

			//-----------------------------------------------------
			// fields that are readonly after saving
			//-----------------------------------------------------
			fieldManager.Declare(IDAGENTSESSION, 0, true);

			this.tableName = TABLENAME;
			this.branchIDFieldName =  _RETAGENTSESSION_IBRANCHID;
		}

		#endregion

		#region "Static Methods"

		/// <summary>
		/// A zero key is rejected before any query is run, so GetRecord(0) throws at once. A key
		/// that matches no row throws from Get instead, so this method never returns an empty
		/// record.
		/// </summary>
		public static DBRetailAgentSession GetRecord(int idAgentSession)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSession from PK");
			if (idAgentSession == 0) throw new EvolutionDatabaseException("Cannot instantiate RetailAgentSession with idAgentSession == 0");
			DBRetailAgentSession record = new DBRetailAgentSession();
			record.Get(idAgentSession);
			return record;
		}

		/// <summary>
		/// The key is formatted straight into a predicate, so Get(42) passes "idAgentSession = 42"
		/// (with surrounding whitespace) to Get(string).
		/// </summary>
		public override void Get(int idAgentSession)
		{
			string criteria = null;

			criteria = string.Format("\r\n\t\t\t\tidAgentSession = {0} \r\n\t\t\t", idAgentSession);
			this.Get(criteria);
		}

		/// <summary>
		/// The criteria are appended as raw text after "where ", so they must be a complete SQL
		/// predicate. Null or empty criteria throw. Only the first matching row is read, because of
		/// "top 1" and SingleRow, and readFields copies it into the fields. If no row matches, the
		/// reader is closed and an exception names the trimmed criteria.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retAgentSession");

			SqlConnection conn = RecordWrapperBase.dbConn;			
			SqlCommand cmd = new SqlCommand("select top 1 * from [_retAgentSession] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _retAgentSession record without criteria");
			cmd.CommandText += criteria;

			if (conn == null) throw new EvolutionDatabaseException("Record (_retAgentSession) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction; 
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("RetailAgentSession record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws, so the shared
			// connection is not left with an open reader.
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Shorthand for GetID with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The table is aliased "core", so filters and order should qualify its columns as
		/// core.column. The joins text goes between the table and "where". No argument may be null,
		/// since .Length is read on filters and order. Example: GetID("", "core.iAgentID = 5",
		/// "core.dCurrentDate desc") runs "select top 1 idAgentSession from [_retAgentSession] core
		/// where core.iAgentID = 5 order by core.dCurrentDate desc".
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retAgentSession");

			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand(
"select top 1 idAgentSession from [_retAgentSession] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object result = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no rows, so -1 is returned for "not
			// found" instead of throwing.
			if (result == null) 
			{
				return -1;
			}
			else
			{
				return (int) result;
			}
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every column of every matching row in a new DataTable, using the same "core"
		/// alias and fragment rules as GetID. There is no connection check here because
		/// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retAgentSession");

			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand(
"select * from [_retAgentSession] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);		
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adp = new SqlDataAdapter();
			DataTable result = new DataTable();

			adp.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction; 
			adp.Fill(result);
			return result;
		}

		#endregion

		#region "Accessor Methods"

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retAgentSession");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("insert into [_retAgentSession] (\n");
			// The flag is true only for the first field, so only that field gets no leading comma.
			// For fields a and b the columns read "\t a\n\t,b\n".
			bool separator = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (separator)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fieldName + "\n");
				separator = false;
			}
			sql.Append(")\nvalues (\n");
			separator = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (separator)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				separator = false;
			}
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}			

			if (conn == null) throw new EvolutionDatabaseException("Record (_retAgentSession) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// cast. The new key is stored under the key column so the record can later find its
			// row.
			rawFields[IDAGENTSESSION] = System.Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Returns without touching the database when nothing was modified. Otherwise the SET list
		/// holds only the modified columns and the row is found by key. This method takes its
		/// connection from DatabaseContext.DBConnection, while the other methods use
		/// RecordWrapperBase.dbConn.
		/// </summary>
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retAgentSession");

			if (modifiedFields.Count == 0) return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			
			sql.Append("update [_retAgentSession] set\n");
			bool separator = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (separator) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				separator = false;
			}

			sql.Append("where ");
			sql.Append("idAgentSession = @idAgentSession\n");

			cmd.CommandText = sql.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is added after the loop, so the WHERE clause always has its value
			// even when the key is not among the modified fields.
			cmd.Parameters.AddWithValue("@idAgentSession", fields[IDAGENTSESSION]);

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When Defaults.OutputSqlToStream is set, the command goes to the stream and is not
			// run, so the zero-rows check is skipped. Otherwise zero affected rows means the row
			// is gone, and an exception is thrown.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else				
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}						

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSession");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			bool first;
			sql.Append("delete from [_retAgentSession] where ");
			first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first) sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			cmd.CommandText = sql.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else				
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes by key without loading a record first. It uses the same stream and zero-rows
		/// handling as the instance Delete.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAgentSession) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSession");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);			
			cmd.CommandText = "delete from [_retAgentSession] \r\n\t\t\t\twhere idAgentSession = @idAgentSession ";
			cmd.Parameters.AddWithValue("@idAgentSession", idAgentSession);
			
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion

		#region "Field Getter/Setter Methods"

		/// <summary>
		/// The key is read from and written to readOnlyFields rather than fields, the set that the
		/// instance Delete matches on.
		/// </summary>
		public int idAgentSession
		{
			get
			{
				return (int)readOnlyFields[IDAGENTSESSION];
			}
			set
			{
				readOnlyFields[IDAGENTSESSION] = value;
			}
		}
		public int iTradingSessionID
		{
			get
			{
				return (int)fields[ITRADINGSESSIONID];
			}
			set
			{
				fields[ITRADINGSESSIONID] = value;
			}
		}
		public bool bIsTillSession
		{
			get
			{
				return (bool)fields[BISTILLSESSION];
			}
			set
			{
				fields[BISTILLSESSION] = value;
			}
		}
		public int iTillSessionID
		{
			get
			{
				return (int)fields[ITILLSESSIONID];
			}
			set
			{
				fields[ITILLSESSIONID] = value;
			}
		}
		public int iAgentID
		{
			get
			{
				return (int)fields[IAGENTID];
			}
			set
			{
				fields[IAGENTID] = value;
			}
		}
		public int iTillID
		{
			get
			{
				return (int)fields[ITILLID];
			}
			set
			{
				fields[ITILLID] = value;
			}
		}
		public double fAgentFloat
		{
			get
			{
				return (double)fields[FAGENTFLOAT];
			}
			set
			{
				fields[FAGENTFLOAT] = value;
			}
		}
		/// <summary>
		/// DBNull is mapped back to NullDate, so callers always get a DateTime. The same pattern
		/// applies to every date getter below.
		/// </summary>
		public DateTime dCurrentDate
		{
			get
			{
				if (fields[DCURRENTDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DCURRENTDATE];
			}
			set
			{
				fields[DCURRENTDATE] = value;
			}
		}
		public bool bCashedUp
		{
			get
			{
				return (bool)fields[BCASHEDUP];
			}
			set
			{
				fields[BCASHEDUP] = value;
			}
		}
		/// <summary>
		/// A null value is stored as an empty string. Anything longer than 50 characters throws
		/// before it is stored, to match the column's limit: a 50-character reference is accepted
		/// and a 51-character one throws.
		/// </summary>
		public string cCashUpReference
		{
			get
			{
				return (string)fields[CCASHUPREFERENCE];
			}
			set
			{
				if (value == null) 
				{
					value = string.Empty;
				}
				else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCashUpReference' in table '_retAgentSession' accepts a maximum character length of 50.");
				fields[CCASHUPREFERENCE] = value;
			}
		}
		public DateTime dCashUpDate
		{
			get
			{
				if (fields[DCASHUPDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DCASHUPDATE];
			}
			set
			{
				fields[DCASHUPDATE] = value;
			}
		}
		public int iCashUpTillID
		{
			get
			{
				return (int)fields[ICASHUPTILLID];
			}
			set
			{
				fields[ICASHUPTILLID] = value;
			}
		}
		public bool bCashUpFinalised
		{
			get
			{
				return (bool)fields[BCASHUPFINALISED];
			}
			set
			{
				fields[BCASHUPFINALISED] = value;
			}
		}
		public int iFinaliseAgentID
		{
			get
			{
				return (int)fields[IFINALISEAGENTID];
			}
			set
			{
				fields[IFINALISEAGENTID] = value;
			}
		}
		public DateTime dFinalisedDate
		{
			get
			{
				if (fields[DFINALISEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DFINALISEDDATE];
			}
			set
			{
				fields[DFINALISEDDATE] = value;
			}
		}
		public double fAgentFloatCounted
		{
			get
			{
				return (double)fields[FAGENTFLOATCOUNTED];
			}
			set
			{
				fields[FAGENTFLOATCOUNTED] = value;
			}
		}
		public double fAgentFloatFinalised
		{
			get
			{
				return (double)fields[FAGENTFLOATFINALISED];
			}
			set
			{
				fields[FAGENTFLOATFINALISED] = value;
			}
		}
		public int iFloatInitialiseAgentID
		{
			get
			{
				return (int)fields[IFLOATINITIALISEAGENTID];
			}
			set
			{
				fields[IFLOATINITIALISEAGENTID] = value;
			}
		}
		public int iCashUpAgentID
		{
			get
			{
				return (int)fields[ICASHUPAGENTID];
			}
			set
			{
				fields[ICASHUPAGENTID] = value;
			}
		}
		/// <summary>
		/// The branch ID is the only prefixed column with a setter. The constructor names it as the
		/// base class's branchIDFieldName.
		/// </summary>
		public int _retAgentSession_iBranchID
		{
			get
			{
				return (int)fields[_RETAGENTSESSION_IBRANCHID];
			}
			set
			{
				fields[_RETAGENTSESSION_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// The audit columns below have getters only, so they change only when a row is read into
		/// the fields.
		/// </summary>
		public DateTime _retAgentSession_dCreatedDate
		{
			get
			{
				if (fields[_RETAGENTSESSION_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_RETAGENTSESSION_DCREATEDDATE];
			}
		}
		public DateTime _retAgentSession_dModifiedDate
		{
			get
			{
				if (fields[_RETAGENTSESSION_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_RETAGENTSESSION_DMODIFIEDDATE];
			}
		}
		public int _retAgentSession_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RETAGENTSESSION_ICREATEDBRANCHID];
			}
		}
		public int _retAgentSession_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RETAGENTSESSION_IMODIFIEDBRANCHID];
			}
		}
		public int _retAgentSession_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RETAGENTSESSION_ICREATEDAGENTID];
			}
		}
		public int _retAgentSession_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RETAGENTSESSION_IMODIFIEDAGENTID];
			}
		}

		#endregion

		#region "Cache Methods"

		/// <summary>
		/// MemberwiseClone copies only references, so fieldManager is cloned separately. Otherwise
		/// the cached copy and the original would share one field collection, and edits to either
		/// would show up in both. mapFieldManager runs on the copy once it has its own manager.
		/// </summary>
		public override object Clone()
		{
			DBRetailAgentSession cachedObject = MemberwiseClone() as DBRetailAgentSession;
			cachedObject.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			cachedObject.mapFieldManager();
			return cachedObject;
		}

		#endregion


	} // End of DBRetailAgentSession class definition
} // End of namespace
