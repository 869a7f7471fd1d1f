/*
 * Maps rows of the _rtblDocCat table onto a record object. The constructor declares each column
 * with a default value and gives the base class the table name and branch column name. The Get
 * methods load one row into the fields, and Insert, Update and Delete write changes back, passing
 * values as command parameters. The static GetID and List helpers query with caller-supplied SQL
 * fragments without building an instance. Every command uses the default command timeout and joins
 * DatabaseContext.DBTransaction when one is set. Dates equal to Defaults.NullDate are sent as NULL
 * on insert and update, and the date getters turn NULL back into Defaults.NullDate.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data.SqlClient;

using SyreTra;

namespace SyreTra.Internal.Database
{
    internal class DBDocCat : RecordWrapperBase, ICacheable
    {
		#region Constants

		public const string TABLENAME = "_rtblDocCat";
		public const string IDDOCCAT = "idDocCat";
		public const string CDESCRIPTION = "cDescription";
		public const string _RTBLDOCCAT_IBRANCHID = "_rtblDocCat_iBranchID";
		public const string _RTBLDOCCAT_DCREATEDDATE = "_rtblDocCat_dCreatedDate";
		public const string _RTBLDOCCAT_DMODIFIEDDATE = "_rtblDocCat_dModifiedDate";
		public const string _RTBLDOCCAT_ICREATEDBRANCHID = "_rtblDocCat_iCreatedBranchID";
		public const string _RTBLDOCCAT_IMODIFIEDBRANCHID = "_rtblDocCat_iModifiedBranchID";
		public const string _RTBLDOCCAT_ICREATEDAGENTID = "_rtblDocCat_iCreatedAgentID";
		public const string _RTBLDOCCAT_IMODIFIEDAGENTID = "_rtblDocCat_iModifiedAgentID";
		#endregion

        #region Constructor

		public DBDocCat()
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocCat");

			// Each column gets a typed default, so a new record reads 0, an empty string or
			// Defaults.NullDate before anything is loaded or assigned.
			fieldManager.Declare(IDDOCCAT, 0);
			fieldManager.Declare(CDESCRIPTION, String.Empty);
			fieldManager.Declare(_RTBLDOCCAT_IBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCCAT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLDOCCAT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLDOCCAT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCCAT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCCAT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLDOCCAT_IMODIFIEDAGENTID, 0);
			// IDDOCCAT is declared a second time with the extra true argument; the idDocCat
			// property and the instance Delete read it through readOnlyFields, not fields.
			fieldManager.Declare(IDDOCCAT, 0, true);

			tableName = TABLENAME;
			// The branch column name is handed to the base class here; this class never reads it
			// again.
			branchIDFieldName = _RTBLDOCCAT_IBRANCHID;
		}
		#endregion

        #region Get
		public static DBDocCat GetRecord(int idDocCat)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocCat from PK");
			// An id of 0 is rejected before any query runs, so an unsaved record's default key
			// cannot be used to load a row.
			if (idDocCat == 0) throw new EvolutionDatabaseException("Cannot instantiate DocCat with idDocCat == 0");
			
			DBDocCat DocCatObj = new DBDocCat();
			DocCatObj.Get(idDocCat);
			return DocCatObj;
		}

        public override void Get(int idDocCat)
        {
            string filters = null;
			// Only the numeric id is formatted in, giving a criteria string such as "idDocCat = 7"
			// for Get(string).
			filters = String.Format(@"
				idDocCat = {0} 
			", idDocCat);
            Get(filters);
        }

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblDocCat");
			
			SqlConnection conn = dbConn;
			// The criteria are appended directly after "where ", so the caller's string must be a
			// complete filter expression without the keyword.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblDocCat] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty criteria string throws here, before the connection is touched,
			// because it would leave the statement ending in a bare "where".
			if (String.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _rtblDocCat record without criteria");

            cmd.CommandText += criteria;

			if (conn == null) throw new EvolutionDatabaseException("Record (_rtblDocCat) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)  cmd.Transaction = DatabaseContext.DBTransaction;
			
			// SingleRow together with "top 1" means that when several rows match, only the first
			// returned is loaded.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// When nothing matches, the reader is closed before throwing so the connection is not
			// left with an open reader.
			if(!reader.HasRows) 
			{
				reader.Close();
                throw new EvolutionDatabaseException("DocCat record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally {reader.Close();}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
        {
            // Delegates with empty joins and order, so the query becomes "select top 1 idDocCat
            // from [_rtblDocCat] core where " followed by the criteria.
            return GetID(String.Empty, criteria, String.Empty);
        }

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblDocCat");
			
			SqlConnection conn = dbConn;
			// The table is aliased "core" so joined tables can refer to its columns by that alias;
			// filters and order must not be null, because their Length is read.
			SqlCommand cmd = new SqlCommand("select top 1 idDocCat from [_rtblDocCat] core " + joins + (filters.Length > 0?" where " + filters:String.Empty) + (order.Length > 0?" order by " + order:String.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object o = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)  cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// rather than throwing as Get does.
			o = cmd.ExecuteScalar();
			if (o == null)
			{
				return -1;
			}
			else
			{
				return (int)o;
			}
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblDocCat");
			
			SqlConnection conn = dbConn;
			// Unlike GetID, the filter and order clauses are added only when non-empty, so an
			// empty filter lists every row.
			SqlCommand cmd = new SqlCommand("select * from [_rtblDocCat] core " + joins + (filters.Length > 0?" where " + filters:String.Empty) + (order.Length > 0?" order by " + order:String.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)  cmd.Transaction = DatabaseContext.DBTransaction;
			// No null or state check is made here; Fill opens a closed connection itself and
			// closes it again afterwards.
			adapter.Fill(dt);
			return dt;
		}
		#endregion
		#region Insert

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblDocCat");
			
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder SQLText = new StringBuilder();
			SQLText.Append("insert into [_rtblDocCat] (\n");
			bool first = true;

			// The column list and the values list are built from the same writableFields sequence,
			// so column and parameter positions line up.
			foreach (string s in writableFields.FieldNames)
			{
				if (first) SQLText.Append("\t ");
				else SQLText.Append("\t,");
				SQLText.Append(s + "\n");
				first = false;
			}
			SQLText.Append(")\nvalues (\n");
			first = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (first) SQLText.Append("\t @");
				else SQLText.Append("\t,@");
				SQLText.Append(s + "\n");
				first = false;
			}
			// For writable fields cDescription and _rtblDocCat_iBranchID, the text would read
			// "insert into [_rtblDocCat] ( cDescription ,_rtblDocCat_iBranchID ) values (
			// @cDescription ,@_rtblDocCat_iBranchID ) select scope_identity()".
			SQLText.Append(")\nselect scope_identity() ");
			command.CommandText = SQLText.ToString();
			foreach(string s in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so unset dates are
				// stored as NULL rather than as that sentinel date.
				if (fields[s] is DateTime && (DateTime)fields[s] == Defaults.NullDate) command.Parameters.AddWithValue("@" + s, DBNull.Value);
				else command.Parameters.AddWithValue("@" + s, fields[s]);
			}
			
			if (conn == null) throw new EvolutionDatabaseException("Record (_rtblDocCat) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)  command.Transaction = DatabaseContext.DBTransaction;
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns the new identity as a decimal, so Convert.ToInt32 is used;
			// the result goes into rawFields so the object holds the key the database assigned.
			rawFields[IDDOCCAT] = Convert.ToInt32(command.ExecuteScalar());
		}
		#endregion

		#region Update

		[DebuggerStepThrough]		
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblDocCat");
			
			// With no modified fields there is nothing to set, so no command is built and no
			// connection is opened.
			if (modifiedFields.Count == 0) return;

			// This method reads DatabaseContext.DBConnection directly, where the other methods use
			// dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder SQLText = new StringBuilder();
			SQLText.Append("update [_rtblDocCat] set\n");
			bool first = true;

			foreach (string s in modifiedFields.FieldNames)
			{
				if (first) SQLText.Append("\t ");
				else SQLText.Append("\t,");
				SQLText.Append(s + " = @" + s + "\n");
				first = false;
			}
			
			SQLText.Append("where ");
			// The row is chosen by the current id alone; only fields marked as modified appear in
			// the set list.
			SQLText.Append("idDocCat = @idDocCat\n");
			
			
			command.CommandText = SQLText.ToString();

			foreach(string s in modifiedFields.FieldNames)
			{
				if (fields[s] is DateTime && (DateTime)fields[s] == Defaults.NullDate) command.Parameters.AddWithValue("@" + s, DBNull.Value);
				else command.Parameters.AddWithValue("@" + s, fields[s]);
			}
			command.Parameters.AddWithValue("@idDocCat", fields[IDDOCCAT]);
			
			if (DatabaseContext.DBTransaction != null)  command.Transaction = DatabaseContext.DBTransaction;
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When SQL output to a stream is on, the command is handed to that stream instead of
			// being run, so no row-count check takes place.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

        #region Delete
		[DebuggerStepThrough]		
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocCat");
			
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder SQLText = new StringBuilder();
			SQLText.Append("delete from [_rtblDocCat] where ");
			bool first = true;

			// The where clause joins every read-only field with "and", each compared to its own
			// parameter.
			foreach(string s in readOnlyFields.FieldNames)
			{
				if(!first) SQLText.Append("\n\t and ");
				SQLText.Append(s + " = @" + s + "\n");
				first = false;
			}

			command.CommandText = SQLText.ToString();
			foreach(string s in readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, date values are not mapped to DBNull here.
				command.Parameters.AddWithValue("@" + s, fields[s]);
			}
			
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)  command.Transaction = DatabaseContext.DBTransaction;
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]		
		public static void Delete(int idDocCat)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocCat");
			
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("", conn);

			// The static delete needs only the id, so no record has to be loaded first.
			command.CommandText = @"delete from [_rtblDocCat] 
				where idDocCat = @idDocCat ";
			command.Parameters.AddWithValue("@idDocCat", idDocCat);
			
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)  command.Transaction = DatabaseContext.DBTransaction;
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);

			else if (command.ExecuteNonQuery() == 0)
			{
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Properties

public int idDocCat
{
    get { return (int)readOnlyFields[IDDOCCAT]; }
    set { readOnlyFields[IDDOCCAT] = value; }
}

		
public string cDescription
{
    get { return (string)fields[CDESCRIPTION]; }
    set 
    {
		// A null description is stored as an empty string, so the getter never returns null after
		// the setter has run.
		if ((object)value == null)
		{
			fields[CDESCRIPTION] = String.Empty;
			return;
		}
		else if (value.Length > 64) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblDocCat' accepts a maximum character length of 64.");
		fields[CDESCRIPTION] = value; 
    }
}

		
public int _rtblDocCat_iBranchID
{
    get { return (int)fields[_RTBLDOCCAT_IBRANCHID]; }
    set { fields[_RTBLDOCCAT_IBRANCHID] = value; }
}

		
public DateTime _rtblDocCat_dCreatedDate
{
    get 
    {
        // A NULL creation date is returned as Defaults.NullDate, matching how Insert and Update
        // write that sentinel as NULL.
        if (fields[_RTBLDOCCAT_DCREATEDDATE] == System.DBNull.Value) 
        {
            return Defaults.NullDate;
        }
        else
        { 
            return (DateTime)fields[_RTBLDOCCAT_DCREATEDDATE]; 
        }
    }
}

		
public DateTime _rtblDocCat_dModifiedDate
{
    get 
    {
        if (fields[_RTBLDOCCAT_DMODIFIEDDATE] == System.DBNull.Value) 
        {
            return Defaults.NullDate;
        }
        else
        { 
            return (DateTime)fields[_RTBLDOCCAT_DMODIFIEDDATE]; 
        }
    }
}

		
/// <summary>
/// The audit branch and agent ids have getters only, so this class never changes them.
/// </summary>
public int _rtblDocCat_iCreatedBranchID
{
    get { return (int)fields[_RTBLDOCCAT_ICREATEDBRANCHID]; }
}

		
public int _rtblDocCat_iModifiedBranchID
{
    get { return (int)fields[_RTBLDOCCAT_IMODIFIEDBRANCHID]; }
}

		
public int _rtblDocCat_iCreatedAgentID
{
    get { return (int)fields[_RTBLDOCCAT_ICREATEDAGENTID]; }
}

		
public int _rtblDocCat_iModifiedAgentID
{
    get { return (int)fields[_RTBLDOCCAT_IMODIFIEDAGENTID]; }
}
		#endregion
		#region ICacheable Members

		public override object Clone()
		{
			// MemberwiseClone is shallow, so the clone would otherwise share this record's field
			// manager.
			DBDocCat i = MemberwiseClone() as DBDocCat;
			// The field manager is cloned so that changing a field on the copy does not change the
			// original.
			i.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs on the copy after its manager is replaced, so it works against
			// the cloned manager rather than the shared one.
			i.mapFieldManager();
			return i;
		}

		#endregion
	}
}
