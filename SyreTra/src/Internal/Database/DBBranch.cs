/*
 * Maps one branch row to a typed object whose values are held by the base class's field manager,
 * and moves that row to and from the _etblBranch table. Fields are declared with defaults in the
 * constructor and exposed through typed properties. Insert sends the writable fields, Update only
 * the modified ones, and Delete matches on the read-only key. Every command uses the shared
 * connection, opening it when closed, and enlists the shared transaction when one exists. Dates
 * equal to Defaults.NullDate are written as database NULL, and the date getters turn NULL back
 * into NullDate, so an unset date survives a round trip.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Cloning copies the field manager rather than sharing it, so each copy holds its own values.
	/// </summary>
	internal class DBBranch : RecordWrapperBase, ICacheable
	{
		#region Constructor

		public DBBranch()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating Branch");
			
			// Every column is declared with its default so the typed getters can cast without
			// finding a missing key; dates start at Defaults.NullDate, which Insert and Update
			// send as NULL.
			fieldManager.Declare(IDBRANCH, 0);
			fieldManager.Declare(CBRANCHCODE, String.Empty);
			fieldManager.Declare(CBRANCHDESCRIPTION, String.Empty);
			fieldManager.Declare(BBRANCHACTIVE, false);
			fieldManager.Declare(BSYNCENABLED, false);
			fieldManager.Declare(DLASTEXPORT, Defaults.NullDate);
			fieldManager.Declare(DLASTIMPORT, Defaults.NullDate);
			fieldManager.Declare(ILASTIMPORTSEQ, 0);
			fieldManager.Declare(ILASTEXPORTSEQ, 0);
			fieldManager.Declare(ILASTEXPORTCHANGESETID, 0);
			fieldManager.Declare(BISDCBRANCH, false);
			fieldManager.Declare(IDCWAREHOUSEID, 0);
			fieldManager.Declare(_ETBLBRANCH_IBRANCHID, 0);
			fieldManager.Declare(_ETBLBRANCH_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLBRANCH_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLBRANCH_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLBRANCH_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLBRANCH_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLBRANCH_IMODIFIEDAGENTID, 0);
			// idBranch is declared again with the extra flag; the idBranch property and the
			// instance Delete read it through readOnlyFields rather than fields.
			fieldManager.Declare(IDBRANCH, 0, true);

			// Gives the base class the table name and names _etblBranch_iBranchID as this table's
			// branch-ID column.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLBRANCH_IBRANCHID;
		}
		#endregion

		#region Constants

/// <summary>
/// These column names serve both as field-manager keys and as SQL column and parameter names in the
/// generated statements, so each must match the table exactly.
/// </summary>
public const String TABLENAME = "_etblBranch";
public const String IDBRANCH = "idBranch";
public const String CBRANCHCODE = "cBranchCode";
public const String CBRANCHDESCRIPTION = "cBranchDescription";
public const String BBRANCHACTIVE = "bBranchActive";
public const String BSYNCENABLED = "bSyncEnabled";
public const String DLASTEXPORT = "dLastExport";
public const String DLASTIMPORT = "dLastImport";
public const String ILASTIMPORTSEQ = "iLastImportSeq";
public const String ILASTEXPORTSEQ = "iLastExportSeq";
public const String ILASTEXPORTCHANGESETID = "iLastExportChangeSetID";
public const String BISDCBRANCH = "bIsDCBranch";
public const String IDCWAREHOUSEID = "iDCWarehouseID";
			
public const string 	_ETBLBRANCH_IBRANCHID  = "_etblBranch_iBranchID";
public const string 	_ETBLBRANCH_DCREATEDDATE  = "_etblBranch_dCreatedDate";
public const string 	_ETBLBRANCH_DMODIFIEDDATE  = "_etblBranch_dModifiedDate";
public const string 	_ETBLBRANCH_ICREATEDBRANCHID  = "_etblBranch_iCreatedBranchID";
public const string 	_ETBLBRANCH_IMODIFIEDBRANCHID  = "_etblBranch_iModifiedBranchID";
public const string 	_ETBLBRANCH_ICREATEDAGENTID  = "_etblBranch_iCreatedAgentID";
public const string 	_ETBLBRANCH_IMODIFIEDAGENTID  = "_etblBranch_iModifiedAgentID";
		#endregion
		#region Static methods

		/// <summary>
		/// A zero id is rejected before any query runs, so callers get a clear error rather than a
		/// not-found failure.
		/// </summary>
		public static DBBranch GetRecord(Int32 idBranch)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating Branch from PK");

			if(idBranch == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Branch with idBranch == 0");
			DBBranch record = new DBBranch();
			record.Get (idBranch);
			return record;
		}
		#endregion

		#region Instance methods
		/// <summary>
		/// Builds the criteria "idBranch = N", for example "idBranch = 7", and delegates to
		/// Get(string), which appends it after "where".
		/// </summary>
		public override void Get(Int32 idBranch)
		{
			string criteria = null;
			criteria = string.Format(@"
				idBranch = {0} 
			", idBranch);
			
			Get(criteria);
		}

		/// <summary>
		/// Loads the first row matching a raw SQL criteria string into this object; the text is
		/// appended as given, so it must be a valid where-clause body.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting _etblBranch");
			
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand ("select top 1 * from [_etblBranch] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria is rejected before the connection is checked, since the
			// command text would otherwise end in a bare "where".
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblBranch record without criteria");
			cmd.CommandText += criteria;
			if (cn == null)
				throw new EvolutionDatabaseException(@"Record (_etblBranch) cannot be retrieved: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed)
				cn.Open ();
			
			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command is enlisted in it, hence this check before every execute.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// With no row the reader is closed before throwing, so the shared connection is not
			// left holding an open reader; the message quotes the trimmed criteria.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("Branch record with '{0}' was not found.", criteria.Trim());
			}
			// The reader is closed in finally even if readFields throws, freeing the shared
			// connection for the next command.
			try
			{
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close ();
			}   
		}
        [DebuggerStepThrough]
		public static int GetID (string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblBranch");

            SqlConnection cn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("select top 1 idBranch from [_etblBranch] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), cn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (cn == null)
                throw new EvolutionDatabaseException(@"Record cannot be retrieved: database connection has not been initialised.");
            object result = null;
            if (cn.State == ConnectionState.Closed)
                cn.Open();
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
            result = cmd.ExecuteScalar();
            // ExecuteScalar returns null when no row matches, which is reported as -1; otherwise
            // the value is unboxed straight to int.
            if (result == null)
            {
                return -1;
            }
            else
            {
                return (int)result;
            }
        }
        [DebuggerStepThrough]
		public static DataTable List (string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblBranch");

            SqlConnection cn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("select * from [_etblBranch] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), cn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable result = new DataTable();
            da.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
            da.Fill(result);

            return result;
        }
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblBranch");

            SqlConnection cn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", cn);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("insert into [_etblBranch] (\n");
            bool first = true;
            foreach (string field in writableFields.FieldNames)
            {
                if (first)
                    sb.Append("\t ");
                else
                    sb.Append("\t,");
                sb.Append(field + "\n");
                first = false;
            }
            sb.Append(")\nvalues (\n");
            first = true;
            foreach (string field in writableFields.FieldNames)
            {
                if (first)
                    sb.Append("\t @");
                else
                    sb.Append("\t,@");
                sb.Append(field + "\n");
                first = false;
            }
            sb.Append(")\nselect scope_identity() ");
            cmd.CommandText = sb.ToString();
            // A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date is stored
            // as NULL rather than as that sentinel date.
            foreach (string field in writableFields.FieldNames)
            {
                if (fields[field] is System.DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            if (cn == null)
                throw new EvolutionDatabaseException(@"Record (_etblBranch) cannot be inserted: database connection has not been initialised.");
            if (cn.State == ConnectionState.Closed)
                cn.Open();
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // SCOPE_IDENTITY returns a numeric value, not an int, so Convert.ToInt32 is used
            // instead of a cast; the new key is stored into rawFields so the object now refers to
            // the inserted row.
            rawFields[IDBRANCH] = Convert.ToInt32(cmd.ExecuteScalar());
        }
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblBranch");

            // Nothing changed means no statement is built or sent.
            if (modifiedFields.Count == 0) return;

            SqlConnection cn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", cn);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("update [_etblBranch] set\n");
            bool first = true;
            foreach (string field in modifiedFields.FieldNames)
            {
                if (first)
                    sb.Append("\t ");
                else
                    sb.Append("\t,");
                // Each modified field becomes "name = @name"; for a single modified field A the
                // text is "update [_etblBranch] set\n\t A = @A\nwhere idBranch = @idBranch\n".
                sb.Append(field + " = @" + field + "\n");
                first = false;
            }
            sb.Append("where ");
            sb.Append("idBranch = @idBranch\n");
            cmd.CommandText = sb.ToString();
            foreach (string field in modifiedFields.FieldNames)
            {
                if (fields[field] is System.DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            // The key is bound from fields[IDBRANCH]; it is never among the set columns, so it
            // never changes.
            cmd.Parameters.AddWithValue("@idBranch", fields[IDBRANCH]);
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (cn == null)
                throw new EvolutionDatabaseException(@"Record cannot be updated: database connection has not been initialised.");
            if (cn.State == ConnectionState.Closed)
                cn.Open();
            // When OutputSqlToStream is set the command is handed to the stream instead of being
            // run, and no row count is checked.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
            }
        }
        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBranch");

            SqlConnection cn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", cn);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("delete from [_etblBranch] where ");
            bool first = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
                if (!first)
                    sb.Append("\n\t and ");
                sb.Append(field + " = @" + field + "\n");
                first = false;
            }
            cmd.CommandText = sb.ToString();
            foreach (string field in readOnlyFields.FieldNames)
            {
                cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            if (cn == null)
                throw new EvolutionDatabaseException(@"Record cannot be deleted: database connection has not been initialised.");
            if (cn.State == ConnectionState.Closed)
                cn.Open();
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
            }
        }
        [DebuggerStepThrough]
		public static void Delete(Int32 idBranch)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBranch");
			
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand ("", cn);
			cmd.CommandText = "delete from [_etblBranch] \r\n\t\t\t\twhere idBranch = @idBranch ";
			cmd.Parameters.AddWithValue ("@idBranch", idBranch);
			if (cn == null)
				throw new EvolutionDatabaseException(@"Record cannot be deleted: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed)
				cn.Open ();
			
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;			
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery () == 0)
			{
				throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
			}   
		}
		#endregion
		
		#region Properties
/// <summary>
/// Reads and writes the key through readOnlyFields, the collection the instance Delete builds its
/// where clause from.
/// </summary>
public Int32 idBranch
{ get { return (Int32) readOnlyFields[IDBRANCH]; } 
set { readOnlyFields[IDBRANCH] = value;  } 
}

public String cBranchCode
{ get { return (String) fields[CBRANCHCODE]; } 
// Null is stored as an empty string; a value longer than 20 characters is rejected rather than
// truncated, so the column limit is enforced before any SQL runs.
set { 
if(value == null){
            fields[CBRANCHCODE] = String.Empty;
         
} else {
if(value.Length > 20)
            throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBranchCode' in table '_etblBranch' accepts a maximum character length of 20.");
fields[CBRANCHCODE] = value;
}  } 
}

public String cBranchDescription
{ get { return (String) fields[CBRANCHDESCRIPTION]; } 
// Same rules as cBranchCode, with a 50-character limit.
set { 
if(value == null){
            fields[CBRANCHDESCRIPTION] = String.Empty;
         
} else {
if(value.Length > 50)
            throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBranchDescription' in table '_etblBranch' accepts a maximum character length of 50.");
fields[CBRANCHDESCRIPTION] = value;
}  } 
}

public Boolean bBranchActive
{ get { return (Boolean) fields[BBRANCHACTIVE]; } 
set { fields[BBRANCHACTIVE] = value;  } 
}

public Boolean bSyncEnabled
{ get { return (Boolean) fields[BSYNCENABLED]; } 
set { fields[BSYNCENABLED] = value;  } 
}

public DateTime dLastExport
{ get { if(fields[DLASTEXPORT] == System.DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DLASTEXPORT]; } 
set { fields[DLASTEXPORT] = value;  } 
}

public DateTime dLastImport
{ get { if(fields[DLASTIMPORT] == System.DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[DLASTIMPORT]; } 
set { fields[DLASTIMPORT] = value;  } 
}

public Int32 iLastImportSeq
{ get { return (Int32) fields[ILASTIMPORTSEQ]; } 
set { fields[ILASTIMPORTSEQ] = value;  } 
}

public Int32 iLastExportSeq
{ get { return (Int32) fields[ILASTEXPORTSEQ]; } 
set { fields[ILASTEXPORTSEQ] = value;  } 
}

public Int32 iLastExportChangeSetID
{ get { return (Int32) fields[ILASTEXPORTCHANGESETID]; } 
set { fields[ILASTEXPORTCHANGESETID] = value;  } 
}

public Boolean bIsDCBranch
{ get { return (Boolean) fields[BISDCBRANCH]; } 
set { fields[BISDCBRANCH] = value;  } 
}

public Int32 iDCWarehouseID
{ get { return (Int32) fields[IDCWAREHOUSEID]; } 
set { fields[IDCWAREHOUSEID] = value;  } 
}
			
public Int32 _etblBranch_iBranchID
{ get { return (Int32) fields[_ETBLBRANCH_IBRANCHID]; } 
set { fields[_ETBLBRANCH_IBRANCHID] = value;  } 
}

/// <summary>
/// Audit values have getters only, so they can be read after a load but not set through this class.
/// </summary>
public DateTime _etblBranch_dCreatedDate
{ 
get { if(fields[_ETBLBRANCH_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_ETBLBRANCH_DCREATEDDATE]; } 
}

public DateTime _etblBranch_dModifiedDate
{ 
get { if(fields[_ETBLBRANCH_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate; else return (DateTime) fields[_ETBLBRANCH_DMODIFIEDDATE]; } 
}

public Int32 _etblBranch_iCreatedBranchID
{ get { return (Int32) fields[_ETBLBRANCH_ICREATEDBRANCHID]; } 
}

public Int32 _etblBranch_iModifiedBranchID
{ get { return (Int32) fields[_ETBLBRANCH_IMODIFIEDBRANCHID]; } 
}

public Int32 _etblBranch_iCreatedAgentID
{ get { return (Int32) fields[_ETBLBRANCH_ICREATEDAGENTID]; } 
}

public Int32 _etblBranch_iModifiedAgentID
{ get { return (Int32) fields[_ETBLBRANCH_IMODIFIEDAGENTID]; } 
}
		
		#endregion

		#region Copying

		/// <summary>
		/// Create a copy of this object
		/// </summary>
		public override object Clone()
		{	
			// MemberwiseClone is shallow, so without this step the copy would share the field
			// manager and its values with the original; mapFieldManager is then run on the clone
			// against its own manager.
			DBBranch clone = MemberwiseClone() as DBBranch;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
	
}
